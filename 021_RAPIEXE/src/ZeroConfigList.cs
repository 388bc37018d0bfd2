/*
 * A concrete named List of ZeroConfig entries with no members of its own.
 */
using System.Collections.Generic;

namespace RAPI_EXE
{
    public class ZeroConfigList : List<ZeroConfig> { }
}

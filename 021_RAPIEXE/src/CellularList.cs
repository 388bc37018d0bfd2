/*
 * A typed list of Cellular entries, so one whole set serializes as a single XML document.
 */
using System.Collections.Generic;

namespace RAPI_EXE
{
    public class CellularList : List<Cellular>
    {
    }
}

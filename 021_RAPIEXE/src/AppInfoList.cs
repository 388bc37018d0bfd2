/*
 * Holds AppInfo entries as a plain list, adding nothing to List.
 */
using System.Collections.Generic;

namespace RAPI_EXE
{
    public class AppInfoList : List<AppInfo>
    {
    }
}

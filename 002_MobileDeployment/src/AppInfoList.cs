/*
 * Defines a record of file name, icon path and shortcut, plus a list type holding such records.
 */
using System.Collections.Generic;
namespace MobileDeployment
{
    public class AppInfo
    {
        public string Filename { get; set; }
        public string IconPath { get; set; }
        public string Shortcut { get; set; }
    }
    public class AppInfoList : List<AppInfo>
    {
        public AppInfoList()
            : base()
        {
        }
    }
}

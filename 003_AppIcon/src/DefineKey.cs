/*
 * Groups the enumerations shared across the launcher: item locations, the tab ids that TabBarName
 * parses into, and toolbar button ids.
 */
namespace AppIcon
{
    public class DefineKey
    {
        public enum enumApplicationItemPath
        {
            Desktop = 0,
            Programs = 1,
        }
        public enum enumTabBarID
        {
            Programs = 0,
            Control = 1,
            AutoStart = 2,
        }
        public enum enumToolBarID2
        {
            OK = 0,
            Cancel = 1
        }
    }
}

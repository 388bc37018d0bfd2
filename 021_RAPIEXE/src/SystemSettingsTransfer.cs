/*
 * Converts a power-timeout value between seconds, as the registry holds it, and a count of
 * minutes. Both methods accept only the same eight steps (1, 2, 3, 4, 5, 10, 15 and 30 minutes)
 * and map anything else to 0, so a value survives a round trip only if it is one of those steps.
 */
using System.Windows.Forms;
using Microsoft.Win32;

namespace RAPI_EXE
{
    public class SystemSettingsTransfer
    {
        /// <summary>
        /// Each case divides by 60, so 300 becomes 5; a value between steps, such as 450, falls to
        /// the default and gives 0.
        /// </summary>
        public static int RegistryToCYVATRAPowerTimeout(int temp)
        {
            switch (temp)
            {
                case 60: return 1;            // 1分鐘
                case 120: return 2;            //  2分鐘
                case 180: return 3;            // 3分鐘
                case 240: return 4;            //  4分鐘
                case 300: return 5;            // 5分鐘
                case 600: return 10;            // 10分鐘
                case 900: return 15;            // 15分鐘
                case 1800: return 30;            // 30分鐘
                default: return 0;        // 0分鐘
            }
        }

        /// <summary>
        /// Each case multiplies by 60, so 10 becomes 600; an unlisted count such as 7 gives 0, and
        /// 0 also maps to 0.
        /// </summary>
        public static int CYVATRAPowerTimeoutToRegistry(int temp)
        {
            switch (temp)
            {
                case 1: return 60;     // 1分鐘
                case 2: return 120;    // 2分鐘
                case 3: return 180;    // 3分鐘
                case 4: return 240;    // 4分鐘
                case 5: return 300;    // 5分鐘
                case 10: return 600;     // 10分鐘
                case 15: return 900;     // 15分鐘
                case 30: return 1800;     // 30分鐘
                default: return 0;        // 0分鐘
            }
        }
    }
}

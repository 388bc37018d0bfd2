/*
 * Maps integer route keys to folder paths on the mobile device. Callers pass one of the MOBILE_*
 * constants to GetFolderLocation and get back a backslash-rooted device path; the CYVATRA root,
 * Program, AppInfo and Settings come from CurrentRoot, the rest are fixed strings.
 */
using System;

namespace MobileDeployment.Helper.Route
{
    /**
     * Mobile Location Index for file/folder
     * */

    public class MobileRoute
    {
        //File Location
        public const int MOBILE_ROOT = 3001;
        /// <summary>
        /// Keys are matched only by value in GetFolderLocation's switch, so each must stay
        /// distinct.
        /// </summary>
        public const int MOBILE_CYVATRA_ROOT = 3002;
        public const int MOBILE_CYVATRA_OEM = 3003;
        public const int MOBILE_CYVATRA_FILE = 3004;
        public const int MOBILE_CYVATRA_PROGRAM = 3005;
        public const int MOBILE_CYVATRA_SETTING = 3006;
        public const int MOBILE_CYVATRA_APPINFO = 3007;
        public const int MOBILE_APP = 3008;
        public const int MOBILE_TERMINAL_EMULATION = 3009;
        public const int MOBILE_APPLOCK = 3010;
        public const int MOBILE_SSH = 3011;

        /// <summary>
        /// Device-side base folder; Program, AppInfo and Settings are built under it, e.g.
        /// \USER_DATA\CYVATRA\Program.
        /// </summary>
        private string CurrentRoot = @"\USER_DATA\CYVATRA"; //Current CYVATRA Root for saving CYVATRA files

        /// <summary>
        /// Keys without a case, MOBILE_ROOT included, and any unknown int fall through the switch
        /// and return string.Empty.
        /// </summary>
        public string GetFolderLocation(int index, bool clear)
        {
            string filePath = string.Empty;
            
            switch (index)
            {
               
                case MOBILE_CYVATRA_ROOT:
                    filePath = CurrentRoot;
                    break;
                case MOBILE_CYVATRA_OEM:
                    // The OEM and File paths are absolute and do not follow CurrentRoot.
                    filePath = @"\USER_DATA\OEM";
                    break;
                case MOBILE_CYVATRA_FILE:
                    filePath = @"\USER_DATA\OEM\File";
                    break;
                case MOBILE_CYVATRA_PROGRAM:
                    // Path.Combine inserts the separator, so a CurrentRoot with or without a
                    // trailing backslash gives the same result.
                    filePath = System.IO.Path.Combine(CurrentRoot, "Program");
                    break;
                case MOBILE_CYVATRA_APPINFO:
                    filePath = System.IO.Path.Combine(CurrentRoot, "AppInfo");
                    break;
                case MOBILE_CYVATRA_SETTING:
                    filePath = System.IO.Path.Combine(CurrentRoot, "Settings");
                    break;
                case MOBILE_APP:
                    // MOBILE_TERMINAL_EMULATION and MOBILE_APPLOCK are subfolders of this path,
                    // written out in full rather than combined from it.
                    filePath = @"\Windows\TalvaVelSettings";
                    break;
                case MOBILE_TERMINAL_EMULATION:
                    filePath = @"\Windows\TalvaVelSettings\TerminalEmulation";
                    break;
                case MOBILE_APPLOCK:
                    filePath = @"\Windows\TalvaVelSettings\AppLock";
                    break;
                case MOBILE_SSH:
                    filePath = @"\USER_DATA\ssh";
                    break;
                
            }

            return filePath;
        }
    }
}

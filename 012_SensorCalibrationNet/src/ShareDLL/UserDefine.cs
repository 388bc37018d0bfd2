/*
 * Shared constants: a registry key path, two device announce codes and four consecutive custom
 * window message IDs, 0x3401 to 0x3404.
 */
namespace ShareDLL
{
    public class UserDefine
    {
        public const string GPSManagerKey = @"Software\TalvaVel\GPSManager";
        // Device Announce
        public const int MOBILE_DEVICE = 48;
        public const int WINCE_DEVICE = 150;
        // Broadcast Message
        public const int WM_EPHEMERISPROGRESS = 0x3401;
        public const int WM_GETEPHEMERIS = 0x3402;
        public const int WM_DOWNSUCCESS = 0x3403;
        public const int WM_NETWORKUNCONNECT = 0x3404;
    }
}

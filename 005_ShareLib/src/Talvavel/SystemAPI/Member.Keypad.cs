using System.Runtime.InteropServices;

namespace Talvavel.SystemAPI
{
    /// <summary>
    /// The keypad layout, for the device agent's Description (001): the native layout code
    /// (e.g. 28, 43, 51, 53 keys), read as the other wrappers read theirs.
    /// </summary>
    public partial class Member
    {
        [DllImport("SystemCE.dll", EntryPoint = "GetKeypadType")]
        static extern int GetKeypadType_CE(ref int keypadType);
        [DllImport("SystemMobile.dll", EntryPoint = "GetKeypadType")]
        static extern int GetKeypadType_WM(ref int keypadType);

        /// <summary>1 on success (native result 0) with the layout in keypadType; 0 on failure, with the code for GetErrorCode.</summary>
        public static int GetKeypadType(ref byte keypadType)
        {
            int gret, layout = 0;
            errCode = 0;
            // the native call fills a DWORD
            if (Member.osver.Version.Major == 6)    // Windows CE 6.0
                gret = GetKeypadType_CE(ref layout);
            else
                gret = GetKeypadType_WM(ref layout);
            if (gret == 0)
            {
                keypadType = (byte)layout;
                return 1;
            }
            errCode = gret;
            return 0;
        }
    }
}

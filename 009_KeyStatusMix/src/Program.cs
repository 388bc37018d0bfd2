/*
 * Watches key-status changes and shows them as icons, on two device families (CP60 and Taurus) and
 * two shell styles. Main reads a model string through a kernel I/O control and, only when it reads
 * CIPHER6160, starts one worker thread: CatchEvent when the OS major version is above 5,
 * CatchEventMobile otherwise. Each worker calls GetDeviceType to pick a CP60 or Taurus path and
 * then loops forever. It waits on the named auto-reset event ChangeKeyStatus, reads the current
 * key state from a driver or a helper call, and adds, swaps or removes icons to match. The Taurus
 * paths keep the previous 7-byte state and use exclusiveOR as a per-byte change mask, so only the
 * states that changed are redrawn. TitleBarIcon wraps the shell notification calls for the single
 * fixed notification the mobile watcher draws into.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Drawing;

using System.Threading;

using System.Diagnostics;
using System.IO;
using System.Text;

using Microsoft.Win32;
using Microsoft.WindowsCE.Forms;

namespace KeyStatusMix
{
    /// <summary>
    /// Holds the entry point, the device checks, the two watcher loops, the change-mask helper and
    /// the TitleBarIcon wrapper; every method shown here is static.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Builds a class id from a fixed 16-byte table; the bytes are the same as those of the
        /// TitleBarIcon field of the same name, so both fields hold the same Guid value.
        /// </summary>
        private Guid CLSID_SHNAPI_OemNotif2 = new Guid(new byte[] { 0x11, 0x74, 0xde, 0x99, 0x2f, 0x77, 0xd0, 0x43, 0x81, 0xf0, 0x66, 0x83, 0x36, 0xca, 0x65, 0x1b });

        /// <summary>
        /// Each SHNF and SHNP value here is a separate flag or priority constant; the SHNF values
        /// are single bits, so several can be ORed into one grfFlags word.
        /// </summary>
        private const uint SHNF_STRAIGHTTOTRAY = 0x00000001;
        private const uint SHNF_SILENT = 0x00000020;
        private const uint SHNP_INFORM = 0x1b1u;
        private const uint SHNP_ICONIC = 0x00000000;

        /// <summary>
        /// Single-bit masks of the SHNUM kind. Main passes SHNUM_TITLE (16) as a buffer size, and
        /// the watchers pass SHNUM_TODAYEXEC (0x80) as the flags argument of CreateFile, so
        /// changing either value also changes those calls.
        /// </summary>
        private const uint SHNUM_PRIORITY = 0x00000001;
        private const uint SHNUM_DURATION = 0x00000002;
        private const uint SHNUM_ICON = 0x00000004;
        private const uint SHNUM_HTML = 0x00000008;
        private const uint SHNUM_TITLE = 0x00000010;
        private const uint SHNUM_SOFTKEYS = 0x00000020;
        private const uint SHNUM_TODAYKEY = 0x00000040;
        private const uint SHNUM_TODAYEXEC = 0x00000080;
        private const uint SHNUM_SOFTKEYCMDS = 0x00000100;
        private const uint SHNUM_FLAGS = 0x00000200;

        /// <summary>
        /// Starts the file at filePath with arg as its command line and returns at once, without
        /// waiting for the process to end or reading its exit code. If the file does not exist,
        /// nothing happens and no error is reported. Exceptions from Process.Start, such as a file
        /// that exists but cannot be run, reach the caller.
        /// </summary>
        public static void ExecuteFile(String filePath, String arg)
        {
            if (File.Exists(filePath))
            {
                Process ps = new Process();
                ProcessStartInfo psinfo = new ProcessStartInfo();
                ps.StartInfo.FileName = filePath;
                ps.StartInfo.UseShellExecute = false;   //不使用系統 SHELL 來執行
                // The argument string goes to the new process exactly as given; no quoting is
                // added, so a path with spaces inside arg has to be quoted by the caller.
                ps.StartInfo.Arguments = arg;
                ps.Start();//開啟該檔案
            }
        }

        /// <summary>
        /// Cuts gstr in place at its first NUL character, so a string copied from a fixed-size
        /// native buffer keeps only its text. Example: the five characters A, B, NUL, C, D become
        /// AB. A string with no NUL, including the empty string, is left unchanged.
        /// </summary>
        static void getsubstring(ref String gstr)
        {
            int i = 0;   //i表示字符串的下標，也可表示字符串的長度
            for (i = 0; i < gstr.Length; ++i)
            {
                if (gstr.Substring(i, 1) == "\0")
                {     //如果在字符串中，出現了一次空字符串則截取前面的字符作為新字符串
                    // Substring(0, i) keeps the i characters before the NUL; when the NUL is at
                    // index 0 the result is the empty string.
                    gstr = gstr.Substring(0, i);
                    break;
                }
            }
        }

        /// <summary>
        /// Fills a Member.SysInfo through Member.GetSysInfo and returns its DevCFG field. The
        /// result is whatever the call left in that field, because the return value of GetSysInfo
        /// is not checked.
        /// </summary>
        public static String GetDeviceId()
        {
            // 获取 SysInfo 系统信息
            Member.SysInfo si = new Member.SysInfo();
            Member.GetSysInfo(ref si);

            // 返回 SysInfo 系统信息
            return si.DevCFG;
        }

        /// <summary>
        /// Classifies the device from the registry. The Platform value under
        /// HKEY_LOCAL_MACHINE\Windows CE Tools is compared, case-sensitively, with three fixed GUID
        /// strings. The first maps to CP60 and the second to Taurus. The third is split further by
        /// the OrigName value under HKEY_LOCAL_MACHINE\Ident: CPT9700 gives Taurus and any other
        /// name gives CP60. A missing key, a missing Platform value or an unknown GUID returns
        /// Fail. Both watchers call this method, and each call reads the registry again.
        /// </summary>
        public static String GetDeviceType()
        {
            RegistryKey baseRegKey = null;
            RegistryKey baseRegKey2 = null;
            String l_returnValue;
            baseRegKey = Registry.LocalMachine;
            // The true argument asks for a writable key. A null result means the key is absent,
            // and the method then ends with Fail.
            baseRegKey2 = baseRegKey.OpenSubKey("Windows CE Tools", true);
            if (baseRegKey2 != null)
            {
                // GetValue is called again for each comparison below, so one classification can
                // read the Platform value up to four times.
                if (baseRegKey2.GetValue("Platform") != null)
                {
                    if (baseRegKey2.GetValue("Platform").ToString() == "{733fbced-d7f5-46db-99d5-b96a8a7efdb8}")
                    {
                        baseRegKey2.Close();
                        baseRegKey.Close();
                        l_returnValue = "CP60";
                        return l_returnValue;
                    }
                    else if (baseRegKey2.GetValue("Platform").ToString() == "{8007c3cf-78a8-44bf-99d0-d26980477a1a}")
                    {
                        baseRegKey2.Close();
                        baseRegKey.Close();
                        l_returnValue = "Taurus";
                        return l_returnValue;
                    }
                    else if (baseRegKey2.GetValue("Platform").ToString() == "{8786CEC0-7256-413A-BAA3-39B5F435A826}")
                    {
                        // This platform value can map to either name, so the OrigName value under
                        // Ident decides. If the Ident key is missing, no return is taken here and
                        // the method ends with Fail.
                        RegistryKey baseRegKey3 = Registry.LocalMachine;
                        if (baseRegKey3.OpenSubKey("Ident", true) != null)
                        {
                            // Only an exact, case-sensitive CPT9700 gives Taurus; any other name,
                            // including the same letters in another case, gives CP60.
                            if (baseRegKey3.OpenSubKey("Ident", true).GetValue("OrigName").ToString() == "CPT9700")
                            {
                                baseRegKey2.Close();
                                baseRegKey.Close();
                                l_returnValue = "Taurus";
                                return l_returnValue;
                            }
                            else
                            {
                                baseRegKey2.Close();
                                baseRegKey.Close();
                                l_returnValue = "CP60";
                                return l_returnValue;
                            }
                        }
                    }
                }
            }
            // Reached when a key or value is missing or the Platform GUID is none of the three.
            // Both watchers test only for CP60 and Taurus, so with Fail they do nothing and
            // return, and no icon is ever shown.
            l_returnValue = "Fail";
            return l_returnValue;
        }



        /// <summary>
        /// Checks the hardware before any watcher starts. A kernel I/O control fills a 24-byte
        /// buffer with a model string, and only CIPHER6160 lets a worker thread start. On any other
        /// string, or when the call reports failure, a message box says the device is unsupported
        /// and Main returns. The args parameter is not read.
        /// </summary>
        public static void Main(string[] args)
        {
            uint retval = 0;

            // Despite its name, this value is passed in the output-size position of the call
            // below. It holds SHNUM_TITLE, 16, so the call is offered 16 of the 24 bytes of
            // pInBuf.
            uint nInBufSize = (uint)(SHNUM_TITLE);
            // Both the I/O call and the string loop below use this buffer's length of 24.
            Byte[] pInBuf = new Byte[24];

            // Receives the count of bytes the call reports as written; the value is not read
            // afterwards.
            uint nOutBufSize = 0;

            // Win32.CTL_CODE combines its four arguments into one control code, which identifies
            // the request to KernelIoControl.
            uint IOCTL_GET_BUTTONSTATUS_INFO = Win32.CTL_CODE(257, 3111, 0, 0);
            // In the argument order of the Windows CE KernelIoControl call, no input is sent,
            // pInBuf takes the output, and nOutBufSize gets the byte count.
            retval = Win32.KernelIoControl(IOCTL_GET_BUTTONSTATUS_INFO, (System.IntPtr)0, 0, pInBuf, nInBufSize, ref nOutBufSize);
            // A zero result is treated as failure, meaning the request is not supported on this
            // device.
            if (retval == 0)
            {
                MessageBox.Show("Unsupported device", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
            else
            {
                String szValue;
                szValue = "";

                // Takes the byte at each even offset from 0 to 18, so the 24-byte buffer yields at
                // most 10 characters, and the odd bytes and the last four bytes are skipped.
                // Example: a buffer starting C, 0, I, 0, P, 0 gives CIP for its first three
                // characters.
                for (int i = 0; i < pInBuf.Length - 4; i += 2)
                {
                    // A zero byte becomes a NUL character rather than being dropped, so the
                    // comparison below needs all ten positions to match exactly.
                    szValue += Encoding.ASCII.GetString(pInBuf, i, 1);
                }

                // Exact, case-sensitive match. A model string that is read successfully but
                // differs goes to the unsupported message.
                if (szValue == "CIPHER6160")
                {
                    // Rebuilds an OperatingSystem from the current platform and version only to
                    // read the version back; the major number alone picks the watcher.
                    OperatingSystem os = new OperatingSystem(System.Environment.OSVersion.Platform,
                                                       System.Environment.OSVersion.Version);
                    Version rn = os.Version;
                    // Example: version 6.0 has Major 6 and starts CatchEvent; version 5.2 has
                    // Major 5 and starts CatchEventMobile.
                    if (rn.Major > 5)
                    {
                        // The worker runs an endless wait loop. Main returns right after starting
                        // it, and because the thread is not marked as background it keeps the
                        // process running.
                        ThreadStart myThreadDelegate = new ThreadStart(CatchEvent);
                        Thread myThread = new Thread(myThreadDelegate);
                        myThread.Start();
                        // Sets the cursor back to the default arrow once the worker is launched.
                        Cursor.Current = Cursors.Default;
                    }
                    else
                    {
                        // Same launch as above, but for the mobile watcher, which draws into the
                        // title bar through TitleBarIcon.
                        ThreadStart myThreadDelegate = new ThreadStart(CatchEventMobile);
                        Thread myThread = new Thread(myThreadDelegate);
                        myThread.Start();
                        Cursor.Current = Cursors.Default;
                    }
                }
                else
                {
                    // Reached when the I/O call succeeded but returned a different model string;
                    // no thread is started.
                    MessageBox.Show("Unsupported device", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }


            }
        }


        /// <summary>
        /// Returns an array that is zero exactly where the two inputs agree, and the Taurus loops
        /// use it as a per-byte changed flag. Where the inputs differ, the result is arr1's byte
        /// when both bytes are nonzero, and otherwise their XOR, which equals whichever byte is
        /// nonzero. Examples: (2,2) gives 0, (2,1) gives 2, (0,1) gives 1 and (1,0) gives 1. Two
        /// empty arrays give an empty result.
        /// </summary>
        public static byte[] exclusiveOR(byte[] arr1, byte[] arr2)
        {
            // This is just a simple test to make sure that both arrays are the same length.
            if (arr1.Length != arr2.Length)
            {
                // Unequal lengths throw ArgumentException, so callers keep their current and
                // previous state arrays the same size, seven bytes in both watchers.
                throw new System.ArgumentException("arr1 and arr2 are not the same length");
            }

            // A new array is returned, and neither input is modified.
            byte[] resultBytes = new byte[arr1.Length];
            for (int i = 0; i < arr1.Length; i++)
            {
                // Equal bytes give 0 whatever their value, which is what marks "unchanged" for the
                // callers.
                if (arr1[i] == arr2[i])
                {
                    resultBytes[i] = 0x00;
                }
                else
                {
                    // Both bytes are nonzero but different, for example 2 and 1. A plain XOR would
                    // give 3, so arr1's value is kept instead; the result here is never zero and
                    // stays a valid state value.
                    if (arr1[i] != 0x00 && arr2[i] != 0x00)
                    {
                        resultBytes[i] = arr1[i];
                    }
                    else
                    {
                        // One side is zero, so the XOR is the other side's value. It fits in a
                        // byte, and Convert.ToByte does not throw.
                        resultBytes[i] = System.Convert.ToByte(arr1[i] ^ arr2[i]);
                    }

                }
            }

            // Length matches both inputs; entry i is nonzero if and only if arr1[i] differs from
            // arr2[i].
            return resultBytes;
        }


        /// <summary>
        /// 攔截按鍵狀態訊息 For CE 6.0
        /// </summary>
        public static void CatchEvent()
        {
            // The whole watcher sits under one handler. Any exception leaves the loop, shows its
            // message and lets the thread return, so this thread shows no later key changes.
            try
            {
                int ret = 0;
                int retVE = 0;
                byte[] giBuf = new byte[4];// int生成了 Byte[4]
                byte[] goBuf = new byte[4];
                // Previous Taurus key state. It starts all zero, so the first successful read
                // treats every nonzero byte as a change.
                byte[] BTNstate_dedData = new byte[7];
                // Current Taurus key state, filled by FunctionCE.GetKeypadModeState. Both arrays
                // have 7 bytes to satisfy exclusiveOR's equal-length rule.
                byte[] TC_inbuf = new byte[7];
                byte alphaState = 0; // 0 off 1 on
                byte fnState = 0;  // 0 Released 1 Pressed 2 Locked
                byte shiftState = 0;  // 0 Released 1 Pressed 2 Locked
                // Lock byte taken from the CP60 driver reply; any nonzero value shows the key-lock
                // icon in place of the Fn, alpha and shift icons.
                byte keyB = 0;
                
                // GetDeviceType runs here and again in the else-if, so the registry is read twice
                // when the device is not a CP60.
                if (GetDeviceType() == "CP60")
                {
                    // One icon is reused for every CP60 state. The code below treats a null Icon
                    // property as "not yet added" and otherwise changes the shown image through
                    // Modify.
                    NotifyIcon ceIcon = new NotifyIcon();
                    IntPtr pEvent = System.IntPtr.Zero;
                    // Creates or opens, by name, an auto-reset event that starts unsignaled, so
                    // whatever signals ChangeKeyStatus wakes this loop once per signal. If an
                    // event with that name already exists, CreateEvent returns a handle to it.
                    pEvent = Win32.CreateEvent(IntPtr.Zero, false, false, "ChangeKeyStatus");
                    IntPtr hand;
                    // Opens the KBS1: driver, asking for read and write access on an existing
                    // device; the SHNUM_TODAYEXEC value is used as the flags argument.
                    hand = Win32.CreateFile("KBS1:", 0xC0000000, 0, IntPtr.Zero, 3, SHNUM_TODAYEXEC, IntPtr.Zero);

                    // -1 is the invalid handle value. The KBD1: name is tried next, and its result
                    // is used without a further check.
                    if (hand.ToInt32() == -1)
                    {
                        // If this open also fails, the DeviceIoControl call below fails on every
                        // pass, and the icon never changes.
                        hand = Win32.CreateFile("KBD1:", 0xC0000000, 0, IntPtr.Zero, 3, SHNUM_TODAYEXEC, IntPtr.Zero);
                    }

                    // Endless loop with one wait, one driver query and at most one icon change per
                    // signal; the thread leaves it only through an exception.
                    while (true)
                    {
                        retVE = 0;
                        // -1 waits with no timeout. A return of 0 means the event was signaled;
                        // any other result skips this pass.
                        retVE = Win32.WaitForSingleObject(pEvent, -1);
                        int bytesReturned = 0;
                        // Control code sent to the keyboard driver; the fourth byte of the 4-byte
                        // reply is read as the lock flag.
                        uint VE_SYSTEM_IOCTL = 0x00220848u;

                        if (retVE == 0)
                        {
                            // Sends one zero byte and takes a 4-byte reply. If the call fails, the
                            // icon stays as it was until the next signal.
                            if (Win32.DeviceIoControl(hand, (int)VE_SYSTEM_IOCTL, giBuf, 1, goBuf, goBuf.Length, ref bytesReturned, IntPtr.Zero))
                            {
                                // On CP60 under this watcher only the lock byte comes from the
                                // driver reply; the Fn, alpha and shift states come from the three
                                // LED queries below.
                                keyB = goBuf[3];

                                // Each LED query is expected to return 1. On failure, a message
                                // box blocks this thread until dismissed, and the loop then goes
                                // on with whatever value the variable holds, which can be the
                                // value from the previous pass.
                                ret = Member.GetAlphaLedState(ref alphaState);
                                if (ret != 1)
                                {
                                    MessageBox.Show("GetAlphaLedState fail");
                                }

                                // Fn state; the existing comment on fnState gives its three
                                // values, and the switch below gives it first say.
                                ret = Member.GetFunctionLedState(ref fnState);
                                if (ret != 1)
                                {
                                    MessageBox.Show("GetFunctionLedState fail");
                                }

                                // Shift state, read last and combined with alpha only when Fn is
                                // released.
                                ret = Member.GetShiftLedState(ref shiftState);
                                if (ret != 1)
                                {
                                    MessageBox.Show("GetShiftLedState fail");
                                }


                                // How the icon is chosen when the keys are not locked. Fn takes
                                // precedence, then alpha combined with shift. Example: fnState 0,
                                // alphaState 2 and shiftState 1 select CEKeyStatusAMode3; fnState
                                // 1 selects CEKeyStatusFnResume whatever alpha and shift hold.
                                if (keyB == 0)
                                {
                                    // A state value outside 0 to 2 matches no case and leaves the
                                    // icon as it was.
                                    switch (fnState)
                                    {
                                        case 0:
                                            switch (alphaState)
                                            {
                                                case 0:
                                                    // With all three states off, the icon is taken away;
                                                    // the branches after it set the image again only
                                                    // when shift is on.
                                                    if (shiftState == 0)
                                                    {
                                                        ceIcon.Remove();
                                                    }

                                                    // Shift pressed while alpha is off: the shift image
                                                    // is shown, added on first use and swapped by handle
                                                    // after that.
                                                    if (shiftState == 1)
                                                    {
                                                        // The first showing assigns the image and calls Add;
                                                        // later passes pass only the new image's handle to
                                                        // Modify, and the Icon property keeps the first
                                                        // image.
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftResume;
                                                            ceIcon.Add();
                                                        }
                                                        else
                                                        {
                                                            // Modify gets a native icon handle taken from the
                                                            // resource image.
                                                            ceIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftResume.Handle);
                                                        }
                                                    }

                                                    if (shiftState == 2)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftLock;
                                                            ceIcon.Add();
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftLock.Handle);
                                                        }
                                                    }
                                                    break;

                                                // Alpha on (1): shift 0, 1 and 2 select AResume,
                                                // AMode5 and AMode6 in turn.
                                                case 1:
                                                    if (shiftState == 0)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusAResume;
                                                            ceIcon.Add();
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusAResume.Handle);
                                                        }
                                                    }

                                                    if (shiftState == 1)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusAMode5;
                                                            ceIcon.Add();
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusAMode5.Handle);
                                                        }
                                                    }

                                                    if (shiftState == 2)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusAMode6;
                                                            ceIcon.Add();
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusAMode6.Handle);
                                                        }
                                                    }
                                                    break;
                                                // Alpha locked (2): shift 0, 1 and 2 select ALock,
                                                // AMode3 and AMode4 in turn.
                                                case 2:
                                                    if (shiftState == 0)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusALock;
                                                            ceIcon.Add();
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusALock.Handle);
                                                        }
                                                    }

                                                    if (shiftState == 1)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusAMode3;
                                                            ceIcon.Add();
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusAMode3.Handle);
                                                        }
                                                    }

                                                    if (shiftState == 2)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusAMode4;
                                                            ceIcon.Add();
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusAMode4.Handle);
                                                        }
                                                    }
                                                    break;
                                            }
                                            break;

                                        // Fn state 1 shows the Fn image regardless of alpha and
                                        // shift.
                                        case 1:
                                            if (ceIcon.Icon == null)
                                            {
                                                ceIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusFnResume;//2008/12/15加入FN圖示
                                                ceIcon.Add();
                                            }
                                            else
                                            {
                                                ceIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusFnResume.Handle);//2008/12/15加入FN圖示
                                            }
                                            break;

                                        // Fn state 2 shows the Fn lock image, again ignoring alpha
                                        // and shift.
                                        case 2: if (ceIcon.Icon == null)
                                            {
                                                ceIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusFnLock;
                                                ceIcon.Add();
                                            }
                                            else
                                            {
                                                ceIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusFnLock.Handle);
                                            }
                                            break;
                                    }


                                }
                                else
                                {

                                    // Any nonzero lock byte shows the key-lock image over every
                                    // other state, even if the LED queries above failed.
                                    if (ceIcon.Icon == null)
                                    {
                                        ceIcon.Icon = global::KeyStatusMix.Properties.Resources.KeyStatusKeyLock;
                                        ceIcon.Add();
                                    }
                                    else
                                    {
                                        ceIcon.Modify(global::KeyStatusMix.Properties.Resources.KeyStatusKeyLock.Handle);
                                    }
                                }

                            }
                        }

                    }

                }
                else if (GetDeviceType() == "Taurus")
                {
                    // On Taurus, this watcher gives each state its own icon, so several can be
                    // shown at once: Fn, alpha, shift, key lock (AMModeStateIcon), the ctrl_b
                    // image (MQModeStateIcon) and the alt_b image (MRModeStateIcon).
                    NotifyIcon FnStateIcon = new NotifyIcon();
                    NotifyIcon AStateIcon = new NotifyIcon();
                    NotifyIcon ShiftStateIcon = new NotifyIcon();
                    NotifyIcon AMModeStateIcon = new NotifyIcon();
                    NotifyIcon MQModeStateIcon = new NotifyIcon();
                    NotifyIcon MRModeStateIcon = new NotifyIcon();
                    
                    IntPtr pEvent = System.IntPtr.Zero;
                    // Same named event as the CP60 path. No driver handle is opened here, because
                    // the state comes from FunctionCE.
                    pEvent = Win32.CreateEvent(IntPtr.Zero, false, false, "ChangeKeyStatus");

                    while (true)
                    {
                        retVE = 0;
                        // Waits with no timeout; only a result of 0 leads to a read.
                        retVE = Win32.WaitForSingleObject(pEvent, -1);

                        if (retVE == 0)
                        {
                            // A return of 0 is treated as success. On any other value, neither the
                            // icons nor the saved previous state change.
                            if (FunctionCE.GetKeypadModeState(TC_inbuf, TC_inbuf.Length) == 0)
                            {
                                byte[] outbuf;
                                // Compares the current state with the previous one; each outbuf
                                // byte is nonzero only where that state byte changed since the
                                // last successful read. Example: previous {0,0,0,0,0,0,0} and
                                // current {1,0,2,0,0,0,0} give {1,0,2,0,0,0,0}, so only the Fn and
                                // shift blocks act.
                                outbuf = exclusiveOR(TC_inbuf, BTNstate_dedData);

                                // The lock byte changed. A nonzero value now shows the key-lock
                                // icon; a change to zero removes that icon if it was shown.
                                if (outbuf[3] > 0)
                                {
                                    if (TC_inbuf[3] > 0)
                                    {
                                        if (AMModeStateIcon.Icon == null)
                                        {
                                            AMModeStateIcon.Icon = global::KeyStatusMix.Properties.Resources.KeyStatusKeyLock;
                                            AMModeStateIcon.Add();
                                        }
                                        else
                                        {
                                            AMModeStateIcon.Modify(global::KeyStatusMix.Properties.Resources.KeyStatusKeyLock.Handle);
                                        }
                                    }
                                    else if (AMModeStateIcon.Icon != null)
                                    {
                                        // The shift lock image is restored here because the shift
                                        // block below runs only when the shift byte itself
                                        // changed, and a shift lock held through the key lock
                                        // would otherwise stay hidden.
                                        AMModeStateIcon.Remove();
                                        if (TC_inbuf[2] == (byte)2)
                                        {
                                            if (ShiftStateIcon.Icon == null)
                                            {
                                                ShiftStateIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftLock;
                                                ShiftStateIcon.Add();
                                            }
                                            else
                                            {
                                                ShiftStateIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftLock.Handle);
                                            }
                                        }
                                    }
                                }

                                // The Fn byte changed. The Fn icon is shown only while the lock
                                // byte is 0 and the Fn byte is nonzero; otherwise it is removed if
                                // present.
                                if (outbuf[0] > 0)
                                {
                                    if (TC_inbuf[3] == 0)
                                    {
                                        if (TC_inbuf[0] > 0)
                                        {
                                            if (FnStateIcon.Icon == null)
                                            {
                                                FnStateIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusFnResume;//增加FN圖示
                                                FnStateIcon.Add();
                                            }
                                            else
                                            {
                                                FnStateIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusFnResume.Handle);//增加FN圖示
                                            }
                                        }
                                        else if (FnStateIcon.Icon != null)
                                        {
                                            FnStateIcon.Remove();
                                        }
                                    }
                                    else if (FnStateIcon.Icon != null)
                                    {
                                        FnStateIcon.Remove();
                                    }
                                }

                                // The alpha byte changed. 2 shows the lock image, 1 the resume
                                // image, and any other value removes the icon. Unlike the Fn and
                                // shift blocks, this one ignores the lock byte.
                                if (outbuf[1] > 0)
                                {
                                    if (TC_inbuf[1] == (byte)2)
                                    {
                                        if (AStateIcon.Icon == null)
                                        {
                                            AStateIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusALock;
                                            AStateIcon.Add();
                                        }
                                        else
                                        {
                                            AStateIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusALock.Handle);
                                        }
                                    }
                                    else if (TC_inbuf[1] == (byte)1)
                                    {
                                        if (AStateIcon.Icon == null)
                                        {
                                            AStateIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusAResume;
                                            AStateIcon.Add();
                                        }
                                        else
                                        {
                                            AStateIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusAResume.Handle);
                                        }
                                    }
                                    else if (AStateIcon.Icon != null)
                                    {
                                        AStateIcon.Remove();
                                    }
                                }

                                // The shift byte changed. 1 and 2 pick the resume and lock images,
                                // but only while unlocked. A nonzero value while locked, or a
                                // value above 2, leaves the icon as it was, and 0 removes it.
                                if (outbuf[2] > 0)
                                {
                                    if (TC_inbuf[2] > 0)
                                    {
                                        if (TC_inbuf[3] == 0)
                                        {
                                            if (TC_inbuf[2] == 1)
                                            {
                                                if (ShiftStateIcon.Icon == null)
                                                {
                                                    ShiftStateIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftResume;
                                                    ShiftStateIcon.Add();
                                                }
                                                else
                                                {
                                                    ShiftStateIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftResume.Handle);
                                                }
                                            }
                                            else if (TC_inbuf[2] == 2)
                                            {
                                                if (ShiftStateIcon.Icon == null)
                                                {
                                                    ShiftStateIcon.Icon = global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftLock;
                                                    ShiftStateIcon.Add();
                                                }
                                                else
                                                {
                                                    ShiftStateIcon.Modify(global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftLock.Handle);
                                                }
                                            }
                                        }
                                    }
                                    else if (ShiftStateIcon.Icon != null)
                                    {
                                        ShiftStateIcon.Remove();
                                    }
                                }

                                // Byte 4 changed. A value of 1 shows the ctrl_b image, 0 removes
                                // it, and other nonzero values leave it unchanged.
                                if (outbuf[4] > 0)
                                {
                                    if (TC_inbuf[4] > 0)
                                    {
                                        if (TC_inbuf[4] == (byte)1)
                                        {
                                            if (MQModeStateIcon.Icon == null)
                                            {
                                                MQModeStateIcon.Icon = global::KeyStatusMix.Properties.Resources.ctrl_b;
                                                MQModeStateIcon.Add();
                                            }
                                            else
                                            {
                                                MQModeStateIcon.Modify(global::KeyStatusMix.Properties.Resources.ctrl_b.Handle);
                                            }
                                        }
                                    }
                                    else if (MQModeStateIcon.Icon != null)
                                    {
                                        MQModeStateIcon.Remove();
                                    }
                                }

                                // Byte 5 changed: same rule as byte 4, with the alt_b image.
                                if (outbuf[5] > 0)
                                {
                                    if (TC_inbuf[5] > 0)
                                    {
                                        if (TC_inbuf[5] == (byte)1)
                                        {
                                            if (MRModeStateIcon.Icon == null)
                                            {
                                                MRModeStateIcon.Icon = global::KeyStatusMix.Properties.Resources.alt_b;
                                                MRModeStateIcon.Add();
                                            }
                                            else
                                            {
                                                MRModeStateIcon.Modify(global::KeyStatusMix.Properties.Resources.alt_b.Handle);
                                            }
                                        }
                                    }
                                    else if (MRModeStateIcon.Icon != null)
                                    {
                                        MRModeStateIcon.Remove();
                                    }
                                }

                                // Saves the current bytes as the baseline for the next comparison.
                                // This runs only after a successful read, so a failed read leaves
                                // the old baseline in place.
                                BTNstate_dedData[0] = TC_inbuf[0];
                                BTNstate_dedData[1] = TC_inbuf[1];
                                BTNstate_dedData[2] = TC_inbuf[2];
                                BTNstate_dedData[3] = TC_inbuf[3];
                                BTNstate_dedData[4] = TC_inbuf[4];
                                BTNstate_dedData[5] = TC_inbuf[5];
                                // Byte 6 is carried into the baseline, but no block above tests
                                // it, so a change in byte 6 alone moves no icon.
                                BTNstate_dedData[6] = TC_inbuf[6];
                            }
                        }
                    }




                }

            }
            catch (Exception ex)
            {
                // Shows the exception text; the worker thread returns after this, ending the
                // watch.
                MessageBox.Show(ex.Message.ToString());
            }

        }





        /// <summary>
        /// 攔截按鍵狀態訊息 For WM 5.0
        /// </summary>
        public static void CatchEventMobile()
        {
            // For CP60, this watcher reads all four state bytes from the driver reply and draws
            // them through one TitleBarIcon. It has no exception handler of its own, unlike
            // CatchEvent.
            if (GetDeviceType() == "CP60")
            {
                // One title-bar notification serves all states. TitleBarIcon.Icon is null until
                // Add runs and again after remove, and that null test drives the Add or Update
                // choice below.
                TitleBarIcon ceIcon = new TitleBarIcon();
                IntPtr pEvent = System.IntPtr.Zero;
                // Same named auto-reset event as CatchEvent, so the same signal source drives
                // either watcher.
                pEvent = Win32.CreateEvent(IntPtr.Zero, false, false, "ChangeKeyStatus");
                IntPtr hand;
                // Same device open as the CE path: KBS1: first, then KBD1: if the first returns
                // the invalid handle value.
                hand = Win32.CreateFile("KBS1:", 0xC0000000, 0, IntPtr.Zero, 3, SHNUM_TODAYEXEC, IntPtr.Zero);

                if (hand.ToInt32() == -1)
                {
                    hand = Win32.CreateFile("KBD1:", 0xC0000000, 0, IntPtr.Zero, 3, SHNUM_TODAYEXEC, IntPtr.Zero);
                }


                // Endless loop; the thread stays here for the life of the process unless an
                // exception escapes.
                while (true)
                {
                    // Waits with no timeout; only a result of 0 leads to a query.
                    int retVE = Win32.WaitForSingleObject(pEvent, -1);
                    int bytesReturned = 0;
                    // New 4-byte buffers are allocated on every pass, so nothing from the previous
                    // reply carries over.
                    byte[] giBuf = new byte[4];// int生成了 Byte[4]
                    byte[] goBuf = new byte[4];
                    // Same control code as the CE path.
                    uint VE_SYSTEM_IOCTL = 0x00220848u;

                    if (retVE == 0)
                    {
                        // The query is skipped only for a zero handle.
                        if (hand != IntPtr.Zero)
                        {
                            // Sends one zero byte and reads four. If the call fails, the title-bar
                            // image is left unchanged.
                            if (Win32.DeviceIoControl(hand, (int)VE_SYSTEM_IOCTL, giBuf, 1, goBuf, goBuf.Length, ref bytesReturned, IntPtr.Zero))
                            {
                                // A nonzero byte 3 shows the key-lock image. Otherwise, byte 0,
                                // then byte 1, then byte 2 pick the image in the same pattern
                                // CatchEvent uses for the Fn, alpha and shift states, here with
                                // the image set without the CE prefix.
                                if (goBuf[3] == 0)
                                {
                                    switch (goBuf[0])
                                    {
                                        case 0:
                                            // Example: the reply {0,2,1,0} reaches this switch
                                            // with byte 1 equal to 2 and byte 2 equal to 1, and
                                            // shows KeyStatusAMode3.
                                            switch (goBuf[1])
                                            {
                                                case 0
                                                    :
                                                    if (goBuf[2] == 0)
                                                    {
                                                        // All three bytes are zero, so the notification is
                                                        // removed and Icon is reset to null, which makes the
                                                        // next image shown go through Add again.
                                                        ceIcon.remove();
                                                    }

                                                    if (goBuf[2] == 1)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            // First showing: Add creates the notification and
                                                            // records the image, so later passes take the Update
                                                            // branch.
                                                            ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusShiftResume);
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusShiftResume);
                                                        }
                                                    }

                                                    if (goBuf[2] == 2)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusShiftLock);
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusShiftLock);
                                                        }
                                                    }
                                                    break;

                                                // Byte 1 equal to 1: byte 2 values 0, 1 and 2 select
                                                // AResume, AMode5 and AMode6.
                                                case 1: if (goBuf[2] == 0)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusAResume);
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusAResume);
                                                        }
                                                    }

                                                    if (goBuf[2] == 1)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusAMode5);
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusAMode5);
                                                        }
                                                    }

                                                    if (goBuf[2] == 2)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusAMode6);
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusAMode6);
                                                        }
                                                    }
                                                    break;

                                                // Byte 1 equal to 2: byte 2 values 0, 1 and 2 select
                                                // ALock, AMode3 and AMode4.
                                                case 2: if (goBuf[2] == 0)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusALock);
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusALock);
                                                        }
                                                    }

                                                    if (goBuf[2] == 1)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusAMode3);
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusAMode3);
                                                        }
                                                    }

                                                    if (goBuf[2] == 2)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusAMode4);
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusAMode4);
                                                        }
                                                    }
                                                    break;
                                            }
                                            break;

                                        // Byte 0 equal to 1 shows the Fn image whatever bytes 1
                                        // and 2 hold.
                                        case 1: if (ceIcon.Icon == null)
                                            {
                                                ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusFnResume);
                                            }
                                            else
                                            {
                                                ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusFnResume);
                                            }
                                            break;

                                        // Byte 0 equal to 2 shows the Fn lock image.
                                        case 2: if (ceIcon.Icon == null)
                                            {
                                                ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusFnLock);
                                            }
                                            else
                                            {
                                                ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusFnLock);
                                            }
                                            break;
                                    }
                                }
                                else
                                {
                                    // The lock flag overrides every other byte of the reply.
                                    if (ceIcon.Icon == null)
                                    {
                                        ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusKeyLock);
                                    }
                                    else
                                    {
                                        ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusKeyLock);
                                    }
                                }
                            }
                        }
                    }

                }

            }
            else if (GetDeviceType() == "Taurus")
            {
                // On Taurus, this watcher has one title-bar slot for all states, so each block
                // below overwrites the image set by a block before it. The last block that adds or
                // updates in a pass decides what stays shown.
                TitleBarIcon ceIcon = new TitleBarIcon();
                NotifyIcon modeiCon = new NotifyIcon();
                // BTNstate holds the previous read and BTNstate_ded the current one. Both start at
                // zero, so the first read counts every nonzero byte as changed.
                byte[] BTNstate = new byte[7];
                byte[] BTNstate_ded = new byte[7];
                IntPtr pEvent = System.IntPtr.Zero;
                // Same named auto-reset event as the other watcher paths.
                pEvent = Win32.CreateEvent(IntPtr.Zero, false, false, "ChangeKeyStatus");
                IntPtr hand;
                // The driver handle is opened only so that the nonzero check below can gate the
                // read; the state itself comes from FunctionWM.
                hand = Win32.CreateFile("KBS1:", 0xC0000000, 0, IntPtr.Zero, 3, SHNUM_TODAYEXEC, IntPtr.Zero);

                if (hand.ToInt32() == -1)
                {
                    hand = Win32.CreateFile("KBD1:", 0xC0000000, 0, IntPtr.Zero, 3, SHNUM_TODAYEXEC, IntPtr.Zero);
                }

                // Endless loop, one read and one redraw per signal.
                while (true)
                {
                    // Waits with no timeout; only a result of 0 leads to a read.
                    int retVE = Win32.WaitForSingleObject(pEvent, -1);

                    if (retVE == 0)
                    {
                        // A zero handle skips the read and the baseline update for this pass.
                        if (hand != IntPtr.Zero)
                        {
                            // A return of 0 is treated as success. On failure, nothing is drawn
                            // and the baseline is kept.
                            if (FunctionWM.GetKeypadModeState(BTNstate_ded, BTNstate_ded.Length) == 0)
                            {
                                byte[] outbuf;
                                // Per-byte change mask of the current state against the previous
                                // one, as in CatchEvent.
                                outbuf = exclusiveOR(BTNstate_ded, BTNstate);

                                // With the lock byte at 0, the per-byte updates below run. With it
                                // nonzero, the key-lock image replaces everything.
                                if (BTNstate_ded[3] == 0)
                                {
                                    // The lock just turned off, so the image is cleared. outbuf is
                                    // then recomputed against an all-zero array; since exclusiveOR
                                    // with zeros returns the other array, outbuf becomes the
                                    // current state and every active byte is redrawn. Example:
                                    // current {0,2,0,0,0,0,0} gives outbuf {0,2,0,0,0,0,0}, and
                                    // the alpha block shows ALock.
                                    if (outbuf[3] > 0)
                                    {
                                        ceIcon.remove();
                                        // The zero array has the same length as BTNstate_ded,
                                        // which keeps exclusiveOR from throwing.
                                        outbuf = exclusiveOR(BTNstate_ded, new byte[BTNstate_ded.Length]);
                                    }
                                    // The Fn byte changed. Example of the overwrite order: with
                                    // outbuf {1,2,0,0,0,0,0}, this block adds FnResume, then the
                                    // alpha block updates it to ALock, so ALock is what stays
                                    // shown.
                                    if (outbuf[0] > 0)
                                    {
                                        if (BTNstate_ded[3] == 0)
                                        {
                                            if (BTNstate_ded[0] > 0)
                                            {
                                                if (ceIcon.Icon == null)
                                                {
                                                    ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusFnResume);//增加FN圖示
                                                }
                                                else
                                                {
                                                    ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusFnResume);//增加FN圖示
                                                }
                                            }
                                            else if (ceIcon.Icon != null)
                                            {
                                                // Fn turned off while an image was showing. The
                                                // image is removed, then the code falls back to the
                                                // alpha image and after that to the shift image, so
                                                // a state that is still active stays visible; when a
                                                // shift image is set, it replaces the alpha one.
                                                ceIcon.remove();

                                                // remove has just set Icon to null, so the first
                                                // image chosen here goes through Add.
                                                if (BTNstate_ded[1] == (byte)2)
                                                {
                                                    if (ceIcon.Icon == null)
                                                    {
                                                        ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusALock);
                                                    }
                                                    else
                                                    {
                                                        ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusALock);
                                                    }
                                                }

                                                else if (BTNstate_ded[1] == (byte)1)
                                                {
                                                    if (ceIcon.Icon == null)
                                                    {
                                                        ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusAResume);
                                                    }
                                                    else
                                                    {
                                                        ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusAResume);
                                                    }
                                                }

                                                else if (ceIcon.Icon != null)
                                                {
                                                    ceIcon.remove();
                                                }
                                                //增加shift的顯示
                                                if (BTNstate_ded[2] == (byte)1)
                                                {
                                                    if (ceIcon.Icon == null)
                                                    {
                                                        ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftResume);
                                                    }
                                                    else
                                                    {
                                                        ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftResume);
                                                    }
                                                }

                                                else if (BTNstate_ded[2] == (byte)2)
                                                {
                                                    if (ceIcon.Icon == null)
                                                    {
                                                        ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftLock);
                                                    }
                                                    else
                                                    {
                                                        ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftLock);
                                                    }
                                                }
                                            }
                                        }
                                        else if (ceIcon.Icon != null)
                                        {
                                            ceIcon.remove();
                                        }
                                    }
                                    // The alpha byte changed: 2 and 1 choose the lock and resume
                                    // images. When alpha turns off while an image is showing, the
                                    // image is cleared and the code falls back to the shift image,
                                    // or to ctrl_b when shift is off and byte 4 is 1.
                                    if (outbuf[1] > 0)
                                    {
                                        if (BTNstate_ded[1] == (byte)2)
                                        {
                                            if (ceIcon.Icon == null)
                                            {
                                                ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusALock);
                                            }
                                            else
                                            {
                                                ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusALock);
                                            }

                                        }
                                        else if (BTNstate_ded[1] == (byte)1)
                                        {
                                            if (ceIcon.Icon == null)
                                            {
                                                ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusAResume);
                                            }
                                            else
                                            {
                                                ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusAResume);
                                            }
                                        }
                                        else if (ceIcon.Icon != null)
                                        {
                                            // After this remove, Icon is null, so each fallback
                                            // below adds a new notification rather than updating
                                            // one.
                                            ceIcon.remove();

                                            //增加shift的顯示
                                            if (BTNstate_ded[2] == (byte)1)
                                            {
                                                if (ceIcon.Icon == null)
                                                {
                                                    ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftResume);
                                                }
                                                else
                                                {
                                                    ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftResume);
                                                }
                                            }

                                            else if (BTNstate_ded[2] == (byte)2)
                                            {
                                                if (ceIcon.Icon == null)
                                                {
                                                    ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftLock);
                                                }
                                                else
                                                {
                                                    ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftLock);
                                                }
                                            }
                                            else if (BTNstate_ded[4] > 0)
                                            {
                                                // The ctrl_b fallback applies only when byte 4 is
                                                // exactly 1; other nonzero values leave the title
                                                // bar empty.
                                                if (BTNstate_ded[4] == (byte)1)
                                                {
                                                    if (ceIcon.Icon == null)
                                                    {
                                                        ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.ctrl_b);
                                                    }
                                                    else
                                                    {
                                                        ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.ctrl_b);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // The shift byte changed. While unlocked, 1 and 2 choose the
                                    // resume and lock images, and other nonzero values clear the
                                    // image and fall back to alpha. When shift turns off, the
                                    // image is cleared, the code falls back to alpha, and then
                                    // ctrl_b is shown over it when byte 4 is 1.
                                    if (outbuf[2] > 0)
                                    {
                                        if (BTNstate_ded[2] > 0)
                                        {
                                            if (BTNstate_ded[3] == 0)
                                            {
                                                if (BTNstate_ded[2] == (byte)1)
                                                {
                                                    if (ceIcon.Icon == null)
                                                    {
                                                        ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftResume);
                                                    }
                                                    else
                                                    {
                                                        ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftResume);
                                                    }
                                                }
                                                else if (BTNstate_ded[2] == (byte)2)
                                                {
                                                    if (ceIcon.Icon == null)
                                                    {
                                                        ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftLock);
                                                    }
                                                    else
                                                    {
                                                        ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusShiftLock);
                                                    }
                                                }
                                                else
                                                {
                                                    // A shift value other than 0, 1 or 2: the image is
                                                    // cleared and the alpha state is shown instead, if
                                                    // any.
                                                    ceIcon.remove();

                                                    if (BTNstate_ded[1] == (byte)2)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusALock);
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusALock);
                                                        }
                                                    }

                                                    else if (BTNstate_ded[1] == (byte)1)
                                                    {
                                                        if (ceIcon.Icon == null)
                                                        {
                                                            ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusAResume);
                                                        }
                                                        else
                                                        {
                                                            ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusAResume);
                                                        }
                                                    }

                                                    else if (ceIcon.Icon != null)
                                                    {
                                                        ceIcon.remove();
                                                    }
                                                }
                                            }
                                        }
                                        else if (ceIcon.Icon != null)
                                        {
                                            // Shift turned off while an image was showing; alpha
                                            // and then ctrl_b are tried in that order, and ctrl_b
                                            // wins when both apply.
                                            ceIcon.remove();

                                            if (BTNstate_ded[1] == (byte)2)
                                            {
                                                if (ceIcon.Icon == null)
                                                {
                                                    ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusALock);
                                                }
                                                else
                                                {
                                                    ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusALock);
                                                }
                                            }

                                            else if (BTNstate_ded[1] == (byte)1)
                                            {
                                                if (ceIcon.Icon == null)
                                                {
                                                    ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusAResume);
                                                }
                                                else
                                                {
                                                    ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusAResume);
                                                }
                                            }

                                            else if (ceIcon.Icon != null)
                                            {
                                                ceIcon.remove();
                                            }

                                            // Checked after alpha so that ctrl_b, when active, is
                                            // the image left showing.
                                            if (BTNstate_ded[4] > 0)
                                            {
                                                if (BTNstate_ded[4] == (byte)1)
                                                {
                                                    if (ceIcon.Icon == null)
                                                    {
                                                        ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.ctrl_b);
                                                    }
                                                    else
                                                    {
                                                        ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.ctrl_b);
                                                    }
                                                }

                                            }
                                        }
                                    }

                                    // Byte 4 changed. A value of 1 shows ctrl_b. A change to 0
                                    // while an image is showing clears it and falls back to the
                                    // alpha image; the shift state is not restored here.
                                    if (outbuf[4] > 0)
                                    {
                                        if (BTNstate_ded[4] > 0)
                                        {
                                            if (BTNstate_ded[4] == (byte)1)
                                            {
                                                if (ceIcon.Icon == null)
                                                {
                                                    ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.ctrl_b);
                                                }
                                                else
                                                {
                                                    ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.ctrl_b);
                                                }

                                            }
                                        }
                                        else if (ceIcon.Icon != null)
                                        {
                                            // After this remove, only an alpha value of 1 or 2
                                            // brings an image back in this block.
                                            ceIcon.remove();

                                            if (BTNstate_ded[1] == (byte)2)
                                            {
                                                if (ceIcon.Icon == null)
                                                {
                                                    ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusALock);
                                                }
                                                else
                                                {
                                                    ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusALock);
                                                }
                                            }

                                            else if (BTNstate_ded[1] == (byte)1)
                                            {
                                                if (ceIcon.Icon == null)
                                                {
                                                    ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusAResume);
                                                }
                                                else
                                                {
                                                    ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.CEKeyStatusAResume);
                                                }
                                            }
                                        }
                                    }

                                    // Byte 5 changed. A value of 1 shows alt_b. A change to 0
                                    // while an image is showing clears it and falls back to ctrl_b
                                    // when byte 4 is 1.
                                    if (outbuf[5] > 0)
                                    {
                                        if (BTNstate_ded[5] > 0)
                                        {
                                            if (BTNstate_ded[5] == (byte)1)
                                            {
                                                if (ceIcon.Icon == null)
                                                {
                                                    ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.alt_b);
                                                }
                                                else
                                                {
                                                    ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.alt_b);
                                                }

                                            }
                                        }
                                        else if (ceIcon.Icon != null)
                                        {
                                            // Once this remove has run, the title bar stays empty
                                            // unless byte 4 is 1.
                                            ceIcon.remove();

                                            if (BTNstate_ded[4] == 1)
                                            {
                                                if (ceIcon.Icon == null)
                                                {
                                                    ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.ctrl_b);
                                                }
                                                else
                                                {
                                                    ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.ctrl_b);
                                                }
                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    // Locked: the key-lock image is shown whatever else changed.
                                    if (ceIcon.Icon == null)
                                    {
                                        ceIcon.Add(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusKeyLock);
                                    }
                                    else
                                    {
                                        ceIcon.Update(null, null, global::KeyStatusMix.Properties.Resources.KeyStatusKeyLock);
                                    }
                                }

                                // The baseline is saved on both locked and unlocked passes, so the
                                // next change mask is measured against this read; byte 6 is copied
                                // too, but no block tests it.
                                BTNstate[0] = BTNstate_ded[0];
                                BTNstate[1] = BTNstate_ded[1];
                                BTNstate[2] = BTNstate_ded[2];
                                BTNstate[3] = BTNstate_ded[3];
                                BTNstate[4] = BTNstate_ded[4];
                                BTNstate[5] = BTNstate_ded[5];
                                BTNstate[6] = BTNstate_ded[6];
                            }
                        }


                    }

                }


            }

        }

        /// <summary>
        /// Wraps the aygshell notification calls around one fixed notification, id 500 under one
        /// class id, so every instance addresses the same notification. Add creates it, Update
        /// swaps its icon and remove deletes it. The Icon property holds the image from the last
        /// Add, or null after remove, and callers use it to choose between Add and Update. Errors
        /// from the native calls are shown in a message box rather than thrown to the caller.
        /// </summary>
        public class TitleBarIcon : IDisposable
        {
            private const uint SHNP_INFORM = 0x1b1u;
            private const uint SHNP_ICONIC = 0x00000000;
            /// <summary>
            /// Fixed notification id. Because it never changes, a second TitleBarIcon would add,
            /// update and remove the same notification as the first.
            /// </summary>
            private const int notify_ID = 500;
            private const uint SHNF_STRAIGHTTOTRAY = 0x00000001;
            private const uint SHNF_CRITICAL = 0x00000002;
            private const uint SHNF_FORCEMESSAGE = 0x00000008;
            private const uint SHNF_DISPLAYON = 0x00000010;
            private const uint SHNF_SILENT = 0x00000020;
            private const uint SHNF_HASMENU = 0x00000040;
            private const uint SHNF_TITLETIME = 0x00000080;
            private const uint SHNF_SPINNERS = 0x00000100;
            private const uint SHNF_ALERTONUPDATE = 0x00000200;
            private const uint SHNF_WANTVKTTALK = 0x00000400;
            private const uint SHNF_AUTOSIZEHTML = 0x01000000;
            private const uint SHNF_NOTITLEBARLISTICON = 0x00200000;

            private const uint NOTIF_SOFTKEY_FLAGS_DISMISS = 0x00000000;
            private const uint NOTIF_SOFTKEY_FLAGS_HIDE = 0x00000001;
            private const uint NOTIF_SOFTKEY_FLAGS_STAYOPEN = 0x00000002;
            private const uint NOTIF_SOFTKEY_FLAGS_SUBMIT_FORM = 0x00000004;
            private const uint NOTIF_SOFTKEY_FLAGS_DISABLED = 0x00000008;

            private const uint SHNUM_PRIORITY = 0x00000001;
            private const uint SHNUM_DURATION = 0x00000002;
            private const uint SHNUM_ICON = 0x00000004;
            private const uint SHNUM_HTML = 0x00000008;
            private const uint SHNUM_TITLE = 0x00000010;
            private const uint SHNUM_SOFTKEYS = 0x00000020;
            private const uint SHNUM_TODAYKEY = 0x00000040;
            private const uint SHNUM_TODAYEXEC = 0x00000080;
            private const uint SHNUM_SOFTKEYCMDS = 0x00000100;
            private const uint SHNUM_FLAGS = 0x00000200;

            /// <summary>
            /// Image recorded by Add, whatever the native result, and cleared by remove; Update
            /// leaves it alone.
            /// </summary>
            private System.Drawing.Icon _Icon;

            /// <summary>
            /// Same 16 bytes as the Program field of this name; together with notify_ID it names
            /// the notification in every native call.
            /// </summary>
            private Guid CLSID_SHNAPI_OemNotif2 = new Guid(new byte[] { 0x11, 0x74, 0xde, 0x99, 0x2f, 0x77, 0xd0, 0x43, 0x81, 0xf0, 0x66, 0x83, 0x36, 0xca, 0x65, 0x1b });
            


            /// <summary>
            /// Imported by ordinal from aygshell.dll, so the ordinal, not a name, selects the
            /// function and must match the library's export. SetLastError lets
            /// Marshal.GetLastWin32Error report the native error after a call.
            /// </summary>
            [DllImport("aygshell.dll", EntryPoint = "#155", SetLastError = true)]
            static extern int SHNotificationAdd(ref SHNOTIFICATIONDATA shinfo);

            /// <summary>
            /// Removes by class id and id; the Guid is passed by reference, as the native call
            /// takes a pointer to it.
            /// </summary>
            [DllImport("aygshell.dll", EntryPoint = "#157", SetLastError = true)]
            static extern int SHNotificationRemove(ref Guid pclsid, uint dwID);

            /// <summary>
            /// The mask picks which fields of the data block the shell applies; this class passes
            /// only SHNUM_ICON.
            /// </summary>
            [DllImport("aygshell.dll", EntryPoint = "#156", SetLastError = true)]
            static extern int SHNotificationUpdate(uint mask, ref SHNOTIFICATIONDATA shinfo);

            [DllImport("aygshell.dll", EntryPoint = "SHNotificationGetData", SetLastError = true)]
            static extern int SHNotificationGetData(ref Guid pclsid, uint dwID, ref SHNOTIFICATIONDATA shinfo);

            /// <summary>
            /// Sequential layout keeps the fields in declaration order when marshaled; the title
            /// marshals as a pointer to a platform string.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct SOFTKEYNOTIFY
            {
                [MarshalAs(UnmanagedType.LPTStr)]
                public String pszTitle;
                public SOFTKEYCMD skc;
            }

            /// <summary>
            /// Command value and flags for one soft key, two 32-bit fields in order.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct SOFTKEYCMD
            {
                public uint wpCmd;
                public uint grfFlags;
            }

            /// <summary>
            /// Managed mirror of the notification data block passed to the shell calls. A C# struct
            /// defaults to sequential layout and the strings marshal as pointers, so field order
            /// and types must follow the native structure.
            /// </summary>
            public struct SHNOTIFICATIONDATA
            {
                public uint cbStruct;
                public uint dwID;
                public uint npPriority;
                public uint csDuration;
                /// <summary>
                /// Native icon handle; Add and Update copy it from the System.Drawing.Icon they are
                /// given.
                /// </summary>
                public IntPtr hicon;
                public uint grfFlags;
                public Guid clsid;
                public IntPtr hwndSink;
                [MarshalAs(UnmanagedType.LPTStr)]
                public String pszHTML;
                [MarshalAs(UnmanagedType.LPTStr)]
                public String pszTitle;
                public uint lParam;
                // Added Softkey softkeyStucts
                public TitleBarIcon.SOFTKEYNOTIFY leftSoftKey;
                /// <summary>
                /// The two soft-key members are embedded by value, so they count toward cbStruct.
                /// </summary>
                public TitleBarIcon.SOFTKEYNOTIFY rightSoftKey;
                [MarshalAs(UnmanagedType.LPTStr)]
                public String pszTodaySK;
                [MarshalAs(UnmanagedType.LPTStr)]
                public String pszTodayExec;
            }

            /// <summary>
            /// Deletes the notification by class id and id, ignoring the result, and clears Icon so
            /// that the next image shown goes through Add.
            /// </summary>
            public void remove()
            {
                SHNotificationRemove(ref CLSID_SHNAPI_OemNotif2, notify_ID);
                // Clearing Icon is what lets the Taurus mobile path call remove and then Add in
                // the same pass.
                this.Icon = null;
            }

            /// <summary>
            /// Resets the shared shinfo and fills it as Add does, but with csDuration 1, then asks
            /// the shell to apply only the icon field through SHNUM_ICON. A nonzero result becomes
            /// an exception that is caught and shown in a message box; Icon is not changed.
            /// </summary>
            public void Update(String Message, String Title, System.Drawing.Icon icon)
            {
                // Clears every field first, so nothing left in shinfo from an earlier Add or
                // Update leaks into this call.
                shinfo.cbStruct = 0;
                shinfo.clsid = System.Guid.Empty;
                shinfo.csDuration = 0;
                shinfo.dwID = 0;
                shinfo.grfFlags = 0;
                shinfo.hicon = IntPtr.Zero;
                shinfo.hwndSink = IntPtr.Zero;
                shinfo.lParam = 0;
                shinfo.npPriority = 0;
                shinfo.pszHTML = null;
                shinfo.pszTitle = null;

                Title += "\0";
                Message += "\0";
                // cbStruct carries the marshaled size of the whole structure, soft-key members
                // included; the size depends only on the type, not on field values.
                shinfo.cbStruct = (uint)Marshal.SizeOf(shinfo);
                shinfo.dwID = notify_ID;
                shinfo.npPriority = 0;
                shinfo.csDuration = 1;
                // icon must not be null, or reading Handle throws before any native call is made,
                // outside the try block.
                shinfo.hicon = icon.Handle;
                shinfo.clsid = CLSID_SHNAPI_OemNotif2;
                // Same flag pair that Add uses, so both calls describe the notification alike.
                shinfo.grfFlags = SHNF_SILENT | SHNF_NOTITLEBARLISTICON;
                shinfo.pszTitle = "";
                shinfo.pszHTML = "";
                try
                {
                    // Only the icon is applied to the existing notification with this class id and
                    // id.
                    int nRet = SHNotificationUpdate(SHNUM_ICON, ref shinfo);

                    // Any nonzero return counts as failure here; the thrown exception is caught
                    // just below, so callers never see it.
                    if (nRet != 0)
                    {
                        throw new Exception("Invalid return from SHNotificationUpdate");
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }


            }


            /// <summary>
            /// Plain accessors over _Icon; setting it does not touch the native notification.
            /// </summary>
            public System.Drawing.Icon Icon
            {
                get
                {
                    return _Icon;
                }
                set
                {
                    _Icon = value;
                }
            }

            /// <summary>
            /// Dispose pattern: Dispose(true), then the finalizer is suppressed.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            private bool disposed = false;
            /// <summary>
            /// Only the first call changes the flag; later calls find it set and do nothing.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!disposed)
                {
                    disposed = true;
                }
            }

            /// <summary>
            /// Runs Dispose(false) if Dispose was never called.
            /// </summary>
            ~TitleBarIcon()
            {
                Dispose(false);
            }

            /// <summary>
            /// One data block per instance, overwritten by each Add and Update, so the two must not
            /// run at the same time on the same instance.
            /// </summary>
            SHNOTIFICATIONDATA shinfo = new SHNOTIFICATIONDATA();

            /// <summary>
            /// Fills shinfo for a silent notification with an empty title and HTML body, then calls
            /// SHNotificationAdd. Icon is set to hIcon before the result is checked, so callers
            /// treat the notification as shown even if adding failed. A nonzero result leads to a
            /// second attempt through SHNotificationUpdate with the icon mask, whose result is
            /// ignored.
            /// </summary>
            public void Add(String Message, String Title, System.Drawing.Icon hIcon)
            {
                shinfo.cbStruct = 0;
                shinfo.clsid = System.Guid.Empty;
                shinfo.csDuration = 0;
                shinfo.dwID = 0;
                shinfo.grfFlags = 0;
                shinfo.hicon = IntPtr.Zero;
                shinfo.hwndSink = IntPtr.Zero;
                shinfo.lParam = 0;
                shinfo.npPriority = 0;
                shinfo.pszHTML = null;
                shinfo.pszTitle = null;

                Title += "\0";
                Message += "\0";
                // Set before the other fields, which is harmless because Marshal.SizeOf depends
                // only on the struct type.
                shinfo.cbStruct = (uint)Marshal.SizeOf(shinfo);
                shinfo.clsid = CLSID_SHNAPI_OemNotif2;
                // Duration 0 here, while Update uses 1; Update's mask applies only the icon, so
                // that duration is not sent to the shell.
                shinfo.csDuration = 0;
                shinfo.dwID = notify_ID;
                shinfo.hicon = hIcon.Handle;
                shinfo.npPriority = 0;
                shinfo.grfFlags = SHNF_SILENT | SHNF_NOTITLEBARLISTICON;
                shinfo.pszTitle = "";
                shinfo.pszHTML = "";

                try
                {
                    // A return of 0 is taken as success; any exception from the native call is
                    // caught below and shown in a message box.
                    int nRet = SHNotificationAdd(ref shinfo);

                    // Recorded whether or not the add succeeded; callers use Icon only to choose
                    // between Add and Update.
                    Icon = hIcon;
                    if (nRet != 0)
                    {
                        // A nonzero return falls back to updating an existing notification with
                        // the same class id and id, for example one left by another instance.
                        SHNotificationUpdate(SHNUM_ICON, ref shinfo);
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }

        #region 002用結構
        /// <summary>
        /// A shorter layout than TitleBarIcon.SHNOTIFICATIONDATA, with no string or soft-key
        /// fields, so its marshaled size differs. The two are separate types and cannot be swapped
        /// for each other in the native calls above.
        /// </summary>
        public struct SHNOTIFICATIONDATA
        {
            public uint cbStruct;
            public uint dwID;
            public uint npPriority;
            public uint csDuration;
            public IntPtr hicon;
            public uint grfFlags;
            public Guid clsid;
            public IntPtr hwndSink;
            public uint lParam;
        }
        #endregion
    }

}

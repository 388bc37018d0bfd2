/*
 * Declares Radio Interface Layer interop for ril.dll: an equipment-info struct, two callback
 * delegate types, constants and five imports. RIL_Initialize returns a handle through lphRil. The
 * query calls and RIL_Deinitialize take that handle, so initialization has to come first. The
 * query calls return an IntPtr, the same type as the hrCmdID parameter of RILRESULTCALLBACK.
 * MsgWindow is a message window that calls the owning form's RotateForm whenever it receives
 * WM_SETTINGCHANGE.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

#endregion Using directives

namespace SystemInformation
{
#region Structure Class

    public class RIL
    {
        /// <summary>
        /// Each ByValArray field is marshalled inline as exactly 128 bytes, so the native layout is
        /// 4 + 4 + 4 × 128 = 520 bytes.
        /// </summary>
        public struct RILEQUIPMENTINFO
        {
            public uint cbSize;
            public uint dwParams;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAXLENGTH_EQUIPINFO)]
            public byte[] szManufacturer;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAXLENGTH_EQUIPINFO)]
            public byte[] szModel;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAXLENGTH_EQUIPINFO)]
            public byte[] szRevision;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = MAXLENGTH_EQUIPINFO)]
            public byte[] szSerialNumber;
        }

        /// <summary>
        /// Instances passed to RIL_Initialize are invoked from native code. The managed delegate
        /// objects therefore have to stay referenced for as long as the handle is in use, or the
        /// garbage collector may reclaim them.
        /// </summary>
        public delegate void RILRESULTCALLBACK(uint dwCode, IntPtr hrCmdID,
                                               IntPtr lpData, uint cbData, uint dwParam);
        public delegate void RILNOTIFYCALLBACK(uint dwCode, IntPtr lpData, uint cbData, uint dwParam);

        public const uint RIL_NCLASS_ALL = 0x1ff0000;
        public const int RIL_NCLASS_FUNCRESULT = 0;
        private const int MAXLENGTH_EQUIPINFO = 128;
        public const int RIL_RESULT_OK = 1;

        [DllImport("ril.dll")]
        public static extern IntPtr RIL_Initialize(uint dwIndex,                    //Index of mobile
                                            RILRESULTCALLBACK pfnResult,            // Notification 
                                            RILNOTIFYCALLBACK pfnNotify,            // Notification
                                            uint dwNotificationClasses,            // Notification Types
                                            uint dwParam,                            // 0 fixed
                                            out IntPtr lphRil);                        // Wait Handler

        [DllImport("ril.dll")]
        public static extern IntPtr RIL_Deinitialize(IntPtr hRil);

        [DllImport("ril.dll")]
        public static extern IntPtr RIL_GetEquipmentInfo(IntPtr hRil);

        [DllImport("ril.dll")]
        public static extern IntPtr RIL_GetUserIdentity(IntPtr hRil);

        [DllImport("ril.dll")]
        public static extern IntPtr RIL_GetPhoneLockedState(IntPtr hRil);
    }

    public class MsgWindow : Microsoft.WindowsCE.Forms.MessageWindow
    {
        private const int WM_SETTINGCHANGE = 0x001A;

        /// <summary>
        /// The form is set only by the constructor. If it is null, the first WM_SETTINGCHANGE
        /// throws a NullReferenceException inside WndProc.
        /// </summary>
        private Form1 parentForm;

        public MsgWindow(Form1 form)
        {
            parentForm = form;
        }

        /// <summary>
        /// Only WM_SETTINGCHANGE triggers RotateForm. The message is then still handed to
        /// base.WndProc like every other message, so default processing is not suppressed.
        /// </summary>
        protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message m)
        {
            int msg = m.Msg;
            if (msg == WM_SETTINGCHANGE)
            {
                parentForm.RotateForm();
            }

            base.WndProc(ref m);
        }
    }
#endregion Structure Class
}

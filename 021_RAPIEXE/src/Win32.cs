/*
 * Gathers Windows CE P/Invoke declarations from coredll and aygshell, the constants and enums
 * passed to them, and a helper that builds device I/O control codes. The calls are static and hold
 * no state. SoftReboot combines CTL_CODE with KernelIoControl, and the event, wait and process
 * functions take the handles, flags and layout classes declared below.
 */
using System;
using System.Runtime.InteropServices;

namespace RAPI_EXE
{
    #region Win32

    class Win32
    {
        #region win32 dllimport API

        [DllImport("aygshell.dll")]
        public static extern bool SHDoneButton(IntPtr hWnd, uint dwState);

        [DllImport("Coredll.dll")]
        public static extern IntPtr FindWindow(String className, String windowName);

        /// <summary>
        /// SoftReboot passes IntPtr.Zero and zero sizes for both buffers and hands this call's
        /// return value straight to its caller.
        /// </summary>
        [DllImport("Coredll.dll")]
        public static extern uint KernelIoControl(
                             uint dwIoControlCode,
                             IntPtr lpInBuf,
                             uint nInBufSize,
                             IntPtr lpOutBuf,
                             uint nOutBufSize,
                             ref uint lpBytesReturned);

        [DllImport("Coredll.dll")]
        public static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// This overload and the one below bind to the same native function and differ only in
        /// signed or unsigned timeout and result types, so callers can pass Int32 or UInt32 values
        /// without casting.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern Int32 WaitForSingleObject(
                                    IntPtr hHandle,
                                    Int32 dwMilliseconds);

        /// <summary>
        /// The ProcessInfo argument is a class, so it is marshalled by reference and the native
        /// call can write the new process and thread handles into it.
        /// </summary>
        [DllImport("CoreDll.DLL", SetLastError = true)]
        public static extern int CreateProcess(String imageName, String cmdLine, IntPtr lpProcessAttributes,
            IntPtr lpThreadAttributes, int boolInheritHandles, int dwCreationFlags, IntPtr lpEnvironment,
            IntPtr lpszCurrentDir, Byte[] si, ProcessInfo pi);

        /// <summary>
        /// The name is marshalled as a plain string, and a null name creates an unnamed event.
        /// </summary>
        [DllImport("coredll.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr CreateEvent(
                                     IntPtr lpEventAttributes,
                                     [In, MarshalAs(UnmanagedType.Bool)]
                                     bool bManualReset,
                                     [In, MarshalAs(UnmanagedType.Bool)]
                                     bool bIntialState,
                                     [In]
                                     String lpName);

        /// <summary>
        /// dEvent takes one of the EventFlags values cast to int: 1 pulses, 2 resets and 3 sets the
        /// event.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool EventModify(
                                   IntPtr hEvent,
                                   [In, MarshalAs(UnmanagedType.U4)]
                                   int dEvent);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr OpenEvent(
                                     uint dwDesiredAccess,
                                     bool bInheritHandle,
                                     String lpName);

        [DllImport("coredll")]
        public static extern UInt32 WaitForSingleObject(
                                       IntPtr hHandle,
                                       UInt32 dwMilliseconds);

        /// <summary>
        /// lpHandles holds nCount handles; with fWaitAll false, the wait ends when any one of them
        /// is signalled.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern Int32 WaitForMultipleObjects(
                                     UInt32 nCount,
                                     IntPtr[] lpHandles,
                                     Boolean fWaitAll,
                                     Int32 dwMilliseconds);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern Int32 GetExitCodeProcess(
                                    IntPtr hProcess,
                                    ref Int32 lpExitCode);

        /// <summary>
        /// The SYSTEMTIME is passed by ref, so the native call receives a pointer to the caller's
        /// structure.
        /// </summary>
        [DllImport("coredll.dll")]
        public static extern UInt32 SetLocalTime(ref DataType.SYSTEMTIME lpSystemTime);

        #endregion

        #region CE IO Control code

        internal const uint FILE_DEVICE_HAL = 0x00000101;
        internal const uint FILE_ANY_ACCESS = 0x00000000;
        internal const uint FILE_DEVICE_UNKNOWN = 0x00000022;
        internal const uint IOCTL_UNKNOWN_BASE = FILE_DEVICE_UNKNOWN;
        internal const uint METHOD_BUFFERED = 0;
        internal const uint FILE_READ_ACCESS = 0x0001;
        internal const uint FILE_WRITE_ACCESS = 0x0002;

        /// <summary>
        /// Packs a control code the way the Windows device I/O macro of the same name does: device
        /// type in bits 16 and up, access in bits 14-15, function in bits 2-13 and transfer method
        /// in bits 0-1. Inputs are not masked, so an oversized Function or Access value spills into
        /// the neighbouring fields.
        /// </summary>
        public static uint CTL_CODE(uint DeviceType, uint Function, uint Method, uint Access)
        {
            return (((DeviceType) << 16) | ((Access) << 14) | ((Function) << 2) | (Method));
        }

        public static uint SoftReboot()
        {
            uint dwBytesReturned = 0;
            // With FILE_DEVICE_HAL 0x101, function 15, METHOD_BUFFERED 0 and FILE_ANY_ACCESS 0,
            // this gives (0x101 << 16) | (15 << 2) = 0x01010000 | 0x3C = 0x0101003C.
            uint dwIoControlCode = CTL_CODE(FILE_DEVICE_HAL, 15, METHOD_BUFFERED, FILE_ANY_ACCESS);
            return KernelIoControl(
                        dwIoControlCode,
                        IntPtr.Zero, 0,
                        IntPtr.Zero, 0,
                        ref dwBytesReturned);//Soft-reset device
        }

        #endregion

        public const uint STANDARD_RIGHTS_REQUIRED = 0x000F0000;
        public const uint SYNCHRONIZE = 0x00100000;
        /// <summary>
        /// Works out to 0x000F0000 | 0x00100000 | 0x3 = 0x001F0003, the same value as
        /// SyncObjectAccess.EVENT_ALL_ACCESS.
        /// </summary>
        public const uint EVENT_ALL_ACCESS = STANDARD_RIGHTS_REQUIRED | SYNCHRONIZE | 0x3;
        public const uint EVENT_MODIFY_STATE = 0x00000002;
        public const long ERROR_FILE_NOT_FOUND = 2L;

        /// <summary>
        /// STARTUPINFO Win32 structure contains information about the appearance of a window for a newly created process.
        /// </summary>
        public struct STARTUPINFO
        {
            public int cb;
            public String lpReserved;
            public String lpDesktop;
            public int lpTitle;
            public int dwX;
            public int dwY;
            public int dwXSize;
            public int dwYSize;
            public int dwXCountChars;
            public int dwYCountChars;
            public int dwFillAttribute;
            public int dwFlags;
            public int wShowWindow;
            public int cbReserved2;
            public Byte lpReserved2;
            public IntPtr hStdInput;
            public IntPtr hStdOutput;
            public IntPtr hStdError;
        }

        /// <summary>
        /// PROCESS_INFORMATION Win32 structure returns information about a newly created process and its primary thread.
        /// </summary>
        public struct PROCESS_INFORMATION
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public int dwProcessId;
            public int dwThreadId;
        }

        /// <summary>
        /// Sequential layout keeps the four fields in declaration order, matching the native
        /// process information block that CreateProcess fills in.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class ProcessInfo
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public IntPtr ProcessID;
            public IntPtr ThreadID;
        }

        [StructLayout(LayoutKind.Sequential)]

        public class SECURITY_ATTRIBUTES
        {
            public int nLength;
            public String lpSecurityDescriptor;
            public bool bInheritHandle;
        }

        public enum EventFlags
        {
            PULSE = 0x00000001,
            RESET = 0x00000002,
            SET = 0x00000003,
        };

        /// <summary>
        /// Access rights field that is used when opening a synchronization object
        /// </summary>
        [FlagsAttribute]
        public enum SyncObjectAccess : uint
        {
            DELETE = 0x00010000,
            READ_CONTROL = 0x00020000,
            WRITE_DAC = 0x00040000,
            WRITE_OWNER = 0x00080000,
            SYNCHRONIZE = 0x00100000,

            /// <summary>
            /// Several members share a value: EVENT_ALL_ACCESS, SEMAPHORE_ALL_ACCESS and
            /// TIMER_ALL_ACCESS are all 0x001f0003. Converting one of these values back to a name
            /// may therefore yield any of them.
            /// </summary>
            EVENT_ALL_ACCESS = 0x001f0003,
            EVENT_MODIFY_STATE = 0x00000002,

            MUTEX_ALL_ACCESS = 0x001f0001,
            MUTEX_MODIFY_STATE = 0x00000001,

            SEMAPHORE_ALL_ACCESS = 0x001f0003,
            SEMAPHORE_MODIFY_STATE = 0x00000002,

            TIMER_ALL_ACCESS = 0x001f0003,
            TIMER_MODIFY_STATE = 0x00000002,
            TIMER_QUERY_STATE = 0x00000001

        };
        /// <summary>
        /// Value for SHDoneButton's dwState argument.
        /// </summary>
        internal const uint SHDB_SHOW = 0x00000001;
    }

    #endregion
}

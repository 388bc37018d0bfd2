/*
 * Starts a program through the native coredll CreateProcess call and returns the new process
 * handle. If an owner form is given, it is then sent behind other windows on its own UI thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace Helper.SystemEx
{
    /// <summary>
    /// API Define Reference: http://msdn.microsoft.com/en-us/library/ms882418.aspx
    /// </summary>
    public class ProcessHelper
    {
        private class WinApi
        {

            [DllImport("coredll.Dll", EntryPoint = "CreateProcess", SetLastError = true)]
            public static extern IntPtr CreateProcess(string strImageName,
                   string strCmdLine, int pProcessAttributes,
                   int pThreadAttributes, int bInheritsHandle,
                   int dwCreationFlags, int pEnvironment,
                   int pCurrentDir, int bArray,
                   ProcessInfo oProc);

            [DllImport("coredll.dll", EntryPoint = "WaitForSingleObject", SetLastError = true)]
            public static extern Int32 WaitForSingleObject(IntPtr hHandle, Int32 dwMilliseconds);

            /// <summary>
            /// The sequential layout lines the four fields up with the native process information:
            /// process handle, thread handle, process ID, thread ID. Being a class, it goes by
            /// reference so the call can fill it.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public class ProcessInfo
            {
                public IntPtr hProcess;
                public IntPtr hThread;
                public IntPtr ProcessID;
                public IntPtr ThreadID;
            }
        }

        /// <summary>
        /// owen may be null, in which case only the launch happens.
        /// </summary>
        public static IntPtr createApplication(Form owen, String application_name, String cmdline)
        {
            WinApi.ProcessInfo oProc = new WinApi.ProcessInfo();
            // Every attribute, flag, environment and directory argument is zero, so the native
            // defaults apply.
            WinApi.CreateProcess(application_name, cmdline, 0, 0, 0, 0, 0, 0, 0, oProc);
            Thread.Sleep(100);

            if (null != owen)
            {
                // The owner is sent back on its own UI thread, marshalling the call when made
                // from another thread.
                if (owen.InvokeRequired)
                {
                    owen.Invoke(new EventHandler(delegate { owen.SendToBack(); }));
                }
                else
                {
                    owen.SendToBack();
                }
            }
            // Only hProcess goes back to the caller; hThread and the IDs stay in oProc.
            return oProc.hProcess;
        }
    }
}

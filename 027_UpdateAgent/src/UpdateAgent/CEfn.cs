/*
 * Declares SetButtonAssignment, which platform invoke binds to SYSTEMCE.dll.
 */
using System;
using System.Runtime.InteropServices;

namespace UpdateAgent
{
    class CEfn
    {
        [DllImport("SYSTEMCE.dll")]
        public extern static int SetButtonAssignment(int buttonID, int keyCode, IntPtr buffer);
    }
}

/*
 * Declares SetButtonAssignment, which platform invoke binds to SYSTEMMOBILE.dll.
 */
using System;
using System.Runtime.InteropServices;

namespace UpdateAgent
{
    class WMfn
    {
        [DllImport("SYSTEMMOBILE.dll")]
        public extern static int SetButtonAssignment(int buttonID, int keyCode, IntPtr buffer);
    }
}

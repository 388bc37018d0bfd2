/*
 * A hidden message window that, on WM_SETTINGCHANGE, calls RotateForm on the TimeSync form passed
 * to its constructor.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using Microsoft.WindowsCE.Forms;
using Message = Microsoft.WindowsCE.Forms.Message;
namespace TimeSynchronization
{
    public class MSGPlayer : MessageWindow
    {
        const int WM_SETTINGCHANGE = 0x001A;

        TimeSync parentForm;
        public MSGPlayer(TimeSync form)
        {
            parentForm = form;
        }
        protected override void WndProc(ref Message m)
        {
            Int32 nMsg = m.Msg;
            switch (nMsg)
            {
                case WM_SETTINGCHANGE:
                    parentForm.RotateForm();
                    break;
                default:
                    break;
            }
            // Every message, whether handled or not, still goes on to the base window procedure.
            base.WndProc(ref m);
        }

    }
}

using System;

namespace VersionViewer
{
    /// <summary>
    /// Hidden message window that forwards system setting changes, such as a screen rotation, to
    /// the form (as 017 SystemInformation's MsgWindow).
    /// </summary>
    public class MsgWindow : Microsoft.WindowsCE.Forms.MessageWindow
    {
        private const int WM_SETTINGCHANGE = 0x001A;

        private Form1 parentForm;

        public MsgWindow(Form1 form)
        {
            parentForm = form;
        }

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
}

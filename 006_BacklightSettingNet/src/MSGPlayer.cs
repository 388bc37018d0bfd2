/*
 * A message-only window that calls the owning form's RotateForm whenever WM_SETTINGCHANGE arrives.
 */
using Microsoft.WindowsCE.Forms;



namespace BacklightSettingNet
{
    public class MSGPlayer:MessageWindow
    {
        const int WM_SETTINGCHANGE = 0x001A;
        Form1 parentForm;
        public MSGPlayer(Form1 form)
        {
            this.parentForm = form;
        }
        protected override void WndProc(ref Microsoft.WindowsCE.Forms.Message m)
        {
            switch (m.Msg)
            {
                case WM_SETTINGCHANGE:
                    this.parentForm.RotateForm();
                    break;
                    
            }
            // Runs for every message, including WM_SETTINGCHANGE, so default processing still
            // happens.
            base.WndProc(ref m);
        }
    }
}

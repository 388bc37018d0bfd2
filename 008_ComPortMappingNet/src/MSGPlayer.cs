/*
 * A message window that calls the owning form's RotateForm when a WM_SETTINGCHANGE arrives, then
 * passes every message, including that one, on to the base handler.
 */
using Microsoft.WindowsCE.Forms;

namespace ComPortMappingNet
{
	public class MSGPlayer:MessageWindow
	{
        private const int WM_SETTINGCHANGE = 0x001A;

		private ComportMapping parentForm;
		public MSGPlayer(ComportMapping form)
		{
			this.parentForm=form;					
		}
		protected override void WndProc(ref Message m)
		{
		 int mMsg=(int)m.Msg;
            switch (mMsg)
            {
                case WM_SETTINGCHANGE:
                    parentForm.RotateForm();
                    break;
            }
            base.WndProc(ref m);
		}
		
	}
}

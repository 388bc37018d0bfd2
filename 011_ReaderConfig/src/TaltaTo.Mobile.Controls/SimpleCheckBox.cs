using System;
using System.Windows.Forms;

namespace TaltaTo.Mobile.Controls
{
    /// <summary>
    /// The check box of the settings screens: a plain check box (Checked, CheckStateChanged, Text).
    /// The screens act on CheckStateChanged; it is raised once for every change of the state,
    /// also where the runtime only raises CheckedChanged for a Checked set in code.
    /// </summary>
    public class SimpleCheckBox : CheckBox
    {
        private CheckState raised = CheckState.Unchecked;

        protected override void OnCheckedChanged(EventArgs e)
        {
            base.OnCheckedChanged(e);
            RaiseCheckStateChanged(e);
        }

        protected override void OnCheckStateChanged(EventArgs e)
        {
            RaiseCheckStateChanged(e);
        }

        private void RaiseCheckStateChanged(EventArgs e)
        {
            if (CheckState == raised) return;
            raised = CheckState;
            base.OnCheckStateChanged(e);
        }
    }
}

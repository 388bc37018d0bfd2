using System.Windows.Forms;

namespace TaltaTo.Mobile.Controls
{
    /// <summary>
    /// The check box of the settings screens: a plain check box (Checked, CheckStateChanged, Text).
    /// </summary>
    public class SimpleCheckBox : CheckBox
    {
    }
}

/*
 * Lets the user choose whether to send an OEM code for the blue key (Key 1) and the orange key
 * (Key 2). It edits the OEM code list held by the ButtonSettingControl singleton. Both check boxes
 * start hidden, and only keys that already have an entry in that list are shown; each one is
 * checked when its entry's Mode is 1. On any button but Cancel, the list is replaced by new
 * entries built only from the visible boxes, so a key missing from the list stays missing. Cancel
 * leaves the list as it was.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ButtonAssignment.Setting;
using Helper.File.Setting;
using Helper;

/// @addtogroup ButtonAssignment ButtonAssignment
/// @{

namespace ButtonAssignment.UI
{
    public partial class SendOEMCodeForm : Form
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SendOEMCodeForm()
        {
            InitializeComponent();

            // Hiding both boxes must happen before init_ui_value, which makes visible only the
            // keys that have an entry.
            this.chkSendBlueOEMCode.Visible = false;
            this.chkSendOrangeOEMCode.Visible = false;

            init_language();
            init_ui_value();
        }

        /// <summary>
        /// Initializes all language related to UI
        /// </summary>
        private void init_language()
        {
            LanguageSetting setting = AbstractXMLSetting<LanguageSetting>.GetInstance();
            this.Text = setting.SendOEMCode_SendOEMCode;
            this.chkSendBlueOEMCode.Text = StringHelper.ToString(setting.SendOEMCode_SendBlueKeyOEMCode);
            this.chkSendOrangeOEMCode.Text = StringHelper.ToString(setting.SendOEMCode_SendOrangeKeyOEMCode);
        }

        /// <summary>
        /// Shows the current OEM code settings; only keys that have a setting are displayed
        /// </summary>
        private void init_ui_value()
        {
            List<ButtonOEMCodeInfo> oemCodeList = ButtonSettingControl.GetInstance().GetButtonOEMCodeList();
            // These defaults apply to keys without an entry. A null list returns here, so both
            // boxes stay hidden.
            chkSendBlueOEMCode.Checked = true;
            chkSendOrangeOEMCode.Checked = true;

            if (oemCodeList == null)
            {
                return;
            }

            foreach (ButtonOEMCodeInfo oemCodeInfo in oemCodeList)
            {
                if (oemCodeInfo == null)
                {
                    continue;
                }

                bool enabled = false;
                // Any Mode other than 1 leaves the box unchecked. If the same key appears twice,
                // the later entry decides.
                if (oemCodeInfo.Mode == 1)
                {
                    enabled = true;
                }

                if (oemCodeInfo.Key == 1)
                {
                    chkSendBlueOEMCode.Checked = enabled;
                    chkSendBlueOEMCode.Visible = true;
                }
                else if (oemCodeInfo.Key == 2)
                {
                    chkSendOrangeOEMCode.Checked = enabled;
                    chkSendOrangeOEMCode.Visible = true;
                }
            }
        }

        /// <summary>
        /// The event of toolbar button clicked
        /// </summary>
        private void toolBarMain_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (e.Button == this.btnCancel)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            // Every button other than Cancel reaches this point.
            ButtonOEMCodeInfo blueInfo = null;
            if (chkSendBlueOEMCode.Visible)
            {
                int mode = 0;
                if (chkSendBlueOEMCode.Checked)
                {
                    mode = 1;
                }
                blueInfo = new ButtonOEMCodeInfo();
                blueInfo.Key = 1;
                blueInfo.Mode = mode;
            }

            ButtonOEMCodeInfo orangeInfo = null;
            if (chkSendOrangeOEMCode.Visible)
            {
                int mode = 0;
                if (chkSendOrangeOEMCode.Checked)
                {
                    mode = 1;
                }
                orangeInfo = new ButtonOEMCodeInfo();
                orangeInfo.Key = 2;
                orangeInfo.Mode = mode;
            }

            ButtonSettingControl control = ButtonSettingControl.GetInstance();
            // SetButtonOEMCodeList(null) drops the reference instead of clearing the old list, so
            // holders of the old list keep its entries. The following adds then start a new list,
            // e.g. with only blue visible and checked, it becomes [Key 1, Mode 1]. If neither box
            // is visible, the list stays null.
            control.SetButtonOEMCodeList(null);
            if (blueInfo != null)
            {
                control.AddButtonOEMCodeInfo(blueInfo);
            }
            if (orangeInfo != null)
            {
                control.AddButtonOEMCodeInfo(orangeInfo);
            }

            this.Close();
        }
    }
}
/// @}

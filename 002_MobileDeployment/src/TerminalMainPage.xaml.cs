/*
 * Shows and edits the terminal emulation settings: five session hosts with a selected flag each, a
 * protection password with three protection options, and a display language. On load or device
 * sync, SetControlValue fills the controls from a TerminalEmulationSetting object. SaveData writes
 * the control values back into the object returned by the shared Global instance. PreCheck is the
 * only place that compares the two password boxes, and SaveData does not call it, so the caller
 * must run PreCheck first to avoid storing a password whose confirmation differs. Hyperlink clicks
 * pass a zero-based session index (0 to 4) to whichever owner assigned EventDelegate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Globalization;
using MobileDeployment.Helper.File;

using MessageBox = System.Windows.MessageBox;
using CheckBox = System.Windows.Controls.CheckBox;
using ComboBox = System.Windows.Controls.ComboBox;

namespace MobileDeployment
{
    /// <summary>
    /// Interaction logic for TerminalMainPage.xaml
    /// </summary>
    public partial class TerminalMainPage : UserControl
    {
        /// <summary>
        /// Receives the zero-based index of the session whose link was clicked, from 0 for S1 to 4
        /// for S5.
        /// </summary>
        public delegate void EventCallBack(int index);
        public EventCallBack EventDelegate { get; set; }

        /// <summary>
        /// Shared settings source; SaveData changes the object that GetTESetting returns, and does
        /// not work on a copy made here.
        /// </summary>
        Global CYVATRAHelper = Global.getInstance();

        #region "Init"
        public TerminalMainPage()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            SetControlValue(CYVATRAHelper.GetTESetting());
        }

        /// <summary>
        /// Each of the five sessions has its own try block, so a missing entry affects only its own
        /// row. For example, a list with three entries shows S4 and S5 as "Loaded fail" while S1 to
        /// S3 still load. The password and protection options are read from entry 0 only.
        /// </summary>
        private void SetControlValue(TerminalEmulationSetting TerminalList)
        {
            // Clears any mismatch highlight left on the confirm box by an earlier PreCheck.
            RestoreStyle();

            try
            {
                txt_part1.Text = "S1 : " + TerminalList._tesettingRoot[0].HostIPorName;
                rdo_option1.IsChecked = TerminalList._tesettingRoot[0].isSelected;
            }
            catch {
                txt_part1.Text = "S1 : Loaded fail";
            }

            try
            {
                txt_part2.Text = "S2 : " + TerminalList._tesettingRoot[1].HostIPorName;
                rdo_option2.IsChecked = TerminalList._tesettingRoot[1].isSelected;
            }
            catch {
                txt_part2.Text = "S2 : Loaded fail";
            }

            try
            {
                txt_part3.Text = "S3 : " + TerminalList._tesettingRoot[2].HostIPorName;
                rdo_option3.IsChecked = TerminalList._tesettingRoot[2].isSelected;
            }
            catch {
                txt_part3.Text = "S3 : Loaded fail";
            }

            try
            {
                txt_part4.Text = "S4 : " + TerminalList._tesettingRoot[3].HostIPorName;
                rdo_option4.IsChecked = TerminalList._tesettingRoot[3].isSelected;
            }
            catch {
                txt_part4.Text = "S4 : Loaded fail";
            }

            try
            {
                txt_part5.Text = "S5 : " + TerminalList._tesettingRoot[4].HostIPorName;
                rdo_option5.IsChecked = TerminalList._tesettingRoot[4].isSelected;
            }
            catch {
                txt_part5.Text = "S5 : Loaded fail";
            }

            // Both boxes get the stored password, so the pair matches and PreCheck passes unless
            // the user edits one of them.
            password_new.Password = password_confirm.Password = TerminalList._tesettingRoot[0].protectorPassword;

            chk_item1.IsChecked = TerminalList._tesettingRoot[0].isProtectSettings;
            chk_item2.IsChecked = TerminalList._tesettingRoot[0].isProtectExit;
            chk_item3.IsChecked = TerminalList._tesettingRoot[0].isProtectExitFullScreen;
            
            // Combo items are added in the same order as Languages, so Current_lan_index refers to
            // the same position in both. When Languages is null, the existing items are kept as
            // they are.
            if (TerminalList.Common.Languages != null)
            {
                cbo_language.Items.Clear();

                foreach (string lang in TerminalList.Common.Languages)
                {
                    CultureInfo cinfo = new CultureInfo(lang);

                    if (cinfo != null)
                    {
                        cbo_language.Items.Add(cinfo.EnglishName);
                    }
                }
            }

            cbo_language.SelectedIndex = TerminalList.Common.Current_lan_index;
        }

        /// <summary>
        /// These write-only setters replace the whole text, including the "S1 : " style prefix, so
        /// callers must supply it.
        /// </summary>
        public string Fragment1 { set { txt_part1.Text = value; } }
        public string Fragment2 { set { txt_part2.Text = value; } }
        public string Fragment3 { set { txt_part3.Text = value; } }
        public string Fragment4 { set { txt_part4.Text = value; } }
        public string Fragment5 { set { txt_part5.Text = value; } }

        /// <summary>
        /// Skips the comparison when both boxes are empty. If only one box has text, for example
        /// "abc" and "", the comparison fails, the confirm box gets the error style, and
        /// TE_PASSWORD_NOT_MATCH is returned.
        /// </summary>
        public CYVATRAErr PreCheck()
        {
            if (!string.IsNullOrEmpty(password_new.Password) || !string.IsNullOrEmpty(password_confirm.Password))
            {
                if (string.Compare(password_new.Password, password_confirm.Password) != 0)
                {
                    Style style = Application.Current.FindResource("CYVATRAPasswordBoxErrorStyle") as Style;
                    password_confirm.Style = style;
                    return CYVATRAErr.TE_PASSWORD_NOT_MATCH;
                }
            }

            return CYVATRAErr.NONE;
        }

        /// <summary>
        /// Protection settings live only on entry 0. An empty new password clears the stored
        /// password and turns protection off, but the three protection flags are still saved from
        /// their check boxes.
        /// </summary>
        public void SaveData()
        {
            TerminalEmulationSetting TerminalList = CYVATRAHelper.GetTESetting();

            TerminalList._tesettingRoot[0].isSelected = rdo_option1.IsChecked.Value;
            TerminalList._tesettingRoot[1].isSelected = rdo_option2.IsChecked.Value;
            TerminalList._tesettingRoot[2].isSelected = rdo_option3.IsChecked.Value;
            TerminalList._tesettingRoot[3].isSelected = rdo_option4.IsChecked.Value;
            TerminalList._tesettingRoot[4].isSelected = rdo_option5.IsChecked.Value;

            if (!string.IsNullOrEmpty(password_new.Password))
            {
                TerminalList._tesettingRoot[0].protectorPassword = password_new.Password;
                TerminalList._tesettingRoot[0].isEnableProtect = true;
            }
            else
            {
                TerminalList._tesettingRoot[0].protectorPassword = string.Empty;
                TerminalList._tesettingRoot[0].isEnableProtect = false;
            }

            TerminalList._tesettingRoot[0].isProtectSettings = chk_item1.IsChecked.Value;
            TerminalList._tesettingRoot[0].isProtectExit = chk_item2.IsChecked.Value;
            TerminalList._tesettingRoot[0].isProtectExitFullScreen = chk_item3.IsChecked.Value;
            TerminalList.Common.Current_lan_index = cbo_language.SelectedIndex;
        }

        /// <summary>
        /// Resets only the controls to their defaults; the settings object changes only when
        /// SaveData runs afterwards. The language selection is left as it is.
        /// </summary>
        public void ResetData()
        {
            RestoreStyle();
            txt_part1.Text = "S1 : 192.168.1.100";
            txt_part2.Text = "S2 : 192.168.1.100";
            txt_part3.Text = "S3 : 192.168.1.100";
            txt_part4.Text = "S4 : 192.168.1.100";
            txt_part5.Text = "S5 : 192.168.1.100";
            rdo_option1.IsChecked = true;
            rdo_option2.IsChecked = rdo_option3.IsChecked = rdo_option4.IsChecked = rdo_option5.IsChecked = false;
            password_new.Password = password_confirm.Password = string.Empty;

            chk_item1.IsChecked = false;
            chk_item2.IsChecked = false;
            chk_item3.IsChecked = false;
        }

        /// <summary>
        /// Dispatcher.Invoke runs the update on the UI thread, so this method can be called from
        /// another thread. Dispatcher.Invoke rethrows exceptions from the delegate, so they reach
        /// the catch below, where they are logged and shown. A null sync result leaves the controls
        /// unchanged.
        /// </summary>
        public void SyncDeviceData()
        {
            try
            {
                this.Dispatcher.Invoke(new Action(delegate()
                {
                    TerminalEmulationSetting TerminalList = CYVATRAHelper.GetSyncTESetting();

                    if (TerminalList != null)
                    {
                        SetControlValue(TerminalList);
                        Logger.WriteToLogFile(CYVATRAHelper.LogFile, "TerminalMainPage update ok");
                    }

                }));
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
            }           
        }

        #endregion

        #region "Event Function"

        /// <summary>
        /// Each of the five link handlers sends its fixed index, and does nothing when no owner has
        /// set EventDelegate.
        /// </summary>
        private void Hyperlink1_Click(object sender, RoutedEventArgs e)
        {
            if (EventDelegate != null)
            {
                EventDelegate(0);
            }
        }

        private void Hyperlink2_Click(object sender, RoutedEventArgs e)
        {
            if (EventDelegate != null)
            {
                EventDelegate(1);
            }
        }

        private void Hyperlink3_Click(object sender, RoutedEventArgs e)
        {
            if (EventDelegate != null)
            {
                EventDelegate(2);
            }
        }

        private void Hyperlink4_Click(object sender, RoutedEventArgs e)
        {
            if (EventDelegate != null)
            {
                EventDelegate(3);
            }
        }

        private void Hyperlink5_Click(object sender, RoutedEventArgs e)
        {
            if (EventDelegate != null)
            {
                EventDelegate(4);
            }
        }

        /// <summary>
        /// Clearing the new password also empties the confirm box and disables it and the three
        /// protection check boxes, so protection options cannot be set without a password. Any text
        /// in the new password box enables them again. Emptying the confirm box here raises its
        /// PasswordChanged event, which ignores the empty value.
        /// </summary>
        private void password_new_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox _target = (PasswordBox)sender;

            if(_target != null)
            {
                if (_target.Password.Length == 0)
                {
                    password_confirm.Password = string.Empty;
                    password_confirm.IsEnabled = chk_item1.IsEnabled = chk_item2.IsEnabled = chk_item3.IsEnabled = false;
                    RestoreStyle();
                }
                else
                {
                    password_confirm.IsEnabled = chk_item1.IsEnabled = chk_item2.IsEnabled = chk_item3.IsEnabled = true;

                }
            }
        }

        /// <summary>
        /// Typing in the confirm box removes the mismatch highlight. Clearing the box leaves the
        /// current style as it is.
        /// </summary>
        private void password_confirm_PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox _target = (PasswordBox)sender;

            if(_target != null && _target.Password.Length != 0)
            {
                RestoreStyle();
            }
        }

        /// <summary>
        /// Applies the normal password box style to the confirm box, replacing the error style that
        /// PreCheck may have set.
        /// </summary>
        private void RestoreStyle()
        {
            Style style = Application.Current.FindResource("CYVATRAPasswordBoxStyle") as Style;
            password_confirm.Style = style;
        }

        #endregion
    }
}

/*
 * Runs the save-as dialog for a device project: it collects a project name, device model, OS,
 * keypad, reader, RFID and encryption choices, then confirms that the name can be saved under the
 * stored-projects folder. The caller first calls InitialValue, which selects the device entry. It
 * then sets KeypadType and ReaderID, whose setters fill their combo boxes from that device
 * selection. After the dialog returns true, the caller reads the same properties back. The getters
 * turn combo-box indexes back into numeric codes and return 99 when the selection has no code.
 */
using System;
using System.IO;
using System.Windows;
using MobileDeployment.Helper.File;

namespace MobileDeployment
{
    /// <summary>
    /// Interaction logic for SaveAsWindow.xaml
    /// </summary>
    public partial class SaveAsWindow : Window
    {
        public SaveAsWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads and writes the name text box directly. btn_save_Click validates it and
        /// btn_browse_Click can overwrite it, so the value read after the dialog closes is what
        /// passed validation.
        /// </summary>
        public string ProjectName
        {
            get { return txt_name.Text; }
            set { txt_name.Text = value; }
        }

        /// <summary>
        /// Clears and refills the OS list, selects the device entry and enables the RFID check box
        /// for the given model; must run before KeypadType and ReaderID are set, because their
        /// setters branch on cbo_device.SelectedIndex. The fixed device indexes are
        /// TalvaVel_CP55=0, TalvaVel_CP60=1, TalvaVel_9200=2, TalvaVel_9700=3. OSType 1 selects the
        /// first OS entry and 2 the second. Any other OSType leaves no OS selected, and a model not
        /// listed here leaves the OS list empty and the device selection as it was.
        /// </summary>
        public void InitialValue(DeviceModel model, int OSType)
        {
            cbo_os.Items.Clear();
            switch (model)
            {
                // The TalvaVel_9200 offers only the first OS entry, so an OSType of 2 leaves
                // cbo_os with no selection and the OSType getter then returns 0.
                case DeviceModel.TalvaVel_9200:
                    cbo_device.SelectedIndex = 2;
                    chk_rfid.IsEnabled = true;
                    cbo_os.Items.Add("WEH");
                    switch (OSType)
                    {
                        case 1:
                            cbo_os.SelectedIndex = 0;
                            break;
                    }
                    break;
                case DeviceModel.TalvaVel_CP60:
                    cbo_device.SelectedIndex = 1;
                    chk_rfid.IsEnabled = true;
                    cbo_os.Items.Add("WEH");
                    cbo_os.Items.Add("CE");
                    switch (OSType)
                    {
                        case 1:
                            cbo_os.SelectedIndex = 0;
                            break;
                        case 2:
                            cbo_os.SelectedIndex = 1;
                            break;
                    }
                    break;
                case DeviceModel.TalvaVel_CP55:
                    cbo_device.SelectedIndex = 0;
                    chk_rfid.IsEnabled = true;
                    cbo_os.Items.Add("WEH");
                    cbo_os.Items.Add("CE");
                    switch (OSType)
                    {
                        case 1:
                            cbo_os.SelectedIndex = 0;
                            break;
                        case 2:
                            cbo_os.SelectedIndex = 1;
                            break;
                    }
                    break;
                // The TalvaVel_9700 is the only model shown that disables the RFID check box. A
                // checked state set before or after this call is still returned by IsExistRFID.
                case DeviceModel.TalvaVel_9700:
                    cbo_device.SelectedIndex = 3;
                    chk_rfid.IsEnabled = false;
                    cbo_os.Items.Add("WEH");
                    cbo_os.Items.Add("CE");
                    switch (OSType)
                    {
                        case 1:
                            cbo_os.SelectedIndex = 0;
                            break;
                        case 2:
                            cbo_os.SelectedIndex = 1;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Stores the keypad as a numeric code whose meaning depends on the device. The setter maps
        /// the code to a list position and the getter maps the position back. Example: with device
        /// index 3, setting 4 selects position 2 and reading returns 4 again. Position 0 is the
        /// None entry, and it reads back as 99.
        /// </summary>
        public int KeypadType
        {
            get
            {
                // The same position means different codes on different devices. Position 1 reads
                // as 0 on device 0, as 1 on devices 1 and 2, and as 3 on device 3.
                switch (cbo_device.SelectedIndex)
                {
                    case 0:
                        switch (cbo_keypad.SelectedIndex)
                        {
                            case 1:
                                return 0;
                            case 2:
                                return 2;
                        }
                        break;
                    case 1:
                        switch (cbo_keypad.SelectedIndex)
                        {
                            case 1:
                                return 1;
                            case 2:
                                return 2;
                        }
                        break;
                    case 2:
                        switch (cbo_keypad.SelectedIndex)
                        {
                            case 1:
                                return 1;
                        }
                        break;
                    case 3:
                        switch (cbo_keypad.SelectedIndex)
                        {
                            case 1:
                                return 3;
                            case 2:
                                return 4;
                            case 3:
                                return 5;
                        }
                        break;
                }

                // Reached for the None entry, no selection (index -1), a position past the
                // device's list, or a device index outside 0 to 3. So 99 means no keypad code.
                return 99;
            }
            set
            {
                // Items are appended without clearing cbo_keypad, so the setter expects an empty
                // list and is meant to be assigned once per dialog; a second assignment would add
                // a further set of entries after the first.
                switch (cbo_device.SelectedIndex)
                {
                    case 0:
                        cbo_keypad.Items.Add(Application.Current.FindResource("STR_None"));
                        cbo_keypad.Items.Add(Application.Current.FindResource("STR_AlphaNumeric"));
                        cbo_keypad.Items.Add(Application.Current.FindResource("STR_Qwerty"));
                        // On device 0 the code 1 is not listed and falls to None, so a project
                        // saved with keypad 1 for another device reads back as 99 here.
                        switch (value)
                        {
                            case 0:
                                cbo_keypad.SelectedIndex = 1;
                                break;
                            case 2:
                                cbo_keypad.SelectedIndex = 2;
                                break;
                            default:
                                cbo_keypad.SelectedIndex = 0;
                                break;
                        }
                        break;
                    case 1:
                        cbo_keypad.Items.Add(Application.Current.FindResource("STR_None"));
                        cbo_keypad.Items.Add(Application.Current.FindResource("STR_AlphaNumeric"));
                        cbo_keypad.Items.Add(Application.Current.FindResource("STR_Qwerty"));
                        switch (value)
                        {
                            default:
                                cbo_keypad.SelectedIndex = 0;
                                break;
                            case 1:
                                cbo_keypad.SelectedIndex = 1;
                                break;
                            case 2:
                                cbo_keypad.SelectedIndex = 2;
                                break;
                        }
                        break;
                    case 2:
                        cbo_keypad.Items.Add(Application.Current.FindResource("STR_None"));
                        cbo_keypad.Items.Add(Application.Current.FindResource("STR_AlphaNumeric"));
                        switch (value)
                        {
                            default:
                                cbo_keypad.SelectedIndex = 0;
                                break;
                            case 1:
                                cbo_keypad.SelectedIndex = 1;
                                break;
                        }
                        break;
                    case 3:
                        cbo_keypad.Items.Add(Application.Current.FindResource("STR_None"));
                        cbo_keypad.Items.Add(Application.Current.FindResource("STR_AlphaNumeric"));
                        cbo_keypad.Items.Add(Application.Current.FindResource("STR_NumericFunction"));
                        cbo_keypad.Items.Add(Application.Current.FindResource("STR_TerminalEmulation"));
                        switch (value)
                        {
                            default:
                                cbo_keypad.SelectedIndex = 0;
                                break;
                            case 3:
                                cbo_keypad.SelectedIndex = 1;
                                break;
                            case 4:
                                cbo_keypad.SelectedIndex = 2;
                                break;
                            case 5:
                                cbo_keypad.SelectedIndex = 3;
                                break;
                        }
                        break;
                    // For any device index other than 0 to 3, including no device selection, only
                    // None is offered and the box is disabled. The getter then returns 99.
                    default:
                        cbo_keypad.Items.Add(Application.Current.FindResource("STR_None"));
                        cbo_keypad.SelectedIndex = 0;
                        cbo_keypad.IsEnabled = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Stores the barcode reader as a numeric code mapped to a device-specific list position,
        /// in the same way as KeypadType. Device indexes 0 and 2 share one list. Devices 1, 3 and 4
        /// have shorter or longer lists, so one code sits at different positions. Example: code 3
        /// is position 4 on device 0 and position 3 on device 1.
        /// </summary>
        public int ReaderID
        {
            get
            {
                // Device index 4 is handled here and in the setter, although InitialValue never
                // selects it.
                switch (cbo_device.SelectedIndex)
                {
                    case 0:
                        switch (cbo_reader.SelectedIndex)
                        {
                            case 1:
                                return 1;
                            case 2:
                                return 4;
                            case 3:
                                return 9;
                            case 4:
                                return 3;
                        }
                        break;
                    case 1:
                        switch (cbo_reader.SelectedIndex)
                        {
                            case 1:
                                return 1;
                            case 2:
                                return 4;
                            case 3:
                                return 3;
                        }
                        break;
                    case 2:
                        switch (cbo_reader.SelectedIndex)
                        {
                            case 1:
                                return 1;
                            case 2:
                                return 4;
                            case 3:
                                return 9;
                            case 4:
                                return 3;
                        }
                        break;
                    // Device 3 has the longest list and the only codes 8, 7 and 11. Example:
                    // setting 7 selects position 5, and reading position 5 returns 7.
                    case 3:
                        switch (cbo_reader.SelectedIndex)
                        {
                            case 1:
                                return 1;
                            case 2:
                                return 4;
                            case 3:
                                return 8;
                            case 4:
                                return 3;
                            case 5:
                                return 7;
                            case 6:
                                return 11;
                        }
                        break;
                    case 4:
                        switch (cbo_reader.SelectedIndex)
                        {
                            case 1:
                                return 1;
                            case 2:
                                return 9;
                            case 3:
                                return 3;
                        }
                        break;
                }
                // Returned for the None entry, no selection, an unknown position, or a device
                // index outside 0 to 4.
                return 99;
            }
            set
            {
                //1D reader name
                string strRear1D = (string)Application.Current.FindResource("STR_Reader1D");

                // This switch has no default branch. With a device index outside 0 to 4, no reader
                // entries are added and nothing is selected, so the getter returns 99.
                switch (cbo_device.SelectedIndex)
                {
                    case 0:
                        cbo_reader.Items.Add(Application.Current.FindResource("STR_None"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", strRear1D, "SE955"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", strRear1D, "SE965"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", strRear1D, "SM1"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", Application.Current.FindResource("STR_Reader2D"), "SE4500"));
                        // Each case labels an entry with its position in the list built just
                        // above. Changing the order of the Items.Add calls without changing these
                        // cases would select the wrong reader.
                        switch (value)
                        {
                            default:
                                cbo_reader.SelectedIndex = 0;
                                break;
                            case 1:
                                cbo_reader.SelectedIndex = 1;
                                break;
                            case 4:
                                cbo_reader.SelectedIndex = 2;
                                break;
                            case 9:
                                cbo_reader.SelectedIndex = 3;
                                break;
                            case 3:
                                cbo_reader.SelectedIndex = 4;
                                break;
                        }
                        break;
                    // Device 1 has no SM1 entry, so code 9 falls to the default and selects None.
                    // A project saved with reader 9 therefore reads back as 99 on this device.
                    case 1:
                        cbo_reader.Items.Add(Application.Current.FindResource("STR_None"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", strRear1D, "SE955"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", strRear1D, "SE965"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", Application.Current.FindResource("STR_Reader2D"), "SE4500"));
                        switch (value)
                        {
                            default:
                                cbo_reader.SelectedIndex = 0;
                                break;
                            case 1:
                                cbo_reader.SelectedIndex = 1;
                                break;
                            case 4:
                                cbo_reader.SelectedIndex = 2;
                                break;
                            case 3:
                                cbo_reader.SelectedIndex = 3;
                                break;
                        }
                        break;
                    case 2:
                        cbo_reader.Items.Add(Application.Current.FindResource("STR_None"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", strRear1D, "SE955"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", strRear1D, "SE965"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", strRear1D, "SM1"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", Application.Current.FindResource("STR_Reader2D"), "SE4500"));
                        switch (value)
                        {
                            default:
                                cbo_reader.SelectedIndex = 0;
                                break;
                            case 1:
                                cbo_reader.SelectedIndex = 1;
                                break;
                            case 4:
                                cbo_reader.SelectedIndex = 2;
                                break;
                            case 9:
                                cbo_reader.SelectedIndex = 3;
                                break;
                            case 3:
                                cbo_reader.SelectedIndex = 4;
                                break;
                        }
                        break;
                    case 3:
                        cbo_reader.Items.Add(Application.Current.FindResource("STR_None"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", strRear1D, "SE955"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", strRear1D, "SE965"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", strRear1D, "SE1524"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", Application.Current.FindResource("STR_Reader2D"), "SE4500"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", Application.Current.FindResource("STR_Reader2D"), "EX25"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", Application.Current.FindResource("STR_Reader2D"), "MR4750"));
                        switch (value)
                        {
                            default:
                                cbo_reader.SelectedIndex = 0;
                                break;
                            case 1:
                                cbo_reader.SelectedIndex = 1;
                                break;
                            case 4:
                                cbo_reader.SelectedIndex = 2;
                                break;
                            case 8:
                                cbo_reader.SelectedIndex = 3;
                                break;
                            case 3:
                                cbo_reader.SelectedIndex = 4;
                                break;
                            case 7:
                                cbo_reader.SelectedIndex = 5;
                                break;
                            case 11:
                                cbo_reader.SelectedIndex = 6;
                                break;
                        }
                        break;
                    case 4:
                        // Device 4 has no SE965 entry, so code 4 falls to None here, and code 9
                        // moves up to position 2.
                        cbo_reader.Items.Add(Application.Current.FindResource("STR_None"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", strRear1D, "SE955"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", strRear1D, "SM1"));
                        cbo_reader.Items.Add(string.Format("{0} ({1})", Application.Current.FindResource("STR_Reader2D"), "SE4500"));
                        switch (value)
                        {
                            default:
                                cbo_reader.SelectedIndex = 0;
                                break;
                            case 1:
                                cbo_reader.SelectedIndex = 1;
                                break;
                            case 9:
                                cbo_reader.SelectedIndex = 2;
                                break;
                            case 3:
                                cbo_reader.SelectedIndex = 3;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// IsChecked.Value throws InvalidOperationException when the check box is in the
        /// indeterminate (null) state, so this getter relies on the check box being two-state.
        /// </summary>
        public bool IsEncryped
        {
            get { return chk_encryped.IsChecked.Value; }
            set { chk_encryped.IsChecked = value; }
        }

        public bool IsExistRFID
        {
            get { return chk_rfid.IsChecked.Value; }
            set { chk_rfid.IsChecked = value; }
        }

        /// <summary>
        /// Derived from the list position, so it is only correct while the OS list is built in the
        /// order shown in InitialValue. With no selection, SelectedIndex is -1 and the result is 0.
        /// </summary>
        public int OSType
        {
            get
            {
                //WEH=1, CE=2
                return cbo_os.SelectedIndex + 1;
            }
        }

        /// <summary>
        /// Checks run in order. An empty name shows an error and an illegal name shows the
        /// forbidden characters; both keep the dialog open. Otherwise the target folder is checked.
        /// A new name closes the dialog with a true result, while an existing folder needs Yes to
        /// the overwrite prompt first.
        /// </summary>
        private void btn_save_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txt_name.Text))
            {
                MessageBox.Show(this, (string)Application.Current.FindResource("MSG_NameRequired"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else if (App.CheckIllegalString(txt_name.Text))
            {
                // The else-if chain makes a return unnecessary here; the dialog stays open after
                // the message.
                MessageBox.Show(this, (string)Application.Current.FindResource("MSG_InvalidCharacters") + Environment.NewLine + "\\ / : * ? \" < > |", (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // The stored-projects root is created here if needed, but the project's own folder
                // is not. Only its existence is tested, to choose between saving straight away and
                // asking to overwrite.
                string strStoredPath = Properties.Settings.Default.StoredPath;
                if (!Directory.Exists(strStoredPath))
                    Directory.CreateDirectory(strStoredPath);
                // Joined with a literal backslash. Example: a StoredPath of D:\Store and the name
                // Scan give D:\Store\Scan.
                strStoredPath += "\\" + txt_name.Text;
                if (!Directory.Exists(strStoredPath))
                {
                    DialogResult = true;
                }
                else
                {
                    // The prompt defaults to No, so pressing Enter keeps the existing folder and
                    // the dialog stays open for another name.
                    MessageBoxResult mResult = MessageBox.Show(this, (string)Application.Current.FindResource("MSG_ConfirmOverwrite"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
                    if (mResult == MessageBoxResult.Yes)
                        DialogResult = true;
                    else
                        return;
                }
                // Reached only after DialogResult has been set to true, so the caller's ShowDialog
                // returns true.
                Close();
            }
        }

        /// <summary>
        /// Opens the project browser as a modal child with displayType 1, and copies only the last
        /// segment of the chosen path into the name box. Example: a SelectPath of D:\Store\Scan
        /// gives Scan. A path ending in a separator gives an empty name, which btn_save_Click then
        /// rejects.
        /// </summary>
        private void btn_browse_Click(object sender, RoutedEventArgs e)
        {
            OpenWindow _Open = new OpenWindow();
            _Open.displayType = 1;
            _Open.Owner = this;
            var bResult = _Open.ShowDialog();
            // Sets this window enabled again after the modal browser returns, whatever its result.
            IsEnabled = true;
            if (bResult.HasValue && bResult.Value)
            {
                txt_name.Text = Path.GetFileName(_Open.SelectPath);
            }
        }
    }
}

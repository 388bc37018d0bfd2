/*
 * Dialog code that collects settings for a new project: a name, a device model, its reader, keypad
 * and OS, and RFID and encryption switches. Choosing a device rebuilds the reader, keypad and OS
 * lists for that model, and KeepData later turns the selected list positions back into numeric
 * codes. The order of items added in cbo_device_SelectionChanged and the case numbers in KeepData
 * must therefore stay in step. On Create, the name is checked against the stored-projects folder,
 * and only an accepted name hands a Transition to the shared Global instance and closes the
 * dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;

using MobileDeployment.Helper.File;

namespace MobileDeployment
{
    /// <summary>
    /// NewWindow.xaml 的互動邏輯
    /// </summary>
    public partial class NewWindow : Window
    {
        /// <summary>
        /// Shared Global instance; KeepData passes the finished Transition to it, and that is how
        /// the dialog's choices leave this window.
        /// </summary>
        private Global Management = Global.getInstance();

        public NewWindow()
        {
            this.InitializeComponent();

            // Index is the device code that both switches read: 1 CP55, 2 CP60, 3 CPT9200, 4
            // CPT9700. Both cast SelectedValue to int, so the combo's value must be the Item's
            // Index, not the Item itself.
            cbo_device.Items.Add(new Item() { Name = "CP55", Index = 1 });
            cbo_device.Items.Add(new Item() { Name = "CP60", Index = 2  });
            cbo_device.Items.Add(new Item() { Name = "CPT9200", Index = 3 });
            cbo_device.Items.Add(new Item() { Name = "CPT9700", Index = 4 });

            // Starting on the first device means a device is always selected, so the int casts on
            // SelectedValue have a value to read.
            cbo_device.SelectedIndex = 0;
         }

        /// <summary>
        /// Display name plus the numeric code used as the device combo's value.
        /// </summary>
        private class Item
        {
            public string Name { get; set; }
            public int Index { get; set; }
        }

        /// <summary>
        /// Builds a Transition from the current controls. Each list position is mapped to a code
        /// through the device's own table, because the same position means a different reader or
        /// keypad on each model. A position with no matching case leaves that field unassigned by
        /// this method.
        /// </summary>
        private void KeepData()
        {
          
            Transition transition = new Transition();
            transition.ProjectName = this.txt_name.Text;

            switch ((int)cbo_device.SelectedValue)
            { 
                case 1: //CP55
                    transition.DeviceName = "CP55";

                    // Positions follow the CP55 reader list: None 99, SE955 1, SE965 4, SM1 9,
                    // SE4500 3. For example, choosing SM1 at position 3 stores ReaderID 9.
                    switch (this.cbo_reader.SelectedIndex)
                    {
                        case 0: transition.ReaderID = 99; break;
                        case 1: transition.ReaderID = 1; break; 
                        case 2: transition.ReaderID = 4; break;
                        case 3: transition.ReaderID = 9; break;
                        case 4: transition.ReaderID = 3; break;
                    }

                    // Keypad positions STR_None, AlphaNumeric and Qwerty map to 99, 0 and 2.
                    switch (this.cbo_keypad.SelectedIndex)
                    {
                        case 0: transition.KeypadType = 99; break;
                        case 1: transition.KeypadType = 0; break;
                        case 2: transition.KeypadType = 2; break;
                    }

                    // OS positions follow the list order WEH, CE, giving DeviceOSType 1 or 2.
                    switch (this.cbo_os.SelectedIndex)
                    {
                        case 0: transition.DeviceOSType = 1; break;
                        case 1: transition.DeviceOSType = 2; break;
                    }

                    break;
                case 2: //CP60
                    transition.DeviceName = "CP60";

                    // The CP60 list has no SM1 entry, so SE4500 moves up to position 3 and still
                    // maps to code 3.
                    switch (this.cbo_reader.SelectedIndex)
                    {
                        case 0: transition.ReaderID = 99; break;
                        case 1: transition.ReaderID = 1; break;
                        case 2: transition.ReaderID = 4; break;
                        case 3: transition.ReaderID = 3; break;
                    }

                    // Same as CP55 except that AlphaNumeric maps to 1 instead of 0.
                    switch (this.cbo_keypad.SelectedIndex)
                    {
                        case 0: transition.KeypadType = 99; break;
                        case 1: transition.KeypadType = 1; break;
                        case 2: transition.KeypadType = 2; break;
                    }

                    switch (this.cbo_os.SelectedIndex)
                    {
                        case 0: transition.DeviceOSType = 1; break;
                        case 1: transition.DeviceOSType = 2; break;
                    }

                    break;
                case 3: //9200
                    // The stored name is "9200", not the CPT9200 shown in the combo.
                    transition.DeviceName = "9200";

                    switch (this.cbo_reader.SelectedIndex)
                    {
                        case 0: transition.ReaderID = 99; break;
                        case 1: transition.ReaderID = 1; break;
                        case 2: transition.ReaderID = 4; break;
                        case 3: transition.ReaderID = 9; break;
                        case 4: transition.ReaderID = 3; break;

                    }

                    // This model's keypad list holds only None and AlphaNumeric, so positions 0
                    // and 1 are all it can offer.
                    switch (this.cbo_keypad.SelectedIndex)
                    {
                        case 0: transition.KeypadType = 99; break;
                        case 1: transition.KeypadType = 1; break;
                    }

                    // Only WEH is listed for this model, so the OS code comes out as 1.
                    switch (this.cbo_os.SelectedIndex)
                    {
                        case 0: transition.DeviceOSType = 1; break;
                        case 1: transition.DeviceOSType = 2; break;
                    }

                    break;
                case 4: //9700 
                    // The stored name is "9700", not CPT9700.
                    transition.DeviceName = "9700";

                    // Reader positions here are None 99, SE955 1, SE965 4, SE1524 8, SE4500 3,
                    // EX25 7, MR4750 11. For example, EX25 at position 5 gives ReaderID 7.
                    switch (this.cbo_reader.SelectedIndex)
                    {
                        case 0: transition.ReaderID = 99; break;
                        case 1: transition.ReaderID = 1; break;
                        case 2: transition.ReaderID = 4; break;
                        case 3: transition.ReaderID = 8; break;
                        case 4: transition.ReaderID = 3; break;
                        case 5: transition.ReaderID = 7; break;
                        case 6: transition.ReaderID = 11; break;

                    }

                    // Keypad positions None, AlphaNumeric, NumericFunction and TerminalEmulation
                    // give 99, 3, 4 and 5.
                    switch (this.cbo_keypad.SelectedIndex)
                    {
                        case 0: transition.KeypadType = 99; break;
                        case 1: transition.KeypadType = 3; break;
                        case 2: transition.KeypadType = 4; break;
                        case 3: transition.KeypadType = 5; break;
                    }

                    switch (this.cbo_os.SelectedIndex)
                    {
                        case 0: transition.DeviceOSType = 1; break;
                        case 1: transition.DeviceOSType = 2; break;
                    }

                    break;
                case 5: //RS30
                    transition.DeviceName = "RS30";

                    // RS30 readers: None 99, SE955 1, SM1 9, SE4500 3.
                    switch (this.cbo_reader.SelectedIndex)
                    {
                        case 0: transition.ReaderID = 99; break;
                        case 1: transition.ReaderID = 1; break;
                        case 2: transition.ReaderID = 9; break;
                        case 3: transition.ReaderID = 3; break;
                    }

                    // The RS30 keypad and OS codes are fixed: its keypad list holds only None and
                    // its OS list only Android.
                    transition.KeypadType = 99;
                    transition.DeviceOSType = 3;
                   
                    break;
            }

            // IsChecked is a nullable bool, and .Value needs a checked or unchecked state. For
            // 9700 the selection handler forces this to false.
            transition.IsExistRFID = this.chk_rfid.IsChecked.Value;
         
            transition.Encryped = this.chk_encryped.IsChecked.Value;

            Management.SetTransition(transition);
        }

        private void btn_create_Click(object sender, RoutedEventArgs e)
        {

            // An empty name only shows an error; nothing else in this branch runs, so the dialog
            // stays open.
            if (string.IsNullOrEmpty(this.txt_name.Text)) {

                MessageBox.Show(this, Application.Current.FindResource("MSG_NameRequired") as string,
                    Application.Current.FindResource("STR_AppName") as string,
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {

                // Rejected names get a message listing the characters Windows forbids in file
                // names, and the dialog stays open.
                if (App.CheckIllegalString(txt_name.Text))
                {
                    MessageBox.Show(this, Application.Current.FindResource("MSG_InvalidCharacters")+ System.Environment.NewLine +"\\ / : * ? \" < > |" ,
                        Application.Current.FindResource("STR_AppName") as string,
                        MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            
                // StoredPath from application settings is the parent folder of every project. It
                // is created if missing, so the checks below look in a real folder.
                string path = @Properties.Settings.Default.StoredPath;

                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);

                }

                // The project folder is the stored path plus the name, e.g. Root and Demo give
                // Root\Demo.
                path = path + @"\" + this.txt_name.Text;

                // A name with no folder yet is accepted; the folder itself is not created here.
                if (!System.IO.Directory.Exists(path))
                {
                    // KeepData runs before DialogResult is set, so the Transition is already
                    // stored when the caller sees true.
                    this.KeepData();
                    this.DialogResult = true;
                }
                else
                {

                    // An existing folder is refused only when it already holds Description.xml; a
                    // folder without it is reused.
                    if (File.Exists(path + @"\Description.xml"))
                    {
                        MessageBox.Show(this, 
                            Application.Current.FindResource("MSG_ChangeName") as string,
                            Application.Current.FindResource("STR_AppName") as string,
                            MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    else 
                    {
                        this.KeepData();
                        this.DialogResult = true;
                    }
                    
                }

                // Reached only after a name was accepted; both refusal branches return before
                // this.
                this.Close();
            }
        }

        /// <summary>
        /// Rebuilds the dependent lists for the chosen device. They are cleared first so entries
        /// from the previous model don't linger. Each list then gets its items in exactly the order
        /// KeepData's cases expect.
        /// </summary>
        private void cbo_device_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Reader entries are labelled with the 1D or 2D resource text plus the engine name,
            // e.g. "<1D text> (SE955)".
            string one = Application.Current.FindResource("STR_Reader1D") as string;
            string two = Application.Current.FindResource("STR_Reader2D") as string;
            ComboBox removearay = ((ComboBox)sender);

            this.cbo_reader.Items.Clear();
            this.cbo_keypad.Items.Clear();
            this.cbo_os.Items.Clear();
          

            // Uses the same Item.Index codes as KeepData.
            switch ((int)removearay.SelectedValue)
            { 
                case 1: //CP55
                    this.cbo_reader.Items.Add(Application.Current.FindResource("STR_None") as string);
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", one, "SE955"));
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", one, "SE965"));
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", one, "SM1"));
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", two, "SE4500"));
                    

                    this.cbo_keypad.Items.Add(Application.Current.FindResource("STR_None") as string);
                    this.cbo_keypad.Items.Add(Application.Current.FindResource("STR_AlphaNumeric") as string);
                    this.cbo_keypad.Items.Add(Application.Current.FindResource("STR_Qwerty") as string);

                    this.cbo_os.Items.Add("WEH");
                    this.cbo_os.Items.Add("CE");

                    // Re-enables RFID, which the 9700 and RS30 cases switch off.
                    this.chk_rfid.IsEnabled = true;
                    break;
                case 2: //CP60
                    cbo_reader.Items.Add(Application.Current.FindResource("STR_None") as string);
                    cbo_reader.Items.Add(string.Format("{0} ({1})", one, "SE955"));
                    cbo_reader.Items.Add(string.Format("{0} ({1})", one, "SE965"));
                    cbo_reader.Items.Add(string.Format("{0} ({1})", two, "SE4500"));

                    this.cbo_keypad.Items.Add(Application.Current.FindResource("STR_None") as string);
                    this.cbo_keypad.Items.Add(Application.Current.FindResource("STR_AlphaNumeric") as string);
                    this.cbo_keypad.Items.Add(Application.Current.FindResource("STR_Qwerty") as string);

                    this.cbo_os.Items.Add("WEH");
                    this.cbo_os.Items.Add("CE");

                    this.chk_rfid.IsEnabled = true;
                    break;
                case 3: //9200
                    this.cbo_reader.Items.Add(Application.Current.FindResource("STR_None") as string);
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", one, "SE955"));
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", one, "SE965"));
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", one, "SM1"));
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", two, "SE4500"));
                    

                    this.cbo_keypad.Items.Add(Application.Current.FindResource("STR_None") as string);
                    this.cbo_keypad.Items.Add(Application.Current.FindResource("STR_AlphaNumeric") as string);

                    this.cbo_os.Items.Add("WEH"); 

                    this.chk_rfid.IsEnabled = true;
                    break;
                case 4: //9700
                    this.cbo_reader.Items.Add(Application.Current.FindResource("STR_None") as string);
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", one, "SE955"));
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", one, "SE965"));
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", one, "SE1524"));
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", two, "SE4500"));
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", two, "EX25"));
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", two, "MR4750"));

                    this.cbo_keypad.Items.Add(Application.Current.FindResource("STR_None") as string);
                    this.cbo_keypad.Items.Add(Application.Current.FindResource("STR_AlphaNumeric") as string);
                    this.cbo_keypad.Items.Add(Application.Current.FindResource("STR_NumericFunction") as string);
                    this.cbo_keypad.Items.Add(Application.Current.FindResource("STR_TerminalEmulation") as string);

                    this.cbo_os.Items.Add("WEH"); 
                    this.cbo_os.Items.Add("CE");

                    // 9700 disables RFID and clears the tick, so KeepData stores IsExistRFID as
                    // false for it.
                    this.chk_rfid.IsEnabled = false; 
                    this.chk_rfid.IsChecked = false;
                    break;
                case 5: //RS30
                    this.cbo_reader.Items.Add(Application.Current.FindResource("STR_None") as string);
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", one, "SE955"));
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", one, "SM1"));
                    this.cbo_reader.Items.Add(string.Format("{0} ({1})", two, "SE4500"));

                    this.cbo_keypad.Items.Add(Application.Current.FindResource("STR_None") as string);

                    this.cbo_os.Items.Add("Android");

                    // RS30 disables the keypad, RFID and encryption controls; its keypad list
                    // holds only the None entry.
                    this.cbo_keypad.IsEnabled = false;
                    this.chk_rfid.IsEnabled = false;
                    this.chk_encryped.IsEnabled = false; 
                    break;
            }

            // Each list starts at position 0 (None for reader and keypad). Every position these
            // lists offer has a matching case in KeepData, so any selection the user can make gets
            // a code.
            this.cbo_reader.SelectedIndex = 0;
            this.cbo_keypad.SelectedIndex = 0;
            this.cbo_os.SelectedIndex = 0;
        }

    }
}

/*
 * Shows a read-only summary of the current project as list rows: project name, device model,
 * operating system, barcode reader, keypad type, RFID presence and file encryption, in that order.
 * On load it reads the description and the model ID from the shared Global instance. Switch
 * statements turn the numeric codes into labels, and most texts come from application resources
 * through FindResource.
 */
using System.Windows;
using System.Windows.Controls;
using MobileDeployment.Helper.File;

namespace MobileDeployment
{
    public partial class InformationWindow : Window
    {
        /// <summary>
        /// One list row: Name holds the resource caption and Subject the displayed value.
        /// </summary>
        private class Displayitem
        {
            public string Name { get; set; }

            public string Subject { get; set; }
        }
        public InformationWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The project row is added at once. The device, OS, reader and keypad rows are filled by
        /// the switches and added together afterwards, so their place in the list is set by the Add
        /// calls, not by the order they are built in.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Displayitem prj_name = new Displayitem();
            prj_name.Name = System.Windows.Application.Current.FindResource("STR_ProjectName") as string;
            Global global = Global.getInstance();
            Description desc = global.GetDescribe();
            prj_name.Subject = desc.ProjectName;
            list_project.Items.Add(prj_name);

            Displayitem device = new Displayitem();
            device.Name = System.Windows.Application.Current.FindResource("STR_DeviceModel") as string;

            Displayitem os = new Displayitem();
            os.Name = System.Windows.Application.Current.FindResource("STR_OperatingSystem") as string;

            // DeviceOSType is an int compared against the SupportOS enum. Any other value leaves
            // os.Subject unset.
            switch (desc.DeviceOSType)
            {
                case (int)MobileDeployment.Global.SupportOS.WEH:
                    os.Subject = "WEH";
                    break;
                case (int)MobileDeployment.Global.SupportOS.WEC:
                    os.Subject = "CE";
                    break;
            }

            Displayitem reader = new Displayitem();
            reader.Name = System.Windows.Application.Current.FindResource("STR_ReaderModule") as string;

            Displayitem keypad = new Displayitem();
            keypad.Name = System.Windows.Application.Current.FindResource("STR_KeypadType") as string;

            // The device label and the keypad wording depend on the model, and the same KeypadType
            // code can read differently per model. For example, Num23 is alphanumeric on the 9200
            // and CP60, while the CP55 shows alphanumeric for Num28. A model not listed leaves
            // both device and keypad Subject unset.
            switch (global.GetModelID())
            {
                case DeviceModel.TalvaVel_9200:
                    device.Subject = "9200";
                    // The 9200 checks only Num23; every other keypad code is shown as the None
                    // text.
                    if ((int)KeypadType.Num23 == desc.KeypadType)
                    {
                        keypad.Subject = System.Windows.Application.Current.FindResource("STR_AlphaNumeric") as string;
                    }
                    else
                    {
                        keypad.Subject = System.Windows.Application.Current.FindResource("STR_None") as string;
                    }
                    break;
                case DeviceModel.TalvaVel_CP55:
                    device.Subject = "CP55";
                    // Keypad codes without a case here leave keypad.Subject unset.
                    switch (desc.KeypadType)
                    {
                        case (int)KeypadType.Num23:
                            break;
                        case (int)KeypadType.Num28:
                            keypad.Subject = System.Windows.Application.Current.FindResource("STR_AlphaNumeric") as string;
                            break;
                        case (int)KeypadType.Num48:
                            keypad.Subject = System.Windows.Application.Current.FindResource("STR_Qwerty") as string;
                            break;
                        case (int)KeypadType.None:
                            keypad.Subject = System.Windows.Application.Current.FindResource("STR_None") as string;
                            break;
                    }
                    break;
                case DeviceModel.TalvaVel_CP60:
                    device.Subject = "CP60";
                    switch (desc.KeypadType)
                    {
                        case (int)KeypadType.Num23:
                            keypad.Subject = System.Windows.Application.Current.FindResource("STR_AlphaNumeric") as string;
                            break;
                        case (int)KeypadType.Num48:
                            keypad.Subject = System.Windows.Application.Current.FindResource("STR_Qwerty") as string;
                            break;
                        case (int)KeypadType.None:
                            keypad.Subject = System.Windows.Application.Current.FindResource("STR_None") as string;
                            break;
                    }
                    break;
                case DeviceModel.TalvaVel_9700:
                    device.Subject = "9700";
                    // The 9700 uses its own keypad codes (Num39, Num30, TE), none of which the
                    // other models' switches handle.
                    switch (desc.KeypadType)
                    {
                        case (int)KeypadType.Num39:
                            keypad.Subject = System.Windows.Application.Current.FindResource("STR_AlphaNumeric") as string;
                            break;
                        case (int)KeypadType.Num30:
                            keypad.Subject = System.Windows.Application.Current.FindResource("STR_NumericFunction") as string;
                            break;
                        case (int)KeypadType.TE:
                            keypad.Subject = System.Windows.Application.Current.FindResource("STR_TerminalEmulation") as string;
                            break;
                        case (int)KeypadType.None:
                            keypad.Subject = System.Windows.Application.Current.FindResource("STR_None") as string;
                            break;
                    }
                    break;
            }

            // Looked up once because several 1D cases reuse it; the 2D label is fetched inline in
            // its cases.
            string reader_1D = System.Windows.Application.Current.FindResource("STR_Reader1D") as string;
            // The reader ID maps to a 1D or 2D category text followed by a module name in
            // parentheses. For example, SE965_M100 gives the 1D resource text plus "(SE965)". Both
            // SE955 variants share one label, and any unknown ID falls to default and shows the
            // None text.
            switch (desc.ReaderID)
            {
                case (int)BarcodeReaderType.SE955_M104:
                case (int)BarcodeReaderType.SE955_M204:
                    reader.Subject = string.Format("{0} ({1})", reader_1D, "SE955");
                    break;
                case (int)BarcodeReaderType.SE965_M100:
                    reader.Subject = string.Format("{0} ({1})", reader_1D, "SE965");
                    break;
                case (int)BarcodeReaderType.SE1524:
                    reader.Subject = string.Format("{0} ({1})", reader_1D, "SE1524");
                    break;
                case (int)BarcodeReaderType.SE4400:
                case (int)BarcodeReaderType.SE4500:
                    reader.Subject = string.Format("{0} ({1})", System.Windows.Application.Current.FindResource("STR_Reader2D") as string, "SE4500");
                    break;
                case (int)BarcodeReaderType.NUriIScan_EmbeddedReader:
                    reader.Subject = string.Format("{0} ({1})", System.Windows.Application.Current.FindResource("STR_Reader2D") as string, "EX25");
                    break;
                case (int)BarcodeReaderType.SM1:
                    reader.Subject = string.Format("{0} ({1})", reader_1D, "SM1");
                    break;
                default:
                    reader.Subject = System.Windows.Application.Current.FindResource("STR_None") as string;
                    break;
            }
            list_project.Items.Add(device);
            list_project.Items.Add(os);
            list_project.Items.Add(reader);
            list_project.Items.Add(keypad);


            Displayitem rfid = new Displayitem();
            rfid.Name = System.Windows.Application.Current.FindResource("STR_RFIDReader") as string;
            // The two booleans map to the Yes and No resources; these rows are added last.
            if (true == desc.IsExistRFID)
                rfid.Subject = System.Windows.Application.Current.FindResource("STR_Yes") as string;
            else
                rfid.Subject = System.Windows.Application.Current.FindResource("STR_No") as string;
            Displayitem encrypet = new Displayitem();
            encrypet.Name = System.Windows.Application.Current.FindResource("STR_FileEncryption") as string;
            if (true == desc.Encryped)
                encrypet.Subject = System.Windows.Application.Current.FindResource("STR_Yes") as string;
            else
                encrypet.Subject = System.Windows.Application.Current.FindResource("STR_No") as string;
            list_project.Items.Add(rfid);
            list_project.Items.Add(encrypet);
        }
    }
}

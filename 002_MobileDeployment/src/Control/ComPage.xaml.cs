using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MobileDeployment.Helper.File;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Interaction logic for ComPage.xaml: edits ComPortMapping.xml (Global's ComMapping). Entry i
    /// of ComMapping.Comport names the peripheral on COM(i+1), as the device agent reads and writes
    /// it (021 RegMapping / RegistryToArray): "N/A" or one of the peripherals it knows.
    /// </summary>
    public partial class ComPage : UserControl
    {
        private const string NotMapped = "N/A";

        /// <summary>The peripherals the device agent can move to a port (021 RegMapping).</summary>
        public static readonly string[] Peripherals = { "Scanner", "Bluetooth", "IRDA", "EXTUART", "CIR", "FIR", "RFID", "GPS" };

        private Global CYVATRAHelper = Global.getInstance();
        private ComboBox[] ports;
        private bool loaded;

        public ComPage()
        {
            InitializeComponent();
            ports = new ComboBox[] { cbo_com1, cbo_com2, cbo_com3, cbo_com4, cbo_com5, cbo_com6, cbo_com7, cbo_com8, cbo_com9 };
        }

        /// <summary>
        /// Each port must name something, and a peripheral can sit on one port only: the agent
        /// writes the last port it finds, so an earlier one would be left without it. Either fault
        /// gives COM_NOT_ASSIGN (ConfigWindow shows MSG_ComError). Names the device reports but the
        /// agent cannot move (e.g. "BT SPP") may repeat.
        /// </summary>
        public CYVATRAErr PreCheck()
        {
            if (!loaded)
            {
                return CYVATRAErr.NONE;
            }
            List<string> used = new List<string>();
            foreach (ComboBox box in ports)
            {
                string name = box.SelectedItem as string;
                if (name == null)
                {
                    return CYVATRAErr.COM_NOT_ASSIGN;
                }
                if (Array.IndexOf(Peripherals, name) >= 0)
                {
                    if (used.Contains(name))
                    {
                        return CYVATRAErr.COM_NOT_ASSIGN;
                    }
                    used.Add(name);
                }
            }
            return CYVATRAErr.NONE;
        }

        /// <summary>Writes the nine ports into Global's ComMapping.</summary>
        public bool SaveData()
        {
            return SettingForm.Save(() =>
            {
                ComMapping data = CYVATRAHelper.GetCom();
                if (!loaded || data == null)
                {
                    return;
                }
                data.Comport.Clear();
                foreach (ComboBox box in ports)
                {
                    data.Comport.Add((box.SelectedItem as string) ?? NotMapped);
                }
            });
        }

        /// <summary>Shows the default mapping (every port N/A); saved by SaveData.</summary>
        public void ResetData()
        {
            ComMapping data = new ComMapping();
            data.InitialComPort();
            SetControlValue(data);
        }

        /// <summary>Shows the mapping read from the device; may be called from a worker thread.</summary>
        public void SyncDeviceData()
        {
            SettingForm.Sync(Dispatcher, "ComPage", CYVATRAHelper.GetSyncCom, SetControlValue);
        }

        /// <summary>
        /// Every port offers N/A and the peripherals; a name the list lacks (one the device
        /// reported) is added to that port's list so it shows and is saved back unchanged. Ports
        /// the mapping has no entry for show N/A.
        /// </summary>
        private void SetControlValue(ComMapping data)
        {
            for (int i = 0; i < ports.Length; i++)
            {
                ComboBox box = ports[i];
                box.Items.Clear();
                box.Items.Add(NotMapped);
                foreach (string name in Peripherals)
                {
                    box.Items.Add(name);
                }
                string value = (i < data.Comport.Count && !string.IsNullOrEmpty(data.Comport[i])) ? data.Comport[i] : NotMapped;
                if (!box.Items.Contains(value))
                {
                    box.Items.Add(value);
                }
                box.SelectedItem = value;
            }
            loaded = true;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ComMapping data = CYVATRAHelper.GetCom();
            if (data != null)
            {
                SetControlValue(data);
            }
        }
    }
}

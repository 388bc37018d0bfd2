/*
 * Edits a ZeroConfig through a WPF dialog. The EditConfig getter builds a new config from the
 * controls, and the setter writes one back; both translate combo positions through paired switch
 * tables. Selection handlers cascade: a network change rebuilds the authentication list, and an
 * authentication change rebuilds the encryption list. Authentication and encryption changes both
 * run ArrangeComponent, which checks, enables and disables the automatic-key, key, key index,
 * 802.1X and EAP controls for the chosen pair. Saving checks the key length before closing with a
 * true result.
 */
using System;
using System.Windows;
using System.Diagnostics;

namespace MobileDeployment
{
    /// <summary>
    /// ProviderWindow2.xaml 的互動邏輯
    /// </summary>
    public partial class ProviderWindow2 : Window
    {
        /// <summary>
        /// Each read builds a new ZeroConfig, so changes take effect in the dialog only when
        /// assigned back through the setter.
        /// </summary>
        public ZeroConfig EditConfig
        {
            get
            {
                ZeroConfig config = new ZeroConfig() ;
                // NetworkType is the raw cbo_network position. Position 1 offers only the first
                // two authentication entries, which map to 0 and 1.
                config.NetworkType = cbo_network.SelectedIndex;
                int index;
                index = cbo_auth.SelectedIndex;

                // Positions map to 0→0, 1→1, 2→3, 3→4, 4→6 and 5→7, so codes 2 and 5 are never
                // produced. For example, the STR_WPA2 entry at position 4 stores 6. With no
                // selection, Authentication keeps the value new ZeroConfig() gave it.
                switch (index)
                {
                    case 0:
                        config.Authentication = 0;//NDIS_802_11_AUTHENTICATION_MODE.Open;
                        break;
                    case 1:
                        config.Authentication = 1;//NDIS_802_11_AUTHENTICATION_MODE.Shared;
                        break;
                    case 2:
                        config.Authentication = 3;//8021X
                        break;


                    case 3:
                        config.Authentication = 4;//NDIS_802_11_AUTHENTICATION_MODE.WPA;
                        break;
                    case 4:
                        config.Authentication = 6;//.WPA2;
                        break;
                    case 5:
                        config.Authentication = 7;
                        break;
                }

                // The cast requires an encryption entry to be selected and its SelectedValue to be
                // an int. ArrangeComponent reads the same number.
                config.EncryptionType = (int)cbo_encryption.SelectedValue; //NDIS_802_11_ENCRYPTION_STATUS
                // IsChecked.Value on chk_auto and chk_802_1x throws if either is indeterminate.
                config.Automatically = chk_auto.IsChecked.Value;
                config.NetworkKey = txt_key.Text;
                config.KeyIndex = cbo_keyindex.SelectedIndex;
                config.Use8021x = chk_802_1x.IsChecked.Value;
                // Position 0 gives 25 and position 1 gives 26. With no selection, EAPType keeps
                // the new config's value.
                switch (cbo_eap.SelectedIndex)
                {
                    case 0:
                        config.EAPType = 25;//PEAP
                        break;
                    case 1:
                        config.EAPType = 26;
                        break;
                }
                return config;
            }
            set
            {
                // The network is set first because the authentication positions chosen next assume
                // the list network_SelectionChanged builds for that network type.
                cbo_network.SelectedIndex = value.NetworkType;
                // This is the inverse of the getter's table. Codes without a case, such as 2 or 5,
                // leave cbo_auth where it was.
                switch (value.Authentication)
                {
                    case 0://NDIS_802_11_AUTHENTICATION_MODE.Open:
                        cbo_auth.SelectedIndex = 0;
                        break;
                    case 1: //Shared
                        cbo_auth.SelectedIndex = 1;
                        break;
                    case 3://8021x
                        cbo_auth.SelectedIndex = 2;
                        break;


                    case 4://NDIS_802_11_AUTHENTICATION_MODE.WPA:
                        cbo_auth.SelectedIndex = 3;
                        break;
                    case 6://NDIS_802_11_AUTHENTICATION_MODE.WPA2:
                        cbo_auth.SelectedIndex = 4;
                        break;
                    case 7:
                        cbo_auth.SelectedIndex = 5;
                        break;
                }

                //NDIS_802_11_ENCRYPTION_STATUS
                int index = 0 ;
                // The loop finds the position of the entry whose Index equals EncryptionType, in
                // the list cbo_auth_SelectionChanged built for the authentication just set. For
                // example, with TKIP (4) and AES (6) listed and EncryptionType 4, index stays 0.
                // With no match, index ends equal to the item count.
                for (int y = 0; y < cbo_encryption.Items.Count; y++)
                {
                    Item it = (Item)cbo_encryption.Items[y];
                    if (it.Index == value.EncryptionType)
                        break;
                    else
                        index++;
                }
                cbo_encryption.SelectedIndex = index;
                cbo_keyindex.SelectedIndex = value.KeyIndex;
                txt_key.Text = value.NetworkKey;
                // These values are assigned after the authentication and encryption selections, so
                // they replace the states ArrangeComponent sets for those selections.
                chk_auto.IsChecked = value.Automatically;
                chk_802_1x.IsChecked = value.Use8021x;
                // Code 25 selects position 0 and code 26 selects position 1. Any other code also
                // falls back to position 0.
                switch (value.EAPType)
                {
                    case 25:
                        cbo_eap.SelectedIndex = 0;
                        break;
                    case 26:
                        cbo_eap.SelectedIndex = 1;
                        break;
                    default:
                        cbo_eap.SelectedIndex = 0;
                        break;
                }
                // This runs last so the EAP list's enabled state follows the restored 802.1X check
                // box.
                cbo_eap.IsEnabled = chk_802_1x.IsChecked.Value;
            }
        }

        /// <summary>
        /// Pairs a display name with a numeric encryption code. The setter matches Index against
        /// EncryptionType.
        /// </summary>
        private class Item
        {
            public string Name { get; set; }
            public int Index { get; set; }
        }
        /// <summary>
        /// Handlers use array positions: items[0] is Disable with code 1, items[1] WEP with 0,
        /// items[2] TKIP with 4 and items[3] AES with 6. The four resources are looked up when the
        /// window is constructed, and FindResource throws if one is missing.
        /// </summary>
        private Item[] items = new Item[] {  new Item() { Name = (string)Application.Current.FindResource("STR_Disable"), Index = 1 },
																new Item() {Name=(string)Application.Current.FindResource("STR_WEP"),Index=0},
																new Item(){Name=(string)Application.Current.FindResource("STR_TKIP"),Index=4},
                                                                new Item(){Name=(string)Application.Current.FindResource("STR_AES"),Index=6}};

        public ProviderWindow2()
        {
            InitializeComponent();
        }

        private void btn_save_Click(object sender, RoutedEventArgs e)
        {
            // The key is required only when it is not provided automatically and the key field is
            // enabled. An empty key or one shorter than the minimum for the selected encryption
            // (5 characters for WEP, 8 otherwise) shows the same message and keeps the dialog open.
            if (chk_auto.IsChecked.HasValue)
            {
                // When chk_auto is indeterminate the outer test fails, and the dialog closes
                // without any key check.
                if (chk_auto.IsChecked.Value == false && txt_key.IsEnabled)
                {
                    if (string.IsNullOrEmpty(txt_key.Text))
                    {
                        MessageBox.Show((string)Application.Current.FindResource("MSG_NetworkkeyError"),
                            (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    // For example, a four-character key is rejected when the encryption value is
                    // 0, and a seven-character key is rejected when the value is 6.
                    int minLength = ((int)cbo_encryption.SelectedValue == 0) ? 5 : 8;
                    if (txt_key.Text.Length < minLength)
                    {
                        MessageBox.Show((string)Application.Current.FindResource("MSG_NetworkkeyError"),
                            (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
            }
            // DialogResult can be set only on a window opened with ShowDialog, and it makes that
            // call return true.
            DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Checking automatic key disables the key text and key index on network position 0 but
        /// enables them on position 1. Any other position changes nothing.
        /// </summary>
        private void chk_auto_Checked(object sender, RoutedEventArgs e)
        {
            switch (cbo_network.SelectedIndex)
            {
                case 0:
                    txt_key.IsEnabled = cbo_keyindex.IsEnabled = false;
                    break;
                case 1:
                    txt_key.IsEnabled = cbo_keyindex.IsEnabled = true;
                    break;
            }
        }

        /// <summary>
        /// Unchecking re-enables both key controls on any network type. Where ArrangeComponent
        /// needs them off, its own IsEnabled assignments come after it changes IsChecked.
        /// </summary>
        private void chk_auto_Unchecked(object sender, RoutedEventArgs e)
        {
            txt_key.IsEnabled = cbo_keyindex.IsEnabled = true;
        }

        /// <summary>
        /// Rebuilds the encryption list for the authentication position. Positions 0 and 1 offer
        /// Disable and WEP with WEP selected, 2 and 3 offer TKIP and AES with TKIP selected, and 4
        /// and 5 offer AES alone. A position of -1, as while network_SelectionChanged clears the
        /// list, is ignored.
        /// </summary>
        private void cbo_auth_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox cbo = (System.Windows.Controls.ComboBox)sender;
            if (cbo.SelectedIndex != -1)
            {
                cbo_encryption.Items.Clear();
                switch (cbo.SelectedIndex)
                {
                    case 0:
                    case 1:
                        cbo_encryption.Items.Add(items[0]);
                        cbo_encryption.Items.Add(items[1]);
                        cbo_encryption.SelectedIndex = 1;
                        break;
                    case 2:
                        cbo_encryption.Items.Add(items[2]);
                        cbo_encryption.Items.Add(items[3]);
                        cbo_encryption.SelectedIndex = 0;
                        break;
                    case 3:
                        cbo_encryption.Items.Add(items[2]);
                        cbo_encryption.Items.Add(items[3]);
                        cbo_encryption.SelectedIndex = 0;
                        break;
                    case 4:
                        cbo_encryption.Items.Add(items[3]);
                        cbo_encryption.SelectedIndex = 0;
                        break;
                    case 5:
                        cbo_encryption.Items.Add(items[3]);
                        cbo_encryption.SelectedIndex = 0;
                        break;
                }
                // ArrangeComponent reads both selections, so it runs only after a new encryption
                // entry is selected.
                ArrangeComponent();
            }
        }

        /// <summary>
        /// Rebuilds the authentication list and selects the first entry, Open. Position 0 gets six
        /// entries and position 1 gets two, in the order the EditConfig tables assume.
        /// </summary>
        private void network_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox cbo = (System.Windows.Controls.ComboBox)sender;
            if (cbo.SelectedIndex != -1)
            {
                switch (cbo.SelectedIndex)
                {
                    case 0:
                        cbo_auth.Items.Clear();
                        cbo_auth.Items.Add((string)Application.Current.FindResource("STR_Open"));
                        cbo_auth.Items.Add((string)Application.Current.FindResource("STR_Shared"));
                        cbo_auth.Items.Add((string)Application.Current.FindResource("STR_WPA"));
                        cbo_auth.Items.Add((string)Application.Current.FindResource("STR_WPA_PSK"));
                        cbo_auth.Items.Add((string)Application.Current.FindResource("STR_WPA2"));
                        cbo_auth.Items.Add((string)Application.Current.FindResource("STR_WPA2_PSK"));
                        cbo_auth.SelectedIndex = 0;
                        break;
                    case 1:
                        cbo_auth.Items.Clear();
                        cbo_auth.Items.Add((string)Application.Current.FindResource("STR_Open"));
                        cbo_auth.Items.Add((string)Application.Current.FindResource("STR_Shared"));
                        cbo_auth.SelectedIndex = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Only on the first two authentication positions does the 802.1X box toggle the EAP list.
        /// For the other positions, ArrangeComponent sets cbo_eap's state.
        /// </summary>
        private void chk_802_1x_Checked(object sender, RoutedEventArgs e)
        {
            switch (cbo_auth.SelectedIndex)
            {
                case 0:
                case 1:
                    cbo_eap.IsEnabled = true;
                    break;
            }
        }

        private void chk_802_1x_Unchecked(object sender, RoutedEventArgs e)
        {
            switch (cbo_auth.SelectedIndex)
            {
                case 0:
                case 1:
                    cbo_eap.IsEnabled = false;
                    break;
            }
        }

        /// <summary>
        /// Ignores -1, which occurs while cbo_auth_SelectionChanged clears the list, so
        /// ArrangeComponent is not asked to cast a missing SelectedValue.
        /// </summary>
        private void cbo_encryption_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox cbo = (System.Windows.Controls.ComboBox)sender;
            if (cbo.SelectedIndex != -1) 
            {
                ArrangeComponent();
            }
        }

        /// <summary>
        /// Builds one key from both selections: authentication position × 100 plus the encryption
        /// value. So 406 is position 4 with value 6, and 101 is position 1 with value 1. Keys
        /// without a case leave every control as it is. The Trace line writes the three numbers
        /// under a fixed category.
        /// </summary>
        void ArrangeComponent()
        {
            int A = cbo_auth.SelectedIndex * 100;
            int B = (int)cbo_encryption.SelectedValue;
            int Index = A + B;
            Trace.WriteLine(string.Format("A={0},B={1},Index={2}", A, B, Index), "Avery");

            switch (Index)
            {

                // Value 0 with Open or Shared: automatic key is checked and both check boxes are
                // enabled. The key fields are left to the check box handlers.
                case 0:
                case 100:
                    chk_auto.IsEnabled = true;
                    chk_auto.IsChecked = true;

                    chk_802_1x.IsEnabled = true;
                    break;
                // Value 1 with Open or Shared: both boxes are cleared, and every key, EAP and
                // check box control is disabled. The IsEnabled lines follow the IsChecked changes,
                // so they decide the final state.
                case 1:
                case 101:
                    chk_auto.IsChecked = chk_802_1x.IsChecked = false;
                    chk_auto.IsEnabled = chk_802_1x.IsEnabled = cbo_eap.IsEnabled = cbo_keyindex.IsEnabled = cbo_keyindex.IsEnabled = txt_key.IsEnabled = false;
                    break;
                // Position 4 with value 6: automatic key and 802.1X are forced on and locked, the
                // key fields are disabled, and the second EAP entry (stored as 26) is selected and
                // left enabled.
                case 406:
                    chk_auto.IsChecked = true;
                    chk_auto.IsEnabled = false;
                    txt_key.IsEnabled = false;
                    cbo_keyindex.IsEnabled = false;
                    chk_802_1x.IsChecked = true;
                    chk_802_1x.IsEnabled = false;
                    cbo_eap.SelectedIndex = 1;
                    cbo_eap.IsEnabled = true;
                    break;
                // Position 2 with value 4 or 6 gets the locked state of 406, but selects the first
                // EAP entry, stored as 25.
                case 204:
                case 206:
                    chk_auto.IsChecked = true;
                    chk_auto.IsEnabled = false;
                    txt_key.IsEnabled = cbo_keyindex.IsEnabled = false;
                    chk_802_1x.IsChecked = true;
                    chk_802_1x.IsEnabled = false;
                    cbo_eap.SelectedIndex = 0;
                    cbo_eap.IsEnabled = true;
                    break;
                // Position 3 with value 4 or 6: automatic key is cleared and locked, so the key
                // text must be typed and passes btn_save_Click's length check. 802.1X is forced on
                // with the second EAP entry selected but disabled.
                case 304:
                case 306:
                    chk_auto.IsChecked = chk_auto.IsEnabled = false;
                    txt_key.IsEnabled = true;
                    cbo_keyindex.IsEnabled = false;
                    chk_802_1x.IsChecked = true;
                    chk_802_1x.IsEnabled = false;
                    cbo_eap.SelectedIndex = 1;
                    cbo_eap.IsEnabled = false;
                    break;
                // Position 5 with value 6 gets the same state as 304 and 306.
                case 506:
                    chk_auto.IsChecked = chk_auto.IsEnabled = false;
                    txt_key.IsEnabled = true;
                    cbo_keyindex.IsEnabled = false;
                    chk_802_1x.IsChecked = true;
                    chk_802_1x.IsEnabled = false;
                    cbo_eap.SelectedIndex = 1;
                    cbo_eap.IsEnabled = false;
                    break;
            }
        }
    }
}

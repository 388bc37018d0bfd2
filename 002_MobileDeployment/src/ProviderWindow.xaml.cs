/*
 * Edits a WiFiConfig through a WPF dialog. The EditConfig setter spreads a config across combo
 * boxes, text fields and a check box, and the getter builds a fresh config from their current
 * state. Combo positions are turned into numeric codes and back by paired switch tables, so each
 * getter table must stay the inverse of its setter table. The network selection decides which
 * security list comboBox1_SelectionChanged builds. The security selection decides which encryption
 * entries and grid rows comboBox2_SelectionChanged shows, so cbo_network must be set before
 * cbo_security, and cbo_security before the encryption choice.
 */
using System;
using System.Windows;

namespace MobileDeployment
{
    /// <summary>
    /// ProviderWindow.xaml 的互動邏輯
    /// </summary>
    public partial class ProviderWindow : Window
    {
        /// <summary>
        /// Each read returns a new WiFiConfig, so changing it leaves the dialog untouched until it
        /// is assigned back through the setter.
        /// </summary>
        public WiFiConfig EditConfig
        {

            get
            {
                WiFiConfig config = new WiFiConfig();
                // NetworkType is the raw cbo_network position, 0 or 1, and it also picks which
                // security table below applies.
                config.NetworkType = cbo_network.SelectedIndex;

                if (cbo_network.SelectedIndex==0)
                {
                    // For network position 0 the security list holds seven entries in the order
                    // comboBox1_SelectionChanged adds them, and the positions map to 0→1, 1→0,
                    // 2→7, 3→4, 4→6, 5→3, 6→8. For example, the STR_WPAPersonal entry at position
                    // 3 stores 4. With no selection (-1) no case matches and SecurityType keeps
                    // the value new WiFiConfig() gave it.
                    switch (cbo_security.SelectedIndex)
                    {
                        case 0://Shared
                            config.SecurityType = 1;
                            break;
                        case 1://Open
                            config.SecurityType = 0;
                            break;
                        case 2:
                            config.SecurityType = 7;
                            break;
                        case 3:
                            config.SecurityType = 4;
                            break;
                        case 4:
                            config.SecurityType = 6;
                            break;
                        case 5:
                            config.SecurityType = 3;
                            break;
                        case 6:
                            config.SecurityType = 8;
                            break;
                    }
                }
                else
                {
                    // Network position 1 offers only two entries, and they reuse codes 0 and 7
                    // from the first table, so a code means the same on both network types.
                    switch (cbo_security.SelectedIndex)
                    {
                        case 0://Open
                            config.SecurityType = 0;
                            break;
                        case 1://WPA2 Personal

                            config.SecurityType = 7;
                            break;
                    }
                }
                // The key text is copied whatever security type is chosen, so an Open config can
                // still carry a key.
                config.SecurityKey = passwordBox1.Text;

                // The cast requires an encryption entry to be selected and its SelectedValue to be
                // an int. The setter looks this number up among the Item.Index values of the
                // listed entries.
                config.EncryptionType = (int)cbo_encryption.SelectedValue;

                // Only the first EAP entry, which comboBox2_SelectionChanged fills with PEAP,
                // yields 25. Every other position stores 0, including -1 when the EAP list is
                // empty.
                switch (cbo_eap.SelectedIndex) 
                {
                    case 0 :
                        config.EAPType = 25;//PEAP
                        break;
                    default : 
                        config.EAPType = 0;
                        break;
                }
                
                // IsChecked.Value throws when the check box is indeterminate, so chk_server must
                // be plainly checked or unchecked.
                config.ValidateServer = chk_server.IsChecked.Value;
                config.UserName = txt_user.Text;
                config.Password = password_user.Text;
                return config;
            }
            set
            {
                // The network position is set first because the security positions chosen below
                // only mean something against the list comboBox1_SelectionChanged builds for that
                // network type.
                cbo_network.SelectedIndex = value.NetworkType;
                if (cbo_network.SelectedIndex == 0)
                {
                    // This is the inverse of the getter's first table. Any code without a case,
                    // including 1, selects position 0.
                    switch (value.SecurityType)
                    {
                        default:
                            cbo_security.SelectedIndex = 0;
                            break;
                        case 0:
                            cbo_security.SelectedIndex = 1;
                            break;
                        case 7:
                            cbo_security.SelectedIndex = 2;
                            break;
                        case 4:
                            cbo_security.SelectedIndex = 3;
                            break;
                        case 6:
                            cbo_security.SelectedIndex = 4;
                            break;
                        case 3:
                            cbo_security.SelectedIndex = 5;
                            break;
                        case 8:
                            cbo_security.SelectedIndex = 6;
                            break;
                    }
                }
                else
                {
                    // There is no default here, so a code other than 0 or 7 leaves cbo_security on
                    // the position it already had.
                    switch (value.SecurityType)
                    {
                        case 0:
                            cbo_security.SelectedIndex = 0;
                            break;
                        case 7:
                            cbo_security.SelectedIndex = 1;
                            break;
                    }
                }
                passwordBox1.Text = value.SecurityKey;
                // The loop finds the position of the shown entry whose Index equals
                // EncryptionType. For example, with entries TKIP (4) and AES (6) and
                // EncryptionType 6, it stops at y = 1 and index is 1. If nothing matches, index
                // ends equal to the item count.
                int index = 0;
                for (int y = 0; y < cbo_encryption.Items.Count; y++)
                {
                    Item it = (Item)cbo_encryption.Items[y];
                    if (it.Index == value.EncryptionType)
                        break;
                    else
                        index++;
                }
                cbo_encryption.SelectedIndex = index;
                // The EAP choice is not restored from value. cbo_eap gets its single PEAP entry,
                // already selected, only when comboBox2_SelectionChanged handles security
                // positions 4 to 6.
                chk_server.IsChecked = value.ValidateServer;
                txt_user.Text = value.UserName;
                password_user.Text = value.Password;
            }
        }

        /// <summary>
        /// Pairs a display name with the numeric encryption code that EditConfig matches through
        /// Index.
        /// </summary>
        private class Item
        {
            public string Name { get; set; }
            public int Index { get; set; }
        }
        /// <summary>
        /// The handlers refer to entries by array position, not by code: items[0] is None with code
        /// 1, items[1] WEP with 0, items[2] TKIP with 4 and items[3] AES with 6. As a field
        /// initializer it runs when the window is constructed, so the four string resources must
        /// already be findable or FindResource throws.
        /// </summary>
        private Item[] items = new Item[] {  new Item() { Name = (string)Application.Current.FindResource("STR_None"), Index = 1 },
                                            new Item(){Name=(string)Application.Current.FindResource("STR_WEP"),Index=0},
                                            new Item(){Name=(string)Application.Current.FindResource("STR_TKIP"),Index=4},
                                            new Item(){Name=(string)Application.Current.FindResource("STR_AES"),Index=6}};

        public ProviderWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the security list on each network change and discards the old entries. Position
        /// 0 gets seven entries with the second (Open) selected, and position 1 gets two with the
        /// first (Open) selected. The entry order must match the tables in EditConfig. A position
        /// of -1 is ignored.
        /// </summary>
        private void comboBox1_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {

            System.Windows.Controls.ComboBox cbo = (System.Windows.Controls.ComboBox)sender;
            if (cbo.SelectedIndex != -1)
            {
                switch (cbo.SelectedIndex)
                {
                    case 0:
                        cbo_security.Items.Clear();
                        cbo_security.Items.Add((string)Application.Current.FindResource("STR_Shared"));
                        cbo_security.Items.Add((string)Application.Current.FindResource("STR_Open"));
                        cbo_security.Items.Add((string)Application.Current.FindResource("STR_WPA2Personal"));
                        cbo_security.Items.Add((string)Application.Current.FindResource("STR_WPAPersonal"));
                        cbo_security.Items.Add((string)Application.Current.FindResource("STR_WPA2Enterprise"));
                        cbo_security.Items.Add((string)Application.Current.FindResource("STR_WPAEnterprise"));
                        cbo_security.Items.Add((string)Application.Current.FindResource("STR_802_1x"));
                        cbo_security.SelectedIndex = 1;
                        break;
                    case 1:
                        cbo_security.Items.Clear();
                        cbo_security.Items.Add((string)Application.Current.FindResource("STR_Open"));
                        cbo_security.Items.Add((string)Application.Current.FindResource("STR_WPA2Personal"));
                        cbo_security.SelectedIndex = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the encryption choices and shows or hides grid rows for the chosen security
        /// entry. It reads cbo_network to know which of the two security lists is in place.
        /// </summary>
        private void comboBox2_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox cbo = (System.Windows.Controls.ComboBox)sender;
            
            // Skips calls made while the security list is empty, as it is right after
            // comboBox1_SelectionChanged clears it. Without this check the encryption list would
            // be emptied with no case to refill it.
            if (cbo.Items.Count == 0)
                return;
            switch (cbo_network.SelectedIndex)
            {
                case 0:
                    // Each case starts from an empty list, and SelectedIndex is a position within
                    // the new list. After items[0] and items[1], index 1 picks WEP; after items[2]
                    // and items[3], index 1 picks AES.
                    cbo_encryption.Items.Clear();
                    switch (cbo.SelectedIndex)
                    {
                        case 0:
                            cbo_encryption.Items.Add(items[1]);
                            cbo_encryption.SelectedIndex = 0;
                            
                            // Row 2 and rows 4 to 7 of the client grid swap between 40 and 0
                            // height. Security positions 0 to 3 show row 2 and collapse rows 4 to
                            // 7, and positions 4 to 6 do the opposite.
                            client.RowDefinitions[2].Height = new GridLength(40);
                            client.RowDefinitions[4].Height = client.RowDefinitions[5].Height = client.RowDefinitions[6].Height = client.RowDefinitions[7].Height = new GridLength(0);
                            break;
                        case 1:
                            cbo_encryption.Items.Add(items[0]);
                            cbo_encryption.Items.Add(items[1]);
                            cbo_encryption.SelectedIndex = 1;
                            client.RowDefinitions[2].Height = new GridLength(40);
                            client.RowDefinitions[4].Height = client.RowDefinitions[5].Height = client.RowDefinitions[6].Height = client.RowDefinitions[7].Height = new GridLength(0);
                            break;
                        case 2:
                            cbo_encryption.Items.Add(items[2]);
                            cbo_encryption.Items.Add(items[3]);
                            cbo_encryption.SelectedIndex = 1;
                            client.RowDefinitions[2].Height = new GridLength(40);
                            client.RowDefinitions[4].Height = client.RowDefinitions[5].Height = client.RowDefinitions[6].Height = client.RowDefinitions[7].Height = new GridLength(0);
                            break;
                        case 3:
                            cbo_encryption.Items.Add(items[2]);
                            cbo_encryption.Items.Add(items[3]);
                            cbo_encryption.SelectedIndex = 0;
                            client.RowDefinitions[2].Height = new GridLength(40);
                            client.RowDefinitions[4].Height = client.RowDefinitions[5].Height = client.RowDefinitions[6].Height = client.RowDefinitions[7].Height = new GridLength(0);
                            break;
                        case 4:
                            cbo_encryption.Items.Add(items[2]);
                            cbo_encryption.Items.Add(items[3]);
                            cbo_encryption.SelectedIndex = 1;
                            client.RowDefinitions[2].Height = new GridLength(0);
                            client.RowDefinitions[4].Height = client.RowDefinitions[5].Height = client.RowDefinitions[6].Height = client.RowDefinitions[7].Height = new GridLength(40);
                            // The EAP list is refilled with PEAP as its only entry and that entry
                            // is selected, which the getter turns into EAPType 25.
                            cbo_eap.Items.Clear();
                            cbo_eap.Items.Add("PEAP");
                            cbo_eap.SelectedIndex = 0;
                            break;
                        case 5:
                            cbo_encryption.Items.Add(items[2]);
                            cbo_encryption.Items.Add(items[3]);
                            cbo_encryption.SelectedIndex = 0;
                            client.RowDefinitions[2].Height = new GridLength(0);
                            client.RowDefinitions[4].Height = client.RowDefinitions[5].Height = client.RowDefinitions[6].Height = client.RowDefinitions[7].Height = new GridLength(40);
                            cbo_eap.Items.Clear();
                            cbo_eap.Items.Add("PEAP");
                            cbo_eap.SelectedIndex = 0;
                            break;
                        // Position 6 offers only WEP, like position 0, but uses the rows 4 to 7
                        // layout with PEAP.
                        case 6:
                            cbo_encryption.Items.Add(items[1]);
                            cbo_encryption.SelectedIndex = 0;
                            client.RowDefinitions[2].Height = new GridLength(0);
                            client.RowDefinitions[4].Height = client.RowDefinitions[5].Height = client.RowDefinitions[6].Height = client.RowDefinitions[7].Height = new GridLength(40);
                            cbo_eap.Items.Clear();
                            cbo_eap.Items.Add("PEAP");
                            cbo_eap.SelectedIndex = 0;
                            break;
                    }
                    break;
                // On network position 1, the first security entry offers None and WEP with WEP
                // selected, and the second offers AES alone. Both keep row 2 visible.
                case 1:
                    {
                        cbo_encryption.Items.Clear();
                        switch (cbo.SelectedIndex)
                        {
                            case 0:
                                cbo_encryption.Items.Add(items[0]);
                                cbo_encryption.Items.Add(items[1]);
                                cbo_encryption.SelectedIndex = 1;
                                client.RowDefinitions[2].Height = new GridLength(40);
                                client.RowDefinitions[4].Height = client.RowDefinitions[5].Height = client.RowDefinitions[6].Height = client.RowDefinitions[7].Height = new GridLength(0);
                                break;
                            case 1:
                                cbo_encryption.Items.Add(items[3]);
                                cbo_encryption.SelectedIndex = 0;
                                client.RowDefinitions[2].Height = new GridLength(40);
                                client.RowDefinitions[4].Height = client.RowDefinitions[5].Height = client.RowDefinitions[6].Height = client.RowDefinitions[7].Height = new GridLength(0);
                                break;
                        }
                    } break;
            }
        }

        /// <summary>
        /// Setting DialogResult works only on a window opened with ShowDialog and makes that call
        /// return true. No field is validated before closing.
        /// </summary>
        private void btn_save_Click(object sender, RoutedEventArgs e)
        {
            
            DialogResult = true;
            this.Close();
        }


    }
}

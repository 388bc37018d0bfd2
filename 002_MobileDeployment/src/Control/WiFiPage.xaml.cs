/*
 * Edits a device's wireless and IP settings in a WPF page with three forms, picked through
 * cbo_config: ZeroConfig entries in ZeroList, WiFiConfig entries in ProviderList, and ScuProfile
 * entries in SummitList, where cbo_active chooses "None", "Auto" or one profile.
 * UserControl_Loaded reads the collections from CYVATRAHelper and decides from the device model
 * which forms are offered. Selecting a list row makes that row the working object
 * (CurrentMicrosoft, CurrentConfig or CurrentProfile), and the advanced dialogs edit that object.
 * Add and Update build a new object from the name boxes plus the working object's settings.
 * SaveData writes the IP fields and the chosen form's list back into the helper's collections,
 * while ResetData and SyncDeviceData rebuild the lists.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MobileDeployment.Helper.File;

namespace MobileDeployment.Control
{
    /// <summary>
    /// WiFiPage.xaml 的互動邏輯
    /// </summary>
    public partial class WiFiPage : UserControl
    {
        /// <summary>
        /// Signature of the callback that cbo_config_SelectionChanged invokes: true when the
        /// WiFiConfigType.Summit form is chosen and false for the other two.
        /// </summary>
        public delegate void EventCallBack(bool flag);

        /// <summary>
        /// The instance returned by Global.getInstance(). UserControl_Loaded, SaveData and
        /// SyncDeviceData read and write all device data through it.
        /// </summary>
        Global CYVATRAHelper = Global.getInstance();

        /// <summary>
        /// Optional listener set by the owner of the page. While it is null,
        /// cbo_config_SelectionChanged skips the notification.
        /// </summary>
        public EventCallBack EventDelegate { get; set; }

        /// <summary>
        /// Set in UserControl_Loaded, where its WiFiType and DeviceOSType pick the forms to offer.
        /// SaveData writes the chosen form back into WiFiType without a null check, so it relies on
        /// UserControl_Loaded having run first.
        /// </summary>
        private Description description = null;
        /// <summary>
        /// Collections fetched in UserControl_Loaded. SaveData clears and refills the one for the
        /// chosen form. If a collection is still null at save time, SaveData calls InitialModule(8)
        /// and fetches it again first.
        /// </summary>
        private ScuProfileList ScuProfileData = null;
        private ZeroConfigList ZeroConfigData = null;
        private WiFiConfigList WiFiConfigData = null;
        /// <summary>
        /// On load, only its first entry feeds the IP controls. SaveData replaces its contents with
        /// a single Network built from those controls.
        /// </summary>
        private NetworkList NetworkData = null;

        /// <summary>
        /// Entries offered in cbo_config. Index carries the WiFiConfigType value as an int, and the
        /// handlers cast cbo_config.SelectedValue to that enum. UserControl_Loaded adds only a
        /// subset per device model, so an item's position in cbo_config can differ from its
        /// position here.
        /// </summary>
        private WiFiItem[] items = new WiFiItem[3]
        {
            new WiFiItem { Name = "Microsoft ZeroConfig", Index = (int)WiFiConfigType.Microsoft },
            new WiFiItem { Name = "Microsoft Configuration", Index = (int)WiFiConfigType.Cisco }, 
            new WiFiItem { Name = "Summit Configuration", Index = (int)WiFiConfigType.Summit } 
        };

        /// <summary>
        /// Pairs the text shown in cbo_config with the WiFiConfigType number that the handlers
        /// switch on.
        /// </summary>
        private class WiFiItem
        {
            public string Name { get; set; }
            public int Index { get; set; }
        }

        /*--- Microsoft ZeroConfig ---*/
        ZeroConfig CurrentMicrosoft = null;
        /*--- Summit Configuration ---*/
        ScuProfile CurrentProfile = null;
        /*--- Microsoft Configuration ---*/
        WiFiConfig CurrentConfig = null;

        /// <summary>
        /// Only builds the XAML tree. The lists, working objects and IP fields are filled later by
        /// UserControl_Loaded.
        /// </summary>
        public WiFiPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Unboxes cbo_config.SelectedValue. With nothing selected the value is null and the cast
        /// throws NullReferenceException; SaveData checks for null before making the same cast.
        /// </summary>
        public int WiFiType
        {
            get { return (int)cbo_config.SelectedValue; }
        }

        /// <summary>
        /// Appends a new entry to the list of the chosen form. Its name comes from the form's text
        /// box and every other setting comes from the form's working object. Because the entry is a
        /// new instance and ClearField then gives the form a fresh default working object, the next
        /// Add starts from default settings again.
        /// </summary>
        private void btn_add_Click(object sender, RoutedEventArgs e)
        {
            WiFiConfigType ConfigType = (WiFiConfigType)cbo_config.SelectedValue;

            switch (ConfigType)
            {
                case WiFiConfigType.Microsoft:
                    // An empty name only shows a warning and adds nothing.
                    if (string.IsNullOrEmpty(txt_zero_name.Text))
                    {
                        MessageBox.Show((string)Application.Current.FindResource("MSG_InputNetworkName"),
                            (string)Application.Current.FindResource("STR_AppName"),
                            MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
                    }
                    else
                    {
                        ZeroConfig zero = new ZeroConfig();
                        zero.NetworkName = txt_zero_name.Text;
                        // CurrentMicrosoft must not be null here. It is created in
                        // UserControl_Loaded for the models that offer this form, by ClearField,
                        // and by ZeroList_SelectionChanged.
                        zero.NetworkType = CurrentMicrosoft.NetworkType;
                        zero.Authentication = CurrentMicrosoft.Authentication;
                        zero.EncryptionType = CurrentMicrosoft.EncryptionType;
                        zero.Automatically = CurrentMicrosoft.Automatically;
                        zero.NetworkKey = CurrentMicrosoft.NetworkKey;
                        zero.KeyIndex = CurrentMicrosoft.KeyIndex;
                        zero.EAPType = CurrentMicrosoft.EAPType;
                        zero.Use8021x = CurrentMicrosoft.Use8021x;
                        // Setting SelectedIndex to -1 fires ZeroList_SelectionChanged with -1,
                        // which it ignores, so the boxes are not refilled before ClearField
                        // empties them.
                        ZeroList.Items.Add(zero);
                        ZeroList.SelectedIndex = -1;
                        ClearField();
                    }
                    break;
                case WiFiConfigType.Cisco:
                    if (string.IsNullOrEmpty(txt_provider_name.Text))
                    {
                        MessageBox.Show((string)Application.Current.FindResource("MSG_InputNetworkName"),
                            (string)Application.Current.FindResource("STR_AppName"),
                            MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
                    }
                    else
                    {
                        WiFiConfig config = new WiFiConfig();
                        config.Name = txt_provider_name.Text;
                        // CurrentConfig holds either the values from btn_advance2_Click or, after
                        // a row was selected, that row's own settings.
                        config.NetworkType = CurrentConfig.NetworkType;
                        config.SecurityType = CurrentConfig.SecurityType;
                        config.SecurityKey = CurrentConfig.SecurityKey;
                        config.EncryptionType = CurrentConfig.EncryptionType;
                        config.EAPType = CurrentConfig.EAPType;
                        config.ValidateServer = CurrentConfig.ValidateServer;
                        config.UserName = CurrentConfig.UserName;
                        config.Password = CurrentConfig.Password;
                        ProviderList.Items.Add(config);
                        ProviderList.SelectedIndex = -1;
                        ClearField();
                    }
                    break;
                // The profile form checks in order: name present, name not already in SummitList,
                // SSID present. Only then does it add the profile.
                case WiFiConfigType.Summit:
                    if (string.IsNullOrEmpty(txt_summit_name.Text))
                    {
                        MessageBox.Show((string)Application.Current.FindResource("MSG_InputProfileName"),
                            (string)Application.Current.FindResource("STR_AppName"),
                            MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
                        // An empty name returns here, before the duplicate scan runs.
                        return;
                    }

                    bool ExistsProfile = false;

                    //檢查設定檔名稱是否已存在於清單當中
                    foreach (ScuProfile item in SummitList.Items)
                    {
                        // string.Compare without options is culture-sensitive and case-sensitive,
                        // so "Office" and "office" count as different profile names.
                        if (string.Compare(item.ProfileName, txt_summit_name.Text) == 0)
                        {
                            ExistsProfile = true;
                            break;
                        }
                    }

                    // The SSID check comes before the duplicate result, so an empty SSID shows
                    // MSG_SSIDEmpty even when the name also clashes.
                    if (string.IsNullOrEmpty(txt_summit_ssid.Text))
                    {
                        MessageBox.Show((string)Application.Current.FindResource("MSG_SSIDEmpty"),
                            (string)Application.Current.FindResource("STR_AppName"),
                            MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                    }
                    else if (ExistsProfile == false)
                    {
                        ScuProfile profile = new ScuProfile();
                        profile.ProfileName = txt_summit_name.Text;
                        profile.SSID = txt_summit_ssid.Text;
                        profile.ClientName = CurrentProfile.ClientName;
                        profile.Power = CurrentProfile.Power;
                        profile.PowerSave = CurrentProfile.PowerSave;
                        profile.RadioMode = CurrentProfile.RadioMode;
                        profile.Auth = CurrentProfile.Auth;
                        profile.WPA = CurrentProfile.WPA;
                        profile.Encrytion = CurrentProfile.Encrytion;
                        profile.Authentication = CurrentProfile.Authentication;
                        profile.UserName = CurrentProfile.UserName;
                        profile.Password = CurrentProfile.Password;
                        profile.PacFileName = CurrentProfile.PacFileName;
                        profile.PacPassword = CurrentProfile.PacPassword;
                        profile.UserCert = CurrentProfile.UserCert;
                        profile.CertLocation = CurrentProfile.CertLocation;
                        profile.CaCert = CurrentProfile.CaCert;
                        profile.PassPhrase = CurrentProfile.PassPhrase;
                        profile.TxKey = CurrentProfile.TxKey;
                        profile.WebKey1 = CurrentProfile.WebKey1;
                        profile.WebKey2 = CurrentProfile.WebKey2;
                        profile.WebKey3 = CurrentProfile.WebKey3;
                        profile.WebKey4 = CurrentProfile.WebKey4;
                        // A new profile is never the active one. Its AutoProfileEnable matches
                        // cbo_active being on "Auto" (index 1), the same value that
                        // cbo_active_SelectionChanged set on the existing profiles.
                        profile.ActiveProfile = false;
                        if (cbo_active.SelectedIndex == 1)
                            profile.AutoProfileEnable = true;
                        else
                            profile.AutoProfileEnable = false;
                        profile.AutoProfileSelect = false;
                        SummitList.Items.Add(profile);
                        SummitList.SelectedIndex = -1;
                        // Appending to both SummitList and cbo_active keeps the two in step: with
                        // profiles A and B present, a new C lands at list index 2 and combo index
                        // 4.
                        cbo_active.Items.Add(txt_summit_name.Text);
                        ClearField();
                    }
                    else
                    {
                        MessageBox.Show((string)Application.Current.FindResource("MSG_CreateProfileError"),
                            (string)Application.Current.FindResource("STR_AppName"),
                            MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces the selected entry of the chosen form in place. It remembers the index, removes
        /// the old entry, builds a new one from the text box plus the working object, inserts it at
        /// the same index and reselects it. With no row selected the button does nothing.
        /// </summary>
        private void btn_update_Click(object sender, RoutedEventArgs e)
        {
            WiFiConfigType ConfigType = (WiFiConfigType)cbo_config.SelectedValue;

            switch (ConfigType)
            {
                case WiFiConfigType.Microsoft:
                    if (ZeroList.SelectedIndex != -1)
                    {
                        if (string.IsNullOrEmpty(txt_zero_name.Text))
                        {
                            MessageBox.Show((string)Application.Current.FindResource("MSG_InputNetworkName"),
                                (string)Application.Current.FindResource("STR_AppName"),
                                MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
                        }
                        else
                        {
                            int tmpIndex = ZeroList.SelectedIndex;
                            // Removing the selected row fires ZeroList_SelectionChanged with -1,
                            // which it ignores. CurrentMicrosoft therefore still holds the
                            // settings that are copied below.
                            ZeroList.Items.Remove((ZeroConfig)ZeroList.SelectedItem);
                            ZeroConfig zero = new ZeroConfig();
                            zero.NetworkName = txt_zero_name.Text;
                            zero.NetworkType = CurrentMicrosoft.NetworkType;
                            zero.Authentication = CurrentMicrosoft.Authentication;
                            zero.EncryptionType = CurrentMicrosoft.EncryptionType;
                            zero.Automatically = CurrentMicrosoft.Automatically;
                            zero.NetworkKey = CurrentMicrosoft.NetworkKey;
                            zero.KeyIndex = CurrentMicrosoft.KeyIndex;
                            zero.EAPType = CurrentMicrosoft.EAPType;
                            zero.Use8021x = CurrentMicrosoft.Use8021x;
                            // After the removal, tmpIndex is at most Count, so the insert is
                            // valid. Example: three entries with index 2 selected leaves two, and
                            // inserting at 2 puts the new entry back at the end.
                            ZeroList.Items.Insert(tmpIndex, zero);
                            // Reselecting fires ZeroList_SelectionChanged, which makes the newly
                            // inserted object the working object and reloads the name box from it.
                            ZeroList.SelectedIndex = tmpIndex;
                        }
                    }
                    break;
                case WiFiConfigType.Cisco:
                    if (ProviderList.SelectedIndex != -1)
                    {
                        if (string.IsNullOrEmpty(txt_provider_name.Text))
                        {
                            MessageBox.Show((string)Application.Current.FindResource("MSG_InputNetworkName"),
                                (string)Application.Current.FindResource("STR_AppName"),
                                MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
                        }
                        else
                        {
                            int tmpIndex = ProviderList.SelectedIndex;
                            ProviderList.Items.Remove((WiFiConfig)ProviderList.SelectedItem);
                            WiFiConfig config = new WiFiConfig();
                            config.Name = txt_provider_name.Text;
                            config.NetworkType = CurrentConfig.NetworkType;
                            config.SecurityType = CurrentConfig.SecurityType;
                            config.SecurityKey = CurrentConfig.SecurityKey;
                            config.EncryptionType = CurrentConfig.EncryptionType;
                            config.EAPType = CurrentConfig.EAPType;
                            config.ValidateServer = CurrentConfig.ValidateServer;
                            config.UserName = CurrentConfig.UserName;
                            config.Password = CurrentConfig.Password;
                            ProviderList.Items.Insert(tmpIndex, config);
                            ProviderList.SelectedIndex = tmpIndex;
                        }
                    }
                    break;
                case WiFiConfigType.Summit:
                    if (SummitList.SelectedIndex != -1)
                    {
                        if (string.IsNullOrEmpty(txt_summit_name.Text))
                        {
                            MessageBox.Show((string)Application.Current.FindResource("MSG_InputProfileName"),
                                (string)Application.Current.FindResource("STR_AppName"),
                                MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
                        }
                        else if (string.IsNullOrEmpty(txt_summit_ssid.Text))
                        {
                            MessageBox.Show((string)Application.Current.FindResource("MSG_SSIDEmpty"),
                                (string)Application.Current.FindResource("STR_AppName"),
                                MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                        }
                        else
                        {
                            // Like Add, Update rejects a name that clashes with another profile,
                            // and it renames the profile's entry in cbo_active.
                            foreach (ScuProfile item in SummitList.Items)
                            {
                                // Skipping the selected profile by reference lets a profile keep
                                // its own name while it is being updated.
                                if (!object.ReferenceEquals(item, SummitList.SelectedItem) &&
                                    string.Compare(item.ProfileName, txt_summit_name.Text) == 0)
                                {
                                    MessageBox.Show((string)Application.Current.FindResource("MSG_CreateProfileError"),
                                        (string)Application.Current.FindResource("STR_AppName"),
                                        MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.OK);
                                    return;
                                }
                            }
                            int tmpIndex = SummitList.SelectedIndex;
                            SummitList.Items.Remove((ScuProfile)SummitList.SelectedItem);
                            ScuProfile profile = new ScuProfile();
                            profile.ProfileName = txt_summit_name.Text;
                            profile.SSID = txt_summit_ssid.Text;
                            profile.ClientName = CurrentProfile.ClientName;
                            profile.Power = CurrentProfile.Power;
                            profile.PowerSave = CurrentProfile.PowerSave;
                            profile.RadioMode = CurrentProfile.RadioMode;
                            profile.Auth = CurrentProfile.Auth;
                            profile.WPA = CurrentProfile.WPA;
                            profile.Encrytion = CurrentProfile.Encrytion;
                            profile.Authentication = CurrentProfile.Authentication;
                            profile.UserName = CurrentProfile.UserName;
                            profile.Password = CurrentProfile.Password;
                            profile.PacFileName = CurrentProfile.PacFileName;
                            profile.PacPassword = CurrentProfile.PacPassword;
                            profile.UserCert = CurrentProfile.UserCert;
                            profile.CertLocation = CurrentProfile.CertLocation;
                            profile.CaCert = CurrentProfile.CaCert;
                            profile.PassPhrase = CurrentProfile.PassPhrase;
                            profile.TxKey = CurrentProfile.TxKey;
                            profile.WebKey1 = CurrentProfile.WebKey1;
                            profile.WebKey2 = CurrentProfile.WebKey2;
                            profile.WebKey3 = CurrentProfile.WebKey3;
                            profile.WebKey4 = CurrentProfile.WebKey4;
                            // Unlike Add, Update keeps the working profile's ActiveProfile,
                            // AutoProfileEnable and AutoProfileSelect flags.
                            profile.ActiveProfile = CurrentProfile.ActiveProfile;
                            profile.AutoProfileEnable = CurrentProfile.AutoProfileEnable;
                            profile.AutoProfileSelect = CurrentProfile.AutoProfileSelect;
                            SummitList.Items.Insert(tmpIndex, profile);
                            SummitList.SelectedIndex = tmpIndex;
                            // The profile's combo entry sits at its list position + 2, past
                            // "None" and "Auto"; the combo selection is kept.
                            int ActiveIndex = cbo_active.SelectedIndex;
                            // Replaces the string held in that combo slot. For example, updating
                            // the profile at list index 1 rewrites cbo_active.Items[3].
                            cbo_active.Items[tmpIndex + 2] = profile.ProfileName;
                            cbo_active.SelectedIndex = ActiveIndex;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Deletes the selected entry of the chosen form and then selects a neighbour. The same
        /// index is kept when it is still in range, which selects the entry that moved up into the
        /// slot; otherwise the new last entry is selected. An emptied list is handed to ClearField
        /// instead.
        /// </summary>
        private void btn_del_Click(object sender, RoutedEventArgs e)
        {
            WiFiConfigType ConfigType = (WiFiConfigType)cbo_config.SelectedValue;
            int DelIndex;
            int ProfileIndex;

            switch (ConfigType)
            {
                case WiFiConfigType.Microsoft:
                    if (ZeroList.SelectedIndex != -1)
                    {
                        DelIndex = ZeroList.SelectedIndex;
                        ZeroList.Items.Remove((ZeroConfig)ZeroList.SelectedItem);

                        // With the list empty, ClearField blanks the name box, gives the form a
                        // fresh working object and disables its update and delete buttons.
                        if (ZeroList.Items.Count == 0)
                            ClearField();
                        else
                        {
                            // Example: with three entries, deleting index 0 reselects index 0 (the
                            // former second entry), while deleting index 2 leaves a count of 2 and
                            // selects index 1.
                            if (DelIndex <= ZeroList.Items.Count - 1)
                                ZeroList.SelectedIndex = DelIndex;
                            else if (DelIndex > ZeroList.Items.Count - 1)
                                ZeroList.SelectedIndex = ZeroList.Items.Count - 1;
                            else
                                ZeroList.SelectedIndex = 0;
                        }
                    }
                    break;
                case WiFiConfigType.Cisco:
                    if (ProviderList.SelectedIndex != -1)
                    {
                        DelIndex = ProviderList.SelectedIndex;
                        ProviderList.Items.Remove((WiFiConfig)ProviderList.SelectedItem);

                        if (ProviderList.Items.Count == 0)
                            ClearField();
                        else
                        {
                            if (DelIndex <= ProviderList.Items.Count - 1)
                                ProviderList.SelectedIndex = DelIndex;
                            else if (DelIndex > ProviderList.Items.Count - 1)
                                ProviderList.SelectedIndex = ProviderList.Items.Count - 1;
                            else
                                ProviderList.SelectedIndex = 0;
                        }
                    }
                    break;
                case WiFiConfigType.Summit:
                    // For profiles, the entry in cbo_active also has to go, and the profile that
                    // cbo_active currently names cannot be deleted.
                    if (SummitList.SelectedIndex != -1)
                    {
                        ProfileIndex = SummitList.SelectedIndex;
                        if (cbo_active.SelectedIndex != -1)
                        {
                            // This local shadows the CurrentProfile field and refers to the
                            // selected list row.
                            ScuProfile CurrentProfile = (ScuProfile)SummitList.SelectedItem;
                            string ProfileName = (string)cbo_active.SelectedItem;

                            /*--- 不可刪除目前作用的網路環境設定檔 ---*/
                            if (string.Compare(ProfileName, CurrentProfile.ProfileName) == 0)
                            {
                                MessageBox.Show((string)Application.Current.FindResource("MSG_DelProfileError"),
                                    (string)Application.Current.FindResource("STR_AppName"),
                                    MessageBoxButton.OK, MessageBoxImage.Hand);
                                return;
                            }

                            if (cbo_active.Items.Count > 1)
                            {
                                // ItemCollection.Remove drops the first combo entry equal to the
                                // name. Add and Update reject clashing names, which keeps this
                                // entry unique for profiles created on this page.
                                cbo_active.Items.Remove(CurrentProfile.ProfileName);
                            }

                            SummitList.Items.Remove((ScuProfile)SummitList.SelectedItem);

                            if (SummitList.Items.Count == 0)
                                ClearField();
                            else
                            {
                                // Same neighbour choice as the other forms. For example, deleting
                                // the last of four profiles selects the new last one at index 2.
                                if (ProfileIndex <= SummitList.Items.Count - 1)
                                    SummitList.SelectedIndex = ProfileIndex;
                                else if (ProfileIndex > SummitList.Items.Count - 1)
                                    SummitList.SelectedIndex = SummitList.Items.Count - 1;
                                else
                                    SummitList.SelectedIndex = 0;
                            }
                        }
                        else
                        {
                            // With nothing selected in cbo_active, the row is removed from
                            // SummitList only and cbo_active is left as it is.
                            SummitList.Items.Remove((ScuProfile)SummitList.SelectedItem);

                            if (SummitList.Items.Count == 0)
                                ClearField();
                            else
                            {
                                if (ProfileIndex <= SummitList.Items.Count - 1)
                                    SummitList.SelectedIndex = ProfileIndex;
                                else if (ProfileIndex > SummitList.Items.Count - 1)
                                    SummitList.SelectedIndex = SummitList.Items.Count - 1;
                                else
                                    SummitList.SelectedIndex = 0;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Resets only the form that is currently chosen in cbo_config: its text boxes, a new
        /// default working object, and its update and delete buttons. The working objects of the
        /// other two forms are left untouched.
        /// </summary>
        private void ClearField()
        {
            WiFiConfigType ConfigType = (WiFiConfigType)cbo_config.SelectedValue;

            switch (ConfigType)
            {
                case WiFiConfigType.Microsoft:
                    txt_zero_name.Text = string.Empty;
                    CurrentMicrosoft = null;
                    // A fresh default object, so the next Add uses default settings rather than
                    // those of the row that was selected last.
                    CurrentMicrosoft = new ZeroConfig();
                    btn_update.IsEnabled = btn_del.IsEnabled = false;
                    break;
                case WiFiConfigType.Cisco:
                    txt_provider_name.Text = string.Empty;
                    CurrentConfig = null;
                    CurrentConfig = new WiFiConfig();
                    btn_update3.IsEnabled = btn_del3.IsEnabled = false;
                    break;
                case WiFiConfigType.Summit:
                    // Both the profile name and the SSID box are cleared for the profile form.
                    txt_summit_name.Text = txt_summit_ssid.Text = string.Empty;
                    CurrentProfile = null;
                    CurrentProfile = new ScuProfile();
                    btn_update2.IsEnabled = btn_del2.IsEnabled = false;
                    break;
            }
        }

        /// <summary>
        /// Shows the panel for the chosen form (Classify1, Classify2 or Classify3) and collapses
        /// the other two. It then tells the owner whether the profile form is now shown. Setting
        /// cbo_config.SelectedIndex in UserControl_Loaded runs this handler as well.
        /// </summary>
        private void cbo_config_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cbo = (ComboBox)sender;
            WiFiConfigType ConfigType = (WiFiConfigType)cbo.SelectedValue;

            switch (ConfigType)
            {
                case WiFiConfigType.Microsoft:
                    Classify1.Visibility = Visibility.Visible;
                    Classify2.Visibility = Visibility.Collapsed;
                    Classify3.Visibility = Visibility.Collapsed;
                    break;
                case WiFiConfigType.Cisco:
                    Classify1.Visibility = Visibility.Collapsed;
                    Classify2.Visibility = Visibility.Visible;
                    Classify3.Visibility = Visibility.Collapsed;
                    break;
                case WiFiConfigType.Summit:
                    Classify1.Visibility = Visibility.Collapsed;
                    Classify2.Visibility = Visibility.Collapsed;
                    Classify3.Visibility = Visibility.Visible;
                    break;
            }

            if (EventDelegate != null)
            {
                // true only for WiFiConfigType.Summit; both other forms report false.
                if (ConfigType == WiFiConfigType.Summit) EventDelegate(true);
                else EventDelegate(false);
            }
        }

        /// <summary>
        /// Opens SummitWindow on the working profile. On OK, CurrentProfile becomes the EditData
        /// the dialog hands back. The changes reach SummitList only when Add or Update next copies
        /// from CurrentProfile.
        /// </summary>
        private void btn_advance_Click(object sender, RoutedEventArgs e)
        {
            SummitWindow window = new SummitWindow();
            window.EditData = CurrentProfile;
            bool? dialog = window.ShowDialog();

            // ShowDialog returns bool?, and only an explicit true counts as accepted. Cancel or
            // closing the window keeps the previous working profile.
            if (dialog.HasValue && dialog.Value)
                CurrentProfile = window.EditData;
        }

        /// <summary>
        /// Loads the selected profile into the boxes and enables its update and delete buttons. The
        /// -1 selections from removals and from the reset after Add are ignored, so the boxes keep
        /// their text.
        /// </summary>
        private void SummitList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListView list = (ListView)sender;

            if (list.SelectedIndex != -1)
            {
                // Assigns the list row itself, not a copy, so the working profile and the selected
                // row are the same object until Add, Update or ClearField replaces it.
                CurrentProfile = (ScuProfile)list.SelectedItem;
                txt_summit_name.Text = CurrentProfile.ProfileName;
                txt_summit_ssid.Text = CurrentProfile.SSID;
                btn_update2.IsEnabled = btn_del2.IsEnabled = true;
            }
        }

        /// <summary>
        /// Always rewrites the single network entry from the IP controls. If a form is chosen, it
        /// also stores that form in description.WiFiType and refills only that form's collection
        /// from its list; the other two collections keep what they held. Returns true whenever it
        /// finishes without an exception.
        /// </summary>
        public bool SaveData()
        {
            /*--- IP設定檔 ---*/
            NetworkData.Clear();
            // NetworkData was cleared just before, so it ends up holding exactly this one entry.
            Network profile = new Network();
            profile.EntryName = String.Empty;
            profile.IPAddress = ip_address.getIP();
            profile.Mask = ip_mask.getIP();
            profile.Gateway = ip_gateway.getIP();
            // IsChecked is bool?; .Value throws InvalidOperationException if the box is in its
            // null (indeterminate) state.
            profile.DHCP = chk_dhcp.IsChecked.Value;
            profile.AutomaticDNS = false;
            profile.DNS1 = ip_dns1.getIP();
            profile.DNS2 = ip_dns2.getIP();
            profile.WINS1 = ip_wins1.getIP();
            profile.WINS2 = ip_wins2.getIP();
            NetworkData.Add(profile);

            // With no form chosen, only the network entry is saved and description.WiFiType keeps
            // its old value.
            if (cbo_config.SelectedValue != null)
            {
                description.WiFiType = (int)cbo_config.SelectedValue;

                switch (description.WiFiType)
                {
                    /*--- 清除 ZeroConfig 設定檔 ---*/
                    case (int)WiFiConfigType.Microsoft:
                        // A collection that was never obtained is fetched after InitialModule(8).
                        // Otherwise it is cleared, so afterwards it holds exactly the list's
                        // entries in list order.
                        if (ZeroConfigData == null)
                        {
                            /*--- 初始化WiFiConfig模組 ---*/
                            CYVATRAHelper.InitialModule(8);
                            ZeroConfigData = CYVATRAHelper.GetZeroConfig();
                        }
                        else ZeroConfigData.Clear();

                        // Adds the list rows themselves, the same instances shown in ZeroList.
                        foreach (ZeroConfig item in ZeroList.Items) ZeroConfigData.Add(item);
                        break;
                    /*--- 清除 Summit Configuration 設定檔 ---*/
                    case (int)WiFiConfigType.Summit:
                        // The selected combo text is read before the loops. It is null when
                        // nothing is selected.
                        string ProfileName = (string)cbo_active.SelectedItem;

                        if (ScuProfileData == null)
                        {
                            /*--- 初始化WiFiConfig模組 ---*/
                            CYVATRAHelper.InitialModule(8);
                            ScuProfileData = CYVATRAHelper.GetScuProfile();
                        }
                        else ScuProfileData.Clear();

                        /*--- 網路設定檔清單 ---*/
                        if (cbo_active.SelectedIndex == 0)
                        {
                            // "None" (index 0): every profile is saved with ActiveProfile,
                            // AutoProfileEnable and AutoProfileSelect all false. The flags are set
                            // on the SummitList rows themselves.
                            foreach (ScuProfile item in SummitList.Items)
                            {
                                item.ActiveProfile = false;
                                item.AutoProfileEnable = false;
                                item.AutoProfileSelect = false;
                                ScuProfileData.Add(item);
                            }
                        }
                        else if (cbo_active.SelectedIndex == 1)
                        {
                            // "Auto" (index 1): only ActiveProfile is cleared. AutoProfileEnable
                            // stays as cbo_active_SelectionChanged set it, which is true on every
                            // row.
                            foreach (ScuProfile item in SummitList.Items)
                            {
                                item.ActiveProfile = false;
                                ScuProfileData.Add(item);
                            }
                        }
                        else
                        {
                            // A named profile (index 2 or above): only profiles whose name equals
                            // the combo text become active, and all auto flags are cleared. With
                            // no selection ProfileName is null, so no profile with a non-null name
                            // is marked active.
                            foreach (ScuProfile item in SummitList.Items)
                            {
                                if (string.Compare(item.ProfileName, ProfileName) == 0)
                                    item.ActiveProfile = true;
                                else item.ActiveProfile = false;
                                item.AutoProfileEnable = false;
                                item.AutoProfileSelect = false;
                                ScuProfileData.Add(item);
                            }
                        }
                        break;
                    /*--- 清除 Cisco Connectivity 設定檔 ---*/
                    case (int)WiFiConfigType.Cisco:
                        if (WiFiConfigData == null)
                        {
                            /*--- 初始化WiFiConfig模組 ---*/
                            CYVATRAHelper.InitialModule(8);
                            WiFiConfigData = CYVATRAHelper.GetWiFiConfig();
                        }
                        else WiFiConfigData.Clear();

                        // Stores the WiFiConfig rows of ProviderList in list order.
                        foreach (WiFiConfig item in ProviderList.Items) WiFiConfigData.Add(item);
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Keeps at most one profile, rebuilds the page around it, and resets the IP fields to DHCP
        /// with blank addresses. The profile kept is the one named in cbo_active, or, when "None"
        /// is selected, the first profile flagged ActiveProfile. ZeroList and ProviderList are
        /// emptied. With "Auto" selected, the search compares names against the Auto entry's own
        /// text. With no selection ProfileName is null.
        /// </summary>
        public void ResetData()
        {
            // This local shadows the field and holds the copy to keep. It is built before the
            // lists are cleared so that it survives Items.Clear.
            ScuProfile CurrentProfile = null;

            if (cbo_active.SelectedIndex != 0)
            {
                string ProfileName = (string)cbo_active.SelectedItem;

                foreach (ScuProfile item in SummitList.Items)
                {
                    if (string.Compare(ProfileName, item.ProfileName) == 0)
                    {
                        // A property-by-property copy into a new ScuProfile, so the kept profile
                        // is not the row that is about to be removed.
                        CurrentProfile = new ScuProfile();
                        CurrentProfile.ProfileName = item.ProfileName;
                        CurrentProfile.SSID = item.SSID;
                        CurrentProfile.ClientName = item.ClientName;
                        CurrentProfile.Power = item.Power;
                        CurrentProfile.PowerSave = item.PowerSave;
                        CurrentProfile.RadioMode = item.RadioMode;
                        CurrentProfile.Auth = item.Auth;
                        CurrentProfile.WPA = item.WPA;
                        CurrentProfile.Encrytion = item.Encrytion;
                        CurrentProfile.Authentication = item.Authentication;
                        CurrentProfile.UserName = item.UserName;
                        CurrentProfile.Password = item.Password;
                        CurrentProfile.PacFileName = item.PacFileName;
                        CurrentProfile.PacPassword = item.PacPassword;
                        CurrentProfile.UserCert = item.UserCert;
                        CurrentProfile.CertLocation = item.CertLocation;
                        CurrentProfile.CaCert = item.CaCert;
                        CurrentProfile.PassPhrase = item.PassPhrase;
                        CurrentProfile.TxKey = item.TxKey;
                        CurrentProfile.WebKey1 = item.WebKey1;
                        CurrentProfile.WebKey2 = item.WebKey2;
                        CurrentProfile.WebKey3 = item.WebKey3;
                        CurrentProfile.WebKey4 = item.WebKey4;
                        CurrentProfile.ActiveProfile = item.ActiveProfile;
                        CurrentProfile.AutoProfileEnable = item.AutoProfileEnable;
                        CurrentProfile.AutoProfileSelect = item.AutoProfileSelect;
                        break;
                    }
                }
            }
            else
            {
                foreach (ScuProfile item in SummitList.Items)
                {
                    if (item.ActiveProfile)
                    {
                        CurrentProfile = new ScuProfile();
                        CurrentProfile.ProfileName = item.ProfileName;
                        CurrentProfile.SSID = item.SSID;
                        CurrentProfile.ClientName = item.ClientName;
                        CurrentProfile.Power = item.Power;
                        CurrentProfile.PowerSave = item.PowerSave;
                        CurrentProfile.RadioMode = item.RadioMode;
                        CurrentProfile.Auth = item.Auth;
                        CurrentProfile.WPA = item.WPA;
                        CurrentProfile.Encrytion = item.Encrytion;
                        CurrentProfile.Authentication = item.Authentication;
                        CurrentProfile.UserName = item.UserName;
                        CurrentProfile.Password = item.Password;
                        CurrentProfile.PacFileName = item.PacFileName;
                        CurrentProfile.PacPassword = item.PacPassword;
                        CurrentProfile.UserCert = item.UserCert;
                        CurrentProfile.CertLocation = item.CertLocation;
                        CurrentProfile.CaCert = item.CaCert;
                        CurrentProfile.PassPhrase = item.PassPhrase;
                        CurrentProfile.TxKey = item.TxKey;
                        CurrentProfile.WebKey1 = item.WebKey1;
                        CurrentProfile.WebKey2 = item.WebKey2;
                        CurrentProfile.WebKey3 = item.WebKey3;
                        CurrentProfile.WebKey4 = item.WebKey4;
                        CurrentProfile.ActiveProfile = item.ActiveProfile;
                        CurrentProfile.AutoProfileEnable = item.AutoProfileEnable;
                        CurrentProfile.AutoProfileSelect = item.AutoProfileSelect;
                        break;
                    }
                }
            }

            // ClearField acts only on the form chosen in cbo_config, so the other forms' working
            // objects and boxes keep their values.
            ClearField();
            SummitList.Items.Clear();
            ProviderList.Items.Clear();
            ZeroList.Items.Clear();
            cbo_active.Items.Clear();
            // The two fixed entries go back at combo indexes 0 and 1, restoring the rule that a
            // profile's combo index is its list index + 2.
            cbo_active.Items.Add((string)Application.Current.FindResource("STR_None"));
            cbo_active.Items.Add((string)Application.Current.FindResource("STR_AutoProfile"));

            // Selecting fires cbo_active_SelectionChanged. For index 0 (empty list) or index 2
            // (the single kept profile at list index 0) that handler sets AutoProfileEnable to
            // false on every row.
            if (CurrentProfile == null)
                cbo_active.SelectedIndex = 0;
            else
            {
                SummitList.Items.Add(CurrentProfile);
                cbo_active.Items.Add(CurrentProfile.ProfileName);
                cbo_active.SelectedIndex = 2;
            }

            // Network fields return to DHCP on with all address controls blank, the same defaults
            // UserControl_Loaded uses when there is no stored network entry.
            chk_dhcp.IsChecked = true;
            ip_address.ClearIP();
            ip_mask.ClearIP();
            ip_gateway.ClearIP();
            ip_dns1.ClearIP();
            ip_dns2.ClearIP();
            ip_wins1.ClearIP();
            ip_wins2.ClearIP();
        }

        /// <summary>
        /// Reloads SummitList and cbo_active from CYVATRAHelper.GetSyncScuProfile.
        /// Dispatcher.Invoke runs the work synchronously on the page's UI thread, so any thread can
        /// call this method. Other lists and the IP fields are not touched. Failures are logged and
        /// shown, not rethrown.
        /// </summary>
        public void SyncDeviceData()
        {
            this.Dispatcher.Invoke(
                new System.Action
                (
                    delegate
                    {
                        try
                        {
                            SummitList.Items.Clear();
                            cbo_active.Items.Clear();
                            cbo_active.Items.Add((string)Application.Current.FindResource("STR_None"));
                            cbo_active.Items.Add((string)Application.Current.FindResource("STR_AutoProfile"));

                            // Index counts the inactive profiles that come before an active one,
                            // which is that profile's list position when it is the first active
                            // one. Example: A inactive, then B active: A raises SyncIndex to 1, B
                            // sets Index = 1, and the combo selects 3, B's slot.
                            int Index = 0;
                            int SyncIndex = 0;
                            bool HasActive = false;
                            // If this returns null, the foreach throws and the catch block below
                            // logs and shows the message.
                            ScuProfileList SyncScuProfileData = CYVATRAHelper.GetSyncScuProfile();

                            foreach (ScuProfile item in SyncScuProfileData)
                            {
                                // Rows and combo entries are appended together, so each profile's
                                // combo index is its list index + 2.
                                SummitList.Items.Add(item);
                                cbo_active.Items.Add(item.ProfileName);

                                if (item.ActiveProfile)
                                {
                                    Index = SyncIndex;
                                    HasActive = true;
                                }
                                else
                                    SyncIndex++;
                            }

                            // With no profile flagged active, or no profiles at all, "None" is
                            // selected; otherwise the active profile's slot at Index + 2.
                            if (!HasActive)
                                cbo_active.SelectedIndex = 0;
                            else
                                cbo_active.SelectedIndex = Index + 2;

                            /*--- 記錄 Log ---*/
                            Logger.WriteToLogFile(CYVATRAHelper.LogFile, "WiFiPage update ok");
                        }
                        catch (Exception ex)
                        {
                            /*--- 記錄 Log ---*/
                            Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);

                            // The exception text is shown to the user after it is logged, and the
                            // lists keep whatever was filled before the failure.
                            MessageBox.Show(ex.Message,
                                (string)Application.Current.FindResource("STR_AppName"),
                                MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                    }
                )
            );
        }

        /// <summary>
        /// The sending text box drives btn_summit_advance: the button is disabled while the box is
        /// empty and enabled once it has text.
        /// </summary>
        private void txt_profile_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txt = (TextBox)sender;

            if (txt.Text.Length == 0) btn_summit_advance.IsEnabled = false;
            else btn_summit_advance.IsEnabled = true;
        }

        /// <summary>
        /// Same rule for btn_provider_advance: disabled while the name is empty.
        /// </summary>
        private void txt_provider_name_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txt = (TextBox)sender;

            if (txt.Text.Length == 0) btn_provider_advance.IsEnabled = false;
            else btn_provider_advance.IsEnabled = true;
        }

        /// <summary>
        /// Opens ProviderWindow on the working configuration and, on OK, copies the eight settings
        /// back into it. The name is not copied; it comes from txt_provider_name at Add or Update
        /// time. When a row is selected, CurrentConfig is that row, so accepting the dialog changes
        /// the row immediately.
        /// </summary>
        private void btn_advance2_Click(object sender, RoutedEventArgs e)
        {
            ProviderWindow window = new ProviderWindow();
            window.EditConfig = CurrentConfig;
            bool? dialog = window.ShowDialog();

            if (dialog.HasValue && dialog.Value)
            {
                WiFiConfig EditConfig = window.EditConfig;
                CurrentConfig.NetworkType = EditConfig.NetworkType;
                CurrentConfig.SecurityType = EditConfig.SecurityType;
                CurrentConfig.SecurityKey = EditConfig.SecurityKey;
                CurrentConfig.EncryptionType = EditConfig.EncryptionType;
                CurrentConfig.EAPType = EditConfig.EAPType;
                CurrentConfig.ValidateServer = EditConfig.ValidateServer;
                CurrentConfig.UserName = EditConfig.UserName;
                CurrentConfig.Password = EditConfig.Password;
            }
        }

        /// <summary>
        /// Makes the selected row itself the working configuration and shows its name. A selection
        /// of -1 after a removal or Add is ignored.
        /// </summary>
        private void ProviderList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListView list = (ListView)sender;

            if (list.SelectedIndex != -1)
            {
                CurrentConfig = (WiFiConfig)list.SelectedItem;
                txt_provider_name.Text = CurrentConfig.Name;
                btn_update3.IsEnabled = btn_del3.IsEnabled = true;
            }
        }

        /// <summary>
        /// Makes the selected row the working ZeroConfig, shows its name and enables the advance,
        /// update and delete buttons. A selection of -1 is ignored.
        /// </summary>
        private void ZeroList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListView list = (ListView)sender;

            if (list.SelectedIndex != -1)
            {
                CurrentMicrosoft = (ZeroConfig)list.SelectedItem;
                txt_zero_name.Text = CurrentMicrosoft.NetworkName;
                btn_zero_advance.IsEnabled = btn_update.IsEnabled = btn_del.IsEnabled = true;
            }
        }

        /// <summary>
        /// Opens ProviderWindow2 on the working ZeroConfig and copies the accepted settings back.
        /// As with the provider form, a selected row is edited directly, because CurrentMicrosoft
        /// refers to it.
        /// </summary>
        private void btn_zero_advance_Click(object sender, RoutedEventArgs e)
        {
            ProviderWindow2 window = new ProviderWindow2();
            window.EditConfig = CurrentMicrosoft;
            bool? dialog = window.ShowDialog();

            if (dialog.HasValue && dialog.Value)
            {
                ZeroConfig EditConfig = window.EditConfig;
                CurrentMicrosoft.NetworkType = EditConfig.NetworkType;
                CurrentMicrosoft.Automatically = EditConfig.Automatically;
                CurrentMicrosoft.Authentication = EditConfig.Authentication;
                CurrentMicrosoft.EncryptionType = EditConfig.EncryptionType;
                CurrentMicrosoft.KeyIndex = EditConfig.KeyIndex;
                CurrentMicrosoft.NetworkKey = EditConfig.NetworkKey;
                // The name comes from the text box, not from the dialog, so the working object
                // takes on whatever name is typed at that moment.
                CurrentMicrosoft.NetworkName = txt_zero_name.Text;
                CurrentMicrosoft.EAPType = EditConfig.EAPType;
                CurrentMicrosoft.Use8021x = EditConfig.Use8021x;
            }
        }

        /// <summary>
        /// btn_zero_advance is disabled while the network name is empty.
        /// </summary>
        private void txt_zero_name_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txt = (TextBox)sender;

            if (txt.Text.Length == 0) btn_zero_advance.IsEnabled = false;
            else btn_zero_advance.IsEnabled = true;
        }

        /// <summary>
        /// Keeps every profile's AutoProfileEnable in line with cbo_active: true on all rows for
        /// "Auto" (index 1), false on all rows for "None" or a named profile. Refresh redraws
        /// SummitList so the rows show the new flag values. A selection of -1 leaves the flags
        /// alone.
        /// </summary>
        private void cbo_active_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cbo = (ComboBox)sender;

            if (cbo.SelectedIndex != -1)
            {
                if (cbo.SelectedIndex == 1 && SummitList.Items.Count == 0)
                {
                    MessageBox.Show((string)Application.Current.FindResource("MSG_AutoListEmpty"),
                        (string)Application.Current.FindResource("STR_AppName"),
                        MessageBoxButton.OK, MessageBoxImage.Hand);
                    // Choosing "Auto" with no profiles is refused. Setting index 0 runs this
                    // handler again, which finds no rows to change, and the return stops the first
                    // call.
                    cbo.SelectedIndex = 0;
                    return;
                }
                else if (cbo.SelectedIndex == 1 && SummitList.Items.Count != 0)
                {
                    foreach (ScuProfile item in SummitList.Items)
                        item.AutoProfileEnable = true;

                    SummitList.Items.Refresh();
                }
                else
                {
                    foreach (ScuProfile item in SummitList.Items)
                        item.AutoProfileEnable = false;

                    SummitList.Items.Refresh();
                }
            }
        }

        /// <summary>
        /// Handles a check box inside a SummitList row, whose DataContext is that row's ScuProfile.
        /// It selects the row with the same profile name, and SummitList_SelectionChanged then
        /// loads that row into the boxes.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox chk = sender as CheckBox;

            if (chk != null)
            {
                ScuProfile selectItem = chk.DataContext as ScuProfile;
                // Example: rows A, B, C and C's box checked: the scan stops with index_0 = 2 and
                // row 2 is selected. With unique names this is the clicked row.
                int index_0 = 0;

                foreach (ScuProfile item in SummitList.Items)
                {
                    if (string.Compare(item.ProfileName, selectItem.ProfileName) == 0)
                        break;

                    index_0++;
                }
                SummitList.SelectedIndex = index_0;
            }
        }

        /// <summary>
        /// Fetches the description and the four collections, then builds the page for the device
        /// model. TalvaVel_9200 offers the ZeroConfig and profile forms, TalvaVel_CP55 offers one
        /// form chosen by OS type, and TalvaVel_CP60 or TalvaVel_9700 offer only the profile form.
        /// For any other model cbo_config stays empty. It then fills the IP fields. Any exception
        /// is logged and shown, and loading stops at that point.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                description = CYVATRAHelper.GetDescribe();
                ScuProfileData = CYVATRAHelper.GetScuProfile();
                ZeroConfigData = CYVATRAHelper.GetZeroConfig();
                WiFiConfigData = CYVATRAHelper.GetWiFiConfig();
                NetworkData = CYVATRAHelper.GetNetwork();

                // Cleared first so that cbo_config holds only the entries offered for this model.
                cbo_config.Items.Clear();

                if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9200)
                {
                    cbo_active.Items.Add((string)Application.Current.FindResource("STR_None"));
                    cbo_active.Items.Add((string)Application.Current.FindResource("STR_AutoProfile"));

                    CurrentMicrosoft = new ZeroConfig();
                    CurrentProfile = new ScuProfile();

                    // AutoProfileIndex ends as 0 (no flags), 1 (an active profile) or 2 (an
                    // auto-enabled profile), whichever matching profile came last. SyncIndex
                    // starts at 1 and the result adds 1, which gives list index + 2. Example: A
                    // plain, then B active: A raises SyncIndex to 2, B sets Index = 2, and the
                    // combo selects 3, B's slot.
                    int Index = 0;
                    int SyncIndex = 1;
                    int AutoProfileIndex = 0;

                    if (ScuProfileData != null && ScuProfileData.Count != 0)
                    {
                        foreach (ScuProfile item in ScuProfileData)
                        {
                            SummitList.Items.Add(item);
                            cbo_active.Items.Add(item.ProfileName);

                            if (item.AutoProfileEnable)
                                AutoProfileIndex = 2;
                            else if (item.ActiveProfile)
                            {
                                AutoProfileIndex = 1;
                                Index = SyncIndex;
                            }
                            else
                                SyncIndex++;
                        }
                    }

                    // Selecting fires cbo_active_SelectionChanged, which rewrites
                    // AutoProfileEnable on every loaded row: true when index 1 is chosen and false
                    // otherwise.
                    switch (AutoProfileIndex)
                    {
                        case 0:
                            cbo_active.SelectedIndex = 0;
                            break;
                        case 1:
                            cbo_active.SelectedIndex = Index + 1;
                            break;
                        case 2:
                            cbo_active.SelectedIndex = 1;
                            break;
                    }

                    // Only entries 0 and 2 are added, so position 1 in cbo_config is the profile
                    // form.
                    cbo_config.Items.Add(items[0]);
                    cbo_config.Items.Add(items[2]);

                    if (ZeroConfigData != null)
                        foreach (ZeroConfig item in ZeroConfigData) ZeroList.Items.Add(item);

                    // WiFiConfigType.Microsoft selects position 0; any other stored type selects
                    // position 1, the profile form. Either selection fires
                    // cbo_config_SelectionChanged, which shows the panel and notifies
                    // EventDelegate.
                    if (description.WiFiType == (int)WiFiConfigType.Microsoft)
                    {
                        cbo_config.SelectedIndex = 0;
                    }
                    else cbo_config.SelectedIndex = 1;
                }
                else if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_CP55)
                {
                    // CE31_Others gets only the ZeroConfig form. Every other OS type gets only the
                    // WiFiConfig form, whose entry is items[1]. Only the working object for the
                    // offered form is created.
                    if (description.DeviceOSType == (int)Device_OS.CE31_Others)
                    {
                        CurrentMicrosoft = new ZeroConfig();
                        if (ZeroConfigData != null)
                            foreach (ZeroConfig item in ZeroConfigData) ZeroList.Items.Add(item);

                        cbo_config.Items.Add(items[0]);
                        cbo_config.SelectedIndex = 0;
                    }
                    else
                    {
                        CurrentConfig = new WiFiConfig();
                        if (WiFiConfigData != null)
                            foreach (WiFiConfig item in WiFiConfigData) ProviderList.Items.Add(item);

                        cbo_config.Items.Add(items[1]);
                        cbo_config.SelectedIndex = 0;
                    }
                }
                else if (CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_CP60 || CYVATRAHelper.GetModelID() == DeviceModel.TalvaVel_9700)
                {
                    // Same combo setup and selection rule as the TalvaVel_9200 branch, but only
                    // the profile form is offered and only CurrentProfile is created.
                    int Index = 0;
                    int SyncIndex = 1;
                    int AutoProfileIndex = 0;

                    cbo_active.Items.Add((string)Application.Current.FindResource("STR_None"));
                    cbo_active.Items.Add((string)Application.Current.FindResource("STR_AutoProfile"));

                    CurrentProfile = new ScuProfile();

                    if (ScuProfileData != null && ScuProfileData.Count != 0)
                    {
                        foreach (ScuProfile item in ScuProfileData)
                        {
                            SummitList.Items.Add(item);
                            cbo_active.Items.Add(item.ProfileName);

                            if (item.AutoProfileEnable)
                                AutoProfileIndex = 2;
                            else if (item.ActiveProfile)
                            {
                                AutoProfileIndex = 1;
                                Index = SyncIndex;
                            }
                            else
                                SyncIndex++;
                        }
                    }

                    switch (AutoProfileIndex)
                    {
                        case 0:
                            cbo_active.SelectedIndex = 0;
                            break;
                        case 1:
                            cbo_active.SelectedIndex = Index + 1;
                            break;
                        case 2:
                            cbo_active.SelectedIndex = 1;
                            break;
                    }

                    cbo_config.Items.Add(items[2]);
                    cbo_config.SelectedIndex = 0;
                }

                // Only the first stored network entry is shown. A null NetworkData throws here and
                // ends up in the catch block.
                if (NetworkData.Count != 0)
                {
                    Network profile = NetworkData[0];
                    chk_dhcp.IsChecked = profile.DHCP;
                    ip_address.setIP(profile.IPAddress);
                    ip_mask.setIP(profile.Mask);
                    ip_gateway.setIP(profile.Gateway);
                    ip_dns1.setIP(profile.DNS1);
                    ip_dns2.setIP(profile.DNS2);
                    ip_wins1.setIP(profile.WINS1);
                    ip_wins2.setIP(profile.WINS2);
                }
                else
                {
                    // No stored entry means DHCP on with all address controls blank.
                    chk_dhcp.IsChecked = true;
                    ip_address.ClearIP();
                    ip_mask.ClearIP();
                    ip_gateway.ClearIP();
                    ip_dns1.ClearIP();
                    ip_dns2.ClearIP();
                    ip_wins1.ClearIP();
                    ip_wins2.ClearIP();
                }
            }
            catch (Exception ex)
            {
                /*--- 記錄 Log ---*/
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);

                // The message is shown after logging. Controls filled before the failure keep
                // their content.
                MessageBox.Show(ex.Message,
                    (string)Application.Current.FindResource("STR_AppName"),
                    MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }
}

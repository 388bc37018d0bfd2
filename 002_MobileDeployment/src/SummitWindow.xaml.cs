/*
 * A modal dialog for editing one wireless profile (ScuProfile). EditData's setter loads a profile
 * into the text box and combo boxes, and its getter copies the controls back into the same object.
 * The selection-changed handlers keep the encryption list and the WEP and credential buttons
 * consistent with the chosen WPA and authentication options. Those two buttons open child dialogs
 * whose results are written straight into the shared profile. Save checks the keys, the passphrase
 * and the option combination before closing with a true DialogResult.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MobileDeployment
{
	/// <summary>
	/// SummitWindow.xaml 的互動邏輯
	/// </summary>
	public partial class SummitWindow : Window
    {
        /// <summary>
        /// Error IDs that ShowErrorMessage maps to message resources; the six combination codes
        /// each mark one disallowed mix of WPA, encryption and authentication.
        /// </summary>
        const int Error_Combination1 = 14001;
        const int Error_Combination2 = 14002;
        const int Error_Combination3 = 14003;
        const int Error_Combination4 = 14004;
        const int Error_Combination5 = 14005;
		const int Error_Combination6 = 14006;
		const int Error_WebKeyEmpty = 14007;
		const int Error_WebKeyInvald = 14008;
		const int Error_PassphraseInvald = 14009;

		/// <summary>
		/// The profile object being edited. EditData must set it before any button or getter uses
		/// it, because every handler dereferences it without a null check.
		/// </summary>
		private ScuProfile editing;

        public SummitWindow()
        {
            this.InitializeComponent();        			
        }

		/// <summary>
		/// The getter writes the current control state into the held profile and returns that same
		/// instance, not a copy.
		/// </summary>
		public ScuProfile EditData
		{
			get 
			{
				editing.ClientName = txt_profile.Text;
				editing.Power = cbo_power.SelectedIndex;
				editing.PowerSave = cbo_powersaving.SelectedIndex;
				editing.RadioMode = cbo_radio.SelectedIndex;
				editing.Auth = cbo_auth.SelectedIndex;
				editing.WPA = cbo_wpa.SelectedIndex;
				// Encryption is read from the selected item's value rather than its position,
				// because the list's contents change with the WPA choice.
				editing.Encrytion = (int)cbo_encrytion.SelectedValue;
				editing.Authentication = cbo_authentication.SelectedIndex;
				return editing; 
			}
			set 
			{
				editing = value;
				// An empty or null name leaves whatever text the box already holds.
				if (!String.IsNullOrEmpty(editing.ClientName))
				{
					txt_profile.Text = editing.ClientName;
				}
				cbo_power.SelectedIndex = editing.Power;
				cbo_powersaving.SelectedIndex = editing.PowerSave;
				cbo_radio.SelectedIndex = editing.RadioMode;
				cbo_auth.SelectedIndex = editing.Auth;
				cbo_wpa.SelectedIndex = editing.WPA;
				cbo_encrytion.SelectedIndex = editing.Encrytion;
				cbo_authentication.SelectedIndex = editing.Authentication;
			}
		}

        /// <summary>
        /// Validates the profile and closes the dialog only if every check passes; each failure
        /// shows its message and keeps the dialog open.
        /// </summary>
        private void btn_save_Click(object sender, RoutedEventArgs e)
        {
			int EncryMode = (int)cbo_encrytion.SelectedValue;
			switch(EncryMode)
			{
				// WEP and CKIP only require the key slot chosen as TxKey to be filled. A TxKey
				// outside 1–4 passes without any key check.
				case (int)ODIN.ClientIni.ModeIni.Encrytion_WEP:
				case (int)ODIN.ClientIni.ModeIni.Encrytion_CKIP:
					switch (editing.TxKey)
					{
						case 1:
							if (String.IsNullOrEmpty(editing.WebKey1))
							{
								ShowErrorMessage(Error_WebKeyEmpty); 
								return;
							}
							break;
						case 2:
							if (String.IsNullOrEmpty(editing.WebKey2))
							{
								ShowErrorMessage(Error_WebKeyEmpty); 
								return;
							}
							break;
						case 3:
							if (String.IsNullOrEmpty(editing.WebKey3))
							{
								ShowErrorMessage(Error_WebKeyEmpty); 
								return;
							}
							break;
						case 4:
							if (String.IsNullOrEmpty(editing.WebKey4))
							{
								ShowErrorMessage(Error_WebKeyEmpty); 
								return;
							}
							break;
					}
					break;
				default:					
					// Each flag is true when its combo box is on anything other than its first
					// entry.
					bool chkWPA = false;
					bool chkEncry = false;
					bool chkAuth = false;
					if (cbo_wpa.SelectedIndex != 0)
					{
						chkWPA = true;
					}
					if (cbo_encrytion.SelectedIndex != 0)
					{
						// The passphrase must be 8 to 63 characters. It is checked before the
						// combination rules, so a bad passphrase is reported first.
						if(String.IsNullOrEmpty(editing.PassPhrase))
						{
							ShowErrorMessage(Error_PassphraseInvald); 
							return;
						}
						else
						{
							if (editing.PassPhrase.Length < 8 || editing.PassPhrase.Length > 63)
							{
								ShowErrorMessage(Error_PassphraseInvald); 
								return;
							}
						}
						chkEncry = true;
					}
					if (cbo_authentication.SelectedIndex != 0)
					{
						chkAuth = true;
					}
					// Taken together, the six checks reject every mix except all three flags set
					// or none set. For example, WPA set with encryption set and authentication off
					// fails check 2, while WPA off with all three off passes.
					if (chkWPA && !chkEncry && !chkAuth) { ShowErrorMessage(Error_Combination1); return; }
					if (chkWPA)
					{ 
						if (chkEncry && !chkAuth) { ShowErrorMessage(Error_Combination2); return; }
					}
					if (chkWPA && !chkEncry)
					{
						if (chkAuth) { ShowErrorMessage(Error_Combination3); return; }
					}
					if (!chkWPA)
					{
						if (chkEncry && !chkAuth) { ShowErrorMessage(Error_Combination4); return; }
					}
					if (!chkWPA)
					{
						if (chkEncry)
						{
							if (chkAuth) { ShowErrorMessage(Error_Combination5); return; }
						}
					}
					if (!chkWPA && !chkEncry )
					{
						if (chkAuth) { ShowErrorMessage(Error_Combination6); return; }
					}
					break;
			}

			// Setting DialogResult to true tells the caller's ShowDialog that the edit was
			// accepted.
			DialogResult = true;
			this.Close();
        }

        /// <summary>
        /// Opens the credential dialog with the current authentication choice and profile. On OK,
        /// only the credential and passphrase fields are copied back into the edited profile.
        /// </summary>
        private void btn_credential_Click(object sender, RoutedEventArgs e)
        {
            CredentialWindow CredentialWindow = new CredentialWindow();
			CredentialWindow.Owner = this;
			CredentialWindow.SetData(cbo_authentication.SelectedIndex, editing);
			Nullable<bool> result = CredentialWindow.ShowDialog();
			if (result.HasValue && result.Value)
			{
				ScuProfile data = CredentialWindow.GetData();
				editing.UserName = data.UserName;
				editing.Password = data.Password;
				editing.PacFileName = data.PacFileName;
				editing.PacPassword = data.PacPassword;
				editing.UserCert = data.UserCert;
				editing.CertLocation = data.CertLocation;
				editing.CaCert = data.CaCert;
				editing.PassPhrase = data.PassPhrase;
			}
        }

        private void cbo_authentication_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox Current = (ComboBox)sender;
            // An index of 0 or -1 means no authentication, so credentials are disabled and the WEP
            // key button follows the encryption choice instead.
            if (Current.SelectedIndex <= 0)
            {
                btn_credential.IsEnabled = false;
				// This compares the encryption list's position, not its selected value, with the
				// WEP and CKIP mode numbers.
				if (cbo_encrytion.SelectedIndex == (int)ODIN.ClientIni.ModeIni.Encrytion_WEP ||
					cbo_encrytion.SelectedIndex == (int)ODIN.ClientIni.ModeIni.Encrytion_CKIP)
				{
					btn_wep.IsEnabled = true;
				}
				else
				{
					btn_wep.IsEnabled = false;
				}
            }
            else
            {
                btn_credential.IsEnabled = true;
				btn_wep.IsEnabled = false;
            }            
            
        }

		/// <summary>
		/// Opens the WEP key dialog. On OK, the transmit key index and all four keys are copied
		/// into the edited profile.
		/// </summary>
		private void btn_wep_Click(object sender, RoutedEventArgs e)
		{
			WEPKeyWindow WEPKeyWindow = new WEPKeyWindow();
			WEPKeyWindow.Owner = this;
			WEPKeyWindow.SetData(editing);
			Nullable<bool> result = WEPKeyWindow.ShowDialog();
			if (result.HasValue && result.Value)
			{
				ScuProfile data = WEPKeyWindow.GetData();
				editing.TxKey = data.TxKey;
				editing.WebKey1 = data.WebKey1;
				editing.WebKey2 = data.WebKey2;
				editing.WebKey3 = data.WebKey3;
				editing.WebKey4 = data.WebKey4;
			}
		}

        private void cbo_encrytion_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox Current = (ComboBox)sender;
            // Clearing the list in cbo_wpa_SelectionChanged raises this event with no selection,
            // which is why a null value is ignored here.
            if (Current.SelectedValue != null)
            {
                int EncryMode =(int) Current.SelectedValue;
                switch (EncryMode)
                {
                    case (int)ODIN.ClientIni.ModeIni.Encrytion_WEP:
					case (int)ODIN.ClientIni.ModeIni.Encrytion_CKIP:                    
                        btn_wep.IsEnabled = true;
                        break;
                    default:
                        btn_wep.IsEnabled = false;
                        break;
                }
            }            
        }

		/// <summary>
		/// Entry type for the encryption list, pairing a localized display name with the encryption
		/// mode number.
		/// </summary>
		class CustomItem
		{
		    public string Name	{ get; set; }
		    public int Index   { get; set; }
		}

		/// <summary>
		/// Rebuilds the encryption options whenever the WPA choice changes, always resetting the
		/// selection to the first entry, None.
		/// </summary>
		private void cbo_wpa_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			ComboBox Current = (ComboBox)sender;
			switch (Current.SelectedIndex)
			{
				// Only the first WPA entry offers WEP and CKIP, as five options in total.
				case 0:
					cbo_encrytion.Items.Clear();
					cbo_encrytion.Items.Add(new CustomItem() { Name = (string)Application.Current.FindResource("STR_None"), Index = (int)ODIN.ClientIni.ModeIni.Encrytion_None});
					cbo_encrytion.Items.Add(new CustomItem() { Name = (string)Application.Current.FindResource("STR_TKIP"), Index = (int)ODIN.ClientIni.ModeIni.Encrytion_TKIP});
					cbo_encrytion.Items.Add(new CustomItem() { Name = (string)Application.Current.FindResource("STR_AES_CCMP"), Index = (int)ODIN.ClientIni.ModeIni.Encrytion_CCMP});
					cbo_encrytion.Items.Add(new CustomItem() { Name = (string)Application.Current.FindResource("STR_WEP"), Index = (int)ODIN.ClientIni.ModeIni.Encrytion_WEP});
					cbo_encrytion.Items.Add(new CustomItem() { Name = (string)Application.Current.FindResource("STR_CKIP"), Index = (int)ODIN.ClientIni.ModeIni.Encrytion_CKIP});
					cbo_encrytion.SelectedIndex = 0;
					break;
				// Entries 1 and 2 get only None, TKIP and AES-CCMP. Any other index, such as -1,
				// leaves the list as it was.
				case 1:
				case 2:
					cbo_encrytion.Items.Clear();
					cbo_encrytion.Items.Add(new CustomItem() { Name = (string)Application.Current.FindResource("STR_None"), Index = (int)ODIN.ClientIni.ModeIni.Encrytion_None});
					cbo_encrytion.Items.Add(new CustomItem() { Name = (string)Application.Current.FindResource("STR_TKIP"), Index = (int)ODIN.ClientIni.ModeIni.Encrytion_TKIP});
					cbo_encrytion.Items.Add(new CustomItem() { Name = (string)Application.Current.FindResource("STR_AES_CCMP"), Index = (int)ODIN.ClientIni.ModeIni.Encrytion_CCMP});					
					cbo_encrytion.SelectedIndex = 0;
					break;
			}
		}

		/// <summary>
		/// Looks up the localized text for the ID and shows it in an error box owned by this
		/// window. An unrecognized ID shows an empty message.
		/// </summary>
		private void ShowErrorMessage(int ShowID)
		{
			string messageBoxText = string.Empty;
			switch (ShowID)
			{
				case Error_Combination1:
					messageBoxText = (string)Application.Current.FindResource("MSG_SummitCheck1");
					break;
				case Error_Combination2:
					messageBoxText = (string)Application.Current.FindResource("MSG_SummitCheck2");
					break;
				case Error_Combination3:
					messageBoxText = (string)Application.Current.FindResource("MSG_SummitCheck3");
					break;
				case Error_Combination4:
					messageBoxText = (string)Application.Current.FindResource("MSG_SummitCheck4");
					break;
				case Error_Combination5:
					messageBoxText = (string)Application.Current.FindResource("MSG_SummitCheck5");
					break;
				case Error_Combination6:
					messageBoxText = (string)Application.Current.FindResource("MSG_SummitCheck6");
					break;
                case Error_WebKeyEmpty:
                    messageBoxText = (string)Application.Current.FindResource("MSG_EmptyKey");
                    break;
                case Error_WebKeyInvald:
                    messageBoxText = (string)Application.Current.FindResource("MSG_InvaldKey");
                    break;
				case Error_PassphraseInvald:
					messageBoxText = (string)Application.Current.FindResource("MSG_PassphrasError");
					break;

			}
			MessageBox.Show(this, messageBoxText, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
		}
    }
}

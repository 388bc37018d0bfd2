/*
 * A WPF dialog that edits the credential fields of one ScuProfile for one of eight authentication
 * types. The caller first calls SetData with a 1-based type number and an existing profile. That
 * records the type in _Type, shows only the Area panels that type uses, and fills the controls. On
 * save, btn_save_Click checks only a PSK passphrase before closing with DialogResult true. GetData
 * then reads the controls back into a new ScuProfile according to _Type. The checkbox handlers
 * keep chk_store and txt_cart enabled in step with chk_validate, which matters because
 * CertLocation is derived from those two checkboxes.
 */
using System.Windows;

namespace MobileDeployment
{
    /// <summary>
    /// CredentialWindow.xaml 的互動邏輯
    /// </summary>
    public partial class CredentialWindow : Window
    {
        /// <summary>
        /// Enum values run from 0 to 7, but SetData matches each one as value + 1, so LEAP arrives
        /// as 1 and PSK as 8. An input of 0, or any value above 8, matches no case there.
        /// </summary>
        public enum DisplayType
        {
            LEAP,           //0
            EAP_FAST,       //1
            PEAP_MSCHAP,    //2
            PEAP_GTC,       //3
            EAP_TLS,        //4
            EAP_TTLS,       //5
            PEAP_TLS,       //6
            PSK             //7
        }
        public CredentialWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Written only by SetData and read by btn_save_Click and GetData. Until SetData matches an
        /// input, this holds the enum default LEAP (0), so GetData would read only the user name
        /// and password and saving would skip every check.
        /// </summary>
        private DisplayType _Type;

        /// <summary>
        /// Only the PSK type is validated; every other type closes the dialog with DialogResult
        /// true whatever the fields contain. Setting DialogResult is only allowed on a window
        /// opened with ShowDialog, so this handler assumes a modal dialog.
        /// </summary>
        private void btn_save_Click(object sender, RoutedEventArgs e)
        {
            switch (_Type)
            {
                case DisplayType.PSK:
                    // The passphrase is read from the same control that SetData fills and GetData
                    // copies into PassPhrase.
                    string buff = password_passphrase.Text;

                    // A null or empty passphrase shows an error and returns before DialogResult is
                    // set, so the dialog stays open for correction.
                    if (string.IsNullOrEmpty(buff) == true)
                    {
                        // The message body and caption come from application resources by key.
                        // FindResource throws if a key is missing, and the as-string cast yields
                        // null if the resource is not a string.
                        MessageBox.Show(this, Application.Current.FindResource("MSG_PassphrasError") as string, Application.Current.FindResource("STR_AppName") as string, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    else if (buff.Length < 8 || buff.Length > 63)
                    {
                        // The length must be between 8 and 63 inclusive. A 7-character passphrase
                        // is rejected, 8 and 63 are accepted, and 64 is rejected. Both failures
                        // reuse the same message resource, so the user sees no difference between
                        // empty and wrong length.
                        MessageBox.Show(this, Application.Current.FindResource("MSG_PassphrasError") as string, Application.Current.FindResource("STR_AppName") as string, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }

                    break;

                default:
                    break;
            }

            // Reached for every non-PSK type and for a PSK passphrase that passed both checks. The
            // caller can then read the edited values through GetData.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Builds a fresh ScuProfile rather than updating the one passed to SetData. Only the
        /// fields that belong to _Type are assigned; every other field keeps whatever the new
        /// ScuProfile starts with. So data from EditData outside the current type, such as a PSK
        /// passphrase when editing LEAP, is not carried into the result.
        /// </summary>
        public ScuProfile GetData()
        {
            ScuProfile NewData = new ScuProfile();

            switch (_Type)
            {
                case DisplayType.LEAP:
                    // LEAP carries only a user name and password, matching the two panels SetData
                    // shows for it.
                    NewData.UserName = this.txt_user.Text;
                    NewData.Password = this.password_user.Text;
                    break;

                case DisplayType.EAP_FAST:
                    NewData.UserName = this.txt_user.Text;
                    NewData.Password = this.password_user.Text;
                    // EAP_FAST adds the PAC file name and PAC password to the user credentials.
                    // These come from the controls shown only for this type.
                    NewData.PacFileName = this.txt_pac_filename.Text;
                    NewData.PacPassword = this.password_pac.Text;
                    break;

                case DisplayType.PEAP_MSCHAP:
                    NewData.UserName = this.txt_user.Text;
                    NewData.Password = this.password_user.Text;

                    // CertLocation is derived from the two checkboxes. Validate plus store gives
                    // 2; validate alone gives 1 and copies the CA text; anything else gives 0. For
                    // example, store checked with validate unchecked yields 0. IsChecked is a
                    // nullable bool, so comparing with true treats an indeterminate state as
                    // unchecked.
                    if (this.chk_validate.IsChecked == true && this.chk_store.IsChecked == true)
                    {
                        NewData.CertLocation = 2;
                    }
                    else if (this.chk_validate.IsChecked == true)
                    {
                        NewData.CertLocation = 1;
                        // The CA text is copied only for CertLocation 1, so text left in txt_cart
                        // is dropped for locations 0 and 2.
                        NewData.CaCert = this.txt_cart.Text;
                    }
                    else
                    {
                        NewData.CertLocation = 0;
                    }

                    break;

                case DisplayType.PEAP_GTC:
                    // PEAP_GTC reads the same fields and derives CertLocation the same way as
                    // PEAP_MSCHAP.
                    NewData.UserName = this.txt_user.Text;
                    NewData.Password = this.password_user.Text;

                    if (this.chk_validate.IsChecked == true && this.chk_store.IsChecked == true)
                    {
                        NewData.CertLocation = 2;
                    }
                    else if (this.chk_validate.IsChecked == true)
                    {
                        NewData.CertLocation = 1;
                        NewData.CaCert = this.txt_cart.Text;
                    }
                    else
                    {
                        NewData.CertLocation = 0;
                    }
                    break;

                // EAP_TLS and PEAP_TLS share one branch: a user certificate replaces the password,
                // and certificate validation follows the same 0/1/2 rule.
                case DisplayType.EAP_TLS:
                case DisplayType.PEAP_TLS:
                    NewData.UserName = this.txt_user.Text;
                    // No Password is assigned for these types, so the result's Password stays at
                    // its initial value even if password_user holds text from an earlier SetData
                    // call.
                    NewData.UserCert = this.txt_usercert.Text;

                    if (this.chk_validate.IsChecked == true && this.chk_store.IsChecked == true)
                    {
                        NewData.CertLocation = 2;
                    }
                    else if (this.chk_validate.IsChecked == true)
                    {
                        NewData.CertLocation = 1;
                        NewData.CaCert = this.txt_cart.Text;
                    }
                    else
                    {
                        NewData.CertLocation = 0;
                    }
                    break;

                case DisplayType.EAP_TTLS:
                    // EAP_TTLS uses a user name and password plus the same CA validation rule as
                    // the PEAP types.
                    NewData.UserName = this.txt_user.Text;
                    NewData.Password = this.password_user.Text;

                    if (this.chk_validate.IsChecked == true && this.chk_store.IsChecked == true)
                    {
                        NewData.CertLocation = 2;
                    }
                    else if (this.chk_validate.IsChecked == true)
                    {
                        NewData.CertLocation = 1;
                        NewData.CaCert = this.txt_cart.Text;
                    }
                    else
                    {
                        NewData.CertLocation = 0;
                    }
                    break;

                case DisplayType.PSK:
                    // PSK fills only PassPhrase. No user name or certificate fields are set for
                    // it.
                    NewData.PassPhrase = this.password_passphrase.Text;
                    break;

                default:
                    break;
            }
            return NewData;
        }

        /// <summary>
        /// input is the 1-based type number, which is DisplayType plus 1. Each matched case sets
        /// _Type and all seven Area panels, so a later call fully replaces the layout of an earlier
        /// one. It then copies EditData into the controls, turning null or empty strings into
        /// string.Empty. EditData is dereferenced in every matched case, so it must not be null. An
        /// unmatched input changes nothing, leaving _Type and the panels as they were.
        /// </summary>
        public void SetData(int input, ScuProfile EditData)
        {
            switch (input)
            {
                // Visible panels by type: LEAP shows Area1 and Area2; EAP_FAST shows Area1 to
                // Area4; PEAP_MSCHAP, PEAP_GTC and EAP_TTLS show Area1, Area2 and Area6; EAP_TLS
                // and PEAP_TLS show Area1, Area5 and Area6; PSK shows only Area7.
                case (int)DisplayType.LEAP + 1:
                    this._Type = DisplayType.LEAP;
                    this.Area1.Visibility = System.Windows.Visibility.Visible;
                    this.Area2.Visibility = System.Windows.Visibility.Visible;
                    this.Area3.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area4.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area5.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area6.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area7.Visibility = System.Windows.Visibility.Collapsed;
                    // This pattern maps a null or empty profile value to an empty string, so a
                    // control never keeps text left over from an earlier call.
                    if (!string.IsNullOrEmpty(EditData.UserName))
                    {
                        this.txt_user.Text = EditData.UserName;
                    }
                    else
                    {
                        this.txt_user.Text = string.Empty;
                    }

                    if (!string.IsNullOrEmpty(EditData.Password))
                    {
                        this.password_user.Text = EditData.Password;
                    }
                    else
                    {
                        this.password_user.Text = string.Empty;
                    }
                    break;

                // EAP_FAST is the only type that shows Area3 and Area4 and fills the PAC file name
                // and PAC password controls.
                case (int)DisplayType.EAP_FAST + 1:
                    this._Type = DisplayType.EAP_FAST;
                    this.Area1.Visibility = System.Windows.Visibility.Visible;
                    this.Area2.Visibility = System.Windows.Visibility.Visible;
                    this.Area3.Visibility = System.Windows.Visibility.Visible;
                    this.Area4.Visibility = System.Windows.Visibility.Visible;
                    this.Area5.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area6.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area7.Visibility = System.Windows.Visibility.Collapsed;
                    if (!string.IsNullOrEmpty(EditData.UserName))
                    {
                        this.txt_user.Text = EditData.UserName;
                    }
                    else
                    {
                        this.txt_user.Text = string.Empty;
                    }
                    if (!string.IsNullOrEmpty(EditData.Password))
                    {
                        this.password_user.Text = EditData.Password;
                    }
                    else
                    {
                        this.password_user.Text = string.Empty;
                    }
                    if (!string.IsNullOrEmpty(EditData.PacFileName))
                    {
                        this.txt_pac_filename.Text = EditData.PacFileName;
                    }
                    else
                    {
                        this.txt_pac_filename.Text = string.Empty;
                    }
                    if (!string.IsNullOrEmpty(EditData.PacPassword))
                    {
                        this.password_pac.Text = EditData.PacPassword;
                    }
                    else
                    {
                        this.password_pac.Text = string.Empty;
                    }
                    break;

                case (int)DisplayType.PEAP_MSCHAP + 1:
                    this._Type = DisplayType.PEAP_MSCHAP;
                    this.Area1.Visibility = System.Windows.Visibility.Visible;
                    this.Area2.Visibility = System.Windows.Visibility.Visible;
                    this.Area3.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area4.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area5.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area6.Visibility = System.Windows.Visibility.Visible;
                    this.Area7.Visibility = System.Windows.Visibility.Collapsed;
                    if (!string.IsNullOrEmpty(EditData.UserName))
                    {
                        this.txt_user.Text = EditData.UserName;
                    }
                    else
                    {
                        this.txt_user.Text = string.Empty;
                    }
                    if (!string.IsNullOrEmpty(EditData.Password))
                    {
                        this.password_user.Text = EditData.Password;
                    }
                    else
                    {
                        this.password_user.Text = string.Empty;
                    }

                    // This maps CertLocation back onto the checkboxes, the inverse of GetData: 0
                    // clears both, 1 checks validate only and enables txt_cart, and 2 checks both
                    // and disables txt_cart. A value outside 0 to 2 matches no case, leaving the
                    // checkboxes and txt_cart as they were. chk_store.IsEnabled is never set here;
                    // only the checkbox handlers change it.
                    switch (EditData.CertLocation)
                    {
                        case 0:
                            this.txt_cart.IsEnabled = false;
                            this.chk_validate.IsChecked = false;
                            this.chk_store.IsChecked = false;
                            break;

                        case 1:
                            this.txt_cart.IsEnabled = true;
                            this.chk_validate.IsChecked = true;
                            this.chk_store.IsChecked = false;
                            break;

                        case 2:
                            this.txt_cart.IsEnabled = false;
                            this.chk_validate.IsChecked = true;
                            this.chk_store.IsChecked = true;
                            break;
                    }
                    // The CA text is filled regardless of CertLocation, so for 0 or 2 a stored
                    // value still appears in the disabled box.
                    if (!string.IsNullOrEmpty(EditData.CaCert))
                    {
                        this.txt_cart.Text = EditData.CaCert;
                    }
                    else
                    {
                        this.txt_cart.Text = string.Empty;
                    }
                    break;

                case (int)DisplayType.PEAP_GTC + 1:
                    // PEAP_GTC repeats the PEAP_MSCHAP setup exactly, differing only in the _Type
                    // it records.
                    this._Type = DisplayType.PEAP_GTC;
                    this.Area1.Visibility = System.Windows.Visibility.Visible;
                    this.Area2.Visibility = System.Windows.Visibility.Visible;
                    this.Area3.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area4.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area5.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area6.Visibility = System.Windows.Visibility.Visible;
                    this.Area7.Visibility = System.Windows.Visibility.Collapsed;
                    if (!string.IsNullOrEmpty(EditData.UserName))
                    {
                        this.txt_user.Text = EditData.UserName;
                    }
                    else
                    {
                        this.txt_user.Text = string.Empty;
                    }
                    if (!string.IsNullOrEmpty(EditData.Password))
                    {
                        this.password_user.Text = EditData.Password;
                    }
                    else
                    {
                        this.password_user.Text = string.Empty;
                    }

                    // This uses the same CertLocation mapping as the PEAP_MSCHAP case.
                    switch (EditData.CertLocation)
                    {
                        case 0:
                            this.txt_cart.IsEnabled = false;
                            this.chk_validate.IsChecked = false;
                            this.chk_store.IsChecked = false;
                            break;

                        case 1:
                            this.txt_cart.IsEnabled = true;
                            this.chk_validate.IsChecked = true;
                            this.chk_store.IsChecked = false;
                            break;

                        case 2:
                            this.txt_cart.IsEnabled = false;
                            this.chk_validate.IsChecked = true;
                            this.chk_store.IsChecked = true;
                            break;
                    }
                    if (!string.IsNullOrEmpty(EditData.CaCert))
                    {
                        this.txt_cart.Text = EditData.CaCert;
                    }
                    else
                    {
                        this.txt_cart.Text = string.Empty;
                    }
                    break;

                case (int)DisplayType.EAP_TLS + 1:
                    // EAP_TLS hides Area2 and shows Area5. It fills the user certificate instead
                    // of the password, and it never writes password_user.
                    this._Type = DisplayType.EAP_TLS;
                    this.Area1.Visibility = System.Windows.Visibility.Visible;
                    this.Area2.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area3.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area4.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area5.Visibility = System.Windows.Visibility.Visible;
                    this.Area6.Visibility = System.Windows.Visibility.Visible;
                    this.Area7.Visibility = System.Windows.Visibility.Collapsed;

                    if (!string.IsNullOrEmpty(EditData.UserName))
                    {
                        this.txt_user.Text = EditData.UserName;
                    }
                    else
                    {
                        this.txt_user.Text = string.Empty;
                    }
                    if (!string.IsNullOrEmpty(EditData.UserCert))
                    {
                        this.txt_usercert.Text = EditData.UserCert;
                    }
                    else
                    {
                        this.txt_usercert.Text = string.Empty;
                    }

                    // This uses the same CertLocation mapping as the other certificate-validating
                    // types.
                    switch (EditData.CertLocation)
                    {
                        case 0:
                            this.txt_cart.IsEnabled = false;
                            this.chk_validate.IsChecked = false;
                            this.chk_store.IsChecked = false;
                            break;

                        case 1:
                            this.txt_cart.IsEnabled = true;
                            this.chk_validate.IsChecked = true;
                            this.chk_store.IsChecked = false;
                            break;

                        case 2:
                            this.txt_cart.IsEnabled = false;
                            this.chk_validate.IsChecked = true;
                            this.chk_store.IsChecked = true;
                            break;
                    }
                    if (!string.IsNullOrEmpty(EditData.CaCert))
                    {
                        this.txt_cart.Text = EditData.CaCert;
                    }
                    else
                    {
                        this.txt_cart.Text = string.Empty;
                    }
                    break;

                case (int)DisplayType.EAP_TTLS + 1:
                    // EAP_TTLS uses the same layout and fields as the PEAP password types.
                    this._Type = DisplayType.EAP_TTLS;
                    this.Area1.Visibility = System.Windows.Visibility.Visible;
                    this.Area2.Visibility = System.Windows.Visibility.Visible;
                    this.Area3.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area4.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area5.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area6.Visibility = System.Windows.Visibility.Visible;
                    this.Area7.Visibility = System.Windows.Visibility.Collapsed;

                    if (!string.IsNullOrEmpty(EditData.UserName))
                    {
                        this.txt_user.Text = EditData.UserName;
                    }
                    else
                    {
                        this.txt_user.Text = string.Empty;
                    }

                    if (!string.IsNullOrEmpty(EditData.Password))
                    {
                        this.password_user.Text = EditData.Password;
                    }
                    else
                    {
                        this.password_user.Text = string.Empty;
                    }

                    switch (EditData.CertLocation)
                    {
                        case 0:
                            this.txt_cart.IsEnabled = false;
                            this.chk_validate.IsChecked = false;
                            this.chk_store.IsChecked = false;
                            break;

                        case 1:
                            this.txt_cart.IsEnabled = true;
                            this.chk_validate.IsChecked = true;
                            this.chk_store.IsChecked = false;
                            break;

                        case 2:
                            this.txt_cart.IsEnabled = false;
                            this.chk_validate.IsChecked = true;
                            this.chk_store.IsChecked = true;
                            break;
                    }
                    if (!string.IsNullOrEmpty(EditData.CaCert))
                    {
                        this.txt_cart.Text = EditData.CaCert;
                    }
                    else
                    {
                        this.txt_cart.Text = string.Empty;
                    }
                    break;

                case (int)DisplayType.PEAP_TLS + 1:
                    // PEAP_TLS is set up like EAP_TLS: user name, user certificate and CA
                    // validation, with no password.
                    this._Type = DisplayType.PEAP_TLS;
                    this.Area1.Visibility = System.Windows.Visibility.Visible;
                    this.Area2.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area3.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area4.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area5.Visibility = System.Windows.Visibility.Visible;
                    this.Area6.Visibility = System.Windows.Visibility.Visible;
                    this.Area7.Visibility = System.Windows.Visibility.Collapsed;

                    if (!string.IsNullOrEmpty(EditData.UserName))
                    {
                        this.txt_user.Text = EditData.UserName;
                    }
                    else
                    {
                        this.txt_user.Text = string.Empty;
                    }

                    if (!string.IsNullOrEmpty(EditData.UserCert))
                    {
                        this.txt_usercert.Text = EditData.UserCert;
                    }
                    else
                    {
                        this.txt_usercert.Text = string.Empty;
                    }

                    switch (EditData.CertLocation)
                    {
                        case 0:
                            this.txt_cart.IsEnabled = false;
                            this.chk_validate.IsChecked = false;
                            this.chk_store.IsChecked = false;
                            break;

                        case 1:
                            this.txt_cart.IsEnabled = true;
                            this.chk_validate.IsChecked = true;
                            this.chk_store.IsChecked = false;
                            break;

                        case 2:
                            this.txt_cart.IsEnabled = false;
                            this.chk_validate.IsChecked = true;
                            this.chk_store.IsChecked = true;
                            break;
                    }
                    if (!string.IsNullOrEmpty(EditData.CaCert))
                    {
                        this.txt_cart.Text = EditData.CaCert;
                    }
                    else
                    {
                        this.txt_cart.Text = string.Empty;
                    }
                    break;

                // PSK shows only Area7 and touches only the passphrase control. Fields for the
                // other types keep whatever an earlier call left in them.
                case (int)DisplayType.PSK + 1:
                    this._Type = DisplayType.PSK;
                    this.Area1.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area2.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area3.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area4.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area5.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area6.Visibility = System.Windows.Visibility.Collapsed;
                    this.Area7.Visibility = System.Windows.Visibility.Visible;

                    if (!string.IsNullOrEmpty(EditData.PassPhrase))
                    {
                        this.password_passphrase.Text = EditData.PassPhrase;
                    }
                    else
                    {
                        this.password_passphrase.Text = string.Empty;
                    }
                    break;
            }
        }

        /// <summary>
        /// Turning validation on enables both the store option and the CA text box. The chained
        /// assignment copies true into chk_store.IsEnabled.
        /// </summary>
        private void chk_validate_Checked(object sender, RoutedEventArgs e)
        {
            this.chk_store.IsEnabled = txt_cart.IsEnabled = true;
        }

        /// <summary>
        /// Turning validation off disables the store option and the CA text box. This matches
        /// GetData, which yields CertLocation 0 whenever validate is unchecked.
        /// </summary>
        private void chk_validate_Unchecked(object sender, RoutedEventArgs e)
        {
            this.chk_store.IsEnabled = txt_cart.IsEnabled = false;
        }

        private void chk_store_Checked(object sender, RoutedEventArgs e)
        {
            // With store checked, GetData produces CertLocation 2 and ignores txt_cart, so the CA
            // text box is locked.
            txt_cart.IsEnabled = false;
        }

        private void chk_store_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking store makes the CA text editable again, since CertLocation 1 copies
            // txt_cart into CaCert.
            this.txt_cart.IsEnabled = true;
        }
    }
}

using System.Windows;
using System.Windows.Controls;

namespace MobileDeployment
{
    /// <summary>
    /// The WEP (and CKIP) keys of a Summit profile: the transmit key (TxKey 1..4) and the four key
    /// values. SetData shows a profile's keys; GetData gives them back after OK.
    /// </summary>
    public partial class WEPKeyWindow : Window
    {
        private ScuProfile data = new ScuProfile();

        public WEPKeyWindow()
        {
            this.InitializeComponent();
        }

        private RadioButton[] TxKeys { get { return new[] { rdo_key1, rdo_key2, rdo_key3, rdo_key4 }; } }

        public void SetData(ScuProfile profile)
        {
            data.TxKey = profile.TxKey;
            txt_key1.Text = profile.WebKey1;
            txt_key2.Text = profile.WebKey2;
            txt_key3.Text = profile.WebKey3;
            txt_key4.Text = profile.WebKey4;
            TxKeys[(profile.TxKey >= 1 && profile.TxKey <= 4 ? profile.TxKey : 1) - 1].IsChecked = true;
        }

        public ScuProfile GetData()
        {
            return data;
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < 4; i++)
                if (TxKeys[i].IsChecked == true)
                    data.TxKey = i + 1;
            data.WebKey1 = txt_key1.Text;
            data.WebKey2 = txt_key2.Text;
            data.WebKey3 = txt_key3.Text;
            data.WebKey4 = txt_key4.Text;
            this.DialogResult = true;
        }
    }
}

/*
 * A dialog that builds a byte sequence from clicks on character buttons. Each button's name holds
 * the byte value in hex after its first three characters. The text box shows the chosen characters
 * while the list holds their bytes. The caller can preload bytes through EditData, set a cap
 * through LimitLength, and read the bytes back after save sets DialogResult to true.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ReaderConfig;

namespace MobileDeployment
{
    /// <summary>
    /// SymbolWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SymbolWindow : Window
    {
        /// <summary>
        /// Starts at 0, so until LimitLength is set every click is refused and the one-character
        /// message is shown.
        /// </summary>
        private int _limitation;
        private SymbolTable table = SymbolTable.getInstance();
        /// <summary>
        /// Selected byte values in click order. Zero bytes are never stored.
        /// </summary>
        private List<byte> CharList = new List<byte>();

        public SymbolWindow(string title)
        {
            InitializeComponent();
            this.Title = title;
        }

        /// <summary>
        /// 设置输入限制
        /// </summary>
        public int LimitLength
        {
            set
            {
                _limitation = value;
            }
        }

        /// <summary>
        /// 输入输出数据
        /// </summary>
        public byte[] EditData
        {
            set
            {
                CharList.Clear();
                if (value == null)
                {
                    this.txt_select.Text = string.Empty;
                    return;
                }
                // Zero bytes are dropped, so loading {0x41, 0x00, 0x42} stores two bytes. The
                // display text below is still built from the full array.
                foreach (var x in value)
                {
                    if (x!=0)
                    {
                        this.CharList.Add(x);
                    }
                }
                this.txt_select.Text = this.table.ConvertToDisplayString(value);
            }
            // ToArray returns a new array, so callers cannot change the list through it.
            get { return CharList.ToArray(); }
        }

        /// <summary>
        /// 字符点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            // A button named "btn41" gives "41", which becomes "0x41". Convert.ToInt32 with base
            // 16 accepts the prefix and yields 65.
            string xStr = string.Format("0x{0}",btn.Name.Substring(3));
            int data = Convert.ToInt32(xStr, 16);
            // The count is checked before adding, so clicks stop adding once the list reaches the
            // limit.
            if (this.CharList.Count < this._limitation)
            {
                this.CharList.Add((byte)data);
                string str = btn.Content as string;
                // Single-character labels are appended as they are. Longer labels are bracketed,
                // so "SP" shows as "[SP]".
                if (str.Length == 1)
                {
                    this.txt_select.Text += str;
                }
                else
                {
                    this.txt_select.Text += "[" + str + "]";
                }
            }
            else
            {
                switch (this._limitation)
                {
                    // Any limit other than 9, 10 or 16 falls through to the one-character message.
                    case 1:
                    default:
                        MessageBox.Show(this, Application.Current.FindResource("MSG_CharacterOneLimit") as string,
                            Application.Current.FindResource("STR_AppName") as string, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        break;
                    case 9:
                         MessageBox.Show(this, Application.Current.FindResource("MSG_CharacterNineLimit") as string,
                            Application.Current.FindResource("STR_AppName") as string, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        break;
                    case 10:
                        MessageBox.Show(this, Application.Current.FindResource("MSG_CharacterTenLimit") as string,
                            Application.Current.FindResource("STR_AppName") as string, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        break;
                    case 16:
                        MessageBox.Show(this, Application.Current.FindResource("MSG_CharacterSixteenLimit") as string,
                            Application.Current.FindResource("STR_AppName") as string, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        break;
                }
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_save_Click(object sender, RoutedEventArgs e)
        {
            // A true result tells the caller to read EditData.
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_reset_Click(object sender, RoutedEventArgs e)
        {
            // Clears the text and the bytes together so the display keeps matching the stored
            // bytes.
            this.txt_select.Text = string.Empty;
            this.CharList.Clear();
        }
    }
}

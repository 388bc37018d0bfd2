/*
 * Backs a WPF user control for the 2D barcode symbology settings: it loads reader symbology values
 * into check boxes and combo boxes, and copies them back into the reader definition on request.
 * All state comes through the Global instance: GetReader supplies the definition that loading and
 * saving act on, GetSyncReader supplies values read back from a device, and GetDescribe supplies
 * the ReaderID that picks the layout and the reset defaults. SetControlValue is the one path from
 * a ReaderSymbology to the controls, used by load, reset and sync, while SaveData is the only path
 * back, so reset and sync change just the controls until SaveData runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Symbology2DPage.xaml 的互動邏輯
    /// </summary>
    public partial class Symbology2DPage : UserControl
    {
        /// <summary>
        /// Fetched once per page instance; every method reads the reader definition, the
        /// description and the log file path through this one reference.
        /// </summary>
        private Global CYVATRAHelper = Global.getInstance();
        public Symbology2DPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// save control values into the reader definition
        /// </summary>
        /// <returns>true mean secced</returns>
        public bool SaveData()
        {
            // Any exception lands in the catch, for example IsChecked.Value on a check box whose
            // IsChecked is null; properties assigned before the throw keep their new values, so a
            // false result can leave the definition partly updated.
            try
            {
                ReaderDefinition define = CYVATRAHelper.GetReader();
                define.mSymbology.AzTechEnable = chk_aztec.IsChecked.Value;
                // SelectedIndex is stored as is, so a combo box with nothing selected writes -1
                // into the definition.
                define.mSymbology.AzTechInverse = cbo_aztec.SelectedIndex;
                define.mSymbology.MicroQREnable = chk_microqr.IsChecked.Value;
                define.mSymbology.QRCodeEnable = chk_qrcode.IsChecked.Value;
                define.mSymbology.QRCodeInverse = cbo_qrcode.SelectedIndex;
                define.mSymbology.MaxiCodeEnable = chk_maxicode.IsChecked.Value;
                define.mSymbology.PDF417Enable = chk_pdf417.IsChecked.Value;
                define.mSymbology.MicroPDF417Enable = chk_micropdf417.IsChecked.Value;
                define.mSymbology.Code128Emulation = chk_emulation.IsChecked.Value;
                define.mSymbology.DataMatrixEnable = chk_datamatrix.IsChecked.Value;
                define.mSymbology.DataMatrixInverse = cbo_matrix.SelectedIndex;
                define.mSymbology.DecodeMirrorImages = cbo_image.SelectedIndex;
                return true;
            }
            catch (Exception e)
            {
                // write to log
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, e.Message);

                MessageBox.Show(e.Message, Application.Current.FindResource("STR_AppName").ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }


        /// <summary>
        /// reset
        /// </summary>
        public void ResetData()
        {
            // A new ReaderSymbology built for the current ReaderID supplies the default values;
            // the stored reader definition is untouched until SaveData copies the controls back
            // into it.
            SetControlValue(new ReaderSymbology(CYVATRAHelper.GetDescribe().ReaderID));
        }

        /// <summary>
        /// sync device data
        /// </summary>
        public void SyncDeviceData()
        {
            // Invoke runs the update on the control's UI thread and blocks the caller until it
            // finishes, which lets this be called from a worker thread, since WPF controls throw
            // when touched from any other thread.
            this.Dispatcher.Invoke((Action)(() =>
            {
                try
                {
                    SetControlValue(CYVATRAHelper.GetSyncReader().mSymbology);
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, "Symbology2DPage update ok");
                }
                catch (Exception e)
                {
                    // write to log
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, e.Message);

                    MessageBox.Show(e.Message, Application.Current.FindResource("STR_AppName").ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }));
        }

        //set data to control
        private void SetControlValue(ReaderSymbology symbology)
        {
            chk_aztec.IsChecked = symbology.AzTechEnable;
            cbo_aztec.SelectedIndex = symbology.AzTechInverse;
            chk_datamatrix.IsChecked = symbology.DataMatrixEnable;
            cbo_matrix.SelectedIndex = symbology.DataMatrixInverse;
            cbo_image.SelectedIndex = symbology.DecodeMirrorImages;
            chk_maxicode.IsChecked = symbology.MaxiCodeEnable;
            chk_micropdf417.IsChecked = symbology.MicroPDF417Enable;
            chk_emulation.IsChecked = symbology.Code128Emulation;
            chk_microqr.IsChecked = symbology.MicroQREnable;
            chk_pdf417.IsChecked = symbology.PDF417Enable;
            chk_qrcode.IsChecked = symbology.QRCodeEnable;
            cbo_qrcode.SelectedIndex = symbology.QRCodeInverse;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Description description = CYVATRAHelper.GetDescribe();
                // A fresh object is assigned on every Loaded event, so any earlier
                // SelectedExpander value is dropped and starts again as null.
                Client.DataContext = new Expander2DList(); // to exp_aztec,exp_qrcode
                SetControlValue(CYVATRAHelper.GetReader().mSymbology);
                // ReaderID 7 swaps the Aztec, QR Code and Data Matrix expanders for plain labels
                // and hides the Micro QR row; any other ID restores the Aztec and QR expanders and
                // Micro QR, but leaves the Data Matrix expander and label as they already are.
                if (description.ReaderID == 7)
                {
                    exp_aztec.Visibility = Visibility.Collapsed;
                    lbl_aztec.Visibility = Visibility.Visible;
                    exp_qrcode.Visibility = Visibility.Collapsed;
                    lbl_qrcode.Visibility = Visibility.Visible;
                    stack_microqr.Visibility = Visibility.Collapsed;
                    exp_datamatrix.Visibility = Visibility.Collapsed;
                    lbl_datamatrix.Visibility = Visibility.Visible;
                }
                else
                {
                    exp_aztec.Visibility = Visibility.Visible;
                    lbl_aztec.Visibility = Visibility.Collapsed;
                    exp_qrcode.Visibility = Visibility.Visible;
                    lbl_qrcode.Visibility = Visibility.Collapsed;
                    stack_microqr.Visibility = Visibility.Visible;
                }
            }
            catch (Exception excep)
            {
                // write to log
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, excep.Message);

                MessageBox.Show(excep.Message, Application.Current.FindResource("STR_AppName").ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Carries only SelectedExpander, which starts as null and has no other state or behaviour.
        /// </summary>
        class Expander2DList
        {
            public object SelectedExpander { get; set; }
            public Expander2DList()
            {

            }

        }
    }
}

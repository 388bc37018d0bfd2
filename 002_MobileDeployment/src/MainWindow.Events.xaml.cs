/*
 * Connects the main window's Loaded and Closing events, plus its buttons, check boxes, text boxes
 * and popups, to their handler methods, and declares two small nested data classes. AttachEvents
 * adds handlers with += and AddHandler, so it must run once per window: each further call makes
 * every handler run one more time per event. Five check boxes share chk_StatusChange for both
 * states, while the others have separate Checked and Unchecked handlers.
 */
using System.Xml.Serialization;
using System.Net.NetworkInformation;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Microsoft.Win32;

using OpenNETCF.Desktop.Communication;

using MobileDeployment.Helper;
using MobileDeployment.Helper.File;
using MobileDeployment;

using Newtonsoft.Json;

namespace MobileDeployment
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {

        /// <summary>
        /// Only subscribes and runs no handler itself. It must be called before the window's Loaded
        /// event fires, or Window_Loaded never runs.
        /// </summary>
        private void AttachEvents()
        {
            this.Loaded += Window_Loaded;
            // Closing is raised before the window closes, and its CancelEventArgs lets
            // Window_Closing keep the window open.
            this.Closing += Window_Closing;

            btn_new.Click += btn_new_Click;
            btn_open.Click += btn_open_Click;
            btn_save.Click += btn_save_Click;
            btn_saveas.Click += btn_saveas_Click;
            btn_info.Click += btn_info_Click;
            btn_location.Click += btn_location_Click;
            // Note the pairing: btn_card is handled by btn_PopupCard_Click, while btn_card_Click
            // belongs to btn_card_option1.
            btn_card.Click += btn_PopupCard_Click;
            btn_card_option1.Click += btn_card_Click;
            btn_package.Click += btn_package_Click;
            btn_upload.Click += btn_upload_Click;
            // ToolTipOpening is raised each time the tooltip is about to show, so its content can
            // be set at that moment rather than once.
            btn_upload.ToolTipOpening += btn_upload_ToolTipOpening;
            btn_wmds.Click += btn_wmds_Click;
            btn_security.Click += btn_security_Click;
            btn_option.Click += btn_option_Click;
            btn_help.Click += btn_help_Click;
            btn_help_option1.Click += btn_help_option1_Click;
            btn_help_option2.Click += btn_help_option2_Click;
            btn_help_option3.Click += btn_help_option3_Click;

            // Click is a bubbling routed event, so popup_Click also receives Click from buttons
            // nested inside either popup, after those buttons' own handlers have run.
            popupCard.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(popup_Click));
            popupHelp.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(popup_Click));

            // Checked and Unchecked both go to chk_StatusChange, so that handler receives both
            // transitions and has to tell them apart from the control or the event args.
            chk_os.Checked += chk_StatusChange;
            chk_os.Unchecked += chk_StatusChange;
            chk_partition.Checked += chk_StatusChange;
            chk_partition.Unchecked += chk_StatusChange;
            chk_splash.Checked += chk_StatusChange;
            chk_splash.Unchecked += chk_StatusChange;

            // The three text boxes share the drop and text-changed handlers, but each has its own
            // drag-over handler. The one for txt_os is named DragEnter, yet it is bound to
            // PreviewDragOver, which is raised repeatedly while dragging.
            txt_os.PreviewDragOver += txt_os_PreviewDragEnter;
            txt_os.PreviewDrop += txt_PreviewDrop;
            txt_os.TextChanged += txt_TextChanged;
            txt_partition.PreviewDragOver += txt_partition_PreviewDragOver;
            txt_partition.PreviewDrop += txt_PreviewDrop;
            txt_partition.TextChanged += txt_TextChanged;
            txt_splash.PreviewDragOver += txt_splash_PreviewDragOver;
            txt_splash.PreviewDrop += txt_PreviewDrop;
            txt_splash.TextChanged += txt_TextChanged;

            btn_os.Click += btn_os_Click;
            btn_partition.Click += btn_partition_Click;
            btn_splash.Click += btn_splash_Click;

            // From here on, each check box has distinct Checked and Unchecked handlers, so each
            // state change runs its own method.
            chk_config.Checked += chk_config_Checked;
            chk_config.Unchecked += chk_config_Unchecked;
            chk_transfer.Checked += chk_transfer_Checked;
            chk_transfer.Unchecked += chk_transfer_Unchecked;
            chk_install.Checked += chk_install_Checked;
            chk_install.Unchecked += chk_install_Unchecked;
            chk_run.Checked += chk_run_Checked;
            chk_run.Unchecked += chk_run_Unchecked;
            chk_comport.Checked += chk_comport_Checked;
            chk_comport.Unchecked += chk_comport_Unchecked;
            chk_barcode.Checked += chk_barcode_Checked;
            chk_barcode.Unchecked += chk_barcode_Unchecked;
            chk_button.Checked += chk_button_Checked;
            chk_button.Unchecked += chk_button_Unchecked;
            chk_rfid.Checked += chk_rfid_Checked;
            chk_rfid.Unchecked += chk_rfid_Unchecked;
            chk_wireless.Checked += chk_wireless_Checked;
            chk_wireless.Unchecked += chk_wireless_Unchecked;
            chk_wifi.Checked += chk_wifi_Checked;
            chk_wifi.Unchecked += chk_wifi_Unchecked;
            chk_cellular.Checked += chk_cellular_Checked;
            chk_cellular.Unchecked += chk_cellular_Unchecked;
            chk_terminal.Checked += chk_terminal_Checked;
            chk_terminal.Unchecked += chk_terminal_Unchecked;
            chk_applock.Checked += chk_applock_Checked;
            chk_applock.Unchecked += chk_applock_Unchecked;
            chk_settings.Checked += chk_settings_Checked;
            chk_settings.Unchecked += chk_settings_Unchecked;

            btn_config.Click += btn_config_Click;

            chk_time.Checked += chk_StatusChange;
            chk_time.Unchecked += chk_StatusChange;

            btn_detail.Click += btn_detail_Click;

            chk_reboot.Checked += chk_StatusChange;
            chk_reboot.Unchecked += chk_StatusChange;

            btn_ok.Click += btn_ok_Click;
        }


        /// <summary>
        /// Nested in MainWindow, so code outside the class refers to it as MainWindow.FileCheck. It
        /// holds only two strings and a size.
        /// </summary>
        public class FileCheck
        {
            public string Origin { get; set; }
            public string Dummy { get; set; }
            public long FileSize { get; set; }
        }

        /// <summary>
        /// Also nested, so it is MainWindow.Dynamic outside the class; it holds a single Display
        /// string.
        /// </summary>
        public class Dynamic
        {
            public string Display { get; set; }
        }
    }
}

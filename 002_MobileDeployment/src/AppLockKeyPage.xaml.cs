/*
 * Shows which hardware keys are locked for the connected device model, and writes the user's
 * choices back into a shared settings object. On load it fetches the app-lock setting from the
 * Global singleton. SetControlValue then builds one LockInfo row (icon, name, enabled flag) for
 * each key that the current model has, and binds the rows to NormalList. SaveData walks those rows
 * and copies each Enable back into the matching Locked* flag, matching on the row's Name text.
 * ResetData and SyncDeviceData only rebuild the rows, from a fresh default object or from the
 * device-synced object, so the stored object changes only when SaveData runs afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Drawing;
using MobileDeployment.Helper.File;

namespace MobileDeployment
{
	/// <summary>
	/// AppLockKeyPage.xaml 的互動邏輯
	/// </summary>
	public partial class AppLockKeyPage : UserControl
	{
		#region Public Member

		#endregion

		#region Private Member
		/// <summary>
		/// Shared Global instance. It supplies the lock settings, the device model and the log file
		/// path.
		/// </summary>
		private Global CYVATRAHelper = Global.getInstance();
		/// <summary>
		/// Set in UserControl_Loaded and changed in place by SaveData. If GetAppLockSetting returns
		/// null, this stays null and SaveData writes nothing.
		/// </summary>
		private Image.Declare.ButtonLockSettingXml ButtonLockSettingData;

		#endregion

		#region Private Class
        /// <summary>
        /// One row bound to NormalList. Name is the only link back to a settings flag, so it must
        /// match the literals tested in SaveData.
        /// </summary>
        private class LockInfo
        {
            public System.Drawing.Image Image { get; set; }
            public String Name { get; set; }
            /// <summary>
            /// Copied from the matching Locked* flag when rows are built, and copied back to it in
            /// SaveData.
            /// </summary>
            public Boolean Enable { get; set; }
        }

		#endregion

		#region Constructor

		public AppLockKeyPage()
		{
			InitializeComponent();
		}

		#endregion

		#region Event Handler

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Refetched on every Loaded event, so the rows are rebuilt from the stored setting
            // each time the control loads.
            ButtonLockSettingData = CYVATRAHelper.GetAppLockSetting(); 
            if (ButtonLockSettingData != null)
            {
                // With a null setting no rows are bound, so NormalList.ItemsSource stays as it was
                // and SaveData returns early.
                SetControlValue(ButtonLockSettingData);
            }
        }

		#endregion

		#region Public Method

        /// <summary>
        /// Returns true on every path, including when there is nothing to copy. It only updates the
        /// in-memory setting object and writes nothing out itself.
        /// </summary>
        public Boolean SaveData()
        {

            // ItemsSource is only assigned a List<LockInfo> by SetControlValue, which is what this
            // cast relies on.
            List<LockInfo> KeyList = (List<LockInfo>)this.NormalList.ItemsSource;
            if (KeyList == null || ButtonLockSettingData == null)
            {
                return true;
            }

            // Flags with no row for the current model keep their previous value. For example, on
            // TalvaVel_9700 only Alpha, Scan, Left Scan and Right Scan are written, and LockedSend
            // is left as it was.
            foreach(LockInfo info in KeyList)
            {
                // The comparison is case-sensitive and must equal the name given in
                // SetControlValue. A row whose name matches none of these branches is ignored.
                if (String.Compare(info.Name, "Send") == 0)
                {
                    ButtonLockSettingData.LockedSend = info.Enable;
                }
                else if (String.Compare(info.Name, "End") == 0)
                {
                    ButtonLockSettingData.LockedEnd = info.Enable;
                }
                else if (String.Compare(info.Name, "Fn") == 0)
                {
                    ButtonLockSettingData.LockedFn = info.Enable;
                }
                else if (String.Compare(info.Name, "Alpha") == 0)
                {
                    ButtonLockSettingData.LockedAlpha = info.Enable;
                }
                else if (String.Compare(info.Name, "Scan") == 0)
                {
                    ButtonLockSettingData.LockedScan = info.Enable;
                }
                else if (String.Compare(info.Name, "Left Scan") == 0)
                {
                    ButtonLockSettingData.LockedLeftScan = info.Enable;
                }
                else if (String.Compare(info.Name, "Right Scan") == 0)
                {
                    ButtonLockSettingData.LockedRightScan = info.Enable;
                }
                else if (String.Compare(info.Name, "Application") == 0)
                {
                    ButtonLockSettingData.LockedApplication = info.Enable;
                }
                else if (String.Compare(info.Name, "Volume Up") == 0)
                {
                    ButtonLockSettingData.LockedVolumeUp = info.Enable;
                }
                else if (String.Compare(info.Name, "Volume Down") == 0)
                {
                    ButtonLockSettingData.LockedVolumeDown = info.Enable;
                }
            }

            return true;

        }

		/// <summary>
		/// Shows the defaults of a newly constructed setting object. ButtonLockSettingData is
		/// untouched until SaveData copies those defaults into it.
		/// </summary>
		public void ResetData()
		{
            SetControlValue(new Image.Declare.ButtonLockSettingXml());
		}

		/// <summary>
		/// Dispatcher.Invoke runs the delegate synchronously on the UI thread, so this can be
		/// called from a worker thread, and the caller waits until the rows are rebuilt.
		/// </summary>
		public void SyncDeviceData()
		{
			Dispatcher.Invoke(new Action(() =>
			{
				try
				{
					// Any exception from fetching or rebuilding is logged and shown in a message
					// box rather than passed to the caller. A null result leaves the rows
					// unchanged and logs nothing.
					Image.Declare.ButtonLockSettingXml SyncData = CYVATRAHelper.GetSyncAppLockSetting();
                    if (SyncData != null)
                    {
                        SetControlValue(SyncData);
                        Logger.WriteToLogFile(CYVATRAHelper.LogFile, "AppLockKeyPage update ok");
                    }
				}
				catch (Exception ex)
				{
					Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
					MessageBox.Show(ex.Message, (String)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}));
		}

		#endregion

		#region Private Method
        /// <summary>
        /// Builds the rows for the current model. TalvaVel_CP60 and TalvaVel_CP55 get ten keys,
        /// TalvaVel_9200 gets nine (no Scan) and TalvaVel_9700 gets four. Any other model gets an
        /// empty list.
        /// </summary>
        private void SetControlValue(Image.Declare.ButtonLockSettingXml setting)
        {
            List<LockInfo> LockInfoList = new List<LockInfo>();
            LockInfo info;
            // Read fresh on every call, so a model change takes effect on the next rebuild.
            MobileDeployment.Helper.File.DeviceModel model = CYVATRAHelper.GetModelID();
            switch (model)
            {
                case Helper.File.DeviceModel.TalvaVel_CP60:
                case Helper.File.DeviceModel.TalvaVel_CP55:
                    info = new LockInfo();
                    info.Image = Properties.Resources.phone_send_taurus;
                    info.Name = "Send";
                    info.Enable = setting.LockedSend;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.phone_end_taurus;
                    info.Name = "End";
                    info.Enable = setting.LockedEnd;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.fn;
                    info.Name = "Fn";
                    info.Enable = setting.LockedFn;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.alpha_taurus;
                    info.Name = "Alpha";
                    info.Enable = setting.LockedAlpha;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.scan_taurus;
                    info.Name = "Scan";
                    info.Enable = setting.LockedScan;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.scan_left_taurus;
                    info.Name = "Left Scan";
                    info.Enable = setting.LockedLeftScan;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.scan_right_taurus;
                    info.Name = "Right Scan";
                    info.Enable = setting.LockedRightScan;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.application_taurus;
                    info.Name = "Application";
                    info.Enable = setting.LockedApplication;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.volume_up_taurus;
                    info.Name = "Volume Up";
                    info.Enable = setting.LockedVolumeUp;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.volume_down_taurus;
                    info.Name = "Volume Down";
                    info.Enable = setting.LockedVolumeDown;
                    LockInfoList.Add(info);

                    break;
                // Same keys and order as the CP60/CP55 list, but without Scan.
                case Helper.File.DeviceModel.TalvaVel_9200:
                    info = new LockInfo();
                    info.Image = Properties.Resources.phone_send_taurus;
                    info.Name = "Send";
                    info.Enable = setting.LockedSend;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.phone_end_taurus;
                    info.Name = "End";
                    info.Enable = setting.LockedEnd;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.fn;
                    info.Name = "Fn";
                    info.Enable = setting.LockedFn;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.alpha_taurus;
                    info.Name = "Alpha";
                    info.Enable = setting.LockedAlpha;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.scan_left_taurus;
                    info.Name = "Left Scan";
                    info.Enable = setting.LockedLeftScan;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.scan_right_taurus;
                    info.Name = "Right Scan";
                    info.Enable = setting.LockedRightScan;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.application_taurus;
                    info.Name = "Application";
                    info.Enable = setting.LockedApplication;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.volume_up_taurus;
                    info.Name = "Volume Up";
                    info.Enable = setting.LockedVolumeUp;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.volume_down_taurus;
                    info.Name = "Volume Down";
                    info.Enable = setting.LockedVolumeDown;
                    LockInfoList.Add(info);

                    break;
                // Only the alpha and scan keys are listed for this model.
                case Helper.File.DeviceModel.TalvaVel_9700:
                    info = new LockInfo();
                    info.Image = Properties.Resources.alpha_taurus;
                    info.Name = "Alpha";
                    info.Enable = setting.LockedAlpha;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.scan_taurus;
                    info.Name = "Scan";
                    info.Enable = setting.LockedScan;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.scan_left_taurus;
                    info.Name = "Left Scan";
                    info.Enable = setting.LockedLeftScan;
                    LockInfoList.Add(info);

                    info = new LockInfo();
                    info.Image = Properties.Resources.scan_right_taurus;
                    info.Name = "Right Scan";
                    info.Enable = setting.LockedRightScan;
                    LockInfoList.Add(info);

                    break;
            }

            // Replacing ItemsSource rebinds the list. SaveData later reads these same LockInfo
            // objects back.
            NormalList.ItemsSource = LockInfoList;
            // Highlights the first row after each rebuild.
            this.NormalList.SelectedIndex = 0;
        }
		#endregion

		
	}
}

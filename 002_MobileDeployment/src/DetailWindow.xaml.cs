using System;
using System.Globalization;
using System.Windows;

namespace MobileDeployment
{
    /// <summary>
    /// The time the device is set to when the project is deployed with time sync: the PC's time at
    /// deployment (TimeValue empty), or a fixed time in a chosen zone (TimeValue in the
    /// "yyyy/MM/dd HH:mm:ss" form Description.SyncValue holds, TimeZoneId the zone's id).
    /// </summary>
    public partial class DetailWindow : Window
    {
        private const string SyncFormat = "yyyy/MM/dd HH:mm:ss";

        public string TimeValue { get; private set; }
        public string TimeZoneId { get; private set; }

        public DetailWindow(bool customDefine, string syncValue)
        {
            this.InitializeComponent();

            cbo_zone.ItemsSource = TimeZoneInfo.GetSystemTimeZones();
            cbo_zone.SelectedValue = Global.getInstance().GetDescribe().TimeZoneId ?? TimeZoneInfo.Local.Id;

            DateTime value;
            if (customDefine && DateTime.TryParseExact(syncValue, SyncFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                rdo_custom.IsChecked = true;
                date_value.SelectedDate = value.Date;
                txt_time.Text = value.ToString("HH:mm:ss");
            }
            else
            {
                date_value.SelectedDate = DateTime.Today;
            }
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            if (rdo_custom.IsChecked != true)
            {
                TimeValue = string.Empty;
                TimeZoneId = TimeZoneInfo.Local.Id;
                this.DialogResult = true;
                return;
            }

            TimeSpan time;
            if (date_value.SelectedDate == null || !TimeSpan.TryParseExact(txt_time.Text, @"hh\:mm\:ss", CultureInfo.InvariantCulture, out time))
            {
                txt_time.Focus();
                return;
            }

            TimeValue = date_value.SelectedDate.Value.Add(time).ToString(SyncFormat, CultureInfo.InvariantCulture);
            TimeZoneId = (string)cbo_zone.SelectedValue ?? TimeZoneInfo.Local.Id;
            this.DialogResult = true;
        }
    }
}

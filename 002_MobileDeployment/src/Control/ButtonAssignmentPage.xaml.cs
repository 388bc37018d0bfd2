/*
 * Lets the user view and edit how each device button is assigned. UserControl_Loaded reads the
 * device description and the ButtonSetting from the Global singleton. SetControlValue then asks
 * ButtonAssignamentFactory for a hub that matches the model and keypad type, and fills NormalList
 * and FunctionList, either split by KeyMode or as one list. Double-clicking an unlocked row fills
 * an edit panel and slides the list column away, and the Change buttons write the panel back into
 * that ButtonInfo. Row checkboxes can mirror a lock state to the entry with the same ScanKey in
 * the other list. SaveData rebuilds ButtonData.Buttons from both lists, and PreCheck validates
 * whichever panels are open.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ButtonAssignment;
using ButtonAssignment.Button;
using ButtonAssignment.Setting;
using ButtonAssignment.ButtonControl;
using ButtonAssignment.ButtonControl.Default;
using ButtonAssignment.ButtonControl.Helper;
using MobileDeployment.Helper.File;
using Global = MobileDeployment.Global;

namespace MobileDeployment.Control
{
    /// <summary>
    /// Interaction logic for ButtonAssignmentPage.xaml
    /// </summary>
    public partial class ButtonAssignmentPage : UserControl
    {
        /// <summary>
        /// Set in UserControl_Loaded. Its KeypadType picks the hub variant in SetControlValue and
        /// gates the function-list handling in SaveData and Normal_Checked/Normal_Unchecked. It
        /// stays null until Loaded runs, so SetControlValue and SaveData depend on Loaded having
        /// run first.
        /// </summary>
        Description                                     description;
        /// <summary>
        /// Global singleton, taken once at construction. It supplies the model id, the log file
        /// path, the description and both the stored and the synced button settings.
        /// </summary>
        private Global                                  CYVATRAHelper = Global.getInstance();
        /// <summary>
        /// Loaded in UserControl_Loaded. SaveData clears and refills its Buttons list. ResetData
        /// and SyncDeviceData only change the views, so their effect reaches this object only on
        /// the next SaveData.
        /// </summary>
        private ButtonSetting                           ButtonData;
        /// <summary>
        /// True while the normal-key edit panel is open. ShowDetail sets it and HideDetail clears
        /// it. RestoreDisplay and PreCheck use it to decide what to close or validate.
        /// </summary>
        private bool                                    ActiveCtrl = false;
        /// <summary>
        /// Same role as ActiveCtrl for the function-key tab, set by ShowFunctionDetail and cleared
        /// by HideFunctionDetail.
        /// </summary>
        private bool                                    ActiveCtrl2 = false;
        /// <summary>
        /// Shared by both tabs. HideDetail, HideFunctionDetail and PreCheck reset it, so an error
        /// stays flagged until a panel is closed or the next check.
        /// </summary>
        private bool                                    InputError = false;
        /// <summary>
        /// Created in UserControl_Loaded and assigned as NormalList's DataContext. Its Interval is
        /// 0 for DeviceModel.TalvaVel_9200 and 60 for every other model.
        /// </summary>
        private ViewBehavior                            ViewHelp;
        
        /// <summary>
        /// Simple holder whose Interval property is exposed to NormalList through its DataContext.
        /// </summary>
        public class ViewBehavior
        {
            public int Interval { get; set; }
        }

        /// <summary>
        /// Only builds the XAML tree. Lists, description and settings are filled later in
        /// UserControl_Loaded.
        /// </summary>
        public ButtonAssignmentPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the current list contents back into ButtonData.Buttons, normal keys first and
        /// then function keys. UpdateToSystemInfo runs on each entry so its system-side fields
        /// match the edited ones. Returns true on success. On any exception it logs, shows a
        /// message box and returns false, and Buttons may be left partly filled.
        /// </summary>
        public bool SaveData()
        {
            bool btn_result = false;

            try
            {
                // Clearing first makes Buttons hold exactly what the views hold. In the branches
                // of SetControlValue that split by KeyMode, entries with any other KeyMode were
                // filtered out and are therefore not written back here.
                ButtonData.Buttons.Clear();
                foreach (ButtonInfo info in NormalList.ItemsSource)
                {
                    ButtonInfoHelper.UpdateToSystemInfo(info);
                    ButtonData.Buttons.Add(info);
                }

                // Skipped for KeypadType.Scan or an empty function list. The 9200 branch and the
                // CP70 single-list branch of SetControlValue never assign
                // FunctionList.ItemsSource, so its item count of 0 keeps the foreach from walking
                // an unset source.
                if (description.KeypadType != (uint)KeypadType.Scan && FunctionList.Items.Count != 0)
                {
                    foreach (ButtonInfo info in FunctionList.ItemsSource)
                    {
                        ButtonInfoHelper.UpdateToSystemInfo(info);
                        ButtonData.Buttons.Add(info);
                    }
                }

                btn_result = true;
            }
            catch (Exception ex)
            {
                // The error is logged before the modal box, so it is recorded even if the user
                // just dismisses the dialog.
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                btn_result = false;
            }


            return btn_result;
        }

        /// <summary>
        /// Feeds a new ButtonSetting through SetControlValue. When its Buttons list is empty, the
        /// hub's default buttons are shown. ButtonData is not touched until SaveData runs.
        /// </summary>
        public void ResetData()
        {
            ButtonSetting data = new ButtonSetting();
            SetControlValue(data);
        }

        /// <summary>
        /// Runs its body synchronously on the UI thread through Dispatcher.Invoke, because it
        /// replaces list sources and panel state. Open edit panels are closed first so no panel
        /// stays bound to a row from the old list. A null synced setting leaves the lists as they
        /// are.
        /// </summary>
        public void SyncDeviceData()
        {
            Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    this.RestoreDisplay();
                    ButtonSetting data = CYVATRAHelper.GetSyncButtonSetting();
                    if (data != null)
                    {
                        SetControlValue(data);
                        Logger.WriteToLogFile(CYVATRAHelper.LogFile, "ButtonAssignmentPage update ok");
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                    MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }));
        }


        #region Control

        /// <summary>
        /// Picks a hub by model and keypad type and loads its default buttons. If btnSetting holds
        /// any buttons, those replace the defaults, keeping only entries the helper accepts. The
        /// result is shown either split by KeyMode into NormalList/FunctionList or whole in
        /// NormalList with the function tab hidden. Any model id not tested here leaves both lists
        /// unchanged.
        /// </summary>
        private void SetControlValue(ButtonSetting btnSetting)
        {
            IButtonAssignamentHub instance;
            DeviceModel    model_id = CYVATRAHelper.GetModelID();
            // CP60 uses the numeric hub only for KeypadType.Numeric. Every other keypad value gets
            // the single-colour alphabetic hub.
            if (model_id == DeviceModel.TalvaVel_CP60)
            {                
                if (description.KeypadType == (uint)KeypadType.Numeric)
                {
                    instance = ButtonAssignamentFactory.NewInstanceForPC(global::Helper.Platform.ETalvavelProductID.CP60, EKeypadType.Numeric);
                }
                else
                {
                    instance = ButtonAssignamentFactory.NewInstanceForPC(global::Helper.Platform.ETalvavelProductID.CP60, EKeypadType.Alphabetic_SingleColor);
                }

                // Defaults are used only when the saved list is empty. For example, 0 saved
                // buttons shows the hub's defaults, while 12 saved buttons with 2 rejected shows
                // just the other 10.
                List<ButtonInfo> DefaultBtnSetting = instance.LoadDefaultButtons();
     
                if (btnSetting.Buttons.Count != 0)
                {
                    DefaultBtnSetting = new List<ButtonInfo>();
                    foreach (ButtonInfo info in btnSetting.Buttons)
                    {
                        // This branch keeps an entry only when UpdateFormXML returns true. A
                        // rejected entry disappears from the view and so from the next SaveData.
                        if (ButtonInfoHelper.UpdateFormXML(info))
                        {
                            DefaultBtnSetting.Add(info);
                        }
                    }
                }

                // Btn1Array receives KeyMode.NormalKey entries and Btn2Array receives
                // KeyMode.Funciotn1Key entries. Entries with any other KeyMode are dropped from
                // both views.
                List<ButtonInfo> Btn1Array = new List<ButtonInfo>();
                List<ButtonInfo> Btn2Array = new List<ButtonInfo>();

                foreach (ButtonInfo info in DefaultBtnSetting)
                {
                    switch (info.KeyMode)
                    {
                        case (int)KeyMode.NormalKey:
                            Btn1Array.Add(info);
                            break;

                        case (int)KeyMode.Funciotn1Key:
                            Btn2Array.Add(info);
                            break;

                        default:
                            break;
                    }
                }

                NormalList.ItemsSource = Btn1Array;
                NormalList.SelectedIndex = 0;
                FunctionList.ItemsSource = Btn2Array;
                FunctionList.SelectedIndex = 0;
            }
            else if (model_id == DeviceModel.TalvaVel_9200)
            {
                 // The 9200 always uses the RS31 numeric hub, whatever the keypad type, and shows
                 // every kept entry in NormalList without splitting by KeyMode.
                 instance = ButtonAssignamentFactory.NewInstanceForPC(global::Helper.Platform.ETalvavelProductID.RS31, EKeypadType.Numeric);
                 List<ButtonInfo> DefaultBtnSetting = instance.LoadDefaultButtons();

                 if (btnSetting.Buttons.Count != 0)
                 {
                     DefaultBtnSetting = new List<ButtonInfo>();
                     foreach (ButtonInfo info in btnSetting.Buttons)
                     {
                         if (ButtonInfoHelper.UpdateToSystemInfo(info))
                         {
                             DefaultBtnSetting.Add(info);
                         }
                     }
                 }

                NormalList.ItemsSource = DefaultBtnSetting;
                // Hiding the function tab leaves FunctionList.ItemsSource unset, which SaveData
                // relies on through its item-count test.
                tabItem2.Visibility = Visibility.Hidden;
                NormalList.SelectedIndex = 0;

                // Rows 7 and 8 of the normal edit panel are collapsed to zero height for this
                // model. Nothing in this page sets them back.
                btnSettingPanel1.RowDefinitions[7].Height = new GridLength(0);
                btnSettingPanel1.RowDefinitions[8].Height = new GridLength(0);
            }
            else if (model_id == DeviceModel.TalvaVel_CP55)
            {
                // CP55 compares against CP55KeypadType.Numeric, not KeypadType.Numeric. Any other
                // value gets the single-colour alphabetic hub.
                if (description.KeypadType == (uint)CP55KeypadType.Numeric)
                {
                    instance = ButtonAssignamentFactory.NewInstanceForPC(global::Helper.Platform.ETalvavelProductID.CP55, EKeypadType.Numeric);
                }
                else
                {
                    instance = ButtonAssignamentFactory.NewInstanceForPC(global::Helper.Platform.ETalvavelProductID.CP55, EKeypadType.Alphabetic_SingleColor);
                }
                
                List<ButtonInfo> DefaultBtnSetting = instance.LoadDefaultButtons();

                if (btnSetting.Buttons.Count != 0)
                {
                    DefaultBtnSetting = new List<ButtonInfo>();
                    foreach (ButtonInfo info in btnSetting.Buttons)
                    {
                        if (ButtonInfoHelper.UpdateToSystemInfo(info))
                        {
                            DefaultBtnSetting.Add(info);
                        }
                    }
                }

                List<ButtonInfo> Btn1Array = new List<ButtonInfo>();
                List<ButtonInfo> Btn2Array = new List<ButtonInfo>();

                foreach (ButtonInfo info in DefaultBtnSetting)
                {
                    switch (info.KeyMode)
                    {
                        case (int)KeyMode.NormalKey:
                            Btn1Array.Add(info);
                            break;

                        case (int)KeyMode.Funciotn1Key:
                            Btn2Array.Add(info);
                            break;

                        default:
                            break;
                    }
                }

                NormalList.ItemsSource = Btn1Array;
                NormalList.SelectedIndex = 0;
                FunctionList.ItemsSource = Btn2Array;
                FunctionList.SelectedIndex = 0;
            }
            else if (model_id == DeviceModel.TalvaVel_9700)
            {
                // CP70 maps each known keypad type to its own hub variant. An unrecognised value
                // falls back to the bi-colour hub, like Alphabetic_Numeric.
                switch (description.KeypadType)
                {
                    case (int)CP70KeypadType.Alphabetic_Numeric:
                        instance = ButtonAssignamentFactory.NewInstanceForPC(global::Helper.Platform.ETalvavelProductID.CP70, EKeypadType.Alphabetic_BiColor);
                        break;
                    case (int)CP70KeypadType.Alphabetic_TouchScreen:
                        instance = ButtonAssignamentFactory.NewInstanceForPC(global::Helper.Platform.ETalvavelProductID.CP70, EKeypadType.Alphabetic_Touch_Isotope);
                        break;
                    case (int)CP70KeypadType.Scan:
                        instance = ButtonAssignamentFactory.NewInstanceForPC(global::Helper.Platform.ETalvavelProductID.CP70, EKeypadType.Scan);
                        break;
                    default:
                        instance = ButtonAssignamentFactory.NewInstanceForPC(global::Helper.Platform.ETalvavelProductID.CP70, EKeypadType.Alphabetic_BiColor);
                        break;
                }

                List<ButtonInfo> DefaultBtnSetting = instance.LoadDefaultButtons();

                if (btnSetting.Buttons.Count != 0)
                {
                    DefaultBtnSetting = new List<ButtonInfo>();
                    foreach (ButtonInfo info in btnSetting.Buttons)
                    {
                        if (ButtonInfoHelper.UpdateToSystemInfo(info))
                        {
                            DefaultBtnSetting.Add(info);
                        }
                    }
                }

                List<ButtonInfo> Btn1Array = new List<ButtonInfo>();
                List<ButtonInfo> Btn2Array = new List<ButtonInfo>();

                // Only the two alphabetic CP70 types are split into two tabs. Scan, and any
                // unrecognised value (which still got the bi-colour hub), end up in the else
                // branch: one list, function tab hidden.
                if (description.KeypadType == (uint)CP70KeypadType.Alphabetic_Numeric || description.KeypadType == (uint)CP70KeypadType.Alphabetic_TouchScreen)
                {
                    foreach (ButtonInfo info in DefaultBtnSetting)
                    {
                        switch (info.KeyMode)
                        {
                            case (int)KeyMode.NormalKey:
                                Btn1Array.Add(info);
                                break;

                            case (int)KeyMode.Funciotn1Key:
                                Btn2Array.Add(info);
                                break;

                            default:
                                break;
                        }
                    }

                    NormalList.ItemsSource = Btn1Array;
                    NormalList.SelectedIndex = 0;
                    FunctionList.ItemsSource = Btn2Array;
                    FunctionList.SelectedIndex = 0;
                }
                else
                {
                    NormalList.ItemsSource = DefaultBtnSetting;
                    tabItem2.Visibility = Visibility.Hidden;
                    NormalList.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Opens the normal-key edit panel by animating column 0 of NormalGrid from 1* to 0* over
        /// one second, after giving column 1 a width of 0.1*. The function tab is disabled while
        /// the panel is open.
        /// </summary>
        private void ShowDetail()
        {
            ActiveCtrl = true;
             tabItem2.IsEnabled = false;
             NormalGrid.ColumnDefinitions[1].Width = new GridLength(0.1, GridUnitType.Star);

             GridLengthAnimation animation = new GridLengthAnimation();

             animation.From = new GridLength(1, GridUnitType.Star);
             animation.To = new GridLength(0, GridUnitType.Star);
             animation.Duration = new TimeSpan(0, 0, 0, 1);

             NormalGrid.ColumnDefinitions[0].BeginAnimation(ColumnDefinition.WidthProperty, animation);
        }


        /// <summary>
        /// Reverses ShowDetail over five seconds and re-enables the function tab. InputError is
        /// cleared here, so an error flag from PreCheck does not outlive the panel.
        /// </summary>
        private void HideDetail()
        {
            InputError = false;
            ActiveCtrl = false;
            tabItem2.IsEnabled = true;
            NormalGrid.ColumnDefinitions[1].Width = new GridLength(0.01, GridUnitType.Star);

            GridLengthAnimation animation = new GridLengthAnimation();
            animation.From = new GridLength(0, GridUnitType.Star);
            animation.To = new GridLength(1, GridUnitType.Star);
            animation.Duration = new TimeSpan(0, 0, 5);

            NormalGrid.ColumnDefinitions[0].BeginAnimation(ColumnDefinition.WidthProperty, animation);
        }

        /// <summary>
        /// Opens the panel only when a row is selected and not locked. Double-clicking a locked row
        /// does nothing, and a non-negative SelectedIndex guards an empty list.
        /// </summary>
        private void NormalList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListView lv = sender as ListView;
            if (lv.SelectedIndex >= 0 && lv.Items.Count > 0)
            {
                ButtonInfo info = lv.SelectedItem as ButtonInfo;
                if (!info.KeyLock)
                {
                    AssignNormalItem(info);
                }
                else
                {
                    return;
                }

                ShowDetail();
            }
        }

        /// <summary>
        /// Writes the panel's choice into the selected row according to the checked radio. An empty
        /// launch or broadcast field gets the error style and returns early, so the item is not
        /// changed from this branch and the panel stays open. On success it recomputes the system
        /// fields and closes the panel.
        /// </summary>
        private void btnChange_Click(object sender, RoutedEventArgs e)
        {
            ButtonInfo info = (ButtonInfo)NormalList.SelectedItem;
            if (radioLaunchApplication.IsChecked == true)
            {
                if (string.IsNullOrEmpty(txtLaunchApplication.Text))
                {
                    Style Error_Style = Application.Current.FindResource("CYVATRATextBoxErrorStyle") as Style;
                    txtLaunchApplication.Style = Error_Style;
                    return;
                }

                info.ButtonType = EButtonType.LaunchApp;
                info.LaunchApplication = txtLaunchApplication.Text;

            }
            else if (radioBroadcastEvent.IsChecked == true)
            {
                if (string.IsNullOrEmpty(txtBroadcastEvent.Text))
                {
                    Style Error_Style = Application.Current.FindResource("CYVATRATextBoxErrorStyle") as Style;
                    txtBroadcastEvent.Style = Error_Style;
                    return;
                }

                info.ButtonType = EButtonType.BroadcastEvent;
                info.BroadcastEvent = txtBroadcastEvent.Text;
            }
            else if (radioKeyAssignment.IsChecked == true)
            {
                info.ButtonType = EButtonType.KeyAssignment;
                // txtUserDefine is enabled only when the last combo entry is selected, so only
                // then is its text checked. Empty, one-character and exactly "00" are rejected
                // with a message. For example, "7" is rejected and "0A" is stored.
                if (txtUserDefine.IsEnabled)
                {
                    if (string.IsNullOrEmpty(txtUserDefine.Text))
                    {
                        MessageBox.Show((string)Application.Current.FindResource("MSG_EnterCustomChar"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    else if (txtUserDefine.Text.Length == 1)
                    {
                        MessageBox.Show((string)Application.Current.FindResource("MSG_EnterCustomChar"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    else if (string.Compare(txtUserDefine.Text, "00") == 0)
                    {
                        MessageBox.Show((string)Application.Current.FindResource("MSG_EnterCustomChar"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    else
                    {
                        info.UserDefine = txtUserDefine.Text;
                    }
                }

                // CustomName takes the combo's displayed text. When the last entry is selected,
                // that entry's text is stored alongside UserDefine.
                info.CustomName = (string)comboKeyAssignment.SelectedItem;
            }
            else
            {
                // No radio among the first three is checked, so the row reverts to its default
                // assignment.
                info.ButtonType = EButtonType.Default;
            }

            //ToSystem Key Event
            ButtonInfoHelper.UpdateToSystemInfo(info);
            btnChange.IsEnabled = false;
            HideDetail();
        }

        /// <summary>
        /// Any radio change makes the edit savable and clears error styles left by btnChange_Click
        /// or PreCheck.
        /// </summary>
        private void radio_Checked(object sender, RoutedEventArgs e)
        {
            btnChange.IsEnabled = true;
            //Restore Input control style.
            RestoreStyle();
        }

        /// <summary>
        /// The custom-value text box is enabled only for the last option. If this fires while
        /// AssignNormalItem clears the items, the index is -1 and the count 0, which also matches
        /// Count - 1, until a real index is set.
        /// </summary>
        private void comboKeyAssignment_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            btnChange.IsEnabled = true;
            ComboBox cb = (ComboBox)sender;
            if (cb.SelectedIndex == cb.Items.Count - 1)
            {
                txtUserDefine.IsEnabled = true;
            }
            else
            {
                txtUserDefine.IsEnabled = false;
            }
        }

        /// <summary>
        /// Handles the checkbox inside a row, whose ButtonInfo comes from the checkbox's
        /// DataContext; it does nothing while the page is not visible. The row's index is found by
        /// DefaultName, with the first match winning. If that row is not already selected it gets
        /// selected; otherwise the panel is refilled from it. Then, if the hub reports the same
        /// locked state, each function-key entry with the same ScanKey has its KeyLock flipped to
        /// match this row.
        /// </summary>
        private void Normal_Checked(object sender, RoutedEventArgs e)
        {
            if (this.Visibility == Visibility.Visible)
            {
                CheckBox checkBox = sender as CheckBox;
                ButtonInfo data = checkBox.DataContext as ButtonInfo;

                List<ButtonInfo> Buttons = NormalList.ItemsSource as List<ButtonInfo>;
                int iIndex = 0;
                foreach (ButtonInfo info in Buttons)
                {
                    if (string.Compare(info.DefaultName, data.DefaultName) == 0)
                    {
                        break;
                    }
                    iIndex++;
                }

                if (NormalList.SelectedIndex != iIndex)
                {
                    NormalList.SelectedIndex = iIndex;
                    btnSettingPanel1.IsEnabled = true;
                }
                else
                {
                    AssignNormalItem(data);
                }

                // Lock mirroring to the function list is skipped for KeypadType.Scan and for the
                // CP55.
                if (description.KeypadType != (uint)KeypadType.Scan  && CYVATRAHelper.GetModelID() != DeviceModel.TalvaVel_CP55)
                {
                    IButtonAssignamentHub instance = ButtonAssignamentFactory.GetInstance();
                    bool bEqual = instance.IsSameLockedState();
                    if (bEqual)
                    {
                        foreach (ButtonInfo info in FunctionList.ItemsSource)
                        {
                            if (info.ScanKey == data.ScanKey)
                            {
                                if (info.KeyLock != data.KeyLock)
                                {
                                    // Example: a normal row with a given ScanKey is now locked and
                                    // the function row with that ScanKey is unlocked, so
                                    // ChangeLockeState flips the function row to locked. Rows
                                    // already matching are left alone.
                                    info.ChangeLockeState();
                              }
                            }
                        }

                        // Refresh re-reads every function row so the view shows the lock states
                        // just changed in code.
                        FunctionList.Items.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup and lock mirroring as Normal_Checked. It always selects the row by
        /// DefaultName, then disables the normal edit panel.
        /// </summary>
        private void Normal_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.Visibility == Visibility.Visible)
            {
                CheckBox checkBox = sender as CheckBox;
                ButtonInfo data = checkBox.DataContext as ButtonInfo;

                List<ButtonInfo> Buttons = NormalList.ItemsSource as List<ButtonInfo>;
                int iIndex = 0;
                foreach (ButtonInfo info in Buttons)
                {
                    if (string.Compare(info.DefaultName, data.DefaultName) == 0)
                    {
                        break;
                    }
                    iIndex++;
                }

                NormalList.SelectedIndex = iIndex;

                if (description.KeypadType != (uint)KeypadType.Scan && CYVATRAHelper.GetModelID() != DeviceModel.TalvaVel_CP55)
                {
                    IButtonAssignamentHub instance = ButtonAssignamentFactory.GetInstance();
                    bool bEqual = instance.IsSameLockedState();
                    if (bEqual)
                    {
                        foreach (ButtonInfo info in FunctionList.ItemsSource)
                        {
                            if (info.ScanKey == data.ScanKey)
                            {
                                if (info.KeyLock != data.KeyLock)
                                {
                                    info.ChangeLockeState();
                                }
                            }
                        }

                        FunctionList.Items.Refresh();
                    }
                }

                btnSettingPanel1.IsEnabled = false;
            }
        }

        /// <summary>
        /// Fills the normal edit panel from one row. The combo options come from the current hub
        /// for the row's key mode and ButtonID, and the radio is chosen from ButtonType. This runs
        /// from Normal_Checked and on double-click.
        /// </summary>
        private void AssignNormalItem(ButtonInfo info)
        {
            RestoreStyle();
            EKeyMode keymode = (EKeyMode)info.KeyMode;

            IButtonAssignamentHub instance = ButtonAssignamentFactory.GetInstance();
            string[] optionname = instance.GetCustomOptionItems(keymode, info.ButtonID);

            // After Clear, SelectedIndex is -1. The name search below depends on that to detect
            // "no match".
            comboKeyAssignment.Items.Clear();

            foreach (string item in optionname)
            {
                comboKeyAssignment.Items.Add(item);
            }

            switch (info.ButtonType)
            {
                case EButtonType.BroadcastEvent:
                    radioBroadcastEvent.IsChecked = true;
                    comboKeyAssignment.SelectedIndex = 0;
                    break;
                case EButtonType.LaunchApp:
                    radioLaunchApplication.IsChecked = true;
                    comboKeyAssignment.SelectedIndex = 0;
                    break;
                case EButtonType.KeyAssignment:
                    radioKeyAssignment.IsChecked = true;
                    
                    if(ButtonInfo.IsUserDefine(info))
                    {
                        // A user-defined value is shown by selecting the last option, the only one
                        // that enables txtUserDefine.
                        comboKeyAssignment.SelectedIndex = optionname.Length - 1;
                    }
                    else
                    {
                        int iIndex = 0;
                        foreach (string tmpName in optionname)
                        {
                            if (string.Compare(tmpName, info.CustomName) == 0)
                            {
                                comboKeyAssignment.SelectedIndex = iIndex;
                                break;
                            }
                            iIndex++;
                        }

                        // Example: with options ["A","B","C"], CustomName "B" selects index 1,
                        // while CustomName "Z" matches nothing and falls back to index 0.
                        if (comboKeyAssignment.SelectedIndex == -1)
                        {
                            comboKeyAssignment.SelectedIndex = 0;
                        }
                    }
                    break;
                default:
                    radioDefaultSetting.IsChecked = true;
                    comboKeyAssignment.SelectedIndex = 0;
                    break;
            }

            // Setting these texts can raise txt_TextChanged, which re-enables btnChange for
            // non-empty text.
            txtDefaultSetting.Text = info.DefaultName;
            txtBroadcastEvent.Text = info.BroadcastEvent;
            txtLaunchApplication.Text = info.LaunchApplication;
            txtUserDefine.Text = info.UserDefine;

            // Change is disabled last, after all the radio, combo and text handlers above have
            // turned it on, so a freshly loaded panel starts with nothing to save.
            btnChange.IsEnabled = false;

            // Locked rows get a read-only panel. Normal_Checked enables the panel again after it
            // changes the selection.
            if (!info.KeyLock)
            {
                btnSettingPanel1.IsEnabled = true;
            }
            else
            {
                btnSettingPanel1.IsEnabled = false;
            }
        }

        /// <summary>
        /// Closes the panel without writing anything. The row keeps its previous assignment, and
        /// the panel's edits are overwritten the next time a row is loaded.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            HideDetail();
        }
        #endregion

        #region Function Key

        /// <summary>
        /// Function-tab twin of ShowDetail. It animates FuncationGrid's column 0 closed over one
        /// second and disables the normal tab.
        /// </summary>
        private void ShowFunctionDetail()
        {
            ActiveCtrl2 = true;
            tabItem1.IsEnabled = false;
            FuncationGrid.ColumnDefinitions[1].Width = new GridLength(0.1, GridUnitType.Star);

            GridLengthAnimation animation = new GridLengthAnimation();

            animation.From = new GridLength(1, GridUnitType.Star);
            animation.To = new GridLength(0, GridUnitType.Star);
            animation.Duration = new TimeSpan(0, 0, 0, 1);

            FuncationGrid.ColumnDefinitions[0].BeginAnimation(ColumnDefinition.WidthProperty, animation);
        }

        /// <summary>
        /// Function-tab twin of HideDetail. It reopens the list over five seconds, re-enables the
        /// normal tab and clears InputError.
        /// </summary>
        private void HideFunctionDetail()
        {
            InputError = false;
            ActiveCtrl2 = false;
            tabItem1.IsEnabled = true;
            FuncationGrid.ColumnDefinitions[1].Width = new GridLength(0.01, GridUnitType.Star);

            GridLengthAnimation animation = new GridLengthAnimation();
            animation.From = new GridLength(0, GridUnitType.Star);
            animation.To = new GridLength(1, GridUnitType.Star);
            animation.Duration = new TimeSpan(0, 0, 5);

            FuncationGrid.ColumnDefinitions[0].BeginAnimation(ColumnDefinition.WidthProperty, animation);
        }

        /// <summary>
        /// Opens the function edit panel only for a selected, unlocked row.
        /// </summary>
        private void FunctionList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListView lv = sender as ListView;
            if (lv.SelectedIndex >= 0 && lv.Items.Count > 0)
            {
                ButtonInfo info = lv.SelectedItem as ButtonInfo;
                if (!info.KeyLock)
                {
                    AssignFunctionItem(info);
                }
                else
                {
                    return;
                }


                ShowFunctionDetail();
            }
        }

        /// <summary>
        /// Function-tab twin of btnChange_Click, with the same empty-field, one-character and "00"
        /// rules applied to the *2 controls.
        /// </summary>
        private void btnChange2_Click(object sender, RoutedEventArgs e)
        {
            ButtonInfo info = (ButtonInfo)FunctionList.SelectedItem;
            if (radioLaunchApplication2.IsChecked == true)
            {
                if (string.IsNullOrEmpty(txtLaunchApplication2.Text))
                {
                    Style Error_Style = Application.Current.FindResource("CYVATRATextBoxErrorStyle") as Style;
                    txtLaunchApplication2.Style = Error_Style;
                    return;
                }

                info.ButtonType = EButtonType.LaunchApp;
                info.LaunchApplication = txtLaunchApplication2.Text;

            }
            else if (radioBroadcastEvent2.IsChecked == true)
            {
                if (string.IsNullOrEmpty(txtBroadcastEvent2.Text))
                {
                    Style Error_Style = Application.Current.FindResource("CYVATRATextBoxErrorStyle") as Style;
                    txtBroadcastEvent2.Style = Error_Style;
                    return;
                }

                info.ButtonType = EButtonType.BroadcastEvent;
                info.BroadcastEvent = txtBroadcastEvent2.Text;
            }
            else if (radioKeyAssignment2.IsChecked == true)
            {
                info.ButtonType = EButtonType.KeyAssignment;
                if (txtUserDefine2.IsEnabled)
                {
                    if (string.IsNullOrEmpty(txtUserDefine2.Text))
                    {
                        MessageBox.Show((string)Application.Current.FindResource("MSG_EnterCustomChar"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    else if (txtUserDefine2.Text.Length == 1)
                    {
                        MessageBox.Show((string)Application.Current.FindResource("MSG_EnterCustomChar"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    else if (string.Compare(txtUserDefine2.Text, "00") == 0)
                    {
                        MessageBox.Show((string)Application.Current.FindResource("MSG_EnterCustomChar"), (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    else
                    {
                        info.UserDefine = txtUserDefine2.Text;
                    }
                }

                info.CustomName = (string)comboKeyAssignment2.SelectedItem;
            }
            else
            {
                info.ButtonType = EButtonType.Default;
            }

            //ToSystem
            ButtonInfoHelper.UpdateToSystemInfo(info);
            btnChange2.IsEnabled = false;
            HideFunctionDetail();
        }

        /// <summary>
        /// Any function-tab radio change enables Change and clears error styles on both tabs.
        /// </summary>
        private void radio2_Checked(object sender, RoutedEventArgs e)
        {
            btnChange2.IsEnabled = true;
            RestoreStyle();
        }

        /// <summary>
        /// Enables txtUserDefine2 only when the last option is selected, using the same -1 == Count
        /// - 1 case on an empty list as the normal tab.
        /// </summary>
        private void comboKeyAssignment2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            btnChange2.IsEnabled = true;
            ComboBox cb = (ComboBox)sender;
            if (cb.SelectedIndex == cb.Items.Count - 1)
            {
                txtUserDefine2.IsEnabled = true;
            }
            else
            {
                txtUserDefine2.IsEnabled = false;
            }
        }

        /// <summary>
        /// Function-tab twin of Normal_Checked. It mirrors the lock state into NormalList rows with
        /// the same ScanKey whenever the hub reports the same locked state. Unlike the normal-tab
        /// handler, it has no keypad or model check.
        /// </summary>
        private void Function_Checked(object sender, RoutedEventArgs e)
        {
            if (this.Visibility == Visibility.Visible)
            {
                CheckBox checkBox = sender as CheckBox;
                ButtonInfo data = checkBox.DataContext as ButtonInfo;

                List<ButtonInfo> Buttons = FunctionList.ItemsSource as List<ButtonInfo>;
                int iIndex = 0;
                foreach (ButtonInfo info in Buttons)
                {
                    if (string.Compare(info.DefaultName, data.DefaultName) == 0)
                    {
                        break;
                    }
                    iIndex++;
                }

                if (FunctionList.SelectedIndex != iIndex)
                {
                    FunctionList.SelectedIndex = iIndex;
                    btnSettingPanel2.IsEnabled = true;
                }
                else
                {
                    AssignFunctionItem(data);
                }

                IButtonAssignamentHub instance = ButtonAssignamentFactory.GetInstance();
                bool bEqual = instance.IsSameLockedState();
                if (bEqual)
                {
                    foreach (ButtonInfo info in NormalList.ItemsSource)
                    {
                        if (info.ScanKey == data.ScanKey)
                        {
                            if (info.KeyLock != data.KeyLock)
                            {
                                info.ChangeLockeState();
                            }
                        }
                    }

                    NormalList.Items.Refresh();
                }
            }
        }

        /// <summary>
        /// Selects the unchecked row by DefaultName, mirrors its lock state to NormalList rows with
        /// the same ScanKey, then disables the function edit panel.
        /// </summary>
        private void Function_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.Visibility == Visibility.Visible)
            {
                CheckBox checkBox = sender as CheckBox;
                ButtonInfo data = checkBox.DataContext as ButtonInfo;

                List<ButtonInfo> Buttons = FunctionList.ItemsSource as List<ButtonInfo>;
                int iIndex = 0;
                foreach (ButtonInfo info in Buttons)
                {
                    if (string.Compare(info.DefaultName, data.DefaultName) == 0)
                    {
                        break;
                    }
                    iIndex++;
                }

                FunctionList.SelectedIndex = iIndex;

                IButtonAssignamentHub instance = ButtonAssignamentFactory.GetInstance();
                bool bEqual = instance.IsSameLockedState();
                if (bEqual)
                {
                    foreach (ButtonInfo info in NormalList.ItemsSource)
                    {
                        if (info.ScanKey == data.ScanKey)
                        {
                            if (info.KeyLock != data.KeyLock)
                            {
                                info.ChangeLockeState();
                            }
                        }
                    }

                    NormalList.Items.Refresh();
                }

                btnSettingPanel2.IsEnabled = false;
            }
        }

        /// <summary>
        /// Function-tab twin of AssignNormalItem. It fills the *2 controls from one row, with the
        /// same option lookup, fallback to index 0 and Change disabled last.
        /// </summary>
        private void AssignFunctionItem(ButtonInfo info)
        {
            RestoreStyle();
            EKeyMode keymode = (EKeyMode)info.KeyMode;

            IButtonAssignamentHub instance = ButtonAssignamentFactory.GetInstance();
            string[] optionname = instance.GetCustomOptionItems(keymode, info.ButtonID);

            comboKeyAssignment2.Items.Clear();

            foreach (string item in optionname)
            {
                comboKeyAssignment2.Items.Add(item);
            }

            switch (info.ButtonType)
            {
                case EButtonType.BroadcastEvent:
                    radioBroadcastEvent2.IsChecked = true;
                    comboKeyAssignment2.SelectedIndex = 0;
                    break;
                case EButtonType.LaunchApp:
                    radioLaunchApplication2.IsChecked = true;
                    comboKeyAssignment2.SelectedIndex = 0;
                    break;
                case EButtonType.KeyAssignment:
                    radioKeyAssignment2.IsChecked = true;

                    if(ButtonInfo.IsUserDefine(info))
                    {
                        comboKeyAssignment2.SelectedIndex = optionname.Length - 1;
                    }
                    else
                    {
                        int iIndex = 0;
                        foreach (string tmpName in optionname)
                        {
                            if (string.Compare(tmpName, info.CustomName) == 0)
                            {
                                comboKeyAssignment2.SelectedIndex = iIndex;
                                break;
                            }
                            iIndex++;
                        }

                        if (comboKeyAssignment2.SelectedIndex == -1)
                        {
                            comboKeyAssignment2.SelectedIndex = 0;
                        }
                    }
                    break;
                default:
                    radioDefaultSetting2.IsChecked = true;
                    comboKeyAssignment2.SelectedIndex = 0;
                    break;
            }

            txtDefaultSetting2.Text = info.DefaultName;
            txtBroadcastEvent2.Text = info.BroadcastEvent;
            txtLaunchApplication2.Text = info.LaunchApplication;
            txtUserDefine2.Text = info.UserDefine;

            btnChange2.IsEnabled = false;

            if (!info.KeyLock)
            {
                btnSettingPanel2.IsEnabled = true;
            }
            else
            {
                btnSettingPanel2.IsEnabled = false;
            }
        }

        /// <summary>
        /// Closes the function panel without changing the selected row.
        /// </summary>
        private void btnCancel2_Click(object sender, RoutedEventArgs e)
        {
            HideFunctionDetail();
        }

        /// <summary>
        /// Lets through only the digit keys (top row and numpad), A to F, the arrow keys, Back and
        /// Delete. Every other key is marked handled and never reaches the text box. Keys are
        /// tested, not characters, so A to F arrive in upper or lower case depending on Shift or
        /// Caps Lock.
        /// </summary>
        private void txtUserDefine2_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Back:
                case Key.Left:
                case Key.Up:
                case Key.Right:
                case Key.Down:
                case Key.Delete:
                case Key.D0:
                case Key.D1:
                case Key.D2:
                case Key.D3:
                case Key.D4:
                case Key.D5:
                case Key.D6:
                case Key.D7:
                case Key.D8:
                case Key.D9:
                case Key.A:
                case Key.B:
                case Key.C:
                case Key.D:
                case Key.E:
                case Key.F:
                case Key.NumPad0:
                case Key.NumPad1:
                case Key.NumPad2:
                case Key.NumPad3:
                case Key.NumPad4:
                case Key.NumPad5:
                case Key.NumPad6:
                case Key.NumPad7:
                case Key.NumPad8:
                case Key.NumPad9:
                    e.Handled = false;
                    break;
                default:
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Creates ViewHelp, then reads the description before calling SetControlValue, which reads
        /// description.KeypadType. A null ButtonData leaves the lists empty. Each Loaded reloads
        /// from the Global, so view edits not yet saved with SaveData are replaced.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                ViewHelp = new ViewBehavior();
                DeviceModel model_id = CYVATRAHelper.GetModelID();
                if (model_id == DeviceModel.TalvaVel_9200)
                {
                    ViewHelp.Interval = 0;
                }
                else
                {
                    ViewHelp.Interval = 60;
                }
                NormalList.DataContext = ViewHelp;

                description = CYVATRAHelper.GetDescribe();
                ButtonData = CYVATRAHelper.GetButtonSetting();

                if (ButtonData != null)
                {
                    SetControlValue(ButtonData);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteToLogFile(CYVATRAHelper.LogFile, ex.Message);
                MessageBox.Show(ex.Message, (string)Application.Current.FindResource("STR_AppName"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }


        /// <summary>
        /// Non-empty text clears that box's error style and enables Change. Emptying the box does
        /// neither, so btnChange_Click's own checks still catch an empty field.
        /// </summary>
        private void txt_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (tb != null && tb.Text.Length != 0)
            {
                Style Normal_Style = Application.Current.FindResource("CYVATRATextBoxStyle") as Style;
                tb.Style = Normal_Style;
                btnChange.IsEnabled = true;
            }
        }

        /// <summary>
        /// Function-tab twin of txt_TextChanged. It enables btnChange2 instead.
        /// </summary>
        private void txt2_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if (tb != null && tb.Text.Length != 0)
            {
                Style Normal_Style = Application.Current.FindResource("CYVATRATextBoxStyle") as Style;
                tb.Style = Normal_Style;
                btnChange2.IsEnabled = true;
            }
        }

        /// <summary>
        /// Closes whichever edit panels are open, using the ActiveCtrl flags to avoid running a
        /// hide animation on a panel that is already shut.
        /// </summary>
        public void RestoreDisplay()
        {
            if (ActiveCtrl)
            {
                HideDetail();
            }

            if (ActiveCtrl2)
            {
                HideFunctionDetail();
            }
        }

        /// <summary>
        /// Resets all six input boxes on both tabs to the normal style. Callers use it to drop
        /// error marks before new input or a fresh check.
        /// </summary>
        private void RestoreStyle()
        {
            Style Normal_Style = Application.Current.FindResource("CYVATRATextBoxStyle") as Style;
            txtLaunchApplication.Style = Normal_Style;
            txtBroadcastEvent.Style = Normal_Style;
            txtUserDefine.Style = Normal_Style;

            txtLaunchApplication2.Style = Normal_Style;
            txtBroadcastEvent2.Style = Normal_Style;
            txtUserDefine2.Style = Normal_Style;
        }

        /// <summary>
        /// Validates only the panels currently open and returns APPLOCK_INPUT_ERROR if any required
        /// field is empty. Only emptiness is checked here; the one-character and "00" rules apply
        /// only in the Change handlers. It resets InputError at the start, so the result reflects
        /// this call only.
        /// </summary>
        public CYVATRAErr PreCheck()
        {
            CYVATRAErr Error = CYVATRAErr.NONE;
            InputError = false;

            Style Normal_Style = Application.Current.FindResource("CYVATRATextBoxStyle") as Style;
            Style Error_Style = Application.Current.FindResource("CYVATRATextBoxErrorStyle") as Style;


            // Clears marks from any earlier check so only the fields failing now stay red.
            RestoreStyle();
            

            if (ActiveCtrl)
            {
                if (string.IsNullOrEmpty(txtLaunchApplication.Text))
                {
                    if (radioLaunchApplication.IsChecked == true)
                    {
                        txtLaunchApplication.Style = Error_Style;
                        InputError = true;
                    }
                }
                if (string.IsNullOrEmpty(txtBroadcastEvent.Text))
                {
                    if (radioBroadcastEvent.IsChecked == true)
                    {
                        txtBroadcastEvent.Style = Error_Style;
                        InputError = true;
                    }
                }

                // The custom value is flagged when it is empty and the last combo option is
                // selected, whichever radio is checked.
                if (string.IsNullOrEmpty(txtUserDefine.Text) && comboKeyAssignment.SelectedIndex == comboKeyAssignment.Items.Count - 1)
                {
                    txtUserDefine.Style = Error_Style;
                    InputError = true;
                }

                if (InputError)
                {
                    Error = CYVATRAErr.APPLOCK_INPUT_ERROR;
                }
            }

            // Errors found in the first block leave InputError true, so this block also returns
            // the error even if its own fields are filled.
            if (ActiveCtrl2)
            {
                if (string.IsNullOrEmpty(txtLaunchApplication2.Text))
                {
                    if (radioLaunchApplication2.IsChecked == true)
                    {
                        txtLaunchApplication2.Style = Error_Style;
                        InputError = true;
                    }
                }
                if (string.IsNullOrEmpty(txtBroadcastEvent2.Text))
                {
                    if (radioBroadcastEvent2.IsChecked == true)
                    {
                        txtBroadcastEvent2.Style = Error_Style;
                        InputError = true;
                    }
                }

                if (string.IsNullOrEmpty(txtUserDefine2.Text) && comboKeyAssignment2.SelectedIndex == comboKeyAssignment2.Items.Count - 1)
                {
                    txtUserDefine2.Style = Error_Style;
                    InputError = true;
                }

                if (InputError)
                {
                    Error = CYVATRAErr.APPLOCK_INPUT_ERROR;
                }
            }

            // NONE when no panel is open or every open panel passed.
            return Error;
        }
        #endregion
    }
}

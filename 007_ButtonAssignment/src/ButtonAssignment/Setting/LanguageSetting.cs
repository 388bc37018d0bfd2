/*
 * Holds every user-visible string for the button assignment UI, read through AbstractXMLSetting
 * from a per-language XML file. The constructor picks that file by reading DisplayLanguage from
 * the ButtonAssignmentSetting singleton, turning it into a CultureInfo, and asking
 * LanguageFileHelper for the matching file name under Info.LanguageSettingPath. The application
 * setting must therefore be obtainable before the first LanguageSetting is built. Each property is
 * one text entry whose DefaultValueEx attribute holds its English text.
 */
using System;
using System.Windows.Forms;
using Helper.Attribut;
using Helper.File.Setting;
using System.IO;

namespace ButtonAssignment.Setting
{
    /// <summary>
    /// 表示應用程式設定的類別
    /// </summary>
    public class LanguageSetting : AbstractXMLSetting<LanguageSetting>
    {
        /// <summary>
        /// 初始化 <see cref="LanguageSetting"/> 類別的新執行個體。
        /// </summary>
        public LanguageSetting()
        {
            SetFilePath(Info.LanguageSettingPath);
            // The file name is fixed here, so a later change of DisplayLanguage affects only
            // LanguageSetting instances constructed afterwards.
            string displayLanguage = ButtonAssignmentSetting.GetInstance().DisplayLanguage;
            System.Globalization.CultureInfo culture = LanguageHelper.GetCultureInfoByDisplayName(displayLanguage);
            string fileName = Helper.File.Setting.LanguageFileHelper.GetLanguageFileName(culture, null);
            SetFileName(fileName);
        }

        public void Initial()
        {
           
        }
		#region common
        /// <summary>
        /// Warning and Confirmation are plain titles without a colon, unlike the field labels
        /// further down that end in one.
        /// </summary>
        [DefaultValueEx("Warning")]
		public string Warning { get; set; }
        [DefaultValueEx("Confirmation")]
		public string Confirmation { get; set; }

		#endregion

		#region menu
		/// <summary>
		/// Menu_Security and Security_Title share the default text "Security" but are separate
		/// properties, so each can be translated differently.
		/// </summary>
		[DefaultValueEx("Security")]
		public string Menu_Security { get; set; }
		[DefaultValueEx("Input password")]
		public string Menu_InputPassword { get; set; }
		[DefaultValueEx("Import")]
		public string Menu_Import { get; set; }
		[DefaultValueEx("Export")]
		public string Menu_Export { get; set; }
		[DefaultValueEx("Language")]
		public string Menu_Language { get; set; }
		[DefaultValueEx("User Profile")]
		public string Menu_UserProfile { get; set; }
		[DefaultValueEx("Send OEM Code")]
		public string Menu_SendOEMCode { get; set; }
		[DefaultValueEx("Reset to default")]
		public string Menu_ResetToDefault { get; set; }
		[DefaultValueEx("Read from device")]
		public string Menu_ReadfromDevice { get; set; }
		[DefaultValueEx("Write to device")]
		public string Menu_WriteToDevice { get; set; }
		[DefaultValueEx("About")]
		public string Menu_About { get; set; }
		[DefaultValueEx("Exit")]
		public string Menu_Exit { get; set; }
		#endregion

		#region main
		[DefaultValueEx("Icon")]
		public string Icon { get; set; }
		[DefaultValueEx("Key")]
		public string Key { get; set; }
		[DefaultValueEx("Enabled")]
		public string Enabled { get; set; }
		[DefaultValueEx("Normal Mode")]
		public string NormalMode { get; set; }
		[DefaultValueEx("Function Mode")]
		public string FunctionMode { get; set; }
		[DefaultValueEx("Device Setting")]
		public string DeviceSetting { get; set; }
		[DefaultValueEx("Default Setting")]
		public string DefaultSetting { get; set; }
        /// <summary>
        /// This is a format string with one placeholder: string.Format with "Home" yields "Are you
        /// sure you want to update &lt;&lt;Home&gt;&gt;?". A translation that drops {0} loses the
        /// name, and a stray brace makes string.Format throw a FormatException.
        /// </summary>
        [DefaultValueEx("Are you sure you want to update <<{0}>>?")]
        public string AreYouSureYouWantToUpdateIt { get; set; }
        /// <summary>
        /// The backslash-escaped quotes make the default text read: Can not find "CP_Keypad.dll".
        /// </summary>
        [DefaultValueEx("Can not find \"CP_Keypad.dll\".")]
        public string CannotFindCP_KeypadDll { get; set; }
		#endregion

		#region profile
		[DefaultValueEx("Profile Name:")]
		public string Profile_Name { get; set; }
		[DefaultValueEx("Add Profile")]
		public string Profile_Title { get; set; }
		[DefaultValueEx("Please input a profile name.")]
		public string Profile_PleaseInputAProfileName { get; set; }
		#endregion

		#region OpenFileDialog
		[DefaultValueEx("Open File")]
		public string OpenFileDialog_OpenFile { get; set; }
		[DefaultValueEx("Folder:")]
		public string OpenFileDialog_Folder { get; set; }
		[DefaultValueEx("Type:")]
		public string OpenFileDialog_Type { get; set; }
		[DefaultValueEx("Name")]
		public string OpenFileDialog_ColumnName { get; set; }
		[DefaultValueEx("Folder")]
		public string OpenFileDialog_ColumnFolder { get; set; }
		[DefaultValueEx("Date")]
		public string OpenFileDialog_ColumnDate { get; set; } 
		#endregion
        
        #region UpdateButton
		[DefaultValueEx("Key Settings Detail")]
		public string UpdateButton_Title { get; set; }
		[DefaultValueEx("Default")]
		public string UpdateButton_Default { get; set; }
		[DefaultValueEx("Custom")]
		public string UpdateButton_Custom { get; set; }
		[DefaultValueEx("Launch Application")]
		public string UpdateButton_LaunchApplication { get; set; }
		[DefaultValueEx("Broadcast Event")]
		public string UpdateButton_BroadcastEvent { get; set; }
		/// <summary>
		/// The range 00 to FF is one byte written as two hex digits.
		/// </summary>
		[DefaultValueEx("Please enter hex values. (00~FF)")]
		public string UpdateButton_PleaseEnterHexValues { get; set; }
		[DefaultValueEx("Please specify the program path.")]
		public string UpdateButton_PleaseSpecifyTheProgramPath { get; set; }
        [DefaultValueEx("Only numbers and case-sensitive alphabets are accepted for event strings.")]
        public string UpdateButton_OnlyNumbersAndCaseSensitiveAlphabetsAreAcceptedForEventStrings { get; set; }
        #endregion
        #region ButtonConvert
        [DefaultValueEx("Cannot initialize from registry!")]
        public string ButtonConvert_CannotInitialFromRegistry { get; set; }
        #endregion

        #region UserProfile
        [DefaultValueEx("User Profile:")]
        public string UserProfile_Title { get; set; }
        [DefaultValueEx("Empty")]
        public string UserProfile_Empty { get; set; }
        /// <summary>
        /// Uses the same one-placeholder pattern as AreYouSureYouWantToUpdateIt, with {0} receiving
        /// the item to delete.
        /// </summary>
        [DefaultValueEx("Are you sure you want to delete <<{0}>>?")]
        public string UserProfile_AreYouSureYouWantToDeleteIt { get; set; }
        #endregion
        #region ButtonSetting
        [DefaultValueEx("Invalid settings! Keypad type does not match.")]
        public string ButtonSetting_InvalidSettingsKeypadTypeDoesNotMatch { get; set; }
        #endregion

        #region Security

        [DefaultValueEx("Security")]
		public string Security_Title { get; set; }
		/// <summary>
		/// Security_Password and InputPassword_Password both default to "Password:" yet stay
		/// separate properties for their two regions.
		/// </summary>
		[DefaultValueEx("Password:")]
		public string Security_Password { get; set; }
		[DefaultValueEx("Confirmation:")]
		public string Security_Confirmation { get; set; }
        [DefaultValueEx("Invalid settings!")]
        public string Security_InvalidSettings { get; set; }
        #endregion

        #region InputPassword
		[DefaultValueEx("Input Password")]
		public string InputPassword_Title { get; set; }
		[DefaultValueEx("Password:")]
		public string InputPassword_Password { get; set; }
		[DefaultValueEx("Incorrect password")]
		public string InputPassword_IncorrectPassword { get; set; } 
        #endregion

        #region SendOEMCode
        /// <summary>
        /// SendOEMCode_SendOEMCode repeats Menu_SendOEMCode's default text as an independent
        /// property.
        /// </summary>
        [DefaultValueEx("Send OEM Code")]
        public string SendOEMCode_SendOEMCode { get; set; }
        [DefaultValueEx("Send Blue-Key OEM Code")]
        public string SendOEMCode_SendBlueKeyOEMCode { get; set; }
        [DefaultValueEx("Send Orange-Key OEM Code")]
        public string SendOEMCode_SendOrangeKeyOEMCode { get; set; }

        #endregion
    }
}

/*
 * Holds the application's XML-backed settings, stored as ButtonAssignmentSettings.xml in the
 * folder given by Info.SettingPath, with defaults taken from the DefaultValueEx attributes.
 */
#region Using Directives
using System;

using Helper.Attribut;
using Helper.File.Setting;
#endregion

namespace ButtonAssignment.Setting
{
    /// <summary>
    /// 按键设置
    /// </summary>
    public class ButtonAssignmentSetting : AbstractXMLSetting<ButtonAssignmentSetting>
    {
        #region Public Constructor
        /// <summary>
        /// 按键设置 构造函数
        /// </summary>
        public ButtonAssignmentSetting()
        {
            SetFilePath(Info.SettingPath);
            SetFileName("ButtonAssignmentSettings");
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Declared without override, so calls made through an AbstractXMLSetting reference, as in
        /// GetInstance and ResetToDefault, run the base Initial instead.
        /// </summary>
        public void Initial()
        {
        }
        #endregion

        #region Public Properties
        [DefaultValueEx("")]
        public String Password { get; set; }
        
        [DefaultValueEx("")]
        public String DisplayLanguage { get; set; }
        #endregion

        #region 设置项版本
        [DefaultValueEx("1.0")]//First released version
        public String SettingVersion { get; set; }
        #endregion
    }
}

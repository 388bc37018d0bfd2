/*
 * Holds the reader configuration values kept in an XML settings file named ReaderSettings, in the
 * folder Info.SettingPath gives. The constructor points the base class at that file, and each
 * property carries its default through DefaultValueEx, such as false for AutoRun and "1.0" for
 * SettingVersion.
 */
using Helper.File.Setting;

namespace ReaderConfig.Setting
{
    public class ReaderConfigSetting : AbstractXMLSetting<ReaderConfigSetting>
    {
        #region -- 建構子 --
        public ReaderConfigSetting()
        {
            SetFilePath(Info.SettingPath);
            SetFileName("ReaderSettings");
        }
        #endregion

        #region -- 供外部使用的設定變數 --
        /// <summary>
        /// 顯示語言
        /// </summary>
        [Helper.Attribut.DefaultValueEx("")]
        public string DisplayLanguage { get; set; }

        /// <summary>
        /// 設定檔版本
        /// </summary>
        [Helper.Attribut.DefaultValueEx("1.0")]
        public string SettingVersion { get; set; }

        /// <summary>
        /// 開機自動執行
        /// </summary>
        [Helper.Attribut.DefaultValueEx(false)]
        public bool AutoRun { get; set; }

        /// <summary>
        /// Profile名稱
        /// </summary>
        [Helper.Attribut.DefaultValueEx("")]
        public string ProfileNmae { get; set; }
        #endregion
    }
}

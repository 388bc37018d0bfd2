/*
 * Holds the application name and the fixed device folders for its language, info and user
 * settings.
 */
namespace ReaderConfig
{
    public class Info
    {
        public const string AppName = "ReaderConfig";
        /// <summary>
        /// These three paths are static but not const, so they can be reassigned at run time.
        /// </summary>
        public static string LanguageSettingPath = @"\Windows\TalvaVelSettings\ReaderConfig\language";
        public static string SettingPath = @"\Windows\TalvaVelSettings\ReaderConfig\info";
        public const string TalvaVelSettingPath = @"\Windows\TalvaVelSettings\";
        public static string UserProfilePath = @"\Windows\TalvaVelSettings\ReaderConfig\user";
    }
}

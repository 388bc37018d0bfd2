namespace ButtonAssignment
{
    public class Info
    {
        public const string AppName = "ButtonAssignment";
        /// <summary>
        /// Both paths sit under TalvaVelSettingPath; rooted at \Windows, a device-style path with no
        /// drive letter.
        /// </summary>
        public static string SettingPath = @"\Windows\TalvaVelSettings\ButtonAssignment\info";
        public static string LanguageSettingPath = @"\Windows\TalvaVelSettings\ButtonAssignment\language";
        public const string TalvaVelSettingPath = @"\Windows\TalvaVelSettings\";

        public Info() { }
    }
}

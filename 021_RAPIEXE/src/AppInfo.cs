namespace RAPI_EXE
{
    /// <summary>
    /// One application entry; Filename must not be empty.
    /// </summary>
    public class AppInfo
    {
        
        /// <summary>
        /// 执行文件的名字，不能为空
        /// </summary>
        public string Filename { get; set; }

        /// <summary>
        /// 图标完整绝对路径
        /// </summary>
        public string IconPath { get; set; }
        /// <summary>
        /// 快捷方式，有这个字段时，必须有链接文件名字，比如Console.exe
        /// </summary>
        public string Shortcut { get; set; }
    }
}

using System;

namespace Helper.Info
{
    /// <summary>
    /// 此類別用於取得應用程式相關訊息
    /// </summary>
    public class AppInfo
    {

        /// <summary>
        /// 取得應用程式運作目錄
        /// </summary>
        public static string AppPath
        {
            get
            {
               // This is the folder of the first module of the assembly that contains this helper,
               // which need not be the program that started.
               return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName); 
            }
        }

        /// <summary>
        /// 取得應用程式版本
        /// </summary>
        public static string AppVersion
        {
            get
            {
                System.Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                return ver.ToString();
            }
        }
    }
}

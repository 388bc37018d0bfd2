/*
 * Reports the folder and the version of the assembly that contains this class, computing both
 * again on every read.
 */
using System;
using System.Reflection;
using System.IO;

namespace Helper.Info
{
    /// <summary>
    /// [需要包含System.Reflection 和 System.IO名称空间] 
    /// 应用程序信息对象
    /// </summary>
    public class AppInfo
    {
        /// <summary>
        /// 应用程序所在路径
        /// </summary>
        public static string AppPath
        {
            get
            {
                string sResult = Path.GetDirectoryName(
                    Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                return sResult;
            }
        }
        /// <summary>
        /// 应用程序版本
        /// </summary>
        public static string AppVersion
        {
            get
            {
                Version ver = Assembly.GetExecutingAssembly().GetName().Version;
                // Version.ToString yields the components the assembly version defines, e.g.
                // 1.0.0.0.
                return ver.ToString();
            }
        }
    }
}

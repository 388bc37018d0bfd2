using System;
using System.Net;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace ShareLib
{
    public class Utilities
    {
        /// <summary>
        /// The address of this host on the deployment network: "" = looked up through DNS
        /// (GetHostIP), else a setting used as it is (e.g. 127.0.0.1), which is also the address
        /// the servers listen on.
        /// </summary>
        public static string HostIP = "";

        /// <summary>The servers' listen address: every interface, or HostIP when set.</summary>
        public static IPAddress ListenAddress
        {
            get { return (HostIP == "") ? IPAddress.Any : IPAddress.Parse(HostIP); }
        }

        /// <summary>
        /// 取得MD5 CheckCode
        /// </summary>
        /// <param name="stream">Stream data</param>
        /// <returns></returns>
        public static string GetMD5CheckCode(Stream stream)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = null;
                hash = md5.ComputeHash(stream);

                StringBuilder sb = new StringBuilder();
                foreach (var val in hash)
                {
                    // Each byte becomes two uppercase hex digits, so an MD5 string is always 32
                    // characters; byte 0x0A gives "0A".
                    sb.Append(string.Format("{0:X2}", val));
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// 取得檔案MD5值
        /// </summary>
        /// <param name="localPath"></param>
        /// <returns></returns>
        public static string GetLocalFileMD5(string localPath)
        {
            // "" is the only failure result. A missing file and any exception while opening or
            // hashing both end with "".
            string md5 = "";
            try
            {
                if (!File.Exists(localPath)) return md5;
                // File.Open with only a mode requests read/write access and no sharing. A
                // read-only or in-use file throws here and the method returns "".
                using (Stream stream = File.Open(localPath, FileMode.Open))
                {
                    md5 = GetMD5CheckCode(stream);
                }
            }
            catch (Exception)
            {
            }
            return md5;

        }
        /// <summary>
        /// Execute File / Wait File Done
        /// </summary>
        /// <param name="filePath">File Name</param>
        /// <param name="arg">Execute argument</param>
        /// <returns></returns>
        public static bool ExecuteFile(string filePath, string arg)
        {
            try
            {
                if (!File.Exists(filePath)) return false;

                Process myproc = new Process();
                // the full path: a device path (\Windows\x) is mapped to the file under Mono too
                myproc.StartInfo.FileName = Path.GetFullPath(filePath);
                // Without the shell, filePath must be an executable, not a document opened through
                // a file association.
                myproc.StartInfo.UseShellExecute = false;
                myproc.StartInfo.Arguments = arg;
                // This blocks until the process exits, with no time limit. It returns true
                // whatever the exit code is.
                if (!myproc.Start()) return false;

                //等候AutoIns執行完畢
                myproc.WaitForExit();


            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 取得目前執行檔位置
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static string GetCurrentFolder(System.Reflection.Assembly assembly)
        {
            // CodeBase is a URI string, so the result keeps the "file:" scheme rather than being a
            // plain local path.
            return Path.GetDirectoryName(assembly.GetName().CodeBase);
        }
        /// <summary>
        /// 取得目前執行檔版本
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static string GetVersion(System.Reflection.Assembly assembly)
        {
            return assembly.GetName().Version.ToString();
        }
        /// <summary>
        /// 等待系統網路
        /// </summary>
        /// <returns></returns>
        public static bool NetworkAvailable(int msTimeout)
        {
            bool result = false;
            int tryTime = System.Environment.TickCount + msTimeout;
            while (Environment.TickCount <= tryTime)
            {
                // A DNS failure inside GetHostIP throws out of this method instead of counting as
                // "not yet available".
                if (GetHostIP() != "")
                {
                    result = true;
                    break;
                }
                System.Threading.Thread.Sleep(10);
            }
            return result;
        }
        /// <summary>
        /// 取得Host網路IP
        /// </summary>
        /// <returns></returns>
        public static string GetHostIP()
        {
            if (HostIP != "") return HostIP;
            return GetIP(Dns.GetHostName());
        }
        /// <summary>
        /// 根據DNS名字取得IP
        /// </summary>
        /// <param name="dnsName">DNS名字</param>
        /// <returns></returns>
        public static string GetIP(string dnsName)
        {
            string result = "";

            IPAddress[] IPs = Dns.GetHostEntry(dnsName).AddressList;
            foreach (IPAddress address in IPs)
            {
                if (address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                {
                    //Host loopback
                    if (address.ToString() == "127.0.0.1") continue;

                    //virtual adapter
                    if (address.ToString() == "192.168.55.101") continue;

                    //Loopback of Network adapter HP NC308i Integrated Lights-Out (WEB Ver.)
                    if (address.ToString() == "169.254.2.1") continue;

                    // Later matches overwrite earlier ones, so among several remaining IPv4
                    // addresses the last one wins. IPv6 addresses are ignored, and "" means none
                    // was left.
                    result = address.ToString();
                    continue;
                }
            }
            return result;
        }
        /// <summary>
        /// 輸出除錯訊息
        /// </summary>
        /// <param name="msg"></param>
        public static void ShowDebug(string msg)
        {
        }
        /// <summary>
        /// 輸出控制台訊息
        /// </summary>
        /// <param name="msg"></param>
        public static void ShowConsole(string msg)
        {
            Console.WriteLine(string.Format("[{0}] {1}", DateTime.Now.ToString("HH:mm:ss") , msg));
        }
        /// <summary>
        /// URL Encoding
        /// </summary>
        /// <param name="url">原始字串</param>
        /// <returns>Encode之後的字串</returns>
        public static string UrlEncoding(string url)
        {
            try
            {
                string[] specialCharList = { "\r", "\n", "'", " ", "#" };
                
                //針對特殊字元編碼
                foreach (var specialChar in specialCharList)
                {
                    if (url.Contains(specialChar))
                    {
                        // Each listed character becomes '%' plus its two-digit hex code, so a
                        // space becomes "%20" and "#" becomes "%23".
                        url = url.Replace(specialChar, string.Format("%{0:X2}", (int)specialChar[0]));
                    }
                }
                
                return url;
            }
            catch (Exception)
            {
                // A null url throws on Contains and ends here as "".
                return "";
            }

        }
        /// <summary>
        /// URL Decoding
        /// </summary>
        /// <param name="url">編碼過的字串</param>
        /// <returns></returns>
        public static string UrlDecoding(string url)
        {
            try
            {

                string r = url;

                MatchCollection mc = Regex.Matches(url, "[%][0-9A-Za-z]{2}");
                foreach (Match m in mc)
                {
                    //頭一碼為%
                    r = r.Replace(m.Value, ((char)Convert.ToInt32(m.Value.Substring(1), 16)).ToString());
                }
                return r;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}

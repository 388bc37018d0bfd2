/*
 * Writes objects to XML files and reads them back with XmlSerializer, and deserializes an object
 * from a Rijndael-encrypted file. Save and Read log each outcome through Log.WriteLog, as "OK" or
 * as the exception text, and turn most failures into a log entry rather than an exception.
 * DecryptAndDeserialize writes no log and returns null on failure. A path helper builds a name
 * ending in .xml.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using System.Reflection;

namespace RAPI_EXE
{
    /// <summary>
    /// 序列化工具類
    /// </summary>
    class XmlTool
    {
        /// <summary>
        /// Overwrites any existing file at the path; a failure anywhere, including a null obj, is
        /// caught and logged rather than thrown.
        /// </summary>
        public static void Save(string real_file_path, object obj)
        {
            Log log = new Log();
            try
            {
                FileInfo file = new FileInfo(real_file_path);
                // The parent folder is created only when the file is missing, because StreamWriter
                // cannot create a file in a folder that does not exist.
                if (!file.Exists)
                {
                    DirectoryInfo dir = file.Directory;
                    if (!dir.Exists)
                    {
                        dir.Create();
                    }
                }
                // The serializer uses the runtime type of obj, so a CellularList is written with
                // its own root element even when it is passed as object.
                System.Type type = obj.GetType();
                TextWriter textWriter = new StreamWriter(@real_file_path);
                XmlSerializer xmlSerializer = new XmlSerializer(type);
                xmlSerializer.Serialize(textWriter, obj);
                textWriter.Close();
                log.WriteLog("Save", real_file_path, "OK");
            }
            catch (Exception exception)
            {
                log.WriteLog("Save", real_file_path, exception.ToString());
            }
        }

        /// <summary>
        /// Returns the object typed as object, so callers cast it; a deserialization error is
        /// logged and gives null.
        /// </summary>
        public static object Read<T>(string real_file_path)
        {
            Log log = new Log();
            // Opened before the try, so a missing or unreadable file throws to the caller instead
            // of being logged.
            TextReader textReader = new StreamReader(@real_file_path);
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                object obj = xmlSerializer.Deserialize(textReader);
                textReader.Close();
                log.WriteLog("Read", real_file_path, "OK");
                return (T)obj;
            }
            catch (Exception exception)
            {
                textReader.Close();
                log.WriteLog("Read", real_file_path, exception.ToString());
                return null;
            }
        }

        private const string particularKey  = "<ENCRYPTION_KEY>";
        /// <summary>
        /// Decrypts the file stream as it is read and deserializes the plain XML into the given
        /// type; any decryption or XML error gives null.
        /// </summary>
        public static object DecryptAndDeserialize(System.Type type, string path)
        {
            object obj = null;
            FileStream f = new FileStream(path, FileMode.Open);
            if (f != null)
            {
                StreamReader reader = new StreamReader(f);
                // The same bytes serve as key and initialization vector, so their length must suit
                // both, which means 16 bytes with the default 128-bit block size.
                byte[] keyBytes = Encoding.Default.GetBytes(particularKey);
                RijndaelManaged rijndaelManaged = new RijndaelManaged();
                CryptoStream cryptoStream = new CryptoStream(f, rijndaelManaged.CreateDecryptor(keyBytes, keyBytes), CryptoStreamMode.Read);
                try
                {
                    XmlSerializer xs = new XmlSerializer(type);
                    obj = xs.Deserialize(cryptoStream);
                }
                catch
                {

                }
                finally
                {
                    // Closing the reader also closes f, the stream it wraps.
                    reader.Close();
                    f.Close();
                    f = null;
                }
            }
            return obj;
        }

        /// <summary>
        /// 帶路徑再加檔名
        /// </summary>
        /// <param name="file_path"></param>
        /// <param name="file_name"></param>
        /// <returns></returns>
        private static string GetRealFileName(string file_path, string file_name)
        {
            // A null or blank path falls back to the folder of the executing assembly's first
            // module; for example, "C:\data" and "cfg" give "C:\data\cfg.xml".
            string real_file_path = file_path;
            if (file_path == null || file_path.Trim().Length == 0)
            {
                real_file_path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            }
            return real_file_path = real_file_path + @"\" + file_name + @".xml";
        }
    }
}

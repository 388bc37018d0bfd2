/*
 * Moves objects to and from XML files with XmlSerializer. Save and Read log every outcome through
 * Log and turn failures into a log entry or a null result rather than an exception.
 * DecryptAndDeserialize reads a Rijndael-encrypted XML file and logs nothing. GetRealFileName
 * builds a ".xml" path that defaults to the program's own folder.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;

using System.Security.Cryptography;

namespace CYVATRA
{
    class XmlTool
    {
        private const string particularKey = "KEY_PLACEHOLDER_";
        /// <summary>
        /// Creates the missing parent folder, then overwrites any existing file. Exceptions,
        /// including a null obj, are caught and logged, not rethrown.
        /// </summary>
        public static void Save(string real_file_path, object obj)
        {
            Log log = new Log();
            try
            {
                FileInfo finfo = new FileInfo(real_file_path);
                if (!finfo.Exists)
                {
                    DirectoryInfo dinfo = finfo.Directory;
                    if (!dinfo.Exists)
                    {
                        dinfo.Create();
                    }
                }

                // The runtime type is used, so a derived object is written with its own members.
                Type obj_type = obj.GetType();
                TextWriter file = new StreamWriter(real_file_path);
                XmlSerializer xml = new XmlSerializer(obj_type);
                xml.Serialize(file, obj);
                file.Close();

                log.WriteLog("Save", real_file_path, "OK");
            }
            catch (Exception e)
            {
                log.WriteLog("Save", real_file_path, e.ToString());
            }
        }

		/// <summary>
		/// Returns an object that the caller must cast to T. It returns null on any failure, such
		/// as a missing file or bad XML, after logging the exception text.
		/// </summary>
		public static object Read<T>(string real_file_path)
		{
			Log log = new Log();
			try
			{
				TextReader file = new StreamReader(real_file_path);
				XmlSerializer xml = new XmlSerializer(typeof(T));
				object obj = xml.Deserialize(file);
				file.Close();

				log.WriteLog("Read", real_file_path, "OK");

				return obj;
			}
			catch (Exception e)
			{
				log.WriteLog("Read", real_file_path, e.ToString());
				return null;
			}
		}

        /// <summary>
        /// The same key bytes serve as both the Rijndael key and the IV. With the default 128-bit
        /// block, they must be exactly 16 bytes. An exception from opening the file propagates, but
        /// a decryption or deserialization error yields null.
        /// </summary>
        public static object DecryptAndDeserialize(Type type, string path)
        {
            object theObj = null;
            FileStream fs = new FileStream(path, FileMode.Open);

            if (fs != null)
            {
                StreamReader sr = new StreamReader(fs);

                // Encoding.Default is the platform code page, so the key bytes depend on it.
                byte[] key = Encoding.Default.GetBytes(particularKey);
                RijndaelManaged rijndael = new RijndaelManaged();
                CryptoStream cs = new CryptoStream(fs, rijndael.CreateDecryptor(key, key), CryptoStreamMode.Read);
                try
                {
                    XmlSerializer xml = new XmlSerializer(type);
                    theObj = xml.Deserialize(cs);
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Closing the reader also closes the underlying stream.
                    sr.Close();
                    fs.Close();
                    fs = null;
                }
            }

            return theObj;
        }
		
        /// <summary>
        /// A null or blank file_path falls back to the folder of the executing assembly. For
        /// example, ("\Temp", "cfg") gives "\Temp\cfg.xml".
        /// </summary>
        private static string GetRealFileName(string file_path, string file_name)
        {
            string ret_path = file_path;
            
            if (file_path == null || file_path.Trim().Length == 0)
            {
                ret_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            }

            ret_path = ret_path + "\\" + file_name + ".xml";

            return ret_path;
        }
    }
}

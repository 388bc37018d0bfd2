/*
 * Writes objects to XML files and reads them back, either as plain XML or through a Rijndael
 * cipher. The key bytes come from a fixed string in the system default encoding and are passed as
 * both key and IV. Encrypted files therefore need the same constant to be read back through
 * DecryptAndDeserialize. Every method returns at once on an empty path. The readers return null
 * for a missing file or on any read or parse failure, and the writers swallow serialization
 * errors.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;

namespace MobileDeployment.Helper.File
{
    public class XMLSerializerHelper
    {
        private const string particularKey = "REPLACE_WITH_KEY";

        public static void EncryptAndSerialize(object obj, string path)
        {
            if (string.IsNullOrEmpty(path))
                return;

            // FileMode.Create truncates an existing file, so the previous contents are gone even
            // if serialization then fails.
            FileStream fs = System.IO.File.Open(path, FileMode.Create);
            if (fs != null)
            {
                RijndaelManaged algorithm = new RijndaelManaged();
                byte[] key = Encoding.Default.GetBytes(particularKey);
                CryptoStream cs = new CryptoStream(fs, algorithm.CreateEncryptor(key, key), CryptoStreamMode.Write);
                try
                {
                    XmlSerializer xs = new XmlSerializer(obj.GetType());
                    xs.Serialize(cs, obj);
                }
                catch
                {
                }
                finally
                {
                    // Closing the CryptoStream before fs lets it write its final padded block to a
                    // stream that is still open.
                    cs.Close();
                    fs.Close();
                    fs = null;
                }
            }
        }

        /// <summary>
        /// Same steps as EncryptAndSerialize, but the XML goes to the file unencrypted.
        /// </summary>
        public static void OnlySerialize(object obj, string path)
        {
            if (string.IsNullOrEmpty(path))
                return;

            FileStream fs = System.IO.File.Open(path, FileMode.Create);
            if (fs != null)
            {
                try
                {
                    XmlSerializer xs = new XmlSerializer(obj.GetType());
                    xs.Serialize(fs, obj);
                }
                catch
                {
                }
                finally
                {                    
                    fs.Close();
                    fs = null;
                }
            }
        }

        /// <summary>
        /// Returns null when the path is empty, the file is missing, or decryption or
        /// deserialization throws. Callers must check for null and cast the result to type.
        /// </summary>
        public static object DecryptAndDeserialize(Type type, string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;

            if (!System.IO.File.Exists(path))
                return null;

            object obj = null;
            FileStream fs = new FileStream(path, FileMode.Open);
            if (fs != null)
            {
                StreamReader sr = new StreamReader(fs);
                byte[] key = Encoding.Default.GetBytes(particularKey);
                RijndaelManaged algorithm = new RijndaelManaged();
                CryptoStream cs = new CryptoStream(fs, algorithm.CreateDecryptor(key, key), CryptoStreamMode.Read);
                try
                {
                    XmlSerializer xs = new XmlSerializer(type);
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // With DTD processing prohibited and no resolver set, the reader follows no
                    // external references in the file.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    obj = xs.Deserialize(XmlReader.Create(cs, settings));
                }
                catch
                {
                }
                finally
                {
                    sr.Close();
                    fs.Close();
                    fs = null;
                }
            }
            return obj;
        }

        /// <summary>
        /// Plain counterpart of DecryptAndDeserialize, with the same null rules, for files written
        /// by OnlySerialize.
        /// </summary>
        public static object OnlyDeserialize(Type type, string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;

            if (!System.IO.File.Exists(path))
                return null;

            object obj = null;
            FileStream fs = new FileStream(path, FileMode.Open);
            if (fs != null)
            {                
                try
                {
                    XmlSerializer xs = new XmlSerializer(type);
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    obj = xs.Deserialize(XmlReader.Create(fs, settings));
                }
                catch
                {
                }
                finally
                {                    
                    fs.Close();
                    fs = null;
                }
            }
            return obj;
        }
    }
}

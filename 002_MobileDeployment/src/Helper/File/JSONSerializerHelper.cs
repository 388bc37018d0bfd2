/*
 * Writes objects to files as JSON and reads them back, in two forms. The plain form streams
 * indented JSON through a JsonSerializer. The encrypted form UTF-8 encodes indented JSON, encrypts
 * it with Rijndael in CBC mode with PKCS7 padding, and stores it as one Base64 line. Encryption
 * and decryption build their cipher from the same static key and IV strings, so a file reads back
 * only with the values it was written with. Failures come back as CYVATRAErr codes or null/empty
 * results, except in OnlyDeserialize, which lets errors reach the caller.
 */
using System;
using System.Text;

using System.IO;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace MobileDeployment.Helper.File
{
    public class JSONSerializerHelper
    {
        /// <summary>
        /// The cipher uses the UTF-8 bytes of these strings. Their byte counts must be a valid
        /// Rijndael key size and the 16-byte block size, or the assignment throws and is reported
        /// as SERIALIZER_FAIL or an empty string.
        /// </summary>
        private static string key = @"REPLACE_WITH_24CHAR_KEY_";
        private static string iv = @"REPLACE_16CH_IV_";

        /// <summary>
        /// Returns EMPTY_PATH for a null or empty path, NONE after writing, and SERIALIZER_FAIL for
        /// any exception while opening or writing. An existing file is overwritten, and properties
        /// whose value is null are left out of the output.
        /// </summary>
        public static CYVATRAErr OnlySerialize(object obj, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return CYVATRAErr.EMPTY_PATH;
            }

            try
            {
                JsonSerializer serializer = new JsonSerializer()
                {
                    NullValueHandling = NullValueHandling.Ignore,
                    Formatting = Formatting.Indented
                }; 

                using (StreamWriter sw = new StreamWriter(path))
                {
                    using (JsonWriter jw = new JsonTextWriter(sw))
                    {
                        serializer.Serialize(jw, obj);
                    }
                }

                return CYVATRAErr.NONE;

            }
            catch {
                return CYVATRAErr.SERIALIZER_FAIL;
            }

        }

        /// <summary>
        /// Returns null for a null or empty path without touching disk. A missing file or malformed
        /// JSON throws to the caller.
        /// </summary>
        public static object OnlyDeserialize(Type type, string path)
        {
            
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            object obj = null;

            using (StreamReader sr = System.IO.File.OpenText(path))
            {
                JsonTextReader jr = new JsonTextReader(sr);
                JsonSerializer serializer = new JsonSerializer();
                
                obj = serializer.Deserialize(jr, type);   
            }

            return obj;
        }

        public static CYVATRAErr EncryptAndSerialize(object obj, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return CYVATRAErr.EMPTY_PATH;
            }

            // Unlike OnlySerialize, null properties are written here as explicit null values.
            string json = JsonConvert.SerializeObject(obj, Newtonsoft.Json.Formatting.Indented); 

            if (string.IsNullOrEmpty(json))
            {
                return CYVATRAErr.SERIALIZER_FAIL;
            }

            try
            {

                byte[] clearBytes = Encoding.UTF8.GetBytes(json);

                RijndaelManaged rijn = new RijndaelManaged();
                
                rijn.Key = Encoding.UTF8.GetBytes(key);
                rijn.IV = Encoding.UTF8.GetBytes(iv); 
                rijn.Mode = CipherMode.CBC;
                rijn.Padding = PaddingMode.PKCS7; 

                ICryptoTransform encryptor = rijn.CreateEncryptor(); 

                
                // The whole buffer is encrypted in one call, and PKCS7 pads it to a multiple of 16
                // bytes. For example, 20 bytes of JSON become 32 cipher bytes, which is 44 Base64
                // characters.
                string encryptedText = Convert.ToBase64String(encryptor.TransformFinalBlock(clearBytes, 0, clearBytes.Length));

                StreamWriter sw = new StreamWriter(path);
                // WriteLine adds a line break after the Base64 text; Convert.FromBase64String in
                // DecryptAndDeserialize ignores that whitespace.
                sw.WriteLine(encryptedText); 
                sw.Close();
                 
                return CYVATRAErr.NONE;

            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error {0}", ex.Message);  
                return CYVATRAErr.SERIALIZER_FAIL;
            }

        }

        /// <summary>
        /// Returns the decrypted JSON text, not an object, so the caller must deserialize it.
        /// Returns null when the file does not exist, and an empty string when reading, Base64
        /// decoding or decryption fails, for example on a file written with another key.
        /// </summary>
        public static string DecryptAndDeserialize(string path)
        {
            if (!System.IO.File.Exists(path))
            {
                return null;
            }

            try
            {
                StreamReader sr = new StreamReader(path);
                string encryptedText = sr.ReadToEnd();
                sr.Close();

                byte[] cipherBytes = Convert.FromBase64String(encryptedText);
                RijndaelManaged rijn = new RijndaelManaged(); 

                rijn.Key = Encoding.UTF8.GetBytes(key);
                rijn.IV = Encoding.UTF8.GetBytes(iv); 
                rijn.Mode = CipherMode.CBC;
                rijn.Padding = PaddingMode.PKCS7;

                ICryptoTransform decryptor = rijn.CreateDecryptor(); 

                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));

            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Error {0}", ex.Message); 
                return string.Empty;
            }

        }

    }
}

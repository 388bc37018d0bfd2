/*
 * Saves an object to an XML file and loads objects from an XML file or an XML string using
 * XmlSerializer. Write creates the target folder when the file does not exist yet, then serializes
 * with the object's runtime type; any failure during serialization is swallowed. Both read methods
 * return null on any failure, so a missing file, bad XML and a type mismatch look the same to the
 * caller. GetRealFileName builds a .xml path, and when no folder is given it uses the folder of
 * the running assembly.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Reflection;

namespace Helper.File
{
    public class XMLSerializerHelper
    {
        public static void Write(String real_file_path, object obj)
        {
            //--------------------------------------------------------------------------
            // Create Directory
            //--------------------------------------------------------------------------
            FileInfo fileInfo = new FileInfo(real_file_path);
            // The folder is checked only when the file is missing, since an existing file already
            // has its folder; an invalid path throws here, outside the try block.
            if (fileInfo.Exists == false)
            {
                DirectoryInfo dirInfo = fileInfo.Directory;
                if (dirInfo.Exists == false)
                {
                    dirInfo.Create();
                }
            }
            //--------------------------------------------------------------------------
            //--------------------------------------------------------------------------
            try
            {
                // Uses the runtime type, so a derived object is written with its own members; a
                // null object throws inside the try and nothing is written.
                Type t = obj.GetType();
                // StreamWriter replaces any existing file content.
                TextWriter tw =  new StreamWriter(real_file_path);
                XmlSerializer xmlSer = new XmlSerializer(t);
                xmlSer.Serialize(tw, obj);
                tw.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns an object typed as T, or null on any failure, so callers cast the result and
        /// test for null.
        /// </summary>
        public static object Read<T>(String real_file_path)
        {
            try
            {
                TextReader tr = new StreamReader(real_file_path);
                XmlSerializer xmlSer = new XmlSerializer(typeof(T));
                object obj = xmlSer.Deserialize(tr);
                tr.Close();
                return (T)obj;
            }
            catch (Exception)
            {
                return null;
            }
        }
                
        public static object ReadFromData<T>(String xmlString)
        {
            try
            {
                System.Xml.XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the string are not
                // fetched.
                doc.XmlResolver = null;
                doc.LoadXml((string)xmlString);

                // Deserializes from the root element of the already parsed document rather than
                // from the raw string.
                XmlNodeReader xmlReader = new XmlNodeReader((XmlNode)doc.DocumentElement);
                XmlSerializer xmlSer = new XmlSerializer(typeof(T));
                object result = (T)xmlSer.Deserialize(xmlReader);
                xmlReader.Close();

                return (T)result;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static String GetRealFileName(String file_path, String file_name)
        {
            //Combine        
            String real_path = file_path;
            // A null or blank folder falls back to the directory of the executing assembly's first
            // module.
            if (file_path == null || file_path.Trim().Length == 0)
                real_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            // Joins the parts with a literal backslash: folder "\Temp" and name "Keys" give
            // "\Temp\Keys.xml".
            String real_file_path = real_path + @"\" + file_name + ".xml";
            return real_file_path;
        }
    }
}

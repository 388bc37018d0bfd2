/*
 * Saves objects to XML files and loads them back with XmlSerializer, creating a missing target
 * folder before writing. The public methods swallow every exception: a failed write does nothing,
 * and a failed read returns null, so callers must test the result for null before casting it.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;


namespace Helper.File
{
    public class XMLSerializerHelper
    {
        /// <summary>
        /// Serializes with the runtime type of obj, so a derived type is written with its own
        /// members; the folder check runs only when the file does not exist yet.
        /// </summary>
        public static void Write(string real_file_path, object obj)
        {
            FileInfo info = new FileInfo(real_file_path);
            if (info.Exists == false)
            {
                DirectoryInfo dir_info = info.Directory;
                if (dir_info.Exists == false)
                {
                    dir_info.Create();
                }
            }
            try
            {
                Type object_type = obj.GetType();

                TextWriter writer = new StreamWriter(real_file_path);
                XmlSerializer sr = new XmlSerializer(object_type);

                sr.Serialize(writer, obj);
                
                writer.Close();
            }
            catch (Exception ex)
            {

            }
        }

        public static object Read<T>(string real_file_path)
        {
            try
            {
                TextReader reader = new StreamReader(real_file_path);
                XmlSerializer sr = new XmlSerializer(typeof(T));
                Object obj = sr.Deserialize(reader);
                reader.Close();

                // A deserialized object that is not a T makes this cast throw, and the catch turns
                // that into null.
                return (T)obj;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static object ReadFromData<T>(string xmlString)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external resources such as DTDs referenced by the string are
                // not fetched while loading.
                doc.XmlResolver = null;
                doc.LoadXml(xmlString);
                XmlNodeReader nodeReader = new XmlNodeReader(doc.DocumentElement);
                XmlSerializer sr = new XmlSerializer(typeof(T));
                Object obj = (T)sr.Deserialize(nodeReader);
                nodeReader.Close();

                return (T)obj;
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Joins a folder and a name into a path ending in .xml; a null or blank folder falls back
        /// to the executing assembly's directory, so ("  ", "Lang") gives that directory plus
        /// \Lang.xml.
        /// </summary>
        private static string GetRealFileName(string file_path, string file_name)
        {
            string real_file_path = file_path;
            if (file_path == null || file_path.Trim().Length == 0)
            {
                real_file_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            }
            return real_file_path + "\\" + file_name + ".xml";
        }
    }
}

/*
 * Reads connection settings from an XML document rooted at CONFIG, whose groups hold INFO children
 * keyed by a UNIQUE element. Load must run first: it parses the given file or, when the file is
 * absent, a default document built in memory from the host IP taken in the constructor. Each
 * getter then scans one group's children, picks the entry whose UNIQUE text matches its key
 * exactly, and returns chosen fields joined into a string. The parsed document is the only state
 * the getters share; a getter called before Load finds it null and throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace ShareLib.Info
{
    public class InfoReader
    {
        /// <summary>
        /// Null until Load runs. Load replaces it with a new document before parsing, so a failed
        /// parse leaves an empty document rather than the previous one, and getters then throw
        /// because their group node is null.
        /// </summary>
        private XmlDocument m_XmlDoc = null;
        private string m_HostIP = "";

        public InfoReader() 
        {
            // Captured once, so every default entry that LoadDefaultInfo builds uses this same
            // host value for the life of the reader.
            m_HostIP = Utilities.GetHostIP();
        }

        /// <summary>
        /// Returns false on any exception, whether from reading the file or from malformed XML;
        /// true means m_XmlDoc holds the parsed settings.
        /// </summary>
        public bool Load(string fullPath) 
        {
            try
            {
                m_XmlDoc = new XmlDocument();
                // With no resolver, the parser does not fetch external DTDs or entities referenced
                // by the text.
                m_XmlDoc.XmlResolver = null;
                string text = "";

                // A missing file is not an error: the built-in defaults are parsed instead, so
                // Load still returns true.
                if (File.Exists(fullPath) == true)
                {
                    // Disposing the reader also closes the FileStream, so the file is released
                    // before parsing, and both sources go through the same LoadXml call.
                    using (StreamReader sr = new StreamReader(new System.IO.FileStream(fullPath, System.IO.FileMode.Open, System.IO.FileAccess.Read)))
                    { text = sr.ReadToEnd(); }
                }
                else { text = LoadDefaultInfo(); }

                m_XmlDoc.LoadXml(text);
            }
            catch(Exception){ return false; }
            return true;
        }
        /// <summary>
        /// If the named child is missing, SelectSingleNode returns null and the InnerText access
        /// throws a NullReferenceException; the calling getters don't catch it.
        /// </summary>
        private string GetSubNodeText(XmlNode node, string name) { return node.SelectSingleNode(name).InnerText; }

        /// <summary>
        /// Returns the first FTP_GROUP entry keyed FILE as "HOST,PORT,USER_ID,USER_PW", or an empty
        /// string if none matches; for example, host h, port 21, user FS and password p give
        /// "h,21,FS,p".
        /// </summary>
        public string GetFileServerInfo()
        {
            string value = "";
            XmlNode node = m_XmlDoc.SelectSingleNode("/CONFIG/FTP_GROUP");
            // A document without FTP_GROUP leaves node null, so this loop throws instead of
            // returning the empty string.
            foreach (XmlNode info in node.ChildNodes)
            {
                // The comparison is exact and case-sensitive, so "file" does not match; an INFO
                // without UNIQUE throws here.
                if (info.SelectSingleNode("UNIQUE").InnerText != "FILE"){continue;}

                value = string.Format("{0},{1},{2},{3}",
                    GetSubNodeText(info, "HOST"),
                    GetSubNodeText(info, "PORT"),
                    GetSubNodeText(info, "USER_ID"),
                    GetSubNodeText(info, "USER_PW")
                    );

                // Stopping at the first match means any later FILE entry is ignored.
                break;
            }

            return value;
        }
        /// <summary>
        /// Unlike the single-entry getters, this collects every MIRROR entry in document order,
        /// with the same four comma-joined fields. It returns an empty array when there is none;
        /// the default document yields one element.
        /// </summary>
        public string[] GetMirrorServerInfo()
        {
            List<string> values = new List<string>();

            XmlNode node = m_XmlDoc.SelectSingleNode("/CONFIG/FTP_GROUP");
            foreach (XmlNode info in node.ChildNodes)
            {
                if (info.SelectSingleNode("UNIQUE").InnerText != "MIRROR") { continue; }

                values.Add(string.Format("{0},{1},{2},{3}",
                             GetSubNodeText(info, "HOST"),
                             GetSubNodeText(info, "PORT"),
                             GetSubNodeText(info, "USER_ID"),
                             GetSubNodeText(info, "USER_PW")
                             ));
            }

            return values.ToArray();
        }
        /// <summary>
        /// Same lookup as GetFileServerInfo but keyed on CFG; with the defaults it returns the
        /// host, 21, CFG_INFO and the password, comma-joined.
        /// </summary>
        public string GetCFGServerInfo() 
        {
            string value = "";
            XmlNode node = m_XmlDoc.SelectSingleNode("/CONFIG/FTP_GROUP");
            foreach (XmlNode info in node.ChildNodes)
            {
                if (info.SelectSingleNode("UNIQUE").InnerText != "CFG") { continue; }

                value = string.Format("{0},{1},{2},{3}",
                    GetSubNodeText(info, "HOST"),
                    GetSubNodeText(info, "PORT"),
                    GetSubNodeText(info, "USER_ID"),
                    GetSubNodeText(info, "USER_PW")
                    );
                break;
            }

            return value;
        }
        /// <summary>
        /// Returns only the URL text of the first WEBSERVICE_GROUP entry keyed WS_PGSource, or an
        /// empty string when none matches.
        /// </summary>
        public string GetPGSourceServiceInfo() 
        {
            string value = "";
            XmlNode node = m_XmlDoc.SelectSingleNode("/CONFIG/WEBSERVICE_GROUP");
            foreach (XmlNode info in node.ChildNodes)
            {
                if (info.SelectSingleNode("UNIQUE").InnerText != "WS_PGSource") { continue; }

                value = info.SelectSingleNode("URL").InnerText;
                break;
            }

            return value;
        }
        public string GetCDSServiceInfo() 
        {
            string value = "";
            XmlNode node = m_XmlDoc.SelectSingleNode("/CONFIG/WEBSERVICE_GROUP");
            foreach (XmlNode info in node.ChildNodes)
            {
                // The exact match keeps the WS_CDS_RELOAD entry from being picked; that entry has
                // no URL, so selecting it would throw on the line below.
                if (info.SelectSingleNode("UNIQUE").InnerText != "WS_CDS") { continue; }

                value = info.SelectSingleNode("URL").InnerText;
                break;
            }

            return value;
        }
        /// <summary>
        /// Joins five fields, with DB_NAME last; with the defaults the result is the host, 3306,
        /// CDSAdmin, the password and CDS_DEMO.
        /// </summary>
        public string GetCDSDBInfo() 
        {
            string value = "";
            XmlNode node = m_XmlDoc.SelectSingleNode("/CONFIG/DB_GROUP");
            foreach (XmlNode info in node.ChildNodes)
            {
                if (info.SelectSingleNode("UNIQUE").InnerText != "CDS") { continue; }

                value = string.Format("{0},{1},{2},{3},{4}",
                    GetSubNodeText(info, "HOST"),
                    GetSubNodeText(info, "PORT"),
                    GetSubNodeText(info, "USER_ID"),
                    GetSubNodeText(info, "USER_PW"),
                    GetSubNodeText(info, "DB_NAME")
                    );
                break;
            }

            return value;
        }
        public string GetWebSocketInfo() 
        {
            string value = "";
            XmlNode node = m_XmlDoc.SelectSingleNode("/CONFIG/WEBSOCKET_GROUP");
            foreach (XmlNode info in node.ChildNodes)
            {
                if (info.SelectSingleNode("UNIQUE").InnerText != "WEBSOCKET") { continue; }

                // Host and port are joined by a colon rather than a comma, so the defaults give
                // "h:83" for host h.
                value = string.Format("{0}:{1}", GetSubNodeText(info, "HOST"), GetSubNodeText(info, "PORT"));
                break;
            }

            return value;
        }
        /// <summary>
        /// Load default info.
        /// </summary>
        /// <returns>a value.</returns>
        private string LoadDefaultInfo() 
        {
            // Builds the fallback CONFIG tree in the shape the getters read: WEB_GROUP, DB_GROUP,
            // FTP_GROUP with FILE, MIRROR and CFG entries, WEBSERVICE_GROUP with three entries,
            // and WEBSOCKET_GROUP.
            XmlDocument doc = new XmlDocument();
            // These three variables are reused for every element. Each reuse starts with a fresh
            // CreateElement, because appending an already attached node would move it out of its
            // earlier parent rather than copy it.
            XmlElement unique = null;
            XmlElement data = null;
            XmlElement config = null;

            //CONFIG
            XmlElement root = doc.CreateElement("CONFIG");
            // An XmlDocument allows only one top-level element, so every group hangs under this
            // root.
            doc.AppendChild(root);

            //CONFIG-WEB_GROUP
            config = doc.CreateElement("WEB_GROUP");
            root.AppendChild(config);

            //CONFIG-WEB_GROUP-INFO
            unique = doc.CreateElement("INFO");

            //CONFIG-WEB_GROUP-INFO-UNIQUE
            data = doc.CreateElement("UNIQUE");
            data.InnerText = "CDS";
            unique.AppendChild(data);

            //CONFIG-WEB_GROUP-INFO-URL
            data = doc.CreateElement("URL");
            data.InnerText = "http://192.168.8.84/Shopfloor_Web/";
            unique.AppendChild(data);

            //CONFIG-WEB_GROUP-INFO
            config.AppendChild(unique);

            //CONFIG-DB_GROUP
            config = doc.CreateElement("DB_GROUP");
            root.AppendChild(config);

            //CONFIG-DB_GROUP-INFO
            unique = doc.CreateElement("INFO");

            //CONFIG-DB_GROUP-INFO-UNIQUE
            data = doc.CreateElement("UNIQUE");
            data.InnerText = "CDS";
            unique.AppendChild(data);

            //CONFIG-DB_GROUP-INFO-HOST
            data = doc.CreateElement("HOST");
            // All default hosts come from m_HostIP, so they follow the machine on which the reader
            // was constructed.
            data.InnerText = m_HostIP;
            unique.AppendChild(data);

            //CONFIG-DB_GROUP-INFO-PORT
            data = doc.CreateElement("PORT");
            data.InnerText = "3306";
            unique.AppendChild(data);

            //CONFIG-DB_GROUP-INFO-USER_ID
            data = doc.CreateElement("USER_ID");
            data.InnerText = "CDSAdmin";
            unique.AppendChild(data);

            //CONFIG-DB_GROUP-INFO-USER_PW
            data = doc.CreateElement("USER_PW");
            data.InnerText = "DB_PASSWORD_PLACEHOLDER";
            unique.AppendChild(data);

            //CONFIG-DB_GROUP-INFO-DB_NAME
            data = doc.CreateElement("DB_NAME");
            data.InnerText = "CDS_DEMO";
            unique.AppendChild(data);

            //CONFIG-DB_GROUP-INFO
            config.AppendChild(unique);

            //CONFIG-FTP_GROUP
            config = doc.CreateElement("FTP_GROUP");
            root.AppendChild(config);

            //CONFIG-FTP_GROUP-INFO
            unique = doc.CreateElement("INFO");

            //CONFIG-FTP_GROUP-INFO-UNIQUE
            data = doc.CreateElement("UNIQUE");
            data.InnerText = "FILE";
            unique.AppendChild(data);

            //CONFIG-FTP_GROUP-INFO-HOST
            data = doc.CreateElement("HOST");
            data.InnerText = m_HostIP;
            unique.AppendChild(data);

            //CONFIG-FTP_GROUP-INFO-PORT
            data = doc.CreateElement("PORT");
            data.InnerText = "21";
            unique.AppendChild(data);

            //CONFIG-FTP_GROUP-INFO-USER_ID
            data = doc.CreateElement("USER_ID");
            data.InnerText = "FS";
            unique.AppendChild(data);

            //CONFIG-FTP_GROUP-INFO-USER_PW
            data = doc.CreateElement("USER_PW");
            data.InnerText = "FTP_PASSWORD_PLACEHOLDER";
            unique.AppendChild(data);

            //CONFIG-FTP_GROUP-INFO
            config.AppendChild(unique);

            // A second INFO under the same FTP_GROUP; the getters tell it apart from FILE by its
            // UNIQUE text, not by its position.
            unique = doc.CreateElement("INFO");

            //CONFIG-FTP_GROUP-INFO-UNIQUE
            data = doc.CreateElement("UNIQUE");
            data.InnerText = "MIRROR";
            unique.AppendChild(data);

            //CONFIG-FTP_GROUP-INFO-HOST
            data = doc.CreateElement("HOST");
            data.InnerText = m_HostIP;
            unique.AppendChild(data);

            //CONFIG-FTP_GROUP-INFO-PORT
            data = doc.CreateElement("PORT");
            data.InnerText = "21";
            unique.AppendChild(data);

            //CONFIG-FTP_GROUP-INFO-USER_ID
            data = doc.CreateElement("USER_ID");
            data.InnerText = "MIRROR";
            unique.AppendChild(data);

            //CONFIG-FTP_GROUP-INFO-USER_PW
            data = doc.CreateElement("USER_PW");
            data.InnerText = "FTP_PASSWORD_PLACEHOLDER";
            unique.AppendChild(data);

            //CONFIG-FTP_GROUP-INFO
            config.AppendChild(unique);

            //CONFIG-FTP_GROUP-INFO
            unique = doc.CreateElement("INFO");

            //CONFIG-FTP_GROUP-INFO-UNIQUE
            data = doc.CreateElement("UNIQUE");
            data.InnerText = "CFG";
            unique.AppendChild(data);

            //CONFIG-FTP_GROUP-INFO-HOST
            data = doc.CreateElement("HOST");
            data.InnerText = m_HostIP;
            unique.AppendChild(data);

            //CONFIG-FTP_GROUP-INFO-PORT
            data = doc.CreateElement("PORT");
            data.InnerText = "21";
            unique.AppendChild(data);

            //CONFIG-FTP_GROUP-INFO-USER_ID
            data = doc.CreateElement("USER_ID");
            data.InnerText = "CFG_INFO";
            unique.AppendChild(data);

            //CONFIG-FTP_GROUP-INFO-USER_PW
            data = doc.CreateElement("USER_PW");
            data.InnerText = "FTP_PASSWORD_PLACEHOLDER";
            unique.AppendChild(data);

            //CONFIG-FTP_GROUP-INFO
            config.AppendChild(unique);

            //CONFIG-WEBSERVICE_GROUP
            config = doc.CreateElement("WEBSERVICE_GROUP");
            root.AppendChild(config);

            unique = doc.CreateElement("INFO");

            //CONFIG-WEBSERVICE_GROUP-UNIQUE
            data = doc.CreateElement("UNIQUE");
            data.InnerText = "WS_PGSource";
            unique.AppendChild(data);

            //CONFIG-WEBSERVICE_GROUP-INFO-URL
            data = doc.CreateElement("URL");
            data.InnerText = "http://192.168.17.13:9001/WS_GetSW.asmx";
            unique.AppendChild(data);

            //CONFIG-WEBSERVICE_GROUP-INFO
            config.AppendChild(unique);

            unique = doc.CreateElement("INFO");

            //CONFIG-WEBSERVICE_GROUP-INFO-UNIQUE
            data = doc.CreateElement("UNIQUE");
            data.InnerText = "WS_CDS";
            unique.AppendChild(data);

            //CONFIG-WEBSERVICE_GROUP-INFO-URL
            data = doc.CreateElement("URL");
            // Unlike the fixed URLs above, this one is built from m_HostIP and port 8080, so it
            // follows the local host.
            data.InnerText = string.Format("http://{0}:8080/CDS/Service.jsp", m_HostIP);
            unique.AppendChild(data);

            //CONFIG-WEBSERVICE_GROUP-INFO
            config.AppendChild(unique);

            unique = doc.CreateElement("INFO");

            //CONFIG-WEBSERVICE_GROUP-INFO-UNIQUE
            data = doc.CreateElement("UNIQUE");
            data.InnerText = "WS_CDS_RELOAD";
            // This entry gets only a UNIQUE element and no URL.
            unique.AppendChild(data);

            //CONFIG-WEBSERVICE_GROUP-INFO
            config.AppendChild(unique);

            //CONFIG-WEBSOCKET_GROUP
            config = doc.CreateElement("WEBSOCKET_GROUP");
            root.AppendChild(config);

            unique = doc.CreateElement("INFO");

            //CONFIG-WEBSOCKET_GROUP-INFO-UNIQUE
            data = doc.CreateElement("UNIQUE");
            data.InnerText = "WEBSOCKET";
            unique.AppendChild(data);

            //CONFIG-WEBSOCKET_GROUP-INFO-HOST
            data = doc.CreateElement("HOST");
            data.InnerText = m_HostIP;
            unique.AppendChild(data);

            //CONFIG-WEBSOCKET_GROUP-INFO-PORT
            data = doc.CreateElement("PORT");
            data.InnerText = "83";
            unique.AppendChild(data);

            //CONFIG-WEBSOCKET_GROUP-INFO
            config.AppendChild(unique);

            // Serialized to text so that Load can pass it through the same LoadXml call it uses
            // for file contents.
            return doc.InnerXml;
        }
    }
}

/*
 * Loads an XML file of localized text from the assembly's directory and looks up strings for the
 * current culture. The constructor fixes the language section once, from the culture's LCID, and
 * loads the whole document; the three lookups then query Form/section/path and swallow failures,
 * returning empty text or an empty list instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Globalization;
namespace SystemInformation
{
    class MultiLan
    {
        private XmlDocument xmldoc;
        /// <summary>
        /// Language element name, e.g. LCID 1033 formats as 0409 and gives Lan_0409.
        /// </summary>
        private string lanType = "";
        public MultiLan(string fileName)
        {
            string str = string.Format("{0:X4}", CultureInfo.CurrentCulture.LCID);
            lanType = string.Format("Lan_{0}", str);
            FileInfo objFileInfo = new FileInfo(string.Format("{0}\\{1}", Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase), fileName));
            if (objFileInfo.Exists)
            {
                try
                {
                    xmldoc = new XmlDocument();
                    // With no resolver, external entities and DTDs referenced by the file are not
                    // fetched while loading.
                    xmldoc.XmlResolver = null;
                    xmldoc.Load(objFileInfo.FullName);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                throw new FileNotFoundException("File not find.");
            }
        }
        public string GetNodeText(string elementPath)
        {
            string text = "";
            if (null == xmldoc)
            {
                return "";
            }
            try
            {
                string query = string.Format("{0}/{1}/{2}", "Form", lanType, elementPath);
                // When nothing matches, SelectSingleNode returns null and reading InnerText
                // throws; the empty catch turns that into an empty result.
                text = xmldoc.SelectSingleNode(query).InnerText;
            }
            catch
            {
            }
            return text;
        }
        public List<string> GetNodeTexts(string elementPath)
        {
            if (null == xmldoc)
            {
                return null;
            }
            List<string> texts = new List<string>();
            try
            {
                string query = string.Format("{0}/{1}/{2}", "Form", lanType, elementPath);
                XmlNode node = xmldoc.SelectSingleNode(query);
                // Only the children of the first match are read, in document order, including any
                // text or comment child nodes.
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    texts.Add(node.ChildNodes[i].InnerText);
                }
            }
            catch
            {
            }
            return texts;
        }

        public List<string> GetNodesTexts(string elementPath)
        {
            if (null == xmldoc)
            {
                return null;
            }
            List<string> texts = new List<string>();
            try
            {
                string query = string.Format("{0}/{1}/{2}", "Form", lanType, elementPath);
                // Unlike GetNodeTexts, this collects the InnerText of every node matching the
                // path, not the children of one node.
                XmlNodeList nodes = xmldoc.SelectNodes(query);
                for (int i = 0; i < nodes.Count; i++)
                {
                   XmlNode node = nodes.Item(i);
                   texts.Add(node.InnerText);
                }
            }
            catch
            {
            }
            return texts;
        }
    }
}

/*
 * Loads an XML language file from the application folder and returns text from nodes under
 * Form/Lan_XXXX, where XXXX is the current culture's LCID in four hex digits. The constructor
 * throws when the file is missing or fails to load; the three lookups take a path relative to that
 * language node and swallow lookup errors.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.Globalization;

namespace BacklightSettingNet
{
    class MultiLan
    {
        private XmlDocument xmldoc;
        private string lanType = "";

        public MultiLan(string fileName)
        {
            // The LCID is formatted as four uppercase hex digits, e.g. 1033 becomes "0409" and
            // lanType becomes "Lan_0409".
            string strSysLCID = String.Format("{0:X4}", CultureInfo.CurrentCulture.LCID).ToString();
            lanType = string.Format("Lan_{0}", strSysLCID);

            // The application's folder, so the file is found beside the executable whatever the
            // working directory is.
            FileInfo fileInfo = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName));
            if (fileInfo.Exists)
            {
                try
                {
                    xmldoc = new XmlDocument();
                    // With no resolver, loading fetches no external DTDs or entities.
                    xmldoc.XmlResolver = null;
                    xmldoc.Load(fileInfo.FullName);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else
            {
                // The object cannot be built without the file, so callers must handle this
                // exception.
                throw new FileNotFoundException("File not find.");
            }
        }


        /// <summary>
        /// 取得 Xml 單一節點的文字資訊。
        /// </summary>
        public string GetNodeText(string elementPath)
        {
            string nodeText = "";

            if (xmldoc == null) { return ""; }
            try
            {
                // For "Title" this gives "Form/Lan_0409/Title". If nothing matches,
                // SelectSingleNode returns null, InnerText throws, and the catch leaves "" as the
                // result.
                string QC = String.Format("{0}/{1}/{2}", "Form", lanType, elementPath);

                nodeText = xmldoc.SelectSingleNode(QC).InnerText;
            }
            catch 
            { 
                
            }
            
            return nodeText;
        }

        /// <summary>
        /// 取得 Xml 單一節點下的每個子節點的文字資訊。
        /// </summary>
        public List<string> GetNodeTexts(string elementPath)
        {
            // Returns the InnerText of each direct child of the first matching node; when no node
            // matches, the exception is caught and an empty list comes back.
            if (xmldoc == null) { return null; }

            List<string> retStruct = new List<string>();
            try
            {
                string QC = String.Format("{0}/{1}/{2}", "Form", lanType, elementPath);

                XmlNode parentNode = xmldoc.SelectSingleNode(QC);
                for (int itor = 0; itor < parentNode.ChildNodes.Count; itor++)
                {
                    retStruct.Add(parentNode.ChildNodes[itor].InnerText);
                }
            }
            catch
            {

            }
            return retStruct;
        }

        /// <summary>
        /// 取得 Xml 同層多節點的文字資訊。
        /// </summary>
        public List<string> GetNodesTexts(string elementPath)
        {
            // Collects every node matching the path in document order; no match yields an empty
            // list, not null.
            if (xmldoc == null) { return null; }

            List<string> retStruct = new List<string>();
            try
            {
                string QC = String.Format("{0}/{1}/{2}", "Form", lanType, elementPath);

                XmlNodeList nodes = xmldoc.SelectNodes(QC);
                for (int itor = 0; itor < nodes.Count; itor++)
                {
                    XmlNode childNode = nodes.Item(itor);
                    retStruct.Add(childNode.InnerText);
                }
            }
            catch
            {

            }
            return retStruct;
        }
    }
}

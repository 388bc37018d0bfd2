/*
 * Maps control names to display text so a form's captions can be saved to a plain text file and
 * restored from it. Create walks the control tree, collects each non-empty Text into the shared
 * dictionary and writes one "name:text" line per entry. Load fills the same dictionary from such a
 * file, then walks the tree and assigns text to each control whose Name matches. The dictionary is
 * never cleared and entries go in through Add, so a second Load or Create on one instance, or a
 * name met twice, throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace SensorCalibrationNet
{
    public class Language
    {
        /// <summary>
        /// Keyed by control Name and shared by Load, Create and both tree walks.
        /// </summary>
        Dictionary<string, string> m_TextContain = new Dictionary<string, string>();

        public Language()
        {
        }

        public bool Load(string langFile, Control rootItem)
        {
            if (File.Exists(langFile) == false)
            {
                return false;
            }

            using (StreamReader fp = new StreamReader(File.Open(langFile, FileMode.OpenOrCreate)))
            {

                string tempData = "";
                while ((tempData = fp.ReadLine()) != null)
                {
                    // Splits at the first colon only, so the text may contain colons:
                    // "m_bt_Ok:Save: now" gives the name "m_bt_Ok" and the text "Save: now". Lines
                    // with no colon are skipped.
                    int idxColon = tempData.IndexOf(":");
                    if (idxColon < 0)
                        continue;
                    string controlName = tempData.Substring(0, idxColon);
                    string controlText = tempData.Substring(idxColon + 1, tempData.Length - idxColon - 1);
                    m_TextContain.Add(controlName, controlText);
                }
            }
            SetControlText(rootItem);
            return true;
        }
        public bool Create(string langFile, Control rootItem)
        {
            GetControlText(rootItem);
            StringBuilder content = new StringBuilder();

            foreach (KeyValuePair<string, string> item in m_TextContain)
            {
                content.Append(string.Format("{0}:{1}\r\n", item.Key, item.Value));
            }
            using (StreamWriter fp = new StreamWriter(File.Open(langFile, FileMode.Create)))
            {
                fp.Write(content.ToString());
            }
            return true;
        }

        private bool GetControlText(Control upItem)
        {
            // Controls with empty Text are left out of the file, so a later Load leaves their text
            // as it is.
            if (upItem.Text != "")
                m_TextContain.Add(upItem.Name, upItem.Text);

            foreach (Control item in upItem.Controls)
            {
                GetControlText(item);
            }

            return true;
        }

        private bool SetControlText(Control upItem)
        {
            // Controls with no entry keep their current text, and the walk still descends into
            // their children.
            if (m_TextContain.ContainsKey(upItem.Name) == true)
            {
                upItem.Text = m_TextContain[upItem.Name];
            }

            foreach (Control item in upItem.Controls)
            {
                SetControlText(item);
            }
            return true;
        }
    }
}

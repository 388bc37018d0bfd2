/*
 * Saves the Name and Text of a control and all of its descendants to an XML file, and later writes
 * the saved Text values back onto a live control tree. Serialize builds a FormFields tree that
 * mirrors the Controls hierarchy through SerializeControl, then XmlSerializer writes it to the
 * file. Deserialize reads that tree back and restores the root's Text when the names agree.
 * DeserializeControl then walks the saved children, finding each by Name among the live control's
 * direct children through kk and recursing. Saved entries with no same-named live control are
 * skipped.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace BacklightSettingNet
{
    /// <summary>
    /// One node per control; the fields are public and there is a parameterless constructor so
    /// XmlSerializer can both write and rebuild it.
    /// </summary>
    public class FormFields
    {
        public string Name;
        public string Text;
        public string item;         
        /// <summary>
        /// Created empty on construction, so Add works at once and leaf controls serialize with an
        /// empty list.
        /// </summary>
        public List<FormFields> ChildControls = new List<FormFields>();

        /// <summary>
        /// XmlSerializer needs this constructor to create instances while reading the file.
        /// </summary>
        public FormFields() { }
        public FormFields(Control Ctrl)
        {
            Name = Ctrl.Name;
            Text = Ctrl.Text;
        }
    }

    public class FormSerialize
    {
        public void Serialize(string File, Control root)
        {
            FormFields Field;
            Field = new FormFields(root);

            // The whole tree is captured in memory before the file is opened, so a walk failure
            // leaves no file written.
            SerializeControl(Field, root);

            XmlSerializer x = new XmlSerializer(typeof(BacklightSettingNet.FormFields));
            TextWriter w = new StreamWriter(File);
            try
            {
                x.Serialize(w, Field);

            }
            finally
            {   
                w.Close();
            }

        }

        /// <summary>
        /// Depth-first: each child's node is added before its own children are visited, so saved
        /// order matches Ctrl.Controls order at every level.
        /// </summary>
        private void SerializeControl(FormFields Field, Control Ctrl)
        {
            foreach (Control CChild in Ctrl.Controls)
            {
                FormFields SubField = new FormFields(CChild);
                Field.ChildControls.Add(SubField);
                if (CChild.Controls.Count > 0)
                {
                    SerializeControl(SubField, CChild);
                }
            }
        }

        public void Deserialize(string File, Control Ctrl)
        {
            XmlSerializer x = new XmlSerializer(typeof(BacklightSettingNet.FormFields));
            FileStream fs = new FileStream(File, FileMode.Open);
            FormFields Output = null;
            try
            {
                object I = x.Deserialize(fs);

                if (I != null)
                {
                    Output = (FormFields)I;
                }
            }
            finally
            {
                fs.Close();
            }
            // Only the root is checked by name here; children below are matched whether or not the
            // root matched.
            if (Ctrl.Name == Output.Name)
            {
                Ctrl.Text = Output.Text;
            }
            DeserializeControl(Output, Ctrl);

        }

        private void DeserializeControl(FormFields Field, Control Ctrl)
        {
            if (Field == null) { return; }
            foreach (FormFields SubField in Field.ChildControls)
            {

                // kk rescans the children on every call. With duplicate names the first match
                // wins, so later same-named controls never receive saved text.
                if (kk(Ctrl, SubField.Name) >= 0 && Ctrl.Controls[kk(Ctrl, SubField.Name)] != null)
                {
                    Ctrl.Controls[kk(Ctrl, SubField.Name)].Text = SubField.Text;
                    if (SubField.ChildControls.Count > 0)
                    {
                        DeserializeControl(SubField, Ctrl.Controls[kk(Ctrl, SubField.Name)]);
                    }

                }
            }
        }

        /// <summary>
        /// Linear search of direct children only; returns the lowest index whose Name equals
        /// stringkey, or -1 when none does.
        /// </summary>
        private int kk(Control ctrl, string stringkey)
        {
            int re = -1;

            for (int i = 0; i < ctrl.Controls.Count; i++)
            {
                if (ctrl.Controls[i].Name == stringkey)
                {
                    re = i;
                    break;

                }

            }
            return re;
        }

    }
}

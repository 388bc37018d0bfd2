/*
 * Saves the Text of a tree of controls to an XML file and restores it later. Serialize mirrors the
 * Controls hierarchy as a FormFields tree holding only Name and Text, and XmlSerializer writes
 * that tree out. Deserialize reads the tree back and sets the root's Text if its name matches. It
 * then walks down level by level, matching each saved child by Name among the live children.
 * Unmatched entries and their subtrees are skipped, and live controls missing from the file keep
 * their current Text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

namespace ComPortMappingNet
{
    public class FormFields
    {
        public String Name;
        public String Text;
        /// <summary>
        /// Initialised here so both newly built and deserialised nodes always have a list to add to
        /// or iterate.
        /// </summary>
        public List<FormFields> ChildControls = new List<FormFields>();
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create nodes when reading.
        /// </summary>
        public FormFields()
        { }

        public FormFields(Control Ctrl)
        {
            Name = Ctrl.Name;
            Text = Ctrl.Text;
        }

    }
    public class FormSerialize
    {
       
        public void Serialize(String File, Control root)
        {
             FormFields rootField = new FormFields(root);
            SerializeControl(rootField, root);

            XmlSerializer serializer = new XmlSerializer(typeof(FormFields));
             // StreamWriter creates the file or overwrites it, and the finally block closes it
             // even if serialisation throws.
             TextWriter textWriter = new StreamWriter(File);
             try
             {
                 serializer.Serialize(textWriter, rootField);
             }
             finally
             {
                 textWriter.Close();
             }
        }


        private void SerializeControl(FormFields Field, Control Ctrl)
        {

            FormFields childField;

            foreach (Control childCtrl in Ctrl.Controls)
            {
                childField = new FormFields(childCtrl);
                Field.ChildControls.Add(childField);
                // Recursion only goes into controls that have children, so leaf controls become
                // nodes with an empty ChildControls list.
                if (childCtrl.Controls.Count > 0)
                    SerializeControl(childField, childCtrl);
            }
        }
        /// <summary>
        /// Deserialize from XML file
        /// </summary>
        /// <param name="File">Xml file for Deserialize</param>
        /// <param name="Ctrl">The container which you want to Deserialize</param>
        public void Deserialize(String File, Control Ctrl)
        {
           
            XmlSerializer serializer = new XmlSerializer(typeof(FormFields));
            FileStream fs = new FileStream(File, FileMode.Open);
             FormFields rootCtrl=null;

            try
            {
                object obj = serializer.Deserialize(fs);
                if (obj != null)
                {
                    rootCtrl = (FormFields)obj;
                }
            }
            finally
            {
                //Close the FileStream
                fs.Close();
            }
            if (Ctrl.Name == rootCtrl.Name)
                Ctrl.Text = rootCtrl.Text;
            DeserializeControl(rootCtrl ,Ctrl);
        }

        private void DeserializeControl(FormFields Field, Control Ctrl)
        {
            if (Field == null) return;
            // Matching uses the parent control only, so a saved name is looked up among the direct
            // children at the same depth.
            foreach (FormFields childCtrl in Field.ChildControls)
            {
                // For example, if the children are named "a", "b", "a", a lookup of "a" returns 0,
                // so with duplicate names only the first control is updated.
                int index = kk(Ctrl, childCtrl.Name);
                if (index >= 0 && Ctrl.Controls[index] != null)
                {
                    Ctrl.Controls[index].Text = childCtrl.Text;
                    if (childCtrl.ChildControls.Count > 0)
                        DeserializeControl(childCtrl, Ctrl.Controls[index]);
                }
            }
        }


        /// <summary>
        /// Linear search over the direct children with an exact, case-sensitive name comparison;
        /// returns the first matching index, or -1 when nothing matches or there are no children.
        /// </summary>
        private int kk(Control ctrl,string stringkey)
        {
            int num = -1;
            int i;
            for (i = 0; i < ctrl.Controls.Count; i++)
            {
                if (ctrl.Controls[i].Name == stringkey)
                {
                    num = i;
                    break;
                }
            }
            return num;
        }
    }
 
}

/*
 * Stores a DataSet as XML: count picks the next free numeric key for a table, and SaveDataSetToXml
 * writes the DataSet to an indented file, logging the outcome.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace RAPI_EXE
{
    partial class Xml
    {
        /// <summary>
        /// 若所有key均存在，返回最大值+1；否则返回缺少key值
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="tablename">表名</param>
        /// <returns></returns>
        public static int count(DataSet ds, string tablename)
        {
            // An empty table skips the loop and gets 1.
            int count = 1;
            for (int i = 0; i < ds.Tables[tablename].Rows.Count; i++)
            {
                // Rows.Find searches the table's primary key, so each key from 1 to Rows.Count
                // must be stored as the string of its number; with keys 1, 2, 4 the lookup of 3
                // fails and 3 is returned.
                DataRow raw = ds.Tables[tablename].Rows.Find((i + 1).ToString());
                if (raw == null)
                {
                    count = i+1;
                    break;
                }
                else
                {
                    count = ds.Tables[tablename].Rows.Count+1;
                }
            }
            return count;
        }

        public static void SaveDataSetToXml(DataSet ds_temp,string filepath)
        {
            Log l = new Log();
            
            //写入XML文件
            try
            {
                XmlWriterSettings set = new XmlWriterSettings();
                set.Indent = true;
                using (XmlWriter writer = XmlWriter.Create(filepath, set))
                {
                    ds_temp.WriteXml(writer);
                    l.WriteLog("Save", filepath, "OK");
                }
            }
            catch (Exception e)
            {
                // Failures are caught, shown and logged here, so callers get no exception and
                // cannot tell the save failed.
                MessageBox.Show("Save" + filepath.ToString() + " error");
                l.WriteLog("Save", filepath, e.ToString());
            }
        }             
    }
}

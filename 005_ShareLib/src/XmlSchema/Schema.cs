/*
 * Defines the schema of a DataSet holding device records and their file-transfer entries: a Device
 * table keyed by ProductName and a File_Transfer table keyed by NO. A foreign key and a nested
 * relation tie each File_Transfer row to its Device through ProductName, with deletes and renames
 * cascading from device to files. The method adds to the DataSet it is given, so it should run
 * once per DataSet, before any rows are loaded or XML is read or written.
 */
using System;
using System.Data;

namespace XmlSchema
{
    class Schema
    {
        /// <summary>
        /// Throws if temp_ds already has a Device or File_Transfer table or a DeviceFile_Transfer
        /// relation, since the names are added without any check.
        /// </summary>
        public static void File_Transfer_XmlSchema(System.Data.DataSet temp_ds)
        {
            DataTable dt = new DataTable("Device");
            DataColumn dc = new DataColumn();
            dc.ColumnName = "ProductName";
            dc.DataType = System.Type.GetType("System.String");
            dc.Unique = false;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "DeviceId";
            dc.DataType = System.Type.GetType("System.String");
            dc.Unique = false;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "UUID";
            dc.DataType = System.Type.GetType("System.String");
            dc.Unique = false;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "ManufactureDate";
            dc.DataType = System.Type.GetType("System.String");
            dc.Unique = false;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "AdvancedSetting";
            dc.DataType = System.Type.GetType("System.Boolean");
            dc.Unique = false;
            dt.Columns.Add(dc);

            // ResetTerminal is UInt64 and the three power columns are UInt32, while both delay
            // columns are kept as strings.
            dc = new DataColumn();
            dc.ColumnName = "ResetTerminal";
            dc.DataType = System.Type.GetType("System.UInt64");
            dc.Unique = false;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "FileTransferDelay";
            dc.DataType = System.Type.GetType("System.String");
            dc.Unique = false;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "AutoRunDelay";
            dc.DataType = System.Type.GetType("System.String");
            dc.Unique = false;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "WifiPower";
            dc.DataType = System.Type.GetType("System.UInt32");
            dc.Unique = false;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "BTPower";
            dc.DataType = System.Type.GetType("System.UInt32");
            dc.Unique = false;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "WWANPower";
            dc.DataType = System.Type.GetType("System.UInt32");
            dc.Unique = false;
            dt.Columns.Add(dc);

            // The table must be in the DataSet before the lookups by name below can find it.
            temp_ds.Tables.Add(dt);

            dc = temp_ds.Tables["Device"].Columns["ProductName"];
            // Passing true makes ProductName the primary key, so each product name may appear only
            // once and may not be null.
            temp_ds.Tables["Device"].Constraints.Add("PK_PRODUCT", dc, true);

            dt = new DataTable("File_Transfer");
            dc = new DataColumn();
            dc.ColumnName = "AutoInstall";
            dc.DataType = System.Type.GetType("System.UInt16");
            dc.Unique = false;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "InstallFile";
            dc.DataType = System.Type.GetType("System.String");
            dc.Unique = false;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "UUID";
            dc.DataType = System.Type.GetType("System.String");
            dc.Unique = false;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "ProductName";
            dc.DataType = System.Type.GetType("System.String");
            dc.Unique = false;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "NO";
            dc.DataType = System.Type.GetType("System.UInt64");
            dc.Unique = false;
            dt.Columns.Add(dc);

            temp_ds.Tables.Add(dt);

            // NO is the File_Transfer primary key; ProductName in this table is not unique, so one
            // device can own many transfer rows.
            dc = temp_ds.Tables["File_Transfer"].Columns["NO"];
            temp_ds.Tables["File_Transfer"].Constraints.Add("PK_NO", dc, true);

            System.Data.ForeignKeyConstraint fkc = new ForeignKeyConstraint("FK_File_Transfer",
                temp_ds.Tables["Device"].Columns["ProductName"],
                temp_ds.Tables["File_Transfer"].Columns["ProductName"]);
            // AcceptChanges and RejectChanges on a Device row are not carried down to its
            // File_Transfer rows.
            fkc.AcceptRejectRule = AcceptRejectRule.None;
            // Deleting a Device row deletes its File_Transfer rows, and changing its ProductName
            // rewrites ProductName in those rows.
            fkc.DeleteRule = Rule.Cascade;
            fkc.UpdateRule = Rule.Cascade;

            // With enforcement on, adding a File_Transfer row whose ProductName has no matching
            // Device row throws; a null ProductName is still accepted.
            temp_ds.EnforceConstraints = true;
            temp_ds.Tables["File_Transfer"].Constraints.Add(fkc);
            System.Data.DataRelation dr = temp_ds.Relations.Add("DeviceFile_Transfer",
                temp_ds.Tables["Device"].Columns["ProductName"],
                temp_ds.Tables["File_Transfer"].Columns["ProductName"],
                true);
            // Nesting makes WriteXml place each File_Transfer element inside its parent Device
            // element, and ReadXml expects that layout.
            dr.Nested = true;
        }
    }
}

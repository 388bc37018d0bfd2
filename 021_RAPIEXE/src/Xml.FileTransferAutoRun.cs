/*
 * Builds ADO.NET schemas in a caller-supplied DataSet, each pairing a Device table with one child
 * table: File_Transfer in one method and Auto_Run in the other. Both methods key Device on
 * ProductName and key the child on NO. Both link the child's ProductName to Device through a
 * foreign key and a nested relation, so XML written from the DataSet places child rows under their
 * Device. The DataSet is changed in place and nothing is returned. Both methods add a table named
 * "Device", so a given DataSet can take only one of them, and only once; a second call throws
 * DuplicateNameException.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace RAPI_EXE
{
    partial class Xml
    {
        /// <summary>
        /// temp_ds must be non-null and must not already hold tables named Device or File_Transfer
        /// or a relation named DeviceFile_Transfer, or the Add calls throw.
        /// </summary>
        public static void File_Transfer_XmlSchema(DataSet temp_ds)
        {
            //Define schema of Device
            DataTable deviceTable = new DataTable ("Device");

            DataColumn prodCol1 = new DataColumn();
            prodCol1.ColumnName = "ProductName";
            // Type.GetType resolves these core types from their full names; every column below is
            // built the same way and differs only in name and type.
            prodCol1.DataType = System.Type.GetType("System.String");
            // Unique = false is the column default here; ProductName still ends up unique through
            // the primary key added once the table is in the DataSet.
            prodCol1.Unique = false;
            deviceTable.Columns.Add(prodCol1);

            DataColumn devCol2 = new DataColumn();
            devCol2.ColumnName = "DeviceId";
            devCol2.DataType = System.Type.GetType("System.String");
            devCol2.Unique = false;
            deviceTable.Columns.Add(devCol2);

            DataColumn uuid3 = new DataColumn();
            uuid3.ColumnName = "UUID";
            uuid3.DataType = System.Type.GetType("System.String");
            uuid3.Unique = false;
            deviceTable.Columns.Add(uuid3);

            // ManufactureDate and the two delay columns further down are plain strings, so no date
            // or number format is checked when values are stored.
            DataColumn mf_date1 = new DataColumn();
            mf_date1.ColumnName = "ManufactureDate";
            mf_date1.DataType = System.Type.GetType("System.String");
            mf_date1.Unique = false;
            deviceTable.Columns.Add(mf_date1);

            DataColumn adv_setting2 = new DataColumn();
            adv_setting2.ColumnName = "AdvancedSetting";
            adv_setting2.DataType = System.Type.GetType("System.Boolean");
            adv_setting2.Unique = false;
            deviceTable.Columns.Add(adv_setting2);

            DataColumn RT3 = new DataColumn();
            RT3.ColumnName = "ResetTerminal";
            // Unsigned column types reject negative input: storing -1 in ResetTerminal or in the
            // power columns below fails instead of being kept.
            RT3.DataType = System.Type.GetType("System.UInt64");
            RT3.Unique = false;
            deviceTable.Columns.Add(RT3);

            DataColumn FTD1 = new DataColumn();
            FTD1.ColumnName = "FileTransferDelay";
            FTD1.DataType = System.Type.GetType("System.String");
            FTD1.Unique = false;
            deviceTable.Columns.Add(FTD1);

            DataColumn ARD2 = new DataColumn();
            ARD2.ColumnName = "AutoRunDelay";
            ARD2.DataType = System.Type.GetType("System.String");
            ARD2.Unique = false;
            deviceTable.Columns.Add(ARD2);

            DataColumn wifi_power1 = new DataColumn();
            wifi_power1.ColumnName = "WifiPower";
            wifi_power1.DataType = System.Type.GetType("System.UInt32");
            wifi_power1.Unique = false;
            deviceTable.Columns.Add(wifi_power1);

            DataColumn BT_power2 = new DataColumn();
            BT_power2.ColumnName = "BTPower";
            BT_power2.DataType = System.Type.GetType("System.UInt32");
            BT_power2.Unique = false;
            deviceTable.Columns.Add(BT_power2);

            DataColumn WWAN_power3 = new DataColumn();
            WWAN_power3.ColumnName = "WWANPower";
            WWAN_power3.DataType = System.Type.GetType("System.UInt32");
            WWAN_power3.Unique = false;
            deviceTable.Columns.Add(WWAN_power3);

            // The foreign key and relation built later need both tables in the same DataSet, so
            // each table is added before they are created.
            temp_ds.Tables.Add(deviceTable);
            //PK of Device(ProductName)
            DataColumn pkProd = temp_ds.Tables["Device"].Columns["ProductName"];
            // The true argument makes this unique constraint the table's primary key, so
            // ProductName must be non-null and a second row with an existing name raises
            // ConstraintException.
            temp_ds.Tables["Device"].Constraints.Add("PK_PRODUCT", pkProd, true);  

            //Define schema of File_Transfer
            DataTable fileTable = new DataTable("File_Transfer");

            DataColumn autoInst = new DataColumn();
            autoInst.ColumnName = "AutoInstall";
            autoInst.DataType = System.Type.GetType("System.UInt16");
            autoInst.Unique = false;
            fileTable.Columns.Add(autoInst);

            DataColumn InstFile = new DataColumn();
            InstFile.ColumnName = "InstallFile";
            InstFile.DataType = System.Type.GetType("System.String");
            InstFile.Unique = false;
            fileTable.Columns.Add(InstFile);

            DataColumn devId = new DataColumn();
            devId.ColumnName = "UUID";
            devId.DataType = System.Type.GetType("System.String");
            devId.Unique = false;
            fileTable.Columns.Add(devId);

            DataColumn pName = new DataColumn();
            pName.ColumnName = "ProductName";
            pName.DataType = System.Type.GetType("System.String");
            pName.Unique = false;
            fileTable.Columns.Add(pName);

            DataColumn autoNo = new DataColumn();
            autoNo.ColumnName = "NO";
            // NO is UInt64 in this table, so its key compares numbers; "01" read into it becomes 1
            // and clashes with an existing 1.
            autoNo.DataType = System.Type.GetType("System.UInt64");
            autoNo.Unique = false;
            fileTable.Columns.Add(autoNo);
            temp_ds.Tables.Add(fileTable);
            //PK of File_Transfer(NO)
            DataColumn pkFileNo = temp_ds.Tables["File_Transfer"].Columns["NO"];
            // Every File_Transfer row needs a distinct, non-null NO.
            temp_ds.Tables["File_Transfer"].Constraints.Add("PK_NO", pkFileNo, true);
             
            //Since File_Transfer is child table, FK of column ProductName is added in child table schema.
            ForeignKeyConstraint FileTransfer_FK = 
                new ForeignKeyConstraint("FK_File_Transfer", 
                    temp_ds.Tables["Device"].Columns["ProductName"], 
                    temp_ds.Tables["File_Transfer"].Columns["ProductName"]);
            // Do not propagate AcceptChanges/RejectChanges; cascade updates and deletes.
            FileTransfer_FK.AcceptRejectRule = AcceptRejectRule.None;
            // With cascade, deleting a Device row also deletes the File_Transfer rows that share
            // its ProductName, and renaming that ProductName rewrites theirs to match. These three
            // settings equal the ForeignKeyConstraint defaults, so the Auto_Run key, which sets
            // none, behaves the same way.
            FileTransfer_FK.DeleteRule = System.Data.Rule.Cascade;
            FileTransfer_FK.UpdateRule = System.Data.Rule.Cascade;

            // Checking is on before the foreign key is added. The tables are still empty at that
            // point, so nothing is checked yet. Later edits that leave a child ProductName with no
            // matching Device row throw, while a child row with a null ProductName passes.
            temp_ds.EnforceConstraints = true;
            temp_ds.Tables["File_Transfer"].Constraints.Add(FileTransfer_FK);

            //Define Relation
            DataRelation relation = temp_ds.Relations.Add("DeviceFile_Transfer", 
                    temp_ds.Tables["Device"].Columns["ProductName"],
                    temp_ds.Tables["File_Transfer"].Columns["ProductName"]);

            // Nested makes WriteXml put each File_Transfer element inside its Device element
            // rather than beside it at the top level, and ReadXml expects that same layout back.
            relation.Nested = true;
        }

        /// <summary>
        /// Builds the same Device table as the method above, with Auto_Run as the child. The same
        /// name rules apply, with DeviceAuto_Run as the relation name.
        /// </summary>
        public static void Auto_Run_XmlSchema(DataSet temp_ds)
        {
            //Define schema of Device
            DataTable deviceTable = new DataTable("Device");

            DataColumn prodCol1 = new DataColumn();
            prodCol1.ColumnName = "ProductName";
            prodCol1.DataType = System.Type.GetType("System.String");
            prodCol1.Unique = false;
            deviceTable.Columns.Add(prodCol1);

            DataColumn devCol2 = new DataColumn();
            devCol2.ColumnName = "DeviceId";
            devCol2.DataType = System.Type.GetType("System.String");
            devCol2.Unique = false;
            deviceTable.Columns.Add(devCol2);

            DataColumn uuid3 = new DataColumn();
            uuid3.ColumnName = "UUID";
            uuid3.DataType = System.Type.GetType("System.String");
            uuid3.Unique = false;
            deviceTable.Columns.Add(uuid3);

            DataColumn mf_date1 = new DataColumn();
            mf_date1.ColumnName = "ManufactureDate";
            mf_date1.DataType = System.Type.GetType("System.String");
            mf_date1.Unique = false;
            deviceTable.Columns.Add(mf_date1);

            DataColumn adv_setting2 = new DataColumn();
            adv_setting2.ColumnName = "AdvancedSetting";
            adv_setting2.DataType = System.Type.GetType("System.Boolean");
            adv_setting2.Unique = false;
            deviceTable.Columns.Add(adv_setting2);

            DataColumn RT3 = new DataColumn();
            RT3.ColumnName = "ResetTerminal";
            RT3.DataType = System.Type.GetType("System.UInt64");
            RT3.Unique = false;
            deviceTable.Columns.Add(RT3);

            DataColumn FTD1 = new DataColumn();
            FTD1.ColumnName = "FileTransferDelay";
            FTD1.DataType = System.Type.GetType("System.String");
            FTD1.Unique = false;
            deviceTable.Columns.Add(FTD1);

            DataColumn ARD2 = new DataColumn();
            ARD2.ColumnName = "AutoRunDelay";
            ARD2.DataType = System.Type.GetType("System.String");
            ARD2.Unique = false;
            deviceTable.Columns.Add(ARD2);

            DataColumn wifi_power1 = new DataColumn();
            wifi_power1.ColumnName = "WifiPower";
            wifi_power1.DataType = System.Type.GetType("System.UInt32");
            wifi_power1.Unique = false;
            deviceTable.Columns.Add(wifi_power1);

            DataColumn BT_power2 = new DataColumn();
            BT_power2.ColumnName = "BTPower";
            BT_power2.DataType = System.Type.GetType("System.UInt32");
            BT_power2.Unique = false;
            deviceTable.Columns.Add(BT_power2);

            DataColumn WWAN_power3 = new DataColumn();
            WWAN_power3.ColumnName = "WWANPower";
            WWAN_power3.DataType = System.Type.GetType("System.UInt32");
            WWAN_power3.Unique = false;
            deviceTable.Columns.Add(WWAN_power3);

            temp_ds.Tables.Add(deviceTable);
            //PK of Device(ProductName)
            DataColumn pkProd = temp_ds.Tables["Device"].Columns["ProductName"];
            // Same primary key as in the File_Transfer schema: ProductName is non-null and one row
            // per name.
            temp_ds.Tables["Device"].Constraints.Add("PK_PRODUCT", pkProd, true);
            
            //Define schema of Auto_Run
            DataTable autoTable = new DataTable("Auto_Run");

            DataColumn progName = new DataColumn();
            progName.ColumnName = "ProgramName";
            progName.DataType = System.Type.GetType("System.String");
            progName.Unique = false;
            autoTable.Columns.Add(progName);

            DataColumn devId = new DataColumn();
            devId.ColumnName = "UUID";
            devId.DataType = System.Type.GetType("System.String");
            devId.Unique = false;
            autoTable.Columns.Add(devId);

            DataColumn pName = new DataColumn();
            pName.ColumnName = "ProductName";
            pName.DataType = System.Type.GetType("System.String");
            pName.Unique = false;
            autoTable.Columns.Add(pName);

            DataColumn autoNo = new DataColumn();
            autoNo.ColumnName = "NO";
            // Unlike File_Transfer, NO here is a String, so the key compares text: "1" and "01"
            // are two separate keys, and no numeric range or order applies.
            autoNo.DataType = System.Type.GetType("System.String");
            autoNo.Unique = false;
            autoTable.Columns.Add(autoNo);
            temp_ds.Tables.Add(autoTable);
            //PK of Auto_Run(NO)
            DataColumn pkAutoNo = temp_ds.Tables["Auto_Run"].Columns["NO"];
            // The primary key name PK_NO repeats the one used for File_Transfer; the two never
            // share a DataSet because both schemas add a Device table.
            temp_ds.Tables["Auto_Run"].Constraints.Add("PK_NO", pkAutoNo, true);

            //Since Auto_Run is child table, FK of column ProductName is added in child table schema.
            ForeignKeyConstraint AutoRun_FK =
                new ForeignKeyConstraint("FK_Auto_Run",
                    temp_ds.Tables["Device"].Columns["ProductName"],
                    temp_ds.Tables["Auto_Run"].Columns["ProductName"]);
            // No rules are set, so the defaults apply: cascade on delete and update, no
            // AcceptChanges propagation. EnforceConstraints is left as the caller's DataSet has
            // it, which is true for a new DataSet.
            temp_ds.Tables["Auto_Run"].Constraints.Add(AutoRun_FK);

            //Define Relation
            DataRelation relation = temp_ds.Relations.Add("DeviceAuto_Run",
                    temp_ds.Tables["Device"].Columns["ProductName"],
                    temp_ds.Tables["Auto_Run"].Columns["ProductName"]);

            // As with File_Transfer, Auto_Run elements are written inside their Device element in
            // XML and are read back from that layout.
            relation.Nested = true;
        }
    }
}

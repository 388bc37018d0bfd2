/*
 * Builds, inside the DataSet the caller passes in, the table layout for one device's settings: a
 * Device table keyed by ProductName, a Reader table with many per-symbology setting tables under
 * it, and tables for file transfer, auto run, WIFI, Bluetooth, WWAN, GPS, serial ports and key
 * settings. Each block creates its columns, adds the table to the DataSet, then sets a primary
 * key. Foreign keys and DataRelations then tie child tables to Device, Reader or WIFI by
 * ProductName. Most relations are Nested, so WriteXml and ReadXml treat each Device row as one
 * element tree. A table must already be in the DataSet before a constraint or relation names it,
 * so the Device-level relations come last.
 */
using System.Data;

namespace RAPI_EXE
{
    partial class Xml
    {
        /// <summary>
        /// Fills temp_ds in place and returns nothing; the caller keeps working with the same
        /// DataSet object and finds the new tables, keys and relations on it. It can run only once
        /// per DataSet. Every table goes in through Tables.Add, so a second call on the same
        /// DataSet throws DuplicateNameException at Device. A DataSet that already holds a table
        /// with any of these names, such as GPS, fails when that name comes up. Nothing is rolled
        /// back on failure, so tables added before the exception stay in temp_ds.
        /// </summary>
        public static void XmlSchema(DataSet temp_ds)
        {
            // Device is the root of the layout. Every foreign key and relation below that starts
            // at Device uses its ProductName column as the parent side, so this table holds one
            // row per product and all other per-device data hangs off that row.
            DataTable temp_Device = new DataTable("Device");
            // A fresh DataColumn is built for every column because a DataColumn can belong to only
            // one table; adding the same object a second time throws ArgumentException. temp_dc is
            // just a reused handle, and each later reassignment points it at a new column object.
            DataColumn temp_dc = new DataColumn();

            // The name is set before Columns.Add because a column added without a name is given a
            // generated one such as Column1. The later lookups by name, such as
            // Columns["ProductName"], would then return null, and the key and relation calls that
            // use them would fail.
            temp_dc.ColumnName = "ProductName";
            // Type.GetType with a full core type name resolves to the runtime's String type, the
            // same as typeof(string). DataType governs how assigned values are converted, how
            // WriteXml writes them, and how the element text is parsed back when the schema is in
            // place.
            temp_dc.DataType = System.Type.GetType("System.String");
            // Unique stays false on every column built here. Uniqueness in this layout comes from
            // the named key constraints added once each table is in the DataSet.
            temp_dc.Unique = false;
            temp_Device.Columns.Add(temp_dc);

            // DeviceId, like UUID and ManufactureDate, is a String column, so text is stored
            // exactly as given, with no format or date parsing. An empty string is a valid value
            // and is distinct from DBNull.
            temp_dc = new DataColumn();
            temp_dc.ColumnName = "DeviceId";
            temp_dc.DataType = System.Type.GetType("System.String");
            temp_dc.Unique = false;
            temp_Device.Columns.Add(temp_dc);

            temp_dc = new DataColumn();
            temp_dc.ColumnName = "UUID";
            temp_dc.DataType = System.Type.GetType("System.String");
            temp_dc.Unique = false;
            temp_Device.Columns.Add(temp_dc);

            temp_dc = new DataColumn();
            temp_dc.ColumnName = "ManufactureDate";
            temp_dc.DataType = System.Type.GetType("System.String");
            temp_dc.Unique = false;
            temp_Device.Columns.Add(temp_dc);

            temp_dc = new DataColumn();
            temp_dc.ColumnName = "AdvancedSetting";
            // AdvancedSetting is the one Boolean column in the layout. A value that cannot be
            // converted to bool is rejected when the field is assigned, and WriteXml writes stored
            // values as the words true or false.
            temp_dc.DataType = System.Type.GetType("System.Boolean");
            temp_dc.Unique = false;
            temp_Device.Columns.Add(temp_dc);

            temp_dc = new DataColumn();
            temp_dc.ColumnName = "ResetTerminal";
            // ResetTerminal is UInt64, so it holds 0 through 18446744073709551615. A negative
            // value such as -1 cannot be converted and is rejected on assignment instead of
            // wrapping around.
            temp_dc.DataType = System.Type.GetType("System.UInt64");
            temp_dc.Unique = false;
            temp_Device.Columns.Add(temp_dc);

            temp_dc = new DataColumn();
            temp_dc.ColumnName = "FileTransferDelay";
            // FileTransferDelay and AutoRunDelay are String columns, so "500" and "abc" are both
            // accepted. Any numeric check has to be made by the code that reads or writes these
            // fields.
            temp_dc.DataType = System.Type.GetType("System.String");
            temp_dc.Unique = false;
            temp_Device.Columns.Add(temp_dc);

            temp_dc = new DataColumn();
            temp_dc.ColumnName = "AutoRunDelay";
            temp_dc.DataType = System.Type.GetType("System.String");
            temp_dc.Unique = false;
            temp_Device.Columns.Add(temp_dc);

            temp_dc = new DataColumn();
            temp_dc.ColumnName = "WifiPower";
            // WifiPower, BTPower and WWANPower are UInt32, so they accept 0 through 4294967295. A
            // value of 4294967296, or any negative number, fails conversion when it is set.
            temp_dc.DataType = System.Type.GetType("System.UInt32");
            temp_dc.Unique = false;
            temp_Device.Columns.Add(temp_dc);


            temp_dc = new DataColumn();
            temp_dc.ColumnName = "BTPower";
            temp_dc.DataType = System.Type.GetType("System.UInt32");
            temp_dc.Unique = false;
            temp_Device.Columns.Add(temp_dc);
            temp_dc = new DataColumn();
            temp_dc.ColumnName = "WWANPower";
            temp_dc.DataType = System.Type.GetType("System.UInt32");
            temp_dc.Unique = false;
            temp_Device.Columns.Add(temp_dc);


            // Device must be in temp_ds before the primary key and the foreign keys below refer to
            // it, because a ForeignKeyConstraint or DataRelation needs both of its tables in the
            // same DataSet. This is the first use of temp_ds, so a null argument fails here with
            // NullReferenceException.
            temp_ds.Tables.Add(temp_Device);

            // key(PRODUCT 名稱)
            DataColumn prod = temp_ds.Tables["Device"].Columns["ProductName"];
            // Passing true makes this UniqueConstraint the table's primary key. ProductName values
            // must then be distinct and non-null, and Rows.Find(productName) can look a Device row
            // up. With the DataSet's default CaseSensitive of false, "A100" and "a100" count as
            // the same key unless the caller changed temp_ds.CaseSensitive beforehand.
            temp_ds.Tables["Device"].Constraints.Add("PK_PRODUCT", prod, true);


            // File_Transfer holds a list per product rather than a single row. Its key is the
            // numeric NO column, not ProductName, so any number of rows may share one ProductName.
            DataTable temp_FileTransfer = new DataTable("File_Transfer");
            DataColumn temp_dc10 = new DataColumn();
            temp_dc10.ColumnName = "AutoInstall";
            // AutoInstall is UInt16, so only 0 through 65535 fit; a value of 65536 is rejected on
            // assignment.
            temp_dc10.DataType = System.Type.GetType("System.UInt16");
            temp_dc10.Unique = false;
            temp_FileTransfer.Columns.Add(temp_dc10);

            temp_dc10 = new DataColumn();
            temp_dc10.ColumnName = "InstallFile";
            temp_dc10.DataType = System.Type.GetType("System.String");
            temp_dc10.Unique = false;
            temp_FileTransfer.Columns.Add(temp_dc10);

            temp_dc10 = new DataColumn();
            temp_dc10.ColumnName = "UUID";
            temp_dc10.DataType = System.Type.GetType("System.String");
            temp_dc10.Unique = false;
            temp_FileTransfer.Columns.Add(temp_dc10);

            temp_dc10 = new DataColumn();
            temp_dc10.ColumnName = "ProductName";
            temp_dc10.DataType = System.Type.GetType("System.String");
            temp_dc10.Unique = false;
            temp_FileTransfer.Columns.Add(temp_dc10);

            temp_dc10 = new DataColumn();
            temp_dc10.ColumnName = "NO";
            // NO is not AutoIncrement, so the code that adds File_Transfer rows must supply it.
            // Once NO becomes the primary key it no longer allows null, so a row added without NO
            // fails.
            temp_dc10.DataType = System.Type.GetType("System.UInt64");
            temp_dc10.Unique = false;
            temp_FileTransfer.Columns.Add(temp_dc10);
            temp_ds.Tables.Add(temp_FileTransfer);
            DataColumn temp_File_Transfer;
            temp_File_Transfer = temp_ds.Tables["File_Transfer"].Columns["NO"];
            // With NO as the primary key, adding two rows with NO = 1 throws ConstraintException
            // on the second, even when their ProductName values differ. NO is therefore unique
            // across all products, not per product.
            temp_ds.Tables["File_Transfer"].Constraints.Add("PK_NO", temp_File_Transfer, true);
            // This foreign key ties File_Transfer.ProductName to Device.ProductName. With
            // constraints enforced, adding a row for product "B" when no Device row "B" exists
            // throws. Deleting Device "A", or renaming it, cascades to every File_Transfer row for
            // "A", because DeleteRule and UpdateRule keep their Cascade defaults. Both columns are
            // String; giving one of them another type would make the constraint invalid.
            ForeignKeyConstraint FileTransfer = new ForeignKeyConstraint("FK_File_Transfer", temp_ds.Tables["Device"].Columns["ProductName"], temp_ds.Tables["File_Transfer"].Columns["ProductName"]);
            // AcceptRejectRule.None means that AcceptChanges or RejectChanges on a Device row is
            // not passed on to its File_Transfer rows. Each table's pending changes are accepted
            // or rolled back on their own.
            FileTransfer.AcceptRejectRule = System.Data.AcceptRejectRule.None;
            // The constraint is stored in the child table's collection. Both tables are already in
            // temp_ds, and since they are still empty there are no existing rows to check when it
            // is added.
            temp_ds.Tables["File_Transfer"].Constraints.Add(FileTransfer);

            // Auto_Run follows the File_Transfer pattern without the install columns: a list of
            // ProgramName entries per product, keyed by NO and tied to Device by ProductName.
            DataTable temp_Auto_Run = new DataTable("Auto_Run");
            DataColumn temp_dc11 = new DataColumn();
            
            temp_dc11.ColumnName = "ProgramName";
            temp_dc11.DataType = System.Type.GetType("System.String");
            temp_dc11.Unique = false;
            temp_Auto_Run.Columns.Add(temp_dc11);

            temp_dc11 = new DataColumn();
            temp_dc11.ColumnName = "UUID";
            temp_dc11.DataType = System.Type.GetType("System.String");
            temp_dc11.Unique = false;
            temp_Auto_Run.Columns.Add(temp_dc11);

            temp_dc11 = new DataColumn();
            temp_dc11.ColumnName = "ProductName";
            temp_dc11.DataType = System.Type.GetType("System.String");
            temp_dc11.Unique = false;
            temp_Auto_Run.Columns.Add(temp_dc11);

            temp_dc11 = new DataColumn();
            temp_dc11.ColumnName = "NO";
            // NO is UInt64 here as in File_Transfer. It must likewise be supplied by the caller,
            // and it must be unique across all Auto_Run rows.
            temp_dc11.DataType = System.Type.GetType("System.UInt64");
            temp_dc11.Unique = false;
            temp_Auto_Run.Columns.Add(temp_dc11);
            temp_ds.Tables.Add(temp_Auto_Run);
            DataColumn temp_Auto_Run10;
            temp_Auto_Run10 = temp_ds.Tables["Auto_Run"].Columns["NO"];
            // The name PK_NO repeats the one on File_Transfer. Constraint names are checked per
            // table, so the same name on two tables does not clash.
            temp_ds.Tables["Auto_Run"].Constraints.Add("PK_NO", temp_Auto_Run10, true);
            // AcceptRejectRule is left at its default, which is None, so this key acts like the
            // File_Transfer one. Each row must match a Device ProductName, and deleting or
            // renaming that Device row cascades here.
            ForeignKeyConstraint AutoRun = new ForeignKeyConstraint("FK_Auto_Run", temp_ds.Tables["Device"].Columns["ProductName"], temp_ds.Tables["Auto_Run"].Columns["ProductName"]);
            temp_ds.Tables["Auto_Run"].Constraints.Add(AutoRun);

            
            // Reader is the parent of GENERAL and of every symbology table below. It has to be in
            // temp_ds before the first relation that names it, ReaderGENRAL.
            DataTable temp_Reader = new DataTable("Reader");
            // The DataColumn(string) constructor sets the name when the column is created. This
            // has the same effect as setting ColumnName on an unnamed column, as the Device block
            // does.
            DataColumn temp_dc2 = new DataColumn("emulateKeyboardInput");
            temp_dc2.DataType = System.Type.GetType("System.String");
            temp_dc2.Unique = false;
            temp_Reader.Columns.Add(temp_dc2);

            temp_dc2 = new DataColumn();
            temp_dc2.ColumnName = "ProductName";
            temp_dc2.DataType = System.Type.GetType("System.String");
            temp_dc2.Unique = false;
            temp_Reader.Columns.Add(temp_dc2);

            temp_ds.Tables.Add(temp_Reader);

            // key(PRODUCT 名稱)
            DataColumn pro;
            pro = temp_ds.Tables["Reader"].Columns["ProductName"];
            // Reader is keyed by ProductName, so each product has at most one Reader row. This key
            // also supplies the unique parent column that every Reader relation below requires.
            temp_ds.Tables["Reader"].Constraints.Add("PK_PRODUCT", pro, true);


            // GENERAL holds one row of reader options per product and is the first table nested
            // under Reader.
            DataTable temp_General = new DataTable("GENERAL");
            DataColumn temp_dc3 = new DataColumn("EnableReader");
            // Every GENERAL column is a String, including those whose names end in Char, Length or
            // Time. Nothing in the layout checks that a field such as DisplayCodeLength holds a
            // number.
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("KeyboardEmu");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("AutoEnter");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("AutoEnterChar");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("PrefixStr");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("SuffixStr");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("DisplayCodeType");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("DisplayCodeLength");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("DisplayUid");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("DisplayUserData");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("Delimiter");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("GoodReadBeep");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("EnableVibrator");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("VibrationTime");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("LedDuration");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("EnableSeparatorEan128");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("SeparatorChar");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("TransmitUserCodeIdChar");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("CodeIdStr");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            temp_dc3 = new DataColumn("ListType");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);

            // ProductName is added last, so in WriteXml output it is the last child element of
            // each GENERAL element, after ListType. Nesting under Reader does not hide it.
            temp_dc3 = new DataColumn("ProductName");
            temp_dc3.DataType = System.Type.GetType("System.String");
            temp_dc3.Unique = false;
            temp_General.Columns.Add(temp_dc3);
            temp_ds.Tables.Add(temp_General);
            // key(PRODUCT 名稱)
            DataColumn pro1;
            pro1 = temp_ds.Tables["GENERAL"].Columns["ProductName"];
            // This key limits GENERAL to one row per product and makes ProductName non-null, so a
            // GENERAL row must always name its product.
            temp_ds.Tables["GENERAL"].Constraints.Add("PK_PRODUCT", pro1, true);
            // The relation runs from Reader.ProductName to GENERAL.ProductName and, by default,
            // also adds a foreign key on GENERAL. A GENERAL row for product "X" therefore needs a
            // Reader row "X". The relation name ReaderGENRAL is used as it stands. Relation names
            // must be unique within temp_ds.Relations, and both columns must share a data type.
            DataRelation ReaderGENRAL = temp_ds.Relations.Add("ReaderGENRAL", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["GENERAL"].Columns["ProductName"]);
            // Nested makes WriteXml write each GENERAL element inside the Reader element with the
            // same ProductName, so Reader "X" contains GENERAL "X" instead of the two appearing as
            // siblings. ReadXml reads that nesting back the same way.
            ReaderGENRAL.Nested = true;

            // Code11_1D
            DataTable temp_Code11_1D = new DataTable("Code11_1D");
            // Code11_1D starts the 1D symbology tables. Each one repeats the same pattern: String
            // setting columns, ProductName last, a ProductName primary key, and a nested relation
            // from Reader.
            DataColumn temp_dc5 = new DataColumn("Enable");
            temp_dc5.DataType = System.Type.GetType("System.String");
            temp_dc5.Unique = false;
            temp_Code11_1D.Columns.Add(temp_dc5);

            temp_dc5 = new DataColumn("CheckDigitVerification");
            temp_dc5.DataType = System.Type.GetType("System.String");
            temp_dc5.Unique = false;
            temp_Code11_1D.Columns.Add(temp_dc5);

            temp_dc5 = new DataColumn("TransmitCheckDigit");
            temp_dc5.DataType = System.Type.GetType("System.String");
            temp_dc5.Unique = false;
            temp_Code11_1D.Columns.Add(temp_dc5);

            temp_dc5 = new DataColumn("Length1");
            temp_dc5.DataType = System.Type.GetType("System.String");
            temp_dc5.Unique = false;
            temp_Code11_1D.Columns.Add(temp_dc5);

            temp_dc5 = new DataColumn("Length2");
            temp_dc5.DataType = System.Type.GetType("System.String");
            temp_dc5.Unique = false;
            temp_Code11_1D.Columns.Add(temp_dc5);

            temp_dc5 = new DataColumn();
            temp_dc5.ColumnName = "ProductName";
            temp_dc5.DataType = System.Type.GetType("System.String");
            temp_dc5.Unique = false;
            temp_Code11_1D.Columns.Add(temp_dc5);
            temp_ds.Tables.Add(temp_Code11_1D);
            // key(PRODUCT 名稱)
            DataColumn pro2;
            pro2 = temp_ds.Tables["Code11_1D"].Columns["ProductName"];
            // With ProductName as the key, adding a second Code11_1D row for the same product
            // fails, so each product has zero or one Code11_1D row.
            temp_ds.Tables["Code11_1D"].Constraints.Add("PK_PRODUCT", pro2, true);
            // The relation and the key together make Reader to Code11_1D one-to-one. Reader "X"
            // can own at most one Code11_1D row, and that row cannot be added while constraints
            // are enforced unless Reader "X" exists.
            DataRelation Code11_1D = temp_ds.Relations.Add("ReaderCode11_1D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Code11_1D"].Columns["ProductName"]);
            Code11_1D.Nested = true;

            // Code39_1D
            DataTable temp_Code39_1D = new DataTable("Code39_1D");
            // Code39_1D keeps more options than Code11_1D but follows the same rules: text
            // columns, one row per product, nested under Reader.
            DataColumn temp_dc6 = new DataColumn("Enable");
            temp_dc6.DataType = System.Type.GetType("System.String");
            temp_dc6.Unique = false;
            temp_Code39_1D.Columns.Add(temp_dc6);

            // Trioptic, Code39ToCode32 and Code32Prefix are stored as text like the rest. Their
            // order in this block sets the order of child elements inside each Code39_1D element
            // in WriteXml output.
            temp_dc6 = new DataColumn("Trioptic");
            temp_dc6.DataType = System.Type.GetType("System.String");
            temp_dc6.Unique = false;
            temp_Code39_1D.Columns.Add(temp_dc6);

            temp_dc6 = new DataColumn("Code39ToCode32");
            temp_dc6.DataType = System.Type.GetType("System.String");
            temp_dc6.Unique = false;
            temp_Code39_1D.Columns.Add(temp_dc6);

            temp_dc6 = new DataColumn("Code32Prefix");
            temp_dc6.DataType = System.Type.GetType("System.String");
            temp_dc6.Unique = false;
            temp_Code39_1D.Columns.Add(temp_dc6);

            temp_dc6 = new DataColumn("CheckDigitVerification");
            temp_dc6.DataType = System.Type.GetType("System.String");
            temp_dc6.Unique = false;
            temp_Code39_1D.Columns.Add(temp_dc6);

            temp_dc6 = new DataColumn("TransmitCheckDigit");
            temp_dc6.DataType = System.Type.GetType("System.String");
            temp_dc6.Unique = false;
            temp_Code39_1D.Columns.Add(temp_dc6);

            temp_dc6 = new DataColumn("FullASCII");
            temp_dc6.DataType = System.Type.GetType("System.String");
            temp_dc6.Unique = false;
            temp_Code39_1D.Columns.Add(temp_dc6);

            temp_dc6 = new DataColumn("Length1");
            temp_dc6.DataType = System.Type.GetType("System.String");
            temp_dc6.Unique = false;
            temp_Code39_1D.Columns.Add(temp_dc6);

            temp_dc6 = new DataColumn("Length2");
            temp_dc6.DataType = System.Type.GetType("System.String");
            temp_dc6.Unique = false;
            temp_Code39_1D.Columns.Add(temp_dc6);

            temp_dc6 = new DataColumn();
            temp_dc6.ColumnName = "ProductName";
            temp_dc6.DataType = System.Type.GetType("System.String");
            temp_dc6.Unique = false;
            temp_Code39_1D.Columns.Add(temp_dc6);
            temp_ds.Tables.Add(temp_Code39_1D);
            // key(PRODUCT 名稱)
            DataColumn pro3;
            pro3 = temp_ds.Tables["Code39_1D"].Columns["ProductName"];
            // Every symbology table reuses the constraint name PK_PRODUCT. That is allowed because
            // names are per table, but code that looks a constraint up by this name must go
            // through the right table's Constraints collection.
            temp_ds.Tables["Code39_1D"].Constraints.Add("PK_PRODUCT", pro3, true);
            // Relation names are Reader followed by the table name, for example ReaderCode39_1D.
            // Code that fetches a relation through temp_ds.Relations[name], or calls
            // GetChildRows(name) on a Reader row, must use these exact strings.
            DataRelation Code39_1D = temp_ds.Relations.Add("ReaderCode39_1D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Code39_1D"].Columns["ProductName"]);
            Code39_1D.Nested = true;
            
            // Code93_1D
            DataTable temp_Code93_1D = new DataTable("Code93_1D");
            // Code93_1D is one of the small symbology tables: an Enable flag, a pair of length
            // fields and ProductName, all String.
            DataColumn temp_dc7 = new DataColumn("Enable");
            temp_dc7.DataType = System.Type.GetType("System.String");
            temp_dc7.Unique = false;
            temp_Code93_1D.Columns.Add(temp_dc7);

            // Length1 and Length2 are text, so a pair such as "40" and "4" is stored with no check
            // on either value or on how the two compare.
            temp_dc7 = new DataColumn("Length1");
            temp_dc7.DataType = System.Type.GetType("System.String");
            temp_dc7.Unique = false;
            temp_Code93_1D.Columns.Add(temp_dc7);

            temp_dc7 = new DataColumn("Length2");
            temp_dc7.DataType = System.Type.GetType("System.String");
            temp_dc7.Unique = false;
            temp_Code93_1D.Columns.Add(temp_dc7);

            temp_dc7 = new DataColumn();
            temp_dc7.ColumnName = "ProductName";
            temp_dc7.DataType = System.Type.GetType("System.String");
            temp_dc7.Unique = false;
            temp_Code93_1D.Columns.Add(temp_dc7);

            temp_ds.Tables.Add(temp_Code93_1D);
            // key(PRODUCT 名稱)
            DataColumn pro4;
            pro4 = temp_ds.Tables["Code93_1D"].Columns["ProductName"];
            temp_ds.Tables["Code93_1D"].Constraints.Add("PK_PRODUCT", pro4, true);
            // With constraints enforced, removing Reader row "X" also removes Code93_1D row "X",
            // because the foreign key this relation creates cascades deletes by default. Renaming
            // Reader "X" likewise renames the child key.
            DataRelation Code93_1D = temp_ds.Relations.Add("ReaderCode93_1D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Code93_1D"].Columns["ProductName"]);
            Code93_1D.Nested = true;
            
            // Code128_1D
            DataTable temp_Code128_1D = new DataTable("Code128_1D");
            // Code128_1D holds Enable, UccEan128 and Isbt128, then two ISBT concatenation fields,
            // each as free text.
            DataColumn temp_dc8 = new DataColumn("Enable");
            temp_dc8.DataType = System.Type.GetType("System.String");
            temp_dc8.Unique = false;
            temp_Code128_1D.Columns.Add(temp_dc8);

            temp_dc8 = new DataColumn("UccEan128");
            temp_dc8.DataType = System.Type.GetType("System.String");
            temp_dc8.Unique = false;
            temp_Code128_1D.Columns.Add(temp_dc8);

            temp_dc8 = new DataColumn("Isbt128");
            temp_dc8.DataType = System.Type.GetType("System.String");
            temp_dc8.Unique = false;
            temp_Code128_1D.Columns.Add(temp_dc8);

            temp_dc8 = new DataColumn("EnableIsbtConcatenation");
            temp_dc8.DataType = System.Type.GetType("System.String");
            temp_dc8.Unique = false;
            temp_Code128_1D.Columns.Add(temp_dc8);

            temp_dc8 = new DataColumn("IsbtConcatenationRedundancy");
            temp_dc8.DataType = System.Type.GetType("System.String");
            temp_dc8.Unique = false;
            temp_Code128_1D.Columns.Add(temp_dc8);

            temp_dc8 = new DataColumn();
            temp_dc8.ColumnName = "ProductName";
            temp_dc8.DataType = System.Type.GetType("System.String");
            temp_dc8.Unique = false;
            temp_Code128_1D.Columns.Add(temp_dc8);
            temp_ds.Tables.Add(temp_Code128_1D);
            // key(PRODUCT 名稱)
            DataColumn pro5;
            pro5 = temp_ds.Tables["Code128_1D"].Columns["ProductName"];
            // Because ProductName is the primary key here, Rows.Find with a product name returns
            // that product's single Code128_1D row, or null when it has none.
            temp_ds.Tables["Code128_1D"].Constraints.Add("PK_PRODUCT", pro5, true);
            DataRelation Code128_1D = temp_ds.Relations.Add("ReaderCode128_1D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Code128_1D"].Columns["ProductName"]);
            Code128_1D.Nested = true;

            // Codabar_1D
            DataTable temp_Codabar_1D = new DataTable("Codabar_1D");
            // Codabar_1D adds ClsiEditing and NotisEditing after its length pair. The names are
            // used as they stand, and the XML element names follow them exactly, including case.
            DataColumn temp_dc9 = new DataColumn("Enable");
            temp_dc9.DataType = System.Type.GetType("System.String");
            temp_dc9.Unique = false;
            temp_Codabar_1D.Columns.Add(temp_dc9);

            temp_dc9 = new DataColumn("Length1");
            temp_dc9.DataType = System.Type.GetType("System.String");
            temp_dc9.Unique = false;
            temp_Codabar_1D.Columns.Add(temp_dc9);

            temp_dc9 = new DataColumn("Length2");
            temp_dc9.DataType = System.Type.GetType("System.String");
            temp_dc9.Unique = false;
            temp_Codabar_1D.Columns.Add(temp_dc9);

            temp_dc9 = new DataColumn("ClsiEditing");
            temp_dc9.DataType = System.Type.GetType("System.String");
            temp_dc9.Unique = false;
            temp_Codabar_1D.Columns.Add(temp_dc9);

            temp_dc9 = new DataColumn("NotisEditing");
            temp_dc9.DataType = System.Type.GetType("System.String");
            temp_dc9.Unique = false;
            temp_Codabar_1D.Columns.Add(temp_dc9);

            temp_dc9 = new DataColumn();
            temp_dc9.ColumnName = "ProductName";
            temp_dc9.DataType = System.Type.GetType("System.String");
            temp_dc9.Unique = false;
            temp_Codabar_1D.Columns.Add(temp_dc9);

            temp_ds.Tables.Add(temp_Codabar_1D);
            // key(PRODUCT 名稱)
            DataColumn pro6;
            pro6 = temp_ds.Tables["Codabar_1D"].Columns["ProductName"];
            temp_ds.Tables["Codabar_1D"].Constraints.Add("PK_PRODUCT", pro6, true);
            // If Nested were left false, WriteXml would write Codabar_1D rows as separate elements
            // beside the Device tree, linked to their reader only by the matching ProductName
            // text.
            DataRelation Codabar_1D = temp_ds.Relations.Add("ReaderCodabar_1D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Codabar_1D"].Columns["ProductName"]);
            Codabar_1D.Nested = true;

            // Discrete2Of5_1D
            DataTable temp_Discrete2Of5_1D = new DataTable("Discrete2Of5_1D");
            // Discrete2Of5_1D has the same shape as Code93_1D: Enable, Length1, Length2 and
            // ProductName.
            DataColumn temp_dc12 = new DataColumn("Enable");
            temp_dc12.DataType = System.Type.GetType("System.String");
            temp_dc12.Unique = false;
            temp_Discrete2Of5_1D.Columns.Add(temp_dc12);

            temp_dc12 = new DataColumn("Length1");
            temp_dc12.DataType = System.Type.GetType("System.String");
            temp_dc12.Unique = false;
            temp_Discrete2Of5_1D.Columns.Add(temp_dc12);

            temp_dc12 = new DataColumn("Length2");
            temp_dc12.DataType = System.Type.GetType("System.String");
            temp_dc12.Unique = false;
            temp_Discrete2Of5_1D.Columns.Add(temp_dc12);

            temp_dc12 = new DataColumn();
            temp_dc12.ColumnName = "ProductName";
            temp_dc12.DataType = System.Type.GetType("System.String");
            temp_dc12.Unique = false;
            temp_Discrete2Of5_1D.Columns.Add(temp_dc12);

            temp_ds.Tables.Add(temp_Discrete2Of5_1D);
            // key(PRODUCT 名稱)
            DataColumn pro7;
            pro7 = temp_ds.Tables["Discrete2Of5_1D"].Columns["ProductName"];
            // The key and the relation that follows give Discrete2Of5_1D the same
            // one-row-per-product, owned-by-Reader rule as the other symbology tables.
            temp_ds.Tables["Discrete2Of5_1D"].Constraints.Add("PK_PRODUCT", pro7, true);
            DataRelation Discrete2Of5_1D = temp_ds.Relations.Add("ReaderDiscrete2Of5_1D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Discrete2Of5_1D"].Columns["ProductName"]);
            Discrete2Of5_1D.Nested = true;

            // Interleaved2Of5_1D
            DataTable temp_Interleaved2Of5_1D = new DataTable("Interleaved2Of5_1D");
            // Interleaved2Of5_1D combines the length pair with check digit verification and
            // transmission fields and a ConvertToEan13 field, all stored as text.
            DataColumn temp_dc13 = new DataColumn("Enable");
            temp_dc13.DataType = System.Type.GetType("System.String");
            temp_dc13.Unique = false;
            temp_Interleaved2Of5_1D.Columns.Add(temp_dc13);

            temp_dc13 = new DataColumn("Length1");
            temp_dc13.DataType = System.Type.GetType("System.String");
            temp_dc13.Unique = false;
            temp_Interleaved2Of5_1D.Columns.Add(temp_dc13);

            temp_dc13 = new DataColumn("Length2");
            temp_dc13.DataType = System.Type.GetType("System.String");
            temp_dc13.Unique = false;
            temp_Interleaved2Of5_1D.Columns.Add(temp_dc13);

            temp_dc13 = new DataColumn("CheckDigitVerification");
            temp_dc13.DataType = System.Type.GetType("System.String");
            temp_dc13.Unique = false;
            temp_Interleaved2Of5_1D.Columns.Add(temp_dc13);

            temp_dc13 = new DataColumn("TransmitCheckDigit");
            temp_dc13.DataType = System.Type.GetType("System.String");
            temp_dc13.Unique = false;
            temp_Interleaved2Of5_1D.Columns.Add(temp_dc13);

            // ConvertToEan13 is the last option column, so its element comes just before
            // ProductName in each Interleaved2Of5_1D element.
            temp_dc13 = new DataColumn("ConvertToEan13");
            temp_dc13.DataType = System.Type.GetType("System.String");
            temp_dc13.Unique = false;
            temp_Interleaved2Of5_1D.Columns.Add(temp_dc13);

            temp_dc13 = new DataColumn();
            temp_dc13.ColumnName = "ProductName";
            temp_dc13.DataType = System.Type.GetType("System.String");
            temp_dc13.Unique = false;
            temp_Interleaved2Of5_1D.Columns.Add(temp_dc13);

            temp_ds.Tables.Add(temp_Interleaved2Of5_1D);
            // key(PRODUCT 名稱)
            DataColumn pro8;
            pro8 = temp_ds.Tables["Interleaved2Of5_1D"].Columns["ProductName"];
            // One row per product here as well, so a product's Interleaved2Of5_1D settings are
            // read or replaced as a single row.
            temp_ds.Tables["Interleaved2Of5_1D"].Constraints.Add("PK_PRODUCT", pro8, true);
            DataRelation Interleaved2Of5_1D = temp_ds.Relations.Add("ReaderInterleaved2Of5_1D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Interleaved2Of5_1D"].Columns["ProductName"]);
            Interleaved2Of5_1D.Nested = true;

            // Msi_1D
            DataTable temp_Msi_1D = new DataTable("Msi_1D");
            // Msi_1D keeps the length pair and check digit fields plus CheckDigitAlgorithm.
            DataColumn temp_dc14 = new DataColumn("Enable");
            temp_dc14.DataType = System.Type.GetType("System.String");
            temp_dc14.Unique = false;
            temp_Msi_1D.Columns.Add(temp_dc14);

            temp_dc14 = new DataColumn("Length1");
            temp_dc14.DataType = System.Type.GetType("System.String");
            temp_dc14.Unique = false;
            temp_Msi_1D.Columns.Add(temp_dc14);

            temp_dc14 = new DataColumn("Length2");
            temp_dc14.DataType = System.Type.GetType("System.String");
            temp_dc14.Unique = false;
            temp_Msi_1D.Columns.Add(temp_dc14);

            temp_dc14 = new DataColumn("CheckDigitVerification");
            temp_dc14.DataType = System.Type.GetType("System.String");
            temp_dc14.Unique = false;
            temp_Msi_1D.Columns.Add(temp_dc14);

            temp_dc14 = new DataColumn("TransmitCheckDigit");
            temp_dc14.DataType = System.Type.GetType("System.String");
            temp_dc14.Unique = false;
            temp_Msi_1D.Columns.Add(temp_dc14);

            // CheckDigitAlgorithm is a String like the other Msi_1D fields, so whatever text the
            // caller stores is kept without any check against a list of choices.
            temp_dc14 = new DataColumn("CheckDigitAlgorithm");
            temp_dc14.DataType = System.Type.GetType("System.String");
            temp_dc14.Unique = false;
            temp_Msi_1D.Columns.Add(temp_dc14);

            temp_dc14 = new DataColumn();
            temp_dc14.ColumnName = "ProductName";
            temp_dc14.DataType = System.Type.GetType("System.String");
            temp_dc14.Unique = false;
            temp_Msi_1D.Columns.Add(temp_dc14);

            temp_ds.Tables.Add(temp_Msi_1D);
            // key(PRODUCT 名稱)
            DataColumn pro9;
            pro9 = temp_ds.Tables["Msi_1D"].Columns["ProductName"];
            temp_ds.Tables["Msi_1D"].Constraints.Add("PK_PRODUCT", pro9, true);
            DataRelation Msi_1D = temp_ds.Relations.Add("ReaderMsi_1D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Msi_1D"].Columns["ProductName"]);
            Msi_1D.Nested = true;

            // Chinese2of5_1D
            DataTable temp_Chinese2of5_1D = new DataTable("Chinese2of5_1D");
            // Chinese2of5_1D holds a single Enable field besides ProductName.
            DataColumn temp_dc15 = new DataColumn("Enable");
            temp_dc15.DataType = System.Type.GetType("System.String");
            temp_dc15.Unique = false;
            temp_Chinese2of5_1D.Columns.Add(temp_dc15);

            temp_dc15 = new DataColumn();
            temp_dc15.ColumnName = "ProductName";
            temp_dc15.DataType = System.Type.GetType("System.String");
            temp_dc15.Unique = false;
            temp_Chinese2of5_1D.Columns.Add(temp_dc15);

            temp_ds.Tables.Add(temp_Chinese2of5_1D);
            // key(PRODUCT 名稱)
            DataColumn pro10;
            pro10 = temp_ds.Tables["Chinese2of5_1D"].Columns["ProductName"];
            // Even a one-option table gets its own key and relation, so its one row per product is
            // still tied to that product's Reader row.
            temp_ds.Tables["Chinese2of5_1D"].Constraints.Add("PK_PRODUCT", pro10, true);
            DataRelation Chinese2of5_1D = temp_ds.Relations.Add("ReaderChinese2of5_1D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Chinese2of5_1D"].Columns["ProductName"]);
            Chinese2of5_1D.Nested = true;

            // EAN_JAN_1D
            DataTable temp_EAN_JAN_1D = new DataTable("EAN_JAN_1D");
            // EAN_JAN_1D holds EAN8, EAN13 and Bookland enable flags, followed by supplemental,
            // coupon, security level and ISBN format fields.
            DataColumn temp_dc16 = new DataColumn("EnableEAN8_JAN8");
            temp_dc16.DataType = System.Type.GetType("System.String");
            temp_dc16.Unique = false;
            temp_EAN_JAN_1D.Columns.Add(temp_dc16);

            temp_dc16 = new DataColumn("EnableEAN13_JAN13");
            temp_dc16.DataType = System.Type.GetType("System.String");
            temp_dc16.Unique = false;
            temp_EAN_JAN_1D.Columns.Add(temp_dc16);

            temp_dc16 = new DataColumn("EnableBooklandEAN");
            temp_dc16.DataType = System.Type.GetType("System.String");
            temp_dc16.Unique = false;
            temp_EAN_JAN_1D.Columns.Add(temp_dc16);

            // This table spells the column UPC_EAN_JAN_decodeSupplementals with a lower-case d,
            // while UPC_1D uses DecodeSupplementals. Column names are case-sensitive element
            // names, so the two tables read and write different element names.
            temp_dc16 = new DataColumn("UPC_EAN_JAN_decodeSupplementals");
            temp_dc16.DataType = System.Type.GetType("System.String");
            temp_dc16.Unique = false;
            temp_EAN_JAN_1D.Columns.Add(temp_dc16);

            temp_dc16 = new DataColumn("UPC_EAN_JAN_supplementalsRedundancy");
            temp_dc16.DataType = System.Type.GetType("System.String");
            temp_dc16.Unique = false;
            temp_EAN_JAN_1D.Columns.Add(temp_dc16);

            temp_dc16 = new DataColumn("EAN8_JAN8_Extend");
            temp_dc16.DataType = System.Type.GetType("System.String");
            temp_dc16.Unique = false;
            temp_EAN_JAN_1D.Columns.Add(temp_dc16);

            temp_dc16 = new DataColumn("UccCouponExtendedCode");
            temp_dc16.DataType = System.Type.GetType("System.String");
            temp_dc16.Unique = false;
            temp_EAN_JAN_1D.Columns.Add(temp_dc16);

            temp_dc16 = new DataColumn("UpcEanSecurityLevel");
            temp_dc16.DataType = System.Type.GetType("System.String");
            temp_dc16.Unique = false;
            temp_EAN_JAN_1D.Columns.Add(temp_dc16);

            temp_dc16 = new DataColumn("BooklandIsbnFormat");
            temp_dc16.DataType = System.Type.GetType("System.String");
            temp_dc16.Unique = false;
            temp_EAN_JAN_1D.Columns.Add(temp_dc16);

            temp_dc16 = new DataColumn();
            temp_dc16.ColumnName = "ProductName";
            temp_dc16.DataType = System.Type.GetType("System.String");
            temp_dc16.Unique = false;
            temp_EAN_JAN_1D.Columns.Add(temp_dc16);

            temp_ds.Tables.Add(temp_EAN_JAN_1D);
            // key(PRODUCT 名稱)
            DataColumn pro11;
            pro11 = temp_ds.Tables["EAN_JAN_1D"].Columns["ProductName"];
            // The key limits EAN_JAN_1D to one row per product, and the relation below nests that
            // row under the product's Reader element.
            temp_ds.Tables["EAN_JAN_1D"].Constraints.Add("PK_PRODUCT", pro11, true);
            DataRelation EAN_JAN_1D = temp_ds.Relations.Add("ReaderEAN_JAN_1D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["EAN_JAN_1D"].Columns["ProductName"]);
            EAN_JAN_1D.Nested = true;

            // MiscellaneousOption_1D
            DataTable temp_MiscellaneousOption_1D = new DataTable("MiscellaneousOption_1D");
            // MiscellaneousOption_1D groups code id, prefix and suffix values, scan data format
            // and the no-read message flag.
            DataColumn temp_dc17 = new DataColumn("TransmitCodeIdChar");
            temp_dc17.DataType = System.Type.GetType("System.String");
            temp_dc17.Unique = false;
            temp_MiscellaneousOption_1D.Columns.Add(temp_dc17);

            // PrefixValue, SuffixValue1 and SuffixValue2 are text. An empty string is kept as a
            // real value, while an unset field is DBNull, and WriteXml omits DBNull fields from
            // the element.
            temp_dc17 = new DataColumn("PrefixValue");
            temp_dc17.DataType = System.Type.GetType("System.String");
            temp_dc17.Unique = false;
            temp_MiscellaneousOption_1D.Columns.Add(temp_dc17);

            temp_dc17 = new DataColumn("SuffixValue1");
            temp_dc17.DataType = System.Type.GetType("System.String");
            temp_dc17.Unique = false;
            temp_MiscellaneousOption_1D.Columns.Add(temp_dc17);

            temp_dc17 = new DataColumn("SuffixValue2");
            temp_dc17.DataType = System.Type.GetType("System.String");
            temp_dc17.Unique = false;
            temp_MiscellaneousOption_1D.Columns.Add(temp_dc17);

            temp_dc17 = new DataColumn("ScanDataFormat");
            temp_dc17.DataType = System.Type.GetType("System.String");
            temp_dc17.Unique = false;
            temp_MiscellaneousOption_1D.Columns.Add(temp_dc17);

            // SendNoReadMessage also appears in MiscellaneousOption_2D. The two tables are
            // separate, so a product can hold different values in each.
            temp_dc17 = new DataColumn("SendNoReadMessage");
            temp_dc17.DataType = System.Type.GetType("System.String");
            temp_dc17.Unique = false;
            temp_MiscellaneousOption_1D.Columns.Add(temp_dc17);

            temp_dc17 = new DataColumn();
            temp_dc17.ColumnName = "ProductName";
            temp_dc17.DataType = System.Type.GetType("System.String");
            temp_dc17.Unique = false;
            temp_MiscellaneousOption_1D.Columns.Add(temp_dc17);

            temp_ds.Tables.Add(temp_MiscellaneousOption_1D);
            // key(PRODUCT 名稱)
            DataColumn pro12;
            pro12 = temp_ds.Tables["MiscellaneousOption_1D"].Columns["ProductName"];
            temp_ds.Tables["MiscellaneousOption_1D"].Constraints.Add("PK_PRODUCT", pro12, true);
            DataRelation MiscellaneousOption_1D = temp_ds.Relations.Add("ReaderMiscellaneousOption_1D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["MiscellaneousOption_1D"].Columns["ProductName"]);
            MiscellaneousOption_1D.Nested = true;

            // RSS_1D
            DataTable temp_RSS_1D = new DataTable("RSS_1D");
            // RSS_1D holds Rss14, RssUmited, RssExpanded and ConvertToUPC_EAN. These names are
            // used as they stand and become the XML element names.
            DataColumn temp_dc18 = new DataColumn("Rss14");
            temp_dc18.DataType = System.Type.GetType("System.String");
            temp_dc18.Unique = false;
            temp_RSS_1D.Columns.Add(temp_dc18);

            // The spelling RssUmited is repeated exactly in RSS_2D, so any code that reads this
            // field must use the same spelling for both tables.
            temp_dc18 = new DataColumn("RssUmited");
            temp_dc18.DataType = System.Type.GetType("System.String");
            temp_dc18.Unique = false;
            temp_RSS_1D.Columns.Add(temp_dc18);

            temp_dc18 = new DataColumn("RssExpanded");
            temp_dc18.DataType = System.Type.GetType("System.String");
            temp_dc18.Unique = false;
            temp_RSS_1D.Columns.Add(temp_dc18);

            temp_dc18 = new DataColumn("ConvertToUPC_EAN");
            temp_dc18.DataType = System.Type.GetType("System.String");
            temp_dc18.Unique = false;
            temp_RSS_1D.Columns.Add(temp_dc18);

            temp_dc18 = new DataColumn();
            temp_dc18.ColumnName = "ProductName";
            temp_dc18.DataType = System.Type.GetType("System.String");
            temp_dc18.Unique = false;
            temp_RSS_1D.Columns.Add(temp_dc18);

            temp_ds.Tables.Add(temp_RSS_1D);
            // key(PRODUCT 名稱)
            DataColumn pro13;
            pro13 = temp_ds.Tables["RSS_1D"].Columns["ProductName"];
            // Keyed by ProductName like the others, so RSS_1D holds at most one row for each
            // product.
            temp_ds.Tables["RSS_1D"].Constraints.Add("PK_PRODUCT", pro13, true);
            DataRelation RSS_1D = temp_ds.Relations.Add("ReaderRSS_1D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["RSS_1D"].Columns["ProductName"]);
            RSS_1D.Nested = true;

            // UPC_1D
            DataTable temp_UPC_1D = new DataTable("UPC_1D");
            // UPC_1D is the widest 1D table: enable, check digit transmission and preamble fields
            // for UPC-A, UPC-E and UPC-E1, conversion and coupon fields, then LinearDecode and
            // UpcEanSecurityLevel.
            DataColumn temp_dc19 = new DataColumn("EnableUPC_A");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            temp_dc19 = new DataColumn("EnableUPC_E");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            temp_dc19 = new DataColumn("EnableUPC_E1");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            // The capitalised DecodeSupplementals and SupplementalsRedundancy names here differ in
            // case from the EAN_JAN tables, so any code that maps between the two tables must
            // spell each name separately.
            temp_dc19 = new DataColumn("UPC_EAN_JAN_DecodeSupplementals");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            temp_dc19 = new DataColumn("UPC_EAN_JAN_SupplementalsRedundancy");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            // The three TransmitUPC check digit columns and the three Preamble columns come in A,
            // E, E1 order. That order carries into the XML element order.
            temp_dc19 = new DataColumn("TransmitUPC_AcheckDigit");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            temp_dc19 = new DataColumn("TransmitUPC_EcheckDigit");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            temp_dc19 = new DataColumn("TransmitUPC_E1checkDigit");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            temp_dc19 = new DataColumn("PreambleUPC_A");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            temp_dc19 = new DataColumn("PreambleUPC_E");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            temp_dc19 = new DataColumn("PreambleUPC_E1");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            temp_dc19 = new DataColumn("ConvertUPC_EtoA");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            temp_dc19 = new DataColumn("ConvertUPC_E1ToA");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            temp_dc19 = new DataColumn("UccCouponExtendedCode");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            temp_dc19 = new DataColumn("LinearDecode");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            temp_dc19 = new DataColumn("UpcEanSecurityLevel");
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            temp_dc19 = new DataColumn();
            temp_dc19.ColumnName = "ProductName";
            temp_dc19.DataType = System.Type.GetType("System.String");
            temp_dc19.Unique = false;
            temp_UPC_1D.Columns.Add(temp_dc19);

            temp_ds.Tables.Add(temp_UPC_1D);
            // key(PRODUCT 名稱)
            DataColumn pro14;
            pro14 = temp_ds.Tables["UPC_1D"].Columns["ProductName"];
            // One row per product; a second UPC_1D row for the same ProductName fails with
            // ConstraintException while constraints are enforced.
            temp_ds.Tables["UPC_1D"].Constraints.Add("PK_PRODUCT", pro14, true);
            DataRelation UPC_1D = temp_ds.Relations.Add("ReaderUPC_1D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["UPC_1D"].Columns["ProductName"]);
            UPC_1D.Nested = true;

            // UserPreferences_1D
            DataTable temp_UserPreferences_1D = new DataTable("UserPreferences_1D");
            // UserPreferences_1D holds laser, scan angle, repeat-timeout, security, redundancy and
            // trigger fields, all as text.
            DataColumn temp_dc20 = new DataColumn("LaserOnTime");
            temp_dc20.DataType = System.Type.GetType("System.String");
            temp_dc20.Unique = false;
            temp_UserPreferences_1D.Columns.Add(temp_dc20);

            temp_dc20 = new DataColumn("ScanAngle");
            temp_dc20.DataType = System.Type.GetType("System.String");
            temp_dc20.Unique = false;
            temp_UserPreferences_1D.Columns.Add(temp_dc20);

            temp_dc20 = new DataColumn("TimeoutBetweenSameSymbol");
            temp_dc20.DataType = System.Type.GetType("System.String");
            temp_dc20.Unique = false;
            temp_UserPreferences_1D.Columns.Add(temp_dc20);

            temp_dc20 = new DataColumn("LinearCodeTypeSecurityLevels");
            temp_dc20.DataType = System.Type.GetType("System.String");
            temp_dc20.Unique = false;
            temp_UserPreferences_1D.Columns.Add(temp_dc20);

            temp_dc20 = new DataColumn("BidirectionalRedundancy");
            temp_dc20.DataType = System.Type.GetType("System.String");
            temp_dc20.Unique = false;
            temp_UserPreferences_1D.Columns.Add(temp_dc20);

            // TriggerMode also exists in UserPreferences_2D. The two are independent columns in
            // separate tables.
            temp_dc20 = new DataColumn("TriggerMode");
            temp_dc20.DataType = System.Type.GetType("System.String");
            temp_dc20.Unique = false;
            temp_UserPreferences_1D.Columns.Add(temp_dc20);

            temp_dc20 = new DataColumn();
            temp_dc20.ColumnName = "ProductName";
            temp_dc20.DataType = System.Type.GetType("System.String");
            temp_dc20.Unique = false;
            temp_UserPreferences_1D.Columns.Add(temp_dc20);
            temp_ds.Tables.Add(temp_UserPreferences_1D);
            // key(PRODUCT 名稱)
            DataColumn pro15;
            pro15 = temp_ds.Tables["UserPreferences_1D"].Columns["ProductName"];
            temp_ds.Tables["UserPreferences_1D"].Constraints.Add("PK_PRODUCT", pro15, true);
            // This is the last 1D relation; every 1D table is now a nested one-to-one child of
            // Reader.
            DataRelation UserPreferences_1D = temp_ds.Relations.Add("ReaderUserPreferences_1D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["UserPreferences_1D"].Columns["ProductName"]);
            UserPreferences_1D.Nested = true;

            // Code11_2D
            DataTable temp_Code11_2D = new DataTable("Code11_2D");
            // Code11_2D opens the 2D group. Many 2D tables repeat a 1D table's columns under a
            // different table name, so one product can hold both a Code11_1D row and a Code11_2D
            // row with independent values.
            DataColumn temp_dc21 = new DataColumn("Enable");
            temp_dc21.DataType = System.Type.GetType("System.String");
            temp_dc21.Unique = false;
            temp_Code11_2D.Columns.Add(temp_dc21);

            temp_dc21 = new DataColumn("CheckDigitVerification");
            temp_dc21.DataType = System.Type.GetType("System.String");
            temp_dc21.Unique = false;
            temp_Code11_2D.Columns.Add(temp_dc21);

            temp_dc21 = new DataColumn("TransmitCheckDigit");
            temp_dc21.DataType = System.Type.GetType("System.String");
            temp_dc21.Unique = false;
            temp_Code11_2D.Columns.Add(temp_dc21);

            temp_dc21 = new DataColumn("Length1");
            temp_dc21.DataType = System.Type.GetType("System.String");
            temp_dc21.Unique = false;
            temp_Code11_2D.Columns.Add(temp_dc21);

            temp_dc21 = new DataColumn("Length2");
            temp_dc21.DataType = System.Type.GetType("System.String");
            temp_dc21.Unique = false;
            temp_Code11_2D.Columns.Add(temp_dc21);

            temp_dc21 = new DataColumn();
            temp_dc21.ColumnName = "ProductName";
            temp_dc21.DataType = System.Type.GetType("System.String");
            temp_dc21.Unique = false;
            temp_Code11_2D.Columns.Add(temp_dc21);

            temp_ds.Tables.Add(temp_Code11_2D);
            // key(PRODUCT 名稱)
            DataColumn pro16;
            pro16 = temp_ds.Tables["Code11_2D"].Columns["ProductName"];
            temp_ds.Tables["Code11_2D"].Constraints.Add("PK_PRODUCT", pro16, true);
            // Like the 1D relations, this one adds a foreign key on Code11_2D, so its row needs
            // the matching Reader row and follows that row on delete or rename.
            DataRelation Code11_2D = temp_ds.Relations.Add("ReaderCode11_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Code11_2D"].Columns["ProductName"]);
            Code11_2D.Nested = true;
            // Code39_2D
            DataTable temp_Code39_2D = new DataTable("Code39_2D");
            // Code39_2D has exactly the Code39_1D column list, in the same order.
            DataColumn temp_dc22 = new DataColumn("Enable");
            temp_dc22.DataType = System.Type.GetType("System.String");
            temp_dc22.Unique = false;
            temp_Code39_2D.Columns.Add(temp_dc22);

            temp_dc22 = new DataColumn("Trioptic");
            temp_dc22.DataType = System.Type.GetType("System.String");
            temp_dc22.Unique = false;
            temp_Code39_2D.Columns.Add(temp_dc22);

            temp_dc22 = new DataColumn("Code39ToCode32");
            temp_dc22.DataType = System.Type.GetType("System.String");
            temp_dc22.Unique = false;
            temp_Code39_2D.Columns.Add(temp_dc22);

            temp_dc22 = new DataColumn("Code32Prefix");
            temp_dc22.DataType = System.Type.GetType("System.String");
            temp_dc22.Unique = false;
            temp_Code39_2D.Columns.Add(temp_dc22);

            temp_dc22 = new DataColumn("CheckDigitVerification");
            temp_dc22.DataType = System.Type.GetType("System.String");
            temp_dc22.Unique = false;
            temp_Code39_2D.Columns.Add(temp_dc22);

            temp_dc22 = new DataColumn("TransmitCheckDigit");
            temp_dc22.DataType = System.Type.GetType("System.String");
            temp_dc22.Unique = false;
            temp_Code39_2D.Columns.Add(temp_dc22);

            temp_dc22 = new DataColumn("FullASCII");
            temp_dc22.DataType = System.Type.GetType("System.String");
            temp_dc22.Unique = false;
            temp_Code39_2D.Columns.Add(temp_dc22);

            temp_dc22 = new DataColumn("Length1");
            temp_dc22.DataType = System.Type.GetType("System.String");
            temp_dc22.Unique = false;
            temp_Code39_2D.Columns.Add(temp_dc22);

            temp_dc22 = new DataColumn("Length2");
            temp_dc22.DataType = System.Type.GetType("System.String");
            temp_dc22.Unique = false;
            temp_Code39_2D.Columns.Add(temp_dc22);

            temp_dc22 = new DataColumn();
            temp_dc22.ColumnName = "ProductName";
            temp_dc22.DataType = System.Type.GetType("System.String");
            temp_dc22.Unique = false;
            temp_Code39_2D.Columns.Add(temp_dc22);
            temp_ds.Tables.Add(temp_Code39_2D);
            // key(PRODUCT 名稱)
            DataColumn pro17;
            pro17 = temp_ds.Tables["Code39_2D"].Columns["ProductName"];
            temp_ds.Tables["Code39_2D"].Constraints.Add("PK_PRODUCT", pro17, true);
            // The relation name ReaderCode39_2D differs from ReaderCode39_1D only in its suffix,
            // and both must stay unique within temp_ds.Relations.
            DataRelation Code39_2D = temp_ds.Relations.Add("ReaderCode39_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Code39_2D"].Columns["ProductName"]);
            Code39_2D.Nested = true;
            
            // Code93_2D
            DataTable temp_Code93_2D = new DataTable("Code93_2D");
            // Code93_2D mirrors Code93_1D: Enable, the length pair and ProductName.
            DataColumn temp_dc23 = new DataColumn("Enable");
            temp_dc23.DataType = System.Type.GetType("System.String");
            temp_dc23.Unique = false;
            temp_Code93_2D.Columns.Add(temp_dc23);

            temp_dc23 = new DataColumn("Length1");
            temp_dc23.DataType = System.Type.GetType("System.String");
            temp_dc23.Unique = false;
            temp_Code93_2D.Columns.Add(temp_dc23);

            temp_dc23 = new DataColumn("Length2");
            temp_dc23.DataType = System.Type.GetType("System.String");
            temp_dc23.Unique = false;
            temp_Code93_2D.Columns.Add(temp_dc23);

            temp_dc23 = new DataColumn();
            temp_dc23.ColumnName = "ProductName";
            temp_dc23.DataType = System.Type.GetType("System.String");
            temp_dc23.Unique = false;
            temp_Code93_2D.Columns.Add(temp_dc23);

            temp_ds.Tables.Add(temp_Code93_2D);
            // key(PRODUCT 名稱)
            DataColumn pro18;
            pro18 = temp_ds.Tables["Code93_2D"].Columns["ProductName"];
            temp_ds.Tables["Code93_2D"].Constraints.Add("PK_PRODUCT", pro18, true);
            DataRelation Code93_2D = temp_ds.Relations.Add("ReaderCode93_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Code93_2D"].Columns["ProductName"]);
            Code93_2D.Nested = true;

            // Code128_2D
            DataTable temp_Code128_2D = new DataTable("Code128_2D");
            // Code128_2D mirrors Code128_1D, including both ISBT concatenation fields.
            DataColumn temp_dc24 = new DataColumn("Enable");
            temp_dc24.DataType = System.Type.GetType("System.String");
            temp_dc24.Unique = false;
            temp_Code128_2D.Columns.Add(temp_dc24);

            temp_dc24 = new DataColumn("UccEan128");
            temp_dc24.DataType = System.Type.GetType("System.String");
            temp_dc24.Unique = false;
            temp_Code128_2D.Columns.Add(temp_dc24);

            temp_dc24 = new DataColumn("Isbt128");
            temp_dc24.DataType = System.Type.GetType("System.String");
            temp_dc24.Unique = false;
            temp_Code128_2D.Columns.Add(temp_dc24);

            temp_dc24 = new DataColumn("EnableIsbtConcatenation");
            temp_dc24.DataType = System.Type.GetType("System.String");
            temp_dc24.Unique = false;
            temp_Code128_2D.Columns.Add(temp_dc24);

            temp_dc24 = new DataColumn("IsbtConcatenationRedundancy");
            temp_dc24.DataType = System.Type.GetType("System.String");
            temp_dc24.Unique = false;
            temp_Code128_2D.Columns.Add(temp_dc24);

            temp_dc24 = new DataColumn();
            temp_dc24.ColumnName = "ProductName";
            temp_dc24.DataType = System.Type.GetType("System.String");
            temp_dc24.Unique = false;
            temp_Code128_2D.Columns.Add(temp_dc24);
            temp_ds.Tables.Add(temp_Code128_2D);
            // key(PRODUCT 名稱)
            DataColumn pro19;
            pro19 = temp_ds.Tables["Code128_2D"].Columns["ProductName"];
            temp_ds.Tables["Code128_2D"].Constraints.Add("PK_PRODUCT", pro19, true);
            // As with the other Reader children, this relation cannot be added until Code128_2D is
            // already in temp_ds, which is why each block adds its table before building the key
            // and relation.
            DataRelation Code128_2D = temp_ds.Relations.Add("ReaderCode128_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Code128_2D"].Columns["ProductName"]);
            Code128_2D.Nested = true;
            
            // Codabar_2D
            DataTable temp_Codabar_2D = new DataTable("Codabar_2D");
            // Codabar_2D mirrors Codabar_1D, with ClsiEditing and NotisEditing after the length
            // pair.
            DataColumn temp_dc25 = new DataColumn("Enable");
            temp_dc25.DataType = System.Type.GetType("System.String");
            temp_dc25.Unique = false;
            temp_Codabar_2D.Columns.Add(temp_dc25);

            temp_dc25 = new DataColumn("Length1");
            temp_dc25.DataType = System.Type.GetType("System.String");
            temp_dc25.Unique = false;
            temp_Codabar_2D.Columns.Add(temp_dc25);

            temp_dc25 = new DataColumn("Length2");
            temp_dc25.DataType = System.Type.GetType("System.String");
            temp_dc25.Unique = false;
            temp_Codabar_2D.Columns.Add(temp_dc25);

            temp_dc25 = new DataColumn("ClsiEditing");
            temp_dc25.DataType = System.Type.GetType("System.String");
            temp_dc25.Unique = false;
            temp_Codabar_2D.Columns.Add(temp_dc25);

            temp_dc25 = new DataColumn("NotisEditing");
            temp_dc25.DataType = System.Type.GetType("System.String");
            temp_dc25.Unique = false;
            temp_Codabar_2D.Columns.Add(temp_dc25);

            temp_dc25 = new DataColumn();
            temp_dc25.ColumnName = "ProductName";
            temp_dc25.DataType = System.Type.GetType("System.String");
            temp_dc25.Unique = false;
            temp_Codabar_2D.Columns.Add(temp_dc25);

            temp_ds.Tables.Add(temp_Codabar_2D);
            // key(PRODUCT 名稱)
            DataColumn pro20;
            pro20 = temp_ds.Tables["Codabar_2D"].Columns["ProductName"];
            temp_ds.Tables["Codabar_2D"].Constraints.Add("PK_PRODUCT", pro20, true);
            DataRelation Codabar_2D = temp_ds.Relations.Add("ReaderCodabar_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Codabar_2D"].Columns["ProductName"]);
            Codabar_2D.Nested = true;

            // Composite_2D
            DataTable temp_Composite_2D = new DataTable("Composite_2D");
            // Composite_2D has no 1D counterpart. It holds Cc_c, Cc_ab, Tlc39, UpcCompositeMode
            // and UccEAN128EmulationMode, named as they stand and stored as text.
            DataColumn temp_dc26 = new DataColumn("Cc_c");
            temp_dc26.DataType = System.Type.GetType("System.String");
            temp_dc26.Unique = false;
            temp_Composite_2D.Columns.Add(temp_dc26);

            temp_dc26 = new DataColumn("Cc_ab");
            temp_dc26.DataType = System.Type.GetType("System.String");
            temp_dc26.Unique = false;
            temp_Composite_2D.Columns.Add(temp_dc26);

            temp_dc26 = new DataColumn("Tlc39");
            temp_dc26.DataType = System.Type.GetType("System.String");
            temp_dc26.Unique = false;
            temp_Composite_2D.Columns.Add(temp_dc26);

            temp_dc26 = new DataColumn("UpcCompositeMode");
            temp_dc26.DataType = System.Type.GetType("System.String");
            temp_dc26.Unique = false;
            temp_Composite_2D.Columns.Add(temp_dc26);

            temp_dc26 = new DataColumn("UccEAN128EmulationMode");
            temp_dc26.DataType = System.Type.GetType("System.String");
            temp_dc26.Unique = false;
            temp_Composite_2D.Columns.Add(temp_dc26);

            temp_dc26 = new DataColumn();
            temp_dc26.ColumnName = "ProductName";
            temp_dc26.DataType = System.Type.GetType("System.String");
            temp_dc26.Unique = false;
            temp_Composite_2D.Columns.Add(temp_dc26);
            temp_ds.Tables.Add(temp_Composite_2D);
            // key(PRODUCT 名稱)
            DataColumn pro21;
            pro21 = temp_ds.Tables["Composite_2D"].Columns["ProductName"];
            temp_ds.Tables["Composite_2D"].Constraints.Add("PK_PRODUCT", pro21, true);
            // Composite_2D joins Reader with the same one-to-one nested relation as the other
            // symbology tables.
            DataRelation Composite_2D = temp_ds.Relations.Add("ReaderComposite_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Composite_2D"].Columns["ProductName"]);
            Composite_2D.Nested = true;

            // Discrete2Of5_2D
            DataTable temp_Discrete2Of5_2D = new DataTable("Discrete2Of5_2D");
            // Discrete2Of5_2D mirrors Discrete2Of5_1D.
            DataColumn temp_dc27 = new DataColumn("Enable");
            temp_dc27.DataType = System.Type.GetType("System.String");
            temp_dc27.Unique = false;
            temp_Discrete2Of5_2D.Columns.Add(temp_dc27);

            temp_dc27 = new DataColumn("Length1");
            temp_dc27.DataType = System.Type.GetType("System.String");
            temp_dc27.Unique = false;
            temp_Discrete2Of5_2D.Columns.Add(temp_dc27);

            temp_dc27 = new DataColumn("Length2");
            temp_dc27.DataType = System.Type.GetType("System.String");
            temp_dc27.Unique = false;
            temp_Discrete2Of5_2D.Columns.Add(temp_dc27);

            temp_dc27 = new DataColumn();
            temp_dc27.ColumnName = "ProductName";
            temp_dc27.DataType = System.Type.GetType("System.String");
            temp_dc27.Unique = false;
            temp_Discrete2Of5_2D.Columns.Add(temp_dc27);
            temp_ds.Tables.Add(temp_Discrete2Of5_2D);
            // key(PRODUCT 名稱)
            DataColumn pro22;
            pro22 = temp_ds.Tables["Discrete2Of5_2D"].Columns["ProductName"];
            temp_ds.Tables["Discrete2Of5_2D"].Constraints.Add("PK_PRODUCT", pro22, true);
            DataRelation Discrete2Of5_2D = temp_ds.Relations.Add("ReaderDiscrete2Of5_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Discrete2Of5_2D"].Columns["ProductName"]);
            Discrete2Of5_2D.Nested = true;

            // EAN_JAN_2D
            DataTable temp_EAN_JAN_2D = new DataTable("EAN_JAN_2D");
            // EAN_JAN_2D follows EAN_JAN_1D but has no UpcEanSecurityLevel column and ends with
            // EnableIssnEan. Code that copies between the two tables has to handle the fields that
            // only one side has.
            DataColumn temp_dc28 = new DataColumn("EnableEAN8_JAN8");
            temp_dc28.DataType = System.Type.GetType("System.String");
            temp_dc28.Unique = false;
            temp_EAN_JAN_2D.Columns.Add(temp_dc28);

            temp_dc28 = new DataColumn("EnableEAN13_JAN13");
            temp_dc28.DataType = System.Type.GetType("System.String");
            temp_dc28.Unique = false;
            temp_EAN_JAN_2D.Columns.Add(temp_dc28);

            temp_dc28 = new DataColumn("EnableBooklandEAN");
            temp_dc28.DataType = System.Type.GetType("System.String");
            temp_dc28.Unique = false;
            temp_EAN_JAN_2D.Columns.Add(temp_dc28);

            temp_dc28 = new DataColumn("UPC_EAN_JAN_decodeSupplementals");
            temp_dc28.DataType = System.Type.GetType("System.String");
            temp_dc28.Unique = false;
            temp_EAN_JAN_2D.Columns.Add(temp_dc28);

            temp_dc28 = new DataColumn("UPC_EAN_JAN_supplementalsRedundancy");
            temp_dc28.DataType = System.Type.GetType("System.String");
            temp_dc28.Unique = false;
            temp_EAN_JAN_2D.Columns.Add(temp_dc28);

            temp_dc28 = new DataColumn("EAN8_JAN8_Extend");
            temp_dc28.DataType = System.Type.GetType("System.String");
            temp_dc28.Unique = false;
            temp_EAN_JAN_2D.Columns.Add(temp_dc28);

            temp_dc28 = new DataColumn("UccCouponExtendedCode");
            temp_dc28.DataType = System.Type.GetType("System.String");
            temp_dc28.Unique = false;
            temp_EAN_JAN_2D.Columns.Add(temp_dc28);

            temp_dc28 = new DataColumn("BooklandIsbnFormat");
            temp_dc28.DataType = System.Type.GetType("System.String");
            temp_dc28.Unique = false;
            temp_EAN_JAN_2D.Columns.Add(temp_dc28);

            // EnableIssnEan appears only in this table, so it has no 1D value to copy from.
            temp_dc28 = new DataColumn("EnableIssnEan");
            temp_dc28.DataType = System.Type.GetType("System.String");
            temp_dc28.Unique = false;
            temp_EAN_JAN_2D.Columns.Add(temp_dc28);

            temp_dc28 = new DataColumn();
            temp_dc28.ColumnName = "ProductName";
            temp_dc28.DataType = System.Type.GetType("System.String");
            temp_dc28.Unique = false;
            temp_EAN_JAN_2D.Columns.Add(temp_dc28);
            temp_ds.Tables.Add(temp_EAN_JAN_2D);
            // key(PRODUCT 名稱)
            DataColumn pro23;
            pro23 = temp_ds.Tables["EAN_JAN_2D"].Columns["ProductName"];
            temp_ds.Tables["EAN_JAN_2D"].Constraints.Add("PK_PRODUCT", pro23, true);
            DataRelation EAN_JAN_2D = temp_ds.Relations.Add("ReaderEAN_JAN_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["EAN_JAN_2D"].Columns["ProductName"]);
            EAN_JAN_2D.Nested = true;

            // Interleaved2Of5_2D
            DataTable temp_Interleaved2Of5_2D = new DataTable("Interleaved2Of5_2D");
            // Interleaved2Of5_2D mirrors Interleaved2Of5_1D, including ConvertToEan13.
            DataColumn temp_dc29 = new DataColumn("Enable");
            temp_dc29.DataType = System.Type.GetType("System.String");
            temp_dc29.Unique = false;
            temp_Interleaved2Of5_2D.Columns.Add(temp_dc29);

            temp_dc29 = new DataColumn("Length1");
            temp_dc29.DataType = System.Type.GetType("System.String");
            temp_dc29.Unique = false;
            temp_Interleaved2Of5_2D.Columns.Add(temp_dc29);

            temp_dc29 = new DataColumn("Length2");
            temp_dc29.DataType = System.Type.GetType("System.String");
            temp_dc29.Unique = false;
            temp_Interleaved2Of5_2D.Columns.Add(temp_dc29);

            temp_dc29 = new DataColumn("CheckDigitVerification");
            temp_dc29.DataType = System.Type.GetType("System.String");
            temp_dc29.Unique = false;
            temp_Interleaved2Of5_2D.Columns.Add(temp_dc29);

            temp_dc29 = new DataColumn("TransmitCheckDigit");
            temp_dc29.DataType = System.Type.GetType("System.String");
            temp_dc29.Unique = false;
            temp_Interleaved2Of5_2D.Columns.Add(temp_dc29);

            temp_dc29 = new DataColumn("ConvertToEan13");
            temp_dc29.DataType = System.Type.GetType("System.String");
            temp_dc29.Unique = false;
            temp_Interleaved2Of5_2D.Columns.Add(temp_dc29);

            temp_dc29 = new DataColumn();
            temp_dc29.ColumnName = "ProductName";
            temp_dc29.DataType = System.Type.GetType("System.String");
            temp_dc29.Unique = false;
            temp_Interleaved2Of5_2D.Columns.Add(temp_dc29);
            temp_ds.Tables.Add(temp_Interleaved2Of5_2D);
            // key(PRODUCT 名稱)
            DataColumn pro24;
            pro24 = temp_ds.Tables["Interleaved2Of5_2D"].Columns["ProductName"];
            temp_ds.Tables["Interleaved2Of5_2D"].Constraints.Add("PK_PRODUCT", pro24, true);
            DataRelation Interleaved2Of5_2D = temp_ds.Relations.Add("ReaderInterleaved2Of5_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Interleaved2Of5_2D"].Columns["ProductName"]);
            Interleaved2Of5_2D.Nested = true;
            
            // MiscellaneousOption_2D
            DataTable temp_MiscellaneousOption_2D = new DataTable("MiscellaneousOption_2D");
            // MiscellaneousOption_2D keeps just TransmitCodeIdChar and SendNoReadMessage; the
            // prefix, suffix and scan data format fields exist only in the 1D table.
            DataColumn temp_dc30 = new DataColumn("TransmitCodeIdChar");
            temp_dc30.DataType = System.Type.GetType("System.String");
            temp_dc30.Unique = false;
            temp_MiscellaneousOption_2D.Columns.Add(temp_dc30);

            temp_dc30 = new DataColumn("SendNoReadMessage");
            temp_dc30.DataType = System.Type.GetType("System.String");
            temp_dc30.Unique = false;
            temp_MiscellaneousOption_2D.Columns.Add(temp_dc30);

            temp_dc30 = new DataColumn();
            temp_dc30.ColumnName = "ProductName";
            temp_dc30.DataType = System.Type.GetType("System.String");
            temp_dc30.Unique = false;
            temp_MiscellaneousOption_2D.Columns.Add(temp_dc30);
            temp_ds.Tables.Add(temp_MiscellaneousOption_2D);
            // key(PRODUCT 名稱)
            DataColumn pro25;
            pro25 = temp_ds.Tables["MiscellaneousOption_2D"].Columns["ProductName"];
            temp_ds.Tables["MiscellaneousOption_2D"].Constraints.Add("PK_PRODUCT", pro25, true);
            // Same relation pattern; the MiscellaneousOption_2D row for "X" is written inside the
            // Reader "X" element.
            DataRelation MiscellaneousOption_2D = temp_ds.Relations.Add("ReaderMiscellaneousOption_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["MiscellaneousOption_2D"].Columns["ProductName"]);
            MiscellaneousOption_2D.Nested = true;

            // Msi_2D
            DataTable temp_Msi_2D = new DataTable("Msi_2D");
            // Msi_2D mirrors Msi_1D, including CheckDigitAlgorithm.
            DataColumn temp_dc31 = new DataColumn("Enable");
            temp_dc31.DataType = System.Type.GetType("System.String");
            temp_dc31.Unique = false;
            temp_Msi_2D.Columns.Add(temp_dc31);

            temp_dc31 = new DataColumn("Length1");
            temp_dc31.DataType = System.Type.GetType("System.String");
            temp_dc31.Unique = false;
            temp_Msi_2D.Columns.Add(temp_dc31);

            temp_dc31 = new DataColumn("Length2");
            temp_dc31.DataType = System.Type.GetType("System.String");
            temp_dc31.Unique = false;
            temp_Msi_2D.Columns.Add(temp_dc31);

            temp_dc31 = new DataColumn("CheckDigitVerification");
            temp_dc31.DataType = System.Type.GetType("System.String");
            temp_dc31.Unique = false;
            temp_Msi_2D.Columns.Add(temp_dc31);

            temp_dc31 = new DataColumn("TransmitCheckDigit");
            temp_dc31.DataType = System.Type.GetType("System.String");
            temp_dc31.Unique = false;
            temp_Msi_2D.Columns.Add(temp_dc31);

            temp_dc31 = new DataColumn("CheckDigitAlgorithm");
            temp_dc31.DataType = System.Type.GetType("System.String");
            temp_dc31.Unique = false;
            temp_Msi_2D.Columns.Add(temp_dc31);

            temp_dc31 = new DataColumn();
            temp_dc31.ColumnName = "ProductName";
            temp_dc31.DataType = System.Type.GetType("System.String");
            temp_dc31.Unique = false;
            temp_Msi_2D.Columns.Add(temp_dc31);
            temp_ds.Tables.Add(temp_Msi_2D);
            // key(PRODUCT 名稱)
            DataColumn pro26;
            pro26 = temp_ds.Tables["Msi_2D"].Columns["ProductName"];
            temp_ds.Tables["Msi_2D"].Constraints.Add("PK_PRODUCT", pro26, true);
            DataRelation Msi_2D = temp_ds.Relations.Add("ReaderMsi_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Msi_2D"].Columns["ProductName"]);
            Msi_2D.Nested = true;

            // PostalCode_2D
            DataTable temp_PostalCode_2D = new DataTable("PostalCode_2D");
            // PostalCode_2D holds US, UK, Japan, Australia and Netherlands postal flags, with a
            // check digit flag after the US pair and another after UkPostal.
            DataColumn temp_dc32 = new DataColumn("UsPostnet");
            temp_dc32.DataType = System.Type.GetType("System.String");
            temp_dc32.Unique = false;
            temp_PostalCode_2D.Columns.Add(temp_dc32);

            temp_dc32 = new DataColumn("UsPlanet");
            temp_dc32.DataType = System.Type.GetType("System.String");
            temp_dc32.Unique = false;
            temp_PostalCode_2D.Columns.Add(temp_dc32);

            temp_dc32 = new DataColumn("TransmitUSCheckDigit");
            temp_dc32.DataType = System.Type.GetType("System.String");
            temp_dc32.Unique = false;
            temp_PostalCode_2D.Columns.Add(temp_dc32);

            temp_dc32 = new DataColumn("UkPostal");
            temp_dc32.DataType = System.Type.GetType("System.String");
            temp_dc32.Unique = false;
            temp_PostalCode_2D.Columns.Add(temp_dc32);

            temp_dc32 = new DataColumn("TransmitUKCheckDigit");
            temp_dc32.DataType = System.Type.GetType("System.String");
            temp_dc32.Unique = false;
            temp_PostalCode_2D.Columns.Add(temp_dc32);

            temp_dc32 = new DataColumn("JapanPostal");
            temp_dc32.DataType = System.Type.GetType("System.String");
            temp_dc32.Unique = false;
            temp_PostalCode_2D.Columns.Add(temp_dc32);

            temp_dc32 = new DataColumn("AustralianPostal");
            temp_dc32.DataType = System.Type.GetType("System.String");
            temp_dc32.Unique = false;
            temp_PostalCode_2D.Columns.Add(temp_dc32);

            temp_dc32 = new DataColumn("DutchPostal");
            temp_dc32.DataType = System.Type.GetType("System.String");
            temp_dc32.Unique = false;
            temp_PostalCode_2D.Columns.Add(temp_dc32);

            temp_dc32 = new DataColumn();
            temp_dc32.ColumnName = "ProductName";
            temp_dc32.DataType = System.Type.GetType("System.String");
            temp_dc32.Unique = false;
            temp_PostalCode_2D.Columns.Add(temp_dc32);
            temp_ds.Tables.Add(temp_PostalCode_2D);
            // key(PRODUCT 名稱)
            DataColumn pro27;
            pro27 = temp_ds.Tables["PostalCode_2D"].Columns["ProductName"];
            temp_ds.Tables["PostalCode_2D"].Constraints.Add("PK_PRODUCT", pro27, true);
            // One PostalCode_2D row per product, nested under Reader like the rest.
            DataRelation PostalCode_2D = temp_ds.Relations.Add("ReaderPostalCode_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["PostalCode_2D"].Columns["ProductName"]);
            PostalCode_2D.Nested = true;

            // RSS_2D
            DataTable temp_RSS_2D = new DataTable("RSS_2D");
            // RSS_2D repeats the RSS_1D columns, including the RssUmited spelling.
            DataColumn temp_dc33 = new DataColumn("Rss14");
            temp_dc33.DataType = System.Type.GetType("System.String");
            temp_dc33.Unique = false;
            temp_RSS_2D.Columns.Add(temp_dc33);

            temp_dc33 = new DataColumn("RssUmited");
            temp_dc33.DataType = System.Type.GetType("System.String");
            temp_dc33.Unique = false;
            temp_RSS_2D.Columns.Add(temp_dc33);

            temp_dc33 = new DataColumn("RssExpanded");
            temp_dc33.DataType = System.Type.GetType("System.String");
            temp_dc33.Unique = false;
            temp_RSS_2D.Columns.Add(temp_dc33);

            temp_dc33 = new DataColumn("ConvertToUPC_EAN");
            temp_dc33.DataType = System.Type.GetType("System.String");
            temp_dc33.Unique = false;
            temp_RSS_2D.Columns.Add(temp_dc33);

            temp_dc33 = new DataColumn();
            temp_dc33.ColumnName = "ProductName";
            temp_dc33.DataType = System.Type.GetType("System.String");
            temp_dc33.Unique = false;
            temp_RSS_2D.Columns.Add(temp_dc33);
            temp_ds.Tables.Add(temp_RSS_2D);
            // key(PRODUCT 名稱)
            DataColumn pro28;
            pro28 = temp_ds.Tables["RSS_2D"].Columns["ProductName"];
            temp_ds.Tables["RSS_2D"].Constraints.Add("PK_PRODUCT", pro28, true);
            DataRelation RSS_2D = temp_ds.Relations.Add("ReaderRSS_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["RSS_2D"].Columns["ProductName"]);
            RSS_2D.Nested = true;

            // UPC_2D
            DataTable temp_UPC_2D = new DataTable("UPC_2D");
            // UPC_2D repeats UPC_1D up to UccCouponExtendedCode, but has no LinearDecode or
            // UpcEanSecurityLevel column.
            DataColumn temp_dc34 = new DataColumn("EnableUPC_A");
            temp_dc34.DataType = System.Type.GetType("System.String");
            temp_dc34.Unique = false;
            temp_UPC_2D.Columns.Add(temp_dc34);

            temp_dc34 = new DataColumn("EnableUPC_E");
            temp_dc34.DataType = System.Type.GetType("System.String");
            temp_dc34.Unique = false;
            temp_UPC_2D.Columns.Add(temp_dc34);

            temp_dc34 = new DataColumn("EnableUPC_E1");
            temp_dc34.DataType = System.Type.GetType("System.String");
            temp_dc34.Unique = false;
            temp_UPC_2D.Columns.Add(temp_dc34);

            temp_dc34 = new DataColumn("UPC_EAN_JAN_DecodeSupplementals");
            temp_dc34.DataType = System.Type.GetType("System.String");
            temp_dc34.Unique = false;
            temp_UPC_2D.Columns.Add(temp_dc34);

            temp_dc34 = new DataColumn("UPC_EAN_JAN_SupplementalsRedundancy");
            temp_dc34.DataType = System.Type.GetType("System.String");
            temp_dc34.Unique = false;
            temp_UPC_2D.Columns.Add(temp_dc34);

            temp_dc34 = new DataColumn("TransmitUPC_AcheckDigit");
            temp_dc34.DataType = System.Type.GetType("System.String");
            temp_dc34.Unique = false;
            temp_UPC_2D.Columns.Add(temp_dc34);

            temp_dc34 = new DataColumn("TransmitUPC_EcheckDigit");
            temp_dc34.DataType = System.Type.GetType("System.String");
            temp_dc34.Unique = false;
            temp_UPC_2D.Columns.Add(temp_dc34);

            temp_dc34 = new DataColumn("TransmitUPC_E1checkDigit");
            temp_dc34.DataType = System.Type.GetType("System.String");
            temp_dc34.Unique = false;
            temp_UPC_2D.Columns.Add(temp_dc34);

            temp_dc34 = new DataColumn("PreambleUPC_A");
            temp_dc34.DataType = System.Type.GetType("System.String");
            temp_dc34.Unique = false;
            temp_UPC_2D.Columns.Add(temp_dc34);

            temp_dc34 = new DataColumn("PreambleUPC_E");
            temp_dc34.DataType = System.Type.GetType("System.String");
            temp_dc34.Unique = false;
            temp_UPC_2D.Columns.Add(temp_dc34);

            temp_dc34 = new DataColumn("PreambleUPC_E1");
            temp_dc34.DataType = System.Type.GetType("System.String");
            temp_dc34.Unique = false;
            temp_UPC_2D.Columns.Add(temp_dc34);

            temp_dc34 = new DataColumn("ConvertUPC_EtoA");
            temp_dc34.DataType = System.Type.GetType("System.String");
            temp_dc34.Unique = false;
            temp_UPC_2D.Columns.Add(temp_dc34);

            temp_dc34 = new DataColumn("ConvertUPC_E1ToA");
            temp_dc34.DataType = System.Type.GetType("System.String");
            temp_dc34.Unique = false;
            temp_UPC_2D.Columns.Add(temp_dc34);

            temp_dc34 = new DataColumn("UccCouponExtendedCode");
            temp_dc34.DataType = System.Type.GetType("System.String");
            temp_dc34.Unique = false;
            temp_UPC_2D.Columns.Add(temp_dc34);

            temp_dc34 = new DataColumn();
            temp_dc34.ColumnName = "ProductName";
            temp_dc34.DataType = System.Type.GetType("System.String");
            temp_dc34.Unique = false;
            temp_UPC_2D.Columns.Add(temp_dc34);
            temp_ds.Tables.Add(temp_UPC_2D);
            // key(PRODUCT 名稱)
            DataColumn pro29;
            pro29 = temp_ds.Tables["UPC_2D"].Columns["ProductName"];
            // Each product gets at most one UPC_2D row.
            temp_ds.Tables["UPC_2D"].Constraints.Add("PK_PRODUCT", pro29, true);
            DataRelation UPC_2D = temp_ds.Relations.Add("ReaderUPC_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["UPC_2D"].Columns["ProductName"]);
            UPC_2D.Nested = true;

            // Matrix2Of5_2D
            DataTable temp_Matrix2Of5_2D = new DataTable("Matrix2Of5_2D");
            // Matrix2Of5_2D adds a Redundancy field between the length pair and the check digit
            // fields.
            DataColumn temp_dc35 = new DataColumn("Enable");
            temp_dc35.DataType = System.Type.GetType("System.String");
            temp_dc35.Unique = false;
            temp_Matrix2Of5_2D.Columns.Add(temp_dc35);

            temp_dc35 = new DataColumn("Length1");
            temp_dc35.DataType = System.Type.GetType("System.String");
            temp_dc35.Unique = false;
            temp_Matrix2Of5_2D.Columns.Add(temp_dc35);

            temp_dc35 = new DataColumn("Length2");
            temp_dc35.DataType = System.Type.GetType("System.String");
            temp_dc35.Unique = false;
            temp_Matrix2Of5_2D.Columns.Add(temp_dc35);

            // Redundancy here is a column of Matrix2Of5_2D; SysbologySecurityLevel_2D has its own
            // Redundancy column, and the two are unrelated.
            temp_dc35 = new DataColumn("Redundancy");
            temp_dc35.DataType = System.Type.GetType("System.String");
            temp_dc35.Unique = false;
            temp_Matrix2Of5_2D.Columns.Add(temp_dc35);

            temp_dc35 = new DataColumn("CheckDigitVerification");
            temp_dc35.DataType = System.Type.GetType("System.String");
            temp_dc35.Unique = false;
            temp_Matrix2Of5_2D.Columns.Add(temp_dc35);

            temp_dc35 = new DataColumn("TransmitCheckDigit");
            temp_dc35.DataType = System.Type.GetType("System.String");
            temp_dc35.Unique = false;
            temp_Matrix2Of5_2D.Columns.Add(temp_dc35);

            temp_dc35 = new DataColumn();
            temp_dc35.ColumnName = "ProductName";
            temp_dc35.DataType = System.Type.GetType("System.String");
            temp_dc35.Unique = false;
            temp_Matrix2Of5_2D.Columns.Add(temp_dc35);
            temp_ds.Tables.Add(temp_Matrix2Of5_2D);
            // key(PRODUCT 名稱)
            DataColumn pro30;
            pro30 = temp_ds.Tables["Matrix2Of5_2D"].Columns["ProductName"];
            temp_ds.Tables["Matrix2Of5_2D"].Constraints.Add("PK_PRODUCT", pro30, true);
            DataRelation Matrix2Of5_2D = temp_ds.Relations.Add("ReaderMatrix2Of5_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Matrix2Of5_2D"].Columns["ProductName"]);
            Matrix2Of5_2D.Nested = true;

            // Chinese2of5_2D
            DataTable temp_Chinese2of5_2D = new DataTable("Chinese2of5_2D");
            // The only field here is named enable in lower case, unlike the Enable columns
            // elsewhere. Columns["Enable"] does not match it when a column differs only in case
            // from the requested name is the sole match? — it does match, because
            // DataColumnCollection lookups fall back to a case-insensitive match, but the XML
            // element is written as enable.
            DataColumn temp_dc36 = new DataColumn("enable");
            temp_dc36.DataType = System.Type.GetType("System.String");
            temp_dc36.Unique = false;
            temp_Chinese2of5_2D.Columns.Add(temp_dc36);

            temp_dc36 = new DataColumn();
            temp_dc36.ColumnName = "ProductName";
            temp_dc36.DataType = System.Type.GetType("System.String");
            temp_dc36.Unique = false;
            temp_Chinese2of5_2D.Columns.Add(temp_dc36);
            temp_ds.Tables.Add(temp_Chinese2of5_2D);
            // key(PRODUCT 名稱)
            DataColumn pro31;
            pro31 = temp_ds.Tables["Chinese2of5_2D"].Columns["ProductName"];
            temp_ds.Tables["Chinese2of5_2D"].Constraints.Add("PK_PRODUCT", pro31, true);
            DataRelation Chinese2of5_2D = temp_ds.Relations.Add("ReaderChinese2of5_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Chinese2of5_2D"].Columns["ProductName"]);
            Chinese2of5_2D.Nested = true;

            // Symbologies_2D
            DataTable temp_Symbologies_2D = new DataTable("Symbologies_2D");
            // Symbologies_2D holds the flags for PDF417, MicroPDF417, DataMatrix, MaxiCode,
            // QRCode, MicroQR and AzTech, with inverse variants for DataMatrix, QRCode and AzTech,
            // plus Code128Emulation and DecodeMirrorImage.
            DataColumn temp_dc37 = new DataColumn("PDF417");
            temp_dc37.DataType = System.Type.GetType("System.String");
            temp_dc37.Unique = false;
            temp_Symbologies_2D.Columns.Add(temp_dc37);

            temp_dc37 = new DataColumn("MicroPDF417");
            temp_dc37.DataType = System.Type.GetType("System.String");
            temp_dc37.Unique = false;
            temp_Symbologies_2D.Columns.Add(temp_dc37);

            temp_dc37 = new DataColumn("Code128Emulation");
            temp_dc37.DataType = System.Type.GetType("System.String");
            temp_dc37.Unique = false;
            temp_Symbologies_2D.Columns.Add(temp_dc37);

            temp_dc37 = new DataColumn("DataMatrix");
            temp_dc37.DataType = System.Type.GetType("System.String");
            temp_dc37.Unique = false;
            temp_Symbologies_2D.Columns.Add(temp_dc37);

            temp_dc37 = new DataColumn("DataMatrixInverse");
            temp_dc37.DataType = System.Type.GetType("System.String");
            temp_dc37.Unique = false;
            temp_Symbologies_2D.Columns.Add(temp_dc37);

            temp_dc37 = new DataColumn("DecodeMirrorImage");
            temp_dc37.DataType = System.Type.GetType("System.String");
            temp_dc37.Unique = false;
            temp_Symbologies_2D.Columns.Add(temp_dc37);

            temp_dc37 = new DataColumn("MaxiCode");
            temp_dc37.DataType = System.Type.GetType("System.String");
            temp_dc37.Unique = false;
            temp_Symbologies_2D.Columns.Add(temp_dc37);

            temp_dc37 = new DataColumn("QRCode");
            temp_dc37.DataType = System.Type.GetType("System.String");
            temp_dc37.Unique = false;
            temp_Symbologies_2D.Columns.Add(temp_dc37);

            temp_dc37 = new DataColumn("QRCodeInverse");
            temp_dc37.DataType = System.Type.GetType("System.String");
            temp_dc37.Unique = false;
            temp_Symbologies_2D.Columns.Add(temp_dc37);

            temp_dc37 = new DataColumn("MicroQR");
            temp_dc37.DataType = System.Type.GetType("System.String");
            temp_dc37.Unique = false;
            temp_Symbologies_2D.Columns.Add(temp_dc37);

            temp_dc37 = new DataColumn("AzTech");
            temp_dc37.DataType = System.Type.GetType("System.String");
            temp_dc37.Unique = false;
            temp_Symbologies_2D.Columns.Add(temp_dc37);

            temp_dc37 = new DataColumn("AzTechInverse");
            temp_dc37.DataType = System.Type.GetType("System.String");
            temp_dc37.Unique = false;
            temp_Symbologies_2D.Columns.Add(temp_dc37);

            temp_dc37 = new DataColumn();
            temp_dc37.ColumnName = "ProductName";
            temp_dc37.DataType = System.Type.GetType("System.String");
            temp_dc37.Unique = false;
            temp_Symbologies_2D.Columns.Add(temp_dc37);
            temp_ds.Tables.Add(temp_Symbologies_2D);
            // key(PRODUCT 名稱)
            DataColumn pro32;
            pro32 = temp_ds.Tables["Symbologies_2D"].Columns["ProductName"];
            temp_ds.Tables["Symbologies_2D"].Constraints.Add("PK_PRODUCT", pro32, true);
            // One Symbologies_2D row per product, nested under that product's Reader element.
            DataRelation Symbologies_2D = temp_ds.Relations.Add("ReaderSymbologies_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Symbologies_2D"].Columns["ProductName"]);
            Symbologies_2D.Nested = true;

            // SysbologySecurityLevel_2D
            DataTable temp_SysbologySecurityLevel_2D = new DataTable("SysbologySecurityLevel_2D");
            // SysbologySecurityLevel_2D is named as it stands. Its table name, relation name and
            // XML element name must all use this exact spelling.
            DataColumn temp_dc38 = new DataColumn("Redundancy");
            temp_dc38.DataType = System.Type.GetType("System.String");
            temp_dc38.Unique = false;
            temp_SysbologySecurityLevel_2D.Columns.Add(temp_dc38);

            temp_dc38 = new DataColumn("SecurityLevel");
            temp_dc38.DataType = System.Type.GetType("System.String");
            temp_dc38.Unique = false;
            temp_SysbologySecurityLevel_2D.Columns.Add(temp_dc38);

            temp_dc38 = new DataColumn("InterCharGapSize");
            temp_dc38.DataType = System.Type.GetType("System.String");
            temp_dc38.Unique = false;
            temp_SysbologySecurityLevel_2D.Columns.Add(temp_dc38);

            temp_dc38 = new DataColumn();
            temp_dc38.ColumnName = "ProductName";
            temp_dc38.DataType = System.Type.GetType("System.String");
            temp_dc38.Unique = false;
            temp_SysbologySecurityLevel_2D.Columns.Add(temp_dc38);
            temp_ds.Tables.Add(temp_SysbologySecurityLevel_2D);
            // key(PRODUCT 名稱)
            DataColumn pro34;
            pro34 = temp_ds.Tables["SysbologySecurityLevel_2D"].Columns["ProductName"];
            temp_ds.Tables["SysbologySecurityLevel_2D"].Constraints.Add("PK_PRODUCT", pro34, true);
            DataRelation SysbologySecurityLevel_2D = temp_ds.Relations.Add("ReaderSysbologySecurityLevel_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["SysbologySecurityLevel_2D"].Columns["ProductName"]);
            SysbologySecurityLevel_2D.Nested = true;

            // UserPreferences_2D
            DataTable temp_UserPreferences_2D = new DataTable("UserPreferences_2D");
            // UserPreferences_2D holds DecodeSessionTimeout, TimeoutBetweenSameSymbol and
            // TriggerMode, a smaller set than UserPreferences_1D.
            DataColumn temp_dc39 = new DataColumn("DecodeSessionTimeout");
            temp_dc39.DataType = System.Type.GetType("System.String");
            temp_dc39.Unique = false;
            temp_UserPreferences_2D.Columns.Add(temp_dc39);

            temp_dc39 = new DataColumn("TimeoutBetweenSameSymbol");
            temp_dc39.DataType = System.Type.GetType("System.String");
            temp_dc39.Unique = false;
            temp_UserPreferences_2D.Columns.Add(temp_dc39);

            temp_dc39 = new DataColumn("TriggerMode");
            temp_dc39.DataType = System.Type.GetType("System.String");
            temp_dc39.Unique = false;
            temp_UserPreferences_2D.Columns.Add(temp_dc39);

            temp_dc39 = new DataColumn();
            temp_dc39.ColumnName = "ProductName";
            temp_dc39.DataType = System.Type.GetType("System.String");
            temp_dc39.Unique = false;
            temp_UserPreferences_2D.Columns.Add(temp_dc39);
            temp_ds.Tables.Add(temp_UserPreferences_2D);
            // key(PRODUCT 名稱)
            DataColumn pro35;
            pro35 = temp_ds.Tables["UserPreferences_2D"].Columns["ProductName"];
            temp_ds.Tables["UserPreferences_2D"].Constraints.Add("PK_PRODUCT", pro35, true);
            DataRelation UserPreferences_2D = temp_ds.Relations.Add("ReaderUserPreferences_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["UserPreferences_2D"].Columns["ProductName"]);
            UserPreferences_2D.Nested = true;

            // Korean3Of5_2D
            DataTable temp_Korean3Of5_2D = new DataTable("Korean3Of5_2D");
            // Korean3Of5_2D holds a single Enable field.
            DataColumn temp_dc40 = new DataColumn("Enable");
            temp_dc40.DataType = System.Type.GetType("System.String");
            temp_dc40.Unique = false;
            temp_Korean3Of5_2D.Columns.Add(temp_dc40);

            temp_dc40 = new DataColumn();
            temp_dc40.ColumnName = "ProductName";
            temp_dc40.DataType = System.Type.GetType("System.String");
            temp_dc40.Unique = false;
            temp_Korean3Of5_2D.Columns.Add(temp_dc40);
            temp_ds.Tables.Add(temp_Korean3Of5_2D);
            // key(PRODUCT 名稱)
            DataColumn pro36;
            pro36 = temp_ds.Tables["Korean3Of5_2D"].Columns["ProductName"];
            temp_ds.Tables["Korean3Of5_2D"].Constraints.Add("PK_PRODUCT", pro36, true);
            DataRelation Korean3Of5_2D = temp_ds.Relations.Add("ReaderKorean3Of5_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Korean3Of5_2D"].Columns["ProductName"]);
            Korean3Of5_2D.Nested = true;

            // Inverse1D_2D
            DataTable temp_Inverse1D_2D = new DataTable("Inverse1D_2D");
            // Inverse1D_2D holds Enable1DInverse; Symbologies_2D keeps the inverse flags for the
            // 2D codes.
            DataColumn temp_dc41 = new DataColumn("Enable1DInverse");
            temp_dc41.DataType = System.Type.GetType("System.String");
            temp_dc41.Unique = false;
            temp_Inverse1D_2D.Columns.Add(temp_dc41);

            temp_dc41 = new DataColumn();
            temp_dc41.ColumnName = "ProductName";
            temp_dc41.DataType = System.Type.GetType("System.String");
            temp_dc41.Unique = false;
            temp_Inverse1D_2D.Columns.Add(temp_dc41);
            temp_ds.Tables.Add(temp_Inverse1D_2D);
            // key(PRODUCT 名稱)
            DataColumn pro37;
            pro37 = temp_ds.Tables["Inverse1D_2D"].Columns["ProductName"];
            temp_ds.Tables["Inverse1D_2D"].Constraints.Add("PK_PRODUCT", pro37, true);
            DataRelation Inverse1D_2D = temp_ds.Relations.Add("ReaderInverse1D_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["Inverse1D_2D"].Columns["ProductName"]);
            Inverse1D_2D.Nested = true;

            // ImageOptions_2D
            DataTable temp_ImageOptions_2D = new DataTable("ImageOptions_2D");
            // ImageOptions_2D holds DecodingIllumination and DecodeAimingPattern. It is the last
            // table nested under Reader.
            DataColumn temp_dc42 = new DataColumn("DecodingIllumination");
            temp_dc42.DataType = System.Type.GetType("System.String");
            temp_dc42.Unique = false;
            temp_ImageOptions_2D.Columns.Add(temp_dc42);

            temp_dc42 = new DataColumn("DecodeAimingPattern");
            temp_dc42.DataType = System.Type.GetType("System.String");
            temp_dc42.Unique = false;
            temp_ImageOptions_2D.Columns.Add(temp_dc42);

            temp_dc42 = new DataColumn();
            temp_dc42.ColumnName = "ProductName";
            temp_dc42.DataType = System.Type.GetType("System.String");
            temp_dc42.Unique = false;
            temp_ImageOptions_2D.Columns.Add(temp_dc42);
            temp_ds.Tables.Add(temp_ImageOptions_2D);
            // key(PRODUCT 名稱)
            DataColumn pro38;
            pro38 = temp_ds.Tables["ImageOptions_2D"].Columns["ProductName"];
            temp_ds.Tables["ImageOptions_2D"].Constraints.Add("PK_PRODUCT", pro38, true);
            // After this relation every Reader child is in place; Reader itself is tied to Device
            // only by the DeviceReader relation near the end of the method.
            DataRelation ImageOptions_2D = temp_ds.Relations.Add("ReaderImageOptions_2D", temp_ds.Tables["Reader"].Columns["ProductName"], temp_ds.Tables["ImageOptions_2D"].Columns["ProductName"]);
            ImageOptions_2D.Nested = true;

            
            // WIFI holds one row of radio-wide settings per product, keyed by ProductName. Unlike
            // the reader tables, most of its columns are numeric and are checked on assignment.
            DataTable temp_WIFI = new DataTable("WIFI");
            DataColumn temp_dc200 = new DataColumn();


            temp_dc200.ColumnName = "fragThreshold";
            // Most WIFI columns are UInt32, so a negative number or anything above 4294967295 is
            // rejected when set.
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "RTSThreshold";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "RxDiversity";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "TxDiversity";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "roamTrigger";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "roamDelta";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "roamPeriod";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "preamble";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "g_shortslot";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "BTcoexist";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "pingPayload";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "pingTimeout";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "pingDelay";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "radioState";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "displayPasswords";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "adminOverride";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "txMax";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "FCCtest";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "testChannel";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "testRate";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "testPower";
            // testPower is the one Int32 column in WIFI, so it accepts negative values such as -5
            // that every other numeric WIFI column would reject.
            temp_dc200.DataType = System.Type.GetType("System.Int32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "regDomain";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "ledUsed";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "txTestTimeout";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "WMEenabled";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "CCXfeatures";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "certPath";
            // certPath is a String, so it holds any text as given.
            temp_dc200.DataType = System.Type.GetType("System.String");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "adminPasswordSize";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "adminPasswordBuffer";
            // adminPasswordSize, adminPasswordBuffer and adminPasswordOffset are three separate
            // columns. Nothing in the layout ties the size value to the length of the buffer text.
            temp_dc200.DataType = System.Type.GetType("System.String");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "adminPasswordOffset";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "bLRS";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "avgWindow";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "probeDelay";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "polledIRQ";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "keepAlive";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "trayIcon";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "aggScanTimer";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "authTimeout";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "autoProfile";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "Reserved0";
            // Reserved0 and Reserved1 are String columns kept in the layout. They are written and
            // read like any other field.
            temp_dc200.DataType = System.Type.GetType("System.String");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "txMaxA";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "adminFiles";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "DFSchannels";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "interferenceMode";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "authServerType";
            temp_dc200.DataType = System.Type.GetType("System.UInt32");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "Reserved1";
            temp_dc200.DataType = System.Type.GetType("System.String");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            // UUID sits in WIFI as in most other tables, but no constraint uses it; rows are
            // matched only by ProductName.
            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "UUID";
            temp_dc200.DataType = System.Type.GetType("System.String");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);

            temp_dc200 = new DataColumn();
            temp_dc200.ColumnName = "ProductName";
            temp_dc200.DataType = System.Type.GetType("System.String");
            temp_dc200.Unique = false;
            temp_WIFI.Columns.Add(temp_dc200);
            temp_ds.Tables.Add(temp_WIFI);
            // key(PRODUCT 名稱)
            DataColumn prod200;
            prod200 = temp_ds.Tables["WIFI"].Columns["ProductName"];
            // This key gives WIFI one row per product and makes WIFI.ProductName the unique parent
            // column that WIFI_Config and WIFI_3rd depend on.
            temp_ds.Tables["WIFI"].Constraints.Add("PK_PRODUCT", prod200, true);
            //將Pk存入
            ForeignKeyConstraint WIFI = new ForeignKeyConstraint("FK_WIFI",temp_ds.Tables["Device"].Columns["ProductName"],temp_ds.Tables["WIFI"].Columns["ProductName"]);
            // FK_WIFI requires each WIFI row to match a Device row. Deleting Device "A" cascades
            // to WIFI "A", and from there through the keys below to the WIFI_Config and WIFI_3rd
            // rows for "A".
            temp_ds.Tables["WIFI"].Constraints.Add(WIFI);
            

            // WIFI_Config holds a list of named profiles per product, so, unlike WIFI, it can have
            // many rows sharing one ProductName.
            DataTable temp_WIFI_Config = new DataTable("WIFI_Config");
            
            DataColumn temp_dc201 = new DataColumn();

            temp_dc201.ColumnName = "activeProfile";
            // activeProfile and txPower are Int32 and accept negative values, while authType,
            // eapType, powerSave, wepType, bitRate and radioMode are UInt32 and do not.
            temp_dc201.DataType = System.Type.GetType("System.Int32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "configName";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "SSID";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "clientName";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "txPower";
            temp_dc201.DataType = System.Type.GetType("System.Int32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "authType";
            temp_dc201.DataType = System.Type.GetType("System.UInt32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "eapType";
            temp_dc201.DataType = System.Type.GetType("System.UInt32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "powerSave";
            temp_dc201.DataType = System.Type.GetType("System.UInt32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "wepType";
            temp_dc201.DataType = System.Type.GetType("System.UInt32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);
            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "bitRate";
            temp_dc201.DataType = System.Type.GetType("System.UInt32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "radioMode";
            temp_dc201.DataType = System.Type.GetType("System.UInt32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);
            temp_dc201 = new DataColumn();
            // Each of the user name, user password and psk groups is stored as three columns: an
            // Int32 size, a String buffer and an Int32 offset. Nothing here checks that they agree
            // with one another.
            temp_dc201.ColumnName = "userNameSize";
            temp_dc201.DataType = System.Type.GetType("System.Int32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "userNameBuffer";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "userNameOffset";
            temp_dc201.DataType = System.Type.GetType("System.Int32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "userPwdSize";
            temp_dc201.DataType = System.Type.GetType("System.Int32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);
            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "userPwdBuffer";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);
            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "userPwdOffset";
            temp_dc201.DataType = System.Type.GetType("System.Int32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "pskSize";
            temp_dc201.DataType = System.Type.GetType("System.Int32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "pskBuffer";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "pskOffset";
            temp_dc201.DataType = System.Type.GetType("System.Int32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "webKeysSize";
            temp_dc201.DataType = System.Type.GetType("System.Int32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            // TxKey is an Int32 column stored beside the four String columns webKey_1 to webKey_4.
            // Nothing here limits TxKey to a particular range.
            temp_dc201.ColumnName = "TxKey";
            temp_dc201.DataType = System.Type.GetType("System.Int32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "webKey_1";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "webKey_2";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "webKey_3";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "webKey_4";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);
            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "webKeysOffset";
            temp_dc201.DataType = System.Type.GetType("System.Int32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "pacFileName";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "pacPassword";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "userCert";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "certLocation";
            temp_dc201.DataType = System.Type.GetType("System.Int32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);
            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "caCert";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "UUID";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "ProductName";
            temp_dc201.DataType = System.Type.GetType("System.String");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);

            temp_dc201 = new DataColumn();
            temp_dc201.ColumnName = "NO";
            // NO is UInt32 here and is not part of any key, so duplicate or missing NO values are
            // allowed in WIFI_Config.
            temp_dc201.DataType = System.Type.GetType("System.UInt32");
            temp_dc201.Unique = false;
            temp_WIFI_Config.Columns.Add(temp_dc201);
            temp_ds.Tables.Add(temp_WIFI_Config);
            DataColumn prod201;
            prod201 = temp_ds.Tables["WIFI_Config"].Columns["configName"];
            // The primary key is configName across the whole table, not per product. If product
            // "A" and product "B" each add a profile named "Office", the second add fails with
            // ConstraintException, and a profile with no configName is rejected.
            temp_ds.Tables["WIFI_Config"].Constraints.Add("PK_configName", prod201, true);
            // This foreign key is also named FK_WIFI, which is allowed because it lives in
            // WIFI_Config's own constraint collection. It requires each profile's ProductName to
            // match a WIFI row, so the WIFI row must be added before its profiles.
            ForeignKeyConstraint WIFIConfig = new ForeignKeyConstraint("FK_WIFI", temp_ds.Tables["WIFI"].Columns["ProductName"], temp_ds.Tables["WIFI_Config"].Columns["ProductName"]);
            temp_ds.Tables["WIFI_Config"].Constraints.Add(WIFIConfig);
            //將Pk存入
            DataRelation WIFI_Config = temp_ds.Relations.Add("WIFIConfig", temp_ds.Tables["WIFI"].Columns["ProductName"], temp_ds.Tables["WIFI_Config"].Columns["ProductName"]);
            // With nesting, WriteXml writes the profiles inside their WIFI element, and WIFI sits
            // inside Device once DeviceWIFI is nested at the end, giving Device "A" > WIFI "A" >
            // WIFI_Config rows.
            WIFI_Config.Nested = true;


            // WIFI_3rd holds clientName, powerSave, txPower, bitRate and radioMode for a product,
            // with types matching the same-named WIFI_Config columns.
            DataTable temp_WIFI_3rd = new DataTable("WIFI_3rd");
            DataColumn temp_dc202 = new DataColumn();

            temp_dc202.ColumnName = "clientName";
            temp_dc202.DataType = System.Type.GetType("System.String");
            temp_dc202.Unique = false;
            temp_WIFI_3rd.Columns.Add(temp_dc202);

            temp_dc202 = new DataColumn();
            temp_dc202.ColumnName = "powerSave";
            temp_dc202.DataType = System.Type.GetType("System.UInt32");
            temp_dc202.Unique = false;
            temp_WIFI_3rd.Columns.Add(temp_dc202);

            temp_dc202 = new DataColumn();
            temp_dc202.ColumnName = "txPower";
            temp_dc202.DataType = System.Type.GetType("System.Int32");
            temp_dc202.Unique = false;
            temp_WIFI_3rd.Columns.Add(temp_dc202);
            temp_dc202 = new DataColumn();
            temp_dc202.ColumnName = "bitRate";
            temp_dc202.DataType = System.Type.GetType("System.UInt32");
            temp_dc202.Unique = false;
            temp_WIFI_3rd.Columns.Add(temp_dc202);
            temp_dc202 = new DataColumn();
            temp_dc202.ColumnName = "radioMode";
            temp_dc202.DataType = System.Type.GetType("System.UInt32");
            temp_dc202.Unique = false;
            temp_WIFI_3rd.Columns.Add(temp_dc202);
            temp_dc202 = new DataColumn();
            temp_dc202.ColumnName = "UUID";
            temp_dc202.DataType = System.Type.GetType("System.String");
            temp_dc202.Unique = false;
            temp_WIFI_3rd.Columns.Add(temp_dc202);

            temp_dc202 = new DataColumn();
            temp_dc202.ColumnName = "ProductName";
            temp_dc202.DataType = System.Type.GetType("System.String");
            temp_dc202.Unique = false;
            temp_WIFI_3rd.Columns.Add(temp_dc202);
            temp_ds.Tables.Add(temp_WIFI_3rd);

            // key(PRODUCT 名稱)
            DataColumn NO;
            NO = temp_ds.Tables["WIFI_3rd"].Columns["ProductName"];
            // Despite the name PK_NO, this key is on ProductName, so WIFI_3rd allows at most one
            // row per product.
            temp_ds.Tables["WIFI_3rd"].Constraints.Add("PK_NO", NO, true);
            // FK_3rd ties WIFI_3rd to WIFI, so its row needs the matching WIFI row and is removed
            // with it on delete.
            ForeignKeyConstraint WIFI_3rd = new ForeignKeyConstraint("FK_3rd",
         temp_ds.Tables["WIFI"].Columns["ProductName"], temp_ds.Tables["WIFI_3rd"].Columns["ProductName"]);
            temp_ds.Tables["WIFI_3rd"].Constraints.Add(WIFI_3rd);
            //將Pk存入 
            DataRelation WIFI_3rd0 = temp_ds.Relations.Add("WIFI_3rd",
                temp_ds.Tables["WIFI"].Columns["ProductName"],
                temp_ds.Tables["WIFI_3rd"].Columns["ProductName"]);
            // Nesting puts the WIFI_3rd element inside the WIFI element beside the WIFI_Config
            // elements for the same product.
            WIFI_3rd0.Nested = true;
            


            // BT holds a list of entries per product, each with MAC, PROFILE and PIN text, keyed
            // by NO.
            DataTable temp_BT = new DataTable("BT");
            
            DataColumn temp_dc300 = new DataColumn();

            temp_dc300.ColumnName = "MAC";
            temp_dc300.DataType = System.Type.GetType("System.String");
            temp_dc300.Unique = false;
            temp_BT.Columns.Add(temp_dc300);

            temp_dc300 = new DataColumn();
            temp_dc300.ColumnName = "PROFILE";
            temp_dc300.DataType = System.Type.GetType("System.String");
            temp_dc300.Unique = false;
            temp_BT.Columns.Add(temp_dc300);

            temp_dc300 = new DataColumn();
            temp_dc300.ColumnName = "PIN";
            temp_dc300.DataType = System.Type.GetType("System.String");
            temp_dc300.Unique = false;
            temp_BT.Columns.Add(temp_dc300);

            temp_dc300 = new DataColumn();
            temp_dc300.ColumnName = "UUID";
            temp_dc300.DataType = System.Type.GetType("System.String");
            temp_dc300.Unique = false;
            temp_BT.Columns.Add(temp_dc300);

            temp_dc300 = new DataColumn();
            temp_dc300.ColumnName = "ProductName";
            temp_dc300.DataType = System.Type.GetType("System.String");
            temp_dc300.Unique = false;
            temp_BT.Columns.Add(temp_dc300);

            temp_dc300 = new DataColumn();
            temp_dc300.ColumnName = "NO";
            // Unlike the other NO columns, BT's NO is a String, so keys compare as text. "1" and
            // "01" are different keys, while with the default CaseSensitive of false, "a1" and
            // "A1" collide.
            temp_dc300.DataType = System.Type.GetType("System.String");
            temp_dc300.Unique = false;
            temp_BT.Columns.Add(temp_dc300);
            temp_ds.Tables.Add(temp_BT);
            DataColumn prod300;
            prod300 = temp_ds.Tables["BT"].Columns["NO"];
            // NO must be unique across all BT rows of every product, and a row without NO is
            // rejected.
            temp_ds.Tables["BT"].Constraints.Add("PK_NO", prod300, true);
            // FK_BT requires each BT row's ProductName to match a Device row and cascades Device
            // deletes and renames to these rows.
            ForeignKeyConstraint BT = new ForeignKeyConstraint("FK_BT", temp_ds.Tables["Device"].Columns["ProductName"], temp_ds.Tables["BT"].Columns["ProductName"]);
            temp_ds.Tables["BT"].Constraints.Add(BT);
            
            // WWAN holds a list of connection entries per product, keyed by NO.
            DataTable temp_WWAN = new DataTable("WWAN");
            
            DataColumn temp_dc400 = new DataColumn();
            // onOff is UInt32, so negative values are rejected; every other WWAN data column is
            // text.
            temp_dc400.ColumnName = "onOff";
            temp_dc400.DataType = System.Type.GetType("System.UInt32");
            temp_dc400.Unique = false;
            temp_WWAN.Columns.Add(temp_dc400);
            temp_dc400 = new DataColumn();
            temp_dc400.ColumnName = "entryName";
            temp_dc400.DataType = System.Type.GetType("System.String");
            temp_dc400.Unique = false;
            temp_WWAN.Columns.Add(temp_dc400);

            temp_dc400 = new DataColumn();
            temp_dc400.ColumnName = "phoneNumber";
            temp_dc400.DataType = System.Type.GetType("System.String");
            temp_dc400.Unique = false;
            temp_WWAN.Columns.Add(temp_dc400);

            temp_dc400 = new DataColumn();
            temp_dc400.ColumnName = "userName";
            temp_dc400.DataType = System.Type.GetType("System.String");
            temp_dc400.Unique = false;
            temp_WWAN.Columns.Add(temp_dc400);

            temp_dc400 = new DataColumn();
            temp_dc400.ColumnName = "userPassword";
            temp_dc400.DataType = System.Type.GetType("System.String");
            temp_dc400.Unique = false;
            temp_WWAN.Columns.Add(temp_dc400);

            temp_dc400 = new DataColumn();
            temp_dc400.ColumnName = "apName";
            temp_dc400.DataType = System.Type.GetType("System.String");
            temp_dc400.Unique = false;
            temp_WWAN.Columns.Add(temp_dc400);
            temp_dc400 = new DataColumn();
            temp_dc400.ColumnName = "callbackNumber";
            temp_dc400.DataType = System.Type.GetType("System.String");
            temp_dc400.Unique = false;
            temp_WWAN.Columns.Add(temp_dc400);
            temp_dc400 = new DataColumn();
            temp_dc400.ColumnName = "domainName";
            temp_dc400.DataType = System.Type.GetType("System.String");
            temp_dc400.Unique = false;
            temp_WWAN.Columns.Add(temp_dc400);

            temp_dc400 = new DataColumn();
            temp_dc400.ColumnName = "UUID";
            temp_dc400.DataType = System.Type.GetType("System.String");
            temp_dc400.Unique = false;
            temp_WWAN.Columns.Add(temp_dc400);

            temp_dc400 = new DataColumn();
            temp_dc400.ColumnName = "ProductName";
            temp_dc400.DataType = System.Type.GetType("System.String");
            temp_dc400.Unique = false;
            temp_WWAN.Columns.Add(temp_dc400);

            temp_dc400 = new DataColumn();
            temp_dc400.ColumnName = "NO";
            // NO is UInt64 and must be supplied by the caller for every WWAN row.
            temp_dc400.DataType = System.Type.GetType("System.UInt64");
            temp_dc400.Unique = false;
            temp_WWAN.Columns.Add(temp_dc400);
            temp_ds.Tables.Add(temp_WWAN);
            DataColumn pro40;
            pro40 = temp_ds.Tables["WWAN"].Columns["NO"];
            // Despite the name PK_PRODUCT, this key is on NO, so several WWAN rows may share a
            // ProductName. No foreign key is added here; the DeviceWWAN relation near the end of
            // the method creates the link to Device.
            temp_ds.Tables["WWAN"].Constraints.Add("PK_PRODUCT", pro40, true);

            // GPS holds only UUID and ProductName.
            DataTable temp_GPS = new DataTable("GPS");
            DataColumn temp_dc43 = new DataColumn();

            temp_dc43.ColumnName = "UUID";
            temp_dc43.DataType = System.Type.GetType("System.String");
            temp_dc43.Unique = false;
            temp_GPS.Columns.Add(temp_dc43);

            temp_dc43 = new DataColumn();
            temp_dc43.ColumnName = "ProductName";
            temp_dc43.DataType = System.Type.GetType("System.String");
            temp_dc43.Unique = false;
            temp_GPS.Columns.Add(temp_dc43);
            temp_ds.Tables.Add(temp_GPS);
            // key(PRODUCT 名稱)
            DataColumn pro41;
            pro41 = temp_ds.Tables["GPS"].Columns["ProductName"];
            temp_ds.Tables["GPS"].Constraints.Add("PK_PRODUCT", pro41, true);
            // Device is already in temp_ds, so this relation can be created right after GPS is
            // added. It adds the foreign key to Device and nests GPS under Device.
            DataRelation GPS = temp_ds.Relations.Add("DeviceGPS", temp_ds.Tables["Device"].Columns["ProductName"], temp_ds.Tables["GPS"].Columns["ProductName"]);
            GPS.Nested = true;

            // Comport holds COM1 through COM9 as text fields, one row per product.
            DataTable temp_Comport = new DataTable("Comport");
            DataColumn temp_dc44 = new DataColumn();

            temp_dc44.ColumnName = "COM1";
            temp_dc44.DataType = System.Type.GetType("System.String");
            temp_dc44.Unique = false;
            temp_Comport.Columns.Add(temp_dc44);

            temp_dc44 = new DataColumn();
            temp_dc44.ColumnName = "COM2";
            temp_dc44.DataType = System.Type.GetType("System.String");
            temp_dc44.Unique = false;
            temp_Comport.Columns.Add(temp_dc44);

            temp_dc44 = new DataColumn();
            temp_dc44.ColumnName = "COM3";
            temp_dc44.DataType = System.Type.GetType("System.String");
            temp_dc44.Unique = false;
            temp_Comport.Columns.Add(temp_dc44);

            temp_dc44 = new DataColumn();
            temp_dc44.ColumnName = "COM4";
            temp_dc44.DataType = System.Type.GetType("System.String");
            temp_dc44.Unique = false;
            temp_Comport.Columns.Add(temp_dc44);

            temp_dc44 = new DataColumn();
            temp_dc44.ColumnName = "COM5";
            temp_dc44.DataType = System.Type.GetType("System.String");
            temp_dc44.Unique = false;
            temp_Comport.Columns.Add(temp_dc44);

            temp_dc44 = new DataColumn();
            temp_dc44.ColumnName = "COM6";
            temp_dc44.DataType = System.Type.GetType("System.String");
            temp_dc44.Unique = false;
            temp_Comport.Columns.Add(temp_dc44);

            temp_dc44 = new DataColumn();
            temp_dc44.ColumnName = "COM7";
            temp_dc44.DataType = System.Type.GetType("System.String");
            temp_dc44.Unique = false;
            temp_Comport.Columns.Add(temp_dc44);

            temp_dc44 = new DataColumn();
            temp_dc44.ColumnName = "COM8";
            temp_dc44.DataType = System.Type.GetType("System.String");
            temp_dc44.Unique = false;
            temp_Comport.Columns.Add(temp_dc44);

            temp_dc44 = new DataColumn();
            temp_dc44.ColumnName = "COM9";
            temp_dc44.DataType = System.Type.GetType("System.String");
            temp_dc44.Unique = false;
            temp_Comport.Columns.Add(temp_dc44);

            temp_dc44 = new DataColumn();
            temp_dc44.ColumnName = "UUID";
            temp_dc44.DataType = System.Type.GetType("System.String");
            temp_dc44.Unique = false;
            temp_Comport.Columns.Add(temp_dc44);

            temp_dc44 = new DataColumn();
            temp_dc44.ColumnName = "ProductName";
            temp_dc44.DataType = System.Type.GetType("System.String");
            temp_dc44.Unique = false;
            temp_Comport.Columns.Add(temp_dc44);
            temp_ds.Tables.Add(temp_Comport);

            // key(PRODUCT 名稱)
            DataColumn pro42;
            pro42 = temp_ds.Tables["Comport"].Columns["ProductName"];
            temp_ds.Tables["Comport"].Constraints.Add("PK_PRODUCT", pro42, true);
            // Keyed by ProductName and nested under Device, so each Device element contains at
            // most one Comport element.
            DataRelation Comport = temp_ds.Relations.Add("DeviceComport", temp_ds.Tables["Device"].Columns["ProductName"], temp_ds.Tables["Comport"].Columns["ProductName"]);
            Comport.Nested = true;

            // Setting holds a list of entries per product, keyed by NO, with a Normal group and a
            // FunctionMode group of Default, Current, KeyFlag, KeyCode and KeyShift fields.
            DataTable temp_Setting = new DataTable("Setting");
            DataColumn temp_dc100 = new DataColumn();
            temp_dc100.ColumnName = "Normal_Default";
            temp_dc100.DataType = System.Type.GetType("System.String");
            temp_dc100.Unique = false;
            temp_Setting.Columns.Add(temp_dc100);

            temp_dc100 = new DataColumn();
            temp_dc100.ColumnName = "Normal_Current";
            temp_dc100.DataType = System.Type.GetType("System.String");
            temp_dc100.Unique = false;
            temp_Setting.Columns.Add(temp_dc100);
            temp_dc100 = new DataColumn();
            temp_dc100.ColumnName = "Normal_KeyFlag";
            temp_dc100.DataType = System.Type.GetType("System.String");
            temp_dc100.Unique = false;
            temp_Setting.Columns.Add(temp_dc100);

            temp_dc100 = new DataColumn();
            // ProductName is the fourth column, between Normal_KeyFlag and Normal_KeyCode, so it
            // appears at that position among the child elements of each Setting element.
            temp_dc100.ColumnName = "ProductName";
            temp_dc100.DataType = System.Type.GetType("System.String");
            temp_dc100.Unique = false;
            temp_Setting.Columns.Add(temp_dc100);

            temp_dc100 = new DataColumn();
            temp_dc100.ColumnName = "Normal_KeyCode";
            temp_dc100.DataType = System.Type.GetType("System.String");
            temp_dc100.Unique = false;
            temp_Setting.Columns.Add(temp_dc100);
            temp_dc100 = new DataColumn();
            temp_dc100.ColumnName = "Normal_KeyShift";
            temp_dc100.DataType = System.Type.GetType("System.String");
            temp_dc100.Unique = false;
            temp_Setting.Columns.Add(temp_dc100);

            temp_dc100 = new DataColumn();
            temp_dc100.ColumnName = "FunctionMode_Default";
            temp_dc100.DataType = System.Type.GetType("System.String");
            temp_dc100.Unique = false;
            temp_Setting.Columns.Add(temp_dc100);
            temp_dc100 = new DataColumn();
            temp_dc100.ColumnName = "FunctionMode_Current";
            temp_dc100.DataType = System.Type.GetType("System.String");
            temp_dc100.Unique = false;
            temp_Setting.Columns.Add(temp_dc100);
            temp_dc100 = new DataColumn();
            temp_dc100.ColumnName = "FunctionMode_KeyFlag";
            temp_dc100.DataType = System.Type.GetType("System.String");
            temp_dc100.Unique = false;
            temp_Setting.Columns.Add(temp_dc100);
            temp_dc100 = new DataColumn();
            temp_dc100.ColumnName = "FunctionMode_KeyCode";
            temp_dc100.DataType = System.Type.GetType("System.String");
            temp_dc100.Unique = false;
            temp_Setting.Columns.Add(temp_dc100);
            temp_dc100 = new DataColumn();
            temp_dc100.ColumnName = "FunctionMode_KeyShift";
            temp_dc100.DataType = System.Type.GetType("System.String");
            temp_dc100.Unique = false;
            temp_Setting.Columns.Add(temp_dc100);
            temp_dc100 = new DataColumn();
            temp_dc100.ColumnName = "NO";
            // NO is UInt64 and has to be supplied by the caller.
            temp_dc100.DataType = System.Type.GetType("System.UInt64");
            temp_dc100.Unique = false;
            temp_Setting.Columns.Add(temp_dc100);
            temp_ds.Tables.Add(temp_Setting);
            DataColumn prod100;
            prod100 = temp_ds.Tables["Setting"].Columns["NO"];
            // Several Setting rows can share a ProductName, but each needs a distinct NO.
            temp_ds.Tables["Setting"].Constraints.Add("PK_NO", prod100, true);
            // FK_Device_Setting requires a matching Device row and cascades Device deletes and
            // renames to these rows.
            ForeignKeyConstraint Setting = new ForeignKeyConstraint("FK_Device_Setting", temp_ds.Tables["Device"].Columns["ProductName"], temp_ds.Tables["Setting"].Columns["ProductName"]);
            temp_ds.Tables["Setting"].Constraints.Add(Setting);
            //將Pk存入
            DataRelation DeviceSetting = temp_ds.Relations.Add("DeviceSetting",
        temp_ds.Tables["Device"].Columns["ProductName"],
        temp_ds.Tables["Setting"].Columns["ProductName"]);
            // Nesting writes every Setting row for product "A" inside Device element "A".
            DeviceSetting.Nested = true;

            //將Pk存入Device
            DataRelation reader = temp_ds.Relations.Add("DeviceReader",
                temp_ds.Tables["Device"].Columns["ProductName"],
                temp_ds.Tables["Reader"].Columns["ProductName"]);
            // These Device-level relations, starting with DeviceReader just above, can only be
            // made now that every child table is in temp_ds. DeviceWIFI gives the WIFI subtree its
            // place under Device.
            DataRelation wifi = temp_ds.Relations.Add("DeviceWIFI",
        temp_ds.Tables["Device"].Columns["ProductName"],
        temp_ds.Tables["WIFI"].Columns["ProductName"]);
            // DeviceBT pairs the same two columns as FK_BT and lets GetChildRows return a
            // product's BT entries.
            DataRelation bt = temp_ds.Relations.Add("DeviceBT",
                temp_ds.Tables["Device"].Columns["ProductName"],
                temp_ds.Tables["BT"].Columns["ProductName"]);
            // DeviceWWAN is the only link between WWAN and Device. By default it adds the foreign
            // key that the WWAN block itself does not create.
            DataRelation wwan = temp_ds.Relations.Add("DeviceWWAN",
                  temp_ds.Tables["Device"].Columns["ProductName"],
                  temp_ds.Tables["WWAN"].Columns["ProductName"]);

             // DeviceFile_Transfer pairs the same columns as FK_File_Transfer; the relation adds
             // nesting and navigation from a Device row to its File_Transfer rows.
             DataRelation File_Transfer = temp_ds.Relations.Add("DeviceFile_Transfer",
        temp_ds.Tables["Device"].Columns["ProductName"],
        temp_ds.Tables["File_Transfer"].Columns["ProductName"]);

            // DeviceAuto_Run does the same for Auto_Run, matching the FK_Auto_Run column pair.
            DataRelation Auto_Run1 = temp_ds.Relations.Add("DeviceAuto_Run",
        temp_ds.Tables["Device"].Columns["ProductName"],
        temp_ds.Tables["Auto_Run"].Columns["ProductName"]);


            // Setting Nested after creating all six relations has the same effect as setting it
            // right after each Add. What matters is that every flag is true before any WriteXml or
            // ReadXml uses temp_ds.
            reader.Nested = true;
            wifi.Nested = true;
            bt.Nested = true;
            wwan.Nested = true;
            File_Transfer.Nested = true;
            // With all relations nested, WriteXml produces one tree per product. For example,
            // Device "A" contains Reader "A" with its GENERAL and symbology elements, WIFI "A"
            // with its profiles and WIFI_3rd, and its BT, WWAN, File_Transfer, Auto_Run, GPS,
            // Comport and Setting elements.
            Auto_Run1.Nested = true;
        }
    }
}

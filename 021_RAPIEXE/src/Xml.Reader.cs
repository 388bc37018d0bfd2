/*
 * Builds an empty schema, with no rows, for per-product device and barcode-reader settings inside
 * a DataSet the caller passes in. A Device table keyed by ProductName is the root. A Reader table
 * hangs off Device, and every other table hangs off Reader. In each table, ProductName is both the
 * primary key and the link to the parent table, so every link is one-to-one. Because every
 * relation is nested, WriteXml writes one Device element that contains one Reader element, which
 * in turn holds one element per settings table. The DataSet must not already hold any of these
 * table or relation names, or the Add calls throw.
 */
namespace RAPI_EXE
{
  using System;
  using System.Windows.Forms;
  using System.Data;
  using System.Xml;

  partial class Xml
  {
    /*************************************************************************          
     *    Function    :   Reader_XmlSchema
     *    Description :   Create device info and ReaderParams Schame
     *    Return      :   none
     *    Parameter   :   none
     ************************************************************************/
    public static void Reader_XmlSchema(DataSet temp_ds)
    {

      //創建Device
      DataTable Device = new DataTable("Device");
      // Reader_XmlSchema fills temp_ds in place and returns nothing; a null temp_ds fails at the
      // first Tables.Add. This one variable is set to a brand-new DataColumn before each column. A
      // DataColumn instance can belong to only one table, so adding the same object a second time
      // would throw. Running the method twice on the same DataSet throws DuplicateNameException
      // when Device is added again, so the DataSet passed in must not yet contain a Device table.
      DataColumn column_Device;

      //創建ProductName欄位 (PK)
      column_Device = new DataColumn();

      // ProductName is the key that joins every table in this schema. It becomes Device's primary
      // key below and is the parent column of the DeviceReader relation. It is a String, so keys
      // are compared as text under the table's CaseSensitive setting, which is false by default.
      // For example, "ABC" and "abc" count as the same product and cannot both exist as keys.
      column_Device.ColumnName = "ProductName";
      column_Device.DataType = System.Type.GetType("System.String");
      // Unique = false is already the DataColumn default, and for ProductName it lasts only until
      // the primary-key constraint is added. That constraint marks the column unique and
      // non-nullable whatever is set here.
      column_Device.Unique = false;
      Device.Columns.Add(column_Device);

      //創建DeviceId欄位
      column_Device = new DataColumn();

      // DeviceId has no constraint. Two products may share the same DeviceId, and a row may leave
      // it null, because only ProductName is keyed.
      column_Device.ColumnName = "DeviceId";
      column_Device.DataType = System.Type.GetType("System.String");
      column_Device.Unique = false;
      Device.Columns.Add(column_Device);

      //創建UUID欄位
      column_Device = new DataColumn();

      // UUID is a plain String rather than a Guid, so no format check happens. Any text, including
      // an empty string, is accepted and written back to XML unchanged.
      column_Device.ColumnName = "UUID";
      column_Device.DataType = System.Type.GetType("System.String");
      column_Device.Unique = false;
      Device.Columns.Add(column_Device);

      //創建ManufactureDate欄位
      column_Device = new DataColumn();

      // ManufactureDate is a String column, not DateTime. Reading or writing XML therefore does no
      // date parsing or culture-dependent formatting; the text is stored exactly as supplied.
      column_Device.ColumnName = "ManufactureDate";
      column_Device.DataType = System.Type.GetType("System.String");
      column_Device.Unique = false;
      Device.Columns.Add(column_Device);

      //創建AdvancedSetting欄位
      column_Device = new DataColumn();

      column_Device.ColumnName = "AdvancedSetting";
      // AdvancedSetting is one of the few non-string columns. As a Boolean it is written to XML as
      // true or false. On load, text that cannot convert to a Boolean makes the load throw instead
      // of being stored as-is.
      column_Device.DataType = System.Type.GetType("System.Boolean");
      column_Device.Unique = false;
      Device.Columns.Add(column_Device);

      //创建resetTerminal列
      column_Device = new DataColumn();

      column_Device.ColumnName = "ResetTerminal";
      // ResetTerminal is a UInt64, so it holds 0 through 18446744073709551615. A negative value
      // such as -1, or non-numeric text, cannot be stored and raises an exception on assignment or
      // on XML load.
      column_Device.DataType = System.Type.GetType("System.UInt64");
      column_Device.Unique = false;
      Device.Columns.Add(column_Device);

      //创建FileTransferDelay列
      column_Device = new DataColumn();

      column_Device.ColumnName = "FileTransferDelay";
      // FileTransferDelay is a String. The schema does not check that it is numeric: 500, 0.5 and
      // an empty string are all accepted. Interpreting the value is left to the code that reads
      // the row.
      column_Device.DataType = System.Type.GetType("System.String");
      column_Device.Unique = false;
      Device.Columns.Add(column_Device);

      //创建AutoRunDelay列
      column_Device = new DataColumn();

      column_Device.ColumnName = "AutoRunDelay";
      // AutoRunDelay works the same way as FileTransferDelay: it is text, with no range or format
      // check from the schema.
      column_Device.DataType = System.Type.GetType("System.String");
      column_Device.Unique = false;
      Device.Columns.Add(column_Device);

      // WifiPower is a UInt32, with range 0 to 4294967295. Unlike the String delay columns above,
      // a negative or non-numeric value fails conversion instead of being kept.
      column_Device = new DataColumn();

      column_Device.ColumnName = "WifiPower";
      column_Device.DataType = System.Type.GetType("System.UInt32");
      column_Device.Unique = false;
      Device.Columns.Add(column_Device);

      // BTPower uses the same UInt32 type as WifiPower and follows the same range rules.
      column_Device = new DataColumn();

      column_Device.ColumnName = "BTPower";
      column_Device.DataType = System.Type.GetType("System.UInt32");
      column_Device.Unique = false;
      Device.Columns.Add(column_Device);

      // WWANPower is the last Device column. Column order in each table is the order in which
      // WriteXml emits that row's value elements, before any nested child elements such as Reader.
      column_Device = new DataColumn();

      column_Device.ColumnName = "WWANPower";
      column_Device.DataType = System.Type.GetType("System.UInt32");
      column_Device.Unique = false;
      Device.Columns.Add(column_Device);

      //加入Device到DataSet
      temp_ds.Tables.Add(Device);

      //設定Device的PK和Unique Constraint
      DataColumn[] pk = new DataColumn[1];

      // The column is fetched back through temp_ds.Tables by name. This works only because Device
      // was added to the set just above; before that, Tables["Device"] would return null and the
      // next access would throw. Only element 0 of the one-element array is ever used.
      pk[0] = temp_ds.Tables["Device"].Columns["ProductName"];
      // Passing true as the third argument creates a UniqueConstraint named PK_PRODUCT and makes
      // ProductName the table's primary key. Nulls are refused. A second row with an existing key,
      // such as "A" twice, or "A" and "a" under case-insensitive comparison, throws
      // ConstraintException. This key has to exist before the DeviceReader relation, which uses
      // ProductName as its parent column.
      temp_ds.Tables["Device"].Constraints.Add("PK_PRODUCT", pk[0], true);

      //創建Reader
      DataTable Reader = new DataTable("Reader");
      // Reader sits between Device and all the settings tables. It has only its own
      // emulateKeyboardInput column plus ProductName. Every remaining table built in this method
      // is related to Reader, not directly to Device.
      DataColumn column_Reader;

      //創建emulateKeyboardInput欄位
      column_Reader = new DataColumn("emulateKeyboardInput");
      // This column is built with the DataColumn(string) constructor instead of setting ColumnName
      // afterwards; both forms produce the same column. The lower-case first letter is part of the
      // name, and so part of the XML element name, which is matched case-sensitively.
      column_Reader.DataType = System.Type.GetType("System.String");
      column_Reader.Unique = false;
      Reader.Columns.Add(column_Reader);

      //創建ProductName欄位 (FK)
      column_Reader = new DataColumn();

      // ProductName has two roles in Reader, both set up below: it is Reader's own primary key,
      // and it is the child side of the DeviceReader relation.
      column_Reader.ColumnName = "ProductName";
      column_Reader.DataType = System.Type.GetType("System.String");
      column_Reader.Unique = false;
      Reader.Columns.Add(column_Reader);

      //加入Reader到DataSet
      temp_ds.Tables.Add(Reader);

      //設定Reader的PK和Unique Constraint
      DataColumn[] fk = new DataColumn[1];

      // Making the child column a primary key too means each product has at most one Reader row.
      // The Device-to-Reader link is therefore one-to-one, not one-to-many. The same pattern
      // repeats for every settings table below.
      fk[0] = temp_ds.Tables["Reader"].Columns["ProductName"];
      // The constraint name PK_PRODUCT is reused in every table. Constraint names only need to be
      // unique within one table's ConstraintCollection, so the repeats do not collide.
      temp_ds.Tables["Reader"].Constraints.Add("PK_PRODUCT", fk[0], true);

      //Relations of Device & Reader Table
      DataRelation deviceReader = temp_ds.Relations.Add("DeviceReader",
                  temp_ds.Tables["Device"].Columns["ProductName"],
                  temp_ds.Tables["Reader"].Columns["ProductName"]);


      // Relations.Add with a parent and a child column also creates constraints. The existing
      // unique key on Device.ProductName is reused for the parent side, and a ForeignKeyConstraint
      // is added to Reader. While constraints are enforced, a Reader row whose ProductName has no
      // Device row is rejected, and the default cascade rules carry a changed or deleted Device
      // key over to its Reader row. Nested = true makes WriteXml write each Reader element inside
      // its Device element, and makes ReadXml use that containment to pair the rows.
      deviceReader.Nested = true;


      //創建GENERAL
      DataTable GENERAL = new DataTable("GENERAL");
      // GENERAL is the first child table of Reader and the widest table in the schema, with 25
      // text columns before ProductName. It follows the pattern every settings table uses: add the
      // value columns, add ProductName last, add the table, make ProductName the primary key, then
      // relate it to Reader as a nested child.
      DataColumn column_GENERAL;

      //創建EnableReader欄位
      column_GENERAL = new DataColumn("EnableReader");
      // Every GENERAL column is a String, including flag-like ones such as EnableReader. The
      // schema does not limit them to particular words or numbers, so whatever text the writer
      // supplied is stored and written back.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //創建KeyboardEmu欄位
      column_GENERAL = new DataColumn("KeyboardEmu");
      // KeyboardEmu is held separately from emulateKeyboardInput in the Reader table. The two live
      // in different tables and are never linked by the schema, so setting one does not change the
      // other.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建AutoEnter列
      column_GENERAL = new DataColumn("AutoEnter");
      // AutoEnter and AutoEnterChar are separate columns. The schema does not tie one to the
      // other, so a row may have text in AutoEnterChar while AutoEnter is null, or the reverse.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建AutoEnterChar列
      column_GENERAL = new DataColumn("AutoEnterChar");
      // MaxLength is left at its default of -1, so AutoEnterChar is not limited to one character
      // by the schema; a longer string is accepted without error.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建PrefixStr列
      column_GENERAL = new DataColumn("PrefixStr");
      // For PrefixStr and the other text columns, an empty string and DBNull are different states.
      // WriteXml writes an empty element for the empty string but omits the element entirely when
      // the value is DBNull.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建SuffixStr列
      column_GENERAL = new DataColumn("SuffixStr");
      // SuffixStr is kept apart from the per-symbology prefixes and suffixes in
      // SymbologiesPrefixSuffix, and from the values in the MiscellaneousOption tables. Each is
      // stored in its own table and column.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建DisplayCodeType列
      column_GENERAL = new DataColumn("DisplayCodeType");
      // DisplayCodeType and DisplayCodeLength are both text. The schema does not compare or
      // validate them against each other.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建DisplayCodeLength列
      column_GENERAL = new DataColumn("DisplayCodeLength");
      // Even though it is a length, DisplayCodeLength is a String. A value such as 12 is stored as
      // the text "12", and no range check is applied.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建DisplayUid列
      column_GENERAL = new DataColumn("DisplayUid");
      // DisplayUid and DisplayUserData are independent columns, each nullable and unconstrained.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建DisplayUserData列
      column_GENERAL = new DataColumn("DisplayUserData");
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建Delimiter列
      column_GENERAL = new DataColumn("Delimiter");
      // Delimiter is a free-text column. A multi-character value is kept whole, because no
      // MaxLength is set.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建GoodReadBeep列
      column_GENERAL = new DataColumn("GoodReadBeep");
      // GoodReadBeep in GENERAL and SameDataGoodReadBeep in NotificationSound are separate columns
      // in separate tables. Each is stored and written independently.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

     //创建EnableVibrator列
      column_GENERAL = new DataColumn("EnableVibrator");
      // EnableVibrator and VibrationTime are separate text columns with no dependency enforced
      // between them.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建VibrationTime列
      column_GENERAL = new DataColumn("VibrationTime");
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //創建LedDuration列
      column_GENERAL = new DataColumn("LedDuration");
      // LedDuration is text like the other durations in this table; no unit or numeric range is
      // imposed by the schema.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建GS1-128_SeparatorEnable列
      column_GENERAL = new DataColumn("EnableSeparatorEan128");
      // The DataColumn name passed here, EnableSeparatorEan128, is both the XML element name and
      // the key that code must use to index this column.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建SeparatorChar列
      column_GENERAL = new DataColumn("SeparatorChar");
      // SeparatorChar has no length limit, so the schema accepts any string.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建TransmitUserCodeIdChar列
      column_GENERAL = new DataColumn("TransmitUserCodeIdChar");
      // TransmitUserCodeIdChar and CodeIdStr live in GENERAL. The MiscellaneousOption tables carry
      // their own TransmitCodeIdChar columns, and nothing in the schema links them to these.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建CodeIdStr列
      column_GENERAL = new DataColumn("CodeIdStr");
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建ListType列
      column_GENERAL = new DataColumn("ListType");
      // ListType is another unconstrained text column; any value, or none, is allowed.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建AddonsFlag列
      column_GENERAL = new DataColumn("AddonsFlag");
      // AddonsFlag and AddonsEnable are two distinct columns with similar names. Code reading them
      // must use the exact name, since each is looked up by its own string.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建addonsEnable列
      column_GENERAL = new DataColumn("AddonsEnable");
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建openComport3列
      column_GENERAL = new DataColumn("OpenComport3");
      // OpenComport3 and OpenComportBaudrate are text. A baud rate such as 9600 is therefore
      // stored as the string "9600", not as a number.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建openComportBaudrate列
      column_GENERAL = new DataColumn("OpenComportBaudrate");
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //创建CharactorModeDelayTime列
      column_GENERAL = new DataColumn("CharactorModeDelayTime");
      // CharactorModeDelayTime is spelled as shown. Because the element name in XML must match
      // this column name exactly, readers and writers have to use the same spelling.
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);

      //創建ProductName欄位 (FK)
      column_GENERAL = new DataColumn();

      // As in every child table, ProductName is added after the value columns, so it is written as
      // the last value element of each row. Its value must match an existing Reader row's
      // ProductName.
      column_GENERAL.ColumnName = "ProductName";
      column_GENERAL.DataType = System.Type.GetType("System.String");
      column_GENERAL.Unique = false;
      GENERAL.Columns.Add(column_GENERAL);


      //加入GENERAL到DataSet
      temp_ds.Tables.Add(GENERAL);

      //設定GENERAL的PK和Unique Constraint
      DataColumn[] pk_GENERAL = new DataColumn[1];

      // The column is looked up through temp_ds after GENERAL has been added. The resulting
      // primary key limits GENERAL to one row per product.
      pk_GENERAL[0] = temp_ds.Tables["GENERAL"].Columns["ProductName"];
      temp_ds.Tables["GENERAL"].Constraints.Add("PK_PRODUCT", pk_GENERAL[0], true);


      //Relations of Reader & GENERAL Table
      DataRelation ReaderGENRAL = temp_ds.Relations.Add("ReaderGENRAL",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["GENERAL"].Columns["ProductName"]);

      // The relation name ReaderGENRAL is only an identifier inside temp_ds.Relations, and it must
      // be unique there. Code that fetches the relation by name has to use this exact string.
      // Nested makes each GENERAL element a child of the Reader element.
      ReaderGENRAL.Nested = true;

      //創建GS1_128_Formatting
      DataTable GS1_128_Formatting = new DataTable("GS1_128_Formatting");
      // GS1_128_Formatting holds an Enable flag and two AIMark columns. It gets the same
      // single-row-per-product key and nested link to Reader as GENERAL.
      DataColumn column_GS1_128_Formatting;

      //創建Enable欄位
      column_GS1_128_Formatting = new DataColumn("Enable");
      // Many tables below have a column named Enable. Column names are scoped to their table, so
      // these repeats are separate columns; in XML they are told apart by their enclosing table
      // element.
      column_GS1_128_Formatting.DataType = System.Type.GetType("System.String");
      column_GS1_128_Formatting.Unique = false;
      GS1_128_Formatting.Columns.Add(column_GS1_128_Formatting);


      //创建AIMark1列
      column_GS1_128_Formatting = new DataColumn("AIMark1");
      // AIMark1 and AIMark2 are independent nullable text columns. The schema requires neither of
      // them even when Enable is set.
      column_GS1_128_Formatting.DataType = System.Type.GetType("System.String");
      column_GS1_128_Formatting.Unique = false;
      GS1_128_Formatting.Columns.Add(column_GS1_128_Formatting);

      //创建AIMark2列
      column_GS1_128_Formatting = new DataColumn("AIMark2");
      column_GS1_128_Formatting.DataType = System.Type.GetType("System.String");
      column_GS1_128_Formatting.Unique = false;
      GS1_128_Formatting.Columns.Add(column_GS1_128_Formatting);

      //創建ProductName欄位 (FK)
      column_GS1_128_Formatting = new DataColumn();

      column_GS1_128_Formatting.ColumnName = "ProductName";
      column_GS1_128_Formatting.DataType = System.Type.GetType("System.String");
      column_GS1_128_Formatting.Unique = false;
      GS1_128_Formatting.Columns.Add(column_GS1_128_Formatting);


      //加入GS1_128_Formatting到DataSet
      temp_ds.Tables.Add(GS1_128_Formatting);

      //設定GS1_128_Formatting的PK和Unique Constraint
      DataColumn[] pk_GS1_128_Formatting = new DataColumn[1];

      pk_GS1_128_Formatting[0] = temp_ds.Tables["GS1_128_Formatting"].Columns["ProductName"];
      // The primary key here means a second GS1_128_Formatting row for the same product throws
      // ConstraintException.
      temp_ds.Tables["GS1_128_Formatting"].Constraints.Add("PK_PRODUCT", pk_GS1_128_Formatting[0], true);


      //Relations of Reader & GS1_128_Formatting Table
      DataRelation ReaderGS1_128_Formatting = temp_ds.Relations.Add("ReaderGS1_128_Formatting",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["GS1_128_Formatting"].Columns["ProductName"]);

      // With Nested set, GS1_128_Formatting is written inside the Reader element next to GENERAL
      // and the other settings elements, not at the top level of the document.
      ReaderGS1_128_Formatting.Nested = true;

      //創建NotificationSound
      DataTable NotificationSound = new DataTable("NotificationSound");
      // NotificationSound stores three text settings per product: EnableCompareData,
      // SameDataGoodReadBeep and SameDataWavePath.
      DataColumn column_NotificationSound;

      //创建EnableCompareData列
      column_NotificationSound = new DataColumn("EnableCompareData");
      column_NotificationSound.DataType = System.Type.GetType("System.String");
      column_NotificationSound.Unique = false;
      NotificationSound.Columns.Add(column_NotificationSound);

      //创建SameDataGoodReadBeep列
      column_NotificationSound = new DataColumn("SameDataGoodReadBeep");
      column_NotificationSound.DataType = System.Type.GetType("System.String");
      column_NotificationSound.Unique = false;
      NotificationSound.Columns.Add(column_NotificationSound);

      //创建SameDataWavePath列
      column_NotificationSound = new DataColumn("SameDataWavePath");
      // SameDataWavePath is kept as plain text. The schema does not check that the path exists or
      // that it points to any file.
      column_NotificationSound.DataType = System.Type.GetType("System.String");
      column_NotificationSound.Unique = false;
      NotificationSound.Columns.Add(column_NotificationSound);      

      //創建ProductName欄位 (FK)
      column_NotificationSound = new DataColumn();

      column_NotificationSound.ColumnName = "ProductName";
      column_NotificationSound.DataType = System.Type.GetType("System.String");
      column_NotificationSound.Unique = false;
      NotificationSound.Columns.Add(column_NotificationSound);

      //加入NotificationSound到DataSet
      temp_ds.Tables.Add(NotificationSound);

      //設定NotificationSound的PK和Unique Constraint
      DataColumn[] pk_NotificationSound = new DataColumn[1];

      pk_NotificationSound[0] = temp_ds.Tables["NotificationSound"].Columns["ProductName"];
      // One NotificationSound row at most per product, enforced by the primary key on ProductName.
      temp_ds.Tables["NotificationSound"].Constraints.Add("PK_PRODUCT", pk_NotificationSound[0], true);


      //Relations of Reader & NotificationSound Table
      DataRelation ReaderNotificationSound = temp_ds.Relations.Add("ReaderNotificationSound",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["NotificationSound"].Columns["ProductName"]);

      // Reader is the nested parent here as for every settings table. Deleting a Reader row
      // cascades to this table's matching row through the foreign key created with the relation.
      ReaderNotificationSound.Nested = true;


      //創建SymbologiesPrefixSuffix
      DataTable SymbologiesPrefixSuffix = new DataTable("SymbologiesPrefixSuffix");
      // SymbologiesPrefixSuffix is shared, not split into 1D and 2D variants. It holds prefix and
      // suffix text for Code128 and GS1128 only.
      DataColumn column_SymbologiesPrefixSuffix;

      //创建Code128Prefix列
      column_SymbologiesPrefixSuffix = new DataColumn("Code128Prefix");
      // The four columns store prefix and suffix text separately for each symbology. Empty text
      // and DBNull stay distinct, and WriteXml omits the element for DBNull.
      column_SymbologiesPrefixSuffix.DataType = System.Type.GetType("System.String");
      column_SymbologiesPrefixSuffix.Unique = false;
      SymbologiesPrefixSuffix.Columns.Add(column_SymbologiesPrefixSuffix);

      //创建Code128Suffix列
      column_SymbologiesPrefixSuffix = new DataColumn("Code128Suffix");
      column_SymbologiesPrefixSuffix.DataType = System.Type.GetType("System.String");
      column_SymbologiesPrefixSuffix.Unique = false;
      SymbologiesPrefixSuffix.Columns.Add(column_SymbologiesPrefixSuffix);

      //创建GS1128Prefix列
      column_SymbologiesPrefixSuffix = new DataColumn("GS1128Prefix");
      column_SymbologiesPrefixSuffix.DataType = System.Type.GetType("System.String");
      column_SymbologiesPrefixSuffix.Unique = false;
      SymbologiesPrefixSuffix.Columns.Add(column_SymbologiesPrefixSuffix);

      //创建GS1128Suffix列
      column_SymbologiesPrefixSuffix = new DataColumn("GS1128Suffix");
      column_SymbologiesPrefixSuffix.DataType = System.Type.GetType("System.String");
      column_SymbologiesPrefixSuffix.Unique = false;
      SymbologiesPrefixSuffix.Columns.Add(column_SymbologiesPrefixSuffix);

      //創建ProductName欄位 (FK)
      column_SymbologiesPrefixSuffix = new DataColumn();

      column_SymbologiesPrefixSuffix.ColumnName = "ProductName";
      column_SymbologiesPrefixSuffix.DataType = System.Type.GetType("System.String");
      column_SymbologiesPrefixSuffix.Unique = false;
      SymbologiesPrefixSuffix.Columns.Add(column_SymbologiesPrefixSuffix);

      //加入SymbologiesPrefixSuffix到DataSet
      temp_ds.Tables.Add(SymbologiesPrefixSuffix);

      //設定SymbologiesPrefixSuffix的PK和Unique Constraint
      DataColumn[] pk_SymbologiesPrefixSuffix = new DataColumn[1];

      pk_SymbologiesPrefixSuffix[0] = temp_ds.Tables["SymbologiesPrefixSuffix"].Columns["ProductName"];
      // The primary key gives one row of symbology prefixes and suffixes per product.
      temp_ds.Tables["SymbologiesPrefixSuffix"].Constraints.Add("PK_PRODUCT", pk_SymbologiesPrefixSuffix[0], true);


      //Relations of Reader & SymbologiesPrefixSuffix Table
      DataRelation ReaderSymbologiesPrefixSuffix = temp_ds.Relations.Add("ReaderSymbologiesPrefixSuffix",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["SymbologiesPrefixSuffix"].Columns["ProductName"]);

      // Nested keeps this table's element inside Reader, so each product's prefix and suffix
      // settings travel with that product's Reader element.
      ReaderSymbologiesPrefixSuffix.Nested = true;

      //創建Code11_1D
      DataTable Code11_1D = new DataTable("Code11_1D");
      // Code11_1D opens a long series of tables whose names end in _1D. Most have a twin ending in
      // _2D further down with the same or similar columns. The twins are separate tables with
      // separate rows, so a product's 1D and 2D settings are stored and written independently.
      DataColumn column_Code11_1D;

      //創建Enable欄位
      column_Code11_1D = new DataColumn("Enable");
      // The Enable column is text here too. The schema does not force it to agree with any other
      // table's Enable column.
      column_Code11_1D.DataType = System.Type.GetType("System.String");
      column_Code11_1D.Unique = false;
      Code11_1D.Columns.Add(column_Code11_1D);

      //创建CheckDigitVerification列
      column_Code11_1D = new DataColumn("CheckDigitVerification");
      // CheckDigitVerification and TransmitCheckDigit are independent text columns. No dependency
      // between them is enforced.
      column_Code11_1D.DataType = System.Type.GetType("System.String");
      column_Code11_1D.Unique = false;
      Code11_1D.Columns.Add(column_Code11_1D);

      //创建TransmitCheckDigit列
      column_Code11_1D = new DataColumn("TransmitCheckDigit");
      column_Code11_1D.DataType = System.Type.GetType("System.String");
      column_Code11_1D.Unique = false;
      Code11_1D.Columns.Add(column_Code11_1D);

      //创建Length1列
      column_Code11_1D = new DataColumn("Length1");
      // Length1 and Length2 are stored as two independent strings. The schema enforces no ordering
      // or numeric relation between them, so any pair of values is accepted.
      column_Code11_1D.DataType = System.Type.GetType("System.String");
      column_Code11_1D.Unique = false;
      Code11_1D.Columns.Add(column_Code11_1D);

      //创建Length2列
      column_Code11_1D = new DataColumn("Length2");
      column_Code11_1D.DataType = System.Type.GetType("System.String");
      column_Code11_1D.Unique = false;
      Code11_1D.Columns.Add(column_Code11_1D);

      //創建ProductName欄位 (FK)
      column_Code11_1D = new DataColumn();

      column_Code11_1D.ColumnName = "ProductName";
      column_Code11_1D.DataType = System.Type.GetType("System.String");
      column_Code11_1D.Unique = false;
      Code11_1D.Columns.Add(column_Code11_1D);

      //加入Code11_1D到DataSet
      temp_ds.Tables.Add(Code11_1D);

      //設定Code11_1D的PK和Unique Constraint
      DataColumn[] pk_Code11_1D = new DataColumn[1];

      pk_Code11_1D[0] = temp_ds.Tables["Code11_1D"].Columns["ProductName"];
      // Primary key on ProductName: at most one Code11_1D row per product.
      temp_ds.Tables["Code11_1D"].Constraints.Add("PK_PRODUCT", pk_Code11_1D[0], true);


      //Relations of Reader & Code11_1D Table
      DataRelation ReaderCode11_1D = temp_ds.Relations.Add("ReaderCode11_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Code11_1D"].Columns["ProductName"]);

      // Like the other settings tables, Code11_1D nests under Reader. ReadXml therefore relates a
      // Code11_1D element to the Reader element that contains it.
      ReaderCode11_1D.Nested = true;

      //創建Code39_1D
      DataTable Code39_1D = new DataTable("Code39_1D");
      // Code39_1D has eight value columns: Enable, Trioptic, Code39ToCode32, Code32Prefix, the two
      // check-digit columns, FullASCII and the two lengths. Code39_2D later repeats exactly this
      // set.
      DataColumn column_Code39_1D;

      //創建Enable欄位
      column_Code39_1D = new DataColumn("Enable");
      column_Code39_1D.DataType = System.Type.GetType("System.String");
      column_Code39_1D.Unique = false;
      Code39_1D.Columns.Add(column_Code39_1D);

      //创建Trioptic列
      column_Code39_1D = new DataColumn("Trioptic");
      column_Code39_1D.DataType = System.Type.GetType("System.String");
      column_Code39_1D.Unique = false;
      Code39_1D.Columns.Add(column_Code39_1D);

      //创建Code39ToCode32列
      column_Code39_1D = new DataColumn("Code39ToCode32");
      // Code39ToCode32 and Code32Prefix are separate text columns. The schema requires neither
      // when the other has a value.
      column_Code39_1D.DataType = System.Type.GetType("System.String");
      column_Code39_1D.Unique = false;
      Code39_1D.Columns.Add(column_Code39_1D);

      //创建Code32Prefix列
      column_Code39_1D = new DataColumn("Code32Prefix");
      column_Code39_1D.DataType = System.Type.GetType("System.String");
      column_Code39_1D.Unique = false;
      Code39_1D.Columns.Add(column_Code39_1D);

      //创建CheckDigitVerification列
      column_Code39_1D = new DataColumn("CheckDigitVerification");
      column_Code39_1D.DataType = System.Type.GetType("System.String");
      column_Code39_1D.Unique = false;
      Code39_1D.Columns.Add(column_Code39_1D);

      //创建TransmitCheckDigit列
      column_Code39_1D = new DataColumn("TransmitCheckDigit");
      column_Code39_1D.DataType = System.Type.GetType("System.String");
      column_Code39_1D.Unique = false;
      Code39_1D.Columns.Add(column_Code39_1D);

      //创建FullASCII列
      column_Code39_1D = new DataColumn("FullASCII");
      // FullASCII is text like its siblings; its allowed values are not restricted by the schema.
      column_Code39_1D.DataType = System.Type.GetType("System.String");
      column_Code39_1D.Unique = false;
      Code39_1D.Columns.Add(column_Code39_1D);

      //创建Length1列
      column_Code39_1D = new DataColumn("Length1");
      column_Code39_1D.DataType = System.Type.GetType("System.String");
      column_Code39_1D.Unique = false;
      Code39_1D.Columns.Add(column_Code39_1D);

      //创建Length2列
      column_Code39_1D = new DataColumn("Length2");
      column_Code39_1D.DataType = System.Type.GetType("System.String");
      column_Code39_1D.Unique = false;
      Code39_1D.Columns.Add(column_Code39_1D);

      //創建ProductName欄位 (FK)
      column_Code39_1D = new DataColumn();

      column_Code39_1D.ColumnName = "ProductName";
      column_Code39_1D.DataType = System.Type.GetType("System.String");
      column_Code39_1D.Unique = false;
      Code39_1D.Columns.Add(column_Code39_1D);

      //加入Code39_1D到DataSet
      temp_ds.Tables.Add(Code39_1D);

      //設定Code39_1D的PK和Unique Constraint
      DataColumn[] pk_Code39_1D = new DataColumn[1];

      pk_Code39_1D[0] = temp_ds.Tables["Code39_1D"].Columns["ProductName"];
      // One row per product, keyed on ProductName as in every table.
      temp_ds.Tables["Code39_1D"].Constraints.Add("PK_PRODUCT", pk_Code39_1D[0], true);

      //Relations of Reader & Code39_1D Table
      DataRelation ReaderCode39_1D = temp_ds.Relations.Add("ReaderCode39_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Code39_1D"].Columns["ProductName"]);

      // The Code39_1D element is nested inside Reader.
      ReaderCode39_1D.Nested = true;

      //創建Code93_1D
      DataTable Code93_1D = new DataTable("Code93_1D");
      // Code93_1D carries only Enable and the two length columns, the smallest length-bearing
      // table in the 1D series.
      DataColumn column_Code93_1D;

      //創建Enable欄位
      column_Code93_1D = new DataColumn("Enable");
      column_Code93_1D.DataType = System.Type.GetType("System.String");
      column_Code93_1D.Unique = false;
      Code93_1D.Columns.Add(column_Code93_1D);

      //创建Length1列
      column_Code93_1D = new DataColumn("Length1");
      column_Code93_1D.DataType = System.Type.GetType("System.String");
      column_Code93_1D.Unique = false;
      Code93_1D.Columns.Add(column_Code93_1D);

      //创建Length2列
      column_Code93_1D = new DataColumn("Length2");
      column_Code93_1D.DataType = System.Type.GetType("System.String");
      column_Code93_1D.Unique = false;
      Code93_1D.Columns.Add(column_Code93_1D);

      //創建ProductName欄位 (FK)
      column_Code93_1D = new DataColumn();

      column_Code93_1D.ColumnName = "ProductName";
      column_Code93_1D.DataType = System.Type.GetType("System.String");
      column_Code93_1D.Unique = false;
      Code93_1D.Columns.Add(column_Code93_1D);

      //加入Code93_1D到DataSet
      temp_ds.Tables.Add(Code93_1D);

      //設定Code93_1D的PK和Unique Constraint
      DataColumn[] pk_Code93_1D = new DataColumn[1];

      pk_Code93_1D[0] = temp_ds.Tables["Code93_1D"].Columns["ProductName"];
      // The primary key limits this table to one row per product.
      temp_ds.Tables["Code93_1D"].Constraints.Add("PK_PRODUCT", pk_Code93_1D[0], true);


      //Relations of Reader & Code93_1D Table
      DataRelation ReaderCode93_1D = temp_ds.Relations.Add("ReaderCode93_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Code93_1D"].Columns["ProductName"]);

      // The Code93_1D element is nested under Reader.
      ReaderCode93_1D.Nested = true;

      //創建Code128_1D
      DataTable Code128_1D = new DataTable("Code128_1D");
      // Code128_1D has Enable, UccEan128, Isbt128 and the two Isbt concatenation columns, but no
      // Length1 or Length2. Its 2D twin adds those two length columns, so code that copies between
      // the tables has to handle the missing columns.
      DataColumn column_Code128_1D;

      //創建Enable欄位
      column_Code128_1D = new DataColumn("Enable");
      column_Code128_1D.DataType = System.Type.GetType("System.String");
      column_Code128_1D.Unique = false;
      Code128_1D.Columns.Add(column_Code128_1D);

      //创建UccEan128列
      column_Code128_1D = new DataColumn("UccEan128");
      column_Code128_1D.DataType = System.Type.GetType("System.String");
      column_Code128_1D.Unique = false;
      Code128_1D.Columns.Add(column_Code128_1D);

      //创建Isbt128列
      column_Code128_1D = new DataColumn("Isbt128");
      column_Code128_1D.DataType = System.Type.GetType("System.String");
      column_Code128_1D.Unique = false;
      Code128_1D.Columns.Add(column_Code128_1D);

      //创建EnableIsbtConcatenation列
      column_Code128_1D = new DataColumn("EnableIsbtConcatenation");
      // EnableIsbtConcatenation and IsbtConcatenationRedundancy are both free text; no link
      // between them is enforced.
      column_Code128_1D.DataType = System.Type.GetType("System.String");
      column_Code128_1D.Unique = false;
      Code128_1D.Columns.Add(column_Code128_1D);

      //创建IsbtConcatenationRedundancy列
      column_Code128_1D = new DataColumn("IsbtConcatenationRedundancy");
      column_Code128_1D.DataType = System.Type.GetType("System.String");
      column_Code128_1D.Unique = false;
      Code128_1D.Columns.Add(column_Code128_1D);

      //創建ProductName欄位 (FK)
      column_Code128_1D = new DataColumn();

      column_Code128_1D.ColumnName = "ProductName";
      column_Code128_1D.DataType = System.Type.GetType("System.String");
      column_Code128_1D.Unique = false;
      Code128_1D.Columns.Add(column_Code128_1D);

      //加入Code128_1D到DataSet
      temp_ds.Tables.Add(Code128_1D);

      //設定Code128_1D的PK和Unique Constraint
      DataColumn[] pk_Code128_1D = new DataColumn[1];

      pk_Code128_1D[0] = temp_ds.Tables["Code128_1D"].Columns["ProductName"];
      // One Code128_1D row per product.
      temp_ds.Tables["Code128_1D"].Constraints.Add("PK_PRODUCT", pk_Code128_1D[0], true);


      //Relations of Reader & Code128_1D Table
      DataRelation ReaderCode128_1D = temp_ds.Relations.Add("ReaderCode128_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Code128_1D"].Columns["ProductName"]);

      // The Code128_1D element is nested under Reader.
      ReaderCode128_1D.Nested = true;

      //創建Codabar_1D
      DataTable Codabar_1D = new DataTable("Codabar_1D");
      // Codabar_1D holds Enable, the two lengths, and the ClsiEditing and NotisEditing options.
      // The same five columns appear in Codabar_2D.
      DataColumn column_Codabar_1D;

      //創建Enable欄位
      column_Codabar_1D = new DataColumn("Enable");
      column_Codabar_1D.DataType = System.Type.GetType("System.String");
      column_Codabar_1D.Unique = false;
      Codabar_1D.Columns.Add(column_Codabar_1D);
      
      //创建Length1列
      column_Codabar_1D = new DataColumn("Length1");
      column_Codabar_1D.DataType = System.Type.GetType("System.String");
      column_Codabar_1D.Unique = false;
      Codabar_1D.Columns.Add(column_Codabar_1D);

      //创建Length2列
      column_Codabar_1D = new DataColumn("Length2");
      column_Codabar_1D.DataType = System.Type.GetType("System.String");
      column_Codabar_1D.Unique = false;
      Codabar_1D.Columns.Add(column_Codabar_1D);

      //创建ClsiEditing列
      column_Codabar_1D = new DataColumn("ClsiEditing");
      column_Codabar_1D.DataType = System.Type.GetType("System.String");
      column_Codabar_1D.Unique = false;
      Codabar_1D.Columns.Add(column_Codabar_1D);

      //创建NotisEditing列
      column_Codabar_1D = new DataColumn("NotisEditing");
      column_Codabar_1D.DataType = System.Type.GetType("System.String");
      column_Codabar_1D.Unique = false;
      Codabar_1D.Columns.Add(column_Codabar_1D);

      //創建ProductName欄位 (FK)
      column_Codabar_1D = new DataColumn();

      column_Codabar_1D.ColumnName = "ProductName";
      column_Codabar_1D.DataType = System.Type.GetType("System.String");
      column_Codabar_1D.Unique = false;
      Codabar_1D.Columns.Add(column_Codabar_1D);

      //加入Codabar_1D到DataSet
      temp_ds.Tables.Add(Codabar_1D);

      //設定Codabar_1D的PK和Unique Constraint
      DataColumn[] pk_Codabar_1D = new DataColumn[1];

      pk_Codabar_1D[0] = temp_ds.Tables["Codabar_1D"].Columns["ProductName"];
      // The primary key gives one Codabar_1D row per product.
      temp_ds.Tables["Codabar_1D"].Constraints.Add("PK_PRODUCT", pk_Codabar_1D[0], true);


      //Relations of Reader & Codabar_1D Table
      DataRelation ReaderCodabar_1D = temp_ds.Relations.Add("ReaderCodabar_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Codabar_1D"].Columns["ProductName"]);

      // The Codabar_1D element is nested under Reader.
      ReaderCodabar_1D.Nested = true;
      

      //創建Discrete2Of5_1D
      DataTable Discrete2Of5_1D = new DataTable("Discrete2Of5_1D");
      // Discrete2Of5_1D has only Enable and the two lengths, matching Discrete2Of5_2D.
      DataColumn column_Discrete2Of5_1D;

      //創建Enable欄位
      column_Discrete2Of5_1D = new DataColumn("Enable");
      column_Discrete2Of5_1D.DataType = System.Type.GetType("System.String");
      column_Discrete2Of5_1D.Unique = false;
      Discrete2Of5_1D.Columns.Add(column_Discrete2Of5_1D);

      //创建Length1列
      column_Discrete2Of5_1D = new DataColumn("Length1");
      column_Discrete2Of5_1D.DataType = System.Type.GetType("System.String");
      column_Discrete2Of5_1D.Unique = false;
      Discrete2Of5_1D.Columns.Add(column_Discrete2Of5_1D);

      //创建Length2列
      column_Discrete2Of5_1D = new DataColumn("Length2");
      column_Discrete2Of5_1D.DataType = System.Type.GetType("System.String");
      column_Discrete2Of5_1D.Unique = false;
      Discrete2Of5_1D.Columns.Add(column_Discrete2Of5_1D);

      //創建ProductName欄位 (FK)
      column_Discrete2Of5_1D = new DataColumn();

      column_Discrete2Of5_1D.ColumnName = "ProductName";
      column_Discrete2Of5_1D.DataType = System.Type.GetType("System.String");
      column_Discrete2Of5_1D.Unique = false;
      Discrete2Of5_1D.Columns.Add(column_Discrete2Of5_1D);

      //加入Discrete2Of5_1D到DataSet
      temp_ds.Tables.Add(Discrete2Of5_1D);

      //設定Discrete2Of5_1D的PK和Unique Constraint
      DataColumn[] pk_Discrete2Of5_1D = new DataColumn[1];

      pk_Discrete2Of5_1D[0] = temp_ds.Tables["Discrete2Of5_1D"].Columns["ProductName"];
      temp_ds.Tables["Discrete2Of5_1D"].Constraints.Add("PK_PRODUCT", pk_Discrete2Of5_1D[0], true);


      //Relations of Reader & Discrete2Of5_1D Table
      DataRelation ReaderDiscrete2Of5_1D = temp_ds.Relations.Add("ReaderDiscrete2Of5_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Discrete2Of5_1D"].Columns["ProductName"]);

      // The Discrete2Of5_1D element is nested under Reader.
      ReaderDiscrete2Of5_1D.Nested = true;

      //創建Interleaved2Of5_1D
      DataTable Interleaved2Of5_1D = new DataTable("Interleaved2Of5_1D");
      // Interleaved2Of5_1D has Enable, the lengths, the two check-digit columns and
      // ConvertToEan13. The 2D twin adds a SecurityLevel column that is absent here.
      DataColumn column_Interleaved2Of5_1D;

      //創建Enable欄位
      column_Interleaved2Of5_1D = new DataColumn("Enable");
      column_Interleaved2Of5_1D.DataType = System.Type.GetType("System.String");
      column_Interleaved2Of5_1D.Unique = false;
      Interleaved2Of5_1D.Columns.Add(column_Interleaved2Of5_1D);

      //创建Length1列
      column_Interleaved2Of5_1D = new DataColumn("Length1");
      column_Interleaved2Of5_1D.DataType = System.Type.GetType("System.String");
      column_Interleaved2Of5_1D.Unique = false;
      Interleaved2Of5_1D.Columns.Add(column_Interleaved2Of5_1D);

      //创建Length2列
      column_Interleaved2Of5_1D = new DataColumn("Length2");
      column_Interleaved2Of5_1D.DataType = System.Type.GetType("System.String");
      column_Interleaved2Of5_1D.Unique = false;
      Interleaved2Of5_1D.Columns.Add(column_Interleaved2Of5_1D);

      //创建CheckDigitVerification列
      column_Interleaved2Of5_1D = new DataColumn("CheckDigitVerification");
      column_Interleaved2Of5_1D.DataType = System.Type.GetType("System.String");
      column_Interleaved2Of5_1D.Unique = false;
      Interleaved2Of5_1D.Columns.Add(column_Interleaved2Of5_1D);

      //创建TransmitCheckDigit列
      column_Interleaved2Of5_1D = new DataColumn("TransmitCheckDigit");
      column_Interleaved2Of5_1D.DataType = System.Type.GetType("System.String");
      column_Interleaved2Of5_1D.Unique = false;
      Interleaved2Of5_1D.Columns.Add(column_Interleaved2Of5_1D);

      //创建ConvertToEan13列
      column_Interleaved2Of5_1D = new DataColumn("ConvertToEan13");
      column_Interleaved2Of5_1D.DataType = System.Type.GetType("System.String");
      column_Interleaved2Of5_1D.Unique = false;
      Interleaved2Of5_1D.Columns.Add(column_Interleaved2Of5_1D);

      //創建ProductName欄位 (FK)
      column_Interleaved2Of5_1D = new DataColumn();

      column_Interleaved2Of5_1D.ColumnName = "ProductName";
      column_Interleaved2Of5_1D.DataType = System.Type.GetType("System.String");
      column_Interleaved2Of5_1D.Unique = false;
      Interleaved2Of5_1D.Columns.Add(column_Interleaved2Of5_1D);

      //加入Interleaved2Of5_1D到DataSet
      temp_ds.Tables.Add(Interleaved2Of5_1D);

      //設定Interleaved2Of5_1D的PK和Unique Constraint
      DataColumn[] pk_Interleaved2Of5_1D = new DataColumn[1];

      pk_Interleaved2Of5_1D[0] = temp_ds.Tables["Interleaved2Of5_1D"].Columns["ProductName"];
      // Primary key on ProductName, one row per product.
      temp_ds.Tables["Interleaved2Of5_1D"].Constraints.Add("PK_PRODUCT", pk_Interleaved2Of5_1D[0], true);


      //Relations of Reader & Interleaved2Of5_1D Table
      DataRelation ReaderInterleaved2Of5_1D = temp_ds.Relations.Add("ReaderInterleaved2Of5_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Interleaved2Of5_1D"].Columns["ProductName"]);

      // The Interleaved2Of5_1D element is nested under Reader.
      ReaderInterleaved2Of5_1D.Nested = true;

      //創建Msi_1D
      DataTable Msi_1D = new DataTable("Msi_1D");
      // Msi_1D adds CheckDigitAlgorithm to the usual Enable, length and check-digit columns. All
      // of them are text, so an algorithm choice is stored as whatever string the writer puts in.
      DataColumn column_Msi_1D;

      //創建Enable欄位
      column_Msi_1D = new DataColumn("Enable");
      column_Msi_1D.DataType = System.Type.GetType("System.String");
      column_Msi_1D.Unique = false;
      Msi_1D.Columns.Add(column_Msi_1D);

      //创建Length1列
      column_Msi_1D = new DataColumn("Length1");
      column_Msi_1D.DataType = System.Type.GetType("System.String");
      column_Msi_1D.Unique = false;
      Msi_1D.Columns.Add(column_Msi_1D);

      //创建Length2列
      column_Msi_1D = new DataColumn("Length2");
      column_Msi_1D.DataType = System.Type.GetType("System.String");
      column_Msi_1D.Unique = false;
      Msi_1D.Columns.Add(column_Msi_1D);

      //创建CheckDigitVerification列
      column_Msi_1D = new DataColumn("CheckDigitVerification");
      column_Msi_1D.DataType = System.Type.GetType("System.String");
      column_Msi_1D.Unique = false;
      Msi_1D.Columns.Add(column_Msi_1D);

      //创建TransmitCheckDigit列
      column_Msi_1D = new DataColumn("TransmitCheckDigit");
      column_Msi_1D.DataType = System.Type.GetType("System.String");
      column_Msi_1D.Unique = false;
      Msi_1D.Columns.Add(column_Msi_1D);

      //创建CheckDigitAlgorithm列
      column_Msi_1D = new DataColumn("CheckDigitAlgorithm");
      column_Msi_1D.DataType = System.Type.GetType("System.String");
      column_Msi_1D.Unique = false;
      Msi_1D.Columns.Add(column_Msi_1D);

      //創建ProductName欄位 (FK)
      column_Msi_1D = new DataColumn();

      column_Msi_1D.ColumnName = "ProductName";
      column_Msi_1D.DataType = System.Type.GetType("System.String");
      column_Msi_1D.Unique = false;
      Msi_1D.Columns.Add(column_Msi_1D);

      //加入Msi_1D到DataSet
      temp_ds.Tables.Add(Msi_1D);

      //設定Msi_1D的PK和Unique Constraint
      DataColumn[] pk_Msi_1D = new DataColumn[1];

      pk_Msi_1D[0] = temp_ds.Tables["Msi_1D"].Columns["ProductName"];
      // One Msi_1D row per product.
      temp_ds.Tables["Msi_1D"].Constraints.Add("PK_PRODUCT", pk_Msi_1D[0], true);


      //Relations of Reader & Msi_1D Table
      DataRelation ReaderMsi_1D = temp_ds.Relations.Add("ReaderMsi_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Msi_1D"].Columns["ProductName"]);

      // The Msi_1D element is nested under Reader.
      ReaderMsi_1D.Nested = true;

      //創建Chinese2of5_1D
      DataTable Chinese2of5_1D = new DataTable("Chinese2of5_1D");
      // Chinese2of5_1D has a single Enable column. The table name uses a lower-case "of", unlike
      // Discrete2Of5 and Interleaved2Of5, and table lookups by name must use this spelling.
      DataColumn column_Chinese2of5_1D;

      //創建Enable欄位
      column_Chinese2of5_1D = new DataColumn("Enable");
      column_Chinese2of5_1D.DataType = System.Type.GetType("System.String");
      column_Chinese2of5_1D.Unique = false;
      Chinese2of5_1D.Columns.Add(column_Chinese2of5_1D);

      //創建ProductName欄位 (FK)
      column_Chinese2of5_1D = new DataColumn();

      column_Chinese2of5_1D.ColumnName = "ProductName";
      column_Chinese2of5_1D.DataType = System.Type.GetType("System.String");
      column_Chinese2of5_1D.Unique = false;
      Chinese2of5_1D.Columns.Add(column_Chinese2of5_1D);

      //加入Chinese2of5_1D到DataSet
      temp_ds.Tables.Add(Chinese2of5_1D);

      //設定Chinese2of5_1D的PK和Unique Constraint
      DataColumn[] pk_Chinese2of5_1D = new DataColumn[1];

      pk_Chinese2of5_1D[0] = temp_ds.Tables["Chinese2of5_1D"].Columns["ProductName"];
      temp_ds.Tables["Chinese2of5_1D"].Constraints.Add("PK_PRODUCT", pk_Chinese2of5_1D[0], true);


      //Relations of Reader & Chinese2of5_1D Table
      DataRelation ReaderChinese2of5_1D = temp_ds.Relations.Add("ReaderChinese2of5_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Chinese2of5_1D"].Columns["ProductName"]);

      // The Chinese2of5_1D element is nested under Reader.
      ReaderChinese2of5_1D.Nested = true;

      //創建EAN_JAN_1D
      DataTable EAN_JAN_1D = new DataTable("EAN_JAN_1D");
      // EAN_JAN_1D holds ten text settings. It shares several column names with UPC_1D, but the
      // two tables are separate and their values are not synchronised by the schema.
      DataColumn column_EAN_JAN_1D;

      //創建EnableEAN8_JAN8欄位
      column_EAN_JAN_1D = new DataColumn("EnableEAN8_JAN8");
      column_EAN_JAN_1D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_1D.Unique = false;
      EAN_JAN_1D.Columns.Add(column_EAN_JAN_1D);

      //創建EnableEAN13_JAN13欄位
      column_EAN_JAN_1D = new DataColumn("EnableEAN13_JAN13");
      column_EAN_JAN_1D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_1D.Unique = false;
      EAN_JAN_1D.Columns.Add(column_EAN_JAN_1D);

      //创建EnableBooklandEAN列
      column_EAN_JAN_1D = new DataColumn("EnableBooklandEAN");
      column_EAN_JAN_1D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_1D.Unique = false;
      EAN_JAN_1D.Columns.Add(column_EAN_JAN_1D);

      //创建UPC_EAN_JAN_decodeSupplementals列
      column_EAN_JAN_1D = new DataColumn("UPC_EAN_JAN_decodeSupplementals");
      // The supplementals columns here are spelled with a lower-case d and s (decodeSupplementals,
      // supplementalsRedundancy), while UPC_1D and UPC_2D use upper-case. XML element names are
      // case-sensitive, so each table's element must use its own spelling.
      column_EAN_JAN_1D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_1D.Unique = false;
      EAN_JAN_1D.Columns.Add(column_EAN_JAN_1D);

      //创建UPC_EAN_JAN_supplementalsRedundancy列
      column_EAN_JAN_1D = new DataColumn("UPC_EAN_JAN_supplementalsRedundancy");
      column_EAN_JAN_1D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_1D.Unique = false;
      EAN_JAN_1D.Columns.Add(column_EAN_JAN_1D);

      //创建EAN8_JAN8_Extend列
      column_EAN_JAN_1D = new DataColumn("EAN8_JAN8_Extend");
      column_EAN_JAN_1D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_1D.Unique = false;
      EAN_JAN_1D.Columns.Add(column_EAN_JAN_1D);

      //创建UccCouponExtendedCode列
      column_EAN_JAN_1D = new DataColumn("UccCouponExtendedCode");
      column_EAN_JAN_1D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_1D.Unique = false;
      EAN_JAN_1D.Columns.Add(column_EAN_JAN_1D);

      //创建UpcEanSecurityLevel列
      column_EAN_JAN_1D = new DataColumn("UpcEanSecurityLevel");
      // UpcEanSecurityLevel appears in this table and in UPC_1D, but not in EAN_JAN_2D or UPC_2D.
      // The 1D and 2D EAN tables therefore differ in their columns.
      column_EAN_JAN_1D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_1D.Unique = false;
      EAN_JAN_1D.Columns.Add(column_EAN_JAN_1D);

      //创建BooklandIsbnFormat列
      column_EAN_JAN_1D = new DataColumn("BooklandIsbnFormat");
      column_EAN_JAN_1D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_1D.Unique = false;
      EAN_JAN_1D.Columns.Add(column_EAN_JAN_1D);

      //创建TransmitEAN13CheckDigit列
      column_EAN_JAN_1D = new DataColumn("TransmitEAN13CheckDigit");
      column_EAN_JAN_1D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_1D.Unique = false;
      EAN_JAN_1D.Columns.Add(column_EAN_JAN_1D);

      //創建ProductName欄位 (FK)
      column_EAN_JAN_1D = new DataColumn();

      column_EAN_JAN_1D.ColumnName = "ProductName";
      column_EAN_JAN_1D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_1D.Unique = false;
      EAN_JAN_1D.Columns.Add(column_EAN_JAN_1D);

      //加入EAN_JAN_1D到DataSet
      temp_ds.Tables.Add(EAN_JAN_1D);

      //設定EAN_JAN_1D的PK和Unique Constraint
      DataColumn[] pk_EAN_JAN_1D = new DataColumn[1];

      pk_EAN_JAN_1D[0] = temp_ds.Tables["EAN_JAN_1D"].Columns["ProductName"];
      // The primary key gives one EAN_JAN_1D row per product.
      temp_ds.Tables["EAN_JAN_1D"].Constraints.Add("PK_PRODUCT", pk_EAN_JAN_1D[0], true);


      //Relations of Reader & EAN_JAN_1D Table
      DataRelation ReaderEAN_JAN_1D = temp_ds.Relations.Add("ReaderEAN_JAN_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["EAN_JAN_1D"].Columns["ProductName"]);

      // The EAN_JAN_1D element is nested under Reader.
      ReaderEAN_JAN_1D.Nested = true;

      //創建MiscellaneousOption_1D
      DataTable MiscellaneousOption_1D = new DataTable("MiscellaneousOption_1D");
      // MiscellaneousOption_1D has six value columns: TransmitCodeIdChar, PrefixValue,
      // SuffixValue1, SuffixValue2, ScanDataFormat and SendNoReadMessage. Its 2D twin keeps only
      // TransmitCodeIdChar and SendNoReadMessage.
      DataColumn column_MiscellaneousOption_1D;

      //創建TransmitCodeIdChar欄位
      column_MiscellaneousOption_1D = new DataColumn("TransmitCodeIdChar");
      column_MiscellaneousOption_1D.DataType = System.Type.GetType("System.String");
      column_MiscellaneousOption_1D.Unique = false;
      MiscellaneousOption_1D.Columns.Add(column_MiscellaneousOption_1D);

      //创建PrefixValue列
      column_MiscellaneousOption_1D = new DataColumn("PrefixValue");
      column_MiscellaneousOption_1D.DataType = System.Type.GetType("System.String");
      column_MiscellaneousOption_1D.Unique = false;
      MiscellaneousOption_1D.Columns.Add(column_MiscellaneousOption_1D);

      //创建SuffixValue1列
      column_MiscellaneousOption_1D = new DataColumn("SuffixValue1");
      // SuffixValue1 and SuffixValue2 are separate nullable text columns; either may be set
      // without the other.
      column_MiscellaneousOption_1D.DataType = System.Type.GetType("System.String");
      column_MiscellaneousOption_1D.Unique = false;
      MiscellaneousOption_1D.Columns.Add(column_MiscellaneousOption_1D);

      //创建SuffixValue2列
      column_MiscellaneousOption_1D = new DataColumn("SuffixValue2");
      column_MiscellaneousOption_1D.DataType = System.Type.GetType("System.String");
      column_MiscellaneousOption_1D.Unique = false;
      MiscellaneousOption_1D.Columns.Add(column_MiscellaneousOption_1D);

      // ScanDataFormat is unconstrained text like the other columns in this table.
      column_MiscellaneousOption_1D = new DataColumn("ScanDataFormat");
      column_MiscellaneousOption_1D.DataType = System.Type.GetType("System.String");
      column_MiscellaneousOption_1D.Unique = false;
      MiscellaneousOption_1D.Columns.Add(column_MiscellaneousOption_1D);

      // SendNoReadMessage is one of the two columns this table shares by name with
      // MiscellaneousOption_2D.
      column_MiscellaneousOption_1D = new DataColumn("SendNoReadMessage");
      column_MiscellaneousOption_1D.DataType = System.Type.GetType("System.String");
      column_MiscellaneousOption_1D.Unique = false;
      MiscellaneousOption_1D.Columns.Add(column_MiscellaneousOption_1D);

      //創建ProductName欄位 (FK)
      column_MiscellaneousOption_1D = new DataColumn();

      column_MiscellaneousOption_1D.ColumnName = "ProductName";
      column_MiscellaneousOption_1D.DataType = System.Type.GetType("System.String");
      column_MiscellaneousOption_1D.Unique = false;
      MiscellaneousOption_1D.Columns.Add(column_MiscellaneousOption_1D);

      //加入MiscellaneousOption_1D到DataSet
      temp_ds.Tables.Add(MiscellaneousOption_1D);

      //設定MiscellaneousOption_1D的PK和Unique Constraint
      DataColumn[] pk_MiscellaneousOption_1D = new DataColumn[1];

      pk_MiscellaneousOption_1D[0] = temp_ds.Tables["MiscellaneousOption_1D"].Columns["ProductName"];
      // One MiscellaneousOption_1D row per product.
      temp_ds.Tables["MiscellaneousOption_1D"].Constraints.Add("PK_PRODUCT", pk_MiscellaneousOption_1D[0], true);


      //Relations of Reader & MiscellaneousOption_1D Table
      DataRelation ReaderMiscellaneousOption_1D = temp_ds.Relations.Add("ReaderMiscellaneousOption_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["MiscellaneousOption_1D"].Columns["ProductName"]);

      // The MiscellaneousOption_1D element is nested under Reader.
      ReaderMiscellaneousOption_1D.Nested = true;

      //創建RSS_1D
      DataTable RSS_1D = new DataTable("RSS_1D");
      // RSS_1D has Rss14, RssUmited, RssExpanded and ConvertToUPC_EAN. RSS_2D repeats the same
      // four names, and element names must match these spellings exactly.
      DataColumn column_RSS_1D;

      //創建Rss14欄位
      column_RSS_1D = new DataColumn("Rss14");
      column_RSS_1D.DataType = System.Type.GetType("System.String");
      column_RSS_1D.Unique = false;
      RSS_1D.Columns.Add(column_RSS_1D);

      //创建RssUmited列
      column_RSS_1D = new DataColumn("RssUmited");
      column_RSS_1D.DataType = System.Type.GetType("System.String");
      column_RSS_1D.Unique = false;
      RSS_1D.Columns.Add(column_RSS_1D);

      //创建RssExpanded列
      column_RSS_1D = new DataColumn("RssExpanded");
      column_RSS_1D.DataType = System.Type.GetType("System.String");
      column_RSS_1D.Unique = false;
      RSS_1D.Columns.Add(column_RSS_1D);

      //创建ConvertToUPC_EAN列
      column_RSS_1D = new DataColumn("ConvertToUPC_EAN");
      column_RSS_1D.DataType = System.Type.GetType("System.String");
      column_RSS_1D.Unique = false;
      RSS_1D.Columns.Add(column_RSS_1D);

      //創建ProductName欄位 (FK)
      column_RSS_1D = new DataColumn();

      column_RSS_1D.ColumnName = "ProductName";
      column_RSS_1D.DataType = System.Type.GetType("System.String");
      column_RSS_1D.Unique = false;
      RSS_1D.Columns.Add(column_RSS_1D);

      //加入RSS_1D到DataSet
      temp_ds.Tables.Add(RSS_1D);

      //設定RSS_1D的PK和Unique Constraint
      DataColumn[] pk_RSS_1D = new DataColumn[1];

      pk_RSS_1D[0] = temp_ds.Tables["RSS_1D"].Columns["ProductName"];
      // The primary key limits RSS_1D to one row per product.
      temp_ds.Tables["RSS_1D"].Constraints.Add("PK_PRODUCT", pk_RSS_1D[0], true);


      //Relations of Reader & RSS_1D Table
      DataRelation ReaderRSS_1D = temp_ds.Relations.Add("ReaderRSS_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["RSS_1D"].Columns["ProductName"]);

      // The RSS_1D element is nested under Reader.
      ReaderRSS_1D.Nested = true;

      //創建UPC_1D
      DataTable UPC_1D = new DataTable("UPC_1D");
      // UPC_1D is the widest 1D table, with 17 value columns. It includes LinearDecode and
      // UpcEanSecurityLevel, which UPC_2D does not have.
      DataColumn column_UPC_1D;

      //創建EnableUPC_A欄位
      column_UPC_1D = new DataColumn("EnableUPC_A");
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //創建EnableUPC_E欄位
      column_UPC_1D = new DataColumn("EnableUPC_E");
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //创建EnableUPC_E1列
      column_UPC_1D = new DataColumn("EnableUPC_E1");
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //创建UPC_EAN_JAN_DecodeSupplementals列
      column_UPC_1D = new DataColumn("UPC_EAN_JAN_DecodeSupplementals");
      // UPC_EAN_JAN_DecodeSupplementals uses an upper-case D here, differing in case from the
      // matching column in the EAN_JAN tables.
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //创建UPC_EAN_JAN_SupplementalsRedundancy列
      column_UPC_1D = new DataColumn("UPC_EAN_JAN_SupplementalsRedundancy");
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //创建TransmitUPC_AcheckDigit列
      column_UPC_1D = new DataColumn("TransmitUPC_AcheckDigit");
      // The three TransmitUPC check-digit columns and the three Preamble columns each store one
      // value per UPC variant (A, E, E1) as separate text fields.
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //创建TransmitUPC_EcheckDigit列
      column_UPC_1D = new DataColumn("TransmitUPC_EcheckDigit");
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //创建TransmitUPC_E1checkDigit列
      column_UPC_1D = new DataColumn("TransmitUPC_E1checkDigit");
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //创建PreambleUPC_A列
      column_UPC_1D = new DataColumn("PreambleUPC_A");
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //创建PreambleUPC_E列
      column_UPC_1D = new DataColumn("PreambleUPC_E");
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //创建PreambleUPC_E1列
      column_UPC_1D = new DataColumn("PreambleUPC_E1");
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //创建ConvertUPC_EtoA列
      column_UPC_1D = new DataColumn("ConvertUPC_EtoA");
      // ConvertUPC_EtoA and ConvertUPC_E1ToA are independent text columns; no ordering or
      // dependency between them is enforced.
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //创建ConvertUPC_E1ToA列
      column_UPC_1D = new DataColumn("ConvertUPC_E1ToA");
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //创建UccCouponExtendedCode列
      column_UPC_1D = new DataColumn("UccCouponExtendedCode");
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //创建LinearDecode列
      column_UPC_1D = new DataColumn("LinearDecode");
      // LinearDecode exists only in UPC_1D. Code that handles UPC_1D and UPC_2D together has to
      // account for it.
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);


      // UpcEanSecurityLevel has no preceding comment but follows the same pattern: a nullable,
      // unconstrained String column.
      column_UPC_1D = new DataColumn("UpcEanSecurityLevel");
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      // ConvertUpcAToEan13 is the last UPC_1D value column and is also present in UPC_2D.
      column_UPC_1D = new DataColumn("ConvertUpcAToEan13");
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //創建ProductName欄位 (FK)
      column_UPC_1D = new DataColumn();

      column_UPC_1D.ColumnName = "ProductName";
      column_UPC_1D.DataType = System.Type.GetType("System.String");
      column_UPC_1D.Unique = false;
      UPC_1D.Columns.Add(column_UPC_1D);

      //加入UPC_1D到DataSet
      temp_ds.Tables.Add(UPC_1D);

      //設定UPC_1D的PK和Unique Constraint
      DataColumn[] pk_UPC_1D = new DataColumn[1];

      pk_UPC_1D[0] = temp_ds.Tables["UPC_1D"].Columns["ProductName"];
      // One UPC_1D row per product.
      temp_ds.Tables["UPC_1D"].Constraints.Add("PK_PRODUCT", pk_UPC_1D[0], true);


      //Relations of Reader & UPC_1D Table
      DataRelation ReaderUPC_1D = temp_ds.Relations.Add("ReaderUPC_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["UPC_1D"].Columns["ProductName"]);

      // The UPC_1D element is nested under Reader.
      ReaderUPC_1D.Nested = true;

      //創建UserPreferences_1D
      DataTable UserPreferences_1D = new DataTable("UserPreferences_1D");
      // UserPreferences_1D has no 2D twin with the same columns. UserPreferences_2D shares only
      // TimeoutBetweenSameSymbol and TriggerMode with it.
      DataColumn column_UserPreferences_1D;

      //創建LaserOnTime欄位
      column_UserPreferences_1D = new DataColumn("LaserOnTime");
      column_UserPreferences_1D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_1D.Unique = false;
      UserPreferences_1D.Columns.Add(column_UserPreferences_1D);

      //创建ScanAngle_SE955列
      column_UserPreferences_1D = new DataColumn("ScanAngle_SE955");
      // ScanAngle_SE955 and ScanAngle_SE965 are two parallel columns kept side by side. Each
      // product row can hold a value for both.
      column_UserPreferences_1D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_1D.Unique = false;
      UserPreferences_1D.Columns.Add(column_UserPreferences_1D);

      //创建ScanAngle_SE965列
      column_UserPreferences_1D = new DataColumn("ScanAngle_SE965");
      column_UserPreferences_1D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_1D.Unique = false;
      UserPreferences_1D.Columns.Add(column_UserPreferences_1D);

      //创建TimeoutBetweenSameSymbol列
      column_UserPreferences_1D = new DataColumn("TimeoutBetweenSameSymbol");
      // TimeoutBetweenSameSymbol is text; no unit or range is checked by the schema.
      column_UserPreferences_1D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_1D.Unique = false;
      UserPreferences_1D.Columns.Add(column_UserPreferences_1D);

      //创建LinearCodeTypeSecurityLevels列
      column_UserPreferences_1D = new DataColumn("LinearCodeTypeSecurityLevels");
      column_UserPreferences_1D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_1D.Unique = false;
      UserPreferences_1D.Columns.Add(column_UserPreferences_1D);

      //创建BidirectionalRedundancy列
      column_UserPreferences_1D = new DataColumn("BidirectionalRedundancy");
      column_UserPreferences_1D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_1D.Unique = false;
      UserPreferences_1D.Columns.Add(column_UserPreferences_1D);

      // TriggerMode is added without a preceding comment. It is the last value column before
      // ProductName.
      column_UserPreferences_1D = new DataColumn("TriggerMode");
      column_UserPreferences_1D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_1D.Unique = false;
      UserPreferences_1D.Columns.Add(column_UserPreferences_1D);
      //創建ProductName欄位 (FK)
      column_UserPreferences_1D = new DataColumn();

      column_UserPreferences_1D.ColumnName = "ProductName";
      column_UserPreferences_1D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_1D.Unique = false;
      UserPreferences_1D.Columns.Add(column_UserPreferences_1D);

      //加入UserPreferences_1D到DataSet
      temp_ds.Tables.Add(UserPreferences_1D);

      //設定UserPreferences_1D的PK和Unique Constraint
      DataColumn[] pk_UserPreferences_1D = new DataColumn[1];

      pk_UserPreferences_1D[0] = temp_ds.Tables["UserPreferences_1D"].Columns["ProductName"];
      // The primary key gives one UserPreferences_1D row per product.
      temp_ds.Tables["UserPreferences_1D"].Constraints.Add("PK_PRODUCT", pk_UserPreferences_1D[0], true);


      //Relations of Reader & UserPreferences_1D Table
      DataRelation ReaderUserPreferences_1D = temp_ds.Relations.Add("ReaderUserPreferences_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["UserPreferences_1D"].Columns["ProductName"]);

      // The UserPreferences_1D element is nested under Reader.
      ReaderUserPreferences_1D.Nested = true;

      //創建AimMode_1D
      DataTable AimMode_1D = new DataTable("AimMode_1D");
      // AimMode_1D pairs AimMode with AimingTimeout, whereas AimMode_2D pairs AimMode with
      // AimingDuration. The two tables share only the AimMode column name.
      DataColumn column_AimMode_1D;

      //創建AimMode欄位
      column_AimMode_1D = new DataColumn("AimMode");
      column_AimMode_1D.DataType = System.Type.GetType("System.String");
      column_AimMode_1D.Unique = false;
      AimMode_1D.Columns.Add(column_AimMode_1D);

      //创建AimingTimeout列
      column_AimMode_1D = new DataColumn("AimingTimeout");
      column_AimMode_1D.DataType = System.Type.GetType("System.String");
      column_AimMode_1D.Unique = false;
      AimMode_1D.Columns.Add(column_AimMode_1D);

      //創建ProductName欄位 (FK)
      column_AimMode_1D = new DataColumn();

      column_AimMode_1D.ColumnName = "ProductName";
      column_AimMode_1D.DataType = System.Type.GetType("System.String");
      column_AimMode_1D.Unique = false;
      AimMode_1D.Columns.Add(column_AimMode_1D);

      //加入AimMode_1D到DataSet
      temp_ds.Tables.Add(AimMode_1D);

      //設定AimMode_1D的PK和Unique Constraint
      DataColumn[] pk_AimMode_1D = new DataColumn[1];

      pk_AimMode_1D[0] = temp_ds.Tables["AimMode_1D"].Columns["ProductName"];
      temp_ds.Tables["AimMode_1D"].Constraints.Add("PK_PRODUCT", pk_AimMode_1D[0], true);


      //Relations of Reader & AimMode_1D Table
      DataRelation ReaderAimMode_1D = temp_ds.Relations.Add("ReaderAimMode_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["AimMode_1D"].Columns["ProductName"]);

      // The AimMode_1D element is nested under Reader.
      ReaderAimMode_1D.Nested = true;

      //創建AdaptiveScanning_1D
      DataTable AdaptiveScanning_1D = new DataTable("AdaptiveScanning_1D");
      // AdaptiveScanning_1D holds one Enable column and has no 2D counterpart.
      DataColumn column_AdaptiveScanning_1D;

      //創建Enable欄位
      column_AdaptiveScanning_1D = new DataColumn("Enable");
      column_AdaptiveScanning_1D.DataType = System.Type.GetType("System.String");
      column_AdaptiveScanning_1D.Unique = false;
      AdaptiveScanning_1D.Columns.Add(column_AdaptiveScanning_1D);

      //創建ProductName欄位 (FK)
      column_AdaptiveScanning_1D = new DataColumn();

      column_AdaptiveScanning_1D.ColumnName = "ProductName";
      column_AdaptiveScanning_1D.DataType = System.Type.GetType("System.String");
      column_AdaptiveScanning_1D.Unique = false;
      AdaptiveScanning_1D.Columns.Add(column_AdaptiveScanning_1D);

      //加入AdaptiveScanning_1D到DataSet
      temp_ds.Tables.Add(AdaptiveScanning_1D);

      //設定AdaptiveScanning_1D的PK和Unique Constraint
      DataColumn[] pk_AdaptiveScanning_1D = new DataColumn[1];

      pk_AdaptiveScanning_1D[0] = temp_ds.Tables["AdaptiveScanning_1D"].Columns["ProductName"];
      temp_ds.Tables["AdaptiveScanning_1D"].Constraints.Add("PK_PRODUCT", pk_AdaptiveScanning_1D[0], true);


      //Relations of Reader & AdaptiveScanning_1D Table
      DataRelation ReaderAdaptiveScanning_1D = temp_ds.Relations.Add("ReaderAdaptiveScanning_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["AdaptiveScanning_1D"].Columns["ProductName"]);

      // The AdaptiveScanning_1D element is nested under Reader.
      ReaderAdaptiveScanning_1D.Nested = true;

      //創建QuietZone_1D
      DataTable QuietZone_1D = new DataTable("QuietZone_1D");
      // QuietZone_1D holds a QuietZoneLevel and four reduced-quiet-zone columns, one each for UPC,
      // Code128, Code39 and I2Of5. It has no 2D counterpart.
      DataColumn column_QuietZone_1D;

      //創建QuietZoneLevel欄位
      column_QuietZone_1D = new DataColumn("QuietZoneLevel");
      column_QuietZone_1D.DataType = System.Type.GetType("System.String");
      column_QuietZone_1D.Unique = false;
      QuietZone_1D.Columns.Add(column_QuietZone_1D);

      //創建UPCReducedQuietZone欄位
      column_QuietZone_1D = new DataColumn("UPCReducedQuietZone");
      column_QuietZone_1D.DataType = System.Type.GetType("System.String");
      column_QuietZone_1D.Unique = false;
      QuietZone_1D.Columns.Add(column_QuietZone_1D);

      //創建Code128ReducedQuietZone欄位
      column_QuietZone_1D = new DataColumn("Code128ReducedQuietZone");
      column_QuietZone_1D.DataType = System.Type.GetType("System.String");
      column_QuietZone_1D.Unique = false;
      QuietZone_1D.Columns.Add(column_QuietZone_1D);

      //創建Code39ReducedQuietZone欄位
      column_QuietZone_1D = new DataColumn("Code39ReducedQuietZone");
      column_QuietZone_1D.DataType = System.Type.GetType("System.String");
      column_QuietZone_1D.Unique = false;
      QuietZone_1D.Columns.Add(column_QuietZone_1D);

      //創建I2Of5ReducedQuietZone欄位
      column_QuietZone_1D = new DataColumn("I2Of5ReducedQuietZone");
      column_QuietZone_1D.DataType = System.Type.GetType("System.String");
      column_QuietZone_1D.Unique = false;
      QuietZone_1D.Columns.Add(column_QuietZone_1D);

      //創建ProductName欄位 (FK)
      column_QuietZone_1D = new DataColumn();

      column_QuietZone_1D.ColumnName = "ProductName";
      column_QuietZone_1D.DataType = System.Type.GetType("System.String");
      column_QuietZone_1D.Unique = false;
      QuietZone_1D.Columns.Add(column_QuietZone_1D);

      //加入QuietZone_1D到DataSet
      temp_ds.Tables.Add(QuietZone_1D);

      //設定QuietZone_1D的PK和Unique Constraint
      DataColumn[] pk_QuietZone_1D = new DataColumn[1];

      pk_QuietZone_1D[0] = temp_ds.Tables["QuietZone_1D"].Columns["ProductName"];
      // One QuietZone_1D row per product.
      temp_ds.Tables["QuietZone_1D"].Constraints.Add("PK_PRODUCT", pk_QuietZone_1D[0], true);


      //Relations of Reader & QuietZone_1D Table
      DataRelation ReaderQuietZone_1D = temp_ds.Relations.Add("ReaderQuietZone_1D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["QuietZone_1D"].Columns["ProductName"]);

      // The QuietZone_1D element is nested under Reader; it is the last 1D table added.
      ReaderQuietZone_1D.Nested = true;

      //創建Code11_2D
      DataTable Code11_2D = new DataTable("Code11_2D");
      // Code11_2D starts the 2D series and has the same five value columns as Code11_1D. Its rows
      // are kept in a separate table from the 1D rows.
      DataColumn column_Code11_2D;

      //創建Enable欄位
      column_Code11_2D = new DataColumn("Enable");
      column_Code11_2D.DataType = System.Type.GetType("System.String");
      column_Code11_2D.Unique = false;
      Code11_2D.Columns.Add(column_Code11_2D);

      //创建CheckDigitVerification列
      column_Code11_2D = new DataColumn("CheckDigitVerification");
      column_Code11_2D.DataType = System.Type.GetType("System.String");
      column_Code11_2D.Unique = false;
      Code11_2D.Columns.Add(column_Code11_2D);

      //创建TransmitCheckDigit列
      column_Code11_2D = new DataColumn("TransmitCheckDigit");
      column_Code11_2D.DataType = System.Type.GetType("System.String");
      column_Code11_2D.Unique = false;
      Code11_2D.Columns.Add(column_Code11_2D);

      //创建Length1列
      column_Code11_2D = new DataColumn("Length1");
      column_Code11_2D.DataType = System.Type.GetType("System.String");
      column_Code11_2D.Unique = false;
      Code11_2D.Columns.Add(column_Code11_2D);

      //创建Length2列
      column_Code11_2D = new DataColumn("Length2");
      column_Code11_2D.DataType = System.Type.GetType("System.String");
      column_Code11_2D.Unique = false;
      Code11_2D.Columns.Add(column_Code11_2D);

      //創建ProductName欄位 (FK)
      column_Code11_2D = new DataColumn();

      column_Code11_2D.ColumnName = "ProductName";
      column_Code11_2D.DataType = System.Type.GetType("System.String");
      column_Code11_2D.Unique = false;
      Code11_2D.Columns.Add(column_Code11_2D);

      //加入Code11_2D到DataSet
      temp_ds.Tables.Add(Code11_2D);

      //設定Code11_2D的PK和Unique Constraint
      DataColumn[] pk_Code11_2D = new DataColumn[1];

      pk_Code11_2D[0] = temp_ds.Tables["Code11_2D"].Columns["ProductName"];
      temp_ds.Tables["Code11_2D"].Constraints.Add("PK_PRODUCT", pk_Code11_2D[0], true);


      //Relations of Reader & Code11_2D Table
      DataRelation ReaderCode11_2D = temp_ds.Relations.Add("ReaderCode11_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Code11_2D"].Columns["ProductName"]);

      // The Code11_2D element is nested under Reader, alongside its 1D twin.
      ReaderCode11_2D.Nested = true;

      //創建Code39_2D
      DataTable Code39_2D = new DataTable("Code39_2D");
      // Code39_2D repeats Code39_1D's eight value columns exactly.
      DataColumn column_Code39_2D;

      //創建Enable欄位
      column_Code39_2D = new DataColumn("Enable");
      column_Code39_2D.DataType = System.Type.GetType("System.String");
      column_Code39_2D.Unique = false;
      Code39_2D.Columns.Add(column_Code39_2D);

      //创建Trioptic列
      column_Code39_2D = new DataColumn("Trioptic");
      column_Code39_2D.DataType = System.Type.GetType("System.String");
      column_Code39_2D.Unique = false;
      Code39_2D.Columns.Add(column_Code39_2D);

      //创建Code39ToCode32列
      column_Code39_2D = new DataColumn("Code39ToCode32");
      column_Code39_2D.DataType = System.Type.GetType("System.String");
      column_Code39_2D.Unique = false;
      Code39_2D.Columns.Add(column_Code39_2D);

      //创建Code32Prefix列
      column_Code39_2D = new DataColumn("Code32Prefix");
      column_Code39_2D.DataType = System.Type.GetType("System.String");
      column_Code39_2D.Unique = false;
      Code39_2D.Columns.Add(column_Code39_2D);

      //创建CheckDigitVerification列
      column_Code39_2D = new DataColumn("CheckDigitVerification");
      column_Code39_2D.DataType = System.Type.GetType("System.String");
      column_Code39_2D.Unique = false;
      Code39_2D.Columns.Add(column_Code39_2D);

      //创建TransmitCheckDigit列
      column_Code39_2D = new DataColumn("TransmitCheckDigit");
      column_Code39_2D.DataType = System.Type.GetType("System.String");
      column_Code39_2D.Unique = false;
      Code39_2D.Columns.Add(column_Code39_2D);

      //创建FullASCII列
      column_Code39_2D = new DataColumn("FullASCII");
      column_Code39_2D.DataType = System.Type.GetType("System.String");
      column_Code39_2D.Unique = false;
      Code39_2D.Columns.Add(column_Code39_2D);

      //创建Length1列
      column_Code39_2D = new DataColumn("Length1");
      column_Code39_2D.DataType = System.Type.GetType("System.String");
      column_Code39_2D.Unique = false;
      Code39_2D.Columns.Add(column_Code39_2D);

      //创建Length2列
      column_Code39_2D = new DataColumn("Length2");
      column_Code39_2D.DataType = System.Type.GetType("System.String");
      column_Code39_2D.Unique = false;
      Code39_2D.Columns.Add(column_Code39_2D);

      //創建ProductName欄位 (FK)
      column_Code39_2D = new DataColumn();

      column_Code39_2D.ColumnName = "ProductName";
      column_Code39_2D.DataType = System.Type.GetType("System.String");
      column_Code39_2D.Unique = false;
      Code39_2D.Columns.Add(column_Code39_2D);

      //加入Code39_2D到DataSet
      temp_ds.Tables.Add(Code39_2D);

      //設定Code39_2D的PK和Unique Constraint
      DataColumn[] pk_Code39_2D = new DataColumn[1];

      pk_Code39_2D[0] = temp_ds.Tables["Code39_2D"].Columns["ProductName"];
      temp_ds.Tables["Code39_2D"].Constraints.Add("PK_PRODUCT", pk_Code39_2D[0], true);

      //Relations of Reader & Code39_2D Table
      DataRelation ReaderCode39_2D = temp_ds.Relations.Add("ReaderCode39_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Code39_2D"].Columns["ProductName"]);

      // The Code39_2D element is nested under Reader.
      ReaderCode39_2D.Nested = true;

      //創建Code93_2D
      DataTable Code93_2D = new DataTable("Code93_2D");
      // Code93_2D matches Code93_1D: Enable plus two lengths.
      DataColumn column_Code93_2D;

      //創建Enable欄位
      column_Code93_2D = new DataColumn("Enable");
      column_Code93_2D.DataType = System.Type.GetType("System.String");
      column_Code93_2D.Unique = false;
      Code93_2D.Columns.Add(column_Code93_2D);

      //创建Length1列
      column_Code93_2D = new DataColumn("Length1");
      column_Code93_2D.DataType = System.Type.GetType("System.String");
      column_Code93_2D.Unique = false;
      Code93_2D.Columns.Add(column_Code93_2D);

      //创建Length2列
      column_Code93_2D = new DataColumn("Length2");
      column_Code93_2D.DataType = System.Type.GetType("System.String");
      column_Code93_2D.Unique = false;
      Code93_2D.Columns.Add(column_Code93_2D);

      //創建ProductName欄位 (FK)
      column_Code93_2D = new DataColumn();

      column_Code93_2D.ColumnName = "ProductName";
      column_Code93_2D.DataType = System.Type.GetType("System.String");
      column_Code93_2D.Unique = false;
      Code93_2D.Columns.Add(column_Code93_2D);

      //加入Code93_2D到DataSet
      temp_ds.Tables.Add(Code93_2D);

      //設定Code93_2D的PK和Unique Constraint
      DataColumn[] pk_Code93_2D = new DataColumn[1];

      pk_Code93_2D[0] = temp_ds.Tables["Code93_2D"].Columns["ProductName"];
      temp_ds.Tables["Code93_2D"].Constraints.Add("PK_PRODUCT", pk_Code93_2D[0], true);


      //Relations of Reader & Code93_2D Table
      DataRelation ReaderCode93_2D = temp_ds.Relations.Add("ReaderCode93_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Code93_2D"].Columns["ProductName"]);

      // The Code93_2D element is nested under Reader.
      ReaderCode93_2D.Nested = true;

      //創建Code128_2D
      DataTable Code128_2D = new DataTable("Code128_2D");
      // Code128_2D has the five Code128_1D columns plus Length1 and Length2, seven value columns
      // in all.
      DataColumn column_Code128_2D;

      //創建Enable欄位
      column_Code128_2D = new DataColumn("Enable");
      column_Code128_2D.DataType = System.Type.GetType("System.String");
      column_Code128_2D.Unique = false;
      Code128_2D.Columns.Add(column_Code128_2D);

      //创建UccEan128列
      column_Code128_2D = new DataColumn("UccEan128");
      column_Code128_2D.DataType = System.Type.GetType("System.String");
      column_Code128_2D.Unique = false;
      Code128_2D.Columns.Add(column_Code128_2D);

      //创建Isbt128列
      column_Code128_2D = new DataColumn("Isbt128");
      column_Code128_2D.DataType = System.Type.GetType("System.String");
      column_Code128_2D.Unique = false;
      Code128_2D.Columns.Add(column_Code128_2D);

      //创建EnableIsbtConcatenation列
      column_Code128_2D = new DataColumn("EnableIsbtConcatenation");
      column_Code128_2D.DataType = System.Type.GetType("System.String");
      column_Code128_2D.Unique = false;
      Code128_2D.Columns.Add(column_Code128_2D);

      //创建IsbtConcatenationRedundancy列
      column_Code128_2D = new DataColumn("IsbtConcatenationRedundancy");
      column_Code128_2D.DataType = System.Type.GetType("System.String");
      column_Code128_2D.Unique = false;
      Code128_2D.Columns.Add(column_Code128_2D);

      //创建Length1列
      column_Code128_2D = new DataColumn("Length1");
      // These two length columns exist only in the 2D Code128 table.
      column_Code128_2D.DataType = System.Type.GetType("System.String");
      column_Code128_2D.Unique = false;
      Code128_2D.Columns.Add(column_Code128_2D);

      //创建Length2列
      column_Code128_2D = new DataColumn("Length2");
      column_Code128_2D.DataType = System.Type.GetType("System.String");
      column_Code128_2D.Unique = false;
      Code128_2D.Columns.Add(column_Code128_2D);

      //創建ProductName欄位 (FK)
      column_Code128_2D = new DataColumn();

      column_Code128_2D.ColumnName = "ProductName";
      column_Code128_2D.DataType = System.Type.GetType("System.String");
      column_Code128_2D.Unique = false;
      Code128_2D.Columns.Add(column_Code128_2D);

      //加入Code128_2D到DataSet
      temp_ds.Tables.Add(Code128_2D);

      //設定Code128_2D的PK和Unique Constraint
      DataColumn[] pk_Code128_2D = new DataColumn[1];

      pk_Code128_2D[0] = temp_ds.Tables["Code128_2D"].Columns["ProductName"];
      temp_ds.Tables["Code128_2D"].Constraints.Add("PK_PRODUCT", pk_Code128_2D[0], true);


      //Relations of Reader & Code128_2D Table
      DataRelation ReaderCode128_2D = temp_ds.Relations.Add("ReaderCode128_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Code128_2D"].Columns["ProductName"]);

      // The Code128_2D element is nested under Reader.
      ReaderCode128_2D.Nested = true;

      //創建Codabar_2D
      DataTable Codabar_2D = new DataTable("Codabar_2D");
      // Codabar_2D repeats Codabar_1D's five value columns.
      DataColumn column_Codabar_2D;

      //創建Enable欄位
      column_Codabar_2D = new DataColumn("Enable");
      column_Codabar_2D.DataType = System.Type.GetType("System.String");
      column_Codabar_2D.Unique = false;
      Codabar_2D.Columns.Add(column_Codabar_2D);

      //创建Length1列
      column_Codabar_2D = new DataColumn("Length1");
      column_Codabar_2D.DataType = System.Type.GetType("System.String");
      column_Codabar_2D.Unique = false;
      Codabar_2D.Columns.Add(column_Codabar_2D);

      //创建Length2列
      column_Codabar_2D = new DataColumn("Length2");
      column_Codabar_2D.DataType = System.Type.GetType("System.String");
      column_Codabar_2D.Unique = false;
      Codabar_2D.Columns.Add(column_Codabar_2D);

      //创建ClsiEditing列
      column_Codabar_2D = new DataColumn("ClsiEditing");
      column_Codabar_2D.DataType = System.Type.GetType("System.String");
      column_Codabar_2D.Unique = false;
      Codabar_2D.Columns.Add(column_Codabar_2D);

      //创建NotisEditing列
      column_Codabar_2D = new DataColumn("NotisEditing");
      column_Codabar_2D.DataType = System.Type.GetType("System.String");
      column_Codabar_2D.Unique = false;
      Codabar_2D.Columns.Add(column_Codabar_2D);

      //創建ProductName欄位 (FK)
      column_Codabar_2D = new DataColumn();

      column_Codabar_2D.ColumnName = "ProductName";
      column_Codabar_2D.DataType = System.Type.GetType("System.String");
      column_Codabar_2D.Unique = false;
      Codabar_2D.Columns.Add(column_Codabar_2D);

      //加入Codabar_2D到DataSet
      temp_ds.Tables.Add(Codabar_2D);

      //設定Codabar_2D的PK和Unique Constraint
      DataColumn[] pk_Codabar_2D = new DataColumn[1];

      pk_Codabar_2D[0] = temp_ds.Tables["Codabar_2D"].Columns["ProductName"];
      temp_ds.Tables["Codabar_2D"].Constraints.Add("PK_PRODUCT", pk_Codabar_2D[0], true);


      //Relations of Reader & Codabar_2D Table
      DataRelation ReaderCodabar_2D = temp_ds.Relations.Add("ReaderCodabar_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Codabar_2D"].Columns["ProductName"]);

      // The Codabar_2D element is nested under Reader.
      ReaderCodabar_2D.Nested = true;

      //創建Composite_2D
      DataTable Composite_2D = new DataTable("Composite_2D");
      // Composite_2D has no 1D twin. It holds Cc_c, Cc_ab, Tlc39, UpcCompositeMode and
      // UccEAN128EmulationMode as text.
      DataColumn column_Composite_2D;

      //創建Cc_c欄位
      column_Composite_2D = new DataColumn("Cc_c");
      column_Composite_2D.DataType = System.Type.GetType("System.String");
      column_Composite_2D.Unique = false;
      Composite_2D.Columns.Add(column_Composite_2D);

      //创建Cc_ab列
      column_Composite_2D = new DataColumn("Cc_ab");
      column_Composite_2D.DataType = System.Type.GetType("System.String");
      column_Composite_2D.Unique = false;
      Composite_2D.Columns.Add(column_Composite_2D);

      //创建Tlc39列
      column_Composite_2D = new DataColumn("Tlc39");
      column_Composite_2D.DataType = System.Type.GetType("System.String");
      column_Composite_2D.Unique = false;
      Composite_2D.Columns.Add(column_Composite_2D);

      //创建UpcCompositeMode列
      column_Composite_2D = new DataColumn("UpcCompositeMode");
      column_Composite_2D.DataType = System.Type.GetType("System.String");
      column_Composite_2D.Unique = false;
      Composite_2D.Columns.Add(column_Composite_2D);

      //创建UccEAN128EmulationMode列
      column_Composite_2D = new DataColumn("UccEAN128EmulationMode");
      column_Composite_2D.DataType = System.Type.GetType("System.String");
      column_Composite_2D.Unique = false;
      Composite_2D.Columns.Add(column_Composite_2D);

      //創建ProductName欄位 (FK)
      column_Composite_2D = new DataColumn();

      column_Composite_2D.ColumnName = "ProductName";
      column_Composite_2D.DataType = System.Type.GetType("System.String");
      column_Composite_2D.Unique = false;
      Composite_2D.Columns.Add(column_Composite_2D);

      //加入Composite_2D到DataSet
      temp_ds.Tables.Add(Composite_2D);

      //設定Composite_2D的PK和Unique Constraint
      DataColumn[] pk_Composite_2D = new DataColumn[1];

      pk_Composite_2D[0] = temp_ds.Tables["Composite_2D"].Columns["ProductName"];
      temp_ds.Tables["Composite_2D"].Constraints.Add("PK_PRODUCT", pk_Composite_2D[0], true);


      //Relations of Reader & Composite_2D Table
      DataRelation ReaderComposite_2D = temp_ds.Relations.Add("ReaderComposite_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Composite_2D"].Columns["ProductName"]);

      // The Composite_2D element is nested under Reader.
      ReaderComposite_2D.Nested = true;

      //創建Discrete2Of5_2D
      DataTable Discrete2Of5_2D = new DataTable("Discrete2Of5_2D");
      // Discrete2Of5_2D matches Discrete2Of5_1D: Enable and two lengths.
      DataColumn column_Discrete2Of5_2D;

      //創建Enable欄位
      column_Discrete2Of5_2D = new DataColumn("Enable");
      column_Discrete2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Discrete2Of5_2D.Unique = false;
      Discrete2Of5_2D.Columns.Add(column_Discrete2Of5_2D);

      //创建Length1列
      column_Discrete2Of5_2D = new DataColumn("Length1");
      column_Discrete2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Discrete2Of5_2D.Unique = false;
      Discrete2Of5_2D.Columns.Add(column_Discrete2Of5_2D);

      //创建Length2列
      column_Discrete2Of5_2D = new DataColumn("Length2");
      column_Discrete2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Discrete2Of5_2D.Unique = false;
      Discrete2Of5_2D.Columns.Add(column_Discrete2Of5_2D);

      //創建ProductName欄位 (FK)
      column_Discrete2Of5_2D = new DataColumn();

      column_Discrete2Of5_2D.ColumnName = "ProductName";
      column_Discrete2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Discrete2Of5_2D.Unique = false;
      Discrete2Of5_2D.Columns.Add(column_Discrete2Of5_2D);
      
      //加入Discrete2Of5_2D到DataSet
      temp_ds.Tables.Add(Discrete2Of5_2D);

      //設定Discrete2Of5_2D的PK和Unique Constraint
      DataColumn[] pk_Discrete2Of5_2D = new DataColumn[1];

      pk_Discrete2Of5_2D[0] = temp_ds.Tables["Discrete2Of5_2D"].Columns["ProductName"];
      temp_ds.Tables["Discrete2Of5_2D"].Constraints.Add("PK_PRODUCT", pk_Discrete2Of5_2D[0], true);


      //Relations of Reader & Discrete2Of5_2D Table
      DataRelation ReaderDiscrete2Of5_2D = temp_ds.Relations.Add("ReaderDiscrete2Of5_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Discrete2Of5_2D"].Columns["ProductName"]);

      // The Discrete2Of5_2D element is nested under Reader.
      ReaderDiscrete2Of5_2D.Nested = true;

      //創建EAN_JAN_2D
      DataTable EAN_JAN_2D = new DataTable("EAN_JAN_2D");
      // EAN_JAN_2D differs from EAN_JAN_1D: it adds EnableIssnEan and omits UpcEanSecurityLevel,
      // with nine value columns against the 1D table's ten.
      DataColumn column_EAN_JAN_2D;

      //創建EnableEAN8_JAN8欄位
      column_EAN_JAN_2D = new DataColumn("EnableEAN8_JAN8");
      column_EAN_JAN_2D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_2D.Unique = false;
      EAN_JAN_2D.Columns.Add(column_EAN_JAN_2D);

      //創建EnableEAN13_JAN13欄位
      column_EAN_JAN_2D = new DataColumn("EnableEAN13_JAN13");
      column_EAN_JAN_2D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_2D.Unique = false;
      EAN_JAN_2D.Columns.Add(column_EAN_JAN_2D);

      //创建EnableBooklandEAN列
      column_EAN_JAN_2D = new DataColumn("EnableBooklandEAN");
      column_EAN_JAN_2D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_2D.Unique = false;
      EAN_JAN_2D.Columns.Add(column_EAN_JAN_2D);

      //创建UPC_EAN_JAN_decodeSupplementals列
      column_EAN_JAN_2D = new DataColumn("UPC_EAN_JAN_decodeSupplementals");
      column_EAN_JAN_2D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_2D.Unique = false;
      EAN_JAN_2D.Columns.Add(column_EAN_JAN_2D);

      //创建UPC_EAN_JAN_supplementalsRedundancy列
      column_EAN_JAN_2D = new DataColumn("UPC_EAN_JAN_supplementalsRedundancy");
      column_EAN_JAN_2D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_2D.Unique = false;
      EAN_JAN_2D.Columns.Add(column_EAN_JAN_2D);

      //创建EAN8_JAN8_Extend列
      column_EAN_JAN_2D = new DataColumn("EAN8_JAN8_Extend");
      column_EAN_JAN_2D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_2D.Unique = false;
      EAN_JAN_2D.Columns.Add(column_EAN_JAN_2D);

      //创建UccCouponExtendedCode列
      column_EAN_JAN_2D = new DataColumn("UccCouponExtendedCode");
      column_EAN_JAN_2D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_2D.Unique = false;
      EAN_JAN_2D.Columns.Add(column_EAN_JAN_2D);

      //创建BooklandIsbnFormat列
      column_EAN_JAN_2D = new DataColumn("BooklandIsbnFormat");
      column_EAN_JAN_2D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_2D.Unique = false;
      EAN_JAN_2D.Columns.Add(column_EAN_JAN_2D);

      //创建EnableIssnEan列
      column_EAN_JAN_2D = new DataColumn("EnableIssnEan");
      // EnableIssnEan appears only in this table.
      column_EAN_JAN_2D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_2D.Unique = false;
      EAN_JAN_2D.Columns.Add(column_EAN_JAN_2D);

      //创建TransmitEAN13CheckDigit列
      column_EAN_JAN_2D = new DataColumn("TransmitEAN13CheckDigit");
      column_EAN_JAN_2D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_2D.Unique = false;
      EAN_JAN_2D.Columns.Add(column_EAN_JAN_2D);

      //創建ProductName欄位 (FK)
      column_EAN_JAN_2D = new DataColumn();

      column_EAN_JAN_2D.ColumnName = "ProductName";
      column_EAN_JAN_2D.DataType = System.Type.GetType("System.String");
      column_EAN_JAN_2D.Unique = false;
      EAN_JAN_2D.Columns.Add(column_EAN_JAN_2D);

      //加入EAN_JAN_2D到DataSet
      temp_ds.Tables.Add(EAN_JAN_2D);

      //設定EAN_JAN_2D的PK和Unique Constraint
      DataColumn[] pk_EAN_JAN_2D = new DataColumn[1];

      pk_EAN_JAN_2D[0] = temp_ds.Tables["EAN_JAN_2D"].Columns["ProductName"];
      temp_ds.Tables["EAN_JAN_2D"].Constraints.Add("PK_PRODUCT", pk_EAN_JAN_2D[0], true);


      //Relations of Reader & EAN_JAN_2D Table
      DataRelation ReaderEAN_JAN_2D = temp_ds.Relations.Add("ReaderEAN_JAN_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["EAN_JAN_2D"].Columns["ProductName"]);

      // The EAN_JAN_2D element is nested under Reader.
      ReaderEAN_JAN_2D.Nested = true;

      //創建Interleaved2Of5_2D
      DataTable Interleaved2Of5_2D = new DataTable("Interleaved2Of5_2D");
      // Interleaved2Of5_2D has the six Interleaved2Of5_1D columns plus SecurityLevel.
      DataColumn column_Interleaved2Of5_2D;

      //創建Enable欄位
      column_Interleaved2Of5_2D = new DataColumn("Enable");
      column_Interleaved2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Interleaved2Of5_2D.Unique = false;
      Interleaved2Of5_2D.Columns.Add(column_Interleaved2Of5_2D);

      //创建Length1列
      column_Interleaved2Of5_2D = new DataColumn("Length1");
      column_Interleaved2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Interleaved2Of5_2D.Unique = false;
      Interleaved2Of5_2D.Columns.Add(column_Interleaved2Of5_2D);

      //创建Length2列
      column_Interleaved2Of5_2D = new DataColumn("Length2");
      column_Interleaved2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Interleaved2Of5_2D.Unique = false;
      Interleaved2Of5_2D.Columns.Add(column_Interleaved2Of5_2D);

      //创建CheckDigitVerification列
      column_Interleaved2Of5_2D = new DataColumn("CheckDigitVerification");
      column_Interleaved2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Interleaved2Of5_2D.Unique = false;
      Interleaved2Of5_2D.Columns.Add(column_Interleaved2Of5_2D);

      //创建TransmitCheckDigit列
      column_Interleaved2Of5_2D = new DataColumn("TransmitCheckDigit");
      column_Interleaved2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Interleaved2Of5_2D.Unique = false;
      Interleaved2Of5_2D.Columns.Add(column_Interleaved2Of5_2D);

      //创建ConvertToEan13列
      column_Interleaved2Of5_2D = new DataColumn("ConvertToEan13");
      column_Interleaved2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Interleaved2Of5_2D.Unique = false;
      Interleaved2Of5_2D.Columns.Add(column_Interleaved2Of5_2D);

      //创建SecurityLevel列
      column_Interleaved2Of5_2D = new DataColumn("SecurityLevel");
      // SecurityLevel here is a table-local column. SysbologySecurityLevel_2D has its own column
      // of the same name, and each is stored independently.
      column_Interleaved2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Interleaved2Of5_2D.Unique = false;
      Interleaved2Of5_2D.Columns.Add(column_Interleaved2Of5_2D);

      //創建ProductName欄位 (FK)
      column_Interleaved2Of5_2D = new DataColumn();

      column_Interleaved2Of5_2D.ColumnName = "ProductName";
      column_Interleaved2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Interleaved2Of5_2D.Unique = false;
      Interleaved2Of5_2D.Columns.Add(column_Interleaved2Of5_2D);

      //加入Interleaved2Of5_2D到DataSet
      temp_ds.Tables.Add(Interleaved2Of5_2D);

      //設定Interleaved2Of5_2D的PK和Unique Constraint
      DataColumn[] pk_Interleaved2Of5_2D = new DataColumn[1];

      pk_Interleaved2Of5_2D[0] = temp_ds.Tables["Interleaved2Of5_2D"].Columns["ProductName"];
      temp_ds.Tables["Interleaved2Of5_2D"].Constraints.Add("PK_PRODUCT", pk_Interleaved2Of5_2D[0], true);


      //Relations of Reader & Interleaved2Of5_2D Table
      DataRelation ReaderInterleaved2Of5_2D = temp_ds.Relations.Add("ReaderInterleaved2Of5_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Interleaved2Of5_2D"].Columns["ProductName"]);

      // The Interleaved2Of5_2D element is nested under Reader.
      ReaderInterleaved2Of5_2D.Nested = true;

      //創建MiscellaneousOption_2D
      DataTable MiscellaneousOption_2D = new DataTable("MiscellaneousOption_2D");
      // MiscellaneousOption_2D keeps just TransmitCodeIdChar and SendNoReadMessage, two of the six
      // columns in the 1D table.
      DataColumn column_MiscellaneousOption_2D;

      //創建TransmitCodeIdChar欄位
      column_MiscellaneousOption_2D = new DataColumn("TransmitCodeIdChar");
      column_MiscellaneousOption_2D.DataType = System.Type.GetType("System.String");
      column_MiscellaneousOption_2D.Unique = false;
      MiscellaneousOption_2D.Columns.Add(column_MiscellaneousOption_2D);

      //創建SendNoReadMessage欄位
      column_MiscellaneousOption_2D = new DataColumn("SendNoReadMessage");
      column_MiscellaneousOption_2D.DataType = System.Type.GetType("System.String");
      column_MiscellaneousOption_2D.Unique = false;
      MiscellaneousOption_2D.Columns.Add(column_MiscellaneousOption_2D);

      //創建ProductName欄位 (FK)
      column_MiscellaneousOption_2D = new DataColumn();

      column_MiscellaneousOption_2D.ColumnName = "ProductName";
      column_MiscellaneousOption_2D.DataType = System.Type.GetType("System.String");
      column_MiscellaneousOption_2D.Unique = false;
      MiscellaneousOption_2D.Columns.Add(column_MiscellaneousOption_2D);

      //加入MiscellaneousOption_2D到DataSet
      temp_ds.Tables.Add(MiscellaneousOption_2D);

      //設定MiscellaneousOption_2D的PK和Unique Constraint
      DataColumn[] pk_MiscellaneousOption_2D = new DataColumn[1];

      pk_MiscellaneousOption_2D[0] = temp_ds.Tables["MiscellaneousOption_2D"].Columns["ProductName"];
      temp_ds.Tables["MiscellaneousOption_2D"].Constraints.Add("PK_PRODUCT", pk_MiscellaneousOption_2D[0], true);


      //Relations of Reader & MiscellaneousOption_2D Table
      DataRelation ReaderMiscellaneousOption_2D = temp_ds.Relations.Add("ReaderMiscellaneousOption_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["MiscellaneousOption_2D"].Columns["ProductName"]);

      // The MiscellaneousOption_2D element is nested under Reader.
      ReaderMiscellaneousOption_2D.Nested = true;

      //創建Msi_2D
      DataTable Msi_2D = new DataTable("Msi_2D");
      // Msi_2D repeats Msi_1D's six value columns, including CheckDigitAlgorithm.
      DataColumn column_Msi_2D;

      //創建Enable欄位
      column_Msi_2D = new DataColumn("Enable");
      column_Msi_2D.DataType = System.Type.GetType("System.String");
      column_Msi_2D.Unique = false;
      Msi_2D.Columns.Add(column_Msi_2D);

      //创建Length1列
      column_Msi_2D = new DataColumn("Length1");
      column_Msi_2D.DataType = System.Type.GetType("System.String");
      column_Msi_2D.Unique = false;
      Msi_2D.Columns.Add(column_Msi_2D);

      //创建Length2列
      column_Msi_2D = new DataColumn("Length2");
      column_Msi_2D.DataType = System.Type.GetType("System.String");
      column_Msi_2D.Unique = false;
      Msi_2D.Columns.Add(column_Msi_2D);

      //创建CheckDigitVerification列
      column_Msi_2D = new DataColumn("CheckDigitVerification");
      column_Msi_2D.DataType = System.Type.GetType("System.String");
      column_Msi_2D.Unique = false;
      Msi_2D.Columns.Add(column_Msi_2D);

      //创建TransmitCheckDigit列
      column_Msi_2D = new DataColumn("TransmitCheckDigit");
      column_Msi_2D.DataType = System.Type.GetType("System.String");
      column_Msi_2D.Unique = false;
      Msi_2D.Columns.Add(column_Msi_2D);

      //创建CheckDigitAlgorithm列
      column_Msi_2D = new DataColumn("CheckDigitAlgorithm");
      column_Msi_2D.DataType = System.Type.GetType("System.String");
      column_Msi_2D.Unique = false;
      Msi_2D.Columns.Add(column_Msi_2D);

      //創建ProductName欄位 (FK)
      column_Msi_2D = new DataColumn();

      column_Msi_2D.ColumnName = "ProductName";
      column_Msi_2D.DataType = System.Type.GetType("System.String");
      column_Msi_2D.Unique = false;
      Msi_2D.Columns.Add(column_Msi_2D);

      //加入Msi_2D到DataSet
      temp_ds.Tables.Add(Msi_2D);

      //設定Msi_2D的PK和Unique Constraint
      DataColumn[] pk_Msi_2D = new DataColumn[1];

      pk_Msi_2D[0] = temp_ds.Tables["Msi_2D"].Columns["ProductName"];
      temp_ds.Tables["Msi_2D"].Constraints.Add("PK_PRODUCT", pk_Msi_2D[0], true);


      //Relations of Reader & Msi_2D Table
      DataRelation ReaderMsi_2D = temp_ds.Relations.Add("ReaderMsi_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Msi_2D"].Columns["ProductName"]);

      // The Msi_2D element is nested under Reader.
      ReaderMsi_2D.Nested = true;

      //創建PostalCode_2D
      DataTable PostalCode_2D = new DataTable("PostalCode_2D");
      // PostalCode_2D has eight value columns for postal symbologies. They include a US and a UK
      // check-digit flag, each separate from the corresponding enable column.
      DataColumn column_PostalCode_2D;

      //創建UsPostnet欄位
      column_PostalCode_2D = new DataColumn("UsPostnet");
      column_PostalCode_2D.DataType = System.Type.GetType("System.String");
      column_PostalCode_2D.Unique = false;
      PostalCode_2D.Columns.Add(column_PostalCode_2D);

      //创建UsPlanet列
      column_PostalCode_2D = new DataColumn("UsPlanet");
      column_PostalCode_2D.DataType = System.Type.GetType("System.String");
      column_PostalCode_2D.Unique = false;
      PostalCode_2D.Columns.Add(column_PostalCode_2D);

      //创建TransmitUSCheckDigit列
      column_PostalCode_2D = new DataColumn("TransmitUSCheckDigit");
      column_PostalCode_2D.DataType = System.Type.GetType("System.String");
      column_PostalCode_2D.Unique = false;
      PostalCode_2D.Columns.Add(column_PostalCode_2D);

      //创建UkPostal列
      column_PostalCode_2D = new DataColumn("UkPostal");
      column_PostalCode_2D.DataType = System.Type.GetType("System.String");
      column_PostalCode_2D.Unique = false;
      PostalCode_2D.Columns.Add(column_PostalCode_2D);

      //创建TransmitUKCheckDigit列
      column_PostalCode_2D = new DataColumn("TransmitUKCheckDigit");
      column_PostalCode_2D.DataType = System.Type.GetType("System.String");
      column_PostalCode_2D.Unique = false;
      PostalCode_2D.Columns.Add(column_PostalCode_2D);

      //创建JapanPostal列
      column_PostalCode_2D = new DataColumn("JapanPostal");
      column_PostalCode_2D.DataType = System.Type.GetType("System.String");
      column_PostalCode_2D.Unique = false;
      PostalCode_2D.Columns.Add(column_PostalCode_2D);

      // AustralianPostal and DutchPostal are added without preceding comments but follow the same
      // String, non-unique pattern.
      column_PostalCode_2D = new DataColumn("AustralianPostal");
      column_PostalCode_2D.DataType = System.Type.GetType("System.String");
      column_PostalCode_2D.Unique = false;
      PostalCode_2D.Columns.Add(column_PostalCode_2D);

      column_PostalCode_2D = new DataColumn("DutchPostal");
      column_PostalCode_2D.DataType = System.Type.GetType("System.String");
      column_PostalCode_2D.Unique = false;
      PostalCode_2D.Columns.Add(column_PostalCode_2D);

      //創建ProductName欄位 (FK)
      column_PostalCode_2D = new DataColumn();

      column_PostalCode_2D.ColumnName = "ProductName";
      column_PostalCode_2D.DataType = System.Type.GetType("System.String");
      column_PostalCode_2D.Unique = false;
      PostalCode_2D.Columns.Add(column_PostalCode_2D);

      //加入PostalCode_2D到DataSet
      temp_ds.Tables.Add(PostalCode_2D);

      //設定PostalCode_2D的PK和Unique Constraint
      DataColumn[] pk_PostalCode_2D = new DataColumn[1];

      pk_PostalCode_2D[0] = temp_ds.Tables["PostalCode_2D"].Columns["ProductName"];
      // One PostalCode_2D row per product.
      temp_ds.Tables["PostalCode_2D"].Constraints.Add("PK_PRODUCT", pk_PostalCode_2D[0], true);


      //Relations of Reader & PostalCode_2D Table
      DataRelation ReaderPostalCode_2D = temp_ds.Relations.Add("ReaderPostalCode_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["PostalCode_2D"].Columns["ProductName"]);

      // The PostalCode_2D element is nested under Reader.
      ReaderPostalCode_2D.Nested = true;

      //創建RSS_2D
      DataTable RSS_2D = new DataTable("RSS_2D");
      // RSS_2D uses the same four column names as RSS_1D, including RssUmited.
      DataColumn column_RSS_2D;

      //創建Rss14欄位
      column_RSS_2D = new DataColumn("Rss14");
      column_RSS_2D.DataType = System.Type.GetType("System.String");
      column_RSS_2D.Unique = false;
      RSS_2D.Columns.Add(column_RSS_2D);

      //创建RssUmited列
      column_RSS_2D = new DataColumn("RssUmited");
      column_RSS_2D.DataType = System.Type.GetType("System.String");
      column_RSS_2D.Unique = false;
      RSS_2D.Columns.Add(column_RSS_2D);

      //创建RssExpanded列
      column_RSS_2D = new DataColumn("RssExpanded");
      column_RSS_2D.DataType = System.Type.GetType("System.String");
      column_RSS_2D.Unique = false;
      RSS_2D.Columns.Add(column_RSS_2D);

      //创建ConvertToUPC_EAN列
      column_RSS_2D = new DataColumn("ConvertToUPC_EAN");
      column_RSS_2D.DataType = System.Type.GetType("System.String");
      column_RSS_2D.Unique = false;
      RSS_2D.Columns.Add(column_RSS_2D);

      //creat FK(ProductName)
      column_RSS_2D = new DataColumn();

      column_RSS_2D.ColumnName = "ProductName";
      column_RSS_2D.DataType = System.Type.GetType("System.String");
      column_RSS_2D.Unique = false;
      RSS_2D.Columns.Add(column_RSS_2D);

      //加入RSS_2D到DataSet
      temp_ds.Tables.Add(RSS_2D);

      //設定RSS_2D的PK和Unique Constraint
      DataColumn[] pk_RSS_2D = new DataColumn[1];

      pk_RSS_2D[0] = temp_ds.Tables["RSS_2D"].Columns["ProductName"];
      temp_ds.Tables["RSS_2D"].Constraints.Add("PK_PRODUCT", pk_RSS_2D[0], true);


      //Relations of Reader & RSS_2D Table
      DataRelation ReaderRSS_2D = temp_ds.Relations.Add("ReaderRSS_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["RSS_2D"].Columns["ProductName"]);

      // The RSS_2D element is nested under Reader.
      ReaderRSS_2D.Nested = true;

      //創建UPC_2D
      DataTable UPC_2D = new DataTable("UPC_2D");
      // UPC_2D has fifteen value columns. It matches UPC_1D except that LinearDecode and
      // UpcEanSecurityLevel are absent.
      DataColumn column_UPC_2D;

      //創建EnableUPC_A欄位
      column_UPC_2D = new DataColumn("EnableUPC_A");
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      //創建EnableUPC_E欄位
      column_UPC_2D = new DataColumn("EnableUPC_E");
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      //创建EnableUPC_E1列
      column_UPC_2D = new DataColumn("EnableUPC_E1");
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      //创建UPC_EAN_JAN_DecodeSupplementals列
      column_UPC_2D = new DataColumn("UPC_EAN_JAN_DecodeSupplementals");
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      //创建UPC_EAN_JAN_SupplementalsRedundancy列
      column_UPC_2D = new DataColumn("UPC_EAN_JAN_SupplementalsRedundancy");
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      //创建TransmitUPC_AcheckDigit列
      column_UPC_2D = new DataColumn("TransmitUPC_AcheckDigit");
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      //创建TransmitUPC_EcheckDigit列
      column_UPC_2D = new DataColumn("TransmitUPC_EcheckDigit");
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      //创建TransmitUPC_E1checkDigit列
      column_UPC_2D = new DataColumn("TransmitUPC_E1checkDigit");
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      //创建PreambleUPC_A列
      column_UPC_2D = new DataColumn("PreambleUPC_A");
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      //创建PreambleUPC_E列
      column_UPC_2D = new DataColumn("PreambleUPC_E");
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      //创建PreambleUPC_E1列
      column_UPC_2D = new DataColumn("PreambleUPC_E1");
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      //创建ConvertUPC_EtoA列
      column_UPC_2D = new DataColumn("ConvertUPC_EtoA");
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      //创建ConvertUPC_E1ToA列
      column_UPC_2D = new DataColumn("ConvertUPC_E1ToA");
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      //创建UccCouponExtendedCode列
      column_UPC_2D = new DataColumn("UccCouponExtendedCode");
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      // ConvertUpcAToEan13 is the last UPC_2D value column; it shares its name with the UPC_1D
      // column.
      column_UPC_2D = new DataColumn("ConvertUpcAToEan13");
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      //創建ProductName欄位 (FK)
      column_UPC_2D = new DataColumn();

      column_UPC_2D.ColumnName = "ProductName";
      column_UPC_2D.DataType = System.Type.GetType("System.String");
      column_UPC_2D.Unique = false;
      UPC_2D.Columns.Add(column_UPC_2D);

      //加入UPC_2D到DataSet
      temp_ds.Tables.Add(UPC_2D);

      //設定UPC_2D的PK和Unique Constraint
      DataColumn[] pk_UPC_2D = new DataColumn[1];

      pk_UPC_2D[0] = temp_ds.Tables["UPC_2D"].Columns["ProductName"];
      temp_ds.Tables["UPC_2D"].Constraints.Add("PK_PRODUCT", pk_UPC_2D[0], true);


      //Relations of Reader & UPC_2D Table
      DataRelation ReaderUPC_2D = temp_ds.Relations.Add("ReaderUPC_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["UPC_2D"].Columns["ProductName"]);

      // The UPC_2D element is nested under Reader.
      ReaderUPC_2D.Nested = true;

      //創建Matrix2Of5_2D
      DataTable Matrix2Of5_2D = new DataTable("Matrix2Of5_2D");
      // Matrix2Of5_2D has no 1D twin. It holds Enable, two lengths, Redundancy and two check-digit
      // columns.
      DataColumn column_Matrix2Of5_2D;

      //創建Enable欄位
      column_Matrix2Of5_2D = new DataColumn("Enable");
      column_Matrix2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Matrix2Of5_2D.Unique = false;
      Matrix2Of5_2D.Columns.Add(column_Matrix2Of5_2D);

      //创建Length1列
      column_Matrix2Of5_2D = new DataColumn("Length1");
      column_Matrix2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Matrix2Of5_2D.Unique = false;
      Matrix2Of5_2D.Columns.Add(column_Matrix2Of5_2D);

      //创建Length2列
      column_Matrix2Of5_2D = new DataColumn("Length2");
      column_Matrix2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Matrix2Of5_2D.Unique = false;
      Matrix2Of5_2D.Columns.Add(column_Matrix2Of5_2D);

      //创建Redundancy列
      column_Matrix2Of5_2D = new DataColumn("Redundancy");
      column_Matrix2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Matrix2Of5_2D.Unique = false;
      Matrix2Of5_2D.Columns.Add(column_Matrix2Of5_2D);

      //创建CheckDigitVerification列
      column_Matrix2Of5_2D = new DataColumn("CheckDigitVerification");
      column_Matrix2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Matrix2Of5_2D.Unique = false;
      Matrix2Of5_2D.Columns.Add(column_Matrix2Of5_2D);

      //创建TransmitCheckDigit列
      column_Matrix2Of5_2D = new DataColumn("TransmitCheckDigit");
      column_Matrix2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Matrix2Of5_2D.Unique = false;
      Matrix2Of5_2D.Columns.Add(column_Matrix2Of5_2D);

      //創建ProductName欄位 (FK)
      column_Matrix2Of5_2D = new DataColumn();

      column_Matrix2Of5_2D.ColumnName = "ProductName";
      column_Matrix2Of5_2D.DataType = System.Type.GetType("System.String");
      column_Matrix2Of5_2D.Unique = false;
      Matrix2Of5_2D.Columns.Add(column_Matrix2Of5_2D);

      //加入Matrix2Of5_2D到DataSet
      temp_ds.Tables.Add(Matrix2Of5_2D);

      //設定Matrix2Of5_2D的PK和Unique Constraint
      DataColumn[] pk_Matrix2Of5_2D = new DataColumn[1];

      pk_Matrix2Of5_2D[0] = temp_ds.Tables["Matrix2Of5_2D"].Columns["ProductName"];
      temp_ds.Tables["Matrix2Of5_2D"].Constraints.Add("PK_PRODUCT", pk_Matrix2Of5_2D[0], true);


      //Relations of Reader & Matrix2Of5_2D Table
      DataRelation ReaderMatrix2Of5_2D = temp_ds.Relations.Add("ReaderMatrix2Of5_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Matrix2Of5_2D"].Columns["ProductName"]);

      // The Matrix2Of5_2D element is nested under Reader.
      ReaderMatrix2Of5_2D.Nested = true;

      //創建Chinese2of5_2D
      DataTable Chinese2of5_2D = new DataTable("Chinese2of5_2D");
      // Chinese2of5_2D, like its 1D twin, has only Enable, and uses the same lower-case "of"
      // spelling in the table name.
      DataColumn column_Chinese2of5_2D;

      //創建Enable欄位
      column_Chinese2of5_2D = new DataColumn("Enable");
      column_Chinese2of5_2D.DataType = System.Type.GetType("System.String");
      column_Chinese2of5_2D.Unique = false;
      Chinese2of5_2D.Columns.Add(column_Chinese2of5_2D);

      //創建ProductName欄位 (FK)
      column_Chinese2of5_2D = new DataColumn();

      column_Chinese2of5_2D.ColumnName = "ProductName";
      column_Chinese2of5_2D.DataType = System.Type.GetType("System.String");
      column_Chinese2of5_2D.Unique = false;
      Chinese2of5_2D.Columns.Add(column_Chinese2of5_2D);

      //加入Chinese2of5_2D到DataSet
      temp_ds.Tables.Add(Chinese2of5_2D);

      //設定Chinese2of5_2D的PK和Unique Constraint
      DataColumn[] pk_Chinese2of5_2D = new DataColumn[1];

      pk_Chinese2of5_2D[0] = temp_ds.Tables["Chinese2of5_2D"].Columns["ProductName"];
      temp_ds.Tables["Chinese2of5_2D"].Constraints.Add("PK_PRODUCT", pk_Chinese2of5_2D[0], true);


      //Relations of Reader & Chinese2of5_2D Table
      DataRelation ReaderChinese2of5_2D = temp_ds.Relations.Add("ReaderChinese2of5_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Chinese2of5_2D"].Columns["ProductName"]);

      // The Chinese2of5_2D element is nested under Reader.
      ReaderChinese2of5_2D.Nested = true;

      //創建Symbologies_2D
      DataTable Symbologies_2D = new DataTable("Symbologies_2D");
      // Symbologies_2D collects twelve text toggles for two-dimensional symbologies and their
      // inverse or mirror variants. All of them live in a single row per product.
      DataColumn column_Symbologies_2D;

      //創建PDF417欄位
      column_Symbologies_2D = new DataColumn("PDF417");
      column_Symbologies_2D.DataType = System.Type.GetType("System.String");
      column_Symbologies_2D.Unique = false;
      Symbologies_2D.Columns.Add(column_Symbologies_2D);

      //创建MicroPDF417列
      column_Symbologies_2D = new DataColumn("MicroPDF417");
      column_Symbologies_2D.DataType = System.Type.GetType("System.String");
      column_Symbologies_2D.Unique = false;
      Symbologies_2D.Columns.Add(column_Symbologies_2D);

      //创建Code128Emulation列
      column_Symbologies_2D = new DataColumn("Code128Emulation");
      column_Symbologies_2D.DataType = System.Type.GetType("System.String");
      column_Symbologies_2D.Unique = false;
      Symbologies_2D.Columns.Add(column_Symbologies_2D);

      //创建DataMatrix列
      column_Symbologies_2D = new DataColumn("DataMatrix");
      column_Symbologies_2D.DataType = System.Type.GetType("System.String");
      column_Symbologies_2D.Unique = false;
      Symbologies_2D.Columns.Add(column_Symbologies_2D);

      //创建DataMatrixInverse列
      column_Symbologies_2D = new DataColumn("DataMatrixInverse");
      column_Symbologies_2D.DataType = System.Type.GetType("System.String");
      column_Symbologies_2D.Unique = false;
      Symbologies_2D.Columns.Add(column_Symbologies_2D);

      //创建DecodeMirrorImage列
      column_Symbologies_2D = new DataColumn("DecodeMirrorImage");
      column_Symbologies_2D.DataType = System.Type.GetType("System.String");
      column_Symbologies_2D.Unique = false;
      Symbologies_2D.Columns.Add(column_Symbologies_2D);

      //创建MaxiCode列
      column_Symbologies_2D = new DataColumn("MaxiCode");
      column_Symbologies_2D.DataType = System.Type.GetType("System.String");
      column_Symbologies_2D.Unique = false;
      Symbologies_2D.Columns.Add(column_Symbologies_2D);

      //创建QRCode列
      column_Symbologies_2D = new DataColumn("QRCode");
      column_Symbologies_2D.DataType = System.Type.GetType("System.String");
      column_Symbologies_2D.Unique = false;
      Symbologies_2D.Columns.Add(column_Symbologies_2D);

      //创建QRCodeInverse列
      column_Symbologies_2D = new DataColumn("QRCodeInverse");
      column_Symbologies_2D.DataType = System.Type.GetType("System.String");
      column_Symbologies_2D.Unique = false;
      Symbologies_2D.Columns.Add(column_Symbologies_2D);

      //创建MicroQR列
      column_Symbologies_2D = new DataColumn("MicroQR");
      column_Symbologies_2D.DataType = System.Type.GetType("System.String");
      column_Symbologies_2D.Unique = false;
      Symbologies_2D.Columns.Add(column_Symbologies_2D);


      // AzTech and AzTechInverse are spelled as shown; the XML element names follow this spelling
      // exactly.
      column_Symbologies_2D = new DataColumn("AzTech");
      column_Symbologies_2D.DataType = System.Type.GetType("System.String");
      column_Symbologies_2D.Unique = false;
      Symbologies_2D.Columns.Add(column_Symbologies_2D);

      column_Symbologies_2D = new DataColumn("AzTechInverse");
      column_Symbologies_2D.DataType = System.Type.GetType("System.String");
      column_Symbologies_2D.Unique = false;
      Symbologies_2D.Columns.Add(column_Symbologies_2D);

      //創建ProductName欄位 (FK)
      column_Symbologies_2D = new DataColumn();

      column_Symbologies_2D.ColumnName = "ProductName";
      column_Symbologies_2D.DataType = System.Type.GetType("System.String");
      column_Symbologies_2D.Unique = false;
      Symbologies_2D.Columns.Add(column_Symbologies_2D);

      //加入Symbologies_2D到DataSet
      temp_ds.Tables.Add(Symbologies_2D);

      //設定Symbologies_2D的PK和Unique Constraint
      DataColumn[] pk_Symbologies_2D = new DataColumn[1];

      pk_Symbologies_2D[0] = temp_ds.Tables["Symbologies_2D"].Columns["ProductName"];
      // The primary key allows one Symbologies_2D row per product.
      temp_ds.Tables["Symbologies_2D"].Constraints.Add("PK_PRODUCT", pk_Symbologies_2D[0], true);


      //Relations of Reader & Symbologies_2D Table
      DataRelation ReaderSymbologies_2D = temp_ds.Relations.Add("ReaderSymbologies_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Symbologies_2D"].Columns["ProductName"]);

      // The Symbologies_2D element is nested under Reader.
      ReaderSymbologies_2D.Nested = true;

      //創建SysbologySecurityLevel_2D
      DataTable SysbologySecurityLevel_2D = new DataTable("SysbologySecurityLevel_2D");
      // SysbologySecurityLevel_2D holds Redundancy, SecurityLevel and InterCharGapSize. Its table
      // name is spelled as shown and must be used exactly for lookups.
      DataColumn column_SysbologySecurityLevel_2D;

      //創建Redundancy欄位
      column_SysbologySecurityLevel_2D = new DataColumn("Redundancy");
      column_SysbologySecurityLevel_2D.DataType = System.Type.GetType("System.String");
      column_SysbologySecurityLevel_2D.Unique = false;
      SysbologySecurityLevel_2D.Columns.Add(column_SysbologySecurityLevel_2D);

      //创建SecurityLevel列
      column_SysbologySecurityLevel_2D = new DataColumn("SecurityLevel");
      column_SysbologySecurityLevel_2D.DataType = System.Type.GetType("System.String");
      column_SysbologySecurityLevel_2D.Unique = false;
      SysbologySecurityLevel_2D.Columns.Add(column_SysbologySecurityLevel_2D);

      // InterCharGapSize is added without a comment and follows the same text pattern as the other
      // columns.
      column_SysbologySecurityLevel_2D = new DataColumn("InterCharGapSize");
      column_SysbologySecurityLevel_2D.DataType = System.Type.GetType("System.String");
      column_SysbologySecurityLevel_2D.Unique = false;
      SysbologySecurityLevel_2D.Columns.Add(column_SysbologySecurityLevel_2D);

      //創建ProductName欄位 (FK)
      column_SysbologySecurityLevel_2D = new DataColumn();

      column_SysbologySecurityLevel_2D.ColumnName = "ProductName";
      column_SysbologySecurityLevel_2D.DataType = System.Type.GetType("System.String");
      column_SysbologySecurityLevel_2D.Unique = false;
      SysbologySecurityLevel_2D.Columns.Add(column_SysbologySecurityLevel_2D);

      //加入SysbologySecurityLevel_2D到DataSet
      temp_ds.Tables.Add(SysbologySecurityLevel_2D);

      //設定SysbologySecurityLevel_2D的PK和Unique Constraint
      DataColumn[] pk_SysbologySecurityLevel_2D = new DataColumn[1];

      pk_SysbologySecurityLevel_2D[0] = temp_ds.Tables["SysbologySecurityLevel_2D"].Columns["ProductName"];
      temp_ds.Tables["SysbologySecurityLevel_2D"].Constraints.Add("PK_PRODUCT", pk_SysbologySecurityLevel_2D[0], true);


      //Relations of Reader & SysbologySecurityLevel_2D Table
      DataRelation ReaderSysbologySecurityLevel_2D = temp_ds.Relations.Add("ReaderSysbologySecurityLevel_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["SysbologySecurityLevel_2D"].Columns["ProductName"]);

      // The SysbologySecurityLevel_2D element is nested under Reader.
      ReaderSysbologySecurityLevel_2D.Nested = true;

      //創建UserPreferences_2D
      DataTable UserPreferences_2D = new DataTable("UserPreferences_2D");
      // UserPreferences_2D holds DecodeSessionTimeout, TimeoutBetweenSameSymbol and TriggerMode.
      // The last two share names with UserPreferences_1D columns, but their values are stored
      // separately.
      DataColumn column_UserPreferences_2D;

      //創建DecodeSessionTimeout欄位
      column_UserPreferences_2D = new DataColumn("DecodeSessionTimeout");
      column_UserPreferences_2D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_2D.Unique = false;
      UserPreferences_2D.Columns.Add(column_UserPreferences_2D);

      //创建TimeoutBetweenSameSymbol列
      column_UserPreferences_2D = new DataColumn("TimeoutBetweenSameSymbol");
      column_UserPreferences_2D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_2D.Unique = false;
      UserPreferences_2D.Columns.Add(column_UserPreferences_2D);
      // TriggerMode is added directly after TimeoutBetweenSameSymbol, so it is the last value
      // column before ProductName here, as in the 1D table.
      column_UserPreferences_2D = new DataColumn("TriggerMode");
      column_UserPreferences_2D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_2D.Unique = false;
      UserPreferences_2D.Columns.Add(column_UserPreferences_2D);
      //創建ProductName欄位 (FK)
      column_UserPreferences_2D = new DataColumn();

      column_UserPreferences_2D.ColumnName = "ProductName";
      column_UserPreferences_2D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_2D.Unique = false;
      UserPreferences_2D.Columns.Add(column_UserPreferences_2D);

      //加入UserPreferences_2D到DataSet
      temp_ds.Tables.Add(UserPreferences_2D);

      //設定UserPreferences_2D的PK和Unique Constraint
      DataColumn[] pk_UserPreferences_2D = new DataColumn[1];

      pk_UserPreferences_2D[0] = temp_ds.Tables["UserPreferences_2D"].Columns["ProductName"];
      temp_ds.Tables["UserPreferences_2D"].Constraints.Add("PK_PRODUCT", pk_UserPreferences_2D[0], true);


      //Relations of Reader & UserPreferences_2D Table
      DataRelation ReaderUserPreferences_2D = temp_ds.Relations.Add("ReaderUserPreferences_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["UserPreferences_2D"].Columns["ProductName"]);

      // The UserPreferences_2D element is nested under Reader.
      ReaderUserPreferences_2D.Nested = true;

      //創建AimMode_2D
      DataTable AimMode_2D = new DataTable("AimMode_2D");
      // AimMode_2D holds AimMode and AimingDuration. AimingDuration differs from the AimingTimeout
      // column in AimMode_1D.
      DataColumn column_AimMode_2D;

      //創建AimMode欄位
      column_AimMode_2D = new DataColumn("AimMode");
      column_AimMode_2D.DataType = System.Type.GetType("System.String");
      column_AimMode_2D.Unique = false;
      AimMode_2D.Columns.Add(column_AimMode_2D);

      //创建AimingDuration列
      column_AimMode_2D = new DataColumn("AimingDuration");
      column_AimMode_2D.DataType = System.Type.GetType("System.String");
      column_AimMode_2D.Unique = false;
      AimMode_2D.Columns.Add(column_AimMode_2D);

      //創建ProductName欄位 (FK)
      column_AimMode_2D = new DataColumn();

      column_AimMode_2D.ColumnName = "ProductName";
      column_AimMode_2D.DataType = System.Type.GetType("System.String");
      column_AimMode_2D.Unique = false;
      AimMode_2D.Columns.Add(column_AimMode_2D);

      //加入AimMode_2D到DataSet
      temp_ds.Tables.Add(AimMode_2D);

      //設定AimMode_2D的PK和Unique Constraint
      DataColumn[] pk_AimMode_2D = new DataColumn[1];

      pk_AimMode_2D[0] = temp_ds.Tables["AimMode_2D"].Columns["ProductName"];
      temp_ds.Tables["AimMode_2D"].Constraints.Add("PK_PRODUCT", pk_AimMode_2D[0], true);


      //Relations of Reader & AimMode_2D Table
      DataRelation ReaderAimMode_2D = temp_ds.Relations.Add("ReaderAimMode_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["AimMode_2D"].Columns["ProductName"]);

      // The AimMode_2D element is nested under Reader.
      ReaderAimMode_2D.Nested = true;

      //創建Korean3Of5_2D
      DataTable Korean3Of5_2D = new DataTable("Korean3Of5_2D");
      // Korean3Of5_2D has a single Enable column and no 1D twin.
      DataColumn column_Korean3Of5_2D;

      //創建Enable欄位
      column_Korean3Of5_2D = new DataColumn("Enable");
      column_Korean3Of5_2D.DataType = System.Type.GetType("System.String");
      column_Korean3Of5_2D.Unique = false;
      Korean3Of5_2D.Columns.Add(column_Korean3Of5_2D);

      //創建ProductName欄位 (FK)
      column_Korean3Of5_2D = new DataColumn();

      column_Korean3Of5_2D.ColumnName = "ProductName";
      column_Korean3Of5_2D.DataType = System.Type.GetType("System.String");
      column_Korean3Of5_2D.Unique = false;
      Korean3Of5_2D.Columns.Add(column_Korean3Of5_2D);

      //加入Korean3Of5_2D到DataSet
      temp_ds.Tables.Add(Korean3Of5_2D);

      //設定Korean3Of5_2D的PK和Unique Constraint
      DataColumn[] pk_Korean3Of5_2D = new DataColumn[1];

      pk_Korean3Of5_2D[0] = temp_ds.Tables["Korean3Of5_2D"].Columns["ProductName"];
      temp_ds.Tables["Korean3Of5_2D"].Constraints.Add("PK_PRODUCT", pk_Korean3Of5_2D[0], true);


      //Relations of Reader & Korean3Of5_2D Table
      DataRelation ReaderKorean3Of5_2D = temp_ds.Relations.Add("ReaderKorean3Of5_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Korean3Of5_2D"].Columns["ProductName"]);

      // The Korean3Of5_2D element is nested under Reader.
      ReaderKorean3Of5_2D.Nested = true;

      //創建Inverse1D_2D
      DataTable Inverse1D_2D = new DataTable("Inverse1D_2D");
      // Inverse1D_2D holds one column, Enable1DInverse. It is stored in the 2D series even though
      // its name refers to 1D.
      DataColumn column_Inverse1D_2D;

      //創建Enable1DInverse欄位
      column_Inverse1D_2D = new DataColumn("Enable1DInverse");
      column_Inverse1D_2D.DataType = System.Type.GetType("System.String");
      column_Inverse1D_2D.Unique = false;
      Inverse1D_2D.Columns.Add(column_Inverse1D_2D);

      //創建ProductName欄位 (FK)
      column_Inverse1D_2D = new DataColumn();

      column_Inverse1D_2D.ColumnName = "ProductName";
      column_Inverse1D_2D.DataType = System.Type.GetType("System.String");
      column_Inverse1D_2D.Unique = false;
      Inverse1D_2D.Columns.Add(column_Inverse1D_2D);

      //加入Inverse1D_2D到DataSet
      temp_ds.Tables.Add(Inverse1D_2D);

      //設定Inverse1D_2D的PK和Unique Constraint
      DataColumn[] pk_Inverse1D_2D = new DataColumn[1];

      pk_Inverse1D_2D[0] = temp_ds.Tables["Inverse1D_2D"].Columns["ProductName"];
      temp_ds.Tables["Inverse1D_2D"].Constraints.Add("PK_PRODUCT", pk_Inverse1D_2D[0], true);


      //Relations of Reader & Inverse1D_2D Table
      DataRelation ReaderInverse1D_2D = temp_ds.Relations.Add("ReaderInverse1D_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Inverse1D_2D"].Columns["ProductName"]);

      // The Inverse1D_2D element is nested under Reader.
      ReaderInverse1D_2D.Nested = true;

      //創建ImageOptions_2D
      DataTable ImageOptions_2D = new DataTable("ImageOptions_2D");
      // ImageOptions_2D holds Enable, DecodingIllumination and DecodeAimingPattern as text.
      DataColumn column_ImageOptions_2D;

      //創建Enable欄位
      column_ImageOptions_2D = new DataColumn("Enable");
      column_ImageOptions_2D.DataType = System.Type.GetType("System.String");
      column_ImageOptions_2D.Unique = false;
      ImageOptions_2D.Columns.Add(column_ImageOptions_2D);

      //創建DecodingIllumination欄位
      column_ImageOptions_2D = new DataColumn("DecodingIllumination");
      column_ImageOptions_2D.DataType = System.Type.GetType("System.String");
      column_ImageOptions_2D.Unique = false;
      ImageOptions_2D.Columns.Add(column_ImageOptions_2D);

      //创建DecodeAimingPattern列
      column_ImageOptions_2D = new DataColumn("DecodeAimingPattern");
      column_ImageOptions_2D.DataType = System.Type.GetType("System.String");
      column_ImageOptions_2D.Unique = false;
      ImageOptions_2D.Columns.Add(column_ImageOptions_2D);

      //創建ProductName欄位 (FK)
      column_ImageOptions_2D = new DataColumn();

      column_ImageOptions_2D.ColumnName = "ProductName";
      column_ImageOptions_2D.DataType = System.Type.GetType("System.String");
      column_ImageOptions_2D.Unique = false;
      ImageOptions_2D.Columns.Add(column_ImageOptions_2D);

      //加入ImageOptions_2D到DataSet
      temp_ds.Tables.Add(ImageOptions_2D);

      //設定ImageOptions_2D的PK和Unique Constraint
      DataColumn[] pk_ImageOptions_2D = new DataColumn[1];

      pk_ImageOptions_2D[0] = temp_ds.Tables["ImageOptions_2D"].Columns["ProductName"];
      temp_ds.Tables["ImageOptions_2D"].Constraints.Add("PK_PRODUCT", pk_ImageOptions_2D[0], true);


      //Relations of Reader & ImageOptions_2D Table
      DataRelation ReaderImageOptions_2D = temp_ds.Relations.Add("ReaderImageOptions_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["ImageOptions_2D"].Columns["ProductName"]);

      // The ImageOptions_2D element is nested under Reader.
      ReaderImageOptions_2D.Nested = true;

      //創建PickListMode_2D
      DataTable PickListMode_2D = new DataTable("PickListMode_2D");
      // PickListMode_2D has a single Enable column.
      DataColumn column_PickListMode_2D;

      //創建Enable欄位
      column_PickListMode_2D = new DataColumn("Enable");
      column_PickListMode_2D.DataType = System.Type.GetType("System.String");
      column_PickListMode_2D.Unique = false;
      PickListMode_2D.Columns.Add(column_PickListMode_2D);

      //創建ProductName欄位 (FK)
      column_PickListMode_2D = new DataColumn();

      column_PickListMode_2D.ColumnName = "ProductName";
      column_PickListMode_2D.DataType = System.Type.GetType("System.String");
      column_PickListMode_2D.Unique = false;
      PickListMode_2D.Columns.Add(column_PickListMode_2D);

      //加入PickListMode_2D到DataSet
      temp_ds.Tables.Add(PickListMode_2D);

      //設定PickListMode_2D的PK和Unique Constraint
      DataColumn[] pk_PickListMode_2D = new DataColumn[1];

      pk_PickListMode_2D[0] = temp_ds.Tables["PickListMode_2D"].Columns["ProductName"];
      temp_ds.Tables["PickListMode_2D"].Constraints.Add("PK_PRODUCT", pk_PickListMode_2D[0], true);


      //Relations of Reader & PickListMode_2D Table
      DataRelation ReaderPickListMode_2D = temp_ds.Relations.Add("ReaderPickListMode_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["PickListMode_2D"].Columns["ProductName"]);

      // The PickListMode_2D element is nested under Reader.
      ReaderPickListMode_2D.Nested = true;

      //創建DisplayMode_2D
      DataTable DisplayMode_2D = new DataTable("DisplayMode_2D");
      // DisplayMode_2D likewise has only Enable.
      DataColumn column_DisplayMode_2D;

      //創建Enable欄位
      column_DisplayMode_2D = new DataColumn("Enable");
      column_DisplayMode_2D.DataType = System.Type.GetType("System.String");
      column_DisplayMode_2D.Unique = false;
      DisplayMode_2D.Columns.Add(column_DisplayMode_2D);

      //創建ProductName欄位 (FK)
      column_DisplayMode_2D = new DataColumn();

      column_DisplayMode_2D.ColumnName = "ProductName";
      column_DisplayMode_2D.DataType = System.Type.GetType("System.String");
      column_DisplayMode_2D.Unique = false;
      DisplayMode_2D.Columns.Add(column_DisplayMode_2D);

      //加入DisplayMode_2D到DataSet
      temp_ds.Tables.Add(DisplayMode_2D);

      //設定DisplayMode_2D的PK和Unique Constraint
      DataColumn[] pk_DisplayMode_2D = new DataColumn[1];

      pk_DisplayMode_2D[0] = temp_ds.Tables["DisplayMode_2D"].Columns["ProductName"];
      temp_ds.Tables["DisplayMode_2D"].Constraints.Add("PK_PRODUCT", pk_DisplayMode_2D[0], true);


      //Relations of Reader & DisplayMode_2D Table
      DataRelation ReaderDisplayMode_2D = temp_ds.Relations.Add("ReaderDisplayMode_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["DisplayMode_2D"].Columns["ProductName"]);


      // The DisplayMode_2D element is nested under Reader.
      ReaderDisplayMode_2D.Nested = true;

      //創建CenterDecoding_2D
      DataTable CenterDecoding_2D = new DataTable("CenterDecoding_2D");
      // CenterDecoding_2D holds Enable, CenterMode and CenterDecodingTolerance. The tolerance is
      // text with no numeric check.
      DataColumn column_CenterDecoding_2D;

      //創建Enable欄位
      column_CenterDecoding_2D = new DataColumn("Enable");
      column_CenterDecoding_2D.DataType = System.Type.GetType("System.String");
      column_CenterDecoding_2D.Unique = false;
      CenterDecoding_2D.Columns.Add(column_CenterDecoding_2D);

      //创建CenterMode列
      column_CenterDecoding_2D = new DataColumn("CenterMode");
      column_CenterDecoding_2D.DataType = System.Type.GetType("System.String");
      column_CenterDecoding_2D.Unique = false;
      CenterDecoding_2D.Columns.Add(column_CenterDecoding_2D);

      //创建CenterDecodingTolerance列
      column_CenterDecoding_2D = new DataColumn("CenterDecodingTolerance");
      column_CenterDecoding_2D.DataType = System.Type.GetType("System.String");
      column_CenterDecoding_2D.Unique = false;
      CenterDecoding_2D.Columns.Add(column_CenterDecoding_2D);

      //創建ProductName欄位 (FK)
      column_CenterDecoding_2D = new DataColumn();

      column_CenterDecoding_2D.ColumnName = "ProductName";
      column_CenterDecoding_2D.DataType = System.Type.GetType("System.String");
      column_CenterDecoding_2D.Unique = false;
      CenterDecoding_2D.Columns.Add(column_CenterDecoding_2D);

      //加入CenterDecoding_2D到DataSet
      temp_ds.Tables.Add(CenterDecoding_2D);

      //設定CenterDecoding_2D的PK和Unique Constraint
      DataColumn[] pk_CenterDecoding_2D = new DataColumn[1];

      pk_CenterDecoding_2D[0] = temp_ds.Tables["CenterDecoding_2D"].Columns["ProductName"];
      temp_ds.Tables["CenterDecoding_2D"].Constraints.Add("PK_PRODUCT", pk_CenterDecoding_2D[0], true);


      //Relations of Reader & CenterDecoding_2D Table
      DataRelation ReaderCenterDecoding_2D = temp_ds.Relations.Add("ReaderCenterDecoding_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["CenterDecoding_2D"].Columns["ProductName"]);

      // The CenterDecoding_2D element is nested under Reader.
      ReaderCenterDecoding_2D.Nested = true;

      //創建Plessey_2D
      DataTable Plessey_2D = new DataTable("Plessey_2D");
      DataColumn column_Plessey_2D;

      //創建Enable欄位
      column_Plessey_2D = new DataColumn("Enable");
      // Plessey_2D holds Enable, UnconventionalStop, length1, length2 and TransmitCheckDigit.
      column_Plessey_2D.DataType = System.Type.GetType("System.String");
      column_Plessey_2D.Unique = false;
      Plessey_2D.Columns.Add(column_Plessey_2D);

      //創建UnconventionalStop欄位
      column_Plessey_2D = new DataColumn("UnconventionalStop");
      column_Plessey_2D.DataType = System.Type.GetType("System.String");
      column_Plessey_2D.Unique = false;
      Plessey_2D.Columns.Add(column_Plessey_2D);

      //创建length1列
      column_Plessey_2D = new DataColumn("length1");
      // In Plessey_2D and Telepen_2D, the length columns are named with a lower-case l (length1,
      // length2), while the other tables use Length1 and Length2. XML elements for these two
      // tables must use the lower-case names.
      column_Plessey_2D.DataType = System.Type.GetType("System.String");
      column_Plessey_2D.Unique = false;
      Plessey_2D.Columns.Add(column_Plessey_2D);

      //创建length2列
      column_Plessey_2D = new DataColumn("length2");
      column_Plessey_2D.DataType = System.Type.GetType("System.String");
      column_Plessey_2D.Unique = false;
      Plessey_2D.Columns.Add(column_Plessey_2D);

      //创建TransmitCheckDigit列
      column_Plessey_2D = new DataColumn("TransmitCheckDigit");
      column_Plessey_2D.DataType = System.Type.GetType("System.String");
      column_Plessey_2D.Unique = false;
      Plessey_2D.Columns.Add(column_Plessey_2D);

      //創建ProductName欄位 (FK)
      column_Plessey_2D = new DataColumn();

      column_Plessey_2D.ColumnName = "ProductName";
      column_Plessey_2D.DataType = System.Type.GetType("System.String");
      column_Plessey_2D.Unique = false;
      Plessey_2D.Columns.Add(column_Plessey_2D);

      //加入Plessey_2D到DataSet
      temp_ds.Tables.Add(Plessey_2D);

      //設定Plessey_2D的PK和Unique Constraint
      DataColumn[] pk_Plessey_2D = new DataColumn[1];

      pk_Plessey_2D[0] = temp_ds.Tables["Plessey_2D"].Columns["ProductName"];
      temp_ds.Tables["Plessey_2D"].Constraints.Add("PK_PRODUCT", pk_Plessey_2D[0], true);


      //Relations of Reader & Plessey_2D Table
      DataRelation ReaderPlessey_2D = temp_ds.Relations.Add("ReaderPlessey_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Plessey_2D"].Columns["ProductName"]);

      // The Plessey_2D element is nested under Reader.
      ReaderPlessey_2D.Nested = true;

      //創建Telepen_2D
      DataTable Telepen_2D = new DataTable("Telepen_2D");
      DataColumn column_Telepen_2D;

      //創建Enable欄位
      column_Telepen_2D = new DataColumn("Enable");
      column_Telepen_2D.DataType = System.Type.GetType("System.String");
      column_Telepen_2D.Unique = false;
      Telepen_2D.Columns.Add(column_Telepen_2D);

      //创建Length1列
      column_Telepen_2D = new DataColumn("length1");
      // The name passed to the constructor is length1 in lower case. That string, not the comment
      // above it, is the column and element name.
      column_Telepen_2D.DataType = System.Type.GetType("System.String");
      column_Telepen_2D.Unique = false;
      Telepen_2D.Columns.Add(column_Telepen_2D);

      //创建Length2列
      column_Telepen_2D = new DataColumn("length2");
      column_Telepen_2D.DataType = System.Type.GetType("System.String");
      column_Telepen_2D.Unique = false;
      Telepen_2D.Columns.Add(column_Telepen_2D);

      //创建Format列
      column_Telepen_2D = new DataColumn("Format");
      // Format is a Telepen_2D column that no other table has.
      column_Telepen_2D.DataType = System.Type.GetType("System.String");
      column_Telepen_2D.Unique = false;
      Telepen_2D.Columns.Add(column_Telepen_2D);

      //創建ProductName欄位 (FK)
      column_Telepen_2D = new DataColumn();

      column_Telepen_2D.ColumnName = "ProductName";
      column_Telepen_2D.DataType = System.Type.GetType("System.String");
      column_Telepen_2D.Unique = false;
      Telepen_2D.Columns.Add(column_Telepen_2D);

      //加入Telepen_2D到DataSet
      temp_ds.Tables.Add(Telepen_2D);

      //設定Telepen_2D的PK和Unique Constraint
      DataColumn[] pk_Telepen_2D = new DataColumn[1];

      pk_Telepen_2D[0] = temp_ds.Tables["Telepen_2D"].Columns["ProductName"];
      temp_ds.Tables["Telepen_2D"].Constraints.Add("PK_PRODUCT", pk_Telepen_2D[0], true);


      //Relations of Reader & Telepen_2D Table
      DataRelation ReaderTelepen_2D = temp_ds.Relations.Add("ReaderTelepen_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["Telepen_2D"].Columns["ProductName"]);

      // The Telepen_2D element is nested under Reader.
      ReaderTelepen_2D.Nested = true;

      //創建UserPreferences_Extend_2D
      DataTable UserPreferences_Extend_2D = new DataTable("UserPreferences_Extend_2D");
      // UserPreferences_Extend_2D holds IlluminationPowerLevel, PredefinedImagerSettings and
      // Initial1DSearchArea, all as text. It is the last table the method creates.
      DataColumn column_UserPreferences_Extend_2D;

      //創建IlluminationPowerLevel欄位
      column_UserPreferences_Extend_2D = new DataColumn("IlluminationPowerLevel");
      column_UserPreferences_Extend_2D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_Extend_2D.Unique = false;
      UserPreferences_Extend_2D.Columns.Add(column_UserPreferences_Extend_2D);

      //创建PredefinedImagerSettings列
      column_UserPreferences_Extend_2D = new DataColumn("PredefinedImagerSettings");
      column_UserPreferences_Extend_2D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_Extend_2D.Unique = false;
      UserPreferences_Extend_2D.Columns.Add(column_UserPreferences_Extend_2D);

      //创建Initial1DSearchArea列
      column_UserPreferences_Extend_2D = new DataColumn("Initial1DSearchArea");
      column_UserPreferences_Extend_2D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_Extend_2D.Unique = false;
      UserPreferences_Extend_2D.Columns.Add(column_UserPreferences_Extend_2D);

      //創建ProductName欄位 (FK)
      column_UserPreferences_Extend_2D = new DataColumn();

      column_UserPreferences_Extend_2D.ColumnName = "ProductName";
      column_UserPreferences_Extend_2D.DataType = System.Type.GetType("System.String");
      column_UserPreferences_Extend_2D.Unique = false;
      UserPreferences_Extend_2D.Columns.Add(column_UserPreferences_Extend_2D);

      //加入UserPreferences_Extend_2D到DataSet
      temp_ds.Tables.Add(UserPreferences_Extend_2D);

      //設定UserPreferences_Extend_2D的PK和Unique Constraint
      DataColumn[] pk_UserPreferences_Extend_2D = new DataColumn[1];

      pk_UserPreferences_Extend_2D[0] = temp_ds.Tables["UserPreferences_Extend_2D"].Columns["ProductName"];
      // The primary key on ProductName allows one row per product, as in every other table.
      temp_ds.Tables["UserPreferences_Extend_2D"].Constraints.Add("PK_PRODUCT", pk_UserPreferences_Extend_2D[0], true);


      //Relations of Reader & UserPreferences_Extend_2D Table
      DataRelation ReaderUserPreferences_Extend_2D = temp_ds.Relations.Add("ReaderUserPreferences_Extend_2D",
                  temp_ds.Tables["Reader"].Columns["ProductName"],
                  temp_ds.Tables["UserPreferences_Extend_2D"].Columns["ProductName"]);

      // This final nested relation completes the schema: 52 tables and 51 relations, all keyed on
      // ProductName. To fill the DataSet, a Device row must exist before its Reader row, and a
      // Reader row before any settings row for that product. Otherwise the foreign keys reject the
      // child while constraints are enforced. For example, product "X" needs a Device row, then a
      // Reader row, then up to one row in each settings table.
      ReaderUserPreferences_Extend_2D.Nested = true;
    }
  }
}

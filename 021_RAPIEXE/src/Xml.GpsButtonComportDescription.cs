/*
 * Builds empty, typed table layouts inside a DataSet the caller passes in, so that device settings
 * can be held as rows and read from or written to XML in a fixed shape. Each of the five static
 * methods adds its tables, gives each table a primary key and, where tables form a hierarchy,
 * links them on ProductName with a DataRelation marked Nested, so WriteXml writes child rows
 * inside their parent's element. The GPS, ButtonNew, Button and Comport layouts all start with the
 * same eleven-column Device table and then add their own tables. The Description layout adds only
 * a standalone Describe table. Table names must be unique in a DataSet, so two of the
 * Device-building methods cannot run on the same DataSet, and within each method a table must be
 * added before it is fetched back by name.
 */
using System;
using System.Xml;
using System.Data;

namespace RAPI_EXE
{
	partial class Xml
	{

        // -----------------------------------------------
        // GPS schema
        // -----------------------------------------------
        // exist productname relation
        //
        public static void GPS_XmlSchema(DataSet temp_ds)
        {
            // Device is the parent table of the GPS layout: one row per product, keyed by
            // ProductName, holding identity and settings columns. The GPS table is nested under it
            // through the DeviceGPS relation.
            DataTable Device;
            // One DataColumn variable serves every column. Each new DataColumn() gives a fresh
            // object, and the previous one stays owned by the table it was added to. At the end
            // the variable is pointed at an existing column to name the primary key.
            DataColumn Columns;

            // Create new DataTable "Device".
            Device = new DataTable("Device");

            // Create ProductName column.
            Columns = new DataColumn();
            // Columns are added in this order, so their ordinal positions and the order of child
            // elements inside each Device element of written XML follow it. Moving or inserting a
            // column shifts any access by ordinal index.
            Columns.ColumnName = "ProductName";
            // Type.GetType with the full type name gives typeof(string). The column then converts
            // every value assigned to it to that type before storing it.
            Columns.DataType = System.Type.GetType("System.String");
            // Unique = false is already the DataColumn default. ProductName still ends up unique
            // and non-null because the primary key set after the table is added marks it so.
            Columns.Unique = false;
            // Adding a second column with the same name to one table would throw a
            // DuplicateNameException, so each name appears once per table.
            Device.Columns.Add(Columns);

            // Create DeviceId Column.
            Columns = new DataColumn();
            // DeviceId and UUID are plain strings with no uniqueness rule, so two products may
            // carry the same DeviceId or UUID.
            Columns.ColumnName = "DeviceId";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create UUID Column.
            Columns = new DataColumn();
            Columns.ColumnName = "UUID";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create ManufactureDate Column.
            Columns = new DataColumn();
            // ManufactureDate is typed as string, not DateTime, so the table stores whatever text
            // it is given with no date parsing or format check.
            Columns.ColumnName = "ManufactureDate";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create AdvancedSetting Column.
            Columns = new DataColumn();
            Columns.ColumnName = "AdvancedSetting";
            // AdvancedSetting is Boolean: an assigned value must convert to bool, and a row that
            // never sets it holds DBNull rather than false.
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create ResetTerminal Column.
            Columns = new DataColumn();
            Columns.ColumnName = "ResetTerminal";
            // ResetTerminal is UInt64, so it holds only whole numbers from 0 to
            // 18446744073709551615. Assigning -1, or text that is not a number, raises an
            // exception instead of storing the value.
            Columns.DataType = System.Type.GetType("System.UInt64");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create FileTransferDelay Column.
            Columns = new DataColumn();
            Columns.ColumnName = "FileTransferDelay";
            // Both delay columns are strings, so no numeric range or unit is enforced here. A
            // caller that needs a number must parse it.
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create AutoRunDelay Column.
            Columns = new DataColumn();
            Columns.ColumnName = "AutoRunDelay";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create WifiPower Column.
            Columns = new DataColumn();
            Columns.ColumnName = "WifiPower";
            // The three power columns are UInt32, with a range of 0 to 4294967295. A negative or
            // fractional value cannot be stored in them.
            Columns.DataType = System.Type.GetType("System.UInt32");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create BTPower Column.
            Columns = new DataColumn();
            Columns.ColumnName = "BTPower";
            Columns.DataType = System.Type.GetType("System.UInt32");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create WWANPower Column.
            Columns = new DataColumn();
            Columns.ColumnName = "WWANPower";
            Columns.DataType = System.Type.GetType("System.UInt32");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Add the new DataTable to the DataSet.
            temp_ds.Tables.Add(Device);

            // Set the primary key column.
            Columns = temp_ds.Tables["Device"].Columns["ProductName"];
            // The table is fetched back by name, so it must already be in the DataSet at this
            // point. Constraints.Add(name, column, true) creates a UniqueConstraint named
            // PK_PRODUCT and makes it the primary key. A second Device row with ProductName "X",
            // or one with no ProductName, is then rejected with a ConstraintException while
            // constraints are enforced.
            temp_ds.Tables["Device"].Constraints.Add("PK_PRODUCT", Columns, true);


            //
            // Create GPS Table
            //
            DataTable GPS;

            // Create new DataTable "GPS".
            GPS = new DataTable("GPS");

            // Create UUID Column.
            Columns = new DataColumn();
            // The GPS child table holds only a UUID plus the ProductName that ties it to its
            // Device row.
            Columns.ColumnName = "UUID";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            GPS.Columns.Add(Columns);

            // Create ProductName Column.
            Columns = new DataColumn();
            // ProductName is the link column to Device. It also becomes GPS's own primary key, so
            // each product has at most one GPS row.
            Columns.ColumnName = "ProductName";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            GPS.Columns.Add(Columns);

            // Add the new DataTable to the DataSet.
            temp_ds.Tables.Add(GPS);

            // Set the primary key column.
            Columns = temp_ds.Tables["GPS"].Columns["ProductName"];
            // GPS keys on ProductName, so a second GPS row for the same product is refused just as
            // on Device. The DeviceGPS relation that follows links Device.ProductName to
            // GPS.ProductName, and Relations.Add by default also creates the matching foreign key,
            // so a GPS row needs an existing Device row with that name. Both tables are already in
            // the DataSet, which Relations.Add requires. Nested then writes each GPS element
            // inside its Device element.
            temp_ds.Tables["GPS"].Constraints.Add("PK_PRODUCT", Columns, true);

            // Create DeviceGPS relation.
            DataRelation Relation = temp_ds.Relations.Add("DeviceGPS",
            temp_ds.Tables["Device"].Columns["ProductName"], temp_ds.Tables["GPS"].Columns["ProductName"]);
            // Set nested property.
            Relation.Nested = true;

        }

        // ---------------------------------------------------
        // ButtonNew schema
        // ---------------------------------------------------
        public static void ButtonNew_XmlSchema(DataSet temp_ds)
        {
            // Device is the same eleven-column table as in the GPS layout. No relation or foreign
            // key in this method refers to it, so it stays a separate top-level table beside the
            // ButtonSetting, Buttons and ButtonInfo chain.
            DataTable Device;
            DataColumn Columns;
            // ForeignKey is reused for both explicit foreign key constraints in this method:
            // ButtonSetting to Buttons, then Buttons to ButtonInfo.
            ForeignKeyConstraint ForeignKey;

            // Create new DataTable "Device".
            Device = new DataTable("Device");

            // Create ProductName column.
            Columns = new DataColumn();
            // Columns, order and types here match the Device table of GPS_XmlSchema, so a Device
            // element has the same child elements in each layout that builds it.
            Columns.ColumnName = "ProductName";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create DeviceId Column.
            Columns = new DataColumn();
            Columns.ColumnName = "DeviceId";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create UUID Column.
            Columns = new DataColumn();
            Columns.ColumnName = "UUID";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create ManufactureDate Column.
            Columns = new DataColumn();
            Columns.ColumnName = "ManufactureDate";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create AdvancedSetting Column.
            Columns = new DataColumn();
            Columns.ColumnName = "AdvancedSetting";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create ResetTerminal Column.
            Columns = new DataColumn();
            Columns.ColumnName = "ResetTerminal";
            // ResetTerminal is again UInt64 and the power columns UInt32, so the same ranges and
            // conversion failures apply as in the GPS layout.
            Columns.DataType = System.Type.GetType("System.UInt64");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create FileTransferDelay Column.
            Columns = new DataColumn();
            Columns.ColumnName = "FileTransferDelay";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create AutoRunDelay Column.
            Columns = new DataColumn();
            Columns.ColumnName = "AutoRunDelay";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create WifiPower Column.
            Columns = new DataColumn();
            Columns.ColumnName = "WifiPower";
            Columns.DataType = System.Type.GetType("System.UInt32");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create BTPower Column.
            Columns = new DataColumn();
            Columns.ColumnName = "BTPower";
            Columns.DataType = System.Type.GetType("System.UInt32");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create WWANPower Column.
            Columns = new DataColumn();
            Columns.ColumnName = "WWANPower";
            Columns.DataType = System.Type.GetType("System.UInt32");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Add the new DataTable to the DataSet.
            temp_ds.Tables.Add(Device);

            // Set the primary key column.
            Columns = temp_ds.Tables["Device"].Columns["ProductName"];
            // PK_PRODUCT makes ProductName unique and non-null in this Device table as well.
            temp_ds.Tables["Device"].Constraints.Add("PK_PRODUCT", Columns, true);


            //
            // Create ButtonSetting Table
            //
            DataTable ButtonSetting;

            // Create new DataTable "ButtonSetting".
            ButtonSetting = new DataTable("ButtonSetting");

            // Create DeviceType Column.
            Columns = new DataColumn();
            // DeviceType and KeypadType are Int32. Values must convert to a whole number in the
            // signed 32-bit range, or the assignment throws.
            Columns.ColumnName = "DeviceType";
            Columns.DataType = System.Type.GetType("System.Int32");
            Columns.Unique = false;
            ButtonSetting.Columns.Add(Columns);

            // Create KeypadType Column.
            Columns = new DataColumn();
            Columns.ColumnName = "KeypadType";
            Columns.DataType = System.Type.GetType("System.Int32");
            Columns.Unique = false;
            ButtonSetting.Columns.Add(Columns);

            // Create ProductName Column.
            Columns = new DataColumn();
            // ProductName is ButtonSetting's key and the parent column for Buttons, which makes
            // ButtonSetting the top of the three-level chain down to ButtonInfo.
            Columns.ColumnName = "ProductName";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            ButtonSetting.Columns.Add(Columns);

            // Add the new DataTable to the DataSet.
            temp_ds.Tables.Add(ButtonSetting);

            // Set the primary key column.
            Columns = temp_ds.Tables["ButtonSetting"].Columns["ProductName"];
            // With ProductName as primary key, a product has at most one ButtonSetting row.
            temp_ds.Tables["ButtonSetting"].Constraints.Add("PK_PRODUCT", Columns, true);


            //
            // Create Buttons Table
            //
            DataTable Buttons;

            // Create new DataTable "Buttons".
            Buttons = new DataTable("Buttons");

            // Create ProductName Column.
            Columns = new DataColumn();
            // Buttons has only ProductName. With Nested relations above and below it, each Buttons
            // row becomes an element that sits inside its ButtonSetting element and wraps that
            // product's ButtonInfo elements.
            Columns.ColumnName = "ProductName";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Buttons.Columns.Add(Columns);

            // Add the new DataTable to the DataSet.
            temp_ds.Tables.Add(Buttons);

            // Set the primary key column.
            Columns = temp_ds.Tables["Buttons"].Columns["ProductName"];
            // Keying Buttons on ProductName allows one Buttons row per product. The explicit
            // foreign key that follows has ButtonSetting.ProductName as parent and
            // Buttons.ProductName as child. With constraints enforced, a Buttons row "A" needs a
            // ButtonSetting row "A" first, and under the default cascade rules deleting or
            // renaming that parent carries over to its Buttons row. The relation on the same
            // columns is then marked Nested.
            temp_ds.Tables["Buttons"].Constraints.Add("PK_PRODUCT", Columns, true);

            // Define ForeignKeyConstraint.
            ForeignKey = new ForeignKeyConstraint("FK_Device_Buttons",
            temp_ds.Tables["ButtonSetting"].Columns["ProductName"], temp_ds.Tables["Buttons"].Columns["ProductName"]);

            // Add the constraint.
            temp_ds.Tables["Buttons"].Constraints.Add(ForeignKey);

            // Create ButtonSetting Buttons relation.
            DataRelation Relation = temp_ds.Relations.Add("ButtonSettingButtons",
            temp_ds.Tables["ButtonSetting"].Columns["ProductName"],
            temp_ds.Tables["Buttons"].Columns["ProductName"]);
            // Set nested property.
            Relation.Nested = true;


            //
            // Create ButtonInfo Table
            //
            DataTable ButtonInfo;

            // Create new DataTable "ButtonInfo".
            ButtonInfo = new DataTable("ButtonInfo");

            // Create Normal_Default Column.
            Columns = new DataColumn();
            // ButtonInfo holds many rows per product, told apart by NO. The Normal_ and
            // FunctionMode_ groups each have Default, Current, KeyFlag, KeyCode and KeyShift
            // columns, all strings, so no numeric format is checked here.
            Columns.ColumnName = "Normal_Default";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            ButtonInfo.Columns.Add(Columns);

            // Create Normal_Current Column.
            Columns = new DataColumn();
            Columns.ColumnName = "Normal_Current";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            ButtonInfo.Columns.Add(Columns);

            // Create Normal_KeyFlag Column.
            Columns = new DataColumn();
            Columns.ColumnName = "Normal_KeyFlag";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            ButtonInfo.Columns.Add(Columns);

            // Create ProductName Column.
            Columns = new DataColumn();
            // ProductName sits among the Normal_ columns. Its position only affects ordinal
            // indexes and element order inside each ButtonInfo element, not how rows link to
            // Buttons.
            Columns.ColumnName = "ProductName";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            ButtonInfo.Columns.Add(Columns);

            // Create Normal_KeyCode Column.
            Columns = new DataColumn();
            Columns.ColumnName = "Normal_KeyCode";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            ButtonInfo.Columns.Add(Columns);

            // Create Normal_KeyShift Column.
            Columns = new DataColumn();
            Columns.ColumnName = "Normal_KeyShift";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            ButtonInfo.Columns.Add(Columns);

            // Create FunctionMode_Default Column.
            Columns = new DataColumn();
            Columns.ColumnName = "FunctionMode_Default";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            ButtonInfo.Columns.Add(Columns);

            // Create FunctionMode_Current Column.
            Columns = new DataColumn();
            Columns.ColumnName = "FunctionMode_Current";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            ButtonInfo.Columns.Add(Columns);

            // Create FunctionMode_KeyFlag Column.
            Columns = new DataColumn();
            Columns.ColumnName = "FunctionMode_KeyFlag";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            ButtonInfo.Columns.Add(Columns);

            // Create FunctionMode_KeyCode Column.
            Columns = new DataColumn();
            Columns.ColumnName = "FunctionMode_KeyCode";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            ButtonInfo.Columns.Add(Columns);

            // Create FunctionMode_KeyShift Column.
            Columns = new DataColumn();
            Columns.ColumnName = "FunctionMode_KeyShift";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            ButtonInfo.Columns.Add(Columns);

            // Create NO Column.
            Columns = new DataColumn();
            Columns.ColumnName = "NO";
            // NO is UInt64 and becomes ButtonInfo's primary key. It must be non-null and unique
            // across the whole table, not per product: two products cannot both have a row with NO
            // 1.
            Columns.DataType = System.Type.GetType("System.UInt64");
            Columns.Unique = false;
            ButtonInfo.Columns.Add(Columns);

            // Create KeyLock Column.
            Columns = new DataColumn();
            Columns.ColumnName = "KeyLock";
            // KeyLock exists only in this layout's ButtonInfo. The Setting table of
            // Button_XmlSchema has no such column.
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            ButtonInfo.Columns.Add(Columns);

            // Add the new DataTable to the DataSet.
            temp_ds.Tables.Add(ButtonInfo);

            // Set the primary key column.
            Columns = temp_ds.Tables["ButtonInfo"].Columns["NO"];
            // PK_NO rejects a ButtonInfo row with no NO or with a NO already used.
            // FK_Device_ButtonInfo then has Buttons.ProductName as parent, so a ButtonInfo row for
            // "A" needs a Buttons row "A", which itself needs a ButtonSetting row "A". Rows must
            // be added from the top of the chain down while constraints are enforced. The nested
            // ButtonsButtonInfo relation places ButtonInfo elements inside their Buttons element.
            temp_ds.Tables["ButtonInfo"].Constraints.Add("PK_NO", Columns, true);

            // Define ForeignKeyConstraint.
            ForeignKey = new ForeignKeyConstraint("FK_Device_ButtonInfo",
            temp_ds.Tables["Buttons"].Columns["ProductName"], temp_ds.Tables["ButtonInfo"].Columns["ProductName"]);

            // Add the constraint.
            temp_ds.Tables["ButtonInfo"].Constraints.Add(ForeignKey);

            // Create Buttons ButtonInfo relation.
            DataRelation Relation2 = temp_ds.Relations.Add("ButtonsButtonInfo",
            temp_ds.Tables["Buttons"].Columns["ProductName"],
            temp_ds.Tables["ButtonInfo"].Columns["ProductName"]);
            // Set nested property.
            Relation2.Nested = true;
        }

        // ---------------------------------------------------
        // Button schema
        // ---------------------------------------------------
        public static void Button_XmlSchema(DataSet temp_ds)
        {
            // This is a two-level button layout: the shared Device table with Setting rows nested
            // directly under it, instead of a ButtonSetting and Buttons chain.
            DataTable Device;
            DataColumn Columns;
            // ForeignKey holds the one explicit constraint of this method, FK_Device_Setting.
            ForeignKeyConstraint ForeignKey;

            // Create new DataTable "Device".
            Device = new DataTable("Device");

            // Create ProductName column.
            Columns = new DataColumn();
            // Device columns, order and types match the other layouts, so XML written from any of
            // them shares the same Device element shape.
            Columns.ColumnName = "ProductName";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create DeviceId Column.
            Columns = new DataColumn();
            Columns.ColumnName = "DeviceId";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create UUID Column.
            Columns = new DataColumn();
            Columns.ColumnName = "UUID";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create ManufactureDate Column.
            Columns = new DataColumn();
            Columns.ColumnName = "ManufactureDate";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create AdvancedSetting Column.
            Columns = new DataColumn();
            Columns.ColumnName = "AdvancedSetting";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create ResetTerminal Column.
            Columns = new DataColumn();
            Columns.ColumnName = "ResetTerminal";
            // UInt64 and UInt32 columns here refuse negative values, as in the other Device
            // tables.
            Columns.DataType = System.Type.GetType("System.UInt64");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create FileTransferDelay Column.
            Columns = new DataColumn();
            Columns.ColumnName = "FileTransferDelay";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create AutoRunDelay Column.
            Columns = new DataColumn();
            Columns.ColumnName = "AutoRunDelay";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create WifiPower Column.
            Columns = new DataColumn();
            Columns.ColumnName = "WifiPower";
            Columns.DataType = System.Type.GetType("System.UInt32");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create BTPower Column.
            Columns = new DataColumn();
            Columns.ColumnName = "BTPower";
            Columns.DataType = System.Type.GetType("System.UInt32");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create WWANPower Column.
            Columns = new DataColumn();
            Columns.ColumnName = "WWANPower";
            Columns.DataType = System.Type.GetType("System.UInt32");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Add the new DataTable to the DataSet.
            temp_ds.Tables.Add(Device);

            // Set the primary key column.
            Columns = temp_ds.Tables["Device"].Columns["ProductName"];
            // Device must be in the DataSet and keyed before Setting is linked to it, because the
            // foreign key and relation below look it up by name.
            temp_ds.Tables["Device"].Constraints.Add("PK_PRODUCT", Columns, true);


            //
            // Create Setting Table
            //
            DataTable Setting;

            // Create new DataTable "Setting".
            Setting = new DataTable("Setting");

            // Create Normal_Default Column.
            Columns = new DataColumn();
            // Setting has the same Normal_ and FunctionMode_ string columns, ProductName and NO as
            // ButtonInfo in ButtonNew_XmlSchema, in the same order, but no KeyLock column.
            Columns.ColumnName = "Normal_Default";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Setting.Columns.Add(Columns);

            // Create Normal_Current Column.
            Columns = new DataColumn();
            Columns.ColumnName = "Normal_Current";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Setting.Columns.Add(Columns);

            // Create Normal_KeyFlag Column.
            Columns = new DataColumn();
            Columns.ColumnName = "Normal_KeyFlag";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Setting.Columns.Add(Columns);

            // Create ProductName Column.
            Columns = new DataColumn();
            // ProductName links each Setting row to its Device. It is not a key here, so many
            // Setting rows can share one product.
            Columns.ColumnName = "ProductName";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Setting.Columns.Add(Columns);

            // Create Normal_KeyCode Column.
            Columns = new DataColumn();
            Columns.ColumnName = "Normal_KeyCode";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Setting.Columns.Add(Columns);

            // Create Normal_KeyShift Column.
            Columns = new DataColumn();
            Columns.ColumnName = "Normal_KeyShift";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Setting.Columns.Add(Columns);

            // Create FunctionMode_Default Column.
            Columns = new DataColumn();
            Columns.ColumnName = "FunctionMode_Default";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Setting.Columns.Add(Columns);

            // Create FunctionMode_Current Column.
            Columns = new DataColumn();
            Columns.ColumnName = "FunctionMode_Current";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Setting.Columns.Add(Columns);

            // Create FunctionMode_KeyFlag Column.
            Columns = new DataColumn();
            Columns.ColumnName = "FunctionMode_KeyFlag";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Setting.Columns.Add(Columns);

            // Create FunctionMode_KeyCode Column.
            Columns = new DataColumn();
            Columns.ColumnName = "FunctionMode_KeyCode";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Setting.Columns.Add(Columns);

            // Create FunctionMode_KeyShift Column.
            Columns = new DataColumn();
            Columns.ColumnName = "FunctionMode_KeyShift";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Setting.Columns.Add(Columns);

            // Create NO Column.
            Columns = new DataColumn();
            // NO is UInt64 and is Setting's primary key, so it must be set on every row.
            Columns.ColumnName = "NO";
            Columns.DataType = System.Type.GetType("System.UInt64");
            Columns.Unique = false;
            Setting.Columns.Add(Columns);

            // Add the new DataTable to the DataSet.
            temp_ds.Tables.Add(Setting);

            // Set the primary key column.
            Columns = temp_ds.Tables["Setting"].Columns["NO"];
            // PK_NO makes NO unique across all Setting rows of all products together.
            // FK_Device_Setting then has Device.ProductName as parent, so with constraints
            // enforced a Setting row for "B" is refused unless a Device row "B" already exists.
            // Deleting that Device row also deletes its Setting rows under the default cascade
            // rule. The DeviceSetting relation, marked Nested, writes each Setting element inside
            // its Device element.
            temp_ds.Tables["Setting"].Constraints.Add("PK_NO", Columns, true);

            // Define ForeignKeyConstraint.
            ForeignKey = new ForeignKeyConstraint("FK_Device_Setting",
            temp_ds.Tables["Device"].Columns["ProductName"], temp_ds.Tables["Setting"].Columns["ProductName"]);

            // Add the constraint.
            temp_ds.Tables["Setting"].Constraints.Add(ForeignKey);

            // Create Device Setting relation.
            DataRelation Relation = temp_ds.Relations.Add("DeviceSetting",
            temp_ds.Tables["Device"].Columns["ProductName"], temp_ds.Tables["Setting"].Columns["ProductName"]);
            // Set nested property.
            Relation.Nested = true;

        }



        // ---------------------------------------------------
        // Comport schema
        // ---------------------------------------------------
        public static void Comport_XmlSchema(DataSet temp_ds)
        {
            // The Comport layout is the shared Device table plus at most one Comport row per
            // product, nested under its Device row.
            DataTable Device;
            DataColumn Columns;

            // Create new DataTable "Device".
            Device = new DataTable("Device");

            // Create ProductName column.
            Columns = new DataColumn();
            // The Device table is built column for column as in the other layouts. It is keyed on
            // ProductName before Comport is linked to it.
            Columns.ColumnName = "ProductName";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create DeviceId Column.
            Columns = new DataColumn();
            Columns.ColumnName = "DeviceId";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create UUID Column.
            Columns = new DataColumn();
            Columns.ColumnName = "UUID";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create ManufactureDate Column.
            Columns = new DataColumn();
            Columns.ColumnName = "ManufactureDate";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create AdvancedSetting Column.
            Columns = new DataColumn();
            Columns.ColumnName = "AdvancedSetting";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create ResetTerminal Column.
            Columns = new DataColumn();
            Columns.ColumnName = "ResetTerminal";
            Columns.DataType = System.Type.GetType("System.UInt64");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create FileTransferDelay Column.
            Columns = new DataColumn();
            Columns.ColumnName = "FileTransferDelay";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create AutoRunDelay Column.
            Columns = new DataColumn();
            Columns.ColumnName = "AutoRunDelay";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create WifiPower Column.
            Columns = new DataColumn();
            Columns.ColumnName = "WifiPower";
            Columns.DataType = System.Type.GetType("System.UInt32");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create BTPower Column.
            Columns = new DataColumn();
            Columns.ColumnName = "BTPower";
            Columns.DataType = System.Type.GetType("System.UInt32");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Create WWANPower Column.
            Columns = new DataColumn();
            Columns.ColumnName = "WWANPower";
            Columns.DataType = System.Type.GetType("System.UInt32");
            Columns.Unique = false;
            Device.Columns.Add(Columns);

            // Add the new DataTable to the DataSet.
            temp_ds.Tables.Add(Device);

            // Set the primary key column.
            Columns = temp_ds.Tables["Device"].Columns["ProductName"];
            // The Device primary key must exist before the relation below uses Device.ProductName
            // as its parent column.
            temp_ds.Tables["Device"].Constraints.Add("PK_PRODUCT", Columns, true);


            //
            // Comport
            //
            DataTable Comport;

            // Create new DataTable "Comport".
            Comport = new DataTable("Comport");

            // Create COM1 Column.
            Columns = new DataColumn();
            // Comport has one string column for each of COM1 through COM9, so a row holds nine
            // port values. Each is stored as text with no check of its content.
            Columns.ColumnName = "COM1";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Comport.Columns.Add(Columns);

            // Create COM2 Column.
            Columns = new DataColumn();
            Columns.ColumnName = "COM2";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Comport.Columns.Add(Columns);

            // Create COM3 Column.
            Columns = new DataColumn();
            Columns.ColumnName = "COM3";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Comport.Columns.Add(Columns);

            // Create COM4 Column.
            Columns = new DataColumn();
            Columns.ColumnName = "COM4";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Comport.Columns.Add(Columns);

            // Create COM5 Column.
            Columns = new DataColumn();
            Columns.ColumnName = "COM5";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Comport.Columns.Add(Columns);

            // Create COM6 Column.
            Columns = new DataColumn();
            Columns.ColumnName = "COM6";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Comport.Columns.Add(Columns);

            // Create COM7 Column.
            Columns = new DataColumn();
            Columns.ColumnName = "COM7";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Comport.Columns.Add(Columns);

            // Create COM8 Column.
            Columns = new DataColumn();
            Columns.ColumnName = "COM8";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Comport.Columns.Add(Columns);

            // Create COM9 Column.
            Columns = new DataColumn();
            Columns.ColumnName = "COM9";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Comport.Columns.Add(Columns);

            // Create UUID Column.
            Columns = new DataColumn();
            // UUID is a plain string here too and is not tied to the UUID column of Device.
            Columns.ColumnName = "UUID";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Comport.Columns.Add(Columns);

            // Create ProductName Column.
            Columns = new DataColumn();
            // ProductName is Comport's link to Device and also its primary key.
            Columns.ColumnName = "ProductName";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Comport.Columns.Add(Columns);

            // Add the new DataTable to the DataSet.
            temp_ds.Tables.Add(Comport);

            // Set the primary key column.
            Columns = temp_ds.Tables["Comport"].Columns["ProductName"];
            // Keying Comport on ProductName limits a product to one Comport row. No
            // ForeignKeyConstraint is built by hand here. The DeviceComport relation is added with
            // Relations.Add's default of creating constraints, so the foreign key to Device still
            // exists, and Nested places each Comport element inside its Device element.
            temp_ds.Tables["Comport"].Constraints.Add("PK_PRODUCT", Columns, true);

            // Create Comport relation.
            DataRelation Relation = temp_ds.Relations.Add("DeviceComport",
            temp_ds.Tables["Device"].Columns["ProductName"], temp_ds.Tables["Comport"].Columns["ProductName"]);
            // Set nested property.
            Relation.Nested = true;

        }

        // ---------------------------------------------------
        // Description information
        // ---------------------------------------------------
        public static void Description_XmlSchema(DataSet temp_ds)
        {
            // Describe is a standalone table with no relation: one row per project, keyed by
            // ProjectName, holding flags, paths and Int32 settings.
            DataTable Describe;
            DataColumn Columns;

            // Create new DataTable.
            Describe = new DataTable("Describe");

            // Create ProjectName column.
            Columns = new DataColumn();
            // ProjectName becomes unique and non-null once the primary key is set at the end of
            // the method.
            Columns.ColumnName = "ProjectName";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create DeviceName Column.
            Columns = new DataColumn();
            Columns.ColumnName = "DeviceName";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create ReaderID Column.
            Columns = new DataColumn();
            // ReaderID and KeypadType are Int32. Text that does not convert to a signed 32-bit
            // whole number is rejected.
            Columns.ColumnName = "ReaderID";
            Columns.DataType = System.Type.GetType("System.Int32");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create KeypadType Column.
            Columns = new DataColumn();
            Columns.ColumnName = "KeypadType";
            Columns.DataType = System.Type.GetType("System.Int32");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create IsExistRFID Column.
            Columns = new DataColumn();
            // The Boolean columns from here on each accept only values that convert to bool. A row
            // that leaves one unset holds DBNull, which is neither true nor false.
            Columns.ColumnName = "IsExistRFID";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create UpdateOS Column.
            Columns = new DataColumn();
            Columns.ColumnName = "UpdateOS";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create UpdatePartition Column.
            Columns = new DataColumn();
            Columns.ColumnName = "UpdatePartition";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create UpdateSplash Column.
            Columns = new DataColumn();
            Columns.ColumnName = "UpdateSplash";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create UpdateConfiguration Column.
            Columns = new DataColumn();
            Columns.ColumnName = "UpdateConfiguration";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create UpdateFromSD Column.
            Columns = new DataColumn();
            Columns.ColumnName = "UpdateFromSD";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create OSPath Column.
            Columns = new DataColumn();
            // The four path columns are plain strings. Nothing here checks that they name existing
            // files or folders.
            Columns.ColumnName = "OSPath";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create PartitionPath Column.
            Columns = new DataColumn();
            Columns.ColumnName = "PartitionPath";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create SplashPath Column.
            Columns = new DataColumn();
            Columns.ColumnName = "SplashPath";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create SDCardPath Column.
            Columns = new DataColumn();
            Columns.ColumnName = "SDCardPath";
            Columns.DataType = System.Type.GetType("System.String");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create AutoInstallation Column.
            Columns = new DataColumn();
            // AutoInstallation, AutoRun and the feature columns after them are Boolean flags of
            // the same kind as the update columns above.
            Columns.ColumnName = "AutoInstallation";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create AutoRun Column.
            Columns = new DataColumn();
            Columns.ColumnName = "AutoRun";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create ComPort Column.
            Columns = new DataColumn();
            Columns.ColumnName = "ComPort";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create BarcodeReader Column.
            Columns = new DataColumn();
            Columns.ColumnName = "BarcodeReader";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create RFIDReader Column.
            Columns = new DataColumn();
            Columns.ColumnName = "RFIDReader";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create ButtonAssignment Column.
            Columns = new DataColumn();
            Columns.ColumnName = "ButtonAssignment";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create Wireless Column.
            Columns = new DataColumn();
            Columns.ColumnName = "Wireless";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create WiFi Column.
            Columns = new DataColumn();
            Columns.ColumnName = "WiFi";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create CellularData Column.
            Columns = new DataColumn();
            Columns.ColumnName = "CellularData";
            Columns.DataType = System.Type.GetType("System.Boolean");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Create WiFiType Column.
            Columns = new DataColumn();
            Columns.ColumnName = "WiFiType";
            // WiFiType is Int32, the only integer among the trailing wireless columns.
            Columns.DataType = System.Type.GetType("System.Int32");
            Columns.Unique = false;
            Describe.Columns.Add(Columns);

            // Describe is the only table this method adds, so the method can run on a DataSet that
            // already holds one of the Device-based layouts, as long as no Describe table exists
            // there yet.
            temp_ds.Tables.Add(Describe);

            // Set the primary key column.
            Columns = temp_ds.Tables["Describe"].Columns["ProjectName"];
            // PK_PRODUCT on ProjectName rejects a second Describe row with the same ProjectName,
            // or a row with none, while constraints are enforced.
            temp_ds.Tables["Describe"].Constraints.Add("PK_PRODUCT", Columns, true);

        }

    }
}

/*
 * Builds the table layout that a DataSet needs before device settings can be held in rows or
 * written as XML. Each of the three static methods adds the same Device table and then the tables
 * for one group: WIFI, BT or WWAN. Child tables link to their parent on ProductName through unique
 * keys, foreign keys and nested relations, so written XML places each child row inside its
 * parent's element. Nothing is returned. The caller creates the DataSet, calls one method, then
 * loads or writes rows. Every method adds a table named Device, so calling two of them on one
 * DataSet throws DuplicateNameException at the second Add.
 */
using System;

using System.Data;

namespace RAPI_EXE
{
    partial class Xml
    {
        /// <summary>
        /// Adds four tables to temp_ds: Device, then WIFI under Device, then WIFI_Config and
        /// WIFI_3rd, both under WIFI, all joined on ProductName. The steps run parent before child
        /// because each key, foreign key and relation finds its tables by name through
        /// temp_ds.Tables, so a table must be in temp_ds before it is linked. A null temp_ds throws
        /// NullReferenceException at the first Tables access. With the default cascading rules,
        /// deleting a Device row removes its WIFI row and, through that row, its WIFI_Config and
        /// WIFI_3rd rows.
        /// </summary>
        public static void WIFI_XmlSchema( DataSet temp_ds )
        {
            //Device
            DataTable mlsDev = new DataTable("Device");
            // One DataColumn variable is reused: each new instance is named, typed and added in
            // turn, so the order of the Add calls sets the column ordinals. Unique = false is
            // already the default; ProductName is made unique below by the primary key anyway.
            DataColumn fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "ProductName";
            fldmPrdctNa.DataType = System.Type.GetType("System.String");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "DeviceId";
            fldmPrdctNa.DataType = System.Type.GetType("System.String");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "UUID";
            fldmPrdctNa.DataType = System.Type.GetType("System.String");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "ManufactureDate";
            fldmPrdctNa.DataType = System.Type.GetType("System.String");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "AdvancedSetting";
            // AdvancedSetting is the only Boolean column in Device; every other Device column is a
            // string or an unsigned integer.
            fldmPrdctNa.DataType = System.Type.GetType("System.Boolean");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "ResetTerminal";
            // ResetTerminal is UInt64, the only 64-bit column in these schemas, so it holds 0 to
            // 18446744073709551615 and cannot store a negative value.
            fldmPrdctNa.DataType = System.Type.GetType("System.UInt64");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            // FileTransferDelay and AutoRunDelay are strings, not numbers, so any text is accepted
            // and no range or format check happens at this level.
            fldmPrdctNa.ColumnName = "FileTransferDelay";
            fldmPrdctNa.DataType = System.Type.GetType("System.String");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "AutoRunDelay";
            fldmPrdctNa.DataType = System.Type.GetType("System.String");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            // WifiPower, BTPower and WWANPower are UInt32, so each holds 0 to 4294967295, and a
            // negative value fails conversion when it is assigned to a row.
            fldmPrdctNa.ColumnName = "WifiPower";
            fldmPrdctNa.DataType = System.Type.GetType("System.UInt32");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "BTPower";
            fldmPrdctNa.DataType = System.Type.GetType("System.UInt32");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "WWANPower";
            fldmPrdctNa.DataType = System.Type.GetType("System.UInt32");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            // The table joins temp_ds before its key is set because the next lines reach it
            // through temp_ds.Tables["Device"]. If temp_ds already holds a Device table, this Add
            // throws DuplicateNameException.
            temp_ds.Tables.Add(mlsDev);

            // Passing true makes this UniqueConstraint the table's primary key, which also makes
            // ProductName non-null. While constraints are enforced, adding a second Device row
            // whose ProductName equals an existing one, say two rows both named X, throws
            // ConstraintException.
            DataColumn [] mlsDevPk = new DataColumn[1];
            mlsDevPk[0] = temp_ds.Tables["Device"].Columns[ "ProductName" ];
            temp_ds.Tables["Device"].Constraints.Add("PK_PRODUCT",mlsDevPk[0],true);

            //WIFI
            DataTable mlsWifi = new DataTable("WIFI");
            // Most WIFI columns are UInt32. The exceptions are testPower (Int32) and the string
            // columns certPath, adminPasswordBuffer, Reserved0, Reserved1, UUID and ProductName.
            // ProductName is added last and serves as both the key and the link to Device.
            DataColumn fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "fragThreshold";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "RTSThreshold";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "RxDiversity";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "TxDiversity";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "roamTrigger";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "roamDelta";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "roamPeriod";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "preamble";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "g_shortslot";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "BTcoexist";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "pingPayload";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "pingTimeout";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "pingDelay";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "radioState";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "displayPasswords";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "adminOverride";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "txMax";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "FCCtest";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "testChannel";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "testRate";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "testPower";
            // testPower is the only signed integer in WIFI, so unlike the UInt32 columns around
            // it, it can hold a value such as -5.
            fldmDNa.DataType = System.Type.GetType("System.Int32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "regDomain";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "ledUsed";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "txTestTimeout";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "WMEenabled";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "CCXfeatures";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "certPath";
            fldmDNa.DataType = System.Type.GetType("System.String");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            // adminPasswordSize, adminPasswordBuffer and adminPasswordOffset are three independent
            // columns. Nothing in this schema checks that the size matches the buffer's length or
            // that the offset is in range.
            fldmDNa.ColumnName = "adminPasswordSize";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "adminPasswordBuffer";
            fldmDNa.DataType = System.Type.GetType("System.String");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "adminPasswordOffset";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "bLRS";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "avgWindow";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "probeDelay";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "polledIRQ";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "keepAlive";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "trayIcon";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "aggScanTimer";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "authTimeout";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "autoProfile";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            // Reserved0 is a string column like Reserved1 further down, so it accepts any text and
            // carries no type check.
            fldmDNa.ColumnName = "Reserved0";
            fldmDNa.DataType = System.Type.GetType("System.String");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "txMaxA";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "adminFiles";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "DFSchannels";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "interferenceMode";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "authServerType";
            fldmDNa.DataType = System.Type.GetType("System.UInt32");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "Reserved1";
            fldmDNa.DataType = System.Type.GetType("System.String");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            // UUID is a plain string here and is not part of any key, so two WIFI rows may share a
            // UUID.
            fldmDNa.ColumnName = "UUID";
            fldmDNa.DataType = System.Type.GetType("System.String");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            fldmDNa = new DataColumn();
            fldmDNa.ColumnName = "ProductName";
            fldmDNa.DataType = System.Type.GetType("System.String");
            fldmDNa.Unique = false;
            mlsWifi.Columns.Add(fldmDNa);
            // WIFI must be in temp_ds before the foreign key below is built, because that key
            // joins a column of Device to a column of WIFI, and both tables must belong to the
            // same DataSet.
            temp_ds.Tables.Add(mlsWifi);

            // ProductName is also WIFI's primary key, so a product has at most one WIFI row.
            // Reusing the name PK_PRODUCT from Device is allowed because constraint names only
            // need to be unique within one table's collection.
            DataColumn [] mlsWifiPk = new DataColumn [1];
            mlsWifiPk[0] = temp_ds.Tables["WIFI"].Columns[ "ProductName" ];
            temp_ds.Tables["WIFI"].Constraints.Add("PK_PRODUCT",mlsWifiPk[0],true);

            // This foreign key ties WIFI.ProductName to Device.ProductName. While constraints are
            // enforced, adding a WIFI row for product Y when Device has no row named Y throws. Its
            // default update and delete rules cascade, so renaming a Device row renames its WIFI
            // row, and deleting the Device row removes it.
            ForeignKeyConstraint fk = new ForeignKeyConstraint(
                "FK_WIFI",
                temp_ds.Tables["Device"].Columns[ "ProductName" ],
                temp_ds.Tables["WIFI"].Columns[ "ProductName" ]);

            temp_ds.Tables["WIFI"].Constraints.Add(fk);

            // The named relation DeviceWIFI lets code move between the linked rows with
            // GetChildRows and GetParentRow. Its name must be unique among temp_ds.Relations.
            DataRelation relation = temp_ds.Relations.Add("DeviceWIFI", 
                temp_ds.Tables["Device"].Columns["ProductName"],temp_ds.Tables["WIFI"].Columns["ProductName"]);
            // With Nested set, WriteXml puts each WIFI element inside the Device element that has
            // the same ProductName instead of listing it at the top level, and the written schema
            // shows WIFI as a child of Device.
            relation.Nested = true;

            //WIFI_Config
            DataTable mlsWifiConfig = new DataTable("WIFI_Config");
            // WIFI_Config holds one row per named configuration. Its columns are Int32, UInt32 or
            // string. The Size, Buffer and Offset groups for user name, user password and psk are
            // separate columns with no link between them in this schema.
            DataColumn fldmact = new DataColumn();
            fldmact.ColumnName = "activeProfile";
            fldmact.DataType = System.Type.GetType("System.Int32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "configName";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "SSID";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "clientName";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "txPower";
            fldmact.DataType = System.Type.GetType("System.Int32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "authType";
            fldmact.DataType = System.Type.GetType("System.UInt32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "eapType";
            fldmact.DataType = System.Type.GetType("System.UInt32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "powerSave";
            fldmact.DataType = System.Type.GetType("System.UInt32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "wepType";
            fldmact.DataType = System.Type.GetType("System.UInt32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "bitRate";
            fldmact.DataType = System.Type.GetType("System.UInt32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "radioMode";
            fldmact.DataType = System.Type.GetType("System.UInt32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            // userNameSize, userNameOffset and the other Size and Offset columns in this table are
            // Int32, unlike the UInt32 settings above, so they can hold negative values.
            fldmact.ColumnName = "userNameSize";
            fldmact.DataType = System.Type.GetType("System.Int32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "userNameBuffer";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "userNameOffset";
            fldmact.DataType = System.Type.GetType("System.Int32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "userPwdSize";
            fldmact.DataType = System.Type.GetType("System.Int32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "userPwdBuffer";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "userPwdOffset";
            fldmact.DataType = System.Type.GetType("System.Int32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "pskSize";
            fldmact.DataType = System.Type.GetType("System.Int32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "pskBuffer";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "pskOffset";
            fldmact.DataType = System.Type.GetType("System.Int32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "webKeysSize";
            fldmact.DataType = System.Type.GetType("System.Int32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            // TxKey is an Int32 stored beside webKey_1 to webKey_4. Nothing here limits its value
            // to a range that picks one of those four columns.
            fldmact = new DataColumn();
            fldmact.ColumnName = "TxKey";
            fldmact.DataType = System.Type.GetType("System.Int32");
            fldmact.Unique = false;

            // The four webKey_ columns are separate strings, so an empty or null key column is
            // accepted. webKeysSize and webKeysOffset are not checked against them.
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "webKey_1";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "webKey_2";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "webKey_3";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "webKey_4";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "webKeysOffset";
            fldmact.DataType = System.Type.GetType("System.Int32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "pacFileName";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "pacPassword";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "userCert";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "certLocation";
            fldmact.DataType = System.Type.GetType("System.Int32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "caCert";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);

            // UUID and ProductName come near the end as in WIFI. ProductName carries the link to
            // the parent WIFI row.
            fldmact = new DataColumn();
            fldmact.ColumnName = "UUID";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            fldmact = new DataColumn();
            fldmact.ColumnName = "ProductName";
            fldmact.DataType = System.Type.GetType("System.String");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);

            // NO is a plain UInt32 column here, outside every key, so two configurations may share
            // the same NO.
            fldmact = new DataColumn();
            fldmact.ColumnName = "NO";
            fldmact.DataType = System.Type.GetType("System.UInt32");
            fldmact.Unique = false;
            mlsWifiConfig.Columns.Add(fldmact);
            // The table has to be in temp_ds before its key and foreign key are added, because
            // both are reached through temp_ds.Tables["WIFI_Config"].
            temp_ds.Tables.Add(mlsWifiConfig);

            // The key is configName, not ProductName. One product can therefore have many
            // configurations, but a name must be unique across the whole table: if two products
            // each try to store a configuration named Default, the second one throws
            // ConstraintException. configName also becomes non-null.
            DataColumn[] mlsWifiConfigPk = new DataColumn [1];
            mlsWifiConfigPk[0] = temp_ds.Tables["WIFI_Config"].Columns[ "configName" ];
            temp_ds.Tables["WIFI_Config"].Constraints.Add("PK_configName",mlsWifiConfigPk[0],true);

            // The parent of this foreign key is WIFI.ProductName, not Device, so a configuration
            // can only be added after a WIFI row exists for its product. Reusing the name FK_WIFI
            // is allowed because this key goes into WIFI_Config's own constraint collection.
            fk = new ForeignKeyConstraint(
                "FK_WIFI",
                temp_ds.Tables["WIFI"].Columns[ "ProductName" ],
                temp_ds.Tables["WIFI_Config"].Columns[ "ProductName" ]);

            temp_ds.Tables["WIFI_Config"].Constraints.Add(fk);

            // This relation links WIFI_Config rows to their WIFI row on ProductName, one level
            // below DeviceWIFI.
            relation = temp_ds.Relations.Add("WIFIConfig", 
                temp_ds.Tables["WIFI"].Columns["ProductName"],
                temp_ds.Tables["WIFI_Config"].Columns["ProductName"]);
            // With both relations nested, written XML goes Device, then WIFI inside it, then each
            // WIFI_Config inside that WIFI element. A product with no WIFI row cannot hold
            // configurations.
            relation.Nested = true;

            //WIFI_3rd
            DataTable mlsWifi3rd = new DataTable("WIFI_3rd");
            // WIFI_3rd repeats five settings that also appear in WIFI_Config: clientName,
            // powerSave, txPower, bitRate and radioMode. Here they are kept once per product,
            // because the key below is ProductName.
            DataColumn fldmact3 = new DataColumn();

            fldmact3.ColumnName = "clientName";
            fldmact3.DataType = System.Type.GetType("System.String");
            fldmact3.Unique = false;
            mlsWifi3rd.Columns.Add(fldmact3);
            fldmact3 = new DataColumn();
            fldmact3.ColumnName = "powerSave";
            fldmact3.DataType = System.Type.GetType("System.UInt32");
            fldmact3.Unique = false;
            mlsWifi3rd.Columns.Add(fldmact3);
            fldmact3 = new DataColumn();
            // txPower is Int32, as in WIFI_Config, so it can be negative, while powerSave, bitRate
            // and radioMode are UInt32.
            fldmact3.ColumnName = "txPower";
            fldmact3.DataType = System.Type.GetType("System.Int32");
            fldmact3.Unique = false;
            mlsWifi3rd.Columns.Add(fldmact3);
            fldmact3 = new DataColumn();
            fldmact3.ColumnName = "bitRate";
            fldmact3.DataType = System.Type.GetType("System.UInt32");
            fldmact3.Unique = false;
            mlsWifi3rd.Columns.Add(fldmact3);
            fldmact3 = new DataColumn();
            fldmact3.ColumnName = "radioMode";
            fldmact3.DataType = System.Type.GetType("System.UInt32");
            fldmact3.Unique = false;
            mlsWifi3rd.Columns.Add(fldmact3);

            fldmact3 = new DataColumn();
            fldmact3.ColumnName = "UUID";
            fldmact3.DataType = System.Type.GetType("System.String");
            fldmact3.Unique = false;
            mlsWifi3rd.Columns.Add(fldmact3);

            fldmact3 = new DataColumn();
            fldmact3.ColumnName = "ProductName";
            fldmact3.DataType = System.Type.GetType("System.String");
            fldmact3.Unique = false;
            mlsWifi3rd.Columns.Add(fldmact3);

            // The table is added before its key because the key below looks it up through
            // temp_ds.Tables["WIFI_3rd"].
            temp_ds.Tables.Add(mlsWifi3rd);

            // The key is named PK_NO but is built on ProductName, so each product has at most one
            // WIFI_3rd row and ProductName must be non-null.
            DataColumn[] mlsWifi3rdPk = new DataColumn [1];
            mlsWifi3rdPk[0] = temp_ds.Tables["WIFI_3rd"].Columns[ "ProductName" ];
            temp_ds.Tables["WIFI_3rd"].Constraints.Add("PK_NO",mlsWifi3rdPk[0],true);

            // Like WIFI_Config, WIFI_3rd depends on WIFI rather than on Device. A WIFI_3rd row
            // needs a WIFI row with the same ProductName, and deleting that WIFI row cascades to
            // it.
            fk = new ForeignKeyConstraint(
                "FK_3rd",
                temp_ds.Tables["WIFI"].Columns[ "ProductName" ],
                temp_ds.Tables["WIFI_3rd"].Columns[ "ProductName" ]);

            temp_ds.Tables["WIFI_3rd"].Constraints.Add(fk);

            // The relation has the same name as the table, WIFI_3rd. That is allowed because
            // relations and tables are kept in separate collections, but the name must still be
            // unique among temp_ds.Relations.
            relation = temp_ds.Relations.Add("WIFI_3rd", 
                temp_ds.Tables["WIFI"].Columns["ProductName"],
                temp_ds.Tables["WIFI_3rd"].Columns["ProductName"]);
            // Nested, so each WIFI_3rd element is written inside its WIFI element, next to the
            // WIFI_Config elements.
            relation.Nested = true;
        }

        /// <summary>
        /// Adds Device and BT to temp_ds. BT rows sit under Device, linked on ProductName, and are
        /// keyed by NO rather than ProductName, so one product can have many BT rows. temp_ds must
        /// not already hold a Device table, and a null temp_ds throws when the first table is
        /// added.
        /// </summary>
        public static void BT_XmlSchema(DataSet temp_ds )
        {
            //Device
            DataTable mlsDev = new DataTable("Device");
            // Device has the same columns, in the same order and with the same types, as in
            // WIFI_XmlSchema and WWAN_XmlSchema, so the Device element has the same shape in all
            // three layouts.
            DataColumn fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "ProductName";
            fldmPrdctNa.DataType = System.Type.GetType("System.String");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "DeviceId";
            fldmPrdctNa.DataType = System.Type.GetType("System.String");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "UUID";
            fldmPrdctNa.DataType = System.Type.GetType("System.String");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "ManufactureDate";
            fldmPrdctNa.DataType = System.Type.GetType("System.String");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "AdvancedSetting";
            fldmPrdctNa.DataType = System.Type.GetType("System.Boolean");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "ResetTerminal";
            fldmPrdctNa.DataType = System.Type.GetType("System.UInt64");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "FileTransferDelay";
            fldmPrdctNa.DataType = System.Type.GetType("System.String");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "AutoRunDelay";
            fldmPrdctNa.DataType = System.Type.GetType("System.String");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "WifiPower";
            fldmPrdctNa.DataType = System.Type.GetType("System.UInt32");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "BTPower";
            fldmPrdctNa.DataType = System.Type.GetType("System.UInt32");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);
            fldmPrdctNa = new DataColumn();
            fldmPrdctNa.ColumnName = "WWANPower";
            fldmPrdctNa.DataType = System.Type.GetType("System.UInt32");
            fldmPrdctNa.Unique = false;
            mlsDev.Columns.Add(fldmPrdctNa);

            // The table is added before the key because the key reaches it through
            // temp_ds.Tables["Device"].
            temp_ds.Tables.Add(mlsDev);

            DataColumn [] mlsDevPk = new DataColumn[1];
            mlsDevPk[0] = temp_ds.Tables["Device"].Columns[ "ProductName" ];
            temp_ds.Tables["Device"].Constraints.Add("PK_PRODUCT",mlsDevPk[0],true);

            //BT
            DataTable mlsBT = new DataTable("BT");
            // Every BT column is a string, including NO, so keys compare as text: 10 and 010 are
            // different keys. With a DataTable's default case-insensitive comparison, keys that
            // differ only in letter case count as equal.
            DataColumn fldmtName = new DataColumn();
            fldmtName.ColumnName = "MAC";
            fldmtName.DataType = System.Type.GetType("System.String");
            fldmtName.Unique = false;
            mlsBT.Columns.Add(fldmtName);
            fldmtName = new DataColumn();
            fldmtName.ColumnName = "PROFILE";
            fldmtName.DataType = System.Type.GetType("System.String");
            fldmtName.Unique = false;
            mlsBT.Columns.Add(fldmtName);
            fldmtName = new DataColumn();
            fldmtName.ColumnName = "PIN";
            fldmtName.DataType = System.Type.GetType("System.String");
            fldmtName.Unique = false;
            mlsBT.Columns.Add(fldmtName);
            fldmtName = new DataColumn();
            fldmtName.ColumnName = "UUID";
            fldmtName.DataType = System.Type.GetType("System.String");
            fldmtName.Unique = false;
            mlsBT.Columns.Add(fldmtName);
            fldmtName = new DataColumn();
            fldmtName.ColumnName = "ProductName";
            fldmtName.DataType = System.Type.GetType("System.String");
            fldmtName.Unique = false;
            mlsBT.Columns.Add(fldmtName);
            fldmtName = new DataColumn();
            fldmtName.ColumnName = "NO";
            fldmtName.DataType = System.Type.GetType("System.String");
            fldmtName.Unique = false;
            mlsBT.Columns.Add(fldmtName);

            // BT must join temp_ds before the key and the foreign key below, because the foreign
            // key's parent column is in Device and both tables must share one DataSet.
            temp_ds.Tables.Add(mlsBT);

            // The key is NO alone, so every BT row needs a present and distinct NO while
            // ProductName may repeat. For example, one product can own rows with NO 1, 2 and 3.
            DataColumn[] mlsBTPk = new DataColumn [2];
            mlsBTPk[0] = temp_ds.Tables["BT"].Columns[ "NO" ];
            temp_ds.Tables["BT"].Constraints.Add("PK_NO",mlsBTPk[0],true);

            // This foreign key checks that each BT.ProductName exists in Device. A BT row whose
            // ProductName is null is not checked, because a foreign key only tests non-null
            // values, and ProductName is not part of BT's key.
            ForeignKeyConstraint fk = new ForeignKeyConstraint(
                "FK_BT",
                temp_ds.Tables["Device"].Columns[ "ProductName" ],
                temp_ds.Tables["BT"].Columns[ "ProductName" ]);

            temp_ds.Tables["BT"].Constraints.Add(fk);

            // The relation DeviceBT gives code a named path from a Device row to its BT rows
            // through GetChildRows.
            DataRelation relation = temp_ds.Relations.Add("DeviceBT", 
                temp_ds.Tables["Device"].Columns["ProductName"],temp_ds.Tables["BT"].Columns["ProductName"]);
            // Nested, so WriteXml writes each BT element inside the Device element with the same
            // ProductName.
            relation.Nested = true;
        }

        /// <summary>
        /// Adds Device and WWAN to temp_ds, with the same preconditions as the other two methods.
        /// Unlike them, it adds no ForeignKeyConstraint itself. The three-argument Relations.Add at
        /// the end creates the linking constraints, so WWAN rows are still checked against Device.
        /// </summary>
        public static void WWAN_XmlSchema(DataSet temp_ds)
        {
            //Device
            DataTable mlsDev = new DataTable("Device");
            // Device is built column for column as in the other two methods, here through a
            // variable named dname.
            DataColumn dname = new DataColumn();
            dname.ColumnName = "ProductName";
            dname.DataType = System.Type.GetType("System.String");
            dname.Unique = false;
            mlsDev.Columns.Add(dname);
            dname = new DataColumn();
            dname.ColumnName = "DeviceId";
            dname.DataType = System.Type.GetType("System.String");
            dname.Unique = false;
            mlsDev.Columns.Add(dname);
            dname = new DataColumn();
            dname.ColumnName = "UUID";
            dname.DataType = System.Type.GetType("System.String");
            dname.Unique = false;
            mlsDev.Columns.Add(dname);
            dname = new DataColumn();
            dname.ColumnName = "ManufactureDate";
            dname.DataType = System.Type.GetType("System.String");
            dname.Unique = false;
            mlsDev.Columns.Add(dname);
            dname = new DataColumn();
            dname.ColumnName = "AdvancedSetting";
            dname.DataType = System.Type.GetType("System.Boolean");
            dname.Unique = false;
            mlsDev.Columns.Add(dname);
            dname = new DataColumn();
            dname.ColumnName = "ResetTerminal";
            dname.DataType = System.Type.GetType("System.UInt64");
            dname.Unique = false;
            mlsDev.Columns.Add(dname);
            dname = new DataColumn();
            dname.ColumnName = "FileTransferDelay";
            dname.DataType = System.Type.GetType("System.String");
            dname.Unique = false;
            mlsDev.Columns.Add(dname);
            dname = new DataColumn();
            dname.ColumnName = "AutoRunDelay";
            dname.DataType = System.Type.GetType("System.String");
            dname.Unique = false;
            mlsDev.Columns.Add(dname);
            dname = new DataColumn();
            dname.ColumnName = "WifiPower";
            dname.DataType = System.Type.GetType("System.UInt32");
            dname.Unique = false;
            mlsDev.Columns.Add(dname);
            dname = new DataColumn();
            dname.ColumnName = "BTPower";
            dname.DataType = System.Type.GetType("System.UInt32");
            dname.Unique = false;
            mlsDev.Columns.Add(dname);
            dname = new DataColumn();
            dname.ColumnName = "WWANPower";
            dname.DataType = System.Type.GetType("System.UInt32");
            dname.Unique = false;
            mlsDev.Columns.Add(dname);
            // The table joins temp_ds before its key, which finds it through
            // temp_ds.Tables["Device"].
            temp_ds.Tables.Add(mlsDev);

            DataColumn [] mlsDevPk = new DataColumn[1];
            mlsDevPk[0] = temp_ds.Tables["Device"].Columns[ "ProductName" ];
            temp_ds.Tables["Device"].Constraints.Add("PK_PRODUCT",mlsDevPk[0],true);

            //WWAN
            DataTable mlsWan = new DataTable("WWAN");
            // WWAN columns: onOff and No are UInt32 and the rest are strings, including
            // userPassword. Every field therefore accepts any text apart from those two numbers.
            DataColumn fldm = new DataColumn();
            fldm.ColumnName = "onOff";
            fldm.DataType = System.Type.GetType("System.UInt32");
            fldm.Unique = false;
            mlsWan.Columns.Add(fldm);
            fldm = new DataColumn();
            fldm.ColumnName = "entryName";
            fldm.DataType = System.Type.GetType("System.String");
            fldm.Unique = false;
            mlsWan.Columns.Add(fldm);
            fldm = new DataColumn();
            fldm.ColumnName = "phoneNumber";
            fldm.DataType = System.Type.GetType("System.String");
            fldm.Unique = false;
            mlsWan.Columns.Add(fldm);
            fldm = new DataColumn();
            fldm.ColumnName = "userName";
            fldm.DataType = System.Type.GetType("System.String");
            fldm.Unique = false;
            mlsWan.Columns.Add(fldm);
            fldm = new DataColumn();
            fldm.ColumnName = "userPassword";
            fldm.DataType = System.Type.GetType("System.String");
            fldm.Unique = false;
            mlsWan.Columns.Add(fldm);
            fldm = new DataColumn();
            fldm.ColumnName = "apName";
            fldm.DataType = System.Type.GetType("System.String");
            fldm.Unique = false;
            mlsWan.Columns.Add(fldm);
            fldm = new DataColumn();
            fldm.ColumnName = "callbackNumber";
            fldm.DataType = System.Type.GetType("System.String");
            fldm.Unique = false;
            mlsWan.Columns.Add(fldm);
            fldm = new DataColumn();
            fldm.ColumnName = "domainName";
            fldm.DataType = System.Type.GetType("System.String");
            fldm.Unique = false;
            mlsWan.Columns.Add(fldm);

            // UUID is a plain string column, outside every key, as in the other child tables.
            fldm = new DataColumn();
            fldm.ColumnName = "UUID";
            fldm.DataType = System.Type.GetType("System.String");
            fldm.Unique = false;
            mlsWan.Columns.Add(fldm);

            fldm = new DataColumn();
            fldm.ColumnName = "ProductName";
            fldm.DataType = System.Type.GetType("System.String");
            fldm.Unique = false;
            mlsWan.Columns.Add(fldm);
            fldm = new DataColumn();
            // The column is created under the name No, in mixed case.
            fldm.ColumnName = "No";
            fldm.DataType = System.Type.GetType("System.UInt32");
            fldm.Unique = false;
            mlsWan.Columns.Add(fldm);
            // WWAN must be in temp_ds before its key and relation, both of which find it by name.
            temp_ds.Tables.Add(mlsWan);

            // The lookup asks for NO, but the column was added as No. DataColumnCollection's name
            // indexer tries an exact match first and then a case-insensitive one, so this resolves
            // to the No column and makes it the key. Each WWAN row then needs a distinct No, while
            // one product may own several rows.
            DataColumn [] mlsWanPk = new DataColumn [1];
            mlsWanPk[0] = temp_ds.Tables["WWAN"].Columns[ "NO" ];
            // Reusing PK_PRODUCT is allowed because constraint names only have to be unique within
            // WWAN's own constraint collection.
            temp_ds.Tables["WWAN"].Constraints.Add("PK_PRODUCT",mlsWanPk[0],true);

            // This overload creates constraints by default. It adds a foreign key from
            // WWAN.ProductName to Device.ProductName, so while constraints are enforced, a WWAN
            // row naming a product that is not in Device fails to add.
            DataRelation relation = temp_ds.Relations.Add("DeviceWWAN", 
                temp_ds.Tables["Device"].Columns["ProductName"],temp_ds.Tables["WWAN"].Columns["ProductName"]);
            // Nested, so each WWAN element is written inside the Device element with the same
            // ProductName.
            relation.Nested = true;
        }
    }
}

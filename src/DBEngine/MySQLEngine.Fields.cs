using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using MySql.Data.MySqlClient;

namespace Szamlazo.DBEngine
{
    partial class MySQLEngine : DBInterface
    {
        /// <summary>
        /// Host of the remote database service that the remote database code (dbtype 2) points
        /// to; the code carries only the user id, password and port.
        /// </summary>
        public static string RemoteDBHost = "127.0.0.1";

        // Built-in account of the simple MySQL setup (dbtype 1 without the advanced options);
        // db/schema.sql creates it with rights on the szamlazodb database.
        const string builtinUser = "szamlazo";
        const string builtinPassword = "szamlazo";
        const string builtinDatabase = "szamlazodb";

        MySqlCommand lastIDCommand;

        MySqlDataAdapter usersAdapter, partnersAdapter, productsAdapter, taxAdapter, unitAdapter, currencyAdapter, navdataAdapter;
        MySqlDataAdapter productsPerTaxAdapter, productsPerUnitAdapter;
        MySqlDataAdapter invoicesAdapter, invoiceAdapter, itemsAdapter;
        MySqlDataAdapter receiveDocsAdapter, receiveDocAdapter, receiveItemsAdapter;
        MySqlDataAdapter offersAdapter, offerAdapter, offerItemsAdapter;
        MySqlDataAdapter deliveryNotesAdapter, deliveryNoteAdapter, deliveryItemsAdapter;
        MySqlDataAdapter proformasAdapter, proformaAdapter, proformaItemsAdapter;
        MySqlDataAdapter factoryNumAdapter;
        MySqlDataAdapter penztarakAdapter, penztariBizonylatokEvesAdapter, penztariBizonylatokAdapter, penztariBizonylatAdapter;
        MySqlDataAdapter penztariBizonylatTetelekAdapter, penztariBizonylatTetelSzovegekAdapter, penztarZarasokAdapter;
        MySqlDataAdapter phoneItemsForPartnerAdapter, phoneItemsForPhoneAdapter;

        // Columns of each database table, read at the first save into it (see buildCommand).
        Dictionary<string, HashSet<string>> tableColumns = new Dictionary<string, HashSet<string>>();
        // a táblák szám típusú oszlopai
        Dictionary<string, HashSet<string>> numericColumns = new Dictionary<string, HashSet<string>>();

        public MySQLEngine(string host, int port, string user, string password, string database)
        {
            init(host, port, user, password, database);
        }

        public MySQLEngine(string host, int port)
        {
            init(host, port, builtinUser, builtinPassword, builtinDatabase);
        }

        public MySQLEngine(string rdbCode)
        {
            int userid;
            string password;
            int port;
            Serial.validateRDBCode(rdbCode, out userid, out password, out port);
            init(RemoteDBHost, port, "c1_" + userid, password, "c1_szamlazodb_" + userid);
        }

        void init(string host, int port, string user, string password, string database)
        {
            MySqlConnectionStringBuilder csb = new MySqlConnectionStringBuilder();
            csb.Server = host;
            csb.Port = (uint)port;
            csb.UserID = user;
            csb.Password = password;
            csb.Database = database;
            csb.SslMode = MySqlSslMode.None;
            csb.CharacterSet = "utf8";
            csb.AllowUserVariables = true;
            csb.ConvertZeroDateTime = true;
            connection = new MySqlConnection(csb.ConnectionString);
            // The statements are written for the non-strict mode (a row written without a NOT NULL
            // column gets its implicit default, see upgrade2 and the nosza_* columns of upgrade14);
            // newer servers start sessions in strict mode.
            connection.StateChange += (sender, e) =>
            {
                if (e.CurrentState == ConnectionState.Open)
                    new MySqlCommand("SET SESSION sql_mode = 'NO_ENGINE_SUBSTITUTION'", connection).ExecuteNonQuery();
            };

            lastIDCommand = new MySqlCommand("SELECT LAST_INSERT_ID()", connection);

            usersAdapter = adapter("users", "SELECT * FROM users WHERE deleted = 0");
            partnersAdapter = adapter("partners", "SELECT * FROM partners");
            productsAdapter = adapter("products", "SELECT * FROM products");
            taxAdapter = adapter("taxes", "SELECT * FROM taxes");
            unitAdapter = adapter("units", "SELECT * FROM units");
            currencyAdapter = adapter("currencies", "SELECT * FROM currencies");
            navdataAdapter = adapter("navdata", "SELECT * FROM navdata");
            // The taxes and units that products use, for the check before one is deleted.
            productsPerTaxAdapter = adapter("products", "SELECT DISTINCT tax FROM products");
            productsPerUnitAdapter = adapter("products", "SELECT DISTINCT unit FROM products");

            invoicesAdapter = adapter("invoices", "SELECT * FROM invoices WHERE YEAR(invoicedate) = @year", "@year");
            invoiceAdapter = adapter("invoices", "SELECT * FROM invoices WHERE id = @id", "@id");
            itemsAdapter = adapter("items", "SELECT * FROM items WHERE invoiceid = @invoiceid ORDER BY entryid", "@invoiceid");

            receiveDocsAdapter = adapter("receivedocs", "SELECT * FROM receivedocs WHERE YEAR(receivedate) = @year", "@year");
            receiveDocAdapter = adapter("receivedocs", "SELECT * FROM receivedocs WHERE id = @id", "@id");
            receiveItemsAdapter = adapter("receiveitems", "SELECT * FROM receiveitems WHERE receivedocid = @receivedocid ORDER BY entryid", "@receivedocid");

            offersAdapter = adapter("priceoffers", "SELECT * FROM priceoffers WHERE YEAR(offerdate) = @year", "@year");
            offerAdapter = adapter("priceoffers", "SELECT * FROM priceoffers WHERE id = @id", "@id");
            offerItemsAdapter = adapter("offeritems", "SELECT * FROM offeritems WHERE offerid = @offerid ORDER BY entryid", "@offerid");

            deliveryNotesAdapter = adapter("deliverynotes", "SELECT * FROM deliverynotes WHERE YEAR(deliverydate) = @year", "@year");
            deliveryNoteAdapter = adapter("deliverynotes", "SELECT * FROM deliverynotes WHERE id = @id", "@id");
            deliveryItemsAdapter = adapter("deliveryitems", "SELECT * FROM deliveryitems WHERE deliveryid = @deliveryid ORDER BY entryid", "@deliveryid");

            proformasAdapter = adapter("proformas", "SELECT * FROM proformas WHERE YEAR(proformadate) = @year", "@year");
            proformaAdapter = adapter("proformas", "SELECT * FROM proformas WHERE id = @id", "@id");
            proformaItemsAdapter = adapter("proformaitems", "SELECT * FROM proformaitems WHERE proformaid = @proformaid ORDER BY entryid", "@proformaid");

            // readFactoryNums writes its own select text before every Fill.
            factoryNumAdapter = adapter("factorynums", "SELECT * FROM factorynums");

            penztarakAdapter = adapter("penztarak", "SELECT * FROM penztarak");
            penztariBizonylatokEvesAdapter = adapter("penztari_bizonylatok", "SELECT * FROM penztari_bizonylatok WHERE YEAR(bizonylat_kelte) = @year AND penztarid = @penztarid", "@year", "@penztarid");
            penztariBizonylatokAdapter = adapter("penztari_bizonylatok", "SELECT * FROM penztari_bizonylatok WHERE DATE(bizonylat_kelte) >= @from_date AND DATE(bizonylat_kelte) <= @to_date AND penztarid = @penztarid", "@from_date", "@to_date", "@penztarid");
            penztariBizonylatAdapter = adapter("penztari_bizonylatok", "SELECT * FROM penztari_bizonylatok WHERE id = @id", "@id");
            penztariBizonylatTetelekAdapter = adapter("penztari_bizonylat_tetelek", "SELECT * FROM penztari_bizonylat_tetelek WHERE penztari_bizonylat_id = @penztari_bizonylat_id ORDER BY entryid", "@penztari_bizonylat_id");
            penztariBizonylatTetelSzovegekAdapter = adapter("penztari_bizonylat_tetel_szovegek", "SELECT * FROM penztari_bizonylat_tetel_szovegek");
            penztarZarasokAdapter = adapter("penztar_zarasok", "SELECT * FROM penztar_zarasok WHERE penztarid = @penztarid", "@penztarid");

            // Items bound to the partner as a whole have no phone id.
            phoneItemsForPartnerAdapter = adapter("phone_items", "SELECT * FROM phone_items WHERE partnerid = @partnerid AND phoneid IS NULL", "@partnerid");
            phoneItemsForPhoneAdapter = adapter("phone_items", "SELECT * FROM phone_items WHERE partnerid = @partnerid AND phoneid = @phoneid", "@partnerid", "@phoneid");
        }

        /// <summary>
        /// Makes an adapter over one table whose rows are keyed by the id column. The insert and
        /// update commands get their text at save time from the columns of the DataTable being
        /// saved (the forms build their tables in code, Document.Set*DataSetTableAndColumns), so
        /// they exist beforehand and can carry the transaction the write methods set on them.
        /// The delete command is "DELETE ... WHERE id = @id", also run directly by the delete
        /// methods.
        /// </summary>
        MySqlDataAdapter adapter(string table, string select, params string[] parameters)
        {
            MySqlDataAdapter a = new MySqlDataAdapter(new MySqlCommand(select, connection));
            foreach (string p in parameters)
                a.SelectCommand.Parameters.Add(new MySqlParameter(p, null));

            a.InsertCommand = new MySqlCommand("", connection);
            a.UpdateCommand = new MySqlCommand("", connection);
            a.DeleteCommand = new MySqlCommand("DELETE FROM `" + table + "` WHERE id = @id", connection);
            a.DeleteCommand.Parameters.Add(new MySqlParameter("@id", null));
            a.InsertCommand.UpdatedRowSource = UpdateRowSource.None;
            a.UpdateCommand.UpdatedRowSource = UpdateRowSource.None;
            a.DeleteCommand.UpdatedRowSource = UpdateRowSource.None;

            a.RowUpdating += (sender, e) => buildCommand(table, e, parameters);
            return a;
        }

        /// <summary>
        /// Writes the command text and values for one row: an insert names the row's non-null
        /// columns that the table has, an update sets all of them by id, a delete goes by the
        /// row's original id. Columns the table lacks (totals kept only in memory) are left out.
        /// </summary>
        void buildCommand(string table, MySqlRowUpdatingEventArgs e, string[] parameters)
        {
            if (e.Command == null || e.Row == null)
                return;

            HashSet<string> columns;
            if (!tableColumns.TryGetValue(table, out columns))
            {
                columns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                HashSet<string> numeric = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                using (MySqlCommand show = new MySqlCommand("SHOW COLUMNS FROM `" + table + "`", connection, e.Command.Transaction))
                using (MySqlDataReader reader = show.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        columns.Add(reader.GetString(0));
                        string type = reader.GetString(1);
                        if (type.StartsWith("double") || type.StartsWith("float") || type.StartsWith("decimal"))
                            numeric.Add(reader.GetString(0));
                    }
                }
                tableColumns[table] = columns;
                numericColumns[table] = numeric;
            }

            MySqlCommand cmd = e.Command;
            cmd.Parameters.Clear();
            List<string> names = new List<string>();
            List<string> values = new List<string>();
            // Item rows built in memory (Document.Set*ItemsDataSetTableAndColumns) carry no id: such
            // a row is found by its document's id (the select's parameter) and its entryid.
            string itemKey = (!e.Row.Table.Columns.Contains("id") && e.Row.Table.Columns.Contains("entryid") && parameters.Length == 1)
                ? parameters[0].TrimStart('@') : null;

            switch (e.StatementType)
            {
                case StatementType.Insert:
                    foreach (DataColumn c in e.Row.Table.Columns)
                    {
                        if (!columns.Contains(c.ColumnName) || e.Row[c] == DBNull.Value)
                            continue;
                        names.Add("`" + c.ColumnName + "`");
                        values.Add("@p" + values.Count);
                        cmd.Parameters.AddWithValue("@p" + (values.Count - 1), value(table, c, e.Row[c]));
                    }
                    cmd.CommandText = "INSERT INTO `" + table + "` (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", values) + ")";
                    break;
                case StatementType.Update:
                    foreach (DataColumn c in e.Row.Table.Columns)
                    {
                        if (!columns.Contains(c.ColumnName) || c.ColumnName.Equals("id", StringComparison.OrdinalIgnoreCase))
                            continue;
                        names.Add("`" + c.ColumnName + "` = @p" + names.Count);
                        cmd.Parameters.AddWithValue("@p" + (names.Count - 1), value(table, c, e.Row[c]));
                    }
                    if (itemKey != null)
                    {
                        cmd.CommandText = "UPDATE `" + table + "` SET " + string.Join(", ", names) + " WHERE `" + itemKey + "` = @key AND entryid = @entryid";
                        cmd.Parameters.AddWithValue("@key", e.Row[itemKey, DataRowVersion.Original]);
                        cmd.Parameters.AddWithValue("@entryid", e.Row["entryid", DataRowVersion.Original]);
                        break;
                    }
                    cmd.CommandText = "UPDATE `" + table + "` SET " + string.Join(", ", names) + " WHERE id = @id";
                    cmd.Parameters.AddWithValue("@id", e.Row["id"]);
                    break;
                case StatementType.Delete:
                    if (itemKey != null)
                    {
                        cmd.CommandText = "DELETE FROM `" + table + "` WHERE `" + itemKey + "` = @key AND entryid = @entryid";
                        cmd.Parameters.AddWithValue("@key", e.Row[itemKey, DataRowVersion.Original]);
                        cmd.Parameters.AddWithValue("@entryid", e.Row["entryid", DataRowVersion.Original]);
                        break;
                    }
                    cmd.CommandText = "DELETE FROM `" + table + "` WHERE id = @id";
                    cmd.Parameters.AddWithValue("@id", e.Row["id", DataRowVersion.Original]);
                    break;
            }
        }

        /// <summary>
        /// A szám oszlopba szövegként került értéket (pl. az összesítő mezők "2 500,00" szövegét)
        /// a felhasználó számformátuma szerint számmá alakítja, ahogy a mezők kiírták.
        /// </summary>
        object value(string table, DataColumn column, object v)
        {
            string text = v as string;
            double number;
            if (text != null && numericColumns[table].Contains(column.ColumnName)
                && double.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
                return number;
            return v;
        }

        // NAV adatszolgáltatás: a számla és a tételek NAV adatai, alapértelmezett NAV értékek
        private bool upgrade11()
        {
            try
            {
                connection.Open();
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;
                    if (!columnExists("invoices", "nav_json"))
                    {
                        cmd.CommandText = "ALTER TABLE `invoices` ADD COLUMN `nav_json` TEXT NULL DEFAULT NULL;";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("invoices", "nav_print"))
                    {
                        cmd.CommandText = "ALTER TABLE `invoices` ADD COLUMN `nav_print` TEXT NULL DEFAULT NULL AFTER `nav_json`;";
                        cmd.ExecuteNonQuery();
                    }
                    // Products and the line tables of every document that lists products.
                    foreach (string table in new string[] { "products", "items", "offeritems", "deliveryitems", "proformaitems" })
                    {
                        if (!columnExists(table, "product_kozv_szolg"))
                        {
                            cmd.CommandText = "ALTER TABLE `" + table + "` ADD COLUMN `product_kozv_szolg` TINYINT(4) NOT NULL DEFAULT '0';";
                            cmd.ExecuteNonQuery();
                        }
                        // The product type columns the document forms write with every line.
                        if (table != "products" && !columnExists(table, "producttype"))
                        {
                            cmd.CommandText = "ALTER TABLE `" + table + "` ADD COLUMN `producttype` TINYINT(4) NOT NULL DEFAULT '0', ADD COLUMN `productsubtype` TINYINT(4) NOT NULL DEFAULT '0';";
                            cmd.ExecuteNonQuery();
                        }
                        if (!columnExists(table, "product_nav_json"))
                        {
                            cmd.CommandText = "ALTER TABLE `" + table + "` ADD COLUMN `product_nav_json` TEXT NULL DEFAULT NULL AFTER `product_kozv_szolg`;";
                            cmd.ExecuteNonQuery();
                        }
                    }
                    if (!columnExists("items", "nav_print"))
                    {
                        cmd.CommandText = "ALTER TABLE `items` ADD COLUMN `nav_print` TEXT NULL DEFAULT NULL;";
                        cmd.ExecuteNonQuery();
                    }
                    // An empty JSON list, so reading the defaults (upgrade23, the NAV editor) finds a list.
                    if (!columnExists("settings", "default_nav_json"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD COLUMN `default_nav_json` TEXT NOT NULL DEFAULT '[]';";
                        cmd.ExecuteNonQuery();
                    }
                }
                using (MySqlCommand cmd = new MySqlCommand("UPDATE settings SET version = '1.11';", connection))
                    cmd.ExecuteNonQuery();
                connection.Close();
            }
            catch (Exception ex)
            {
                connection.Close();
                errorBox(ex);
                return false;
            }
            return true;
        }
    }
}

/*
 * Migrates the MySQL schema and data step by step, from version 1.16 to 1.21. Each upgradeNN
 * method follows the same pattern: it opens the shared connection, runs its DDL (guarded by
 * columnExists where present), rewrites data, writes its version string to settings, and closes
 * the connection. On any exception it closes the connection, reports the error through errorBox
 * and returns false, so the version is left unchanged. The order matters: upgrade16 turns
 * comma-separated productfactorynum text into JSON arrays, and upgrade17 then turns the empty
 * strings that upgrade16 skipped into '[]'.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MySql.Data.MySqlClient;
using System.Windows.Forms;

namespace Szamlazo.DBEngine
{
    partial class MySQLEngine : DBInterface
    {
        /// <summary>
        /// Widens productfactorynum in the five item tables to nullable utf8 TEXT, then rewrites
        /// every non-blank value as a JSON string array. NULL or whitespace-only values are left
        /// untouched. The statements run without a transaction, so a failure partway through keeps
        /// whatever was already executed, while the version stays at its old value.
        /// </summary>
        private bool upgrade16()
        {
            try
            {
                // The connection is a shared field. Opening an already open ADO.NET connection
                // throws, so every path out of each upgrade method closes it again before the next
                // step opens it.
                connection.Open();
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;
                    // CHANGE with the same old and new column name redefines the column in place.
                    // It runs before the rewrite below because the JSON form adds brackets and
                    // quotes, which makes it longer than the comma-separated text it replaces.
                    cmd.CommandText = "ALTER TABLE `items` CHANGE `productfactorynum` `productfactorynum` TEXT CHARACTER SET utf8 COLLATE utf8_general_ci NULL DEFAULT NULL;";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "ALTER TABLE `proformaitems` CHANGE `productfactorynum` `productfactorynum` TEXT CHARACTER SET utf8 COLLATE utf8_general_ci NULL DEFAULT NULL;";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "ALTER TABLE `offeritems` CHANGE `productfactorynum` `productfactorynum` TEXT CHARACTER SET utf8 COLLATE utf8_general_ci NULL DEFAULT NULL;";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "ALTER TABLE `deliveryitems` CHANGE `productfactorynum` `productfactorynum` TEXT CHARACTER SET utf8 COLLATE utf8_general_ci NULL DEFAULT NULL;";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "ALTER TABLE `receiveitems` CHANGE `productfactorynum` `productfactorynum` TEXT CHARACTER SET utf8 COLLATE utf8_general_ci NULL DEFAULT NULL;";
                    cmd.ExecuteNonQuery();
                }

                // Must name the same tables as the ALTER statements above, or a table would be
                // converted without being widened, or the reverse.
                string[] tables = new String[] { "items", "proformaitems", "offeritems", "deliveryitems", "receiveitems" };

                foreach (string table in tables)
                {
                    // Updates are collected per table rather than issued inside the read loop,
                    // because the connection cannot run another command while this reader is still
                    // open.
                    Dictionary<int, string> delivery_ipn = new Dictionary<int, string>();

                    // The table name is concatenated because identifiers cannot be bound as
                    // parameters. It comes only from the fixed array above.
                    using (var readCmd = new MySqlCommand("SELECT `id`, `productfactorynum`, `productquantity` FROM `" + table + "`", connection))
                    using (var reader = readCmd.ExecuteReader())
                    {
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                int rid = reader.GetInt32(0);
                                // NULL is read as empty and trimmed, so a NULL or all-blank value
                                // fails the length check below and is never rewritten.
                                string ipn = reader.IsDBNull(1) ? "" : reader.GetString(1).Trim();
                                int qty = reader.GetInt32(2);

                                if (ipn.Length > 0)
                                {
                                    // RemoveEmptyEntries drops only zero-length pieces. For
                                    // example, "a , , b" splits into "a ", " " and " b", and after
                                    // trimming becomes "a", "" and "b", so a blank piece survives
                                    // as an empty string. A value of ",," becomes an empty array.
                                    string[] ipns = ipn.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                                    for (int i = 0; i < ipns.Length; i++)
                                        ipns[i] = ipns[i].Trim();

                                    // Serializing the trimmed string array yields JSON such as
                                    // ["a","","b"]. An empty array gives [], so every rewritten
                                    // row holds a JSON array.
                                    string serialized = Newtonsoft.Json.JsonConvert.SerializeObject(ipns);

                                    // Dictionary.Add throws on a repeated id. The outer catch
                                    // would then abort the whole upgrade.
                                    delivery_ipn.Add(rid, serialized);
                                }
                            }
                        }
                    }

                    // Skips the update loop for tables with no non-blank values. The foreach would
                    // do nothing anyway.
                    if (delivery_ipn.Count > 0)
                    {
                        foreach (var item in delivery_ipn)
                        {
                            // The JSON text and the id are bound as parameters, so quotes inside
                            // factory numbers need no escaping.
                            using (var readCmd = new MySqlCommand("UPDATE `" + table + "` SET `productfactorynum` = @json WHERE `id` = @id;", connection))
                            {
                                readCmd.Parameters.AddWithValue("json", item.Value);
                                readCmd.Parameters.AddWithValue("id", item.Key);
                                readCmd.ExecuteNonQuery();
                            }
                        }
                    }
                }

                // The version is written only after all tables are converted, so a failure above
                // leaves the previous version in place. The statement has no WHERE clause and
                // updates every settings row.
                using (MySqlCommand cmd = new MySqlCommand("UPDATE settings SET version = '1.16';"))
                {
                    cmd.Connection = connection;
                    cmd.ExecuteNonQuery();
                }
                // Closing on success lets the next upgrade method call Open on the same
                // connection.
                connection.Close();
            }
            catch (Exception ex)
            {
                // Closed in the catch as well. Otherwise a later Open on this shared connection
                // would fail after an error.
                connection.Close();
                // The exception is shown through errorBox and not rethrown. Callers learn of the
                // failure only from the false return value.
                this.errorBox(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces zero-length productfactorynum values with the empty JSON array in the same five
        /// tables. After upgrade16, every non-NULL value is then a JSON array. The comparison with
        /// '' does not match NULL, so NULLs stay NULL.
        /// </summary>
        private bool upgrade17()
        {
            try
            {
                connection.Open();
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;
                    cmd.CommandText = "UPDATE `items` SET `productfactorynum` = '[]' WHERE productfactorynum = '';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `deliveryitems` SET `productfactorynum` = '[]' WHERE productfactorynum = '';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `proformaitems` SET `productfactorynum` = '[]' WHERE productfactorynum = '';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `offeritems` SET `productfactorynum` = '[]' WHERE productfactorynum = '';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `receiveitems` SET `productfactorynum` = '[]' WHERE productfactorynum = '';";
                    cmd.ExecuteNonQuery();
                }

                // This step uses the constructor that takes a connection instead of assigning
                // cmd.Connection afterwards. Both forms execute the same way.
                using (var cmd = new MySqlCommand("UPDATE settings SET version = '1.17';", connection))
                {
                    cmd.ExecuteNonQuery();
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                connection.Close();
                this.errorBox(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a unitOfMeasure code column to units and items, defaulting to 'OWN', and maps known
        /// unit names onto fixed codes. Any unit name not listed keeps 'OWN'. It also inserts a
        /// payment row with the fixed id 6, tolerating its failure.
        /// </summary>
        private bool upgrade18()
        {
            try
            {
                connection.Open();
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;

                    // The columnExists guards let this step run again after a partial failure
                    // without the ADD COLUMN statements erroring on columns that already exist.
                    if (!this.columnExists("units", "unitOfMeasure"))
                    {
                        cmd.CommandText = "ALTER TABLE `units` ADD `unitOfMeasure` VARCHAR(20) NOT NULL DEFAULT 'OWN' AFTER `abbrev`;";
                        cmd.ExecuteNonQuery();
                    }

                    if (!this.columnExists("items", "unitOfMeasure"))
                    {
                        cmd.CommandText = "ALTER TABLE `items` ADD `unitOfMeasure` VARCHAR(20) NOT NULL DEFAULT 'OWN' AFTER `productunit`;";
                        cmd.ExecuteNonQuery();
                    }
                }

                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;

                    // LOWER makes the match case-insensitive, so 'DB' and 'Db' both map to PIECE.
                    // The match is otherwise exact: no trimming is done, so ' db' keeps 'OWN'.
                    // Each name appears once in the list, so the order of these updates does not
                    // change the result.
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'PIECE' WHERE LOWER(`productunit`)= 'darab';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'PIECE' WHERE LOWER(`productunit`)= 'db';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'KILOGRAM' WHERE LOWER(`productunit`)= 'kilogramm';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'KILOGRAM' WHERE LOWER(`productunit`)= 'kg';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'TON' WHERE LOWER(`productunit`)= 'metrikus tonna';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'TON' WHERE LOWER(`productunit`)= 'mt';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'TON' WHERE LOWER(`productunit`)= 'tonna';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'TON' WHERE LOWER(`productunit`)= 't';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'KWH' WHERE LOWER(`productunit`)= 'kilowatt óra';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'KWH' WHERE LOWER(`productunit`)= 'kwh';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'DAY' WHERE LOWER(`productunit`)= 'nap';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'HOUR' WHERE LOWER(`productunit`)= 'óra';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'HOUR' WHERE LOWER(`productunit`)= 'h';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'MINUTE' WHERE LOWER(`productunit`)= 'perc';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'MINUTE' WHERE LOWER(`productunit`)= 'min';";
                    cmd.ExecuteNonQuery();
                    // 'p:mp' is matched literally, like every other entry. It maps to MINUTE just
                    // as 'perc' and 'min' do.
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'MINUTE' WHERE LOWER(`productunit`)= 'p:mp';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'MONTH' WHERE LOWER(`productunit`)= 'hónap';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'MONTH' WHERE LOWER(`productunit`)= 'hó';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'MONTH' WHERE LOWER(`productunit`)= 'month';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'LITER' WHERE LOWER(`productunit`)= 'liter';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'LITER' WHERE LOWER(`productunit`)= 'l';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'KILOMETER' WHERE LOWER(`productunit`)= 'kilométer';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'KILOMETER' WHERE LOWER(`productunit`)= 'km';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'CUBIC_METER' WHERE LOWER(`productunit`)= 'köbméter';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'CUBIC_METER' WHERE LOWER(`productunit`)= 'm3';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'CUBIC_METER' WHERE LOWER(`productunit`)= 'm³';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'METER' WHERE LOWER(`productunit`)= 'méter';";
                    cmd.ExecuteNonQuery();
                    // Plain 'm' is matched exactly, so it does not catch 'm3', 'mt' or 'm³', which
                    // have their own entries.
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'METER' WHERE LOWER(`productunit`)= 'm';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'LINEAR_METER' WHERE LOWER(`productunit`)= 'folyóméter';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'LINEAR_METER' WHERE LOWER(`productunit`)= 'fm';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'CARTON' WHERE LOWER(`productunit`)= 'karton';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'PACK' WHERE LOWER(`productunit`)= 'csomag';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'PACK' WHERE LOWER(`productunit`)= 'pack';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `items` SET `unitOfMeasure`= 'PACK' WHERE LOWER(`productunit`)= 'cs';";
                    cmd.ExecuteNonQuery();

                    // The same mapping is applied to units, keyed on abbrev instead of
                    // productunit. The two lists must be kept identical, or a unit and the items
                    // using its name could end up with different codes.
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'PIECE' WHERE LOWER(`abbrev`)= 'darab';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'PIECE' WHERE LOWER(`abbrev`)= 'db';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'KILOGRAM' WHERE LOWER(`abbrev`)= 'kilogramm';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'KILOGRAM' WHERE LOWER(`abbrev`)= 'kg';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'TON' WHERE LOWER(`abbrev`)= 'metrikus tonna';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'TON' WHERE LOWER(`abbrev`)= 'mt';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'TON' WHERE LOWER(`abbrev`)= 'tonna';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'TON' WHERE LOWER(`abbrev`)= 't';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'KWH' WHERE LOWER(`abbrev`)= 'kilowatt óra';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'KWH' WHERE LOWER(`abbrev`)= 'kwh';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'DAY' WHERE LOWER(`abbrev`)= 'nap';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'HOUR' WHERE LOWER(`abbrev`)= 'óra';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'HOUR' WHERE LOWER(`abbrev`)= 'h';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'MINUTE' WHERE LOWER(`abbrev`)= 'perc';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'MINUTE' WHERE LOWER(`abbrev`)= 'min';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'MINUTE' WHERE LOWER(`abbrev`)= 'p:mp';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'MONTH' WHERE LOWER(`abbrev`)= 'hónap';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'MONTH' WHERE LOWER(`abbrev`)= 'hó';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'MONTH' WHERE LOWER(`abbrev`)= 'month';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'LITER' WHERE LOWER(`abbrev`)= 'liter';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'LITER' WHERE LOWER(`abbrev`)= 'l';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'KILOMETER' WHERE LOWER(`abbrev`)= 'kilométer';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'KILOMETER' WHERE LOWER(`abbrev`)= 'km';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'CUBIC_METER' WHERE LOWER(`abbrev`)= 'köbméter';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'CUBIC_METER' WHERE LOWER(`abbrev`)= 'm3';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'CUBIC_METER' WHERE LOWER(`abbrev`)= 'm³';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'METER' WHERE LOWER(`abbrev`)= 'méter';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'METER' WHERE LOWER(`abbrev`)= 'm';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'LINEAR_METER' WHERE LOWER(`abbrev`)= 'folyóméter';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'LINEAR_METER' WHERE LOWER(`abbrev`)= 'fm';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'CARTON' WHERE LOWER(`abbrev`)= 'karton';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'PACK' WHERE LOWER(`abbrev`)= 'csomag';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'PACK' WHERE LOWER(`abbrev`)= 'pack';";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `units` SET `unitOfMeasure`= 'PACK' WHERE LOWER(`abbrev`)= 'cs';";
                    cmd.ExecuteNonQuery();

                    // The insert uses the explicit id 6 and its own try. If the row already
                    // exists, the error is swallowed and the rest of the upgrade continues.
                    try
                    {
                        using (MySqlCommand insertcmd = new MySqlCommand("INSERT INTO `payment` (`id`, `active`, `name`, `engname`, `text`, `engtext`, `date_of_days`, `navtype`, `default`, `bank`, `penztar`, `auto`) VALUES (6,1,'Okmányos hitelezés','L/C','','',8,'OTHER',0,1,0,0);", connection))
                            insertcmd.ExecuteNonQuery();
                    }
                    catch (Exception)
                    { }

                    cmd.ExecuteNonQuery();
                }

                using (MySqlCommand cmd = new MySqlCommand("UPDATE settings SET version = '1.18';", connection))
                {
                    cmd.ExecuteNonQuery();
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                connection.Close();
                this.errorBox(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds an advance flag to invoices and sets it to 1 on every invoice that has at least one
        /// item with product_eloleg_tipus = 1. Invoices without such items keep their current
        /// value, which is 0 when the column has just been added.
        /// </summary>
        private bool upgrade19()
        {
            try
            {
                connection.Open();
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;

                    if (!this.columnExists("invoices", "advance"))
                    {
                        // NOT NULL DEFAULT 0 fills existing invoices with 0 as the column is
                        // created, so the join below only needs to set the 1s.
                        cmd.CommandText = "ALTER TABLE `invoices` ADD `advance` TINYINT(4) NOT NULL DEFAULT 0;";
                        cmd.ExecuteNonQuery();
                    }
                }

                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;
                    // GROUP BY returns each invoiceid once. For example, invoice 5 with items of
                    // type 0, 1 and 1 yields a single row 5, and that invoice gets advance = 1.
                    // The inner join limits the update to invoices that appear in that list.
                    cmd.CommandText = "UPDATE `invoices` AS `in` INNER JOIN (SELECT `invoiceid` FROM `items` WHERE `product_eloleg_tipus` = 1 GROUP BY `invoiceid`) AS i ON `in`.`id` = i.`invoiceid` SET `advance` = 1;";
                    cmd.ExecuteNonQuery();
                }

                using (MySqlCommand cmd = new MySqlCommand("UPDATE settings SET version = '1.19';", connection))
                {
                    cmd.ExecuteNonQuery();
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                connection.Close();
                this.errorBox(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a regexp column to navdata and fills a validation pattern and vmax for three fixed
        /// row ids. It also changes the type of a fourth row to 'decimal'. Rows with other ids are
        /// not touched.
        /// </summary>
        private bool upgrade20()
        {
            try
            {
                connection.Open();
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;

                    // The name is passed to columnExists as a plain string. In the DDL below it
                    // must stay backquoted, because REGEXP is a reserved word in MySQL.
                    if (!this.columnExists("navdata", "regexp"))
                    {
                        cmd.CommandText = "ALTER TABLE `navdata` ADD `regexp` TEXT DEFAULT NULL;";
                        cmd.ExecuteNonQuery();
                    }
                }

                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;
                    // vmax is set to the upper repetition bound of the pattern written with it:
                    // {2} gives 2, {4,10} gives 10 and {2,30} gives 30. If a pattern is changed,
                    // its vmax must change with it.
                    cmd.CommandText = "UPDATE `navdata` SET `regexp` = '[A-Z]{2}', `vmax` = 2 WHERE `id` = 118";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `navdata` SET `regexp` = '[A-Z0-9]{4,10}', `vmax` = 10 WHERE `id` = 119";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "UPDATE `navdata` SET `regexp` = '[A-Z0-9]{2,30}', `vmax` = 30 WHERE `id` = 123";
                    cmd.ExecuteNonQuery();
                    // An update for an id that does not exist matches no rows and raises no error.
                    // This holds for every fixed-id statement here.
                    cmd.CommandText = "UPDATE `navdata` SET `type` = 'decimal' WHERE `id` = 108";
                    cmd.ExecuteNonQuery();
                }

                using (MySqlCommand cmd = new MySqlCommand("UPDATE settings SET version = '1.20';", connection))
                {
                    cmd.ExecuteNonQuery();
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                connection.Close();
                this.errorBox(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a nullable webapi_authcode column of up to nine characters to settings. This step
        /// changes only the schema and the version.
        /// </summary>
        private bool upgrade21()
        {
            try
            {
                connection.Open();
                using (MySqlCommand cmd = new MySqlCommand())
                {
                    cmd.Connection = connection;

                    // The column is added only if it is missing, so a rerun goes straight to the
                    // version update.
                    if (!this.columnExists("settings", "webapi_authcode"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD `webapi_authcode` VARCHAR(9) DEFAULT NULL;";
                        cmd.ExecuteNonQuery();
                    }
                }

                // Written only after the column exists, so a settings version of 1.21 implies that
                // webapi_authcode is present.
                using (MySqlCommand cmd = new MySqlCommand("UPDATE settings SET version = '1.21';", connection))
                {
                    cmd.ExecuteNonQuery();
                }
                connection.Close();
            }
            catch (Exception ex)
            {
                connection.Close();
                this.errorBox(ex);
                return false;
            }
            return true;
        }
    }
}

/*
 * Holds the MySQL engine's schema upgrade steps to versions 1.22 and 1.23, plus the database
 * access for factory numbers, receive documents and their items, product stock and purchase
 * prices, price offers and their items, and delivery notes. Every method opens the shared
 * `connection`, runs its commands or fills and updates DataSets through adapters prepared
 * elsewhere, then closes the connection again, so calls must not overlap. Failures are shown
 * through errorBox or concurrencyBox and reported as false or as an int code: -1 for a general
 * error, -2 for a concurrency conflict. Header writes for receive documents and offers run in a
 * transaction that also stores the last document number in settings when the record is new.
 */
using System;
using Szamlazo.SharedControls;

namespace Szamlazo.DBEngine
{
    internal partial class MySQLEngine : DBInterface
    {
        /// <summary>
        /// Adds the contact e-mail and phone columns to settings, then stamps the schema version as
        /// 1.22; returns false after showing the error if any step throws.
        /// </summary>
        private bool upgrade22()
        {
            try
            {
                connection.Open();
                using (MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand())
                {
                    cmd.Connection = connection;
                    // Each ALTER is guarded by columnExists, so the step can run again after a
                    // partial run without failing on a duplicate column.
                    if (!columnExists("settings", "contact_email"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD `contact_email` VARCHAR(250) DEFAULT NULL;";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "contact_phone"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD `contact_phone` VARCHAR(250) DEFAULT NULL;";
                        cmd.ExecuteNonQuery();
                    }
                }
                // The version is written only after every ALTER has succeeded; if one throws,
                // control jumps to the catch and the version stays at its old value.
                using (MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("UPDATE settings SET version = '1.22';", connection))
                {
                    cmd.ExecuteNonQuery();
                }
                connection.Close();
            }
            catch (Exception e)
            {
                // The Close in the try block was skipped by the exception, so the connection is
                // closed here before the error is shown.
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds several settings, users and invoices columns, then seeds the new
        /// b_penzforgalmi_elszamolas flag from the stored default NAV JSON, and finally stamps
        /// version 1.23.
        /// </summary>
        private bool upgrade23()
        {
            try
            {
                connection.Open();
                using (MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand())
                {
                    cmd.Connection = connection;
                    if (!columnExists("settings", "b_penzforgalmi_elszamolas"))
                    {
                        // The AFTER clause only fixes the column's position and needs
                        // `balanyiadomentes` to exist already in settings.
                        cmd.CommandText = "ALTER TABLE `settings` ADD `b_penzforgalmi_elszamolas` TINYINT(1) NOT NULL DEFAULT '0' AFTER `balanyiadomentes`;";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "auto_cashreg"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD `auto_cashreg` TINYINT(1) NOT NULL DEFAULT '0';";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("users", "mobile_settings"))
                    {
                        // NOT NULL with an empty-string default gives every existing user row an
                        // empty mobile_settings value.
                        cmd.CommandText = "ALTER TABLE `users` ADD `mobile_settings` TEXT CHARACTER SET utf8 COLLATE utf8_general_ci NOT NULL DEFAULT '' AFTER `deleted`;";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "documentsender2_subject"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD COLUMN `documentsender2_subject` text NOT NULL AFTER documentsender_message;";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("settings", "documentsender2_message"))
                    {
                        cmd.CommandText = "ALTER TABLE `settings` ADD COLUMN `documentsender2_message` text NOT NULL AFTER documentsender2_subject;";
                        cmd.ExecuteNonQuery();
                    }
                    if (!columnExists("invoices", "api_version"))
                    {
                        cmd.CommandText = "ALTER TABLE `invoices` ADD `api_version` INT NOT NULL DEFAULT '0' COMMENT '2.0 = 20; mindig egyel növeld' AFTER `advance`;";
                        cmd.ExecuteNonQuery();
                    }
                    // Runs on every call, whether or not the column was just added: it redefines
                    // api_version with default 20. Rows that already exist keep their stored
                    // value, including the 0 given to rows when the column was first added above.
                    cmd.CommandText = "ALTER TABLE `invoices` CHANGE `api_version` `api_version` INT(11) NOT NULL DEFAULT '20' COMMENT '2.0 = 20; mindig egyel növeld';";
                    cmd.ExecuteNonQuery();
                }
                using (MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand())
                {
                    cmd.Connection = connection;
                    // Only the settings row with id 1 is read, and the flag is later written back
                    // to that same row.
                    cmd.CommandText = "SELECT `default_nav_json` FROM `settings` WHERE `id` = 1";
                    MySql.Data.MySqlClient.MySqlDataReader rdr = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
                    rdr.Read();
                    // The JSON text is turned into a list of NavValue entries. The loop below
                    // needs that list to be non-null.
                    System.Collections.Generic.List<NavValue> defaults = (System.Collections.Generic.List<NavValue>)Newtonsoft.Json.JsonConvert.DeserializeObject(Convert.ToString(rdr["default_nav_json"]), typeof(System.Collections.Generic.List<NavValue>));
                    bool b_penzforgelsz = false;
                    // Scans every entry rather than stopping at the first match, so if the key
                    // appears twice the last value wins; if it never appears, the flag stays
                    // false.
                    foreach (NavValue v in defaults)
                    {
                        if (v.key == "fej:zaradekok:penzforgelsz")
                        {
                            b_penzforgelsz = Convert.ToBoolean(v.value);
                        }
                    }
                    // The reader must be closed before the same connection can run the UPDATE,
                    // because a MySQL connection serves one open reader at a time.
                    rdr.Close();
                    // Only the literal 1 or 0 is ever put into the SQL text. For example, an entry
                    // value that converts to true gives "... = 1 WHERE `id` = 1".
                    cmd.CommandText = "UPDATE `settings` SET `b_penzforgalmi_elszamolas` = " + (b_penzforgelsz ? "1" : "0") + " WHERE `id` = 1";
                    cmd.ExecuteNonQuery();
                }
                using (MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("UPDATE settings SET version = '1.23';", connection))
                {
                    cmd.ExecuteNonQuery();
                }
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the "factorynums" table of the given DataSet with the rows of all listed products,
        /// ordered by factory number.
        /// </summary>
        public bool readFactoryNums(System.Data.DataSet factoryNumDataSet, int[] productids)
        {
            try
            {
                // The adapter's SelectCommand is reused across calls, so the parameters from an
                // earlier call are cleared before new @idN ones are added.
                factoryNumAdapter.SelectCommand.Parameters.Clear();
                factoryNumAdapter.SelectCommand.CommandText = "SELECT * FROM factorynums WHERE ";
                for (int i = 0; i < productids.Length; ++i)
                {
                    // Builds one OR'd condition per id. For ids {5, 9} the text becomes "WHERE
                    // productid = @id0 OR  productid = @id1 OR " with @id0=5 and @id1=9.
                    factoryNumAdapter.SelectCommand.CommandText += " productid = @id" + i + " OR ";
                    factoryNumAdapter.SelectCommand.Parameters.AddWithValue("@id" + i, productids[i]);
                }
                // TrimEnd strips any trailing 'O', 'R' or space characters. That removes the final
                // " OR " and stops at the digit of the last parameter name, giving "... productid
                // = @id1 ORDER BY factorynum". An empty array leaves a bare "WHERE", so the query
                // fails and the method returns false.
                factoryNumAdapter.SelectCommand.CommandText = factoryNumAdapter.SelectCommand.CommandText.TrimEnd("OR ".ToCharArray()) + " ORDER BY factorynum";
                connection.Open();
                factoryNumAdapter.Fill(factoryNumDataSet, "factorynums");
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Pushes the added, changed and deleted rows of the "factorynums" table through the
        /// adapter's commands. Returns 0 on success, -2 if a concurrency conflict is reported and
        /// -1 on any other error.
        /// </summary>
        public int writeFactoryNums(System.Data.DataSet factoryNumDataSet)
        {
            try
            {
                connection.Open();
                factoryNumAdapter.Update(factoryNumDataSet, "factorynums");
                connection.Close();
                return 0;
            }
            catch (System.Data.DBConcurrencyException ex)
            {
                connection.Close();
                concurrencyBox(ex);
                return -2;
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return -1;
            }
        }

        /// <summary>
        /// Inserts one factorynums row for each (product id, factory number) pair, reusing a single
        /// command and rebinding its two parameters for each pair.
        /// </summary>
        public int insertFactoryNums(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, string> > facNums)
        {
            try
            {
                connection.Open();
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("INSERT INTO factorynums(productid, factorynum) VALUES (@id, @facnum)", connection);
                cmd.Parameters.Add("@id", MySql.Data.MySqlClient.MySqlDbType.Int32, 4, "productid");
                cmd.Parameters.Add("@facnum", MySql.Data.MySqlClient.MySqlDbType.VarChar, 20, "factorynum");
                // There is no transaction: if one insert throws, the rows inserted before it stay
                // in the table and the method returns -1.
                foreach (System.Collections.Generic.KeyValuePair<int, string> fNum in facNums)
                {
                    cmd.Parameters["@id"].Value = fNum.Key;
                    cmd.Parameters["@facnum"].Value = fNum.Value;
                    cmd.ExecuteNonQuery();
                }
                connection.Close();
                return 0;
            }
            catch (System.Data.DBConcurrencyException ex)
            {
                connection.Close();
                concurrencyBox(ex);
                return -2;
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return -1;
            }
        }

        /// <summary>
        /// Removes every factory number belonging to the given product; deleting zero rows still
        /// counts as success.
        /// </summary>
        public bool deleteFactoryNums(int productid)
        {
            try
            {
                connection.Open();
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM factorynums WHERE productid = @productid", connection);
                cmd.Parameters.AddWithValue("@productid", productid);
                cmd.ExecuteNonQuery();
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the receive documents of one year into the "receivedocs" table. Fill adds to
        /// whatever rows the table already holds.
        /// </summary>
        public bool readReceiveDocs(System.Data.DataSet receiveDocsDataSet, string year)
        {
            try
            {
                connection.Open();
                receiveDocsAdapter.SelectCommand.Parameters["@year"].Value = year;
                receiveDocsAdapter.Fill(receiveDocsDataSet, "receivedocs");
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Appends to the caller's list each distinct year of receivedate, in ascending order, as a
        /// string.
        /// </summary>
        public bool getReceiveDocYears(System.Collections.Generic.List<string> years)
        {
            try
            {
                connection.Open();
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT year(receivedate) AS year FROM receivedocs ORDER BY year", connection);
                MySql.Data.MySqlClient.MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    // A NULL receivedate yields a NULL year, which converts to an empty string and
                    // sorts first.
                    years.Add(rdr[0].ToString());
                }
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tells whether any receive document is dated in the given year. COUNT always returns
        /// exactly one row, so ExecuteScalar yields a number.
        /// </summary>
        public bool yearHasReceiveDoc(int year)
        {
            try
            {
                int count;
                using (MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT COUNT(1) FROM receivedocs WHERE year(receivedate)=@year LIMIT 1;", connection))
                {
                    connection.Open();
                    cmd.Parameters.AddWithValue("@year", year);
                    count = Convert.ToInt32(cmd.ExecuteScalar());
                    connection.Close();
                }
                return count > 0;
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                // On error the method answers true, the same answer it gives when documents exist
                // in that year.
                return true;
            }
        }

        /// <summary>
        /// Loads the single receive document with the given id into the "receivedocs" table of the
        /// DataSet.
        /// </summary>
        public bool readReceiveDoc(System.Data.DataSet receiveDocDataSet, int id)
        {
            try
            {
                connection.Open();
                receiveDocAdapter.SelectCommand.Parameters["@id"].Value = id;
                receiveDocAdapter.Fill(receiveDocDataSet, "receivedocs");
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the receive document header rows and, for a new document, records receiveDocNum as
        /// settings.last_receive_doc_num. Both happen in one transaction. Returns the id from
        /// lastInsertID, or -2 on a concurrency conflict, or -1 on any other error.
        /// </summary>
        public int writeReceiveDoc(System.Data.DataSet receiveDocDataSet, string receiveDocNum, bool newReceiveDoc)
        {
            try
            {
                connection.Open();
                MySql.Data.MySqlClient.MySqlTransaction transaction = connection.BeginTransaction();
                try
                {
                    // All three adapter commands are bound to the transaction, so whichever of
                    // them Update uses commits or rolls back together with the settings update.
                    receiveDocAdapter.InsertCommand.Transaction = transaction;
                    receiveDocAdapter.UpdateCommand.Transaction = transaction;
                    receiveDocAdapter.DeleteCommand.Transaction = transaction;
                    receiveDocAdapter.Update(receiveDocDataSet, "receivedocs");
                    // The id is read inside the same transaction, right after Update and before
                    // any other insert.
                    int newId = lastInsertID(transaction);
                    if (newReceiveDoc)
                    {
                        MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("UPDATE settings SET last_receive_doc_num = @last_sorszam", connection, transaction);
                        cmd.Parameters.AddWithValue("@last_sorszam", receiveDocNum);
                        cmd.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    // The finally block still closes the connection after this return and after
                    // the returns in the catch blocks below.
                    return newId;
                }
                catch (System.Data.DBConcurrencyException ex)
                {
                    transaction.Rollback();
                    concurrencyBox(ex);
                    return -2;
                }
                catch (Exception e)
                {
                    transaction.Rollback();
                    errorBox(e);
                    return -1;
                }
            }
            catch (Exception e)
            {
                errorBox(e);
                return -1;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Deletes the receive document with the given id through the adapter's DeleteCommand, then
        /// deletes all of its receiveitems rows.
        /// </summary>
        public bool deleteReceiveDoc(int id)
        {
            try
            {
                connection.Open();
                receiveDocAdapter.DeleteCommand.Parameters["@id"].Value = id;
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM receiveitems WHERE receivedocid=@receivedocid", connection);
                cmd.Parameters.AddWithValue("@receivedocid", id);
                // The two deletes run without a transaction: if the item delete throws, the header
                // delete has already taken effect.
                receiveDocAdapter.DeleteCommand.ExecuteNonQuery();
                cmd.ExecuteNonQuery();
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads settings.last_receive_doc_num into the out parameter. It is set to "" when
        /// settings has no row or on error, and the return value shows whether the read succeeded.
        /// </summary>
        public bool getLastReceiveDocNum(out string receiveDocNum)
        {
            bool ret = false;
            receiveDocNum = "";
            try
            {
                connection.Open();
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT last_receive_doc_num FROM settings", connection);
                object o = cmd.ExecuteScalar();
                // ExecuteScalar gives null when there is no row. A NULL column comes back as
                // DBNull, whose ToString is also "".
                receiveDocNum = (o != null ? o.ToString() : "");
                ret = true;
            }
            catch (Exception e)
            {
                receiveDocNum = "";
                ret = false;
                errorBox(e);
            }
            finally
            {
                connection.Close();
            }
            return ret;
        }

        /// <summary>
        /// Loads the items of one receive document into the "receiveitems" table of the DataSet.
        /// </summary>
        public bool readReceiveItems(System.Data.DataSet receiveItemsDataSet, int receivedocid)
        {
            try
            {
                connection.Open();
                receiveItemsAdapter.SelectCommand.Parameters["@receivedocid"].Value = receivedocid;
                receiveItemsAdapter.Fill(receiveItemsDataSet, "receiveitems");
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the item changes in the "receiveitems" table without a transaction and returns
        /// lastInsertID's value, or -2 on a concurrency conflict, or -1 on any other error.
        /// </summary>
        public int writeReceiveItems(System.Data.DataSet receiveItemsDataSet)
        {
            try
            {
                connection.Open();
                receiveItemsAdapter.Update(receiveItemsDataSet, "receiveitems");
                int newId = lastInsertID();
                connection.Close();
                return newId;
            }
            catch (System.Data.DBConcurrencyException ex)
            {
                connection.Close();
                concurrencyBox(ex);
                return -2;
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return -1;
            }
        }

        /// <summary>
        /// Appends to the caller's list the id of each receive document that has at least one item
        /// for the given product, each id once.
        /// </summary>
        public bool readReceiveItemsByProduct(System.Collections.Generic.List<int> receiveids, int productid)
        {
            try
            {
                connection.Open();
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT receivedocid FROM receiveitems WHERE productid = @productid;", connection);
                cmd.Parameters.AddWithValue("@productid", productid);
                MySql.Data.MySqlClient.MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    receiveids.Add(Convert.ToInt32(rdr["receivedocid"]));
                }
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds each quantity to the stockSize of its product id, one UPDATE per entry over a
        /// single reused command. An id with no product row changes nothing.
        /// </summary>
        public bool increaseStock(System.Collections.Generic.Dictionary<int, double> products)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("UPDATE products SET stockSize = stockSize + @quant WHERE id = @id", connection);
                cmd.Parameters.Add("@quant", MySql.Data.MySqlClient.MySqlDbType.Double, 8);
                cmd.Parameters.Add("@id", MySql.Data.MySqlClient.MySqlDbType.Int32, 4);
                connection.Open();
                // The updates are not grouped in a transaction, so a failure partway through
                // leaves the earlier products already changed.
                foreach (System.Collections.Generic.KeyValuePair<int, double> p in products)
                {
                    cmd.Parameters["@quant"].Value = p.Value;
                    cmd.Parameters["@id"].Value = p.Key;
                    cmd.ExecuteNonQuery();
                }
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Mirror of increaseStock that subtracts each quantity, with the same one-UPDATE-per-entry
        /// behaviour and no transaction.
        /// </summary>
        public bool decreaseStock(System.Collections.Generic.Dictionary<int, double> products)
        {
            try
            {
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("UPDATE products SET stockSize = stockSize - @quant WHERE id = @id", connection);
                cmd.Parameters.Add("@quant", MySql.Data.MySqlClient.MySqlDbType.Double, 8);
                cmd.Parameters.Add("@id", MySql.Data.MySqlClient.MySqlDbType.Int32, 4);
                connection.Open();
                foreach (System.Collections.Generic.KeyValuePair<int, double> p in products)
                {
                    cmd.Parameters["@quant"].Value = p.Value;
                    cmd.Parameters["@id"].Value = p.Key;
                    cmd.ExecuteNonQuery();
                }
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Overwrites purchaseprice with the given value for each product id, one UPDATE per entry.
        /// The using block disposes the command after the loop.
        /// </summary>
        public bool updatePurchasePrices(System.Collections.Generic.Dictionary<int, double> prices)
        {
            try
            {
                using (MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("UPDATE products SET purchaseprice = @purchaseprice WHERE id = @id", connection))
                {
                    cmd.Parameters.Add("@purchaseprice", MySql.Data.MySqlClient.MySqlDbType.Double, 8);
                    cmd.Parameters.Add("@id", MySql.Data.MySqlClient.MySqlDbType.Int32, 4);
                    connection.Open();
                    foreach (System.Collections.Generic.KeyValuePair<int, double> p in prices)
                    {
                        cmd.Parameters["@purchaseprice"].Value = p.Value;
                        cmd.Parameters["@id"].Value = p.Key;
                        cmd.ExecuteNonQuery();
                    }
                    connection.Close();
                }
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the price offers of one year into the "priceoffers" table; as with receive
        /// documents, Fill adds to the rows already present.
        /// </summary>
        public bool readOffers(System.Data.DataSet offerDataSet, string year)
        {
            try
            {
                connection.Open();
                offersAdapter.SelectCommand.Parameters["@year"].Value = year;
                offersAdapter.Fill(offerDataSet, "priceoffers");
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Appends to the caller's list each distinct year of offerdate, ascending, as a string; a
        /// NULL offerdate gives an empty string.
        /// </summary>
        public bool getOfferYears(System.Collections.Generic.List<string> years)
        {
            try
            {
                connection.Open();
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT year(offerdate) AS year FROM priceoffers ORDER BY year", connection);
                MySql.Data.MySqlClient.MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    years.Add(rdr[0].ToString());
                }
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tells whether any price offer is dated in the given year; on error it returns true, like
        /// yearHasReceiveDoc.
        /// </summary>
        public bool yearHasPriceOffer(int year)
        {
            try
            {
                int count;
                using (MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT COUNT(1) FROM priceoffers WHERE year(offerdate)=@year LIMIT 1;", connection))
                {
                    connection.Open();
                    cmd.Parameters.AddWithValue("@year", year);
                    count = Convert.ToInt32(cmd.ExecuteScalar());
                    connection.Close();
                }
                return count > 0;
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return true;
            }
        }

        /// <summary>
        /// Loads the single price offer with the given id into the "priceoffers" table.
        /// </summary>
        public bool readOffer(System.Data.DataSet offerDataSet, int id)
        {
            try
            {
                connection.Open();
                offerAdapter.SelectCommand.Parameters["@id"].Value = id;
                offerAdapter.Fill(offerDataSet, "priceoffers");
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same transactional pattern as writeReceiveDoc: saves the offer rows and, for a new
        /// offer, stores priceOfferNum in settings.last_price_offer_num. Returns the new id, -2 or
        /// -1.
        /// </summary>
        public int writeOffer(System.Data.DataSet offerDataSet, string priceOfferNum, bool newOffer)
        {
            try
            {
                connection.Open();
                MySql.Data.MySqlClient.MySqlTransaction transaction = connection.BeginTransaction();
                try
                {
                    offerAdapter.InsertCommand.Transaction = transaction;
                    offerAdapter.UpdateCommand.Transaction = transaction;
                    offerAdapter.DeleteCommand.Transaction = transaction;
                    offerAdapter.Update(offerDataSet, "priceoffers");
                    int newId = lastInsertID(transaction);
                    if (newOffer)
                    {
                        MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("UPDATE settings SET last_price_offer_num = @last_sorszam", connection, transaction);
                        cmd.Parameters.AddWithValue("@last_sorszam", priceOfferNum);
                        cmd.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    return newId;
                }
                catch (System.Data.DBConcurrencyException ex)
                {
                    transaction.Rollback();
                    concurrencyBox(ex);
                    return -2;
                }
                catch (Exception e)
                {
                    transaction.Rollback();
                    errorBox(e);
                    return -1;
                }
            }
            catch (Exception e)
            {
                errorBox(e);
                return -1;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Writes the given status to one offer by id. An unknown id updates nothing and still
        /// returns true.
        /// </summary>
        public bool setOfferStatus(int id, OfferStatus status)
        {
            try
            {
                connection.Open();
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("UPDATE priceoffers SET status=@status WHERE id=@id ", connection);
                cmd.Parameters.AddWithValue("@status", status);
                cmd.Parameters.AddWithValue("@id", id);
                cmd.ExecuteNonQuery();
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes the offer through the adapter's DeleteCommand, then its offeritems rows, without
        /// a transaction, in the same order as deleteReceiveDoc.
        /// </summary>
        public bool deleteOffer(int id)
        {
            try
            {
                connection.Open();
                offerAdapter.DeleteCommand.Parameters["@id"].Value = id;
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("DELETE FROM offeritems WHERE offerid=@offerid", connection);
                cmd.Parameters.AddWithValue("@offerid", id);
                offerAdapter.DeleteCommand.ExecuteNonQuery();
                cmd.ExecuteNonQuery();
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads settings.last_price_offer_num into the out parameter, with "" for a missing row, a
        /// NULL value or an error.
        /// </summary>
        public bool getLastPriceOfferNum(out string priceOfferNum)
        {
            bool ret = false;
            priceOfferNum = "";
            try
            {
                connection.Open();
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT last_price_offer_num FROM settings", connection);
                object o = cmd.ExecuteScalar();
                priceOfferNum = (o != null ? o.ToString() : "");
                ret = true;
            }
            catch (Exception e)
            {
                priceOfferNum = "";
                ret = false;
                errorBox(e);
            }
            finally
            {
                connection.Close();
            }
            return ret;
        }

        /// <summary>
        /// Loads the items of one offer into the "offeritems" table of the DataSet.
        /// </summary>
        public bool readOfferItems(System.Data.DataSet offerItemDataSet, int offerId)
        {
            try
            {
                connection.Open();
                offerItemsAdapter.SelectCommand.Parameters["@offerid"].Value = offerId;
                offerItemsAdapter.Fill(offerItemDataSet, "offeritems");
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves the item changes in the "offeritems" table without a transaction and returns
        /// lastInsertID's value, or -2 on a concurrency conflict, or -1 on any other error.
        /// </summary>
        public int writeOfferItems(System.Data.DataSet offerDataSet)
        {
            try
            {
                connection.Open();
                offerItemsAdapter.Update(offerDataSet, "offeritems");
                int newId = lastInsertID();
                connection.Close();
                return newId;
            }
            catch (System.Data.DBConcurrencyException ex)
            {
                connection.Close();
                concurrencyBox(ex);
                return -2;
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return -1;
            }
        }

        /// <summary>
        /// Appends to the caller's list the id of each offer that has at least one item for the
        /// given product, each id once.
        /// </summary>
        public bool readOfferItemsByProduct(System.Collections.Generic.List<int> offerids, int productid)
        {
            try
            {
                connection.Open();
                MySql.Data.MySqlClient.MySqlCommand cmd = new MySql.Data.MySqlClient.MySqlCommand("SELECT DISTINCT offerid FROM offeritems WHERE productid = @productid;", connection);
                cmd.Parameters.AddWithValue("@productid", productid);
                MySql.Data.MySqlClient.MySqlDataReader rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    offerids.Add(Convert.ToInt32(rdr["offerid"]));
                }
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the delivery notes of one year into the "deliverynotes" table through the
        /// year-filtered adapter.
        /// </summary>
        public bool readDeliveryNotes(System.Data.DataSet deliveryDataSet, string year)
        {
            try
            {
                connection.Open();
                deliveryNotesAdapter.SelectCommand.Parameters["@year"].Value = year;
                deliveryNotesAdapter.Fill(deliveryDataSet, "deliverynotes");
                connection.Close();
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }
    }
}

/*
 * Reads and writes delivery notes, pro formas, penztarak records, their bizonylatok and their
 * jelentesek through MySQL. Every method uses the shared connection field and prebuilt adapter
 * fields: it opens the connection, runs parameterized SQL or an adapter Fill/Update, then closes
 * the connection. Because each method opens the connection itself, calls must not overlap, and
 * each one expects the connection to be closed when it starts. Exceptions never reach the caller.
 * They are passed to errorBox (or concurrencyBox) and turned into a return code: false, -1, or -2
 * for concurrency conflicts. The checks that guard edits or deletes return true on error.
 * writeDeliveryNote, writeProForma and writePenztar wrap their statements in one transaction so
 * related rows commit or roll back together.
 */
using System;

using System.Collections.Generic;

using MySql.Data.MySqlClient;
using Szamlazo;

using System.Windows.Forms;
using System.Data;

namespace Szamlazo.DBEngine
{
    partial class MySQLEngine : DBInterface
    {  
        #region Szállítólevelek

        /// <summary>
        /// Appends each distinct year of deliverydate to the caller's list as a string, in
        /// ascending order. The list is not cleared first, so repeated calls add duplicates, and a
        /// failure part-way can leave some years already added. A NULL deliverydate produces a NULL
        /// year, which DBNull.ToString turns into an empty string entry. Returns false only when an
        /// exception occurred.
        /// </summary>
        public bool getDeliveryYears(List<string> years)
        {
            try
            {
                connection.Open();

                MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT year(deliverydate) AS year FROM deliverynotes ORDER BY year", connection);

                MySqlDataReader mdr = cmd.ExecuteReader();

                while (mdr.Read())
                {
                    years.Add(mdr[0].ToString());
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
        /// True when at least one delivery note is dated in the given year. COUNT(1) always returns
        /// exactly one row, so LIMIT 1 does not cap the count and ExecuteScalar never yields null
        /// here. On error it returns true, so a caller that blocks an action for used years stays
        /// on the blocking side.
        /// </summary>
        public bool yearHasDeliveryNote(int year)
        {
            try
            {
                // The using block disposes only the command; the shared connection stays alive and
                // is closed explicitly on both paths.
                using (MySqlCommand cmd = new MySqlCommand("SELECT COUNT(1) FROM deliverynotes WHERE year(deliverydate)=@year LIMIT 1;", connection))
                {
                    connection.Open();

                    cmd.Parameters.AddWithValue("@year", year);
                    int result = Convert.ToInt32(cmd.ExecuteScalar());
       
                    connection.Close();

                    return result > 0;
                }
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return true;
            }
        }
        
        /// <summary>
        /// Loads one delivery note by binding the id to the adapter's prepared select and filling
        /// the "deliverynotes" table of the caller's DataSet. Fill adds to whatever that table
        /// already holds rather than replacing it. Returns false on any error, and the DataSet may
        /// then be partly filled.
        /// </summary>
        public bool readDeliveryNote(DataSet deliveryDataSet, int deliverynoteid)
        {
            try
            {
                connection.Open();

                deliveryNoteAdapter.SelectCommand.Parameters["@id"].Value = deliverynoteid;

                deliveryNoteAdapter.Fill(deliveryDataSet, "deliverynotes");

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
        /// Saves pending changes of the "deliverynotes" table. For a new note it also stores its
        /// number as the last used delivery number, and both happen in one transaction. Returns the
        /// value of lastInsertID, -2 when the adapter reports a concurrency conflict, or -1 on any
        /// other error. Either failure path rolls back, so neither the note nor the settings change
        /// is kept.
        /// </summary>
        public int writeDeliveryNote(DataSet deliveryDataSet, string deliveryNoteNum, bool newDelivery)
        {
            try
            {
                connection.Open();

                MySqlTransaction transaction = connection.BeginTransaction();

                try
                {
                    // All three adapter commands get the transaction, so whichever of them Update
                    // runs for each row state is part of the same commit or rollback.
                    deliveryNoteAdapter.InsertCommand.Transaction = transaction;
                    deliveryNoteAdapter.UpdateCommand.Transaction = transaction;
                    deliveryNoteAdapter.DeleteCommand.Transaction = transaction;

                    deliveryNoteAdapter.Update(deliveryDataSet, "deliverynotes");

                    // Read before Commit, on the same connection and transaction as the Update
                    // above.
                    int id = lastInsertID(transaction);

                    // The UPDATE has no WHERE clause, so it writes deliveryNoteNum to
                    // last_delivery_note_num in every settings row. It is skipped for edits, so
                    // re-saving an existing note leaves the counter unchanged.
                    if (newDelivery)
                    {
                        MySqlCommand cmd1 = new MySqlCommand("UPDATE settings SET last_delivery_note_num = @last_sorszam", connection, transaction);
                        cmd1.Parameters.AddWithValue("@last_sorszam", deliveryNoteNum);
                        cmd1.ExecuteNonQuery();
                    }

                    transaction.Commit();

                    return id;
                }
                catch (DBConcurrencyException e)
                {
                    // DBConcurrencyException comes from DataAdapter.Update when an update or
                    // delete affects zero rows. The -2 lets callers tell this case apart from the
                    // general -1.
                    transaction.Rollback();
                    concurrencyBox(e);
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
                // Reached when Open or BeginTransaction fails, before any transaction exists, so
                // there is nothing to roll back here.
                errorBox(e);
                return -1;
            }

            finally
            {
                // Runs on every path, including after the return id inside the inner try, so the
                // connection is always closed on exit.
                connection.Close();
            }

        }

        public bool deleteDeliveryNote(int id)
        {
            try
            {
                connection.Open();

                deliveryNoteAdapter.DeleteCommand.Parameters["@id"].Value = id;

                MySqlCommand cmd = new MySqlCommand("DELETE FROM deliveryitems WHERE deliveryid=@deliveryid", connection);
                cmd.Parameters.AddWithValue("@deliveryid", id);

                deliveryNoteAdapter.DeleteCommand.ExecuteNonQuery();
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
        /// Reads last_delivery_note_num from settings into deliveryNum. ExecuteScalar takes the
        /// first column of the first row. When settings has no row, the result is null and
        /// deliveryNum becomes "". A NULL column arrives as DBNull, whose ToString is also "". An
        /// empty number with a true result therefore means nothing is stored, while false means the
        /// read failed.
        /// </summary>
        public bool getLastDeliveryNum(out string deliveryNum)
        {
            bool r = false;
            deliveryNum = "";

            try
            {
                connection.Open();

                object res = new MySqlCommand("SELECT last_delivery_note_num FROM settings", connection).ExecuteScalar();

                deliveryNum = (res != null) ? res.ToString() : "";

                r = true;
            }
            catch (Exception e)
            {
                deliveryNum = "";
                r = false;
                errorBox(e);
            }
            finally
            {
                connection.Close();
            }

            return r;
        }

        /// <summary>
        /// Writes invoicenum into every delivery note whose deliverynum matches. A null or empty
        /// invoicenum stores SQL NULL rather than an empty string, and checkForInvoiceNum reports
        /// such a note as 0. Returns true even when no note matched.
        /// </summary>
        public bool setInvoiceNum(string deliverynum, string invoicenum)
        {
            try
            {
                connection.Open();

                MySqlCommand cmd = new MySqlCommand("UPDATE deliverynotes SET invoicenum=@invoicenum WHERE deliverynum=@deliverynum", connection);
                cmd.Parameters.AddWithValue("@deliverynum", deliverynum);

                if (string.IsNullOrEmpty(invoicenum))
                {
                    cmd.Parameters.AddWithValue("@invoicenum", DBNull.Value);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@invoicenum", invoicenum);
                }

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
        /// Returns 1 when the delivery note has an invoice number and that invoice's storno column
        /// is NULL. Returns 0 when the note has no invoice number, no matching note exists, or the
        /// invoice's storno is set. Returns -1 on error. Example: a note linked to an invoice whose
        /// storno is NULL gives 1; once storno is filled it gives 0.
        /// </summary>
        public int checkForInvoiceNum(string deliverynum)
        {
            try
            {
                connection.Open();

                MySqlCommand getInvoice_cmd = new MySqlCommand("SELECT invoicenum FROM deliverynotes WHERE deliverynum=@deliverynum", connection);
                getInvoice_cmd.Parameters.AddWithValue("@deliverynum", deliverynum);

                int r;

                var invoicenum_obj = getInvoice_cmd.ExecuteScalar();

                // ExecuteScalar gives null when no note row matches and DBNull when invoicenum is
                // NULL. Both mean no invoice, so r is 0.
                if (invoicenum_obj == null || invoicenum_obj == DBNull.Value)
                {
                    r = 0;
                }   
                else
                {
                    // invoicenum_obj is bound as returned by the first query, so the lookup uses
                    // the stored value unchanged.
                    MySqlCommand checkStorno_cmd = new MySqlCommand("SELECT storno FROM invoices WHERE invoicenum = @invoicenum", connection);
                    checkStorno_cmd.Parameters.AddWithValue("@invoicenum", invoicenum_obj);

                    // A számlának nincs még stornója
                    if (checkStorno_cmd.ExecuteScalar() == DBNull.Value)
                    {
                        // If no invoices row has this number, ExecuteScalar returns null, which is
                        // not DBNull.Value. That case falls to the else branch and yields 0, not
                        // 1.
                        r = 1;
                    }
                    else
                    {
                        r = 0;
                    }
                }

                connection.Close();

                return r;
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return -1;
            }           
        }

        /// <summary>
        /// Reads the locked column of the document's row in the table chosen by type. Only a value
        /// that converts to 1 counts as locked. A missing row, NULL, 0 or any other number gives
        /// false. A DocumentType not listed in the dictionary throws KeyNotFoundException, which
        /// lands in the catch and returns true.
        /// </summary>
        public bool isDocumentLocked(DocumentType type, int id)
        {
            try
            {
                connection.Open();

                Dictionary<DocumentType, string> tableNames = new Dictionary<DocumentType, string>()
                {
                    {DocumentType.Invoice, "invoices" },
                    {DocumentType.DeliveryNote, "deliverynotes" },
                    {DocumentType.PriceOffer, "priceoffers" },
                    {DocumentType.Proforma, "proformas"},
                    {DocumentType.ReceiveDoc, "receivedocs" }
                };

                // The table name cannot be an SQL parameter, so it is concatenated. Only the fixed
                // strings from the dictionary above reach the query, while the id stays
                // parameterized.
                MySqlCommand cmd = new MySqlCommand("SELECT locked FROM " + tableNames[type] + " WHERE id=@id", connection);
                cmd.Parameters.AddWithValue("@id", id);

                bool res;

                var res_obj = cmd.ExecuteScalar();

                if (res_obj == null || res_obj == DBNull.Value)
                {
                    res = false;
                }
                else if (Convert.ToInt32(res_obj) == 1)
                {
                    res = true;
                }
                else
                {
                    res = false;
                }

                connection.Close();

                return res;
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                // assume it is so
                return true;
            }
        }



        /// <summary>
        /// Binds the delivery note id to the items adapter's select and fills the "deliveryitems"
        /// table of the caller's DataSet, adding to rows already there. Returns false on error.
        /// </summary>
        public bool readDeliveryItems(DataSet deliveryItemDataSet, int deliverynoteid)
        {
            try
            {
                connection.Open();

                deliveryItemsAdapter.SelectCommand.Parameters["@deliveryid"].Value = deliverynoteid;

                deliveryItemsAdapter.Fill(deliveryItemDataSet, "deliveryitems");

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
        /// Saves pending item rows with no transaction, so rows the adapter wrote before a failure
        /// stay written. Returns the value of the parameterless lastInsertID, -2 on a concurrency
        /// conflict, or -1 on other errors. The catch branches close the connection themselves
        /// because there is no finally.
        /// </summary>
        public int writeDeliveryItems(DataSet deliveryItemDataSet)
        {
            try
            {
                connection.Open();

                deliveryItemsAdapter.Update(deliveryItemDataSet, "deliveryitems");

                int id = lastInsertID();

                connection.Close();

                return id;
            }
            catch (DBConcurrencyException e)
            {
                connection.Close();
                concurrencyBox(e);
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
        /// Appends to deliveryids each delivery note id that has at least one item with the given
        /// productid. DISTINCT keeps each note once per call, but the list is not cleared between
        /// calls. Returns false on error, possibly after some ids were added.
        /// </summary>
        public bool readDeliveryItemsByProduct(List<int> deliveryids, int productid)
        {
            try
            {
                connection.Open();
                MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT deliveryid FROM deliveryitems WHERE productid = @productid;", connection);
                cmd.Parameters.AddWithValue("@productid", productid);

                MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    deliveryids.Add(Convert.ToInt32(reader["deliveryid"]));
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
        #endregion

        #region ProFormak

        /// <summary>
        /// Fills the "proformas" table with the rows chosen by proformasAdapter for the given year
        /// string. readProForma fills the same table name through a different adapter, so sharing
        /// one DataSet mixes both results in one table.
        /// </summary>
        public bool readProFormas(DataSet proFormaDataSet, string year)
        {
            try
            {
                connection.Open();

                proformasAdapter.SelectCommand.Parameters["@year"].Value = year;

                proformasAdapter.Fill(proFormaDataSet, "proformas");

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
        /// Appends each distinct year of proformadate in ascending order, as strings, to the
        /// caller's list without clearing it. A NULL date gives an empty-string entry.
        /// </summary>
        public bool getProFormaYears(List<string> years)
        {
            try
            {
                connection.Open();

                MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT year(proformadate) AS year FROM proformas ORDER BY year", connection);

                MySqlDataReader mdr = cmd.ExecuteReader();

                while (mdr.Read())
                {
                    years.Add(mdr[0].ToString());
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
        /// True when any pro forma is dated in the given year. COUNT always returns one row, so
        /// LIMIT 1 does not cap the count. On error it returns true, the answer that blocks rather
        /// than allows.
        /// </summary>
        public bool yearHasProForma(int year)
        {
            try
            {
                using (MySqlCommand cmd = new MySqlCommand("SELECT COUNT(1) FROM proformas WHERE year(proformadate)=@year LIMIT 1;", connection))
                {
                    connection.Open();

                    cmd.Parameters.AddWithValue("@year", year);
                    int result = Convert.ToInt32(cmd.ExecuteScalar());

                    connection.Close();

                    return result > 0;
                }
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return true;
            }
        }

        /// <summary>
        /// Loads a single pro forma by id into the "proformas" table of the caller's DataSet
        /// through proformaAdapter's prepared select. Returns false on error.
        /// </summary>
        public bool readProForma(DataSet proFormaDataSet, int proformaid)
        {
            try
            {
                connection.Open();

                proformaAdapter.SelectCommand.Parameters["@id"].Value = proformaid;

                proformaAdapter.Fill(proFormaDataSet, "proformas");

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
        /// Saves pending changes of the "proformas" table in one transaction. For a new pro forma
        /// it also stores proFormaNum in every settings row's last_proforma_num. Returns the value
        /// of lastInsertID, -2 on a concurrency conflict or -1 on other errors. Either failure
        /// rolls back both the save and the counter.
        /// </summary>
        public int writeProForma(DataSet proFormaDataSet, string proFormaNum, bool newProForma)
        {
            try
            {
                connection.Open();

                MySqlTransaction transaction = connection.BeginTransaction();

                try
                {
                    // The transaction goes on all three commands so whichever one Update runs for
                    // each row is inside the same commit or rollback.
                    proformaAdapter.InsertCommand.Transaction = transaction;
                    proformaAdapter.UpdateCommand.Transaction = transaction;
                    proformaAdapter.DeleteCommand.Transaction = transaction;

                    proformaAdapter.Update(proFormaDataSet, "proformas");

                    // Read on the same connection and inside the transaction, before Commit.
                    int id = lastInsertID(transaction);

                    if (newProForma)
                    {
                        MySqlCommand cmd1 = new MySqlCommand("UPDATE settings SET last_proforma_num = @last_sorszam", connection, transaction);
                        cmd1.Parameters.AddWithValue("@last_sorszam", proFormaNum);
                        cmd1.ExecuteNonQuery();
                    }

                    transaction.Commit();

                    return id;
                }
                catch (DBConcurrencyException e)
                {
                    transaction.Rollback();
                    concurrencyBox(e);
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
        /// Updates the status of the pro forma with this id. The enum value is bound directly
        /// through AddWithValue. Returns true even when no row has the id, and false only on an
        /// exception.
        /// </summary>
        public bool setProFormaStatus(int id, ProFormaStatus status)
        {
            try
            {
                connection.Open();

                MySqlCommand cmd = new MySqlCommand("UPDATE proformas SET status=@status WHERE id=@id ", connection);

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
        /// Deletes the pro forma header through proformaAdapter's DeleteCommand, then every
        /// proformaitems row with that proformaid. The two statements run in that order with no
        /// transaction. Returns false on any exception.
        /// </summary>
        public bool deleteProForma(int id)
        {
            try
            {
                connection.Open();

                proformaAdapter.DeleteCommand.Parameters["@id"].Value = id;

                MySqlCommand cmd = new MySqlCommand("DELETE FROM proformaitems WHERE proformaid=@proformaid", connection);
                cmd.Parameters.AddWithValue("@proformaid", id);

                proformaAdapter.DeleteCommand.ExecuteNonQuery();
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
        /// Reads last_proforma_num from settings. A missing row gives null and a NULL column gives
        /// DBNull, and both end as "". The out value is assigned before try, so it is set on every
        /// path.
        /// </summary>
        public bool getLastProFormaNum(out string proFormaNum)
        {
            bool r = false;
            proFormaNum = "";

            try
            {
                connection.Open();

                object res = new MySqlCommand("SELECT last_proforma_num FROM settings", connection).ExecuteScalar();

                proFormaNum = (res != null) ? res.ToString() : "";

                r = true;
            }
            catch (Exception e)
            {
                proFormaNum = "";
                r = false;
                errorBox(e);
            }
            finally
            {
                connection.Close();
            }

            return r;
        }

        /// <summary>
        /// Fills the "proformaitems" table with the items of one pro forma, adding to the rows
        /// already there. Returns false on error.
        /// </summary>
        public bool readProFormaItems(DataSet proFormaItemDataSet, int proformaid)
        {
            try
            {
                connection.Open();

                proformaItemsAdapter.SelectCommand.Parameters["@proformaid"].Value = proformaid;
                proformaItemsAdapter.Fill(proFormaItemDataSet, "proformaitems");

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
        /// Saves pending pro forma item rows without a transaction. Returns the value of
        /// lastInsertID, -2 on a concurrency conflict or -1 on other errors.
        /// </summary>
        public int writeProFormaItems(DataSet proFormaItemDataSet)
        {
            try
            {
                connection.Open();

                proformaItemsAdapter.Update(proFormaItemDataSet, "proformaitems");

                int id = lastInsertID();

                connection.Close();

                return id;
            }
            catch (DBConcurrencyException e)
            {
                connection.Close();
                concurrencyBox(e);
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
        /// Appends to proformaids each pro forma id that has an item with the given productid, each
        /// id once per call. The list is not cleared between calls.
        /// </summary>
        public bool readProFormaItemsByProducts(List<int> proformaids, int productid)
        {
            try
            {
                connection.Open();
                MySqlCommand cmd = new MySqlCommand("SELECT DISTINCT proformaid FROM proformaitems WHERE productid = @productid;", connection);

                cmd.Parameters.AddWithValue("@productid", productid);

                MySqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    proformaids.Add(Convert.ToInt32(reader["proformaid"]));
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
        #endregion

        #region Penztar

        /// <summary>
        /// Fills the "penztarak" table through penztarakAdapter's select, which takes no parameters
        /// here. Returns false on error.
        /// </summary>
        public bool readPenztarak(DataSet penztarakDataSet)
        {
            try
            {
                connection.Open();

                penztarakAdapter.Fill(penztarakDataSet, "penztarak");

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
        /// Saves the pending changes of the "penztarak" table and returns the value of
        /// lastInsertID. No separate concurrency branch exists, so a DBConcurrencyException also
        /// yields -1.
        /// </summary>
        public int writePenztarak(DataSet penztarakDataSet)
        {
            try
            {
                connection.Open();

                penztarakAdapter.Update(penztarakDataSet, "penztarak");

                int id = lastInsertID();

                connection.Close();

                return id;
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return -1;
            }
        }

        /// <summary>
        /// Updates one penztarak row from penztarRow. In the same transaction, it adds
        /// nyitoEgyenlegKulonbozet to the osszeg of every penztar_zarasok row of that penztar.
        /// Example: passing 20000 turns a stored osszeg of 50000 into 70000, and passing -5000
        /// turns it into 45000. Returns 0 on success and -1 on error, and a failure rolls back both
        /// updates.
        /// </summary>
        public int writePenztar(DataRow penztarRow, double nyitoEgyenlegKulonbozet)
        {
            try
            {
                connection.Open();

                MySqlTransaction transaction = connection.BeginTransaction();

                try
                {

                    MySqlCommand cmd_0 = new MySqlCommand("UPDATE penztarak SET nev = @nev, nyito_egyenleg = @nyito_egyenleg, penztarnaplo_jel = @penztarnaplo_jel, munkanaplo_jel = @munkanaplo_jel, beveteli_prefix = @beveteli_prefix, kiadasi_prefix = @kiadasi_prefix, atadasi_prefix = @atadasi_prefix, jelentes_prefix = @jelentes_prefix WHERE id = @id", connection, transaction);
                    // Values are read from the DataRow by column name and bound as they are,
                    // including DBNull. A column missing from the row throws before Commit, which
                    // triggers the rollback.
                    cmd_0.Parameters.AddWithValue("@id", penztarRow["id"]);
                    cmd_0.Parameters.AddWithValue("@nev", penztarRow["nev"]);
                    cmd_0.Parameters.AddWithValue("@nyito_egyenleg", penztarRow["nyito_egyenleg"]);

                    cmd_0.Parameters.AddWithValue("@penztarnaplo_jel", penztarRow["penztarnaplo_jel"]);
                    cmd_0.Parameters.AddWithValue("@munkanaplo_jel", penztarRow["munkanaplo_jel"]);

                    cmd_0.Parameters.AddWithValue("@beveteli_prefix", penztarRow["beveteli_prefix"]);
                    cmd_0.Parameters.AddWithValue("@kiadasi_prefix", penztarRow["kiadasi_prefix"]);
                    cmd_0.Parameters.AddWithValue("@atadasi_prefix", penztarRow["atadasi_prefix"]);
                    cmd_0.Parameters.AddWithValue("@jelentes_prefix", penztarRow["jelentes_prefix"]);

                    cmd_0.ExecuteNonQuery();

                    // The addition is done in SQL against the stored values, so it applies once
                    // per call. It touches nothing when the penztar has no penztar_zarasok rows.
                    MySqlCommand cmd_1 = new MySqlCommand("UPDATE penztar_zarasok SET osszeg = osszeg + @kulonbozet WHERE penztarid=@penztarid", connection, transaction);

                    cmd_1.Parameters.AddWithValue("@kulonbozet", nyitoEgyenlegKulonbozet);
                    cmd_1.Parameters.AddWithValue("@penztarid", penztarRow["id"]);

                    cmd_1.ExecuteNonQuery();

                    transaction.Commit();

                    return 0;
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
        /// True when penztari_bizonylatok holds at least one row for the penztarid. result starts
        /// as true and is set to true again on error. A failed check therefore answers true, the
        /// same as a penztar that has bizonylatok.
        /// </summary>
        public bool penztarTartalmazBizonylatokat(int penztarid)
        {
            bool result = true;

            try
            {
                connection.Open();

                MySqlCommand cmd_0 = new MySqlCommand("SELECT COUNT(*) FROM penztari_bizonylatok WHERE penztarid=@penztarid", connection);

                cmd_0.Parameters.AddWithValue("@penztarid", penztarid);

                object res = cmd_0.ExecuteScalar();

                result = res != null && Convert.ToInt32(res) > 0;
            }
            catch (Exception e)
            {
                result = true;
                errorBox(e);
            }
            finally
            {
                connection.Close();
            }

            return result;
        }

        public int countPenztarak()
        {
            // 1-et adunk vissza alapból, ugyanis oktatás üzemmódban 1 penztár van
            // ismeretlen hiba esetén ugyancsak 1-et adunk vissza, hogy ne lehessen
            // elérni a penztár törlőgombot

            int result = 1;

            try
            {
                connection.Open();

                MySqlCommand cmd_0 = new MySqlCommand("SELECT COUNT(*) FROM penztarak", connection);

                // COUNT(*) always returns one row, so the conversion never sees null. An empty
                // table gives 0, which replaces the default 1.
                result = Convert.ToInt32(cmd_0.ExecuteScalar());

                
            }
            catch (Exception e)
            {
                result = 1;
                errorBox(e);
            }
            finally
            {
                connection.Close();
            }

            return result;
        }
        #endregion

        #region Pénztári bizonylatok

        /// <summary>
        /// Reads utolso_zaras of the penztar. When no row matches or the column is NULL, it returns
        /// true with the fixed date 1 January 1753. On error it sets the same date but returns
        /// false, so only the return value separates a missing date from a failure. The out
        /// parameter is assigned in each branch and in the catch because it is not set before try.
        /// </summary>
        public bool getUtolsoZarasDatum(int penztarid, out DateTime utolsoZaras)
        {
            bool r = false;

            try
            {
                connection.Open();
                MySqlCommand cmd = new MySqlCommand("SELECT utolso_zaras FROM penztarak WHERE id=@id", connection);
                cmd.Parameters.AddWithValue("@id", penztarid);
                var utolsoZaras_obj = cmd.ExecuteScalar();

                if (utolsoZaras_obj != null && utolsoZaras_obj != DBNull.Value)
                {
                    utolsoZaras = Convert.ToDateTime(utolsoZaras_obj);
                }
                else
                {
                    utolsoZaras = new DateTime(1753, 1, 1);
                }

                r = true;
            }
            catch (Exception e)
            {
                r = false;
                errorBox(e);

                utolsoZaras = new DateTime(1753, 1, 1);
            }
            finally
            {
                connection.Close();
            }

            return r;
        }

        /// <summary>
        /// True when any bizonylat of the given type exists for the penztar in that year. The enum
        /// is cast to int, so tipus is compared with its numeric value. On error it returns true.
        /// </summary>
        public bool yearHasPenztarBizonylat(int year, int penztarid, PenztariBizonylatTipus bizonylatTipus)
        {
            try
            {
                using (MySqlCommand cmd = new MySqlCommand("SELECT COUNT(1) FROM penztari_bizonylatok WHERE year(bizonylat_kelte)=@year AND penztarid=@penztarid AND tipus=@tipus LIMIT 1;", connection))
                {
                    connection.Open();

                    cmd.Parameters.AddWithValue("@year", year);
                    cmd.Parameters.AddWithValue("@penztarid", penztarid);
                    cmd.Parameters.AddWithValue("@tipus", (int)bizonylatTipus);

                    int result = Convert.ToInt32(cmd.ExecuteScalar());

                    connection.Close();

                    return result > 0;
                }
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return true;
            }
        }

        /// <summary>
        /// Returns in prefix the stored prefix column that matches bizonylatTipus for the penztar.
        /// Three types are mapped. For any other type, cmd keeps the empty command with no text or
        /// connection, so ExecuteScalar throws; the catch then sets prefix to "" and the method
        /// returns false. A missing row or NULL column also gives "", but with true.
        /// </summary>
        public bool getPenztarBizonylatPrefix(out string prefix, int penztarid, PenztariBizonylatTipus bizonylatTipus)
        {
            bool r = false;

            try
            {
                connection.Open();

                MySqlCommand cmd = new MySqlCommand();

                switch (bizonylatTipus)
                {
                    case PenztariBizonylatTipus.Beveteli:
                        cmd = new MySqlCommand("SELECT beveteli_prefix FROM penztarak WHERE id=@id", connection);
                        break;
                    case PenztariBizonylatTipus.Kiadasi:
                        cmd = new MySqlCommand("SELECT kiadasi_prefix FROM penztarak WHERE id=@id", connection);
                        break;
                    case PenztariBizonylatTipus.PenztarkoziAtadas:
                        cmd = new MySqlCommand("SELECT atadasi_prefix FROM penztarak WHERE id=@id", connection);
                        break;
                }

                cmd.Parameters.AddWithValue("@id", penztarid);

                var prefix_obj = cmd.ExecuteScalar();

                if (prefix_obj != null && prefix_obj != DBNull.Value)
                {
                    prefix = Convert.ToString(prefix_obj);
                }
                else
                {
                    prefix = "";
                }

                r = true;
            }
            catch (Exception e)
            {
                r = false;
                errorBox(e);
                
                // fallback
                prefix = "";
            }
            finally
            {
                connection.Close();
            }

            return r;
        }

        #endregion

        #region Pénztári jelentések

        /// <summary>
        /// True when penztar_zarasok holds a row for the penztar whose zaras_datum falls in the
        /// given year. COUNT always returns one row, so LIMIT 1 does not cap the count. On error it
        /// returns true.
        /// </summary>
        public bool yearHasPenztarJelentes(int year, int penztarid)
        {
            try
            {
                using (MySqlCommand cmd = new MySqlCommand("SELECT COUNT(1) FROM penztar_zarasok WHERE year(zaras_datum)=@year AND penztarid=@penztarid LIMIT 1;", connection))
                {
                    connection.Open();

                    cmd.Parameters.AddWithValue("@year", year);
                    cmd.Parameters.AddWithValue("@penztarid", penztarid);

                    int result = Convert.ToInt32(cmd.ExecuteScalar());

                    connection.Close();

                    return result > 0;
                }
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return true;
            }
        }

        /// <summary>
        /// Reads jelentes_prefix of the penztar into prefix. A missing row or a NULL column gives
        /// "" with true, and an exception gives "" with false. The connection is closed in finally
        /// on both paths.
        /// </summary>
        public bool getPenztarJelentesPrefix(out string prefix, int penztarid)
        {
            bool r = false;

            try
            {
                connection.Open();

                string query = "SELECT jelentes_prefix FROM penztarak WHERE id=@id";

                MySqlCommand cmd = new MySqlCommand(query, connection);

                cmd.Parameters.AddWithValue("@id", penztarid);

                var prefix_obj = cmd.ExecuteScalar();

                if (prefix_obj != null && prefix_obj != DBNull.Value)
                {
                    prefix = Convert.ToString(prefix_obj);
                }
                else
                {
                    prefix = "";
                }

                r = true;
            }
            catch (Exception e)
            {
                r = false;
                errorBox(e);

                // fallback
                prefix = "";
            }
            finally
            {
                connection.Close();
            }

            return r;
        }
        #endregion
    }
}

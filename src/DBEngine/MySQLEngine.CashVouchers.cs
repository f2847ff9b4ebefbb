/*
 * Reads and writes penztari_bizonylatok records, their item rows in penztari_bizonylat_tetelek and
 * closings in penztar_zarasok, and keeps the last_*_sorszam and utolso_zaras columns of penztarak
 * in step with them. Every method opens the shared connection itself and closes it before
 * returning, so these calls cannot be nested on one engine. Failures are caught, passed to
 * errorBox and reported as false, -1 or a fallback value. Reads either set the named select
 * parameters of prepared adapters just before Fill, or run an ad hoc command through a data reader
 * or ExecuteScalar. Writes run in one transaction: the header is saved, its new id from
 * lastInsertID is copied into the item rows, the items are saved and the matching counter is
 * updated, so a failure at any step rolls back all of them.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Szamlazo.DBEngine
{
    partial class MySQLEngine : DBInterface
    {
        /// <summary>
        /// Copies the penztarak row whose id equals Settings.SelectedPenztar.ID back into that same
        /// object. Returns true when the row exists, false when no row matches or on error. When
        /// nothing matches, the object keeps its old field values.
        /// </summary>
        public bool refreshSelectedPenztar()
        {
            bool toReturn = true;
            try
            {
                connection.Open();
                MySqlCommand penztarCommand = new MySqlCommand("SELECT nev, penznem, nyito_egyenleg, penztarnaplo_jel, munkanaplo_jel, utolso_zaras FROM penztarak WHERE id=@id", connection);
                penztarCommand.Parameters.AddWithValue("@id", Settings.SelectedPenztar.ID);
                // SingleRow asks the provider for the first row only, so if more than one row
                // matched, only the first would be copied.
                MySqlDataReader rdr = penztarCommand.ExecuteReader(CommandBehavior.SingleRow);
                if (rdr.Read())
                {
                    Settings.SelectedPenztar.Nev = rdr["nev"].ToString();
                    Settings.SelectedPenztar.Penznem = rdr["penznem"].ToString();
                    Settings.SelectedPenztar.NyitoEgyenleg = Convert.ToDouble(rdr["nyito_egyenleg"]);
                    Settings.SelectedPenztar.PenztarNaploJel = rdr["penztarnaplo_jel"].ToString();
                    Settings.SelectedPenztar.MunkaNaploJel = rdr["munkanaplo_jel"].ToString();
                    // A NULL utolso_zaras becomes 1 January 1753. getLastPenztariBizonylatKelt and
                    // getUtolsoZarasOsszeg fall back to the same date when they find nothing
                    // earlier.
                    Settings.SelectedPenztar.Utolso_zaras = rdr["utolso_zaras"] == DBNull.Value ? new DateTime(1753, 1, 1) : Convert.ToDateTime(rdr["utolso_zaras"]);
                    // The return inside try still runs the finally block, so the connection is
                    // closed. toReturn only matters on the catch path.
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                toReturn = false;
                errorBox(ex);
            }
            finally
            {
                connection.Close();
            }
            return toReturn;
        }

        #region Pénztári bizonylatok
        public bool readPenztarBizonylatokByYear(DataSet penztarBizonylatDataSet, string year, int penztarid)
        {
            try
            {
                connection.Open();
                penztariBizonylatokEvesAdapter.SelectCommand.Parameters["@year"].Value = year;
                penztariBizonylatokEvesAdapter.SelectCommand.Parameters["@penztarid"].Value = penztarid;
                penztariBizonylatokEvesAdapter.Fill(penztarBizonylatDataSet, "penztari_bizonylatok");
                // There is no finally block, so Close is repeated on both the success path and the
                // error path.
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

        /// <summary>
        /// Same as the yearly read, but both bounds lose their time of day before they go into the
        /// adapter. For example, 14:30 on the upper day is sent as midnight of that day.
        /// </summary>
        public bool readPenztarBizonylatokByInterval(DataSet penztarBizonylatDataSet, DateTime from, DateTime to, int penztarid)
        {
            try
            {
                connection.Open();
                penztariBizonylatokAdapter.SelectCommand.Parameters["@from_date"].Value = from.Date;
                penztariBizonylatokAdapter.SelectCommand.Parameters["@to_date"].Value = to.Date;
                penztariBizonylatokAdapter.SelectCommand.Parameters["@penztarid"].Value = penztarid;
                penztariBizonylatokAdapter.Fill(penztarBizonylatDataSet, "penztari_bizonylatok");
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

        /// <summary>
        /// Appends to years, without clearing it, the distinct years of bizonylat_kelte for records
        /// where this register is the source (penztarid) or the transfer target (atadas_penztarid).
        /// The years come in ascending order and each one is turned into its decimal string.
        /// </summary>
        public bool getPenztarBizonylatokYears(List<string> years, int penztarid)
        {
            try
            {
                connection.Open();
                MySqlCommand c = new MySqlCommand("SELECT DISTINCT year(bizonylat_kelte) AS year FROM penztari_bizonylatok WHERE penztarid=@penztarid OR atadas_penztarid=@penztarid ORDER BY year", connection);
                c.Parameters.AddWithValue("@penztarid", penztarid);
                MySqlDataReader rdr = c.ExecuteReader();
                while (rdr.Read())
                {
                    years.Add(rdr["year"].ToString());
                }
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

        /// <summary>
        /// Replaces the list's contents with (penztarid, osszeg, tipus) for records that belong to
        /// the register as source or transfer target, dated strictly between the two bounds. Both
        /// bounds are truncated to midnight and both comparisons are exclusive. With bounds of day
        /// 10 at 15:00 and day 20, a record at day 10 00:00 is excluded, and so is anything at or
        /// after day 20 00:00.
        /// </summary>
        public bool getPenztarBizonylatok(List<MinimalBizonylat> bizonylatok, DateTime alsoKorlat, DateTime felsoKorlat, int penztarid)
        {
            bool toReturn = true;
            try
            {
                connection.Open();
                // The list is cleared only after Open succeeds. If opening fails, the caller's
                // list keeps its previous content.
                bizonylatok.Clear();
                MySqlCommand c = new MySqlCommand("SELECT penztarid, osszeg, tipus FROM penztari_bizonylatok WHERE (penztarid=@penztarid OR atadas_penztarid=@penztarid) AND bizonylat_kelte > @also_korlat AND bizonylat_kelte < @felso_korlat", connection);
                c.Parameters.AddWithValue("@penztarid", penztarid);
                c.Parameters.AddWithValue("@also_korlat", alsoKorlat.Date);
                c.Parameters.AddWithValue("@felso_korlat", felsoKorlat.Date);
                MySqlDataReader rdr = c.ExecuteReader();
                while (rdr.Read())
                {
                    // penztarid is read back because rows matched through atadas_penztarid carry
                    // another register's id there. The int is cast to the enum without a range
                    // check, so values the enum does not define pass through as they are.
                    bizonylatok.Add(new MinimalBizonylat(Convert.ToInt32(rdr["penztarid"]), Convert.ToDouble(rdr["osszeg"]), (PenztariBizonylatTipus)Convert.ToInt32(rdr["tipus"])));
                }
                toReturn = true;
            }
            catch (Exception ex)
            {
                errorBox(ex);
                toReturn = false;
            }
            finally
            {
                connection.Close();
            }
            return toReturn;
        }

        /// <summary>
        /// Same as the dated overload, with no date filter: every record where the register is
        /// source or transfer target.
        /// </summary>
        public bool getPenztarBizonylatok(List<MinimalBizonylat> bizonylatok, int penztarid)
        {
            bool toReturn = true;
            try
            {
                connection.Open();
                bizonylatok.Clear();
                MySqlCommand c = new MySqlCommand("SELECT penztarid, osszeg, tipus FROM penztari_bizonylatok WHERE (penztarid=@penztarid OR atadas_penztarid=@penztarid)", connection);
                c.Parameters.AddWithValue("@penztarid", penztarid);
                MySqlDataReader rdr = c.ExecuteReader();
                while (rdr.Read())
                {
                    bizonylatok.Add(new MinimalBizonylat(Convert.ToInt32(rdr["penztarid"]), Convert.ToDouble(rdr["osszeg"]), (PenztariBizonylatTipus)Convert.ToInt32(rdr["tipus"])));
                }
                toReturn = true;
            }
            catch (Exception ex)
            {
                errorBox(ex);
                toReturn = false;
            }
            finally
            {
                connection.Close();
            }
            return toReturn;
        }

        /// <summary>
        /// Reads the last stored number for one record type from the penztarak column chosen by
        /// tipus. Returns true with that value, and false with "" on error.
        /// </summary>
        public bool getLastPenztariBizonylatSorszam(out string sorszam, int penztarid, PenztariBizonylatTipus tipus)
        {
            bool toReturn = false;
            sorszam = "";
            try
            {
                connection.Open();
                // If tipus matches none of the three cases, c stays as this command with no text
                // or connection, so executing it ends in catch.
                MySqlCommand c = new MySqlCommand();
                switch (tipus)
                {
                    case PenztariBizonylatTipus.Beveteli:
                        c = new MySqlCommand("SELECT last_beveteli_sorszam FROM penztarak WHERE id=@id", connection); break;
                    case PenztariBizonylatTipus.Kiadasi:
                        c = new MySqlCommand("SELECT last_kiadasi_sorszam FROM penztarak WHERE id=@id", connection); break;
                    case PenztariBizonylatTipus.PenztarkoziAtadas:
                        c = new MySqlCommand("SELECT last_atadasi_sorszam FROM penztarak WHERE id=@id", connection); break;
                }
                c.Parameters.AddWithValue("@id", penztarid);
                object o = c.ExecuteScalar();
                // ExecuteScalar gives null when no penztarak row has this id, which yields "". A
                // NULL column arrives as DBNull, whose ToString is also empty.
                sorszam = o != null ? o.ToString() : "";
                toReturn = true;
            }
            catch (Exception ex)
            {
                sorszam = "";
                toReturn = false;
                errorBox(ex);
            }
            finally
            {
                connection.Close();
            }

            return toReturn;
        }

        /// <summary>
        /// Finds the latest bizonylat_kelte among the register's own records, matched on penztarid
        /// only and not on atadas_penztarid. When id &gt; 0, only records with a smaller id are
        /// considered. For example, id 57 takes the MAX over that register's ids below 57. If no
        /// row matches, MAX yields NULL and the result is 1 January 1753 with true. On error it is
        /// the same date but false.
        /// </summary>
        public bool getLastPenztariBizonylatKelt(out DateTime kelt, int penztarid, int id = 0)
        {
            bool toReturn = false;
            // This value only satisfies the out-assignment rule; every path below overwrites it.
            kelt = new DateTime(0);
            try
            {
                connection.Open();
                MySqlCommand c;
                if (id > 0)
                {
                    c = new MySqlCommand("SELECT MAX(bizonylat_kelte) FROM penztari_bizonylatok WHERE id < @id AND penztarid = @penztarid", connection);
                    c.Parameters.AddWithValue("@id", id);
                    c.Parameters.AddWithValue("@penztarid", penztarid);
                }
                else
                {
                    c = new MySqlCommand("SELECT MAX(bizonylat_kelte) FROM penztari_bizonylatok WHERE penztarid = @penztarid", connection);
                    c.Parameters.AddWithValue("@penztarid", penztarid);
                }
                object o = c.ExecuteScalar();
                if (o != null && o != DBNull.Value)
                {
                    kelt = Convert.ToDateTime(o);
                }
                else
                {
                    kelt = new DateTime(1753, 1, 1);
                }

                toReturn = true;
            }
            catch (Exception ex)
            {
                kelt = new DateTime(1753, 1, 1);
                toReturn = false;
                errorBox(ex);
            }
            finally
            {
                connection.Close();
            }
            return toReturn;
        }

        /// <summary>
        /// Mirror of getLastPenztariBizonylatKelt: the earliest bizonylat_kelte among the
        /// register's records with a larger id. With id &lt;= 0 no query runs, yet the connection
        /// is still opened and the result is DateTimePicker.MaximumDateTime.Date with true.
        /// </summary>
        public bool getNextPenztariBizonylatKelt(out DateTime kelt, int penztarid, int id = 0)
        {
            bool toReturn = false;
            kelt = DateTimePicker.MaximumDateTime.Date;
            try
            {
                connection.Open();
                if (id > 0)
                {
                    MySqlCommand c = new MySqlCommand("SELECT MIN(bizonylat_kelte) FROM penztari_bizonylatok WHERE id > @id AND penztarid = @penztarid", connection);
                    c.Parameters.AddWithValue("@id", id);
                    c.Parameters.AddWithValue("@penztarid", penztarid);
                    object o = c.ExecuteScalar();
                    // MIN over no rows yields DBNull, which maps to the picker's maximum date, so
                    // "no later record" never narrows a range.
                    kelt = o != DBNull.Value ? Convert.ToDateTime(o) : DateTimePicker.MaximumDateTime.Date;
                }
                toReturn = true;
            }
            catch (Exception ex)
            {
                kelt = DateTimePicker.MaximumDateTime.Date;
                toReturn = false;
                errorBox(ex);
            }
            finally
            {
                connection.Close();
            }
            return toReturn;
        }
        #endregion

        #region Pénztár zárások
        /// <summary>
        /// Returns the jelentes_sorszam of the register's latest closing within the given year,
        /// ordered by zaras_datum. A year with no closing makes ExecuteScalar return null, so the
        /// result is "" with true.
        /// </summary>
        public bool getLastPenztarJelentesSorszam(out string sorszam, string year, int penztarid)
        {
            bool toReturn = false;
            sorszam = "";
            try
            {
                connection.Open();
                MySqlCommand c = new MySqlCommand("SELECT jelentes_sorszam FROM penztar_zarasok WHERE penztarid=@penztarid AND YEAR(zaras_datum)=@year ORDER BY zaras_datum DESC LIMIT 1", connection);
                c.Parameters.AddWithValue("@penztarid", penztarid);
                c.Parameters.AddWithValue("@year", year);
                c.Parameters.AddWithValue("@id", penztarid);
                object o = c.ExecuteScalar();
                sorszam = o != null ? o.ToString() : "";
                toReturn = true;
            }
            catch (Exception ex)
            {
                sorszam = "";
                toReturn = false;
                errorBox(ex);
            }
            finally
            {
                connection.Close();
            }
            return toReturn;
        }
        #endregion

        /// <summary>
        /// Returns the osszeg and date of the register's latest closing strictly before midnight of
        /// hatarDatum's day. A closing stored exactly at that midnight is excluded. With no earlier
        /// closing, the amount falls back to Settings.SelectedPenztar.NyitoEgyenleg whatever
        /// penztarid was passed, so that object should hold the same register, for instance after
        /// refreshSelectedPenztar. The date then falls back to 1 January 1753.
        /// </summary>
        public bool getUtolsoZarasOsszeg(int penztarid, DateTime hatarDatum, out double osszeg, out DateTime utolsoZarasDatum)
        {
            bool toReturn = true;
            try
            {
                connection.Open();
                MySqlCommand c = new MySqlCommand("SELECT id, osszeg AS ossz, zaras_datum AS zd FROM penztar_zarasok WHERE penztarid=@penztarid AND zaras_datum < @hatar_datum ORDER BY zaras_datum DESC LIMIT 1", connection);
                c.Parameters.AddWithValue("@penztarid", penztarid);
                c.Parameters.AddWithValue("@hatar_datum", hatarDatum.Date);
                MySqlDataReader rdr = c.ExecuteReader(CommandBehavior.SingleRow);
                if (rdr.Read())
                {
                    osszeg = Convert.ToDouble(rdr["ossz"]);
                    utolsoZarasDatum = Convert.ToDateTime(rdr["zd"]);
                }
                else
                {
                    osszeg = Settings.SelectedPenztar.NyitoEgyenleg;
                    utolsoZarasDatum = new DateTime(1753, 1, 1);
                }
                toReturn = true;
            }
            catch (Exception ex)
            {
                toReturn = false;
                // On error the outputs are 0 and 1 January 1753 and the method returns false, so
                // callers must check the result before trusting the amount.
                osszeg = 0d;
                utolsoZarasDatum = new DateTime(1753, 1, 1);
                errorBox(ex);
            }
            finally
            {
                connection.Close();
            }
            return toReturn;
        }

        /// <summary>
        /// Fills the header table and the item table of two DataSets for one record id through two
        /// prepared adapters. If the header fill succeeds and the item fill fails, the header rows
        /// stay in the first DataSet even though false is returned.
        /// </summary>
        public bool readPenztarBizonylat(DataSet penztarBizonylatDataSet, DataSet penztarBizonylatTetelekDataSet, int penztarBizonylatId)
        {
            bool toReturn = true;
            try
            {
                connection.Open();
                penztariBizonylatAdapter.SelectCommand.Parameters["@id"].Value = penztarBizonylatId;
                penztariBizonylatAdapter.Fill(penztarBizonylatDataSet, "penztari_bizonylatok");

                penztariBizonylatTetelekAdapter.SelectCommand.Parameters["@penztari_bizonylat_id"].Value = penztarBizonylatId;
                penztariBizonylatTetelekAdapter.Fill(penztarBizonylatTetelekDataSet, "penztari_bizonylat_tetelek");
                toReturn = true;
            }
            catch (Exception ex)
            {
                errorBox(ex);
                toReturn = false;
            }
            finally
            {
                connection.Close();
            }
            return toReturn;
        }

        /// <summary>
        /// Saves row 0 of "penztari_bizonylatok" and all its item rows in one transaction. The
        /// adapters choose insert, update or delete from each row's RowState. When ujBizonylat is
        /// true, the record's sorszam is also stored as the last number for its type and register.
        /// </summary>
        public bool writePenztarBizonylat(DataSet penztarBizonylatDataSet, DataSet penztarBizonylatTetelekDataSet, bool ujBizonylat)
        {
            bool toReturn;
            try
            {
                connection.Open();
                MySqlTransaction trans = connection.BeginTransaction();
                try
                {
                    // Enlisting the adapter commands in trans makes them run inside it and roll
                    // back with it.
                    penztariBizonylatAdapter.UpdateCommand.Transaction = trans;
                    penztariBizonylatAdapter.InsertCommand.Transaction = trans;
                    penztariBizonylatAdapter.Update(penztarBizonylatDataSet, "penztari_bizonylatok");

                    int lastid = 0;
                    // A DBNull id after Update means the inserted header did not get its id back,
                    // so it is read with lastInsertID on the same connection and transaction. If
                    // the insert created id 57, the header and every non-deleted item get 57. When
                    // the id was already present, the else branch copies it into the items.
                    if (penztarBizonylatDataSet.Tables["penztari_bizonylatok"].Rows[0]["id"] == DBNull.Value)
                    {
                        lastid = lastInsertID(trans);
                    }
                    if (lastid > 0)
                    {
                        penztarBizonylatDataSet.Tables["penztari_bizonylatok"].Rows[0]["id"] = lastid;
                        foreach (DataRow row in penztarBizonylatTetelekDataSet.Tables["penztari_bizonylat_tetelek"].Rows)
                        {
                            // Deleted rows are skipped because writing a field of a deleted
                            // DataRow throws. They still reach the adapter, which deletes them.
                            if (row.RowState != DataRowState.Deleted)
                            {
                                row["penztari_bizonylat_id"] = lastid;
                            }
                        }
                    }
                    else
                    {
                        foreach (DataRow row in penztarBizonylatTetelekDataSet.Tables["penztari_bizonylat_tetelek"].Rows)
                        {
                            if (row.RowState != DataRowState.Deleted)
                            {
                                row["penztari_bizonylat_id"] = penztarBizonylatDataSet.Tables["penztari_bizonylatok"].Rows[0]["id"];
                            }
                        }
                    }

                    // All three item commands are enlisted because item rows may be added, changed
                    // or removed in the same save.
                    penztariBizonylatTetelekAdapter.InsertCommand.Transaction = trans;
                    penztariBizonylatTetelekAdapter.UpdateCommand.Transaction = trans;
                    penztariBizonylatTetelekAdapter.DeleteCommand.Transaction = trans;
                    penztariBizonylatTetelekAdapter.Update(penztarBizonylatTetelekDataSet, "penztari_bizonylat_tetelek");

                    // Only a new record advances the counter. Editing an existing record leaves
                    // the last_*_sorszam columns untouched.
                    if (ujBizonylat)
                    {
                        MySqlCommand c = new MySqlCommand();
                        // The column to update depends on the record's tipus. A value outside the
                        // three cases leaves c empty, which throws and rolls back the whole save.
                        switch ((PenztariBizonylatTipus)Convert.ToInt32(penztarBizonylatDataSet.Tables["penztari_bizonylatok"].Rows[0]["tipus"]))
                        {
                            case PenztariBizonylatTipus.Beveteli:
                                c = new MySqlCommand("UPDATE penztarak SET last_beveteli_sorszam = @last_sorszam WHERE id=@id", connection, trans); break;
                            case PenztariBizonylatTipus.Kiadasi:
                                c = new MySqlCommand("UPDATE penztarak SET last_kiadasi_sorszam = @last_sorszam WHERE id=@id", connection, trans); break;
                            case PenztariBizonylatTipus.PenztarkoziAtadas:
                                c = new MySqlCommand("UPDATE penztarak SET last_atadasi_sorszam = @last_sorszam WHERE id=@id", connection, trans); break;
                        }
                        c.Parameters.AddWithValue("@id", Convert.ToInt32(penztarBizonylatDataSet.Tables["penztari_bizonylatok"].Rows[0]["penztarid"]));
                        c.Parameters.AddWithValue("@last_sorszam", penztarBizonylatDataSet.Tables["penztari_bizonylatok"].Rows[0]["sorszam"]);
                        c.ExecuteNonQuery();
                    }

                    // Commit runs only after header, items and counter all succeed. Rollback does
                    // not restore the DataSets: ids written into rows and changes accepted by the
                    // adapters' Update calls stay in memory.
                    trans.Commit();
                    toReturn = true;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    errorBox(ex);
                    toReturn = false;
                }
            }
            catch (Exception ex)
            {
                errorBox(ex);
                toReturn = false;
            }
            finally
            {
                connection.Close();
            }
            return toReturn;
        }

        /// <summary>
        /// Writes a new record from ujPenztarBizonylatDataRow with an explicit INSERT, copies its
        /// id into the item rows and inserts them. It then stores the new sorszam in the storno
        /// column of the record given as sztornozott and advances the type's counter, all in one
        /// transaction. Returns the new id, or -1 on error. The row must contain every column named
        /// below, or the lookup throws and everything rolls back.
        /// </summary>
        public int writePenztarBizonylat(DataRow ujPenztarBizonylatDataRow, DataSet penztarBizonylatTetelekDataSet, DataRow sztornozott)
        {
            int toReturn = 0;
            try
            {
                connection.Open();
                MySqlTransaction trans = connection.BeginTransaction();
                try
                {
                    MySqlCommand c = new MySqlCommand("INSERT INTO penztari_bizonylatok (partnerid, partnernev, partnerorszag, partnerirsz, partnervaros, partnercim, partneradoszam, bizonylat_kelte, sorszam, osszeg, mellekletek, penztarnaplo_jel, munkanaplo_jel, penztarid, penztarnev, storno, stornoed, tipus, deviza_arfolyam, atadas_penztarid, atadas_penztarnev, megjegyzes, bname, bcountry, barea, bcity, baddress, btaxnum) VALUES (@partnerid, @partnernev, @partnerorszag, @partnerirsz, @partnervaros, @partnercim, @partneradoszam, @bizonylat_kelte, @sorszam, @osszeg, @mellekletek, @penztarnaplo_jel, @munkanaplo_jel, @penztarid, @penztarnev, @storno, @stornoed, @tipus, @deviza_arfolyam, @atadas_penztarid, @atadas_penztarnev, @megjegyzes, @bname, @bcountry, @barea, @bcity, @baddress, @btaxnum)", connection, trans);
                    c.Parameters.AddWithValue("@partnerid", ujPenztarBizonylatDataRow["partnerid"]);
                    c.Parameters.AddWithValue("@partnernev", ujPenztarBizonylatDataRow["partnernev"]);
                    c.Parameters.AddWithValue("@partnerorszag", ujPenztarBizonylatDataRow["partnerorszag"]);
                    c.Parameters.AddWithValue("@partnerirsz", ujPenztarBizonylatDataRow["partnerirsz"]);
                    c.Parameters.AddWithValue("@partnervaros", ujPenztarBizonylatDataRow["partnervaros"]);
                    c.Parameters.AddWithValue("@partnercim", ujPenztarBizonylatDataRow["partnercim"]);
                    c.Parameters.AddWithValue("@partneradoszam", ujPenztarBizonylatDataRow["partneradoszam"]);
                    c.Parameters.AddWithValue("@bizonylat_kelte", ujPenztarBizonylatDataRow["bizonylat_kelte"]);
                    c.Parameters.AddWithValue("@sorszam", ujPenztarBizonylatDataRow["sorszam"]);
                    c.Parameters.AddWithValue("@osszeg", ujPenztarBizonylatDataRow["osszeg"]);
                    c.Parameters.AddWithValue("@mellekletek", ujPenztarBizonylatDataRow["mellekletek"]);
                    c.Parameters.AddWithValue("@penztarnaplo_jel", ujPenztarBizonylatDataRow["penztarnaplo_jel"]);
                    c.Parameters.AddWithValue("@munkanaplo_jel", ujPenztarBizonylatDataRow["munkanaplo_jel"]);
                    c.Parameters.AddWithValue("@penztarid", ujPenztarBizonylatDataRow["penztarid"]);
                    c.Parameters.AddWithValue("@penztarnev", ujPenztarBizonylatDataRow["penztarnev"]);
                    c.Parameters.AddWithValue("@storno", ujPenztarBizonylatDataRow["storno"]);
                    c.Parameters.AddWithValue("@stornoed", ujPenztarBizonylatDataRow["stornoed"]);
                    c.Parameters.AddWithValue("@tipus", ujPenztarBizonylatDataRow["tipus"]);
                    c.Parameters.AddWithValue("@deviza_arfolyam", ujPenztarBizonylatDataRow["deviza_arfolyam"]);
                    c.Parameters.AddWithValue("@atadas_penztarid", ujPenztarBizonylatDataRow["atadas_penztarid"]);
                    c.Parameters.AddWithValue("@atadas_penztarnev", ujPenztarBizonylatDataRow["atadas_penztarnev"]);
                    c.Parameters.AddWithValue("@megjegyzes", ujPenztarBizonylatDataRow["megjegyzes"]);
                    c.Parameters.AddWithValue("@bname", ujPenztarBizonylatDataRow["bname"]);
                    c.Parameters.AddWithValue("@bcountry", ujPenztarBizonylatDataRow["bcountry"]);
                    c.Parameters.AddWithValue("@barea", ujPenztarBizonylatDataRow["barea"]);
                    c.Parameters.AddWithValue("@bcity", ujPenztarBizonylatDataRow["bcity"]);
                    c.Parameters.AddWithValue("@baddress", ujPenztarBizonylatDataRow["baddress"]);
                    c.Parameters.AddWithValue("@btaxnum", ujPenztarBizonylatDataRow["btaxnum"]);
                    c.ExecuteNonQuery();

                    // Read right after the INSERT and inside the same transaction, so the id
                    // belongs to the row just inserted.
                    int lastid = lastInsertID(trans);

                    if (lastid > 0)
                    {
                        ujPenztarBizonylatDataRow["id"] = lastid;
                        foreach (DataRow row in penztarBizonylatTetelekDataSet.Tables["penztari_bizonylat_tetelek"].Rows)
                        {
                            if (row.RowState != DataRowState.Deleted)
                            {
                                row["penztari_bizonylat_id"] = lastid;
                                // SetAdded only works on Unchanged rows, so AcceptChanges comes
                                // first. Rows arriving as Unchanged or Modified would otherwise be
                                // sent as updates of their existing database rows. This turns each
                                // one into an insert under the new id.
                                row.AcceptChanges();
                                row.SetAdded();
                            }
                        }
                    }

                    penztariBizonylatTetelekAdapter.InsertCommand.Transaction = trans;
                    penztariBizonylatTetelekAdapter.UpdateCommand.Transaction = trans;
                    penztariBizonylatTetelekAdapter.DeleteCommand.Transaction = trans;
                    // Rows still in Deleted state go through DeleteCommand here, inside the same
                    // transaction.
                    penztariBizonylatTetelekAdapter.Update(penztarBizonylatTetelekDataSet, "penztari_bizonylat_tetelek");

                    // Links the two records by writing the new record's sorszam into the storno
                    // column of the sztornozott id. Only the database row changes; the sztornozott
                    // DataRow itself is not modified.
                    MySqlCommand ccommand = new MySqlCommand("UPDATE penztari_bizonylatok SET storno=@storno WHERE id=@id", connection, trans);
                    ccommand.Parameters.AddWithValue("@id", sztornozott["id"]);
                    ccommand.Parameters.AddWithValue("@storno", ujPenztarBizonylatDataRow["sorszam"]);
                    ccommand.ExecuteNonQuery();

                    // The counter is always advanced here because this overload only ever inserts
                    // a new record.
                    MySqlCommand c2 = new MySqlCommand();
                    switch ((PenztariBizonylatTipus)Convert.ToInt32(ujPenztarBizonylatDataRow["tipus"]))
                    {
                        case PenztariBizonylatTipus.Beveteli:
                            c2 = new MySqlCommand("UPDATE penztarak SET last_beveteli_sorszam = @last_sorszam WHERE id=@id", connection, trans); break;
                        case PenztariBizonylatTipus.Kiadasi:
                            c2 = new MySqlCommand("UPDATE penztarak SET last_kiadasi_sorszam = @last_sorszam WHERE id=@id", connection, trans); break;
                        case PenztariBizonylatTipus.PenztarkoziAtadas:
                            c2 = new MySqlCommand("UPDATE penztarak SET last_atadasi_sorszam = @last_sorszam WHERE id=@id", connection, trans); break;
                    }
                    c2.Parameters.AddWithValue("@id", Convert.ToInt32(ujPenztarBizonylatDataRow["penztarid"]));
                    c2.Parameters.AddWithValue("@last_sorszam", ujPenztarBizonylatDataRow["sorszam"]);
                    c2.ExecuteNonQuery();

                    trans.Commit();
                    // The new id is returned only after Commit succeeds. Every failure path
                    // returns -1.
                    toReturn = lastid;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    toReturn = -1;
                    errorBox(ex);
                }
            }
            catch (Exception ex)
            {
                toReturn = -1;
                errorBox(ex);
            }
            finally
            {
                connection.Close();
            }
            return toReturn;
        }

        /// <summary>
        /// Fills only the item table for one record id through the same item adapter used by
        /// readPenztarBizonylat.
        /// </summary>
        public bool readPenztarBizonylatTelelek(DataSet penztarBizonylatTetelekDataSet, int penztarBizonylatId)
        {
            try
            {
                connection.Open();

                penztariBizonylatTetelekAdapter.SelectCommand.Parameters["@penztari_bizonylat_id"].Value = penztarBizonylatId;
                penztariBizonylatTetelekAdapter.Fill(penztarBizonylatTetelekDataSet, "penztari_bizonylat_tetelek");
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

        /// <summary>
        /// Fills "penztar_zarasok" with the closings the prepared adapter selects for the register,
        /// adding to any rows the table already holds.
        /// </summary>
        public bool readPenztarZarasok(DataSet penztarZarasokDataSet, int penztarid)
        {
            try
            {
                connection.Open();
                penztarZarasokAdapter.SelectCommand.Parameters["@penztarid"].Value = penztarid;
                penztarZarasokAdapter.Fill(penztarZarasokDataSet, "penztar_zarasok");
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

        /// <summary>
        /// Inserts a closing and sets the register's utolso_zaras to the same zaras_datum in one
        /// transaction. zaras_datum is stored with whatever time of day it carries. Returns the new
        /// closing id, or -1 on error.
        /// </summary>
        public int addPenztarZaras(int penztarid, double osszeg, DateTime zaras_datum, string sorszam)
        {
            int toReturn = 0;
            try
            {
                connection.Open();
                MySqlTransaction trans = connection.BeginTransaction();
                try
                {
                    MySqlCommand c = new MySqlCommand("INSERT INTO penztar_zarasok (penztarid, osszeg, zaras_datum, jelentes_sorszam) VALUES (@penztarid, @osszeg, @zaras_datum, @jelentes_sorszam)", connection, trans);
                    c.Parameters.AddWithValue("@penztarid", penztarid);
                    c.Parameters.AddWithValue("@osszeg", osszeg);
                    c.Parameters.AddWithValue("@zaras_datum", zaras_datum);
                    c.Parameters.AddWithValue("@jelentes_sorszam", sorszam);
                    c.ExecuteNonQuery();
                    // toReturn is set before the UPDATE and Commit, and is reset to -1 if either
                    // of them fails.
                    toReturn = lastInsertID(trans);

                    // Settings.SelectedPenztar is not touched here. Its Utolso_zaras changes only
                    // when refreshSelectedPenztar reloads it.
                    MySqlCommand c2 = new MySqlCommand("UPDATE penztarak SET utolso_zaras=@zaras_datum WHERE id=@penztarid", connection, trans);
                    c2.Parameters.AddWithValue("@penztarid", penztarid);
                    c2.Parameters.AddWithValue("@zaras_datum", zaras_datum);
                    c2.ExecuteNonQuery();

                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    errorBox(ex);
                    toReturn = -1;
                }
            }
            catch (Exception ex)
            {
                errorBox(ex);
                toReturn = -1;
            }
            finally
            {
                connection.Close();
            }
            return toReturn;
        }
    }
}

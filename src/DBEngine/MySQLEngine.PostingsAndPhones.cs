using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;


namespace Szamlazo.DBEngine
{
    /// <summary>
    /// Ez az osztaly egy MySQL adatbazissal kommunikal.
    /// </summary>
    partial class MySQLEngine : DBInterface
    {
        /// <summary>
        /// Ez a fuggveny eltavolit egy penztarzarast.
        /// </summary>
        /// <param name="penztarid">A penztar azonositja.</param>
        /// <param name="penztarZarasId">A zaras azonositja.</param>
        /// <param name="regiZarasDatum">Az utolso zaras datuma.</param>
        public bool deletePenztarZaras(int penztarid, int penztarZarasId, DateTime regiZarasDatum)
        {
            // Deletes one closing and resets the desk's last-closing date inside one transaction.
            // Returns false after the error dialog has been shown, so callers need not report the
            // failure again.
            bool ok = true;
            try
            {
                // Open throws before any transaction exists, so that failure goes to the outer
                // catch, which has nothing to roll back.
                connection.Open();
                // Tranzakcio inditasa
                MySqlTransaction t = connection.BeginTransaction();
                try
                {
                    // Torlesi kommunikacio osszeallitasa
                    MySqlCommand deleteCommand = new MySqlCommand("DELETE FROM penztar_zarasok WHERE id=@id", connection, t);
                    deleteCommand.Parameters.AddWithValue("@id", penztarZarasId);
                    deleteCommand.ExecuteNonQuery();
                    // Update kommunikacio osszeallitasa
                    MySqlCommand updateCommand = new MySqlCommand("UPDATE penztarak SET utolso_zaras=@zaras_datum WHERE id=@penztarid", connection, t);
                    updateCommand.Parameters.AddWithValue("@penztarid", penztarid);
                    // The date passed in as 1753.01.01. means there is no earlier closing, so the
                    // column is set to NULL instead of that date.
                    if (regiZarasDatum == DateTime.Parse("1753.01.01."))
                        updateCommand.Parameters.AddWithValue("@zaras_datum", DBNull.Value);
                    else
                        updateCommand.Parameters.AddWithValue("@zaras_datum", regiZarasDatum);
                    // The update runs on the transaction t, so a failure here rolls it back
                    // through the inner catch.
                    updateCommand.ExecuteNonQuery();
                    // Ha minden sikeres volt akkor a tranzakcio vegrehajtasa
                    t.Commit();
                    ok = true;
                }
                catch (Exception g)
                {
                    // After a rollback the error is still shown, and the outer finally closes the
                    // connection.
                    t.Rollback();
                    errorBox(g);
                    ok = false;
                }
            }
            catch (Exception e)
            {
                errorBox(e);
                ok = false;
            }
            finally
            {
                // Ha volt hiba is zarjuk a kapcsolatot
                this.connection.Close();
            }
            return ok;
        }

        /// <summary>
        /// Ez a fuggveny beolvassa a penztari bizonylat tetelek szovegeit.
        /// </summary>
        /// <param name="szovegekDataSet">A szovegek DataSet-je.</param>
        public bool readPenztariBizonylatTetelSzovegek(DataSet szovegekDataSet)
        {
            try
            {
                // Fill adds rows to the existing "penztari_bizonylat_tetel_szovegek" table. It
                // does not replace rows already in the DataSet.
                this.connection.Open();
                // A Data Set feltoltese
                this.penztariBizonylatTetelSzovegekAdapter.Fill(szovegekDataSet, "penztari_bizonylat_tetel_szovegek");
                // Kapcsolat bezarasa
                this.connection.Close();
            }
            catch (Exception e)
            {
                this.connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ez a fuggveny modositja a penztari bizonylat tetelek szovegeket.
        /// </summary>
        /// <param name="szovegekDataSet">A Data Set amelybe a rekord id varhato.</param>
        /// <returns>A rekord id-je.</returns>
        public int writePenztariBizonylatTetelSzovegek(DataSet szovegekDataSet)
        {
            try
            {
                // The adapter's commands run on this connection, so it has to be open before
                // Update. The id is then read on the same connection.
                this.connection.Open();
                // A Data Set kinyomtatasa az adatbazisba
                this.penztariBizonylatTetelSzovegekAdapter.Update(szovegekDataSet, "penztari_bizonylat_tetel_szovegek");
                // Az utolso insert id bekerese
                int id = this.lastInsertID();
                // Adatbazis kapcsolat bezarasa
                this.connection.Close();
                // Utolso insert id visszatercsitese
                return id;
            }
            catch (Exception e)
            {
                this.connection.Close();
                errorBox(e);
                // -1 means failure. The error dialog has already been shown.
                return -1;
            }
        }

        /// <summary>
        /// Ez a fuggveny azt nezi meg hogy a megadott kontir tetel hanyszor szerepel
        /// a bizonylat tetelekben.
        /// </summary>
        /// <param name="id">Az azonosito.</param>
        /// <returns>Ennyiszer szerepel.</returns>
        public int readKontirTetelElofordulasok(int id)
        {
            try
            {
                // Counts how many voucher items point to the given text id. Callers can use the
                // count to decide whether the text is still in use.
                using (MySqlCommand com = new MySqlCommand("SELECT COUNT(*) FROM penztari_bizonylat_tetelek WHERE szovegid=@id;", this.connection))
                {
                    this.connection.Open();
                    com.Parameters.AddWithValue("@id", id);

                    // ExecuteScalar returns a long for COUNT(*), so it is converted to int here.
                    int n = Convert.ToInt32(com.ExecuteScalar());

                    this.connection.Close();
                    return n;
                }
            }
            catch (Exception e)
            {
                this.connection.Close();
                errorBox(e);
                // On error 1 is returned, so the text looks used and callers do not treat it as
                // free.
                return 1; // Biztonsagos ha hiba van
            }
        }

        /// <summary>
        /// Ez a fuggveny visszaadja a generalt bizonylatok szamara szant szoveget.
        /// </summary>
        /// <param name="id">A bizonylat tetel szoveg id-je.</param>
        /// <param name="szoveg">A bizonylat tetel szoveg szovege.</param>
        /// <returns>Sikerrel losott-e</returns>
        public bool getGeneraltBizonylatKontirTetel(out int id, out String szoveg)
        {
            // Both out parameters are assigned on every path, as the compiler requires. id 0 with
            // an empty text means no row was found.
            bool ok = false;
            try
            {
                this.connection.Open();
                // Only the first row flagged generalt_bizonylat = 1 is read. If more rows carry
                // the flag, the others are ignored.
                MySqlCommand com = new MySqlCommand("SELECT id, szoveg FROM penztari_bizonylat_tetel_szovegek WHERE generalt_bizonylat = 1",
                   this.connection);
                MySqlDataReader dataReader = com.ExecuteReader();
                if (dataReader.Read())
                {
                    id = Convert.ToInt32(dataReader["id"]);
                    szoveg = dataReader["szoveg"].ToString();
                    ok = true;
                }
                else
                {
                    id = 0;
                    szoveg = "";
                    // Finding no row still counts as success. The caller has to check for id 0.
                    ok = true; // Ez sikeres adatlebekerdezes
                }
            }
            catch (Exception e)
            {
                ok = false;
                id = 0;
                szoveg = "";
                errorBox(e);
            }
            finally
            {
                // The reader is never closed explicitly. Closing the connection here ends it.
                this.connection.Close();
            }
            return ok;
        }

        /// <summary>
        /// Ez a fuggveny visszaadja a generalt csoprt bizonylat sztornozasi 
        /// szoveget.
        /// </summary>
        /// <param name="id">A penztari bizonylat tetel szoveg id-je.</param>
        /// <param name="szoveg">A penztari bizonylat tetel szoveg szovege.</param>
        /// <returns>Sikerrel lement-e az adatlebekerdezes.</returns>
        public bool getGeneraltBizonylatSztornoKontirTetel(out int id, out String szoveg)
        {
            bool ok = false;
            try
            {
                this.connection.Open();
                // Same as the plain variant, but for the row flagged generalt_bizonylat_sztorno.
                // Only the first matching row is used.
                MySqlCommand com = new MySqlCommand("SELECT id, szoveg FROM penztari_bizonylat_tetel_szovegek WHERE generalt_bizonylat_sztorno = 1",
                   this.connection);
                MySqlDataReader dataReader = com.ExecuteReader();
                if (dataReader.Read())
                {
                    id = Convert.ToInt32(dataReader["id"]);
                    szoveg = dataReader["szoveg"].ToString();
                    ok = true;
                }
                else
                {
                    id = 0;
                    szoveg = "";
                    ok = true; // Az adatlebekerdezes sikeres volt
                }
            }
            catch (Exception e)
            {
                ok = false;
                id = 0;
                szoveg = "";
                errorBox(e);
            }
            finally
            {
                // Closing the connection also ends the open reader.
                this.connection.Close();
            }
            return ok;
        }

        /// <summary>
        /// Ez a fuggveny beolvassa a telefonszamokat az adatbazisbol.
        /// </summary>
        /// <param name="phoneNumbers">A telefonszamok helye.</param>
        public bool readPhones(Dictionary<String, PhoneNumber> phoneNumbers)
        {
            try
            {
                this.connection.Open();
                // The dictionary key is the phone number itself. A number stored twice makes
                // Dictionary.Add throw, and the method then returns false with only part of the
                // rows loaded.
                MySqlCommand com = new MySqlCommand("SELECT id, phonenumber, partnerid FROM phones ORDER BY phonenumber ASC;",
                   this.connection);
                MySqlDataReader dataReader = com.ExecuteReader();
                while (dataReader.Read())
                {
                    // The number is used both as the key and inside the PhoneNumber object.
                    phoneNumbers.Add(dataReader["phonenumber"].ToString(),
                        new PhoneNumber(Convert.ToInt32(dataReader["id"]), dataReader["phonenumber"].ToString(), Convert.ToInt32(dataReader["partnerid"])));
                }
                // Rows added before an exception stay in the caller's dictionary.
                this.connection.Close();
            }
            catch (Exception e)
            {
                this.connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ez a fuggveny beolvassa egy partnerhez tartozo telefonszamokat.
        /// </summary>
        /// <param name="phoneNumbers">A beolvasott telefonszamok helye.</param>
        /// <param name="partnerId">A parner azonositoja.</param>
        public bool readPhonesByPartner(Dictionary<int, PhoneNumber> phoneNumbers, int partnerId)
        {
            try
            {
                this.connection.Open();
                // Keyed by row id, so duplicate numbers for a partner do not collide. An existing
                // key already in the caller's dictionary still throws.
                MySqlCommand readCommand = new MySqlCommand("SELECT id, phonenumber, partnerid FROM phones WHERE partnerid = @partnerid ORDER BY phonenumber ASC;",
                   this.connection);
                readCommand.Parameters.AddWithValue("@partnerid", partnerId);
                MySqlDataReader dataReader = readCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    phoneNumbers.Add(Convert.ToInt32(dataReader["id"]),
                        new PhoneNumber(Convert.ToInt32(dataReader["id"]), dataReader["phonenumber"].ToString(), Convert.ToInt32(dataReader["partnerid"])));
                }
                this.connection.Close();
            }
            catch (Exception e)
            {
                this.connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ez a fuggveny beszur egy telefonszamot.
        /// </summary>
        /// <param name="phoneNumber">A beszurando telefonszam.</param>
        /// <returns>Az azonosito v hibakod.</returns>
        public int insertPhone(PhoneNumber phoneNumber)
        {
            // Returns the new id, -2 if the number already exists, or -1 on error.
            try
            {
                // Ellenorizuk hogy letezik-e mar a telefonszam
                this.connection.Open();
                MySqlCommand comPhoneM = new MySqlCommand("SELECT 1 FROM phones WHERE phonenumber = @phonenumber", this.connection);
                comPhoneM.Parameters.AddWithValue("@phonenumber", phoneNumber.phoneNumber);
                // Ha igen akkor hibakoddal zarunk
                if (Convert.ToInt32(comPhoneM.ExecuteScalar()) == 1)
                {
                    this.connection.Close();
                    return -2; // A keresett telefonszam mar letezik!
                }
                // Ha meg nem akkor beszurjuk azt
                MySqlCommand com = new MySqlCommand("INSERT INTO phones (phonenumber, partnerid) VALUES (@phonenumber, @partnerid)",
                   this.connection);
                com.Parameters.AddWithValue("@phonenumber", phoneNumber.phoneNumber);
                com.Parameters.AddWithValue("@partnerid", phoneNumber.partnerId);
                com.ExecuteNonQuery();
                // Kikeressuk az utolso insert id-t
                int id = this.lastInsertID();
                // Kapcsolat lezarasa 
                this.connection.Close();
                // Az utolso insert id visszaterisitese
                return id;
            }
            catch (Exception e)
            {
                this.connection.Close();
                errorBox(e);
                return -1;
            }
        }

        /// <summary>
        /// Ez a fuggveny modositja a telefon szamot az adatbazisban.
        /// </summary>
        /// <param name="phoneNumber">A modositando telefon szam.</param>
        public int updatePhone(PhoneNumber phoneNumber)
        {
            // Returns 0 on success, -2 if the new number is found in another row, or -1 on error.
            try
            {
                // Ellenorizuk hogy letezik-e mar a telefonszam
                this.connection.Open();
                MySqlCommand comPhoneM = new MySqlCommand("SELECT 1 FROM phones WHERE phonenumber = @phonenumber AND id <> @id", this.connection);
                comPhoneM.Parameters.AddWithValue("@phonenumber", phoneNumber.phoneNumber);
                comPhoneM.Parameters.AddWithValue("@id", phoneNumber.id);
                // Ha igen akkor hibakoddal zarunk
                if (Convert.ToInt32(comPhoneM.ExecuteScalar()) == 1)
                {
                    this.connection.Close();
                    return -2; // A keresett telefonszam mar letezik!
                }
                // Ha meg nem akkor modositjuk azt
                MySqlCommand com = new MySqlCommand("UPDATE phones SET phonenumber = @phonenumber, partnerid = @partnerid WHERE id = @id",
                   this.connection);
                com.Parameters.AddWithValue("@phonenumber", phoneNumber.phoneNumber);
                com.Parameters.AddWithValue("@partnerid", phoneNumber.partnerId);
                com.Parameters.AddWithValue("@id", phoneNumber.id);
                com.ExecuteNonQuery();
                this.connection.Close();
            }
            catch (Exception e)
            {
                this.connection.Close();
                errorBox(e);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Ez a fuggveny eltavolitja a telefon szamot az adatbazisbol.
        /// </summary>
        /// <param name="phoneNumberId">A telefonszam azonositoja.</param>
        public bool deletePhone(int phoneNumberId)
        {
            try
            {
                // Deletes the phone and then its items in two separate statements without a
                // transaction. If the second one fails, the phone is already gone.
                this.connection.Open();
                MySqlCommand com = new MySqlCommand("DELETE FROM phones WHERE id = @id",
                   this.connection);
                com.Parameters.AddWithValue("@id", phoneNumberId);
                com.ExecuteNonQuery();
                // Items are matched by phoneid, the id of the phone removed above.
                MySqlCommand comItem = new MySqlCommand("DELETE FROM phone_items WHERE phoneid = @phoneid", this.connection);
                comItem.Parameters.AddWithValue("@phoneid", phoneNumberId);
                comItem.ExecuteNonQuery();
                this.connection.Close();
            }
            catch (Exception e)
            {
                this.connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ez a fuggveny eltavolitja egy partnerhez tartozo telefon szamokat.
        /// </summary>
        /// <param name="partnerId">A partner azonositoja.</param>
        /// <returns>Sikeres volt-e a muvelet.</returns>
        public bool deletePhonesByPartner(int partnerId)
        {
            try
            {
                // Removes all of a partner's phones, then all phone_items carrying the same
                // partnerid. No transaction spans the two deletes.
                this.connection.Open();
                MySqlCommand com = new MySqlCommand("DELETE FROM phones where partnerid = @partnerid",
                   this.connection);
                com.Parameters.AddWithValue("@partnerid", partnerId);
                com.ExecuteNonQuery();
                MySqlCommand comItems = new MySqlCommand("DELETE FROM phone_items WHERE partnerid = @partnerid", this.connection);
                comItems.Parameters.AddWithValue("@partnerid", partnerId);
                comItems.ExecuteNonQuery();
                this.connection.Close();
            }
            catch (Exception e)
            {
                this.connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ez a fuggveny beolvassa a szamlahoz es a partnerhez tartozo tetel ertekek erteket.
        /// </summary>
        /// <param name="phoneItemsTable">A beolvasott ertekek helye.</param>
        /// <param name="partnerId">A partner azonosito.</param>
        /// <returns>Sikeres volt-e az adatlebekerdezes.</returns>
        public bool readInvoiceBoundPhoneItemsByPartner(DataTable phoneItemsTable, int partnerId)
        {
            try
            {
                this.connection.Open();
                // The adapter's select command must define an @partnerid parameter, otherwise the
                // indexer throws. Fill appends rows to the table it is given.
                phoneItemsForPartnerAdapter.SelectCommand.Parameters["@partnerid"].Value = partnerId;
                phoneItemsForPartnerAdapter.Fill(phoneItemsTable);
                this.connection.Close();
            }
            catch (Exception e)
            {
                this.connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ez a fuggveny kinyomtatja a szamlahoz es a partnerhez tartozo tetel ertekeket.
        /// </summary>
        /// <param name="phoneItemsTable">Ebbol az adatbol irunk.</param>
        /// <returns>-1 ha hiba, vagy az utolso insert id ha a sor keletkezett.</returns>
        public int writeInvoiceBoundPhoneItemsByPartner(DataTable phoneItemsTable)
        {
            try
            {
                this.connection.Open();
                // Writes all pending changes in the table through the adapter's own commands. The
                // returned id refers to the last insert made on this session.
                this.phoneItemsForPartnerAdapter.Update(phoneItemsTable);
                int id = lastInsertID();
                this.connection.Close();
                return id;
            }
            catch (Exception e)
            {
                this.connection.Close();
                errorBox(e);
                return -1;
            }
        }
        
        /// <summary>
        /// Ez a fuggveny beolvassa a szamlahoz es a telefonhoz tartozo tetel ertekek erteket.
        /// </summary>
        /// <param name="phoneItemsTable">A beolvasott ertekek helye.</param>        
        /// <param name="partnerId">A partner azonosito.</param>
        /// <param name="phoneId">A telefon azonosito</param>
        /// <returns>Sikeres volt-e az adatlebekerdezes.</returns>
        public bool readPhoneBoundPhoneItems(DataTable phoneItemsTable, int partnerId, int phoneId)
        {
            try
            {
                this.connection.Open();
                // Both @partnerid and @phoneid have to exist on the adapter's select command. They
                // are set before Fill, which appends rows.
                phoneItemsForPhoneAdapter.SelectCommand.Parameters["@partnerid"].Value = partnerId;
                phoneItemsForPhoneAdapter.SelectCommand.Parameters["@phoneid"].Value = phoneId;
                phoneItemsForPhoneAdapter.Fill(phoneItemsTable);
                this.connection.Close();
            }
            catch (Exception e)
            {
                this.connection.Close();
                errorBox(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ez a fuggveny kinyomtatja a szamlahoz es a telefonhoz tartozo tetel ertekeket.
        /// </summary>
        /// <param name="phoneItemsTable">Ebbol az adatbol irunk.</param>
        /// <returns>-1 ha hiba, vagy az utolso insert id ha a sor keletkezett.</returns>
        public int writePhoneBoundPhoneItems(DataTable phoneItemsTable)
        {
            try
            {
                this.connection.Open();
                // The id is read on the same open connection as the update, because the insert id
                // is per session.
                this.phoneItemsForPhoneAdapter.Update(phoneItemsTable);
                int id = lastInsertID();
                this.connection.Close();
                return id;
            }
            catch (Exception e)
            {
                this.connection.Close();
                errorBox(e);
                return -1;
            }
        }

        /// <summary>
        /// Shows the full exception text, including the stack trace, in a modal dialog. This blocks
        /// the calling thread until the user closes it.
        /// </summary>
        private void errorBox(Exception e)
        {
            MessageBox.Show("Hiba történt az adatbázis művelet során:\n" + e.ToString(), 
                "Adatbázis hiba!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Used for update conflicts where the edited row has already been deleted.
        /// </summary>
        private void concurrencyBox(DBConcurrencyException e)
        {
            MessageBox.Show("A szerkesztett elemet már törölték, ezért az adatok frissítése sikertelen volt.\n\n"
                + e.ToString(), "Hiba az adatok frissítése során!", 
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

/*
 * Reads and writes the application's licence and global-settings data on a MySQL server through
 * the shared `connection` field. Each method opens that one connection, runs its command, closes
 * it again and returns true on success. On failure the database methods close the connection, show
 * the exception through errorBox and return false, while connectionTest only returns false.
 * Licence rows from the serials table go into Settings.Serials, and the single settings row is
 * copied field by field into the static Settings object. checkGlobalSettings reads only the
 * lastmod stamp and calls loadGlobalSettings when it differs from the cached value.
 */
using System;
using MySql.Data.MySqlClient;
using System.Data;
using System.Windows.Forms;

namespace Szamlazo.DBEngine
{
    partial class MySQLEngine : DBInterface
    {
        /// <summary>
        /// Probes the server by opening and closing the connection; returns true only when both
        /// calls succeed, and shows no error box, so it can be called without user-visible side
        /// effects.
        /// </summary>
        public bool connectionTest()
        {
            try
            {
                connection.Open();
                connection.Close();
            }
            catch (Exception)
            {
                // Any exception, from Open or from Close, is reported the same way as an
                // unreachable server.
                return false;
            }
            return true;
        }

        public bool loadLicenses()
        {
            try
            {
                connection.Open();

                MySqlCommand command = new MySqlCommand("SELECT * FROM serials", connection);
                // SingleResult makes the reader return only the first result set of the command.
                MySqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleResult);
                Settings.Serials = new DataTable();
                Settings.Serials.Load(reader, LoadOption.OverwriteChanges);

                // The connection is shared by all methods here, so it must be closed before the
                // next method calls Open on it.
                connection.Close();
            }
            catch (Exception ex)
            {
                // Closing here too keeps a failure after Open from leaving the shared connection
                // open for the next call.
                connection.Close();
                errorBox(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Makes the serials table hold the given serial for the machine. Only an exactly empty
        /// serial removes the machine's rows without adding one. Otherwise every existing row for
        /// the machine is deleted and one new row is inserted, so after success the machine has
        /// exactly one entry.
        /// </summary>
        public bool setLicense(string machine, string serial)
        {
            try
            {
                connection.Open();

                MySqlCommand command;
                // Choosing the statement text is the only difference between removal and
                // replacement; both paths share the same parameter setup below.
                if (serial == "")
                    command = new MySqlCommand("DELETE FROM serials WHERE machine = @machine;", connection);
                else
                    command = new MySqlCommand("DELETE FROM serials WHERE machine = @machine; INSERT INTO serials SET machine = @machine, serial = @serial", connection);
                command.Parameters.AddWithValue("@machine", machine);
                command.Parameters.AddWithValue("@serial", serial);
                // Both statements of the replacement branch are sent in one command, so the DELETE
                // always runs before the INSERT.
                command.ExecuteNonQuery();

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
        /// Cheap change check: reads only lastmod and triggers the full reload only when it differs
        /// from Settings.lastmod. The result of loadGlobalSettings is passed straight back, so a
        /// failed reload also yields false.
        /// </summary>
        public bool checkGlobalSettings()
        {
            try
            {
                connection.Open();

                MySqlCommand command2 = new MySqlCommand("SELECT lastmod FROM settings", connection);
                // SingleRow means only the first row of settings is looked at, even if the table
                // holds more.
                MySqlDataReader reader2 = (MySqlDataReader)command2.ExecuteReader(CommandBehavior.SingleRow);
                // The return value of Read is not checked; if settings is empty, reading the
                // column throws and the catch block reports it.
                reader2.Read();
                DateTime lastmod = Convert.ToDateTime(reader2["lastmod"]);

                // Closed before the comparison because loadGlobalSettings opens the same
                // connection again, and opening an already open connection throws.
                connection.Close();

                // DateTime inequality compares exact values, so any difference, for example cached
                // 10:00:00 against stored 10:05:00, causes a reload; an equal stamp returns true
                // without touching the other settings.
                if (Settings.lastmod != lastmod)
                    return loadGlobalSettings();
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
        /// Copies the first row of settings into the static Settings object. Fields are assigned
        /// one after another, so when a later column fails, the values assigned before it stay
        /// updated and the method returns false.
        /// </summary>
        public bool loadGlobalSettings()
        {
            try
            {
                connection.Open();

                MySqlCommand command = new MySqlCommand("SELECT * FROM settings", connection);
                MySqlDataReader reader = (MySqlDataReader)command.ExecuteReader(CommandBehavior.SingleRow);
                reader.Read();

                // lastmod is stored first, so once this line has run checkGlobalSettings will see
                // the settings as current even if a later column read throws.
                Settings.lastmod = Convert.ToDateTime(reader["lastmod"]);

                Settings.WebAPIAuthCode = Convert.ToString(reader["webapi_authcode"]);

                // For these text fields a NULL column becomes an empty string, because
                // DBNull.ToString returns String.Empty.
                Settings.Business.Name = reader["bname"].ToString();
                Settings.Business.Country = reader["bcountry"].ToString();
                Settings.Business.Areacode = reader["bareacode"].ToString();
                Settings.Business.City = reader["bcity"].ToString();
                Settings.Business.District = reader["baddress_kerulet"].ToString();
                Settings.Business.Address = reader["baddress"].ToString();
                Settings.Business.Location = reader["baddress_kozterulet_neve"].ToString();
                Settings.Business.LocationType = reader["baddress_kozterulet_jellege"].ToString();
                Settings.Business.Lot = reader["baddress_hazszam"].ToString();
                Settings.Business.Building = reader["baddress_epulet"].ToString();
                Settings.Business.Stairway = reader["baddress_lepcsohaz"].ToString();
                Settings.Business.Level = reader["baddress_szint"].ToString();
                Settings.Business.Door = reader["baddress_ajto"].ToString();
                Settings.Business.Phone = reader["bphone"].ToString();
                Settings.Business.Email = reader["bemail"].ToString();
                Settings.Business.Fax = reader["bfax"].ToString();
                Settings.Business.Taxnum = reader["btaxnum"].ToString();
                Settings.Business.Eutaxnum = reader["beutaxnum"].ToString();
                Settings.Business.Permnum = reader["bpermnum"].ToString();
                Settings.Business.Taxnum2 = reader["btaxnum2"].ToString();
                Settings.Business.Bank = reader["bbank"].ToString();
                Settings.Business.BAN = reader["bban"].ToString();
                Settings.Business.IBAN = reader["biban"].ToString();
                Settings.Business.SWIFT = reader["bswift"].ToString();
                // Flags are stored as integers and any non-zero value means true, for example 2
                // gives true. A NULL here makes Convert.ToInt32 throw InvalidCastException, which
                // aborts the whole load through the outer catch.
                Settings.Business.KATA = Convert.ToInt32(reader["bkata"]) != 0;
                Settings.Business.AAM = Convert.ToInt32(reader["balanyiadomentes"]) != 0;
                Settings.Business.EV = Convert.ToInt32(reader["b_egyeni_vallalkozo"]) != 0;
                Settings.Business.PE = Convert.ToInt32(reader["b_penzforgalmi_elszamolas"]) != 0;
                Settings.Business.EVNum = reader["b_ev_nyilv_tart_szam"].ToString();
                Settings.Business.EVName = reader["b_ev_neve"].ToString();
                Settings.Business.NavTechUser = reader["nosza_tech_user"].ToString();
                Settings.Business.ContactEmail = reader["contact_email"].ToString();
                Settings.Business.ContactPhone = reader["contact_phone"].ToString();
                Settings.AutoCashreg = Convert.ToInt32(reader["auto_cashreg"]) != 0;

                Settings.DocumentSender_Subject = reader["documentsender_subject"].ToString();
                Settings.DocumentSender_Message = reader["documentsender_message"].ToString();
                Settings.DocumentSender2_Subject = reader["documentsender2_subject"].ToString();
                Settings.DocumentSender2_Message = reader["documentsender2_message"].ToString();

                Settings.Invoice.Prefix = reader["invoiceprefix"].ToString();
                Settings.ReceiveDoc.Prefix = reader["receivedocprefix"].ToString();
                Settings.PriceOffer.Prefix = reader["priceofferprefix"].ToString();
                Settings.DeliveryNote.Prefix = reader["deliverynoteprefix"].ToString();

                // ItemStyle values are taken as plain integers with no range check.
                Settings.Invoice.ItemStyle = Convert.ToInt32(reader["invoiceprintdiscount"]);
                Settings.PriceOffer.ItemStyle = Convert.ToInt32(reader["priceofferprintdiscount"]);
                Settings.DeliveryNote.ItemStyle = Convert.ToInt32(reader["deliverynoteprintprice"]);

                Settings.DefaultNavJson = reader["default_nav_json"].ToString();

                // When UseLocal is set, the layout values for this document type are left as they
                // already are in Settings and the database columns below are skipped. The same
                // pattern repeats for the other four document types.
                if (!Settings.Invoice.UseLocal) {
                    // Numeric layout columns are turned into text and parsed back, both with the
                    // current culture. A NULL column gives an empty string, whose parse throws
                    // FormatException and ends the load through the outer catch.
                    Settings.Invoice.Copies = int.Parse(reader["invoicecopies"].ToString());
                    Settings.Invoice.Footinfo = reader["invoicefootinfo"].ToString();
                    Settings.Invoice.MarginLeft = float.Parse(reader["invoicemarginleft"].ToString());
                    Settings.Invoice.MarginRight = float.Parse(reader["invoicemarginright"].ToString());
                    Settings.Invoice.MarginTop = float.Parse(reader["invoicemargintop"].ToString());
                    Settings.Invoice.MarginBottom = float.Parse(reader["invoicemarginbottom"].ToString());
                    // A NULL logo clears any logo held before; otherwise the stored bytes are
                    // turned into an image by Settings.BinaryToImage.
                    if (reader["invoicelogo"] == DBNull.Value)
                        Settings.Invoice.Logo = null;
                    else
                        Settings.Invoice.Logo = Settings.BinaryToImage((byte[])reader["invoicelogo"]);
                    Settings.Invoice.LogoPosition = int.Parse(reader["invoicelogoposition"].ToString());
                    // Casting an int to an enum does not validate it, so a stored number that
                    // matches no enum member is kept as that raw value.
                    Settings.Invoice.BuyerBankAccount = (DocumentBankAccountSettings)Convert.ToInt32(reader["invoice_buyer_bank_account"]);
                    Settings.Invoice.BuyerBank = (DocumentBankSettings)Convert.ToInt32(reader["invoice_buyer_bank"]);
                    Settings.Invoice.SellerBankAccount = (DocumentBankAccountSettings)Convert.ToInt32(reader["invoice_seller_bank_account"]);
                    Settings.Invoice.SellerBank = (DocumentBankSettings)Convert.ToInt32(reader["invoice_seller_bank"]);
                    Settings.Invoice.SellerPhone = Convert.ToInt32(reader["invoice_seller_phone"]) != 0;
                    Settings.Invoice.SellerFax = Convert.ToInt32(reader["invoice_seller_fax"]) != 0;
                    Settings.Invoice.SellerEmail = Convert.ToInt32(reader["invoice_seller_email"]) != 0;
                    Settings.Invoice.SellerPermnum = Convert.ToInt32(reader["invoice_seller_permnum"]) != 0;
                    Settings.Invoice.SellerTaxnum2 = Convert.ToInt32(reader["invoice_seller_taxnum2"]) != 0;
                }
                // Layout columns use the receivedoc prefix, while the bank and seller columns use
                // receive_doc_, so both spellings must exist in the table.
                if (!Settings.ReceiveDoc.UseLocal) {
                    Settings.ReceiveDoc.Copies = int.Parse(reader["receivedoccopies"].ToString());
                    Settings.ReceiveDoc.Footinfo = reader["receivedocfootinfo"].ToString();
                    Settings.ReceiveDoc.MarginLeft = float.Parse(reader["receivedocmarginleft"].ToString());
                    Settings.ReceiveDoc.MarginRight = float.Parse(reader["receivedocmarginright"].ToString());
                    Settings.ReceiveDoc.MarginTop = float.Parse(reader["receivedocmargintop"].ToString());
                    Settings.ReceiveDoc.MarginBottom = float.Parse(reader["receivedocmarginbottom"].ToString());
                    if (reader["receivedoclogo"] == DBNull.Value)
                        Settings.ReceiveDoc.Logo = null;
                    else
                        Settings.ReceiveDoc.Logo = Settings.BinaryToImage((byte[])reader["receivedoclogo"]);
                    Settings.ReceiveDoc.LogoPosition = int.Parse(reader["receivedoclogoposition"].ToString());
                    Settings.ReceiveDoc.BuyerBankAccount = (DocumentBankAccountSettings)Convert.ToInt32(reader["receive_doc_buyer_bank_account"]);
                    Settings.ReceiveDoc.BuyerBank = (DocumentBankSettings)Convert.ToInt32(reader["receive_doc_buyer_bank"]);
                    Settings.ReceiveDoc.SellerBankAccount = (DocumentBankAccountSettings)Convert.ToInt32(reader["receive_doc_seller_bank_account"]);
                    Settings.ReceiveDoc.SellerBank = (DocumentBankSettings)Convert.ToInt32(reader["receive_doc_seller_bank"]);
                    Settings.ReceiveDoc.SellerPhone = Convert.ToInt32(reader["receive_doc_seller_phone"]) != 0;
                    Settings.ReceiveDoc.SellerFax = Convert.ToInt32(reader["receive_doc_seller_fax"]) != 0;
                    Settings.ReceiveDoc.SellerEmail = Convert.ToInt32(reader["receive_doc_seller_email"]) != 0;
                    Settings.ReceiveDoc.SellerPermnum = Convert.ToInt32(reader["receive_doc_seller_permnum"]) != 0;
                    Settings.ReceiveDoc.SellerTaxnum2 = Convert.ToInt32(reader["receive_doc_seller_taxnum2"]) != 0;
                }
                // Bank and seller columns for this type use the price_offer_ prefix, unlike the
                // priceoffer prefix of the layout columns.
                if (!Settings.PriceOffer.UseLocal) {
                    Settings.PriceOffer.Copies = int.Parse(reader["priceoffercopies"].ToString());
                    Settings.PriceOffer.Footinfo = reader["priceofferfootinfo"].ToString();
                    Settings.PriceOffer.MarginLeft = float.Parse(reader["priceoffermarginleft"].ToString());
                    Settings.PriceOffer.MarginRight = float.Parse(reader["priceoffermarginright"].ToString());
                    Settings.PriceOffer.MarginTop = float.Parse(reader["priceoffermargintop"].ToString());
                    Settings.PriceOffer.MarginBottom = float.Parse(reader["priceoffermarginbottom"].ToString());
                    if (reader["priceofferlogo"] == DBNull.Value)
                        Settings.PriceOffer.Logo = null;
                    else
                        Settings.PriceOffer.Logo = Settings.BinaryToImage((byte[])reader["priceofferlogo"]);
                    Settings.PriceOffer.LogoPosition = int.Parse(reader["priceofferlogoposition"].ToString());
                    Settings.PriceOffer.BuyerBankAccount = (DocumentBankAccountSettings)Convert.ToInt32(reader["price_offer_buyer_bank_account"]);
                    Settings.PriceOffer.BuyerBank = (DocumentBankSettings)Convert.ToInt32(reader["price_offer_buyer_bank"]);
                    Settings.PriceOffer.SellerBankAccount = (DocumentBankAccountSettings)Convert.ToInt32(reader["price_offer_seller_bank_account"]);
                    Settings.PriceOffer.SellerBank = (DocumentBankSettings)Convert.ToInt32(reader["price_offer_seller_bank"]);
                    Settings.PriceOffer.SellerPhone = Convert.ToInt32(reader["price_offer_seller_phone"]) != 0;
                    Settings.PriceOffer.SellerFax = Convert.ToInt32(reader["price_offer_seller_fax"]) != 0;
                    Settings.PriceOffer.SellerEmail = Convert.ToInt32(reader["price_offer_seller_email"]) != 0;
                    Settings.PriceOffer.SellerPermnum = Convert.ToInt32(reader["price_offer_seller_permnum"]) != 0;
                    Settings.PriceOffer.SellerTaxnum2 = Convert.ToInt32(reader["price_offer_seller_taxnum2"]) != 0;
                }
                // Same per-type block for the proforma document, with proforma_ on the bank and
                // seller columns.
                if (!Settings.Proforma.UseLocal) {
                    Settings.Proforma.Copies = int.Parse(reader["proformacopies"].ToString());
                    Settings.Proforma.Footinfo = reader["proformafootinfo"].ToString();
                    Settings.Proforma.MarginLeft = float.Parse(reader["proformamarginleft"].ToString());
                    Settings.Proforma.MarginRight = float.Parse(reader["proformamarginright"].ToString());
                    Settings.Proforma.MarginTop = float.Parse(reader["proformamargintop"].ToString());
                    Settings.Proforma.MarginBottom = float.Parse(reader["proformamarginbottom"].ToString());
                    if (reader["proformalogo"] == DBNull.Value)
                        Settings.Proforma.Logo = null;
                    else
                        Settings.Proforma.Logo = Settings.BinaryToImage((byte[])reader["proformalogo"]);
                    Settings.Proforma.LogoPosition = int.Parse(reader["proformalogoposition"].ToString());
                    Settings.Proforma.BuyerBankAccount = (DocumentBankAccountSettings)Convert.ToInt32(reader["proforma_buyer_bank_account"]);
                    Settings.Proforma.BuyerBank = (DocumentBankSettings)Convert.ToInt32(reader["proforma_buyer_bank"]);
                    Settings.Proforma.SellerBankAccount = (DocumentBankAccountSettings)Convert.ToInt32(reader["proforma_seller_bank_account"]);
                    Settings.Proforma.SellerBank = (DocumentBankSettings)Convert.ToInt32(reader["proforma_seller_bank"]);
                    Settings.Proforma.SellerPhone = Convert.ToInt32(reader["proforma_seller_phone"]) != 0;
                    Settings.Proforma.SellerFax = Convert.ToInt32(reader["proforma_seller_fax"]) != 0;
                    Settings.Proforma.SellerEmail = Convert.ToInt32(reader["proforma_seller_email"]) != 0;
                    Settings.Proforma.SellerPermnum = Convert.ToInt32(reader["proforma_seller_permnum"]) != 0;
                    Settings.Proforma.SellerTaxnum2 = Convert.ToInt32(reader["proforma_seller_taxnum2"]) != 0;
                }
                // Bank and seller columns here use delivery_note_, while the layout columns use
                // deliverynote.
                if (!Settings.DeliveryNote.UseLocal) {
                    Settings.DeliveryNote.Copies = int.Parse(reader["deliverynotecopies"].ToString());
                    Settings.DeliveryNote.Footinfo = reader["deliverynotefootinfo"].ToString();
                    Settings.DeliveryNote.MarginLeft = float.Parse(reader["deliverynotemarginleft"].ToString());
                    Settings.DeliveryNote.MarginRight = float.Parse(reader["deliverynotemarginright"].ToString());
                    Settings.DeliveryNote.MarginTop = float.Parse(reader["deliverynotemargintop"].ToString());
                    Settings.DeliveryNote.MarginBottom = float.Parse(reader["deliverynotemarginbottom"].ToString());
                    if (reader["deliverynotelogo"] == DBNull.Value)
                        Settings.DeliveryNote.Logo = null;
                    else
                        Settings.DeliveryNote.Logo = Settings.BinaryToImage((byte[])reader["deliverynotelogo"]);
                    Settings.DeliveryNote.LogoPosition = int.Parse(reader["deliverynotelogoposition"].ToString());
                    Settings.DeliveryNote.BuyerBankAccount = (DocumentBankAccountSettings)Convert.ToInt32(reader["delivery_note_buyer_bank_account"]);
                    Settings.DeliveryNote.BuyerBank = (DocumentBankSettings)Convert.ToInt32(reader["delivery_note_buyer_bank"]);
                    Settings.DeliveryNote.SellerBankAccount = (DocumentBankAccountSettings)Convert.ToInt32(reader["delivery_note_seller_bank_account"]);
                    Settings.DeliveryNote.SellerBank = (DocumentBankSettings)Convert.ToInt32(reader["delivery_note_seller_bank"]);
                    Settings.DeliveryNote.SellerPhone = Convert.ToInt32(reader["delivery_note_seller_phone"]) != 0;
                    Settings.DeliveryNote.SellerFax = Convert.ToInt32(reader["delivery_note_seller_fax"]) != 0;
                    Settings.DeliveryNote.SellerEmail = Convert.ToInt32(reader["delivery_note_seller_email"]) != 0;
                    Settings.DeliveryNote.SellerPermnum = Convert.ToInt32(reader["delivery_note_seller_permnum"]) != 0;
                    Settings.DeliveryNote.SellerTaxnum2 = Convert.ToInt32(reader["delivery_note_seller_taxnum2"]) != 0;
                }

                Settings.makeBackup = Convert.ToInt32(reader["make_backup"]) != 0;

                // special_config holds one key=value pair per line. Splitting on '\n' leaves any
                // '\r' at the line end, which Trim removes. A NULL column yields one empty line,
                // which is then skipped by the inner catch.
                foreach (string extra in reader["special_config"].ToString().Split('\n'))
                {
                    // The inner try makes one malformed line skip only itself. A line without '='
                    // gives IndexOf -1, so Substring(0, -1) throws; a value Convert.ToBoolean
                    // cannot read, such as "yes", throws FormatException.
                    try {
                        // Key and value are split at the first '=', so a value may itself contain
                        // '='. For example, "UploadInvoices = true" gives key "UploadInvoices" and
                        // value "true".
                        string key = extra.Substring(0, extra.IndexOf('=')).Trim();
                        string value = extra.Substring(extra.IndexOf('=') + 1).Trim();
                        // Keys are matched case-sensitively. Unknown keys are ignored, and keys
                        // missing from the text leave the matching Settings.Special values as they
                        // were.
                        switch (key)
                        {
                            case "UploadInvoices":
                                // Convert.ToBoolean accepts "true" or "false" in any letter case;
                                // any other text throws and the line is skipped.
                                Settings.Special.UploadInvoices = Convert.ToBoolean(value);
                                break;
                            case "UploadDeliveryNotes":
                                Settings.Special.UploadDeliveryNotes = Convert.ToBoolean(value);
                                break;
                            case "UploadPriceOffers":
                                Settings.Special.UploadPriceOffers = Convert.ToBoolean(value);
                                break;
                            case "UploadProformas":
                                Settings.Special.UploadProformas = Convert.ToBoolean(value);
                                break;
                            case "UploadReceiveDocs":
                                Settings.Special.UploadReceiveDocs = Convert.ToBoolean(value);
                                break;
                            case "DocumentUploadURL":
                                // The URL is stored as trimmed text with no further checking.
                                Settings.Special.DocumentUploadURL = value;
                                break;
                            case "CanMakeBackup":
                                Settings.Special.CanMakeBackup = Convert.ToBoolean(value);
                                break;
                        }
                    } catch (Exception) { }
                }

                // Reached only after every column above was read without an exception.
                connection.Close();
            }
            catch (Exception ex)
            {
                // Close runs here as well so a failure partway through the row does not leave the
                // shared connection open.
                connection.Close();
                errorBox(ex);
                return false;
            }
            return true;
        }
    }
}

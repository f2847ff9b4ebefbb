using System;
using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Net.Mail;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using System.Windows.Forms.PropertyGridInternal;
using ExcelLibrary.SpreadSheet;
using OfficeOpenXml;
using OfficeOpenXml.Table;
using OfficeOpenXml.Style;
using System.Diagnostics.Eventing.Reader;

namespace Szamlazo.DBEngine
{
    partial class MySQLEngine : DBInterface
    {
        /// <summary>
        /// Writes the in-memory Settings values back to the database with UPDATE statements on one
        /// open connection. The business data, document prefixes and global flags are written
        /// first. Then, for each of the five document types whose UseLocal flag is false, it writes
        /// that type's print layout, logo, bank options and seller contact values. Returns true
        /// only when every executed statement succeeded; on any exception it closes the connection,
        /// shows the error and returns false.
        /// </summary>
        public bool saveGlobalSettings()
        {
            try
            {
                // The connection is opened once here and shared by every UPDATE below, so all of
                // them run before the Close at the end of the try block.
                connection.Open();

                // The statement has no WHERE clause, so every row of settings receives these
                // values. The parameter order in the SQL need not match the AddWithValue order
                // below, because parameters are bound by name.
                MySqlCommand command = new MySqlCommand("UPDATE settings SET bname=@bname, bcountry=@bcountry, bareacode=@bareacode, bcity=@bcity, baddress=@baddress, baddress_kerulet=@baddress_kerulet, baddress_kozterulet_neve=@baddress_kozterulet_neve, baddress_kozterulet_jellege=@baddress_kozterulet_jellege, baddress_hazszam=@baddress_hazszam, baddress_epulet=@baddress_epulet, baddress_lepcsohaz=@baddress_lepcsohaz, baddress_szint=@baddress_szint, baddress_ajto=@baddress_ajto, bphone=@bphone, bemail=@bemail, bfax=@bfax, btaxnum=@btaxnum, beutaxnum=@beutaxnum, bpermnum=@bpermnum, btaxnum2=@btaxnum2, bbank=@bbank, bban=@bban, biban=@biban, bswift=@bswift, bkata=@bkata, balanyiadomentes=@balanyiadomentes, b_penzforgalmi_elszamolas=@b_penzforgalmi_elszamolas, b_egyeni_vallalkozo=@b_egyeni_vallalkozo, b_ev_nyilv_tart_szam=@b_ev_nyilv_tart_szam, b_ev_neve=@b_ev_neve, invoiceprefix=@invoiceprefix, receivedocprefix=@receivedocprefix, priceofferprefix=@priceofferprefix, deliverynoteprefix=@deliverynoteprefix, invoiceprintdiscount=@invoiceprintdiscount, priceofferprintdiscount=@priceofferprintdiscount, deliverynoteprintprice=@deliverynoteprintprice, make_backup=@make_backup, documentsender_subject=@documentsender_subject, documentsender_message=@documentsender_message, documentsender2_subject=@documentsender2_subject, documentsender2_message=@documentsender2_message, default_nav_json=@default_nav_json, nosza_tech_user=@nosza_tech_user, contact_email=@contact_email, contact_phone=@contact_phone, auto_cashreg=@auto_cashreg", connection);

                command.Parameters.AddWithValue("@bname", Settings.Business.Name);
                command.Parameters.AddWithValue("@bcountry", Settings.Business.Country);
                command.Parameters.AddWithValue("@bareacode", Settings.Business.Areacode);
                command.Parameters.AddWithValue("@bcity", Settings.Business.City);
                command.Parameters.AddWithValue("@baddress", Settings.Business.Address);
                command.Parameters.AddWithValue("@baddress_kerulet", Settings.Business.District);
                command.Parameters.AddWithValue("@baddress_kozterulet_neve", Settings.Business.Location);
                command.Parameters.AddWithValue("@baddress_kozterulet_jellege", Settings.Business.LocationType);
                command.Parameters.AddWithValue("@baddress_hazszam", Settings.Business.Lot);
                command.Parameters.AddWithValue("@baddress_epulet", Settings.Business.Building);
                command.Parameters.AddWithValue("@baddress_lepcsohaz", Settings.Business.Stairway);
                command.Parameters.AddWithValue("@baddress_szint", Settings.Business.Level);
                command.Parameters.AddWithValue("@baddress_ajto", Settings.Business.Door);
                command.Parameters.AddWithValue("@bphone", Settings.Business.Phone);
                command.Parameters.AddWithValue("@bemail", Settings.Business.Email);
                command.Parameters.AddWithValue("@bfax", Settings.Business.Fax);
                command.Parameters.AddWithValue("@btaxnum", Settings.Business.Taxnum);
                command.Parameters.AddWithValue("@beutaxnum", Settings.Business.Eutaxnum);
                command.Parameters.AddWithValue("@bpermnum", Settings.Business.Permnum);
                command.Parameters.AddWithValue("@btaxnum2", Settings.Business.Taxnum2);
                command.Parameters.AddWithValue("@bbank", Settings.Business.Bank);
                command.Parameters.AddWithValue("@bban", Settings.Business.BAN);
                command.Parameters.AddWithValue("@biban", Settings.Business.IBAN);
                command.Parameters.AddWithValue("@bswift", Settings.Business.SWIFT);
                // Boolean flags are stored as integers: Convert.ToInt32 turns true into 1 and
                // false into 0, so KATA == true writes 1 to bkata; the same conversion applies to
                // the other flags and to makeBackup.
                command.Parameters.AddWithValue("@bkata", Convert.ToInt32(Settings.Business.KATA));
                command.Parameters.AddWithValue("@balanyiadomentes", Convert.ToInt32(Settings.Business.AAM));
                command.Parameters.AddWithValue("@b_penzforgalmi_elszamolas", Convert.ToInt32(Settings.Business.PE));
                command.Parameters.AddWithValue("@b_egyeni_vallalkozo", Convert.ToInt32(Settings.Business.EV));
                command.Parameters.AddWithValue("@b_ev_nyilv_tart_szam", Settings.Business.EVNum);
                command.Parameters.AddWithValue("@b_ev_neve", Settings.Business.EVName);
                command.Parameters.AddWithValue("@contact_email", Settings.Business.ContactEmail);
                command.Parameters.AddWithValue("@contact_phone", Settings.Business.ContactPhone);
                command.Parameters.AddWithValue("@auto_cashreg", Convert.ToInt32(Settings.AutoCashreg));
                command.Parameters.AddWithValue("@documentsender_subject", Settings.DocumentSender_Subject);
                command.Parameters.AddWithValue("@documentsender_message", Settings.DocumentSender_Message);
                command.Parameters.AddWithValue("@documentsender2_subject", Settings.DocumentSender2_Subject);
                command.Parameters.AddWithValue("@documentsender2_message", Settings.DocumentSender2_Message);
                command.Parameters.AddWithValue("@default_nav_json", Settings.DefaultNavJson);
                command.Parameters.AddWithValue("@nosza_tech_user", Settings.Business.NavTechUser);

                command.Parameters.AddWithValue("@invoiceprefix", Settings.Invoice.Prefix);
                command.Parameters.AddWithValue("@receivedocprefix", Settings.ReceiveDoc.Prefix);
                command.Parameters.AddWithValue("@priceofferprefix", Settings.PriceOffer.Prefix);
                command.Parameters.AddWithValue("@deliverynoteprefix", Settings.DeliveryNote.Prefix);
                // The ItemStyle values are passed without any conversion, so each column receives
                // whatever type AddWithValue infers from the property.
                command.Parameters.AddWithValue("@invoiceprintdiscount", Settings.Invoice.ItemStyle);
                command.Parameters.AddWithValue("@priceofferprintdiscount", Settings.PriceOffer.ItemStyle);
                command.Parameters.AddWithValue("@deliverynoteprintprice", Settings.DeliveryNote.ItemStyle);
                command.Parameters.AddWithValue("@make_backup", Convert.ToInt32(Settings.makeBackup));

                // The main update runs before any per-document block. No transaction wraps these
                // statements, so if a later document update throws, this one has already been
                // applied even though the method returns false.
                command.ExecuteNonQuery();

                // When Invoice.UseLocal is true this whole block is skipped and the invoice
                // columns in the database keep their previous values; only document types with
                // UseLocal false have their layout written here.
                if (!Settings.Invoice.UseLocal)
                {
                    // Despite its name, imageCommand carries the full invoice print layout, not
                    // just the logo: copies, footer text, four margins, the logo and its position,
                    // the four buyer/seller bank options and the seller contact values.
                    MySqlCommand imageCommand = new MySqlCommand("UPDATE settings SET invoicecopies = @invoicecopies, invoicefootinfo = @invoicefootinfo, invoicemarginleft = @invoicemarginleft, invoicemarginright = @invoicemarginright, invoicemargintop = @invoicemargintop, invoicemarginbottom = @invoicemarginbottom, invoicelogo = @invoicelogo, invoicelogoposition = @invoicelogoposition, invoice_buyer_bank_account=@invoice_buyer_bank_account, invoice_buyer_bank=@invoice_buyer_bank, invoice_seller_bank_account=@invoice_seller_bank_account, invoice_seller_bank=@invoice_seller_bank, invoice_seller_phone=@invoice_seller_phone, invoice_seller_fax=@invoice_seller_fax, invoice_seller_email=@invoice_seller_email, invoice_seller_permnum=@invoice_seller_permnum, invoice_seller_taxnum2=@invoice_seller_taxnum2", connection);
                    imageCommand.Parameters.AddWithValue("@invoicecopies", Settings.Invoice.Copies);
                    imageCommand.Parameters.AddWithValue("@invoicefootinfo", Settings.Invoice.Footinfo);
                    imageCommand.Parameters.AddWithValue("@invoicemarginleft", Settings.Invoice.MarginLeft);
                    imageCommand.Parameters.AddWithValue("@invoicemarginright", Settings.Invoice.MarginRight);
                    imageCommand.Parameters.AddWithValue("@invoicemargintop", Settings.Invoice.MarginTop);
                    imageCommand.Parameters.AddWithValue("@invoicemarginbottom", Settings.Invoice.MarginBottom);
                    // A missing logo is written as DBNull.Value, so the column becomes SQL NULL;
                    // otherwise the value ImageToBinary returns for the image is stored.
                    if (Settings.Invoice.Logo == null)
                        imageCommand.Parameters.AddWithValue("@invoicelogo", DBNull.Value);
                    else
                        imageCommand.Parameters.AddWithValue("@invoicelogo", Settings.ImageToBinary(Settings.Invoice.Logo));
                    imageCommand.Parameters.AddWithValue("@invoicelogoposition", Settings.Invoice.LogoPosition);
                    // The bank options are cast to int, so the column receives a plain integer; a
                    // value whose underlying number is 2 is written as 2.
                    imageCommand.Parameters.AddWithValue("@invoice_buyer_bank_account", (int)Settings.Invoice.BuyerBankAccount);
                    imageCommand.Parameters.AddWithValue("@invoice_buyer_bank", (int)Settings.Invoice.BuyerBank);
                    imageCommand.Parameters.AddWithValue("@invoice_seller_bank_account", (int)Settings.Invoice.SellerBankAccount);
                    imageCommand.Parameters.AddWithValue("@invoice_seller_bank", (int)Settings.Invoice.SellerBank);
                    imageCommand.Parameters.AddWithValue("@invoice_seller_phone", Settings.Invoice.SellerPhone);
                    imageCommand.Parameters.AddWithValue("@invoice_seller_fax", Settings.Invoice.SellerFax);
                    imageCommand.Parameters.AddWithValue("@invoice_seller_email", Settings.Invoice.SellerEmail);
                    imageCommand.Parameters.AddWithValue("@invoice_seller_permnum", Settings.Invoice.SellerPermnum);
                    imageCommand.Parameters.AddWithValue("@invoice_seller_taxnum2", Settings.Invoice.SellerTaxnum2);

                    imageCommand.ExecuteNonQuery();
                }

                // Receive documents follow the same pattern as the invoice block, with their own
                // columns, and are skipped when ReceiveDoc.UseLocal is true.
                if (!Settings.ReceiveDoc.UseLocal)
                {
                    MySqlCommand imageCommand = new MySqlCommand("UPDATE settings SET receivedoccopies=@receivedoccopies, receivedocfootinfo=@receivedocfootinfo, receivedocmarginleft=@receivedocmarginleft, receivedocmarginright=@receivedocmarginright, receivedocmargintop=@receivedocmargintop, receivedocmarginbottom=@receivedocmarginbottom, receivedoclogo=@receivedoclogo, receivedoclogoposition=@receivedoclogoposition, receive_doc_buyer_bank_account=@receive_doc_buyer_bank_account, receive_doc_buyer_bank=@receive_doc_buyer_bank, receive_doc_seller_bank_account=@receive_doc_seller_bank_account, receive_doc_seller_bank=@receive_doc_seller_bank, receive_doc_seller_phone=@receive_doc_seller_phone, receive_doc_seller_fax=@receive_doc_seller_fax, receive_doc_seller_email=@receive_doc_seller_email, receive_doc_seller_permnum=@receive_doc_seller_permnum, receive_doc_seller_taxnum2=@receive_doc_seller_taxnum2", connection);
                    imageCommand.Parameters.AddWithValue("@receivedoccopies", Settings.ReceiveDoc.Copies);
                    imageCommand.Parameters.AddWithValue("@receivedocfootinfo", Settings.ReceiveDoc.Footinfo);
                    imageCommand.Parameters.AddWithValue("@receivedocmarginleft", Settings.ReceiveDoc.MarginLeft);
                    imageCommand.Parameters.AddWithValue("@receivedocmarginright", Settings.ReceiveDoc.MarginRight);
                    imageCommand.Parameters.AddWithValue("@receivedocmargintop", Settings.ReceiveDoc.MarginTop);
                    imageCommand.Parameters.AddWithValue("@receivedocmarginbottom", Settings.ReceiveDoc.MarginBottom);
                    if (Settings.ReceiveDoc.Logo == null)
                        imageCommand.Parameters.AddWithValue("receivedoclogo", DBNull.Value);
                    else
                        imageCommand.Parameters.AddWithValue("receivedoclogo", Settings.ImageToBinary(Settings.ReceiveDoc.Logo));
                    imageCommand.Parameters.AddWithValue("receivedoclogoposition", Settings.ReceiveDoc.LogoPosition);
                    imageCommand.Parameters.AddWithValue("receive_doc_buyer_bank_account", (int)Settings.ReceiveDoc.BuyerBankAccount);
                    imageCommand.Parameters.AddWithValue("receive_doc_buyer_bank", (int)Settings.ReceiveDoc.BuyerBank);
                    imageCommand.Parameters.AddWithValue("receive_doc_seller_bank_account", (int)Settings.ReceiveDoc.SellerBankAccount);
                    imageCommand.Parameters.AddWithValue("receive_doc_seller_bank", (int)Settings.ReceiveDoc.SellerBank);
                    imageCommand.Parameters.AddWithValue("receive_doc_seller_phone", Settings.ReceiveDoc.SellerPhone);
                    imageCommand.Parameters.AddWithValue("receive_doc_seller_fax", Settings.ReceiveDoc.SellerFax);
                    imageCommand.Parameters.AddWithValue("receive_doc_seller_email", Settings.ReceiveDoc.SellerEmail);
                    imageCommand.Parameters.AddWithValue("receive_doc_seller_permnum", Settings.ReceiveDoc.SellerPermnum);
                    imageCommand.Parameters.AddWithValue("receive_doc_seller_taxnum2", Settings.ReceiveDoc.SellerTaxnum2);

                    imageCommand.ExecuteNonQuery();
                }

                // Price offers follow the same pattern, with their own columns, and are skipped
                // when PriceOffer.UseLocal is true.
                if (!Settings.PriceOffer.UseLocal)
                {
                    MySqlCommand imageCommand = new MySqlCommand("UPDATE settings SET priceoffercopies=@priceoffercopies, priceofferfootinfo=@priceofferfootinfo, priceoffermarginleft=@priceoffermarginleft, priceoffermarginright=@priceoffermarginright, priceoffermargintop=@priceoffermargintop, priceoffermarginbottom=@priceoffermarginbottom, priceofferlogo=@priceofferlogo, priceofferlogoposition=@priceofferlogoposition, price_offer_buyer_bank_account=@price_offer_buyer_bank_account, price_offer_buyer_bank=@price_offer_buyer_bank, price_offer_seller_bank_account=@price_offer_seller_bank_account, price_offer_seller_bank=@price_offer_seller_bank, price_offer_seller_phone=@price_offer_seller_phone, price_offer_seller_fax=@price_offer_seller_fax, price_offer_seller_email=@price_offer_seller_email, price_offer_seller_permnum=@price_offer_seller_permnum, price_offer_seller_taxnum2=@price_offer_seller_taxnum2", connection);
                    imageCommand.Parameters.AddWithValue("@priceoffercopies", Settings.PriceOffer.Copies);
                    imageCommand.Parameters.AddWithValue("@priceofferfootinfo", Settings.PriceOffer.Footinfo);
                    imageCommand.Parameters.AddWithValue("@priceoffermarginleft", Settings.PriceOffer.MarginLeft);
                    imageCommand.Parameters.AddWithValue("@priceoffermarginright", Settings.PriceOffer.MarginRight);
                    imageCommand.Parameters.AddWithValue("@priceoffermargintop", Settings.PriceOffer.MarginTop);
                    imageCommand.Parameters.AddWithValue("@priceoffermarginbottom", Settings.PriceOffer.MarginBottom);
                    if (Settings.PriceOffer.Logo == null)
                        imageCommand.Parameters.AddWithValue("@priceofferlogo", DBNull.Value);
                    else
                        imageCommand.Parameters.AddWithValue("@priceofferlogo", Settings.ImageToBinary(Settings.PriceOffer.Logo));
                    imageCommand.Parameters.AddWithValue("@priceofferlogoposition", Settings.PriceOffer.LogoPosition);
                    imageCommand.Parameters.AddWithValue("@price_offer_buyer_bank_account", (int)Settings.PriceOffer.BuyerBankAccount);
                    imageCommand.Parameters.AddWithValue("@price_offer_buyer_bank", (int)Settings.PriceOffer.BuyerBank);
                    imageCommand.Parameters.AddWithValue("@price_offer_seller_bank_account", (int)Settings.PriceOffer.SellerBankAccount);
                    imageCommand.Parameters.AddWithValue("@price_offer_seller_bank", (int)Settings.PriceOffer.SellerBank);
                    imageCommand.Parameters.AddWithValue("@price_offer_seller_phone", Settings.PriceOffer.SellerPhone);
                    imageCommand.Parameters.AddWithValue("@price_offer_seller_fax", Settings.PriceOffer.SellerFax);
                    imageCommand.Parameters.AddWithValue("@price_offer_seller_email", Settings.PriceOffer.SellerEmail);
                    imageCommand.Parameters.AddWithValue("@price_offer_seller_permnum", Settings.PriceOffer.SellerPermnum);
                    imageCommand.Parameters.AddWithValue("@price_offer_seller_taxnum2", Settings.PriceOffer.SellerTaxnum2);

                    imageCommand.ExecuteNonQuery();
                }

                // Proforma documents follow the same pattern, with their own columns, and are
                // skipped when Proforma.UseLocal is true.
                if (!Settings.Proforma.UseLocal)
                {
                    MySqlCommand imageCommand = new MySqlCommand("UPDATE settings SET proformacopies=@proformacopies, proformafootinfo=@proformafootinfo, proformamarginleft=@proformamarginleft, proformamarginright=@proformamarginright, proformamargintop=@proformamargintop, proformamarginbottom=@proformamarginbottom, proformalogo=@proformalogo, proformalogoposition=@proformalogoposition, proforma_buyer_bank_account=@proforma_buyer_bank_account, proforma_buyer_bank=@proforma_buyer_bank, proforma_seller_bank_account=@proforma_seller_bank_account, proforma_seller_bank=@proforma_seller_bank, proforma_seller_phone=@proforma_seller_phone, proforma_seller_fax=@proforma_seller_fax, proforma_seller_email=@proforma_seller_email, proforma_seller_permnum=@proforma_seller_permnum, proforma_seller_taxnum2=@proforma_seller_taxnum2", connection);
                    imageCommand.Parameters.AddWithValue("@proformacopies", Settings.Proforma.Copies);
                    imageCommand.Parameters.AddWithValue("@proformafootinfo", Settings.Proforma.Footinfo);
                    imageCommand.Parameters.AddWithValue("@proformamarginleft", Settings.Proforma.MarginLeft);
                    imageCommand.Parameters.AddWithValue("@proformamarginright", Settings.Proforma.MarginRight);
                    imageCommand.Parameters.AddWithValue("@proformamargintop", Settings.Proforma.MarginTop);
                    imageCommand.Parameters.AddWithValue("@proformamarginbottom", Settings.Proforma.MarginBottom);
                    if (Settings.Proforma.Logo == null)
                        imageCommand.Parameters.AddWithValue("@proformalogo", DBNull.Value);
                    else
                        imageCommand.Parameters.AddWithValue("@proformalogo", Settings.ImageToBinary(Settings.Proforma.Logo));
                    imageCommand.Parameters.AddWithValue("@proformalogoposition", Settings.Proforma.LogoPosition);
                    imageCommand.Parameters.AddWithValue("@proforma_buyer_bank_account", (int)Settings.Proforma.BuyerBankAccount);
                    imageCommand.Parameters.AddWithValue("@proforma_buyer_bank", (int)Settings.Proforma.BuyerBank);
                    imageCommand.Parameters.AddWithValue("@proforma_seller_bank_account", (int)Settings.Proforma.SellerBankAccount);
                    imageCommand.Parameters.AddWithValue("@proforma_seller_bank", (int)Settings.Proforma.SellerBank);
                    imageCommand.Parameters.AddWithValue("@proforma_seller_phone", Settings.Proforma.SellerPhone);
                    imageCommand.Parameters.AddWithValue("@proforma_seller_fax", Settings.Proforma.SellerFax);
                    imageCommand.Parameters.AddWithValue("@proforma_seller_email", Settings.Proforma.SellerEmail);
                    imageCommand.Parameters.AddWithValue("@proforma_seller_permnum", Settings.Proforma.SellerPermnum);
                    imageCommand.Parameters.AddWithValue("@proforma_seller_taxnum2", Settings.Proforma.SellerTaxnum2);

                    imageCommand.ExecuteNonQuery();
                }

                // Delivery notes are the last of the five per-document blocks and follow the same
                // rules; they are skipped when DeliveryNote.UseLocal is true.
                if (!Settings.DeliveryNote.UseLocal)
                {
                    MySqlCommand imageCommand = new MySqlCommand("UPDATE settings SET deliverynotecopies=@deliverynotecopies, deliverynotefootinfo=@deliverynotefootinfo, deliverynotemarginleft=@deliverynotemarginleft, deliverynotemarginright=@deliverynotemarginright, deliverynotemargintop=@deliverynotemargintop, deliverynotemarginbottom=@deliverynotemarginbottom, deliverynotelogo=@deliverynotelogo, deliverynotelogoposition=@deliverynotelogoposition, delivery_note_buyer_bank_account=@delivery_note_buyer_bank_account, delivery_note_buyer_bank=@delivery_note_buyer_bank, delivery_note_seller_bank_account=@delivery_note_seller_bank_account, delivery_note_seller_bank=@delivery_note_seller_bank, delivery_note_seller_phone=@delivery_note_seller_phone, delivery_note_seller_fax=@delivery_note_seller_fax, delivery_note_seller_email=@delivery_note_seller_email, delivery_note_seller_permnum=@delivery_note_seller_permnum, delivery_note_seller_taxnum2=@delivery_note_seller_taxnum2", connection);
                    imageCommand.Parameters.AddWithValue("@deliverynotecopies", Settings.DeliveryNote.Copies);
                    imageCommand.Parameters.AddWithValue("@deliverynotefootinfo", Settings.DeliveryNote.Footinfo);
                    imageCommand.Parameters.AddWithValue("@deliverynotemarginleft", Settings.DeliveryNote.MarginLeft);
                    imageCommand.Parameters.AddWithValue("@deliverynotemarginright", Settings.DeliveryNote.MarginRight);
                    imageCommand.Parameters.AddWithValue("@deliverynotemargintop", Settings.DeliveryNote.MarginTop);
                    imageCommand.Parameters.AddWithValue("@deliverynotemarginbottom", Settings.DeliveryNote.MarginBottom);
                    if (Settings.DeliveryNote.Logo == null)
                        imageCommand.Parameters.AddWithValue("@deliverynotelogo", DBNull.Value);
                    else
                        imageCommand.Parameters.AddWithValue("@deliverynotelogo", Settings.ImageToBinary(Settings.DeliveryNote.Logo));
                    imageCommand.Parameters.AddWithValue("@deliverynotelogoposition", Settings.DeliveryNote.LogoPosition);
                    imageCommand.Parameters.AddWithValue("@delivery_note_buyer_bank_account", (int)Settings.DeliveryNote.BuyerBankAccount);
                    imageCommand.Parameters.AddWithValue("@delivery_note_buyer_bank", (int)Settings.DeliveryNote.BuyerBank);
                    imageCommand.Parameters.AddWithValue("@delivery_note_seller_bank_account", (int)Settings.DeliveryNote.SellerBankAccount);
                    imageCommand.Parameters.AddWithValue("@delivery_note_seller_bank", (int)Settings.DeliveryNote.SellerBank);
                    imageCommand.Parameters.AddWithValue("@delivery_note_seller_phone", Settings.DeliveryNote.SellerPhone);
                    imageCommand.Parameters.AddWithValue("@delivery_note_seller_fax", Settings.DeliveryNote.SellerFax);
                    imageCommand.Parameters.AddWithValue("@delivery_note_seller_email", Settings.DeliveryNote.SellerEmail);
                    imageCommand.Parameters.AddWithValue("@delivery_note_seller_permnum", Settings.DeliveryNote.SellerPermnum);
                    imageCommand.Parameters.AddWithValue("@delivery_note_seller_taxnum2", Settings.DeliveryNote.SellerTaxnum2);

                    imageCommand.ExecuteNonQuery();
                }

                // Closing here on the success path and again in the catch releases the connection
                // either way, so the next method that calls Open does not find it already open.
                connection.Close();
            }
            catch (Exception e)
            {
                // Closing first releases the connection whichever statement failed. Any updates
                // that had already executed stay applied.
                connection.Close();
                errorBox(e);
                return false;
            }

            // Reached only when no exception was thrown, so every UPDATE that ran succeeded.
            return true;
        }

        /// <summary>
        /// Returns the integer produced by the shared lastIDCommand and is used after inserts to
        /// report the new row's id. It does not open the connection, so the callers in this file
        /// call it between their own Open and Close. A result that is not an integer string yields
        /// 0. Any exception, including a null scalar whose ToString throws, is shown via errorBox
        /// and yields -1.
        /// </summary>
        int lastInsertID()
        {
            try
            {
                int ls = 0;
                // TryParse already leaves ls at 0 on failure, and the assignment keeps that
                // fallback explicit. A scalar of "57" gives 57, while a non-numeric string or a
                // number above int.MaxValue gives 0.
                if (!int.TryParse(lastIDCommand.ExecuteScalar().ToString(), out ls))
                    ls = 0;
                return ls;
            }
            catch (Exception exc)
            {
                errorBox(exc);
                // -1 is kept apart from the 0 fallback: 0 means a value came back but was not an
                // int, and -1 means the query itself failed.
                return -1;
            }
        }

        int lastInsertID(MySqlTransaction transaction)
        {
            try
            {
                MySqlCommand sqlCommand = new MySqlCommand("SELECT @@IDENTITY", connection, transaction);

                int ls = 0;
                if (!int.TryParse(sqlCommand.ExecuteScalar().ToString(), out ls))
                    ls = 0;
                return ls;
            }
            catch (Exception exc)
            {
                errorBox(exc);
                return -1;
            }
        }

        /// <summary>
        /// Fills the "users" table of the given DataSet through usersAdapter. The connection is
        /// opened explicitly, and a DataAdapter leaves an already-open connection open after Fill,
        /// so the Close after it is needed. Returns false after showing the error when anything
        /// throws.
        /// </summary>
        public bool readUsers(DataSet usersDataSet)
        {
            try
            {
                connection.Open();
                // Fill creates the "users" table in the DataSet if it is absent and appends rows.
                // If the table has a primary key, rows with matching keys are refreshed instead of
                // duplicated.
                usersAdapter.Fill(usersDataSet, "users");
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
        /// Pushes the pending inserts, updates and deletes of the DataSet's "users" table to the
        /// database through usersAdapter, then returns the value from lastInsertID while the
        /// connection is still open. A DBConcurrencyException yields -2 after concurrencyBox, and
        /// any other failure yields -1. A -1 can also come from lastInsertID itself after a
        /// successful update.
        /// </summary>
        public int writeUsers(DataSet usersDataSet)
        {
            try
            {
                connection.Open();
                // Update throws DBConcurrencyException when an update or delete command affects
                // zero rows. Rows sent before the failing one are not rolled back here, because no
                // transaction is used.
                usersAdapter.Update(usersDataSet, "users");
                // Called before Close because lastInsertID does not open the connection. If Update
                // performed no insert, the returned value is whatever lastIDCommand reports, not a
                // new id.
                int lid = lastInsertID();
                connection.Close();
                return lid;
            }

            catch (DBConcurrencyException c)
            {
                connection.Close();
                concurrencyBox(c);
                // -2 lets callers tell a concurrency conflict apart from other failures, which
                // return -1.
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
        /// Overwrites the password column of the user whose ident is 'admin' with a fixed value
        /// written into the SQL, and returns 0 on success. If no row has that ident, the UPDATE
        /// changes nothing and the method still returns 0. It returns -2 or -1 on exceptions, after
        /// closing the connection.
        /// </summary>
        public int resetPassword()
        {
            try
            {
                connection.Open();

                // The value is a literal in the statement rather than a parameter, so every call
                // stores the same string.
                MySqlCommand command = new MySqlCommand("UPDATE users SET password = '7C-87-54-1F-D3-F3-EF-50-16-E1-2D-41-19-00-C8-7A-60-46-A8-E8' WHERE ident = 'admin'", connection);

                command.ExecuteNonQuery();
                connection.Close();

                return 0;
            }
            catch (DBConcurrencyException c)
            {
                connection.Close();
                concurrencyBox(c);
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
        /// Loads the "partners" table of the given DataSet through partnersAdapter, with the same
        /// open, fill and close sequence and the same false-on-error result as readUsers.
        /// </summary>
        public bool readPartners(DataSet partnersDataSet)
        {

            try
            {
                connection.Open();
                // Fill leaves the explicitly opened connection open, so the Close on the next line
                // is what releases it.
                partnersAdapter.Fill(partnersDataSet, "partners");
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
        /// Saves the pending changes of the DataSet's "partners" table through partnersAdapter and
        /// returns lastInsertID's value. It returns -2 on a concurrency conflict and -1 on other
        /// errors, with the same caveat as writeUsers that -1 can also come from lastInsertID.
        /// </summary>
        public int writePartners(DataSet partnersDataSet)
        {
            try
            {
                connection.Open();
                partnersAdapter.Update(partnersDataSet, "partners");
                // Read before Close for the same reason as in writeUsers: lastInsertID relies on
                // the connection opened above.
                int lid = lastInsertID();
                connection.Close();
                return lid;
            }

            catch (DBConcurrencyException c)
            {
                connection.Close();
                concurrencyBox(c);
                // A DBConcurrencyException from the adapter maps to -2 after concurrencyBox,
                // matching writeUsers.
                return -2;
            }
            catch (Exception e)
            {
                connection.Close();
                errorBox(e);
                return -1;
            }
        }

        public int savePartner(Partner partner)
        {
            try
            {
                connection.Open();

                // using disposes the command when the block exits, including on an exception,
                // while the connection stays open for lastInsertID below.
                using (var command = new MySqlCommand("INSERT INTO partners(name, phone, fax, email, country, areacode, city, address, address_kerulet, address_kozterulet_neve, address_kozterulet_jellege, address_hazszam, address_epulet, address_lepcsohaz, address_szint, address_ajto, taxnum, permnum, taxnum2, eutaxnum, bank, ban, iban, swift, defaultdiscount) VALUES (@name, @phone, @fax, @email, @country, @areacode, @city, @address, @address_kerulet, @address_kozterulet_neve, @address_kozterulet_jellege, @address_hazszam, @address_epulet, @address_lepcsohaz, @address_szint, @address_ajto, @taxnum, @permnum, @taxnum2, @eutaxnum, @bank, @ban, @iban, @swift, @defaultdiscount)", connection))
                {
                    command.Parameters.AddWithValue("@name", partner.name);
                    // Phone, fax, email, permnum and taxnum2 are always written as empty strings
                    // here, whatever the Partner holds; only the other columns take values from
                    // partner.
                    command.Parameters.AddWithValue("@phone", "");
                    command.Parameters.AddWithValue("@fax", "");
                    command.Parameters.AddWithValue("@email", "");
                    command.Parameters.AddWithValue("@country", partner.country);
                    command.Parameters.AddWithValue("@areacode", partner.area);
                    command.Parameters.AddWithValue("@city", partner.city);
                    command.Parameters.AddWithValue("@address", partner.address);
                    command.Parameters.AddWithValue("@address_kerulet", partner.district);
                    command.Parameters.AddWithValue("@address_kozterulet_neve", partner.location);
                    command.Parameters.AddWithValue("@address_kozterulet_jellege", partner.locationType);
                    command.Parameters.AddWithValue("@address_hazszam", partner.lot);
                    command.Parameters.AddWithValue("@address_epulet", partner.building);
                    command.Parameters.AddWithValue("@address_lepcsohaz", partner.stairway);
                    command.Parameters.AddWithValue("@address_szint", partner.level);
                    command.Parameters.AddWithValue("@address_ajto", partner.door);
                    command.Parameters.AddWithValue("@taxnum", partner.taxnum);
                    command.Parameters.AddWithValue("@permnum", "");
                    command.Parameters.AddWithValue("@taxnum2", "");
                    command.Parameters.AddWithValue("@eutaxnum", partner.eutaxnum);
                    command.Parameters.AddWithValue("@bank", partner.bank);
                    command.Parameters.AddWithValue("@ban", partner.ban);
                    command.Parameters.AddWithValue("@iban", partner.iban);
                    command.Parameters.AddWithValue("@swift", partner.swift);
                    // partner.discount fills the defaultdiscount column.
                    command.Parameters.AddWithValue("@defaultdiscount", partner.discount);

                    command.ExecuteNonQuery();
                }

                // Read after the using block but before Close, while the connection used for the
                // insert is still open. If the insert generated id 42 and lastIDCommand reports
                // it, 42 is returned.
                int lid = lastInsertID();
                connection.Close();
                return lid;

            }
            catch (Exception e)
            {
                // lastInsertID is never reached when the insert throws, so a -1 from this catch
                // means opening the connection or executing the insert failed.
                connection.Close();
                errorBox(e);
                return -1;
            }
        }
    }
}

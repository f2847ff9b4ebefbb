/*
 * Copies the options form's pending edits into the shared Settings object, persists them, and
 * handles the cases that need the program to restart. saveButton_Click validates, asks for restart
 * confirmation when the database or product key changed, writes business data, per-document-type
 * print settings and the database choice, then saves local and global settings. setDB takes a
 * database choice from the connection dialog, updates the labels and works out dbchanged, which
 * the save path reads later. optionsForm_FormClosing uses the saved flag and Globals.ForceRestart
 * so that a save or restart already under way is not prompted for again. The rest are small
 * handlers for logo and footer-text edits and for Return-key focus moves across the business
 * fields.
 */
using static Szamlazo.DB;
using QRCoder;
using Szamlazo.DBEngine;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using Newtonsoft.Json;
using Szamlazo.PrintEngine;

namespace Szamlazo {
    public partial class optionsForm:ExtendedForm {

        /// <summary>
        /// Writes every option to Settings in one pass, then saves. The order is fixed: validation
        /// and the restart prompt come first so an abort leaves Settings untouched, and the restart
        /// itself comes only after both save calls have finished.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            // Nothing has been written to Settings yet, so returning here discards no earlier work
            // and leaves the previous configuration intact.
            if (!isValid)
            {
                MessageBox.Show("Hibás adatokat adott meg. Kérjük, ellenőrizze a kiemelt mezők tartalmát, és próbálja újra a mentést.", "Hibás adat!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ActivePanel = "business";
                return;
            }

            // A changed database or product key only takes effect after a restart. Cancel is the
            // default button, and choosing it returns before anything is saved.
            if (dbchanged || serialchanged) {
                if (MessageBox.Show("Az új beállítások érvényesítéséhez most újra kell indítani a programot.", "Megerősítés", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Cancel) {
                    return;
                }
            }
            Cursor.Current = Cursors.WaitCursor;
            // Connection settings are copied only when setDB reported a difference, so an
            // unchanged choice never overwrites what is stored.
            if (dbchanged) {
                Settings.dbtype = dbtype;
                if (dbtype==1) {
                        //MYSQL
                        Settings.mysqlHost = dbhost;
                        Settings.mysqlPort = dbport;
                        Settings.mysqlAdvanced = dbadvanced;
                        // In non-advanced mode the user, password and database name are stored as
                        // empty strings, whatever values setDB received.
                        if (dbadvanced) {
                            Settings.mysqlUser = dbuser;
                            Settings.mysqlPassword = dbpass;
                            Settings.mysqlDatabase = dbname;
                        } else {
                            Settings.mysqlUser = "";
                            Settings.mysqlPassword = "";
                            Settings.mysqlDatabase = "";
                        }
                }
                if (dbtype==2) {
                    Settings.RDBConnectionString = connectionHash;
                }
            }
            Settings.Business.Name = nameBox.Text;
            Settings.Business.Country = countryBox.Text;
            Settings.Business.Areacode = areaBox.Text;
            Settings.Business.City = cityBox.Text;
            Settings.Business.Address = addressBox.Text;
            Settings.Business.Phone = phoneBox.Text;
            Settings.Business.Email = mailBox.Text;
            Settings.Business.Fax = faxBox.Text;
            // Joins the three tax number boxes with hyphens, e.g. "12345678", "2" and "42" become
            // "12345678-2-42". Empty boxes still give the hyphens, e.g. "--" when all three are
            // blank.
            Settings.Business.Taxnum = taxnumBox1.Text + "-" + taxnumBox2.Text + "-" + taxnumBox3.Text;
            Settings.Business.Permnum = permBox.Text;
            Settings.Business.Eutaxnum = eutaxnumBox.Text;
            Settings.Business.Taxnum2 = taxnum2Box.Text;
            Settings.Business.Bank = bankBox.Text;
            // The account number is stored only if its first group is filled in. A blank third
            // group is padded, e.g. "11111111", "22222222" and "" give
            // "11111111-22222222-00000000", while an empty first box gives "".
            if (ban1Box.Text.Length > 0) {
                Settings.Business.BAN = ban1Box.Text + "-" + ban2Box.Text + "-" + (ban3Box.Text.Length > 0 ? ban3Box.Text : "00000000");
            } else {
                Settings.Business.BAN = "";
            }
            Settings.Business.IBAN = ibanBox.Text;
            Settings.Business.SWIFT = swiftBox.Text;
            Settings.Business.KATA = kataCheckBox.Checked;
            Settings.Business.AAM = aamCheckBox.Checked;
            Settings.Business.PE = peCheckBox.Checked;
            Settings.Business.EV = evBox.Checked;
            Settings.Business.EVNum = evnumBox.Text;
            Settings.Business.EVName = evnameBox.Text;
            Settings.Business.ContactEmail = contactEmailBox.Text;
            Settings.Business.ContactPhone = contactPhoneBox.Text;

            // The NAV user fields are kept as one JSON string in the business settings, not as
            // separate settings. The property names of NavTechUser become the JSON keys.
            NavTechUser navtechuser = new NavTechUser()
            {
                userLogin = userLoginBox.Text,
                userPasswordHash = userPasswordHashBox.Text,
                userTaxNumber = userTaxNumberBox.Text,
                userXmlKey = userXmlKeyBox.Text,
                userXmlExchangeKey = userXmlExchangeKeyBox.Text
            };

            Settings.Business.NavTechUser = JsonConvert.SerializeObject(navtechuser);

            // Builds the default NAV values from two inputs: one boolean entry when the PE box is
            // checked, and one string entry holding the trimmed second tax number when that is not
            // blank. With neither, the list is empty and serializes to "[]".
            List<Szamlazo.SharedControls.NavValue> defaultnav = new List<Szamlazo.SharedControls.NavValue>();
            if (peCheckBox.Checked)
            {
                defaultnav.Add(new Szamlazo.SharedControls.NavValue("fej:zaradekok:penzforgelsz", true));
            }
            if (taxnum2Box.Text.Trim()!="")
            {
                defaultnav.Add(new Szamlazo.SharedControls.NavValue("fej:zaradekok:jov_eng_keresk_jov_ert:eng_szam", taxnum2Box.Text.Trim()));
            }
            Settings.DefaultNavJson = JsonConvert.SerializeObject(defaultnav);

            Settings.DocumentSender_Subject = documentSenderSubjectBox.Text;
            Settings.DocumentSender_Message = documentSenderMessageBox.Text;
            Settings.DocumentSender2_Subject = documentSenderSubjectBox2.Text;
            Settings.DocumentSender2_Message = documentSenderMessageBox2.Text;

            //printer
            if (printerBox.SelectedIndex > -1)
            {
                Settings.Printer.Name = ((Printer)printerBox.SelectedValue).Name;
            }
            else
            {
                Settings.Printer.Name = "";
            }

            Settings.Invoice.UseLocal = invoiceUseLocalBox.Checked;
            // When the new database is type 1 (MySQL) or type 2 (connection string), local storage
            // is switched off for invoices, overriding the checkbox. The same override is repeated
            // below for each of the other document types.
            if (dbchanged) {
                if (dbtype == 1 || dbtype == 2) {
                    Settings.Invoice.UseLocal = false;
                }
            }
            Settings.Invoice.Copies = (int)invoiceCopiesBox.Value;
            // The prefix is saved only while the current year has no invoice yet. Once one exists,
            // edits to the prefix box are silently ignored, which keeps the numbering within a
            // year under one prefix.
            if (!DB.Interface.yearHasInvoice(DateTime.Now.Year)) {
                Settings.Invoice.Prefix = invoicePrefixBox.Text;
            }
            // The enum value is the combo box index itself, so the order of items in these boxes
            // must match the order of the enum members.
            Settings.Invoice.BuyerBankAccount = (DocumentBankAccountSettings)invoiceBuyerBankAccountBox.SelectedIndex;
            Settings.Invoice.BuyerBank = (DocumentBankSettings)invoiceBuyerBankBox.SelectedIndex;
            Settings.Invoice.SellerBankAccount = (DocumentBankAccountSettings)invoiceSellerBankAccountBox.SelectedIndex;
            Settings.Invoice.SellerBank = (DocumentBankSettings)invoiceSellerBankBox.SelectedIndex;
            Settings.Invoice.SellerPhone = invoiceSellerPhoneBox.Checked;
            Settings.Invoice.SellerFax = invoiceSellerFaxBox.Checked;
            Settings.Invoice.SellerEmail = invoiceSellerEmailBox.Checked;
            Settings.Invoice.SellerPermnum = invoiceSellerPermnumBox.Checked;
            Settings.Invoice.SellerTaxnum2 = invoiceSellerTaxnum2Box.Checked;
            Settings.Invoice.ItemStyle = invoiceItemStyle.SelectedIndex;
            // The footer text comes from a form field set by invoiceFootinfoBtn_Click, not from a
            // control. It keeps whatever it held when the form was filled unless the editor dialog
            // returned OK.
            Settings.Invoice.Footinfo = invoiceFootinfo;
            Settings.Invoice.Logo = invoiceLogoBox.Image;
            Settings.Invoice.LogoPosition = invoiceLogoPositionBox.SelectedIndex;
            Settings.Invoice.MarginLeft = (float)invoiceLeftMargin.Value;
            Settings.Invoice.MarginRight = (float)invoiceRightMargin.Value;
            Settings.Invoice.MarginTop = (float)invoiceTopMargin.Value;
            Settings.Invoice.MarginBottom = (float)invoiceBottomMargin.Value;


            Settings.DeliveryNote.UseLocal = deliveryUseLocalBox.Checked;
            if (dbchanged) {
                if (dbtype == 1 || dbtype == 2) {
                    Settings.DeliveryNote.UseLocal = false;
                }
            }
            Settings.DeliveryNote.Copies = (int)deliveryCopiesBox.Value;
            // As with invoices, the delivery-note prefix changes only while the current year has
            // no delivery note.
            if (!DB.Interface.yearHasDeliveryNote(DateTime.Now.Year)) {
                Settings.DeliveryNote.Prefix = deliveryPrefixBox.Text;
            }
            Settings.DeliveryNote.BuyerBankAccount = (DocumentBankAccountSettings)deliveryBuyerBankAccountBox.SelectedIndex;
            Settings.DeliveryNote.BuyerBank = (DocumentBankSettings)deliveryBuyerBankBox.SelectedIndex;
            Settings.DeliveryNote.SellerBankAccount = (DocumentBankAccountSettings)deliverySellerBankAccountBox.SelectedIndex;
            Settings.DeliveryNote.SellerBank = (DocumentBankSettings)deliverySellerBankBox.SelectedIndex;
            Settings.DeliveryNote.SellerPhone = deliverySellerPhoneBox.Checked;
            Settings.DeliveryNote.SellerFax = deliverySellerFaxBox.Checked;
            Settings.DeliveryNote.SellerEmail = deliverySellerEmailBox.Checked;
            Settings.DeliveryNote.SellerPermnum = deliverySellerPermnumBox.Checked;
            Settings.DeliveryNote.SellerTaxnum2 = deliverySellerTaxnum2Box.Checked;
            Settings.DeliveryNote.ItemStyle = deliveryItemStyle.SelectedIndex;
            Settings.DeliveryNote.Footinfo = deliveryFootinfo;
            Settings.DeliveryNote.Logo = deliveryLogoBox.Image;
            Settings.DeliveryNote.LogoPosition = deliveryLogoPositionBox.SelectedIndex;
            Settings.DeliveryNote.MarginLeft = (float)deliveryLeftMargin.Value;
            Settings.DeliveryNote.MarginRight = (float)deliveryRightMargin.Value;
            Settings.DeliveryNote.MarginTop = (float)deliveryTopMargin.Value;
            Settings.DeliveryNote.MarginBottom = (float)deliveryBottomMargin.Value;



            Settings.ReceiveDoc.UseLocal = receivedocUseLocalBox.Checked;
            if (dbchanged) {
                if (dbtype == 1 || dbtype == 2) {
                    Settings.ReceiveDoc.UseLocal = false;
                }
            }
            Settings.ReceiveDoc.Copies = (int)receivedocCopiesBox.Value;
            // The receipt prefix follows the same rule, checked against receipts of the current
            // year.
            if (!DB.Interface.yearHasReceiveDoc(DateTime.Now.Year)) {
                Settings.ReceiveDoc.Prefix = receivedocPrefixBox.Text;
            }
            Settings.ReceiveDoc.BuyerBankAccount = (DocumentBankAccountSettings)receivedocBuyerBankAccountBox.SelectedIndex;
            Settings.ReceiveDoc.BuyerBank = (DocumentBankSettings)receivedocBuyerBankBox.SelectedIndex;
            Settings.ReceiveDoc.SellerBankAccount = (DocumentBankAccountSettings)receivedocSellerBankAccountBox.SelectedIndex;
            Settings.ReceiveDoc.SellerBank = (DocumentBankSettings)receivedocSellerBankBox.SelectedIndex;
            Settings.ReceiveDoc.SellerPhone = receivedocSellerPhoneBox.Checked;
            Settings.ReceiveDoc.SellerFax = receivedocSellerFaxBox.Checked;
            Settings.ReceiveDoc.SellerEmail = receivedocSellerEmailBox.Checked;
            Settings.ReceiveDoc.SellerPermnum = receivedocSellerPermnumBox.Checked;
            Settings.ReceiveDoc.SellerTaxnum2 = receivedocSellerTaxnum2Box.Checked;
            Settings.ReceiveDoc.Footinfo = receivedocFootinfo;
            Settings.ReceiveDoc.Logo = receivedocLogoBox.Image;
            Settings.ReceiveDoc.LogoPosition = receivedocLogoPositionBox.SelectedIndex;
            Settings.ReceiveDoc.MarginLeft = (float)receivedocLeftMargin.Value;
            Settings.ReceiveDoc.MarginRight = (float)receivedocRightMargin.Value;
            Settings.ReceiveDoc.MarginTop = (float)receivedocTopMargin.Value;
            Settings.ReceiveDoc.MarginBottom = (float)receivedocBottomMargin.Value;


            Settings.PriceOffer.UseLocal = priceofferUseLocalBox.Checked;
            if (dbchanged) {
                if (dbtype == 1 || dbtype == 2) {
                    Settings.PriceOffer.UseLocal = false;
                }
            }
            Settings.PriceOffer.Copies = (int)priceofferCopiesBox.Value;
            // The price-offer prefix is likewise frozen once the current year has a price offer.
            if (!DB.Interface.yearHasPriceOffer(DateTime.Now.Year)) {
                Settings.PriceOffer.Prefix = priceofferPrefixBox.Text;
            }
            Settings.PriceOffer.BuyerBankAccount = (DocumentBankAccountSettings)priceofferBuyerBankAccountBox.SelectedIndex;
            Settings.PriceOffer.BuyerBank = (DocumentBankSettings)priceofferBuyerBankBox.SelectedIndex;
            Settings.PriceOffer.SellerBankAccount = (DocumentBankAccountSettings)priceofferSellerBankAccountBox.SelectedIndex;
            Settings.PriceOffer.SellerBank = (DocumentBankSettings)priceofferSellerBankBox.SelectedIndex;
            Settings.PriceOffer.SellerPhone = priceofferSellerPhoneBox.Checked;
            Settings.PriceOffer.SellerFax = priceofferSellerFaxBox.Checked;
            Settings.PriceOffer.SellerEmail = priceofferSellerEmailBox.Checked;
            Settings.PriceOffer.SellerPermnum = priceofferSellerPermnumBox.Checked;
            Settings.PriceOffer.SellerTaxnum2 = priceofferSellerTaxnum2Box.Checked;
            Settings.PriceOffer.ItemStyle = priceofferItemStyle.SelectedIndex;
            Settings.PriceOffer.Footinfo = priceofferFootinfo;
            Settings.PriceOffer.Logo = priceofferLogoBox.Image;
            Settings.PriceOffer.LogoPosition = priceofferLogoPositionBox.SelectedIndex;
            Settings.PriceOffer.MarginLeft = (float)priceofferLeftMargin.Value;
            Settings.PriceOffer.MarginRight = (float)priceofferRightMargin.Value;
            Settings.PriceOffer.MarginTop = (float)priceofferTopMargin.Value;
            Settings.PriceOffer.MarginBottom = (float)priceofferBottomMargin.Value;


            Settings.Proforma.UseLocal = proformaUseLocalBox.Checked;
            if (dbchanged) {
                if (dbtype == 1 || dbtype == 2) {
                    Settings.Proforma.UseLocal = false;
                }
            }
            Settings.Proforma.Copies = (int)proformaCopiesBox.Value;
            // The proforma prefix is likewise frozen once the current year has a proforma
            // document.
            if (!DB.Interface.yearHasProForma(DateTime.Now.Year)) {
                Settings.Proforma.Prefix = proformaPrefixBox.Text;
            }
            Settings.Proforma.BuyerBankAccount = (DocumentBankAccountSettings)proformaBuyerBankAccountBox.SelectedIndex;
            Settings.Proforma.BuyerBank = (DocumentBankSettings)proformaBuyerBankBox.SelectedIndex;
            Settings.Proforma.SellerBankAccount = (DocumentBankAccountSettings)proformaSellerBankAccountBox.SelectedIndex;
            Settings.Proforma.SellerBank = (DocumentBankSettings)proformaSellerBankBox.SelectedIndex;
            Settings.Proforma.SellerPhone = proformaSellerPhoneBox.Checked;
            Settings.Proforma.SellerFax = proformaSellerFaxBox.Checked;
            Settings.Proforma.SellerEmail = proformaSellerEmailBox.Checked;
            Settings.Proforma.SellerPermnum = proformaSellerPermnumBox.Checked;
            Settings.Proforma.SellerTaxnum2 = proformaSellerTaxnum2Box.Checked;
            Settings.Proforma.ItemStyle = proformaItemStyle.SelectedIndex;
            Settings.Proforma.Footinfo = proformaFootinfo;
            Settings.Proforma.Logo = proformaLogoBox.Image;
            Settings.Proforma.LogoPosition = proformaLogoPositionBox.SelectedIndex;
            Settings.Proforma.MarginLeft = (float)proformaLeftMargin.Value;
            Settings.Proforma.MarginRight = (float)proformaRightMargin.Value;
            Settings.Proforma.MarginTop = (float)proformaTopMargin.Value;
            Settings.Proforma.MarginBottom = (float)proformaBottomMargin.Value;

            Settings.AutoCashreg = autoCashregBox.Checked;


            Settings.makeBackup = false;


            // Local settings go to a store under the application's startup folder, then the global
            // settings are saved through the database interface. Both run before the restart
            // below, so the new process starts from the saved values.
            Settings.saveLocalSettings(Application.StartupPath);
            Interface.saveGlobalSettings();

            // Setting saved makes optionsForm_FormClosing skip its product-key prompt when
            // this.Close() or Application.Restart closes the form.
            saved = true;


            Cursor.Current = Cursors.Default;
            // ForceRestart is set before Application.Restart, which closes open forms and so
            // raises FormClosing again. The flag makes that handler do nothing. The mutex held in
            // Program is released, closed and disposed before the new process is started.
            if (dbchanged || serialchanged) {
                Globals.ForceRestart = true;
                Program.mutex.ReleaseMutex();
                Program.mutex.Close();
                Program.mutex.Dispose();
                Application.Restart();
            }
            this.Close();
        }

        /// <summary>
        /// Closes without writing anything to Settings. Any product-key change is still handled by
        /// optionsForm_FormClosing.
        /// </summary>
        private void abortBtn_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Runs on every close path: save, abort, the window's close box and a restart. It acts
        /// only when nothing was saved and no restart is already under way, and then only if the
        /// product key changed. A pending database change alone is simply dropped.
        /// </summary>
        private void optionsForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (!saved && !Globals.ForceRestart) {
                // Cancel is the default here too. Choosing it sets e.Cancel so the form stays open
                // and the user can still save or go back.
                if (serialchanged && MessageBox.Show("Újra kell indítani a programot, mert megváltozott a termékkulcs.", "Megerősítés", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Cancel) {
                    e.Cancel = true;
                    return;
                }
                // Reached when the user accepted the prompt. The program then restarts the same
                // way as after a save, without writing the other pending options.
                if (serialchanged) {
                    Globals.ForceRestart = true;
                    Program.mutex.ReleaseMutex();
                    Program.mutex.Close();
                    Program.mutex.Dispose();
                    Application.Restart();
                }
            }
        }
        /// <summary>
        /// Data holder for the NAV user fields. saveButton_Click serializes it with JsonConvert
        /// into a single settings string, so its property names are the stored JSON keys.
        /// </summary>
        internal class NavTechUser
        {
            public string userLogin { get; set; }
            public string userPasswordHash { get; set; }
            public string userTaxNumber { get; set; }
            public string userXmlKey { get; set; }
            public string userXmlExchangeKey { get; set; }
        }

        /// <summary>
        /// Opens the connection dialog modally and passes it a reference to this form. The pending
        /// database fields and dbchanged change only through setDB.
        /// </summary>
        private void DBchangeBtn_Click(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;
            dbConnectForm f = new dbConnectForm(this, false, "", "", "");
            f.ShowDialog(this);
            f.BringToFront();
            f.Activate();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Stores a database choice in the form's pending fields, updates the visible labels, and
        /// sets dbchanged by comparing against what Settings holds now. Nothing reaches Settings
        /// until saveButton_Click runs.
        /// </summary>
        public void setDB(int dbtype, string dbhost, int dbport, bool dbadvanced, string dbuser, string dbpass, string dbname, string RDBConnectionHash) {
            this.dbtype = dbtype;
            this.dbhost = dbhost;
            this.dbport = dbport;
            this.dbadvanced = dbadvanced;
            this.dbuser = dbuser;
            this.dbpass = dbpass;
            this.dbname = dbname;
            this.connectionHash = RDBConnectionHash;
            // Type 0 and type 1 show the host and port rows, with "-" as the values for type 0.
            // Type 2 hides those rows and shows the connection hash box instead.
            switch (dbtype) {
                case 0:
                    DBtypeLabel.Text = "Helyi adatbázis (SQL Compact)";
                    mysqlHostLabel.Text = "-";
                    mysqlPortLabel.Text = "-";
                    rdbLabel.Hide();
                    rdbBox.Hide();
                    mysqlHostLabel.Show();
                    mysqlHostLabelName.Show();
                    mysqlPortLabel.Show();
                    mysqlPortLabelName.Show();
                    break;
                case 1:
                    if (dbadvanced) {
                        DBtypeLabel.Text = "Hálózati kiszolgáló (MySQL Server)";
                        mysqlHostLabel.Text = dbhost;
                        mysqlPortLabel.Text = dbport.ToString();
                        rdbLabel.Hide();
                        rdbBox.Hide();
                        mysqlHostLabel.Show();
                        mysqlHostLabelName.Show();
                        mysqlPortLabel.Show();
                        mysqlPortLabelName.Show();
                    } else {
                        DBtypeLabel.Text = "Hálózati kiszolgáló (MySQL Server)";
                        mysqlHostLabel.Text = dbhost;
                        mysqlPortLabel.Text = dbport.ToString();
                        rdbLabel.Hide();
                        rdbBox.Hide();
                        mysqlHostLabel.Show();
                        mysqlHostLabelName.Show();
                        mysqlPortLabel.Show();
                        mysqlPortLabelName.Show();
                    }
                    break;
                case 2:
                    DBtypeLabel.Text = "Felhő alapú tárhely";
                    mysqlHostLabel.Text = "-";
                    mysqlPortLabel.Text = "-";
                    rdbBox.Text = RDBConnectionHash;
                    rdbLabel.Show();
                    rdbBox.Show();
                    mysqlHostLabel.Hide();
                    mysqlHostLabelName.Hide();
                    mysqlPortLabel.Hide();
                    mysqlPortLabelName.Hide();
                    break;
            }
            // Only the fields that matter for the chosen type are compared. For example, keeping
            // type 1 but changing only the port from 3306 to 3307 makes dbchanged true, while for
            // type 0 only the type itself counts. A dbtype outside 0 to 2 leaves dbchanged as it
            // was.
            switch (dbtype) {
                case 0:
                    dbchanged = Settings.dbtype != dbtype;
                    break;
                case 1:
                    dbchanged = Settings.dbtype != dbtype || Settings.mysqlHost != dbhost || Settings.mysqlPort != dbport
                        || Settings.mysqlAdvanced != dbadvanced || Settings.mysqlUser != dbuser || Settings.mysqlPassword != dbpass || Settings.mysqlDatabase != dbname;
                    break;
                case 2:
                    dbchanged = Settings.dbtype != dbtype || Settings.RDBConnectionString != connectionHash;
                    break;
            }
        }

        /// <summary>
        /// Passes the newly selected Printer to setPrinter each time the selection changes. The
        /// item must be a Printer or the cast throws.
        /// </summary>
        private void printerBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            setPrinter((Printer)printerBox.SelectedItem);
        }

        /// <summary>
        /// Edits the invoice footer text in a dialog. The field changes only when the dialog
        /// returns OK, and the dialog is disposed either way. The four handlers below do the same
        /// for the other document types.
        /// </summary>
        private void invoiceFootinfoBtn_Click(object sender, EventArgs e)
        {
            TextEditorDialog dlg = new TextEditorDialog("Számla megjegyzések szerkesztése", "Itt adhatja meg a számlák végére nyomtatandó általános információkat, vásárlási feltételeket, esetleg céges elérhetőségeket. Ezek az információk minden számlára rákerülnek.", invoiceFootinfo, false, 0, 0, "");
            if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                invoiceFootinfo = dlg.edittext;
            }
            dlg.Dispose();
        }

        private void receivedocFootinfoBtn_Click(object sender, EventArgs e)
        {
            TextEditorDialog dlg = new TextEditorDialog("Bevételi bizonylat megjegyzések szerkesztése", "Itt adhatja meg a bevételi bizonylatok végére nyomtatandó általános információkat. Ezek az információk minden bizonylatra rákerülnek.", receivedocFootinfo, false, 0, 0, "");
            if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                receivedocFootinfo = dlg.edittext;
            }
            dlg.Dispose();
        }

        private void deliveryFootinfoBtn_Click(object sender, EventArgs e)
        {
            TextEditorDialog dlg = new TextEditorDialog("Szállítólevél megjegyzések szerkesztése", "Itt adhatja meg a szállítólevelek végére nyomtatandó általános információkat, szállítási feltételeket, esetleg céges elérhetőségeket. Ezek az információk minden szállítólevélre rákerülnek.", deliveryFootinfo, false, 0, 0, "");
            if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                deliveryFootinfo = dlg.edittext;
            }
            dlg.Dispose();
        }

        private void priceofferFootinfoBtn_Click(object sender, EventArgs e)
        {
            TextEditorDialog dlg = new TextEditorDialog("Árajánlat megjegyzések szerkesztése", "Itt adhatja meg az árajánlatok végére nyomtatandó általános információkat, vásárlási feltételeket, esetleg céges elérhetőségeket. Ezek az információk minden árajánlatra rákerülnek.", priceofferFootinfo, false, 0, 0, "");
            if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                priceofferFootinfo = dlg.edittext;
            }
            dlg.Dispose();
        }

        private void proformaFootinfoBtn_Click(object sender, EventArgs e)
        {
            TextEditorDialog dlg = new TextEditorDialog("Díjbekérő megjegyzések szerkesztése", "Itt adhatja meg a díjbekérő végére nyomtatandó általános információkat, vásárlási feltételeket, esetleg céges elérhetőségeket. Ezek az információk minden díjbekérőre rákerülnek.", proformaFootinfo, false, 0, 0, "");
            if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                proformaFootinfo = dlg.edittext;
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Puts the image returned by newLogo into the invoice logo box. The box's Image is what
        /// saveButton_Click stores as the logo.
        /// </summary>
        private void invoiceAddLogoBtn_Click(object sender, EventArgs e)
        {
            invoiceLogoBox.Image = newLogo();
        }

        private void receivedocAddLogoBtn_Click(object sender, EventArgs e)
        {
            receivedocLogoBox.Image = newLogo();
        }

        private void deliveryAddLogoBtn_Click(object sender, EventArgs e)
        {
            deliveryLogoBox.Image = newLogo();
        }

        private void priceofferAddLogoBtn_Click(object sender, EventArgs e)
        {
            priceofferLogoBox.Image = newLogo();
        }

        private void proformaAddLogoBtn_Click(object sender, EventArgs e)
        {
            proformaLogoBox.Image = newLogo();
        }

        /// <summary>
        /// Clearing the box makes the save store a null logo for invoices.
        /// </summary>
        private void invoiceDelLogoBtn_Click(object sender, EventArgs e)
        {
            invoiceLogoBox.Image = null;
        }

        private void receivedocDelLogoBtn_Click(object sender, EventArgs e)
        {
            receivedocLogoBox.Image = null;
        }

        private void deliveryDelLogoBtn_Click(object sender, EventArgs e)
        {
            deliveryLogoBox.Image = null;
        }

        private void priceofferDelLogoBtn_Click(object sender, EventArgs e)
        {
            priceofferLogoBox.Image = null;
        }

        private void proformaDelLogoBtn_Click(object sender, EventArgs e)
        {
            proformaLogoBox.Image = null;
        }

        /// <summary>
        /// Copies the invoice logo to the other four boxes. This assigns the same Image reference
        /// to each box, so all five settings end up pointing at one image object after saving. A
        /// null here clears every box.
        /// </summary>
        private void invoiceLogoToAllBtn_Click(object sender, EventArgs e)
        {
            receivedocLogoBox.Image = invoiceLogoBox.Image;
            deliveryLogoBox.Image = invoiceLogoBox.Image;
            priceofferLogoBox.Image = invoiceLogoBox.Image;
            proformaLogoBox.Image = invoiceLogoBox.Image;
        }

        private void receivedocLogoToAllBtn_Click(object sender, EventArgs e)
        {
            invoiceLogoBox.Image = receivedocLogoBox.Image;
            deliveryLogoBox.Image = receivedocLogoBox.Image;
            priceofferLogoBox.Image = receivedocLogoBox.Image;
            proformaLogoBox.Image = receivedocLogoBox.Image;
        }

        private void deliveryLogoToAllBtn_Click(object sender, EventArgs e)
        {
            invoiceLogoBox.Image = deliveryLogoBox.Image;
            receivedocLogoBox.Image = deliveryLogoBox.Image;
            priceofferLogoBox.Image = deliveryLogoBox.Image;
            proformaLogoBox.Image = deliveryLogoBox.Image;
        }

        private void priceofferLogoToAllBtn_Click(object sender, EventArgs e)
        {
            invoiceLogoBox.Image = priceofferLogoBox.Image;
            receivedocLogoBox.Image = priceofferLogoBox.Image;
            deliveryLogoBox.Image = priceofferLogoBox.Image;
            proformaLogoBox.Image = priceofferLogoBox.Image;
        }

        private void proformaLogoToAllBtn_Click(object sender, EventArgs e)
        {
            invoiceLogoBox.Image = proformaLogoBox.Image;
            receivedocLogoBox.Image = proformaLogoBox.Image;
            deliveryLogoBox.Image = proformaLogoBox.Image;
            priceofferLogoBox.Image = proformaLogoBox.Image;
        }

        /// <summary>
        /// Return moves focus through the business fields in a fixed order: name, phone, fax,
        /// email, area code, city, address, tax number, permit number, second tax number, bank,
        /// account number, then IBAN.
        /// </summary>
        private void nameBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                phoneBox.Focus();
            }
        }

        private void phoneBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                faxBox.Focus();
            }
        }

        private void faxBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                mailBox.Focus();
            }
        }

        private void mailBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                areaBox.Focus();
            }
        }

        /// <summary>
        /// On Return with an empty city and a 4-character area code, the city is filled in before
        /// focus moves on.
        /// </summary>
        private void areaBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (cityBox.Text == "" && areaBox.Text.Length == 4)
                {
                    try
                    {
                        int tmpAC = int.Parse(areaBox.Text);
                        string tmpC = "";
                        // Codes below 2000 are set to "Budapest" first. The lookup below can then
                        // overwrite that. For example, 1051 gives "Budapest" unless areaCodes has
                        // its own entry for 1051.
                        if (tmpAC < 2000)
                        {
                            cityBox.Text = "Budapest";
                            cityBox.Focus();
                            cityBox.SelectAll();
                        }

                        // A code found in Constants.areaCodes replaces the city text and selects
                        // it so it can be typed over.
                        if (Constants.areaCodes.TryGetValue(tmpAC, out tmpC))
                        {
                            cityBox.Text = tmpC;
                            cityBox.Focus();
                            cityBox.SelectAll();
                        }
                    }
                    catch (FormatException)
                    {
                    }
                }
                // Focus moves to the city box whether or not a lookup ran, and also when parsing
                // threw a FormatException, e.g. for "12a4".
                cityBox.Focus();
            }
        }

        /// <summary>
        /// The reverse of the area-code lookup. On Return with an empty area code and a non-empty
        /// city, the exact city text is looked up in Constants.cityCodes, and on a hit the number
        /// is written into the area box.
        /// </summary>
        private void cityBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (areaBox.Text == "" && cityBox.Text.Length > 0)
                {
                    try
                    {
                        int tmpAC = 0;
                        string tmpC = cityBox.Text;
                        if (Constants.cityCodes.TryGetValue(tmpC, out tmpAC))
                        {
                            areaBox.Text = tmpAC.ToString();
                        }
                    }
                    catch (FormatException)
                    {
                    }
                }
                // Focus always moves on to the address, found or not.
                addressBox.Focus();
            }
        }

        private void addressBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                taxnumBox1.Focus();
            }
        }

        private void taxnumBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                permBox.Focus();
            }
        }

        /// <summary>
        /// Moves to the second box once the first holds 8 characters, e.g. after typing "12345678".
        /// Backspace is excluded so deleting from a full box does not jump. Return is ignored here
        /// so only the KeyDown jump to the permit box applies.
        /// </summary>
        private void taxnumBox1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) {
                return;
            }
            if (taxnumBox1.TextLength == 8 && e.KeyCode != Keys.Back)
            {
                taxnumBox2.Focus();
            }
        }

        private void taxnumBox2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                permBox.Focus();
            }
            // Backspace in an empty second box goes back to the first box, so the three tax-number
            // parts can be edited as one field.
            if (taxnumBox2.TextLength == 0 && e.KeyCode == Keys.Back)
            {
                taxnumBox1.Focus();
            }
        }

        /// <summary>
        /// The second part is one character long, so the first character typed moves focus straight
        /// on to the third box.
        /// </summary>
        private void taxnumBox2_KeyUp(object sender, KeyEventArgs e)
        {
            if (taxnumBox2.TextLength == 1 && e.KeyCode != Keys.Back)
            {
                taxnumBox3.Focus();
            }
        }

        private void taxnumBox3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                permBox.Focus();
            }
            // Backspace in an empty third box goes back to the second box, mirroring the forward
            // jumps.
            if (taxnumBox3.TextLength == 0 && e.KeyCode == Keys.Back)
            {
                taxnumBox2.Focus();
            }
        }

        private void permBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                taxnum2Box.Focus();
            }
        }

        /// <summary>
        /// Return from the second tax number moves to the bank name. That value is also what
        /// saveButton_Click puts into the default NAV values when it is not blank.
        /// </summary>
        private void taxnum2Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bankBox.Focus();
            }
        }

        private void bankBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ban1Box.Focus();
            }
        }

        /// <summary>
        /// Return from the first account-number group goes straight to the IBAN box and skips the
        /// other two groups. saveButton_Click pads a blank third group with zeros.
        /// </summary>
        private void ban1Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ibanBox.Focus();
            }
        }
    }
}

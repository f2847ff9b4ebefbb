/*
 * Loads the options dialog's controls from the global Settings object and the database, and trims
 * the dialog to what the current user and licence allow. The constructor works in a fixed order.
 * It picks the start panel, prunes tree nodes and locks fields for non-admins and missing modules,
 * then checks the global settings in the database and closes itself if that check fails. After
 * that it fills the licence, sender, database, printer, per-document print and business pages, and
 * runs validation once at the end. The printer helpers keep the margin inputs' lower limits in
 * step with the chosen printer, validate marks bad business fields and sets isValid, and newLogo
 * loads a logo image and shrinks it for the print pages.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Szamlazo.PrintEngine;
using Szamlazo.SharedControls;
using Newtonsoft.Json;

namespace Szamlazo
{
    public partial class optionsForm : ExtendedForm
    {
        /// <summary>
        /// Editor instance kept for the form's lifetime; the constructor gives it its group list
        /// and loads its value from Settings.DefaultNavJson.
        /// </summary>
        private navEditorForm navEditor = new navEditorForm("Záradékok", "1");

        /// <summary>
        /// page picks the panel shown first: 0 and 2 open the business page, 3 print, 4 database,
        /// and 1 or any other value the licence page. If the database check below fails, the form
        /// is disposed before it is ever shown, which this class's ShowDialog handles.
        /// </summary>
        public optionsForm(int page = 0) : base()
        {
            InitializeComponent();
            optionsTree.ExpandAll();

            navEditor.Groups = new List<string> { "szla" };
            navEditor.Value = Settings.DefaultNavJson;

            // Case order does not matter here: case 0 placed after default still catches 0, so
            // only values outside 0–4 reach default. For example, page 7 opens "license".
            switch (page)
            {
                case 1:
                    ActivePanel = "license";
                    break;
                case 2:
                    ActivePanel = "business";
                    break;
                case 3:
                    ActivePanel = "print";
                    break;
                case 4:
                    ActivePanel = "database";
                    break;
                default:
                    ActivePanel = "license";
                    break;
                case 0:
                    ActivePanel = "business";
                    break;
            }

            #region Felhasználói szintek
            // Non-admin users lose the licence and database pages and can only view the business
            // identity fields. The combo box and check boxes are disabled rather than made
            // read-only because they have no ReadOnly mode.
            if (!Settings.User.Admin)
            {
                // Üzletkötő
                optionsTree.Nodes["license"].Remove();
                optionsTree.Nodes["database"].Remove();

                nameBox.ReadOnly = true;
                phoneBox.ReadOnly = true;
                faxBox.ReadOnly = true;
                mailBox.ReadOnly = true;
                countryBox.Enabled = false;
                areaBox.ReadOnly = true;
                cityBox.ReadOnly = true;
                permBox.ReadOnly = true;
                taxnum2Box.ReadOnly = true;
                eutaxnumBox.ReadOnly = true;
                bankBox.ReadOnly = true;
                ban1Box.ReadOnly = true;
                ban2Box.ReadOnly = true;
                ban3Box.ReadOnly = true;
                kataCheckBox.Enabled = false;
                aamCheckBox.Enabled = false;
                peCheckBox.Enabled = false;
                ibanBox.ReadOnly = true;
                swiftBox.ReadOnly = true;
                evBox.Enabled = false;
                evnumBox.ReadOnly = true;
                evnameBox.ReadOnly = true;
            }
            #endregion

            #region Modulok betöltése (amik lehetnek)
            // Each module missing from the licence removes its tree nodes by key. The
            // TreeNodeCollection string indexer returns null for an unknown key, so Remove would
            // then throw a NullReferenceException.
            if (!Settings.Module.StockControl)
            {
                optionsTree.Nodes["print"].Nodes["stock"].Remove();
            }
            if (!Settings.Module.OffersAndProforma)
            {
                optionsTree.Nodes["print"].Nodes["offer"].Remove();
                optionsTree.Nodes["print"].Nodes["proforma"].Remove();
            }
            if (!Settings.Module.DocumentSender)
            {
                optionsTree.Nodes["documentsender"].Remove();
                optionsTree.Nodes["documentsender2"].Remove();
            }
            #endregion

            #region Tartalom feltöltése
            // With no known countries, the DropDown style lets the user type any country;
            // otherwise the list supplies the choices. Either way, countryBox.Text is set later
            // from the business settings.
            if (Constants.countries.Count == 0)
            {
                countryBox.DropDownStyle = ComboBoxStyle.DropDown;
            }
            else
            {
                countryBox.Items.AddRange(Constants.countries.ToArray());
            }

            // Runs before any settings page is filled. When it fails, Close on a form whose handle
            // is not yet created disposes the form, and the return skips all loading below.
            if (!DB.Interface.checkGlobalSettings())
            {
                Close();
                return;
            }

            #region Sorozatszám és frissítés
            // Demo mode has no serial to show, so placeholders replace both the number and the
            // expiry date.
            if (Settings.DemoMode)
            {
                serialBox.Text = "DEMÓ MÓD";
                serialDateLabel.Text = "-";
            }
            else
            {
                serialBox.Text = Settings.Serial.ToString();
                serialDateLabel.Text = Settings.Serial.ExpirationDate.ToString("yyyy.MM.dd");
                // CompareTo is negative only when the expiry date is strictly earlier than today,
                // so a serial expiring today is not marked. One that expired two days ago gets the
                // suffix and red text.
                if (Settings.Serial.ExpirationDate.CompareTo(DateTime.Today) < 0)
                {
                    serialDateLabel.Text += " (lejárt)";
                    serialDateLabel.ForeColor = Color.Red;
                }
            }

            // Only admins may enter a new serial; for everyone else the button stays visible but
            // disabled.
            if (!Settings.User.Admin)
            {
                newSerialBtn.Enabled = false;
            }

            // Refreshes the module tick images from the current licence flags.
            updateModules();
            #endregion

            #region Üzenetküldő modul betöltése
            // There are two separate subject and message pairs, one for each document-sender tree
            // node. They are filled even when the module check above removed those nodes.
            documentSenderSubjectBox.Text = Settings.DocumentSender_Subject;
            documentSenderMessageBox.Text = Settings.DocumentSender_Message;
            documentSenderSubjectBox2.Text = Settings.DocumentSender2_Subject;
            documentSenderMessageBox2.Text = Settings.DocumentSender2_Message;
            #endregion
            #region Adatbázis betöltése
            // Passes every stored connection value to setDB in one call, whatever database type is
            // active.
            setDB(Settings.dbtype, Settings.mysqlHost, Settings.mysqlPort, Settings.mysqlAdvanced, Settings.mysqlUser, Settings.mysqlPassword, Settings.mysqlDatabase, Settings.RDBConnectionString);
            #endregion

            #region Nyomtató betöltése
            // DataSource must be set before setPrinter(string), which selects an item out of the
            // same Printers.List. DisplayMember makes the box show each printer's Name property.
            printerBox.DataSource = Printers.List;
            printerBox.DisplayMember = "Name";
            setPrinter(Settings.Printer.Name);
            #endregion
            #region Nyomtatási beállítások betöltése

            // Helyi adatbázisnál minden bizonylat kötelezően a helyi beállításokat használja.
            if (Settings.dbtype == Settings.DatabaseType.LocalFirebird)
            {
                invoiceUseLocalBox.Checked = true;
                // Disabled so the forced value cannot be unchecked while a local Firebird database
                // is in use.
                invoiceUseLocalBox.Enabled = false;
                deliveryUseLocalBox.Checked = true;
                deliveryUseLocalBox.Enabled = false;
                receivedocUseLocalBox.Checked = true;
                receivedocUseLocalBox.Enabled = false;
                priceofferUseLocalBox.Checked = true;
                priceofferUseLocalBox.Enabled = false;
                proformaUseLocalBox.Checked = true;
                proformaUseLocalBox.Enabled = false;
            }
            else
            {
                // With any other database type, each document kind keeps its own stored choice.
                invoiceUseLocalBox.Checked = Settings.Invoice.UseLocal;
                deliveryUseLocalBox.Checked = Settings.DeliveryNote.UseLocal;
                receivedocUseLocalBox.Checked = Settings.ReceiveDoc.UseLocal;
                priceofferUseLocalBox.Checked = Settings.PriceOffer.UseLocal;
                proformaUseLocalBox.Checked = Settings.Proforma.UseLocal;
            }

            // Ha már van bevitel az adott évben, nem lehet módosítani a bizonylat sorszám prefixét.
            invoicePrefixBox.Enabled = !DB.Interface.yearHasInvoice(DateTime.Now.Year);
            // Each document type is checked separately for the current year, so an existing
            // invoice locks only the invoice prefix box.
            deliveryPrefixBox.Enabled = !DB.Interface.yearHasDeliveryNote(DateTime.Now.Year);
            receivedocPrefixBox.Enabled = !DB.Interface.yearHasReceiveDoc(DateTime.Now.Year);
            priceofferPrefixBox.Enabled = !DB.Interface.yearHasPriceOffer(DateTime.Now.Year);
            proformaPrefixBox.Enabled = !DB.Interface.yearHasProForma(DateTime.Now.Year);

            // The five document blocks below follow one pattern. The year in each prefix label is
            // read at load time and matches the year used for the prefix locks above.
            invoiceCopiesBox.Value = Settings.Invoice.Copies;
            invoicePrefixLabel.Text = "Számla sorszám előtagja " + System.DateTime.Today.Year + " évre:";
            invoicePrefixBox.Text = Settings.Invoice.Prefix;
            // The enum-to-int casts rely on the combo items being in enum order. A SelectedIndex
            // outside the item range throws ArgumentOutOfRangeException.
            invoiceBuyerBankAccountBox.SelectedIndex = (int)Settings.Invoice.BuyerBankAccount;
            invoiceBuyerBankBox.SelectedIndex = (int)Settings.Invoice.BuyerBank;
            invoiceSellerBankAccountBox.SelectedIndex = (int)Settings.Invoice.SellerBankAccount;
            invoiceSellerBankBox.SelectedIndex = (int)Settings.Invoice.SellerBank;
            invoiceSellerPhoneBox.Checked = Settings.Invoice.SellerPhone;
            invoiceSellerFaxBox.Checked = Settings.Invoice.SellerFax;
            invoiceSellerEmailBox.Checked = Settings.Invoice.SellerEmail;
            invoiceSellerPermnumBox.Checked = Settings.Invoice.SellerPermnum;
            invoiceSellerTaxnum2Box.Checked = Settings.Invoice.SellerTaxnum2;
            invoiceItemStyle.SelectedIndex = Settings.Invoice.ItemStyle;
            invoiceFootinfo = Settings.Invoice.Footinfo;
            invoiceLogoBox.Image = Settings.Invoice.Logo;
            invoiceLogoPositionBox.SelectedIndex = Settings.Invoice.LogoPosition;
            // Margins are cast to decimal for NumericUpDown. A value outside the control's
            // Minimum..Maximum at the moment of assignment throws ArgumentOutOfRangeException.
            invoiceLeftMargin.Value = (decimal)Settings.Invoice.MarginLeft;
            invoiceRightMargin.Value = (decimal)Settings.Invoice.MarginRight;
            invoiceTopMargin.Value = (decimal)Settings.Invoice.MarginTop;
            invoiceBottomMargin.Value = (decimal)Settings.Invoice.MarginBottom;

            deliveryCopiesBox.Value = Settings.DeliveryNote.Copies;
            deliveryPrefixLabel.Text = "Szállítólevél sorszám előtagja " + System.DateTime.Today.Year + " évre:";
            deliveryPrefixBox.Text = Settings.DeliveryNote.Prefix;
            deliveryBuyerBankAccountBox.SelectedIndex = (int)Settings.DeliveryNote.BuyerBankAccount;
            deliveryBuyerBankBox.SelectedIndex = (int)Settings.DeliveryNote.BuyerBank;
            deliverySellerBankAccountBox.SelectedIndex = (int)Settings.DeliveryNote.SellerBankAccount;
            deliverySellerBankBox.SelectedIndex = (int)Settings.DeliveryNote.SellerBank;
            deliverySellerPhoneBox.Checked = Settings.DeliveryNote.SellerPhone;
            deliverySellerFaxBox.Checked = Settings.DeliveryNote.SellerFax;
            deliverySellerEmailBox.Checked = Settings.DeliveryNote.SellerEmail;
            deliverySellerPermnumBox.Checked = Settings.DeliveryNote.SellerPermnum;
            deliverySellerTaxnum2Box.Checked = Settings.DeliveryNote.SellerTaxnum2;
            deliveryItemStyle.SelectedIndex = Settings.DeliveryNote.ItemStyle;
            deliveryFootinfo = Settings.DeliveryNote.Footinfo;
            deliveryLogoBox.Image = Settings.DeliveryNote.Logo;
            deliveryLogoPositionBox.SelectedIndex = Settings.DeliveryNote.LogoPosition;
            deliveryLeftMargin.Value = (decimal)Settings.DeliveryNote.MarginLeft;
            deliveryRightMargin.Value = (decimal)Settings.DeliveryNote.MarginRight;
            deliveryTopMargin.Value = (decimal)Settings.DeliveryNote.MarginTop;
            deliveryBottomMargin.Value = (decimal)Settings.DeliveryNote.MarginBottom;


            // Unlike the other four document types, the receivedoc block sets no item style.
            receivedocCopiesBox.Value = Settings.ReceiveDoc.Copies;
            receivedocPrefixLabel.Text = "Bevételi bizonylat sorszám előtagja " + System.DateTime.Today.Year + " évre:";
            receivedocPrefixBox.Text = Settings.ReceiveDoc.Prefix;
            receivedocBuyerBankAccountBox.SelectedIndex = (int)Settings.ReceiveDoc.BuyerBankAccount;
            receivedocBuyerBankBox.SelectedIndex = (int)Settings.ReceiveDoc.BuyerBank;
            receivedocSellerBankAccountBox.SelectedIndex = (int)Settings.ReceiveDoc.SellerBankAccount;
            receivedocSellerBankBox.SelectedIndex = (int)Settings.ReceiveDoc.SellerBank;
            receivedocSellerPhoneBox.Checked = Settings.ReceiveDoc.SellerPhone;
            receivedocSellerFaxBox.Checked = Settings.ReceiveDoc.SellerFax;
            receivedocSellerEmailBox.Checked = Settings.ReceiveDoc.SellerEmail;
            receivedocSellerPermnumBox.Checked = Settings.ReceiveDoc.SellerPermnum;
            receivedocSellerTaxnum2Box.Checked = Settings.ReceiveDoc.SellerTaxnum2;
            receivedocFootinfo = Settings.ReceiveDoc.Footinfo;
            receivedocLogoBox.Image = Settings.ReceiveDoc.Logo;
            receivedocLogoPositionBox.SelectedIndex = Settings.ReceiveDoc.LogoPosition;
            receivedocLeftMargin.Value = (decimal)Settings.ReceiveDoc.MarginLeft;
            receivedocRightMargin.Value = (decimal)Settings.ReceiveDoc.MarginRight;
            receivedocTopMargin.Value = (decimal)Settings.ReceiveDoc.MarginTop;
            receivedocBottomMargin.Value = (decimal)Settings.ReceiveDoc.MarginBottom;

            priceofferCopiesBox.Value = Settings.PriceOffer.Copies;
            priceofferPrefixLabel.Text = "Árajánlat sorszám előtagja " + System.DateTime.Today.Year + " évre:";
            priceofferPrefixBox.Text = Settings.PriceOffer.Prefix;
            priceofferBuyerBankAccountBox.SelectedIndex = (int)Settings.PriceOffer.BuyerBankAccount;
            priceofferBuyerBankBox.SelectedIndex = (int)Settings.PriceOffer.BuyerBank;
            priceofferSellerBankAccountBox.SelectedIndex = (int)Settings.PriceOffer.SellerBankAccount;
            priceofferSellerBankBox.SelectedIndex = (int)Settings.PriceOffer.SellerBank;
            priceofferSellerPhoneBox.Checked = Settings.PriceOffer.SellerPhone;
            priceofferSellerFaxBox.Checked = Settings.PriceOffer.SellerFax;
            priceofferSellerEmailBox.Checked = Settings.PriceOffer.SellerEmail;
            priceofferSellerPermnumBox.Checked = Settings.PriceOffer.SellerPermnum;
            priceofferSellerTaxnum2Box.Checked = Settings.PriceOffer.SellerTaxnum2;
            priceofferItemStyle.SelectedIndex = Settings.PriceOffer.ItemStyle;
            priceofferFootinfo = Settings.PriceOffer.Footinfo;
            priceofferLogoBox.Image = Settings.PriceOffer.Logo;
            priceofferLogoPositionBox.SelectedIndex = Settings.PriceOffer.LogoPosition;
            priceofferLeftMargin.Value = (decimal)Settings.PriceOffer.MarginLeft;
            priceofferRightMargin.Value = (decimal)Settings.PriceOffer.MarginRight;
            priceofferTopMargin.Value = (decimal)Settings.PriceOffer.MarginTop;
            priceofferBottomMargin.Value = (decimal)Settings.PriceOffer.MarginBottom;

            proformaCopiesBox.Value = Settings.Proforma.Copies;
            proformaPrefixLabel.Text = "Díjbekérő sorszám előtagja " + System.DateTime.Today.Year + " évre:";
            proformaPrefixBox.Text = Settings.Proforma.Prefix;
            proformaBuyerBankAccountBox.SelectedIndex = (int)Settings.Proforma.BuyerBankAccount;
            proformaBuyerBankBox.SelectedIndex = (int)Settings.Proforma.BuyerBank;
            proformaSellerBankAccountBox.SelectedIndex = (int)Settings.Proforma.SellerBankAccount;
            proformaSellerBankBox.SelectedIndex = (int)Settings.Proforma.SellerBank;
            proformaSellerPhoneBox.Checked = Settings.Proforma.SellerPhone;
            proformaSellerFaxBox.Checked = Settings.Proforma.SellerFax;
            proformaSellerEmailBox.Checked = Settings.Proforma.SellerEmail;
            proformaSellerPermnumBox.Checked = Settings.Proforma.SellerPermnum;
            proformaSellerTaxnum2Box.Checked = Settings.Proforma.SellerTaxnum2;
            proformaItemStyle.SelectedIndex = Settings.Proforma.ItemStyle;
            proformaFootinfo = Settings.Proforma.Footinfo;
            proformaLogoBox.Image = Settings.Proforma.Logo;
            proformaLogoPositionBox.SelectedIndex = Settings.Proforma.LogoPosition;
            proformaLeftMargin.Value = (decimal)Settings.Proforma.MarginLeft;
            proformaRightMargin.Value = (decimal)Settings.Proforma.MarginRight;
            proformaTopMargin.Value = (decimal)Settings.Proforma.MarginTop;
            proformaBottomMargin.Value = (decimal)Settings.Proforma.MarginBottom;


            #endregion
            #region Vállalkozás adat betöltése
            nameBox.Text = Settings.Business.Name;
            // An empty stored country falls back to the fixed default country name.
            countryBox.Text = (Settings.Business.Country == "") ? "Magyarország" : Settings.Business.Country;
            areaBox.Text = Settings.Business.Areacode;
            cityBox.Text = Settings.Business.City;
            addressBox.Text = Settings.Business.Address;
            phoneBox.Text = Settings.Business.Phone;
            mailBox.Text = Settings.Business.Email;
            faxBox.Text = Settings.Business.Fax;
            // The tax number is stored with dashes and split into three boxes: "12345678-1-42"
            // fills 12345678, 1 and 42. Fewer than three parts clears all three boxes, and any
            // parts after the third are ignored.
            string[] tax = Settings.Business.Taxnum.Split('-');
            if (tax.Length > 2)
            {
                taxnumBox1.Text = tax[0];
                taxnumBox2.Text = tax[1];
                taxnumBox3.Text = tax[2];
            }
            else
            {
                taxnumBox1.Text = "";
                taxnumBox2.Text = "";
                taxnumBox3.Text = "";
            }
            eutaxnumBox.Text = Settings.Business.Eutaxnum;
            permBox.Text = Settings.Business.Permnum;
            taxnum2Box.Text = Settings.Business.Taxnum2;
            bankBox.Text = Settings.Business.Bank;
            // The bank account number follows the same rule. Three or more dash-separated groups
            // fill ban1Box–ban3Box, and anything shorter leaves them empty.
            string[] ban = Settings.Business.BAN.Split('-');
            if (ban.Length > 2)
            {
                ban1Box.Text = ban[0];
                ban2Box.Text = ban[1];
                ban3Box.Text = ban[2];
            }
            else
            {
                ban1Box.Text = "";
                ban2Box.Text = "";
                ban3Box.Text = "";
            }
            ibanBox.Text = Settings.Business.IBAN;
            swiftBox.Text = Settings.Business.SWIFT;
            kataCheckBox.Checked = Settings.Business.KATA;
            aamCheckBox.Checked = Settings.Business.AAM;
            peCheckBox.Checked = Settings.Business.PE;
            evBox.Checked = Settings.Business.EV;
            evnumBox.Text = Settings.Business.EVNum;
            evnameBox.Text = Settings.Business.EVName;

            // The stored value is JSON. When it deserializes to null (for example the literal
            // null), a default NavTechUser is used instead, so the property reads below never
            // touch a null object.
            NavTechUser user = JsonConvert.DeserializeObject<NavTechUser>(Settings.Business.NavTechUser) ?? new NavTechUser();
            userLoginBox.Text = user.userLogin;
            userPasswordHashBox.Text = user.userPasswordHash;
            userTaxNumberBox.Text = user.userTaxNumber;
            userXmlKeyBox.Text = user.userXmlKey;
            userXmlExchangeKeyBox.Text = user.userXmlExchangeKey;
            #endregion
            #region Egyebek betöltése
            autoCashregBox.Checked = Settings.AutoCashreg;
            contactEmailBox.Text = Settings.Business.ContactEmail;
            contactPhoneBox.Text = Settings.Business.ContactPhone;
            #endregion
            #endregion

            // Runs once after loading, so the error marks and isValid match the loaded values
            // before the user edits anything. Its event-handler signature also lets the same
            // method be attached to control events.
            validate(this, new EventArgs());
        }

        /// <summary>
        /// Ha a konstruktor bezárta (és így eldobta) az ablakot, nincs mit megjeleníteni.
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            // Declared with new, so this check applies only when the call goes through an
            // optionsForm-typed reference; a call through a Form reference reaches the base method
            // directly.
            return IsDisposed ? DialogResult.Cancel : base.ShowDialog(owner);
        }

        /// <summary>
        /// Selects the printer whose Name matches exactly, and null or empty names leave the
        /// selection unchanged. If no printer has that name, Find returns null and null is assigned
        /// as the selection.
        /// </summary>
        private void setPrinter(string name)
        {
            if (name == null || name.Length == 0)
            {
                return;
            }
            // List<T>.Find returns the first match in list order, so with duplicate names the
            // earlier printer wins.
            printerBox.SelectedItem = Printers.List.Find(pri => pri.Name == name);
        }
        /// <summary>
        /// Shows the printer's capabilities and raises the minimum of every margin input to the
        /// printer's hard margins: X for left and right, Y for top and bottom. A null printer
        /// leaves everything as it was.
        /// </summary>
        private void setPrinter(Printer printer)
        {
            if (printer == null)
            {
                return;
            }
            a4supportLabel.Text = printer.SupportsA4 ? "Igen" : "Nem";
            printerDefaultLabel.Text = printer.IsDefault ? "Igen" : "Nem";
            printerColorLabel.Text = printer.Color ? "Igen" : "Nem";
            // "0.##" prints at most two decimals and drops trailing zeros, so 0.4233 becomes
            // "0.42" and 1.0 becomes "1". The decimal separator follows the current culture.
            minMarginX.Text = printer.HardMarginXCM.ToString("0.##") + " cm (" + printer.HardMarginXInch.ToString("0.##") + " inch)";
            minMarginY.Text = printer.HardMarginYCM.ToString("0.##") + " cm (" + printer.HardMarginYInch.ToString("0.##") + " inch)";

            // When the new Minimum is above the current Value, NumericUpDown raises the Value to
            // match. A stored margin narrower than the printer allows is lifted here.
            invoiceLeftMargin.Minimum = (decimal)printer.HardMarginXCM;
            invoiceRightMargin.Minimum = (decimal)printer.HardMarginXCM;
            invoiceTopMargin.Minimum = (decimal)printer.HardMarginYCM;
            invoiceBottomMargin.Minimum = (decimal)printer.HardMarginYCM;

            receivedocLeftMargin.Minimum = (decimal)printer.HardMarginXCM;
            receivedocRightMargin.Minimum = (decimal)printer.HardMarginXCM;
            receivedocTopMargin.Minimum = (decimal)printer.HardMarginYCM;
            receivedocBottomMargin.Minimum = (decimal)printer.HardMarginYCM;
            
            deliveryLeftMargin.Minimum = (decimal)printer.HardMarginXCM;
            deliveryRightMargin.Minimum = (decimal)printer.HardMarginXCM;
            deliveryTopMargin.Minimum = (decimal)printer.HardMarginYCM;
            deliveryBottomMargin.Minimum = (decimal)printer.HardMarginYCM;
            
            priceofferLeftMargin.Minimum = (decimal)printer.HardMarginXCM;
            priceofferRightMargin.Minimum = (decimal)printer.HardMarginXCM;
            priceofferTopMargin.Minimum = (decimal)printer.HardMarginYCM;
            priceofferBottomMargin.Minimum = (decimal)printer.HardMarginYCM;
            
            proformaLeftMargin.Minimum = (decimal)printer.HardMarginXCM;
            proformaRightMargin.Minimum = (decimal)printer.HardMarginXCM;
            proformaTopMargin.Minimum = (decimal)printer.HardMarginYCM;
            proformaBottomMargin.Minimum = (decimal)printer.HardMarginYCM;
        }

        /// <summary>
        /// Tick images 1–3 follow stock control, cash document and offers/proforma. The constructor
        /// calls this once, right after showing the serial.
        /// </summary>
        private void updateModules()
        {
            // A licencben engedélyezett modulok pipát kapnak (a modulok sorrendje a termékkulcsé).
            module1StateImg.Visible = Settings.Module.StockControl;
            module2StateImg.Visible = Settings.Module.CashDocument;
            module3StateImg.Visible = Settings.Module.OffersAndProforma;
        }

        #region Input validáció

        /// <summary>
        /// Recomputes isValid from scratch on every call. The &amp;= operator evaluates each check
        /// even after one has failed, so every invalid box gets its error mark at once. Optional
        /// fields are checked only when non-empty, while name, city and address must not be empty.
        /// </summary>
        private void validate(object sender, EventArgs e)
        {
            isValid = true;

            // Each call passes the control, a flag that is true when the input is invalid, the
            // shared tool tip and the message; the returned result is ANDed into isValid.
            isValid &= ValidityChecker.TextBox(nameBox, (nameBox.Text.Length < 1), errorToolTip, "Hiányzik a név.");
            isValid &= ValidityChecker.TextBox(phoneBox, (phoneBox.Text.Length > 0 && !IsValid.Phone(phoneBox.Text)), errorToolTip, "Hibás telefonszám formátum.");
            isValid &= ValidityChecker.TextBox(faxBox, (faxBox.Text.Length > 0 && !IsValid.Phone(faxBox.Text)), errorToolTip, "Hibás faxszám formátum.");
            isValid &= ValidityChecker.TextBox(mailBox, (mailBox.Text.Length > 0 && !IsValid.Email(mailBox.Text)), errorToolTip, "Hibás e-mail formátum.");
            isValid &= ValidityChecker.TextBox(areaBox, (areaBox.Text.Length > 0 && !IsValid.Areacode(areaBox.Text)), errorToolTip, "Hibás irányítószám formátum.");
            isValid &= ValidityChecker.TextBox(cityBox, (cityBox.Text.Length < 1), errorToolTip, "Hiányzik a helység.");
            isValid &= ValidityChecker.TextBox(addressBox, (addressBox.Text.Length < 1), errorToolTip, "Hiányzik a cím.");
            // The three bank account boxes are judged as one number. If any of them holds text,
            // their concatenation must pass IsValid.BAN, and all three get the same mark. For
            // example, "11111111", "22222222" and "" are tested as "1111111122222222".
            bool banBoxesInvalid = ((ban1Box.Text.Length > 0 || ban2Box.Text.Length > 0 || ban3Box.Text.Length > 0) && !IsValid.BAN(ban1Box.Text + ban2Box.Text + ban3Box.Text));
            string banBoxesInvalidMsg = "Hibás bankszámlaszám.";
            isValid &= ValidityChecker.TextBox(ban1Box, banBoxesInvalid, errorToolTip, banBoxesInvalidMsg);
            isValid &= ValidityChecker.TextBox(ban2Box, banBoxesInvalid, errorToolTip, banBoxesInvalidMsg);
            isValid &= ValidityChecker.TextBox(ban3Box, banBoxesInvalid, errorToolTip, banBoxesInvalidMsg);
            isValid &= ValidityChecker.TextBox(ibanBox, (ibanBox.Text.Length > 0 && !IsValid.IBAN(ibanBox.Text)), errorToolTip, "Hibás IBAN azonosító.");
            isValid &= ValidityChecker.TextBox(swiftBox, (swiftBox.Text.Length > 0 && !IsValid.SWIFT(swiftBox.Text)), errorToolTip, "Hibás SWIFT azonosító.");
        }
        #endregion

        /// <summary>
        /// Lets the user pick an image file and returns it, shrunk if it is too large. Returns null
        /// when the dialog is not confirmed with OK.
        /// </summary>
        private Bitmap newLogo()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The Bitmap constructor throws if GDI+ cannot read the chosen file, and the
                // dialog sets no file filter.
                Bitmap selected = new Bitmap(dialog.FileName);

                // Ha túl széles a kép, akkor lekicsinyítjük 2000px-en belülre (+max 500px magasra).
                int width = selected.Width;
                int height = selected.Height;
                // Width is limited first; height is then checked against the already scaled size,
                // so the aspect ratio is kept. For example, 4000x1500 becomes 2000x750 and then
                // 1333x500, because the cast truncates 1333.3.
                if (selected.Width > 2000)
                {
                    height = (int)(selected.Height * (2000d / width));
                    width = 2000;
                }

                // A tall image hits only this step: 800x1000 passes the width test and becomes
                // 400x500.
                if (height > 500)
                {
                    width = (int)(width * (500d / height));
                    height = 500;
                }

                Bitmap selectedNew;
                // An image within both limits is returned exactly as loaded; only a size change
                // produces a new bitmap.
                if (width != selected.Width || height != selected.Height)
                {
                    selectedNew = new Bitmap(width, height);
                    using (Graphics g = Graphics.FromImage(selectedNew))
                    {
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                        // The white fill lies under the drawn image, so transparent parts of a
                        // resized logo come out white, while an unresized logo keeps its
                        // transparency.
                        g.Clear(Color.White);
                        g.DrawImage(selected, new Rectangle(0, 0, width, height));
                    }
                }
                else
                    selectedNew = selected;

                return selectedNew;
            }

            // Cancelling or closing the dialog ends here, and callers receive null rather than an
            // image.
            return null;
        }
    }
}

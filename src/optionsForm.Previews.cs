/*
 * Event handlers and helpers for the options form. Key handlers move focus along the bank account
 * segment boxes and the bank detail fields. A button reopens the registration dialog and refreshes
 * the license and tax number fields. The help button opens the manual for the active panel, and
 * the preview buttons open their menus. The fetch methods copy control values into new settings
 * objects. The makeSample methods fill a caller-supplied DataRow from one such settings object and
 * the live control text, so sample rows reflect edits that have not been saved yet.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace Szamlazo
{
    public partial class optionsForm : ExtendedForm
    {
        /// <summary>
        /// Runs on KeyUp, after the key has changed the text, so TextLength already counts the
        /// typed character. Typing the eighth digit (length 8) moves focus to the second segment.
        /// Backspace is excluded so deleting in a full box does not jump. Enter is ignored before
        /// the length check, so pressing Enter in a full box does not move focus.
        /// </summary>
        private void ban1Box_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) return;

            if (ban1Box.TextLength == 8 && e.KeyCode != Keys.Back)
                ban2Box.Focus();
        }

        /// <summary>
        /// Runs on KeyDown, before the text changes, so a length of 0 means the box was already
        /// empty when Backspace was pressed; focus then steps back to the first segment. Enter
        /// skips the third segment and goes straight to the IBAN box.
        /// </summary>
        private void ban2Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                ibanBox.Focus();
            if (ban2Box.TextLength == 0 && e.KeyCode == Keys.Back)
                ban1Box.Focus();
        }

        /// <summary>
        /// Same rule as the first segment: on KeyUp, reaching 8 characters moves focus to the third
        /// segment unless the key was Backspace.
        /// </summary>
        private void ban2Box_KeyUp(object sender, KeyEventArgs e)
        {
            if (ban2Box.TextLength == 8 && e.KeyCode != Keys.Back)
                ban3Box.Focus();
        }

        /// <summary>
        /// Same as the second segment. Enter goes to the IBAN box, and Backspace in an already
        /// empty box returns focus to the second segment.
        /// </summary>
        private void ban3Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                ibanBox.Focus();
            if (ban3Box.TextLength == 0 && e.KeyCode == Keys.Back)
                ban2Box.Focus();
        }

        /// <summary>
        /// Enter in the IBAN box moves on to the SWIFT box, continuing the Enter chain from the
        /// account segments.
        /// </summary>
        private void ibanBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                swiftBox.Focus();
        }

        /// <summary>
        /// Enter in the SWIFT box wraps around to the business name box.
        /// </summary>
        private void swiftBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                nameBox.Focus();
        }

        /// <summary>
        /// Shows the registration form modally with this form as owner, then reads its DialogResult
        /// to choose the follow-up. Afterwards it redraws the license fields from Settings and
        /// reloads the three tax number boxes from Settings.Business.
        /// </summary>
        private void newSerialBtn_Click(object sender, EventArgs e)
        {
            registerForm rg = new registerForm(DB.Interface, false);
            rg.ShowDialog(this);
            // The |= keeps serialchanged true once any earlier dialog closed with a result other
            // than Cancel, so a later Cancel cannot clear it.
            serialchanged |= rg.DialogResult != DialogResult.Cancel;
            // Abort ends the application. The return stops the handler from updating controls
            // after Exit has been requested.
            if (rg.DialogResult == DialogResult.Abort)
            {
                Application.Exit();
                return;
            }
            // In demo mode no serial or expiry is shown: the serial box gets a fixed label, the
            // date shows a dash, and the color is reset in case it was red before.
            if (Settings.DemoMode)
            {
                serialBox.Text = "DEMÓ MÓD";
                serialDateLabel.Text = "-";
                serialDateLabel.ForeColor = SystemColors.ControlText;
            }
            else
            {
                serialBox.Text = Settings.Serial.ToString();
                serialDateLabel.Text = Settings.Serial.ExpirationDate.ToString("yyyy.MM.dd");
                // CompareTo below 0 means the expiry is strictly before today. An expiry of
                // yesterday gets the suffix and turns red. An expiry of today keeps the normal
                // color.
                if (Settings.Serial.ExpirationDate.CompareTo(DateTime.Today) < 0)
                {
                    serialDateLabel.Text += " (lejárt)";
                    serialDateLabel.ForeColor = Color.Red;
                }
                else
                    serialDateLabel.ForeColor = SystemColors.ControlText;
                // Module state is refreshed only when a real serial is present. The demo branch
                // leaves it as it was.
                updateModules();
            }

            // The stored tax number is split on dashes into three boxes. "12345678-1-12" fills the
            // boxes with "12345678", "1" and "12". A value with fewer than three parts, such as ""
            // (one empty part), clears all three. Extra parts beyond the third are ignored. A
            // value saved from three empty boxes is "--", which splits into three empty strings.
            string[] taxnums = Settings.Business.Taxnum.Split(new char[] { '-' });
            if (taxnums.Length > 2)
            {
                taxnumBox1.Text = taxnums[0];
                taxnumBox2.Text = taxnums[1];
                taxnumBox3.Text = taxnums[2];
            }
            else
            {
                taxnumBox1.Text = "";
                taxnumBox2.Text = "";
                taxnumBox3.Text = "";
            }
        }

        /// <summary>
        /// Opens the manual file in the Doc folder under the startup path, at a keyword chosen from
        /// ActivePanel. Panel names not listed in the switch open no help.
        /// </summary>
        private void helpBtn_ButtonClick(object sender, EventArgs e)
        {
            string activePanel = ActivePanel;
            switch (activePanel)
            {
                case "business": Help.ShowHelp(this, Application.StartupPath + @"\Doc\manual.chm", HelpNavigator.KeywordIndex, "cégadatok"); break;
                // The five print-related panels share one index keyword, so they all land on the
                // same help topic.
                case "print": case "invoice": case "transport": case "stock": case "offer": Help.ShowHelp(this, Application.StartupPath + @"\Doc\manual.chm", HelpNavigator.KeywordIndex, "nyomtató"); break;
                case "license": Help.ShowHelp(this, Application.StartupPath + @"\Doc\manual.chm", HelpNavigator.KeywordIndex, "licenc"); break;
                case "database": Help.ShowHelp(this, Application.StartupPath + @"\Doc\manual.chm", HelpNavigator.KeywordIndex, "adatbázis"); break;
            }
        }

        /// <summary>
        /// Marks the carriage-return KeyPress as handled so the control does not receive the Enter
        /// character. The KeyDown handlers above still see Return, because KeyDown is raised before
        /// KeyPress.
        /// </summary>
        private void EnterPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                e.Handled = true;
        }

        /// <summary>
        /// Shows the invoice preview menu with its top-left corner at the button's bottom-left
        /// corner: x is 0 and y is the button height, in button coordinates.
        /// </summary>
        private void previewBtn_Click(object sender, EventArgs e)
        {
            invoiceContextMenuStrip.Show(invoicePreviewBtn, 0, invoicePreviewBtn.Height);
        }

        /// <summary>
        /// Same placement rule, for the receipt-document preview menu under its button.
        /// </summary>
        private void previewReceivedocBtn_Click(object sender, EventArgs e)
        {
            receivedocContextMenuStrip.Show(receivedocPreviewBtn, 0, receivedocPreviewBtn.Height);
        }

        /// <summary>
        /// Same placement rule, for the price-offer preview menu.
        /// </summary>
        private void previewPriceofferBtn_Click(object sender, EventArgs e)
        {
            priceofferContextMenuStrip.Show(priceofferPreviewBtn, 0, priceofferPreviewBtn.Height);
        }

        /// <summary>
        /// Same placement rule, for the proforma preview menu.
        /// </summary>
        private void proformaPreviewBtn_Click(object sender, EventArgs e)
        {
            proformaContextMenuStrip.Show(proformaPreviewBtn, 0, proformaPreviewBtn.Height);
        }

        /// <summary>
        /// Same placement rule, for the delivery-note preview menu under deliveryPreviewBtn.
        /// </summary>
        private void previewDeliverynoteBtn_Click(object sender, EventArgs e)
        {
            deliverynoteContextMenuStrip.Show(deliveryPreviewBtn, 0, deliveryPreviewBtn.Height);
        }

        /// <summary>
        /// Builds a new business settings object straight from the control text, with no validation
        /// or trimming. The tax number is always joined from three boxes, so empty boxes give "--",
        /// which the split in newSerialBtn_Click turns back into three empty boxes.
        /// </summary>
        private Settings.businessSettings fetchBusinessSettings()
        {
            Settings.businessSettings ret = new Settings.businessSettings();
            ret.Name = nameBox.Text;
            ret.Country = countryBox.Text;
            ret.Areacode = areaBox.Text;
            ret.City = cityBox.Text;
            ret.Address = addressBox.Text;
            ret.Phone = phoneBox.Text;
            ret.Email = mailBox.Text;
            ret.Fax = faxBox.Text;
            ret.Taxnum = taxnumBox1.Text + "-" + taxnumBox2.Text + "-" + taxnumBox3.Text;
            ret.Permnum = permBox.Text;
            ret.Eutaxnum = eutaxnumBox.Text;
            ret.Bank = bankBox.Text;
            // The account number is stored only when the first segment has text. A missing third
            // segment is padded with eight zeros: "11111111", "22222222" and "" give
            // "11111111-22222222-00000000". An empty first segment gives "" whatever the other two
            // boxes hold.
            if (ban1Box.Text.Length > 0)
                ret.BAN = ban1Box.Text + "-" + ban2Box.Text + "-" + (ban3Box.Text.Length > 0 ? ban3Box.Text : "00000000");
            else
                ret.BAN = "";
            ret.IBAN = ibanBox.Text;
            ret.SWIFT = swiftBox.Text;
            return ret;
        }

        /// <summary>
        /// Expects printerBox to have a selected item whose value is a PrintEngine.Printer. With no
        /// selection, SelectedValue is null and reading Name throws. Only the printer name is kept.
        /// </summary>
        private Settings.printerSettings fetchPrinterSettings()
        {
            return new Settings.printerSettings { Name = ((PrintEngine.Printer)printerBox.SelectedValue).Name };
        }

        /// <summary>
        /// The combo SelectedIndex values are cast directly to the bank enums, so the item order in
        /// each combo must match the enum value order. An index of -1 (nothing selected) becomes an
        /// enum value with no named member.
        /// </summary>
        private Settings.invoicePrintSettings fetchInvoiceSettings()
        {
            // Footinfo comes from the invoiceFootinfo field rather than a control. Logo takes the
            // picture box's Image reference, so both refer to the same Image object. The margins
            // are converted from the NumericUpDown decimal values to float.
            return new Settings.invoicePrintSettings
            {
                Prefix = invoicePrefixBox.Text,

                BuyerBankAccount = (DocumentBankAccountSettings)invoiceBuyerBankAccountBox.SelectedIndex,
                BuyerBank = (DocumentBankSettings)invoiceBuyerBankBox.SelectedIndex,
                SellerBankAccount = (DocumentBankAccountSettings)invoiceSellerBankAccountBox.SelectedIndex,
                SellerBank = (DocumentBankSettings)invoiceSellerBankBox.SelectedIndex,
                SellerPhone = invoiceSellerPhoneBox.Checked,
                SellerFax = invoiceSellerFaxBox.Checked,
                SellerEmail = invoiceSellerEmailBox.Checked,
                SellerPermnum = invoiceSellerPermnumBox.Checked,
                SellerTaxnum2 = invoiceSellerTaxnum2Box.Checked,
                ItemStyle = invoiceItemStyle.SelectedIndex,
                Footinfo = invoiceFootinfo,
                Logo = invoiceLogoBox.Image,
                LogoPosition = invoiceLogoPositionBox.SelectedIndex,

                MarginLeft = (float)(decimal)invoiceLeftMargin.Value,
                MarginRight = (float)(decimal)invoiceRightMargin.Value,
                MarginTop = (float)(decimal)invoiceTopMargin.Value,
                MarginBottom = (float)(decimal)invoiceBottomMargin.Value
            };
        }

        /// <summary>
        /// Same mapping as the invoice settings, using the receivedoc controls, but with no
        /// ItemStyle value.
        /// </summary>
        private Settings.receiveDocPrintSettings fetchReceiveDocSettings()
        {
            return new Settings.receiveDocPrintSettings
            {
                Prefix = receivedocPrefixBox.Text,

                BuyerBankAccount = (DocumentBankAccountSettings)receivedocBuyerBankAccountBox.SelectedIndex,
                BuyerBank = (DocumentBankSettings)receivedocBuyerBankBox.SelectedIndex,
                SellerBankAccount = (DocumentBankAccountSettings)receivedocSellerBankAccountBox.SelectedIndex,
                SellerBank = (DocumentBankSettings)receivedocSellerBankBox.SelectedIndex,
                SellerPhone = receivedocSellerPhoneBox.Checked,
                SellerFax = receivedocSellerFaxBox.Checked,
                SellerEmail = receivedocSellerEmailBox.Checked,
                SellerPermnum = receivedocSellerPermnumBox.Checked,
                SellerTaxnum2 = receivedocSellerTaxnum2Box.Checked,
                Footinfo = receivedocFootinfo,
                Logo = receivedocLogoBox.Image,
                LogoPosition = receivedocLogoPositionBox.SelectedIndex,

                MarginLeft = (float)(decimal)receivedocLeftMargin.Value,
                MarginRight = (float)(decimal)receivedocRightMargin.Value,
                MarginTop = (float)(decimal)receivedocTopMargin.Value,
                MarginBottom = (float)(decimal)receivedocBottomMargin.Value
            };
        }

        /// <summary>
        /// Same mapping as the invoice settings, including ItemStyle, taken from the priceoffer
        /// controls and the priceofferFootinfo field.
        /// </summary>
        private Settings.priceOfferPrintSettings fetchPriceOfferSettings()
        {
            return new Settings.priceOfferPrintSettings
            {
                Prefix = priceofferPrefixBox.Text,

                BuyerBankAccount = (DocumentBankAccountSettings)priceofferBuyerBankAccountBox.SelectedIndex,
                BuyerBank = (DocumentBankSettings)priceofferBuyerBankBox.SelectedIndex,
                SellerBankAccount = (DocumentBankAccountSettings)priceofferSellerBankAccountBox.SelectedIndex,
                SellerBank = (DocumentBankSettings)priceofferSellerBankBox.SelectedIndex,
                SellerPhone = priceofferSellerPhoneBox.Checked,
                SellerFax = priceofferSellerFaxBox.Checked,
                SellerEmail = priceofferSellerEmailBox.Checked,
                SellerPermnum = priceofferSellerPermnumBox.Checked,
                SellerTaxnum2 = priceofferSellerTaxnum2Box.Checked,
                ItemStyle = priceofferItemStyle.SelectedIndex,
                Footinfo = priceofferFootinfo,
                Logo = priceofferLogoBox.Image,
                LogoPosition = priceofferLogoPositionBox.SelectedIndex,

                MarginLeft = (float)(decimal)priceofferLeftMargin.Value,
                MarginRight = (float)(decimal)priceofferRightMargin.Value,
                MarginTop = (float)(decimal)priceofferTopMargin.Value,
                MarginBottom = (float)(decimal)priceofferBottomMargin.Value
            };
        }

        /// <summary>
        /// Same mapping as the invoice settings, taken from the proforma controls and the
        /// proformaFootinfo field.
        /// </summary>
        private Settings.proformaPrintSettings fetchProformaSettings()
        {
            return new Settings.proformaPrintSettings
            {
                Prefix = proformaPrefixBox.Text,

                BuyerBankAccount = (DocumentBankAccountSettings)proformaBuyerBankAccountBox.SelectedIndex,
                BuyerBank = (DocumentBankSettings)proformaBuyerBankBox.SelectedIndex,
                SellerBankAccount = (DocumentBankAccountSettings)proformaSellerBankAccountBox.SelectedIndex,
                SellerBank = (DocumentBankSettings)proformaSellerBankBox.SelectedIndex,
                SellerPhone = proformaSellerPhoneBox.Checked,
                SellerFax = proformaSellerFaxBox.Checked,
                SellerEmail = proformaSellerEmailBox.Checked,
                SellerPermnum = proformaSellerPermnumBox.Checked,
                SellerTaxnum2 = proformaSellerTaxnum2Box.Checked,
                ItemStyle = proformaItemStyle.SelectedIndex,
                Footinfo = proformaFootinfo,
                Logo = proformaLogoBox.Image,
                LogoPosition = proformaLogoPositionBox.SelectedIndex,

                MarginLeft = (float)(decimal)proformaLeftMargin.Value,
                MarginRight = (float)(decimal)proformaRightMargin.Value,
                MarginTop = (float)(decimal)proformaTopMargin.Value,
                MarginBottom = (float)(decimal)proformaBottomMargin.Value
            };
        }

        /// <summary>
        /// Same mapping as the invoice settings, taken from the controls with the delivery prefix
        /// and the deliveryFootinfo field.
        /// </summary>
        private Settings.deliveryNotePrintSettings fetchDeliveryNoteSettings()
        {
            return new Settings.deliveryNotePrintSettings
            {
                Prefix = deliveryPrefixBox.Text,

                BuyerBankAccount = (DocumentBankAccountSettings)deliveryBuyerBankAccountBox.SelectedIndex,
                BuyerBank = (DocumentBankSettings)deliveryBuyerBankBox.SelectedIndex,
                SellerBankAccount = (DocumentBankAccountSettings)deliverySellerBankAccountBox.SelectedIndex,
                SellerBank = (DocumentBankSettings)deliverySellerBankBox.SelectedIndex,
                SellerPhone = deliverySellerPhoneBox.Checked,
                SellerFax = deliverySellerFaxBox.Checked,
                SellerEmail = deliverySellerEmailBox.Checked,
                SellerPermnum = deliverySellerPermnumBox.Checked,
                SellerTaxnum2 = deliverySellerTaxnum2Box.Checked,
                ItemStyle = deliveryItemStyle.SelectedIndex,
                Footinfo = deliveryFootinfo,
                Logo = deliveryLogoBox.Image,
                LogoPosition = deliveryLogoPositionBox.SelectedIndex,

                MarginLeft = (float)(decimal)deliveryLeftMargin.Value,
                MarginRight = (float)(decimal)deliveryRightMargin.Value,
                MarginTop = (float)(decimal)deliveryTopMargin.Value,
                MarginBottom = (float)(decimal)deliveryBottomMargin.Value
            };
        }

        /// <summary>
        /// Writes a sample invoice into a row the caller supplies. The row must have every column
        /// named here, or the DataRow indexer throws. Partner data is fixed sample text. Seller
        /// data is read live from the business controls, gated by the flags in the settings
        /// argument.
        /// </summary>
        private void makeSampleInvoice(DataRow sampleInvoice, Settings.invoicePrintSettings invoice)
        {
            sampleInvoice["id"] = 0;
            sampleInvoice["userid"] = 1;
            sampleInvoice["partnerid"] = 0;
            sampleInvoice["partnername"] = "Példa Partner";
            sampleInvoice["partnercountry"] = "Magyarország";
            sampleInvoice["partnerarea"] = "1024";
            sampleInvoice["partnercity"] = "Budapest";
            sampleInvoice["partneraddress"] = "Példa u. 2.";
            sampleInvoice["partnertaxnum"] = "11111111-1-11";
            sampleInvoice["partnereutaxnum"] = "HU11111111";
            // Partner bank fields are written only for Always or OnTransfer. For any other setting
            // they keep whatever the row already held.
            if (invoice.BuyerBankAccount == DocumentBankAccountSettings.Always || invoice.BuyerBankAccount == DocumentBankAccountSettings.OnTransfer)
            {
                sampleInvoice["partnerban"] = "11111111-11111111-11111111";
                sampleInvoice["partneriban"] = "HU88-11111111-11111111-11111111";
                // Name or NameAndSWIFT shows the sample bank name, and SWIFT or NameAndSWIFT shows
                // the sample code. Every other value leaves that field as an empty string.
                sampleInvoice["partnerbank"] = invoice.BuyerBank == DocumentBankSettings.Name || invoice.BuyerBank == DocumentBankSettings.NameAndSWIFT ? "Példa Bank" : "";
                sampleInvoice["partnerswift"] = invoice.BuyerBank == DocumentBankSettings.SWIFT || invoice.BuyerBank == DocumentBankSettings.NameAndSWIFT ? "PLDBHUHB" : "";
            }
            sampleInvoice["bname"] = nameBox.Text;
            sampleInvoice["bcountry"] = countryBox.Text;
            sampleInvoice["barea"] = areaBox.Text;
            sampleInvoice["bcity"] = cityBox.Text;
            sampleInvoice["baddress"] = addressBox.Text;
            sampleInvoice["btaxnum"] = taxnumBox1.Text + "-" + taxnumBox2.Text + "-" + taxnumBox3.Text;
            sampleInvoice["beutaxnum"] = eutaxnumBox.Text;
            // Convert.ToInt32 stores the check boxes as 1 when checked and 0 when not.
            sampleInvoice["bkata"] = Convert.ToInt32(kataCheckBox.Checked);
            sampleInvoice["balanyiadomentes"] = Convert.ToInt32(aamCheckBox.Checked);
            // Same gating as the partner block, but using the seller's settings and the form's own
            // bank controls.
            if (invoice.SellerBankAccount == DocumentBankAccountSettings.Always || invoice.SellerBankAccount == DocumentBankAccountSettings.OnTransfer)
            {
                // The three segment boxes are joined exactly as typed. "11111111", "22222222" and
                // "" give "11111111-22222222-" here, with no zero padding.
                sampleInvoice["bban"] = ban1Box.Text + "-" + ban2Box.Text + "-" + ban3Box.Text;
                sampleInvoice["biban"] = ibanBox.Text;
                sampleInvoice["bbank"] = invoice.SellerBank == DocumentBankSettings.Name || invoice.SellerBank == DocumentBankSettings.NameAndSWIFT ? bankBox.Text : "";
                sampleInvoice["bswift"] = invoice.SellerBank == DocumentBankSettings.SWIFT || invoice.SellerBank == DocumentBankSettings.NameAndSWIFT ? swiftBox.Text : "";
            }
            // Each optional seller contact field is filled from its box when its flag is set, and
            // is otherwise an empty string.
            sampleInvoice["bphone"] = invoice.SellerPhone ? phoneBox.Text : "";
            sampleInvoice["bfax"] = invoice.SellerFax ? faxBox.Text : "";
            sampleInvoice["bemail"] = invoice.SellerEmail ? mailBox.Text : "";
            sampleInvoice["bpermnum"] = invoice.SellerPermnum ? permBox.Text : "";
            sampleInvoice["btaxnum2"] = invoice.SellerTaxnum2 ? taxnum2Box.Text : "";
            // Builds the sample number from the prefix, the current year and a zero serial. Prefix
            // "ABC" gives "ABC/<year>/000000", and an empty prefix leaves out the leading part and
            // its slash.
            sampleInvoice["invoicenum"] = (invoice.Prefix.Length > 0 ? invoice.Prefix + "/" : "") + DateTime.Now.Year.ToString() + "/000000";
            // The pay, completion and invoice dates all use the current time.
            sampleInvoice["paydate"] = DateTime.Now;
            sampleInvoice["completedate"] = DateTime.Now;
            sampleInvoice["invoicedate"] = DateTime.Now;
            sampleInvoice["paymethod"] = 0;
            sampleInvoice["locked"] = 1;
            // storno is set to DBNull and stornoed to 0, so the sample carries no cancellation
            // data.
            sampleInvoice["storno"] = DBNull.Value;
            sampleInvoice["comment"] = "Ezen a mintán ellenőrizheti a nyomtatási beállításokat.";
            sampleInvoice["printcount"] = 1;
            sampleInvoice["stornoed"] = 0;
            // The footer text comes from the settings object, not from a control.
            sampleInvoice["footinfo"] = invoice.Footinfo;
        }

        /// <summary>
        /// Fills a sample receipt-document row the same way as the invoice sample, but without the
        /// kata, tax-exemption and locked columns, and with its own number and receive date.
        /// </summary>
        private void makeSampleReceiveDoc(DataRow sampleReceivedoc, Settings.receiveDocPrintSettings receivedoc)
        {
            sampleReceivedoc["id"] = 0;
            sampleReceivedoc["userid"] = 1;
            sampleReceivedoc["partnerid"] = 0;
            sampleReceivedoc["partnername"] = "Példa Partner";
            sampleReceivedoc["partnercountry"] = "Magyarország";
            sampleReceivedoc["partnerarea"] = "1024";
            sampleReceivedoc["partnercity"] = "Budapest";
            sampleReceivedoc["partneraddress"] = "Példa u. 2.";
            sampleReceivedoc["partnertaxnum"] = "11111111-1-11";
            sampleReceivedoc["partnereutaxnum"] = "HU11111111";
            // Partner bank fields are written only for Always or OnTransfer. The bank name and
            // SWIFT code follow the same Name, SWIFT and NameAndSWIFT choice as the invoice
            // sample.
            if (receivedoc.BuyerBankAccount == DocumentBankAccountSettings.Always || receivedoc.BuyerBankAccount == DocumentBankAccountSettings.OnTransfer)
            {
                sampleReceivedoc["partnerban"] = "11111111-11111111-11111111";
                sampleReceivedoc["partneriban"] = "HU88-11111111-11111111-11111111";
                sampleReceivedoc["partnerbank"] = receivedoc.BuyerBank == DocumentBankSettings.Name || receivedoc.BuyerBank == DocumentBankSettings.NameAndSWIFT ? "Példa Bank" : "";
                sampleReceivedoc["partnerswift"] = receivedoc.BuyerBank == DocumentBankSettings.SWIFT || receivedoc.BuyerBank == DocumentBankSettings.NameAndSWIFT ? "PLDBHUHB" : "";
            }
            sampleReceivedoc["bname"] = nameBox.Text;
            sampleReceivedoc["bcountry"] = countryBox.Text;
            sampleReceivedoc["barea"] = areaBox.Text;
            sampleReceivedoc["bcity"] = cityBox.Text;
            sampleReceivedoc["baddress"] = addressBox.Text;
            sampleReceivedoc["btaxnum"] = taxnumBox1.Text + "-" + taxnumBox2.Text + "-" + taxnumBox3.Text;
            sampleReceivedoc["beutaxnum"] = eutaxnumBox.Text;
            // Seller bank fields are filled from the form's bank controls under the same rule,
            // with the segments joined as typed.
            if (receivedoc.SellerBankAccount == DocumentBankAccountSettings.Always || receivedoc.SellerBankAccount == DocumentBankAccountSettings.OnTransfer)
            {
                sampleReceivedoc["bban"] = ban1Box.Text + "-" + ban2Box.Text + "-" + ban3Box.Text;
                sampleReceivedoc["biban"] = ibanBox.Text;
                sampleReceivedoc["bbank"] = receivedoc.SellerBank == DocumentBankSettings.Name || receivedoc.SellerBank == DocumentBankSettings.NameAndSWIFT ? bankBox.Text : "";
                sampleReceivedoc["bswift"] = receivedoc.SellerBank == DocumentBankSettings.SWIFT || receivedoc.SellerBank == DocumentBankSettings.NameAndSWIFT ? swiftBox.Text : "";
            }
            sampleReceivedoc["bphone"] = receivedoc.SellerPhone ? phoneBox.Text : "";
            sampleReceivedoc["bfax"] = receivedoc.SellerFax ? faxBox.Text : "";
            sampleReceivedoc["bemail"] = receivedoc.SellerEmail ? mailBox.Text : "";
            sampleReceivedoc["bpermnum"] = receivedoc.SellerPermnum ? permBox.Text : "";
            sampleReceivedoc["btaxnum2"] = receivedoc.SellerTaxnum2 ? taxnum2Box.Text : "";
            // The linked invoice number never takes a prefix; only receivedocnum below uses the
            // receipt-document prefix.
            sampleReceivedoc["invoicenum"] = DateTime.Now.Year.ToString() + "/000000";
            sampleReceivedoc["receivedocnum"] = (receivedoc.Prefix.Length > 0 ? receivedoc.Prefix + "/" : "") + DateTime.Now.Year.ToString() + "/000000";
            // The completion and receive dates both use the current time.
            sampleReceivedoc["completedate"] = DateTime.Now;
            sampleReceivedoc["receivedate"] = DateTime.Now;
            sampleReceivedoc["paymethod"] = 0;
            sampleReceivedoc["storno"] = DBNull.Value;
            sampleReceivedoc["comment"] = "Ezen a mintán ellenőrizheti a nyomtatási beállításokat.";
            sampleReceivedoc["printcount"] = 1;
            sampleReceivedoc["stornoed"] = 0;
            // The footer text comes from the settings object.
            sampleReceivedoc["footinfo"] = receivedoc.Footinfo;
        }

        /// <summary>
        /// Fills a sample price-offer row. The partner and seller blocks follow the invoice sample,
        /// but there are no kata, storno or lock columns, and an offer number, deadline and status
        /// are set instead.
        /// </summary>
        private void makeSamplePriceOffer(DataRow samplePriceoffer, Settings.priceOfferPrintSettings priceoffer)
        {
            samplePriceoffer["id"] = 0;
            samplePriceoffer["userid"] = 1;
            samplePriceoffer["partnerid"] = 0;
            samplePriceoffer["partnername"] = "Példa Partner";
            samplePriceoffer["partnercountry"] = "Magyarország";
            samplePriceoffer["partnerarea"] = "1024";
            samplePriceoffer["partnercity"] = "Budapest";
            samplePriceoffer["partneraddress"] = "Példa u. 2.";
            samplePriceoffer["partnertaxnum"] = "11111111-1-11";
            samplePriceoffer["partnereutaxnum"] = "HU11111111";
            // The partner block is written only for Always or OnTransfer, with the same bank name
            // and SWIFT rules as the other samples.
            if (priceoffer.BuyerBankAccount == DocumentBankAccountSettings.Always || priceoffer.BuyerBankAccount == DocumentBankAccountSettings.OnTransfer)
            {
                samplePriceoffer["partnerban"] = "11111111-11111111-11111111";
                samplePriceoffer["partneriban"] = "HU88-11111111-11111111-11111111";
                samplePriceoffer["partnerbank"] = priceoffer.BuyerBank == DocumentBankSettings.Name || priceoffer.BuyerBank == DocumentBankSettings.NameAndSWIFT ? "Példa Bank" : "";
                samplePriceoffer["partnerswift"] = priceoffer.BuyerBank == DocumentBankSettings.SWIFT || priceoffer.BuyerBank == DocumentBankSettings.NameAndSWIFT ? "PLDBHUHB" : "";
            }
            samplePriceoffer["bname"] = nameBox.Text;
            samplePriceoffer["bcountry"] = countryBox.Text;
            samplePriceoffer["barea"] = areaBox.Text;
            samplePriceoffer["bcity"] = cityBox.Text;
            samplePriceoffer["baddress"] = addressBox.Text;
            samplePriceoffer["btaxnum"] = taxnumBox1.Text + "-" + taxnumBox2.Text + "-" + taxnumBox3.Text;
            samplePriceoffer["beutaxnum"] = eutaxnumBox.Text;
            // The seller bank block is filled from the form's controls under the same gating, with
            // the segments joined as typed.
            if (priceoffer.SellerBankAccount == DocumentBankAccountSettings.Always || priceoffer.SellerBankAccount == DocumentBankAccountSettings.OnTransfer)
            {
                samplePriceoffer["bban"] = ban1Box.Text + "-" + ban2Box.Text + "-" + ban3Box.Text;
                samplePriceoffer["biban"] = ibanBox.Text;
                samplePriceoffer["bbank"] = priceoffer.SellerBank == DocumentBankSettings.Name || priceoffer.SellerBank == DocumentBankSettings.NameAndSWIFT ? bankBox.Text : "";
                samplePriceoffer["bswift"] = priceoffer.SellerBank == DocumentBankSettings.SWIFT || priceoffer.SellerBank == DocumentBankSettings.NameAndSWIFT ? swiftBox.Text : "";
            }
            samplePriceoffer["bphone"] = priceoffer.SellerPhone ? phoneBox.Text : "";
            samplePriceoffer["bfax"] = priceoffer.SellerFax ? faxBox.Text : "";
            samplePriceoffer["bemail"] = priceoffer.SellerEmail ? mailBox.Text : "";
            samplePriceoffer["bpermnum"] = priceoffer.SellerPermnum ? permBox.Text : "";
            samplePriceoffer["btaxnum2"] = priceoffer.SellerTaxnum2 ? taxnum2Box.Text : "";
            // Uses the same numbering pattern as the invoice sample, with the price-offer prefix.
            samplePriceoffer["offernum"] = (priceoffer.Prefix.Length > 0 ? priceoffer.Prefix + "/" : "") + DateTime.Now.Year.ToString() + "/000000";
            // The offer date and deadline are both the current time, so the sample deadline equals
            // the offer date.
            samplePriceoffer["offerdate"] = DateTime.Now;
            samplePriceoffer["deadlinedate"] = DateTime.Now;
            // The payment method is 1 here, while the invoice and receipt samples use 0.
            samplePriceoffer["paymethod"] = 1;
            samplePriceoffer["comment"] = "Ezen a mintán ellenőrizheti a nyomtatási beállításokat.";
            samplePriceoffer["printcount"] = 1;
            samplePriceoffer["footinfo"] = priceoffer.Footinfo;
            // status is set to 0 after the footer text.
            samplePriceoffer["status"] = 0;
        }
    }
}

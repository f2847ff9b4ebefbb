/*
 * Builds in-memory sample documents from the options form's current field values and the selected
 * print settings, then shows them in a modal print preview. Each of the five click handlers
 * follows the same path. It checks that a printer is selected and reads the business, printer and
 * document settings. It creates DataSets whose schema comes from Document, fills one header row
 * through a shared helper plus hard-coded totals, and adds 24 item rows: 12 of each of two sample
 * products. Both sets then go to a printer object wrapped in CustomPrintPreview. The sample rows
 * use fixed buyer values, while the seller values come from the form's text boxes.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Security.Cryptography;
using Szamlazo.PrintEngine;
using Szamlazo.PrintEngine.Documents;
using static Szamlazo.Settings;
using Newtonsoft.Json.Linq;

namespace Szamlazo
{
    public partial class optionsForm : ExtendedForm
    {
        // Helpers
        private void makeSampleProforma(DataRow sampleProforma, proformaPrintSettings proforma)
        {
            // Fills a proforma row the caller has already created with NewRow; it does not add the
            // row to any table, so the caller must still call Rows.Add. The ids are fixed sample
            // values.
            sampleProforma["id"] = 0;
            sampleProforma["userid"] = 1;

            // The buyer fields are constant sample data and do not depend on anything typed into
            // the form.
            sampleProforma["partnerid"] = 0;
            sampleProforma["partnername"] = "Példa Partner";
            sampleProforma["partnercountry"] = "Magyarország";
            sampleProforma["partnerarea"] = "1024";
            sampleProforma["partnercity"] = "Budapest";
            sampleProforma["partneraddress"] = "Példa u. 2.";
            sampleProforma["partnertaxnum"] = "11111111-1-11";
            sampleProforma["partnereutaxnum"] = "HU11111111";
            // The buyer bank fields are written only for Always or OnTransfer. For any other
            // setting, these four columns are not touched and keep whatever value the new row
            // starts with.
            if (proforma.BuyerBankAccount == DocumentBankAccountSettings.Always ||
                proforma.BuyerBankAccount == DocumentBankAccountSettings.OnTransfer)
            {
                sampleProforma["partnerban"] = "11111111-11111111-11111111";
                sampleProforma["partneriban"] = "HU88-11111111-11111111-11111111";
                // The bank name is printed for Name or NameAndSWIFT, and the SWIFT code for SWIFT
                // or NameAndSWIFT. For example, SWIFT alone gives an empty bank name and
                // "PLDBHUHB" as the SWIFT code.
                sampleProforma["partnerbank"] = (proforma.BuyerBank == DocumentBankSettings.Name ||
                    proforma.BuyerBank == DocumentBankSettings.NameAndSWIFT) ? "Példa Bank" : "";
                sampleProforma["partnerswift"] = (proforma.BuyerBank == DocumentBankSettings.SWIFT ||
                    proforma.BuyerBank == DocumentBankSettings.NameAndSWIFT) ? "PLDBHUHB" : "";
            }

            // The seller block is read from the current contents of the form's text boxes, so the
            // sample shows whatever is in the fields at the moment of the click.
            sampleProforma["bname"] = nameBox.Text;
            sampleProforma["bcountry"] = countryBox.Text;
            sampleProforma["barea"] = areaBox.Text;
            sampleProforma["bcity"] = cityBox.Text;
            sampleProforma["baddress"] = addressBox.Text;
            // The three tax number boxes are joined with hyphens, so three empty boxes produce the
            // string "--".
            sampleProforma["btaxnum"] = taxnumBox1.Text + "-" + taxnumBox2.Text + "-" + taxnumBox3.Text;
            sampleProforma["beutaxnum"] = eutaxnumBox.Text;
            // The seller bank account uses the same Always/OnTransfer rule as the buyer block
            // above, but its values come from the form rather than from fixed sample text.
            if (proforma.SellerBankAccount == DocumentBankAccountSettings.Always ||
                proforma.SellerBankAccount == DocumentBankAccountSettings.OnTransfer)
            {
                // The three account-number boxes are joined with hyphens in the same way as the
                // tax number.
                sampleProforma["bban"] = ban1Box.Text + "-" + ban2Box.Text + "-" + ban3Box.Text;
                sampleProforma["biban"] = ibanBox.Text;
                sampleProforma["bbank"] = (proforma.SellerBank == DocumentBankSettings.Name ||
                    proforma.SellerBank == DocumentBankSettings.NameAndSWIFT) ? bankBox.Text : "";
                sampleProforma["bswift"] = (proforma.SellerBank == DocumentBankSettings.SWIFT ||
                    proforma.SellerBank == DocumentBankSettings.NameAndSWIFT) ? swiftBox.Text : "";
            }
            // Each optional seller contact field is set to an empty string when its print flag is
            // off, rather than being left unset, so the column always holds a string.
            sampleProforma["bphone"] = proforma.SellerPhone ? phoneBox.Text : "";
            sampleProforma["bfax"] = proforma.SellerFax ? faxBox.Text : "";
            sampleProforma["bemail"] = proforma.SellerEmail ? mailBox.Text : "";
            sampleProforma["bpermnum"] = proforma.SellerPermnum ? permBox.Text : "";
            sampleProforma["btaxnum2"] = proforma.SellerTaxnum2 ? taxnum2Box.Text : "";

            // The number is built from the optional prefix, the current year and a zero counter. A
            // prefix "P" gives "P/<year>/000000", and an empty prefix gives "<year>/000000" with
            // no leading slash.
            sampleProforma["proformanum"] = (proforma.Prefix.Length > 0 ? proforma.Prefix + "/" : "") + DateTime.Now.Year.ToString() + "/000000";
            // The proforma date and the payment date both use the current moment, so the sample
            // always looks freshly issued.
            sampleProforma["proformadate"] = DateTime.Now;
            sampleProforma["paydate"] = DateTime.Now;
            sampleProforma["paymethod"] = 1;
            sampleProforma["comment"] = "Ezen a mintán ellenőrizheti a nyomtatási beállításokat.";
            sampleProforma["printcount"] = 1;
            // The foot text comes straight from the print settings, so a change to it shows up in
            // the preview.
            sampleProforma["footinfo"] = proforma.Footinfo;
            sampleProforma["status"] = 0;
        }

        /// <summary>
        /// Fills a delivery note row in place, using the same buyer and seller rules as the
        /// proforma helper. It differs only in the numbering, date and storno fields, and like that
        /// helper it leaves adding the row to the caller.
        /// </summary>
        private void makeSampleDeliveryNote(DataRow sampleDeliverynote, deliveryNotePrintSettings deliverynote)
        {
            sampleDeliverynote["id"] = 0;
            sampleDeliverynote["userid"] = 1;

            sampleDeliverynote["partnerid"] = 0;
            sampleDeliverynote["partnername"] = "Példa Partner";
            sampleDeliverynote["partnercountry"] = "Magyarország";
            sampleDeliverynote["partnerarea"] = "1024";
            sampleDeliverynote["partnercity"] = "Budapest";
            sampleDeliverynote["partneraddress"] = "Példa u. 2.";
            sampleDeliverynote["partnertaxnum"] = "11111111-1-11";
            sampleDeliverynote["partnereutaxnum"] = "HU11111111";
            // The buyer bank fields are written only for Always or OnTransfer; with any other
            // setting they are left as the new row holds them.
            if (deliverynote.BuyerBankAccount == DocumentBankAccountSettings.Always ||
                deliverynote.BuyerBankAccount == DocumentBankAccountSettings.OnTransfer)
            {
                sampleDeliverynote["partnerban"] = "11111111-11111111-11111111";
                sampleDeliverynote["partneriban"] = "HU88-11111111-11111111-11111111";
                sampleDeliverynote["partnerbank"] = (deliverynote.BuyerBank == DocumentBankSettings.Name ||
                    deliverynote.BuyerBank == DocumentBankSettings.NameAndSWIFT) ? "Példa Bank" : "";
                sampleDeliverynote["partnerswift"] = (deliverynote.BuyerBank == DocumentBankSettings.SWIFT ||
                    deliverynote.BuyerBank == DocumentBankSettings.NameAndSWIFT) ? "PLDBHUHB" : "";
            }

            sampleDeliverynote["bname"] = nameBox.Text;
            sampleDeliverynote["bcountry"] = countryBox.Text;
            sampleDeliverynote["barea"] = areaBox.Text;
            sampleDeliverynote["bcity"] = cityBox.Text;
            sampleDeliverynote["baddress"] = addressBox.Text;
            sampleDeliverynote["btaxnum"] = taxnumBox1.Text + "-" + taxnumBox2.Text + "-" + taxnumBox3.Text;
            sampleDeliverynote["beutaxnum"] = eutaxnumBox.Text;
            // The seller bank fields follow the same rule as the buyer ones, but take their values
            // from the form's text boxes.
            if (deliverynote.SellerBankAccount == DocumentBankAccountSettings.Always ||
                deliverynote.SellerBankAccount == DocumentBankAccountSettings.OnTransfer)
            {
                sampleDeliverynote["bban"] = ban1Box.Text + "-" + ban2Box.Text + "-" + ban3Box.Text;
                sampleDeliverynote["biban"] = ibanBox.Text;
                sampleDeliverynote["bbank"] = (deliverynote.SellerBank == DocumentBankSettings.Name ||
                    deliverynote.SellerBank == DocumentBankSettings.NameAndSWIFT) ? bankBox.Text : "";
                sampleDeliverynote["bswift"] = (deliverynote.SellerBank == DocumentBankSettings.SWIFT ||
                    deliverynote.SellerBank == DocumentBankSettings.NameAndSWIFT) ? swiftBox.Text : "";
            }
            sampleDeliverynote["bphone"] = deliverynote.SellerPhone ? phoneBox.Text : "";
            sampleDeliverynote["bfax"] = deliverynote.SellerFax ? faxBox.Text : "";
            sampleDeliverynote["bemail"] = deliverynote.SellerEmail ? mailBox.Text : "";
            sampleDeliverynote["bpermnum"] = deliverynote.SellerPermnum ? permBox.Text : "";
            sampleDeliverynote["btaxnum2"] = deliverynote.SellerTaxnum2 ? taxnum2Box.Text : "";

            // The delivery number takes the configured prefix in the same way as the proforma
            // number. The linked invoice number below never gets a prefix, only "<year>/000000".
            sampleDeliverynote["deliverynum"] = (deliverynote.Prefix.Length > 0 ? deliverynote.Prefix + "/" : "") + DateTime.Now.Year.ToString() + "/000000";
            sampleDeliverynote["invoicenum"] = DateTime.Now.Year.ToString() + "/000000";
            sampleDeliverynote["ordernum"] = "";
            sampleDeliverynote["deliverydate"] = DateTime.Now;
            sampleDeliverynote["transportdate"] = DateTime.Now;
            // The storno reference is set explicitly to DBNull, and stornoed is 0, so the sample
            // is never shown as a cancelled document.
            sampleDeliverynote["storno"] = DBNull.Value;
            sampleDeliverynote["comment"] = "Ezen a mintán ellenőrizheti a nyomtatási beállításokat.";
            sampleDeliverynote["printcount"] = 1;
            sampleDeliverynote["stornoed"] = 0;
            // The foot text is taken from the delivery note print settings.
            sampleDeliverynote["footinfo"] = deliverynote.Footinfo;
        }

        // Test invoice print
        private void forintosInvoiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A preview is only built when a printer is selected in the combo box. With no
            // selection, a warning is shown and nothing else runs.
            if (printerBox.SelectedIndex == -1)
            {
                MessageBox.Show(
                    "Nincs beállítva megfelelő nyomtató.", "Nyomtató hiba",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The wait cursor stays on while the sample is built and the preview dialog is open.
            // It is reset only after ShowDialog returns.
            Cursor.Current = Cursors.WaitCursor;

            // The settings are fetched again on every click, so the preview reflects the form's
            // current state rather than a cached copy.
            var business = fetchBusinessSettings();
            var printer = fetchPrinterSettings();
            var invoiceSettings = fetchInvoiceSettings();

            // The table and its columns must be set up before NewRow, because the row's columns
            // come from that schema.
            DataSet sampleInvoice = new DataSet(); Document.SetInvoiceDataSetTableAndColumns(sampleInvoice);
            DataRow rowInvoice = sampleInvoice.Tables["invoices"].NewRow();
            // The shared helper runs first, and the money fields are assigned after it, so the
            // values set here are the ones the row keeps.
            makeSampleInvoice(rowInvoice, invoiceSettings);
            // The header totals match the 24 item rows below. Net price is 12 × 95 + 12 × 1399.125
            // = 17929.5, and tax is 12 × 25.65 + 12 × 377.76375 = 4840.965.
            rowInvoice["price"] = 17929.5;
            rowInvoice["taxvalue"] = 4840.965;
            // The exact gross total is 17929.5 + 4840.965 = 22770.465; this forint sample stores
            // it as the whole number 22770.
            rowInvoice["totalprice"] = 22770.0;
            rowInvoice["currency"] = "HUF";
            rowInvoice["currencyType"] = 0;
            // For the HUF sample the currency value is 1.
            rowInvoice["currencyValue"] = 1;
            sampleInvoice.Tables["invoices"].Rows.Add(rowInvoice);

            DataSet sampleItems = new DataSet(); Document.SetItemsDataSetTableAndColumns(sampleItems);

            // The first loop adds 12 identical rows of the first sample product. Together with the
            // second loop this gives 24 item rows in total.
            for (int a = 0; a < 12; a++)
            {
                DataRow rowItem = sampleItems.Tables["items"].NewRow();
                rowItem["invoiceid"] = 0;
                rowItem["productid"] = 0;
                rowItem["productcode"] = "134ABD98";
                rowItem["productname"] = "Példa Termék #1";
                rowItem["productunit"] = "db";
                // The item values hang together: a price of 100 with a 5% discount gives a net
                // value of 95. At 27% this gives tax of 25.65 and a subtotal of 120.65, while the
                // undiscounted gross price is 127.
                rowItem["productprice"] = 100.0;
                rowItem["producttax"] = 27.0;
                rowItem["producttaxvalue"] = 25.65;
                rowItem["productvalue"] = 95.0;
                rowItem["producttaxprice"] = 127.0;
                rowItem["productsubtotal"] = 120.65;
                rowItem["producttaxname"] = "27%-os ÁFA";
                rowItem["productquantity"] = 1.0;
                rowItem["productdiscount"] = 5.0;
                rowItem["productimportnum"] = "5862";
                // In both branches the first product gets no factory numbers (count 0, empty JSON
                // array). Only the stock type changes with the stock control setting.
                if (Module.StockControl)
                {
                    rowItem["productstocktype"] = 2;
                    rowItem["productfactorynums"] = 0;
                    rowItem["productfactorynum"] = "[]";
                }
                else
                {
                    rowItem["productstocktype"] = 0;
                    rowItem["productfactorynums"] = 0;
                    rowItem["productfactorynum"] = "[]";
                }
                sampleItems.Tables["items"].Rows.Add(rowItem);
            }
            // The second loop adds 12 rows of the second sample product, using the discount values
            // traced below.
            for (int a = 0; a < 12; a++)
            {
                DataRow rowItem = sampleItems.Tables["items"].NewRow();
                rowItem["invoiceid"] = 0;
                rowItem["productid"] = 0;
                rowItem["productcode"] = "156SFG34";
                rowItem["productname"] = "Példa Termék #2";
                rowItem["productunit"] = "méter";
                // A price of 1599 with a 12.5% discount gives a net value of 1399.125. Tax at 27%
                // is 377.76375, so the subtotal is 1776.88875; the undiscounted gross price is
                // 1599 × 1.27 = 2030.73.
                rowItem["productprice"] = 1599.0;
                rowItem["producttax"] = 27.0;
                rowItem["producttaxvalue"] = 377.76375;
                rowItem["productvalue"] = 1399.125;
                rowItem["producttaxprice"] = 2030.73;
                rowItem["productsubtotal"] = 1776.88875;
                rowItem["producttaxname"] = "27%-os ÁFA";
                rowItem["productquantity"] = 1.0;
                rowItem["productdiscount"] = 12.5;
                rowItem["productimportnum"] = "3487";
                // With stock control on, each row of the second product carries exactly one
                // factory number, so the count of 1 matches the length of the JSON array.
                if (Module.StockControl)
                {
                    rowItem["productstocktype"] = 2;
                    rowItem["productfactorynums"] = 1;
                    // The array holds a single string built from the loop index, "abc1" for the
                    // first row through "abc12" for the twelfth, so every row gets a distinct
                    // entry.
                    rowItem["productfactorynum"] = "[\"abc" + (a + 1) + "\"]";
                }
                else
                {
                    rowItem["productstocktype"] = 0;
                    rowItem["productfactorynums"] = 0;
                    rowItem["productfactorynum"] = "[]";
                }
                sampleItems.Tables["items"].Rows.Add(rowItem);
            }

            // The invoice document is wrapped in pDocumentPrinter together with the printer
            // settings, and the result is handed to the preview form.
            var windowsPreviewPrintForm = new CustomPrintPreview(
                new pDocumentPrinter(new invoice(sampleInvoice, sampleItems, business, invoiceSettings, false), printer), false);
            // ShowDialog is modal, so the cursor reset below runs only after the user closes the
            // preview.
            windowsPreviewPrintForm.ShowDialog(this);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Builds the same invoice sample as the forint handler. Only the header's gross total,
        /// currency and currency value differ.
        /// </summary>
        private void devizásInvoiceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (printerBox.SelectedIndex == -1)
            {
                MessageBox.Show(
                    "Nincs beállítva megfelelő nyomtató.", "Nyomtató hiba",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            var business = fetchBusinessSettings();
            var printer = fetchPrinterSettings();
            var invoiceSettings = fetchInvoiceSettings();

            DataSet sampleInvoice = new DataSet(); Document.SetInvoiceDataSetTableAndColumns(sampleInvoice);
            DataRow rowInvoice = sampleInvoice.Tables["invoices"].NewRow();
            makeSampleInvoice(rowInvoice, invoiceSettings);
            rowInvoice["price"] = 17929.5;
            rowInvoice["taxvalue"] = 4840.965;
            // Here the exact sum 22770.465 is stored rounded to two decimals, 22770.47, instead of
            // to a whole number.
            rowInvoice["totalprice"] = 22770.47;
            rowInvoice["currency"] = "USD";
            rowInvoice["currencyType"] = 0;
            // The currency value is set to 220.08 for the USD sample.
            rowInvoice["currencyValue"] = 220.08;
            sampleInvoice.Tables["invoices"].Rows.Add(rowInvoice);

            DataSet sampleItems = new DataSet(); Document.SetItemsDataSetTableAndColumns(sampleItems);

            for (int a = 0; a < 12; a++)
            {
                DataRow rowItem = sampleItems.Tables["items"].NewRow();
                rowItem["invoiceid"] = 0;
                rowItem["productid"] = 0;
                rowItem["productcode"] = "134ABD98";
                rowItem["productname"] = "Példa Termék #1";
                rowItem["productunit"] = "db";
                rowItem["productprice"] = 100.0;
                rowItem["producttax"] = 27.0;
                rowItem["producttaxvalue"] = 25.65;
                rowItem["productvalue"] = 95.0;
                rowItem["producttaxprice"] = 127.0;
                rowItem["productsubtotal"] = 120.65;
                rowItem["producttaxname"] = "27%-os ÁFA";
                rowItem["productquantity"] = 1.0;
                rowItem["productdiscount"] = 5.0;
                rowItem["productimportnum"] = "5862";
                // The first product again gets no factory numbers in either branch; only the stock
                // type depends on the stock control setting.
                if (Module.StockControl)
                {
                    rowItem["productstocktype"] = 2;
                    rowItem["productfactorynums"] = 0;
                    rowItem["productfactorynum"] = "[]";
                }
                else
                {
                    rowItem["productstocktype"] = 0;
                    rowItem["productfactorynums"] = 0;
                    rowItem["productfactorynum"] = "[]";
                }
                sampleItems.Tables["items"].Rows.Add(rowItem);
            }
            for (int a = 0; a < 12; a++)
            {
                DataRow rowItem = sampleItems.Tables["items"].NewRow();
                rowItem["invoiceid"] = 0;
                rowItem["productid"] = 0;
                rowItem["productcode"] = "156SFG34";
                rowItem["productname"] = "Példa Termék #2";
                rowItem["productunit"] = "méter";
                rowItem["productprice"] = 1599.0;
                rowItem["producttax"] = 27.0;
                rowItem["producttaxvalue"] = 377.76375;
                rowItem["productvalue"] = 1399.125;
                rowItem["producttaxprice"] = 2030.73;
                rowItem["productsubtotal"] = 1776.88875;
                rowItem["producttaxname"] = "27%-os ÁFA";
                rowItem["productquantity"] = 1.0;
                rowItem["productdiscount"] = 12.5;
                rowItem["productimportnum"] = "3487";
                // With stock control on, each row of the second product carries one factory
                // number, from "abc1" to "abc12".
                if (Module.StockControl)
                {
                    rowItem["productstocktype"] = 2;
                    rowItem["productfactorynums"] = 1;
                    rowItem["productfactorynum"] = "[\"abc" + (a + 1) + "\"]";
                }
                else
                {
                    rowItem["productstocktype"] = 0;
                    rowItem["productfactorynums"] = 0;
                    rowItem["productfactorynum"] = "[]";
                }
                sampleItems.Tables["items"].Rows.Add(rowItem);
            }

            // The preview is shown through the same invoice and pDocumentPrinter path as the
            // forint sample.
            var windowsPreviewPrintForm = new CustomPrintPreview(
                new pDocumentPrinter(new invoice(sampleInvoice, sampleItems, business, invoiceSettings, false), printer), false);
            windowsPreviewPrintForm.ShowDialog(this);

            Cursor.Current = Cursors.Default;
        }

        // Test receive document print
        private void forintosReceivedocToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (printerBox.SelectedIndex == -1)
            {
                MessageBox.Show(
                    "Nincs beállítva megfelelő nyomtató.", "Nyomtató hiba",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            var business = fetchBusinessSettings();
            var printer = fetchPrinterSettings();
            var receiveDocSettings = fetchReceiveDocSettings();

            // The receivedocs schema has to exist before NewRow is called on its table.
            DataSet sampleReceivedoc = new DataSet(); Document.SetReceivedocDataSetTableAndColumns(sampleReceivedoc);
            DataRow rowReceivedoc = sampleReceivedoc.Tables["receivedocs"].NewRow();
            // The helper fills the row first, and the totals below then set the money fields.
            makeSampleReceiveDoc(rowReceivedoc, receiveDocSettings);
            // The net total is 12 × 100 + 12 × 1599 = 20388, and the tax is 12 × 27 + 12 × 431.73
            // = 5504.76.
            rowReceivedoc["price"] = 20388.0;
            rowReceivedoc["taxvalue"] = 5504.76;
            // The exact sum is 25892.76; the forint sample stores it as the whole number 25893.
            rowReceivedoc["totalprice"] = 25893.0;
            rowReceivedoc["currency"] = "HUF";
            rowReceivedoc["currencyType"] = 0;
            rowReceivedoc["currencyValue"] = 1;
            sampleReceivedoc.Tables["receivedocs"].Rows.Add(rowReceivedoc);

            DataSet sampleReceiveItems = new DataSet(); Document.SetReceiveItemsDataSetTableAndColumns(sampleReceiveItems);

            for (int a = 0; a < 12; a++)
            {
                DataRow rowReceiveItem = sampleReceiveItems.Tables["receiveitems"].NewRow();
                rowReceiveItem["receivedocid"] = 0;
                rowReceiveItem["productid"] = 0;
                rowReceiveItem["productcode"] = "134ABD98";
                rowReceiveItem["productname"] = "Példa Termék #1";
                rowReceiveItem["productunit"] = "db";
                // With no discount, tax is 27% of 100, which is 27, and the subtotal equals the
                // gross price of 127.
                rowReceiveItem["productprice"] = 100.0;
                rowReceiveItem["producttax"] = 27.0;
                rowReceiveItem["producttaxvalue"] = 27.0;
                rowReceiveItem["productvalue"] = 100.0;
                rowReceiveItem["producttaxprice"] = 127.0;
                rowReceiveItem["productsubtotal"] = 127.0;
                rowReceiveItem["producttaxname"] = "27%-os ÁFA";
                rowReceiveItem["productquantity"] = 1.0;
                rowReceiveItem["productimportnum"] = "5862";
                // Here the stock type and factory numbers are set without checking
                // Module.StockControl. Unlike in the invoice samples, it is the first product that
                // carries the "abc" numbers.
                rowReceiveItem["productstocktype"] = 2;
                rowReceiveItem["productfactorynums"] = 1;
                rowReceiveItem["productfactorynum"] = "[\"abc" + (a + 1) + "\"]";
                sampleReceiveItems.Tables["receiveitems"].Rows.Add(rowReceiveItem);
            }
            for (int a = 0; a < 12; a++)
            {
                DataRow rowReceiveItem = sampleReceiveItems.Tables["receiveitems"].NewRow();
                rowReceiveItem["receivedocid"] = 0;
                rowReceiveItem["productid"] = 0;
                rowReceiveItem["productcode"] = "156SFG34";
                rowReceiveItem["productname"] = "Példa Termék #2";
                rowReceiveItem["productunit"] = "m";
                rowReceiveItem["productprice"] = 1599.0;
                rowReceiveItem["producttax"] = 27.0;
                // Tax is 27% of 1599, which is 431.73, so the subtotal equals the gross price of
                // 2030.73.
                rowReceiveItem["producttaxvalue"] = 431.73;
                rowReceiveItem["productvalue"] = 1599.0;
                rowReceiveItem["producttaxprice"] = 2030.73;
                rowReceiveItem["productsubtotal"] = 2030.73;
                rowReceiveItem["producttaxname"] = "27%-os ÁFA";
                rowReceiveItem["productquantity"] = 1.0;
                rowReceiveItem["productimportnum"] = "3487";
                rowReceiveItem["productstocktype"] = 2;
                // The second product carries no factory numbers: the count is 0 and the JSON array
                // is empty.
                rowReceiveItem["productfactorynums"] = 0;
                rowReceiveItem["productfactorynum"] = "[]";
                sampleReceiveItems.Tables["receiveitems"].Rows.Add(rowReceiveItem);
            }

            // oldReceivedocPrinter takes both DataSets, the business settings, the printer
            // settings and the document settings directly, with no pDocumentPrinter wrapper.
            var windowsPreviewPrintForm = new CustomPrintPreview(new oldReceivedocPrinter(
                sampleReceivedoc,
                sampleReceiveItems,
                business,
                printer,
                receiveDocSettings),
                false);
            windowsPreviewPrintForm.ShowDialog(this);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Builds the same receive document sample in USD; only the header's gross total, currency
        /// and currency value differ.
        /// </summary>
        private void devizásReceivedocToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (printerBox.SelectedIndex == -1)
            {
                MessageBox.Show(
                    "Nincs beállítva megfelelő nyomtató.", "Nyomtató hiba",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            var business = fetchBusinessSettings();
            var printer = fetchPrinterSettings();
            var receiveDocSettings = fetchReceiveDocSettings();

            DataSet sampleReceivedoc = new DataSet(); Document.SetReceivedocDataSetTableAndColumns(sampleReceivedoc);
            DataRow rowReceivedoc = sampleReceivedoc.Tables["receivedocs"].NewRow();
            makeSampleReceiveDoc(rowReceivedoc, receiveDocSettings);
            rowReceivedoc["price"] = 20388.0;
            rowReceivedoc["taxvalue"] = 5504.76;
            // The gross total is stored as the exact sum 20388 + 5504.76 = 25892.76, without the
            // whole-number rounding used in the forint sample.
            rowReceivedoc["totalprice"] = 25892.76;
            rowReceivedoc["currency"] = "USD";
            rowReceivedoc["currencyType"] = 0;
            // The currency value is 220.08, the same as in the USD invoice sample.
            rowReceivedoc["currencyValue"] = 220.08;
            sampleReceivedoc.Tables["receivedocs"].Rows.Add(rowReceivedoc);

            DataSet sampleReceiveItems = new DataSet(); Document.SetReceiveItemsDataSetTableAndColumns(sampleReceiveItems);

            for (int a = 0; a < 12; a++)
            {
                DataRow rowReceiveItem = sampleReceiveItems.Tables["receiveitems"].NewRow();
                rowReceiveItem["receivedocid"] = 0;
                rowReceiveItem["productid"] = 0;
                rowReceiveItem["productcode"] = "134ABD98";
                rowReceiveItem["productname"] = "Példa Termék #1";
                rowReceiveItem["productunit"] = "db";
                rowReceiveItem["productprice"] = 100.0;
                rowReceiveItem["producttax"] = 27.0;
                rowReceiveItem["producttaxvalue"] = 27.0;
                rowReceiveItem["productvalue"] = 100.0;
                rowReceiveItem["producttaxprice"] = 127.0;
                rowReceiveItem["productsubtotal"] = 127.0;
                rowReceiveItem["producttaxname"] = "27%-os ÁFA";
                rowReceiveItem["productquantity"] = 1.0;
                rowReceiveItem["productimportnum"] = "5862";
                // As in the forint version, the stock fields are set without checking the stock
                // control setting, and only the first product carries factory numbers.
                rowReceiveItem["productstocktype"] = 2;
                rowReceiveItem["productfactorynums"] = 1;
                rowReceiveItem["productfactorynum"] = "[\"abc" + (a + 1) + "\"]";
                sampleReceiveItems.Tables["receiveitems"].Rows.Add(rowReceiveItem);
            }
            for (int a = 0; a < 12; a++)
            {
                DataRow rowReceiveItem = sampleReceiveItems.Tables["receiveitems"].NewRow();
                rowReceiveItem["receivedocid"] = 0;
                rowReceiveItem["productid"] = 0;
                rowReceiveItem["productcode"] = "156SFG34";
                rowReceiveItem["productname"] = "Példa Termék #2";
                rowReceiveItem["productunit"] = "m";
                rowReceiveItem["productprice"] = 1599.0;
                rowReceiveItem["producttax"] = 27.0;
                rowReceiveItem["producttaxvalue"] = 431.73;
                rowReceiveItem["productvalue"] = 1599.0;
                rowReceiveItem["producttaxprice"] = 2030.73;
                rowReceiveItem["productsubtotal"] = 2030.73;
                rowReceiveItem["producttaxname"] = "27%-os ÁFA";
                rowReceiveItem["productquantity"] = 1.0;
                rowReceiveItem["productimportnum"] = "3487";
                rowReceiveItem["productstocktype"] = 2;
                rowReceiveItem["productfactorynums"] = 0;
                rowReceiveItem["productfactorynum"] = "[]";
                sampleReceiveItems.Tables["receiveitems"].Rows.Add(rowReceiveItem);
            }

            // The preview goes through oldReceivedocPrinter in the same way as the forint receive
            // document.
            var windowsPreviewPrintForm = new CustomPrintPreview(new oldReceivedocPrinter(
                sampleReceivedoc,
                sampleReceiveItems,
                business,
                printer,
                receiveDocSettings),
                false);
            windowsPreviewPrintForm.ShowDialog(this);

            Cursor.Current = Cursors.Default;
        }

        // Test price offer print
        private void forintosPriceofferToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Builds a price offer sample with the same header totals and item values as the
            // forint invoice. The DataSets are named for invoices but hold the priceoffers and
            // offeritems tables.
            if (printerBox.SelectedIndex == -1)
            {
                MessageBox.Show(
                    "Nincs beállítva megfelelő nyomtató.", "Nyomtató hiba",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            var business = fetchBusinessSettings();
            var printer = fetchPrinterSettings();
            var priceOfferSettings = fetchPriceOfferSettings();

            // The priceoffers schema must exist before NewRow is called on that table.
            DataSet sampleInvoice = new DataSet(); Document.SetPriceofferDataSetTableAndColumns(sampleInvoice);
            DataRow rowInvoice = sampleInvoice.Tables["priceoffers"].NewRow();
            // The helper fills the row first; the forint totals below then override the money
            // fields.
            makeSamplePriceOffer(rowInvoice, priceOfferSettings);
            // The net total 17929.5 and tax 4840.965 match the 24 discounted offer items, traced
            // in the same way as in the invoice sample.
            rowInvoice["price"] = 17929.5;
            rowInvoice["taxvalue"] = 4840.965;
            rowInvoice["totalprice"] = 22770.0;
            rowInvoice["currency"] = "HUF";
            rowInvoice["currencyType"] = 0;
            rowInvoice["currencyValue"] = 1;
            sampleInvoice.Tables["priceoffers"].Rows.Add(rowInvoice);

            DataSet sampleItems = new DataSet(); Document.SetOfferItemsDataSetTableAndColumns(sampleItems);

            // The first loop adds 12 offer rows of the first product. They link through offerid,
            // and the values match the first invoice product.
            for (int a = 0; a < 12; a++)
            {
                DataRow rowItem = sampleItems.Tables["offeritems"].NewRow();
                rowItem["offerid"] = 0;
                rowItem["productid"] = 0;
                rowItem["productcode"] = "134ABD98";
                rowItem["productname"] = "Példa Termék #1";
                rowItem["productunit"] = "db";
                rowItem["productprice"] = 100.0;
                rowItem["producttax"] = 27.0;
                rowItem["producttaxvalue"] = 25.65;
                rowItem["productvalue"] = 95.0;
                rowItem["producttaxprice"] = 127.0;
                rowItem["productsubtotal"] = 120.65;
                rowItem["producttaxname"] = "27%-os ÁFA";
                rowItem["productquantity"] = 1.0;
                rowItem["productdiscount"] = 5.0;
                rowItem["productimportnum"] = "5862";
                // Offer items always get stock type 0 and no factory numbers, regardless of
                // Module.StockControl.
                rowItem["productstocktype"] = 0;
                rowItem["productfactorynums"] = 0;
                rowItem["productfactorynum"] = "[]";
                sampleItems.Tables["offeritems"].Rows.Add(rowItem);
            }
            for (int a = 0; a < 12; a++)
            {
                DataRow rowItem = sampleItems.Tables["offeritems"].NewRow();
                rowItem["offerid"] = 0;
                rowItem["productid"] = 0;
                rowItem["productcode"] = "156SFG34";
                rowItem["productname"] = "Példa Termék #2";
                rowItem["productunit"] = "méter";
                // The second offer product uses the same discounted values as the second invoice
                // product: 1599 less 12.5% is 1399.125 net.
                rowItem["productprice"] = 1599.0;
                rowItem["producttax"] = 27.0;
                rowItem["producttaxvalue"] = 377.76375;
                rowItem["productvalue"] = 1399.125;
                rowItem["producttaxprice"] = 2030.73;
                rowItem["productsubtotal"] = 1776.88875;
                rowItem["producttaxname"] = "27%-os ÁFA";
                rowItem["productquantity"] = 1.0;
                rowItem["productdiscount"] = 12.5;
                rowItem["productimportnum"] = "3487";
                // Like the first product, the second offer product always gets stock type 0 and an
                // empty factory number array.
                rowItem["productstocktype"] = 0;
                rowItem["productfactorynums"] = 0;
                rowItem["productfactorynum"] = "[]";
                sampleItems.Tables["offeritems"].Rows.Add(rowItem);
            }

            // The offer is shown through oldOfferPrinter, which receives the DataSets, business,
            // printer and offer settings directly.
            var windowsPreviewPrintForm = new CustomPrintPreview(new oldOfferPrinter(
                sampleInvoice,
                sampleItems,
                business,
                printer,
                priceOfferSettings),
                false);
            // The dialog is modal, so the default cursor is restored only after the preview is
            // closed.
            windowsPreviewPrintForm.ShowDialog(this);

            Cursor.Current = Cursors.Default;
        }
    }
}

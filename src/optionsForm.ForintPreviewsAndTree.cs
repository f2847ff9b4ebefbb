/*
 * Builds sample documents and shows them in print preview so printing settings can be checked, and
 * also handles a few other controls on the options form. Each preview handler follows the same
 * path: it stops if no printer is selected in printerBox, then reads the business, printer and
 * document settings. It fills one header row through the form's makeSample* helper and overwrites
 * that row's totals and currency. It adds 24 item rows, 12 of each of two sample products, whose
 * amounts add up to those totals. Finally it passes both DataSets and the settings to an
 * old*Printer PrintDocument and shows it in a modal CustomPrintPreview. The handlers share nothing
 * but the printer selection and the wait cursor.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using AutoUpdaterDotNET;
using Szamlazo.PrintEngine;
using PdfSharp.Pdf;
using ExcelLibrary;
using Settings = Szamlazo.Settings;
using Szamlazo.SharedControls;
using MySql.Data.MySqlClient;
using System.Media;
using System.Net.Mail;
using Ionic.Zip;
using Newtonsoft.Json;
using System.Linq;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using PdfSharp.Drawing;
using System.Security.Cryptography;

namespace Szamlazo
{
    public partial class optionsForm : ExtendedForm
    {
        /// <summary>
        /// Previews a foreign-currency (USD) price offer built only from in-memory sample data, so
        /// nothing is read from or written to the database.
        /// </summary>
        private void devizásPriceofferToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            // Without a selected printer the printer settings would not describe a real device, so
            // the preview is refused and the method returns before changing the cursor.
            if (this.printerBox.SelectedIndex == -1)
            {
                MessageBox.Show("Nincs beállítva megfelelő nyomtató.", "Nyomtató hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The wait cursor stays on while the sample data is built and the preview dialog runs;
            // it is reset only after ShowDialog returns.
            Cursor.Current = Cursors.WaitCursor;
            // The settings are read fresh on each click, so the preview reflects what is currently
            // set in the form.
            Settings.businessSettings businessSettings = fetchBusinessSettings();
            Settings.printerSettings printerSettings = fetchPrinterSettings();
            Settings.priceOfferPrintSettings priceOfferSettings = fetchPriceOfferSettings();
            DataSet dataSet = new DataSet();
            // The schema helper creates the "priceoffers" table and its columns; NewRow below
            // depends on that table existing under exactly this name.
            Document.SetPriceofferDataSetTableAndColumns(dataSet);
            DataRow priceofferData = dataSet.Tables["priceoffers"].NewRow();
            // Fills the descriptive header fields; the monetary and currency fields set after this
            // call override whatever the helper wrote to them.
            this.makeSamplePriceOffer(priceofferData, priceOfferSettings);
            // Net total of all items: 12 × 95 + 12 × 1399.125 = 1140 + 16789.5 = 17929.5, matching
            // the item rows below.
            priceofferData["price"] = 17929.50;
            // Tax total: 12 × 25.65 + 12 × 377.76375 = 307.8 + 4533.165 = 4840.965.
            priceofferData["taxvalue"] = 4840.965;
            // Gross total 17929.5 + 4840.965 = 22770.465, written here rounded to two decimals as
            // 22770.47 for the USD document.
            priceofferData["totalprice"] = 22770.47;
            priceofferData["currency"] = "USD";
            // The currency type is cast to int because the DataTable column stores the enum's
            // numeric value.
            priceofferData["currencyType"] = (int)Document.currencyType.FORGALMI;
            // Unlike the forint previews, which store 1, the USD previews store a currencyValue of
            // 220.08.
            priceofferData["currencyValue"] = 220.08;
            dataSet.Tables["priceoffers"].Rows.Add(priceofferData);

            // Items go in a separate DataSet because the printer takes the header and item
            // DataSets as two distinct arguments.
            DataSet itemsData = new DataSet();
            Document.SetOfferItemsDataSetTableAndColumns(itemsData);
            // Twelve identical rows per product make the item list long enough to test how the
            // layout handles many lines.
            for (int i = 0; i < 12; i++)
            {
                DataRow row = itemsData.Tables["offeritems"].NewRow();
                row["offerid"] = 0;
                row["productid"] = 0;
                row["productcode"] = "134ABD98";
                row["productname"] = "Példa Termék #1";
                row["productunit"] = "db";
                row["productprice"] = 100.0;
                row["producttax"] = 27.0;
                // Tax on the discounted net value: 100 × (1 − 0.05) × 0.27 = 95 × 0.27 = 25.65.
                // The divisor 100.0 is a double, so 5 / 100.0 gives 0.05 and not an integer
                // result.
                row["producttaxvalue"] = (100.0 * (1.0 - 5 / 100.0)) * (27.0 / 100.0);
                row["productvalue"] = 100.0 * (1.0 - 5 / 100.0);
                // Gross unit price is computed from the undiscounted price: 100 × 1.27 = 127.
                row["producttaxprice"] = 100.0 * (1 + 27.0 / 100.0);
                // Line subtotal is tax plus discounted net: 25.65 + 95 = 120.65.
                row["productsubtotal"] = (100.0 * (1.0 - 5 / 100.0)) * (27.0 / 100.0) + 100.0 * (1.0 - 5 / 100.0);
                row["producttaxname"] = "27%-os ÁFA";

                row["productquantity"] = 1.0;
                row["productdiscount"] = 5.0;
                row["productimportnum"] = "5862";
                row["productstocktype"] = (int)ProductManager.StockMode.NONE;
                row["productfactorynums"] = 0;
                // An empty JSON array goes with a count of 0 in productfactorynums, so the two
                // fields agree.
                row["productfactorynum"] = "[]";
                itemsData.Tables["offeritems"].Rows.Add(row);
            }
            // The second product has a 12.5% discount: net 1599 × 0.875 = 1399.125, tax 1399.125 ×
            // 0.27 = 377.76375, gross unit price 1599 × 1.27 = 2030.73, subtotal 1776.88875.
            for (int i = 0; i < 12; i++)
            {
                DataRow row = itemsData.Tables["offeritems"].NewRow();
                row["offerid"] = 0;
                row["productid"] = 0;
                row["productcode"] = "156SFG34";
                row["productname"] = "Példa Termék #2";
                row["productunit"] = "méter";
                row["productprice"] = 1599.00;
                row["producttax"] = 27.0;
                row["producttaxvalue"] = (1599.0 * (1.0 - 12.5 / 100.0)) * (27.0 / 100.0);
                row["productvalue"] = 1599.0 * (1.0 - 12.5 / 100.0);
                row["producttaxprice"] = 1599.0 * (1 + 27.0 / 100.0);
                row["productsubtotal"] = (1599.0 * (1.0 - 12.5 / 100.0)) * (27.0 / 100.0) + 1599.0 * (1.0 - 12.5 / 100.0);
                row["producttaxname"] = "27%-os ÁFA";

                row["productquantity"] = 1.0;
                row["productdiscount"] = 12.5;
                row["productimportnum"] = "3487";
                row["productstocktype"] = (int)ProductManager.StockMode.NONE;
                row["productfactorynums"] = 0;
                row["productfactorynum"] = "[]";
                itemsData.Tables["offeritems"].Rows.Add(row);
            }
            // The header DataSet, the item DataSet and the three settings objects must be passed
            // in this order.
            System.Drawing.Printing.PrintDocument priceoffer = new Szamlazo.PrintEngine.oldOfferPrinter(dataSet, itemsData, businessSettings, printerSettings, priceOfferSettings);
            CustomPrintPreview printPreview = new CustomPrintPreview(priceoffer, false);
            // ShowDialog blocks until the preview closes, so the cursor reset below runs only
            // afterwards.
            printPreview.ShowDialog(this);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Previews a forint (HUF) proforma using the same sample items and totals as the price
        /// offer preview, but with the proforma schema and the proforma printer.
        /// </summary>
        private void proformaForintos_Click(object sender, EventArgs e)
        {
            if (this.printerBox.SelectedIndex == -1)
            {
                MessageBox.Show("Nincs beállítva megfelelő nyomtató.", "Nyomtató hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            Settings.businessSettings businessSettings = fetchBusinessSettings();
            Settings.printerSettings printerSettings = fetchPrinterSettings();
            Settings.proformaPrintSettings proformaSettings = fetchProformaSettings();
            DataSet dataSet = new DataSet();
            Document.SetProFormaDataSetTableAndColumns(dataSet);
            // NewRow only needs the "proformas" table created by the schema call above; the row
            // becomes part of the table only when Rows.Add is called.
            DataRow proformaData = dataSet.Tables["proformas"].NewRow();
            this.makeSampleProforma(proformaData, proformaSettings);
            proformaData["price"] = 17929.50;
            proformaData["taxvalue"] = 4840.965;
            // The same gross total of 22770.465 is written as 22770.00, a whole-forint amount,
            // because this document is in HUF.
            proformaData["totalprice"] = 22770.00;
            proformaData["currency"] = "HUF";
            proformaData["currencyType"] = (int)Document.currencyType.FORGALMI;
            // A currencyValue of 1 goes with HUF here, versus 220.08 for the USD previews.
            proformaData["currencyValue"] = 1;
            dataSet.Tables["proformas"].Rows.Add(proformaData);

            DataSet itemsData = new DataSet();
            // The item table is named "proformaitems" and links to its header through
            // "proformaid"; both names must match what the schema helper creates.
            Document.SetProFormaItemsDataSetTableAndColumns(itemsData);
            for (int i = 0; i < 12; i++)
            {
                DataRow row = itemsData.Tables["proformaitems"].NewRow();
                row["proformaid"] = 0;
                row["productid"] = 0;
                row["productcode"] = "134ABD98";
                row["productname"] = "Példa Termék #1";
                row["productunit"] = "db";
                row["productprice"] = 100.0;
                row["producttax"] = 27.0;
                row["producttaxvalue"] = (100.0 * (1.0 - 5 / 100.0)) * (27.0 / 100.0);
                row["productvalue"] = 100.0 * (1.0 - 5 / 100.0);
                row["producttaxprice"] = 100.0 * (1 + 27.0 / 100.0);
                row["productsubtotal"] = (100.0 * (1.0 - 5 / 100.0)) * (27.0 / 100.0) + 100.0 * (1.0 - 5 / 100.0);
                row["producttaxname"] = "27%-os ÁFA";

                row["productquantity"] = 1.0;
                row["productdiscount"] = 5.0;
                row["productimportnum"] = "5862";
                row["productstocktype"] = (int)ProductManager.StockMode.NONE;
                row["productfactorynums"] = 0;
                row["productfactorynum"] = "[]";
                itemsData.Tables["proformaitems"].Rows.Add(row);
            }
            for (int i = 0; i < 12; i++)
            {
                DataRow row = itemsData.Tables["proformaitems"].NewRow();
                row["proformaid"] = 0;
                row["productid"] = 0;
                row["productcode"] = "156SFG34";
                row["productname"] = "Példa Termék #2";
                row["productunit"] = "méter";
                row["productprice"] = 1599.00;
                row["producttax"] = 27.0;
                row["producttaxvalue"] = (1599.0 * (1.0 - 12.5 / 100.0)) * (27.0 / 100.0);
                row["productvalue"] = 1599.0 * (1.0 - 12.5 / 100.0);
                row["producttaxprice"] = 1599.0 * (1 + 27.0 / 100.0);
                row["productsubtotal"] = (1599.0 * (1.0 - 12.5 / 100.0)) * (27.0 / 100.0) + 1599.0 * (1.0 - 12.5 / 100.0);
                row["producttaxname"] = "27%-os ÁFA";

                row["productquantity"] = 1.0;
                row["productdiscount"] = 12.5;
                row["productimportnum"] = "3487";
                row["productstocktype"] = (int)ProductManager.StockMode.NONE;
                row["productfactorynums"] = 0;
                row["productfactorynum"] = "[]";
                itemsData.Tables["proformaitems"].Rows.Add(row);
            }
            // The item rows carry the same precomputed amounts as in the other previews; the
            // header totals are set separately above, not summed from the rows here.
            System.Drawing.Printing.PrintDocument proforma = new Szamlazo.PrintEngine.oldProformaPrinter(dataSet, itemsData, businessSettings, printerSettings, proformaSettings);
            CustomPrintPreview printPreview = new CustomPrintPreview(proforma, false);
            printPreview.ShowDialog(this);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Proforma preview in USD; it differs from the forint proforma only in totalprice,
        /// currency and currencyValue.
        /// </summary>
        private void proformaDevizás_Click(object sender, EventArgs e)
        {
            if (this.printerBox.SelectedIndex == -1)
            {
                MessageBox.Show("Nincs beállítva megfelelő nyomtató.", "Nyomtató hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            Settings.businessSettings businessSettings = fetchBusinessSettings();
            Settings.printerSettings printerSettings = fetchPrinterSettings();
            Settings.proformaPrintSettings proformaSettings = fetchProformaSettings();
            DataSet dataSet = new DataSet();
            Document.SetProFormaDataSetTableAndColumns(dataSet);
            DataRow proformaData = dataSet.Tables["proformas"].NewRow();
            this.makeSampleProforma(proformaData, proformaSettings);
            proformaData["price"] = 17929.50;
            proformaData["taxvalue"] = 4840.965;
            // Two-decimal rounding of 22770.465, the same figure the USD price offer uses.
            proformaData["totalprice"] = 22770.47;
            proformaData["currency"] = "USD";
            proformaData["currencyType"] = (int)Document.currencyType.FORGALMI;
            proformaData["currencyValue"] = 220.08;
            dataSet.Tables["proformas"].Rows.Add(proformaData);

            DataSet itemsData = new DataSet();
            Document.SetProFormaItemsDataSetTableAndColumns(itemsData);
            for (int i = 0; i < 12; i++)
            {
                DataRow row = itemsData.Tables["proformaitems"].NewRow();
                row["proformaid"] = 0;
                row["productid"] = 0;
                row["productcode"] = "134ABD98";
                row["productname"] = "Példa Termék #1";
                row["productunit"] = "db";
                row["productprice"] = 100.0;
                row["producttax"] = 27.0;
                row["producttaxvalue"] = (100.0 * (1.0 - 5 / 100.0)) * (27.0 / 100.0);
                row["productvalue"] = 100.0 * (1.0 - 5 / 100.0);
                row["producttaxprice"] = 100.0 * (1 + 27.0 / 100.0);
                row["productsubtotal"] = (100.0 * (1.0 - 5 / 100.0)) * (27.0 / 100.0) + 100.0 * (1.0 - 5 / 100.0);
                row["producttaxname"] = "27%-os ÁFA";

                row["productquantity"] = 1.0;
                row["productdiscount"] = 5.0;
                row["productimportnum"] = "5862";
                row["productstocktype"] = (int)ProductManager.StockMode.NONE;
                row["productfactorynums"] = 0;
                row["productfactorynum"] = "[]";
                itemsData.Tables["proformaitems"].Rows.Add(row);
            }
            for (int i = 0; i < 12; i++)
            {
                DataRow row = itemsData.Tables["proformaitems"].NewRow();
                row["proformaid"] = 0;
                row["productid"] = 0;
                row["productcode"] = "156SFG34";
                row["productname"] = "Példa Termék #2";
                row["productunit"] = "méter";
                row["productprice"] = 1599.00;
                row["producttax"] = 27.0;
                row["producttaxvalue"] = (1599.0 * (1.0 - 12.5 / 100.0)) * (27.0 / 100.0);
                row["productvalue"] = 1599.0 * (1.0 - 12.5 / 100.0);
                row["producttaxprice"] = 1599.0 * (1 + 27.0 / 100.0);
                row["productsubtotal"] = (1599.0 * (1.0 - 12.5 / 100.0)) * (27.0 / 100.0) + 1599.0 * (1.0 - 12.5 / 100.0);
                row["producttaxname"] = "27%-os ÁFA";

                row["productquantity"] = 1.0;
                row["productdiscount"] = 12.5;
                row["productimportnum"] = "3487";
                row["productstocktype"] = (int)ProductManager.StockMode.NONE;
                row["productfactorynums"] = 0;
                row["productfactorynum"] = "[]";
                itemsData.Tables["proformaitems"].Rows.Add(row);
            }
            System.Drawing.Printing.PrintDocument proforma = new Szamlazo.PrintEngine.oldProformaPrinter(dataSet, itemsData, businessSettings, printerSettings, proformaSettings);
            CustomPrintPreview printPreview = new CustomPrintPreview(proforma, false);
            printPreview.ShowDialog(this);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Forint delivery note preview; unlike the offers and proformas, its item rows depend on
        /// whether the StockControl module is on.
        /// </summary>
        private void forintosDeliverynoteToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (this.printerBox.SelectedIndex == -1)
            {
                MessageBox.Show("Nincs beállítva megfelelő nyomtató.", "Nyomtató hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            Settings.businessSettings businessSettings = fetchBusinessSettings();
            Settings.printerSettings printerSettings = fetchPrinterSettings();
            // The delivery note settings object is passed both to the sample header builder and to
            // the printer.
            Settings.deliveryNotePrintSettings deliveryNoteSettings = fetchDeliveryNoteSettings();
            DataSet dataSet = new DataSet();
            Document.SetDeliverynoteDataSetTableAndColumns(dataSet);
            DataRow deliverynoteData = dataSet.Tables["deliverynotes"].NewRow();
            this.makeSampleDeliveryNote(deliverynoteData, deliveryNoteSettings);
            deliverynoteData["price"] = 17929.50;
            deliverynoteData["taxvalue"] = 4840.965;
            deliverynoteData["totalprice"] = 22770.00;
            deliverynoteData["currency"] = "HUF";
            deliverynoteData["currencyType"] = (int)Document.currencyType.FORGALMI;
            deliverynoteData["currencyValue"] = 1;
            dataSet.Tables["deliverynotes"].Rows.Add(deliverynoteData);

            DataSet itemsData = new DataSet();
            Document.SetDeliveryItemsDataSetTableAndColumns(itemsData);
            for (int i = 0; i < 12; i++)
            {
                DataRow row = itemsData.Tables["deliveryitems"].NewRow();
                row["deliveryid"] = 0;
                row["productid"] = 0;
                row["productcode"] = "134ABD98";
                row["productname"] = "Példa Termék #1";
                row["productunit"] = "db";
                row["productprice"] = 100.0;
                row["producttax"] = 27.0;
                row["producttaxvalue"] = (100.0 * (1.0 - 5 / 100.0)) * (27.0 / 100.0);
                row["productvalue"] = 100.0 * (1.0 - 5 / 100.0);
                row["producttaxprice"] = 100.0 * (1 + 27.0 / 100.0);
                row["productsubtotal"] = (100.0 * (1.0 - 5 / 100.0)) * (27.0 / 100.0) + 100.0 * (1.0 - 5 / 100.0);
                row["producttaxname"] = "27%-os ÁFA";

                row["productquantity"] = 1.0;
                row["productdiscount"] = 5.00;
                row["productimportnum"] = "5862";
                // With stock control on, items are marked as LEAVING stock. The first product
                // still has no factory numbers, so both branches store a count of 0 and "[]".
                if(Szamlazo.Settings.Module.StockControl)
                {
                    row["productstocktype"] = (int)ProductManager.StockMode.LEAVING;
                    row["productfactorynums"] = 0;
                    row["productfactorynum"] = "[]";
                }
                else
                {
                    row["productstocktype"] = (int)ProductManager.StockMode.NONE;
                    row["productfactorynums"] = 0;
                    row["productfactorynum"] = "[]";
                }
                itemsData.Tables["deliveryitems"].Rows.Add(row);
            }
            for (int i = 0; i < 12; i++)
            {
                DataRow row = itemsData.Tables["deliveryitems"].NewRow();
                row["deliveryid"] = 0;
                row["productid"] = 0;
                row["productcode"] = "156SFG34";
                row["productname"] = "Példa Termék #2";
                row["productunit"] = "méter";
                row["productprice"] = 1599.00;
                row["producttax"] = 27.0;
                row["producttaxvalue"] = (1599.0 * (1.0 - 12.5 / 100.0)) * (27.0 / 100.0);
                row["productvalue"] = 1599.0 * (1.0 - 12.5 / 100.0);
                row["producttaxprice"] = 1599.0 * (1 + 27.0 / 100.0);
                row["productsubtotal"] = (1599.0 * (1.0 - 12.5 / 100.0)) * (27.0 / 100.0) + 1599.0 * (1.0 - 12.5 / 100.0);
                row["producttaxname"] = "27%-os ÁFA";

                row["productquantity"] = 1.0;
                row["productdiscount"] = 12.5;
                row["productimportnum"] = "3487";
                // When stock control is on, each row of the second product gets exactly one
                // factory number, so the printer has numbered items to lay out.
                if (Szamlazo.Settings.Module.StockControl)
                {
                    row["productstocktype"] = (int)ProductManager.StockMode.LEAVING;
                    row["productfactorynums"] = 1;
                    // Builds a one-element JSON array whose value depends on the loop index: for i
                    // = 0 it is ["abc1"] and for i = 11 it is ["abc12"]. Its length matches
                    // productfactorynums = 1.
                    row["productfactorynum"] = "[\"abc" + (i + 1) + "\"]";
                }
                else
                {
                    row["productstocktype"] = (int)ProductManager.StockMode.NONE;
                    row["productfactorynums"] = 0;
                    row["productfactorynum"] = "[]";
                }
                itemsData.Tables["deliveryitems"].Rows.Add(row);
            }
            // The delivery note printer receives the same argument order as the offer and proforma
            // printers.
            System.Drawing.Printing.PrintDocument deliverynote = new Szamlazo.PrintEngine.oldDeliverynotePrinter(dataSet, itemsData, businessSettings, printerSettings, deliveryNoteSettings);
            CustomPrintPreview printPreview = new CustomPrintPreview(deliverynote, false);
            printPreview.ShowDialog(this);
            Cursor.Current = Cursors.Default;

        }

        /// <summary>
        /// USD delivery note preview with the same stock-dependent item rows as the forint delivery
        /// note.
        /// </summary>
        private void devizásDeliverynoteToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (this.printerBox.SelectedIndex == -1)
            {
                MessageBox.Show("Nincs beállítva megfelelő nyomtató.", "Nyomtató hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            Settings.businessSettings businessSettings = fetchBusinessSettings();
            Settings.printerSettings printerSettings = fetchPrinterSettings();
            Settings.deliveryNotePrintSettings deliveryNoteSettings = fetchDeliveryNoteSettings();
            DataSet dataSet = new DataSet();
            Document.SetDeliverynoteDataSetTableAndColumns(dataSet);
            DataRow deliverynoteData = dataSet.Tables["deliverynotes"].NewRow();
            this.makeSampleDeliveryNote(deliverynoteData, deliveryNoteSettings);
            deliverynoteData["price"] = 17929.50;
            deliverynoteData["taxvalue"] = 4840.965;
            // The USD header stores the gross total rounded to two decimals, 22770.47, and a
            // currencyValue of 220.08.
            deliverynoteData["totalprice"] = 22770.47;
            deliverynoteData["currency"] = "USD";
            deliverynoteData["currencyType"] = (int)Document.currencyType.FORGALMI;
            deliverynoteData["currencyValue"] = 220.08;
            dataSet.Tables["deliverynotes"].Rows.Add(deliverynoteData);

            DataSet itemsData = new DataSet();
            Document.SetDeliveryItemsDataSetTableAndColumns(itemsData);
            for (int i = 0; i < 12; i++)
            {
                DataRow row = itemsData.Tables["deliveryitems"].NewRow();
                row["deliveryid"] = 0;
                row["productid"] = 0;
                row["productcode"] = "134ABD98";
                row["productname"] = "Példa Termék #1";
                row["productunit"] = "db";
                row["productprice"] = 100.0;
                row["producttax"] = 27.0;
                row["producttaxvalue"] = (100.0 * (1.0 - 5 / 100.0)) * (27.0 / 100.0);
                row["productvalue"] = 100.0 * (1.0 - 5 / 100.0);
                row["producttaxprice"] = 100.0 * (1 + 27.0 / 100.0);
                row["productsubtotal"] = (100.0 * (1.0 - 5 / 100.0)) * (27.0 / 100.0) + 100.0 * (1.0 - 5 / 100.0);
                row["producttaxname"] = "27%-os ÁFA";

                row["productquantity"] = 1.0;
                row["productdiscount"] = 5.0;
                row["productimportnum"] = "5862";
                if (Szamlazo.Settings.Module.StockControl)
                {
                    row["productstocktype"] = (int)ProductManager.StockMode.LEAVING;
                    row["productfactorynums"] = 0;
                    row["productfactorynum"] = "[]";

                }
                else
                {
                    row["productstocktype"] = (int)ProductManager.StockMode.NONE;
                    row["productfactorynums"] = 0;
                    row["productfactorynum"] = "[]";
                }
                itemsData.Tables["deliveryitems"].Rows.Add(row);
            }
            for (int i = 0; i < 12; i++)
            {
                DataRow row = itemsData.Tables["deliveryitems"].NewRow();
                row["deliveryid"] = 0;
                row["productid"] = 0;
                row["productcode"] = "156SFG34";
                row["productname"] = "Példa Termék #2";
                row["productunit"] = "méter";
                row["productprice"] = 1599.00;
                row["producttax"] = 27.0;
                row["producttaxvalue"] = (1599.0 * (1.0 - 12.5 / 100.0)) * (27.0 / 100.0);
                row["productvalue"] = 1599.0 * (1.0 - 12.5 / 100.0);
                row["producttaxprice"] = 1599.0 * (1 + 27.0 / 100.0);
                row["productsubtotal"] = (1599.0 * (1.0 - 12.5 / 100.0)) * (27.0 / 100.0) + 1599.0 * (1.0 - 12.5 / 100.0);
                row["producttaxname"] = "27%-os ÁFA";

                row["productquantity"] = 1.0;
                row["productdiscount"] = 12.5;
                row["productimportnum"] = "3487";
                // Only the second product gets factory numbers: one per row, "abc1" through
                // "abc12", and only while StockControl is enabled.
                if (Szamlazo.Settings.Module.StockControl)
                {
                    row["productstocktype"] = (int)ProductManager.StockMode.LEAVING;
                    row["productfactorynums"] = 1;
                    row["productfactorynum"] = "[\"abc" + (i + 1) + "\"]";
                }
                else
                {
                    row["productstocktype"] = (int)ProductManager.StockMode.NONE;
                    row["productfactorynums"] = 0;
                    row["productfactorynum"] = "[]";
                }
                itemsData.Tables["deliveryitems"].Rows.Add(row);
            }
            System.Drawing.Printing.PrintDocument deliverynote = new Szamlazo.PrintEngine.oldDeliverynotePrinter(dataSet, itemsData, businessSettings, printerSettings, deliveryNoteSettings);
            CustomPrintPreview printPreview = new CustomPrintPreview(deliverynote, false);
            printPreview.ShowDialog(this);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The Name of the selected tree node is assigned to ActivePanel, so node names have to
        /// match whatever ActivePanel expects.
        /// </summary>
        private void optionsTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ActivePanel = optionsTree.SelectedNode.Name;
        }

        /// <summary>
        /// Process.Start is given the clicked link's text directly, so it opens in whatever program
        /// the system associates with it.
        /// </summary>
        private void richTextBox3_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Process.Start(e.LinkText);
        }

        /// <summary>
        /// Ties the two text boxes to the checkbox, so they can be edited only while evBox is
        /// checked.
        /// </summary>
        private void evBox_CheckedChanged(object sender, EventArgs e)
        {
            evnumBox.Enabled = evBox.Checked;
            evnameBox.Enabled = evBox.Checked;
            // Clearing the boxes on uncheck means no leftover number or name remains in them while
            // the option is off.
            if(!evBox.Checked)
            {
                evnumBox.Text = "";
                evnameBox.Text = "";
            }
        }

        /// <summary>
        /// Opens navEditor as a modal dialog owned by no explicit parent; the options form waits
        /// until it closes.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            navEditor.ShowDialog();
        }

        /// <summary>
        /// Replaces the typed password in userPasswordHashBox with its SHA-512 hash written as
        /// hexadecimal text.
        /// </summary>
        private void encodeUserPassBtn_Click(object sender, EventArgs e)
        {
            // SHA-512 gives 64 bytes, which become 128 hex characters. Text already 128 characters
            // long counts as a hash and is left alone, so a second click does not hash the hash.
            // Any other length, including empty text, is hashed.
            if(userPasswordHashBox.Text.Length != 128)
            {
                using (SHA512Managed sha512 = new SHA512Managed())
                {
                    // The text is converted with UTF-8 before hashing, so characters outside ASCII
                    // affect the result through their UTF-8 bytes.
                    var hash = sha512.ComputeHash(Encoding.UTF8.GetBytes(userPasswordHashBox.Text));
                    // The capacity is set to two characters per byte, the exact final length of
                    // 128.
                    StringBuilder sb = new StringBuilder(hash.Length * 2);
                    foreach (byte b in hash)
                    {
                        // "X2" writes each byte as two uppercase hex digits with a leading zero,
                        // for example 10 becomes "0A", so the output length is always exactly 128.
                        sb.Append(b.ToString("X2"));
                    }
                    userPasswordHashBox.Text = sb.ToString();
                }
            }
            
        }
        /// <summary>
        /// Releases the container of designer-created components, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose call, not during finalization,
            // and only if the container was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

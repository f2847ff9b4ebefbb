/*
 * Prints a batch of stored documents, given by id, or exports them to PDF, one document at a time.
 * printDocuments first checks where output goes. For PDF that is a folder the user picks;
 * otherwise the printer name from settings must be among the installed printers. It then calls
 * printDocument for each id and catches any exception, so one failed id does not stop the rest.
 * printDocument loads a document's header and item rows into DataSets, refuses unlocked documents
 * and fills in item prices with calculatePricesInDataSet. For each output it raises the stored
 * print counter, saves it, then prints or writes the PDF, lowering the counter again if output
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing.Printing;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;

namespace Szamlazo.PrintEngine
{
    /// <summary>
    /// Holds no state; every call loads its own DataSets, so documents in one batch never share
    /// data.
    /// </summary>
    static class MultiPrinter
    {


        /// <summary>
        /// Returns without output when the folder dialog is cancelled or no installed printer
        /// matches the configured name. path stays empty in printer mode and only the PDF branches
        /// read it. An empty list passes both checks and then does nothing.
        /// </summary>
        public static void printDocuments(DocumentType type, List<int> list, Form sender, int copies, bool pdf = false)
        {
            String path = "";
            if (pdf)
            {
                // The dialog is shown once per batch, so every PDF of the batch goes into the same
                // folder.
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    path = fbd.SelectedPath;
                }
                else
                {
                    return;
                }
            }
            else
            {
                Boolean printerFound = false;
                // InstalledPrinters yields printer names, and the == comparison is exact,
                // case-sensitive string equality.
                foreach (String printer in PrinterSettings.InstalledPrinters)
                {
                    if (printer == Szamlazo.Settings.Printer.Name)
                    {
                        printerFound = true;
                        break;
                    }
                }
                if (!printerFound)
                {
                    // The batch is abandoned whatever the answer; OK only opens the options form
                    // modally over sender, so a printer can be chosen before trying again.
                    if (System.Windows.Forms.MessageBox.Show("Nincs beállítva megfelelő nyomtató. Kérjük válassza ki a használni kívánt nyomtatót a beállítások menüben.", "Nyomtató hiba", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        // The wait cursor covers construction of the options form.
                        Cursor.Current = Cursors.WaitCursor;
                        optionsForm options = new optionsForm(3);
                        options.ShowDialog(sender);
                        options.BringToFront();
                        options.Activate();
                        Cursor.Current = Cursors.Default;
                    }
                    return;
                }
            }
            // Ids are handled in list order; a duplicate id is output again and raises its counter
            // again.
            foreach (int documentid in list)
            {
                // Load failures, a missing header row and an unsupported type arrive here as
                // exceptions; the message is shown and the loop moves on to the next id.
                try
                {
                    printDocument(type, documentid, sender, copies, pdf, path);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Each case follows the same steps against its own tables: load the header and items, stop
        /// if the header's locked column is 0, recompute item prices, then raise printcount, save
        /// it and output. Header fields are always read from Rows[0], so a read that returns no row
        /// throws, and printDocuments catches it.
        /// </summary>
        private static void printDocument(DocumentType type, int docid, Form sender, int copies, bool pdf = false, String path = "")
        {
            switch (type)
            {
                case DocumentType.Invoice:
                    DataSet d = new DataSet();
                    DataSet items = new DataSet();
                    // The items table is shaped before reading; calculatePricesInDataSet later
                    // writes productprice, producttaxprice, productvalue, producttaxvalue and
                    // productsubtotal into these rows.
                    Document.SetItemsDataSetTableAndColumns(items);
                    if (!DB.Interface.readInvoice(d, docid))
                        throw new Exception("Hiba a bizonylat betöltésekor.");
                    if (!DB.Interface.readItems(items, docid))
                        throw new Exception("Hiba a bizonylat tételeinek betöltésekor.");
                    // An unlocked invoice only shows a warning and returns, so no exception
                    // reaches printDocuments and the next id still runs.
                    if (Convert.ToInt32(d.Tables["invoices"].Rows[0]["locked"]) == 0)
                    {
                        MessageBox.Show("Nyomtatni csak lezárt számlát lehet.", "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Prices are computed from the net productprice (fromTaxprice false), with the
                    // discount applied. They are written back into the in-memory item rows that
                    // the invoice document object receives below.
                    foreach (DataRow itemrow in items.Tables["items"].Rows)
                        calculatePricesInDataSet(d.Tables["invoices"].Rows[0], itemrow, false);
                    // In PDF mode one file is written whatever copies is, and the counter rises by
                    // one.
                    if (pdf)
                    {
                        // printcount goes through ToString and int.Parse, so a null value (an
                        // empty string) throws FormatException, which printDocuments catches.
                        d.Tables["invoices"].Rows[0]["printcount"] = (int.Parse(d.Tables["invoices"].Rows[0]["printcount"].ToString()) + 1);
                        // The raised counter is saved before any output, and a result above -1
                        // counts as success; only then is the document built and rendered.
                        if (DB.Interface.writeInvoice(d, "", false) > -1)
                        {
                            pDocumentPDFMaker maker = new pDocumentPDFMaker(new PrintEngine.Documents.invoice(d, items, Szamlazo.Settings.Business, Szamlazo.Settings.Invoice));
                            try
                            {
                                // '/' is replaced because it is a path separator: an invoice
                                // number A/15 becomes A-15.pdf in the chosen folder.
                                maker.savePDF(System.IO.Path.Combine(path, d.Tables["invoices"].Rows[0]["invoicenum"].ToString().Replace('/','-') + ".pdf"));
                            }
                            catch (Exception)
                            {
                                // savePDF shows its own error and rethrows. This catch then undoes
                                // the increment and saves the counter again, so a failed export
                                // leaves printcount as it was.
                                MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                d.Tables["invoices"].Rows[0]["printcount"] = (int.Parse(d.Tables["invoices"].Rows[0]["printcount"].ToString()) - 1);
                                DB.Interface.writeInvoice(d, "", false);
                            }
                        }
                        else
                        {
                            // The save itself failed, so the increment is undone in memory only
                            // and nothing more is written.
                            MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            d.Tables["invoices"].Rows[0]["printcount"] = (int.Parse(d.Tables["invoices"].Rows[0]["printcount"].ToString()) - 1);
                            return;
                        }
                    }
                    else
                    {
                        // Each copy is a separate print job with its own increment and save: with
                        // copies 3 and every job succeeding, printcount ends 3 higher. A failure
                        // on one copy does not stop the later ones, and copies 0 prints nothing.
                        for (int i = 0; i < copies; i++)
                        {
                            d.Tables["invoices"].Rows[0]["printcount"] = (int.Parse(d.Tables["invoices"].Rows[0]["printcount"].ToString()) + 1);
                            if (DB.Interface.writeInvoice(d, "", false) > -1)
                            {
                                // A new document object and printer object are built per copy,
                                // from the same DataSets.
                                pDocumentPrinter p = new pDocumentPrinter(new PrintEngine.Documents.invoice(d, items, Szamlazo.Settings.Business, Szamlazo.Settings.Invoice), Szamlazo.Settings.Printer);
                                try
                                {
                                    p.Print();
                                }
                                catch (Exception)
                                {
                                    // A printing exception undoes this copy's increment and saves
                                    // the lowered count.
                                    MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    d.Tables["invoices"].Rows[0]["printcount"] = (int.Parse(d.Tables["invoices"].Rows[0]["printcount"].ToString()) - 1);
                                    DB.Interface.writeInvoice(d, "", false);
                                }
                            }
                            else
                            {
                                MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                d.Tables["invoices"].Rows[0]["printcount"] = (int.Parse(d.Tables["invoices"].Rows[0]["printcount"].ToString()) - 1);
                            }
                        }
                        // Returns here, so the break below is reached only from the PDF branch.
                        return;
                    }
                    break;
                // Delivery notes read neither pdf nor path. They always go to the configured
                // printer, one job per copy, with the same counter steps as invoices.
                case DocumentType.DeliveryNote:
                    DataSet deliveryNote = new DataSet();
                    DataSet deliveryItems = new DataSet();
                    Document.SetDeliveryItemsDataSetTableAndColumns(deliveryItems);
                    if (!DB.Interface.readDeliveryNote(deliveryNote, docid))
                        throw new Exception("Hiba a bizonylat betöltésekor.");
                    if (!DB.Interface.readDeliveryItems(deliveryItems, docid))
                        throw new Exception("Hiba a bizonylat tételeinek betöltésekor.");
                    if (Convert.ToInt32(deliveryNote.Tables["deliverynotes"].Rows[0]["locked"]) == 0)
                    {
                        MessageBox.Show("Nyomtatni csak lezárt szállítólevelet lehet.", "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    foreach (DataRow itemrow in deliveryItems.Tables["deliveryitems"].Rows)
                        calculatePricesInDataSet(deliveryNote.Tables["deliverynotes"].Rows[0], itemrow, false);
                    for (int i = 0; i < copies; i++)
                    {
                        deliveryNote.Tables["deliverynotes"].Rows[0]["printcount"] = (int.Parse(deliveryNote.Tables["deliverynotes"].Rows[0]["printcount"].ToString()) + 1);
                        if (DB.Interface.writeDeliveryNote(deliveryNote, "", false) > -1)
                        {
                            // This printer object takes the DataSets directly rather than a
                            // document object.
                            oldDeliverynotePrinter p = new oldDeliverynotePrinter(deliveryNote, deliveryItems, Szamlazo.Settings.Business, Szamlazo.Settings.Printer, Szamlazo.Settings.DeliveryNote);
                            try
                            {
                                p.Print();
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                deliveryNote.Tables["deliverynotes"].Rows[0]["printcount"] = (int.Parse(deliveryNote.Tables["deliverynotes"].Rows[0]["printcount"].ToString()) - 1);
                                DB.Interface.writeDeliveryNote(deliveryNote, "", false);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            deliveryNote.Tables["deliverynotes"].Rows[0]["printcount"] = (int.Parse(deliveryNote.Tables["deliverynotes"].Rows[0]["printcount"].ToString()) - 1);
                        }
                    }
                    return;
                // Receive documents follow the delivery note steps but compute item values without
                // the discount.
                case DocumentType.ReceiveDoc:
                     DataSet receivedoc = new DataSet();
                     DataSet receiveitems = new DataSet();
                     Document.SetReceiveItemsDataSetTableAndColumns(receiveitems);
                     if (!DB.Interface.readReceiveDoc(receivedoc, docid))
                         throw new Exception("Hiba a bizonylat betöltésekor.");
                     if (!DB.Interface.readReceiveItems(receiveitems, docid))
                         throw new Exception("Hiba a bizonylat tételeinek betöltésekor.");
                     if (Convert.ToInt32(receivedoc.Tables["receivedocs"].Rows[0]["locked"]) == 0)
                     {
                         MessageBox.Show("Nyomtatni csak lezárt bizonylatot lehet.", "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                         return;
                     }
                     foreach (DataRow itemrow in receiveitems.Tables["receiveitems"].Rows)
                         calculatePricesInDataSet(receivedoc.Tables["receivedocs"].Rows[0], itemrow, false, false);
                     for (int i = 0; i < copies; i++)
                     {
                         receivedoc.Tables["receivedocs"].Rows[0]["printcount"] = (int.Parse(receivedoc.Tables["receivedocs"].Rows[0]["printcount"].ToString()) + 1);
                         if (DB.Interface.writeReceiveDoc(receivedoc, "", false) > -1)
                         {
                             oldReceivedocPrinter p = new oldReceivedocPrinter(receivedoc, receiveitems, Szamlazo.Settings.Business, Szamlazo.Settings.Printer, Szamlazo.Settings.ReceiveDoc);
                             try
                             {
                                 p.Print();
                             }
                             catch (Exception)
                             {
                                 MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                 receivedoc.Tables["receivedocs"].Rows[0]["printcount"] = (int.Parse(receivedoc.Tables["receivedocs"].Rows[0]["printcount"].ToString()) - 1);
                                 DB.Interface.writeReceiveDoc(receivedoc, "", false);
                             }
                         }
                         else
                         {
                             MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                             receivedoc.Tables["receivedocs"].Rows[0]["printcount"] = (int.Parse(receivedoc.Tables["receivedocs"].Rows[0]["printcount"].ToString()) - 1);
                         }
                     }
                     return;
                // Price offers follow the delivery note steps against their own tables and go only
                // to the printer.
                case DocumentType.PriceOffer:
                    DataSet priceoffer = new DataSet();
                    DataSet offeritems = new DataSet();
                    Document.SetOfferItemsDataSetTableAndColumns(offeritems);
                    if (!DB.Interface.readOffer(priceoffer, docid))
                        throw new Exception("Hiba a bizonylat betöltésekor.");
                    if (!DB.Interface.readOfferItems(offeritems, docid))
                        throw new Exception("Hiba a bizonylat tételeinek betöltésekor.");
                    if (Convert.ToInt32(priceoffer.Tables["priceoffers"].Rows[0]["locked"]) == 0)
                    {
                        MessageBox.Show("Nyomtatni csak lezárt árajánlatot lehet.", "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    foreach (DataRow itemrow in offeritems.Tables["offeritems"].Rows)
                        calculatePricesInDataSet(priceoffer.Tables["priceoffers"].Rows[0], itemrow, false);
                    for (int i = 0; i < copies; i++)
                    {
                        priceoffer.Tables["priceoffers"].Rows[0]["printcount"] = (int.Parse(priceoffer.Tables["priceoffers"].Rows[0]["printcount"].ToString()) + 1);
                        if (DB.Interface.writeOffer(priceoffer, "", false) > -1)
                        {
                            oldOfferPrinter p = new oldOfferPrinter(priceoffer, offeritems, Szamlazo.Settings.Business, Szamlazo.Settings.Printer, Szamlazo.Settings.PriceOffer);
                            try
                            {
                                p.Print();
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                priceoffer.Tables["priceoffers"].Rows[0]["printcount"] = (int.Parse(priceoffer.Tables["priceoffers"].Rows[0]["printcount"].ToString()) - 1);
                                DB.Interface.writeOffer(priceoffer, "", false);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            priceoffer.Tables["priceoffers"].Rows[0]["printcount"] = (int.Parse(priceoffer.Tables["priceoffers"].Rows[0]["printcount"].ToString()) - 1);
                        }
                    }
                    return;
                // Pro forma documents follow the invoice pattern: a single PDF named after
                // proformanum in PDF mode, otherwise one printer job per copy.
                case DocumentType.Proforma:
                    DataSet proforma = new DataSet();
                    DataSet proformaitems = new DataSet();
                    Document.SetProFormaItemsDataSetTableAndColumns(proformaitems);
                    if (!DB.Interface.readProForma(proforma, docid))
                        throw new Exception("Hiba a bizonylat betöltésekor.");
                    if (!DB.Interface.readProFormaItems(proformaitems, docid))
                        throw new Exception("Hiba a bizonylat tételeinek betöltésekor.");
                    if (Convert.ToInt32(proforma.Tables["proformas"].Rows[0]["locked"]) == 0)
                    {
                        MessageBox.Show("Nyomtatni csak lezárt díjbekérőt lehet.", "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    foreach (DataRow itemrow in proformaitems.Tables["proformaitems"].Rows)
                        calculatePricesInDataSet(proforma.Tables["proformas"].Rows[0], itemrow, false);
                    if (pdf)
                    {
                        proforma.Tables["proformas"].Rows[0]["printcount"] = (int.Parse(proforma.Tables["proformas"].Rows[0]["printcount"].ToString()) + 1);
                        if (DB.Interface.writeProForma(proforma, "", false) > -1)
                        {
                            pDocumentPDFMaker maker = new pDocumentPDFMaker(new PrintEngine.Documents.proforma(proforma, proformaitems, Szamlazo.Settings.Business, Szamlazo.Settings.Proforma));
                            try
                            {
                                // '/' in proformanum is replaced as in invoice numbers, so the
                                // name stays a single file in the chosen folder.
                                maker.savePDF(System.IO.Path.Combine(path, proforma.Tables["proformas"].Rows[0]["proformanum"].ToString().Replace('/', '-') + ".pdf"));
                            }
                            catch (Exception)
                            {
                                // A failed export undoes the increment and saves the counter
                                // again.
                                MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                proforma.Tables["proformas"].Rows[0]["printcount"] = (int.Parse(proforma.Tables["proformas"].Rows[0]["printcount"].ToString()) - 1);
                                DB.Interface.writeProForma(proforma, "", false);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            proforma.Tables["proformas"].Rows[0]["printcount"] = (int.Parse(proforma.Tables["proformas"].Rows[0]["printcount"].ToString()) - 1);
                            return;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < copies; i++)
                        {
                            proforma.Tables["proformas"].Rows[0]["printcount"] = (int.Parse(proforma.Tables["proformas"].Rows[0]["printcount"].ToString()) + 1);
                            if (DB.Interface.writeProForma(proforma, "", false) > -1)
                            {
                                oldProformaPrinter p = new oldProformaPrinter(proforma, proformaitems, Szamlazo.Settings.Business, Szamlazo.Settings.Printer, Szamlazo.Settings.Proforma);
                                try
                                {
                                    p.Print();
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    proforma.Tables["proformas"].Rows[0]["printcount"] = (int.Parse(proforma.Tables["proformas"].Rows[0]["printcount"].ToString()) - 1);
                                    DB.Interface.writeProForma(proforma, "", false);
                                }
                            }
                            else
                            {
                                MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                proforma.Tables["proformas"].Rows[0]["printcount"] = (int.Parse(proforma.Tables["proformas"].Rows[0]["printcount"].ToString()) - 1);
                            }
                        }
                        return;
                    }
                    break;
                // Any other type throws; printDocuments shows the message and continues with the
                // next id.
                default:
                    throw new Exception("Ez a bizonylat típus nincs támogatva.");
                    
            }
            
        }
        /// <summary>
        /// Fills the derived price columns of one item row. It returns false if the subtotal
        /// exceeds 999999999999 or any computed value is infinite or NaN; the row is written before
        /// that check, so it holds the values either way. Example with currencyType 0, productprice
        /// 1000, producttax 27, quantity 2, discount 10: t = 0.27, taxprice 1270, value 1000 × 2 ×
        /// 0.9 = 1800, taxvalue 486, subtotal 2286.
        /// </summary>
        private static Boolean calculatePricesInDataSet(DataRow documentData, DataRow productRow, Boolean fromTaxprice, Boolean discount = true)
        {
            Boolean isCurrency;
            // Any non-zero currencyType sets the tax rate to 0, so taxprice equals price and
            // taxvalue is 0.
            if (Convert.ToInt16(documentData["currencyType"]) == 0)
                isCurrency = false;
            else
                isCurrency = true;
            Double t = isCurrency ? 0 : Convert.ToDouble(productRow["producttax"]) / 100;
            Double taxprice = 0, value = 0, taxvalue = 0, subtotal = 0, price = 0;
            // With fromTaxprice the net price is derived from the gross price: 1270 at 27% gives
            // 1270 / 1.27 = 1000.
            if (fromTaxprice)
            {
                taxprice = Convert.ToDouble(productRow["producttaxprice"]);
                price = taxprice / (1 + t);
            }
            else
            {
                price = Convert.ToDouble(productRow["productprice"]);
                taxprice = price * (1 + t);
            }
            // productdiscount is a percentage off the line value: 100 gives a value of 0, and
            // above 100 a negative one.
            if (discount)
                value = price * Convert.ToDouble(productRow["productquantity"]) * (1 - Convert.ToDouble(productRow["productdiscount"]) / 100);
            else
                value = price * Convert.ToDouble(productRow["productquantity"]);
            taxvalue = value * t;
            subtotal = value + taxvalue;
            productRow["productprice"] = price;
            productRow["producttaxprice"] = taxprice;
            productRow["productvalue"] = value;
            productRow["producttaxvalue"] = taxvalue;
            productRow["productsubtotal"] = subtotal;
            if (subtotal <= 999999999999.0d && !Double.IsInfinity(price) && !Double.IsNaN(price) && !Double.IsInfinity(taxprice) && !Double.IsNaN(taxprice)
                && !Double.IsInfinity(value) && !Double.IsNaN(value) && !Double.IsInfinity(taxvalue) && !Double.IsNaN(taxvalue) && !Double.IsInfinity(subtotal) && !Double.IsNaN(subtotal))
                return true;
            else
                return false;
        }
    }
}

/*
 * Prints a delivery note on A4 paper through the PrintDocument events, using one delivery-note row
 * and its item rows. The constructor copies and sorts the data, totals the items per tax name, and
 * prepares the label texts (Hungarian alone, or Hungarian followed by English). It also sets the
 * flags that choose which optional party details appear. OnBeginPrint then builds the reusable
 * layout blocks: the first-page header, the item column header, one cell per item, the closing
 * summary with signatures, and a software footer. The first OnPrintPage call lays out every page
 * at once, consuming the item rows and their cells in step, and then writes the final page
 * numbers. Each OnPrintPage call draws and drops the first stored page and asks for another while
 * pages remain.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using Newtonsoft.Json;
using Szamlazo.Properties;
using Convert = System.Convert;
using Math = System.Math;

#endregion

namespace Szamlazo.PrintEngine
{
    /// <summary>
    /// Everything the print events need is kept in fields: the copied data, the computed totals and
    /// texts, the prebuilt layout blocks and the list of finished pages. Pagination happens only
    /// once, on the first OnPrintPage call while firstpage is true. It removes item rows as it
    /// places them, so later calls just replay the stored pages.
    /// </summary>
    public class oldDeliverynotePrinter : PrintDocument
    {
        /// <summary>
        /// Item rows in print order, sorted by product group and then entry id. Row i belongs with
        /// itemLines[i]. Pagination always takes index 0 of both and removes both, which keeps that
        /// pairing until the table is empty.
        /// </summary>
        private DataTable itemsDT;
        /// <summary>
        /// The single delivery-note row, taken from a copy of the caller's DataSet. Demo-mode edits
        /// to the number, comment and footer text therefore stay inside this printer.
        /// </summary>
        private DataRow deliveryDR;

        private Settings.businessSettings business;
        private Settings.printerSettings printer;
        /// <summary>
        /// The deliverynote settings supply the margins, the logo and its position, and ItemStyle.
        /// ItemStyle picks the item column layout and whether prices and totals appear; a value of
        /// 0 gives no price columns and no totals.
        /// </summary>
        private Settings.deliveryNotePrintSettings deliverynote;

        // Invoice data
        private List<string> taxTypes;

        /// <summary>
        /// taxTypes, taxPercentages, taxSums and taxBases are parallel lists. Index i describes the
        /// i-th distinct producttaxname, in the order it first appears among the sorted items. The
        /// summary footer walks them by that shared index, so they always grow together.
        /// </summary>
        private List<double> taxPercentages;

        // Values to fill with data
        private List<double> taxSums;

        /// <summary>
        /// Per tax name, the sum of the items' productvalue (the net base); taxSums holds the
        /// matching sums of producttaxvalue.
        /// </summary>
        private List<double> taxBases;

        /// <summary>
        /// Sum of every item's productsubtotal; the HUF summary prints totalprice minus this as its
        /// rounding line.
        /// </summary>
        private double invoiceSum;

        /// <summary>
        /// Exchange rate read from the row's currencyValue. It is printed as "1 &lt;currency&gt; =
        /// value HUF" and used to show non-HUF tax amounts in HUF.
        /// </summary>
        private double currencyValue;

        /// <summary>
        /// foreignNoVAT is set when currencyType is "1"; it zeroes the VAT columns and marks the
        /// summary VAT free. inHUF selects the rounding line, the truncated total and the written
        /// amount. storno changes the title. bilanguage adds English after each Hungarian label.
        /// </summary>
        private bool foreignNoVAT, inHUF, storno, bilanguage;
        /// <summary>
        /// Each print flag is true when the matching delivery-note field is non-empty; tax numbers
        /// and account numbers are checked after stripping spaces and hyphens. OnBeginPrint adds
        /// one detail line for each flag that is true.
        /// </summary>
        private bool printSPhone, printSFax, printSEmail, printSPermnum, printSTaxnum2;
        private bool printBTaxnum, printSTaxnum, printBEUTaxnum, printSEUTaxnum;
        private bool printBBank, printSBank, printBSwift, printSSwift, printBBan, printSBan, printBIban, printSIban;

        // Display strings
        private string iTitle = "",
            iPageText = "",
            iSellerText = "",
            iBuyerText = "",
            iNameText = "",
            iAddressText = "",
            iPhoneText = "",
            iFaxText = "",
            iEmailText = "",
            iPermnumText = "";

        /// <summary>
        /// Label texts chosen in the constructor according to bilanguage, used for the seller and
        /// buyer detail lines.
        /// </summary>
        private string iTaxnum2Text = "", iTaxnumText = "", iEUTaxnumText = "", iBankText = "", iSwiftText = "";
        private string iBanText = "", iIbanText = "";
        /// <summary>
        /// Formatted seller and buyer addresses. The country is included unless the note is
        /// Hungarian-only and both parties are in Magyarország.
        /// </summary>
        private string iSellerAddress = "", iBuyerAddress = "";
        /// <summary>
        /// Text printed after the summary. Pagination prints as much of it as fits on a page and
        /// keeps only the remainder here, so it shrinks to empty as pages are added.
        /// </summary>
        private string footinfoText = "";

        // Print elements
        private ArrayList pages;
        /// <summary>
        /// items_done turns true once every item row has been placed, and summary_done once the
        /// summary footer has been placed. Together they decide which blocks later pages still
        /// need.
        /// </summary>
        private bool items_done = false, summary_done = false;
        /// <summary>
        /// One prebuilt pCell per item row, in the same order as itemsDT.
        /// </summary>
        private ArrayList itemLines;
        /// <summary>
        /// Every page-number text in page order: the first-page header's text comes first, then one
        /// per secondary header. Its count equals the number of pages, which the numbering pass
        /// relies on.
        /// </summary>
        private ArrayList pageNumTexts;
        /// <summary>
        /// Blocks built once in OnBeginPrint and reused. softwareFooter ends every page, and its
        /// height is reserved before anything else is placed.
        /// </summary>
        private pCell primeHeader, itemHeader, summaryFooter, softwareFooter;

        /// <summary>
        /// True until the first OnPrintPage call lays out all pages. Inside that layout loop the
        /// same flag also marks the first page, where it is cleared.
        /// </summary>
        private bool firstpage = true;

        /// <summary>
        /// Requires a "deliverynotes" table with at least one row and a "deliveryitems" table;
        /// Rows[0] throws IndexOutOfRangeException when the first table is empty. Numbers are read
        /// with double.Parse on the field text, so they follow the current culture and throw on
        /// empty or non-numeric values.
        /// </summary>
        public oldDeliverynotePrinter(DataSet deliverynoteDataSet, DataSet itemsDataSet, Settings.businessSettings business, Settings.printerSettings printer, Settings.deliveryNotePrintSettings deliverynote)
        {
            deliveryDR = deliverynoteDataSet.Copy().Tables["deliverynotes"].Rows[0];
            // Flags are decided by comparing text. Only the exact strings "1" and "HUF" count, so
            // a value such as "huf" or "true" leaves the flag false.
            this.foreignNoVAT = deliveryDR["currencyType"].ToString() == "1";
            this.currencyValue = Convert.ToDouble(deliveryDR["currencyValue"]);
            this.inHUF = deliveryDR["currency"].ToString() == "HUF";
            this.storno = deliveryDR["stornoed"].ToString() == "1";
            this.bilanguage = deliveryDR["bilanguage"].ToString() == "1";

            // Demo mode marks only the copy: the number gets a DEMÓ prefix, and a sample-note
            // sentence is put in front of the comment and the footer text.
            if (Settings.DemoMode)
            {
                if (deliveryDR["deliverynum"].ToString().Length > 4)
                {
                    // The first four characters are replaced rather than prefixed. A number
                    // "ABCD-12" becomes "DEMÓ-12", while a number of four characters or fewer,
                    // such as "A1" or "ABCD", becomes just "DEMÓ".
                    deliveryDR["deliverynum"] = "DEMÓ" + deliveryDR["deliverynum"].ToString().Substring(4);
                }
                else
                {
                    deliveryDR["deliverynum"] = "DEMÓ";
                }
                deliveryDR["comment"] = "Ez egy minta szállítólevél.\n" + deliveryDR["comment"];
                deliveryDR["footinfo"] = "Ez egy minta szállítólevél.\n" + deliveryDR["footinfo"];
            }

            // Working on a copy lets the constructor remove rows, and OnPrintPage consume them,
            // without touching the caller's table.
            var _itemsDT = itemsDataSet.Copy().Tables["deliveryitems"];

            //Delete deleted rows!
            for (var i = _itemsDT.Rows.Count - 1; i >= 0; i--)
            {
                // Fields of a row in the Deleted state cannot be read, so such rows are removed
                // first. The loop runs from the end so that removing a row never shifts an index
                // that is still to be visited.
                if (_itemsDT.Rows[i].RowState == DataRowState.Deleted)
                {
                    _itemsDT.Rows.RemoveAt(i);
                }
            }

            // Sorting by productgroup keeps each group's items next to each other. Pagination
            // opens and closes a group only when the group text changes between neighbouring rows,
            // so unsorted rows would split one group into several blocks. ToTable yields a new
            // table in the sorted order.
            var dv = _itemsDT.DefaultView;
            dv.Sort = "productgroup ASC, entryid ASC";
            itemsDT = dv.ToTable();

            // Apply Printer Settings
            this.business = business;
            this.printer = printer;
            this.deliverynote = deliverynote;

            // The printer name comes from the settings, while portrait orientation and A4 are
            // always set. PaperSize takes hundredths of an inch, hence 827 by 1169.
            DefaultPageSettings.PrinterSettings.PrinterName = printer.Name;
            DefaultPageSettings.Landscape = false;
            DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
            // Each margin setting is multiplied by 39.4 and rounded up to whole hundredths of an
            // inch, the unit Margins uses. For example, a setting of 1.5 gives 59.1, which is
            // stored as 60.
            DefaultPageSettings.Margins.Top = (int) Math.Ceiling(deliverynote.MarginTop*39.4);
            DefaultPageSettings.Margins.Right = (int) Math.Ceiling(deliverynote.MarginRight*39.4);
            DefaultPageSettings.Margins.Bottom = (int) Math.Ceiling(deliverynote.MarginBottom*39.4);
            DefaultPageSettings.Margins.Left = (int) Math.Ceiling(deliverynote.MarginLeft*39.4);


            #region Calculations

            // Apply Invoice Settings
            taxTypes = new List<string>();
            taxPercentages = new List<double>();

            taxSums = new List<double>();
            taxBases = new List<double>();

            invoiceSum = 0;

            // One pass over the sorted items totals everything the summary footer needs. Example:
            // item A has tax name "27%", value 100, tax 27 and subtotal 127; item B has the same
            // name, value 50, tax 13.5 and subtotal 63.5. Together they give one tax entry with
            // base 150 and sum 40.5, and invoiceSum becomes 190.5.
            foreach (DataRow item in itemsDT.Rows)
            {
                // Apply item values
                invoiceSum += double.Parse(item["productsubtotal"].ToString());

                // A tax name seen before adds to its existing entry. A new name appends an entry
                // to all four lists at once, keeping them the same length. The recorded percentage
                // is the producttax of the first item with that name.
                if (taxTypes.Contains(item["producttaxname"].ToString()))
                {
                    int itemTax = taxTypes.IndexOf(item["producttaxname"].ToString());
                    taxSums[itemTax] += double.Parse(item["producttaxvalue"].ToString());
                    taxBases[itemTax] += double.Parse(item["productvalue"].ToString());
                }
                else
                {
                    taxTypes.Add(item["producttaxname"].ToString());
                    taxPercentages.Add(double.Parse(item["producttax"].ToString()));
                    taxSums.Add(double.Parse(item["producttaxvalue"].ToString()));
                    taxBases.Add(double.Parse(item["productvalue"].ToString()));
                }
            }

            #endregion

            #region Strings

            // Fill in strings
            var sCountry = deliveryDR["bcountry"].ToString();
            var sArea = deliveryDR["barea"].ToString();
            var sCity = deliveryDR["bcity"].ToString();
            // Trimming commas and spaces from both ends keeps stray separators out of the printed
            // address; for instance, an address stored as ", Street 1," prints as "Street 1".
            var sAddress = deliveryDR["baddress"].ToString().Trim(", ".ToCharArray());

            var bCountry = deliveryDR["partnercountry"].ToString();
            var bArea = deliveryDR["partnerarea"].ToString();
            var bCity = deliveryDR["partnercity"].ToString();
            var bAddress = deliveryDR["partneraddress"].ToString().Trim(", ".ToCharArray());

            if (bilanguage)
            {
                iTitle = (storno ? "Sztornó szállítólevél / Storno delivery note" : "Szállítólevél / Delivery note");
                iPageText = "Oldal / Page: x / x";
                iSellerText = "Szállító / Supplier";
                iBuyerText = "Átvevő / Recipient";
                iNameText = "Név / Name:";
                iAddressText = "Cím / Address:";
                iTaxnumText = "Adószám / Tax number:";
                iEUTaxnumText = "EU adószám / EU tax number:";
                iBankText = "Pénzintézet / Bank:";
                iSwiftText = "SWIFT:";
                iBanText = "Számlaszám / Bank account:";
                iIbanText = "IBAN:";
                iPhoneText = "Tel. / Phone:";
                iFaxText = "Fax:";
                iEmailText = "E-mail:";
                iPermnumText = "Engedélyszám / Registry number:";
                iTaxnum2Text = "Jövedéki eng. sz. / Excise license number:";

                // A country name gets its translation appended only when the translation table has
                // it and the translation differs from the name. So "X" translated as "Y" prints "X
                // / Y", while a name translated to itself stays single.
                if (Constants.countriesTranslation.ContainsKey(sCountry) && Constants.countriesTranslation[sCountry] != sCountry)
                {
                    sCountry = sCountry + " / " + Constants.countriesTranslation[sCountry];
                }

                if (Constants.countriesTranslation.ContainsKey(bCountry) && Constants.countriesTranslation[bCountry] != bCountry)
                {
                    bCountry = bCountry + " / " + Constants.countriesTranslation[bCountry];
                }

                // Trim(',', ' ') only affects the ends, which drops the separator when parts are
                // empty. Area "A", city "C" and an empty street give "A C, ", which prints as "A
                // C". With area, city and street all empty, only the country and the line break
                // remain.
                iSellerAddress = (sCountry + "\n" + sArea + " " + sCity + ", " + sAddress).Trim(',', ' ');
                iBuyerAddress = (bCountry + "\n" + bArea + " " + bCity + ", " + bAddress).Trim(',', ' ');
            }
            else
            {
                iTitle = (storno ? "Sztornó szállítólevél" : "Szállítólevél");
                iPageText = "Oldal: x / x";
                iSellerText = "Szállító";
                iBuyerText = "Átvevő";
                iNameText = "Név:";
                iAddressText = "Cím:";
                iTaxnumText = "Adószám:";
                iEUTaxnumText = "EU adószám:";
                iBankText = "Pénzintézet:";
                iSwiftText = "SWIFT:";
                iBanText = "Számlaszám:";
                iIbanText = "IBAN:";
                iPhoneText = "Tel.:";
                iFaxText = "Fax:";
                iEmailText = "E-mail:";
                iPermnumText = "Engedélysz.:";
                iTaxnum2Text = "Jöv. eng. sz.:";

                // The country line is printed when either party is outside Magyarország. When both
                // are inside it, both addresses start with area and city.
                if (sCountry != "Magyarország" || bCountry != "Magyarország")
                {
                    iSellerAddress = (sCountry + "\n" + sArea + " " + sCity + ", " + sAddress).Trim(',', ' ');
                    iBuyerAddress = (bCountry + "\n" + bArea + " " + bCity + ", " + bAddress).Trim(',', ' ');
                }
                else
                {
                    iSellerAddress = (sArea + " " + sCity + ", " + sAddress).Trim(',', ' ');
                    iBuyerAddress = (bArea + " " + bCity + ", " + bAddress).Trim(',', ' ');
                }
            }
            
            // Read after the demo-mode edit, so in demo mode the footer text already starts with
            // the sample-note sentence.
            footinfoText = deliveryDR["footinfo"].ToString();

            // Tax numbers, BANs and IBANs are checked after stripping spaces and hyphens, so a
            // placeholder such as "- -" hides the line. EU tax number, bank, SWIFT and contact
            // fields only need to be non-empty, so even a single space shows them.
            printBTaxnum = deliveryDR["partnertaxnum"].ToString().Trim(" -".ToCharArray()) != string.Empty;
            printSTaxnum = deliveryDR["btaxnum"].ToString().Trim(" -".ToCharArray()) != string.Empty;
            printBEUTaxnum = deliveryDR["partnereutaxnum"].ToString() != string.Empty;
            printSEUTaxnum = deliveryDR["beutaxnum"].ToString() != string.Empty;
            printBBan = deliveryDR["partnerban"].ToString().Trim(" -".ToCharArray()) != string.Empty;
            printSBan = deliveryDR["bban"].ToString().Trim(" -".ToCharArray()) != string.Empty;
            printBIban = deliveryDR["partneriban"].ToString().Trim(" -".ToCharArray()) != string.Empty;
            printSIban = deliveryDR["biban"].ToString().Trim(" -".ToCharArray()) != string.Empty;
            printBBank = deliveryDR["partnerbank"].ToString() != string.Empty;
            printSBank = deliveryDR["bbank"].ToString() != string.Empty;
            printBSwift = deliveryDR["partnerswift"].ToString() != string.Empty;
            printSSwift = deliveryDR["bswift"].ToString() != string.Empty;
            printSPhone = deliveryDR["bphone"].ToString() != string.Empty;
            printSFax = deliveryDR["bfax"].ToString() != string.Empty;
            printSEmail = deliveryDR["bemail"].ToString() != string.Empty;
            printSPermnum = deliveryDR["bpermnum"].ToString() != string.Empty;
            printSTaxnum2 = deliveryDR["btaxnum2"].ToString() != string.Empty;

            #endregion
        }

        /// <summary>
        /// Runs before the first page is requested and builds every block that OnPrintPage
        /// arranges: primeHeader for page one, itemHeader, one cell per item in itemLines,
        /// summaryFooter and softwareFooter. It also resets pageNumTexts, which makeSecondaryHeader
        /// later extends. Nothing is drawn here.
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);

            // Cell defaults
            var noborder = new[] {0f, 0f, 0f, 0f};
            var nopadding = new[] {0f, 0f, 0f, 0f};
            var smallpaddingCenter = new[] {2f, 1f, 1f, 1f};
            var smallpaddingLeft = new[] {4f, 1f, 1f, 1f};

            // Started fresh here and filled first by the title row's page text below, so the first
            // entry always belongs to page one.
            pageNumTexts = new ArrayList();

            // Prime header
            primeHeader = new pCell(10);
            primeHeader.borderwidth = noborder;
            primeHeader.padding = nopadding;

            // Prime header logo
            if (deliverynote.Logo != null)
            {
                // Positions 1, 2 and 3 place the logo above the title, each followed by a small
                // spacer; they differ only in the second alignment argument (left, right, center).
                // Position 4 puts the logo beside the party block further down. Any other value
                // shows no logo.
                if (deliverynote.LogoPosition == 1)
                {
                    primeHeader.pElements.Add(new pImageFrame(deliverynote.Logo, 0, 100, pImageFrame.alignE.center, pImageFrame.alignE.left, true, true, true));
                    primeHeader.pElements.Add(new pSpacer(3));
                }
                if (deliverynote.LogoPosition == 2)
                {
                    primeHeader.pElements.Add(new pImageFrame(deliverynote.Logo, 0, 100, pImageFrame.alignE.center, pImageFrame.alignE.right, true, true, true));
                    primeHeader.pElements.Add(new pSpacer(3));
                }
                if (deliverynote.LogoPosition == 3)
                {
                    primeHeader.pElements.Add(new pImageFrame(deliverynote.Logo, 0, 100, pImageFrame.alignE.center, pImageFrame.alignE.center, true, true, true));
                    primeHeader.pElements.Add(new pSpacer(3));
                }
            }

            // Prime header row 1
            var primeRow1 = new pStrip(0);
            primeHeader.pElements.Add(primeRow1);

            // Prime header row 1 cell - invoice number
            var primeRow1Cell1 = new pCell(1);
            primeRow1Cell1.borderwidth = noborder;
            primeRow1Cell1.padding = nopadding;
            primeRow1.addCell(primeRow1Cell1);

            // Prime header row 1 cell - title
            var primeRow1Cell2 = new pCell(2);
            primeRow1Cell2.borderwidth = noborder;
            primeRow1Cell2.padding = nopadding;
            primeRow1.addCell(primeRow1Cell2);

            // Prime header row 1 cell - empty
            var primeRow1Cell3 = new pCell(1);
            primeRow1Cell3.borderwidth = noborder;
            primeRow1Cell3.padding = nopadding;
            primeRow1.addCell(primeRow1Cell3);

            // The spacer sits above the page text in the right-hand cell; the centred title in the
            // middle cell has no spacer.
            primeRow1Cell3.pElements.Add(new pSpacer(6));

            // Prime header row 1 elements
            var pageText = new pText(iPageText, new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far);
            primeRow1Cell3.pElements.Add(pageText);
            pageNumTexts.Add(pageText);

            primeRow1Cell2.pElements.Add(new pText(iTitle, new Font("Arial", 14, FontStyle.Bold), StringAlignment.Center));

            // Prime header row 2
            var primeRow2 = new pStrip(0);
            primeHeader.pElements.Add(primeRow2);

            // Only position 4 adds this cell, placed before the party block in the same row.
            if (deliverynote.Logo != null && deliverynote.LogoPosition == 4)
            {
                // Prime header row 2 cell - logo
                var primeRow2Cell0 = primeRow2.addCell(1);
                primeRow2Cell0.borderpadding[1] = 2;
                primeRow2Cell0.pElements.Add(new pImageFrame(deliverynote.Logo, 0, 110, pImageFrame.alignE.center, pImageFrame.alignE.center, true, false, true));
            }

            // Prime header row 2 cell 1 - without tax number
            var primeRow2Cell1 = primeRow2.addCell(4);
            primeRow2Cell1.borderwidth = noborder;
            primeRow2Cell1.padding = nopadding;

            // Prime header row 2 strip 1
            var primeRow2Strip1 = new pStrip(0);
            primeRow2Cell1.pElements.Add(primeRow2Strip1);

            // Prime header row 2 strip 2
            var primeRow2Strip2 = new pStrip(0);
            primeRow2Cell1.pElements.Add(primeRow2Strip2);

            // Prime header row 2 strip 3
            var primeRow2Strip3 = new pStrip(0);
            primeRow2Cell1.pElements.Add(primeRow2Strip3);

            // Prime header row 2 labelcell
            var primeRow2LabelCell = new pCell(10);
            primeRow2LabelCell.borderwidth = noborder;
            primeRow2LabelCell.bordercolor = Color.Red;
            primeRow2LabelCell.padding = smallpaddingLeft;

            // Prime header row 2 valuecell
            var primeRow2ValueCell = new pCell(10);
            primeRow2ValueCell.borderwidth = noborder;
            primeRow2ValueCell.bordercolor = Color.Blue;
            primeRow2ValueCell.padding = smallpaddingCenter;

            // Prime header row 2 fonts
            var labelFont = new Font("Arial", 8, FontStyle.Regular);
            var valueFont = new Font("Arial", 8, FontStyle.Regular);
            var nameFont = new Font("Arial", 10, FontStyle.Bold);
            var defaultValueFont = new Font("Arial", 8, FontStyle.Bold);

            // Spacers
            var spacer = new pSpacer(8);

            // Prime header row 2 strip 1 elements
            var sellerCell = primeRow2Strip1.addCell(10);
            sellerCell.borderpadding[1] = 2;
            sellerCell.borderpadding[2] = 0;
            sellerCell.borderwidth[2] = 0;
            sellerCell.padding[2] = 0;
            sellerCell.pElements.Add(new pText(iSellerText, new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));

            // Prime header row 2 strip 2 elements
            var sellerCell2 = primeRow2Strip2.addCell(10);
            sellerCell2.borderpadding[1] = 2;
            sellerCell2.borderpadding[0] = 0;
            sellerCell2.borderwidth[0] = 0;
            sellerCell2.padding[0] = 0;
            sellerCell2.borderpadding[2] = 0;
            sellerCell2.borderwidth[2] = 0;
            sellerCell2.padding[2] = 0;

            // Prime header row 2 strip 3 elements
            var sellerCell3 = primeRow2Strip3.addCell(10);
            sellerCell3.borderpadding[1] = 2;
            sellerCell3.borderpadding[0] = 0;
            sellerCell3.borderwidth[0] = 0;
            sellerCell3.padding[0] = 0;

            // Prime header row 2 strip 1 elements - seller - name strip
            var primeRow2Strip1Strip1 = new pStrip(0);
            sellerCell.pElements.Add(primeRow2Strip1Strip1);
            // Prime header row 2 strip 1 elements - seller - name strip - label cell
            var primeRow2Strip1Strip1LabelCell = new pCell(primeRow2LabelCell, bilanguage ? 10 : 5);
            primeRow2Strip1Strip1.addCell(primeRow2Strip1Strip1LabelCell);
            // Prime header row 2 strip 1 elements - seller - name strip - value cell
            var primeRow2Strip1Strip1ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 30 : 35);
            primeRow2Strip1Strip1.addCell(primeRow2Strip1Strip1ValueCell);
            // Prime header row 2 strip 1 elements - seller - name strip - label
            primeRow2Strip1Strip1LabelCell.pElements.Add(new pText(iNameText, labelFont, StringAlignment.Near));
            // Prime header row 2 strip 1 elements - seller - name strip - value
            primeRow2Strip1Strip1ValueCell.pElements.Add(new pText(deliveryDR["bname"].ToString(), nameFont, StringAlignment.Near));

            // Prime header row 2 strip 2 elements - seller - address strip
            var primeRow2Strip2Strip1 = new pStrip(0);
            sellerCell2.pElements.Add(primeRow2Strip2Strip1);
            // Prime header row 2 strip 2 elements - seller - address strip - label cell
            var primeRow2Strip2Strip1LabelCell = new pCell(primeRow2LabelCell, bilanguage ? 10 : 5);
            primeRow2Strip2Strip1.addCell(primeRow2Strip2Strip1LabelCell);
            // Prime header row 2 strip 2 elements - seller - address strip - value cell
            var primeRow2Strip2Strip1ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 30 : 35);
            primeRow2Strip2Strip1.addCell(primeRow2Strip2Strip1ValueCell);
            // Prime header row 2 strip 2 elements - seller - address strip - label
            primeRow2Strip2Strip1LabelCell.pElements.Add(new pText(iAddressText, labelFont, StringAlignment.Near));
            primeRow2Strip2Strip1ValueCell.pElements.Add(new pText(iSellerAddress, nameFont, StringAlignment.Near));

            // seller < -- > buyer
            sellerCell2.pElements.Add(spacer);

            // Prime header row 2 strip 3 elements - seller
            if (printSTaxnum)
            {
                // Each optional detail gets its own strip with a label cell and a value cell. They
                // are added in a fixed order: tax number, EU tax number, bank, SWIFT, BAN, IBAN,
                // phone, fax, e-mail, permit number, excise number. A false flag leaves its line
                // out entirely, so later lines move up.
                var primeRow2Strip3Strip1 = new pStrip(0);
                sellerCell3.pElements.Add(primeRow2Strip3Strip1);
                // Detail pairs split 40 as 18 + 22 when bilingual and 10 + 30 otherwise.
                var primeRow2Strip3Strip1LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1LabelCell);
                var primeRow2Strip3Strip1ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1ValueCell);
                primeRow2Strip3Strip1LabelCell.pElements.Add(new pText(iTaxnumText, labelFont, StringAlignment.Near));
                // Printed with the same space-and-hyphen trim used for the flag, so the shown
                // value never starts or ends with those characters.
                primeRow2Strip3Strip1ValueCell.pElements.Add(new pText(deliveryDR["btaxnum"].ToString().Trim(" -".ToCharArray()), defaultValueFont, StringAlignment.Near));
            }

            if (printSEUTaxnum)
            {
                var primeRow2Strip3Strip1 = new pStrip(0);
                sellerCell3.pElements.Add(primeRow2Strip3Strip1);
                var primeRow2Strip3Strip1LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1LabelCell);
                var primeRow2Strip3Strip1ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1ValueCell);
                primeRow2Strip3Strip1LabelCell.pElements.Add(new pText(iEUTaxnumText, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip1ValueCell.pElements.Add(new pText(deliveryDR["beutaxnum"].ToString(), defaultValueFont, StringAlignment.Near));
            }

            if (printSBank)
            {
                var primeRow2Strip3Strip1 = new pStrip(0);
                sellerCell3.pElements.Add(primeRow2Strip3Strip1);
                var primeRow2Strip3Strip1LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1LabelCell);
                var primeRow2Strip3Strip1ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1ValueCell);
                primeRow2Strip3Strip1LabelCell.pElements.Add(new pText(iBankText, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip1ValueCell.pElements.Add(new pText(deliveryDR["bbank"].ToString(), defaultValueFont, StringAlignment.Near));
            }

            if (printSSwift)
            {
                var primeRow2Strip3Strip1 = new pStrip(0);
                sellerCell3.pElements.Add(primeRow2Strip3Strip1);
                var primeRow2Strip3Strip1LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1LabelCell);
                var primeRow2Strip3Strip1ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1ValueCell);
                primeRow2Strip3Strip1LabelCell.pElements.Add(new pText(iSwiftText, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip1ValueCell.pElements.Add(new pText(deliveryDR["bswift"].ToString(), defaultValueFont, StringAlignment.Near));
            }

            if (printSBan)
            {
                var primeRow2Strip3Strip1 = new pStrip(0);
                sellerCell3.pElements.Add(primeRow2Strip3Strip1);
                var primeRow2Strip3Strip1LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1LabelCell);
                var primeRow2Strip3Strip1ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1ValueCell);
                primeRow2Strip3Strip1LabelCell.pElements.Add(new pText(iBanText, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip1ValueCell.pElements.Add(new pText(deliveryDR["bban"].ToString().Trim(" -".ToCharArray()), defaultValueFont, StringAlignment.Near));
            }

            if (printSIban)
            {
                var primeRow2Strip3Strip1 = new pStrip(0);
                sellerCell3.pElements.Add(primeRow2Strip3Strip1);
                var primeRow2Strip3Strip1LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1LabelCell);
                var primeRow2Strip3Strip1ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1ValueCell);
                primeRow2Strip3Strip1LabelCell.pElements.Add(new pText(iIbanText, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip1ValueCell.pElements.Add(new pText(deliveryDR["biban"].ToString().Trim(" -".ToCharArray()), defaultValueFont, StringAlignment.Near));
            }

            if (printSPhone)
            {
                var primeRow2Strip3Strip1 = new pStrip(0);
                sellerCell3.pElements.Add(primeRow2Strip3Strip1);
                var primeRow2Strip3Strip1LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1LabelCell);
                var primeRow2Strip3Strip1ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1ValueCell);
                primeRow2Strip3Strip1LabelCell.pElements.Add(new pText(iPhoneText, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip1ValueCell.pElements.Add(new pText(deliveryDR["bphone"].ToString(), defaultValueFont, StringAlignment.Near));
            }

            if (printSFax)
            {
                var primeRow2Strip3Strip1 = new pStrip(0);
                sellerCell3.pElements.Add(primeRow2Strip3Strip1);
                var primeRow2Strip3Strip1LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1LabelCell);
                var primeRow2Strip3Strip1ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1ValueCell);
                primeRow2Strip3Strip1LabelCell.pElements.Add(new pText(iFaxText, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip1ValueCell.pElements.Add(new pText(deliveryDR["bfax"].ToString(), defaultValueFont, StringAlignment.Near));
            }

            if (printSEmail)
            {
                var primeRow2Strip3Strip1 = new pStrip(0);
                sellerCell3.pElements.Add(primeRow2Strip3Strip1);
                var primeRow2Strip3Strip1LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1LabelCell);
                var primeRow2Strip3Strip1ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1ValueCell);
                primeRow2Strip3Strip1LabelCell.pElements.Add(new pText(iEmailText, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip1ValueCell.pElements.Add(new pText(deliveryDR["bemail"].ToString(), defaultValueFont, StringAlignment.Near));
            }

            if (printSPermnum)
            {
                var primeRow2Strip3Strip1 = new pStrip(0);
                sellerCell3.pElements.Add(primeRow2Strip3Strip1);
                var primeRow2Strip3Strip1LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1LabelCell);
                var primeRow2Strip3Strip1ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1ValueCell);
                primeRow2Strip3Strip1LabelCell.pElements.Add(new pText(iPermnumText, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip1ValueCell.pElements.Add(new pText(deliveryDR["bpermnum"].ToString(), defaultValueFont, StringAlignment.Near));
            }

            if (printSTaxnum2)
            {
                var primeRow2Strip3Strip1 = new pStrip(0);
                sellerCell3.pElements.Add(primeRow2Strip3Strip1);
                var primeRow2Strip3Strip1LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1LabelCell);
                var primeRow2Strip3Strip1ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip1.addCell(primeRow2Strip3Strip1ValueCell);
                primeRow2Strip3Strip1LabelCell.pElements.Add(new pText(iTaxnum2Text, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip1ValueCell.pElements.Add(new pText(deliveryDR["btaxnum2"].ToString(), defaultValueFont, StringAlignment.Near));
            }

            // Prime header row 2 strip 1 elements - buyer
            var buyerCell1 = primeRow2Strip1.addCell(10);
            buyerCell1.borderpadding[3] = 2;
            buyerCell1.padding[3] = 4;
            buyerCell1.borderpadding[2] = 0;
            buyerCell1.borderwidth[2] = 0;
            buyerCell1.padding[2] = 0;
            buyerCell1.pElements.Add(new pText(iBuyerText, new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));

            // Prime header row 2 strip 2 elements - buyer
            var buyerCell2 = primeRow2Strip2.addCell(10);
            buyerCell2.borderpadding[3] = 2;
            buyerCell2.padding[3] = 4;
            buyerCell2.borderpadding[0] = 0;
            buyerCell2.borderwidth[0] = 0;
            buyerCell2.padding[0] = 0;
            buyerCell2.borderpadding[2] = 0;
            buyerCell2.borderwidth[2] = 0;
            buyerCell2.padding[2] = 0;

            // Prime header row 2 strip 3 elements - buyer
            var buyerCell3 = primeRow2Strip3.addCell(10);
            buyerCell3.borderpadding[3] = 2;
            buyerCell3.padding[3] = 4;
            buyerCell3.borderpadding[0] = 0;
            buyerCell3.borderwidth[0] = 0;
            buyerCell3.padding[0] = 0;

            // Prime header row 2 strip 1 elements - buyer - name strip
            var primeRow2Strip1Strip2 = new pStrip(0);
            buyerCell1.pElements.Add(primeRow2Strip1Strip2);
            // Prime header row 2 strip 1 elements - buyer - name strip - label cell
            var primeRow2Strip1Strip2LabelCell = new pCell(primeRow2LabelCell, bilanguage ? 10 : 5);
            primeRow2Strip1Strip2.addCell(primeRow2Strip1Strip2LabelCell);
            // Prime header row 2 strip 1 elements - buyer - name strip - value cell
            var primeRow2Strip1Strip2ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 30 : 35);
            primeRow2Strip1Strip2.addCell(primeRow2Strip1Strip2ValueCell);
            // Prime header row 2 strip 1 elements - buyer - name strip - label
            primeRow2Strip1Strip2LabelCell.pElements.Add(new pText(iNameText, labelFont, StringAlignment.Near));
            // Prime header row 2 strip 1 elements - buyer - name strip - value
            primeRow2Strip1Strip2ValueCell.pElements.Add(new pText(deliveryDR["partnername"].ToString(), nameFont, StringAlignment.Near));

            // Prime header row 2 strip 2 elements - buyer - address strip
            var primeRow2Strip2Strip2 = new pStrip(0);
            buyerCell2.pElements.Add(primeRow2Strip2Strip2);
            // Prime header row 2 strip 2 elements - buyer - address strip - label cell
            var primeRow2Strip2Strip2LabelCell = new pCell(primeRow2LabelCell, bilanguage ? 10 : 5);
            primeRow2Strip2Strip2.addCell(primeRow2Strip2Strip2LabelCell);
            // Prime header row 2 strip 2 elements - buyer - address strip - value cell
            var primeRow2Strip2Strip2ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 30 : 35);
            primeRow2Strip2Strip2.addCell(primeRow2Strip2Strip2ValueCell);
            // Prime header row 2 strip 2 elements - buyer - address strip - label
            primeRow2Strip2Strip2LabelCell.pElements.Add(new pText(iAddressText, labelFont, StringAlignment.Near));
            primeRow2Strip2Strip2ValueCell.pElements.Add(new pText(iBuyerAddress, nameFont, StringAlignment.Near));

            // seller < -- > buyer
            buyerCell2.pElements.Add(spacer);


            // Prime header row 2 strip 3 elements - buyer
            if (printBTaxnum)
            {
                // Buyer details use the same strip layout as the seller's, in the order tax
                // number, EU tax number, bank, SWIFT, BAN, IBAN. The buyer has no phone, fax,
                // e-mail, permit or excise lines.
                var primeRow2Strip3Strip2 = new pStrip(0);
                buyerCell3.pElements.Add(primeRow2Strip3Strip2);
                var primeRow2Strip3Strip2LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip2.addCell(primeRow2Strip3Strip2LabelCell);
                var primeRow2Strip3Strip2ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip2.addCell(primeRow2Strip3Strip2ValueCell);
                primeRow2Strip3Strip2LabelCell.pElements.Add(new pText(iTaxnumText, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip2ValueCell.pElements.Add(new pText(deliveryDR["partnertaxnum"].ToString().Trim(" -".ToCharArray()), defaultValueFont, StringAlignment.Near));
            }

            if (printBEUTaxnum)
            {
                var primeRow2Strip3Strip2 = new pStrip(0);
                buyerCell3.pElements.Add(primeRow2Strip3Strip2);
                var primeRow2Strip3Strip2LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip2.addCell(primeRow2Strip3Strip2LabelCell);
                var primeRow2Strip3Strip2ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip2.addCell(primeRow2Strip3Strip2ValueCell);
                primeRow2Strip3Strip2LabelCell.pElements.Add(new pText(iEUTaxnumText, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip2ValueCell.pElements.Add(new pText(deliveryDR["partnereutaxnum"].ToString(), defaultValueFont, StringAlignment.Near));
            }

            if (printBBank)
            {
                var primeRow2Strip3Strip2 = new pStrip(0);
                buyerCell3.pElements.Add(primeRow2Strip3Strip2);
                var primeRow2Strip3Strip2LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip2.addCell(primeRow2Strip3Strip2LabelCell);
                var primeRow2Strip3Strip2ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip2.addCell(primeRow2Strip3Strip2ValueCell);
                primeRow2Strip3Strip2LabelCell.pElements.Add(new pText(iBankText, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip2ValueCell.pElements.Add(new pText(deliveryDR["partnerbank"].ToString(), defaultValueFont, StringAlignment.Near));
            }

            if (printBSwift)
            {
                var primeRow2Strip3Strip2 = new pStrip(0);
                buyerCell3.pElements.Add(primeRow2Strip3Strip2);
                var primeRow2Strip3Strip2LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip2.addCell(primeRow2Strip3Strip2LabelCell);
                var primeRow2Strip3Strip2ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip2.addCell(primeRow2Strip3Strip2ValueCell);
                primeRow2Strip3Strip2LabelCell.pElements.Add(new pText(iSwiftText, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip2ValueCell.pElements.Add(new pText(deliveryDR["partnerswift"].ToString(), defaultValueFont, StringAlignment.Near));
            }

            if (printBBan)
            {
                var primeRow2Strip3Strip2 = new pStrip(0);
                buyerCell3.pElements.Add(primeRow2Strip3Strip2);
                var primeRow2Strip3Strip2LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip2.addCell(primeRow2Strip3Strip2LabelCell);
                var primeRow2Strip3Strip2ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip2.addCell(primeRow2Strip3Strip2ValueCell);
                primeRow2Strip3Strip2LabelCell.pElements.Add(new pText(iBanText, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip2ValueCell.pElements.Add(new pText(deliveryDR["partnerban"].ToString().Trim(" -".ToCharArray()), defaultValueFont, StringAlignment.Near));
            }

            if (printBIban)
            {
                var primeRow2Strip3Strip2 = new pStrip(0);
                buyerCell3.pElements.Add(primeRow2Strip3Strip2);
                var primeRow2Strip3Strip2LabelCell = new pCell(primeRow2ValueCell, bilanguage ? 18 : 10);
                primeRow2Strip3Strip2.addCell(primeRow2Strip3Strip2LabelCell);
                var primeRow2Strip3Strip2ValueCell = new pCell(primeRow2ValueCell, bilanguage ? 22 : 30);
                primeRow2Strip3Strip2.addCell(primeRow2Strip3Strip2ValueCell);
                primeRow2Strip3Strip2LabelCell.pElements.Add(new pText(iIbanText, labelFont, StringAlignment.Near));
                primeRow2Strip3Strip2ValueCell.pElements.Add(new pText(deliveryDR["partneriban"].ToString(), defaultValueFont, StringAlignment.Near));
            }

            // Prime header row 3
            var primeRow3 = new pStrip(0);
            primeHeader.pElements.Add(primeRow3);

            // Prime header row 3 cell1
            var primeRow3Cell0 = primeRow3.addCell(10);
            var primeRow3Cell0Padding = new float[4] {6, 4, 6, 4};
            primeRow3Cell0.padding = primeRow3Cell0Padding;
            // Full-width comment row: the "Megjegyzés" label, the English word when bilingual, and
            // the row's comment, which in demo mode already starts with the sample sentence.
            primeRow3Cell0.pElements.Add(new pText("Megjegyzés" + (bilanguage ? " / Comment" : "") + ": " + deliveryDR["comment"], new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

            // Prime header row 4
            var labelFont2 = new Font("Arial", 9, FontStyle.Regular);
            var valueFont2 = new Font("Arial", 9, FontStyle.Bold);
            var primeRow4 = new pStrip(0);
            primeHeader.pElements.Add(primeRow4);

            // Five cells with arguments 20, 10, 10, 10 and 12 hold the order number, deliverydate,
            // transportdate, currency and document number. Each stacks the Hungarian label, the
            // English label when bilingual, a small spacer, and the value.
            var primeRow4Cell0 = primeRow4.addCell(20);
            primeRow4Cell0.pElements.Add(new pText("Megrendelés száma", labelFont2, StringAlignment.Center));
            if (bilanguage)
               primeRow4Cell0.pElements.Add(new pText("Order no.", valueFont, StringAlignment.Center));
            primeRow4Cell0.pElements.Add(new pSpacer(2));
            // An empty order number prints as "-" so the cell is never left blank.
            if (deliveryDR["ordernum"].ToString() == "")
                primeRow4Cell0.pElements.Add(new pText("-", valueFont2, StringAlignment.Center));
            else
                primeRow4Cell0.pElements.Add(new pText(deliveryDR["ordernum"].ToString(), valueFont2, StringAlignment.Center));

            var primeRow4Cell1 = primeRow4.addCell(10);
            primeRow4Cell1.pElements.Add(new pText("Kelt", labelFont2, StringAlignment.Center));
            if (bilanguage)
                primeRow4Cell1.pElements.Add(new pText("Date", valueFont, StringAlignment.Center));
            primeRow4Cell1.pElements.Add(new pSpacer(2));
            // Both dates go through DateTime.Parse on the field text and are printed as
            // yyyy.MM.dd. A value that cannot be parsed throws, which stops the layout.
            primeRow4Cell1.pElements.Add(new pText(DateTime.Parse(deliveryDR["deliverydate"].ToString()).ToString("yyyy.MM.dd."), valueFont2, StringAlignment.Center));

            var primeRow4Cell2 = primeRow4.addCell(10);
            primeRow4Cell2.pElements.Add(new pText("Szállítás", labelFont2, StringAlignment.Center));
            if (bilanguage)
                primeRow4Cell2.pElements.Add(new pText("Delivery", valueFont, StringAlignment.Center));
            primeRow4Cell2.pElements.Add(new pSpacer(2));
            primeRow4Cell2.pElements.Add(new pText(DateTime.Parse(deliveryDR["transportdate"].ToString()).ToString("yyyy.MM.dd."), valueFont2, StringAlignment.Center));

            var primeRow4Cell3 = primeRow4.addCell(10);
            primeRow4Cell3.pElements.Add(new pText("Pénznem", labelFont2, StringAlignment.Center));
            if (bilanguage)
                primeRow4Cell3.pElements.Add(new pText("Currency", valueFont, StringAlignment.Center));
            primeRow4Cell3.pElements.Add(new pSpacer(2));
            // Without price columns (ItemStyle 0 or below) the currency is shown as "-".
            primeRow4Cell3.pElements.Add(new pText((deliverynote.ItemStyle > 0 ? deliveryDR["currency"].ToString() : "-"), valueFont2, StringAlignment.Center));

            var primeRow4Cell4 = primeRow4.addCell(12);
            primeRow4Cell4.pElements.Add(new pText("Bizonylatszám", labelFont2, StringAlignment.Center));
            if (bilanguage)
                primeRow4Cell4.pElements.Add(new pText("Document no.", valueFont, StringAlignment.Center));
            primeRow4Cell4.pElements.Add(new pSpacer(2));
            // In demo mode this is the already rewritten number carrying the DEMÓ prefix.
            primeRow4Cell4.pElements.Add(new pText(deliveryDR["deliverynum"].ToString(), valueFont2, StringAlignment.Center));

            // Items header
            itemHeader = new pCell(10);
            itemHeader.borderwidth = noborder;
            itemHeader.padding = nopadding;

            // Borders and fonts and padding
            var labelFont4 = new Font("Arial", 7, FontStyle.Italic);
            var labelFontB4 = new Font("Arial", 7, FontStyle.Bold | FontStyle.Italic);
            var labelFont5 = new Font("Arial", 8, FontStyle.Italic);
            var labelFontB5 = new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic);

            var noitalicLabelCell = new pCell(10);
            noitalicLabelCell.borderwidth = noborder;
            noitalicLabelCell.bordercolor = Color.Blue;
            noitalicLabelCell.padding = smallpaddingCenter;

            // Built from the plain template and given its own padding (1, 1, 2, 1). Each header
            // column uses one of the two templates.
            var italicLabelCell = new pCell(noitalicLabelCell, -1);
            var italicLabelCellPadding = new float[4] {1, 1, 2, 1};
            italicLabelCell.padding = italicLabelCellPadding;

            itemHeader.pElements.Add(new pHorizRule(1.5f, 3));

            // ItemStyle 3 gives the wide two-row layout, 4 and 5 the compact layouts with the name
            // on its own row, and any other positive value the default priced layout (2 adds list
            // price and discount). Zero or below gives a price-free single-row layout.
            if (deliverynote.ItemStyle > 0)
            {
                // Item header group row 1
                var iG1Row1 = new pStrip(0);
                itemHeader.pElements.Add(iG1Row1);

                // Item header group row 2
                var iG1Row2 = new pStrip(0);
                itemHeader.pElements.Add(iG1Row2);

                if (deliverynote.ItemStyle == 3)
                {
                    // Item header group row 1 - Left cell
                    var iG1Row1LCell = new pCell(noitalicLabelCell, 4);
                    iG1Row1.addCell(iG1Row1LCell);
                    iG1Row1LCell.pElements.Add(new pText("#", labelFontB4, StringAlignment.Far));

                    // Item header group row 1 - Left cell
                    var iG1Row1CCell = new pCell(noitalicLabelCell, 13);
                    iG1Row1.addCell(iG1Row1CCell);
                    iG1Row1CCell.pElements.Add(new pText("Cikkszám", labelFont4, StringAlignment.Near));
                    if (bilanguage)
                        iG1Row1CCell.pElements.Add(new pText("Item no.", labelFont4, StringAlignment.Near));

                    // Item header group row 1 - Left cell
                    var iG1Row1RCell = new pCell(noitalicLabelCell, 18);
                    iG1Row1.addCell(iG1Row1RCell);
                    iG1Row1RCell.pElements.Add(new pText("Besorolási számok", labelFont4, StringAlignment.Near));

                    // Item header group row 2 - Left cell
                    var iG1Row2LCell = new pCell(italicLabelCell, 42);
                    // Despite their "row 2" names, these cells go into iG1Row1 and complete the
                    // first header row: 4 + 13 + 18 + 42 + 15 + 8 = 100.
                    iG1Row1.addCell(iG1Row2LCell);
                    if (Settings.Module.StockControl)
                        iG1Row2LCell.pElements.Add(new pText("Megnevezés [Gyári szám]", labelFontB5, StringAlignment.Near));
                    else
                        iG1Row2LCell.pElements.Add(new pText("Megnevezés", labelFontB5, StringAlignment.Near));
                    if (bilanguage)
                        iG1Row2LCell.pElements.Add(new pText("Description", labelFontB5, StringAlignment.Near));

                    // Item header group row 2 - Center cell
                    var iG1Row2CCell = new pCell(italicLabelCell, 15);
                    iG1Row1.addCell(iG1Row2CCell);
                    iG1Row2CCell.pElements.Add(new pText("Mennyiség Me.", labelFontB5, StringAlignment.Far));
                    if (bilanguage)
                        iG1Row2CCell.pElements.Add(new pText("Quantity Unit", labelFontB5, StringAlignment.Far));

                    // Empty cell closing the first row.
                    var iG1Row2RCell = new pCell(italicLabelCell, 8);
                    iG1Row1.addCell(iG1Row2RCell);

                    // Item header group row 1 - Right cell

                    var iG2Row1LCell = new pCell(italicLabelCell, 40);
                    // The second row starts with an empty 40 cell followed by five 12 columns:
                    // unit price, VAT %, net value, VAT amount and gross value, again summing to
                    // 100.
                    iG1Row2.addCell(iG2Row1LCell);

                    var iG2Row2LCell = new pCell(noitalicLabelCell, 12);
                    iG1Row2.addCell(iG2Row2LCell);
                    iG2Row2LCell.pElements.Add(new pText("Egységár", labelFont4, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row2LCell.pElements.Add(new pText("Net unit price", labelFont4, StringAlignment.Far));

                    var iG2Row2CCell = new pCell(noitalicLabelCell, 12);
                    iG1Row2.addCell(iG2Row2CCell);
                    iG2Row2CCell.pElements.Add(new pText("ÁFA%", labelFont4, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row2CCell.pElements.Add(new pText("VAT%", labelFont4, StringAlignment.Far));


                    var iG2Row2RCell = new pCell(noitalicLabelCell, 12);
                    iG1Row2.addCell(iG2Row2RCell);
                    // With foreignNoVAT, the net column is labelled simply as value.
                    iG2Row2RCell.pElements.Add(new pText((foreignNoVAT ? "Érték" : "Nettó érték"), labelFont4, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row2RCell.pElements.Add(new pText((foreignNoVAT ? "Value" : "Net price"), labelFont4, StringAlignment.Far));

                    var iG2Row2RCell1 = new pCell(italicLabelCell, 12);
                    iG1Row2.addCell(iG2Row2RCell1);
                    iG2Row2RCell1.pElements.Add(new pText("ÁFA érték", labelFont5, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row2RCell1.pElements.Add(new pText("VAT price", labelFont5, StringAlignment.Far));

                    var iG2Row2RCell2 = new pCell(italicLabelCell, 12);
                    iG1Row2.addCell(iG2Row2RCell2);
                    iG2Row2RCell2.pElements.Add(new pText("Bruttó érték", labelFontB5, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row2RCell2.pElements.Add(new pText("Gross price", labelFontB5, StringAlignment.Far));
                }
                else if (deliverynote.ItemStyle == 4 || deliverynote.ItemStyle == 5)
                {
                    // Item header group row 1 - Left cell
                    var iG1Row3LCell = new pCell(noitalicLabelCell, 4);
                    iG1Row1.addCell(iG1Row3LCell);
                    iG1Row3LCell.pElements.Add(new pText("#", labelFontB4, StringAlignment.Far));

                    var iG1Row3CCell = new pCell(italicLabelCell, 96);
                    iG1Row1.addCell(iG1Row3CCell);
                    if (Settings.Module.StockControl)
                        iG1Row3CCell.pElements.Add(new pText("Megnevezés [Gyári szám]", labelFontB5, StringAlignment.Near));
                    else
                        iG1Row3CCell.pElements.Add(new pText("Megnevezés", labelFontB5, StringAlignment.Near));
                    if (bilanguage)
                        iG1Row3CCell.pElements.Add(new pText("Description", labelFontB5, StringAlignment.Near));

                    // Item header group row 2 - Left cell
                    var iG1Row3RCell = new pCell(italicLabelCell, 4);
                    iG1Row2.addCell(iG1Row3RCell);

                    // Item header group row 2 - Left cell
                    var iG1Row4LCell = new pCell(noitalicLabelCell, 13);
                    iG1Row2.addCell(iG1Row4LCell);
                    iG1Row4LCell.pElements.Add(new pText("Cikkszám", labelFont4, StringAlignment.Near));
                    if (bilanguage)
                        iG1Row4LCell.pElements.Add(new pText("Item no.", labelFont4, StringAlignment.Near));

                    // Item header group row 2 - Left cell
                    var iG1Row4CCell = new pCell(noitalicLabelCell, 14);
                    iG1Row2.addCell(iG1Row4CCell);
                    iG1Row4CCell.pElements.Add(new pText("Besorolási számok", labelFont4, StringAlignment.Near));

                    // Item header group row 2 - Left cell
                    var iG1Row4RCell = new pCell(italicLabelCell, 12);
                    iG1Row2.addCell(iG1Row4RCell);
                    iG1Row4RCell.pElements.Add(new pText("Mennyiség Me.", labelFontB5, StringAlignment.Far));
                    if (bilanguage)
                        iG1Row4RCell.pElements.Add(new pText("Quantity Unit", labelFontB5, StringAlignment.Far));

                    // Item header group row 2 - Center cell
                    var iG2Row4CCell = new pCell(noitalicLabelCell, 12);
                    iG1Row2.addCell(iG2Row4CCell);
                    iG2Row4CCell.pElements.Add(new pText("Egységár", labelFont4, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row4CCell.pElements.Add(new pText("Net unit price", labelFont4, StringAlignment.Far));

                    var iG2Row4RCell = new pCell(noitalicLabelCell, 9);
                    iG1Row2.addCell(iG2Row4RCell);
                    iG2Row4RCell.pElements.Add(new pText("ÁFA%", labelFont4, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row4RCell.pElements.Add(new pText("VAT%", labelFont4, StringAlignment.Far));


                    var iG2Row4RCell1 = new pCell(noitalicLabelCell, 12);
                    iG1Row2.addCell(iG2Row4RCell1);
                    iG2Row4RCell1.pElements.Add(new pText((foreignNoVAT ? "Érték" : "Nettó érték"), labelFont4, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row4RCell1.pElements.Add(new pText((foreignNoVAT ? "Value" : "Net price"), labelFont4, StringAlignment.Far));

                    var iG2Row4RCell2 = new pCell(italicLabelCell, 12);
                    iG1Row2.addCell(iG2Row4RCell2);
                    iG2Row4RCell2.pElements.Add(new pText("ÁFA érték", labelFont5, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row4RCell2.pElements.Add(new pText("VAT price", labelFont5, StringAlignment.Far));

                    var iG2Row4RCell3 = new pCell(italicLabelCell, 12);
                    iG1Row2.addCell(iG2Row4RCell3);
                    iG2Row4RCell3.pElements.Add(new pText("Bruttó érték", labelFontB5, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row4RCell3.pElements.Add(new pText("Gross price", labelFontB5, StringAlignment.Far));
                }
                else
                {
                    // Item header group row 1 - Left cell
                    var iG1Row3LCell = new pCell(noitalicLabelCell, 4);
                    iG1Row1.addCell(iG1Row3LCell);
                    iG1Row3LCell.pElements.Add(new pText("#", labelFontB4, StringAlignment.Far));

                    var iG1Row3CCell = new pCell(italicLabelCell, 45);
                    iG1Row1.addCell(iG1Row3CCell);
                    if (Settings.Module.StockControl)
                        iG1Row3CCell.pElements.Add(new pText("Megnevezés [Gyári szám]", labelFontB5, StringAlignment.Near));
                    else
                        iG1Row3CCell.pElements.Add(new pText("Megnevezés", labelFontB5, StringAlignment.Near));
                    if (bilanguage)
                        iG1Row3CCell.pElements.Add(new pText("Description", labelFontB5, StringAlignment.Near));

                    var iG1Row3RCell = new pCell(italicLabelCell, 15);
                    iG1Row1.addCell(iG1Row3RCell);
                    iG1Row3RCell.pElements.Add(new pText("Mennyiség Me.", labelFontB5, StringAlignment.Far));
                    if (bilanguage)
                        iG1Row3RCell.pElements.Add(new pText("Quantity Unit", labelFontB5, StringAlignment.Far));

                    var iG2Row3CCell = new pCell(italicLabelCell, 12);
                    iG1Row1.addCell(iG2Row3CCell);
                    iG2Row3CCell.pElements.Add(new pText("Bruttó egys.", labelFont5, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row3CCell.pElements.Add(new pText("Gross unit pr.", labelFont5, StringAlignment.Far));

                    var iG2Row3CCell1 = new pCell(italicLabelCell, 12);
                    iG1Row1.addCell(iG2Row3CCell1);
                    iG2Row3CCell1.pElements.Add(new pText("ÁFA érték", labelFont5, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row3CCell1.pElements.Add(new pText("VAT price", labelFont5, StringAlignment.Far));

                    var iG2Row3RCell = new pCell(italicLabelCell, 12);
                    iG1Row1.addCell(iG2Row3RCell);
                    iG2Row3RCell.pElements.Add(new pText("Bruttó érték", labelFontB5, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row3RCell.pElements.Add(new pText("Gross price", labelFontB5, StringAlignment.Far));

                    // Item header group row 2 - Left cell
                    var iG1Row4LCell = new pCell(italicLabelCell, 4);
                    iG1Row2.addCell(iG1Row4LCell);

                    // Item header group row 2 - Left cell
                    var iG1Row4CCell = new pCell(noitalicLabelCell, 17);
                    iG1Row2.addCell(iG1Row4CCell);
                    iG1Row4CCell.pElements.Add(new pText("Cikkszám", labelFont4, StringAlignment.Near));
                    if (bilanguage)
                        iG1Row4CCell.pElements.Add(new pText("Item no.", labelFont4, StringAlignment.Near));

                    // Item header group row 2 - Left cell
                    var iG1Row4RCell = new pCell(noitalicLabelCell, 22);
                    iG1Row2.addCell(iG1Row4RCell);
                    iG1Row4RCell.pElements.Add(new pText("Besorolási számok", labelFont4, StringAlignment.Near));

                    // Item header group row 2 - Left cell
                    var iG2Row4RCell = new pCell(noitalicLabelCell, 12);
                    iG1Row2.addCell(iG2Row4RCell);
                    // List-price and discount headings appear only for ItemStyle 2. In the other
                    // styles these cells stay empty, so the remaining columns keep their
                    // positions.
                    if (deliverynote.ItemStyle == 2)
                    {
                        iG2Row4RCell.pElements.Add(new pText("Listaár", labelFont4, StringAlignment.Far));
                        if (bilanguage)
                            iG2Row4RCell.pElements.Add(new pText("List price", labelFont4, StringAlignment.Far));
                    }

                    // Item header group row 2 - Center cell
                    var iG2Row4CCell = new pCell(noitalicLabelCell, 9);
                    iG1Row2.addCell(iG2Row4CCell);
                    if (deliverynote.ItemStyle == 2)
                    {
                        iG2Row4CCell.pElements.Add(new pText("Engedm.", labelFont4, StringAlignment.Far));
                        if (bilanguage)
                            iG2Row4CCell.pElements.Add(new pText("Discount", labelFont4, StringAlignment.Far));
                    }

                    var iG2Row4RCell1 = new pCell(noitalicLabelCell, 12);
                    iG1Row2.addCell(iG2Row4RCell1);
                    iG2Row4RCell1.pElements.Add(new pText("Egységár", labelFont4, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row4RCell1.pElements.Add(new pText("Net unit price", labelFont4, StringAlignment.Far));

                    var iG2Row4RCell2 = new pCell(noitalicLabelCell, 12);
                    iG1Row2.addCell(iG2Row4RCell2);
                    iG2Row4RCell2.pElements.Add(new pText("ÁFA%", labelFont4, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row4RCell2.pElements.Add(new pText("VAT%", labelFont4, StringAlignment.Far));


                    var iG2Row4RCell3 = new pCell(noitalicLabelCell, 12);
                    iG1Row2.addCell(iG2Row4RCell3);
                    iG2Row4RCell3.pElements.Add(new pText((foreignNoVAT ? "Érték" : "Nettó érték"), labelFont4, StringAlignment.Far));
                    if (bilanguage)
                        iG2Row4RCell3.pElements.Add(new pText((foreignNoVAT ? "Value" : "Net price"), labelFont4, StringAlignment.Far));
                }
            }
            else
            {
                // Item header group row 1
                var iG1Row1 = new pStrip(0);
                // Price-free layout: a single row of number, name, quantity, item number and
                // classification (4 + 42 + 15 + 17 + 22).
                itemHeader.pElements.Add(iG1Row1);

                var iG1Row1LCell = new pCell(noitalicLabelCell, 4);
                iG1Row1.addCell(iG1Row1LCell);

                iG1Row1LCell.pElements.Add(new pText("#", labelFontB4, StringAlignment.Far));
                var leftCol1 = new pCell(italicLabelCell, 42);
                iG1Row1.addCell(leftCol1);

                if(Settings.Module.StockControl)
                    leftCol1.pElements.Add(new pText("Megnevezés [Gyári szám]", labelFontB5, StringAlignment.Near));
                else
                    leftCol1.pElements.Add(new pText("Megnevezés", labelFontB5, StringAlignment.Near));
                if (bilanguage)
                    leftCol1.pElements.Add(new pText("Description", labelFontB5, StringAlignment.Near));

                var realCol2 = new pCell(italicLabelCell, 15);
                iG1Row1.addCell(realCol2);
                realCol2.pElements.Add(new pText("Mennyiség Me.", labelFontB5, StringAlignment.Far));
                if (bilanguage)
                    realCol2.pElements.Add(new pText("Quantity Unit", labelFontB5, StringAlignment.Far));

                var realCol3 = new pCell(noitalicLabelCell, 17);
                iG1Row1.addCell(realCol3);
                realCol3.pElements.Add(new pText("Cikkszám", labelFont4, StringAlignment.Near));
                if (bilanguage)
                    realCol3.pElements.Add(new pText("Item no.", labelFont4, StringAlignment.Near));

                var realCol4 = new pCell(noitalicLabelCell, 22);
                iG1Row1.addCell(realCol4);
                realCol4.pElements.Add(new pText("Besorolási számok", labelFont4, StringAlignment.Near));
            }

            // A second 1.5 rule closes the header, matching the one above it.
            itemHeader.pElements.Add(new pHorizRule(1.5f, 3));

            // itemcells
            itemLines = new ArrayList();

            // Item cell fonts: 6-point for the light compact style and 7- and 8-point for the
            // others, each in regular and bold.
            var labelFontI = new Font("Arial", 6, FontStyle.Regular);
            var labelFontBI = new Font("Arial", 6, FontStyle.Bold);
            var labelFontI2 = new Font("Arial", 7, FontStyle.Regular);
            var labelFontBI2 = new Font("Arial", 7, FontStyle.Bold);
            var labelFontI3 = new Font("Arial", 8, FontStyle.Regular);
            var labelFontBI3 = new Font("Arial", 8, FontStyle.Bold);

            // Item templates mirror the header ones; the italic variant differs only in its
            // padding (1, 1, 3, 1).
            var noitalicLabelCellI = new pCell(10);
            noitalicLabelCellI.borderwidth = noborder;
            noitalicLabelCellI.bordercolor = Color.Blue;
            noitalicLabelCellI.padding = smallpaddingCenter;

            var italicLabelCellI = new pCell(noitalicLabelCellI, -1);
            var italicLabelCellPaddingI = new float[4] {1, 1, 3, 1};
            italicLabelCellI.padding = italicLabelCellPaddingI;

            // Padding for each outer item cell: only entry 2 is non-zero.
            var leftCommentCellPadding = new float[4] {0, 0, 2, 0};
            // Running item number printed as "1.", "2.", and so on; each layout branch increments
            // it once per item.
            var itemNum = 0;

            // Builds one cell per item row, in table order, and adds it to itemLines before
            // filling it. This keeps itemLines[i] matched with itemsDT.Rows[i] whatever the branch
            // adds.
            foreach (DataRow item in itemsDT.Rows)
            {
                // Item cell
                var ic = new pCell(10);
                ic.borderwidth = noborder;
                ic.padding = leftCommentCellPadding;
                itemLines.Add(ic);

                if (deliverynote.ItemStyle > 0)
                {
                    // Two strips per item. The first carries number, item number, classification,
                    // name, quantity and an empty 8. The second has an empty 40, then unit price,
                    // VAT %, net value, VAT amount and gross value. The numeric arguments repeat
                    // those of the style-3 header.
                    if (deliverynote.ItemStyle == 3)
                    {
                        // Item strips
                        var itemStrip1 = new pStrip(0);
                        ic.pElements.Add(itemStrip1);
                        var itemStrip2 = new pStrip(0);
                        ic.pElements.Add(itemStrip2);

                        var itemStrip1Cell1 = new pCell(noitalicLabelCellI, 4);
                        itemStrip1.addCell(itemStrip1Cell1);
                        itemNum++;
                        itemStrip1Cell1.pElements.Add(new pText(itemNum + ".", labelFontBI2, StringAlignment.Far));

                        var itemStrip1Cell2 = new pCell(noitalicLabelCellI, 13);
                        itemStrip1.addCell(itemStrip1Cell2);
                        itemStrip1Cell2.pElements.Add(new pText(item["productcode"].ToString(), labelFontI2, StringAlignment.Near));

                        var itemStrip1Cell3 = new pCell(noitalicLabelCellI, 18);
                        itemStrip1.addCell(itemStrip1Cell3);
                        itemStrip1Cell3.pElements.Add(new pText(item["productimportnum"].ToString(), labelFontI2, StringAlignment.Near));

                        var itemStrip2Cell1 = new pCell(italicLabelCellI, 42);
                        itemStrip1.addCell(itemStrip2Cell1);
                        // With the stock module, the name gets the factory numbers from
                        // productfactorynum, a JSON string array: "[]" adds nothing, while
                        // ["S1","S2"] adds " [S1, S2]". The English name is inserted after " - "
                        // only when bilingual and non-empty.
                        if (Settings.Module.StockControl)
                            itemStrip2Cell1.pElements.Add(
                                new pText(
                                    item["productname"] +
                                    (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : "") +
                                    (item["productfactorynum"].ToString() == "[]"
                                        ? ""
                                        : " [" + string.Join(", ", JsonConvert.DeserializeObject<string[]>(item["productfactorynum"].ToString())) + "]"), labelFontBI3,
                                    StringAlignment.Near));
                        else
                            itemStrip2Cell1.pElements.Add(new pText(item["productname"] + (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : ""), labelFontBI3, StringAlignment.Near));

                        var itemStrip2Cell2 = new pCell(italicLabelCellI, 15);
                        itemStrip1.addCell(itemStrip2Cell2);
                        // Unit "-" prints "- -" instead of a quantity. Any other unit is formatted
                        // by the UnitFormatters entry for that unit, with the unit text appended.
                        if (item["productunit"].ToString() == "-")
                            itemStrip2Cell2.pElements.Add(new pText("- -", labelFontBI3, StringAlignment.Far));
                        else
                            itemStrip2Cell2.pElements.Add(new pText(UnitFormatters.Get(item["productunit"].ToString()).Format(Convert.ToDouble(item["productquantity"]), true) + " " + item["productunit"], labelFontBI3, StringAlignment.Far));

                        var itemStrip2Cell3 = new pCell(italicLabelCellI, 8);
                        itemStrip1.addCell(itemStrip2Cell3);

                        var itemStrip1Cell4 = new pCell(italicLabelCellI, 40);
                        itemStrip2.addCell(itemStrip1Cell4);


                        var itemStrip2Cell1Cell1 = new pCell(noitalicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell1Cell1);
                        // Net unit price passes productprice through Constants.Round with 2 and
                        // then removes the discount percentage. A rounded price of 1000.46 with a
                        // 10 discount gives 900.414, printed as "900.41" with the culture's
                        // separators.
                        itemStrip2Cell1Cell1.pElements.Add(new pText((Constants.Round(double.Parse(item["productprice"].ToString()), 2) * (1 - (double.Parse(item["productdiscount"].ToString()) / 100))).ToString("#,##0.00"), labelFontI2, StringAlignment.Far));


                        var itemStrip2Cell1Cell2 = new pCell(noitalicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell1Cell2);
                        // The VAT rate prints with at most two decimals: 27 gives "27 %" and 5.5
                        // gives "5.5 %" with the culture's decimal mark. For foreignNoVAT it is
                        // always "0 %".
                        itemStrip2Cell1Cell2.pElements.Add(new pText(foreignNoVAT ? "0 %" : $"{double.Parse(item["producttax"].ToString()):0.##} %", labelFontI2, StringAlignment.Far));


                        var itemStrip2Cell1Cell3 = new pCell(noitalicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell1Cell3);
                        // Net value, VAT amount and gross value come straight from the row's
                        // productvalue, producttaxvalue and productsubtotal; none of them is
                        // recomputed here.
                        itemStrip2Cell1Cell3.pElements.Add(new pText(double.Parse(item["productvalue"].ToString()).ToString("#,##0.00"), labelFontI2, StringAlignment.Far));


                        var itemStrip2Cell1Cell4 = new pCell(italicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell1Cell4);
                        itemStrip2Cell1Cell4.pElements.Add(new pText(double.Parse(item["producttaxvalue"].ToString()).ToString("#,##0.00"), labelFontI3, StringAlignment.Far));


                        var itemStrip2Cell1Cell5 = new pCell(italicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell1Cell5);
                        itemStrip2Cell1Cell5.pElements.Add(new pText(double.Parse(item["productsubtotal"].ToString()).ToString("#,##0.00"), labelFontBI3, StringAlignment.Far));


                        // Comment
                        if (item["productcomment"].ToString() != "")
                        {
                            // Optional comment strip after the item's rows. It holds a 4-wide lead
                            // cell and a 92-wide comment, and the same lead cell object is added
                            // again at the end, for a total of 100.
                            var itemStrip1C = new pStrip(0);
                            ic.pElements.Add(itemStrip1C);

                            var itemStrip1CCell1 = new pCell(italicLabelCellI, 4);
                            itemStrip1C.addCell(itemStrip1CCell1);

                            var itemStrip1CCell2 = new pCell(noitalicLabelCellI, 92);
                            itemStrip1C.addCell(itemStrip1CCell2);
                            itemStrip1CCell2.pElements.Add(new pText(item["productcomment"].ToString(), labelFontI3, StringAlignment.Near));

                            new pCell(italicLabelCellI, 4);
                            itemStrip1C.addCell(itemStrip1CCell1);
                        }
                    }
                        // Compact view
                    else if (deliverynote.ItemStyle == 4)
                    {
                        // Compact layout: the name row comes first, then the optional comment,
                        // then the detail row. The detail row holds item number, classification,
                        // quantity, unit price, VAT %, net, VAT and gross, so the comment sits
                        // between the name and the figures.
                        var itemStrip1 = new pStrip(0);
                        ic.pElements.Add(itemStrip1);
                        var itemStrip1Cell1 = new pCell(noitalicLabelCellI, 4);
                        itemStrip1.addCell(itemStrip1Cell1);
                        itemNum++;
                        itemStrip1Cell1.pElements.Add(new pText(itemNum + ".", labelFontBI2, StringAlignment.Far));

                        var itemStrip1Cell2 = new pCell(italicLabelCellI, 96);
                        itemStrip1.addCell(itemStrip1Cell2);

                        if (Settings.Module.StockControl)
                            itemStrip1Cell2.pElements.Add(
                                new pText(
                                    item["productname"] +
                                    (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : "") +
                                    (item["productfactorynum"].ToString() == "[]"
                                        ? ""
                                        : " [" + string.Join(", ", JsonConvert.DeserializeObject<string[]>(item["productfactorynum"].ToString())) + "]"), labelFontBI3,
                                    StringAlignment.Near));
                        else
                            itemStrip1Cell2.pElements.Add(new pText(item["productname"] + (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : ""), labelFontBI3, StringAlignment.Near));

                        // Comment
                        if (item["productcomment"].ToString() != "")
                        {
                            var itemStrip1C = new pStrip(0);
                            ic.pElements.Add(itemStrip1C);

                            var itemStrip1CCell1 = new pCell(italicLabelCellI, 4);
                            itemStrip1C.addCell(itemStrip1CCell1);

                            var itemStrip1CCell2 = new pCell(noitalicLabelCellI, 92);
                            itemStrip1C.addCell(itemStrip1CCell2);
                            itemStrip1CCell2.pElements.Add(new pText(item["productcomment"].ToString(), labelFontI3, StringAlignment.Near));

                            new pCell(italicLabelCellI, 4);
                            itemStrip1C.addCell(itemStrip1CCell1);
                        }

                        var itemStrip2 = new pStrip(0);
                        ic.pElements.Add(itemStrip2);

                        var itemStrip2Cell1 = new pCell(italicLabelCellI, 4);
                        itemStrip2.addCell(itemStrip2Cell1);

                        var itemStrip2Cell2 = new pCell(noitalicLabelCellI, 13);
                        itemStrip2.addCell(itemStrip2Cell2);
                        itemStrip2Cell2.pElements.Add(new pText(item["productcode"].ToString(), labelFontI2, StringAlignment.Near));

                        var itemStrip2Cell3 = new pCell(noitalicLabelCellI, 14);
                        itemStrip2.addCell(itemStrip2Cell3);
                        itemStrip2Cell3.pElements.Add(new pText(item["productimportnum"].ToString(), labelFontI2, StringAlignment.Near));

                        var itemStrip2Cell4 = new pCell(italicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell4);
                        if (item["productunit"].ToString() == "-")
                            itemStrip2Cell4.pElements.Add(new pText("- -", labelFontBI3, StringAlignment.Far));
                        else
                            itemStrip2Cell4.pElements.Add(new pText(UnitFormatters.Get(item["productunit"].ToString()).Format(Convert.ToDouble(item["productquantity"]), true) + " " + item["productunit"], labelFontBI3, StringAlignment.Far));

                        var itemStrip2Cell1Cell1 = new pCell(noitalicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell1Cell1);
                        itemStrip2Cell1Cell1.pElements.Add(new pText((Constants.Round(double.Parse(item["productprice"].ToString()), 2) * (1 - (double.Parse(item["productdiscount"].ToString()) / 100))).ToString("#,##0.00"), labelFontI2, StringAlignment.Far));


                        var itemStrip2Cell1Cell2 = new pCell(noitalicLabelCellI, 9);
                        itemStrip2.addCell(itemStrip2Cell1Cell2);
                        itemStrip2Cell1Cell2.pElements.Add(new pText(foreignNoVAT ? "0 %" : $"{double.Parse(item["producttax"].ToString()):0.##} %", labelFontI2, StringAlignment.Far));


                        var itemStrip2Cell1Cell3 = new pCell(noitalicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell1Cell3);
                        itemStrip2Cell1Cell3.pElements.Add(new pText(double.Parse(item["productvalue"].ToString()).ToString("#,##0.00"), labelFontI2, StringAlignment.Far));


                        var itemStrip2Cell1Cell4 = new pCell(italicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell1Cell4);
                        itemStrip2Cell1Cell4.pElements.Add(new pText(double.Parse(item["producttaxvalue"].ToString()).ToString("#,##0.00"), labelFontI3, StringAlignment.Far));


                        var itemStrip2Cell1Cell5 = new pCell(italicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell1Cell5);
                        itemStrip2Cell1Cell5.pElements.Add(new pText(double.Parse(item["productsubtotal"].ToString()).ToString("#,##0.00"), labelFontBI3, StringAlignment.Far));
                    }
                        // Light compact view
                    else if (deliverynote.ItemStyle == 5)
                    {
                        // Light compact layout: same order as the compact one, but every text uses
                        // the 6-point fonts. Each item ends with a thin light-grey rule before the
                        // next item.
                        var itemStrip1 = new pStrip(0);
                        ic.pElements.Add(itemStrip1);
                        var itemStrip1Cell1 = new pCell(noitalicLabelCellI, 4);
                        itemStrip1.addCell(itemStrip1Cell1);
                        itemNum++;
                        itemStrip1Cell1.pElements.Add(new pText(itemNum + ".", labelFontBI, StringAlignment.Far));

                        var itemStrip1Cell2 = new pCell(italicLabelCellI, 96);
                        itemStrip1.addCell(itemStrip1Cell2);

                        if (Settings.Module.StockControl)
                            itemStrip1Cell2.pElements.Add(
                                new pText(
                                    item["productname"] +
                                    (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : "") +
                                    (item["productfactorynum"].ToString() == "[]"
                                        ? ""
                                        : " [" + string.Join(", ", JsonConvert.DeserializeObject<string[]>(item["productfactorynum"].ToString())) + "]"), labelFontBI,
                                    StringAlignment.Near));
                        else
                            itemStrip1Cell2.pElements.Add(new pText(item["productname"] + (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : ""), labelFontBI, StringAlignment.Near));

                        // Comment
                        if (item["productcomment"].ToString() != "")
                        {
                            var itemStrip1C = new pStrip(0);
                            ic.pElements.Add(itemStrip1C);

                            var itemStrip1CCell1 = new pCell(italicLabelCellI, 4);
                            itemStrip1C.addCell(itemStrip1CCell1);

                            var itemStrip1CCell2 = new pCell(noitalicLabelCellI, 92);
                            itemStrip1C.addCell(itemStrip1CCell2);
                            itemStrip1CCell2.pElements.Add(new pText(item["productcomment"].ToString(), labelFontI, StringAlignment.Near));

                            new pCell(italicLabelCellI, 4);
                            itemStrip1C.addCell(itemStrip1CCell1);
                        }

                        var itemStrip2 = new pStrip(0);
                        ic.pElements.Add(itemStrip2);

                        var itemStrip2Cell1 = new pCell(italicLabelCellI, 4);
                        itemStrip2.addCell(itemStrip2Cell1);

                        var itemStrip2Cell2 = new pCell(noitalicLabelCellI, 13);
                        itemStrip2.addCell(itemStrip2Cell2);
                        itemStrip2Cell2.pElements.Add(new pText(item["productcode"].ToString(), labelFontI, StringAlignment.Near));

                        var itemStrip2Cell3 = new pCell(noitalicLabelCellI, 14);
                        itemStrip2.addCell(itemStrip2Cell3);
                        itemStrip2Cell3.pElements.Add(new pText(item["productimportnum"].ToString(), labelFontI, StringAlignment.Near));

                        var itemStrip2Cell4 = new pCell(italicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell4);
                        if (item["productunit"].ToString() == "-")
                            itemStrip2Cell4.pElements.Add(new pText("- -", labelFontBI, StringAlignment.Far));
                        else
                            itemStrip2Cell4.pElements.Add(new pText(UnitFormatters.Get(item["productunit"].ToString()).Format(Convert.ToDouble(item["productquantity"]), true) + " " + item["productunit"], labelFontBI, StringAlignment.Far));

                        var itemStrip2Cell1Cell1 = new pCell(noitalicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell1Cell1);
                        itemStrip2Cell1Cell1.pElements.Add(new pText((Constants.Round(double.Parse(item["productprice"].ToString()), 2) * (1 - (double.Parse(item["productdiscount"].ToString()) / 100))).ToString("#,##0.00"), labelFontI, StringAlignment.Far));


                        var itemStrip2Cell1Cell2 = new pCell(noitalicLabelCellI, 9);
                        itemStrip2.addCell(itemStrip2Cell1Cell2);
                        itemStrip2Cell1Cell2.pElements.Add(new pText(foreignNoVAT ? "0 %" : $"{double.Parse(item["producttax"].ToString()):0.##} %", labelFontI, StringAlignment.Far));


                        var itemStrip2Cell1Cell3 = new pCell(noitalicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell1Cell3);
                        itemStrip2Cell1Cell3.pElements.Add(new pText(double.Parse(item["productvalue"].ToString()).ToString("#,##0.00"), labelFontI, StringAlignment.Far));


                        var itemStrip2Cell1Cell4 = new pCell(italicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell1Cell4);
                        itemStrip2Cell1Cell4.pElements.Add(new pText(double.Parse(item["producttaxvalue"].ToString()).ToString("#,##0.00"), labelFontI, StringAlignment.Far));


                        var itemStrip2Cell1Cell5 = new pCell(italicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell1Cell5);
                        itemStrip2Cell1Cell5.pElements.Add(new pText(double.Parse(item["productsubtotal"].ToString()).ToString("#,##0.00"), labelFontBI, StringAlignment.Far));

                        // Transparent rule
                        ic.pElements.Add(new pHorizRule(0.5f, 0.25f, Color.FromArgb(255, 200, 200, 200)));
                    }
                    else
                    {
                        // Default priced layout, used for ItemStyle 1, 2 and any other positive
                        // value not handled above. The first strip holds name, quantity and gross
                        // figures. The second holds item number, classification, list price and
                        // discount (ItemStyle 2 only), net unit price, VAT % and net value. The
                        // comment comes last.
                        var itemStrip1 = new pStrip(0);
                        ic.pElements.Add(itemStrip1);
                        var itemStrip2 = new pStrip(0);
                        ic.pElements.Add(itemStrip2);

                        var itemStrip1Cell1 = new pCell(noitalicLabelCellI, 4);
                        itemStrip1.addCell(itemStrip1Cell1);
                        itemNum++;
                        itemStrip1Cell1.pElements.Add(new pText(itemNum + ".", labelFontBI2, StringAlignment.Far));

                        var itemStrip1Cell2 = new pCell(italicLabelCellI, 45);
                        itemStrip1.addCell(itemStrip1Cell2);
                        if (Settings.Module.StockControl)
                            itemStrip1Cell2.pElements.Add(
                                new pText(
                                    item["productname"] +
                                    (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : "") +
                                    (item["productfactorynum"].ToString() == "[]"
                                        ? ""
                                        : " [" + string.Join(", ", JsonConvert.DeserializeObject<string[]>(item["productfactorynum"].ToString())) + "]"), labelFontBI3,
                                    StringAlignment.Near));
                        else
                            itemStrip1Cell2.pElements.Add(new pText(item["productname"] + (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : ""), labelFontBI3, StringAlignment.Near));

                        var itemStrip1Cell3 = new pCell(italicLabelCellI, 15);
                        itemStrip1.addCell(itemStrip1Cell3);
                        if (item["productunit"].ToString() == "-")
                            itemStrip1Cell3.pElements.Add(new pText("- -", labelFontBI3, StringAlignment.Far));
                        else
                            itemStrip1Cell3.pElements.Add(new pText(UnitFormatters.Get(item["productunit"].ToString()).Format(Convert.ToDouble(item["productquantity"]), true) + " " + item["productunit"], labelFontBI3, StringAlignment.Far));

                        var itemStrip1Cell4 = new pCell(italicLabelCellI, 12);
                        itemStrip1.addCell(itemStrip1Cell4);
                        // Gross unit price is producttaxprice reduced by the discount, without the
                        // Constants.Round step applied to the net unit price. For example, 1270
                        // with a 10 discount gives 1,143.00.
                        itemStrip1Cell4.pElements.Add(new pText((double.Parse(item["producttaxprice"].ToString()) * (1 - (double.Parse(item["productdiscount"].ToString()) / 100))).ToString("#,##0.00"), labelFontI3, StringAlignment.Far));

                        var itemStrip1Cell5 = new pCell(italicLabelCellI, 12);
                        itemStrip1.addCell(itemStrip1Cell5);
                        itemStrip1Cell5.pElements.Add(new pText(double.Parse(item["producttaxvalue"].ToString()).ToString("#,##0.00"), labelFontI3, StringAlignment.Far));

                        var itemStrip1Cell6 = new pCell(italicLabelCellI, 12);
                        itemStrip1.addCell(itemStrip1Cell6);
                        itemStrip1Cell6.pElements.Add(new pText(double.Parse(item["productsubtotal"].ToString()).ToString("#,##0.00"), labelFontBI3, StringAlignment.Far));

                        var itemStrip2Cell1 = new pCell(italicLabelCellI, 4);
                        itemStrip2.addCell(itemStrip2Cell1);

                        var itemStrip2Cell2 = new pCell(noitalicLabelCellI, 17);
                        itemStrip2.addCell(itemStrip2Cell2);
                        itemStrip2Cell2.pElements.Add(new pText(item["productcode"].ToString(), labelFontI2, StringAlignment.Near));

                        var itemStrip2Cell3 = new pCell(noitalicLabelCellI, 22);
                        itemStrip2.addCell(itemStrip2Cell3);
                        itemStrip2Cell3.pElements.Add(new pText(item["productimportnum"].ToString(), labelFontI2, StringAlignment.Near));

                        var itemStrip2Cell4 = new pCell(noitalicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell4);
                        // The list-price and discount cells are always added so the columns stay
                        // aligned, but they get text only for ItemStyle 2.
                        if (deliverynote.ItemStyle == 2)
                            itemStrip2Cell4.pElements.Add(new pText(double.Parse(item["productprice"].ToString()).ToString("#,##0.00"), labelFontI2, StringAlignment.Far));

                        var itemStrip2Cell5 = new pCell(noitalicLabelCellI, 9);
                        itemStrip2.addCell(itemStrip2Cell5);
                        // The discount prints with exactly two decimals, so 10 gives "10.00 %"
                        // with the culture's decimal mark.
                        if (deliverynote.ItemStyle == 2)
                            itemStrip2Cell5.pElements.Add(new pText($"{double.Parse(item["productdiscount"].ToString()):0.00} %", labelFontI2, StringAlignment.Far));

                        var itemStrip2Cell6 = new pCell(noitalicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell6);
                        itemStrip2Cell6.pElements.Add(new pText((Constants.Round(double.Parse(item["productprice"].ToString()), 2) * (1 - (double.Parse(item["productdiscount"].ToString()) / 100))).ToString("#,##0.00"), labelFontI2, StringAlignment.Far));

                        var itemStrip2Cell7 = new pCell(noitalicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell7);
                        itemStrip2Cell7.pElements.Add(new pText(foreignNoVAT ? "0 %" : $"{double.Parse(item["producttax"].ToString()):0.##} %", labelFontI2, StringAlignment.Far));

                        var itemStrip2Cell8 = new pCell(noitalicLabelCellI, 12);
                        itemStrip2.addCell(itemStrip2Cell8);
                        itemStrip2Cell8.pElements.Add(new pText(double.Parse(item["productvalue"].ToString()).ToString("#,##0.00"), labelFontI2, StringAlignment.Far));

                        // Comment
                        if (item["productcomment"].ToString() != "")
                        {
                            var itemStrip1C = new pStrip(0);
                            ic.pElements.Add(itemStrip1C);

                            var itemStrip1CCell1 = new pCell(italicLabelCellI, 4);
                            itemStrip1C.addCell(itemStrip1CCell1);

                            var itemStrip1CCell2 = new pCell(noitalicLabelCellI, 92);
                            itemStrip1C.addCell(itemStrip1CCell2);
                            itemStrip1CCell2.pElements.Add(new pText(item["productcomment"].ToString(), labelFontI3, StringAlignment.Near));

                            new pCell(italicLabelCellI, 4);
                            itemStrip1C.addCell(itemStrip1CCell1);
                        }
                    }
                }
                else
                {
                    // Price-free layout: one strip with number, name, quantity, item number and
                    // classification, followed by the optional comment.
                    var itemStrip1 = new pStrip(0);
                    ic.pElements.Add(itemStrip1);

                    var itemStrip1Cell1 = new pCell(noitalicLabelCellI, 4);
                    itemStrip1.addCell(itemStrip1Cell1);
                    itemNum++;
                    itemStrip1Cell1.pElements.Add(new pText(itemNum + ".", labelFontBI2, StringAlignment.Far));

                    var itemStrip1Cell2 = new pCell(italicLabelCellI, 42);
                    itemStrip1.addCell(itemStrip1Cell2);
                    // Unlike the priced layouts, this one never adds the English name; only the
                    // factory numbers are added, and only with the stock module.
                    if (Settings.Module.StockControl)
                        itemStrip1Cell2.pElements.Add(
                            new pText(
                                item["productname"] +
                                (item["productfactorynum"].ToString() == "[]"
                                    ? ""
                                    : " [" + string.Join(", ", JsonConvert.DeserializeObject<string[]>(item["productfactorynum"].ToString())) + "]"), labelFontBI3,
                                StringAlignment.Near));
                    else
                        itemStrip1Cell2.pElements.Add(new pText(item["productname"].ToString(), labelFontBI3, StringAlignment.Near));

                    var itemStrip1Cell3 = new pCell(italicLabelCellI, 15);
                    itemStrip1.addCell(itemStrip1Cell3);
                    // Quantity is the raw field text rather than going through UnitFormatters; a
                    // "-" unit prints "- -".
                    itemStrip1Cell3.pElements.Add(new pText((item["productunit"].ToString() == "-" ? "-" : item["productquantity"].ToString()) + " " + item["productunit"], labelFontBI3, StringAlignment.Far));

                    var itemStrip1Cell5 = new pCell(noitalicLabelCellI, 17);
                    itemStrip1.addCell(itemStrip1Cell5);
                    itemStrip1Cell5.pElements.Add(new pText(item["productcode"].ToString(), labelFontI2, StringAlignment.Near));

                    var itemStrip1Cell6 = new pCell(noitalicLabelCellI, 22);
                    itemStrip1.addCell(itemStrip1Cell6);
                    itemStrip1Cell6.pElements.Add(new pText(item["productimportnum"].ToString(), labelFontI2, StringAlignment.Near));

                    // Comment
                    if (item["productcomment"].ToString() != "")
                    {
                        var itemStrip1C = new pStrip(0);
                        ic.pElements.Add(itemStrip1C);

                        var itemStrip1CCell1 = new pCell(italicLabelCellI, 4);
                        itemStrip1C.addCell(itemStrip1CCell1);

                        var itemStrip1CCell2 = new pCell(noitalicLabelCellI, 92);
                        itemStrip1C.addCell(itemStrip1CCell2);
                        itemStrip1CCell2.pElements.Add(new pText(item["productcomment"].ToString(), labelFontI3, StringAlignment.Near));

                        new pCell(italicLabelCellI, 4);
                        itemStrip1C.addCell(itemStrip1CCell1);
                    }
                }
            }

            // item summary
            summaryFooter = new pCell(10);
            summaryFooter.borderwidth = noborder;
            summaryFooter.padding = nopadding;

            // top padded, bottom padded
            var sfcPadding = new float[4] {2, 0, 2, 0};
            var summaryFooterCell = new pCell(10);
            summaryFooterCell.borderwidth = noborder;
            summaryFooterCell.bordercolor = Color.Blue;
            summaryFooterCell.padding = sfcPadding;

            // summary info 
            summaryFooter.pElements.Add(new pHorizRule(1, 3));

            var labelFontA = new Font("Arial", 9, FontStyle.Regular);
            var labelFontBA = new Font("Arial", 10, FontStyle.Bold);
            var labelFontIA = new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic);

            // ItemStyle 0 skips every amount, leaving only the signatures.
            if (deliverynote.ItemStyle != 0)
            {
                var tSumStrip = new pStrip(0);
                summaryFooter.pElements.Add(tSumStrip);
                var tSumStripCell1 = new pCell(summaryFooterCell, 50);
                tSumStrip.addCell(tSumStripCell1);
                tSumStripCell1.pElements.Add(new pText("Tételek összege" + (bilanguage ? " / Sum of items" : ""), labelFontA, StringAlignment.Near));

                var tSumStripCell2 = new pCell(summaryFooterCell, 50);
                tSumStrip.addCell(tSumStripCell2);
                // "Sum of items" prints the row's price field, not a total computed from the
                // items.
                tSumStripCell2.pElements.Add(new pText(double.Parse(deliveryDR["price"].ToString()).ToString("#,##0.00"), labelFontA, StringAlignment.Far));

                var tTaxStrip = new pStrip(0);
                summaryFooter.pElements.Add(tTaxStrip);
                // Tax table with four columns, 40 + 20 + 20 + 20: heading, rate names, net base
                // and VAT amount. Each column adds one text per tax entry, so the same index lines
                // up across the columns.
                var tTaxStripCell1 = new pCell(summaryFooterCell, 40);
                tTaxStrip.addCell(tTaxStripCell1);
                tTaxStripCell1.pElements.Add(new pText("Adótartalom", labelFontA, StringAlignment.Near));
                if (bilanguage)
                    tTaxStripCell1.pElements.Add(new pText("Summary of tax", labelFontA, StringAlignment.Near));


                var tTaxStripCell2 = new pCell(summaryFooterCell, 20);
                tTaxStrip.addCell(tTaxStripCell2);
                tTaxStripCell2.pElements.Add(new pText("ÁFA kulcs", labelFontIA, StringAlignment.Near));
                if (bilanguage)
                    tTaxStripCell2.pElements.Add(new pText("VAT rate", labelFontIA, StringAlignment.Near));

                // VAT-free notes show one fixed row instead of the per-tax lists: "ÁFA mentes",
                // the row's price as the base, and "0,00" as the VAT.
                if (foreignNoVAT)
                {
                    tTaxStripCell2.pElements.Add(new pText(bilanguage ? "ÁFA mentes / VAT free" : "ÁFA mentes", labelFontA, StringAlignment.Near));
                }
                else
                {
                    for (int i = 0; i < taxTypes.Count; i++)
                    {
                        tTaxStripCell2.pElements.Add(new pText(taxTypes[i], labelFontA, StringAlignment.Near));
                        if (!inHUF)
                        {
                            // When VAT applies and the currency is not HUF, the VAT column prints
                            // a second, HUF line for each entry. These blank texts give the rate
                            // and base columns the same number of lines, so the rows stay aligned.
                            tTaxStripCell2.pElements.Add(new pText(" ", labelFontA, StringAlignment.Near));
                        }
                    }
                }

                var tTaxStripCell3 = new pCell(summaryFooterCell, 20);
                tTaxStrip.addCell(tTaxStripCell3);
                tTaxStripCell3.pElements.Add(new pText("ÁFA alap", labelFontIA, StringAlignment.Far));
                if (bilanguage)
                    tTaxStripCell3.pElements.Add(new pText("Net value", labelFontIA, StringAlignment.Far));

                if (foreignNoVAT)
                {
                    tTaxStripCell3.pElements.Add(new pText(double.Parse(deliveryDR["price"].ToString()).ToString("#,##0.00"), labelFontA, StringAlignment.Far));
                }
                else
                {
                    for (int i = 0; i < taxTypes.Count; i++)
                    {
                        tTaxStripCell3.pElements.Add(new pText(taxBases[i].ToString("#,##0.00"), labelFontA, StringAlignment.Far));
                        if (!inHUF)
                        {
                            tTaxStripCell3.pElements.Add(new pText(" ", labelFontA, StringAlignment.Near));
                        }
                    }
                }

                var tTaxStripCell4 = new pCell(summaryFooterCell, 20);
                tTaxStrip.addCell(tTaxStripCell4);
                tTaxStripCell4.pElements.Add(new pText("ÁFA érték", labelFontIA, StringAlignment.Far));
                if (bilanguage)
                    tTaxStripCell4.pElements.Add(new pText("VAT price", labelFontIA, StringAlignment.Far));
                if (foreignNoVAT)
                {
                    // Fixed text with a comma as decimal mark, regardless of the current culture.
                    tTaxStripCell4.pElements.Add(new pText("0,00", labelFontA, StringAlignment.Far));
                }
                else
                {
                    for (int i = 0; i < taxTypes.Count; i++)
                    {
                        tTaxStripCell4.pElements.Add(new pText(taxSums[i].ToString("#,##0.00"), labelFontA, StringAlignment.Far));
                        if (!inHUF)
                        {
                            // The HUF equivalent is the VAT sum times the exchange rate. For
                            // example, 20 of tax at a rate of 390 prints "7,800.00 HUF", with
                            // separators set by the culture.
                            tTaxStripCell4.pElements.Add(new pText((taxSums[i] * currencyValue).ToString("#,##0.00") + " HUF", new Font("Arial", 7, FontStyle.Italic), StringAlignment.Far));
                        }
                    }
                }

                // Only HUF notes show a rounding line: totalprice minus the summed item subtotals.
                // For example, 12,345 minus 12,344.60 prints 0.40.
                if (inHUF)
                {
                    var tRoundStrip = new pStrip(0);
                    summaryFooter.pElements.Add(tRoundStrip);
                    var tRoundStripCell1 = new pCell(summaryFooterCell, 50);
                    tRoundStrip.addCell(tRoundStripCell1);
                    tRoundStripCell1.pElements.Add(new pText("Kerekítés", labelFontA, StringAlignment.Near));

                    var tRoundStripCell2 = new pCell(summaryFooterCell, 50);
                    tRoundStrip.addCell(tRoundStripCell2);
                    tRoundStripCell2.pElements.Add(new pText((double.Parse(deliveryDR["totalprice"].ToString()) - invoiceSum).ToString("#,##0.00"), labelFontA, StringAlignment.Far));
                }

                // totals
                summaryFooter.pElements.Add(new pHorizRule(1, 3));
                var tTotalStrip = new pStrip(0);
                summaryFooter.pElements.Add(tTotalStrip);
                var tTotalStripCell1 = new pCell(summaryFooterCell, 50);
                tTotalStrip.addCell(tTotalStripCell1);
                tTotalStripCell1.pElements.Add(new pText("VÉGÖSSZEG" + (bilanguage ? " / TOTAL VALUE" : ""), labelFontBA, StringAlignment.Near));

                var tTotalStripCell2 = new pCell(summaryFooterCell, 50);
                tTotalStrip.addCell(tTotalStripCell2);
                double tFinalTotal = double.Parse(deliveryDR["totalprice"].ToString());
                if (inHUF)
                {
                    // HUF totals drop their fraction with Math.Truncate, so 12,345.70 prints as
                    // 12,345.00 HUF. Other currencies keep the stored value.
                    tFinalTotal = Math.Truncate(tFinalTotal);
                }
                tTotalStripCell2.pElements.Add(new pSpacer(4));
                tTotalStripCell2.pElements.Add(new pText(tFinalTotal.ToString("#,##0.00") + " " + deliveryDR["currency"], labelFontBA, StringAlignment.Far));
                if (inHUF)
                {
                    // HUF totals also get an "Azaz:" line with Util.WrittenForm of the truncated
                    // total, added to the summary after the totals strip.
                    summaryFooter.pElements.Add(new pText("Azaz: " + Util.WrittenForm(tFinalTotal) + " HUF", labelFontBA, StringAlignment.Far));
                }
                else
                {
                    // Other currencies get the exchange-rate line under the total instead, using
                    // the row's currency and currencyValue text as stored.
                    tTotalStripCell2.pElements.Add(new pText("Árfolyam / Exchange rate: (1 " + deliveryDR["currency"] + " = " + deliveryDR["currencyValue"] + " HUF)", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                }
            }

            // The 100 spacer is part of the summary block, so the signatures are placed together
            // with the totals.
            summaryFooter.pElements.Add(new pSpacer(100));
            var signature = new pStrip(0);
            summaryFooter.pElements.Add(signature);

            // The signature row alternates blank and signature cells as 2, 3, 2, 3, 2.
            // signatureCell1 is added three times as the blank around the issuer and recipient
            // blocks.
            var signatureCell1 = new pCell(summaryFooterCell, 2);
            signature.addCell(signatureCell1);

            var signatureCell2 = new pCell(summaryFooterCell, 3);
            signature.addCell(signatureCell2);
            signatureCell2.pElements.Add(new pHorizRule(0.5f, 5));
            signatureCell2.pElements.Add(new pText("KIÁLLÍTOTTA", new Font("Arial", 8, FontStyle.Bold), StringAlignment.Center));
            if (bilanguage)
                signatureCell2.pElements.Add(new pText("ISSUED BY", new Font("Arial", 8, FontStyle.Bold), StringAlignment.Center));
            signature.addCell(signatureCell1);

            var signatureCell3 = new pCell(summaryFooterCell, 3);
            signature.addCell(signatureCell3);
            signatureCell3.pElements.Add(new pHorizRule(0.5f, 5));
            signatureCell3.pElements.Add(new pText("ÁTVÉTEL ELISMERÉSE", new Font("Arial", 8, FontStyle.Bold), StringAlignment.Center));
            if (bilanguage)
                signatureCell3.pElements.Add(new pText("RECIPIENT", new Font("Arial", 8, FontStyle.Bold), StringAlignment.Center));
            signature.addCell(signatureCell1);

            // software info footer
            summaryFooter.pElements.Add(new pSpacer(10));

            var lastPadding = new float[4] {2, 0, 0, 0};
            // Ends every page. Pagination reserves its height first and fills the gap above it
            // with a spacer.
            softwareFooter = new pCell(10);
            softwareFooter.borderwidth = noborder;
            softwareFooter.padding = lastPadding;
            softwareFooter.pElements.Add(new pHorizRule(0.25f, 2));
            softwareFooter.pElements.Add(new pText(Constants.documentSoftwareFooter, new Font("Arial", 6, FontStyle.Regular), StringAlignment.Near));
        }

        /// <summary>
        /// Builds the carried-in totals block placed after the secondary header on a continuation
        /// page. It shows the item count and the net, VAT and gross subtotals of every item placed
        /// on earlier pages. For ItemStyle 0 or below it returns an empty cell, as the price-free
        /// layout has no amounts.
        /// </summary>
        private pCell makePageHeader(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal)
        {
            // Cell defaults
            var noborder = new[] {0f, 0f, 0f, 0f};
            var nopadding = new[] {0f, 0f, 0f, 0f};

            var pageHeader = new pCell(10);
            pageHeader.borderwidth = noborder;
            pageHeader.padding = nopadding;

            if (deliverynote.ItemStyle > 0)
            {
                // Item summary
                // top padded, bottom padded
                var sfcPadding = new float[4] {2, 0, 2, 0};
                var summaryFooterCell = new pCell(10);
                summaryFooterCell.borderwidth = noborder;
                summaryFooterCell.bordercolor = Color.Blue;
                summaryFooterCell.padding = sfcPadding;

                var labelFontBIA = new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic);

                var tSumStrip = new pStrip(0);
                pageHeader.pElements.Add(tSumStrip);
                var tSumStripCell1 = new pCell(summaryFooterCell, 40);
                tSumStrip.addCell(tSumStripCell1);
                tSumStripCell1.pElements.Add(new pText("Áthozat", labelFontBIA, StringAlignment.Near));
                if (bilanguage)
                    tSumStripCell1.pElements.Add(new pText("Amount brought forward", labelFontBIA, StringAlignment.Near));

                // The item count appears in both languages when bilingual; 12 items gives "12
                // tétel / 12 items".
                tSumStripCell1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? " / " + itemCount + " items" : ""), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

                var tSumStripCell2 = new pCell(summaryFooterCell, 20);
                tSumStrip.addCell(tSumStripCell2);
                tSumStripCell2.pElements.Add(new pText("Nettó részösszeg", labelFontBIA, StringAlignment.Far));
                if (bilanguage)
                    tSumStripCell2.pElements.Add(new pText("Net subtotal", labelFontBIA, StringAlignment.Far));
                tSumStripCell2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

                var tSumStripCell3 = new pCell(summaryFooterCell, 20);
                tSumStrip.addCell(tSumStripCell3);
                tSumStripCell3.pElements.Add(new pText("ÁFA tartalom", labelFontBIA, StringAlignment.Far));
                if (bilanguage)
                    tSumStripCell3.pElements.Add(new pText("VAT subtotal", labelFontBIA, StringAlignment.Far));
                tSumStripCell3.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

                var tSumStripCell4 = new pCell(summaryFooterCell, 20);
                tSumStrip.addCell(tSumStripCell4);
                tSumStripCell4.pElements.Add(new pText("Bruttó részösszeg", labelFontBIA, StringAlignment.Far));
                if (bilanguage)
                    tSumStripCell4.pElements.Add(new pText("Gross subtotal", labelFontBIA, StringAlignment.Far));
                tSumStripCell4.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

                // summary info 
                pageHeader.pElements.Add(new pHorizRule(0.5f, 2));
            }

            return pageHeader;
        }

        /// <summary>
        /// Builds the block that closes a page before the items continue: the same four figures as
        /// makePageHeader, under the "Átvitel" label. It is rebuilt for each item tried, because
        /// its height is part of every fit check.
        /// </summary>
        private pCell makePageFooter(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal)
        {
            // Cell defaults
            var noborder = new[] {0f, 0f, 0f, 0f};
            var nopadding = new[] {0f, 0f, 0f, 0f};

            var pageFooter = new pCell(10);
            pageFooter.borderwidth = noborder;
            pageFooter.padding = nopadding;

            if (deliverynote.ItemStyle > 0)
            {
                // Item summary
                // top padded, bottom padded
                var sfcPadding = new float[4] {2, 0, 2, 0};
                var summaryFooterCell = new pCell(10);
                summaryFooterCell.borderwidth = noborder;
                summaryFooterCell.bordercolor = Color.Blue;
                summaryFooterCell.padding = sfcPadding;
                // Rules above and below the totals, matching the carried-in header block.
                pageFooter.pElements.Add(new pHorizRule(0.5f, 2));

                var labelFontBIA = new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic);

                var tSumStrip = new pStrip(0);
                pageFooter.pElements.Add(tSumStrip);
                var tSumStripCell1 = new pCell(summaryFooterCell, 40);
                tSumStrip.addCell(tSumStripCell1);
                tSumStripCell1.pElements.Add(new pText("Átvitel", labelFontBIA, StringAlignment.Near));
                if (bilanguage)
                    tSumStripCell1.pElements.Add(new pText("Amount bring forward", labelFontBIA, StringAlignment.Near));

                tSumStripCell1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? " / " + itemCount + " items" : ""), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

                var tSumStripCell2 = new pCell(summaryFooterCell, 20);
                tSumStrip.addCell(tSumStripCell2);
                tSumStripCell2.pElements.Add(new pText("Nettó részösszeg", labelFontBIA, StringAlignment.Far));
                if (bilanguage)
                    tSumStripCell2.pElements.Add(new pText("Net subtotal", labelFontBIA, StringAlignment.Far));
                tSumStripCell2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

                var tSumStripCell3 = new pCell(summaryFooterCell, 20);
                tSumStrip.addCell(tSumStripCell3);
                tSumStripCell3.pElements.Add(new pText("ÁFA tartalom", labelFontBIA, StringAlignment.Far));
                if (bilanguage)
                    tSumStripCell3.pElements.Add(new pText("VAT subtotal", labelFontBIA, StringAlignment.Far));
                tSumStripCell3.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

                var tSumStripCell4 = new pCell(summaryFooterCell, 20);
                tSumStrip.addCell(tSumStripCell4);
                tSumStripCell4.pElements.Add(new pText("Bruttó részösszeg", labelFontBIA, StringAlignment.Far));
                if (bilanguage)
                    tSumStripCell4.pElements.Add(new pText("Gross subtotal", labelFontBIA, StringAlignment.Far));
                tSumStripCell4.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

                // summary info 
                pageFooter.pElements.Add(new pHorizRule(0.5f, 2));
            }

            return pageFooter;
        }

        // Make secondary page header
        private pCell makeSecondaryHeader()
        {
            // Cell defaults
            var noborder = new[] {0f, 0f, 0f, 0f};
            var nopadding = new[] {0f, 0f, 0f, 0f};

            // Builds the header for every page after the first: document number, title and a page
            // text. Each call adds its page text to pageNumTexts, so it must be called exactly
            // once per continuation page, in page order, for the final numbering to match.
            var secondaryHeader = new pCell(10);
            secondaryHeader.borderwidth = noborder;
            secondaryHeader.padding = nopadding;

            // Secondary header
            var secondaryHeaderRow = new pStrip(0);

            var secondaryHeaderCell1 = new pCell(1);
            secondaryHeaderCell1.borderwidth = noborder;
            secondaryHeaderCell1.padding = nopadding;
            secondaryHeaderRow.addCell(secondaryHeaderCell1);

            var secondaryHeaderCell2 = new pCell(1);
            secondaryHeaderCell2.borderwidth = noborder;
            secondaryHeaderCell2.padding = nopadding;
            secondaryHeaderRow.addCell(secondaryHeaderCell2);

            var secondaryHeaderCell3 = new pCell(1);
            secondaryHeaderCell3.borderwidth = noborder;
            secondaryHeaderCell3.padding = nopadding;
            secondaryHeaderRow.addCell(secondaryHeaderCell3);

            secondaryHeaderCell1.pElements.Add(new pSpacer(2));

            // Shows deliverynum, so in demo mode the DEMÓ prefix appears here as well.
            var invoiceNumText = new pText("Bizonylatszám" + (bilanguage ? " / Document no." : "") + ": " + deliveryDR["deliverynum"], new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near);
            secondaryHeaderCell1.pElements.Add(invoiceNumText);
            secondaryHeaderCell2.pElements.Add(new pText(iTitle, new Font("Arial", 10, FontStyle.Bold), StringAlignment.Center));
            secondaryHeaderCell3.pElements.Add(new pSpacer(2));

            var pageText = new pText("Oldal" + (bilanguage ? " / Page" : "") + ": x / x", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far);
            secondaryHeaderCell3.pElements.Add(pageText);
            pageNumTexts.Add(pageText);

            secondaryHeader.pElements.Add(secondaryHeaderRow);
            secondaryHeader.pElements.Add(new pHorizRule(0.5f, 2));

            return secondaryHeader;
        }

        /// <summary>
        /// Builds the opener for a product group: a spacer, a hairline, the group name on a
        /// light-grey cell, and another spacer. Pagination places it before the first item of a new
        /// group, and only when that item fits together with it.
        /// </summary>
        private pCell makeGroupHeader(string group)
        {
            // Cell defaults
            var noborder = new[] {0f, 0f, 0f, 0f};
            var nopadding = new[] {0f, 0f, 0f, 0f};

            var groupHeader = new pCell(10);
            groupHeader.borderwidth = noborder;
            groupHeader.padding = nopadding;

            var smallpadding = new[] {2f, 0, 2f, 0};

            // Item cell
            var ic = new pCell(10);
            ic.borderwidth = noborder;
            ic.bordercolor = Color.Blue;
            ic.padding = smallpadding;

            // spacer - rule - groupheader - spacer
            groupHeader.pElements.Add(new pSpacer(3));
            groupHeader.pElements.Add(new pHorizRule(0.5f, 0.5f));

            var iCell = new pCell(ic, 100);
            iCell.pElements.Add(new pText(group, new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
            // Light grey (230, 230, 230) behind the group name, the same shade used by the group
            // summary cells.
            iCell.bgcolor = Color.FromArgb(255, 230, 230, 230);
            groupHeader.pElements.Add(iCell);

            groupHeader.pElements.Add(new pSpacer(3));

            return groupHeader;
        }

        /// <summary>
        /// Builds the grey subtotal row that closes a product group: item count plus the group's
        /// net, VAT and gross subtotals. Pagination first calls it with zeros, only to measure its
        /// height, then builds it again with the real group totals.
        /// </summary>
        private pCell makeGroupSummary(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal)
        {
            // Cell defaults
            var noborder = new[] {0f, 0f, 0f, 0f};
            var nopadding = new[] {0f, 0f, 0f, 0f};

            var groupSummary = new pCell(10);
            groupSummary.borderwidth = noborder;
            groupSummary.padding = nopadding;

            var smallpadding = new[] {2f, 0, 2f, 0};

            // Item cell
            var ic = new pCell(10);
            ic.borderwidth = noborder;
            ic.bordercolor = Color.Blue;
            ic.padding = smallpadding;

            // Item summary
            // top padded, bottom padded
            var tSumStrip = new pStrip(0);
            groupSummary.pElements.Add(tSumStrip);
            var tSumStripCell1 = new pCell(ic, 40);
            tSumStrip.addCell(tSumStripCell1);
            tSumStripCell1.pElements.Add(new pText("Csoport részösszegek", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
            if (bilanguage)
                tSumStripCell1.pElements.Add(new pText("Group summary", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));

            tSumStripCell1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? " / " + itemCount + " items" : ""), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Near));
            tSumStripCell1.bgcolor = Color.FromArgb(255, 230, 230, 230);

            var tSumStripCell2 = new pCell(ic, 20);
            tSumStrip.addCell(tSumStripCell2);
            tSumStripCell2.pElements.Add(new pText("Nettó részösszeg", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                tSumStripCell2.pElements.Add(new pText("Net subtotal", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            tSumStripCell2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Far));
            tSumStripCell2.bgcolor = Color.FromArgb(255, 230, 230, 230);

            var tSumStripCell3 = new pCell(ic, 20);
            tSumStrip.addCell(tSumStripCell3);
            tSumStripCell3.pElements.Add(new pText("ÁFA tartalom", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                tSumStripCell3.pElements.Add(new pText("VAT subtotal", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            tSumStripCell3.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Far));
            tSumStripCell3.bgcolor = Color.FromArgb(255, 230, 230, 230);

            var tSumStripCell4 = new pCell(ic, 20);
            tSumStrip.addCell(tSumStripCell4);
            tSumStripCell4.pElements.Add(new pText("Bruttó részösszeg", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                tSumStripCell4.pElements.Add(new pText("Gross subtotal", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            tSumStripCell4.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Far));
            tSumStripCell4.bgcolor = Color.FromArgb(255, 230, 230, 230);

            // spacer - rule - groupsummary - spacer
            groupSummary.pElements.Add(new pHorizRule(0.5f, 0.5f));
            groupSummary.pElements.Add(new pSpacer(3));

            return groupSummary;
        }

        /// <summary>
        /// The first call lays out every page into pages. Each call, including the first, then
        /// draws the first stored page, removes it, and sets HasMorePages while any remain. Layout
        /// consumes itemsDT and itemLines, so all pages are decided with the Graphics and margins
        /// of that first call.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            var gfx = e.Graphics;
            // Drawing cursor starting at the margin rectangle. It is also passed to every height
            // measurement, and it moves down as elements are drawn.
            var cursor = (RectangleF) e.MarginBounds;

            if (firstpage)
            {
                // Each entry is one page: an ArrayList of elements drawn from top to bottom.
                pages = new ArrayList();
                var addMorePages = true;

                #region pageInfo

                // Running totals of every placed item, used by the carry-forward footer and
                // header.
                var tItemCount = 0;

                // Item subtotal calculations
                double tItemSubvalue = 0;

                double tItemSubtax = 0;

                double tItemSubtotal = 0;

                // Group subtotal calculations
                var tGroupCount = 0;

                // Totals of the current group only. They are reset when a group header is placed
                // and printed by the group summary.
                double tGroupSubvalue = 0;

                double tGroupSubtax = 0;

                double tGroupSubtotal = 0;

                // Group of the last placed item. A header is made only when an item's group
                // differs from it and is not empty, so a group that continues on a new page gets
                // no second header.
                var lastGroup = "";

                // Carry-forward header made when a page is closed. It is placed on the next page
                // after that page's secondary header and then cleared.
                pCell tempPageHeader = null;

                pCell pageFooter = null;

                #endregion

                // Each pass builds one page. A pass asks for another page by setting addMorePages
                // when items, the summary or footer text did not fit.
                while (addMorePages)
                {
                    addMorePages = false;

                    // vd is the space left on the page. It starts as the margin height minus the
                    // software footer's height minus 1, e.g. 1049 - 20 - 1 = 1028, and every
                    // element added subtracts its height.
                    var p = new ArrayList();

                    // Control vertical distance
                    var vd = e.MarginBounds.Height - softwareFooter.getHeight(gfx, cursor) - 1;

                    // First Page
                    if (firstpage)
                    {
                        // The first page starts with the full header. Clearing firstpage here also
                        // stops later OnPrintPage calls from repeating the layout.
                        p.Add(primeHeader);
                        vd -= primeHeader.getHeight(gfx, cursor);
                        firstpage = false;
                    }
                    else // Per Page
                    {
                        // Second header
                        var sHeader = makeSecondaryHeader();
                        // Continuation pages start with a new secondary header, which registers
                        // that page's page-number text.
                        p.Add(sHeader);
                        vd -= sHeader.getHeight(gfx, cursor);

                        // if pageHeader to add, do it.
                        if (tempPageHeader != null)
                        {
                            p.Add(tempPageHeader);
                            vd -= tempPageHeader.getHeight(gfx, cursor);
                            tempPageHeader = null;
                        }
                    }

                    // Item headers
                    if (!items_done)
                    {
                        // The column header repeats on every page that still places items; once
                        // items_done is set, later pages omit it.
                        p.Add(itemHeader);
                        vd -= itemHeader.getHeight(gfx, cursor);
                    }

                    // Items
                    while (true)
                    {
                        // An empty table marks the items as finished. With no items at all, this
                        // happens on the first page.
                        if (itemsDT.Rows.Count < 1)
                        {
                            items_done = true;
                            break;
                        }

                        // The next item is always at index 0, because placed rows and cells are
                        // removed from the front.
                        DataRow item = itemsDT.Rows[0];
                        var itemCell = (pCell) itemLines[0];



                        // New group opener
                        pCell itemGroup = null;
                        // A group header is wanted when this item's group is non-empty and differs
                        // from the last placed item's group.
                        if (lastGroup != item["productgroup"].ToString() && item["productgroup"].ToString() != "")
                        {
                            itemGroup = makeGroupHeader(item["productgroup"].ToString());
                        }

                        // New group closer
                        pCell itemGroupE = null;
                        // A group summary is wanted after this item when the next row's group
                        // differs, or when this is the last row, provided this item's group is not
                        // empty.
                        if (itemsDT.Rows.Count > 1)
                        {
                            DataRow nextItem = itemsDT.Rows[1];
                            if (item["productgroup"].ToString() != nextItem["productgroup"].ToString() && item["productgroup"].ToString() != "")
                            {
                                // These zero totals only serve to measure the summary's height for
                                // the fit check.
                                itemGroupE = makeGroupSummary(0, 0, 0, 0);
                            }
                        }
                        else if (item["productgroup"].ToString() != "")
                        {
                            itemGroupE = makeGroupSummary(0, 0, 0, 0);
                        }

                        // -- Changes summary, add summary if there is space.
                        pageFooter = makePageFooter(tItemCount, tItemSubvalue, tItemSubtax, tItemSubtotal);

                        // The item is placed only if the page footer, the item, and any group
                        // header and summary fit, strictly. With vd 500, footer 40, item 30 and a
                        // 25 header, 500 > 95 places the item, and vd becomes 445 after the header
                        // and item. Counting the footer keeps room for closing the page.
                        if (vd > (pageFooter.getHeight(gfx, cursor) + itemCell.getHeight(gfx, cursor) + (itemGroup == null ? 0 : (itemGroup.getHeight(gfx, cursor))) +
                                  (itemGroupE == null ? 0 : (itemGroupE.getHeight(gfx, cursor)))))
                        {
                            if (itemGroup != null)
                            {
                                p.Add(itemGroup);
                                vd -= itemGroup.getHeight(gfx, cursor);
                                // A new group header restarts the group totals.
                                tGroupCount = 0;
                                tGroupSubvalue = 0;
                                tGroupSubtax = 0;
                                tGroupSubtotal = 0;
                            }
                            p.Add(itemCell);
                            vd -= itemCell.getHeight(gfx, cursor);

                            // Remembers the group, so the next item of the same group gets no
                            // header.
                            lastGroup = item["productgroup"].ToString();

                            // The page totals now include this item, so the next footer and header
                            // carry it forward.
                            tItemCount++;
                            tItemSubvalue += double.Parse(item["productvalue"].ToString());
                            tItemSubtax += double.Parse(item["producttaxvalue"].ToString());
                            tItemSubtotal += double.Parse(item["productsubtotal"].ToString());

                            tGroupCount++;
                            tGroupSubvalue += double.Parse(item["productvalue"].ToString());
                            tGroupSubtax += double.Parse(item["producttaxvalue"].ToString());
                            tGroupSubtotal += double.Parse(item["productsubtotal"].ToString());

                            if (itemGroupE != null)
                            {
                                // The summary is rebuilt with the real group totals; its height
                                // was measured with zeros.
                                itemGroupE = makeGroupSummary(tGroupCount, tGroupSubvalue, tGroupSubtax, tGroupSubtotal);
                                p.Add(itemGroupE);
                                vd -= itemGroupE.getHeight(gfx, cursor);
                            }

                            // Removing from both lists together keeps itemLines[0] paired with
                            // itemsDT.Rows[0].
                            itemLines.RemoveAt(0);
                            itemsDT.Rows.RemoveAt(0);
                        }
                        else
                        {
                            // Close the page here.
                            // Add item footer
                            p.Add(pageFooter);
                            // When the item does not fit, the page is closed with the
                            // carry-forward footer. The next page opens with a header showing the
                            // same totals.
                            vd -= pageFooter.getHeight(gfx, cursor);

                            // Make sure new pageheader gets added 
                            tempPageHeader = makePageHeader(tItemCount, tItemSubvalue, tItemSubtax, tItemSubtotal);

                            // Add another page
                            addMorePages = true;
                            break;
                        }
                    }

                    // Summary footer
                    if (items_done && !summary_done)
                    {
                        // The summary footer goes on this page only if it fits whole. Otherwise
                        // the page is closed with the carry-forward footer, and the next page,
                        // which has no items left, tries again.
                        if (vd > summaryFooter.getHeight(gfx, cursor))
                        {
                            p.Add(summaryFooter);
                            vd -= summaryFooter.getHeight(gfx, cursor);
                            summary_done = true;
                        }
                        else
                        {
                            pageFooter = makePageFooter(tItemCount, tItemSubvalue, tItemSubtax, tItemSubtotal);
                            tempPageHeader = makePageHeader(tItemCount, tItemSubvalue, tItemSubtax, tItemSubtotal);
                            p.Add(pageFooter);
                            vd -= pageFooter.getHeight(gfx, cursor);
                            addMorePages = true;
                        }
                    }

                    // After the summary, footinfoText flows into whatever space is left, and any
                    // remainder continues on new pages.
                    if (summary_done)
                    {
                        // Word trimming with LineLimit makes the measurement count only whole
                        // lines that fit in the given height.
                        var sf = new StringFormat(StringFormat.GenericDefault);
                            sf.Trimming = StringTrimming.Word;
                            sf.Alignment = StringAlignment.Near;
                            sf.FormatFlags |= StringFormatFlags.LineLimit;
                        // The layout box is the cursor width by the remaining height vd.
                        var rect = new SizeF(cursor.Width, vd);

                        int chars,
                            lines;

                        // MeasureString reports how many characters fit in that box. That count
                        // splits the text into this page's part and the remainder.
                        gfx.MeasureString(
                            footinfoText,
                            new Font("Arial", 8, FontStyle.Regular),
                            rect,
                            sf,
                            out chars,
                            out lines);

                        // Example: if the text has 300 characters and 180 fit, this page prints
                        // the first 180 and footinfoText keeps the last 120 for the next page.
                        var fpText = new pText(footinfoText.Substring(0, chars), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near);
                        p.Add(fpText);
                        vd -= fpText.getHeight(gfx, cursor);


                        // An empty remainder ends the footer text and leaves addMorePages unset by
                        // this step.
                        footinfoText = footinfoText.Substring(chars);

                        if (footinfoText.Length > 0)
                        {
                            addMorePages = true;
                        }
                    }

                    // Package the page!
                    p.Add(new pSpacer(vd));
                    // The spacer uses the leftover vd, so the software footer is placed at the
                    // bottom of the page.
                    p.Add(softwareFooter);
                    pages.Add(p);
                }

                // Write correct page infoes
                for (int i = 0; i < pageNumTexts.Count; i++)
                {
                    // Every page-number text becomes "Oldal: i / n", with " / Page" added when
                    // bilingual. pageNumTexts holds one text per page in page order, so on a
                    // 3-page note entry 0 reads "Oldal: 1 / 3".
                    pText ct = (pText) pageNumTexts[i];
                    ct.text = "Oldal" + (bilanguage ? " / Page" : "") + ": " + (i + 1) + " / " + pageNumTexts.Count;
                }
            }

            // Print this page..
            var page = (ArrayList) pages[0];

            // When printing to a device rather than a preview, the Graphics origin is at the
            // printable-area corner. The cursor is therefore shifted back by the hard margins so
            // content lands at the intended margins.
            if (!PrintController.IsPreview)
                cursor.Offset((float)Math.Round(-e.PageSettings.HardMarginX), (float)Math.Round(-e.PageSettings.HardMarginY));

            // Demo mode draws the watermark first, sized to the margin rectangle with the same
            // offset, so the page content is drawn over it.
            if (Settings.DemoMode)
            {
                var tct = (RectangleF) e.MarginBounds;
                tct.Offset((float)Math.Round(-e.PageSettings.HardMarginX), (float)Math.Round(-e.PageSettings.HardMarginY));

                var marker = new pImageFrame(Resources.watermark3, tct.Width, tct.Height, pImageFrame.alignE.center, pImageFrame.alignE.center, true, false, true);
                marker.draw(gfx, tct);
            }

            // Draw every item that fits.
            foreach (pElement pe in page)
            {
                // Elements are drawn from top to bottom. One that no longer fits below the cursor
                // is skipped, and the loop moves on to the next.
                var heightneeded = pe.getHeight(gfx, cursor);

                if (cursor.Top + heightneeded <= cursor.Bottom)
                {
                    pe.draw(e.Graphics, cursor);
                    cursor.Y += heightneeded;
                    cursor.Height -= heightneeded;
                }
            }


            // Advance one page.
            pages.RemoveAt(0);
            // Setting HasMorePages makes the printing system raise this event again for the next
            // stored page.
            if (pages.Count > 0)
            {
                e.HasMorePages = true;
            }
        }
    }
}

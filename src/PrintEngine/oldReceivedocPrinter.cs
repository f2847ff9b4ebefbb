/*
 * Prints a goods received note on A4 through System.Drawing.Printing, building the page as a tree
 * of pCell, pStrip and pText elements. The constructor copies the document row and item rows,
 * applies demo-mode marking and sorts the items. It also totals the items per tax name and
 * prepares the label texts and the flags that decide which party details appear. OnBeginPrint then
 * builds the reusable blocks: a first-page header, an item column header, one element per item
 * row, a closing summary and a small footer used on every page. On its first call OnPrintPage
 * measures these blocks and splits them into pages, adding carry-over and brought-forward subtotal
 * blocks at each break and then setting the page numbers; every call draws and drops the first
 * stored page. The item table and its element list are consumed during the split, so their indexes
 * must stay in step, and the split runs once per instance.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

using Szamlazo.Properties;
using static Szamlazo.Settings;

namespace Szamlazo.PrintEngine {
    /// <summary>
    /// PrintDocument subclass: the caller constructs it with the data and settings and then starts
    /// printing, which makes the framework call OnBeginPrint once per job and OnPrintPage once per
    /// page. Most fields hold values computed in the constructor and read later while the layout is
    /// built.
    /// </summary>
    class oldReceivedocPrinter : PrintDocument {
        // Céges beállítások
        DataTable itemsDT;
        /// <summary>
        /// Row 0 of the copied receivedocs table. Every header, party and summary value is read
        /// from it, and demo mode rewrites its number, comment and footinfo columns before anything
        /// else reads them.
        /// </summary>
        DataRow receivedocDR;
        businessSettings business;
        printerSettings printer;
        receiveDocPrintSettings receivedoc;

        /// <summary>
        /// Parallel lists indexed together. Position i holds one distinct producttaxname, the rate
        /// of the first row seen with that name, and the summed tax amount and net base of all rows
        /// with that name. Entries appear in the order the names are first met in the sorted items.
        /// </summary>
        List<string> taxTypes;
        List<double> taxPercentages;
        List<double> taxSums;
        List<double> taxBases;
        /// <summary>
        /// Sum of every item's productsubtotal. Only the HUF rounding line uses it, as totalprice
        /// minus this value.
        /// </summary>
        double invoiceSum;
        /// <summary>
        /// Exchange rate read from the document row. For non-HUF documents each per-name tax amount
        /// is multiplied by it to print a HUF equivalent.
        /// </summary>
        double currencyValue;

        /// <summary>
        /// Mode switches read once from the document row. currencyType "1" turns on the VAT-free
        /// layout, a currency of exactly "HUF" enables the rounding line and the truncated total,
        /// stornoed "1" picks the cancellation title, and bilanguage "1" selects the two-language
        /// labels and the wider label cells.
        /// </summary>
        bool foreignNoVAT;
        bool inHUF;
        bool storno;
        bool bilanguage;

        /// <summary>
        /// The constructor fills these label texts in one of two sets: Hungarian only, or Hungarian
        /// with English after a slash or on a second line. OnBeginPrint places them into the
        /// layout, so they must be set before printing starts.
        /// </summary>
        String iTitle = "";
        String iPageText = "";
        String iSellerText = "";
        String iBuyerText = "";
        String iNameText = "";
        String iAddressText = "";
        String iPhoneText = "";
        String iFaxText = "";
        String iEmailText = "";
        String iPermnumText = "";
        String iTaxnum2Text = "";
        String iTaxnumText = "";
        String iEUTaxnumText = "";
        String iBankText = "";
        String iSwiftText = "";
        String iBanText = "";
        String iIbanText = "";
        /// <summary>
        /// Address blocks assembled in the constructor. iSellerAddress comes from the b-prefixed
        /// columns and iBuyerAddress from the partner columns; the layout puts them under the
        /// recipient and supplier headings respectively.
        /// </summary>
        String iSellerAddress = "";
        String iBuyerAddress = "";
        String iPayMethod = "";
        String footinfoText = "";

        /// <summary>
        /// Visibility flags set in the constructor. Each is true when its column holds text, and
        /// OnBeginPrint adds the matching label and value line only when its flag is set. The S
        /// flags test partner columns and the B flags test b-prefixed columns.
        /// </summary>
        bool printBPhone;
        bool printBFax;
        bool printBEmail;
        bool printBPermnum;
        bool printBTaxnum2;
        bool printBTaxnum;
        bool printSTaxnum;
        bool printBEUTaxnum;
        bool printSEUTaxnum;
        bool printBBank;
        bool printSBank;
        bool printBSwift;
        bool printSSwift;
        bool printBBan;
        bool printSBan;
        bool printBIban;
        bool printSIban;

        // Oldaltörés szabályozásához használjuk
        bool firstpage = true;

        // Tárolja a nyomtatásra szánt oldalakat.
        // Az oldalakat tároló ArrayList pedig pElement típusú objektumokat.
        ArrayList pages;

        // laptároló objektumok
        pCell primeHeader;
        /// <summary>
        /// Reusable blocks built in OnBeginPrint and placed by OnPrintPage. primeHeader opens page
        /// one, itemHeader repeats on each page while items remain, summaryFooter follows the last
        /// item once, and softwareFooter ends every page.
        /// </summary>
        pCell itemHeader;
        pCell summaryFooter;
        pCell softwareFooter;

        // Tétel objektumok
        bool items_done = false;
        /// <summary>
        /// Progress markers for pagination. items_done becomes true once every item row has been
        /// placed, and summary_done once the summary block has found room; neither is cleared
        /// again.
        /// </summary>
        bool summary_done = false;
        /// <summary>
        /// One element per item row, in the same order as the rows of itemsDT. Pagination always
        /// takes index 0 of both together, so the two must be added and removed in step.
        /// </summary>
        ArrayList itemLines;

        // Oldalszám szövegek
        ArrayList pageNumTexts;

        /// <summary>
        /// Reads everything from row 0 of the receivedocs table and from the receiveitems table,
        /// precomputes per-tax totals and label texts, and sets up the page settings; nothing is
        /// drawn here. Both tables must exist and receivedocs needs at least one row, because row 0
        /// is indexed directly.
        /// </summary>
        public oldReceivedocPrinter(DataSet receiveDataSet, DataSet itemsDataSet, businessSettings business, printerSettings printer, receiveDocPrintSettings receivedoc) {
            // Works on a copy of the data set, so the demo-mode edits below do not change the
            // caller's row.
            receivedocDR = receiveDataSet.Copy().Tables["receivedocs"].Rows[0];
            // These tests compare string forms, so only the exact text "1" or "HUF" switches a
            // mode on; any other value, including an empty cell, leaves it off. currencyValue must
            // convert to a number, or construction throws.
            foreignNoVAT = receivedocDR["currencyType"].ToString() == "1";
            currencyValue = Convert.ToDouble(receivedocDR["currencyValue"]);
            inHUF = receivedocDR["currency"].ToString() == "HUF";
            storno = receivedocDR["stornoed"].ToString() == "1";
            bilanguage = receivedocDR["bilanguage"].ToString() == "1";

            // Demo mode replaces the first four characters of the number, so "ABCD123" becomes
            // "DEMÓ123", and a number of four characters or fewer becomes just "DEMÓ". A
            // sample-document notice line is also put before the comment and the footer text.
            if (Settings.DemoMode) {
                if (receivedocDR["receivedocnum"].ToString().Length > 4) { receivedocDR["receivedocnum"] = "DEMÓ" + receivedocDR["receivedocnum"].ToString().Substring(4); } else { receivedocDR["receivedocnum"] = "DEMÓ"; }
                receivedocDR["comment"] = "Ez egy minta bevételi bizonylat.\n" + receivedocDR["comment"].ToString();
                receivedocDR["footinfo"] = "Ez egy minta bevételi bizonylat.\n" + receivedocDR["footinfo"].ToString();
            }

            // Üres sorok törlése
            DataTable items = itemsDataSet.Copy().Tables["receiveitems"];
            // The loop runs from the last index down so that removing a row does not shift the
            // rows still to be checked. Rows already marked deleted in the copy are dropped before
            // the sort and the totals.
            for (int i = items.Rows.Count - 1; i >= 0; i--) if (items.Rows[i].RowState == DataRowState.Deleted) items.Rows.RemoveAt(i);

            // Tételek csoportok szerint rendezése
            DataView vDataView = items.DefaultView;
            // Items are ordered by product group, then by entry id. ToTable turns that order into
            // a new table, and this order drives row numbering, tax grouping and page filling.
            vDataView.Sort = "productgroup ASC, entryid ASC";
            itemsDT = vDataView.ToTable();

            this.business = business;
            this.printer = printer;
            this.receivedoc = receivedoc;

            // Alapértelmezett nyomtatási beállítások a nyomtatványra
            DefaultPageSettings.PrinterSettings.PrinterName = printer.Name;
            // Forces portrait A4 on the printer named in printerSettings, whatever that printer's
            // own defaults are.
            DefaultPageSettings.Landscape = false;
            DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169); // A4-es szélesség és magasság század hüvelykben
            // Each margin setting is multiplied by 39.4 and rounded up to whole hundredths of an
            // inch, so a setting of 1.5 gives Math.Ceiling(59.1) = 60.
            DefaultPageSettings.Margins.Top = (int)Math.Ceiling(receivedoc.MarginTop * 39.4); //resolution = 100/inch
            DefaultPageSettings.Margins.Right = (int)Math.Ceiling(receivedoc.MarginRight * 39.4);
            DefaultPageSettings.Margins.Bottom = (int)Math.Ceiling(receivedoc.MarginBottom * 39.4);
            DefaultPageSettings.Margins.Left = (int)Math.Ceiling(receivedoc.MarginLeft * 39.4);

            // ÁFA tartalom adatok listába szedése
            taxTypes = new List<string>();
            taxPercentages = new List<double>();
            taxSums = new List<double>();
            taxBases = new List<double>();
            invoiceSum = 0;
            // A single pass over the sorted items. Each row adds its gross subtotal to invoiceSum
            // and folds its tax amount and net value into the entry for its tax name. Every
            // numeric column must parse as a double under the current culture, or the constructor
            // throws.
            foreach (DataRow row in itemsDT.Rows) {
                invoiceSum += double.Parse(row["productsubtotal"].ToString());
                // Rows are grouped by the tax name text, not by the rate. Two rows sharing a name,
                // with tax values 10 and 20 and net values 37 and 74, give one entry with tax 30
                // and base 111. The stored rate is that of the first row with the name.
                if (taxTypes.Contains(row["producttaxname"].ToString())) {
                    int i = taxTypes.IndexOf(row["producttaxname"].ToString());
                    taxSums[i] += double.Parse(row["producttaxvalue"].ToString());
                    taxBases[i] += double.Parse(row["productvalue"].ToString());
                } else {
                    taxTypes.Add(row["producttaxname"].ToString());
                    taxPercentages.Add(double.Parse(row["producttax"].ToString()));
                    taxSums.Add(double.Parse(row["producttaxvalue"].ToString()));
                    taxBases.Add(double.Parse(row["productvalue"].ToString()));
                }
            }

            // Kétnyelvű szövegek
            string sCountry = receivedocDR["bcountry"].ToString();
            string sArea = receivedocDR["barea"].ToString();
            string sCity = receivedocDR["bcity"].ToString();
            // Commas and spaces are stripped from both ends of each street line, so a trailing
            // separator in the stored address does not pile up with the ", " added when the
            // address is assembled.
            string sAddress = receivedocDR["baddress"].ToString().Trim(", ".ToCharArray());
            string bCountry = receivedocDR["partnercountry"].ToString();
            string bArea = receivedocDR["partnerarea"].ToString();
            string bCity = receivedocDR["partnercity"].ToString();
            string bAddress = receivedocDR["partneraddress"].ToString().Trim(", ".ToCharArray());
            // Bilingual mode always prints the country line and adds a translated country name
            // when one exists. The monolingual branch below prints the country only when a party
            // is abroad.
            if (bilanguage) {
                iTitle = (storno ? "Sztornó bevételi bizonylat\nStorno received note" : "Bevételi bizonylat\nGoods received note");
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
                // Payment codes "0" to "6" map to fixed texts. Any other code leaves iPayMethod
                // empty, and the payment cell then shows only its captions.
                switch (receivedocDR["paymethod"].ToString()) {
                    case "0": iPayMethod = "Átutalás / Transfer"; break;
                    case "1": iPayMethod = "Készpénz / Cash"; break;
                    case "2": iPayMethod = "Postai utánvét / Cash on delivery"; break;
                    case "3": iPayMethod = "Készpénzátutalási megbízás\nPostal payment order"; break;
                    case "4": iPayMethod = "Bankkártya\nBank card"; break;
                    case "5": iPayMethod = "SZÉP kártya\nSZÉP card"; break;
                    case "6": iPayMethod = "Akkreditív\nL/C"; break;
                }
                // A country found in the translation table under a different name turns "A" into
                // "A / B". A country with no entry, or whose translation is the same text, is left
                // as it is.
                if (Constants.countriesTranslation.ContainsKey(sCountry) && Constants.countriesTranslation[sCountry] != sCountry) sCountry = sCountry + " / " + Constants.countriesTranslation[sCountry];
                if (Constants.countriesTranslation.ContainsKey(bCountry) && Constants.countriesTranslation[bCountry] != bCountry) bCountry = bCountry + " / " + Constants.countriesTranslation[bCountry];
                // Trimming spaces and commas from both ends removes the separators that empty
                // parts leave behind. With only a country set, "X\n , " becomes "X\n"; in the
                // domestic form below, all-empty parts give "" instead of " , ".
                iSellerAddress = (sCountry + "\n" + sArea + " " + sCity + ", " + sAddress).Trim(' ', ',');
                iBuyerAddress = (bCountry + "\n" + bArea + " " + bCity + ", " + bAddress).Trim(' ', ',');
            } else {
                iTitle = (storno ? "Sztornó bevételi bizonylat" : "Bevételi bizonylat");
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
                switch (receivedocDR["paymethod"].ToString()) {
                    case "0": iPayMethod = "Átutalás"; break;
                    case "1": iPayMethod = "Készpénz"; break;
                    case "2": iPayMethod = "Postai utánvét"; break;
                    case "3": iPayMethod = "Készpénzátutalási megbízás"; break;
                    case "4": iPayMethod = "Bankkártya"; break;
                    case "5": iPayMethod = "SZÉP kártya"; break;
                    case "6": iPayMethod = "Akkreditív"; break;
                }
                // Both addresses get the country line when either party's country differs from
                // "Magyarország". Only when both match it exactly is the country left off both.
                if (sCountry != "Magyarország" || bCountry != "Magyarország") {
                    iSellerAddress = (sCountry + "\n" + sArea + " " + sCity + ", " + sAddress).Trim(' ', ',');
                    iBuyerAddress = (bCountry + "\n" + bArea + " " + bCity + ", " + bAddress).Trim(' ', ',');
                } else {
                    iSellerAddress = (sArea + " " + sCity + ", " + sAddress).Trim(' ', ',');
                    iBuyerAddress = (bArea + " " + bCity + ", " + bAddress).Trim(' ', ',');
                }
            }
            // The footer text is copied into its own field because OnPrintPage consumes it page by
            // page, cutting off what fits on each page.
            footinfoText = receivedocDR["footinfo"].ToString();

            // Megjelenítési beállítások
            printSTaxnum = receivedocDR["partnertaxnum"].ToString().Trim(" -".ToCharArray()) != "";
            // Tax and bank account numbers are trimmed of spaces and hyphens before the emptiness
            // test, so a placeholder such as "--" or " - " counts as empty and hides the line.
            printBTaxnum = receivedocDR["btaxnum"].ToString().Trim(" -".ToCharArray()) != "";
            // EU tax numbers, bank names, SWIFT codes and the contact fields are tested without
            // trimming, so any non-empty text, even a single space, shows the line.
            printSEUTaxnum = receivedocDR["partnereutaxnum"].ToString() != "";
            printBEUTaxnum = receivedocDR["beutaxnum"].ToString() != "";
            printSBan = receivedocDR["partnerban"].ToString().Trim(" -".ToCharArray()) != "";
            printBBan = receivedocDR["bban"].ToString().Trim(" -".ToCharArray()) != "";
            printSIban = receivedocDR["partneriban"].ToString().Trim(" -".ToCharArray()) != "";
            printBIban = receivedocDR["biban"].ToString().Trim(" -".ToCharArray()) != "";
            printSBank = receivedocDR["partnerbank"].ToString() != "";
            printBBank = receivedocDR["bbank"].ToString() != "";
            printSSwift = receivedocDR["partnerswift"].ToString() != "";
            printBSwift = receivedocDR["bswift"].ToString() != "";
            printBPhone = receivedocDR["bphone"].ToString() != "";
            printBFax = receivedocDR["bfax"].ToString() != "";
            printBEmail = receivedocDR["bemail"].ToString() != "";
            printBPermnum = receivedocDR["bpermnum"].ToString() != "";
            printBTaxnum2 = receivedocDR["btaxnum2"].ToString() != "";
        }

        /// <summary>
        /// Builds the whole element tree from the state prepared in the constructor, without
        /// measuring anything; OnPrintPage does all height calculations. It also creates
        /// pageNumTexts anew, which must happen before pagination creates any secondary header.
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e) {
            base.OnBeginPrint(e);

            // Dokumentum felépítése: Elsődleges fejléc, másodlagos fejléc, tételfejléc, tételsorok, áthozat, átvitel, összesítő lábléc, lábléc
            float[] noWidth = new float[4] { 0, 0, 0, 0 };
            float[] noPadding = new float[4] { 0, 0, 0, 0 };
            float[] thickTopBottom = new float[4] { 2, 1, 1, 1 };
            float[] thinLeft = new float[4] { 4, 1, 1, 1 };

            // Collects page-number text elements in the order they are created. The one in
            // primeHeader comes first, then one per secondary header built during pagination, so
            // after pagination the list length equals the page count and its order is the page
            // order.
            pageNumTexts = new ArrayList(); //Laponként változó számozási szövegek
            // primeHeader receives, in order: the optional logo, the title row, the party block,
            // the comment row and the header data row.
            primeHeader = new pCell(10);
            primeHeader.borderwidth = noWidth; primeHeader.padding = noPadding;
            // LogoPosition 1, 2 and 3 put the logo above the title, aligned left, right or
            // centred, followed by a small spacer. Position 4 is handled in the party block below,
            // and any other value shows no logo.
            if (receivedoc.Logo != null) {
                if (receivedoc.LogoPosition == 1) {
                    primeHeader.pElements.Add(new pImageFrame(receivedoc.Logo, 0, 100, pImageFrame.alignE.center, pImageFrame.alignE.left, true, true));
                    primeHeader.pElements.Add(new pSpacer(3));
                }
                if (receivedoc.LogoPosition == 2) {
                    primeHeader.pElements.Add(new pImageFrame(receivedoc.Logo, 0, 100, pImageFrame.alignE.center, pImageFrame.alignE.right, true, true));
                    primeHeader.pElements.Add(new pSpacer(3));
                }
                if (receivedoc.LogoPosition == 3) {
                    primeHeader.pElements.Add(new pImageFrame(receivedoc.Logo, 0, 100, pImageFrame.alignE.center, pImageFrame.alignE.center, true, true));
                    primeHeader.pElements.Add(new pSpacer(3));
                }
            }
            // Title row of three cells. The middle cell, holding the title, is created with 2 and
            // the outer ones with 1; the right cell holds the page-number text.
            pStrip pHS = new pStrip(0);
            primeHeader.pElements.Add(pHS);
            {
                pCell lCell = new pCell(1);
                lCell.borderwidth = noWidth; lCell.padding = noPadding;
                pHS.addCell(lCell);
                pCell cCell = new pCell(2);
                cCell.borderwidth = noWidth; cCell.padding = noPadding;
                pHS.addCell(cCell);
                pCell rCell = new pCell(1);
                rCell.borderwidth = noWidth; rCell.padding = noPadding;
                pHS.addCell(rCell);

                rCell.pElements.Add(new pSpacer(6));
                // Created with the "x / x" placeholder and added to pageNumTexts. OnPrintPage
                // later overwrites its text with the real numbers, which works because the same
                // object sits both in the layout and in the list.
                pText pTN = new pText(iPageText, new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far);
                rCell.pElements.Add(pTN); //Lapszám szöveg
                pageNumTexts.Add(pTN);

                cCell.pElements.Add(new pText(iTitle, new Font("Arial", 14, FontStyle.Bold), StringAlignment.Center));
            }

            // Party block: an optional logo cell, then one cell holding three stacked strips. Each
            // strip gets a supplier cell first and a recipient cell second.
            pStrip pS = new pStrip(0);
            primeHeader.pElements.Add(pS);
            // Position 4 puts the logo in its own cell before the party data instead of above the
            // title.
            if (receivedoc.Logo != null && receivedoc.LogoPosition == 4) {
                pCell liCell = pS.addCell(1);
                liCell.borderpadding[1] = 2;
                liCell.pElements.Add(new pImageFrame(receivedoc.Logo, 0, 110, pImageFrame.alignE.center, pImageFrame.alignE.center));
            }
            pCell mnCell = pS.addCell(4);
            mnCell.borderwidth = noWidth; mnCell.padding = noPadding;
            Font contentFont = new Font("Arial", 8, FontStyle.Regular);
            {
                // pS0, pS1 and pS2 carry, for both parties side by side, the heading with the
                // name, the address, and the extra detail lines.
                pStrip pS0 = new pStrip(0);
                pStrip pS1 = new pStrip(0);
                pStrip pS2 = new pStrip(0);
                mnCell.pElements.Add(pS0);
                mnCell.pElements.Add(pS1);
                mnCell.pElements.Add(pS2);

                // Template cells: every label and value cell below is created from one of them
                // through the pCell(template, n) constructor. labelCell and contentCell differ in
                // their padding arrays.
                pCell labelCell = new pCell(10);
                labelCell.borderwidth = noWidth; labelCell.bordercolor = Color.Red; labelCell.padding = thinLeft;
                pCell contentCell = new pCell(10);
                contentCell.borderwidth = noWidth; contentCell.bordercolor = Color.Blue; contentCell.padding = thickTopBottom;

                Font labelFont = new Font("Arial", 8, FontStyle.Regular);
                Font contentFontBig = new Font("Arial", 10, FontStyle.Bold);
                Font contentFontAlt = new Font("Arial", 8, FontStyle.Bold);
                pSpacer space = new pSpacer(8);

                // Each column is split across the three strips. The top cell zeroes index 2 of its
                // borderpadding, borderwidth and padding, the middle cell indexes 0 and 2, and the
                // bottom cell index 0. The recipient column repeats this pattern, so changing one
                // cell's edges usually needs the matching change in its neighbours.
                pCell sCell = pS0.addCell(10);
                sCell.borderpadding[1] = 2;
                sCell.borderpadding[2] = 0;
                sCell.borderwidth[2] = 0;
                sCell.padding[2] = 0;
                sCell.pElements.Add(new pText(iSellerText, new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));

                pCell bCell = pS1.addCell(10);
                bCell.borderpadding[1] = 2;
                bCell.borderpadding[0] = 0;
                bCell.borderwidth[0] = 0;
                bCell.padding[0] = 0;
                bCell.borderpadding[2] = 0;
                bCell.borderwidth[2] = 0;
                bCell.padding[2] = 0;

                pCell bCell2 = pS2.addCell(10);
                bCell2.borderpadding[1] = 2;
                bCell2.borderpadding[0] = 0;
                bCell2.borderwidth[0] = 0;
                bCell2.padding[0] = 0;

                // Supplier name line, filled from the partnername column.
                pStrip nameLine1 = new pStrip(0);
                sCell.pElements.Add(nameLine1);
                {
                    // In these name and address rows the label and value numbers always add up to
                    // 40: 10 and 30 in bilingual mode to fit the longer labels, 5 and 35
                    // otherwise. The detail lines below use 18 and 22 or 10 and 30, which also
                    // total 40.
                    pCell label = new pCell(labelCell, bilanguage ? 10 : 5);
                    nameLine1.addCell(label);
                    pCell content = new pCell(contentCell, bilanguage ? 30 : 35);
                    nameLine1.addCell(content);

                    label.pElements.Add(new pText(iNameText, labelFont, StringAlignment.Near));
                    content.pElements.Add(new pText(receivedocDR["partnername"].ToString(), contentFontBig, StringAlignment.Near));
                }

                // The supplier's address line shows iBuyerAddress, which the constructor built
                // from the partner columns.
                pStrip nameLine2 = new pStrip(0);
                bCell.pElements.Add(nameLine2);
                {
                    pCell label = new pCell(labelCell, bilanguage ? 10 : 5);
                    nameLine2.addCell(label);
                    pCell content = new pCell(contentCell, bilanguage ? 30 : 35);
                    nameLine2.addCell(content);

                    label.pElements.Add(new pText(iAddressText, labelFont, StringAlignment.Near));
                    content.pElements.Add(new pText(iBuyerAddress, contentFontBig, StringAlignment.Near));
                }
                // The same spacer instance is added here and again in the recipient column.
                bCell.pElements.Add(space);

                // Partner adóadatok
                if (printSTaxnum) {
                    pStrip addressLine1 = new pStrip(0);
                    bCell2.pElements.Add(addressLine1);
                    {
                        // Detail lines build the label cell from contentCell as well, unlike the
                        // name and address lines, which use labelCell for the label.
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iTaxnumText, labelFont, StringAlignment.Near));
                        // The printed tax number is trimmed the same way as in its visibility
                        // test, so leading or trailing hyphens and spaces never appear.
                        content.pElements.Add(new pText(receivedocDR["partnertaxnum"].ToString().Trim(" -".ToCharArray()), contentFontAlt, StringAlignment.Near));
                    }
                }
                if (printSEUTaxnum) {
                    pStrip addressLine1 = new pStrip(0);
                    bCell2.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iEUTaxnumText, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["partnereutaxnum"].ToString(), contentFontAlt, StringAlignment.Near));
                    }
                }
                // Bank name and SWIFT code print exactly as stored; the account numbers below are
                // trimmed like tax numbers.
                if (printSBank) {
                    pStrip addressLine1 = new pStrip(0);
                    bCell2.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iBankText, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["partnerbank"].ToString(), contentFontAlt, StringAlignment.Near));
                    }
                }
                if (printSSwift) {
                    pStrip addressLine1 = new pStrip(0);
                    bCell2.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iSwiftText, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["partnerswift"].ToString(), contentFontAlt, StringAlignment.Near));
                    }
                }
                if (printSBan) {
                    pStrip addressLine1 = new pStrip(0);
                    bCell2.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iBanText, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["partnerban"].ToString().Trim(" -".ToCharArray()), contentFontAlt, StringAlignment.Near));
                    }
                }
                if (printSIban) {
                    pStrip addressLine1 = new pStrip(0);
                    bCell2.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iIbanText, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["partneriban"].ToString().Trim(" -".ToCharArray()), contentFontAlt, StringAlignment.Near));
                    }
                }

                // Recipient column cells also set index 3 of borderpadding and padding, which the
                // supplier cells leave at their defaults.
                pCell cCell = pS0.addCell(10);
                cCell.borderpadding[3] = 2;
                cCell.padding[3] = 4;
                cCell.borderpadding[2] = 0;
                cCell.borderwidth[2] = 0;
                cCell.padding[2] = 0;
                cCell.pElements.Add(new pText(iBuyerText, new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));

                pCell cCell2 = pS1.addCell(10);
                cCell2.borderpadding[3] = 2;
                cCell2.padding[3] = 4;
                cCell2.borderpadding[0] = 0;
                cCell2.borderwidth[0] = 0;
                cCell2.padding[0] = 0;
                cCell2.borderpadding[2] = 0;
                cCell2.borderwidth[2] = 0;
                cCell2.padding[2] = 0;

                pCell cCell3 = pS2.addCell(10);
                cCell3.borderpadding[3] = 2;
                cCell3.padding[3] = 4;
                cCell3.borderpadding[0] = 0;
                cCell3.borderwidth[0] = 0;
                cCell3.padding[0] = 0;

                pStrip addressLine2 = new pStrip(0);
                cCell.pElements.Add(addressLine2);
                {
                    pCell label = new pCell(labelCell, bilanguage ? 10 : 5);
                    addressLine2.addCell(label);
                    pCell content = new pCell(contentCell, bilanguage ? 30 : 35);
                    addressLine2.addCell(content);

                    label.pElements.Add(new pText(iNameText, labelFont, StringAlignment.Near));
                    // The recipient name comes from the bname column.
                    content.pElements.Add(new pText(receivedocDR["bname"].ToString(), contentFontBig, StringAlignment.Near));
                }

                // The recipient address shows iSellerAddress, built from the b-prefixed columns.
                pStrip addressLine3 = new pStrip(0);
                cCell2.pElements.Add(addressLine3);
                {
                    pCell label = new pCell(labelCell, bilanguage ? 10 : 5);
                    addressLine3.addCell(label);
                    pCell content = new pCell(contentCell, bilanguage ? 30 : 35);
                    addressLine3.addCell(content);

                    label.pElements.Add(new pText(iAddressText, labelFont, StringAlignment.Near));
                    content.pElements.Add(new pText(iSellerAddress, contentFontBig, StringAlignment.Near));
                }
                cCell2.pElements.Add(space);

                // Saját adóadatok
                if (printBTaxnum) {
                    // Recipient detail lines cover tax, EU tax, bank, SWIFT, account and IBAN like
                    // the supplier side. They add phone, fax, e-mail, permit and excise numbers,
                    // which the supplier side never shows.
                    pStrip addressLine1 = new pStrip(0);
                    cCell3.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iTaxnumText, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["btaxnum"].ToString().Trim(" -".ToCharArray()), contentFontAlt, StringAlignment.Near));
                    }
                }
                if (printBEUTaxnum) {
                    pStrip addressLine1 = new pStrip(0);
                    cCell3.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iEUTaxnumText, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["beutaxnum"].ToString(), contentFontAlt, StringAlignment.Near));
                    }
                }
                if (printBBank) {
                    pStrip addressLine1 = new pStrip(0);
                    cCell3.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iBankText, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["bbank"].ToString(), contentFontAlt, StringAlignment.Near));
                    }
                }
                if (printBSwift) {
                    pStrip addressLine1 = new pStrip(0);
                    cCell3.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iSwiftText, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["bswift"].ToString(), contentFontAlt, StringAlignment.Near));
                    }
                }
                if (printBBan) {
                    pStrip addressLine1 = new pStrip(0);
                    cCell3.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iBanText, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["bban"].ToString().Trim(" -".ToCharArray()), contentFontAlt, StringAlignment.Near));
                    }
                }
                if (printBIban) {
                    pStrip addressLine1 = new pStrip(0);
                    cCell3.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iIbanText, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["biban"].ToString(), contentFontAlt, StringAlignment.Near));
                    }
                }
                if (printBPhone) {
                    pStrip addressLine1 = new pStrip(0);
                    cCell3.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iPhoneText, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["bphone"].ToString(), contentFontAlt, StringAlignment.Near));
                    }
                }
                if (printBFax) {
                    pStrip addressLine1 = new pStrip(0);
                    cCell3.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iFaxText, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["bfax"].ToString(), contentFontAlt, StringAlignment.Near));
                    }
                }
                if (printBEmail) {
                    pStrip addressLine1 = new pStrip(0);
                    cCell3.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iEmailText, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["bemail"].ToString(), contentFontAlt, StringAlignment.Near));
                    }
                }
                if (printBPermnum) {
                    pStrip addressLine1 = new pStrip(0);
                    cCell3.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iPermnumText, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["bpermnum"].ToString(), contentFontAlt, StringAlignment.Near));
                    }
                }
                if (printBTaxnum2) {
                    pStrip addressLine1 = new pStrip(0);
                    cCell3.pElements.Add(addressLine1);
                    {
                        pCell label = new pCell(contentCell, bilanguage ? 18 : 10);
                        addressLine1.addCell(label);
                        pCell content = new pCell(contentCell, bilanguage ? 22 : 30);
                        addressLine1.addCell(content);

                        label.pElements.Add(new pText(iTaxnum2Text, labelFont, StringAlignment.Near));
                        content.pElements.Add(new pText(receivedocDR["btaxnum2"].ToString(), contentFontAlt, StringAlignment.Near));
                    }
                }
            }

            // Megjegyzés sor
            pStrip pCS = new pStrip(0);
            // Full-width comment row on the first page. In demo mode the sample notice is already
            // part of the comment column.
            primeHeader.pElements.Add(pCS);
            {
                pCell contentCell = pCS.addCell(10);
                float[] padding = { 6, 4, 6, 4 };
                contentCell.padding = padding;
                // The caption is printed even when the comment is empty, followed by the raw
                // comment text.
                contentCell.pElements.Add(new pText("Megjegyzés" + (bilanguage ? " / Comment" : "") + ": " + receivedocDR["comment"].ToString(), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));
            }

            // Fejléc adatcellázása
            Font hlFont = new Font("Arial", 9, FontStyle.Regular);
            Font hcFont = new Font("Arial", 9, FontStyle.Bold);
            // Header data row with six cells: payment method, fulfilment date, issue date,
            // currency, document number and invoice number. Each cell holds a caption, an optional
            // English caption, a spacer and a bold value.
            pStrip pHS2 = new pStrip(0);
            primeHeader.pElements.Add(pHS2);
            {
                // Only the payment cell grows in bilingual mode, from 12 to 22, to fit its
                // two-line texts.
                pCell paymethodCell = pHS2.addCell(bilanguage ? 22 : 12);
                paymethodCell.pElements.Add(new pText("Fizetési mód", hlFont, StringAlignment.Center));
                if (bilanguage) paymethodCell.pElements.Add(new pText("Payment method", contentFont, StringAlignment.Center));
                paymethodCell.pElements.Add(new pSpacer(2));
                paymethodCell.pElements.Add(new pText(iPayMethod, new Font("Arial", 9, FontStyle.Bold), StringAlignment.Center));

                pCell fulfillmentCell = pHS2.addCell(10);
                fulfillmentCell.pElements.Add(new pText("Teljesítés", hlFont, StringAlignment.Center));
                if (bilanguage) fulfillmentCell.pElements.Add(new pText("Fulfillment date", contentFont, StringAlignment.Center));
                fulfillmentCell.pElements.Add(new pSpacer(2));
                // The date is parsed from the column's string form and printed as a four-digit
                // year, two-digit month and two-digit day, each followed by a dot. An empty or
                // unparsable value throws here.
                fulfillmentCell.pElements.Add(new pText(DateTime.Parse(receivedocDR["completedate"].ToString()).ToString("yyyy.MM.dd."), hcFont, StringAlignment.Center));

                pCell issueCell = pHS2.addCell(10);
                issueCell.pElements.Add(new pText("Kelt", hlFont, StringAlignment.Center));
                if (bilanguage) issueCell.pElements.Add(new pText("Date", contentFont, StringAlignment.Center));
                issueCell.pElements.Add(new pSpacer(2));
                issueCell.pElements.Add(new pText(DateTime.Parse(receivedocDR["receivedate"].ToString()).ToString("yyyy.MM.dd."), hcFont, StringAlignment.Center));

                pCell currencyCell = pHS2.addCell(10);
                currencyCell.pElements.Add(new pText("Pénznem", hlFont, StringAlignment.Center));
                if (bilanguage) currencyCell.pElements.Add(new pText("Currency", contentFont, StringAlignment.Center));
                currencyCell.pElements.Add(new pSpacer(2));
                currencyCell.pElements.Add(new pText(receivedocDR["currency"].ToString(), hcFont, StringAlignment.Center));

                pCell invoicenumCell = pHS2.addCell(12);
                invoicenumCell.pElements.Add(new pText("Bizonylatszám", hlFont, StringAlignment.Center));
                if (bilanguage) invoicenumCell.pElements.Add(new pText("Document no.", contentFont, StringAlignment.Center));
                invoicenumCell.pElements.Add(new pSpacer(2));
                // Shows the document number after any demo-mode rewrite made in the constructor.
                invoicenumCell.pElements.Add(new pText(receivedocDR["receivedocnum"].ToString(), hcFont, StringAlignment.Center));

                pCell invoiceCell = pHS2.addCell(12);
                invoiceCell.pElements.Add(new pText("Számlaszám", hlFont, StringAlignment.Center));
                if (bilanguage) invoiceCell.pElements.Add(new pText("Invoice no.", contentFont, StringAlignment.Center));
                invoiceCell.pElements.Add(new pSpacer(2));
                invoiceCell.pElements.Add(new pText(receivedocDR["invoicenum"].ToString(), hcFont, StringAlignment.Center));
            }

            // Tételfejléc
            itemHeader = new pCell(10);
            // Column header for the item table, framed by two horizontal rules. It uses the same
            // cell numbers as each item row, so each heading sits over its values.
            itemHeader.borderwidth = noWidth; itemHeader.padding = noPadding;
            Font itemFontB = new Font("Arial", 7, FontStyle.Italic);
            Font itemFontBb = new Font("Arial", 7, (FontStyle.Bold | FontStyle.Italic));
            Font itemFontC = new Font("Arial", 8, FontStyle.Italic);
            Font itemFontCb = new Font("Arial", 8, (FontStyle.Bold | FontStyle.Italic));
            // tCell2 is the base template and tCell2line a copy with its own padding array. The
            // two alternate across the header lines, like tCell0 and tCell1 in the item rows.
            pCell tCell2 = new pCell(10);
            tCell2.borderwidth = noWidth; tCell2.bordercolor = Color.Blue; tCell2.padding = thickTopBottom;
            pCell tCell2line = new pCell(tCell2, -1);
            float[] lines = new float[] { 1, 1, 2, 1 };
            tCell2line.padding = lines;

            itemHeader.pElements.Add(new pHorizRule(1.5f, 3));

            // First header line: row number, description, quantity and unit, gross unit price, VAT
            // amount and gross value. The numbers 4, 45, 15, 12, 12 and 12 add up to 100 and match
            // the first strip of each item row.
            pStrip sLine1 = new pStrip(0);
            itemHeader.pElements.Add(sLine1);
            {
                pCell quant = new pCell(tCell2, 4);
                sLine1.addCell(quant);
                quant.pElements.Add(new pText("#", itemFontBb, StringAlignment.Far));
                pCell name = new pCell(tCell2line, 45);
                sLine1.addCell(name);
                // With stock control the heading also names factory numbers, matching the
                // bracketed list appended to each item name.
                if (Module.StockControl)
                    name.pElements.Add(new pText("Megnevezés [Gyári szám]", itemFontCb, StringAlignment.Near));
                else
                    name.pElements.Add(new pText("Megnevezés", itemFontCb, StringAlignment.Near));
                if (bilanguage) name.pElements.Add(new pText("Description", itemFontCb, StringAlignment.Near));
                pCell unit = new pCell(tCell2line, 15);
                sLine1.addCell(unit);
                unit.pElements.Add(new pText("Mennyiség Me.", itemFontCb, StringAlignment.Far));
                if (bilanguage) unit.pElements.Add(new pText("Quantity Unit", itemFontCb, StringAlignment.Far));
                pCell price2 = new pCell(tCell2line, 12);
                sLine1.addCell(price2);
                price2.pElements.Add(new pText("Bruttó egys.", itemFontC, StringAlignment.Far));
                if (bilanguage) price2.pElements.Add(new pText("Gross unit pr.", itemFontC, StringAlignment.Far));
                pCell tax2 = new pCell(tCell2line, 12);
                sLine1.addCell(tax2);
                tax2.pElements.Add(new pText("ÁFA érték", itemFontC, StringAlignment.Far));
                if (bilanguage) tax2.pElements.Add(new pText("VAT price", itemFontC, StringAlignment.Far));
                pCell subtot2 = new pCell(tCell2line, 12);
                sLine1.addCell(subtot2);
                subtot2.pElements.Add(new pText("Bruttó érték", itemFontCb, StringAlignment.Far));
                if (bilanguage) subtot2.pElements.Add(new pText("Gross price", itemFontCb, StringAlignment.Far));
            }

            // Second header line: item number, classification numbers, net unit price, VAT rate
            // and net value. The numbers 4, 17, 34, 21, 12 and 12 again total 100 and match each
            // row's second strip.
            pStrip sLine2 = new pStrip(0);
            itemHeader.pElements.Add(sLine2);
            {
                pCell quant = new pCell(tCell2line, 4);
                sLine2.addCell(quant);
                pCell part = new pCell(tCell2, 17);
                sLine2.addCell(part);
                part.pElements.Add(new pText("Cikkszám", itemFontB, StringAlignment.Near));
                if (bilanguage) part.pElements.Add(new pText("Item no.", itemFontB, StringAlignment.Near));
                pCell stock = new pCell(tCell2, 34);
                sLine2.addCell(stock);
                stock.pElements.Add(new pText("Besorolási számok", itemFontB, StringAlignment.Near));
                pCell price = new pCell(tCell2, 21);
                sLine2.addCell(price);
                price.pElements.Add(new pText("Egységár", itemFontB, StringAlignment.Far));
                if (bilanguage) price.pElements.Add(new pText("Net unit price", itemFontB, StringAlignment.Far));
                pCell tax = new pCell(tCell2, 12);
                sLine2.addCell(tax);
                tax.pElements.Add(new pText("ÁFA%", itemFontB, StringAlignment.Far));
                if (bilanguage) tax.pElements.Add(new pText("VAT%", itemFontB, StringAlignment.Far));
                pCell subtot = new pCell(tCell2, 12);
                sLine2.addCell(subtot);
                // In VAT-free mode the last column is labelled plain value rather than net value.
                subtot.pElements.Add(new pText(foreignNoVAT ? "Érték" : "Nettó érték", itemFontB, StringAlignment.Far));
                if (bilanguage) subtot.pElements.Add(new pText(foreignNoVAT ? "Value" : "Net price", itemFontB, StringAlignment.Far));
            }
            itemHeader.pElements.Add(new pHorizRule(1.5f, 3));

            // Tételsorok
            itemLines = new ArrayList();
            // Each sorted item becomes one rowCell with two strips, plus a third when it has a
            // comment; none of them are measured here.
            Font itemFormatSmall = new Font("Arial", 7, FontStyle.Regular);
            Font itemFormatSmallBold = new Font("Arial", 7, FontStyle.Bold);
            Font itemFormat = new Font("Arial", 8, FontStyle.Regular);
            Font itemFormatBold = new Font("Arial", 8, FontStyle.Bold);
            pCell tCell0 = new pCell(10);
            tCell0.borderwidth = noWidth; tCell0.bordercolor = Color.Blue; tCell0.padding = thickTopBottom;
            pCell tCell1 = new pCell(tCell0, -1);
            float[] nlines = new float[] { 1, 1, 3, 1 };
            tCell1.padding = nlines;
            float[] swidth = new float[] { 0, 0, 2, 0 };
            // Running counter printed as the row number, so numbering follows the group-then-entry
            // sort and carries on across pages.
            int invoice_index = 0;
            // Rows are visited in table order and each element is appended to itemLines, which
            // keeps itemLines[i] paired with itemsDT.Rows[i] for the pagination loop.
            foreach (DataRow tRow in itemsDT.Rows) {
                pCell rowCell = new pCell(10);
                rowCell.borderwidth = noWidth; rowCell.padding = swidth;
                itemLines.Add(rowCell);

                pStrip pS1 = new pStrip(0);
                rowCell.pElements.Add(pS1);
                pStrip pS2 = new pStrip(0);
                rowCell.pElements.Add(pS2);

                pCell quant = new pCell(tCell0, 4);
                pS1.addCell(quant);
                invoice_index++;
                quant.pElements.Add(new pText(invoice_index.ToString() + ".", itemFormatSmallBold, StringAlignment.Far));
                pCell name = new pCell(tCell1, 45);
                pS1.addCell(name);
                // With stock control, productfactorynum must hold a JSON string array. "[]" adds
                // nothing, while ["A1","B2"] appends " [A1, B2]"; any other text goes to the JSON
                // parser. In bilingual mode a non-empty English name is added after " - ".
                if (Module.StockControl)
                    name.pElements.Add(new pText(tRow["productname"].ToString() + (bilanguage && tRow["productengname"].ToString().Length > 0 ? " - " + tRow["productengname"].ToString() : "") + (tRow["productfactorynum"].ToString() == "[]" ? "" : " [" + String.Join(", ", JsonConvert.DeserializeObject<string[]>(tRow["productfactorynum"].ToString())) + "]"), itemFormatBold, StringAlignment.Near));
                else
                    name.pElements.Add(new pText(tRow["productname"].ToString() + (bilanguage && tRow["productengname"].ToString().Length > 0 ? " - " + tRow["productengname"].ToString() : ""), itemFormatBold, StringAlignment.Near));
                pCell unit = new pCell(tCell1, 15);
                pS1.addCell(unit);
                // A unit of "-" prints "- -" instead of a quantity. Otherwise the quantity is
                // formatted by the formatter that UnitFormatters returns for that unit, followed
                // by the unit text.
                if (tRow["productunit"].ToString() == "-")
                    unit.pElements.Add(new pText("- -", itemFormatBold, StringAlignment.Far));
                else
                    unit.pElements.Add(new pText(UnitFormatters.Get(tRow["productunit"].ToString()).Format(Convert.ToDouble(tRow["productquantity"]), true) + " " + tRow["productunit"].ToString(), itemFormatBold, StringAlignment.Far));
                pCell price = new pCell(tCell1, 12);
                pS1.addCell(price);
                // Money columns use "#,##0.00", which adds group separators and two decimals:
                // 1234.5 prints as 1,234.50 under an English culture.
                price.pElements.Add(new pText(double.Parse(tRow["producttaxprice"].ToString()).ToString("#,##0.00"), itemFormat, StringAlignment.Far));
                pCell tax = new pCell(tCell1, 12);
                pS1.addCell(tax);
                tax.pElements.Add(new pText(double.Parse(tRow["producttaxvalue"].ToString()).ToString("#,##0.00"), itemFormat, StringAlignment.Far));
                pCell subtot = new pCell(tCell1, 12);
                pS1.addCell(subtot);
                subtot.pElements.Add(new pText(double.Parse(tRow["productsubtotal"].ToString()).ToString("#,##0.00"), itemFormatBold, StringAlignment.Far));

                pCell quant2 = new pCell(tCell1, 4);
                pS2.addCell(quant2);
                pCell part = new pCell(tCell0, 17);
                pS2.addCell(part);
                part.pElements.Add(new pText(tRow["productcode"].ToString(), itemFormatSmall, StringAlignment.Near));
                pCell stock = new pCell(tCell0, 34);
                pS2.addCell(stock);
                stock.pElements.Add(new pText(tRow["productimportnum"].ToString(), itemFormatSmall, StringAlignment.Near));
                pCell price2 = new pCell(tCell0, 21);
                pS2.addCell(price2);
                price2.pElements.Add(new pText(double.Parse(tRow["productprice"].ToString()).ToString("#,##0.00"), itemFormatSmall, StringAlignment.Far));
                pCell tax2 = new pCell(tCell0, 12);
                pS2.addCell(tax2);
                // VAT-free documents always show "0 %". Otherwise the rate is printed with up to
                // two decimals, so 27 gives "27 %" and 5.5 gives "5.5 %", with the culture's
                // decimal separator.
                tax2.pElements.Add(new pText(foreignNoVAT ? "0 %" : string.Format("{0:0.##} %", double.Parse(tRow["producttax"].ToString())), itemFormatSmall, StringAlignment.Far));
                pCell subtot2 = new pCell(tCell0, 12);
                pS2.addCell(subtot2);
                subtot2.pElements.Add(new pText(double.Parse(tRow["productvalue"].ToString()).ToString("#,##0.00"), itemFormatSmall, StringAlignment.Far));

                // The comment strip appears only for a non-empty comment. Its numbers 4, 92 and 4
                // also total 100, which places the comment between empty edge cells.
                if (tRow["productcomment"].ToString() != "") {
                    pStrip pS3 = new pStrip(0);
                    rowCell.pElements.Add(pS3);
                    pCell quant3 = new pCell(tCell1, 4);
                    pS3.addCell(quant3);
                    pCell comment = new pCell(tCell0, 92);
                    pS3.addCell(comment);
                    comment.pElements.Add(new pText(tRow["productcomment"].ToString(), itemFormat, StringAlignment.Near));
                    pCell quant4 = new pCell(tCell1, 4);
                    pS3.addCell(quant4);
                }
            }

            // Összesítés lábléc
            summaryFooter = new pCell(10);
            // Printed once after the last item: items total, tax table, HUF rounding, grand total,
            // amount in words or exchange rate, and room below for signatures.
            summaryFooter.borderwidth = noWidth; summaryFooter.padding = noPadding;
            {
                float[] thinView = { 2, 0, 2, 0 };
                pCell firstCell = new pCell(10);
                firstCell.borderwidth = noWidth; firstCell.bordercolor = Color.Blue; firstCell.padding = thinView;

                summaryFooter.pElements.Add(new pHorizRule(1, 3));

                Font summaryNormal = new Font("Arial", 9, FontStyle.Regular);
                Font summaryBold = new Font("Arial", 10, FontStyle.Bold);
                Font summaryItalicBold = new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold));

                pStrip valueSheet = new pStrip(0);
                summaryFooter.pElements.Add(valueSheet);
                {
                    pCell totvalueCell1 = new pCell(firstCell, 50);
                    valueSheet.addCell(totvalueCell1);
                    totvalueCell1.pElements.Add(new pText("Tételek összege" + (bilanguage ? " / Sum of items" : ""), summaryNormal, StringAlignment.Near));
                    pCell totvalueCell2 = new pCell(firstCell, 50);
                    valueSheet.addCell(totvalueCell2);
                    // The items total is taken from the document row's price column, not summed
                    // from the items.
                    totvalueCell2.pElements.Add(new pText(double.Parse(receivedocDR["price"].ToString()).ToString("#,##0.00"), summaryNormal, StringAlignment.Far));

                    // Tax table of four cells side by side: a caption, then stacked tax names,
                    // bases and amounts. Text i in each column comes from index i of the parallel
                    // tax lists.
                    pStrip taxSheet = new pStrip(0);
                    summaryFooter.pElements.Add(taxSheet);
                    {
                        // Oszlop 1
                        pCell taxCell1 = new pCell(firstCell, 40);
                        taxSheet.addCell(taxCell1);
                        taxCell1.pElements.Add(new pText("Adótartalom", summaryNormal, StringAlignment.Near));
                        if (bilanguage) taxCell1.pElements.Add(new pText("Summary of tax", summaryNormal, StringAlignment.Near));
                        // Oszlop 2
                        pCell taxCell2 = new pCell(firstCell, 20);
                        taxSheet.addCell(taxCell2);
                        taxCell2.pElements.Add(new pText("ÁFA kulcs", summaryItalicBold, StringAlignment.Near));
                        if (bilanguage) taxCell2.pElements.Add(new pText("VAT rate", summaryItalicBold, StringAlignment.Near));
                        // VAT-free documents show one exempt row, with the document price as the
                        // base and zero tax, and ignore the per-name totals.
                        if (foreignNoVAT)
                            taxCell2.pElements.Add(new pText(bilanguage ? "ÁFA mentes / VAT free" : "ÁFA mentes", summaryNormal, StringAlignment.Near));
                        else
                            for (int i = 0; i < taxTypes.Count; i++) {
                                // For non-HUF documents a blank text follows each name and each
                                // base, so they stay level with the extra HUF line printed under
                                // each tax amount.
                                taxCell2.pElements.Add(new pText(taxTypes[i], summaryNormal, StringAlignment.Near));
                                if (!inHUF) taxCell2.pElements.Add(new pText(" ", summaryNormal, StringAlignment.Near));
                            }
                        // Oszlop 3
                        pCell taxCell3 = new pCell(firstCell, 20);
                        taxSheet.addCell(taxCell3);
                        taxCell3.pElements.Add(new pText("ÁFA alap", summaryItalicBold, StringAlignment.Far));
                        if (bilanguage) taxCell3.pElements.Add(new pText("Net value", summaryItalicBold, StringAlignment.Far));
                        if (foreignNoVAT)
                            taxCell3.pElements.Add(new pText(double.Parse(receivedocDR["price"].ToString()).ToString("#,##0.00"), summaryNormal, StringAlignment.Far));
                        else
                            for (int i = 0; i < taxTypes.Count; i++) {
                                taxCell3.pElements.Add(new pText(taxBases[i].ToString("#,##0.00"), summaryNormal, StringAlignment.Far));
                                if (!inHUF) taxCell3.pElements.Add(new pText(" ", summaryNormal, StringAlignment.Near));
                            }
                        // Oszlop 4
                        pCell taxCell4 = new pCell(firstCell, 20);
                        taxSheet.addCell(taxCell4);
                        taxCell4.pElements.Add(new pText("ÁFA érték", summaryItalicBold, StringAlignment.Far));
                        if (bilanguage) taxCell4.pElements.Add(new pText("VAT price", summaryItalicBold, StringAlignment.Far));
                        if (foreignNoVAT)
                            taxCell4.pElements.Add(new pText("0,00", summaryNormal, StringAlignment.Far));
                        else
                            for (int i = 0; i < taxTypes.Count; i++) {
                                taxCell4.pElements.Add(new pText(taxSums[i].ToString("#,##0.00"), summaryNormal, StringAlignment.Far));
                                // HUF equivalent of each tax amount. A tax of 100 at an exchange
                                // rate of 390 prints 39,000.00 HUF under an English culture.
                                if (!inHUF) taxCell4.pElements.Add(new pText((taxSums[i] * currencyValue).ToString("#,##0.00") + " HUF", new Font("Arial", 7, FontStyle.Italic), StringAlignment.Far));
                            }

                        // HUF documents get a rounding line equal to totalprice minus invoiceSum.
                        // A total of 1270 against item subtotals of 1269.60 prints 0.40.
                        if (inHUF) {
                            pStrip roundSheet = new pStrip(0);
                            summaryFooter.pElements.Add(roundSheet);
                            {
                                pCell roundCell1 = new pCell(firstCell, 50);
                                roundSheet.addCell(roundCell1);
                                roundCell1.pElements.Add(new pText("Kerekítés", summaryNormal, StringAlignment.Near));
                                pCell roundCell2 = new pCell(firstCell, 50);
                                roundSheet.addCell(roundCell2);
                                roundCell2.pElements.Add(new pText((double.Parse(receivedocDR["totalprice"].ToString()) - invoiceSum).ToString("#,##0.00"), summaryNormal, StringAlignment.Far));
                            }
                        }

                        summaryFooter.pElements.Add(new pHorizRule(1, 3));

                        pStrip totalValue = new pStrip(0);
                        summaryFooter.pElements.Add(totalValue);
                        {
                            totvalueCell1 = new pCell(firstCell, 50);
                            totalValue.addCell(totvalueCell1);
                            totvalueCell1.pElements.Add(new pText("VÉGÖSSZEG" + (bilanguage ? " / TOTAL VALUE" : ""), summaryBold, StringAlignment.Near));
                            totvalueCell2 = new pCell(firstCell, 50);
                            totalValue.addCell(totvalueCell2);
                            // The grand total is read from totalprice. For HUF, Math.Truncate
                            // drops any fraction, so 1270.6 prints as 1,270.00, and the same
                            // truncated value is written out in words.
                            Double totalValue2 = Double.Parse(receivedocDR["totalprice"].ToString());
                            if (inHUF) totalValue2 = Math.Truncate(totalValue2);
                            totvalueCell2.pElements.Add(new pSpacer(4));
                            totvalueCell2.pElements.Add(new pText(totalValue2.ToString("#,##0.00") + " " + receivedocDR["currency"].ToString(), summaryBold, StringAlignment.Far));

                            if (inHUF) {
                                summaryFooter.pElements.Add(new pText("Azaz: " + Util.WrittenForm(totalValue2) + " HUF", summaryBold, StringAlignment.Far));
                            } else {
                                // Non-HUF documents show the exchange rate text as stored in the
                                // document row instead of the amount in words.
                                totvalueCell2.pElements.Add(new pText("Árfolyam / Exchange rate: (1 " + receivedocDR["currency"].ToString() + " = " + receivedocDR["currencyValue"].ToString() + " HUF)", new Font("Arial", 7, FontStyle.Italic), StringAlignment.Far));
                            }

                            // A tall spacer and an empty strip reserve room below the totals
                            // before the closing spacer.
                            summaryFooter.pElements.Add(new pSpacer(50));

                            pStrip signatures = new pStrip(0);
                            summaryFooter.pElements.Add(signatures);

                            summaryFooter.pElements.Add(new pSpacer(10));

                            // Program ismertetése
                            softwareFooter = new pCell(10);
                            // softwareFooter is built here but stands apart from summaryFooter.
                            // OnPrintPage reserves its height on every page and appends it as the
                            // last element of each page.
                            softwareFooter.borderwidth = noWidth;
                            {
                                float[] footerPadding = new float[] { 2, 0, 0, 0 };
                                softwareFooter.padding = footerPadding;
                                softwareFooter.pElements.Add(new pHorizRule(0.25f, 2));
                                // The footer text comes from Constants.documentSoftwareFooter, set
                                // in a 6-point font under a thin rule.
                                softwareFooter.pElements.Add(new pText(Constants.documentSoftwareFooter, new Font("Arial", 6, FontStyle.Regular), StringAlignment.Near));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Brought-forward block for the top of a continuation page, showing the item count and the
        /// net, VAT and gross totals of all items on earlier pages. OnPrintPage builds it from the
        /// same running totals as the previous page's carry-over footer, so the two always agree.
        /// </summary>
        private pCell makePageHeader(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal) {
            pCell ts = new pCell(10);
            float[] noWidth = { 0, 0, 0, 0 };
            float[] noPadding = { 0, 0, 0, 0 };
            ts.borderwidth = noWidth; ts.padding = noPadding;

            float[] thinView = { 2, 0, 2, 0 };
            pCell firstCell = new pCell(10);
            firstCell.borderwidth = noWidth; firstCell.bordercolor = Color.Blue; firstCell.padding = thinView;

            pStrip valueSheet = new pStrip(0);
            ts.pElements.Add(valueSheet);
            {
                // Four cells numbered 40, 20, 20 and 20, totalling 100: caption with item count,
                // then the net, VAT and gross totals.
                pCell totvalueCell1 = new pCell(firstCell, 40);
                valueSheet.addCell(totvalueCell1);
                totvalueCell1.pElements.Add(new pText("Áthozat", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Near));
                if (bilanguage) totvalueCell1.pElements.Add(new pText("Amount brought forward", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Near));
                totvalueCell1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? " / " + itemCount + " items" : ""), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));
                pCell totvalueCell2 = new pCell(firstCell, 20);
                valueSheet.addCell(totvalueCell2);
                totvalueCell2.pElements.Add(new pText("Nettó részösszeg", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                if (bilanguage) totvalueCell2.pElements.Add(new pText("Net subtotal", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                totvalueCell2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));
                pCell totvalueCell4 = new pCell(firstCell, 20);
                valueSheet.addCell(totvalueCell4);
                totvalueCell4.pElements.Add(new pText("ÁFA tartalom", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                if (bilanguage) totvalueCell4.pElements.Add(new pText("VAT subtotal", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                totvalueCell4.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));
                pCell totvalueCell3 = new pCell(firstCell, 20);
                valueSheet.addCell(totvalueCell3);
                totvalueCell3.pElements.Add(new pText("Bruttó részösszeg", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                if (bilanguage) totvalueCell3.pElements.Add(new pText("Gross subtotal", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                totvalueCell3.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));
            }

            // Here the rule follows the figures, separating them from the items below.
            ts.pElements.Add(new pHorizRule(0.5f, 2));

            return ts;
        }

        /// <summary>
        /// Carry-over block that closes a page when the next item or the summary does not fit. The
        /// layout matches makePageHeader, with rules both before and after the figures. Its height
        /// is measured before each item is placed, so room for it is always kept.
        /// </summary>
        private pCell makePageFooter(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal) {
            pCell ts = new pCell(10);
            float[] noWidth = { 0, 0, 0, 0 };
            float[] noPadding = { 0, 0, 0, 0 };
            ts.borderwidth = noWidth; ts.padding = noPadding;

            float[] thinView = { 2, 0, 2, 0 };
            pCell firstCell = new pCell(10);
            firstCell.borderwidth = noWidth; firstCell.bordercolor = Color.Blue; firstCell.padding = thinView;

            ts.pElements.Add(new pHorizRule(0.5f, 2));

            pStrip valueSheet = new pStrip(0);
            ts.pElements.Add(valueSheet);
            {
                pCell totvalueCell1 = new pCell(firstCell, 40);
                valueSheet.addCell(totvalueCell1);
                totvalueCell1.pElements.Add(new pText("Átvitel", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Near));
                if (bilanguage) totvalueCell1.pElements.Add(new pText("Amount bring forward", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Near));
                totvalueCell1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? " / " + itemCount + " items" : ""), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));
                pCell totvalueCell2 = new pCell(firstCell, 20);
                valueSheet.addCell(totvalueCell2);
                totvalueCell2.pElements.Add(new pText("Nettó részösszeg", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                if (bilanguage) totvalueCell2.pElements.Add(new pText("Net subtotal", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                totvalueCell2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));
                pCell totvalueCell4 = new pCell(firstCell, 20);
                valueSheet.addCell(totvalueCell4);
                totvalueCell4.pElements.Add(new pText("ÁFA tartalom", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                if (bilanguage) totvalueCell4.pElements.Add(new pText("VAT subtotal", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                totvalueCell4.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));
                pCell totvalueCell3 = new pCell(firstCell, 20);
                valueSheet.addCell(totvalueCell3);
                totvalueCell3.pElements.Add(new pText("Bruttó részösszeg", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                if (bilanguage) totvalueCell3.pElements.Add(new pText("Gross subtotal", new Font("Arial", 8, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                totvalueCell3.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));
            }

            ts.pElements.Add(new pHorizRule(0.5f, 2));

            return ts;
        }

        /// <summary>
        /// Compact header for each page after the first: document number, the title in a smaller
        /// font and a page-number text. Each call adds a new page-number element to pageNumTexts,
        /// so it must run exactly once per continuation page for the numbering to come out right.
        /// </summary>
        private pCell makeSecondaryHeader() {
            pCell sh = new pCell(10);
            float[] noWidth = { 0, 0, 0, 0 };
            float[] noPadding = { 0, 0, 0, 0 };
            sh.borderwidth = noWidth; sh.padding = noPadding;

            pStrip mnS = new pStrip(0);
            pCell lCell = new pCell(1);
            lCell.borderwidth = noWidth; lCell.padding = noPadding;
            mnS.addCell(lCell);
            pCell cCell = new pCell(1);
            cCell.borderwidth = noWidth; cCell.padding = noPadding;
            mnS.addCell(cCell);
            pCell rCell = new pCell(1);
            rCell.borderwidth = noWidth; rCell.padding = noPadding;
            mnS.addCell(rCell);

            lCell.pElements.Add(new pSpacer(2));
            // Bilingual mode puts the number on its own line after the English caption; otherwise
            // it follows the colon.
            pText osTxt = new pText("Bizonylat szám" + (bilanguage ? " / Document no.:\n" : ": ") + receivedocDR["receivedocnum"].ToString() + "", new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near);
            lCell.pElements.Add(osTxt);

            cCell.pElements.Add(new pText(iTitle, new Font("Arial", 10, FontStyle.Bold), StringAlignment.Center));

            rCell.pElements.Add(new pSpacer(2));
            // Uses the same "x / x" placeholder as the first-page header. Adding it to
            // pageNumTexts below is what lets OnPrintPage write the real numbers later.
            pText pTN2 = new pText("Oldal" + (bilanguage ? " / Page" : "") + ": x / x", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far);
            rCell.pElements.Add(pTN2);
            pageNumTexts.Add(pTN2);

            sh.pElements.Add(mnS);
            sh.pElements.Add(new pHorizRule(0.5f, 2));

            return sh;
        }

        /// <summary>
        /// Builds a heading band for a product group: the group name in bold on a light grey cell,
        /// RGB 230, 230, 230, between small spacers and a thin rule.
        /// </summary>
        private pCell makeGroupHeader(string group) {
            pCell gh = new pCell(10);
            float[] noWidth = { 0, 0, 0, 0 };
            float[] noPadding = { 0, 0, 0, 0 };
            gh.borderwidth = noWidth; gh.padding = noPadding;

            float[] thinView = { 2, 0, 2, 0 };
            pCell thickerCell = new pCell(10);
            thickerCell.borderwidth = noWidth; thickerCell.bordercolor = Color.Blue; thickerCell.padding = thinView;

            gh.pElements.Add(new pSpacer(3));
            gh.pElements.Add(new pHorizRule(0.5f, 0.5f));
            pCell nCell2 = new pCell(thickerCell, 100);
            nCell2.pElements.Add(new pText(group, new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
            nCell2.bgcolor = Color.FromArgb(255, 230, 230, 230);
            gh.pElements.Add(nCell2);
            gh.pElements.Add(new pSpacer(3));

            return gh;
        }

        /// <summary>
        /// Builds a group subtotal band in a 6-point font with the same four figures as the page
        /// blocks. Each cell has a light grey background, and the band is closed by a thin rule and
        /// a spacer.
        /// </summary>
        private pCell makeGroupSummary(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal) {
            pCell gs = new pCell(10);
            float[] noWidth = { 0, 0, 0, 0 };
            float[] noPadding = { 0, 0, 0, 0 };
            gs.borderwidth = noWidth; gs.padding = noPadding;

            float[] thinView = { 2, 0, 2, 0 };
            pCell thinnerCell = new pCell(10);
            thinnerCell.borderwidth = noWidth; thinnerCell.bordercolor = Color.Blue; thinnerCell.padding = thinView;

            pStrip pgsL1 = new pStrip(0);
            gs.pElements.Add(pgsL1);
            {
                pCell totvalueCell1 = new pCell(thinnerCell, 40);
                pgsL1.addCell(totvalueCell1);
                totvalueCell1.pElements.Add(new pText("Csoport részösszegek", new Font("Arial", 6, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Near));
                if (bilanguage) totvalueCell1.pElements.Add(new pText("Group summary", new Font("Arial", 6, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Near));
                totvalueCell1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? " / " + itemCount + " items" : ""), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Near));
                totvalueCell1.bgcolor = Color.FromArgb(255, 230, 230, 230);
                pCell totvalueCell2 = new pCell(thinnerCell, 20);
                pgsL1.addCell(totvalueCell2);
                totvalueCell2.pElements.Add(new pText("Nettó részösszeg", new Font("Arial", 6, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                if (bilanguage) totvalueCell2.pElements.Add(new pText("Net subtotal", new Font("Arial", 6, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                totvalueCell2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Far));
                totvalueCell2.bgcolor = Color.FromArgb(255, 230, 230, 230);
                pCell totvalueCell4 = new pCell(thinnerCell, 20);
                pgsL1.addCell(totvalueCell4);
                totvalueCell4.pElements.Add(new pText("ÁFA tartalom", new Font("Arial", 6, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                if (bilanguage) totvalueCell4.pElements.Add(new pText("VAT subtotal", new Font("Arial", 6, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                totvalueCell4.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Far));
                totvalueCell4.bgcolor = Color.FromArgb(255, 230, 230, 230);
                pCell totvalueCell3 = new pCell(thinnerCell, 20);
                pgsL1.addCell(totvalueCell3);
                totvalueCell3.pElements.Add(new pText("Bruttó részösszeg", new Font("Arial", 6, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                if (bilanguage) totvalueCell3.pElements.Add(new pText("Gross subtotal", new Font("Arial", 6, (FontStyle.Italic | FontStyle.Bold)), StringAlignment.Far));
                totvalueCell3.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Far));
                totvalueCell3.bgcolor = Color.FromArgb(255, 230, 230, 230);
            }

            gs.pElements.Add(new pHorizRule(0.5f, 0.5f));
            gs.pElements.Add(new pSpacer(3));
            return gs;
        }

        /// <summary>
        /// On the first call, lays out the whole document into pages by measuring element heights
        /// against the margin area. On every call, draws the first stored page, removes it and sets
        /// HasMorePages while pages remain. The firstpage field is cleared once page one is laid
        /// out, which keeps pagination from running again.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e) {
            base.OnPrintPage(e);

            Graphics g = e.Graphics;
            RectangleF bounds = e.MarginBounds;

            // Ha az első oldal akkor összekészítjük a laptest pElementjeit tartalmazó foglalatot
            if (firstpage) {
                // Each entry of pages is an ArrayList of elements for one page, drawn top to
                // bottom in list order.
                pages = new ArrayList();

                // Set again by any step that leaves content for a following page: an item that
                // does not fit, a summary that does not fit, or footer text that overflows.
                bool furtherpage = true;

                // Göngyölített részösszegek
                int cum_itemCount = 0;
                // Running totals of all items placed so far. They feed the carry-over footer and
                // the next page's brought-forward header.
                double cum_itemSubvalue = 0;
                double cum_itemSubtax = 0;
                double cum_itemSubtot = 0;

                // Brought-forward block created at a page break and held until the next page
                // starts, where it is placed under the secondary header.
                pCell oldsecHeadElement = null;
                pCell templateFoot = null;

                // Receive the out values of MeasureString: linenumber gets the count of characters
                // fitted and linelength the count of lines filled. Only linenumber is read.
                int linenumber = 0;
                int linelength = 0;

                while (furtherpage) {
                    furtherpage = false;
                    ArrayList bodyElements = new ArrayList();

                    // Usable height for each page is the margin area minus the software footer
                    // minus one more unit. With a margin height of 1000 and a 20-unit footer, 979
                    // remain before any header.
                    float heightLeft = (e.MarginBounds.Height) - softwareFooter.getHeight(g, bounds) - 1;

                    // True only on the first pass, so page one gets primeHeader and every later
                    // page a fresh secondary header.
                    if (firstpage) {
                        bodyElements.Add(primeHeader);
                        heightLeft -= primeHeader.getHeight(g, bounds);
                        firstpage = false;
                    } else {
                        // Each secondary header adds another page-number element, which is how the
                        // page count becomes known afterwards.
                        pCell secheadElement = makeSecondaryHeader();
                        bodyElements.Add(secheadElement);
                        heightLeft -= secheadElement.getHeight(g, bounds);
                        // A pending brought-forward block goes right under the secondary header
                        // and is then cleared, so it appears on one page only.
                        if (oldsecHeadElement != null) {
                            bodyElements.Add(oldsecHeadElement);
                            heightLeft -= oldsecHeadElement.getHeight(g, bounds);
                            oldsecHeadElement = null;
                        }
                    }

                    // The item column header repeats on each page while items remain. Once
                    // items_done is set, pages holding only the summary or footer text leave it
                    // out.
                    if (!items_done) {
                        bodyElements.Add(itemHeader);
                        heightLeft -= itemHeader.getHeight(g, bounds);
                    }

                    while (true) {
                        // Items are taken from the front of the table until it is empty, and an
                        // empty table marks the items as done.
                        if (itemsDT.Rows.Count < 1) {
                            items_done = true;
                            break;
                        }
                        DataRow curRow = itemsDT.Rows[0];
                        pCell curObj = ((pCell)itemLines[0]);

                        // The footer is rebuilt with the current totals before each item, and an
                        // item is placed only if the space left is strictly greater than footer
                        // plus item. With 200 left, a 40-unit footer and a 150-unit row, 200 > 190
                        // and the row goes in; a 170-unit row does not.
                        templateFoot = makePageFooter(cum_itemCount, cum_itemSubvalue, cum_itemSubtax, cum_itemSubtot);
                        if (heightLeft > templateFoot.getHeight(g, bounds) + curObj.getHeight(g, bounds)) {
                            bodyElements.Add(curObj);
                            heightLeft -= curObj.getHeight(g, bounds);

                            // Totals are updated from the row's own columns, so the next footer
                            // and header include this item.
                            cum_itemCount++;
                            cum_itemSubvalue += Double.Parse(curRow["productvalue"].ToString());
                            cum_itemSubtax += Double.Parse(curRow["producttaxvalue"].ToString());
                            cum_itemSubtot += Double.Parse(curRow["productsubtotal"].ToString());

                            // Removes the element and the row together at index 0, keeping
                            // itemLines and itemsDT in step for the next pass.
                            itemLines.RemoveAt(0);
                            itemsDT.Rows.RemoveAt(0);
                        } else {
                            // No room for the next item: the carry-over footer closes this page,
                            // and a matching brought-forward header is prepared with the same
                            // totals.
                            bodyElements.Add(templateFoot);
                            heightLeft -= templateFoot.getHeight(g, bounds);
                            oldsecHeadElement = makePageHeader(cum_itemCount, cum_itemSubvalue, cum_itemSubtax, cum_itemSubtot);
                            furtherpage = true;
                            break;
                        }
                    }

                    // The summary is tried only after the last item has been placed, and only
                    // until it has been placed once.
                    if (items_done && !summary_done) {
                        // The summary must fit whole in the space left. Otherwise this page ends
                        // with a carry-over footer and the summary moves to the next page.
                        if (heightLeft > summaryFooter.getHeight(g, bounds)) {
                            bodyElements.Add(summaryFooter);
                            heightLeft -= summaryFooter.getHeight(g, bounds);
                            summary_done = true;
                        } else {
                            templateFoot = makePageFooter(cum_itemCount, cum_itemSubvalue, cum_itemSubtax, cum_itemSubtot);
                            oldsecHeadElement = makePageHeader(cum_itemCount, cum_itemSubvalue, cum_itemSubtax, cum_itemSubtot);
                            bodyElements.Add(templateFoot);
                            heightLeft -= templateFoot.getHeight(g, bounds);
                            furtherpage = true;
                        }
                    }

                    // Megjegyzés szöveg hozzáadása
                    if (summary_done) {
                        // Word trimming together with LineLimit makes the measurement count only
                        // whole lines that fit, broken at word boundaries.
                        StringFormat sf = new StringFormat(StringFormat.GenericDefault);
                        sf.Trimming = StringTrimming.Word;
                        sf.Alignment = StringAlignment.Near;
                        sf.FormatFlags |= StringFormatFlags.LineLimit;

                        // The measured area is the full margin width and the height still left on
                        // this page after the summary or the previous headers.
                        SizeF bmb = new SizeF(bounds.Width, heightLeft);
                        g.MeasureString(footinfoText, new Font("Arial", 8, FontStyle.Regular), bmb, sf, out linenumber, out linelength);

                        // Takes only the characters that fit on this page. With 500 characters of
                        // which 320 fit, this page gets the first 320 and the other 180 stay in
                        // footinfoText. Empty text adds an empty element and asks for no further
                        // page.
                        pText commentText = new pText(footinfoText.Substring(0, linenumber), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near);
                        bodyElements.Add(commentText);
                        heightLeft -= commentText.getHeight(g, bounds);

                        // Keeping the remainder and setting furtherpage makes the next pass start
                        // a continuation page that holds only the secondary header and the rest of
                        // the text.
                        footinfoText = footinfoText.Substring(linenumber);
                        if (footinfoText.Length > 0) furtherpage = true;
                    }

                    // A spacer as tall as the remaining height pushes the software footer to the
                    // bottom of the margin area.
                    bodyElements.Add(new pSpacer(heightLeft));
                    bodyElements.Add(softwareFooter);

                    pages.Add(bodyElements);
                }

                // Oldalszámok helyes beállítása
                int pageNum = 1; int pageMax = pageNumTexts.Count;
                // After pagination the page-number elements are numbered in order from 1 to N,
                // where N is the count registered: one for primeHeader plus one per secondary
                // header.
                for (int i = 0; i < pageNumTexts.Count; i++) {
                    ((pText)pageNumTexts[i]).text = "Oldal" + (bilanguage ? " / Page" : "") + ": " + pageNum + " / " + pageMax;
                    pageNum++;
                }
            }

            // Lapok kinyomtatása
            ArrayList page = (ArrayList)pages[0];

            // Hardmargin esetén offset beállítása
            if (!PrintController.IsPreview) {
                // On a physical printer the Graphics origin is the corner of the printable area,
                // so shifting by the hard margins puts MarginBounds where the page settings place
                // it on paper. A preview draws from the paper edge and gets no shift. The offsets
                // are rounded to whole units.
                bounds.Offset((float)(int)Math.Round((double)(-e.PageSettings.HardMarginX)), (float)(int)Math.Round((double)(-e.PageSettings.HardMarginY)));
            }

            // Watermark
            if (Settings.DemoMode) {
                // Demo mode draws the watermark over the margin area before the page content, so
                // the content is painted on top of it.
                RectangleF boundsWatermark = e.MarginBounds;
                boundsWatermark.Offset((float)(int)Math.Round((double)(-e.PageSettings.HardMarginX)), (float)(int)Math.Round((double)(-e.PageSettings.HardMarginY)));
                // The watermark frame is sized to the whole margin area and centred both ways.
                pImageFrame watermark = new pImageFrame(Resources.watermark2, boundsWatermark.Width, boundsWatermark.Height, pImageFrame.alignE.center, pImageFrame.alignE.center);
                watermark.draw(g, boundsWatermark);
            }

            // Elements are drawn top to bottom, each below the previous one. After the loop the
            // page is removed from the list, and HasMorePages is set while any pages remain.
            foreach (pElement curElement in page) {
                float elementHeight = curElement.getHeight(g, bounds);
                // An element taller than the space still left is not drawn, but later, shorter
                // elements can still be drawn in the remaining space.
                if (bounds.Top + elementHeight <= bounds.Bottom) {
                    curElement.draw(e.Graphics, bounds);
                    // Moving the top down and shrinking the height keeps bounds equal to the
                    // unused part of the page.
                    bounds.Y += elementHeight;
                    bounds.Height -= elementHeight;
                }
            }

            // pages-ba tettt lapok törlése
            pages.RemoveAt(0);

            // Oldaltörés ha még van oldal
            if (pages.Count > 0) e.HasMorePages = true;
        }
    }
}

/*
 * Lays out a printable invoice list from a DataTable of invoices, with each invoice shown as a
 * two-row entry under a repeated column header and a footer line at the bottom of every page. The
 * constructor builds every layout cell up front, with one cell per data row. compose then uses up
 * the rows and their cells together, page by page, and measures heights against the margin bounds.
 * Pages are added until every row and the summary footer have been placed. Page-number texts are
 * collected while headers are created and filled in only after the final page count is known.
 */
using System;
using System.Drawing;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Collections;

using Szamlazo.PrintEngine;
using static Szamlazo.Settings;

namespace Szamlazo.PrintEngine.Documents
{
    /// <summary>
    /// Page content is a list of ArrayLists, one per page, stored in the inherited pages field. The
    /// flags below carry composition progress from one page to the next.
    /// </summary>
    public class invoiceList : pDocument
    {
        /// <summary>
        /// Invoice rows to print. compose removes rows from the front as they are placed, so the
        /// table is empty once composition finishes.
        /// </summary>
        private DataTable itemsDT;
        private businessSettings business;
        /// <summary>
        /// Set once compose has found no rows left. It stops the item header from being repeated on
        /// later pages.
        /// </summary>
        bool items_done = false;
        bool summary_done = false;

        /// <summary>
        /// Holds one prebuilt cell per row of itemsDT, in the same order. Index 0 of both lists
        /// always refers to the same invoice, because compose removes them as a pair.
        /// </summary>
        private ArrayList itemLines;


        /// <summary>
        /// Every "Oldal: x / x" text created, in page order: the prime header's text comes first,
        /// then one for each secondary header. Its count is used as the total page count.
        /// </summary>
        private ArrayList pageNumTexts;

        private pCell primeHeader;
        private pCell itemHeader;
        private pCell summaryFooter;
        private pCell softwareFooter;

        private String footinfoText = "";
        /// <summary>
        /// Makes only the first composed page use primeHeader. Later pages get a freshly built
        /// secondary header.
        /// </summary>
        private bool firstpage = true;

        /// <summary>
        /// All cells are built here, before any drawing, so compose only has to measure and
        /// distribute them.
        /// </summary>
        public invoiceList(DataTable invoices, businessSettings business, invoicePrintSettings invoice)
        {
            this.itemsDT = invoices;
            this.business = business;
            this.documentSettings = invoice;

            defineElements();
        }

        /// <summary>
        /// Builds the prime header, the two-strip item column header, one two-strip cell per
        /// invoice row, an empty summary footer and the software footer. The zero border and zero
        /// padding arrays below are shared by reference among many cells.
        /// </summary>
        private void defineElements()
        {
            float[] nullBorder = { 0, 0, 0, 0 }; //Alapból nincs border. Mindent ezzel kezdünk, aztán amit kell, annak adunk értéket.
            float[] nullPadding = { 0, 0, 0, 0 }; // Alapból nincs margin
            float[] defaultpadding = { 2, 1, 1, 1 };

            // Created here because the prime header below and every later makeSecondaryHeader call
            // add their page-number texts to it.
            pageNumTexts = new ArrayList();

            // Elsődleges (oldal tetejére kerülő azonosítós) fejléc létrehozása
            {
                primeHeader = new pCell(10);
                primeHeader.borderwidth = nullBorder;
                primeHeader.padding = nullPadding;

                // Three cells side by side with values 35/30/35: the title sits in the middle cell
                // and the page number in the right cell.
                pStrip stripPrimeHeader = new pStrip(0);
                primeHeader.pElements.Add(stripPrimeHeader);

                pCell prime1 = new pCell(35);
                prime1.borderwidth = nullBorder;
                prime1.padding = nullPadding;
                stripPrimeHeader.addCell(prime1);

                pCell prime2 = new pCell(30);
                prime2.borderwidth = nullBorder;
                prime2.padding = nullPadding;
                stripPrimeHeader.addCell(prime2);

                pCell prime3 = new pCell(35);
                prime3.borderwidth = nullBorder;
                prime3.padding = nullPadding;
                stripPrimeHeader.addCell(prime3);

                prime2.pElements.Add(new pText("Számla lista", new Font("Arial", 14, FontStyle.Bold), StringAlignment.Center));
                prime3.pElements.Add(new pSpacer(2));
                // Placeholder text that the final loop in compose overwrites once the total page
                // count is known.
                pText pn = new pText("Oldal: x / x", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far);
                prime3.pElements.Add(pn);
                pageNumTexts.Add(pn);
            }

            Font tableHeadNormal = new Font("Arial", 7, FontStyle.Italic);
            Font tableHeadBold = new Font("Arial", 7, FontStyle.Bold | FontStyle.Italic);
            // Tétel táblázat ismétlődő fejléce létrehozása
            {
                itemHeader = new pCell(10);
                itemHeader.borderwidth = nullBorder;
                itemHeader.padding = nullPadding;

                pCell itemHeaderBase = new pCell(10); //Kell ez a vonalak miatt, hogy csak a legkülső legyen berajzolva
                itemHeaderBase.borderwidth = nullBorder;
                itemHeaderBase.bordercolor = Color.Blue;
                itemHeaderBase.padding = defaultpadding;

                // Not placed in any strip below. Only itemHeaderBase is used as the template for
                // the header columns.
                pCell itemHeaderBase2 = new pCell(itemHeaderBase, -1);
                float[] itemHeaderBase2Margins = { 1, 1, 2, 1 };
                itemHeaderBase2.padding = itemHeaderBase2Margins;

                // Rules above and below the two header strips mark off the column header block.
                itemHeader.pElements.Add(new pHorizRule(1.5f, 3));

                // The first strip's column values add up to 112 (4+18+38+14+14+14+10), and the
                // second strip's also add up to 112 (4+18+18+20+18+34). A column change in one
                // strip needs a matching change elsewhere to keep the totals equal.
                pStrip itemHeaderStrip1 = new pStrip(0);
                itemHeader.pElements.Add(itemHeaderStrip1);
                pStrip itemHeaderStrip2 = new pStrip(0);
                itemHeader.pElements.Add(itemHeaderStrip2);

                pCell base1;
                
                
                base1 = new pCell(itemHeaderBase, 4); //Index
                itemHeaderStrip1.addCell(base1);
                base1.pElements.Add(new pText("#", tableHeadBold, StringAlignment.Far));

                base1 = new pCell(itemHeaderBase, 18); //Sorszám
                itemHeaderStrip1.addCell(base1);
                base1.pElements.Add(new pText("Bizonylat sorszáma", tableHeadBold, StringAlignment.Near));

                base1 = new pCell(itemHeaderBase, 38); //Vevő
                itemHeaderStrip1.addCell(base1);
                base1.pElements.Add(new pText("Vevő", tableHeadBold, StringAlignment.Near));

                base1 = new pCell(itemHeaderBase, 14); //Nettó összeg
                itemHeaderStrip1.addCell(base1);
                base1.pElements.Add(new pText("Nettó összeg", tableHeadBold, StringAlignment.Far));

                base1 = new pCell(itemHeaderBase, 14); //@afa
                itemHeaderStrip1.addCell(base1);
                base1.pElements.Add(new pText("ÁFA összeg", tableHeadBold, StringAlignment.Far));

                base1 = new pCell(itemHeaderBase, 14); // Bruttó összeg
                itemHeaderStrip1.addCell(base1);
                base1.pElements.Add(new pText("Bruttó összeg", tableHeadNormal, StringAlignment.Far));

                base1 = new pCell(itemHeaderBase, 10); // Pénznem
                itemHeaderStrip1.addCell(base1);
                base1.pElements.Add(new pText("Pénznem", tableHeadBold, StringAlignment.Far));
                

                base1 = new pCell(itemHeaderBase, 4); // Index
                itemHeaderStrip2.addCell(base1);
                // Empty cell under the "#" column, so the second strip starts at the same offset
                // as the index column.
                base1.pElements.Add(new pText("", tableHeadBold, StringAlignment.Far));

                base1 = new pCell(itemHeaderBase, 18); //Kelt
                itemHeaderStrip2.addCell(base1);
                base1.pElements.Add(new pText("Kelt", tableHeadNormal, StringAlignment.Near));

                base1 = new pCell(itemHeaderBase, 18); // Teljesítés dátuma
                itemHeaderStrip2.addCell(base1);
                base1.pElements.Add(new pText("Teljesítés dátuma", tableHeadNormal, StringAlignment.Near));

                base1 = new pCell(itemHeaderBase, 20); // Fizetési mód
                itemHeaderStrip2.addCell(base1);
                base1.pElements.Add(new pText("Fizetési mód", tableHeadNormal, StringAlignment.Near));

                base1 = new pCell(itemHeaderBase, 18); // Fizetési határidő
                itemHeaderStrip2.addCell(base1);
                base1.pElements.Add(new pText("Fizetési határidő", tableHeadNormal, StringAlignment.Near));

                base1 = new pCell(itemHeaderBase, 34); // Sztornó
                itemHeaderStrip2.addCell(base1);
                base1.pElements.Add(new pText("", tableHeadBold, StringAlignment.Far));

                itemHeader.pElements.Add(new pHorizRule(1.5f, 3));
            }

            Font tableNormalBaseVita = new Font("Arial", 6, FontStyle.Regular);
            Font tableBoldBaseVita = new Font("Arial", 6, FontStyle.Bold);
            Font tableNormalBase = new Font("Arial", 7, FontStyle.Regular);
            Font tableBoldBase = new Font("Arial", 7, FontStyle.Bold);
            // Built in the same order as itemsDT.Rows, which the pairing with itemsDT in compose
            // depends on.
            itemLines = new ArrayList();
            {
                pCell itemBase = new pCell(10);
                itemBase.borderwidth = nullBorder;
                itemBase.bordercolor = Color.Blue;
                itemBase.padding = defaultpadding;

                pCell base2 = new pCell(itemBase, -1);
                float[] base2Margins = { 1, 1, 3, 1 };
                base2.padding = base2Margins;

                float[] baseCellMargin = { 0, 0, 2, 0 };
                int index = 0;
                // Each invoice becomes one cell holding two strips: stripA has the number, buyer
                // and amounts; stripB has the dates, payment method and storno note.
                foreach (DataRow row in itemsDT.Rows)
                {
                    pCell basecell = new pCell(10);
                    basecell.borderwidth = nullBorder;
                    basecell.padding = baseCellMargin;

                    itemLines.Add(basecell);

                    pStrip stripA = new pStrip(0);
                    basecell.pElements.Add(stripA);
                    pStrip stripB = new pStrip(0);
                    basecell.pElements.Add(stripB);

                    String paymethod = "";
                    // Maps payment method codes "0" to "6" to their labels. Any other value,
                    // including an empty one, leaves the label blank.
                    switch (row["paymethod"].ToString())
                    {
                        case "0":
                            paymethod = "Átutalás"; break;
                        case "1":
                            paymethod = "Készpénz"; break;
                        case "2":
                            paymethod = "Postai utánvét"; break;
                        case "3":
                            paymethod = "Készpénzátutalási megbízás"; break;
                        case "4":
                            paymethod = "Bankkártya"; break;
                        case "5":
                            paymethod = "SZÉP kártya"; break;
                        case "6":
                            paymethod = "Akkreditív"; break;
                    }

                    // A 1-based running number, so the third row prints as "3.".
                    index++;
                    pCell base1;
                    pText itemIndex;
                    pText itemName;
                    base1 = new pCell(itemBase, 4);//Index
                    stripA.addCell(base1);
                    itemIndex = new pText(index.ToString() + ".", tableBoldBase, StringAlignment.Far);
                    base1.pElements.Add(itemIndex);

                    base1 = new pCell(itemBase, 18);//Sorszám
                    stripA.addCell(base1);
                    itemName = new pText(row["invoicenum"].ToString(), tableBoldBase, StringAlignment.Near);
                    base1.pElements.Add(itemName);

                    base1 = new pCell(itemBase, 38);//Vevo
                    stripA.addCell(base1);
                    itemName = new pText(row["partnername"].ToString(), tableBoldBase, StringAlignment.Near);
                    base1.pElements.Add(itemName);

                    base1 = new pCell(itemBase, 14);// Nettó
                    stripA.addCell(base1);
                    // Each amount is parsed from the column's string form, rounded to two places
                    // by Constants.Round and formatted with group separators and two decimals. For
                    // example, 1234.5 prints as 1,234.50, with the separators taken from the
                    // current culture.
                    itemName = new pText(Constants.Round(double.Parse(row["price"].ToString()),2).ToString("#,##0.00"), tableBoldBase, StringAlignment.Far);
                    base1.pElements.Add(itemName);

                    base1 = new pCell(itemBase, 14);// @Afa
                    stripA.addCell(base1);
                    itemName = new pText(Constants.Round(double.Parse(row["taxvalue"].ToString()),2).ToString("#,##0.00"), tableBoldBase, StringAlignment.Far);
                    base1.pElements.Add(itemName);

                    base1 = new pCell(itemBase, 14);// Brutto
                    stripA.addCell(base1);
                    itemName = new pText(Constants.Round(double.Parse(row["totalprice"].ToString()), 2).ToString("#,##0.00"), tableNormalBase, StringAlignment.Far);
                    base1.pElements.Add(itemName);

                    base1 = new pCell(itemBase, 10);// Pénznem
                    stripA.addCell(base1);
                    itemName = new pText(row["currency"].ToString(), tableBoldBase, StringAlignment.Far);
                    base1.pElements.Add(itemName);

                    base1 = new pCell(itemBase, 4);//Index
                    stripB.addCell(base1);
                    itemName = new pText("", tableNormalBase, StringAlignment.Far);
                    base1.pElements.Add(itemName);

                    base1 = new pCell(itemBase, 18); //Kelt
                    stripB.addCell(base1);
                    // Dates are parsed from their string form and reprinted with a dot after the
                    // day. A missing or unparsable date value makes DateTime.Parse throw while the
                    // document is being built.
                    itemName = new pText(DateTime.Parse(row["invoicedate"].ToString()).ToString("yyyy.MM.dd."), tableNormalBaseVita, StringAlignment.Near);
                    base1.pElements.Add(itemName);

                    base1 = new pCell(itemBase, 18); // Teljesítés dátuma
                    stripB.addCell(base1);
                    itemName = new pText(DateTime.Parse(row["completedate"].ToString()).ToString("yyyy.MM.dd."), tableNormalBaseVita, StringAlignment.Near);
                    base1.pElements.Add(itemName);

                    base1 = new pCell(itemBase, 20); // Fizetési mód
                    stripB.addCell(base1);
                    itemName = new pText(paymethod, tableNormalBaseVita, StringAlignment.Near);
                    base1.pElements.Add(itemName);

                    base1 = new pCell(itemBase, 18); // Fizetési határidő
                    stripB.addCell(base1);
                    // A missing payment due date is shown as "Átvételkor" instead of a date.
                    itemName = new pText(row["paydate"] == DBNull.Value ? "Átvételkor" : DateTime.Parse(row["paydate"].ToString()).ToString("yyyy.MM.dd."), tableNormalBaseVita, StringAlignment.Near);
                    base1.pElements.Add(itemName);

                    // Storno note: if both storno and stornoed are set, the note names the invoice
                    // number from storno. If only storno is set, it reads "Sztornózott számla". If
                    // storno is null, the cell stays empty.
                    String osszekotes = "";
                    if (row["storno"] != DBNull.Value)
                    {
                        if (row["stornoed"]!= DBNull.Value)
                        {
                            osszekotes = Convert.ToString(row["storno"]) + " sorszámú számla sztornója";
                        }
                        else
                        {
                            osszekotes = "Sztornózott számla";
                        }
                    }
                    base1 = new pCell(itemBase, 34); // Sztornó
                    stripB.addCell(base1);
                    itemName = new pText(osszekotes, tableBoldBaseVita, StringAlignment.Far);
                    base1.pElements.Add(itemName);
                }
            }

            {
                // Has no content here. It is still placed after the last row, and its measured
                // height decides whether it fits on the current page.
                summaryFooter = new pCell(10);
                summaryFooter.borderwidth = nullBorder;
                summaryFooter.padding = nullPadding;
            }
            {
                // Left padding of 2, then a thin rule and the software credit line. It is reserved
                // at the bottom of every page.
                softwareFooter = new pCell(10);
                softwareFooter.borderwidth = nullBorder;
                float[] softwarefootermargins = { 2, 0, 0, 0 };
                softwareFooter.padding = softwarefootermargins;
                softwareFooter.pElements.Add(new pHorizRule(0.25f, 2));
                softwareFooter.pElements.Add(new pText(Constants.documentSoftwareFooter, new Font("Arial", 6, FontStyle.Regular), StringAlignment.Near));
            }
        }

        /// <summary>
        /// Builds a new, smaller title header for each page after the first, so each page gets its
        /// own page-number text. The 3/2/3 values split the strip with the title in the middle.
        /// </summary>
        private pCell makeSecondaryHeader()
        {
            float[] nullBorder = { 0, 0, 0, 0 }; //Alapból nincs border. Mindent ezzel kezdünk, aztán amit kell, annak adunk értéket.
            float[] nullPadding = { 0, 0, 0, 0 }; // Alapból nincs margin

            pCell header = new pCell(10);
            header.borderwidth = nullBorder;
            header.padding = nullPadding;

            pStrip stripPrimeHeader = new pStrip(0);
            pCell secondry1 = new pCell(3);
            secondry1.borderwidth = nullBorder;
            secondry1.padding = nullPadding;
            stripPrimeHeader.addCell(secondry1);

            pCell secondry2 = new pCell(2);
            secondry2.borderwidth = nullBorder;
            secondry2.padding = nullPadding;
            stripPrimeHeader.addCell(secondry2);

            pCell secondry3 = new pCell(3);
            secondry3.borderwidth = nullBorder;
            secondry3.padding = nullPadding;
            stripPrimeHeader.addCell(secondry3);

            secondry1.pElements.Add(new pSpacer(2));
            secondry2.pElements.Add(new pText("Számla lista", new Font("Arial", 10, FontStyle.Bold), StringAlignment.Center));
            secondry3.pElements.Add(new pSpacer(2));
            // Appended in call order, which matches page order because compose calls this once per
            // page, right after the previous page.
            pText pn = new pText("Oldal: x / x", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far);
            secondry3.pElements.Add(pn);
            pageNumTexts.Add(pn);
            header.pElements.Add(stripPrimeHeader);
            return header;
        }



        /// <summary>
        /// Fills pages by repeatedly building one page: header, item header if rows remain, as many
        /// invoice cells as fit, the summary footer once all rows are placed, then a spacer and the
        /// software footer. An empty table produces a single page with headers, summary and footer
        /// only.
        /// </summary>
        public override void compose(object gfx, RectangleF marginBounds)
        {
            pages = new ArrayList();

            bool runoutanotherpage = true;

            int pageCount = 0;
            
            double brutto = 0;
            double netto = 0;
            double afa = 0;

            while (runoutanotherpage)
            {
                runoutanotherpage = false;
                ArrayList eachpage = new ArrayList();
                
                RectangleF pbounds = marginBounds;
                // Space for the software footer plus one unit is reserved first, so content never
                // runs into it.
                float freeSpace = marginBounds.Height-softwareFooter.getHeight(gfx, pbounds)-1;

                // firstpage is a field and is not reset here, so only the first page of the first
                // compose call gets primeHeader.
                if (firstpage)
                {
                    eachpage.Add(primeHeader);
                    freeSpace -= primeHeader.getHeight(gfx, pbounds);
                    firstpage = false;
                }
                else
                {
                    pCell secondaryHeader = makeSecondaryHeader();
                    eachpage.Add(secondaryHeader);
                    freeSpace -= secondaryHeader.getHeight(gfx, pbounds);
                }

                // The column header is repeated on each page that will hold rows. A page carrying
                // only the summary footer goes without it.
                if (!items_done)
                {
                    eachpage.Add(itemHeader);
                    freeSpace -= itemHeader.getHeight(gfx, pbounds);
                }

                while (true)
                {
                    // items_done is set only here, when the loop finds no rows left. This also
                    // covers the case where the previous row exactly used up the rows.
                    if (itemsDT.Rows.Count < 1)
                    {
                        items_done = true;
                        break;
                    }
                    DataRow row = itemsDT.Rows[0];
                    pCell nextline = (pCell)itemLines[0];

                    // Strict comparison: a row whose height equals the remaining space is moved to
                    // the next page.
                    if (freeSpace > nextline.getHeight(gfx, pbounds))
                    {
                        eachpage.Add(nextline);
                        freeSpace -= nextline.getHeight(gfx, pbounds);

                        pageCount++;
                        // Running totals of the net, tax and gross amounts of placed rows, read
                        // from the same columns the cells were built from.
                        netto += double.Parse(row["price"].ToString());
                        afa += double.Parse(row["taxvalue"].ToString());
                        brutto += double.Parse(row["totalprice"].ToString());

                        // The row and its cell are removed together so that index 0 of both lists
                        // points at the next invoice.
                        itemLines.RemoveAt(0);
                        itemsDT.Rows.RemoveAt(0);
                    }
                    else
                        break;
                }
                // Rows were left over because the next one did not fit, so another page is needed.
                if (!items_done)
                {
                    runoutanotherpage = true;
                }


                // The summary is placed only after the last row. If it does not fit, one more page
                // is composed just for it.
                if (items_done && !summary_done)
                {
                    if (freeSpace > summaryFooter.getHeight(gfx, pbounds))
                    {
                        eachpage.Add(summaryFooter);
                        freeSpace -= summaryFooter.getHeight(gfx, pbounds);
                        summary_done = true;
                    }
                    else
                        runoutanotherpage = true;
                }


                // Fills the leftover height so that the software footer ends up at the bottom of
                // the page.
                eachpage.Add(new pSpacer(freeSpace));
                eachpage.Add(softwareFooter);

                pages.Add(eachpage);
            }

            // Runs after all pages exist. With three pages, the texts become "Oldal: 1 / 3",
            // "Oldal: 2 / 3" and "Oldal: 3 / 3", in the order the headers were created.
            for (int i = 0; i < pageNumTexts.Count; ++i)
            {
                ((pText)pageNumTexts[i]).text = "Oldal: " + (i + 1) + " / " + pageNumTexts.Count;
            }
        }
    }
}

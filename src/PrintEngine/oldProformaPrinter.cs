/*
 * Prints a proforma invoice (the "Díjbekérő / Pro Forma Invoice" title) on A4 by subclassing
 * PrintDocument from System.Drawing.Printing. The constructor copies one proforma row and its item
 * rows, sorts the items by group, totals tax per tax name, picks Hungarian-only or
 * Hungarian/English captions and decides which optional party fields to show. OnBeginPrint turns
 * that data into layout trees of cells, strips, texts and rules: a first-page header, a column
 * header, one cell per item, a totals block and a software footer line. On its first call
 * OnPrintPage splits these trees into pages, consuming itemsDT and itemLines in step. Each call
 * then draws the front page and drops it until none remain.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using Newtonsoft.Json;

namespace Szamlazo.PrintEngine
{
    /// <summary>
    /// Each instance serves one print run: the constructor prepares data and captions, OnBeginPrint
    /// builds the layout, and OnPrintPage paginates on its first call, then hands out one page per
    /// call. Pagination removes rows from itemsDT and cells from itemLines, so both are spent once
    /// the last page has been laid out.
    /// </summary>
    public class oldProformaPrinter : PrintDocument
    {
        /// <summary>
        /// Caption strings for the title, page number and party blocks. The constructor fills them
        /// with Hungarian-only or Hungarian/English text according to bilanguage, and OnBeginPrint
        /// reads them when it builds cells.
        /// </summary>
        private string iTitle = "";
        private string iPageText = "";
        private string iSellerText = "";
        private string iBuyerText = "";
        private string iNameText = "";
        private string iAddressText = "";
        private string iPhoneText = "";
        private string iFaxText = "";
        private string iEmailText = "";
        private string iPermnumText = "";
        private string iTaxnum2Text = "";
        private string iTaxnumText = "";
        private string iEUTaxnumText = "";
        private string iBankText = "";
        private string iSwiftText = "";
        private string iBanText = "";
        private string iIbanText = "";
        /// <summary>
        /// Printed in the payment-due cell in place of a date when the paydate column holds DBNull.
        /// </summary>
        private string iAtSight = "";

        /// <summary>
        /// Composed postal addresses for the seller and the buyer. A country line may come first,
        /// split off by a newline; the constructor decides when the country is included.
        /// </summary>
        private string iSellerAddress = "";
        private string iBuyerAddress = "";

        /// <summary>
        /// Stays empty when the paymethod code is not one of "0" to "6", so the payment method cell
        /// then shows a caption with no value under it.
        /// </summary>
        private string iPayMethod = "";

        /// <summary>
        /// Footer remark text not yet placed. Pagination cuts off the part that fits on the current
        /// page and keeps the remainder here, so the field is empty once all of it has been laid
        /// out.
        /// </summary>
        private string footinfoText = "";

        /// <summary>
        /// Items sorted by group and entry id. Row i always belongs to itemLines[i]. Pagination
        /// removes index 0 from both lists together, so changing either list on its own would pair
        /// rows with the wrong cells.
        /// </summary>
        private DataTable itemsDT;
        /// <summary>
        /// The first proformas row of a copied DataSet. Because of the copy, the demo-mode edits to
        /// its number, comment and footinfo stay out of the caller's data.
        /// </summary>
        private DataRow proformaDR;

        private Szamlazo.Settings.businessSettings business;
        private Szamlazo.Settings.printerSettings printer;
        private Szamlazo.Settings.proformaPrintSettings proforma;

        /// <summary>
        /// Four parallel lists with one entry per distinct producttaxname, in order of first
        /// appearance. The same index addresses the name, its rate, its summed tax and its summed
        /// net base.
        /// </summary>
        private List<string> taxTypes;
        private List<double> taxPercentages;
        private List<double> taxSums;
        private List<double> taxBases;
        /// <summary>
        /// Sum of every item's productsubtotal. The HUF rounding row shows totalprice minus this
        /// value.
        /// </summary>
        private double proformaSum;
        /// <summary>
        /// HUF per one unit of the document currency. It is used to print HUF equivalents of the
        /// tax amounts on foreign-currency documents.
        /// </summary>
        private double currencyValue;
        /// <summary>
        /// True until the first page has been laid out. OnPrintPage uses it both to run pagination
        /// only once and to put primeHeader only on page one.
        /// </summary>
        private bool firstpage = true;
        /// <summary>
        /// Set when currencyType is "1". Item rates then print as 0 %, and the tax table shows a
        /// single VAT-free row in place of per-rate totals.
        /// </summary>
        private bool foreignNoVAT;
        private bool inHUF;
        /// <summary>
        /// Switches every caption to Hungarian/English pairs and widens several label and column
        /// cells.
        /// </summary>
        private bool bilanguage;

        /// <summary>
        /// Visibility flags for the optional party detail rows. The constructor sets each one from
        /// whether its column holds text, and a false flag drops the whole label-and-value row.
        /// </summary>
        private bool printSPhone;
        private bool printSFax;
        private bool printSEmail;
        private bool printSPermnum;
        private bool printSTaxnum2;
        private bool printBTaxnum;
        private bool printSTaxnum;
        private bool printBEUTaxnum;
        private bool printSEUTaxnum;
        private bool printBBank;
        private bool printSBank;
        private bool printBSwift;
        private bool printSSwift;
        private bool printBBan;
        private bool printSBan;
        private bool printBIban;
        private bool printSIban;

        /// <summary>
        /// Laid-out pages in print order. Each page is an ArrayList of elements drawn top to
        /// bottom, and OnPrintPage prints and removes index 0 on every call.
        /// </summary>
        private ArrayList pages;
        /// <summary>
        /// Pagination progress: items_done turns true once itemsDT is empty, and summary_done once
        /// summaryFooter has been placed on a page.
        /// </summary>
        private bool items_done;
        private bool summary_done;
        private ArrayList itemLines;
        /// <summary>
        /// Page-number text elements, one per page header created. After pagination, each element's
        /// position in this list is taken as its page number.
        /// </summary>
        private ArrayList pageNumTexts;

        /// <summary>
        /// Layout blocks that OnBeginPrint builds and pagination reuses: the first-page header, the
        /// column header repeated on each page that has items, the totals block, and the bottom
        /// line printed on every page.
        /// </summary>
        private pCell primeHeader;
        private pCell itemHeader;
        private pCell summaryFooter;
        private pCell softwareFooter;

        /// <summary>
        /// The two sets must hold proformas and proformaitems tables, with at least one proforma
        /// row. The item money and tax columns must hold numeric text, or double.Parse throws.
        /// Nothing is printed here; the constructor only prepares state for OnBeginPrint.
        /// </summary>
        public oldProformaPrinter(DataSet proformaDataSet, DataSet itemsDataSet, Szamlazo.Settings.businessSettings business, Szamlazo.Settings.printerSettings printer, Szamlazo.Settings.proformaPrintSettings proforma)
        {
            proformaDR = proformaDataSet.Copy().Tables["proformas"].Rows[0];
            // Flags are read from the string form of each column, so "1" or "HUF" must match
            // exactly; any other value leaves the flag false.
            foreignNoVAT = proformaDR["currencyType"].ToString() == "1";
            currencyValue = Convert.ToDouble(proformaDR["currencyValue"]);
            inHUF = proformaDR["currency"].ToString() == "HUF";
            bilanguage = proformaDR["bilanguage"].ToString() == "1";

            // Demo mode marks the document visibly. The number keeps all but its first four
            // characters behind a DEMÓ prefix, and both comment and footinfo gain a leading
            // sample-document line. For example, PRF-0042 becomes DEMÓ0042, and a number of four
            // or fewer characters becomes just DEMÓ.
            if (Szamlazo.Settings.DemoMode)
            {
                if (proformaDR["proformanum"].ToString().Length > 4)
                    proformaDR["proformanum"] = "DEMÓ" + proformaDR["proformanum"].ToString().Substring(4);
                else
                    proformaDR["proformanum"] = "DEMÓ";

                proformaDR["comment"] = "Ez egy minta díjbekérő.\n" + proformaDR["comment"].ToString();
                proformaDR["footinfo"] = "Ez egy minta díjbekérő.\n" + proformaDR["footinfo"].ToString();
            }

            // The item table is copied so that removing rows, here and later during pagination,
            // never touches the caller's table. The loop below walks backwards so that removing a
            // deleted row does not shift the index of rows still to be checked.
            DataTable dt = itemsDataSet.Copy().Tables["proformaitems"];

            //... töröljük a deleted rekordokat
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
                if (dt.Rows[i].RowState == DataRowState.Deleted)
                    dt.Rows.RemoveAt(i);

            //... Az Itemes termékek ide csoportosításával
            DataView dv = dt.DefaultView;
            // Sorting by productgroup, then entryid, puts each group's items next to each other in
            // entry order. OnPrintPage relies on this when it compares neighbouring rows to decide
            // where group headers and group summaries go.
            dv.Sort = "productgroup ASC, entryid ASC";
            itemsDT = dv.ToTable();

            this.business = business;
            this.printer = printer;
            this.proforma = proforma;

            // Prints in A4 portrait on the printer named in the settings. PaperSize takes its
            // width and height in hundredths of an inch.
            this.DefaultPageSettings.PrinterSettings.PrinterName = printer.Name;
            this.DefaultPageSettings.Landscape = false;
            this.DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
            // Margins are set in centimetres and converted to hundredths of an inch (1 cm ≈ 39.4).
            // For example 1 cm gives 40, since Ceiling rounds 39.4 up. The paper size 827 × 1169
            // hundredths is A4, 210 × 297 mm.
            this.DefaultPageSettings.Margins.Top = (int)Math.Ceiling(proforma.MarginTop * 39.4);
            this.DefaultPageSettings.Margins.Right = (int)Math.Ceiling(proforma.MarginRight * 39.4);
            this.DefaultPageSettings.Margins.Bottom = (int)Math.Ceiling(proforma.MarginBottom * 39.4);
            this.DefaultPageSettings.Margins.Left = (int)Math.Ceiling(proforma.MarginLeft * 39.4);

            //... analyze
            this.taxTypes = new List<string>();
            this.taxPercentages = new List<double>();
            this.taxSums = new List<double>();
            this.taxBases = new List<double>();
            this.proformaSum = 0;
            // Totals per tax name. The first row with a given name adds a new entry with its rate;
            // later rows with the same name add their tax and net value to it. For example, two
            // rows named 27% with values 100 and 200 and taxes 27 and 54 give one entry with base
            // 300 and tax 81. proformaSum meanwhile collects the gross subtotals of all rows.
            foreach (DataRow dr in itemsDT.Rows)
            {
                this.proformaSum += double.Parse(dr["productsubtotal"].ToString());
                if (taxTypes.Contains(dr["producttaxname"].ToString()))
                {
                    int i = taxTypes.IndexOf(dr["producttaxname"].ToString());
                    taxSums[i] += double.Parse(dr["producttaxvalue"].ToString());
                    taxBases[i] += double.Parse(dr["productvalue"].ToString());
                }
                else
                {
                    taxTypes.Add(dr["producttaxname"].ToString());
                    // A tax name's rate comes from its first row only; later rows with the same
                    // name do not change it.
                    taxPercentages.Add(double.Parse(dr["producttax"].ToString()));
                    taxSums.Add(double.Parse(dr["producttaxvalue"].ToString()));
                    taxBases.Add(double.Parse(dr["productvalue"].ToString()));
                }
            }

            // Address parts of the seller (b columns) and the buyer (partner columns). The street
            // part is trimmed of leading and trailing commas and spaces, so an empty or
            // comma-ended street leaves no stray separator.
            string bcountry = proformaDR["bcountry"].ToString();
            string barea = proformaDR["barea"].ToString();
            string bcity = proformaDR["bcity"].ToString();
            string baddress = proformaDR["baddress"].ToString().Trim(", ".ToCharArray());

            string pcountry = proformaDR["partnercountry"].ToString();
            string parea = proformaDR["partnerarea"].ToString();
            string pcity = proformaDR["partnercity"].ToString();
            string paddress = proformaDR["partneraddress"].ToString().Trim(", ".ToCharArray());

            // Bilingual captions pair Hungarian with English. Labels that are the same in both
            // languages, such as SWIFT, IBAN, Fax and E-mail, stay single.
            if (bilanguage)
            {
                this.iTitle = "Díjbekérő / Pro Forma Invoice";
                this.iPageText = "Oldal / Page: x / x";
                this.iSellerText = "Eladó / Seller";
                this.iBuyerText = "Vevő / Customer";
                this.iNameText = "Név / Name:";
                this.iAddressText = "Cím / Address:";
                this.iTaxnumText = "Adószám / Tax number:";
                this.iEUTaxnumText = "EU adószám / EU tax number:";
                this.iBankText = "Pénzintézet / Bank:";
                this.iSwiftText = "SWIFT:";
                this.iBanText = "Számlaszám / Bank account:";
                this.iIbanText = "IBAN:";
                this.iPhoneText = "Tel. / Phone:";
                this.iFaxText = "Fax:";
                this.iEmailText = "E-mail:";
                this.iPermnumText = "Engedélyszám / Registry number:";
                this.iTaxnum2Text = "Jövedéki eng. sz. / Excise license number:";
                this.iAtSight = "Átvételkor\nAt sight";

                // Payment method codes "0" to "6". In bilingual mode the longer pairs are split by
                // a newline, so each language sits on its own line in the narrow cell.
                switch (proformaDR["paymethod"].ToString())
                {
                    case "0":
                        iPayMethod = "Átutalás / Transfer";
                        break;
                    case "1":
                        iPayMethod = "Készpénz / Cash";
                        break;
                    case "2":
                        iPayMethod = "Postai utánvét / Cash on delivery";
                        break;
                    case "3":
                        iPayMethod = "Készpénzátutalási megbízás\nPostal payment order";
                        break;
                    case "4":
                        iPayMethod = "Bankkártya\nBank card";
                        break;
                    case "5":
                        iPayMethod = "SZÉP kártya\nSZÉP card";
                        break;
                    case "6":
                        iPayMethod = "Akkreditív\nL/C";
                        break;
                }

                // A country gains its translation after a slash only when the translation table
                // has the name and gives something different. A name with no entry, or with an
                // identical translation, prints once.
                if (Szamlazo.Constants.countriesTranslation.ContainsKey(bcountry) && Szamlazo.Constants.countriesTranslation[bcountry] != bcountry) bcountry = bcountry + " / " + Szamlazo.Constants.countriesTranslation[bcountry];
                if (Szamlazo.Constants.countriesTranslation.ContainsKey(pcountry) && Szamlazo.Constants.countriesTranslation[pcountry] != pcountry) pcountry = pcountry + " / " + Szamlazo.Constants.countriesTranslation[pcountry];

                // Bilingual addresses always start with the country line. With country Ausztria,
                // area 1010, city Wien and an empty street, the string ends in "1010 Wien, ", and
                // the final Trim removes that comma and space to leave "1010 Wien" under the
                // country.
                this.iSellerAddress = (bcountry + "\n" + barea + " " + bcity + ", " + baddress).Trim(", ".ToCharArray());
                this.iBuyerAddress = (pcountry + "\n" + parea + " " + pcity + ", " + paddress).Trim(", ".ToCharArray());
            }
            else
            {
                this.iTitle = "Díjbekérő";
                this.iPageText = "Oldal: x / x";
                this.iSellerText = "Eladó";
                this.iBuyerText = "Vevő";
                this.iNameText = "Név:";
                this.iAddressText = "Cím:";
                this.iTaxnumText = "Adószám:";
                this.iEUTaxnumText = "EU adószám:";
                this.iBankText = "Pénzintézet:";
                this.iSwiftText = "SWIFT:";
                this.iBanText = "Számlaszám:";
                this.iIbanText = "IBAN:";
                this.iPhoneText = "Tel.:";
                this.iFaxText = "Fax:";
                this.iEmailText = "E-mail:";
                this.iPermnumText = "Engedélysz.:";
                this.iTaxnum2Text = "Jöv. eng. sz.:";
                this.iAtSight = "Átvételkor";

                switch (proformaDR["paymethod"].ToString())
                {
                    case "0":
                        iPayMethod = "Átutalás";
                        break;
                    case "1":
                        iPayMethod = "Készpénz";
                        break;
                    case "2":
                        iPayMethod = "Postai utánvét";
                        break;
                    case "3":
                        iPayMethod = "Készpénzátutalási megbízás";
                        break;
                    case "4":
                        iPayMethod = "Bankkártya";
                        break;
                    case "5":
                        iPayMethod = "SZÉP kártya";
                        break;
                    case "6":
                        iPayMethod = "Akkreditív";
                        break;
                }

                // The country line is kept for both parties as soon as either one is outside
                // Magyarország, so a domestic seller facing a foreign buyer also prints its own
                // country. Only when both are Magyarország are the countries left out.
                if (bcountry != "Magyarország" || pcountry != "Magyarország")
                {
                    this.iSellerAddress = (bcountry + "\n" + barea + " " + bcity + ", " + baddress).Trim(", ".ToCharArray());
                    this.iBuyerAddress = (pcountry + "\n" + parea + " " + pcity + ", " + paddress).Trim(", ".ToCharArray());
                }
                else
                {
                    // Without a country line, the trim also clears the joining comma when area,
                    // city and street are all empty. For example, " , " becomes an empty address.
                    this.iSellerAddress = (barea + " " + bcity + ", " + baddress).Trim(", ".ToCharArray());
                    this.iBuyerAddress = (parea + " " + pcity + ", " + paddress).Trim(", ".ToCharArray());
                }
            }

            // Copied into a field because pagination consumes it piece by piece as page space
            // allows.
            this.footinfoText = proformaDR["footinfo"].ToString();

            //... tax numbers
            printBTaxnum = proformaDR["partnertaxnum"].ToString().Trim(" -".ToCharArray()) != "";
            // Tax numbers, bank account numbers and IBANs count as present only if something other
            // than spaces and hyphens remains. A placeholder such as --- is therefore treated as
            // empty and its row is left out.
            printSTaxnum = proformaDR["btaxnum"].ToString().Trim(" -".ToCharArray()) != "";

            //... EU tax numbers
            printBEUTaxnum = proformaDR["partnereutaxnum"].ToString() != "";
            // The EU tax number, bank, SWIFT and later flags only test for an empty string, so a
            // value made of spaces or dashes still produces a row.
            printSEUTaxnum = proformaDR["beutaxnum"].ToString() != "";

            //... bans
            printBBan = proformaDR["partnerban"].ToString().Trim(" -".ToCharArray()) != "";
            printSBan = proformaDR["bban"].ToString().Trim(" -".ToCharArray()) != "";

            //... iban
            printBIban = proformaDR["partneriban"].ToString().Trim(" -".ToCharArray()) != "";
            printSIban = proformaDR["biban"].ToString().Trim(" -".ToCharArray()) != "";

            //... banks
            printBBank = proformaDR["partnerbank"].ToString() != "";
            printSBank = proformaDR["bbank"].ToString() != "";

            //... swift
            printBSwift = proformaDR["partnerswift"].ToString() != "";
            printSSwift = proformaDR["bswift"].ToString() != "";

            //... phones
            printSPhone = proformaDR["bphone"].ToString() != "";
            // Phone, fax, e-mail, permit number and excise number exist only for the seller; the
            // buyer block has no such flags or rows.
            printSFax = proformaDR["bfax"].ToString() != "";
            printSEmail = proformaDR["bemail"].ToString() != "";

            //... miscellaneous
            printSPermnum = proformaDR["bpermnum"].ToString() != "";
            printSTaxnum2 = proformaDR["btaxnum2"].ToString() != "";
        }

        /// <summary>
        /// Builds every layout element before the first page is requested. Nothing is measured
        /// here: heights are taken later in OnPrintPage with the page's Graphics. The page-number
        /// texts collected here are rewritten after pagination, so the element trees must keep the
        /// same text objects.
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            float[] b0 = { 0f, 0f, 0f, 0f }; //... borders
            float[] b1 = { 0f, 0f, 0f, 0f }; //... paddings
            float[] bsmall = { 2f, 1f, 1f, 1f }; //... smalll paddings
            float[] blarge = { 4f, 1f, 1f, 1f }; //... large paddings

            // Reset here so the first entry is the first page's placeholder. Each later page adds
            // one more through makeSecondaryHeader during pagination.
            this.pageNumTexts = new ArrayList();

            //... create PRIMEHEADER
            this.primeHeader = new pCell(10f);
            this.primeHeader.borderwidth = b0;
            this.primeHeader.padding = b1;

            //... create LOGO cell
            if (this.proforma.Logo != null)
            {
                // Logo positions 1, 2 and 3 put the logo above the title, aligned left, right or
                // centre, followed by a small spacer. Position 4 places it beside the party block
                // further down, and any other value prints no logo.
                if (this.proforma.LogoPosition == 1)
                {
                    this.primeHeader.pElements.Add(new pImageFrame(this.proforma.Logo, 0, 100, pImageFrame.alignE.center, pImageFrame.alignE.left, true, true, true));
                    this.primeHeader.pElements.Add(new pSpacer(3f));
                }
                if (this.proforma.LogoPosition == 2)
                {
                    this.primeHeader.pElements.Add(new pImageFrame(this.proforma.Logo, 0, 100, pImageFrame.alignE.center, pImageFrame.alignE.right, true, true, true));
                    this.primeHeader.pElements.Add(new pSpacer(3f));
                }
                if (this.proforma.LogoPosition == 3)
                {
                    this.primeHeader.pElements.Add(new pImageFrame(this.proforma.Logo, 0, 100, pImageFrame.alignE.center, pImageFrame.alignE.center, true, true, true));
                    this.primeHeader.pElements.Add(new pSpacer(3f));
                }
            }

            // Title strip of three cells with widths 1, 2 and 1. The title sits in the wide middle
            // cell and the page-number placeholder in the right one; the left cell stays empty and
            // balances the right.
            pStrip t = new pStrip(0);
            this.primeHeader.pElements.Add(t);

            pCell cI = new pCell(1f);
            cI.borderwidth = b0;
            cI.padding = b1;
            t.addCell(cI);

            pCell cI1 = new pCell(2f);
            cI1.borderwidth = b0;
            cI1.padding = b1;
            t.addCell(cI1);

            pCell cI2 = new pCell(1f);
            cI2.borderwidth = b0;
            cI2.padding = b1;
            t.addCell(cI2);

            cI2.pElements.Add(new pSpacer(6f));

            //... page N of M
            pText pageNumText = new pText(this.iPageText, new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far);
            // The placeholder text from iPageText is overwritten after pagination with the real
            // page number and page count.
            cI2.pElements.Add(pageNumText);
            this.pageNumTexts.Add(pageNumText);

            //... CIM
            cI1.pElements.Add(new pText(this.iTitle, new Font("Arial", 14, FontStyle.Bold), StringAlignment.Center));

            //... create PRIMEHEADER
            pStrip cHead = new pStrip(0);
            // Party strip: an optional logo column, then the column that holds the seller and
            // buyer rows.
            this.primeHeader.pElements.Add(cHead);

            // Logo position 4 adds a logo column of width 1 before the party column of width 4, so
            // the party details take four fifths of the strip.
            if (this.proforma.Logo != null && this.proforma.LogoPosition == 4)
            {
                pCell cHead_logos = cHead.addCell(1);
                cHead_logos.borderpadding[1] = 2;
                cHead_logos.pElements.Add(new pImageFrame(this.proforma.Logo, 0, 110, pImageFrame.alignE.center, pImageFrame.alignE.center, true, false, true));
            }

            pCell cPrimeHeaderFirstColBasic = cHead.addCell((float)4);
            cPrimeHeaderFirstColBasic.borderwidth = b0;
            cPrimeHeaderFirstColBasic.padding = b1;

            //... add all the three -- buyer, seller partner info strips

            //... SELLER info
            pStrip cSeller = new pStrip(0);
            // Seller and buyer details are split into three stacked strips rather than two
            // columns. The first strip carries both names, the second both addresses, and the
            // third the optional detail rows. Each strip receives its seller-side cell first and
            // its buyer-side cell second, so both parties' names share one strip and both
            // addresses share the next.
            cPrimeHeaderFirstColBasic.pElements.Add(cSeller);

            pStrip cPartner = new pStrip(0);
            cPrimeHeaderFirstColBasic.pElements.Add(cPartner);

            pStrip cBuyer = new pStrip(0);
            cPrimeHeaderFirstColBasic.pElements.Add(cBuyer);

            //... DEFINE some cell prototypes

            pCell cBInfoRowPrototype = new pCell(10f);
            cBInfoRowPrototype.borderwidth = b0;
            cBInfoRowPrototype.bordercolor = Color.Red;
            cBInfoRowPrototype.padding = blarge;

            pCell cDetailCell = new pCell(10f);
            cDetailCell.borderwidth = b0;
            cDetailCell.bordercolor = Color.Blue;
            cDetailCell.padding = bsmall;

            //... FONTS
            Font fTitle = new Font("Arial", 8, FontStyle.Regular);
            Font fLabel = new Font("Arial", 8, FontStyle.Regular);
            Font fDetail = new Font("Arial", 10, FontStyle.Bold);
            Font fAll = new Font("Arial", 8, FontStyle.Bold);

            //... SPACE
            pSpacer vSpace1 = new pSpacer(8f);

            // Seller-side cell of the name strip. Index 2 values are cleared on cells of the first
            // strip, indexes 0 and 2 on the middle strip, and index 0 on the last strip. Each
            // column therefore drops these values only on the sides where its cell meets the
            // neighbouring strip's cell.
            pCell cHeadSeller = cSeller.addCell(10);
            cHeadSeller.borderpadding[1] = 2f;
            cHeadSeller.borderpadding[2] = 0f;
            cHeadSeller.borderwidth[2] = 0f;
            cHeadSeller.padding[2] = 0f;
            cHeadSeller.pElements.Add(new pText(this.iSellerText, new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));

            pCell cHeadPartner = cPartner.addCell(10);
            cHeadPartner.borderpadding[1] = 2;
            cHeadPartner.borderpadding[0] = 0;
            cHeadPartner.borderwidth[0] = 0;
            cHeadPartner.padding[0] = 0;
            cHeadPartner.borderpadding[2] = 0;
            cHeadPartner.borderwidth[2] = 0;
            cHeadPartner.padding[2] = 0;

            pCell cHeadBuyer = cBuyer.addCell(10);
            cHeadBuyer.borderpadding[1] = 2;
            cHeadBuyer.borderpadding[0] = 0;
            cHeadBuyer.borderwidth[0] = 0;
            cHeadBuyer.padding[0] = 0;

            //... NÉV
            pStrip cBLineName = new pStrip(0);
            cHeadSeller.pElements.Add(cBLineName);

            // Label and value widths total 40 in both modes. Bilingual captions are longer, so the
            // label gets 10 instead of 5.
            pCell cBInfoName = new pCell(cBInfoRowPrototype, bilanguage ? 10f : 5f);
            cBLineName.addCell(cBInfoName);

            pCell cBDetailName = new pCell(cDetailCell, bilanguage ? 30f : 35f);
            cBLineName.addCell(cBDetailName);

            cBInfoName.pElements.Add(new pText(iNameText, fTitle, StringAlignment.Near));
            cBDetailName.pElements.Add(new pText(proformaDR["bname"].ToString(), fDetail, StringAlignment.Near));

            //... CÍM
            pStrip cBLineAddress = new pStrip(0);
            cHeadPartner.pElements.Add(cBLineAddress);

            pCell cBInfoAddress = new pCell(cBInfoRowPrototype, bilanguage ? 10f : 5f);
            cBLineAddress.addCell(cBInfoAddress);
            pCell cBDetailAddress = new pCell(cDetailCell, bilanguage ? 30f : 35f);
            cBLineAddress.addCell(cBDetailAddress);

            cBInfoAddress.pElements.Add(new pText(iAddressText, fTitle, StringAlignment.Near));
            cBDetailAddress.pElements.Add(new pText(iSellerAddress, fDetail, StringAlignment.Near));

            // The same spacer object follows the address cell, adding vertical room before the
            // detail rows.
            cHeadPartner.pElements.Add(vSpace1);


            //... adószám
            if (printSTaxnum)
            {
                //... ADÓSZÁM
                pStrip cLineTaxnum = new pStrip(0);
                cHeadBuyer.pElements.Add(cLineTaxnum);

                // Detail rows split their 40 as 18 + 22 when bilingual and 10 + 30 otherwise. This
                // gives the longer bilingual captions, such as the excise licence label, more
                // room.
                pCell cInfoTaxnum = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cLineTaxnum.addCell(cInfoTaxnum);
                pCell cDetailTaxnum = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cLineTaxnum.addCell(cDetailTaxnum);

                cInfoTaxnum.pElements.Add(new pText(this.iTaxnumText, fTitle, StringAlignment.Near));
                cDetailTaxnum.pElements.Add(new pText(proformaDR["btaxnum"].ToString().Trim(" -".ToCharArray()), fAll, StringAlignment.Near));
            }

            // EUadószám
            if (printSEUTaxnum)
            {
                //... EU ADÓSZÁM
                pStrip cLineEUTaxnum = new pStrip(0);
                cHeadBuyer.pElements.Add(cLineEUTaxnum);

                pCell cInfoEUTaxnum = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cLineEUTaxnum.addCell(cInfoEUTaxnum);

                pCell cDetailEUTaxnum = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cLineEUTaxnum.addCell(cDetailEUTaxnum);

                cInfoEUTaxnum.pElements.Add(new pText(this.iEUTaxnumText, fTitle, StringAlignment.Near));
                cDetailEUTaxnum.pElements.Add(new pText(proformaDR["beutaxnum"].ToString(), fAll, StringAlignment.Near));
            }

            //... BANK
            if (printSBank)
            {
                pStrip cLineBank = new pStrip(0);
                cHeadBuyer.pElements.Add(cLineBank);
                pCell cInfoBank = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cLineBank.addCell(cInfoBank);
                pCell cDetailBank = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cLineBank.addCell(cDetailBank);
                cInfoBank.pElements.Add(new pText(this.iBankText, fTitle, StringAlignment.Near));
                cDetailBank.pElements.Add(new pText(proformaDR["bbank"].ToString(), fAll, StringAlignment.Near));
            }

            //... SWIFT
            if (printSSwift)
            {
                pStrip cLineSwift = new pStrip(0);
                cHeadBuyer.pElements.Add(cLineSwift);
                pCell cInfoSwift = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cLineSwift.addCell(cInfoSwift);
                pCell cDetailSwift = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cLineSwift.addCell(cDetailSwift);
                cInfoSwift.pElements.Add(new pText(this.iSwiftText, fTitle, StringAlignment.Near));
                cDetailSwift.pElements.Add(new pText(proformaDR["bswift"].ToString(), fAll, StringAlignment.Near));
            }

            //... BAN
            if (printSBan)
            {
                pStrip cLineBan = new pStrip(0);
                cHeadBuyer.pElements.Add(cLineBan);
                pCell cInfoBan = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cLineBan.addCell(cInfoBan);
                pCell cDetailBan = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cLineBan.addCell(cDetailBan);
                cInfoBan.pElements.Add(new pText(this.iBanText, fTitle, StringAlignment.Near));
                cDetailBan.pElements.Add(new pText(proformaDR["bban"].ToString().Trim(" -".ToCharArray()), fAll, StringAlignment.Near));
            }

            //... IBAN
            if (printSIban)
            {
                pStrip cLineIban = new pStrip(0);
                cHeadBuyer.pElements.Add(cLineIban);
                pCell cInfoIban = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cLineIban.addCell(cInfoIban);
                pCell cDetailIban = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cLineIban.addCell(cDetailIban);
                cInfoIban.pElements.Add(new pText(this.iIbanText, fTitle, StringAlignment.Near));
                cDetailIban.pElements.Add(new pText(proformaDR["biban"].ToString().Trim(" -".ToCharArray()), fAll, StringAlignment.Near));
            }

            //... PHONE
            if (printSPhone)
            {
                pStrip cLinePhone = new pStrip(0);
                cHeadBuyer.pElements.Add(cLinePhone);
                pCell cInfoPhone = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cLinePhone.addCell(cInfoPhone);
                pCell cDetailPhone = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cLinePhone.addCell(cDetailPhone);
                cInfoPhone.pElements.Add(new pText(this.iPhoneText, fTitle, StringAlignment.Near));
                cDetailPhone.pElements.Add(new pText(proformaDR["bphone"].ToString(), fAll, StringAlignment.Near));
            }

            //... FAX
            if (printSFax)
            {
                pStrip cLineFax = new pStrip(0);
                cHeadBuyer.pElements.Add(cLineFax);
                pCell cInfoFax = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cLineFax.addCell(cInfoFax);
                pCell cDetailFax = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cLineFax.addCell(cDetailFax);
                cInfoFax.pElements.Add(new pText(this.iFaxText, fTitle, StringAlignment.Near));
                cDetailFax.pElements.Add(new pText(proformaDR["bfax"].ToString(), fAll, StringAlignment.Near));
            }

            //... EMAIL
            if (printSEmail)
            {
                pStrip cLineEmail = new pStrip(0);
                cHeadBuyer.pElements.Add(cLineEmail);
                pCell cInfoEmail = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cLineEmail.addCell(cInfoEmail);
                pCell cDetailEmail = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cLineEmail.addCell(cDetailEmail);
                cInfoEmail.pElements.Add(new pText(this.iEmailText, fTitle, StringAlignment.Near));
                cDetailEmail.pElements.Add(new pText(proformaDR["bemail"].ToString(), fAll, StringAlignment.Near));
            }

            //... PERMNUM
            if (printSPermnum)
            {
                pStrip cLinePermnum = new pStrip(0);
                cHeadBuyer.pElements.Add(cLinePermnum);
                pCell cInfoPermnum = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cLinePermnum.addCell(cInfoPermnum);
                pCell cDetailPermnum = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cLinePermnum.addCell(cDetailPermnum);
                cInfoPermnum.pElements.Add(new pText(this.iPermnumText, fTitle, StringAlignment.Near));
                cDetailPermnum.pElements.Add(new pText(proformaDR["bpermnum"].ToString(), fAll, StringAlignment.Near));
            }

            //... TAXNUM2
            if (printSTaxnum2)
            {
                pStrip cLineTaxnum2 = new pStrip(0);
                cHeadBuyer.pElements.Add(cLineTaxnum2);
                pCell cInfoTaxnum2 = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cLineTaxnum2.addCell(cInfoTaxnum2);
                pCell cDetailTaxnum2 = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cLineTaxnum2.addCell(cDetailTaxnum2);
                cInfoTaxnum2.pElements.Add(new pText(this.iTaxnum2Text, fTitle, StringAlignment.Near));
                cDetailTaxnum2.pElements.Add(new pText(proformaDR["btaxnum2"].ToString(), fAll, StringAlignment.Near));
            }

            //... BUYER info
            pCell cHeadBuyer1 = cSeller.addCell(10);
            cHeadBuyer1.borderpadding[3] = 2;
            cHeadBuyer1.padding[3] = 4;
            cHeadBuyer1.borderpadding[2] = 0;
            cHeadBuyer1.borderwidth[2] = 0;
            cHeadBuyer1.padding[2] = 0;
            cHeadBuyer1.pElements.Add(new pText(this.iBuyerText, new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));

            pCell cHeadPartner2 = cPartner.addCell(10);
            cHeadPartner2.borderpadding[3] = 2;
            cHeadPartner2.padding[3] = 4;
            cHeadPartner2.borderpadding[0] = 0;
            cHeadPartner2.borderwidth[0] = 0;
            cHeadPartner2.padding[0] = 0;
            cHeadPartner2.borderpadding[2] = 0;
            cHeadPartner2.borderwidth[2] = 0;
            cHeadPartner2.padding[2] = 0;

            pCell cHeadBuyer2 = cBuyer.addCell(10);
            cHeadBuyer2.borderpadding[3] = 2;
            cHeadBuyer2.padding[3] = 4;
            cHeadBuyer2.borderpadding[0] = 0;
            cHeadBuyer2.borderwidth[0] = 0;
            cHeadBuyer2.padding[0] = 0;

            //... NÉV
            pStrip cPLineName = new pStrip(0);
            cHeadBuyer1.pElements.Add(cPLineName);
            pCell cPInfoName = new pCell(cBInfoRowPrototype, (bilanguage ? 10f : 5f));
            cPLineName.addCell(cPInfoName);
            pCell cPDetailName = new pCell(cDetailCell, (bilanguage ? 30f : 35f));
            cPLineName.addCell(cPDetailName);
            cPInfoName.pElements.Add(new pText(iNameText, fTitle, StringAlignment.Near));
            // The buyer's name comes from partnername, while the seller's came from bname.
            cPDetailName.pElements.Add(new pText(proformaDR["partnername"].ToString(), fDetail, StringAlignment.Near));

            //... CÍM
            pStrip cPLineAddress = new pStrip(0);
            cHeadPartner2.pElements.Add(cPLineAddress);
            pCell cPInfoAddress = new pCell(cBInfoRowPrototype, (bilanguage ? 10f : 5f));
            cPLineAddress.addCell(cPInfoAddress);
            pCell cPDetailAddress = new pCell(cDetailCell, (bilanguage ? 30f : 35f));
            cPLineAddress.addCell(cPDetailAddress);
            cPInfoAddress.pElements.Add(new pText(iAddressText, fTitle, StringAlignment.Near));
            cPDetailAddress.pElements.Add(new pText(iBuyerAddress, fDetail, StringAlignment.Near));


            // The same spacer follows the buyer address, so both address cells end with equal
            // extra space.
            cHeadPartner2.pElements.Add(vSpace1);

            //... adószám
            if (printBTaxnum)
            {
                pStrip cPLineTaxnum = new pStrip(0);
                cHeadBuyer2.pElements.Add(cPLineTaxnum);
                pCell cPInfoTaxnum = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cPLineTaxnum.addCell(cPInfoTaxnum);
                pCell cPDetailTaxnum = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cPLineTaxnum.addCell(cPDetailTaxnum);
                cPInfoTaxnum.pElements.Add(new pText(this.iTaxnumText, fTitle, StringAlignment.Near));
                cPDetailTaxnum.pElements.Add(new pText(proformaDR["partnertaxnum"].ToString().Trim(" -".ToCharArray()), fAll, StringAlignment.Near));
            }

            // EU adószám
            if (printBEUTaxnum)
            {
                pStrip cPLineEUTaxnum = new pStrip(0);
                cHeadBuyer2.pElements.Add(cPLineEUTaxnum);
                pCell cPInfoEUTaxnum = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cPLineEUTaxnum.addCell(cPInfoEUTaxnum);
                pCell cPDetailEUTaxnum = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cPLineEUTaxnum.addCell(cPDetailEUTaxnum);
                cPInfoEUTaxnum.pElements.Add(new pText(this.iEUTaxnumText, fTitle, StringAlignment.Near));
                cPDetailEUTaxnum.pElements.Add(new pText(proformaDR["partnereutaxnum"].ToString(), fAll, StringAlignment.Near));
            }

            //... BANK
            if (printBBank)
            {
                pStrip cPLineBank = new pStrip(0);
                cHeadBuyer2.pElements.Add(cPLineBank);
                pCell cPInfoBank = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cPLineBank.addCell(cPInfoBank);
                pCell cPDetailBank = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cPLineBank.addCell(cPDetailBank);
                cPInfoBank.pElements.Add(new pText(this.iBankText, fTitle, StringAlignment.Near));
                cPDetailBank.pElements.Add(new pText(proformaDR["partnerbank"].ToString(), fAll, StringAlignment.Near));
            }

            //... SWIFT
            if (printBSwift)
            {
                pStrip cPLineSwift = new pStrip(0);
                cHeadBuyer2.pElements.Add(cPLineSwift);
                pCell cPInfoSwift = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cPLineSwift.addCell(cPInfoSwift);
                pCell cPDetailSwift = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cPLineSwift.addCell(cPDetailSwift);
                cPInfoSwift.pElements.Add(new pText(this.iSwiftText, fTitle, StringAlignment.Near));
                cPDetailSwift.pElements.Add(new pText(proformaDR["partnerswift"].ToString(), fAll, StringAlignment.Near));
            }

            //... BAN
            if (printBBan)
            {
                pStrip cPLineBan = new pStrip(0);
                cHeadBuyer2.pElements.Add(cPLineBan);
                pCell cPInfoBan = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cPLineBan.addCell(cPInfoBan);

                pCell cPDetailBan = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cPLineBan.addCell(cPDetailBan);
                cPInfoBan.pElements.Add(new pText(this.iBanText, fTitle, StringAlignment.Near));
                cPDetailBan.pElements.Add(new pText(proformaDR["partnerban"].ToString().Trim(" -".ToCharArray()), fAll, StringAlignment.Near));
            }

            //... IBAN
            if (printBIban)
            {
                pStrip cPLineIban = new pStrip(0);
                cHeadBuyer2.pElements.Add(cPLineIban);
                pCell cPInfoIban = new pCell(cDetailCell, (bilanguage ? 18f : 10f));
                cPLineIban.addCell(cPInfoIban);
                pCell cPDetailIban = new pCell(cDetailCell, (bilanguage ? 22f : 30f));
                cPLineIban.addCell(cPDetailIban);
                cPInfoIban.pElements.Add(new pText(this.iIbanText, fTitle, StringAlignment.Near));
                cPDetailIban.pElements.Add(new pText(proformaDR["partneriban"].ToString(), fAll, StringAlignment.Near));
            }

            //... DONE with the seller and buyer info

            //... megjegyzés
            pStrip cMeg = new pStrip(0);
            // Comment strip below the parties. The caption turns bilingual when needed, and the
            // comment text, which demo mode may have prefixed, follows the colon.
            this.primeHeader.pElements.Add(cMeg);
            pCell cMegText = cMeg.addCell(10f);
            float[] cMegTextPad = { 6, 4, 6, 4 };
            cMegText.padding = cMegTextPad;
            cMegText.pElements.Add(new pText("Megjegyzés" + (bilanguage ? " / Comment" : "") + ": " + proformaDR["comment"].ToString(), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

            //... PÉNZNEM - FIZ.MÓD - SORSZÁM - FIZ.HAT.
            Font fCurHeadFont = new Font("Arial", 9, FontStyle.Regular);
            Font fCurCenterFont = new Font("Arial", 9, FontStyle.Bold);

            // Row of document facts: order number, payment method, date, payment due, currency and
            // document number. The payment method cell widens from 12 to 22 in bilingual mode
            // because its value may span two lines.
            pStrip cCurHeadStrip = new pStrip(0);
            primeHeader.pElements.Add(cCurHeadStrip);

            pCell cOrderNum = cCurHeadStrip.addCell(14f);
            cOrderNum.pElements.Add(new pText("Megrendelés száma", fCurHeadFont, StringAlignment.Center));
            if (bilanguage)
                cOrderNum.pElements.Add(new pText("Order no.", fLabel, StringAlignment.Center));
            cOrderNum.pElements.Add(new pSpacer(2));
            cOrderNum.pElements.Add(new pSpacer(2));
            // An empty order number prints as a single dash, so the value cell is never blank.
            if (proformaDR["ordernum"].ToString() == "")
                cOrderNum.pElements.Add(new pText("-", fCurCenterFont, StringAlignment.Center));
            else
                cOrderNum.pElements.Add(new pText(proformaDR["ordernum"].ToString(), fCurCenterFont, StringAlignment.Center));

            pCell cPaymethod = cCurHeadStrip.addCell(bilanguage ? 22f : 12f);
            cPaymethod.pElements.Add(new pText("Fizetési mód", fCurHeadFont, StringAlignment.Center));
            if (bilanguage)
                cPaymethod.pElements.Add(new pText("Payment method", fLabel, StringAlignment.Center));
            cPaymethod.pElements.Add(new pSpacer(2));
            cPaymethod.pElements.Add(new pText(iPayMethod, fCurCenterFont, StringAlignment.Center));

            pCell cDate = cCurHeadStrip.addCell(10f);
            cDate.pElements.Add(new pText("Kelt", fCurHeadFont, StringAlignment.Center));
            if (bilanguage)
                cDate.pElements.Add(new pText("Date", fLabel, StringAlignment.Center));
            cDate.pElements.Add(new pSpacer(2));
            // DateTime.Parse reads the column's string form with the current culture. The output
            // is year, month and day separated by dots, with a trailing dot.
            cDate.pElements.Add(new pText(DateTime.Parse(proformaDR["proformadate"].ToString()).ToString("yyyy.MM.dd."), fCurCenterFont, StringAlignment.Center));

            //... Fizetési határidő
            pCell cPayDate = cCurHeadStrip.addCell(10f);
            cPayDate.pElements.Add(new pText("Fiz. határidő", fCurHeadFont, StringAlignment.Center));
            if (bilanguage)
                cPayDate.pElements.Add(new pText("Payment due", fLabel, StringAlignment.Center));
            cPayDate.pElements.Add(new pSpacer(2));
            // A DBNull paydate prints iAtSight in place of a date; any other value must parse as a
            // date, or DateTime.Parse throws.
            cPayDate.pElements.Add(new pText((proformaDR["paydate"] != DBNull.Value) ? DateTime.Parse(proformaDR["paydate"].ToString()).ToString("yyyy.MM.dd.") : iAtSight, fCurCenterFont, StringAlignment.Center));

            //... Currency
            pCell cCurHeadRightCell = cCurHeadStrip.addCell(8f);
            cCurHeadRightCell.pElements.Add(new pText("Pénznem", fCurHeadFont, StringAlignment.Center));
            if (bilanguage)
                cCurHeadRightCell.pElements.Add(new pText("Currency", fLabel, StringAlignment.Center));
            cCurHeadRightCell.pElements.Add(new pSpacer(2));
            cCurHeadRightCell.pElements.Add(new pText(proformaDR["currency"].ToString(), fCurCenterFont, StringAlignment.Center));

            pCell cCurHeadMidCell = cCurHeadStrip.addCell(14f);
            cCurHeadMidCell.pElements.Add(new pText("Sorszám", fCurHeadFont, StringAlignment.Center));
            if (bilanguage)
                cCurHeadMidCell.pElements.Add(new pText("Document no.", fLabel, StringAlignment.Center));
            cCurHeadMidCell.pElements.Add(new pSpacer(2));
            // The document number is read after any demo-mode change made in the constructor.
            cCurHeadMidCell.pElements.Add(new pText(proformaDR["proformanum"].ToString(), fCurCenterFont, StringAlignment.Center));

            //... Cikkszám
            this.itemHeader = new pCell(10f);
            // Column header block, repeated on every page that still has items and enclosed by two
            // thick rules.
            this.itemHeader.borderwidth = b0;
            this.itemHeader.padding = b1;
            Font iItemNumberFont = new Font("Arial", 6, FontStyle.Italic);
            Font iItemNumberIndexFont = new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic);
            Font iItemNameFont = new Font("Arial", 7, FontStyle.Italic);
            Font iItemNameIndexFont = new Font("Arial", 7, FontStyle.Bold | FontStyle.Italic);
            Font iItemTextFont = new Font("Arial", 8, FontStyle.Italic);
            Font iItemTextIndexFont = new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic);
            pCell iPadCell = new pCell(10f);
            iPadCell.borderwidth = b0;
            iPadCell.bordercolor = Color.Blue;
            iPadCell.padding = bsmall;
            pCell iItemHeaderPadded = new pCell(iPadCell, -1f);
            float[] iPadding = { 1, 1, 2, 1 };
            iItemHeaderPadded.padding = iPadding;

            // With stock control enabled, the name caption also announces factory numbers in
            // brackets, matching the item names built below.
            string iItemNameTitle = Szamlazo.Settings.Module.StockControl ? "Megnevezés [Gyári szám]" : "Megnevezés";

            //... termékek táblaszeruen
            this.itemHeader.pElements.Add(new pHorizRule(1.5f, 3));
            pStrip iLine1 = new pStrip(0);
            this.itemHeader.pElements.Add(iLine1);
            pStrip iLine2 = new pStrip(0);
            this.itemHeader.pElements.Add(iLine2);
            // ItemStyle picks one of three column layouts. The header built here and the item rows
            // built in the loop below follow the same branches and widths. Style 2 puts number,
            // code, classification, name and quantity on the first row and prices on the second.
            // Its rows add up to 4+13+18+42+15+8 = 100 and 40+12+12+12+12+12 = 100.
            if (this.proforma.ItemStyle == 2)
            {
                //... "torta" bontásban

                //... Sorszám
                pCell cItemNoHeader = new pCell(iPadCell, 4f);
                iLine1.addCell(cItemNoHeader);
                cItemNoHeader.pElements.Add(new pText("#", iItemNameIndexFont, StringAlignment.Far));

                //... Cikkszám
                pCell cItemCodeHeader = new pCell(iPadCell, 13f);
                iLine1.addCell(cItemCodeHeader);
                cItemCodeHeader.pElements.Add(new pText("Cikkszám", iItemNameFont, StringAlignment.Near));
                if (bilanguage)
                    cItemCodeHeader.pElements.Add(new pText("Item no.", iItemNameFont, StringAlignment.Near));

                //... Besorolás
                pCell cItemImportNumHeader = new pCell(iPadCell, 18f);
                iLine1.addCell(cItemImportNumHeader);
                cItemImportNumHeader.pElements.Add(new pText("Besorolási számok", iItemNameFont, StringAlignment.Near));

                //... Megnevezés
                pCell cItemNameHeader = new pCell(iItemHeaderPadded, 42f);
                iLine1.addCell(cItemNameHeader);
                cItemNameHeader.pElements.Add(new pText(iItemNameTitle, iItemTextIndexFont, StringAlignment.Near));
                if (bilanguage)
                    cItemNameHeader.pElements.Add(new pText("Description", iItemTextIndexFont, StringAlignment.Near));

                //... Mennyiség
                pCell cItemQtyHeader = new pCell(iItemHeaderPadded, 15f);
                iLine1.addCell(cItemQtyHeader);
                cItemQtyHeader.pElements.Add(new pText("Mennyiség Me.", iItemTextIndexFont, StringAlignment.Far));
                if (bilanguage)
                    cItemQtyHeader.pElements.Add(new pText("Quantity Unit", iItemTextIndexFont, StringAlignment.Far));

                pCell cItemPriceHeader = new pCell(iItemHeaderPadded, 8f);
                iLine1.addCell(cItemPriceHeader);

                pCell cItemNameHeader2 = new pCell(iItemHeaderPadded, 40f);
                iLine2.addCell(cItemNameHeader2);

                //... Egységár
                pCell cItemUnitPriceHeader = new pCell(iPadCell, 12f);
                iLine2.addCell(cItemUnitPriceHeader);
                cItemUnitPriceHeader.pElements.Add(new pText("Egységár", iItemNameFont, StringAlignment.Far));
                if (bilanguage)
                    cItemUnitPriceHeader.pElements.Add(new pText("Net unit price", iItemNameFont, StringAlignment.Far));

                //... ÁFA%
                pCell cItemTaxPercHeader = new pCell(iPadCell, 12f);
                iLine2.addCell(cItemTaxPercHeader);
                cItemTaxPercHeader.pElements.Add(new pText("ÁFA%", iItemNameFont, StringAlignment.Far));
                if (bilanguage)
                    cItemTaxPercHeader.pElements.Add(new pText("VAT%", iItemNameFont, StringAlignment.Far));

                //... Érték
                pCell cItemValueHeader = new pCell(iPadCell, 12f);
                iLine2.addCell(cItemValueHeader);
                cItemValueHeader.pElements.Add(new pText(this.foreignNoVAT ? "Érték" : "Nettó érték", iItemNameFont, StringAlignment.Far));
                if (bilanguage)
                    cItemValueHeader.pElements.Add(new pText(this.foreignNoVAT ? "Value" : "Net price", iItemNameFont, StringAlignment.Far));

                //... ÁFA érték
                pCell cItemTaxValueHeader = new pCell(iItemHeaderPadded, 12f);
                iLine2.addCell(cItemTaxValueHeader);
                cItemTaxValueHeader.pElements.Add(new pText("ÁFA érték", iItemTextFont, StringAlignment.Far));
                if (bilanguage)
                    cItemTaxValueHeader.pElements.Add(new pText("VAT price", iItemTextFont, StringAlignment.Far));

                //... Bruttó érték
                pCell cItemTotalHeader = new pCell(iItemHeaderPadded, 12f);
                iLine2.addCell(cItemTotalHeader);
                cItemTotalHeader.pElements.Add(new pText("Bruttó érték", iItemTextIndexFont, StringAlignment.Far));
                if (bilanguage)
                    cItemTotalHeader.pElements.Add(new pText("Gross price", iItemTextIndexFont, StringAlignment.Far));
            }
            else if (this.proforma.ItemStyle == 3 || this.proforma.ItemStyle == 4)
            {
                //... "torta" bontásban

                //... Sorszám
                pCell cItemNoHeader = new pCell(iPadCell, 4f);
                // Styles 3 and 4 give the name a full-width first row (4 + 96). The second row
                // holds code, classification, quantity and prices, adding up to
                // 4+13+14+12+12+9+12+12+12 = 100.
                iLine1.addCell(cItemNoHeader);
                cItemNoHeader.pElements.Add(new pText("#", iItemNameIndexFont, StringAlignment.Far));

                //... Megnevezés
                pCell cItemNameHeader = new pCell(iItemHeaderPadded, 96f);
                iLine1.addCell(cItemNameHeader);
                cItemNameHeader.pElements.Add(new pText(iItemNameTitle, iItemTextIndexFont, StringAlignment.Near));
                if (bilanguage)
                    cItemNameHeader.pElements.Add(new pText("Description", iItemTextIndexFont, StringAlignment.Near));

                //... Cikkszám header
                pCell iItemCodeSpacer = new pCell(iItemHeaderPadded, 4f);
                iLine2.addCell(iItemCodeSpacer);

                pCell iItemCodeHeader = new pCell(iPadCell, 13f);
                iLine2.addCell(iItemCodeHeader);
                iItemCodeHeader.pElements.Add(new pText("Cikkszám", iItemNameFont, StringAlignment.Near));
                if (bilanguage)
                    iItemCodeHeader.pElements.Add(new pText("Item no.", iItemNameFont, StringAlignment.Near));

                //... Besorolás
                pCell cItemImportNumHeader = new pCell(iPadCell, 14f);
                iLine2.addCell(cItemImportNumHeader);
                cItemImportNumHeader.pElements.Add(new pText("Besorolási számok", iItemNameFont, StringAlignment.Near));

                //... Mennyiség
                pCell cItemQtyHeader = new pCell(iItemHeaderPadded, 12f);
                iLine2.addCell(cItemQtyHeader);
                cItemQtyHeader.pElements.Add(new pText("Mennyiség Me.", iItemTextIndexFont, StringAlignment.Far));
                if (bilanguage)
                    cItemQtyHeader.pElements.Add(new pText("Quantity Unit", iItemTextIndexFont, StringAlignment.Far));

                //... Egységár
                pCell cItemPriceHeader = new pCell(iPadCell, 12f);
                iLine2.addCell(cItemPriceHeader);
                cItemPriceHeader.pElements.Add(new pText("Egységár", iItemNameFont, StringAlignment.Far));
                if (bilanguage)
                    cItemPriceHeader.pElements.Add(new pText("Net unit price", iItemNameFont, StringAlignment.Far));

                //... ÁFA%
                pCell cItemTaxPercHeader = new pCell(iPadCell, 9f);
                iLine2.addCell(cItemTaxPercHeader);
                cItemTaxPercHeader.pElements.Add(new pText("ÁFA%", iItemNameFont, StringAlignment.Far));
                if (bilanguage)
                    cItemTaxPercHeader.pElements.Add(new pText("VAT%", iItemNameFont, StringAlignment.Far));

                //... Érték
                pCell cItemValueHeader = new pCell(iPadCell, 12f);
                iLine2.addCell(cItemValueHeader);
                cItemValueHeader.pElements.Add(new pText(this.foreignNoVAT ? "Érték" : "Nettó érték", iItemNameFont, StringAlignment.Far));
                if (bilanguage)
                    cItemValueHeader.pElements.Add(new pText(this.foreignNoVAT ? "Value" : "Net price", iItemNameFont, StringAlignment.Far));

                //... ÁFA érték
                pCell cItemTaxValueHeader = new pCell(iItemHeaderPadded, 12f);
                iLine2.addCell(cItemTaxValueHeader);
                cItemTaxValueHeader.pElements.Add(new pText("ÁFA érték", iItemTextFont, StringAlignment.Far));
                if (bilanguage)
                    cItemTaxValueHeader.pElements.Add(new pText("VAT price", iItemTextFont, StringAlignment.Far));

                //... Bruttó érték
                pCell cItemTotalHeader = new pCell(iItemHeaderPadded, 12f);
                iLine2.addCell(cItemTotalHeader);
                cItemTotalHeader.pElements.Add(new pText("Bruttó érték", iItemTextIndexFont, StringAlignment.Far));
                if (bilanguage)
                    cItemTotalHeader.pElements.Add(new pText("Gross price", iItemTextIndexFont, StringAlignment.Far));
            }
            else
            {
                //... TÁBLA bontásban...

                //... Sorszám
                pCell cItemNoHeader = new pCell(iPadCell, 4f);
                // Any other style: the first row holds number, name, quantity, gross unit price,
                // VAT and gross total (4+45+15+12+12+12 = 100). The second row holds code,
                // classification, list price, discount, net unit price, VAT rate and net value
                // (4+17+22+12+9+12+12+12 = 100).
                iLine1.addCell(cItemNoHeader);
                cItemNoHeader.pElements.Add(new pText("#", iItemNameIndexFont, StringAlignment.Far));

                //... Megnevezés
                pCell cItemNameHeader = new pCell(iItemHeaderPadded, 45f);
                iLine1.addCell(cItemNameHeader);
                cItemNameHeader.pElements.Add(new pText(iItemNameTitle, iItemTextIndexFont, StringAlignment.Near));
                if (bilanguage)
                    cItemNameHeader.pElements.Add(new pText("Description", iItemTextIndexFont, StringAlignment.Near));

                //... Mennyiség
                pCell cItemQtyHeader = new pCell(iItemHeaderPadded, 15f);
                iLine1.addCell(cItemQtyHeader);
                cItemQtyHeader.pElements.Add(new pText("Mennyiség Me.", iItemTextIndexFont, StringAlignment.Far));
                if (bilanguage)
                    cItemQtyHeader.pElements.Add(new pText("Quantity Unit", iItemTextIndexFont, StringAlignment.Far));

                //... Egységár (bruttó)
                pCell cItemNoTaxUnitprice = new pCell(iItemHeaderPadded, 12f);
                iLine1.addCell(cItemNoTaxUnitprice);
                cItemNoTaxUnitprice.pElements.Add(new pText("Bruttó egys.", iItemTextFont, StringAlignment.Far));
                if (bilanguage)
                    cItemNoTaxUnitprice.pElements.Add(new pText("Gross unit pr.", iItemTextFont, StringAlignment.Far));

                //... ÁFA érték
                pCell cItemTaxPriceHeader = new pCell(iItemHeaderPadded, 12f);
                iLine1.addCell(cItemTaxPriceHeader);
                cItemTaxPriceHeader.pElements.Add(new pText("ÁFA érték", iItemTextFont, StringAlignment.Far));
                if (bilanguage)
                    cItemTaxPriceHeader.pElements.Add(new pText("VAT price", iItemTextFont, StringAlignment.Far));

                //... Bruttó érték
                pCell cItemTotalHeader = new pCell(iItemHeaderPadded, 12f);
                iLine1.addCell(cItemTotalHeader);
                cItemTotalHeader.pElements.Add(new pText("Bruttó érték", iItemTextIndexFont, StringAlignment.Far));
                if (bilanguage)
                    cItemTotalHeader.pElements.Add(new pText("Gross price", iItemTextIndexFont, StringAlignment.Far));

                //... Cikkszám
                pCell cItemCodeSpacer = new pCell(iItemHeaderPadded, 4f);
                iLine2.addCell(cItemCodeSpacer);

                pCell cItemCodeHeader = new pCell(iPadCell, 17f);
                iLine2.addCell(cItemCodeHeader);
                cItemCodeHeader.pElements.Add(new pText("Cikkszám", iItemNameFont, StringAlignment.Near));
                if (bilanguage)
                    cItemCodeHeader.pElements.Add(new pText("Item no.", iItemNameFont, StringAlignment.Near));

                //... Besorolás
                pCell cItemImportNumHeader = new pCell(iPadCell, 22f);
                iLine2.addCell(cItemImportNumHeader);
                cItemImportNumHeader.pElements.Add(new pText("Besorolási számok", iItemNameFont, StringAlignment.Near));

                //... Listaár
                pCell cItemMarkUpHeader = new pCell(iPadCell, 12f);
                iLine2.addCell(cItemMarkUpHeader);
                // List price and discount cells are always added so the following columns keep
                // their place. Only style 1 gives them captions; other styles leave them blank.
                if (this.proforma.ItemStyle == 1)
                {
                    cItemMarkUpHeader.pElements.Add(new pText("Listaár", iItemNameFont, StringAlignment.Far));
                    if (bilanguage)
                        cItemMarkUpHeader.pElements.Add(new pText("List price", iItemNameFont, StringAlignment.Far));
                }

                //... Engedmény
                pCell cItemDiscountHeader = new pCell(iPadCell, 9f);
                iLine2.addCell(cItemDiscountHeader);
                if (this.proforma.ItemStyle == 1)
                {
                    cItemDiscountHeader.pElements.Add(new pText("Engedm.", iItemNameFont, StringAlignment.Far));
                    if (bilanguage)
                        cItemDiscountHeader.pElements.Add(new pText("Discount", iItemNameFont, StringAlignment.Far));
                }

                //... Egységár
                pCell cItemUnitPriceHeader = new pCell(iPadCell, 12f);
                iLine2.addCell(cItemUnitPriceHeader);
                cItemUnitPriceHeader.pElements.Add(new pText("Egységár", iItemNameFont, StringAlignment.Far));
                if (bilanguage)
                    cItemUnitPriceHeader.pElements.Add(new pText("Net unit price", iItemNameFont, StringAlignment.Far));

                //... ÁFA%
                pCell cItemTaxPercHeader = new pCell(iPadCell, 12f);
                iLine2.addCell(cItemTaxPercHeader);
                cItemTaxPercHeader.pElements.Add(new pText("ÁFA%", iItemNameFont, StringAlignment.Far));
                if (bilanguage)
                    cItemTaxPercHeader.pElements.Add(new pText("VAT%", iItemNameFont, StringAlignment.Far));

                //... Érték
                pCell cItemValueHeader = new pCell(iPadCell, 12f);
                iLine2.addCell(cItemValueHeader);
                cItemValueHeader.pElements.Add(new pText(this.foreignNoVAT ? "Érték" : "Nettó érték", iItemNameFont, StringAlignment.Far));
                if (bilanguage)
                    cItemValueHeader.pElements.Add(new pText(this.foreignNoVAT ? "Value" : "Net price", iItemNameFont, StringAlignment.Far));
            }

            // The closing rule of the column header matches the opening one.
            this.itemHeader.pElements.Add(new pHorizRule(1.5f, 3));

            //... ITEMS - line by line
            this.itemLines = new ArrayList();
            // Item row fonts mirror the header fonts without the italics.
            Font dItemNumberFont = new Font("Arial", 6, FontStyle.Regular);
            Font dItemNumberIndexFont = new Font("Arial", 6, FontStyle.Bold);
            Font dItemNameFont = new Font("Arial", 7, FontStyle.Regular);
            Font dItemNameIndexFont = new Font("Arial", 7, FontStyle.Bold);
            Font dItemTextFont = new Font("Arial", 8, FontStyle.Regular);
            Font dItemTextIndexFont = new Font("Arial", 8, FontStyle.Bold);
            pCell dPadCell = new pCell(10f);
            dPadCell.borderwidth = b0;
            dPadCell.bordercolor = Color.Blue;
            dPadCell.padding = bsmall;
            pCell dItemPaddedCell = new pCell(dPadCell, -1f);
            float[] itemPadding = { 1, 1, 3, 1 };
            dItemPaddedCell.padding = itemPadding;
            float[] itemCPadding = { 0, 0, 2, 0 };
            // Running item number for the first column. It counts over all items in sorted order,
            // so the numbering follows the grouped order rather than entry order.
            int itemNoCounter = 0;

            // Builds one self-contained cell per item, in itemsDT order, so that pagination can
            // measure and place each item as a unit.
            foreach (DataRow data in itemsDT.Rows)
            {
                pCell cItemMainCell = new pCell(10f);
                cItemMainCell.borderwidth = b0;
                cItemMainCell.padding = itemCPadding;
                // The cell is added before it is filled, so its index in itemLines equals its row
                // index in itemsDT.
                this.itemLines.Add(cItemMainCell);

                //... item texts
                string dName = data["productname"].ToString() + (bilanguage && data["productengname"].ToString().Length > 0 ? " - " + data["productengname"].ToString() : "");
                // With stock control on, factory numbers stored as a JSON string array are
                // appended in brackets, unless the stored text is exactly []. For example,
                // ["A1","B2"] adds [A1, B2] to the name.
                if (Szamlazo.Settings.Module.StockControl && data["productfactorynum"].ToString() != "[]")
                    dName += " [" + string.Join(", ", JsonConvert.DeserializeObject<string[]>(data["productfactorynum"].ToString())) + "]";

                // A unit of - prints "- -" with no number. Otherwise the quantity is formatted by
                // the formatter registered for that unit and followed by the unit name.
                string dQuantity = data["productunit"].ToString() == "-"
                    ? "- -"
                    : UnitFormatters.Get(data["productunit"].ToString()).Format(Convert.ToDouble(data["productquantity"]), true) + " " + data["productunit"].ToString();

                double dDiscount = double.Parse(data["productdiscount"].ToString());
                // Net unit price after discount: the list price is rounded to two decimals, then
                // reduced by the discount percentage. For example, price 1000.456 with discount 10
                // gives 1000.46 × 0.9 = 900.414, printed as 900.41 with separators from the
                // current culture.
                string dUnitPrice = (Szamlazo.Constants.Round(double.Parse(data["productprice"].ToString()), 2) * (1 - dDiscount / 100)).ToString("#,##0.00");
                // The rate text drops trailing zeros, so 27 prints as 27 % and 5.5 keeps its
                // decimal. A foreignNoVAT document always shows 0 %.
                string dTaxPerc = this.foreignNoVAT ? "0 %" : string.Format("{0:0.##} %", double.Parse(data["producttax"].ToString()));
                string dValue = double.Parse(data["productvalue"].ToString()).ToString("#,##0.00");
                string dTaxValue = double.Parse(data["producttaxvalue"].ToString()).ToString("#,##0.00");
                string dSubtotal = double.Parse(data["productsubtotal"].ToString()).ToString("#,##0.00");
                string dComment = data["productcomment"].ToString();

                itemNoCounter++;

                // A style 2 item is two strips, followed by an optional comment strip.
                if (this.proforma.ItemStyle == 2)
                {
                    pStrip dLine1 = new pStrip(0);
                    cItemMainCell.pElements.Add(dLine1);
                    pStrip dLine2 = new pStrip(0);
                    cItemMainCell.pElements.Add(dLine2);

                    //... Sorszám
                    pCell dItemNo = new pCell(dPadCell, 4f);
                    dLine1.addCell(dItemNo);
                    dItemNo.pElements.Add(new pText(itemNoCounter + ".", dItemNameIndexFont, StringAlignment.Far));

                    //... Cikkszám
                    pCell dItemCode = new pCell(dPadCell, 13f);
                    dLine1.addCell(dItemCode);
                    dItemCode.pElements.Add(new pText(data["productcode"].ToString(), dItemNameFont, StringAlignment.Near));

                    //... Besorolás
                    pCell dItemImportNum = new pCell(dPadCell, 18f);
                    dLine1.addCell(dItemImportNum);
                    dItemImportNum.pElements.Add(new pText(data["productimportnum"].ToString(), dItemNameFont, StringAlignment.Near));

                    //... Megnevezés
                    pCell dItemName = new pCell(dItemPaddedCell, 42f);
                    dLine1.addCell(dItemName);
                    dItemName.pElements.Add(new pText(dName, dItemTextIndexFont, StringAlignment.Near));

                    //... Mennyiség
                    pCell dItemQty = new pCell(dItemPaddedCell, 15f);
                    dLine1.addCell(dItemQty);
                    dItemQty.pElements.Add(new pText(dQuantity, dItemTextIndexFont, StringAlignment.Far));

                    // The empty 8-wide cell completes the first row to 100, and the 40-wide spacer
                    // opens the second row, so the price values start under the header's price
                    // captions.
                    pCell dItemEnd = new pCell(dItemPaddedCell, 8f);
                    dLine1.addCell(dItemEnd);

                    pCell dItemSpacer = new pCell(dItemPaddedCell, 40f);
                    dLine2.addCell(dItemSpacer);

                    //... Egységár
                    pCell dItemUnitPrice = new pCell(dPadCell, 12f);
                    dLine2.addCell(dItemUnitPrice);
                    dItemUnitPrice.pElements.Add(new pText(dUnitPrice, dItemNameFont, StringAlignment.Far));

                    //... ÁFA%
                    pCell dItemTaxPerc = new pCell(dPadCell, 12f);
                    dLine2.addCell(dItemTaxPerc);
                    dItemTaxPerc.pElements.Add(new pText(dTaxPerc, dItemNameFont, StringAlignment.Far));

                    //... Érték
                    pCell dItemValue = new pCell(dPadCell, 12f);
                    dLine2.addCell(dItemValue);
                    dItemValue.pElements.Add(new pText(dValue, dItemNameFont, StringAlignment.Far));

                    //... ÁFA érték
                    pCell dItemTaxValue = new pCell(dItemPaddedCell, 12f);
                    dLine2.addCell(dItemTaxValue);
                    dItemTaxValue.pElements.Add(new pText(dTaxValue, dItemTextFont, StringAlignment.Far));

                    //... Bruttó érték
                    pCell dItemTotal = new pCell(dItemPaddedCell, 12f);
                    dLine2.addCell(dItemTotal);
                    dItemTotal.pElements.Add(new pText(dSubtotal, dItemTextIndexFont, StringAlignment.Far));

                    // In this style the comment goes below both rows.
                    addItemComment(cItemMainCell, dComment, dPadCell, dItemPaddedCell, dItemTextFont);
                }
                else if (this.proforma.ItemStyle == 3 || this.proforma.ItemStyle == 4)
                {
                    // Style 4 is the compact variant: every text uses a 6-point font and each item
                    // ends with a thin grey rule. Style 3 keeps the 7- and 8-point fonts.
                    bool compact = this.proforma.ItemStyle == 4;
                    Font dNoFont = compact ? dItemNumberIndexFont : dItemNameIndexFont;
                    Font dBoldFont = compact ? dItemNumberIndexFont : dItemTextIndexFont;
                    Font dSmallFont = compact ? dItemNumberFont : dItemNameFont;
                    Font dTextFont = compact ? dItemNumberFont : dItemTextFont;

                    pStrip dLine1 = new pStrip(0);
                    cItemMainCell.pElements.Add(dLine1);

                    //... Sorszám
                    pCell dItemNo = new pCell(dPadCell, 4f);
                    dLine1.addCell(dItemNo);
                    dItemNo.pElements.Add(new pText(itemNoCounter + ".", dNoFont, StringAlignment.Far));

                    //... Megnevezés
                    pCell dItemName = new pCell(dItemPaddedCell, 96f);
                    dLine1.addCell(dItemName);
                    dItemName.pElements.Add(new pText(dName, dBoldFont, StringAlignment.Near));

                    // In styles 3 and 4 the comment sits between the name row and the detail row;
                    // in the other styles it comes last.
                    addItemComment(cItemMainCell, dComment, dPadCell, dItemPaddedCell, dTextFont);

                    pStrip dLine2 = new pStrip(0);
                    cItemMainCell.pElements.Add(dLine2);

                    pCell dItemSpacer = new pCell(dItemPaddedCell, 4f);
                    dLine2.addCell(dItemSpacer);

                    //... Cikkszám
                    pCell dItemCode = new pCell(dPadCell, 13f);
                    dLine2.addCell(dItemCode);
                    dItemCode.pElements.Add(new pText(data["productcode"].ToString(), dSmallFont, StringAlignment.Near));

                    //... Besorolás
                    pCell dItemImportNum = new pCell(dPadCell, 14f);
                    dLine2.addCell(dItemImportNum);
                    dItemImportNum.pElements.Add(new pText(data["productimportnum"].ToString(), dSmallFont, StringAlignment.Near));

                    //... Mennyiség
                    pCell dItemQty = new pCell(dItemPaddedCell, 12f);
                    dLine2.addCell(dItemQty);
                    dItemQty.pElements.Add(new pText(dQuantity, dBoldFont, StringAlignment.Far));

                    //... Egységár
                    pCell dItemUnitPrice = new pCell(dPadCell, 12f);
                    dLine2.addCell(dItemUnitPrice);
                    dItemUnitPrice.pElements.Add(new pText(dUnitPrice, dSmallFont, StringAlignment.Far));

                    //... ÁFA%
                    pCell dItemTaxPerc = new pCell(dPadCell, 9f);
                    dLine2.addCell(dItemTaxPerc);
                    dItemTaxPerc.pElements.Add(new pText(dTaxPerc, dSmallFont, StringAlignment.Far));

                    //... Érték
                    pCell dItemValue = new pCell(dPadCell, 12f);
                    dLine2.addCell(dItemValue);
                    dItemValue.pElements.Add(new pText(dValue, dSmallFont, StringAlignment.Far));

                    //... ÁFA érték
                    pCell dItemTaxValue = new pCell(dItemPaddedCell, 12f);
                    dLine2.addCell(dItemTaxValue);
                    dItemTaxValue.pElements.Add(new pText(dTaxValue, dTextFont, StringAlignment.Far));

                    //... Bruttó érték
                    pCell dItemTotal = new pCell(dItemPaddedCell, 12f);
                    dLine2.addCell(dItemTotal);
                    dItemTotal.pElements.Add(new pText(dSubtotal, dBoldFont, StringAlignment.Far));

                    if (compact)
                        cItemMainCell.pElements.Add(new pHorizRule(0.5f, 0.25f, Color.FromArgb(255, 200, 200, 200)));
                }
                else
                {
                    pStrip dLine1 = new pStrip(0);
                    cItemMainCell.pElements.Add(dLine1);
                    pStrip dLine2 = new pStrip(0);
                    cItemMainCell.pElements.Add(dLine2);

                    //... Sorszám
                    pCell dItemNo = new pCell(dPadCell, 4f);
                    dLine1.addCell(dItemNo);
                    dItemNo.pElements.Add(new pText(itemNoCounter + ".", dItemNameIndexFont, StringAlignment.Far));

                    //... Megnevezés
                    pCell dItemName = new pCell(dItemPaddedCell, 45f);
                    dLine1.addCell(dItemName);
                    dItemName.pElements.Add(new pText(dName, dItemTextIndexFont, StringAlignment.Near));

                    //... Mennyiség
                    pCell dItemQty = new pCell(dItemPaddedCell, 15f);
                    dLine1.addCell(dItemQty);
                    dItemQty.pElements.Add(new pText(dQuantity, dItemTextIndexFont, StringAlignment.Far));

                    //... Egységár (bruttó)
                    pCell dItemGrossUnitPrice = new pCell(dItemPaddedCell, 12f);
                    dLine1.addCell(dItemGrossUnitPrice);
                    // The gross unit price is producttaxprice reduced by the same discount factor.
                    // Unlike the net unit price, it is not rounded to two decimals first, only
                    // when formatted.
                    dItemGrossUnitPrice.pElements.Add(new pText((double.Parse(data["producttaxprice"].ToString()) * (1 - dDiscount / 100)).ToString("#,##0.00"), dItemTextFont, StringAlignment.Far));

                    //... ÁFA érték
                    pCell dItemTaxValue = new pCell(dItemPaddedCell, 12f);
                    dLine1.addCell(dItemTaxValue);
                    dItemTaxValue.pElements.Add(new pText(dTaxValue, dItemTextFont, StringAlignment.Far));

                    //... Bruttó érték
                    pCell dItemTotal = new pCell(dItemPaddedCell, 12f);
                    dLine1.addCell(dItemTotal);
                    dItemTotal.pElements.Add(new pText(dSubtotal, dItemTextIndexFont, StringAlignment.Far));

                    pCell dItemSpacer = new pCell(dItemPaddedCell, 4f);
                    dLine2.addCell(dItemSpacer);

                    //... Cikkszám
                    pCell dItemCode = new pCell(dPadCell, 17f);
                    dLine2.addCell(dItemCode);
                    dItemCode.pElements.Add(new pText(data["productcode"].ToString(), dItemNameFont, StringAlignment.Near));

                    //... Besorolás
                    pCell dItemImportNum = new pCell(dPadCell, 22f);
                    dLine2.addCell(dItemImportNum);
                    dItemImportNum.pElements.Add(new pText(data["productimportnum"].ToString(), dItemNameFont, StringAlignment.Near));

                    //... Listaár
                    pCell dItemListPrice = new pCell(dPadCell, 12f);
                    dLine2.addCell(dItemListPrice);
                    // List price and discount are filled only in style 1. The discount prints with
                    // two decimals, so 10 shows as 10.00 %.
                    if (this.proforma.ItemStyle == 1)
                        dItemListPrice.pElements.Add(new pText(double.Parse(data["productprice"].ToString()).ToString("#,##0.00"), dItemNameFont, StringAlignment.Far));

                    //... Engedmény
                    pCell dItemDiscount = new pCell(dPadCell, 9f);
                    dLine2.addCell(dItemDiscount);
                    if (this.proforma.ItemStyle == 1)
                        dItemDiscount.pElements.Add(new pText(string.Format("{0:0.00} %", dDiscount), dItemNameFont, StringAlignment.Far));

                    //... Egységár
                    pCell dItemUnitPrice = new pCell(dPadCell, 12f);
                    dLine2.addCell(dItemUnitPrice);
                    dItemUnitPrice.pElements.Add(new pText(dUnitPrice, dItemNameFont, StringAlignment.Far));

                    //... ÁFA%
                    pCell dItemTaxPerc = new pCell(dPadCell, 12f);
                    dLine2.addCell(dItemTaxPerc);
                    dItemTaxPerc.pElements.Add(new pText(dTaxPerc, dItemNameFont, StringAlignment.Far));

                    //... Érték
                    pCell dItemValue = new pCell(dPadCell, 12f);
                    dLine2.addCell(dItemValue);
                    dItemValue.pElements.Add(new pText(dValue, dItemNameFont, StringAlignment.Far));

                    // As in style 2, the comment comes last, after the code and price row.
                    addItemComment(cItemMainCell, dComment, dPadCell, dItemPaddedCell, dItemTextFont);
                }
            }
            
            //... ITEM SUMMNARY

            this.summaryFooter = new pCell(10f);
            // Totals block placed once, after the last item: sum of items, per-rate tax table,
            // optional rounding, grand total and, for HUF, the amount in words.
            this.summaryFooter.borderwidth = b0;
            this.summaryFooter.padding = b1;
            float[] sFootPad = { 2, 0, 2, 0 };
            pCell sFootPCell = new pCell(10f);
            sFootPCell.borderwidth = b0;
            sFootPCell.bordercolor = Color.Blue;
            sFootPCell.padding = sFootPad;

            Font sFootCellFont = new Font("Arial", 9, FontStyle.Regular);
            Font sFootCellFontB = new Font("Arial", 10, FontStyle.Bold);
            Font sFootCellFontI = new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic);

            this.summaryFooter.pElements.Add(new pHorizRule(1f, 3));

            pStrip cTSum00 = new pStrip(0);
            summaryFooter.pElements.Add(cTSum00);

            pCell cTSum00a = new pCell(sFootPCell, 50f);
            cTSum00.addCell(cTSum00a);
            cTSum00a.pElements.Add(new pText("Tételek összege" + (bilanguage ? " / Sum of items" : ""), sFootCellFont, StringAlignment.Near));

            pCell cTSum00b = new pCell(sFootPCell, 50f);
            cTSum00.addCell(cTSum00b);
            // The sum-of-items figure comes from the proforma's price column, not from adding up
            // item rows.
            cTSum00b.pElements.Add(new pText(double.Parse(proformaDR["price"].ToString()).ToString("#,##0.00"), sFootCellFont, StringAlignment.Far));

            //... FOOTER
            pStrip cTFooter = new pStrip(0);
            this.summaryFooter.pElements.Add(cTFooter);
            pCell cTFooterTitle = new pCell(sFootPCell, 40f);
            cTFooter.addCell(cTFooterTitle);
            cTFooterTitle.pElements.Add(new pText("Adótartalom", sFootCellFont, StringAlignment.Near));
            if (bilanguage)
                cTFooterTitle.pElements.Add(new pText("Summary of tax", sFootCellFont, StringAlignment.Near));

            pCell cTFooterPerc = new pCell(sFootPCell, 20f);
            cTFooter.addCell(cTFooterPerc);
            cTFooterPerc.pElements.Add(new pText("ÁFA kulcs", sFootCellFontI, StringAlignment.Near));
            if (bilanguage)
                cTFooterPerc.pElements.Add(new pText("VAT rate", sFootCellFontI, StringAlignment.Near));

            // The tax table has three value columns side by side. Each lists one entry per tax
            // name in the same order, so the k-th line of every column belongs to taxTypes[k]. A
            // foreignNoVAT document shows a single VAT-free line instead.
            if (this.foreignNoVAT)
                cTFooterPerc.pElements.Add(new pText((bilanguage ? "ÁFA mentes / VAT free" : "ÁFA mentes"), sFootCellFont, StringAlignment.Near));
            else
                for (int i = 0; i < this.taxTypes.Count; i++)
                {
                    cTFooterPerc.pElements.Add(new pText((string)this.taxTypes[i], sFootCellFont, StringAlignment.Near));
                    // Non-HUF documents add a blank text after each rate and each base. These keep
                    // step with the VAT column, which adds a second, HUF line for every rate.
                    if (!this.inHUF)
                        cTFooterPerc.pElements.Add(new pText(" ", sFootCellFont, StringAlignment.Near));
                }

            pCell cTFooterBase = new pCell(sFootPCell, 20f);
            cTFooter.addCell(cTFooterBase);
            cTFooterBase.pElements.Add(new pText("ÁFA alap", sFootCellFontI, StringAlignment.Far));
            if (bilanguage)
                cTFooterBase.pElements.Add(new pText("Net value", sFootCellFontI, StringAlignment.Far));

            if (this.foreignNoVAT)
                cTFooterBase.pElements.Add(new pText(double.Parse(proformaDR["price"].ToString()).ToString("#,##0.00"), sFootCellFont, StringAlignment.Far));
            else
                for (int i = 0; i < this.taxTypes.Count; i++)
                {
                    cTFooterBase.pElements.Add(new pText(((double)this.taxBases[i]).ToString("#,##0.00"), sFootCellFont, StringAlignment.Far));
                    if (!this.inHUF)
                        cTFooterBase.pElements.Add(new pText(" ", sFootCellFont, StringAlignment.Near));
                }

            pCell cTFooterValue = new pCell(sFootPCell, 20f);
            cTFooter.addCell(cTFooterValue);
            cTFooterValue.pElements.Add(new pText("ÁFA érték", sFootCellFontI, StringAlignment.Far));
            if (bilanguage)
                cTFooterValue.pElements.Add(new pText("VAT price", sFootCellFontI, StringAlignment.Far));

            if (this.foreignNoVAT)
                cTFooterValue.pElements.Add(new pText("0,00", sFootCellFont, StringAlignment.Far));
            else
                for (int i = 0; i < this.taxTypes.Count; i++)
                {
                    cTFooterValue.pElements.Add(new pText(((double)this.taxSums[i]).ToString("#,##0.00"), sFootCellFont, StringAlignment.Far));
                    // HUF equivalent of a rate's tax is taxSums times currencyValue. For example,
                    // tax 27.00 at a rate of 400 shows 10,800.00 HUF, with separators from the
                    // culture.
                    if (!this.inHUF)
                        cTFooterValue.pElements.Add(new pText(((double)this.taxSums[i] * this.currencyValue).ToString("#,##0.00") + " HUF", new Font("Arial", 7, FontStyle.Italic), StringAlignment.Far));
                }

            //... ROUNDING
            if (this.inHUF)
            {
                // The rounding line appears only for HUF and shows totalprice minus the summed
                // item subtotals. For example, totalprice 12700 against items adding up to
                // 12698.50 prints 1.50.
                pStrip cTRound = new pStrip(0);
                this.summaryFooter.pElements.Add(cTRound);
                pCell cTRound1 = new pCell(sFootPCell, 50f);
                cTRound.addCell(cTRound1);
                cTRound1.pElements.Add(new pText("Kerekítés", sFootCellFont, StringAlignment.Near));

                pCell cTRound2 = new pCell(sFootPCell, 50f);
                cTRound.addCell(cTRound2);
                cTRound2.pElements.Add(new pText((double.Parse(proformaDR["totalprice"].ToString()) - this.proformaSum).ToString("#,##0.00"), sFootCellFont, StringAlignment.Far));
            }

            //... Teljes Bruttó érték
            this.summaryFooter.pElements.Add(new pHorizRule(1f, 3));
            pStrip cTotalFooter = new pStrip(0);
            this.summaryFooter.pElements.Add(cTotalFooter);

            pCell cTotalValTextCell = new pCell(sFootPCell, 50f);
            cTotalFooter.addCell(cTotalValTextCell);
            cTotalValTextCell.pElements.Add(new pText((bilanguage ? "VÉGÖSSZEG / TOTAL VALUE" : "VÉGÖSSZEG"), sFootCellFontB, StringAlignment.Near));

            pCell cTotalValCell = new pCell(sFootPCell, 50f);
            cTotalFooter.addCell(cTotalValCell);

            // For HUF the grand total is cut to whole units with Math.Truncate before it is
            // printed and spelled out, so 12700.60 shows as 12,700.00. Other currencies print
            // totalprice with its decimals.
            double iLastRow = (double)double.Parse(proformaDR["totalprice"].ToString());
            if (this.inHUF) iLastRow = Math.Truncate(iLastRow);

            cTotalValCell.pElements.Add(new pSpacer(4f));
            cTotalValCell.pElements.Add(new pText(iLastRow.ToString("#,##0.00") + " " + proformaDR["currency"].ToString(), sFootCellFontB, StringAlignment.Far));

            if (this.inHUF)
            {
                // HUF totals are repeated in words under the block. Foreign totals instead get an
                // exchange-rate note that uses the raw currencyValue text.
                this.summaryFooter.pElements.Add(new pText("Azaz: " + Szamlazo.Util.WrittenForm(iLastRow) + " HUF", sFootCellFontB, StringAlignment.Far));
            }
            else
            {
                cTotalValCell.pElements.Add(new pText("Árfolyam / Exchange rate: (1 " + proformaDR["currency"].ToString() + " = " + proformaDR["currencyValue"].ToString() + " HUF)", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            }

            // A 50-unit spacer leaves room below the totals, before the trailing strip and spacer
            // that end the block.
            this.summaryFooter.pElements.Add(new pSpacer(50f));

            pStrip cSignStrip = new pStrip(0);
            this.summaryFooter.pElements.Add(cSignStrip);

            pSpacer cSpacer = new pSpacer(10);
            this.summaryFooter.pElements.Add(cSpacer);

            // Bottom element of every page: a thin rule and the software footer text. Pagination
            // subtracts its height on each page and appends it as the last element.
            softwareFooter = new pCell(10f);
            softwareFooter.borderwidth = b0;
            iPadding = new float[] { 2, 0, 0, 0 };
            softwareFooter.padding = iPadding;
            softwareFooter.pElements.Add(new pHorizRule(0.25f, 2));
            softwareFooter.pElements.Add(new pText(Szamlazo.Constants.documentSoftwareFooter, new Font("Arial", 6, FontStyle.Regular), StringAlignment.Near));
        }

        /// <summary>
        /// Adds a comment strip to an item cell: a 92-wide text cell with the 4-wide spacer cell on
        /// both sides, 100 in total like the item rows. An empty comment adds nothing, so items
        /// without one keep their height.
        /// </summary>
        private void addItemComment(pCell itemCell, string comment, pCell padCell, pCell paddedCell, Font font)
        {
            if (comment == "")
                return;

            pStrip cCommentStrip = new pStrip(0);
            itemCell.pElements.Add(cCommentStrip);
            pCell cCommentSpacer = new pCell(paddedCell, 4f);
            cCommentStrip.addCell(cCommentSpacer);
            pCell cCommentText = new pCell(padCell, 92f);
            cCommentStrip.addCell(cCommentText);
            cCommentText.pElements.Add(new pText(comment, font, StringAlignment.Near));
            cCommentStrip.addCell(cCommentSpacer);
        }

        /// <summary>
        /// Builds the brought-forward row that opens a continuation page. It shows the item count
        /// and the net, VAT and gross totals of all items placed on earlier pages, followed by a
        /// thin rule.
        /// </summary>
        private pCell makePageHeader(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal)
        {
            pCell retval = new pCell(10f);
            float[] fPBlock = { 0f, 0f, 0f, 0f };
            float[] fDBlock = { 0f, 0f, 0f, 0f };
            retval.borderwidth = fPBlock;
            retval.padding = fDBlock;

            float[] fPadding = { 2, 0, 2, 0 };
            pCell retval2 = new pCell(10f);
            retval2.borderwidth = fPBlock;
            retval2.bordercolor = Color.Blue;
            retval2.padding = fPadding;

            pStrip iPLine = new pStrip(0);
            retval.pElements.Add(iPLine);

            pCell iPLine1 = new pCell(retval2, 40f);
            iPLine.addCell(iPLine1);
            iPLine1.pElements.Add(new pText("Áthozat", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
            if (bilanguage)
                iPLine1.pElements.Add(new pText("Amount brought forward", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
            iPLine1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? (" / " + itemCount + " items") : ""), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

            pCell iPLine2 = new pCell(retval2, 20f);
            iPLine.addCell(iPLine2);
            iPLine2.pElements.Add(new pText("Nettó részösszeg", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                iPLine2.pElements.Add(new pText("Net subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            iPLine2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

            pCell iPLine3 = new pCell(retval2, 20f);
            iPLine.addCell(iPLine3);
            iPLine3.pElements.Add(new pText("ÁFA tartalom", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                iPLine3.pElements.Add(new pText("VAT subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            iPLine3.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

            pCell iPLine4 = new pCell(retval2, 20f);
            iPLine.addCell(iPLine4);
            iPLine4.pElements.Add(new pText("Bruttó részösszeg", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                iPLine4.pElements.Add(new pText("Gross subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            iPLine4.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

            retval.pElements.Add(new pHorizRule(0.5f, 2));
            return retval;
        }

        /// <summary>
        /// Builds the carried-forward row that closes a continued page, with a rule above and
        /// below. At each break OnPrintPage passes the same running totals to this method and to
        /// makePageHeader, so the figures at the bottom of one page match those at the top of the
        /// next.
        /// </summary>
        private pCell makePageFooter(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal)
        {
            pCell retval = new pCell(10f);
            float[] fPBlock = { 0f, 0f, 0f, 0f };
            float[] fDBlock = { 0f, 0f, 0f, 0f };
            retval.borderwidth = fPBlock;
            retval.padding = fDBlock;

            float[] fPadding = { 2, 0, 2, 0 };
            pCell retval2 = new pCell(10f);
            retval2.borderwidth = fPBlock;
            retval2.bordercolor = Color.Blue;
            retval2.padding = fPadding;

            retval.pElements.Add(new pHorizRule(0.5f, 2));

            pStrip iPLine = new pStrip(0);
            retval.pElements.Add(iPLine);

            pCell iPLine1 = new pCell(retval2, 40f);
            iPLine.addCell(iPLine1);
            iPLine1.pElements.Add(new pText("Átvitel", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
            if (bilanguage)
                iPLine1.pElements.Add(new pText("Amount bring forward", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
            iPLine1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? (" / " + itemCount + " items") : ""), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

            pCell iPLine2 = new pCell(retval2, 20f);
            iPLine.addCell(iPLine2);
            iPLine2.pElements.Add(new pText("Nettó részösszeg", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                iPLine2.pElements.Add(new pText("Net subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            iPLine2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

            pCell iPLine3 = new pCell(retval2, 20f);
            iPLine.addCell(iPLine3);
            iPLine3.pElements.Add(new pText("ÁFA tartalom", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                iPLine3.pElements.Add(new pText("VAT subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            iPLine3.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

            pCell iPLine4 = new pCell(retval2, 20f);
            iPLine.addCell(iPLine4);
            iPLine4.pElements.Add(new pText("Bruttó részösszeg", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                iPLine4.pElements.Add(new pText("Gross subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            iPLine4.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

            retval.pElements.Add(new pHorizRule(0.5f, 2));
            return retval;
        }

        /// <summary>
        /// Header for every page after the first: document number on the left, title in the centre,
        /// page-number placeholder on the right, then a thin rule. Each call registers a new
        /// placeholder, so it must run exactly once per page for the final numbering to come out
        /// right.
        /// </summary>
        private pCell makeSecondaryHeader()
        {
            pCell retval = new pCell(10f);
            float[] cBorder = { 0f, 0f, 0f, 0f };
            float[] cPadding = { 0f, 0f, 0f, 0f };
            retval.borderwidth = cBorder;
            retval.padding = cPadding;

            pStrip iLine1 = new pStrip(0);

            pCell cPage1 = new pCell(1f);
            cPage1.borderwidth = cBorder;
            cPage1.padding = cPadding;
            iLine1.addCell(cPage1);

            pCell cPage2 = new pCell(1f);
            cPage2.borderwidth = cBorder;
            cPage2.padding = cPadding;
            iLine1.addCell(cPage2);

            pCell cPage3 = new pCell(1f);
            cPage3.borderwidth = cBorder;
            cPage3.padding = cPadding;
            iLine1.addCell(cPage3);

            cPage1.pElements.Add(new pSpacer(2f));
            pText pageNumText = new pText("Sorszám" + (bilanguage ? " / Document no." : "") + ": " + proformaDR["proformanum"].ToString(), new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near);
            cPage1.pElements.Add(pageNumText);

            cPage2.pElements.Add(new pText(this.iTitle, new Font("Arial", 10, FontStyle.Bold), StringAlignment.Center));

            cPage3.pElements.Add(new pSpacer(2f));
            pText pageNumText2 = new pText("Oldal" + (bilanguage ? " / Page" : "") + ": x / x", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far);
            cPage3.pElements.Add(pageNumText2);

            // The placeholder is registered, not returned, so the numbering loop in OnPrintPage
            // can reach it after pagination.
            this.pageNumTexts.Add(pageNumText2);

            retval.pElements.Add(iLine1);
            retval.pElements.Add(new pHorizRule(0.5f, 2));

            return retval;
        }

        /// <summary>
        /// Grey-backed band naming a product group, with small spacers and a thin rule above the
        /// name. It is placed before the first item of each group.
        /// </summary>
        private pCell makeGroupHeader(string group)
        {
            pCell retval = new pCell(10f);

            float[] fPBlock = { 0f, 0f, 0f, 0f };
            float[] fDBlock = { 0f, 0f, 0f, 0f };
            retval.borderwidth = fPBlock;
            retval.padding = fDBlock;

            float[] fPadding = { 2, 0, 2, 0 };
            pCell retval2 = new pCell(10f);
            retval2.borderwidth = fPBlock;
            retval2.bordercolor = Color.Blue;
            retval2.padding = fPadding;

            retval.pElements.Add(new pSpacer(3f));
            retval.pElements.Add(new pHorizRule(0.5f, 0.5f));

            pCell cGHeader = new pCell(retval2, 100f);
            cGHeader.pElements.Add(new pText(group, new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
            // The light grey background is the same shade used by the group summary cells, so a
            // group's header and summary look alike.
            cGHeader.bgcolor = Color.FromArgb(255, 230, 230, 230);
            retval.pElements.Add(cGHeader);

            retval.pElements.Add(new pSpacer(3f));

            return retval;
        }

        /// <summary>
        /// Grey group subtotal band with the group's item count and its net, VAT and gross totals.
        /// OnPrintPage first builds it with zeros, only to measure its height, then rebuilds it
        /// with the real group counters once the group's last item is placed.
        /// </summary>
        private pCell makeGroupSummary(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal)
        {
            pCell retval = new pCell(10f);
            float[] fPBlock = { 0f, 0f, 0f, 0f };
            float[] fDBlock = { 0f, 0f, 0f, 0f };
            retval.borderwidth = fPBlock;
            retval.padding = fDBlock;

            float[] fPadding = { 2, 0, 2, 0 };
            pCell retval2 = new pCell(10f);
            retval2.borderwidth = fPBlock;
            retval2.bordercolor = Color.Blue;
            retval2.padding = fPadding;

            pStrip iPLine = new pStrip(0);
            retval.pElements.Add(iPLine);

            pCell iPLine1 = new pCell(retval2, 40f);
            iPLine.addCell(iPLine1);
            iPLine1.pElements.Add(new pText("Csoport részösszegek", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
            if (bilanguage)
                iPLine1.pElements.Add(new pText("Group summary", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
            iPLine1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? (" / " + itemCount + " items") : ""), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Near));
            iPLine1.bgcolor = Color.FromArgb(255, 230, 230, 230);

            pCell iPLine2 = new pCell(retval2, 20f);
            iPLine.addCell(iPLine2);
            iPLine2.pElements.Add(new pText("Nettó részösszeg", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                iPLine2.pElements.Add(new pText("Net subtotal", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            iPLine2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Far));
            iPLine2.bgcolor = Color.FromArgb(255, 230, 230, 230);

            pCell iPLine3 = new pCell(retval2, 20f);
            iPLine.addCell(iPLine3);
            iPLine3.pElements.Add(new pText("ÁFA tartalom", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                iPLine3.pElements.Add(new pText("VAT subtotal", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            iPLine3.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Far));
            iPLine3.bgcolor = Color.FromArgb(255, 230, 230, 230);

            pCell iPLine4 = new pCell(retval2, 20f);
            iPLine.addCell(iPLine4);
            iPLine4.pElements.Add(new pText("Bruttó részösszeg", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                iPLine4.pElements.Add(new pText("Gross subtotal", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            iPLine4.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Far));
            iPLine4.bgcolor = Color.FromArgb(255, 230, 230, 230);

            retval.pElements.Add(new pHorizRule(0.5f, 0.5f));
            retval.pElements.Add(new pSpacer(3f));

            return retval;
        }

        /// <summary>
        /// On the first call, lays out all pages into this.pages, measuring every element with this
        /// page's Graphics. Every call then draws the front page and removes it, and HasMorePages
        /// stays true while pages remain. OnBeginPrint must have run first, since pagination uses
        /// the cells and lists it builds.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Graphics g = e.Graphics;

            // Working area inside the margins. Drawing moves its Y down and shrinks its Height,
            // and it is also passed to getHeight whenever an element is measured.
            RectangleF pageBounds = e.MarginBounds;

            // Runs only on the first call. After the page loop, each placeholder in pageNumTexts
            // gets its index plus one and the total count; for example, the second of three reads
            // 2 / 3. This relies on exactly one placeholder per page.
            if (this.firstpage)
            {
                //... build the pages collection
                this.pages = new ArrayList();

                //... iterate
                bool isNewPage = true;
                // The gc_ counters run across the whole document and feed the carried-forward and
                // brought-forward rows at page breaks.
                int gc_itemCount = 0;
                double gc_subvalue = 0;
                double gc_subtax = 0;
                double gc_subtotal = 0;
                // Group of the last placed item. It survives page breaks, so a group that
                // continues on a new page gets no second group header.
                string i0_itemPrevGroup = "";

                // The i0_item counters total the current group only; they restart whenever a group
                // header is placed.
                int i0_itemCounter = 0;
                double i0_itemSubValue = 0;
                double i0_itemSubTax = 0;
                double i0_itemSubTotal = 0;

                // i0_prevCell holds the brought-forward row waiting for the next page.
                // i0_continuePageFrom holds the latest carried-forward row, which is built afresh
                // before each item's fit test.
                pCell i0_prevCell = null;
                pCell i0_continuePageFrom = null;

                int footInfoLength = 0;
                int footInfoLines = 0;

                // Each pass builds one page. A pass sets isNewPage when items, the summary or
                // footer remarks still need room on another page.
                while (isNewPage)
                {
                    isNewPage = false;

                    //... init new page
                    ArrayList i0_page = new ArrayList();
                    // Space left for content: the margin height minus the software footer and one
                    // extra unit, reduced as elements are added. Whatever remains at the end
                    // becomes a spacer before the software footer, which pushes that footer to the
                    // bottom of the page.
                    float i0_availHeight = e.MarginBounds.Height
                        - this.softwareFooter.getHeight(g, pageBounds) - 1f;

                    //... add header to page
                    if (this.firstpage)
                    {
                        // Only the very first page gets the full header. Clearing firstpage here
                        // also stops later OnPrintPage calls from paginating again.
                        i0_page.Add(this.primeHeader);
                        i0_availHeight -= this.primeHeader.getHeight(g, pageBounds);
                        this.firstpage = false;
                    }
                    else
                    {
                        //... create a new header type
                        pCell iSecHeader = makeSecondaryHeader();
                        // Later pages open with the secondary header and, after a break, the
                        // brought-forward row prepared when the previous page was closed.
                        i0_page.Add(iSecHeader);
                        i0_availHeight -= iSecHeader.getHeight(g, pageBounds);

                        if (i0_prevCell != null)
                        {
                            i0_page.Add(i0_prevCell);
                            i0_availHeight -= i0_prevCell.getHeight(g, pageBounds);
                            i0_prevCell = null;
                        }
                    }

                    //... add item header to page
                    if (!items_done)
                    {
                        // Column captions repeat only while items remain; pages holding just the
                        // summary or leftover remarks skip them.
                        i0_page.Add(this.itemHeader);
                        i0_availHeight -= this.itemHeader.getHeight(g, pageBounds);
                    }

                    //... iterate items
                    while (true)
                    {
                        //... test if I have items
                        if (this.itemsDT.Rows.Count < 1)
                        {
                            // No rows left means every item has been placed. An empty item table
                            // reaches this on the first pass and goes straight to the summary.
                            this.items_done = true;
                            break;
                        }

                        //... pick one item
                        DataRow iCItem = this.itemsDT.Rows[0];
                        // Always the front item, because placed items are removed from both lists.
                        pCell iCCell = (pCell)this.itemLines[0];

                        //... get the group header & footer
                        pCell iCGHeader = null;
                        // A group header is needed when the item's group differs from the last
                        // placed item's and is not empty; ungrouped items never get one.
                        if (i0_itemPrevGroup != iCItem["productgroup"].ToString() && iCItem["productgroup"].ToString() != "")
                        {
                            iCGHeader = makeGroupHeader(iCItem["productgroup"].ToString());
                        }
                        pCell iCGFooter = null;
                        // A group summary follows the item when the next row has another group, or
                        // when this is the last row, and in both cases only for a non-empty group.
                        // It is built with zero counts here only so its height can join the fit
                        // test. For example, groups A, A, B give a summary after the second A and
                        // after B.
                        if (this.itemsDT.Rows.Count > 1)
                        {
                            DataRow iPCItem = this.itemsDT.Rows[1];
                            if (iCItem["productgroup"].ToString() != iPCItem["productgroup"].ToString() && iCItem["productgroup"].ToString() != "")
                            {
                                iCGFooter = makeGroupSummary(0, 0, 0, 0);
                            }
                        }
                        else if (iCItem["productgroup"].ToString() != "") iCGFooter = makeGroupSummary(0, 0, 0, 0);

                        //... estimate new page footer height
                        i0_continuePageFrom = this.makePageFooter(gc_itemCount, gc_subvalue, gc_subtax, gc_subtotal);

                        //... test the space availability
                        if (i0_availHeight > (i0_continuePageFrom.getHeight(g, pageBounds)
                            + iCCell.getHeight(g, pageBounds)
                            + (iCGHeader == null ? 0 : iCGHeader.getHeight(g, pageBounds))
                            + (iCGFooter == null ? 0 : iCGFooter.getHeight(g, pageBounds))))
                        {
                            //... The group header ?
                            if (iCGHeader != null)
                            {
                                // Reached when the remaining height exceeds the carried-forward
                                // row, the item, and any group header and summary together. The
                                // carried-forward row is part of the test, so a page always keeps
                                // room to close with it. Placing a group header restarts the group
                                // counters.
                                i0_page.Add(iCGHeader);
                                i0_availHeight -= iCGHeader.getHeight(g, pageBounds);

                                //... reset grop length counters
                                i0_itemCounter = 0;
                                i0_itemSubValue = 0;
                                i0_itemSubTax = 0;
                                i0_itemSubTotal = 0;
                            }

                            //... add the item to the current page
                            i0_page.Add(iCCell);
                            i0_availHeight -= iCCell.getHeight(g, pageBounds);

                            // Remembering this group lets the next item of the same group, even on
                            // a later page, skip the header.
                            i0_itemPrevGroup = iCItem["productgroup"].ToString();

                            //... increment counters
                            gc_itemCount++;
                            // Document-wide totals come from each item's net value, tax and gross
                            // subtotal columns.
                            gc_subvalue += double.Parse(iCItem["productvalue"].ToString());
                            gc_subtax += double.Parse(iCItem["producttaxvalue"].ToString());
                            gc_subtotal += double.Parse(iCItem["productsubtotal"].ToString());

                            i0_itemCounter++;
                            i0_itemSubValue += double.Parse(iCItem["productvalue"].ToString());
                            i0_itemSubTax += double.Parse(iCItem["producttaxvalue"].ToString());
                            i0_itemSubTotal += double.Parse(iCItem["productsubtotal"].ToString());

                            //... create the cell group footer if needed
                            if (iCGFooter != null)
                            {
                                // Rebuilt with the real group totals now that the group's last
                                // item is counted; the zero version served only for measuring.
                                iCGFooter = makeGroupSummary(i0_itemCounter, i0_itemSubValue, i0_itemSubTax, i0_itemSubTotal);
                                i0_page.Add(iCGFooter);
                                i0_availHeight -= iCGFooter.getHeight(g, pageBounds);
                            }

                            //... Remove items
                            this.itemLines.RemoveAt(0);
                            // The placed item is dropped from both lists together, keeping
                            // itemLines aligned with itemsDT.
                            this.itemsDT.Rows.RemoveAt(0);
                        }
                        else
                        {
                            //... we need a new page
                            i0_page.Add(i0_continuePageFrom);
                            // The item does not fit, so the page closes with the carried-forward
                            // totals and the matching brought-forward row is queued for the next
                            // page. The item stays at the front and is tried again there.
                            i0_availHeight -= i0_continuePageFrom.getHeight(g, pageBounds);

                            i0_prevCell = this.makePageHeader(gc_itemCount, gc_subvalue, gc_subtax, gc_subtotal);

                            //... add a new page...
                            isNewPage = true;

                            break;
                        }
                    }

                    //... add a new page...
                    if (this.items_done && !this.summary_done)
                    {
                        // The summary goes on this page only if it fits whole. Otherwise the page
                        // closes with carried-forward totals, which by now cover every item, and
                        // the summary moves to the next page.
                        if (i0_availHeight > (this.summaryFooter.getHeight(g, pageBounds)))
                        {
                            i0_page.Add(this.summaryFooter);
                            i0_availHeight -= this.summaryFooter.getHeight(g, pageBounds);

                            this.summary_done = true;
                        }
                        else
                        {
                            //... new page please...
                            //... add pagefooter...
                            i0_continuePageFrom = this.makePageFooter(gc_itemCount, gc_subvalue, gc_subtax, gc_subtotal);
                            // Both rows carry the final totals, since no items remain to add.
                            i0_prevCell = this.makePageHeader(gc_itemCount, gc_subvalue, gc_subtax, gc_subtotal);
                            i0_page.Add(i0_continuePageFrom);
                            i0_availHeight -= i0_continuePageFrom.getHeight(g, pageBounds);

                            //... add a new page...
                            isNewPage = true;
                        }
                    }

                    //... add remarks if neccessary
                    if (this.summary_done)
                    {
                        //... create the StringFormat
                        StringFormat cFormat = new StringFormat(StringFormat.GenericDefault);
                        // Word trimming with LineLimit makes MeasureString report how many
                        // characters fit in whole lines within the remaining height and the full
                        // page width.
                        cFormat.Trimming = StringTrimming.Word;
                        cFormat.Alignment = StringAlignment.Near;
                        cFormat.FormatFlags |= StringFormatFlags.LineLimit;

                        SizeF iLayout = new SizeF(pageBounds.Width, i0_availHeight);
                        // footInfoLength receives the number of characters that fit; footInfoLines
                        // is not used afterwards.
                        g.MeasureString(this.footinfoText, new Font("Arial", 8, FontStyle.Regular), iLayout, cFormat, out footInfoLength, out footInfoLines);
                        // The fitting part goes on this page and the rest is kept in the field.
                        // While text remains another page is produced, and because summary_done
                        // stays true, each following page continues the remarks where the previous
                        // one stopped.
                        pText cFooter = new pText(this.footinfoText.Substring(0, footInfoLength), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near);
                        i0_page.Add(cFooter);
                        i0_availHeight -= cFooter.getHeight(g, pageBounds);

                        this.footinfoText = this.footinfoText.Substring(footInfoLength);
                        if (this.footinfoText.Length > 0) isNewPage = true;
                    }

                    //... add spacer
                    i0_page.Add(new pSpacer(i0_availHeight));

                    //... add software footer
                    i0_page.Add(this.softwareFooter);

                    //... add page to pages collection
                    this.pages.Add(i0_page);
                }

                //... correctly fill the placeholders with the total page numbers
                for (int i = 0; i < pageNumTexts.Count; i++)
                {
                    ((pText)this.pageNumTexts[i]).text = "Oldal" + (bilanguage ? " / Page" : "") + ": " + (i + 1) + " / " + pageNumTexts.Count;
                }
            }

            //... here we decide which page to print (we actually print now)
            ArrayList page = (ArrayList)this.pages[0];

            //... print now on paper
            if (!PrintController.IsPreview)
                pageBounds.Offset((int)Math.Round(-e.PageSettings.HardMarginX), (int)Math.Round(-e.PageSettings.HardMarginY));

            // On a real printer the page bounds were just shifted by the hard margins, because the
            // Graphics origin then lies at the printable area's corner, while a preview draws from
            // the paper corner. Demo mode draws a watermark over the margin area before any page
            // element, so content prints on top of it. The watermark area is shifted by the hard
            // margins in preview as well.
            if (Szamlazo.Settings.DemoMode)
            {
                RectangleF demoBoud = e.MarginBounds;
                demoBoud.Offset((int)Math.Round(-e.PageSettings.HardMarginX), (int)Math.Round(-e.PageSettings.HardMarginY));
                pImageFrame watermark = new pImageFrame(Szamlazo.Properties.Resources.watermark4, demoBoud.Width, demoBoud.Height, pImageFrame.alignE.center, pImageFrame.alignE.center, true, false, true);
                watermark.draw(g, demoBoud);
            }

            // Elements are drawn in page order from the top, and each one moves the bounds down by
            // its height. An element taller than the remaining space is skipped, not clipped.
            foreach (pElement cObject in page)
            {
                float elementHeight = cObject.getHeight(g, pageBounds);
                if (pageBounds.Top + elementHeight <= pageBounds.Bottom)
                {
                    cObject.draw(e.Graphics, pageBounds);
                    pageBounds.Y += elementHeight;
                    pageBounds.Height -= elementHeight;
                }
            }

            // Dropping the printed page makes the next call print the following one. HasMorePages
            // tells the print controller whether to call again.
            this.pages.RemoveAt(0);
            if (pages.Count > 0) e.HasMorePages = true;
        }
    }
}

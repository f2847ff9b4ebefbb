/*
 * Prints one price offer, titled Árajánlat (Quotation when bilingual), as a
 * System.Drawing.Printing document on portrait A4. The constructor copies the offer and item
 * DataSets, sorts the items, totals VAT per tax name and prepares label and address texts.
 * OnBeginPrint turns that data into reusable layout blocks built from pCell, pStrip and pText
 * elements. On its first call OnPrintPage measures those blocks with the page Graphics, cuts them
 * into a list of pages and fills in the page numbers; every call then draws the first remaining
 * page and removes it. The blocks and lists these steps share are fields, so OnBeginPrint must run
 * before OnPrintPage, which the PrintDocument base class arranges.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections;
using Newtonsoft.Json;

namespace Szamlazo.PrintEngine
{
    /// <summary>
    /// The p-prefixed layout types are used only through their constructors, their pElements lists,
    /// addCell, getHeight and draw, and a few public settings such as borderwidth, padding,
    /// borderpadding, bordercolor and bgcolor.
    /// </summary>
    public class oldOfferPrinter : PrintDocument
    {
        /// <summary>
        /// Label texts for the printout. The constructor overwrites them with Hungarian-only or
        /// Hungarian / English forms, depending on the bilanguage flag, and OnBeginPrint reads them
        /// when it builds cells.
        /// </summary>
        string iTitle = "";
        /// <summary>
        /// Placeholder page caption ending in "x / x"; OnPrintPage later rewrites the text of the
        /// pText built from it, once the page count is known.
        /// </summary>
        string iPageText = "";
        string iSellerText = "";
        string iBuyerText = "";
        string iNameText = "";
        string iAddressText = "";
        string iPhoneText = "";
        string iFaxText = "";
        string iEmailText = "";
        string iPermnumText = "";
        string iTaxnum2Text = "";
        string iTaxnumText = "";
        string iEUTaxnumText = "";
        string iBankText = "";
        string iSwiftText = "";
        string iBanText = "";
        string iIbanText = "";
        /// <summary>
        /// Composite seller and buyer addresses built in the constructor, with the country line
        /// included or left out according to the language mode.
        /// </summary>
        string iSellerAddress = "";
        string iBuyerAddress = "";
        /// <summary>
        /// Printed payment method; it stays empty when the paymethod column holds a code outside
        /// "0" to "6".
        /// </summary>
        string iPayMethod = "";
        /// <summary>
        /// Footer information text, used up in pieces by OnPrintPage: each page takes as many
        /// characters as fit, and the rest stays here for the next page.
        /// </summary>
        string footinfoText = "";

        /// <summary>
        /// Sorted copy of the offer items. During pagination OnPrintPage removes rows from the
        /// front as it places them, in step with itemLines, so row 0 is the next item to place.
        /// </summary>
        private DataTable itemsDT;
        /// <summary>
        /// First row of a copy of the priceoffers table; the demo-mode edits change this copy, not
        /// the caller's DataSet.
        /// </summary>
        private DataRow offerDR;

        private Settings.businessSettings business;
        private Settings.printerSettings printer;
        private Settings.priceOfferPrintSettings offer;
        /// <summary>
        /// Per-VAT-type totals kept as four parallel lists: index i in taxTypes, taxPercentages,
        /// taxSums and taxBases describes the same tax name, in order of first appearance among the
        /// sorted items.
        /// </summary>
        private List<string> taxTypes;
        private List<double> taxPercentages;
        private List<double> taxSums;
        private List<double> taxBases;
        /// <summary>
        /// Sum of productsubtotal over all items; the summary prints totalprice minus this value as
        /// the rounding line.
        /// </summary>
        private double offerSum;
        /// <summary>
        /// Exchange rate read from the offer row; it is multiplied into taxSums to show HUF tax
        /// amounts for foreign-currency offers.
        /// </summary>
        private double currencyValue;
        /// <summary>
        /// True when currencyType is "1". Item VAT rates then print as "0 %", value headings drop
        /// the net wording, and the summary shows a single VAT-free line.
        /// </summary>
        private bool foreignNoVAT;
        /// <summary>
        /// True only when the currency column is exactly "HUF". It selects the rounding line, the
        /// truncated total and its written form instead of the exchange-rate line.
        /// </summary>
        private bool inHUF;
        /// <summary>
        /// True when the bilanguage column is "1". English is then added beside the Hungarian
        /// labels, and several label columns get wider.
        /// </summary>
        private bool bilanguage;
        /// <summary>
        /// Visibility flags for optional detail rows, each true when its column is non-empty. The
        /// printS flags follow the b-prefixed seller columns and the printB flags the partner
        /// columns; OnBeginPrint adds a row only when its flag is true.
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
        /// Copies both DataSets, so neither the demo edits nor the row removal during pagination
        /// reach the caller's data. It then reads currency flags, applies demo markings, sorts
        /// items, sets printer and page, totals taxes and prepares texts. A priceoffers table with
        /// at least one row and an offeritems table are required; an empty offer table makes
        /// Rows[0] throw here.
        /// </summary>
        public oldOfferPrinter(DataSet offerDataSet, DataSet itemsDataSet, Settings.businessSettings business, Settings.printerSettings printer, Settings.priceOfferPrintSettings offer)
        {
            this.offerDR = offerDataSet.Copy().Tables["priceoffers"].Rows[0];
            // currencyType, bilanguage and paymethod are compared as strings, so any value other
            // than the expected literal, including an empty cell, counts as no match.
            this.foreignNoVAT = offerDR["currencyType"].ToString() == "1";
            this.currencyValue = Convert.ToDouble(offerDR["currencyValue"]);
            this.inHUF = offerDR["currency"].ToString() == "HUF";
            this.bilanguage = offerDR["bilanguage"].ToString() == "1";

            // Demo mode marks the printout: the first four characters of offernum become "DEMÓ",
            // and a fixed notice line is put before both the comment and the footer information.
            // For example "AB-0012" becomes "DEMÓ012", while a number of four characters or fewer
            // becomes just "DEMÓ".
            if (Settings.DemoMode) {
                if (offerDR["offernum"].ToString().Length > 4)
                {
                    offerDR["offernum"] = "DEMÓ" + offerDR["offernum"].ToString().Substring(4);
                }
                else
                {
                    offerDR["offernum"] = "DEMÓ";
                }

                offerDR["comment"] = "Ez egy minta árajánlat.\n" + offerDR["comment"].ToString();
                offerDR["footinfo"] = "Ez egy minta árajánlat.\n" + offerDR["footinfo"].ToString();
            }

            // Walks backwards so that RemoveAt(i) never shifts a row that is still to be visited.
            // Rows marked Deleted are dropped, so they are not sorted, totalled or printed.
            DataTable tmpItemsDT = itemsDataSet.Copy().Tables["offeritems"];
            for (int i = tmpItemsDT.Rows.Count - 1; i >= 0; i--)
            {
                if (tmpItemsDT.Rows[i].RowState == DataRowState.Deleted)
                {
                    tmpItemsDT.Rows.RemoveAt(i);
                }
            }

            // Sorting by productgroup and then entryid keeps each group's items next to each
            // other. OnPrintPage only compares a row with the next one to place group headers and
            // summaries, so it relies on this order. ToTable returns a new table in the sorted
            // order.
            DataView itemsDV = tmpItemsDT.DefaultView;
            itemsDV.Sort = "productgroup ASC, entryid ASC";
            this.itemsDT = itemsDV.ToTable();

            this.business = business;
            this.printer = printer;
            this.offer = offer;


            // Sends the job to the printer named in the printer settings.
            DefaultPageSettings.PrinterSettings.PrinterName = printer.Name;

            DefaultPageSettings.Landscape = false;
            // Portrait A4; PaperSize takes its width and height in hundredths of an inch.
            DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);

            // Each margin setting is multiplied by 39.4 and rounded up to a whole value for
            // Margins, which is measured in hundredths of an inch. For example, a setting of 1.5
            // gives 59.1, which becomes 60.
            DefaultPageSettings.Margins.Top = (int)Math.Ceiling(offer.MarginTop * 39.4);
            DefaultPageSettings.Margins.Right = (int)Math.Ceiling(offer.MarginRight * 39.4);
            DefaultPageSettings.Margins.Bottom = (int)Math.Ceiling(offer.MarginBottom * 39.4);
            DefaultPageSettings.Margins.Left = (int)Math.Ceiling(offer.MarginLeft * 39.4);

            // calculate taxes

            taxTypes = new List<string>();
            taxPercentages = new List<double>();
            taxSums = new List<double>();
            taxBases = new List<double>();

            offerSum = 0;

            // Groups items by producttaxname. The first row with a name adds an entry; later rows
            // with the same name add their producttaxvalue and productvalue to it. Two "27%" rows
            // with values 1000 and 500 and taxes 270 and 135 give one entry with base 1500 and tax
            // 405.
            foreach (DataRow DR in itemsDT.Rows)
            {
                // Double.Parse follows the current culture, so the stored numbers must be written
                // in its format; an empty or non-numeric cell throws.
                offerSum += Double.Parse(DR["productsubtotal"].ToString());
                if (taxTypes.Contains(DR["producttaxname"].ToString()))
                {
                    int id = taxTypes.IndexOf(DR["producttaxname"].ToString());
                    taxSums[id] = taxSums[id] + Double.Parse(DR["producttaxvalue"].ToString());
                    taxBases[id] = taxBases[id] + Double.Parse(DR["productvalue"].ToString());
                }
                else
                {
                    // A tax type's percentage comes from the first row carrying that name; later
                    // rows with the same name but a different producttax do not change it.
                    taxTypes.Add(DR["producttaxname"].ToString());
                    taxPercentages.Add(Double.Parse(DR["producttax"].ToString()));
                    taxSums.Add(Double.Parse(DR["producttaxvalue"].ToString()));
                    taxBases.Add(Double.Parse(DR["productvalue"].ToString()));
                }
            }

            // prepare texts

            string sellerCountry = offerDR["bcountry"].ToString();
            // Address parts come from the b-prefixed seller columns and the partner-prefixed buyer
            // columns. Leading and trailing commas and spaces are trimmed from the street part.
            string sellerArea = offerDR["barea"].ToString();
            string sellerCity = offerDR["bcity"].ToString();
            string sellerAddress = offerDR["baddress"].ToString().Trim(", ".ToCharArray());
            string buyerCountry = offerDR["partnercountry"].ToString();
            string buyerArea = offerDR["partnerarea"].ToString();
            string buyerCity = offerDR["partnercity"].ToString();
            string buyerAddress = offerDR["partneraddress"].ToString().Trim(", ".ToCharArray());

            // Bilingual mode sets every label to a Hungarian / English pair; the else branch below
            // sets the Hungarian-only forms of the same fields.
            if (bilanguage)
            {
                iTitle = "Árajánlat / Quotation";
                iPageText = "Oldal / Page: x / x";
                iSellerText = "Eladó / Seller";
                iBuyerText = "Vevő / Customer";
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
                // Maps the paymethod code to text; some bilingual entries put the English form on
                // a second line. Any code other than "0" to "6" leaves iPayMethod empty.
                switch (offerDR["paymethod"].ToString())
                {
                    case "0": iPayMethod = "Átutalás / Transfer"; break;
                    case "1": iPayMethod = "Készpénz / Cash"; break;
                    case "2": iPayMethod = "Postai utánvét / Cash on delivery"; break;
                    case "3": iPayMethod = "Készpénzátutalási megbízás\nPostal payment order"; break;
                    case "4": iPayMethod = "Bankkártya\nBank card"; break;
                    case "5": iPayMethod = "SZÉP kártya\nSZÉP card"; break;
                    case "6": iPayMethod = "Akkreditív\nL/C"; break;
                }
                // The translated country name is appended only when countriesTranslation has an
                // entry that differs from the original, so a country that translates to itself is
                // not printed twice.
                if (Constants.countriesTranslation.ContainsKey(sellerCountry) && Constants.countriesTranslation[sellerCountry] != sellerCountry) sellerCountry += " / " + Constants.countriesTranslation[sellerCountry];
                if (Constants.countriesTranslation.ContainsKey(buyerCountry) && Constants.countriesTranslation[buyerCountry] != buyerCountry) buyerCountry += " / " + Constants.countriesTranslation[buyerCountry];
                // Bilingual addresses always include the country line. Trimming ',' and ' ' at
                // both ends removes separators left by empty parts: with area "1234", an empty
                // city and an empty street, "Country\n1234 , " ends as "Country\n1234". Only the
                // ends are trimmed, so gaps inside stay.
                iSellerAddress = (sellerCountry + "\n" + sellerArea + " " + sellerCity + ", " + sellerAddress).Trim(new char[] { ',', ' ' });
                iBuyerAddress = (buyerCountry + "\n" + buyerArea + " " + buyerCity + ", " + buyerAddress).Trim(new char[] { ',', ' ' });
            }
            else
            {
                iTitle = "Árajánlat";
                iPageText = "Oldal: x / x";
                iSellerText = "Eladó";
                iBuyerText = "Vevő";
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
                switch (offerDR["paymethod"].ToString())
                {
                    case "0": iPayMethod = "Átutalás"; break;
                    case "1": iPayMethod = "Készpénz"; break;
                    case "2": iPayMethod = "Postai utánvét"; break;
                    case "3": iPayMethod = "Készpénzátutalási megbízás"; break;
                    case "4": iPayMethod = "Bankkártya"; break;
                    case "5": iPayMethod = "SZÉP kártya"; break;
                    case "6": iPayMethod = "Akkreditív"; break;
                }
                // The Hungarian-only layout leaves out the country only when both seller and buyer
                // country are exactly "Magyarország". If either one differs, both addresses get
                // their country line.
                if (sellerCountry != "Magyarország" || buyerCountry != "Magyarország")
                {
                    iSellerAddress = (sellerCountry + "\n" + sellerArea + " " + sellerCity + ", " + sellerAddress).Trim(new char[] { ',', ' ' });
                    iBuyerAddress = (buyerCountry + "\n" + buyerArea + " " + buyerCity + ", " + buyerAddress).Trim(new char[] { ',', ' ' });
                }
                else
                {
                    iSellerAddress = (sellerArea + " " + sellerCity + ", " + sellerAddress).Trim(new char[] { ',', ' ' });
                    iBuyerAddress = (buyerArea + " " + buyerCity + ", " + buyerAddress).Trim(new char[] { ',', ' ' });
                }
            }
            // Taken after the demo edit above, so in demo mode the notice line heads the footer
            // text as well.
            footinfoText = offerDR["footinfo"].ToString();
            // Tax numbers, bank account numbers and IBANs count as present only if something
            // remains after trimming spaces and dashes, so a placeholder such as " - " hides the
            // row. The other fields are hidden only when exactly empty.
            printBTaxnum = (offerDR["partnertaxnum"].ToString().Trim(" -".ToCharArray()) != "");
            printSTaxnum = (offerDR["btaxnum"].ToString().Trim(" -".ToCharArray()) != "");
            printBEUTaxnum = (offerDR["partnereutaxnum"].ToString() != "");
            printSEUTaxnum = (offerDR["beutaxnum"].ToString() != "");
            printBBan = (offerDR["partnerban"].ToString().Trim(" -".ToCharArray()) != "");
            printSBan = (offerDR["bban"].ToString().Trim(" -".ToCharArray()) != "");
            printBIban = (offerDR["partneriban"].ToString().Trim(" -".ToCharArray()) != "");
            printSIban = (offerDR["biban"].ToString().Trim(" -".ToCharArray()) != "");
            printBBank = (offerDR["partnerbank"].ToString() != "");
            printSBank = (offerDR["bbank"].ToString() != "");
            printBSwift = (offerDR["partnerswift"].ToString() != "");
            printSSwift = (offerDR["bswift"].ToString() != "");
            printSPhone = (offerDR["bphone"].ToString() != "");
            printSFax = (offerDR["bfax"].ToString() != "");
            printSEmail = (offerDR["bemail"].ToString() != "");
            printSPermnum = (offerDR["bpermnum"].ToString() != "");
            printSTaxnum2 = (offerDR["btaxnum2"].ToString() != "");
        }

        // Page handler

        ArrayList pages;
        /// <summary>
        /// Set once the last item row has been placed; from then on, pages get no column header and
        /// no carried-over footer.
        /// </summary>
        bool items_done;
        /// <summary>
        /// Set when the summary footer has been placed on a page; the footer information text is
        /// added only after that.
        /// </summary>
        bool summary_done;
        /// <summary>
        /// One layout cell per sorted item, in the same order as itemsDT.Rows; filled in
        /// OnBeginPrint and used up from the front in OnPrintPage.
        /// </summary>
        ArrayList itemLines;
        /// <summary>
        /// Page captions in page order, one per page. OnBeginPrint adds the first page's caption
        /// and makeSecondaryHeader adds each later one; OnPrintPage numbers them after pagination.
        /// </summary>
        ArrayList pageNumTexts;
        /// <summary>
        /// First-page header block: optional logo, title, seller and buyer details, comment and the
        /// info strip.
        /// </summary>
        pCell primeHeader;
        /// <summary>
        /// Item-list column header, repeated on each page that starts while items remain.
        /// </summary>
        pCell itemHeader;
        /// <summary>
        /// Closing block with the item sum, VAT breakdown, optional rounding, total and trailing
        /// space; placed once, after the last item.
        /// </summary>
        pCell summaryFooter;
        /// <summary>
        /// Short footer with a thin rule; its height is reserved on every page, and it is the last
        /// element of each page.
        /// </summary>
        pCell softwareFooter;

        /// <summary>
        /// Builds the layout blocks for the print job: the first-page header, the item column
        /// header, one cell per item, the summary footer and the software footer. It also creates
        /// pageNumTexts, which makeSecondaryHeader needs. Nothing is measured here; OnPrintPage
        /// measures the blocks with the page Graphics.
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);

            // init fonts and spacers

            float[] zerro = new float[] { 0, 0, 0, 0 };
            // Shared padding arrays. zerro clears borders and padding on cells that only group
            // other cells.
            float[] itemborderpadding = new float[] { 2, 1, 1, 1 };
            float[] sumborderpadding = new float[] { 4, 1, 1, 1 };

            // pages header

            pageNumTexts = new ArrayList();

            // Firstpage header

            primeHeader = new pCell(10);
            // primeHeader stacks its parts top to bottom in the order they are added: logo, title
            // strip, details strip, comment strip and info strip.
            primeHeader.borderwidth = zerro;
            primeHeader.padding = zerro;

            // LogoPosition 1, 2 and 3 put the logo above the title, aligned left, right or centre,
            // followed by a small spacer. Position 4 is handled in the details strip below, and
            // any other value prints no logo.
            if (offer.Logo != null)
            {
                if (offer.LogoPosition == 1)
                {
                    primeHeader.pElements.Add(new pImageFrame(offer.Logo, 0, 100, pImageFrame.alignE.center, pImageFrame.alignE.left, true, true, true));
                    primeHeader.pElements.Add(new pSpacer(3));
                }
                if (offer.LogoPosition == 2)
                {
                    primeHeader.pElements.Add(new pImageFrame(offer.Logo, 0, 100, pImageFrame.alignE.center, pImageFrame.alignE.right, true, true, true));
                    primeHeader.pElements.Add(new pSpacer(3));
                }
                if (offer.LogoPosition == 3)
                {
                    primeHeader.pElements.Add(new pImageFrame(offer.Logo, 0, 100, pImageFrame.alignE.center, pImageFrame.alignE.center, true, true, true));
                    primeHeader.pElements.Add(new pSpacer(3));
                }
            }

            // Title strip of three cells weighted 1, 2 and 1: the left cell stays empty, the
            // centre holds the title and the right holds the page caption.
            pStrip title = new pStrip(0);
            primeHeader.pElements.Add(title);
            pCell titleleft = new pCell(1);
            titleleft.borderwidth = zerro;
            titleleft.padding = zerro;
            title.addCell(titleleft);
            pCell titlecenter = new pCell(2);
            titlecenter.borderwidth = zerro;
            titlecenter.padding = zerro;
            title.addCell(titlecenter);
            pCell titleright = new pCell(1);
            titleright.borderwidth = zerro;
            titleright.padding = zerro;
            title.addCell(titleright);

            // A 6-unit spacer above the caption lowers it within the title strip, beside the
            // larger title text.
            titleright.pElements.Add(new pSpacer(6));
            pText pageText = new pText(iPageText, new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far);
            titleright.pElements.Add(pageText);
            // This caption is the first entry of pageNumTexts because the first page is paginated
            // first; OnPrintPage later replaces its "x / x" with "1 / n".
            pageNumTexts.Add(pageText);

            // 14 pt bold title; continuation pages repeat it at 10 pt in makeSecondaryHeader.
            titlecenter.pElements.Add(new pText(iTitle, new Font("Arial", 14, FontStyle.Bold), StringAlignment.Center));

            pStrip details = new pStrip(0);
            primeHeader.pElements.Add(details);

            // With LogoPosition 4 the logo gets its own cell of weight 1 at the left of the
            // details strip, beside the 4-weight field that holds the seller and buyer data.
            if (offer.Logo != null && offer.LogoPosition == 4)
            {
                pCell detailslogo = details.addCell(1);
                detailslogo.borderpadding[1] = 2;
                detailslogo.pElements.Add(new pImageFrame(offer.Logo, 0, 110, pImageFrame.alignE.center, pImageFrame.alignE.center, true, false, true));
            }

            // leftfield stacks three strips, and each receives a seller cell first and a buyer
            // cell second, so seller data forms the left column and buyer data the right. The
            // first strip holds the headings and names, the second the addresses, and the third
            // the tax, bank and contact rows.
            pCell leftfield = details.addCell(4);
            leftfield.borderwidth = zerro;
            leftfield.padding = zerro;
            pStrip debtor = new pStrip(0);
            leftfield.pElements.Add(debtor);
            pStrip space = new pStrip(0);
            leftfield.pElements.Add(space);
            pStrip creditor = new pStrip(0);
            leftfield.pElements.Add(creditor);

            // Creditor details

            pCell creditorBorders = new pCell(10);
            // creditorBorders and creditorBordersMin are never added to the layout themselves.
            // They are only passed as the first argument when the label and value cells are
            // created: creditorBorders for the name and address labels, and creditorBordersMin for
            // the rest.
            creditorBorders.borderwidth = zerro;
            creditorBorders.bordercolor = Color.Red;
            creditorBorders.padding = sumborderpadding;

            pCell creditorBordersMin = new pCell(10);
            creditorBordersMin.borderwidth = zerro;
            creditorBordersMin.bordercolor = Color.Blue;
            creditorBordersMin.padding = itemborderpadding;

            // taxnameFont (10 pt bold) prints names and addresses, taxdetailFont (8 pt bold) the
            // detail values, and nameFont the labels in front of them.
            Font nameFont = new Font("Arial", 8, FontStyle.Regular);
            Font detailFont = new Font("Arial", 8, FontStyle.Regular);
            Font taxnameFont = new Font("Arial", 10, FontStyle.Bold);
            Font taxdetailFont = new Font("Arial", 8, FontStyle.Bold);
            pSpacer detailsSpacer = new pSpacer(8);

            // The three stacked seller cells zero index 2 of the first cell, indexes 0 and 2 of
            // the middle cell, and index 0 of the last cell, in borderpadding, borderwidth and
            // padding; the buyer cells below repeat the same pattern.
            pCell creditorheader = debtor.addCell(10);
            creditorheader.borderpadding[1] = 2;
            creditorheader.borderpadding[2] = 0;
            creditorheader.borderwidth[2] = 0;
            creditorheader.padding[2] = 0;
            creditorheader.pElements.Add(new pText(iSellerText, new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));


            pCell creditordataname = space.addCell(10);
            creditordataname.borderpadding[1] = 2;
            creditordataname.borderpadding[0] = 0;
            creditordataname.borderwidth[0] = 0;
            creditordataname.padding[0] = 0;
            creditordataname.borderpadding[2] = 0;
            creditordataname.borderwidth[2] = 0;
            creditordataname.padding[2] = 0;

            pCell creditordatataxes = creditor.addCell(10);
            creditordatataxes.borderpadding[1] = 2;
            creditordatataxes.borderpadding[0] = 0;
            creditordatataxes.borderwidth[0] = 0;
            creditordatataxes.padding[0] = 0;

            // Creditor data name

            pStrip namerow = new pStrip(0);
            creditorheader.pElements.Add(namerow);
            // Label and value widths add up to 40 in both modes; bilingual labels get 10 instead
            // of 5 to fit the longer text.
            pCell namename = new pCell(creditorBorders, bilanguage ? 10 : 5);
            namerow.addCell(namename);
            pCell namedata = new pCell(creditorBordersMin, bilanguage ? 30 : 35);
            namerow.addCell(namedata);

            namename.pElements.Add(new pText(iNameText, nameFont, StringAlignment.Near));
            namedata.pElements.Add(new pText(offerDR["bname"].ToString(), taxnameFont, StringAlignment.Near));

            // Creditor data address

            pStrip arearow = new pStrip(0);
            creditordataname.pElements.Add(arearow);
            pCell areaname = new pCell(creditorBorders, bilanguage ? 10 : 5);
            arearow.addCell(areaname);
            pCell areadata = new pCell(creditorBordersMin, bilanguage ? 30 : 35);
            arearow.addCell(areadata);

            areaname.pElements.Add(new pText(iAddressText, nameFont, StringAlignment.Near));
            areadata.pElements.Add(new pText(iSellerAddress, taxnameFont, StringAlignment.Near));

            creditordataname.pElements.Add(detailsSpacer);

            // Creditor data taxnum

            if (printSTaxnum)
            {
                // Every optional seller row follows this pattern: a strip in creditordatataxes
                // with a label cell and a value cell, weighted 18 and 22 when bilingual and 10 and
                // 30 otherwise. Rows come in the order tax number, EU tax number, bank, SWIFT,
                // account, IBAN, phone, fax, e-mail, registry number and excise number, skipping
                // any whose flag is false.
                pStrip taxnumrow = new pStrip(0);
                creditordatataxes.pElements.Add(taxnumrow);
                pCell taxnumname = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                taxnumrow.addCell(taxnumname);
                pCell taxnumdata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                taxnumrow.addCell(taxnumdata);

                taxnumname.pElements.Add(new pText(iTaxnumText, nameFont, StringAlignment.Near));
                // Prints the same trimmed value that decided printSTaxnum, so surrounding dashes
                // or spaces do not show.
                taxnumdata.pElements.Add(new pText(offerDR["btaxnum"].ToString().Trim(" -".ToCharArray()), taxdetailFont, StringAlignment.Near));
            }

            // Creditor data eutaxnum

            if (printSEUTaxnum)
            {
                pStrip eutaxnumrow = new pStrip(0);
                creditordatataxes.pElements.Add(eutaxnumrow);
                pCell eutaxnumname = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                eutaxnumrow.addCell(eutaxnumname);
                pCell eutaxnumdata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                eutaxnumrow.addCell(eutaxnumdata);

                eutaxnumname.pElements.Add(new pText(iEUTaxnumText, nameFont, StringAlignment.Near));
                eutaxnumdata.pElements.Add(new pText(offerDR["beutaxnum"].ToString(), taxdetailFont, StringAlignment.Near));
            }

            // Creditor data bank

            if (printSBank)
            {
                pStrip bankrow = new pStrip(0);
                creditordatataxes.pElements.Add(bankrow);
                pCell bankname = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                bankrow.addCell(bankname);
                pCell bankdata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                bankrow.addCell(bankdata);

                bankname.pElements.Add(new pText(iBankText, nameFont, StringAlignment.Near));
                bankdata.pElements.Add(new pText(offerDR["bbank"].ToString(), taxdetailFont, StringAlignment.Near));
            }

            // Creditor data swift

            if (printSSwift)
            {
                pStrip swiftrow = new pStrip(0);
                creditordatataxes.pElements.Add(swiftrow);
                pCell swiftname = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                swiftrow.addCell(swiftname);
                pCell swiftdata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                swiftrow.addCell(swiftdata);

                swiftname.pElements.Add(new pText(iSwiftText, nameFont, StringAlignment.Near));
                swiftdata.pElements.Add(new pText(offerDR["bswift"].ToString(), taxdetailFont, StringAlignment.Near));
            }

            // Creditor data ban

            if (printSBan)
            {
                pStrip banrow = new pStrip(0);
                creditordatataxes.pElements.Add(banrow);
                pCell banname = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                banrow.addCell(banname);
                pCell bandata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                banrow.addCell(bandata);

                banname.pElements.Add(new pText(iBanText, nameFont, StringAlignment.Near));
                bandata.pElements.Add(new pText(offerDR["bban"].ToString().Trim(" -".ToCharArray()), taxdetailFont, StringAlignment.Near));
            }

            // Creditor data iban

            if (printSIban)
            {
                pStrip ibanrow = new pStrip(0);
                creditordatataxes.pElements.Add(ibanrow);
                pCell ibanname = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                ibanrow.addCell(ibanname);
                pCell ibandata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                ibanrow.addCell(ibandata);

                ibanname.pElements.Add(new pText(iIbanText, nameFont, StringAlignment.Near));
                ibandata.pElements.Add(new pText(offerDR["biban"].ToString().Trim(" -".ToCharArray()), taxdetailFont, StringAlignment.Near));
            }

            // Creditor data phone

            if (printSPhone)
            {
                pStrip phonerow = new pStrip(0);
                creditordatataxes.pElements.Add(phonerow);
                pCell phonename = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                phonerow.addCell(phonename);
                pCell phonedata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                phonerow.addCell(phonedata);

                phonename.pElements.Add(new pText(iPhoneText, nameFont, StringAlignment.Near));
                phonedata.pElements.Add(new pText(offerDR["bphone"].ToString(), taxdetailFont, StringAlignment.Near));
            }

            // Creditor data fax

            if (printSFax)
            {
                pStrip faxrow = new pStrip(0);
                creditordatataxes.pElements.Add(faxrow);
                pCell faxname = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                faxrow.addCell(faxname);
                pCell faxdata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                faxrow.addCell(faxdata);

                faxname.pElements.Add(new pText(iFaxText, nameFont, StringAlignment.Near));
                faxdata.pElements.Add(new pText(offerDR["bfax"].ToString(), taxdetailFont, StringAlignment.Near));
            }

            // Creditor data email

            if (printSEmail)
            {
                pStrip emailrow = new pStrip(0);
                creditordatataxes.pElements.Add(emailrow);
                pCell emailname = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                emailrow.addCell(emailname);
                pCell emaildata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                emailrow.addCell(emaildata);

                emailname.pElements.Add(new pText(iEmailText, nameFont, StringAlignment.Near));
                emaildata.pElements.Add(new pText(offerDR["bemail"].ToString(), taxdetailFont, StringAlignment.Near));
            }

            // Creditor data permnum

            if (printSPermnum)
            {
                pStrip permnumrow = new pStrip(0);
                creditordatataxes.pElements.Add(permnumrow);
                pCell permnumname = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                permnumrow.addCell(permnumname);
                pCell permnumdata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                permnumrow.addCell(permnumdata);

                permnumname.pElements.Add(new pText(iPermnumText, nameFont, StringAlignment.Near));
                permnumdata.pElements.Add(new pText(offerDR["bpermnum"].ToString(), taxdetailFont, StringAlignment.Near));
            }

            // Creditor data taxnum2

            if (printSTaxnum2)
            {
                pStrip taxnum2row = new pStrip(0);
                creditordatataxes.pElements.Add(taxnum2row);
                pCell taxnum2name = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                taxnum2row.addCell(taxnum2name);
                pCell taxnum2data = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                taxnum2row.addCell(taxnum2data);

                taxnum2name.pElements.Add(new pText(iTaxnum2Text, nameFont, StringAlignment.Near));
                taxnum2data.pElements.Add(new pText(offerDR["btaxnum2"].ToString(), taxdetailFont, StringAlignment.Near));
            }

            // Debtor details

            pCell debtorheader = debtor.addCell(10);
            // Buyer cells sit in the same three strips as the seller cells, in second position,
            // and also set index 3 of borderpadding to 2 and of padding to 4, taken from
            // sumborderpadding[0].
            debtorheader.borderpadding[3] = 2;
            debtorheader.padding[3] = sumborderpadding[0];
            debtorheader.borderpadding[2] = 0;
            debtorheader.borderwidth[2] = 0;
            debtorheader.padding[2] = 0;
            debtorheader.pElements.Add(new pText(iBuyerText, new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));


            pCell debtordataname = space.addCell(10);
            debtordataname.borderpadding[3] = 2;
            debtordataname.padding[3] = sumborderpadding[0];
            debtordataname.borderpadding[0] = 0;
            debtordataname.borderwidth[0] = 0;
            debtordataname.padding[0] = 0;
            debtordataname.borderpadding[2] = 0;
            debtordataname.borderwidth[2] = 0;
            debtordataname.padding[2] = 0;

            pCell debtordatataxes = creditor.addCell(10);
            debtordatataxes.borderpadding[3] = 2;
            debtordatataxes.padding[3] = sumborderpadding[0];
            debtordatataxes.borderpadding[0] = 0;
            debtordatataxes.borderwidth[0] = 0;
            debtordatataxes.padding[0] = 0;

            // Debtor data name

            pStrip namerow1 = new pStrip(0);
            debtorheader.pElements.Add(namerow1);
            pCell namename1 = new pCell(creditorBorders, bilanguage ? 10 : 5);
            namerow1.addCell(namename1);
            pCell namedata1 = new pCell(creditorBordersMin, bilanguage ? 30 : 35);
            namerow1.addCell(namedata1);

            namename1.pElements.Add(new pText(iNameText, nameFont, StringAlignment.Near));
            namedata1.pElements.Add(new pText(offerDR["partnername"].ToString(), taxnameFont, StringAlignment.Near));

            // Debtor data address

            pStrip arearow1 = new pStrip(0);
            debtordataname.pElements.Add(arearow1);
            pCell areaname1 = new pCell(creditorBorders, bilanguage ? 10 : 5);
            arearow1.addCell(areaname1);
            pCell areadata1 = new pCell(creditorBordersMin, bilanguage ? 30 : 35);
            arearow1.addCell(areadata1);

            areaname1.pElements.Add(new pText(iAddressText, nameFont, StringAlignment.Near));
            areadata1.pElements.Add(new pText(iBuyerAddress, taxnameFont, StringAlignment.Near));

            debtordataname.pElements.Add(detailsSpacer);

            // Debtor data taxnum

            if (printBTaxnum)
            {
                // The buyer side shows only tax number, EU tax number, bank, SWIFT, account and
                // IBAN, in that order, each only when its printB flag is true.
                pStrip taxnumrow = new pStrip(0);
                debtordatataxes.pElements.Add(taxnumrow);
                pCell taxnumname = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                taxnumrow.addCell(taxnumname);
                pCell taxnumdata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                taxnumrow.addCell(taxnumdata);

                taxnumname.pElements.Add(new pText(iTaxnumText, nameFont, StringAlignment.Near));
                taxnumdata.pElements.Add(new pText(offerDR["partnertaxnum"].ToString().Trim(" -".ToCharArray()), taxdetailFont, StringAlignment.Near));
            }

            // Debtor data eutaxnum

            if (printBEUTaxnum)
            {
                pStrip eutaxnumrow = new pStrip(0);
                debtordatataxes.pElements.Add(eutaxnumrow);
                pCell eutaxnumname = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                eutaxnumrow.addCell(eutaxnumname);
                pCell eutaxnumdata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                eutaxnumrow.addCell(eutaxnumdata);

                eutaxnumname.pElements.Add(new pText(iEUTaxnumText, nameFont, StringAlignment.Near));
                eutaxnumdata.pElements.Add(new pText(offerDR["partnereutaxnum"].ToString(), taxdetailFont, StringAlignment.Near));
            }

            // Debtor data bank

            if (printBBank)
            {
                pStrip bankrow = new pStrip(0);
                debtordatataxes.pElements.Add(bankrow);
                pCell bankname = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                bankrow.addCell(bankname);
                pCell bankdata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                bankrow.addCell(bankdata);

                bankname.pElements.Add(new pText(iBankText, nameFont, StringAlignment.Near));
                bankdata.pElements.Add(new pText(offerDR["partnerbank"].ToString(), taxdetailFont, StringAlignment.Near));
            }

            // Debtor data swift

            if (printBSwift)
            {
                pStrip swiftrow = new pStrip(0);
                debtordatataxes.pElements.Add(swiftrow);
                pCell swiftname = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                swiftrow.addCell(swiftname);
                pCell swiftdata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                swiftrow.addCell(swiftdata);

                swiftname.pElements.Add(new pText(iSwiftText, nameFont, StringAlignment.Near));
                swiftdata.pElements.Add(new pText(offerDR["partnerswift"].ToString(), taxdetailFont, StringAlignment.Near));
            }

            // Debtor data ban

            if (printBBan)
            {
                pStrip banrow = new pStrip(0);
                debtordatataxes.pElements.Add(banrow);
                pCell banname = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                banrow.addCell(banname);
                pCell bandata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                banrow.addCell(bandata);

                banname.pElements.Add(new pText(iBanText, nameFont, StringAlignment.Near));
                bandata.pElements.Add(new pText(offerDR["partnerban"].ToString().Trim(" -".ToCharArray()), taxdetailFont, StringAlignment.Near));
            }

            // Debtor data iban

            if (printBIban)
            {
                pStrip ibanrow = new pStrip(0);
                debtordatataxes.pElements.Add(ibanrow);
                pCell ibanname = new pCell(creditorBordersMin, bilanguage ? 18 : 10);
                ibanrow.addCell(ibanname);
                pCell ibandata = new pCell(creditorBordersMin, bilanguage ? 22 : 30);
                ibanrow.addCell(ibandata);

                ibanname.pElements.Add(new pText(iIbanText, nameFont, StringAlignment.Near));
                ibandata.pElements.Add(new pText(offerDR["partneriban"].ToString(), taxdetailFont, StringAlignment.Near));
            }

            // Comment

            pStrip comment = new pStrip(0);
            // A full-width comment row with padding { 6, 4, 6, 4 }. The offer comment follows the
            // "Megjegyzés" label in the same text, so in demo mode it begins with the notice line.
            primeHeader.pElements.Add(comment);
            pCell commentField = comment.addCell(10);
            float[] commentpadLeftandRight = new float[] { 6, 4, 6, 4 };
            commentField.padding = commentpadLeftandRight;
            commentField.pElements.Add(new pText("Megjegyzés" + (bilanguage ? " / Comment" : "") + ": " + offerDR["comment"].ToString(), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

            // Context informations

            Font iFont = new Font("Arial", 9, FontStyle.Regular);
            // The info strip has five boxes: payment method, date, validity, currency and offer
            // number. The payment box takes weight 22 when bilingual and 12 otherwise, to make
            // room for the English wording.
            Font dFont = new Font("Arial", 9, FontStyle.Bold);
            pStrip info = new pStrip(0);
            primeHeader.pElements.Add(info);

            pCell paymode = info.addCell(bilanguage ? 22 : 12);
            paymode.pElements.Add(new pText("Fizetési mód", iFont, StringAlignment.Center));
            if (bilanguage)
                paymode.pElements.Add(new pText("Payment method", detailFont, StringAlignment.Center));
            paymode.pElements.Add(new pSpacer(2));
            paymode.pElements.Add(new pText(iPayMethod, dFont, StringAlignment.Center));

            pCell special = info.addCell(10);
            special.pElements.Add(new pText("Kelt", iFont, StringAlignment.Center));
            if (bilanguage)
                special.pElements.Add(new pText("Date", detailFont, StringAlignment.Center));
            special.pElements.Add(new pSpacer(2));
            // offerdate and deadlinedate are read with DateTime.Parse, which follows the current
            // culture and throws on text it cannot read, and are printed in the yyyy.MM.dd.
            // pattern.
            special.pElements.Add(new pText(DateTime.Parse(offerDR["offerdate"].ToString()).ToString("yyyy.MM.dd."), dFont, StringAlignment.Center));

            pCell moneydate = info.addCell(10);
            moneydate.pElements.Add(new pText("Érvényes", iFont, StringAlignment.Center));
            if (bilanguage)
                moneydate.pElements.Add(new pText("Period of validity", detailFont, StringAlignment.Center));
            moneydate.pElements.Add(new pSpacer(2));
            moneydate.pElements.Add(new pText(DateTime.Parse(offerDR["deadlinedate"].ToString()).ToString("yyyy.MM.dd."), dFont, StringAlignment.Center));

            pCell location = info.addCell(10);
            location.pElements.Add(new pText("Pénznem", iFont, StringAlignment.Center));
            if (bilanguage)
                location.pElements.Add(new pText("Currency", detailFont, StringAlignment.Center));
            location.pElements.Add(new pSpacer(2));
            location.pElements.Add(new pText(offerDR["currency"].ToString(), dFont, StringAlignment.Center));

            pCell invoiceNumber = info.addCell(12);
            invoiceNumber.pElements.Add(new pText("Sorszám", iFont, StringAlignment.Center));
            if (bilanguage)
                invoiceNumber.pElements.Add(new pText("Document no.", detailFont, StringAlignment.Center));
            invoiceNumber.pElements.Add(new pSpacer(2));
            invoiceNumber.pElements.Add(new pText(offerDR["offernum"].ToString(), dFont, StringAlignment.Center));

            // item lists header

            itemHeader = new pCell(10);
            // The column header is framed by the pHorizRule added here and the one added after the
            // header rows; itemHeader is measured as one block, so both rules count toward its
            // height.
            itemHeader.borderwidth = zerro;
            itemHeader.padding = zerro;

            Font iFontI = new Font("Arial", 6, FontStyle.Italic);
            Font iFontIB = new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic);
            Font dFontI = new Font("Arial", 7, FontStyle.Italic);
            Font dFontIB = new Font("Arial", 7, FontStyle.Bold | FontStyle.Italic);
            Font tFontI = new Font("Arial", 8, FontStyle.Italic);
            Font tFontIB = new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic);

            // itemBorders and itemBordersMin are also only sources for header cells.
            // itemBordersMin is created from itemBorders with -1 and then given its own padding {
            // 1, 1, 2, 1 }.
            pCell itemBorders = new pCell(10);
            itemBorders.borderwidth = zerro;
            itemBorders.bordercolor = Color.Blue;
            itemBorders.padding = itemborderpadding;

            pCell itemBordersMin = new pCell(itemBorders, -1);
            float[] itemPad = new float[] { 1, 1, 2, 1 };
            itemBordersMin.padding = itemPad;

            itemHeader.pElements.Add(new pHorizRule(1.5f, 3));

            pStrip itemHeaderOne = new pStrip(0);
            itemHeader.pElements.Add(itemHeaderOne);
            pStrip itemHeaderTwo = new pStrip(0);
            itemHeader.pElements.Add(itemHeaderTwo);

            // Each header layout matches the item rows built later for the same ItemStyle, column
            // for column and weight for weight, and each row sums to 100. Styles 3 and 4 share one
            // header, and any other value uses the full list, so a width change in one place must
            // be mirrored in the other.
            if (offer.ItemStyle == 2) // full size fields
            {
                /* header one */

                pCell itemNumber1 = new pCell(itemBorders, 4);
                itemHeaderOne.addCell(itemNumber1);
                itemNumber1.pElements.Add(new pText("#", dFontIB, StringAlignment.Far));

                pCell itemCode1 = new pCell(itemBorders, 13);
                itemHeaderOne.addCell(itemCode1);
                itemCode1.pElements.Add(new pText("Cikkszám", dFontI, StringAlignment.Near));
                if (bilanguage)
                    itemCode1.pElements.Add(new pText("Item no.", dFontI, StringAlignment.Near));

                pCell itemImportCode1 = new pCell(itemBorders, 18);
                itemHeaderOne.addCell(itemImportCode1);
                itemImportCode1.pElements.Add(new pText("Besorolási számok", dFontI, StringAlignment.Near));

                pCell itemName1 = new pCell(itemBordersMin, 42);
                itemHeaderOne.addCell(itemName1);
                if (Settings.Module.StockControl)
                {
                    itemName1.pElements.Add(new pText("Megnevezés [Gyári szám]", tFontIB, StringAlignment.Near));
                }
                else
                {
                    itemName1.pElements.Add(new pText("Megnevezés", tFontIB, StringAlignment.Near));
                }
                if (bilanguage)
                    itemName1.pElements.Add(new pText("Description", tFontIB, StringAlignment.Near));

                pCell itemQuantity1 = new pCell(itemBordersMin, 15);
                itemHeaderOne.addCell(itemQuantity1);
                itemQuantity1.pElements.Add(new pText("Mennyiség Me.", tFontIB, StringAlignment.Far));
                if (bilanguage)
                    itemQuantity1.pElements.Add(new pText("Quantity Unit", tFontIB, StringAlignment.Far));

                pCell itemUnit1 = new pCell(itemBordersMin, 8);
                // This empty 8-weight cell brings row one to 100: 4 + 13 + 18 + 42 + 15 + 8.
                itemHeaderOne.addCell(itemUnit1);


                /* header two */

                pCell itemNet3 = new pCell(itemBordersMin, 40);
                // This empty 40-weight cell pushes the five price columns of row two to the right:
                // 40 + 5 × 12 = 100.
                itemHeaderTwo.addCell(itemNet3);

                pCell itemNetUnit3 = new pCell(itemBorders, 12);
                itemHeaderTwo.addCell(itemNetUnit3);
                itemNetUnit3.pElements.Add(new pText("Egységár", dFontI, StringAlignment.Far));
                if (bilanguage)
                    itemNetUnit3.pElements.Add(new pText("Net unit price", dFontI, StringAlignment.Far));

                pCell itemTax3 = new pCell(itemBorders, 12);
                itemHeaderTwo.addCell(itemTax3);
                itemTax3.pElements.Add(new pText("ÁFA%", dFontI, StringAlignment.Far));
                if (bilanguage)
                    itemTax3.pElements.Add(new pText("VAT%", dFontI, StringAlignment.Far));

                pCell itemNetPrice3 = new pCell(itemBorders, 12);
                itemHeaderTwo.addCell(itemNetPrice3);
                // In VAT-free foreign mode the value column is headed just "Érték" / "Value",
                // without the net wording.
                itemNetPrice3.pElements.Add(new pText(foreignNoVAT ? "Érték" : "Nettó érték", dFontI, StringAlignment.Far));
                if (bilanguage)
                    itemNetPrice3.pElements.Add(new pText(foreignNoVAT ? "Value" : "Net price", dFontI, StringAlignment.Far));

                pCell itemTaxPrice3 = new pCell(itemBordersMin, 12);
                itemHeaderTwo.addCell(itemTaxPrice3);
                itemTaxPrice3.pElements.Add(new pText("ÁFA érték", tFontI, StringAlignment.Far));
                if (bilanguage)
                    itemTaxPrice3.pElements.Add(new pText("VAT price", tFontI, StringAlignment.Far));

                pCell itemGrossPrice3 = new pCell(itemBordersMin, 12);
                itemHeaderTwo.addCell(itemGrossPrice3);
                itemGrossPrice3.pElements.Add(new pText("Bruttó érték", tFontIB, StringAlignment.Far));
                if (bilanguage)
                    itemGrossPrice3.pElements.Add(new pText("Gross price", tFontIB, StringAlignment.Far));
            }

            else if (offer.ItemStyle == 3 || offer.ItemStyle == 4)
            {
                /* header one */

                pCell itemNumber1 = new pCell(itemBorders, 4);
                itemHeaderOne.addCell(itemNumber1);
                itemNumber1.pElements.Add(new pText("#", dFontIB, StringAlignment.Far));

                pCell itemName1 = new pCell(itemBordersMin, 96);
                itemHeaderOne.addCell(itemName1);
                if (Settings.Module.StockControl)
                {
                    itemName1.pElements.Add(new pText("Megnevezés [Gyári szám]", tFontIB, StringAlignment.Near));
                }
                else
                {
                    itemName1.pElements.Add(new pText("Megnevezés", tFontIB, StringAlignment.Near));
                }
                if (bilanguage)
                    itemName1.pElements.Add(new pText("Description", tFontIB, StringAlignment.Near));


                /* header two */

                pCell itemPad2 = new pCell(itemBordersMin, 4);
                itemHeaderTwo.addCell(itemPad2);

                pCell itemCode2 = new pCell(itemBorders, 13);
                itemHeaderTwo.addCell(itemCode2);
                itemCode2.pElements.Add(new pText("Cikkszám", dFontI, StringAlignment.Near));
                if (bilanguage)
                    itemCode2.pElements.Add(new pText("Item no.", dFontI, StringAlignment.Near));

                pCell itemImportCode2 = new pCell(itemBorders, 14);
                itemHeaderTwo.addCell(itemImportCode2);
                itemImportCode2.pElements.Add(new pText("Besorolási számok", dFontI, StringAlignment.Near));

                pCell itemQuantity2 = new pCell(itemBordersMin, 12);
                itemHeaderTwo.addCell(itemQuantity2);
                itemQuantity2.pElements.Add(new pText("Mennyiség Me.", tFontIB, StringAlignment.Far));
                if (bilanguage)
                    itemQuantity2.pElements.Add(new pText("Quantity Unit", tFontIB, StringAlignment.Far));

                pCell itemNetUnit2 = new pCell(itemBorders, 12);
                itemHeaderTwo.addCell(itemNetUnit2);
                itemNetUnit2.pElements.Add(new pText("Egységár", dFontI, StringAlignment.Far));
                if (bilanguage)
                    itemNetUnit2.pElements.Add(new pText("Net unit price", dFontI, StringAlignment.Far));

                pCell itemTax2 = new pCell(itemBorders, 9);
                itemHeaderTwo.addCell(itemTax2);
                itemTax2.pElements.Add(new pText("ÁFA%", dFontI, StringAlignment.Far));
                if (bilanguage)
                    itemTax2.pElements.Add(new pText("VAT%", dFontI, StringAlignment.Far));

                pCell itemNetPrice2 = new pCell(itemBorders, 12);
                itemHeaderTwo.addCell(itemNetPrice2);
                itemNetPrice2.pElements.Add(new pText(foreignNoVAT ? "Érték" : "Nettó érték", dFontI, StringAlignment.Far));
                if (bilanguage)
                    itemNetPrice2.pElements.Add(new pText(foreignNoVAT ? "Value" : "Net price", dFontI, StringAlignment.Far));

                pCell itemTaxPrice2 = new pCell(itemBordersMin, 12);
                itemHeaderTwo.addCell(itemTaxPrice2);
                itemTaxPrice2.pElements.Add(new pText("ÁFA érték", tFontI, StringAlignment.Far));
                if (bilanguage)
                    itemTaxPrice2.pElements.Add(new pText("VAT price", tFontI, StringAlignment.Far));

                pCell itemGrossPrice2 = new pCell(itemBordersMin, 12);
                itemHeaderTwo.addCell(itemGrossPrice2);
                itemGrossPrice2.pElements.Add(new pText("Bruttó érték", tFontIB, StringAlignment.Far));
                if (bilanguage)
                    itemGrossPrice2.pElements.Add(new pText("Gross price", tFontIB, StringAlignment.Far));
            }

            else // full item list
            {
                /* header one */

                pCell itemNumber1 = new pCell(itemBorders, 4);
                itemHeaderOne.addCell(itemNumber1);
                itemNumber1.pElements.Add(new pText("#", dFontIB, StringAlignment.Far));

                pCell itemName1 = new pCell(itemBordersMin, 45);
                itemHeaderOne.addCell(itemName1);
                if (Settings.Module.StockControl)
                {
                    itemName1.pElements.Add(new pText("Megnevezés [Gyári szám]", tFontIB, StringAlignment.Near));
                }
                else
                {
                    itemName1.pElements.Add(new pText("Megnevezés", tFontIB, StringAlignment.Near));
                }
                if (bilanguage)
                    itemName1.pElements.Add(new pText("Description", tFontIB, StringAlignment.Near));

                pCell itemQuantity1 = new pCell(itemBordersMin, 15);
                itemHeaderOne.addCell(itemQuantity1);
                itemQuantity1.pElements.Add(new pText("Mennyiség Me.", tFontIB, StringAlignment.Far));
                if (bilanguage)
                    itemQuantity1.pElements.Add(new pText("Quantity Unit", tFontIB, StringAlignment.Far));

                pCell itemGrossPrice1 = new pCell(itemBordersMin, 12);
                itemHeaderOne.addCell(itemGrossPrice1);
                itemGrossPrice1.pElements.Add(new pText("Bruttó egys.", tFontI, StringAlignment.Far));
                if (bilanguage)
                    itemGrossPrice1.pElements.Add(new pText("Gross unit pr.", tFontI, StringAlignment.Far));

                pCell itemTaxPrice1 = new pCell(itemBordersMin, 12);
                itemHeaderOne.addCell(itemTaxPrice1);
                itemTaxPrice1.pElements.Add(new pText("ÁFA érték", tFontI, StringAlignment.Far));
                if (bilanguage)
                    itemTaxPrice1.pElements.Add(new pText("VAT price", tFontI, StringAlignment.Far));

                pCell itemGrossVal1 = new pCell(itemBordersMin, 12);
                itemHeaderOne.addCell(itemGrossVal1);
                itemGrossVal1.pElements.Add(new pText("Bruttó érték", tFontIB, StringAlignment.Far));
                if (bilanguage)
                    itemGrossVal1.pElements.Add(new pText("Gross price", tFontIB, StringAlignment.Far));


                /* header two */

                pCell itemPad2 = new pCell(itemBordersMin, 4);
                itemHeaderTwo.addCell(itemPad2);

                pCell itemCode2 = new pCell(itemBorders, 17);
                itemHeaderTwo.addCell(itemCode2);
                itemCode2.pElements.Add(new pText("Cikkszám", dFontI, StringAlignment.Near));
                if (bilanguage)
                    itemCode2.pElements.Add(new pText("Item no.", dFontI, StringAlignment.Near));

                pCell itemImportCode2 = new pCell(itemBorders, 22);
                itemHeaderTwo.addCell(itemImportCode2);
                itemImportCode2.pElements.Add(new pText("Besorolási számok", dFontI, StringAlignment.Near));

                // The list price and discount columns are always created, so the row widths stay
                // equal, but only ItemStyle 1 gives them headings; for other styles they stay
                // blank, as they do in the item rows.
                pCell itemDiscount2 = new pCell(itemBorders, 12);
                itemHeaderTwo.addCell(itemDiscount2);
                if (offer.ItemStyle == 1)
                {
                    itemDiscount2.pElements.Add(new pText("Listaár", dFontI, StringAlignment.Far));
                    if (bilanguage)
                        itemDiscount2.pElements.Add(new pText("List price", dFontI, StringAlignment.Far));
                }

                pCell itemDiscountP2 = new pCell(itemBorders, 9);
                itemHeaderTwo.addCell(itemDiscountP2);
                if (offer.ItemStyle == 1)
                {
                    itemDiscountP2.pElements.Add(new pText("Engedm.", dFontI, StringAlignment.Far));
                    if (bilanguage)
                        itemDiscountP2.pElements.Add(new pText("Discount", dFontI, StringAlignment.Far));
                }

                pCell itemNetUnit2 = new pCell(itemBorders, 12);
                itemHeaderTwo.addCell(itemNetUnit2);
                itemNetUnit2.pElements.Add(new pText("Egységár", dFontI, StringAlignment.Far));
                if (bilanguage)
                    itemNetUnit2.pElements.Add(new pText("Net unit price", dFontI, StringAlignment.Far));

                pCell itemTax2 = new pCell(itemBorders, 12);
                itemHeaderTwo.addCell(itemTax2);
                itemTax2.pElements.Add(new pText("ÁFA%", dFontI, StringAlignment.Far));
                if (bilanguage)
                    itemTax2.pElements.Add(new pText("VAT%", dFontI, StringAlignment.Far));

                pCell itemNetPrice2 = new pCell(itemBorders, 12);
                itemHeaderTwo.addCell(itemNetPrice2);
                itemNetPrice2.pElements.Add(new pText(foreignNoVAT ? "Érték" : "Nettó érték", dFontI, StringAlignment.Far));
                if (bilanguage)
                    itemNetPrice2.pElements.Add(new pText(foreignNoVAT ? "Value" : "Net price", dFontI, StringAlignment.Far));
            }

            // Closing rule under the column header rows.
            itemHeader.pElements.Add(new pHorizRule(1.5f, 3));

            // item lists items

            itemLines = new ArrayList();

            // Item-row fonts come in three sizes: lt 6 pt for ItemStyle 4, it 7 pt for codes and
            // prices, and mt 8 pt for names, quantities and the VAT and gross amounts. The B forms
            // are bold.
            Font ltFont = new Font("Arial", 6, FontStyle.Regular);
            Font ltFontB = new Font("Arial", 6, FontStyle.Bold);
            Font itFont = new Font("Arial", 7, FontStyle.Regular);
            Font itFontB = new Font("Arial", 7, FontStyle.Bold);
            Font mtFont = new Font("Arial", 8, FontStyle.Regular);
            Font mtFontB = new Font("Arial", 8, FontStyle.Bold);

            // itemFrames and itemFramesMin are templates for item cells and are never added to the
            // layout. The Min variant differs only in its padding { 1, 1, 3, 1 }.
            pCell itemFrames = new pCell(10);
            itemFrames.borderwidth = zerro;
            itemFrames.bordercolor = Color.Blue;
            itemFrames.padding = itemborderpadding;

            pCell itemFramesMin = new pCell(itemFrames, -1);
            float[] itemFramePad = new float[] { 1, 1, 3, 1 };
            itemFramesMin.padding = itemFramePad;

            float[] itemLinePad = new float[] { 0, 0, 2, 0 };
            // Running item number, shown in the first column. It counts across the whole offer,
            // not per group, and starts at 1.
            int itemNumber = 0;

            // Builds one lineCell per sorted row and appends it to itemLines in the same order, so
            // itemLines[k] and itemsDT.Rows[k] describe the same item. OnPrintPage removes both at
            // index 0 together, which keeps this pairing.
            foreach (DataRow itemDR in itemsDT.Rows)
            {

                // OnPrintPage measures and places each lineCell as a unit, so an item's rows and
                // comment are never split across pages.
                pCell lineCell = new pCell(10);
                lineCell.borderwidth = zerro;
                lineCell.padding = itemLinePad;
                itemLines.Add(lineCell);

                // ItemStyle 2 puts number, code, classification numbers, name and quantity in row
                // one, the prices in row two, and the optional comment last.
                if (offer.ItemStyle == 2) // full size fields
                {
                    /* item row one */

                    pStrip itemRowOne = new pStrip(0);
                    lineCell.pElements.Add(itemRowOne);

                    pStrip itemRowTwo = new pStrip(0);
                    lineCell.pElements.Add(itemRowTwo);

                    pCell itemNumber1 = new pCell(itemFrames, 4);
                    itemRowOne.addCell(itemNumber1);
                    itemNumber++;
                    // Yields "1.", "2.", and so on, in row order.
                    itemNumber1.pElements.Add(new pText(itemNumber + ".", itFontB, StringAlignment.Far));

                    pCell itemCode1 = new pCell(itemFrames, 13);
                    itemRowOne.addCell(itemCode1);
                    itemCode1.pElements.Add(new pText(itemDR["productcode"].ToString(), itFont, StringAlignment.Near));

                    pCell itemImportCode1 = new pCell(itemFrames, 18);
                    itemRowOne.addCell(itemImportCode1);
                    itemImportCode1.pElements.Add(new pText(itemDR["productimportnum"].ToString(), itFont, StringAlignment.Near));

                    pCell itemName1 = new pCell(itemFramesMin, 42);
                    itemRowOne.addCell(itemName1);
                    if (Settings.Module.StockControl)
                    {
                        // The name text is productname, then " - " and productengname when
                        // bilingual and the English name is not empty. With the StockControl
                        // module, the factory numbers from the productfactorynum JSON array follow
                        // in brackets unless the value is exactly "[]"; for example ["A1","B2"]
                        // adds " [A1, B2]".
                        itemName1.pElements.Add(new pText(itemDR["productname"].ToString() +
                            (bilanguage && itemDR["productengname"].ToString().Length > 0 ? " - " + itemDR["productengname"].ToString() : "") +
                            (itemDR["productfactorynum"].ToString() != "[]" ? " [" + String.Join(", ", JsonConvert.DeserializeObject<string[]>(itemDR["productfactorynum"].ToString())) + "]" : ""), mtFontB, StringAlignment.Near));
                    }
                    else
                    {
                        itemName1.pElements.Add(new pText(itemDR["productname"].ToString() +
                            (bilanguage && itemDR["productengname"].ToString().Length > 0 ? " - " + itemDR["productengname"].ToString() : ""), mtFontB, StringAlignment.Near));
                    }

                    pCell itemQuantity1 = new pCell(itemFramesMin, 15);
                    itemRowOne.addCell(itemQuantity1);
                    if (itemDR["productunit"].ToString() == "-")
                        itemQuantity1.pElements.Add(new pText("- -", mtFontB, StringAlignment.Far));
                    else
                        itemQuantity1.pElements.Add(new pText(
                        UnitFormatters.Get(itemDR["productunit"].ToString()).Format(Convert.ToDouble(itemDR["productquantity"]), true) + " " + itemDR["productunit"].ToString()
                        , mtFontB, StringAlignment.Far));

                    // This empty 8-weight cell completes row one to 100, matching the header.
                    pCell itemUnit1 = new pCell(itemFramesMin, 8);
                    itemRowOne.addCell(itemUnit1);

                    /* item row two */
                    // 3rd type

                    pCell itemNet3 = new pCell(itemFramesMin, 40);
                    // This empty 40-weight cell shifts the price columns into place under their
                    // headings.
                    itemRowTwo.addCell(itemNet3);

                    pCell itemNetP3 = new pCell(itemFrames, 12);
                    itemRowTwo.addCell(itemNetP3);
                    // The net unit price is productprice passed through Constants.Round with 2,
                    // multiplied by one minus the discount over 100. Price 1000 with discount 10
                    // prints 900.00, using the culture's separators. It is recomputed here rather
                    // than read from a stored column.
                    itemNetP3.pElements.Add(new pText((Constants.Round(double.Parse(itemDR["productprice"].ToString()), 2) * (1 - (double.Parse(itemDR["productdiscount"].ToString()) / 100.0))).ToString("#,##0.00"), itFont, StringAlignment.Far));

                    pCell itemNetT3 = new pCell(itemFrames, 12);
                    itemRowTwo.addCell(itemNetT3);
                    // In VAT-free foreign mode the rate prints "0 %" whatever producttax holds.
                    // Otherwise it prints up to two decimals without trailing zeros: 27 gives "27
                    // %" and 5.5 gives "5.5 %", or "5,5 %" in a comma culture.
                    itemNetT3.pElements.Add(new pText(foreignNoVAT ? "0 %" : String.Format("{0:0.##} %", double.Parse(itemDR["producttax"].ToString())), itFont, StringAlignment.Far));

                    pCell itemNetV3 = new pCell(itemFrames, 12);
                    itemRowTwo.addCell(itemNetV3);
                    // Value, tax amount and subtotal are printed as stored in the row, not
                    // recomputed. "#,##0.00" groups thousands with the current culture's
                    // separators, so 1234.5 prints as 1,234.50 under an English culture.
                    itemNetV3.pElements.Add(new pText(double.Parse(itemDR["productvalue"].ToString()).ToString("#,##0.00"), itFont, StringAlignment.Far));

                    pCell itemTaxV3 = new pCell(itemFramesMin, 12);
                    itemRowTwo.addCell(itemTaxV3);
                    itemTaxV3.pElements.Add(new pText(double.Parse(itemDR["producttaxvalue"].ToString()).ToString("#,##0.00"), mtFont, StringAlignment.Far));

                    pCell itemGrossV3 = new pCell(itemFramesMin, 12);
                    itemRowTwo.addCell(itemGrossV3);
                    itemGrossV3.pElements.Add(new pText(double.Parse(itemDR["productsubtotal"].ToString()).ToString("#,##0.00"), mtFontB, StringAlignment.Far));

                    // Only a non-empty productcomment adds a third strip, which holds the comment
                    // in a 92-weight cell after a 4-weight indent.
                    if (itemDR["productcomment"].ToString() != "")
                    {
                        pStrip itemRowThree = new pStrip(0);
                        lineCell.pElements.Add(itemRowThree);

                        pCell itemCommentPad = new pCell(itemFramesMin, 4);
                        itemRowThree.addCell(itemCommentPad);

                        pCell itemComment1 = new pCell(itemFrames, 92);
                        itemRowThree.addCell(itemComment1);
                        itemComment1.pElements.Add(new pText(itemDR["productcomment"].ToString(), mtFont, StringAlignment.Near));

                        pCell itemCommentPad2 = new pCell(itemFramesMin, 4);
                        itemRowThree.addCell(itemCommentPad);
                    }
                }

                else if (offer.ItemStyle == 3) // medium size fields
                {
                    /* item row one */

                    pStrip itemRowOne = new pStrip(0);
                    // ItemStyle 3 puts the number and a 96-weight name in row one, then the
                    // optional comment, then a row with code, classification numbers, quantity and
                    // prices.
                    lineCell.pElements.Add(itemRowOne);

                    pCell itemNumber1 = new pCell(itemFrames, 4);
                    itemRowOne.addCell(itemNumber1);
                    itemNumber++;
                    itemNumber1.pElements.Add(new pText(itemNumber + ".", itFontB, StringAlignment.Far));

                    pCell itemName1 = new pCell(itemFramesMin, 96);
                    itemRowOne.addCell(itemName1);
                    if (Settings.Module.StockControl)
                    {
                        itemName1.pElements.Add(new pText(itemDR["productname"].ToString() +
                            (bilanguage && itemDR["productengname"].ToString().Length > 0 ? " - " + itemDR["productengname"].ToString() : "") +
                            (itemDR["productfactorynum"].ToString() != "[]" ? " [" + String.Join(", ", JsonConvert.DeserializeObject<string[]>(itemDR["productfactorynum"].ToString())) + "]" : ""), mtFontB, StringAlignment.Near));
                    }
                    else
                    {
                        itemName1.pElements.Add(new pText(itemDR["productname"].ToString() +
                            (bilanguage && itemDR["productengname"].ToString().Length > 0 ? " - " + itemDR["productengname"].ToString() : ""), mtFontB, StringAlignment.Near));
                    }

                    // In styles 3 and 4 the comment strip is added before row two, so the comment
                    // appears directly under the name rather than after the prices.
                    if (itemDR["productcomment"].ToString() != "")
                    {
                        pStrip itemRowThree = new pStrip(0);
                        lineCell.pElements.Add(itemRowThree);

                        pCell itemCommentPad = new pCell(itemFramesMin, 4);
                        itemRowThree.addCell(itemCommentPad);

                        pCell itemComment1 = new pCell(itemFrames, 92);
                        itemRowThree.addCell(itemComment1);
                        itemComment1.pElements.Add(new pText(itemDR["productcomment"].ToString(), mtFont, StringAlignment.Near));

                        pCell itemCommentPad2 = new pCell(itemFramesMin, 4);
                        itemRowThree.addCell(itemCommentPad);
                    }

                    /* item row two */

                    pStrip itemRowTwo = new pStrip(0);
                    lineCell.pElements.Add(itemRowTwo);

                    pCell itemPad2 = new pCell(itemFramesMin, 4);
                    itemRowTwo.addCell(itemPad2);

                    pCell itemCode2 = new pCell(itemFrames, 13);
                    itemRowTwo.addCell(itemCode2);
                    itemCode2.pElements.Add(new pText(itemDR["productcode"].ToString(), itFont, StringAlignment.Near));

                    pCell itemImportCode2 = new pCell(itemFrames, 14);
                    itemRowTwo.addCell(itemImportCode2);
                    itemImportCode2.pElements.Add(new pText(itemDR["productimportnum"].ToString(), itFont, StringAlignment.Near));

                    pCell itemQuantity2 = new pCell(itemFramesMin, 12);
                    itemRowTwo.addCell(itemQuantity2);
                    if (itemDR["productunit"].ToString() == "-")
                        itemQuantity2.pElements.Add(new pText("- -", mtFontB, StringAlignment.Far));
                    else
                        itemQuantity2.pElements.Add(new pText(
                        UnitFormatters.Get(itemDR["productunit"].ToString()).Format(Convert.ToDouble(itemDR["productquantity"]), true) + " " + itemDR["productunit"].ToString()
                        , mtFontB, StringAlignment.Far));

                    pCell itemNetP2 = new pCell(itemFrames, 12);
                    itemRowTwo.addCell(itemNetP2);
                    itemNetP2.pElements.Add(new pText((Constants.Round(double.Parse(itemDR["productprice"].ToString()), 2) * (1 - (double.Parse(itemDR["productdiscount"].ToString()) / 100.0))).ToString("#,##0.00"), itFont, StringAlignment.Far));

                    pCell itemNetT2 = new pCell(itemFrames, 9);
                    itemRowTwo.addCell(itemNetT2);
                    itemNetT2.pElements.Add(new pText(foreignNoVAT ? "0 %" : String.Format("{0:0.##} %", double.Parse(itemDR["producttax"].ToString())), itFont, StringAlignment.Far));

                    pCell itemNetV2 = new pCell(itemFrames, 12);
                    itemRowTwo.addCell(itemNetV2);
                    itemNetV2.pElements.Add(new pText(double.Parse(itemDR["productvalue"].ToString()).ToString("#,##0.00"), itFont, StringAlignment.Far));

                    pCell itemTaxV2 = new pCell(itemFramesMin, 12);
                    itemRowTwo.addCell(itemTaxV2);
                    itemTaxV2.pElements.Add(new pText(double.Parse(itemDR["producttaxvalue"].ToString()).ToString("#,##0.00"), mtFont, StringAlignment.Far));

                    pCell itemGrossV2 = new pCell(itemFramesMin, 12);
                    itemRowTwo.addCell(itemGrossV2);
                    itemGrossV2.pElements.Add(new pText(double.Parse(itemDR["productsubtotal"].ToString()).ToString("#,##0.00"), mtFontB, StringAlignment.Far));
                }

                else if (offer.ItemStyle == 4) // small size fields
                {
                    /* item row one */

                    pStrip itemRowOne = new pStrip(0);
                    // ItemStyle 4 has the same layout as style 3 but uses the 6 pt fonts
                    // throughout.
                    lineCell.pElements.Add(itemRowOne);

                    pCell itemNumber1 = new pCell(itemFrames, 4);
                    itemRowOne.addCell(itemNumber1);
                    itemNumber++;
                    itemNumber1.pElements.Add(new pText(itemNumber + ".", ltFontB, StringAlignment.Far));

                    pCell itemName1 = new pCell(itemFramesMin, 96);
                    itemRowOne.addCell(itemName1);
                    if (Settings.Module.StockControl)
                    {
                        itemName1.pElements.Add(new pText(itemDR["productname"].ToString() +
                            (bilanguage && itemDR["productengname"].ToString().Length > 0 ? " - " + itemDR["productengname"].ToString() : "") +
                            (itemDR["productfactorynum"].ToString() != "[]" ? " [" + String.Join(", ", JsonConvert.DeserializeObject<string[]>(itemDR["productfactorynum"].ToString())) + "]" : ""), ltFontB, StringAlignment.Near));
                    }
                    else
                    {
                        itemName1.pElements.Add(new pText(itemDR["productname"].ToString() +
                            (bilanguage && itemDR["productengname"].ToString().Length > 0 ? " - " + itemDR["productengname"].ToString() : ""), ltFontB, StringAlignment.Near));
                    }

                    if (itemDR["productcomment"].ToString() != "")
                    {
                        pStrip itemRowThree = new pStrip(0);
                        lineCell.pElements.Add(itemRowThree);

                        pCell itemCommentPad = new pCell(itemFramesMin, 4);
                        itemRowThree.addCell(itemCommentPad);

                        pCell itemComment1 = new pCell(itemFrames, 92);
                        itemRowThree.addCell(itemComment1);
                        itemComment1.pElements.Add(new pText(itemDR["productcomment"].ToString(), ltFont, StringAlignment.Near));

                        pCell itemCommentPad2 = new pCell(itemFramesMin, 4);
                        itemRowThree.addCell(itemCommentPad);
                    }

                    /* item row two */

                    pStrip itemRowTwo = new pStrip(0);
                    lineCell.pElements.Add(itemRowTwo);

                    pCell itemPad2 = new pCell(itemFramesMin, 4);
                    itemRowTwo.addCell(itemPad2);

                    pCell itemCode2 = new pCell(itemFrames, 13);
                    itemRowTwo.addCell(itemCode2);
                    itemCode2.pElements.Add(new pText(itemDR["productcode"].ToString(), ltFont, StringAlignment.Near));

                    pCell itemImportCode2 = new pCell(itemFrames, 14);
                    itemRowTwo.addCell(itemImportCode2);
                    itemImportCode2.pElements.Add(new pText(itemDR["productimportnum"].ToString(), ltFont, StringAlignment.Near));

                    pCell itemQuantity2 = new pCell(itemFramesMin, 12);
                    itemRowTwo.addCell(itemQuantity2);
                    if (itemDR["productunit"].ToString() == "-")
                        itemQuantity2.pElements.Add(new pText("- -", ltFontB, StringAlignment.Far));
                    else
                        itemQuantity2.pElements.Add(new pText(
                        UnitFormatters.Get(itemDR["productunit"].ToString()).Format(Convert.ToDouble(itemDR["productquantity"]), true) + " " + itemDR["productunit"].ToString()
                        , ltFontB, StringAlignment.Far));

                    pCell itemNetP2 = new pCell(itemFrames, 12);
                    itemRowTwo.addCell(itemNetP2);
                    itemNetP2.pElements.Add(new pText((Constants.Round(double.Parse(itemDR["productprice"].ToString()), 2) * (1 - (double.Parse(itemDR["productdiscount"].ToString()) / 100.0))).ToString("#,##0.00"), ltFont, StringAlignment.Far));

                    pCell itemNetT2 = new pCell(itemFrames, 9);
                    itemRowTwo.addCell(itemNetT2);
                    itemNetT2.pElements.Add(new pText(foreignNoVAT ? "0 %" : String.Format("{0:0.##} %", double.Parse(itemDR["producttax"].ToString())), ltFont, StringAlignment.Far));

                    pCell itemNetV2 = new pCell(itemFrames, 12);
                    itemRowTwo.addCell(itemNetV2);
                    itemNetV2.pElements.Add(new pText(double.Parse(itemDR["productvalue"].ToString()).ToString("#,##0.00"), ltFont, StringAlignment.Far));

                    pCell itemTaxV2 = new pCell(itemFramesMin, 12);
                    itemRowTwo.addCell(itemTaxV2);
                    itemTaxV2.pElements.Add(new pText(double.Parse(itemDR["producttaxvalue"].ToString()).ToString("#,##0.00"), ltFont, StringAlignment.Far));

                    pCell itemGrossV2 = new pCell(itemFramesMin, 12);
                    itemRowTwo.addCell(itemGrossV2);
                    itemGrossV2.pElements.Add(new pText(double.Parse(itemDR["productsubtotal"].ToString()).ToString("#,##0.00"), ltFontB, StringAlignment.Far));

                    // Style 4 ends each item with a thin light-grey rule, the only style that
                    // separates items this way.
                    lineCell.pElements.Add(new pHorizRule(0.5f, 0.25f, Color.FromArgb(255, 200, 200, 200)));
                }

                else // full item list
                {
                    /* item row one */

                    pStrip itemRowOne = new pStrip(0);
                    // Any other ItemStyle builds the full list. Row one holds number, name,
                    // quantity, gross unit price, VAT amount and gross value; row two holds code,
                    // classification numbers, list price, discount, net unit price, rate and net
                    // value.
                    lineCell.pElements.Add(itemRowOne);

                    pStrip itemRowTwo = new pStrip(0);
                    lineCell.pElements.Add(itemRowTwo);

                    pCell itemNumber1 = new pCell(itemFrames, 4);
                    itemRowOne.addCell(itemNumber1);
                    itemNumber++;
                    itemNumber1.pElements.Add(new pText(itemNumber + ".", itFontB, StringAlignment.Far));

                    pCell itemName1 = new pCell(itemFramesMin, 45);
                    itemRowOne.addCell(itemName1);
                    if (Settings.Module.StockControl)
                    {
                        itemName1.pElements.Add(new pText(itemDR["productname"].ToString() +
                            (bilanguage && itemDR["productengname"].ToString().Length > 0 ? " - " + itemDR["productengname"].ToString() : "") +
                            (itemDR["productfactorynum"].ToString() != "[]" ? " [" + String.Join(", ", JsonConvert.DeserializeObject<string[]>(itemDR["productfactorynum"].ToString())) + "]" : ""), mtFontB, StringAlignment.Near));
                    }
                    else
                    {
                        itemName1.pElements.Add(new pText(itemDR["productname"].ToString() +
                            (bilanguage && itemDR["productengname"].ToString().Length > 0 ? " - " + itemDR["productengname"].ToString() : ""), mtFontB, StringAlignment.Near));
                    }

                    pCell itemQuantity1 = new pCell(itemFramesMin, 15);
                    itemRowOne.addCell(itemQuantity1);
                    if (itemDR["productunit"].ToString() == "-")
                        itemQuantity1.pElements.Add(new pText("- -", mtFontB, StringAlignment.Far));
                    else
                        itemQuantity1.pElements.Add(new pText(
                        UnitFormatters.Get(itemDR["productunit"].ToString()).Format(Convert.ToDouble(itemDR["productquantity"]), true) + " " + itemDR["productunit"].ToString()
                        , mtFontB, StringAlignment.Far));

                    pCell itemGrossP1 = new pCell(itemFramesMin, 12);
                    itemRowOne.addCell(itemGrossP1);
                    // The gross unit price is producttaxprice multiplied by one minus the discount
                    // share, with no Constants.Round step; 1270 with a 10 discount prints
                    // 1,143.00.
                    itemGrossP1.pElements.Add(new pText((double.Parse(itemDR["producttaxprice"].ToString()) * (1 - (double.Parse(itemDR["productdiscount"].ToString()) / 100.0))).ToString("#,##0.00"), mtFont, StringAlignment.Far));

                    pCell itemTaxV1 = new pCell(itemFramesMin, 12);
                    itemRowOne.addCell(itemTaxV1);
                    itemTaxV1.pElements.Add(new pText(double.Parse(itemDR["producttaxvalue"].ToString()).ToString("#,##0.00"), mtFont, StringAlignment.Far));

                    pCell itemGrossV1 = new pCell(itemFramesMin, 12);
                    itemRowOne.addCell(itemGrossV1);
                    itemGrossV1.pElements.Add(new pText(double.Parse(itemDR["productsubtotal"].ToString()).ToString("#,##0.00"), mtFontB, StringAlignment.Far));

                    pCell itemPad2 = new pCell(itemFramesMin, 4);
                    itemRowTwo.addCell(itemPad2);

                    pCell itemCode2 = new pCell(itemFrames, 17);
                    itemRowTwo.addCell(itemCode2);
                    itemCode2.pElements.Add(new pText(itemDR["productcode"].ToString(), itFont, StringAlignment.Near));

                    pCell itemImportCode2 = new pCell(itemFrames, 22);
                    itemRowTwo.addCell(itemImportCode2);
                    itemImportCode2.pElements.Add(new pText(itemDR["productimportnum"].ToString(), itFont, StringAlignment.Near));

                    pCell itemDiscount2 = new pCell(itemFrames, 12);
                    itemRowTwo.addCell(itemDiscount2);
                    // List price and discount appear only for ItemStyle 1; the cells stay in place
                    // for every other style, so the columns line up with the header.
                    if (offer.ItemStyle == 1)
                        itemDiscount2.pElements.Add(new pText(double.Parse(itemDR["productprice"].ToString()).ToString("#,##0.00"), itFont, StringAlignment.Far));

                    pCell itemDiscountP2 = new pCell(itemFrames, 9);
                    itemRowTwo.addCell(itemDiscountP2);
                    // The discount prints with two fixed decimals, so 10 becomes "10.00 %", unlike
                    // the tax rate, which drops trailing zeros.
                    if (offer.ItemStyle == 1)
                        itemDiscountP2.pElements.Add(new pText(String.Format("{0:0.00} %", double.Parse(itemDR["productdiscount"].ToString())), itFont, StringAlignment.Far));

                    pCell itemNetP2 = new pCell(itemFrames, 12);
                    itemRowTwo.addCell(itemNetP2);
                    itemNetP2.pElements.Add(new pText((Constants.Round(double.Parse(itemDR["productprice"].ToString()), 2) * (1 - (double.Parse(itemDR["productdiscount"].ToString()) / 100.0))).ToString("#,##0.00"), itFont, StringAlignment.Far));

                    pCell itemNetT2 = new pCell(itemFrames, 12);
                    itemRowTwo.addCell(itemNetT2);
                    itemNetT2.pElements.Add(new pText(foreignNoVAT ? "0 %" : String.Format("{0:0.##} %", double.Parse(itemDR["producttax"].ToString())), itFont, StringAlignment.Far));

                    pCell itemNetV2 = new pCell(itemFrames, 12);
                    itemRowTwo.addCell(itemNetV2);
                    itemNetV2.pElements.Add(new pText(double.Parse(itemDR["productvalue"].ToString()).ToString("#,##0.00"), itFont, StringAlignment.Far));

                    if (itemDR["productcomment"].ToString() != "")
                    {
                        pStrip itemRowThree = new pStrip(0);
                        lineCell.pElements.Add(itemRowThree);

                        pCell itemCommentPad = new pCell(itemFramesMin, 4);
                        itemRowThree.addCell(itemCommentPad);

                        pCell itemComment1 = new pCell(itemFrames, 92);
                        itemRowThree.addCell(itemComment1);
                        itemComment1.pElements.Add(new pText(itemDR["productcomment"].ToString(), mtFont, StringAlignment.Near));

                        pCell itemCommentPad2 = new pCell(itemFramesMin, 4);
                        itemRowThree.addCell(itemCommentPad);
                    }
                }
            }

            // result summary

            summaryFooter = new pCell(10);
            // The nested braces below only limit variable scope. Elements are added to
            // summaryFooter in this order: rule, item sum, tax table, optional rounding, rule,
            // total, amount in words or exchange rate, then spacing.
            summaryFooter.borderwidth = zerro;
            summaryFooter.padding = zerro;

            {
                float[] summaryLeftMargin = new float[] { 2, 0, 2, 0 };
                {
                    pCell leftField = new pCell(10);
                    leftField.borderwidth = zerro;
                    leftField.bordercolor = Color.Blue;
                    // leftField is a template only, passed as the first argument to every summary
                    // cell.
                    leftField.padding = summaryLeftMargin;

                    {
                        Font f8 = new Font("Arial", 9, FontStyle.Regular);
                        Font f8b = new Font("Arial", 10, FontStyle.Bold);
                        Font f8i = new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic);

                        // Rule separating the last item or group summary from the totals.
                        summaryFooter.pElements.Add(new pHorizRule(1, 3));

                        pStrip sums = new pStrip(0);
                        summaryFooter.pElements.Add(sums);
                        pCell itemSums1 = new pCell(leftField, 50);
                        sums.addCell(itemSums1);
                        itemSums1.pElements.Add(new pText("Tételek összege" + (bilanguage ? " / Sum of items" : ""), f8, StringAlignment.Near));
                        pCell itemSums2 = new pCell(leftField, 50);
                        sums.addCell(itemSums2);
                        // Sum of items prints the offer row's price column, not a total recomputed
                        // from the items.
                        itemSums2.pElements.Add(new pText(Double.Parse(offerDR["price"].ToString()).ToString("#,##0.00"), f8, StringAlignment.Far));

                        {
                            // The tax table has a 40-weight title cell and three 20-weight columns
                            // for rate, base and VAT amount, filled line by line in taxTypes
                            // order.
                            pStrip taxes = new pStrip(0);
                            summaryFooter.pElements.Add(taxes);
                            pCell itemTaxes1 = new pCell(leftField, 40);
                            taxes.addCell(itemTaxes1);
                            itemTaxes1.pElements.Add(new pText("Adótartalom", f8, StringAlignment.Near));
                            if (bilanguage)
                                itemTaxes1.pElements.Add(new pText("Summary of tax", f8, StringAlignment.Near));

                            pCell itemTaxes2 = new pCell(leftField, 20);
                            taxes.addCell(itemTaxes2);
                            itemTaxes2.pElements.Add(new pText("ÁFA kulcs", f8i, StringAlignment.Near));
                            if (bilanguage)
                                itemTaxes2.pElements.Add(new pText("VAT rate", f8i, StringAlignment.Near));
                            // VAT-free foreign offers replace the per-type lines with a single
                            // VAT-free line; its base is the offer price and its VAT the fixed
                            // text "0,00".
                            if (foreignNoVAT)
                                itemTaxes2.pElements.Add(new pText(bilanguage ? "ÁFA mentes / VAT free" : "ÁFA mentes", f8, StringAlignment.Near));
                            else
                                for (int i = 0; i < taxTypes.Count; i++)
                                {
                                    itemTaxes2.pElements.Add(new pText(taxTypes[i], f8, StringAlignment.Near));
                                    // For foreign-currency offers each tax line gets a second
                                    // line. The rate and base columns add a blank text so their
                                    // rows stay level with the VAT column, which uses that line
                                    // for the HUF amount.
                                    if (!inHUF)
                                        itemTaxes2.pElements.Add(new pText(" ", f8, StringAlignment.Near));
                                }

                            pCell itemTaxes3 = new pCell(leftField, 20);
                            taxes.addCell(itemTaxes3);
                            itemTaxes3.pElements.Add(new pText("ÁFA alap", f8i, StringAlignment.Far));
                            if (bilanguage)
                                itemTaxes3.pElements.Add(new pText("Net value", f8i, StringAlignment.Far));
                            if (foreignNoVAT)
                                itemTaxes3.pElements.Add(new pText(Double.Parse(offerDR["price"].ToString()).ToString("#,##0.00"), f8, StringAlignment.Far));
                            else
                                for (int i = 0; i < taxTypes.Count; i++)
                                {
                                    itemTaxes3.pElements.Add(new pText(((double)taxBases[i]).ToString("#,##0.00"), f8, StringAlignment.Far));
                                    if (!inHUF)
                                        itemTaxes3.pElements.Add(new pText(" ", f8, StringAlignment.Near));
                                }

                            pCell itemTaxes4 = new pCell(leftField, 20);
                            taxes.addCell(itemTaxes4);
                            itemTaxes4.pElements.Add(new pText("ÁFA érték", f8i, StringAlignment.Far));
                            if (bilanguage)
                                itemTaxes4.pElements.Add(new pText("VAT price", f8i, StringAlignment.Far));
                            if (foreignNoVAT)
                                itemTaxes4.pElements.Add(new pText("0,00", f8, StringAlignment.Far));
                            else
                                for (int i = 0; i < taxTypes.Count; i++)
                                {
                                    itemTaxes4.pElements.Add(new pText(((double)taxSums[i]).ToString("#,##0.00"), f8, StringAlignment.Far));
                                    // Under each foreign-currency VAT amount, its HUF equivalent
                                    // is printed by multiplying with currencyValue: 100.00 at a
                                    // rate of 400 shows "40,000.00 HUF".
                                    if (!inHUF)
                                        itemTaxes4.pElements.Add(new pText(((double)taxSums[i] * currencyValue).ToString("#,##0.00") + " HUF", new Font("Arial", 7, FontStyle.Italic), StringAlignment.Far));
                                }

                            // Only HUF offers show the rounding line.
                            if (inHUF)
                            {
                                pStrip round = new pStrip(0);
                                summaryFooter.pElements.Add(round);
                                pCell itemRound1 = new pCell(leftField, 50);
                                round.addCell(itemRound1);
                                itemRound1.pElements.Add(new pText("Kerekítés", f8, StringAlignment.Near));
                                pCell itemRound2 = new pCell(leftField, 50);
                                round.addCell(itemRound2);
                                // Rounding is totalprice minus offerSum from the constructor;
                                // totalprice 12,345.00 against offerSum 12,344.60 prints 0.40.
                                itemRound2.pElements.Add(new pText((Double.Parse(offerDR["totalprice"].ToString()) - offerSum).ToString("#,##0.00"), f8, StringAlignment.Far));
                            }

                            summaryFooter.pElements.Add(new pHorizRule(1, 3));

                            pStrip total = new pStrip(0);
                            summaryFooter.pElements.Add(total);
                            pCell itemTotal1 = new pCell(leftField, 50);
                            total.addCell(itemTotal1);
                            itemTotal1.pElements.Add(new pText("VÉGÖSSZEG" + (bilanguage ? " / TOTAL VALUE" : ""), f8b, StringAlignment.Near));
                            pCell itemTotal2 = new pCell(leftField, 50);
                            total.addCell(itemTotal2);
                            {
                                // HUF totals are cut to whole units with Math.Truncate, so
                                // 12,345.60 prints as 12,345.00; other currencies print as stored,
                                // followed by the currency code.
                                double totalPrice = Double.Parse(offerDR["totalprice"].ToString());
                                if (inHUF)
                                    totalPrice = Math.Truncate(totalPrice);

                                itemTotal2.pElements.Add(new pSpacer(4));
                                itemTotal2.pElements.Add(new pText(totalPrice.ToString("#,##0.00") + " " + offerDR["currency"].ToString(), f8b, StringAlignment.Far));
                                if (inHUF)
                                {
                                    // For HUF, the amount written out by Util.WrittenForm is added
                                    // as a separate right-aligned line under the total strip.
                                    summaryFooter.pElements.Add(new pText("Azaz: " + Util.WrittenForm(totalPrice) + " HUF", f8b, StringAlignment.Far));
                                }
                                else
                                {
                                    // Foreign-currency totals get the exchange-rate line, which
                                    // uses the raw currencyValue text from the row.
                                    itemTotal2.pElements.Add(new pText("Árfolyam / Exchange rate: (1 " + offerDR["currency"].ToString() + " = " + offerDR["currencyValue"].ToString() + " HUF)", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                                }
                                // A 50-unit spacer, an empty strip and a 10-unit spacer follow the
                                // total; they count toward the summary height used in the fit
                                // check.
                                summaryFooter.pElements.Add(new pSpacer(50));

                                pStrip info3 = new pStrip(0);
                                summaryFooter.pElements.Add(info3);
                                summaryFooter.pElements.Add(new pSpacer(10));

                                // softwareFooter is created inside this block but kept in a field.
                                // OnPrintPage reserves its height on every page and adds it as the
                                // last element.
                                softwareFooter = new pCell(10);
                                softwareFooter.borderwidth = zerro;
                                float[] padLeft = new float[] { 2, 0, 0, 0 };
                                softwareFooter.padding = padLeft;

                                softwareFooter.pElements.Add(new pHorizRule(0.25f, 2));
                                softwareFooter.pElements.Add(new pText(Constants.documentSoftwareFooter, new Font("Arial", 6, FontStyle.Regular), StringAlignment.Near));
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Builds the carried-over block at the top of a continuation page: the item count and the
        /// net, VAT and gross subtotals of all items on earlier pages, in columns weighted 40, 20,
        /// 20 and 20, followed by a rule. OnPrintPage passes it the same totals used for the
        /// previous page's footer.
        /// </summary>
        pCell makePageHeader(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal)
        {
            pCell pageHeader = new pCell(10);
            float[] zerro = new float[] { 0, 0, 0, 0 };

            pageHeader.borderwidth = zerro;
            pageHeader.padding = zerro;

            float[] itemPad = new float[] { 2, 0, 2, 0 };

            pCell itemFrames = new pCell(10);
            itemFrames.borderwidth = zerro;
            itemFrames.bordercolor = Color.Blue;
            itemFrames.padding = itemPad;

            {
                {
                    pStrip actposNames = new pStrip(0);
                    pageHeader.pElements.Add(actposNames);
                    pCell actposNames1 = new pCell(itemFrames, 40);
                    actposNames.addCell(actposNames1);
                    actposNames1.pElements.Add(new pText("Áthozat", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
                    if (bilanguage)
                        actposNames1.pElements.Add(new pText("Amount brought forward", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
                    actposNames1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? " / " + itemCount + " items" : ""), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));
                    pCell actposNames2 = new pCell(itemFrames, 20);
                    actposNames.addCell(actposNames2);
                    actposNames2.pElements.Add(new pText("Nettó részösszeg", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                    if (bilanguage)
                        actposNames2.pElements.Add(new pText("Net subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                    actposNames2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));
                    pCell actposNames3 = new pCell(itemFrames, 20);
                    actposNames.addCell(actposNames3);
                    actposNames3.pElements.Add(new pText("ÁFA tartalom", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                    if (bilanguage)
                        actposNames3.pElements.Add(new pText("VAT subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                    actposNames3.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));
                    pCell actposNames4 = new pCell(itemFrames, 20);
                    actposNames.addCell(actposNames4);
                    actposNames4.pElements.Add(new pText("Bruttó részösszeg", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                    if (bilanguage)
                        actposNames4.pElements.Add(new pText("Gross subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                    actposNames4.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));
                }

                pageHeader.pElements.Add(new pHorizRule(0.5f, 2));
            }

            return pageHeader;
        }

        /// <summary>
        /// Builds the closing block of a page that ends before the item list is finished. It has
        /// the same four columns as makePageHeader between two rules, showing the totals of every
        /// item placed up to the end of that page.
        /// </summary>
        pCell makePageFooter(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal)
        {

            pCell pageFooter = new pCell(10);
            float[] zerro = new float[] { 0, 0, 0, 0 };


            pageFooter.borderwidth = zerro;
            pageFooter.padding = zerro;

            float[] itemPad = new float[] { 2, 0, 2, 0 };

            pCell itemFrames = new pCell(10);
            itemFrames.borderwidth = zerro;
            itemFrames.bordercolor = Color.Blue;
            itemFrames.padding = itemPad;

            {
                pageFooter.pElements.Add(new pHorizRule(0.5f, 2));

                {
                    pStrip actposNames = new pStrip(0);
                    pageFooter.pElements.Add(actposNames);
                    pCell actposNames1 = new pCell(itemFrames, 40);
                    actposNames.addCell(actposNames1);
                    actposNames1.pElements.Add(new pText("Átvitel", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
                    if (bilanguage)
                        actposNames1.pElements.Add(new pText("Amount bring forward", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
                    actposNames1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? " / " + itemCount + " items" : ""), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));
                    pCell actposNames2 = new pCell(itemFrames, 20);
                    actposNames.addCell(actposNames2);
                    actposNames2.pElements.Add(new pText("Nettó részösszeg", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                    if (bilanguage)
                        actposNames2.pElements.Add(new pText("Net subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                    actposNames2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));
                    pCell actposNames3 = new pCell(itemFrames, 20);
                    actposNames.addCell(actposNames3);
                    actposNames3.pElements.Add(new pText("ÁFA tartalom", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                    if (bilanguage)
                        actposNames3.pElements.Add(new pText("VAT subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                    actposNames3.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));
                    pCell actposNames4 = new pCell(itemFrames, 20);
                    actposNames.addCell(actposNames4);
                    actposNames4.pElements.Add(new pText("Bruttó részösszeg", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                    if (bilanguage)
                        actposNames4.pElements.Add(new pText("Gross subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                    actposNames4.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));
                }

                pageFooter.pElements.Add(new pHorizRule(0.5f, 2));
            }

            return pageFooter;
        }

        /// <summary>
        /// Builds the small header for every page after the first. Each call adds its page caption
        /// to pageNumTexts, so it must run once per continuation page and only after OnBeginPrint
        /// has created the list; the page count used in the numbering relies on this.
        /// </summary>
        pCell makeSecondaryHeader()
        {
            pCell secondaryheader = new pCell(10);
            float[] zerro = new float[] { 0, 0, 0, 0 };

            secondaryheader.borderwidth = zerro;
            secondaryheader.padding = zerro;

            pStrip title = new pStrip(0);

            pCell titleleft = new pCell(1);
            titleleft.borderwidth = zerro;
            titleleft.padding = zerro;
            title.addCell(titleleft);
            pCell titlecenter = new pCell(1);
            titlecenter.borderwidth = zerro;
            titlecenter.padding = zerro;
            title.addCell(titlecenter);
            pCell titleright = new pCell(1);
            titleright.borderwidth = zerro;
            titleright.padding = zerro;
            title.addCell(titleright);

            titleleft.pElements.Add(new pSpacer(2));
            // Continuation pages show the offer number on the left, a smaller title in the centre
            // and the page caption on the right, in three equal cells.
            pText invoiceNumText = new pText("Sorszám" + (bilanguage ? " / Document no." : "") + ": " + offerDR["offernum"].ToString(), new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near);
            titleleft.pElements.Add(invoiceNumText);

            titlecenter.pElements.Add(new pText(iTitle, new Font("Arial", 10, FontStyle.Bold), StringAlignment.Center));

            titleright.pElements.Add(new pSpacer(2));
            pText pageText = new pText("Oldal" + (bilanguage ? " / Page" : "") + ": x / x", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far);
            titleright.pElements.Add(pageText);
            // Registering the caption lets the numbering pass after pagination give this page its
            // "i / n" text.
            pageNumTexts.Add(pageText);

            secondaryheader.pElements.Add(title);
            secondaryheader.pElements.Add(new pHorizRule(0.5f, 2));

            return secondaryheader;
        }

        /// <summary>
        /// Builds a shaded band with the group name, between spacers and under a thin rule, placed
        /// before the first item of each non-empty group.
        /// </summary>
        pCell makeGroupHeader(string group)
        {
            pCell groupheader = new pCell(10);
            float[] zerro = new float[] { 0, 0, 0, 0 };
            float[] itemborderpadding = new float[] { 2, 0, 2, 0 };

            groupheader.borderwidth = zerro;
            groupheader.padding = zerro;

            pCell itemFrames = new pCell(10);
            itemFrames.borderwidth = zerro;
            itemFrames.bordercolor = Color.Blue;
            itemFrames.padding = itemborderpadding;

            groupheader.pElements.Add(new pSpacer(3));
            groupheader.pElements.Add(new pHorizRule(0.5f, 0.5f));
            pCell actposName = new pCell(itemFrames, 100);
            actposName.pElements.Add(new pText(group, new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
            // The opaque light-grey shade (230, 230, 230) marks group bands; makeGroupSummary uses
            // the same colour.
            actposName.bgcolor = Color.FromArgb(255, 230, 230, 230);
            groupheader.pElements.Add(actposName);
            groupheader.pElements.Add(new pSpacer(3));

            return groupheader;
        }

        /// <summary>
        /// Builds the shaded band that closes a group, showing its item count and net, VAT and
        /// gross subtotals in 6 pt text. OnPrintPage calls it first with zeros just to measure it,
        /// then again with the real group totals.
        /// </summary>
        pCell makeGroupSummary(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal)
        {
            pCell groupsummary = new pCell(10);
            float[] zerro = new float[] { 0, 0, 0, 0 };
            float[] itemborderpadding = new float[] { 2, 0, 2, 0 };

            groupsummary.borderwidth = zerro;
            groupsummary.padding = zerro;

            pCell itemFrames = new pCell(10);
            itemFrames.borderwidth = zerro;
            itemFrames.bordercolor = Color.Blue;
            itemFrames.padding = itemborderpadding;

            {
                pStrip actposNames = new pStrip(0);
                groupsummary.pElements.Add(actposNames);
                pCell actposNames1 = new pCell(itemFrames, 40);
                actposNames.addCell(actposNames1);
                actposNames1.pElements.Add(new pText("Csoport részösszegek", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
                if (bilanguage)
                    actposNames1.pElements.Add(new pText("Group summary", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
                actposNames1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? " / " + itemCount + " items" : ""), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Near));
                actposNames1.bgcolor = Color.FromArgb(255, 230, 230, 230);
                pCell actposNames2 = new pCell(itemFrames, 20);
                actposNames.addCell(actposNames2);
                actposNames2.pElements.Add(new pText("Nettó részösszeg", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                if (bilanguage)
                    actposNames2.pElements.Add(new pText("Net subtotal", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                actposNames2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Far));
                actposNames2.bgcolor = Color.FromArgb(255, 230, 230, 230);
                pCell actposNames3 = new pCell(itemFrames, 20);
                actposNames.addCell(actposNames3);
                actposNames3.pElements.Add(new pText("ÁFA tartalom", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                if (bilanguage)
                    actposNames3.pElements.Add(new pText("VAT subtotal", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                actposNames3.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Far));
                actposNames3.bgcolor = Color.FromArgb(255, 230, 230, 230);
                pCell actposNames4 = new pCell(itemFrames, 20);
                actposNames.addCell(actposNames4);
                actposNames4.pElements.Add(new pText("Bruttó részösszeg", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                if (bilanguage)
                    actposNames4.pElements.Add(new pText("Gross subtotal", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                actposNames4.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Far));
                actposNames4.bgcolor = Color.FromArgb(255, 230, 230, 230);
            }
            groupsummary.pElements.Add(new pHorizRule(0.5f, 0.5f));
            groupsummary.pElements.Add(new pSpacer(3));

            return groupsummary;
        }

        /// <summary>
        /// Set to false while the first page is being assembled; OnPrintPage runs the pagination
        /// pass only while it is true.
        /// </summary>
        bool firstpage = true;

        /// <summary>
        /// Uses e.MarginBounds as the drawing area and e.Graphics for both measuring and drawing.
        /// All measuring during pagination uses the Graphics of the first call.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            Graphics g = e.Graphics;
            RectangleF rectangle = (RectangleF)e.MarginBounds;

            // Pagination runs once, on the first call, because element heights need the printing
            // Graphics, which OnBeginPrint does not have. Each loop pass fills one page, an
            // ArrayList of elements drawn top to bottom, and adds it to pages.
            if (firstpage)
            {
                pages = new ArrayList();

                bool done = false;

                // Running totals over all items placed so far; they feed the carried-over footer
                // and the next page's header.
                int itemCount = 0;
                double itemSubvalue = 0;
                double itemSubtax = 0;
                double itemSubtotal = 0;

                // currentGroup is the group of the last placed item; the group_ totals restart
                // whenever a group header is placed.
                string currentGroup = "";
                int group_itemCount = 0;
                double group_itemSubvalue = 0;
                double group_itemSubtax = 0;
                double group_itemSubtotal = 0;

                // secondHeader holds the carried-over header made at the end of one page for the
                // start of the next; lastFooter holds the most recently built carried-over footer.
                pCell secondHeader = null;
                pCell lastFooter = null;

                int charactersOnPage = 0;
                int linesPerPage = 0;

                do
                {
                    // A pass sets done back to false whenever something is left for another page:
                    // unplaced items, a summary that did not fit, or remaining footer text.
                    done = true;

                    ArrayList page = new ArrayList();
                    // pageHasItem stays false until an item lands on this page; with the fit test
                    // below, this makes every continuation page take at least one item even when
                    // that item is taller than the page.
                    bool pageHasItem = false;
                    float e_MarginHeight_ = e.MarginBounds.Height;
                    float softwareFooter_getHeight = softwareFooter.getHeight(g, rectangle);
                    // Space left for content, starting from the margin height minus the software
                    // footer height and one extra unit; every element added below subtracts its
                    // measured height.
                    float spare_space = e_MarginHeight_ - softwareFooter_getHeight - 1;

                    // page header

                    if (firstpage)
                    {
                        // The first page opens with the large primeHeader. firstpage turns false
                        // here, so every later pass and every later OnPrintPage call takes the
                        // continuation path.
                        page.Add(primeHeader);
                        spare_space -= primeHeader.getHeight(g, rectangle);
                        firstpage = false;
                    }
                    else
                    {
                        // Continuation pages get a fresh small header, which also registers a new
                        // page caption, then the carried-over header if the previous page left
                        // one. secondHeader is then cleared so it is used only once.
                        pCell notfirstHeader = makeSecondaryHeader();
                        page.Add(notfirstHeader);
                        spare_space -= notfirstHeader.getHeight(g, rectangle);
                        if (secondHeader != null)
                        {
                            page.Add(secondHeader);
                            spare_space -= secondHeader.getHeight(g, rectangle);
                            secondHeader = null;
                        }
                    }

                    // item list header
                    if (!items_done)
                    {
                        // The column header is added only while items remain; once items_done is
                        // set, later pages leave it out.
                        page.Add(itemHeader);
                        spare_space -= itemHeader.getHeight(g, rectangle);
                    }

                    // items!
                    while (true)
                    {
                        // Reached when the last row has been placed, or at once if the offer has
                        // no items; items_done then stops further column headers and carried-over
                        // footers.
                        if (itemsDT.Rows.Count < 1)
                        {
                            items_done = true;
                            break; // jump to last section, if all items are done
                        }

                        // The next item is always at index 0 of both itemsDT and itemLines,
                        // because placed items are removed from the front.
                        DataRow productDR = itemsDT.Rows[0];
                        pCell productCell = (pCell)itemLines[0];
                        pCell productGroupTop = null;
                        // A group header is prepared when the item starts a non-empty group
                        // different from the last placed item's group; rows with an empty group
                        // never get one. For groups A, A, B, headers appear before the first A and
                        // before B.
                        if (currentGroup != productDR["productgroup"].ToString() && productDR["productgroup"].ToString() != "")
                        {
                            productGroupTop = makeGroupHeader(productDR["productgroup"].ToString());

                        }
                        pCell productGroupBottom = null;
                        // A group summary follows this item when it is the last of its non-empty
                        // group, either because the next row's group differs or because it is the
                        // last row. The zero-valued summary here is only for measuring; the real
                        // one is built after the item is placed.
                        if (itemsDT.Rows.Count > 1)
                        {
                            DataRow nextDR = itemsDT.Rows[1];
                            if (productDR["productgroup"].ToString() != nextDR["productgroup"].ToString() && productDR["productgroup"].ToString() != "")
                                productGroupBottom = makeGroupSummary(0, 0, 0, 0);
                        }
                        else
                            if (productDR["productgroup"].ToString() != "")
                            productGroupBottom = makeGroupSummary(0, 0, 0, 0);

                        // The carried-over footer is rebuilt for each candidate item with the
                        // totals so far, so when the item does not fit, lastFooter already holds
                        // the totals of everything placed before it.
                        lastFooter = makePageFooter(itemCount, itemSubvalue, itemSubtax, itemSubtotal);

                        // The item is placed only if the page footer, the item and any group
                        // header and summary all fit, with space strictly greater than zero left
                        // over. Otherwise the whole item, including its group header, moves to the
                        // next page. An item that does not fit even on an empty continuation page
                        // is placed there anyway.
                        if (spare_space - lastFooter.getHeight(g, rectangle) - productCell.getHeight(g, rectangle) - (productGroupTop == null ? 0 : productGroupTop.getHeight(g, rectangle)) - (productGroupBottom == null ? 0 : productGroupBottom.getHeight(g, rectangle)) > 0 || (pages.Count > 0 && !pageHasItem)) // item fits on page
                        {
                            // Placing a group header starts a new group, so the group totals
                            // restart from zero.
                            if (productGroupTop != null)
                            {
                                page.Add(productGroupTop);
                                spare_space -= productGroupTop.getHeight(g, rectangle);
                                group_itemCount = 0;
                                group_itemSubvalue = 0;
                                group_itemSubtax = 0;
                                group_itemSubtotal = 0;
                            }

                            page.Add(productCell);
                            pageHasItem = true;
                            spare_space -= productCell.getHeight(g, rectangle);

                            currentGroup = productDR["productgroup"].ToString();

                            // Values are parsed again from the row and added to both the running
                            // and the group totals; items with productsubtotal 100 and 250 give
                            // itemSubtotal 350 for the carried-over footer.
                            itemCount++;
                            itemSubvalue = itemSubvalue + Double.Parse(productDR["productvalue"].ToString());
                            itemSubtax = itemSubtax + Double.Parse(productDR["producttaxvalue"].ToString());
                            itemSubtotal = itemSubtotal + Double.Parse(productDR["productsubtotal"].ToString());
                            group_itemCount++;
                            group_itemSubvalue = group_itemSubvalue + Double.Parse(productDR["productvalue"].ToString());
                            group_itemSubtax = group_itemSubtax + Double.Parse(productDR["producttaxvalue"].ToString());
                            group_itemSubtotal = group_itemSubtotal + Double.Parse(productDR["productsubtotal"].ToString());

                            if (productGroupBottom != null)
                            {
                                // The summary is rebuilt now that the group totals include this
                                // item, replacing the zero placeholder whose height was used in
                                // the fit check.
                                productGroupBottom = makeGroupSummary(group_itemCount, group_itemSubvalue, group_itemSubtax, group_itemSubtotal);

                                page.Add(productGroupBottom);
                                spare_space -= productGroupBottom.getHeight(g,rectangle);
                            }

                            // Removing the placed row and its cell together keeps itemsDT and
                            // itemLines paired for the next iteration.
                            itemLines.RemoveAt(0);
                            itemsDT.Rows.RemoveAt(0);
                        }
                        else // no space - new page
                        {
                            // The item stays at index 0 and is tried first on the next page.
                            break;
                        }
                    }

                    // page footer

                    if (!items_done)
                    {
                        // A page that stops with items left ends with the carried-over footer, and
                        // the matching header for the next page is made from the same totals, so
                        // both pages show the same figures.
                        page.Add(lastFooter);
                        spare_space -= lastFooter.getHeight(g, rectangle);

                        secondHeader = makePageHeader(itemCount, itemSubvalue, itemSubtax, itemSubtotal);

                        // next page instance
                        done = false;
                    }

                    // summary footer
                    if (items_done && !summary_done) // all items are printed
                    {
                        // The summary goes on this page only if strictly more space remains than
                        // its height; it is never split across pages.
                        if (spare_space > summaryFooter.getHeight(g, rectangle)) // enough space for final document footer
                        {
                            page.Add(summaryFooter);
                            spare_space -= summaryFooter.getHeight(g, rectangle);
                            summary_done = true;
                        }
                        else // new page is needed
                        {
                            // Otherwise this page closes with a carried-over footer, and the
                            // summary moves to the next page, which gets the carried-over header
                            // but no column header.
                            lastFooter = makePageFooter(itemCount, itemSubvalue, itemSubtax, itemSubtotal);
                            secondHeader = makePageHeader(itemCount, itemSubvalue, itemSubtax, itemSubtotal);
                            page.Add(lastFooter);
                            spare_space -= lastFooter.getHeight(g,rectangle);
                            done = false;
                        }
                    }

                    // footinfoText

                    if (summary_done)
                    {
                        // Once the summary is placed, footinfoText fills the remaining space; this
                        // pass and any later ones print the next part of it.
                        StringFormat format = new StringFormat(StringFormat.GenericDefault);
                        format.Trimming = StringTrimming.Word;
                        format.Alignment = StringAlignment.Near;
                        format.FormatFlags |= StringFormatFlags.LineLimit;

                        // Measuring within the page width and the spare height, with LineLimit and
                        // word trimming, makes MeasureString report in charactersOnPage how many
                        // characters fit as whole lines.
                        SizeF layoutSize = new SizeF(rectangle.Width, spare_space);

                        g.MeasureString(footinfoText, new Font("Arial", 8, FontStyle.Regular), layoutSize, format, out charactersOnPage, out linesPerPage);

                        // The part that fits is printed and removed from footinfoText, and
                        // anything left forces another page: 500 characters of which 320 fit leave
                        // 180 for the next page. An empty text gives zero characters and adds no
                        // page.
                        pText textpage = new pText(footinfoText.Substring(0, charactersOnPage), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near);
                        page.Add(textpage);
                        spare_space -= textpage.getHeight(g, rectangle);

                        footinfoText = footinfoText.Substring(charactersOnPage);
                        if (footinfoText.Length > 0)
                            done = false;
                    }

                    // A spacer as tall as the leftover space pushes the software footer to the
                    // bottom of the page.
                    page.Add(new pSpacer(spare_space));
                    page.Add(softwareFooter);

                    // After the loop, each entry of pageNumTexts gets its position and the total,
                    // such as "Oldal: 2 / 3"; there is one entry per page. These pText objects are
                    // the ones already placed in the pages, so the new text is what gets drawn.
                    pages.Add(page);

                } while (!done);

                // add page "x" per "y" strings

                for (int i = 0; i < pageNumTexts.Count; i++)
                {
                    ((pText)pageNumTexts[i]).text = "Oldal" + (bilanguage ? " / Page" : "") + ": " + ((int)i + 1) + " / " + pageNumTexts.Count;
                }
            }

            // Each call draws the first page still left in pages.
            ArrayList elements = (ArrayList)pages[0];


            // When printing to a device, the Graphics origin sits at the corner of the printable
            // area, so the margin rectangle is shifted back by HardMarginX and HardMarginY to
            // match its place in the preview.
            if (!PrintController.IsPreview)
            {
                rectangle.Offset((int)Math.Round((double)-e.PageSettings.HardMarginX), (int)Math.Round((double)-e.PageSettings.HardMarginY));
            }

            // Demo mode draws a watermark image over the margin area before the content, so the
            // content is drawn on top of it.
            if (Settings.DemoMode)
            {
                RectangleF fullBackground = (RectangleF)e.MarginBounds;
                fullBackground.Offset((int)Math.Round((double)-e.PageSettings.HardMarginX), (int)Math.Round((double)-e.PageSettings.HardMarginY));
                pImageFrame watermarkDemo = new pImageFrame(Properties.Resources.watermark4, fullBackground.Width, fullBackground.Height, pImageFrame.alignE.center, pImageFrame.alignE.center, true, false, true);
                watermarkDemo.draw(g, fullBackground);
            }

            // Elements are drawn top to bottom, and each one moves the rectangle's top down by its
            // height.
            foreach (pElement item in elements)
            {
                float height = item.getHeight(g, rectangle);
                // An element is drawn only if it fits completely in the remaining height; one that
                // does not is skipped, and the loop still tries the elements after it.
                if (rectangle.Top + height <= rectangle.Bottom)
                {
                    item.draw(e.Graphics, rectangle);

                    rectangle.Y = rectangle.Y + height;
                    rectangle.Height = rectangle.Height - height;
                }
            }

            // set, if next page is needed

            pages.RemoveAt(0);

            // HasMorePages makes the print system call OnPrintPage again for the next stored page;
            // it stays false after the last page.
            if (pages.Count > 0)
            {
                e.HasMorePages = true;
            }
        }
    }
}

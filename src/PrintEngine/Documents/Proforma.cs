/*
 * Lays out a pro forma invoice, in Hungarian or in Hungarian and English, from one header row and
 * its item rows, then splits it into pages. The constructor prepares the data: it drops deleted
 * items, sorts them by product group, sums VAT per tax name, picks label texts and decides which
 * party rows appear. defineElements then builds the reusable blocks and one cell per item. compose
 * fills pages in order, consuming each item row together with its cell, and adds carried
 * subtotals, group headers and summaries, the totals block and the footer text. It writes page
 * numbers last, once the page count is known.
 */
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Newtonsoft;
using Szamlazo.Properties;
using static Szamlazo.Settings;

namespace Szamlazo.PrintEngine.Documents
{
    /// <summary>
    /// compose empties itemsDT and itemLines and clears firstpage as it works. A second compose
    /// call on the same instance therefore starts with no items and no primary header, and it
    /// appends further page-number texts to pageNumTexts.
    /// </summary>
    public class proforma : pDocument
    {
        /// <summary>
        /// Working copy of the item rows, with deleted rows dropped, sorted by productgroup and
        /// then entryid. compose removes row 0 each time it places an item, so row 0 always pairs
        /// with itemLines[0], and the two collections must shrink together.
        /// </summary>
        DataTable itemsDT;
        /// <summary>
        /// Header row returned by Util.CopyDataRow. The constructor edits this row (demo or sample
        /// numbering, comment and footinfo prefixes, the document-level nav_print note) before any
        /// printed text is built from it.
        /// </summary>
        DataRow proformaDR;
        businessSettings business;

        /// <summary>
        /// Parallel lists that share one index. Entry i holds one distinct producttaxname, the rate
        /// of the first item with that name, the summed tax and the summed net base. Entries appear
        /// in the order of first occurrence in the sorted items. Example: two items named "27%"
        /// with values 100 and 200 and tax 27 and 54 give a single entry with base 300 and tax 81.
        /// </summary>
        List<String> taxTypes;
        List<Double> taxPercentages;
        List<Double> taxSums;
        List<Double> taxBases;
        /// <summary>
        /// Sum of every item's productsubtotal. The HUF rounding line prints totalprice minus this
        /// sum.
        /// </summary>
        Double proformaSum;

        /// <summary>
        /// Exchange rate from the currencyValue column. For non-HUF documents it multiplies each
        /// rate's VAT sum to show a HUF figure under it.
        /// </summary>
        double currencyValue;
        /// <summary>
        /// True when currencyType is "1". Item VAT columns then print "0 %", and the totals show
        /// one VAT-free line instead of the per-rate table.
        /// </summary>
        bool foreignNoVAT;
        bool inHUF;
        bool bilanguage;
        /// <summary>
        /// Info-copy mode. It replaces the document number and the watermark with sample marks,
        /// overriding demo mode.
        /// </summary>
        bool infocopy;
        /// <summary>
        /// Visibility flags for the optional party rows. S marks the seller, whose data sits in the
        /// b-prefixed columns; B marks the buyer, whose data sits in the partner columns.
        /// defineElements builds a row only when its flag is true.
        /// </summary>
        bool printSPhone;
        bool printSFax;
        bool printSEmail;
        bool printSPermnum;
        bool printSTaxnum2;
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

        /// <summary>
        /// Progress flags kept across compose's page passes. items_done turns true once itemsDT is
        /// empty, and summary_done once summaryFooter has been placed.
        /// </summary>
        bool items_done;
        bool summary_done;

        /// <summary>
        /// itemLines holds one pre-built cell per item row, in itemsDT order. pageNumTexts collects
        /// the page-number text of every page in page order, first page first.
        /// </summary>
        ArrayList itemLines;
        ArrayList pageNumTexts;

        /// <summary>
        /// Blocks built once by defineElements. primeHeader goes on page one only, itemHeader on
        /// each page begun while items remain, summaryFooter once after the last item, and
        /// softwareFooter at the bottom of every page.
        /// </summary>
        pCell primeHeader;
        pCell itemHeader;
        pCell summaryFooter;
        pCell softwareFooter;

        /// <summary>
        /// Convenience overload that passes row 0 of the "proformas" table on, so that table must
        /// hold at least one row.
        /// </summary>
        public proforma(DataSet proformaDataSet, DataSet itemsDataSet, businessSettings business, proformaPrintSettings proforma, bool infocopy = false) :
            this(proformaDataSet.Tables["proformas"].Rows[0], itemsDataSet, business, proforma, infocopy) { }

        /// <summary>
        /// Label texts chosen once in the constructor, either Hungarian only or Hungarian/English,
        /// and read later by defineElements and compose.
        /// </summary>
        string iTitle = "";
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
        string iAtSight = "";
        string iSellerAddress = "";
        string iBuyerAddress = "";
        string iPayMethod = "";
        /// <summary>
        /// Footer information still waiting to be printed. After the summary, compose cuts off the
        /// part that fits on each page and keeps the remainder here.
        /// </summary>
        string footinfoText = "";

        /// <summary>
        /// Only the first page gets primeHeader. compose clears this flag after building that page,
        /// and later pages get makeSecondaryHeader instead.
        /// </summary>
        bool firstpage = true;

        /// <summary>
        /// Prepares every value the layout needs, then calls defineElements last. The order
        /// matters: defineElements reads the edited header row, the sorted items, the tax lists,
        /// the labels and the visibility flags set up here.
        /// </summary>
        public proforma(DataRow proformaDataRow, DataSet itemsDataSet, businessSettings business, proformaPrintSettings proforma, bool infocopy = false)
        {
            proformaDR = Util.CopyDataRow(proformaDataRow);

            this.infocopy = infocopy;

            // The currency flags depend only on currencyType and currency, so the demo and sample
            // edits below do not affect them.
            foreignNoVAT = proformaDR["currencyType"].ToString() == "1";
            currencyValue = Convert.ToDouble(proformaDR["currencyValue"]);
            inHUF = proformaDR["currency"].ToString() == "HUF";

            bilanguage = proformaDR["bilanguage"].ToString() == "1";

            // Demo mode replaces the first four characters of the document number; for example
            // "ABCD0123" becomes "DEMÓ0123", and a number of four characters or fewer becomes just
            // "DEMÓ". It also prefixes a sample notice to the comment and footinfo texts and sets
            // a watermark.
            if (Settings.DemoMode)
            {
                if (proformaDR["proformanum"].ToString().Length > 4)
                    proformaDR["proformanum"] = "DEMÓ" + proformaDR["proformanum"].ToString().Substring(4);
                else
                    proformaDR["proformanum"] = "DEMÓ";
                proformaDR["comment"] = "Ez egy minta díjbekérő.\n" + proformaDR["comment"].ToString();
                proformaDR["footinfo"] = "Ez egy minta díjbekérő.\n" + proformaDR["footinfo"].ToString();
                this.watermark = Resources.watermark2;
            }
            // Runs after the demo block, so for an info copy its watermark and plain sample number
            // replace whatever demo mode set. The bilingual sample number spans two lines.
            if (this.infocopy)
            {
                if (bilanguage)
                {
                    this.watermark = Resources.watermark5_eng;
                    proformaDR["proformanum"] = "Minta\nSample";
                }
                else
                {
                    this.watermark = Resources.watermark5_hun;
                    proformaDR["proformanum"] = "Minta";
                }
            }

            // excess items cleanup
            DataTable items = itemsDataSet.Copy().Tables["proformaitems"];
            // The item DataSet is copied first, so removing rows here leaves the caller's DataSet
            // as it was. The loop walks backwards to keep indexes valid: removing index i only
            // shifts rows above i, and those were already checked.
            for (int i = items.Rows.Count - 1; i >= 0; i--)
                if (items.Rows[i].RowState == DataRowState.Deleted)
                    items.Rows.RemoveAt(i);

            // Sorting by productgroup keeps each group's items next to each other. compose depends
            // on this: it opens a group header when the group changes and closes a group summary
            // when the next row's group differs. ToTable turns the sorted view into a new table,
            // so the nav_print edits below go into itemsDT only.
            DataView dv = items.DefaultView;
            dv.Sort = "productgroup ASC, entryid ASC";
            this.itemsDT = dv.ToTable();

            this.business = business;
            this.documentSettings = proforma;

            // The tax lists are built fresh for this instance, and proformaSum starts at zero
            // before the item loop adds to it.
            taxTypes = new List<String>();
            taxPercentages = new List<Double>();
            taxSums = new List<Double>();
            taxBases = new List<Double>();
            proformaSum = 0;

            // Records whether any item is flagged as an intermediated service. In item style 4 the
            // constructor then adds a single document-level note instead of prefixing each item.
            bool hasKozvVolt = false;
            foreach (DataRow r in itemsDT.Rows)
            {
                proformaSum += Double.Parse(r["productsubtotal"].ToString());
                // The grouping key is the tax name string, not the rate. Two names with the same
                // rate make two entries, and the rate kept is taken from the first item of each
                // name. Double.Parse uses the current culture, so the stored numbers must use its
                // decimal separator.
                if (taxTypes.Contains(r["producttaxname"].ToString()))
                {
                    int index = taxTypes.IndexOf(r["producttaxname"].ToString());
                    taxSums[index] += Double.Parse(r["producttaxvalue"].ToString());
                    taxBases[index] += Double.Parse(r["productvalue"].ToString());
                }
                else
                {
                    taxTypes.Add(r["producttaxname"].ToString());
                    taxPercentages.Add(Double.Parse(r["producttax"].ToString()));
                    taxSums.Add(Double.Parse(r["producttaxvalue"].ToString()));
                    taxBases.Add(Double.Parse(r["productvalue"].ToString()));
                }

                // For every item style except 4, the item's own nav_print gets a prefix line.
                // Style 4 only sets hasKozvVolt here.
                if (r["product_kozv_szolg"].ToString() == "1")
                {
                    hasKozvVolt = true;
                    if (((proformaPrintSettings)documentSettings).ItemStyle != 4)
                        r["nav_print"] = "Közvetített szolgáltatás\n" + r["nav_print"].ToString();
                }

                // Advance-payment items get their prefix line in every item style.
                if (r["product_eloleg_tipus"].ToString() == "1")
                    r["nav_print"] = "Előleg\n" + r["nav_print"].ToString();
            }

            // Style 4 only: one note is prefixed to the header row's nav_print when at least one
            // item was flagged.
            if ((hasKozvVolt) && (((proformaPrintSettings)documentSettings).ItemStyle == 4))
                proformaDR["nav_print"] = "A díjbekérő közvetített szolgáltatást tartalmaz.\n" + proformaDR["nav_print"].ToString();

            // The b-prefixed locals hold the seller's address and the s-prefixed locals the
            // buyer's, which comes from the partner columns. The street parts are trimmed of
            // commas and spaces, so a stored trailing ", " does not add a second separator.
            string bCountry = proformaDR["bcountry"].ToString();
            string bArea = proformaDR["barea"].ToString();
            string bCity = proformaDR["bcity"].ToString();
            string bAddress = proformaDR["baddress"].ToString().Trim(", ".ToCharArray());
            string sCountry = proformaDR["partnercountry"].ToString();
            string sArea = proformaDR["partnerarea"].ToString();
            string sCity = proformaDR["partnercity"].ToString();
            string sAddress = proformaDR["partneraddress"].ToString().Trim(", ".ToCharArray());
            // Bilingual labels pair the Hungarian text with the English one, and some payment
            // methods use two lines.
            if (bilanguage)
            {
                iTitle = "Díjbekérő / Pro Forma Invoice";
                iPageText = "Oldal / Page: x / x";
                iSellerText = "Eladó / Seller";
                iBuyerText = "Vevő / Customer";
                iNameText = "Név / Name:";
                iAddressText = "Cím / Address:";
                // One hard-coded seller tax number gets a tax-number label with a third term
                // appended. Every other seller uses the two-language label.
                if (proformaDR["btaxnum"].ToString().Trim() == "11834018-2-06")
                    iTaxnumText = "Adószám / Tax number / NIF:";
                else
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
                iAtSight = "Átvételkor\nAt sight";
                // Payment method codes "0" to "6" map to fixed texts. Any other code leaves
                // iPayMethod empty, so the payment cell shows only its heading.
                switch (proformaDR["paymethod"].ToString())
                {
                    case "0": iPayMethod = "Átutalás / Transfer"; break;
                    case "1": iPayMethod = "Készpénz / Cash"; break;
                    case "2": iPayMethod = "Postai utánvét / Cash on delivery"; break;
                    case "3": iPayMethod = "Készpénzátutalási megbízás\nPostal payment order"; break;
                    case "4": iPayMethod = "Bankkártya\nBank card"; break;
                    case "5": iPayMethod = "SZÉP kártya\nSZÉP card"; break;
                    case "6": iPayMethod = "Akkreditív\nL/C"; break;
                }
                // When a country's translation differs from the stored name, both forms are shown
                // joined by " / ". Names with no entry, or with an identical translation, stay
                // single.
                if (Constants.countriesTranslation.ContainsKey(bCountry) && Constants.countriesTranslation[bCountry] != bCountry)
                    bCountry = bCountry + " / " + Constants.countriesTranslation[bCountry];
                if (Constants.countriesTranslation.ContainsKey(sCountry) && Constants.countriesTranslation[sCountry] != sCountry)
                    sCountry = sCountry + " / " + Constants.countriesTranslation[sCountry];
                // The country goes on its own line, followed by area, city and street. The outer
                // Trim removes leading and trailing commas and spaces; for example, with empty
                // area, city and street the text "X\n , " becomes "X\n".
                iSellerAddress = (bCountry + "\n" + bArea + " " + bCity + ", " + bAddress).Trim(new char[] { ',', ' ' });
                iBuyerAddress = (sCountry + "\n" + sArea + " " + sCity + ", " + sAddress).Trim(new char[] { ',', ' ' });
            }
            else
            {
                iTitle = "Díjbekérő";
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
                iAtSight = "Átvételkor";
                switch (proformaDR["paymethod"].ToString())
                {
                    case "0": iPayMethod = "Átutalás"; break;
                    case "1": iPayMethod = "Készpénz"; break;
                    case "2": iPayMethod = "Postai utánvét"; break;
                    case "3": iPayMethod = "Készpénzátutalási megbízás"; break;
                    case "4": iPayMethod = "Bankkártya"; break;
                    case "5": iPayMethod = "SZÉP kártya"; break;
                    case "6": iPayMethod = "Akkreditív"; break;
                }
                // In Hungarian-only mode, both addresses show the country line as soon as either
                // party's country is not "Magyarország". The country is dropped from both only
                // when both match.
                if (bCountry != "Magyarország" || sCountry != "Magyarország")
                {
                    iSellerAddress = (bCountry + "\n" + bArea + " " + bCity + ", " + bAddress).Trim(new char[] { ',', ' ' });
                    iBuyerAddress = (sCountry + "\n" + sArea + " " + sCity + ", " + sAddress).Trim(new char[] { ',', ' ' });
                }
                else
                {
                    iSellerAddress = (bArea + " " + bCity + ", " + bAddress).Trim(new char[] { ',', ' ' });
                    iBuyerAddress = (sArea + " " + sCity + ", " + sAddress).Trim(new char[] { ',', ' ' });
                }
            }
            // footinfoText is taken after the demo prefix was added, so a demo document's footer
            // text starts with the sample notice.
            footinfoText = proformaDR["footinfo"].ToString();

            // Tax numbers and bank account numbers count as present only if something other than
            // spaces and hyphens remains, so a placeholder such as "--" hides the row. The other
            // fields only need to be non-empty.
            printBTaxnum = proformaDR["partnertaxnum"].ToString().Trim(" -".ToCharArray()) != "";
            printSTaxnum = proformaDR["btaxnum"].ToString().Trim(" -".ToCharArray()) != "";
            printBEUTaxnum = proformaDR["partnereutaxnum"].ToString() != "";
            printSEUTaxnum = proformaDR["beutaxnum"].ToString() != "";
            printBBan = proformaDR["partnerban"].ToString().Trim(" -".ToCharArray()) != "";
            printSBan = proformaDR["bban"].ToString().Trim(" -".ToCharArray()) != "";
            printBIban = proformaDR["partneriban"].ToString().Trim(" -".ToCharArray()) != "";
            printSIban = proformaDR["biban"].ToString().Trim(" -".ToCharArray()) != "";
            printBBank = proformaDR["partnerbank"].ToString() != "";
            printSBank = proformaDR["bbank"].ToString() != "";
            printBSwift = proformaDR["partnerswift"].ToString() != "";
            printSSwift = proformaDR["bswift"].ToString() != "";
            printSPhone = proformaDR["bphone"].ToString() != "";
            printSFax = proformaDR["bfax"].ToString() != "";
            printSEmail = proformaDR["bemail"].ToString() != "";
            printSPermnum = proformaDR["bpermnum"].ToString() != "";
            printSTaxnum2 = proformaDR["btaxnum2"].ToString() != "";

            // The layout is built once, from the state prepared above.
            defineElements();
        }

        /// <summary>
        /// Builds every block compose later places: primeHeader, itemHeader, one cell per item in
        /// itemLines, summaryFooter and softwareFooter, plus the first entry of pageNumTexts. In
        /// each column-header strip the integers given to the cells add up to 100 (for example
        /// 4+13+18+42+15+8). Item rows repeat the header's values, so their columns line up under
        /// the titles.
        /// </summary>
        void defineElements()
        {
            float[] noborder = new float[] { 0, 0, 0, 0 };
            float[] zeropadding = new float[] { 0, 0, 0, 0 };
            float[] horizpadding = new float[] { 2, 1, 1, 1 };
            float[] horizpadding2 = new float[] { 4, 1, 1, 1 };

            // pageNumTexts starts empty and gets the first page's text below. compose adds one
            // entry for each later page, so entry i belongs to page i+1.
            pageNumTexts = new ArrayList();

            primeHeader = new pCell(10);
            primeHeader.borderwidth = noborder;
            primeHeader.padding = zeropadding;

            // Logo positions 1, 2 and 3 place the logo above the title, aligned left, right or
            // centre. Position 4 is handled below, beside the party blocks. A null logo, or any
            // other position, shows no logo.
            if (((proformaPrintSettings)documentSettings).Logo != null)
            {
                if (((proformaPrintSettings)documentSettings).LogoPosition == 1)
                {
                    primeHeader.pElements.Add(new pImageFrame(documentSettings.Logo, 0, 100, pImageFrame.alignE.center, pImageFrame.alignE.left, true, true, true));
                    primeHeader.pElements.Add(new pSpacer(3));
                }
                if (((proformaPrintSettings)documentSettings).LogoPosition == 2)
                {
                    primeHeader.pElements.Add(new pImageFrame(((proformaPrintSettings)documentSettings).Logo, 0, 100, pImageFrame.alignE.center, pImageFrame.alignE.right, true, true, true));
                    primeHeader.pElements.Add(new pSpacer(3));
                }
                if (((proformaPrintSettings)documentSettings).LogoPosition == 3)
                {
                    primeHeader.pElements.Add(new pImageFrame(((proformaPrintSettings)documentSettings).Logo, 0, 100, pImageFrame.alignE.center, pImageFrame.alignE.center, true, true, true));
                    primeHeader.pElements.Add(new pSpacer(3));
                }
            }

            // The title row has three cells weighted 1, 2 and 1: the centred title sits in the
            // middle and the page-number text at the far right, lowered by a spacer.
            pStrip prstrip = new pStrip(0);
            primeHeader.pElements.Add(prstrip);

            pCell prcell1 = new pCell(1);
            prcell1.borderwidth = noborder;
            prcell1.padding = zeropadding;
            prstrip.addCell(prcell1);

            pCell prcell2 = new pCell(2);
            prcell2.borderwidth = noborder;
            prcell2.padding = zeropadding;
            prstrip.addCell(prcell2);

            pCell prcell3 = new pCell(1);
            prcell3.borderwidth = noborder;
            prcell3.padding = zeropadding;
            prstrip.addCell(prcell3);

            prcell3.pElements.Add(new pSpacer(6));
            pText prt = new pText(iPageText, new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far);
            prcell3.pElements.Add(prt);
            // Registered as the first page's number text. compose's final pass overwrites its "x /
            // x" placeholder with the real page count.
            pageNumTexts.Add(prt);
            prcell2.pElements.Add(new pText(iTitle, new Font("Arial", 14, FontStyle.Bold), StringAlignment.Center));

            // This strip carries the seller and buyer blocks, preceded by a logo cell when
            // LogoPosition is 4 and a logo exists.
            pStrip pstrip = new pStrip(0);
            primeHeader.pElements.Add(pstrip);

            if ((((proformaPrintSettings)documentSettings).Logo != null) && (((proformaPrintSettings)documentSettings).LogoPosition == 4))
            {
                pCell pcell0 = pstrip.addCell(1);
                pcell0.borderpadding[1] = 2;

                pcell0.pElements.Add(new pImageFrame(((proformaPrintSettings)documentSettings).Logo, 0, 110, pImageFrame.alignE.center, pImageFrame.alignE.center, true, false, true));
            }

            // pcell holds three stacked strips: A with the headings and names, B with the
            // addresses, and C with the optional tax, bank and contact rows. The seller cell is
            // added to each strip first and the buyer cell second, so the two blocks sit side by
            // side.
            pCell pcell = pstrip.addCell(4);
            pcell.borderwidth = noborder;
            pcell.padding = zeropadding;

            pStrip pstripA = new pStrip(0);
            pcell.pElements.Add(pstripA);

            pStrip pstripB = new pStrip(0);
            pcell.pElements.Add(pstripB);

            pStrip pstripC = new pStrip(0);
            pcell.pElements.Add(pstripC);

            // Template cells for labels (pcell2) and values (pcell3). They are never placed
            // themselves; they are only passed as the first argument when each row's cells are
            // created.
            pCell pcell2 = new pCell(10);
            pcell2.borderwidth = noborder;
            pcell2.bordercolor = Color.Red;
            pcell2.padding = horizpadding2;

            pCell pcell3 = new pCell(10);
            pcell3.borderwidth = noborder;
            pcell3.bordercolor = Color.Blue;
            pcell3.padding = horizpadding;

            Font texter = new Font("Arial", 8, FontStyle.Regular);
            Font texter2 = new Font("Arial", 8, FontStyle.Regular);
            Font hfont = new Font("Arial", 10, FontStyle.Bold);
            Font hfont2 = new Font("Arial", 8, FontStyle.Bold);

            pSpacer spacer = new pSpacer(8);

            // Strip A's cell zeroes side index 2, strip C's cell zeroes side index 0, and strip
            // B's cell zeroes both. As a result, no border or padding is drawn where the three
            // stacked cells meet, while the outer sides keep theirs.
            pCell pcell0a = pstripA.addCell(10);
            pcell0a.borderpadding[1] = 2;
            pcell0a.borderpadding[2] = 0;
            pcell0a.borderwidth[2] = 0;
            pcell0a.padding[2] = 0;
            pcell0a.pElements.Add(new pText(iSellerText, new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));

            pCell pcell0b = pstripB.addCell(10);
            pcell0b.borderpadding[1] = 2;
            pcell0b.borderpadding[0] = 0;
            pcell0b.borderwidth[0] = 0;
            pcell0b.padding[0] = 0;
            pcell0b.borderpadding[2] = 0;
            pcell0b.borderwidth[2] = 0;
            pcell0b.padding[2] = 0;

            pCell pcell0c = pstripC.addCell(10);
            pcell0c.borderpadding[1] = 2;
            pcell0c.borderpadding[0] = 0;
            pcell0c.borderwidth[0] = 0;
            pcell0c.padding[0] = 0;
            // With a side logo, the bottom detail cell gets minheight 50 and adjustsize. The
            // buyer's bottom cell further down gets the same two settings.
            if ((((proformaPrintSettings)documentSettings).Logo != null) && (((proformaPrintSettings)documentSettings).LogoPosition == 4))
            {
                pcell0c.minheight = 50;
                pcell0c.adjustsize = true;
            }

            pStrip pstrip1a = new pStrip(0);
            pcell0a.pElements.Add(pstrip1a);

            // Bilingual labels are longer, so the label/value split moves from 5/35 to 10/30. Both
            // splits total 40, the same as the 18/22 and 10/30 splits of the detail rows.
            pCell pcell1a1 = new pCell(pcell2, bilanguage ? 10 : 5);
            pstrip1a.addCell(pcell1a1);
            pCell pcell1a2 = new pCell(pcell3, bilanguage ? 30 : 35);
            pstrip1a.addCell(pcell1a2);

            pcell1a1.pElements.Add(new pText(iNameText, texter, StringAlignment.Near));
            pcell1a2.pElements.Add(new pText(proformaDR["bname"].ToString(), hfont, StringAlignment.Near));


            pStrip pstrip1b = new pStrip(0);
            pcell0b.pElements.Add(pstrip1b);

            pCell pcell1b1 = new pCell(pcell2, bilanguage ? 10 : 5);
            pstrip1b.addCell(pcell1b1);
            pCell pcell1b2 = new pCell(pcell3, bilanguage ? 30 : 35);
            pstrip1b.addCell(pcell1b2);

            pcell1b1.pElements.Add(new pText(iAddressText, texter, StringAlignment.Near));
            pcell1b2.pElements.Add(new pText(iSellerAddress, hfont, StringAlignment.Near));

            // The same spacer instance is added here, under the seller address, and again under
            // the buyer address.
            pcell0b.pElements.Add(spacer);

            // Each optional seller row is its own two-cell strip appended to pcell0c in a fixed
            // order: tax number, EU tax number, bank, SWIFT, account number, IBAN, phone, fax,
            // e-mail, permit number and excise number.
            if (printSTaxnum)
            {
                pStrip pstrip1c = new pStrip(0);
                pcell0c.pElements.Add(pstrip1c);

                pCell pcell1c1 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstrip1c.addCell(pcell1c1);
                pCell pcell1c2 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstrip1c.addCell(pcell1c2);

                pcell1c1.pElements.Add(new pText(iTaxnumText, texter, StringAlignment.Near));
                // The printed tax number is trimmed of spaces and hyphens at both ends, in the
                // same way as the test that decided to print it.
                pcell1c2.pElements.Add(new pText(proformaDR["btaxnum"].ToString().Trim(" -".ToCharArray()), hfont2, StringAlignment.Near));
            }

            if (printSEUTaxnum)
            {
                pStrip pstrip1c = new pStrip(0);
                pcell0c.pElements.Add(pstrip1c);

                pCell pcell1c1 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstrip1c.addCell(pcell1c1);
                pCell pcell1c2 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstrip1c.addCell(pcell1c2);

                pcell1c1.pElements.Add(new pText(iEUTaxnumText, texter, StringAlignment.Near));
                pcell1c2.pElements.Add(new pText(proformaDR["beutaxnum"].ToString(), hfont2, StringAlignment.Near));
            }

            if (printSBank)
            {
                pStrip pstrip11c = new pStrip(0);
                pcell0c.pElements.Add(pstrip11c);

                pCell pcell11c1 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstrip11c.addCell(pcell11c1);
                pCell pcell11c2 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstrip11c.addCell(pcell11c2);

                pcell11c1.pElements.Add(new pText(iBankText, texter, StringAlignment.Near));
                pcell11c2.pElements.Add(new pText(proformaDR["bbank"].ToString(), hfont2, StringAlignment.Near));
            }

            if (printSSwift)
            {
                pStrip pstrip4c = new pStrip(0);
                pcell0c.pElements.Add(pstrip4c);

                pCell pcell4c1 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstrip4c.addCell(pcell4c1);
                pCell pcell4c2 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstrip4c.addCell(pcell4c2);

                pcell4c1.pElements.Add(new pText(iSwiftText, texter, StringAlignment.Near));
                pcell4c2.pElements.Add(new pText(proformaDR["bswift"].ToString(), hfont2, StringAlignment.Near));
            }

            if (printSBan)
            {
                pStrip pstrip5c = new pStrip(0);
                pcell0c.pElements.Add(pstrip5c);

                pCell pcell5c1 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstrip5c.addCell(pcell5c1);
                pCell pcell5c2 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstrip5c.addCell(pcell5c2);

                pcell5c1.pElements.Add(new pText(iBanText, texter, StringAlignment.Near));
                // The seller's account number and IBAN (below) are trimmed of spaces and hyphens
                // at both ends before printing.
                pcell5c2.pElements.Add(new pText(proformaDR["bban"].ToString().Trim(" -".ToCharArray()), hfont2, StringAlignment.Near));
            }

            if (printSIban)
            { 
                pStrip pstrip6c = new pStrip(0);
                pcell0c.pElements.Add(pstrip6c);

                pCell pcell6c1 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstrip6c.addCell(pcell6c1);
                pCell pcell6c2 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstrip6c.addCell(pcell6c2);

                pcell6c1.pElements.Add(new pText(iIbanText, texter, StringAlignment.Near));
                pcell6c2.pElements.Add(new pText(proformaDR["biban"].ToString().Trim(" -".ToCharArray()), hfont2, StringAlignment.Near));
            }

            if (printSPhone)
            {
                pStrip pstrip7c = new pStrip(0);
                pcell0c.pElements.Add(pstrip7c);

                pCell pcell7c1 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstrip7c.addCell(pcell7c1);
                pCell pcell7c2 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstrip7c.addCell(pcell7c2);

                pcell7c1.pElements.Add(new pText(iPhoneText, texter, StringAlignment.Near));
                pcell7c2.pElements.Add(new pText(proformaDR["bphone"].ToString(), hfont2, StringAlignment.Near));
            }

            if (printSFax)
            {
                pStrip pstrip8c = new pStrip(0);
                pcell0c.pElements.Add(pstrip8c);

                pCell pcell8c1 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstrip8c.addCell(pcell8c1);
                pCell pcell8c2 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstrip8c.addCell(pcell8c2);

                pcell8c1.pElements.Add(new pText(iFaxText, texter, StringAlignment.Near));
                pcell8c2.pElements.Add(new pText(proformaDR["bfax"].ToString(), hfont2, StringAlignment.Near));
            }

            if (printSEmail)
            {
                pStrip pstrip9c = new pStrip(0);
                pcell0c.pElements.Add(pstrip9c);

                pCell pcell9c1 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstrip9c.addCell(pcell9c1);
                pCell pcell9c2 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstrip9c.addCell(pcell9c2);

                pcell9c1.pElements.Add(new pText(iEmailText, texter, StringAlignment.Near));
                pcell9c2.pElements.Add(new pText(proformaDR["bemail"].ToString(), hfont2, StringAlignment.Near));
            }

            if (printSPermnum)
            {
                pStrip pstripAc = new pStrip(0);
                pcell0c.pElements.Add(pstripAc);

                pCell pcellAc1 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstripAc.addCell(pcellAc1);
                pCell pcellAc2 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstripAc.addCell(pcellAc2);

                pcellAc1.pElements.Add(new pText(iPermnumText, texter, StringAlignment.Near));
                pcellAc2.pElements.Add(new pText(proformaDR["bpermnum"].ToString(), hfont2, StringAlignment.Near));
            }

            if (printSTaxnum2)
            {
                pStrip pstripBc = new pStrip(0);
                pcell0c.pElements.Add(pstripBc);

                pCell pcellBc1 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstripBc.addCell(pcellBc1);
                pCell pcellBc2 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstripBc.addCell(pcellBc2);

                pcellBc1.pElements.Add(new pText(iTaxnum2Text, texter, StringAlignment.Near));
                pcellBc2.pElements.Add(new pText(proformaDR["btaxnum2"].ToString(), hfont2, StringAlignment.Near));
            }

            // The buyer cells share the seller cells' strips and zero the same inner sides, and
            // they also set extra borderpadding and padding on side index 3.
            pCell pcell0d = pstripA.addCell(10);
            pcell0d.borderpadding[3] = 2;
            pcell0d.padding[3] = 4;
            pcell0d.borderpadding[2] = 0;
            pcell0d.borderwidth[2] = 0;
            pcell0d.padding[2] = 0;
            pcell0d.pElements.Add(new pText(iBuyerText, new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));

            pCell pcell0e = pstripB.addCell(10);
            pcell0e.borderpadding[3] = 2;
            pcell0e.padding[3] = 4;
            pcell0e.borderpadding[0] = 0;
            pcell0e.borderwidth[0] = 0;
            pcell0e.padding[0] = 0;
            pcell0e.borderpadding[2] = 0;
            pcell0e.borderwidth[2] = 0;
            pcell0e.padding[2] = 0;

            pCell pcell0f = pstripC.addCell(10);
            pcell0f.borderpadding[3] = 2;
            pcell0f.padding[3] = 4;
            pcell0f.borderpadding[0] = 0;
            pcell0f.borderwidth[0] = 0;
            pcell0f.padding[0] = 0;
            if ((((proformaPrintSettings)documentSettings).Logo != null) && (((proformaPrintSettings)documentSettings).LogoPosition == 4))
            {
                pcell0f.minheight = 50;
                pcell0f.adjustsize = true;
            }

            pStrip pstrip0 = new pStrip(0);
            pcell0d.pElements.Add(pstrip0);

            pCell pcell1 = new pCell(pcell2, bilanguage ? 10 : 5);
            pstrip0.addCell(pcell1);
            pCell pcell2a = new pCell(pcell3, bilanguage ? 30 : 35);
            pstrip0.addCell(pcell2a);

            pcell1.pElements.Add(new pText(iNameText, texter, StringAlignment.Near));
            pcell2a.pElements.Add(new pText(proformaDR["partnername"].ToString(), hfont, StringAlignment.Near));


            pStrip pstrip0a = new pStrip(0);
            pcell0e.pElements.Add(pstrip0a);

            pCell pcell1a = new pCell(pcell2, bilanguage ? 10 : 5);
            pstrip0a.addCell(pcell1a);
            pCell pcell2b = new pCell(pcell3, bilanguage ? 30 : 35);
            pstrip0a.addCell(pcell2b);

            pcell1a.pElements.Add(new pText(iAddressText, texter, StringAlignment.Near));
            pcell2b.pElements.Add(new pText(iBuyerAddress, hfont, StringAlignment.Near));

            pcell0e.pElements.Add(spacer);

            // The buyer side has only tax number, EU tax number, bank, SWIFT, account and IBAN
            // rows; there are no buyer phone, fax, e-mail or permit rows.
            if (printBTaxnum)
            {
                pStrip pstrip3 = new pStrip(0);
                pcell0f.pElements.Add(pstrip3);

                pCell pcell4 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstrip3.addCell(pcell4);
                pCell pcell5 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstrip3.addCell(pcell5);

                pcell4.pElements.Add(new pText(iTaxnumText, texter, StringAlignment.Near));
                pcell5.pElements.Add(new pText(proformaDR["partnertaxnum"].ToString().Trim(" -".ToCharArray()), hfont2, StringAlignment.Near));
            }

            if (printBEUTaxnum)
            {
                pStrip pstrip3 = new pStrip(0);
                pcell0f.pElements.Add(pstrip3);

                pCell pcell4 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstrip3.addCell(pcell4);
                pCell pcell5 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstrip3.addCell(pcell5);

                pcell4.pElements.Add(new pText(iEUTaxnumText, texter, StringAlignment.Near));
                pcell5.pElements.Add(new pText(proformaDR["partnereutaxnum"].ToString(), hfont2, StringAlignment.Near));
            }

            if (printBBank)
            {
                pStrip pstrip12 = new pStrip(0);
                pcell0f.pElements.Add(pstrip12);

                pCell pcell122 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstrip12.addCell(pcell122);
                pCell pcell13 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstrip12.addCell(pcell13);

                pcell122.pElements.Add(new pText(iBankText, texter, StringAlignment.Near));
                pcell13.pElements.Add(new pText(proformaDR["partnerbank"].ToString(), hfont2, StringAlignment.Near));
            }

            if (printBSwift)
            {
                pStrip pstrip19 = new pStrip(0);
                pcell0f.pElements.Add(pstrip19);

                pCell pcell20 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstrip19.addCell(pcell20);
                pCell pcell21 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstrip19.addCell(pcell21);

                pcell20.pElements.Add(new pText(iSwiftText, texter, StringAlignment.Near));
                pcell21.pElements.Add(new pText(proformaDR["partnerswift"].ToString(), hfont2, StringAlignment.Near));
            }

            if (printBBan)
            {
                pStrip pstrip6 = new pStrip(0);
                pcell0f.pElements.Add(pstrip6);

                pCell pcell7 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstrip6.addCell(pcell7);
                pCell pcell8 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstrip6.addCell(pcell8);

                pcell7.pElements.Add(new pText(iBanText, texter, StringAlignment.Near));
                pcell8.pElements.Add(new pText(proformaDR["partnerban"].ToString().Trim(" -".ToCharArray()), hfont2, StringAlignment.Near));
            }

            if (printBIban)
            {
                pStrip pstrip9 = new pStrip(0);
                pcell0f.pElements.Add(pstrip9);

                pCell pcell10 = new pCell(pcell3, bilanguage ? 18 : 10);
                pstrip9.addCell(pcell10);
                pCell pcell11 = new pCell(pcell3, bilanguage ? 22 : 30);
                pstrip9.addCell(pcell11);

                pcell10.pElements.Add(new pText(iIbanText, texter, StringAlignment.Near));
                pcell11.pElements.Add(new pText(proformaDR["partneriban"].ToString(), hfont2, StringAlignment.Near));
            }

            // The comment row spans the full width. It is added even when the comment is empty, in
            // which case it shows just the label.
            pStrip pstrip_ = new pStrip(0);
            primeHeader.pElements.Add(pstrip_);

            pCell pcell1_ = pstrip_.addCell(10);
            float[] comborder = new float[] { 6, 4, 6, 4 };
            pcell1_.padding = comborder;
            pcell1_.pElements.Add(new pText("Megjegyzés" + (bilanguage ? " / Comment" : "") + ": " + proformaDR["comment"].ToString(), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

            Font tfont11 = new Font("Arial", 9, FontStyle.Regular);
            Font tfont12 = new Font("Arial", 9, FontStyle.Bold);

            // The order-data row holds six headed cells: order number, payment method, date, due
            // date, currency and document number. The payment cell widens from 12 to 22 in
            // bilingual mode to fit the two-language payment texts.
            pStrip pstrip0_ = new pStrip(0);
            primeHeader.pElements.Add(pstrip0_);

            pCell pcell1a_ = pstrip0_.addCell(14);
            pcell1a_.pElements.Add(new pText("Megrendelés száma", tfont11, StringAlignment.Center));
            if (bilanguage)
                pcell1a_.pElements.Add(new pText("Order no.", texter2, StringAlignment.Center));
            pcell1a_.pElements.Add(new pSpacer(2));
            pcell1a_.pElements.Add(new pSpacer(2));
            // An empty order number prints as "-" so the cell is never blank.
            if (proformaDR["ordernum"].ToString() == "")
                pcell1a_.pElements.Add(new pText("-", tfont12, StringAlignment.Center));
            else
                pcell1a_.pElements.Add(new pText(proformaDR["ordernum"].ToString(), tfont12, StringAlignment.Center));

            pCell pcell3_ = pstrip0_.addCell(bilanguage ? 22 : 12);
            pcell3_.pElements.Add(new pText("Fizetési mód", tfont11, StringAlignment.Center));
            if (bilanguage)
                pcell3_.pElements.Add(new pText("Payment method", texter2, StringAlignment.Center));
            pcell3_.pElements.Add(new pSpacer(2));
            pcell3_.pElements.Add(new pText(iPayMethod, tfont12, StringAlignment.Center));

            pCell pcell4_ = pstrip0_.addCell(10);
            pcell4_.pElements.Add(new pText("Kelt", tfont11, StringAlignment.Center));
            if (bilanguage)
                pcell4_.pElements.Add(new pText("Date", texter2, StringAlignment.Center));
            pcell4_.pElements.Add(new pSpacer(2));
            // The stored date is parsed from its text with the current culture and printed as
            // yyyy.MM.dd. with a trailing dot.
            pcell4_.pElements.Add(new pText(DateTime.Parse(proformaDR["proformadate"].ToString()).ToString("yyyy.MM.dd."), tfont12, StringAlignment.Center));

            pCell pcell6_ = pstrip0_.addCell(10);
            pcell6_.pElements.Add(new pText("Fiz. határidő", tfont11, StringAlignment.Center));
            if (bilanguage)
                pcell6_.pElements.Add(new pText("Payment due", texter2, StringAlignment.Center));
            pcell6_.pElements.Add(new pSpacer(2));
            // A DBNull pay date prints iAtSight, meaning payment on receipt, instead of a due
            // date.
            pcell6_.pElements.Add(new pText(proformaDR["paydate"] != DBNull.Value ? DateTime.Parse(proformaDR["paydate"].ToString()).ToString("yyyy.MM.dd.") : iAtSight, tfont12, StringAlignment.Center));

            pCell pcell8_ = pstrip0_.addCell(8);
            pcell8_.pElements.Add(new pText("Pénznem", tfont11, StringAlignment.Center));
            if (bilanguage)
                pcell8_.pElements.Add(new pText("Currency", texter2, StringAlignment.Center));
            pcell8_.pElements.Add(new pSpacer(2));
            pcell8_.pElements.Add(new pText(proformaDR["currency"].ToString(), tfont12, StringAlignment.Center));

            pCell pcell9_ = pstrip0_.addCell(14);
            pcell9_.pElements.Add(new pText("Sorszám", tfont11, StringAlignment.Center));
            if (bilanguage)
                pcell9_.pElements.Add(new pText("Document no.", texter2, StringAlignment.Center));
            pcell9_.pElements.Add(new pSpacer(2));
            // Shows proformanum after any demo or sample replacement made by the constructor.
            pcell9_.pElements.Add(new pText(proformaDR["proformanum"].ToString(), tfont12, StringAlignment.Center));

            itemHeader = new pCell(10);
            itemHeader.borderwidth = noborder;
            itemHeader.padding = zeropadding;

            Font midfont = new Font("Arial", 6, FontStyle.Italic);
            Font headfont = new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic);
            Font headfont2 = new Font("Arial", 7, FontStyle.Italic);
            Font headfont3 = new Font("Arial", 7, FontStyle.Bold | FontStyle.Italic);
            Font headfont7 = new Font("Arial", 8, FontStyle.Italic);
            Font headfont8 = new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic);

            pCell headercell = new pCell(10);
            headercell.borderwidth = noborder;
            headercell.bordercolor = Color.Blue;
            headercell.padding = horizpadding;

            pCell headercell2 = new pCell(headercell, -1);
            float[] adj_padding = new float[] { 1, 1, 2, 1 };
            headercell2.padding = adj_padding;

            // Rules above and below bracket the two header strips. hstrip and hstrip2 correspond
            // to the first and second strips of every item cell.
            itemHeader.pElements.Add(new pHorizRule(1.5f, 3));

            pStrip hstrip = new pStrip(0);
            itemHeader.pElements.Add(hstrip);
            pStrip hstrip2 = new pStrip(0);
            itemHeader.pElements.Add(hstrip2);

            // ItemStyle 2: the first line holds number, code, classification numbers, description,
            // quantity and an empty 8-wide cell. The second line starts with an empty 40-wide
            // cell, then unit price, VAT %, net, VAT and gross.
            if (((proformaPrintSettings)documentSettings).ItemStyle == 2)
            {
                pCell hcell1 = new pCell(headercell, 4);
                hstrip.addCell(hcell1);
                hcell1.pElements.Add(new pText("#", headfont3, StringAlignment.Far));

                pCell hcell2 = new pCell(headercell, 13);
                hstrip.addCell(hcell2);
                hcell2.pElements.Add(new pText("Cikkszám", headfont2, StringAlignment.Near));
                if (bilanguage)
                    hcell2.pElements.Add(new pText("Item no.", headfont2, StringAlignment.Near));

                pCell hcell3 = new pCell(headercell, 18);
                hstrip.addCell(hcell3);
                hcell3.pElements.Add(new pText("Besorolási számok", headfont2, StringAlignment.Near));

                pCell hcell4 = new pCell(headercell2, 42);
                hstrip.addCell(hcell4);
                // With the StockControl module, the description heading also names factory
                // numbers, matching the bracketed list appended to item names.
                if (Settings.Module.StockControl)
                    hcell4.pElements.Add(new pText("Megnevezés [Gyári szám]", headfont3, StringAlignment.Near));
                else
                    hcell4.pElements.Add(new pText("Megnevezés", headfont3, StringAlignment.Near));
                if (bilanguage)
                    hcell4.pElements.Add(new pText("Description", headfont3, StringAlignment.Near));

                pCell hcell5 = new pCell(headercell2, 15);
                hstrip.addCell(hcell5);
                hcell5.pElements.Add(new pText("Mennyiség Me.", headfont3, StringAlignment.Far));
                if (bilanguage)
                    hcell5.pElements.Add(new pText("Quantity Unit", headfont3, StringAlignment.Far));

                pCell hcell6 = new pCell(headercell2, 8);
                hstrip.addCell(hcell6);

                pCell hcell7 = new pCell(headercell2, 40);
                hstrip2.addCell(hcell7);

                pCell hcell8 = new pCell(headercell, 12);
                hstrip2.addCell(hcell8);
                hcell8.pElements.Add(new pText("Egységár", headfont2, StringAlignment.Far));
                if (bilanguage)
                    hcell8.pElements.Add(new pText("Net unit price", headfont2, StringAlignment.Far));

                pCell hcell9 = new pCell(headercell, 12);
                hstrip2.addCell(hcell9);
                hcell9.pElements.Add(new pText("ÁFA%", headfont2, StringAlignment.Far));
                if (bilanguage)
                    hcell9.pElements.Add(new pText("VAT%", headfont2, StringAlignment.Far));

                pCell hcella = new pCell(headercell, 12);
                hstrip2.addCell(hcella);
                // With foreignNoVAT, the net column is titled just "value", since no VAT is added.
                hcella.pElements.Add(new pText(foreignNoVAT ? "Érték" : "Nettó érték", headfont2, StringAlignment.Far));
                if (bilanguage)
                    hcella.pElements.Add(new pText(foreignNoVAT ? "Value" : "Net price", headfont2, StringAlignment.Far));

                pCell hcellb = new pCell(headercell2, 12);
                hstrip2.addCell(hcellb);
                hcellb.pElements.Add(new pText("ÁFA érték", headfont7, StringAlignment.Far));
                if (bilanguage)
                    hcellb.pElements.Add(new pText("VAT price", headfont7, StringAlignment.Far));

                pCell hcellc = new pCell(headercell2, 12);
                hstrip2.addCell(hcellc);
                hcellc.pElements.Add(new pText("Bruttó érték", headfont3, StringAlignment.Far));
                if (bilanguage)
                    hcellc.pElements.Add(new pText("Gross price", headfont3, StringAlignment.Far));
            }
            else if ((((proformaPrintSettings)documentSettings).ItemStyle == 3) || (((proformaPrintSettings)documentSettings).ItemStyle == 4))
            {
                pCell hcell1 = new pCell(headercell, 4);
                hstrip.addCell(hcell1);
                hcell1.pElements.Add(new pText("#", headfont3, StringAlignment.Far));

                pCell hcell0a = new pCell(headercell2, 96);
                hstrip.addCell(hcell0a);
                if (Settings.Module.StockControl)
                    hcell0a.pElements.Add(new pText("Megnevezés [Gyári szám]", headfont3, StringAlignment.Near));
                else
                    hcell0a.pElements.Add(new pText("Megnevezés", headfont3, StringAlignment.Near));
                if (bilanguage)
                    hcell0a.pElements.Add(new pText("Description", headfont3, StringAlignment.Near));

                pCell hcell0b = new pCell(headercell2, 4);
                hstrip2.addCell(hcell0b);

                pCell hcell0 = new pCell(headercell, 13);
                hstrip2.addCell(hcell0);
                hcell0.pElements.Add(new pText("Cikkszám", headfont2, StringAlignment.Near));
                if (bilanguage)
                    hcell0.pElements.Add(new pText("Item no.", headfont2, StringAlignment.Near));

                pCell hcell0a0 = new pCell(headercell, 14);
                hstrip2.addCell(hcell0a0);
                hcell0a0.pElements.Add(new pText("Besorolási számok", headfont2, StringAlignment.Near));

                pCell hcell2 = new pCell(headercell2, 12);
                hstrip2.addCell(hcell2);
                hcell2.pElements.Add(new pText("Mennyiség Me.", headfont3, StringAlignment.Far));
                if (bilanguage)
                    hcell2.pElements.Add(new pText("Quantity Unit", headfont3, StringAlignment.Far));

                pCell hcell3 = new pCell(headercell, 12);
                hstrip2.addCell(hcell3);
                hcell3.pElements.Add(new pText("Egységár", headfont2, StringAlignment.Far));
                if (bilanguage)
                    hcell3.pElements.Add(new pText("Net unit price", headfont2, StringAlignment.Far));

                pCell hcell4 = new pCell(headercell, 9);
                hstrip2.addCell(hcell4);
                hcell4.pElements.Add(new pText("ÁFA%", headfont2, StringAlignment.Far));
                if (bilanguage)
                    hcell4.pElements.Add(new pText("VAT%", headfont2, StringAlignment.Far));

                pCell hcell5 = new pCell(headercell, 12);
                hstrip2.addCell(hcell5);
                hcell5.pElements.Add(new pText(foreignNoVAT ? "Érték" : "Nettó érték", headfont2, StringAlignment.Far));
                if (bilanguage)
                    hcell5.pElements.Add(new pText(foreignNoVAT ? "Value" : "Net price", headfont2, StringAlignment.Far));

                pCell hcell6 = new pCell(headercell2, 12);
                hstrip2.addCell(hcell6);
                hcell6.pElements.Add(new pText("ÁFA érték", headfont7, StringAlignment.Far));
                if (bilanguage)
                    hcell6.pElements.Add(new pText("VAT price", headfont7, StringAlignment.Far));

                pCell hcell7 = new pCell(headercell2, 12);
                hstrip2.addCell(hcell7);
                hcell7.pElements.Add(new pText("Bruttó érték", headfont3, StringAlignment.Far));
                if (bilanguage)
                    hcell7.pElements.Add(new pText("Gross price", headfont3, StringAlignment.Far));
            }
            else
            {
                // Any other ItemStyle, including 1: the first line holds number, description,
                // quantity, gross unit price, VAT and gross. The second line holds code,
                // classification, list price, discount, unit price, VAT % and net.
                pCell hcell1 = new pCell(headercell, 4);
                hstrip.addCell(hcell1);
                hcell1.pElements.Add(new pText("#", headfont3, StringAlignment.Far));

                pCell hcell2 = new pCell(headercell2, 45);
                hstrip.addCell(hcell2);
                if (Settings.Module.StockControl)
                    hcell2.pElements.Add(new pText("Megnevezés [Gyári szám]", headfont3, StringAlignment.Near));
                else
                    hcell2.pElements.Add(new pText("Megnevezés", headfont3, StringAlignment.Near));
                if (bilanguage)
                    hcell2.pElements.Add(new pText("Description", headfont3, StringAlignment.Near));

                pCell hcell3 = new pCell(headercell2, 15);
                hstrip.addCell(hcell3);
                hcell3.pElements.Add(new pText("Mennyiség Me.", headfont3, StringAlignment.Far));
                if (bilanguage)
                    hcell3.pElements.Add(new pText("Quantity Unit", headfont3, StringAlignment.Far));

                pCell hcell4 = new pCell(headercell2, 12);
                hstrip.addCell(hcell4);
                hcell4.pElements.Add(new pText("Bruttó egys.", headfont7, StringAlignment.Far));
                if (bilanguage)
                    hcell4.pElements.Add(new pText("Gross unit pr.", headfont7, StringAlignment.Far));

                pCell hcell5 = new pCell(headercell2, 12);
                hstrip.addCell(hcell5);
                hcell5.pElements.Add(new pText("ÁFA érték", headfont7, StringAlignment.Far));
                if (bilanguage)
                    hcell5.pElements.Add(new pText("VAT price", headfont7, StringAlignment.Far));

                pCell hcell6 = new pCell(headercell2, 12);
                hstrip.addCell(hcell6);
                hcell6.pElements.Add(new pText("Bruttó érték", headfont3, StringAlignment.Far));
                if (bilanguage)
                    hcell6.pElements.Add(new pText("Gross price", headfont3, StringAlignment.Far));

                pCell hcell0 = new pCell(headercell2, 4);
                hstrip2.addCell(hcell0);

                pCell hcell0_ = new pCell(headercell, 17);
                hstrip2.addCell(hcell0_);
                hcell0_.pElements.Add(new pText("Cikkszám", headfont2, StringAlignment.Near));
                if (bilanguage)
                    hcell0_.pElements.Add(new pText("Item no.", headfont2, StringAlignment.Near));

                pCell hcell0__ = new pCell(headercell, 22);
                hstrip2.addCell(hcell0__);
                hcell0__.pElements.Add(new pText("Besorolási számok", headfont2, StringAlignment.Near));

                // The list-price and discount cells are added for every style in this branch, so
                // the later columns stay where the item rows put them. Only style 1 gives them
                // titles.
                pCell hcell2_ = new pCell(headercell, 12);
                hstrip2.addCell(hcell2_);
                if (((proformaPrintSettings)documentSettings).ItemStyle == 1)
                {
                    hcell2_.pElements.Add(new pText("Listaár", headfont2, StringAlignment.Far));
                    if (bilanguage)
                        hcell2_.pElements.Add(new pText("List price", headfont2, StringAlignment.Far));
                }

                pCell hcell2a_ = new pCell(headercell, 9);
                hstrip2.addCell(hcell2a_);
                if (((proformaPrintSettings)documentSettings).ItemStyle == 1)
                {
                    hcell2a_.pElements.Add(new pText("Engedm.", headfont2, StringAlignment.Far));
                    if (bilanguage)
                        hcell2a_.pElements.Add(new pText("Discount", headfont2, StringAlignment.Far));
                }

                pCell hcell3_ = new pCell(headercell, 12);
                hstrip2.addCell(hcell3_);
                hcell3_.pElements.Add(new pText("Egységár", headfont2, StringAlignment.Far));
                if (bilanguage)
                    hcell3_.pElements.Add(new pText("Net unit price", headfont2, StringAlignment.Far));

                pCell hcell4_ = new pCell(headercell, 12);
                hstrip2.addCell(hcell4_);
                hcell4_.pElements.Add(new pText("ÁFA%", headfont2, StringAlignment.Far));
                if (bilanguage)
                    hcell4_.pElements.Add(new pText("VAT%", headfont2, StringAlignment.Far));

                pCell hcell5_ = new pCell(headercell, 12);
                hstrip2.addCell(hcell5_);
                hcell5_.pElements.Add(new pText(foreignNoVAT ? "Érték" : "Nettó érték", headfont2, StringAlignment.Far));
                if (bilanguage)
                    hcell5_.pElements.Add(new pText(foreignNoVAT ? "Value" : "Net price", headfont2, StringAlignment.Far));
            }

            itemHeader.pElements.Add(new pHorizRule(1.5f, 3));

            // Filled below with exactly one cell per itemsDT row, in the same order.
            itemLines = new ArrayList();

            Font itemfont_small = new Font("Arial", 6, FontStyle.Regular);
            Font itemfont_small_bold = new Font("Arial", 6, FontStyle.Bold);
            Font itemfont_std = new Font("Arial", 7, FontStyle.Regular);
            Font itemfont_std_bold = new Font("Arial", 7, FontStyle.Bold);
            Font itemfont_large = new Font("Arial", 8, FontStyle.Regular);
            Font itemfont_large_bold = new Font("Arial", 8, FontStyle.Bold);

            pCell litemheader = new pCell(10);
            litemheader.borderwidth = noborder;
            litemheader.bordercolor = Color.Blue;
            litemheader.padding = horizpadding;
            // The emphasised columns use litemheader2, which is created from litemheader and given
            // its own padding array.
            pCell litemheader2 = new pCell(litemheader, -1);
            float[] adj_padding2 = new float[] { 1, 1, 3, 1 };
            litemheader2.padding = adj_padding2;

            float[] itemPadding = new float[] { 0, 0, 2, 0 };

            // rowCount numbers the printed items "1.", "2." and so on across all groups. It is
            // separate from the counter compose keeps for carried totals.
            int rowCount = 0;
            foreach (DataRow item in itemsDT.Rows)
            {
                // One cell per item row, appended in itemsDT order. compose relies on itemLines[k]
                // belonging to itemsDT.Rows[k].
                pCell item0 = new pCell(10);
                item0.borderwidth = noborder;
                item0.padding = itemPadding;

                itemLines.Add(item0);

                if (((proformaPrintSettings)documentSettings).ItemStyle == 2)
                {
                    pStrip lstrip = new pStrip(0);
                    item0.pElements.Add(lstrip);
                    pStrip lstrip2 = new pStrip(0);
                    item0.pElements.Add(lstrip2);

                    pCell lcell1 = new pCell(litemheader, 4);
                    lstrip.addCell(lcell1);
                    rowCount++;

                    lcell1.pElements.Add(new pText(rowCount.ToString() + ".", itemfont_std_bold, StringAlignment.Far));

                    pCell lcell2 = new pCell(litemheader, 13);
                    lstrip.addCell(lcell2);
                    lcell2.pElements.Add(new pText(item["productcode"].ToString(), itemfont_std, StringAlignment.Near));

                    pCell lcell3 = new pCell(litemheader, 18);
                    lstrip.addCell(lcell3);
                    lcell3.pElements.Add(new pText(item["productimportnum"].ToString(), itemfont_std, StringAlignment.Near));

                    pCell lcell4 = new pCell(litemheader2, 42);
                    lstrip.addCell(lcell4);
                    // Under StockControl, productfactorynum is read as a JSON string array. The
                    // text "[]" adds nothing; otherwise the entries are joined, so ["A1","B2"]
                    // appends " [A1, B2]". The English name follows after " - " only in bilingual
                    // mode and only when it is not empty.
                    if (Settings.Module.StockControl)
                        lcell4.pElements.Add(new pText(item["productname"].ToString() + (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : "") + (item["productfactorynum"].ToString() == "[]" ? "" : " [" + String.Join(", ", Newtonsoft.Json.JsonConvert.DeserializeObject<String[]>(item["productfactorynum"].ToString())) + "]"), itemfont_large_bold, StringAlignment.Near));
                    else
                        lcell4.pElements.Add(new pText(item["productname"].ToString() + (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : ""), itemfont_large_bold, StringAlignment.Near));

                    pCell lcell5 = new pCell(litemheader2, 15);
                    lstrip.addCell(lcell5);
                    // Unit "-" prints "- -" and no quantity. Any other unit formats the quantity
                    // with the formatter UnitFormatters returns for that unit name, then appends
                    // the unit.
                    if (item["productunit"].ToString() == "-")
                        lcell5.pElements.Add(new pText("- -", itemfont_large_bold, StringAlignment.Far));
                    else
                        lcell5.pElements.Add(new pText(UnitFormatters.Get(item["productunit"].ToString()).Format(Convert.ToDouble(item["productquantity"]), true) + " " + item["productunit"].ToString(), itemfont_large_bold, StringAlignment.Far));

                    pCell lcell6 = new pCell(litemheader2, 8);
                    lstrip.addCell(lcell6);

                    pCell lcell7 = new pCell(litemheader2, 40);
                    lstrip2.addCell(lcell7);

                    pCell lcell8 = new pCell(litemheader, 12);
                    lstrip2.addCell(lcell8);
                    // Net unit price is the price rounded to two places, then reduced by the
                    // discount percentage. For example, 1000.004 with a 10 discount gives 1000.00
                    // × 0.9 = 900.00. The product is not rounded again; the format only displays
                    // two decimals.
                    lcell8.pElements.Add(new pText((Constants.Round(Double.Parse(item["productprice"].ToString()), 2) * (1 - (Double.Parse(item["productdiscount"].ToString()) / 100))).ToString("#,##0.00"), itemfont_std, StringAlignment.Far));

                    pCell lcell9 = new pCell(litemheader, 12);
                    lstrip2.addCell(lcell9);
                    // foreignNoVAT forces "0 %". Otherwise the rate prints with up to two
                    // decimals, so 27 gives "27 %".
                    lcell9.pElements.Add(new pText(foreignNoVAT ? "0 %" : String.Format("{0:0.##} %", Double.Parse(item["producttax"].ToString())), itemfont_std, StringAlignment.Far));

                    pCell lcella = new pCell(litemheader, 12);
                    lstrip2.addCell(lcella);
                    // The net, VAT and gross cells print the stored item values unchanged; they
                    // are not recomputed from the unit price.
                    lcella.pElements.Add(new pText(Double.Parse(item["productvalue"].ToString()).ToString("#,##0.00"), itemfont_std, StringAlignment.Far));

                    pCell lcellb = new pCell(litemheader2, 12);
                    lstrip2.addCell(lcellb);
                    lcellb.pElements.Add(new pText(Double.Parse(item["producttaxvalue"].ToString()).ToString("#,##0.00"), itemfont_large, StringAlignment.Far));

                    pCell lcellc = new pCell(litemheader2, 12);
                    lstrip2.addCell(lcellc);
                    lcellc.pElements.Add(new pText(Double.Parse(item["productsubtotal"].ToString()).ToString("#,##0.00"), itemfont_large_bold, StringAlignment.Far));

                    // A non-empty item comment adds a third strip below both value lines, indented
                    // by a 4-wide cell and spanning 92.
                    if (item["productcomment"].ToString() != "")
                    {
                        pStrip lstrip3 = new pStrip(0);
                        item0.pElements.Add(lstrip3);
                        pCell lcell0_ = new pCell(litemheader2, 4);
                        lstrip3.addCell(lcell0_);
                        pCell lcell0__ = new pCell(litemheader, 92);
                        lstrip3.addCell(lcell0__);
                        lcell0__.pElements.Add(new pText(item["productcomment"].ToString(), itemfont_large, StringAlignment.Near));
                        pCell lcell0_2 = new pCell(litemheader2, 4);
                        lstrip3.addCell(lcell0_);
                    }
                }
                else if (((proformaPrintSettings)documentSettings).ItemStyle == 3)
                {
                    pStrip lstrip = new pStrip(0);
                    item0.pElements.Add(lstrip);

                    pCell lcell1 = new pCell(litemheader, 4);
                    lstrip.addCell(lcell1);
                    rowCount++;
                    lcell1.pElements.Add(new pText(rowCount.ToString() + ".", itemfont_std_bold, StringAlignment.Far));

                    pCell lcell2 = new pCell(litemheader2, 96);
                    lstrip.addCell(lcell2);
                    if (Settings.Module.StockControl)
                        lcell2.pElements.Add(new pText(item["productname"].ToString() + (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : "") + (item["productfactorynum"].ToString() == "[]" ? "" : " [" + String.Join(", ", Newtonsoft.Json.JsonConvert.DeserializeObject<String[]>(item["productfactorynum"].ToString())) + "]"), itemfont_large_bold, StringAlignment.Near));
                    else
                        lcell2.pElements.Add(new pText(item["productname"].ToString() + (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : ""), itemfont_large_bold, StringAlignment.Near));

                    if (item["productcomment"].ToString() != "")
                    {
                        pStrip lstrip3 = new pStrip(0);
                        item0.pElements.Add(lstrip3);
                        pCell lcell0_1 = new pCell(litemheader2, 4);
                        lstrip3.addCell(lcell0_1);
                        pCell lcell0__1 = new pCell(litemheader, 92);
                        lstrip3.addCell(lcell0__1);
                        lcell0__1.pElements.Add(new pText(item["productcomment"].ToString(), itemfont_large, StringAlignment.Near));
                        pCell lcell0_3 = new pCell(litemheader2, 4);
                        lstrip3.addCell(lcell0_1);
                    }

                    pStrip lstrip2 = new pStrip(0);
                    item0.pElements.Add(lstrip2);

                    pCell l2cell0 = new pCell(litemheader2, 4);
                    lstrip2.addCell(l2cell0);

                    pCell l2cell1 = new pCell(litemheader, 13);
                    lstrip2.addCell(l2cell1);
                    l2cell1.pElements.Add(new pText(item["productcode"].ToString(), itemfont_std, StringAlignment.Near));

                    pCell l2cell0_ = new pCell(litemheader, 14);
                    lstrip2.addCell(l2cell0_);
                    l2cell0_.pElements.Add(new pText(item["productimportnum"].ToString(), itemfont_std, StringAlignment.Near));

                    pCell l2cell2 = new pCell(litemheader2, 12);
                    lstrip2.addCell(l2cell2);
                    if (item["productunit"].ToString() == "-")
                        l2cell2.pElements.Add(new pText("- -", itemfont_large_bold, StringAlignment.Far));
                    else
                        l2cell2.pElements.Add(new pText(UnitFormatters.Get(item["productunit"].ToString()).Format(Convert.ToDouble(item["productquantity"]), true) + " " + item["productunit"].ToString(), itemfont_large_bold, StringAlignment.Far));                    

                    pCell l2cell3 = new pCell(litemheader, 12);
                    lstrip2.addCell(l2cell3);
                    l2cell3.pElements.Add(new pText((Constants.Round(Double.Parse(item["productprice"].ToString()), 2) * (1 - (Double.Parse(item["productdiscount"].ToString()) / 100))).ToString("#,##0.00"), itemfont_std, StringAlignment.Far));

                    pCell l2cell4 = new pCell(litemheader, 9);
                    lstrip2.addCell(l2cell4);
                    l2cell4.pElements.Add(new pText(foreignNoVAT ? "0 %" : String.Format("{0:0.##} %", Double.Parse(item["producttax"].ToString())), itemfont_std, StringAlignment.Far));

                    pCell l2cell5 = new pCell(litemheader, 12);
                    lstrip2.addCell(l2cell5);
                    l2cell5.pElements.Add(new pText(Double.Parse(item["productvalue"].ToString()).ToString("#,##0.00"), itemfont_std, StringAlignment.Far));

                    pCell l2cell6 = new pCell(litemheader2, 12);
                    lstrip2.addCell(l2cell6);
                    l2cell6.pElements.Add(new pText(Double.Parse(item["producttaxvalue"].ToString()).ToString("#,##0.00"), itemfont_large, StringAlignment.Far));

                    pCell l2cell7 = new pCell(litemheader2, 12);
                    lstrip2.addCell(l2cell7);
                    l2cell7.pElements.Add(new pText(Double.Parse(item["productsubtotal"].ToString()).ToString("#,##0.00"), itemfont_large_bold, StringAlignment.Far));
                }
                else if (((proformaPrintSettings)documentSettings).ItemStyle == 4)
                {
                    pStrip lstrip = new pStrip(0);
                    item0.pElements.Add(lstrip);

                    pCell lcell1 = new pCell(litemheader, 4);
                    lstrip.addCell(lcell1);
                    rowCount++;
                    lcell1.pElements.Add(new pText(rowCount.ToString() + ".", itemfont_small_bold, StringAlignment.Far));

                    pCell lcell2 = new pCell(litemheader2, 96);
                    lstrip.addCell(lcell2);
                    if (Settings.Module.StockControl)
                        lcell2.pElements.Add(new pText(item["productname"].ToString() + (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : "") + (item["productfactorynum"].ToString() == "[]" ? "" : " [" + String.Join(", ", Newtonsoft.Json.JsonConvert.DeserializeObject<String[]>(item["productfactorynum"].ToString())) + "]"), itemfont_small_bold, StringAlignment.Near));
                    else
                        lcell2.pElements.Add(new pText(item["productname"].ToString() + (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : ""), itemfont_small_bold, StringAlignment.Near));

                    if (item["productcomment"].ToString() != "")
                    {
                        pStrip lstrip3 = new pStrip(0);
                        item0.pElements.Add(lstrip3);
                        pCell lcell0_a = new pCell(litemheader2, 4);
                        lstrip3.addCell(lcell0_a);
                        pCell lcell0__a = new pCell(litemheader, 92);
                        lstrip3.addCell(lcell0__a);
                        lcell0__a.pElements.Add(new pText(item["productcomment"].ToString(), itemfont_small, StringAlignment.Near));
                        pCell lcell0_3 = new pCell(litemheader2, 4);
                        lstrip3.addCell(lcell0_a);
                    }

                    pStrip lstrip2 = new pStrip(0);
                    item0.pElements.Add(lstrip2);

                    pCell l2cell0 = new pCell(litemheader2, 4);
                    lstrip2.addCell(l2cell0);

                    pCell l2cell1 = new pCell(litemheader, 13);
                    lstrip2.addCell(l2cell1);
                    l2cell1.pElements.Add(new pText(item["productcode"].ToString(), itemfont_small, StringAlignment.Near));

                    pCell l2cell0a = new pCell(litemheader, 14);
                    lstrip2.addCell(l2cell0a);
                    l2cell0a.pElements.Add(new pText(item["productimportnum"].ToString(), itemfont_small, StringAlignment.Near));

                    pCell l2cell2 = new pCell(litemheader2, 12);
                    lstrip2.addCell(l2cell2);
                    if (item["productunit"].ToString() == "-")
                        l2cell2.pElements.Add(new pText("- -", itemfont_small_bold, StringAlignment.Far));
                    else
                        l2cell2.pElements.Add(new pText(UnitFormatters.Get(item["productunit"].ToString()).Format(Convert.ToDouble(item["productquantity"]), true) + " " + item["productunit"].ToString(), itemfont_small_bold, StringAlignment.Far));

                    pCell l2cell3 = new pCell(litemheader, 12);
                    lstrip2.addCell(l2cell3);
                    l2cell3.pElements.Add(new pText((Constants.Round(Double.Parse(item["productprice"].ToString()), 2) * (1 - (Double.Parse(item["productdiscount"].ToString()) / 100))).ToString("#,##0.00"), itemfont_small, StringAlignment.Far));

                    pCell l2cell4 = new pCell(litemheader, 9);
                    lstrip2.addCell(l2cell4);
                    l2cell4.pElements.Add(new pText(foreignNoVAT ? "0 %" : String.Format("{0:0.##} %", Double.Parse(item["producttax"].ToString())), itemfont_small, StringAlignment.Far));

                    pCell l2cell5 = new pCell(litemheader, 12);
                    lstrip2.addCell(l2cell5);
                    l2cell5.pElements.Add(new pText(Double.Parse(item["productvalue"].ToString()).ToString("#,##0.00"), itemfont_small, StringAlignment.Far));

                    pCell l2cell6 = new pCell(litemheader2, 12);
                    lstrip2.addCell(l2cell6);
                    l2cell6.pElements.Add(new pText(Double.Parse(item["producttaxvalue"].ToString()).ToString("#,##0.00"), itemfont_small, StringAlignment.Far));

                    pCell l2cell7 = new pCell(litemheader2, 12);
                    lstrip2.addCell(l2cell7);
                    l2cell7.pElements.Add(new pText(Double.Parse(item["productsubtotal"].ToString()).ToString("#,##0.00"), itemfont_small_bold, StringAlignment.Far));

                    item0.pElements.Add(new pHorizRule(0.5f, 0.25f, Color.FromArgb(255, 200, 200, 200)));
                }
                else
                {
                    pStrip lstrip = new pStrip(0);
                    item0.pElements.Add(lstrip);
                    pStrip lstrip2 = new pStrip(0);
                    item0.pElements.Add(lstrip2);

                    pCell lcell1 = new pCell(litemheader, 4);
                    lstrip.addCell(lcell1);
                    rowCount++;
                    lcell1.pElements.Add(new pText(rowCount.ToString() + ".", itemfont_std_bold, StringAlignment.Far));

                    pCell lcell2 = new pCell(litemheader2, 45);
                    lstrip.addCell(lcell2);
                    if (Settings.Module.StockControl)
                        lcell2.pElements.Add(new pText(item["productname"].ToString() + (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : "") + (item["productfactorynum"].ToString() == "[]" ? "" : " [" + String.Join(", ", Newtonsoft.Json.JsonConvert.DeserializeObject<String[]>(item["productfactorynum"].ToString())) + "]"), itemfont_large_bold, StringAlignment.Near));
                    else
                        lcell2.pElements.Add(new pText(item["productname"].ToString() + (bilanguage && item["productengname"].ToString().Length > 0 ? " - " + item["productengname"].ToString() : ""), itemfont_large_bold, StringAlignment.Near));

                    pCell lcell3 = new pCell(litemheader2, 15);
                    lstrip.addCell(lcell3);
                    if (item["productunit"].ToString() == "-")
                        lcell3.pElements.Add(new pText("- -", itemfont_large_bold, StringAlignment.Far));
                    else
                        lcell3.pElements.Add(new pText(UnitFormatters.Get(item["productunit"].ToString()).Format(Convert.ToDouble(item["productquantity"]), true) + " " + item["productunit"].ToString(), itemfont_large_bold, StringAlignment.Far));

                    pCell lcell4 = new pCell(litemheader2, 12);
                    lstrip.addCell(lcell4);
                    // The gross unit price applies the discount to producttaxprice directly,
                    // without first rounding to two places as the net unit price does. For
                    // example, 1270 with a 10 discount prints 1,143.00.
                    lcell4.pElements.Add(new pText((Double.Parse(item["producttaxprice"].ToString()) * (1 - (Double.Parse(item["productdiscount"].ToString()) / 100))).ToString("#,##0.00"), itemfont_large, StringAlignment.Far));

                    pCell lcell5 = new pCell(litemheader2, 12);
                    lstrip.addCell(lcell5);
                    lcell5.pElements.Add(new pText(Double.Parse(item["producttaxvalue"].ToString()).ToString("#,##0.00"), itemfont_large, StringAlignment.Far));

                    pCell lcell6 = new pCell(litemheader2, 12);
                    lstrip.addCell(lcell6);
                    lcell6.pElements.Add(new pText(Double.Parse(item["productsubtotal"].ToString()).ToString("#,##0.00"), itemfont_large_bold, StringAlignment.Far));

                    // Line 2
                    pCell lcell0 = new pCell(litemheader2, 4);
                    lstrip2.addCell(lcell0);

                    pCell lcell0_ = new pCell(litemheader, 17);
                    lstrip2.addCell(lcell0_);
                    lcell0_.pElements.Add(new pText(item["productcode"].ToString(), itemfont_std, StringAlignment.Near));

                    pCell lcell0__ = new pCell(litemheader, 22);
                    lstrip2.addCell(lcell0__);
                    lcell0__.pElements.Add(new pText(item["productimportnum"].ToString(), itemfont_std, StringAlignment.Near));

                    pCell lcell2_ = new pCell(litemheader, 12);
                    lstrip2.addCell(lcell2_);
                    // List price and discount values are printed only for style 1; other styles
                    // leave these two cells empty.
                    if (((proformaPrintSettings)documentSettings).ItemStyle == 1)
                        lcell2_.pElements.Add(new pText(Double.Parse(item["productprice"].ToString()).ToString("#,##0.00"), itemfont_std, StringAlignment.Far));

                    pCell lcell2a_ = new pCell(litemheader, 9);
                    lstrip2.addCell(lcell2a_);
                    // The discount always shows two decimals, so 12.5 prints "12.50 %".
                    if (((proformaPrintSettings)documentSettings).ItemStyle == 1)
                        lcell2a_.pElements.Add(new pText(String.Format("{0:0.00} %", Double.Parse(item["productdiscount"].ToString())), itemfont_std, StringAlignment.Far));

                    pCell lcell3_ = new pCell(litemheader, 12);
                    lstrip2.addCell(lcell3_);
                    lcell3_.pElements.Add(new pText((Constants.Round(Double.Parse(item["productprice"].ToString()), 2) * (1 - (Double.Parse(item["productdiscount"].ToString()) / 100))).ToString("#,##0.00"), itemfont_std, StringAlignment.Far));

                    pCell lcell4_ = new pCell(litemheader, 12);
                    lstrip2.addCell(lcell4_);
                    lcell4_.pElements.Add(new pText(foreignNoVAT ? "0 %" : String.Format("{0:0.##} %", Double.Parse(item["producttax"].ToString())), itemfont_std, StringAlignment.Far));

                    pCell lcell5_ = new pCell(litemheader, 12);
                    lstrip2.addCell(lcell5_);
                    lcell5_.pElements.Add(new pText(Double.Parse(item["productvalue"].ToString()).ToString("#,##0.00"), itemfont_std, StringAlignment.Far));

                    if (item["productcomment"].ToString() != "")
                    {
                        pStrip lstrip3 = new pStrip(0);
                        item0.pElements.Add(lstrip3);
                        pCell lcell0_1 = new pCell(litemheader2, 4);
                        lstrip3.addCell(lcell0_1);
                        pCell lcell0_2 = new pCell(litemheader, 92);
                        lstrip3.addCell(lcell0_2);
                        lcell0_2.pElements.Add(new pText(item["productcomment"].ToString(), itemfont_large, StringAlignment.Near));
                        pCell lcell0_3 = new pCell(litemheader2, 4);
                        lstrip3.addCell(lcell0_1);
                    }
                }
            }

            // The totals block is placed once, after the last item, and only on a page with
            // strictly more free height than the block needs.
            summaryFooter = new pCell(10);
            summaryFooter.borderwidth = noborder;
            summaryFooter.padding = zeropadding;

            float[] remadjpadding = new float[] { 2, 0, 2, 0 };

            pCell rcoloredcell = new pCell(10);
            rcoloredcell.borderwidth = noborder;
            rcoloredcell.bordercolor = Color.Blue;
            rcoloredcell.padding = remadjpadding;

            summaryFooter.pElements.Add(new pHorizRule(1, 3));

            Font rfont1 = new Font("Arial", 9, FontStyle.Regular);
            Font rfont2 = new Font("Arial", 10, FontStyle.Bold);
            Font rfont4 = new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic);

            pStrip rstrip = new pStrip(0);
            summaryFooter.pElements.Add(rstrip);

            pCell rcell0 = new pCell(rcoloredcell, 50);
            rstrip.addCell(rcell0);
            rcell0.pElements.Add(new pText("Tételek összege" + (bilanguage ? " / Sum of items" : ""), rfont1, StringAlignment.Near));

            pCell rcell1 = new pCell(rcoloredcell, 50);
            rstrip.addCell(rcell1);
            // The items' sum prints the header row's price column, not a total added up from the
            // item rows.
            rcell1.pElements.Add(new pText(Double.Parse(proformaDR["price"].ToString()).ToString("#,##0.00"), rfont1, StringAlignment.Far));

            pStrip rstrip0 = new pStrip(0);
            summaryFooter.pElements.Add(rstrip0);

            pCell rpcell0 = new pCell(rcoloredcell, 40);
            rstrip0.addCell(rpcell0);
            rpcell0.pElements.Add(new pText("Adótartalom", rfont1, StringAlignment.Near));
            if (bilanguage)
                rpcell0.pElements.Add(new pText("Summary of tax", rfont1, StringAlignment.Near));

            pCell rpcell1 = new pCell(rcoloredcell, 20);
            rstrip0.addCell(rpcell1);
            rpcell1.pElements.Add(new pText("ÁFA kulcs", rfont4, StringAlignment.Near));
            if (bilanguage)
                rpcell1.pElements.Add(new pText("VAT rate", rfont4, StringAlignment.Near));
            // The tax table prints rate names, bases and VAT sums in parallel columns, one line
            // per taxTypes entry. For non-HUF documents, the rate and base columns get a blank
            // line after each entry, so they stay level with the extra HUF line in the VAT column.
            if (foreignNoVAT)
                rpcell1.pElements.Add(new pText(bilanguage ? "ÁFA mentes / VAT free" : "ÁFA mentes", rfont1, StringAlignment.Near));
            else
                for (int i = 0; i < taxTypes.Count; i++)
                {
                    rpcell1.pElements.Add(new pText(taxTypes[i], rfont1, StringAlignment.Near));
                    if (!inHUF)
                        rpcell1.pElements.Add(new pText(" ", rfont1, StringAlignment.Near));
                }

            pCell rscell0 = new pCell(rcoloredcell, 20);
            rstrip0.addCell(rscell0);
            rscell0.pElements.Add(new pText("ÁFA alap", rfont4, StringAlignment.Far));
            if (bilanguage)
                rscell0.pElements.Add(new pText("Net value", rfont4, StringAlignment.Far));
            // Without VAT, the table shows one line: the header price as the base and a fixed
            // "0,00" as the VAT.
            if (foreignNoVAT)
                rscell0.pElements.Add(new pText(Double.Parse(proformaDR["price"].ToString()).ToString("#,##0.00"), rfont1, StringAlignment.Far));
            else
                for (int i = 0; i < taxTypes.Count; i++)
                {
                    rscell0.pElements.Add(new pText(taxBases[i].ToString("#,##0.00"), rfont1, StringAlignment.Far));
                    if (!inHUF)
                        rscell0.pElements.Add(new pText(" ", rfont1, StringAlignment.Near));
                }

            pCell rtcell0 = new pCell(rcoloredcell, 20);
            rstrip0.addCell(rtcell0);
            rtcell0.pElements.Add(new pText("ÁFA érték", rfont4, StringAlignment.Far));
            if (bilanguage)
                rtcell0.pElements.Add(new pText("VAT price", rfont4, StringAlignment.Far));
            if (foreignNoVAT)
                rtcell0.pElements.Add(new pText("0,00", rfont1, StringAlignment.Far));
            else
                for (int i = 0; i < taxTypes.Count; i++)
                {
                    rtcell0.pElements.Add(new pText(taxSums[i].ToString("#,##0.00"), rfont1, StringAlignment.Far));
                    // The HUF equivalent is the VAT sum times currencyValue; for example, 27 × 400
                    // shows 10,800.00 HUF.
                    if (!inHUF)
                        rtcell0.pElements.Add(new pText((taxSums[i] * currencyValue).ToString("#,##0.00") + " HUF", new Font("Arial", 7, FontStyle.Italic), StringAlignment.Far));
                }

            // The rounding line appears for HUF only. It shows totalprice minus the sum of the
            // item gross values; for example, 12,700 − 12,699.60 prints 0.40.
            if (inHUF)
            {
                pStrip rstrip4 = new pStrip(0);
                summaryFooter.pElements.Add(rstrip4);

                pCell rcell4 = new pCell(rcoloredcell, 50);
                rstrip4.addCell(rcell4);
                rcell4.pElements.Add(new pText("Kerekítés", rfont1, StringAlignment.Near));

                pCell rcell41 = new pCell(rcoloredcell, 50);
                rstrip4.addCell(rcell41);
                rcell41.pElements.Add(new pText((Double.Parse(proformaDR["totalprice"].ToString()) - proformaSum).ToString("#,##0.00"), rfont1, StringAlignment.Far));
            }

            summaryFooter.pElements.Add(new pHorizRule(1, 3));

            pStrip rstrip2 = new pStrip(0);
            summaryFooter.pElements.Add(rstrip2);

            pCell rcell3 = new pCell(rcoloredcell, 50);
            rstrip2.addCell(rcell3);
            rcell3.pElements.Add(new pText("VÉGÖSSZEG" + (bilanguage ? " / TOTAL VALUE" : ""), rfont2, StringAlignment.Near));

            pCell rcell4_ = new pCell(rcoloredcell, 50);
            rstrip2.addCell(rcell4_);

            // The grand total comes from totalprice. In HUF the fraction is truncated toward zero,
            // so 12,700.60 prints 12,700.00, while the rounding line above used the value before
            // truncation.
            double szum = Double.Parse(proformaDR["totalprice"].ToString());
            if (inHUF)
                szum = Math.Truncate(szum);

            rcell4_.pElements.Add(new pSpacer(4));
            rcell4_.pElements.Add(new pText(szum.ToString("#,##0.00") + " " + proformaDR["currency"].ToString(), rfont2, StringAlignment.Far));

            // HUF totals add the amount in words on a separate line below the strip. Other
            // currencies add the exchange rate under the total inside the same cell, using the
            // text of the currencyValue column.
            if (inHUF)
                summaryFooter.pElements.Add(new pText("Azaz: " + Util.WrittenForm(szum) + " HUF", rfont2, StringAlignment.Far));
            else
                rcell4_.pElements.Add(new pText("Árfolyam / Exchange rate: (1 " + proformaDR["currency"] + " = " + proformaDR["currencyValue"] + " HUF)", rfont4, StringAlignment.Far));

            // Fixed space, an empty strip and a smaller spacer close the totals block. All of it
            // is measured together whenever compose checks whether the block fits.
            summaryFooter.pElements.Add(new pSpacer(50));

            pStrip rstrip3 = new pStrip(0);
            summaryFooter.pElements.Add(rstrip3);
            summaryFooter.pElements.Add(new pSpacer(10));

            // The software footer is measured at the start of every page, and that height is
            // reserved before anything else.
            softwareFooter = new pCell(10);
            softwareFooter.borderwidth = noborder;
            float[] border2 = { 2, 0, 0, 0 };
            softwareFooter.padding = border2;
            softwareFooter.pElements.Add(new pHorizRule(0.25f, 2));
            softwareFooter.pElements.Add(new pText(Constants.documentSoftwareFooter, new Font("Arial", 6, FontStyle.Regular), StringAlignment.Near));
        }

        /// <summary>
        /// Builds the carried-in block shown at the top of a continuation page: the item count and
        /// the running net, VAT and gross totals at the page break. compose passes it the same
        /// values as the footer closing the previous page, so both pages show equal figures.
        /// </summary>
        pCell makePageHeader(int itemCount, Double itemSubvalue, Double itemSubtax, Double itemSubtotal)
        {
            pCell phpage = new pCell(10);

            float[] phborder = new float[] { 0, 0, 0, 0 };
            float[] phpadding = new float[] { 0, 0, 0, 0 };

            phpage.borderwidth = phborder;
            phpage.padding = phpadding;

            float[] section1pad = new float[] { 2, 0, 2, 0 };

            pCell phsection1 = new pCell(10);
            phsection1.borderwidth = phborder;
            phsection1.bordercolor = Color.Blue;
            phsection1.padding = section1pad;

            pStrip phstrip0 = new pStrip(0);
            phpage.pElements.Add(phstrip0);

            pCell phpcell1 = new pCell(phsection1, 40);
            phstrip0.addCell(phpcell1);
            phpcell1.pElements.Add(new pText("Áthozat", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
            if (bilanguage)
                phpcell1.pElements.Add(new pText("Amount brought forward", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
            // The count label repeats the number in each language; 12 items in bilingual mode read
            // "12 tétel / 12 items".
            phpcell1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? " / " + itemCount + " items" : ""), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

            pCell phpcell2 = new pCell(phsection1, 20);
            phstrip0.addCell(phpcell2);
            phpcell2.pElements.Add(new pText("Nettó részösszeg", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                phpcell2.pElements.Add(new pText("Net subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            phpcell2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

            pCell phpcell3 = new pCell(phsection1, 20);
            phstrip0.addCell(phpcell3);
            phpcell3.pElements.Add(new pText("ÁFA tartalom", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                phpcell3.pElements.Add(new pText("VAT subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            phpcell3.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

            pCell phpcell4 = new pCell(phsection1, 20);
            phstrip0.addCell(phpcell4);
            phpcell4.pElements.Add(new pText("Bruttó részösszeg", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                phpcell4.pElements.Add(new pText("Gross subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            phpcell4.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

            phpage.pElements.Add(new pHorizRule(0.5f, 2));

            return phpage;
        }

        /// <summary>
        /// Builds the carried-out block for the bottom of a page: a rule, then the item count and
        /// running totals, then another rule. compose builds it before each item it tries, so the
        /// space reserved for it always matches the current figures.
        /// </summary>
        pCell makePageFooter(int itemCount, Double itemSubvalue, Double itemSubtax, Double itemSubtotal)
        {
            pCell pfpage = new pCell(10);

            float[] pfborder = new float[] { 0, 0, 0, 0 };
            float[] pfpadding = new float[] { 0, 0, 0, 0 };

            pfpage.borderwidth = pfborder;
            pfpage.padding = pfpadding;

            float[] section1pad = new float[] { 2, 0, 2, 0 };

            pCell pfsection1 = new pCell(10);
            pfsection1.borderwidth = pfborder;
            pfsection1.bordercolor = Color.Blue;
            pfsection1.padding = section1pad;

            pfpage.pElements.Add(new pHorizRule(0.5f, 2));

            pStrip pfstrip0 = new pStrip(0);
            pfpage.pElements.Add(pfstrip0);

            pCell pfpcell1 = new pCell(pfsection1, 40);
            pfstrip0.addCell(pfpcell1);
            pfpcell1.pElements.Add(new pText("Átvitel", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
            if (bilanguage)
                pfpcell1.pElements.Add(new pText("Amount bring forward", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
            pfpcell1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? " / " + itemCount + " items" : ""), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

            pCell pfpcell2 = new pCell(pfsection1, 20);
            pfstrip0.addCell(pfpcell2);
            pfpcell2.pElements.Add(new pText("Nettó részösszeg", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                pfpcell2.pElements.Add(new pText("Net subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            pfpcell2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

            pCell pfpcell3 = new pCell(pfsection1, 20);
            pfstrip0.addCell(pfpcell3);
            pfpcell3.pElements.Add(new pText("ÁFA tartalom", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                pfpcell3.pElements.Add(new pText("VAT subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            pfpcell3.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

            pCell pfpcell4 = new pCell(pfsection1, 20);
            pfstrip0.addCell(pfpcell4);
            pfpcell4.pElements.Add(new pText("Bruttó részösszeg", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                pfpcell4.pElements.Add(new pText("Gross subtotal", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            pfpcell4.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far));

            pfpage.pElements.Add(new pHorizRule(0.5f, 2));

            return pfpage;
        }

        /// <summary>
        /// Compact header for every page after the first, with the document number, the title and a
        /// page-number placeholder. Each call adds its page text to pageNumTexts, so it must run
        /// once per continuation page, in page order. compose's final pass then replaces that text
        /// wholesale with a value built from iPageText.
        /// </summary>
        pCell makeSecondaryHeader()
        {
            pCell shpage = new pCell(10);

            float[] shborder = new float[] { 0, 0, 0, 0 };
            float[] shpadding = new float[] { 0, 0, 0, 0 };

            shpage.borderwidth = shborder;
            shpage.padding = shpadding;

            pStrip shstrip0 = new pStrip(0);
            pCell shpcell1 = new pCell(1);
            shpcell1.borderwidth = shborder;
            shpcell1.padding = shpadding;
            shstrip0.addCell(shpcell1);
            pCell shpcell2 = new pCell(1);
            shpcell2.borderwidth = shborder;
            shpcell2.padding = shpadding;
            shstrip0.addCell(shpcell2);
            pCell shpcell3 = new pCell(1);
            shpcell3.borderwidth = shborder;
            shpcell3.padding = shpadding;
            shstrip0.addCell(shpcell3);

            shpcell1.pElements.Add(new pSpacer(2));
            pText shpt1 = new pText("Sorszám" + (bilanguage ? " / Document no." : "") + ": " + proformaDR["proformanum"].ToString(), new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near);
            shpcell1.pElements.Add(shpt1);

            shpcell2.pElements.Add(new pText(iTitle, new Font("Arial", 10, FontStyle.Bold), StringAlignment.Center));

            shpcell3.pElements.Add(new pSpacer(2));
            pText shpt3 = new pText("Oldal" + (bilanguage ? " / Page" : "") + ": x / x", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Far);
            shpcell3.pElements.Add(shpt3);
            pageNumTexts.Add(shpt3);

            shpage.pElements.Add(shstrip0);
            shpage.pElements.Add(new pHorizRule(0.5f, 2));

            return shpage;
        }

        /// <summary>
        /// Group title block: a small space, a thin rule, the group name on a grey background, and
        /// another space. The name cell is added directly, not inside a strip.
        /// </summary>
        pCell makeGroupHeader(string group)
        {
            pCell ghpage = new pCell(10);

            float[] ghborder = new float[] { 0, 0, 0, 0 };
            float[] ghpadding = new float[] { 0, 0, 0, 0 };

            ghpage.borderwidth = ghborder;
            ghpage.padding = ghpadding;

            float[] section1pad = new float[] { 2, 0, 2, 0 };

            pCell ghsection1 = new pCell(10);
            ghsection1.borderwidth = ghborder;
            ghsection1.bordercolor = Color.Blue;
            ghsection1.padding = section1pad;

            ghpage.pElements.Add(new pSpacer(3));
            ghpage.pElements.Add(new pHorizRule(0.5f, 0.5f));
            pCell ghpcell1 = new pCell(ghsection1, 100);
            ghpcell1.pElements.Add(new pText(group, new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
            ghpcell1.bgcolor = Color.FromArgb(255, 230, 230, 230);
            ghpage.pElements.Add(ghpcell1);
            ghpage.pElements.Add(new pSpacer(3));

            return ghpage;
        }

        /// <summary>
        /// Grey group subtotal block with the item count and net, VAT and gross sums of one group.
        /// compose first calls it with zeros only to measure its height, then rebuilds it with the
        /// real figures.
        /// </summary>
        pCell makeGroupSummary(int itemCount, Double itemSubvalue, Double itemSubtax, Double itemSubtotal)
        {
            pCell gspage = new pCell(10);

            float[] gsborder = new float[] { 0, 0, 0, 0 };
            float[] gspadding = new float[] { 0, 0, 0, 0 };

            gspage.borderwidth = gsborder;
            gspage.padding = gspadding;

            float[] section1pad = new float[] { 2, 0, 2, 0 };

            pCell gssection1 = new pCell(10);
            gssection1.borderwidth = gsborder;
            gssection1.bordercolor = Color.Blue;
            gssection1.padding = section1pad;

            pStrip gsstrip0 = new pStrip(0);
            gspage.pElements.Add(gsstrip0);

            pCell gspcell1 = new pCell(gssection1, 40);
            gsstrip0.addCell(gspcell1);
            gspcell1.pElements.Add(new pText("Csoport részösszegek", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
            if (bilanguage)
                gspcell1.pElements.Add(new pText("Group summary", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
            gspcell1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? " / " + itemCount + " items" : ""), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Near));
            gspcell1.bgcolor = Color.FromArgb(255, 230, 230, 230);

            pCell gspcell2 = new pCell(gssection1, 20);
            gsstrip0.addCell(gspcell2);
            gspcell2.pElements.Add(new pText("Nettó részösszeg", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                gspcell2.pElements.Add(new pText("Net subtotal", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            gspcell2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Far));
            gspcell2.bgcolor = Color.FromArgb(255, 230, 230, 230);

            pCell gspcell3 = new pCell(gssection1, 20);
            gsstrip0.addCell(gspcell3);
            gspcell3.pElements.Add(new pText("ÁFA tartalom", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                gspcell3.pElements.Add(new pText("VAT subtotal", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            gspcell3.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Far));
            gspcell3.bgcolor = Color.FromArgb(255, 230, 230, 230);

            pCell gspcell4 = new pCell(gssection1, 20);
            gsstrip0.addCell(gspcell4);
            gspcell4.pElements.Add(new pText("Bruttó részösszeg", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            if (bilanguage)
                gspcell4.pElements.Add(new pText("Gross subtotal", new Font("Arial", 6, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            gspcell4.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), new Font("Arial", 6, FontStyle.Regular), StringAlignment.Far));
            gspcell4.bgcolor = Color.FromArgb(255, 230, 230, 230);

            gspage.pElements.Add(new pHorizRule(0.5f, 0.5f));
            gspage.pElements.Add(new pSpacer(3));

            return gspage;
        }

        /// <summary>
        /// Splits the content into pages. Each pass of the outer loop builds one page as an
        /// ArrayList of elements while tracking the remaining height, and it sets modified whenever
        /// items, the totals block or footer text are still pending. gfx must be either a GDI+
        /// Graphics or a PdfSharp XGraphics.
        /// </summary>
        public override void compose(object gfx, RectangleF marginBounds)
        {
            pages = new ArrayList();

            bool modified = true;
            // Running totals over every placed item feed the carried footers and headers. The
            // group counters restart whenever a group header is placed.
            int rowCount = 0;
            Double totalValue = 0;
            Double totalTaxvalue = 0;
            Double totalSubtotal = 0;
            string prevgroup = "";
            int groupCount = 0;
            string groupheader = "";
            Double groupValue = 0;
            Double groupTaxvalue = 0;
            Double groupSubtotal = 0;
            // pageHeader carries the brought-forward block from a page break to the next page.
            // pageFooter is rebuilt for each item tried.
            pCell pageHeader = null, pageFooter = null;
            // These receive the footer-text measurement. The PdfSharp call takes them by
            // reference, and they keep their values from one pass to the next.
            Int32 chars2print = 0, lines2print = 0;
            while (modified)
            {
                modified = false;
                ArrayList page = new ArrayList();
                RectangleF previewbounds = marginBounds;
                // The usable height excludes the software footer plus one extra unit, reserved on
                // every page. All heights are measured against the full margin box.
                float height = (float)(marginBounds.Height) - softwareFooter.getHeight(gfx, previewbounds) - 1;

                // add primary header (only first page) + secondary header (not first page)
                if (firstpage)
                {
                    // Page one starts with the full header and clears firstpage, so later passes
                    // take the else branch.
                    page.Add(primeHeader);
                    height -= primeHeader.getHeight(gfx, previewbounds);
                    firstpage = false;
                }
                else
                {
                    // The carried-in block left by the previous break is placed once, under the
                    // secondary header, and then cleared.
                    pCell pageCarret = makeSecondaryHeader();
                    page.Add(pageCarret);
                    height -= pageCarret.getHeight(gfx, previewbounds);
                    if (pageHeader != null)
                    {
                        page.Add(pageHeader);
                        height -= pageHeader.getHeight(gfx, previewbounds);
                        pageHeader = null;
                    }
                }
                // items preamble
                if (!items_done)
                {
                    // The column header repeats on every page begun while items remain, including
                    // page one when there are no items at all.
                    page.Add(itemHeader);
                    height -= itemHeader.getHeight(gfx, previewbounds);
                }

                // add items
                while ((true))
                {
                    // An empty table ends the item phase. With no items, the first page shows only
                    // the column header before the totals.
                    if (itemsDT.Rows.Count < 1)
                    {
                        items_done = true;
                        break;
                    }

                    // Always takes the front row and its matching cell. Both are removed only
                    // after the item has been placed.
                    DataRow record = itemsDT.Rows[0];
                    pCell item = (pCell)itemLines[0];

                    // handle group header predicate
                    pCell groupPage = null;
                    // A group header is due when the group name changes and is not empty.
                    // prevgroup persists across pages, so a group that continues onto a new page
                    // does not get its header again.
                    if ((prevgroup != record["productgroup"].ToString()) && (record["productgroup"].ToString() != ""))
                        groupPage = makeGroupHeader(record["productgroup"].ToString());

                    // handle group summary predicate
                    pCell groupSummaryPage = null;
                    // This row closes its group when the next row belongs to another group, or
                    // when it is the last row. Rows with an empty group never get a summary. The
                    // zero-valued summary here is used only to measure height.
                    if (itemsDT.Rows.Count > 1)
                    {
                        DataRow record2 = itemsDT.Rows[1];
                        if ((record["productgroup"].ToString() != record2["productgroup"].ToString()) && (record["productgroup"].ToString() != ""))
                            groupSummaryPage = makeGroupSummary(0, 0, 0, 0);
                    }
                    else if (record["productgroup"].ToString() != "")
                        groupSummaryPage = makeGroupSummary(0, 0, 0, 0);

                    // create page footer
                    pageFooter = makePageFooter(rowCount, totalValue, totalTaxvalue, totalSubtotal);

                    // use remaining space with the chance of adding the page footer
                    if (height > (pageFooter.getHeight(gfx, previewbounds) + item.getHeight(gfx, previewbounds) + (groupPage == null ? 0 : groupPage.getHeight(gfx, previewbounds)) + (groupSummaryPage == null ? 0 : groupSummaryPage.getHeight(gfx, previewbounds))))
                    {
                        // add new group page as requires
                        if (groupPage != null)
                        {
                            // Reached only when the remaining height strictly exceeds footer +
                            // item + any group header + any group summary, so a page footer still
                            // fits after this item. Opening a group resets its counters before the
                            // item is counted.
                            page.Add(groupPage);
                            height -= groupPage.getHeight(gfx, previewbounds);
                            groupCount = 0;
                            groupValue = 0;
                            groupTaxvalue = 0;
                            groupSubtotal = 0;
                        }
                        // add this item
                        page.Add(item);

                        // Totals advance only after placement, so a break footer counts exactly
                        // the items already placed on this and earlier pages.
                        height -= item.getHeight(gfx, previewbounds);
                        prevgroup = record["productgroup"].ToString();
                        rowCount++;
                        totalValue += Double.Parse(record["productvalue"].ToString());
                        totalTaxvalue += Double.Parse(record["producttaxvalue"].ToString());
                        totalSubtotal += Double.Parse(record["productsubtotal"].ToString());
                        groupCount++;
                        groupValue += Double.Parse(record["productvalue"].ToString());
                        groupTaxvalue += Double.Parse(record["producttaxvalue"].ToString());
                        groupSubtotal += Double.Parse(record["productsubtotal"].ToString());

                        // close group page as required
                        if (groupSummaryPage != null)
                        {
                            // Rebuilt with the group's real figures, which now include this item.
                            // Its height was already reserved in the fit test.
                            groupSummaryPage = makeGroupSummary(groupCount, groupValue, groupTaxvalue, groupSubtotal);
                            page.Add(groupSummaryPage);
                            height -= groupSummaryPage.getHeight(gfx, previewbounds);
                        }

                        // Dropping both front entries keeps itemLines and itemsDT aligned for the
                        // next item.
                        itemLines.RemoveAt(0);
                        itemsDT.Rows.RemoveAt(0);
                        continue;
                    }

                    // The item did not fit. The page is closed with the carried-out footer, and
                    // the matching carried-in header is prepared for the next page, where the same
                    // item is tried again.
                    page.Add(pageFooter);
                    height -= pageFooter.getHeight(gfx, previewbounds);

                    // create next page header
                    pageHeader = makePageHeader(rowCount, totalValue, totalTaxvalue, totalSubtotal);
                    modified = true;
                    break;
                }

                // no items? summary!
                if ((items_done) && (!summary_done))
                {
                    // The totals need strictly more free height than their own. Otherwise the page
                    // closes with a footer carrying the final totals, and the totals move to the
                    // next page after its carried-in header.
                    if (height > summaryFooter.getHeight(gfx, previewbounds))
                    {
                        page.Add(summaryFooter);
                        height -= summaryFooter.getHeight(gfx, previewbounds);
                        summary_done = true;
                    }
                    else
                    {
                        pageFooter = makePageFooter(rowCount, totalValue, totalTaxvalue, totalSubtotal);
                        pageHeader = makePageHeader(rowCount, totalValue, totalTaxvalue, totalSubtotal);
                        page.Add(pageFooter);
                        height -= pageFooter.getHeight(gfx, previewbounds);
                        modified = true;
                    }
                }

                // After the totals, as much of footinfoText as fits in the remaining height goes
                // on this page; the rest waits for the next pass.
                if (summary_done)
                {
                    //footinfo
                    if (gfx is Graphics)
                    {
                        // GDI+ measurement: LineLimit lays out only whole lines that fit in the
                        // box, and Word trimming cuts at words, so chars2print ends on a line
                        // boundary.
                        StringFormat format2 = new StringFormat(StringFormat.GenericDefault);
                        format2.Trimming = StringTrimming.Word;
                        format2.Alignment = StringAlignment.Near;
                        format2.FormatFlags |= StringFormatFlags.LineLimit;
                        SizeF sizeF = new SizeF(previewbounds.Width, height);
                        ((Graphics)gfx).MeasureString(footinfoText, new Font("Arial", 8, FontStyle.Regular), sizeF, format2, out chars2print, out lines2print);
                    }
                    else
                    {
                        // Any gfx that is not a Graphics is cast to XGraphics, and the cast throws
                        // for any other type. The formatter fills the same two counts for Arial 8
                        // with Unicode encoding.
                        PdfSharp.Drawing.XGraphics gfx2 = (PdfSharp.Drawing.XGraphics)gfx;
                        XRect fRect = new XRect(0, 0, (double)previewbounds.Width, (double)height);
                        XTextFormatter formatter5 = new XTextFormatter(gfx2);
                        formatter5.MeasureString(footinfoText, new XFont("Arial", 8, XFontStyleEx.Regular, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Default)), fRect, XParagraphAlignment.Left, ref chars2print, ref lines2print);

                    }
                    // Prints the first chars2print characters and keeps the rest. If text remains,
                    // modified forces another page, which holds the secondary header and more
                    // footer text. When nothing fits, chars2print is 0 and the whole text moves
                    // on.
                    pText pageFootinfo = new pText(footinfoText.Substring(0, chars2print), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near);
                    page.Add(pageFootinfo);
                    height -= pageFootinfo.getHeight(gfx, previewbounds);
                    footinfoText = footinfoText.Substring(chars2print);
                    if (footinfoText.Length > 0)
                        modified = true;
                }

                // this is the cost, push footer to the bottom, consume spares
                page.Add(new pSpacer(height));
                // The spacer before it takes up all the remaining height, which pushes the
                // software footer to the bottom of every page.
                page.Add(softwareFooter);

                // After the loop, each page-number text is set from iPageText using its position
                // and the total count. With three pages, the second page reads "Oldal: 2 / 3"
                // ("Oldal / Page: 2 / 3" in bilingual mode). This relies on pageNumTexts holding
                // exactly one entry per page.
                pages.Add(page);
            }

            // post pass page numbers
            for (int i = 0; i < pageNumTexts.Count; i++)
                ((pText)pageNumTexts[i]).text = iPageText.Replace("x / x", (i + 1) + " / " + pageNumTexts.Count);
        }
    }
}

/*
 * Lays out a printable invoice from one invoice row and its item rows, either in Hungarian only or
 * in Hungarian with English next to it. The constructor adjusts the invoice row for demo and
 * sample copies and for notes. It sorts the items and totals them per tax name, picks the label
 * texts and decides which optional seller and buyer fields appear. defineElements then builds the
 * fixed blocks once: the first-page header, the item column header, one block per item, the
 * summary and the software footer. compose consumes those blocks into pages with carried-forward
 * subtotals, group headers and summaries, and finally numbers the pages.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Szamlazo.PrintEngine.Documents
{
    /// <summary>
    /// Invoice document on top of pDocument. The constructor and defineElements prepare every
    /// block, and the compose override splits them into page lists stored in the inherited pages
    /// list. The print settings arrive as invoicePrintSettings but are kept in the inherited
    /// documentSettings. So every read of ItemStyle or LogoPosition casts documentSettings back to
    /// invoicePrintSettings, and an object of another settings type would fail at those casts.
    /// </summary>
    public class invoice : pDocument
    {
        /// <summary>
        /// Item rows with Deleted rows removed, sorted by product group and then entry id. compose
        /// removes the first row every time it places an item, in step with itemLines, so after a
        /// full layout this table is empty.
        /// </summary>
        DataTable itemsDT;
        private DataRow invoiceDR;
        private Settings.businessSettings business;
        /// <summary>
        /// taxTypes, taxPercentages, taxSums and taxBases are parallel lists. Index i of each
        /// describes the i-th distinct producttaxname met in the sorted items, so an entry must be
        /// added to or read from all of them with the same index. The summary's rate, base and tax
        /// columns walk them in that shared order.
        /// </summary>
        private List<string> taxTypes;
        private List<double> taxPercentages;
        private List<double> taxSums;
        private List<double> taxBases;
        /// <summary>
        /// Sum of every item's productsubtotal. The summary prints totalprice minus this value as
        /// the rounding line on HUF invoices.
        /// </summary>
        private double invoiceSum;
        /// <summary>
        /// HUF value of one unit of the invoice currency, read from currencyValue. It is only used
        /// to print the HUF equivalent of each tax sum on non-HUF invoices.
        /// </summary>
        private double currencyValue;
        /// <summary>
        /// True when currencyType is "1". The item tax column then always shows 0 %, the value
        /// column headers drop the net wording, and the tax summary collapses to one tax-free line
        /// whose base is the whole invoice price.
        /// </summary>
        private bool foreignNoVAT;
        /// <summary>
        /// True only when the currency text is exactly HUF. It turns on the rounding row, the
        /// truncation of the grand total and its written form. It turns off the HUF tax equivalents
        /// and the exchange-rate line.
        /// </summary>
        private bool inHUF;
        /// <summary>
        /// True when stornoed is "1"; it only changes the title text, in both language modes.
        /// </summary>
        private bool storno;
        /// <summary>
        /// True when bilanguage is "1". Most labels then get an English line or an English part
        /// after a slash. The name/address and detail label cells become wider, and country names
        /// may get a translated part.
        /// </summary>
        private bool bilanguage;
        /// <summary>
        /// Set from the constructor argument. When true it replaces the watermark and the invoice
        /// number text with a sample marking, after any demo-mode changes.
        /// </summary>
        private bool infocopy;
        /// <summary>
        /// The print* flags are decided once in the constructor from whether the matching seller
        /// (S) or buyer (B) field has any text. defineElements adds a label and value row for a
        /// field only when its flag is true, so absent fields leave no empty rows.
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
        /// Convenience overload that passes on the first row of the invoices table. That table must
        /// exist and hold at least one row, otherwise the indexer throws before the main
        /// constructor runs.
        /// </summary>
        public invoice(DataSet invoiceDataSet, DataSet itemsDataSet, Settings.businessSettings business, Settings.invoicePrintSettings invoice, bool infocopy = false)
            : this(invoiceDataSet.Tables["invoices"].Rows[0], itemsDataSet, business, invoice, infocopy) { }

        /// <summary>
        /// Label texts filled in by the constructor for the current language mode and read by
        /// defineElements. The empty initial values only remain where the constructor sets nothing.
        /// The main case is iPayMethod when paymethod is not one of the codes 0 to 6; the payment
        /// method cell then shows its heading with an empty value.
        /// </summary>
        private string iTitle = "";
        private string iOrderNum = "";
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
        private string iGTaxnumText = "";
        private string iEUTaxnumText = "";
        private string iBankText = "";
        private string iSwiftText = "";
        private string iBanText = "";
        private string iIbanText = "";
        private string iAtSight = "";
        private string iSellerAddress = "";
        private string iBuyerAddress = "";
        private string iPayMethod = "";
        private string footinfoText = "";


        /// <summary>
        /// Prepares all the state the layout needs, and the order of steps matters. The invoice row
        /// is adjusted before any text is read from it. The items are sorted and totalled before
        /// defineElements builds one block per row. The flags and labels must exist before
        /// defineElements is called as the last step. The numeric reads use Convert and
        /// double.Parse without checks, so a missing column, a DBNull in currencyValue or bkata, or
        /// text the current culture cannot parse makes construction throw.
        /// </summary>
        public invoice(DataRow invoiceDataRow, DataSet itemsDataSet, Settings.businessSettings business, Settings.invoicePrintSettings invoice, bool infocopy = false)
        {
            // Every later change in the constructor writes to the row returned here: the name
            // suffix, the demo and sample numbers, and the comment, footinfo and nav_print notes.
            // All invoice fields printed by this class are read from it.
            invoiceDR = Util.CopyDataRow(invoiceDataRow);
            this.infocopy = infocopy;
            // These flags compare the column's text with "1" or "HUF", so any other value,
            // including an empty one, counts as false.
            foreignNoVAT = (invoiceDR["currencyType"].ToString() == "1");
            currencyValue = Convert.ToDouble(invoiceDR["currencyValue"]);
            inHUF = invoiceDR["currency"].ToString() == "HUF";
            storno = (invoiceDR["stornoed"].ToString() == "1");
            bilanguage = (invoiceDR["bilanguage"].ToString() == "1");
            // A nonzero bkata appends a fixed parenthesised suffix to the seller name. It
            // therefore shows wherever bname is printed, which here is the seller name row. A
            // DBNull bkata throws in Convert.ToInt32.
            if (Convert.ToInt32(invoiceDR["bkata"]) != 0)
                invoiceDR["bname"] = invoiceDR["bname"].ToString() + " (Kisadózó)";
            // Demo mode replaces the first four characters of the invoice number with a fixed
            // marker and keeps the rest. For example, ABCD-0012 becomes DEMÓ-0012, and a number of
            // four characters or fewer becomes just the marker. The same notice line is put in
            // front of the comment and of the foot text, and the demo watermark is set.
            if (Settings.DemoMode)
            {
                if (invoiceDR["invoicenum"].ToString().Length > 4)
                    invoiceDR["invoicenum"] = "DEMÓ" + invoiceDR["invoicenum"].ToString().Substring(4);
                else
                    invoiceDR["invoicenum"] = "DEMÓ";
                invoiceDR["comment"] = "Ez egy minta számla, nem érvényes adóügyi bizonylat.\n" + invoiceDR["comment"].ToString();
                invoiceDR["footinfo"] = "Ez egy minta számla, nem érvényes adóügyi bizonylat.\n" + invoiceDR["footinfo"].ToString();
                watermark = Properties.Resources.watermark;
            }
            // Runs after the demo block, so on a sample copy its watermark and invoice number text
            // replace whatever demo mode set. In bilingual mode the number text becomes two lines,
            // one per language. That text then appears in the header's invoice-number cell and in
            // every secondary header.
            if (this.infocopy)
            {
                if (bilanguage)
                {
                    watermark = Properties.Resources.watermark5_eng;
                    invoiceDR["invoicenum"] = "Minta\nSample";
                }
                else
                {
                    watermark = Properties.Resources.watermark5_hun;
                    invoiceDR["invoicenum"] = "Minta";
                }
            }

            // Works on a copy of the whole items data set, so rows can be removed here. Rows still
            // marked Deleted are removed from the last index to the first, so removing one does
            // not shift the rows that are still to be checked.
            DataTable dtTmp = itemsDataSet.Copy().Tables["items"];
            for (int i = dtTmp.Rows.Count - 1; i >= 0; i--) if (dtTmp.Rows[i].RowState == DataRowState.Deleted) dtTmp.Rows.RemoveAt(i);
            // Sorting by productgroup and then entryid keeps the items of one group next to each
            // other. compose relies on this to print one group header before each run of
            // same-group rows and one group summary after it. ToTable returns a new table in the
            // sorted order, and itemLines is later built in that same order.
            DataView dv = dtTmp.DefaultView;
            dv.Sort = "productgroup ASC, entryid ASC";
            itemsDT = dv.ToTable();

            this.business = business;
            this.documentSettings = invoice;

            // The tax lists are filled in item order, so the summary lists the tax names in the
            // order in which they first occur among the sorted items.
            taxTypes = new List<string>();
            taxPercentages = new List<double>();
            taxSums = new List<double>();
            taxBases = new List<double>();
            invoiceSum = 0;
            bool hasKozvSzolg = false;
            // One pass over the sorted items builds the invoice total and the per-tax totals, and
            // puts notes in front of each row's nav_print. Example: the rows (27%, value 100, tax
            // 27), (5%, 200, 10) and (27%, 50, 13.5) give taxTypes [27%, 5%], taxBases [150, 200]
            // and taxSums [40.5, 10]. The percentage kept for a name is the one from its first
            // row.
            foreach (DataRow dr in itemsDT.Rows)
            {
                invoiceSum += double.Parse(dr["productsubtotal"].ToString());
                // Matching is by tax name text only. Two rows with the same name but different
                // producttax values are therefore merged under the percentage of the first row.
                if (taxTypes.Contains(dr["producttaxname"].ToString()))
                {
                    int index = taxTypes.IndexOf(dr["producttaxname"].ToString());
                    taxSums[index] += double.Parse(dr["producttaxvalue"].ToString());
                    taxBases[index] += double.Parse(dr["productvalue"].ToString());
                }
                else
                {
                    taxTypes.Add(dr["producttaxname"].ToString());
                    taxPercentages.Add(double.Parse(dr["producttax"].ToString()));
                    taxSums.Add(double.Parse(dr["producttaxvalue"].ToString()));
                    taxBases.Add(double.Parse(dr["productvalue"].ToString()));
                }
                // Rows with product_kozv_szolg equal to "1" get a fixed note line in front of
                // their nav_print. The exception is ItemStyle 4, where the row is only remembered
                // in hasKozvSzolg and a single note is added to the invoice's nav_print after the
                // loop.
                if (dr["product_kozv_szolg"].ToString() == "1")
                {
                    hasKozvSzolg = true;
                    if (((Settings.invoicePrintSettings)documentSettings).ItemStyle != 4)
                        dr["nav_print"] = "Közvetített szolgáltatás\n" + dr["nav_print"].ToString();
                }
                // Rows with product_eloleg_tipus equal to "1" always get their own note line,
                // whatever the item style. The note shows in the item's comment strip, because
                // that strip prints productcomment and nav_print together.
                if (dr["product_eloleg_tipus"].ToString() == "1")
                {
                    dr["nav_print"] = "Előleg\n" + dr["nav_print"].ToString();
                }
            }
            // This is the only use of hasKozvSzolg: with ItemStyle 4 the per-row notes were
            // skipped above. Instead one note goes into the invoice nav_print, which the header's
            // comment box prints after the comment.
            if (hasKozvSzolg && ((Settings.invoicePrintSettings)documentSettings).ItemStyle == 4)
                invoiceDR["nav_print"] = "A számla közvetített szolgáltatást tartalmaz.\n" + invoiceDR["nav_print"].ToString();
            // The b_ values are the seller's location and the p_ values the buyer's, as the seller
            // and buyer columns below use them. Commas and spaces are trimmed from both ends of
            // the street part, so the ", " joins below do not double a separator that is already
            // stored there.
            string b_ccode = invoiceDR["bcountry"].ToString();
            string b_acode = invoiceDR["barea"].ToString();
            string b_cname = invoiceDR["bcity"].ToString();
            string b_addr = invoiceDR["baddress"].ToString().Trim(", ".ToCharArray());
            string p_ccode = invoiceDR["partnercountry"].ToString();
            string p_acode = invoiceDR["partnerarea"].ToString();
            string p_cname = invoiceDR["partnercity"].ToString();
            string p_addr = invoiceDR["partneraddress"].ToString().Trim(", ".ToCharArray());
            // Bilingual mode: each label carries both wordings, separated by a slash or a line
            // break, and the payment method value gets a second line.
            if (bilanguage)
            {
                iTitle = storno ? "Sztornó számla / Storno" : "Számla / Invoice";
                iOrderNum = "Megrendelés sz. / Order num.:";
                iPageText = "Oldal / Page: x / x";
                iSellerText = "Eladó / Seller";
                iBuyerText = "Vevő / Customer";
                iNameText = "Név / Name:";
                iAddressText = "Cím / Address:";
                // When the seller tax number, trimmed of whitespace, equals one fixed value, the
                // tax-number label gets an extra third wording. Every other seller gets the
                // two-language label. The label is shared by the seller and buyer tax-number rows.
                if (invoiceDR["btaxnum"].ToString().Trim() == "11834018-2-06")
                    iTaxnumText = "Adószám / Tax number / NIF:";
                else
                    iTaxnumText = "Adószám / Tax number:";
                iGTaxnumText = "Csop. adószám / Gr. tax number:";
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
                // paymethod is matched as text. A code outside "0" to "6" leaves iPayMethod at its
                // empty initial value, so the payment method cell prints only its heading.
                switch (invoiceDR["paymethod"].ToString())
                {

                    case "0": iPayMethod = "Átutalás\nTransfer"; break;
                    case "1": iPayMethod = "Készpénz\nCash"; break;
                    case "2": iPayMethod = "Postai utánvét\nCash on delivery"; break;
                    case "3": iPayMethod = "Készpénzátutalási megbízás\nPostal payment order"; break;
                    case "4": iPayMethod = "Bankkártya\nBank card"; break;
                    case "5": iPayMethod = "SZÉP kártya\nSZÉP card"; break;
                    case "6": iPayMethod = "Akkreditív\nL/C"; break;
                }
                // A country name with an entry in countriesTranslation that differs from itself is
                // printed as both names joined by " / ". A name without an entry, or one that maps
                // to itself, is kept unchanged.
                if (Constants.countriesTranslation.ContainsKey(b_ccode) && Constants.countriesTranslation[b_ccode] != b_ccode)
                    b_ccode += " / " + Constants.countriesTranslation[b_ccode];
                if (Constants.countriesTranslation.ContainsKey(p_ccode) && Constants.countriesTranslation[p_ccode] != p_ccode)
                    p_ccode += " / " + Constants.countriesTranslation[p_ccode];
                // The country gets its own line above the area, city and street. Trim only strips
                // commas and spaces at the two ends. So an empty street leaves no trailing ", ",
                // while an empty area in the middle still leaves its space in place.
                iSellerAddress = (b_ccode + "\n" + b_acode + " " + b_cname + ", " + b_addr).Trim(",  ".ToCharArray());
                iBuyerAddress = (p_ccode + "\n" + p_acode + " " + p_cname + ", " + p_addr).Trim(",  ".ToCharArray());
            }
            else
            {
                // Hungarian-only labels; the payment method value is a single line.
                iTitle = storno ? "Sztornó számla" : "Számla";
                iOrderNum = "Megrendelés száma:";
                iPageText = "Oldal: x / x";
                iSellerText = "Eladó";
                iBuyerText = "Vevő";
                iNameText = "Név:";
                iAddressText = "Cím:";
                iTaxnumText = "Adószám:";
                iGTaxnumText = "Csop. adószám:";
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
                switch (invoiceDR["paymethod"].ToString())
                {

                    case "0": iPayMethod = "Átutalás"; break;
                    case "1": iPayMethod = "Készpénz"; break;
                    case "2": iPayMethod = "Postai utánvét"; break;
                    case "3": iPayMethod = "Készpénzátutalási megbízás"; break;
                    case "4": iPayMethod = "Bankkártya"; break;
                    case "5": iPayMethod = "SZÉP kártya"; break;
                    case "6": iPayMethod = "Akkreditív"; break;
                }
                // The country line is left out only when both the seller and the buyer country
                // equal the fixed domestic name. If either one differs, both addresses get a
                // country line, so the two columns keep the same shape.
                if (b_ccode != "Magyarország" || p_ccode != "Magyarország")
                {
                    iSellerAddress = (b_ccode + "\n" + b_acode + " " + b_cname + ", " + b_addr).Trim(",  ".ToCharArray());
                    iBuyerAddress = (p_ccode + "\n" + p_acode + " " + p_cname + ", " + p_addr).Trim(",  ".ToCharArray());
                }
                else
                {
                    iSellerAddress = (b_acode + " " + b_cname + ", " + b_addr).Trim(",  ".ToCharArray());
                    iBuyerAddress = (p_acode + " " + p_cname + ", " + p_addr).Trim(",  ".ToCharArray());
                }
            }

            // footinfoText is a working copy of the foot text. compose cuts from its front
            // whatever fits on each page, until it is empty.
            footinfoText = invoiceDR["footinfo"].ToString();
            // Tax numbers and bank account numbers count as empty after spaces and hyphens are
            // stripped from their ends, so a value made only of separators, such as "-- -", is not
            // printed. The other fields are printed whenever their text is non-empty, even if it
            // is only whitespace.
            printBTaxnum = invoiceDR["partnertaxnum"].ToString().Trim(" -".ToCharArray()) != "";
            printSTaxnum = invoiceDR["btaxnum"].ToString().Trim(" -".ToCharArray()) != "";
            printBEUTaxnum = invoiceDR["partnereutaxnum"].ToString() != "";
            printSEUTaxnum = invoiceDR["beutaxnum"].ToString() != "";
            printBBan = invoiceDR["partnerban"].ToString().Trim(" -".ToCharArray()) != "";
            printSBan = invoiceDR["bban"].ToString().Trim(" -".ToCharArray()) != "";
            printBIban = invoiceDR["partneriban"].ToString().Trim(" -".ToCharArray()) != "";
            printSIban = invoiceDR["biban"].ToString().Trim(" -".ToCharArray()) != "";
            printBBank = invoiceDR["partnerbank"].ToString() != "";
            printSBank = invoiceDR["bbank"].ToString() != "";
            printBSwift = invoiceDR["partnerswift"].ToString() != "";
            printSSwift = invoiceDR["bswift"].ToString() != "";
            printSPhone = invoiceDR["bphone"].ToString() != "";
            printSFax = invoiceDR["bfax"].ToString() != "";
            printSEmail = invoiceDR["bemail"].ToString() != "";
            printSPermnum = invoiceDR["bpermnum"].ToString() != "";
            printSTaxnum2 = invoiceDR["btaxnum2"].ToString() != "";

            // defineElements reads the flags, labels and sorted items set above, so it has to stay
            // the last step of the constructor.
            defineElements();
        }



        /// <summary>
        /// Blocks built once by defineElements and used by compose. primeHeader opens the first
        /// page, and itemHeader starts each page that still has items. itemLines holds one block
        /// per row of itemsDT in the same order. summaryFooter follows the last item, and
        /// softwareFooter ends every page.
        /// </summary>
        pCell primeHeader;
        /// <summary>
        /// Cleared by compose when it places primeHeader, so only the first page built by this
        /// instance gets the full header.
        /// </summary>
        bool firstpage = true;
        pCell itemHeader;
        ArrayList itemLines;
        pCell summaryFooter;
        pCell softwareFooter;
        /// <summary>
        /// The page-number text elements, one per page: the first-page header's element plus one
        /// from each makeSecondaryHeader call. compose rewrites all of them at the end, once the
        /// number of pages is known.
        /// </summary>
        ArrayList pageNumTexts;

        /// <summary>
        /// Builds every fixed block once from the constructor's state. Nothing here depends on the
        /// page size; compose measures the blocks later through getHeight. The sections are built
        /// in order: header, item column header, item blocks, summary, software footer. Only the
        /// item blocks are per row, and the rest are single objects that compose places as they
        /// are.
        /// </summary>
        private void defineElements()
        {
            float[] tblborder = { 0, 0, 0, 0 }, zeropad = { 0, 0, 0, 0 };
            float[] smallpad = { 2, 1, 1, 1 }, bigpad = { 4, 1, 1, 1 };

            // Created here, so the first entry added is the first-page header's page text. compose
            // relies on that entry being the first page's.
            pageNumTexts = new ArrayList();

            #region primeHeader

            primeHeader = new pCell(10f);
            primeHeader.borderwidth = tblborder;
            primeHeader.padding = zeropad;

            // LogoPosition 1, 2 and 3 put the logo above the title row, passing left, right or
            // center as the second alignment, followed by a 3-unit spacer. Position 4 is handled
            // further down, in the strip with the seller and buyer block. Any other value, or no
            // logo, shows none.
            if (documentSettings.Logo != null)
            {
                if (((Settings.invoicePrintSettings)documentSettings).LogoPosition == 1)
                {
                    primeHeader.pElements.Add(new pImageFrame(documentSettings.Logo, 0f, 100f, pImageFrame.alignE.center, pImageFrame.alignE.left, true, true, true));
                    primeHeader.pElements.Add(new pSpacer(3f));
                }
                if (((Settings.invoicePrintSettings)documentSettings).LogoPosition == 2)
                {
                    primeHeader.pElements.Add(new pImageFrame(documentSettings.Logo, 0f, 100f, pImageFrame.alignE.center, pImageFrame.alignE.right, true, true, true));
                    primeHeader.pElements.Add(new pSpacer(3f));
                }
                if (((Settings.invoicePrintSettings)documentSettings).LogoPosition == 3)
                {
                    primeHeader.pElements.Add(new pImageFrame(documentSettings.Logo, 0f, 100f, pImageFrame.alignE.center, pImageFrame.alignE.center, true, true, true));
                    primeHeader.pElements.Add(new pSpacer(3f));
                }
            }

            // Title row of three cells with widths 35, 30 and 35. The optional order number is in
            // the first cell, the title in the middle and the page-number text in the last.
            pStrip tmpStrip = new pStrip(0);
            primeHeader.pElements.Add(tmpStrip);
            pCell tmpCell;

            tmpCell = new pCell(35f);
            tmpCell.borderwidth = tblborder;
            tmpCell.padding = zeropad;
            tmpStrip.addCell(tmpCell);
            // The order-number cell stays empty when ordernum is empty. When it is filled, the
            // 6-unit spacer before it is the same as the one before the page-number text in the
            // third cell.
            if (invoiceDR["ordernum"].ToString() != "")
            {
                tmpCell.pElements.Add(new pSpacer(6f));
                tmpCell.pElements.Add(new pText(iOrderNum + " " + invoiceDR["ordernum"].ToString(), new Font("Arial", 8f, FontStyle.Regular), StringAlignment.Near));
            }

            tmpCell = new pCell(30f);
            tmpCell.borderwidth = tblborder;
            tmpCell.padding = zeropad;
            tmpStrip.addCell(tmpCell);
            tmpCell.pElements.Add(new pText(iTitle, new Font("Arial", 14f, FontStyle.Bold), StringAlignment.Center));

            tmpCell = new pCell(35f);
            tmpCell.borderwidth = tblborder;
            tmpCell.padding = zeropad;
            tmpStrip.addCell(tmpCell);
            tmpCell.pElements.Add(new pSpacer(6f));
            // Placeholder text. compose replaces it with the real page number and total after all
            // pages are built, which is why it is kept in pageNumTexts.
            pText pageNumText = new pText(iPageText, new Font("Arial", 8f, FontStyle.Regular), StringAlignment.Far);
            tmpCell.pElements.Add(pageNumText);
            pageNumTexts.Add(pageNumText);

            // Second row of the header: an optional logo cell of width 1 next to a width-4 cell
            // holding the parties block. That block is three stacked strips, so each party gets a
            // name row, an address row and a row of optional details.
            pStrip tmpStrip2 = new pStrip(0);
            primeHeader.pElements.Add(tmpStrip2);
            if (documentSettings.Logo != null && ((Settings.invoicePrintSettings)documentSettings).LogoPosition == 4)
            {
                // With LogoPosition 4 the logo gets its own cell, added to the strip before the
                // parties block. Its frame is 110 high instead of the 100 used for the other
                // positions.
                pCell tmpCellLogo = tmpStrip2.addCell(1f);
                tmpCellLogo.borderpadding[1] = 2f;
                tmpCellLogo.pElements.Add(new pImageFrame(documentSettings.Logo, 0f, 110f, pImageFrame.alignE.center, pImageFrame.alignE.center, true, false, true));
            }
            pCell halfComm = tmpStrip2.addCell(4f);
            halfComm.borderwidth = tblborder;
            halfComm.padding = zeropad;

            pStrip tmpStrip3 = new pStrip(0);
            halfComm.pElements.Add(tmpStrip3);
            pStrip tmpStrip4 = new pStrip(0);
            halfComm.pElements.Add(tmpStrip4);
            pStrip tmpStrip5 = new pStrip(0);
            halfComm.pElements.Add(tmpStrip5);

            //Formating properties
            pCell labelCell = new pCell(10f);
            // labelCell and textCell are never placed themselves; they are the templates passed
            // into the pCell(pCell, width) constructor for the label and value cells below.
            // labelFont1 is used for labels, textFont for the bold names and addresses, and
            // valueFont for the smaller bold detail values.
            labelCell.borderwidth = tblborder;
            labelCell.bordercolor = Color.Red;
            labelCell.padding = bigpad;
            pCell textCell = new pCell(10f);
            textCell.borderwidth = tblborder;
            textCell.bordercolor = Color.Blue;
            textCell.padding = smallpad;
            Font labelFont1 = new Font("Arial", 8f, FontStyle.Regular);
            Font labelFont2 = new Font("Arial", 8f, FontStyle.Regular);
            Font textFont = new Font("Arial", 10f, FontStyle.Bold);
            Font valueFont = new Font("Arial", 8f, FontStyle.Bold);

            // The same spacer object is added under both the seller and the buyer address rows.
            pSpacer betweeneval = new pSpacer(8f);

            //SELLER column
            #region SELLER column
            pCell sellerCell = tmpStrip3.addCell(10f);
            // The seller column is the first cell of each of the three stacked strips, and the
            // buyer column is the second. Index 0 and index 2 of the border-padding, border-width
            // and padding arrays are zeroed where the stacked pieces meet. The top piece changes
            // only index 2, the bottom piece only index 0, and the middle piece both.
            sellerCell.borderpadding[1] = 2f;
            sellerCell.borderpadding[2] = 0f;
            sellerCell.borderwidth[2] = 0f;
            sellerCell.padding[2] = 0f;
            sellerCell.pElements.Add(new pText(iSellerText, new Font("Arial", 10f, FontStyle.Bold), StringAlignment.Near));

            pCell sellerCell2 = tmpStrip4.addCell(10f);
            sellerCell2.borderpadding[1] = 2f;
            sellerCell2.borderpadding[0] = 0f;
            sellerCell2.borderwidth[0] = 0f;
            sellerCell2.padding[0] = 0f;
            sellerCell2.borderpadding[2] = 0f;
            sellerCell2.borderwidth[2] = 0f;
            sellerCell2.padding[2] = 0f;

            pCell sellerCell3 = tmpStrip5.addCell(10f);
            sellerCell3.borderpadding[1] = 2f;
            sellerCell3.borderpadding[0] = 0f;
            sellerCell3.borderwidth[0] = 0f;
            sellerCell3.padding[0] = 0f;
            // With LogoPosition 4 the seller and buyer detail cells both get minheight 50 and
            // adjustsize set. The same check is repeated for the buyer cell below.
            if (documentSettings.Logo != null && ((Settings.invoicePrintSettings)documentSettings).LogoPosition == 4)
            {
                sellerCell3.minheight = 50;
                sellerCell3.adjustsize = true;
            }
            pStrip labelTextsereg = new pStrip(0);
            sellerCell.pElements.Add(labelTextsereg);

            // The name and address rows split 40 width units as 5/35, or 10/30 in bilingual mode,
            // where the two-language labels are longer.
            pCell labelCellsereg = new pCell(labelCell, bilanguage ? 10 : 5);
            labelTextsereg.addCell(labelCellsereg);
            pCell textCellsereg = new pCell(textCell, bilanguage ? 30 : 35);
            labelTextsereg.addCell(textCellsereg);
            labelCellsereg.pElements.Add(new pText(iNameText, labelFont1, StringAlignment.Near));
            textCellsereg.pElements.Add(new pText(invoiceDR["bname"].ToString(), textFont, StringAlignment.Near));

            pStrip labelTextsereg2 = new pStrip(0);
            sellerCell2.pElements.Add(labelTextsereg2);

            pCell labelCellsereg2 = new pCell(labelCell, bilanguage ? 10 : 5);
            labelTextsereg2.addCell(labelCellsereg2);
            pCell textCellsereg2 = new pCell(textCell, bilanguage ? 30 : 35);
            labelTextsereg2.addCell(textCellsereg2);
            labelCellsereg2.pElements.Add(new pText(iAddressText, labelFont1, StringAlignment.Near));
            textCellsereg2.pElements.Add(new pText(iSellerAddress, textFont, StringAlignment.Near));

            // After the address row a fixed 8-unit spacer separates it from the detail rows of the
            // third strip.
            sellerCell2.pElements.Add(betweeneval);

            // Each optional detail below adds its own strip only when its flag is true, so absent
            // fields leave no gap. Label and value split 40 units as 11/29, or 18/22 in bilingual
            // mode. Tax numbers and bank account numbers are printed with spaces and hyphens
            // trimmed from their ends, the same trimming used for their flags.
            if (printSTaxnum)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                sellerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iTaxnumText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["btaxnum"].ToString().Trim(" -".ToCharArray()), valueFont, StringAlignment.Near));
            }

            if (printSEUTaxnum)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                sellerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iEUTaxnumText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["beutaxnum"].ToString(), valueFont, StringAlignment.Near));
            }

            if (printSBank)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                sellerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iBankText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["bbank"].ToString(), valueFont, StringAlignment.Near));
            }

            if (printSSwift)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                sellerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iSwiftText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["bswift"].ToString(), valueFont, StringAlignment.Near));
            }

            if (printSBan)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                sellerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iBanText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["bban"].ToString().Trim(" -".ToCharArray()), valueFont, StringAlignment.Near));
            }

            if (printSIban)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                sellerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iIbanText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["biban"].ToString().Trim(" -".ToCharArray()), valueFont, StringAlignment.Near));
            }

            if (printSPhone)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                sellerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iPhoneText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["bphone"].ToString(), valueFont, StringAlignment.Near));
            }

            if (printSFax)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                sellerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iFaxText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["bfax"].ToString(), valueFont, StringAlignment.Near));
            }

            if (printSEmail)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                sellerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iEmailText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["bemail"].ToString(), valueFont, StringAlignment.Near));
            }

            if (printSPermnum)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                sellerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iPermnumText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["bpermnum"].ToString(), valueFont, StringAlignment.Near));
            }

            if (printSTaxnum2)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                sellerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iTaxnum2Text, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["btaxnum2"].ToString(), valueFont, StringAlignment.Near));
            }

            #endregion

            //BUYER column
            #region BUYER column
            pCell buyerCell = tmpStrip3.addCell(10f);
            // The buyer column mirrors the seller column in the same three strips. Its pieces also
            // set index 3 of borderpadding and padding. Its detail rows cover only the tax number,
            // group tax number, EU tax number, bank, SWIFT, account number and IBAN.
            buyerCell.borderpadding[3] = 2f;
            buyerCell.padding[3] = 4f;
            buyerCell.borderpadding[2] = 0f;
            buyerCell.borderwidth[2] = 0f;
            buyerCell.padding[2] = 0f;
            buyerCell.pElements.Add(new pText(iBuyerText, new Font("Arial", 10f, FontStyle.Bold), StringAlignment.Near));

            pCell buyerCell2 = tmpStrip4.addCell(10f);
            buyerCell2.borderpadding[3] = 2f;
            buyerCell2.padding[3] = 4f;
            buyerCell2.borderpadding[0] = 0f;
            buyerCell2.borderwidth[0] = 0f;
            buyerCell2.padding[0] = 0f;
            buyerCell2.borderpadding[2] = 0f;
            buyerCell2.borderwidth[2] = 0f;
            buyerCell2.padding[2] = 0f;

            pCell buyerCell3 = tmpStrip5.addCell(10f);
            buyerCell3.borderpadding[3] = 2f;
            buyerCell3.padding[3] = 4f;
            buyerCell3.borderpadding[0] = 0f;
            buyerCell3.borderwidth[0] = 0f;
            buyerCell3.padding[0] = 0f;
            // Same LogoPosition 4 minimum height as the seller detail cell, so both detail cells
            // are set up alike.
            if (documentSettings.Logo != null && ((Settings.invoicePrintSettings)documentSettings).LogoPosition == 4)
            {
                buyerCell3.minheight = 50;
                buyerCell3.adjustsize = true;
            }
            pStrip labelTextvasarlo = new pStrip(0);
            buyerCell.pElements.Add(labelTextvasarlo);

            pCell labelCellvasarlo = new pCell(labelCell, bilanguage ? 10 : 5);
            labelTextvasarlo.addCell(labelCellvasarlo);
            pCell textCellvasarlo = new pCell(textCell, bilanguage ? 30 : 35);
            labelTextvasarlo.addCell(textCellvasarlo);
            labelCellvasarlo.pElements.Add(new pText(iNameText, labelFont1, StringAlignment.Near));
            textCellvasarlo.pElements.Add(new pText(invoiceDR["partnername"].ToString(), textFont, StringAlignment.Near));

            pStrip labelTextvasarlo2 = new pStrip(0);
            buyerCell2.pElements.Add(labelTextvasarlo2);

            pCell labelCellvasarlo2 = new pCell(labelCell, bilanguage ? 10 : 5);
            labelTextvasarlo2.addCell(labelCellvasarlo2);
            pCell textCellvasarlo2 = new pCell(textCell, bilanguage ? 30 : 35);
            labelTextvasarlo2.addCell(textCellvasarlo2);
            labelCellvasarlo2.pElements.Add(new pText(iAddressText, labelFont1, StringAlignment.Near));
            textCellvasarlo2.pElements.Add(new pText(iBuyerAddress, textFont, StringAlignment.Near));

            buyerCell2.pElements.Add(betweeneval);

            if (printBTaxnum)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                buyerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iTaxnumText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["partnertaxnum"].ToString().Trim(" -".ToCharArray()), valueFont, StringAlignment.Near));

                // The group tax number is printed only under a printed buyer tax number, and only
                // when it is non-empty after spaces and hyphens are trimmed from its ends.
                if (invoiceDR["partnergtaxnum"].ToString().Trim(" -".ToCharArray()) != "")
                {
                    pStrip labelTextsereg4 = new pStrip(0);
                    buyerCell3.pElements.Add(labelTextsereg4);

                    pCell labelCellsereg4 = new pCell(textCell, bilanguage ? 18 : 11);
                    labelTextsereg4.addCell(labelCellsereg4);
                    pCell textCellsereg4 = new pCell(textCell, bilanguage ? 22 : 29);
                    labelTextsereg4.addCell(textCellsereg4);
                    labelCellsereg4.pElements.Add(new pText(iGTaxnumText, labelFont1, StringAlignment.Near));
                    textCellsereg4.pElements.Add(new pText(invoiceDR["partnergtaxnum"].ToString().Trim(" -".ToCharArray()), valueFont, StringAlignment.Near));
                }
            }

            if (printBEUTaxnum)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                buyerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iEUTaxnumText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["partnereutaxnum"].ToString(), valueFont, StringAlignment.Near));
            }

            if (printBBank)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                buyerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iBankText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["partnerbank"].ToString(), valueFont, StringAlignment.Near));
            }

            if (printBSwift)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                buyerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iSwiftText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["partnerswift"].ToString(), valueFont, StringAlignment.Near));
            }

            if (printBBan)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                buyerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iBanText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["partnerban"].ToString().Trim(" -".ToCharArray()), valueFont, StringAlignment.Near));
            }

            if (printBIban)
            {
                pStrip labelTextsereg3 = new pStrip(0);
                buyerCell3.pElements.Add(labelTextsereg3);

                pCell labelCellsereg3 = new pCell(textCell, bilanguage ? 18 : 11);
                labelTextsereg3.addCell(labelCellsereg3);
                pCell textCellsereg3 = new pCell(textCell, bilanguage ? 22 : 29);
                labelTextsereg3.addCell(textCellsereg3);
                labelCellsereg3.pElements.Add(new pText(iIbanText, labelFont1, StringAlignment.Near));
                textCellsereg3.pElements.Add(new pText(invoiceDR["partneriban"].ToString(), valueFont, StringAlignment.Near));
            }
            #endregion

            //Misc stuff in head
            pStrip tmpStripFejec = new pStrip(0);
            // The comment box prints the comment followed by nav_print on the next line. The
            // combined text is trimmed, so no blank line is left when one of them is empty. When
            // both are empty, only the label and colon remain.
            primeHeader.pElements.Add(tmpStripFejec);
            pCell cellComment = tmpStripFejec.addCell(10f);
            float[] commentpads = { 6f, 4f, 6f, 4f };
            cellComment.padding = commentpads;
            cellComment.pElements.Add(new pText("Megjegyzés" + (bilanguage ? " / Comment" : "") + ": " + (invoiceDR["comment"].ToString() + "\n" + invoiceDR["nav_print"].ToString()).Trim(), new Font("Arial", 8f, FontStyle.Regular), StringAlignment.Near));

            // Strip of six cells with widths 12 (13 in bilingual mode), 10, 10, 10, 8 and 14. They
            // hold payment method, fulfillment date, invoice date, due date, currency and invoice
            // number, each as a label over a bold value.
            Font labpayem1 = new Font("Arial", 9f, FontStyle.Regular);
            Font textpayem1 = new Font("Arial", 9f, FontStyle.Bold);
            pStrip tmpStripFizmod = new pStrip(0);
            primeHeader.pElements.Add(tmpStripFizmod);
            pCell cellFizmodL = tmpStripFizmod.addCell(bilanguage ? 13 : 12);
            cellFizmodL.pElements.Add(new pText("Fizetési mód", labpayem1, StringAlignment.Center));
            if (bilanguage) cellFizmodL.pElements.Add(new pText("Payment method", labelFont2, StringAlignment.Center));
            cellFizmodL.pElements.Add(new pSpacer(2f));
            cellFizmodL.pElements.Add(new pText(iPayMethod, textpayem1, StringAlignment.Center));
            pCell cellFizmodR = tmpStripFizmod.addCell(10f);
            cellFizmodR.pElements.Add(new pText("Teljesítés", labpayem1, StringAlignment.Center));
            if (bilanguage) cellFizmodR.pElements.Add(new pText("Fulfillment date", labelFont2, StringAlignment.Center));
            cellFizmodR.pElements.Add(new pSpacer(2f));
            // completedate and invoicedate are parsed from their text with DateTime.Parse, so they
            // must be present and readable in the current culture. The output pattern yyyy.MM.dd.
            // ends in a dot.
            cellFizmodR.pElements.Add(new pText(DateTime.Parse(invoiceDR["completedate"].ToString()).ToString("yyyy.MM.dd."), textpayem1, StringAlignment.Center));

            pCell cellFiztarhL = tmpStripFizmod.addCell(10f);
            cellFiztarhL.pElements.Add(new pText("Kelt", labpayem1, StringAlignment.Center));
            if (bilanguage) cellFiztarhL.pElements.Add(new pText("Date of invoice", labelFont2, StringAlignment.Center));
            cellFiztarhL.pElements.Add(new pSpacer(2f));
            cellFiztarhL.pElements.Add(new pText(DateTime.Parse(invoiceDR["invoicedate"].ToString()).ToString("yyyy.MM.dd."), textpayem1, StringAlignment.Center));
            pCell cellFiztarhR = tmpStripFizmod.addCell(10f);
            cellFiztarhR.pElements.Add(new pText("Fiz. határidő", labpayem1, StringAlignment.Center));
            if (bilanguage) cellFiztarhR.pElements.Add(new pText("Payment due", labelFont2, StringAlignment.Center));
            cellFiztarhR.pElements.Add(new pSpacer(2f));
            // A DBNull paydate prints the at-sight text instead of a date. A non-null value goes
            // through the same parse and format as the other dates.
            cellFiztarhR.pElements.Add(new pText(invoiceDR["paydate"] != DBNull.Value ? DateTime.Parse(invoiceDR["paydate"].ToString()).ToString("yyyy.MM.dd.") : iAtSight, textpayem1, StringAlignment.Center));

            pCell cellPenz = tmpStripFizmod.addCell(8f);
            cellPenz.pElements.Add(new pText("Pénznem", labpayem1, StringAlignment.Center));
            if (bilanguage) cellPenz.pElements.Add(new pText("Currency", labelFont2, StringAlignment.Center));
            cellPenz.pElements.Add(new pSpacer(2f));
            cellPenz.pElements.Add(new pText(invoiceDR["currency"].ToString(), textpayem1, StringAlignment.Center));

            pCell cellSzlasz = tmpStripFizmod.addCell(14f);
            cellSzlasz.pElements.Add(new pText("Számlaszám", labpayem1, StringAlignment.Center));
            if (bilanguage) cellSzlasz.pElements.Add(new pText("Invoice no.", labelFont2, StringAlignment.Center));
            cellSzlasz.pElements.Add(new pSpacer(2f));
            // Shows the invoice number as it was left by the constructor, including any demo or
            // sample replacement.
            cellSzlasz.pElements.Add(new pText(invoiceDR["invoicenum"].ToString(), textpayem1, StringAlignment.Center));

            #endregion

            float[] itemcellpads = { 1, 1, 3, 1 };

            #region itemHeader

            // Column header of the item table, framed by two horizontal rules and repeated on
            // every page that still has items. The layout depends on ItemStyle: 2 has its own
            // layout, 3 and 4 share one, and any other value falls into the style-1 branch.
            itemHeader = new pCell(10f);
            itemHeader.borderwidth = tblborder;
            itemHeader.padding = zeropad;

            Font itemSmallItl = new Font("Arial", 6f, FontStyle.Italic);
            Font itemSmallBoldItl = new Font("Arial", 6f, FontStyle.Bold | FontStyle.Italic);
            Font itemMidItl = new Font("Arial", 7f, FontStyle.Italic);
            Font itemMidBoldItl = new Font("Arial", 7f, FontStyle.Bold | FontStyle.Italic);
            Font itemBigItl = new Font("Arial", 8f, FontStyle.Italic);
            Font itemBigBoldItl = new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic);
            pCell itemCell = new pCell(10f);
            itemCell.borderwidth = tblborder;
            itemCell.bordercolor = Color.Blue;
            itemCell.padding = smallpad;
            // itemCellIn is a variant of itemCell with width -1 and its own padding. Every column
            // that uses the 8-unit header fonts (name, quantity, tax value, gross) is built from
            // it, while the smaller headings use itemCell.
            pCell itemCellIn = new pCell(itemCell, -1f);
            float[] itemheadpads = { 1, 1, 2, 1 };
            itemCellIn.padding = itemheadpads;

            itemHeader.pElements.Add(new pHorizRule(1.5f, 3f));

            pStrip itemStr1 = new pStrip(0);
            itemHeader.pElements.Add(itemStr1);

            pStrip itemStr2 = new pStrip(0);
            itemHeader.pElements.Add(itemStr2);


            // Each header row below has widths summing to 100, and the item blocks use the same
            // widths column by column, which keeps values under their headings. Style 2 uses
            // 4+13+18+42+15+8 on the first row and 40+12+12+12+12+12 on the second.
            if (((Settings.invoicePrintSettings)documentSettings).ItemStyle == 2)
            {
                #region ItemStyle 2

                pCell itemCellNumber = new pCell(itemCell, 4f);
                itemStr1.addCell(itemCellNumber);
                itemCellNumber.pElements.Add(new pText("#", itemMidBoldItl, StringAlignment.Far));
                pCell itemCellArticleNumber = new pCell(itemCell, 13f);
                itemStr1.addCell(itemCellArticleNumber);
                itemCellArticleNumber.pElements.Add(new pText("Cikkszám", itemMidItl, StringAlignment.Near));
                if (bilanguage) itemCellArticleNumber.pElements.Add(new pText("Item no.", itemMidItl, StringAlignment.Near));

                pCell itemCellClassNumber = new pCell(itemCell, 18f);
                itemStr1.addCell(itemCellClassNumber);
                itemCellClassNumber.pElements.Add(new pText("Besorolási számok", itemMidItl, StringAlignment.Near));

                pCell itemCellName = new pCell(itemCellIn, 42f);
                itemStr1.addCell(itemCellName);
                // With the StockControl module the name heading also mentions the bracketed
                // factory-number list that the item names then carry.
                if (Settings.Module.StockControl)
                    itemCellName.pElements.Add(new pText("Megnevezés [Gyári szám]", itemBigBoldItl, StringAlignment.Near));
                else
                    itemCellName.pElements.Add(new pText("Megnevezés", itemBigBoldItl, StringAlignment.Near));

                if (bilanguage)
                    itemCellName.pElements.Add(new pText("Description", itemBigBoldItl, StringAlignment.Near));

                pCell itemCellCountUnit = new pCell(itemCellIn, 15f);
                itemStr1.addCell(itemCellCountUnit);
                itemCellCountUnit.pElements.Add(new pText("Mennyiség Me.", itemBigBoldItl, StringAlignment.Far));
                if (bilanguage) itemCellCountUnit.pElements.Add(new pText("Quantity Unit", itemBigBoldItl, StringAlignment.Far));

                // The width-8 cell here and the width-40 cell on the next row hold no text. They
                // fill each row up to 100, so the figures on the second row start under the
                // quantity column.
                pCell itemCellPriceDiscount = new pCell(itemCellIn, 8f);
                itemStr1.addCell(itemCellPriceDiscount);

                pCell itemCellPrice = new pCell(itemCellIn, 40f);
                itemStr2.addCell(itemCellPrice);

                pCell itemCellNetUnitPrice = new pCell(itemCell, 12f);
                itemStr2.addCell(itemCellNetUnitPrice);
                itemCellNetUnitPrice.pElements.Add(new pText("Egységár", itemMidItl, StringAlignment.Far));
                if (bilanguage) itemCellNetUnitPrice.pElements.Add(new pText("Net unit price", itemMidItl, StringAlignment.Far));

                pCell itemCellTax = new pCell(itemCell, 12f);
                itemStr2.addCell(itemCellTax);
                itemCellTax.pElements.Add(new pText("ÁFA%", itemMidItl, StringAlignment.Far));
                if (bilanguage) itemCellTax.pElements.Add(new pText("VAT%", itemMidItl, StringAlignment.Far));

                pCell itemCellTotalPrice = new pCell(itemCell, 12f);
                itemStr2.addCell(itemCellTotalPrice);
                itemCellTotalPrice.pElements.Add(new pText(foreignNoVAT ? "Érték" : "Nettó érték", itemMidItl, StringAlignment.Far));
                if (bilanguage) itemCellTotalPrice.pElements.Add(new pText(foreignNoVAT ? "Value" : "Net price", itemMidItl, StringAlignment.Far));

                pCell itemCellTotalTax = new pCell(itemCellIn, 12f);
                itemStr2.addCell(itemCellTotalTax);
                itemCellTotalTax.pElements.Add(new pText("ÁFA érték", itemBigItl, StringAlignment.Far));
                if (bilanguage) itemCellTotalTax.pElements.Add(new pText("VAT price", itemBigItl, StringAlignment.Far));

                pCell itemCellPriceSum = new pCell(itemCellIn, 12f);
                itemStr2.addCell(itemCellPriceSum);
                itemCellPriceSum.pElements.Add(new pText("Bruttó érték", itemBigBoldItl, StringAlignment.Far));
                if (bilanguage) itemCellPriceSum.pElements.Add(new pText("Gross price", itemBigBoldItl, StringAlignment.Far));

                #endregion
            }
            else if (((Settings.invoicePrintSettings)documentSettings).ItemStyle == 3 || ((Settings.invoicePrintSettings)documentSettings).ItemStyle == 4)
            {
                #region Itemstyle 3

                // Styles 3 and 4 share one header: a name row split 4+96 and a details row split
                // 4+13+14+12+12+9+12+12+12. The item blocks of both styles use these widths.
                pCell itemCellNumber = new pCell(itemCell, 4f);
                itemStr1.addCell(itemCellNumber);
                itemCellNumber.pElements.Add(new pText("#", itemMidBoldItl, StringAlignment.Far));

                pCell itemCellName = new pCell(itemCellIn, 96f);
                itemStr1.addCell(itemCellName);
                if (Settings.Module.StockControl)
                    itemCellName.pElements.Add(new pText("Megnevezés [Gyári szám]", itemBigBoldItl, StringAlignment.Near));
                else
                    itemCellName.pElements.Add(new pText("Megnevezés", itemBigBoldItl, StringAlignment.Near));

                if (bilanguage)
                    itemCellName.pElements.Add(new pText("Description", itemBigBoldItl, StringAlignment.Near));

                pCell itemCellCountUnit = new pCell(itemCellIn, 4f);
                itemStr2.addCell(itemCellCountUnit);

                pCell itemCellArticle = new pCell(itemCell, 13f);
                itemStr2.addCell(itemCellArticle);
                itemCellArticle.pElements.Add(new pText("Cikkszám", itemMidItl, StringAlignment.Near));
                if (bilanguage) itemCellArticle.pElements.Add(new pText("Item no.", itemMidItl, StringAlignment.Near));

                pCell itemCellClassnum = new pCell(itemCell, 14f);
                itemStr2.addCell(itemCellClassnum);
                itemCellClassnum.pElements.Add(new pText("Besorolási számok", itemMidItl, StringAlignment.Near));

                pCell itemCellDiscount = new pCell(itemCellIn, 12f);
                itemStr2.addCell(itemCellDiscount);
                // This cell holds the quantity and unit heading, above the quantity cell of the
                // style 3 and 4 item blocks.
                itemCellDiscount.pElements.Add(new pText("Mennyiség Me.", itemBigBoldItl, StringAlignment.Far));
                if (bilanguage) itemCellDiscount.pElements.Add(new pText("Quantity Unit", itemBigBoldItl, StringAlignment.Far));

                pCell itemCellGrossUnitPrice = new pCell(itemCell, 12f);
                itemStr2.addCell(itemCellGrossUnitPrice);
                itemCellGrossUnitPrice.pElements.Add(new pText("Egységár", itemMidItl, StringAlignment.Far));
                if (bilanguage) itemCellGrossUnitPrice.pElements.Add(new pText("Net unit price", itemMidItl, StringAlignment.Far));

                pCell itemCellVAT = new pCell(itemCell, 9f);
                itemStr2.addCell(itemCellVAT);
                itemCellVAT.pElements.Add(new pText("ÁFA%", itemMidItl, StringAlignment.Far));
                if (bilanguage) itemCellVAT.pElements.Add(new pText("VAT%", itemMidItl, StringAlignment.Far));

                pCell itemCellTotalPrice = new pCell(itemCell, 12f);
                itemStr2.addCell(itemCellTotalPrice);
                itemCellTotalPrice.pElements.Add(new pText(foreignNoVAT ? "Érték" : "Nettó érték", itemMidItl, StringAlignment.Far));
                if (bilanguage) itemCellTotalPrice.pElements.Add(new pText(foreignNoVAT ? "Value" : "Net price", itemMidItl, StringAlignment.Far));

                pCell itemCellVATPrice = new pCell(itemCellIn, 12f);
                itemStr2.addCell(itemCellVATPrice);
                itemCellVATPrice.pElements.Add(new pText("ÁFA érték", itemBigItl, StringAlignment.Far));
                if (bilanguage) itemCellVATPrice.pElements.Add(new pText("VAT price", itemBigItl, StringAlignment.Far));
                pCell itemCellGrossTotalPrice = new pCell(itemCellIn, 12f);
                itemStr2.addCell(itemCellGrossTotalPrice);
                itemCellGrossTotalPrice.pElements.Add(new pText("Bruttó érték", itemBigBoldItl, StringAlignment.Far));
                if (bilanguage) itemCellGrossTotalPrice.pElements.Add(new pText("Gross price", itemBigBoldItl, StringAlignment.Far));

                #endregion
            }
            else
            {
                //Item ItemLine=1 ItemStyle
                #region Itemstyle 1

                pCell itemCellNumber = new pCell(itemCell, 4f);
                // Style 1 and any other unlisted value: a name row split 4+45+15+12+12+12 carrying
                // the gross figures, and a details row split 4+17+22+12+9+12+12+12 carrying codes
                // and net figures.
                itemStr1.addCell(itemCellNumber);
                itemCellNumber.pElements.Add(new pText("#", itemMidBoldItl, StringAlignment.Far));
                pCell itemCellName = new pCell(itemCellIn, 45f);
                itemStr1.addCell(itemCellName);
                if (Settings.Module.StockControl)
                    itemCellName.pElements.Add(new pText("Megnevezés [Gyári szám]", itemBigBoldItl, StringAlignment.Near));
                else
                    itemCellName.pElements.Add(new pText("Megnevezés", itemBigBoldItl, StringAlignment.Near));

                if (bilanguage)
                    itemCellName.pElements.Add(new pText("Description", itemBigBoldItl, StringAlignment.Near));

                pCell itemCellCountUnit = new pCell(itemCellIn, 15f);
                itemStr1.addCell(itemCellCountUnit);
                itemCellCountUnit.pElements.Add(new pText("Mennyiség Me.", itemBigBoldItl, StringAlignment.Far));
                if (bilanguage) itemCellCountUnit.pElements.Add(new pText("Quantity Unit", itemBigBoldItl, StringAlignment.Far));

                pCell itemCellGrossUnitPrice = new pCell(itemCellIn, 12f);
                itemStr1.addCell(itemCellGrossUnitPrice);
                itemCellGrossUnitPrice.pElements.Add(new pText("Bruttó egys.", itemBigItl, StringAlignment.Far));
                if (bilanguage) itemCellGrossUnitPrice.pElements.Add(new pText("Gross unit pr.", itemBigItl, StringAlignment.Far));

                pCell itemCellVAT = new pCell(itemCellIn, 12f);
                itemStr1.addCell(itemCellVAT);
                itemCellVAT.pElements.Add(new pText("ÁFA érték", itemBigItl, StringAlignment.Far));
                if (bilanguage) itemCellVAT.pElements.Add(new pText("VAT price", itemBigItl, StringAlignment.Far));

                pCell itemCellGrossTotalPrice = new pCell(itemCellIn, 12f);
                itemStr1.addCell(itemCellGrossTotalPrice);
                itemCellGrossTotalPrice.pElements.Add(new pText("Bruttó érték", itemBigBoldItl, StringAlignment.Far));
                if (bilanguage) itemCellGrossTotalPrice.pElements.Add(new pText("Gross price", itemBigBoldItl, StringAlignment.Far));

                pCell itemCellNameBis = new pCell(itemCellIn, 4f);
                itemStr2.addCell(itemCellNameBis);

                pCell itemCellArticle = new pCell(itemCell, 17f);
                itemStr2.addCell(itemCellArticle);
                itemCellArticle.pElements.Add(new pText("Cikkszám", itemMidItl, StringAlignment.Near));
                if (bilanguage) itemCellArticle.pElements.Add(new pText("Item no.", itemMidItl, StringAlignment.Near));

                pCell itemCellClassnum = new pCell(itemCell, 22f);
                itemStr2.addCell(itemCellClassnum);
                itemCellClassnum.pElements.Add(new pText("Besorolási számok", itemMidItl, StringAlignment.Near));

                pCell itemCellListPrice = new pCell(itemCell, 12f);
                itemStr2.addCell(itemCellListPrice);
                // The list price and discount headings appear only when ItemStyle is exactly 1.
                // Other values that reach this branch keep these cells empty, so the widths still
                // match the item blocks.
                if (((Settings.invoicePrintSettings)documentSettings).ItemStyle == 1)
                {
                    itemCellListPrice.pElements.Add(new pText("Listaár", itemMidItl, StringAlignment.Far));
                    if (bilanguage) itemCellListPrice.pElements.Add(new pText("List price", itemMidItl, StringAlignment.Far));
                }

                pCell itemCellDiscount = new pCell(itemCell, 9f);
                itemStr2.addCell(itemCellDiscount);
                if (((Settings.invoicePrintSettings)documentSettings).ItemStyle == 1)
                {
                    itemCellDiscount.pElements.Add(new pText("Engedm.", itemMidItl, StringAlignment.Far));
                    if (bilanguage) itemCellDiscount.pElements.Add(new pText("Discount", itemMidItl, StringAlignment.Far));
                }

                pCell itemCellNetUnitPrice = new pCell(itemCell, 12f);
                itemStr2.addCell(itemCellNetUnitPrice);
                itemCellNetUnitPrice.pElements.Add(new pText("Egységár", itemMidItl, StringAlignment.Far));
                if (bilanguage) itemCellNetUnitPrice.pElements.Add(new pText("Net unit price", itemMidItl, StringAlignment.Far));

                pCell itemCellTax = new pCell(itemCell, 12f);
                itemStr2.addCell(itemCellTax);
                itemCellTax.pElements.Add(new pText("ÁFA%", itemMidItl, StringAlignment.Far));
                if (bilanguage) itemCellTax.pElements.Add(new pText("VAT%", itemMidItl, StringAlignment.Far));

                pCell itemCellTotalPrice = new pCell(itemCell, 12f);
                itemStr2.addCell(itemCellTotalPrice);
                itemCellTotalPrice.pElements.Add(new pText(foreignNoVAT ? "Érték" : "Nettó érték", itemMidItl, StringAlignment.Far));
                if (bilanguage) itemCellTotalPrice.pElements.Add(new pText(foreignNoVAT ? "Value" : "Net price", itemMidItl, StringAlignment.Far));
                #endregion
            }

            // Closing rule under the header; compose measures the header as a whole, rules
            // included.
            itemHeader.pElements.Add(new pHorizRule(1.5f, 3f));

            #endregion

            #region ItemLines

            // Builds one block per item row of itemsDT, in its sorted order, and appends it to
            // itemLines. compose pairs itemLines[0] with itemsDT.Rows[0], so the two must keep the
            // same count and order.
            itemLines = new ArrayList();
            Font spmidItl = new Font("Arial", 6f, FontStyle.Regular);
            Font spmidBoldItl = new Font("Arial", 6f, FontStyle.Bold);
            Font spmid2Itl = new Font("Arial", 7f, FontStyle.Regular);
            Font spmidBold2Itl = new Font("Arial", 7f, FontStyle.Bold);
            Font spmid3Itl = new Font("Arial", 8f, FontStyle.Regular);
            Font spmidBold3Itl = new Font("Arial", 8f, FontStyle.Bold);

            pCell itemCellCe = new pCell(10f);
            itemCellCe.borderwidth = tblborder;
            itemCellCe.bordercolor = Color.Blue;
            itemCellCe.padding = smallpad;
            pCell itemCellIne = new pCell(itemCellCe, -1f);
            itemCellIne.padding = itemcellpads;

            float[] smallpadb = { 0, 0, 2, 0 };
            // itemindex numbers the items 1., 2., 3. in sorted order, across groups. Every style
            // branch increments it before printing, so the first item shows 1.
            int itemindex = 0;
            foreach (DataRow dr in itemsDT.Rows)
            {
                #region ItemLine
                pCell itemLineCell = new pCell(10f);
                itemLineCell.borderwidth = tblborder;
                itemLineCell.padding = smallpadb;
                itemLines.Add(itemLineCell);

                // The style branches below match the header branches, except that styles 3 and 4
                // get separate item layouts. Style 4 uses the smaller 6-unit fonts.
                if (((Settings.invoicePrintSettings)documentSettings).ItemStyle == 2)
                {
                    #region ItemStyle 2
                    // Style 2 item: a first row with number, code, import number, name, quantity
                    // and an empty filler, then a second row with an empty filler and the five
                    // figure columns.
                    pStrip tmpItem1 = new pStrip(0);
                    pStrip tmpItem2 = new pStrip(0);
                    itemLineCell.pElements.Add(tmpItem1);
                    itemLineCell.pElements.Add(tmpItem2);

                    //NR
                    pCell itemCellNumber = new pCell(itemCellCe, 4f);
                    // The number cell keeps the width 4 used by every style, so numbers stay under
                    // the # heading.
                    tmpItem1.addCell(itemCellNumber);
                    itemindex++;
                    itemCellNumber.pElements.Add(new pText(itemindex + ".", spmidBold2Itl, StringAlignment.Far));

                    pCell itemCellArticleNumber = new pCell(itemCellCe, 13f);
                    tmpItem1.addCell(itemCellArticleNumber);
                    itemCellArticleNumber.pElements.Add(new pText(dr["productcode"].ToString(), spmid2Itl, StringAlignment.Near));

                    pCell itemCellClassnum = new pCell(itemCellCe, 18f);
                    tmpItem1.addCell(itemCellClassnum);
                    itemCellClassnum.pElements.Add(new pText(dr["productimportnum"].ToString(), spmid2Itl, StringAlignment.Near));

                    pCell itemCellName = new pCell(itemCellIne, 42f);
                    tmpItem1.addCell(itemCellName);
                    // With StockControl the name gains the factory numbers. productfactorynum
                    // holds a JSON array of strings: "[]" adds nothing, and ["A1","B2"] adds "
                    // [A1, B2]". In bilingual mode a non-empty English name is appended after " -
                    // ".
                    if (Settings.Module.StockControl)
                        itemCellName.pElements.Add(new pText(dr["productname"].ToString() + (bilanguage && dr["productengname"].ToString().Length > 0 ? " - " + dr["productengname"].ToString() : "") + ((dr["productfactorynum"].ToString() == "[]") ? "" : " [" + string.Join(", ", JsonConvert.DeserializeObject<string[]>(dr["productfactorynum"].ToString())) + "]"), spmidBold3Itl, StringAlignment.Near));
                    else
                        itemCellName.pElements.Add(new pText(dr["productname"].ToString() + (bilanguage && dr["productengname"].ToString().Length > 0 ? " - " + dr["productengname"].ToString() : ""), spmidBold3Itl, StringAlignment.Near));

                    pCell itemCellDiscount1 = new pCell(itemCellIne, 15f);
                    tmpItem1.addCell(itemCellDiscount1);
                    // A unit of "-" prints "- -" instead of a quantity. Otherwise the quantity is
                    // formatted by the formatter that UnitFormatters returns for that unit, and
                    // the unit text is appended after a space.
                    if (dr["productunit"].ToString() == "-")
                    {
                        itemCellDiscount1.pElements.Add(new pText("- -", spmidBold3Itl, StringAlignment.Far));
                    }
                    else
                    {
                        itemCellDiscount1.pElements.Add(new pText(UnitFormatters.Get(dr["productunit"].ToString()).Format(Convert.ToDouble(dr["productquantity"]), true) + " " + dr["productunit"].ToString(), spmidBold3Itl, StringAlignment.Far));
                    }
                    pCell itemCellGrossUnitPrice1 = new pCell(itemCellIne, 8f);
                    tmpItem1.addCell(itemCellGrossUnitPrice1);

                    pCell itemCellPrice = new pCell(itemCellIne, 40f);
                    tmpItem2.addCell(itemCellPrice);
                    // Net unit price shown is Constants.Round(productprice, 2) times (1 −
                    // discount/100). With a rounded price of 1234.57 and a discount of 10 this is
                    // 1111.113, printed as 1,111.11 by the #,##0.00 pattern, with separators
                    // following the current culture.
                    double productprice = Constants.Round(double.Parse(dr["productprice"].ToString()), 2) * (1 - (double.Parse(dr["productdiscount"].ToString()) / 100));
                    pCell itemCellNetUnitPrice = new pCell(itemCellCe, 12f);
                    tmpItem2.addCell(itemCellNetUnitPrice);
                    itemCellNetUnitPrice.pElements.Add(new pText(productprice.ToString("#,##0.00"), spmid2Itl, StringAlignment.Far));

                    pCell itemCellTax = new pCell(itemCellCe, 12f);
                    tmpItem2.addCell(itemCellTax);
                    // On foreign no-VAT invoices the rate is always 0 %. Otherwise the {0:0.##}
                    // pattern drops trailing zeros, so 27 prints as 27 % and 5.5 as 5.5 %, with
                    // the culture's decimal separator.
                    itemCellTax.pElements.Add(new pText(foreignNoVAT ? "0 %" : string.Format("{0:0.##} %", double.Parse(dr["producttax"].ToString())), spmid2Itl, StringAlignment.Far));

                    pCell itemCellTotalPrice = new pCell(itemCellCe, 12f);
                    tmpItem2.addCell(itemCellTotalPrice);
                    // Net value, tax value and gross subtotal are printed from the stored row
                    // values, not recomputed from price and quantity. They therefore agree with
                    // the totals compose adds up from the same columns.
                    itemCellTotalPrice.pElements.Add(new pText(double.Parse(dr["productvalue"].ToString()).ToString("#,##0.00"), spmid2Itl, StringAlignment.Far));

                    pCell itemCellTotalTax = new pCell(itemCellIne, 12f);
                    tmpItem2.addCell(itemCellTotalTax);
                    itemCellTotalTax.pElements.Add(new pText(double.Parse(dr["producttaxvalue"].ToString()).ToString("#,##0.00"), spmid3Itl, StringAlignment.Far));

                    pCell itemCellPriceSum = new pCell(itemCellIne, 12f);
                    tmpItem2.addCell(itemCellPriceSum);
                    itemCellPriceSum.pElements.Add(new pText(double.Parse(dr["productsubtotal"].ToString()).ToString("#,##0.00"), spmidBold3Itl, StringAlignment.Far));

                    //ADd THE COMMENT IF EXISTS
                    if (dr["productcomment"].ToString() != "" || dr["nav_print"].ToString() != "")
                    {
                        // The comment strip appears only when productcomment or nav_print has
                        // text. It holds a width-92 text cell between two width-4 spacers, 100 in
                        // all, and adds the same spacer cell object twice. The two texts are
                        // joined by a line break and trimmed.
                        pStrip tmpItemComment = new pStrip(0);
                        itemLineCell.pElements.Add(tmpItemComment);

                        pCell itemComment = new pCell(itemCellIne, 4f);
                        tmpItemComment.addCell(itemComment);//spacer cell
                        pCell itemCellComment = new pCell(itemCellCe, 92f);
                        tmpItemComment.addCell(itemCellComment);
                        itemCellComment.pElements.Add(new pText((dr["productcomment"].ToString() + "\n" + dr["nav_print"].ToString()).Trim(), spmid3Itl, StringAlignment.Near));
                        tmpItemComment.addCell(itemComment);//spacer cell
                    }
                    #endregion
                }
                else if (((Settings.invoicePrintSettings)documentSettings).ItemStyle == 3)
                {
                    #region ItemStyle 3
                    //COMPOSE THE MAIN PART
                    pStrip tmp = new pStrip(0);
                    // Style 3 places the name row first, then the optional comment strip, then the
                    // details row with code, import number, quantity and figures. The comment
                    // therefore sits between the name and the figures.
                    itemLineCell.pElements.Add(tmp);

                    //NR
                    pCell itemCellNumber = new pCell(itemCellCe, 4f);
                    tmp.addCell(itemCellNumber);
                    itemindex++;
                    itemCellNumber.pElements.Add(new pText(itemindex + ".", spmidBold2Itl, StringAlignment.Far));

                    pCell itemCellName = new pCell(itemCellIne, 96f);
                    tmp.addCell(itemCellName);
                    if (Settings.Module.StockControl)
                        itemCellName.pElements.Add(new pText(dr["productname"].ToString() + (bilanguage && dr["productengname"].ToString().Length > 0 ? " - " + dr["productengname"].ToString() : "") + ((dr["productfactorynum"].ToString() == "[]") ? "" : " [" + string.Join(", ", JsonConvert.DeserializeObject<string[]>(dr["productfactorynum"].ToString())) + "]"), spmidBold3Itl, StringAlignment.Near));
                    else
                        itemCellName.pElements.Add(new pText(dr["productname"].ToString() + (bilanguage && dr["productengname"].ToString().Length > 0 ? " - " + dr["productengname"].ToString() : ""), spmidBold3Itl, StringAlignment.Near));

                    // Same comment condition and strip layout as in style 2, but inserted before
                    // the details row.
                    if (dr["productcomment"].ToString() != "" || dr["nav_print"].ToString() != "")
                    {
                        pStrip tmpItemComment = new pStrip(0);
                        itemLineCell.pElements.Add(tmpItemComment);

                        pCell itemComment = new pCell(itemCellIne, 4f);
                        tmpItemComment.addCell(itemComment);//spacer cell
                        pCell itemCellComment = new pCell(itemCellCe, 92f);
                        tmpItemComment.addCell(itemCellComment);
                        itemCellComment.pElements.Add(new pText((dr["productcomment"].ToString() + "\n" + dr["nav_print"].ToString()).Trim(), spmid3Itl, StringAlignment.Near));
                        tmpItemComment.addCell(itemComment);//spacer cell
                    }

                    // The variable is reused for the details row. Its leading width-4 empty cell
                    // lines the codes up under the name, matching the header's 4-unit filler.
                    tmp = new pStrip(0);
                    itemLineCell.pElements.Add(tmp);

                    pCell itemComment1 = new pCell(itemCellIne, 4f);
                    tmp.addCell(itemComment1);
                    pCell itemCellArticleNumber = new pCell(itemCellCe, 13f);
                    tmp.addCell(itemCellArticleNumber);
                    itemCellArticleNumber.pElements.Add(new pText(dr["productcode"].ToString(), spmid2Itl, StringAlignment.Near));

                    pCell itemCellClassnum = new pCell(itemCellCe, 14f);
                    tmp.addCell(itemCellClassnum);
                    itemCellClassnum.pElements.Add(new pText(dr["productimportnum"].ToString(), spmid2Itl, StringAlignment.Near));

                    pCell itemCellDiscount1 = new pCell(itemCellIne, 12f);
                    tmp.addCell(itemCellDiscount1);
                    if (dr["productunit"].ToString() == "-")
                    {
                        itemCellDiscount1.pElements.Add(new pText("- -", spmidBold3Itl, StringAlignment.Far));
                    }
                    else
                    {
                        itemCellDiscount1.pElements.Add(new pText(UnitFormatters.Get(dr["productunit"].ToString()).Format(Convert.ToDouble(dr["productquantity"]), true) + " " + dr["productunit"].ToString(), spmidBold3Itl, StringAlignment.Far));
                    }
                    // Same net unit price formula as style 2: rounded list price reduced by the
                    // discount percent.
                    double productprice = Constants.Round(double.Parse(dr["productprice"].ToString()), 2) * (1 - (double.Parse(dr["productdiscount"].ToString()) / 100));
                    pCell itemCellNetUnitPrice = new pCell(itemCellCe, 12f);
                    tmp.addCell(itemCellNetUnitPrice);
                    itemCellNetUnitPrice.pElements.Add(new pText(productprice.ToString("#,##0.00"), spmid2Itl, StringAlignment.Far));

                    pCell itemCellTax = new pCell(itemCellCe, 9f);
                    tmp.addCell(itemCellTax);
                    itemCellTax.pElements.Add(new pText(foreignNoVAT ? "0 %" : string.Format("{0:0.##} %", double.Parse(dr["producttax"].ToString())), spmid2Itl, StringAlignment.Far));

                    pCell itemCellTotalPrice = new pCell(itemCellCe, 12f);
                    tmp.addCell(itemCellTotalPrice);
                    itemCellTotalPrice.pElements.Add(new pText(double.Parse(dr["productvalue"].ToString()).ToString("#,##0.00"), spmid2Itl, StringAlignment.Far));
                    pCell itemCellTotalTax = new pCell(itemCellIne, 12f);
                    tmp.addCell(itemCellTotalTax);
                    itemCellTotalTax.pElements.Add(new pText(double.Parse(dr["producttaxvalue"].ToString()).ToString("#,##0.00"), spmid3Itl, StringAlignment.Far));
                    pCell itemCellPriceSum = new pCell(itemCellIne, 12f);
                    tmp.addCell(itemCellPriceSum);
                    itemCellPriceSum.pElements.Add(new pText(double.Parse(dr["productsubtotal"].ToString()).ToString("#,##0.00"), spmidBold3Itl, StringAlignment.Far));
                    #endregion
                }
                else if (((Settings.invoicePrintSettings)documentSettings).ItemStyle == 4)
                {
                    #region ItemStyle 4
                    //COMPOSE THE MAIN PART
                    pStrip tmp = new pStrip(0);
                    // Style 4 has the same row order and widths as style 3. It prints everything
                    // in the 6-unit fonts and ends each item with a thin grey rule.
                    itemLineCell.pElements.Add(tmp);

                    //NR
                    pCell itemCellNumber = new pCell(itemCellCe, 4f);
                    tmp.addCell(itemCellNumber);
                    itemindex++;
                    itemCellNumber.pElements.Add(new pText(itemindex + ".", spmidBoldItl, StringAlignment.Far));

                    pCell itemCellName = new pCell(itemCellIne, 96f);
                    tmp.addCell(itemCellName);
                    if (Settings.Module.StockControl)
                        itemCellName.pElements.Add(new pText(dr["productname"].ToString() + (bilanguage && dr["productengname"].ToString().Length > 0 ? " - " + dr["productengname"].ToString() : "") + ((dr["productfactorynum"].ToString() == "[]") ? "" : " [" + string.Join(", ", JsonConvert.DeserializeObject<string[]>(dr["productfactorynum"].ToString())) + "]"), spmidBoldItl, StringAlignment.Near));
                    else
                        itemCellName.pElements.Add(new pText(dr["productname"].ToString() + (bilanguage && dr["productengname"].ToString().Length > 0 ? " - " + dr["productengname"].ToString() : ""), spmidBoldItl, StringAlignment.Near));

                    if (dr["productcomment"].ToString() != "" || dr["nav_print"].ToString() != "")
                    {
                        pStrip tmpItemComment = new pStrip(0);
                        itemLineCell.pElements.Add(tmpItemComment);

                        pCell itemComment = new pCell(itemCellIne, 4f);
                        tmpItemComment.addCell(itemComment);//spacer cell
                        pCell itemCellComment = new pCell(itemCellCe, 92f);
                        tmpItemComment.addCell(itemCellComment);
                        itemCellComment.pElements.Add(new pText((dr["productcomment"].ToString() + "\n" + dr["nav_print"].ToString()).Trim(), spmidItl, StringAlignment.Near));
                        tmpItemComment.addCell(itemComment);//spacer cell
                    }

                    tmp = new pStrip(0);
                    itemLineCell.pElements.Add(tmp);

                    pCell itemComment1 = new pCell(itemCellIne, 4f);
                    tmp.addCell(itemComment1);
                    pCell itemCellArticleNumber = new pCell(itemCellCe, 13f);
                    tmp.addCell(itemCellArticleNumber);
                    itemCellArticleNumber.pElements.Add(new pText(dr["productcode"].ToString(), spmidItl, StringAlignment.Near));

                    pCell itemCellClassnum = new pCell(itemCellCe, 14f);
                    tmp.addCell(itemCellClassnum);
                    itemCellClassnum.pElements.Add(new pText(dr["productimportnum"].ToString(), spmidItl, StringAlignment.Near));

                    pCell itemCellDiscount1 = new pCell(itemCellIne, 12f);
                    tmp.addCell(itemCellDiscount1);
                    if (dr["productunit"].ToString() == "-")
                    {
                        itemCellDiscount1.pElements.Add(new pText("- -", spmidBoldItl, StringAlignment.Far));
                    }
                    else
                    {
                        itemCellDiscount1.pElements.Add(new pText(UnitFormatters.Get(dr["productunit"].ToString()).Format(Convert.ToDouble(dr["productquantity"]), true) + " " + dr["productunit"].ToString(), spmidBoldItl, StringAlignment.Far));
                    }
                    double productprice = Constants.Round(double.Parse(dr["productprice"].ToString()), 2) * (1 - (double.Parse(dr["productdiscount"].ToString()) / 100));
                    pCell itemCellNetUnitPrice = new pCell(itemCellCe, 12f);
                    tmp.addCell(itemCellNetUnitPrice);
                    itemCellNetUnitPrice.pElements.Add(new pText(productprice.ToString("#,##0.00"), spmidItl, StringAlignment.Far));

                    pCell itemCellTax = new pCell(itemCellCe, 9f);
                    tmp.addCell(itemCellTax);
                    itemCellTax.pElements.Add(new pText(foreignNoVAT ? "0 %" : string.Format("{0:0.##} %", double.Parse(dr["producttax"].ToString())), spmidItl, StringAlignment.Far));

                    pCell itemCellTotalPrice = new pCell(itemCellCe, 12f);
                    tmp.addCell(itemCellTotalPrice);
                    itemCellTotalPrice.pElements.Add(new pText(double.Parse(dr["productvalue"].ToString()).ToString("#,##0.00"), spmidItl, StringAlignment.Far));
                    pCell itemCellTotalTax = new pCell(itemCellIne, 12f);
                    tmp.addCell(itemCellTotalTax);
                    itemCellTotalTax.pElements.Add(new pText(double.Parse(dr["producttaxvalue"].ToString()).ToString("#,##0.00"), spmidItl, StringAlignment.Far));
                    pCell itemCellPriceSum = new pCell(itemCellIne, 12f);
                    tmp.addCell(itemCellPriceSum);
                    itemCellPriceSum.pElements.Add(new pText(double.Parse(dr["productsubtotal"].ToString()).ToString("#,##0.00"), spmidBoldItl, StringAlignment.Far));

                    // Separator after each style-4 item, drawn in an opaque light grey. It is part
                    // of the item block, so it moves with the item when the item goes to the next
                    // page.
                    itemLineCell.pElements.Add(new pHorizRule(0.5f, 0.25f, Color.FromArgb(255, 200, 200, 200)));

                    #endregion
                }
                else
                {
                    #region ItemStyle 1
                    //COMPOSE THE MAIN PART
                    pStrip tmp = new pStrip(0);
                    // Style 1 item: the first row carries the gross figures, the second row the
                    // codes and net figures, and an optional comment strip goes last.
                    itemLineCell.pElements.Add(tmp);
                    pStrip tmp2 = new pStrip(0);
                    itemLineCell.pElements.Add(tmp2);

                    //NR
                    pCell itemCellNumber = new pCell(itemCellCe, 4f);
                    tmp.addCell(itemCellNumber);
                    itemindex++;
                    itemCellNumber.pElements.Add(new pText(itemindex + ".", spmidBold2Itl, StringAlignment.Far));

                    pCell itemCellName = new pCell(itemCellIne, 45f);
                    tmp.addCell(itemCellName);
                    if (Settings.Module.StockControl)
                        itemCellName.pElements.Add(new pText(dr["productname"].ToString() + (bilanguage && dr["productengname"].ToString().Length > 0 ? " - " + dr["productengname"].ToString() : "") + ((dr["productfactorynum"].ToString() == "[]") ? "" : " [" + string.Join(", ", JsonConvert.DeserializeObject<string[]>(dr["productfactorynum"].ToString())) + "]"), spmidBold3Itl, StringAlignment.Near));
                    else
                        itemCellName.pElements.Add(new pText(dr["productname"].ToString() + (bilanguage && dr["productengname"].ToString().Length > 0 ? " - " + dr["productengname"].ToString() : ""), spmidBold3Itl, StringAlignment.Near));

                    pCell itemCellDiscount1 = new pCell(itemCellIne, 15f);
                    tmp.addCell(itemCellDiscount1);
                    if (dr["productunit"].ToString() == "-")
                    {
                        itemCellDiscount1.pElements.Add(new pText("- -", spmidBold3Itl, StringAlignment.Far));
                    }
                    else
                    {
                        itemCellDiscount1.pElements.Add(new pText(UnitFormatters.Get(dr["productunit"].ToString()).Format(Convert.ToDouble(dr["productquantity"]), true) + " " + dr["productunit"].ToString(), spmidBold3Itl, StringAlignment.Far));
                    }
                    // The gross unit price is producttaxprice reduced by the discount percent,
                    // without the rounding used for the net unit price below. Example:
                    // producttaxprice 127 with discount 10 gives 114.30.
                    double productprice = double.Parse(dr["producttaxprice"].ToString()) * (1 - (double.Parse(dr["productdiscount"].ToString()) / 100));
                    pCell itemCellGrossUnitPrice = new pCell(itemCellIne, 12f);
                    tmp.addCell(itemCellGrossUnitPrice);
                    itemCellGrossUnitPrice.pElements.Add(new pText(productprice.ToString("#,##0.00"), spmid3Itl, StringAlignment.Far));
                    pCell itemCellVAT = new pCell(itemCellIne, 12f);
                    tmp.addCell(itemCellVAT);
                    itemCellVAT.pElements.Add(new pText(double.Parse(dr["producttaxvalue"].ToString()).ToString("#,##0.00"), spmid3Itl, StringAlignment.Far));
                    pCell itemCellGrossTotalPrice = new pCell(itemCellIne, 12f);
                    tmp.addCell(itemCellGrossTotalPrice);
                    itemCellGrossTotalPrice.pElements.Add(new pText(double.Parse(dr["productsubtotal"].ToString()).ToString("#,##0.00"), spmidBold3Itl, StringAlignment.Far));

                    //COMPOSE THE "COMMENT" PART
                    pCell itemCellComment = new pCell(itemCellIne, 4f);
                    // The details row starts with an empty width-4 cell so the codes line up under
                    // the name rather than under the item number.
                    tmp2.addCell(itemCellComment);//spacer cell

                    itemCellComment = new pCell(itemCellCe, 17f);
                    tmp2.addCell(itemCellComment);//number

                    itemCellComment.pElements.Add(new pText(dr["productcode"].ToString(), spmid2Itl, StringAlignment.Near));

                    itemCellComment = new pCell(itemCellCe, 22f);
                    tmp2.addCell(itemCellComment);
                    itemCellComment.pElements.Add(new pText(dr["productimportnum"].ToString(), spmid2Itl, StringAlignment.Near));

                    pCell itemCellListPrice = new pCell(itemCellCe, 12f);
                    tmp2.addCell(itemCellListPrice);
                    // List price and discount values are printed only for ItemStyle 1, matching
                    // the header. The list price is productprice unrounded. The discount uses
                    // {0:0.00}, so 10 prints as 10.00 %.
                    if (((Settings.invoicePrintSettings)documentSettings).ItemStyle == 1)
                    {
                        itemCellListPrice.pElements.Add(new pText(double.Parse(dr["productprice"].ToString()).ToString("#,##0.00"), spmid2Itl, StringAlignment.Far));
                    }

                    pCell itemCellDiscount = new pCell(itemCellCe, 9f);
                    tmp2.addCell(itemCellDiscount);
                    if (((Settings.invoicePrintSettings)documentSettings).ItemStyle == 1)
                    {
                        itemCellDiscount.pElements.Add(new pText(string.Format("{0:0.00} %", double.Parse(dr["productdiscount"].ToString())), spmid2Itl, StringAlignment.Far));
                    }

                    pCell itemCellGrossUnitPrice1 = new pCell(itemCellCe, 12f);
                    tmp2.addCell(itemCellGrossUnitPrice1);
                    // The variable is reused, now for the net unit price, using the same
                    // rounded-price formula as the other styles.
                    productprice = Constants.Round(double.Parse(dr["productprice"].ToString()), 2) * (1 - (double.Parse(dr["productdiscount"].ToString()) / 100));
                    itemCellGrossUnitPrice1.pElements.Add(new pText(productprice.ToString("#,##0.00"), spmid2Itl, StringAlignment.Far));

                    pCell itemCellVAT1 = new pCell(itemCellCe, 12f);
                    tmp2.addCell(itemCellVAT1);
                    itemCellVAT1.pElements.Add(new pText(foreignNoVAT ? "0 %" : string.Format("{0:0.##} %", double.Parse(dr["producttax"].ToString())), spmid2Itl, StringAlignment.Far));

                    pCell itemCellNetGrossTotalPrice = new pCell(itemCellCe, 12f);
                    tmp2.addCell(itemCellNetGrossTotalPrice);
                    itemCellNetGrossTotalPrice.pElements.Add(new pText(double.Parse(dr["productvalue"].ToString()).ToString("#,##0.00"), spmid2Itl, StringAlignment.Far));

                    // The comment strip comes after both rows here, with the same condition and
                    // the same 4+92+4 layout as in the other styles.
                    if (dr["productcomment"].ToString() != "" || dr["nav_print"].ToString() != "")
                    {
                        pStrip tmpItemComment = new pStrip(0);
                        itemLineCell.pElements.Add(tmpItemComment);

                        pCell itemCommento = new pCell(itemCellIne, 4f);
                        tmpItemComment.addCell(itemCommento);//spacer cell
                        pCell itemCellComment2 = new pCell(itemCellCe, 92f);
                        tmpItemComment.addCell(itemCellComment2);
                        itemCellComment2.pElements.Add(new pText((dr["productcomment"].ToString() + "\n" + dr["nav_print"].ToString()).Trim(), spmid3Itl, StringAlignment.Near));
                        tmpItemComment.addCell(itemCommento);//spacer cell
                    }
                    #endregion
                }

                #endregion
            }

            #endregion

            #region summaryFooter

            // Summary block placed once after the last item. It holds the items total, the tax
            // table, the optional rounding row, the grand total with its written form or exchange
            // rate, and the signature lines. compose measures it as a whole, so it is never split
            // across pages.
            summaryFooter = new pCell(10f);
            summaryFooter.borderwidth = tblborder;
            summaryFooter.padding = zeropad;

            float[] sumpads = { 2, 0, 2, 0 };

            pCell summaryCell = new pCell(10f);
            summaryCell.borderwidth = tblborder;
            summaryCell.bordercolor = Color.Blue;
            summaryCell.padding = sumpads;

            summaryFooter.pElements.Add(new pHorizRule(1f, 3f));

            Font spmidsp = new Font("Arial", 9f, FontStyle.Regular);
            Font spmidsp2 = new Font("Arial", 10f, FontStyle.Bold);
            Font spmidsp3 = new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic);

            #region Summary - items sum
            pStrip tmpSumm = new pStrip(0);
            summaryFooter.pElements.Add(tmpSumm);

            pCell sumCell = new pCell(summaryCell, 50);
            tmpSumm.addCell(sumCell);
            sumCell.pElements.Add(new pText("Tételek összege" + (bilanguage ? " / Sum of items" : ""), spmidsp, StringAlignment.Near));

            sumCell = new pCell(summaryCell, 50);
            tmpSumm.addCell(sumCell);
            // The items total is the invoice row's price, not a sum over the item rows.
            sumCell.pElements.Add(new pText(double.Parse(invoiceDR["price"].ToString()).ToString("#,##0.00"), spmidsp, StringAlignment.Far));
            #endregion

            #region Summary - taxes sum
            // Tax table of four cells with widths 40, 20, 20 and 20. After a caption it shows rate
            // names, bases and tax sums, one line per entry of the parallel tax lists, or a single
            // tax-free line on foreign no-VAT invoices.
            pStrip tmpTax = new pStrip(0);
            summaryFooter.pElements.Add(tmpTax);

            pCell taxCell = new pCell(summaryCell, 40);
            tmpTax.addCell(taxCell);
            taxCell.pElements.Add(new pText("Adótartalom", spmidsp, StringAlignment.Near));
            if (bilanguage) taxCell.pElements.Add(new pText("Summary of tax", spmidsp, StringAlignment.Near));

            taxCell = new pCell(summaryCell, 20);
            tmpTax.addCell(taxCell);
            taxCell.pElements.Add(new pText("ÁFA kulcs", spmidsp3, StringAlignment.Near));
            if (bilanguage) taxCell.pElements.Add(new pText("VAT rate", spmidsp3, StringAlignment.Near));
            // On foreign no-VAT invoices the per-tax lists are ignored, even if items carry
            // different tax names.
            if (foreignNoVAT) taxCell.pElements.Add(new pText((bilanguage ? "ÁFA mentes / VAT free" : "ÁFA mentes"), spmidsp, StringAlignment.Near));
            else for (int i = 0; i < taxTypes.Count; i++)
                {
                    taxCell.pElements.Add(new pText(taxTypes[i], spmidsp, StringAlignment.Near));
                    // On non-HUF invoices each tax sum gets a second line with its HUF value. The
                    // name and base columns therefore add a blank line per entry, so the lines
                    // stay level across columns.
                    if (!inHUF) taxCell.pElements.Add(new pText(" ", spmidsp, StringAlignment.Near));
                }

            taxCell = new pCell(summaryCell, 20);
            tmpTax.addCell(taxCell);
            taxCell.pElements.Add(new pText("ÁFA alap", spmidsp3, StringAlignment.Far));
            if (bilanguage) taxCell.pElements.Add(new pText("Net value", spmidsp3, StringAlignment.Far));
            // On foreign no-VAT invoices the base is the whole invoice price and the tax is the
            // fixed text 0,00.
            if (foreignNoVAT) taxCell.pElements.Add(new pText(double.Parse(invoiceDR["price"].ToString()).ToString("#,##0.00"), spmidsp, StringAlignment.Far));
            else for (int i = 0; i < taxTypes.Count; i++)
                {
                    taxCell.pElements.Add(new pText(taxBases[i].ToString("#,##0.00"), spmidsp, StringAlignment.Far));
                    if (!inHUF) taxCell.pElements.Add(new pText(" ", spmidsp, StringAlignment.Near));
                }

            taxCell = new pCell(summaryCell, 20);
            tmpTax.addCell(taxCell);
            taxCell.pElements.Add(new pText("ÁFA érték", spmidsp3, StringAlignment.Far));
            if (bilanguage) taxCell.pElements.Add(new pText("VAT price", spmidsp3, StringAlignment.Far));
            if (foreignNoVAT) taxCell.pElements.Add(new pText("0,00", spmidsp, StringAlignment.Far));
            else for (int i = 0; i < taxTypes.Count; i++)
                {
                    taxCell.pElements.Add(new pText(taxSums[i].ToString("#,##0.00"), spmidsp, StringAlignment.Far));
                    // HUF equivalent of the tax sum is taxSums[i] times currencyValue. For
                    // example, 27 at a currencyValue of 400 prints 10,800.00 HUF, with separators
                    // following the culture.
                    if (!inHUF) taxCell.pElements.Add(new pText((taxSums[i] * currencyValue).ToString("#,##0.00") + " HUF", new Font("Arial", 7f, FontStyle.Italic), StringAlignment.Far));
                }


            #endregion

            #region Summary - totalsum
            // The rounding row appears only on HUF invoices.
            if (inHUF)
            {
                pStrip tmpSumm2 = new pStrip(0);
                summaryFooter.pElements.Add(tmpSumm2);

                pCell roundCell = new pCell(summaryCell, 50);
                tmpSumm2.addCell(roundCell);
                roundCell.pElements.Add(new pText("Kerekítés", spmidsp, StringAlignment.Near));

                roundCell = new pCell(summaryCell, 50);
                tmpSumm2.addCell(roundCell);
                // Rounding is totalprice minus the sum of the item subtotals. With subtotals
                // 1000.40 and 500.30 and a totalprice of 1501 it prints 0.30, and a negative
                // difference prints with a minus sign.
                roundCell.pElements.Add(new pText((double.Parse(invoiceDR["totalprice"].ToString()) - invoiceSum).ToString("#,##0.00"), spmidsp, StringAlignment.Far));
            }
            #endregion

            #region Summary - exchange value
            summaryFooter.pElements.Add(new pHorizRule(1f, 3f));

            pStrip tmpSumm3 = new pStrip(0);
            summaryFooter.pElements.Add(tmpSumm3);

            pCell totalCell = new pCell(summaryCell, 50);
            tmpSumm3.addCell(totalCell);
            totalCell.pElements.Add(new pText("VÉGÖSSZEG" + (bilanguage ? " / TOTAL VALUE" : ""), spmidsp2, StringAlignment.Near));

            totalCell = new pCell(summaryCell, 50);
            tmpSumm3.addCell(totalCell);
            // The grand total is totalprice. On HUF invoices the fraction is cut off by
            // Math.Truncate, not rounded, so 1501.60 shows as 1,501.00. A non-numeric totalprice
            // makes double.Parse throw.
            double fsum = double.Parse(invoiceDR["totalprice"].ToString());
            if (inHUF) fsum = Math.Truncate(fsum);
            totalCell.pElements.Add(new pSpacer(4f));
            totalCell.pElements.Add(new pText(fsum.ToString("#,##0.00") + " " + invoiceDR["currency"].ToString(), spmidsp2, StringAlignment.Far));
            // HUF invoices add the amount in words from Util.WrittenForm as a separate line under
            // the total strip. Other currencies instead get an exchange-rate line inside the total
            // cell, with currencyValue printed as stored.
            if (inHUF) summaryFooter.pElements.Add(new pText("Azaz: " + Util.WrittenForm(fsum) + " HUF", spmidsp2, StringAlignment.Far));
            else totalCell.pElements.Add(new pText("Árfolyam / Exchange rate: (1 " + invoiceDR["currency"].ToString() + " = " + invoiceDR["currencyValue"].ToString() + " HUF)", new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
            // Fixed 100-unit gap before the signature strip; it counts in the summary height
            // compose checks.
            summaryFooter.pElements.Add(new pSpacer(100f));
            #endregion

            // Signature strip split 2+3+2+3+2. The same padding cell object is added three times
            // around the two signature spots, and each spot is a rule over its caption.
            pStrip tmpsignstripe = new pStrip(0);
            summaryFooter.pElements.Add(tmpsignstripe);
            pCell signleftpadding = new pCell(summaryCell, 2);
            tmpsignstripe.addCell(signleftpadding);
            pCell signleftspot = new pCell(summaryCell, 3);
            tmpsignstripe.addCell(signleftspot);
            signleftspot.pElements.Add(new pHorizRule(0.5f, 5f));
            signleftspot.pElements.Add(new pText("SZÁMLÁT KIÁLLÍTOTTA", new Font("Arial", 8f, FontStyle.Bold), StringAlignment.Center));
            if (bilanguage) signleftspot.pElements.Add(new pText("ISSUED BY", new Font("Arial", 8f, FontStyle.Bold), StringAlignment.Center));
            tmpsignstripe.addCell(signleftpadding);
            pCell signrightspot = new pCell(summaryCell, 3);
            tmpsignstripe.addCell(signrightspot);
            signrightspot.pElements.Add(new pHorizRule(0.5f, 5f));
            signrightspot.pElements.Add(new pText("ÁTVÉTEL ELISMERÉSE", new Font("Arial", 8f, FontStyle.Bold), StringAlignment.Center));
            if (bilanguage) signrightspot.pElements.Add(new pText("RECIPIENT", new Font("Arial", 8f, FontStyle.Bold), StringAlignment.Center));
            tmpsignstripe.addCell(signleftpadding);
            summaryFooter.pElements.Add(new pSpacer(10f));

            #endregion

            #region softwareFooter

            // Footer placed at the bottom of every page. compose subtracts its height before
            // placing anything else, so the rest of the page is measured against what remains.
            softwareFooter = new pCell(10f);
            softwareFooter.borderwidth = tblborder;
            float[] sw = { 2, 0, 0, 0 };
            softwareFooter.padding = sw;
            softwareFooter.pElements.Add(new pHorizRule(0.25f, 2f));
            softwareFooter.pElements.Add(new pText(Constants.documentSoftwareFooter, new Font("Arial", 6f, FontStyle.Regular), StringAlignment.Near));
            #endregion
        }

        #region make...

        /// <summary>
        /// Builds the brought-forward block for the top of a continuation page from the running
        /// totals at the last break. It shows the item count and the net, tax and gross subtotals
        /// in widths 40, 20, 20 and 20, followed by a rule. compose adds it once, right after the
        /// secondary header of the next page.
        /// </summary>
        private pCell makePageHeader(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal)
        {
            Font spmidsp = new Font("Arial", 8f, FontStyle.Regular);
            Font spmidsp2 = new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic);
            float[] zeropad = { 0, 0, 0, 0 };
            float[] smallpadt = { 2, 0, 2, 0 };

            pCell pc = new pCell(10f);
            float[] tblborder = { 0, 0, 0, 0 };
            pc.borderwidth = tblborder;
            pc.padding = zeropad;

            pCell sumCell = new pCell(10f);
            sumCell.borderwidth = tblborder;
            sumCell.bordercolor = Color.Blue;
            sumCell.padding = smallpadt;

            pStrip ps = new pStrip(0);
            pc.pElements.Add(ps);

            pCell pc1 = new pCell(sumCell, 40);
            ps.addCell(pc1);
            pc1.pElements.Add(new pText("Áthozat", spmidsp2, StringAlignment.Near));
            // The bilingual line adds the English heading under the Hungarian one. The count line
            // repeats itemCount in both languages.
            if (bilanguage) pc1.pElements.Add(new pText("Amount brought forward", spmidsp2, StringAlignment.Near));
            pc1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? " / " + itemCount + " items" : ""), spmidsp, StringAlignment.Near));

            pCell pc2 = new pCell(sumCell, 20f);
            ps.addCell(pc2);
            pc2.pElements.Add(new pText("Nettó részösszeg", spmidsp2, StringAlignment.Far));
            if (bilanguage) pc2.pElements.Add(new pText("Net subtotal", spmidsp2, StringAlignment.Far));
            pc2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), spmidsp, StringAlignment.Far));

            pCell pc2b = new pCell(sumCell, 20f);
            ps.addCell(pc2b);
            pc2b.pElements.Add(new pText("ÁFA tartalom", spmidsp2, StringAlignment.Far));
            if (bilanguage) pc2b.pElements.Add(new pText("VAT subtotal", spmidsp2, StringAlignment.Far));
            pc2b.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), spmidsp, StringAlignment.Far));

            pCell pc3 = new pCell(sumCell, 20f);
            ps.addCell(pc3);
            pc3.pElements.Add(new pText("Bruttó részösszeg", spmidsp2, StringAlignment.Far));
            if (bilanguage) pc3.pElements.Add(new pText("Gross subtotal", spmidsp2, StringAlignment.Far));
            pc3.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), spmidsp, StringAlignment.Far));

            pc.pElements.Add(new pHorizRule(0.5f, 2f));

            return pc;
        }
        /// <summary>
        /// Builds the carried-forward block for the bottom of a page. It has the same figures and
        /// widths as makePageHeader, with a rule above and below. compose builds one for every item
        /// it tries, only to reserve its height, and places it only when a page breaks.
        /// </summary>
        private pCell makePageFooter(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal)
        {
            Font spmidsp = new Font("Arial", 8f, FontStyle.Regular);
            Font spmidsp2 = new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic);
            float[] zeropad = { 0, 0, 0, 0 };
            float[] smallpadt = { 2, 0, 2, 0 };

            pCell pc = new pCell(10f);
            float[] tblborder = { 0, 0, 0, 0 };
            pc.borderwidth = tblborder;
            pc.padding = zeropad;

            pCell sumCell = new pCell(10f);
            sumCell.borderwidth = tblborder;
            sumCell.bordercolor = Color.Blue;
            sumCell.padding = smallpadt;

            pc.pElements.Add(new pHorizRule(0.5f, 2f));

            pStrip ps = new pStrip(0);
            pc.pElements.Add(ps);

            pCell pc1 = new pCell(sumCell, 40);
            ps.addCell(pc1);
            pc1.pElements.Add(new pText("Átvitel", spmidsp2, StringAlignment.Near));
            if (bilanguage) pc1.pElements.Add(new pText("Amount bring forward", spmidsp2, StringAlignment.Near));
            pc1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? " / " + itemCount + " items" : ""), spmidsp, StringAlignment.Near));

            pCell pc2 = new pCell(sumCell, 20f);
            ps.addCell(pc2);
            pc2.pElements.Add(new pText("Nettó részösszeg", spmidsp2, StringAlignment.Far));
            if (bilanguage) pc2.pElements.Add(new pText("Net subtotal", spmidsp2, StringAlignment.Far));
            pc2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), spmidsp, StringAlignment.Far));

            pCell pc2b = new pCell(sumCell, 20f);
            ps.addCell(pc2b);
            pc2b.pElements.Add(new pText("ÁFA tartalom", spmidsp2, StringAlignment.Far));
            if (bilanguage) pc2b.pElements.Add(new pText("VAT subtotal", spmidsp2, StringAlignment.Far));
            pc2b.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), spmidsp, StringAlignment.Far));

            pCell pc3 = new pCell(sumCell, 20f);
            ps.addCell(pc3);
            pc3.pElements.Add(new pText("Bruttó részösszeg", spmidsp2, StringAlignment.Far));
            if (bilanguage) pc3.pElements.Add(new pText("Gross subtotal", spmidsp2, StringAlignment.Far));
            pc3.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), spmidsp, StringAlignment.Far));

            pc.pElements.Add(new pHorizRule(0.5f, 2f));

            return pc;
        }
        /// <summary>
        /// Builds the compact header of every page after the first: invoice number, title and page
        /// text in widths 3, 2 and 3, then a rule. Each call registers its page text in
        /// pageNumTexts. It must therefore be called exactly once per continuation page, or the
        /// final page count will be wrong.
        /// </summary>
        private pCell makeSecondaryHeader()
        {
            Font spmidsp = new Font("Arial", 8f, FontStyle.Regular);
            Font spmidsp2 = new Font("Arial", 8f, FontStyle.Bold);
            Font spmidsp3 = new Font("Arial", 10f, FontStyle.Bold);
            float[] zeropad = { 0, 0, 0, 0 };

            pCell pc = new pCell(10f);
            float[] tblborder = { 0, 0, 0, 0 };
            pc.borderwidth = tblborder;
            pc.padding = zeropad;

            pStrip ps = new pStrip(0);
            pCell pc1 = new pCell(3f);
            pc1.borderwidth = tblborder;
            pc1.padding = zeropad;
            ps.addCell(pc1);
            pCell pc2 = new pCell(2f);
            pc2.borderwidth = tblborder;
            pc2.padding = zeropad;
            ps.addCell(pc2);
            pCell pc3 = new pCell(3f);
            pc3.borderwidth = tblborder;
            pc3.padding = zeropad;
            ps.addCell(pc3);

            pc1.pElements.Add(new pSpacer(2f));
            pText swleft = new pText("Számlaszám" + (bilanguage ? " / Invoice no." : "") + ": " + invoiceDR["invoicenum"].ToString(), spmidsp2, StringAlignment.Near);
            pc1.pElements.Add(swleft);

            pc2.pElements.Add(new pText(iTitle, spmidsp3, StringAlignment.Center));
            pc3.pElements.Add(new pSpacer(2f));
            pText swright = new pText("Oldal" + (bilanguage ? " / Page" : "") + ": x / x", spmidsp, StringAlignment.Far);
            pc3.pElements.Add(swright);
            // Registering the text here is what lets compose number the page once the total page
            // count is known.
            pageNumTexts.Add(swright);

            pc.pElements.Add(ps);
            pc.pElements.Add(new pHorizRule(0.5f, 2f));

            return pc;
        }
        /// <summary>
        /// Builds the heading placed before the first item of a product group: a spacer, a thin
        /// rule, the group name on a light grey full-width cell and another spacer.
        /// </summary>
        private pCell makeGroupHeader(string group)
        {
            Font itemMidBoldItl = new Font("Arial", 8f, FontStyle.Bold);
            float[] zeropad = { 0, 0, 0, 0 };
            float[] smallpadb = { 2, 0, 2, 0 };

            pCell pc = new pCell(10f);
            float[] tblborder = { 0, 0, 0, 0 };
            pc.borderwidth = tblborder;
            pc.padding = zeropad;

            pCell itemCell = new pCell(10f);
            itemCell.borderwidth = tblborder;
            itemCell.bordercolor = Color.Blue;
            itemCell.padding = smallpadb;

            pc.pElements.Add(new pSpacer(3f));
            pc.pElements.Add(new pHorizRule(0.5f, 0.5f));

            pCell itemCellBg = new pCell(itemCell, 100f);
            itemCellBg.pElements.Add(new pText(group, itemMidBoldItl, StringAlignment.Near));
            // Same opaque light grey as the group summary cells, so a group's heading and
            // subtotals match.
            itemCellBg.bgcolor = Color.FromArgb(255, 230, 230, 230);
            pc.pElements.Add(itemCellBg);

            pc.pElements.Add(new pSpacer(3f));
            return pc;
        }
        /// <summary>
        /// Builds the grey subtotal block that follows the last item of a group, with the group's
        /// item count and its net, tax and gross subtotals. compose first calls it with zeros only
        /// to measure its height, then calls it again with the real totals when it places it.
        /// </summary>
        private pCell makeGroupSummary(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal)
        {
            Font spmidsp = new Font("Arial", 6f, FontStyle.Regular);
            Font spmidsp2 = new Font("Arial", 6f, FontStyle.Bold | FontStyle.Italic);
            float[] zeropad = { 0, 0, 0, 0 };
            float[] smallpadt = { 2, 0, 2, 0 };

            pCell pc = new pCell(10f);
            float[] tblborder = { 0, 0, 0, 0 };
            pc.borderwidth = tblborder;
            pc.padding = zeropad;

            pCell sumCell = new pCell(10f);
            sumCell.borderwidth = tblborder;
            sumCell.bordercolor = Color.Blue;
            sumCell.padding = smallpadt;

            pStrip ps = new pStrip(0);
            pc.pElements.Add(ps);

            pCell pc1 = new pCell(sumCell, 40);
            ps.addCell(pc1);
            pc1.pElements.Add(new pText("Csoport részösszegek", spmidsp2, StringAlignment.Near));
            if (bilanguage) pc1.pElements.Add(new pText("Group summary", spmidsp2, StringAlignment.Near));
            pc1.pElements.Add(new pText(itemCount + " tétel" + (bilanguage ? " / " + itemCount + " items" : ""), spmidsp, StringAlignment.Near));
            pc1.bgcolor = Color.FromArgb(255, 230, 230, 230);

            pCell pc2 = new pCell(sumCell, 20);
            ps.addCell(pc2);
            pc2.pElements.Add(new pText("Nettó részösszeg", spmidsp2, StringAlignment.Far));
            if (bilanguage) pc2.pElements.Add(new pText("Net subtotal", spmidsp2, StringAlignment.Far));
            pc2.pElements.Add(new pText(itemSubvalue.ToString("#,##0.00"), spmidsp, StringAlignment.Far));
            pc2.bgcolor = Color.FromArgb(255, 230, 230, 230);

            pCell pc2b = new pCell(sumCell, 20);
            ps.addCell(pc2b);
            pc2b.pElements.Add(new pText("ÁFA tartalom", spmidsp2, StringAlignment.Far));
            if (bilanguage) pc2b.pElements.Add(new pText("VAT subtotal", spmidsp2, StringAlignment.Far));
            pc2b.pElements.Add(new pText(itemSubtax.ToString("#,##0.00"), spmidsp, StringAlignment.Far));
            pc2b.bgcolor = Color.FromArgb(255, 230, 230, 230);

            pCell pc3 = new pCell(sumCell, 20);
            ps.addCell(pc3);
            pc3.pElements.Add(new pText("Bruttó részösszeg", spmidsp2, StringAlignment.Far));
            if (bilanguage) pc3.pElements.Add(new pText("Gross subtotal", spmidsp2, StringAlignment.Far));
            pc3.pElements.Add(new pText(itemSubtotal.ToString("#,##0.00"), spmidsp, StringAlignment.Far));
            pc3.bgcolor = Color.FromArgb(255, 230, 230, 230);

            pc.pElements.Add(new pHorizRule(0.5f, 0.5f));
            pc.pElements.Add(new pSpacer(3f));

            return pc;
        }

        #endregion

        /// <summary>
        /// Progress flags kept in fields across the pages of a layout. items_done is set once every
        /// item row has been placed, and summary_done once the summary block is on a page.
        /// </summary>
        bool items_done = false;
        bool summary_done = false;

        /// <summary>
        /// Splits the prepared blocks into pages, each a list of elements added to pages. On each
        /// page it reserves the software footer and places the header and item header. It then adds
        /// items while each fits with room for a carried-forward footer, and after the items come
        /// the summary and as much foot text as fits. gfx is either a GDI+ Graphics or a PdfSharp
        /// XGraphics. Placed rows are removed and the flags stay set, so each instance is laid out
        /// once.
        /// </summary>
        public override void compose(object gfx, RectangleF marginBounds)
        {
            // Starts a fresh page list, replacing any earlier one.
            pages = new ArrayList();

            // done means another page must be built. Each page clears it first, and a page break,
            // a summary that does not fit, or leftover foot text sets it again.
            bool done = true;

            //summaryvars initialization
            int svcount = 0;
            // Running totals of every placed item: count, net value, tax and gross subtotal. They
            // feed the carried-forward footer of one page and the brought-forward header of the
            // next.
            double svstotalprice = 0;
            double svstotaltax = 0;
            double svssubtotal = 0;

            //summary initialization
            string svcurgroup = "";
            // svcurgroup is the group of the last placed item. The csv values are the running
            // totals of the current group and are reset whenever a group header is placed.
            int csvcount = 0;
            double csvtotalprice = 0;
            double csvtotaltax = 0;
            double csvssubtotal = 0;

            pCell pageheader = null;
            pCell pagefooter = null;

            // Filled by the measuring calls with the number of characters and lines of foot text
            // that fit in the remaining height.
            int charactersFitted = 0, linesFilled = 0;

            while (done)
            {
                done = false;

                ArrayList page = new ArrayList();
                RectangleF bounds = marginBounds;
                // Usable height left on this page, starting from the margin height minus the
                // software footer and one extra unit. Every element placed below subtracts its own
                // height from it.
                float curheight = marginBounds.Height - softwareFooter.getHeight(gfx, bounds) - 1f;

                //draw the header
                if (firstpage)
                {
                    // Only the first page gets the full header. Later pages get the secondary
                    // header and, if a break left one, the brought-forward block.
                    page.Add(primeHeader);
                    curheight -= primeHeader.getHeight(gfx, bounds);
                    firstpage = false;
                }
                else
                {
                    // Built per page because each call adds a new page text to pageNumTexts.
                    pCell secondaryHeader = makeSecondaryHeader();
                    page.Add(secondaryHeader);
                    curheight -= secondaryHeader.getHeight(gfx, bounds);

                    if (pageheader != null)
                    {
                        page.Add(pageheader);
                        curheight -= pageheader.getHeight(gfx, bounds);
                        pageheader = null;
                    }
                }

                // The item column header repeats on each page while items remain. Pages that only
                // carry the summary or the foot text leave it out.
                if (!items_done)
                {
                    page.Add(itemHeader);
                    curheight -= itemHeader.getHeight(gfx, bounds);
                }

                //iterate through itemlines
                while (true)
                {
                    //if there are no more itemlines...
                    if (itemsDT.Rows.Count < 1)
                    {
                        // Reached once every row has been removed. On pages after the summary it
                        // is reached at once, so those pages hold no items.
                        items_done = true;                      //all itemlines were drawn
                        break;
                    }

                    //fetch the next line (cell) and see if it all fits in the current page
                    DataRow itemR = itemsDT.Rows[0];
                    // The next item is always at index 0, because each placed row and its block
                    // are removed at the end of the pass.
                    pCell itemC = (pCell)itemLines[0];

                    //new group (if it is necessary)
                    pCell newGroupC = null;
                    // A group header is needed when the item's group differs from the last placed
                    // item's group and is not empty. Example with groups A, A and an empty group:
                    // the first A gets a header, the second A does not, and the ungrouped item
                    // gets none.
                    if (svcurgroup != itemR["productgroup"].ToString() && itemR["productgroup"].ToString() != "")
                        newGroupC = makeGroupHeader(itemR["productgroup"].ToString());

                    //check if it is the end of the previous group
                    pCell newEndGroupC = null;
                    // A group summary follows an item when the next item is in another group or
                    // when this is the last item, but only if its own group is non-empty. With
                    // groups A, A, B, the second A and the B each get one. The zero-valued block
                    // is only used for its height.
                    if (itemsDT.Rows.Count > 1)
                    {
                        DataRow nextitemR = itemsDT.Rows[1];
                        if (itemR["productgroup"].ToString() != nextitemR["productgroup"].ToString() && itemR["productgroup"].ToString() != "")
                            newEndGroupC = makeGroupSummary(0, 0, 0, 0);

                    }
                    else if (itemR["productgroup"].ToString() != "")
                        newEndGroupC = makeGroupSummary(0, 0, 0, 0);

                    // This footer holds the totals before this item and is built to reserve its
                    // height. The item is placed only if the margin left exceeds footer, item,
                    // group header and group summary together. With 100 left, a 12 footer, a 20
                    // item and a 10 header, 42 < 100 places the item and leaves 70. An exact fit
                    // breaks the page.
                    pagefooter = makePageFooter(svcount, svstotalprice, svstotaltax, svssubtotal);

                    //if it fits, add it to the current page
                    if (curheight > pagefooter.getHeight(gfx, bounds) + itemC.getHeight(gfx, bounds) + (newGroupC == null ? 0 : newGroupC.getHeight(gfx, bounds)) + (newEndGroupC == null ? 0 : newEndGroupC.getHeight(gfx, bounds)))
                    {
                        if (newGroupC != null)
                        {
                            page.Add(newGroupC);
                            curheight -= newGroupC.getHeight(gfx, bounds);

                            //reset group summaryvars
                            csvcount = 0;
                            // Group totals restart with each new group header.
                            csvtotalprice = 0;
                            csvtotaltax = 0;
                            csvssubtotal = 0;
                        }

                        page.Add(itemC);
                        curheight -= itemC.getHeight(gfx, bounds);

                        // Updated only when an item is placed, so a header is not repeated for the
                        // same group on the next page.
                        svcurgroup = itemR["productgroup"].ToString();

                        //modify summaryvars to new values
                        svcount++;
                        // The same three columns are added to the whole-invoice totals and to the
                        // group totals.
                        svstotalprice += double.Parse(itemR["productvalue"].ToString());
                        svstotaltax += double.Parse(itemR["producttaxvalue"].ToString());
                        svssubtotal += double.Parse(itemR["productsubtotal"].ToString());

                        //modify groupvars to new values
                        csvcount++;
                        csvtotalprice += double.Parse(itemR["productvalue"].ToString());
                        csvtotaltax += double.Parse(itemR["producttaxvalue"].ToString());
                        csvssubtotal += double.Parse(itemR["productsubtotal"].ToString());

                        // The group summary is rebuilt with the group totals including this item
                        // before it is placed. Its height was reserved with the zero-valued
                        // version.
                        if (newEndGroupC != null)
                        {
                            newEndGroupC = makeGroupSummary(csvcount, csvtotalprice, csvtotaltax, csvssubtotal);
                            page.Add(newEndGroupC);
                            curheight -= newEndGroupC.getHeight(gfx, bounds);
                        }

                        // Removing from both lists keeps itemLines[0] paired with itemsDT.Rows[0].
                        itemLines.RemoveAt(0);
                        itemsDT.Rows.RemoveAt(0);
                    }
                    else
                    {
                        // Page break. The carried-forward footer with the totals so far is placed,
                        // and the matching brought-forward header is built for the next page, so
                        // both show the same figures.
                        page.Add(pagefooter);
                        curheight -= pagefooter.getHeight(gfx, bounds);
                        //start a new page
                        pageheader = makePageHeader(svcount, svstotalprice, svstotaltax, svssubtotal);
                        done = true;
                        break;
                    }
                }

                // Once all items are placed, the summary goes on the page only if it fits whole.
                // Otherwise the page ends with a carried-forward footer, and the next page starts
                // with the brought-forward block and tries again.
                if (items_done && !summary_done)
                {
                    // Unlike the item test, no footer height is reserved here, since nothing is
                    // carried forward after the summary.
                    if (curheight > summaryFooter.getHeight(gfx, bounds))
                    {
                        page.Add(summaryFooter);
                        curheight -= summaryFooter.getHeight(gfx, bounds);
                        summary_done = true;
                    }
                    else
                    {
                        //make page foot
                        pagefooter = makePageFooter(svcount, svstotalprice, svstotaltax, svssubtotal);
                        pageheader = makePageHeader(svcount, svstotalprice, svstotaltax, svssubtotal);
                        page.Add(pagefooter);
                        curheight -= pagefooter.getHeight(gfx, bounds);
                        done = true;
                    }
                }

                // After the summary, as much foot text as fits in the remaining height is placed.
                // The rest is kept for the next page, which then holds only the secondary header
                // and more foot text.
                if (summary_done)
                {
                    // GDI+ measuring uses word trimming and LineLimit, so charactersFitted counts
                    // only whole lines that fit in the remaining height at 8-unit Arial.
                    if (gfx is Graphics)
                    {
                        StringFormat strf = new StringFormat(StringFormat.GenericDefault);
                        strf.Trimming = StringTrimming.Word;
                        strf.Alignment = StringAlignment.Near;
                        strf.FormatFlags |= StringFormatFlags.LineLimit;
                        SizeF reqSize = new SizeF(bounds.Width, curheight);
                        ((Graphics)gfx).MeasureString(footinfoText, new Font("Arial", 8f, FontStyle.Regular), reqSize, strf, out charactersFitted, out linesFilled);
                    }
                    else
                    {
                        // The PdfSharp branch measures the same text with an 8-unit Arial, the
                        // page width and the remaining height, and reports the characters and
                        // lines that fit.
                        PdfSharp.Drawing.XRect reqSize = new PdfSharp.Drawing.XRect(0, 0, bounds.Width, curheight);
                        PdfSharp.Drawing.Layout.XTextFormatter tormat = new PdfSharp.Drawing.Layout.XTextFormatter((PdfSharp.Drawing.XGraphics)gfx);
                        PdfSharp.Drawing.XFont fgot = new PdfSharp.Drawing.XFont("Arial", 8, PdfSharp.Drawing.XFontStyleEx.Regular, new PdfSharp.Drawing.XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode, PdfSharp.Pdf.PdfFontEmbedding.Default));
                        tormat.MeasureString(footinfoText, fgot, reqSize, PdfSharp.Drawing.Layout.XParagraphAlignment.Left, ref charactersFitted, ref linesFilled);
                    }
                    // The fitting prefix is placed and cut off the front of footinfoText. Any
                    // remainder sets done, so another page is built for it.
                    pText t = new pText(footinfoText.Substring(0, charactersFitted), new Font("Arial", 8f, FontStyle.Regular), StringAlignment.Near);
                    page.Add(t);
                    curheight -= t.getHeight(gfx, bounds);
                    footinfoText = footinfoText.Substring(charactersFitted);
                    if (footinfoText.Length > 0) done = true;
                }

                // The leftover height becomes a spacer, which pushes the software footer to the
                // bottom of the page.
                page.Add(new pSpacer(curheight));
                page.Add(softwareFooter);
                pages.Add(page);
            }

            // One page text is collected per page: the first-page header's plus one per secondary
            // header. Their count is therefore the page count, and a three-page invoice reads 1 /
            // 3, 2 / 3 and 3 / 3, with the bilingual label when needed.
            for (int i = 0; i < pageNumTexts.Count; i++)
                ((pText)(pageNumTexts[i])).text = "Oldal" + (bilanguage ? " / Page" : "") + ": " + (i + 1) + " / " + pageNumTexts.Count;
        }
    }
}

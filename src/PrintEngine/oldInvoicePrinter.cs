/*
 * Lays out and prints one invoice as a System.Drawing.Printing document, with Hungarian labels
 * and, when the invoice is bilingual, English after each. The constructor copies the invoice row
 * and item rows, adds demo and cash-accounting notes, totals tax per tax name, and chooses labels,
 * address blocks and which optional party fields appear. OnBeginPrint then builds reusable element
 * trees: a first-page header, an item column header, one cell per item, a summary block and a
 * bottom software line. The first OnPrintPage call splits these into pages with carried-over
 * subtotals and real page numbers, and every call draws and removes the front page.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Drawing;
using System.Security.Policy;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;

using Szamlazo.Properties;

namespace Szamlazo.PrintEngine
{
    /// <summary>
    /// OnPrintPage consumes the item rows, the item cells and the footer text while it paginates,
    /// so the state kept in this class supports a single pass from construction through
    /// OnBeginPrint to the last OnPrintPage call.
    /// </summary>
    public class oldInvoicePrinter : PrintDocument
    {
        #region class data members

        /// <summary>
        /// Copy of the items table with deleted rows removed. Its rows stay index-aligned with
        /// itemLines, and OnPrintPage removes from the front of both together as each item is
        /// placed on a page.
        /// </summary>
        DataTable itemsDT;
        /// <summary>
        /// Row zero of the copied invoices table. The constructor rewrites comment, invoicenum and
        /// footinfo on this copy, so the caller's DataSet keeps its own values.
        /// </summary>
        DataRow invoiceDR;

        /// <summary>
        /// Settings passed in by the caller: printer supplies the printer name, and invoice
        /// supplies the margins, the logo and its position, and the item layout style.
        /// </summary>
        Settings.businessSettings business;
        Settings.printerSettings printer;
        Settings.invoicePrintSettings invoice;

        /// <summary>
        /// The four tax lists are parallel: index i in each refers to the same producttaxname, in
        /// order of first appearance among the items. Only the constructor fills them; the summary
        /// block reads them by index.
        /// </summary>
        List<string> taxTypes = null;
        List<double> taxPercentages = null;
        List<double> taxSums = null;
        List<double> taxBases = null;
        
        /// <summary>
        /// Sum of productsubtotal over all items. It is only used to show the rounding difference
        /// between totalprice and the item subtotals on HUF invoices.
        /// </summary>
        double invoiceSum;

        /// <summary>
        /// Exchange rate read from the currencyValue column; the summary prints it as one unit of
        /// the invoice currency equals this many HUF and multiplies each tax sum by it on non-HUF
        /// invoices.
        /// </summary>
        double currencyValue;
        /// <summary>
        /// True when currencyType renders as "1". It replaces every item tax rate with a zero rate,
        /// changes the value captions, and collapses the tax table to a single exempt row.
        /// </summary>
        bool foreignNoVAT;
        /// <summary>
        /// Exact, case-sensitive match on the currency code "HUF". When true the summary shows a
        /// rounding row, a truncated total and a written-out total; when false it shows the
        /// exchange rate and a HUF line under each tax sum.
        /// </summary>
        bool inHUF;
        /// <summary>
        /// Chooses the storno variant of the title in both label sets.
        /// </summary>
        bool storno;
        /// <summary>
        /// True when bilanguage renders as "1"; it adds English text after the Hungarian labels and
        /// widens the label columns in the party blocks.
        /// </summary>
        bool bilanguage;
        
        /// <summary>
        /// Each flag decides whether a labelled row for that field is added to a party block. S
        /// flags read the seller's b-prefixed columns and B flags read the buyer's partner-prefixed
        /// columns; all are set at the end of the constructor.
        /// </summary>
        bool printSPhone;  //seller, etc.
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

        #region heavily translated strings

        /// <summary>
        /// Title, order-number label and page-number placeholder; iPageText is only the initial
        /// text of the placeholder, which OnPrintPage overwrites once the page count is known.
        /// </summary>
        string iTitle = "";
        string iOrderNum = "";
        string iPageText = "";

        /// <summary>
        /// Party-block labels, filled by the constructor from one of two sets depending on
        /// bilanguage.
        /// </summary>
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
        /// Multi-line address blocks assembled by the constructor from the country, area, city and
        /// address columns.
        /// </summary>
        string iSellerAddress = "";
        string iBuyerAddress = "";

        /// <summary>
        /// Stays empty when paymethod is not one of the codes "0" to "6", so the payment box then
        /// shows only its caption.
        /// </summary>
        string iPayMethod = "";

        /// <summary>
        /// Footer text still to be printed. OnPrintPage cuts from its front as pages fill, so it
        /// shrinks to empty by the end of pagination.
        /// </summary>
        string footinfoText = "";

        #endregion heavily translated strings

        #endregion class data members
        public oldInvoicePrinter(DataSet invoiceDataSet, DataSet itemsDataSet, Settings.businessSettings business, Settings.printerSettings printer, Settings.invoicePrintSettings invoice)
        {
            // DataSet.Copy copies structure and data, so the edits below never reach the caller's
            // invoice. Only row zero is used; Rows[0] throws IndexOutOfRangeException when the
            // invoices table is empty.
            invoiceDR = invoiceDataSet.Copy().Tables["invoices"].Rows[0];

            // These flags compare the ToString text of each column, so a value counts only when it
            // renders exactly as "1" or "HUF".
            foreignNoVAT = invoiceDR["currencyType"].ToString() == "1";
            currencyValue = Convert.ToDouble(invoiceDR["currencyValue"]);
            inHUF = invoiceDR["currency"].ToString() == "HUF";
            storno = invoiceDR["stornoed"].ToString() == "1";
            bilanguage = invoiceDR["bilanguage"].ToString() == "1";

            // A nonzero bkata puts the cash-accounting note, bilingual or not, on its own line
            // before the existing comment text.
            if (Convert.ToInt32(invoiceDR["bkata"]) != 0)
            {
                invoiceDR["comment"] = (bilanguage ? "Pénzforgalmi elszámolás. - Cash accounting.\n" : "Pénzforgalmi elszámolás.\n") + invoiceDR["comment"].ToString();
            }

            // In demo mode the first four characters of the invoice number are replaced, e.g.
            // "ABCD1234" becomes "DEMÓ1234"; a number of four characters or fewer becomes just
            // "DEMÓ". The same sample-invoice notice is then put first in both the comment and the
            // footer text.
            if (Settings.DemoMode)
            {
                if (invoiceDR["invoicenum"].ToString().Length > 4)
                    invoiceDR["invoicenum"] = "DEMÓ" + invoiceDR["invoicenum"].ToString().Substring(4);
                else
                    invoiceDR["invoicenum"] = "DEMÓ";

                invoiceDR["comment"] = "Ez egy minta számla, nem érvényes adóügyi bizonylat.\n" + invoiceDR["comment"].ToString();
                invoiceDR["footinfo"] = "Ez egy minta számla, nem érvényes adóügyi bizonylat.\n" + invoiceDR["footinfo"].ToString();
            }

            // Copy keeps each row's RowState, including Deleted rows, and reading fields of a
            // deleted row throws. The loop runs from the last index down so that RemoveAt never
            // shifts a row that has not been checked yet.
            itemsDT = itemsDataSet.Copy().Tables["items"];
            //remove deleted entries of the primary table ItemsDT
            for (int i = itemsDT.Rows.Count - 1; i >= 0; i--)
            {
                if (itemsDT.Rows[i].RowState == DataRowState.Deleted)
                {
                    // Rows.RemoveAt takes the row out of the collection for good, unlike Delete,
                    // which only marks it; later code relies on Rows.Count and Rows[0] seeing live
                    // rows only.
                    itemsDT.Rows.RemoveAt(i);
                }
            }

            this.business = business;
            this.printer = printer;
            this.invoice = invoice;

            // Page setup is fixed to portrait A4 on the printer named in the settings.
            this.DefaultPageSettings.PrinterSettings.PrinterName = printer.Name;
            this.DefaultPageSettings.Landscape = false;            // change to true for landscape
            this.DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);       // value in 1/100 of an inch
            // Each margin is multiplied by 39.4 and rounded up to a whole number, e.g. a MarginTop
            // of 1.5 gives 59.1 and is stored as 60; rounding up means a margin is never smaller
            // than the product.
            this.DefaultPageSettings.Margins.Top = (int)Math.Ceiling((invoice.MarginTop * 39.4));      // value in 1/100 of an inch
            this.DefaultPageSettings.Margins.Right = (int)Math.Ceiling((invoice.MarginRight * 39.4));   // value in 1/100 of an inch
            this.DefaultPageSettings.Margins.Bottom = (int)Math.Ceiling((invoice.MarginBottom * 39.4)); // value in 1/100 of an inch
            this.DefaultPageSettings.Margins.Left = (int)Math.Ceiling((invoice.MarginLeft * 39.4));     // value in 1/100 of an inch

            #region calculate tax summary tables

            taxTypes = new List<string>();                    //types of tax ("27% szja", "45% áfa")
            taxPercentages = new List<double>();        //percentage of the tax above
            taxSums = new List<double>();                //actual sum of each different tax type
            taxBases = new List<double>();                //actual tax subject value of each different tax type

            invoiceSum = 0;

            // Groups items by producttaxname. Example: items with tax name A, value 1000, tax 270,
            // subtotal 1270; A, 500, 135, 635; B, 200, 10, 210 give taxTypes [A, B], taxBases
            // [1500, 200], taxSums [405, 10] and invoiceSum 2115.
            foreach (DataRow ID in itemsDT.Rows)
            {
                // double.Parse reads the text in the current culture, so each numeric column must
                // render in a form that culture accepts; otherwise the constructor throws
                // FormatException.
                invoiceSum += double.Parse(ID["productsubtotal"].ToString());

                // A repeated tax name adds to the existing index found by IndexOf, so the four
                // lists keep one entry per distinct name.
                if (taxTypes.Contains(ID["producttaxname"].ToString()))
                {
                    int i = taxTypes.IndexOf(ID["producttaxname"].ToString());
                    taxSums[i] += double.Parse(ID["producttaxvalue"].ToString());
                    taxBases[i] += double.Parse(ID["productvalue"].ToString());
                }
                else
                {
                    taxTypes.Add(ID["producttaxname"].ToString());
                    // The percentage is taken from the first item seen with each tax name; later
                    // items with the same name do not change it.
                    taxPercentages.Add(double.Parse(ID["producttax"].ToString()));
                    taxSums.Add(double.Parse(ID["producttaxvalue"].ToString()));
                    taxBases.Add(double.Parse(ID["productvalue"].ToString()));
                }
            }
            #endregion calculate tax summary tables


            // b-prefixed columns belong to the seller and partner-prefixed columns to the buyer;
            // both sets are used by both label branches below.
            string bcountry, barea, bcity, baddress, pcountry, parea, pcity, paddress;

            bcountry = invoiceDR["bcountry"].ToString();
            barea = invoiceDR["barea"].ToString();
            bcity = invoiceDR["bcity"].ToString();
            // Trim removes commas and spaces only from the two ends, so inner separators stay
            // while a stray leading or trailing comma is dropped.
            baddress = invoiceDR["baddress"].ToString().Trim(", ".ToCharArray());

            pcountry = invoiceDR["partnercountry"].ToString();
            parea = invoiceDR["partnerarea"].ToString();
            pcity = invoiceDR["partnercity"].ToString();
            paddress = invoiceDR["partneraddress"].ToString().Trim(", ".ToCharArray());
            
            #region bilanguage transaltions

            if (bilanguage)
            {
                // Bilingual label set: each label is the Hungarian text, a slash, then the English
                // text.
                this.iTitle = storno ? "Sztornó számla / Storno" : "Számla / Invoice";
                this.iOrderNum = "Megrendelés sz. / Order num.:";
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

                // Payment method codes map to a Hungarian line and an English line separated by a
                // newline, so the payment box shows two lines.
                switch (invoiceDR["paymethod"].ToString())
                {
                    case ("0"):
                        this.iPayMethod = "Átutalás\nTransfer";
                        break;
                    case ("1"):
                        this.iPayMethod = "Készpénz\nCash";
                        break;
                    case ("2"):
                        this.iPayMethod = "Postai utánvét\nCash on delivery";
                        break;
                    case ("3"):
                        this.iPayMethod = "Készpénzátutalási megbízás\nPostal payment order";
                        break;
                    case ("4"):
                        this.iPayMethod = "Bankkártya\nBank card";
                        break;
                    case ("5"):
                        this.iPayMethod = "SZÉP kártya\nSZÉP card";
                        break;
                    case ("6"):
                        this.iPayMethod = "Akkreditív\nL/C";
                        break;
                }

                // A country is extended only when the translation table knows it and maps it to
                // different text, e.g. X mapped to Y becomes "X / Y"; an unknown country or one
                // mapped to itself is left as is.
                if (Constants.countriesTranslation.ContainsKey(bcountry) && Constants.countriesTranslation[bcountry] != bcountry)
                {
                    bcountry += " / " + Constants.countriesTranslation[bcountry];
                }
                if (Constants.countriesTranslation.ContainsKey(pcountry) && Constants.countriesTranslation[pcountry] != pcountry)
                {
                    pcountry += " / " + Constants.countriesTranslation[pcountry];
                }

                // Country on its own line, then area, city and street. Example: country X, area
                // "1234", city C, empty address give "X\n1234 C, ", and the trim drops the
                // trailing ", " to leave "X\n1234 C".
                this.iSellerAddress = (bcountry + "\n" + 
                barea + " " + bcity + ", " + baddress).Trim(", ".ToCharArray());

                this.iBuyerAddress = (pcountry + "\n" +
                parea + " " + pcity + ", " + paddress).Trim(", ".ToCharArray());
            }
            else
            {
                // Hungarian-only label set, with shorter texts so they fit the narrower label
                // columns.
                this.iTitle = storno ? "Sztornó számla" : "Számla";

                this.iOrderNum = "Megrendelés száma:";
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


                switch (invoiceDR["paymethod"].ToString())
                {
                    case ("0"):
                        this.iPayMethod = "Átutalás";
                        break;
                    case ("1"):
                        this.iPayMethod = "Készpénz";
                        break;
                    case ("2"):
                        this.iPayMethod = "Postai utánvét";
                        break;
                    case ("3"):
                        this.iPayMethod = "Készpénzátutalási megbízás";
                        break;
                    case ("4"):
                        this.iPayMethod = "Bankkártya";
                        break;
                    case ("5"):
                        this.iPayMethod = "SZÉP kártya";
                        break;
                    case ("6"):
                        this.iPayMethod = "Akkreditív";
                        break;
                }

                // The country line is added to both parties when either country differs from the
                // literal "Magyarország"; the two blocks are built the same way so they keep the
                // same number of lines.
                if (bcountry != "Magyarország" || pcountry != "Magyarország")
                {
                    this.iSellerAddress = (bcountry + "\n" +
                    barea + " " + bcity + ", " + baddress).Trim(", ".ToCharArray());

                    this.iBuyerAddress = (pcountry + "\n" +
                    parea + " " + pcity + ", " + paddress).Trim(", ".ToCharArray());
                }
                else
                {
                    // When both parties have that domestic country, the country is left out and
                    // each address is a single line.
                    this.iSellerAddress = (barea + " " + bcity + ", " + baddress).Trim(", ".ToCharArray());
                    this.iBuyerAddress = (parea + " " + pcity + ", " + paddress).Trim(", ".ToCharArray());
                }
			}
            #endregion bilanguage transaltions


            // Read after the demo branch, so in demo mode the footer text already starts with the
            // sample notice.
            this.footinfoText = invoiceDR["footinfo"].ToString();

            // For tax numbers and account numbers, spaces and hyphens are trimmed before the empty
            // test, so a placeholder such as "- -" counts as empty; the same trim is applied when
            // the value is printed. EU tax numbers, bank names and SWIFT codes are tested
            // untrimmed.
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

            
            // Phone, fax, e-mail, registry number and the second tax number exist only for the
            // seller; the buyer block has no such rows.
            printSPhone = invoiceDR["bphone"].ToString() != "";
            printSFax = invoiceDR["bfax"].ToString() != "";
            printSEmail = invoiceDR["bemail"].ToString() != "";
            printSPermnum = invoiceDR["bpermnum"].ToString() != "";
            printSTaxnum2 = invoiceDR["btaxnum2"].ToString() != "";
        }

        #region print building helpers

        /// <summary>
        /// Runs at the start of each print job, before any OnPrintPage call, and builds every
        /// element tree OnPrintPage places. The base call comes first so BeginPrint event handlers
        /// still run.
        /// </summary>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);

            // Arrays are reference types, so each cell given zeropadding or zeroborder holds the
            // same array; writing an element through one cell would change every other cell
            // holding it.
            float[] zeropadding = { 0f, 0f, 0f, 0f };
            float[] zeroborder = { 0f, 0f, 0f, 0f };

            // Padding sets for the party label and value templates below; cell_card_border is used
            // as padding despite its name.
            float[] cell_card_pad = { 2f, 1f, 1f, 1f };
            float[] cell_card_border = { 4f, 1f, 1f, 1f };

            // One placeholder text per page: the first comes from the header below and
            // makeSecondaryHeader adds one for each later page, so after pagination the list
            // length equals the page count.
            pageNumTexts = new ArrayList();

            // Everything printed above the item list on the first page: logo, title row, party
            // blocks, comment and the row of info boxes.
            primeHeader = new pCell(10f);
            primeHeader.borderwidth = zeroborder;
            primeHeader.padding = zeropadding;

            #region logo

            // LogoPosition 1, 2 and 3 put the logo above the title row, aligned left, right or
            // centred, each followed by a small spacer; position 4 is handled in the party row,
            // and any other value shows no logo.
            if (invoice.Logo != null)
            {
                if (invoice.LogoPosition == 1)//left
                {
                    primeHeader.pElements.Add(
                        new pImageFrame(
                        invoice.Logo,
                        0f,
                        100f,
                        pImageFrame.alignE.center,
                        pImageFrame.alignE.left,
                        true,
                        true,
                        true
                        )
                    );

                    primeHeader.pElements.Add(
                    new pSpacer(3f)
                    );
                }

                if (invoice.LogoPosition == 2)//right
                {
                    primeHeader.pElements.Add(
                        new pImageFrame(
                        invoice.Logo,
                        0f,
                        100f,
                        pImageFrame.alignE.center,
                        pImageFrame.alignE.right,
                        true,
                        true,
                        true
                        )
                    );

                    primeHeader.pElements.Add(
                    new pSpacer(3f)
                    );
                }

                if (invoice.LogoPosition == 3)//center
                {   
                    primeHeader.pElements.Add(
                        new pImageFrame(
                        invoice.Logo,
                        0f,
                        100f,
                        pImageFrame.alignE.center,
                        pImageFrame.alignE.center,
                        true,
                        true,
                        true
                        )
                    );

                    primeHeader.pElements.Add(
                    new pSpacer(3f)
                    );
                }
            }
            #endregion logo


            // Title row of three cells, 35, 30 and 35 wide: order number on the left, title in the
            // middle, page placeholder on the right.
            pStrip topStrip = new pStrip(0);
            primeHeader.pElements.Add(topStrip);

            pCell opCell = new pCell(35);
            opCell.borderwidth = zeroborder;
            opCell.padding = zeropadding;
            topStrip.addCell(opCell);

            pCell tpCell = new pCell(30);
            tpCell.borderwidth = zeroborder;
            tpCell.padding = zeropadding;
            topStrip.addCell(tpCell);

            pCell eopCell = new pCell(35);
            eopCell.borderwidth = zeroborder;
            eopCell.padding = zeropadding;
            topStrip.addCell(eopCell);

            // The order number line appears only when ordernum is not empty; its left cell
            // otherwise stays blank but keeps its width.
            if (invoiceDR["ordernum"].ToString() != "")
            {
                opCell.pElements.Add(
                new pSpacer(6f)
                );
                
                opCell.pElements.Add(
                new pText(iOrderNum + " " + invoiceDR["ordernum"].ToString(),
                new Font("Arial", 8f, FontStyle.Regular),
                StringAlignment.Near)
                );
            }
            
            // The same 6-unit spacer sits before the page text, so both 8 pt texts in the outer
            // cells start at the same height.
            eopCell.pElements.Add(
            new pSpacer(6f)
            );

            // This text is drawn as a placeholder and also stored in pageNumTexts, so its text can
            // be replaced after pagination knows the page count.
            pText pageNumText = new pText(iPageText,
                new Font("Arial", 8f, FontStyle.Regular),
                StringAlignment.Far);

            eopCell.pElements.Add(pageNumText);
            pageNumTexts.Add(pageNumText);

            tpCell.pElements.Add(
            new pText(iTitle,
                new Font("Arial", 14f, FontStyle.Bold),
                StringAlignment.Center)
            );


            #region parties

            // Party row: with LogoPosition 4 a logo cell of width 1 comes first, then the party
            // block of width 4.
            pStrip partiesStrip = new pStrip(0);
            primeHeader.pElements.Add(partiesStrip);

            if (invoice.Logo != null && invoice.LogoPosition == 4)//below
            {
                pCell cell = partiesStrip.addCell(1f);

                cell.borderpadding[1] = 2f;

                cell.pElements.Add(
                    new pImageFrame(
                    invoice.Logo,
                    0f,
                    110f,
                    pImageFrame.alignE.center,
                    pImageFrame.alignE.center,
                    true,
                    false,
                    true
                    )
                );
            }

            pCell cCell = partiesStrip.addCell(4f);
            cCell.borderwidth = zeroborder;
            cCell.padding = zeropadding;

            // Three stacked strips hold names, addresses and detail rows. Seller cells are added
            // to each strip before buyer cells, so the two columns line up row by row even when
            // one party's text runs longer.
            pStrip cStrip1 = new pStrip(0);
            cCell.pElements.Add(cStrip1);

            pStrip cStrip2 = new pStrip(0);
            cCell.pElements.Add(cStrip2);

            pStrip cStrip3 = new pStrip(0);
            cCell.pElements.Add(cStrip3);

            // lnCell and lbCell are templates only: they are passed to later pCell constructors
            // and never added to a strip themselves.
            pCell lnCell = new pCell(//left narrow
                10f
                );
            lnCell.borderwidth = zeroborder;
            lnCell.bordercolor = Color.Red;
            lnCell.padding = cell_card_border;


            pCell lbCell = new pCell(//left broad
                10f
                );
            lbCell.borderwidth = zeroborder;
            lbCell.bordercolor = Color.Blue; ;
            lbCell.padding = cell_card_pad;

            // dataFont and dataFont2 have identical settings; dataFont2 is used only for the
            // English captions in the info boxes.
            Font dataFont = new Font("Arial", 8f, FontStyle.Regular);
            Font dataFont2 = new Font("Arial", 8f, FontStyle.Regular);
            Font partyNameFont = new Font("Arial", 10f, FontStyle.Bold);
            Font dataBoldFont = new Font("Arial", 8f, FontStyle.Bold);
            // The same spacer instance is added to the seller and buyer address cells, giving both
            // the same gap under the address.
            pSpacer partiesSeparator = new pSpacer(8f);

            //seller
            {
                // Seller column. Its three cells share a bottom border padding of 2, and the
                // indexes follow the left, bottom, right, top order given in the trailing
                // comments.
                pCell sCell = cStrip1.addCell(//party1
                    10f
                );

                sCell.borderpadding[1] = 2f;//bottom
                sCell.borderpadding[2] = 0f;//right
                sCell.borderwidth[2] = 0f;//right
                sCell.padding[2] = 0f;//right

                sCell.pElements.Add(
                    new pText(this.iSellerText,
                    new Font("Arial", 10f, FontStyle.Bold),
                    StringAlignment.Near)
                );

                // The middle seller cell removes left and right border and padding so the address
                // row joins the name row above and the detail row below.
                pCell sCell1 = cStrip2.addCell(//party2
                    10f
                );
                sCell1.borderpadding[1] = 2f;//bottom
                sCell1.borderpadding[0] = 0f;//left
                sCell1.borderwidth[0] = 0f;//left
                sCell1.padding[0] = 0f;//left
                sCell1.borderpadding[2] = 0f;//right
                sCell1.borderwidth[2] = 0f;//right
                sCell1.padding[2] = 0f;//right


                pCell sCell2 = cStrip3.addCell(//party3
                    10f
                );
                sCell2.borderpadding[1] = 2f;//bottom
                sCell2.borderpadding[0] = 0f;//left
                sCell2.borderwidth[0] = 0f;//left
                sCell2.padding[0] = 0f;//left

                pStrip sStrip = new pStrip(0);
                sCell.pElements.Add(sStrip);

                // Label and value widths are 10 and 30 when bilingual, 5 and 35 otherwise; both
                // add up to 40, so the value column starts further right only to make room for the
                // longer labels.
                pCell sName = new pCell(lnCell, bilanguage ? 10f : 5f);
                sStrip.addCell(sName);

                pCell snValue = new pCell(lbCell, bilanguage ? 30f : 35f);
                sStrip.addCell(snValue);

                sName.pElements.Add(
                new pText(this.iNameText,
                dataFont,
                StringAlignment.Near)
                );

                // The seller name and address use the 10 pt bold party font; detail values further
                // down use the 8 pt bold font.
                snValue.pElements.Add(
                    new pText(invoiceDR["bname"].ToString(),
                    partyNameFont,
                    StringAlignment.Near)
                );

                pStrip sStrip1 = new pStrip(0);
                sCell1.pElements.Add(sStrip1);

                pCell addressName = new pCell(lnCell, bilanguage ? 10f : 5f);
                sStrip1.addCell(addressName);

                pCell addressValue = new pCell(lbCell, bilanguage ? 30f : 35f);
                sStrip1.addCell(addressValue);

                addressName.pElements.Add(
                    new pText(iAddressText,
                    dataFont,
                    StringAlignment.Near)
                );

                addressValue.pElements.Add(new pText(
                    iSellerAddress,
                    partyNameFont,
                    StringAlignment.Near)
                    );

                sCell1.pElements.Add(
                    partiesSeparator
                );

                // Detail rows are strips of a label cell and a value cell, 18 and 22 wide when
                // bilingual, 10 and 30 otherwise, again adding up to 40. Each row is added only
                // when its flag is set, so seller and buyer columns can differ in length.
                if (printSTaxnum)
                {
                    pStrip stnStrip = new pStrip(0);
                    sCell2.pElements.Add(stnStrip);

                    pCell stnName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    stnStrip.addCell(stnName);

                    pCell stnValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    stnStrip.addCell(stnValue);

                    stnName.pElements.Add(
                        new pText(this.iTaxnumText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    stnValue.pElements.Add(
                        new pText(
                        invoiceDR["btaxnum"].ToString().Trim(" -".ToCharArray()),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }

                if (printSEUTaxnum)
                {
                    pStrip seuStrip = new pStrip(0);
                    sCell2.pElements.Add(seuStrip);

                    pCell seuName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    seuStrip.addCell(seuName);

                    pCell seuValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    seuStrip.addCell(seuValue);

                    seuName.pElements.Add(
                        new pText(this.iEUTaxnumText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    seuValue.pElements.Add(
                        new pText(
                        invoiceDR["beutaxnum"].ToString(),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }

                if (printSBank)
                {
                    pStrip sbStrip = new pStrip(0);
                    sCell2.pElements.Add(sbStrip);

                    pCell sbName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    sbStrip.addCell(sbName);

                    pCell sbValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    sbStrip.addCell(sbValue);

                    sbName.pElements.Add(
                        new pText(this.iBankText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    sbValue.pElements.Add(
                        new pText(
                        invoiceDR["bbank"].ToString(),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }

                if (printSSwift)
                {
                    pStrip ssStrip = new pStrip(0);
                    sCell2.pElements.Add(ssStrip);

                    pCell ssName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    ssStrip.addCell(ssName);

                    pCell ssValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    ssStrip.addCell(ssValue);

                    ssName.pElements.Add(
                        new pText(this.iSwiftText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    ssValue.pElements.Add(
                        new pText(
                        invoiceDR["bswift"].ToString(),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }

                if (printSBan)
                {
                    pStrip sbanStrip = new pStrip(0);
                    sCell2.pElements.Add(sbanStrip);

                    pCell sbanName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    sbanStrip.addCell(sbanName);

                    pCell sbanValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    sbanStrip.addCell(sbanValue);

                    sbanName.pElements.Add(
                        new pText(this.iBanText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    // Account numbers are trimmed the same way as tax numbers before printing.
                    sbanValue.pElements.Add(
                        new pText(
                        invoiceDR["bban"].ToString().Trim(" -".ToCharArray()),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }

                if (printSIban)
                {
                    pStrip sibStrip = new pStrip(0);
                    sCell2.pElements.Add(sibStrip);

                    pCell sibName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    sibStrip.addCell(sibName);

                    pCell sibValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    sibStrip.addCell(sibValue);

                    sibName.pElements.Add(
                        new pText(this.iIbanText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    sibValue.pElements.Add(
                        new pText(
                        invoiceDR["biban"].ToString().Trim(" -".ToCharArray()),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }

                // The remaining seller rows follow the same label and value pattern for contact
                // and registry fields, each gated by its own flag.
                if (printSPhone)
                {
                    pStrip sphoneStrip = new pStrip(0);
                    sCell2.pElements.Add(sphoneStrip);

                    pCell sphoneName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    sphoneStrip.addCell(sphoneName);

                    pCell sphoneValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    sphoneStrip.addCell(sphoneValue);

                    sphoneName.pElements.Add(
                        new pText(this.iPhoneText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    sphoneValue.pElements.Add(
                        new pText(
                        invoiceDR["bphone"].ToString(),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }

                if (printSFax)
                {
                    pStrip sfaxStrip = new pStrip(0);
                    sCell2.pElements.Add(sfaxStrip);

                    pCell sfaxName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    sfaxStrip.addCell(sfaxName);

                    pCell sfaxValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    sfaxStrip.addCell(sfaxValue);

                    sfaxName.pElements.Add(
                        new pText(this.iFaxText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    sfaxValue.pElements.Add(
                        new pText(
                        invoiceDR["bfax"].ToString(),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }

                if (printSEmail)
                {
                    pStrip semailStrip = new pStrip(0);
                    sCell2.pElements.Add(semailStrip);

                    pCell semailName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    semailStrip.addCell(semailName);

                    pCell semailValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    semailStrip.addCell(semailValue);

                    semailName.pElements.Add(
                        new pText(this.iEmailText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    semailValue.pElements.Add(
                        new pText(
                        invoiceDR["bemail"].ToString(),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }

                if (printSPermnum)
                {
                    pStrip spermnumStrip = new pStrip(0);
                    sCell2.pElements.Add(spermnumStrip);

                    pCell spermnumName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    spermnumStrip.addCell(spermnumName);

                    pCell spermnumValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    spermnumStrip.addCell(spermnumValue);

                    spermnumName.pElements.Add(
                        new pText(this.iPermnumText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    spermnumValue.pElements.Add(
                        new pText(
                        invoiceDR["bpermnum"].ToString(),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }

                if (printSTaxnum2)
                {
                    pStrip stn2Strip = new pStrip(0);
                    sCell2.pElements.Add(stn2Strip);

                    pCell stn2Name = new pCell(lbCell, bilanguage ? 18f : 10f);
                    stn2Strip.addCell(stn2Name);

                    pCell stn2Value = new pCell(lbCell, bilanguage ? 22f : 30f);
                    stn2Strip.addCell(stn2Value);

                    stn2Name.pElements.Add(
                        new pText(this.iTaxnum2Text,
                        dataFont,
                        StringAlignment.Near)
                    );

                    stn2Value.pElements.Add(
                        new pText(
                        invoiceDR["btaxnum2"].ToString(),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }
            }


            //partner
            {
                // Buyer column, built like the seller column but from partner-prefixed columns; it
                // adds top border padding 2 and top padding 4 at index 3 and, like the seller,
                // drops the right border and padding.
                pCell pCell = cStrip1.addCell(//party1
                    10f
                );

                pCell.borderpadding[3] = 2f;//top
                pCell.padding[3] = 4f;//top
                pCell.borderpadding[2] = 0f;//right
                pCell.borderwidth[2] = 0f;//right
                pCell.padding[2] = 0f;//right

                pCell.pElements.Add(
                    new pText(this.iBuyerText,
                    new Font("Arial", 10f, FontStyle.Bold),
                    StringAlignment.Near)
                );

                // Middle buyer cell, with left and right border and padding removed like the
                // seller's middle cell.
                pCell pCell1 = cStrip2.addCell(//party2
                    10f
                );
                pCell1.borderpadding[3] = 2f;//top
                pCell1.padding[3] = 4f;//top
                pCell1.borderpadding[0] = 0f;//left
                pCell1.borderwidth[0] = 0f;//left
                pCell1.padding[0] = 0f;//left
                pCell1.borderpadding[2] = 0f;//right
                pCell1.borderwidth[2] = 0f;//right
                pCell1.padding[2] = 0f;//right


                pCell pCell2 = cStrip3.addCell(//party3
                    10f
                );
                pCell2.borderpadding[3] = 2f;//top
                pCell2.padding[3] = 4f;//top
                pCell2.borderpadding[0] = 0f;//left
                pCell2.borderwidth[0] = 0f;//left
                pCell2.padding[0] = 0f;//left

                pStrip pStrip = new pStrip(0);
                pCell.pElements.Add(pStrip);

                pCell pName = new pCell(lnCell, bilanguage ? 10f : 5f);
                pStrip.addCell(pName);

                pCell pnValue = new pCell(lbCell, bilanguage ? 30f : 35f);
                pStrip.addCell(pnValue);

                pName.pElements.Add(
                new pText(this.iNameText,
                dataFont,
                StringAlignment.Near)
                );

                pnValue.pElements.Add(
                    new pText(invoiceDR["partnername"].ToString(),
                    partyNameFont,
                    StringAlignment.Near)
                );

                pStrip pStrip1 = new pStrip(0);
                pCell1.pElements.Add(pStrip1);

                pCell pAddressName = new pCell(lnCell, bilanguage ? 10f : 5f);
                pStrip1.addCell(pAddressName);

                pCell pAddressValue = new pCell(lbCell, bilanguage ? 30f : 35f);
                pStrip1.addCell(pAddressValue);

                pAddressName.pElements.Add(
                    new pText(iAddressText,
                    dataFont,
                    StringAlignment.Near)
                );

                pAddressValue.pElements.Add(new pText(
                    iBuyerAddress,
                    partyNameFont,
                    StringAlignment.Near)
                    );

                pCell1.pElements.Add(
                    partiesSeparator
                );

                // Buyer detail rows cover tax number, EU tax number, bank, SWIFT, account and
                // IBAN; there are no buyer contact rows.
                if (printBTaxnum)
                {
                    pStrip btnStrip = new pStrip(0);
                    pCell2.pElements.Add(btnStrip);

                    pCell btnName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    btnStrip.addCell(btnName);

                    pCell btnValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    btnStrip.addCell(btnValue);

                    btnName.pElements.Add(
                        new pText(this.iTaxnumText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    btnValue.pElements.Add(
                        new pText(
                        invoiceDR["partnertaxnum"].ToString().Trim(" -".ToCharArray()),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }

                if (printBEUTaxnum)
                {
                    pStrip beuStrip = new pStrip(0);
                    pCell2.pElements.Add(beuStrip);

                    pCell beuName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    beuStrip.addCell(beuName);

                    pCell beuValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    beuStrip.addCell(beuValue);

                    beuName.pElements.Add(
                        new pText(this.iEUTaxnumText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    beuValue.pElements.Add(
                        new pText(
                        invoiceDR["partnereutaxnum"].ToString(),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }

                if (printBBank)
                {
                    pStrip pbStrip = new pStrip(0);
                    pCell2.pElements.Add(pbStrip);

                    pCell pbName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    pbStrip.addCell(pbName);

                    pCell pbValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    pbStrip.addCell(pbValue);

                    pbName.pElements.Add(
                        new pText(this.iBankText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    pbValue.pElements.Add(
                        new pText(
                        invoiceDR["partnerbank"].ToString(),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }

                if (printBSwift)
                {
                    pStrip psStrip = new pStrip(0);
                    pCell2.pElements.Add(psStrip);

                    pCell psName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    psStrip.addCell(psName);

                    pCell psValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    psStrip.addCell(psValue);

                    psName.pElements.Add(
                        new pText(this.iSwiftText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    psValue.pElements.Add(
                        new pText(
                        invoiceDR["partnerswift"].ToString(),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }

                if (printBBan)
                {
                    pStrip pbanStrip = new pStrip(0);
                    pCell2.pElements.Add(pbanStrip);

                    pCell pbanName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    pbanStrip.addCell(pbanName);

                    pCell pbanValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    pbanStrip.addCell(pbanValue);

                    pbanName.pElements.Add(
                        new pText(this.iBanText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    pbanValue.pElements.Add(
                        new pText(
                        invoiceDR["partnerban"].ToString().Trim(" -".ToCharArray()),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }

                if (printBIban)
                {
                    pStrip pibStrip = new pStrip(0);
                    pCell2.pElements.Add(pibStrip);

                    pCell pibName = new pCell(lbCell, bilanguage ? 18f : 10f);
                    pibStrip.addCell(pibName);

                    pCell pibValue = new pCell(lbCell, bilanguage ? 22f : 30f);
                    pibStrip.addCell(pibValue);

                    pibName.pElements.Add(
                        new pText(this.iIbanText,
                        dataFont,
                        StringAlignment.Near)
                    );

                    pibValue.pElements.Add(
                        new pText(
                        invoiceDR["partneriban"].ToString(),
                        dataBoldFont,
                        StringAlignment.Near)
                    );
                }
            }
            #endregion parties


            #region comment

            // Full-width comment row. The text is the Hungarian label, the English label when
            // bilingual, then the invoice comment with any cash-accounting or demo notes already
            // added by the constructor.
            pStrip commentStrip = new pStrip(0);
            primeHeader.pElements.Add(commentStrip);

            pCell comCell = commentStrip.addCell(10f);

            // Four padding values in the same index order as the party cells, giving 6 on left and
            // right and 4 on bottom and top.
            float[] comPadding = { 6f, 4f, 6f, 4f };
            comCell.padding = comPadding;


            comCell.pElements.Add(
            new pText( "Megjegyzés" + (bilanguage ? " / Comment" : "") + ": " + invoiceDR["comment"].ToString(),
            new Font("Arial", 8f, FontStyle.Regular),
            StringAlignment.Near)
            );

            #endregion comment


            #region footer

            Font boxFont = new Font("Arial", 9f, FontStyle.Regular);
            Font boxBoldFont = new Font("Arial", 9f, FontStyle.Bold);

            // Row of info boxes with widths 12 (13 when bilingual), 10, 10, 10, 10, 8 and 14. Each
            // box has a Hungarian caption, an optional English caption, a spacer of 2 and a bold
            // value.
            pStrip bStrip = new pStrip(0);
            primeHeader.pElements.Add(bStrip);

            pCell pmCell = bStrip.addCell(
                bilanguage ? 13 : 12
                );
            pmCell.pElements.Add(
                new pText(
                "Fizetési mód",
                boxFont,
                StringAlignment.Center)
                );
            if (bilanguage)
            {
                pmCell.pElements.Add(
                    new pText(
                    "Payment method",
                    dataFont2,
                    StringAlignment.Center)
                    );
            }
            pmCell.pElements.Add(new pSpacer(2f));
            pmCell.pElements.Add(
                new pText(
                iPayMethod,
                boxBoldFont,
                StringAlignment.Center)
                );

            //fulfillment date
            pCell fCell = bStrip.addCell(10f);

            fCell.pElements.Add(
                new pText(
                "Teljesítés",
                boxFont,
                StringAlignment.Center)
                );
            if (bilanguage)
            {
                fCell.pElements.Add(
                    new pText(
                    "Fulfillment date",
                    dataFont2,
                    StringAlignment.Center)
                    );
            }
            fCell.pElements.Add(new pSpacer(2f));
            // DateTime.Parse reads the stored date text in the current culture and the result is
            // printed in year.month.day form with a trailing dot; unparseable text throws
            // FormatException.
            fCell.pElements.Add(
                new pText(
                DateTime.Parse(invoiceDR["completedate"].ToString()).ToString("yyyy.MM.dd."),
                boxBoldFont,
                StringAlignment.Center)
                );

            //invoice date
            pCell sdCell = bStrip.addCell(10f);

            sdCell.pElements.Add(
                new pText(
                "Kelt",
                boxFont,
                StringAlignment.Center)
                );
            if (bilanguage)
            {
                sdCell.pElements.Add(
                    new pText(
                    "Date of invoice",
                    dataFont2,
                    StringAlignment.Center)
                    );
            }
            sdCell.pElements.Add(new pSpacer(2f));
            sdCell.pElements.Add(
                new pText(
                DateTime.Parse(invoiceDR["invoicedate"].ToString()).ToString("yyyy.MM.dd."),
                boxBoldFont,
                StringAlignment.Center)
                );

            //pay date
            pCell paCell = bStrip.addCell(10f);

            paCell.pElements.Add(
                new pText(
                "Fiz. határidő",
                boxFont,
                StringAlignment.Center)
                );
            if (bilanguage)
            {
                paCell.pElements.Add(
                    new pText(
                    "Payment due",
                    dataFont2,
                    StringAlignment.Center)
                    );
            }
            paCell.pElements.Add(new pSpacer(2f));
            paCell.pElements.Add(
                new pText(
                DateTime.Parse(invoiceDR["paydate"].ToString()).ToString("yyyy.MM.dd."),
                boxBoldFont,
                StringAlignment.Center)
                );

            //printcount
            pCell pcCell = bStrip.addCell(10f);

            pcCell.pElements.Add(
                new pText(
                "Példány",
                boxFont,
                StringAlignment.Center)
                );
            if (bilanguage)
            {
                pcCell.pElements.Add(
                    new pText(
                    "Copy",
                    dataFont2,
                    StringAlignment.Center)
                    );
            }
            pcCell.pElements.Add(new pSpacer(2f));
            // printcount 1 prints "1. / Eredeti" and any other count, e.g. 3, prints "3. /
            // Másolat", with the English word on a new line when bilingual. int.Parse throws when
            // printcount is not a whole number.
            pcCell.pElements.Add(
                new pText(
                invoiceDR["printcount"].ToString() + "." + (int.Parse(invoiceDR["printcount"].ToString()) == 1 ? " / Eredeti" + (bilanguage ? "\nOriginal" : "") : " / Másolat" + (bilanguage ? "\nCopy" : "")),
                boxBoldFont,
                StringAlignment.Center)
                );

            //currency
            pCell cuCell = bStrip.addCell(8f);

            cuCell.pElements.Add(
                new pText(
                "Pénznem",
                boxFont,
                StringAlignment.Center)
                );
            if (bilanguage)
            {
                cuCell.pElements.Add(
                    new pText(
                    "Currency",
                    dataFont2,
                    StringAlignment.Center)
                    );
            }
            cuCell.pElements.Add(new pSpacer(2f));
            cuCell.pElements.Add(
                new pText(
                invoiceDR["currency"].ToString(),
                boxBoldFont,
                StringAlignment.Center)
                );

            //num
            pCell nCell = bStrip.addCell(14f);

            nCell.pElements.Add(
                new pText(
                "Számlaszám",
                boxFont,
                StringAlignment.Center)
                );
            if (bilanguage)
            {
                nCell.pElements.Add(
                    new pText(
                    "Invoice no.",
                    dataFont2,
                    StringAlignment.Center)
                    );
            }
            nCell.pElements.Add(new pSpacer(2f));
            // The invoice number shown here already carries the demo prefix set by the
            // constructor.
            nCell.pElements.Add(
                new pText(
                invoiceDR["invoicenum"].ToString(),
                boxBoldFont,
                StringAlignment.Center)
                );
            #endregion footer

            #region item header

            // Column captions placed on every page that still has items, between two horizontal
            // rules; the widths here match the item line widths so captions sit over their values.
            itemHeader = new pCell(10f);
            itemHeader.borderwidth = zeroborder;
            itemHeader.padding = zeropadding;



            Font itemHeaderFont = new Font("Arial", 6f, FontStyle.Italic);
            Font itemHeaderBoldFont = new Font("Arial", 6f, FontStyle.Bold | FontStyle.Italic);
            Font itemHeaderFont75 = new Font("Arial", 7f, FontStyle.Italic);
            Font itemHeaderBoldFont75 = new Font("Arial", 7f, FontStyle.Bold | FontStyle.Italic);
            Font itemHeaderFont8 = new Font("Arial", 8f, FontStyle.Italic);
            Font itemHeaderBoldFont8 = new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic);

            // Templates for the header cells; itemNoPCell2 is built from itemNoPCell and then
            // given c_padding, two units on the right instead of one.
            pCell itemNoPCell = new pCell(10f);
            itemNoPCell.borderwidth = zeroborder;
            itemNoPCell.bordercolor = Color.Blue;
            itemNoPCell.padding = cell_card_pad;
            
            pCell itemNoPCell2 = new pCell(itemNoPCell, -1f);
            float[] c_padding = { 1f, 1f, 2f, 1f };
            itemNoPCell2.padding = c_padding;

            itemHeader.pElements.Add(new pHorizRule(1.5f, 3f));

            pStrip itemHeaderStrip = new pStrip(0);
            itemHeader.pElements.Add(itemHeaderStrip);

            pStrip itemHeaderStrip2 = new pStrip(0);
            itemHeader.pElements.Add(itemHeaderStrip2);

            // Wide layout. First row widths are 4, 13, 18, 42, 15 and 8, and second row widths are
            // 40 plus five columns of 12; each row adds up to 100.
            if (this.invoice.ItemStyle == 2)//wide
            {
                pCell cell0 = new pCell(itemNoPCell, 4f);
                itemHeaderStrip.addCell(cell0);
                cell0.pElements.Add(
                    new pText(
                    "#",
                    itemHeaderBoldFont75,
                    StringAlignment.Far)
                    );

                pCell cell2 = new pCell(itemNoPCell, 13f);
                itemHeaderStrip.addCell(cell2);
                cell2.pElements.Add(
                    new pText(
                    "Cikkszám",
                    itemHeaderFont75,
                    StringAlignment.Near)
                    );
                if (bilanguage)
                {
                    cell2.pElements.Add(
                        new pText(
                        "Item no.",
                        itemHeaderFont75,
                        StringAlignment.Near)
                        );
                }

                pCell celli = new pCell(itemNoPCell, 18f);
                itemHeaderStrip.addCell(celli);
                celli.pElements.Add(
                    new pText(
                    "Besorolási számok",
                    itemHeaderFont75,
                    StringAlignment.Near)
                    );

                pCell cell1 = new pCell(itemNoPCell2, 42f);
                itemHeaderStrip.addCell(cell1);
                // With stock control on, the description caption mentions factory numbers,
                // matching the bracketed list added to item names below.
                if (Settings.Module.StockControl)
                {
                    cell1.pElements.Add(
                        new pText(
                        "Megnevezés [Gyári szám]",
                        itemHeaderBoldFont8,
                        StringAlignment.Near)
                        );
                }
                else
                {
                    cell1.pElements.Add(
                        new pText(
                        "Megnevezés",
                        itemHeaderBoldFont8,
                        StringAlignment.Near)
                        );
                }
                if (bilanguage)
                {
                    cell1.pElements.Add(
                        new pText(
                        "Description",
                        itemHeaderBoldFont8,
                        StringAlignment.Near)
                        );
                }


                pCell cell11 = new pCell(itemNoPCell2, 15f);
                itemHeaderStrip.addCell(cell11);
                cell11.pElements.Add(
                    new pText(
                    "Mennyiség Me.",
                    itemHeaderBoldFont8,
                    StringAlignment.Far)
                    );
                if (bilanguage)
                {
                    cell11.pElements.Add(
                        new pText(
                        "Quantity Unit",
                        itemHeaderBoldFont8,
                        StringAlignment.Far)
                        );
                }

                // Empty cell of width 8 that brings the first row to 100.
                itemHeaderStrip.addCell(new pCell(itemNoPCell2, 8f));


                // Empty cell of width 40 that pushes the five price columns of the second row to
                // the right.
                pCell cell100 = new pCell(itemNoPCell2, 40f);
                itemHeaderStrip2.addCell(cell100);

                pCell cell6 = new pCell(itemNoPCell, 12f);
                itemHeaderStrip2.addCell(cell6);
                cell6.pElements.Add(
                new pText(
                "Egységár",
                itemHeaderFont75,
                StringAlignment.Far)
                );
                if (bilanguage)
                {
                    cell6.pElements.Add(
                        new pText(
                        "Net unit price",
                        itemHeaderFont75,
                        StringAlignment.Far)
                        );
                }

                pCell cell9 = new pCell(itemNoPCell, 12f);
                itemHeaderStrip2.addCell(cell9);
                cell9.pElements.Add(
                    new pText(
                "ÁFA%",
                itemHeaderFont75,
                StringAlignment.Far)
                );
                if (bilanguage)
                {
                    cell9.pElements.Add(
                        new pText(
                            "VAT%",
                            itemHeaderFont75,
                            StringAlignment.Far)
                            );
                }

                pCell cell7 = new pCell(itemNoPCell, 12f);
                itemHeaderStrip2.addCell(cell7);
                // With foreignNoVAT the value column is captioned as a plain value rather than a
                // net value.
                cell7.pElements.Add(
                    new pText(
                    foreignNoVAT ? "Érték" : "Nettó érték",
                    itemHeaderFont75,
                    StringAlignment.Far)
                    );
                if (bilanguage)
                {
                    cell7.pElements.Add(
                        new pText(
                        foreignNoVAT ? "Value" : "Net price",
                        itemHeaderFont75,
                        StringAlignment.Far)
                        );
                }

                pCell cell8 = new pCell(itemNoPCell2, 12f);
                itemHeaderStrip2.addCell(cell8);
                cell8.pElements.Add(
                    new pText(
                    "ÁFA érték",
                    itemHeaderFont8,
                    StringAlignment.Far)
                    );
                if (bilanguage)
                {
                    cell8.pElements.Add(
                        new pText(
                        "VAT price",
                        itemHeaderFont8,
                        StringAlignment.Far)
                        );
                }

                pCell cell10 = new pCell(itemNoPCell2, 12f);
                itemHeaderStrip2.addCell(cell10);
                cell10.pElements.Add(
                    new pText(
                    "Bruttó érték",
                    itemHeaderBoldFont8,
                    StringAlignment.Far)
                    );
                if (bilanguage)
                {
                    cell10.pElements.Add(
                        new pText(
                        "Gross price",
                        itemHeaderBoldFont8,
                        StringAlignment.Far)
                        );
                }
            }
            else//own way
            {
                // Compact layout. First row widths are 4, 45, 15, 12, 12 and 12, and second row
                // widths are 4, 17, 22, 12, 9, 12, 12 and 12; each row adds up to 100.
                pCell cell0 = new pCell(itemNoPCell, 4f);
                itemHeaderStrip.addCell(cell0);
                cell0.pElements.Add(
                    new pText(
                    "#",
                    itemHeaderBoldFont75,
                    StringAlignment.Far)
                    );

                pCell cell1 = new pCell(itemNoPCell2, 45f);
                itemHeaderStrip.addCell(cell1);
                if (Settings.Module.StockControl)
                {
                    cell1.pElements.Add(
                        new pText(
                        "Megnevezés [Gyári szám]",
                        itemHeaderBoldFont8,
                        StringAlignment.Near)
                        );
                }
                else
                {
                    cell1.pElements.Add(
                        new pText(
                        "Megnevezés",
                        itemHeaderBoldFont8,
                        StringAlignment.Near)
                        );
                }
                if (bilanguage)
                {
                    cell1.pElements.Add(
                        new pText(
                        "Description",
                        itemHeaderBoldFont8,
                        StringAlignment.Near)
                        );
                }

                pCell cell11 = new pCell(itemNoPCell2, 15f);
                itemHeaderStrip.addCell(cell11);
                cell11.pElements.Add(
                    new pText(
                    "Mennyiség Me.",
                    itemHeaderBoldFont8,
                    StringAlignment.Far)
                    );
                if (bilanguage)
                {
                    cell11.pElements.Add(
                        new pText(
                        "Quantity Unit",
                        itemHeaderBoldFont8,
                        StringAlignment.Far)
                        );
                }

                pCell cell103 = new pCell(itemNoPCell2, 12f);
                itemHeaderStrip.addCell(cell103);
                cell103.pElements.Add(
                    new pText(
                    "Bruttó egys.",
                    itemHeaderFont8,
                    StringAlignment.Far)
                    );
                if (bilanguage)
                {
                    cell103.pElements.Add(
                        new pText(
                        "Gross unit pr.",
                        itemHeaderFont8,
                        StringAlignment.Far)
                        );
                }

                pCell cell102 = new pCell(itemNoPCell2, 12f);
                itemHeaderStrip.addCell(cell102);
                cell102.pElements.Add(
                    new pText(
                    "ÁFA érték",
                    itemHeaderFont8,
                    StringAlignment.Far)
                    );
                if (bilanguage)
                {
                    cell102.pElements.Add(
                        new pText(
                        "VAT price",
                        itemHeaderFont8,
                        StringAlignment.Far)
                        );
                }

                pCell cell10 = new pCell(itemNoPCell2, 12f);
                itemHeaderStrip.addCell(cell10);
                cell10.pElements.Add(
                    new pText(
                    "Bruttó érték",
                    itemHeaderBoldFont8,
                    StringAlignment.Far)
                    );
                if (bilanguage)
                {
                    cell10.pElements.Add(
                        new pText(
                        "Gross price",
                        itemHeaderBoldFont8,
                        StringAlignment.Far)
                        );
                }

                pCell ecell0 = new pCell(itemNoPCell2, 4f);
                itemHeaderStrip2.addCell(ecell0);

                pCell cell2 = new pCell(itemNoPCell, 17f);
                itemHeaderStrip2.addCell(cell2);
                cell2.pElements.Add(
                    new pText(
                    "Cikkszám",
                    itemHeaderFont75,
                    StringAlignment.Near)
                    );
                if (bilanguage)
                {
                    cell2.pElements.Add(
                        new pText(
                        "Item no.",
                        itemHeaderFont75,
                        StringAlignment.Near)
                        );
                }

                pCell celli = new pCell(itemNoPCell, 22f);
                itemHeaderStrip2.addCell(celli);
                celli.pElements.Add(
                    new pText(
                    "Besorolási számok",
                    itemHeaderFont75,
                    StringAlignment.Near)
                    );

                pCell cell3 = new pCell(itemNoPCell, 12f);
                itemHeaderStrip2.addCell(cell3);
                // List price and discount captions appear only with ItemStyle 1; for other styles
                // the cells stay empty but keep their widths so later columns do not move.
                if (invoice.ItemStyle == 1)//whole
                {
                    cell3.pElements.Add(
                    new pText(
                        "Listaár",
                        itemHeaderFont75,
                        StringAlignment.Far)
                        );
                    if (bilanguage)
                    {
                        cell3.pElements.Add(
                            new pText(
                            "List price",
                            itemHeaderFont75,
                            StringAlignment.Far)
                            );
                    }
                }

                pCell cell4 = new pCell(itemNoPCell, 9f);
                itemHeaderStrip2.addCell(cell4);
                if (invoice.ItemStyle == 1)//whole
                {
                    cell4.pElements.Add(
                        new pText(
                        "Engedm.",
                        itemHeaderFont75,
                        StringAlignment.Far)
                        );
                    if (bilanguage)
                    {
                        cell4.pElements.Add(
                            new pText(
                            "Discount",
                            itemHeaderFont75,
                            StringAlignment.Far)
                            );
                    }
                }

                pCell cell6 = new pCell(itemNoPCell, 12f);
                itemHeaderStrip2.addCell(cell6);
                cell6.pElements.Add(
                    new pText(
                    "Egységár",
                    itemHeaderFont75,
                    StringAlignment.Far)
                    );
                if (bilanguage)
                {
                    cell6.pElements.Add(
                        new pText(
                        "Net unit price",
                        itemHeaderFont75,
                        StringAlignment.Far)
                        );
                }

                pCell cell9 = new pCell(itemNoPCell, 12f);
                itemHeaderStrip2.addCell(cell9);
                cell9.pElements.Add(
                    new pText(
                "ÁFA%",
                itemHeaderFont75,
                StringAlignment.Far)
                );
                if (bilanguage)
                {
                    cell9.pElements.Add(
                        new pText(
                            "VAT%",
                            itemHeaderFont75,
                            StringAlignment.Far)
                            );
                }

                pCell cell7 = new pCell(itemNoPCell, 12f);
                itemHeaderStrip2.addCell(cell7);
                cell7.pElements.Add(
                    new pText(
                    foreignNoVAT ? "Érték" : "Nettó érték",
                    itemHeaderFont75,
                    StringAlignment.Far)
                    );
                if (bilanguage)
                {
                    cell7.pElements.Add(
                        new pText(
                        foreignNoVAT ? "Value" : "Net price",
                        itemHeaderFont75,
                        StringAlignment.Far)
                        );
                }

            }
            // Closing rule under the captions.
            itemHeader.pElements.Add(new pHorizRule(1.5f, 3f));
            #endregion item header


            #region item lines

            // One cell per item row, in the same order as itemsDT.Rows; OnPrintPage relies on
            // itemLines[0] and itemsDT.Rows[0] describing the same item.
            itemLines = new ArrayList();

            Font itemFont = new Font("Arial", 7f, FontStyle.Regular);
            Font itemBoldFont = new Font("Arial", 7f, FontStyle.Bold);
            Font itemFont8 = new Font("Arial", 8f, FontStyle.Regular);
            Font itemBoldFont8 = new Font("Arial", 8f, FontStyle.Bold);

            pCell itemPCell = new pCell(10f);
            itemPCell.borderwidth = zeroborder;
            itemPCell.bordercolor = Color.Blue;
            itemPCell.padding = cell_card_pad;
            
            pCell itemPCell2 = new pCell(itemPCell, -1f);
            
            // Item value cells get three units of right padding, one more than the caption cells.
            float[] item_c_padding = { 1f, 1f, 3f, 1f };
            itemPCell2.padding = item_c_padding;

            // Only the bottom side, at index 2, gets padding: a gap of 2 under each item.
            float[] itemLinePadding = { 0f, 0f, 2f, 0f };
            // Running item number, printed as "1.", "2." and so on in both layouts.
            int itemCount = 0;

            foreach (DataRow ID1 in itemsDT.Rows)
            {
                pCell cell = new pCell(10f);
                cell.borderwidth = zeroborder;
                cell.padding = itemLinePadding;
                itemLines.Add(cell);

                pStrip itemStrip1 = new pStrip(0);
                cell.pElements.Add(itemStrip1);

                pStrip itemStrip2 = new pStrip(0);
                cell.pElements.Add(itemStrip2);


                // Wide layout per item, using the same widths as the wide caption rows.
                if (this.invoice.ItemStyle == 2)//wide
                {
                    pCell cell0 = new pCell(itemPCell, 4f);
                    itemStrip1.addCell(cell0);
                    itemCount++;
                    cell0.pElements.Add(
                        new pText(
                        itemCount.ToString() + ".",
                        itemBoldFont,
                        StringAlignment.Far)
                        );

                    pCell cell2 = new pCell(itemPCell, 13f);
                    itemStrip1.addCell(cell2);
                    cell2.pElements.Add(
                        new pText(
                        ID1["productcode"].ToString(),
                        itemFont,
                        StringAlignment.Near)
                        );

                    pCell cell3 = new pCell(itemPCell, 18f);
                    itemStrip1.addCell(cell3);
                    cell3.pElements.Add(
                        new pText(
                        ID1["productimportnum"].ToString(),
                        itemFont,
                        StringAlignment.Near)
                        );

                    pCell cell1 = new pCell(itemPCell2, 42f);
                    itemStrip1.addCell(cell1);
                    // productfactorynum holds a JSON string array. "[]" adds nothing; otherwise,
                    // e.g. ["A1","B2"] adds " [A1, B2]" after the name. Text that is not a JSON
                    // string array makes DeserializeObject throw.
                    if (Settings.Module.StockControl)
                    {
                        cell1.pElements.Add(
                        new pText(
                            ID1["productname"].ToString() +
                            (bilanguage && ID1["productengname"].ToString().Length > 0 ? " - " + ID1["productengname"].ToString() : "") +
                            
                            (ID1["productfactorynum"].ToString() == "[]" ? "" :
                            " [" + string.Join(", ", Newtonsoft.Json.JsonConvert.DeserializeObject<string[]>(ID1["productfactorynum"].ToString())) + "]")
                            ,
                            itemBoldFont8,
                            StringAlignment.Near)
                        );
                    }
                    else
                    {
                        cell1.pElements.Add(
                        new pText(
                            ID1["productname"].ToString() +
                            (bilanguage && ID1["productengname"].ToString().Length > 0 ? " - " + ID1["productengname"].ToString() : "")
                            ,
                            itemBoldFont8,
                            StringAlignment.Near)
                        );
                    }


                    pCell celli = new pCell(itemPCell2, 15f);
                    itemStrip1.addCell(celli);
                    // A unit of "-" prints "-" in place of the quantity, e.g. "- -"; any other
                    // unit prints quantity then unit, e.g. "3 db".
                    celli.pElements.Add(
                        new pText(
                        (ID1["productunit"].ToString() == "-" ? "-" : ID1["productquantity"].ToString()) + " " + ID1["productunit"].ToString(),
                        itemBoldFont8,
                        StringAlignment.Far)
                        );

                    pCell cell11 = new pCell(itemPCell2, 8f);
                    itemStrip1.addCell(cell11);


                    pCell cell100 = new pCell(itemPCell2, 40f);
                    itemStrip2.addCell(cell100);
                    
                    pCell cell6 = new pCell(itemPCell, 12f);
                    itemStrip2.addCell(cell6);
                    // Net unit price: productprice passed through Constants.Round with 2, times
                    // one minus the discount fraction. Example: price 1000.00 and discount 15 give
                    // 1000 × 0.85 = 850.00.
                    cell6.pElements.Add(
                        new pText(
                        (Constants.Round(double.Parse(ID1["productprice"].ToString()), 2) * (1.0 - (double.Parse(ID1["productdiscount"].ToString()) / 100.0))).ToString("#,##0.00"),
                        itemFont,
                        StringAlignment.Far)
                        );

                    pCell cell9 = new pCell(itemPCell, 12f);
                    itemStrip2.addCell(cell9);
                    // With foreignNoVAT the rate is always the literal "0,00 %"; otherwise the
                    // stored rate is shown with two decimals in the current culture, e.g. 27 gives
                    // 27.00 % or 27,00 %.
                    cell9.pElements.Add(
                        new pText(foreignNoVAT ? "0,00 %" : string.Format("{0:0.00} %", double.Parse(ID1["producttax"].ToString())),
                        itemFont,
                        StringAlignment.Far)
                        );

                    pCell cell7 = new pCell(itemPCell, 12f);
                    itemStrip2.addCell(cell7);
                    cell7.pElements.Add(
                        new pText(
                        (double.Parse(ID1["productvalue"].ToString())).ToString("#,##0.00"),
                        itemFont,
                        StringAlignment.Far)
                        );

                    pCell cell8 = new pCell(itemPCell2, 12f);
                    itemStrip2.addCell(cell8);
                    cell8.pElements.Add(
                        new pText(
                        (double.Parse(ID1["producttaxvalue"].ToString())).ToString("#,##0.00"),
                        itemFont8,
                        StringAlignment.Far)
                        );

                    pCell cell10 = new pCell(itemPCell2, 12f);
                    itemStrip2.addCell(cell10);
                    cell10.pElements.Add(
                        new pText(
                        (double.Parse(ID1["productsubtotal"].ToString())).ToString("#,##0.00"),
                        itemBoldFont8,
                        StringAlignment.Far)
                        );
                }
                else//own way
                {
                    // Compact layout per item, using the same widths as the compact caption rows.
                    pCell cell0 = new pCell(itemPCell, 4f);
                    itemStrip1.addCell(cell0);
                    itemCount++;
                    cell0.pElements.Add(
                        new pText(
                        itemCount.ToString() + ".",
                        itemBoldFont,
                        StringAlignment.Far)
                        );

                    pCell cell1 = new pCell(itemPCell2, 45f);
                    itemStrip1.addCell(cell1);
                    if (Settings.Module.StockControl)
                    {
                        cell1.pElements.Add(
                        new pText(
                            ID1["productname"].ToString() +
                            (bilanguage && ID1["productengname"].ToString().Length > 0 ? " - " + ID1["productengname"].ToString() : "") +
                            
                            (ID1["productfactorynum"].ToString() == "[]" ? "" :
                            " [" + string.Join(", ", Newtonsoft.Json.JsonConvert.DeserializeObject<string[]>(ID1["productfactorynum"].ToString())) + "]")
                            ,
                            itemBoldFont8,
                            StringAlignment.Near)
                        );
                    }
                    else
                    {
                        cell1.pElements.Add(
                        new pText(
                            ID1["productname"].ToString() +
                            (bilanguage && ID1["productengname"].ToString().Length > 0 ? " - " + ID1["productengname"].ToString() : "")
                            ,
                            itemBoldFont8,
                            StringAlignment.Near)
                        );
                    }


                    pCell celli = new pCell(itemPCell2, 15f);
                    itemStrip1.addCell(celli);
                    celli.pElements.Add(
                        new pText(
                        (ID1["productunit"].ToString() == "-" ? "-" : ID1["productquantity"].ToString()) + " " + ID1["productunit"].ToString(),
                        itemBoldFont8,
                        StringAlignment.Far)
                        );


                    pCell cell5 = new pCell(itemPCell2, 12f);
                    itemStrip1.addCell(cell5);
                    // Gross unit price: producttaxprice times one minus the discount fraction,
                    // without the rounding step used for the net unit price. Example: 1270 with
                    // discount 10 gives 1143.00.
                    cell5.pElements.Add(
                        new pText(
                            (double.Parse(ID1["producttaxprice"].ToString()) * (1.0 - (double.Parse(ID1["productdiscount"].ToString()) / 100.0))).ToString("#,##0.00"),
                            itemFont8,
                            StringAlignment.Far)
                            );

                    pCell cell8 = new pCell(itemPCell2, 12f);
                    itemStrip1.addCell(cell8);
                    cell8.pElements.Add(
                        new pText(
                            (double.Parse(ID1["producttaxvalue"].ToString())).ToString("#,##0.00"),
                            itemFont8,
                            StringAlignment.Far)
                            );

                    pCell cell10 = new pCell(itemPCell2, 12f);
                    itemStrip1.addCell(cell10);
                    cell10.pElements.Add(
                        new pText(
                            (double.Parse(ID1["productsubtotal"].ToString())).ToString("#,##0.00"),
                            itemBoldFont8,
                            StringAlignment.Far)
                            );

                    pCell cell00 = new pCell(itemPCell2, 4f);
                    itemStrip2.addCell(cell00);

                    pCell cell2 = new pCell(itemPCell, 17f);
                    itemStrip2.addCell(cell2);
                    cell2.pElements.Add(
                        new pText(
                        ID1["productcode"].ToString(),
                        itemFont,
                        StringAlignment.Near)
                        );

                    pCell cell3 = new pCell(itemPCell, 22f);
                    itemStrip2.addCell(cell3);
                    cell3.pElements.Add(
                        new pText(
                        ID1["productimportnum"].ToString(),
                        itemFont,
                        StringAlignment.Near)
                        );

                    pCell cell6 = new pCell(itemPCell, 12f);
                    itemStrip2.addCell(cell6);
                    // List price and discount values are filled only with ItemStyle 1; the cells
                    // are still added so columns stay aligned.
                    if (invoice.ItemStyle == 1)//whole
                    {
                        cell6.pElements.Add(
                        new pText(
                            (double.Parse(ID1["productprice"].ToString())).ToString("#,##0.00"),
                            itemFont,
                            StringAlignment.Far)
                            );
                    }

                    pCell cell4 = new pCell(itemPCell, 9f);
                    itemStrip2.addCell(cell4);
                    if (invoice.ItemStyle == 1)//whole
                    {
                        cell4.pElements.Add(
                            new pText(
                            string.Format("{0:0.00} %", double.Parse(ID1["productdiscount"].ToString())),
                            itemFont,
                            StringAlignment.Far)
                            );
                    }

                    // Net unit price in the compact layout, computed the same way as in the wide
                    // layout.
                    pCell cell00_ = new pCell(itemPCell, 12f);
                    itemStrip2.addCell(cell00_);
                    cell00_.pElements.Add(
                        new pText(
                        (Constants.Round(double.Parse(ID1["productprice"].ToString()), 2) * (1.0 - (double.Parse(ID1["productdiscount"].ToString()) / 100.0))).ToString("#,##0.00"),
                        itemFont,
                        StringAlignment.Far)
                        );

                    pCell cell9 = new pCell(itemPCell, 12f);
                    itemStrip2.addCell(cell9);
                    cell9.pElements.Add(
                        new pText(foreignNoVAT ? "0,00 %" : string.Format("{0:0.00} %", double.Parse(ID1["producttax"].ToString())),
                        itemFont,
                        StringAlignment.Far)
                        );

                    pCell cell7 = new pCell(itemPCell, 12f);
                    itemStrip2.addCell(cell7);
                    cell7.pElements.Add(
                        new pText(
                            (double.Parse(ID1["productvalue"].ToString())).ToString("#,##0.00"),
                            itemFont,
                            StringAlignment.Far)
                            );
                }


                // An item with a comment gets a third row with the comment in the middle cell of
                // width 92.
                if (ID1["productcomment"].ToString() != "")
                {
                    pStrip itemStrip3 = new pStrip(0);
                    cell.pElements.Add(itemStrip3);

                    pCell cell11 = new pCell(itemPCell2, 4f);
                    itemStrip3.addCell(cell11);

                    pCell cell12 = new pCell(itemPCell, 92f);
                    itemStrip3.addCell(cell12);

                    cell12.pElements.Add(
                        new pText(
                        ID1["productcomment"].ToString(),
                        itemFont8,
                        StringAlignment.Near)
                        );

                    pCell cell13 = new pCell(itemPCell2, 4f);
                    itemStrip3.addCell(cell11);
                }
            }
            #endregion item lines


            #region summary footer

            // Block placed after the last item: item sum, tax table, rounding, total, signatures
            // and spacing.
            summaryFooter = new pCell(10f);
            summaryFooter.borderwidth = zeroborder;
            summaryFooter.padding = zeropadding;

            // pCell_1965 is a template with 2 units of left and right padding; every summary cell
            // is built from it.
            float[] pad_2_0_2_0 = { 2f, 0f, 2f, 0f };
            pCell pCell_1965 = new pCell(10f);
            pCell_1965.borderwidth = zeroborder;
            pCell_1965.bordercolor = Color.Blue;
            pCell_1965.padding = pad_2_0_2_0;


            summaryFooter.pElements.Add(new pHorizRule(1f, 3f));

            Font valueFont = new Font("Arial", 9f, FontStyle.Regular);
            Font valueBoldFont = new Font("Arial", 10f, FontStyle.Bold);
            Font summaryFooterFont = new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic);

            pStrip summaryFooterStrip1 = new pStrip(0);
            summaryFooter.pElements.Add(summaryFooterStrip1);

            // The item sum shown here comes from the invoice's price column, not from a sum of the
            // item rows.
            pCell pCell10 = new pCell(pCell_1965, 50f);
            summaryFooterStrip1.addCell(pCell10);
            pCell10.pElements.Add(
                new pText(
                "Tételek összege" + (bilanguage ? " / Sum of items" : ""),
                valueFont,
                StringAlignment.Near)
                );

            pCell pCell20 = new pCell(pCell_1965, 50f);
            summaryFooterStrip1.addCell(pCell20);
            pCell20.pElements.Add(
                new pText(
                double.Parse(invoiceDR["price"].ToString()).ToString("#,##0.00"),
                valueFont,
                StringAlignment.Far)
                );



            pStrip summaryFooterStrip2 = new pStrip(0);
            summaryFooter.pElements.Add(summaryFooterStrip2);

            // Tax table: a caption cell of 40 and three columns of 20 for rate name, base and tax
            // sum.
            pCell pCell14 = new pCell(pCell_1965, 40f);
            summaryFooterStrip2.addCell(pCell14);
            pCell14.pElements.Add(
                new pText(
                "Adótartalom",
                valueFont,
                StringAlignment.Near)
                );
            if (bilanguage)
            {
                pCell14.pElements.Add(
                    new pText(
                    "Summary of tax",
                    valueFont,
                    StringAlignment.Near)
                    );
            }

            pCell pCell15 = new pCell(pCell_1965, 20f);
            summaryFooterStrip2.addCell(pCell15);
            pCell15.pElements.Add(
                new pText(
                "ÁFA kulcs",
                summaryFooterFont,
                StringAlignment.Near)
                );
            if (bilanguage)
            {
                pCell15.pElements.Add(
                    new pText(
                    "VAT rate",
                    summaryFooterFont,
                    StringAlignment.Near));
            }

            // foreignNoVAT replaces the per-rate rows with one exempt row: the rate says exempt,
            // the base repeats the invoice price and the tax is 0,00.
            if (foreignNoVAT)
            {
                pCell15.pElements.Add(
                    new pText(
                    bilanguage ? "ÁFA mentes / VAT free" : "ÁFA mentes",
                    valueFont,
                    StringAlignment.Near));
            }
            else
            {
                // One line per tax name. For non-HUF invoices a blank line follows each entry, so
                // this column keeps step with the tax column, which adds a HUF line under each
                // sum.
                for (int i = 0; i < taxTypes.Count; i++)
                {
                    pCell15.pElements.Add(
                        new pText(
                        taxTypes[i],
                        valueFont,
                        StringAlignment.Near));

                    if (!inHUF) pCell15.pElements.Add(
                        new pText(
                        " ",
                        valueFont,
                        StringAlignment.Near));
                }
            }

            pCell pCell16 = new pCell(pCell_1965, 20f);
            summaryFooterStrip2.addCell(pCell16);
            pCell16.pElements.Add(
                new pText(
                "ÁFA alap",
                summaryFooterFont,
                StringAlignment.Far)
                );
            if (bilanguage)
            {
                pCell16.pElements.Add(
                    new pText(
                    "Net value",
                    summaryFooterFont,
                    StringAlignment.Far));
            }

            if (foreignNoVAT)
            {
                pCell16.pElements.Add(
                    new pText(
                    double.Parse(invoiceDR["price"].ToString()).ToString("#,##0.00"),
                    valueFont,
                    StringAlignment.Far)
                    );
            }
            else
            {
                for (int i = 0; i < taxTypes.Count; i++)
                {
                    pCell16.pElements.Add(
                        new pText(
                        taxBases[i].ToString("#,##0.00"),
                        valueFont,
                        StringAlignment.Far)
                        );

                    if (!inHUF) pCell16.pElements.Add(
                        new pText(
                        " ",
                        valueFont,
                        StringAlignment.Near));


                }
            }

            pCell pCell17 = new pCell(pCell_1965, 20f);
            summaryFooterStrip2.addCell(pCell17);
            pCell17.pElements.Add(
                new pText(
                "ÁFA érték",
                summaryFooterFont,
                StringAlignment.Far)
                );
            if (bilanguage)
            {
                pCell17.pElements.Add(
                    new pText(
                    "VAT price",
                    summaryFooterFont,
                    StringAlignment.Far));
            }

            if (foreignNoVAT)
            {
                pCell17.pElements.Add(
                   new pText(
                   "0,00",
                   valueFont,
                   StringAlignment.Far)
                   );
            }
            else
            {
                for (int i = 0; i < taxTypes.Count; i++)
                {
                    pCell17.pElements.Add(
                        new pText(
                        taxSums[i].ToString("#,##0.00"),
                        valueFont,
                        StringAlignment.Far)
                        );

                    // Tax sum converted to HUF with the exchange rate, e.g. 100 at a rate of 390.5
                    // prints 39,050.00 HUF, with separators from the current culture.
                    if (!inHUF) pCell17.pElements.Add(
                        new pText(
                        (taxSums[i] * currencyValue).ToString("#,##0.00") + " HUF",
                        new Font("Arial", 7f, FontStyle.Italic),
                        StringAlignment.Far)
                        );
                }
            }



            // Rounding row, shown only for HUF invoices: totalprice minus invoiceSum, e.g. 2115.40
            // minus 2115.00 prints 0.40.
            if (inHUF)
            {
                pStrip summaryFooterStrip3 = new pStrip(0);
                summaryFooter.pElements.Add(summaryFooterStrip3);

                pCell pCell102 = new pCell(pCell_1965, 50f);
                summaryFooterStrip3.addCell(pCell102);
                pCell102.pElements.Add(
                    new pText(
                    "Kerekítés",
                    valueFont,
                    StringAlignment.Near)
                    );

                pCell pCell103 = new pCell(pCell_1965, 50f);
                summaryFooterStrip3.addCell(pCell103);
                pCell103.pElements.Add(
                    new pText(
                    (double.Parse(invoiceDR["totalprice"].ToString()) - invoiceSum).ToString("#,##0.00"),
                    valueFont,
                    StringAlignment.Far)
                    );
            }


            // Rule separating the totals from the grand total row.
            summaryFooter.pElements.Add(new pHorizRule(1f, 3f));



            pStrip summaryFooterStrip4 = new pStrip(0);
            summaryFooter.pElements.Add(summaryFooterStrip4);

            pCell pCell104 = new pCell(pCell_1965, 50f);
            summaryFooterStrip4.addCell(pCell104);
            pCell104.pElements.Add(
                new pText(
                "VÉGÖSSZEG" + (bilanguage ? " / TOTAL VALUE" : ""),
                valueBoldFont,
                StringAlignment.Near)
                );

            pCell pCell105 = new pCell(pCell_1965, 50f);
            summaryFooterStrip4.addCell(pCell105);
            // For HUF the total is cut to a whole number with Math.Truncate, which rounds toward
            // zero: 2115.70 becomes 2115 and -2115.70 becomes -2115.
            double summarytotal = double.Parse(invoiceDR["totalprice"].ToString());
            if (inHUF) summarytotal = Math.Truncate(summarytotal);
            pCell105.pElements.Add(
                new pSpacer(4f)
                );
            pCell105.pElements.Add(
                new pText(
                summarytotal.ToString("#,##0.00")+" "+invoiceDR["currency"].ToString(),
                valueBoldFont,
                StringAlignment.Far)
                );
            if (inHUF)
            {
                // HUF invoices get a right-aligned line below the total row with the truncated
                // total in the form returned by Util.WrittenForm.
                summaryFooter.pElements.Add(
                    new pText(
                    "Azaz: " + Util.WrittenForm(summarytotal) + " HUF",
                    valueBoldFont,
                    StringAlignment.Far)
                    );
            }
            else
            {
                // Non-HUF invoices instead get the exchange rate under the total, using the raw
                // currencyValue text rather than the parsed number.
                pCell105.pElements.Add(
                    new pText(
                    "Árfolyam / Exchange rate: (1 " + invoiceDR["currency"].ToString() +
                    " = " + invoiceDR["currencyValue"].ToString() + " HUF)",
                    new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                    StringAlignment.Far)
                    );
            }



            // Fixed gap of 100 above the signature lines.
            summaryFooter.pElements.Add(
                new pSpacer(100f)
                );


            #region signs

            // Signature row: spacer 2, signature 3, spacer 2, signature 3, spacer 2. The same
            // spacer cell instance is added three times.
            pStrip signStrip = new pStrip(0);
            summaryFooter.pElements.Add(signStrip);

            pCell signSpacerCell = new pCell(pCell_1965, 2f);
            signStrip.addCell(signSpacerCell);

            //signature-1
            {
                pCell signSignCell = new pCell(pCell_1965, 3f);
                signStrip.addCell(signSignCell);

                // Each signature cell starts with a rule that serves as the line to sign on.
                signSignCell.pElements.Add(new pHorizRule(0.5f, 5f));

                signSignCell.pElements.Add(new pText(
                "SZÁMLÁT KIÁLLÍTOTTA",
                new Font("Arial", 8f, FontStyle.Bold),
                StringAlignment.Center));

                if (bilanguage)
                {
                    signSignCell.pElements.Add(new pText(
                        "ISSUED BY",
                        new Font("Arial", 8f, FontStyle.Bold),
                        StringAlignment.Center));
                }
            }

            signStrip.addCell(signSpacerCell);

            //signature-2
            {
                pCell signBuyerCell = new pCell(pCell_1965, 3f);
                signStrip.addCell(signBuyerCell);

                signBuyerCell.pElements.Add(new pHorizRule(0.5f, 5f));

                signBuyerCell.pElements.Add(new pText(
                "ÁTVÉTEL ELISMERÉSE",
                new Font("Arial", 8f, FontStyle.Bold),
                StringAlignment.Center));

                if (bilanguage)
                {
                    signBuyerCell.pElements.Add(new pText(
                        "RECIPIENT",
                        new Font("Arial", 8f, FontStyle.Bold),
                        StringAlignment.Center));
                }
            }

            signStrip.addCell(signSpacerCell);

            #endregion signs


            // Small gap under the signatures before the page's remaining space.
            summaryFooter.pElements.Add(
                new pSpacer(10f)
                );
            #endregion summary footer


            #region software footer

            // Bottom line placed on every page; OnPrintPage reserves its height first and pushes
            // it to the bottom with a spacer.
            softwareFooter = new pCell(10f);
            softwareFooter.borderwidth = zeroborder;

            float[] pad_2_0_0_0 = { 2f, 0f, 0f, 0f };
            softwareFooter.padding = pad_2_0_0_0;

            softwareFooter.pElements.Add(new pHorizRule(0.25f, 2f));

            // Small 6 pt text taken from Constants.documentSoftwareFooter.
            softwareFooter.pElements.Add(new pText(
            Constants.documentSoftwareFooter,
            new Font("Arial", 6f, FontStyle.Regular),
            StringAlignment.Near));

            #endregion software footer
        }

        /// <summary>
        /// Build a page-header carrying the subtotals over from the previous page
        /// </summary>
        /// <param name="itemCount">How many lines have been printed on pages so far</param>
        private pCell makePageHeader(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal)
        {
            // Builds the carried-over totals shown at the top of a continuation page. OnPrintPage
            // calls it with the same running totals it passes to makePageFooter, so the bottom of
            // one page and the top of the next show the same numbers.
            pCell containerCell = new pCell(10f);
            float[] zeropadding = { 0f, 0f, 0f, 0f };
            float[] zeroborder = { 0f, 0f, 0f, 0f };
            containerCell.borderwidth = zeroborder;
            containerCell.padding = zeropadding;

            // Template for the four total cells: 2 units of left and right padding and no border.
            float[] pad_2_0_2_0 = { 2f, 0f, 2f, 0f };
            pCell pCell_1966 = new pCell(10f);
            pCell_1966.borderwidth = zeroborder;
            pCell_1966.bordercolor = Color.Blue;
            pCell_1966.padding = pad_2_0_2_0;


            pStrip containerStrip = new pStrip(0);
            containerCell.pElements.Add(containerStrip);

            // Label cell of 40 and three total cells of 20, matching the 40 and 20 split of the
            // summary tax table.
            pCell pCell7 = new pCell(pCell_1966, 40f);
            containerStrip.addCell(pCell7);
            pCell7.pElements.Add(
                new pText(
                "Áthozat",
                new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                StringAlignment.Near)
                );
            if (bilanguage)
            {
                pCell7.pElements.Add(
                    new pText(
                    "Amount brought forward",
                    new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                    StringAlignment.Near)
                    );
            }
            // Number of items already printed, e.g. 12 gives "12 tétel", or "12 tétel / 12 items"
            // when bilingual.
            pCell7.pElements.Add(
                new pText(
                itemCount.ToString() + " tétel" +
                (bilanguage ? " / " + itemCount.ToString() + " items" : ""),
                new Font("Arial", 8f, FontStyle.Regular),
                StringAlignment.Near)
                );


            pCell pCell8 = new pCell(pCell_1966, 20f);
            containerStrip.addCell(pCell8);
            pCell8.pElements.Add(
                new pText(
                "Nettó részösszeg",
                new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                StringAlignment.Far)
                );
            if (bilanguage)
            {
                pCell8.pElements.Add(
                    new pText(
                    "Net subtotal",
                    new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                    StringAlignment.Far)
                    );
            }
            // Sum of productvalue over the items printed so far, formatted with group separators
            // and two decimals.
            pCell8.pElements.Add(
                new pText(
                itemSubvalue.ToString("#,##0.00"),
                new Font("Arial", 8f, FontStyle.Regular),
                StringAlignment.Far)
                );


            pCell pCell9 = new pCell(pCell_1966, 20f);
            containerStrip.addCell(pCell9);
            pCell9.pElements.Add(
                new pText(
                "ÁFA tartalom",
                new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                StringAlignment.Far)
                );
            if (bilanguage)
            {
                pCell9.pElements.Add(
                    new pText(
                    "VAT subtotal",
                    new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                    StringAlignment.Far)
                    );
            }
            // Sum of producttaxvalue over the items printed so far.
            pCell9.pElements.Add(
                new pText(
                itemSubtax.ToString("#,##0.00"),
                new Font("Arial", 8f, FontStyle.Regular),
                StringAlignment.Far)
                );


            pCell pCell10 = new pCell(pCell_1966, 20f);
            containerStrip.addCell(pCell10);
            pCell10.pElements.Add(
                new pText(
                "Bruttó részösszeg",
                new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                StringAlignment.Far)
                );
            if (bilanguage)
            {
                pCell10.pElements.Add(
                    new pText(
                    "Gross subtotal",
                    new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                    StringAlignment.Far)
                    );
            }
            // Sum of productsubtotal over the items printed so far.
            pCell10.pElements.Add(
                new pText(
                itemSubtotal.ToString("#,##0.00"),
                new Font("Arial", 8f, FontStyle.Regular),
                StringAlignment.Far)
                );


            // Closing rule; the footer variant draws one rule before and one after the totals.
            containerCell.pElements.Add(new pHorizRule(0.5f, 2f));

            return containerCell;
        }
        /// <summary>
        /// Build a page-footer for when items do not fit on one page
        /// </summary>
        /// <param name="itemCount">How many lines have been printed on pages so far</param>
        private pCell makePageFooter(int itemCount, double itemSubvalue, double itemSubtax, double itemSubtotal)
        {
            // Builds the totals row closing a page whose items continue on the next page. The
            // content matches makePageHeader apart from its label and an extra rule above, and
            // OnPrintPage builds it before placing each item so its height can be reserved.
            pCell containerCell = new pCell(10f);
            float[] zeropadding = { 0f, 0f, 0f, 0f };
            float[] zeroborder = { 0f, 0f, 0f, 0f };
            containerCell.borderwidth = zeroborder;
            containerCell.padding = zeropadding;

            float[] pad_2_0_2_0 = { 2f, 0f, 2f, 0f };
            pCell pCell_1965 = new pCell(10f);
            pCell_1965.borderwidth = zeroborder;
            pCell_1965.bordercolor = Color.Blue;
            pCell_1965.padding = pad_2_0_2_0;


            // Opening rule that separates the last item on the page from the totals.
            containerCell.pElements.Add(new pHorizRule(0.5f, 2f));

            pStrip containerStrip = new pStrip(0);
            containerCell.pElements.Add(containerStrip);

            pCell pCell7 = new pCell(pCell_1965, 40f);
            containerStrip.addCell(pCell7);
            pCell7.pElements.Add(
                new pText(
                "Átvitel",
                new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                StringAlignment.Near)
                );
            if (bilanguage)
            {
                pCell7.pElements.Add(
                    new pText(
                    "Amount bring forward",
                    new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                    StringAlignment.Near)
                    );
            }
            // Counts and sums are the values after the last item placed on this page.
            pCell7.pElements.Add(
                new pText(
                itemCount.ToString() + " tétel" +
                (bilanguage ? " / " + itemCount.ToString() + " items" : ""),
                new Font("Arial", 8f, FontStyle.Regular),
                StringAlignment.Near)
                );


            pCell pCell8 = new pCell(pCell_1965, 20f);
            containerStrip.addCell(pCell8);
            pCell8.pElements.Add(
                new pText(
                "Nettó részösszeg",
                new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                StringAlignment.Far)
                );
            if (bilanguage)
            {
                pCell8.pElements.Add(
                    new pText(
                    "Net subtotal",
                    new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                    StringAlignment.Far)
                    );
            }
            pCell8.pElements.Add(
                new pText(
                itemSubvalue.ToString("#,##0.00"),
                new Font("Arial", 8f, FontStyle.Regular),
                StringAlignment.Far)
                );


            pCell pCell9 = new pCell(pCell_1965, 20f);
            containerStrip.addCell(pCell9);
            pCell9.pElements.Add(
                new pText(
                "ÁFA tartalom",
                new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                StringAlignment.Far)
                );
            if (bilanguage)
            {
                pCell9.pElements.Add(
                    new pText(
                    "VAT subtotal",
                    new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                    StringAlignment.Far)
                    );
            }
            pCell9.pElements.Add(
                new pText(
                itemSubtax.ToString("#,##0.00"),
                new Font("Arial", 8f, FontStyle.Regular),
                StringAlignment.Far)
                );


            pCell pCell10 = new pCell(pCell_1965, 20f);
            containerStrip.addCell(pCell10);
            pCell10.pElements.Add(
                new pText(
                "Bruttó részösszeg",
                new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                StringAlignment.Far)
                );
            if (bilanguage)
            {
                pCell10.pElements.Add(
                    new pText(
                    "Gross subtotal",
                    new Font("Arial", 8f, FontStyle.Bold | FontStyle.Italic),
                    StringAlignment.Far)
                    );
            }
            pCell10.pElements.Add(
                new pText(
                itemSubtotal.ToString("#,##0.00"),
                new Font("Arial", 8f, FontStyle.Regular),
                StringAlignment.Far)
                );
            

            containerCell.pElements.Add(new pHorizRule(0.5f, 2f));

            return containerCell;
        }



        /// <summary>
        /// Build a page-header for pages after the first page
        /// </summary>
        private pCell makeSecondaryHeader()
        {
            // Builds the short header for every page after the first: invoice number, title and a
            // page placeholder in cells of 3, 2 and 3. Each call adds one placeholder to
            // pageNumTexts, so OnPrintPage must call it exactly once per later page.
            pCell secondaryHeader = new pCell(10f);
            float[] zeropadding = { 0f, 0f, 0f, 0f };
            float[] zeroborder = { 0f, 0f, 0f, 0f };
            secondaryHeader.borderwidth = zeroborder;
            secondaryHeader.padding = zeropadding;

            pStrip headerStrip = new pStrip(0);

            pCell c1 = new pCell(3f);
            c1.borderwidth = zeroborder;
            c1.padding = zeropadding;
            headerStrip.addCell(c1);

            pCell c2 = new pCell(2f);
            c2.borderwidth = zeroborder;
            c2.padding = zeropadding;
            headerStrip.addCell(c2);

            pCell c3 = new pCell(3f);
            c3.borderwidth = zeroborder;
            c3.padding = zeropadding;
            headerStrip.addCell(c3);


            c1.pElements.Add(
            new pSpacer(2f)
            );
            // The invoice number here carries the demo prefix when demo mode changed it in the
            // constructor.
            pText topLeft = new pText("Számlaszám" + (bilanguage ? " / Invoice no." : "") + ": " + invoiceDR["invoicenum"].ToString(),
            new Font("Arial", 8f, FontStyle.Bold),
            StringAlignment.Near);
            c1.pElements.Add(topLeft);

            c2.pElements.Add(
            new pText(iTitle,
            new Font("Arial", 10f, FontStyle.Bold),
            StringAlignment.Center)
            );


            c3.pElements.Add(
            new pSpacer(2f)
            );
            // Placeholder text only; OnPrintPage replaces it once the page count is known.
            pText pageNumText = new pText("Oldal" + (bilanguage ? " / Page" : "") + ": x / x",
                new Font("Arial", 8f, FontStyle.Regular),
                StringAlignment.Far
                );
            c3.pElements.Add(pageNumText);

            pageNumTexts.Add(pageNumText);


            secondaryHeader.pElements.Add(headerStrip);
            secondaryHeader.pElements.Add(new pHorizRule(0.5f, 2f));

            return secondaryHeader;
        }

        #endregion print building helpers

        #region print page helper

        /// <summary>
        /// One ArrayList of elements per page, filled on the first OnPrintPage call and emptied
        /// from the front as pages are drawn.
        /// </summary>
        ArrayList pages;

        //flag to control progress
        bool items_done = false;
        /// <summary>
        /// Pagination progress: items_done becomes true once every item row is placed, summary_done
        /// once the summary block is placed.
        /// </summary>
        bool summary_done = false;

        /// <summary>
        /// Item cells built by OnBeginPrint, consumed from the front in step with itemsDT.Rows.
        /// </summary>
        ArrayList itemLines;
        ArrayList pageNumTexts;

		/// <summary>
		/// Element trees built by OnBeginPrint and placed by OnPrintPage.
		/// </summary>
		pCell primeHeader;
		pCell itemHeader;
        pCell summaryFooter;
        pCell softwareFooter;

        /// <summary>
        /// Starts pagination on the first OnPrintPage call and selects the first-page header inside
        /// the loop; it is cleared there and never set back.
        /// </summary>
        bool firstpage = true;

        #endregion print page helpers

        #region print page
        protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // The base call raises the PrintPage event before this page is drawn.
            base.OnPrintPage(e);

            Graphics g = e.Graphics;
            // Drawing starts inside the margins set by the constructor.
            RectangleF textArea = e.MarginBounds;

            // On the first call every page is laid out at once, so the page count is known before
            // anything is drawn.
            if (firstpage)
            {
                pages = new ArrayList();

                bool stay = true;

                // Running totals over the items placed so far, passed to the page footer and
                // continuation header at each break.
                int itemCount = 0;
                double itemSubvalue = 0;
                double itemSubtax = 0;
                double itemSubtotal = 0;

                pCell continuationHeader = null;
                pCell pageFooter = null;

                int charactersOnPage = 0;
                int linesPerPage = 0;
                
                // Each pass builds one page. Any branch that leaves items, the summary or footer
                // text for later sets stay, which adds another page.
                while (stay)
                {
                    stay = false;

                    // pageContent lists this page's elements in drawing order. areaLeft starts at
                    // the margin height minus the software footer and one more unit, so the bottom
                    // line always fits.
                    ArrayList pageContent = new ArrayList();

					// Area left
                    float areaLeft = e.MarginBounds.Height - softwareFooter.getHeight(g, textArea) - 1;

                    // The first page gets the full header; firstpage is cleared here so later
                    // passes take the secondary header.
                    if (firstpage)
                    {
                        pageContent.Add(primeHeader);
                        areaLeft -= primeHeader.getHeight(g, textArea);
                        firstpage = false;
                    }
                    else
                    {
                        // Later pages get the short header and, after a break inside the items or
                        // before the summary, the carried-over totals; the totals header is
                        // cleared after use so it appears once.
                        pCell secondaryHeader = makeSecondaryHeader();

                        pageContent.Add(secondaryHeader);
                        areaLeft -= secondaryHeader.getHeight(g, textArea);

                        if (continuationHeader != null)
                        {
                            pageContent.Add(continuationHeader);
                            areaLeft -= continuationHeader.getHeight(g, textArea);

                            continuationHeader = null;
                        }
                    }


                    // Add the item header if items aren't done (e.g., top of page 2)
                    if (!items_done)
                    {
                        // Column captions are added only while items remain, so a page holding
                        // only the summary or footer text has none.
                        pageContent.Add(itemHeader);
                        areaLeft -= itemHeader.getHeight(g, textArea);
                    }

                    //add as many itemLines as possible
                    while (true)
                    {
                        // With no rows left, items are finished; this also covers an invoice with
                        // no items, which goes straight to the summary.
                        if (itemsDT.Rows.Count < 1)
                        {
                            items_done = true;
                            break;
                        }

                        // The front row and front cell describe the same item, because both lists
                        // are built and consumed in the same order.
                        DataRow hjelpDR = itemsDT.Rows[0];
                        pCell hjelpPCell = (pCell)itemLines[0];

                        // An item is placed only if the page still has room for it plus a page
                        // footer with the current totals, so a break can always close the page.
                        // The test is strict: exactly equal space counts as full.
                        pageFooter = makePageFooter(itemCount, itemSubvalue, itemSubtax, itemSubtotal);
                        if (areaLeft > (pageFooter.getHeight(g, textArea) + hjelpPCell.getHeight(g, textArea)))
                        {
                            pageContent.Add(hjelpPCell);

                            areaLeft -= hjelpPCell.getHeight(g, textArea);

                            // Totals are updated only for placed items, so the next footer and
                            // header show what has actually been printed.
                            itemCount += 1;
                            itemSubvalue += double.Parse(hjelpDR["productvalue"].ToString());
                            itemSubtax += double.Parse(hjelpDR["producttaxvalue"].ToString());
                            itemSubtotal += double.Parse(hjelpDR["productsubtotal"].ToString());

                            // Front cell and front row are removed together so the next pass pairs
                            // the next cell with its own row.
                            itemLines.RemoveAt(0);
                            itemsDT.Rows.RemoveAt(0);
                        }
                        else
                        {
                            // No room for the next item: close the page with the totals so far and
                            // prepare the same totals as the next page's header.
                            pageContent.Add(pageFooter);
                            areaLeft -= pageFooter.getHeight(g, textArea);

                            continuationHeader = makePageHeader(itemCount, itemSubvalue, itemSubtax, itemSubtotal);
                            stay = true;

                            break;
                        }
                    }

                    // The summary is placed only after every item, and only when the whole block
                    // fits in the space left.
                    if (items_done && !summary_done)
                    {
                        if (areaLeft > summaryFooter.getHeight(g, textArea))
                        {
                            pageContent.Add(summaryFooter);
                            areaLeft -= summaryFooter.getHeight(g, textArea);

                            summary_done = true;
                        }
                        else
                        {
                            // If the summary does not fit, the page closes with the final totals
                            // and the next page repeats them before the summary; the footer here
                            // is not measured against the space left.
                            pageFooter = makePageFooter(itemCount, itemSubvalue, itemSubtax, itemSubtotal);
                            continuationHeader = makePageHeader(itemCount, itemSubvalue, itemSubtax, itemSubtotal);

                            pageContent.Add(pageFooter);
                            areaLeft -= pageFooter.getHeight(g, textArea);

                            stay = true;
                        }
                    }

                    // Once the summary is placed, the footer text fills the remaining space on
                    // this and later pages. MeasureString with LineLimit counts only the
                    // characters of whole lines that fit in the page width and the height left,
                    // and word trimming breaks between words.
                    if (summary_done)
                    {
                        StringFormat strFormat = new StringFormat(StringFormat.GenericDefault);
                        strFormat.Trimming = StringTrimming.Word;
                        strFormat.Alignment = StringAlignment.Near;


                        strFormat.FormatFlags = strFormat.FormatFlags | StringFormatFlags.LineLimit;

                        SizeF layoutSize;
                        layoutSize = new System.Drawing.SizeF(textArea.Width, areaLeft);

                        g.MeasureString(footinfoText, new Font("Arial", 8f, FontStyle.Regular), layoutSize, strFormat, out charactersOnPage, out linesPerPage);

                        pText ffText = new pText(
                        footinfoText.Substring(0, charactersOnPage),
                        new Font("Arial", 8f, FontStyle.Regular),
                        StringAlignment.Near
                        );

                        pageContent.Add(ffText);
                        areaLeft -= ffText.getHeight(g, textArea);

                        // The characters that did not fit stay in footinfoText and open the next
                        // page.
                        footinfoText = footinfoText.Substring(charactersOnPage);
                        if (footinfoText.Length > 0)
                        {
                            stay = true;
                        }
                    }

                    // A spacer of the remaining height pushes the software footer to the bottom of
                    // the page.
                    pageContent.Add(
                    new pSpacer(areaLeft)
                    );

                    pageContent.Add(softwareFooter);

                    // The finished page is stored; after the loop every placeholder is rewritten
                    // with the print count and its page number, e.g. the second of three reads
                    // copy 1, page 2 / 3, which works because pageNumTexts holds one text per page
                    // in page order.
                    pages.Add(pageContent);
                }


                //update placeholders
                for (int i = 0; i < pageNumTexts.Count; i++)
                {
                    //"hanyadik példány"
                    ((pText)pageNumTexts[i]).text = "Példány" + (bilanguage ? " / Copy" : "") + ": " + invoiceDR["printcount"].ToString() + ".     " + 
                    "Oldal" + (bilanguage ? " / Page" : "") + ": " + (i + 1) + " / " + pageNumTexts.Count;
                }
            }


            // Each call draws the front page; pages removed by earlier calls are gone.
            ArrayList currentPage = (ArrayList)pages[0];

            // During real printing the Graphics origin is at the printable area's corner, so the
            // hard margins are subtracted to keep the margins measured from the paper edge;
            // preview already measures from the paper edge.
            if (!PrintController.IsPreview)
                textArea.Offset((float)Math.Round(-(double)e.PageSettings.HardMarginX), (float)Math.Round(-(double)e.PageSettings.HardMarginY));


            // The demo watermark is drawn first, across the margin area, so the page content is
            // drawn over it.
            if (Settings.DemoMode)
            {
                RectangleF ta1 = e.MarginBounds;
                ta1.Offset((float)Math.Round(-(double)e.PageSettings.HardMarginX), (float)Math.Round(-(double)e.PageSettings.HardMarginY));

                pImageFrame watermark = new pImageFrame(
                Resources.watermark,
                ta1.Width,
                ta1.Height,
                pImageFrame.alignE.center,
                pImageFrame.alignE.center,
                true,
                false,
                true);

                watermark.draw(g, ta1);
            }


            // Elements are drawn from the top down, each moving the drawing area's top edge by its
            // height.
            foreach (pElement pe in currentPage)
            {
                float elementHeight = pe.getHeight(g, textArea);

                // An element taller than the space still left is not drawn, and drawing continues
                // with the elements after it.
                if (textArea.Top + elementHeight <= textArea.Bottom)
                {
                    pe.draw(e.Graphics, textArea);

                    textArea.Y += elementHeight;
                    textArea.Height -= elementHeight;
                }
            }
            // The drawn page is removed, and the print job asks for another page while any remain.
            pages.RemoveAt(0);

            if (pages.Count > 0)
                e.HasMorePages = true;
        }
        #endregion print page
    }
}

/*
 * Builds and prints a one-sheet cash-desk voucher from a database row and its item rows. The
 * constructor copies the data, reads the voucher's type, currency and total, prepares the two
 * address strings and sets A4 portrait with 10 mm margins. OnBeginPrint then builds two layout
 * trees from pCell, pStrip, pText, pSpacer and pHorizRule elements: bizonylatTop (header, parties,
 * statement, info strip, item table) and bizonylatBottom (total, signatures, denomination grid).
 * OnPrintPage measures both trees on its first call and plans either two copies on one page or one
 * copy on each of two pages. It then draws one planned page per call. pDocument is a separate base
 * type whose margins read through to its print settings.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;

using static Szamlazo.Settings;

namespace Szamlazo.PrintEngine {
    /// <summary>
    /// Base page-document type. The four margin properties read straight through to
    /// documentSettings, which this class never assigns, so it must be set before any margin is
    /// read or a NullReferenceException follows. compose is an overridable hook whose base version
    /// draws nothing.
    /// </summary>
    public class pDocument
    {
        /// <summary>
        /// Source of all four margin values below; only subclasses or this class can set it, being
        /// protected.
        /// </summary>
        protected documentPrintSettings documentSettings;
        public System.Collections.ArrayList pages;
        public Bitmap watermark = null;

        public float MarginLeft
        {
            get { return documentSettings.MarginLeft; }
        }
        public float MarginRight
        {
            get { return documentSettings.MarginRight; }
        }
        public float MarginTop
        {
            get { return documentSettings.MarginTop; }
        }
        public float MarginBottom
        {
            get { return documentSettings.MarginBottom; }
        }

        /// <summary>
        /// Base implementation is empty, so a pDocument that is not subclassed contributes nothing
        /// when composed.
        /// </summary>
        public virtual void compose(object gfx, RectangleF marginBounds)
        {

        }
    }
    /// <summary>
    /// Prints a cash voucher through the standard PrintDocument event flow: OnBeginPrint runs once
    /// per print job and builds the layout trees, then OnPrintPage is called once per physical page
    /// until HasMorePages stays false. All voucher data is fixed in the constructor, so later edits
    /// to the caller's DataSets do not reach the printout.
    /// </summary>
    public class oldPenztarBizPrinter : PrintDocument
    {
        /// <summary>
        /// Item rows of the voucher, with rows in Deleted state already removed by the constructor.
        /// </summary>
        private DataTable itemsDT;
        /// <summary>
        /// The single voucher row that every field on the printout is read from.
        /// </summary>
        private DataRow penztarBizDR;
        private businessSettings business;
        private printerSettings printer;
        private penztarBizPrintSettings penztarBiz;

        private double currencyValue;
        private bool inHUF;
        private bool storno;
        private string iTitle = "";
        private string iBusinessAddress = "";
        private string iPartnerAddress = "";
        private string currency = "HUF";
        /// <summary>
        /// Voucher amount from the "osszeg" column. In HUF it is truncated to whole units, and that
        /// same value feeds the numeric total, the statement sentence and the written-out amount.
        /// </summary>
        private double total;
        /// <summary>
        /// List of pages, each an ArrayList of pElement. It is built on the first OnPrintPage call
        /// and consumed from the front, one entry per page printed.
        /// </summary>
        private ArrayList pages;
        /// <summary>
        /// Layout tree for everything above the footer, built in OnBeginPrint and measured and
        /// drawn in OnPrintPage.
        /// </summary>
        private pCell bizonylatTop;
        /// <summary>
        /// Footer layout tree with the total, signature lines and denomination grid.
        /// </summary>
        private pCell bizonylatBottom;
        /// <summary>
        /// True until the first OnPrintPage call builds the page list; nothing in this class sets
        /// it back to true.
        /// </summary>
        private Boolean firstpage = true;

        public oldPenztarBizPrinter(DataSet penztarBizDataSet, DataSet itemsDataSet, String currency, businessSettings business, printerSettings printer, penztarBizPrintSettings penztarBiz)
        {
            // The DataSet is copied so that the row read here is detached from the caller's data.
            // Rows[0] throws IndexOutOfRangeException when the table is empty, and only that first
            // row is ever used.
            this.penztarBizDR = penztarBizDataSet.Copy().Tables["penztari_bizonylatok"].Rows[0];

            this.currencyValue = Convert.ToDouble(penztarBizDR["deviza_arfolyam"]);
            this.currency = currency;
            // Exact, case-sensitive match. It decides both the truncation of total and whether the
            // written-out amount appears in the statement sentence.
            this.inHUF = (currency == "HUF");
            // True only when the column's text is exactly "1"; any other value, including DBNull,
            // gives false.
            this.storno = penztarBizDR["storno"].ToString() == "1";

            // Copied like the voucher row, so removing rows below does not touch the caller's
            // table.
            this.itemsDT = itemsDataSet.Copy().Tables["penztari_bizonylat_tetelek"];
            // The loop walks from the last index down so that RemoveAt does not shift rows not yet
            // visited. A Deleted row left in the table would throw DeletedRowInaccessibleException
            // when its fields are read in OnBeginPrint.
            for (int i = itemsDT.Rows.Count - 1; i >= 0; i--)
            {
                if (itemsDT.Rows[i].RowState == DataRowState.Deleted)
                {
                    itemsDT.Rows.RemoveAt(i);
                }
            }
            total = Convert.ToDouble(penztarBizDR["osszeg"]);
            // Math.Truncate cuts toward zero: 1234.99 becomes 1234 and -5.7 becomes -5.
            if (inHUF) total = Math.Truncate(total);
            this.business = business;
            this.printer = printer;
            this.penztarBiz = penztarBiz;
            this.DefaultPageSettings.PrinterSettings.PrinterName = printer.Name;
            this.DefaultPageSettings.Landscape = false;
            // PaperSize takes hundredths of an inch, so 827 x 1169 is about 210 x 297 mm.
            this.DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
            // Converts 10 mm to hundredths of an inch: 10 / 25.4 * 100 = 39.37, and Math.Ceiling
            // makes it 40. The same value is used for all four margins.
            this.DefaultPageSettings.Margins.Top = (int)Math.Ceiling(10.0 / 25.4 * 100.0);
            this.DefaultPageSettings.Margins.Right = (int)Math.Ceiling(10.0 / 25.4 * 100.0);
            this.DefaultPageSettings.Margins.Bottom = (int)Math.Ceiling(10.0 / 25.4 * 100.0);
            this.DefaultPageSettings.Margins.Left = (int)Math.Ceiling(10.0 / 25.4 * 100.0);

            // Kiállító számlázási adatai
            if (penztarBizDR["bcountry"].ToString() != "Magyarország")
            {
                // The country is prefixed only when it differs from "Magyarország"; otherwise the
                // address starts at the postal code.
                this.iBusinessAddress = penztarBizDR["bcountry"].ToString() + ", ";
            }
            this.iBusinessAddress = this.iBusinessAddress + penztarBizDR["barea"].ToString() + " " + penztarBizDR["bcity"].ToString() + ", " + penztarBizDR["baddress"].ToString();
            // Trim removes commas, spaces and hyphens from both ends, so missing leading or
            // trailing parts leave no loose separators. For example, with an empty postal code and
            // city, " , Fő u. 1" becomes "Fő u. 1", and all-empty fields give "". Separators
            // between two present parts are not touched.
            this.iBusinessAddress = this.iBusinessAddress.Trim(", -".ToCharArray());

            // Partner adatai
            if (this.penztarBizDR["partnerorszag"].ToString() != "Magyarország")
            {
                this.iPartnerAddress = this.penztarBizDR["partnerorszag"].ToString() + ", ";
            }
            this.iPartnerAddress = this.iPartnerAddress + this.penztarBizDR["partnerirsz"].ToString() + " " + this.penztarBizDR["partnervaros"].ToString() + ", " + this.penztarBizDR["partnercim"].ToString();
            // Built the same way as the issuer address. An empty result later suppresses the
            // partner's address row.
            this.iPartnerAddress = this.iPartnerAddress.Trim(", -".ToCharArray());

            // A type code outside the three cases leaves iTitle as "", so the title cell prints
            // empty text.
            switch ((PenztariBizonylatTipus)Convert.ToInt32(penztarBizDR["tipus"]))
            {
                case PenztariBizonylatTipus.Beveteli:
                    this.iTitle = "Bevételi pénztárbizonylat";
                    break;

                case PenztariBizonylatTipus.Kiadasi:
                    this.iTitle = "Kiadási pénztárbizonylat";
                    break;

                case PenztariBizonylatTipus.PenztarkoziAtadas:
                    this.iTitle = "Pénztárközi átadás bizonylat";
                    break;
            }

        }

        /// <summary>
        /// Runs once at the start of each print job, before any OnPrintPage call, and builds fresh
        /// bizonylatTop and bizonylatBottom trees each time. Fonts and element objects are created
        /// here and kept only through these trees.
        /// </summary>
        protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
        {
            base.OnBeginPrint(e);

            // Zero borders and padding keep the outer containers invisible, so only the inner
            // cells' settings show on paper.
            bizonylatTop = new pCell(10);
            bizonylatTop.borderwidth = new float[] { 0, 0, 0, 0 };
            bizonylatTop.padding = new float[] { 0, 0, 0, 0 };

            bizonylatBottom = new pCell(10);
            bizonylatBottom.borderwidth = new float[] { 0, 0, 0, 0 };
            bizonylatBottom.padding = new float[] { 0, 0, 0, 0 };

            // Bizonylat fejléce
            {
                // Groups the title, the party boxes and the statement sentence; it is added to
                // bizonylatTop only after all three parts are filled (see the Add before the info
                // strip).
                pCell pCellInner = new pCell(10);
                pCellInner.borderwidth = new float[] { 0, 0, 0, 0 };
                pCellInner.padding = new float[] { 0, 0, 0, 0 };

                {
                    // Bizonylat fejlécének címe
                    pStrip pStrip1 = new pStrip(0);
                    // Title strip with widths 10, 20 and 10. Only the middle cell gets text, so
                    // the empty side cells center the title.
                    pCellInner.pElements.Add(pStrip1);
                    {
                        pCell pCell2 = pStrip1.addCell(10F);
                        pCell2.borderwidth = new float[] { 0, 0, 0, 0 };
                        pCell2.padding = new float[] { 5, 0, 0, 0 };

                        pCell pCell3 = pStrip1.addCell(20);
                        pCell3.borderwidth = new float[] { 0, 0, 0, 0 };
                        pCell3.padding = new float[] { 0, 0, 0, 0 };
                        pCell3.pElements.Add(new pText(iTitle, new Font("Arial", 14, FontStyle.Bold), StringAlignment.Center));

                        pCell pCell4 = pStrip1.addCell(10F);
                        pCell4.borderwidth = new float[] { 0, 0, 0, 0 };
                        pCell4.padding = new float[] { 5, 0, 0, 0 };
                    }
                }

                {
                    // Kibocsátó adatai
                    pStrip pStrip2 = new pStrip(0);
                    pCellInner.pElements.Add(pStrip2);
                    {
                        // pCell5 is never added to any strip. It serves only as the first argument
                        // to the pCell(pCell, float) constructor for the label and value cells
                        // below.
                        pCell pCell5 = new pCell(10F);
                        pCell5.borderwidth = new float[] { 0, 0, 0, 0 };
                        pCell5.padding = new float[] { 1, 2, 1, 0 };

                        // Issuer box with thin borders on all sides. In the Beveteli and Kiadasi
                        // cases a partner box of equal width is added beside it in the same strip.
                        pCell pCell6 = pStrip2.addCell(10F);
                        pCell6.borderwidth = new float[] { .25F, .25F, .25F, .25F };
                        pCell6.padding = new float[] { 4, 3, 4, 3 };

                        pCell6.pElements.Add(new pText("Kibocsátó", new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
                        pCell6.pElements.Add(new pSpacer(3));
                        {
                            pStrip pStrip3 = new pStrip(0);
                            pCell6.pElements.Add(pStrip3);
                            {
                                // When the type code is 2 the label column is 8 and the value
                                // column 92; otherwise they are 16 and 84. Each pair sums to 100.
                                // The same test is repeated for the address and tax-number rows so
                                // the columns line up.
                                pCell pCell7 = pStrip3.addCell(new pCell(pCell5, Convert.ToInt32(penztarBizDR["tipus"]) == 2 ? 8f : 16));
                                pCell7.pElements.Add(new pText("Név:", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

                                pCell pCell8 = pStrip3.addCell(new pCell(pCell5, Convert.ToInt32(penztarBizDR["tipus"]) == 2 ? 92f : 84));
                                pCell8.pElements.Add(new pText(penztarBizDR["bname"].ToString(), new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
                            }

                            pStrip pStrip4 = new pStrip(0);
                            pCell6.pElements.Add(pStrip4);
                            {
                                pCell pCell7 = pStrip4.addCell(new pCell(pCell5, Convert.ToInt32(penztarBizDR["tipus"]) == 2 ? 8F : 16));
                                pCell7.pElements.Add(new pText("Cím:", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

                                pCell pCell8 = pStrip4.addCell(new pCell(pCell5, Convert.ToInt32(penztarBizDR["tipus"]) == 2 ? 92f : 84));
                                pCell8.pElements.Add(new pText(iBusinessAddress, new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
                            }

                            pStrip pStrip5 = new pStrip(0);
                            pCell6.pElements.Add(pStrip5);
                            {
                                pCell pCell7 = pStrip5.addCell(new pCell(pCell5, Convert.ToInt32(penztarBizDR["tipus"]) == 2 ? 8F : 16));
                                pCell7.pElements.Add(new pText("Adószám:", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

                                pCell pCell8 = pStrip5.addCell(new pCell(pCell5, Convert.ToInt32(penztarBizDR["tipus"]) == 2 ? 92f : 84));
                                pCell8.pElements.Add(new pText(penztarBizDR["btaxnum"].ToString(), new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
                            }
                        }
                        // Chooses the second box by voucher type. PenztarkoziAtadas adds nothing,
                        // so the issuer box is then the only cell in pStrip2.
                        switch (
                             (PenztariBizonylatTipus)Convert.ToInt32(penztarBizDR["tipus"]))
                        {
                            case PenztariBizonylatTipus.Beveteli:
                                {
                                    // Befizető
                                    pCell pCell9 = pStrip2.addCell(10f);
                                    // Payer box with the same border and padding as the issuer
                                    // box, so both boxes in the strip look alike.
                                    pCell9.borderwidth = new float[] { .25F, .25F, .25F, .25F };
                                    pCell9.padding = new float[] { 4, 3, 4, 3 };

                                    pCell9.pElements.Add(new pText("Befizető", new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
                                    pCell9.pElements.Add(new pSpacer(3));
                                    {
                                        pStrip pStrip3 = new pStrip(0);
                                        pCell9.pElements.Add(pStrip3);
                                        {
                                            // The partner rows always use 16/84, regardless of the
                                            // type-code check applied to the issuer rows.
                                            pCell pCell7 = pStrip3.addCell(new pCell(pCell5, 16f));
                                            pCell7.pElements.Add(new pText("Név:", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

                                            pCell pCell8 = pStrip3.addCell(new pCell(pCell5, 84f));
                                            pCell8.pElements.Add(new pText(penztarBizDR["partnernev"].ToString(), new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
                                        }

                                        // iPartnerAddress is "" only when every address part was
                                        // empty or made of separators, which the constructor's
                                        // Trim guarantees. In that case the row is left out
                                        // entirely.
                                        if (iPartnerAddress != "")
                                        {
                                            pStrip pStrip4 = new pStrip(0);
                                            pCell9.pElements.Add(pStrip4);
                                            {
                                                pCell pCell7 = pStrip4.addCell(new pCell(pCell5, 16));
                                                pCell7.pElements.Add(new pText("Cím:", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

                                                pCell pCell8 = pStrip4.addCell(new pCell(pCell5, 84));
                                                pCell8.pElements.Add(new pText(iPartnerAddress, new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
                                            }
                                        }

                                        // Trimming spaces and hyphens first means a placeholder
                                        // such as "-" or " - " counts as no tax number, and the
                                        // row is skipped. The untrimmed value is printed when the
                                        // row is shown.
                                        if (penztarBizDR["partneradoszam"].ToString().Trim(" -".ToCharArray()) != "")
                                        {
                                            pStrip pStrip5 = new pStrip(0);
                                            pCell9.pElements.Add(pStrip5);
                                            {
                                                pCell pCell7 = pStrip5.addCell(new pCell(pCell5, 16));
                                                pCell7.pElements.Add(new pText("Adószám:", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

                                                pCell pCell8 = pStrip5.addCell(new pCell(pCell5, 84));
                                                pCell8.pElements.Add(new pText(penztarBizDR["partneradoszam"].ToString(), new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
                                            }
                                        }
                                    }
                                }
                                break;

                            // Same structure as the Beveteli box, only headed "Átvevő"; the
                            // partner name, address and tax-number rules are identical.
                            case PenztariBizonylatTipus.Kiadasi:
                                {
                                    // Átvevő
                                    pCell pCell9 = pStrip2.addCell(10f);
                                    pCell9.borderwidth = new float[] { .25F, .25F, .25F, .25F };
                                    pCell9.padding = new float[] { 4, 3, 4, 3 };

                                    pCell9.pElements.Add(new pText("Átvevő", new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
                                    pCell9.pElements.Add(new pSpacer(3));
                                    {
                                        pStrip pStrip3 = new pStrip(0);
                                        pCell9.pElements.Add(pStrip3);
                                        {
                                            pCell pCell7 = pStrip3.addCell(new pCell(pCell5, 16f));
                                            pCell7.pElements.Add(new pText("Név:", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

                                            pCell pCell8 = pStrip3.addCell(new pCell(pCell5, 84f));
                                            pCell8.pElements.Add(new pText(penztarBizDR["partnernev"].ToString(), new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
                                        }

                                        if (iPartnerAddress != "")
                                        {
                                            pStrip pStrip4 = new pStrip(0);
                                            pCell9.pElements.Add(pStrip4);
                                            {
                                                pCell pCell7 = pStrip4.addCell(new pCell(pCell5, 16));
                                                pCell7.pElements.Add(new pText("Cím:", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

                                                pCell pCell8 = pStrip4.addCell(new pCell(pCell5, 84));
                                                pCell8.pElements.Add(new pText(iPartnerAddress, new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
                                            }
                                        }

                                        if (penztarBizDR["partneradoszam"].ToString().Trim(" -".ToCharArray()) != "")
                                        {
                                            pStrip pStrip5 = new pStrip(0);
                                            pCell9.pElements.Add(pStrip5);
                                            {
                                                pCell pCell7 = pStrip5.addCell(new pCell(pCell5, 16));
                                                pCell7.pElements.Add(new pText("Adószám:", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));

                                                pCell pCell8 = pStrip5.addCell(new pCell(pCell5, 84));
                                                pCell8.pElements.Add(new pText(penztarBizDR["partneradoszam"].ToString(), new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
                                            }
                                        }
                                    }
                                }
                                break;

                            // Nothing is added for a transfer between cash desks, since both sides
                            // are named in the statement sentence instead.
                            case PenztariBizonylatTipus.PenztarkoziAtadas:
                                {
                                }
                                break;
                        }
                    }
                }

                {
                    // Bizonylat adatai
                    pStrip pStrip6 = new pStrip(0);
                    pCellInner.pElements.Add(pStrip6);
                    {
                        // Cell for the statement sentence and the remark. No borderwidth is set
                        // here, so it keeps whatever pCell(10f) defaults to.
                        pCell pCell9 = pStrip6.addCell(10f);
                        pCell9.padding = new float[] { 6, 4, 6, 4 };
                        switch (
                            (PenztariBizonylatTipus)Convert.ToInt32(penztarBizDR["tipus"]))
                        {
                            case PenztariBizonylatTipus.Beveteli:
                                // Only HUF amounts add the written-out form, e.g. "1,500.00 HUF,
                                // azaz <words> HUF". Because total was truncated in the
                                // constructor, Util.WrittenForm receives a whole number. The
                                // "#,##0.00" format uses the current culture's group and decimal
                                // symbols.
                                if (inHUF)
                                {
                                    pCell9.pElements.Add(new pText(penztarBizDR["partnernev"].ToString() + " által (megbízásából) fizetett " + total.ToString("#,##0.00") + " " + currency + ", azaz " + Util.WrittenForm(total).ToLower() + " " + currency + " átvételét igazoljuk.", new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));
                                }
                                else
                                {
                                    pCell9.pElements.Add(new pText(penztarBizDR["partnernev"].ToString() + " által (megbízásából) fizetett " + total.ToString("#,##0.00") + " " + currency + " átvételét igazoljuk.", new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));
                                }
                                break;

                            // The same HUF/non-HUF split as above, worded as a payout instruction
                            // to the named partner.
                            case PenztariBizonylatTipus.Kiadasi:
                                if (inHUF)
                                {
                                    pCell9.pElements.Add(new pText("A pénztár fizessen " + penztarBizDR["partnernev"].ToString() + " részére " + total.ToString("#,##0.00") + " " + currency + ", azaz " + Util.WrittenForm(total).ToLower() + " " + currency + " összeget.", new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));
                                }
                                else
                                {
                                    pCell9.pElements.Add(new pText("A pénztár fizessen " + penztarBizDR["partnernev"].ToString() + " részére " + total.ToString("#,##0.00") + " " + currency + " összeget.", new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));
                                }
                                break;

                            // Names both cash desks from the "penztarnev" and "atadas_penztarnev"
                            // columns.
                            case PenztariBizonylatTipus.PenztarkoziAtadas:
                                if (inHUF)
                                {
                                    pCell9.pElements.Add(new pText("A(z) " + penztarBizDR["penztarnev"].ToString() + " pénztárból a(z) " + penztarBizDR["atadas_penztarnev"].ToString() + " pénztárba " + total.ToString("#,##0.00") + " " + currency + ", azaz " + Util.WrittenForm(total).ToLower() + " " + currency + " átadásra került.", new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));
                                }
                                else
                                {
                                    pCell9.pElements.Add(new pText("A(z)" + penztarBizDR["penztarnev"].ToString() + " pénztárból a(z) " + penztarBizDR["atadas_penztarnev"].ToString() + " pénztárba " + total.ToString("#,##0.00") + " " + currency + " átadásra került.", new Font("Arial", 10, FontStyle.Bold), StringAlignment.Near));
                                }
                                break;
                        }

                        // Separates the statement from the remark line.
                        pCell9.pElements.Add(new pSpacer(5f));

                        // The remark line is added every time, so an empty remark still prints the
                        // label alone.
                        pCell9.pElements.Add(new pText("Megjegyzés: " + penztarBizDR["megjegyzes"].ToString(), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));
                    }
                }
                // Adds the finished inner block as the first element of bizonylatTop, above the
                // info strip and item table added next.
                bizonylatTop.pElements.Add(pCellInner);

                // Shared by all cells of the info strip: the normal font for the captions and the
                // bold font for the values.
                Font normal = new Font("Arial", 9, FontStyle.Regular);
                Font bold = new Font("Arial", 9, FontStyle.Bold);

                {
                    // Info strip with five cells of widths 20, 10, 10, 10 and 14. Each cell shows
                    // a caption, a 2-unit gap and a bold value.
                    pStrip pStrip2 = new pStrip(0);
                    bizonylatTop.pElements.Add(pStrip2);
                    {
                        pCell pCell2 = pStrip2.addCell(20f);
                        pCell2.pElements.Add(new pText("Pénztár", normal, StringAlignment.Center));
                        pCell2.pElements.Add(new pSpacer(2f));
                        pCell2.pElements.Add(new pText(penztarBizDR["penztarnev"].ToString(), bold, StringAlignment.Center));

                        pCell pCell3 = pStrip2.addCell(10f);
                        pCell3.pElements.Add(new pText("Mellékletek", normal, StringAlignment.Center));
                        pCell3.pElements.Add(new pSpacer(2f));
                        // A count above 0 prints as "N db", while 0 or a negative value prints
                        // "-". Convert.ToInt32 throws InvalidCastException on DBNull.
                        pCell3.pElements.Add(new pText(Convert.ToInt32(penztarBizDR["mellekletek"]) > 0 ? penztarBizDR["mellekletek"].ToString() + " db" : "-", bold, StringAlignment.Center));

                        pCell pCell4 = pStrip2.addCell(10f);
                        pCell4.pElements.Add(new pText("Kelt", normal, StringAlignment.Center));
                        pCell4.pElements.Add(new pSpacer(2f));
                        // The cell's string form is parsed with the current culture, so it must be
                        // in a form DateTime.Parse accepts. It is then reprinted as yyyy.MM.dd.
                        // regardless of culture.
                        pCell4.pElements.Add(new pText(DateTime.Parse(penztarBizDR["bizonylat_kelte"].ToString()).ToString("yyyy.MM.dd."), bold, StringAlignment.Center));

                        pCell pCell5 = pStrip2.addCell(10f);
                        pCell5.pElements.Add(new pText("Pénznem", normal, StringAlignment.Center));
                        pCell5.pElements.Add(new pSpacer(2f));
                        pCell5.pElements.Add(new pText(currency, bold, StringAlignment.Center));

                        pCell pCell6 = pStrip2.addCell(14f);
                        pCell6.pElements.Add(new pText("Sorszám", normal, StringAlignment.Center));
                        pCell6.pElements.Add(new pSpacer(2));
                        pCell6.pElements.Add(new pText(penztarBizDR["sorszam"].ToString(), bold, StringAlignment.Center));
                    }
                }

                {
                    // The column header strip is framed by one rule above and one below; the order
                    // of these three Adds sets their vertical order.
                    pStrip pStrip1 = new pStrip(0);
                    bizonylatTop.pElements.Add(new pHorizRule(1.5F, 3F));
                    bizonylatTop.pElements.Add(pStrip1);
                    bizonylatTop.pElements.Add(new pHorizRule(1.5F, 3F));

                    {
                        // Header column widths are 4, 15, 18, 48 and 15, summing to 100. The item
                        // rows below use the same widths in the same order so that their cells
                        // line up under these headings.
                        pCell pCell7 = new pCell(4);
                        pCell7.borderwidth = new float[] { 0, 0, 0, 0 };
                        pCell7.padding = new float[] { 1, 2, 1, 2 };
                        pStrip1.pCells.Add(pCell7);
                        pCell7.pElements.Add(new pText("#", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                    }

                    {
                        pCell pCell7 = new pCell(15);
                        pCell7.borderwidth = new float[] { 0, 0, 0, 0 };
                        pCell7.padding = new float[] { 1, 2, 1, 2 };
                        pStrip1.pCells.Add(pCell7);
                        pCell7.pElements.Add(new pText("Könyv. szla. szám", new Font("Arial", 8, FontStyle.Italic), StringAlignment.Near));
                    }
                    {
                        pCell pCell7 = new pCell(18);
                        pCell7.borderwidth = new float[] { 0, 0, 0, 0 };
                        pCell7.padding = new float[] { 1, 2, 1, 2 };
                        pStrip1.pCells.Add(pCell7);
                        pCell7.pElements.Add(new pText("Jogcím", new Font("Arial", 8, FontStyle.Italic), StringAlignment.Near));
                    }
                    {
                        pCell pCell7 = new pCell(48);
                        pCell7.borderwidth = new float[] { 0, 0, 0, 0 };
                        pCell7.padding = new float[] { 1, 2, 1, 2 };
                        pStrip1.pCells.Add(pCell7);
                        pCell7.pElements.Add(new pText("Szöveg", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Near));
                    }
                    {
                        pCell pCell7 = new pCell(15);
                        pCell7.borderwidth = new float[] { 0, 0, 0, 0 };
                        pCell7.padding = new float[] { 1, 2, 1, 2 };
                        pStrip1.pCells.Add(pCell7);
                        pCell7.pElements.Add(new pText("Összeg", new Font("Arial", 8, FontStyle.Bold | FontStyle.Italic), StringAlignment.Far));
                    }
                }

                {
                    // Container for all item rows; with zero items it stays empty and the table
                    // shows only its header.
                    pCell pCell2 = new pCell(10);
                    pCell2.borderwidth = new float[] { 0, 0, 0, 0 };
                    pCell2.padding = new float[] { 0, 0, 0, 0 };
                    bizonylatTop.pElements.Add(pCell2);

                    // One-based serial number printed in the first column as "1.", "2." and so on.
                    Int32 sorsz = 0;
                    foreach (DataRow tRow in itemsDT.Rows)
                    {
                        sorsz = sorsz + 1;

                        pStrip pStrip1 = new pStrip(0);
                        pCell2.pElements.Add(pStrip1);

                        {
                            pCell pCell3 = new pCell(4);
                            pCell3.borderwidth = new float[] { 0, 0, 0, 0 };
                            pCell3.padding = new float[] { 1, 2, 1, 2 };
                            pStrip1.pCells.Add(pCell3);
                            pCell3.pElements.Add(new pText(sorsz.ToString() + ".", new Font("Arial", 8, FontStyle.Bold), StringAlignment.Far));
                        }
                        {
                            pCell pCell3 = new pCell(15);
                            pCell3.borderwidth = new float[] { 0, 0, 0, 0 };
                            pCell3.padding = new float[] { 1, 2, 1, 2 };
                            pStrip1.pCells.Add(pCell3);
                            // The account-number column always gets empty text, so it is blank on
                            // every row.
                            pCell3.pElements.Add(new pText("", new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));
                        }
                        {
                            pCell pCell3 = new pCell(18);
                            pCell3.borderwidth = new float[] { 0, 0, 0, 0 };
                            pCell3.padding = new float[] { 1, 2, 1, 2 };
                            pStrip1.pCells.Add(pCell3);
                            pCell3.pElements.Add(new pText(tRow["jogcim"].ToString(), new Font("Arial", 8, FontStyle.Regular), StringAlignment.Near));
                        }
                        {
                            pCell pCell3 = new pCell(48);
                            pCell3.borderwidth = new float[] { 0, 0, 0, 0 };
                            pCell3.padding = new float[] { 1, 2, 1, 2 };
                            pStrip1.pCells.Add(pCell3);
                            // A non-blank document number is prefixed with " - ", e.g. "A-12" with
                            // text "Díj" prints "A-12 - Díj". A blank or whitespace-only number
                            // prints the text alone.
                            pCell3.pElements.Add(new pText((tRow["bizonylatszam"].ToString().Trim() == "" ? "" : tRow["bizonylatszam"].ToString().Trim() + " - ") + tRow["szoveg"].ToString(), new Font("Arial", 8, FontStyle.Bold), StringAlignment.Near));
                        }
                        {
                            pCell pCell3 = new pCell(15);
                            pCell3.borderwidth = new float[] { 0, 0, 0, 0 };
                            pCell3.padding = new float[] { 1, 2, 1, 2 };
                            pStrip1.pCells.Add(pCell3);
                            // Item amounts are printed as stored with two decimals and are not
                            // truncated in HUF, unlike the voucher total.
                            pCell3.pElements.Add(new pText(Convert.ToDouble(tRow["osszeg"]).ToString("#,##0.00"), new Font("Arial", 8, FontStyle.Bold), StringAlignment.Far));
                        }
                    }
                }
            }

            // Bizonylat lábléce
            {
                // The footer opens with a rule that separates it from the item table above.
                bizonylatBottom.pElements.Add(new pHorizRule(1, 3));
                {
                    {
                        Font font = new Font("Arial", 10, FontStyle.Bold);

                        pStrip pStrip1 = new pStrip(0);
                        bizonylatBottom.pElements.Add(pStrip1);
                        {
                            // Two half-width cells: the label on the left and the right-aligned
                            // total with its currency on the right.
                            pCell pCell2 = pStrip1.addCell(50);
                            pCell2.borderwidth = new float[] { 0, 0, 0, 0 };
                            pCell2.padding = new float[] { 2, 0, 2, 0 };
                            pCell2.pElements.Add(new pText("VÉGÖSSZEG", font, StringAlignment.Near));

                            pCell pCell3 = pStrip1.addCell(50);
                            pCell3.borderwidth = new float[] { 0, 0, 0, 0 };
                            pCell3.padding = new float[] { 2, 0, 2, 0 };
                            pCell3.pElements.Add(new pText(total.ToString("#,##0.00") + " " + currency, font, StringAlignment.Far));

                            // Never added to a strip itself; it is the template argument for the
                            // gutter and signature cells created below.
                            pCell pCell = new pCell(10);
                            pCell.borderwidth = new float[] { 0, 0, 0, 0 };
                            pCell.padding = new float[] { 2, 0, 2, 0 };

                            // 40 units of blank space above the signature lines, left for
                            // handwriting.
                            bizonylatBottom.pElements.Add(new pSpacer(40));
                            {
                                pStrip pStrip2 = new pStrip(0);
                                bizonylatBottom.pElements.Add(pStrip2);
                                {
                                    // A single gutter cell of width 1 that is added three times
                                    // (here, between the signatures and at the end). The strip
                                    // therefore reads 1, 4, 1, 4, 1.
                                    pCell pCell5 = new pCell(pCell, 1);
                                    pStrip2.addCell(pCell5);

                                    {
                                        // Aláírás 1
                                        pCell pCell6 = new pCell(pCell, 4);
                                        // First signature: a thin rule drawn as the signing line,
                                        // with its caption below it chosen by voucher type.
                                        pStrip2.addCell(pCell6);
                                        pCell6.pElements.Add(new pHorizRule(.5F, 5F));

                                        switch ((PenztariBizonylatTipus)Convert.ToInt32(penztarBizDR["tipus"]))
                                        {
                                            case PenztariBizonylatTipus.Beveteli:
                                                pCell6.pElements.Add(new pText("A kiállító bélyegzője, aláírása", new Font("Arial", 8, FontStyle.Bold), StringAlignment.Center));
                                                break;

                                            case PenztariBizonylatTipus.Kiadasi:
                                                pCell6.pElements.Add(new pText("A kiállító bélyegzője, aláírása", new Font("Arial", 8, FontStyle.Bold), StringAlignment.Center));
                                                break;

                                            case PenztariBizonylatTipus.PenztarkoziAtadas:
                                                pCell6.pElements.Add(new pText("Az átadó aláírása", new Font("Arial", 8, FontStyle.Bold), StringAlignment.Center));
                                                break;
                                        }
                                    }

                                    pStrip2.addCell(pCell5);

                                    {
                                        // Aláírás 2
                                        pCell pCell6 = new pCell(pCell, 4);
                                        // Second signature, built like the first. Its caption
                                        // names the payer for Beveteli, the receiver for Kiadasi
                                        // and the receiving side for PenztarkoziAtadas.
                                        pStrip2.addCell(pCell6);

                                        { pCell6.pElements.Add(new pHorizRule(.5F, 5F)); }
                                        switch ((PenztariBizonylatTipus)Convert.ToInt32(penztarBizDR["tipus"]))
                                        {
                                            case PenztariBizonylatTipus.Beveteli:
                                                pCell6.pElements.Add(new pText("Az összeg befizetőjének aláírása, szig. száma", new Font("Arial", 8, FontStyle.Bold), StringAlignment.Center));
                                                break;

                                            case PenztariBizonylatTipus.Kiadasi:
                                                pCell6.pElements.Add(new pText("Az összeg átvevőjének aláírása, szig. száma", new Font("Arial", 8, FontStyle.Bold), StringAlignment.Center));
                                                break;

                                            case PenztariBizonylatTipus.PenztarkoziAtadas:
                                                pCell6.pElements.Add(new pText("Az átvevő aláírása", new Font("Arial", 8, FontStyle.Bold), StringAlignment.Center));
                                                break;
                                        }
                                        pStrip2.addCell(pCell5);
                                    }

                                    bizonylatBottom.pElements.Add(new pSpacer(5));
                                    {
                                        pStrip pStrip3 = new pStrip(0);
                                        bizonylatBottom.pElements.Add(pStrip3);
                                        {
                                            Font tfont = new Font("Arial", 7, FontStyle.Bold | FontStyle.Italic);
                                            {
                                                String[] coinValues;
                                                // Denomination captions per currency, in the order
                                                // they print from left to right. Any other currency
                                                // gets 16 empty captions, so the grid still prints
                                                // with blank headings.
                                                switch (currency)
                                                {
                                                    case "HUF": coinValues = new String[] { "20,000", "10,000", "5,000", "2,000", "1,000", "500", "200", "100", "50", "20", "10", "5" }; break;
                                                    case "EUR": coinValues = new String[] { "€500", "€200", "€100", "€50", "€20", "€10", "€5", "€2", "€1", "50c", "20c", "10c", "5c", "2c", "1c" }; break;
                                                    case "USD": coinValues = new String[] { "$100", "$50", "$20", "$10", "$5", "$2", "$1", "$1 érme", "50c", "25c", "10c", "5c", "1c" }; break;
                                                    case "GBP": coinValues = new String[] { "£100", "£50", "£20", "£10", "£5", "£1", "£5 érme", "£2 érme", "£1 érme", "50p", "25p", "20p", "10p", "5p", "2p", "1p" }; break;
                                                    case "CHF": coinValues = new String[] { "1,000", "200", "100", "50", "20", "10", "5", "2", "1", "½", "20c", "10c", "5c" }; break;
                                                    default: coinValues = new String[] { "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" }; break;
                                                }
                                                foreach (String coinValue in coinValues)
                                                {
                                                    // Each denomination gets a cell of width 10 holding
                                                    // its caption and a 16-unit blank space, leaving
                                                    // room to write a count under it. HUF, for instance,
                                                    // yields 12 cells.
                                                    pCell pCell7 = pStrip3.addCell(10);
                                                    pCell7.pElements.Add(new pText(coinValue, tfont, StringAlignment.Near));
                                                    pCell7.pElements.Add(new pSpacer(16));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The first call plans all pages from the heights of the two trees built in OnBeginPrint.
        /// Every call, including the first, then draws pages[0] and removes it.
        /// </summary>
        protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            Graphics gfx = e.Graphics;
            RectangleF marginBounds = (RectangleF)e.MarginBounds;

            // Planning happens only once, because firstpage is cleared at the end of this block.
            if (firstpage)
            {
                this.pages = new ArrayList();
                ArrayList pElements = new ArrayList();

                // One unit less than the margin height, so that content whose height matches the
                // page exactly still passes the fit test below.
                float pageHeight = e.MarginBounds.Height - 1;
                float top = (float)(Math.Ceiling(bizonylatTop.getHeight(gfx, marginBounds)));
                float bottom = (float)(Math.Ceiling(bizonylatBottom.getHeight(gfx, marginBounds)));
                // Two copies need (top + bottom) * 2 plus 31 units for the dashed cut line. With
                // A4 and 40-unit margins the margin height is 1089, so pageHeight is 1088. If top
                // is 400 and bottom is 150, 1131 > 1088 and the voucher is split across two pages;
                // if top is 300 and bottom is 150, 931 fits and both copies go on one page.
                if (pageHeight < ((top + bottom) * 2) + 31F)
                {
                    pElements.Add(bizonylatTop);
                    pElements.Add(bizonylatBottom);
                    this.pages.Add(pElements);
                    // The same element list is added twice, so two pages are printed, each with
                    // one copy of the voucher.
                    this.pages.Add(pElements);
                }
                else
                {
                    pElements.Add(bizonylatTop);
                    // The spacer pushes each copy's footer to the bottom of its half page. With
                    // pageHeight 1088, top 300 and bottom 150, it is (1088 - 31) / 2 - 450 = 78.5,
                    // and each half totals 528.5.
                    pElements.Add(new pSpacer((pageHeight - 31F) / 2 - top - bottom));
                    pElements.Add(bizonylatBottom);
                    pHorizRule rule = new pHorizRule(1F, 15F);
                    // Gives the separating rule a dash-gap pattern so that it prints as a cut line
                    // between the two copies.
                    rule.pen.DashPattern = new float[] { 14.08f, 10f };
                    pElements.Add(rule);
                    pElements.Add(bizonylatTop);
                    pElements.Add(new pSpacer((pageHeight - 31F) / 2 - top - bottom));
                    pElements.Add(bizonylatBottom);
                    this.pages.Add(pElements);
                }
                firstpage = false;
            }
            // pages[0] is always the next unprinted page, because each call removes the entry it
            // has just drawn.
            ArrayList arr = (ArrayList)pages[0];
            // On a real printer the Graphics origin sits at the printable area's corner, so the
            // hard margins are subtracted to keep the layout where MarginBounds places it. Preview
            // draws from the paper's corner, so there the offset is skipped.
            if (!PrintController.IsPreview) marginBounds.Offset((float)(Math.Round(-e.PageSettings.HardMarginX)), (float)(Math.Round(-e.PageSettings.HardMarginY)));

            foreach (pElement elem in arr)
            {
                float height = elem.getHeight(gfx, marginBounds);
                // An element that does not fit in the remaining height is skipped, not moved to a
                // later page. The loop goes on, so a later, shorter element may still be drawn.
                if (marginBounds.Top + height <= marginBounds.Bottom)
                {
                    elem.draw(e.Graphics, marginBounds);
                    // Moves the top edge down and shrinks the height by the same amount, keeping
                    // the bottom edge fixed for the fit test.
                    marginBounds.Y += height;
                    marginBounds.Height -= height;
                }
            }
            // Drops the page just drawn so the next call takes the following one.
            this.pages.RemoveAt(0);

            // More pages are requested only while planned pages remain: two calls in the split
            // case, one otherwise.
            if (this.pages.Count > 0)
            {
                e.HasMorePages = true;
            }
        }
    }
}

/*
 * Shows an existing invoice read-only as the basis of a storno (cancellation) invoice, letting the
 * user set only the storno comment, the completion date and the payment deadline. The constructor
 * loads the invoice's items, the currencies and the units, fills the partner and invoice fields
 * from the passed row, and builds one grid row per item through addNewItem, which recomputes each
 * item's derived prices with calculatePricesInDataSet. On confirmation the chosen values are
 * copied into the public new_comment, new_complete_date and new_pay_date fields and the dialog
 * ends with DialogResult.Yes, so a caller reads those fields only after that result.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net.Http.Headers;

using System.Windows.Forms;
using Newtonsoft.Json;
using Szamlazo.SharedControls;

#endregion

namespace Szamlazo.InvoiceControls
{
    public partial class stornoForm : ExtendedForm
    {
        /// <summary>
        /// Created on first use of the template button and then reused for every later template
        /// pick.
        /// </summary>
        private SelectCommentForm commentForm;
        private bool isForeign;
        /// <summary>
        /// Holds the "items" table; the constructor adds four computed columns to it that
        /// calculatePricesInDataSet writes.
        /// </summary>
        private DataSet itemsDataSet = new DataSet();
        private DataSet currenciesDataSet = new DataSet();
        private DataSet unitDataSet = new DataSet();
        private navEditorForm navEditor = new navEditorForm("Záradékok", "1");
        /// <summary>
        /// Read from the invoice row; when it is 0 the clauses editor is rebuilt with "0" instead
        /// of "1".
        /// </summary>
        private int version = 1;
        /// <summary>
        /// Null means payment at sight; it is set only when the storno is confirmed.
        /// </summary>
        public DateTime? new_pay_date = null;

        private bool stockTransfer = true;
        private string deliverynum = "";

        private string oldSelectedCurrency = "HUF";
        public string new_comment = "";
        public DateTime new_complete_date = DateTime.Now;

        /// <summary>
        /// Orders grid rows by the "group" cell text, then by the numeric "entryid", so items stay
        /// grouped and in entry order within a group.
        /// </summary>
        private class itemsRowComparer : IComparer
        {
            public itemsRowComparer(SortOrder sortOrder)
            {
                // SortOrder.None matches neither branch and leaves the modifier as it was.
                if (sortOrder == SortOrder.Descending)
                {
                    sortOrderModifier = -1;
                }
                else if (sortOrder == SortOrder.Ascending)
                {
                    sortOrderModifier = 1;
                }
            }

            /// <summary>
            /// Static, so every comparer instance shares it and the most recently constructed one
            /// decides the direction for all.
            /// </summary>
            private static int sortOrderModifier = 1;

            public int Compare(
                object x,
                object y)
            {
                DataGridViewRow DataGridViewRow1 = (DataGridViewRow)x;
                DataGridViewRow DataGridViewRow2 = (DataGridViewRow)y;
                // Example: groups "A" and "B" give a negative result; with equal groups, entry ids
                // 3 and 7 give 3.CompareTo(7) = -1, times 1 in ascending order.
                var ret = string.Compare(Convert.ToString(DataGridViewRow1.Cells["group"].Value), Convert.ToString(DataGridViewRow2.Cells["group"].Value));
                if (ret == 0)
                {
                    ret = Convert.ToInt32(DataGridViewRow1.Cells["entryid"].Value).CompareTo(Convert.ToInt32(DataGridViewRow2.Cells["entryid"].Value));
                }
                return ret * sortOrderModifier;
            }
        }

        #region ctor      

        /// <summary>
        /// Expects a row with the invoice header and partner columns read below; "id" must parse as
        /// an int or the constructor throws.
        /// </summary>
        public stornoForm(DataRow invoiceRow)
        {
            InitializeComponent();
            int invoiceId = int.Parse(invoiceRow["id"].ToString());

            factorynum.Visible = Settings.Module.StockControl;
            // Each load failure closes the form and stops filling it; only the unit-load path also
            // sets forceclose.
            if (!DB.Interface.readItems(itemsDataSet, invoiceId))
            {
                Close();
                return;
            }

            if (!DB.Interface.readCurrencies(currenciesDataSet))
            {
                Close();
                return;
            }

            if (!loadUnits())
            {
                forceclose = true;
                Close();
                return;
            }

            // With no country list the box switches to a free-text drop-down so the partner's
            // country can still be shown.
            if (Constants.countries.Count == 0)
            {
                countryBox.DropDownStyle = ComboBoxStyle.DropDown;
            }
            else
            {
                countryBox.Items.AddRange(Constants.countries.ToArray());
            }

            payMethodBox.Items.AddRange(Constants.paymethodTypes);

            countryBox.Text = "Magyarország";
            taxnumBox.Mask = @"00000000-0-00";
            gtaxnumBox.Mask = @"00000000-0-00";
            currencyBox.DataSource = currenciesDataSet.Tables["currencies"];
            currencyBox.DisplayMember = currenciesDataSet.Tables["currencies"].Columns["name"].ToString();
            currencyBox.ValueMember = currenciesDataSet.Tables["currencies"].Columns["iso"].ToString();

            // Recomputed from the same column a few lines below, where the combo box is set too.
            isForeign = invoiceRow["currencyType"].ToString() == "1";

            // These columns must exist before addNewItem runs, because calculatePricesInDataSet
            // stores its results in them.
            itemsDataSet.Tables["items"].Columns.Add("producttaxvalue");
            itemsDataSet.Tables["items"].Columns.Add("productvalue");
            itemsDataSet.Tables["items"].Columns.Add("producttaxprice");
            itemsDataSet.Tables["items"].Columns.Add("productsubtotal");

            version = Convert.ToInt32(invoiceRow["version"]);
            currencyBox.SelectedValue = invoiceRow["currency"];
            oldSelectedCurrency = invoiceRow["currency"].ToString();
            if (Convert.ToInt16(invoiceRow["currencyType"]) == 0)
            {
                foreignBox.Checked = false;
                isForeign = false;
            }
            else
            {
                foreignBox.Checked = true;
                isForeign = true;
            }
            bilanguageBox.Checked = Convert.ToInt32(invoiceRow["bilanguage"]) == 1;
            // A null payment method leaves nothing selected (-1); otherwise the stored number is
            // used as the list index.
            payMethodBox.SelectedIndex = invoiceRow["paymethod"] == DBNull.Value ? -1 : Convert.ToInt32(invoiceRow["paymethod"]);
            ordernumBox.Text = invoiceRow["ordernum"].ToString();

            if (version == 0)
            {
                navEditor = new navEditorForm("Záradékok", "0");
            }

            navEditor.Groups = new List<string>() { "szla" };
            navEditor.Value = invoiceRow["nav_json"].ToString();
            navEditor.ReadOnly = true;

            // A null print count leaves the label text set in the designer.
            if (invoiceRow["printcount"] != DBNull.Value)
            {
                if (Convert.ToInt32(invoiceRow["printcount"]) == 0)
                {
                    printCountLbl.Text = "Nyomtatva: nem";
                }
                else
                {
                    printCountLbl.Text = "Nyomtatva: "
                                         + invoiceRow["printcount"]
                                         + " pld.";
                }
            }

            commentBox.Text = invoiceRow["comment"].ToString();
            stockTransfer = Convert.ToInt32(invoiceRow["stocktransfer"]) == 1;
            deliverynum = invoiceRow["deliverynum"].ToString();

            // Example: partner id 42 becomes "00042", matching the box's five-character limit.
            codeBox.Text = invoiceRow["partnerid"] == DBNull.Value ? "" : invoiceRow["partnerid"].ToString().PadLeft(5, '0');
            nameBox.Text = invoiceRow["partnername"].ToString();
            countryBox.Text = invoiceRow["partnercountry"].ToString();
            areaBox.Text = invoiceRow["partnerarea"].ToString();
            cityBox.Text = invoiceRow["partnercity"].ToString();
            addressBox.Text = invoiceRow["partneraddress"].ToString();
            bankBox.Text = invoiceRow["partnerbank"].ToString();
            // The tax number mask applies only to Hungarian partners; for others an empty mask
            // lets the text through unformatted.
            taxnumBox.Mask = invoiceRow["partnercountry"].ToString() == "Magyarország" ? @"00000000-0-00" : "";
            taxnumBox.Text = invoiceRow["partnertaxnum"].ToString();
            gtaxnumBox.Mask = invoiceRow["partnercountry"].ToString() == "Magyarország" ? @"00000000-0-00" : "";
            gtaxnumBox.Text = invoiceRow["partnergtaxnum"].ToString();
            // Expects three dash-separated parts, e.g. "11111111-22222222-33333333"; with fewer
            // all three boxes are cleared, with more only the first three parts are shown.
            var ban = invoiceRow["partnerban"].ToString().Split('-');
            if (ban.Length > 2)
            {
                ban1Box.Text = ban[0];
                ban2Box.Text = ban[1];
                ban3Box.Text = ban[2];
            }
            else
            {
                ban1Box.Text = "";
                ban2Box.Text = "";
                ban3Box.Text = "";
            }
            eutaxnumBox.Text = invoiceRow["partnereutaxnum"].ToString();
            ibanBox.Text = invoiceRow["partneriban"].ToString();
            swiftBox.Text = invoiceRow["partnerswift"].ToString();
            completeDatePicker.Value = Convert.ToDateTime(invoiceRow["completedate"]);
            // A null pay date means at sight: the picker gets today's date but is unchecked and
            // the at-sight box is ticked.
            if (invoiceRow["paydate"] == DBNull.Value)
            {
                payDatePicker.Value = DateTime.Now;
                payDatePicker.Checked = false;
                atsightBox.Checked = true;
            }
            else
            {
                payDatePicker.Value = Convert.ToDateTime(invoiceRow["paydate"]);
                payDatePicker.Checked = true;
                atsightBox.Checked = false;
            }

            foreach (DataRow item in itemsDataSet.Tables["items"].Rows)
            {
                addNewItem(item);
            }
            formSubTitle.Text = Convert.ToString(invoiceRow["invoicenum"]);

            // Totals are computed from the items table after every row has been filled, with flags
            // for a HUF currency and for a payment method other than index 0.
            Document.calculatePrices(itemsDataSet.Tables["items"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
        }

        #endregion

        #region loaders

        /// <summary>
        /// Refills unitDataSet so addNewItem can offer every unit abbreviation in each row's unit
        /// cell.
        /// </summary>
        private bool loadUnits()
        {
            unitDataSet.Clear();
            if (!DB.Interface.readUnits(unitDataSet))
            {
                forceclose = true;
                Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies one item row into a new grid row, recalculates its prices, sets per-cell numeric
        /// limits and re-sorts the grid.
        /// </summary>
        private void addNewItem(DataRow productRow)
        {
            int rowIndex = itemsView.Rows.Add();
            DataGridViewRow itemsRow = itemsView.Rows[rowIndex];

            itemsRow.Cells["pid"].Value = productRow["productid"];
            itemsRow.Cells["entryid"].Value = productRow["entryid"];
            itemsRow.Cells["code"].Value = productRow["productcode"];
            itemsRow.Cells["name"].Value = productRow["productname"];
            itemsRow.Cells["engname"].Value = productRow["productengname"];
            itemsRow.Cells["group"].Value = productRow["productgroup"];
            itemsRow.Cells["quantity"].Value = Convert.ToDouble(productRow["productquantity"]);
            itemsRow.Cells["discount"].Value = Convert.ToDouble(productRow["productdiscount"]);
            ((DataGridViewCheckBoxCell)itemsRow.Cells["product_eloleg_tipus"]).Value = Convert.ToInt32(productRow["product_eloleg_tipus"]);
            ((DataGridViewCheckBoxCell)itemsRow.Cells["product_kozv_szolg"]).Value = Convert.ToInt32(productRow["product_kozv_szolg"]);
           
            // Each row gets its own list of unit choices, built from the loaded units table.
            foreach (DataRow unitRow in unitDataSet.Tables["units"].Rows)
            {
                ((DataGridViewComboBoxCell)itemsRow.Cells["unit"]).Items.Add(unitRow["abbrev"].ToString());
            }

            // A combo cell's value has to be one of its items, so a unit missing from the units
            // table is added before it is assigned.
            if (!((DataGridViewComboBoxCell)itemsRow.Cells["unit"]).Items.Contains(productRow["productunit"]))
            {
                ((DataGridViewComboBoxCell)itemsRow.Cells["unit"]).Items.Add(productRow["productunit"]);
            }
            ((DataGridViewComboBoxCell)itemsRow.Cells["unit"]).Value = productRow["productunit"];

            // The tax cell is given one choice only: the export tax-free label for
            // foreign-currency invoices, otherwise the item's stored tax name.
            if (isForeign)
            {
                ((DataGridViewComboBoxCell)itemsRow.Cells["taxpercentage"]).DataSource = null;
                ((DataGridViewComboBoxCell)itemsRow.Cells["taxpercentage"]).Items.Add("Áfamentes export");
                itemsRow.Cells["taxpercentage"].Value = "Áfamentes export";
            }
            else
            {
                ((DataGridViewComboBoxCell)itemsRow.Cells["taxpercentage"]).DataSource = null;
                ((DataGridViewComboBoxCell)itemsRow.Cells["taxpercentage"]).Items.Add(productRow["producttaxname"]);
                itemsRow.Cells["taxpercentage"].Value = productRow["producttaxname"];
            }

            itemsRow.Cells["price"].Value = Convert.ToDouble(productRow["productprice"]);
            itemsRow.Cells["importnum"].Value = productRow["productimportnum"];

            // A count of zero means no serial numbers; quantity stays editable unless the unit is
            // "-".
            if (Convert.ToInt32(productRow["productfactorynums"]) == 0)
            {
                itemsRow.Cells["factorynum"].Value = "-";
                itemsRow.Cells["quantity"].ReadOnly = productRow["productunit"].ToString() == "-";
            }
            else
            {
                // The stored serial numbers are a JSON string array, shown comma-joined, e.g.
                // ["A1","B2"] becomes "A1, B2"; quantity is then locked.
                itemsRow.Cells["factorynum"].Value = string.Join(", ", JsonConvert.DeserializeObject<string[]>(productRow["productfactorynum"].ToString()));
                itemsRow.Cells["quantity"].ReadOnly = true;
            }
            // Must run before the four cells below are read, because it writes the computed values
            // into productRow.
            calculatePricesInDataSet(productRow);
            itemsRow.Cells["taxprice"].Value = Convert.ToDouble(productRow["producttaxprice"]);
            itemsRow.Cells["value"].Value = Convert.ToDouble(productRow["productvalue"]);
            itemsRow.Cells["taxvalue"].Value = Convert.ToDouble(productRow["producttaxvalue"]);
            itemsRow.Cells["subtotal"].Value = Convert.ToDouble(productRow["productsubtotal"]);

            ((NumericCell)itemsRow.Cells["quantity"]).Maximum = Math.Abs(Math.Floor(999999999999d / (Convert.ToDouble(productRow["productsubtotal"]) / Convert.ToDouble(productRow["productquantity"]))));
            ((NumericCell)itemsRow.Cells["quantity"]).Minimum = -1 * ((NumericCell)itemsRow.Cells["quantity"]).Maximum;
            ((NumericCell)itemsRow.Cells["taxprice"]).Maximum = Math.Abs(999999999d * (1 + (Convert.ToDouble(productRow["producttax"]) / 100)));
            ((NumericCell)itemsRow.Cells["taxprice"]).Minimum = -1 * ((NumericCell)itemsRow.Cells["taxprice"]).Maximum;

            ((NumericCell)itemsRow.Cells["quantity"]).Formatter = UnitFormatters.Get(productRow["productunit"].ToString());

            // Sorting after every insert keeps the grid ordered by group and entry id as rows
            // arrive.
            itemsView.Sort(new itemsRowComparer(SortOrder.Ascending));
        }

        /// <summary>
        /// Derives unit prices, net value, tax value and gross subtotal for one item and stores
        /// them back in the row, from either the net or the gross unit price.
        /// </summary>
        private bool calculatePricesInDataSet(DataRow productRow, bool fromTaxprice = false)
        {
            // Foreign-currency invoices use a zero tax rate regardless of the item's stored tax.
            double taxpercentage = isForeign ? 0 : (Convert.ToDouble(productRow["producttax"]) / 100);
            double producttaxprice = 0;
            double productvalue = 0;
            double taxvalue = 0;
            double productsubtotal = 0;
            double productprice = 0;

            // Going from gross to net divides by (1 + rate): a gross price of 1270 at 27% gives
            // 1000.
            if (fromTaxprice)
            {
                producttaxprice = Convert.ToDouble(productRow["producttaxprice"]);
                productprice = producttaxprice / (1 + taxpercentage);
            }
            else
            {
                productprice = Convert.ToDouble(productRow["productprice"]);
                producttaxprice = productprice * (1 + taxpercentage);
            }

            // Example: price 1000, quantity 2, discount 10 gives 1000 × 2 × 0.9 = 1800; at 27% tax
            // that is 486, for a subtotal of 2286.
            productvalue = productprice
                           * Convert.ToDouble(productRow["productquantity"])
                           * (1 - (Convert.ToDouble(productRow["productdiscount"]) / 100));
            taxvalue = productvalue * taxpercentage;
            productsubtotal = productvalue + taxvalue;
            // The row is updated before the range check, so it holds the new values even when
            // false is returned.
            productRow["productprice"] = productprice;
            productRow["producttaxprice"] = producttaxprice;
            productRow["productvalue"] = productvalue;
            productRow["producttaxvalue"] = taxvalue;
            productRow["productsubtotal"] = productsubtotal;

            // Reports false when the subtotal exceeds 999999999999 or any computed value is NaN or
            // infinite.
            return !(productsubtotal > 999999999999d ||
                     double.IsInfinity(productprice) || double.IsNaN(productprice) ||
                     double.IsInfinity(producttaxprice) || double.IsNaN(producttaxprice) ||
                     double.IsInfinity(productvalue) || double.IsNaN(productvalue) ||
                     double.IsInfinity(taxvalue) || double.IsNaN(taxvalue) ||
                     double.IsInfinity(productsubtotal) || double.IsNaN(productsubtotal));
        }

        #endregion

        #region storno

        /// <summary>
        /// Asks for confirmation, then publishes the user's choices to the public fields before
        /// closing with Yes.
        /// </summary>
        private void stornoBtn_ButtonClick(object sender, EventArgs e)
        {
            if (MessageBox.Show("Tényleg sztornózni akarja a megjelenített számlát?", "Megerősítés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                new_comment = stornoCommentBox.Text;
                new_complete_date = completeDatePicker.Value;
                // At sight takes precedence over whatever date the picker still shows.
                if (atsightBox.Checked)
                {
                    new_pay_date = null;
                }
                else
                {
                    new_pay_date = payDatePicker.Value;
                }
                
                DialogResult = DialogResult.Yes;
                Close();
            }
        }

        private void largeControlButton1_ButtonClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        /// <summary>
        /// Appends the chosen template to the storno comment, on a new line if the box already has
        /// text.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            if (commentForm == null)
            {
                commentForm = new SelectCommentForm(CommentType.DocumentComment);
            }
            DialogResult commentFormResult = commentForm.ShowDialog(this);

            if (commentFormResult == DialogResult.OK)
            {
                if (stornoCommentBox.TextLength > 0)
                {
                    stornoCommentBox.AppendText("\r\n");
                }
                stornoCommentBox.AppendText(commentForm.SelectedComment);
            }
        }

        /// <summary>
        /// Opens the text editor on the current storno comment and replaces it only when the user
        /// confirms with OK.
        /// </summary>
        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            TextEditorDialog commentEditorForm = new TextEditorDialog("Számla megjegyzések szerkesztése", "Itt adhatja meg a számlára kerülő megjegyzést.", stornoCommentBox.Text);
            var result = commentEditorForm.ShowDialog(this);
            if (result == DialogResult.OK)
            {
                stornoCommentBox.Text = commentEditorForm.edittext;
            }

            commentEditorForm.Dispose();
        }

        /// <summary>
        /// Shows the invoice's clauses; the editor was set read-only in the constructor.
        /// </summary>
        private void navBtn_Click(object sender, EventArgs e)
        {
            navEditor.ShowDialog(this);
        }

        /// <summary>
        /// Together with atsightBox_CheckedChanged, keeps at sight ticked exactly when the pay date
        /// is unchecked; the equality test stops the two handlers from toggling each other back.
        /// </summary>
        private void payDatePicker_ValueChanged(object sender, EventArgs e)
        {
            if (atsightBox.Checked == payDatePicker.Checked)
            {
                atsightBox.Checked = !payDatePicker.Checked;
            }
        }

        /// <summary>
        /// Mirrors payDatePicker_ValueChanged: ticking at sight unchecks the pay date, unticking it
        /// checks the pay date.
        /// </summary>
        private void atsightBox_CheckedChanged(object sender, EventArgs e)
        {
            if (payDatePicker.Checked == atsightBox.Checked)
            {
                payDatePicker.Checked = !atsightBox.Checked;
            }
        }
    }
}

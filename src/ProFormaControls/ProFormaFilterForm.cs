/*
 * Turns a set of search criteria into one filter expression string, with each criterion entered as
 * a three-state checkbox paired with an input control. The constructors fill the combo boxes from
 * the currencies DataSet and from Constants; the partner constructor also preselects the
 * customer-code criterion. Clicking the filter button builds the expression clause by clause,
 * joins the clauses with AND, and closes the dialog with OK so the caller can read FilterString.
 * The clear button resets every control but leaves the dialog open, and the close button returns
 * Cancel. The controls are the only input to the expression, and filterString is written only by
 * the filter, reset and clear handlers.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

namespace Szamlazo.ProFormaControls
{
    public class ProFormaFilterForm : ExtendedForm
    {
        /// <summary>
        /// Result of the last filter click. It stays null until the filter, reset or clear handler
        /// first assigns it, and a Cancel close leaves the previous value unchanged.
        /// </summary>
        private string filterString;
        /// <summary>
        /// Held for the form's lifetime because currencyBox is data-bound to its "currencies"
        /// table, so the table must stay alive while the form exists.
        /// </summary>
        private System.Data.DataSet currenciesDataSet;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label formTitle;
        private System.Windows.Forms.PictureBox formLogo;
        private System.Windows.Forms.Panel footerPanel;
        private Szamlazo.SmallControlButton clearFilterBtn;
        private Szamlazo.SmallControlButton closeBtn;
        private Szamlazo.SmallControlButton filterBtn;
        private Szamlazo.CustomGroupBox customGroupBox4;
        /// <summary>
        /// Every criterion checkbox below is three-state (ThreeState = true). Checked adds the
        /// positive condition, Indeterminate adds the negated one, and Unchecked skips the
        /// criterion.
        /// </summary>
        private System.Windows.Forms.CheckBox lockedCheckBox;
        private System.Windows.Forms.ComboBox statusSearchBox;
        private System.Windows.Forms.CheckBox statusCheckBox;
        private System.Windows.Forms.CheckBox payMethodCheckBox;
        private System.Windows.Forms.ComboBox payMethodBox;
        private System.Windows.Forms.TextBox proformanumBox;
        private System.Windows.Forms.CheckBox currencyCheckBox;
        private System.Windows.Forms.CheckBox foreignCheckBox;
        private System.Windows.Forms.ComboBox currencyBox;
        private System.Windows.Forms.CheckBox printedCheckBox;
        private System.Windows.Forms.CheckBox proformanumCheckBox;
        private Szamlazo.CustomGroupBox customGroupBox3;
        private System.Windows.Forms.CheckBox priceCheckBox;
        private System.Windows.Forms.NumericUpDown fromPriceBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown toPriceBox;
        private System.Windows.Forms.NumericUpDown fromTotalpriceBox;
        private System.Windows.Forms.NumericUpDown toTotalpriceBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox totalpriceCheckBox;
        private Szamlazo.CustomGroupBox customGroupBox2;
        private System.Windows.Forms.CheckBox proformaDateCheckBox;
        private System.Windows.Forms.DateTimePicker fromProFormaDatePicker;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox payDateCheckBox;
        private System.Windows.Forms.DateTimePicker fromPayDatePicker;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DateTimePicker untilPayDatePicker;
        private System.Windows.Forms.DateTimePicker untilProFormaDatePicker;
        private Szamlazo.CustomGroupBox customGroupBox1;
        private System.Windows.Forms.TextBox eutaxnumSearchBox;
        private System.Windows.Forms.CheckBox eutaxnumCheckBox;
        private System.Windows.Forms.CheckBox bankCheckBox;
        private System.Windows.Forms.CheckBox banCheckBox;
        private System.Windows.Forms.TextBox ban2Box;
        private System.Windows.Forms.TextBox ban1Box;
        private System.Windows.Forms.CheckBox taxnumCheckBox;
        private System.Windows.Forms.TextBox bankBox;
        private System.Windows.Forms.TextBox ban3Box;
        private System.Windows.Forms.TextBox taxnumBox;
        private System.Windows.Forms.CheckBox addressCheckBox;
        private System.Windows.Forms.CheckBox cityCheckBox;
        private System.Windows.Forms.CheckBox areaCheckBox;
        private System.Windows.Forms.CheckBox countryCheckBox;
        private System.Windows.Forms.TextBox areaBox;
        private System.Windows.Forms.TextBox cityBox;
        private System.Windows.Forms.TextBox addressBox;
        private System.Windows.Forms.ComboBox countryBox;
        private System.Windows.Forms.CheckBox codeCheckBox;
        private System.Windows.Forms.TextBox nameBox;
        private System.Windows.Forms.TextBox codeBox;
        private System.Windows.Forms.CheckBox nameCheckBox;
        private System.Windows.Forms.CheckBox orderNumCheckBox;
        private System.Windows.Forms.TextBox ordernumSearchBox;

        /// <summary>
        /// Binds the lists. The DataSet must contain a "currencies" table with "name" and "iso"
        /// columns, or the indexer lookups below fail.
        /// </summary>
        public ProFormaFilterForm(System.Data.DataSet currenciesDataSet)
        {
            InitializeComponent();

            this.currenciesDataSet = currenciesDataSet;

            // The payment methods go after the designer's single placeholder item, so list index n
            // stands for payment method n-1. The filter handler depends on this offset.
            payMethodBox.Items.AddRange(Constants.paymethodTypes);
            payMethodBox.SelectedIndex = 0;
            statusSearchBox.SelectedIndex = 0;

            // DisplayMember shows the currency name, and ValueMember makes SelectedValue return
            // the iso code that the currency clause compares against.
            currencyBox.DataSource = currenciesDataSet.Tables["currencies"];
            currencyBox.DisplayMember = currenciesDataSet.Tables["currencies"].Columns["name"].ToString();
            currencyBox.ValueMember = currenciesDataSet.Tables["currencies"].Columns["iso"].ToString();

            // With no known countries the box becomes an editable DropDown, so the default text
            // assigned next can still be shown and edited.
            if (Constants.countries.Count == 0)
            {
                countryBox.DropDownStyle = ComboBoxStyle.DropDown;
            }
            else
            {
                countryBox.Items.AddRange(Constants.countries.ToArray());
            }
            countryBox.Text = "Magyarország";

            // Widens the four amount boxes to the full decimal range so any amount, including a
            // negative one, can be used as a bound.
            fromPriceBox.Minimum = fromTotalpriceBox.Minimum = toPriceBox.Minimum = toTotalpriceBox.Minimum = decimal.MinValue;
            fromPriceBox.Maximum = fromTotalpriceBox.Maximum = toPriceBox.Maximum = toTotalpriceBox.Maximum = decimal.MaxValue;
        }

        /// <summary>
        /// Opens the dialog with the customer-code criterion already set to include. The id is
        /// zero-padded to the five characters codeBox allows, so 42 becomes "00042". FilterString
        /// itself is built only when the filter button is clicked.
        /// </summary>
        public ProFormaFilterForm(System.Data.DataSet currenciesDataSet, int partnerid)
            : this(currenciesDataSet)
        {
            codeCheckBox.CheckState = CheckState.Checked;
            codeBox.Text = partnerid.ToString().PadLeft(5, '0');
        }

        /// <summary>
        /// Read after the dialog closes with OK. An empty string means no criterion produced a
        /// clause.
        /// </summary>
        public string FilterString
        {
            get
            {
                return filterString;
            }
        }

        /// <summary>
        /// Builds filterString from scratch. Each active criterion appends one clause followed by "
        /// AND ", and the final separator is trimmed at the end. Text values are wrapped in single
        /// quotes with embedded quotes doubled, so O'Neil becomes 'O''Neil'. Free-text fields use
        /// LIKE '%…%' substring matching, while codes use exact comparison.
        /// </summary>
        private void filterBtn_Click(object sender, EventArgs e)
        {
            filterString = "";

            // The Checked property is true in both the Checked and the Indeterminate state, so it
            // tests only whether the criterion is active. CheckState then chooses between the
            // positive and the negated form. Text criteria with an empty box are skipped.
            if (proformanumCheckBox.Checked == true && proformanumBox.TextLength > 0)
            {
                if (proformanumCheckBox.CheckState == CheckState.Checked)
                    filterString += "proformanum LIKE '%" + proformanumBox.Text.Replace("'", "''") + "%' AND ";
                else
                    filterString += "proformanum NOT LIKE '%" + proformanumBox.Text.Replace("'", "''") + "%' AND ";
            }
            if (orderNumCheckBox.Checked == true && ordernumSearchBox.TextLength > 0)
            {
                if (orderNumCheckBox.CheckState == CheckState.Checked)
                    filterString += "ordernum LIKE '%" + ordernumSearchBox.Text.Replace("'", "''") + "%' AND ";
                else
                    filterString += "ordernum NOT LIKE '%" + ordernumSearchBox.Text.Replace("'", "''") + "%' AND ";
            }

            int tmpint;
            if (codeCheckBox.Checked == true && codeBox.TextLength > 0)
            {
                // Parsing removes leading zeros, so "00042" produces partnerid = 42. If the text
                // does not parse and the criterion is negated, no clause is added at all.
                if (int.TryParse(codeBox.Text, out tmpint))
                {
                    if (codeCheckBox.CheckState == CheckState.Checked)
                        filterString += "partnerid = " + tmpint + " AND ";
                    else
                        filterString += "partnerid <> " + tmpint + " AND ";
                }
                else
                {
                    // érvénytelen vevőkód esetén a szűrés biztosan nem ad vissza rekordot
                    if (codeCheckBox.CheckState == CheckState.Checked)
                        filterString += "partnerid = -1 AND ";
                }
            }
            if (nameCheckBox.Checked == true && nameBox.TextLength > 0)
            {
                if (nameCheckBox.CheckState == CheckState.Checked)
                    filterString += "partnername LIKE '%" + nameBox.Text.Replace("'", "''") + "%' AND ";
                else
                    filterString += "partnername NOT LIKE '%" + nameBox.Text.Replace("'", "''") + "%' AND ";
            }
            // This clause is added even when the country text is empty. In that case it compares
            // against the empty string.
            if (countryCheckBox.Checked == true)
            {
                if (countryCheckBox.CheckState == CheckState.Checked)
                    filterString += "partnercountry = '" + countryBox.Text.Replace("'", "''") + "' AND ";
                else
                    filterString += "partnercountry <> '" + countryBox.Text.Replace("'", "''") + "' AND ";
            }
            if (areaCheckBox.Checked == true)
            {
                // Accepts either an empty box or a postal code that passes IsValid.Areacode. An
                // empty box then matches partners with an empty postal code. A non-empty code that
                // fails validation adds no clause.
                if ((areaBox.TextLength > 0 && Szamlazo.IsValid.Areacode(areaBox.Text)) || areaBox.TextLength == 0)
                {
                    if (areaCheckBox.CheckState == CheckState.Checked)
                        filterString += "partnerarea = '" + areaBox.Text.Replace("'", "''") + "' AND ";
                    else
                        filterString += "partnerarea <> '" + areaBox.Text.Replace("'", "''") + "' AND ";
                }
            }
            if (cityCheckBox.Checked == true && cityBox.TextLength > 0)
            {
                if (cityCheckBox.CheckState == CheckState.Checked)
                    filterString += "partnercity LIKE '%" + cityBox.Text.Replace("'", "''") + "%' AND ";
                else
                    filterString += "partnercity NOT LIKE '%" + cityBox.Text.Replace("'", "''") + "%' AND ";
            }
            if (addressCheckBox.Checked == true && addressBox.TextLength > 0)
            {
                if (addressCheckBox.CheckState == CheckState.Checked)
                    filterString += "partneraddress LIKE '%" + addressBox.Text.Replace("'", "''") + "%' AND ";
                else
                    filterString += "partneraddress NOT LIKE '%" + addressBox.Text.Replace("'", "''") + "%' AND ";
            }
            if (taxnumCheckBox.Checked == true && taxnumBox.TextLength > 0)
            {
                if (taxnumCheckBox.CheckState == CheckState.Checked)
                    filterString += "partnertaxnum = '" + taxnumBox.Text.Replace("'", "''") + "' AND ";
                else
                    filterString += "partnertaxnum <> '" + taxnumBox.Text.Replace("'", "''") + "' AND ";
            }
            // An empty bank box does not skip the criterion. It turns into a test for an empty
            // bank name, or for a non-empty one when negated.
            if (bankCheckBox.Checked == true)
            {
                if (bankBox.TextLength > 0)
                {
                    if (bankCheckBox.CheckState == CheckState.Checked)
                        filterString += "partnerbank LIKE '%" + bankBox.Text.Replace("'", "''") + "%' AND ";
                    else
                        filterString += "partnerbank NOT LIKE '%" + bankBox.Text.Replace("'", "''") + "%' AND ";
                }
                else
                {
                    if (bankCheckBox.CheckState == CheckState.Checked)
                        filterString += "partnerbank = '' AND ";
                    else
                        filterString += "partnerbank <> '' AND ";
                }
            }
            if (banCheckBox.Checked == true)
            {
                // If any part of the account number is filled, the three parts are joined with
                // hyphens and a missing third part becomes eight zeros. For example, "12345678",
                // "87654321" and an empty third box give '12345678-87654321-00000000'. If all
                // three parts are empty, the clause tests for an empty account number instead.
                if (ban1Box.TextLength > 0 || ban2Box.TextLength > 0 || ban3Box.TextLength > 0)
                {
                    if (banCheckBox.CheckState == CheckState.Checked)
                        filterString += "partnerban = '" + ban1Box.Text.Replace("'", "''") + "-" + ban2Box.Text.Replace("'", "''") + "-" + (ban3Box.TextLength > 0 ? ban3Box.Text.Replace("'", "''") : "00000000") + "' AND ";
                    else
                        filterString += "partnerban <> '" + ban1Box.Text.Replace("'", "''") + "-" + ban2Box.Text.Replace("'", "''") + "-" + (ban3Box.TextLength > 0 ? ban3Box.Text.Replace("'", "''") : "00000000") + "' AND ";
                }
                else if (ban1Box.TextLength == 0 && ban2Box.TextLength == 0 && ban3Box.TextLength == 0)
                {
                    if (banCheckBox.CheckState == CheckState.Checked)
                        filterString += "partnerban = '' AND ";
                    else
                        filterString += "partnerban <> '' AND ";
                }
            }
            // Like country, this exact comparison is added even when the search box is empty.
            if (eutaxnumCheckBox.Checked == true)
            {
                if (eutaxnumCheckBox.CheckState == CheckState.Checked)
                    filterString += "partnereutaxnum = '" + eutaxnumSearchBox.Text.Replace("'", "''") + "' AND ";
                else
                    filterString += "partnereutaxnum <> '" + eutaxnumSearchBox.Text.Replace("'", "''") + "' AND ";
            }
            // The lower bound is inclusive. The upper bound uses "< until + 1 day", so every time
            // on the until day is still included. For an until day D the clause is proformadate <
            // D+1. The negated form puts its OR inside parentheses so that the AND joining with
            // other clauses still groups correctly. Both dates are written as yyyy-MM-dd.
            if (proformaDateCheckBox.Checked == true)
            {
                if (proformaDateCheckBox.CheckState == CheckState.Checked)
                    filterString += "proformadate >= '" + fromProFormaDatePicker.Value.ToString("yyyy-MM-dd") + "' AND proformadate < '" + untilProFormaDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "' AND ";
                else
                    filterString += "(proformadate < '" + fromProFormaDatePicker.Value.ToString("yyyy-MM-dd") + "' OR proformadate >= '" + untilProFormaDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "') AND ";
            }

            // Uses the same half-open range as the pro-forma date, applied to the payment date
            // pickers.
            if (payDateCheckBox.Checked == true)
            {
                if (payDateCheckBox.CheckState == CheckState.Checked)
                    filterString += "paydate >= '" + fromPayDatePicker.Value.ToString("yyyy-MM-dd") + "' AND paydate < '" + untilPayDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "' AND ";
                else
                    filterString += "(paydate < '" + fromPayDatePicker.Value.ToString("yyyy-MM-dd") + "' OR paydate >= '" + untilPayDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "') AND ";
            }

            // decimal.ToString follows the current culture, so any decimal comma is replaced with
            // a dot. For example, 1234,50 becomes 1234.50. The thousands separator only affects
            // how the box displays the number, not Value.ToString. Both bounds are inclusive, and
            // the negated form matches values strictly outside the range.
            if (priceCheckBox.Checked == true)
            {
                if (priceCheckBox.CheckState == CheckState.Checked)
                    filterString += "(price >= " + fromPriceBox.Value.ToString().Replace(',', '.') + " AND price <= " + toPriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                else
                    filterString += "(price < " + fromPriceBox.Value.ToString().Replace(',', '.') + " OR price > " + toPriceBox.Value.ToString().Replace(',', '.') + ") AND ";
            }
            if (totalpriceCheckBox.Checked == true)
            {
                if (totalpriceCheckBox.CheckState == CheckState.Checked)
                    filterString += "(totalprice >= " + fromTotalpriceBox.Value.ToString().Replace(',', '.') + " AND totalprice <= " + toTotalpriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                else
                    filterString += "(totalprice < " + fromTotalpriceBox.Value.ToString().Replace(',', '.') + " OR totalprice > " + toTotalpriceBox.Value.ToString().Replace(',', '.') + ") AND ";
            }

            // Index 0 is the "not specified" placeholder and maps to a NULL test. Any other index
            // is shifted down by one, so index 2 gives paymethod = 1, in line with the list order
            // built in the constructor.
            if (payMethodCheckBox.Checked == true)
            {
                if (payMethodCheckBox.CheckState == CheckState.Checked)
                {
                    if (payMethodBox.SelectedIndex == 0)
                        filterString += "paymethod IS NULL AND ";
                    else
                        filterString += "paymethod = " + (payMethodBox.SelectedIndex - 1).ToString() + " AND ";
                }
                else
                {
                    if (payMethodBox.SelectedIndex == 0)
                        filterString += "paymethod IS NOT NULL AND ";
                    else
                        filterString += "paymethod <> " + (payMethodBox.SelectedIndex - 1).ToString() + " AND ";
                }
            }
            if (printedCheckBox.Checked == true)
            {
                if (printedCheckBox.CheckState == CheckState.Checked)
                    filterString += "printcount > 0 AND ";
                else
                    filterString += "printcount = 0 AND ";
            }
            // SelectedValue comes from the iso column through ValueMember, so the comparison is on
            // the currency code rather than the displayed name.
            if (currencyCheckBox.Checked == true)
            {
                if (currencyCheckBox.CheckState == CheckState.Checked)
                    filterString += "currency = '" + currencyBox.SelectedValue.ToString() + "' AND ";
                else
                    filterString += "currency <> '" + currencyBox.SelectedValue.ToString() + "' AND ";
            }
            if (foreignCheckBox.Checked == true)
            {
                if (foreignCheckBox.CheckState == CheckState.Checked)
                    filterString += "currencyType = 1 AND ";
                else
                    filterString += "currencyType = 0 AND ";
            }
            // The status list index is used directly as the stored status number: 0, 1 or 2 for
            // the three designer items.
            if (statusCheckBox.Checked == true)
            {
                if (statusCheckBox.CheckState == CheckState.Checked)
                    filterString += "status = " + statusSearchBox.SelectedIndex.ToString() + " AND ";
                else
                    filterString += "status <> " + statusSearchBox.SelectedIndex.ToString() + " AND ";
            }
            if (lockedCheckBox.Checked == true)
            {
                if (lockedCheckBox.CheckState == CheckState.Checked)
                    filterString += "locked = 1 AND ";
                else
                    filterString += "locked = 0 AND ";
            }

            // TrimEnd removes any trailing run of spaces and the characters A, N and D, which
            // strips the " AND " left after the last clause. If no criterion was active, the
            // string stays empty.
            filterString = filterString.TrimEnd(new char[] { ' ', 'A', 'N', 'D' });

            // Setting DialogResult before Close lets a caller using ShowDialog see OK and then
            // read FilterString.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Public so a caller can clear criteria without showing the dialog. Each criterion is
        /// unchecked and its input returned to a default. All four date pickers are set to the
        /// current time, and the amount boxes are set to 0. currencyBox.SelectedIndex = 0 needs at
        /// least one currency row to be bound.
        /// </summary>
        public void reset()
        {
            filterString = "";

            codeCheckBox.Checked = false; codeBox.Text = "";
            nameCheckBox.Checked = false; nameBox.Text = "";
            countryCheckBox.Checked = false; countryBox.Text = "Magyarország";
            areaCheckBox.Checked = false; areaBox.Text = "";
            cityCheckBox.Checked = false; cityBox.Text = "";
            addressCheckBox.Checked = false; addressBox.Text = "";
            taxnumCheckBox.Checked = false; taxnumBox.Text = "";
            bankCheckBox.Checked = false; bankBox.Text = "";
            banCheckBox.Checked = false; ban1Box.Text = ""; ban2Box.Text = ""; ban3Box.Text = "";
            eutaxnumCheckBox.Checked = false; eutaxnumSearchBox.Text = "";

            proformaDateCheckBox.Checked = false;
            // One chained assignment sets the pro-forma and payment pickers together, so the
            // payment pickers are reset here, ahead of their checkbox.
            fromProFormaDatePicker.Value = untilProFormaDatePicker.Value = fromPayDatePicker.Value = untilPayDatePicker.Value = DateTime.Now;

            payDateCheckBox.Checked = false;

            priceCheckBox.Checked = false;
            fromPriceBox.Value = toPriceBox.Value = 0;

            totalpriceCheckBox.Checked = false;
            fromTotalpriceBox.Value = toTotalpriceBox.Value = 0;

            payMethodCheckBox.Checked = false; payMethodBox.SelectedIndex = 0;
            currencyCheckBox.Checked = false; currencyBox.SelectedIndex = 0;
            foreignCheckBox.Checked = false;
            proformanumCheckBox.Checked = false; proformanumBox.Text = "";
            orderNumCheckBox.Checked = false; ordernumSearchBox.Text = "";
            printedCheckBox.Checked = false; statusCheckBox.Checked = false; statusSearchBox.SelectedIndex = 0;

        }

        /// <summary>
        /// Clears every criterion and empties FilterString, but keeps the dialog open so the user
        /// can enter new criteria.
        /// </summary>
        private void clearFilterBtn_Click(object sender, EventArgs e)
        {
            reset();
            filterString = "";
        }

        /// <summary>
        /// Returns Cancel without touching filterString, so a caller checking the result should
        /// ignore FilterString in this case.
        /// </summary>
        private void closeBtn_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Releases the designer-created components container, if one exists, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProFormaFilterForm));
            this.headerPanel = new System.Windows.Forms.Panel();
            this.formTitle = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.clearFilterBtn = new Szamlazo.SmallControlButton();
            this.closeBtn = new Szamlazo.SmallControlButton();
            this.filterBtn = new Szamlazo.SmallControlButton();
            this.customGroupBox4 = new Szamlazo.CustomGroupBox();
            this.orderNumCheckBox = new System.Windows.Forms.CheckBox();
            this.ordernumSearchBox = new System.Windows.Forms.TextBox();
            this.lockedCheckBox = new System.Windows.Forms.CheckBox();
            this.statusSearchBox = new System.Windows.Forms.ComboBox();
            this.statusCheckBox = new System.Windows.Forms.CheckBox();
            this.payMethodCheckBox = new System.Windows.Forms.CheckBox();
            this.payMethodBox = new System.Windows.Forms.ComboBox();
            this.proformanumBox = new System.Windows.Forms.TextBox();
            this.currencyCheckBox = new System.Windows.Forms.CheckBox();
            this.foreignCheckBox = new System.Windows.Forms.CheckBox();
            this.currencyBox = new System.Windows.Forms.ComboBox();
            this.printedCheckBox = new System.Windows.Forms.CheckBox();
            this.proformanumCheckBox = new System.Windows.Forms.CheckBox();
            this.customGroupBox3 = new Szamlazo.CustomGroupBox();
            this.priceCheckBox = new System.Windows.Forms.CheckBox();
            this.fromPriceBox = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.toPriceBox = new System.Windows.Forms.NumericUpDown();
            this.fromTotalpriceBox = new System.Windows.Forms.NumericUpDown();
            this.toTotalpriceBox = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.totalpriceCheckBox = new System.Windows.Forms.CheckBox();
            this.customGroupBox2 = new Szamlazo.CustomGroupBox();
            this.proformaDateCheckBox = new System.Windows.Forms.CheckBox();
            this.fromProFormaDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.payDateCheckBox = new System.Windows.Forms.CheckBox();
            this.fromPayDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.untilPayDatePicker = new System.Windows.Forms.DateTimePicker();
            this.untilProFormaDatePicker = new System.Windows.Forms.DateTimePicker();
            this.customGroupBox1 = new Szamlazo.CustomGroupBox();
            this.eutaxnumSearchBox = new System.Windows.Forms.TextBox();
            this.eutaxnumCheckBox = new System.Windows.Forms.CheckBox();
            this.bankCheckBox = new System.Windows.Forms.CheckBox();
            this.banCheckBox = new System.Windows.Forms.CheckBox();
            this.ban2Box = new System.Windows.Forms.TextBox();
            this.ban1Box = new System.Windows.Forms.TextBox();
            this.taxnumCheckBox = new System.Windows.Forms.CheckBox();
            this.bankBox = new System.Windows.Forms.TextBox();
            this.ban3Box = new System.Windows.Forms.TextBox();
            this.taxnumBox = new System.Windows.Forms.TextBox();
            this.addressCheckBox = new System.Windows.Forms.CheckBox();
            this.cityCheckBox = new System.Windows.Forms.CheckBox();
            this.areaCheckBox = new System.Windows.Forms.CheckBox();
            this.countryCheckBox = new System.Windows.Forms.CheckBox();
            this.areaBox = new System.Windows.Forms.TextBox();
            this.cityBox = new System.Windows.Forms.TextBox();
            this.addressBox = new System.Windows.Forms.TextBox();
            this.countryBox = new System.Windows.Forms.ComboBox();
            this.codeCheckBox = new System.Windows.Forms.CheckBox();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.codeBox = new System.Windows.Forms.TextBox();
            this.nameCheckBox = new System.Windows.Forms.CheckBox();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.footerPanel.SuspendLayout();
            this.customGroupBox4.SuspendLayout();
            this.customGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fromPriceBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toPriceBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromTotalpriceBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toTotalpriceBox)).BeginInit();
            this.customGroupBox2.SuspendLayout();
            this.customGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.headerPanel.Controls.Add(this.formTitle);
            this.headerPanel.Controls.Add(this.formLogo);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(795, 65);
            this.headerPanel.TabIndex = 78;
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = System.Drawing.Color.Transparent;
            this.formTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new System.Drawing.Point(54, 20);
            this.formTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new System.Drawing.Size(188, 24);
            this.formTitle.TabIndex = 15;
            this.formTitle.Text = "Díjbekérők szűrése";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.filter32;
            this.formLogo.Location = new System.Drawing.Point(15, 16);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 14;
            this.formLogo.TabStop = false;
            // 
            // footerPanel
            // 
            this.footerPanel.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.footerPanel.Controls.Add(this.clearFilterBtn);
            this.footerPanel.Controls.Add(this.closeBtn);
            this.footerPanel.Controls.Add(this.filterBtn);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.Location = new System.Drawing.Point(0, 417);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Size = new System.Drawing.Size(795, 60);
            this.footerPanel.TabIndex = 4;
            // 
            // clearFilterBtn
            // 
            this.clearFilterBtn.BackColor = System.Drawing.Color.Transparent;
            this.clearFilterBtn.ButtonImage = global::Szamlazo.Properties.Resources.busy;
            this.clearFilterBtn.ButtonText = "Alaphelyzet";
            this.clearFilterBtn.HotKey = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Shift)));
            this.clearFilterBtn.Location = new System.Drawing.Point(597, 6);
            this.clearFilterBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.clearFilterBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.clearFilterBtn.Name = "clearFilterBtn";
            this.clearFilterBtn.Size = new System.Drawing.Size(100, 50);
            this.clearFilterBtn.TabIndex = 1;
            this.clearFilterBtn.UseHotKey = true;
            this.clearFilterBtn.ButtonClick += new System.EventHandler(this.clearFilterBtn_Click);
            // 
            // closeBtn
            // 
            this.closeBtn.BackColor = System.Drawing.Color.Transparent;
            this.closeBtn.ButtonImage = global::Szamlazo.Properties.Resources.exit;
            this.closeBtn.ButtonText = "Bezár";
            this.closeBtn.HotKey = ((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Escape));
            this.closeBtn.Location = new System.Drawing.Point(12, 6);
            this.closeBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.closeBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(80, 50);
            this.closeBtn.TabIndex = 2;
            this.closeBtn.UseHotKey = true;
            this.closeBtn.ButtonClick += new System.EventHandler(this.closeBtn_Click);
            // 
            // filterBtn
            // 
            this.filterBtn.BackColor = System.Drawing.Color.Transparent;
            this.filterBtn.ButtonImage = global::Szamlazo.Properties.Resources.filter;
            this.filterBtn.ButtonText = "Szűr";
            this.filterBtn.HotKey = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Control)));
            this.filterBtn.Location = new System.Drawing.Point(703, 6);
            this.filterBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.filterBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.filterBtn.Name = "filterBtn";
            this.filterBtn.Size = new System.Drawing.Size(80, 50);
            this.filterBtn.TabIndex = 0;
            this.filterBtn.UseHotKey = true;
            this.filterBtn.ButtonClick += new System.EventHandler(this.filterBtn_Click);
            // 
            // customGroupBox4
            // 
            this.customGroupBox4.Caption = "Árajánlat adatok";
            this.customGroupBox4.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox4.Controls.Add(this.orderNumCheckBox);
            this.customGroupBox4.Controls.Add(this.ordernumSearchBox);
            this.customGroupBox4.Controls.Add(this.lockedCheckBox);
            this.customGroupBox4.Controls.Add(this.statusSearchBox);
            this.customGroupBox4.Controls.Add(this.statusCheckBox);
            this.customGroupBox4.Controls.Add(this.payMethodCheckBox);
            this.customGroupBox4.Controls.Add(this.payMethodBox);
            this.customGroupBox4.Controls.Add(this.proformanumBox);
            this.customGroupBox4.Controls.Add(this.currencyCheckBox);
            this.customGroupBox4.Controls.Add(this.foreignCheckBox);
            this.customGroupBox4.Controls.Add(this.currencyBox);
            this.customGroupBox4.Controls.Add(this.printedCheckBox);
            this.customGroupBox4.Controls.Add(this.proformanumCheckBox);
            this.customGroupBox4.Location = new System.Drawing.Point(372, 247);
            this.customGroupBox4.Name = "customGroupBox4";
            this.customGroupBox4.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.customGroupBox4.Size = new System.Drawing.Size(416, 164);
            this.customGroupBox4.TabIndex = 3;
            // 
            // orderNumCheckBox
            // 
            this.orderNumCheckBox.AutoSize = true;
            this.orderNumCheckBox.Location = new System.Drawing.Point(13, 105);
            this.orderNumCheckBox.Name = "orderNumCheckBox";
            this.orderNumCheckBox.Size = new System.Drawing.Size(123, 17);
            this.orderNumCheckBox.TabIndex = 6;
            this.orderNumCheckBox.Text = "Megrendelés száma:";
            this.orderNumCheckBox.ThreeState = true;
            this.orderNumCheckBox.UseVisualStyleBackColor = true;
            // 
            // ordernumSearchBox
            // 
            this.ordernumSearchBox.Location = new System.Drawing.Point(142, 103);
            this.ordernumSearchBox.MaxLength = 50;
            this.ordernumSearchBox.Name = "ordernumSearchBox";
            this.ordernumSearchBox.Size = new System.Drawing.Size(127, 20);
            this.ordernumSearchBox.TabIndex = 7;
            // 
            // lockedCheckBox
            // 
            this.lockedCheckBox.AutoSize = true;
            this.lockedCheckBox.Location = new System.Drawing.Point(295, 52);
            this.lockedCheckBox.Name = "lockedCheckBox";
            this.lockedCheckBox.Size = new System.Drawing.Size(55, 17);
            this.lockedCheckBox.TabIndex = 11;
            this.lockedCheckBox.Text = "Lezárt";
            this.lockedCheckBox.ThreeState = true;
            this.lockedCheckBox.UseVisualStyleBackColor = true;
            // 
            // statusSearchBox
            // 
            this.statusSearchBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.statusSearchBox.FormattingEnabled = true;
            this.statusSearchBox.Items.AddRange(new object[] {
            "Folyamatban",
            "Elfogadva",
            "Elutasítva"});
            this.statusSearchBox.Location = new System.Drawing.Point(142, 129);
            this.statusSearchBox.Name = "statusSearchBox";
            this.statusSearchBox.Size = new System.Drawing.Size(127, 21);
            this.statusSearchBox.TabIndex = 9;
            // 
            // statusCheckBox
            // 
            this.statusCheckBox.AutoSize = true;
            this.statusCheckBox.Location = new System.Drawing.Point(13, 131);
            this.statusCheckBox.Name = "statusCheckBox";
            this.statusCheckBox.Size = new System.Drawing.Size(61, 17);
            this.statusCheckBox.TabIndex = 8;
            this.statusCheckBox.Text = "Állapot:";
            this.statusCheckBox.ThreeState = true;
            this.statusCheckBox.UseVisualStyleBackColor = true;
            // 
            // payMethodCheckBox
            // 
            this.payMethodCheckBox.AutoSize = true;
            this.payMethodCheckBox.Location = new System.Drawing.Point(13, 25);
            this.payMethodCheckBox.Name = "payMethodCheckBox";
            this.payMethodCheckBox.Size = new System.Drawing.Size(87, 17);
            this.payMethodCheckBox.TabIndex = 0;
            this.payMethodCheckBox.Text = "Fizetési mód:";
            this.payMethodCheckBox.ThreeState = true;
            this.payMethodCheckBox.UseVisualStyleBackColor = true;
            // 
            // payMethodBox
            // 
            this.payMethodBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.payMethodBox.FormattingEnabled = true;
            this.payMethodBox.Items.AddRange(new object[] {
            "Nincs meghatározva"});
            this.payMethodBox.Location = new System.Drawing.Point(142, 23);
            this.payMethodBox.Name = "payMethodBox";
            this.payMethodBox.Size = new System.Drawing.Size(127, 21);
            this.payMethodBox.TabIndex = 1;
            // 
            // proformanumBox
            // 
            this.proformanumBox.Location = new System.Drawing.Point(142, 77);
            this.proformanumBox.MaxLength = 14;
            this.proformanumBox.Name = "proformanumBox";
            this.proformanumBox.Size = new System.Drawing.Size(127, 20);
            this.proformanumBox.TabIndex = 5;
            // 
            // currencyCheckBox
            // 
            this.currencyCheckBox.AutoSize = true;
            this.currencyCheckBox.Location = new System.Drawing.Point(13, 52);
            this.currencyCheckBox.Name = "currencyCheckBox";
            this.currencyCheckBox.Size = new System.Drawing.Size(73, 17);
            this.currencyCheckBox.TabIndex = 2;
            this.currencyCheckBox.Text = "Pénznem:";
            this.currencyCheckBox.ThreeState = true;
            this.currencyCheckBox.UseVisualStyleBackColor = true;
            // 
            // foreignCheckBox
            // 
            this.foreignCheckBox.AutoSize = true;
            this.foreignCheckBox.Location = new System.Drawing.Point(295, 25);
            this.foreignCheckBox.Name = "foreignCheckBox";
            this.foreignCheckBox.Size = new System.Drawing.Size(108, 17);
            this.foreignCheckBox.TabIndex = 10;
            this.foreignCheckBox.Text = "Áfamentes export";
            this.foreignCheckBox.ThreeState = true;
            this.foreignCheckBox.UseVisualStyleBackColor = true;
            // 
            // currencyBox
            // 
            this.currencyBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.currencyBox.FormattingEnabled = true;
            this.currencyBox.Items.AddRange(new object[] {
            "Magyar Forint",
            "Amerikai Dollár"});
            this.currencyBox.Location = new System.Drawing.Point(142, 50);
            this.currencyBox.Name = "currencyBox";
            this.currencyBox.Size = new System.Drawing.Size(127, 21);
            this.currencyBox.TabIndex = 3;
            // 
            // printedCheckBox
            // 
            this.printedCheckBox.AutoSize = true;
            this.printedCheckBox.Location = new System.Drawing.Point(295, 79);
            this.printedCheckBox.Name = "printedCheckBox";
            this.printedCheckBox.Size = new System.Drawing.Size(77, 17);
            this.printedCheckBox.TabIndex = 12;
            this.printedCheckBox.Text = "Nyomtatva";
            this.printedCheckBox.ThreeState = true;
            this.printedCheckBox.UseVisualStyleBackColor = true;
            // 
            // proformanumCheckBox
            // 
            this.proformanumCheckBox.AutoSize = true;
            this.proformanumCheckBox.Location = new System.Drawing.Point(13, 79);
            this.proformanumCheckBox.Name = "proformanumCheckBox";
            this.proformanumCheckBox.Size = new System.Drawing.Size(109, 17);
            this.proformanumCheckBox.TabIndex = 4;
            this.proformanumCheckBox.Text = "Díjbekérő száma:";
            this.proformanumCheckBox.ThreeState = true;
            this.proformanumCheckBox.UseVisualStyleBackColor = true;
            // 
            // customGroupBox3
            // 
            this.customGroupBox3.Caption = "Összeg";
            this.customGroupBox3.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox3.Controls.Add(this.priceCheckBox);
            this.customGroupBox3.Controls.Add(this.fromPriceBox);
            this.customGroupBox3.Controls.Add(this.label2);
            this.customGroupBox3.Controls.Add(this.toPriceBox);
            this.customGroupBox3.Controls.Add(this.fromTotalpriceBox);
            this.customGroupBox3.Controls.Add(this.toTotalpriceBox);
            this.customGroupBox3.Controls.Add(this.label1);
            this.customGroupBox3.Controls.Add(this.label4);
            this.customGroupBox3.Controls.Add(this.label3);
            this.customGroupBox3.Controls.Add(this.totalpriceCheckBox);
            this.customGroupBox3.Location = new System.Drawing.Point(372, 158);
            this.customGroupBox3.Name = "customGroupBox3";
            this.customGroupBox3.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.customGroupBox3.Size = new System.Drawing.Size(416, 83);
            this.customGroupBox3.TabIndex = 2;
            // 
            // priceCheckBox
            // 
            this.priceCheckBox.AutoSize = true;
            this.priceCheckBox.Location = new System.Drawing.Point(13, 24);
            this.priceCheckBox.Name = "priceCheckBox";
            this.priceCheckBox.Size = new System.Drawing.Size(91, 17);
            this.priceCheckBox.TabIndex = 0;
            this.priceCheckBox.Text = "Nettó összeg:";
            this.priceCheckBox.ThreeState = true;
            this.priceCheckBox.UseVisualStyleBackColor = true;
            // 
            // fromPriceBox
            // 
            this.fromPriceBox.DecimalPlaces = 2;
            this.fromPriceBox.Location = new System.Drawing.Point(129, 23);
            this.fromPriceBox.Name = "fromPriceBox";
            this.fromPriceBox.Size = new System.Drawing.Size(100, 20);
            this.fromPriceBox.TabIndex = 1;
            this.fromPriceBox.ThousandsSeparator = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(235, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 79;
            this.label2.Text = "-tól";
            // 
            // toPriceBox
            // 
            this.toPriceBox.DecimalPlaces = 2;
            this.toPriceBox.Location = new System.Drawing.Point(262, 23);
            this.toPriceBox.Name = "toPriceBox";
            this.toPriceBox.Size = new System.Drawing.Size(100, 20);
            this.toPriceBox.TabIndex = 2;
            this.toPriceBox.ThousandsSeparator = true;
            // 
            // fromTotalpriceBox
            // 
            this.fromTotalpriceBox.DecimalPlaces = 2;
            this.fromTotalpriceBox.Location = new System.Drawing.Point(129, 49);
            this.fromTotalpriceBox.Name = "fromTotalpriceBox";
            this.fromTotalpriceBox.Size = new System.Drawing.Size(100, 20);
            this.fromTotalpriceBox.TabIndex = 4;
            this.fromTotalpriceBox.ThousandsSeparator = true;
            // 
            // toTotalpriceBox
            // 
            this.toTotalpriceBox.DecimalPlaces = 2;
            this.toTotalpriceBox.Location = new System.Drawing.Point(262, 49);
            this.toTotalpriceBox.Name = "toTotalpriceBox";
            this.toTotalpriceBox.Size = new System.Drawing.Size(100, 20);
            this.toTotalpriceBox.TabIndex = 5;
            this.toTotalpriceBox.ThousandsSeparator = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(235, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 13);
            this.label1.TabIndex = 78;
            this.label1.Text = "-tól";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(367, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(18, 13);
            this.label4.TabIndex = 83;
            this.label4.Text = "-ig";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(368, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(18, 13);
            this.label3.TabIndex = 82;
            this.label3.Text = "-ig";
            // 
            // totalpriceCheckBox
            // 
            this.totalpriceCheckBox.AutoSize = true;
            this.totalpriceCheckBox.Location = new System.Drawing.Point(13, 50);
            this.totalpriceCheckBox.Name = "totalpriceCheckBox";
            this.totalpriceCheckBox.Size = new System.Drawing.Size(93, 17);
            this.totalpriceCheckBox.TabIndex = 3;
            this.totalpriceCheckBox.Text = "Bruttó összeg:";
            this.totalpriceCheckBox.ThreeState = true;
            this.totalpriceCheckBox.UseVisualStyleBackColor = true;
            // 
            // customGroupBox2
            // 
            this.customGroupBox2.Caption = "Dátumok";
            this.customGroupBox2.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox2.Controls.Add(this.proformaDateCheckBox);
            this.customGroupBox2.Controls.Add(this.fromProFormaDatePicker);
            this.customGroupBox2.Controls.Add(this.label7);
            this.customGroupBox2.Controls.Add(this.label13);
            this.customGroupBox2.Controls.Add(this.payDateCheckBox);
            this.customGroupBox2.Controls.Add(this.fromPayDatePicker);
            this.customGroupBox2.Controls.Add(this.label8);
            this.customGroupBox2.Controls.Add(this.label14);
            this.customGroupBox2.Controls.Add(this.untilPayDatePicker);
            this.customGroupBox2.Controls.Add(this.untilProFormaDatePicker);
            this.customGroupBox2.Location = new System.Drawing.Point(372, 71);
            this.customGroupBox2.Name = "customGroupBox2";
            this.customGroupBox2.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.customGroupBox2.Size = new System.Drawing.Size(416, 81);
            this.customGroupBox2.TabIndex = 1;
            // 
            // proformaDateCheckBox
            // 
            this.proformaDateCheckBox.AutoSize = true;
            this.proformaDateCheckBox.Location = new System.Drawing.Point(13, 25);
            this.proformaDateCheckBox.Name = "proformaDateCheckBox";
            this.proformaDateCheckBox.Size = new System.Drawing.Size(96, 17);
            this.proformaDateCheckBox.TabIndex = 0;
            this.proformaDateCheckBox.Text = "Árajánlat kelte:";
            this.proformaDateCheckBox.ThreeState = true;
            this.proformaDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // fromProFormaDatePicker
            // 
            this.fromProFormaDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromProFormaDatePicker.Location = new System.Drawing.Point(152, 23);
            this.fromProFormaDatePicker.Name = "fromProFormaDatePicker";
            this.fromProFormaDatePicker.Size = new System.Drawing.Size(100, 20);
            this.fromProFormaDatePicker.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(391, 53);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 13);
            this.label7.TabIndex = 70;
            this.label7.Text = "-ig";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(391, 26);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(18, 13);
            this.label13.TabIndex = 69;
            this.label13.Text = "-ig";
            // 
            // payDateCheckBox
            // 
            this.payDateCheckBox.AutoSize = true;
            this.payDateCheckBox.Location = new System.Drawing.Point(13, 52);
            this.payDateCheckBox.Name = "payDateCheckBox";
            this.payDateCheckBox.Size = new System.Drawing.Size(105, 17);
            this.payDateCheckBox.TabIndex = 6;
            this.payDateCheckBox.Text = "Fizetési határidő:";
            this.payDateCheckBox.ThreeState = true;
            this.payDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // fromPayDatePicker
            // 
            this.fromPayDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromPayDatePicker.Location = new System.Drawing.Point(152, 49);
            this.fromPayDatePicker.Name = "fromPayDatePicker";
            this.fromPayDatePicker.Size = new System.Drawing.Size(100, 20);
            this.fromPayDatePicker.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(258, 53);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 13);
            this.label8.TabIndex = 68;
            this.label8.Text = "-tól";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(258, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(21, 13);
            this.label14.TabIndex = 67;
            this.label14.Text = "-tól";
            // 
            // untilPayDatePicker
            // 
            this.untilPayDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.untilPayDatePicker.Location = new System.Drawing.Point(285, 49);
            this.untilPayDatePicker.Name = "untilPayDatePicker";
            this.untilPayDatePicker.Size = new System.Drawing.Size(100, 20);
            this.untilPayDatePicker.TabIndex = 8;
            // 
            // untilProFormaDatePicker
            // 
            this.untilProFormaDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.untilProFormaDatePicker.Location = new System.Drawing.Point(285, 23);
            this.untilProFormaDatePicker.Name = "untilProFormaDatePicker";
            this.untilProFormaDatePicker.Size = new System.Drawing.Size(100, 20);
            this.untilProFormaDatePicker.TabIndex = 2;
            // 
            // customGroupBox1
            // 
            this.customGroupBox1.Caption = "Partner adatok";
            this.customGroupBox1.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox1.Controls.Add(this.eutaxnumSearchBox);
            this.customGroupBox1.Controls.Add(this.eutaxnumCheckBox);
            this.customGroupBox1.Controls.Add(this.bankCheckBox);
            this.customGroupBox1.Controls.Add(this.banCheckBox);
            this.customGroupBox1.Controls.Add(this.ban2Box);
            this.customGroupBox1.Controls.Add(this.ban1Box);
            this.customGroupBox1.Controls.Add(this.taxnumCheckBox);
            this.customGroupBox1.Controls.Add(this.bankBox);
            this.customGroupBox1.Controls.Add(this.ban3Box);
            this.customGroupBox1.Controls.Add(this.taxnumBox);
            this.customGroupBox1.Controls.Add(this.addressCheckBox);
            this.customGroupBox1.Controls.Add(this.cityCheckBox);
            this.customGroupBox1.Controls.Add(this.areaCheckBox);
            this.customGroupBox1.Controls.Add(this.countryCheckBox);
            this.customGroupBox1.Controls.Add(this.areaBox);
            this.customGroupBox1.Controls.Add(this.cityBox);
            this.customGroupBox1.Controls.Add(this.addressBox);
            this.customGroupBox1.Controls.Add(this.countryBox);
            this.customGroupBox1.Controls.Add(this.codeCheckBox);
            this.customGroupBox1.Controls.Add(this.nameBox);
            this.customGroupBox1.Controls.Add(this.codeBox);
            this.customGroupBox1.Controls.Add(this.nameCheckBox);
            this.customGroupBox1.Location = new System.Drawing.Point(7, 71);
            this.customGroupBox1.Name = "customGroupBox1";
            this.customGroupBox1.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.customGroupBox1.Size = new System.Drawing.Size(359, 340);
            this.customGroupBox1.TabIndex = 0;
            // 
            // eutaxnumSearchBox
            // 
            this.eutaxnumSearchBox.Location = new System.Drawing.Point(141, 264);
            this.eutaxnumSearchBox.MaxLength = 20;
            this.eutaxnumSearchBox.Name = "eutaxnumSearchBox";
            this.eutaxnumSearchBox.Size = new System.Drawing.Size(204, 20);
            this.eutaxnumSearchBox.TabIndex = 23;
            // 
            // eutaxnumCheckBox
            // 
            this.eutaxnumCheckBox.AutoSize = true;
            this.eutaxnumCheckBox.Location = new System.Drawing.Point(13, 266);
            this.eutaxnumCheckBox.Name = "eutaxnumCheckBox";
            this.eutaxnumCheckBox.Size = new System.Drawing.Size(122, 17);
            this.eutaxnumCheckBox.TabIndex = 22;
            this.eutaxnumCheckBox.Text = "Közösségi adószám:";
            this.eutaxnumCheckBox.ThreeState = true;
            this.eutaxnumCheckBox.UseVisualStyleBackColor = true;
            // 
            // bankCheckBox
            // 
            this.bankCheckBox.AutoSize = true;
            this.bankCheckBox.Location = new System.Drawing.Point(13, 238);
            this.bankCheckBox.Name = "bankCheckBox";
            this.bankCheckBox.Size = new System.Drawing.Size(84, 17);
            this.bankCheckBox.TabIndex = 20;
            this.bankCheckBox.Text = "Pénzintézet:";
            this.bankCheckBox.ThreeState = true;
            this.bankCheckBox.UseVisualStyleBackColor = true;
            // 
            // banCheckBox
            // 
            this.banCheckBox.AutoSize = true;
            this.banCheckBox.Location = new System.Drawing.Point(13, 210);
            this.banCheckBox.Name = "banCheckBox";
            this.banCheckBox.Size = new System.Drawing.Size(104, 17);
            this.banCheckBox.TabIndex = 16;
            this.banCheckBox.Text = "Banszámlaszám:";
            this.banCheckBox.ThreeState = true;
            this.banCheckBox.UseVisualStyleBackColor = true;
            // 
            // ban2Box
            // 
            this.ban2Box.Location = new System.Drawing.Point(193, 207);
            this.ban2Box.MaxLength = 8;
            this.ban2Box.Name = "ban2Box";
            this.ban2Box.Size = new System.Drawing.Size(64, 20);
            this.ban2Box.TabIndex = 18;
            // 
            // ban1Box
            // 
            this.ban1Box.Location = new System.Drawing.Point(123, 207);
            this.ban1Box.MaxLength = 8;
            this.ban1Box.Name = "ban1Box";
            this.ban1Box.Size = new System.Drawing.Size(64, 20);
            this.ban1Box.TabIndex = 17;
            // 
            // taxnumCheckBox
            // 
            this.taxnumCheckBox.AutoSize = true;
            this.taxnumCheckBox.Location = new System.Drawing.Point(13, 183);
            this.taxnumCheckBox.Name = "taxnumCheckBox";
            this.taxnumCheckBox.Size = new System.Drawing.Size(72, 17);
            this.taxnumCheckBox.TabIndex = 12;
            this.taxnumCheckBox.Text = "Adószám:";
            this.taxnumCheckBox.ThreeState = true;
            this.taxnumCheckBox.UseVisualStyleBackColor = true;
            // 
            // bankBox
            // 
            this.bankBox.Location = new System.Drawing.Point(123, 238);
            this.bankBox.MaxLength = 128;
            this.bankBox.Name = "bankBox";
            this.bankBox.Size = new System.Drawing.Size(222, 20);
            this.bankBox.TabIndex = 21;
            // 
            // ban3Box
            // 
            this.ban3Box.Location = new System.Drawing.Point(263, 207);
            this.ban3Box.MaxLength = 8;
            this.ban3Box.Name = "ban3Box";
            this.ban3Box.Size = new System.Drawing.Size(64, 20);
            this.ban3Box.TabIndex = 19;
            // 
            // taxnumBox
            // 
            this.taxnumBox.Location = new System.Drawing.Point(123, 181);
            this.taxnumBox.MaxLength = 20;
            this.taxnumBox.Name = "taxnumBox";
            this.taxnumBox.Size = new System.Drawing.Size(134, 20);
            this.taxnumBox.TabIndex = 13;
            // 
            // addressCheckBox
            // 
            this.addressCheckBox.AutoSize = true;
            this.addressCheckBox.Location = new System.Drawing.Point(13, 157);
            this.addressCheckBox.Name = "addressCheckBox";
            this.addressCheckBox.Size = new System.Drawing.Size(77, 17);
            this.addressCheckBox.TabIndex = 10;
            this.addressCheckBox.Text = "Utca, hsz.:";
            this.addressCheckBox.ThreeState = true;
            this.addressCheckBox.UseVisualStyleBackColor = true;
            // 
            // cityCheckBox
            // 
            this.cityCheckBox.AutoSize = true;
            this.cityCheckBox.Location = new System.Drawing.Point(13, 131);
            this.cityCheckBox.Name = "cityCheckBox";
            this.cityCheckBox.Size = new System.Drawing.Size(67, 17);
            this.cityCheckBox.TabIndex = 8;
            this.cityCheckBox.Text = "Helység:";
            this.cityCheckBox.ThreeState = true;
            this.cityCheckBox.UseVisualStyleBackColor = true;
            // 
            // areaCheckBox
            // 
            this.areaCheckBox.AutoSize = true;
            this.areaCheckBox.Location = new System.Drawing.Point(13, 106);
            this.areaCheckBox.Name = "areaCheckBox";
            this.areaCheckBox.Size = new System.Drawing.Size(89, 17);
            this.areaCheckBox.TabIndex = 6;
            this.areaCheckBox.Text = "Irányítószám:";
            this.areaCheckBox.ThreeState = true;
            this.areaCheckBox.UseVisualStyleBackColor = true;
            // 
            // countryCheckBox
            // 
            this.countryCheckBox.AutoSize = true;
            this.countryCheckBox.Location = new System.Drawing.Point(13, 79);
            this.countryCheckBox.Name = "countryCheckBox";
            this.countryCheckBox.Size = new System.Drawing.Size(62, 17);
            this.countryCheckBox.TabIndex = 4;
            this.countryCheckBox.Text = "Ország:";
            this.countryCheckBox.ThreeState = true;
            this.countryCheckBox.UseVisualStyleBackColor = true;
            // 
            // areaBox
            // 
            this.areaBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.areaBox.Location = new System.Drawing.Point(123, 103);
            this.areaBox.MaxLength = 10;
            this.areaBox.Name = "areaBox";
            this.areaBox.Size = new System.Drawing.Size(82, 20);
            this.areaBox.TabIndex = 7;
            // 
            // cityBox
            // 
            this.cityBox.Location = new System.Drawing.Point(123, 129);
            this.cityBox.MaxLength = 100;
            this.cityBox.Name = "cityBox";
            this.cityBox.Size = new System.Drawing.Size(222, 20);
            this.cityBox.TabIndex = 9;
            // 
            // addressBox
            // 
            this.addressBox.Location = new System.Drawing.Point(123, 155);
            this.addressBox.MaxLength = 100;
            this.addressBox.Name = "addressBox";
            this.addressBox.Size = new System.Drawing.Size(222, 20);
            this.addressBox.TabIndex = 11;
            // 
            // countryBox
            // 
            this.countryBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countryBox.FormattingEnabled = true;
            this.countryBox.Location = new System.Drawing.Point(123, 76);
            this.countryBox.Name = "countryBox";
            this.countryBox.Size = new System.Drawing.Size(222, 21);
            this.countryBox.TabIndex = 5;
            // 
            // codeCheckBox
            // 
            this.codeCheckBox.AutoSize = true;
            this.codeCheckBox.Location = new System.Drawing.Point(13, 25);
            this.codeCheckBox.Name = "codeCheckBox";
            this.codeCheckBox.Size = new System.Drawing.Size(72, 17);
            this.codeCheckBox.TabIndex = 0;
            this.codeCheckBox.Text = "Vevőkód:";
            this.codeCheckBox.ThreeState = true;
            this.codeCheckBox.UseVisualStyleBackColor = true;
            // 
            // nameBox
            // 
            this.nameBox.Location = new System.Drawing.Point(123, 50);
            this.nameBox.MaxLength = 500;
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new System.Drawing.Size(222, 20);
            this.nameBox.TabIndex = 3;
            // 
            // codeBox
            // 
            this.codeBox.Location = new System.Drawing.Point(123, 26);
            this.codeBox.MaxLength = 5;
            this.codeBox.Name = "codeBox";
            this.codeBox.Size = new System.Drawing.Size(48, 20);
            this.codeBox.TabIndex = 1;
            // 
            // nameCheckBox
            // 
            this.nameCheckBox.AutoSize = true;
            this.nameCheckBox.Location = new System.Drawing.Point(13, 52);
            this.nameCheckBox.Name = "nameCheckBox";
            this.nameCheckBox.Size = new System.Drawing.Size(49, 17);
            this.nameCheckBox.TabIndex = 2;
            this.nameCheckBox.Text = "Név:";
            this.nameCheckBox.ThreeState = true;
            this.nameCheckBox.UseVisualStyleBackColor = true;
            // 
            // ProFormaFilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(795, 477);
            this.Controls.Add(this.customGroupBox3);
            this.Controls.Add(this.customGroupBox2);
            this.Controls.Add(this.customGroupBox1);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.customGroupBox4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProFormaFilterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Díjbekérők szűrése";
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.footerPanel.ResumeLayout(false);
            this.customGroupBox4.ResumeLayout(false);
            this.customGroupBox4.PerformLayout();
            this.customGroupBox3.ResumeLayout(false);
            this.customGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fromPriceBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toPriceBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromTotalpriceBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toTotalpriceBox)).EndInit();
            this.customGroupBox2.ResumeLayout(false);
            this.customGroupBox2.PerformLayout();
            this.customGroupBox1.ResumeLayout(false);
            this.customGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

/*
 * Builds a row-filter expression for delivery notes from a dialog of three-state check boxes
 * paired with input fields, and hands it back to the caller through FilterString. Each check box
 * decides one condition: unchecked leaves it out, Checked adds the positive test, and
 * Indeterminate adds its negation. filterBtn_Click assembles the expression from every active
 * condition, sets DialogResult to OK and closes the form. closeBtn_Click closes with Cancel and
 * leaves the expression as it was. reset restores every control to its starting state and empties
 * the expression, so the same form can be used again from a clean slate.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Szamlazo.DeliveryNoteControls
{
    public partial class DeliveryNoteFilterForm : ExtendedForm
    {
        /// <summary>
        /// Null until filterBtn_Click or reset first runs. After a filter it holds the conditions
        /// joined with AND, with no trailing AND.
        /// </summary>
        private string filterString;
        private DataSet currenciesDataSet; 

        public DeliveryNoteFilterForm(DataSet currenciesDataSet)
        {
            InitializeComponent();

            this.currenciesDataSet = currenciesDataSet;
            // The combo box shows the currency's name but its SelectedValue is the iso code, and
            // filterBtn_Click compares the currency column against that code.
            currencyBox.DataSource = currenciesDataSet.Tables["currencies"];
            currencyBox.DisplayMember = currenciesDataSet.Tables["currencies"].Columns["name"].ToString();
            currencyBox.ValueMember = currenciesDataSet.Tables["currencies"].Columns["iso"].ToString();

            // With no known countries the box becomes editable so a country can still be typed.
            // Otherwise it keeps the designer's DropDownList style and only the listed names can
            // be picked.
            if (Constants.countries.Count == 0) { countryBox.DropDownStyle = ComboBoxStyle.DropDown; }
            else { countryBox.Items.AddRange(Constants.countries.ToArray()); }
            countryBox.Text = "Magyarország";

            // Widening both ends to the full decimal range lets any amount, including a negative
            // one, be entered as a bound.
            fromPriceBox.Minimum = toPriceBox.Minimum = fromTotalpriceBox.Minimum = toTotalpriceBox.Minimum = Decimal.MinValue;

            fromPriceBox.Maximum = toPriceBox.Maximum = fromTotalpriceBox.Maximum = toTotalpriceBox.Maximum = Decimal.MaxValue;
        }

        /// <summary>
        /// Opens the dialog already filtering on one partner. The id is zero-padded to the code
        /// box's five characters, so 42 becomes "00042", and Int32.TryParse in filterBtn_Click
        /// turns it back into 42.
        /// </summary>
        public DeliveryNoteFilterForm(DataSet currenciesDataSet, int partnerid) : this(currenciesDataSet)
        {
            codeCheckBox.CheckState = CheckState.Checked;
            codeBox.Text = partnerid.ToString().PadLeft(5, '0');
        }

        public String FilterString
        {
            get { return filterString; }
        }

        /// <summary>
        /// CheckBox.Checked is true for both Checked and Indeterminate, so each outer test admits
        /// either state and the inner CheckState test picks the positive or the negated form. Text
        /// conditions double every single quote so the value stays one quoted literal.
        /// </summary>
        private void filterBtn_Click(object sender, EventArgs e)
        {
            filterString = "";

            // When the text field is empty, the condition is skipped even if the box is ticked.
            if (invoicenumCheckBox.Checked && invoicenumBox.TextLength > 0)
            {
                if (invoicenumCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "invoicenum LIKE '%" + invoicenumBox.Text.Replace("'", "''") + "%' AND ";
                }
                else
                {
                    this.filterString += "invoicenum NOT LIKE '%" + invoicenumBox.Text.Replace("'", "''") + "%' AND ";
                }
            }

            if (ordernumCheckBox.Checked && ordernumBox.TextLength > 0)
            {
                if (ordernumCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "ordernum LIKE '%" + ordernumBox.Text.Replace("'", "''") + "%' AND ";
                }
                else
                {
                    this.filterString += "ordernum NOT LIKE '%" + ordernumBox.Text.Replace("'", "''") + "%' AND ";
                }
            }

            if (deliverynumCheckBox.Checked && deliverynumBox.TextLength > 0)
            {
                if (deliverynumCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "deliverynum LIKE '%" + deliverynumBox.Text.Replace("'", "''") + "%' AND ";
                }
                else
                {
                    this.filterString += "deliverynum NOT LIKE '%" + deliverynumBox.Text.Replace("'", "''") + "%' AND ";
                }
            }

            if (codeCheckBox.Checked && codeBox.TextLength > 0)
            {
                int partnerid = 0;

                // A code that does not parse as a number still filters when Checked, using an id
                // of -1. In the Indeterminate state it adds nothing.
                if (Int32.TryParse(codeBox.Text, out partnerid))
                {
                    if (codeCheckBox.CheckState == CheckState.Checked)
                    {
                        this.filterString += "partnerid = " + partnerid + " AND ";
                    }
                    else
                    {
                        this.filterString += "partnerid <> " + partnerid + " AND ";
                    }
                }
                else if (codeCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "partnerid = -1 AND ";
                }
            }

            if (nameCheckBox.Checked && nameBox.TextLength > 0)
            {
                if (nameCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "partnername LIKE '%" + nameBox.Text.Replace("'", "''") + "%' AND ";
                }
                else
                {
                    this.filterString += "partnername NOT LIKE '%" + nameBox.Text.Replace("'", "''") + "%' AND ";
                }
            }

            // Not gated on text length, so the comparison is always against whatever the combo box
            // currently shows.
            if (countryCheckBox.Checked)
            {
                if (countryCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "partnercountry = '" + countryBox.Text.Replace("'", "''") + "' AND ";
                }
                else
                {
                    this.filterString += "partnercountry <> '" + countryBox.Text.Replace("'", "''") + "' AND ";
                }
            }

            if (areaCheckBox.Checked)
            {
                // An empty code is accepted and compares against an empty string. A non-empty code
                // that fails IsValid.Areacode is dropped silently, with no condition and no
                // message.
                if ((areaBox.TextLength > 0 && IsValid.Areacode(areaBox.Text)) || areaBox.TextLength == 0)
                {
                    if (areaCheckBox.CheckState == CheckState.Checked)
                    {
                        this.filterString += "partnerarea = '" + areaBox.Text.Replace("'", "''") + "' AND ";
                    }
                    else
                    {
                        this.filterString += "partnerarea <> '" + areaBox.Text.Replace("'", "''") + "' AND ";
                    }
                }
            }

            if (cityCheckBox.Checked && cityBox.TextLength > 0)
            {
                if (cityCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "partnercity LIKE '%" + cityBox.Text.Replace("'", "''") + "%' AND ";
                }
                else
                {
                    this.filterString += "partnercity NOT LIKE '%" + cityBox.Text.Replace("'", "''") + "%' AND ";

                }
            }

            if (addressCheckBox.Checked && addressBox.TextLength > 0)
            {
                if (addressCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "partneraddress LIKE '%" + addressBox.Text.Replace("'", "''") + "%' AND ";
                }
                else
                {
                    this.filterString += "partneraddress NOT LIKE '%" + addressBox.Text.Replace("'", "''") + "%' AND ";
                }
            }

            if (taxnumCheckBox.Checked && taxnumBox.TextLength > 0)
            {
                if (taxnumCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "partnertaxnum = '" + taxnumBox.Text.Replace("'", "''") + "' AND ";
                }
                else
                {
                    this.filterString += "partnertaxnum <> '" + taxnumBox.Text.Replace("'", "''") + "' AND ";
                }
            }

            // An empty bank name is still a filter: Checked asks for an empty bank field and
            // Indeterminate for a non-empty one.
            if (bankCheckBox.Checked)
            {
                if (bankBox.TextLength > 0)
                {
                    if (bankCheckBox.CheckState == CheckState.Checked)
                    {
                        this.filterString += "partnerbank LIKE '%" + bankBox.Text.Replace("'", "''") + "%' AND ";
                    }
                    else
                    {
                        this.filterString += "partnerbank NOT LIKE '%" + bankBox.Text.Replace("'", "''") + "%' AND ";
                    }
                }
                else if (bankCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "partnerbank = '' AND ";
                }
                else
                {
                    this.filterString += "partnerbank <> '' AND ";

                }
            }

            if (banCheckBox.Checked)
            {
                // The three parts are joined with hyphens and an empty third part becomes eight
                // zeros. For example, parts "11111111", "22222222" and an empty third give
                // "11111111-22222222-00000000". If all three parts are empty, the test is whether
                // the stored value is empty.
                if (ban1Box.TextLength > 0 || ban2Box.TextLength > 0 || ban3Box.TextLength > 0)
                {
                    if (banCheckBox.CheckState == CheckState.Checked)
                    {
                        this.filterString += "partnerban = '" + ban1Box.Text.Replace("'", "''") + "-" + ban2Box.Text.Replace("'", "''") + "-"
                            + (ban3Box.TextLength > 0 ? ban3Box.Text.Replace("'", "''") : "00000000") + "' AND ";
                    }
                    else
                    {
                        this.filterString += "partnerban <> '" + ban1Box.Text.Replace("'", "''") + "-" + ban2Box.Text.Replace("'", "''") + "-"
                            + (ban3Box.TextLength > 0 ? ban3Box.Text.Replace("'", "''") : "00000000") + "' AND ";
                    }
                }
                else if (ban1Box.TextLength == 0 && ban2Box.TextLength == 0 && ban3Box.TextLength == 0)
                {
                    if (banCheckBox.CheckState == CheckState.Checked)
                    {
                        this.filterString += "partnerban = '' AND ";
                    }
                    else
                    {
                        this.filterString += "partnerban <> '' AND ";
                    }
                }
            }

            // Like the country, this is not gated on text length, so an empty box tests for an
            // empty value.
            if (eutaxnumCheckBox.Checked)
            {
                if (eutaxnumCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "partnereutaxnum = '" + eutaxnumBox.Text.Replace("'", "''") + "' AND ";
                }
                else
                {
                    this.filterString += "partnereutaxnum <> '" + eutaxnumBox.Text.Replace("'", "''") + "' AND ";
                }
            }

            // The upper bound is the day after the until date and is compared with <, so rows from
            // any time on the until date itself still match. The Indeterminate form is the exact
            // complement, wrapped in parentheses so its OR stays inside the surrounding ANDs.
            if (deliveryDateCheckBox.Checked)
            {
                if (deliveryDateCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "deliverydate >= '" + fromDeliveryDatePicker.Value.ToString("yyyy-MM-dd") +
                        "' AND deliverydate < '" + untilDeliveryDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "' AND ";
                }
                else
                {
                    this.filterString += "(deliverydate < '" + fromDeliveryDatePicker.Value.ToString("yyyy-MM-dd") +
                        "' OR deliverydate >= '" + untilDeliveryDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "') AND ";
                }
            }

            if (transportDateCheckBox.Checked)
            {
                if (transportDateCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "transportdate >= '" + fromTransportDatePicker.Value.ToString("yyyy-MM-dd") +
                        "' AND transportdate < '" + untilTransportDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "' AND ";
                }
                else
                {
                    this.filterString += "(transportdate < '" + fromTransportDatePicker.Value.ToString("yyyy-MM-dd") +
                        "' OR transportdate >= '" + untilTransportDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "') AND ";
                }
            }

            if (priceCheckBox.Checked)
            {
                if (priceCheckBox.CheckState == CheckState.Checked)
                {
                    // decimal.ToString follows the current culture, so a comma decimal separator
                    // such as in "1234,50" is turned into "1234.50" before it goes into the
                    // expression. Both bounds are inclusive, and the negated form excludes exactly
                    // that closed range.
                    this.filterString += "(price >= " + fromPriceBox.Value.ToString().Replace(',', '.') +
                        " AND price <= " + toPriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                }
                else
                {
                    this.filterString += "(price < " + fromPriceBox.Value.ToString().Replace(',', '.') +
                        " OR price > " + toPriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                }
            }

            if (totalpriceCheckBox.Checked)
            {
                if (totalpriceCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "(totalprice >= " + fromTotalpriceBox.Value.ToString().Replace(',', '.') +
                        " AND totalprice <= " + toTotalpriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                }
                else
                {
                    this.filterString += "(totalprice < " + fromTotalpriceBox.Value.ToString().Replace(',', '.') +
                        " OR totalprice > " + toTotalpriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                }
            }

            if (lockedCheckBox.Checked)
            {
                if (lockedCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "locked = 1 AND ";
                }
                else
                {
                    this.filterString += "locked = 0 AND ";
                }
            }

            // Ticked means the stornoed column equals 1. Indeterminate means that column is null.
            if (stornoCheckBox.Checked)
            {
                if (stornoCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "stornoed = 1 AND ";
                }
                else
                {
                    this.filterString += "stornoed IS NULL AND ";
                }
            }

            // Ticked matches rows with a storno value whose stornoed is still null. Indeterminate
            // matches the complement: storno is null or stornoed equals 1.
            if (stornoedCheckBox.Checked)
            {
                if (stornoedCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "storno IS NOT NULL AND stornoed IS NULL AND ";
                }
                else
                {
                    this.filterString += "(storno IS NULL OR stornoed = 1) AND ";
                }
            }

            if (printedCheckBox.Checked)
            {
                if (printedCheckBox.CheckState == CheckState.Checked)
                {
                    this.filterString += "printcount > 0 AND ";
                }
                else
                {
                    this.filterString += "printcount = 0 AND ";
                }
            }

            if (currencyCheckBox.Checked)
            {
                if (currencyCheckBox.CheckState == CheckState.Checked)
                {
                    // The iso code from SelectedValue is inserted without quote doubling.
                    filterString += "currency = '" + currencyBox.SelectedValue.ToString() + "' AND ";
                }
                else
                {
                    filterString += "currency <> '" + currencyBox.SelectedValue.ToString() + "' AND ";
                }
            }

            if (foreignCheckBox.Checked)
            {
                // This is the last condition and is appended without a trailing AND, so the trim
                // below leaves it untouched.
                if (foreignCheckBox.CheckState == CheckState.Checked) { filterString += "currencyType = 1";}
                else { filterString += "currencyType = 0";}
            }

            // Strips the final " AND " left by the last appended condition. Every condition ends
            // in a quote, a digit, a closing parenthesis or a keyword such as NULL, so the trim
            // stops there. With no active condition the result is an empty string.
            this.filterString = this.filterString.TrimEnd(' ', 'A', 'N', 'D');

            // The OK result tells the caller that FilterString holds a freshly built expression.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Unticking a three-state box here sets it to Unchecked, so the box adds no condition
        /// until it is ticked again.
        /// </summary>
        public void reset()
        {
            filterString = "";

            codeCheckBox.Checked = false;
            codeBox.Text = "";

            nameCheckBox.Checked = false;
            nameBox.Text = "";

            countryCheckBox.Checked = false;
            // Puts back the same default country the constructor sets.
            countryBox.Text = "Magyarország";

            areaCheckBox.Checked = false;
            areaBox.Text = "";

            cityCheckBox.Checked = false;
            cityBox.Text = "";

            addressCheckBox.Checked = false;
            addressBox.Text = "";

            taxnumCheckBox.Checked = false;
            taxnumBox.Text = "";

            bankCheckBox.Checked = false;
            bankBox.Text = "";

            banCheckBox.Checked = false;
            ban1Box.Text = "";
            ban2Box.Text = "";
            ban3Box.Text = "";

            eutaxnumCheckBox.Checked = false;
            eutaxnumBox.Text = "";

            deliveryDateCheckBox.Checked = false;
            transportDateCheckBox.Checked = false;
            // Both ends of each date range start on the current day, so ticking one immediately
            // gives a single-day range.
            fromDeliveryDatePicker.Value = DateTime.Now;
            untilDeliveryDatePicker.Value = DateTime.Now;
            fromTransportDatePicker.Value = DateTime.Now;
            untilTransportDatePicker.Value = DateTime.Now;

            priceCheckBox.Checked = false;
            fromPriceBox.Value = 0;
            toPriceBox.Value = 0;

            totalpriceCheckBox.Checked = false;
            fromTotalpriceBox.Value = 0;
            toTotalpriceBox.Value = 0;

            deliverynumCheckBox.Checked = false;
            deliverynumBox.Text = "";

            ordernumCheckBox.Checked = false;
            ordernumBox.Text = "";

            currencyCheckBox.Checked = false;
            // Selects the first currency row, so currencyBox.SelectedValue has a value when the
            // currency filter is used.
            currencyBox.SelectedIndex = 0;

            foreignCheckBox.Checked = false;

            invoicenumCheckBox.Checked = false;
            invoicenumBox.Text = "";

            printedCheckBox.Checked = false;

            stornoCheckBox.Checked = false;

            stornoedCheckBox.Checked = false;

            lockedCheckBox.Checked = false;
        }

        /// <summary>
        /// Resets the controls but leaves the dialog open. FilterString stays empty until the
        /// filter button builds a new expression.
        /// </summary>
        private void clearFilterBtn_Click(object sender, EventArgs e)
        {
            reset();

            filterString = "";
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            // Cancel leaves filterString as it was, so a caller should read FilterString only
            // after an OK result.
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}

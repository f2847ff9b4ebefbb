/*
 * Collects invoice search criteria in a modal dialog and turns them into one SQL-style filter
 * expression, which is read back through FilterString. Each criterion pairs a three-state check
 * box with input controls: unchecked skips the criterion, Checked adds its positive condition and
 * Indeterminate adds its negation. The constructors fill the combo boxes from the passed currency
 * table and from shared constants, and the partner overload also preselects a partner code.
 * Clicking the filter button rebuilds the string from scratch, joins the clauses with AND and
 * closes with DialogResult.OK. The close button returns Cancel, and reset or the clear button
 * restore the defaults without closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace Szamlazo.InvoiceControls
{
	/// <summary>
	/// The caller shows the dialog, checks for DialogResult.OK and then reads FilterString. One
	/// instance can be shown again because each filter click starts a new string.
	/// </summary>
	public class InvoiceFilterForm : ExtendedForm
	{
        /// <summary>
        /// Expression built by the last filter click. It is null until the filter button or reset
        /// runs, empty when no criterion applies, and otherwise holds clauses joined by AND.
        /// </summary>
        private string filterString;
        /// <summary>
        /// Currency source kept from the constructor. Its "currencies" table backs currencyBox,
        /// whose value member is the iso column that goes into the currency clause.
        /// </summary>
        private DataSet currenciesDataSet;

        #region Controls
        /// <summary>
        /// Every check box below is ThreeState. CheckBox.Checked is true for both Checked and
        /// Indeterminate, so the filter handler tests Checked to see whether a criterion is active
        /// and then CheckState to choose the positive or the negated clause.
        /// </summary>
        private System.Windows.Forms.CheckBox foreignCheckBox;
        private System.Windows.Forms.CheckBox currencyCheckBox;
        private System.Windows.Forms.ComboBox currencyBox;
        private System.Windows.Forms.TextBox codeBox;
        private System.Windows.Forms.CheckBox printedCheckBox;
        private System.Windows.Forms.CheckBox invoicenumCheckBox;
        private System.Windows.Forms.CheckBox stornoCheckBox;
        private System.Windows.Forms.NumericUpDown fromTotalpriceBox;
        private System.Windows.Forms.CheckBox lockedCheckBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox payMethodCheckBox;
        private System.Windows.Forms.NumericUpDown fromPriceBox;
        private System.Windows.Forms.CheckBox codeCheckBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox payMethodBox;
        private System.Windows.Forms.DateTimePicker untilPayDatePicker;
        private System.Windows.Forms.TextBox invoicenumBox;
        private System.Windows.Forms.CheckBox nameCheckBox;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox payDateCheckBox;
        private System.Windows.Forms.TextBox nameBox;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.DateTimePicker untilInvoiceDatePicker;
        private System.Windows.Forms.DateTimePicker fromPayDatePicker;
        private System.Windows.Forms.DateTimePicker fromCompleteDatePicker;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox completeDateCheckBox;
        private System.Windows.Forms.DateTimePicker untilCompleteDatePicker;
        private System.Windows.Forms.CheckBox invoiceDateCheckBox;
        private System.Windows.Forms.CheckBox priceCheckBox;
        private System.Windows.Forms.CheckBox totalpriceCheckBox;
        private System.Windows.Forms.DateTimePicker fromInvoiceDatePicker;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label formTitle;
        private System.Windows.Forms.PictureBox formLogo;
        private System.Windows.Forms.Panel footerPanel;
        private Szamlazo.SmallControlButton filterBtn;
        private Szamlazo.SmallControlButton clearFilterBtn;
        private Szamlazo.SmallControlButton closeBtn;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown toPriceBox;
        private System.Windows.Forms.NumericUpDown toTotalpriceBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private CustomGroupBox customGroupBox1;
        private System.Windows.Forms.CheckBox addressCheckBox;
        private System.Windows.Forms.CheckBox cityCheckBox;
        private System.Windows.Forms.CheckBox areaCheckBox;
        private System.Windows.Forms.CheckBox countryCheckBox;
        private System.Windows.Forms.TextBox areaBox;
        private System.Windows.Forms.TextBox cityBox;
        private System.Windows.Forms.TextBox addressBox;
        private System.Windows.Forms.ComboBox countryBox;
        private System.Windows.Forms.CheckBox bankCheckBox;
        private System.Windows.Forms.CheckBox banCheckBox;
        private System.Windows.Forms.TextBox ban2Box;
        private System.Windows.Forms.TextBox ban1Box;
        private System.Windows.Forms.CheckBox taxnumCheckBox;
        private System.Windows.Forms.TextBox bankBox;
        private System.Windows.Forms.TextBox ban3Box;
        private System.Windows.Forms.TextBox taxnumBox;
        private CustomGroupBox customGroupBox2;
        private CustomGroupBox customGroupBox3;
        private CustomGroupBox customGroupBox4;
        private System.Windows.Forms.CheckBox stornoedCheckBox;
        private System.Windows.Forms.TextBox eutaxnumBox;
        private System.Windows.Forms.CheckBox eutaxnumCheckBox;
        private System.Windows.Forms.CheckBox orderNumCheckBox;
        private System.Windows.Forms.TextBox ordernumSearchBox;
        private System.Windows.Forms.CheckBox paidCheckBox;
        private System.Windows.Forms.ComboBox paidBox;
        private System.Windows.Forms.CheckBox advanceCheckBox;
        private CustomGroupBox customGroupBox5;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown fromTaxvalueBox;
        private System.Windows.Forms.NumericUpDown toTaxvalueBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox taxvalueCheckBox;
        /// <summary>
        /// Designer container for non-control components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Requires a DataSet with a "currencies" table that has "name" and "iso" columns. If the
        /// table is missing, the indexer returns null and the binding lines throw.
        /// </summary>
        public InvoiceFilterForm(DataSet currenciesDataSet) {
            InitializeComponent();
            this.currenciesDataSet = currenciesDataSet;

            // Payment method names are appended after the single item the designer adds. Combo
            // index n therefore stands for stored code n - 1 in the filter, and index 0 is the
            // no-method entry that maps to IS NULL.
            payMethodBox.Items.AddRange(Constants.paymethodTypes);
            payMethodBox.SelectedIndex = 0;

            currencyBox.DataSource = currenciesDataSet.Tables["currencies"];
            currencyBox.DisplayMember = currenciesDataSet.Tables["currencies"].Columns["name"].ToString();
            currencyBox.ValueMember = currenciesDataSet.Tables["currencies"].Columns["iso"].ToString();

            // With no known countries, the designer's DropDownList style is relaxed to an editable
            // drop-down, so the default country name below can be held as free text.
            if (Constants.countries.Count == 0) {
                countryBox.DropDownStyle = ComboBoxStyle.DropDown;
            } else {
                countryBox.Items.AddRange(Constants.countries.ToArray());
            }
            countryBox.Text = "Magyarország";

            // Widens every amount box to the full decimal range so that negative and large amounts
            // can be entered. NumericUpDown clamps its Value to Minimum and Maximum.
            fromPriceBox.Minimum = fromTaxvalueBox.Minimum = fromTotalpriceBox.Minimum = 
                toPriceBox.Minimum = toTaxvalueBox.Minimum = toTotalpriceBox.Minimum = decimal.MinValue;
            fromPriceBox.Maximum = fromTaxvalueBox.Maximum = fromTotalpriceBox.Maximum =
                toPriceBox.Maximum = toTaxvalueBox.Maximum = toTotalpriceBox.Maximum = decimal.MaxValue;

            // Starts the paid selector on its first item, which the filter turns into paid = 0
            // when the criterion is Checked.
            paidBox.SelectedItem = paidBox.Items[0];
        }

        /// <summary>
        /// Preselects a positive partner code criterion. The id is padded to five digits to fit
        /// codeBox: 42 becomes 00042, and Int32.TryParse reads that back as 42 when the filter is
        /// built.
        /// </summary>
        public InvoiceFilterForm(DataSet currenciesDataSet, int partnerid): this(currenciesDataSet) {
            this.codeCheckBox.CheckState = CheckState.Checked;
            this.codeBox.Text = partnerid.ToString().PadLeft(5, '0');
		}

        /// <summary>
        /// Meant to be read after the dialog closes with OK; it holds the expression from the most
        /// recent filter click or reset.
        /// </summary>
        public string FilterString
        {
            get {
                return this.filterString;
            }
        }

        #region Control Mouse Events
        /// <summary>
        /// Builds the filter in a fixed order, appending each active clause followed by " AND ",
        /// then trims off the trailing joiner. Text values are placed between single quotes with
        /// every ' doubled so the literal stays closed, e.g. O'Neil becomes 'O''Neil'.
        /// </summary>
        private void filterBtn_Click(object sender, EventArgs e) {
            this.filterString = "";

            //számla száma
            if (invoicenumCheckBox.Checked && invoicenumBox.TextLength > 0) {
                if (invoicenumCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "invoicenum LIKE '%" + invoicenumBox.Text.Replace("'", "''") + "%' AND ";
                } else {
                    this.filterString += "invoicenum NOT LIKE '%" + invoicenumBox.Text.Replace("'", "''") + "%' AND ";
                }
            }

            //rendelésszám
            if (orderNumCheckBox.Checked && ordernumSearchBox.TextLength > 0) {
                if (orderNumCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "ordernum LIKE '%" + ordernumSearchBox.Text.Replace("'", "''") + "%' AND ";
                } else {
                    this.filterString += "ordernum NOT LIKE '%" + ordernumSearchBox.Text.Replace("'", "''") + "%' AND ";
                }
            }

            //partnerid
            int partnerid;
            // A non-numeric code with a positive check still adds a clause, partnerid = -1,
            // instead of dropping the criterion. With Indeterminate, an unparsable code adds
            // nothing.
            if (codeCheckBox.Checked && codeBox.TextLength > 0) {
                if (Int32.TryParse(codeBox.Text, out partnerid)) {
                    if (codeCheckBox.CheckState == CheckState.Checked) {
                        this.filterString += "partnerid = " + partnerid + " AND ";
                    } else {
                        this.filterString += "partnerid <> " + partnerid + " AND ";
                    }
                } else {
                    if (codeCheckBox.CheckState == CheckState.Checked) {
                        this.filterString += "partnerid = -1 AND ";
                    }
                }
            }

            //partnername
            if (nameCheckBox.Checked && nameBox.TextLength > 0) {
                if (nameCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "partnername LIKE '%" + nameBox.Text.Replace("'", "''") + "%' AND ";
                } else {
                    this.filterString += "partnername NOT LIKE '%" + nameBox.Text.Replace("'", "''") + "%' AND ";
                }
            }

            //partnercountry
            if (countryCheckBox.Checked) {
                if (countryCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "partnercountry = '" + countryBox.Text.Replace("'", "''") + "' AND ";
                } else {
                    this.filterString += "partnercountry <> '" + countryBox.Text.Replace("'", "''") + "' AND ";
                }
            }

            //partnerarea
            if (areaCheckBox.Checked) {
                // A blank postcode compares against an empty value. Non-blank text must pass
                // IsValid.Areacode, otherwise the postcode criterion is left out of the filter.
                if (areaBox.TextLength > 0 && IsValid.Areacode(areaBox.Text) || areaBox.TextLength == 0) {
                    if (areaCheckBox.CheckState == CheckState.Checked) {
                        this.filterString += "partnerarea = '" + areaBox.Text.Replace("'", "''") + "' AND ";
                    } else {
                        this.filterString += "partnerarea <> '" + areaBox.Text.Replace("'", "''") + "' AND ";
                    }
                }
            }

            //partnercity
            if (cityCheckBox.Checked && cityBox.TextLength > 0) {
                if (cityCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "partnercity LIKE '%" + cityBox.Text.Replace("'", "''") + "%' AND ";
                } else {
                    this.filterString += "partnercity NOT LIKE '%" + cityBox.Text.Replace("'", "''") + "%' AND ";
                }
            }

            //partneraddress
            if (addressCheckBox.Checked && addressBox.TextLength > 0) {
                if (addressCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "partneraddress LIKE '%" + addressBox.Text.Replace("'", "''") + "%' AND ";
                } else {
                    this.filterString += "partneraddress NOT LIKE '%" + addressBox.Text.Replace("'", "''") + "%' AND ";
                }
            }

            //partnertaxnum
            if (taxnumCheckBox.Checked && taxnumBox.TextLength > 0) {
                // Tax numbers are compared for exact equality, not as substrings.
                if (taxnumCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "partnertaxnum = '" + taxnumBox.Text.Replace("'", "''") + "' AND ";
                } else {
                    this.filterString += "partnertaxnum <> '" + taxnumBox.Text.Replace("'", "''") + "' AND ";
                }
            }

            //partnerbank
            if (bankCheckBox.Checked) {
                // A blank bank name turns the criterion into an emptiness test: Checked keeps
                // partners whose bank field is empty, and Indeterminate keeps those with any other
                // value.
                if (bankBox.TextLength > 0) {
                    if (bankCheckBox.CheckState == CheckState.Checked) {
                        this.filterString += "partnerbank LIKE '%" + bankBox.Text.Replace("'", "''") + "%' AND ";
                    } else {
                        this.filterString += "partnerbank NOT LIKE '%" + bankBox.Text.Replace("'", "''") + "%' AND ";
                    }
                } else {
                    if (bankCheckBox.CheckState == CheckState.Checked) {
                        this.filterString += "partnerbank = '' AND ";
                    } else {
                        this.filterString += "partnerbank <> '' AND ";
                    }
                }
            }

            //partnerban
            if (banCheckBox.Checked) {
                // The three account segments are joined with hyphens, and a blank third segment
                // becomes eight zeros. For example, segments 11111111, 22222222 and blank give
                // '11111111-22222222-00000000'. Only when all three segments are blank does the
                // criterion become an empty-value test.
                if (ban1Box.TextLength > 0 || ban2Box.TextLength > 0 || ban3Box.TextLength > 0) {
                    if (banCheckBox.CheckState == CheckState.Checked) {
                        this.filterString += "partnerban = '" + ban1Box.Text.Replace("'", "''") + "-" + ban2Box.Text.Replace("'", "''") + "-" + (ban3Box.TextLength > 0 ? ban3Box.Text.Replace("'", "''") : "00000000") + "' AND ";
                    } else {
                        this.filterString += "partnerban <> '" + ban1Box.Text.Replace("'", "''") + "-" + ban2Box.Text.Replace("'", "''") + "-" + (ban3Box.TextLength > 0 ? ban3Box.Text.Replace("'", "''") : "00000000") + "' AND ";
                    }
                } else if (ban1Box.TextLength == 0 && ban2Box.TextLength == 0 && ban3Box.TextLength == 0) {
                    if (banCheckBox.CheckState == CheckState.Checked) {
                        this.filterString += "partnerban = '' AND ";
                    } else {
                        this.filterString += "partnerban <> '' AND ";
                    }
                }
            }

            //partnereutaxnum
            if (eutaxnumCheckBox.Checked) {
                if (eutaxnumCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "partnereutaxnum = '" + eutaxnumBox.Text.Replace("'", "''") + "' AND ";
                } else {
                    this.filterString += "partnereutaxnum <> '" + eutaxnumBox.Text.Replace("'", "''") + "' AND ";
                }
            }

            //paydate
            if (payDateCheckBox.Checked) {
                // Date ranges include both picked days. The lower bound uses >= on the from day
                // and the upper bound uses < on the day after the until day, so times later in the
                // until day still match. Dates are written as yyyy-MM-dd. Indeterminate gives the
                // outside of the range, in parentheses so its OR is evaluated before the
                // surrounding ANDs.
                if (payDateCheckBox.CheckState == CheckState.Checked) {
                    filterString += "paydate >= '" + fromPayDatePicker.Value.ToString("yyyy-MM-dd") + "' AND paydate < '" + untilPayDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "' AND ";
                } else {
                    filterString += "(paydate < '" + fromPayDatePicker.Value.ToString("yyyy-MM-dd") + "' OR paydate >= '" + untilPayDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "') AND ";
                }
            }

            //invoicedate
            if (invoiceDateCheckBox.Checked) {
                // Same inclusive-day scheme as the payment date, applied to the invoice date
                // pickers.
                if (invoiceDateCheckBox.CheckState == CheckState.Checked) {
                    filterString += "invoicedate >= '" + fromInvoiceDatePicker.Value.ToString("yyyy-MM-dd") + "' AND invoicedate < '" + untilInvoiceDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "' AND ";
                } else {
                    filterString += "(invoicedate < '" + fromInvoiceDatePicker.Value.ToString("yyyy-MM-dd") + "' OR invoicedate >= '" + untilInvoiceDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "') AND ";
                }
            }

            //completedate
            if (completeDateCheckBox.Checked) {
                // Same inclusive-day scheme, applied to the completion date pickers.
                if (completeDateCheckBox.CheckState == CheckState.Checked) {
                    filterString += "completedate >= '" + fromCompleteDatePicker.Value.ToString("yyyy-MM-dd") + "' AND completedate < '" + untilCompleteDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "' AND ";
                } else {
                    filterString += "(completedate < '" + fromCompleteDatePicker.Value.ToString("yyyy-MM-dd") + "' OR completedate >= '" + untilCompleteDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "') AND ";
                }
            }

            //price
            if (priceCheckBox.Checked) {
                // decimal.ToString follows the current culture, so a comma decimal separator is
                // replaced with a dot, e.g. 1234,50 becomes 1234.50. It writes no group
                // separators, so ThousandsSeparator on the box affects only the display. Both
                // bounds are inclusive; if from is greater than to, the Checked clause can match
                // no row.
                if (priceCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "(price >= " + fromPriceBox.Value.ToString().Replace(',', '.') + " AND price <= " + toPriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                } else {
                    this.filterString += "(price < " + fromPriceBox.Value.ToString().Replace(',', '.') + " OR price > " + toPriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                }
            }

            //taxvalue
            if (taxvalueCheckBox.Checked) {
                // Same range scheme and decimal-point conversion, applied to the tax amount.
                if (taxvalueCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "(taxvalue >= " + fromTaxvalueBox.Value.ToString().Replace(',', '.') + " AND taxvalue <= " + toTaxvalueBox.Value.ToString().Replace(',', '.') + ") AND ";
                } else {
                    this.filterString += "(taxvalue < " + fromTaxvalueBox.Value.ToString().Replace(',', '.') + " OR taxvalue > " + toTaxvalueBox.Value.ToString().Replace(',', '.') + ") AND ";
                }
            }

            //totalprice
            if (totalpriceCheckBox.Checked) {
                // Same range scheme and decimal-point conversion, applied to the gross total.
                if (totalpriceCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "(totalprice >= " + fromTotalpriceBox.Value.ToString().Replace(',', '.') + " AND totalprice <= " + toTotalpriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                } else {
                    this.filterString += "(totalprice < " + fromTotalpriceBox.Value.ToString().Replace(',', '.') + " OR totalprice > " + toTotalpriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                }
            }

            //paymethod
            if (payMethodCheckBox.Checked) {
                // Index 0 means no payment method and becomes an IS NULL test. Any other index i
                // compares against code i - 1; for example, the third item gives paymethod = 1.
                if (payMethodCheckBox.CheckState == CheckState.Checked) {
                    if (payMethodBox.SelectedIndex == 0) {
                        this.filterString += "paymethod IS NULL AND ";
                    } else {
                        this.filterString += "paymethod = " + (payMethodBox.SelectedIndex - 1).ToString() + " AND ";
                    }
                } else {
                    if (payMethodBox.SelectedIndex == 0) {
                        this.filterString += "paymethod IS NOT NULL AND ";
                    } else {
                        this.filterString += "paymethod <> " + (payMethodBox.SelectedIndex - 1).ToString() + " AND ";
                    }
                }
            }

            //paid
            if (paidCheckBox.Checked) {
                // Index 0 selects paid = 0 and any other index selects paid = 1, and Indeterminate
                // swaps the two. After reset the index is -1, which takes the paid = 1 branch when
                // the box is Checked.
                if (paidCheckBox.CheckState == CheckState.Checked) {
                    if (paidBox.SelectedIndex == 0) {
                        this.filterString += "paid = 0 AND ";
                    } else {
                        this.filterString += "paid = 1 AND ";
                    }
                } else {
                    if (paidBox.SelectedIndex == 0) {
                        this.filterString += "paid = 1 AND ";
                    } else {
                        this.filterString += "paid = 0 AND ";
                    }
                }
            }

            //locked
            if (lockedCheckBox.Checked) {
                if (lockedCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "locked = 1 AND ";
                } else {
                    this.filterString += "locked = 0 AND ";
                }
            }

            //storno
            if (stornoCheckBox.Checked) {
                // Checked keeps rows whose stornoed flag is 1; Indeterminate keeps rows where that
                // column is NULL.
                if (stornoCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "stornoed = 1 AND ";
                } else {
                    this.filterString += "stornoed IS NULL AND ";
                }
            }

            //stornoed
            if (stornoedCheckBox.Checked) {
                // Combines both storno columns into one test. The Indeterminate form is wrapped in
                // parentheses so its OR stays inside this criterion.
                if (stornoedCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "storno IS NOT NULL AND stornoed IS NULL AND ";
                } else {
                    this.filterString += "(storno IS NULL OR stornoed = 1) AND ";
                }
            }

            //printcount
            if (printedCheckBox.Checked) {
                // Checked keeps invoices printed at least once; Indeterminate keeps those with a
                // print count of zero.
                if (printedCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "printcount > 0 AND ";
                } else {
                    this.filterString += "printcount = 0 AND ";
                }
            }

            //currency
            if (currencyCheckBox.Checked) {
                // SelectedValue is the iso value of the chosen currency row, because the
                // constructor set ValueMember to that column.
                if (currencyCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "currency = '" + currencyBox.SelectedValue.ToString() + "' AND ";
                } else {
                    this.filterString += "currency <> '" + currencyBox.SelectedValue.ToString() + "' AND ";
                }
            }

            //currencyType
            if (foreignCheckBox.Checked) {
                // This flag, like locked and advance, maps Checked to 1 and Indeterminate to 0.
                if (foreignCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "currencyType = 1 AND ";
                } else {
                    this.filterString += "currencyType = 0 AND ";
                }
            }

            //advance
            if (advanceCheckBox.Checked) {
                if (advanceCheckBox.CheckState == CheckState.Checked) {
                    this.filterString += "advance = 1 AND ";
                } else {
                    this.filterString += "advance = 0 AND ";
                }
            }

            // TrimEnd strips any trailing run of spaces and the letters A, N and D, which removes
            // the final " AND ". Every clause must therefore end in a character outside that set,
            // as each clause above does. With no active criterion the string stays empty.
            this.filterString = this.filterString.TrimEnd(new char[] { ' ', 'A', 'N', 'D' });
            // Setting DialogResult before Close lets a ShowDialog caller see OK and then read
            // FilterString.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Restores every criterion to unchecked and its inputs to their defaults: blank text, the
        /// default country, today in each date picker, zero amounts and the first item in the
        /// payment and currency lists. paidBox is cleared to no selection. The dialog stays open,
        /// and filterString is left empty, so FilterString returns an empty string until the next
        /// filter click.
        /// </summary>
        public void reset() {
            this.filterString = "";
            
            codeCheckBox.Checked = false;
            codeBox.Text = "";
            
            nameCheckBox.Checked = false;
            nameBox.Text = "";
            
            countryCheckBox.Checked = false;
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

            invoiceDateCheckBox.Checked = false;
            fromInvoiceDatePicker.Value = DateTime.Now;
            untilInvoiceDatePicker.Value = DateTime.Now;

            completeDateCheckBox.Checked = false;
            fromCompleteDatePicker.Value = DateTime.Now;
            untilCompleteDatePicker.Value = DateTime.Now;
            
            payDateCheckBox.Checked = false;
            fromPayDatePicker.Value = DateTime.Now;
            untilPayDatePicker.Value = DateTime.Now;
            
            priceCheckBox.Checked = false;
            fromPriceBox.Value = 0;
            toPriceBox.Value = 0;

            taxvalueCheckBox.Checked = false;
            fromTaxvalueBox.Value = 0;
            toTaxvalueBox.Value = 0;

            totalpriceCheckBox.Checked = false;
            fromTotalpriceBox.Value = 0;
            toTotalpriceBox.Value = 0;

            payMethodCheckBox.Checked = false;
            payMethodBox.SelectedIndex = 0;

            currencyCheckBox.Checked = false;
            currencyBox.SelectedIndex = 0;
            
            foreignCheckBox.Checked = false; ;
            invoicenumCheckBox.Checked = false;
            invoicenumBox.Text = "";

            orderNumCheckBox.Checked = false;
            ordernumSearchBox.Text = "";

            printedCheckBox.Checked = false;
            stornoCheckBox.Checked = false;
            stornoedCheckBox.Checked = false;
            lockedCheckBox.Checked = false;

            advanceCheckBox.Checked = false;

            paidCheckBox.Checked = false;
            // Index -1 clears the selection. The filter code treats it like any non-zero index.
            paidBox.SelectedIndex = -1;
        }

        /// <summary>
        /// Resets the inputs but keeps the dialog open, so the user can choose new criteria or
        /// confirm an empty filter.
        /// </summary>
        private void clearFilterBtn_Click(object sender, EventArgs e) {
            this.reset();
            this.filterString = "";
        }

        /// <summary>
        /// Closes with Cancel; filterString keeps whatever it held before.
        /// </summary>
        private void closeBtn_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// The designer-owned components are released only on explicit disposal. base.Dispose
			// then disposes the form and its child controls.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceFilterForm));
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.toTotalpriceBox = new System.Windows.Forms.NumericUpDown();
            this.toPriceBox = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.invoicenumCheckBox = new System.Windows.Forms.CheckBox();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.clearFilterBtn = new Szamlazo.SmallControlButton();
            this.closeBtn = new Szamlazo.SmallControlButton();
            this.filterBtn = new Szamlazo.SmallControlButton();
            this.foreignCheckBox = new System.Windows.Forms.CheckBox();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.formTitle = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.fromInvoiceDatePicker = new System.Windows.Forms.DateTimePicker();
            this.currencyCheckBox = new System.Windows.Forms.CheckBox();
            this.invoicenumBox = new System.Windows.Forms.TextBox();
            this.totalpriceCheckBox = new System.Windows.Forms.CheckBox();
            this.untilPayDatePicker = new System.Windows.Forms.DateTimePicker();
            this.currencyBox = new System.Windows.Forms.ComboBox();
            this.nameCheckBox = new System.Windows.Forms.CheckBox();
            this.payMethodBox = new System.Windows.Forms.ComboBox();
            this.codeBox = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.priceCheckBox = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.printedCheckBox = new System.Windows.Forms.CheckBox();
            this.payDateCheckBox = new System.Windows.Forms.CheckBox();
            this.invoiceDateCheckBox = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.untilCompleteDatePicker = new System.Windows.Forms.DateTimePicker();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.stornoCheckBox = new System.Windows.Forms.CheckBox();
            this.codeCheckBox = new System.Windows.Forms.CheckBox();
            this.completeDateCheckBox = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.fromTotalpriceBox = new System.Windows.Forms.NumericUpDown();
            this.fromPriceBox = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.untilInvoiceDatePicker = new System.Windows.Forms.DateTimePicker();
            this.lockedCheckBox = new System.Windows.Forms.CheckBox();
            this.payMethodCheckBox = new System.Windows.Forms.CheckBox();
            this.fromCompleteDatePicker = new System.Windows.Forms.DateTimePicker();
            this.fromPayDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.customGroupBox1 = new Szamlazo.CustomGroupBox();
            this.eutaxnumBox = new System.Windows.Forms.TextBox();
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
            this.customGroupBox2 = new Szamlazo.CustomGroupBox();
            this.customGroupBox3 = new Szamlazo.CustomGroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.fromTaxvalueBox = new System.Windows.Forms.NumericUpDown();
            this.toTaxvalueBox = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.taxvalueCheckBox = new System.Windows.Forms.CheckBox();
            this.customGroupBox4 = new Szamlazo.CustomGroupBox();
            this.advanceCheckBox = new System.Windows.Forms.CheckBox();
            this.orderNumCheckBox = new System.Windows.Forms.CheckBox();
            this.ordernumSearchBox = new System.Windows.Forms.TextBox();
            this.paidBox = new System.Windows.Forms.ComboBox();
            this.paidCheckBox = new System.Windows.Forms.CheckBox();
            this.stornoedCheckBox = new System.Windows.Forms.CheckBox();
            this.customGroupBox5 = new Szamlazo.CustomGroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.toTotalpriceBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toPriceBox)).BeginInit();
            this.footerPanel.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromTotalpriceBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromPriceBox)).BeginInit();
            this.customGroupBox1.SuspendLayout();
            this.customGroupBox2.SuspendLayout();
            this.customGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fromTaxvalueBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toTaxvalueBox)).BeginInit();
            this.customGroupBox4.SuspendLayout();
            this.customGroupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(367, 77);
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
            // toTotalpriceBox
            // 
            this.toTotalpriceBox.DecimalPlaces = 2;
            this.toTotalpriceBox.Location = new System.Drawing.Point(262, 75);
            this.toTotalpriceBox.Name = "toTotalpriceBox";
            this.toTotalpriceBox.Size = new System.Drawing.Size(100, 20);
            this.toTotalpriceBox.TabIndex = 5;
            this.toTotalpriceBox.ThousandsSeparator = true;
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
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(235, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 79;
            this.label2.Text = "-tól";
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
            // invoicenumCheckBox
            // 
            this.invoicenumCheckBox.AutoSize = true;
            this.invoicenumCheckBox.Location = new System.Drawing.Point(13, 79);
            this.invoicenumCheckBox.Name = "invoicenumCheckBox";
            this.invoicenumCheckBox.Size = new System.Drawing.Size(96, 17);
            this.invoicenumCheckBox.TabIndex = 4;
            this.invoicenumCheckBox.Text = "Számla száma:";
            this.invoicenumCheckBox.ThreeState = true;
            this.invoicenumCheckBox.UseVisualStyleBackColor = true;
            // 
            // footerPanel
            // 
            this.footerPanel.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.footerPanel.Controls.Add(this.clearFilterBtn);
            this.footerPanel.Controls.Add(this.closeBtn);
            this.footerPanel.Controls.Add(this.filterBtn);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.Location = new System.Drawing.Point(0, 583);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Size = new System.Drawing.Size(782, 60);
            this.footerPanel.TabIndex = 4;
            // 
            // clearFilterBtn
            // 
            this.clearFilterBtn.BackColor = System.Drawing.Color.Transparent;
            this.clearFilterBtn.ButtonImage = global::Szamlazo.Properties.Resources.busy;
            this.clearFilterBtn.ButtonText = "Alaphelyzet";
            this.clearFilterBtn.HotKey = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Back 
            | System.Windows.Forms.Keys.Space 
            | System.Windows.Forms.Keys.Shift)));
            this.clearFilterBtn.Location = new System.Drawing.Point(584, 6);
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
            this.closeBtn.HotKey = System.Windows.Forms.Keys.Escape;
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
            this.filterBtn.HotKey = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Back 
            | System.Windows.Forms.Keys.Control)));
            this.filterBtn.Location = new System.Drawing.Point(690, 6);
            this.filterBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.filterBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.filterBtn.Name = "filterBtn";
            this.filterBtn.Size = new System.Drawing.Size(80, 50);
            this.filterBtn.TabIndex = 0;
            this.filterBtn.UseHotKey = true;
            this.filterBtn.ButtonClick += new System.EventHandler(this.filterBtn_Click);
            // 
            // foreignCheckBox
            // 
            this.foreignCheckBox.AutoSize = true;
            this.foreignCheckBox.Location = new System.Drawing.Point(281, 25);
            this.foreignCheckBox.Name = "foreignCheckBox";
            this.foreignCheckBox.Size = new System.Drawing.Size(108, 17);
            this.foreignCheckBox.TabIndex = 11;
            this.foreignCheckBox.Text = "Áfamentes export";
            this.foreignCheckBox.ThreeState = true;
            this.foreignCheckBox.UseVisualStyleBackColor = true;
            // 
            // headerPanel
            // 
            this.headerPanel.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.headerPanel.Controls.Add(this.formTitle);
            this.headerPanel.Controls.Add(this.formLogo);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(782, 65);
            this.headerPanel.TabIndex = 76;
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = System.Drawing.Color.Transparent;
            this.formTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new System.Drawing.Point(54, 20);
            this.formTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new System.Drawing.Size(166, 24);
            this.formTitle.TabIndex = 15;
            this.formTitle.Text = "Számlák szűrése";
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
            // fromInvoiceDatePicker
            // 
            this.fromInvoiceDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromInvoiceDatePicker.Location = new System.Drawing.Point(129, 23);
            this.fromInvoiceDatePicker.Name = "fromInvoiceDatePicker";
            this.fromInvoiceDatePicker.Size = new System.Drawing.Size(100, 20);
            this.fromInvoiceDatePicker.TabIndex = 1;
            // 
            // currencyCheckBox
            // 
            this.currencyCheckBox.AutoSize = true;
            this.currencyCheckBox.Location = new System.Drawing.Point(13, 52);
            this.currencyCheckBox.Name = "currencyCheckBox";
            this.currencyCheckBox.Size = new System.Drawing.Size(73, 17);
            this.currencyCheckBox.TabIndex = 5;
            this.currencyCheckBox.Text = "Pénznem:";
            this.currencyCheckBox.ThreeState = true;
            this.currencyCheckBox.UseVisualStyleBackColor = true;
            // 
            // invoicenumBox
            // 
            this.invoicenumBox.Location = new System.Drawing.Point(143, 77);
            this.invoicenumBox.MaxLength = 14;
            this.invoicenumBox.Name = "invoicenumBox";
            this.invoicenumBox.Size = new System.Drawing.Size(127, 20);
            this.invoicenumBox.TabIndex = 5;
            // 
            // totalpriceCheckBox
            // 
            this.totalpriceCheckBox.AutoSize = true;
            this.totalpriceCheckBox.Location = new System.Drawing.Point(13, 76);
            this.totalpriceCheckBox.Name = "totalpriceCheckBox";
            this.totalpriceCheckBox.Size = new System.Drawing.Size(93, 17);
            this.totalpriceCheckBox.TabIndex = 3;
            this.totalpriceCheckBox.Text = "Bruttó összeg:";
            this.totalpriceCheckBox.ThreeState = true;
            this.totalpriceCheckBox.UseVisualStyleBackColor = true;
            // 
            // untilPayDatePicker
            // 
            this.untilPayDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.untilPayDatePicker.Location = new System.Drawing.Point(262, 75);
            this.untilPayDatePicker.Name = "untilPayDatePicker";
            this.untilPayDatePicker.Size = new System.Drawing.Size(100, 20);
            this.untilPayDatePicker.TabIndex = 8;
            // 
            // currencyBox
            // 
            this.currencyBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.currencyBox.FormattingEnabled = true;
            this.currencyBox.Items.AddRange(new object[] {
            "Magyar Forint",
            "Amerikai Dollár"});
            this.currencyBox.Location = new System.Drawing.Point(143, 50);
            this.currencyBox.Name = "currencyBox";
            this.currencyBox.Size = new System.Drawing.Size(127, 21);
            this.currencyBox.TabIndex = 6;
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
            // payMethodBox
            // 
            this.payMethodBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.payMethodBox.FormattingEnabled = true;
            this.payMethodBox.Items.AddRange(new object[] {
            "Nincs meghatározva"});
            this.payMethodBox.Location = new System.Drawing.Point(143, 23);
            this.payMethodBox.Name = "payMethodBox";
            this.payMethodBox.Size = new System.Drawing.Size(127, 21);
            this.payMethodBox.TabIndex = 1;
            // 
            // codeBox
            // 
            this.codeBox.Location = new System.Drawing.Point(123, 24);
            this.codeBox.MaxLength = 5;
            this.codeBox.Name = "codeBox";
            this.codeBox.Size = new System.Drawing.Size(48, 20);
            this.codeBox.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(235, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(21, 13);
            this.label14.TabIndex = 67;
            this.label14.Text = "-tól";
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
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(368, 26);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(18, 13);
            this.label13.TabIndex = 69;
            this.label13.Text = "-ig";
            // 
            // printedCheckBox
            // 
            this.printedCheckBox.AutoSize = true;
            this.printedCheckBox.Location = new System.Drawing.Point(281, 25);
            this.printedCheckBox.Name = "printedCheckBox";
            this.printedCheckBox.Size = new System.Drawing.Size(77, 17);
            this.printedCheckBox.TabIndex = 12;
            this.printedCheckBox.Text = "Nyomtatva";
            this.printedCheckBox.ThreeState = true;
            this.printedCheckBox.UseVisualStyleBackColor = true;
            // 
            // payDateCheckBox
            // 
            this.payDateCheckBox.AutoSize = true;
            this.payDateCheckBox.Location = new System.Drawing.Point(13, 77);
            this.payDateCheckBox.Name = "payDateCheckBox";
            this.payDateCheckBox.Size = new System.Drawing.Size(105, 17);
            this.payDateCheckBox.TabIndex = 6;
            this.payDateCheckBox.Text = "Fizetési határidő:";
            this.payDateCheckBox.ThreeState = true;
            this.payDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // invoiceDateCheckBox
            // 
            this.invoiceDateCheckBox.AutoSize = true;
            this.invoiceDateCheckBox.Location = new System.Drawing.Point(13, 25);
            this.invoiceDateCheckBox.Name = "invoiceDateCheckBox";
            this.invoiceDateCheckBox.Size = new System.Drawing.Size(89, 17);
            this.invoiceDateCheckBox.TabIndex = 0;
            this.invoiceDateCheckBox.Text = "Számla kelte:";
            this.invoiceDateCheckBox.ThreeState = true;
            this.invoiceDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(235, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 13);
            this.label8.TabIndex = 68;
            this.label8.Text = "-tól";
            // 
            // untilCompleteDatePicker
            // 
            this.untilCompleteDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.untilCompleteDatePicker.Location = new System.Drawing.Point(262, 49);
            this.untilCompleteDatePicker.Name = "untilCompleteDatePicker";
            this.untilCompleteDatePicker.Size = new System.Drawing.Size(100, 20);
            this.untilCompleteDatePicker.TabIndex = 5;
            // 
            // nameBox
            // 
            this.nameBox.Location = new System.Drawing.Point(123, 50);
            this.nameBox.MaxLength = 500;
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new System.Drawing.Size(222, 20);
            this.nameBox.TabIndex = 3;
            // 
            // stornoCheckBox
            // 
            this.stornoCheckBox.AutoSize = true;
            this.stornoCheckBox.Location = new System.Drawing.Point(13, 79);
            this.stornoCheckBox.Name = "stornoCheckBox";
            this.stornoCheckBox.Size = new System.Drawing.Size(62, 17);
            this.stornoCheckBox.TabIndex = 2;
            this.stornoCheckBox.Text = "Sztornó";
            this.stornoCheckBox.ThreeState = true;
            this.stornoCheckBox.UseVisualStyleBackColor = true;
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
            // completeDateCheckBox
            // 
            this.completeDateCheckBox.AutoSize = true;
            this.completeDateCheckBox.Location = new System.Drawing.Point(13, 51);
            this.completeDateCheckBox.Name = "completeDateCheckBox";
            this.completeDateCheckBox.Size = new System.Drawing.Size(113, 17);
            this.completeDateCheckBox.TabIndex = 3;
            this.completeDateCheckBox.Text = "Teljesítés dátuma:";
            this.completeDateCheckBox.ThreeState = true;
            this.completeDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(368, 53);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(18, 13);
            this.label15.TabIndex = 65;
            this.label15.Text = "-ig";
            // 
            // fromTotalpriceBox
            // 
            this.fromTotalpriceBox.DecimalPlaces = 2;
            this.fromTotalpriceBox.Location = new System.Drawing.Point(129, 75);
            this.fromTotalpriceBox.Name = "fromTotalpriceBox";
            this.fromTotalpriceBox.Size = new System.Drawing.Size(100, 20);
            this.fromTotalpriceBox.TabIndex = 4;
            this.fromTotalpriceBox.ThousandsSeparator = true;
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
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(235, 52);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(21, 13);
            this.label16.TabIndex = 64;
            this.label16.Text = "-tól";
            // 
            // untilInvoiceDatePicker
            // 
            this.untilInvoiceDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.untilInvoiceDatePicker.Location = new System.Drawing.Point(262, 23);
            this.untilInvoiceDatePicker.Name = "untilInvoiceDatePicker";
            this.untilInvoiceDatePicker.Size = new System.Drawing.Size(100, 20);
            this.untilInvoiceDatePicker.TabIndex = 2;
            // 
            // lockedCheckBox
            // 
            this.lockedCheckBox.AutoSize = true;
            this.lockedCheckBox.Location = new System.Drawing.Point(13, 52);
            this.lockedCheckBox.Name = "lockedCheckBox";
            this.lockedCheckBox.Size = new System.Drawing.Size(55, 17);
            this.lockedCheckBox.TabIndex = 3;
            this.lockedCheckBox.Text = "Lezárt";
            this.lockedCheckBox.ThreeState = true;
            this.lockedCheckBox.UseVisualStyleBackColor = true;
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
            // fromCompleteDatePicker
            // 
            this.fromCompleteDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromCompleteDatePicker.Location = new System.Drawing.Point(129, 50);
            this.fromCompleteDatePicker.Name = "fromCompleteDatePicker";
            this.fromCompleteDatePicker.Size = new System.Drawing.Size(100, 20);
            this.fromCompleteDatePicker.TabIndex = 4;
            // 
            // fromPayDatePicker
            // 
            this.fromPayDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromPayDatePicker.Location = new System.Drawing.Point(129, 76);
            this.fromPayDatePicker.Name = "fromPayDatePicker";
            this.fromPayDatePicker.Size = new System.Drawing.Size(100, 20);
            this.fromPayDatePicker.TabIndex = 7;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(368, 78);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 13);
            this.label7.TabIndex = 70;
            this.label7.Text = "-ig";
            // 
            // customGroupBox1
            // 
            this.customGroupBox1.Caption = "Partner adatok";
            this.customGroupBox1.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox1.Controls.Add(this.eutaxnumBox);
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
            this.customGroupBox1.Location = new System.Drawing.Point(6, 70);
            this.customGroupBox1.Name = "customGroupBox1";
            this.customGroupBox1.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.customGroupBox1.Size = new System.Drawing.Size(359, 504);
            this.customGroupBox1.TabIndex = 0;
            // 
            // eutaxnumBox
            // 
            this.eutaxnumBox.Location = new System.Drawing.Point(141, 264);
            this.eutaxnumBox.MaxLength = 20;
            this.eutaxnumBox.Name = "eutaxnumBox";
            this.eutaxnumBox.Size = new System.Drawing.Size(204, 20);
            this.eutaxnumBox.TabIndex = 23;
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
            // customGroupBox2
            // 
            this.customGroupBox2.Caption = "Dátumok";
            this.customGroupBox2.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox2.Controls.Add(this.invoiceDateCheckBox);
            this.customGroupBox2.Controls.Add(this.fromInvoiceDatePicker);
            this.customGroupBox2.Controls.Add(this.label7);
            this.customGroupBox2.Controls.Add(this.label13);
            this.customGroupBox2.Controls.Add(this.payDateCheckBox);
            this.customGroupBox2.Controls.Add(this.fromPayDatePicker);
            this.customGroupBox2.Controls.Add(this.label8);
            this.customGroupBox2.Controls.Add(this.label14);
            this.customGroupBox2.Controls.Add(this.fromCompleteDatePicker);
            this.customGroupBox2.Controls.Add(this.untilCompleteDatePicker);
            this.customGroupBox2.Controls.Add(this.untilPayDatePicker);
            this.customGroupBox2.Controls.Add(this.untilInvoiceDatePicker);
            this.customGroupBox2.Controls.Add(this.completeDateCheckBox);
            this.customGroupBox2.Controls.Add(this.label15);
            this.customGroupBox2.Controls.Add(this.label16);
            this.customGroupBox2.Location = new System.Drawing.Point(371, 70);
            this.customGroupBox2.Name = "customGroupBox2";
            this.customGroupBox2.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.customGroupBox2.Size = new System.Drawing.Size(403, 108);
            this.customGroupBox2.TabIndex = 1;
            // 
            // customGroupBox3
            // 
            this.customGroupBox3.Caption = "Összeg";
            this.customGroupBox3.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox3.Controls.Add(this.label5);
            this.customGroupBox3.Controls.Add(this.fromTaxvalueBox);
            this.customGroupBox3.Controls.Add(this.toTaxvalueBox);
            this.customGroupBox3.Controls.Add(this.label6);
            this.customGroupBox3.Controls.Add(this.taxvalueCheckBox);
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
            this.customGroupBox3.Location = new System.Drawing.Point(371, 184);
            this.customGroupBox3.Name = "customGroupBox3";
            this.customGroupBox3.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.customGroupBox3.Size = new System.Drawing.Size(403, 107);
            this.customGroupBox3.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(235, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(21, 13);
            this.label5.TabIndex = 87;
            this.label5.Text = "-tól";
            // 
            // fromTaxvalueBox
            // 
            this.fromTaxvalueBox.DecimalPlaces = 2;
            this.fromTaxvalueBox.Location = new System.Drawing.Point(129, 49);
            this.fromTaxvalueBox.Name = "fromTaxvalueBox";
            this.fromTaxvalueBox.Size = new System.Drawing.Size(100, 20);
            this.fromTaxvalueBox.TabIndex = 85;
            this.fromTaxvalueBox.ThousandsSeparator = true;
            // 
            // toTaxvalueBox
            // 
            this.toTaxvalueBox.DecimalPlaces = 2;
            this.toTaxvalueBox.Location = new System.Drawing.Point(262, 49);
            this.toTaxvalueBox.Name = "toTaxvalueBox";
            this.toTaxvalueBox.Size = new System.Drawing.Size(100, 20);
            this.toTaxvalueBox.TabIndex = 86;
            this.toTaxvalueBox.ThousandsSeparator = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(367, 51);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(18, 13);
            this.label6.TabIndex = 88;
            this.label6.Text = "-ig";
            // 
            // taxvalueCheckBox
            // 
            this.taxvalueCheckBox.AutoSize = true;
            this.taxvalueCheckBox.Location = new System.Drawing.Point(13, 50);
            this.taxvalueCheckBox.Name = "taxvalueCheckBox";
            this.taxvalueCheckBox.Size = new System.Drawing.Size(89, 17);
            this.taxvalueCheckBox.TabIndex = 84;
            this.taxvalueCheckBox.Text = "ÁFA tartalom:";
            this.taxvalueCheckBox.ThreeState = true;
            this.taxvalueCheckBox.UseVisualStyleBackColor = true;
            // 
            // customGroupBox4
            // 
            this.customGroupBox4.Caption = "Számla adatok";
            this.customGroupBox4.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox4.Controls.Add(this.advanceCheckBox);
            this.customGroupBox4.Controls.Add(this.orderNumCheckBox);
            this.customGroupBox4.Controls.Add(this.ordernumSearchBox);
            this.customGroupBox4.Controls.Add(this.payMethodCheckBox);
            this.customGroupBox4.Controls.Add(this.payMethodBox);
            this.customGroupBox4.Controls.Add(this.invoicenumBox);
            this.customGroupBox4.Controls.Add(this.currencyCheckBox);
            this.customGroupBox4.Controls.Add(this.foreignCheckBox);
            this.customGroupBox4.Controls.Add(this.currencyBox);
            this.customGroupBox4.Controls.Add(this.invoicenumCheckBox);
            this.customGroupBox4.Location = new System.Drawing.Point(371, 297);
            this.customGroupBox4.Name = "customGroupBox4";
            this.customGroupBox4.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.customGroupBox4.Size = new System.Drawing.Size(403, 136);
            this.customGroupBox4.TabIndex = 3;
            // 
            // advanceCheckBox
            // 
            this.advanceCheckBox.AutoSize = true;
            this.advanceCheckBox.Location = new System.Drawing.Point(281, 52);
            this.advanceCheckBox.Name = "advanceCheckBox";
            this.advanceCheckBox.Size = new System.Drawing.Size(109, 17);
            this.advanceCheckBox.TabIndex = 14;
            this.advanceCheckBox.Text = "Előleget tartalmaz";
            this.advanceCheckBox.ThreeState = true;
            this.advanceCheckBox.UseVisualStyleBackColor = true;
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
            this.ordernumSearchBox.Location = new System.Drawing.Point(143, 103);
            this.ordernumSearchBox.MaxLength = 50;
            this.ordernumSearchBox.Name = "ordernumSearchBox";
            this.ordernumSearchBox.Size = new System.Drawing.Size(127, 20);
            this.ordernumSearchBox.TabIndex = 7;
            // 
            // paidBox
            // 
            this.paidBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.paidBox.FormattingEnabled = true;
            this.paidBox.Items.AddRange(new object[] {
            "Folyamatban / Lejárt",
            "Fizetve"});
            this.paidBox.Location = new System.Drawing.Point(143, 23);
            this.paidBox.Name = "paidBox";
            this.paidBox.Size = new System.Drawing.Size(127, 21);
            this.paidBox.TabIndex = 13;
            // 
            // paidCheckBox
            // 
            this.paidCheckBox.AutoSize = true;
            this.paidCheckBox.Location = new System.Drawing.Point(13, 25);
            this.paidCheckBox.Name = "paidCheckBox";
            this.paidCheckBox.Size = new System.Drawing.Size(63, 17);
            this.paidCheckBox.TabIndex = 4;
            this.paidCheckBox.Text = "Fizetve:";
            this.paidCheckBox.ThreeState = true;
            this.paidCheckBox.UseVisualStyleBackColor = true;
            // 
            // stornoedCheckBox
            // 
            this.stornoedCheckBox.AutoSize = true;
            this.stornoedCheckBox.Location = new System.Drawing.Point(13, 105);
            this.stornoedCheckBox.Name = "stornoedCheckBox";
            this.stornoedCheckBox.Size = new System.Drawing.Size(79, 17);
            this.stornoedCheckBox.TabIndex = 10;
            this.stornoedCheckBox.Text = "Sztornózott";
            this.stornoedCheckBox.ThreeState = true;
            this.stornoedCheckBox.UseVisualStyleBackColor = true;
            // 
            // customGroupBox5
            // 
            this.customGroupBox5.Caption = "Státusz";
            this.customGroupBox5.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox5.Controls.Add(this.stornoCheckBox);
            this.customGroupBox5.Controls.Add(this.paidBox);
            this.customGroupBox5.Controls.Add(this.lockedCheckBox);
            this.customGroupBox5.Controls.Add(this.paidCheckBox);
            this.customGroupBox5.Controls.Add(this.stornoedCheckBox);
            this.customGroupBox5.Controls.Add(this.printedCheckBox);
            this.customGroupBox5.Location = new System.Drawing.Point(371, 439);
            this.customGroupBox5.Name = "customGroupBox5";
            this.customGroupBox5.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.customGroupBox5.Size = new System.Drawing.Size(403, 135);
            this.customGroupBox5.TabIndex = 14;
            // 
            // InvoiceFilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 643);
            this.Controls.Add(this.customGroupBox5);
            this.Controls.Add(this.customGroupBox4);
            this.Controls.Add(this.customGroupBox3);
            this.Controls.Add(this.customGroupBox2);
            this.Controls.Add(this.customGroupBox1);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.headerPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InvoiceFilterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Számlák szűrése";
            ((System.ComponentModel.ISupportInitialize)(this.toTotalpriceBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toPriceBox)).EndInit();
            this.footerPanel.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromTotalpriceBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromPriceBox)).EndInit();
            this.customGroupBox1.ResumeLayout(false);
            this.customGroupBox1.PerformLayout();
            this.customGroupBox2.ResumeLayout(false);
            this.customGroupBox2.PerformLayout();
            this.customGroupBox3.ResumeLayout(false);
            this.customGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fromTaxvalueBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toTaxvalueBox)).EndInit();
            this.customGroupBox4.ResumeLayout(false);
            this.customGroupBox4.PerformLayout();
            this.customGroupBox5.ResumeLayout(false);
            this.customGroupBox5.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
	}
}

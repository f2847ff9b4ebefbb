/*
 * Builds a SQL condition string from a filter dialog over invoice, partner, date, amount and
 * status columns; the caller reads it through FilterString after the dialog closes with OK. Each
 * criterion pairs a three-state check box with an input control: Unchecked skips it, Checked
 * appends a positive test and Indeterminate appends its negation, since CheckBox.Checked is true
 * in both of the last two states. filterBtn_Click rebuilds the string on every press, joins
 * clauses with ' AND ', trims the tail and closes with OK. closeBtn_Click closes with Cancel, and
 * reset restores every control and empties the string. The constructors fill the lookup combo
 * boxes before any of this runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace Szamlazo.StockControls {
    /// <summary>
    /// Dialog whose result is the FilterString text plus its DialogResult; it never queries or
    /// touches the filtered data itself.
    /// </summary>
    public class ReceiveFilterForm : ExtendedForm {
        /// <summary>
        /// Szűrés utáni lekérdezéshez hozzáírandó string
        /// </summary>
        private string filterString;
        /// <summary>
        /// Currency source; the constructor binds currencyBox to its 'currencies' table, showing
        /// the 'name' column and returning the 'iso' column as the value.
        /// </summary>
        private DataSet currenciesDataSet;
        /// <summary>
        /// Szűrés utáni lekérdezéshez hozzáírandó string
        /// </summary>
        public string FilterString {
            // Null until a filter press, a reset or a clear runs. After a filter press it holds
            // the clauses joined by ' AND ' with no WHERE keyword, or '' when no criterion is
            // active. Closing with Cancel keeps the earlier value, so callers should check
            // DialogResult before reading it.
            get { return filterString; }
        }
        /// <summary>
        /// Needs a 'currencies' table with 'name' and 'iso' columns; if the table or a column is
        /// absent, the binding lines fail before the form can be shown.
        /// </summary>
        public ReceiveFilterForm(DataSet currenciesDataSet) {
            InitializeComponent();
            this.currenciesDataSet = currenciesDataSet;
            // The designer already placed a 'Nincs meghatározva' item at index 0, so the
            // configured pay methods follow it and index i stands for pay method code i-1 in
            // filterBtn_Click.
            payMethodBox.Items.AddRange(Constants.paymethodTypes);
            payMethodBox.SelectedIndex = 0;
            currencyBox.DataSource = currenciesDataSet.Tables["currencies"];
            currencyBox.DisplayMember = currenciesDataSet.Tables["currencies"].Columns["name"].ToString();
            currencyBox.ValueMember = currenciesDataSet.Tables["currencies"].Columns["iso"].ToString();
            // With no known countries the box becomes editable so a country can still be typed;
            // otherwise it stays a fixed list of the known entries.
            if (Constants.countries.Count == 0) {
                countryBox.DropDownStyle = ComboBoxStyle.DropDown;
            } else {
                countryBox.Items.AddRange(Constants.countries.ToArray());
            }
            countryBox.Text = "Magyarország";
            // Widening the NumericUpDown ranges to the full decimal range lets any amount,
            // negatives included, be entered as a bound.
            fromPriceBox.Minimum = toPriceBox.Minimum = 
                fromTotalpriceBox.Minimum = toTotalpriceBox.Minimum = decimal.MinValue;
            fromPriceBox.Maximum = toPriceBox.Maximum =
                fromTotalpriceBox.Maximum = toTotalpriceBox.Maximum = decimal.MaxValue;
        }

        /// <summary>
        /// Opens the dialog with a partner code filter already active: partner 42 shows as '00042',
        /// which filterBtn_Click parses back to 42 and turns into 'partnerid = 42'.
        /// </summary>
        public ReceiveFilterForm(DataSet currenciesDataSet, int partnerid) : this (currenciesDataSet) {
            codeCheckBox.CheckState = CheckState.Checked;
            codeBox.Text = partnerid.ToString().PadLeft(5, '0');
        }

        /// <summary>
        /// Starts from an empty string each time, so a second press never keeps clauses from an
        /// earlier one. Every clause ends with ' AND ', which the last step strips.
        /// </summary>
        private void filterBtn_Click(object sender, EventArgs e) {
            filterString = "";
            // Bizonylat adatok
            if (invoicenumCheckBox.Checked && invoicenumBox.TextLength > 0) { // Szo szerint
                if (invoicenumCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    filterString += "invoicenum LIKE '%" + invoicenumBox.Text.Replace("'", "''") + "%' AND ";
                } else { // Nem tartalmazhatja
                    filterString += "invoicenum NOT LIKE '%" + invoicenumBox.Text.Replace("'", "''") + "%' AND ";
                }
            }
            // No length test is made here: with an empty box, Checked gives LIKE '%%' and
            // Indeterminate gives NOT LIKE '%%'.
            if (receivedocnumCheckBox.Checked) { // Szo szerint
                if (receivedocnumCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    filterString += "receivedocnum LIKE '%" + receivedocnumBox.Text.Replace("'", "''") + "%' AND ";
                } else { // Nem tartalmazhatja
                    filterString += "receivedocnum NOT LIKE '%" + receivedocnumBox.Text.Replace("'", "''") + "%' AND ";
                }
            }

            // Vevő adatok
            int parseNum;
            // Only text that parses as an int reaches the query, and it is written unquoted as a
            // number.
            if (codeCheckBox.Checked && codeBox.TextLength > 0) { // Szamokent
                if (int.TryParse(codeBox.Text, out parseNum)) { // Vevő azonosítója érvényes
                    if (codeCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                        filterString += "partnerid = " + parseNum + " AND ";
                    } else { // Nem tartalmazhatja
                        filterString += "partnerid <> " + parseNum + " AND ";
                    }
                } else { // Nem érvényes
                    // An unparsable code in the Checked state adds partnerid = -1 instead; in the
                    // Indeterminate state nothing is added.
                    if (codeCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                        filterString += "partnerid = -1 AND ";
                    }
                    // Minden kell, hogy más legyen :D
                }
            }
            if (nameCheckBox.Checked && nameBox.TextLength > 0) { // Szo szerint
                if (nameCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    filterString += "partnername LIKE '%" + nameBox.Text.Replace("'", "''") + "%' AND ";
                } else { // Nem tartalmazhatja
                    filterString += "partnername NOT LIKE '%" + nameBox.Text.Replace("'", "''") + "%' AND ";
                }
            }
            // Country is compared exactly, not with LIKE, and the clause is added even when the
            // box is empty, testing for ''.
            if (countryCheckBox.Checked) { // Szo szerint
                if (countryCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    filterString += "partnercountry = '" + countryBox.Text.Replace("'", "''") + "' AND ";
                } else { // Nem tartalmazhatja
                    filterString += "partnercountry <> '" + countryBox.Text.Replace("'", "''") + "' AND ";
                }
            }
            if (areaCheckBox.Checked ) {
                // Empty text is accepted and tests for ''; non-empty text must pass
                // IsValid.Areacode, otherwise the area criterion is dropped without notice.
                if (areaBox.TextLength > 0 && IsValid.Areacode(areaBox.Text) || areaBox.TextLength == 0) { // Szo szerint
                    if (areaCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                        filterString += "partnerarea = '" + areaBox.Text.Replace("'", "''") + "' AND ";
                    } else { // Nem tartalmazhatja
                        filterString += "partnerarea <> '" + areaBox.Text.Replace("'", "''") + "' AND ";
                    }
                }
            }
            if (cityCheckBox.Checked && cityBox.TextLength > 0) { // Szo szerint
                if (cityCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    filterString += "partnercity LIKE '%" + cityBox.Text.Replace("'", "''") + "%' AND ";
                } else { // Nem tartalmazhatja
                    filterString += "partnercity NOT LIKE '%" + cityBox.Text.Replace("'", "''") + "%' AND ";
                }
            }
            if (addressCheckBox.Checked && addressBox.TextLength > 0) { // Szo szerint
                if (addressCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    filterString += "partneraddress LIKE '%" + addressBox.Text.Replace("'", "''") + "%' AND ";
                } else { // Nem tartalmazhatja
                    filterString += "partneraddress NOT LIKE '%" + addressBox.Text.Replace("'", "''") + "%' AND ";
                }
            }
            if (taxnumCheckBox.Checked && taxnumBox.TextLength > 0) { // Szo szerint
                if (taxnumCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    filterString += "partnertaxnum = '" + taxnumBox.Text.Replace("'", "''") + "' AND ";
                } else { // Nem tartalmazhatja
                    filterString += "partnertaxnum <> '" + taxnumBox.Text.Replace("'", "''") + "' AND ";
                }
            }
            if (bankCheckBox.Checked) { // Szo szerint
                // An empty bank box tests for an empty stored value instead of a substring, so
                // Checked finds records with no bank and Indeterminate those with one.
                if (bankBox.TextLength > 0) {
                    if (bankCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                        filterString += "partnerbank LIKE '%" + bankBox.Text.Replace("'", "''") + "%' AND ";
                    } else { // Nem tartalmazhatja
                        filterString += "partnerbank NOT LIKE '%" + bankBox.Text.Replace("'", "''") + "%' AND ";
                    }
                } else {
                    if (bankCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                        filterString += "partnerbank = '' AND ";
                    } else { // Nem tartalmazhatja
                        filterString += "partnerbank <> '' AND ";
                    }
                }
            }
            if (banCheckBox.Checked) { // Szo szerint
                // The three account parts are joined with '-', and a blank third part becomes
                // '00000000': parts '11111111' and '22222222' give '11111111-22222222-00000000'.
                // The first two parts are used exactly as typed, with no padding.
                if (ban1Box.TextLength > 0 || ban2Box.TextLength > 0 || ban3Box.TextLength > 0) {
                    if (banCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                        filterString += "partnerban = '" + ban1Box.Text.Replace("'", "''") + "-" +
                            ban2Box.Text.Replace("'", "''") + "-" + (ban3Box.TextLength > 0 ? ban3Box.Text.Replace("'", "''") : "00000000") + "' AND ";
                    } else { // Nem tartalmazhatja
                        filterString += "partnerban <> '" + ban1Box.Text.Replace("'", "''") + "-" +
                            ban2Box.Text.Replace("'", "''") + "-" + (ban3Box.TextLength > 0 ? ban3Box.Text.Replace("'", "''") : "00000000") + "' AND ";
                    }
                } else {
                    // With all three parts empty, the criterion tests the stored account for ''
                    // instead.
                    if (ban1Box.TextLength == 0 && ban2Box.TextLength == 0 && ban3Box.TextLength == 0) { // Nincs kitoltve
                        if (banCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                            filterString += "partnerban = '' AND ";
                        } else {
                            filterString += "partnerban <> '' AND ";
                        }
                    }
                }
            }
            
            // Exact match, added even when the box is empty.
            if (eutaxnumCheckBox.Checked) { // Szo szerint
                if (eutaxnumCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    filterString += "partnereutaxnum = '" + eutaxnumSearchBox.Text.Replace("'", "''") + "' AND ";
                } else { // Nem tartalmazhatja
                    filterString += "partnereutaxnum <> '" + eutaxnumSearchBox.Text.Replace("'", "''") + "' AND ";
                }
            }

            // Dátumok
            if (receiveDateCheckBox.Checked) { // Időpont szűrés
                // The until day is moved one day forward and compared with <, so records at any
                // time on the until day are included; both bounds go out as yyyy-MM-dd text.
                if (receiveDateCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    filterString += "receivedate >= '" + fromReceiveDatePicker.Value.ToString("yyyy-MM-dd") + "' AND receivedate < '" + untilReceiveDatePicker.Value.AddDays(1.0).ToString("yyyy-MM-dd") + "' AND ";
                } else { // Nem tartalmazhatja
                    // The negation is wrapped in parentheses so its OR stays inside this clause
                    // once all clauses are joined with AND.
                    filterString += "(receivedate < '" + fromReceiveDatePicker.Value.ToString("yyyy-MM-dd") + "' OR receivedate >= '" + untilReceiveDatePicker.Value.AddDays(1.0).ToString("yyyy-MM-dd") + "') AND ";
                }
            }
            if (completeDateCheckBox.Checked) { // Időpont szűrés
                if (completeDateCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    filterString += "completedate >= '" + fromCompleteDatePicker.Value.ToString("yyyy-MM-dd") + "' AND completedate < '" + untilCompleteDatePicker.Value.AddDays(1.0).ToString("yyyy-MM-dd") + "' AND ";
                } else { // Nem tartalmazhatja
                    filterString += "(completedate < '" + fromCompleteDatePicker.Value.ToString("yyyy-MM-dd") + "' OR completedate >= '" + untilCompleteDatePicker.Value.AddDays(1.0).ToString("yyyy-MM-dd") + "') AND ";
                }
            }

            // Összegek
            if (priceCheckBox.Checked) { // From to szűrés
                if (priceCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    // decimal.ToString follows the current culture, so a comma decimal separator
                    // is turned into a point: a value rendered as 1234,5 is written as 1234.5.
                    // Both ends of the range are inclusive.
                    filterString += "(price >= " + fromPriceBox.Value.ToString().Replace(',', '.') + " AND price <= " + toPriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                } else { // Nem tartalmazhatja
                    // The negation uses strict < and >, so values equal to either bound count as
                    // inside the range and are excluded.
                    filterString += "(price < " + fromPriceBox.Value.ToString().Replace(',', '.') + " OR price > " + toPriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                }
            }
            if (totalpriceCheckBox.Checked) { // From to szűrés
                if (totalpriceCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    filterString += "(totalprice >= " + fromTotalpriceBox.Value.ToString().Replace(',', '.') + " AND totalprice <= " + toTotalpriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                } else { // Nem tartalmazhatja
                    filterString += "(totalprice < " + fromTotalpriceBox.Value.ToString().Replace(',', '.') + " OR totalprice > " + toTotalpriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                }
            }
            if (payMethodCheckBox.Checked) { // Fizetési mód szűrés
                if (payMethodCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    // Index 0 is the placeholder entry and stands for a missing pay method (NULL);
                    // any later index i is written as code i-1, so index 2 gives 'paymethod = 1'.
                    if (payMethodBox.SelectedIndex == 0) {
                        filterString += "paymethod IS NULL AND ";
                    } else {
                        filterString += "paymethod = " + (payMethodBox.SelectedIndex - 1).ToString() + " AND ";
                    }
                } else { // Nem tartalmazhatja
                    if (payMethodBox.SelectedIndex == 0) {
                        filterString += "paymethod IS NOT NULL AND ";
                    } else {
                        filterString += "paymethod <> " + (payMethodBox.SelectedIndex - 1).ToString() + " AND ";
                    }
                }
            }
            if (stornoCheckBox.Checked) { // Sztornó számla szűrés
                if (stornoCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    // A positive match needs stornoed = 1, and the negation needs stornoed to be
                    // NULL.
                    filterString += "stornoed = 1 AND ";
                } else { // Nem tartalmazhatja
                    filterString += "stornoed IS NULL AND ";
                }
            }
            if (stornoedCheckBox.Checked) { // Sztornózott számla szűrés
                if (stornoedCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    // A positive match needs a storno value with no stornoed flag; the negation
                    // takes rows with no storno value or with stornoed = 1.
                    filterString += "storno IS NOT NULL AND stornoed IS NULL AND ";
                } else { // Nem tartalmazhatja
                    filterString += "(storno IS NULL OR stornoed = 1) AND ";
                }
            }
            if (printedCheckBox.Checked) { // Nyomtatott számla szűrés
                if (printedCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    filterString += "printcount > 0 AND ";
                } else { // Nem tartalmazhatja
                    filterString += "printcount = 0 AND ";
                }
            }
            if (currencyCheckBox.Checked) { // Szo szerint
                if (currencyCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    // SelectedValue is the iso code from the bound currency table, not the
                    // displayed name.
                    filterString += "currency = '" + currencyBox.SelectedValue.ToString() + "' AND ";
                } else { // Nem tartalmazhatja
                    filterString += "currency <> '" + currencyBox.SelectedValue.ToString() + "' AND ";
                }
            }
            if (foreignCheckBox.Checked) { // Áfamentes export
                if (foreignCheckBox.CheckState == CheckState.Checked) { // Tartalmaznia kell
                    // Checked selects currencyType 1 and Indeterminate selects currencyType 0.
                    filterString += "currencyType = 1 AND ";
                } else { // Nem tartalmazhatja
                    filterString += "currencyType = 0 AND ";
                }
            }
            if (lockedCheckBox.Checked) {
                if (lockedCheckBox.CheckState == CheckState.Checked) {
                    filterString += "locked = 1 AND ";
                } else {
                    filterString += "locked = 0 AND ";
                }
            }
            // TrimEnd strips any trailing run of space, 'A', 'N' and 'D' characters, not the
            // literal word. It removes only the final ' AND ' because every clause here ends in a
            // quote, a digit, ')' or 'L'. A new clause ending in one of those letters would lose
            // characters. With no active criterion the result is ''.
            filterString = filterString.TrimEnd(' ', 'A', 'N', 'D');
            // Setting DialogResult before Close lets ShowDialog return OK to the caller, which
            // then reads FilterString.
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Mezőket visszaállítja alapra
        /// </summary>
        public void reset() {
            filterString = "";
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
            eutaxnumSearchBox.Text = "";
            receiveDateCheckBox.Checked = false;
            fromReceiveDatePicker.Value = DateTime.Now;
            untilReceiveDatePicker.Value = DateTime.Now;
            completeDateCheckBox.Checked = false;
            fromCompleteDatePicker.Value = DateTime.Now;
            untilCompleteDatePicker.Value = DateTime.Now;
            priceCheckBox.Checked = false;
            fromPriceBox.Value = 0;
            toPriceBox.Value = 0;
            totalpriceCheckBox.Checked = false;
            fromTotalpriceBox.Value = 0;
            toTotalpriceBox.Value = 0;
            payMethodCheckBox.Checked = false;
            payMethodBox.SelectedIndex = 0;
            currencyCheckBox.Checked = false;
            // Index 0 requires at least one row in the bound currencies table.
            currencyBox.SelectedIndex = 0;
            foreignCheckBox.Checked = false;
            invoicenumCheckBox.Checked = false;
            invoicenumBox.Text = "";
            receivedocnumCheckBox.Checked = false;
            receivedocnumBox.Text = "";
            printedCheckBox.Checked = false;
            stornoCheckBox.Checked = false;
            stornoedCheckBox.Checked = false;
            lockedCheckBox.Checked = false;
        }
        /// <summary>
        /// Resets the fields but leaves the dialog open with no DialogResult set, so a new filter
        /// can be built at once.
        /// </summary>
        private void clearFilterBtn_Click(object sender, EventArgs e) {
            reset();
            filterString = "";
        }
        /// <summary>
        /// Cancel leaves filterString as the last filter press or reset left it.
        /// </summary>
        private void closeBtn_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private IContainer components = null;
        private Panel headerPanel;
        private Label formTitle;
        private PictureBox formLogo;
        private Panel footerPanel;
        private SmallControlButton clearFilterBtn;
        private SmallControlButton closeBtn;
        private SmallControlButton filterBtn;
        private CustomGroupBox customGroupBox1;
        private CheckBox bankCheckBox;
        private CheckBox banCheckBox;
        private TextBox ban2Box;
        private TextBox ban1Box;
        private CheckBox taxnumCheckBox;
        private TextBox bankBox;
        private TextBox ban3Box;
        private TextBox taxnumBox;
        private CheckBox addressCheckBox;
        private CheckBox cityCheckBox;
        private CheckBox areaCheckBox;
        private CheckBox countryCheckBox;
        private TextBox areaBox;
        private TextBox cityBox;
        private TextBox addressBox;
        private ComboBox countryBox;
        private CheckBox codeCheckBox;
        private TextBox nameBox;
        private TextBox codeBox;
        private CheckBox nameCheckBox;
        private CustomGroupBox customGroupBox2;
        private CheckBox receiveDateCheckBox;
        private DateTimePicker fromReceiveDatePicker;
        private Label label13;
        private Label label14;
        private DateTimePicker fromCompleteDatePicker;
        private DateTimePicker untilCompleteDatePicker;
        private DateTimePicker untilReceiveDatePicker;
        private CheckBox completeDateCheckBox;
        private Label label15;
        private Label label16;
        private CustomGroupBox customGroupBox3;
        private CheckBox priceCheckBox;
        private NumericUpDown fromPriceBox;
        private Label label2;
        private NumericUpDown toPriceBox;
        private NumericUpDown fromTotalpriceBox;
        private NumericUpDown toTotalpriceBox;
        private Label label1;
        private Label label4;
        private Label label3;
        private CheckBox totalpriceCheckBox;
        private CustomGroupBox customGroupBox4;
        private CheckBox payMethodCheckBox;
        private ComboBox payMethodBox;
        private TextBox invoicenumBox;
        private CheckBox currencyCheckBox;
        private CheckBox stornoCheckBox;
        private CheckBox foreignCheckBox;
        private ComboBox currencyBox;
        private CheckBox printedCheckBox;
        private CheckBox invoicenumCheckBox;
        private TextBox receivedocnumBox;
        private CheckBox receivedocnumCheckBox;
        private CheckBox stornoedCheckBox;
        private TextBox eutaxnumSearchBox;
        private CheckBox eutaxnumCheckBox;
        private CheckBox lockedCheckBox;

        /// <summary>
        /// Disposes the components container when there is one, then lets the base form dispose
        /// itself and its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the three footer buttons to their handlers,
        /// with hot keys Ctrl+Enter to filter, Escape to close and Shift+Delete to reset. Every
        /// criterion check box has ThreeState on, which the Indeterminate negations in
        /// filterBtn_Click depend on.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReceiveFilterForm));
            this.headerPanel = new Panel();
            this.formTitle = new Label();
            this.formLogo = new PictureBox();
            this.footerPanel = new Panel();
            this.clearFilterBtn = new SmallControlButton();
            this.closeBtn = new SmallControlButton();
            this.filterBtn = new SmallControlButton();
            this.customGroupBox1 = new CustomGroupBox();
            this.eutaxnumSearchBox = new TextBox();
            this.eutaxnumCheckBox = new CheckBox();
            this.bankCheckBox = new CheckBox();
            this.banCheckBox = new CheckBox();
            this.ban2Box = new TextBox();
            this.ban1Box = new TextBox();
            this.taxnumCheckBox = new CheckBox();
            this.bankBox = new TextBox();
            this.ban3Box = new TextBox();
            this.taxnumBox = new TextBox();
            this.addressCheckBox = new CheckBox();
            this.cityCheckBox = new CheckBox();
            this.areaCheckBox = new CheckBox();
            this.countryCheckBox = new CheckBox();
            this.areaBox = new TextBox();
            this.cityBox = new TextBox();
            this.addressBox = new TextBox();
            this.countryBox = new ComboBox();
            this.codeCheckBox = new CheckBox();
            this.nameBox = new TextBox();
            this.codeBox = new TextBox();
            this.nameCheckBox = new CheckBox();
            this.customGroupBox2 = new CustomGroupBox();
            this.receiveDateCheckBox = new CheckBox();
            this.fromReceiveDatePicker = new DateTimePicker();
            this.label13 = new Label();
            this.label14 = new Label();
            this.fromCompleteDatePicker = new DateTimePicker();
            this.untilCompleteDatePicker = new DateTimePicker();
            this.untilReceiveDatePicker = new DateTimePicker();
            this.completeDateCheckBox = new CheckBox();
            this.label15 = new Label();
            this.label16 = new Label();
            this.customGroupBox3 = new CustomGroupBox();
            this.priceCheckBox = new CheckBox();
            this.fromPriceBox = new NumericUpDown();
            this.label2 = new Label();
            this.toPriceBox = new NumericUpDown();
            this.fromTotalpriceBox = new NumericUpDown();
            this.toTotalpriceBox = new NumericUpDown();
            this.label1 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.totalpriceCheckBox = new CheckBox();
            this.customGroupBox4 = new CustomGroupBox();
            this.lockedCheckBox = new CheckBox();
            this.stornoedCheckBox = new CheckBox();
            this.receivedocnumBox = new TextBox();
            this.receivedocnumCheckBox = new CheckBox();
            this.payMethodCheckBox = new CheckBox();
            this.payMethodBox = new ComboBox();
            this.invoicenumBox = new TextBox();
            this.currencyCheckBox = new CheckBox();
            this.stornoCheckBox = new CheckBox();
            this.foreignCheckBox = new CheckBox();
            this.currencyBox = new ComboBox();
            this.printedCheckBox = new CheckBox();
            this.invoicenumCheckBox = new CheckBox();
            this.headerPanel.SuspendLayout();
            ((ISupportInitialize)(this.formLogo)).BeginInit();
            this.footerPanel.SuspendLayout();
            this.customGroupBox1.SuspendLayout();
            this.customGroupBox2.SuspendLayout();
            this.customGroupBox3.SuspendLayout();
            ((ISupportInitialize)(this.fromPriceBox)).BeginInit();
            ((ISupportInitialize)(this.toPriceBox)).BeginInit();
            ((ISupportInitialize)(this.fromTotalpriceBox)).BeginInit();
            ((ISupportInitialize)(this.toTotalpriceBox)).BeginInit();
            this.customGroupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.headerPanel.Controls.Add(this.formTitle);
            this.headerPanel.Controls.Add(this.formLogo);
            this.headerPanel.Dock = DockStyle.Top;
            this.headerPanel.Location = new Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new Size(782, 65);
            this.headerPanel.TabIndex = 77;
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = Color.Transparent;
            this.formTitle.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new Point(54, 20);
            this.formTitle.Margin = new Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new Size(317, 24);
            this.formTitle.TabIndex = 15;
            this.formTitle.Text = "Bevételezési bizonylatok szűrése";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.filter32;
            this.formLogo.Location = new Point(15, 16);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new Size(32, 32);
            this.formLogo.TabIndex = 14;
            this.formLogo.TabStop = false;
            // 
            // footerPanel
            // 
            this.footerPanel.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.footerPanel.Controls.Add(this.clearFilterBtn);
            this.footerPanel.Controls.Add(this.closeBtn);
            this.footerPanel.Controls.Add(this.filterBtn);
            this.footerPanel.Dock = DockStyle.Bottom;
            this.footerPanel.Location = new Point(0, 417);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Size = new Size(782, 60);
            this.footerPanel.TabIndex = 4;
            // 
            // clearFilterBtn
            // 
            this.clearFilterBtn.BackColor = Color.Transparent;
            this.clearFilterBtn.ButtonImage = global::Szamlazo.Properties.Resources.busy;
            this.clearFilterBtn.ButtonText = "Alaphelyzet";
            this.clearFilterBtn.HotKey = ((Keys)((Keys.Shift | Keys.Delete)));
            this.clearFilterBtn.Location = new Point(584, 6);
            this.clearFilterBtn.MaximumSize = new Size(300, 50);
            this.clearFilterBtn.MinimumSize = new Size(0, 50);
            this.clearFilterBtn.Name = "clearFilterBtn";
            this.clearFilterBtn.Size = new Size(100, 50);
            this.clearFilterBtn.TabIndex = 1;
            this.clearFilterBtn.UseHotKey = true;
            this.clearFilterBtn.ButtonClick += new EventHandler(this.clearFilterBtn_Click);
            // 
            // closeBtn
            // 
            this.closeBtn.BackColor = Color.Transparent;
            this.closeBtn.ButtonImage = global::Szamlazo.Properties.Resources.exit;
            this.closeBtn.ButtonText = "Bezár";
            this.closeBtn.HotKey = Keys.Escape;
            this.closeBtn.Location = new Point(12, 6);
            this.closeBtn.MaximumSize = new Size(300, 50);
            this.closeBtn.MinimumSize = new Size(0, 50);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new Size(80, 50);
            this.closeBtn.TabIndex = 2;
            this.closeBtn.UseHotKey = true;
            this.closeBtn.ButtonClick += new EventHandler(this.closeBtn_Click);
            // 
            // filterBtn
            // 
            this.filterBtn.BackColor = Color.Transparent;
            this.filterBtn.ButtonImage = global::Szamlazo.Properties.Resources.filter;
            this.filterBtn.ButtonText = "Szűr";
            this.filterBtn.HotKey = ((Keys)((Keys.Control | Keys.Enter)));
            this.filterBtn.Location = new Point(690, 6);
            this.filterBtn.MaximumSize = new Size(300, 50);
            this.filterBtn.MinimumSize = new Size(0, 50);
            this.filterBtn.Name = "filterBtn";
            this.filterBtn.Size = new Size(80, 50);
            this.filterBtn.TabIndex = 0;
            this.filterBtn.UseHotKey = true;
            this.filterBtn.ButtonClick += new EventHandler(this.filterBtn_Click);
            // 
            // customGroupBox1
            // 
            this.customGroupBox1.Caption = "Partner adatok";
            this.customGroupBox1.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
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
            this.customGroupBox1.Location = new Point(6, 70);
            this.customGroupBox1.Name = "customGroupBox1";
            this.customGroupBox1.Padding = new Padding(10, 20, 10, 10);
            this.customGroupBox1.Size = new Size(359, 339);
            this.customGroupBox1.TabIndex = 0;
            // 
            // eutaxnumSearchBox
            // 
            this.eutaxnumSearchBox.Location = new Point(141, 264);
            this.eutaxnumSearchBox.MaxLength = 20;
            this.eutaxnumSearchBox.Name = "eutaxnumSearchBox";
            this.eutaxnumSearchBox.Size = new Size(204, 20);
            this.eutaxnumSearchBox.TabIndex = 23;
            // 
            // eutaxnumCheckBox
            // 
            this.eutaxnumCheckBox.AutoSize = true;
            this.eutaxnumCheckBox.Location = new Point(13, 266);
            this.eutaxnumCheckBox.Name = "eutaxnumCheckBox";
            this.eutaxnumCheckBox.Size = new Size(122, 17);
            this.eutaxnumCheckBox.TabIndex = 22;
            this.eutaxnumCheckBox.Text = "Közösségi adószám:";
            this.eutaxnumCheckBox.ThreeState = true;
            this.eutaxnumCheckBox.UseVisualStyleBackColor = true;
            // 
            // bankCheckBox
            // 
            this.bankCheckBox.AutoSize = true;
            this.bankCheckBox.Location = new Point(13, 238);
            this.bankCheckBox.Name = "bankCheckBox";
            this.bankCheckBox.Size = new Size(84, 17);
            this.bankCheckBox.TabIndex = 20;
            this.bankCheckBox.Text = "Pénzintézet:";
            this.bankCheckBox.ThreeState = true;
            this.bankCheckBox.UseVisualStyleBackColor = true;
            // 
            // banCheckBox
            // 
            this.banCheckBox.AutoSize = true;
            this.banCheckBox.Location = new Point(13, 209);
            this.banCheckBox.Name = "banCheckBox";
            this.banCheckBox.Size = new Size(104, 17);
            this.banCheckBox.TabIndex = 16;
            this.banCheckBox.Text = "Banszámlaszám:";
            this.banCheckBox.ThreeState = true;
            this.banCheckBox.UseVisualStyleBackColor = true;
            // 
            // ban2Box
            // 
            this.ban2Box.Location = new Point(193, 207);
            this.ban2Box.MaxLength = 8;
            this.ban2Box.Name = "ban2Box";
            this.ban2Box.Size = new Size(64, 20);
            this.ban2Box.TabIndex = 18;
            // 
            // ban1Box
            // 
            this.ban1Box.Location = new Point(123, 207);
            this.ban1Box.MaxLength = 8;
            this.ban1Box.Name = "ban1Box";
            this.ban1Box.Size = new Size(64, 20);
            this.ban1Box.TabIndex = 17;
            // 
            // taxnumCheckBox
            // 
            this.taxnumCheckBox.AutoSize = true;
            this.taxnumCheckBox.Location = new Point(13, 183);
            this.taxnumCheckBox.Name = "taxnumCheckBox";
            this.taxnumCheckBox.Size = new Size(72, 17);
            this.taxnumCheckBox.TabIndex = 12;
            this.taxnumCheckBox.Text = "Adószám:";
            this.taxnumCheckBox.ThreeState = true;
            this.taxnumCheckBox.UseVisualStyleBackColor = true;
            // 
            // bankBox
            // 
            this.bankBox.Location = new Point(123, 238);
            this.bankBox.MaxLength = 128;
            this.bankBox.Name = "bankBox";
            this.bankBox.Size = new Size(222, 20);
            this.bankBox.TabIndex = 21;
            // 
            // ban3Box
            // 
            this.ban3Box.Location = new Point(263, 207);
            this.ban3Box.MaxLength = 8;
            this.ban3Box.Name = "ban3Box";
            this.ban3Box.Size = new Size(64, 20);
            this.ban3Box.TabIndex = 19;
            // 
            // taxnumBox
            // 
            this.taxnumBox.Location = new Point(123, 181);
            this.taxnumBox.MaxLength = 20;
            this.taxnumBox.Name = "taxnumBox";
            this.taxnumBox.Size = new Size(134, 20);
            this.taxnumBox.TabIndex = 13;
            // 
            // addressCheckBox
            // 
            this.addressCheckBox.AutoSize = true;
            this.addressCheckBox.Location = new Point(13, 157);
            this.addressCheckBox.Name = "addressCheckBox";
            this.addressCheckBox.Size = new Size(77, 17);
            this.addressCheckBox.TabIndex = 10;
            this.addressCheckBox.Text = "Utca, hsz.:";
            this.addressCheckBox.ThreeState = true;
            this.addressCheckBox.UseVisualStyleBackColor = true;
            // 
            // cityCheckBox
            // 
            this.cityCheckBox.AutoSize = true;
            this.cityCheckBox.Location = new Point(13, 131);
            this.cityCheckBox.Name = "cityCheckBox";
            this.cityCheckBox.Size = new Size(67, 17);
            this.cityCheckBox.TabIndex = 8;
            this.cityCheckBox.Text = "Helység:";
            this.cityCheckBox.ThreeState = true;
            this.cityCheckBox.UseVisualStyleBackColor = true;
            // 
            // areaCheckBox
            // 
            this.areaCheckBox.AutoSize = true;
            this.areaCheckBox.Location = new Point(13, 105);
            this.areaCheckBox.Name = "areaCheckBox";
            this.areaCheckBox.Size = new Size(89, 17);
            this.areaCheckBox.TabIndex = 6;
            this.areaCheckBox.Text = "Irányítószám:";
            this.areaCheckBox.ThreeState = true;
            this.areaCheckBox.UseVisualStyleBackColor = true;
            // 
            // countryCheckBox
            // 
            this.countryCheckBox.AutoSize = true;
            this.countryCheckBox.Location = new Point(13, 78);
            this.countryCheckBox.Name = "countryCheckBox";
            this.countryCheckBox.Size = new Size(62, 17);
            this.countryCheckBox.TabIndex = 4;
            this.countryCheckBox.Text = "Ország:";
            this.countryCheckBox.ThreeState = true;
            this.countryCheckBox.UseVisualStyleBackColor = true;
            // 
            // areaBox
            // 
            this.areaBox.CharacterCasing = CharacterCasing.Upper;
            this.areaBox.Location = new Point(123, 103);
            this.areaBox.MaxLength = 10;
            this.areaBox.Name = "areaBox";
            this.areaBox.Size = new Size(82, 20);
            this.areaBox.TabIndex = 7;
            // 
            // cityBox
            // 
            this.cityBox.Location = new Point(123, 129);
            this.cityBox.MaxLength = 100;
            this.cityBox.Name = "cityBox";
            this.cityBox.Size = new Size(222, 20);
            this.cityBox.TabIndex = 9;
            // 
            // addressBox
            // 
            this.addressBox.Location = new Point(123, 155);
            this.addressBox.MaxLength = 100;
            this.addressBox.Name = "addressBox";
            this.addressBox.Size = new Size(222, 20);
            this.addressBox.TabIndex = 11;
            // 
            // countryBox
            // 
            this.countryBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.countryBox.FormattingEnabled = true;
            this.countryBox.Location = new Point(123, 76);
            this.countryBox.Name = "countryBox";
            this.countryBox.Size = new Size(222, 21);
            this.countryBox.TabIndex = 5;
            // 
            // codeCheckBox
            // 
            this.codeCheckBox.AutoSize = true;
            this.codeCheckBox.Location = new Point(13, 25);
            this.codeCheckBox.Name = "codeCheckBox";
            this.codeCheckBox.Size = new Size(72, 17);
            this.codeCheckBox.TabIndex = 0;
            this.codeCheckBox.Text = "Vevőkód:";
            this.codeCheckBox.ThreeState = true;
            this.codeCheckBox.UseVisualStyleBackColor = true;
            // 
            // nameBox
            // 
            this.nameBox.Location = new Point(123, 50);
            this.nameBox.MaxLength = 500;
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new Size(222, 20);
            this.nameBox.TabIndex = 3;
            // 
            // codeBox
            // 
            this.codeBox.Location = new Point(123, 23);
            this.codeBox.MaxLength = 5;
            this.codeBox.Name = "codeBox";
            this.codeBox.Size = new Size(48, 20);
            this.codeBox.TabIndex = 1;
            // 
            // nameCheckBox
            // 
            this.nameCheckBox.AutoSize = true;
            this.nameCheckBox.Location = new Point(13, 52);
            this.nameCheckBox.Name = "nameCheckBox";
            this.nameCheckBox.Size = new Size(49, 17);
            this.nameCheckBox.TabIndex = 2;
            this.nameCheckBox.Text = "Név:";
            this.nameCheckBox.ThreeState = true;
            this.nameCheckBox.UseVisualStyleBackColor = true;
            // 
            // customGroupBox2
            // 
            this.customGroupBox2.Caption = "Dátumok";
            this.customGroupBox2.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox2.Controls.Add(this.receiveDateCheckBox);
            this.customGroupBox2.Controls.Add(this.fromReceiveDatePicker);
            this.customGroupBox2.Controls.Add(this.label13);
            this.customGroupBox2.Controls.Add(this.label14);
            this.customGroupBox2.Controls.Add(this.fromCompleteDatePicker);
            this.customGroupBox2.Controls.Add(this.untilCompleteDatePicker);
            this.customGroupBox2.Controls.Add(this.untilReceiveDatePicker);
            this.customGroupBox2.Controls.Add(this.completeDateCheckBox);
            this.customGroupBox2.Controls.Add(this.label15);
            this.customGroupBox2.Controls.Add(this.label16);
            this.customGroupBox2.Location = new Point(371, 70);
            this.customGroupBox2.Name = "customGroupBox2";
            this.customGroupBox2.Padding = new Padding(10, 20, 10, 10);
            this.customGroupBox2.Size = new Size(403, 79);
            this.customGroupBox2.TabIndex = 1;
            // 
            // receiveDateCheckBox
            // 
            this.receiveDateCheckBox.AutoSize = true;
            this.receiveDateCheckBox.Location = new Point(13, 25);
            this.receiveDateCheckBox.Name = "receiveDateCheckBox";
            this.receiveDateCheckBox.Size = new Size(97, 17);
            this.receiveDateCheckBox.TabIndex = 0;
            this.receiveDateCheckBox.Text = "Bizonylat kelte:";
            this.receiveDateCheckBox.ThreeState = true;
            this.receiveDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // fromReceiveDatePicker
            // 
            this.fromReceiveDatePicker.Format = DateTimePickerFormat.Short;
            this.fromReceiveDatePicker.Location = new Point(129, 23);
            this.fromReceiveDatePicker.Name = "fromReceiveDatePicker";
            this.fromReceiveDatePicker.Size = new Size(100, 20);
            this.fromReceiveDatePicker.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(368, 26);
            this.label13.Name = "label13";
            this.label13.Size = new Size(18, 13);
            this.label13.TabIndex = 69;
            this.label13.Text = "-ig";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(235, 26);
            this.label14.Name = "label14";
            this.label14.Size = new Size(21, 13);
            this.label14.TabIndex = 67;
            this.label14.Text = "-tól";
            // 
            // fromCompleteDatePicker
            // 
            this.fromCompleteDatePicker.Format = DateTimePickerFormat.Short;
            this.fromCompleteDatePicker.Location = new Point(129, 50);
            this.fromCompleteDatePicker.Name = "fromCompleteDatePicker";
            this.fromCompleteDatePicker.Size = new Size(100, 20);
            this.fromCompleteDatePicker.TabIndex = 4;
            // 
            // untilCompleteDatePicker
            // 
            this.untilCompleteDatePicker.Format = DateTimePickerFormat.Short;
            this.untilCompleteDatePicker.Location = new Point(262, 49);
            this.untilCompleteDatePicker.Name = "untilCompleteDatePicker";
            this.untilCompleteDatePicker.Size = new Size(100, 20);
            this.untilCompleteDatePicker.TabIndex = 5;
            // 
            // untilReceiveDatePicker
            // 
            this.untilReceiveDatePicker.Format = DateTimePickerFormat.Short;
            this.untilReceiveDatePicker.Location = new Point(262, 23);
            this.untilReceiveDatePicker.Name = "untilReceiveDatePicker";
            this.untilReceiveDatePicker.Size = new Size(100, 20);
            this.untilReceiveDatePicker.TabIndex = 2;
            // 
            // completeDateCheckBox
            // 
            this.completeDateCheckBox.AutoSize = true;
            this.completeDateCheckBox.Location = new Point(13, 51);
            this.completeDateCheckBox.Name = "completeDateCheckBox";
            this.completeDateCheckBox.Size = new Size(113, 17);
            this.completeDateCheckBox.TabIndex = 3;
            this.completeDateCheckBox.Text = "Teljesítés dátuma:";
            this.completeDateCheckBox.ThreeState = true;
            this.completeDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(368, 53);
            this.label15.Name = "label15";
            this.label15.Size = new Size(18, 13);
            this.label15.TabIndex = 65;
            this.label15.Text = "-ig";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(235, 52);
            this.label16.Name = "label16";
            this.label16.Size = new Size(21, 13);
            this.label16.TabIndex = 64;
            this.label16.Text = "-tól";
            // 
            // customGroupBox3
            // 
            this.customGroupBox3.Caption = "Összeg";
            this.customGroupBox3.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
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
            this.customGroupBox3.Location = new Point(371, 155);
            this.customGroupBox3.Name = "customGroupBox3";
            this.customGroupBox3.Padding = new Padding(10, 20, 10, 10);
            this.customGroupBox3.Size = new Size(403, 83);
            this.customGroupBox3.TabIndex = 2;
            // 
            // priceCheckBox
            // 
            this.priceCheckBox.AutoSize = true;
            this.priceCheckBox.Location = new Point(13, 24);
            this.priceCheckBox.Name = "priceCheckBox";
            this.priceCheckBox.Size = new Size(91, 17);
            this.priceCheckBox.TabIndex = 0;
            this.priceCheckBox.Text = "Nettó összeg:";
            this.priceCheckBox.ThreeState = true;
            this.priceCheckBox.UseVisualStyleBackColor = true;
            // 
            // fromPriceBox
            // 
            this.fromPriceBox.DecimalPlaces = 2;
            this.fromPriceBox.Location = new Point(129, 23);
            this.fromPriceBox.Name = "fromPriceBox";
            this.fromPriceBox.Size = new Size(100, 20);
            this.fromPriceBox.TabIndex = 1;
            this.fromPriceBox.ThousandsSeparator = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(235, 51);
            this.label2.Name = "label2";
            this.label2.Size = new Size(21, 13);
            this.label2.TabIndex = 79;
            this.label2.Text = "-tól";
            // 
            // toPriceBox
            // 
            this.toPriceBox.DecimalPlaces = 2;
            this.toPriceBox.Location = new Point(262, 23);
            this.toPriceBox.Name = "toPriceBox";
            this.toPriceBox.Size = new Size(100, 20);
            this.toPriceBox.TabIndex = 2;
            this.toPriceBox.ThousandsSeparator = true;
            // 
            // fromTotalpriceBox
            // 
            this.fromTotalpriceBox.DecimalPlaces = 2;
            this.fromTotalpriceBox.Location = new Point(129, 49);
            this.fromTotalpriceBox.Name = "fromTotalpriceBox";
            this.fromTotalpriceBox.Size = new Size(100, 20);
            this.fromTotalpriceBox.TabIndex = 4;
            this.fromTotalpriceBox.ThousandsSeparator = true;
            // 
            // toTotalpriceBox
            // 
            this.toTotalpriceBox.DecimalPlaces = 2;
            this.toTotalpriceBox.Location = new Point(262, 49);
            this.toTotalpriceBox.Name = "toTotalpriceBox";
            this.toTotalpriceBox.Size = new Size(100, 20);
            this.toTotalpriceBox.TabIndex = 5;
            this.toTotalpriceBox.ThousandsSeparator = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(235, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(21, 13);
            this.label1.TabIndex = 78;
            this.label1.Text = "-tól";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(367, 51);
            this.label4.Name = "label4";
            this.label4.Size = new Size(18, 13);
            this.label4.TabIndex = 83;
            this.label4.Text = "-ig";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(368, 25);
            this.label3.Name = "label3";
            this.label3.Size = new Size(18, 13);
            this.label3.TabIndex = 82;
            this.label3.Text = "-ig";
            // 
            // totalpriceCheckBox
            // 
            this.totalpriceCheckBox.AutoSize = true;
            this.totalpriceCheckBox.Location = new Point(13, 50);
            this.totalpriceCheckBox.Name = "totalpriceCheckBox";
            this.totalpriceCheckBox.Size = new Size(93, 17);
            this.totalpriceCheckBox.TabIndex = 3;
            this.totalpriceCheckBox.Text = "Bruttó összeg:";
            this.totalpriceCheckBox.ThreeState = true;
            this.totalpriceCheckBox.UseVisualStyleBackColor = true;
            // 
            // customGroupBox4
            // 
            this.customGroupBox4.Caption = "Számla adatok";
            this.customGroupBox4.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox4.Controls.Add(this.lockedCheckBox);
            this.customGroupBox4.Controls.Add(this.stornoedCheckBox);
            this.customGroupBox4.Controls.Add(this.receivedocnumBox);
            this.customGroupBox4.Controls.Add(this.receivedocnumCheckBox);
            this.customGroupBox4.Controls.Add(this.payMethodCheckBox);
            this.customGroupBox4.Controls.Add(this.payMethodBox);
            this.customGroupBox4.Controls.Add(this.invoicenumBox);
            this.customGroupBox4.Controls.Add(this.currencyCheckBox);
            this.customGroupBox4.Controls.Add(this.stornoCheckBox);
            this.customGroupBox4.Controls.Add(this.foreignCheckBox);
            this.customGroupBox4.Controls.Add(this.currencyBox);
            this.customGroupBox4.Controls.Add(this.printedCheckBox);
            this.customGroupBox4.Controls.Add(this.invoicenumCheckBox);
            this.customGroupBox4.Location = new Point(371, 244);
            this.customGroupBox4.Name = "customGroupBox4";
            this.customGroupBox4.Padding = new Padding(10, 20, 10, 10);
            this.customGroupBox4.Size = new Size(403, 165);
            this.customGroupBox4.TabIndex = 5;
            // 
            // lockedCheckBox
            // 
            this.lockedCheckBox.AutoSize = true;
            this.lockedCheckBox.Location = new Point(282, 105);
            this.lockedCheckBox.Name = "lockedCheckBox";
            this.lockedCheckBox.Size = new Size(55, 17);
            this.lockedCheckBox.TabIndex = 11;
            this.lockedCheckBox.Text = "Lezárt";
            this.lockedCheckBox.ThreeState = true;
            this.lockedCheckBox.UseVisualStyleBackColor = true;
            // 
            // stornoedCheckBox
            // 
            this.stornoedCheckBox.AutoSize = true;
            this.stornoedCheckBox.Location = new Point(282, 52);
            this.stornoedCheckBox.Name = "stornoedCheckBox";
            this.stornoedCheckBox.Size = new Size(68, 17);
            this.stornoedCheckBox.TabIndex = 9;
            this.stornoedCheckBox.Text = "Lerontott";
            this.stornoedCheckBox.ThreeState = true;
            this.stornoedCheckBox.UseVisualStyleBackColor = true;
            // 
            // receivedocnumBox
            // 
            this.receivedocnumBox.Location = new Point(129, 103);
            this.receivedocnumBox.MaxLength = 14;
            this.receivedocnumBox.Name = "receivedocnumBox";
            this.receivedocnumBox.Size = new Size(127, 20);
            this.receivedocnumBox.TabIndex = 6;
            // 
            // receivedocnumCheckBox
            // 
            this.receivedocnumCheckBox.AutoSize = true;
            this.receivedocnumCheckBox.Location = new Point(13, 105);
            this.receivedocnumCheckBox.Name = "receivedocnumCheckBox";
            this.receivedocnumCheckBox.Size = new Size(104, 17);
            this.receivedocnumCheckBox.TabIndex = 10;
            this.receivedocnumCheckBox.Text = "Bizonylat száma:";
            this.receivedocnumCheckBox.ThreeState = true;
            this.receivedocnumCheckBox.UseVisualStyleBackColor = true;
            // 
            // payMethodCheckBox
            // 
            this.payMethodCheckBox.AutoSize = true;
            this.payMethodCheckBox.Location = new Point(13, 25);
            this.payMethodCheckBox.Name = "payMethodCheckBox";
            this.payMethodCheckBox.Size = new Size(87, 17);
            this.payMethodCheckBox.TabIndex = 0;
            this.payMethodCheckBox.Text = "Fizetési mód:";
            this.payMethodCheckBox.ThreeState = true;
            this.payMethodCheckBox.UseVisualStyleBackColor = true;
            // 
            // payMethodBox
            // 
            this.payMethodBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.payMethodBox.FormattingEnabled = true;
            this.payMethodBox.Items.AddRange(new object[] {
            "Nincs meghatározva"});
            this.payMethodBox.Location = new Point(129, 23);
            this.payMethodBox.Name = "payMethodBox";
            this.payMethodBox.Size = new Size(127, 21);
            this.payMethodBox.TabIndex = 1;
            // 
            // invoicenumBox
            // 
            this.invoicenumBox.Location = new Point(129, 77);
            this.invoicenumBox.MaxLength = 20;
            this.invoicenumBox.Name = "invoicenumBox";
            this.invoicenumBox.Size = new Size(127, 20);
            this.invoicenumBox.TabIndex = 5;
            // 
            // currencyCheckBox
            // 
            this.currencyCheckBox.AutoSize = true;
            this.currencyCheckBox.Location = new Point(13, 52);
            this.currencyCheckBox.Name = "currencyCheckBox";
            this.currencyCheckBox.Size = new Size(73, 17);
            this.currencyCheckBox.TabIndex = 2;
            this.currencyCheckBox.Text = "Pénznem:";
            this.currencyCheckBox.ThreeState = true;
            this.currencyCheckBox.UseVisualStyleBackColor = true;
            // 
            // stornoCheckBox
            // 
            this.stornoCheckBox.AutoSize = true;
            this.stornoCheckBox.Location = new Point(282, 25);
            this.stornoCheckBox.Name = "stornoCheckBox";
            this.stornoCheckBox.Size = new Size(62, 17);
            this.stornoCheckBox.TabIndex = 8;
            this.stornoCheckBox.Text = "Sztornó";
            this.stornoCheckBox.ThreeState = true;
            this.stornoCheckBox.UseVisualStyleBackColor = true;
            // 
            // foreignCheckBox
            // 
            this.foreignCheckBox.AutoSize = true;
            this.foreignCheckBox.Location = new Point(282, 79);
            this.foreignCheckBox.Name = "foreignCheckBox";
            this.foreignCheckBox.Size = new Size(108, 17);
            this.foreignCheckBox.TabIndex = 10;
            this.foreignCheckBox.Text = "Áfamentes export";
            this.foreignCheckBox.ThreeState = true;
            this.foreignCheckBox.UseVisualStyleBackColor = true;
            // 
            // currencyBox
            // 
            this.currencyBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.currencyBox.FormattingEnabled = true;
            this.currencyBox.Items.AddRange(new object[] {
            "Magyar Forint",
            "Amerikai Dollár"});
            this.currencyBox.Location = new Point(129, 50);
            this.currencyBox.Name = "currencyBox";
            this.currencyBox.Size = new Size(127, 21);
            this.currencyBox.TabIndex = 3;
            // 
            // printedCheckBox
            // 
            this.printedCheckBox.AutoSize = true;
            this.printedCheckBox.Location = new Point(13, 135);
            this.printedCheckBox.Name = "printedCheckBox";
            this.printedCheckBox.Size = new Size(77, 17);
            this.printedCheckBox.TabIndex = 7;
            this.printedCheckBox.Text = "Nyomtatva";
            this.printedCheckBox.ThreeState = true;
            this.printedCheckBox.UseVisualStyleBackColor = true;
            // 
            // invoicenumCheckBox
            // 
            this.invoicenumCheckBox.AutoSize = true;
            this.invoicenumCheckBox.Location = new Point(13, 79);
            this.invoicenumCheckBox.Name = "invoicenumCheckBox";
            this.invoicenumCheckBox.Size = new Size(96, 17);
            this.invoicenumCheckBox.TabIndex = 4;
            this.invoicenumCheckBox.Text = "Számla száma:";
            this.invoicenumCheckBox.ThreeState = true;
            this.invoicenumCheckBox.UseVisualStyleBackColor = true;
            // 
            // ReceiveFilterForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(782, 477);
            this.Controls.Add(this.customGroupBox4);
            this.Controls.Add(this.customGroupBox3);
            this.Controls.Add(this.customGroupBox2);
            this.Controls.Add(this.customGroupBox1);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.headerPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ReceiveFilterForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Bevételezési bizonylatok szűrése";
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((ISupportInitialize)(this.formLogo)).EndInit();
            this.footerPanel.ResumeLayout(false);
            this.customGroupBox1.ResumeLayout(false);
            this.customGroupBox1.PerformLayout();
            this.customGroupBox2.ResumeLayout(false);
            this.customGroupBox2.PerformLayout();
            this.customGroupBox3.ResumeLayout(false);
            this.customGroupBox3.PerformLayout();
            ((ISupportInitialize)(this.fromPriceBox)).EndInit();
            ((ISupportInitialize)(this.toPriceBox)).EndInit();
            ((ISupportInitialize)(this.fromTotalpriceBox)).EndInit();
            ((ISupportInitialize)(this.toTotalpriceBox)).EndInit();
            this.customGroupBox4.ResumeLayout(false);
            this.customGroupBox4.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

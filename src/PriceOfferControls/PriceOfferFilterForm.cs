/*
 * Lets the user pick price-offer filter criteria and turns them into a single SQL-style condition
 * string. Each criterion pairs a three-state CheckBox with an input control. When filterBtn_Click
 * runs, it walks every pair, appends one condition per active box, joins them with AND, then
 * closes the form with OK. The caller shows the form as a dialog and reads FilterString once it
 * returns OK. reset and the clear button restore the defaults the constructor sets, and the close
 * button returns Cancel without rebuilding the string.
 */
using System;
using System.Windows.Forms;

namespace Szamlazo.PriceOfferControls
{
    /// <summary>
    /// Árajánlatok szűrőablaka.
    /// </summary>
    public class PriceOfferFilterForm : ExtendedForm
    {
        #region Konstruktorok

        // Alapértelmezett konstruktor
        public PriceOfferFilterForm(System.Data.DataSet currenciesDataSet)
        {
            // Szükséges a grafikus forma betöltéséhez.
            InitializeComponent();

            // DataSet regisztrálása
            this.currenciesDataSet = currenciesDataSet;

            // Fizetési mód comboBox inicializálása
            this.payMethodBox.Items.AddRange(Constants.paymethodTypes);
            // Index 0 is the "Nincs meghatározva" entry added in InitializeComponent, ahead of the
            // Constants.paymethodTypes items. filterBtn_Click relies on this order: index 0 means
            // no pay method, and index n means pay method n-1.
            this.payMethodBox.SelectedIndex = 0;

            // Állapot comboBox inicializálása
            this.statusSearchBox.SelectedIndex = 0;

            // Pénznem comboBox feltöltése
            currencyBox.DataSource = currenciesDataSet.Tables["currencies"];
            // The combo shows each row's name column, while SelectedValue returns the iso column.
            // filterBtn_Click compares that iso value against the currency field.
            currencyBox.DisplayMember = currenciesDataSet.Tables["currencies"].Columns["name"].ToString();
            currencyBox.ValueMember = currenciesDataSet.Tables["currencies"].Columns["iso"].ToString();

            // Országok feltöltése
            if (Constants.countries.Count == 0)
                countryBox.DropDownStyle = ComboBoxStyle.DropDown;
            else
                countryBox.Items.AddRange(Constants.countries.ToArray());

            // Alapország beállítása
            countryBox.Text = "Magyarország";

            // Numericboxok határainak beállítása
            fromPriceBox.Minimum = fromTotalpriceBox.Minimum = toPriceBox.Minimum = toTotalpriceBox.Minimum = decimal.MinValue;
            // NumericUpDown defaults to the range 0–100, which would clamp larger or negative
            // amounts. The chained assignment widens all four boxes to the full decimal range.
            fromPriceBox.Maximum = fromTotalpriceBox.Maximum = toPriceBox.Maximum = toTotalpriceBox.Maximum = decimal.MaxValue;
        }

        // Expandált konstruktor
        public PriceOfferFilterForm(System.Data.DataSet currenciesDataSet, int partnerid) 
            : this(currenciesDataSet)
        {
            // A Checked state produces "partnerid = …", so the form opens already restricted to
            // this partner.
            this.codeCheckBox.CheckState = CheckState.Checked;
            // Pads to the five characters codeBox allows, so 42 shows as "00042". Int32.TryParse
            // in filterBtn_Click turns it back into 42.
            this.codeBox.Text = partnerid.ToString().PadLeft(5, '0');
        }

        #endregion // Konstruktorok

        #region Property-k

        /// <summary>
        /// Holds the last string built by filterBtn_Click, or "" after reset. It stays null if
        /// neither has run. An empty string means no criterion was active.
        /// </summary>
        public string FilterString
        {
            get
            {
                return filterString;
            }
        }

        #endregion // Property-k

        #region Egyedi függvények

        // Szűrőszöveg összerakása
        private void filterBtn_Click(object sender, System.EventArgs e)
        {
            // Starting from empty keeps conditions from an earlier click from piling up. Each
            // block below appends one condition followed by " AND ". A Checked box adds the
            // matching condition; Indeterminate (for which Checked is also true) adds its
            // negation; Unchecked adds nothing. Date ranges are half-open, using the until date
            // plus one day as the exclusive bound, so offers from any time on the last day still
            // match. Amounts take the decimal's text with ',' turned into '.', so 1234,5 becomes
            // 1234.5.
            this.filterString = "";

            #region Árajánlat adatok szűrése

            // Árajánlat szám
            if (this.offernumCheckBox.Checked && this.offernumBox.TextLength > 0)
                if (this.offernumCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "offernum LIKE '%" + this.offernumBox.Text.Replace("'", "''") + "%' AND ";
                else
                    this.filterString += "offernum NOT LIKE '%" + this.offernumBox.Text.Replace("'", "''") + "%' AND ";

            #endregion // Árajánlat adatok szűrése

            #region Partner adatok szűrése

            // Partner kód
            int intbuffer;
            // If the text does not parse, a Checked box adds "partnerid = -1" instead of dropping
            // the criterion; an Indeterminate box adds nothing. For example, "12a" with Checked
            // yields "partnerid = -1 AND ".
            if (this.codeCheckBox.Checked && this.codeBox.TextLength > 0)
                if (Int32.TryParse(this.codeBox.Text, out intbuffer))
                {
                    // The parsed number goes in without quotes, so "00042" becomes "partnerid =
                    // 42".
                    if (this.codeCheckBox.CheckState == CheckState.Checked)
                        this.filterString += "partnerid = " + intbuffer + " AND ";
                    else
                        this.filterString += "partnerid <> " + intbuffer + " AND ";
                }
                else if (this.codeCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "partnerid = -1 AND ";
            
            // Partnernév
            if (this.nameCheckBox.Checked && this.nameBox.TextLength > 0)
                if (this.nameCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "partnername LIKE '%" + this.nameBox.Text.Replace("'", "''") + "%' AND ";
                else
                    this.filterString += "partnername NOT LIKE '%" + this.nameBox.Text.Replace("'", "''") + "%' AND ";

            // Ország
            if (this.countryCheckBox.Checked)
                if (this.countryCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "partnercountry = '" + this.countryBox.Text.Replace("'", "''") + "' AND ";
                else
                    this.filterString += "partnercountry <> '" + this.countryBox.Text.Replace("'", "''") + "' AND ";

            // Irányítószám
            if (this.areaCheckBox.Checked)
                if (this.areaBox.TextLength > 0 && IsValid.Areacode(this.areaBox.Text) || this.areaBox.TextLength == 0)
                    if (this.areaCheckBox.CheckState == CheckState.Checked)
                        this.filterString += "partnerarea = '" + this.areaBox.Text.Replace("'", "''") + "' AND ";
                    else
                        this.filterString += "partnerarea <> '" + this.areaBox.Text.Replace("'", "''") + "' AND ";

            // Város
            if (this.cityCheckBox.Checked && this.cityBox.TextLength > 0)
                if (this.cityCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "partnercity LIKE '%" + this.cityBox.Text.Replace("'", "''") + "%' AND ";
                else
                    this.filterString += "partnercity NOT LIKE '%" + this.cityBox.Text.Replace("'", "''") + "%' AND ";

            // Utca, hsz
            if (this.addressCheckBox.Checked && this.addressBox.TextLength > 0)
                if (this.addressCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "partneraddress LIKE '%" + this.addressBox.Text.Replace("'", "''") + "%' AND ";
                else
                    this.filterString += "partneraddress NOT LIKE '%" + this.addressBox.Text.Replace("'", "''") + "%' AND ";

            // Adószám
            if (this.taxnumCheckBox.Checked && this.taxnumBox.TextLength > 0)
                if (this.taxnumCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "partnertaxnum = '" + this.taxnumBox.Text.Replace("'", "''") + "' AND ";
                else
                    this.filterString += "partnertaxnum <> '" + this.taxnumBox.Text.Replace("'", "''") + "' AND ";
            
            // Pénzintézet
            if (this.bankCheckBox.Checked)
            {
                // An empty bank box is not skipped. Checked matches partners whose bank is '' and
                // Indeterminate matches those with any bank text.
                if (this.bankBox.TextLength > 0)
                    if (this.bankCheckBox.CheckState == CheckState.Checked)
                        this.filterString += "partnerbank LIKE '%" + this.bankBox.Text.Replace("'", "''") + "%' AND ";
                    else
                        this.filterString += "partnerbank NOT LIKE '%" + this.bankBox.Text.Replace("'", "''") + "%' AND ";
                else
                    if (this.bankCheckBox.CheckState == CheckState.Checked)
                        this.filterString += "partnerbank = '' AND ";
                    else
                        this.filterString += "partnerbank <> '' AND ";
            }

            // Banszámlaszám
            if (this.banCheckBox.Checked)
            {
                // The three parts are joined with hyphens, and an empty third part becomes eight
                // zeros. For example, "11111111", "22222222" and "" give
                // '11111111-22222222-00000000'. If all three boxes are empty, the value is
                // compared against ''.
                if (this.ban1Box.TextLength > 0 || this.ban2Box.TextLength > 0 || this.ban3Box.TextLength > 0)
                    if (this.banCheckBox.CheckState == CheckState.Checked)
                        this.filterString += "partnerban = '" + this.ban1Box.Text.Replace("'", "''") + "-" + this.ban2Box.Text.Replace("'", "''") + "-" + (ban3Box.TextLength > 0 ? this.ban3Box.Text.Replace("'", "''") : "00000000") + "' AND ";
                    else
                        this.filterString += "partnerban <> '" + this.ban1Box.Text.Replace("'", "''") + "-" + this.ban2Box.Text.Replace("'", "''") + "-" + (ban3Box.TextLength > 0 ? this.ban3Box.Text.Replace("'", "''") : "00000000") + "' AND ";
                else
                    if (this.ban1Box.TextLength == 0 && this.ban2Box.TextLength == 0 && this.ban3Box.TextLength == 0)
                        if (this.banCheckBox.CheckState == CheckState.Checked)
                            this.filterString += "partnerban = '' AND ";
                        else
                            this.filterString += "partnerban <> '' AND ";
            }

            // Közösségi adószám
            if (this.eutaxnumCheckBox.Checked)
                if (this.eutaxnumCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "partnereutaxnum = '" + this.eutaxnumSearchBox.Text.Replace("'", "''") + "' AND ";
                else
                    this.filterString += "partnereutaxnum <> '" + this.eutaxnumSearchBox.Text.Replace("'", "''") + "' AND ";

            #endregion // Partner adatok szűrése

            #region Dátumok szűrése

            // Árajánlat kelte
            if (this.offerDateCheckBox.Checked)
                if (this.offerDateCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "offerdate >= '" + this.fromOfferDatePicker.Value.ToString("yyyy-MM-dd") + "' AND offerdate < '" + this.untilOfferDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "' AND ";
                else
                    this.filterString += "(offerdate < '" + this.fromOfferDatePicker.Value.ToString("yyyy-MM-dd") + "' OR offerdate >= '" + this.untilOfferDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "') AND ";

            // Érvényességi határidő
            if (this.deadlineDateCheckBox.Checked)
                if (this.deadlineDateCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "deadlinedate >= '" + this.fromDeadlineDatePicker.Value.ToString("yyyy-MM-dd") + "' AND deadlinedate < '" + this.untilDeadlineDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "' AND ";
                else
                    this.filterString += "(deadlinedate < '" + this.fromDeadlineDatePicker.Value.ToString("yyyy-MM-dd") + "' OR deadlinedate >= '" + this.untilDeadlineDatePicker.Value.AddDays(1).ToString("yyyy-MM-dd") + "') AND ";

            #endregion // Dátumok szűrése

            #region Összeg szűrése

            // Nettó összeg
            if (this.priceCheckBox.Checked)
                if (this.priceCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "(price >= " + this.fromPriceBox.Value.ToString().Replace(',', '.') + " AND price <= " + this.toPriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                else
                    this.filterString += "(price < " + this.fromPriceBox.Value.ToString().Replace(',', '.') + " OR price > " + this.toPriceBox.Value.ToString().Replace(',', '.') + ") AND ";

            // Bruttó összeg
            if (this.totalpriceCheckBox.Checked)
                if (this.totalpriceCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "(totalprice >= " + this.fromTotalpriceBox.Value.ToString().Replace(',', '.') + " AND totalprice <= " + this.toTotalpriceBox.Value.ToString().Replace(',', '.') + ") AND ";
                else
                    this.filterString += "(totalprice < " + this.fromTotalpriceBox.Value.ToString().Replace(',', '.') + " OR totalprice > " + this.toTotalpriceBox.Value.ToString().Replace(',', '.') + ") AND ";

            #endregion // Összeg szűrése

            #region Egyebek szűrése
            
            // Fizetési mód
            if (this.payMethodCheckBox.Checked)
            {
                // Index 0 maps to IS NULL or IS NOT NULL. Any other index is shifted down by one,
                // so index 3 gives "paymethod = 2".
                if (this.payMethodCheckBox.CheckState == CheckState.Checked)
                    if (this.payMethodBox.SelectedIndex == 0)
                        this.filterString += "paymethod IS NULL AND ";
                    else
                        this.filterString += "paymethod = " + (this.payMethodBox.SelectedIndex - 1).ToString() + " AND ";
                else
                    if (this.payMethodBox.SelectedIndex == 0)
                        this.filterString += "paymethod IS NOT NULL AND ";
                    else
                        this.filterString += "paymethod <> " + (this.payMethodBox.SelectedIndex - 1).ToString() + " AND ";
            }
            
            // Nyomtatva
            if (this.printedCheckBox.Checked)
                if (this.printedCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "printcount > 0 AND ";
                else
                    this.filterString += "printcount = 0 AND ";

            // Pénznem
            if (currencyCheckBox.Checked)
                if (currencyCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "currency = '" + this.currencyBox.SelectedValue.ToString() + "' AND ";
                else
                    this.filterString += "currency <> '" + this.currencyBox.SelectedValue.ToString() + "' AND ";

            // Áfamentes export
            if (this.foreignCheckBox.Checked)
                    if (this.foreignCheckBox.CheckState == CheckState.Checked)
                        this.filterString += "currencyType = 1 AND ";
                    else
                        this.filterString += "currencyType = 0 AND ";

            // Állapot
            if (this.statusCheckBox.Checked)
                if (this.statusCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "status = " + this.statusSearchBox.SelectedIndex.ToString() + " AND ";
                else
                    this.filterString += "status <> " + this.statusSearchBox.SelectedIndex.ToString() + " AND ";

            // Every condition above ends in a quote, a digit, ')' or 'L'. None of these is in the
            // TrimEnd set below, so the trim strips only the final " AND ". With no active box the
            // string stays "".
            if (this.lockedCheckBox.Checked)
                if(this.lockedCheckBox.CheckState == CheckState.Checked)
                    this.filterString += "locked = 1 AND ";
                else
                    this.filterString += "locked = 0 AND ";

            #endregion // Egyebek szűrése

            // Utolsó AND kitérés törlése
            filterString = filterString.TrimEnd(new char[]{' ', 'A', 'N', 'D'});
            // OK tells the code that opened the dialog that FilterString now holds a fresh result.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        // Adatok alaphelyzetbe állítása
        public void reset()
        {
            // Clearing the field makes FilterString return "" instead of the last built filter.
            this.filterString = "";

            #region Partner adatok

            // Setting Checked to false also sets CheckState to Unchecked, so this criterion is
            // ignored on the next filter.
            this.codeCheckBox.Checked = false;
            // This also empties a code that the two-argument constructor filled in.
            this.codeBox.Text = "";

            this.nameCheckBox.Checked = false;
            this.nameBox.Text = "";

            this.countryCheckBox.Checked = false;
            // Restores the same default country text the constructor sets.
            this.countryBox.Text = "Magyarország";

            this.areaCheckBox.Checked = false;
            this.areaBox.Text = "";

            this.cityCheckBox.Checked = false;
            this.cityBox.Text = "";

            this.addressCheckBox.Checked = false;
            this.addressBox.Text = "";

            this.taxnumCheckBox.Checked = false;
            this.taxnumBox.Text = "";

            this.bankCheckBox.Checked = false;
            this.bankBox.Text = "";

            this.banCheckBox.Checked = false;
            this.ban1Box.Text = "";
            this.ban2Box.Text = "";
            this.ban3Box.Text = "";

            this.eutaxnumCheckBox.Checked = false;
            this.eutaxnumSearchBox.Text = "";
            #endregion // Partner adatok

            #region Dátumok

            this.offerDateCheckBox.Checked = false;
            // The chained assignment resets the deadline pickers here too, so deadlineDateCheckBox
            // below only needs its box cleared.
            this.fromOfferDatePicker.Value = this.untilOfferDatePicker.Value = this.fromDeadlineDatePicker.Value = this.untilDeadlineDatePicker.Value = System.DateTime.Now;

            this.deadlineDateCheckBox.Checked = false;

            #endregion // Dátumok

            #region Összeg

            this.priceCheckBox.Checked = false;
            // Zero lies inside the widened range set in the constructor, so the assignment is
            // accepted.
            this.fromPriceBox.Value = 0;
            this.toPriceBox.Value = 0;

            this.totalpriceCheckBox.Checked = false;
            this.fromTotalpriceBox.Value = 0;
            this.toTotalpriceBox.Value = 0;

            #endregion // Összeg

            #region Egyebek

            this.payMethodCheckBox.Checked = false;
            // Pay method goes back to index 0, as in the constructor.
            this.payMethodBox.SelectedIndex = 0;

            this.currencyCheckBox.Checked = false;
            // Index 0 is the first row of the currencies table bound in the constructor.
            this.currencyBox.SelectedIndex = 0;

            this.foreignCheckBox.Checked = false;

            this.offernumCheckBox.Checked = false;
            this.offernumBox.Text = "";

            this.printedCheckBox.Checked = false;

            this.statusCheckBox.Checked = false;
            // Index 0 is "Folyamatban". The status filter writes the raw index, so 0 is also the
            // stored status value used in the filter.
            this.statusSearchBox.SelectedIndex = 0;

            this.lockedCheckBox.Checked = false;

            #endregion // Egyebek
        }

        // Adatok alaphelyzetbe állítása
        private void clearFilterBtn_Click(object sender, System.EventArgs e)
        {
            // reset already empties filterString. The form stays open, so the user can set new
            // criteria and filter again.
            reset();
            this.filterString = "";
        }

        // Bezár gomb megnyomása
        private void closeBtn_Click(object sender, System.EventArgs e)
        {
            // With Cancel the caller should ignore FilterString, which still holds whatever the
            // last filter or reset left there.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion //Egyedi függvények

        #region Tagváltozók
        
        // Szűrő adatok
        private string filterString;
        /// <summary>
        /// Supplies the "currencies" table, with name and iso columns, that backs currencyBox.
        /// </summary>
        private System.Data.DataSet currenciesDataSet;
        #endregion // Tagváltozók

        #region Grafikus elemek
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Designer-created controls. filterBtn_Click and reset refer to the checkbox and value
        /// controls below by these names.
        /// </summary>
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label formTitle;
        private System.Windows.Forms.PictureBox formLogo;
        private System.Windows.Forms.Panel footerPanel;
        private SmallControlButton clearFilterBtn;
        private SmallControlButton closeBtn;
        private SmallControlButton filterBtn;
        private CustomGroupBox customGroupBox4;
        private System.Windows.Forms.CheckBox payMethodCheckBox;
        private System.Windows.Forms.ComboBox payMethodBox;
        private System.Windows.Forms.TextBox offernumBox;
        private System.Windows.Forms.CheckBox currencyCheckBox;
        private System.Windows.Forms.CheckBox foreignCheckBox;
        private System.Windows.Forms.ComboBox currencyBox;
        private System.Windows.Forms.CheckBox printedCheckBox;
        private System.Windows.Forms.CheckBox offernumCheckBox;
        private CustomGroupBox customGroupBox3;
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
        private CustomGroupBox customGroupBox2;
        private System.Windows.Forms.CheckBox offerDateCheckBox;
        private System.Windows.Forms.DateTimePicker fromOfferDatePicker;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox deadlineDateCheckBox;
        private System.Windows.Forms.DateTimePicker fromDeadlineDatePicker;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DateTimePicker untilDeadlineDatePicker;
        private System.Windows.Forms.DateTimePicker untilOfferDatePicker;
        private CustomGroupBox customGroupBox1;
        private System.Windows.Forms.CheckBox bankCheckBox;
        private System.Windows.Forms.CheckBox banCheckBox;
        /// <summary>
        /// The bank account number is split over ban1Box, ban2Box and ban3Box, each limited to
        /// eight characters. filterBtn_Click joins them with hyphens.
        /// </summary>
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
        /// <summary>
        /// MaxLength 5 matches the PadLeft(5, '0') used when the two-argument constructor fills
        /// this box.
        /// </summary>
        private System.Windows.Forms.TextBox codeBox;
        private System.Windows.Forms.CheckBox nameCheckBox;
        private System.Windows.Forms.TextBox eutaxnumSearchBox;
        private System.Windows.Forms.CheckBox eutaxnumCheckBox;
        /// <summary>
        /// Items are in the order Folyamatban, Elfogadva, Elutasítva, and their indexes are what
        /// the status condition compares.
        /// </summary>
        private System.Windows.Forms.ComboBox statusSearchBox;
        private System.Windows.Forms.CheckBox statusCheckBox;
        /// <summary>
        /// Like the printed and foreign boxes, Checked filters for 1 (or a positive count) and
        /// Indeterminate for 0.
        /// </summary>
        private System.Windows.Forms.CheckBox lockedCheckBox;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from a finalizer. The null
            // check covers the case where no container was created.
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The base form then disposes its child controls and window handle.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriceOfferFilterForm));
            this.headerPanel = new System.Windows.Forms.Panel();
            this.formTitle = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.clearFilterBtn = new Szamlazo.SmallControlButton();
            this.closeBtn = new Szamlazo.SmallControlButton();
            this.filterBtn = new Szamlazo.SmallControlButton();
            this.customGroupBox4 = new Szamlazo.CustomGroupBox();
            this.lockedCheckBox = new System.Windows.Forms.CheckBox();
            this.statusSearchBox = new System.Windows.Forms.ComboBox();
            this.statusCheckBox = new System.Windows.Forms.CheckBox();
            this.payMethodCheckBox = new System.Windows.Forms.CheckBox();
            this.payMethodBox = new System.Windows.Forms.ComboBox();
            this.offernumBox = new System.Windows.Forms.TextBox();
            this.currencyCheckBox = new System.Windows.Forms.CheckBox();
            this.foreignCheckBox = new System.Windows.Forms.CheckBox();
            this.currencyBox = new System.Windows.Forms.ComboBox();
            this.printedCheckBox = new System.Windows.Forms.CheckBox();
            this.offernumCheckBox = new System.Windows.Forms.CheckBox();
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
            this.offerDateCheckBox = new System.Windows.Forms.CheckBox();
            this.fromOfferDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.deadlineDateCheckBox = new System.Windows.Forms.CheckBox();
            this.fromDeadlineDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.untilDeadlineDatePicker = new System.Windows.Forms.DateTimePicker();
            this.untilOfferDatePicker = new System.Windows.Forms.DateTimePicker();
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
            this.headerPanel.TabIndex = 77;
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = System.Drawing.Color.Transparent;
            this.formTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new System.Drawing.Point(54, 20);
            this.formTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new System.Drawing.Size(192, 24);
            this.formTitle.TabIndex = 15;
            this.formTitle.Text = "Árajánlatok szűrése";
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
            this.clearFilterBtn.HotKey = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.Space) 
            | System.Windows.Forms.Keys.Shift));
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
            this.filterBtn.HotKey = System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Control;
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
            this.customGroupBox4.Controls.Add(this.lockedCheckBox);
            this.customGroupBox4.Controls.Add(this.statusSearchBox);
            this.customGroupBox4.Controls.Add(this.statusCheckBox);
            this.customGroupBox4.Controls.Add(this.payMethodCheckBox);
            this.customGroupBox4.Controls.Add(this.payMethodBox);
            this.customGroupBox4.Controls.Add(this.offernumBox);
            this.customGroupBox4.Controls.Add(this.currencyCheckBox);
            this.customGroupBox4.Controls.Add(this.foreignCheckBox);
            this.customGroupBox4.Controls.Add(this.currencyBox);
            this.customGroupBox4.Controls.Add(this.printedCheckBox);
            this.customGroupBox4.Controls.Add(this.offernumCheckBox);
            this.customGroupBox4.Location = new System.Drawing.Point(372, 247);
            this.customGroupBox4.Name = "customGroupBox4";
            this.customGroupBox4.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.customGroupBox4.Size = new System.Drawing.Size(416, 164);
            this.customGroupBox4.TabIndex = 3;
            // 
            // lockedCheckBox
            // 
            this.lockedCheckBox.AutoSize = true;
            this.lockedCheckBox.Location = new System.Drawing.Point(295, 52);
            this.lockedCheckBox.Name = "lockedCheckBox";
            this.lockedCheckBox.Size = new System.Drawing.Size(55, 17);
            this.lockedCheckBox.TabIndex = 10;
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
            this.statusSearchBox.Location = new System.Drawing.Point(129, 131);
            this.statusSearchBox.Name = "statusSearchBox";
            this.statusSearchBox.Size = new System.Drawing.Size(127, 21);
            this.statusSearchBox.TabIndex = 8;
            // 
            // statusCheckBox
            // 
            this.statusCheckBox.AutoSize = true;
            this.statusCheckBox.Location = new System.Drawing.Point(13, 135);
            this.statusCheckBox.Name = "statusCheckBox";
            this.statusCheckBox.Size = new System.Drawing.Size(61, 17);
            this.statusCheckBox.TabIndex = 7;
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
            this.payMethodBox.Location = new System.Drawing.Point(129, 23);
            this.payMethodBox.Name = "payMethodBox";
            this.payMethodBox.Size = new System.Drawing.Size(127, 21);
            this.payMethodBox.TabIndex = 1;
            // 
            // offernumBox
            // 
            this.offernumBox.Location = new System.Drawing.Point(129, 77);
            this.offernumBox.MaxLength = 14;
            this.offernumBox.Name = "offernumBox";
            this.offernumBox.Size = new System.Drawing.Size(127, 20);
            this.offernumBox.TabIndex = 5;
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
            this.foreignCheckBox.TabIndex = 9;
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
            this.currencyBox.Location = new System.Drawing.Point(129, 50);
            this.currencyBox.Name = "currencyBox";
            this.currencyBox.Size = new System.Drawing.Size(127, 21);
            this.currencyBox.TabIndex = 3;
            // 
            // printedCheckBox
            // 
            this.printedCheckBox.AutoSize = true;
            this.printedCheckBox.Location = new System.Drawing.Point(13, 106);
            this.printedCheckBox.Name = "printedCheckBox";
            this.printedCheckBox.Size = new System.Drawing.Size(77, 17);
            this.printedCheckBox.TabIndex = 6;
            this.printedCheckBox.Text = "Nyomtatva";
            this.printedCheckBox.ThreeState = true;
            this.printedCheckBox.UseVisualStyleBackColor = true;
            // 
            // offernumCheckBox
            // 
            this.offernumCheckBox.AutoSize = true;
            this.offernumCheckBox.Location = new System.Drawing.Point(13, 79);
            this.offernumCheckBox.Name = "offernumCheckBox";
            this.offernumCheckBox.Size = new System.Drawing.Size(103, 17);
            this.offernumCheckBox.TabIndex = 4;
            this.offernumCheckBox.Text = "Árajánlat száma:";
            this.offernumCheckBox.ThreeState = true;
            this.offernumCheckBox.UseVisualStyleBackColor = true;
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
            this.customGroupBox2.Controls.Add(this.offerDateCheckBox);
            this.customGroupBox2.Controls.Add(this.fromOfferDatePicker);
            this.customGroupBox2.Controls.Add(this.label7);
            this.customGroupBox2.Controls.Add(this.label13);
            this.customGroupBox2.Controls.Add(this.deadlineDateCheckBox);
            this.customGroupBox2.Controls.Add(this.fromDeadlineDatePicker);
            this.customGroupBox2.Controls.Add(this.label8);
            this.customGroupBox2.Controls.Add(this.label14);
            this.customGroupBox2.Controls.Add(this.untilDeadlineDatePicker);
            this.customGroupBox2.Controls.Add(this.untilOfferDatePicker);
            this.customGroupBox2.Location = new System.Drawing.Point(372, 71);
            this.customGroupBox2.Name = "customGroupBox2";
            this.customGroupBox2.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.customGroupBox2.Size = new System.Drawing.Size(416, 81);
            this.customGroupBox2.TabIndex = 1;
            // 
            // offerDateCheckBox
            // 
            this.offerDateCheckBox.AutoSize = true;
            this.offerDateCheckBox.Location = new System.Drawing.Point(13, 25);
            this.offerDateCheckBox.Name = "offerDateCheckBox";
            this.offerDateCheckBox.Size = new System.Drawing.Size(96, 17);
            this.offerDateCheckBox.TabIndex = 0;
            this.offerDateCheckBox.Text = "Árajánlat kelte:";
            this.offerDateCheckBox.ThreeState = true;
            this.offerDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // fromOfferDatePicker
            // 
            this.fromOfferDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromOfferDatePicker.Location = new System.Drawing.Point(152, 23);
            this.fromOfferDatePicker.Name = "fromOfferDatePicker";
            this.fromOfferDatePicker.Size = new System.Drawing.Size(100, 20);
            this.fromOfferDatePicker.TabIndex = 1;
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
            // deadlineDateCheckBox
            // 
            this.deadlineDateCheckBox.AutoSize = true;
            this.deadlineDateCheckBox.Location = new System.Drawing.Point(13, 52);
            this.deadlineDateCheckBox.Name = "deadlineDateCheckBox";
            this.deadlineDateCheckBox.Size = new System.Drawing.Size(133, 17);
            this.deadlineDateCheckBox.TabIndex = 6;
            this.deadlineDateCheckBox.Text = "Érvényességi határidő:";
            this.deadlineDateCheckBox.ThreeState = true;
            this.deadlineDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // fromDeadlineDatePicker
            // 
            this.fromDeadlineDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromDeadlineDatePicker.Location = new System.Drawing.Point(152, 49);
            this.fromDeadlineDatePicker.Name = "fromDeadlineDatePicker";
            this.fromDeadlineDatePicker.Size = new System.Drawing.Size(100, 20);
            this.fromDeadlineDatePicker.TabIndex = 7;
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
            // untilDeadlineDatePicker
            // 
            this.untilDeadlineDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.untilDeadlineDatePicker.Location = new System.Drawing.Point(285, 49);
            this.untilDeadlineDatePicker.Name = "untilDeadlineDatePicker";
            this.untilDeadlineDatePicker.Size = new System.Drawing.Size(100, 20);
            this.untilDeadlineDatePicker.TabIndex = 8;
            // 
            // untilOfferDatePicker
            // 
            this.untilOfferDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.untilOfferDatePicker.Location = new System.Drawing.Point(285, 23);
            this.untilOfferDatePicker.Name = "untilOfferDatePicker";
            this.untilOfferDatePicker.Size = new System.Drawing.Size(100, 20);
            this.untilOfferDatePicker.TabIndex = 2;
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
            this.eutaxnumSearchBox.TabIndex = 25;
            // 
            // eutaxnumCheckBox
            // 
            this.eutaxnumCheckBox.AutoSize = true;
            this.eutaxnumCheckBox.Location = new System.Drawing.Point(13, 266);
            this.eutaxnumCheckBox.Name = "eutaxnumCheckBox";
            this.eutaxnumCheckBox.Size = new System.Drawing.Size(122, 17);
            this.eutaxnumCheckBox.TabIndex = 24;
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
            // PriceOfferFilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(795, 477);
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
            this.Name = "PriceOfferFilterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Árajánlatok szűrése";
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
        #endregion

        #endregion // Grafikus elemek
    }
}

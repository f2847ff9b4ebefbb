/*
 * Builds and edits a payment-request document in one form: buyer fields, document data, an item
 * grid and price totals. The base constructor loads tax, unit and currency lookup data through
 * DB.Interface, and on any failure sets forceclose and closes the form. The other constructors
 * then read a stored document, add a product, load a partner, or copy a BasicDocument.
 * ProFormaForm_Shown moves the stored header into the controls and rebuilds grid rows; for
 * unlocked drafts it first reconciles item prices with current product prices and exchange rates.
 * The totals are then recomputed through Document.calculatePrices, and TextChanged handlers mark
 * the form dirty and rerun partner validation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Szamlazo.SharedControls;
using Szamlazo.InvoiceControls;

namespace Szamlazo.ProFormaControls
{
    public partial class ProFormaForm : ExtendedForm
    {
        /// <summary>
        /// Holds the "proformaitems" table, whose columns
        /// Document.SetProFormaItemsDataSetTableAndColumns defines. Its rows become grid rows
        /// through addNewItem and are summed into the price boxes by Document.calculatePrices.
        /// </summary>
        public DataSet itemsDataSet;
        /// <summary>
        /// Filled only by readProForma in the id constructor. ProFormaForm_Shown checks
        /// Tables.Count &gt; 0 to tell a stored document apart from a new one.
        /// </summary>
        private DataSet proformaDataSet;
        /// <summary>
        /// Lookup sets loaded once in the base constructor. The currencies table is bound to
        /// currencyBox and is also queried by iso for its "value" and "lastupdate" columns.
        /// </summary>
        public DataSet taxDataSet;
        public DataSet unitDataSet;
        public DataSet currenciesDataSet;

        private selectPartnerForm partnerForm;
        private selectProductForm productForm;
        private SelectCommentForm commentForm;
        private AddItemForm addForm;

        /// <summary>
        /// When true, calculatePricesInDataSet uses a zero tax rate. It is set from doc.foreign or
        /// from the stored currencyType column.
        /// </summary>
        private bool isForeign = false;
        /// <summary>
        /// True when the stored row's "locked" column equals 1. A locked document keeps its stored
        /// prices and is shown read-only.
        /// </summary>
        private bool locked = false;
        /// <summary>
        /// Set only after both the header and the items of a stored document were read.
        /// ProFormaForm_Shown uses it to pick the subtitle.
        /// </summary>
        private bool editMode = false;
        private bool isDirty = false;
        /// <summary>
        /// Switched on only as the last step of ProFormaForm_Shown, after the initial rows have
        /// been added to the grid.
        /// </summary>
        private bool sortItems = false;

        private double partnerDiscount = 0.0;

        /// <summary>
        /// Built by loadTaxes, one Tax per row of the taxes table, in table order.
        /// </summary>
        private List<Tax> taxes;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private ExtendedGridView itemsView;
        private TableLayoutPanel footerLP;
        private CustomGroupBox formGroupBox;
        private LargeControlButton closeBtn;
        private CustomGroupBox documentGroupBox;
        private LargeControlButton saveBtn;
        private LargeControlButton resetBtn;
        private LargeControlButton printBnt;
        private LargeControlButton previewBtn;
        private LargeControlButton lockBtn;
        private CustomGroupBox commentGroupBox;
        private TextBox commentBox;
        private ToolStrip toolStrip1;
        private ToolStripButton commentTemplatesBtn;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton editCommentBtn;
        private CustomGroupBox itemGroupBox;
        private LargeControlButton addNewBtn;
        private LargeControlButton deleteBtn;
        private LargeControlButton copyBtn;
        private LargeControlButton modifyBtn;
        private LargeControlButton addBtn;
        private TableLayoutPanel headerLP;
        private Panel panel2;
        private Label formTitle;
        private Label formTitleLabel2;
        private PictureBox formLogo;
        private Label formSubTitle;
        private Panel panel1;
        private HeaderButton optionsBtn;
        private HeaderButton helpBtn;
        private CustomGroupBox buyerGroupBox;
        private TableLayoutPanel buyerTableLayoutPanel;
        private Button selectPartnerBtn;
        private Label label10;
        private TextBox cityBox;
        private Label label8;
        private Label label1;
        private TextBox nameBox;
        private TextBox codeBox;
        private TextBox bankBox;
        private Label label9;
        private TextBox ban3Box;
        private TextBox addressBox;
        private Label label2;
        private TextBox areaBox;
        private Label label11;
        private TextBox ban2Box;
        private TextBox ban1Box;
        private Label label4;
        private Label label5;
        private Label label3;
        private TextBox eutaxnumBox;
        private Label label6;
        private TextBox ibanBox;
        private TextBox swiftBox;
        private ComboBox countryBox;
        private Label label12;
        private Label label13;
        private Button clearPartnerBtn;
        private Button savePartnerBtn;
        private CustomGroupBox documentDataBroupBox;
        private CheckBox foreignBox;
        private Button noPayMethodBtn;
        private CheckBox bilanguageBox;
        private ComboBox statusBox;
        private Label label7;
        private Label offerDateLbl;
        private Label completeDateLbl;
        private DateTimePicker proformaDatePicker;
        private DateTimePicker payDatePicker;
        private Label paymethodLbl;
        private ComboBox payMethodBox;
        private Label currencyLbl;
        private ComboBox currencyBox;
        private CustomGroupBox printGroupBox;
        private Label printCountLbl;
        private CustomGroupBox priceGroupBox;
        private Button exchangeRateBtn;
        private Label label21;
        private TextBox priceBox;
        private Label label22;
        private TextBox taxBox;
        private Label label23;
        private TextBox totalPriceBox;
        private ToolTip errorToolTip;
        private TextBox ordernumBox;
        private Label label14;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem újToolStripMenuItem;
        private ToolStripMenuItem újToolStripMenuItem1;
        private ToolStripMenuItem módosítToolStripMenuItem;
        private ToolStripMenuItem másolToolStripMenuItem;
        private ToolStripMenuItem törölToolStripMenuItem;
        private MaskedTextBox taxnumBox;
        private ToolTip infoToolTip;
        private DataGridViewTextBoxColumn pid;
        private DataGridViewTextBoxColumn entryid;
        private DataGridViewTextBoxColumn code;
        private DataGridViewTextBoxColumn name;
        private DataGridViewTextBoxColumn engname;
        private DataGridViewTextBoxColumn importnum;
        private DataGridViewTextBoxColumn group;
        private NumericColumn quantity;
        private DataGridViewComboBoxColumn unit;
        private NumericColumn price;
        private NumericColumn taxprice;
        private NumericColumn discount;
        private DataGridViewTextBoxColumn value;
        private DataGridViewComboBoxColumn taxpercentage;
        private DataGridViewTextBoxColumn taxvalue;
        private DataGridViewTextBoxColumn subtotal;
        private CheckBox atsightBox;

        /// <summary>
        /// ISO code of the currency last applied to the document. It starts as HUF and is updated
        /// when a document is copied or a stored one is shown.
        /// </summary>
        private string oldSelectedCurrency = "HUF";

        /// <summary>
        /// The steps run in a fixed order: controls first, then lookup data, then defaults. The
        /// currency table must be bound before SelectedValue is set to "HUF", and setEditable runs
        /// last because it reads currencyBox.SelectedValue.
        /// </summary>
        public ProFormaForm()
        {
            InitializeComponent();

            // With no country list the box allows free typing, so the default country name below
            // can still be shown as text.
            if (Constants.countries.Count == 0)
                countryBox.DropDownStyle = ComboBoxStyle.DropDown;
            else
                countryBox.Items.AddRange(Constants.countries.ToArray());
            countryBox.Text = "Magyarország";

            // The mask holds 8 digits, 1 digit and 2 digits. validatePartner trims the mask's
            // spaces and dashes before it tests the number.
            taxnumBox.Mask = "00000000-0-00";

            payMethodBox.Items.AddRange(Constants.paymethodTypes);

            itemsDataSet = new DataSet();
            Document.SetProFormaItemsDataSetTableAndColumns(itemsDataSet);
            taxDataSet = new DataSet();
            unitDataSet = new DataSet();
            proformaDataSet = new DataSet();
            currenciesDataSet = new DataSet();
            // Each check stops the rest of the setup once the form is closed. The load helpers
            // already set forceclose and call Close on failure; these branches do the same before
            // returning.
            if (!DB.Interface.checkGlobalSettings())
            {
                forceclose = true;
                Close();
                return;
            }
            if (!loadTaxes())
            {
                forceclose = true;
                Close();
                return;
            }
            if (!loadUnits())
            {
                forceclose = true;
                Close();
                return;
            }
            if (!loadCurrencies())
            {
                forceclose = true;
                Close();
                return;
            }

            currencyBox.SelectedValue = "HUF";
            // The second flag is true whenever SelectedIndex is not 0, including -1 when no
            // payment method is chosen.
            Document.calculatePrices(itemsDataSet.Tables["proformaitems"], (currencyBox.SelectedValue.ToString() == "HUF"), payMethodBox.SelectedIndex != 0,
                ref priceBox, ref taxBox, ref totalPriceBox);
            statusBox.SelectedIndex = 0;

            // Opens the taxprice column's Minimum and Maximum to the full double range, so any
            // gross unit price, negative included, can be entered.
            taxprice.Minimum = double.MinValue;
            taxprice.Maximum = double.MaxValue;

            setEditable(true);
        }

        /// <summary>
        /// Only reads the data here; the controls are filled later in ProFormaForm_Shown. editMode
        /// turns on only if both reads succeed.
        /// </summary>
        public ProFormaForm(int proformaid)
            : this()
        {
            if (!DB.Interface.readProForma(proformaDataSet, proformaid))
            {
                forceclose = true;
                Close();
                return;
            }
            if (!DB.Interface.readProFormaItems(itemsDataSet, proformaid))
            {
                forceclose = true;
                Close();
                return;
            }

            editMode = true;
        }

        /// <summary>
        /// Starts a new document whose grid already holds the given product.
        /// </summary>
        public ProFormaForm(Product product)
            : this()
        {
            addItem(product);
        }

        /// <summary>
        /// Starts a new document with the buyer fields filled from the given partner.
        /// </summary>
        public ProFormaForm(Partner partner)
            : this()
        {
            loadPartner(partner);
        }

        /// <summary>
        /// Copies payment method, currency, order number, foreign flag and comment from an existing
        /// document, then loads the partner and adds each product.
        /// </summary>
        public ProFormaForm(BasicDocument doc, Partner partner, Product[] products): this()
        {
            // The base constructor may already have closed the form after a failed load; nothing
            // more is filled in then.
            if (this.forceclose)
                return;
            // The enum value is used directly as the combo box index, so the enum order must match
            // the order of Constants.paymethodTypes.
            payMethodBox.SelectedIndex = (int)doc.paymethod;
            currencyBox.SelectedValue = doc.currencyISO;
            oldSelectedCurrency = doc.currencyISO;
            ordernumBox.Text = doc.orderNum;
            if (doc.currencyISO != "HUF")
            {
                exchangeRateBtn.Enabled = true;
                // Takes the first currency row with this iso. The button reads, for example, "1
                // EUR = 380 HUF". The busy image marks a rate whose lastupdate is before today.
                var crow = currenciesDataSet.Tables["currencies"].Select("iso='" + doc.currencyISO + "'")[0];
                exchangeRateBtn.Text = "1 " + doc.currencyISO + " = " + crow["value"].ToString() + " HUF";
                if (System.Convert.ToDateTime(crow["lastupdate"]).Date < System.DateTime.Now.Date)
                    exchangeRateBtn.Image = Properties.Resources.busy;

                double tempVal = Convert.ToDouble(crow["value"]);
                for (int i = 0; i < products.Length; i++)
                {
                    // Rescales prices from the document's rate to today's rate so their HUF value
                    // stays the same. Example: price 10, document rate 400, current rate 380 gives
                    // 10 × 400 / 380 ≈ 10.53. This changes the elements of the array that was
                    // passed in.
                    products[i].price *= doc.currencyValue / tempVal;
                }
            }
            isForeign = doc.foreign;
            foreignBox.Checked = doc.foreign;
            commentBox.Text = doc.comment;
            loadPartner(partner);
            foreach (Product item in products)
            {
                addItem(item);
            }
        }

        #region Load form

        /// <summary>
        /// Runs only when a stored document was read. It copies every header column into its
        /// control, then rebuilds the grid from itemsDataSet and recomputes totals.
        /// </summary>
        private void ProFormaForm_Shown(object sender, EventArgs e)
        {
            if (proformaDataSet.Tables.Count > 0 && proformaDataSet.Tables["proformas"].Rows.Count > 0)
            {
                locked = Convert.ToInt32(proformaDataSet.Tables["proformas"].Rows[0]["locked"]) == 1;
                proformaDatePicker.Value = Convert.ToDateTime(proformaDataSet.Tables["proformas"].Rows[0]["proformadate"]);
                // A null paydate means payment at sight: the date picker is unchecked and
                // atsightBox is checked.
                if (proformaDataSet.Tables["proformas"].Rows[0]["paydate"] == DBNull.Value)
                {
                    payDatePicker.Checked = false;
                    atsightBox.Checked = true;
                }
                else
                {
                    payDatePicker.Checked = true;
                    atsightBox.Checked = false;
                    payDatePicker.Value = DateTime.Parse(proformaDataSet.Tables["proformas"].Rows[0]["paydate"].ToString());
                }
                statusBox.SelectedIndex = Convert.ToInt32(proformaDataSet.Tables["proformas"].Rows[0]["status"]);
                // A null paymethod leaves the combo with no selection (-1).
                payMethodBox.SelectedIndex = proformaDataSet.Tables["proformas"].Rows[0]["paymethod"] == DBNull.Value ? -1 : Convert.ToInt32(proformaDataSet.Tables["proformas"].Rows[0]["paymethod"]);
                currencyBox.SelectedValue = proformaDataSet.Tables["proformas"].Rows[0]["currency"];
                oldSelectedCurrency = proformaDataSet.Tables["proformas"].Rows[0]["currency"].ToString();
                // A currencyType of 0 means a domestic document; any other value marks it foreign,
                // which zeroes tax in calculatePricesInDataSet.
                if (Convert.ToInt16(proformaDataSet.Tables["proformas"].Rows[0]["currencyType"]) == 0)
                {
                    foreignBox.Checked = false;
                    isForeign = false;
                }
                else
                {
                    foreignBox.Checked = true;
                    isForeign = true;
                }
                bilanguageBox.Checked = Convert.ToInt32(proformaDataSet.Tables["proformas"].Rows[0]["bilanguage"]) == 1;
                commentBox.Text = proformaDataSet.Tables["proformas"].Rows[0]["comment"].ToString();
                printCountLbl.Text = Convert.ToInt32(proformaDataSet.Tables["proformas"].Rows[0]["printcount"]) == 0 ? "Nyomtatva: nem" : "Nyomtatva: " + proformaDataSet.Tables["proformas"].Rows[0]["printcount"].ToString() + " példány";
                ordernumBox.Text = proformaDataSet.Tables["proformas"].Rows[0]["ordernum"].ToString();
       
                // The partner id is shown zero-padded to five digits; for example, 42 becomes
                // "00042". A null id leaves the box empty.
                codeBox.Text = proformaDataSet.Tables["proformas"].Rows[0]["partnerid"] == DBNull.Value ? "" : proformaDataSet.Tables["proformas"].Rows[0]["partnerid"].ToString().PadLeft(5, '0');
                nameBox.Text = proformaDataSet.Tables["proformas"].Rows[0]["partnername"].ToString();
                countryBox.Text = proformaDataSet.Tables["proformas"].Rows[0]["partnercountry"].ToString();
                areaBox.Text = proformaDataSet.Tables["proformas"].Rows[0]["partnerarea"].ToString();
                cityBox.Text = proformaDataSet.Tables["proformas"].Rows[0]["partnercity"].ToString();
                addressBox.Text = proformaDataSet.Tables["proformas"].Rows[0]["partneraddress"].ToString();
                // The mask must be set before Text, so a domestic tax number is laid into the mask
                // and a foreign one is taken as free text.
                taxnumBox.Mask = (proformaDataSet.Tables["proformas"].Rows[0]["partnercountry"].ToString() == "Magyarország")?"00000000-0-00":"";
                taxnumBox.Text = proformaDataSet.Tables["proformas"].Rows[0]["partnertaxnum"].ToString();
                bankBox.Text = proformaDataSet.Tables["proformas"].Rows[0]["partnerbank"].ToString();
                // The account number is stored as dash-separated parts, for example
                // "11111111-22222222-33333333". The boxes are filled only when there are at least
                // three parts; otherwise they stay empty.
                string[] pbanStrings = proformaDataSet.Tables["proformas"].Rows[0]["partnerban"].ToString().Split('-');
                if (pbanStrings.Length > 2)
                {
                    ban1Box.Text = pbanStrings[0];
                    ban2Box.Text = pbanStrings[1];
                    ban3Box.Text = pbanStrings[2];
                }
                eutaxnumBox.Text = proformaDataSet.Tables["proformas"].Rows[0]["partnereutaxnum"].ToString();
                ibanBox.Text = proformaDataSet.Tables["proformas"].Rows[0]["partneriban"].ToString();
                swiftBox.Text = proformaDataSet.Tables["proformas"].Rows[0]["partnerswift"].ToString();

                // A locked document shows its rows exactly as stored, with no price
                // reconciliation, and then every input is disabled.
                if (locked)
                {
                    proformaDatePicker.Value = Convert.ToDateTime(proformaDataSet.Tables["proformas"].Rows[0]["proformadate"]);
                    itemsView.Rows.Clear();
                    foreach (DataRow item in itemsDataSet.Tables["proformaitems"].Rows)
                    {
                        addNewItem(item);
                    }
                    setEditable(false);
                }
                else
                {
                    // A draft gets today's date and the current footer setting in place of the
                    // stored ones.
                    proformaDatePicker.Value = DateTime.Now;
                    proformaDataSet.Tables["proformas"].Rows[0]["footinfo"] = Settings.Proforma.Footinfo;
                    itemsView.Rows.Clear();
                    int productid = 0;
                    Product item;
                    Dictionary<int, Product> dict = new Dictionary<int, Product>();
                    // Today's rate for the stored currency. Stored prices are converted through
                    // HUF into this rate.
                    double currval = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + proformaDataSet.Tables["proformas"].Rows[0]["currency"].ToString() + "'")[0]["value"]);
                    for (int i = 0; i < itemsDataSet.Tables["proformaitems"].Rows.Count; i++)
                    {
                        productid = Convert.ToInt32(itemsDataSet.Tables["proformaitems"].Rows[i]["productid"]);
                        if (productid > 0)
                        {
                            // Caches each product by id so a product used on several rows is read
                            // only once. If a read fails, that row keeps its stored price.
                            if (!dict.ContainsKey(productid) && DB.Interface.readProduct(productid, false, out item))
                            {
                                dict.Add(productid, item);
                            }
                            if (dict.ContainsKey(productid))
                            {
                                // Converts the stored price to HUF with the stored rate and
                                // compares it with the product table's HUF price to two decimals.
                                // Example: 10 at rate 400 gives 4000.00; with a table price of
                                // 4200 the user is asked. Yes stores 4200 / currval, No stores
                                // 4000 / currval, and an equal price stores 4000 / currval.
                                double originalPriceInHUF = Convert.ToDouble(itemsDataSet.Tables["proformaitems"].Rows[i]["productprice"]) * Convert.ToDouble(proformaDataSet.Tables["proformas"].Rows[0]["currencyValue"]);
                                double productHuf = dict[productid].price;
                                double productOrigCurr = dict[productid].price / currval;
                                if (String.Format("{0:0.00}", originalPriceInHUF) != String.Format("{0:0.00}", productHuf))
                                {
                                    if (MessageBox.Show("A következő termék forintban kifejezett ára nem egyezik meg a termékek táblában található árral.\n\n" +
                                        "Cikkszám: " + dict[productid].code + "\n" +
                                        "Megnevezés: " + dict[productid].name + "\n" +
                                        "Számlán szereplő ár (forintra váltva): " + String.Format("{0:0.00}", originalPriceInHUF) + "\n" +
                                        "Termékek törzsben szereplő ár: " + String.Format("{0:0.00}", productHuf) + "\n\n" +
                                        "Lecseréljem a termékek táblában található árra?",
                                        "Árváltozás", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                        itemsDataSet.Tables["proformaitems"].Rows[i]["productprice"] = productOrigCurr;
                                    else
                                        itemsDataSet.Tables["proformaitems"].Rows[i]["productprice"] = originalPriceInHUF / currval;
                                }
                                else
                                    itemsDataSet.Tables["proformaitems"].Rows[i]["productprice"] = originalPriceInHUF / currval;
                            }

                        }
                        // Every row is added to the grid, including rows with no product id, which
                        // keep their stored price.
                        addNewItem(itemsDataSet.Tables["proformaitems"].Rows[i]);
                    }

                    // The header now carries today's rate, matching the converted prices.
                    // AcceptChanges marks the rewritten item rows as unchanged.
                    proformaDataSet.Tables["proformas"].Rows[0]["currencyValue"] = currval;
                    itemsDataSet.Tables["proformaitems"].AcceptChanges();

                    if (currencyBox.SelectedValue.ToString() != "HUF")
                    {
                        exchangeRateBtn.Enabled = true;
                        DateTime lastUpdate = Convert.ToDateTime(currenciesDataSet.Tables["currencies"].Select("iso = '" + proformaDataSet.Tables["proformas"].Rows[0]["currency"].ToString() + "'")[0]["lastupdate"]);
                        if (lastUpdate.Date < DateTime.Now.Date)
                            exchangeRateBtn.Image = Properties.Resources.busy;
                    }
                }
                // A locked document shows its stored rate, while a draft shows today's rate
                // written back just above.
                if (proformaDataSet.Tables["proformas"].Rows[0]["currency"].ToString() == "HUF")
                    exchangeRateBtn.Text = "";
                else
                    exchangeRateBtn.Text = "1 " + proformaDataSet.Tables["proformas"].Rows[0]["currency"].ToString() + " = " + proformaDataSet.Tables["proformas"].Rows[0]["currencyValue"].ToString() + " HUF";

                Document.calculatePrices(itemsDataSet.Tables["proformaitems"], (currencyBox.SelectedValue.ToString() == "HUF"), payMethodBox.SelectedIndex != 0,
                    ref priceBox, ref taxBox, ref totalPriceBox);
            }

            // Filling the controls fired their TextChanged handlers, which set the form dirty;
            // this clears that state so only user edits count.
            setUnDirty();
            // A locked document shows its number and status text. A draft or a new document gets a
            // fixed subtitle.
            if (editMode)
            {
                if (locked)
                    formSubTitle.Text = proformaDataSet.Tables["proformas"].Rows[0]["proformanum"].ToString() + " - " + statusBox.Text;
                else
                    formSubTitle.Text = "Piszkozat díjbekérő";
            }
            else
                formSubTitle.Text = "Új díjbekérő";

            // Set after the grid is fully built, so the loading steps above run before it is on.
            sortItems = true;
        }

        #endregion

        #region Set up form

        /// <summary>
        /// Switches every buyer, document, item and comment input together. Some text boxes also
        /// change BackColor between Window and Control, so their read-only state is visible.
        /// </summary>
        private void setEditable(bool editable)
        {
            nameBox.ReadOnly = !editable;
            areaBox.BackColor = editable ? SystemColors.Window : SystemColors.Control;
            areaBox.ReadOnly = !editable;
            countryBox.Enabled = editable;
            cityBox.ReadOnly = !editable;
            addressBox.ReadOnly = !editable;
            taxnumBox.BackColor = editable ? SystemColors.Window : SystemColors.Control;
            taxnumBox.ReadOnly = !editable;
            bankBox.ReadOnly = !editable;
            swiftBox.BackColor = editable ? SystemColors.Window : SystemColors.Control;
            swiftBox.ReadOnly = !editable;
            ibanBox.BackColor = editable ? SystemColors.Window : SystemColors.Control;
            ibanBox.ReadOnly = !editable;
            ban1Box.BackColor = editable ? SystemColors.Window : SystemColors.Control;
            ban1Box.ReadOnly = !editable;
            ban2Box.BackColor = editable ? SystemColors.Window : SystemColors.Control;
            ban2Box.ReadOnly = !editable;
            ban3Box.BackColor = editable ? SystemColors.Window : SystemColors.Control;
            ban3Box.ReadOnly = !editable;
            eutaxnumBox.ReadOnly = !editable;

            selectPartnerBtn.Enabled = editable;
            savePartnerBtn.Enabled = editable;
            clearPartnerBtn.Enabled = editable;

            // The exchange-rate button is enabled only for a currency other than HUF, so the
            // currency table must already be bound when this runs.
            exchangeRateBtn.Enabled = (currencyBox.SelectedValue.ToString() != "HUF") & editable;
            payDatePicker.Enabled = editable;
            atsightBox.Enabled = editable;
            ordernumBox.ReadOnly = !editable;
            noPayMethodBtn.Enabled = editable;
            payMethodBox.Enabled = editable;
            bilanguageBox.Enabled = editable;
            currencyBox.Enabled = editable;
            foreignBox.Enabled = editable;

            addNewBtn.Enabled = editable;
            újToolStripMenuItem1.Enabled = editable;

            addBtn.Enabled = editable;
            újToolStripMenuItem.Enabled = editable;

            modifyBtn.Enabled = editable;
            módosítToolStripMenuItem.Enabled = editable;

            deleteBtn.Enabled = editable;
            törölToolStripMenuItem.Enabled = editable;

            copyBtn.Enabled = editable;
            másolToolStripMenuItem.Enabled = editable;

            // When the serial status is Expired, saving and locking stay disabled even on an
            // editable form.
            if (Settings.Serial.Status != SerialStatus.Expired)
            {
                saveBtn.Enabled = editable;
                lockBtn.Enabled = editable;
            }
            else
            {
                saveBtn.Enabled = false;
                lockBtn.Enabled = false;
            }

            itemsView.ReadOnly = !editable;
            commentBox.ReadOnly = !editable;
            toolStrip1.Enabled = editable;
        }

        #endregion

        #region Load classes

        /// <summary>
        /// Clears and re-reads the taxes table, then rebuilds the taxes list with one Tax per row,
        /// using the name and percentage columns. On a read failure it closes the form and returns
        /// false.
        /// </summary>
        private bool loadTaxes()
        {
            taxDataSet.Clear();
            if (!DB.Interface.readTaxes(taxDataSet))
            {
                forceclose = true;
                Close();
                return false;
            }
            taxes = new List<Tax>(taxDataSet.Tables["taxes"].Rows.Count);
            foreach (DataRow item in taxDataSet.Tables["taxes"].Rows)
            {
                taxes.Add(new Tax(item["name"].ToString(), Convert.ToDouble(item["percentage"]), ""));
            }
            return true;
        }

        /// <summary>
        /// Clears and re-reads the unit table. On a read failure it closes the form and returns
        /// false.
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
        /// Besides reading the table, this binds currencyBox to it, with name shown and iso as the
        /// value. That binding is what lets SelectedValue take "HUF" and other ISO codes.
        /// </summary>
        private bool loadCurrencies()
        {
            currenciesDataSet.Clear();
            if (!DB.Interface.readCurrencies(currenciesDataSet))
            {
                forceclose = true;
                Close();
                return false;
            }
            currencyBox.DataSource = currenciesDataSet.Tables["currencies"];
            currencyBox.DisplayMember = currenciesDataSet.Tables["currencies"].Columns["name"].ToString();
            currencyBox.ValueMember = currenciesDataSet.Tables["currencies"].Columns["iso"].ToString();
            return true;
        }

        #endregion

        /// <summary>
        /// Recomputes one item row from its net price, or from its gross price when fromTaxprice is
        /// true. Example: tax 27, price 100 gives a gross price of 127; quantity 3 with discount 10
        /// gives value 270, tax 72.9 and subtotal 342.9. Gross 127 gives back price 100.
        /// </summary>
        private bool calculatePricesInDataSet(DataRow productRow, bool fromTaxprice)
        {
            // A foreign document gets a rate of 0, so the gross price equals the net price and the
            // tax value is 0.
            double tax = isForeign ? 0 : Convert.ToDouble(productRow["producttax"]) / 100;
            double tempTaxprice = 0, tempValue = 0, tempTaxvalue = 0, tempSubtotal = 0, tempPrice = 0;
            if (fromTaxprice)
            {
                tempTaxprice = Convert.ToDouble(productRow["producttaxprice"]);
                tempPrice = tempTaxprice / (1 + tax);
            }
            else
            {
                tempPrice = Convert.ToDouble(productRow["productprice"]);
                tempTaxprice = tempPrice * (1 + tax);
            }

            tempValue = tempPrice * Convert.ToDouble(productRow["productquantity"]) * (1 - Convert.ToDouble(productRow["productdiscount"]) / 100.0);
            tempTaxvalue = tempValue * tax;
            tempSubtotal = tempValue + tempTaxvalue;
            // All five columns are written before the check below, so the row holds the new
            // numbers even when the method returns false.
            productRow["productprice"] = tempPrice;
            productRow["producttaxprice"] = tempTaxprice;
            productRow["productvalue"] = tempValue;
            productRow["producttaxvalue"] = tempTaxvalue;
            productRow["productsubtotal"] = tempSubtotal;

            // Returns false when the subtotal exceeds 999999999999 or any computed value is NaN or
            // infinite.
            return (tempSubtotal <= 999999999999) && !Double.IsInfinity(tempPrice) && !Double.IsNaN(tempPrice)
                && !Double.IsInfinity(tempTaxprice) && !Double.IsNaN(tempTaxprice)
                && !Double.IsInfinity(tempValue) && !Double.IsNaN(tempValue)
                && !Double.IsInfinity(tempTaxvalue) && !Double.IsNaN(tempTaxvalue)
                && !Double.IsInfinity(tempSubtotal) && !Double.IsNaN(tempSubtotal);
        }

        #region Event handlers

        private void payMethodBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        #region Validators

        /// <summary>
        /// Each condition passed to ValidityChecker is true when the field is invalid. The checks
        /// are joined with &amp;=, not &amp;&amp;, so every check runs and every box gets its error
        /// tooltip state. Empty fields pass.
        /// </summary>
        private bool validatePartner()
        {
            bool result = true;
            result &= ValidityChecker.TextBox(areaBox,
                (areaBox.TextLength > 0) && !IsValid.Areacode(areaBox.Text),
                errorToolTip, "Hibás irányítószám formátum.");
            // The tax number is checked only when the selected country is Hungary ("Magyarország")
            // and the number is not empty after trimming the mask's spaces and dashes.
            result &= ValidityChecker.MaskedTextBox(taxnumBox, countryBox.SelectedItem != null &&
                countryBox.SelectedItem.ToString() == "Magyarország" && taxnumBox.Text.Trim(" -".ToCharArray()).Length > 0 && !IsValid.Taxnum(taxnumBox.Text.Trim(" -".ToCharArray())), errorToolTip,
                "Hibás adószám formátum");
            // The three account-number parts are joined and checked as one number. All three boxes
            // are flagged together when it fails.
            bool invalidBAN = (ban1Box.Text.Length > 0 || ban2Box.Text.Length > 0 || ban3Box.Text.Length > 0) && !IsValid.BAN(ban1Box.Text + ban2Box.Text + ban3Box.Text);
            string banErrorMsg = "Hibás bankszámlaszám";
            result &= ValidityChecker.TextBox(ban1Box, invalidBAN, errorToolTip, banErrorMsg);
            result &= ValidityChecker.TextBox(ban2Box, invalidBAN, errorToolTip, banErrorMsg);
            result &= ValidityChecker.TextBox(ban3Box, invalidBAN, errorToolTip, banErrorMsg);

            result &= ValidityChecker.TextBox(swiftBox,
                (swiftBox.TextLength > 0) && !IsValid.SWIFT(swiftBox.Text), errorToolTip,
                "Hibás SWIFT azonosító.");
            result &= ValidityChecker.TextBox(ibanBox,
                (ibanBox.TextLength > 0) && !IsValid.IBAN(ibanBox.Text), errorToolTip,
                "Hibás IBAN azonosító.");
            return result;
        }

        #endregion

        /// <summary>
        /// Pressing Enter moves focus through the buyer fields in order: name, area, city, address,
        /// bank, SWIFT, first account part, IBAN, tax number, EU tax number.
        /// </summary>
        private void nameBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                areaBox.Focus();
            }
        }

        /// <summary>
        /// Fills the city only when it is empty and the area code has four characters. Any code
        /// below 2000 gives "Budapest", and an areaCodes entry then overrides that. Non-numeric
        /// text throws FormatException, which is ignored. Focus moves to the city either way.
        /// </summary>
        private void areaBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (cityBox.Text == "" && areaBox.Text.Length == 4)
                {
                    try
                    {
                        int areaInt = Int32.Parse(areaBox.Text);
                        string city = "";
                        if (areaInt < 2000)
                        {
                            cityBox.Text = "Budapest";
                            cityBox.Focus();
                            cityBox.SelectAll();
                        }

                        if (Constants.areaCodes.TryGetValue(areaInt, out city))
                        {
                            cityBox.Text = city;
                            cityBox.Focus();
                            cityBox.SelectAll();
                        }
                    }
                    catch (FormatException) { }
                }
                cityBox.Focus();
            }
        }

        /// <summary>
        /// Reverse lookup: with an empty area code, an exact city name found in cityCodes fills the
        /// area code. Focus then moves to the address.
        /// </summary>
        private void cityBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (areaBox.Text == "" && cityBox.Text.Length > 0)
                {
                    try
                    {
                        int areaCode = 0;
                        string city = cityBox.Text;
                        if (Constants.cityCodes.TryGetValue(city, out areaCode))
                        {
                            areaBox.Text = areaCode.ToString();
                        }
                    }
                    catch (FormatException) { }
                }
                addressBox.Focus();
            }
        }

        private void addressBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bankBox.Focus();
            }
        }

        private void bankBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                swiftBox.Focus();
            }
        }

        private void swiftBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ban1Box.Focus();
            }
        }

        private void ban1Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ibanBox.Focus();
            }
        }

        /// <summary>
        /// Enter is ignored here so the KeyDown jump to IBAN stands. After eight characters focus
        /// moves on to the second part, except on Backspace, so deleting does not jump forward.
        /// </summary>
        private void ban1Box_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                return;
            if (ban1Box.TextLength == 8 && e.KeyCode != Keys.Back)
            {
                ban2Box.Focus();
            }
        }

        /// <summary>
        /// Backspace in an empty second part moves back to the first part. Enter skips the other
        /// parts and goes to IBAN.
        /// </summary>
        private void ban2Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ibanBox.Focus();
            }
            if (ban2Box.TextLength == 0 && e.KeyCode == Keys.Back)
            {
                ban1Box.Focus();
            }
        }

        /// <summary>
        /// Moves on to the third part after eight characters, except on Backspace.
        /// </summary>
        private void ban2Box_KeyUp(object sender, KeyEventArgs e)
        {
            if (ban2Box.TextLength == 8 && e.KeyCode != Keys.Back)
            {
                ban3Box.Focus();
            }
        }

        /// <summary>
        /// Backspace in an empty third part moves back to the second part.
        /// </summary>
        private void ban3Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ibanBox.Focus();
            }
            if (ban3Box.TextLength == 0 && e.KeyCode == Keys.Back)
            {
                ban2Box.Focus();
            }
        }

        private void ibanBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                taxnumBox.Focus();
            }
        }

        private void taxnumBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                eutaxnumBox.Focus();
            }
        }

        #region Dirty events

        /// <summary>
        /// Every buyer-field edit marks the form dirty. Fields with a format check also rerun
        /// validatePartner, so error tooltips follow each keystroke.
        /// </summary>
        private void nameBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
        }

        /// <summary>
        /// Revalidates on each change, so a wrong area-code format is flagged while typing.
        /// </summary>
        private void areaBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
            validatePartner();
        }

        private void cityBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
        }

        private void addressBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
        }

        private void bankBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
        }

        private void swiftBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
            validatePartner();
        }

        /// <summary>
        /// Each account-number part revalidates the joined number, so all three boxes update their
        /// error state together.
        /// </summary>
        private void ban1Box_TextChanged(object sender, EventArgs e)
        {
            setDirty();
            validatePartner();
        }

        private void ban2Box_TextChanged(object sender, EventArgs e)
        {
            setDirty();
            validatePartner();
        }

        private void ban3Box_TextChanged(object sender, EventArgs e)
        {
            setDirty();
            validatePartner();
        }

        private void ibanBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
            validatePartner();
        }
        #endregion
        #endregion
    }
}

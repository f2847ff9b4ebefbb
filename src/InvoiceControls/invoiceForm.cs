/*
 * Builds the invoice editing form: it loads the reference data, fills the buyer, item and payment
 * controls, and keeps item prices and totals consistent with the selected currency. Every
 * constructor first runs the parameterless one, which creates the DataSets and loads taxes, units
 * and currencies. If any load fails, that constructor sets forceclose and closes the form. The
 * overloads then read a saved invoice by id, add one product, load one partner, or prefill the
 * form from a BasicDocument. For a saved invoice, invoiceForm_Shown copies the stored row into the
 * controls afterwards, reprices unlocked drafts at today's exchange rate, and makes locked
 * invoices read-only through setEditable(false). calculatePricesInDataSet derives the per-row
 * amounts, Document.calculatePrices refreshes the footer totals, and validatePartner checks the
 * buyer fields.
 */
using Szamlazo.SharedControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Szamlazo.InvoiceControls
{
    public partial class invoiceForm : ExtendedForm
    {
        /// <summary>
        /// Item rows of the invoice, held in the "items" table that
        /// Document.SetItemsDataSetTableAndColumns creates in the constructor.
        /// </summary>
        public DataSet itemsDataSet;
        /// <summary>
        /// Filled only by the invoiceid constructor; in every other case it has no tables, so
        /// invoiceForm_Shown skips its loading block.
        /// </summary>
        private DataSet invoiceDataSet;
        public DataSet taxDataSet;
        public DataSet unitDataSet;
        public DataSet currenciesDataSet;

        selectPartnerForm partnerForm;
        selectProductForm productForm;
        SelectCommentForm commentForm;
        AddItemForm addForm;
        /// <summary>
        /// Created with "1"; invoiceForm_Shown replaces it with a "0" instance for locked invoices
        /// whose version is 0.
        /// </summary>
        navEditorForm navEditor = new navEditorForm("Záradékok", "1");

        /// <summary>
        /// Overwritten in invoiceForm_Shown from the saved row's "version" column; it decides,
        /// together with locked, which navEditor variant is used.
        /// </summary>
        private int version = 1;
        /// <summary>
        /// When true, calculatePricesInDataSet uses a zero tax rate, so the gross price equals the
        /// net price and the tax value is 0.
        /// </summary>
        private bool isForeign;
        /// <summary>
        /// True only when a saved invoice row has "locked" equal to "1"; the items are then shown
        /// as stored and the form is made read-only.
        /// </summary>
        private bool locked;
        /// <summary>
        /// Set only by the invoiceid constructor, after both the invoice and its items were read;
        /// invoiceForm_Shown uses it to choose the subtitle.
        /// </summary>
        private bool editMode;
        /// <summary>
        /// Defaults to true for new invoices; overwritten by the BasicDocument constructor or by
        /// the saved "stocktransfer" column (1 means true).
        /// </summary>
        private bool stockTransfer = true;
        private bool isDirty;
        /// <summary>
        /// Stays false while invoiceForm_Shown fills the grid and is switched on only at its end.
        /// </summary>
        private bool sortItems;
        private string deliverynum = "";
        /// <summary>
        /// Tracks the currency that was selected before a change; it starts as "HUF" and is reset
        /// from the BasicDocument or from the saved invoice.
        /// </summary>
        private string oldSelectedCurrency = "HUF";
        private double partnerDiscount;

        /// <summary>
        /// Built by loadTaxes: index 0 is a placeholder entry with a zero rate and an empty type,
        /// followed by one entry per database tax row.
        /// </summary>
        private List<Tax> taxes;

        private IContainer components;
        private TableLayoutPanel ContentLP;
        private DateTimePicker invoiceDatePicker;
        private DateTimePicker payDatePicker;
        private DateTimePicker completeDatePicker;
        private ToolTip errorToolTip;
        private ComboBox payMethodBox;
        private ComboBox currencyBox;
        private Label printCountLbl;
        private TableLayoutPanel FooterLP;
        private TextBox totalPriceBox;
        private TextBox taxBox;
        private TextBox priceBox;
        private Label label8;
        private Label label7;
        private Label label6;
        private TableLayoutPanel HeaderLP;
        private Panel panel2;
        private Label formTitle;
        private Label formTitleLabel2;
        private PictureBox formLogo;
        private Label formSubTitle;
        private Panel panel3;
        private ToolTip infoToolTip;
        private Label completeDateLbl;
        private Label invoiceDateLbl;
        private Label payDateLbl;
        private Label paymethodLbl;
        private Label currencyLbl;
        private TextBox commentBox;
        private CustomGroupBox buyerGroupBox;
        private CustomGroupBox invoiceDataGroupBox;
        private CustomGroupBox printGroupBox;
        private CustomGroupBox priceGroupBox;
        private ExtendedGridView itemsView;
        private CustomGroupBox formGroupBox;
        private CustomGroupBox invoiceGroupBox;
        private CustomGroupBox commentGroupBox;
        private CustomGroupBox itemsGroupBox;
        private LargeControlButton closeBtn;
        private LargeControlButton printBtn;
        private LargeControlButton previewBtn;
        private LargeControlButton lockBtn;
        private LargeControlButton saveBtn;
        private LargeControlButton deleteBtn;
        private LargeControlButton copyBtn;
        private LargeControlButton modifyBtn;
        private LargeControlButton addNewBtn;
        private LargeControlButton addBtn;
        private HeaderButton optionsBtn;
        private HeaderButton helpBtn;
        private LargeControlButton resetBtn;
        private Button exchangeRateBtn;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem újToolStripMenuItem;
        private ToolStripMenuItem újToolStripMenuItem1;
        private ToolStripMenuItem módosítToolStripMenuItem;
        private ToolStripMenuItem másolToolStripMenuItem;
        private ToolStripMenuItem törölToolStripMenuItem;
        private Button noPayMethodBtn;
        private CheckBox bilanguageBox;
        private CheckBox foreignBox;
        private TableLayoutPanel buyerTableLayoutPanel;
        private Button selectPartnerBtn;
        private Label label10;
        private TextBox cityBox;
        private Label label1;
        private Label label2;
        private TextBox codeBox;
        private TextBox bankBox;
        private Label label9;
        private TextBox ban3Box;
        private Label label3;
        private TextBox areaBox;
        private Label label11;
        private TextBox ban2Box;
        private TextBox ban1Box;
        private Label label4;
        private Label label5;
        private Label label12;
        private TextBox eutaxnumBox;
        private Label label13;
        private TextBox ibanBox;
        private TextBox swiftBox;
        private ComboBox countryBox;
        private Label label14;
        private Label label15;
        private Button clearPartnerBtn;
        private ToolStrip toolStrip1;
        private ToolStripButton commentTemplatesBtn;
        private Button savePartnerBtn;
        private ToolStripButton toolStripButton1;
        private ToolStripButton editCommentBtn;
        private ToolStripSeparator toolStripSeparator1;
        private TextBox ordernumBox;
        private Label label16;
        private MaskedTextBox taxnumBox;
        private TextBox nameBox;
        private Button navBtn;
        private TableLayoutPanel tableLayoutPanel2;
        private MaskedTextBox gtaxnumBox;
        private Label label17;
        private CheckBox paidBox;
        private Button button1;
        private Button button2;
        private DataGridViewTextBoxColumn pid;
        private DataGridViewTextBoxColumn entryid;
        private DataGridViewTextBoxColumn code;
        private DataGridViewTextBoxColumn name;
        private DataGridViewTextBoxColumn engname;
        private DataGridViewTextBoxColumn importnum;
        private DataGridViewTextBoxColumn group;
        private NumericColumn quantity;
        private DataGridViewComboBoxColumn unit;
        private DataGridViewTextBoxColumn factorynum;
        private NumericColumn price;
        private NumericColumn taxprice;
        private NumericColumn discount;
        private DataGridViewTextBoxColumn value;
        private DataGridViewComboBoxColumn taxpercentage;
        private DataGridViewCheckBoxColumn product_eloleg_tipus;
        private DataGridViewCheckBoxColumn product_kozv_szolg;
        private DataGridViewTextBoxColumn taxvalue;
        private DataGridViewTextBoxColumn subtotal;
        private TextBox addressBox;
        private CheckBox atsightBox;

        /// <summary>
        /// Shared setup that every other constructor chains to. Each load step returns on failure
        /// after setting forceclose and calling Close. The chained constructor bodies still run
        /// after such a return, and only the BasicDocument overload checks forceclose itself.
        /// </summary>
        public invoiceForm()
        {
            InitializeComponent();
            ToolTips.Add(infoToolTip);

            // With no country list the combo box is switched to DropDown, so a country can still
            // be typed; otherwise the known countries become its items.
            if (Constants.countries.Count == 0)
                countryBox.DropDownStyle = ComboBoxStyle.DropDown;
            else
                countryBox.Items.AddRange(Constants.countries.ToArray());
            countryBox.Text = "Magyarország"; //Alapértelmezetten Magyarország 
            // Both tax number boxes start with the 8-1-2 digit mask; invoiceForm_Shown clears the
            // mask when the saved partner country is not Magyarország.
            taxnumBox.Mask = "00000000-0-00";
            gtaxnumBox.Mask = "00000000-0-00";

            payMethodBox.Items.AddRange(Constants.paymethodTypes);

            // The items table must exist before any item is added or read, because the later steps
            // all index itemsDataSet.Tables["items"].
            itemsDataSet = new DataSet();
            Document.SetItemsDataSetTableAndColumns(itemsDataSet);

            taxDataSet = new DataSet();
            unitDataSet = new DataSet();
            invoiceDataSet = new DataSet();
            currenciesDataSet = new DataSet();

            if (!DB.Interface.checkGlobalSettings())
            {
                forceclose = true;
                Close();
                return;
            }
            // The order matters: loadCurrencies binds currencyBox to the currencies table, and the
            // "HUF" selection below depends on that binding.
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

            // After the binding, SelectedValue holds an ISO code, so "HUF" selects the row whose
            // iso column is HUF.
            currencyBox.SelectedValue = "HUF";
            // With no items yet, this fills the footer price, tax and total boxes from an empty
            // table. The first flag tells whether the currency is HUF, and the second whether a
            // pay method other than index 0 is selected.
            Document.calculatePrices(itemsDataSet.Tables["items"], (currencyBox.SelectedValue.ToString() == "HUF"), payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);

            printCountLbl.Text = "Nyomtatva: nem";


            factorynum.Visible = Settings.Module.StockControl; //A gyári szám csak akkor látható, ha a raktárkészlet be van kapcsolva.

            // The gross price column accepts the full double range, so it allows negative gross
            // prices as well.
            taxprice.Minimum = double.MinValue;
            taxprice.Maximum = double.MaxValue;

            navEditor.Groups = new List<string>() { "szla" };

            // The default clause JSON; each overload that loads a document replaces it with that
            // document's nav_json.
            navEditor.Value = Settings.DefaultNavJson;

            // Must run after the currency is selected, because setEditable reads
            // currencyBox.SelectedValue to enable the exchange rate button.
            setEditable(true);
        }

        /// <summary>
        /// Only reads the invoice and item rows into the DataSets; the controls are filled later in
        /// invoiceForm_Shown. editMode stays false if either read fails.
        /// </summary>
        public invoiceForm(int invoiceid)
            : this()
        {

            if (!DB.Interface.readInvoice(invoiceDataSet, invoiceid))
            {
                forceclose = true;
                Close();
                return;
            }
            if (!DB.Interface.readItems(itemsDataSet, invoiceid))
            {
                forceclose = true;
                Close();
                return;
            }

            editMode = true;
        }
        public invoiceForm(Product product)
            : this()
        {
            addItem(product);
        }
        public invoiceForm(Partner partner)
            : this()
        {
            loadPartner(partner);
        }
        /// <summary>
        /// Prefills a new invoice from an existing document. The currency, foreign flag and partner
        /// address details are set before the products are added one by one.
        /// </summary>
        public invoiceForm(BasicDocument invoice, Partner partner, Product[] products, bool stockTransfer, string deliverynum = "")
            : this()
        {
            if (this.forceclose)
                return;
            // Casts the pay method enum straight to a list position, so the values in
            // Constants.paymethodTypes must follow the enum order.
            payMethodBox.SelectedIndex = (int)invoice.paymethod;
            currencyBox.SelectedValue = invoice.currencyISO;
            oldSelectedCurrency = invoice.currencyISO;
            // For a currency other than HUF, the button shows today's stored rate and gets the
            // busy image when the rate was last updated before today.
            if (invoice.currencyISO != "HUF")
            {
                exchangeRateBtn.Enabled = true;
                // Takes the first currencies row whose iso matches; the document's currency has to
                // be present in that table.
                DataRow row = currenciesDataSet.Tables["currencies"].Select("iso='" + invoice.currencyISO + "'")[0];
                exchangeRateBtn.Text = "1 " + invoice.currencyISO + " = " + row["value"].ToString() + " HUF";
                if (Convert.ToDateTime(row["lastupdate"]).Date < DateTime.Now.Date)
                    exchangeRateBtn.Image = Properties.Resources.busy;
                double currencyValue = Convert.ToDouble(row["value"]);
                // Rescales each price so that it keeps its HUF worth at the current rate. For
                // example, price 10 at a document rate of 400 and a current rate of 390 becomes 10
                // × 400 / 390 ≈ 10.26.
                for (int i = 0; i < products.Length; i++)
                    products[i].price = products[i].price * (invoice.currencyValue / currencyValue);
            }

            isForeign = invoice.foreign;
            foreignBox.Checked = invoice.foreign;
            this.stockTransfer = stockTransfer;
            this.deliverynum = deliverynum;

            commentBox.Text = invoice.comment;

            navEditor.Value = invoice.nav_json;

            // A partner with no address parts but a non-empty code is looked up by
            // Convert.ToInt32(code); a padded code such as "00042" finds id 42.
            if (partner.district == null
                && partner.locationType == null
                && partner.lot == null
                && partner.building == null
                && partner.stairway == null
                && partner.level == null
                && partner.door == null
                && partner.code != "" & partner.code != null) // Ha a partner a partner adatbázisból van, akkor betölti az adatbázisból a cím adatait.
            {
                DataSet partnerDataSet = new DataSet();
                if (DB.Interface.readPartners(partnerDataSet))
                {
                    DataRow[] rows = partnerDataSet.Tables["partners"].Select("id=" + Convert.ToInt32(partner.code));
                    if (rows.Count() > 0)
                    {
                        Partner botheredPartner = Document.PartnerFromDataRow(rows[0]);
                        if (partner.address == botheredPartner.address) // Csak akkor tölti fel a címadatokat, ha nem változott a cím.
                        {
                            partner.district = botheredPartner.district;
                            partner.location = botheredPartner.location;
                            partner.locationType = botheredPartner.locationType;
                            partner.lot = botheredPartner.lot;
                            partner.building = botheredPartner.building;
                            partner.stairway = botheredPartner.stairway;
                            partner.level = botheredPartner.level;
                            partner.door = botheredPartner.door;
                        }
                    }
                }
            }

            // Runs after the address parts have been copied in, so loadPartner receives the
            // completed partner.
            loadPartner(partner);

            foreach (Product product in products)
            {
                addItem(product);
            }
        }

        /// <summary>
        /// Does its work only when the invoiceid constructor loaded an invoices row. It copies that
        /// row into the controls, then rebuilds the grid from the item rows. Drafts are repriced
        /// and their dates refreshed; locked invoices keep what was stored.
        /// </summary>
        private void invoiceForm_Shown(object sender, EventArgs e)
        {
            if (invoiceDataSet.Tables.Count > 0 && invoiceDataSet.Tables["invoices"].Rows.Count > 0)
            {

                version = Convert.ToInt32(invoiceDataSet.Tables["invoices"].Rows[0]["version"]);
                locked = invoiceDataSet.Tables["invoices"].Rows[0]["locked"].ToString() == "1";

                currencyBox.SelectedValue = invoiceDataSet.Tables["invoices"].Rows[0]["currency"];
                oldSelectedCurrency = invoiceDataSet.Tables["invoices"].Rows[0]["currency"].ToString();
                // A currencyType of 0 marks a domestic invoice; any other value sets the foreign
                // flag, which zeroes the tax in the price calculation.
                if (Convert.ToInt16(invoiceDataSet.Tables["invoices"].Rows[0]["currencyType"]) == 0)
                {
                    foreignBox.Checked = false;
                    isForeign = false;
                }
                else
                {
                    foreignBox.Checked = true;
                    isForeign = true;
                }
                bilanguageBox.Checked = Convert.ToInt32(invoiceDataSet.Tables["invoices"].Rows[0]["bilanguage"]) == 1;
                // A null pay method leaves the combo box with no selection (index -1); otherwise
                // the stored number is used as the list position.
                payMethodBox.SelectedIndex = invoiceDataSet.Tables["invoices"].Rows[0]["paymethod"] == DBNull.Value ? -1 : Convert.ToInt32(invoiceDataSet.Tables["invoices"].Rows[0]["paymethod"]);
                ordernumBox.Text = invoiceDataSet.Tables["invoices"].Rows[0]["ordernum"].ToString();

                // A locked version-0 invoice gets a fresh "0" editor. The saved JSON is assigned
                // after this swap, so the new instance receives it.
                if (version == 0 && locked)
                {
                    navEditor = new navEditorForm("Záradékok", "0");
                    navEditor.Groups = new List<string>() { "szla" };
                }

                navEditor.Value = invoiceDataSet.Tables["invoices"].Rows[0]["nav_json"].ToString();

                // A null printcount keeps the "nem" text that the parameterless constructor set; 0
                // also shows "nem", any other count shows "N pld.".
                if (invoiceDataSet.Tables["invoices"].Rows[0]["printcount"] != DBNull.Value)
                    if (Convert.ToInt32(invoiceDataSet.Tables["invoices"].Rows[0]["printcount"]) == 0)
                        printCountLbl.Text = "Nyomtatva: nem";
                    else
                        printCountLbl.Text = "Nyomtatva: " + invoiceDataSet.Tables["invoices"].Rows[0]["printcount"] + " pld.";

                commentBox.Text = invoiceDataSet.Tables["invoices"].Rows[0]["comment"].ToString();
                stockTransfer = Convert.ToInt32(invoiceDataSet.Tables["invoices"].Rows[0]["stocktransfer"]) == 1;
                deliverynum = invoiceDataSet.Tables["invoices"].Rows[0]["deliverynum"].ToString();




                // A partner id is padded to five digits, so 42 shows as "00042"; a null id leaves
                // the code empty.
                if (invoiceDataSet.Tables["invoices"].Rows[0]["partnerid"] != DBNull.Value)
                    codeBox.Text = invoiceDataSet.Tables["invoices"].Rows[0]["partnerid"].ToString().PadLeft(5, '0');
                else
                    codeBox.Text = "";
                nameBox.Text = invoiceDataSet.Tables["invoices"].Rows[0]["partnername"].ToString();
                countryBox.Text = invoiceDataSet.Tables["invoices"].Rows[0]["partnercountry"].ToString();
                areaBox.Text = invoiceDataSet.Tables["invoices"].Rows[0]["partnerarea"].ToString();
                cityBox.Text = invoiceDataSet.Tables["invoices"].Rows[0]["partnercity"].ToString();
                addressBox.Text = invoiceDataSet.Tables["invoices"].Rows[0]["partneraddress"].ToString();
                bankBox.Text = invoiceDataSet.Tables["invoices"].Rows[0]["partnerbank"].ToString();

                // The mask is set before the text, so the stored tax number is fitted to the 8-1-2
                // mask only for Magyarország and stays free text for other countries.
                taxnumBox.Mask = invoiceDataSet.Tables["invoices"].Rows[0]["partnercountry"].ToString() == "Magyarország" ? "00000000-0-00" : "";
                taxnumBox.Text = invoiceDataSet.Tables["invoices"].Rows[0]["partnertaxnum"].ToString();

                gtaxnumBox.Mask = invoiceDataSet.Tables["invoices"].Rows[0]["partnercountry"].ToString() == "Magyarország" ? "00000000-0-00" : "";
                gtaxnumBox.Text = invoiceDataSet.Tables["invoices"].Rows[0]["partnergtaxnum"].ToString();

                // The account number is stored with dashes. A value with at least three parts
                // fills the three boxes, and parts after the third are dropped. Anything with
                // fewer parts, an empty value included, clears all three boxes.
                string[] ban = invoiceDataSet.Tables["invoices"].Rows[0]["partnerban"].ToString().Split('-');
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

                eutaxnumBox.Text = invoiceDataSet.Tables["invoices"].Rows[0]["partnereutaxnum"].ToString();
                ibanBox.Text = invoiceDataSet.Tables["invoices"].Rows[0]["partneriban"].ToString();
                swiftBox.Text = invoiceDataSet.Tables["invoices"].Rows[0]["partnerswift"].ToString();

                // A locked invoice shows its items exactly as stored, without repricing, and every
                // editing control is disabled.
                if (locked)
                {
                    paidBox.Checked = invoiceDataSet.Tables["invoices"].Rows[0]["paid"].ToString() == "1";
                    itemsView.Rows.Clear();
                    foreach (DataRow row in itemsDataSet.Tables["items"].Rows)
                        addNewItem(row);
                    setEditable(false);
                }
                else
                {
                    // A draft takes the footer text from the current settings instead of keeping
                    // the saved one.
                    invoiceDataSet.Tables["invoices"].Rows[0]["footinfo"] = Settings.Invoice.Footinfo;
                    itemsView.Rows.Clear();
                    int productid = 0;
                    Product product;
                    // Caches products by id, so each product is read from the database at most
                    // once even when it appears on several rows. Rows with productid 0 or less
                    // skip the price check.
                    Dictionary<int, Product> products = new Dictionary<int, Product>();
                    // The invoice currency's rate as it is stored today, used below to convert HUF
                    // values back into the invoice currency.
                    double currentcurrencyvalue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '"+ invoiceDataSet.Tables["invoices"].Rows[0]["currency"].ToString() + "'")[0]["value"]);
                    for (int i = 0; i< itemsDataSet.Tables["items"].Rows.Count; i++)
                    {
                        productid = Convert.ToInt32(itemsDataSet.Tables["items"].Rows[i]["productid"]);
                        if (productid > 0)
                        {
                            if (!products.ContainsKey(productid) && DB.Interface.readProduct(productid, false, out product))
                                products.Add(productid, product);
                            if (products.ContainsKey(productid))
                            {
                                // Turns the saved unit price into HUF with the saved rate and
                                // compares the result, at two decimals, with the catalog price.
                                // Example: 10 at a saved rate of 400 gives 4000.00. If the catalog
                                // says 4100, the user is asked; Yes stores 4100 / current rate,
                                // and No or no difference stores 4000 / current rate.
                                double currentvalue = Convert.ToDouble(itemsDataSet.Tables["items"].Rows[i]["productprice"]) * Convert.ToDouble(invoiceDataSet.Tables["invoices"].Rows[0]["currencyValue"]);
                                double currentproductprice = products[productid].price;
                                double currentvalueforeign = products[productid].price / currentcurrencyvalue;
                                if (string.Format("{0:0.00}", currentvalue) != string.Format("{0:0.00}", currentproductprice))
                                    if (MessageBox.Show("A következő termék forintban kifejezett ára nem egyezik meg a termékek táblában található árral.\n"
                                        + "\nCikkszám: " + products[productid].code
                                        + "\nMegnevezés: " + products[productid].name
                                        + "\nSzámlán szereplő ár (forintra váltva): " + string.Format("{0:0.00}", currentvalue)
                                        + "\nTermékek törzsben szereplő ár: " + string.Format("{0:0.00}", currentproductprice)
                                        + "\n\nLecseréljem a termékek táblában található árra?",
                                        "Árváltozás",
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) == DialogResult.Yes)
                                        itemsDataSet.Tables["items"].Rows[i]["productprice"] = currentvalueforeign;
                                    else
                                        itemsDataSet.Tables["items"].Rows[i]["productprice"] = currentvalue / currentcurrencyvalue;
                                else
                                    itemsDataSet.Tables["items"].Rows[i]["productprice"] = currentvalue / currentcurrencyvalue;
                            }
                        }
                        // Tax is a struct: when the saved tax name has no match, Find returns an
                        // empty one, whose null Type is stored as DBNull.
                        Tax tax = taxes.Find(x => x.Name == itemsDataSet.Tables["items"].Rows[i]["producttaxname"].ToString());
                        itemsDataSet.Tables["items"].Rows[i]["producttaxvatratetype"] = tax.Type;
                        // Adds the grid row after the price and VAT rate type of the data row have
                        // been updated, so the grid shows the repriced values.
                        addNewItem(itemsDataSet.Tables["items"].Rows[i]);
                    }
                    // The stored rate becomes the current one, matching the prices just converted
                    // with it.
                    invoiceDataSet.Tables["invoices"].Rows[0]["currencyValue"] = currentcurrencyvalue;
                    // Accepting the changes marks the repriced rows as unchanged, so later change
                    // tracking treats them as the baseline.
                    itemsDataSet.Tables["items"].AcceptChanges();

                    // A foreign currency enables the rate button; a rate last updated before today
                    // also gets the busy image.
                    if (currencyBox.SelectedValue.ToString() != "HUF")
                    {
                        exchangeRateBtn.Enabled = true;

                        DateTime lastupdate = Convert.ToDateTime(currenciesDataSet.Tables["currencies"].Select("iso = '" + invoiceDataSet.Tables["invoices"].Rows[0]["currency"].ToString() + "'")[0]["lastupdate"]);
                        if (lastupdate.Date < DateTime.Now.Date)
                            exchangeRateBtn.Image = Properties.Resources.busy;
                    }
                }

                // For drafts, currencyValue was just replaced with today's rate, so the label
                // shows the rate used in the repricing; for locked invoices it shows the saved
                // rate.
                if (invoiceDataSet.Tables["invoices"].Rows[0]["currency"].ToString() == "HUF")
                    exchangeRateBtn.Text = "";
                else
                    exchangeRateBtn.Text = "1 " + invoiceDataSet.Tables["invoices"].Rows[0]["currency"].ToString()
                        + " = " + invoiceDataSet.Tables["invoices"].Rows[0]["currencyValue"].ToString() + " HUF";

                // Locked invoices keep their saved invoice date; a draft is always dated today
                // when it is opened.
                if (locked)
                    invoiceDatePicker.Value = DateTime.Parse(invoiceDataSet.Tables["invoices"].Rows[0]["invoicedate"].ToString());
                else
                    invoiceDatePicker.Value = DateTime.Now;


                completeDatePicker.Value = DateTime.Parse(invoiceDataSet.Tables["invoices"].Rows[0]["completedate"].ToString());

                // A null pay date means payment at sight: the date picker is unchecked and the
                // at-sight box is checked.
                if (invoiceDataSet.Tables["invoices"].Rows[0]["paydate"] == DBNull.Value)
                {
                    payDatePicker.Checked = false;
                    atsightBox.Checked = true;
                }
                else
                {
                    payDatePicker.Checked = true;
                    atsightBox.Checked = false;
                    payDatePicker.Value = DateTime.Parse(invoiceDataSet.Tables["invoices"].Rows[0]["paydate"].ToString());
                }

                // Totals are recomputed from the final item rows, currency and pay method.
                Document.calculatePrices(itemsDataSet.Tables["items"], (currencyBox.SelectedValue.ToString() == "HUF"), payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
            }
            // Runs after all the programmatic filling above, so the values set by the loader are
            // not treated as user edits.
            setUnDirty();

            // A saved locked invoice shows its invoice number, a saved unlocked one "Piszkozat
            // számla", and a form not opened by id "Új számla".
            if (editMode)
                if (locked)
                    formSubTitle.Text = invoiceDataSet.Tables["invoices"].Rows[0]["invoicenum"].ToString();
                else
                    formSubTitle.Text = "Piszkozat számla";
            else
                formSubTitle.Text = "Új számla";

            // Set only once loading has finished.
            sortItems = true;
        }

        #region Editable

        /// <summary>
        /// Switches every buyer, date, payment, item and comment control between editing and
        /// read-only. Some boxes also get the window or control background, so the state is
        /// visible.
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
            gtaxnumBox.BackColor = editable ? SystemColors.Window : SystemColors.Control;
            gtaxnumBox.ReadOnly = !editable;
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

            // The exchange rate button is enabled only for a currency other than HUF, and only
            // when the form is editable.
            exchangeRateBtn.Enabled = currencyBox.SelectedValue.ToString() != "HUF" & editable;
            completeDatePicker.Enabled = editable;
            payDatePicker.Enabled = editable;
            atsightBox.Enabled = editable;
            noPayMethodBtn.Enabled = editable;
            ordernumBox.ReadOnly = !editable;

            navEditor.ReadOnly = !editable;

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

            // With an expired serial, save and lock stay disabled even when the form is editable.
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

            navEditor.ReadOnly = !editable;

            paidBox.Enabled = editable;
        }
        #endregion

        #region Taxes, Units, Currencies
        /// <summary>
        /// Reloads the tax table and rebuilds the list. It closes the form itself when the read
        /// fails, and the constructor closes it again on a false result.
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
            // Placeholder at index 0 with a zero rate and an empty VAT rate type, ahead of the
            // database rates.
            taxes.Add(new Tax("HIÁNYZÓ ÁFA KULCS!", 0, ""));

            foreach (DataRow row in taxDataSet.Tables["taxes"].Rows)
                taxes.Add(new Tax(row["name"].ToString(), Convert.ToDouble(row["percentage"]), row["VatRateType"].ToString()));
            return true;
        }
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
        /// Binds the currency combo box to the currencies table: names are shown, and SelectedValue
        /// returns the iso column.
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

        #region calc
        /// <summary>
        /// Recomputes one item row from either its net or its gross unit price. The quantity and
        /// discount percentage give the net value, and the tax value and subtotal follow. All five
        /// amounts are written back whatever the result of the final check.
        /// </summary>
        private bool calculatePricesInDataSet(DataRow productRow, bool fromTaxprice)
        {
            // The tax column holds a percentage, so 27 becomes 0.27; a foreign invoice uses 0
            // regardless of the column.
            double producttaxpercentage = isForeign ? 0 : (Convert.ToDouble(productRow["producttax"]) / 100);
            double producttaxprice = 0;
            double productvalue = 0;
            double producttaxvalue = 0;
            double producttaxsubtotal = 0;
            double productprice = 0;

            //Ha az adó nélküli ár változott, akkor az adós árat újrakalkuláljuk és fordítva is.
            if (fromTaxprice)
            {
                producttaxprice = Convert.ToDouble(productRow["producttaxprice"]);
                productprice = producttaxprice / (1 + producttaxpercentage);
            }
            else
            {
                productprice = Convert.ToDouble(productRow["productprice"]);
                producttaxprice = productprice * (1 + producttaxpercentage);
            }

            // Example: net 100, quantity 2 and discount 10 give a value of 100 × 2 × 0.9 = 180, a
            // tax value of 48.6 and a subtotal of 228.6.
            productvalue = productprice * Convert.ToDouble(productRow["productquantity"]) * (1 - (Convert.ToDouble(productRow["productdiscount"]) / 100));
            producttaxvalue = productvalue * producttaxpercentage;
            producttaxsubtotal = productvalue + producttaxvalue;

            productRow["productprice"] = productprice;
            productRow["producttaxprice"] = producttaxprice;
            productRow["productvalue"] = productvalue;
            productRow["producttaxvalue"] = producttaxvalue;
            productRow["productsubtotal"] = producttaxsubtotal;

            // Előzetes ellenőrzés a számlatételek véglegesítésére.
            return (producttaxsubtotal <= 999999999999) && !(double.IsInfinity(productprice) || double.IsNaN(productprice)) && !(double.IsInfinity(producttaxprice) || double.IsNaN(producttaxprice)) && !(double.IsInfinity(productvalue) || double.IsNaN(productvalue)) && !(double.IsInfinity(producttaxvalue) || double.IsNaN(producttaxvalue)) && !(double.IsInfinity(producttaxsubtotal) || double.IsNaN(producttaxsubtotal));
        }
        #endregion

        #region Fizetési mód
        /// <summary>
        /// A pay method change marks the form dirty and recomputes the totals, because index 0 is
        /// passed differently to Document.calculatePrices.
        /// </summary>
        private void payMethodBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            setDirty();
            Document.calculatePrices(itemsDataSet.Tables["items"], (currencyBox.SelectedValue.ToString() == "HUF"), payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
        }

        #endregion

        /// <summary>
        /// Every check is combined with &amp;=, so all fields are evaluated and each invalid box
        /// gets its error marking, rather than stopping at the first failure. Empty optional fields
        /// never count as invalid, because each condition requires some text.
        /// </summary>
        private bool validatePartner()
        {
            bool valid = true;
            valid &= ValidityChecker.TextBox(areaBox,
                areaBox.TextLength > 0 && !IsValid.Areacode(areaBox.Text), errorToolTip,
                "Hibás irányítószám formátum.");
            // Tax numbers are checked only for Magyarország. Spaces and dashes are trimmed first,
            // so an unfilled mask counts as empty and passes.
            valid &= ValidityChecker.MaskedTextBox(taxnumBox,
                countryBox.SelectedItem != null
                && countryBox.SelectedItem.ToString() == "Magyarország"
                && taxnumBox.Text.Trim(" -".ToCharArray()).Length > 0
                && !IsValid.Taxnum(taxnumBox.Text.Trim(" -".ToCharArray())), errorToolTip,
                "Hibás adószám");
            valid &= ValidityChecker.MaskedTextBox(gtaxnumBox,
                countryBox.SelectedItem != null
                && countryBox.SelectedItem.ToString() == "Magyarország"
                && gtaxnumBox.Text.Trim(" -".ToCharArray()).Length > 0
                && !IsValid.Taxnum(gtaxnumBox.Text.Trim(" -".ToCharArray())), errorToolTip,
                "Hibás adószám");

            // One result is computed from the three parts joined together and applied to all three
            // boxes, so they are marked as a group; the check runs only when at least one part has
            // text.
            bool bankInvalid = (ban1Box.Text.Length > 0 || ban2Box.Text.Length > 0 || ban3Box.Text.Length > 0)
                && !IsValid.BAN(ban1Box.Text + ban2Box.Text + ban3Box.Text);
            string bankMessage = "Hibás bankszámlaszám";
            valid &= ValidityChecker.TextBox(ban1Box, bankInvalid, errorToolTip, bankMessage);
            valid &= ValidityChecker.TextBox(ban2Box, bankInvalid, errorToolTip, bankMessage);
            valid &= ValidityChecker.TextBox(ban3Box, bankInvalid, errorToolTip, bankMessage);

            valid &= ValidityChecker.TextBox(swiftBox,
                swiftBox.TextLength > 0 && !IsValid.SWIFT(swiftBox.Text), errorToolTip,
                "Hibás SWIFT azonosító.");

            valid &= ValidityChecker.TextBox(ibanBox,
                ibanBox.TextLength > 0 && !IsValid.IBAN(ibanBox.Text), errorToolTip,
                "Hibás IBAN azonosító.");
            return valid;

        }
    }
}

/*
 * Lets a user browse, search and edit product records in a Windows Forms window, optionally as a
 * product picker. The constructor loads taxes, units and products into three DataSets, in that
 * order, because addProductToGV and select look up each product's unit name and tax percentage by
 * id in the first two. loadProducts fills the unbound grid row by row, and select(index) copies
 * the chosen product's row into the edit fields and derives gross prices. validate and
 * searchValidate flag bad input through errorToolTip. Module and serial settings decide which
 * stock, offer and edit controls are visible or enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static Szamlazo.DB;
using Szamlazo.SharedControls;

namespace Szamlazo.DataForms {
    public partial class productsForm : ExtendedForm {
        /// <summary>
        /// Created once for the form's lifetime and reused: select rewrites its Groups and Value
        /// each time a product is loaded or the grid becomes empty.
        /// </summary>
        private SharedControls.navEditorForm navEditor = new SharedControls.navEditorForm("Extra Adatok", "1");
        #region private variables
        /// <summary>
        /// Adathalmaz.
        /// </summary>
        public DataSet productsDataSet;
        /// <summary>
        /// Adathalmaz.
        /// </summary>
        private DataSet taxDataSet;
        /// <summary>
        /// Adathalmaz.
        /// </summary>
        private DataSet unitDataSet;
        /// <summary>
        /// Űrlap adatellenőrzése.
        /// </summary>
        private bool isValid;
        /// <summary>
        /// Termékek száma.
        /// </summary>
        private int count;
        /// <summary>
        /// A kijelölt termék helye a listában.
        /// </summary>
        private int current;
        /// <summary>
        /// Melyik bizonylatot szerkesztjük jelenleg.
        /// </summary>
        private DocumentTransactionType docType;
        /// <summary>
        /// Termék.
        /// </summary>
        private Product product;
        /// <summary>
        /// Új termék felvitelének kezdetén rögtön induljon?
        /// </summary>
        private bool startNewProduct;
        /// <summary>
        /// Holds the productcodes_json column of the product last loaded by select, which resets it
        /// to an empty string when the grid has no rows.
        /// </summary>
        private string productcodes_json = "";
        #endregion

        #region controls
        private System.ComponentModel.IContainer components;
        private ToolStripContainer toolStripContainer;
        private ToolStrip toolStrip1;
        private ToolStripButton upTsBtn;
        private ToolStripButton downTsBtn;
        private ToolStripButton topTsBtn;
        private ToolStripButton bottomTsBtn;
        private TableLayoutPanel ContentLP;
        private ToolTip errorToolTip;
        private ToolTip infoTip;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem invoiceThisTSMenuItem;
        private ToolStripMenuItem stockThisTSMenuItem;
        private TableLayoutPanel HeaderLP;
        private Panel panel3;
        private Label formTitle;
        private Label formTitleLabel2;
        private PictureBox formLogo;
        private Label formSubTitle;
        private Panel panel4;
        private HeaderButton optionsBtn;
        private HeaderButton helpBtn;
        private TableLayoutPanel FooterLP;
        private Panel FooterRightPanel;
        private CustomGroupBox newControls;
        private LargeControlButton saveNewBtn;
        private LargeControlButton abortBtn;
        private CustomGroupBox searchControls;
        private LargeControlButton clearSearchBtn;
        private LargeControlButton searchBtn;
        private CustomGroupBox editControls;
        private LargeControlButton addBtn;
        private LargeControlButton saveBtn;
        private LargeControlButton deleteBtn;
        private Panel FooterLeftPanel;
        private CustomGroupBox customGroupBox3;
        private LargeControlButton refreshBtn;
        private LargeControlButton exportBtn;
        private LargeControlButton importBtn;
        private LargeControlButton invoicesBtn;
        private CustomGroupBox customGroupBox1;
        private LargeControlButton closeBtn;
        private CustomGroupBox externalGroupBox;
        private LargeControlButton selectBtn;
        private ToolStripMenuItem szállítólevélKiállításaToolStripMenuItem;
        private ToolStripMenuItem árajánlatKiállításaToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem számlákToolStripMenuItem;
        private ToolStripMenuItem bevételiBizonylatokToolStripMenuItem;
        private ToolStripMenuItem szállítólevelekToolStripMenuItem;
        private ToolStripMenuItem árajánlatokToolStripMenuItem;
        private TabControl tabControl1;
        private TabPage dataPage;
        private Panel editPanel;
        private CustomGroupBox stockGroupBox;
        private Label label17;
        private TextBox purchaseTaxPriceBox;
        private Label label16;
        private TextBox purchasePriceBox;
        private Button factoryNumsBtn;
        private Label label13;
        private CheckBox factoryNumCheckBox;
        private ComboBox stockTypeBox;
        private TextBox minStockSizeBox;
        private Label label14;
        private Label label15;
        private TextBox stockSizeBox;
        private CustomGroupBox customGroupBox6;
        private ComboBox taxBox;
        private TextBox priceBox;
        private TextBox tax2Box;
        private Label label11;
        private Label label9;
        private Label label7;
        private TextBox price2Box;
        private Label label8;
        private CustomGroupBox customGroupBox5;
        private TextBox descriptionBox;
        private Label label1;
        private Label label6;
        private TextBox nameBox;
        private TextBox importnumBox;
        private TextBox codeBox;
        private Label label5;
        private Label label2;
        private ComboBox unitBox;
        private Label label3;
        private Label label4;
        private ComboBox typeBox;
        private TabPage searchPage;
        private Panel panel2;
        private CustomGroupBox stockSearchGroupBox;
        private Label label19;
        private Label label18;
        private TextBox toPurchasePriceSearchBox;
        private CheckBox purchasePriceCheckBox;
        private TextBox fromPurchasePriceSearchBox;
        private CheckBox inStockCheckBox;
        private CheckBox stockTypeCheckBox;
        private CheckBox minStockSizeCheckBox;
        private ComboBox stockTypeSearchBox;
        private CheckBox stockSizeCheckBox;
        private TextBox stockSizeSearchBox;
        private TextBox minStockSizeSearchBox;
        private CheckBox factoryNumSearchCheckBox;
        private CustomGroupBox customGroupBox7;
        private CheckBox descriptionCheckBox;
        private CheckBox nameCheckBox;
        private CheckBox importnumCheckBox;
        private TextBox nameSearchBox;
        private CheckBox unitCheckBox;
        private TextBox codeSearchBox;
        private CheckBox typeCheckBox;
        private ComboBox typeSearchBox;
        private CheckBox codeCheckBox;
        private ComboBox unitSearchBox;
        private TextBox importnumSearchBox;
        private TextBox descriptionSearchBox;
        private CustomGroupBox customGroupBox8;
        private Label label12;
        private CheckBox priceCheckBox;
        private Label label10;
        private ComboBox taxSearchBox;
        private TextBox toPriceSearchBox;
        private CheckBox taxCheckBox;
        private TextBox fromPriceSearchBox;
        private Label label20;
        private TextBox generalLedgerNumberBox;
        private CheckBox generalLedgerNumberCheckBox;
        private TextBox generalLedgerNumberSearchBox;
        private ToolStripMenuItem díjbekérőKiállításaToolStripMenuItem;
        private ToolStripMenuItem díjbekérőkToolStripMenuItem;
        private Label label21;
        private TextBox engNameBox;
        private CheckBox engNameCheckBox;
        private TextBox engNameSearchBox;
        private Label label22;
        private TextBox commentBox;
        private CheckBox commentCheckBox;
        private TextBox commentSearchBox;
        private ExtendedGridView productsView;
        private ToolStripMenuItem küldésÚjBizonylatraToolStripMenuItem;
        private ToolStripMenuItem bizonylatokKereséseToolStripMenuItem;
        private ToolStripMenuItem készletnaplóToolStripMenuItem;
        private LargeControlButton historyButton;
        private Button navBtn;
        private ComboBox subTypeBox;
        private CheckBox kozvBox;
        private Button importnumBtn;
        private CheckBox elolegBox;
        /// <summary>
        /// addProductToGV passes cell values as a positional object array of id, code, name, type,
        /// stockSize, unit, price and tax. The grid's column order must stay in that sequence, or
        /// values land in the wrong columns.
        /// </summary>
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn code;
        private DataGridViewTextBoxColumn name;
        private DataGridViewTextBoxColumn type;
        private DataGridViewTextBoxColumn stockSize;
        private DataGridViewTextBoxColumn unit;
        private DataGridViewTextBoxColumn price;
        private DataGridViewTextBoxColumn tax;
        #endregion

        /// <summary>
        /// Kiválasztott termék azonosítója.
        /// </summary>
        public int SelectedProductID {
            get {
                return selectedProductID;
            }
        }
        private int selectedProductID;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="canSelectProduct">Kiválasztható-e termék.</param>
        public productsForm(bool canSelectProduct = false, DocumentTransactionType docType = DocumentTransactionType.Static, bool startNewProduct = false) {
            // InitializeComponent must run first because every following statement touches
            // designer-created controls. The DataSets are created before the loaders, which call
            // Clear on them.
            InitializeComponent();
            productsDataSet = new DataSet();
            taxDataSet = new DataSet();
            unitDataSet = new DataSet();

            // The constructor only stores the document type.
            this.docType = docType;

            // Alapértelmezett beállítások
            typeSearchBox.SelectedIndex = 0;
            // Index 0 of the stock type list matches stock type code 0, which addProductToGV and
            // select treat as untracked stock and show as "-".
            stockTypeBox.SelectedIndex = 0;
            stockTypeSearchBox.SelectedIndex = 0;
            // The stock control module switch hides or shows the stock group boxes, the grid's
            // stockSize column and the stock-related menu items together, so stock data never
            // appears when the module is off.
            stockGroupBox.Visible = Settings.Module.StockControl;
            stockSearchGroupBox.Visible = Settings.Module.StockControl;
            this.stockSize.Visible = Settings.Module.StockControl;
            stockThisTSMenuItem.Visible = Settings.Module.StockControl;
            // In product-selection mode the context menu and invoices button are disabled, and the
            // external group box holding the select button is shown instead.
            this.contextMenuStrip.Enabled = !canSelectProduct;
            this.invoicesBtn.Enabled = !canSelectProduct;
            externalGroupBox.Visible = canSelectProduct;
            this.stockThisTSMenuItem.Visible = Settings.Module.StockControl;
            this.bevételiBizonylatokToolStripMenuItem.Visible = Settings.Module.StockControl;
            // The offers-and-proforma module controls the four menu items for issuing and listing
            // offers and pro-forma documents.
            this.árajánlatKiállításaToolStripMenuItem.Visible = Settings.Module.OffersAndProforma;
            this.díjbekérőKiállításaToolStripMenuItem.Visible = Settings.Module.OffersAndProforma;
            this.árajánlatokToolStripMenuItem.Visible = Settings.Module.OffersAndProforma;
            this.díjbekérőkToolStripMenuItem.Visible = Settings.Module.OffersAndProforma;
            // Sets the initial sort column before loading. loadProducts captures the grid's
            // current sort and re-applies it after refilling, so name ascending becomes the
            // default order.
            productsView.Sort(name, ListSortDirection.Ascending);

            // Taxes and units must load before products. addProductToGV indexes [0] into the
            // result of a Select on the tax and unit tables, and an empty table would make that
            // index throw IndexOutOfRangeException.
            loadTaxes();
            loadUnits();
            loadProducts();
            // Only stored here. The Shown handler acts on it once the form is on screen.
            this.startNewProduct = startNewProduct;

            // An expired serial disables the editControls group box, blocking the add, save and
            // delete actions while browsing still works.
            if (Settings.Serial.Status == SerialStatus.Expired) {
                this.editControls.Enabled = false;
            }
        }

        /// <summary>
        /// Runs after the form is first displayed, so newProduct is started only when the caller
        /// asked for it through the constructor flag.
        /// </summary>
        private void productsForm_Shown(object sender, EventArgs e) {
            if (this.startNewProduct) {
                newProduct();
            }
        }

        /// <summary>
        /// Eseménykezelő: Áfakulcsok beolvasása.
        /// </summary>
        private void loadTaxes() {
            Cursor.Current = Cursors.WaitCursor;
            // Clearing first keeps repeated loads from appending duplicate tax rows to the table.
            taxDataSet.Clear();
            // If reading fails, the form is asked to close and the combo boxes stay unbound. The
            // caller still continues with its next steps after this returns.
            if (!Interface.readTaxes(taxDataSet)) {
                this.Close();
                return;
            }
            // With DisplayMember set to name and ValueMember set to id, taxBox.SelectedValue is a
            // tax id, which is what select assigns from the product row.
            taxBox.DataSource = taxDataSet.Tables["taxes"];
            taxBox.DisplayMember = taxDataSet.Tables["taxes"].Columns["name"].ToString();
            taxBox.ValueMember = taxDataSet.Tables["taxes"].Columns["id"].ToString();

            // A separate BindingSource gives the search combo its own currency manager. Without
            // it, both combos would share one position on the same DataTable, and choosing a tax
            // in one would change the other.
            taxSearchBox.DataSource = new BindingSource(taxDataSet.Tables["taxes"], null);
            taxSearchBox.DisplayMember = taxDataSet.Tables["taxes"].Columns["name"].ToString();
            taxSearchBox.ValueMember = taxDataSet.Tables["taxes"].Columns["id"].ToString();
            // Setting index 0 needs at least one tax row to exist, because an empty list rejects
            // the index.
            taxSearchBox.SelectedIndex = 0;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Eseménykezelő: Mennyiségi egységek beolvasása.
        /// </summary>
        private void loadUnits() {
            Cursor.Current = Cursors.WaitCursor;
            // Same pattern as loadTaxes: clear, read, close on failure, then bind the edit and
            // search combos.
            unitDataSet.Clear();
            if (!Interface.readUnits(unitDataSet)) {
                this.Close();
                return;
            }
            // unitBox.SelectedValue holds a unit id because ValueMember is the id column, matching
            // how select assigns the product's unit.
            unitBox.DataSource = unitDataSet.Tables["units"];
            unitBox.DisplayMember = unitDataSet.Tables["units"].Columns["name"].ToString();
            unitBox.ValueMember = unitDataSet.Tables["units"].Columns["id"].ToString();

            // Its own BindingSource keeps the search combo's selection independent of unitBox.
            unitSearchBox.DataSource = new BindingSource(unitDataSet.Tables["units"], null);
            unitSearchBox.DisplayMember = unitDataSet.Tables["units"].Columns["name"].ToString();
            unitSearchBox.ValueMember = unitDataSet.Tables["units"].Columns["id"].ToString();
            // Index 0 needs at least one unit row.
            unitSearchBox.SelectedIndex = 0;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Eseménykezelő: Termékek lekérdezése.
        /// </summary>
        /// <param name="selectid">A kezdetben kiválasztott termék id-ja.</param>
        private void loadProducts(int selectid = -1) {
            Cursor.Current = Cursors.WaitCursor;
            // The sort column and direction are saved before the rows are cleared, so the user's
            // sort survives a reload.
            var tempSortedCol = productsView.SortedColumn;
            var tempSortDir = productsView.SortOrder;
            productsDataSet.Clear();
            // The grid is unbound, so its rows are cleared alongside the DataSet and rebuilt one
            // by one from the product table.
            productsView.Rows.Clear();
            if (!Interface.readProducts(productsDataSet)) {
                this.Close();
                return;
            }
            // count records how many product rows were read.
            count = productsDataSet.Tables["products"].Rows.Count;
            foreach(DataRow productRow in productsDataSet.Tables["products"].Rows) {
                // Every product row becomes one grid row. The row whose id equals selectid has its
                // Selected flag set inside addProductToGV.
                addProductToGV(productRow, selectid);
            }
            // An empty grid goes through select(-1), which disables and clears every edit field.
            // With no selectid, the first row is loaded. With a selectid, only that row's Selected
            // flag is set, and select is not called here.
            if (productsView.Rows.Count == 0) {
                select(-1);
            } else if (selectid < 0) {
                select(0);
            }
            // Restores the saved sort by mapping SortOrder to ListSortDirection. For example,
            // Descending on price re-sorts by price descending. SortOrder.None leaves the rows in
            // table order.
            if (tempSortDir != SortOrder.None) productsView.Sort(tempSortedCol, tempSortDir == SortOrder.Ascending? ListSortDirection.Ascending : ListSortDirection.Descending);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Builds one display row from a product DataRow and returns its grid index, so the caller
        /// can address the new row. Display text is derived rather than copied. Type code 0 shows
        /// "Áru" and any other code shows "Szolgáltatás". Stock type 0 shows "-". Unit and tax ids
        /// are replaced by the unit name and the tax percentage followed by " %", so a percentage
        /// of 5 shows as "5 %".
        /// </summary>
        private int addProductToGV(DataRow productRow, int selectid = -1) {
            int index = productsView.Rows.Add(new object[] {
                    productRow["id"],
                    productRow["code"],
                    productRow["name"],
                    (Convert.ToInt32(productRow["type"]) == 0) ? "Áru" : "Szolgáltatás",
                    (Convert.ToInt32(productRow["stockType"]) == 0) ? "-" : productRow["stockSize"],
                    unitDataSet.Tables["units"].Select("id=" + productRow["unit"])[0]["name"].ToString(),
                    Convert.ToDouble(productRow["price"]),
                    taxDataSet.Tables["taxes"].Select("id=" + productRow["tax"])[0]["percentage"].ToString() + " %"
                });
            // The id comparison uses Convert.ToInt32, so the default selectid of -1 never matches
            // a real row.
            if (Convert.ToInt32(productRow["id"]) == selectid) {
                productsView.Rows[index].Selected = true;
            }

            // Stock highlighting applies only when the stock module is on and the product tracks
            // stock. Without a minimum, the threshold is zero: a stock of 0 or -2 is highlighted
            // and 1 is not. With a minimum, stock of 3 or 5 against a minimum of 5 is highlighted,
            // because the test is less-than-or-equal.
            if (Settings.Module.StockControl && Convert.ToInt32(productRow["stockType"]) != 0) {
                if (productRow["minStockSize"] == DBNull.Value) {
                    if (Convert.ToDouble(productRow["stockSize"]) <= 0) {
                        // SelectionBackColor gets the same light red as BackColor, so a low-stock
                        // cell stays marked while its row is selected.
                        productsView.Rows[index].Cells["stockSize"].Style.BackColor = Color.FromArgb(255, 255, 156, 157);
                        productsView.Rows[index].Cells["stockSize"].Style.SelectionBackColor = Color.FromArgb(255, 255, 156, 157);
                    } else {
                        // Each branch sets both colours explicitly, so every cell ends with a
                        // defined style whichever path it takes.
                        productsView.Rows[index].Cells["stockSize"].Style.BackColor = productsView.Rows[index].DefaultCellStyle.BackColor;
                        productsView.Rows[index].Cells["stockSize"].Style.SelectionBackColor = productsView.Rows[index].DefaultCellStyle.SelectionBackColor;
                    }
                } else {
                    if (Convert.ToDouble(productRow["stockSize"]) <= Convert.ToDouble(productRow["minStockSize"])) {
                        productsView.Rows[index].Cells["stockSize"].Style.BackColor = Color.FromArgb(255, 255, 156, 157);
                        productsView.Rows[index].Cells["stockSize"].Style.SelectionBackColor = Color.FromArgb(255, 255, 156, 157);
                    } else {
                        productsView.Rows[index].Cells["stockSize"].Style.BackColor = productsView.Rows[index].DefaultCellStyle.BackColor;
                        productsView.Rows[index].Cells["stockSize"].Style.SelectionBackColor = productsView.Rows[index].DefaultCellStyle.SelectionBackColor;
                    }
                }
            } else {
                // Untracked stock or a disabled stock module always gets the row's default
                // colours.
                productsView.Rows[index].Cells["stockSize"].Style.BackColor = productsView.Rows[index].DefaultCellStyle.BackColor;
                productsView.Rows[index].Cells["stockSize"].Style.SelectionBackColor = productsView.Rows[index].DefaultCellStyle.SelectionBackColor;
            }
            return index;
        }

        /// <summary>
        /// Eseménykezelő: Rekord kiválasztása.
        /// </summary>
        /// <param name="index">Indexe.</param>
        private void select(int index) {
            // Stores the requested index first. The empty-grid branch overwrites it with -1.
            current = index;

            // Empty-grid branch: every edit field is disabled and blanked, and the save and delete
            // buttons are turned off, so nothing refers to a product that does not exist.
            if (productsView.Rows.Count == 0) {
                nameBox.Enabled = false;
                nameBox.Text = "";
                engNameBox.Enabled = false;
                engNameBox.Text = "";
                codeBox.Enabled = false;
                codeBox.Text = "";
                typeBox.Enabled = false;
                typeBox.SelectedIndex = 0;
                subTypeBox.Enabled = false;
                subTypeBox.SelectedIndex = 0;
                unitBox.Enabled = false;
                unitBox.Text = "";
                kozvBox.Enabled = false;
                kozvBox.Checked = false;
                elolegBox.Enabled = false;
                elolegBox.Checked = false;
                this.navBtn.Enabled = false;
                // The extra-data groups always start with "tetel". Subtypes 1 to 4 each add one
                // group. Because subTypeBox was just set to index 0, only "tetel" is passed on
                // here.
                List<string> groups0 = new List<string>() { "tetel" };
                switch (this.subTypeBox.SelectedIndex) {
                    case 1:
                        groups0.Add("tetel-termek-foldikozl");
                        break;
                    case 2:
                        groups0.Add("tetel-termek-vizikozl");
                        break;
                    case 3:
                        groups0.Add("tetel-termek-legikozl");
                        break;
                    case 4:
                        groups0.Add("tetel-termek-asvanyolaj");
                        break;
                    default:
                        break;
                }
                // navEditor is cleared along with the fields, so no previous product's extra data
                // remains.
                this.navEditor.Groups = groups0;
                this.navEditor.Value = "";

                importnumBox.Enabled = false;
                importnumBox.Text = "";
                this.productcodes_json = "";

                generalLedgerNumberBox.Enabled = false;
                generalLedgerNumberBox.Text = "";
                
                commentBox.Enabled = false;
                commentBox.Text = "";

                descriptionBox.Enabled = false;
                descriptionBox.Text = "";

                priceBox.Enabled = false;
                priceBox.Text = "";
                taxBox.Enabled = false;
                taxBox.Text = "";

                price2Box.Enabled = false;
                price2Box.Text = "";
                tax2Box.Enabled = false;
                tax2Box.Text = "";

                stockTypeBox.Enabled = false;
                stockTypeBox.SelectedIndex = 0;
                stockSizeBox.Enabled = false;
                stockSizeBox.Text = "";
                minStockSizeBox.Enabled = false;
                minStockSizeBox.Text = "";
                factoryNumCheckBox.Enabled = false;
                factoryNumCheckBox.Checked = false;
                factoryNumsBtn.Enabled = false;

                purchasePriceBox.Enabled = false;
                purchasePriceBox.Text = "";
                purchaseTaxPriceBox.Enabled = false;
                purchaseTaxPriceBox.Text = "";

                deleteBtn.Enabled = false;
                saveBtn.Enabled = false;

                // current is -1 whenever there are no rows, whatever index was passed in.
                current = -1;

                // The header's product name subtitle is hidden while nothing is loaded.
                formTitleLabel2.Visible = false;
                formSubTitle.Visible = false;
                return;
            }

            // Invisible EditBox
            productsView.CurrentCell = productsView.Rows[index].Cells["code"];

            // The product is found by the id cell rather than by position, because the grid may be
            // sorted differently from the DataTable. [0] takes the single row with that id.
            var productRow = productsDataSet.Tables["products"].Select("id=" + productsView.Rows[index].Cells["id"].Value)[0];
            // Adatok betöltése
            nameBox.Enabled = true;
            // The product name fills both the edit field and the header subtitle.
            nameBox.Text = formSubTitle.Text = productRow["name"].ToString();
            engNameBox.Enabled = true;
            engNameBox.Text = productRow["engname"].ToString();
            codeBox.Enabled = true;
            codeBox.Text = productRow["code"].ToString();
            typeBox.Enabled = true;
            // Combo indexes are set directly from stored codes, so the order of the type and
            // subtype items must match those codes.
            typeBox.SelectedIndex = Convert.ToInt32(productRow["type"]);
            subTypeBox.Enabled = true;
            subTypeBox.SelectedIndex = Convert.ToInt32(productRow["subtype"]);
            unitBox.Enabled = true;
            // Works because unitBox's ValueMember is the unit id column.
            unitBox.SelectedValue = productRow["unit"];
            kozvBox.Enabled = true;
            // Stored flags are converted with Convert.ToBoolean, so a value of 1 checks the box
            // and 0 clears it.
            kozvBox.Checked = Convert.ToBoolean(productRow["product_kozv_szolg"]);
            elolegBox.Enabled = true;
            elolegBox.Checked = Convert.ToBoolean(productRow["product_eloleg_tipus"]);
            this.navBtn.Enabled = true;
            List<string> groups = new List<string>() { "tetel" };
            // The groups are computed after subTypeBox is set from the row, so they follow the
            // product's own subtype. For example, subtype 2 yields "tetel" and
            // "tetel-termek-vizikozl".
            switch (this.subTypeBox.SelectedIndex) {
                case 1:
                    groups.Add("tetel-termek-foldikozl");
                    break;
                case 2:
                    groups.Add("tetel-termek-vizikozl");
                    break;
                case 3:
                    groups.Add("tetel-termek-legikozl");
                    break;
                case 4:
                    groups.Add("tetel-termek-asvanyolaj");
                    break;
                default:
                    break;
            }
            navEditor.Groups = navEditor.Groups = groups;
            // Convert.ToString turns a DBNull column into an empty string, so products without
            // extra data give navEditor an empty value.
            this.navEditor.Value = Convert.ToString(productRow["product_nav_json"]);

            importnumBox.Enabled = true;
            importnumBox.Text = productRow["importnum"].ToString();
            // The product codes text is kept in the field rather than in a control, so it travels
            // with the selected product.
            this.productcodes_json = productRow["productcodes_json"].ToString();

            generalLedgerNumberBox.Enabled = true;
            generalLedgerNumberBox.Text = productRow["general_ledger_number"].ToString();

            commentBox.Enabled = true;
            commentBox.Text = productRow["comment"].ToString();

            descriptionBox.Enabled = true;
            descriptionBox.Text = productRow["description"].ToString();

            priceBox.Enabled = true;
            // The net price is shown with two decimals and the currency suffix, for example 1234.5
            // as "1234.50 " followed by the currency. validate trims that suffix back off before
            // checking.
            priceBox.Text = string.Format("{0:0.00} " + Constants.currency, Convert.ToDouble(productRow["price"]));
            taxBox.Enabled = true;
            taxBox.SelectedValue = productRow["tax"];

            price2Box.Enabled = true;
            // Gross price is net × (1 + percentage / 100), using the tax row found by the
            // product's tax id. A net price of 1000 at 20 percent shows 1200.00, and tax2Box shows
            // the tax alone, 200.00.
            price2Box.Text = string.Format("{0:0.00} " + Constants.currency, Convert.ToDouble(productRow["price"]) * (1 + Convert.ToDouble(taxDataSet.Tables["taxes"].Select("id=" + productRow["tax"])[0]["percentage"]) / 100));
            tax2Box.Enabled = true;
            tax2Box.Text = string.Format("{0:0.00} " + Constants.currency, Convert.ToDouble(productRow["price"]) * (Convert.ToDouble(taxDataSet.Tables["taxes"].Select("id=" + productRow["tax"])[0]["percentage"]) / 100));

            stockTypeBox.Enabled = true;
            stockTypeBox.SelectedIndex = Convert.ToInt32(productRow["stockType"]);
            stockSizeBox.Enabled = true;
            // Untracked stock (type 0) shows "-" instead of the stored quantity.
            stockSizeBox.Text = (Convert.ToInt32(productRow["stockType"]) == 0) ? ("-") : productRow["stockSize"].ToString();
            minStockSizeBox.Enabled = true;
            // A DBNull minimum becomes an empty string, which validate accepts.
            minStockSizeBox.Text = productRow["minStockSize"].ToString();
            // Serial-number tracking can be toggled only for stock type 2. The serial numbers
            // button follows the stored flag, where 1 means enabled.
            factoryNumCheckBox.Enabled = stockTypeBox.SelectedIndex == 2;
            factoryNumCheckBox.Checked = (Convert.ToInt32(productRow["factoryNums"]) == 1);
            factoryNumsBtn.Enabled = (Convert.ToInt32(productRow["factoryNums"]) == 1);

            purchasePriceBox.Enabled = true;
            // The purchase price uses the same two-decimal-plus-currency format. Its gross figure
            // applies the product's sales tax percentage, for example 500 at 20 percent shows
            // 600.00.
            purchasePriceBox.Text = string.Format("{0:0.00} {1}", Convert.ToDouble(productRow["purchaseprice"]), Constants.currency);
            purchaseTaxPriceBox.Enabled = true;
            purchaseTaxPriceBox.Text = string.Format("{0:0.00} {1}", Convert.ToDouble(productRow["purchaseprice"]) * (1 + Convert.ToDouble(taxDataSet.Tables["taxes"].Select("id=" + productRow["tax"])[0]["percentage"]) / 100), Constants.currency);

            deleteBtn.Enabled = true;
            saveBtn.Enabled = true;

            formTitleLabel2.Visible = true;
            formSubTitle.Visible = true;

            // Validation runs once after loading, so the error tooltips match the values just
            // shown.
            validate(this, new EventArgs());
        }

        /// <summary>
        /// Eseménykezelő: Ellenőrzés.
        /// </summary>
        /// <param name="sender">Küldő.</param>
        /// <param name="e">Adatok.</param>
        private void validate(object sender, EventArgs e) {
            // isValid is reset to true. Each check receives the condition under which its field is
            // wrong, and its result is ANDed in, so a single failing check keeps the form invalid
            // whatever the later checks return.
            isValid = true;
            isValid &= ValidityChecker.TextBox(nameBox, nameBox.Text.Length < 1, errorToolTip, "Hiányzik a megnevezés.");
            // TrimEnd with a character array removes any trailing characters from the set of space
            // plus the currency's letters, not the exact suffix. For a currency "ABC", both "10
            // ABC" and "10 CBA" trim to "10". An empty price is not flagged. Net prices go through
            // IsValid.Price and gross prices through IsValid.TaxPrice.
            isValid &= ValidityChecker.TextBox(priceBox, (priceBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()).Length > 0) && (!IsValid.Price(priceBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()))), errorToolTip, "Hibás árformátum, vagy az ár meghaladja a program által támogatott maximumot.");
            isValid &= ValidityChecker.TextBox(price2Box, (price2Box.Text.TrimEnd((" " + Constants.currency).ToCharArray()).Length > 0) && (!IsValid.TaxPrice(price2Box.Text.TrimEnd((" " + Constants.currency).ToCharArray()))), errorToolTip, "Hibás árformátum, vagy az ár meghaladja a program által támogatott maximumot.");
            isValid &= ValidityChecker.TextBox(purchasePriceBox, (purchasePriceBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()).Length > 0) && (!IsValid.Price(purchasePriceBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()))), errorToolTip, "Hibás árformátum, vagy az ár meghaladja a program által támogatott maximumot.");
            isValid &= ValidityChecker.TextBox(purchaseTaxPriceBox, (purchaseTaxPriceBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()).Length > 0) && (!IsValid.TaxPrice(purchaseTaxPriceBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()))), errorToolTip, "Hibás árformátum, vagy az ár meghaladja a program által támogatott maximumot.");
            double temp = 0;
            // The minimum stock may be empty. Otherwise it must parse as a double under the
            // current culture. temp only receives the parsed value and is not used.
            isValid &= ValidityChecker.TextBox(minStockSizeBox, (minStockSizeBox.TextLength > 0) && (!double.TryParse(minStockSizeBox.Text, out temp)), errorToolTip, "Hibás szám.");
        }

        /// <summary>
        /// Eseménykezelő: Ellenőrzés keresésnél.
        /// </summary>
        /// <param name="sender">Küldő.</param>
        /// <param name="e">Adatok.</param>
        private void searchValidate(object sender, EventArgs e) {
            // Unlike validate, the results are discarded. These calls only mark the offending
            // search fields, and all four price bounds are checked with IsValid.TaxPrice. Empty
            // bounds are never flagged.
            ValidityChecker.TextBox(fromPriceSearchBox, (fromPriceSearchBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()).Length > 0) && (!IsValid.TaxPrice(fromPriceSearchBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()))), errorToolTip, "Hibás az ár.");
            ValidityChecker.TextBox(toPriceSearchBox, (toPriceSearchBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()).Length > 0) && (!IsValid.TaxPrice(toPriceSearchBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()))), errorToolTip, "Hibás az ár.");
            ValidityChecker.TextBox(fromPurchasePriceSearchBox, (fromPurchasePriceSearchBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()).Length > 0) && (!IsValid.TaxPrice(fromPurchasePriceSearchBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()))), errorToolTip, "Hibás az ár.");
            ValidityChecker.TextBox(toPurchasePriceSearchBox, (toPurchasePriceSearchBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()).Length > 0) && (!IsValid.TaxPrice(toPurchasePriceSearchBox.Text.TrimEnd((" " + Constants.currency).ToCharArray()))), errorToolTip, "Hibás az ár.");
            double temp = 0;
            // Stock quantity criteria follow the same rule as the minimum stock field: empty, or a
            // number double.TryParse accepts.
            ValidityChecker.TextBox(stockSizeSearchBox, (stockSizeSearchBox.TextLength > 0) && (!double.TryParse(stockSizeSearchBox.Text, out temp)), errorToolTip, "Hibás szám.");
            ValidityChecker.TextBox(minStockSizeSearchBox, (minStockSizeSearchBox.TextLength > 0) && (!double.TryParse(minStockSizeSearchBox.Text, out temp)), errorToolTip, "Hibás szám.");
        }
    }
}

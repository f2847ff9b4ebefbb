/*
 * Backs a stock-receipt document editor. The constructors build empty data sets for items, taxes,
 * units and currencies, then fill the form from one of these sources: a stored document id, a
 * product, a partner, a prepared document with its products, or a product row. A stored document
 * is read into data sets in the constructor, but its values are only copied into the controls by
 * the Shown handler. That handler shows a locked document read-only, or re-prices a draft's items
 * against the product table and the current exchange rate. Totals are recomputed through
 * Document.calculatePrices, and setEditable switches every input between editable and read-only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Ionic.Zip;
using OfficeOpenXml;
using Szamlazo.InvoiceControls;
using Szamlazo.SharedControls;

namespace Szamlazo.StockControls {
    public partial class receiveForm : ExtendedForm {
        /// <summary>
        /// Rows of the receiveitems table, whose columns are set up by
        /// Document.SetReceiveItemsDataSetTableAndColumns in the base constructor.
        /// </summary>
        public DataSet itemsDataSet;
        /// <summary>
        /// Holds the stored document header in a receivedocs table. It stays empty for a new
        /// document, which is how the Shown handler tells a new document from a loaded one.
        /// </summary>
        DataSet receivedocDataSet;
        public DataSet taxDataSet;
        public DataSet unitDataSet;
        public DataSet currenciesDataSet;
        selectPartnerForm partnerForm;
        selectProductForm productForm;
        SelectCommentForm commentForm;
        AddItemForm addForm;
        /// <summary>
        /// When true, calculatePricesInDataSet treats every item's tax rate as zero.
        /// </summary>
        bool isForeign;
        /// <summary>
        /// Read from the document's locked column in the Shown handler. A locked document is shown
        /// read-only with its stored prices left untouched.
        /// </summary>
        bool locked;
        /// <summary>
        /// Set only by the document-id constructor. The Shown handler uses it to choose the
        /// subtitle.
        /// </summary>
        bool editMode;
        bool isDirty;
        double partnerDiscount; //A partner kedvezményének mértéke százalékban (kedvezmény 5% => 5.00 lesz benne)
        /// <summary>
        /// Built from the taxes table in loadTaxes, one Tax per row, in table order.
        /// </summary>
        List<Tax> taxes;
        string oldSelectedCurrency = "HUF";

        IContainer components;
        TableLayoutPanel tableLayoutPanel1;
        TableLayoutPanel footerLP;
        TextBox commentBox;
        ToolTip errorToolTip;
        TextBox invoiceNumBox;
        TableLayoutPanel buyerTableLayoutPanel;
        ComboBox countryBox;
        Button selectPartnerBtn;
        Label label12;
        Label label10;
        TextBox cityBox;
        Label label1;
        TextBox nameBox;
        TextBox codeBox;
        TextBox bankBox;
        Label label9;
        TextBox ban3Box;
        TextBox addressBox;
        Label label2;
        TextBox areaBox;
        Label label11;
        TextBox ban2Box;
        TextBox ban1Box;
        Label label4;
        Label label5;
        Label label3;
        DateTimePicker completeDatePicker;
        Label invoiceDateLbl;
        Label completeDateLbl;
        Label paymethodLbl;
        DateTimePicker receiveDatePicker;
        Label currencyLbl;
        ComboBox currencyBox;
        ComboBox payMethodBox;
        Label invoicenumLbl;
        Label label21;
        TextBox totalPriceBox;
        Label label22;
        TextBox taxBox;
        Label label23;
        TextBox priceBox;
        Label printCountLbl;
        TableLayoutPanel headerLP;
        Panel panel2;
        Label formTitle;
        Label formTitleLabel2;
        PictureBox formLogo;
        Label formSubTitle;
        CustomGroupBox buyerGroupBox;
        CustomGroupBox documentDataBroupBox;
        CustomGroupBox printGroupBox;
        CustomGroupBox priceGroupBox;
        CustomGroupBox formGroupBox;
        LargeControlButton closeBtn;
        ExtendedGridView itemsView;
        CustomGroupBox documentGroupBox;
        LargeControlButton lockBtn;
        CustomGroupBox commentGroupBox;
        LargeControlButton printBnt;
        LargeControlButton previewBtn;
        CustomGroupBox itemGroupBox;
        LargeControlButton deleteBtn;
        LargeControlButton copyBtn;
        LargeControlButton modifyBtn;
        LargeControlButton addBtn;
        Panel panel1;
        HeaderButton optionsBtn;
        HeaderButton helpBtn;
        LargeControlButton resetBtn;
        Button exchangeRateBtn;
        TextBox eutaxnumBox;
        Label label6;
        ContextMenuStrip contextMenuStrip;
        ToolStripMenuItem újToolStripMenuItem;
        ToolStripMenuItem módosítToolStripMenuItem;
        ToolStripMenuItem másolToolStripMenuItem;
        ToolStripMenuItem törölToolStripMenuItem;
        Button noPayMethodBtn;
        CheckBox bilanguageBox;
        CheckBox foreignBox;
        TextBox swiftBox;
        Label label7;
        Label label8;
        TextBox ibanBox;
        Button clearPartnerBtn;
        ToolStrip toolStrip1;
        ToolStripButton commentTemplatesBtn;
        ToolStripSeparator toolStripSeparator1;
        Button savePartnerBtn;
        ToolTip infoToolTip;
        LargeControlButton saveBtn;
        ToolStripButton editCommentBtn;
        TableLayoutPanel tableLayoutPanel2;
        Button newStockBtn;
        LargeControlButton addNewBtn;
        ToolStripMenuItem újToolStripMenuItem1;
        MaskedTextBox taxnumBox;
        HeaderButton devBtn1;
        HeaderButton devBtn2;
        DataGridViewTextBoxColumn pid;
        DataGridViewTextBoxColumn entryid;
        DataGridViewTextBoxColumn code;
        DataGridViewTextBoxColumn name;
        DataGridViewTextBoxColumn engname;
        DataGridViewTextBoxColumn importnum;
        NumericColumn quantity;
        DataGridViewTextBoxColumn unit;
        DataGridViewTextBoxColumn stockType;
        DataGridViewTextBoxColumn factoryNum;
        NumericColumn price;
        NumericColumn taxprice;
        DataGridViewTextBoxColumn value;
        DataGridViewTextBoxColumn taxpercentage;
        DataGridViewTextBoxColumn taxvalue;
        DataGridViewTextBoxColumn subtotal;

        /// <summary>
        /// Each specialised constructor chains to this one, so every form starts with loaded taxes,
        /// units and currencies.
        /// </summary>
        public receiveForm() {
            InitializeComponent();

            // With no country list the combo is switched to a free-text dropdown, so a country can
            // still be typed in.
            if (Constants.countries.Count == 0) {
                countryBox.DropDownStyle = ComboBoxStyle.DropDown;
            } else {
                countryBox.Items.AddRange(Constants.countries.ToArray());
            }
            countryBox.Text = "Magyarország";
            taxnumBox.Mask = "00000000-0-00";

            payMethodBox.Items.AddRange(Constants.paymethodTypes);

            itemsDataSet = new DataSet();
            Document.SetReceiveItemsDataSetTableAndColumns(itemsDataSet);
            taxDataSet = new DataSet();
            unitDataSet = new DataSet();
            receivedocDataSet = new DataSet();
            currenciesDataSet = new DataSet();

            // Each loader must succeed in order. On the first failure the form is closed and setup
            // stops, leaving the remaining data sets empty.
            if (!DB.Interface.checkGlobalSettings()) {
                this.Close();
                return;
            }
            if (!loadTaxes()) {
                this.Close();
                return;
            }
            if (!loadUnits()) {
                this.Close();
                return;
            }
            if (!loadCurrencies()) {
                this.Close();
                return;
            }

            // Fills the price, tax and total boxes from the still-empty items table, so the boxes
            // start from a computed state.
            Document.calculatePrices(itemsDataSet.Tables["receiveitems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
            currencyBox.SelectedValue = "HUF";
            printCountLbl.Text = "Nyomtatva: nem";
            // Lifts the bounds of the gross unit-price grid column to the full double range.
            taxprice.Minimum = double.MinValue;
            taxprice.Maximum = double.MaxValue;

            setEditable(true);
        }

        /// <summary>
        /// Only reads the header and item rows here. The controls are filled from these data sets
        /// when the form is shown.
        /// </summary>
        public receiveForm(int receivedocid) : this() {
            if (!DB.Interface.readReceiveDoc(receivedocDataSet, receivedocid)) {
                this.Close(); return;
            }
            if (!DB.Interface.readReceiveItems(itemsDataSet, receivedocid)) {
                this.Close(); return;
            }
            editMode = true;
        }

        /// <summary>
        /// Starts a new document with this product already added as an item.
        /// </summary>
        public receiveForm(Product product) : this() {
            addItem(product);
        }

        /// <summary>
        /// Starts a new document with the partner fields already filled from this partner.
        /// </summary>
        public receiveForm(Partner partner) : this() {
            loadPartner(partner);
        }

        /// <summary>
        /// Fills a new document from a prepared header, partner and product list.
        /// </summary>
        public receiveForm(BasicDocument receiveDoc, Partner partner, Product[] products) : this() {
            // The chained constructor closes the form when a load fails, which can leave it
            // disposed, so setup stops here in that case.
            if (IsDisposed) {
                return;
            }
            payMethodBox.SelectedIndex = (int)receiveDoc.paymethod;
            currencyBox.SelectedValue = receiveDoc.currencyISO;
            oldSelectedCurrency = receiveDoc.currencyISO;
            if (receiveDoc.currencyISO != "HUF") {
                //A pénznem kiválasztása nem váltja be az esmény kezelőt, de az árak átszámolását mégis el kell végezni.
                exchangeRateBtn.Enabled = true;
                // Expects a currencies row with this ISO code. Indexing the empty result of Select
                // would throw otherwise.
                DataRow currency = currenciesDataSet.Tables["currencies"].Select("iso='" + receiveDoc.currencyISO + "'")[0];
                exchangeRateBtn.Text = "1 " + receiveDoc.currencyISO + " = " + currency["value"].ToString() + " HUF";
                // A rate not refreshed today marks the exchange-rate button with the busy image.
                if (Convert.ToDateTime(currency["lastupdate"]).Date < DateTime.Now.Date) {
                    exchangeRateBtn.Image = Properties.Resources.busy;
                }
                double xrate = Convert.ToDouble(currency["value"]);
                for (int i = 0; i < products.Length; i++) {
                    // Rescales each product price by the ratio of the document's rate to the
                    // current table rate. For example, price 10 with a document rate of 400 and a
                    // current rate of 380 becomes 10 × 400 / 380 ≈ 10.53.
                    products[i].price = products[i].price * (receiveDoc.currencyValue / xrate);
                }
            }
            isForeign = receiveDoc.foreign;
            foreignBox.Checked = receiveDoc.foreign;
            commentBox.Text = receiveDoc.comment;
            loadPartner(partner);
            foreach (var item in products) {
                addItem(item);
            }
        }

        /// <summary>
        /// When the product tracks factory numbers, the user enters them in a dialog. Each number
        /// becomes its own item row with quantity 1, and a cancelled dialog falls back to a single
        /// row with no number.
        /// </summary>
        public receiveForm(DataRow productRow) : this() {
            List<string> factoryNums = new List<string>();
            if (Convert.ToInt32(productRow["factorynums"]) != 0) {
                inputFactoryNumsForm num = new inputFactoryNumsForm(productRow["name"].ToString(), 0);
                if (DialogResult.OK == num.ShowDialog(this)) {
                    factoryNums.AddRange(num.factoryNums);
                } else {
                    factoryNums.Add("");
                }
            } else {
                factoryNums.Add("");
            }

            for (int i = 0, length = factoryNums.Count; i < length; i++) {
                DataRow row = itemsDataSet.Tables["receiveitems"].NewRow();
                row["productid"] = productRow["id"];
                row["productcode"] = productRow["code"];
                row["productname"] = productRow["name"];
                // Turns the product's unit id into its abbreviation and its tax id into the tax
                // percentage and name. Both lookups need a matching row.
                row["productunit"] = unitDataSet.Tables["units"].Select("id = " + productRow["unit"])[0]["abbrev"];
                row["productprice"] = productRow["price"];
                DataRow taxrow = taxDataSet.Tables["taxes"].Select("id =" + productRow["tax"])[0];
                row["producttax"] = taxrow["percentage"];
                row["producttaxname"] = taxrow["name"];
                row["productquantity"] = 1;
                row["productimportnum"] = productRow["importnum"];
                row["productstocktype"] = productRow["stocktype"];
                row["productfactorynums"] = productRow["factorynums"];
                // Factory numbers are stored as a JSON array: an empty entry becomes "[]", and
                // "A1" becomes ["A1"].
                row["productfactorynum"] = factoryNums[i] == "" ? "[]" : Newtonsoft.Json.JsonConvert.SerializeObject(new[] { factoryNums[i] });

                itemsDataSet.Tables["receiveitems"].Rows.Add(row);
                addNewItem(row);

                // The total is recomputed after each row. If it overflows, that row is taken out
                // of the table and no further rows are added.
                if (!Document.calculatePrices(itemsDataSet.Tables["receiveitems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox)) {
                    MessageBox.Show("A legutóbb hozzáadott termékkel a számla végösszege magasabb, mint a program által megengedett maximum, ezért az a termék törlésre került.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    itemsDataSet.Tables["receiveitems"].Rows.Remove(row);
                    break;
                }
            }

            // Places the cursor in the quantity cell of the last row so its quantity can be typed
            // straight away.
            if (itemsView.RowCount > 0) {
                itemsView.Focus();
                itemsView.CurrentCell = itemsView.Rows[itemsView.RowCount - 1].Cells["quantity"];
                itemsView.BeginEdit(true);
            }

            Cursor.Current = Cursors.Default;
        }

        private void receiveForm_Shown(object sender, EventArgs e) {
            //Ha létezik töltött receivedocDataSet akkor betöltjük a elemeit, ha nem akkor van minden rendben, tehát üres mezők jelenítódnek meg. (New Document)
            if (receivedocDataSet.Tables.Count > 0 && receivedocDataSet.Tables["receivedocs"].Rows.Count > 0) {
                // Every later read uses row 0, the only header row expected for one document.
                locked = Convert.ToInt32(receivedocDataSet.Tables["receivedocs"].Rows[0]["locked"]) == 1;

                receiveDatePicker.Value = Convert.ToDateTime(receivedocDataSet.Tables["receivedocs"].Rows[0]["receivedate"]);
                completeDatePicker.Value = Convert.ToDateTime(receivedocDataSet.Tables["receivedocs"].Rows[0]["completedate"]);

                invoiceNumBox.Text = receivedocDataSet.Tables["receivedocs"].Rows[0]["invoicenum"].ToString();
                // A null payment method leaves the combo with no selection (index -1).
                payMethodBox.SelectedIndex = receivedocDataSet.Tables["receivedocs"].Rows[0]["paymethod"] == DBNull.Value ? -1 : Convert.ToInt32(receivedocDataSet.Tables["receivedocs"].Rows[0]["paymethod"]);
                currencyBox.SelectedValue = receivedocDataSet.Tables["receivedocs"].Rows[0]["currency"];
                oldSelectedCurrency = receivedocDataSet.Tables["receivedocs"].Rows[0]["currency"].ToString();
                if (Convert.ToInt16(receivedocDataSet.Tables["receivedocs"].Rows[0]["currencyType"]) == 0) {
                    foreignBox.Checked = false;
                    isForeign = false;
                } else {
                    foreignBox.Checked = true;
                    isForeign = true;
                }
                bilanguageBox.Checked = Convert.ToInt32(receivedocDataSet.Tables["receivedocs"].Rows[0]["bilanguage"]) == 1;
                commentBox.Text = receivedocDataSet.Tables["receivedocs"].Rows[0]["comment"].ToString();
                // Shows "nem" when the print count is 0, otherwise the count with "példány".
                printCountLbl.Text = Convert.ToInt32(receivedocDataSet.Tables["receivedocs"].Rows[0]["printcount"]) == 0 ? "Nyomtatva: nem" : "Nyomtatva: " + receivedocDataSet.Tables["receivedocs"].Rows[0]["printcount"].ToString() + " példány";

                // The partner id is shown padded to five digits, so 42 becomes "00042". A null id
                // gives an empty box.
                codeBox.Text = receivedocDataSet.Tables["receivedocs"].Rows[0]["partnerid"] == DBNull.Value ? "" : receivedocDataSet.Tables["receivedocs"].Rows[0]["partnerid"].ToString().PadLeft(5, '0');
                nameBox.Text = receivedocDataSet.Tables["receivedocs"].Rows[0]["partnername"].ToString();
                countryBox.Text = receivedocDataSet.Tables["receivedocs"].Rows[0]["partnercountry"].ToString();
                areaBox.Text = receivedocDataSet.Tables["receivedocs"].Rows[0]["partnerarea"].ToString();
                cityBox.Text = receivedocDataSet.Tables["receivedocs"].Rows[0]["partnercity"].ToString();
                addressBox.Text = receivedocDataSet.Tables["receivedocs"].Rows[0]["partneraddress"].ToString();
                // The Hungarian tax-number mask is applied only for Magyarország, so foreign tax
                // numbers are not forced into that pattern.
                taxnumBox.Mask = (receivedocDataSet.Tables["receivedocs"].Rows[0]["partnercountry"].ToString() == "Magyarország") ? "00000000-0-00" : "";
                taxnumBox.Text = receivedocDataSet.Tables["receivedocs"].Rows[0]["partnertaxnum"].ToString();
                bankBox.Text = receivedocDataSet.Tables["receivedocs"].Rows[0]["partnerbank"].ToString();
                // The stored account number is split on dashes. With three or more parts the first
                // three fill the boxes, and with fewer parts the boxes are left unchanged.
                string[] bans = receivedocDataSet.Tables["receivedocs"].Rows[0]["partnerban"].ToString().Split('-');
                if (bans.Length > 2) {
                    ban1Box.Text = bans[0];
                    ban2Box.Text = bans[1];
                    ban3Box.Text = bans[2];
                }
                eutaxnumBox.Text = receivedocDataSet.Tables["receivedocs"].Rows[0]["partnereutaxnum"].ToString();
                ibanBox.Text = receivedocDataSet.Tables["receivedocs"].Rows[0]["partneriban"].ToString();
                swiftBox.Text = receivedocDataSet.Tables["receivedocs"].Rows[0]["partnerswift"].ToString();

                if (locked) {
                    receiveDatePicker.Value = Convert.ToDateTime(receivedocDataSet.Tables["receivedocs"].Rows[0]["receivedate"]);
                    itemsView.Rows.Clear();
                    foreach (DataRow row in itemsDataSet.Tables["receiveitems"].Rows) {
                        addNewItem(row);
                    }
                    setEditable(false);
                } else {
                    // A draft gets today's receive date and the current footer text from the
                    // settings, instead of its stored values.
                    receiveDatePicker.Value = DateTime.Now;
                    receivedocDataSet.Tables["receivedocs"].Rows[0]["footinfo"] = Settings.ReceiveDoc.Footinfo;

                    itemsView.Rows.Clear();
                    int productid = 0;
                    Product product;
                    Dictionary<int, Product> productcodes = new Dictionary<int, Product>();
                    // The current rate for the document's currency in the currencies table, which
                    // must contain that ISO code.
                    double xRate = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + receivedocDataSet.Tables["receivedocs"].Rows[0]["currency"].ToString() + "'")[0]["value"]);//Az árfolyam értékének a lekérése az adatszettből.
                    for (int i = 0; i < itemsDataSet.Tables["receiveitems"].Rows.Count; i++) {
                        productid = Convert.ToInt32(itemsDataSet.Tables["receiveitems"].Rows[i]["productid"]);
                        // Rows with a product id of 0 or less are shown as stored, without a price
                        // check. Each product is read from the database only once, through the
                        // productcodes cache.
                        if (productid > 0) {
                            if (!productcodes.ContainsKey(productid) && DB.Interface.readProduct(productid, true, out product)) {
                                productcodes.Add(productid, product);
                            }
                            if (productcodes.ContainsKey(productid)) {
                                // Converts the stored item price to forint with the rate saved on
                                // the document, then compares it with the product table price at
                                // two decimals. Example: 10 × 400 = 4000 against a table price of
                                // 4100 differs, so the user is asked. Yes stores 4100 / xRate and
                                // No stores 4000 / xRate. With a current rate of 410 these give 10
                                // and about 9.76.
                                double priceInReceivedoc = Convert.ToDouble(itemsDataSet.Tables["receiveitems"].Rows[i]["productprice"]) * Convert.ToDouble(receivedocDataSet.Tables["receivedocs"].Rows[0]["currencyValue"]);//A termékek árát átszámoljuk forintra.
                                double priceInProductdb = productcodes[productid].price;
                                double priceInProductdbEuro = productcodes[productid].price / xRate;
                                if (string.Format("{0:0.00}", priceInReceivedoc) != string.Format("{0:0.00}", priceInProductdb)) {
                                    if (MessageBox.Show("A következő termék forintban kifejezett ára nem egyezik meg a termékek táblában található árral.\n\nCikkszám: " + productcodes[productid].code + "\nMegnevezés: " + productcodes[productid].name + "\nSzámlán szereplő ár (forintra váltva): " + string.Format("{0:0.00}", priceInReceivedoc) + "\nTermékek törzsben szereplő ár: " + string.Format("{0:0.00}", priceInProductdb) + "\n\nLecseréljem a termékek táblában található árra?", "Árváltozás", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                                        itemsDataSet.Tables["receiveitems"].Rows[i]["productprice"] = priceInProductdbEuro;
                                    } else {
                                        itemsDataSet.Tables["receiveitems"].Rows[i]["productprice"] = priceInReceivedoc / xRate;
                                    }
                                } else {
                                    itemsDataSet.Tables["receiveitems"].Rows[i]["productprice"] = priceInReceivedoc / xRate;
                                }
                            }
                        }
                        addNewItem(itemsDataSet.Tables["receiveitems"].Rows[i]);
                    }
                    // The document now carries the current rate, matching the re-priced items.
                    receivedocDataSet.Tables["receivedocs"].Rows[0]["currencyValue"] = xRate;
                    // Accepts the rewritten prices so they are not seen as user changes of the
                    // item rows.
                    itemsDataSet.Tables["receiveitems"].AcceptChanges();
                    if (currencyBox.SelectedValue.ToString() != "HUF") {
                        exchangeRateBtn.Enabled = true;
                        DateTime lastUpdate = Convert.ToDateTime(currenciesDataSet.Tables["currencies"].Select("iso = '" + receivedocDataSet.Tables["receivedocs"].Rows[0]["currency"].ToString() + "'")[0]["lastupdate"]);//Az árfolyam legutolsó frissítése
                        if (lastUpdate.Date < DateTime.Now.Date) {
                            exchangeRateBtn.Image = Properties.Resources.busy;
                        }
                    }
                }
                // The rate label is blank for forint and otherwise reads "1 ISO = rate HUF", using
                // the document's rate.
                if (receivedocDataSet.Tables["receivedocs"].Rows[0]["currency"].ToString() == "HUF") {
                    exchangeRateBtn.Text = "";
                } else {
                    exchangeRateBtn.Text = "1 " + receivedocDataSet.Tables["receivedocs"].Rows[0]["currency"].ToString() + " = " + receivedocDataSet.Tables["receivedocs"].Rows[0]["currencyValue"].ToString() + " HUF";
                }

                Document.calculatePrices(itemsDataSet.Tables["receiveitems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
            }

            // Loading fills controls whose handlers may mark the form dirty, so the dirty flag is
            // reset once loading is done.
            setUnDirty();
            if (editMode) {
                if (locked) {
                    formSubTitle.Text = receivedocDataSet.Tables["receivedocs"].Rows[0]["receivedocnum"].ToString();
                } else {
                    formSubTitle.Text = "Piszkozat bevételezési bizonylat";
                }
            } else {
                formSubTitle.Text = "Új bevételezési bizonylat";
            }
        }

        /// <summary>
        /// Editable boxes get a window background and read-only boxes a control background, set
        /// explicitly on the listed boxes. The exchange-rate button is enabled only for a
        /// non-forint currency. Save and lock also stay disabled once the serial status is Expired.
        /// </summary>
        private void setEditable(bool editable) {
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

            exchangeRateBtn.Enabled = currencyBox.SelectedValue.ToString() != "HUF" & editable;
            completeDatePicker.Enabled = editable;
            invoiceNumBox.ReadOnly = !editable;
            noPayMethodBtn.Enabled = editable;
            payMethodBox.Enabled = editable;

            bilanguageBox.Enabled = editable;
            currencyBox.Enabled = editable;
            foreignBox.Enabled = editable;

            addBtn.Enabled = editable;
            újToolStripMenuItem.Enabled = editable;
            addNewBtn.Enabled = editable;
            újToolStripMenuItem1.Enabled = editable;
            modifyBtn.Enabled = editable;
            módosítToolStripMenuItem.Enabled = editable;
            deleteBtn.Enabled = editable;
            törölToolStripMenuItem.Enabled = editable;
            copyBtn.Enabled = editable;
            másolToolStripMenuItem.Enabled = editable;
            if (Settings.Serial.Status != SerialStatus.Expired) {
                saveBtn.Enabled = editable;
                lockBtn.Enabled = editable;
            } else {
                saveBtn.Enabled = false;
                lockBtn.Enabled = false;
            }
            itemsView.ReadOnly = !editable;

            commentBox.ReadOnly = !editable;
            toolStrip1.Enabled = editable;

            newStockBtn.Enabled = editable;
        }

        /// <summary>
        /// Clears and reloads the taxes table, then rebuilds the taxes list, giving each Tax an
        /// empty third argument. Returns false after closing the form when the read fails.
        /// </summary>
        private bool loadTaxes() {
            taxDataSet.Clear();
            if (!DB.Interface.readTaxes(taxDataSet)) {
                Close();
                return false;
            }
            taxes = new List<Tax>(taxDataSet.Tables["taxes"].Rows.Count);
            foreach (DataRow row in taxDataSet.Tables["taxes"].Rows) {
                taxes.Add(new Tax(row["name"].ToString(), Convert.ToDouble(row["percentage"]), ""));
            }
            return true;
        }

        private bool loadUnits() {
            unitDataSet.Clear();
            if (!DB.Interface.readUnits(unitDataSet)) {
                this.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Binds the currency combo to the currencies table, showing the name column and using the
        /// iso column as the value, so SelectedValue is an ISO code.
        /// </summary>
        private bool loadCurrencies() {
            currenciesDataSet.Clear();
            if (!DB.Interface.readCurrencies(currenciesDataSet)) {
                this.Close();
                return false;
            }
            currencyBox.DataSource = currenciesDataSet.Tables["currencies"];
            currencyBox.DisplayMember = currenciesDataSet.Tables["currencies"].Columns["name"].ToString();
            currencyBox.ValueMember = currenciesDataSet.Tables["currencies"].Columns["iso"].ToString();
            return true;
        }

        /// <summary>
        /// Works either from the gross unit price (fromTaxprice) or from the net unit price, and
        /// writes all five price columns back to the row. Example at 27% tax: a gross price of 127
        /// gives a net price of 100. With quantity 3 that makes value 300, tax 81 and subtotal 381.
        /// The values are written even when the result is false. False means the subtotal is above
        /// 999999999999 or any figure is NaN or infinite, for example a tax of -100% dividing by
        /// zero.
        /// </summary>
        private bool calculatePricesInDataSet(DataRow productRow, bool fromTaxprice) {
            double tax = isForeign ? 0.0 : Convert.ToDouble(productRow["producttax"]) / 100.0;
            double taxprice = 0;
            double price = 0;
            double value = 0;
            double taxvalue = 0;
            double subtotal = 0;
            if (fromTaxprice) {
                taxprice = Convert.ToDouble(productRow["producttaxprice"]);
                price = taxprice / (1 + tax);
            } else {
                price = Convert.ToDouble(productRow["productprice"]);
                taxprice = price * (1 + tax);
            }
            value = price * Convert.ToDouble(productRow["productquantity"]);
            taxvalue = value * tax;
            subtotal = value + taxvalue;

            productRow["productprice"] = price;
            productRow["producttaxprice"] = taxprice;
            productRow["productvalue"] = value;
            productRow["producttaxvalue"] = taxvalue;
            productRow["productsubtotal"] = subtotal;

            return subtotal <= 999999999999 && !double.IsInfinity(price) && !double.IsNaN(price) && !double.IsInfinity(taxprice) && !double.IsNaN(taxprice) && !double.IsInfinity(value) && !double.IsNaN(value) && !double.IsInfinity(taxvalue) && !double.IsNaN(taxvalue) && !double.IsInfinity(subtotal) && !double.IsNaN(subtotal);
        }

        private void payMethodBox_SelectionChangeCommitted(object sender, EventArgs e) {
            setDirty();
            Document.calculatePrices(itemsDataSet.Tables["receiveitems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
        }

        /// <summary>
        /// Uses &amp;= rather than &amp;&amp; so every check runs and every faulty box is marked,
        /// even after an earlier failure. Empty fields count as valid. The tax number is checked
        /// only for Magyarország, after trimming the spaces and dashes left by the mask.
        /// </summary>
        private bool validatePartner() {
            bool valid = true;
            //Ha változott, vagy a BAN hibás volt, akkor a validálás pirosra fogja rakkni, ha nem hibás akkor normalizálódik újra. (Nincs hibás mező ha hibaüzenet)
            valid &= ValidityChecker.TextBox(areaBox, areaBox.TextLength > 0 && !IsValid.Areacode(areaBox.Text), errorToolTip, "Hibás irányítószám formátum.");
            valid &= ValidityChecker.MaskedTextBox(taxnumBox, countryBox.SelectedItem != null && countryBox.SelectedItem.ToString() == "Magyarország" && taxnumBox.Text.Trim(" -".ToCharArray()).Length > 0 && !IsValid.Taxnum(taxnumBox.Text.Trim(" -".ToCharArray())), errorToolTip, "Hibás adószám formátum");

            // The three account parts are checked joined as one number, and the same result marks
            // all three boxes.
            bool balanceLengthError = (ban1Box.Text.Length > 0 || ban2Box.Text.Length > 0 || ban3Box.Text.Length > 0) && !IsValid.BAN(ban1Box.Text + ban2Box.Text + ban3Box.Text);
            string balanceErrorText = "Hibás bankszámlaszám";
            valid &= ValidityChecker.TextBox(ban1Box, balanceLengthError, errorToolTip, balanceErrorText);
            valid &= ValidityChecker.TextBox(ban2Box, balanceLengthError, errorToolTip, balanceErrorText);
            valid &= ValidityChecker.TextBox(ban3Box, balanceLengthError, errorToolTip, balanceErrorText);
            valid &= ValidityChecker.TextBox(swiftBox, swiftBox.TextLength > 0 && !IsValid.SWIFT(swiftBox.Text), errorToolTip, "Hibás SWIFT azonosító.");
            valid &= ValidityChecker.TextBox(ibanBox, ibanBox.TextLength > 0 && !IsValid.IBAN(ibanBox.Text), errorToolTip, "Hibás IBAN azonosító.");

            return valid;
        }

        /// <summary>
        /// Enter moves focus through the partner fields: name, postal code, city, address, bank,
        /// SWIFT, first account part, then IBAN.
        /// </summary>
        private void nameBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                areaBox.Focus();
            }
        }

        private void areaBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                // Only fills the city when it is empty and the postal code has four characters.
                // Codes below 2000 give Budapest, and a match in Constants.areaCodes then
                // overrides that. A non-numeric code such as "12a4" makes int.Parse throw a
                // FormatException, which is ignored. Focus moves to the city box in every case.
                if (cityBox.Text == "" && areaBox.Text.Length == 4) {
                    try {
                        int areacode = int.Parse(areaBox.Text);
                        string city = "";
                        if (areacode < 2000) {
                            cityBox.Text = "Budapest";
                            cityBox.Focus();
                            cityBox.SelectAll();
                        }
                        if (Constants.areaCodes.TryGetValue(areacode, out city)) {
                            cityBox.Text = city;
                            cityBox.Focus();
                            cityBox.SelectAll();
                        }
                    } catch (FormatException) { }
                }
                cityBox.Focus();
            }
        }

        private void cityBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                // The reverse lookup fills an empty postal code from Constants.cityCodes when the
                // city name has an exact match.
                if (areaBox.Text == "" && cityBox.Text.Length > 0) {
                    try {
                        int areacode = 0;
                        string city = cityBox.Text;
                        if (Constants.cityCodes.TryGetValue(city, out areacode)) {
                            areaBox.Text = areacode.ToString();
                        }
                    } catch (FormatException) { }
                }
                addressBox.Focus();
            }
        }

        private void addressBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                bankBox.Focus();
            }
        }

        private void bankBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                swiftBox.Focus();
            }
        }
        private void swiftBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                ban1Box.Focus();
            }
        }

        private void ban1Box_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                ibanBox.Focus();
            }
        }

        /// <summary>
        /// Moves focus to the second account part once eight characters are typed. Backspace does
        /// not move on, so the user can correct the field, and Enter is left to the KeyDown
        /// handler.
        /// </summary>
        private void ban1Box_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                return;
            }
            if (ban1Box.TextLength == 8 && e.KeyCode != Keys.Back) {
                ban2Box.Focus();
            }
        }
    }
}

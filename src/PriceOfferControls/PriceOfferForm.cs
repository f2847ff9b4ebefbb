using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using Szamlazo.InvoiceControls;
using Szamlazo.SharedControls;

namespace Szamlazo.PriceOfferControls
{
    public partial class PriceOfferForm : ExtendedForm
    {
        public DataSet itemsDataSet;
        private DataSet offerDataSet;
        public DataSet taxDataSet;
        public DataSet unitDataSet;
        public DataSet currenciesDataSet;

        private selectPartnerForm partnerForm;
        private selectProductForm productForm;
        private SelectCommentForm commentForm;
        private AddItemForm addForm;

        private bool isForeign;
        private bool locked;
        private bool editMode;
        private bool isDirty;
        private bool sortItems;
        private double partnerDiscount;

        private List<Tax> taxes;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel footerLP;
        private CustomGroupBox formGroupBox;
        private LargeControlButton closeBtn;
        private CustomGroupBox documentGroupBox;
        private LargeControlButton resetBtn;
        private LargeControlButton printBnt;
        private LargeControlButton previewBtn;
        private LargeControlButton lockBtn;
        private CustomGroupBox commentGroupBox;
        private TextBox commentBox;
        private CustomGroupBox itemGroupBox;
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
        private CustomGroupBox documentDataBroupBox;
        private Label offerDateLbl;
        private Label completeDateLbl;
        private DateTimePicker offerDatePicker;
        private DateTimePicker deadlineDatePicker;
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
        private LargeControlButton addNewBtn;
        private ExtendedGridView itemsView;
        private ToolTip errorToolTip;
        private ToolTip infoToolTip;
        private Label label7;
        private ComboBox statusBox;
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
        private ToolStrip toolStrip1;
        private ToolStripButton commentTemplatesBtn;
        private ToolStripSeparator toolStripSeparator1;
        private Button savePartnerBtn;
        private LargeControlButton saveBtn;
        private ToolStripButton editCommentBtn;
        private MaskedTextBox taxnumBox;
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

        private string oldSelectedCurrency = "HUF";

        public PriceOfferForm()
        {
            InitializeComponent();

            if (Constants.countries.Count == 0)
            {
                countryBox.DropDownStyle = ComboBoxStyle.DropDown;
            }
            else
            {
                countryBox.Items.AddRange(Constants.countries.ToArray());
            }
            countryBox.Text = "Magyarország";

            taxnumBox.Mask = "00000000-0-00";
            payMethodBox.Items.AddRange(Constants.paymethodTypes);

            itemsDataSet = new DataSet();
            Document.SetOfferItemsDataSetTableAndColumns(itemsDataSet);
            taxDataSet = new DataSet();
            unitDataSet = new DataSet();
            offerDataSet = new DataSet();
            currenciesDataSet = new DataSet();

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

            Document.calculatePrices(itemsDataSet.Tables["offeritems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);

            statusBox.SelectedIndex = 0;

            taxprice.Minimum = double.MinValue;
            taxprice.Maximum = double.MaxValue;

            setEditable(true);
        }

        public PriceOfferForm(int offerid) : this()
        {
            if (!DB.Interface.readOffer(offerDataSet, offerid))
            {
                forceclose = true;
                Close();
                return;
            }

            if (!DB.Interface.readOfferItems(itemsDataSet, offerid))
            {
                forceclose = true;
                Close();
                return;
            }

            editMode = true;
        }

        public PriceOfferForm(Product product) : this()
        {
            addItem(product);
        }

        public PriceOfferForm(Partner partner) : this()
        {
            loadPartner(partner);
        }

        public PriceOfferForm(BasicDocument priceOffer, Partner partner, Product[] products) : this()
        {
            if (this.forceclose)
                return;
            payMethodBox.SelectedIndex = (int)priceOffer.paymethod;

            currencyBox.SelectedValue = priceOffer.currencyISO;
            oldSelectedCurrency = priceOffer.currencyISO;
            if (priceOffer.currencyISO != "HUF")
            {
                exchangeRateBtn.Enabled = true;
                DataRow currencyRow = currenciesDataSet.Tables["currencies"].Select("iso='" + priceOffer.currencyISO + "'")[0];
                exchangeRateBtn.Text = "1 " + priceOffer.currencyISO + " = " + currencyRow["value"].ToString() + " HUF";
                if ((Convert.ToDateTime(currencyRow["lastupdate"])).Date < DateTime.Now.Date)
                {
                    exchangeRateBtn.Image = Properties.Resources.busy;
                }
                double oldcurrencyvalue = Convert.ToDouble(currencyRow["value"]);

                for (int i = 0; i < products.Length; i++)
                {
                    products[i].price = products[i].price * (priceOffer.currencyValue / oldcurrencyvalue);
                }
            }

            isForeign = priceOffer.foreign;
            foreignBox.Checked = priceOffer.foreign;
            commentBox.Text = priceOffer.comment;

            loadPartner(partner);

            foreach (var prod in products)
            {
                addItem(prod);
            }
        }

        private void PriceOfferForm_Shown(object sender, EventArgs e)
        {
            //Ha van mit megnyitni...
            if (offerDataSet.Tables.Count > 0 && offerDataSet.Tables["priceoffers"].Rows.Count > 0)
            {
                //első sor a megnyitott table-ben
                locked = Convert.ToInt32(offerDataSet.Tables["priceoffers"].Rows[0]["locked"]) == 1;
                offerDatePicker.Value = Convert.ToDateTime(offerDataSet.Tables["priceoffers"].Rows[0]["offerdate"]);
                deadlineDatePicker.Value = Convert.ToDateTime(offerDataSet.Tables["priceoffers"].Rows[0]["deadlinedate"]);
                statusBox.SelectedIndex = Convert.ToInt32(offerDataSet.Tables["priceoffers"].Rows[0]["status"]);
                payMethodBox.SelectedIndex = offerDataSet.Tables["priceoffers"].Rows[0]["paymethod"] == DBNull.Value ? -1 : Convert.ToInt32(offerDataSet.Tables["priceoffers"].Rows[0]["paymethod"]);
                currencyBox.SelectedValue = offerDataSet.Tables["priceoffers"].Rows[0]["currency"];
                oldSelectedCurrency = offerDataSet.Tables["priceoffers"].Rows[0]["currency"].ToString();
                if (Convert.ToInt16(offerDataSet.Tables["priceoffers"].Rows[0]["currencyType"]) == 0)
                {
                    foreignBox.Checked = false;
                    isForeign = false;
                }
                else
                {
                    foreignBox.Checked = true;
                    isForeign = true;
                }
                bilanguageBox.Checked = Convert.ToInt32(offerDataSet.Tables["priceoffers"].Rows[0]["bilanguage"]) == 1;

                commentBox.Text = offerDataSet.Tables["priceoffers"].Rows[0]["comment"].ToString();

                printCountLbl.Text = Convert.ToInt32(offerDataSet.Tables["priceoffers"].Rows[0]["printcount"]) == 0 ? "Nyomtatva: nem" : "Nyomtatva: " + offerDataSet.Tables["priceoffers"].Rows[0]["printcount"].ToString() + " példány";

                //törzsadatok
                codeBox.Text = offerDataSet.Tables["priceoffers"].Rows[0]["partnerid"] == DBNull.Value ? "" : offerDataSet.Tables["priceoffers"].Rows[0]["partnerid"].ToString().PadLeft(5, '0');
                nameBox.Text = offerDataSet.Tables["priceoffers"].Rows[0]["partnername"].ToString();
                countryBox.Text = offerDataSet.Tables["priceoffers"].Rows[0]["partnercountry"].ToString();
                areaBox.Text = offerDataSet.Tables["priceoffers"].Rows[0]["partnerarea"].ToString();
                cityBox.Text = offerDataSet.Tables["priceoffers"].Rows[0]["partnercity"].ToString();
                addressBox.Text = offerDataSet.Tables["priceoffers"].Rows[0]["partneraddress"].ToString();


                taxnumBox.Mask = offerDataSet.Tables["priceoffers"].Rows[0]["partnercountry"].ToString() == "Magyarország" ? "00000000-0-00" : "";
                taxnumBox.Text = offerDataSet.Tables["priceoffers"].Rows[0]["partnertaxnum"].ToString();
                bankBox.Text = offerDataSet.Tables["priceoffers"].Rows[0]["partnerbank"].ToString();
                string[] BANsplit = offerDataSet.Tables["priceoffers"].Rows[0]["partnerban"].ToString().Split('-');
                if (BANsplit.Length > 2)
                {
                    ban1Box.Text = BANsplit[0];
                    ban2Box.Text = BANsplit[1];
                    ban3Box.Text = BANsplit[2];
                }
                eutaxnumBox.Text = offerDataSet.Tables["priceoffers"].Rows[0]["partnereutaxnum"].ToString();
                ibanBox.Text = offerDataSet.Tables["priceoffers"].Rows[0]["partneriban"].ToString();
                swiftBox.Text = offerDataSet.Tables["priceoffers"].Rows[0]["partnerswift"].ToString();

                //Items
                if (locked)
                {
                    offerDatePicker.Value = Convert.ToDateTime(offerDataSet.Tables["priceoffers"].Rows[0]["offerdate"]);
                    this.itemsView.Rows.Clear();
                    foreach (DataRow itemRow in itemsDataSet.Tables["offeritems"].Rows)
                    {
                        addNewItem(itemRow);
                    }
                    setEditable(false);
                }
                else
                {
                    offerDatePicker.Value = DateTime.Now;
                    offerDataSet.Tables["priceoffers"].Rows[0]["footinfo"] = Settings.PriceOffer.Footinfo;
                    this.itemsView.Rows.Clear();

                    int productid = 0;
                    Product product;
                    Dictionary<int, Product> products = new Dictionary<int, Product>();

                    double oldcurrencyvalue = Convert.ToDouble(currenciesDataSet.Tables["currencies"].Select("iso = '" + offerDataSet.Tables["priceoffers"].Rows[0]["currency"].ToString() + "'")[0]["value"]);

                    for (int i = 0; i < itemsDataSet.Tables["offeritems"].Rows.Count; i++)
                    {
                        productid = Convert.ToInt32(itemsDataSet.Tables["offeritems"].Rows[i]["productid"]);
                        if (productid > 0)
                        {
                            if (!products.ContainsKey(productid))
                            {
                                if (DB.Interface.readProduct(productid, false, out product))
                                {
                                    products.Add(productid, product);
                                }
                            }
                            if (products.ContainsKey(productid))
                            {
                                double productpriceinforint = Convert.ToDouble(itemsDataSet.Tables["offeritems"].Rows[i]["productprice"]) * Convert.ToDouble(offerDataSet.Tables["priceoffers"].Rows[0]["currencyValue"]);
                                double forintprice = products[productid].price;
                                double valutaprice = products[productid].price / oldcurrencyvalue;

                                if (String.Format("{0:0.00}", productpriceinforint) != String.Format("{0:0.00}", forintprice))
                                {
                                    if (MessageBox.Show("A következő termék forintban kifejezett ára nem egyezik meg a termékek táblában található árral.\n\nCikkszám: " + products[productid].code + "\n" +
                                        "Megnevezés: " + products[productid].name + "\nSzámlán szereplő ár (forintra váltva): " + String.Format("{0:0.00}", productpriceinforint) + "\nTermékek törzsben szereplő ár: " + String.Format("{0:0.00}", forintprice) + "\n\nLecseréljem a termékek táblában található árra?", "Árváltozás", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        itemsDataSet.Tables["offeritems"].Rows[i]["productprice"] = valutaprice;
                                    }
                                    else
                                    {
                                        itemsDataSet.Tables["offeritems"].Rows[i]["productprice"] = productpriceinforint / oldcurrencyvalue;
                                    }
                                }
                                else
                                {
                                    itemsDataSet.Tables["offeritems"].Rows[i]["productprice"] = productpriceinforint / oldcurrencyvalue;
                                }
                            }
                        }
                        addNewItem(itemsDataSet.Tables["offeritems"].Rows[i]);
                    }

                    offerDataSet.Tables["priceoffers"].Rows[0]["currencyValue"] = oldcurrencyvalue;

                    itemsDataSet.Tables["offeritems"].AcceptChanges();

                    //árfolyam
                    if (currencyBox.SelectedValue.ToString() != "HUF")
                    {
                        exchangeRateBtn.Enabled = true;
                        DateTime lastupdate = Convert.ToDateTime(currenciesDataSet.Tables["currencies"].Select("iso = '" + offerDataSet.Tables["priceoffers"].Rows[0]["currency"].ToString() + "'")[0]["lastupdate"]);
                        if (lastupdate.Date < DateTime.Now.Date)
                        {
                            exchangeRateBtn.Image = Properties.Resources.busy;
                        }
                    }
                }
                if (offerDataSet.Tables["priceoffers"].Rows[0]["currency"].ToString() == "HUF") 
                {
                    exchangeRateBtn.Text = "";
                }
                else
                {
                    exchangeRateBtn.Text = "1 " + offerDataSet.Tables["priceoffers"].Rows[0]["currency"].ToString() + " = " + offerDataSet.Tables["priceoffers"].Rows[0]["currencyValue"].ToString() + " HUF";
                }
                Document.calculatePrices(itemsDataSet.Tables["offeritems"], currencyBox.SelectedValue.ToString() == "HUF", payMethodBox.SelectedIndex != 0, ref priceBox, ref taxBox, ref totalPriceBox);
            }

            setUnDirty();
            if (editMode)
            {
                if (locked)
                {
                    formSubTitle.Text = offerDataSet.Tables["priceoffers"].Rows[0]["offernum"].ToString() + " - " + statusBox.Text;
                }
                else
                {
                    formSubTitle.Text = "Piszkozat árajánlat";
                }
            }
            else
            {
                formSubTitle.Text = "Új árajánlat";
            }

            sortItems = true;
        }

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

            //Partner adatok
            selectPartnerBtn.Enabled = editable;
            savePartnerBtn.Enabled = editable;
            this.clearPartnerBtn.Enabled = editable;

            //dátumok, fizetési adatok
            exchangeRateBtn.Enabled = currencyBox.SelectedValue.ToString() != "HUF" & editable;
            deadlineDatePicker.Enabled = editable;
            noPayMethodBtn.Enabled = editable;
            payMethodBox.Enabled = editable;
            bilanguageBox.Enabled = editable;
            currencyBox.Enabled = editable;
            foreignBox.Enabled = editable;

            //Tételek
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

            //Gombok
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
            foreach (DataRow row in taxDataSet.Tables["taxes"].Rows)
            {
                taxes.Add(new Tax(row["name"].ToString(), Convert.ToDouble(row["percentage"]), ""));
            }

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

        private bool calculatePricesInDataSet(DataRow productRow, bool fromTaxprice)
        {
            double productTaxMultiplier = isForeign ? 0 : Convert.ToDouble(productRow["producttax"]) / 100;
            double productTaxprice = 0;
            double productValue = 0;
            double productTaxvalue = 0;
            double productSubtotal = 0;
            double productPrice = 0;

            if (fromTaxprice)
            {
                productTaxprice = Convert.ToDouble(productRow["producttaxprice"]);
                productPrice = productTaxprice / ( 1 + productTaxMultiplier);
            }
            else
            {
                productPrice = Convert.ToDouble(productRow["productprice"]);
                productTaxprice = productPrice * (1 + productTaxMultiplier);
            }

            //mindkét esetben elkészítjük az értéket
            productValue = productPrice * Convert.ToDouble(productRow["productquantity"]) * (1 - (Convert.ToDouble(productRow["productdiscount"]) / 100));
            productTaxvalue = productValue * productTaxMultiplier;
            productSubtotal = productValue + productTaxvalue;

            productRow["productprice"] = productPrice;
            productRow["producttaxprice"] = productTaxprice;
            productRow["productvalue"] = productValue;
            productRow["producttaxvalue"] = productTaxvalue;
            productRow["productsubtotal"] = productSubtotal;

            bool success = productSubtotal <= 999999999999d &&
                   !double.IsInfinity(productPrice) &&
                   !double.IsNaN(productPrice) &&
                   !double.IsInfinity(productTaxprice) &&
                   !double.IsNaN(productTaxprice) &&
                   !double.IsInfinity(productValue) &&
                   !double.IsNaN(productValue) &&
                   !double.IsInfinity(productTaxvalue) &&
                   !double.IsNaN(productTaxvalue) &&
                   !double.IsInfinity(productSubtotal) &&
                   !double.IsNaN(productSubtotal);

            return success;
        }

        private void payMethodBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        private bool validatePartner()
        {
            bool isValid = true;

            isValid &= ValidityChecker.TextBox(areaBox, areaBox.TextLength > 0 && !IsValid.Areacode(areaBox.Text), errorToolTip, "Hibás irányítószám formátum.");

            isValid &= ValidityChecker.MaskedTextBox(taxnumBox, countryBox.SelectedItem != null && countryBox.SelectedItem.ToString() == "Magyarország" && taxnumBox.Text.Trim(" -".ToCharArray()).Length > 0 && !IsValid.Taxnum(taxnumBox.Text.Trim(" -".ToCharArray())), errorToolTip, "Hibás adószám formátum");

            bool showBanError = (ban1Box.Text.Length > 0 || ban2Box.Text.Length > 0 || ban3Box.Text.Length > 0) && !IsValid.BAN(ban1Box.Text + ban2Box.Text + ban3Box.Text);
            string banErrorMsg = "Hibás bankszámlaszám";
            isValid &= ValidityChecker.TextBox(ban1Box, showBanError, errorToolTip, banErrorMsg);
            isValid &= ValidityChecker.TextBox(ban2Box, showBanError, errorToolTip, banErrorMsg);
            isValid &= ValidityChecker.TextBox(ban3Box, showBanError, errorToolTip, banErrorMsg);

            isValid &= ValidityChecker.TextBox(swiftBox, swiftBox.TextLength > 0 && !IsValid.SWIFT(swiftBox.Text), errorToolTip, "Hibás SWIFT azonosító.");
            isValid &= ValidityChecker.TextBox(ibanBox, ibanBox.TextLength > 0 && !IsValid.IBAN(ibanBox.Text), errorToolTip, "Hibás IBAN azonosító.");

            return isValid;
        }

        private void nameBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                areaBox.Focus();
            }
        }

        private void areaBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (cityBox.Text == "" && areaBox.Text.Length == 4)
                {
                    try
                    {
                        int areacode = int.Parse(areaBox.Text);
                        string city = "";
                        if (areacode < 2000)
                        {
                            cityBox.Text = "Budapest";
                            cityBox.Focus();
                            cityBox.SelectAll();
                        }
                        if (Constants.areaCodes.TryGetValue(areacode, out city))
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

        private void cityBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (areaBox.Text == "" && cityBox.Text.Length > 0)
                {
                    try
                    {
                        int areacode = 0;
                        string city = cityBox.Text;
                        if (Constants.cityCodes.TryGetValue(city, out areacode))
                        {
                            areaBox.Text = areacode.ToString();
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

        private void ban1Box_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                return;
            }
            if (ban1Box.TextLength == 8 && e.KeyCode != Keys.Back)
            {
                ban2Box.Focus();
            }
        }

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

        private void ban2Box_KeyUp(object sender, KeyEventArgs e)
        {
            if (ban2Box.TextLength == 8 && e.KeyCode != Keys.Back)
            {
                ban3Box.Focus();
            }
        }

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

        private void nameBox_TextChanged(object sender, EventArgs e)
        {
            this.setDirty();
        }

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

        private void taxnumBox_TextChanged(object sender, EventArgs e)
        {
            if (taxnumBox.Text.Length > 20)
            {
                taxnumBox.Text = taxnumBox.Text.Substring(0, 20);
            }
            setDirty();
            validatePartner();
        }

        private void eutaxnumBox_TextChanged(object sender, EventArgs e)
        {
            this.setDirty();
        }

        private void countryBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            taxnumBox.Mask = countryBox.SelectedItem.ToString() == "Magyarország" ? "00000000-0-00" : "";
            setDirty();
            validatePartner();
        }
    }
}

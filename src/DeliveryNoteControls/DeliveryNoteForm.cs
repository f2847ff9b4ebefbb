/*
 * A Windows Forms editor for a single delivery note. Each constructor first runs the parameterless
 * one, which loads the global settings check, taxes, units and currencies into DataSets and closes
 * the form through forceclose if any load fails; the other constructors then add a stored note, a
 * product, a partner or a converted document on top. The Shown handler copies the stored note from
 * deliveryDataSet into the controls. A locked note is shown read-only through setEditable(false),
 * while a draft has its item prices checked against the product table and restated at today's
 * exchange rate. The remaining handlers recompute item rows, validate the buyer fields, move focus
 * on Return and mark the form dirty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Szamlazo.SharedControls;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using Szamlazo.InvoiceControls;

namespace Szamlazo.DeliveryNoteControls
{
    public partial class DeliveryNoteForm : ExtendedForm
    {
        /// <summary>
        /// Holds the "deliveryitems" table whose columns are created by
        /// Document.SetDeliveryItemsDataSetTableAndColumns; the item grid and the totals boxes are
        /// built from its rows.
        /// </summary>
        public DataSet itemsDataSet;
        /// <summary>
        /// Filled only by the deliveryid constructor; the Shown handler reads row 0 of its
        /// "deliverynotes" table and treats an empty set as a new note.
        /// </summary>
        DataSet deliveryDataSet;
        public DataSet taxDataSet;
        public DataSet unitDataSet;
        /// <summary>
        /// Bound to currencyBox by loadCurrencies; each "currencies" row supplies name, iso, value
        /// (HUF per unit) and lastupdate.
        /// </summary>
        public DataSet currenciesDataSet;

        selectPartnerForm partnerForm;
        selectProductForm productForm;
        SelectCommentForm commentForm;

        AddItemForm addForm;

        /// <summary>
        /// When true, calculatePricesInDataSet uses zero VAT for every item regardless of its
        /// producttax.
        /// </summary>
        bool isForeign = false;
        bool locked = false; // nincs lezárva
        /// <summary>
        /// Set to true only at the end of the deliveryid constructor, after both the note and its
        /// items have been read.
        /// </summary>
        bool editMode = false; // új szállítólevél
        bool isDirty = false; // el van végezve módosítás
        /// <summary>
        /// Switched on only at the end of the Shown handler, after the initial rows have been added
        /// to the grid.
        /// </summary>
        bool sortItems = false; // alapból nincs rendezés
        double partnerDiscount = 0.0;

        /// <summary>
        /// Built by loadTaxes from the "taxes" table, one Tax per row in table order.
        /// </summary>
        private List<Tax> taxes;

        private TableLayoutPanel HeaderLP;
        private Panel panel2;
        private Label formTitle;
        private Label formTitleLabel2;
        private PictureBox formLogo;
        private Label formSubTitle;
        private Panel panel3;
        private HeaderButton optionsBtn;
        private HeaderButton helpBtn;
        private TableLayoutPanel FooterLP;
        private CustomGroupBox formGroupBox;
        private LargeControlButton closeBtn;
        private CustomGroupBox invoiceGroupBox;
        private LargeControlButton resetBtn;
        private LargeControlButton printBtn;
        private LargeControlButton previewBtn;
        private LargeControlButton lockBtn;
        private CustomGroupBox commentGroupBox;
        private TextBox commentBox;
        private CustomGroupBox itemsGroupBox;
        private LargeControlButton deleteBtn;
        private LargeControlButton copyBtn;
        private LargeControlButton modifyBtn;
        private LargeControlButton addNewBtn;
        private LargeControlButton addBtn;
        private TableLayoutPanel ContentLP;
        private CustomGroupBox buyerGroupBox;
        private CustomGroupBox invoiceDataGroupBox;
        private DateTimePicker deliveryDatePicker;
        private Label deliveryDateLbl;
        private Label currencyLbl;
        private ComboBox currencyBox;
        private CustomGroupBox printGroupBox;
        private Label printCountLbl;
        private CustomGroupBox priceGroupBox;
        private Button exchangeRateBtn;
        private Label label6;
        private TextBox priceBox;
        private Label label7;
        private TextBox taxBox;
        private Label label8;
        private TextBox totalPriceBox;
        private ExtendedGridView itemsView;
        private TextBox invoiceNumBox;
        private TextBox ordernumBox;
        private Label label14;
        private ToolTip errorToolTip;
        private ToolTip infoToolTip;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem újToolStripMenuItem;
        private ToolStripMenuItem újToolStripMenuItem1;
        private ToolStripMenuItem módosítToolStripMenuItem;
        private ToolStripMenuItem másolToolStripMenuItem;
        private ToolStripMenuItem törölToolStripMenuItem;
        private Label label15;
        private CheckBox bilanguageBox;
        private CheckBox foreignBox;
        private TableLayoutPanel buyerTableLayoutPanel;
        private Button selectPartnerBtn;
        private Label label10;
        private TextBox cityBox;
        private Label label1;
        private Label label2;
        private TextBox nameBox;
        private TextBox codeBox;
        private TextBox bankBox;
        private Label label9;
        private TextBox ban3Box;
        private TextBox addressBox;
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
        private Label label16;
        private Label label17;
        private Button clearPartnerBtn;
        private ToolStrip toolStrip1;
        private ToolStripButton commentTemplatesBtn;
        private ToolStripSeparator toolStripSeparator1;
        private Button savePartnerBtn;
        private LargeControlButton saveBtn;
        private ToolStripButton editCommentBtn;
        private DateTimePicker transportDatePicker;
        private Label label18;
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
        private DataGridViewTextBoxColumn factorynum;
        private NumericColumn price;
        private NumericColumn taxprice;
        private NumericColumn discount;
        private DataGridViewTextBoxColumn value;
        private DataGridViewComboBoxColumn taxpercentage;
        private DataGridViewTextBoxColumn taxvalue;
        private DataGridViewTextBoxColumn subtotal;

        /// <summary>
        /// Tracks the currency the note was last in; it is overwritten from the converted document
        /// or the stored note while loading.
        /// </summary>
        private string oldSelectedCurrency = "HUF";

        #region PartnerForm constructors
        /// <summary>
        /// Every other constructor chains here, so these loads always run first, and a failure
        /// leaves forceclose set for the chained constructor body to see.
        /// </summary>
        public DeliveryNoteForm()
        {
            InitializeComponent();
            ToolTips.Add(this.infoToolTip);
            // With no known countries the combo box becomes free-text, so the default country
            // below is typed text rather than a list item.
            if (Constants.countries.Count == 0)
                countryBox.DropDownStyle = ComboBoxStyle.DropDown;
            else
                countryBox.Items.AddRange(Constants.countries.ToArray());
            countryBox.Text = "Magyarország";
            taxnumBox.Mask = "00000000-0-00";

            itemsDataSet = new DataSet();
            // The items table and its columns must exist before any item is added or totals are
            // calculated.
            Document.SetDeliveryItemsDataSetTableAndColumns(itemsDataSet);

            taxDataSet = new DataSet();
            unitDataSet = new DataSet();
            deliveryDataSet = new DataSet();
            currenciesDataSet = new DataSet();

            // Each load failure stops construction at that point, so later steps never run against
            // a half-filled DataSet.
            if (!DB.Interface.checkGlobalSettings())
            {
                this.forceclose = true;
                this.Close();
                return;
            }
            if (!loadTaxes())
            {
                this.forceclose = true;
                this.Close();
                return;
            }
            if (!loadUnits())
            {
                this.forceclose = true;
                this.Close();
                return;
            }
            if (!loadCurrencies())
            {
                this.forceclose = true;
                this.Close();
                return;
            }

            // Needs loadCurrencies to have bound currencyBox first, otherwise SelectedValue is
            // null; on the still-empty items table this only fills the price boxes with the
            // starting totals.
            Document.calculatePrices(itemsDataSet.Tables["deliveryitems"], (currencyBox.SelectedValue.ToString() == "HUF"), false, ref priceBox, ref taxBox, ref totalPriceBox);
            currencyBox.SelectedValue = "HUF";

            printCountLbl.Text = "Nyomtatva: nem";

            // The factory number column appears only when the stock control module is enabled.
            factorynum.Visible = Settings.Module.StockControl;

            // Sets the gross unit price column's limits to the full double range, so the column's
            // own limits do not reject negative or very large gross prices.
            taxprice.Minimum = Double.MinValue;
            taxprice.Maximum = Double.MaxValue;

            // A new note starts fully editable; the Shown handler switches a locked stored note to
            // read-only later.
            setEditable(true);
        }

        /// <summary>
        /// Only reads the stored note and its items into the DataSets; the controls are filled from
        /// them in the Shown handler.
        /// </summary>
        public DeliveryNoteForm(Int32 deliveryid)
            : this()
        {
            if (!DB.Interface.readDeliveryNote(deliveryDataSet, deliveryid))
            {
                this.forceclose = true;
                this.Close();
                return;
            }
            if (!DB.Interface.readDeliveryItems(itemsDataSet, deliveryid))
            {
                this.forceclose = true;
                this.Close();
                return;
            }
            // Reached only when both reads succeeded, which makes the Shown handler title the form
            // as a stored note.
            editMode = true;
        }

        public DeliveryNoteForm(Product product)
            : this()
        {
            this.addItem(product);
        }

        public DeliveryNoteForm(Partner partner)
            : this()
        {
            this.loadPartner(partner);
        }

        public DeliveryNoteForm(BasicDocument doc, Partner partner, Product[] products)
            : this()
        {
            // Stops here if the base constructor already failed to load its data.
            if (this.forceclose)
                return;
            oldSelectedCurrency = doc.currencyISO;
            currencyBox.SelectedValue = doc.currencyISO;
            isForeign = doc.foreign;
            foreignBox.Checked = doc.foreign;
            commentBox.Text = doc.comment;
            ordernumBox.Text = doc.orderNum;
            // Product prices are rescaled by the ratio of the document's rate to the currently
            // stored rate: with a document rate of 400, a stored rate of 380 and a price of 10,
            // the new price is 10 × 400 / 380 ≈ 10.53.
            if (doc.currencyISO != "HUF")
            {
                exchangeRateBtn.Enabled = true;
                // Looks up the currency row by its ISO code; the first match supplies both the
                // displayed rate and its last update time.
                DataRow rate = currenciesDataSet.Tables["currencies"].Select("iso='" + doc.currencyISO + "'")[0];
                exchangeRateBtn.Text = "1 " + doc.currencyISO + " = " + rate["value"] + " HUF";
                // A rate last updated before today gets the busy image on the button, marking it
                // as out of date.
                if (Convert.ToDateTime(rate["lastupdate"]).Date < DateTime.Now.Date)
                    exchangeRateBtn.Image = Properties.Resources.busy;
                double l = Convert.ToDouble(rate["value"]);
                for (int i = 0; i < products.Length; i++)
                {
                    products[i].price = products[i].price * (doc.currencyValue / l);
                }
            }
            // The partner is loaded before the items are added, so the items come in with the
            // partner already set on the form.
            this.loadPartner(partner);
            foreach (Product product in products)
                addItem(product);
        }
        #endregion

        /// <summary>
        /// Copies the stored note into the controls once the form is visible; the block is skipped
        /// for new notes because deliveryDataSet then has no tables.
        /// </summary>
        private void DeliveryNoteForm_Shown(object sender, EventArgs e)
        {
            if (deliveryDataSet.Tables.Count > 0 && deliveryDataSet.Tables["deliverynotes"].Rows.Count > 0)
            {
                // A stored locked value of 1 marks the note as finalised; any other value is
                // treated as a draft.
                locked = Convert.ToInt32(deliveryDataSet.Tables["deliverynotes"].Rows[0]["locked"]) == 1 ? true : false;
                // dátumok
                deliveryDatePicker.Value = Convert.ToDateTime(deliveryDataSet.Tables["deliverynotes"].Rows[0]["deliverydate"]);
                transportDatePicker.Value = Convert.ToDateTime(deliveryDataSet.Tables["deliverynotes"].Rows[0]["transportdate"]);

                invoiceNumBox.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["invoicenum"].ToString();
                ordernumBox.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["ordernum"].ToString();
                formSubTitle.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["deliverynum"].ToString();
                
                currencyBox.SelectedValue = deliveryDataSet.Tables["deliverynotes"].Rows[0]["currency"];
                oldSelectedCurrency = deliveryDataSet.Tables["deliverynotes"].Rows[0]["currency"].ToString();
                // A currencyType of 0 means a domestic note; any other value sets both the
                // checkbox and isForeign, which removes VAT from item calculations.
                if (Convert.ToInt32(deliveryDataSet.Tables["deliverynotes"].Rows[0]["currencyType"]) == 0)
                {
                    foreignBox.Checked = false;
                    isForeign = false;
                }
                else
                {
                    foreignBox.Checked = true;
                    isForeign = true;
                }
                bilanguageBox.Checked = Convert.ToInt32(deliveryDataSet.Tables["deliverynotes"].Rows[0]["bilanguage"]) == 1;
                commentBox.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["comment"].ToString();
                // Shows "nem" for zero prints, otherwise the count: a printcount of 3 gives
                // "Nyomtatva: 3 példány".
                printCountLbl.Text = "Nyomtatva: " + (Convert.ToInt32(deliveryDataSet.Tables["deliverynotes"].Rows[0]["printcount"]) == 0 ? "nem" :
                                                                                                     deliveryDataSet.Tables["deliverynotes"].Rows[0]["printcount"] + " példány");
                // vevő adatai
                codeBox.Text = (deliveryDataSet.Tables["deliverynotes"].Rows[0]["partnerid"] == DBNull.Value ? "" : deliveryDataSet.Tables["deliverynotes"].Rows[0]["partnerid"].ToString().PadLeft(5, '0'));
                nameBox.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["partnername"].ToString();
                countryBox.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["partnercountry"].ToString();
                areaBox.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["partnerarea"].ToString();
                cityBox.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["partnercity"].ToString();
                addressBox.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["partneraddress"].ToString();
                // The mask is chosen before the text is assigned, so the stored tax number is
                // fitted into the Hungarian pattern only for Magyarország and kept as typed for
                // other countries.
                taxnumBox.Mask = deliveryDataSet.Tables["deliverynotes"].Rows[0]["partnercountry"].ToString() == "Magyarország" ? @"00000000-0-00" : "";
                taxnumBox.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["partnertaxnum"].ToString();
                bankBox.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["partnerbank"].ToString();
                // The bank account number is stored as dash-separated groups; only a value with at
                // least three groups fills the three boxes, and any groups after the third are
                // ignored.
                string[] ban = deliveryDataSet.Tables["deliverynotes"].Rows[0]["partnerban"].ToString().Split('-');
                if (ban.Length > 2)
                {
                    this.ban1Box.Text = ban[0];
                    this.ban2Box.Text = ban[1];
                    this.ban3Box.Text = ban[2];
                }
                eutaxnumBox.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["partnereutaxnum"].ToString();
                ibanBox.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["partneriban"].ToString();
                swiftBox.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["partnerswift"].ToString();
                // A locked note keeps its stored dates and item prices exactly as saved, and the
                // whole form is then made read-only.
                if (locked)
                {
                    // nyomtatott
                    deliveryDatePicker.Value = Convert.ToDateTime(deliveryDataSet.Tables["deliverynotes"].Rows[0]["deliverydate"]);
                    transportDatePicker.Value = Convert.ToDateTime(deliveryDataSet.Tables["deliverynotes"].Rows[0]["transportdate"]);
                    itemsView.Rows.Clear();
                    foreach (DataRow item in itemsDataSet.Tables["deliveryitems"].Rows)
                    {
                        addNewItem(item);
                    }
                    this.setEditable(false);
                }
                else
                {
                    // piszkozat
                    deliveryDatePicker.Value = DateTime.Now;
                    deliveryDataSet.Tables["deliverynotes"].Rows[0]["footinfo"] = Settings.DeliveryNote.Footinfo;
                    itemsView.Rows.Clear();
                    
                    // Each product is read from the database once per distinct id and cached in
                    // the dictionary; a failed read is not cached, so it is tried again for the
                    // next row with the same id.
                    Int32 pid = 0;
                    Product tempProduct;
                    Dictionary<Int32, Product> products = new Dictionary<Int32, Product>();
                    // euroValue holds the current stored rate of the note's currency, used to turn
                    // forint prices back into the note's currency.
                    Double euroValue = Convert.ToDouble(this.currenciesDataSet.Tables["currencies"].Select("iso = '" + deliveryDataSet.Tables["deliverynotes"].Rows[0]["currency"].ToString() + "'")[0]["value"]);
                    for (int i = 0; i < itemsDataSet.Tables["deliveryitems"].Rows.Count; i++)
                    {
                        pid = Convert.ToInt32(itemsDataSet.Tables["deliveryitems"].Rows[i]["productid"]);
                        // Rows with no positive product id are added to the grid unchanged without
                        // any price check.
                        if (pid > 0)
                        {
                            if (!products.ContainsKey(pid))
                            {
                                if (DB.Interface.readProduct(pid, false, out tempProduct))
                                    products.Add(pid, tempProduct);
                            }

                            if (products.ContainsKey(pid))
                            {
                                // itemPrice is the stored unit price converted to forint with the
                                // note's saved rate; productPrice is taken from the product table
                                // and compared in forint, to two decimals, through formatted
                                // strings.
                                Double itemPrice = Convert.ToDouble(itemsDataSet.Tables["deliveryitems"].Rows[i]["productprice"]) * Convert.ToDouble(deliveryDataSet.Tables["deliverynotes"].Rows[0]["currencyValue"]);
                                Double productPrice = products[pid].price;
                                Double productPriceAsEuro = products[pid].price / euroValue;
                                // Example: a stored price of 10 at a saved rate of 390 gives
                                // 3900.00 forint; a product table price of 4000.00 differs, so the
                                // user is asked which one to keep.
                                if (String.Format("{0:0.00}", itemPrice) != String.Format("{0:0.00}", productPrice))
                                {
                                    if (MessageBox.Show("A következő termék forintban kifejezett ára nem egyezik meg a termékek táblában található árral.\n\nCikkszám: " +
                                                        products[pid].code + "\nMegnevezés: " + products[pid].name + "\n" +
                                                        "Számlán szereplő ár (forintra váltva): " + String.Format("{0:0.00}", itemPrice) + "\n" +
                                                        "Termékek törzsben szereplő ár: " + String.Format("{0:0.00}", productPrice) + "\n\nLecseréljem a termékek táblában található árra?", "Árváltozás",
                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        // With a current rate of 400 this stores 4000 / 400 =
                                        // 10.00 in the note's currency.
                                        itemsDataSet.Tables["deliveryitems"].Rows[i]["productprice"] = productPriceAsEuro;
                                    }
                                    else
                                    {
                                        // Keeps the forint value already on the note but restates
                                        // it at today's rate: 3900 / 400 = 9.75.
                                        itemsDataSet.Tables["deliveryitems"].Rows[i]["productprice"] = itemPrice / euroValue;
                                    }
                                }
                                else
                                {
                                    itemsDataSet.Tables["deliveryitems"].Rows[i]["productprice"] = itemPrice / euroValue;
                                }
                            }
                            
                        }
                        addNewItem(itemsDataSet.Tables["deliveryitems"].Rows[i]);
                        
                    }
                    // The note's rate is replaced with the current one, so productprice ×
                    // currencyValue still equals the forint price chosen above.
                    deliveryDataSet.Tables["deliverynotes"].Rows[0]["currencyValue"] = euroValue;
                    // Marks the rewritten prices as unchanged rows, so they count as the loaded
                    // state rather than as pending edits.
                    itemsDataSet.Tables["deliveryitems"].AcceptChanges();
                    if (currencyBox.SelectedValue.ToString() != "HUF")
                    {
                        exchangeRateBtn.Enabled = true;
                        DateTime lastupdate = Convert.ToDateTime(this.currenciesDataSet.Tables["currencies"].Select("iso = '" + deliveryDataSet.Tables["deliverynotes"].Rows[0]["currency"].ToString() + "'")[0]["lastupdate"]);
                        if (lastupdate.Date < DateTime.Now.Date)
                            exchangeRateBtn.Image = Szamlazo.Properties.Resources.busy;
                    }
                }

                // The rate text shows the note's currencyValue, which for a draft is now today's
                // rate and for a locked note is the saved one.
                if(deliveryDataSet.Tables["deliverynotes"].Rows[0]["currency"].ToString() == "HUF")
                {
                    exchangeRateBtn.Text = "";                    
                }
                else
                {
                    exchangeRateBtn.Text = "1 " + deliveryDataSet.Tables["deliverynotes"].Rows[0]["currency"].ToString() + 
                        " = " + deliveryDataSet.Tables["deliverynotes"].Rows[0]["currencyValue"].ToString() + " HUF";
                }
                Document.calculatePrices(itemsDataSet.Tables["deliveryitems"], (currencyBox.SelectedValue.ToString() == "HUF"), false, ref priceBox, ref taxBox, ref totalPriceBox);
            }
            // Filling the controls above fired their TextChanged handlers, which call setDirty;
            // clearing the flag here means a freshly opened note does not count as modified.
            this.setUnDirty();
            // A locked note is titled with its delivery number, a draft with the draft label, and
            // a form not opened from a stored note as a new note.
            if (editMode)
            {
                if (locked)
                    formSubTitle.Text = deliveryDataSet.Tables["deliverynotes"].Rows[0]["deliverynum"].ToString();
                else
                    formSubTitle.Text = "Piszkozat szállítólevél";
            }
            else
            {
                formSubTitle.Text = "Új szállítólevél";
            }
            sortItems = true;
        }

        /// <summary>
        /// Switches every input that can change the note between editable and read-only; a few text
        /// boxes also get their background switched explicitly between the Window and Control
        /// system colours.
        /// </summary>
        private void setEditable(bool editable)
        {
            nameBox.ReadOnly = !editable;
            areaBox.BackColor = (editable ? System.Drawing.SystemColors.Window : System.Drawing.SystemColors.Control);
            areaBox.ReadOnly = !editable;
            countryBox.Enabled = editable;
            cityBox.ReadOnly = !editable;
            addressBox.ReadOnly = !editable;
            taxnumBox.BackColor = (editable ? System.Drawing.SystemColors.Window : System.Drawing.SystemColors.Control);
            taxnumBox.ReadOnly = !editable;
            bankBox.ReadOnly = !editable;
            swiftBox.BackColor = (editable ? System.Drawing.SystemColors.Window : System.Drawing.SystemColors.Control);
            swiftBox.ReadOnly = !editable;
            ibanBox.BackColor = (editable ? System.Drawing.SystemColors.Window : System.Drawing.SystemColors.Control);
            ibanBox.ReadOnly = !editable;
            ban1Box.BackColor = (editable ? System.Drawing.SystemColors.Window : System.Drawing.SystemColors.Control);
            ban1Box.ReadOnly = !editable;
            ban2Box.BackColor = (editable ? System.Drawing.SystemColors.Window : System.Drawing.SystemColors.Control);
            ban2Box.ReadOnly = !editable;
            ban3Box.BackColor = (editable ? System.Drawing.SystemColors.Window : System.Drawing.SystemColors.Control);
            ban3Box.ReadOnly = !editable;
            eutaxnumBox.ReadOnly = !editable;
            selectPartnerBtn.Enabled = editable;
            savePartnerBtn.Enabled = editable;
            clearPartnerBtn.Enabled = editable;

            // The exchange rate button can only be used for a non-HUF currency on an editable
            // note; currencyBox must already be bound, or SelectedValue is null.
            exchangeRateBtn.Enabled = (currencyBox.SelectedValue.ToString() != "HUF") & editable;
            
            ordernumBox.ReadOnly = !editable;
            transportDatePicker.Enabled = editable;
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
            // editable note.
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

        /// <summary>
        /// Reloads the tax table and rebuilds the taxes list from it; on a read failure it closes
        /// the form and returns false.
        /// </summary>
        private bool loadTaxes()
        {
            taxDataSet.Clear();
            if (!DB.Interface.readTaxes(taxDataSet))
            {
                this.forceclose = true;
                this.Close();
                return false;
            }
            // Each Tax gets the row's name and percentage, with an empty string as its third
            // argument.
            taxes = new List<Tax>(taxDataSet.Tables["taxes"].Rows.Count);
            foreach (DataRow row in taxDataSet.Tables["taxes"].Rows)
            {
                taxes.Add(new Tax(row["name"].ToString(), Convert.ToDouble(row["percentage"]), ""));
            }
            return true;
        }

        /// <summary>
        /// Clears and reloads the unit table, closing the form and returning false if the read
        /// fails.
        /// </summary>
        private bool loadUnits()
        {
            unitDataSet.Clear();
            if (!DB.Interface.readUnits(unitDataSet))
            {
                this.forceclose = true;
                this.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reloads the currency table and binds it to currencyBox, which shows each currency's name
        /// and uses its iso code as SelectedValue.
        /// </summary>
        private bool loadCurrencies()
        {
            currenciesDataSet.Clear();
            if (!DB.Interface.readCurrencies(currenciesDataSet))
            {
                this.forceclose = true;
                this.Close();
                return false;
            }
            currencyBox.DataSource = currenciesDataSet.Tables["currencies"];
            currencyBox.DisplayMember = currenciesDataSet.Tables["currencies"].Columns["name"].ToString();
            currencyBox.ValueMember = currenciesDataSet.Tables["currencies"].Columns["iso"].ToString();
            return true;
        }

        /// <summary>
        /// Kiszámolja az adatok alapján az adott item sor adatait. Ha valamelyik érték hibás, hamissal tér vissza.
        /// </summary>
        /// <param name="productRow">A tétel sora</param>
        /// <param name="fromTaxprice">Igaz, ha a bruttó egységárból kell számolni</param>
        private Boolean calculatePricesInDataSet(DataRow productRow, Boolean fromTaxprice)
        {
            // VAT as a fraction: 27 becomes 0.27, and it is zero for a foreign note whatever the
            // item's producttax.
            Double productvat = isForeign ? 0 : Convert.ToDouble(productRow["producttax"]) / 100;
            Double producttaxprice = 0;
            Double productvalue = 0;
            Double producttax = 0;
            Double productsubtotal = 0;
            Double productprice = 0;
            // Either price can be the source: from a gross price of 1270 at 27% the net price is
            // 1270 / 1.27 = 1000, and from a net price of 1000 the gross price is 1270.
            if (fromTaxprice)
            {
                producttaxprice = Convert.ToDouble(productRow["producttaxprice"]);
                productprice = producttaxprice / (1 + productvat);                
            }
            else
            {
                productprice = Convert.ToDouble(productRow["productprice"]);
                producttaxprice = productprice * (1 + productvat);
            }

            // The discount is a percentage of the line value: 1000 × 3 pieces × (1 − 10 / 100) =
            // 2700, giving a tax of 729 and a subtotal of 3429.
            productvalue = productprice * Convert.ToDouble(productRow["productquantity"]) * (1 - Convert.ToDouble(productRow["productdiscount"] ) / 100);
            producttax = productvalue * productvat;
            productsubtotal = productvalue + producttax;

            // The computed values are written into the row even when the result below is false, so
            // the caller sees them either way.
            productRow["productprice"] = productprice;
            productRow["producttaxprice"] = producttaxprice;
            productRow["productvalue"] = productvalue;
            productRow["producttaxvalue"] = producttax;
            productRow["productsubtotal"] = productsubtotal;
            // False when the subtotal is above 999,999,999,999 or any computed value is infinite
            // or NaN, for example after dividing by a zero 1 + VAT; negative subtotals pass this
            // bound.
            return (productsubtotal <= 999999999999.0 && !Double.IsInfinity(productprice) && !Double.IsNaN(productprice) && 
                    !Double.IsInfinity(producttaxprice) && !Double.IsNaN(producttaxprice) && !Double.IsInfinity(productvalue) && 
                    !Double.IsNaN(productvalue) && !Double.IsInfinity(producttax) && !Double.IsNaN(producttax) &&
                    !Double.IsInfinity(productsubtotal) && !Double.IsNaN(productsubtotal));
        }

        /// <summary>
        /// Checks every optional buyer field and reports through errorToolTip; each check runs only
        /// when its field has content, so empty fields are accepted.
        /// </summary>
        private Boolean validatePartner()
        {
            Boolean valid = true;
            // The non-short-circuit & makes every check run, so every box gets its tooltip state
            // updated even after an earlier check has failed.
            valid = valid & ValidityChecker.TextBox(areaBox, (areaBox.TextLength > 0 && !IsValid.Areacode(areaBox.Text)), this.errorToolTip, "Hibás irányítószám formátum.");
            // The tax number is checked only for a selected Magyarország and only when something
            // is left after trimming spaces and dashes from both ends, so a mask holding only
            // separators and blanks counts as empty.
            valid = valid & ValidityChecker.MaskedTextBox(taxnumBox, 
                (countryBox.SelectedItem != null && countryBox.SelectedItem.ToString() == "Magyarország" &&
                taxnumBox.Text.Trim(" -".ToCharArray()).Length > 0 && !IsValid.Taxnum(taxnumBox.Text.Trim(" -".ToCharArray()))), this.errorToolTip, "Hibás adószám formátum");
            // The three bank account boxes are checked as one concatenated number, so all three
            // are flagged together when any part makes it invalid.
            valid = valid & ValidityChecker.TextBox(ban1Box, ((ban1Box.Text.Length > 0 || ban2Box.Text.Length > 0 || ban3Box.Text.Length > 0) && !IsValid.BAN(ban1Box.Text + ban2Box.Text + ban3Box.Text)), this.errorToolTip, "Hibás bankszámlaszám");
            valid = valid & ValidityChecker.TextBox(ban2Box, ((ban1Box.Text.Length > 0 || ban2Box.Text.Length > 0 || ban3Box.Text.Length > 0) && !IsValid.BAN(ban1Box.Text + ban2Box.Text + ban3Box.Text)), this.errorToolTip, "Hibás bankszámlaszám");
            valid = valid & ValidityChecker.TextBox(ban3Box, ((ban1Box.Text.Length > 0 || ban2Box.Text.Length > 0 || ban3Box.Text.Length > 0) && !IsValid.BAN(ban1Box.Text + ban2Box.Text + ban3Box.Text)), this.errorToolTip, "Hibás bankszámlaszám");
            valid = valid & ValidityChecker.TextBox(swiftBox, (swiftBox.TextLength > 0 && !IsValid.SWIFT(swiftBox.Text)), this.errorToolTip, "Hibás SWIFT azonosító.");
            valid = valid & ValidityChecker.TextBox(ibanBox, (ibanBox.TextLength > 0 && !IsValid.IBAN(ibanBox.Text)), this.errorToolTip, "Hibás IBAN azonosító.");
            return valid;
        }

        /// <summary>
        /// Return moves focus through the buyer fields in the order name, postal code, city,
        /// address, bank, SWIFT, first account group, IBAN, tax number, EU tax number.
        /// </summary>
        private void nameBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                areaBox.Focus();
        }

        private void areaBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Fills the city only when it is empty and the postal code has exactly four
                // characters; non-numeric input is ignored through the caught FormatException.
                if (cityBox.Text == "" && areaBox.Text.Length == 4)
                {
                    try
                    {
                        int i = int.Parse(areaBox.Text);
                        string city = "";
                        // Any code below 2000 gives Budapest first, and a match in
                        // Constants.areaCodes then overrides it: "1117" shows Budapest unless the
                        // table has its own entry for 1117.
                        if(i < 2000)
                        {
                            cityBox.Text = "Budapest";
                            cityBox.Focus();
                            cityBox.SelectAll();
                        }
                        if (Constants.areaCodes.TryGetValue(i, out city))
                        {
                            cityBox.Text = city;
                            cityBox.Focus();
                            cityBox.SelectAll();
                        }
                    }
                    catch (System.FormatException) { }
                }
                cityBox.Focus();
            }
        }

        private void cityBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The reverse lookup fills the postal code from the city name only when the postal
                // code box is still empty and the city has text.
                if (areaBox.Text == "" && cityBox.Text.Length > 0)
                {
                    try
                    {
                        int i = 0;
                        string city = cityBox.Text;
                        if (Constants.cityCodes.TryGetValue(city, out i))
                        {
                            areaBox.Text = i.ToString();
                        }
                    }
                    catch (System.FormatException) { }
                }
                addressBox.Focus();
            }
        }

        private void addressBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                bankBox.Focus();
        }

        private void bankBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                swiftBox.Focus();
        }

        private void swiftBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                ban1Box.Focus();
        }

        /// <summary>
        /// From the first account group, Return jumps straight to the IBAN box, skipping the other
        /// two groups.
        /// </summary>
        private void ban1Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                ibanBox.Focus();
        }

        /// <summary>
        /// Return is left to the KeyDown handler; any other key except Backspace moves on once the
        /// group holds eight characters.
        /// </summary>
        private void ban1Box_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                return;
            if (ban1Box.TextLength == 8 && e.KeyCode != Keys.Back)
                ban2Box.Focus();
        }

        private void ban2Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                ibanBox.Focus();
            // Backspace in an empty second group goes back to the first one, so the number can be
            // erased across the three boxes.
            if (ban2Box.TextLength == 0 && e.KeyCode == Keys.Back)
                ban1Box.Focus();
        }

        /// <summary>
        /// Moves on to the third group once eight characters are in the second, unless the key was
        /// Backspace.
        /// </summary>
        private void ban2Box_KeyUp(object sender, KeyEventArgs e)
        {
            if (ban2Box.TextLength == 8 && e.KeyCode != Keys.Back)
                ban3Box.Focus();
        }

        private void ban3Box_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                ibanBox.Focus();
            // Backspace in an empty third group goes back to the second one.
            if (ban3Box.TextLength == 0 && e.KeyCode == Keys.Back)
                ban2Box.Focus();
        }

        private void ibanBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                taxnumBox.Focus();
        }

        private void taxnumBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                eutaxnumBox.Focus();
        }

        /// <summary>
        /// Each buyer field edit marks the note as modified; the fields with a format rule also
        /// revalidate at once.
        /// </summary>
        private void nameBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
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
            // Cuts the tax number to 20 characters; assigning Text fires this handler again, which
            // then finds the text short enough and runs setDirty and validation a second time.
            if (taxnumBox.Text.Length > 20)
                taxnumBox.Text = taxnumBox.Text.Substring(0, 20);
            setDirty();
            validatePartner();
        }

        private void eutaxnumBox_TextChanged(object sender, EventArgs e)
        {
            setDirty();
        }

        /// <summary>
        /// This event fires only for a selection made by the user, so the Text assignments made
        /// while loading do not reach here; the Hungarian mask is applied only for Magyarország and
        /// cleared for any other country.
        /// </summary>
        private void countryBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            taxnumBox.Mask = countryBox.SelectedItem.ToString() == "Magyarország" ? @"00000000-0-00" : "";
            setDirty();
            // Validation runs again because the tax number check depends on the selected country.
            validatePartner();
        }
    }
}

/*
 * Implements a dialog that collects one line item, for a new entry or for editing an existing one,
 * and hands it back as a Product. A caller constructs it, optionally calls setProduct or
 * resetForm, shows it modally and reads SelectedProduct after an OK result. Event handlers keep
 * the net and gross price boxes in step through the selected tax rate, and keep the quantity text
 * formatted for the selected unit through the current formatter. The product field, the formatter
 * and productcodes_json are shared between the handlers, and addBtn_ButtonClick copies every input
 * back into product before closing with OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Szamlazo.DataForms;
using Szamlazo.SharedControls;
using System.Collections.Generic;
using System.Linq;
namespace Szamlazo.InvoiceControls
{
	/// <summary>
	/// Summary description for AddItemForm.
	/// </summary>
	public partial class AddItemForm : ExtendedForm {

		#region Member Variables & Constants

        /// <summary>
        /// Decides which fields are locked, whether factory numbers are shown and how quantity is
        /// derived; Static is the default from the constructor.
        /// </summary>
        private DocumentTransactionType type;
		/// <summary>
		/// Created on first use of the products button and then reused, so later openings show the
		/// same dialog instance.
		/// </summary>
		private productsForm productForm;
        /// <summary>
        /// Cached the same way as productForm, on first use of the comment button.
        /// </summary>
        private SelectCommentForm commentForm;

        /// <summary>
        /// Converts quantity text for the current unit; replaced whenever the unit changes so
        /// parsing and formatting always use one unit's rules.
        /// </summary>
        private UnitFormatter formatter = UnitFormatters.Standard;

        /// <summary>
        /// Lives as long as this form; its Groups follow the selected subtype and its Value becomes
        /// product.nav_json when the item is added.
        /// </summary>
        navEditorForm navEditor = new navEditorForm("Extra Adatok","1");

        /// <summary>
        /// Holds the classification codes between importnumForm and the product, since the visible
        /// import number box only shows their text form.
        /// </summary>
        private string productcodes_json = "";

		/// <summary>
		/// The item being built or edited; handlers update its price as the user edits, and
		/// SelectedProduct returns it.
		/// </summary>
		Product product;
		/// <summary>
		/// Back the unit and tax combo boxes; the unit table can gain an extra row in setProduct.
		/// </summary>
		DataSet unitDataSet;
		DataSet taxDataSet;

		/// <summary>
		/// Appended after prices as a display suffix and trimmed off again before parsing.
		/// </summary>
		string currencyISO;
		/// <summary>
		/// Divisor applied to a price taken from the products dialog.
		/// </summary>
		double currencyValue;

        /// <summary>
        /// When false, the type, subtype, intermediated-service and advance controls and the extra
        /// data button stay hidden.
        /// </summary>
        bool navControls;

		#endregion

		#region Constructors and Destructor

        /// <summary>
        /// Loads the unit and tax lists before touching the product, so the combo boxes are bound
        /// when the defaults below read SelectedValue.
        /// </summary>
        public AddItemForm(double partnerDiscount, string currencyISO, double currencyValue, DocumentTransactionType type = DocumentTransactionType.Static,bool navControls=false) {
			InitializeComponent();
            this.navControls = navControls;
            this.type = type;
			unitDataSet = new DataSet();
			taxDataSet = new DataSet();
			this.currencyISO = currencyISO;
			this.currencyValue = currencyValue;

			// If either list cannot be read the form is closed and construction stops, leaving the
			// product defaults unset.
			if (!this.loadUnits()) { this.Close(); return; }
			if (!this.loadTaxes()) { this.Close(); return; }

			// Defaults for a fresh item: quantity 1, zero price and tax, empty texts, and the
			// partner's discount.
			this.product.id = 0;
			this.product.name = "";
            this.product.engname = "";
			this.product.type = 0;
            this.product.subtype = 0;
            this.product.importnum = "";
			this.product.unit = "";
			this.product.price = 0;
			this.product.tax = 0;
			this.product.taxname = "";
			this.product.quantity = 1;
			this.product.stockType = 0;
			this.product.factorynums = 0;
			this.product.factorynumArray = new string[0];
			this.product.comment = "";
            this.product.discount = partnerDiscount;
            this.product.group = "";
            this.product.kozv_szolg = 0;
            this.product.eloleg = 0;
            this.product.nav_json = "";
            this.product.productcodes_json = "";


            this.productquantityBox.Text = this.formatter.Format(1,false);
            // The unit abbreviated "-" fixes the quantity at 1, so the box is made read-only for
            // it.
            this.productquantityBox.ReadOnly = (this.productunitBox.SelectedValue.ToString() == "-");

			this.productdiscountBox.Value = Convert.ToDecimal(partnerDiscount);
            // Prices are shown with the currency suffix, for example "0.00 EUR".
            this.productpriceBox.Text = string.Format("{0:0.00} {1}", 0, currencyISO);
            this.producttaxpriceBox.Text = string.Format("{0:0.00} {1}", 0, currencyISO);

            this.productgroupBox.Text = "";
            // Incoming items can only change quantity, prices, comment and the nav fields;
            // identifying fields are locked and discount and group are hidden.
            if (type == DocumentTransactionType.Incoming)
            {
                this.productnameBox.ReadOnly = true;
                this.productengnameBox.ReadOnly = true;
                this.productcodeBox.ReadOnly = true;
                this.productimportnumBox.ReadOnly = true;
                this.productimportnumBtn.Enabled = false;
                this.productunitBox.Enabled = false;
                this.producttaxBox.Enabled = false;
                this.productdiscountBox.Visible = false;
                this.productdiscountLbl.Visible = false;
                this.productgroupLbl.Visible = false;
                this.productgroupBox.Visible = false;
            }

            // Factory numbers are shown only for non-Static documents when stock control is on.
            if (type == DocumentTransactionType.Static || !Settings.Module.StockControl)
            {
                factorynumsLbl.Visible = false;
                factorynumsBox.Visible = false;
            }

            typeLabel.Visible = this.navControls;
            typeBox.Visible = this.navControls;
            subTypeBox.Visible = this.navControls;

            kozvBox.Visible = this.navControls;
            elolegBox.Visible = this.navControls;

            navBtn.Visible = this.navControls;
		}		
		#endregion
		
		#region Private Methods

		/// <summary>
		/// Returns false after closing the form when the database read fails; otherwise binds the
		/// combo box to the "units" table, showing "name" and using "abbrev" as the value.
		/// </summary>
		private bool loadUnits() {
			this.unitDataSet.Clear();
			if (!DB.Interface.readUnits(this.unitDataSet)) { this.Close(); return false; }
			this.productunitBox.DataSource = this.unitDataSet.Tables["units"];
            this.productunitBox.DisplayMember = this.unitDataSet.Tables["units"].Columns["name"].ToString();
			this.productunitBox.ValueMember = this.unitDataSet.Tables["units"].Columns["abbrev"].ToString();
			return true;
		}

		/// <summary>
		/// Same pattern as loadUnits for the "taxes" table; the selected value is the "percentage"
		/// column, which later price math adds to 100.
		/// </summary>
		private bool loadTaxes() {
			this.taxDataSet.Clear();
			if (!DB.Interface.readTaxes(this.taxDataSet)) { this.Close(); return false; }
			this.producttaxBox.DataSource = this.taxDataSet.Tables["taxes"];
			this.producttaxBox.DisplayMember = this.taxDataSet.Tables["taxes"].Columns["name"].ToString();
			this.producttaxBox.ValueMember = this.taxDataSet.Tables["taxes"].Columns["percentage"].ToString();
			return true;
		}

		/// <summary>
		/// Checks both price boxes; a box is flagged only when its text, after the suffix is
		/// trimmed, is non-empty and rejected by IsValid, so an empty box is not an error here.
		/// </summary>
		private bool validatePrices() {
			bool valid = true;
			// TrimEnd removes any trailing run of the space and the currency code's characters, so
			// "12.50 HUF" becomes "12.50".
			valid &= ValidityChecker.TextBox(this.productpriceBox, (this.productpriceBox.Text.TrimEnd((" " + this.currencyISO).ToCharArray()).Length > 0 && !IsValid.Price(productpriceBox.Text.TrimEnd((" " + this.currencyISO).ToCharArray()))),
						  this.errorToolTip, "Hibás árformátum, vagy az ár meghaladja a program által támogatott maximumot.");

			// The &= operator evaluates its right side every time, so the gross box is checked and
			// its tooltip shown even when the net box has already failed.
			valid &= ValidityChecker.TextBox(this.producttaxpriceBox, (this.producttaxpriceBox.Text.TrimEnd((" " + this.currencyISO).ToCharArray()).Length > 0 && !IsValid.TaxPrice(producttaxpriceBox.Text.TrimEnd((" " + this.currencyISO).ToCharArray()))),
						this.errorToolTip, "Hibás árformátum, vagy az ár meghaladja a program által támogatott maximumot.");
			return valid;
		 }

		#endregion

		#region Public Methods

		/// <summary>
		/// Loads an existing item for editing, taking over currency and product and filling every
		/// control from the product's fields.
		/// </summary>
		public void setProduct(string currencyISO, double currencyValue, Product product) {

			this.currencyISO = currencyISO;
			this.currencyValue = currencyValue;
			this.product = product;

			this.Text = "Tétel módosítása";
			this.formTitleLbl.Text = "Tétel módosítása";

			this.productnameBox.Text = product.name;
            this.productengnameBox.Text = product.engname;
            this.productcodeBox.Text = product.code;
            this.productimportnumBox.Text = product.importnum;

            productcodes_json = product.productcodes_json;

            // Setting the subtype raises subTypeBox_SelectedIndexChanged, which already rebuilds
            // the nav groups once before the block below.
            this.typeBox.SelectedIndex = product.type;
            this.subTypeBox.SelectedIndex = product.subtype;

			// If the item's unit is no longer in the units table, a row is added so it can still
			// be selected; apostrophes are doubled so the Select filter string stays well formed.
			if (unitDataSet.Tables["units"].Select("abbrev='" + product.unit.Replace("'", "''")+ "'").Length < 1) {
				unitDataSet.Tables["units"].Rows.Add(new object[] { null, product.unit, product.unit });
			}
			this.productunitBox.SelectedValue = product.unit;

            // The formatter must match the item's unit before the quantity is formatted on the
            // next lines.
            formatter = UnitFormatters.Get(product.unit);

            this.producttaxBox.Text = product.taxname;
            this.productquantityBox.Text = formatter.Format(product.quantity,true);
            this.productgroupBox.Text = product.group;
            this.factorynumsBox.Items.Clear();
            this.factorynumsBox.Items.AddRange(product.factorynumArray);
			if (this.factorynumsBox.Items.Count > 0) {
				this.factorynumsBox.SelectedIndex = 0;
			}

            kozvBox.Checked = product.kozv_szolg == 1;
            elolegBox.Checked = product.eloleg == 1;

            // Nav groups always contain "tetel"; subtypes 1 to 4 each add one specific group, and
            // subtype 0 adds none.
            List<string> nav_groups = new List<string>() { "tetel" };
            switch (subTypeBox.SelectedIndex)
            {
                case 1:
                    nav_groups.Add("tetel-termek-foldikozl");
                    break;
                case 2:
                    nav_groups.Add("tetel-termek-vizikozl");
                    break;
                case 3:
                    nav_groups.Add("tetel-termek-legikozl");
                    break;
                case 4:
                    nav_groups.Add("tetel-termek-asvanyolaj");
                    break;
            }
            navEditor.Groups = nav_groups;
            navEditor.Value = product.nav_json;


			this.productdiscountBox.Value = Convert.ToDecimal(product.discount);
			this.productpriceBox.Text = string.Format("{0:0.00} {1}", product.price, currencyISO) ;
			// Gross is net times (100 + tax) / 100; a net of 1000 at 27 becomes 1270.00.
			this.producttaxpriceBox.Text = string.Format("{0:0.00} {1}", product.price * ((100 + product.tax) / 100), currencyISO);

			this.productCommentBox.Text = product.comment;
            // Quantity is fixed when it comes from factory numbers on a non-Static document, or
            // when the unit is "-".
            productquantityBox.ReadOnly = (type != DocumentTransactionType.Static && product.factorynums > 0 ) || this.productunitBox.SelectedValue.ToString() == "-";
		}

        /// <summary>
        /// Clears the form for another new item, reusing the same dialog instance.
        /// </summary>
        public void resetForm(double partnerDiscount, string currencyISO, double currencyValue)
        {
			this.formTitleLbl.Text = "Új tétel hozzáadása";

            this.currencyISO = currencyISO;
            this.currencyValue = currencyValue;

            this.productnameBox.Text = "";
            this.productengnameBox.Text = "";
            this.productcodeBox.Text = "";
            this.typeBox.SelectedIndex = 0;
            this.subTypeBox.SelectedIndex = 0;
            this.productimportnumBox.Text = "";
            productcodes_json = "";
            // Prefers the unit "db" when the table has it, and falls back to the first unit
            // otherwise.
            if (unitDataSet.Tables["units"].Select("abbrev='db'").Length != 0)
            {
                this.productunitBox.SelectedValue = unitDataSet.Tables["units"].Select("abbrev='db'")[0]["abbrev"].ToString();
            }
            else
            {
                this.productunitBox.SelectedIndex = 0;
            }

            // Taken after the unit is chosen, so the default quantity of 1 is formatted for that
            // unit.
            formatter = UnitFormatters.Get(productunitBox.SelectedValue.ToString());

			this.producttaxBox.SelectedIndex = 0;
            this.productquantityBox.Text = formatter.Format(1,false);
            this.productquantityBox.ReadOnly = (this.productunitBox.SelectedValue.ToString() == "-");
			this.productgroupBox.Text = "";

            this.kozvBox.Checked = false;
            this.elolegBox.Checked = false;

            List<string> nav_groups = new List<string>() { "tetel" };
            switch (subTypeBox.SelectedIndex)
            {
                case 1:
                    nav_groups.Add("tetel-termek-foldikozl");
                    break;
                case 2:
                    nav_groups.Add("tetel-termek-vizikozl");
                    break;
                case 3:
                    nav_groups.Add("tetel-termek-legikozl");
                    break;
                case 4:
                    nav_groups.Add("tetel-termek-asvanyolaj");
                    break;
            }
            navEditor.Groups = navEditor.Groups = nav_groups;
            navEditor.Value = "";

			this.factorynumsBox.Items.Clear();
            // Only re-shows factory numbers; it does not hide them when the condition is false.
            if (type != DocumentTransactionType.Static && Settings.Module.StockControl)
            {
                factorynumsLbl.Visible = true;
                factorynumsBox.Visible = true;
            }
            this.productdiscountBox.Value = Convert.ToDecimal(partnerDiscount);
            this.productpriceBox.Text = string.Format("{0:0.00} {1}", 0, currencyISO);
            this.producttaxpriceBox.Text = string.Format("{0:0.00} {1}", 0, currencyISO);
            this.productCommentBox.Text = "";
        }

        /// <summary>
        /// Read by the caller after the dialog closes with OK; it reflects the values copied in by
        /// addBtn_ButtonClick.
        /// </summary>
        public Product SelectedProduct {
            get { return this.product; }
        }
		#endregion
		
		#region Event Handlers

        /// <summary>
        /// Opens the product catalogue and, on OK, fills every field from the chosen product.
        /// </summary>
        private void productsBtn_ButtonClick(object sender,EventArgs e)
        {
            if (productForm == null) productForm = new productsForm(true, type, false);
            if (productForm.ShowDialog(this) == DialogResult.OK)
            {
                // A product with factory numbers but zero quantity leaves the form unchanged, and
                // the method returns before BringToFront.
                if (productForm.SelectedProduct.factorynums != 0 && productForm.SelectedProduct.quantity == 0) return;
                productnameBox.Text = productForm.SelectedProduct.name;
                productengnameBox.Text = productForm.SelectedProduct.engname;
                productcodeBox.Text = productForm.SelectedProduct.code;
                typeBox.SelectedIndex = productForm.SelectedProduct.type;
                subTypeBox.SelectedIndex = productForm.SelectedProduct.subtype;
                productimportnumBox.Text = productForm.SelectedProduct.importnum;
                productcodes_json = productForm.SelectedProduct.productcodes_json;
                productunitBox.SelectedValue = productForm.SelectedProduct.unit;

                // Updated right after the unit so the quantity below is formatted for the new
                // unit.
                formatter = UnitFormatters.Get(productunitBox.SelectedValue.ToString());

                // With factory numbers, quantity is their count; with three numbers the box shows
                // 3.
                productquantityBox.Text = formatter.Format((productForm.SelectedProduct.factorynums == 0) ? productForm.SelectedProduct.quantity : (double)productForm.SelectedProduct.factorynumArray.Length,true);
                productquantityBox.ReadOnly = (type != DocumentTransactionType.Static && productForm.SelectedProduct.factorynums > 0) || this.productunitBox.SelectedValue.ToString() == "-";
                producttaxBox.Text = productForm.SelectedProduct.taxname;
                factorynumsBox.Items.Clear();
                factorynumsBox.Items.AddRange(productForm.SelectedProduct.factorynumArray);
                // A product without factory numbers leaves the list empty.
                if (factorynumsBox.Items.Count > 0) factorynumsBox.SelectedIndex = 0;
                productgroupBox.Text = productForm.SelectedProduct.group;


                kozvBox.Checked = productForm.SelectedProduct.kozv_szolg == 1;
                elolegBox.Checked = productForm.SelectedProduct.eloleg == 1;

                List<string> nav_groups = new List<string>() { "tetel" };
                switch (subTypeBox.SelectedIndex)
                {
                    case 1:
                        nav_groups.Add("tetel-termek-foldikozl");
                        break;
                    case 2:
                        nav_groups.Add("tetel-termek-vizikozl");
                        break;
                    case 3:
                        nav_groups.Add("tetel-termek-legikozl");
                        break;
                    case 4:
                        nav_groups.Add("tetel-termek-asvanyolaj");
                        break;
                }
                navEditor.Groups = nav_groups;
                navEditor.Value = productForm.SelectedProduct.nav_json;


                // The catalogue product replaces the current one, and its price is then divided by
                // currencyValue; 4000 with a currencyValue of 400 shows as 10.00.
                product = productForm.SelectedProduct;
                product.price = productForm.SelectedProduct.price / currencyValue;
                productpriceBox.Text = string.Format("{0:0.00} {1}", product.price,currencyISO);
                producttaxpriceBox.Text = string.Format("{0:0.00} {1}", (product.price * ((100 + product.tax) / 100)), currencyISO);
                productCommentBox.Text = "";
                
            }
            this.BringToFront();
        }

        /// <summary>
        /// Moving focus to the add button first makes the focused input fire its Leave handler, so
        /// its text is normalized and product.price updated before the values are read.
        /// </summary>
        private void addBtn_ButtonClick(object sender, EventArgs e) {

            this.addBtn.Focus();
            // A missing name or two empty price boxes cancel silently, without a message.
            if (productnameBox.TextLength == 0)
                return;

			if (productpriceBox.TextLength == 0 && producttaxpriceBox.TextLength == 0)
				return;

			// An invalid price keeps the dialog open; the error tooltip comes from validatePrices.
			if (!this.validatePrices()) return;


            product.name = productnameBox.Text;
            product.engname = productengnameBox.Text;
            product.code = productcodeBox.Text;
            product.type = typeBox.SelectedIndex;
            product.subtype = subTypeBox.SelectedIndex;
            product.importnum = productimportnumBox.Text;

            product.productcodes_json = productcodes_json;
            
            product.unit = productunitBox.SelectedValue.ToString();
            // Static documents use the typed quantity; others use the factory number count when
            // the product has factory numbers.
            if (type == DocumentTransactionType.Static)
            {
                product.quantity = formatter.Parse(productquantityBox.Text);
            }
            else
            {
                product.quantity = (product.factorynums == 0)?formatter.Parse(productquantityBox.Text):product.factorynumArray.Length;
            }
            product.tax = Convert.ToDouble(producttaxBox.SelectedValue);
            // The net price is taken from the box text, not from product.price, so the parse
            // depends on the suffix having been trimmed away.
            product.price = Double.Parse(productpriceBox.Text.TrimEnd((" " + this.currencyISO).ToCharArray()));
            product.taxname = producttaxBox.Text;
            // The discount is rounded to two places, matching the box's DecimalPlaces.
            product.discount = Constants.Round(Convert.ToDouble(productdiscountBox.Value), 2);
            product.comment = productCommentBox.Text;
            product.group = productgroupBox.Text;

            product.kozv_szolg = kozvBox.Checked?1:0;
            product.eloleg = elolegBox.Checked?1:0;
            
            product.nav_json = navEditor.Value;


			// Rejects lines whose total reaches the limit: quantity 2, price 1000, tax 27 and
			// discount 10 give 2 × 1000 × 1.17 = 2340, far below it.
			if (product.quantity * product.price * ((100 + product.tax - product.discount) / 100) >= 999999999999.0) {
                MessageBox.Show("A tétel ára a megadott paraméterekkel magasabb lenne a program által megengedettnél.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}

			// Setting DialogResult before Close is what lets the caller's ShowDialog return OK.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Any close through this button reports Cancel, so the caller ignores product.
        /// </summary>
        private void closeBtn_ButtonClick(object sender, EventArgs e) {
            this.closeBtn.Focus();
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
        }

        private void productnameBox_TextChanged(object sender, System.EventArgs e) {
			
        }


        private void productcodeBox_TextChanged(object sender, System.EventArgs e) {
        }

        private void productimportnumBox_TextChanged(object sender, System.EventArgs e) {
        }

        private void producttaxBox_TextChanged(object sender, System.EventArgs e) {
			
        }

		/// <summary>
		/// Strips the currency suffix so the user edits the bare number.
		/// </summary>
		private void productpriceBox_Enter(object sender, System.EventArgs e) {	 
			productpriceBox.Text = productpriceBox.Text.TrimEnd((" " + this.currencyISO).ToCharArray());
		}

		/// <summary>
		/// A parsable net price updates product.price and recomputes gross; an empty box restores
		/// the last stored price; unparsable text is left as typed.
		/// </summary>
		private void productpriceBox_Leave(object sender, System.EventArgs e) {
			if (productpriceBox.TextLength > 0) {
				double price = 0;
				if (Double.TryParse(productpriceBox.Text.TrimEnd((" " + this.currencyISO).ToCharArray()), out price)) {
					product.price = price;
                    productpriceBox.Text = string.Format("{0:0.00} {1}", price, currencyISO);
                    producttaxpriceBox.Text = string.Format("{0:0.00} {1}", (price * (100 + Convert.ToDouble(producttaxBox.SelectedValue)) / 100), currencyISO);
				}
			}
			else {
				productpriceBox.Text = string.Format("{0:0.00} {1}",product.price, currencyISO);
			}
		}

		/// <summary>
		/// Revalidates on every keystroke, so the tooltip tracks the current text.
		/// </summary>
		private void productpriceBox_TextChanged(object sender, System.EventArgs e) {
			validatePrices();
		}

		private void producttaxpriceBox_Enter(object sender, System.EventArgs e) {
			producttaxpriceBox.Text = producttaxpriceBox.Text.TrimEnd((" " + this.currencyISO).ToCharArray());
		}

		/// <summary>
		/// Reverse of the net handler: a gross of 1270 at 27 stores a net of 1270 / 1.27 = 1000.
		/// </summary>
		private void producttaxpriceBox_Leave(object sender, System.EventArgs e) {
			if (producttaxpriceBox.TextLength > 0) {
				double price = 0;
				if (Double.TryParse(producttaxpriceBox.Text.TrimEnd((" " + this.currencyISO).ToCharArray()), out price)) {
					product.price = price / ((100 + Convert.ToDouble(producttaxBox.SelectedValue)) / 100);
                    productpriceBox.Text = string.Format("{0:0.00} {1}", product.price, currencyISO);
                    producttaxpriceBox.Text = string.Format("{0:0.00} {1}", price, currencyISO);
                
				}
			}
			else {
				producttaxpriceBox.Text = string.Format("{0:0.00} {1}", product.price * ((100 + Convert.ToDouble(producttaxBox.SelectedValue)) / 100), currencyISO);
			}
		}

		private void producttaxpriceBox_TextChanged(object sender, System.EventArgs e) {
			validatePrices();
		}

		/// <summary>
		/// A new tax rate keeps the net price and recomputes gross from it; an empty net box is set
		/// to zero.
		/// </summary>
		private void producttaxBox_SelectionChangeCommitted(object sender, EventArgs e) {
			if (productpriceBox.TextLength > 0) {
				double price = 0;
				if (Double.TryParse(productpriceBox.Text.TrimEnd((" " + this.currencyISO).ToCharArray()), out price)) {
					product.price = price;
                    productpriceBox.Text = string.Format("{0:0.00} {1}", price, currencyISO);
                    producttaxpriceBox.Text = string.Format("{0:0.00} {1}", (price * (100 + Convert.ToDouble(producttaxBox.SelectedValue)) / 100), currencyISO);
 				}
			}
			else {
				productpriceBox.Text = string.Format("{0:0.00} {1}", 0, currencyISO);
			}
		}


		/// <summary>
		/// The quantity is parsed with the old formatter before it is replaced, because the text is
		/// still in the old unit's format.
		/// </summary>
		private void productunitBox_SelectionChangeCommitted(object sender, EventArgs e) {
            var q = formatter.Parse(productquantityBox.Text);
			var oldformatter = formatter;

            formatter = UnitFormatters.Get(productunitBox.SelectedValue.ToString());

            // Choosing "-" forces the quantity back to 1; another unit reformats the quantity only
            // when its formatter differs.
            if (productunitBox.SelectedValue.ToString() == "-")
            {
                this.productquantityBox.Text = formatter.Format(1, false);
            }
            else if (formatter != oldformatter)
            {
                this.productquantityBox.Text = formatter.Format(q, true);
            }
            this.productquantityBox.ReadOnly = (type != DocumentTransactionType.Static && product.factorynums > 0) || this.productunitBox.SelectedValue.ToString() == "-";
		}

        /// <summary>
        /// An empty quantity becomes 1; otherwise the text is parsed and formatted again to
        /// normalize it.
        /// </summary>
        private void productquantityBox_Leave(object sender, EventArgs e)
        {
            if (productquantityBox.TextLength == 0)
            {
                productquantityBox.Text = formatter.Format(1, false);
                return;
            }
            productquantityBox.Text = formatter.Format(formatter.Parse(productquantityBox.Text), true);
        }

        /// <summary>
        /// Enter moves focus along a fixed chain: name, English name, quantity, unit, code, import
        /// number, net price, gross price, tax, discount, then comment.
        /// </summary>
        private void productnameBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter)
            {
                this.productengnameBox.Focus();
            }
        }

        private void productengnameBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter)
            {
                this.productquantityBox.Focus();
            }
        }

        private void productquantityBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter)
            {
                this.productunitBox.Focus();
            }
        }

		private void productunitBox_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Enter) {
				this.productcodeBox.Focus();
			}
		}

        private void productcodeBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                this.productimportnumBox.Focus();
            }
        }

        private void productimportnumBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                this.productpriceBox.Focus();
            }
        }

        private void productpriceBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                this.producttaxpriceBox.Focus();
            }
        }

        private void producttaxpriceBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                this.producttaxBox.Focus();
            }
        }

        private void producttaxBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                this.productdiscountBox.Focus();
            }
        }

        private void productdiscountBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                this.productCommentBox.Focus();
            }
        }

        /// <summary>
        /// Appends the chosen template, with a space before it when the box already has text, only
        /// if the result fits MaxLength; with a limit of 1000, 990 chars plus a 9-char template
        /// plus the space just fit, and anything longer is dropped silently.
        /// </summary>
        private void commentBtn_ButtonClick(object sender, EventArgs e)
        {
            if (commentForm == null) commentForm = new SelectCommentForm(CommentType.ProductComment);
            if (commentForm.ShowDialog(this) == DialogResult.OK)
            {
                if (productCommentBox.TextLength + commentForm.SelectedComment.Length + ((productCommentBox.TextLength > 0) ? 1 : 0) <= productCommentBox.MaxLength)
                {
                    if (productCommentBox.TextLength > 0) productCommentBox.AppendText(" ");
                    productCommentBox.AppendText(commentForm.SelectedComment);
                }
            }
        }

        /// <summary>
        /// The first type, index 0, shows the subtype list; any other type hides it and resets it
        /// to index 0, which in turn resets the nav groups. Index -1 also counts as the first type.
        /// </summary>
        private void typeBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (navControls)
            {
                if (typeBox.SelectedIndex < 1)
                {
                    subTypeBox.Visible = true;
                }
                else
                {
                    subTypeBox.Visible = false;
                    subTypeBox.SelectedIndex = 0;
                }
            }
        }  

        /// <summary>
        /// The editor keeps its own Value; addBtn_ButtonClick reads it whatever result the dialog
        /// returns.
        /// </summary>
        private void navBtn_Click(object sender, EventArgs e)
        {
            navEditor.ShowDialog(this);
        }

        /// <summary>
        /// Keeps navEditor.Groups in step with the subtype using the same mapping as setProduct and
        /// resetForm.
        /// </summary>
        private void subTypeBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<string> nav_groups =new List<string>() {"tetel"};
            
            switch (subTypeBox.SelectedIndex)
            {
                case 1:
                    nav_groups.Add("tetel-termek-foldikozl");
                    break;
                case 2:
                    nav_groups.Add("tetel-termek-vizikozl");
                    break;
                case 3:
                    nav_groups.Add("tetel-termek-legikozl");
                    break;
                case 4:
                    nav_groups.Add("tetel-termek-asvanyolaj");
                    break;
            }
            navEditor.Groups = nav_groups;
        }

        private void productquantityBox_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The import number box is read-only, so this dialog is where the codes are entered; on OK
        /// both the code data and its display text are replaced, and on cancel both are kept.
        /// </summary>
        private void productimportnumBtn_Click(object sender, EventArgs e)
        {
            using (importnumForm f = new importnumForm(productcodes_json))
            {
                if (f.ShowDialog() == DialogResult.OK)
                {
                    productcodes_json = f.json;
                    productimportnumBox.Text = f.text;
                }
            }
        }

		#endregion
	}
}

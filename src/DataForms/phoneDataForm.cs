/*
 * Lets the user manage one partner's phone numbers and the fee items attached either to the
 * partner's invoices as a whole or to a single phone number. The constructor fills the tree with
 * the partner's numbers and loads taxes and units, then selects the invoice-level node, whose
 * AfterSelect handler reads that node's fee items from the database into phoneItemsTable and
 * renders each one into the grid through addNewItem. selectedPhoneNumber is the shared state: 0
 * routes reads and writes to the invoice-level database calls, any other value to the phone-bound
 * ones. Add, modify, copy and delete each edit phoneItemsTable, write the whole table back, and
 * only then update the grid, closing the form when the write reports failure. Taxes and units must
 * be loaded before any node is selected, because addNewItem reads both.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using Szamlazo.InvoiceControls;
using Szamlazo.SharedControls;
using Szamlazo.Properties;

namespace Szamlazo.DataForms {
    public partial class phoneDataForm : ExtendedForm {
        /// <summary>
        /// Created on first use and kept for the form's lifetime, so later dialogs reuse the same
        /// instance.
        /// </summary>
        private selectProductForm productForm;
        /// <summary>
        /// Shared by the add-new and modify flows; add-new calls resetForm on it, modify calls
        /// setProduct, so each flow sets its own starting state.
        /// </summary>
        private AddItemForm addForm;

        /// <summary>
        /// Holds the fee rows of the currently selected tree node; rows are found by an id filter
        /// and the whole table is passed to the database writers.
        /// </summary>
        private DataTable phoneItemsTable;
        public DataSet taxDataSet;
        public DataSet unitDataSet;

        /// <summary>
        /// Built from the "taxes" table and bound as the item list of every tax combo cell, matched
        /// by Name.
        /// </summary>
        private List<Tax> taxes;

        private Partner partner;
        /// <summary>
        /// Keyed by phone id; the tree nodes under "phoneItems" use the same id as their key, while
        /// the AfterSelect handler matches on the formatted text instead.
        /// </summary>
        private Dictionary<int, PhoneNumber> phoneNumbers;

        /// <summary>
        /// 0 means the invoice-level node (or the phone-list parent) is selected; otherwise the id
        /// of the selected phone, which also decides phone_item_type 1 or 2 in addItem.
        /// </summary>
        private int selectedPhoneNumber;

        public phoneDataForm(Partner partner) {
            InitializeComponent();

            phoneNumbers = new Dictionary<int, PhoneNumber>();

            this.partner = partner;
            formSubTitle.Text = partner.name;
            // Fills phoneNumbers from the database; each entry then becomes a child of the
            // "phoneItems" node with the id string as key and the formatted number as text.
            DB.Interface.readPhonesByPartner(phoneNumbers, partner.id);
            foreach (var element in phoneNumbers) phoneDataTree.Nodes[phoneDataTree.Nodes.IndexOfKey("phoneItems")].Nodes.Add(element.Value.id.ToString(), element.Value.phoneNumberFormatted);
            phoneDataTree.ExpandAll();

            phoneItemsView.AutoGenerateColumns = false;
            phoneItemsTable = new DataTable("phone_items");
            // The table's columns are defined by Document.SetPhoneItemsDataTableColumns, so every
            // column name used below must exist there.
            Document.SetPhoneItemsDataTableColumns(phoneItemsTable);

            unitDataSet = new DataSet();

            taxDataSet = new DataSet();
            // Either load failure ends construction early with forceclose set, before the initial
            // node selection can run.
            if (loadTaxes() == false) {
                forceclose = true;
                Close();
                return;
            }
            if (loadUnits() == false) {
                forceclose = true;
                Close();
                return;
            }

            // Selecting the node fires phoneDataTree_AfterSelect, which loads the invoice-level
            // fees; it must stay after loadTaxes and loadUnits since addNewItem reads taxes and
            // unitDataSet.
            phoneDataTree.SelectedNode = phoneDataTree.Nodes[phoneDataTree.Nodes.IndexOfKey("invoiceItems")];
        }

        private bool loadTaxes() {
            // Clearing first keeps repeated calls from accumulating duplicate rows in the data
            // set.
            taxDataSet.Clear();
            if (!DB.Interface.readTaxes(taxDataSet)) {
                forceclose = true;
                Close();
                return false;
            }

            //fill up taxes
            taxes = new List<Tax>(taxDataSet.Tables["taxes"].Rows.Count);
            // Each Tax takes the row's name and its percentage converted to double; the resulting
            // Name is what the grid's tax combo cells display and store.
            foreach (DataRow taxRow in taxDataSet.Tables["taxes"].Rows) taxes.Add(new Tax(taxRow["name"].ToString(), Convert.ToDouble(taxRow["percentage"]), ""));
            return true;
        }

        private bool loadUnits() {
            // Cleared for the same reason as taxDataSet; addNewItem later reads the "abbrev"
            // column of its "units" table.
            unitDataSet.Clear();
            if (!DB.Interface.readUnits(unitDataSet)) {
                forceclose = true;
                Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Appends one grid row built from a fee DataRow and, through calculatePricesInDataSet,
        /// also overwrites that row's derived price columns.
        /// </summary>
        private void addNewItem(DataRow productRow) {
            DataGridViewRow item = phoneItemsView.Rows[phoneItemsView.Rows.Add()];

            item.Cells["id"].Value = productRow["id"];
            item.Cells["productcode"].Value = productRow["productcode"];
            item.Cells["productname"].Value = productRow["productname"];
            item.Cells["productengname"].Value = productRow["productengname"];
            item.Cells["productquantity"].Value = Convert.ToDouble(productRow["productquantity"]);
            item.Cells["productdiscount"].Value = Convert.ToDouble(productRow["productdiscount"]);

            // A combo cell's Value has to be one of its Items, so the unit list is filled first
            // and the row's own unit is added when absent, e.g. a unit abbreviation no longer in
            // the units table.
            foreach (DataRow unitRow in unitDataSet.Tables["units"].Rows) ((DataGridViewComboBoxCell) item.Cells["productunit"]).Items.Add(unitRow["abbrev"].ToString());
            if (!((DataGridViewComboBoxCell) item.Cells["productunit"]).Items.Contains(productRow["productunit"])) ((DataGridViewComboBoxCell) item.Cells["productunit"]).Items.Add(productRow["productunit"]);
            ((DataGridViewComboBoxCell) item.Cells["productunit"]).Value = productRow["productunit"];

            ((DataGridViewComboBoxCell) item.Cells["producttaxpercentage"]).DataSource = taxes;
            ((DataGridViewComboBoxCell) item.Cells["producttaxpercentage"]).DisplayMember = "Name";
            ((DataGridViewComboBoxCell) item.Cells["producttaxpercentage"]).ValueMember = "Name";
            ((DataGridViewComboBoxCell) item.Cells["producttaxpercentage"]).Value = productRow["producttaxname"].ToString();

            item.Cells["productprice"].Value = Convert.ToDouble(productRow["productprice"]);
            item.Cells["productimportnum"].Value = productRow["productimportnum"];

            // Recomputes gross price, net value, tax value and subtotal from the net unit price
            // before those columns are copied into the grid.
            calculatePricesInDataSet(productRow, false);
            item.Cells["producttaxprice"].Value = Convert.ToDouble(productRow["producttaxprice"]);
            item.Cells["productvalue"].Value = Convert.ToDouble(productRow["productvalue"]);
            item.Cells["producttaxvalue"].Value = Convert.ToDouble(productRow["producttaxvalue"]);
            item.Cells["productsubtotal"].Value = Convert.ToDouble(productRow["productsubtotal"]);

            ((NumericCell) item.Cells["productquantity"]).Maximum = Math.Abs(Math.Floor(999999999999d / (Convert.ToDouble(productRow["productsubtotal"]) / Convert.ToDouble(productRow["productquantity"]))));
            ((NumericCell) item.Cells["productquantity"]).Minimum = -1 * ((NumericCell) item.Cells["productquantity"]).Maximum;
            ((NumericCell) item.Cells["producttaxprice"]).Maximum = Math.Abs(999999999d * (1 + (Convert.ToDouble(productRow["producttax"]) / 100)));
            ((NumericCell) item.Cells["producttaxprice"]).Minimum = -1 * ((NumericCell) item.Cells["producttaxprice"]).Maximum;
        }

        /// <summary>
        /// fromTaxprice picks which unit price is the input: true derives net from gross, false
        /// derives gross from net; both paths then compute value, tax and subtotal and write all
        /// five back into the row.
        /// </summary>
        private bool calculatePricesInDataSet(DataRow productRow, bool fromTaxprice) {
            double taxpercent = Convert.ToDouble(productRow["producttax"]) / 100;
            double taxprice = 0;
            double price = 0;
            double value = 0;
            double taxvalue = 0;
            double subtotal = 0;

            if (fromTaxprice) {
                taxprice = Convert.ToDouble(productRow["producttaxprice"]);
                price = taxprice / (1 + taxpercent);
            }
            else {
                price = Convert.ToDouble(productRow["productprice"]);
                taxprice = price * (1 + taxpercent);
            }

            // Net value applies quantity and percentage discount; e.g. net 1000, quantity 2,
            // discount 10 gives 1000 × 2 × 0.9 = 1800, and at 27% tax 486 tax and 2286 subtotal.
            value = price * Convert.ToDouble(productRow["productquantity"]) * (1 - (Convert.ToDouble(productRow["productdiscount"]) / 100));
            taxvalue = value * taxpercent;
            subtotal = value + taxvalue;

            productRow["productprice"] = price;
            productRow["producttaxprice"] = taxprice;
            productRow["productvalue"] = value;
            productRow["producttaxvalue"] = taxvalue;
            productRow["productsubtotal"] = subtotal;

            // Returns true only when the subtotal is at most 999999999999 and none of the five
            // results is infinite or NaN.
            return
                (subtotal <= 999999999999d) &&
                !Double.IsInfinity(price) && !Double.IsNaN(price) &&
                !Double.IsInfinity(taxprice) && !Double.IsNaN(taxprice) &&
                !Double.IsInfinity(value) && !Double.IsNaN(value) &&
                !Double.IsInfinity(taxvalue) && !Double.IsNaN(taxvalue) &&
                !Double.IsInfinity(subtotal) && !Double.IsNaN(subtotal);
        }

        /// <summary>
        /// Empties both the grid and phoneItemsTable first so rows of the previously selected node
        /// never mix with the new ones.
        /// </summary>
        private void setFeesView(bool clear = false, bool global = true, PhoneNumber? nbr = null) {
            phoneItemsView.Rows.Clear();
            phoneItemsTable.Clear();
            // Used when the "phoneItems" parent node itself is selected: only the subtitle is
            // reset and the grid stays empty.
            if (clear) {
                formSubTitle.Text = partner.name;
                return;
            }
            if (global) {
                formSubTitle.Text = partner.name + " - Számlaszintű díjak";
                DB.Interface.readInvoiceBoundPhoneItemsByPartner(phoneItemsTable, partner.id);
            }
            else {
                // nbr is a nullable PhoneNumber; callers pass a value whenever global is false.
                PhoneNumber number = nbr.GetValueOrDefault();
                formSubTitle.Text = partner.name + " - " + number.phoneNumberFormatted;
                DB.Interface.readPhoneBoundPhoneItems(phoneItemsTable, partner.id, number.id);
            }

            // Each loaded row is rendered by addNewItem, which also recomputes its derived price
            // columns in the table.
            foreach (DataRow itemRow in phoneItemsTable.Rows) addNewItem(itemRow);
        }

        private void addSelectedProduct() {
            if (productForm == null) productForm = new selectProductForm(DocumentTransactionType.Static, false);
            // Every product chosen in the dialog goes through addItem separately, so each one is
            // written to the database on its own.
            if (productForm.ShowDialog(this) == DialogResult.OK) foreach (Product product in productForm.SelectedProducts) addItem(product);
        }

        private void addItem(Product product) {
            DataRow productRow = phoneItemsTable.NewRow();

            productRow["productid"] = product.id;
            productRow["productcode"] = product.code;
            productRow["productname"] = product.name;
            productRow["productengname"] = product.engname;
            productRow["productunit"] = product.unit;
            productRow["productprice"] = product.price;
            productRow["producttax"] = product.tax;
            productRow["producttaxname"] = product.taxname;
            // Products with factory numbers are always added with quantity 1; otherwise the
            // product's own quantity is used.
            productRow["productquantity"] = (product.factorynums == 0) ? product.quantity : 1;
            productRow["productdiscount"] = product.discount;
            productRow["productimportnum"] = product.importnum;
            // An empty comment is stored as DBNull rather than an empty string.
            if (product.comment.Length > 0) productRow["productcomment"] = product.comment;
            else productRow["productcomment"] = DBNull.Value;

            productRow["partnerid"] = partner.id;

            // Type 1 rows are invoice-level fees with no phone id; type 2 rows belong to the
            // selected phone.
            if (selectedPhoneNumber == 0) {
                productRow["phoneid"] = DBNull.Value;
                productRow["phone_item_type"] = 1;
            }
            else {
                productRow["phoneid"] = selectedPhoneNumber;
                productRow["phone_item_type"] = 2;
            }
            // The row is added to the table before the write so the writer sees it; the writer's
            // return value is the new item id.
            phoneItemsTable.Rows.Add(productRow);

            int itemId;
            if (selectedPhoneNumber == 0) itemId = DB.Interface.writeInvoiceBoundPhoneItemsByPartner(phoneItemsTable);
            else itemId = DB.Interface.writePhoneBoundPhoneItems(phoneItemsTable);
            // A negative id means the write failed and the form is closed without touching the
            // grid.
            if (itemId < 0) {
                Close();
                return;
            }

            // The database id is stored before rendering so later modify, copy and delete can find
            // the row by its id filter.
            productRow["id"] = itemId;
            addNewItem(productRow);
            phoneItemsView.Focus();
            // addNewItem appended the row at the end, so the last grid row is the new item; focus
            // moves to its quantity cell.
            phoneItemsView.CurrentCell = phoneItemsView.Rows[phoneItemsView.Rows.Count - 1].Cells["productquantity"];
            phoneItemsView.BeginEdit(true);
        }

        private void modifyItem(int id) {
            // Finds the table row by id; Select()[0] expects the id, taken from the grid's
            // selected row, to be present in phoneItemsTable.
            string filter = $"id = '{id}'";

            DataRow itemRow = phoneItemsTable.Select(filter)[0];
            if (addForm == null) addForm = new AddItemForm(partner.discount, "HUF", 1, DocumentTransactionType.Static, false);
            // Preloads the shared dialog with the row's current values converted by
            // ProductFromDataRow.
            addForm.setProduct("HUF", 1, ProductFromDataRow(itemRow));

            DialogResult result;
            // Any exception from the dialog abandons the edit with the table and grid unchanged.
            try {
                result = addForm.ShowDialog(this);
            }
            catch (Exception) {
                return;
            }
            if (result == DialogResult.OK) {
                itemRow["productid"] = addForm.SelectedProduct.id;
                itemRow["productcode"] = addForm.SelectedProduct.code;
                itemRow["productname"] = addForm.SelectedProduct.name;
                itemRow["productengname"] = addForm.SelectedProduct.engname;
                itemRow["productunit"] = addForm.SelectedProduct.unit;
                itemRow["producttax"] = addForm.SelectedProduct.tax;
                itemRow["producttaxname"] = addForm.SelectedProduct.taxname;
                itemRow["productimportnum"] = addForm.SelectedProduct.importnum;
                itemRow["productprice"] = addForm.SelectedProduct.price;
                // Same quantity rule as addItem: factory-numbered products get quantity 1.
                itemRow["productquantity"] = (addForm.SelectedProduct.factorynums == 0) ? addForm.SelectedProduct.quantity : 1;
                itemRow["productdiscount"] = addForm.SelectedProduct.discount;
                if (addForm.SelectedProduct.comment.Length > 0) itemRow["productcomment"] = addForm.SelectedProduct.comment;
                else itemRow["productcomment"] = DBNull.Value;

                // Derived price columns are refreshed before the write so the stored totals match
                // the edited inputs.
                calculatePricesInDataSet(itemRow, false);

                if (selectedPhoneNumber == 0) {
                    if (DB.Interface.writeInvoiceBoundPhoneItemsByPartner(phoneItemsTable) < 0) {
                        Close();
                        return;
                    }
                }
                else {
                    if (DB.Interface.writePhoneBoundPhoneItems(phoneItemsTable) < 0) {
                        Close();
                        return;
                    }
                }

                // SelectedRows[0] is the row whose id modifyBtn passed in, so the grid is updated
                // in place rather than re-read.
                phoneItemsView.SelectedRows[0].Cells["productimportnum"].Value = itemRow["productimportnum"];
                phoneItemsView.SelectedRows[0].Cells["productcode"].Value = itemRow["productcode"];
                phoneItemsView.SelectedRows[0].Cells["productname"].Value = itemRow["productname"];
                phoneItemsView.SelectedRows[0].Cells["productengname"].Value = itemRow["productengname"];
                phoneItemsView.SelectedRows[0].Cells["productquantity"].Value = Convert.ToDouble(itemRow["productquantity"]);
                // As in addNewItem, the unit is added to the combo items if missing so the new
                // Value is accepted.
                if (!((DataGridViewComboBoxCell) phoneItemsView.SelectedRows[0].Cells["productunit"]).Items.Contains(itemRow["productunit"])) ((DataGridViewComboBoxCell) phoneItemsView.SelectedRows[0].Cells["productunit"]).Items.Add(itemRow["productunit"]);
                ((DataGridViewComboBoxCell) phoneItemsView.SelectedRows[0].Cells["productunit"]).Value = itemRow["productunit"];
                phoneItemsView.SelectedRows[0].Cells["productprice"].Value = Convert.ToDouble(itemRow["productprice"]);
                phoneItemsView.SelectedRows[0].Cells["producttaxprice"].Value = itemRow["producttaxprice"];
                phoneItemsView.SelectedRows[0].Cells["productdiscount"].Value = Convert.ToDouble(itemRow["productdiscount"]);
                phoneItemsView.SelectedRows[0].Cells["productvalue"].Value = Convert.ToDouble(itemRow["productvalue"]);
                ((DataGridViewComboBoxCell) phoneItemsView.SelectedRows[0].Cells["producttaxpercentage"]).Value = itemRow["producttaxname"];
                phoneItemsView.SelectedRows[0].Cells["producttaxvalue"].Value = Convert.ToDouble(itemRow["producttaxvalue"]);
                phoneItemsView.SelectedRows[0].Cells["productsubtotal"].Value = Convert.ToDouble(itemRow["productsubtotal"]);
                ((NumericCell) phoneItemsView.SelectedRows[0].Cells["productquantity"]).Maximum = Math.Abs(Math.Floor(999999999999d / (Convert.ToDouble(itemRow["productsubtotal"]) / Convert.ToDouble(itemRow["productquantity"]))));
                ((NumericCell) phoneItemsView.SelectedRows[0].Cells["productquantity"]).Minimum = -1 * ((NumericCell) phoneItemsView.SelectedRows[0].Cells["productquantity"]).Maximum;
                ((NumericCell) phoneItemsView.SelectedRows[0].Cells["producttaxprice"]).Maximum = Math.Abs(999999999d * (1 + (Convert.ToDouble(itemRow["producttax"]) / 100)));
                ((NumericCell) phoneItemsView.SelectedRows[0].Cells["producttaxprice"]).Minimum = -1 * ((NumericCell) phoneItemsView.SelectedRows[0].Cells["producttaxprice"]).Maximum;

                phoneItemsView.Focus();
                phoneItemsView.CurrentCell = phoneItemsView.SelectedRows[0].Cells["productquantity"];
                phoneItemsView.BeginEdit(true);
            }
        }

        /// <summary>
        /// Rebuilds a Product from a fee row; stockType and factorynums are fixed at 0, so quantity
        /// is always taken from the row.
        /// </summary>
        public static Product ProductFromDataRow(DataRow itemRow) {
            Product product = new Product();
            product.id = Convert.ToInt32(itemRow["productid"]);
            product.name = itemRow["productname"].ToString();
            product.engname = itemRow["productengname"].ToString();
            product.code = itemRow["productcode"].ToString();
            product.importnum = itemRow["productimportnum"].ToString();
            product.unit = itemRow["productunit"].ToString();
            product.price = Convert.ToDouble(itemRow["productprice"]);
            product.tax = Convert.ToDouble(itemRow["producttax"]);
            product.taxname = itemRow["producttaxname"].ToString();
            product.discount = Convert.ToDouble(itemRow["productdiscount"]);
            product.stockType = 0;
            product.factorynums = 0;
            product.factorynumArray = new string[0];
            product.quantity = (product.factorynums == 0) ? Convert.ToDouble(itemRow["productquantity"]) : 1;
            // A DBNull comment becomes an empty string here, which addItem turns back into DBNull
            // when the product is written again.
            product.comment = itemRow["productcomment"].ToString();
            product.group = "";
            return product;
        }

        /// <summary>
        /// Copies by turning the row into a Product and passing it to addItem, which writes a new
        /// row with a new id bound to the currently selected node.
        /// </summary>
        private void copyItem(int id) {
            string filter = $"id = '{id}'";
            DataRow itemRow = phoneItemsTable.Select(filter)[0];
            addItem(ProductFromDataRow(itemRow));
        }

        private void deleteItem(int id) {
            string filter = $"id = '{id}'";
            DataRow itemRow = phoneItemsTable.Select(filter)[0];

            // Delete marks the row so that the following table write can apply the removal; the
            // grid row is removed only after the write succeeds.
            itemRow.Delete();
            if (selectedPhoneNumber == 0) {
                if (DB.Interface.writeInvoiceBoundPhoneItemsByPartner(phoneItemsTable) < 0) {
                    Close();
                    return;
                }
            }
            else {
                if (DB.Interface.writePhoneBoundPhoneItems(phoneItemsTable) < 0) {
                    Close();
                    return;
                }
            }

            // Removes the selected grid row, the same row whose id deleteBtn passed in.
            phoneItemsView.Rows.Remove(phoneItemsView.SelectedRows[0]);
        }

        private void addBtn_ButtonClick(object sender, EventArgs e) {
            addSelectedProduct();
        }

        private void addNewBtn_ButtonClick(object sender, EventArgs e) {
            if (addForm == null) addForm = new AddItemForm(partner.discount, "HUF", 1, DocumentTransactionType.Static, false);
            // Resets the shared dialog with the partner's discount so no product from a previous
            // add or modify carries over.
            addForm.resetForm(partner.discount, "HUF", 1);
            if (addForm.ShowDialog(this) == DialogResult.OK) addItem(addForm.SelectedProduct);
        }

        private void modifyBtn_ButtonClick(object sender, EventArgs e) {
            // The hidden id cell is read through its string form and parsed back to int.
            if (phoneItemsView.SelectedRows.Count > 0) modifyItem(Int32.Parse(phoneItemsView.SelectedRows[0].Cells["id"].Value.ToString()));
        }

        private void copyBtn_ButtonClick(object sender, EventArgs e) {
            if (phoneItemsView.SelectedRows.Count > 0) copyItem(Int32.Parse(phoneItemsView.SelectedRows[0].Cells["id"].Value.ToString()));
        }

        private void deleteBtn_ButtonClick(object sender, EventArgs e) {
            // Ignored while a cell is being edited, so the Ctrl+Delete hot key does not delete the
            // row in the middle of an edit.
            if (phoneItemsView.IsCurrentCellInEditMode) return;
            if (phoneItemsView.SelectedRows.Count > 0) deleteItem(Int32.Parse(phoneItemsView.SelectedRows[0].Cells["id"].Value.ToString()));
        }

        private void newPhoneBtn_ButtonClick(object sender, EventArgs e) {
            phoneEditForm phoneEdit = new phoneEditForm(partner.id);
            if (phoneEdit.ShowDialog(this) == DialogResult.OK) {
                var phone = phoneEdit.getPhoneNumber();
                // Dictionary.Add throws if the returned id is already a key; the tree node gets
                // the id string as key, matching the constructor.
                phoneNumbers.Add(phone.id, phone);
                phoneDataTree.Nodes[phoneDataTree.Nodes.IndexOfKey("phoneItems")].Nodes.Add(phone.id.ToString(), phone.phoneNumberFormatted);
            }
        }

        private void editPhoneBtn_ButtonClick(object sender, EventArgs e) {
            if (selectedPhoneNumber > 0) {
                // Only possible while a phone node is selected; the dialog starts from that
                // phone's stored data.
                phoneEditForm phoneEdit = new phoneEditForm(partner.id, phoneNumbers[selectedPhoneNumber]);
                if (phoneEdit.ShowDialog(this) == DialogResult.OK) {
                    var phone = phoneEdit.getPhoneNumber();
                    // Both the dictionary and the node text are updated, since AfterSelect finds
                    // the phone by comparing node text with phoneNumberFormatted.
                    phoneNumbers[phone.id] = phone;
                    phoneDataTree.Nodes[phoneDataTree.Nodes.IndexOfKey("phoneItems")].Nodes[phone.id.ToString()].Text = phone.phoneNumberFormatted;
                }
            }
        }

        private void delPhoneDtn_ButtonClick(object sender, EventArgs e) {
            if (selectedPhoneNumber > 0) {
                if (MessageBox.Show("Valóban törölni akarja a kiválasztott telefonszámot?", "Megerősítés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    // The dictionary entry and tree node are removed only when the database
                    // reports the delete as successful.
                    if (DB.Interface.deletePhone(selectedPhoneNumber)) {
                        phoneNumbers.Remove(selectedPhoneNumber);
                        phoneDataTree.Nodes[phoneDataTree.Nodes.IndexOfKey("phoneItems")].Nodes.RemoveByKey(selectedPhoneNumber.ToString());
                    }
                }
            }
        }

        private void closeBtn_ButtonClick(object sender, EventArgs e) {
            Close();
        }

        private void phoneDataTree_AfterSelect(object sender, TreeViewEventArgs e) {
            // Reset first so any path that does not identify a phone falls back to invoice-level
            // writes.
            selectedPhoneNumber = 0;
            if (phoneDataTree.SelectedNode.Parent == phoneDataTree.Nodes[phoneDataTree.Nodes.IndexOfKey("phoneItems")]) {
                // A phone node is resolved by its displayed text; if two phones share the same
                // formatted text, the first one enumerated wins, and with no match the grid is
                // left as it was.
                foreach (var element in phoneNumbers) {
                    if (element.Value.phoneNumberFormatted == phoneDataTree.SelectedNode.Text) {
                        selectedPhoneNumber = element.Value.id;
                        setFeesView(false, false, element.Value);
                        return;
                    }
                }
            }
            else {
                selectedPhoneNumber = 0;
                // The "phoneItems" parent shows an empty grid; any other node, i.e.
                // "invoiceItems", shows the invoice-level fees.
                if (phoneDataTree.SelectedNode == phoneDataTree.Nodes[phoneDataTree.Nodes.IndexOfKey("phoneItems")]) {
                    setFeesView(true);
                }
                else {
                    setFeesView();
                }
            }
        }
    }
}

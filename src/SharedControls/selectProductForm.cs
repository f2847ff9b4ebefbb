/*
 * Shows a searchable grid of products and hands the rows the user picks back as Product objects
 * for a document. The constructor builds an in-memory table, and fetchData loads taxes, units and
 * products from the database into it, turning unit and tax ids into display text; the grid binds
 * to that table's default view. Typing in the code or name box rebuilds the view's row filter
 * after a short pause, and arrow and page keys pressed in either box move the grid selection.
 * Confirming converts the selected rows from the raw product rows into SelectedProducts and closes
 * with OK, while refresh and new-product reload everything through fetchData.
 */
using Szamlazo.DataForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace Szamlazo.SharedControls
{
    public partial class selectProductForm : ExtendedForm
    {
        /// <summary>
        /// Returns the live list that addProduct fills, not a copy; it is emptied again each time
        /// the form is shown.
        /// </summary>
        public List<Product> SelectedProducts { get { return products; } }

        private DataSet productsDataSet;
        private DataSet unitDataSet;
        private DataSet taxDataSet;
        private DataTable compositeData;
        /// <summary>
        /// Filled only by addProduct and cleared in the Shown handler, so after a cancelled dialog
        /// it stays empty.
        /// </summary>
        private readonly List<Product> products = new List<Product>();
        /// <summary>
        /// Passed on to Document.ProductFromDataRow for every picked product, and decides whether
        /// the purchase price column is shown.
        /// </summary>
        private readonly DocumentTransactionType docType;
        private readonly bool autoComment;

        public selectProductForm(DocumentTransactionType docType = DocumentTransactionType.Static, bool autoComment = false)
        {
            this.docType = docType;
            this.autoComment = autoComment;
            InitializeComponent();
            productsDataSet = new DataSet();
            unitDataSet = new DataSet();
            taxDataSet = new DataSet();
            compositeData = new DataTable();
            // Writes CompareOptions.OrdinalIgnoreCase into the table's non-public _compareFlags
            // field through reflection. This depends on that internal field existing, because
            // GetField returns null when it is absent and SetValue would then throw.
            typeof(DataTable).GetField("_compareFlags", BindingFlags.Instance |
         BindingFlags.NonPublic).SetValue(compositeData, CompareOptions.OrdinalIgnoreCase,
         BindingFlags.NonPublic, null, CultureInfo.CurrentCulture);
            // Column names and order must match both the DataPropertyName values of the designer's
            // grid columns and the positional values passed to Rows.Add in fetchData.
            compositeData.Columns.Add("id", typeof(int));
            compositeData.Columns.Add("code", typeof(string));
            compositeData.Columns.Add("name", typeof(string));
            compositeData.Columns.Add("engname", typeof(string));
            compositeData.Columns.Add("type", typeof(string));
            compositeData.Columns.Add("unit", typeof(string));
            compositeData.Columns.Add("stockType", typeof(int));
            compositeData.Columns.Add("factorynum", typeof(bool));
            compositeData.Columns.Add("stockSize", typeof(double));
            compositeData.Columns.Add("minStockSize", typeof(double));
            compositeData.Columns.Add("price", typeof(double));
            compositeData.Columns.Add("purchaseprice", typeof(double));
            compositeData.Columns.Add("tax", typeof(string));
            // Without this the grid would add its own columns for the table, on top of the
            // designer's styled columns.
            productsView.AutoGenerateColumns = false;
            // If any lookup table fails to load, setup stops here and the stock-related visibility
            // settings below are skipped.
            if (!fetchData())
            {
                Close();
                return;
            }
            // The stock size, serial number and in-stock controls appear only when stock control
            // is enabled. Purchase price additionally requires an Incoming document type.
            inStockCheckBox.Visible = Settings.Module.StockControl;
            productsView.Columns["stockSize"].Visible = Settings.Module.StockControl;
            productsView.Columns["factorynum"].Visible = Settings.Module.StockControl;
            productsView.Columns["purchaseprice"].Visible = Settings.Module.StockControl && docType == DocumentTransactionType.Incoming;
        }

        /// <summary>
        /// Reloads taxes, units and products in that order, because each product row looks up its
        /// unit and tax by id while being copied. Returns false as soon as any read fails and
        /// leaves the grid's previous contents untouched.
        /// </summary>
        private bool fetchData()
        {
            Cursor.Current = Cursors.WaitCursor;
            taxDataSet.Clear();
            if (!DB.Interface.readTaxes(taxDataSet))
                return false;
            unitDataSet.Clear();
            if (!DB.Interface.readUnits(unitDataSet))
                return false;
            productsDataSet.Clear();
            if (!DB.Interface.readProducts(productsDataSet))
                return false;
            // Detaching the grid before clearing and refilling the table keeps it from tracking
            // each row change. Rebinding at the end then adds all rows at once, which also runs
            // productsView_RowsAdded for the coloring.
            productsView.DataSource = null;
            compositeData.Clear();
            // Each product's unit and tax id must exist in the loaded tables, because
            // Select(...)[0] throws when nothing matches. The type is shown as the
            // Constants.productTypes entry at that index, and the tax as the percentage followed
            // by " %", so a percentage of 27 becomes "27 %". When stockType is 0, stockSize is
            // stored as DBNull, which the designer style displays as "-".
            foreach (DataRow row in productsDataSet.Tables["products"].Rows)
                compositeData.Rows.Add(
                    row["id"],
                    row["code"],
                    row["name"],
                    row["engname"],
                    Constants.productTypes[Convert.ToInt32(row["type"])],
                    unitDataSet.Tables["units"].Select("id=" + row["unit"])[0]["name"],
                    row["stockType"],
                    Convert.ToInt32(row["factorynums"]) != 0,
                    Convert.ToInt32(row["stockType"]) == 0 ? DBNull.Value : row["stockSize"],
                    row["minStockSize"],
                    row["price"],
                    row["purchaseprice"],
                    Convert.ToString(taxDataSet.Tables["taxes"].Select("id=" + row["tax"])[0]["percentage"]) + " %"
                    );
            productsView.DataSource = compositeData;
            Cursor.Current = Cursors.Default;
            return true;
        }

        /// <summary>
        /// Each showing starts with an empty result list and no filter text. The first row becomes
        /// current so that Enter or double-click has a target right away.
        /// </summary>
        private void selectProductForm_Shown(object sender, EventArgs e)
        {
            products.Clear();
            codeBox.Clear();
            nameBox.Clear();
            nameBox.Focus();
            filterData();
            productsView.ClearSelection();
            if (productsView.RowCount > 0)
            {
                productsView.Rows[0].Selected = true;
                // Setting CurrentCell as well as Selected keeps the keyboard handlers working,
                // because they read CurrentCell.RowIndex.
                productsView.CurrentCell = productsView.Rows[0].Cells["code"];
            }
        }

        /// <summary>
        /// Joins only the active conditions with AND; with none of them, the filter is the empty
        /// string and every row shows. For example, code text "AB" with the in-stock box checked
        /// gives "code LIKE '%AB%' AND stockSize &gt; 0". The text passes through
        /// Util.FormatForLike before it goes between the wildcards.
        /// </summary>
        private void filterData()
        {
            List<string> tokens = new List<string>();
            if (codeBox.TextLength > 0)
                tokens.Add("code LIKE '%" + Util.FormatForLike(codeBox.Text) + "%'");
            if (nameBox.TextLength > 0)
                tokens.Add("name LIKE '%" + Util.FormatForLike(nameBox.Text) + "%'");
            if (inStockCheckBox.Checked)
                tokens.Add("stockSize > 0");
            compositeData.DefaultView.RowFilter = string.Join(" AND ", tokens);
        }

        /// <summary>
        /// Stopping and restarting the 500 ms timer on every keystroke means filtering runs only
        /// after typing has paused for half a second.
        /// </summary>
        private void scheduleFilter()
        {
            FilterScheduler.Stop();
            FilterScheduler.Start();
        }

        /// <summary>
        /// The timer is stopped first so it fires once per pause. The Cornsilk background that
        /// marked a pending filter is reset before the filter is applied.
        /// </summary>
        private void FilterScheduler_Tick(object sender, EventArgs e)
        {
            FilterScheduler.Stop();
            codeBox.BackColor = SystemColors.Window;
            nameBox.BackColor = SystemColors.Window;
            filterData();
        }

        /// <summary>
        /// Only changes made while the box has focus react, so programmatic Clear calls leave
        /// filtering to their callers. Emptying the box filters immediately, with no delay.
        /// </summary>
        private void codeBox_TextChanged(object sender, EventArgs e)
        {
            if (codeBox.Focused)
            {
                if (codeBox.TextLength > 0)
                {
                    codeBox.BackColor = Color.Cornsilk;
                    scheduleFilter();
                }
                else
                    filterData();
            }
        }

        /// <summary>
        /// Same rules as codeBox_TextChanged: a non-empty change marks the box and schedules
        /// filtering, and an empty box filters at once.
        /// </summary>
        private void nameBox_TextChanged(object sender, EventArgs e)
        {
            if (nameBox.Focused)
            {
                if (nameBox.TextLength > 0)
                {
                    nameBox.BackColor = Color.Cornsilk;
                    scheduleFilter();
                }
                else
                    filterData();
            }
        }

        /// <summary>
        /// Only a focused toggle refilters; the box is hidden unless stock control is on.
        /// </summary>
        private void inStockCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (inStockCheckBox.Focused)
                filterData();
        }

        private void addBtn_Click(object sender, EventArgs e)
        {
            addProduct();
        }

        /// <summary>
        /// Converts each selected grid row back to its full products-table row by the hidden id
        /// column, so Product is built from raw data rather than from display strings. The list is
        /// reversed before the dialog closes with OK. With no selection, an error box appears and
        /// the form stays open.
        /// </summary>
        private void addProduct()
        {
            if (productsView.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow row in productsView.SelectedRows)
                {
                    DataRow productRow = productsDataSet.Tables["products"].Select("id = " + row.Cells["id"].Value)[0];
                    products.Add(Document.ProductFromDataRow(productRow, unitDataSet, taxDataSet, docType, autoComment));
                }
                products.Reverse();
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                MessageBox.Show("Nincs termék kijelölve.", "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Closes with Cancel; SelectedProducts stays as Shown left it, which is empty.
        /// </summary>
        private void closeBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Colors the stock size cell of each newly bound row according to its stockType, and only
        /// while stock control is on. The selection colors are set to the same values so the
        /// marking stays visible on selected rows. For stockType 0 the text is gray. For 1,
        /// negative stock is OrangeRed. For 2, zero or negative stock is Red. For both 1 and 2,
        /// stock below a non-null minimum is Orange; for example, stock 3 with minimum 5 is Orange.
        /// </summary>
        private void productsView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (Settings.Module.StockControl)
                for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
                {
                    DataGridViewRow row = productsView.Rows[i];
                    int type = Convert.ToInt32(row.Cells["stockType"].Value);
                    switch (type)
                    {
                        case 0:
                            row.Cells["stockSize"].Style.ForeColor = row.Cells["stockSize"].Style.SelectionForeColor = Color.Gray;
                            // Copies the row's own default colors so these cells keep the normal
                            // background.
                            row.Cells["stockSize"].Style.BackColor = row.DefaultCellStyle.BackColor;
                            row.Cells["stockSize"].Style.SelectionBackColor = row.DefaultCellStyle.SelectionBackColor;
                            break;
                        case 1:
                            if (Convert.ToDouble(row.Cells["stockSize"].Value) < 0)
                            {
                                row.Cells["stockSize"].Style.ForeColor = row.Cells["stockSize"].Style.SelectionForeColor = Color.Black;
                                row.Cells["stockSize"].Style.BackColor = row.Cells["stockSize"].Style.SelectionBackColor = Color.OrangeRed;
                            }
                            else if (row.Cells["minStockSize"].Value != DBNull.Value && Convert.ToDouble(row.Cells["stockSize"].Value) < Convert.ToDouble(row.Cells["minStockSize"].Value))
                            {
                                row.Cells["stockSize"].Style.ForeColor = row.Cells["stockSize"].Style.SelectionForeColor = Color.Black;
                                row.Cells["stockSize"].Style.BackColor = row.Cells["stockSize"].Style.SelectionBackColor = Color.Orange;
                            }
                            else
                                row.Cells["stockSize"].Style = row.DefaultCellStyle;
                            break;
                        case 2:
                            if (Convert.ToDouble(row.Cells["stockSize"].Value) <= 0)
                            {
                                row.Cells["stockSize"].Style.ForeColor = row.Cells["stockSize"].Style.SelectionForeColor = Color.Black;
                                row.Cells["stockSize"].Style.BackColor = row.Cells["stockSize"].Style.SelectionBackColor = Color.Red;
                            }
                            else if (row.Cells["minStockSize"].Value != DBNull.Value && Convert.ToDouble(row.Cells["stockSize"].Value) < Convert.ToDouble(row.Cells["minStockSize"].Value))
                            {
                                row.Cells["stockSize"].Style.ForeColor = row.Cells["stockSize"].Style.SelectionForeColor = Color.Black;
                                row.Cells["stockSize"].Style.BackColor = row.Cells["stockSize"].Style.SelectionBackColor = Color.Orange;
                            }
                            else
                                row.Cells["stockSize"].Style = row.DefaultCellStyle;
                            break;
                    }
                }
        }

        /// <summary>
        /// RowIndex is -1 for the header row, so double-clicking a column header does not pick
        /// anything.
        /// </summary>
        private void productsView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
                addProduct();
        }

        /// <summary>
        /// F1 opens the compiled help file from the Doc folder next to the executable, at a keyword
        /// in its index.
        /// </summary>
        private void selectProductForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                Help.ShowHelp(this, Application.StartupPath + "\\Doc\\manual.chm", HelpNavigator.KeywordIndex, "számla");
        }

        /// <summary>
        /// Lets the user steer the grid while typing in either filter box. Every handled key sets
        /// e.Handled, so the caret in the text box does not move. The handlers need a current cell
        /// whenever a row is selected, and they do nothing at the first or last row.
        /// </summary>
        private void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.PageUp)
            {
                if (productsView.SelectedRows.Count > 0)
                {
                    int rowIndex = productsView.CurrentCell.RowIndex;
                    if (rowIndex > 0)
                    {
                        // Page size is the number of rows that fit below the header. For example,
                        // a 315-pixel grid with a 23-pixel header and 22-pixel rows gives 292 / 22
                        // = 13 rows, clamped at row 0.
                        int pageSize = (productsView.Height - productsView.ColumnHeadersHeight) / productsView.Rows[rowIndex].Height;
                        productsView.ClearSelection();
                        productsView.Rows[Math.Max(rowIndex - pageSize, 0)].Selected = true;
                        productsView.CurrentCell = productsView.Rows[Math.Max(rowIndex - pageSize, 0)].Cells["code"];
                    }
                }
                e.Handled = true;
            }

            if (e.KeyCode == Keys.Up)
            {
                if (productsView.SelectedRows.Count > 0)
                {
                    int rowIndex = productsView.CurrentCell.RowIndex;
                    if (rowIndex > 0)
                    {
                        productsView.ClearSelection();
                        // Ctrl+Up jumps straight to the first row instead of moving one step.
                        if (e.Control)
                        {
                            productsView.Rows[0].Selected = true;
                            productsView.CurrentCell = productsView.Rows[0].Cells["code"];
                        }
                        else
                        {
                            productsView.Rows[rowIndex - 1].Selected = true;
                            productsView.CurrentCell = productsView.Rows[rowIndex - 1].Cells["code"];
                        }
                    }
                }
                e.Handled = true;
            }

            if (e.KeyCode == Keys.Down)
            {
                if (productsView.SelectedRows.Count > 0)
                {
                    int rowIndex = productsView.CurrentCell.RowIndex;
                    if (rowIndex < productsView.RowCount - 1)
                    {
                        productsView.ClearSelection();
                        // Ctrl+Down jumps straight to the last row instead of moving one step.
                        if (e.Control)
                        {
                            productsView.Rows[productsView.RowCount - 1].Selected = true;
                            productsView.CurrentCell = productsView.Rows[productsView.RowCount - 1].Cells["code"];
                        }
                        else
                        {
                            productsView.Rows[rowIndex + 1].Selected = true;
                            productsView.CurrentCell = productsView.Rows[rowIndex + 1].Cells["code"];
                        }
                    }
                }
                e.Handled = true;
            }

            if (e.KeyCode == Keys.PageDown)
            {
                if (productsView.SelectedRows.Count > 0)
                {
                    int rowIndex = productsView.CurrentCell.RowIndex;
                    if (rowIndex < productsView.RowCount - 1)
                    {
                        int pageSize = (productsView.Height - productsView.ColumnHeadersHeight) / productsView.Rows[rowIndex].Height;
                        productsView.ClearSelection();
                        // Moves a page down, clamped to the last row index.
                        productsView.Rows[Math.Min(rowIndex + pageSize, productsView.RowCount - 1)].Selected = true;
                        productsView.CurrentCell = productsView.Rows[Math.Min(rowIndex + pageSize, productsView.RowCount - 1)].Cells["code"];
                    }
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reloads all data; the text filter survives because it is stored on the table's default
        /// view, which fetchData does not reset.
        /// </summary>
        private void refreshBtn_ButtonClick(object sender, EventArgs e)
        {
            fetchData();
            nameBox.Focus();
        }

        /// <summary>
        /// Opens the product editor modally. Afterwards the data is reloaded and the filters are
        /// cleared, in that order, so that a newly created product is both loaded and not filtered
        /// out. It is then selected if the editor reported a positive id.
        /// </summary>
        private void productsBtn_ButtonClick(object sender, EventArgs e)
        {
            productsForm form = new productsForm(false, DocumentTransactionType.Static, true);
            Util.HandleForm(form, this);
            fetchData();
            nameBox.Focus();
            nameBox.Clear();
            codeBox.Clear();
            filterData();
            int id = form.SelectedProductID;
            if (id > 0)
                foreach (DataGridViewRow row in productsView.Rows)
                    if (Convert.ToInt32(row.Cells["id"].Value) == id)
                    {
                        productsView.ClearSelection();
                        row.Selected = true;
                        productsView.CurrentCell = row.Cells["code"];
                        break;
                    }
        }

        /// <summary>
        /// Opens the stock history for the first selected row only, using its id, code and name;
        /// nothing happens with no selection.
        /// </summary>
        private void historyBtn_ButtonClick(object sender, EventArgs e)
        {
            if (productsView.SelectedRows.Count > 0)
            {
                int id = Convert.ToInt32(productsView.SelectedRows[0].Cells["id"].Value);
                string code = Convert.ToString(productsView.SelectedRows[0].Cells["code"].Value);
                string name = Convert.ToString(productsView.SelectedRows[0].Cells["name"].Value);
                productHistoryForm form = new productHistoryForm(id, code, name);
                Util.HandleForm(form, this);
            }
        }
    }
}

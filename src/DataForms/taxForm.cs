/*
 * Lets the user edit VAT rate rows in a grid bound directly to the "taxes" table of a DataSet
 * filled by DB.Interface.readTaxes. Additions, edits and deletions stay in that DataSet until
 * Save. Save checks that every row not marked deleted has a name and a percentage, hands the whole
 * DataSet to writeTaxes, then reloads so the grid starts again from fresh rows. Deleting a stored
 * rate first reads the products-per-tax table and refuses when any product refers to that rate's
 * id. If the first read fails, the constructor closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo.DataForms
{
    /// <summary>
    /// ÁFA kulcsok: a táblázatban szerkeszthetők, az utolsó üres sorban újat lehet felvenni. A
    /// termékek által használt kulcs nem törölhető. A változások a Mentés gombbal kerülnek az
    /// adatbázisba.
    /// </summary>
    public class taxForm : ExtendedForm
    {
        /// <summary>
        /// Replaced by a new DataSet on every load; the grid edits its "taxes" table in place, so
        /// unsaved changes exist only here.
        /// </summary>
        internal DataSet taxDataSet;
        private DataGridView taxView;
        private Button deleteBtn, saveBtn, closeBtn;

        public taxForm()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because loading binds taxView, which must already
            // exist.
            if (!loadTaxes())
            {
                forceclose = true;
                Close();
            }
        }

        private void InitializeComponent()
        {
            Text = "ÁFA kulcsok";
            Name = "taxForm";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(620, 400);

            taxView = new DataGridView
            {
                Name = "taxView",
                Location = new Point(10, 10),
                Size = new Size(600, 340),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = true,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoGenerateColumns = false
            };
            taxView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "name", HeaderText = "Megnevezés", Width = 200 });
            taxView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "percentage", HeaderText = "Mérték (%)", Width = 80 });
            var typeColumn = new DataGridViewComboBoxColumn { DataPropertyName = "VatRateType", HeaderText = "Típus", Width = 260, DisplayMember = "Value", ValueMember = "Key" };
            typeColumn.DataSource = new List<KeyValuePair<string, string>>(Constants.taxTypeNames);
            taxView.Columns.Add(typeColumn);
            taxView.DataError += (s, e) =>
            {
                MessageBox.Show("Hibás érték!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            };

            deleteBtn = addButton("deleteBtn", "Törlés", 10, deleteBtn_Click);
            saveBtn = addButton("saveBtn", "Mentés", 435, saveBtn_Click);
            closeBtn = addButton("closeBtn", "Bezárás", 525, (s, e) => Close());
            saveBtn.Anchor = closeBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            closeBtn.DialogResult = DialogResult.Cancel;

            Controls.Add(taxView);
            CancelButton = closeBtn;
        }

        private Button addButton(string name, string text, int x, EventHandler click)
        {
            var button = new Button { Name = name, Text = text, Location = new Point(x, 360), Size = new Size(85, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        private bool loadTaxes()
        {
            taxDataSet = new DataSet();
            // A failed read returns before the grid is rebound; the constructor then closes the
            // form, while saveBtn_Click ignores the result.
            if (!DB.Interface.readTaxes(taxDataSet)) return false;
            // Új sor alapértelmezett típusa a normál százalékos áfa.
            taxDataSet.Tables["taxes"].Columns["VatRateType"].DefaultValue = Constants.taxTypes[0];
            taxView.DataSource = taxDataSet.Tables["taxes"];
            return true;
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            // The empty placeholder row at the bottom of the grid is not a committed table row, so
            // there is nothing to delete.
            if (taxView.CurrentRow == null || taxView.CurrentRow.IsNewRow) return;
            DataRow row = ((DataRowView)taxView.CurrentRow.DataBoundItem).Row;
            // Rows in the Added state were never written, so no product can refer to them and the
            // database check is skipped.
            if (row.RowState != DataRowState.Added)
            {
                DataSet productsPerTaxDataSet = new DataSet();
                if (!DB.Interface.readProductsPerTaxes(productsPerTaxDataSet)) return;
                // A stored row with id 3 gives the filter "tax = 3"; any matching product blocks
                // the delete.
                if (productsPerTaxDataSet.Tables["products"].Select("tax = " + Convert.ToInt32(row["id"])).Length != 0)
                {
                    MessageBox.Show("A(z) " + row["name"] + " adókulcs nem törölhető, mert termékek használják!", "Törlés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // A kijelölést a törlés előtt kell levenni, különben a lista a már nem létező
            // sorra hivatkozik (Mono).
            taxView.CurrentCell = null;
            // A stored row is only marked Deleted, so the later write can remove it; an Added row
            // leaves the table at once.
            row.Delete();
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            // Commits the cell still being typed in, so the check below sees its value.
            taxView.EndEdit();
            foreach (DataRow row in taxDataSet.Tables["taxes"].Rows)
            {
                // Reading fields of a Deleted row throws, so these rows are skipped.
                if (row.RowState == DataRowState.Deleted) continue;
                if (row["name"].ToString().Trim() == "" || row["percentage"] == DBNull.Value)
                {
                    MessageBox.Show("Minden adókulcsnak meg kell adni a nevét és a mértékét!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            DB.Interface.writeTaxes(taxDataSet);
            // Rebinding to a freshly read DataSet clears the row states and shows any values the
            // database assigned, such as ids.
            loadTaxes();
        }
    }
}

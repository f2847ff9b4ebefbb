/*
 * Lets the user edit quantity-unit rows in a grid bound directly to the "units" table of a DataSet
 * filled by DB.Interface.readUnits. Changes are kept in that DataSet until Save. Save requires a
 * name and an abbreviation on every row not marked deleted, writes the DataSet through writeUnits
 * and reloads it. Deleting a stored unit first reads the products-per-unit table and stops if any
 * product uses that unit's id. A new row gets "OWN" in unitOfMeasure by default. If the first read
 * fails, the constructor closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo.DataForms
{
    /// <summary>
    /// Mennyiségi egységek: a táblázatban szerkeszthetők, az utolsó üres sorban újat lehet
    /// felvenni. A termékek által használt egység nem törölhető. A változások a Mentés gombbal
    /// kerülnek az adatbázisba.
    /// </summary>
    public class unitsForm : ExtendedForm
    {
        /// <summary>
        /// Recreated on each load; the grid edits its "units" table directly, so pending changes
        /// live here until Save.
        /// </summary>
        internal DataSet unitDataSet;
        private DataGridView unitsView;
        private Button deleteBtn, saveBtn, closeBtn;

        public unitsForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent, since loading sets unitsView.DataSource.
            if (!loadUnits())
            {
                forceclose = true;
                Close();
            }
        }

        private void InitializeComponent()
        {
            Text = "Mennyiségi egységek";
            Name = "unitsForm";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(620, 400);

            unitsView = new DataGridView
            {
                Name = "unitsView",
                Location = new Point(10, 10),
                Size = new Size(600, 340),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = true,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoGenerateColumns = false
            };
            unitsView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "name", HeaderText = "Megnevezés", Width = 200 });
            unitsView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "abbrev", HeaderText = "Rövidítés", Width = 100 });
            var typeColumn = new DataGridViewComboBoxColumn { DataPropertyName = "unitOfMeasure", HeaderText = "NAV mennyiségi egység", Width = 240, DisplayMember = "Value", ValueMember = "Key" };
            typeColumn.DataSource = new List<KeyValuePair<string, string>>(Constants.navUnitTypes);
            unitsView.Columns.Add(typeColumn);
            unitsView.DataError += (s, e) =>
            {
                MessageBox.Show("Hibás érték!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            };

            deleteBtn = addButton("deleteBtn", "Törlés", 10, deleteBtn_Click);
            saveBtn = addButton("saveBtn", "Mentés", 435, saveBtn_Click);
            closeBtn = addButton("closeBtn", "Bezárás", 525, (s, e) => Close());
            saveBtn.Anchor = closeBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            closeBtn.DialogResult = DialogResult.Cancel;

            Controls.Add(unitsView);
            CancelButton = closeBtn;
        }

        private Button addButton(string name, string text, int x, EventHandler click)
        {
            var button = new Button { Name = name, Text = text, Location = new Point(x, 360), Size = new Size(85, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        private bool loadUnits()
        {
            unitDataSet = new DataSet();
            // On failure the grid keeps its old binding; only the constructor acts on the false
            // result.
            if (!DB.Interface.readUnits(unitDataSet)) return false;
            // Új sor alapértelmezett NAV egysége a saját mennyiségi egység.
            unitDataSet.Tables["units"].Columns["unitOfMeasure"].DefaultValue = "OWN";
            unitsView.DataSource = unitDataSet.Tables["units"];
            return true;
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            // The placeholder row for new input is not yet a table row, so Delete ignores it.
            if (unitsView.CurrentRow == null || unitsView.CurrentRow.IsNewRow) return;
            DataRow row = ((DataRowView)unitsView.CurrentRow.DataBoundItem).Row;
            // An Added row was never stored, so no product can use it and the database lookup is
            // skipped.
            if (row.RowState != DataRowState.Added)
            {
                DataSet productsPerUnitDataSet = new DataSet();
                // If the usage table cannot be read, the delete is dropped without a message.
                if (!DB.Interface.readProductsPerUnits(productsPerUnitDataSet)) return;
                // For a unit with id 5 the filter is "unit = 5"; a single match is enough to
                // refuse.
                if (productsPerUnitDataSet.Tables["products"].Select("unit = " + Convert.ToInt32(row["id"])).Length != 0)
                {
                    MessageBox.Show("A(z) " + row["name"] + " mennyiségi egység nem törölhető, mert termékek használják!", "Törlés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // A kijelölést a törlés előtt kell levenni, különben a lista a már nem létező
            // sorra hivatkozik (Mono).
            unitsView.CurrentCell = null;
            // Stored rows become Deleted and wait for writeUnits; rows added in this session are
            // removed immediately.
            row.Delete();
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            // Pushes the value of the cell being edited into the row before validation.
            unitsView.EndEdit();
            foreach (DataRow row in unitDataSet.Tables["units"].Rows)
            {
                // Field access on a Deleted row throws, so such rows are not checked.
                if (row.RowState == DataRowState.Deleted) continue;
                // DBNull prints as an empty string, so a missing value fails the same way as a
                // blank one.
                if (row["name"].ToString().Trim() == "" || row["abbrev"].ToString().Trim() == "")
                {
                    MessageBox.Show("Minden mennyiségi egységnek meg kell adni a nevét és a rövidítését!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            DB.Interface.writeUnits(unitDataSet);
            // Reloading gives new rows their stored ids and resets every row state.
            loadUnits();
        }
    }
}

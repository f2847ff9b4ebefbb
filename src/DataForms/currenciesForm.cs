/*
 * Shows the currency table in an editable grid bound to a DataSet read through DB.Interface, with
 * the grid's blank last row used to add a currency. Saving checks each non-deleted row, writes the
 * whole DataSet back and then reloads it, so after a write the grid is bound to a freshly read
 * table. The rate button first commits any pending grid edits with that same save. It then finds
 * the currency again by ISO code in the reloaded table, opens the rate dialog and writes only that
 * one rate. If the first read fails, the constructor sets forceclose and closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo.DataForms
{
    /// <summary>
    /// Pénznemek: a táblázatban szerkeszthetők, az utolsó üres sorban újat lehet felvenni. Az
    /// Árfolyam gomb a kijelölt pénznem árfolyamát a SetExchangeRateForm-mal állítja be, és az
    /// adatbázisba írja. A többi változás a Mentés gombbal kerül az adatbázisba.
    /// </summary>
    public class currenciesForm : ExtendedForm
    {
        /// <summary>
        /// Replaced by a new DataSet on every load, so DataRow references taken before a save or
        /// rate update no longer belong to the bound table.
        /// </summary>
        internal DataSet currencyDataSet;
        private DataGridView currenciesView;
        private Button rateBtn, deleteBtn, saveBtn, closeBtn;

        public currenciesForm()
        {
            InitializeComponent();

            if (!loadCurrencies())
            {
                forceclose = true;
                Close();
            }
        }

        private void InitializeComponent()
        {
            Text = "Pénznemek";
            Name = "currenciesForm";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(620, 400);

            currenciesView = new DataGridView
            {
                Name = "currenciesView",
                Location = new Point(10, 10),
                Size = new Size(600, 340),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = true,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoGenerateColumns = false
            };
            currenciesView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "iso", HeaderText = "ISO kód", Width = 80 });
            currenciesView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "name", HeaderText = "Megnevezés", Width = 200 });
            currenciesView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "value", HeaderText = "Árfolyam (Ft)", Width = 110 });
            currenciesView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "lastupdate", HeaderText = "Frissítve", Width = 140, ReadOnly = true });
            currenciesView.DataError += (s, e) =>
            {
                MessageBox.Show("Hibás érték!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            };

            rateBtn = addButton("rateBtn", "Árfolyam", 10, rateBtn_Click);
            deleteBtn = addButton("deleteBtn", "Törlés", 100, deleteBtn_Click);
            saveBtn = addButton("saveBtn", "Mentés", 435, saveBtn_Click);
            closeBtn = addButton("closeBtn", "Bezárás", 525, (s, e) => Close());
            saveBtn.Anchor = closeBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            closeBtn.DialogResult = DialogResult.Cancel;

            Controls.Add(currenciesView);
            CancelButton = closeBtn;
        }

        /// <summary>
        /// Puts an 85×30 button on the bottom row at the given x, anchored bottom-left; the caller
        /// re-anchors the right-hand ones afterwards.
        /// </summary>
        private Button addButton(string name, string text, int x, EventHandler click)
        {
            var button = new Button { Name = name, Text = text, Location = new Point(x, 360), Size = new Size(85, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        private bool loadCurrencies()
        {
            currencyDataSet = new DataSet();
            // On a failed read this returns false before anything is bound, and the constructor
            // then closes the form.
            if (!DB.Interface.readCurrencies(currencyDataSet)) return false;
            DataTable table = currencyDataSet.Tables["currencies"];
            // Az adatbázis alapértékei: 1-es árfolyam, és még soha nem frissített dátum.
            table.Columns["value"].DefaultValue = 1;
            // Set on each freshly read table so that rows added from the grid's blank row start
            // with these values instead of DBNull; without the rate default, save would reject the
            // new row.
            table.Columns["lastupdate"].DefaultValue = new DateTime(1753, 1, 1);
            currenciesView.DataSource = table;
            return true;
        }

        private DataRow currentRow()
        {
            // The grid's blank placeholder row has no DataRow behind it yet, so it counts as no
            // selection, just like having no current row.
            if (currenciesView.CurrentRow == null || currenciesView.CurrentRow.IsNewRow) return null;
            return ((DataRowView)currenciesView.CurrentRow.DataBoundItem).Row;
        }

        private void rateBtn_Click(object sender, EventArgs e)
        {
            // Commits the cell being typed, so HasChanges and the row values below already include
            // it.
            currenciesView.EndEdit();
            DataRow row = currentRow();
            if (row == null) return;
            // The ISO code is read before saving, because save reloads the DataSet and this row
            // object is no longer in the bound table afterwards.
            string iso = row["iso"].ToString();
            // Az árfolyamot az adatbázisban levő pénznemre lehet menteni, ezért előbb a
            // változások mentése.
            if (currencyDataSet.HasChanges() && !save()) return;
            // Single quotes are doubled to keep the Select expression well formed; a code typed as
            // O'X becomes 'O''X'.
            DataRow[] rows = currencyDataSet.Tables["currencies"].Select("iso = '" + iso.Replace("'", "''") + "'");
            // Nothing opens when no row with that code exists in the reloaded table.
            if (rows.Length == 0) return;
            row = rows[0];

            using (var rateForm = new SetExchangeRateForm(iso, Convert.ToDouble(row["value"])))
            {
                if (rateForm.ShowDialog(this) == DialogResult.OK)
                {
                    // Writes the rate of this single currency, then reloads so the grid shows what
                    // the database now holds.
                    DB.Interface.updateCurrency(iso, rateForm.ExchangeRate);
                    loadCurrencies();
                }
            }
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            DataRow row = currentRow();
            if (row == null) return;
            if (MessageBox.Show("Biztosan törli a kiválasztott pénznemet?\n" + row["name"], "Törlés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // A kijelölést a törlés előtt kell levenni, különben a lista a már nem létező
            // sorra hivatkozik (Mono).
            currenciesView.CurrentCell = null;
            // Delete only marks a stored row, which is written out on the next save; a row added
            // but not yet saved is removed from the table at once.
            row.Delete();
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            currenciesView.EndEdit();
            save();
        }

        private bool save()
        {
            foreach (DataRow row in currencyDataSet.Tables["currencies"].Rows)
            {
                // Fields of a deleted row cannot be read, so such rows are skipped by the check.
                if (row.RowState == DataRowState.Deleted) continue;
                // A single row with a blank ISO code or name (after trimming), or with no rate,
                // stops the whole save before anything is written.
                if (row["iso"].ToString().Trim() == "" || row["name"].ToString().Trim() == "" || row["value"] == DBNull.Value)
                {
                    MessageBox.Show("Minden pénznemnek meg kell adni az ISO kódját, a nevét és az árfolyamát!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            int result = DB.Interface.writeCurrencies(currencyDataSet);
            // Reloads whatever the write returned; a negative result is passed to the caller as
            // false, which makes rateBtn_Click stop.
            loadCurrencies();
            return result >= 0;
        }
    }
}

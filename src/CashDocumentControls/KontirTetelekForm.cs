/*
 * Edits the table of cash-document line texts in a grid bound directly to a DataTable read through
 * DB.Interface. loadSzovegek fills a new data set, adapts the two checkbox columns to the column
 * type and hooks szovegek_ColumnChanged, which clears a flag on every other row when one row gets
 * it. New rows and deletions stay in memory until saveBtn_Click writes the whole data set back and
 * reloads it, so the grid shows the stored state. A row already in the database is marked for
 * deletion only after a usage count of zero and a confirmation.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo.CashDocumentControls {
    /// <summary>
    /// A pénztárbizonylat-tételek kontír szövegei. Egy szöveg jelölhető a számlából generált
    /// bizonylatokhoz és egy a sztornó bizonylatokhoz; bizonylat tételen használt szöveg nem
    /// törölhető.
    /// </summary>
    public class KontirTetelekForm : ExtendedForm {
        private DataGridView szovegekView;
        /// <summary>
        /// Rebuilt on each load; the grid's data source and the new, save and delete handlers all
        /// work on its penztari_bizonylat_tetel_szovegek table.
        /// </summary>
        private DataSet szovegekDataSet;

        public KontirTetelekForm() {
            Text = "Kontír tételek";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(820, 420);
            MinimumSize = new Size(600, 300);

            szovegekView = new DataGridView {
                Name = "szovegekView",
                Location = new Point(10, 10),
                Size = new Size(800, 360),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoGenerateColumns = false,
                RowHeadersVisible = false
            };
            // With ThrowException false, a cell value that cannot be converted to the column type
            // is dropped silently instead of throwing or showing the grid's default error dialog.
            szovegekView.DataError += (s, e) => { e.ThrowException = false; };
            // The last argument limits typed input, e.g. at most 78 characters for the text.
            addColumn("szoveg", "Szöveg", 300, 78);
            addColumn("afa_kod", "ÁFA kód", 80, 10);
            addColumn("fk_szamla", "FK számla", 90, 10);
            addColumn("afa_fksz", "ÁFA FKSZ", 90, 10);
            szovegekView.Columns.Add(new DataGridViewCheckBoxColumn { Name = "generalt_bizonylat", DataPropertyName = "generalt_bizonylat", HeaderText = "Generált bizonylat", Width = 100 });
            szovegekView.Columns.Add(new DataGridViewCheckBoxColumn { Name = "generalt_bizonylat_sztorno", DataPropertyName = "generalt_bizonylat_sztorno", HeaderText = "Sztornó bizonylat", Width = 100 });
            // A checkbox click only marks the cell dirty; committing at once pushes the value into
            // the DataRow, so szovegek_ColumnChanged clears the other rows right away instead of
            // when the cell loses focus.
            szovegekView.CurrentCellDirtyStateChanged += (s, e) => {
                if (szovegekView.CurrentCell is DataGridViewCheckBoxCell) szovegekView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };

            var buttons = new FlowLayoutPanel { Location = new Point(10, 378), Size = new Size(800, 34), Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            addButton(buttons, "newBtn", "Új", newBtn_Click);
            addButton(buttons, "saveBtn", "Mentés", saveBtn_Click);
            addButton(buttons, "deleteBtn", "Törlés", deleteBtn_Click);
            addButton(buttons, "closeBtn", "Bezárás", (s, e) => Close());
            Controls.AddRange(new Control[] { szovegekView, buttons });

            // If the read fails the form closes itself.
            if (!loadSzovegek()) Close();
        }

        private void addColumn(string property, string header, int width, int maxLength) {
            szovegekView.Columns.Add(new DataGridViewTextBoxColumn { Name = property, DataPropertyName = property, HeaderText = header, Width = width, MaxInputLength = maxLength });
        }

        private static void addButton(FlowLayoutPanel panel, string name, string text, EventHandler handler) {
            var button = new Button { Name = name, Text = text, AutoSize = true, Height = 28 };
            button.Click += handler;
            panel.Controls.Add(button);
        }

        /// <summary>
        /// Replaces the data set on every call, so unsaved edits are dropped; on a failed read it
        /// returns false before binding anything.
        /// </summary>
        private bool loadSzovegek() {
            szovegekDataSet = new DataSet();
            if (!DB.Interface.readPenztariBizonylatTetelSzovegek(szovegekDataSet)) return false;
            DataTable t = szovegekDataSet.Tables["penztari_bizonylat_tetel_szovegek"];
            foreach (string c in new[] { "generalt_bizonylat", "generalt_bizonylat_sztorno" }) {
                // A jelölő oszlop tinyint: a pipa az 1 / 0 értéket írja.
                var column = (DataGridViewCheckBoxColumn)szovegekView.Columns[c];
                // A bool column works with the checkbox defaults; any other type gets 1 and 0
                // converted to that column's own type, so a tick stores a value that jelolt reads
                // as set.
                if (t.Columns[c].DataType != typeof(bool)) {
                    column.TrueValue = Convert.ChangeType(1, t.Columns[c].DataType);
                    column.FalseValue = Convert.ChangeType(0, t.Columns[c].DataType);
                }
            }
            t.ColumnChanged += szovegek_ColumnChanged;
            szovegekView.DataSource = t;
            return true;
        }

        /// <summary>
        /// DBNull counts as unset; any value converting to 1 counts as set, so true from a bool
        /// column also counts.
        /// </summary>
        private static bool jelolt(object value) {
            return value != DBNull.Value && Convert.ToInt32(value) == 1;
        }

        /// <summary>
        /// Egy jelölés oszloponként egy sorban lehet: az új jelölés a többiről leveszi.
        /// </summary>
        private void szovegek_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
            string c = e.Column.ColumnName;
            // Only a change that sets one of the two flag columns to 1 goes on; clearing a flag or
            // editing another column returns at once.
            if ((c != "generalt_bizonylat" && c != "generalt_bizonylat_sztorno") || !jelolt(e.Row[c])) return;
            // Writing 0 into another row raises this handler again for that row, but jelolt is
            // then false so it returns without recursing; deleted rows are skipped because their
            // current values cannot be read.
            foreach (DataRow row in e.Row.Table.Rows)
                if (row != e.Row && row.RowState != DataRowState.Deleted && jelolt(row[c])) row[c] = Convert.ChangeType(0, e.Column.DataType);
        }

        /// <summary>
        /// Every text column starts as an empty string and both flags as 0 of the column type, so
        /// the new row holds no DBNull; with user-added rows off, the last grid row is the one just
        /// added, and editing starts on its text.
        /// </summary>
        private void newBtn_Click(object sender, EventArgs e) {
            DataTable t = szovegekDataSet.Tables["penztari_bizonylat_tetel_szovegek"];
            DataRow row = t.NewRow();
            row["szoveg"] = "";
            row["afa_kod"] = "";
            row["fk_szamla"] = "";
            row["afa_fksz"] = "";
            row["generalt_bizonylat"] = Convert.ChangeType(0, t.Columns["generalt_bizonylat"].DataType);
            row["generalt_bizonylat_sztorno"] = Convert.ChangeType(0, t.Columns["generalt_bizonylat_sztorno"].DataType);
            t.Rows.Add(row);
            szovegekView.CurrentCell = szovegekView.Rows[szovegekView.Rows.Count - 1].Cells["szoveg"];
            szovegekView.BeginEdit(true);
        }

        private void saveBtn_Click(object sender, EventArgs e) {
            // Ending the cell edit and the current row edit pushes any typed value into the
            // DataTable first; without this the last change would be neither checked nor saved.
            szovegekView.EndEdit();
            BindingContext[szovegekDataSet.Tables["penztari_bizonylat_tetel_szovegek"]].EndCurrentEdit();
            foreach (DataRow row in szovegekDataSet.Tables["penztari_bizonylat_tetel_szovegek"].Rows) {
                // A single non-deleted row with an empty or whitespace-only text stops the whole
                // save.
                if (row.RowState != DataRowState.Deleted && row["szoveg"].ToString().Trim() == "") {
                    MessageBox.Show("A kontír tétel szövege nem lehet üres.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // A result of zero or more counts as success and reloads; a negative one leaves the
            // edits in place.
            if (DB.Interface.writePenztariBizonylatTetelSzovegek(szovegekDataSet) >= 0) loadSzovegek();
        }

        private void deleteBtn_Click(object sender, EventArgs e) {
            if (szovegekView.CurrentRow == null) return;
            DataRow row = ((DataRowView)szovegekView.CurrentRow.DataBoundItem).Row;
            // A row added since the last load is removed with no check or question; a stored row
            // is counted on document lines by id and must be confirmed. Either way the database
            // changes only on save.
            if (row.RowState != DataRowState.Added) {
                int n = DB.Interface.readKontirTetelElofordulasok(Convert.ToInt32(row["id"]));
                if (n > 0) {
                    MessageBox.Show("A kontír tétel " + n + " bizonylat tételen szerepel, ezért nem törölhető.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (MessageBox.Show("Biztosan törli a(z) \"" + row["szoveg"] + "\" kontír tételt?", "Megerősítés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            }
            row.Delete();
        }
    }
}

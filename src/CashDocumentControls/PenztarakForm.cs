using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo.CashDocumentControls {
    /// <summary>
    /// Pénztárak törzse. Új pénztár felvétele, meglévő módosítása (a nyitó egyenleg változása a
    /// zárások egyenlegét is eltolja), törlése. Pénznem csak bizonylat nélküli pénztáré
    /// változhat; egy előtag nem módosítható, ha az idei évben már készült vele bizonylat vagy
    /// jelentés.
    /// </summary>
    public class PenztarakForm : ExtendedForm {
        private DataGridView penztarakView;
        private DataSet penztarakDataSet;
        private DataSet currenciesDataSet;

        public PenztarakForm() {
            Text = "Pénztárak";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(980, 420);
            MinimumSize = new Size(700, 300);

            penztarakView = new DataGridView {
                Name = "penztarakView",
                Location = new Point(10, 10),
                Size = new Size(960, 360),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoGenerateColumns = false,
                RowHeadersVisible = false
            };
            penztarakView.DataError += (s, e) => { e.ThrowException = false; };

            var buttons = new FlowLayoutPanel { Location = new Point(10, 378), Size = new Size(960, 34), Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            addButton(buttons, "newBtn", "Új pénztár", newBtn_Click);
            addButton(buttons, "saveBtn", "Mentés", saveBtn_Click);
            addButton(buttons, "deleteBtn", "Törlés", deleteBtn_Click);
            addButton(buttons, "closeBtn", "Bezárás", (s, e) => Close());
            Controls.AddRange(new Control[] { penztarakView, buttons });

            currenciesDataSet = new DataSet();
            if (!DB.Interface.readCurrencies(currenciesDataSet)) { Close(); return; }
            addColumn("nev", "Név", 160, 100);
            penztarakView.Columns.Add(new DataGridViewComboBoxColumn {
                Name = "penznem", DataPropertyName = "penznem", HeaderText = "Pénznem", Width = 70,
                DataSource = currenciesDataSet.Tables["currencies"], DisplayMember = "iso", ValueMember = "iso"
            });
            addColumn("nyito_egyenleg", "Nyitó egyenleg", 100, 0);
            penztarakView.Columns["nyito_egyenleg"].DefaultCellStyle.Format = "N2";
            addColumn("penztarnaplo_jel", "Pénztárnapló jel", 110, 100);
            addColumn("munkanaplo_jel", "Munkanapló jel", 110, 100);
            addColumn("beveteli_prefix", "Bevételi előtag", 90, 5);
            addColumn("kiadasi_prefix", "Kiadási előtag", 90, 5);
            addColumn("atadasi_prefix", "Átadási előtag", 90, 5);
            addColumn("jelentes_prefix", "Jelentés előtag", 90, 5);
            penztarakView.CellBeginEdit += (s, e) => {
                // Létező pénztár pénzneme nem módosítható: a mentés (writePenztar) nem is írja.
                DataRow row = ((DataRowView)penztarakView.Rows[e.RowIndex].DataBoundItem).Row;
                if (penztarakView.Columns[e.ColumnIndex].Name == "penznem" && row.RowState != DataRowState.Added) e.Cancel = true;
            };
            if (!loadPenztarak()) Close();
        }

        private void addColumn(string property, string header, int width, int maxLength) {
            var column = new DataGridViewTextBoxColumn { Name = property, DataPropertyName = property, HeaderText = header, Width = width };
            if (maxLength > 0) column.MaxInputLength = maxLength;
            penztarakView.Columns.Add(column);
        }

        private static void addButton(FlowLayoutPanel panel, string name, string text, EventHandler handler) {
            var button = new Button { Name = name, Text = text, AutoSize = true, Height = 28 };
            button.Click += handler;
            panel.Controls.Add(button);
        }

        private bool loadPenztarak() {
            penztarakDataSet = new DataSet();
            if (!DB.Interface.readPenztarak(penztarakDataSet)) return false;
            penztarakView.DataSource = penztarakDataSet.Tables["penztarak"];
            return true;
        }

        private DataRow currentRow() {
            if (penztarakView.CurrentRow == null) return null;
            return ((DataRowView)penztarakView.CurrentRow.DataBoundItem).Row;
        }

        private void newBtn_Click(object sender, EventArgs e) {
            DataRow row = penztarakDataSet.Tables["penztarak"].NewRow();
            row["nev"] = "Új pénztár";
            row["penznem"] = "HUF";
            row["nyito_egyenleg"] = 0;
            row["penztarnaplo_jel"] = "";
            row["munkanaplo_jel"] = "";
            row["beveteli_prefix"] = "B";
            row["kiadasi_prefix"] = "K";
            row["atadasi_prefix"] = "A";
            row["jelentes_prefix"] = "J";
            penztarakDataSet.Tables["penztarak"].Rows.Add(row);
            penztarakView.CurrentCell = penztarakView.Rows[penztarakView.Rows.Count - 1].Cells["nev"];
        }

        private void saveBtn_Click(object sender, EventArgs e) {
            penztarakView.EndEdit();
            BindingContext[penztarakDataSet.Tables["penztarak"]].EndCurrentEdit();
            if (save()) loadPenztarak();
        }

        private bool save() {
            DataTable t = penztarakDataSet.Tables["penztarak"];
            int year = DateTime.Now.Year;
            foreach (DataRow row in t.Rows) {
                if (row.RowState != DataRowState.Added && row.RowState != DataRowState.Modified) continue;
                if (row["nev"].ToString().Trim() == "" || row["penznem"].ToString() == "") {
                    MessageBox.Show("A pénztár neve és pénzneme nem lehet üres.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                foreach (string c in new[] { "penztarnaplo_jel", "munkanaplo_jel", "beveteli_prefix", "kiadasi_prefix", "atadasi_prefix", "jelentes_prefix" })
                    if (row[c] == DBNull.Value) row[c] = "";
                if (row.RowState != DataRowState.Modified) continue;

                int id = Convert.ToInt32(row["id"]);
                string[] prefixek = { "beveteli_prefix", "kiadasi_prefix", "atadasi_prefix" };
                for (int i = 0; i < prefixek.Length; i++) {
                    if (row[prefixek[i], DataRowVersion.Original].ToString() != row[prefixek[i]].ToString() && DB.Interface.yearHasPenztarBizonylat(year, id, (PenztariBizonylatTipus)i)) {
                        MessageBox.Show("A(z) " + row["nev"] + " pénztárban idén már készült ilyen típusú bizonylat, ezért az előtagja nem módosítható.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                if (row["jelentes_prefix", DataRowVersion.Original].ToString() != row["jelentes_prefix"].ToString() && DB.Interface.yearHasPenztarJelentes(year, id)) {
                    MessageBox.Show("A(z) " + row["nev"] + " pénztárban idén már készült pénztárjelentés, ezért a jelentés előtagja nem módosítható.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                double kulonbozet = Convert.ToDouble(row["nyito_egyenleg"]) - Convert.ToDouble(row["nyito_egyenleg", DataRowVersion.Original]);
                if (DB.Interface.writePenztar(row, kulonbozet) < 0) return false;
                row.AcceptChanges();
                if (id == Settings.SelectedPenztar.ID) DB.Interface.refreshSelectedPenztar();
            }
            if (t.GetChanges() != null && DB.Interface.writePenztarak(penztarakDataSet) < 0) return false;
            return true;
        }

        private void deleteBtn_Click(object sender, EventArgs e) {
            DataRow row = currentRow();
            if (row == null) return;
            if (row.RowState == DataRowState.Added) {
                row.Delete();
                return;
            }
            int id = Convert.ToInt32(row["id"]);
            if (id == Settings.SelectedPenztar.ID) {
                MessageBox.Show("Az aktuális pénztár nem törölhető.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (DB.Interface.countPenztarak() <= 1) {
                MessageBox.Show("Az utolsó pénztár nem törölhető.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (DB.Interface.penztarTartalmazBizonylatokat(id)) {
                MessageBox.Show("A pénztárban már vannak bizonylatok, ezért nem törölhető.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Biztosan törli a(z) " + row["nev"] + " pénztárat?", "Megerősítés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            DataTable torles = penztarakDataSet.Tables["penztarak"];
            row.Delete();
            DataSet csakTorles = new DataSet();
            csakTorles.Tables.Add(torles.GetChanges(DataRowState.Deleted));
            if (DB.Interface.writePenztarak(csakTorles) >= 0) row.AcceptChanges();
            else row.RejectChanges();
        }
    }
}

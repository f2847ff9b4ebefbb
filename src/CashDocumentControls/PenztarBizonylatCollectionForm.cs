/*
 * Lists the selected cash register's documents for one year or for a date range, and starts new
 * documents, reprints and reversals. reload refreshes the year list while keeping the chosen year,
 * then loadBizonylatok reads the rows, adds a display-only type name and binds the grid with the
 * highest ids first. A reversal re-reads the original with its lines, checks that the affected
 * registers are still open today, requires a reversal line text to be set, and writes a negated
 * copy under a new serial number. The list reloads after a reversal and after the new-document
 * form is handled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Szamlazo.PrintEngine;

namespace Szamlazo.CashDocumentControls {
    /// <summary>
    /// Az aktuális pénztár bizonylatai évenként vagy időszakra: új bizonylat, újranyomtatás,
    /// sztornó. A sztornó bizonylat az eredeti ellentétes előjelű másolata a sztornó kontír
    /// tétellel; az eredeti storno mezőjébe a sztornó sorszáma kerül.
    /// </summary>
    public class PenztarBizonylatCollectionForm : ExtendedForm {
        private ComboBox yearBox;
        private CheckBox intervalBox;
        private DateTimePicker fromPicker, toPicker;
        private DataGridView bizonylatokView;
        /// <summary>
        /// Replaced on each load; the grid shows its table's default view.
        /// </summary>
        private DataSet bizonylatokDataSet;

        public PenztarBizonylatCollectionForm() {
            Text = "Pénztárbizonylatok - " + Settings.SelectedPenztar.Nev;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(980, 560);
            MinimumSize = new Size(700, 400);

            yearBox = new ComboBox { Name = "yearBox", Location = new Point(40, 10), Size = new Size(80, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            // SelectionChangeCommitted fires only on a user's choice, so refilling the items in
            // reload does not start a second load.
            yearBox.SelectionChangeCommitted += (s, e) => loadBizonylatok();
            intervalBox = new CheckBox { Name = "intervalBox", Text = "Időszak:", Location = new Point(140, 10), AutoSize = true };
            // By default the range runs from the first day of the current month to today.
            fromPicker = new DateTimePicker { Name = "fromPicker", Location = new Point(220, 10), Size = new Size(110, 20), Format = DateTimePickerFormat.Short, Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1) };
            toPicker = new DateTimePicker { Name = "toPicker", Location = new Point(340, 10), Size = new Size(110, 20), Format = DateTimePickerFormat.Short };
            // Ticking or unticking switches between range and year loading; date changes reload
            // only while range mode is on.
            intervalBox.CheckedChanged += (s, e) => loadBizonylatok();
            fromPicker.ValueChanged += (s, e) => { if (intervalBox.Checked) loadBizonylatok(); };
            toPicker.ValueChanged += (s, e) => { if (intervalBox.Checked) loadBizonylatok(); };

            bizonylatokView = new DataGridView {
                Name = "bizonylatokView",
                Location = new Point(10, 40),
                Size = new Size(960, 470),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoGenerateColumns = false,
                RowHeadersVisible = false
            };
            addColumn("sorszam", "Sorszám", 120, null);
            addColumn("bizonylat_kelte", "Kelte", 90, "yyyy.MM.dd.");
            addColumn("tipusnev", "Típus", 120, null);
            addColumn("partnernev", "Partner", 200, null);
            addColumn("osszeg", "Összeg", 100, "N2");
            addColumn("atadas_penztarnev", "Átvevő pénztár", 120, null);
            addColumn("storno", "Sztornó", 120, null);
            addColumn("megjegyzes", "Megjegyzés", 150, null);

            var buttons = new FlowLayoutPanel {
                Location = new Point(10, 518), Size = new Size(960, 34),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            // reload re-reads the years as well as the rows, so a document saved in a year not yet
            // listed gets its entry.
            addButton(buttons, "newBtn", "Új bizonylat", (s, e) => { Util.HandleForm(new PenztarBizonylatForm(), this); reload(); });
            addButton(buttons, "printBtn", "Nyomtatás", printBtn_Click);
            addButton(buttons, "stornoBtn", "Sztornó", stornoBtn_Click);
            addButton(buttons, "closeBtn", "Bezárás", (s, e) => Close());

            Controls.AddRange(new Control[] { new Label { Text = "Év:", Location = new Point(10, 14), AutoSize = true }, yearBox, intervalBox, fromPicker, toPicker, bizonylatokView, buttons });

            // A failed read closes the form.
            if (!reload()) Close();
        }

        private void addColumn(string property, string header, int width, string format) {
            var column = new DataGridViewTextBoxColumn { Name = property, DataPropertyName = property, HeaderText = header, Width = width };
            if (format != null) column.DefaultCellStyle.Format = format;
            bizonylatokView.Columns.Add(column);
        }

        private static void addButton(FlowLayoutPanel panel, string name, string text, EventHandler handler) {
            var button = new Button { Name = name, Text = text, AutoSize = true, Height = 28 };
            button.Click += handler;
            panel.Controls.Add(button);
        }

        /// <summary>
        /// The current year is always offered, even with no documents yet; e.g. if the database
        /// returns only last year, the list holds last year and this year. The previously chosen
        /// year is kept if still listed; otherwise, and on the first call when nothing is selected,
        /// the current year is chosen.
        /// </summary>
        private bool reload() {
            List<string> years = new List<string>();
            if (!DB.Interface.getPenztarBizonylatokYears(years, Settings.SelectedPenztar.ID)) return false;
            string thisYear = DateTime.Now.Year.ToString();
            if (!years.Contains(thisYear)) years.Add(thisYear);
            string selected = yearBox.SelectedItem != null ? yearBox.SelectedItem.ToString() : thisYear;
            yearBox.Items.Clear();
            yearBox.Items.AddRange(years.ToArray());
            yearBox.SelectedItem = years.Contains(selected) ? selected : thisYear;
            return loadBizonylatok();
        }

        /// <summary>
        /// In year mode a year must be selected, which reload ensures; on a failed read it returns
        /// false and the grid keeps its previous source.
        /// </summary>
        private bool loadBizonylatok() {
            bizonylatokDataSet = new DataSet();
            bool ok = intervalBox.Checked
                ? DB.Interface.readPenztarBizonylatokByInterval(bizonylatokDataSet, fromPicker.Value, toPicker.Value, Settings.SelectedPenztar.ID)
                : DB.Interface.readPenztarBizonylatokByYear(bizonylatokDataSet, yearBox.SelectedItem.ToString(), Settings.SelectedPenztar.ID);
            if (!ok) return false;
            DataTable t = bizonylatokDataSet.Tables["penztari_bizonylatok"];
            // tipusnev is a local display column; for a transfer it shows Átadás when this
            // register is the sender and Átvétel with the sender's name otherwise, and any other
            // type value leaves it empty.
            t.Columns.Add("tipusnev");
            foreach (DataRow row in t.Rows) {
                switch ((PenztariBizonylatTipus)Convert.ToInt32(row["tipus"])) {
                    case PenztariBizonylatTipus.Beveteli: row["tipusnev"] = "Bevételi"; break;
                    case PenztariBizonylatTipus.Kiadasi: row["tipusnev"] = "Kiadási"; break;
                    case PenztariBizonylatTipus.PenztarkoziAtadas: row["tipusnev"] = Convert.ToInt32(row["penztarid"]) == Settings.SelectedPenztar.ID ? "Átadás" : "Átvétel (" + row["penztarnev"] + ")"; break;
                }
            }
            // AcceptChanges marks the rows filled with type names as unchanged.
            t.AcceptChanges();
            // Descending id order puts the highest ids at the top.
            t.DefaultView.Sort = "id DESC";
            bizonylatokView.DataSource = t.DefaultView;
            return true;
        }

        /// <summary>
        /// Maps the grid's current row back to its DataRow through the bound DataRowView; null when
        /// the grid has no current row.
        /// </summary>
        private DataRow selectedRow() {
            if (bizonylatokView.CurrentRow == null) return null;
            return ((DataRowView)bizonylatokView.CurrentRow.DataBoundItem).Row;
        }

        private void printBtn_Click(object sender, EventArgs e) {
            DataRow row = selectedRow();
            if (row == null) return;
            DataSet ds = new DataSet(), tetelek = new DataSet();
            // The document is re-read by id with its lines, so the print uses the stored data
            // rather than the grid row.
            if (!DB.Interface.readPenztarBizonylat(ds, tetelek, Convert.ToInt32(row["id"]))) return;
            print(ds, tetelek);
        }

        /// <summary>
        /// Shared by reprint and reversal; any exception while building or running the printer
        /// becomes one error message.
        /// </summary>
        private void print(DataSet ds, DataSet tetelek) {
            try {
                oldPenztarBizPrinter pk = new oldPenztarBizPrinter(ds, tetelek, Settings.SelectedPenztar.Penznem, Settings.Business, Settings.Printer, Settings.PenztarBiz);
                pk.Print();
            } catch (Exception) {
                MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void stornoBtn_Click(object sender, EventArgs e) {
            DataRow row = selectedRow();
            if (row == null) return;
            // A row with stornoed set is itself a reversal, as storno sets the field to 1 on every
            // reversal it writes; both text forms are accepted to cover a numeric or a boolean
            // column.
            if (row["stornoed"].ToString() == "1" || row["stornoed"].ToString() == "True") {
                MessageBox.Show("Sztornó bizonylat nem sztornózható.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Any non-empty storno value blocks a second reversal, and the message shows that
            // value.
            if (row["storno"].ToString() != "") {
                MessageBox.Show("A bizonylatot már sztornózták (" + row["storno"] + ").", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (MessageBox.Show("Biztosan sztornózza a(z) " + row["sorszam"] + " sorszámú bizonylatot?", "Megerősítés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            // The list reloads only after a successful reversal.
            if (storno(Convert.ToInt32(row["id"]))) reload();
        }

        /// <summary>
        /// A mai nappal sztornózza a bizonylatot, ha a pénztára (átadásnál az átvevő is) ma még
        /// nyitott. Nyomtatást ajánl fel.
        /// </summary>
        private bool storno(int id) {
            DataSet ds = new DataSet(), tetelek = new DataSet();
            if (!DB.Interface.readPenztarBizonylat(ds, tetelek, id)) return false;
            DataRow eredeti = ds.Tables["penztari_bizonylatok"].Rows[0];
            // The reversal is dated today, and its serial number is drawn for the original's
            // register and type in today's year.
            DateTime kelt = DateTime.Now.Date;
            int penztarid = Convert.ToInt32(eredeti["penztarid"]);
            PenztariBizonylatTipus tipus = (PenztariBizonylatTipus)Convert.ToInt32(eredeti["tipus"]);

            // The original register and, for a transfer, the receiving one are both checked; a
            // DBNull receiving id is skipped. Because of the >= test, a closing dated today
            // already blocks the reversal.
            foreach (object pid in new object[] { eredeti["penztarid"], eredeti["atadas_penztarid"] }) {
                if (pid == DBNull.Value) continue;
                DateTime utolsoZaras;
                if (!DB.Interface.getUtolsoZarasDatum(Convert.ToInt32(pid), out utolsoZaras)) return false;
                if (utolsoZaras.Date >= kelt) {
                    MessageBox.Show("A bizonylat pénztárát mára már lezárták, ezért a sztornó bizonylat nem menthető.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            int idSzoveg;
            string szovegSzoveg;
            if (!DB.Interface.getGeneraltBizonylatSztornoKontirTetel(out idSzoveg, out szovegSzoveg)) return false;
            // An id of 0 with empty text means no reversal line text is set; the user gets one
            // chance to set it in KontirTetelekForm, then the setting is read again and a second
            // miss cancels.
            if (idSzoveg == 0 && szovegSzoveg == "") {
                MessageBox.Show("Nincs beállítva kontír tétel a sztornó bizonylatokhoz. A most felugró ablakban lehetősége van beállítani egyet.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Util.HandleForm(new KontirTetelekForm(), this);
                if (!DB.Interface.getGeneraltBizonylatSztornoKontirTetel(out idSzoveg, out szovegSzoveg)) return false;
                if (idSzoveg == 0 && szovegSzoveg == "") {
                    MessageBox.Show("Nincs beállítva kontír tétel a sztornó bizonylatokhoz, így a sztornó nem készült el.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }

            string sorszam = Document.getNextPenztariBizonylatSorszam(kelt.Year.ToString(), penztarid, tipus);
            // An empty string is the failure signal from getNextPenztariBizonylatSorszam.
            if (sorszam == "") {
                MessageBox.Show("Hiba a sztornó bizonylat sorszámának meghatározásakor.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            DataSet sztornoDataSet = new DataSet();
            // The reversal row is built on a fresh schema and filled from the original by matching
            // column names; columns the original lacks stay at their new-row defaults.
            Document.SetPenztariBizonylatDataSetTableAndColumn(sztornoDataSet);
            DataRow sztorno = sztornoDataSet.Tables["penztari_bizonylatok"].NewRow();
            foreach (DataColumn c in sztornoDataSet.Tables["penztari_bizonylatok"].Columns)
                if (ds.Tables["penztari_bizonylatok"].Columns.Contains(c.ColumnName)) sztorno[c.ColumnName] = eredeti[c.ColumnName];
            // The new row carries no id of its own, today's date, and the negated amount, e.g.
            // 15000.00 becomes -15000.00; storno points back to the original's serial number.
            sztorno["id"] = DBNull.Value;
            sztorno["sorszam"] = sorszam;
            sztorno["bizonylat_kelte"] = kelt.ToString("yyyy-MM-dd");
            sztorno["osszeg"] = -Convert.ToDouble(eredeti["osszeg"]);
            sztorno["storno"] = eredeti["sorszam"];
            sztorno["stornoed"] = 1;
            sztornoDataSet.Tables["penztari_bizonylatok"].Rows.Add(sztorno);

            // The original's lines are reused in place: each amount is negated, the text is
            // replaced with the reversal text, and the id is cleared when the table has one, so
            // the lines are not tied to the original ones.
            foreach (DataRow tetel in tetelek.Tables["penztari_bizonylat_tetelek"].Rows) {
                tetel["osszeg"] = -Convert.ToDouble(tetel["osszeg"]);
                tetel["szovegid"] = idSzoveg;
                tetel["szoveg"] = szovegSzoveg;
                if (tetelek.Tables["penztari_bizonylat_tetelek"].Columns.Contains("id")) tetel["id"] = DBNull.Value;
            }

            // This write takes the reversal row, the lines and the original row; zero or less
            // means failure.
            if (DB.Interface.writePenztarBizonylat(sztorno, tetelek, eredeti) <= 0) {
                MessageBox.Show("A sztornó bizonylat mentése sikertelen volt.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (MessageBox.Show("A sztornó bizonylat elkészült. Sorszáma: " + sorszam + ".\nKívánja most nyomtatni?", "Pénztárbizonylat", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                print(sztornoDataSet, tetelek);
            return true;
        }
    }
}

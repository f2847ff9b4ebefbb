using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo.CashDocumentControls {
    /// <summary>
    /// Az aktuális pénztár zárásai. Zárás egy választott napig: az előző zárás egyenlegéhez (ha
    /// nincs, a nyitó egyenleghez) hozzáadja az azóta kelt bizonylatokat (bevétel +, kiadás -,
    /// átadás az átadónál -, az átvevőnél +). Csak az utolsó zárás törölhető.
    /// </summary>
    public class PenztarZarasokForm : ExtendedForm {
        private DataGridView zarasokView;
        private Label egyenlegLbl;
        private DataSet zarasokDataSet;

        public PenztarZarasokForm() {
            Text = "Pénztárzárások - " + Settings.SelectedPenztar.Nev + " (" + Settings.SelectedPenztar.Penznem + ")";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 460);
            MinimumSize = new Size(500, 300);

            zarasokView = new DataGridView {
                Name = "zarasokView",
                Location = new Point(10, 10),
                Size = new Size(540, 370),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoGenerateColumns = false,
                RowHeadersVisible = false
            };
            zarasokView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "jelentes_sorszam", HeaderText = "Jelentés sorszáma", Width = 150 });
            zarasokView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "zaras_datum", HeaderText = "Zárás napja", Width = 110, DefaultCellStyle = { Format = "yyyy.MM.dd." } });
            zarasokView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "osszeg", HeaderText = "Záró egyenleg", Width = 130, DefaultCellStyle = { Format = "N2", Alignment = DataGridViewContentAlignment.MiddleRight } });
            egyenlegLbl = new Label { Name = "egyenlegLbl", Location = new Point(10, 390), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };

            var buttons = new FlowLayoutPanel { Location = new Point(10, 418), Size = new Size(540, 34), Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
            var zarasBtn = new Button { Name = "zarasBtn", Text = "Pénztár zárása", AutoSize = true };
            zarasBtn.Click += zarasBtn_Click;
            var deleteBtn = new Button { Name = "deleteBtn", Text = "Utolsó zárás törlése", AutoSize = true };
            deleteBtn.Click += deleteBtn_Click;
            var closeBtn = new Button { Name = "closeBtn", Text = "Bezárás", AutoSize = true };
            closeBtn.Click += (s, e) => Close();
            buttons.Controls.AddRange(new Control[] { zarasBtn, deleteBtn, closeBtn });
            Controls.AddRange(new Control[] { zarasokView, egyenlegLbl, buttons });

            if (!DB.Interface.refreshSelectedPenztar() || !loadZarasok()) Close();
        }

        private bool loadZarasok() {
            zarasokDataSet = new DataSet();
            if (!DB.Interface.readPenztarZarasok(zarasokDataSet, Settings.SelectedPenztar.ID)) return false;
            zarasokDataSet.Tables["penztar_zarasok"].DefaultView.Sort = "zaras_datum DESC";
            zarasokView.DataSource = zarasokDataSet.Tables["penztar_zarasok"].DefaultView;
            egyenlegLbl.Text = "Nyitó egyenleg: " + Settings.SelectedPenztar.NyitoEgyenleg.ToString("#,##0.00") + " " + Settings.SelectedPenztar.Penznem
                + (Settings.SelectedPenztar.Utolso_zaras.Year > 1753 ? "   Utolsó zárás: " + Settings.SelectedPenztar.Utolso_zaras.ToString("yyyy.MM.dd.") : "");
            return true;
        }

        private void zarasBtn_Click(object sender, EventArgs e) {
            using (SetDateForm dateForm = new SetDateForm()) {
                if (dateForm.ShowDialog(this) != DialogResult.OK) return;
                zaras(dateForm.SelectedDate.Date);
            }
            loadZarasok();
        }

        /// <summary>
        /// Lezárja az aktuális pénztárat a megadott nappal bezárólag.
        /// </summary>
        private bool zaras(DateTime datum) {
            int penztarid = Settings.SelectedPenztar.ID;
            if (!DB.Interface.refreshSelectedPenztar()) return false;
            if (datum <= Settings.SelectedPenztar.Utolso_zaras.Date) {
                MessageBox.Show("A pénztár " + Settings.SelectedPenztar.Utolso_zaras.ToString("yyyy.MM.dd.") + " napig már le van zárva.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (datum > DateTime.Now.Date) {
                MessageBox.Show("A pénztár jövőbeli napig nem zárható le.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            double osszeg;
            DateTime utolsoZaras;
            if (!DB.Interface.getUtolsoZarasOsszeg(penztarid, datum, out osszeg, out utolsoZaras)) return false;
            // A határok kizárók: az előző zárás napja már benne van az előző zárásban, a zárás
            // napja pedig még ebbe tartozik.
            List<MinimalBizonylat> bizonylatok = new List<MinimalBizonylat>();
            if (!DB.Interface.getPenztarBizonylatok(bizonylatok, utolsoZaras, datum.AddDays(1), penztarid)) return false;
            foreach (MinimalBizonylat b in bizonylatok) {
                switch (b.tipus) {
                    case PenztariBizonylatTipus.Beveteli: osszeg += b.osszeg; break;
                    case PenztariBizonylatTipus.Kiadasi: osszeg -= b.osszeg; break;
                    case PenztariBizonylatTipus.PenztarkoziAtadas: osszeg += b.penztarid == penztarid ? -b.osszeg : b.osszeg; break;
                }
            }

            string sorszam = Document.getNextPenztarJelentesSorszam(datum.Year.ToString(), penztarid);
            if (sorszam == "") {
                MessageBox.Show("Hiba a pénztárjelentés sorszámának meghatározásakor.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (DB.Interface.addPenztarZaras(penztarid, osszeg, datum, sorszam) < 0) return false;
            DB.Interface.refreshSelectedPenztar();
            MessageBox.Show("A pénztár lezárva " + datum.ToString("yyyy.MM.dd.") + " napig.\nZáró egyenleg: " + osszeg.ToString("#,##0.00") + " " + Settings.SelectedPenztar.Penznem, "Pénztárzárás", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return true;
        }

        private void deleteBtn_Click(object sender, EventArgs e) {
            DataView zarasok = zarasokDataSet.Tables["penztar_zarasok"].DefaultView;
            if (zarasok.Count == 0) return;
            DataRow utolso = zarasok[0].Row;
            DateTime elozoDatum = zarasok.Count > 1 ? Convert.ToDateTime(zarasok[1]["zaras_datum"]) : new DateTime(1753, 1, 1);
            if (MessageBox.Show("Biztosan törli a(z) " + Convert.ToDateTime(utolso["zaras_datum"]).ToString("yyyy.MM.dd.") + " napi zárást (" + utolso["jelentes_sorszam"] + ")?", "Megerősítés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            if (DB.Interface.deletePenztarZaras(Settings.SelectedPenztar.ID, Convert.ToInt32(utolso["id"]), elozoDatum)) {
                DB.Interface.refreshSelectedPenztar();
                loadZarasok();
            }
        }
    }
}

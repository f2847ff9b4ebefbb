/*
 * Builds one new cash document with its lines in the selected register and saves it once. The
 * constructor reads the line texts and the register list, offers other registers of the same
 * currency as receivers, and binds an editable line grid whose changes keep the total label
 * current. saveBtn_Click commits pending grid edits and calls save, which drops blank rows,
 * validates lines, type, exchange rate and dates against freshly refreshed register data, draws a
 * serial number and writes the header built from the form, the register and the business settings.
 * After a successful save the grid is locked and only printing stays available.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Szamlazo.PrintEngine;
using Szamlazo.SharedControls;

namespace Szamlazo.CashDocumentControls {
    /// <summary>
    /// Új pénztárbizonylat az aktuális pénztárban: bevételi, kiadási vagy pénztárközi átadás. A
    /// kelte nem lehet a pénztár utolsó zárásánál és utolsó bizonylatánál korábbi; a sorszámot a
    /// Document.getNextPenztariBizonylatSorszam adja. Mentés után a bizonylat nem szerkeszthető,
    /// csak nyomtatható; javítani sztornóval lehet a bizonylatok listájában.
    /// </summary>
    public class PenztarBizonylatForm : ExtendedForm {
        private ComboBox tipusBox;
        private DateTimePicker keltPicker;
        private TextBox partnerNevBox, partnerOrszagBox, partnerIrszBox, partnerVarosBox, partnerCimBox, partnerAdoszamBox;
        private Button partnerBtn;
        private Label atadasLbl;
        private ComboBox atadasBox;
        private TextBox arfolyamBox;
        private NumericUpDown mellekletekBox;
        private TextBox megjegyzesBox;
        private DataGridView tetelekView;
        private Label osszegLbl;
        private Button saveBtn, printBtn;

        /// <summary>
        /// Holds at most one header row, rebuilt on each save attempt and kept after success for
        /// printing.
        /// </summary>
        private DataSet penztariBizonylatDataSet;
        private DataSet tetelekDataSet;
        private DataSet szovegekDataSet;
        private DataSet penztarakDataSet;
        /// <summary>
        /// 0 means no partner picked from the list; the header then leaves partnerid unset and
        /// stores only the typed fields.
        /// </summary>
        private int partnerid = 0;
        /// <summary>
        /// Set only after a successful write; save then returns false, so the same document cannot
        /// be written twice.
        /// </summary>
        private bool saved = false;

        /// <summary>
        /// This constructor starts as an income document and unlocks the type choice; the typed
        /// constructor keeps the type fixed.
        /// </summary>
        public PenztarBizonylatForm() : this(PenztariBizonylatTipus.Beveteli) {
            tipusBox.Enabled = true;
        }

        public PenztarBizonylatForm(PenztariBizonylatTipus tipus) {
            Text = "Pénztárbizonylat - " + Settings.SelectedPenztar.Nev + " (" + Settings.SelectedPenztar.Penznem + ")";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(760, 560);
            MinimumSize = new Size(760, 500);

            tipusBox = new ComboBox { Name = "tipusBox", Location = new Point(110, 10), Size = new Size(170, 21), DropDownStyle = ComboBoxStyle.DropDownList, Enabled = false };
            tipusBox.Items.AddRange(new object[] { "Bevételi", "Kiadási", "Pénztárközi átadás" });
            // The list index and the enum value are cast to each other here and in the tipus
            // property, so the three items must stay in the enum's order.
            tipusBox.SelectedIndex = (int)tipus;
            tipusBox.SelectedIndexChanged += (s, e) => tipusChanged();
            keltPicker = new DateTimePicker { Name = "keltPicker", Location = new Point(110, 38), Size = new Size(170, 20), Format = DateTimePickerFormat.Short };

            atadasLbl = new Label { Text = "Átvevő pénztár:", Location = new Point(300, 13), AutoSize = true };
            atadasBox = new ComboBox { Name = "atadasBox", Location = new Point(400, 10), Size = new Size(170, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            arfolyamBox = new TextBox { Name = "arfolyamBox", Location = new Point(400, 38), Size = new Size(80, 20), Text = "1" };
            // The exchange rate stays 1 and locked for a HUF register; other currencies may edit
            // it.
            arfolyamBox.Enabled = Settings.SelectedPenztar.Penznem != "HUF";
            mellekletekBox = new NumericUpDown { Name = "mellekletekBox", Location = new Point(660, 38), Size = new Size(60, 20), Maximum = 999 };

            partnerBtn = new Button { Name = "partnerBtn", Text = "Partner...", Location = new Point(10, 70), Size = new Size(90, 23) };
            partnerBtn.Click += partnerBtn_Click;
            partnerNevBox = addBox("partnerNevBox", "Név:", 110, 72, 300);
            partnerAdoszamBox = addBox("partnerAdoszamBox", "Adószám:", 490, 72, 130);
            partnerOrszagBox = addBox("partnerOrszagBox", "Ország:", 110, 100, 110);
            partnerIrszBox = addBox("partnerIrszBox", "Irsz.:", 265, 100, 50);
            partnerVarosBox = addBox("partnerVarosBox", "Város:", 365, 100, 120);
            partnerCimBox = addBox("partnerCimBox", "Cím:", 530, 100, 190);
            partnerOrszagBox.Text = "Magyarország";
            megjegyzesBox = new TextBox { Name = "megjegyzesBox", Location = new Point(110, 128), Size = new Size(610, 20), MaxLength = 300 };

            tetelekView = new DataGridView {
                Name = "tetelekView",
                Location = new Point(10, 160),
                Size = new Size(740, 320),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AutoGenerateColumns = false,
                RowHeadersVisible = false
            };
            osszegLbl = new Label { Name = "osszegLbl", Location = new Point(10, 490), AutoSize = true, Font = new Font(Font, FontStyle.Bold), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };

            var buttons = new FlowLayoutPanel { Location = new Point(300, 520), Size = new Size(450, 34), FlowDirection = FlowDirection.RightToLeft, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            var closeBtn = new Button { Name = "closeBtn", Text = "Bezárás", AutoSize = true };
            closeBtn.Click += (s, e) => Close();
            printBtn = new Button { Name = "printBtn", Text = "Nyomtatás", AutoSize = true, Enabled = false };
            printBtn.Click += (s, e) => print();
            saveBtn = new Button { Name = "saveBtn", Text = "Mentés", AutoSize = true };
            saveBtn.Click += saveBtn_Click;
            buttons.Controls.AddRange(new Control[] { closeBtn, printBtn, saveBtn });

            Controls.AddRange(new Control[] { tipusBox, keltPicker, atadasLbl, atadasBox, arfolyamBox, mellekletekBox, partnerBtn, megjegyzesBox, tetelekView, osszegLbl, buttons,
                new Label { Text = "Típus:", Location = new Point(10, 13), AutoSize = true },
                new Label { Text = "Kelte:", Location = new Point(10, 41), AutoSize = true },
                new Label { Text = "Árfolyam:", Location = new Point(300, 41), AutoSize = true },
                new Label { Text = "Mellékletek:", Location = new Point(590, 41), AutoSize = true },
                new Label { Text = "Megjegyzés:", Location = new Point(10, 131), AutoSize = true } });

            szovegekDataSet = new DataSet();
            penztarakDataSet = new DataSet();
            // A failed read of texts or registers, or a failed register refresh, closes the form
            // and returns before the grids are bound.
            if (!DB.Interface.readPenztariBizonylatTetelSzovegek(szovegekDataSet) || !DB.Interface.readPenztarak(penztarakDataSet)) { Close(); return; }
            if (!DB.Interface.refreshSelectedPenztar()) { Close(); return; }

            // Átadni csak egy másik, azonos pénznemű pénztárba lehet.
            DataView atvevok = new DataView(penztarakDataSet.Tables["penztarak"], "id <> " + Settings.SelectedPenztar.ID + " AND penznem = '" + Settings.SelectedPenztar.Penznem + "'", "nev", DataViewRowState.CurrentRows);
            // The combo shows the sorted names and yields the register id as SelectedValue, which
            // save stores as atadas_penztarid.
            atadasBox.DataSource = atvevok;
            atadasBox.DisplayMember = "nev";
            atadasBox.ValueMember = "id";

            penztariBizonylatDataSet = new DataSet();
            Document.SetPenztariBizonylatDataSetTableAndColumn(penztariBizonylatDataSet);
            tetelekDataSet = new DataSet();
            Document.SetPenztariBizonylatTetelekDataSetTableAndColumn(tetelekDataSet);
            DataTable tetelek = tetelekDataSet.Tables["penztari_bizonylat_tetelek"];
            // osszeg is typed as double so grid input parses to numbers that osszesen can sum;
            // szovegid takes the text table's id type so cell values match the combo column's
            // ValueMember.
            tetelek.Columns["osszeg"].DataType = typeof(double);
            tetelek.Columns["szovegid"].DataType = szovegekDataSet.Tables["penztari_bizonylat_tetel_szovegek"].Columns["id"].DataType;
            // Any cell change or row deletion recomputes the total label.
            tetelek.ColumnChanged += (s, e) => refreshOsszeg();
            tetelek.RowDeleted += (s, e) => refreshOsszeg();

            tetelekView.Columns.Add(new DataGridViewTextBoxColumn { Name = "jogcim", DataPropertyName = "jogcim", HeaderText = "Jogcím", Width = 170, MaxInputLength = 45 });
            tetelekView.Columns.Add(new DataGridViewTextBoxColumn { Name = "bizonylatszam", DataPropertyName = "bizonylatszam", HeaderText = "Bizonylatszám", Width = 130, MaxInputLength = 50 });
            // The line stores only the text id here; the text itself is copied into the row's
            // szoveg column in save.
            tetelekView.Columns.Add(new DataGridViewComboBoxColumn {
                Name = "szovegid", DataPropertyName = "szovegid", HeaderText = "Kontír tétel", Width = 270,
                DataSource = szovegekDataSet.Tables["penztari_bizonylat_tetel_szovegek"], DisplayMember = "szoveg", ValueMember = "id",
                DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton
            });
            tetelekView.Columns.Add(new DataGridViewTextBoxColumn { Name = "osszeg", DataPropertyName = "osszeg", HeaderText = "Összeg", Width = 120, DefaultCellStyle = { Format = "N2", Alignment = DataGridViewContentAlignment.MiddleRight } });
            tetelekView.DataError += (s, e) => { e.ThrowException = false; };
            tetelekView.DataSource = tetelek;

            // Run once so the transfer fields start hidden unless the type is a transfer.
            tipusChanged();
            refreshOsszeg();
        }

        /// <summary>
        /// Puts the label left of the box, its right edge 2 pixels before it, measured with the
        /// form font; e.g. a 40-pixel label for a box at x 110 starts at x 68. Each box takes at
        /// most 100 characters.
        /// </summary>
        private TextBox addBox(string name, string label, int x, int y, int width) {
            var lbl = new Label { Text = label, AutoSize = true };
            var box = new TextBox { Name = name, Location = new Point(x, y), Size = new Size(width, 20), MaxLength = 100 };
            lbl.Location = new Point(x - TextRenderer.MeasureText(label, Font).Width - 2, y + 3);
            Controls.Add(lbl);
            Controls.Add(box);
            return box;
        }

        private PenztariBizonylatTipus tipus {
            get { return (PenztariBizonylatTipus)tipusBox.SelectedIndex; }
        }

        private void tipusChanged() {
            atadasLbl.Visible = atadasBox.Visible = tipus == PenztariBizonylatTipus.PenztarkoziAtadas;
        }

        /// <summary>
        /// Sums the amounts of lines not deleted and skips empty amounts; deleted rows are skipped
        /// because their current values cannot be read. Used for the label and for the header's
        /// osszeg.
        /// </summary>
        private double osszesen() {
            double osszeg = 0;
            foreach (DataRow row in tetelekDataSet.Tables["penztari_bizonylat_tetelek"].Rows)
                if (row.RowState != DataRowState.Deleted && row["osszeg"] != DBNull.Value)
                    osszeg += Convert.ToDouble(row["osszeg"]);
            return osszeg;
        }

        private void refreshOsszeg() {
            osszegLbl.Text = "Összesen: " + osszesen().ToString("#,##0.00") + " " + Settings.SelectedPenztar.Penznem;
        }

        /// <summary>
        /// Cancelling the dialog changes nothing; a choice overwrites the six partner fields and
        /// builds the address line from its parts with Util.CombineAddress.
        /// </summary>
        private void partnerBtn_Click(object sender, EventArgs e) {
            using (var partnerForm = new selectPartnerForm()) {
                if (partnerForm.ShowDialog(this) != DialogResult.OK) return;
                Partner p = partnerForm.SelectedPartner;
                partnerid = p.id;
                partnerNevBox.Text = p.name;
                partnerOrszagBox.Text = p.country;
                partnerIrszBox.Text = p.area;
                partnerVarosBox.Text = p.city;
                partnerCimBox.Text = Util.CombineAddress(p.location, p.locationType, p.lot, p.building, p.stairway, p.level, p.door);
                partnerAdoszamBox.Text = p.taxnum;
            }
        }

        private void saveBtn_Click(object sender, EventArgs e) {
            // Pending grid edits are committed before validation, otherwise a value still in an
            // open cell would be missing from the lines.
            tetelekView.EndEdit();
            BindingContext[tetelekDataSet.Tables["penztari_bizonylat_tetelek"]].EndCurrentEdit();
            if (save()) {
                // After success the grid is locked and saving disabled; the serial number shown is
                // read back from the saved header row.
                saveBtn.Enabled = false;
                printBtn.Enabled = true;
                tetelekView.ReadOnly = true;
                tetelekView.AllowUserToAddRows = false;
                if (MessageBox.Show("A pénztárbizonylat elkészült. Sorszáma: " + penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Rows[0]["sorszam"] + ".\nKívánja most nyomtatni?", "Pénztárbizonylat", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    print();
            }
        }

        /// <summary>
        /// Ellenőrzi és elmenti a bizonylatot a tételeivel. A dátumszabályok: a kelte későbbi a
        /// pénztár utolsó zárásánál (átadásnál az átvevő pénztárénál is), és nem korábbi a pénztár
        /// utolsó bizonylatánál.
        /// </summary>
        private bool save() {
            // Once saved, returns false without a message.
            if (saved) return false;
            DataTable tetelek = tetelekDataSet.Tables["penztari_bizonylat_tetelek"];
            // A rács üres új sora nem tétel.
            foreach (DataRow row in tetelek.Select("szovegid IS NULL AND osszeg IS NULL AND (jogcim IS NULL OR jogcim = '') AND (bizonylatszam IS NULL OR bizonylatszam = '')"))
                row.Delete();
            // db counts valid lines. Each needs a text and an amount above zero, so -500 or 0
            // fails; empty jogcim and bizonylatszam are stored as empty strings.
            int db = 0;
            foreach (DataRow row in tetelek.Rows) {
                if (row.RowState == DataRowState.Deleted) continue;
                if (row["szovegid"] == DBNull.Value || row["osszeg"] == DBNull.Value || Convert.ToDouble(row["osszeg"]) <= 0) {
                    MessageBox.Show("Minden tételhez válasszon kontír tételt és adjon meg pozitív összeget.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // The first text with that id among those loaded when the form opened is copied
                // into the line.
                row["szoveg"] = szovegekDataSet.Tables["penztari_bizonylat_tetel_szovegek"].Select("id = " + row["szovegid"])[0]["szoveg"];
                if (row["jogcim"] == DBNull.Value) row["jogcim"] = "";
                if (row["bizonylatszam"] == DBNull.Value) row["bizonylatszam"] = "";
                db++;
            }
            if (db == 0) {
                MessageBox.Show("A bizonylatnak nincs tétele.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // SelectedIndex -1 means no receiving register, which is also the case when no other
            // register shares the currency.
            if (tipus == PenztariBizonylatTipus.PenztarkoziAtadas && atadasBox.SelectedIndex < 0) {
                MessageBox.Show("Válassza ki az átvevő pénztárat.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            double arfolyam;
            // The rate must parse, using the current culture, to a number above zero.
            if (!double.TryParse(arfolyamBox.Text, out arfolyam) || arfolyam <= 0) {
                MessageBox.Show("Hibás árfolyam.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            DateTime kelt = keltPicker.Value.Date;
            // The register is refreshed right before the date checks so its last closing date is
            // current.
            if (!DB.Interface.refreshSelectedPenztar()) {
                MessageBox.Show("Az aktuális pénztár adatainak frissítése nem sikerült, így a bizonylat nem menthető.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // A closing dated on or after the document date blocks: closed up to a given day, a
            // document on that day fails and one a day later passes.
            if (Settings.SelectedPenztar.Utolso_zaras.Date >= kelt) {
                MessageBox.Show("Az aktuális pénztárt " + Settings.SelectedPenztar.Utolso_zaras.ToString("yyyy.MM.dd.") + " napig lezárták, ezért erre a dátumra a bizonylat nem menthető.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            DateTime utolsoKelt;
            if (!DB.Interface.getLastPenztariBizonylatKelt(out utolsoKelt, Settings.SelectedPenztar.ID)) return false;
            // A date earlier than the register's last document fails; the same date passes.
            if (utolsoKelt.Date > kelt) {
                MessageBox.Show("A bizonylat kelte nem lehet korábbi a pénztár utolsó bizonylatának keltéjénél (" + utolsoKelt.ToString("yyyy.MM.dd.") + ").", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (tipus == PenztariBizonylatTipus.PenztarkoziAtadas) {
                DateTime atvevoZaras;
                // For a transfer the receiving register's last closing is checked with the same
                // on-or-after rule.
                if (!DB.Interface.getUtolsoZarasDatum(Convert.ToInt32(atadasBox.SelectedValue), out atvevoZaras)) return false;
                if (atvevoZaras.Date >= kelt) {
                    MessageBox.Show("A pénztárközi átadás átvevő pénztárát lezárták, ezért a bizonylat nem menthető.", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // The serial number depends on the document's year, the register and the type; an
            // empty string means it could not be made.
            string sorszam = Document.getNextPenztariBizonylatSorszam(kelt.Year.ToString(), Settings.SelectedPenztar.ID, tipus);
            if (sorszam == "") {
                MessageBox.Show("Hiba a pénztárbizonylat sorszámának meghatározásakor.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            DataTable bizonylatok = penztariBizonylatDataSet.Tables["penztari_bizonylatok"];
            // Cleared first so the table keeps at most one header row.
            bizonylatok.Clear();
            DataRow r = bizonylatok.NewRow();
            if (partnerid > 0) r["partnerid"] = partnerid;
            r["partnernev"] = partnerNevBox.Text;
            r["partnerorszag"] = partnerOrszagBox.Text;
            r["partnerirsz"] = partnerIrszBox.Text;
            r["partnervaros"] = partnerVarosBox.Text;
            r["partnercim"] = partnerCimBox.Text;
            // An empty tax number is stored as --.
            r["partneradoszam"] = partnerAdoszamBox.Text == "" ? "--" : partnerAdoszamBox.Text;
            r["bizonylat_kelte"] = kelt.ToString("yyyy-MM-dd");
            r["sorszam"] = sorszam;
            r["osszeg"] = osszesen();
            r["mellekletek"] = (int)mellekletekBox.Value;
            r["penztarnaplo_jel"] = Settings.SelectedPenztar.PenztarNaploJel;
            r["munkanaplo_jel"] = Settings.SelectedPenztar.MunkaNaploJel;
            r["penztarid"] = Settings.SelectedPenztar.ID;
            r["penztarnev"] = Settings.SelectedPenztar.Nev;
            r["tipus"] = (int)tipus;
            r["deviza_arfolyam"] = arfolyam;
            // Receiving register fields are filled only for a transfer; other types leave them
            // unset.
            if (tipus == PenztariBizonylatTipus.PenztarkoziAtadas) {
                r["atadas_penztarid"] = atadasBox.SelectedValue;
                r["atadas_penztarnev"] = atadasBox.Text;
            }
            r["megjegyzes"] = megjegyzesBox.Text;
            // The business's own name, address and tax number are copied into the document from
            // the settings.
            r["bname"] = Settings.Business.Name;
            r["bcountry"] = Settings.Business.Country;
            r["barea"] = Settings.Business.Areacode;
            r["bcity"] = Settings.Business.City;
            r["baddress"] = Settings.Business.Address;
            r["btaxnum"] = Settings.Business.Taxnum;
            bizonylatok.Rows.Add(r);

            // A failed write clears the header row and leaves saved false, so the form stays
            // editable and the next save rebuilds it.
            if (!DB.Interface.writePenztarBizonylat(penztariBizonylatDataSet, tetelekDataSet, true)) {
                bizonylatok.Clear();
                MessageBox.Show("A pénztárbizonylat mentése sikertelen volt.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            saved = true;
            return true;
        }

        /// <summary>
        /// Prints from the form's in-memory data sets, so it relies on a successful save, which is
        /// when the button is enabled; any exception becomes one error message.
        /// </summary>
        private void print() {
            try {
                oldPenztarBizPrinter pk = new oldPenztarBizPrinter(penztariBizonylatDataSet, tetelekDataSet, Settings.SelectedPenztar.Penznem, Settings.Business, Settings.Printer, Settings.PenztarBiz);
                pk.Print();
            } catch (Exception) {
                MessageBox.Show("Hiba a nyomtatás során.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

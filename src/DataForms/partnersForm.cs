/*
 * Keeps partner master data in a read-only grid bound to the partners table's DefaultView, with an
 * edit panel built from the columns table beside it. Selecting a grid row copies it into the panel
 * through showSelected and sets editedRow. The New button clears both, so the next Save adds a row
 * instead of changing one. Save and delete each write the whole DataSet through DB.Interface and
 * reload it, and after a save the saved partner is selected again by id. In selection mode, a
 * Kiválaszt click or a double-click builds SelectedPartner from editedRow and closes the form with
 * OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Szamlazo.DeliveryNoteControls;
using Szamlazo.Export;
using Szamlazo.InvoiceControls;
using Szamlazo.PriceOfferControls;
using Szamlazo.ProFormaControls;
using Szamlazo.StockControls;

namespace Szamlazo.DataForms
{
    /// <summary>
    /// Ügyfelek törzsadatai: lista, keresés, új ügyfél, módosítás, törlés, export, és a
    /// telefonflotta modullal az ügyfél telefonszámai. Választó módban a Kiválaszt gomb OK-val
    /// zár, és a SelectedPartner a kiválasztott ügyfél.
    /// </summary>
    public class partnersForm : ExtendedForm
    {
        /// <summary>
        /// Set before InitializeComponent, which reads it to show the select button and to allow
        /// selection by double-click.
        /// </summary>
        private bool selectionMode;
        private DataSet partnersDataSet;
        /// <summary>
        /// A szerkesztett sor; null, ha új ügyfelet viszünk fel.
        /// </summary>
        private DataRow editedRow;

        private TextBox searchBox;
        private DataGridView partnersView;
        private TableLayoutPanel editPanel;
        /// <summary>
        /// Keyed by the database column names from columns; loading, clearing and saving all
        /// iterate over it, so one pair added to columns gives both an edit box and a stored field.
        /// </summary>
        private Dictionary<string, TextBox> fields = new Dictionary<string, TextBox>();
        private ComboBox paymethodBox;
        private Button newBtn, saveBtn, deleteBtn, exportBtn, phonesBtn, selectBtn, closeBtn;

        /// <summary>
        /// Az adatbázis oszlopai és a mezők feliratai, a szerkesztő sorrendjében. A címsort
        /// (address) a címrészekből a mentés rakja össze.
        /// </summary>
        private static readonly string[,] columns =
        {
            { "name", "Név" },
            { "country", "Ország" },
            { "areacode", "Irányítószám" },
            { "city", "Helység" },
            { "address_kerulet", "Kerület" },
            { "address_kozterulet_neve", "Közterület neve" },
            { "address_kozterulet_jellege", "Közterület jellege" },
            { "address_hazszam", "Házszám" },
            { "address_epulet", "Épület" },
            { "address_lepcsohaz", "Lépcsőház" },
            { "address_szint", "Szint" },
            { "address_ajto", "Ajtó" },
            { "taxnum", "Adószám" },
            { "eutaxnum", "Közösségi adószám" },
            { "permnum", "Engedélyszám" },
            { "taxnum2", "Jövedéki engedélyszám" },
            { "phone", "Telefon" },
            { "fax", "Fax" },
            { "email", "E-mail" },
            { "bank", "Pénzintézet" },
            { "ban", "Bankszámlaszám" },
            { "iban", "IBAN" },
            { "swift", "SWIFT" },
            { "defaultdiscount", "Engedmény (%)" },
        };

        /// <summary>
        /// Set only by a successful select click.
        /// </summary>
        public Partner SelectedPartner { get; private set; }

        public partnersForm(bool selectionMode = false)
        {
            this.selectionMode = selectionMode;
            InitializeComponent();

            partnersDataSet = new DataSet();
            if (!loadPartners())
            {
                forceclose = true;
                Close();
            }
        }

        private void InitializeComponent()
        {
            Text = "Ügyfelek";
            Name = "partnersForm";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(980, 620);

            var searchLabel = new Label { Text = "Keresés:", Location = new Point(10, 13), AutoSize = true };
            searchBox = new TextBox { Name = "searchBox", Location = new Point(75, 10), Size = new Size(300, 20) };
            searchBox.TextChanged += (s, e) => applyFilter();

            partnersView = new DataGridView
            {
                Name = "partnersView",
                Location = new Point(10, 40),
                Size = new Size(560, 520),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoGenerateColumns = false,
                RowHeadersVisible = false
            };
            addColumn("id", "Kód", 50);
            addColumn("name", "Név", 200);
            addColumn("areacode", "Irsz.", 50);
            addColumn("city", "Helység", 100);
            addColumn("address", "Cím", 150);
            addColumn("taxnum", "Adószám", 100);
            partnersView.SelectionChanged += (s, e) => showSelected();
            partnersView.CellDoubleClick += (s, e) => { if (selectionMode && e.RowIndex >= 0) selectBtn_Click(s, e); };
            // Az ügyfél bizonylatai: a bizonylatlisták a kiválasztott ügyfélre szűkítve nyílnak.
            var documentsMenu = new ContextMenuStrip { Name = "documentsMenu" };
            documentsMenu.Items.Add("Számlák", null, (s, e) => openDocuments(id => new archiveForm(FilterMode.PartnerFilter, id)));
            documentsMenu.Items.Add("Bevételi bizonylatok", null, (s, e) => openDocuments(id => new receiveDocsForm(FilterMode.PartnerFilter, id)));
            documentsMenu.Items.Add("Szállítólevelek", null, (s, e) => openDocuments(id => new DeliveryNoteCollectionForm(FilterMode.PartnerFilter, id)));
            documentsMenu.Items.Add("Árajánlatok", null, (s, e) => openDocuments(id => new PriceOfferCollectionForm(FilterMode.PartnerFilter, id)));
            documentsMenu.Items.Add("Díjbekérők", null, (s, e) => openDocuments(id => new ProFormaCollectionForm(FilterMode.PartnerFilter, id)));
            partnersView.ContextMenuStrip = documentsMenu;

            editPanel = new TableLayoutPanel
            {
                Name = "editPanel",
                Location = new Point(580, 40),
                Size = new Size(390, 520),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right,
                ColumnCount = 2,
                AutoScroll = true
            };
            editPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140));
            editPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            for (int i = 0; i < columns.GetLength(0); i++)
            {
                var box = new TextBox { Name = columns[i, 0] + "Box", Dock = DockStyle.Fill };
                fields.Add(columns[i, 0], box);
                editPanel.Controls.Add(new Label { Text = columns[i, 1] + ":", AutoSize = true, Anchor = AnchorStyles.Left });
                editPanel.Controls.Add(box);
            }
            paymethodBox = new ComboBox { Name = "paymethodBox", Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            // A partner fizetési módja 1-től számozott, a 0 azt jelenti, hogy nincs megadva.
            paymethodBox.Items.Add("(nincs)");
            paymethodBox.Items.AddRange(Constants.paymethodTypes);
            paymethodBox.SelectedIndex = 0;
            editPanel.Controls.Add(new Label { Text = "Fizetési mód:", AutoSize = true, Anchor = AnchorStyles.Left });
            editPanel.Controls.Add(paymethodBox);

            newBtn = addButton("newBtn", "Új", 10, newBtn_Click);
            saveBtn = addButton("saveBtn", "Mentés", 100, saveBtn_Click);
            deleteBtn = addButton("deleteBtn", "Törlés", 190, deleteBtn_Click);
            exportBtn = addButton("exportBtn", "Export", 280, exportBtn_Click);
            phonesBtn = addButton("phonesBtn", "Telefonok", 370, phonesBtn_Click);
            phonesBtn.Visible = Settings.Module.PhoneFleet;
            selectBtn = addButton("selectBtn", "Kiválaszt", 790, selectBtn_Click);
            selectBtn.Visible = selectionMode;
            closeBtn = addButton("closeBtn", "Bezárás", 880, (s, e) => Close());
            closeBtn.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { searchLabel, searchBox, partnersView, editPanel });
            CancelButton = closeBtn;
        }

        private void addColumn(string property, string header, int width)
        {
            partnersView.Columns.Add(new DataGridViewTextBoxColumn { Name = property, DataPropertyName = property, HeaderText = header, Width = width });
        }

        private Button addButton(string name, string text, int x, EventHandler click)
        {
            var button = new Button { Name = name, Text = text, Location = new Point(x, 575), Size = new Size(85, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            // Buttons placed past x = 700 are anchored to the right, so they stay at the right
            // edge when the form is resized.
            if (x > 700) button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Újraolvassa az ügyfeleket, és ha megadták, a megadott kódú sort jelöli ki.
        /// </summary>
        private bool loadPartners(int selectId = -1)
        {
            // A new DataSet on each load, so the editedRow from before the reload is replaced by
            // showSelected below.
            partnersDataSet = new DataSet();
            if (!DB.Interface.readPartners(partnersDataSet)) return false;
            partnersView.DataSource = partnersDataSet.Tables["partners"].DefaultView;
            // Applies the current search text to the new view.
            applyFilter();
            if (selectId >= 0)
            {
                // Only rows that pass the current filter are scanned, so a partner hidden by the
                // search is not selected.
                foreach (DataGridViewRow row in partnersView.Rows)
                {
                    if (Convert.ToInt32(((DataRowView)row.DataBoundItem).Row["id"]) == selectId)
                    {
                        partnersView.CurrentCell = row.Cells[0];
                        break;
                    }
                }
            }
            // Fills the panel and editedRow from whichever row is current now, or clears them when
            // there is none.
            showSelected();
            return true;
        }

        private void applyFilter()
        {
            // Before the first successful read the table does not exist, for example when the
            // search box changes early.
            if (partnersDataSet.Tables["partners"] == null) return;
            // Makes the search text literal inside LIKE: quotes are doubled, and [, * and % are
            // wrapped in brackets; "50%" becomes "50[%]".
            string text = searchBox.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            // An empty search removes the filter. Otherwise a row matches if the name, city,
            // address, tax number or the id as text contains the search text.
            partnersDataSet.Tables["partners"].DefaultView.RowFilter = text.Length == 0 ? "" :
                string.Format("name LIKE '%{0}%' OR city LIKE '%{0}%' OR address LIKE '%{0}%' OR taxnum LIKE '%{0}%' OR CONVERT(id, 'System.String') LIKE '%{0}%'", text);
        }

        /// <summary>
        /// A lista kijelölt sorát tölti a szerkesztő mezőibe.
        /// </summary>
        private void showSelected()
        {
            // With no current row or no bound item, the panel is cleared and editedRow becomes
            // null, so a later save adds a new partner.
            if (partnersView.CurrentRow == null || partnersView.CurrentRow.DataBoundItem == null)
            {
                clearFields();
                return;
            }
            editedRow = ((DataRowView)partnersView.CurrentRow.DataBoundItem).Row;
            foreach (var field in fields)
                field.Value.Text = editedRow[field.Key].ToString();
            // A NULL payment method counts as 0; a stored value outside the combo's range also
            // falls back to index 0.
            int paymethod = editedRow["defaultpaymethod"] == DBNull.Value ? 0 : Convert.ToInt32(editedRow["defaultpaymethod"]);
            // The combo holds the "(nincs)" item followed by Constants.paymethodTypes, so a stored
            // 2 selects the second real payment method.
            paymethodBox.SelectedIndex = paymethod >= 0 && paymethod < paymethodBox.Items.Count ? paymethod : 0;
        }

        private void clearFields()
        {
            editedRow = null;
            foreach (var field in fields)
                field.Value.Text = "";
            // Reset to "0" rather than left empty, so that saving a new partner passes the number
            // check on the discount.
            fields["defaultdiscount"].Text = "0";
            paymethodBox.SelectedIndex = 0;
        }

        private void newBtn_Click(object sender, EventArgs e)
        {
            partnersView.ClearSelection();
            // Runs after ClearSelection, because the SelectionChanged handler may refill the panel
            // from the current row.
            clearFields();
            fields["name"].Focus();
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (fields["name"].Text.Trim() == "")
            {
                MessageBox.Show("Az ügyfél nevét meg kell adni!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                fields["name"].Focus();
                return;
            }
            double discount;
            // A comma is turned into a point and the text is parsed with the invariant culture, so
            // "12,5" and "12.5" both give 12.5.
            if (!double.TryParse(fields["defaultdiscount"].Text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out discount))
            {
                MessageBox.Show("Az engedmény nem szám!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                fields["defaultdiscount"].Focus();
                return;
            }

            DataTable table = partnersDataSet.Tables["partners"];
            // With no edited row a detached new row is made; otherwise the existing row is changed
            // in place.
            DataRow row = editedRow ?? table.NewRow();
            foreach (var field in fields)
            {
                if (field.Key != "defaultdiscount")
                    row[field.Key] = field.Value.Text.Trim();
            }
            row["defaultdiscount"] = discount;
            // The combo index is stored as the payment method code.
            row["defaultpaymethod"] = paymethodBox.SelectedIndex;
            // The address column is not among the edit fields; this line rebuilds it from the
            // address parts on every save.
            row["address"] = Util.CombineAddress(fields["address_kozterulet_neve"].Text, fields["address_kozterulet_jellege"].Text,
                fields["address_hazszam"].Text, fields["address_epulet"].Text, fields["address_lepcsohaz"].Text,
                fields["address_szint"].Text, fields["address_ajto"].Text).Trim();
            if (editedRow == null)
                table.Rows.Add(row);

            // -1 marks a new partner; a non-negative write result is then taken as its id.
            int id = editedRow == null ? -1 : Convert.ToInt32(row["id"]);
            int result = DB.Interface.writePartners(partnersDataSet);
            if (result >= 0 && id == -1)
                id = result;
            // Reloads and selects the partner with this id; when the id is still -1, no row is
            // selected.
            loadPartners(id);
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            if (editedRow == null) return;
            if (MessageBox.Show("Biztosan törli a kiválasztott ügyfelet?\n" + editedRow["name"], "Törlés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            DataRow row = editedRow;
            // The id is read before Delete, because the fields of a deleted row can no longer be
            // read.
            int id = Convert.ToInt32(row["id"]);
            // A kijelölést a törlés előtt kell levenni, különben a lista a már nem létező
            // sorra hivatkozik (Mono).
            partnersView.CurrentCell = null;
            row.Delete();
            // The partner's phones are deleted only when the partner deletion was written
            // successfully.
            if (DB.Interface.writePartners(partnersDataSet) >= 0)
                DB.Interface.deletePhonesByPartner(id);
            loadPartners();
        }

        private void exportBtn_Click(object sender, EventArgs e)
        {
            // The export form gets the DataSet as currently loaded.
            using (var export = new ExportPartnersForm(partnersDataSet))
                export.ShowDialog(this);
        }

        private void phonesBtn_Click(object sender, EventArgs e)
        {
            // Needs a partner that is already stored; a row in the Added state has no database id
            // yet.
            if (editedRow == null || editedRow.RowState == DataRowState.Added) return;
            Util.HandleForm(new phoneDataForm(Document.PartnerFromDataRow(editedRow)), this);
        }

        private void openDocuments(Func<int, Form> list)
        {
            if (editedRow == null || editedRow.RowState == DataRowState.Added) return;
            // The given factory gets the partner id; the context menu passes document-list
            // constructors that use PartnerFilter.
            Util.HandleForm(list(Convert.ToInt32(editedRow["id"])), this);
        }

        private void selectBtn_Click(object sender, EventArgs e)
        {
            if (editedRow == null)
            {
                MessageBox.Show("Nincs kiválasztott ügyfél!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Setting DialogResult to OK ends the modal dialog, and the caller reads
            // SelectedPartner.
            SelectedPartner = Document.PartnerFromDataRow(editedRow);
            DialogResult = DialogResult.OK;
        }
    }
}

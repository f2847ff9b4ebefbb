/*
 * Implements a modal partner picker built in code. Each time it is shown, it reads the partner
 * table into a fresh DataSet, binds the grid to that table's default view and clears the search
 * box. Typing rebuilds the view's RowFilter, so the grid narrows without another database read,
 * and the Down arrow moves focus into the grid. OK, Enter or a double-click on a data row turns
 * the grid's current row into a Partner through Document.PartnerFromDataRow and closes with
 * DialogResult.OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo.SharedControls
{
    /// <summary>
    /// Partner választó a bizonylatokhoz. Egy példányt használnak újra a hívók, ezért minden
    /// megjelenéskor újraolvassa a partnereket és törli a keresést. OK után a SelectedPartner a
    /// kiválasztott partner.
    /// </summary>
    public class selectPartnerForm : ExtendedForm
    {
        private TextBox searchBox;
        private DataGridView partnersView;
        private Button okBtn;
        private Button cancelBtn;
        /// <summary>
        /// Replaced on every Shown; applyFilter returns early until a read has produced a
        /// "partners" table.
        /// </summary>
        private DataSet partnersDataSet;

        /// <summary>
        /// Not cleared on Shown, so after a Cancel on a reused instance it still holds the earlier
        /// pick; read it only after OK.
        /// </summary>
        public Partner SelectedPartner { get; private set; }

        public selectPartnerForm()
        {
            Text = "Partner kiválasztása";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(760, 460);

            var searchLabel = new Label { Text = "Keresés:", Location = new Point(10, 13), AutoSize = true };
            searchBox = new TextBox { Location = new Point(75, 10), Size = new Size(300, 20) };
            // Also fires when the Shown handler clears the text.
            searchBox.TextChanged += (s, e) => applyFilter();
            searchBox.KeyDown += searchBox_KeyDown;

            partnersView = new DataGridView
            {
                Location = new Point(10, 40),
                Size = new Size(740, 370),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoGenerateColumns = false,
                RowHeadersVisible = false
            };
            addColumn("id", "Kód", 60);
            addColumn("name", "Név", 250);
            addColumn("areacode", "Irsz.", 60);
            addColumn("city", "Város", 130);
            addColumn("address", "Cím", 200);
            addColumn("taxnum", "Adószám", 110);
            // RowIndex is -1 for the column header row, so double-clicking a header does not
            // select.
            partnersView.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) okBtn_Click(s, e); };

            okBtn = new Button { Text = "OK", Location = new Point(570, 420), Size = new Size(85, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            okBtn.Click += okBtn_Click;
            cancelBtn = new Button { Text = "Mégse", Location = new Point(665, 420), Size = new Size(85, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };

            Controls.AddRange(new Control[] { searchLabel, searchBox, partnersView, okBtn, cancelBtn });
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
            Shown += selectPartnerForm_Shown;
        }

        private void addColumn(string property, string header, int width)
        {
            // DataPropertyName binds the column to the partners table column of that name; with
            // AutoGenerateColumns off, only these six columns appear.
            partnersView.Columns.Add(new DataGridViewTextBoxColumn { Name = property, DataPropertyName = property, HeaderText = header, Width = width });
        }

        private void selectPartnerForm_Shown(object sender, EventArgs e)
        {
            partnersDataSet = new DataSet();
            // On a failed read the grid keeps its previous data source (none on first show), and
            // the search box keeps its text.
            if (!DB.Interface.readPartners(partnersDataSet)) return;
            partnersView.DataSource = partnersDataSet.Tables["partners"].DefaultView;
            // Clearing the text raises TextChanged, which already filters; the explicit call
            // covers the case where the box was already empty and no event fires.
            searchBox.Text = "";
            applyFilter();
            searchBox.Focus();
        }

        private void applyFilter()
        {
            if (partnersDataSet == null || partnersDataSet.Tables["partners"] == null) return;
            // Escapes the text for a LIKE literal: a quote is doubled, and [, * and % are wrapped
            // in brackets so they match literally, e.g. "50%" becomes "50[%]". The "[" replacement
            // runs first so the brackets added afterwards are not escaped again.
            string text = searchBox.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            // Matches the text anywhere in name, city, tax number or the id as text, so "12" also
            // matches id 112. Empty text removes the filter.
            partnersDataSet.Tables["partners"].DefaultView.RowFilter = text.Length == 0 ? "" :
                string.Format("name LIKE '%{0}%' OR city LIKE '%{0}%' OR taxnum LIKE '%{0}%' OR CONVERT(id, 'System.String') LIKE '%{0}%'", text);
        }

        private void searchBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Only when the grid has rows, so Down is not swallowed when the filter leaves
            // nothing.
            if (e.KeyCode == Keys.Down && partnersView.Rows.Count > 0)
            {
                partnersView.Focus();
                e.Handled = true;
            }
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the filter leaves no rows or the read failed.
            if (partnersView.CurrentRow == null)
            {
                MessageBox.Show("Nincs kiválasztott partner!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // DataBoundItem is a DataRowView because the grid is bound to the table's DefaultView.
            SelectedPartner = Document.PartnerFromDataRow(((DataRowView)partnersView.CurrentRow.DataBoundItem).Row);
            DialogResult = DialogResult.OK;
        }
    }
}

/*
 * Lists NAV data rows in a grid where only the name, printed text and description columns can be
 * edited and the others are read-only. Save commits the current cell edit, writes the DataSet
 * through DB.Interface and reloads it. If the first read fails, the constructor sets forceclose
 * and closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo.DataForms
{
    /// <summary>
    /// NAV adatok (a számlák és tételek extra adatai): lista, a megnevezés, a nyomtatott szöveg és
    /// a leírás szerkeszthető. A kulcs, a kategória és a típus a programhoz kötött, ezért csak
    /// olvasható. A változások a Mentés gombbal kerülnek az adatbázisba.
    /// </summary>
    public class navDataForm : ExtendedForm
    {
        internal DataSet navDataSet;
        private DataGridView navDataView;
        private Button saveBtn, closeBtn;

        public navDataForm()
        {
            InitializeComponent();

            if (!loadNavdata())
            {
                forceclose = true;
                Close();
            }
        }

        private void InitializeComponent()
        {
            Text = "NAV adatok";
            Name = "navDataForm";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(980, 520);

            navDataView = new DataGridView
            {
                Name = "navDataView",
                Location = new Point(10, 10),
                Size = new Size(960, 460),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
                MultiSelect = false,
                AutoGenerateColumns = false
            };
            addColumn("name", "Megnevezés", 200, false);
            addColumn("category", "Kategória", 140, true);
            addColumn("key", "Kulcs", 160, true);
            addColumn("type", "Típus", 60, true);
            addColumn("printtext", "Nyomtatott szöveg", 200, false);
            addColumn("printtext_default", "Alapértelmezett szöveg", 200, true);
            addColumn("description", "Leírás", 250, false);

            saveBtn = new Button { Name = "saveBtn", Text = "Mentés", Location = new Point(795, 480), Size = new Size(85, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            saveBtn.Click += saveBtn_Click;
            closeBtn = new Button { Name = "closeBtn", Text = "Bezárás", Location = new Point(885, 480), Size = new Size(85, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            closeBtn.Click += (s, e) => Close();

            Controls.AddRange(new Control[] { navDataView, saveBtn, closeBtn });
            CancelButton = closeBtn;
        }

        private void addColumn(string property, string header, int width, bool readOnly)
        {
            // The column Name equals the data property, so a column can be found by its database
            // field name.
            navDataView.Columns.Add(new DataGridViewTextBoxColumn { Name = property, DataPropertyName = property, HeaderText = header, Width = width, ReadOnly = readOnly });
        }

        private bool loadNavdata()
        {
            navDataSet = new DataSet();
            if (!DB.Interface.readNavdata(navDataSet)) return false;
            navDataView.DataSource = navDataSet.Tables["navdata"];
            return true;
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            navDataView.EndEdit();
            // The reload that follows runs whatever this returns, so the grid ends up showing the
            // stored rows.
            DB.Interface.writeNavdata(navDataSet);
            loadNavdata();
        }
    }
}

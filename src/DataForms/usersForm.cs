/*
 * Manages user accounts with a read-only grid of non-deleted users beside an edit panel. Selecting
 * a row runs showSelected, which copies it into the fields and sets editedRow. The New button
 * leaves editedRow null so the next Save inserts a row instead of updating one. Save validates the
 * fields, writes the DataSet through writeUsers and reloads it, selecting the saved user by id.
 * Delete only sets the deleted flag and writes, so the row stays in the table but drops out of the
 * filtered view.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo.DataForms
{
    /// <summary>
    /// Felhasználók: új felhasználó, módosítás, törlés. A jelszót a bejelentkezés módján,
    /// Constants.hashPass(azonosító, jelszó) alakban tárolja. A törölt felhasználó sora megmarad
    /// (deleted = 1), mert a bizonylatok hivatkoznak rá.
    /// </summary>
    public class usersForm : ExtendedForm
    {
        /// <summary>
        /// Replaced on every load, so editedRow must be taken again from the new rows, which
        /// loadUsers does by calling showSelected.
        /// </summary>
        private DataSet usersDataSet;
        /// <summary>
        /// A szerkesztett sor; null, ha új felhasználót viszünk fel.
        /// </summary>
        private DataRow editedRow;

        private DataGridView usersView;
        private TextBox identBox, nameBox, passBox, pass2Box;
        private CheckBox adminBox;
        private Button newBtn, saveBtn, deleteBtn, closeBtn;

        public usersForm()
        {
            InitializeComponent();

            // loadUsers fills the text boxes, so the controls must be built first.
            if (!loadUsers())
            {
                forceclose = true;
                Close();
            }
        }

        private void InitializeComponent()
        {
            Text = "Felhasználók";
            Name = "usersForm";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(700, 400);

            usersView = new DataGridView
            {
                Name = "usersView",
                Location = new Point(10, 10),
                Size = new Size(380, 340),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoGenerateColumns = false,
                RowHeadersVisible = false
            };
            usersView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "ident", HeaderText = "Azonosító", Width = 130 });
            usersView.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "name", HeaderText = "Név", Width = 200 });
            usersView.SelectionChanged += (s, e) => showSelected();

            var editPanel = new TableLayoutPanel { Location = new Point(400, 10), Size = new Size(290, 170), Anchor = AnchorStyles.Top | AnchorStyles.Right, ColumnCount = 2 };
            editPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            editPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            identBox = addField(editPanel, "identBox", "Azonosító:");
            nameBox = addField(editPanel, "nameBox", "Név:");
            passBox = addField(editPanel, "passBox", "Jelszó:");
            passBox.UseSystemPasswordChar = true;
            pass2Box = addField(editPanel, "pass2Box", "Jelszó újra:");
            pass2Box.UseSystemPasswordChar = true;
            adminBox = new CheckBox { Name = "adminBox", Text = "Adminisztrátor", AutoSize = true };
            editPanel.Controls.Add(new Label());
            editPanel.Controls.Add(adminBox);
            var passInfo = new Label { Text = "Meglévő felhasználónál üresen hagyva a jelszó nem változik.", Location = new Point(400, 185), Size = new Size(290, 30), Anchor = AnchorStyles.Top | AnchorStyles.Right };

            newBtn = addButton("newBtn", "Új", 10, newBtn_Click);
            saveBtn = addButton("saveBtn", "Mentés", 100, saveBtn_Click);
            deleteBtn = addButton("deleteBtn", "Törlés", 190, deleteBtn_Click);
            closeBtn = addButton("closeBtn", "Bezárás", 605, (s, e) => Close());
            closeBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            closeBtn.DialogResult = DialogResult.Cancel;

            Controls.AddRange(new Control[] { usersView, editPanel, passInfo });
            CancelButton = closeBtn;
        }

        /// <summary>
        /// The two-column panel fills cells in order, so each call puts the label in the first
        /// column and the box in the second, and the call order sets the row order.
        /// </summary>
        private TextBox addField(TableLayoutPanel panel, string name, string label)
        {
            var box = new TextBox { Name = name, Dock = DockStyle.Fill };
            panel.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(box);
            return box;
        }

        private Button addButton(string name, string text, int x, EventHandler click)
        {
            var button = new Button { Name = name, Text = text, Location = new Point(x, 360), Size = new Size(85, 30), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// The default -1 selects nothing explicitly; loadUsers(7) makes the user with id 7 current
        /// if it passes the filter.
        /// </summary>
        private bool loadUsers(int selectId = -1)
        {
            usersDataSet = new DataSet();
            if (!DB.Interface.readUsers(usersDataSet)) return false;
            DataView view = usersDataSet.Tables["users"].DefaultView;
            // The filter follows the column's type: a bool column is compared with false, any
            // other with 0.
            view.RowFilter = usersDataSet.Tables["users"].Columns["deleted"].DataType == typeof(bool) ? "deleted = false" : "deleted = 0";
            usersView.DataSource = view;
            if (selectId >= 0)
            {
                foreach (DataGridViewRow row in usersView.Rows)
                {
                    if (Convert.ToInt32(((DataRowView)row.DataBoundItem).Row["id"]) == selectId)
                    {
                        // Making a cell of this row current makes it the CurrentRow that
                        // showSelected reads below.
                        usersView.CurrentCell = row.Cells[0];
                        break;
                    }
                }
            }
            // Refreshes editedRow and the fields from whatever row is current after the rebind.
            showSelected();
            return true;
        }

        private void showSelected()
        {
            // The password fields are always emptied, so a stored hash is never shown and a blank
            // field means keep the old password.
            passBox.Text = "";
            pass2Box.Text = "";
            if (usersView.CurrentRow == null || usersView.CurrentRow.DataBoundItem == null)
            {
                clearFields();
                return;
            }
            editedRow = ((DataRowView)usersView.CurrentRow.DataBoundItem).Row;
            identBox.Text = editedRow["ident"].ToString();
            // A jelszó az azonosítóval együtt kódolt, ezért meglévő felhasználó azonosítója nem
            // módosítható.
            identBox.ReadOnly = true;
            nameBox.Text = editedRow["name"].ToString();
            // Only a value whose text is "1" checks the box.
            adminBox.Checked = editedRow["admin"].ToString() == "1";
        }

        private void clearFields()
        {
            editedRow = null;
            identBox.Text = "";
            identBox.ReadOnly = false;
            nameBox.Text = "";
            passBox.Text = "";
            pass2Box.Text = "";
            adminBox.Checked = false;
        }

        private void newBtn_Click(object sender, EventArgs e)
        {
            usersView.ClearSelection();
            // Runs after ClearSelection so that editedRow ends up null and the next Save inserts.
            clearFields();
            identBox.Focus();
        }

        private void saveBtn_Click(object sender, EventArgs e)
        {
            string ident = identBox.Text.Trim();
            if (ident == "" || nameBox.Text.Trim() == "")
            {
                MessageBox.Show("Az azonosítót és a nevet meg kell adni!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (passBox.Text != pass2Box.Text)
            {
                MessageBox.Show("A két jelszó nem egyezik!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                passBox.Focus();
                return;
            }

            DataTable table = usersDataSet.Tables["users"];
            // Only new users are checked. The table also holds deleted users, so their idents
            // count as taken. Quotes are doubled, so a'b becomes 'a''b' in the filter.
            if (editedRow == null && table.Select("ident = '" + ident.Replace("'", "''") + "'").Length != 0)
            {
                MessageBox.Show("Ez az azonosító már foglalt!", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                identBox.Focus();
                return;
            }

            // An existing user is changed in place in the DataSet; a new row is filled first and
            // added below.
            DataRow row = editedRow ?? table.NewRow();
            if (editedRow == null)
            {
                row["ident"] = ident;
                row["deleted"] = 0;
                // Set only when the table has this column.
                if (table.Columns.Contains("mobile_settings"))
                    row["mobile_settings"] = "";
            }
            row["name"] = nameBox.Text.Trim();
            row["admin"] = adminBox.Checked ? 1 : 0;
            // Új felhasználónál az üres jelszó is jelszó; meglévőnél az üres mező a régit hagyja.
            if (editedRow == null || passBox.Text != "")
                row["password"] = Constants.hashPass(row["ident"].ToString(), passBox.Text);
            // The row joins the table only after all its fields are set.
            if (editedRow == null)
                table.Rows.Add(row);

            // An existing user keeps its id. A new one stays -1 unless writeUsers returns a
            // non-negative value, which is taken as its id: a result of 12 reloads with
            // loadUsers(12).
            int id = editedRow == null ? -1 : Convert.ToInt32(row["id"]);
            int result = DB.Interface.writeUsers(usersDataSet);
            if (result >= 0 && id == -1)
                id = result;
            loadUsers(id);
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            // Does nothing without a selected existing user, for example right after New.
            if (editedRow == null) return;
            if (MessageBox.Show("Biztosan törli a kiválasztott felhasználót?\n" + editedRow["ident"], "Törlés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            DataRow row = editedRow;
            // A kijelölést a törlés előtt kell levenni, különben a lista a már nem létező
            // sorra hivatkozik (Mono).
            usersView.CurrentCell = null;
            // The row is kept and only flagged, so the filter in loadUsers hides it.
            row["deleted"] = 1;
            DB.Interface.writeUsers(usersDataSet);
            // Reloaded without an id, so no row is explicitly reselected.
            loadUsers();
        }
    }
}

/*
 * Lists one product's serial numbers read from the factorynums table and works in one of two modes
 * set in the constructor. In select mode the list allows multiple selection and the edit panel is
 * hidden. OK then checks the selection count against quantity and copies the selected strings into
 * selectedFactorynum. In edit mode the list allows a single selection, and additions and deletions
 * go to the in-memory DataSet rows and the list box together. OK then writes the DataSet back
 * through writeFactoryNums. Success closes with DialogResult.OK, and the close button closes with
 * Cancel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo.StockControls
{
    /// <summary>
    /// Egy termék gyári számai (factorynums tábla). Kiválasztó módban (kimenő bizonylat tétele) a
    /// kijelölt gyári számokat adja vissza selectedFactorynum-ban, DialogResult.OK-val; szerkesztő
    /// módban (terméktörzs) a gyári számok felvehetők és törölhetők. Az inputFactoryNumsForm a
    /// bejövő párja.
    /// </summary>
    public class factoryNumsForm : ExtendedForm
    {
        /// <summary>
        /// A kiválasztott gyári számok (csak OK után érvényes).
        /// </summary>
        public string[] selectedFactorynum;

        /// <summary>
        /// Holds the "factorynums" table; in edit mode it carries added and deleted rows until
        /// writeFactoryNums saves them.
        /// </summary>
        private DataSet factoryNumDataSet;
        /// <summary>
        /// Stamped on every row added in edit mode.
        /// </summary>
        private int productid;
        private bool selectMode;
        /// <summary>
        /// Kiválasztó módban pontosan ennyi gyári számot kell kijelölni; 0 = tetszőleges számút.
        /// </summary>
        private int quantity;

        #region Designer code

        private System.ComponentModel.IContainer components = null;
        private Panel headerPanel;
        private Label formTitle;
        private Panel subTitlePanel;
        private Label productLabel;
        private Label formSubTitle;
        private ListBox factoryNumsBox;
        private Panel editPanel;
        private TextBox newFacNumBox;
        private Button addFacNumBtn;
        private Button delFacNumBtn;
        private Panel footerPanel;
        private SmallControlButton okBtn;
        private SmallControlButton closeBtn;

        #endregion

        /// <param name="productid">A termék azonosítója.</param>
        /// <param name="productname">A termék neve (fejléc).</param>
        /// <param name="selectMode">true: kiválasztás bizonylathoz, false: a gyári számok szerkesztése.</param>
        /// <param name="quantity">Kiválasztáskor a kötelező darabszám, 0 = tetszőleges.</param>
        public factoryNumsForm(int productid, string productname, bool selectMode, int quantity)
        {
            InitializeComponent();
            this.productid = productid;
            this.selectMode = selectMode;
            this.quantity = quantity;
            this.formSubTitle.Text = productname;
            this.factoryNumDataSet = new DataSet();

            // Olvasási hibánál az ablak bezárja (és eldobja) magát; a hívók az IsDisposed-ot nézik.
            if (!DB.Interface.readFactoryNums(factoryNumDataSet, new int[] { productid }))
            {
                this.Close();
                return;
            }
            loadFactoryNums();

            if (selectMode)
            {
                this.formTitle.Text = "Gyári számok kiválasztása";
                this.Text = "Gyári számok kiválasztása";
                this.editPanel.Visible = false;
                this.okBtn.ButtonText = "Kiválaszt";
            }
            else
            {
                // Overrides the MultiExtended mode set in InitializeComponent, since deletion
                // works on the single SelectedItem.
                this.factoryNumsBox.SelectionMode = SelectionMode.One;
                this.okBtn.ButtonText = "Mentés";
            }
        }

        private void loadFactoryNums()
        {
            factoryNumsBox.Items.Clear();
            // Deleted rows are skipped because their current column values cannot be read.
            foreach (DataRow row in factoryNumDataSet.Tables["factorynums"].Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                    factoryNumsBox.Items.Add(row["factorynum"].ToString());
            }
        }

        #region Control Events

        private void okBtn_Click(object sender, EventArgs e)
        {
            if (selectMode)
            {
                if (factoryNumsBox.SelectedItems.Count == 0)
                {
                    MessageBox.Show("Nincs gyári szám kijelölve.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // With quantity 0 any non-empty selection passes; with quantity 3 and two items
                // selected, the error is shown and the form stays open.
                if (quantity > 0 && factoryNumsBox.SelectedItems.Count != quantity)
                {
                    MessageBox.Show(quantity + " db gyári számot kell kijelölni.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                List<string> selected = new List<string>();
                foreach (object item in factoryNumsBox.SelectedItems)
                    selected.Add(item.ToString());
                selectedFactorynum = selected.ToArray();
            }
            else
            {
                // A negative result counts as failure; the form stays open with the changes still
                // in the DataSet.
                if (DB.Interface.writeFactoryNums(factoryNumDataSet) < 0)
                    return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void closeBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void addFacNumBtn_Click(object sender, EventArgs e)
        {
            string factorynum = newFacNumBox.Text.Trim();
            // Whitespace-only input adds nothing; the duplicate check below compares exact
            // strings, so "ab1" and "AB1" are different numbers.
            if (factorynum.Length == 0) return;
            // Egy gyári szám egy terméknél csak egyszer szerepelhet.
            if (factoryNumsBox.Items.Contains(factorynum))
            {
                MessageBox.Show("Ez a gyári szám már szerepel a listában.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The new row is in Added state and is saved with the rest of the DataSet on OK.
            DataRow row = factoryNumDataSet.Tables["factorynums"].NewRow();
            row["productid"] = productid;
            row["factorynum"] = factorynum;
            factoryNumDataSet.Tables["factorynums"].Rows.Add(row);
            factoryNumsBox.Items.Add(factorynum);
            // Clearing and refocusing lets numbers be entered one after another with Enter.
            newFacNumBox.Text = "";
            newFacNumBox.Focus();
        }

        private void delFacNumBtn_Click(object sender, EventArgs e)
        {
            if (factoryNumsBox.SelectedItem == null) return;
            string factorynum = factoryNumsBox.SelectedItem.ToString();
            // Marks only the first live row with that text. Deleting a row added since loading
            // removes it from the table outright, which would break the enumeration, so the loop
            // stops there.
            foreach (DataRow row in factoryNumDataSet.Tables["factorynums"].Rows)
            {
                if (row.RowState != DataRowState.Deleted && row["factorynum"].ToString() == factorynum)
                {
                    row.Delete();
                    break;
                }
            }
            // The list item goes too, matching loadFactoryNums, which never lists deleted rows.
            factoryNumsBox.Items.Remove(factoryNumsBox.SelectedItem);
        }

        private void newFacNumBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                addFacNumBtn_Click(sender, e);
                // SuppressKeyPress also marks the key handled, so the Enter does not reach the
                // text box as a keystroke.
                e.SuppressKeyPress = true;
            }
        }

        private void factoryNumsBox_DoubleClick(object sender, EventArgs e)
        {
            // Limited to select mode, so a double-click while editing does not save.
            if (selectMode && factoryNumsBox.SelectedItems.Count > 0)
                okBtn_Click(sender, e);
        }

        #endregion

        #region Designer Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking is laid out from the last-added control: the header, then the subtitle at the
        /// top, the footer, then the edit panel at the bottom, and the list fills the rest;
        /// changing the Controls.Add order changes this stacking.
        /// </summary>
        private void InitializeComponent()
        {
            this.headerPanel = new Panel();
            this.formTitle = new Label();
            this.subTitlePanel = new Panel();
            this.productLabel = new Label();
            this.formSubTitle = new Label();
            this.factoryNumsBox = new ListBox();
            this.editPanel = new Panel();
            this.newFacNumBox = new TextBox();
            this.addFacNumBtn = new Button();
            this.delFacNumBtn = new Button();
            this.footerPanel = new Panel();
            this.okBtn = new SmallControlButton();
            this.closeBtn = new SmallControlButton();
            this.headerPanel.SuspendLayout();
            this.subTitlePanel.SuspendLayout();
            this.editPanel.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.headerPanel.Controls.Add(this.formTitle);
            this.headerPanel.Dock = DockStyle.Top;
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new Size(364, 65);
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = Color.Transparent;
            this.formTitle.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new Point(15, 21);
            this.formTitle.Name = "formTitle";
            this.formTitle.Text = "Gyári számok";
            // 
            // subTitlePanel
            // 
            this.subTitlePanel.BackgroundImage = global::Szamlazo.Properties.Resources.bar35;
            this.subTitlePanel.Controls.Add(this.formSubTitle);
            this.subTitlePanel.Controls.Add(this.productLabel);
            this.subTitlePanel.Dock = DockStyle.Top;
            this.subTitlePanel.Name = "subTitlePanel";
            this.subTitlePanel.Size = new Size(364, 35);
            // 
            // productLabel
            // 
            this.productLabel.AutoSize = true;
            this.productLabel.BackColor = Color.Transparent;
            this.productLabel.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.productLabel.Location = new Point(7, 10);
            this.productLabel.Name = "productLabel";
            this.productLabel.Text = "Termék:";
            // 
            // formSubTitle
            // 
            this.formSubTitle.AutoSize = true;
            this.formSubTitle.BackColor = Color.Transparent;
            this.formSubTitle.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            this.formSubTitle.Location = new Point(72, 10);
            this.formSubTitle.Name = "formSubTitle";
            // 
            // factoryNumsBox
            // 
            this.factoryNumsBox.Dock = DockStyle.Fill;
            this.factoryNumsBox.IntegralHeight = false;
            this.factoryNumsBox.Name = "factoryNumsBox";
            this.factoryNumsBox.SelectionMode = SelectionMode.MultiExtended;
            this.factoryNumsBox.TabIndex = 0;
            this.factoryNumsBox.DoubleClick += new EventHandler(this.factoryNumsBox_DoubleClick);
            // 
            // editPanel
            // 
            this.editPanel.Controls.Add(this.newFacNumBox);
            this.editPanel.Controls.Add(this.addFacNumBtn);
            this.editPanel.Controls.Add(this.delFacNumBtn);
            this.editPanel.Dock = DockStyle.Bottom;
            this.editPanel.Name = "editPanel";
            this.editPanel.Size = new Size(364, 34);
            // 
            // newFacNumBox
            // 
            this.newFacNumBox.Location = new Point(8, 7);
            this.newFacNumBox.MaxLength = 50;
            this.newFacNumBox.Name = "newFacNumBox";
            this.newFacNumBox.Size = new Size(180, 20);
            this.newFacNumBox.TabIndex = 1;
            this.newFacNumBox.KeyDown += new KeyEventHandler(this.newFacNumBox_KeyDown);
            // 
            // addFacNumBtn
            // 
            this.addFacNumBtn.Location = new Point(194, 6);
            this.addFacNumBtn.Name = "addFacNumBtn";
            this.addFacNumBtn.Size = new Size(78, 22);
            this.addFacNumBtn.TabIndex = 2;
            this.addFacNumBtn.Text = "Hozzáad";
            this.addFacNumBtn.UseVisualStyleBackColor = true;
            this.addFacNumBtn.Click += new EventHandler(this.addFacNumBtn_Click);
            // 
            // delFacNumBtn
            // 
            this.delFacNumBtn.Location = new Point(278, 6);
            this.delFacNumBtn.Name = "delFacNumBtn";
            this.delFacNumBtn.Size = new Size(78, 22);
            this.delFacNumBtn.TabIndex = 3;
            this.delFacNumBtn.Text = "Töröl";
            this.delFacNumBtn.UseVisualStyleBackColor = true;
            this.delFacNumBtn.Click += new EventHandler(this.delFacNumBtn_Click);
            // 
            // footerPanel
            // 
            this.footerPanel.BackgroundImage = global::Szamlazo.Properties.Resources.footer59;
            this.footerPanel.Controls.Add(this.okBtn);
            this.footerPanel.Controls.Add(this.closeBtn);
            this.footerPanel.Dock = DockStyle.Bottom;
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Size = new Size(364, 59);
            // 
            // okBtn
            // 
            this.okBtn.BackColor = Color.Transparent;
            this.okBtn.ButtonImage = global::Szamlazo.Properties.Resources.check;
            this.okBtn.ButtonText = "OK";
            this.okBtn.HotKey = Keys.Enter | Keys.Control;
            this.okBtn.Location = new Point(276, 5);
            this.okBtn.MaximumSize = new Size(300, 50);
            this.okBtn.MinimumSize = new Size(0, 50);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new Size(80, 50);
            this.okBtn.TabIndex = 4;
            this.okBtn.UseHotKey = true;
            this.okBtn.ButtonClick += new EventHandler(this.okBtn_Click);
            // 
            // closeBtn
            // 
            this.closeBtn.BackColor = Color.Transparent;
            this.closeBtn.ButtonImage = global::Szamlazo.Properties.Resources.exit;
            this.closeBtn.ButtonText = "Bezár";
            this.closeBtn.HotKey = Keys.Escape;
            this.closeBtn.Location = new Point(6, 5);
            this.closeBtn.MaximumSize = new Size(300, 50);
            this.closeBtn.MinimumSize = new Size(0, 50);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new Size(80, 50);
            this.closeBtn.TabIndex = 5;
            this.closeBtn.UseHotKey = true;
            this.closeBtn.ButtonClick += new EventHandler(this.closeBtn_Click);
            // 
            // factoryNumsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(364, 460);
            this.Controls.Add(this.factoryNumsBox);
            this.Controls.Add(this.editPanel);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.subTitlePanel);
            this.Controls.Add(this.headerPanel);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(380, 300);
            this.Name = "factoryNumsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Gyári számok";
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.subTitlePanel.ResumeLayout(false);
            this.subTitlePanel.PerformLayout();
            this.editPanel.ResumeLayout(false);
            this.editPanel.PerformLayout();
            this.footerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

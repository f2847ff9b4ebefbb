/*
 * Collects one text entry per item of a product in a dialog, with an optional net and gross unit
 * purchase price. Entry boxes and their numbered labels are kept in two parallel lists: new pairs
 * are stacked under the last one, or created up front when a quantity is given, and pairs are
 * removed only from the end. On OK every box's text is copied, in screen order, into factoryNums
 * and DialogResult is set to OK. The caller then reads factoryNums and purchaseprice. Each price
 * box drops its currency suffix on focus; on leave it reparses, derives the other price from vat
 * and reformats both.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Szamlazo.StockControls
{    
    public class inputFactoryNumsForm : ExtendedForm
    {        
        /// <summary>
        /// Filled only when OK is clicked. After Cancel it stays empty.
        /// </summary>
        public List<string> factoryNums;        

        /// <summary>
        /// Index i of both lists belongs to the same row, and that row's label reads i+1. Entry 0
        /// is the designer's pair. addNewFacNumBox reads Count - 2, so it needs that entry to
        /// exist.
        /// </summary>
        List<Label> factoryNumsLabels;
        List<TextBox> factoryNumsBoxes;

        int quantity;
        /// <summary>
        /// Net unit price. Either price box's Leave handler overwrites it.
        /// </summary>
        public double purchaseprice;
        /// <summary>
        /// Percentage, so 27 means 27%. Only the four-argument constructor sets it; otherwise it is
        /// 0 and net equals gross.
        /// </summary>
        double vat;

        #region Control

        #region Designer code

        private System.ComponentModel.IContainer components = null;
        private TextBox facNumBox1;
        private Panel headerPanel;
        private Panel footerPanel;
        private Label formTitle;
        private PictureBox formLogo;
        private SmallControlButton okBtn;
        private SmallControlButton newFacNumBtn;
        private SmallControlButton closeBtn;
        private Panel panel1;
        private Label facNumLabel1;
        private Button delBtn;
        private Panel pricePanel;
        private Panel panel3;
        private Label label17;
        private TextBox purchaseTaxPriceBox;
        private Label label16;
        private TextBox purchasePriceBox;
        private Panel panel2;
        private Panel panel4;
        private Label label2;
        private Label formSubTitle;
        private Panel panel5;

        #endregion

        /// <summary>
        /// A positive quantity fixes the number of rows. The loop starts at 1 because the designer
        /// row already exists, so quantity 3 adds two rows for three in total. It then disables
        /// adding and deleting.
        /// </summary>
        public inputFactoryNumsForm(string productname, int quantity = 0)
        {
            InitializeComponent();
            this.quantity = quantity;

            // product name
            this.formSubTitle.Text = productname;

            // list of factorynums
            factoryNums = new List<string>();

            // panels
            factoryNumsBoxes = new List<TextBox>();
            factoryNumsBoxes.Add(this.facNumBox1);
            factoryNumsLabels = new List<Label>();
            factoryNumsLabels.Add(this.facNumLabel1);

            if (quantity > 0)
            {
                for (int i=1; i<quantity;i++)
                {
                    addNewFacNumBox();
                }

                this.newFacNumBtn.Enabled = false;
                this.delBtn.Enabled = false;
                this.delBtn.Visible = false;
            }
}
        
        /// <summary>
        /// Chains to the other constructor first, so the rows exist before the prices are shown.
        /// Gross is net * (1 + vat/100), for example 100 at 27 gives 127.00. The panel is visible
        /// only on this path.
        /// </summary>
        public inputFactoryNumsForm(string productname, int quantity, double purchaseprice, double vat) : this(productname, quantity)
        {
            this.purchaseprice = purchaseprice;
            this.vat = vat;

            purchasePriceBox.Text = String.Format("{0:N2} {1}", purchaseprice, Szamlazo.Constants.currency);
            purchaseTaxPriceBox.Text = String.Format("{0:N2} {1}", purchaseprice * (1 + (vat/100)), Szamlazo.Constants.currency);

            pricePanel.Visible = true;
        }

        //------------------------
        void addNewFacNumBox()
        {
            // Each new box sits 28 px below the previous one, and its TabIndex equals its list
            // index.
            factoryNumsBoxes.Add(new TextBox());
            factoryNumsBoxes[factoryNumsBoxes.Count - 1].Size = new Size(250, 20);
            factoryNumsBoxes[factoryNumsBoxes.Count - 1].MaxLength = 50;
            factoryNumsBoxes[factoryNumsBoxes.Count - 1].TabIndex = factoryNumsBoxes.Count-1;
            factoryNumsBoxes[factoryNumsBoxes.Count - 1].Margin = new System.Windows.Forms.Padding(8);
            factoryNumsBoxes[factoryNumsBoxes.Count - 1].Location = new Point(36, factoryNumsBoxes[factoryNumsBoxes.Count - 2].Location.Y + 28);

            factoryNumsLabels.Add(new Label());
            // The text uses the count after the add, so the third label reads "3.".
            factoryNumsLabels[factoryNumsLabels.Count - 1].Text = factoryNumsLabels.Count + ".";
            factoryNumsLabels[factoryNumsLabels.Count - 1].Location = new Point(9, factoryNumsLabels[factoryNumsLabels.Count - 2].Location.Y + 28);
            
            // Previous Y + 27 equals the new box's Y - 1. This is the same offset delBtn_Click
            // uses, so the delete button always sits beside the last box.
            delBtn.Location = new Point(290, factoryNumsBoxes[factoryNumsBoxes.Count - 2].Location.Y + 27);                 

            panel1.Controls.Add(factoryNumsBoxes[factoryNumsBoxes.Count - 1]);
            panel1.Controls.Add(factoryNumsLabels[factoryNumsLabels.Count - 1]);

            // There are now at least two rows, so deletion is allowed.
            delBtn.Enabled = true;
        }
        #endregion

        #region Control Events
        //--------------------

        private void delBtn_Click(object sender, EventArgs e)
        {
            // Disposes and removes only the last pair. The first designer pair is never removed.
            if (factoryNumsBoxes.Count > 1)
            {
                factoryNumsLabels[factoryNumsLabels.Count - 1].Dispose();
                factoryNumsLabels.RemoveAt(factoryNumsLabels.Count - 1);

                factoryNumsBoxes[factoryNumsBoxes.Count - 1].Dispose();
                factoryNumsBoxes.RemoveAt(factoryNumsBoxes.Count - 1);

                delBtn.Location = new Point(290, factoryNumsBoxes[factoryNumsBoxes.Count - 1].Location.Y - 1);
            }

            // Keeps the delete button disabled whenever only one row remains.
            if (factoryNumsBoxes.Count == 1)
            {
                delBtn.Enabled = false;
            }
        }

        private void facNumBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Return adds a row and moves the cursor into it.
            if (e.KeyCode == Keys.Return)
            {
                addNewFacNumBox();
                factoryNumsBoxes[factoryNumsBoxes.Count - 1].Focus();
            }
        }

        private void newFacNumBtn_Click(object sender, EventArgs e)
        {
            addNewFacNumBox();
            factoryNumsBoxes[factoryNumsBoxes.Count - 1].Focus();
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // Moving focus here makes a price box that is still being edited run its Leave
            // handler. The last typed price is then parsed into purchaseprice before the dialog
            // closes.
            okBtn.Focus();
            
            foreach (var box in factoryNumsBoxes)
            {
                // Empty boxes are included, so the list length always equals the row count.
                factoryNums.Add(box.Text);
            }

            DialogResult = DialogResult.OK;
            this.Close();
        }        

        private void closeBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
        //--------------------

        private void purchasePriceBox_Enter(object sender, EventArgs e)
        {
            // TrimEnd removes any trailing characters found in the set of a space plus the
            // currency's characters; it does not match the suffix as a whole string. This leaves
            // only the number for editing.
            purchasePriceBox.Text = purchasePriceBox.Text.TrimEnd((" " + Szamlazo.Constants.currency).ToCharArray());
        }
        //--------------------

        private void purchasePriceBox_Leave(object sender, EventArgs e)
        {
            double number;
            double temp;

            if(purchasePriceBox.TextLength > 0)
            {
                // If parsing fails, nothing changes: the typed text stays and purchaseprice keeps
                // its earlier value.
                if(double.TryParse(purchasePriceBox.Text.TrimEnd((" " + Szamlazo.Constants.currency).ToCharArray()), out number))
                {
                    purchaseprice = number;
                    // Same result as the constructor's formula: 100 at vat 27 gives 127.
                    temp = number * ((100 + vat) / 100);

                    purchasePriceBox.Text = String.Format("{0:N2} {1}", number, Szamlazo.Constants.currency);
                    purchaseTaxPriceBox.Text = String.Format("{0:N2} {1}", temp, Szamlazo.Constants.currency);
                }
            }
            else
            {
                purchaseprice = 0;
                purchasePriceBox.Text = String.Format("{0:N2} {1}", 0, Szamlazo.Constants.currency);
                purchaseTaxPriceBox.Text = String.Format("{0:N2} {1}", 0, Szamlazo.Constants.currency);
            }
        }
        //--------------------

        private void purchaseTaxPriceBox_Enter(object sender, EventArgs e)
        {
            purchaseTaxPriceBox.Text = purchaseTaxPriceBox.Text.TrimEnd((" " + Szamlazo.Constants.currency).ToCharArray());
        }
        //--------------------

        private void purchaseTaxPriceBox_Leave(object sender, EventArgs e)
        {
            double number;
            double temp;

            if (purchaseTaxPriceBox.TextLength > 0)
            {
                if (double.TryParse(purchaseTaxPriceBox.Text.TrimEnd((" " + Szamlazo.Constants.currency).ToCharArray()), out number))
                {
                    // Reverse conversion: 127 at vat 27 gives 127 / 1.27 = 100. The stored
                    // purchaseprice is always net.
                    temp = number / ((100 + vat) / 100);
                    purchaseprice = temp;

                    purchasePriceBox.Text = String.Format("{0:N2} {1}", temp, Szamlazo.Constants.currency);
                    purchaseTaxPriceBox.Text = String.Format("{0:N2} {1}", number, Szamlazo.Constants.currency);
                }
            }
            else
            {
                purchaseprice = 0;
                purchasePriceBox.Text = String.Format("{0:N2} {1}", 0, Szamlazo.Constants.currency);
                purchaseTaxPriceBox.Text = String.Format("{0:N2} {1}", 0, Szamlazo.Constants.currency);
            }
        }
        //--------------------
        #endregion

        #region Designer Code

        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container, then the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The delete button and the price panel both start disabled or hidden here. The
        /// constructors and addNewFacNumBox are what change them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(inputFactoryNumsForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.delBtn = new System.Windows.Forms.Button();
            this.facNumLabel1 = new System.Windows.Forms.Label();
            this.facNumBox1 = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pricePanel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.purchaseTaxPriceBox = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.purchasePriceBox = new System.Windows.Forms.TextBox();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.newFacNumBtn = new Szamlazo.SmallControlButton();
            this.okBtn = new Szamlazo.SmallControlButton();
            this.closeBtn = new Szamlazo.SmallControlButton();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.formTitle = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.formSubTitle = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.pricePanel.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.panel5.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.delBtn);
            this.panel1.Controls.Add(this.facNumLabel1);
            this.panel1.Controls.Add(this.facNumBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 100);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(364, 307);
            this.panel1.TabIndex = 0;
            // 
            // delBtn
            // 
            this.delBtn.Enabled = false;
            this.delBtn.Image = global::Szamlazo.Properties.Resources.mdi_close;
            this.delBtn.Location = new System.Drawing.Point(290, 9);
            this.delBtn.Name = "delBtn";
            this.delBtn.Size = new System.Drawing.Size(22, 21);
            this.delBtn.TabIndex = 2;
            this.delBtn.UseVisualStyleBackColor = true;
            this.delBtn.Click += new System.EventHandler(this.delBtn_Click);
            // 
            // facNumLabel1
            // 
            this.facNumLabel1.AutoSize = true;
            this.facNumLabel1.Location = new System.Drawing.Point(9, 13);
            this.facNumLabel1.Name = "facNumLabel1";
            this.facNumLabel1.Size = new System.Drawing.Size(16, 13);
            this.facNumLabel1.TabIndex = 1;
            this.facNumLabel1.Text = "1.";
            // 
            // facNumBox1
            // 
            this.facNumBox1.Location = new System.Drawing.Point(36, 10);
            this.facNumBox1.Margin = new System.Windows.Forms.Padding(8);
            this.facNumBox1.MaxLength = 50;
            this.facNumBox1.Name = "facNumBox1";
            this.facNumBox1.Size = new System.Drawing.Size(250, 20);
            this.facNumBox1.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 407);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(364, 1);
            this.panel3.TabIndex = 0;
            // 
            // pricePanel
            // 
            this.pricePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.pricePanel.Controls.Add(this.panel2);
            this.pricePanel.Controls.Add(this.label17);
            this.pricePanel.Controls.Add(this.purchaseTaxPriceBox);
            this.pricePanel.Controls.Add(this.label16);
            this.pricePanel.Controls.Add(this.purchasePriceBox);
            this.pricePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pricePanel.Location = new System.Drawing.Point(0, 408);
            this.pricePanel.Name = "pricePanel";
            this.pricePanel.Size = new System.Drawing.Size(364, 59);
            this.pricePanel.TabIndex = 3;
            this.pricePanel.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Silver;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 58);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(364, 1);
            this.panel2.TabIndex = 13;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(4, 35);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(136, 13);
            this.label17.TabIndex = 11;
            this.label17.Text = "Bruttó beszerzési egységár:";
            // 
            // purchaseTaxPriceBox
            // 
            this.purchaseTaxPriceBox.Location = new System.Drawing.Point(142, 32);
            this.purchaseTaxPriceBox.Name = "purchaseTaxPriceBox";
            this.purchaseTaxPriceBox.Size = new System.Drawing.Size(216, 20);
            this.purchaseTaxPriceBox.TabIndex = 10;
            this.purchaseTaxPriceBox.Enter += new System.EventHandler(this.purchaseTaxPriceBox_Enter);
            this.purchaseTaxPriceBox.Leave += new System.EventHandler(this.purchaseTaxPriceBox_Leave);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 9);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(134, 13);
            this.label16.TabIndex = 12;
            this.label16.Text = "Nettó beszerzési egységár:";
            // 
            // purchasePriceBox
            // 
            this.purchasePriceBox.Location = new System.Drawing.Point(142, 6);
            this.purchasePriceBox.Name = "purchasePriceBox";
            this.purchasePriceBox.Size = new System.Drawing.Size(216, 20);
            this.purchasePriceBox.TabIndex = 9;
            this.purchasePriceBox.Enter += new System.EventHandler(this.purchasePriceBox_Enter);
            this.purchasePriceBox.Leave += new System.EventHandler(this.purchasePriceBox_Leave);
            // 
            // footerPanel
            // 
            this.footerPanel.BackgroundImage = global::Szamlazo.Properties.Resources.footer59;
            this.footerPanel.Controls.Add(this.panel5);
            this.footerPanel.Controls.Add(this.closeBtn);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.Location = new System.Drawing.Point(0, 467);
            this.footerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Size = new System.Drawing.Size(364, 59);
            this.footerPanel.TabIndex = 1;
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Transparent;
            this.panel5.Controls.Add(this.newFacNumBtn);
            this.panel5.Controls.Add(this.okBtn);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(164, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(200, 59);
            this.panel5.TabIndex = 3;
            // 
            // newFacNumBtn
            // 
            this.newFacNumBtn.BackColor = System.Drawing.Color.Transparent;
            this.newFacNumBtn.ButtonImage = global::Szamlazo.Properties.Resources.plus;
            this.newFacNumBtn.ButtonText = "Új Gyári szám";
            this.newFacNumBtn.HotKey = System.Windows.Forms.Keys.Return;
            this.newFacNumBtn.Location = new System.Drawing.Point(3, 5);
            this.newFacNumBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.newFacNumBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.newFacNumBtn.Name = "newFacNumBtn";
            this.newFacNumBtn.Size = new System.Drawing.Size(108, 50);
            this.newFacNumBtn.TabIndex = 1;
            this.newFacNumBtn.UseHotKey = true;
            this.newFacNumBtn.ButtonClick += new System.EventHandler(this.newFacNumBtn_Click);
            // 
            // okBtn
            // 
            this.okBtn.BackColor = System.Drawing.Color.Transparent;
            this.okBtn.ButtonImage = global::Szamlazo.Properties.Resources.check;
            this.okBtn.ButtonText = "OK";
            this.okBtn.HotKey = System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Control;
            this.okBtn.Location = new System.Drawing.Point(114, 5);
            this.okBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.okBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(80, 50);
            this.okBtn.TabIndex = 0;
            this.okBtn.UseHotKey = true;
            this.okBtn.ButtonClick += new System.EventHandler(this.okBtn_Click);
            // 
            // closeBtn
            // 
            this.closeBtn.BackColor = System.Drawing.Color.Transparent;
            this.closeBtn.ButtonImage = global::Szamlazo.Properties.Resources.exit;
            this.closeBtn.ButtonText = "Bezár";
            this.closeBtn.HotKey = System.Windows.Forms.Keys.Escape;
            this.closeBtn.Location = new System.Drawing.Point(6, 5);
            this.closeBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.closeBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(80, 50);
            this.closeBtn.TabIndex = 2;
            this.closeBtn.UseHotKey = true;
            this.closeBtn.ButtonClick += new System.EventHandler(this.closeBtn_Click);
            // 
            // headerPanel
            // 
            this.headerPanel.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.headerPanel.Controls.Add(this.formTitle);
            this.headerPanel.Controls.Add(this.formLogo);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(364, 65);
            this.headerPanel.TabIndex = 3;
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = System.Drawing.Color.Transparent;
            this.formTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new System.Drawing.Point(53, 21);
            this.formTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new System.Drawing.Size(213, 24);
            this.formTitle.TabIndex = 15;
            this.formTitle.Text = "Gyári számok bevitele";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.shipping32;
            this.formLogo.Location = new System.Drawing.Point(15, 17);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 14;
            this.formLogo.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.BackgroundImage = global::Szamlazo.Properties.Resources.bar35;
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.formSubTitle);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 65);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(364, 35);
            this.panel4.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(7, 10);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 16);
            this.label2.TabIndex = 18;
            this.label2.Text = "Termék:";
            // 
            // formSubTitle
            // 
            this.formSubTitle.AutoSize = true;
            this.formSubTitle.BackColor = System.Drawing.Color.Transparent;
            this.formSubTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formSubTitle.Location = new System.Drawing.Point(72, 10);
            this.formSubTitle.Margin = new System.Windows.Forms.Padding(0);
            this.formSubTitle.Name = "formSubTitle";
            this.formSubTitle.Size = new System.Drawing.Size(29, 16);
            this.formSubTitle.TabIndex = 12;
            this.formSubTitle.Text = "???";
            // 
            // inputFactoryNumsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 526);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.pricePanel);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.headerPanel);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(380, 1000);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(380, 39);
            this.Name = "inputFactoryNumsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gyári számok bevitele";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pricePanel.ResumeLayout(false);
            this.pricePanel.PerformLayout();
            this.footerPanel.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

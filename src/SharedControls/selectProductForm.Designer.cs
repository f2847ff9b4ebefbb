namespace Szamlazo.SharedControls
{
    partial class selectProductForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle alternatingRowStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle stockSizeStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle priceStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle purchasePriceStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle taxStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(selectProductForm));
            this.FilterScheduler = new System.Windows.Forms.Timer(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.inStockCheckBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.codeBox = new System.Windows.Forms.TextBox();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.formTitleLbl = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.historyBtn = new SmallControlButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.productsBtn = new SmallControlButton();
            this.addBtn = new SmallControlButton();
            this.refreshBtn = new SmallControlButton();
            this.closeBtn = new SmallControlButton();
            this.productsView = new ExtendedGridView();
            this.id = new NumericColumn();
            this.code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.engname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stockType = new NumericColumn();
            this.factorynum = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.stockSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.minStockSize = new NumericColumn();
            this.price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.purchaseprice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.productsView)).BeginInit();
            this.SuspendLayout();
            // 
            // FilterScheduler
            // 
            this.FilterScheduler.Interval = 500;
            this.FilterScheduler.Tick += new System.EventHandler(this.FilterScheduler_Tick);
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::Szamlazo.Properties.Resources.bar35;
            this.panel2.Controls.Add(this.tableLayoutPanel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 65);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(944, 35);
            this.panel2.TabIndex = 7;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.tableLayoutPanel1.Controls.Add(this.inStockCheckBox, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.codeBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.nameBox, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(944, 35);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // inStockCheckBox
            // 
            this.inStockCheckBox.AutoSize = true;
            this.inStockCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.inStockCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inStockCheckBox.Location = new System.Drawing.Point(842, 3);
            this.inStockCheckBox.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.inStockCheckBox.Name = "inStockCheckBox";
            this.inStockCheckBox.Size = new System.Drawing.Size(99, 29);
            this.inStockCheckBox.TabIndex = 2;
            this.inStockCheckBox.Text = "Van készleten";
            this.inStockCheckBox.UseVisualStyleBackColor = false;
            this.inStockCheckBox.Visible = false;
            this.inStockCheckBox.CheckedChanged += new System.EventHandler(this.inStockCheckBox_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(10, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 29);
            this.label1.TabIndex = 11;
            this.label1.Text = "Cikkszám:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // codeBox
            // 
            this.codeBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.codeBox.Location = new System.Drawing.Point(73, 7);
            this.codeBox.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.codeBox.MaxLength = 100;
            this.codeBox.Name = "codeBox";
            this.codeBox.Size = new System.Drawing.Size(162, 20);
            this.codeBox.TabIndex = 0;
            this.codeBox.TextChanged += new System.EventHandler(this.codeBox_TextChanged);
            this.codeBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // nameBox
            // 
            this.nameBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameBox.Location = new System.Drawing.Point(331, 7);
            this.nameBox.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            this.nameBox.MaxLength = 500;
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new System.Drawing.Size(498, 20);
            this.nameBox.TabIndex = 1;
            this.nameBox.TextChanged += new System.EventHandler(this.nameBox_TextChanged);
            this.nameBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(248, 3);
            this.label2.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 29);
            this.label2.TabIndex = 12;
            this.label2.Text = "Megnevezés:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.panel1.Controls.Add(this.formTitleLbl);
            this.panel1.Controls.Add(this.formLogo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(944, 65);
            this.panel1.TabIndex = 0;
            // 
            // formTitleLbl
            // 
            this.formTitleLbl.AutoSize = true;
            this.formTitleLbl.BackColor = System.Drawing.Color.Transparent;
            this.formTitleLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitleLbl.Location = new System.Drawing.Point(53, 21);
            this.formTitleLbl.Name = "formTitleLbl";
            this.formTitleLbl.Size = new System.Drawing.Size(190, 24);
            this.formTitleLbl.TabIndex = 10;
            this.formTitleLbl.Text = "Új tétel hozzáadása";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.plus32;
            this.formLogo.Location = new System.Drawing.Point(15, 17);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 9;
            this.formLogo.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.panel3.Controls.Add(this.historyBtn);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.refreshBtn);
            this.panel3.Controls.Add(this.closeBtn);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 415);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(944, 60);
            this.panel3.TabIndex = 2;
            // 
            // historyBtn
            // 
            this.historyBtn.BackColor = System.Drawing.Color.Transparent;
            this.historyBtn.ButtonImage = global::Szamlazo.Properties.Resources.advertising;
            this.historyBtn.ButtonText = "Készletnapló";
            this.historyBtn.HotKey = System.Windows.Forms.Keys.F4;
            this.historyBtn.Location = new System.Drawing.Point(178, 6);
            this.historyBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.historyBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.historyBtn.Name = "historyBtn";
            this.historyBtn.Size = new System.Drawing.Size(109, 50);
            this.historyBtn.TabIndex = 3;
            this.historyBtn.UseHotKey = true;
            this.historyBtn.ButtonClick += new System.EventHandler(this.historyBtn_ButtonClick);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.productsBtn);
            this.panel4.Controls.Add(this.addBtn);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(728, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(216, 60);
            this.panel4.TabIndex = 0;
            // 
            // productsBtn
            // 
            this.productsBtn.BackColor = System.Drawing.Color.Transparent;
            this.productsBtn.ButtonImage = global::Szamlazo.Properties.Resources.product;
            this.productsBtn.ButtonText = "Új termék";
            this.productsBtn.HotKey = System.Windows.Forms.Keys.Insert;
            this.productsBtn.Location = new System.Drawing.Point(29, 6);
            this.productsBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.productsBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.productsBtn.Name = "productsBtn";
            this.productsBtn.Size = new System.Drawing.Size(90, 50);
            this.productsBtn.TabIndex = 1;
            this.productsBtn.UseHotKey = true;
            this.productsBtn.ButtonClick += new System.EventHandler(this.productsBtn_ButtonClick);
            // 
            // addBtn
            // 
            this.addBtn.BackColor = System.Drawing.Color.Transparent;
            this.addBtn.ButtonImage = global::Szamlazo.Properties.Resources.plus;
            this.addBtn.ButtonText = "Kiválaszt";
            this.addBtn.HotKey = System.Windows.Forms.Keys.Return;
            this.addBtn.Location = new System.Drawing.Point(125, 6);
            this.addBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.addBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(85, 50);
            this.addBtn.TabIndex = 0;
            this.addBtn.UseHotKey = true;
            this.addBtn.ButtonClick += new System.EventHandler(this.addBtn_Click);
            // 
            // refreshBtn
            // 
            this.refreshBtn.BackColor = System.Drawing.Color.Transparent;
            this.refreshBtn.ButtonImage = global::Szamlazo.Properties.Resources.refresh;
            this.refreshBtn.ButtonText = "Frissít";
            this.refreshBtn.HotKey = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.refreshBtn.Location = new System.Drawing.Point(92, 6);
            this.refreshBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.refreshBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.refreshBtn.Name = "refreshBtn";
            this.refreshBtn.Size = new System.Drawing.Size(80, 50);
            this.refreshBtn.TabIndex = 2;
            this.refreshBtn.UseHotKey = true;
            this.refreshBtn.ButtonClick += new System.EventHandler(this.refreshBtn_ButtonClick);
            // 
            // closeBtn
            // 
            this.closeBtn.BackColor = System.Drawing.Color.Transparent;
            this.closeBtn.ButtonImage = global::Szamlazo.Properties.Resources.exit;
            this.closeBtn.ButtonText = "Bezár";
            this.closeBtn.HotKey = System.Windows.Forms.Keys.Escape;
            this.closeBtn.Location = new System.Drawing.Point(6, 6);
            this.closeBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.closeBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(80, 50);
            this.closeBtn.TabIndex = 1;
            this.closeBtn.UseHotKey = true;
            this.closeBtn.ButtonClick += new System.EventHandler(this.closeBtn_Click);
            // 
            // productsView
            // 
            this.productsView.AllowUserToAddRows = false;
            this.productsView.AllowUserToDeleteRows = false;
            this.productsView.AllowUserToResizeRows = false;
            alternatingRowStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(226)))), ((int)(((byte)(228)))));
            this.productsView.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            this.productsView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.productsView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.productsView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.productsView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.code,
            this.name,
            this.engname,
            this.type,
            this.stockType,
            this.factorynum,
            this.stockSize,
            this.unit,
            this.minStockSize,
            this.price,
            this.purchaseprice,
            this.tax});
            this.productsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.productsView.Location = new System.Drawing.Point(0, 100);
            this.productsView.Name = "productsView";
            this.productsView.ReadOnly = true;
            this.productsView.RowHeadersVisible = false;
            this.productsView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.productsView.Size = new System.Drawing.Size(944, 315);
            this.productsView.StandardTab = true;
            this.productsView.TabIndex = 1;
            this.productsView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.productsView_CellDoubleClick);
            this.productsView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.productsView_RowsAdded);
            // 
            // id
            // 
            this.id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "Id";
            this.id.Maximum = 0D;
            this.id.Minimum = 0D;
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // code
            // 
            this.code.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.code.DataPropertyName = "code";
            this.code.HeaderText = "Cikkszám";
            this.code.Name = "code";
            this.code.ReadOnly = true;
            // 
            // name
            // 
            this.name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.name.DataPropertyName = "name";
            this.name.HeaderText = "Megnevezés";
            this.name.Name = "name";
            this.name.ReadOnly = true;
            // 
            // engname
            // 
            this.engname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.engname.DataPropertyName = "engname";
            this.engname.HeaderText = "Megnev. (angol)";
            this.engname.Name = "engname";
            this.engname.ReadOnly = true;
            this.engname.Visible = false;
            // 
            // type
            // 
            this.type.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.type.DataPropertyName = "type";
            this.type.FillWeight = 75F;
            this.type.HeaderText = "Jelleg";
            this.type.Name = "type";
            this.type.ReadOnly = true;
            this.type.Width = 75;
            // 
            // stockType
            // 
            this.stockType.DataPropertyName = "stockType";
            this.stockType.HeaderText = "Készletezés típusa";
            this.stockType.Maximum = 0D;
            this.stockType.Minimum = 0D;
            this.stockType.Name = "stockType";
            this.stockType.ReadOnly = true;
            this.stockType.Visible = false;
            // 
            // factorynum
            // 
            this.factorynum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.factorynum.DataPropertyName = "factorynum";
            this.factorynum.HeaderText = "Gy. sz.";
            this.factorynum.MinimumWidth = 70;
            this.factorynum.Name = "factorynum";
            this.factorynum.ReadOnly = true;
            this.factorynum.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.factorynum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.factorynum.ToolTipText = "Gyári számos";
            this.factorynum.Visible = false;
            this.factorynum.Width = 70;
            // 
            // stockSize
            // 
            this.stockSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.stockSize.DataPropertyName = "stockSize";
            stockSizeStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            stockSizeStyle.Format = "N4";
            stockSizeStyle.NullValue = "-";
            this.stockSize.DefaultCellStyle = stockSizeStyle;
            this.stockSize.HeaderText = "Készlet";
            this.stockSize.Name = "stockSize";
            this.stockSize.ReadOnly = true;
            this.stockSize.Visible = false;
            // 
            // unit
            // 
            this.unit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.unit.DataPropertyName = "unit";
            this.unit.HeaderText = "M.e.";
            this.unit.Name = "unit";
            this.unit.ReadOnly = true;
            this.unit.ToolTipText = "Mennyiség egység";
            this.unit.Width = 65;
            // 
            // minStockSize
            // 
            this.minStockSize.DataPropertyName = "minStockSize";
            this.minStockSize.HeaderText = "Minimális Készlet";
            this.minStockSize.Maximum = 0D;
            this.minStockSize.Minimum = 0D;
            this.minStockSize.Name = "minStockSize";
            this.minStockSize.ReadOnly = true;
            this.minStockSize.Visible = false;
            // 
            // price
            // 
            this.price.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.price.DataPropertyName = "price";
            priceStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            priceStyle.Format = "N2";
            this.price.DefaultCellStyle = priceStyle;
            this.price.HeaderText = "Nettó egységár";
            this.price.Name = "price";
            this.price.ReadOnly = true;
            this.price.Width = 120;
            // 
            // purchaseprice
            // 
            this.purchaseprice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.purchaseprice.DataPropertyName = "purchaseprice";
            purchasePriceStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            purchasePriceStyle.Format = "N2";
            this.purchaseprice.DefaultCellStyle = purchasePriceStyle;
            this.purchaseprice.FillWeight = 120F;
            this.purchaseprice.HeaderText = "Nettó beszerzési ár";
            this.purchaseprice.Name = "purchaseprice";
            this.purchaseprice.ReadOnly = true;
            this.purchaseprice.Width = 120;
            // 
            // tax
            // 
            this.tax.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.tax.DataPropertyName = "tax";
            taxStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.tax.DefaultCellStyle = taxStyle;
            this.tax.FillWeight = 70F;
            this.tax.HeaderText = "ÁFA";
            this.tax.Name = "tax";
            this.tax.ReadOnly = true;
            this.tax.ToolTipText = "ÁFA százalék";
            this.tax.Width = 70;
            // 
            // selectProductForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(944, 475);
            this.Controls.Add(this.productsView);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(850, 500);
            this.Name = "selectProductForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tétel hozzáadása...";
            this.Shown += new System.EventHandler(this.selectProductForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.selectProductForm_KeyDown);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.productsView)).EndInit();
            this.ResumeLayout(false);
        }

        private ExtendedGridView productsView;
        private System.Windows.Forms.TextBox codeBox;
        private System.Windows.Forms.TextBox nameBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox inStockCheckBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label formTitleLbl;
        private System.Windows.Forms.PictureBox formLogo;
        private System.Windows.Forms.Panel panel3;
        private SmallControlButton closeBtn;
        private SmallControlButton addBtn;
        private SmallControlButton refreshBtn;
        private SmallControlButton productsBtn;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel4;
        private NumericColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn code;
        private System.Windows.Forms.DataGridViewTextBoxColumn name;
        private System.Windows.Forms.DataGridViewTextBoxColumn engname;
        private System.Windows.Forms.DataGridViewTextBoxColumn type;
        private NumericColumn stockType;
        private System.Windows.Forms.DataGridViewCheckBoxColumn factorynum;
        private System.Windows.Forms.DataGridViewTextBoxColumn stockSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit;
        private NumericColumn minStockSize;
        private System.Windows.Forms.DataGridViewTextBoxColumn price;
        private System.Windows.Forms.DataGridViewTextBoxColumn purchaseprice;
        private System.Windows.Forms.DataGridViewTextBoxColumn tax;
        private System.Windows.Forms.Timer FilterScheduler;
        private SmallControlButton historyBtn;
    }
}

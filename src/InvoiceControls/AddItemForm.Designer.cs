namespace Szamlazo.InvoiceControls
{
	partial class AddItemForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddItemForm));
			this.errorToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.headerPanel = new System.Windows.Forms.Panel();
			this.formTitleLbl = new System.Windows.Forms.Label();
			this.formLogo = new System.Windows.Forms.PictureBox();
			this.addBtn = new SmallControlButton();
			this.closeBtn = new SmallControlButton();
			this.productsBtn = new SmallControlButton();
			this.commentBtn = new SmallControlButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.productunitBox = new System.Windows.Forms.ComboBox();
			this.label24 = new System.Windows.Forms.Label();
			this.productpriceBox = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.producttaxpriceBox = new System.Windows.Forms.TextBox();
			this.productnameBox = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.producttaxBox = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.productquantityBox = new System.Windows.Forms.TextBox();
			this.productdiscountLbl = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.productcodeBox = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.productimportnumBox = new System.Windows.Forms.TextBox();
			this.factorynumsLbl = new System.Windows.Forms.Label();
			this.factorynumsBox = new System.Windows.Forms.ComboBox();
			this.productdiscountBox = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.productCommentBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.productengnameBox = new System.Windows.Forms.TextBox();
			this.customGroupBox1 = new CustomGroupBox();
			this.elolegBox = new System.Windows.Forms.CheckBox();
			this.productimportnumBtn = new System.Windows.Forms.Button();
			this.navBtn = new System.Windows.Forms.Button();
			this.kozvBox = new System.Windows.Forms.CheckBox();
			this.subTypeBox = new System.Windows.Forms.ComboBox();
			this.typeLabel = new System.Windows.Forms.Label();
			this.typeBox = new System.Windows.Forms.ComboBox();
			this.productgroupLbl = new System.Windows.Forms.Label();
			this.productgroupBox = new System.Windows.Forms.TextBox();
			this.headerPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.productdiscountBox)).BeginInit();
			this.customGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// errorToolTip
			// 
			this.errorToolTip.AutomaticDelay = 1;
			this.errorToolTip.AutoPopDelay = 0;
			this.errorToolTip.InitialDelay = 1;
			this.errorToolTip.ReshowDelay = 0;
			this.errorToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
			this.errorToolTip.ToolTipTitle = "Hiba";
			// 
			// headerPanel
			// 
			this.headerPanel.BackgroundImage = global::Szamlazo.Properties.Resources.header;
			this.headerPanel.Controls.Add(this.formTitleLbl);
			this.headerPanel.Controls.Add(this.formLogo);
			this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerPanel.Location = new System.Drawing.Point(0, 0);
			this.headerPanel.Name = "headerPanel";
			this.headerPanel.Size = new System.Drawing.Size(567, 65);
			this.headerPanel.TabIndex = 0;
			// 
			// formTitleLbl
			// 
			this.formTitleLbl.AutoSize = true;
			this.formTitleLbl.BackColor = System.Drawing.Color.Transparent;
			this.formTitleLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.formTitleLbl.Location = new System.Drawing.Point(53, 21);
			this.formTitleLbl.Name = "formTitleLbl";
			this.formTitleLbl.Size = new System.Drawing.Size(190, 24);
			this.formTitleLbl.TabIndex = 8;
			this.formTitleLbl.Text = "Új tétel hozzáadása";
			// 
			// formLogo
			// 
			this.formLogo.BackColor = System.Drawing.Color.Transparent;
			this.formLogo.Image = global::Szamlazo.Properties.Resources.plus_dialog;
			this.formLogo.Location = new System.Drawing.Point(15, 17);
			this.formLogo.Name = "formLogo";
			this.formLogo.Size = new System.Drawing.Size(32, 32);
			this.formLogo.TabIndex = 7;
			this.formLogo.TabStop = false;
			// 
			// addBtn
			// 
			this.addBtn.BackColor = System.Drawing.Color.Transparent;
			this.addBtn.ButtonImage = global::Szamlazo.Properties.Resources.plus;
			this.addBtn.ButtonText = "Hozzáad";
			this.addBtn.HotKey = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Enter;
			this.addBtn.Location = new System.Drawing.Point(475, 6);
			this.addBtn.MaximumSize = new System.Drawing.Size(300, 50);
			this.addBtn.MinimumSize = new System.Drawing.Size(0, 50);
			this.addBtn.Name = "addBtn";
			this.addBtn.Size = new System.Drawing.Size(86, 50);
			this.addBtn.TabIndex = 0;
			this.addBtn.UseHotKey = true;
			this.addBtn.ButtonClick += new System.EventHandler(this.addBtn_ButtonClick);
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
			this.closeBtn.TabIndex = 3;
			this.closeBtn.UseHotKey = true;
			this.closeBtn.ButtonClick += new System.EventHandler(this.closeBtn_ButtonClick);
			// 
			// productsBtn
			// 
			this.productsBtn.BackColor = System.Drawing.Color.Transparent;
			this.productsBtn.ButtonImage = global::Szamlazo.Properties.Resources.product;
			this.productsBtn.ButtonText = "Termékek törzs";
			this.productsBtn.HotKey = System.Windows.Forms.Keys.Insert;
			this.productsBtn.Location = new System.Drawing.Point(355, 6);
			this.productsBtn.MaximumSize = new System.Drawing.Size(300, 50);
			this.productsBtn.MinimumSize = new System.Drawing.Size(0, 50);
			this.productsBtn.Name = "productsBtn";
			this.productsBtn.Size = new System.Drawing.Size(114, 50);
			this.productsBtn.TabIndex = 1;
			this.productsBtn.UseHotKey = true;
			this.productsBtn.ButtonClick += new System.EventHandler(this.productsBtn_ButtonClick);
			// 
			// commentBtn
			// 
			this.commentBtn.BackColor = System.Drawing.Color.Transparent;
			this.commentBtn.ButtonImage = global::Szamlazo.Properties.Resources.order32;
			this.commentBtn.ButtonText = "Megjegyzés sablonok";
			this.commentBtn.HotKey = System.Windows.Forms.Keys.Enter;
			this.commentBtn.Location = new System.Drawing.Point(184, 6);
			this.commentBtn.MaximumSize = new System.Drawing.Size(300, 50);
			this.commentBtn.MinimumSize = new System.Drawing.Size(0, 50);
			this.commentBtn.Name = "commentBtn";
			this.commentBtn.Size = new System.Drawing.Size(146, 50);
			this.commentBtn.TabIndex = 2;
			this.commentBtn.UseHotKey = false;
			this.commentBtn.ButtonClick += new System.EventHandler(this.commentBtn_ButtonClick);
			// 
			// panel1
			// 
			this.panel1.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
			this.panel1.Controls.Add(this.commentBtn);
			this.panel1.Controls.Add(this.productsBtn);
			this.panel1.Controls.Add(this.closeBtn);
			this.panel1.Controls.Add(this.addBtn);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 457);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(567, 60);
			this.panel1.TabIndex = 1;
			// 
			// productunitBox
			// 
			this.productunitBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.productunitBox.FormattingEnabled = true;
			this.productunitBox.Location = new System.Drawing.Point(116, 85);
			this.productunitBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.productunitBox.Name = "productunitBox";
			this.productunitBox.Size = new System.Drawing.Size(162, 21);
			this.productunitBox.TabIndex = 3;
			this.productunitBox.SelectionChangeCommitted += new System.EventHandler(this.productunitBox_SelectionChangeCommitted);
			this.productunitBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.productunitBox_KeyDown);
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(12, 88);
			this.label24.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(98, 13);
			this.label24.TabIndex = 8;
			this.label24.Text = "Mennyiség egység:";
			// 
			// productpriceBox
			// 
			this.productpriceBox.Location = new System.Drawing.Point(393, 52);
			this.productpriceBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.productpriceBox.Name = "productpriceBox";
			this.productpriceBox.Size = new System.Drawing.Size(162, 20);
			this.productpriceBox.TabIndex = 6;
			this.productpriceBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.productpriceBox.TextChanged += new System.EventHandler(this.productpriceBox_TextChanged);
			this.productpriceBox.Enter += new System.EventHandler(this.productpriceBox_Enter);
			this.productpriceBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.productpriceBox_KeyDown);
			this.productpriceBox.Leave += new System.EventHandler(this.productpriceBox_Leave);
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(302, 55);
			this.label25.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(82, 13);
			this.label25.TabIndex = 10;
			this.label25.Text = "Nettó egységár:";
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(302, 88);
			this.label26.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(84, 13);
			this.label26.TabIndex = 12;
			this.label26.Text = "Bruttó egységár:";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(12, 22);
			this.label22.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(71, 13);
			this.label22.TabIndex = 4;
			this.label22.Text = "Megnevezés:";
			// 
			// producttaxpriceBox
			// 
			this.producttaxpriceBox.Location = new System.Drawing.Point(393, 85);
			this.producttaxpriceBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.producttaxpriceBox.Name = "producttaxpriceBox";
			this.producttaxpriceBox.Size = new System.Drawing.Size(162, 20);
			this.producttaxpriceBox.TabIndex = 7;
			this.producttaxpriceBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.producttaxpriceBox.TextChanged += new System.EventHandler(this.producttaxpriceBox_TextChanged);
			this.producttaxpriceBox.Enter += new System.EventHandler(this.producttaxpriceBox_Enter);
			this.producttaxpriceBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.producttaxpriceBox_KeyDown);
			this.producttaxpriceBox.Leave += new System.EventHandler(this.producttaxpriceBox_Leave);
			// 
			// productnameBox
			// 
			this.productnameBox.Location = new System.Drawing.Point(116, 19);
			this.productnameBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.productnameBox.MaxLength = 500;
			this.productnameBox.Name = "productnameBox";
			this.productnameBox.Size = new System.Drawing.Size(162, 20);
			this.productnameBox.TabIndex = 0;
			this.productnameBox.TextChanged += new System.EventHandler(this.productnameBox_TextChanged);
			this.productnameBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.productnameBox_KeyDown);
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(302, 121);
			this.label27.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(58, 13);
			this.label27.TabIndex = 14;
			this.label27.Text = "ÁFA kulcs:";
			// 
			// producttaxBox
			// 
			this.producttaxBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.producttaxBox.FormattingEnabled = true;
			this.producttaxBox.Location = new System.Drawing.Point(393, 118);
			this.producttaxBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.producttaxBox.Name = "producttaxBox";
			this.producttaxBox.Size = new System.Drawing.Size(162, 21);
			this.producttaxBox.TabIndex = 8;
			this.producttaxBox.SelectionChangeCommitted += new System.EventHandler(this.producttaxBox_SelectionChangeCommitted);
			this.producttaxBox.TextChanged += new System.EventHandler(this.producttaxBox_TextChanged);
			this.producttaxBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.producttaxBox_KeyDown);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 55);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(61, 13);
			this.label1.TabIndex = 16;
			this.label1.Text = "Mennyiség:";
			// 
			// productquantityBox
			// 
			this.productquantityBox.Location = new System.Drawing.Point(116, 52);
			this.productquantityBox.Name = "productquantityBox";
			this.productquantityBox.Size = new System.Drawing.Size(162, 20);
			this.productquantityBox.TabIndex = 2;
			this.productquantityBox.TabStop = false;
			this.productquantityBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.productquantityBox.TextChanged += new System.EventHandler(this.productquantityBox_TextChanged);
			this.productquantityBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.productquantityBox_KeyDown);
			this.productquantityBox.Leave += new System.EventHandler(this.productquantityBox_Leave);
			// 
			// productdiscountLbl
			// 
			this.productdiscountLbl.AutoSize = true;
			this.productdiscountLbl.Location = new System.Drawing.Point(302, 157);
			this.productdiscountLbl.Name = "productdiscountLbl";
			this.productdiscountLbl.Size = new System.Drawing.Size(71, 13);
			this.productdiscountLbl.TabIndex = 18;
			this.productdiscountLbl.Text = "Kedvezmény:";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(12, 124);
			this.label21.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(55, 13);
			this.label21.TabIndex = 2;
			this.label21.Text = "Cikkszám:";
			// 
			// productcodeBox
			// 
			this.productcodeBox.Location = new System.Drawing.Point(116, 121);
			this.productcodeBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.productcodeBox.MaxLength = 100;
			this.productcodeBox.Name = "productcodeBox";
			this.productcodeBox.Size = new System.Drawing.Size(162, 20);
			this.productcodeBox.TabIndex = 4;
			this.productcodeBox.TextChanged += new System.EventHandler(this.productcodeBox_TextChanged);
			this.productcodeBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.productcodeBox_KeyDown);
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(12, 157);
			this.label23.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(97, 13);
			this.label23.TabIndex = 6;
			this.label23.Text = "Besorolási számok:";
			// 
			// productimportnumBox
			// 
			this.productimportnumBox.Location = new System.Drawing.Point(116, 154);
			this.productimportnumBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.productimportnumBox.MaxLength = 20;
			this.productimportnumBox.Name = "productimportnumBox";
			this.productimportnumBox.ReadOnly = true;
			this.productimportnumBox.Size = new System.Drawing.Size(162, 20);
			this.productimportnumBox.TabIndex = 5;
			this.productimportnumBox.TextChanged += new System.EventHandler(this.productimportnumBox_TextChanged);
			this.productimportnumBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.productimportnumBox_KeyDown);
			// 
			// factorynumsLbl
			// 
			this.factorynumsLbl.AutoSize = true;
			this.factorynumsLbl.Location = new System.Drawing.Point(302, 190);
			this.factorynumsLbl.Name = "factorynumsLbl";
			this.factorynumsLbl.Size = new System.Drawing.Size(73, 13);
			this.factorynumsLbl.TabIndex = 20;
			this.factorynumsLbl.Text = "Gyári számok:";
			// 
			// factorynumsBox
			// 
			this.factorynumsBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.factorynumsBox.FormattingEnabled = true;
			this.factorynumsBox.Location = new System.Drawing.Point(393, 187);
			this.factorynumsBox.Name = "factorynumsBox";
			this.factorynumsBox.Size = new System.Drawing.Size(162, 21);
			this.factorynumsBox.TabIndex = 10;
			this.factorynumsBox.TabStop = false;
			// 
			// productdiscountBox
			// 
			this.productdiscountBox.DecimalPlaces = 2;
			this.productdiscountBox.Location = new System.Drawing.Point(393, 154);
			this.productdiscountBox.Name = "productdiscountBox";
			this.productdiscountBox.Size = new System.Drawing.Size(162, 20);
			this.productdiscountBox.TabIndex = 9;
			this.productdiscountBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.productdiscountBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.productdiscountBox_KeyDown);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 335);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(66, 13);
			this.label2.TabIndex = 21;
			this.label2.Text = "Megjegyzés:";
			// 
			// productCommentBox
			// 
			this.productCommentBox.Location = new System.Drawing.Point(12, 357);
			this.productCommentBox.MaxLength = 1000;
			this.productCommentBox.Name = "productCommentBox";
			this.productCommentBox.Size = new System.Drawing.Size(543, 20);
			this.productCommentBox.TabIndex = 11;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(302, 22);
			this.label3.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(87, 13);
			this.label3.TabIndex = 24;
			this.label3.Text = "Megnev. (angol):";
			// 
			// productengnameBox
			// 
			this.productengnameBox.Location = new System.Drawing.Point(393, 19);
			this.productengnameBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
			this.productengnameBox.MaxLength = 500;
			this.productengnameBox.Name = "productengnameBox";
			this.productengnameBox.Size = new System.Drawing.Size(162, 20);
			this.productengnameBox.TabIndex = 1;
			this.productengnameBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.productengnameBox_KeyDown);
			// 
			// customGroupBox1
			// 
			this.customGroupBox1.Caption = "Termékadatok";
			this.customGroupBox1.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.customGroupBox1.Controls.Add(this.elolegBox);
			this.customGroupBox1.Controls.Add(this.productimportnumBtn);
			this.customGroupBox1.Controls.Add(this.navBtn);
			this.customGroupBox1.Controls.Add(this.kozvBox);
			this.customGroupBox1.Controls.Add(this.subTypeBox);
			this.customGroupBox1.Controls.Add(this.typeLabel);
			this.customGroupBox1.Controls.Add(this.typeBox);
			this.customGroupBox1.Controls.Add(this.productgroupLbl);
			this.customGroupBox1.Controls.Add(this.productgroupBox);
			this.customGroupBox1.Controls.Add(this.productengnameBox);
			this.customGroupBox1.Controls.Add(this.label3);
			this.customGroupBox1.Controls.Add(this.productCommentBox);
			this.customGroupBox1.Controls.Add(this.label2);
			this.customGroupBox1.Controls.Add(this.productdiscountBox);
			this.customGroupBox1.Controls.Add(this.factorynumsBox);
			this.customGroupBox1.Controls.Add(this.factorynumsLbl);
			this.customGroupBox1.Controls.Add(this.productimportnumBox);
			this.customGroupBox1.Controls.Add(this.label23);
			this.customGroupBox1.Controls.Add(this.productcodeBox);
			this.customGroupBox1.Controls.Add(this.label21);
			this.customGroupBox1.Controls.Add(this.productdiscountLbl);
			this.customGroupBox1.Controls.Add(this.productquantityBox);
			this.customGroupBox1.Controls.Add(this.label1);
			this.customGroupBox1.Controls.Add(this.producttaxBox);
			this.customGroupBox1.Controls.Add(this.label27);
			this.customGroupBox1.Controls.Add(this.productnameBox);
			this.customGroupBox1.Controls.Add(this.producttaxpriceBox);
			this.customGroupBox1.Controls.Add(this.label22);
			this.customGroupBox1.Controls.Add(this.label26);
			this.customGroupBox1.Controls.Add(this.label25);
			this.customGroupBox1.Controls.Add(this.productpriceBox);
			this.customGroupBox1.Controls.Add(this.label24);
			this.customGroupBox1.Controls.Add(this.productunitBox);
			this.customGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.customGroupBox1.Location = new System.Drawing.Point(0, 65);
			this.customGroupBox1.Name = "customGroupBox1";
			this.customGroupBox1.Size = new System.Drawing.Size(567, 392);
			this.customGroupBox1.TabIndex = 0;
			// 
			// elolegBox
			// 
			this.elolegBox.AutoSize = true;
			this.elolegBox.Location = new System.Drawing.Point(116, 301);
			this.elolegBox.Name = "elolegBox";
			this.elolegBox.Size = new System.Drawing.Size(55, 17);
			this.elolegBox.TabIndex = 33;
			this.elolegBox.Text = "Előleg";
			this.elolegBox.UseVisualStyleBackColor = true;
			// 
			// productimportnumBtn
			// 
			this.productimportnumBtn.Location = new System.Drawing.Point(166, 180);
			this.productimportnumBtn.Name = "productimportnumBtn";
			this.productimportnumBtn.Size = new System.Drawing.Size(112, 32);
			this.productimportnumBtn.TabIndex = 32;
			this.productimportnumBtn.Text = "Besorolási számok";
			this.productimportnumBtn.UseVisualStyleBackColor = true;
			this.productimportnumBtn.Click += new System.EventHandler(this.productimportnumBtn_Click);
			// 
			// navBtn
			// 
			this.navBtn.Location = new System.Drawing.Point(443, 247);
			this.navBtn.Name = "navBtn";
			this.navBtn.Size = new System.Drawing.Size(112, 32);
			this.navBtn.TabIndex = 31;
			this.navBtn.Text = "Extra adatok";
			this.navBtn.UseVisualStyleBackColor = true;
			this.navBtn.Click += new System.EventHandler(this.navBtn_Click);
			// 
			// kozvBox
			// 
			this.kozvBox.AutoSize = true;
			this.kozvBox.Location = new System.Drawing.Point(116, 278);
			this.kozvBox.Name = "kozvBox";
			this.kozvBox.Size = new System.Drawing.Size(136, 17);
			this.kozvBox.TabIndex = 30;
			this.kozvBox.Text = "Közvetített szolgáltatás";
			this.kozvBox.UseVisualStyleBackColor = true;
			// 
			// subTypeBox
			// 
			this.subTypeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.subTypeBox.FormattingEnabled = true;
			this.subTypeBox.Items.AddRange(new object[] {
			"Általános",
			"Földi közlekedési eszköz",
			"Vízi közlekedési eszköz",
			"Légi közlekedési eszköz",
			"Ásványolaj"});
			this.subTypeBox.Location = new System.Drawing.Point(116, 248);
			this.subTypeBox.Name = "subTypeBox";
			this.subTypeBox.Size = new System.Drawing.Size(162, 21);
			this.subTypeBox.TabIndex = 29;
			this.subTypeBox.SelectedIndexChanged += new System.EventHandler(this.subTypeBox_SelectedIndexChanged);
			// 
			// typeLabel
			// 
			this.typeLabel.AutoSize = true;
			this.typeLabel.Location = new System.Drawing.Point(12, 224);
			this.typeLabel.Name = "typeLabel";
			this.typeLabel.Size = new System.Drawing.Size(37, 13);
			this.typeLabel.TabIndex = 27;
			this.typeLabel.Text = "Jelleg:";
			// 
			// typeBox
			// 
			this.typeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.typeBox.FormattingEnabled = true;
			this.typeBox.Items.AddRange(new object[] {
			"Áru",
			"Szolgáltatás"});
			this.typeBox.Location = new System.Drawing.Point(116, 221);
			this.typeBox.Name = "typeBox";
			this.typeBox.Size = new System.Drawing.Size(162, 21);
			this.typeBox.TabIndex = 28;
			this.typeBox.SelectedIndexChanged += new System.EventHandler(this.typeBox_SelectedIndexChanged);
			// 
			// productgroupLbl
			// 
			this.productgroupLbl.AutoSize = true;
			this.productgroupLbl.Location = new System.Drawing.Point(302, 223);
			this.productgroupLbl.Name = "productgroupLbl";
			this.productgroupLbl.Size = new System.Drawing.Size(46, 13);
			this.productgroupLbl.TabIndex = 26;
			this.productgroupLbl.Text = "Csoport:";
			// 
			// productgroupBox
			// 
			this.productgroupBox.Location = new System.Drawing.Point(393, 221);
			this.productgroupBox.Name = "productgroupBox";
			this.productgroupBox.Size = new System.Drawing.Size(162, 20);
			this.productgroupBox.TabIndex = 25;
			// 
			// AddItemForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(567, 517);
			this.Controls.Add(this.customGroupBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.headerPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddItemForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Új tétel hozzáadása...";
			this.headerPanel.ResumeLayout(false);
			this.headerPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.productdiscountBox)).EndInit();
			this.customGroupBox1.ResumeLayout(false);
			this.customGroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel headerPanel;
		private System.Windows.Forms.PictureBox formLogo;
		private System.Windows.Forms.Label formTitleLbl;
		private System.Windows.Forms.ToolTip errorToolTip;
		private SmallControlButton addBtn;
		private SmallControlButton closeBtn;
		private SmallControlButton productsBtn;
		private SmallControlButton commentBtn;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox productunitBox;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox productpriceBox;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox producttaxpriceBox;
		private System.Windows.Forms.TextBox productnameBox;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.ComboBox producttaxBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox productquantityBox;
		private System.Windows.Forms.Label productdiscountLbl;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox productcodeBox;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox productimportnumBox;
		private System.Windows.Forms.Label factorynumsLbl;
		private System.Windows.Forms.ComboBox factorynumsBox;
		private System.Windows.Forms.NumericUpDown productdiscountBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox productCommentBox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox productengnameBox;
		private CustomGroupBox customGroupBox1;
		private System.Windows.Forms.TextBox productgroupBox;
		private System.Windows.Forms.Label productgroupLbl;
		private System.Windows.Forms.CheckBox kozvBox;
		private System.Windows.Forms.ComboBox subTypeBox;
		private System.Windows.Forms.Label typeLabel;
		private System.Windows.Forms.ComboBox typeBox;
		private System.Windows.Forms.Button navBtn;
		private System.Windows.Forms.Button productimportnumBtn;
		private System.Windows.Forms.CheckBox elolegBox;
	}
}

namespace Szamlazo.DataForms {
    partial class phoneDataForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Számla szintű díjak");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Telefonszámok");
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(phoneDataForm));
            this.panel5 = new System.Windows.Forms.Panel();
            this.phoneItemsView = new ExtendedGridView();
            this.panel7 = new System.Windows.Forms.Panel();
            this.phoneDataTree = new System.Windows.Forms.TreeView();
            this.HeaderLP = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.formTitle = new System.Windows.Forms.Label();
            this.formTitleLabel2 = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.formSubTitle = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.optionsBtn = new HeaderButton();
            this.helpBtn = new HeaderButton();
            this.FooterLP = new System.Windows.Forms.TableLayoutPanel();
            this.formGroupBox = new CustomGroupBox();
            this.closeBtn = new LargeControlButton();
            this.invoiceGroupBox = new CustomGroupBox();
            this.editPhoneBtn = new LargeControlButton();
            this.delPhoneDtn = new LargeControlButton();
            this.newPhoneBtn = new LargeControlButton();
            this.itemsGroupBox = new CustomGroupBox();
            this.deleteBtn = new LargeControlButton();
            this.copyBtn = new LargeControlButton();
            this.modifyBtn = new LargeControlButton();
            this.addNewBtn = new LargeControlButton();
            this.addBtn = new LargeControlButton();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productengname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productimportnum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productquantity = new NumericColumn();
            this.productunit = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.productprice = new NumericColumn();
            this.producttaxprice = new NumericColumn();
            this.productdiscount = new NumericColumn();
            this.productvalue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.producttaxpercentage = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.producttaxvalue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productsubtotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.phoneItemsView)).BeginInit();
            this.panel7.SuspendLayout();
            this.HeaderLP.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.panel3.SuspendLayout();
            this.FooterLP.SuspendLayout();
            this.formGroupBox.SuspendLayout();
            this.invoiceGroupBox.SuspendLayout();
            this.itemsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.phoneItemsView);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(165, 65);
            this.panel5.Name = "panel5";
            this.panel5.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.panel5.Size = new System.Drawing.Size(819, 447);
            this.panel5.TabIndex = 6;
            // 
            // phoneItemsView
            // 
            this.phoneItemsView.AllowUserToAddRows = false;
            this.phoneItemsView.AllowUserToDeleteRows = false;
            this.phoneItemsView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(224, 226, 228);
            this.phoneItemsView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.phoneItemsView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.phoneItemsView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.productcode,
            this.productname,
            this.productengname,
            this.productimportnum,
            this.productquantity,
            this.productunit,
            this.productprice,
            this.producttaxprice,
            this.productdiscount,
            this.productvalue,
            this.producttaxpercentage,
            this.producttaxvalue,
            this.productsubtotal});
            this.phoneItemsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.phoneItemsView.Location = new System.Drawing.Point(0, 3);
            this.phoneItemsView.MultiSelect = false;
            this.phoneItemsView.Name = "phoneItemsView";
            this.phoneItemsView.ReadOnly = true;
            this.phoneItemsView.RowHeadersVisible = false;
            this.phoneItemsView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.phoneItemsView.Size = new System.Drawing.Size(816, 441);
            this.phoneItemsView.TabIndex = 6;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.phoneDataTree);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel7.Location = new System.Drawing.Point(0, 65);
            this.panel7.Name = "panel7";
            this.panel7.Padding = new System.Windows.Forms.Padding(3);
            this.panel7.Size = new System.Drawing.Size(165, 447);
            this.panel7.TabIndex = 7;
            // 
            // phoneDataTree
            // 
            this.phoneDataTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.phoneDataTree.FullRowSelect = true;
            this.phoneDataTree.HideSelection = false;
            this.phoneDataTree.HotTracking = true;
            this.phoneDataTree.Location = new System.Drawing.Point(3, 3);
            this.phoneDataTree.Name = "phoneDataTree";
            treeNode1.Name = "invoiceItems";
            treeNode1.Text = "Számla szintű díjak";
            treeNode2.Name = "phoneItems";
            treeNode2.Text = "Telefonszámok";
            this.phoneDataTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            this.phoneDataTree.Size = new System.Drawing.Size(159, 441);
            this.phoneDataTree.TabIndex = 5;
            this.phoneDataTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.phoneDataTree_AfterSelect);
            // 
            // HeaderLP
            // 
            this.HeaderLP.BackColor = System.Drawing.Color.Transparent;
            this.HeaderLP.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.HeaderLP.ColumnCount = 3;
            this.HeaderLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 704F));
            this.HeaderLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.HeaderLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.HeaderLP.Controls.Add(this.panel2, 0, 0);
            this.HeaderLP.Controls.Add(this.panel3, 2, 0);
            this.HeaderLP.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderLP.Location = new System.Drawing.Point(0, 0);
            this.HeaderLP.Name = "HeaderLP";
            this.HeaderLP.RowCount = 1;
            this.HeaderLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.HeaderLP.Size = new System.Drawing.Size(984, 65);
            this.HeaderLP.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.formTitle);
            this.panel2.Controls.Add(this.formTitleLabel2);
            this.panel2.Controls.Add(this.formLogo);
            this.panel2.Controls.Add(this.formSubTitle);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(698, 59);
            this.panel2.TabIndex = 0;
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = System.Drawing.Color.Transparent;
            this.formTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new System.Drawing.Point(51, 17);
            this.formTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new System.Drawing.Size(122, 24);
            this.formTitle.TabIndex = 7;
            this.formTitle.Text = "Előfizetések";
            // 
            // formTitleLabel2
            // 
            this.formTitleLabel2.AutoSize = true;
            this.formTitleLabel2.BackColor = System.Drawing.Color.Transparent;
            this.formTitleLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitleLabel2.Location = new System.Drawing.Point(173, 17);
            this.formTitleLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.formTitleLabel2.Name = "formTitleLabel2";
            this.formTitleLabel2.Size = new System.Drawing.Size(15, 24);
            this.formTitleLabel2.TabIndex = 9;
            this.formTitleLabel2.Text = "/";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.phone32;
            this.formLogo.Location = new System.Drawing.Point(12, 13);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 6;
            this.formLogo.TabStop = false;
            // 
            // formSubTitle
            // 
            this.formSubTitle.AutoSize = true;
            this.formSubTitle.BackColor = System.Drawing.Color.Transparent;
            this.formSubTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formSubTitle.Location = new System.Drawing.Point(188, 17);
            this.formSubTitle.Margin = new System.Windows.Forms.Padding(0);
            this.formSubTitle.Name = "formSubTitle";
            this.formSubTitle.Size = new System.Drawing.Size(40, 24);
            this.formSubTitle.TabIndex = 8;
            this.formSubTitle.Text = "???";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.optionsBtn);
            this.panel3.Controls.Add(this.helpBtn);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(787, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(194, 59);
            this.panel3.TabIndex = 1;
            // 
            // optionsBtn
            // 
            this.optionsBtn.BackColor = System.Drawing.Color.Transparent;
            this.optionsBtn.ButtonImage = global::Szamlazo.Properties.Resources.settings;
            this.optionsBtn.ButtonText = "Beállítások";
            this.optionsBtn.HotKey = System.Windows.Forms.Keys.F9;
            this.optionsBtn.Location = new System.Drawing.Point(82, 30);
            this.optionsBtn.MaximumSize = new System.Drawing.Size(300, 26);
            this.optionsBtn.MinimumSize = new System.Drawing.Size(0, 25);
            this.optionsBtn.Name = "optionsBtn";
            this.optionsBtn.Size = new System.Drawing.Size(109, 26);
            this.optionsBtn.TabIndex = 1;
            this.optionsBtn.UseHotKey = true;
            // 
            // helpBtn
            // 
            this.helpBtn.BackColor = System.Drawing.Color.Transparent;
            this.helpBtn.ButtonImage = global::Szamlazo.Properties.Resources.consulting1;
            this.helpBtn.ButtonText = "Segítség";
            this.helpBtn.HotKey = System.Windows.Forms.Keys.F1;
            this.helpBtn.Location = new System.Drawing.Point(82, 3);
            this.helpBtn.MaximumSize = new System.Drawing.Size(300, 26);
            this.helpBtn.MinimumSize = new System.Drawing.Size(0, 25);
            this.helpBtn.Name = "helpBtn";
            this.helpBtn.Size = new System.Drawing.Size(109, 26);
            this.helpBtn.TabIndex = 0;
            this.helpBtn.UseHotKey = true;
            // 
            // FooterLP
            // 
            this.FooterLP.BackgroundImage = global::Szamlazo.Properties.Resources.footer140;
            this.FooterLP.ColumnCount = 4;
            this.FooterLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.FooterLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
            this.FooterLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.FooterLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 356F));
            this.FooterLP.Controls.Add(this.formGroupBox, 0, 0);
            this.FooterLP.Controls.Add(this.invoiceGroupBox, 1, 0);
            this.FooterLP.Controls.Add(this.itemsGroupBox, 3, 0);
            this.FooterLP.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FooterLP.Location = new System.Drawing.Point(0, 512);
            this.FooterLP.Margin = new System.Windows.Forms.Padding(0);
            this.FooterLP.Name = "FooterLP";
            this.FooterLP.RowCount = 1;
            this.FooterLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.FooterLP.Size = new System.Drawing.Size(984, 120);
            this.FooterLP.TabIndex = 9;
            // 
            // formGroupBox
            // 
            this.formGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.formGroupBox.Caption = "Ablak";
            this.formGroupBox.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formGroupBox.Controls.Add(this.closeBtn);
            this.formGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.formGroupBox.Location = new System.Drawing.Point(3, 3);
            this.formGroupBox.Name = "formGroupBox";
            this.formGroupBox.Padding = new System.Windows.Forms.Padding(5, 20, 5, 5);
            this.formGroupBox.Size = new System.Drawing.Size(79, 114);
            this.formGroupBox.TabIndex = 3;
            // 
            // closeBtn
            // 
            this.closeBtn.BackColor = System.Drawing.Color.Transparent;
            this.closeBtn.ButtonImage = global::Szamlazo.Properties.Resources.exit32;
            this.closeBtn.ButtonText = "Bezár";
            this.closeBtn.HotKey = System.Windows.Forms.Keys.Escape;
            this.closeBtn.Location = new System.Drawing.Point(8, 16);
            this.closeBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.closeBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(62, 90);
            this.closeBtn.TabIndex = 0;
            this.closeBtn.UseHotKey = true;
            this.closeBtn.ButtonClick += new System.EventHandler(this.closeBtn_ButtonClick);
            // 
            // invoiceGroupBox
            // 
            this.invoiceGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.invoiceGroupBox.Caption = "Telefonszámok";
            this.invoiceGroupBox.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.invoiceGroupBox.Controls.Add(this.editPhoneBtn);
            this.invoiceGroupBox.Controls.Add(this.delPhoneDtn);
            this.invoiceGroupBox.Controls.Add(this.newPhoneBtn);
            this.invoiceGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.invoiceGroupBox.Location = new System.Drawing.Point(88, 3);
            this.invoiceGroupBox.Name = "invoiceGroupBox";
            this.invoiceGroupBox.Padding = new System.Windows.Forms.Padding(5, 20, 5, 5);
            this.invoiceGroupBox.Size = new System.Drawing.Size(214, 114);
            this.invoiceGroupBox.TabIndex = 2;
            // 
            // editPhoneBtn
            // 
            this.editPhoneBtn.BackColor = System.Drawing.Color.Transparent;
            this.editPhoneBtn.ButtonImage = global::Szamlazo.Properties.Resources.editPhone32;
            this.editPhoneBtn.ButtonText = "Módosít";
            this.editPhoneBtn.HotKey = System.Windows.Forms.Keys.F3;
            this.editPhoneBtn.Location = new System.Drawing.Point(76, 16);
            this.editPhoneBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.editPhoneBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.editPhoneBtn.Name = "editPhoneBtn";
            this.editPhoneBtn.Size = new System.Drawing.Size(62, 90);
            this.editPhoneBtn.TabIndex = 6;
            this.editPhoneBtn.UseHotKey = true;
            this.editPhoneBtn.ButtonClick += new System.EventHandler(this.editPhoneBtn_ButtonClick);
            // 
            // delPhoneDtn
            // 
            this.delPhoneDtn.BackColor = System.Drawing.Color.Transparent;
            this.delPhoneDtn.ButtonImage = global::Szamlazo.Properties.Resources.delPhone32;
            this.delPhoneDtn.ButtonText = "Töröl";
            this.delPhoneDtn.HotKey = System.Windows.Forms.Keys.F4;
            this.delPhoneDtn.Location = new System.Drawing.Point(144, 16);
            this.delPhoneDtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.delPhoneDtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.delPhoneDtn.Name = "delPhoneDtn";
            this.delPhoneDtn.Size = new System.Drawing.Size(62, 90);
            this.delPhoneDtn.TabIndex = 5;
            this.delPhoneDtn.UseHotKey = true;
            this.delPhoneDtn.ButtonClick += new System.EventHandler(this.delPhoneDtn_ButtonClick);
            // 
            // newPhoneBtn
            // 
            this.newPhoneBtn.BackColor = System.Drawing.Color.Transparent;
            this.newPhoneBtn.ButtonImage = global::Szamlazo.Properties.Resources.addPhone32;
            this.newPhoneBtn.ButtonText = "Új";
            this.newPhoneBtn.HotKey = System.Windows.Forms.Keys.F2;
            this.newPhoneBtn.Location = new System.Drawing.Point(8, 16);
            this.newPhoneBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.newPhoneBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.newPhoneBtn.Name = "newPhoneBtn";
            this.newPhoneBtn.Size = new System.Drawing.Size(62, 90);
            this.newPhoneBtn.TabIndex = 0;
            this.newPhoneBtn.UseHotKey = true;
            this.newPhoneBtn.ButtonClick += new System.EventHandler(this.newPhoneBtn_ButtonClick);
            // 
            // itemsGroupBox
            // 
            this.itemsGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.itemsGroupBox.Caption = "Díjak";
            this.itemsGroupBox.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.itemsGroupBox.Controls.Add(this.deleteBtn);
            this.itemsGroupBox.Controls.Add(this.copyBtn);
            this.itemsGroupBox.Controls.Add(this.modifyBtn);
            this.itemsGroupBox.Controls.Add(this.addNewBtn);
            this.itemsGroupBox.Controls.Add(this.addBtn);
            this.itemsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemsGroupBox.Location = new System.Drawing.Point(631, 3);
            this.itemsGroupBox.Name = "itemsGroupBox";
            this.itemsGroupBox.Padding = new System.Windows.Forms.Padding(5, 20, 5, 5);
            this.itemsGroupBox.Size = new System.Drawing.Size(350, 114);
            this.itemsGroupBox.TabIndex = 0;
            // 
            // deleteBtn
            // 
            this.deleteBtn.BackColor = System.Drawing.Color.Transparent;
            this.deleteBtn.ButtonImage = global::Szamlazo.Properties.Resources.emptytrash32;
            this.deleteBtn.ButtonText = "Töröl";
            this.deleteBtn.HotKey = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Delete)));
            this.deleteBtn.Location = new System.Drawing.Point(280, 16);
            this.deleteBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.deleteBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.deleteBtn.Name = "deleteBtn";
            this.deleteBtn.Size = new System.Drawing.Size(62, 90);
            this.deleteBtn.TabIndex = 4;
            this.deleteBtn.UseHotKey = true;
            this.deleteBtn.ButtonClick += new System.EventHandler(this.deleteBtn_ButtonClick);
            // 
            // copyBtn
            // 
            this.copyBtn.BackColor = System.Drawing.Color.Transparent;
            this.copyBtn.ButtonImage = global::Szamlazo.Properties.Resources.communication;
            this.copyBtn.ButtonText = "Másol";
            this.copyBtn.HotKey = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Insert)));
            this.copyBtn.Location = new System.Drawing.Point(212, 16);
            this.copyBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.copyBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.copyBtn.Name = "copyBtn";
            this.copyBtn.Size = new System.Drawing.Size(62, 90);
            this.copyBtn.TabIndex = 3;
            this.copyBtn.UseHotKey = true;
            this.copyBtn.ButtonClick += new System.EventHandler(this.copyBtn_ButtonClick);
            // 
            // modifyBtn
            // 
            this.modifyBtn.BackColor = System.Drawing.Color.Transparent;
            this.modifyBtn.ButtonImage = global::Szamlazo.Properties.Resources.edititem;
            this.modifyBtn.ButtonText = "Módosít";
            this.modifyBtn.HotKey = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Insert)));
            this.modifyBtn.Location = new System.Drawing.Point(144, 16);
            this.modifyBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.modifyBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.modifyBtn.Name = "modifyBtn";
            this.modifyBtn.Size = new System.Drawing.Size(62, 90);
            this.modifyBtn.TabIndex = 2;
            this.modifyBtn.UseHotKey = true;
            this.modifyBtn.ButtonClick += new System.EventHandler(this.modifyBtn_ButtonClick);
            // 
            // addNewBtn
            // 
            this.addNewBtn.BackColor = System.Drawing.Color.Transparent;
            this.addNewBtn.ButtonImage = global::Szamlazo.Properties.Resources.plus_dialog;
            this.addNewBtn.ButtonText = "Új...";
            this.addNewBtn.HotKey = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Insert)));
            this.addNewBtn.Location = new System.Drawing.Point(76, 16);
            this.addNewBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.addNewBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.addNewBtn.Name = "addNewBtn";
            this.addNewBtn.Size = new System.Drawing.Size(62, 90);
            this.addNewBtn.TabIndex = 1;
            this.addNewBtn.UseHotKey = true;
            this.addNewBtn.ButtonClick += new System.EventHandler(this.addNewBtn_ButtonClick);
            // 
            // addBtn
            // 
            this.addBtn.BackColor = System.Drawing.Color.Transparent;
            this.addBtn.ButtonImage = global::Szamlazo.Properties.Resources.plus32;
            this.addBtn.ButtonText = "Új";
            this.addBtn.HotKey = System.Windows.Forms.Keys.Insert;
            this.addBtn.Location = new System.Drawing.Point(8, 16);
            this.addBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.addBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(62, 90);
            this.addBtn.TabIndex = 0;
            this.addBtn.UseHotKey = true;
            this.addBtn.ButtonClick += new System.EventHandler(this.addBtn_ButtonClick);
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "Id";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // productcode
            // 
            this.productcode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productcode.DataPropertyName = "productcode";
            this.productcode.FillWeight = 60F;
            this.productcode.HeaderText = "Cikkszám";
            this.productcode.MinimumWidth = 60;
            this.productcode.Name = "productcode";
            this.productcode.ReadOnly = true;
            // 
            // productname
            // 
            this.productname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productname.DataPropertyName = "productname";
            this.productname.FillWeight = 200F;
            this.productname.HeaderText = "Megnevezés";
            this.productname.MaxInputLength = 500;
            this.productname.MinimumWidth = 200;
            this.productname.Name = "productname";
            this.productname.ReadOnly = true;
            // 
            // productengname
            // 
            this.productengname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productengname.DataPropertyName = "productengname";
            this.productengname.FillWeight = 200F;
            this.productengname.HeaderText = "Megnev. (angol)";
            this.productengname.MaxInputLength = 500;
            this.productengname.MinimumWidth = 100;
            this.productengname.Name = "productengname";
            this.productengname.ReadOnly = true;
            // 
            // productimportnum
            // 
            this.productimportnum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productimportnum.DataPropertyName = "productimportnum";
            this.productimportnum.FillWeight = 50F;
            this.productimportnum.HeaderText = "SZJ/ÉJ/VTSZ";
            this.productimportnum.MinimumWidth = 80;
            this.productimportnum.Name = "productimportnum";
            this.productimportnum.ReadOnly = true;
            // 
            // productquantity
            // 
            this.productquantity.DataPropertyName = "productquantity";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            this.productquantity.DefaultCellStyle = dataGridViewCellStyle2;
            this.productquantity.HeaderText = "Mennyiség";
            this.productquantity.Maximum = 999999999D;
            this.productquantity.Minimum = -999999999D;
            this.productquantity.Name = "productquantity";
            this.productquantity.ReadOnly = true;
            this.productquantity.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.productquantity.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.productquantity.ThousandsSeparator = true;
            // 
            // productunit
            // 
            this.productunit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productunit.FillWeight = 40F;
            this.productunit.HeaderText = "M.e.";
            this.productunit.MinimumWidth = 40;
            this.productunit.Name = "productunit";
            this.productunit.ReadOnly = true;
            this.productunit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.productunit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // productprice
            // 
            this.productprice.DataPropertyName = "productprice";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            this.productprice.DefaultCellStyle = dataGridViewCellStyle3;
            this.productprice.HeaderText = "Nettó egységár";
            this.productprice.Maximum = 999999999D;
            this.productprice.Minimum = -999999999D;
            this.productprice.Name = "productprice";
            this.productprice.ReadOnly = true;
            this.productprice.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.productprice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.productprice.ThousandsSeparator = true;
            // 
            // producttaxprice
            // 
            this.producttaxprice.DataPropertyName = "producttaxprice";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N2";
            this.producttaxprice.DefaultCellStyle = dataGridViewCellStyle4;
            this.producttaxprice.HeaderText = "Bruttó egységár";
            this.producttaxprice.Maximum = 999999999D;
            this.producttaxprice.Minimum = -999999999D;
            this.producttaxprice.Name = "producttaxprice";
            this.producttaxprice.ReadOnly = true;
            this.producttaxprice.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.producttaxprice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.producttaxprice.ThousandsSeparator = true;
            // 
            // productdiscount
            // 
            this.productdiscount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.productdiscount.DataPropertyName = "productdiscount";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            this.productdiscount.DefaultCellStyle = dataGridViewCellStyle5;
            this.productdiscount.HeaderText = "Kedvezmény (%)";
            this.productdiscount.Maximum = 100D;
            this.productdiscount.Minimum = 0D;
            this.productdiscount.MinimumWidth = 75;
            this.productdiscount.Name = "productdiscount";
            this.productdiscount.ReadOnly = true;
            this.productdiscount.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.productdiscount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.productdiscount.Width = 75;
            // 
            // productvalue
            // 
            this.productvalue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productvalue.DataPropertyName = "productvalue";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N2";
            this.productvalue.DefaultCellStyle = dataGridViewCellStyle6;
            this.productvalue.HeaderText = "Nettó érték";
            this.productvalue.MinimumWidth = 100;
            this.productvalue.Name = "productvalue";
            this.productvalue.ReadOnly = true;
            // 
            // producttaxpercentage
            // 
            this.producttaxpercentage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.producttaxpercentage.DataPropertyName = "producttaxpercentage";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            this.producttaxpercentage.DefaultCellStyle = dataGridViewCellStyle7;
            this.producttaxpercentage.FillWeight = 50F;
            this.producttaxpercentage.HeaderText = "ÁFA %";
            this.producttaxpercentage.MinimumWidth = 100;
            this.producttaxpercentage.Name = "producttaxpercentage";
            this.producttaxpercentage.ReadOnly = true;
            this.producttaxpercentage.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.producttaxpercentage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // producttaxvalue
            // 
            this.producttaxvalue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N2";
            this.producttaxvalue.DefaultCellStyle = dataGridViewCellStyle8;
            this.producttaxvalue.HeaderText = "ÁFA érték";
            this.producttaxvalue.MinimumWidth = 100;
            this.producttaxvalue.Name = "producttaxvalue";
            this.producttaxvalue.ReadOnly = true;
            // 
            // productsubtotal
            // 
            this.productsubtotal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.productsubtotal.DataPropertyName = "productsubtotal";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N2";
            this.productsubtotal.DefaultCellStyle = dataGridViewCellStyle9;
            this.productsubtotal.HeaderText = "Bruttó érték";
            this.productsubtotal.MinimumWidth = 100;
            this.productsubtotal.Name = "productsubtotal";
            this.productsubtotal.ReadOnly = true;
            // 
            // phoneDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 632);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.HeaderLP);
            this.Controls.Add(this.FooterLP);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1000, 600);
            this.Name = "phoneDataForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Telefon";
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.phoneItemsView)).EndInit();
            this.panel7.ResumeLayout(false);
            this.HeaderLP.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.panel3.ResumeLayout(false);
            this.FooterLP.ResumeLayout(false);
            this.formGroupBox.ResumeLayout(false);
            this.invoiceGroupBox.ResumeLayout(false);
            this.itemsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel HeaderLP;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label formTitle;
        private System.Windows.Forms.Label formTitleLabel2;
        private System.Windows.Forms.PictureBox formLogo;
        private System.Windows.Forms.Label formSubTitle;
        private System.Windows.Forms.Panel panel3;
        private HeaderButton optionsBtn;
        private HeaderButton helpBtn;
        private System.Windows.Forms.TreeView phoneDataTree;
        private System.Windows.Forms.Panel panel5;
        private ExtendedGridView phoneItemsView;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TableLayoutPanel FooterLP;
        private CustomGroupBox formGroupBox;
        private LargeControlButton closeBtn;
        private CustomGroupBox invoiceGroupBox;
        private LargeControlButton newPhoneBtn;
        private CustomGroupBox itemsGroupBox;
        private LargeControlButton deleteBtn;
        private LargeControlButton copyBtn;
        private LargeControlButton modifyBtn;
        private LargeControlButton addNewBtn;
        private LargeControlButton addBtn;
        private LargeControlButton delPhoneDtn;
        private LargeControlButton editPhoneBtn;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn productcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn productname;
        private System.Windows.Forms.DataGridViewTextBoxColumn productengname;
        private System.Windows.Forms.DataGridViewTextBoxColumn productimportnum;
        private NumericColumn productquantity;
        private System.Windows.Forms.DataGridViewComboBoxColumn productunit;
        private NumericColumn productprice;
        private NumericColumn producttaxprice;
        private NumericColumn productdiscount;
        private System.Windows.Forms.DataGridViewTextBoxColumn productvalue;
        private System.Windows.Forms.DataGridViewComboBoxColumn producttaxpercentage;
        private System.Windows.Forms.DataGridViewTextBoxColumn producttaxvalue;
        private System.Windows.Forms.DataGridViewTextBoxColumn productsubtotal;
    }
}

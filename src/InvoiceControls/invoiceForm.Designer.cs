using Szamlazo.Properties;
namespace Szamlazo.InvoiceControls
{
    partial class invoiceForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(invoiceForm));
            this.errorToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.infoToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.clearPartnerBtn = new System.Windows.Forms.Button();
            this.savePartnerBtn = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.foreignBox = new System.Windows.Forms.CheckBox();
            this.noPayMethodBtn = new System.Windows.Forms.Button();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.újToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.újToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.módosítToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.másolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.törölToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ContentLP = new System.Windows.Forms.TableLayoutPanel();
            this.buyerGroupBox = new Szamlazo.CustomGroupBox();
            this.buyerTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.gtaxnumBox = new System.Windows.Forms.MaskedTextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.taxnumBox = new System.Windows.Forms.MaskedTextBox();
            this.eutaxnumBox = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.countryBox = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.selectPartnerBtn = new System.Windows.Forms.Button();
            this.cityBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.codeBox = new System.Windows.Forms.TextBox();
            this.bankBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.ban3Box = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.areaBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.ban2Box = new System.Windows.Forms.TextBox();
            this.ban1Box = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.ibanBox = new System.Windows.Forms.TextBox();
            this.swiftBox = new System.Windows.Forms.TextBox();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.addressBox = new System.Windows.Forms.TextBox();
            this.invoiceDataGroupBox = new Szamlazo.CustomGroupBox();
            this.atsightBox = new System.Windows.Forms.CheckBox();
            this.navBtn = new System.Windows.Forms.Button();
            this.ordernumBox = new System.Windows.Forms.TextBox();
            this.bilanguageBox = new System.Windows.Forms.CheckBox();
            this.invoiceDatePicker = new System.Windows.Forms.DateTimePicker();
            this.currencyLbl = new System.Windows.Forms.Label();
            this.payDatePicker = new System.Windows.Forms.DateTimePicker();
            this.currencyBox = new System.Windows.Forms.ComboBox();
            this.payDateLbl = new System.Windows.Forms.Label();
            this.invoiceDateLbl = new System.Windows.Forms.Label();
            this.completeDateLbl = new System.Windows.Forms.Label();
            this.completeDatePicker = new System.Windows.Forms.DateTimePicker();
            this.paymethodLbl = new System.Windows.Forms.Label();
            this.payMethodBox = new System.Windows.Forms.ComboBox();
            this.printGroupBox = new Szamlazo.CustomGroupBox();
            this.paidBox = new System.Windows.Forms.CheckBox();
            this.printCountLbl = new System.Windows.Forms.Label();
            this.priceGroupBox = new Szamlazo.CustomGroupBox();
            this.exchangeRateBtn = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.priceBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.taxBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.totalPriceBox = new System.Windows.Forms.TextBox();
            this.itemsView = new Szamlazo.ExtendedGridView();
            this.pid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.entryid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.engname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.importnum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.group = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quantity = new Szamlazo.NumericColumn();
            this.unit = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.factorynum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.price = new Szamlazo.NumericColumn();
            this.taxprice = new Szamlazo.NumericColumn();
            this.discount = new Szamlazo.NumericColumn();
            this.value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taxpercentage = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.product_eloleg_tipus = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.product_kozv_szolg = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.taxvalue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.subtotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FooterLP = new System.Windows.Forms.TableLayoutPanel();
            this.formGroupBox = new Szamlazo.CustomGroupBox();
            this.closeBtn = new Szamlazo.LargeControlButton();
            this.invoiceGroupBox = new Szamlazo.CustomGroupBox();
            this.resetBtn = new Szamlazo.LargeControlButton();
            this.printBtn = new Szamlazo.LargeControlButton();
            this.previewBtn = new Szamlazo.LargeControlButton();
            this.lockBtn = new Szamlazo.LargeControlButton();
            this.saveBtn = new Szamlazo.LargeControlButton();
            this.commentGroupBox = new Szamlazo.CustomGroupBox();
            this.commentBox = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.commentTemplatesBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.editCommentBtn = new System.Windows.Forms.ToolStripButton();
            this.itemsGroupBox = new Szamlazo.CustomGroupBox();
            this.deleteBtn = new Szamlazo.LargeControlButton();
            this.copyBtn = new Szamlazo.LargeControlButton();
            this.modifyBtn = new Szamlazo.LargeControlButton();
            this.addNewBtn = new Szamlazo.LargeControlButton();
            this.addBtn = new Szamlazo.LargeControlButton();
            this.HeaderLP = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.formTitle = new System.Windows.Forms.Label();
            this.formTitleLabel2 = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.formSubTitle = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.optionsBtn = new Szamlazo.HeaderButton();
            this.helpBtn = new Szamlazo.HeaderButton();
            this.button1 = new System.Windows.Forms.Button();
            this.contextMenuStrip.SuspendLayout();
            this.ContentLP.SuspendLayout();
            this.buyerGroupBox.SuspendLayout();
            this.buyerTableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.invoiceDataGroupBox.SuspendLayout();
            this.printGroupBox.SuspendLayout();
            this.priceGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsView)).BeginInit();
            this.FooterLP.SuspendLayout();
            this.formGroupBox.SuspendLayout();
            this.invoiceGroupBox.SuspendLayout();
            this.commentGroupBox.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.itemsGroupBox.SuspendLayout();
            this.HeaderLP.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.panel3.SuspendLayout();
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
            // infoToolTip
            // 
            this.infoToolTip.AutomaticDelay = 1;
            this.infoToolTip.AutoPopDelay = 0;
            this.infoToolTip.InitialDelay = 500;
            this.infoToolTip.ReshowDelay = 0;
            // 
            // clearPartnerBtn
            // 
            this.clearPartnerBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clearPartnerBtn.Image = global::Szamlazo.Properties.Resources.mdi_close;
            this.clearPartnerBtn.Location = new System.Drawing.Point(470, 2);
            this.clearPartnerBtn.Margin = new System.Windows.Forms.Padding(1, 2, 2, 0);
            this.clearPartnerBtn.Name = "clearPartnerBtn";
            this.clearPartnerBtn.Size = new System.Drawing.Size(23, 24);
            this.clearPartnerBtn.TabIndex = 24;
            this.infoToolTip.SetToolTip(this.clearPartnerBtn, "Ügyféladatok törlése");
            this.clearPartnerBtn.UseVisualStyleBackColor = true;
            this.clearPartnerBtn.Click += new System.EventHandler(this.clearPartnerBtn_Click);
            // 
            // savePartnerBtn
            // 
            this.savePartnerBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.savePartnerBtn.Image = global::Szamlazo.Properties.Resources.document_save16;
            this.savePartnerBtn.Location = new System.Drawing.Point(445, 2);
            this.savePartnerBtn.Margin = new System.Windows.Forms.Padding(1, 2, 0, 0);
            this.savePartnerBtn.Name = "savePartnerBtn";
            this.savePartnerBtn.Size = new System.Drawing.Size(24, 24);
            this.savePartnerBtn.TabIndex = 23;
            this.infoToolTip.SetToolTip(this.savePartnerBtn, "Ügyfél mentése az Ügyfelek törzsbe");
            this.savePartnerBtn.UseVisualStyleBackColor = true;
            this.savePartnerBtn.Click += new System.EventHandler(this.savePartnerBtn_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(9, 156);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(64, 13);
            this.label16.TabIndex = 11;
            this.label16.Text = "Megr. szám:";
            this.infoToolTip.SetToolTip(this.label16, "Megrendelés száma");
            // 
            // foreignBox
            // 
            this.foreignBox.AutoSize = true;
            this.foreignBox.Location = new System.Drawing.Point(188, 51);
            this.foreignBox.Name = "foreignBox";
            this.foreignBox.Size = new System.Drawing.Size(76, 17);
            this.foreignBox.TabIndex = 0;
            this.foreignBox.Text = "Áfamentes";
            this.infoToolTip.SetToolTip(this.foreignBox, "Áfamentes export");
            this.foreignBox.UseVisualStyleBackColor = true;
            this.foreignBox.CheckedChanged += new System.EventHandler(this.foreignBox_CheckedChanged);
            // 
            // noPayMethodBtn
            // 
            this.noPayMethodBtn.Image = global::Szamlazo.Properties.Resources.mdi_close;
            this.noPayMethodBtn.Location = new System.Drawing.Point(80, 100);
            this.noPayMethodBtn.Name = "noPayMethodBtn";
            this.noPayMethodBtn.Size = new System.Drawing.Size(22, 23);
            this.noPayMethodBtn.TabIndex = 8;
            this.infoToolTip.SetToolTip(this.noPayMethodBtn, "Fizetési mód törlése");
            this.noPayMethodBtn.UseVisualStyleBackColor = true;
            this.noPayMethodBtn.Click += new System.EventHandler(this.noPayMethodBtn_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.újToolStripMenuItem,
            this.újToolStripMenuItem1,
            this.módosítToolStripMenuItem,
            this.másolToolStripMenuItem,
            this.törölToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(119, 114);
            // 
            // újToolStripMenuItem
            // 
            this.újToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.plus;
            this.újToolStripMenuItem.Name = "újToolStripMenuItem";
            this.újToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.újToolStripMenuItem.Text = "Új";
            this.újToolStripMenuItem.Click += new System.EventHandler(this.addBtn_ButtonClick);
            // 
            // újToolStripMenuItem1
            // 
            this.újToolStripMenuItem1.Image = global::Szamlazo.Properties.Resources.plus_dialog;
            this.újToolStripMenuItem1.Name = "újToolStripMenuItem1";
            this.újToolStripMenuItem1.Size = new System.Drawing.Size(118, 22);
            this.újToolStripMenuItem1.Text = "Új...";
            this.újToolStripMenuItem1.Click += new System.EventHandler(this.addNewBtn_Click);
            // 
            // módosítToolStripMenuItem
            // 
            this.módosítToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.document_properties;
            this.módosítToolStripMenuItem.Name = "módosítToolStripMenuItem";
            this.módosítToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.módosítToolStripMenuItem.Text = "Módosít";
            this.módosítToolStripMenuItem.Click += new System.EventHandler(this.modifyBtn_Click);
            // 
            // másolToolStripMenuItem
            // 
            this.másolToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.communication1;
            this.másolToolStripMenuItem.Name = "másolToolStripMenuItem";
            this.másolToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.másolToolStripMenuItem.Text = "Másol";
            this.másolToolStripMenuItem.Click += new System.EventHandler(this.copyBtn_Click);
            // 
            // törölToolStripMenuItem
            // 
            this.törölToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.emptytrash16;
            this.törölToolStripMenuItem.Name = "törölToolStripMenuItem";
            this.törölToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.törölToolStripMenuItem.Text = "Töröl";
            this.törölToolStripMenuItem.Click += new System.EventHandler(this.deleteBtn_Click);
            // 
            // ContentLP
            // 
            this.ContentLP.ColumnCount = 3;
            this.ContentLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ContentLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 277F));
            this.ContentLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 197F));
            this.ContentLP.Controls.Add(this.buyerGroupBox, 0, 0);
            this.ContentLP.Controls.Add(this.invoiceDataGroupBox, 1, 0);
            this.ContentLP.Controls.Add(this.printGroupBox, 2, 0);
            this.ContentLP.Controls.Add(this.priceGroupBox, 2, 1);
            this.ContentLP.Controls.Add(this.itemsView, 0, 2);
            this.ContentLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentLP.Location = new System.Drawing.Point(0, 65);
            this.ContentLP.Margin = new System.Windows.Forms.Padding(0);
            this.ContentLP.Name = "ContentLP";
            this.ContentLP.RowCount = 3;
            this.ContentLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 49F));
            this.ContentLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 139F));
            this.ContentLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ContentLP.Size = new System.Drawing.Size(984, 447);
            this.ContentLP.TabIndex = 0;
            // 
            // buyerGroupBox
            // 
            this.buyerGroupBox.Caption = "Vevő";
            this.buyerGroupBox.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buyerGroupBox.Controls.Add(this.buyerTableLayoutPanel);
            this.buyerGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buyerGroupBox.Location = new System.Drawing.Point(3, 3);
            this.buyerGroupBox.Name = "buyerGroupBox";
            this.buyerGroupBox.Padding = new System.Windows.Forms.Padding(5, 20, 5, 5);
            this.ContentLP.SetRowSpan(this.buyerGroupBox, 2);
            this.buyerGroupBox.Size = new System.Drawing.Size(504, 182);
            this.buyerGroupBox.TabIndex = 0;
            // 
            // buyerTableLayoutPanel
            // 
            this.buyerTableLayoutPanel.ColumnCount = 14;
            this.buyerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.buyerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            this.buyerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.buyerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.buyerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.buyerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.buyerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.buyerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 68F));
            this.buyerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.buyerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.buyerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.buyerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.buyerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.buyerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.buyerTableLayoutPanel.Controls.Add(this.clearPartnerBtn, 13, 0);
            this.buyerTableLayoutPanel.Controls.Add(this.label10, 2, 1);
            this.buyerTableLayoutPanel.Controls.Add(this.tableLayoutPanel2, 0, 5);
            this.buyerTableLayoutPanel.Controls.Add(this.savePartnerBtn, 12, 0);
            this.buyerTableLayoutPanel.Controls.Add(this.countryBox, 10, 1);
            this.buyerTableLayoutPanel.Controls.Add(this.label14, 9, 1);
            this.buyerTableLayoutPanel.Controls.Add(this.selectPartnerBtn, 11, 0);
            this.buyerTableLayoutPanel.Controls.Add(this.cityBox, 4, 1);
            this.buyerTableLayoutPanel.Controls.Add(this.label1, 9, 3);
            this.buyerTableLayoutPanel.Controls.Add(this.label2, 2, 0);
            this.buyerTableLayoutPanel.Controls.Add(this.codeBox, 1, 0);
            this.buyerTableLayoutPanel.Controls.Add(this.bankBox, 1, 3);
            this.buyerTableLayoutPanel.Controls.Add(this.label9, 0, 0);
            this.buyerTableLayoutPanel.Controls.Add(this.ban3Box, 5, 4);
            this.buyerTableLayoutPanel.Controls.Add(this.label3, 0, 1);
            this.buyerTableLayoutPanel.Controls.Add(this.areaBox, 1, 1);
            this.buyerTableLayoutPanel.Controls.Add(this.label11, 0, 2);
            this.buyerTableLayoutPanel.Controls.Add(this.ban2Box, 2, 4);
            this.buyerTableLayoutPanel.Controls.Add(this.ban1Box, 1, 4);
            this.buyerTableLayoutPanel.Controls.Add(this.label4, 0, 3);
            this.buyerTableLayoutPanel.Controls.Add(this.label5, 0, 4);
            this.buyerTableLayoutPanel.Controls.Add(this.label13, 7, 4);
            this.buyerTableLayoutPanel.Controls.Add(this.ibanBox, 8, 4);
            this.buyerTableLayoutPanel.Controls.Add(this.swiftBox, 10, 3);
            this.buyerTableLayoutPanel.Controls.Add(this.nameBox, 4, 0);
            this.buyerTableLayoutPanel.Controls.Add(this.addressBox, 1, 2);
            this.buyerTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buyerTableLayoutPanel.Location = new System.Drawing.Point(5, 20);
            this.buyerTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.buyerTableLayoutPanel.Name = "buyerTableLayoutPanel";
            this.buyerTableLayoutPanel.RowCount = 6;
            this.buyerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.buyerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.buyerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.buyerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.buyerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.buyerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.buyerTableLayoutPanel.Size = new System.Drawing.Size(494, 157);
            this.buyerTableLayoutPanel.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.buyerTableLayoutPanel.SetColumnSpan(this.label10, 2);
            this.label10.Location = new System.Drawing.Point(152, 32);
            this.label10.Margin = new System.Windows.Forms.Padding(3, 6, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 13);
            this.label10.TabIndex = 6;
            this.label10.Text = "Helység:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.buyerTableLayoutPanel.SetColumnSpan(this.tableLayoutPanel2, 14);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Controls.Add(this.gtaxnumBox, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.label17, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.label12, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.taxnumBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.eutaxnumBox, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.label15, 4, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 130);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(495, 27);
            this.tableLayoutPanel2.TabIndex = 21;
            // 
            // gtaxnumBox
            // 
            this.gtaxnumBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gtaxnumBox.Location = new System.Drawing.Point(263, 3);
            this.gtaxnumBox.Name = "gtaxnumBox";
            this.gtaxnumBox.Size = new System.Drawing.Size(79, 20);
            this.gtaxnumBox.TabIndex = 3;
            this.gtaxnumBox.TextChanged += new System.EventHandler(this.gtaxnumBox_TextChanged);
            this.gtaxnumBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gtaxnumBox_KeyDown);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(173, 6);
            this.label17.Margin = new System.Windows.Forms.Padding(3, 6, 2, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(82, 13);
            this.label17.TabIndex = 2;
            this.label17.Text = "Csop. adószám:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 6);
            this.label12.Margin = new System.Windows.Forms.Padding(3, 6, 2, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(53, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Adószám:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // taxnumBox
            // 
            this.taxnumBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taxnumBox.Location = new System.Drawing.Point(88, 3);
            this.taxnumBox.Name = "taxnumBox";
            this.taxnumBox.Size = new System.Drawing.Size(79, 20);
            this.taxnumBox.TabIndex = 1;
            this.taxnumBox.TextChanged += new System.EventHandler(this.taxnumBox_TextChanged);
            this.taxnumBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.taxnumBox_KeyDown);
            // 
            // eutaxnumBox
            // 
            this.eutaxnumBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eutaxnumBox.Location = new System.Drawing.Point(413, 3);
            this.eutaxnumBox.MaxLength = 20;
            this.eutaxnumBox.Name = "eutaxnumBox";
            this.eutaxnumBox.Size = new System.Drawing.Size(79, 20);
            this.eutaxnumBox.TabIndex = 5;
            this.eutaxnumBox.TextChanged += new System.EventHandler(this.eutaxnumBox_TextChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label15.Location = new System.Drawing.Point(348, 6);
            this.label15.Margin = new System.Windows.Forms.Padding(3, 6, 2, 3);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(60, 18);
            this.label15.TabIndex = 4;
            this.label15.Text = "EU adósz:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // countryBox
            // 
            this.buyerTableLayoutPanel.SetColumnSpan(this.countryBox, 4);
            this.countryBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.countryBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countryBox.DropDownWidth = 230;
            this.countryBox.FormattingEnabled = true;
            this.countryBox.Location = new System.Drawing.Point(372, 29);
            this.countryBox.Name = "countryBox";
            this.countryBox.Size = new System.Drawing.Size(120, 21);
            this.countryBox.TabIndex = 7;
            this.countryBox.SelectionChangeCommitted += new System.EventHandler(this.countryBox_SelectionChangeCommitted);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label14.Location = new System.Drawing.Point(322, 32);
            this.label14.Margin = new System.Windows.Forms.Padding(3, 6, 2, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(45, 20);
            this.label14.TabIndex = 6;
            this.label14.Text = "Ország:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // selectPartnerBtn
            // 
            this.selectPartnerBtn.Image = global::Szamlazo.Properties.Resources.business_contact;
            this.selectPartnerBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.selectPartnerBtn.Location = new System.Drawing.Point(355, 2);
            this.selectPartnerBtn.Margin = new System.Windows.Forms.Padding(3, 2, 0, 0);
            this.selectPartnerBtn.Name = "selectPartnerBtn";
            this.selectPartnerBtn.Size = new System.Drawing.Size(89, 24);
            this.selectPartnerBtn.TabIndex = 22;
            this.selectPartnerBtn.Text = "Ügyfelek";
            this.selectPartnerBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.selectPartnerBtn.UseVisualStyleBackColor = true;
            this.selectPartnerBtn.Click += new System.EventHandler(this.selectPartnerBtn_Click);
            // 
            // cityBox
            // 
            this.buyerTableLayoutPanel.SetColumnSpan(this.cityBox, 5);
            this.cityBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cityBox.Location = new System.Drawing.Point(206, 30);
            this.cityBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.cityBox.MaxLength = 100;
            this.cityBox.Name = "cityBox";
            this.cityBox.Size = new System.Drawing.Size(110, 20);
            this.cityBox.TabIndex = 7;
            this.cityBox.TextChanged += new System.EventHandler(this.cityBox_TextChanged);
            this.cityBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cityBox_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Location = new System.Drawing.Point(323, 84);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 6, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 20);
            this.label1.TabIndex = 12;
            this.label1.Text = "SWIFT:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.buyerTableLayoutPanel.SetColumnSpan(this.label2, 2);
            this.label2.Location = new System.Drawing.Point(152, 6);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 6, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Név:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // codeBox
            // 
            this.codeBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.codeBox.Location = new System.Drawing.Point(88, 4);
            this.codeBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.codeBox.MaxLength = 5;
            this.codeBox.Name = "codeBox";
            this.codeBox.ReadOnly = true;
            this.codeBox.Size = new System.Drawing.Size(58, 20);
            this.codeBox.TabIndex = 1;
            this.codeBox.TabStop = false;
            // 
            // bankBox
            // 
            this.buyerTableLayoutPanel.SetColumnSpan(this.bankBox, 8);
            this.bankBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bankBox.Location = new System.Drawing.Point(88, 82);
            this.bankBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.bankBox.MaxLength = 128;
            this.bankBox.Name = "bankBox";
            this.bankBox.Size = new System.Drawing.Size(228, 20);
            this.bankBox.TabIndex = 11;
            this.bankBox.TextChanged += new System.EventHandler(this.bankBox_TextChanged);
            this.bankBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bankBox_KeyDown);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 6);
            this.label9.Margin = new System.Windows.Forms.Padding(3, 6, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Vevőkód:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ban3Box
            // 
            this.buyerTableLayoutPanel.SetColumnSpan(this.ban3Box, 2);
            this.ban3Box.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ban3Box.Location = new System.Drawing.Point(216, 108);
            this.ban3Box.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.ban3Box.MaxLength = 8;
            this.ban3Box.Name = "ban3Box";
            this.ban3Box.Size = new System.Drawing.Size(58, 20);
            this.ban3Box.TabIndex = 17;
            this.ban3Box.TextChanged += new System.EventHandler(this.ban3Box_TextChanged);
            this.ban3Box.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ban3Box_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 32);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 6, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Ir. szám:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // areaBox
            // 
            this.areaBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.areaBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaBox.Location = new System.Drawing.Point(88, 30);
            this.areaBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.areaBox.MaxLength = 10;
            this.areaBox.Name = "areaBox";
            this.areaBox.Size = new System.Drawing.Size(58, 20);
            this.areaBox.TabIndex = 5;
            this.areaBox.TextChanged += new System.EventHandler(this.areaBox_TextChanged);
            this.areaBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.areaBox_KeyDown);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 58);
            this.label11.Margin = new System.Windows.Forms.Padding(3, 6, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(80, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "Utca, házszám:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ban2Box
            // 
            this.buyerTableLayoutPanel.SetColumnSpan(this.ban2Box, 3);
            this.ban2Box.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ban2Box.Location = new System.Drawing.Point(152, 108);
            this.ban2Box.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.ban2Box.MaxLength = 8;
            this.ban2Box.Name = "ban2Box";
            this.ban2Box.Size = new System.Drawing.Size(58, 20);
            this.ban2Box.TabIndex = 16;
            this.ban2Box.TextChanged += new System.EventHandler(this.ban2Box_TextChanged);
            this.ban2Box.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ban2Box_KeyDown);
            this.ban2Box.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ban2Box_KeyUp);
            // 
            // ban1Box
            // 
            this.ban1Box.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ban1Box.Location = new System.Drawing.Point(88, 108);
            this.ban1Box.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.ban1Box.MaxLength = 8;
            this.ban1Box.Name = "ban1Box";
            this.ban1Box.Size = new System.Drawing.Size(58, 20);
            this.ban1Box.TabIndex = 15;
            this.ban1Box.TextChanged += new System.EventHandler(this.ban1Box_TextChanged);
            this.ban1Box.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ban1Box_KeyDown);
            this.ban1Box.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ban1Box_KeyUp);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 84);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 6, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Pénzintézet:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 110);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 6, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Számlaszám:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label13.Location = new System.Drawing.Point(280, 110);
            this.label13.Margin = new System.Windows.Forms.Padding(3, 6, 2, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(63, 20);
            this.label13.TabIndex = 18;
            this.label13.Text = "IBAN:";
            // 
            // ibanBox
            // 
            this.ibanBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.buyerTableLayoutPanel.SetColumnSpan(this.ibanBox, 6);
            this.ibanBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ibanBox.Location = new System.Drawing.Point(348, 107);
            this.ibanBox.MaxLength = 50;
            this.ibanBox.Name = "ibanBox";
            this.ibanBox.Size = new System.Drawing.Size(144, 20);
            this.ibanBox.TabIndex = 20;
            this.ibanBox.TextChanged += new System.EventHandler(this.ibanBox_TextChanged);
            this.ibanBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ibanBox_KeyDown);
            // 
            // swiftBox
            // 
            this.swiftBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.buyerTableLayoutPanel.SetColumnSpan(this.swiftBox, 4);
            this.swiftBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.swiftBox.Location = new System.Drawing.Point(372, 81);
            this.swiftBox.MaxLength = 12;
            this.swiftBox.Name = "swiftBox";
            this.swiftBox.Size = new System.Drawing.Size(120, 20);
            this.swiftBox.TabIndex = 13;
            this.swiftBox.TextChanged += new System.EventHandler(this.swiftBox_TextChanged);
            this.swiftBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.swiftBox_KeyDown);
            // 
            // nameBox
            // 
            this.buyerTableLayoutPanel.SetColumnSpan(this.nameBox, 7);
            this.nameBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nameBox.Location = new System.Drawing.Point(206, 4);
            this.nameBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new System.Drawing.Size(143, 20);
            this.nameBox.TabIndex = 3;
            this.nameBox.TextChanged += new System.EventHandler(this.nameBox_TextChanged);
            this.nameBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nameBox_KeyDown);
            // 
            // addressBox
            // 
            this.buyerTableLayoutPanel.SetColumnSpan(this.addressBox, 13);
            this.addressBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addressBox.Location = new System.Drawing.Point(88, 56);
            this.addressBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.addressBox.MaxLength = 100;
            this.addressBox.Name = "addressBox";
            this.addressBox.Size = new System.Drawing.Size(404, 20);
            this.addressBox.TabIndex = 5;
            this.addressBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.addressBox_KeyDown);
            this.addressBox.TextChanged += new System.EventHandler(this.addressBox_TextChanged);
            // 
            // invoiceDataGroupBox
            // 
            this.invoiceDataGroupBox.Caption = "Számla adatok";
            this.invoiceDataGroupBox.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.invoiceDataGroupBox.Controls.Add(this.atsightBox);
            this.invoiceDataGroupBox.Controls.Add(this.navBtn);
            this.invoiceDataGroupBox.Controls.Add(this.ordernumBox);
            this.invoiceDataGroupBox.Controls.Add(this.label16);
            this.invoiceDataGroupBox.Controls.Add(this.bilanguageBox);
            this.invoiceDataGroupBox.Controls.Add(this.foreignBox);
            this.invoiceDataGroupBox.Controls.Add(this.noPayMethodBtn);
            this.invoiceDataGroupBox.Controls.Add(this.invoiceDatePicker);
            this.invoiceDataGroupBox.Controls.Add(this.currencyLbl);
            this.invoiceDataGroupBox.Controls.Add(this.payDatePicker);
            this.invoiceDataGroupBox.Controls.Add(this.currencyBox);
            this.invoiceDataGroupBox.Controls.Add(this.payDateLbl);
            this.invoiceDataGroupBox.Controls.Add(this.invoiceDateLbl);
            this.invoiceDataGroupBox.Controls.Add(this.completeDateLbl);
            this.invoiceDataGroupBox.Controls.Add(this.completeDatePicker);
            this.invoiceDataGroupBox.Controls.Add(this.paymethodLbl);
            this.invoiceDataGroupBox.Controls.Add(this.payMethodBox);
            this.invoiceDataGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.invoiceDataGroupBox.Location = new System.Drawing.Point(513, 3);
            this.invoiceDataGroupBox.Name = "invoiceDataGroupBox";
            this.invoiceDataGroupBox.Padding = new System.Windows.Forms.Padding(5, 20, 5, 5);
            this.ContentLP.SetRowSpan(this.invoiceDataGroupBox, 2);
            this.invoiceDataGroupBox.Size = new System.Drawing.Size(271, 182);
            this.invoiceDataGroupBox.TabIndex = 1;
            // 
            // atsightBox
            // 
            this.atsightBox.AutoSize = true;
            this.atsightBox.Location = new System.Drawing.Point(188, 130);
            this.atsightBox.Name = "atsightBox";
            this.atsightBox.Size = new System.Drawing.Size(74, 17);
            this.atsightBox.TabIndex = 31;
            this.atsightBox.Text = "Átvételkor";
            this.atsightBox.UseVisualStyleBackColor = true;
            this.atsightBox.CheckedChanged += new System.EventHandler(this.atsightBox_CheckedChanged);
            // 
            // navBtn
            // 
            this.navBtn.Location = new System.Drawing.Point(186, 21);
            this.navBtn.Name = "navBtn";
            this.navBtn.Size = new System.Drawing.Size(77, 23);
            this.navBtn.TabIndex = 30;
            this.navBtn.Text = "Záradékok";
            this.navBtn.UseVisualStyleBackColor = true;
            this.navBtn.Click += new System.EventHandler(this.navDataBtn_Click);
            // 
            // ordernumBox
            // 
            this.ordernumBox.Location = new System.Drawing.Point(81, 154);
            this.ordernumBox.MaxLength = 50;
            this.ordernumBox.Name = "ordernumBox";
            this.ordernumBox.Size = new System.Drawing.Size(101, 20);
            this.ordernumBox.TabIndex = 7;
            // 
            // bilanguageBox
            // 
            this.bilanguageBox.AutoSize = true;
            this.bilanguageBox.Location = new System.Drawing.Point(188, 77);
            this.bilanguageBox.Name = "bilanguageBox";
            this.bilanguageBox.Size = new System.Drawing.Size(73, 17);
            this.bilanguageBox.TabIndex = 1;
            this.bilanguageBox.Text = "Kétnyelvű";
            this.bilanguageBox.UseVisualStyleBackColor = true;
            this.bilanguageBox.CheckedChanged += new System.EventHandler(this.bilanguageBox_CheckedChanged);
            // 
            // invoiceDatePicker
            // 
            this.invoiceDatePicker.CustomFormat = "yyyy-MM-dd";
            this.invoiceDatePicker.Enabled = false;
            this.invoiceDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.invoiceDatePicker.Location = new System.Drawing.Point(81, 49);
            this.invoiceDatePicker.Name = "invoiceDatePicker";
            this.invoiceDatePicker.Size = new System.Drawing.Size(101, 20);
            this.invoiceDatePicker.TabIndex = 3;
            this.invoiceDatePicker.TabStop = false;
            // 
            // currencyLbl
            // 
            this.currencyLbl.AutoSize = true;
            this.currencyLbl.Location = new System.Drawing.Point(9, 26);
            this.currencyLbl.Name = "currencyLbl";
            this.currencyLbl.Size = new System.Drawing.Size(54, 13);
            this.currencyLbl.TabIndex = 9;
            this.currencyLbl.Text = "Pénznem:";
            // 
            // payDatePicker
            // 
            this.payDatePicker.CustomFormat = "yyyy-MM-dd";
            this.payDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.payDatePicker.Location = new System.Drawing.Point(81, 128);
            this.payDatePicker.Name = "payDatePicker";
            this.payDatePicker.ShowCheckBox = true;
            this.payDatePicker.Size = new System.Drawing.Size(101, 20);
            this.payDatePicker.TabIndex = 6;
            this.payDatePicker.ValueChanged += new System.EventHandler(this.payDatePicker_ValueChanged);
            // 
            // currencyBox
            // 
            this.currencyBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.currencyBox.FormattingEnabled = true;
            this.currencyBox.Location = new System.Drawing.Point(81, 22);
            this.currencyBox.Name = "currencyBox";
            this.currencyBox.Size = new System.Drawing.Size(101, 21);
            this.currencyBox.TabIndex = 2;
            this.currencyBox.SelectionChangeCommitted += new System.EventHandler(this.currencyBox_SelectionChangeCommitted);
            // 
            // payDateLbl
            // 
            this.payDateLbl.AutoSize = true;
            this.payDateLbl.Location = new System.Drawing.Point(9, 130);
            this.payDateLbl.Name = "payDateLbl";
            this.payDateLbl.Size = new System.Drawing.Size(67, 13);
            this.payDateLbl.TabIndex = 28;
            this.payDateLbl.Text = "Fiz. határidő:";
            // 
            // invoiceDateLbl
            // 
            this.invoiceDateLbl.AutoSize = true;
            this.invoiceDateLbl.Location = new System.Drawing.Point(9, 52);
            this.invoiceDateLbl.Name = "invoiceDateLbl";
            this.invoiceDateLbl.Size = new System.Drawing.Size(28, 13);
            this.invoiceDateLbl.TabIndex = 29;
            this.invoiceDateLbl.Text = "Kelt:";
            // 
            // completeDateLbl
            // 
            this.completeDateLbl.AutoSize = true;
            this.completeDateLbl.Location = new System.Drawing.Point(9, 78);
            this.completeDateLbl.Name = "completeDateLbl";
            this.completeDateLbl.Size = new System.Drawing.Size(56, 13);
            this.completeDateLbl.TabIndex = 4;
            this.completeDateLbl.Text = "Teljesítés:";
            // 
            // completeDatePicker
            // 
            this.completeDatePicker.CustomFormat = "yyyy-MM-dd";
            this.completeDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.completeDatePicker.Location = new System.Drawing.Point(81, 75);
            this.completeDatePicker.Name = "completeDatePicker";
            this.completeDatePicker.Size = new System.Drawing.Size(101, 20);
            this.completeDatePicker.TabIndex = 4;
            this.completeDatePicker.ValueChanged += new System.EventHandler(this.completeDatePicker_ValueChanged);
            // 
            // paymethodLbl
            // 
            this.paymethodLbl.AutoSize = true;
            this.paymethodLbl.Location = new System.Drawing.Point(9, 104);
            this.paymethodLbl.Name = "paymethodLbl";
            this.paymethodLbl.Size = new System.Drawing.Size(68, 13);
            this.paymethodLbl.TabIndex = 6;
            this.paymethodLbl.Text = "Fizetési mód:";
            // 
            // payMethodBox
            // 
            this.payMethodBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.payMethodBox.FormattingEnabled = true;
            this.payMethodBox.Location = new System.Drawing.Point(102, 101);
            this.payMethodBox.Name = "payMethodBox";
            this.payMethodBox.Size = new System.Drawing.Size(161, 21);
            this.payMethodBox.TabIndex = 5;
            this.payMethodBox.SelectionChangeCommitted += new System.EventHandler(this.payMethodBox_SelectionChangeCommitted);
            // 
            // printGroupBox
            // 
            this.printGroupBox.Caption = "Státusz";
            this.printGroupBox.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.printGroupBox.Controls.Add(this.paidBox);
            this.printGroupBox.Controls.Add(this.printCountLbl);
            this.printGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printGroupBox.Location = new System.Drawing.Point(790, 3);
            this.printGroupBox.Name = "printGroupBox";
            this.printGroupBox.Size = new System.Drawing.Size(191, 43);
            this.printGroupBox.TabIndex = 2;
            // 
            // paidBox
            // 
            this.paidBox.AutoSize = true;
            this.paidBox.Location = new System.Drawing.Point(122, 17);
            this.paidBox.Name = "paidBox";
            this.paidBox.Size = new System.Drawing.Size(60, 17);
            this.paidBox.TabIndex = 31;
            this.paidBox.Text = "Fizetve";
            this.paidBox.UseVisualStyleBackColor = true;
            // 
            // printCountLbl
            // 
            this.printCountLbl.AutoSize = true;
            this.printCountLbl.Location = new System.Drawing.Point(7, 15);
            this.printCountLbl.Margin = new System.Windows.Forms.Padding(5, 18, 3, 0);
            this.printCountLbl.Name = "printCountLbl";
            this.printCountLbl.Padding = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.printCountLbl.Size = new System.Drawing.Size(87, 19);
            this.printCountLbl.TabIndex = 22;
            this.printCountLbl.Text = "Nyomtatva: nem";
            // 
            // priceGroupBox
            // 
            this.priceGroupBox.Caption = "Összeg";
            this.priceGroupBox.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.priceGroupBox.Controls.Add(this.exchangeRateBtn);
            this.priceGroupBox.Controls.Add(this.label6);
            this.priceGroupBox.Controls.Add(this.priceBox);
            this.priceGroupBox.Controls.Add(this.label7);
            this.priceGroupBox.Controls.Add(this.taxBox);
            this.priceGroupBox.Controls.Add(this.label8);
            this.priceGroupBox.Controls.Add(this.totalPriceBox);
            this.priceGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.priceGroupBox.Location = new System.Drawing.Point(790, 52);
            this.priceGroupBox.Name = "priceGroupBox";
            this.priceGroupBox.Size = new System.Drawing.Size(191, 133);
            this.priceGroupBox.TabIndex = 2;
            // 
            // exchangeRateBtn
            // 
            this.exchangeRateBtn.Enabled = false;
            this.exchangeRateBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.exchangeRateBtn.Location = new System.Drawing.Point(10, 103);
            this.exchangeRateBtn.Name = "exchangeRateBtn";
            this.exchangeRateBtn.Size = new System.Drawing.Size(173, 23);
            this.exchangeRateBtn.TabIndex = 0;
            this.exchangeRateBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.exchangeRateBtn.UseVisualStyleBackColor = true;
            this.exchangeRateBtn.Click += new System.EventHandler(this.exchangeRateBtn_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 29);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(36, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Nettó:";
            // 
            // priceBox
            // 
            this.priceBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.priceBox.Location = new System.Drawing.Point(48, 24);
            this.priceBox.Name = "priceBox";
            this.priceBox.ReadOnly = true;
            this.priceBox.Size = new System.Drawing.Size(134, 22);
            this.priceBox.TabIndex = 3;
            this.priceBox.TabStop = false;
            this.priceBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.priceBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(7, 55);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Áfa:";
            // 
            // taxBox
            // 
            this.taxBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.taxBox.Location = new System.Drawing.Point(48, 50);
            this.taxBox.Name = "taxBox";
            this.taxBox.ReadOnly = true;
            this.taxBox.Size = new System.Drawing.Size(134, 22);
            this.taxBox.TabIndex = 4;
            this.taxBox.TabStop = false;
            this.taxBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.taxBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 81);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "Bruttó:";
            // 
            // totalPriceBox
            // 
            this.totalPriceBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.totalPriceBox.Location = new System.Drawing.Point(48, 76);
            this.totalPriceBox.Name = "totalPriceBox";
            this.totalPriceBox.ReadOnly = true;
            this.totalPriceBox.Size = new System.Drawing.Size(134, 22);
            this.totalPriceBox.TabIndex = 5;
            this.totalPriceBox.TabStop = false;
            this.totalPriceBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.totalPriceBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // itemsView
            // 
            this.itemsView.AllowUserToAddRows = false;
            this.itemsView.AllowUserToDeleteRows = false;
            this.itemsView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(226)))), ((int)(((byte)(228)))));
            this.itemsView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.itemsView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.itemsView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.itemsView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pid,
            this.entryid,
            this.code,
            this.name,
            this.engname,
            this.importnum,
            this.group,
            this.quantity,
            this.unit,
            this.factorynum,
            this.price,
            this.taxprice,
            this.discount,
            this.value,
            this.taxpercentage,
            this.product_eloleg_tipus,
            this.product_kozv_szolg,
            this.taxvalue,
            this.subtotal});
            this.ContentLP.SetColumnSpan(this.itemsView, 3);
            this.itemsView.ContextMenuStrip = this.contextMenuStrip;
            this.itemsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemsView.Location = new System.Drawing.Point(3, 191);
            this.itemsView.MultiSelect = false;
            this.itemsView.Name = "itemsView";
            this.itemsView.RowHeadersVisible = false;
            this.itemsView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.itemsView.Size = new System.Drawing.Size(978, 253);
            this.itemsView.TabIndex = 4;
            this.itemsView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.itemsView_CellDoubleClick);
            this.itemsView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.itemsView_CellEndEdit);
            this.itemsView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.itemsView_CellValueChanged);
            this.itemsView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.itemsView_KeyDown);
            this.itemsView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.itemsView_MouseDoubleClick);
            // 
            // pid
            // 
            this.pid.HeaderText = "Id";
            this.pid.Name = "pid";
            this.pid.ReadOnly = true;
            this.pid.Visible = false;
            // 
            // entryid
            // 
            this.entryid.HeaderText = "EntryID";
            this.entryid.Name = "entryid";
            this.entryid.ReadOnly = true;
            this.entryid.Visible = false;
            // 
            // code
            // 
            this.code.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.code.FillWeight = 60F;
            this.code.HeaderText = "Cikkszám";
            this.code.MinimumWidth = 60;
            this.code.Name = "code";
            // 
            // name
            // 
            this.name.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.name.FillWeight = 200F;
            this.name.HeaderText = "Megnevezés";
            this.name.MaxInputLength = 500;
            this.name.MinimumWidth = 200;
            this.name.Name = "name";
            // 
            // engname
            // 
            this.engname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.engname.FillWeight = 200F;
            this.engname.HeaderText = "Megnev. (angol)";
            this.engname.MaxInputLength = 500;
            this.engname.MinimumWidth = 100;
            this.engname.Name = "engname";
            this.engname.Visible = false;
            // 
            // importnum
            // 
            this.importnum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.importnum.FillWeight = 50F;
            this.importnum.HeaderText = "Besorolási számok";
            this.importnum.MinimumWidth = 80;
            this.importnum.Name = "importnum";
            this.importnum.ReadOnly = true;
            // 
            // group
            // 
            this.group.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.group.HeaderText = "Csoport";
            this.group.MaxInputLength = 255;
            this.group.MinimumWidth = 100;
            this.group.Name = "group";
            // 
            // quantity
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            this.quantity.DefaultCellStyle = dataGridViewCellStyle2;
            this.quantity.HeaderText = "Mennyiség";
            this.quantity.Maximum = 999999999D;
            this.quantity.Minimum = -999999999D;
            this.quantity.Name = "quantity";
            this.quantity.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.quantity.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.quantity.ThousandsSeparator = true;
            // 
            // unit
            // 
            this.unit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.unit.FillWeight = 40F;
            this.unit.HeaderText = "M.e.";
            this.unit.MinimumWidth = 50;
            this.unit.Name = "unit";
            this.unit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // factorynum
            // 
            this.factorynum.HeaderText = "Gyári szám";
            this.factorynum.Name = "factorynum";
            this.factorynum.ReadOnly = true;
            this.factorynum.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // price
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            this.price.DefaultCellStyle = dataGridViewCellStyle3;
            this.price.HeaderText = "Nettó egységár";
            this.price.Maximum = 999999999D;
            this.price.Minimum = -999999999D;
            this.price.Name = "price";
            this.price.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.price.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.price.ThousandsSeparator = true;
            // 
            // taxprice
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N2";
            this.taxprice.DefaultCellStyle = dataGridViewCellStyle4;
            this.taxprice.HeaderText = "Bruttó egységár";
            this.taxprice.Maximum = 999999999D;
            this.taxprice.Minimum = -999999999D;
            this.taxprice.Name = "taxprice";
            this.taxprice.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.taxprice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.taxprice.ThousandsSeparator = true;
            // 
            // discount
            // 
            this.discount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            this.discount.DefaultCellStyle = dataGridViewCellStyle5;
            this.discount.HeaderText = "Kedvezmény (%)";
            this.discount.Maximum = 100D;
            this.discount.Minimum = 0D;
            this.discount.MinimumWidth = 75;
            this.discount.Name = "discount";
            this.discount.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.discount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.discount.Width = 75;
            // 
            // value
            // 
            this.value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N2";
            this.value.DefaultCellStyle = dataGridViewCellStyle6;
            this.value.HeaderText = "Nettó érték";
            this.value.MinimumWidth = 100;
            this.value.Name = "value";
            this.value.ReadOnly = true;
            // 
            // taxpercentage
            // 
            this.taxpercentage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            this.taxpercentage.DefaultCellStyle = dataGridViewCellStyle7;
            this.taxpercentage.FillWeight = 50F;
            this.taxpercentage.HeaderText = "ÁFA %";
            this.taxpercentage.MinimumWidth = 100;
            this.taxpercentage.Name = "taxpercentage";
            this.taxpercentage.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.taxpercentage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // product_eloleg_tipus
            // 
            this.product_eloleg_tipus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.product_eloleg_tipus.FalseValue = "0";
            this.product_eloleg_tipus.FillWeight = 20F;
            this.product_eloleg_tipus.HeaderText = "Előleg";
            this.product_eloleg_tipus.IndeterminateValue = "0";
            this.product_eloleg_tipus.MinimumWidth = 40;
            this.product_eloleg_tipus.Name = "product_eloleg_tipus";
            this.product_eloleg_tipus.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.product_eloleg_tipus.TrueValue = "1";
            // 
            // product_kozv_szolg
            // 
            this.product_kozv_szolg.FalseValue = "0";
            this.product_kozv_szolg.FillWeight = 30F;
            this.product_kozv_szolg.HeaderText = "Közvetített szolgáltatás";
            this.product_kozv_szolg.IndeterminateValue = "0";
            this.product_kozv_szolg.MinimumWidth = 60;
            this.product_kozv_szolg.Name = "product_kozv_szolg";
            this.product_kozv_szolg.TrueValue = "1";
            // 
            // taxvalue
            // 
            this.taxvalue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N2";
            this.taxvalue.DefaultCellStyle = dataGridViewCellStyle8;
            this.taxvalue.HeaderText = "ÁFA érték";
            this.taxvalue.MinimumWidth = 100;
            this.taxvalue.Name = "taxvalue";
            this.taxvalue.ReadOnly = true;
            // 
            // subtotal
            // 
            this.subtotal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Format = "N2";
            this.subtotal.DefaultCellStyle = dataGridViewCellStyle9;
            this.subtotal.HeaderText = "Bruttó érték";
            this.subtotal.MinimumWidth = 100;
            this.subtotal.Name = "subtotal";
            this.subtotal.ReadOnly = true;
            // 
            // FooterLP
            // 
            this.FooterLP.BackgroundImage = global::Szamlazo.Properties.Resources.footer140;
            this.FooterLP.ColumnCount = 4;
            this.FooterLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.FooterLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 356F));
            this.FooterLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.FooterLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 356F));
            this.FooterLP.Controls.Add(this.formGroupBox, 0, 0);
            this.FooterLP.Controls.Add(this.invoiceGroupBox, 1, 0);
            this.FooterLP.Controls.Add(this.commentGroupBox, 2, 0);
            this.FooterLP.Controls.Add(this.itemsGroupBox, 3, 0);
            this.FooterLP.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FooterLP.Location = new System.Drawing.Point(0, 512);
            this.FooterLP.Margin = new System.Windows.Forms.Padding(0);
            this.FooterLP.Name = "FooterLP";
            this.FooterLP.RowCount = 1;
            this.FooterLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.FooterLP.Size = new System.Drawing.Size(984, 120);
            this.FooterLP.TabIndex = 8;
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
            this.invoiceGroupBox.Caption = "Számla";
            this.invoiceGroupBox.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.invoiceGroupBox.Controls.Add(this.resetBtn);
            this.invoiceGroupBox.Controls.Add(this.printBtn);
            this.invoiceGroupBox.Controls.Add(this.previewBtn);
            this.invoiceGroupBox.Controls.Add(this.lockBtn);
            this.invoiceGroupBox.Controls.Add(this.saveBtn);
            this.invoiceGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.invoiceGroupBox.Location = new System.Drawing.Point(88, 3);
            this.invoiceGroupBox.Name = "invoiceGroupBox";
            this.invoiceGroupBox.Padding = new System.Windows.Forms.Padding(5, 20, 5, 5);
            this.invoiceGroupBox.Size = new System.Drawing.Size(350, 114);
            this.invoiceGroupBox.TabIndex = 2;
            // 
            // resetBtn
            // 
            this.resetBtn.BackColor = System.Drawing.Color.Transparent;
            this.resetBtn.ButtonImage = global::Szamlazo.Properties.Resources.invoice32;
            this.resetBtn.ButtonText = "Új";
            this.resetBtn.HotKey = System.Windows.Forms.Keys.F2;
            this.resetBtn.Location = new System.Drawing.Point(8, 16);
            this.resetBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.resetBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(62, 90);
            this.resetBtn.TabIndex = 0;
            this.resetBtn.UseHotKey = true;
            this.resetBtn.ButtonClick += new System.EventHandler(this.resetBtn_ButtonClick);
            // 
            // printBtn
            // 
            this.printBtn.BackColor = System.Drawing.Color.Transparent;
            this.printBtn.ButtonImage = global::Szamlazo.Properties.Resources.document_print;
            this.printBtn.ButtonText = "Nyomtat";
            this.printBtn.HotKey = System.Windows.Forms.Keys.F8;
            this.printBtn.Location = new System.Drawing.Point(280, 16);
            this.printBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.printBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.printBtn.Name = "printBtn";
            this.printBtn.Size = new System.Drawing.Size(62, 90);
            this.printBtn.TabIndex = 4;
            this.printBtn.UseHotKey = true;
            this.printBtn.ButtonClick += new System.EventHandler(this.printBtn_Click);
            // 
            // previewBtn
            // 
            this.previewBtn.BackColor = System.Drawing.Color.Transparent;
            this.previewBtn.ButtonImage = global::Szamlazo.Properties.Resources.publish;
            this.previewBtn.ButtonText = "Előnézet";
            this.previewBtn.HotKey = System.Windows.Forms.Keys.F7;
            this.previewBtn.Location = new System.Drawing.Point(212, 16);
            this.previewBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.previewBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.previewBtn.Name = "previewBtn";
            this.previewBtn.Size = new System.Drawing.Size(62, 90);
            this.previewBtn.TabIndex = 3;
            this.previewBtn.UseHotKey = true;
            this.previewBtn.ButtonClick += new System.EventHandler(this.previewBtn_Click);
            // 
            // lockBtn
            // 
            this.lockBtn.BackColor = System.Drawing.Color.Transparent;
            this.lockBtn.ButtonImage = global::Szamlazo.Properties.Resources.lock32;
            this.lockBtn.ButtonText = "Lezár";
            this.lockBtn.HotKey = System.Windows.Forms.Keys.F6;
            this.lockBtn.Location = new System.Drawing.Point(144, 16);
            this.lockBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.lockBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.lockBtn.Name = "lockBtn";
            this.lockBtn.Size = new System.Drawing.Size(62, 90);
            this.lockBtn.TabIndex = 2;
            this.lockBtn.UseHotKey = true;
            this.lockBtn.ButtonClick += new System.EventHandler(this.lockBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.BackColor = System.Drawing.Color.Transparent;
            this.saveBtn.ButtonImage = ((System.Drawing.Image)(resources.GetObject("saveBtn.ButtonImage")));
            this.saveBtn.ButtonText = "Mentés";
            this.saveBtn.HotKey = System.Windows.Forms.Keys.F5;
            this.saveBtn.Location = new System.Drawing.Point(76, 16);
            this.saveBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.saveBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(62, 90);
            this.saveBtn.TabIndex = 1;
            this.saveBtn.UseHotKey = true;
            this.saveBtn.ButtonClick += new System.EventHandler(this.saveBtn_Click);
            // 
            // commentGroupBox
            // 
            this.commentGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.commentGroupBox.Caption = "Megjegyzés";
            this.commentGroupBox.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.commentGroupBox.Controls.Add(this.commentBox);
            this.commentGroupBox.Controls.Add(this.toolStrip1);
            this.commentGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentGroupBox.Location = new System.Drawing.Point(444, 3);
            this.commentGroupBox.Name = "commentGroupBox";
            this.commentGroupBox.Padding = new System.Windows.Forms.Padding(8, 17, 8, 8);
            this.commentGroupBox.Size = new System.Drawing.Size(181, 114);
            this.commentGroupBox.TabIndex = 1;
            // 
            // commentBox
            // 
            this.commentBox.AcceptsReturn = true;
            this.commentBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.commentBox.Location = new System.Drawing.Point(32, 17);
            this.commentBox.Multiline = true;
            this.commentBox.Name = "commentBox";
            this.commentBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.commentBox.Size = new System.Drawing.Size(141, 89);
            this.commentBox.TabIndex = 0;
            this.commentBox.TextChanged += new System.EventHandler(this.commentBox_TextChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commentTemplatesBtn,
            this.toolStripSeparator1,
            this.editCommentBtn});
            this.toolStrip1.Location = new System.Drawing.Point(8, 17);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(24, 89);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "commentToolStrip";
            // 
            // commentTemplatesBtn
            // 
            this.commentTemplatesBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.commentTemplatesBtn.Image = global::Szamlazo.Properties.Resources.plus;
            this.commentTemplatesBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.commentTemplatesBtn.Name = "commentTemplatesBtn";
            this.commentTemplatesBtn.Size = new System.Drawing.Size(21, 20);
            this.commentTemplatesBtn.Text = "Megjegyzés sablonok";
            this.commentTemplatesBtn.Click += new System.EventHandler(this.commentTemplatesBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(21, 6);
            // 
            // editCommentBtn
            // 
            this.editCommentBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editCommentBtn.Image = global::Szamlazo.Properties.Resources.pen;
            this.editCommentBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editCommentBtn.Name = "editCommentBtn";
            this.editCommentBtn.Size = new System.Drawing.Size(21, 20);
            this.editCommentBtn.Text = "Megjegyzés szerkesztése";
            this.editCommentBtn.Click += new System.EventHandler(this.editCommentBtn_Click);
            // 
            // itemsGroupBox
            // 
            this.itemsGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.itemsGroupBox.Caption = "Tételek";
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
            this.deleteBtn.HotKey = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control));
            this.deleteBtn.Location = new System.Drawing.Point(280, 16);
            this.deleteBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.deleteBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.deleteBtn.Name = "deleteBtn";
            this.deleteBtn.Size = new System.Drawing.Size(62, 90);
            this.deleteBtn.TabIndex = 4;
            this.deleteBtn.UseHotKey = true;
            this.deleteBtn.ButtonClick += new System.EventHandler(this.deleteBtn_Click);
            // 
            // copyBtn
            // 
            this.copyBtn.BackColor = System.Drawing.Color.Transparent;
            this.copyBtn.ButtonImage = global::Szamlazo.Properties.Resources.communication;
            this.copyBtn.ButtonText = "Másol";
            this.copyBtn.HotKey = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Control));
            this.copyBtn.Location = new System.Drawing.Point(212, 16);
            this.copyBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.copyBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.copyBtn.Name = "copyBtn";
            this.copyBtn.Size = new System.Drawing.Size(62, 90);
            this.copyBtn.TabIndex = 3;
            this.copyBtn.UseHotKey = true;
            this.copyBtn.ButtonClick += new System.EventHandler(this.copyBtn_Click);
            // 
            // modifyBtn
            // 
            this.modifyBtn.BackColor = System.Drawing.Color.Transparent;
            this.modifyBtn.ButtonImage = global::Szamlazo.Properties.Resources.edititem;
            this.modifyBtn.ButtonText = "Módosít";
            this.modifyBtn.HotKey = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Shift));
            this.modifyBtn.Location = new System.Drawing.Point(144, 16);
            this.modifyBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.modifyBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.modifyBtn.Name = "modifyBtn";
            this.modifyBtn.Size = new System.Drawing.Size(62, 90);
            this.modifyBtn.TabIndex = 2;
            this.modifyBtn.UseHotKey = true;
            this.modifyBtn.ButtonClick += new System.EventHandler(this.modifyBtn_Click);
            // 
            // addNewBtn
            // 
            this.addNewBtn.BackColor = System.Drawing.Color.Transparent;
            this.addNewBtn.ButtonImage = global::Szamlazo.Properties.Resources.plus_dialog;
            this.addNewBtn.ButtonText = "Új...";
            this.addNewBtn.HotKey = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
                        | System.Windows.Forms.Keys.Back)
                        | System.Windows.Forms.Keys.Space)
                        | System.Windows.Forms.Keys.Alt));
            this.addNewBtn.Location = new System.Drawing.Point(76, 16);
            this.addNewBtn.MaximumSize = new System.Drawing.Size(300, 90);
            this.addNewBtn.MinimumSize = new System.Drawing.Size(0, 90);
            this.addNewBtn.Name = "addNewBtn";
            this.addNewBtn.Size = new System.Drawing.Size(62, 90);
            this.addNewBtn.TabIndex = 1;
            this.addNewBtn.UseHotKey = true;
            this.addNewBtn.ButtonClick += new System.EventHandler(this.addNewBtn_Click);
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
            // HeaderLP
            // 
            this.HeaderLP.BackColor = System.Drawing.Color.Transparent;
            this.HeaderLP.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.HeaderLP.ColumnCount = 3;
            this.HeaderLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 430F));
            this.HeaderLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.HeaderLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.HeaderLP.Controls.Add(this.panel2, 0, 0);
            this.HeaderLP.Controls.Add(this.panel3, 2, 0);
            this.HeaderLP.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderLP.Location = new System.Drawing.Point(0, 0);
            this.HeaderLP.Name = "HeaderLP";
            this.HeaderLP.RowCount = 1;
            this.HeaderLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.HeaderLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 65F));
            this.HeaderLP.Size = new System.Drawing.Size(984, 65);
            this.HeaderLP.TabIndex = 10;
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
            this.panel2.Size = new System.Drawing.Size(424, 59);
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
            this.formTitle.Size = new System.Drawing.Size(157, 24);
            this.formTitle.TabIndex = 7;
            this.formTitle.Text = "Számla Kezelés";
            // 
            // formTitleLabel2
            // 
            this.formTitleLabel2.AutoSize = true;
            this.formTitleLabel2.BackColor = System.Drawing.Color.Transparent;
            this.formTitleLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitleLabel2.Location = new System.Drawing.Point(208, 17);
            this.formTitleLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.formTitleLabel2.Name = "formTitleLabel2";
            this.formTitleLabel2.Size = new System.Drawing.Size(15, 24);
            this.formTitleLabel2.TabIndex = 9;
            this.formTitleLabel2.Text = "/";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.invoice32;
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
            this.formSubTitle.Location = new System.Drawing.Point(223, 17);
            this.formSubTitle.Margin = new System.Windows.Forms.Padding(0);
            this.formSubTitle.Name = "formSubTitle";
            this.formSubTitle.Size = new System.Drawing.Size(40, 24);
            this.formSubTitle.TabIndex = 8;
            this.formSubTitle.Text = "???";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.button2);
            this.panel3.Controls.Add(this.optionsBtn);
            this.panel3.Controls.Add(this.helpBtn);
            this.panel3.Controls.Add(this.button1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(787, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(194, 59);
            this.panel3.TabIndex = 0;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(3, 30);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 10;
            this.button2.Text = "invoice";
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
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
            this.optionsBtn.TabIndex = 3;
            this.optionsBtn.UseHotKey = true;
            this.optionsBtn.ButtonClick += new System.EventHandler(this.optionsBtn_ButtonClick);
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
            this.helpBtn.TabIndex = 2;
            this.helpBtn.UseHotKey = true;
            this.helpBtn.ButtonClick += new System.EventHandler(this.helpBtn_ButtonClick);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(3, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "items";
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // invoiceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 632);
            this.Controls.Add(this.ContentLP);
            this.Controls.Add(this.FooterLP);
            this.Controls.Add(this.HeaderLP);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1000, 600);
            this.Name = "invoiceForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Számla Kezelés";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.invoiceForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.invoiceForm_FormClosed);
            this.Shown += new System.EventHandler(this.invoiceForm_Shown);
            this.contextMenuStrip.ResumeLayout(false);
            this.ContentLP.ResumeLayout(false);
            this.buyerGroupBox.ResumeLayout(false);
            this.buyerTableLayoutPanel.ResumeLayout(false);
            this.buyerTableLayoutPanel.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.invoiceDataGroupBox.ResumeLayout(false);
            this.invoiceDataGroupBox.PerformLayout();
            this.printGroupBox.ResumeLayout(false);
            this.printGroupBox.PerformLayout();
            this.priceGroupBox.ResumeLayout(false);
            this.priceGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsView)).EndInit();
            this.FooterLP.ResumeLayout(false);
            this.formGroupBox.ResumeLayout(false);
            this.invoiceGroupBox.ResumeLayout(false);
            this.commentGroupBox.ResumeLayout(false);
            this.commentGroupBox.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.itemsGroupBox.ResumeLayout(false);
            this.HeaderLP.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}

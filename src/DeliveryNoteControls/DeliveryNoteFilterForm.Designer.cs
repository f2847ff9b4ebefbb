namespace Szamlazo.DeliveryNoteControls
{
    partial class DeliveryNoteFilterForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeliveryNoteFilterForm));
            this.customGroupBox4 = new CustomGroupBox();
            this.deliverynumBox = new System.Windows.Forms.TextBox();
            this.deliverynumCheckBox = new System.Windows.Forms.CheckBox();
            this.ordernumBox = new System.Windows.Forms.TextBox();
            this.ordernumCheckBox = new System.Windows.Forms.CheckBox();
            this.stornoedCheckBox = new System.Windows.Forms.CheckBox();
            this.lockedCheckBox = new System.Windows.Forms.CheckBox();
            this.invoicenumBox = new System.Windows.Forms.TextBox();
            this.currencyCheckBox = new System.Windows.Forms.CheckBox();
            this.stornoCheckBox = new System.Windows.Forms.CheckBox();
            this.foreignCheckBox = new System.Windows.Forms.CheckBox();
            this.currencyBox = new System.Windows.Forms.ComboBox();
            this.printedCheckBox = new System.Windows.Forms.CheckBox();
            this.invoicenumCheckBox = new System.Windows.Forms.CheckBox();
            this.customGroupBox3 = new CustomGroupBox();
            this.priceCheckBox = new System.Windows.Forms.CheckBox();
            this.fromPriceBox = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.toPriceBox = new System.Windows.Forms.NumericUpDown();
            this.fromTotalpriceBox = new System.Windows.Forms.NumericUpDown();
            this.toTotalpriceBox = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.totalpriceCheckBox = new System.Windows.Forms.CheckBox();
            this.customGroupBox2 = new CustomGroupBox();
            this.transportDateCheckBox = new System.Windows.Forms.CheckBox();
            this.fromTransportDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.untilTransportDatePicker = new System.Windows.Forms.DateTimePicker();
            this.deliveryDateCheckBox = new System.Windows.Forms.CheckBox();
            this.fromDeliveryDatePicker = new System.Windows.Forms.DateTimePicker();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.untilDeliveryDatePicker = new System.Windows.Forms.DateTimePicker();
            this.customGroupBox1 = new CustomGroupBox();
            this.eutaxnumBox = new System.Windows.Forms.TextBox();
            this.eutaxnumCheckBox = new System.Windows.Forms.CheckBox();
            this.bankCheckBox = new System.Windows.Forms.CheckBox();
            this.banCheckBox = new System.Windows.Forms.CheckBox();
            this.ban2Box = new System.Windows.Forms.TextBox();
            this.ban1Box = new System.Windows.Forms.TextBox();
            this.taxnumCheckBox = new System.Windows.Forms.CheckBox();
            this.bankBox = new System.Windows.Forms.TextBox();
            this.ban3Box = new System.Windows.Forms.TextBox();
            this.taxnumBox = new System.Windows.Forms.TextBox();
            this.addressCheckBox = new System.Windows.Forms.CheckBox();
            this.cityCheckBox = new System.Windows.Forms.CheckBox();
            this.areaCheckBox = new System.Windows.Forms.CheckBox();
            this.countryCheckBox = new System.Windows.Forms.CheckBox();
            this.areaBox = new System.Windows.Forms.TextBox();
            this.cityBox = new System.Windows.Forms.TextBox();
            this.addressBox = new System.Windows.Forms.TextBox();
            this.countryBox = new System.Windows.Forms.ComboBox();
            this.codeCheckBox = new System.Windows.Forms.CheckBox();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.codeBox = new System.Windows.Forms.TextBox();
            this.nameCheckBox = new System.Windows.Forms.CheckBox();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.clearFilterBtn = new SmallControlButton();
            this.closeBtn = new SmallControlButton();
            this.filterBtn = new SmallControlButton();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.formTitle = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.customGroupBox4.SuspendLayout();
            this.customGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fromPriceBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toPriceBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromTotalpriceBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toTotalpriceBox)).BeginInit();
            this.customGroupBox2.SuspendLayout();
            this.customGroupBox1.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // customGroupBox4
            // 
            this.customGroupBox4.Caption = "Szállítólevél adatok";
            this.customGroupBox4.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox4.Controls.Add(this.deliverynumBox);
            this.customGroupBox4.Controls.Add(this.deliverynumCheckBox);
            this.customGroupBox4.Controls.Add(this.ordernumBox);
            this.customGroupBox4.Controls.Add(this.ordernumCheckBox);
            this.customGroupBox4.Controls.Add(this.stornoedCheckBox);
            this.customGroupBox4.Controls.Add(this.lockedCheckBox);
            this.customGroupBox4.Controls.Add(this.invoicenumBox);
            this.customGroupBox4.Controls.Add(this.currencyCheckBox);
            this.customGroupBox4.Controls.Add(this.stornoCheckBox);
            this.customGroupBox4.Controls.Add(this.foreignCheckBox);
            this.customGroupBox4.Controls.Add(this.currencyBox);
            this.customGroupBox4.Controls.Add(this.printedCheckBox);
            this.customGroupBox4.Controls.Add(this.invoicenumCheckBox);
            this.customGroupBox4.Location = new System.Drawing.Point(372, 247);
            this.customGroupBox4.Name = "customGroupBox4";
            this.customGroupBox4.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.customGroupBox4.Size = new System.Drawing.Size(403, 163);
            this.customGroupBox4.TabIndex = 3;
            // 
            // deliverynumBox
            // 
            this.deliverynumBox.Location = new System.Drawing.Point(138, 23);
            this.deliverynumBox.MaxLength = 14;
            this.deliverynumBox.Name = "deliverynumBox";
            this.deliverynumBox.Size = new System.Drawing.Size(127, 20);
            this.deliverynumBox.TabIndex = 1;
            // 
            // deliverynumCheckBox
            // 
            this.deliverynumCheckBox.AutoSize = true;
            this.deliverynumCheckBox.Location = new System.Drawing.Point(13, 25);
            this.deliverynumCheckBox.Name = "deliverynumCheckBox";
            this.deliverynumCheckBox.Size = new System.Drawing.Size(119, 17);
            this.deliverynumCheckBox.TabIndex = 0;
            this.deliverynumCheckBox.Text = "Szállítólevél száma:";
            this.deliverynumCheckBox.ThreeState = true;
            this.deliverynumCheckBox.UseVisualStyleBackColor = true;
            // 
            // ordernumBox
            // 
            this.ordernumBox.Location = new System.Drawing.Point(138, 49);
            this.ordernumBox.MaxLength = 50;
            this.ordernumBox.Name = "ordernumBox";
            this.ordernumBox.Size = new System.Drawing.Size(127, 20);
            this.ordernumBox.TabIndex = 3;
            // 
            // ordernumCheckBox
            // 
            this.ordernumCheckBox.AutoSize = true;
            this.ordernumCheckBox.Location = new System.Drawing.Point(13, 51);
            this.ordernumCheckBox.Name = "ordernumCheckBox";
            this.ordernumCheckBox.Size = new System.Drawing.Size(107, 17);
            this.ordernumCheckBox.TabIndex = 2;
            this.ordernumCheckBox.Text = "Rendelés száma:";
            this.ordernumCheckBox.ThreeState = true;
            this.ordernumCheckBox.UseVisualStyleBackColor = true;
            // 
            // stornoedCheckBox
            // 
            this.stornoedCheckBox.AutoSize = true;
            this.stornoedCheckBox.Location = new System.Drawing.Point(282, 50);
            this.stornoedCheckBox.Name = "stornoedCheckBox";
            this.stornoedCheckBox.Size = new System.Drawing.Size(79, 17);
            this.stornoedCheckBox.TabIndex = 10;
            this.stornoedCheckBox.Text = "Sztornózott";
            this.stornoedCheckBox.ThreeState = true;
            this.stornoedCheckBox.UseVisualStyleBackColor = true;
            // 
            // lockedCheckBox
            // 
            this.lockedCheckBox.AutoSize = true;
            this.lockedCheckBox.Location = new System.Drawing.Point(282, 104);
            this.lockedCheckBox.Name = "lockedCheckBox";
            this.lockedCheckBox.Size = new System.Drawing.Size(55, 17);
            this.lockedCheckBox.TabIndex = 12;
            this.lockedCheckBox.Text = "Lezárt";
            this.lockedCheckBox.ThreeState = true;
            this.lockedCheckBox.UseVisualStyleBackColor = true;
            // 
            // invoicenumBox
            // 
            this.invoicenumBox.Location = new System.Drawing.Point(138, 102);
            this.invoicenumBox.MaxLength = 14;
            this.invoicenumBox.Name = "invoicenumBox";
            this.invoicenumBox.Size = new System.Drawing.Size(127, 20);
            this.invoicenumBox.TabIndex = 7;
            // 
            // currencyCheckBox
            // 
            this.currencyCheckBox.AutoSize = true;
            this.currencyCheckBox.Location = new System.Drawing.Point(13, 77);
            this.currencyCheckBox.Name = "currencyCheckBox";
            this.currencyCheckBox.Size = new System.Drawing.Size(73, 17);
            this.currencyCheckBox.TabIndex = 4;
            this.currencyCheckBox.Text = "Pénznem:";
            this.currencyCheckBox.ThreeState = true;
            this.currencyCheckBox.UseVisualStyleBackColor = true;
            // 
            // stornoCheckBox
            // 
            this.stornoCheckBox.AutoSize = true;
            this.stornoCheckBox.Location = new System.Drawing.Point(282, 24);
            this.stornoCheckBox.Name = "stornoCheckBox";
            this.stornoCheckBox.Size = new System.Drawing.Size(62, 17);
            this.stornoCheckBox.TabIndex = 9;
            this.stornoCheckBox.Text = "Sztornó";
            this.stornoCheckBox.ThreeState = true;
            this.stornoCheckBox.UseVisualStyleBackColor = true;
            // 
            // foreignCheckBox
            // 
            this.foreignCheckBox.AutoSize = true;
            this.foreignCheckBox.Location = new System.Drawing.Point(282, 77);
            this.foreignCheckBox.Name = "foreignCheckBox";
            this.foreignCheckBox.Size = new System.Drawing.Size(108, 17);
            this.foreignCheckBox.TabIndex = 11;
            this.foreignCheckBox.Text = "Áfamentes export";
            this.foreignCheckBox.ThreeState = true;
            this.foreignCheckBox.UseVisualStyleBackColor = true;
            // 
            // currencyBox
            // 
            this.currencyBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.currencyBox.FormattingEnabled = true;
            this.currencyBox.Items.AddRange(new object[] {
            "Magyar Forint",
            "Amerikai Dollár"});
            this.currencyBox.Location = new System.Drawing.Point(138, 75);
            this.currencyBox.Name = "currencyBox";
            this.currencyBox.Size = new System.Drawing.Size(127, 21);
            this.currencyBox.TabIndex = 5;
            // 
            // printedCheckBox
            // 
            this.printedCheckBox.AutoSize = true;
            this.printedCheckBox.Location = new System.Drawing.Point(13, 131);
            this.printedCheckBox.Name = "printedCheckBox";
            this.printedCheckBox.Size = new System.Drawing.Size(77, 17);
            this.printedCheckBox.TabIndex = 8;
            this.printedCheckBox.Text = "Nyomtatva";
            this.printedCheckBox.ThreeState = true;
            this.printedCheckBox.UseVisualStyleBackColor = true;
            // 
            // invoicenumCheckBox
            // 
            this.invoicenumCheckBox.AutoSize = true;
            this.invoicenumCheckBox.Location = new System.Drawing.Point(13, 104);
            this.invoicenumCheckBox.Name = "invoicenumCheckBox";
            this.invoicenumCheckBox.Size = new System.Drawing.Size(96, 17);
            this.invoicenumCheckBox.TabIndex = 6;
            this.invoicenumCheckBox.Text = "Számla száma:";
            this.invoicenumCheckBox.ThreeState = true;
            this.invoicenumCheckBox.UseVisualStyleBackColor = true;
            // 
            // customGroupBox3
            // 
            this.customGroupBox3.Caption = "Összeg";
            this.customGroupBox3.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox3.Controls.Add(this.priceCheckBox);
            this.customGroupBox3.Controls.Add(this.fromPriceBox);
            this.customGroupBox3.Controls.Add(this.label2);
            this.customGroupBox3.Controls.Add(this.toPriceBox);
            this.customGroupBox3.Controls.Add(this.fromTotalpriceBox);
            this.customGroupBox3.Controls.Add(this.toTotalpriceBox);
            this.customGroupBox3.Controls.Add(this.label1);
            this.customGroupBox3.Controls.Add(this.label4);
            this.customGroupBox3.Controls.Add(this.label3);
            this.customGroupBox3.Controls.Add(this.totalpriceCheckBox);
            this.customGroupBox3.Location = new System.Drawing.Point(372, 158);
            this.customGroupBox3.Name = "customGroupBox3";
            this.customGroupBox3.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.customGroupBox3.Size = new System.Drawing.Size(403, 83);
            this.customGroupBox3.TabIndex = 2;
            // 
            // priceCheckBox
            // 
            this.priceCheckBox.AutoSize = true;
            this.priceCheckBox.Location = new System.Drawing.Point(13, 24);
            this.priceCheckBox.Name = "priceCheckBox";
            this.priceCheckBox.Size = new System.Drawing.Size(91, 17);
            this.priceCheckBox.TabIndex = 0;
            this.priceCheckBox.Text = "Nettó összeg:";
            this.priceCheckBox.ThreeState = true;
            this.priceCheckBox.UseVisualStyleBackColor = true;
            // 
            // fromPriceBox
            // 
            this.fromPriceBox.DecimalPlaces = 2;
            this.fromPriceBox.Location = new System.Drawing.Point(129, 23);
            this.fromPriceBox.Name = "fromPriceBox";
            this.fromPriceBox.Size = new System.Drawing.Size(100, 20);
            this.fromPriceBox.TabIndex = 1;
            this.fromPriceBox.ThousandsSeparator = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(235, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 79;
            this.label2.Text = "-tól";
            // 
            // toPriceBox
            // 
            this.toPriceBox.DecimalPlaces = 2;
            this.toPriceBox.Location = new System.Drawing.Point(262, 23);
            this.toPriceBox.Name = "toPriceBox";
            this.toPriceBox.Size = new System.Drawing.Size(100, 20);
            this.toPriceBox.TabIndex = 2;
            this.toPriceBox.ThousandsSeparator = true;
            // 
            // fromTotalpriceBox
            // 
            this.fromTotalpriceBox.DecimalPlaces = 2;
            this.fromTotalpriceBox.Location = new System.Drawing.Point(129, 49);
            this.fromTotalpriceBox.Name = "fromTotalpriceBox";
            this.fromTotalpriceBox.Size = new System.Drawing.Size(100, 20);
            this.fromTotalpriceBox.TabIndex = 4;
            this.fromTotalpriceBox.ThousandsSeparator = true;
            // 
            // toTotalpriceBox
            // 
            this.toTotalpriceBox.DecimalPlaces = 2;
            this.toTotalpriceBox.Location = new System.Drawing.Point(262, 49);
            this.toTotalpriceBox.Name = "toTotalpriceBox";
            this.toTotalpriceBox.Size = new System.Drawing.Size(100, 20);
            this.toTotalpriceBox.TabIndex = 5;
            this.toTotalpriceBox.ThousandsSeparator = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(235, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 13);
            this.label1.TabIndex = 78;
            this.label1.Text = "-tól";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(367, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(18, 13);
            this.label4.TabIndex = 83;
            this.label4.Text = "-ig";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(368, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(18, 13);
            this.label3.TabIndex = 82;
            this.label3.Text = "-ig";
            // 
            // totalpriceCheckBox
            // 
            this.totalpriceCheckBox.AutoSize = true;
            this.totalpriceCheckBox.Location = new System.Drawing.Point(13, 50);
            this.totalpriceCheckBox.Name = "totalpriceCheckBox";
            this.totalpriceCheckBox.Size = new System.Drawing.Size(93, 17);
            this.totalpriceCheckBox.TabIndex = 3;
            this.totalpriceCheckBox.Text = "Bruttó összeg:";
            this.totalpriceCheckBox.ThreeState = true;
            this.totalpriceCheckBox.UseVisualStyleBackColor = true;
            // 
            // customGroupBox2
            // 
            this.customGroupBox2.Caption = "Dátum";
            this.customGroupBox2.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox2.Controls.Add(this.transportDateCheckBox);
            this.customGroupBox2.Controls.Add(this.fromTransportDatePicker);
            this.customGroupBox2.Controls.Add(this.label5);
            this.customGroupBox2.Controls.Add(this.label6);
            this.customGroupBox2.Controls.Add(this.untilTransportDatePicker);
            this.customGroupBox2.Controls.Add(this.deliveryDateCheckBox);
            this.customGroupBox2.Controls.Add(this.fromDeliveryDatePicker);
            this.customGroupBox2.Controls.Add(this.label13);
            this.customGroupBox2.Controls.Add(this.label14);
            this.customGroupBox2.Controls.Add(this.untilDeliveryDatePicker);
            this.customGroupBox2.Location = new System.Drawing.Point(372, 69);
            this.customGroupBox2.Name = "customGroupBox2";
            this.customGroupBox2.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.customGroupBox2.Size = new System.Drawing.Size(403, 83);
            this.customGroupBox2.TabIndex = 1;
            // 
            // transportDateCheckBox
            // 
            this.transportDateCheckBox.AutoSize = true;
            this.transportDateCheckBox.Location = new System.Drawing.Point(13, 52);
            this.transportDateCheckBox.Name = "transportDateCheckBox";
            this.transportDateCheckBox.Size = new System.Drawing.Size(107, 17);
            this.transportDateCheckBox.TabIndex = 70;
            this.transportDateCheckBox.Text = "Szállítás dátuma:";
            this.transportDateCheckBox.ThreeState = true;
            this.transportDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // fromTransportDatePicker
            // 
            this.fromTransportDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromTransportDatePicker.Location = new System.Drawing.Point(129, 50);
            this.fromTransportDatePicker.Name = "fromTransportDatePicker";
            this.fromTransportDatePicker.Size = new System.Drawing.Size(100, 20);
            this.fromTransportDatePicker.TabIndex = 71;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(368, 53);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(18, 13);
            this.label5.TabIndex = 74;
            this.label5.Text = "-ig";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(235, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 13);
            this.label6.TabIndex = 73;
            this.label6.Text = "-tól";
            // 
            // untilTransportDatePicker
            // 
            this.untilTransportDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.untilTransportDatePicker.Location = new System.Drawing.Point(262, 50);
            this.untilTransportDatePicker.Name = "untilTransportDatePicker";
            this.untilTransportDatePicker.Size = new System.Drawing.Size(100, 20);
            this.untilTransportDatePicker.TabIndex = 72;
            // 
            // deliveryDateCheckBox
            // 
            this.deliveryDateCheckBox.AutoSize = true;
            this.deliveryDateCheckBox.Location = new System.Drawing.Point(13, 25);
            this.deliveryDateCheckBox.Name = "deliveryDateCheckBox";
            this.deliveryDateCheckBox.Size = new System.Drawing.Size(112, 17);
            this.deliveryDateCheckBox.TabIndex = 0;
            this.deliveryDateCheckBox.Text = "Szállítólevél kelte:";
            this.deliveryDateCheckBox.ThreeState = true;
            this.deliveryDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // fromDeliveryDatePicker
            // 
            this.fromDeliveryDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromDeliveryDatePicker.Location = new System.Drawing.Point(129, 23);
            this.fromDeliveryDatePicker.Name = "fromDeliveryDatePicker";
            this.fromDeliveryDatePicker.Size = new System.Drawing.Size(100, 20);
            this.fromDeliveryDatePicker.TabIndex = 1;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(368, 26);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(18, 13);
            this.label13.TabIndex = 69;
            this.label13.Text = "-ig";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(235, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(21, 13);
            this.label14.TabIndex = 67;
            this.label14.Text = "-tól";
            // 
            // untilDeliveryDatePicker
            // 
            this.untilDeliveryDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.untilDeliveryDatePicker.Location = new System.Drawing.Point(262, 23);
            this.untilDeliveryDatePicker.Name = "untilDeliveryDatePicker";
            this.untilDeliveryDatePicker.Size = new System.Drawing.Size(100, 20);
            this.untilDeliveryDatePicker.TabIndex = 2;
            // 
            // customGroupBox1
            // 
            this.customGroupBox1.Caption = "Partner adatok";
            this.customGroupBox1.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox1.Controls.Add(this.eutaxnumBox);
            this.customGroupBox1.Controls.Add(this.eutaxnumCheckBox);
            this.customGroupBox1.Controls.Add(this.bankCheckBox);
            this.customGroupBox1.Controls.Add(this.banCheckBox);
            this.customGroupBox1.Controls.Add(this.ban2Box);
            this.customGroupBox1.Controls.Add(this.ban1Box);
            this.customGroupBox1.Controls.Add(this.taxnumCheckBox);
            this.customGroupBox1.Controls.Add(this.bankBox);
            this.customGroupBox1.Controls.Add(this.ban3Box);
            this.customGroupBox1.Controls.Add(this.taxnumBox);
            this.customGroupBox1.Controls.Add(this.addressCheckBox);
            this.customGroupBox1.Controls.Add(this.cityCheckBox);
            this.customGroupBox1.Controls.Add(this.areaCheckBox);
            this.customGroupBox1.Controls.Add(this.countryCheckBox);
            this.customGroupBox1.Controls.Add(this.areaBox);
            this.customGroupBox1.Controls.Add(this.cityBox);
            this.customGroupBox1.Controls.Add(this.addressBox);
            this.customGroupBox1.Controls.Add(this.countryBox);
            this.customGroupBox1.Controls.Add(this.codeCheckBox);
            this.customGroupBox1.Controls.Add(this.nameBox);
            this.customGroupBox1.Controls.Add(this.codeBox);
            this.customGroupBox1.Controls.Add(this.nameCheckBox);
            this.customGroupBox1.Location = new System.Drawing.Point(7, 69);
            this.customGroupBox1.Name = "customGroupBox1";
            this.customGroupBox1.Padding = new System.Windows.Forms.Padding(10, 20, 10, 10);
            this.customGroupBox1.Size = new System.Drawing.Size(359, 341);
            this.customGroupBox1.TabIndex = 0;
            // 
            // eutaxnumBox
            // 
            this.eutaxnumBox.Location = new System.Drawing.Point(141, 264);
            this.eutaxnumBox.MaxLength = 20;
            this.eutaxnumBox.Name = "eutaxnumBox";
            this.eutaxnumBox.Size = new System.Drawing.Size(204, 20);
            this.eutaxnumBox.TabIndex = 23;
            // 
            // eutaxnumCheckBox
            // 
            this.eutaxnumCheckBox.AutoSize = true;
            this.eutaxnumCheckBox.Location = new System.Drawing.Point(13, 266);
            this.eutaxnumCheckBox.Name = "eutaxnumCheckBox";
            this.eutaxnumCheckBox.Size = new System.Drawing.Size(122, 17);
            this.eutaxnumCheckBox.TabIndex = 22;
            this.eutaxnumCheckBox.Text = "Közösségi adószám:";
            this.eutaxnumCheckBox.ThreeState = true;
            this.eutaxnumCheckBox.UseVisualStyleBackColor = true;
            // 
            // bankCheckBox
            // 
            this.bankCheckBox.AutoSize = true;
            this.bankCheckBox.Location = new System.Drawing.Point(13, 238);
            this.bankCheckBox.Name = "bankCheckBox";
            this.bankCheckBox.Size = new System.Drawing.Size(84, 17);
            this.bankCheckBox.TabIndex = 20;
            this.bankCheckBox.Text = "Pénzintézet:";
            this.bankCheckBox.ThreeState = true;
            this.bankCheckBox.UseVisualStyleBackColor = true;
            // 
            // banCheckBox
            // 
            this.banCheckBox.AutoSize = true;
            this.banCheckBox.Location = new System.Drawing.Point(13, 210);
            this.banCheckBox.Name = "banCheckBox";
            this.banCheckBox.Size = new System.Drawing.Size(110, 17);
            this.banCheckBox.TabIndex = 16;
            this.banCheckBox.Text = "Bankszámlaszám:";
            this.banCheckBox.ThreeState = true;
            this.banCheckBox.UseVisualStyleBackColor = true;
            // 
            // ban2Box
            // 
            this.ban2Box.Location = new System.Drawing.Point(193, 207);
            this.ban2Box.MaxLength = 8;
            this.ban2Box.Name = "ban2Box";
            this.ban2Box.Size = new System.Drawing.Size(64, 20);
            this.ban2Box.TabIndex = 18;
            // 
            // ban1Box
            // 
            this.ban1Box.Location = new System.Drawing.Point(123, 207);
            this.ban1Box.MaxLength = 8;
            this.ban1Box.Name = "ban1Box";
            this.ban1Box.Size = new System.Drawing.Size(64, 20);
            this.ban1Box.TabIndex = 17;
            // 
            // taxnumCheckBox
            // 
            this.taxnumCheckBox.AutoSize = true;
            this.taxnumCheckBox.Location = new System.Drawing.Point(13, 183);
            this.taxnumCheckBox.Name = "taxnumCheckBox";
            this.taxnumCheckBox.Size = new System.Drawing.Size(72, 17);
            this.taxnumCheckBox.TabIndex = 12;
            this.taxnumCheckBox.Text = "Adószám:";
            this.taxnumCheckBox.ThreeState = true;
            this.taxnumCheckBox.UseVisualStyleBackColor = true;
            // 
            // bankBox
            // 
            this.bankBox.Location = new System.Drawing.Point(123, 238);
            this.bankBox.MaxLength = 128;
            this.bankBox.Name = "bankBox";
            this.bankBox.Size = new System.Drawing.Size(222, 20);
            this.bankBox.TabIndex = 21;
            // 
            // ban3Box
            // 
            this.ban3Box.Location = new System.Drawing.Point(263, 207);
            this.ban3Box.MaxLength = 8;
            this.ban3Box.Name = "ban3Box";
            this.ban3Box.Size = new System.Drawing.Size(64, 20);
            this.ban3Box.TabIndex = 19;
            // 
            // taxnumBox
            // 
            this.taxnumBox.Location = new System.Drawing.Point(123, 181);
            this.taxnumBox.MaxLength = 20;
            this.taxnumBox.Name = "taxnumBox";
            this.taxnumBox.Size = new System.Drawing.Size(134, 20);
            this.taxnumBox.TabIndex = 13;
            // 
            // addressCheckBox
            // 
            this.addressCheckBox.AutoSize = true;
            this.addressCheckBox.Location = new System.Drawing.Point(13, 157);
            this.addressCheckBox.Name = "addressCheckBox";
            this.addressCheckBox.Size = new System.Drawing.Size(77, 17);
            this.addressCheckBox.TabIndex = 10;
            this.addressCheckBox.Text = "Utca, hsz.:";
            this.addressCheckBox.ThreeState = true;
            this.addressCheckBox.UseVisualStyleBackColor = true;
            // 
            // cityCheckBox
            // 
            this.cityCheckBox.AutoSize = true;
            this.cityCheckBox.Location = new System.Drawing.Point(13, 131);
            this.cityCheckBox.Name = "cityCheckBox";
            this.cityCheckBox.Size = new System.Drawing.Size(67, 17);
            this.cityCheckBox.TabIndex = 8;
            this.cityCheckBox.Text = "Helység:";
            this.cityCheckBox.ThreeState = true;
            this.cityCheckBox.UseVisualStyleBackColor = true;
            // 
            // areaCheckBox
            // 
            this.areaCheckBox.AutoSize = true;
            this.areaCheckBox.Location = new System.Drawing.Point(13, 106);
            this.areaCheckBox.Name = "areaCheckBox";
            this.areaCheckBox.Size = new System.Drawing.Size(89, 17);
            this.areaCheckBox.TabIndex = 6;
            this.areaCheckBox.Text = "Irányítószám:";
            this.areaCheckBox.ThreeState = true;
            this.areaCheckBox.UseVisualStyleBackColor = true;
            // 
            // countryCheckBox
            // 
            this.countryCheckBox.AutoSize = true;
            this.countryCheckBox.Location = new System.Drawing.Point(13, 79);
            this.countryCheckBox.Name = "countryCheckBox";
            this.countryCheckBox.Size = new System.Drawing.Size(62, 17);
            this.countryCheckBox.TabIndex = 4;
            this.countryCheckBox.Text = "Ország:";
            this.countryCheckBox.ThreeState = true;
            this.countryCheckBox.UseVisualStyleBackColor = true;
            // 
            // areaBox
            // 
            this.areaBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.areaBox.Location = new System.Drawing.Point(123, 103);
            this.areaBox.MaxLength = 10;
            this.areaBox.Name = "areaBox";
            this.areaBox.Size = new System.Drawing.Size(82, 20);
            this.areaBox.TabIndex = 7;
            // 
            // cityBox
            // 
            this.cityBox.Location = new System.Drawing.Point(123, 129);
            this.cityBox.MaxLength = 100;
            this.cityBox.Name = "cityBox";
            this.cityBox.Size = new System.Drawing.Size(222, 20);
            this.cityBox.TabIndex = 9;
            // 
            // addressBox
            // 
            this.addressBox.Location = new System.Drawing.Point(123, 155);
            this.addressBox.MaxLength = 100;
            this.addressBox.Name = "addressBox";
            this.addressBox.Size = new System.Drawing.Size(222, 20);
            this.addressBox.TabIndex = 11;
            // 
            // countryBox
            // 
            this.countryBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countryBox.FormattingEnabled = true;
            this.countryBox.Location = new System.Drawing.Point(123, 76);
            this.countryBox.Name = "countryBox";
            this.countryBox.Size = new System.Drawing.Size(222, 21);
            this.countryBox.TabIndex = 5;
            // 
            // codeCheckBox
            // 
            this.codeCheckBox.AutoSize = true;
            this.codeCheckBox.Location = new System.Drawing.Point(13, 25);
            this.codeCheckBox.Name = "codeCheckBox";
            this.codeCheckBox.Size = new System.Drawing.Size(72, 17);
            this.codeCheckBox.TabIndex = 0;
            this.codeCheckBox.Text = "Vevőkód:";
            this.codeCheckBox.ThreeState = true;
            this.codeCheckBox.UseVisualStyleBackColor = true;
            // 
            // nameBox
            // 
            this.nameBox.Location = new System.Drawing.Point(123, 50);
            this.nameBox.MaxLength = 500;
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new System.Drawing.Size(222, 20);
            this.nameBox.TabIndex = 3;
            // 
            // codeBox
            // 
            this.codeBox.Location = new System.Drawing.Point(123, 24);
            this.codeBox.MaxLength = 5;
            this.codeBox.Name = "codeBox";
            this.codeBox.Size = new System.Drawing.Size(48, 20);
            this.codeBox.TabIndex = 1;
            // 
            // nameCheckBox
            // 
            this.nameCheckBox.AutoSize = true;
            this.nameCheckBox.Location = new System.Drawing.Point(13, 52);
            this.nameCheckBox.Name = "nameCheckBox";
            this.nameCheckBox.Size = new System.Drawing.Size(49, 17);
            this.nameCheckBox.TabIndex = 2;
            this.nameCheckBox.Text = "Név:";
            this.nameCheckBox.ThreeState = true;
            this.nameCheckBox.UseVisualStyleBackColor = true;
            // 
            // footerPanel
            // 
            this.footerPanel.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.footerPanel.Controls.Add(this.clearFilterBtn);
            this.footerPanel.Controls.Add(this.closeBtn);
            this.footerPanel.Controls.Add(this.filterBtn);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.Location = new System.Drawing.Point(0, 419);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Size = new System.Drawing.Size(782, 60);
            this.footerPanel.TabIndex = 4;
            // 
            // clearFilterBtn
            // 
            this.clearFilterBtn.BackColor = System.Drawing.Color.Transparent;
            this.clearFilterBtn.ButtonImage = global::Szamlazo.Properties.Resources.busy;
            this.clearFilterBtn.ButtonText = "Alaphelyzet";
            this.clearFilterBtn.HotKey = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Delete)));
            this.clearFilterBtn.Location = new System.Drawing.Point(584, 6);
            this.clearFilterBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.clearFilterBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.clearFilterBtn.Name = "clearFilterBtn";
            this.clearFilterBtn.Size = new System.Drawing.Size(100, 50);
            this.clearFilterBtn.TabIndex = 1;
            this.clearFilterBtn.UseHotKey = true;
            this.clearFilterBtn.ButtonClick += new System.EventHandler(this.clearFilterBtn_Click);
            // 
            // closeBtn
            // 
            this.closeBtn.BackColor = System.Drawing.Color.Transparent;
            this.closeBtn.ButtonImage = global::Szamlazo.Properties.Resources.exit;
            this.closeBtn.ButtonText = "Bezár";
            this.closeBtn.HotKey = System.Windows.Forms.Keys.Escape;
            this.closeBtn.Location = new System.Drawing.Point(12, 6);
            this.closeBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.closeBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(80, 50);
            this.closeBtn.TabIndex = 2;
            this.closeBtn.UseHotKey = true;
            this.closeBtn.ButtonClick += new System.EventHandler(this.closeBtn_Click);
            // 
            // filterBtn
            // 
            this.filterBtn.BackColor = System.Drawing.Color.Transparent;
            this.filterBtn.ButtonImage = global::Szamlazo.Properties.Resources.filter;
            this.filterBtn.ButtonText = "Szűr";
            this.filterBtn.HotKey = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Enter)));
            this.filterBtn.Location = new System.Drawing.Point(690, 6);
            this.filterBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.filterBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.filterBtn.Name = "filterBtn";
            this.filterBtn.Size = new System.Drawing.Size(80, 50);
            this.filterBtn.TabIndex = 0;
            this.filterBtn.UseHotKey = true;
            this.filterBtn.ButtonClick += new System.EventHandler(this.filterBtn_Click);
            // 
            // headerPanel
            // 
            this.headerPanel.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.headerPanel.Controls.Add(this.formTitle);
            this.headerPanel.Controls.Add(this.formLogo);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(782, 65);
            this.headerPanel.TabIndex = 77;
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = System.Drawing.Color.Transparent;
            this.formTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new System.Drawing.Point(54, 20);
            this.formTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new System.Drawing.Size(221, 24);
            this.formTitle.TabIndex = 15;
            this.formTitle.Text = "Szállítólevelek szűrése";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.filter32;
            this.formLogo.Location = new System.Drawing.Point(15, 16);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 14;
            this.formLogo.TabStop = false;
            // 
            // DeliveryNoteFilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(782, 479);
            this.Controls.Add(this.customGroupBox4);
            this.Controls.Add(this.customGroupBox3);
            this.Controls.Add(this.customGroupBox2);
            this.Controls.Add(this.customGroupBox1);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.headerPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeliveryNoteFilterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Szállítólevelek szűrése";
            this.customGroupBox4.ResumeLayout(false);
            this.customGroupBox4.PerformLayout();
            this.customGroupBox3.ResumeLayout(false);
            this.customGroupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fromPriceBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toPriceBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fromTotalpriceBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toTotalpriceBox)).EndInit();
            this.customGroupBox2.ResumeLayout(false);
            this.customGroupBox2.PerformLayout();
            this.customGroupBox1.ResumeLayout(false);
            this.customGroupBox1.PerformLayout();
            this.footerPanel.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label formTitle;
        private System.Windows.Forms.PictureBox formLogo;
        private System.Windows.Forms.Panel footerPanel;
        private SmallControlButton clearFilterBtn;
        private SmallControlButton closeBtn;
        private SmallControlButton filterBtn;
        private CustomGroupBox customGroupBox4;
        private System.Windows.Forms.CheckBox stornoedCheckBox;
        private System.Windows.Forms.CheckBox lockedCheckBox;
        private System.Windows.Forms.TextBox invoicenumBox;
        private System.Windows.Forms.CheckBox currencyCheckBox;
        private System.Windows.Forms.CheckBox stornoCheckBox;
        private System.Windows.Forms.CheckBox foreignCheckBox;
        private System.Windows.Forms.ComboBox currencyBox;
        private System.Windows.Forms.CheckBox printedCheckBox;
        private System.Windows.Forms.CheckBox invoicenumCheckBox;
        private CustomGroupBox customGroupBox3;
        private System.Windows.Forms.CheckBox priceCheckBox;
        private System.Windows.Forms.NumericUpDown fromPriceBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown toPriceBox;
        private System.Windows.Forms.NumericUpDown fromTotalpriceBox;
        private System.Windows.Forms.NumericUpDown toTotalpriceBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox totalpriceCheckBox;
        private CustomGroupBox customGroupBox2;
        private System.Windows.Forms.CheckBox deliveryDateCheckBox;
        private System.Windows.Forms.DateTimePicker fromDeliveryDatePicker;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.DateTimePicker untilDeliveryDatePicker;
        private CustomGroupBox customGroupBox1;
        private System.Windows.Forms.TextBox eutaxnumBox;
        private System.Windows.Forms.CheckBox eutaxnumCheckBox;
        private System.Windows.Forms.CheckBox bankCheckBox;
        private System.Windows.Forms.CheckBox banCheckBox;
        private System.Windows.Forms.TextBox ban2Box;
        private System.Windows.Forms.TextBox ban1Box;
        private System.Windows.Forms.CheckBox taxnumCheckBox;
        private System.Windows.Forms.TextBox bankBox;
        private System.Windows.Forms.TextBox ban3Box;
        private System.Windows.Forms.TextBox taxnumBox;
        private System.Windows.Forms.CheckBox addressCheckBox;
        private System.Windows.Forms.CheckBox cityCheckBox;
        private System.Windows.Forms.CheckBox areaCheckBox;
        private System.Windows.Forms.CheckBox countryCheckBox;
        private System.Windows.Forms.TextBox areaBox;
        private System.Windows.Forms.TextBox cityBox;
        private System.Windows.Forms.TextBox addressBox;
        private System.Windows.Forms.ComboBox countryBox;
        private System.Windows.Forms.CheckBox codeCheckBox;
        private System.Windows.Forms.TextBox nameBox;
        private System.Windows.Forms.TextBox codeBox;
        private System.Windows.Forms.CheckBox nameCheckBox;
        private System.Windows.Forms.TextBox deliverynumBox;
        private System.Windows.Forms.CheckBox deliverynumCheckBox;
        private System.Windows.Forms.TextBox ordernumBox;
        private System.Windows.Forms.CheckBox ordernumCheckBox;
        private System.Windows.Forms.CheckBox transportDateCheckBox;
        private System.Windows.Forms.DateTimePicker fromTransportDatePicker;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker untilTransportDatePicker;
    }
}

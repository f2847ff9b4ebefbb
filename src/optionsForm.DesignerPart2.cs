using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;

namespace Szamlazo {
    public partial class optionsForm : ExtendedForm {
        #region Form

        /// <summary>
        /// Szerkesztőből átvett rész
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(optionsForm));
            this.documentSenderSubjectBox2.Location = new System.Drawing.Point(19, 66);
            this.documentSenderSubjectBox2.Name = "documentSenderSubjectBox2";
            this.documentSenderSubjectBox2.Size = new System.Drawing.Size(625, 20);
            this.documentSenderSubjectBox2.TabIndex = 3;
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(16, 105);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(87, 13);
            this.label28.TabIndex = 2;
            this.label28.Text = "Üzenet szövege:";
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(16, 50);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(37, 13);
            this.label30.TabIndex = 1;
            this.label30.Text = "Tárgy:";
            this.label135.AutoSize = true;
            this.label135.Location = new System.Drawing.Point(16, 25);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(234, 13);
            this.label135.TabIndex = 0;
            this.label135.Text = "Itt adhatja meg a kiküldendő üzenetek tartalmát.";
            // 
            // customGroupBox23
            // 
            this.customGroupBox23.Caption = "E-mail küldés";
            this.customGroupBox23.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox23.Controls.Add(this.documentSenderMessageBox);
            this.customGroupBox23.Controls.Add(this.documentSenderSubjectBox);
            this.customGroupBox23.Controls.Add(this.label125);
            this.customGroupBox23.Controls.Add(this.label124);
            this.customGroupBox23.Controls.Add(this.label123);
            this.customGroupBox23.Location = new System.Drawing.Point(3, 3);
            this.customGroupBox23.Name = "customGroupBox23";
            this.customGroupBox23.Padding = new System.Windows.Forms.Padding(3);
            this.customGroupBox23.Size = new System.Drawing.Size(665, 381);
            this.customGroupBox23.TabIndex = 14;
            // 
            // documentSenderMessageBox
            // 
            this.documentSenderMessageBox.Location = new System.Drawing.Point(19, 121);
            this.documentSenderMessageBox.Multiline = true;
            this.documentSenderMessageBox.Name = "documentSenderMessageBox";
            this.documentSenderMessageBox.Size = new System.Drawing.Size(625, 234);
            this.documentSenderMessageBox.TabIndex = 4;
            // 
            // documentSenderSubjectBox
            // 
            this.documentSenderSubjectBox.Location = new System.Drawing.Point(19, 66);
            this.documentSenderSubjectBox.Name = "documentSenderSubjectBox";
            this.documentSenderSubjectBox.Size = new System.Drawing.Size(625, 20);
            this.documentSenderSubjectBox.TabIndex = 3;
            // 
            // label125
            // 
            this.label125.AutoSize = true;
            this.label125.Location = new System.Drawing.Point(16, 105);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(87, 13);
            this.label125.TabIndex = 2;
            this.label125.Text = "Üzenet szövege:";
            // 
            // label124
            // 
            this.label124.AutoSize = true;
            this.label124.Location = new System.Drawing.Point(16, 50);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(37, 13);
            this.label124.TabIndex = 1;
            this.label124.Text = "Tárgy:";
            // 
            // label123
            // 
            this.label123.AutoSize = true;
            this.label123.Location = new System.Drawing.Point(16, 25);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(234, 13);
            this.label123.TabIndex = 0;
            this.label123.Text = "Itt adhatja meg a kiküldendő üzenetek tartalmát.";
            // 
            // customGroupBox18
            // 
            this.customGroupBox18.Caption = "Adatbázis kapcsolat";
            this.customGroupBox18.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox18.Controls.Add(this.rdbLabel);
            this.customGroupBox18.Controls.Add(this.rdbBox);
            this.customGroupBox18.Controls.Add(this.panel6);
            this.customGroupBox18.Controls.Add(this.mysqlPortLabel);
            this.customGroupBox18.Controls.Add(this.richTextBox1);
            this.customGroupBox18.Controls.Add(this.mysqlHostLabel);
            this.customGroupBox18.Controls.Add(this.mysqlPortLabelName);
            this.customGroupBox18.Controls.Add(this.DBchangeBtn);
            this.customGroupBox18.Controls.Add(this.mysqlHostLabelName);
            this.customGroupBox18.Controls.Add(this.DBtypeLabel);
            this.customGroupBox18.Controls.Add(this.label1);
            this.customGroupBox18.Location = new System.Drawing.Point(3, 3);
            this.customGroupBox18.Name = "customGroupBox18";
            this.customGroupBox18.Padding = new System.Windows.Forms.Padding(3);
            this.customGroupBox18.Size = new System.Drawing.Size(665, 381);
            this.customGroupBox18.TabIndex = 7;
            // 
            // rdbLabel
            // 
            this.rdbLabel.AutoSize = true;
            this.rdbLabel.Location = new System.Drawing.Point(303, 47);
            this.rdbLabel.Name = "rdbLabel";
            this.rdbLabel.Size = new System.Drawing.Size(54, 13);
            this.rdbLabel.TabIndex = 18;
            this.rdbLabel.Text = "RDB kód:";
            // 
            // rdbBox
            // 
            this.rdbBox.Location = new System.Drawing.Point(395, 44);
            this.rdbBox.Name = "rdbBox";
            this.rdbBox.ReadOnly = true;
            this.rdbBox.Size = new System.Drawing.Size(260, 20);
            this.rdbBox.TabIndex = 17;
            this.rdbBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Silver;
            this.panel6.Location = new System.Drawing.Point(293, 14);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(1, 358);
            this.panel6.TabIndex = 16;
            // 
            // mysqlPortLabel
            // 
            this.mysqlPortLabel.AutoSize = true;
            this.mysqlPortLabel.Location = new System.Drawing.Point(395, 73);
            this.mysqlPortLabel.Name = "mysqlPortLabel";
            this.mysqlPortLabel.Size = new System.Drawing.Size(10, 13);
            this.mysqlPortLabel.TabIndex = 15;
            this.mysqlPortLabel.Text = "-";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Location = new System.Drawing.Point(10, 20);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.richTextBox1.Size = new System.Drawing.Size(271, 352);
            this.richTextBox1.TabIndex = 4;
            this.richTextBox1.TabStop = false;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // mysqlHostLabel
            // 
            this.mysqlHostLabel.AutoSize = true;
            this.mysqlHostLabel.Location = new System.Drawing.Point(395, 47);
            this.mysqlHostLabel.Name = "mysqlHostLabel";
            this.mysqlHostLabel.Size = new System.Drawing.Size(10, 13);
            this.mysqlHostLabel.TabIndex = 14;
            this.mysqlHostLabel.Text = "-";
            // 
            // mysqlPortLabelName
            // 
            this.mysqlPortLabelName.AutoSize = true;
            this.mysqlPortLabelName.Location = new System.Drawing.Point(303, 73);
            this.mysqlPortLabelName.Name = "mysqlPortLabelName";
            this.mysqlPortLabelName.Size = new System.Drawing.Size(67, 13);
            this.mysqlPortLabelName.TabIndex = 13;
            this.mysqlPortLabelName.Text = "MySQL Port:";
            // 
            // DBchangeBtn
            // 
            this.DBchangeBtn.Location = new System.Drawing.Point(507, 72);
            this.DBchangeBtn.Name = "DBchangeBtn";
            this.DBchangeBtn.Size = new System.Drawing.Size(149, 23);
            this.DBchangeBtn.TabIndex = 12;
            this.DBchangeBtn.Text = "Kapcsolat módosítása";
            this.DBchangeBtn.UseVisualStyleBackColor = true;
            this.DBchangeBtn.Click += new System.EventHandler(this.DBchangeBtn_Click);
            // 
            // mysqlHostLabelName
            // 
            this.mysqlHostLabelName.AutoSize = true;
            this.mysqlHostLabelName.Location = new System.Drawing.Point(303, 47);
            this.mysqlHostLabelName.Name = "mysqlHostLabelName";
            this.mysqlHostLabelName.Size = new System.Drawing.Size(75, 13);
            this.mysqlHostLabelName.TabIndex = 11;
            this.mysqlHostLabelName.Text = "MySQL Hoszt:";
            // 
            // DBtypeLabel
            // 
            this.DBtypeLabel.AutoSize = true;
            this.DBtypeLabel.Location = new System.Drawing.Point(395, 20);
            this.DBtypeLabel.Name = "DBtypeLabel";
            this.DBtypeLabel.Size = new System.Drawing.Size(10, 13);
            this.DBtypeLabel.TabIndex = 0;
            this.DBtypeLabel.Text = "-";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(302, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Adatbázis tipusa:";
            // 
            // customGroupBox6
            // 
            this.customGroupBox6.Caption = "Logó";
            this.customGroupBox6.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox6.Controls.Add(this.invoiceLogoToAllBtn);
            this.customGroupBox6.Controls.Add(this.invoiceLogoBorder);
            this.customGroupBox6.Controls.Add(this.invoiceLogoPositionBox);
            this.customGroupBox6.Controls.Add(this.label31);
            this.customGroupBox6.Controls.Add(this.invoiceDelLogoBtn);
            this.customGroupBox6.Controls.Add(this.invoiceAddLogoBtn);
            this.customGroupBox6.Location = new System.Drawing.Point(424, 3);
            this.customGroupBox6.Name = "customGroupBox6";
            this.customGroupBox6.Padding = new System.Windows.Forms.Padding(3);
            this.customGroupBox6.Size = new System.Drawing.Size(244, 202);
            this.customGroupBox6.TabIndex = 1;
            // 
            // invoiceLogoToAllBtn
            // 
            this.invoiceLogoToAllBtn.Location = new System.Drawing.Point(10, 168);
            this.invoiceLogoToAllBtn.Name = "invoiceLogoToAllBtn";
            this.invoiceLogoToAllBtn.Size = new System.Drawing.Size(75, 23);
            this.invoiceLogoToAllBtn.TabIndex = 3;
            this.invoiceLogoToAllBtn.Text = "Mindre";
            this.infoToolTip.SetToolTip(this.invoiceLogoToAllBtn, "A kiválasztott logó alkalmazása az összes dokumentum típuson.");
            this.invoiceLogoToAllBtn.UseVisualStyleBackColor = true;
            this.invoiceLogoToAllBtn.Click += new System.EventHandler(this.invoiceLogoToAllBtn_Click);
            // 
            // invoiceLogoBorder
            // 
            this.invoiceLogoBorder.BackColor = System.Drawing.Color.Silver;
            this.invoiceLogoBorder.Controls.Add(this.invoiceLogoBox);
            this.invoiceLogoBorder.Location = new System.Drawing.Point(91, 48);
            this.invoiceLogoBorder.Name = "invoiceLogoBorder";
            this.invoiceLogoBorder.Size = new System.Drawing.Size(142, 142);
            this.invoiceLogoBorder.TabIndex = 11;
            // 
            // invoiceLogoBox
            // 
            this.invoiceLogoBox.BackColor = System.Drawing.Color.White;
            this.invoiceLogoBox.Location = new System.Drawing.Point(1, 1);
            this.invoiceLogoBox.Margin = new System.Windows.Forms.Padding(1);
            this.invoiceLogoBox.Name = "invoiceLogoBox";
            this.invoiceLogoBox.Size = new System.Drawing.Size(140, 140);
            this.invoiceLogoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.invoiceLogoBox.TabIndex = 6;
            this.invoiceLogoBox.TabStop = false;
            // 
            // invoiceLogoPositionBox
            // 
            this.invoiceLogoPositionBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.invoiceLogoPositionBox.FormattingEnabled = true;
            this.invoiceLogoPositionBox.Items.AddRange(new object[] {
            "Ne legyen logó",
            "Bal felső sarok (széles logó)",
            "Jobb felső sarok (széles logó)",
            "Felül középen (széles logó)",
            "Fejléc bal oldalán"});
            this.invoiceLogoPositionBox.Location = new System.Drawing.Point(52, 18);
            this.invoiceLogoPositionBox.Name = "invoiceLogoPositionBox";
            this.invoiceLogoPositionBox.Size = new System.Drawing.Size(181, 21);
            this.invoiceLogoPositionBox.TabIndex = 0;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(10, 20);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(37, 13);
            this.label31.TabIndex = 9;
            this.label31.Text = "Helye:";
            // 
            // invoiceDelLogoBtn
            // 
            this.invoiceDelLogoBtn.Location = new System.Drawing.Point(10, 76);
            this.invoiceDelLogoBtn.Name = "invoiceDelLogoBtn";
            this.invoiceDelLogoBtn.Size = new System.Drawing.Size(75, 23);
            this.invoiceDelLogoBtn.TabIndex = 2;
            this.invoiceDelLogoBtn.Text = "Törlés";
            this.invoiceDelLogoBtn.UseVisualStyleBackColor = true;
            this.invoiceDelLogoBtn.Click += new System.EventHandler(this.invoiceDelLogoBtn_Click);
            // 
            // invoiceAddLogoBtn
            // 
            this.invoiceAddLogoBtn.Location = new System.Drawing.Point(10, 47);
            this.invoiceAddLogoBtn.Name = "invoiceAddLogoBtn";
            this.invoiceAddLogoBtn.Size = new System.Drawing.Size(75, 23);
            this.invoiceAddLogoBtn.TabIndex = 1;
            this.invoiceAddLogoBtn.Text = "Új kép";
            this.invoiceAddLogoBtn.UseVisualStyleBackColor = true;
            this.invoiceAddLogoBtn.Click += new System.EventHandler(this.invoiceAddLogoBtn_Click);
            // 
            // customGroupBox1
            // 
            this.customGroupBox1.Caption = "Dokumentum";
            this.customGroupBox1.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox1.Controls.Add(this.button1);
            this.customGroupBox1.Controls.Add(this.label110);
            this.customGroupBox1.Controls.Add(this.invoiceItemStyle);
            this.customGroupBox1.Controls.Add(this.panel16);
            this.customGroupBox1.Controls.Add(this.panel15);
            this.customGroupBox1.Controls.Add(this.invoiceBuyerBankBox);
            this.customGroupBox1.Controls.Add(this.invoiceSellerBankBox);
            this.customGroupBox1.Controls.Add(this.invoiceBuyerBankAccountBox);
            this.customGroupBox1.Controls.Add(this.invoiceSellerBankAccountBox);
            this.customGroupBox1.Controls.Add(this.label74);
            this.customGroupBox1.Controls.Add(this.label73);
            this.customGroupBox1.Controls.Add(this.panel9);
            this.customGroupBox1.Controls.Add(this.label71);
            this.customGroupBox1.Controls.Add(this.label70);
            this.customGroupBox1.Controls.Add(this.label69);
            this.customGroupBox1.Controls.Add(this.label68);
            this.customGroupBox1.Controls.Add(this.label67);
            this.customGroupBox1.Controls.Add(this.invoiceFootinfoBtn);
            this.customGroupBox1.Controls.Add(this.invoicePrefixLabel);
            this.customGroupBox1.Controls.Add(this.invoicePrefixBox);
            this.customGroupBox1.Controls.Add(this.invoiceCopiesBox);
            this.customGroupBox1.Controls.Add(this.label21);
            this.customGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.customGroupBox1.Name = "customGroupBox1";
            this.customGroupBox1.Padding = new System.Windows.Forms.Padding(3);
            this.customGroupBox1.Size = new System.Drawing.Size(415, 332);
            this.customGroupBox1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(313, 21);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(93, 49);
            this.button1.TabIndex = 42;
            this.button1.Text = "Alapértelmezett záradékok";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label110
            // 
            this.label110.AutoSize = true;
            this.label110.Location = new System.Drawing.Point(81, 277);
            this.label110.Name = "label110";
            this.label110.Size = new System.Drawing.Size(163, 13);
            this.label110.TabIndex = 41;
            this.label110.Text = "Tételsorok tartalma, elrendezése:";
            // 
            // invoiceItemStyle
            // 
            this.invoiceItemStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.invoiceItemStyle.FormattingEnabled = true;
            this.invoiceItemStyle.Items.AddRange(new object[] {
            "Részletes (engedmény nélkül)",
            "Részletes (engedménnyel)",
            "Egyszerű 1",
            "Egyszerű 2",
            "Egyszerű 3"});
            this.invoiceItemStyle.Location = new System.Drawing.Point(257, 273);
            this.invoiceItemStyle.Name = "invoiceItemStyle";
            this.invoiceItemStyle.Size = new System.Drawing.Size(146, 21);
            this.invoiceItemStyle.TabIndex = 7;
            // 
            // panel16
            // 
            this.panel16.BackColor = System.Drawing.SystemColors.Window;
            this.panel16.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel16.Controls.Add(this.invoiceSellerTaxnum2Box);
            this.panel16.Controls.Add(this.invoiceSellerPermnumBox);
            this.panel16.Controls.Add(this.invoiceSellerEmailBox);
            this.panel16.Controls.Add(this.invoiceSellerFaxBox);
            this.panel16.Controls.Add(this.invoiceSellerPhoneBox);
            this.panel16.Location = new System.Drawing.Point(257, 172);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(146, 80);
            this.panel16.TabIndex = 6;
            // 
            // invoiceSellerTaxnum2Box
            // 
            this.invoiceSellerTaxnum2Box.AutoSize = true;
            this.invoiceSellerTaxnum2Box.Location = new System.Drawing.Point(2, 62);
            this.invoiceSellerTaxnum2Box.Name = "invoiceSellerTaxnum2Box";
            this.invoiceSellerTaxnum2Box.Size = new System.Drawing.Size(139, 17);
            this.invoiceSellerTaxnum2Box.TabIndex = 4;
            this.invoiceSellerTaxnum2Box.Text = "Jövedéki engedélyszám";
            this.invoiceSellerTaxnum2Box.UseVisualStyleBackColor = true;
            // 
            // invoiceSellerPermnumBox
            // 
            this.invoiceSellerPermnumBox.AutoSize = true;
            this.invoiceSellerPermnumBox.Location = new System.Drawing.Point(2, 47);
            this.invoiceSellerPermnumBox.Name = "invoiceSellerPermnumBox";
            this.invoiceSellerPermnumBox.Size = new System.Drawing.Size(94, 17);
            this.invoiceSellerPermnumBox.TabIndex = 3;
            this.invoiceSellerPermnumBox.Text = "Engedélyszám";
            this.invoiceSellerPermnumBox.UseVisualStyleBackColor = true;
            // 
            // invoiceSellerEmailBox
            // 
            this.invoiceSellerEmailBox.AutoSize = true;
            this.invoiceSellerEmailBox.Location = new System.Drawing.Point(2, 31);
            this.invoiceSellerEmailBox.Name = "invoiceSellerEmailBox";
            this.invoiceSellerEmailBox.Size = new System.Drawing.Size(54, 17);
            this.invoiceSellerEmailBox.TabIndex = 2;
            this.invoiceSellerEmailBox.Text = "E-mail";
            this.invoiceSellerEmailBox.UseVisualStyleBackColor = true;
            // 
            // invoiceSellerFaxBox
            // 
            this.invoiceSellerFaxBox.AutoSize = true;
            this.invoiceSellerFaxBox.Location = new System.Drawing.Point(2, 16);
            this.invoiceSellerFaxBox.Name = "invoiceSellerFaxBox";
            this.invoiceSellerFaxBox.Size = new System.Drawing.Size(43, 17);
            this.invoiceSellerFaxBox.TabIndex = 1;
            this.invoiceSellerFaxBox.Text = "Fax";
            this.invoiceSellerFaxBox.UseVisualStyleBackColor = true;
            // 
            // invoiceSellerPhoneBox
            // 
            this.invoiceSellerPhoneBox.AutoSize = true;
            this.invoiceSellerPhoneBox.Location = new System.Drawing.Point(2, 1);
            this.invoiceSellerPhoneBox.Name = "invoiceSellerPhoneBox";
            this.invoiceSellerPhoneBox.Size = new System.Drawing.Size(62, 17);
            this.invoiceSellerPhoneBox.TabIndex = 0;
            this.invoiceSellerPhoneBox.Text = "Telefon";
            this.invoiceSellerPhoneBox.UseVisualStyleBackColor = true;
            // 
            // panel15
            // 
            this.panel15.BackColor = System.Drawing.Color.Silver;
            this.panel15.Location = new System.Drawing.Point(9, 264);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(397, 1);
            this.panel15.TabIndex = 25;
            // 
            // invoiceBuyerBankBox
            // 
            this.invoiceBuyerBankBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.invoiceBuyerBankBox.FormattingEnabled = true;
            this.invoiceBuyerBankBox.Items.AddRange(new object[] {
            "Nem",
            "Név",
            "SWIFT",
            "Név+SWIFT"});
            this.invoiceBuyerBankBox.Location = new System.Drawing.Point(333, 141);
            this.invoiceBuyerBankBox.Name = "invoiceBuyerBankBox";
            this.invoiceBuyerBankBox.Size = new System.Drawing.Size(70, 21);
            this.invoiceBuyerBankBox.TabIndex = 5;
            // 
            // invoiceSellerBankBox
            // 
            this.invoiceSellerBankBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.invoiceSellerBankBox.FormattingEnabled = true;
            this.invoiceSellerBankBox.Items.AddRange(new object[] {
            "Nem",
            "Név",
            "SWIFT",
            "Név+SWIFT"});
            this.invoiceSellerBankBox.Location = new System.Drawing.Point(257, 141);
            this.invoiceSellerBankBox.Name = "invoiceSellerBankBox";
            this.invoiceSellerBankBox.Size = new System.Drawing.Size(70, 21);
            this.invoiceSellerBankBox.TabIndex = 4;
            // 
            // invoiceBuyerBankAccountBox
            // 
            this.invoiceBuyerBankAccountBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.invoiceBuyerBankAccountBox.FormattingEnabled = true;
            this.invoiceBuyerBankAccountBox.Items.AddRange(new object[] {
            "Soha",
            "Mindig",
            "Átutalás"});
            this.invoiceBuyerBankAccountBox.Location = new System.Drawing.Point(333, 113);
            this.invoiceBuyerBankAccountBox.Name = "invoiceBuyerBankAccountBox";
            this.invoiceBuyerBankAccountBox.Size = new System.Drawing.Size(70, 21);
            this.invoiceBuyerBankAccountBox.TabIndex = 3;
            // 
            // invoiceSellerBankAccountBox
            // 
            this.invoiceSellerBankAccountBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.invoiceSellerBankAccountBox.FormattingEnabled = true;
            this.invoiceSellerBankAccountBox.Items.AddRange(new object[] {
            "Soha",
            "Mindig",
            "Átutalás"});
            this.invoiceSellerBankAccountBox.Location = new System.Drawing.Point(257, 113);
            this.invoiceSellerBankAccountBox.Name = "invoiceSellerBankAccountBox";
            this.invoiceSellerBankAccountBox.Size = new System.Drawing.Size(70, 21);
            this.invoiceSellerBankAccountBox.TabIndex = 2;
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label74.Location = new System.Drawing.Point(65, 92);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(179, 13);
            this.label74.TabIndex = 28;
            this.label74.Text = "A számla fejlécén megjelenő adatok:";
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(42, 304);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(202, 13);
            this.label73.TabIndex = 27;
            this.label73.Text = "Feltételek, információk a bizonylat végén:";
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.Silver;
            this.panel9.Location = new System.Drawing.Point(9, 81);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(397, 1);
            this.panel9.TabIndex = 24;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(137, 175);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(107, 13);
            this.label71.TabIndex = 22;
            this.label71.Text = "Eladó további adatai:";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(58, 146);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(186, 13);
            this.label70.TabIndex = 21;
            this.label70.Text = "Pénzintézet adatok a számlaszámhoz:";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(111, 118);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(133, 13);
            this.label69.TabIndex = 12;
            this.label69.Text = "Bankszámlaszám és IBAN:";
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(351, 92);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(32, 13);
            this.label68.TabIndex = 11;
            this.label68.Text = "Vevő";
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(275, 92);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(34, 13);
            this.label67.TabIndex = 10;
            this.label67.Text = "Eladó";
            // 
            // invoiceFootinfoBtn
            // 
            this.invoiceFootinfoBtn.Location = new System.Drawing.Point(257, 299);
            this.invoiceFootinfoBtn.Name = "invoiceFootinfoBtn";
            this.invoiceFootinfoBtn.Size = new System.Drawing.Size(91, 23);
            this.invoiceFootinfoBtn.TabIndex = 8;
            this.invoiceFootinfoBtn.Text = "Szerkesztés";
            this.invoiceFootinfoBtn.UseVisualStyleBackColor = true;
            this.invoiceFootinfoBtn.Click += new System.EventHandler(this.invoiceFootinfoBtn_Click);
            // 
            // invoicePrefixLabel
            // 
            this.invoicePrefixLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.invoicePrefixLabel.Location = new System.Drawing.Point(13, 52);
            this.invoicePrefixLabel.Name = "invoicePrefixLabel";
            this.invoicePrefixLabel.Size = new System.Drawing.Size(231, 13);
            this.invoicePrefixLabel.TabIndex = 9;
            this.invoicePrefixLabel.Text = "Számla sorszám előtagja ???? évre:";
            this.invoicePrefixLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // invoicePrefixBox
            // 
            this.invoicePrefixBox.Location = new System.Drawing.Point(257, 49);
            this.invoicePrefixBox.MaxLength = 2;
            this.invoicePrefixBox.Name = "invoicePrefixBox";
            this.invoicePrefixBox.Size = new System.Drawing.Size(30, 20);
            this.invoicePrefixBox.TabIndex = 1;
            // 
            // invoiceCopiesBox
            // 
            this.invoiceCopiesBox.Location = new System.Drawing.Point(257, 23);
            this.invoiceCopiesBox.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.invoiceCopiesBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.invoiceCopiesBox.Name = "invoiceCopiesBox";
            this.invoiceCopiesBox.Size = new System.Drawing.Size(50, 20);
            this.invoiceCopiesBox.TabIndex = 0;
            this.invoiceCopiesBox.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 25);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(234, 13);
            this.label21.TabIndex = 4;
            this.label21.Text = "Alapértelmezett példányszám első nyomtatáskor:";
            // 
            // customGroupBox5
            // 
            this.customGroupBox5.Caption = "Margó";
            this.customGroupBox5.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox5.Controls.Add(this.label61);
            this.customGroupBox5.Controls.Add(this.label60);
            this.customGroupBox5.Controls.Add(this.label59);
            this.customGroupBox5.Controls.Add(this.label58);
            this.customGroupBox5.Controls.Add(this.invoiceLeftMargin);
            this.customGroupBox5.Controls.Add(this.invoiceRightMargin);
            this.customGroupBox5.Controls.Add(this.invoiceBottomMargin);
            this.customGroupBox5.Controls.Add(this.label22);
            this.customGroupBox5.Controls.Add(this.label24);
            this.customGroupBox5.Controls.Add(this.label23);
            this.customGroupBox5.Controls.Add(this.invoiceTopMargin);
            this.customGroupBox5.Controls.Add(this.label25);
            this.customGroupBox5.Location = new System.Drawing.Point(424, 207);
            this.customGroupBox5.Name = "customGroupBox5";
            this.customGroupBox5.Padding = new System.Windows.Forms.Padding(3);
            this.customGroupBox5.Size = new System.Drawing.Size(244, 128);
            this.customGroupBox5.TabIndex = 2;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(167, 99);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(21, 13);
            this.label61.TabIndex = 35;
            this.label61.Text = "cm";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(167, 73);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(21, 13);
            this.label60.TabIndex = 34;
            this.label60.Text = "cm";
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(167, 47);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(21, 13);
            this.label59.TabIndex = 33;
            this.label59.Text = "cm";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(167, 21);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(21, 13);
            this.label58.TabIndex = 32;
            this.label58.Text = "cm";
            // 
            // invoiceLeftMargin
            // 
            this.invoiceLeftMargin.DecimalPlaces = 2;
            this.invoiceLeftMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.invoiceLeftMargin.Location = new System.Drawing.Point(92, 19);
            this.invoiceLeftMargin.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.invoiceLeftMargin.Name = "invoiceLeftMargin";
            this.invoiceLeftMargin.Size = new System.Drawing.Size(69, 20);
            this.invoiceLeftMargin.TabIndex = 0;
            // 
            // invoiceRightMargin
            // 
            this.invoiceRightMargin.DecimalPlaces = 2;
            this.invoiceRightMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.invoiceRightMargin.Location = new System.Drawing.Point(92, 45);
            this.invoiceRightMargin.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.invoiceRightMargin.Name = "invoiceRightMargin";
            this.invoiceRightMargin.Size = new System.Drawing.Size(69, 20);
            this.invoiceRightMargin.TabIndex = 1;
            // 
            // invoiceBottomMargin
            // 
            this.invoiceBottomMargin.DecimalPlaces = 2;
            this.invoiceBottomMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.invoiceBottomMargin.Location = new System.Drawing.Point(92, 97);
            this.invoiceBottomMargin.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.invoiceBottomMargin.Name = "invoiceBottomMargin";
            this.invoiceBottomMargin.Size = new System.Drawing.Size(69, 20);
            this.invoiceBottomMargin.TabIndex = 3;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(10, 21);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(25, 13);
            this.label22.TabIndex = 24;
            this.label22.Text = "Bal:";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 73);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(35, 13);
            this.label24.TabIndex = 26;
            this.label24.Text = "Felső:";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 47);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(33, 13);
            this.label23.TabIndex = 25;
            this.label23.Text = "Jobb:";
            // 
            // invoiceTopMargin
            // 
            this.invoiceTopMargin.DecimalPlaces = 2;
            this.invoiceTopMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.invoiceTopMargin.Location = new System.Drawing.Point(92, 71);
            this.invoiceTopMargin.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.invoiceTopMargin.Name = "invoiceTopMargin";
            this.invoiceTopMargin.Size = new System.Drawing.Size(69, 20);
            this.invoiceTopMargin.TabIndex = 2;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(10, 99);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(30, 13);
            this.label25.TabIndex = 27;
            this.label25.Text = "Alsó:";
            // 
            // customGroupBox24
            // 
            this.customGroupBox24.Caption = "Banki adatok";
            this.customGroupBox24.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox24.Controls.Add(this.label14);
            this.customGroupBox24.Controls.Add(this.label15);
            this.customGroupBox24.Controls.Add(this.ban1Box);
            this.customGroupBox24.Controls.Add(this.ibanBox);
            this.customGroupBox24.Controls.Add(this.swiftBox);
            this.customGroupBox24.Controls.Add(this.bankBox);
            this.customGroupBox24.Controls.Add(this.label16);
            this.customGroupBox24.Controls.Add(this.label17);
            this.customGroupBox24.Controls.Add(this.ban2Box);
            this.customGroupBox24.Controls.Add(this.ban3Box);
            this.customGroupBox24.Location = new System.Drawing.Point(339, 141);
            this.customGroupBox24.Name = "customGroupBox24";
            this.customGroupBox24.Padding = new System.Windows.Forms.Padding(5, 20, 5, 5);
            this.customGroupBox24.Size = new System.Drawing.Size(330, 133);
            this.customGroupBox24.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(65, 13);
            this.label14.TabIndex = 20;
            this.label14.Text = "Pénzintézet:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 52);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(91, 13);
            this.label15.TabIndex = 22;
            this.label15.Text = "Bankszámlaszám:";
            // 
            // ban1Box
            // 
            this.ban1Box.Location = new System.Drawing.Point(103, 49);
            this.ban1Box.MaxLength = 8;
            this.ban1Box.Name = "ban1Box";
            this.ban1Box.Size = new System.Drawing.Size(68, 20);
            this.ban1Box.TabIndex = 1;
            this.ban1Box.TextChanged += new System.EventHandler(this.validate);
            this.ban1Box.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ban1Box_KeyDown);
            this.ban1Box.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            this.ban1Box.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ban1Box_KeyUp);
            // 
            // ibanBox
            // 
            this.ibanBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ibanBox.Location = new System.Drawing.Point(103, 75);
            this.ibanBox.MaxLength = 50;
            this.ibanBox.Name = "ibanBox";
            this.ibanBox.Size = new System.Drawing.Size(217, 20);
            this.ibanBox.TabIndex = 4;
            this.ibanBox.TextChanged += new System.EventHandler(this.validate);
            this.ibanBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ibanBox_KeyDown);
            this.ibanBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // swiftBox
            // 
            this.swiftBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.swiftBox.Location = new System.Drawing.Point(103, 101);
            this.swiftBox.MaxLength = 12;
            this.swiftBox.Name = "swiftBox";
            this.swiftBox.Size = new System.Drawing.Size(217, 20);
            this.swiftBox.TabIndex = 5;
            this.swiftBox.TextChanged += new System.EventHandler(this.validate);
            this.swiftBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.swiftBox_KeyDown);
            this.swiftBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // bankBox
            // 
            this.bankBox.Location = new System.Drawing.Point(103, 23);
            this.bankBox.MaxLength = 128;
            this.bankBox.Name = "bankBox";
            this.bankBox.Size = new System.Drawing.Size(217, 20);
            this.bankBox.TabIndex = 0;
            this.bankBox.TextChanged += new System.EventHandler(this.validate);
            this.bankBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.bankBox_KeyDown);
            this.bankBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(7, 78);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(35, 13);
            this.label16.TabIndex = 27;
            this.label16.Text = "IBAN:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(7, 104);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(44, 13);
            this.label17.TabIndex = 28;
            this.label17.Text = "SWIFT:";
            // 
            // ban2Box
            // 
            this.ban2Box.Location = new System.Drawing.Point(177, 49);
            this.ban2Box.MaxLength = 8;
            this.ban2Box.Name = "ban2Box";
            this.ban2Box.Size = new System.Drawing.Size(68, 20);
            this.ban2Box.TabIndex = 2;
            this.ban2Box.TextChanged += new System.EventHandler(this.validate);
            this.ban2Box.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ban2Box_KeyDown);
            this.ban2Box.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            this.ban2Box.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ban2Box_KeyUp);
            // 
            // ban3Box
            // 
            this.ban3Box.Location = new System.Drawing.Point(251, 49);
            this.ban3Box.MaxLength = 8;
            this.ban3Box.Name = "ban3Box";
            this.ban3Box.Size = new System.Drawing.Size(69, 20);
            this.ban3Box.TabIndex = 3;
            this.ban3Box.TextChanged += new System.EventHandler(this.validate);
            this.ban3Box.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ban3Box_KeyDown);
            this.ban3Box.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // customGroupBox4
            // 
            this.customGroupBox4.Caption = "Alapadatok";
            this.customGroupBox4.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox4.Controls.Add(this.peCheckBox);
            this.customGroupBox4.Controls.Add(this.aamCheckBox);
            this.customGroupBox4.Controls.Add(this.label127);
            this.customGroupBox4.Controls.Add(this.evnameBox);
            this.customGroupBox4.Controls.Add(this.label126);
            this.customGroupBox4.Controls.Add(this.evnumBox);
            this.customGroupBox4.Controls.Add(this.evBox);
            this.customGroupBox4.Controls.Add(this.label18);
            this.customGroupBox4.Controls.Add(this.label41);
            this.customGroupBox4.Controls.Add(this.nameBox);
            this.customGroupBox4.Controls.Add(this.eutaxnumBox);
            this.customGroupBox4.Controls.Add(this.kataCheckBox);
            this.customGroupBox4.Controls.Add(this.label11);
            this.customGroupBox4.Controls.Add(this.taxnumBox3);
            this.customGroupBox4.Controls.Add(this.taxnumBox1);
            this.customGroupBox4.Controls.Add(this.taxnumBox2);
            this.customGroupBox4.Controls.Add(this.permBox);
            this.customGroupBox4.Controls.Add(this.taxnum2Box);
            this.customGroupBox4.Controls.Add(this.label12);
            this.customGroupBox4.Controls.Add(this.label13);
            this.customGroupBox4.Location = new System.Drawing.Point(3, 3);
            this.customGroupBox4.Name = "customGroupBox4";
            this.customGroupBox4.Padding = new System.Windows.Forms.Padding(5, 20, 5, 5);
            this.customGroupBox4.Size = new System.Drawing.Size(330, 381);
            this.customGroupBox4.TabIndex = 0;
            // 
            // peCheckBox
            // 
            this.peCheckBox.AutoSize = true;
            this.peCheckBox.Location = new System.Drawing.Point(143, 305);
            this.peCheckBox.Name = "peCheckBox";
            this.peCheckBox.Size = new System.Drawing.Size(140, 17);
            this.peCheckBox.TabIndex = 38;
            this.peCheckBox.Text = "Pénzforgalmi elszámolás";
            this.infoToolTip.SetToolTip(this.peCheckBox, "Kisadózó vállalkozások tételes adója hatálya alá tartozó");
            this.peCheckBox.UseVisualStyleBackColor = true;
            // 
            // aamCheckBox
            // 
            this.aamCheckBox.AutoSize = true;
            this.aamCheckBox.Location = new System.Drawing.Point(143, 280);
            this.aamCheckBox.Name = "aamCheckBox";
            this.aamCheckBox.Size = new System.Drawing.Size(109, 17);
            this.aamCheckBox.TabIndex = 37;
            this.aamCheckBox.Text = "Alanyi adómentes";
            this.infoToolTip.SetToolTip(this.aamCheckBox, "Kisadózó vállalkozások tételes adója hatálya alá tartozó");
            this.aamCheckBox.UseVisualStyleBackColor = true;
            // 
            // label127
            // 
            this.label127.AutoSize = true;
            this.label127.Location = new System.Drawing.Point(8, 239);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(100, 13);
            this.label127.TabIndex = 36;
            this.label127.Text = "Ev. neve (aláírása):";
            // 
            // evnameBox
            // 
            this.evnameBox.Enabled = false;
            this.evnameBox.Location = new System.Drawing.Point(143, 236);
            this.evnameBox.MaxLength = 100;
            this.evnameBox.Name = "evnameBox";
            this.evnameBox.Size = new System.Drawing.Size(177, 20);
            this.evnameBox.TabIndex = 10;
            this.infoToolTip.SetToolTip(this.evnameBox, "Egyéni vállalkozó számlakibocsátó esetén\r\naz egyéi vállalkozó nevét (aláírását) f" +
        "el kell\r\ntüntetni a számlákon.");
            // 
            // label126
            // 
            this.label126.AutoSize = true;
            this.label126.Location = new System.Drawing.Point(8, 213);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(123, 13);
            this.label126.TabIndex = 34;
            this.label126.Text = "Ev. nyilvántartási száma:";
            // 
            // evnumBox
            // 
            this.evnumBox.Enabled = false;
            this.evnumBox.Location = new System.Drawing.Point(143, 210);
            this.evnumBox.MaxLength = 100;
            this.evnumBox.Name = "evnumBox";
            this.evnumBox.Size = new System.Drawing.Size(177, 20);
            this.evnumBox.TabIndex = 9;
            this.infoToolTip.SetToolTip(this.evnumBox, "Egyéni vállalkozó számlakibocsátó esetén\r\naz egyéni vállalkozó nyilvántartási sz" +
        "ámát\r\nfel kell tüntetni a számlákon.");
            // 
            // evBox
            // 
            this.evBox.AutoSize = true;
            this.evBox.Location = new System.Drawing.Point(143, 187);
            this.evBox.Name = "evBox";
            this.evBox.Size = new System.Drawing.Size(106, 17);
            this.evBox.TabIndex = 8;
            this.evBox.Text = "Egyéni vállakozó";
            this.infoToolTip.SetToolTip(this.evBox, "Egyéni vállalkozó számlakibocsátó esetén\r\naz „egyéni vállalkozó” megjelölést, va" +
        "gy annak\r\ne.v. rövidítését fel kell tüntetni a számlákon.");
            this.evBox.UseVisualStyleBackColor = true;
            this.evBox.CheckedChanged += new System.EventHandler(this.evBox_CheckedChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(8, 26);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(47, 13);
            this.label18.TabIndex = 1;
            this.label18.Text = "Cégnév:";
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(8, 95);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(103, 13);
            this.label41.TabIndex = 31;
            this.label41.Text = "Közösségi adószám:";
            // 
            // nameBox
            // 
            this.nameBox.Location = new System.Drawing.Point(103, 23);
            this.nameBox.MaxLength = 100;
            this.nameBox.Name = "nameBox";
            this.nameBox.Size = new System.Drawing.Size(217, 20);
            this.nameBox.TabIndex = 0;
            this.nameBox.TextChanged += new System.EventHandler(this.validate);
            this.nameBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nameBox_KeyDown);
            this.nameBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // eutaxnumBox
            // 
            this.eutaxnumBox.Location = new System.Drawing.Point(143, 92);
            this.eutaxnumBox.MaxLength = 20;
            this.eutaxnumBox.Name = "eutaxnumBox";
            this.eutaxnumBox.Size = new System.Drawing.Size(177, 20);
            this.eutaxnumBox.TabIndex = 5;
            // 
            // kataCheckBox
            // 
            this.kataCheckBox.AutoSize = true;
            this.kataCheckBox.Location = new System.Drawing.Point(251, 53);
            this.kataCheckBox.Name = "kataCheckBox";
            this.kataCheckBox.Size = new System.Drawing.Size(69, 17);
            this.kataCheckBox.TabIndex = 4;
            this.kataCheckBox.Text = "Kisadózó";
            this.infoToolTip.SetToolTip(this.kataCheckBox, "Kisadózó vállalkozások tételes adója hatálya alá tartozó");
            this.kataCheckBox.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 53);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 13);
            this.label11.TabIndex = 14;
            this.label11.Text = "Adószám:";
            // 
            // taxnumBox3
            // 
            this.taxnumBox3.Location = new System.Drawing.Point(207, 50);
            this.taxnumBox3.MaxLength = 2;
            this.taxnumBox3.Name = "taxnumBox3";
            this.taxnumBox3.ReadOnly = true;
            this.taxnumBox3.Size = new System.Drawing.Size(32, 20);
            this.taxnumBox3.TabIndex = 3;
            this.taxnumBox3.TextChanged += new System.EventHandler(this.validate);
            this.taxnumBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.taxnumBox3_KeyDown);
            this.taxnumBox3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // taxnumBox1
            // 
            this.taxnumBox1.Location = new System.Drawing.Point(103, 50);
            this.taxnumBox1.MaxLength = 8;
            this.taxnumBox1.Name = "taxnumBox1";
            this.taxnumBox1.ReadOnly = true;
            this.taxnumBox1.Size = new System.Drawing.Size(68, 20);
            this.taxnumBox1.TabIndex = 1;
            this.taxnumBox1.TextChanged += new System.EventHandler(this.validate);
            this.taxnumBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.taxnumBox1_KeyDown);
            this.taxnumBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            this.taxnumBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.taxnumBox1_KeyUp);
            // 
            // taxnumBox2
            // 
            this.taxnumBox2.Location = new System.Drawing.Point(177, 50);
            this.taxnumBox2.MaxLength = 1;
            this.taxnumBox2.Name = "taxnumBox2";
            this.taxnumBox2.ReadOnly = true;
            this.taxnumBox2.Size = new System.Drawing.Size(24, 20);
            this.taxnumBox2.TabIndex = 2;
            this.taxnumBox2.TextChanged += new System.EventHandler(this.validate);
            this.taxnumBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.taxnumBox2_KeyDown);
            this.taxnumBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            this.taxnumBox2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.taxnumBox2_KeyUp);
            // 
            // permBox
            // 
            this.permBox.Location = new System.Drawing.Point(143, 118);
            this.permBox.MaxLength = 100;
            this.permBox.Name = "permBox";
            this.permBox.Size = new System.Drawing.Size(177, 20);
            this.permBox.TabIndex = 6;
            this.permBox.TextChanged += new System.EventHandler(this.validate);
            this.permBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.permBox_KeyDown);
            this.permBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // taxnum2Box
            // 
            this.taxnum2Box.Location = new System.Drawing.Point(143, 144);
            this.taxnum2Box.MaxLength = 50;
            this.taxnum2Box.Name = "taxnum2Box";
            this.taxnum2Box.Size = new System.Drawing.Size(177, 20);
            this.taxnum2Box.TabIndex = 7;
            this.taxnum2Box.TextChanged += new System.EventHandler(this.validate);
            this.taxnum2Box.KeyDown += new System.Windows.Forms.KeyEventHandler(this.taxnum2Box_KeyDown);
            this.taxnum2Box.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 121);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(78, 13);
            this.label12.TabIndex = 17;
            this.label12.Text = "Engedélyszám:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 147);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(123, 13);
            this.label13.TabIndex = 18;
            this.label13.Text = "Jövedéki engedélyszám:";
            // 
            // customGroupBox2
            // 
            this.customGroupBox2.Caption = "Elérhetőségek";
            this.customGroupBox2.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox2.Controls.Add(this.label4);
            this.customGroupBox2.Controls.Add(this.label6);
            this.customGroupBox2.Controls.Add(this.label5);
            this.customGroupBox2.Controls.Add(this.mailBox);
            this.customGroupBox2.Controls.Add(this.faxBox);
            this.customGroupBox2.Controls.Add(this.phoneBox);
            this.customGroupBox2.Location = new System.Drawing.Point(339, 278);
            this.customGroupBox2.Name = "customGroupBox2";
            this.customGroupBox2.Padding = new System.Windows.Forms.Padding(5, 20, 5, 5);
            this.customGroupBox2.Size = new System.Drawing.Size(330, 106);
            this.customGroupBox2.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Telefon:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "E-mail:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(27, 13);
            this.label5.TabIndex = 5;
            this.label5.Text = "Fax:";
            // 
            // mailBox
            // 
            this.mailBox.Location = new System.Drawing.Point(103, 75);
            this.mailBox.MaxLength = 100;
            this.mailBox.Name = "mailBox";
            this.mailBox.Size = new System.Drawing.Size(216, 20);
            this.mailBox.TabIndex = 2;
            this.mailBox.TextChanged += new System.EventHandler(this.validate);
            this.mailBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mailBox_KeyDown);
            this.mailBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // faxBox
            // 
            this.faxBox.Location = new System.Drawing.Point(103, 49);
            this.faxBox.MaxLength = 20;
            this.faxBox.Name = "faxBox";
            this.faxBox.Size = new System.Drawing.Size(216, 20);
            this.faxBox.TabIndex = 1;
            this.faxBox.TextChanged += new System.EventHandler(this.validate);
            this.faxBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.faxBox_KeyDown);
            this.faxBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // phoneBox
            // 
            this.phoneBox.Location = new System.Drawing.Point(103, 23);
            this.phoneBox.MaxLength = 20;
            this.phoneBox.Name = "phoneBox";
            this.phoneBox.Size = new System.Drawing.Size(216, 20);
            this.phoneBox.TabIndex = 0;
            this.phoneBox.TextChanged += new System.EventHandler(this.validate);
            this.phoneBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.phoneBox_KeyDown);
            this.phoneBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // customGroupBox3
            // 
            this.customGroupBox3.Caption = "Cím";
            this.customGroupBox3.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox3.Controls.Add(this.countryBox);
            this.customGroupBox3.Controls.Add(this.label10);
            this.customGroupBox3.Controls.Add(this.label9);
            this.customGroupBox3.Controls.Add(this.label8);
            this.customGroupBox3.Controls.Add(this.addressBox);
            this.customGroupBox3.Controls.Add(this.cityBox);
            this.customGroupBox3.Controls.Add(this.areaBox);
            this.customGroupBox3.Controls.Add(this.label7);
            this.customGroupBox3.Location = new System.Drawing.Point(339, 3);
            this.customGroupBox3.Name = "customGroupBox3";
            this.customGroupBox3.Padding = new System.Windows.Forms.Padding(5, 20, 5, 5);
            this.customGroupBox3.Size = new System.Drawing.Size(330, 134);
            this.customGroupBox3.TabIndex = 2;
            // 
            // countryBox
            // 
            this.countryBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countryBox.FormattingEnabled = true;
            this.countryBox.Location = new System.Drawing.Point(103, 23);
            this.countryBox.Name = "countryBox";
            this.countryBox.Size = new System.Drawing.Size(216, 21);
            this.countryBox.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 53);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(70, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "Irányítószám:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 105);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "Utca, házszám:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 79);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "Helység:";
            // 
            // addressBox
            // 
            this.addressBox.Location = new System.Drawing.Point(103, 102);
            this.addressBox.MaxLength = 100;
            this.addressBox.Name = "addressBox";
            this.addressBox.Placeholder = "";
            this.addressBox.Size = new System.Drawing.Size(216, 20);
            this.addressBox.TabIndex = 4;
            this.addressBox.TextChanged += new System.EventHandler(this.validate);
            this.addressBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.addressBox_KeyDown);
            this.addressBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // cityBox
            // 
            this.cityBox.Location = new System.Drawing.Point(103, 76);
            this.cityBox.MaxLength = 100;
            this.cityBox.Name = "cityBox";
            this.cityBox.Size = new System.Drawing.Size(216, 20);
            this.cityBox.TabIndex = 2;
            this.cityBox.TextChanged += new System.EventHandler(this.validate);
            this.cityBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cityBox_KeyDown);
            this.cityBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // areaBox
            // 
            this.areaBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.areaBox.Location = new System.Drawing.Point(103, 49);
            this.areaBox.MaxLength = 10;
            this.areaBox.Name = "areaBox";
            this.areaBox.Size = new System.Drawing.Size(86, 20);
            this.areaBox.TabIndex = 1;
            this.areaBox.TextChanged += new System.EventHandler(this.validate);
            this.areaBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.areaBox_KeyDown);
            this.areaBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.EnterPress);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(43, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Ország:";
            // 
            // customGroupBox17
            // 
            this.customGroupBox17.Caption = "Licenc";
            this.customGroupBox17.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox17.Controls.Add(this.panel14);
            this.customGroupBox17.Controls.Add(this.panel13);
            this.customGroupBox17.Controls.Add(this.panel12);
            this.customGroupBox17.Controls.Add(this.module3Panel);
            this.customGroupBox17.Controls.Add(this.module2Panel);
            this.customGroupBox17.Controls.Add(this.module1Panel);
            this.customGroupBox17.Controls.Add(this.panel8);
            this.customGroupBox17.Controls.Add(this.label40);
            this.customGroupBox17.Controls.Add(this.richTextBox3);
            this.customGroupBox17.Controls.Add(this.newSerialBtn);
            this.customGroupBox17.Controls.Add(this.serialDateLabel);
            this.customGroupBox17.Controls.Add(this.label33);
            this.customGroupBox17.Controls.Add(this.label32);
            this.customGroupBox17.Controls.Add(this.serialBox);
            this.customGroupBox17.Location = new System.Drawing.Point(3, 3);
            this.customGroupBox17.Name = "customGroupBox17";
            this.customGroupBox17.Padding = new System.Windows.Forms.Padding(3);
            this.customGroupBox17.Size = new System.Drawing.Size(665, 381);
            this.customGroupBox17.TabIndex = 14;
            // 
            // panel14
            // 
            this.panel14.BackColor = System.Drawing.Color.Silver;
            this.panel14.Location = new System.Drawing.Point(294, 89);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(362, 1);
            this.panel14.TabIndex = 19;
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.Gainsboro;
            this.panel13.Controls.Add(this.pictureBox9);
            this.panel13.Controls.Add(this.pictureBox10);
            this.panel13.Controls.Add(this.label66);
            this.panel13.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel13.Location = new System.Drawing.Point(305, 326);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(349, 44);
            this.panel13.TabIndex = 23;
            this.panel13.Visible = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = global::Szamlazo.Properties.Resources.settings32;
            this.pictureBox9.Location = new System.Drawing.Point(5, 5);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(32, 32);
            this.pictureBox9.TabIndex = 2;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox10.Image")));
            this.pictureBox10.Location = new System.Drawing.Point(310, 5);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(32, 32);
            this.pictureBox10.TabIndex = 1;
            this.pictureBox10.TabStop = false;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label66.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.label66.Location = new System.Drawing.Point(44, 13);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(157, 16);
            this.label66.TabIndex = 0;
            this.label66.Text = "Telefon flotta kezelés";
            // 
            // panel12
            // 
            this.panel12.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel12.Controls.Add(this.pictureBox7);
            this.panel12.Controls.Add(this.pictureBox8);
            this.panel12.Controls.Add(this.label65);
            this.panel12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel12.Location = new System.Drawing.Point(305, 276);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(349, 44);
            this.panel12.TabIndex = 22;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = global::Szamlazo.Properties.Resources.email32;
            this.pictureBox7.Location = new System.Drawing.Point(5, 8);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(32, 32);
            this.pictureBox7.TabIndex = 2;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = global::Szamlazo.Properties.Resources.check32;
            this.pictureBox8.Location = new System.Drawing.Point(310, 5);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(32, 32);
            this.pictureBox8.TabIndex = 1;
            this.pictureBox8.TabStop = false;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label65.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.label65.Location = new System.Drawing.Point(44, 13);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(94, 16);
            this.label65.TabIndex = 0;
            this.label65.Text = "E-mail küldő";
            // 
            // module3Panel
            // 
            this.module3Panel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.module3Panel.Controls.Add(this.pictureBox5);
            this.module3Panel.Controls.Add(this.module3StateImg);
            this.module3Panel.Controls.Add(this.label64);
            this.module3Panel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.module3Panel.Location = new System.Drawing.Point(305, 226);
            this.module3Panel.Name = "module3Panel";
            this.module3Panel.Size = new System.Drawing.Size(349, 44);
            this.module3Panel.TabIndex = 21;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::Szamlazo.Properties.Resources.invoiceproform;
            this.pictureBox5.Location = new System.Drawing.Point(5, 5);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(32, 32);
            this.pictureBox5.TabIndex = 2;
            this.pictureBox5.TabStop = false;
            // 
            // module3StateImg
            // 
            this.module3StateImg.Image = global::Szamlazo.Properties.Resources.check32;
            this.module3StateImg.Location = new System.Drawing.Point(310, 5);
            this.module3StateImg.Name = "module3StateImg";
            this.module3StateImg.Size = new System.Drawing.Size(32, 32);
            this.module3StateImg.TabIndex = 1;
            this.module3StateImg.TabStop = false;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label64.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.label64.Location = new System.Drawing.Point(44, 13);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(161, 16);
            this.label64.TabIndex = 0;
            this.label64.Text = "Árajánlat és díjbekérő";
            // 
            // module2Panel
            // 
            this.module2Panel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.module2Panel.Controls.Add(this.module2Icon);
            this.module2Panel.Controls.Add(this.module2StateImg);
            this.module2Panel.Controls.Add(this.label63);
            this.module2Panel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.module2Panel.Location = new System.Drawing.Point(305, 176);
            this.module2Panel.Name = "module2Panel";
            this.module2Panel.Size = new System.Drawing.Size(349, 44);
            this.module2Panel.TabIndex = 20;
            // 
            // module2Icon
            // 
            this.module2Icon.Image = global::Szamlazo.Properties.Resources.cash_register32;
            this.module2Icon.Location = new System.Drawing.Point(5, 5);
            this.module2Icon.Name = "module2Icon";
            this.module2Icon.Size = new System.Drawing.Size(32, 32);
            this.module2Icon.TabIndex = 2;
            this.module2Icon.TabStop = false;
            // 
            // module2StateImg
            // 
            this.module2StateImg.Image = global::Szamlazo.Properties.Resources.check32;
            this.module2StateImg.Location = new System.Drawing.Point(310, 5);
            this.module2StateImg.Name = "module2StateImg";
            this.module2StateImg.Size = new System.Drawing.Size(32, 32);
            this.module2StateImg.TabIndex = 1;
            this.module2StateImg.TabStop = false;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label63.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.label63.Location = new System.Drawing.Point(44, 13);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(60, 16);
            this.label63.TabIndex = 0;
            this.label63.Text = "Pénztár";
            // 
            // module1Panel
            // 
            this.module1Panel.BackColor = System.Drawing.Color.WhiteSmoke;
        }
        #endregion
    }
}

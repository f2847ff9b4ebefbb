/*
 * Builds the delivery-note and receipt settings controls and the dialog buttons, then resumes
 * layout and ends control initialization.
 */
namespace Szamlazo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class optionsForm : ExtendedForm
    {
        #region Methods

        private void InitializeComponentPart4()
        {
            var resources = new ComponentResourceManager(typeof(optionsForm));
            this.customGroupBox20.Controls.Add(this.label122);
            this.customGroupBox20.Controls.Add(this.panel17);
            this.customGroupBox20.Controls.Add(this.deliveryItemStyle);
            this.customGroupBox20.Controls.Add(this.panel18);
            this.customGroupBox20.Controls.Add(this.deliveryBuyerBankBox);
            this.customGroupBox20.Controls.Add(this.deliverySellerBankBox);
            this.customGroupBox20.Controls.Add(this.deliveryBuyerBankAccountBox);
            this.customGroupBox20.Controls.Add(this.deliverySellerBankAccountBox);
            this.customGroupBox20.Controls.Add(this.label77);
            this.customGroupBox20.Controls.Add(this.label78);
            this.customGroupBox20.Controls.Add(this.panel19);
            this.customGroupBox20.Controls.Add(this.label79);
            this.customGroupBox20.Controls.Add(this.label80);
            this.customGroupBox20.Controls.Add(this.label81);
            this.customGroupBox20.Controls.Add(this.label82);
            this.customGroupBox20.Controls.Add(this.label83);
            this.customGroupBox20.Controls.Add(this.deliveryPrefixLabel);
            this.customGroupBox20.Controls.Add(this.deliveryPrefixBox);
            this.customGroupBox20.Controls.Add(this.deliveryCopiesBox);
            this.customGroupBox20.Controls.Add(this.label85);
            this.customGroupBox20.Location = new System.Drawing.Point(3, 3);
            this.customGroupBox20.Name = "customGroupBox20";
            this.customGroupBox20.Padding = new System.Windows.Forms.Padding(3);
            this.customGroupBox20.Size = new System.Drawing.Size(415, 332);
            this.customGroupBox20.TabIndex = 0;
            // 
            // deliveryFootinfoBtn
            // 
            this.deliveryFootinfoBtn.Location = new System.Drawing.Point(257, 299);
            this.deliveryFootinfoBtn.Name = "deliveryFootinfoBtn";
            this.deliveryFootinfoBtn.Size = new System.Drawing.Size(91, 23);
            this.deliveryFootinfoBtn.TabIndex = 8;
            this.deliveryFootinfoBtn.Text = "Szerkesztés";
            this.deliveryFootinfoBtn.UseVisualStyleBackColor = true;
            this.deliveryFootinfoBtn.Click += new System.EventHandler(this.deliveryFootinfoBtn_Click);
            // 
            // label122
            // 
            this.label122.AutoSize = true;
            this.label122.Location = new System.Drawing.Point(81, 277);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(163, 13);
            this.label122.TabIndex = 45;
            this.label122.Text = "Tételsorok tartalma, elrendezése:";
            // 
            // panel17
            // 
            this.panel17.BackColor = System.Drawing.SystemColors.Window;
            this.panel17.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel17.Controls.Add(this.deliverySellerTaxnum2Box);
            this.panel17.Controls.Add(this.deliverySellerPermnumBox);
            this.panel17.Controls.Add(this.deliverySellerEmailBox);
            this.panel17.Controls.Add(this.deliverySellerFaxBox);
            this.panel17.Controls.Add(this.deliverySellerPhoneBox);
            this.panel17.Location = new System.Drawing.Point(257, 172);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(146, 80);
            this.panel17.TabIndex = 6;
            // 
            // deliverySellerTaxnum2Box
            // 
            this.deliverySellerTaxnum2Box.AutoSize = true;
            this.deliverySellerTaxnum2Box.Location = new System.Drawing.Point(2, 62);
            this.deliverySellerTaxnum2Box.Name = "deliverySellerTaxnum2Box";
            this.deliverySellerTaxnum2Box.Size = new System.Drawing.Size(139, 17);
            this.deliverySellerTaxnum2Box.TabIndex = 4;
            this.deliverySellerTaxnum2Box.Text = "Jövedéki engedélyszám";
            this.deliverySellerTaxnum2Box.UseVisualStyleBackColor = true;
            // 
            // deliverySellerPermnumBox
            // 
            this.deliverySellerPermnumBox.AutoSize = true;
            this.deliverySellerPermnumBox.Location = new System.Drawing.Point(2, 47);
            this.deliverySellerPermnumBox.Name = "deliverySellerPermnumBox";
            this.deliverySellerPermnumBox.Size = new System.Drawing.Size(94, 17);
            this.deliverySellerPermnumBox.TabIndex = 3;
            this.deliverySellerPermnumBox.Text = "Engedélyszám";
            this.deliverySellerPermnumBox.UseVisualStyleBackColor = true;
            // 
            // deliverySellerEmailBox
            // 
            this.deliverySellerEmailBox.AutoSize = true;
            this.deliverySellerEmailBox.Location = new System.Drawing.Point(2, 31);
            this.deliverySellerEmailBox.Name = "deliverySellerEmailBox";
            this.deliverySellerEmailBox.Size = new System.Drawing.Size(54, 17);
            this.deliverySellerEmailBox.TabIndex = 2;
            this.deliverySellerEmailBox.Text = "E-mail";
            this.deliverySellerEmailBox.UseVisualStyleBackColor = true;
            // 
            // deliverySellerFaxBox
            // 
            this.deliverySellerFaxBox.AutoSize = true;
            this.deliverySellerFaxBox.Location = new System.Drawing.Point(2, 16);
            this.deliverySellerFaxBox.Name = "deliverySellerFaxBox";
            this.deliverySellerFaxBox.Size = new System.Drawing.Size(43, 17);
            this.deliverySellerFaxBox.TabIndex = 1;
            this.deliverySellerFaxBox.Text = "Fax";
            this.deliverySellerFaxBox.UseVisualStyleBackColor = true;
            // 
            // deliverySellerPhoneBox
            // 
            this.deliverySellerPhoneBox.AutoSize = true;
            this.deliverySellerPhoneBox.Location = new System.Drawing.Point(2, 1);
            this.deliverySellerPhoneBox.Name = "deliverySellerPhoneBox";
            this.deliverySellerPhoneBox.Size = new System.Drawing.Size(62, 17);
            this.deliverySellerPhoneBox.TabIndex = 0;
            this.deliverySellerPhoneBox.Text = "Telefon";
            this.deliverySellerPhoneBox.UseVisualStyleBackColor = true;
            // 
            // deliveryItemStyle
            // 
            this.deliveryItemStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deliveryItemStyle.FormattingEnabled = true;
            this.deliveryItemStyle.Items.AddRange(new object[] {
            "Árak nélkül",
            "Részletes (engedmény nélkül)",
            "Részletes (engedménnyel)",
            "Egyszerű 1",
            "Egyszerű 2",
            "Egyszerű 3"});
            this.deliveryItemStyle.Location = new System.Drawing.Point(257, 273);
            this.deliveryItemStyle.Name = "deliveryItemStyle";
            this.deliveryItemStyle.Size = new System.Drawing.Size(146, 21);
            this.deliveryItemStyle.TabIndex = 7;
            // 
            // panel18
            // 
            this.panel18.BackColor = System.Drawing.Color.Silver;
            this.panel18.Location = new System.Drawing.Point(9, 264);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(397, 1);
            this.panel18.TabIndex = 25;
            // 
            // deliveryBuyerBankBox
            // 
            this.deliveryBuyerBankBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deliveryBuyerBankBox.FormattingEnabled = true;
            this.deliveryBuyerBankBox.Items.AddRange(new object[] {
            "Nem",
            "Név",
            "SWIFT",
            "Név+SWIFT"});
            this.deliveryBuyerBankBox.Location = new System.Drawing.Point(333, 141);
            this.deliveryBuyerBankBox.Name = "deliveryBuyerBankBox";
            this.deliveryBuyerBankBox.Size = new System.Drawing.Size(70, 21);
            this.deliveryBuyerBankBox.TabIndex = 5;
            // 
            // deliverySellerBankBox
            // 
            this.deliverySellerBankBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deliverySellerBankBox.FormattingEnabled = true;
            this.deliverySellerBankBox.Items.AddRange(new object[] {
            "Nem",
            "Név",
            "SWIFT",
            "Név+SWIFT"});
            this.deliverySellerBankBox.Location = new System.Drawing.Point(257, 141);
            this.deliverySellerBankBox.Name = "deliverySellerBankBox";
            this.deliverySellerBankBox.Size = new System.Drawing.Size(70, 21);
            this.deliverySellerBankBox.TabIndex = 4;
            // 
            // deliveryBuyerBankAccountBox
            // 
            this.deliveryBuyerBankAccountBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deliveryBuyerBankAccountBox.FormattingEnabled = true;
            this.deliveryBuyerBankAccountBox.Items.AddRange(new object[] {
            "Soha",
            "Mindig"});
            this.deliveryBuyerBankAccountBox.Location = new System.Drawing.Point(333, 113);
            this.deliveryBuyerBankAccountBox.Name = "deliveryBuyerBankAccountBox";
            this.deliveryBuyerBankAccountBox.Size = new System.Drawing.Size(70, 21);
            this.deliveryBuyerBankAccountBox.TabIndex = 3;
            // 
            // deliverySellerBankAccountBox
            // 
            this.deliverySellerBankAccountBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deliverySellerBankAccountBox.FormattingEnabled = true;
            this.deliverySellerBankAccountBox.Items.AddRange(new object[] {
            "Soha",
            "Mindig"});
            this.deliverySellerBankAccountBox.Location = new System.Drawing.Point(257, 113);
            this.deliverySellerBankAccountBox.Name = "deliverySellerBankAccountBox";
            this.deliverySellerBankAccountBox.Size = new System.Drawing.Size(70, 21);
            this.deliverySellerBankAccountBox.TabIndex = 2;
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label77.Location = new System.Drawing.Point(42, 92);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(202, 13);
            this.label77.TabIndex = 28;
            this.label77.Text = "A szállítólevél fejlécén megjelenő adatok:";
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(42, 304);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(202, 13);
            this.label78.TabIndex = 27;
            this.label78.Text = "Feltételek, információk a bizonylat végén:";
            // 
            // panel19
            // 
            this.panel19.BackColor = System.Drawing.Color.Silver;
            this.panel19.Location = new System.Drawing.Point(9, 81);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(397, 1);
            this.panel19.TabIndex = 24;
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(129, 175);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(115, 13);
            this.label79.TabIndex = 22;
            this.label79.Text = "Szállító további adatai:";
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(58, 146);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(186, 13);
            this.label80.TabIndex = 21;
            this.label80.Text = "Pénzintézet adatok a számlaszámhoz:";
            // 
            // label81
            // 
            this.label81.AutoSize = true;
            this.label81.Location = new System.Drawing.Point(111, 118);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(133, 13);
            this.label81.TabIndex = 12;
            this.label81.Text = "Bankszámlaszám és IBAN:";
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(347, 92);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(41, 13);
            this.label82.TabIndex = 11;
            this.label82.Text = "Átvevő";
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(270, 92);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(42, 13);
            this.label83.TabIndex = 10;
            this.label83.Text = "Szállító";
            // 
            // deliveryPrefixLabel
            // 
            this.deliveryPrefixLabel.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            this.deliveryPrefixLabel.Location = new System.Drawing.Point(13, 52);
            this.deliveryPrefixLabel.Name = "deliveryPrefixLabel";
            this.deliveryPrefixLabel.Size = new System.Drawing.Size(231, 13);
            this.deliveryPrefixLabel.TabIndex = 9;
            this.deliveryPrefixLabel.Text = "Szállítólevél sorszám előtagja ???? évre:";
            this.deliveryPrefixLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // deliveryPrefixBox
            // 
            this.deliveryPrefixBox.Location = new System.Drawing.Point(257, 49);
            this.deliveryPrefixBox.MaxLength = 2;
            this.deliveryPrefixBox.Name = "deliveryPrefixBox";
            this.deliveryPrefixBox.Size = new System.Drawing.Size(30, 20);
            this.deliveryPrefixBox.TabIndex = 1;
            // 
            // deliveryCopiesBox
            // 
            this.deliveryCopiesBox.Location = new System.Drawing.Point(257, 23);
            this.deliveryCopiesBox.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.deliveryCopiesBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.deliveryCopiesBox.Name = "deliveryCopiesBox";
            this.deliveryCopiesBox.Size = new System.Drawing.Size(50, 20);
            this.deliveryCopiesBox.TabIndex = 0;
            this.deliveryCopiesBox.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(10, 25);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(234, 13);
            this.label85.TabIndex = 4;
            this.label85.Text = "Alapértelmezett példányszám első nyomtatáskor:";
            // 
            // customGroupBox10
            // 
            this.customGroupBox10.Caption = "Logó";
            this.customGroupBox10.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox10.Controls.Add(this.deliveryLogoToAllBtn);
            this.customGroupBox10.Controls.Add(this.panel5);
            this.customGroupBox10.Controls.Add(this.deliveryLogoPositionBox);
            this.customGroupBox10.Controls.Add(this.label48);
            this.customGroupBox10.Controls.Add(this.deliveryDelLogoBtn);
            this.customGroupBox10.Controls.Add(this.deliveryAddLogoBtn);
            this.customGroupBox10.Location = new System.Drawing.Point(424, 3);
            this.customGroupBox10.Name = "customGroupBox10";
            this.customGroupBox10.Padding = new System.Windows.Forms.Padding(3);
            this.customGroupBox10.Size = new System.Drawing.Size(244, 202);
            this.customGroupBox10.TabIndex = 1;
            // 
            // deliveryLogoToAllBtn
            // 
            this.deliveryLogoToAllBtn.Location = new System.Drawing.Point(10, 168);
            this.deliveryLogoToAllBtn.Name = "deliveryLogoToAllBtn";
            this.deliveryLogoToAllBtn.Size = new System.Drawing.Size(75, 23);
            this.deliveryLogoToAllBtn.TabIndex = 3;
            this.deliveryLogoToAllBtn.Text = "Mindre";
            this.infoToolTip.SetToolTip(this.deliveryLogoToAllBtn, "A kiválasztott logó alkalmazása az összes dokumentum típuson.");
            this.deliveryLogoToAllBtn.UseVisualStyleBackColor = true;
            this.deliveryLogoToAllBtn.Click += new System.EventHandler(this.deliveryLogoToAllBtn_Click);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Silver;
            this.panel5.Controls.Add(this.deliveryLogoBox);
            this.panel5.Location = new System.Drawing.Point(91, 48);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(142, 142);
            this.panel5.TabIndex = 11;
            // 
            // deliveryLogoBox
            // 
            this.deliveryLogoBox.BackColor = System.Drawing.Color.White;
            this.deliveryLogoBox.Location = new System.Drawing.Point(1, 1);
            this.deliveryLogoBox.Margin = new System.Windows.Forms.Padding(1);
            this.deliveryLogoBox.Name = "deliveryLogoBox";
            this.deliveryLogoBox.Size = new System.Drawing.Size(140, 140);
            this.deliveryLogoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.deliveryLogoBox.TabIndex = 6;
            this.deliveryLogoBox.TabStop = false;
            // 
            // deliveryLogoPositionBox
            // 
            this.deliveryLogoPositionBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.deliveryLogoPositionBox.FormattingEnabled = true;
            this.deliveryLogoPositionBox.Items.AddRange(new object[] {
            "Ne legyen logó",
            "Bal felső sarok (széles logó)",
            "Jobb felső sarok (széles logó)",
            "Felül középen (széles logó)",
            "Fejléc bal oldalán"});
            this.deliveryLogoPositionBox.Location = new System.Drawing.Point(52, 18);
            this.deliveryLogoPositionBox.Name = "deliveryLogoPositionBox";
            this.deliveryLogoPositionBox.Size = new System.Drawing.Size(181, 21);
            this.deliveryLogoPositionBox.TabIndex = 0;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(10, 20);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(37, 13);
            this.label48.TabIndex = 9;
            this.label48.Text = "Helye:";
            // 
            // deliveryDelLogoBtn
            // 
            this.deliveryDelLogoBtn.Location = new System.Drawing.Point(10, 76);
            this.deliveryDelLogoBtn.Name = "deliveryDelLogoBtn";
            this.deliveryDelLogoBtn.Size = new System.Drawing.Size(75, 23);
            this.deliveryDelLogoBtn.TabIndex = 2;
            this.deliveryDelLogoBtn.Text = "Törlés";
            this.deliveryDelLogoBtn.UseVisualStyleBackColor = true;
            this.deliveryDelLogoBtn.Click += new System.EventHandler(this.deliveryDelLogoBtn_Click);
            // 
            // deliveryAddLogoBtn
            // 
            this.deliveryAddLogoBtn.Location = new System.Drawing.Point(10, 47);
            this.deliveryAddLogoBtn.Name = "deliveryAddLogoBtn";
            this.deliveryAddLogoBtn.Size = new System.Drawing.Size(75, 23);
            this.deliveryAddLogoBtn.TabIndex = 1;
            this.deliveryAddLogoBtn.Text = "Új kép";
            this.deliveryAddLogoBtn.UseVisualStyleBackColor = true;
            this.deliveryAddLogoBtn.Click += new System.EventHandler(this.deliveryAddLogoBtn_Click);
            // 
            // customGroupBox11
            // 
            this.customGroupBox11.Caption = "Margó";
            this.customGroupBox11.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox11.Controls.Add(this.label76);
            this.customGroupBox11.Controls.Add(this.label75);
            this.customGroupBox11.Controls.Add(this.label72);
            this.customGroupBox11.Controls.Add(this.label56);
            this.customGroupBox11.Controls.Add(this.deliveryLeftMargin);
            this.customGroupBox11.Controls.Add(this.deliveryRightMargin);
            this.customGroupBox11.Controls.Add(this.deliveryBottomMargin);
            this.customGroupBox11.Controls.Add(this.label49);
            this.customGroupBox11.Controls.Add(this.label50);
            this.customGroupBox11.Controls.Add(this.label51);
            this.customGroupBox11.Controls.Add(this.deliveryTopMargin);
            this.customGroupBox11.Controls.Add(this.label52);
            this.customGroupBox11.Location = new System.Drawing.Point(424, 207);
            this.customGroupBox11.Name = "customGroupBox11";
            this.customGroupBox11.Padding = new System.Windows.Forms.Padding(3);
            this.customGroupBox11.Size = new System.Drawing.Size(244, 128);
            this.customGroupBox11.TabIndex = 2;
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(167, 99);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(21, 13);
            this.label76.TabIndex = 35;
            this.label76.Text = "cm";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(167, 73);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(21, 13);
            this.label75.TabIndex = 34;
            this.label75.Text = "cm";
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(167, 47);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(21, 13);
            this.label72.TabIndex = 33;
            this.label72.Text = "cm";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(167, 21);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(21, 13);
            this.label56.TabIndex = 32;
            this.label56.Text = "cm";
            // 
            // deliveryLeftMargin
            // 
            this.deliveryLeftMargin.DecimalPlaces = 2;
            this.deliveryLeftMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.deliveryLeftMargin.Location = new System.Drawing.Point(92, 19);
            this.deliveryLeftMargin.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.deliveryLeftMargin.Name = "deliveryLeftMargin";
            this.deliveryLeftMargin.Size = new System.Drawing.Size(69, 20);
            this.deliveryLeftMargin.TabIndex = 0;
            // 
            // deliveryRightMargin
            // 
            this.deliveryRightMargin.DecimalPlaces = 2;
            this.deliveryRightMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.deliveryRightMargin.Location = new System.Drawing.Point(92, 45);
            this.deliveryRightMargin.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.deliveryRightMargin.Name = "deliveryRightMargin";
            this.deliveryRightMargin.Size = new System.Drawing.Size(69, 20);
            this.deliveryRightMargin.TabIndex = 1;
            // 
            // deliveryBottomMargin
            // 
            this.deliveryBottomMargin.DecimalPlaces = 2;
            this.deliveryBottomMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.deliveryBottomMargin.Location = new System.Drawing.Point(92, 97);
            this.deliveryBottomMargin.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.deliveryBottomMargin.Name = "deliveryBottomMargin";
            this.deliveryBottomMargin.Size = new System.Drawing.Size(69, 20);
            this.deliveryBottomMargin.TabIndex = 3;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(10, 21);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(25, 13);
            this.label49.TabIndex = 24;
            this.label49.Text = "Bal:";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(10, 73);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(35, 13);
            this.label50.TabIndex = 26;
            this.label50.Text = "Felső:";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(10, 47);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(33, 13);
            this.label51.TabIndex = 25;
            this.label51.Text = "Jobb:";
            // 
            // deliveryTopMargin
            // 
            this.deliveryTopMargin.DecimalPlaces = 2;
            this.deliveryTopMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.deliveryTopMargin.Location = new System.Drawing.Point(92, 71);
            this.deliveryTopMargin.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.deliveryTopMargin.Name = "deliveryTopMargin";
            this.deliveryTopMargin.Size = new System.Drawing.Size(69, 20);
            this.deliveryTopMargin.TabIndex = 2;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(10, 99);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(30, 13);
            this.label52.TabIndex = 27;
            this.label52.Text = "Alsó:";
            // 
            // customGroupBox13
            // 
            this.customGroupBox13.Caption = "Logó";
            this.customGroupBox13.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox13.Controls.Add(this.receivedocLogoToAllBtn);
            this.customGroupBox13.Controls.Add(this.panel2);
            this.customGroupBox13.Controls.Add(this.receivedocLogoPositionBox);
            this.customGroupBox13.Controls.Add(this.label34);
            this.customGroupBox13.Controls.Add(this.receivedocDelLogoBtn);
            this.customGroupBox13.Controls.Add(this.receivedocAddLogoBtn);
            this.customGroupBox13.Location = new System.Drawing.Point(424, 5);
            this.customGroupBox13.Name = "customGroupBox13";
            this.customGroupBox13.Padding = new System.Windows.Forms.Padding(3);
            this.customGroupBox13.Size = new System.Drawing.Size(244, 202);
            this.customGroupBox13.TabIndex = 1;
            // 
            // receivedocLogoToAllBtn
            // 
            this.receivedocLogoToAllBtn.Location = new System.Drawing.Point(10, 168);
            this.receivedocLogoToAllBtn.Name = "receivedocLogoToAllBtn";
            this.receivedocLogoToAllBtn.Size = new System.Drawing.Size(75, 23);
            this.receivedocLogoToAllBtn.TabIndex = 3;
            this.receivedocLogoToAllBtn.Text = "Mindre";
            this.infoToolTip.SetToolTip(this.receivedocLogoToAllBtn, "A kiválasztott logó alkalmazása az összes dokumentum típuson.");
            this.receivedocLogoToAllBtn.UseVisualStyleBackColor = true;
            this.receivedocLogoToAllBtn.Click += new System.EventHandler(this.receivedocLogoToAllBtn_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Silver;
            this.panel2.Controls.Add(this.receivedocLogoBox);
            this.panel2.Location = new System.Drawing.Point(91, 48);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(142, 142);
            this.panel2.TabIndex = 11;
            // 
            // receivedocLogoBox
            // 
            this.receivedocLogoBox.BackColor = System.Drawing.Color.White;
            this.receivedocLogoBox.Location = new System.Drawing.Point(1, 1);
            this.receivedocLogoBox.Margin = new System.Windows.Forms.Padding(1);
            this.receivedocLogoBox.Name = "receivedocLogoBox";
            this.receivedocLogoBox.Size = new System.Drawing.Size(140, 140);
            this.receivedocLogoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.receivedocLogoBox.TabIndex = 6;
            this.receivedocLogoBox.TabStop = false;
            // 
            // receivedocLogoPositionBox
            // 
            this.receivedocLogoPositionBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.receivedocLogoPositionBox.FormattingEnabled = true;
            this.receivedocLogoPositionBox.Items.AddRange(new object[] {
            "Ne legyen logó",
            "Bal felső sarok (széles logó)",
            "Jobb felső sarok (széles logó)",
            "Felül középen (széles logó)",
            "Fejléc bal oldalán"});
            this.receivedocLogoPositionBox.Location = new System.Drawing.Point(52, 18);
            this.receivedocLogoPositionBox.Name = "receivedocLogoPositionBox";
            this.receivedocLogoPositionBox.Size = new System.Drawing.Size(181, 21);
            this.receivedocLogoPositionBox.TabIndex = 0;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(10, 20);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(37, 13);
            this.label34.TabIndex = 9;
            this.label34.Text = "Helye:";
            // 
            // receivedocDelLogoBtn
            // 
            this.receivedocDelLogoBtn.Location = new System.Drawing.Point(10, 76);
            this.receivedocDelLogoBtn.Name = "receivedocDelLogoBtn";
            this.receivedocDelLogoBtn.Size = new System.Drawing.Size(75, 23);
            this.receivedocDelLogoBtn.TabIndex = 2;
            this.receivedocDelLogoBtn.Text = "Törlés";
            this.receivedocDelLogoBtn.UseVisualStyleBackColor = true;
            this.receivedocDelLogoBtn.Click += new System.EventHandler(this.receivedocDelLogoBtn_Click);
            // 
            // receivedocAddLogoBtn
            // 
            this.receivedocAddLogoBtn.Location = new System.Drawing.Point(10, 47);
            this.receivedocAddLogoBtn.Name = "receivedocAddLogoBtn";
            this.receivedocAddLogoBtn.Size = new System.Drawing.Size(75, 23);
            this.receivedocAddLogoBtn.TabIndex = 1;
            this.receivedocAddLogoBtn.Text = "Új kép";
            this.receivedocAddLogoBtn.UseVisualStyleBackColor = true;
            this.receivedocAddLogoBtn.Click += new System.EventHandler(this.receivedocAddLogoBtn_Click);
            // 
            // customGroupBox14
            // 
            this.customGroupBox14.Caption = "Margó";
            this.customGroupBox14.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox14.Controls.Add(this.label35);
            this.customGroupBox14.Controls.Add(this.label36);
            this.customGroupBox14.Controls.Add(this.label37);
            this.customGroupBox14.Controls.Add(this.label38);
            this.customGroupBox14.Controls.Add(this.receivedocLeftMargin);
            this.customGroupBox14.Controls.Add(this.receivedocRightMargin);
            this.customGroupBox14.Controls.Add(this.receivedocBottomMargin);
            this.customGroupBox14.Controls.Add(this.label39);
            this.customGroupBox14.Controls.Add(this.label55);
            this.customGroupBox14.Controls.Add(this.label92);
            this.customGroupBox14.Controls.Add(this.receivedocTopMargin);
            this.customGroupBox14.Controls.Add(this.label93);
            this.customGroupBox14.Location = new System.Drawing.Point(424, 209);
            this.customGroupBox14.Name = "customGroupBox14";
            this.customGroupBox14.Padding = new System.Windows.Forms.Padding(3);
            this.customGroupBox14.Size = new System.Drawing.Size(244, 128);
            this.customGroupBox14.TabIndex = 2;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(167, 99);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(21, 13);
            this.label35.TabIndex = 35;
            this.label35.Text = "cm";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(167, 73);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(21, 13);
            this.label36.TabIndex = 34;
            this.label36.Text = "cm";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(167, 47);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(21, 13);
            this.label37.TabIndex = 33;
            this.label37.Text = "cm";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(167, 21);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(21, 13);
            this.label38.TabIndex = 32;
            this.label38.Text = "cm";
            // 
            // receivedocLeftMargin
            // 
            this.receivedocLeftMargin.DecimalPlaces = 2;
            this.receivedocLeftMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.receivedocLeftMargin.Location = new System.Drawing.Point(92, 19);
            this.receivedocLeftMargin.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.receivedocLeftMargin.Name = "receivedocLeftMargin";
            this.receivedocLeftMargin.Size = new System.Drawing.Size(69, 20);
            this.receivedocLeftMargin.TabIndex = 0;
            // 
            // receivedocRightMargin
            // 
            this.receivedocRightMargin.DecimalPlaces = 2;
            this.receivedocRightMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.receivedocRightMargin.Location = new System.Drawing.Point(92, 45);
            this.receivedocRightMargin.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.receivedocRightMargin.Name = "receivedocRightMargin";
            this.receivedocRightMargin.Size = new System.Drawing.Size(69, 20);
            this.receivedocRightMargin.TabIndex = 1;
            // 
            // receivedocBottomMargin
            // 
            this.receivedocBottomMargin.DecimalPlaces = 2;
            this.receivedocBottomMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.receivedocBottomMargin.Location = new System.Drawing.Point(92, 97);
            this.receivedocBottomMargin.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.receivedocBottomMargin.Name = "receivedocBottomMargin";
            this.receivedocBottomMargin.Size = new System.Drawing.Size(69, 20);
            this.receivedocBottomMargin.TabIndex = 3;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(10, 21);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(25, 13);
            this.label39.TabIndex = 24;
            this.label39.Text = "Bal:";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(10, 73);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(35, 13);
            this.label55.TabIndex = 26;
            this.label55.Text = "Felső:";
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(10, 47);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(33, 13);
            this.label92.TabIndex = 25;
            this.label92.Text = "Jobb:";
            // 
            // receivedocTopMargin
            // 
            this.receivedocTopMargin.DecimalPlaces = 2;
            this.receivedocTopMargin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.receivedocTopMargin.Location = new System.Drawing.Point(92, 71);
            this.receivedocTopMargin.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.receivedocTopMargin.Name = "receivedocTopMargin";
            this.receivedocTopMargin.Size = new System.Drawing.Size(69, 20);
            this.receivedocTopMargin.TabIndex = 2;
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(10, 99);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(30, 13);
            this.label93.TabIndex = 27;
            this.label93.Text = "Alsó:";
            // 
            // customGroupBox12
            // 
            this.customGroupBox12.Caption = "Dokumentum";
            this.customGroupBox12.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox12.Controls.Add(this.label54);
            this.customGroupBox12.Controls.Add(this.receivedocFootinfoBtn);
            this.customGroupBox12.Controls.Add(this.panel20);
            this.customGroupBox12.Controls.Add(this.panel21);
            this.customGroupBox12.Controls.Add(this.receivedocBuyerBankBox);
            this.customGroupBox12.Controls.Add(this.receivedocSellerBankBox);
            this.customGroupBox12.Controls.Add(this.receivedocBuyerBankAccountBox);
            this.customGroupBox12.Controls.Add(this.receivedocSellerBankAccountBox);
            this.customGroupBox12.Controls.Add(this.label53);
            this.customGroupBox12.Controls.Add(this.panel22);
            this.customGroupBox12.Controls.Add(this.label84);
            this.customGroupBox12.Controls.Add(this.label86);
            this.customGroupBox12.Controls.Add(this.label87);
            this.customGroupBox12.Controls.Add(this.label88);
            this.customGroupBox12.Controls.Add(this.label89);
            this.customGroupBox12.Controls.Add(this.receivedocPrefixLabel);
            this.customGroupBox12.Controls.Add(this.receivedocPrefixBox);
            this.customGroupBox12.Controls.Add(this.receivedocCopiesBox);
            this.customGroupBox12.Controls.Add(this.label91);
            this.customGroupBox12.Location = new System.Drawing.Point(3, 5);
            this.customGroupBox12.Name = "customGroupBox12";
            this.customGroupBox12.Padding = new System.Windows.Forms.Padding(3);
            this.customGroupBox12.Size = new System.Drawing.Size(415, 332);
            this.customGroupBox12.TabIndex = 0;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(42, 304);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(202, 13);
            this.label54.TabIndex = 27;
            this.label54.Text = "Feltételek, információk a bizonylat végén:";
            // 
            // receivedocFootinfoBtn
            // 
            this.receivedocFootinfoBtn.Location = new System.Drawing.Point(257, 299);
            this.receivedocFootinfoBtn.Name = "receivedocFootinfoBtn";
            this.receivedocFootinfoBtn.Size = new System.Drawing.Size(91, 23);
            this.receivedocFootinfoBtn.TabIndex = 7;
            this.receivedocFootinfoBtn.Text = "Szerkesztés";
            this.receivedocFootinfoBtn.UseVisualStyleBackColor = true;
            this.receivedocFootinfoBtn.Click += new System.EventHandler(this.receivedocFootinfoBtn_Click);
            // 
            // panel20
            // 
            this.panel20.BackColor = System.Drawing.SystemColors.Window;
            this.panel20.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel20.Controls.Add(this.receivedocSellerTaxnum2Box);
            this.panel20.Controls.Add(this.receivedocSellerPermnumBox);
            this.panel20.Controls.Add(this.receivedocSellerEmailBox);
            this.panel20.Controls.Add(this.receivedocSellerFaxBox);
            this.panel20.Controls.Add(this.receivedocSellerPhoneBox);
            this.panel20.Location = new System.Drawing.Point(257, 172);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(146, 80);
            this.panel20.TabIndex = 6;
            // 
            // receivedocSellerTaxnum2Box
            // 
            this.receivedocSellerTaxnum2Box.AutoSize = true;
            this.receivedocSellerTaxnum2Box.Location = new System.Drawing.Point(2, 62);
            this.receivedocSellerTaxnum2Box.Name = "receivedocSellerTaxnum2Box";
            this.receivedocSellerTaxnum2Box.Size = new System.Drawing.Size(139, 17);
            this.receivedocSellerTaxnum2Box.TabIndex = 4;
            this.receivedocSellerTaxnum2Box.Text = "Jövedéki engedélyszám";
            this.receivedocSellerTaxnum2Box.UseVisualStyleBackColor = true;
            // 
            // receivedocSellerPermnumBox
            // 
            this.receivedocSellerPermnumBox.AutoSize = true;
            this.receivedocSellerPermnumBox.Location = new System.Drawing.Point(2, 47);
            this.receivedocSellerPermnumBox.Name = "receivedocSellerPermnumBox";
            this.receivedocSellerPermnumBox.Size = new System.Drawing.Size(94, 17);
            this.receivedocSellerPermnumBox.TabIndex = 3;
            this.receivedocSellerPermnumBox.Text = "Engedélyszám";
            this.receivedocSellerPermnumBox.UseVisualStyleBackColor = true;
            // 
            // receivedocSellerEmailBox
            // 
            this.receivedocSellerEmailBox.AutoSize = true;
            this.receivedocSellerEmailBox.Location = new System.Drawing.Point(2, 31);
            this.receivedocSellerEmailBox.Name = "receivedocSellerEmailBox";
            this.receivedocSellerEmailBox.Size = new System.Drawing.Size(54, 17);
            this.receivedocSellerEmailBox.TabIndex = 2;
            this.receivedocSellerEmailBox.Text = "E-mail";
            this.receivedocSellerEmailBox.UseVisualStyleBackColor = true;
            // 
            // receivedocSellerFaxBox
            // 
            this.receivedocSellerFaxBox.AutoSize = true;
            this.receivedocSellerFaxBox.Location = new System.Drawing.Point(2, 16);
            this.receivedocSellerFaxBox.Name = "receivedocSellerFaxBox";
            this.receivedocSellerFaxBox.Size = new System.Drawing.Size(43, 17);
            this.receivedocSellerFaxBox.TabIndex = 1;
            this.receivedocSellerFaxBox.Text = "Fax";
            this.receivedocSellerFaxBox.UseVisualStyleBackColor = true;
            // 
            // receivedocSellerPhoneBox
            // 
            this.receivedocSellerPhoneBox.AutoSize = true;
            this.receivedocSellerPhoneBox.Location = new System.Drawing.Point(2, 1);
            this.receivedocSellerPhoneBox.Name = "receivedocSellerPhoneBox";
            this.receivedocSellerPhoneBox.Size = new System.Drawing.Size(62, 17);
            this.receivedocSellerPhoneBox.TabIndex = 0;
            this.receivedocSellerPhoneBox.Text = "Telefon";
            this.receivedocSellerPhoneBox.UseVisualStyleBackColor = true;
            // 
            // panel21
            // 
            this.panel21.BackColor = System.Drawing.Color.Silver;
            this.panel21.Location = new System.Drawing.Point(9, 264);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(397, 1);
            this.panel21.TabIndex = 25;
            // 
            // receivedocBuyerBankBox
            // 
            this.receivedocBuyerBankBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.receivedocBuyerBankBox.FormattingEnabled = true;
            this.receivedocBuyerBankBox.Items.AddRange(new object[] {
            "Nem",
            "Név",
            "SWIFT",
            "Név+SWIFT"});
            this.receivedocBuyerBankBox.Location = new System.Drawing.Point(257, 141);
            this.receivedocBuyerBankBox.Name = "receivedocBuyerBankBox";
            this.receivedocBuyerBankBox.Size = new System.Drawing.Size(70, 21);
            this.receivedocBuyerBankBox.TabIndex = 4;
            // 
            // receivedocSellerBankBox
            // 
            this.receivedocSellerBankBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.receivedocSellerBankBox.FormattingEnabled = true;
            this.receivedocSellerBankBox.Items.AddRange(new object[] {
            "Nem",
            "Név",
            "SWIFT",
            "Név+SWIFT"});
            this.receivedocSellerBankBox.Location = new System.Drawing.Point(333, 141);
            this.receivedocSellerBankBox.Name = "receivedocSellerBankBox";
            this.receivedocSellerBankBox.Size = new System.Drawing.Size(70, 21);
            this.receivedocSellerBankBox.TabIndex = 5;
            // 
            // receivedocBuyerBankAccountBox
            // 
            this.receivedocBuyerBankAccountBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.receivedocBuyerBankAccountBox.FormattingEnabled = true;
            this.receivedocBuyerBankAccountBox.Items.AddRange(new object[] {
            "Soha",
            "Mindig",
            "Átutalás"});
            this.receivedocBuyerBankAccountBox.Location = new System.Drawing.Point(257, 113);
            this.receivedocBuyerBankAccountBox.Name = "receivedocBuyerBankAccountBox";
            this.receivedocBuyerBankAccountBox.Size = new System.Drawing.Size(70, 21);
            this.receivedocBuyerBankAccountBox.TabIndex = 2;
            // 
            // receivedocSellerBankAccountBox
            // 
            this.receivedocSellerBankAccountBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.receivedocSellerBankAccountBox.FormattingEnabled = true;
            this.receivedocSellerBankAccountBox.Items.AddRange(new object[] {
            "Soha",
            "Mindig",
            "Átutalás"});
            this.receivedocSellerBankAccountBox.Location = new System.Drawing.Point(333, 113);
            this.receivedocSellerBankAccountBox.Name = "receivedocSellerBankAccountBox";
            this.receivedocSellerBankAccountBox.Size = new System.Drawing.Size(70, 21);
            this.receivedocSellerBankAccountBox.TabIndex = 3;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label53.Location = new System.Drawing.Point(16, 92);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(228, 13);
            this.label53.TabIndex = 28;
            this.label53.Text = "A bevételi bizonylat fejlécén megjelenő adatok:";
            // 
            // panel22
            // 
            this.panel22.BackColor = System.Drawing.Color.Silver;
            this.panel22.Location = new System.Drawing.Point(9, 81);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(397, 1);
            this.panel22.TabIndex = 24;
            // 
            // label84
            // 
            this.label84.AutoSize = true;
            this.label84.Location = new System.Drawing.Point(130, 175);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(114, 13);
            this.label84.TabIndex = 22;
            this.label84.Text = "Átvevő további adatai:";
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(58, 146);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(186, 13);
            this.label86.TabIndex = 21;
            this.label86.Text = "Pénzintézet adatok a számlaszámhoz:";
            // 
            // label87
            // 
            this.label87.AutoSize = true;
            this.label87.Location = new System.Drawing.Point(111, 118);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(133, 13);
            this.label87.TabIndex = 12;
            this.label87.Text = "Bankszámlaszám és IBAN:";
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(347, 92);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(41, 13);
            this.label88.TabIndex = 11;
            this.label88.Text = "Átvevő";
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(270, 92);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(42, 13);
            this.label89.TabIndex = 10;
            this.label89.Text = "Szállító";
            // 
            // receivedocPrefixLabel
            // 
            this.receivedocPrefixLabel.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            this.receivedocPrefixLabel.Location = new System.Drawing.Point(13, 52);
            this.receivedocPrefixLabel.Name = "receivedocPrefixLabel";
            this.receivedocPrefixLabel.Size = new System.Drawing.Size(231, 13);
            this.receivedocPrefixLabel.TabIndex = 9;
            this.receivedocPrefixLabel.Text = "Bevételi bizonylat sorszám előtagja ???? évre:";
            this.receivedocPrefixLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // receivedocPrefixBox
            // 
            this.receivedocPrefixBox.Location = new System.Drawing.Point(257, 49);
            this.receivedocPrefixBox.MaxLength = 2;
            this.receivedocPrefixBox.Name = "receivedocPrefixBox";
            this.receivedocPrefixBox.Size = new System.Drawing.Size(30, 20);
            this.receivedocPrefixBox.TabIndex = 1;
            // 
            // receivedocCopiesBox
            // 
            this.receivedocCopiesBox.Location = new System.Drawing.Point(257, 23);
            this.receivedocCopiesBox.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.receivedocCopiesBox.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.receivedocCopiesBox.Name = "receivedocCopiesBox";
            this.receivedocCopiesBox.Size = new System.Drawing.Size(50, 20);
            this.receivedocCopiesBox.TabIndex = 0;
            this.receivedocCopiesBox.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(10, 25);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(234, 13);
            this.label91.TabIndex = 4;
            this.label91.Text = "Alapértelmezett példányszám első nyomtatáskor:";
            // 
            // helpBtn
            // 
            this.helpBtn.BackColor = System.Drawing.Color.Transparent;
            this.helpBtn.ButtonImage = Szamlazo.Properties.Resources.consulting1;
            this.helpBtn.ButtonText = "Segítség";
            this.helpBtn.HotKey = Keys.F1;
            this.helpBtn.Location = new System.Drawing.Point(720, 6);
            this.helpBtn.MaximumSize = new System.Drawing.Size(300, 26);
            this.helpBtn.MinimumSize = new System.Drawing.Size(0, 25);
            this.helpBtn.Name = "helpBtn";
            this.helpBtn.Size = new System.Drawing.Size(109, 26);
            this.helpBtn.TabIndex = 0;
            this.helpBtn.UseHotKey = true;
            this.helpBtn.ButtonClick += new System.EventHandler(this.helpBtn_ButtonClick);
            // 
            // saveButton
            // 
            this.saveButton.BackColor = System.Drawing.Color.Transparent;
            this.saveButton.ButtonImage = Szamlazo.Properties.Resources.check;
            this.saveButton.ButtonText = "Mentés";
            this.saveButton.HotKey = ((Keys)((Keys.Control | Keys.S)));
            this.saveButton.Location = new System.Drawing.Point(749, 6);
            this.saveButton.MaximumSize = new System.Drawing.Size(300, 50);
            this.saveButton.MinimumSize = new System.Drawing.Size(0, 50);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(80, 50);
            this.saveButton.TabIndex = 0;
            this.saveButton.UseHotKey = true;
            this.saveButton.ButtonClick += new System.EventHandler(this.saveButton_Click);
            // 
            // abortBtn
            // 
            this.abortBtn.BackColor = System.Drawing.Color.Transparent;
            this.abortBtn.ButtonImage = Szamlazo.Properties.Resources.busy;
            this.abortBtn.ButtonText = "Mégsem";
            this.abortBtn.HotKey = Keys.Escape;
            this.abortBtn.Location = new System.Drawing.Point(658, 6);
            this.abortBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.abortBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.abortBtn.Name = "abortBtn";
            this.abortBtn.Size = new System.Drawing.Size(85, 50);
            this.abortBtn.TabIndex = 1;
            this.abortBtn.UseHotKey = true;
            this.abortBtn.ButtonClick += new System.EventHandler(this.abortBtn_Click);
            // 
            // optionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(835, 516);
            this.Controls.Add(this.optionsContactPanel);
            this.Controls.Add(this.optionsCashregPanel);
            this.Controls.Add(this.optionsDocumentSender2Panel);
            this.Controls.Add(this.optionsDocumentSenderPanel);
            this.Controls.Add(this.optionsDatabasePanel);
            this.Controls.Add(this.optionsInvoicePanel);
            this.Controls.Add(this.optionsBusinessPanel);
            this.Controls.Add(this.optionsLicensePanel);
            this.Controls.Add(this.optionsNavPanel);
            this.Controls.Add(this.optionsPrintPanel);
            this.Controls.Add(this.optionsProformaPanel);
            this.Controls.Add(this.optionsOfferPanel);
            this.Controls.Add(this.optionsTransportPanel);
            this.Controls.Add(this.optionsStockPanel);
            this.Controls.Add(this.optionsTree);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "optionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Beállítások";
            this.FormClosing += new FormClosingEventHandler(this.optionsForm_FormClosing);
            this.invoiceContextMenuStrip.ResumeLayout(false);
            this.receivedocContextMenuStrip.ResumeLayout(false);
            this.priceofferContextMenuStrip.ResumeLayout(false);
            this.deliverynoteContextMenuStrip.ResumeLayout(false);
            this.proformaContextMenuStrip.ResumeLayout(false);
            this.optionsDocumentSender2Panel.ResumeLayout(false);
            this.optionsDocumentSenderPanel.ResumeLayout(false);
            this.optionsCashregPanel.ResumeLayout(false);
            this.optionsDatabasePanel.ResumeLayout(false);
            this.optionsInvoicePanel.ResumeLayout(false);
            this.optionsInvoicePanel.PerformLayout();
            this.optionsBusinessPanel.ResumeLayout(false);
            this.optionsLicensePanel.ResumeLayout(false);
            this.optionsNavPanel.ResumeLayout(false);
            this.optionsPrintPanel.ResumeLayout(false);
            this.optionsProformaPanel.ResumeLayout(false);
            this.optionsProformaPanel.PerformLayout();
            this.optionsOfferPanel.ResumeLayout(false);
            this.optionsOfferPanel.PerformLayout();
            this.optionsTransportPanel.ResumeLayout(false);
            this.optionsTransportPanel.PerformLayout();
            this.optionsStockPanel.ResumeLayout(false);
            this.optionsStockPanel.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.optionsContactPanel.ResumeLayout(false);
            this.customGroupBox27.ResumeLayout(false);
            this.customGroupBox27.PerformLayout();
            this.customGroupBox19.ResumeLayout(false);
            this.customGroupBox19.PerformLayout();
            this.customGroupBox26.ResumeLayout(false);
            this.customGroupBox26.PerformLayout();
            this.customGroupBox23.ResumeLayout(false);
            this.customGroupBox23.PerformLayout();
            this.customGroupBox18.ResumeLayout(false);
            this.customGroupBox18.PerformLayout();
            this.customGroupBox6.ResumeLayout(false);
            this.customGroupBox6.PerformLayout();
            this.invoiceLogoBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.invoiceLogoBox)).EndInit();
            this.customGroupBox1.ResumeLayout(false);
            this.customGroupBox1.PerformLayout();
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceCopiesBox)).EndInit();
            this.customGroupBox5.ResumeLayout(false);
            this.customGroupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceLeftMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceRightMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceBottomMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceTopMargin)).EndInit();
            this.customGroupBox24.ResumeLayout(false);
            this.customGroupBox24.PerformLayout();
            this.customGroupBox4.ResumeLayout(false);
            this.customGroupBox4.PerformLayout();
            this.customGroupBox2.ResumeLayout(false);
            this.customGroupBox2.PerformLayout();
            this.customGroupBox3.ResumeLayout(false);
            this.customGroupBox3.PerformLayout();
            this.customGroupBox17.ResumeLayout(false);
            this.customGroupBox17.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            this.module3Panel.ResumeLayout(false);
            this.module3Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.module3StateImg)).EndInit();
            this.module2Panel.ResumeLayout(false);
            this.module2Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.module2Icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.module2StateImg)).EndInit();
            this.module1Panel.ResumeLayout(false);
            this.module1Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.module1Icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.module1StateImg)).EndInit();
            this.customGroupBox16.ResumeLayout(false);
            this.customGroupBox16.PerformLayout();
            this.customGroupBox25.ResumeLayout(false);
            this.customGroupBox25.PerformLayout();
            this.customGroupBox9.ResumeLayout(false);
            this.customGroupBox9.PerformLayout();
            this.panel27.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.proformaLogoBox)).EndInit();
            this.customGroupBox21.ResumeLayout(false);
            this.customGroupBox21.PerformLayout();
            this.panel28.ResumeLayout(false);
            this.panel28.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proformaCopiesBox)).EndInit();
            this.customGroupBox22.ResumeLayout(false);
            this.customGroupBox22.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proformaLeftMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proformaRightMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proformaBottomMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.proformaTopMargin)).EndInit();
            this.customGroupBox7.ResumeLayout(false);
            this.customGroupBox7.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.priceofferLogoBox)).EndInit();
            this.customGroupBox8.ResumeLayout(false);
            this.customGroupBox8.PerformLayout();
            this.panel23.ResumeLayout(false);
            this.panel23.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.priceofferCopiesBox)).EndInit();
            this.customGroupBox15.ResumeLayout(false);
            this.customGroupBox15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.priceofferLeftMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceofferRightMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceofferBottomMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceofferTopMargin)).EndInit();
            this.customGroupBox20.ResumeLayout(false);
            this.customGroupBox20.PerformLayout();
            this.panel17.ResumeLayout(false);
            this.panel17.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deliveryCopiesBox)).EndInit();
            this.customGroupBox10.ResumeLayout(false);
            this.customGroupBox10.PerformLayout();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.deliveryLogoBox)).EndInit();
            this.customGroupBox11.ResumeLayout(false);
            this.customGroupBox11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deliveryLeftMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deliveryRightMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deliveryBottomMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deliveryTopMargin)).EndInit();
            this.customGroupBox13.ResumeLayout(false);
            this.customGroupBox13.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.receivedocLogoBox)).EndInit();
            this.customGroupBox14.ResumeLayout(false);
            this.customGroupBox14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.receivedocLeftMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.receivedocRightMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.receivedocBottomMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.receivedocTopMargin)).EndInit();
            this.customGroupBox12.ResumeLayout(false);
            this.customGroupBox12.PerformLayout();
            this.panel20.ResumeLayout(false);
            this.panel20.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.receivedocCopiesBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo
{
    public partial class optionsForm : ExtendedForm
    {
        /// <summary>
        /// Decimal bits {1,0,0,65536} mean scale 1, so margins step by 0.1 cm.
        /// </summary>
        private void InitializeComponentPart3()
        {
            var resources = new ComponentResourceManager(typeof (optionsForm));
            module1Panel.Controls.Add((Control) module1Icon);
            module1Panel.Controls.Add((Control) module1StateImg);
            module1Panel.Controls.Add((Control) label62);
            module1Panel.Cursor = Cursors.Hand;
            module1Panel.Location = new Point(305, 126);
            module1Panel.Name = "module1Panel";
            module1Panel.Size = new Size(349, 44);
            module1Panel.TabIndex = 19;
            module1Icon.Image = Properties.Resources.shipping32;
            module1Icon.Location = new Point(5, 5);
            module1Icon.Name = "module1Icon";
            module1Icon.Size = new Size(32, 32);
            module1Icon.TabIndex = 2;
            module1Icon.TabStop = false;
            module1StateImg.Image = Properties.Resources.check32;
            module1StateImg.Location = new Point(310, 5);
            module1StateImg.Name = "module1StateImg";
            module1StateImg.Size = new Size(32, 32);
            module1StateImg.TabIndex = 1;
            module1StateImg.TabStop = false;
            label62.AutoSize = true;
            label62.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 238);
            label62.ForeColor = Color.FromArgb(48, 48, 48);
            label62.Location = new Point(44, 13);
            label62.Name = "label62";
            label62.Size = new Size(112, 16);
            label62.TabIndex = 0;
            label62.Text = "Készletkezelés";
            panel8.BackColor = Color.Silver;
            panel8.Location = new Point(293, 14);
            panel8.Name = "panel8";
            panel8.Size = new Size(1, 358);
            panel8.TabIndex = 18;
            label40.AutoSize = true;
            label40.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
            label40.Location = new Point(303, 101);
            label40.Name = "label40";
            label40.Size = new Size(51, 13);
            label40.TabIndex = 13;
            label40.Text = "Modulok:";
            richTextBox3.BorderStyle = BorderStyle.None;
            richTextBox3.Location = new Point(10, 20);
            richTextBox3.Name = "richTextBox3";
            richTextBox3.ReadOnly = true;
            richTextBox3.ScrollBars = RichTextBoxScrollBars.Vertical;
            richTextBox3.Size = new Size(271, 350);
            richTextBox3.TabIndex = 5;
            richTextBox3.TabStop = false;
            richTextBox3.Text = resources.GetString("richTextBox3.Text");
            richTextBox3.LinkClicked += richTextBox3_LinkClicked;
            newSerialBtn.Image = Properties.Resources.key_gold;
            newSerialBtn.ImageAlign = ContentAlignment.MiddleLeft;
            newSerialBtn.Location = new Point(530, 52);
            newSerialBtn.Name = "newSerialBtn";
            newSerialBtn.Padding = new Padding(1, 0, 0, 0);
            newSerialBtn.Size = new Size(126, 24);
            newSerialBtn.TabIndex = 11;
            newSerialBtn.Text = "Új kulcs megadása";
            newSerialBtn.TextAlign = ContentAlignment.MiddleRight;
            newSerialBtn.UseVisualStyleBackColor = true;
            newSerialBtn.Click += newSerialBtn_Click;
            serialDateLabel.AutoSize = true;
            serialDateLabel.Location = new Point(380, 58);
            serialDateLabel.Name = "serialDateLabel";
            serialDateLabel.Size = new Size(10, 13);
            serialDateLabel.TabIndex = 10;
            serialDateLabel.Text = "-";
            label33.AutoSize = true;
            label33.Location = new Point(303, 58);
            label33.Name = "label33";
            label33.Size = new Size(54, 13);
            label33.TabIndex = 9;
            label33.Text = "Érvényes:";
            label32.AutoSize = true;
            label32.Location = new Point(303, 25);
            label32.Name = "label32";
            label32.Size = new Size(71, 13);
            label32.TabIndex = 8;
            label32.Text = "Termékkulcs:";
            serialBox.Location = new Point(380, 22);
            serialBox.Name = "serialBox";
            serialBox.ReadOnly = true;
            serialBox.Size = new Size(275, 20);
            serialBox.TabIndex = 7;
            serialBox.TextAlign = HorizontalAlignment.Center;
            customGroupBox16.Caption = "NAV Online Számla jelentés - Technikai felhasználó";
            customGroupBox16.CaptionFont = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            customGroupBox16.Controls.Add((Control) label128);
            customGroupBox16.Controls.Add((Control) label29);
            customGroupBox16.Controls.Add((Control) encodeUserPassBtn);
            customGroupBox16.Controls.Add((Control) label27);
            customGroupBox16.Controls.Add((Control) label26);
            customGroupBox16.Controls.Add((Control) userXmlExchangeKeyBox);
            customGroupBox16.Controls.Add((Control) userXmlKeyBox);
            customGroupBox16.Controls.Add((Control) label20);
            customGroupBox16.Controls.Add((Control) userTaxNumberBox);
            customGroupBox16.Controls.Add((Control) label19);
            customGroupBox16.Controls.Add((Control) userPasswordHashBox);
            customGroupBox16.Controls.Add((Control) userLoginBox);
            customGroupBox16.Controls.Add((Control) panel26);
            customGroupBox16.Controls.Add((Control) richTextBox4);
            customGroupBox16.Controls.Add((Control) label2);
            customGroupBox16.Location = new Point(3, 3);
            customGroupBox16.Name = "customGroupBox16";
            customGroupBox16.Padding = new Padding(3);
            customGroupBox16.Size = new Size(665, 381);
            customGroupBox16.TabIndex = 14;
            label128.Location = new Point(473, 192);
            label128.Name = "label128";
            label128.Size = new Size(182, 80);
            label128.TabIndex = 42;
            label128.Text =
                "Amennyiben a programot a cég egy pénzügyi képviselője használja, akkor a pénzügyi képviselő adószámát kell itt megadni, amely ebben az esetben eltérhet a cég adószámától.";
            label29.Location = new Point(473, 100);
            label29.Name = "label29";
            label29.Size = new Size(182, 43);
            label29.TabIndex = 41;
            label29.Text = "A jelszó hash előállításához írja be a jelszót, majd kattintson a fenti kódolás gombra.";
            encodeUserPassBtn.Location = new Point(580, 71);
            encodeUserPassBtn.Name = "encodeUserPassBtn";
            encodeUserPassBtn.Size = new Size(75, 23);
            encodeUserPassBtn.TabIndex = 40;
            encodeUserPassBtn.Text = "Kódolás";
            encodeUserPassBtn.UseVisualStyleBackColor = true;
            encodeUserPassBtn.Click += encodeUserPassBtn_Click;
            label27.AutoSize = true;
            label27.Location = new Point(376, 325);
            label27.Name = "label27";
            label27.Size = new Size(89, 13);
            label27.TabIndex = 39;
            label27.Text = "XML csere kulcs:";
            label26.AutoSize = true;
            label26.Location = new Point(376, 298);
            label26.Name = "label26";
            label26.Size = new Size(60, 13);
            label26.TabIndex = 38;
            label26.Text = "XML kulcs:";
            userXmlExchangeKeyBox.Location = new Point(473, 322);
            userXmlExchangeKeyBox.Name = "userXmlExchangeKeyBox";
            userXmlExchangeKeyBox.Size = new Size(182, 20);
            userXmlExchangeKeyBox.TabIndex = 37;
            userXmlKeyBox.Location = new Point(473, 295);
            userXmlKeyBox.Name = "userXmlKeyBox";
            userXmlKeyBox.Size = new Size(182, 20);
            userXmlKeyBox.TabIndex = 36;
            label20.AutoSize = true;
            label20.Location = new Point(376, 168);
            label20.Name = "label20";
            label20.Size = new Size(53, 13);
            label20.TabIndex = 35;
            label20.Text = "Adószám:";
            userTaxNumberBox.Location = new Point(473, 165);
            userTaxNumberBox.Name = "userTaxNumberBox";
            userTaxNumberBox.Size = new Size(182, 20);
            userTaxNumberBox.TabIndex = 34;
            label19.AutoSize = true;
            label19.Location = new Point(376, 48);
            label19.Name = "label19";
            label19.Size = new Size(65, 13);
            label19.TabIndex = 33;
            label19.Text = "Jelszó hash:";
            userPasswordHashBox.Location = new Point(473, 45);
            userPasswordHashBox.Name = "userPasswordHashBox";
            userPasswordHashBox.Size = new Size(182, 20);
            userPasswordHashBox.TabIndex = 32;
            userLoginBox.Location = new Point(473, 18);
            userLoginBox.Name = "userLoginBox";
            userLoginBox.Size = new Size(182, 20);
            userLoginBox.TabIndex = 31;
            panel26.BackColor = Color.Silver;
            panel26.Location = new Point(369, 14);
            panel26.Name = "panel26";
            panel26.Size = new Size(1, 358);
            panel26.TabIndex = 30;
            richTextBox4.BorderStyle = BorderStyle.None;
            richTextBox4.Location = new Point(10, 20);
            richTextBox4.Name = "richTextBox4";
            richTextBox4.ReadOnly = true;
            richTextBox4.ScrollBars = RichTextBoxScrollBars.Vertical;
            richTextBox4.Size = new Size(350, 263);
            richTextBox4.TabIndex = 29;
            richTextBox4.TabStop = false;
            richTextBox4.Text = resources.GetString("richTextBox4.Text");
            label2.AutoSize = true;
            label2.Location = new Point(376, 21);
            label2.Name = "label2";
            label2.Size = new Size(58, 13);
            label2.TabIndex = 16;
            label2.Text = "Azonosító:";
            customGroupBox25.Caption = "Nyomtató";
            customGroupBox25.CaptionFont = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            customGroupBox25.Controls.Add((Control) panel10);
            customGroupBox25.Controls.Add((Control) richTextBox5);
            customGroupBox25.Controls.Add((Control) minMarginY);
            customGroupBox25.Controls.Add((Control) label129);
            customGroupBox25.Controls.Add((Control) minMarginX);
            customGroupBox25.Controls.Add((Control) label130);
            customGroupBox25.Controls.Add((Control) printerColorLabel);
            customGroupBox25.Controls.Add((Control) label131);
            customGroupBox25.Controls.Add((Control) printerDefaultLabel);
            customGroupBox25.Controls.Add((Control) label132);
            customGroupBox25.Controls.Add((Control) a4supportLabel);
            customGroupBox25.Controls.Add((Control) label133);
            customGroupBox25.Controls.Add((Control) label134);
            customGroupBox25.Controls.Add((Control) printerBox);
            customGroupBox25.Location = new Point(3, 3);
            customGroupBox25.Name = "customGroupBox25";
            customGroupBox25.Padding = new Padding(3);
            customGroupBox25.Size = new Size(665, 381);
            customGroupBox25.TabIndex = 15;
            panel10.BackColor = Color.Silver;
            panel10.Location = new Point(369, 14);
            panel10.Name = "panel10";
            panel10.Size = new Size(1, 358);
            panel10.TabIndex = 30;
            richTextBox5.BorderStyle = BorderStyle.None;
            richTextBox5.Location = new Point(10, 20);
            richTextBox5.Name = "richTextBox5";
            richTextBox5.ReadOnly = true;
            richTextBox5.ScrollBars = RichTextBoxScrollBars.Vertical;
            richTextBox5.Size = new Size(350, 263);
            richTextBox5.TabIndex = 29;
            richTextBox5.TabStop = false;
            richTextBox5.Text = resources.GetString("richTextBox5.Text");
            minMarginY.AutoEllipsis = true;
            minMarginY.AutoSize = true;
            minMarginY.Location = new Point(515, 127);
            minMarginY.MaximumSize = new Size(125, 0);
            minMarginY.Name = "minMarginY";
            minMarginY.Size = new Size(10, 13);
            minMarginY.TabIndex = 28;
            minMarginY.Text = "-";
            label129.AutoSize = true;
            label129.Location = new Point(392, 127);
            label129.Name = "label129";
            label129.Size = new Size(117, 13);
            label129.TabIndex = 27;
            label129.Text = "Min. függőleges margó:";
            label129.TextAlign = ContentAlignment.TopRight;
            minMarginX.AutoEllipsis = true;
            minMarginX.AutoSize = true;
            minMarginX.Location = new Point(515, 105);
            minMarginX.MaximumSize = new Size(125, 0);
            minMarginX.Name = "minMarginX";
            minMarginX.Size = new Size(10, 13);
            minMarginX.TabIndex = 26;
            minMarginX.Text = "-";
            label130.AutoSize = true;
            label130.Location = new Point(397, 105);
            label130.Name = "label130";
            label130.Size = new Size(112, 13);
            label130.TabIndex = 25;
            label130.Text = "Min. vízszintes margó:";
            label130.TextAlign = ContentAlignment.TopRight;
            printerColorLabel.AutoEllipsis = true;
            printerColorLabel.AutoSize = true;
            printerColorLabel.Location = new Point(515, 160);
            printerColorLabel.MaximumSize = new Size(125, 180);
            printerColorLabel.Name = "printerColorLabel";
            printerColorLabel.Size = new Size(10, 13);
            printerColorLabel.TabIndex = 24;
            printerColorLabel.Text = "-";
            printerColorLabel.Visible = false;
            label131.AutoSize = true;
            label131.Location = new Point(412, 160);
            label131.Name = "label131";
            label131.Size = new Size(94, 13);
            label131.TabIndex = 23;
            label131.Text = "Színes nyomtatás:";
            label131.TextAlign = ContentAlignment.TopRight;
            label131.Visible = false;
            printerDefaultLabel.AutoSize = true;
            printerDefaultLabel.Location = new Point(515, 50);
            printerDefaultLabel.Name = "printerDefaultLabel";
            printerDefaultLabel.Size = new Size(10, 13);
            printerDefaultLabel.TabIndex = 22;
            printerDefaultLabel.Text = "-";
            label132.AutoSize = true;
            label132.Location = new Point(381, 50);
            label132.Name = "label132";
            label132.Size = new Size(128, 13);
            label132.TabIndex = 21;
            label132.Text = "Alapértelmezett nyomtató:";
            label132.TextAlign = ContentAlignment.TopRight;
            a4supportLabel.AutoSize = true;
            a4supportLabel.Location = new Point(515, 72);
            a4supportLabel.Name = "a4supportLabel";
            a4supportLabel.Size = new Size(10, 13);
            a4supportLabel.TabIndex = 20;
            a4supportLabel.Text = "-";
            label133.AutoSize = true;
            label133.Location = new Point(428, 72);
            label133.Name = "label133";
            label133.Size = new Size(81, 13);
            label133.TabIndex = 19;
            label133.Text = "A4 támogatása:";
            label133.TextAlign = ContentAlignment.TopRight;
            label134.AutoSize = true;
            label134.Location = new Point(376, 21);
            label134.Name = "label134";
            label134.Size = new Size(58, 13);
            label134.TabIndex = 16;
            label134.Text = "Azonosító:";
            printerBox.DropDownStyle = ComboBoxStyle.DropDownList;
            printerBox.FormattingEnabled = true;
            printerBox.Location = new Point(440, 18);
            printerBox.Name = "printerBox";
            printerBox.Size = new Size(215, 21);
            printerBox.TabIndex = 15;
            printerBox.SelectedIndexChanged += printerBox_SelectedIndexChanged;
            customGroupBox9.Caption = "Logó";
            customGroupBox9.CaptionFont = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            customGroupBox9.Controls.Add((Control) proformaLogoToAllBtn);
            customGroupBox9.Controls.Add((Control) panel27);
            customGroupBox9.Controls.Add((Control) proformaLogoPositionBox);
            customGroupBox9.Controls.Add((Control) label3);
            customGroupBox9.Controls.Add((Control) proformaDelLogoBtn);
            customGroupBox9.Controls.Add((Control) proformaAddLogoBtn);
            customGroupBox9.Location = new Point(424, 3);
            customGroupBox9.Name = "customGroupBox9";
            customGroupBox9.Padding = new Padding(3);
            customGroupBox9.Size = new Size(244, 202);
            customGroupBox9.TabIndex = 1;
            proformaLogoToAllBtn.Location = new Point(10, 168);
            proformaLogoToAllBtn.Name = "proformaLogoToAllBtn";
            proformaLogoToAllBtn.Size = new Size(75, 23);
            proformaLogoToAllBtn.TabIndex = 3;
            proformaLogoToAllBtn.Text = "Mindre";
            infoToolTip.SetToolTip(proformaLogoToAllBtn,
                "A kiválasztott logó alkalmazása az összes dokumentum típuson.");
            proformaLogoToAllBtn.UseVisualStyleBackColor = true;
            proformaLogoToAllBtn.Click += proformaLogoToAllBtn_Click;
            panel27.BackColor = Color.Silver;
            panel27.Controls.Add((Control) proformaLogoBox);
            panel27.Location = new Point(91, 48);
            panel27.Name = "panel27";
            panel27.Size = new Size(142, 142);
            panel27.TabIndex = 11;
            proformaLogoBox.BackColor = Color.White;
            proformaLogoBox.Location = new Point(1, 1);
            proformaLogoBox.Margin = new Padding(1);
            proformaLogoBox.Name = "proformaLogoBox";
            proformaLogoBox.Size = new Size(140, 140);
            proformaLogoBox.SizeMode = PictureBoxSizeMode.Zoom;
            proformaLogoBox.TabIndex = 6;
            proformaLogoBox.TabStop = false;
            proformaLogoPositionBox.DropDownStyle = ComboBoxStyle.DropDownList;
            proformaLogoPositionBox.FormattingEnabled = true;
            proformaLogoPositionBox.Items.AddRange(new object[]
            {
                "Ne legyen logó",
                "Bal felső sarok (széles logó)",
                "Jobb felső sarok (széles logó)",
                "Felül középen (széles logó)",
                "Fejléc bal oldalán"
            });
            proformaLogoPositionBox.Location = new Point(52, 18);
            proformaLogoPositionBox.Name = "proformaLogoPositionBox";
            proformaLogoPositionBox.Size = new Size(181, 21);
            proformaLogoPositionBox.TabIndex = 0;
            label3.AutoSize = true;
            label3.Location = new Point(10, 20);
            label3.Name = "label3";
            label3.Size = new Size(37, 13);
            label3.TabIndex = 9;
            label3.Text = "Helye:";
            proformaDelLogoBtn.Location = new Point(10, 76);
            proformaDelLogoBtn.Name = "proformaDelLogoBtn";
            proformaDelLogoBtn.Size = new Size(75, 23);
            proformaDelLogoBtn.TabIndex = 2;
            proformaDelLogoBtn.Text = "Törlés";
            proformaDelLogoBtn.UseVisualStyleBackColor = true;
            proformaDelLogoBtn.Click += proformaDelLogoBtn_Click;
            proformaAddLogoBtn.Location = new Point(10, 47);
            proformaAddLogoBtn.Name = "proformaAddLogoBtn";
            proformaAddLogoBtn.Size = new Size(75, 23);
            proformaAddLogoBtn.TabIndex = 1;
            proformaAddLogoBtn.Text = "Új kép";
            proformaAddLogoBtn.UseVisualStyleBackColor = true;
            proformaAddLogoBtn.Click += proformaAddLogoBtn_Click;
            customGroupBox21.Caption = "Dokumentum";
            customGroupBox21.CaptionFont = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            customGroupBox21.Controls.Add((Control) label121);
            customGroupBox21.Controls.Add((Control) panel28);
            customGroupBox21.Controls.Add((Control) proformaItemStyle);
            customGroupBox21.Controls.Add((Control) panel29);
            customGroupBox21.Controls.Add((Control) proformaBuyerBankBox);
            customGroupBox21.Controls.Add((Control) proformaSellerBankBox);
            customGroupBox21.Controls.Add((Control) proformaBuyerBankAccountBox);
            customGroupBox21.Controls.Add((Control) proformaSellerBankAccountBox);
            customGroupBox21.Controls.Add((Control) label47);
            customGroupBox21.Controls.Add((Control) label57);
            customGroupBox21.Controls.Add((Control) panel30);
            customGroupBox21.Controls.Add((Control) label96);
            customGroupBox21.Controls.Add((Control) label106);
            customGroupBox21.Controls.Add((Control) label107);
            customGroupBox21.Controls.Add((Control) label108);
            customGroupBox21.Controls.Add((Control) label109);
            customGroupBox21.Controls.Add((Control) proformaFootinfoBtn);
            customGroupBox21.Controls.Add((Control) proformaPrefixLabel);
            customGroupBox21.Controls.Add((Control) proformaPrefixBox);
            customGroupBox21.Controls.Add((Control) proformaCopiesBox);
            customGroupBox21.Controls.Add((Control) label111);
            customGroupBox21.Location = new Point(3, 3);
            customGroupBox21.Name = "customGroupBox21";
            customGroupBox21.Padding = new Padding(3);
            customGroupBox21.Size = new Size(415, 332);
            customGroupBox21.TabIndex = 0;
            label121.AutoSize = true;
            label121.Location = new Point(81, 277);
            label121.Name = "label121";
            label121.Size = new Size(163, 13);
            label121.TabIndex = 43;
            label121.Text = "Tételsorok tartalma, elrendezése:";
            panel28.BackColor = SystemColors.Window;
            panel28.BorderStyle = BorderStyle.FixedSingle;
            panel28.Controls.Add((Control) proformaSellerTaxnum2Box);
            panel28.Controls.Add((Control) proformaSellerPermnumBox);
            panel28.Controls.Add((Control) proformaSellerEmailBox);
            panel28.Controls.Add((Control) proformaSellerFaxBox);
            panel28.Controls.Add((Control) proformaSellerPhoneBox);
            panel28.Location = new Point(257, 172);
            panel28.Name = "panel28";
            panel28.Size = new Size(146, 80);
            panel28.TabIndex = 6;
            proformaSellerTaxnum2Box.AutoSize = true;
            proformaSellerTaxnum2Box.Location = new Point(2, 62);
            proformaSellerTaxnum2Box.Name = "proformaSellerTaxnum2Box";
            proformaSellerTaxnum2Box.Size = new Size(139, 17);
            proformaSellerTaxnum2Box.TabIndex = 4;
            proformaSellerTaxnum2Box.Text = "Jövedéki engedélyszám";
            proformaSellerTaxnum2Box.UseVisualStyleBackColor = true;
            proformaSellerPermnumBox.AutoSize = true;
            proformaSellerPermnumBox.Location = new Point(2, 47);
            proformaSellerPermnumBox.Name = "proformaSellerPermnumBox";
            proformaSellerPermnumBox.Size = new Size(94, 17);
            proformaSellerPermnumBox.TabIndex = 3;
            proformaSellerPermnumBox.Text = "Engedélyszám";
            proformaSellerPermnumBox.UseVisualStyleBackColor = true;
            proformaSellerEmailBox.AutoSize = true;
            proformaSellerEmailBox.Location = new Point(2, 31);
            proformaSellerEmailBox.Name = "proformaSellerEmailBox";
            proformaSellerEmailBox.Size = new Size(54, 17);
            proformaSellerEmailBox.TabIndex = 2;
            proformaSellerEmailBox.Text = "E-mail";
            proformaSellerEmailBox.UseVisualStyleBackColor = true;
            proformaSellerFaxBox.AutoSize = true;
            proformaSellerFaxBox.Location = new Point(2, 16);
            proformaSellerFaxBox.Name = "proformaSellerFaxBox";
            proformaSellerFaxBox.Size = new Size(43, 17);
            proformaSellerFaxBox.TabIndex = 1;
            proformaSellerFaxBox.Text = "Fax";
            proformaSellerFaxBox.UseVisualStyleBackColor = true;
            proformaSellerPhoneBox.AutoSize = true;
            proformaSellerPhoneBox.Location = new Point(2, 1);
            proformaSellerPhoneBox.Name = "proformaSellerPhoneBox";
            proformaSellerPhoneBox.Size = new Size(62, 17);
            proformaSellerPhoneBox.TabIndex = 0;
            proformaSellerPhoneBox.Text = "Telefon";
            proformaSellerPhoneBox.UseVisualStyleBackColor = true;
            proformaItemStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            proformaItemStyle.FormattingEnabled = true;
            proformaItemStyle.Items.AddRange(new object[]
            {
                "Részletes (engedmény nélkül)",
                "Részletes (engedménnyel)",
                "Egyszerű 1",
                "Egyszerű 2",
                "Egyszerű 3"
            });
            proformaItemStyle.Location = new Point(257, 273);
            proformaItemStyle.Name = "proformaItemStyle";
            proformaItemStyle.Size = new Size(146, 21);
            proformaItemStyle.TabIndex = 7;
            panel29.BackColor = Color.Silver;
            panel29.Location = new Point(9, 264);
            panel29.Name = "panel29";
            panel29.Size = new Size(397, 1);
            panel29.TabIndex = 25;
            proformaBuyerBankBox.DropDownStyle = ComboBoxStyle.DropDownList;
            proformaBuyerBankBox.FormattingEnabled = true;
            proformaBuyerBankBox.Items.AddRange(new object[]
            {
                "Nem",
                "Név",
                "SWIFT",
                "Név+SWIFT"
            });
            proformaBuyerBankBox.Location = new Point(333, 141);
            proformaBuyerBankBox.Name = "proformaBuyerBankBox";
            proformaBuyerBankBox.Size = new Size(70, 21);
            proformaBuyerBankBox.TabIndex = 5;
            proformaSellerBankBox.DropDownStyle = ComboBoxStyle.DropDownList;
            proformaSellerBankBox.FormattingEnabled = true;
            proformaSellerBankBox.Items.AddRange(new object[]
            {
                "Nem",
                "Név",
                "SWIFT",
                "Név+SWIFT"
            });
            proformaSellerBankBox.Location = new Point(257, 141);
            proformaSellerBankBox.Name = "proformaSellerBankBox";
            proformaSellerBankBox.Size = new Size(70, 21);
            proformaSellerBankBox.TabIndex = 4;
            proformaBuyerBankAccountBox.DropDownStyle = ComboBoxStyle.DropDownList;
            proformaBuyerBankAccountBox.FormattingEnabled = true;
            proformaBuyerBankAccountBox.Items.AddRange(new object[]
            {
                "Soha",
                "Mindig",
                "Átutalás"
            });
            proformaBuyerBankAccountBox.Location = new Point(333, 113);
            proformaBuyerBankAccountBox.Name = "proformaBuyerBankAccountBox";
            proformaBuyerBankAccountBox.Size = new Size(70, 21);
            proformaBuyerBankAccountBox.TabIndex = 3;
            proformaSellerBankAccountBox.DropDownStyle = ComboBoxStyle.DropDownList;
            proformaSellerBankAccountBox.FormattingEnabled = true;
            proformaSellerBankAccountBox.Items.AddRange(new object[]
            {
                "Soha",
                "Mindig",
                "Átutalás"
            });
            proformaSellerBankAccountBox.Location = new Point(257, 113);
            proformaSellerBankAccountBox.Name = "proformaSellerBankAccountBox";
            proformaSellerBankAccountBox.Size = new Size(70, 21);
            proformaSellerBankAccountBox.TabIndex = 2;
            label47.AutoSize = true;
            label47.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
            label47.Location = new Point(52, 92);
            label47.Name = "label47";
            label47.Size = new Size(192, 13);
            label47.TabIndex = 28;
            label47.Text = "A díjbekérő fejlécén megjelenő adatok:";
            label57.AutoSize = true;
            label57.Location = new Point(42, 304);
            label57.Name = "label57";
            label57.Size = new Size(202, 13);
            label57.TabIndex = 27;
            label57.Text = "Feltételek, információk a bizonylat végén:";
            panel30.BackColor = Color.Silver;
            panel30.Location = new Point(9, 81);
            panel30.Name = "panel30";
            panel30.Size = new Size(397, 1);
            panel30.TabIndex = 24;
            label96.AutoSize = true;
            label96.Location = new Point(137, 175);
            label96.Name = "label96";
            label96.Size = new Size(107, 13);
            label96.TabIndex = 22;
            label96.Text = "Eladó további adatai:";
            label106.AutoSize = true;
            label106.Location = new Point(58, 146);
            label106.Name = "label106";
            label106.Size = new Size(186, 13);
            label106.TabIndex = 21;
            label106.Text = "Pénzintézet adatok a számlaszámhoz:";
            label107.AutoSize = true;
            label107.Location = new Point(111, 118);
            label107.Name = "label107";
            label107.Size = new Size(133, 13);
            label107.TabIndex = 12;
            label107.Text = "Bankszámlaszám és IBAN:";
            label108.AutoSize = true;
            label108.Location = new Point(351, 92);
            label108.Name = "label108";
            label108.Size = new Size(32, 13);
            label108.TabIndex = 11;
            label108.Text = "Vevő";
            label109.AutoSize = true;
            label109.Location = new Point(275, 92);
            label109.Name = "label109";
            label109.Size = new Size(34, 13);
            label109.TabIndex = 10;
            label109.Text = "Eladó";
            proformaFootinfoBtn.Location = new Point(257, 299);
            proformaFootinfoBtn.Name = "proformaFootinfoBtn";
            proformaFootinfoBtn.Size = new Size(91, 23);
            proformaFootinfoBtn.TabIndex = 8;
            proformaFootinfoBtn.Text = "Szerkesztés";
            proformaFootinfoBtn.UseVisualStyleBackColor = true;
            proformaFootinfoBtn.Click += proformaFootinfoBtn_Click;
            proformaPrefixLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            proformaPrefixLabel.Location = new Point(13, 52);
            proformaPrefixLabel.Name = "proformaPrefixLabel";
            proformaPrefixLabel.Size = new Size(231, 13);
            proformaPrefixLabel.TabIndex = 9;
            proformaPrefixLabel.Text = "Díjbekérő sorszám előtagja ???? évre:";
            proformaPrefixLabel.TextAlign = ContentAlignment.TopRight;
            proformaPrefixBox.Location = new Point(257, 49);
            proformaPrefixBox.MaxLength = 2;
            proformaPrefixBox.Name = "proformaPrefixBox";
            proformaPrefixBox.Size = new Size(30, 20);
            proformaPrefixBox.TabIndex = 1;
            proformaCopiesBox.Location = new Point(257, 23);
            proformaCopiesBox.Maximum = new decimal(new[]
            {
                6,
                0,
                0,
                0
            });
            proformaCopiesBox.Minimum = new decimal(new[]
            {
                1,
                0,
                0,
                0
            });
            proformaCopiesBox.Name = "proformaCopiesBox";
            proformaCopiesBox.Size = new Size(50, 20);
            proformaCopiesBox.TabIndex = 0;
            proformaCopiesBox.Value = new decimal(new[]
            {
                1,
                0,
                0,
                0
            });
            label111.AutoSize = true;
            label111.Location = new Point(10, 25);
            label111.Name = "label111";
            label111.Size = new Size(234, 13);
            label111.TabIndex = 4;
            label111.Text = "Alapértelmezett példányszám első nyomtatáskor:";
            customGroupBox22.Caption = "Margó";
            customGroupBox22.CaptionFont = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            customGroupBox22.Controls.Add((Control) label112);
            customGroupBox22.Controls.Add((Control) label113);
            customGroupBox22.Controls.Add((Control) label114);
            customGroupBox22.Controls.Add((Control) label115);
            customGroupBox22.Controls.Add((Control) proformaLeftMargin);
            customGroupBox22.Controls.Add((Control) proformaRightMargin);
            customGroupBox22.Controls.Add((Control) proformaBottomMargin);
            customGroupBox22.Controls.Add((Control) label116);
            customGroupBox22.Controls.Add((Control) label117);
            customGroupBox22.Controls.Add((Control) label118);
            customGroupBox22.Controls.Add((Control) proformaTopMargin);
            customGroupBox22.Controls.Add((Control) label119);
            customGroupBox22.Location = new Point(424, 207);
            customGroupBox22.Name = "customGroupBox22";
            customGroupBox22.Padding = new Padding(3);
            customGroupBox22.Size = new Size(244, 128);
            customGroupBox22.TabIndex = 2;
            label112.AutoSize = true;
            label112.Location = new Point(167, 99);
            label112.Name = "label112";
            label112.Size = new Size(21, 13);
            label112.TabIndex = 35;
            label112.Text = "cm";
            label113.AutoSize = true;
            label113.Location = new Point(167, 73);
            label113.Name = "label113";
            label113.Size = new Size(21, 13);
            label113.TabIndex = 34;
            label113.Text = "cm";
            label114.AutoSize = true;
            label114.Location = new Point(167, 47);
            label114.Name = "label114";
            label114.Size = new Size(21, 13);
            label114.TabIndex = 33;
            label114.Text = "cm";
            label115.AutoSize = true;
            label115.Location = new Point(167, 21);
            label115.Name = "label115";
            label115.Size = new Size(21, 13);
            label115.TabIndex = 32;
            label115.Text = "cm";
            proformaLeftMargin.DecimalPlaces = 2;
            proformaLeftMargin.Increment = new decimal(new[]
            {
                1,
                0,
                0,
                65536
            });
            proformaLeftMargin.Location = new Point(92, 19);
            proformaLeftMargin.Maximum = new decimal(new[]
            {
                2,
                0,
                0,
                0
            });
            proformaLeftMargin.Name = "proformaLeftMargin";
            proformaLeftMargin.Size = new Size(69, 20);
            proformaLeftMargin.TabIndex = 0;
            proformaRightMargin.DecimalPlaces = 2;
            proformaRightMargin.Increment = new decimal(new[]
            {
                1,
                0,
                0,
                65536
            });
            proformaRightMargin.Location = new Point(92, 45);
            proformaRightMargin.Maximum = new decimal(new[]
            {
                2,
                0,
                0,
                0
            });
            proformaRightMargin.Name = "proformaRightMargin";
            proformaRightMargin.Size = new Size(69, 20);
            proformaRightMargin.TabIndex = 1;
            proformaBottomMargin.DecimalPlaces = 2;
            proformaBottomMargin.Increment = new decimal(new[]
            {
                1,
                0,
                0,
                65536
            });
            proformaBottomMargin.Location = new Point(92, 97);
            proformaBottomMargin.Maximum = new decimal(new[]
            {
                5,
                0,
                0,
                0
            });
            proformaBottomMargin.Name = "proformaBottomMargin";
            proformaBottomMargin.Size = new Size(69, 20);
            proformaBottomMargin.TabIndex = 3;
            label116.AutoSize = true;
            label116.Location = new Point(10, 21);
            label116.Name = "label116";
            label116.Size = new Size(25, 13);
            label116.TabIndex = 24;
            label116.Text = "Bal:";
            label117.AutoSize = true;
            label117.Location = new Point(10, 73);
            label117.Name = "label117";
            label117.Size = new Size(35, 13);
            label117.TabIndex = 26;
            label117.Text = "Felső:";
            label118.AutoSize = true;
            label118.Location = new Point(10, 47);
            label118.Name = "label118";
            label118.Size = new Size(33, 13);
            label118.TabIndex = 25;
            label118.Text = "Jobb:";
            proformaTopMargin.DecimalPlaces = 2;
            proformaTopMargin.Increment = new decimal(new[]
            {
                1,
                0,
                0,
                65536
            });
            proformaTopMargin.Location = new Point(92, 71);
            proformaTopMargin.Maximum = new decimal(new[]
            {
                5,
                0,
                0,
                0
            });
            proformaTopMargin.Name = "proformaTopMargin";
            proformaTopMargin.Size = new Size(69, 20);
            proformaTopMargin.TabIndex = 2;
            label119.AutoSize = true;
            label119.Location = new Point(10, 99);
            label119.Name = "label119";
            label119.Size = new Size(30, 13);
            label119.TabIndex = 27;
            label119.Text = "Alsó:";
            customGroupBox7.Caption = "Logó";
            customGroupBox7.CaptionFont = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            customGroupBox7.Controls.Add((Control) priceofferLogoToAllBtn);
            customGroupBox7.Controls.Add((Control) panel4);
            customGroupBox7.Controls.Add((Control) priceofferLogoPositionBox);
            customGroupBox7.Controls.Add((Control) label42);
            customGroupBox7.Controls.Add((Control) priceofferDelLogoBtn);
            customGroupBox7.Controls.Add((Control) priceofferAddLogoBtn);
            customGroupBox7.Location = new Point(424, 3);
            customGroupBox7.Name = "customGroupBox7";
            customGroupBox7.Padding = new Padding(3);
            customGroupBox7.Size = new Size(244, 202);
            customGroupBox7.TabIndex = 1;
            priceofferLogoToAllBtn.Location = new Point(10, 168);
            priceofferLogoToAllBtn.Name = "priceofferLogoToAllBtn";
            priceofferLogoToAllBtn.Size = new Size(75, 23);
            priceofferLogoToAllBtn.TabIndex = 3;
            priceofferLogoToAllBtn.Text = "Mindre";
            infoToolTip.SetToolTip(priceofferLogoToAllBtn,
                "A kiválasztott logó alkalmazása az összes dokumentum típuson.");
            priceofferLogoToAllBtn.UseVisualStyleBackColor = true;
            priceofferLogoToAllBtn.Click += priceofferLogoToAllBtn_Click;
            panel4.BackColor = Color.Silver;
            panel4.Controls.Add((Control) priceofferLogoBox);
            panel4.Location = new Point(91, 48);
            panel4.Name = "panel4";
            panel4.Size = new Size(142, 142);
            panel4.TabIndex = 11;
            priceofferLogoBox.BackColor = Color.White;
            priceofferLogoBox.Location = new Point(1, 1);
            priceofferLogoBox.Margin = new Padding(1);
            priceofferLogoBox.Name = "priceofferLogoBox";
            priceofferLogoBox.Size = new Size(140, 140);
            priceofferLogoBox.SizeMode = PictureBoxSizeMode.Zoom;
            priceofferLogoBox.TabIndex = 6;
            priceofferLogoBox.TabStop = false;
            priceofferLogoPositionBox.DropDownStyle = ComboBoxStyle.DropDownList;
            priceofferLogoPositionBox.FormattingEnabled = true;
            priceofferLogoPositionBox.Items.AddRange(new object[]
            {
                "Ne legyen logó",
                "Bal felső sarok (széles logó)",
                "Jobb felső sarok (széles logó)",
                "Felül középen (széles logó)",
                "Fejléc bal oldalán"
            });
            priceofferLogoPositionBox.Location = new Point(52, 18);
            priceofferLogoPositionBox.Name = "priceofferLogoPositionBox";
            priceofferLogoPositionBox.Size = new Size(181, 21);
            priceofferLogoPositionBox.TabIndex = 0;
            label42.AutoSize = true;
            label42.Location = new Point(10, 20);
            label42.Name = "label42";
            label42.Size = new Size(37, 13);
            label42.TabIndex = 9;
            label42.Text = "Helye:";
            priceofferDelLogoBtn.Location = new Point(10, 76);
            priceofferDelLogoBtn.Name = "priceofferDelLogoBtn";
            priceofferDelLogoBtn.Size = new Size(75, 23);
            priceofferDelLogoBtn.TabIndex = 2;
            priceofferDelLogoBtn.Text = "Törlés";
            priceofferDelLogoBtn.UseVisualStyleBackColor = true;
            priceofferDelLogoBtn.Click += priceofferDelLogoBtn_Click;
            priceofferAddLogoBtn.Location = new Point(10, 47);
            priceofferAddLogoBtn.Name = "priceofferAddLogoBtn";
            priceofferAddLogoBtn.Size = new Size(75, 23);
            priceofferAddLogoBtn.TabIndex = 1;
            priceofferAddLogoBtn.Text = "Új kép";
            priceofferAddLogoBtn.UseVisualStyleBackColor = true;
            priceofferAddLogoBtn.Click += priceofferAddLogoBtn_Click;
            customGroupBox8.Caption = "Dokumentum";
            customGroupBox8.CaptionFont = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            customGroupBox8.Controls.Add((Control) priceofferItemStyle);
            customGroupBox8.Controls.Add((Control) label120);
            customGroupBox8.Controls.Add((Control) panel23);
            customGroupBox8.Controls.Add((Control) panel24);
            customGroupBox8.Controls.Add((Control) priceofferBuyerBankBox);
            customGroupBox8.Controls.Add((Control) priceofferSellerBankBox);
            customGroupBox8.Controls.Add((Control) priceofferBuyerBankAccountBox);
            customGroupBox8.Controls.Add((Control) priceofferSellerBankAccountBox);
            customGroupBox8.Controls.Add((Control) label43);
            customGroupBox8.Controls.Add((Control) label44);
            customGroupBox8.Controls.Add((Control) panel25);
            customGroupBox8.Controls.Add((Control) label45);
            customGroupBox8.Controls.Add((Control) label46);
            customGroupBox8.Controls.Add((Control) label90);
            customGroupBox8.Controls.Add((Control) label94);
            customGroupBox8.Controls.Add((Control) label95);
            customGroupBox8.Controls.Add((Control) priceofferFootinfoBtn);
            customGroupBox8.Controls.Add((Control) priceofferPrefixLabel);
            customGroupBox8.Controls.Add((Control) priceofferPrefixBox);
            customGroupBox8.Controls.Add((Control) priceofferCopiesBox);
            customGroupBox8.Controls.Add((Control) label97);
            customGroupBox8.Location = new Point(3, 3);
            customGroupBox8.Name = "customGroupBox8";
            customGroupBox8.Padding = new Padding(3);
            customGroupBox8.Size = new Size(415, 332);
            customGroupBox8.TabIndex = 0;
            priceofferItemStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            priceofferItemStyle.FormattingEnabled = true;
            priceofferItemStyle.Items.AddRange(new object[]
            {
                "Részletes (engedmény nélkül)",
                "Részletes (engedménnyel)",
                "Egyszerű 1",
                "Egyszerű 2",
                "Egyszerű 3"
            });
            priceofferItemStyle.Location = new Point(257, 273);
            priceofferItemStyle.Name = "priceofferItemStyle";
            priceofferItemStyle.Size = new Size(146, 21);
            priceofferItemStyle.TabIndex = 7;
            label120.AutoSize = true;
            label120.Location = new Point(81, 277);
            label120.Name = "label120";
            label120.Size = new Size(163, 13);
            label120.TabIndex = 43;
            label120.Text = "Tételsorok tartalma, elrendezése:";
            panel23.BackColor = SystemColors.Window;
            panel23.BorderStyle = BorderStyle.FixedSingle;
            panel23.Controls.Add((Control) priceofferSellerTaxnum2Box);
            panel23.Controls.Add((Control) priceofferSellerPermnumBox);
            panel23.Controls.Add((Control) priceofferSellerEmailBox);
            panel23.Controls.Add((Control) priceofferSellerFaxBox);
            panel23.Controls.Add((Control) priceofferSellerPhoneBox);
            panel23.Location = new Point(257, 172);
            panel23.Name = "panel23";
            panel23.Size = new Size(146, 80);
            panel23.TabIndex = 6;
            priceofferSellerTaxnum2Box.AutoSize = true;
            priceofferSellerTaxnum2Box.Location = new Point(2, 62);
            priceofferSellerTaxnum2Box.Name = "priceofferSellerTaxnum2Box";
            priceofferSellerTaxnum2Box.Size = new Size(139, 17);
            priceofferSellerTaxnum2Box.TabIndex = 4;
            priceofferSellerTaxnum2Box.Text = "Jövedéki engedélyszám";
            priceofferSellerTaxnum2Box.UseVisualStyleBackColor = true;
            priceofferSellerPermnumBox.AutoSize = true;
            priceofferSellerPermnumBox.Location = new Point(2, 47);
            priceofferSellerPermnumBox.Name = "priceofferSellerPermnumBox";
            priceofferSellerPermnumBox.Size = new Size(94, 17);
            priceofferSellerPermnumBox.TabIndex = 3;
            priceofferSellerPermnumBox.Text = "Engedélyszám";
            priceofferSellerPermnumBox.UseVisualStyleBackColor = true;
            priceofferSellerEmailBox.AutoSize = true;
            priceofferSellerEmailBox.Location = new Point(2, 31);
            priceofferSellerEmailBox.Name = "priceofferSellerEmailBox";
            priceofferSellerEmailBox.Size = new Size(54, 17);
            priceofferSellerEmailBox.TabIndex = 2;
            priceofferSellerEmailBox.Text = "E-mail";
            priceofferSellerEmailBox.UseVisualStyleBackColor = true;
            priceofferSellerFaxBox.AutoSize = true;
            priceofferSellerFaxBox.Location = new Point(2, 16);
            priceofferSellerFaxBox.Name = "priceofferSellerFaxBox";
            priceofferSellerFaxBox.Size = new Size(43, 17);
            priceofferSellerFaxBox.TabIndex = 1;
            priceofferSellerFaxBox.Text = "Fax";
            priceofferSellerFaxBox.UseVisualStyleBackColor = true;
            priceofferSellerPhoneBox.AutoSize = true;
            priceofferSellerPhoneBox.Location = new Point(2, 1);
            priceofferSellerPhoneBox.Name = "priceofferSellerPhoneBox";
            priceofferSellerPhoneBox.Size = new Size(62, 17);
            priceofferSellerPhoneBox.TabIndex = 0;
            priceofferSellerPhoneBox.Text = "Telefon";
            priceofferSellerPhoneBox.UseVisualStyleBackColor = true;
            panel24.BackColor = Color.Silver;
            panel24.Location = new Point(9, 264);
            panel24.Name = "panel24";
            panel24.Size = new Size(397, 1);
            panel24.TabIndex = 25;
            priceofferBuyerBankBox.DropDownStyle = ComboBoxStyle.DropDownList;
            priceofferBuyerBankBox.FormattingEnabled = true;
            priceofferBuyerBankBox.Items.AddRange(new object[]
            {
                "Nem",
                "Név",
                "SWIFT",
                "Név+SWIFT"
            });
            priceofferBuyerBankBox.Location = new Point(333, 141);
            priceofferBuyerBankBox.Name = "priceofferBuyerBankBox";
            priceofferBuyerBankBox.Size = new Size(70, 21);
            priceofferBuyerBankBox.TabIndex = 5;
            priceofferSellerBankBox.DropDownStyle = ComboBoxStyle.DropDownList;
            priceofferSellerBankBox.FormattingEnabled = true;
            priceofferSellerBankBox.Items.AddRange(new object[]
            {
                "Nem",
                "Név",
                "SWIFT",
                "Név+SWIFT"
            });
            priceofferSellerBankBox.Location = new Point(257, 141);
            priceofferSellerBankBox.Name = "priceofferSellerBankBox";
            priceofferSellerBankBox.Size = new Size(70, 21);
            priceofferSellerBankBox.TabIndex = 4;
            priceofferBuyerBankAccountBox.DropDownStyle = ComboBoxStyle.DropDownList;
            priceofferBuyerBankAccountBox.FormattingEnabled = true;
            priceofferBuyerBankAccountBox.Items.AddRange(new object[]
            {
                "Soha",
                "Mindig",
                "Átutalás"
            });
            priceofferBuyerBankAccountBox.Location = new Point(333, 113);
            priceofferBuyerBankAccountBox.Name = "priceofferBuyerBankAccountBox";
            priceofferBuyerBankAccountBox.Size = new Size(70, 21);
            priceofferBuyerBankAccountBox.TabIndex = 3;
            priceofferSellerBankAccountBox.DropDownStyle = ComboBoxStyle.DropDownList;
            priceofferSellerBankAccountBox.FormattingEnabled = true;
            priceofferSellerBankAccountBox.Items.AddRange(new object[]
            {
                "Soha",
                "Mindig",
                "Átutalás"
            });
            priceofferSellerBankAccountBox.Location = new Point(257, 113);
            priceofferSellerBankAccountBox.Name = "priceofferSellerBankAccountBox";
            priceofferSellerBankAccountBox.Size = new Size(70, 21);
            priceofferSellerBankAccountBox.TabIndex = 2;
            label43.AutoSize = true;
            label43.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
            label43.Location = new Point(52, 92);
            label43.Name = "label43";
            label43.Size = new Size(192, 13);
            label43.TabIndex = 28;
            label43.Text = "Az árajánlat fejlécén megjelenő adatok:";
            label44.AutoSize = true;
            label44.Location = new Point(42, 304);
            label44.Name = "label44";
            label44.Size = new Size(202, 13);
            label44.TabIndex = 27;
            label44.Text = "Feltételek, információk a bizonylat végén:";
            panel25.BackColor = Color.Silver;
            panel25.Location = new Point(9, 81);
            panel25.Name = "panel25";
            panel25.Size = new Size(397, 1);
            panel25.TabIndex = 24;
            label45.AutoSize = true;
            label45.Location = new Point(137, 175);
            label45.Name = "label45";
            label45.Size = new Size(107, 13);
            label45.TabIndex = 22;
            label45.Text = "Eladó további adatai:";
            label46.AutoSize = true;
            label46.Location = new Point(58, 146);
            label46.Name = "label46";
            label46.Size = new Size(186, 13);
            label46.TabIndex = 21;
            label46.Text = "Pénzintézet adatok a számlaszámhoz:";
            label90.AutoSize = true;
            label90.Location = new Point(111, 118);
            label90.Name = "label90";
            label90.Size = new Size(133, 13);
            label90.TabIndex = 12;
            label90.Text = "Bankszámlaszám és IBAN:";
            label94.AutoSize = true;
            label94.Location = new Point(351, 92);
            label94.Name = "label94";
            label94.Size = new Size(32, 13);
            label94.TabIndex = 11;
            label94.Text = "Vevő";
            label95.AutoSize = true;
            label95.Location = new Point(275, 92);
            label95.Name = "label95";
            label95.Size = new Size(34, 13);
            label95.TabIndex = 10;
            label95.Text = "Eladó";
            priceofferFootinfoBtn.Location = new Point(257, 299);
            priceofferFootinfoBtn.Name = "priceofferFootinfoBtn";
            priceofferFootinfoBtn.Size = new Size(91, 23);
            priceofferFootinfoBtn.TabIndex = 8;
            priceofferFootinfoBtn.Text = "Szerkesztés";
            priceofferFootinfoBtn.UseVisualStyleBackColor = true;
            priceofferFootinfoBtn.Click += priceofferFootinfoBtn_Click;
            priceofferPrefixLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            priceofferPrefixLabel.Location = new Point(13, 52);
            priceofferPrefixLabel.Name = "priceofferPrefixLabel";
            priceofferPrefixLabel.Size = new Size(231, 13);
            priceofferPrefixLabel.TabIndex = 9;
            priceofferPrefixLabel.Text = "Árajánlat sorszám előtagja ???? évre:";
            priceofferPrefixLabel.TextAlign = ContentAlignment.TopRight;
            priceofferPrefixBox.Location = new Point(257, 49);
            priceofferPrefixBox.MaxLength = 2;
            priceofferPrefixBox.Name = "priceofferPrefixBox";
            priceofferPrefixBox.Size = new Size(30, 20);
            priceofferPrefixBox.TabIndex = 1;
            priceofferCopiesBox.Location = new Point(257, 23);
            priceofferCopiesBox.Maximum = new decimal(new[]
            {
                6,
                0,
                0,
                0
            });
            priceofferCopiesBox.Minimum = new decimal(new[]
            {
                1,
                0,
                0,
                0
            });
            priceofferCopiesBox.Name = "priceofferCopiesBox";
            priceofferCopiesBox.Size = new Size(50, 20);
            priceofferCopiesBox.TabIndex = 0;
            priceofferCopiesBox.Value = new decimal(new[]
            {
                1,
                0,
                0,
                0
            });
            label97.AutoSize = true;
            label97.Location = new Point(10, 25);
            label97.Name = "label97";
            label97.Size = new Size(234, 13);
            label97.TabIndex = 4;
            label97.Text = "Alapértelmezett példányszám első nyomtatáskor:";
            customGroupBox15.Caption = "Margó";
            customGroupBox15.CaptionFont = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            customGroupBox15.Controls.Add((Control) label98);
            customGroupBox15.Controls.Add((Control) label99);
            customGroupBox15.Controls.Add((Control) label100);
            customGroupBox15.Controls.Add((Control) label101);
            customGroupBox15.Controls.Add((Control) priceofferLeftMargin);
            customGroupBox15.Controls.Add((Control) priceofferRightMargin);
            customGroupBox15.Controls.Add((Control) priceofferBottomMargin);
            customGroupBox15.Controls.Add((Control) label102);
            customGroupBox15.Controls.Add((Control) label103);
            customGroupBox15.Controls.Add((Control) label104);
            customGroupBox15.Controls.Add((Control) priceofferTopMargin);
            customGroupBox15.Controls.Add((Control) label105);
            customGroupBox15.Location = new Point(424, 207);
            customGroupBox15.Name = "customGroupBox15";
            customGroupBox15.Padding = new Padding(3);
            customGroupBox15.Size = new Size(244, 128);
            customGroupBox15.TabIndex = 2;
            label98.AutoSize = true;
            label98.Location = new Point(167, 99);
            label98.Name = "label98";
            label98.Size = new Size(21, 13);
            label98.TabIndex = 35;
            label98.Text = "cm";
            label99.AutoSize = true;
            label99.Location = new Point(167, 73);
            label99.Name = "label99";
            label99.Size = new Size(21, 13);
            label99.TabIndex = 34;
            label99.Text = "cm";
            label100.AutoSize = true;
            label100.Location = new Point(167, 47);
            label100.Name = "label100";
            label100.Size = new Size(21, 13);
            label100.TabIndex = 33;
            label100.Text = "cm";
            label101.AutoSize = true;
            label101.Location = new Point(167, 21);
            label101.Name = "label101";
            label101.Size = new Size(21, 13);
            label101.TabIndex = 32;
            label101.Text = "cm";
            priceofferLeftMargin.DecimalPlaces = 2;
            priceofferLeftMargin.Increment = new decimal(new[]
            {
                1,
                0,
                0,
                65536
            });
            priceofferLeftMargin.Location = new Point(92, 19);
            priceofferLeftMargin.Maximum = new decimal(new[]
            {
                2,
                0,
                0,
                0
            });
            priceofferLeftMargin.Name = "priceofferLeftMargin";
            priceofferLeftMargin.Size = new Size(69, 20);
            priceofferLeftMargin.TabIndex = 0;
            priceofferRightMargin.DecimalPlaces = 2;
            priceofferRightMargin.Increment = new decimal(new[]
            {
                1,
                0,
                0,
                65536
            });
            priceofferRightMargin.Location = new Point(92, 45);
            priceofferRightMargin.Maximum = new decimal(new[]
            {
                2,
                0,
                0,
                0
            });
            priceofferRightMargin.Name = "priceofferRightMargin";
            priceofferRightMargin.Size = new Size(69, 20);
            priceofferRightMargin.TabIndex = 1;
            priceofferBottomMargin.DecimalPlaces = 2;
            priceofferBottomMargin.Increment = new decimal(new[]
            {
                1,
                0,
                0,
                65536
            });
            priceofferBottomMargin.Location = new Point(92, 97);
            priceofferBottomMargin.Maximum = new decimal(new[]
            {
                5,
                0,
                0,
                0
            });
            priceofferBottomMargin.Name = "priceofferBottomMargin";
            priceofferBottomMargin.Size = new Size(69, 20);
            priceofferBottomMargin.TabIndex = 3;
            label102.AutoSize = true;
            label102.Location = new Point(10, 21);
            label102.Name = "label102";
            label102.Size = new Size(25, 13);
            label102.TabIndex = 24;
            label102.Text = "Bal:";
            label103.AutoSize = true;
            label103.Location = new Point(10, 73);
            label103.Name = "label103";
            label103.Size = new Size(35, 13);
            label103.TabIndex = 26;
            label103.Text = "Felső:";
            label104.AutoSize = true;
            label104.Location = new Point(10, 47);
            label104.Name = "label104";
            label104.Size = new Size(33, 13);
            label104.TabIndex = 25;
            label104.Text = "Jobb:";
            priceofferTopMargin.DecimalPlaces = 2;
            priceofferTopMargin.Increment = new decimal(new[]
            {
                1,
                0,
                0,
                65536
            });
            priceofferTopMargin.Location = new Point(92, 71);
            priceofferTopMargin.Maximum = new decimal(new[]
            {
                5,
                0,
                0,
                0
            });
            priceofferTopMargin.Name = "priceofferTopMargin";
            priceofferTopMargin.Size = new Size(69, 20);
            priceofferTopMargin.TabIndex = 2;
            label105.AutoSize = true;
            label105.Location = new Point(10, 99);
            label105.Name = "label105";
            label105.Size = new Size(30, 13);
            label105.TabIndex = 27;
            label105.Text = "Alsó:";
            customGroupBox20.Caption = "Dokumentum";
            customGroupBox20.CaptionFont = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            customGroupBox20.Controls.Add((Control) deliveryFootinfoBtn);
        }
    }
}

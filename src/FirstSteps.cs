/*
 * Collects the business's tax number, contact e-mail and phone on first start, then hands them to
 * the database connection dialog in first-steps mode. validate runs on every text change and
 * enables Tovább only when all five boxes pass. nextBtn joins the three tax number parts with
 * dashes and opens the dialog. Only an OK from that dialog sets done, and the FormClosed handler
 * turns done into the form's final OK or Cancel, however the window was closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Szamlazo.DBEngine;

namespace Szamlazo
{
    /// <summary>
    /// Első indítás: helyi beállítások (config.dat) nélkül a Loader ezt nyitja meg. Bekéri a
    /// vállalkozás adószámát, kapcsolattartási e-mail címét és telefonszámát, majd az adatbázis
    /// kapcsolat dialógust első lépések módban; az a mentéskor maga írja a config.dat-ot.
    /// OK: a kapcsolat be lett állítva. Cancel: kilépés, a Loader ekkor leállítja a programot.
    /// </summary>
    public class FirstSteps : ExtendedForm
    {
        /// <summary>
        /// Set only after the connection dialog returns OK, and read by the FormClosed handler.
        /// </summary>
        private bool done;

        private IContainer components = null;
        private Panel panel2;
        private Label formTitle;
        private PictureBox formLogo;
        private Label infoLabel;
        private CustomGroupBox dataGroup;
        private Label taxnumLabel;
        private TextBox taxnumBox1;
        private TextBox taxnumBox2;
        private TextBox taxnumBox3;
        private Label emailLabel;
        private TextBox emailBox;
        private Label phoneLabel;
        private TextBox phoneBox;
        private Panel panel1;
        private SmallControlButton exitBtn;
        private SmallControlButton nextBtn;
        private ToolTip toolTip;

        public FirstSteps()
        {
            InitializeComponent();
            done = false;
            // Called once directly so the button state and box markers match the empty boxes
            // before any typing.
            validate(this, new EventArgs());
        }

        /// <summary>
        /// A Tovább gomb csak akkor él, ha az adószám, az e-mail cím és a telefonszám helyes.
        /// </summary>
        private void validate(object sender, EventArgs e)
        {
            bool isValid = true;
            bool taxnumInvalid = !IsValid.Taxnum(taxnumBox1.Text + taxnumBox2.Text + taxnumBox3.Text);
            string tooltipString = "Hibás adószám formátum.";
            // &= evaluates every check even after one fails, so each box gets its marker and
            // tooltip; the three tax boxes share one verdict on the joined parts, e.g. 12345678, 1
            // and 42 are checked as 12345678142.
            isValid &= ValidityChecker.TextBox(taxnumBox1, taxnumInvalid, toolTip, tooltipString);
            isValid &= ValidityChecker.TextBox(taxnumBox2, taxnumInvalid, toolTip, tooltipString);
            isValid &= ValidityChecker.TextBox(taxnumBox3, taxnumInvalid, toolTip, tooltipString);
            isValid &= ValidityChecker.TextBox(emailBox, !IsValid.Email(emailBox.Text), toolTip, "Hibás e-mail cím.");
            isValid &= ValidityChecker.TextBox(phoneBox, !IsValid.Phone(phoneBox.Text), toolTip, "Hibás telefonszám.");
            nextBtn.Enabled = isValid;
        }

        private void nextBtn_ButtonClick(object sender, EventArgs e)
        {
            // The dialog gets the dashed form, e.g. 12345678-1-42, while validate checks the parts
            // without dashes.
            string taxnum = taxnumBox1.Text + "-" + taxnumBox2.Text + "-" + taxnumBox3.Text;
            // Az adatbázis kapcsolat dialógus első lépések módban: OK mentés után, Abort a
            // "Vissza" gombra; ekkor ez az ablak marad nyitva.
            dbConnectForm dbform = new dbConnectForm(null, true, taxnum, emailBox.Text, phoneBox.Text);
            dbform.ShowDialog(this);
            if (dbform.DialogResult == DialogResult.OK)
            {
                done = true;
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void exitBtn_ButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void FirstSteps_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Minden más bezárás kilépést jelent.
            DialogResult = done ? DialogResult.OK : DialogResult.Cancel;
        }

        private void taxnumBox1_KeyUp(object sender, KeyEventArgs e)
        {
            // Eight characters fill box1's MaxLength, so focus moves on; Backspace is excluded so
            // deleting back through a full box does not jump forward.
            if (taxnumBox1.TextLength == 8 && e.KeyCode != Keys.Back)
                taxnumBox2.Focus();
        }

        private void taxnumBox2_KeyUp(object sender, KeyEventArgs e)
        {
            // Box2 holds one character, so a single typed key moves focus to box3.
            if (taxnumBox2.TextLength == 1 && e.KeyCode != Keys.Back)
                taxnumBox3.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tax boxes' MaxLength of 8, 1 and 2 match the lengths on which the KeyUp handlers
        /// move focus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel2 = new Panel();
            this.formTitle = new Label();
            this.formLogo = new PictureBox();
            this.infoLabel = new Label();
            this.dataGroup = new CustomGroupBox();
            this.taxnumLabel = new Label();
            this.taxnumBox1 = new TextBox();
            this.taxnumBox2 = new TextBox();
            this.taxnumBox3 = new TextBox();
            this.emailLabel = new Label();
            this.emailBox = new TextBox();
            this.phoneLabel = new Label();
            this.phoneBox = new TextBox();
            this.panel1 = new Panel();
            this.exitBtn = new SmallControlButton();
            this.nextBtn = new SmallControlButton();
            this.toolTip = new ToolTip(this.components);
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.formLogo)).BeginInit();
            this.dataGroup.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.panel2.Controls.Add(this.formTitle);
            this.panel2.Controls.Add(this.formLogo);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(447, 65);
            this.panel2.TabIndex = 3;
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = Color.Transparent;
            this.formTitle.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new Point(54, 21);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new Size(160, 24);
            this.formTitle.TabIndex = 13;
            this.formTitle.Text = "Első lépések...";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.settings32;
            this.formLogo.Location = new Point(15, 17);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new Size(32, 32);
            this.formLogo.TabIndex = 12;
            this.formLogo.TabStop = false;
            // 
            // infoLabel
            // 
            this.infoLabel.Location = new Point(12, 75);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new Size(423, 45);
            this.infoLabel.TabIndex = 4;
            this.infoLabel.Text = "Üdvözöljük! A program első indítása előtt kérjük, adja meg vállalkozása adószámát és elérhetőségeit, majd a következő lépésben állítsa be az adatbázis kapcsolatot.";
            // 
            // dataGroup
            // 
            this.dataGroup.Caption = "Kérem, adja meg vállalkozása adatait:";
            this.dataGroup.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.dataGroup.Controls.Add(this.taxnumLabel);
            this.dataGroup.Controls.Add(this.taxnumBox1);
            this.dataGroup.Controls.Add(this.taxnumBox2);
            this.dataGroup.Controls.Add(this.taxnumBox3);
            this.dataGroup.Controls.Add(this.emailLabel);
            this.dataGroup.Controls.Add(this.emailBox);
            this.dataGroup.Controls.Add(this.phoneLabel);
            this.dataGroup.Controls.Add(this.phoneBox);
            this.dataGroup.Location = new Point(5, 123);
            this.dataGroup.Name = "dataGroup";
            this.dataGroup.Padding = new Padding(5, 20, 5, 5);
            this.dataGroup.Size = new Size(437, 120);
            this.dataGroup.TabIndex = 0;
            // 
            // taxnumLabel
            // 
            this.taxnumLabel.AutoSize = true;
            this.taxnumLabel.Location = new Point(97, 35);
            this.taxnumLabel.Name = "taxnumLabel";
            this.taxnumLabel.Size = new Size(51, 13);
            this.taxnumLabel.Text = "Adószám:";
            // 
            // taxnumBox1
            // 
            this.taxnumBox1.Location = new Point(160, 32);
            this.taxnumBox1.MaxLength = 8;
            this.taxnumBox1.Name = "taxnumBox1";
            this.taxnumBox1.Size = new Size(70, 20);
            this.taxnumBox1.TabIndex = 0;
            this.taxnumBox1.TextChanged += new EventHandler(this.validate);
            this.taxnumBox1.KeyUp += new KeyEventHandler(this.taxnumBox1_KeyUp);
            // 
            // taxnumBox2
            // 
            this.taxnumBox2.Location = new Point(236, 32);
            this.taxnumBox2.MaxLength = 1;
            this.taxnumBox2.Name = "taxnumBox2";
            this.taxnumBox2.Size = new Size(20, 20);
            this.taxnumBox2.TabIndex = 1;
            this.taxnumBox2.TextChanged += new EventHandler(this.validate);
            this.taxnumBox2.KeyUp += new KeyEventHandler(this.taxnumBox2_KeyUp);
            // 
            // taxnumBox3
            // 
            this.taxnumBox3.Location = new Point(262, 32);
            this.taxnumBox3.MaxLength = 2;
            this.taxnumBox3.Name = "taxnumBox3";
            this.taxnumBox3.Size = new Size(26, 20);
            this.taxnumBox3.TabIndex = 2;
            this.taxnumBox3.TextChanged += new EventHandler(this.validate);
            // 
            // emailLabel
            // 
            this.emailLabel.AutoSize = true;
            this.emailLabel.Location = new Point(12, 61);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new Size(136, 13);
            this.emailLabel.Text = "Kapcsolattartási e-mail cím:";
            // 
            // emailBox
            // 
            this.emailBox.Location = new Point(160, 58);
            this.emailBox.Name = "emailBox";
            this.emailBox.Size = new Size(260, 20);
            this.emailBox.TabIndex = 3;
            this.emailBox.TextChanged += new EventHandler(this.validate);
            // 
            // phoneLabel
            // 
            this.phoneLabel.AutoSize = true;
            this.phoneLabel.Location = new Point(70, 87);
            this.phoneLabel.Name = "phoneLabel";
            this.phoneLabel.Size = new Size(78, 13);
            this.phoneLabel.Text = "Telefonszám:";
            // 
            // phoneBox
            // 
            this.phoneBox.Location = new Point(160, 84);
            this.phoneBox.Name = "phoneBox";
            this.phoneBox.Size = new Size(160, 20);
            this.phoneBox.TabIndex = 4;
            this.phoneBox.TextChanged += new EventHandler(this.validate);
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.panel1.Controls.Add(this.exitBtn);
            this.panel1.Controls.Add(this.nextBtn);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 250);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(447, 60);
            this.panel1.TabIndex = 2;
            // 
            // exitBtn
            // 
            this.exitBtn.BackColor = Color.Transparent;
            this.exitBtn.ButtonImage = global::Szamlazo.Properties.Resources.logout2;
            this.exitBtn.ButtonText = "Kilépés";
            this.exitBtn.HotKey = ((Keys)((Keys.Alt | Keys.F4)));
            this.exitBtn.Location = new Point(5, 7);
            this.exitBtn.MaximumSize = new Size(300, 50);
            this.exitBtn.MinimumSize = new Size(0, 50);
            this.exitBtn.Name = "exitBtn";
            this.exitBtn.Size = new Size(80, 50);
            this.exitBtn.TabIndex = 1;
            this.exitBtn.UseHotKey = true;
            this.exitBtn.ButtonClick += new EventHandler(this.exitBtn_ButtonClick);
            // 
            // nextBtn
            // 
            this.nextBtn.BackColor = Color.Transparent;
            this.nextBtn.ButtonImage = global::Szamlazo.Properties.Resources.next;
            this.nextBtn.ButtonText = "Tovább";
            this.nextBtn.HotKey = Keys.Return;
            this.nextBtn.Location = new Point(357, 7);
            this.nextBtn.MaximumSize = new Size(300, 50);
            this.nextBtn.MinimumSize = new Size(0, 50);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new Size(85, 50);
            this.nextBtn.TabIndex = 0;
            this.nextBtn.UseHotKey = false;
            this.nextBtn.ButtonClick += new EventHandler(this.nextBtn_ButtonClick);
            // 
            // FirstSteps
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(447, 310);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.dataGroup);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirstSteps";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Számlázó";
            this.FormClosed += new FormClosedEventHandler(this.FirstSteps_FormClosed);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.formLogo)).EndInit();
            this.dataGroup.ResumeLayout(false);
            this.dataGroup.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

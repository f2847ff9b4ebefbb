/*
 * Shows how far the product key in Settings.Serial is from expiry and lets the user renew it
 * online through two server requests. Panels in the same area take turns: the warning message, the
 * price view after "getprice", the success view after "extend", and a loading overlay shown during
 * each request. busy blocks closing while a request runs. renewed and continued make FormClosed
 * choose OK; otherwise fromMenu chooses between Cancel and Abort. A successful "extend" replaces
 * Settings.Serial before the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo
{
    /// <summary>
    /// Figyelmeztetés a hamarosan lejáró vagy lejárt termékkulcsról (Settings.Serial), online
    /// megújítási lehetőséggel. Induláskor (fromMenu = false) a Kilépés Abort eredményt ad, amire a
    /// Loader leállítja a programot; a Tovább OK-t. A menüből nyitva a bezárás Cancel, a sikeres
    /// megújítás OK; a hívó utána újra olvassa a Settings.Serial.Status értékét.
    /// </summary>
    public class LicenseWarningForm : ExtendedForm
    {
        /// <summary>
        /// Set once in the constructor; it hides continueBtn and relabels exitBtn, and
        /// closeBtn_ButtonClick and FormClosed read it again.
        /// </summary>
        private bool fromMenu;
        /// <summary>
        /// True from the start of a server request until its handler returns; FormClosing reads it.
        /// </summary>
        private bool busy;
        /// <summary>
        /// Set only after a new serial has been stored, so the result is OK whichever way the form
        /// is then closed.
        /// </summary>
        private bool renewed;
        /// <summary>
        /// Set only by continueBtn, which is visible only when the form is not opened from the
        /// menu.
        /// </summary>
        private bool continued;

        private IContainer components = null;
        private Panel panel2;
        private Label formTitle;
        private PictureBox formLogo;
        private CustomGroupBox messageGroup;
        private Label messageLabel;
        private Label expiryLabel;
        private Panel renewPanel;
        private Label priceLabel;
        private Label newDateLabel;
        private Panel successPanel;
        private Label successLabel;
        private TextBox newSerialBox;
        private Label newExpiryLabel;
        private Panel loadPanel;
        private Label loadLabel;
        private Panel panel1;
        private SmallControlButton exitBtn;
        private SmallControlButton renewButton;
        private SmallControlButton continueBtn;
        private SmallControlButton closeBtn;
        private SmallControlButton orderButton;
        private SmallControlButton finishButton;

        public LicenseWarningForm(bool fromMenu)
        {
            this.fromMenu = fromMenu;
            // Must run before the labels below are filled, since it creates them.
            InitializeComponent();

            Serial serial = Settings.Serial;
            expiryLabel.Text = "A termékkulcs lejárata: " + serial.ExpirationDate.ToShortDateString();
            // Once the key has expired, the period is negated for display, so a value of -5 reads
            // as 5 days past.
            if (serial.Status == SerialStatus.Expired)
            {
                messageLabel.Text = "A termékkulcs érvényessége " + (-serial.ExpirationTimePeriod) + " napja lejárt. Lejárt termékkulccsal a bizonylatok nem menthetők és nem véglegesíthetők. Kérjük, újítsa meg előfizetését.";
            }
            else
            {
                messageLabel.Text = "A termékkulcs érvényessége " + serial.ExpirationTimePeriod + " nap múlva lejár. Kérjük, újítsa meg előfizetését időben.";
            }

            // A menüből nyitva nincs kilépés a programból, csak bezárás.
            if (fromMenu)
            {
                exitBtn.ButtonText = "Bezár";
                exitBtn.ButtonImage = Properties.Resources.left;
                continueBtn.Visible = false;
            }
        }

        private void renewButton_ButtonClick(object sender, EventArgs e)
        {
            // The request runs synchronously on the UI thread. Refresh paints the loading panel
            // first, because nothing repaints until the call returns.
            busy = true;
            loadPanel.Show();
            Cursor = Cursors.WaitCursor;
            Refresh();
            renewButton.Enabled = false;

            Dictionary<string, string> priceResult = HTTP.APIRequest("getprice", new Dictionary<string, string>(), false);
            // A null result restores the warning view's controls and returns without a message.
            if (priceResult == null)
            {
                renewButton.Enabled = true;
                busy = false;
                loadPanel.Hide();
                Cursor = Cursors.Default;
                return;
            }

            // A value of "0" shows the server's error text; any other value continues to the price
            // view.
            if (priceResult["success"] == "0")
            {
                MessageBox.Show(priceResult["error"], "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                renewButton.Enabled = true;
                busy = false;
                loadPanel.Hide();
                Cursor = Cursors.Default;
                return;
            }
            int price = Convert.ToInt32(priceResult["price"]);

            // N0 groups thousands with no decimals under the current culture.
            priceLabel.Text = "Az éves díj számítógépenként " + string.Format("{0:N0} Ft", price) + " + ÁFA.";
            // Shows one year from today for display only; the real date comes later from the
            // serial that "extend" returns.
            newDateLabel.Text = "Az új lejárat: " + DateTime.Now.AddYears(1).ToShortDateString();

            // Re-enabled before hiding, so it works again if closeBtn brings the warning view
            // back.
            renewButton.Enabled = true;
            renewButton.Hide();
            continueBtn.Hide();
            exitBtn.Hide();
            messageGroup.Hide();

            renewPanel.Show();
            closeBtn.Show();
            orderButton.Show();

            busy = false;
            loadPanel.Hide();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Vissza a figyelmeztetéshez a megújítási nézetből.
        /// </summary>
        private void closeBtn_ButtonClick(object sender, EventArgs e)
        {
            renewPanel.Hide();
            closeBtn.Hide();
            orderButton.Hide();

            messageGroup.Show();
            renewButton.Show();
            exitBtn.Show();
            // Restored only for the startup case, matching the constructor.
            continueBtn.Visible = !fromMenu;
        }

        private void orderButton_ButtonClick(object sender, EventArgs e)
        {
            busy = true;
            loadPanel.Show();
            Cursor = Cursors.WaitCursor;
            Refresh();
            orderButton.Enabled = false;
            closeBtn.Enabled = false;

            Dictionary<string, string> extendResult = HTTP.APIRequest("extend", new Dictionary<string, string>() { { "machine", Settings.Machine } }, true);
            // On null, both buttons are re-enabled and the price view stays, so the user can retry
            // or go back.
            if (extendResult == null)
            {
                orderButton.Enabled = true;
                closeBtn.Enabled = true;
                busy = false;
                loadPanel.Hide();
                Cursor = Cursors.Default;
                return;
            }

            // The returned serial replaces the stored one at once; the success view then reads its
            // values back from Settings.Serial.
            Settings.Serial = new Serial(extendResult["serial"]);
            newSerialBox.Text = Settings.Serial.ToString();
            newExpiryLabel.Text = "Az új lejárat: " + Settings.Serial.ExpirationDate.ToShortDateString();
            renewed = true;

            renewPanel.Hide();
            successPanel.Show();
            finishButton.Show();
            closeBtn.Hide();
            orderButton.Hide();

            busy = false;
            loadPanel.Hide();
            Cursor = Cursors.Default;
        }

        private void continueBtn_ButtonClick(object sender, EventArgs e)
        {
            continued = true;
            Close();
        }

        private void exitBtn_ButtonClick(object sender, EventArgs e)
        {
            // The result is chosen in FormClosed: Abort at startup, Cancel from the menu.
            Close();
        }

        private void finishButton_ButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void LicenseWarningForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Futó kérés közben nem zárható be.
            if (busy)
                e.Cancel = true;
        }

        private void LicenseWarningForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This also covers closing through the title bar after a renewal or continue.
            if (renewed || continued)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            DialogResult = fromMenu ? DialogResult.Cancel : DialogResult.Abort;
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
        /// Every footer button sits at y 7 with a fixed height of 50. Buttons may share an x
        /// position (closeBtn with exitBtn, finishButton with continueBtn) because only one of each
        /// pair is visible at a time.
        /// </summary>
        private static SmallControlButton footerButton(string name, string text, Image image, int x, int width, EventHandler click)
        {
            SmallControlButton button = new SmallControlButton();
            button.BackColor = Color.Transparent;
            button.ButtonImage = image;
            button.ButtonText = text;
            button.Location = new Point(x, 7);
            button.MaximumSize = new Size(300, 50);
            button.MinimumSize = new Size(0, 50);
            button.Name = name;
            button.Size = new Size(width, 50);
            button.UseHotKey = false;
            button.ButtonClick += click;
            return button;
        }

        /// <summary>
        /// All four content panels share position (5, 71) and size 417×130. loadPanel is added to
        /// Controls first, which puts it on top when shown. closeBtn, orderButton and finishButton
        /// start hidden until the renewal steps show them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel2 = new Panel();
            this.formTitle = new Label();
            this.formLogo = new PictureBox();
            this.messageGroup = new CustomGroupBox();
            this.messageLabel = new Label();
            this.expiryLabel = new Label();
            this.renewPanel = new Panel();
            this.priceLabel = new Label();
            this.newDateLabel = new Label();
            this.successPanel = new Panel();
            this.successLabel = new Label();
            this.newSerialBox = new TextBox();
            this.newExpiryLabel = new Label();
            this.loadPanel = new Panel();
            this.loadLabel = new Label();
            this.panel1 = new Panel();
            this.exitBtn = footerButton("exitBtn", "Kilépés", global::Szamlazo.Properties.Resources.logout2, 5, 80, new EventHandler(this.exitBtn_ButtonClick));
            this.renewButton = footerButton("renewButton", "Megújítás", global::Szamlazo.Properties.Resources.key_gold1, 230, 100, new EventHandler(this.renewButton_ButtonClick));
            this.continueBtn = footerButton("continueBtn", "Tovább", global::Szamlazo.Properties.Resources.next, 336, 85, new EventHandler(this.continueBtn_ButtonClick));
            this.closeBtn = footerButton("closeBtn", "Vissza", global::Szamlazo.Properties.Resources.left, 5, 80, new EventHandler(this.closeBtn_ButtonClick));
            this.orderButton = footerButton("orderButton", "Megrendelés", global::Szamlazo.Properties.Resources.check, 316, 105, new EventHandler(this.orderButton_ButtonClick));
            this.finishButton = footerButton("finishButton", "Befejezés", global::Szamlazo.Properties.Resources.check, 336, 85, new EventHandler(this.finishButton_ButtonClick));
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.formLogo)).BeginInit();
            this.messageGroup.SuspendLayout();
            this.renewPanel.SuspendLayout();
            this.successPanel.SuspendLayout();
            this.loadPanel.SuspendLayout();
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
            this.panel2.Size = new Size(427, 65);
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = Color.Transparent;
            this.formTitle.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new Point(54, 21);
            this.formTitle.Name = "formTitle";
            this.formTitle.Text = "Termékkulcs lejárata";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.key_gold1;
            this.formLogo.Location = new Point(15, 17);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new Size(32, 32);
            this.formLogo.TabStop = false;
            // 
            // messageGroup
            // 
            this.messageGroup.Caption = "Figyelem!";
            this.messageGroup.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.messageGroup.Controls.Add(this.messageLabel);
            this.messageGroup.Controls.Add(this.expiryLabel);
            this.messageGroup.Location = new Point(5, 71);
            this.messageGroup.Name = "messageGroup";
            this.messageGroup.Padding = new Padding(5, 20, 5, 5);
            this.messageGroup.Size = new Size(417, 130);
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new Point(15, 30);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new Size(390, 60);
            // 
            // expiryLabel
            // 
            this.expiryLabel.AutoSize = true;
            this.expiryLabel.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.expiryLabel.Location = new Point(15, 100);
            this.expiryLabel.Name = "expiryLabel";
            // 
            // renewPanel
            // 
            this.renewPanel.Controls.Add(this.priceLabel);
            this.renewPanel.Controls.Add(this.newDateLabel);
            this.renewPanel.Location = new Point(5, 71);
            this.renewPanel.Name = "renewPanel";
            this.renewPanel.Size = new Size(417, 130);
            this.renewPanel.Visible = false;
            // 
            // priceLabel
            // 
            this.priceLabel.Location = new Point(15, 20);
            this.priceLabel.Name = "priceLabel";
            this.priceLabel.Size = new Size(390, 40);
            // 
            // newDateLabel
            // 
            this.newDateLabel.AutoSize = true;
            this.newDateLabel.Location = new Point(15, 70);
            this.newDateLabel.Name = "newDateLabel";
            // 
            // successPanel
            // 
            this.successPanel.Controls.Add(this.successLabel);
            this.successPanel.Controls.Add(this.newSerialBox);
            this.successPanel.Controls.Add(this.newExpiryLabel);
            this.successPanel.Location = new Point(5, 71);
            this.successPanel.Name = "successPanel";
            this.successPanel.Size = new Size(417, 130);
            this.successPanel.Visible = false;
            // 
            // successLabel
            // 
            this.successLabel.Location = new Point(15, 15);
            this.successLabel.Name = "successLabel";
            this.successLabel.Size = new Size(390, 30);
            this.successLabel.Text = "A megújítás sikeres volt. Az új termékkulcs:";
            // 
            // newSerialBox
            // 
            this.newSerialBox.Location = new Point(15, 50);
            this.newSerialBox.Name = "newSerialBox";
            this.newSerialBox.ReadOnly = true;
            this.newSerialBox.Size = new Size(390, 20);
            // 
            // newExpiryLabel
            // 
            this.newExpiryLabel.AutoSize = true;
            this.newExpiryLabel.Location = new Point(15, 85);
            this.newExpiryLabel.Name = "newExpiryLabel";
            // 
            // loadPanel
            // 
            this.loadPanel.BackColor = SystemColors.Control;
            this.loadPanel.Controls.Add(this.loadLabel);
            this.loadPanel.Location = new Point(5, 71);
            this.loadPanel.Name = "loadPanel";
            this.loadPanel.Size = new Size(417, 130);
            this.loadPanel.Visible = false;
            // 
            // loadLabel
            // 
            this.loadLabel.Dock = DockStyle.Fill;
            this.loadLabel.Name = "loadLabel";
            this.loadLabel.Text = "Kapcsolódás a szerverhez...";
            this.loadLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.panel1.Controls.Add(this.exitBtn);
            this.panel1.Controls.Add(this.renewButton);
            this.panel1.Controls.Add(this.continueBtn);
            this.panel1.Controls.Add(this.closeBtn);
            this.panel1.Controls.Add(this.orderButton);
            this.panel1.Controls.Add(this.finishButton);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 207);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(427, 60);
            this.closeBtn.Visible = false;
            this.orderButton.Visible = false;
            this.finishButton.Visible = false;
            // 
            // LicenseWarningForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(427, 267);
            this.Controls.Add(this.loadPanel);
            this.Controls.Add(this.messageGroup);
            this.Controls.Add(this.renewPanel);
            this.Controls.Add(this.successPanel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseWarningForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Termékkulcs lejárata";
            this.FormClosing += new FormClosingEventHandler(this.LicenseWarningForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.LicenseWarningForm_FormClosed);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.formLogo)).EndInit();
            this.messageGroup.ResumeLayout(false);
            this.messageGroup.PerformLayout();
            this.renewPanel.ResumeLayout(false);
            this.renewPanel.PerformLayout();
            this.successPanel.ResumeLayout(false);
            this.successPanel.PerformLayout();
            this.loadPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

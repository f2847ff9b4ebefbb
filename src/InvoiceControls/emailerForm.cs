/*
 * Shows an e-mail dialog prefilled with a recipient, subject and message, lets the user edit them,
 * and closes with OK only when all three are non-blank. Each text box's TextChanged handler copies
 * its text into the matching public field, so the caller reads the edited values from those fields
 * after the dialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using Newtonsoft.Json;
using QRCoder;

using Ionic;
using System.Runtime.Remoting.Contexts;

namespace Szamlazo.InvoiceControls { 
    public class emailerForm : ExtendedForm
    {
        private IContainer components = null;
        private TableLayoutPanel HeaderLP;
        private Panel panel2;
        private Label formTitle;
        private PictureBox formLogo;
        private Panel panel1;
        private Panel panel4;
        private SmallControlButton nextBtn;
        private SmallControlButton closeBtn;
        private Panel panel5;
        private CustomGroupBox customGroupBox1;
        private TextBox recipientBox;
        private Label label1;
        private TextBox subjectBox;
        private TextBox messageBox;
        private Label label2;
        private Label label123;

        public string recipient = "";
        public string subject = "";
        public string message = "";

        /// <summary>
        /// Fields are set before the boxes so they hold the passed values even where assigning the
        /// same text to a box raises no TextChanged.
        /// </summary>
        public emailerForm(string recipient, string subject, string message)
        {
            InitializeComponent();
            this.recipient = recipient;
            this.subject = subject;
            this.message = message;
            recipientBox.Text = recipient;
            subjectBox.Text = subject;
            messageBox.Text = message;
        } 
        private void closeBtn_ButtonClick(object sender, EventArgs e)
        {
            // Cancel lets a ShowDialog caller tell closing apart from confirming.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void nextBtn_ButtonClick(object sender, EventArgs e)
        {
            // Checks run in order recipient, subject, message; the first blank one (empty or
            // whitespace only after Trim) shows a warning and keeps the form open.
            if (recipient.Trim().Length < 1)
            {
                MessageBox.Show("Nem adott meg címzettet.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (subject.Trim().Length < 1)
            {
                MessageBox.Show("Nem adta meg az üzenet tárgyát.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (message.Trim().Length < 1)
            {
                MessageBox.Show("Nem adott meg üzenetet.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Reached only when all three fields have non-whitespace text.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Keeps the field in step with every edit, so validation in nextBtn_ButtonClick sees the
        /// current text.
        /// </summary>
        private void recipientBox_TextChanged(object sender, EventArgs e)
        {
            recipient = recipientBox.Text;
        }
        private void subjectBox_TextChanged(object sender, EventArgs e)
        {
            subject = subjectBox.Text;
        }

        private void messageBox_TextChanged(object sender, EventArgs e)
        {
            message = messageBox.Text;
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(emailerForm));
            panel5 = new Panel();
            customGroupBox1 = new CustomGroupBox();
            recipientBox = new TextBox();
            label1 = new Label();
            subjectBox = new TextBox();
            messageBox = new TextBox();
            label2 = new Label();
            label123 = new Label();
            panel1 = new Panel();
            panel4 = new Panel();
            nextBtn = new SmallControlButton();
            closeBtn = new SmallControlButton();
            HeaderLP = new TableLayoutPanel();
            panel2 = new Panel();
            formTitle = new Label();
            formLogo = new PictureBox();
            panel5.SuspendLayout();
            customGroupBox1.SuspendLayout();
            panel1.SuspendLayout();
            panel4.SuspendLayout();
            HeaderLP.SuspendLayout();
            panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(formLogo)).BeginInit();
            SuspendLayout();
            // 
            // panel5
            // 
            panel5.Controls.Add(customGroupBox1);
            panel5.Dock = DockStyle.Fill;
            panel5.Location = new Point(0, 65);
            panel5.Name = "panel5";
            panel5.Padding = new Padding(3);
            panel5.Size = new Size(602, 298);
            panel5.TabIndex = 1;
            // 
            // customGroupBox1
            // 
            customGroupBox1.Caption = "Tallózza be a feldolgozandó fájlt:";
            customGroupBox1.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold);
            customGroupBox1.Controls.Add(recipientBox);
            customGroupBox1.Controls.Add(label1);
            customGroupBox1.Controls.Add(subjectBox);
            customGroupBox1.Controls.Add(messageBox);
            customGroupBox1.Controls.Add(label2);
            customGroupBox1.Controls.Add(label123);
            customGroupBox1.Dock = DockStyle.Fill;
            customGroupBox1.Location = new Point(3, 3);
            customGroupBox1.Name = "customGroupBox1";
            customGroupBox1.Size = new Size(596, 292);
            customGroupBox1.TabIndex = 17;
            // 
            // recipientBox
            // 
            recipientBox.Location = new Point(118, 25);
            recipientBox.Name = "recipientBox";
            recipientBox.Size = new Size(469, 20);
            recipientBox.TabIndex = 0;
            recipientBox.TextChanged += recipientBox_TextChanged;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(9, 28);
            label1.Name = "label1";
            label1.Size = new Size(103, 13);
            label1.TabIndex = 9;
            label1.Text = "Címzett e-mail címe:";
            // 
            // subjectBox
            // 
            subjectBox.Location = new Point(118, 51);
            subjectBox.Name = "subjectBox";
            subjectBox.Size = new Size(469, 20);
            subjectBox.TabIndex = 1;
            subjectBox.TextChanged += subjectBox_TextChanged;
            // 
            // messageBox
            // 
            messageBox.AcceptsReturn = true;
            messageBox.Location = new Point(12, 101);
            messageBox.Multiline = true;
            messageBox.Name = "messageBox";
            messageBox.ScrollBars = ScrollBars.Vertical;
            messageBox.Size = new Size(575, 179);
            messageBox.TabIndex = 2;
            messageBox.TextChanged += messageBox_TextChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(9, 85);
            label2.Name = "label2";
            label2.Size = new Size(44, 13);
            label2.TabIndex = 7;
            label2.Text = "Üzenet:";
            // 
            // label123
            // 
            label123.AutoSize = true;
            label123.Location = new Point(9, 54);
            label123.Name = "label123";
            label123.Size = new Size(76, 13);
            label123.TabIndex = 6;
            label123.Text = "Üzenet tárgya:";
            // 
            // panel1
            // 
            panel1.BackgroundImage = Properties.Resources.footer60;
            panel1.Controls.Add(panel4);
            panel1.Controls.Add(closeBtn);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 363);
            panel1.Name = "panel1";
            panel1.Size = new Size(602, 60);
            panel1.TabIndex = 2;
            // 
            // panel4
            // 
            panel4.BackColor = Color.Transparent;
            panel4.Controls.Add(nextBtn);
            panel4.Dock = DockStyle.Right;
            panel4.Location = new Point(386, 0);
            panel4.Name = "panel4";
            panel4.Size = new Size(216, 60);
            panel4.TabIndex = 0;
            // 
            // nextBtn
            // 
            nextBtn.BackColor = Color.Transparent;
            nextBtn.ButtonImage = Properties.Resources.email;
            nextBtn.ButtonText = "Elküld";
            nextBtn.HotKey = Keys.LButton | Keys.MButton | Keys.Back | Keys.Control;
            nextBtn.Location = new Point(132, 6);
            nextBtn.MaximumSize = new Size(300, 50);
            nextBtn.MinimumSize = new Size(0, 50);
            nextBtn.Name = "nextBtn";
            nextBtn.Size = new Size(78, 50);
            nextBtn.TabIndex = 0;
            nextBtn.UseHotKey = true;
            nextBtn.ButtonClick += nextBtn_ButtonClick;
            // 
            // closeBtn
            // 
            closeBtn.BackColor = Color.Transparent;
            closeBtn.ButtonImage = Properties.Resources.exit;
            closeBtn.ButtonText = "Bezár";
            closeBtn.HotKey = Keys.Escape;
            closeBtn.Location = new Point(6, 6);
            closeBtn.MaximumSize = new Size(300, 50);
            closeBtn.MinimumSize = new Size(0, 50);
            closeBtn.Name = "closeBtn";
            closeBtn.Size = new Size(80, 50);
            closeBtn.TabIndex = 0;
            closeBtn.UseHotKey = true;
            closeBtn.ButtonClick += closeBtn_ButtonClick;
            // 
            // HeaderLP
            // 
            HeaderLP.BackColor = Color.Transparent;
            HeaderLP.BackgroundImage = Properties.Resources.header;
            HeaderLP.ColumnCount = 3;
            HeaderLP.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 330F));
            HeaderLP.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            HeaderLP.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            HeaderLP.Controls.Add(panel2, 0, 0);
            HeaderLP.Dock = DockStyle.Top;
            HeaderLP.Location = new Point(0, 0);
            HeaderLP.Name = "HeaderLP";
            HeaderLP.RowCount = 1;
            HeaderLP.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            HeaderLP.Size = new Size(602, 65);
            HeaderLP.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.BackColor = Color.Transparent;
            panel2.Controls.Add(formTitle);
            panel2.Controls.Add(formLogo);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(3, 3);
            panel2.Name = "panel2";
            panel2.Size = new Size(324, 59);
            panel2.TabIndex = 0;
            // 
            // formTitle
            // 
            formTitle.AutoSize = true;
            formTitle.BackColor = Color.Transparent;
            formTitle.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            formTitle.Location = new Point(51, 17);
            formTitle.Margin = new Padding(3, 0, 0, 0);
            formTitle.Name = "formTitle";
            formTitle.Size = new Size(136, 24);
            formTitle.TabIndex = 7;
            formTitle.Text = "E-mail küldés";
            // 
            // formLogo
            // 
            formLogo.BackColor = Color.Transparent;
            formLogo.Image = (Image)resources.GetObject("formLogo.Image");
            formLogo.Location = new Point(12, 16);
            formLogo.Name = "formLogo";
            formLogo.Size = new Size(32, 32);
            formLogo.TabIndex = 6;
            formLogo.TabStop = false;
            // 
            // emailerForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(602, 423);
            Controls.Add(panel5);
            Controls.Add(panel1);
            Controls.Add(HeaderLP);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "emailerForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "E-mail küldés";
            panel5.ResumeLayout(false);
            customGroupBox1.ResumeLayout(false);
            customGroupBox1.PerformLayout();
            panel1.ResumeLayout(false);
            panel4.ResumeLayout(false);
            HeaderLP.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(formLogo)).EndInit();
            ResumeLayout(false);
        }
    }
}

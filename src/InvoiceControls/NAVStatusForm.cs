/*
 * Shows a read-only dialog with the reporting status of one invoice row. The constructor copies
 * the row's date, number and transaction columns into value labels. It maps the nosza_status code
 * to Hungarian display text, using a different mapping depending on nosza_done. When nosza_done is
 * 1, it parses the JSON in nosza_nav_reply and lists every message from its validation arrays.
 * InitializeComponent must run first, because it creates the labels that the constructor writes
 * to.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net.NetworkInformation;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.Security.Cryptography;
using QRCoder;
using Ionic.Zip;
using Szamlazo;
using Szamlazo.Properties;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;

namespace Szamlazo.InvoiceControls
{
    public class NAVStatusForm : Form
    {
        private IContainer components;
        private Panel headerPanel;
        private Label formTitleLbl;
        private PictureBox formLogo;
        private Panel panel1;
        private SmallControlButton closeBtn;
        private CustomGroupBox customGroupBox2;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private TextBox resultBox;
        private Label label5;
        private Label transactionIdLabel;
        private Label finishedDateLabel;
        private Label receivedDateLabel;
        private Label invoiceNumLabel;
        private Label statusLabel;

        /// <summary>
        /// The row must contain every column read here, and nosza_done must convert to an integer.
        /// A DBNull text column shows as empty because its ToString returns "".
        /// </summary>
        public NAVStatusForm(DataRow invoice)
        {
            InitializeComponent();

            invoiceNumLabel.Text = invoice["invoicenum"].ToString();
            receivedDateLabel.Text = invoice["nosza_received_date"].ToString();
            finishedDateLabel.Text = invoice["nosza_finish_date"].ToString();
            transactionIdLabel.Text = invoice["nosza_transaction_id"].ToString();

            // Only the value 1 takes the detailed path with parsed messages. Any other value, such
            // as 0, uses the shorter mapping below and clears the details box.
            if (Convert.ToInt32(invoice["nosza_done"]) == 1)
            {
                switch (invoice["nosza_status"].ToString())
                {
                    // An empty status, UNKNOWN and any unlisted code all show the same "unknown"
                    // text.
                    case "":                        
                    case "UNKNOWN":
                        statusLabel.Text = "Ismeretlen";
                        break;
                    case "RECEIVED":
                        statusLabel.Text = "Beérkezett";
                        break;
                    case "PENDING":
                        statusLabel.Text = "Várakozik";
                        break;
                    case "PROCESSING":
                        statusLabel.Text = "Feldolgozás alatt";
                        break;
                    case "DONE":
                        // A DONE status is split on the error code. An empty code shows plain
                        // success, and any non-empty code shows "accepted with warning".
                        if(invoice["nosza_error_code"].ToString() == "" )
                            statusLabel.Text = "Sikeres jelentés";
                        else
                            statusLabel.Text = "Jelentés befogadva figyelmeztetéssel";
                        break;
                    case "ERROR":
                    case "ABORTED":
                        statusLabel.Text = "Hiba";
                        break;
                    default:
                        statusLabel.Text = "Ismeretlen";
                        break;
                }

                string result = "";
                // With an empty reply, result stays "", so the details box is cleared.
                if (invoice["nosza_nav_reply"].ToString() != "")
                {
                    // A reply that is not a JSON object makes Newtonsoft throw, so the constructor
                    // fails and the form is not created.
                    JObject o2 = JsonConvert.DeserializeObject<JObject>(invoice["nosza_nav_reply"].ToString());

                    if (o2["businessValidationMessages"] != null)
                    {
                        // Every array element must be an object, because the foreach casts each
                        // one to JObject. For example, [{"message":"A"},{"code":"x"}] adds only
                        // "A\n".
                        JArray array = JsonConvert.DeserializeObject<JArray>(o2["businessValidationMessages"].ToString());
                        foreach (JObject m in array)
                        {
                            if (m["message"] != null)
                                result = result + m["message"] + "\n";
                        }
                    }

                    // Technical messages are appended after all business messages.
                    if (o2["technicalValidationMessages"] != null)
                    {
                        JArray array = JsonConvert.DeserializeObject<JArray>(o2["technicalValidationMessages"].ToString());
                        foreach (JObject m in array)
                        {
                            if (m["message"] != null)
                                result = result + m["message"] + "\n";
                        }
                    }
                }
                resultBox.Text = result;
            }
            else
            {
                // Here PENDING and PROCESSING both show "in progress". DONE, ERROR and ABORTED
                // fall through to the "unknown" text.
                switch (invoice["nosza_status"].ToString())
                {
                    case "":
                    case "UNKNOWN":
                        statusLabel.Text = "Ismeretlen";
                        break;
                    case "RECEIVED":
                        statusLabel.Text = "Beérkezett";
                        break;
                    case "PENDING":
                        statusLabel.Text = "Feldolgozás alatt";
                        break;
                    case "PROCESSING":
                        statusLabel.Text = "Feldolgozás alatt";
                        break;
                    default:
                        statusLabel.Text = "Ismeretlen";
                        break;
                }
                resultBox.Text = "";
            }
        }

        /// <summary>
        /// This handler is wired to the close button in InitializeComponent, and the button's
        /// Escape hotkey triggers it too.
        /// </summary>
        private void closeBtn_ButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a header docked at the top, a footer docked at the bottom holding the close
        /// button, and a group box filling the rest. Captions sit at x=12 and their values at
        /// x=151, on rows spaced 28 pixels apart from y=14 to y=126.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(NAVStatusForm));
            this.headerPanel = new Panel();
            this.formTitleLbl = new Label();
            this.formLogo = new PictureBox();
            this.panel1 = new Panel();
            this.closeBtn = new SmallControlButton();
            this.customGroupBox2 = new CustomGroupBox();
            this.statusLabel = new Label();
            this.resultBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.transactionIdLabel = new System.Windows.Forms.Label();
            this.finishedDateLabel = new System.Windows.Forms.Label();
            this.receivedDateLabel = new System.Windows.Forms.Label();
            this.invoiceNumLabel = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.headerPanel.SuspendLayout();
            ((ISupportInitialize)this.formLogo).BeginInit();
            this.panel1.SuspendLayout();
            this.customGroupBox2.SuspendLayout();
            this.SuspendLayout();
            this.headerPanel.BackgroundImage = Resources.header;
            this.headerPanel.Controls.Add(this.formTitleLbl);
            this.headerPanel.Controls.Add(this.formLogo);
            this.headerPanel.Dock = DockStyle.Top;
            this.headerPanel.Location = new Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new Size(563, 65);
            this.headerPanel.TabIndex = 2;
            this.formTitleLbl.AutoSize = true;
            this.formTitleLbl.BackColor = Color.Transparent;
            this.formTitleLbl.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.formTitleLbl.Location = new Point(53, 21);
            this.formTitleLbl.Name = "formTitleLbl";
            this.formTitleLbl.Size = new Size(268, 24);
            this.formTitleLbl.TabIndex = 8;
            this.formTitleLbl.Text = "Számla jelentés eredménye";
            this.formLogo.BackColor = Color.Transparent;
            this.formLogo.Image = (Image)Resources.library32;
            this.formLogo.Location = new Point(15, 17);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new Size(32, 32);
            this.formLogo.TabIndex = 7;
            this.formLogo.TabStop = false;
            this.panel1.BackgroundImage = (Image)Resources.footer60;
            this.panel1.Controls.Add((Control)this.closeBtn);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 421);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(563, 60);
            this.panel1.TabIndex = 3;
            this.closeBtn.BackColor = Color.Transparent;
            this.closeBtn.ButtonImage = (Image)Resources.exit;
            this.closeBtn.ButtonText = "Bezár";
            this.closeBtn.HotKey = Keys.Escape;
            this.closeBtn.Location = new Point(6, 6);
            this.closeBtn.MaximumSize = new Size(300, 50);
            this.closeBtn.MinimumSize = new Size(0, 50);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new Size(80, 50);
            this.closeBtn.TabIndex = 3;
            this.closeBtn.UseHotKey = true;
            this.closeBtn.ButtonClick += new EventHandler(closeBtn_ButtonClick);
            this.customGroupBox2.CaptionFont = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.customGroupBox2.Controls.Add((Control)this.statusLabel);
            this.customGroupBox2.Controls.Add((Control)this.resultBox);
            this.customGroupBox2.Controls.Add((Control)this.label5);
            this.customGroupBox2.Controls.Add((Control)this.transactionIdLabel);
            this.customGroupBox2.Controls.Add((Control)this.finishedDateLabel);
            this.customGroupBox2.Controls.Add((Control)this.receivedDateLabel);
            this.customGroupBox2.Controls.Add((Control)this.invoiceNumLabel);
            this.customGroupBox2.Controls.Add((Control)this.label9);
            this.customGroupBox2.Controls.Add((Control)this.label10);
            this.customGroupBox2.Controls.Add((Control)this.label11);
            this.customGroupBox2.Controls.Add((Control)this.label12);
            this.customGroupBox2.Controls.Add((Control)this.label13);
            this.customGroupBox2.Dock = DockStyle.Fill;
            this.customGroupBox2.Location = new Point(0, 65);
            this.customGroupBox2.Name = "customGroupBox2";
            this.customGroupBox2.Size = new Size(563, 356);
            this.customGroupBox2.TabIndex = 36;


            this.statusLabel.AutoSize = true;
            this.statusLabel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.statusLabel.Location = new Point(151, 126);
            this.statusLabel.Margin = new Padding(3, 15, 3, 0);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new Size(11, 13);
            this.statusLabel.TabIndex = 38;
            this.statusLabel.Text = "-";


            this.resultBox.Location = new Point(154, 153);
            this.resultBox.Multiline = true;
            this.resultBox.Name = "resultBox";
            this.resultBox.ReadOnly = true;
            this.resultBox.Size = new Size(397, 189);
            this.resultBox.TabIndex = 37;            
            
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 154);
            this.label5.Margin = new Padding(3, 15, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(57, 13);
            this.label5.TabIndex = 36;
            this.label5.Text = "Részletek:";
            this.transactionIdLabel.AutoSize = true;
            this.transactionIdLabel.Location = new Point(151, 98);
            this.transactionIdLabel.Margin = new Padding(3, 15, 3, 0);
            this.transactionIdLabel.Name = "transactionIdLabel";
            this.transactionIdLabel.Size = new Size(10, 13);
            this.transactionIdLabel.TabIndex = 33;
            this.transactionIdLabel.Text = "-";
            this.finishedDateLabel.AutoSize = true;
            this.finishedDateLabel.Location = new Point(151, 70);
            this.finishedDateLabel.Margin = new Padding(3, 15, 3, 0);
            this.finishedDateLabel.Name = "finishedDateLabel";
            this.finishedDateLabel.Size = new Size(10, 13);
            this.finishedDateLabel.TabIndex = 32;
            this.finishedDateLabel.Text = "-";
            this.receivedDateLabel.AutoSize = true;
            this.receivedDateLabel.Location = new Point(151, 42);
            this.receivedDateLabel.Margin = new Padding(3, 15, 3, 0);
            this.receivedDateLabel.Name = "receivedDateLabel";
            this.receivedDateLabel.Size = new Size(10, 13);
            this.receivedDateLabel.TabIndex = 31;
            this.receivedDateLabel.Text = "-";
            this.invoiceNumLabel.AutoSize = true;
            this.invoiceNumLabel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.invoiceNumLabel.Location = new Point(151, 14);
            this.invoiceNumLabel.Margin = new Padding(3, 15, 3, 0);
            this.invoiceNumLabel.Name = "invoiceNumLabel";
            this.invoiceNumLabel.Size = new Size(11, 13);
            this.invoiceNumLabel.TabIndex = 30;
            this.invoiceNumLabel.Text = "-";
            this.label9.AutoSize = true;
            this.label9.Location = new Point(12, 98);
            this.label9.Margin = new Padding(3, 15, 3, 0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(113, 13);
            this.label9.TabIndex = 29;
            this.label9.Text = "Tranzakció azonosító:";
            this.label10.AutoSize = true;
            this.label10.Location = new Point(12, 126);
            this.label10.Margin = new Padding(3, 15, 3, 0);
            this.label10.Name = "label10";
            this.label10.Size = new Size(129, 13);
            this.label10.TabIndex = 27;
            this.label10.Text = "Adatszolgáltatás státusza:";
            this.label11.AutoSize = true;
            this.label11.Location = new Point(12, 70);
            this.label11.Margin = new Padding(3, 15, 3, 0);
            this.label11.Name = "label11";
            this.label11.Size = new Size(101, 13);
            this.label11.TabIndex = 25;
            this.label11.Text = "Számla feldolgozva:";
            this.label12.AutoSize = true;
            this.label12.Location = new Point(12, 42);
            this.label12.Margin = new Padding(3, 15, 3, 0);
            this.label12.Name = "label12";
            this.label12.Size = new Size(82, 13);
            this.label12.TabIndex = 23;
            this.label12.Text = "Számla feladva:";
            this.label13.AutoSize = true;
            this.label13.Location = new Point(12, 14);
            this.label13.Margin = new Padding(3, 15, 3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new Size(85, 13);
            this.label13.TabIndex = 4;
            this.label13.Text = "Számla sorszám:";
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(563, 481);
            this.Controls.Add((Control)this.customGroupBox2);
            this.Controls.Add((Control)this.panel1);
            this.Controls.Add((Control)this.headerPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof(NAVStatusForm);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Számla jelentés eredménye";
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((ISupportInitialize)this.formLogo).EndInit();
            this.panel1.ResumeLayout(false);
            this.customGroupBox2.ResumeLayout(false);
            this.customGroupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

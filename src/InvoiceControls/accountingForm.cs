/*
 * Builds a dialog where the user picks a date field, a date range and a cash-accounting flag,
 * requests the matching DBF export from the server, and writes it to KSZLAKET.DBF in a folder the
 * user chooses. The constructor binds the date-type list and sets the default range. The save
 * button's handler sends the current control values, checks the reply and copies the stream to
 * disk, resetting the wait cursor on every way out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using Newtonsoft.Json;
using QRCoder;

using Ionic;
using System.Runtime.Remoting.Contexts;

namespace Szamlazo.InvoiceControls { 
    public class accountingForm : ExtendedForm
    {
        private IContainer components = null;
        private Panel headerPanel;
        private Label formTitleLbl;
        private PictureBox formLogo;
        private Panel panel1;
        private SmallControlButton closeBtn;
        private CustomGroupBox customGroupBox2;
        private Label label11;
        private Label label12;
        private ComboBox dateTypeBox;
        private DateTimePicker endDatePicker;
        private Label label1;
        private DateTimePicker startDatePicker;
        private SmallControlButton smallControlButton1;
        private CheckBox penzforgalmiCheckBox;

        /// <summary>
        /// Keys are what the request sends as dateType; values are the labels shown in the combo
        /// box.
        /// </summary>
        public Dictionary<string, string> dateTypes = new Dictionary<string, string>()
        {
            { "invoicedate", "Bizonylat kelte" },
            { "completedate", "Teljesítés" },
            { "paydate", "Fizetési határidő" },
        };
        public accountingForm()
        {
            InitializeComponent();

            // A BindingSource over the dictionary yields KeyValuePair items, so Key and Value
            // below name their properties and SelectedValue later returns the key string.
            this.dateTypeBox.DataSource = new BindingSource(this.dateTypes, null);
            this.dateTypeBox.ValueMember = "Key";
            this.dateTypeBox.DisplayMember = "Value";
            // Selects the first bound entry so SelectedValue is set before the first click.
            this.dateTypeBox.SelectedIndex = 0;

            // Defaults to the whole current calendar year, sent later as yyyy-01-01 to yyyy-12-31.
            startDatePicker.Value = new DateTime(DateTime.Now.Year, 1, 1);
            endDatePicker.Value = new DateTime(DateTime.Now.Year, 12, 31);
        }
        private void closeBtn_ButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void smallControlButton1_ButtonClick(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string contentType = "";
                
                // The flag is sent as bool.ToString text (True or False) and both dates in
                // yyyy-MM-dd form; the reply's content type comes back through the out parameter.
                Stream dbfFile = HTTP.APIRequestFile("fetchrlb", new Dictionary<string, string>() {
                    { "penzforg", penzforgalmiCheckBox.Checked.ToString() },
                    { "dateType", dateTypeBox.SelectedValue.ToString() },
                    { "start", startDatePicker.Value.ToString("yyyy-MM-dd") },
                    { "end", endDatePicker.Value.ToString("yyyy-MM-dd") },
                }, out contentType, true);

                // A null stream ends the handler without a message; only the cursor is restored.
                if (dbfFile == null)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // Only the exact type application/dbf is accepted; anything else is reported and
                // nothing is saved.
                if (contentType != "application/dbf")
                {
                    MessageBox.Show("Hiba történt: nem megfelelő fájl formátum érkezett", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Cursor.Current = Cursors.Default;
                    return;
                }

                FolderBrowserDialog saveDialog = new FolderBrowserDialog();
                saveDialog.Description = "Kérjük vállassza ki azt a mappát, ahová a KSZLAKET.DBF állományt menteni szeretné.";
                saveDialog.ShowNewFolderButton = true;
                if (saveDialog.ShowDialog() != DialogResult.OK)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                // FileMode.Create replaces any existing KSZLAKET.DBF in the chosen folder.
                Stream saveAs = File.Open(Path.Combine(saveDialog.SelectedPath, "KSZLAKET.DBF"), FileMode.Create);
                dbfFile.CopyTo(saveAs);
                saveAs.Close();

                MessageBox.Show("A KSZLAKET.DBF állomány mentésre került.", "Sikeres mentés", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Any exception from the request, the folder dialog or the file write lands here
                // and is shown with its message.
                MessageBox.Show("Hiba történt: " + ex.Message, "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor.Current = Cursors.Default;
                return;
            }

            Cursor.Current = Cursors.Default;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(accountingForm));
            headerPanel = new Panel();
            formTitleLbl = new Label();
            formLogo = new PictureBox();
            panel1 = new Panel();
            smallControlButton1 = new SmallControlButton();
            closeBtn = new SmallControlButton();
            customGroupBox2 = new CustomGroupBox();
            endDatePicker = new DateTimePicker();
            label1 = new Label();
            startDatePicker = new DateTimePicker();
            dateTypeBox = new ComboBox();
            label11 = new Label();
            label12 = new Label();
            penzforgalmiCheckBox = new CheckBox();
            headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(formLogo)).BeginInit();
            panel1.SuspendLayout();
            customGroupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // headerPanel
            // 
            headerPanel.BackgroundImage = Properties.Resources.header;
            headerPanel.Controls.Add(formTitleLbl);
            headerPanel.Controls.Add(formLogo);
            headerPanel.Dock = DockStyle.Top;
            headerPanel.Location = new Point(0, 0);
            headerPanel.Name = "headerPanel";
            headerPanel.Size = new Size(432, 65);
            headerPanel.TabIndex = 3;
            // 
            // formTitleLbl
            // 
            formTitleLbl.AutoSize = true;
            formTitleLbl.BackColor = Color.Transparent;
            formTitleLbl.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            formTitleLbl.Location = new Point(53, 21);
            formTitleLbl.Name = "formTitleLbl";
            formTitleLbl.Size = new Size(324, 24);
            formTitleLbl.TabIndex = 8;
            formTitleLbl.Text = "Feladás RLB könyvelő programba";
            // 
            // formLogo
            // 
            formLogo.BackColor = Color.Transparent;
            formLogo.Image = Properties.Resources.database32;
            formLogo.Location = new Point(15, 17);
            formLogo.Name = "formLogo";
            formLogo.Size = new Size(32, 32);
            formLogo.TabIndex = 7;
            formLogo.TabStop = false;
            // 
            // panel1
            // 
            panel1.BackgroundImage = Properties.Resources.footer60;
            panel1.Controls.Add(smallControlButton1);
            panel1.Controls.Add(closeBtn);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 187);
            panel1.Name = "panel1";
            panel1.Size = new Size(432, 60);
            panel1.TabIndex = 4;
            // 
            // smallControlButton1
            // 
            smallControlButton1.BackColor = Color.Transparent;
            smallControlButton1.ButtonImage = Properties.Resources.document_save16;
            smallControlButton1.ButtonText = "Adatok kimentése";
            smallControlButton1.HotKey = Keys.LButton | Keys.MButton |  Keys.Back | Keys.Control;
            smallControlButton1.Location = new Point(296, 6);
            smallControlButton1.MaximumSize = new Size(300, 50);
            smallControlButton1.MinimumSize = new Size(0, 50);
            smallControlButton1.Name = "smallControlButton1";
            smallControlButton1.Size = new Size(130, 50);
            smallControlButton1.TabIndex = 4;
            smallControlButton1.UseHotKey = true;
            smallControlButton1.ButtonClick += smallControlButton1_ButtonClick;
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
            closeBtn.TabIndex = 3;
            closeBtn.UseHotKey = true;
            closeBtn.ButtonClick += closeBtn_ButtonClick;
            // 
            // customGroupBox2
            // 
            customGroupBox2.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            customGroupBox2.Controls.Add(penzforgalmiCheckBox);
            customGroupBox2.Controls.Add(endDatePicker);
            customGroupBox2.Controls.Add(label1);
            customGroupBox2.Controls.Add(startDatePicker);
            customGroupBox2.Controls.Add(dateTypeBox);
            customGroupBox2.Controls.Add(label11);
            customGroupBox2.Controls.Add(label12);
            customGroupBox2.Dock = DockStyle.Fill;
            customGroupBox2.Location = new Point(0, 65);
            customGroupBox2.Name = "customGroupBox2";
            customGroupBox2.Size = new Size(432, 122);
            customGroupBox2.TabIndex = 37;
            // 
            // endDatePicker
            // 
            endDatePicker.Location = new Point(297, 43);
            endDatePicker.Name = "endDatePicker";
            endDatePicker.Size = new Size(121, 20);
            endDatePicker.TabIndex = 45;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(281, 46);
            label1.Margin = new Padding(3, 15, 3, 0);
            label1.Name = "label1";
            label1.Size = new Size(10, 13);
            label1.TabIndex = 44;
            label1.Text = "-";
            // 
            // startDatePicker
            // 
            startDatePicker.Location = new Point(154, 43);
            startDatePicker.Name = "startDatePicker";
            startDatePicker.Size = new Size(121, 20);
            startDatePicker.TabIndex = 43;
            // 
            // dateTypeBox
            // 
            dateTypeBox.DropDownStyle = ComboBoxStyle.DropDownList;
            dateTypeBox.FormattingEnabled = true;
            dateTypeBox.Location = new Point(154, 15);
            dateTypeBox.Name = "dateTypeBox";
            dateTypeBox.Size = new Size(121, 21);
            dateTypeBox.TabIndex = 41;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(12, 46);
            label11.Margin = new Padding(3, 15, 3, 0);
            label11.Name = "label11";
            label11.Size = new Size(94, 13);
            label11.TabIndex = 25;
            label11.Text = "Dátum intervallum:";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(12, 18);
            label12.Margin = new Padding(3, 15, 3, 0);
            label12.Name = "label12";
            label12.Size = new Size(74, 13);
            label12.TabIndex = 23;
            label12.Text = "Dátum típusa:";
            // 
            // penzforgalmiCheckBox
            // 
            penzforgalmiCheckBox.AutoSize = true;
            penzforgalmiCheckBox.Location = new Point(154, 73);
            penzforgalmiCheckBox.Name = "penzforgalmiCheckBox";
            penzforgalmiCheckBox.Size = new Size(140, 17);
            penzforgalmiCheckBox.TabIndex = 46;
            penzforgalmiCheckBox.Text = "Pénzforgalmi elszámolás";
            penzforgalmiCheckBox.UseVisualStyleBackColor = true;

            // 
            // accountingForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(432, 247);
            Controls.Add(customGroupBox2);
            Controls.Add(panel1);
            Controls.Add(headerPanel);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "accountingForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Feladás RLB könyvelő programba";
            headerPanel.ResumeLayout(false);
            headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(formLogo)).EndInit();
            panel1.ResumeLayout(false);
            customGroupBox2.ResumeLayout(false);
            customGroupBox2.PerformLayout();
            ResumeLayout(false);
        }
    }
}

/*
 * Lists the stored machine and serial pairs in a grid and lets the user ask the server for renewed
 * serials on ticked rows. The constructor copies each Settings.Serials row into the grid. The
 * renew button sends an "extend" request per ticked row and writes the returned serial and its
 * expiration date back into that row. OK closes with DialogResult.OK; exit closes without setting
 * it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Szamlazo
{
    public class LicenceForm : ExtendedForm
    {
        public LicenceForm()
        {
            InitializeComponent();
            foreach (DataRow row in Settings.Serials.Rows)
            {
                // Values follow the column order machine, serial, valid_until, renew; expiry stays
                // blank until a renewal fills it.
                serialsGrid.Rows.Add(new object[] {
                    row["machine"],
                    row["serial"],
                    "",
                    false
                });
            }
        }

        private void exitBtn_ButtonClick(object sender, System.EventArgs e)
        {
            Close();
        }

        private void loginBtn_ButtonClick(object sender, System.EventArgs e)
        {
            // Setting OK lets the caller tell confirmation apart from closing through the exit
            // button.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// A megújításra kijelölt gépek kulcsait egyenként kéri a szervertől ("extend"); az első
        /// sikertelen kérésnél megáll (a hibát az APIRequest jelzi).
        /// </summary>
        private void smallControlButton1_ButtonClick(object sender, System.EventArgs e)
        {
            // Commits a checkbox still in edit mode so the loop reads its ticked value.
            serialsGrid.EndEdit();
            foreach (DataGridViewRow row in serialsGrid.Rows)
            {
                // Convert.ToBoolean turns a null cell into false, so unticked rows are skipped.
                if (!System.Convert.ToBoolean(row.Cells["renew"].Value))
                    continue;
                Cursor = Cursors.WaitCursor;
                Dictionary<string, string> extendResult = HTTP.APIRequest("extend", new Dictionary<string, string>() { { "machine", row.Cells["machine"].Value.ToString() } }, true);
                Cursor = Cursors.Default;
                // On failure the loop stops: rows already renewed keep their new values and later
                // ticked rows stay ticked.
                if (extendResult == null)
                    return;
                Serial newSerial = new Serial(extendResult["serial"]);
                row.Cells["serial"].Value = newSerial.ToString();
                row.Cells["valid_until"].Value = newSerial.ExpirationDate.ToShortDateString();
                // Clearing the tick makes a second press skip rows already renewed.
                row.Cells["renew"].Value = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel2;
        private Szamlazo.HeaderButton helpBtn;
        private System.Windows.Forms.Label formTitle;
        private System.Windows.Forms.PictureBox formLogo;
        private System.Windows.Forms.Panel panel1;
        private Szamlazo.SmallControlButton smallControlButton1;
        private Szamlazo.SmallControlButton exitBtn;
        private Szamlazo.SmallControlButton loginBtn;
        private System.Windows.Forms.ImageList imageList1;
        private Szamlazo.ExtendedGridView serialsGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn machine;
        private System.Windows.Forms.DataGridViewTextBoxColumn serial;
        private System.Windows.Forms.DataGridViewTextBoxColumn valid_until;
        private System.Windows.Forms.DataGridViewCheckBoxColumn renew;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenceForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel2 = new System.Windows.Forms.Panel();
            this.helpBtn = new Szamlazo.HeaderButton();
            this.formTitle = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.smallControlButton1 = new Szamlazo.SmallControlButton();
            this.exitBtn = new Szamlazo.SmallControlButton();
            this.loginBtn = new Szamlazo.SmallControlButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.serialsGrid = new Szamlazo.ExtendedGridView();
            this.machine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.serial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valid_until = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.renew = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serialsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.panel2.Controls.Add(this.helpBtn);
            this.panel2.Controls.Add(this.formTitle);
            this.panel2.Controls.Add(this.formLogo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(879, 65);
            this.panel2.TabIndex = 14;
            // 
            // helpBtn
            // 
            this.helpBtn.BackColor = System.Drawing.Color.Transparent;
            this.helpBtn.ButtonImage = global::Szamlazo.Properties.Resources.consulting1;
            this.helpBtn.ButtonText = "Segítség";
            this.helpBtn.HotKey = System.Windows.Forms.Keys.F1;
            this.helpBtn.Location = new System.Drawing.Point(441, 6);
            this.helpBtn.MaximumSize = new System.Drawing.Size(300, 26);
            this.helpBtn.MinimumSize = new System.Drawing.Size(0, 25);
            this.helpBtn.Name = "helpBtn";
            this.helpBtn.Size = new System.Drawing.Size(101, 26);
            this.helpBtn.TabIndex = 16;
            this.helpBtn.UseHotKey = true;
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = System.Drawing.Color.Transparent;
            this.formTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new System.Drawing.Point(54, 21);
            this.formTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new System.Drawing.Size(151, 24);
            this.formTitle.TabIndex = 13;
            this.formTitle.Text = "Termékkulcsok";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.key_gold1;
            this.formLogo.Location = new System.Drawing.Point(15, 17);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 12;
            this.formLogo.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.panel1.Controls.Add(this.smallControlButton1);
            this.panel1.Controls.Add(this.exitBtn);
            this.panel1.Controls.Add(this.loginBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 614);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(879, 60);
            this.panel1.TabIndex = 15;
            // 
            // smallControlButton1
            // 
            this.smallControlButton1.BackColor = System.Drawing.Color.Transparent;
            this.smallControlButton1.ButtonImage = global::Szamlazo.Properties.Resources.next;
            this.smallControlButton1.ButtonText = "Megújítás kezdeményezése";
            this.smallControlButton1.HotKey = System.Windows.Forms.Keys.None;
            this.smallControlButton1.Location = new System.Drawing.Point(297, 6);
            this.smallControlButton1.MaximumSize = new System.Drawing.Size(300, 50);
            this.smallControlButton1.MinimumSize = new System.Drawing.Size(0, 50);
            this.smallControlButton1.Name = "smallControlButton1";
            this.smallControlButton1.Size = new System.Drawing.Size(175, 50);
            this.smallControlButton1.TabIndex = 3;
            this.smallControlButton1.UseHotKey = false;
            this.smallControlButton1.ButtonClick += new System.EventHandler(this.smallControlButton1_ButtonClick);
            // 
            // exitBtn
            // 
            this.exitBtn.BackColor = System.Drawing.Color.Transparent;
            this.exitBtn.ButtonImage = global::Szamlazo.Properties.Resources.logout2;
            this.exitBtn.ButtonText = "Kilépés";
            this.exitBtn.HotKey = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.exitBtn.Location = new System.Drawing.Point(5, 6);
            this.exitBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.exitBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.exitBtn.Name = "exitBtn";
            this.exitBtn.Size = new System.Drawing.Size(80, 50);
            this.exitBtn.TabIndex = 2;
            this.exitBtn.UseHotKey = true;
            this.exitBtn.ButtonClick += new System.EventHandler(this.exitBtn_ButtonClick);
            // 
            // loginBtn
            // 
            this.loginBtn.BackColor = System.Drawing.Color.Transparent;
            this.loginBtn.ButtonImage = global::Szamlazo.Properties.Resources.check;
            this.loginBtn.ButtonText = "OK";
            this.loginBtn.HotKey = System.Windows.Forms.Keys.Return;
            this.loginBtn.Location = new System.Drawing.Point(478, 6);
            this.loginBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.loginBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.loginBtn.Name = "loginBtn";
            this.loginBtn.Size = new System.Drawing.Size(64, 50);
            this.loginBtn.TabIndex = 0;
            this.loginBtn.UseHotKey = true;
            this.loginBtn.ButtonClick += new System.EventHandler(this.loginBtn_ButtonClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "key_gold.png");
            this.imageList1.Images.SetKeyName(1, "key_silver.png");
            // 
            // serialsGrid
            // 
            this.serialsGrid.AllowUserToAddRows = false;
            this.serialsGrid.AllowUserToDeleteRows = false;
            this.serialsGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(226)))), ((int)(((byte)(228)))));
            this.serialsGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.serialsGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.serialsGrid.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.serialsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.serialsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.machine,
            this.serial,
            this.valid_until,
            this.renew});
            this.serialsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serialsGrid.Location = new System.Drawing.Point(0, 65);
            this.serialsGrid.Name = "serialsGrid";
            this.serialsGrid.RowHeadersVisible = false;
            this.serialsGrid.Size = new System.Drawing.Size(879, 549);
            this.serialsGrid.TabIndex = 16;
            // 
            // machine
            // 
            this.machine.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.machine.FillWeight = 300F;
            this.machine.HeaderText = "Számítógépnév";
            this.machine.Name = "machine";
            // 
            // serial
            // 
            this.serial.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.serial.FillWeight = 300F;
            this.serial.HeaderText = "Termékkulcs";
            this.serial.Name = "serial";
            // 
            // valid_until
            // 
            this.valid_until.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.valid_until.FillWeight = 150F;
            this.valid_until.HeaderText = "Lejárat";
            this.valid_until.MinimumWidth = 100;
            this.valid_until.Name = "valid_until";
            // 
            // renew
            // 
            this.renew.HeaderText = "Megújítás";
            this.renew.MinimumWidth = 80;
            this.renew.Name = "renew";
            this.renew.Width = 80;
            // 
            // LicenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(879, 674);
            this.Controls.Add(this.serialsGrid);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LicenceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Termékkulcsok";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.serialsGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

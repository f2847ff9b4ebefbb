namespace Szamlazo.DBEngine
{
    partial class dbConnectForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dbConnectForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.sendRDBBtn = new SmallControlButton();
            this.smallControlButton3 = new SmallControlButton();
            this.exitBtn = new SmallControlButton();
            this.abortBtn = new SmallControlButton();
            this.saveBtn = new SmallControlButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mysqlLabel1 = new System.Windows.Forms.Label();
            this.rdbLabel1 = new System.Windows.Forms.Label();
            this.rdbLabel2 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.remoteMySQLGroup = new CustomGroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.connectionHashBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.mysqlGroup = new CustomGroupBox();
            this.mysqlDBBox = new System.Windows.Forms.TextBox();
            this.mysqlDBLabel = new System.Windows.Forms.Label();
            this.mysqlPassBox = new System.Windows.Forms.TextBox();
            this.mysqlPassLabel = new System.Windows.Forms.Label();
            this.mysqlUserBox = new System.Windows.Forms.TextBox();
            this.mysqlUserLabel = new System.Windows.Forms.Label();
            this.mysqlAdvancedBox = new System.Windows.Forms.CheckBox();
            this.portBox = new System.Windows.Forms.NumericUpDown();
            this.hostBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mysqlLabel2 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.formTitle = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.remoteMySQLGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.mysqlGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portBox)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.panel1.Controls.Add(this.sendRDBBtn);
            this.panel1.Controls.Add(this.smallControlButton3);
            this.panel1.Controls.Add(this.exitBtn);
            this.panel1.Controls.Add(this.abortBtn);
            this.panel1.Controls.Add(this.saveBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 397);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(544, 60);
            this.panel1.TabIndex = 1;
            // 
            // sendRDBBtn
            // 
            this.sendRDBBtn.BackColor = System.Drawing.Color.Transparent;
            this.sendRDBBtn.ButtonImage = global::Szamlazo.Properties.Resources.email;
            this.sendRDBBtn.ButtonText = "RDB kód elküldése e-mailben";
            this.sendRDBBtn.HotKey = System.Windows.Forms.Keys.None;
            this.sendRDBBtn.Location = new System.Drawing.Point(268, 6);
            this.sendRDBBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.sendRDBBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.sendRDBBtn.Name = "sendRDBBtn";
            this.sendRDBBtn.Size = new System.Drawing.Size(184, 50);
            this.sendRDBBtn.TabIndex = 20;
            this.sendRDBBtn.UseHotKey = false;
            this.sendRDBBtn.Visible = false;
            this.sendRDBBtn.ButtonClick += new System.EventHandler(this.sendRDBBtn_ButtonClick);
            // 
            // smallControlButton3
            // 
            this.smallControlButton3.BackColor = System.Drawing.Color.Transparent;
            this.smallControlButton3.ButtonImage = global::Szamlazo.Properties.Resources.consulting1;
            this.smallControlButton3.ButtonText = "Segítség kérése";
            this.smallControlButton3.HotKey = System.Windows.Forms.Keys.F1;
            this.smallControlButton3.Location = new System.Drawing.Point(92, 6);
            this.smallControlButton3.MaximumSize = new System.Drawing.Size(300, 50);
            this.smallControlButton3.MinimumSize = new System.Drawing.Size(0, 50);
            this.smallControlButton3.Name = "smallControlButton3";
            this.smallControlButton3.Size = new System.Drawing.Size(122, 50);
            this.smallControlButton3.TabIndex = 19;
            this.smallControlButton3.UseHotKey = true;
            this.smallControlButton3.ButtonClick += new System.EventHandler(this.smallControlButton3_ButtonClick);
            // 
            // exitBtn
            // 
            this.exitBtn.BackColor = System.Drawing.Color.Transparent;
            this.exitBtn.ButtonImage = global::Szamlazo.Properties.Resources.exit;
            this.exitBtn.ButtonText = "Kilépés";
            this.exitBtn.HotKey = System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4;
            this.exitBtn.Location = new System.Drawing.Point(6, 6);
            this.exitBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.exitBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.exitBtn.Name = "exitBtn";
            this.exitBtn.Size = new System.Drawing.Size(80, 50);
            this.exitBtn.TabIndex = 9;
            this.exitBtn.UseHotKey = true;
            this.exitBtn.ButtonClick += new System.EventHandler(this.exitBtn_ButtonClick);
            // 
            // abortBtn
            // 
            this.abortBtn.BackColor = System.Drawing.Color.Transparent;
            this.abortBtn.ButtonImage = global::Szamlazo.Properties.Resources.busy;
            this.abortBtn.ButtonText = "Mégse";
            this.abortBtn.Enabled = false;
            this.abortBtn.HotKey = System.Windows.Forms.Keys.Escape;
            this.abortBtn.Location = new System.Drawing.Point(6, 6);
            this.abortBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.abortBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.abortBtn.Name = "abortBtn";
            this.abortBtn.Size = new System.Drawing.Size(80, 50);
            this.abortBtn.TabIndex = 4;
            this.abortBtn.UseHotKey = true;
            this.abortBtn.ButtonClick += new System.EventHandler(this.abortBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.BackColor = System.Drawing.Color.Transparent;
            this.saveBtn.ButtonImage = global::Szamlazo.Properties.Resources.check;
            this.saveBtn.ButtonText = "Mentés";
            this.saveBtn.HotKey = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Return;
            this.saveBtn.Location = new System.Drawing.Point(458, 6);
            this.saveBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.saveBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(80, 50);
            this.saveBtn.TabIndex = 3;
            this.saveBtn.UseHotKey = true;
            this.saveBtn.ButtonClick += new System.EventHandler(this.saveButton_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.Controls.Add(this.mysqlLabel1);
            this.panel2.Controls.Add(this.rdbLabel1);
            this.panel2.Controls.Add(this.rdbLabel2);
            this.panel2.Controls.Add(this.linkLabel1);
            this.panel2.Controls.Add(this.remoteMySQLGroup);
            this.panel2.Controls.Add(this.mysqlGroup);
            this.panel2.Controls.Add(this.mysqlLabel2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 65);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(544, 332);
            this.panel2.TabIndex = 0;
            // 
            // mysqlLabel1
            // 
            this.mysqlLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.mysqlLabel1.Location = new System.Drawing.Point(155, 16);
            this.mysqlLabel1.Name = "mysqlLabel1";
            this.mysqlLabel1.Size = new System.Drawing.Size(376, 28);
            this.mysqlLabel1.TabIndex = 17;
            this.mysqlLabel1.Text = "Ön egyedi adatbázis kapcsolati beállítások megadását választotta. Kérjük töltse ki az alábbi mezőket.";
            this.mysqlLabel1.Visible = false;
            // 
            // rdbLabel1
            // 
            this.rdbLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rdbLabel1.Location = new System.Drawing.Point(155, 16);
            this.rdbLabel1.Name = "rdbLabel1";
            this.rdbLabel1.Size = new System.Drawing.Size(376, 28);
            this.rdbLabel1.TabIndex = 16;
            this.rdbLabel1.Text = "Kérjük az alábbi mezőben adja meg cége adatbázis kapcsolati kódját (RDB kód).";
            // 
            // rdbLabel2
            // 
            this.rdbLabel2.Location = new System.Drawing.Point(155, 60);
            this.rdbLabel2.Name = "rdbLabel2";
            this.rdbLabel2.Size = new System.Drawing.Size(376, 156);
            this.rdbLabel2.TabIndex = 14;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.LinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabel1.Location = new System.Drawing.Point(152, 309);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(145, 13);
            this.linkLabel1.TabIndex = 12;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "(Egyedi adatbázis kapcsolat.)";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // remoteMySQLGroup
            // 
            this.remoteMySQLGroup.Caption = "Adatok";
            this.remoteMySQLGroup.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.remoteMySQLGroup.Controls.Add(this.pictureBox1);
            this.remoteMySQLGroup.Controls.Add(this.connectionHashBox);
            this.remoteMySQLGroup.Controls.Add(this.label5);
            this.remoteMySQLGroup.Location = new System.Drawing.Point(148, 228);
            this.remoteMySQLGroup.Name = "remoteMySQLGroup";
            this.remoteMySQLGroup.Size = new System.Drawing.Size(386, 76);
            this.remoteMySQLGroup.TabIndex = 7;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(356, 43);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // connectionHashBox
            // 
            this.connectionHashBox.Location = new System.Drawing.Point(15, 41);
            this.connectionHashBox.MaxLength = 35;
            this.connectionHashBox.Name = "connectionHashBox";
            this.connectionHashBox.Size = new System.Drawing.Size(336, 20);
            this.connectionHashBox.TabIndex = 4;
            this.connectionHashBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.connectionHashBox.TextChanged += new System.EventHandler(this.connectionHashBox_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(158, 13);
            this.label5.TabIndex = 3;
            this.label5.Text = "Adatbázis kapcsolat kód (RDB):";
            // 
            // mysqlGroup
            // 
            this.mysqlGroup.Caption = "Kiszolgáló adatai";
            this.mysqlGroup.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.mysqlGroup.Controls.Add(this.mysqlDBBox);
            this.mysqlGroup.Controls.Add(this.mysqlDBLabel);
            this.mysqlGroup.Controls.Add(this.mysqlPassBox);
            this.mysqlGroup.Controls.Add(this.mysqlPassLabel);
            this.mysqlGroup.Controls.Add(this.mysqlUserBox);
            this.mysqlGroup.Controls.Add(this.mysqlUserLabel);
            this.mysqlGroup.Controls.Add(this.mysqlAdvancedBox);
            this.mysqlGroup.Controls.Add(this.portBox);
            this.mysqlGroup.Controls.Add(this.hostBox);
            this.mysqlGroup.Controls.Add(this.label3);
            this.mysqlGroup.Controls.Add(this.label2);
            this.mysqlGroup.Location = new System.Drawing.Point(148, 140);
            this.mysqlGroup.Name = "mysqlGroup";
            this.mysqlGroup.Size = new System.Drawing.Size(386, 164);
            this.mysqlGroup.TabIndex = 8;
            // 
            // mysqlDBBox
            // 
            this.mysqlDBBox.Location = new System.Drawing.Point(144, 131);
            this.mysqlDBBox.Name = "mysqlDBBox";
            this.mysqlDBBox.Size = new System.Drawing.Size(207, 20);
            this.mysqlDBBox.TabIndex = 12;
            // 
            // mysqlDBLabel
            // 
            this.mysqlDBLabel.AutoSize = true;
            this.mysqlDBLabel.Location = new System.Drawing.Point(8, 134);
            this.mysqlDBLabel.Name = "mysqlDBLabel";
            this.mysqlDBLabel.Size = new System.Drawing.Size(74, 13);
            this.mysqlDBLabel.TabIndex = 11;
            this.mysqlDBLabel.Text = "Adatbázisnév:";
            // 
            // mysqlPassBox
            // 
            this.mysqlPassBox.Location = new System.Drawing.Point(144, 105);
            this.mysqlPassBox.Name = "mysqlPassBox";
            this.mysqlPassBox.PasswordChar = '*';
            this.mysqlPassBox.Size = new System.Drawing.Size(207, 20);
            this.mysqlPassBox.TabIndex = 10;
            // 
            // mysqlPassLabel
            // 
            this.mysqlPassLabel.AutoSize = true;
            this.mysqlPassLabel.Location = new System.Drawing.Point(8, 108);
            this.mysqlPassLabel.Name = "mysqlPassLabel";
            this.mysqlPassLabel.Size = new System.Drawing.Size(36, 13);
            this.mysqlPassLabel.TabIndex = 9;
            this.mysqlPassLabel.Text = "Jelszó";
            // 
            // mysqlUserBox
            // 
            this.mysqlUserBox.Location = new System.Drawing.Point(144, 79);
            this.mysqlUserBox.Name = "mysqlUserBox";
            this.mysqlUserBox.Size = new System.Drawing.Size(207, 20);
            this.mysqlUserBox.TabIndex = 8;
            // 
            // mysqlUserLabel
            // 
            this.mysqlUserLabel.AutoSize = true;
            this.mysqlUserLabel.Location = new System.Drawing.Point(8, 82);
            this.mysqlUserLabel.Name = "mysqlUserLabel";
            this.mysqlUserLabel.Size = new System.Drawing.Size(84, 13);
            this.mysqlUserLabel.TabIndex = 7;
            this.mysqlUserLabel.Text = "Felhasználónév:";
            // 
            // mysqlAdvancedBox
            // 
            this.mysqlAdvancedBox.AutoSize = true;
            this.mysqlAdvancedBox.Location = new System.Drawing.Point(242, 48);
            this.mysqlAdvancedBox.Name = "mysqlAdvancedBox";
            this.mysqlAdvancedBox.Size = new System.Drawing.Size(113, 17);
            this.mysqlAdvancedBox.TabIndex = 6;
            this.mysqlAdvancedBox.Text = "Egyedi beállítások";
            this.mysqlAdvancedBox.UseVisualStyleBackColor = true;
            this.mysqlAdvancedBox.CheckedChanged += new System.EventHandler(this.UpdateControls);
            // 
            // portBox
            // 
            this.portBox.Location = new System.Drawing.Point(145, 46);
            this.portBox.Maximum = new decimal(new int[] { 65536, 0, 0, 0 });
            this.portBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.portBox.Name = "portBox";
            this.portBox.Size = new System.Drawing.Size(70, 20);
            this.portBox.TabIndex = 4;
            this.portBox.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // hostBox
            // 
            this.hostBox.Location = new System.Drawing.Point(144, 19);
            this.hostBox.Name = "hostBox";
            this.hostBox.Size = new System.Drawing.Size(207, 20);
            this.hostBox.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Port:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(113, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "IP cím vagy hosztnév:";
            // 
            // mysqlLabel2
            // 
            this.mysqlLabel2.Location = new System.Drawing.Point(155, 60);
            this.mysqlLabel2.Name = "mysqlLabel2";
            this.mysqlLabel2.Size = new System.Drawing.Size(376, 56);
            this.mysqlLabel2.TabIndex = 18;
            this.mysqlLabel2.Text = "Ha nem rendelkezik a szükséges adatokkal, kérjük válassza az RDB kapcsolat opciót, vagy lépjen kapcsolatba velünk a segítség kérése menüpontban található elérhetőségeink egyikén.";
            this.mysqlLabel2.Visible = false;
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 1;
            this.toolTip.AutoPopDelay = 0;
            this.toolTip.InitialDelay = 1;
            this.toolTip.ReshowDelay = 0;
            this.toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            this.toolTip.ToolTipTitle = "Hiba";
            this.toolTip.UseAnimation = false;
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.panel3.Controls.Add(this.formTitle);
            this.panel3.Controls.Add(this.formLogo);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(544, 65);
            this.panel3.TabIndex = 8;
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = System.Drawing.Color.Transparent;
            this.formTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new System.Drawing.Point(54, 21);
            this.formTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new System.Drawing.Size(193, 24);
            this.formTitle.TabIndex = 13;
            this.formTitle.Text = "Adatbázis kapcsolat";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.settings32;
            this.formLogo.Location = new System.Drawing.Point(15, 17);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 12;
            this.formLogo.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(12, 79);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(120, 102);
            this.pictureBox2.TabIndex = 15;
            this.pictureBox2.TabStop = false;
            // 
            // dbConnectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 457);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dbConnectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kapcsolódás az adatbázishoz";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DBConnect_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DBConnect_FormClosed);
            this.Load += new System.EventHandler(this.DBConnect_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.remoteMySQLGroup.ResumeLayout(false);
            this.remoteMySQLGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.mysqlGroup.ResumeLayout(false);
            this.mysqlGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portBox)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolTip toolTip;
        private CustomGroupBox mysqlGroup;
        private CustomGroupBox remoteMySQLGroup;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox connectionHashBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown portBox;
        private System.Windows.Forms.TextBox hostBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private SmallControlButton abortBtn;
        private SmallControlButton saveBtn;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label formTitle;
        private System.Windows.Forms.PictureBox formLogo;
        private SmallControlButton exitBtn;
        private System.Windows.Forms.CheckBox mysqlAdvancedBox;
        private System.Windows.Forms.TextBox mysqlDBBox;
        private System.Windows.Forms.Label mysqlDBLabel;
        private System.Windows.Forms.TextBox mysqlPassBox;
        private System.Windows.Forms.Label mysqlPassLabel;
        private System.Windows.Forms.TextBox mysqlUserBox;
        private System.Windows.Forms.Label mysqlUserLabel;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label rdbLabel1;
        private System.Windows.Forms.Label rdbLabel2;
        private System.Windows.Forms.Label mysqlLabel2;
        private System.Windows.Forms.Label mysqlLabel1;
        private SmallControlButton smallControlButton3;
        private SmallControlButton sendRDBBtn;
    }
}

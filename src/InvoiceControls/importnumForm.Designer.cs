namespace Szamlazo.InvoiceControls
{
    partial class importnumForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(importnumForm));
            this.headerPanel = new System.Windows.Forms.Panel();
            this.formTitleLbl = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.closeBtn = new Szamlazo.SmallControlButton();
            this.addBtn = new Szamlazo.SmallControlButton();
            this.label22 = new System.Windows.Forms.Label();
            this.customGroupBox1 = new Szamlazo.CustomGroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.otherBox = new System.Windows.Forms.TextBox();
            this.ejBox = new System.Windows.Forms.TextBox();
            this.ktBox = new System.Windows.Forms.TextBox();
            this.cskBox = new System.Windows.Forms.TextBox();
            this.ahkBox = new System.Windows.Forms.TextBox();
            this.knBox = new System.Windows.Forms.TextBox();
            this.szjBox = new System.Windows.Forms.TextBox();
            this.vtszBox = new System.Windows.Forms.TextBox();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.panel1.SuspendLayout();
            this.customGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.headerPanel.Controls.Add(this.formTitleLbl);
            this.headerPanel.Controls.Add(this.formLogo);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(443, 65);
            this.headerPanel.TabIndex = 1;
            // 
            // formTitleLbl
            // 
            this.formTitleLbl.AutoSize = true;
            this.formTitleLbl.BackColor = System.Drawing.Color.Transparent;
            this.formTitleLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitleLbl.Location = new System.Drawing.Point(53, 21);
            this.formTitleLbl.Name = "formTitleLbl";
            this.formTitleLbl.Size = new System.Drawing.Size(285, 24);
            this.formTitleLbl.TabIndex = 8;
            this.formTitleLbl.Text = "Besorolási számok megadása";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.product32;
            this.formLogo.Location = new System.Drawing.Point(15, 17);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 7;
            this.formLogo.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.panel1.Controls.Add(this.closeBtn);
            this.panel1.Controls.Add(this.addBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 349);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(443, 60);
            this.panel1.TabIndex = 2;
            // 
            // closeBtn
            // 
            this.closeBtn.BackColor = System.Drawing.Color.Transparent;
            this.closeBtn.ButtonImage = global::Szamlazo.Properties.Resources.exit;
            this.closeBtn.ButtonText = "Bezár";
            this.closeBtn.HotKey = System.Windows.Forms.Keys.Escape;
            this.closeBtn.Location = new System.Drawing.Point(6, 6);
            this.closeBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.closeBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(80, 50);
            this.closeBtn.TabIndex = 3;
            this.closeBtn.UseHotKey = true;
            this.closeBtn.ButtonClick += new System.EventHandler(this.closeBtn_ButtonClick);
            // 
            // addBtn
            // 
            this.addBtn.BackColor = System.Drawing.Color.Transparent;
            this.addBtn.ButtonImage = global::Szamlazo.Properties.Resources.check;
            this.addBtn.ButtonText = "Mentés";
            this.addBtn.HotKey = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.Control)));
            this.addBtn.Location = new System.Drawing.Point(354, 6);
            this.addBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.addBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(83, 50);
            this.addBtn.TabIndex = 0;
            this.addBtn.UseHotKey = true;
            this.addBtn.ButtonClick += new System.EventHandler(this.addBtn_ButtonClick);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(12, 22);
            this.label22.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(120, 13);
            this.label22.TabIndex = 4;
            this.label22.Text = "VTSZ / Vámtarifa szám:";
            // 
            // customGroupBox1
            // 
            this.customGroupBox1.Caption = "Besorolási számok";
            this.customGroupBox1.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox1.Controls.Add(this.otherBox);
            this.customGroupBox1.Controls.Add(this.label8);
            this.customGroupBox1.Controls.Add(this.ejBox);
            this.customGroupBox1.Controls.Add(this.label7);
            this.customGroupBox1.Controls.Add(this.ktBox);
            this.customGroupBox1.Controls.Add(this.label6);
            this.customGroupBox1.Controls.Add(this.cskBox);
            this.customGroupBox1.Controls.Add(this.label5);
            this.customGroupBox1.Controls.Add(this.ahkBox);
            this.customGroupBox1.Controls.Add(this.label4);
            this.customGroupBox1.Controls.Add(this.knBox);
            this.customGroupBox1.Controls.Add(this.label3);
            this.customGroupBox1.Controls.Add(this.szjBox);
            this.customGroupBox1.Controls.Add(this.label1);
            this.customGroupBox1.Controls.Add(this.vtszBox);
            this.customGroupBox1.Controls.Add(this.label22);
            this.customGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customGroupBox1.Location = new System.Drawing.Point(0, 65);
            this.customGroupBox1.Name = "customGroupBox1";
            this.customGroupBox1.Size = new System.Drawing.Size(443, 284);
            this.customGroupBox1.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 154);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(183, 13);
            this.label5.TabIndex = 29;
            this.label5.Text = "CSK / Csomagolószer-katalógus kód:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 121);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(186, 13);
            this.label4.TabIndex = 27;
            this.label4.Text = "AHK / Adminisztratív hivatkozási kód:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 88);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(193, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "KN / KN kód (kombinált nómenklatúra):";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 55);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(163, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "SZJ / Szolgáltatás jegyzék szám:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 253);
            this.label8.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 13);
            this.label8.TabIndex = 35;
            this.label8.Text = "Egyéb termékkód:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 220);
            this.label7.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(141, 13);
            this.label7.TabIndex = 33;
            this.label7.Text = "EJ / Építményjegyzék szám:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 187);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(171, 13);
            this.label6.TabIndex = 31;
            this.label6.Text = "KT / Környezetvédelmi termékkód:";
            // 
            // otherBox
            // 
            this.otherBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.otherBox.Location = new System.Drawing.Point(211, 250);
            this.otherBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.otherBox.MaxLength = 30;
            this.otherBox.Name = "otherBox";
            this.otherBox.Size = new System.Drawing.Size(220, 20);
            this.otherBox.TabIndex = 34;
            this.otherBox.TextChanged += new System.EventHandler(this.Filter_TextChanged);
            // 
            // ejBox
            // 
            this.ejBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ejBox.Location = new System.Drawing.Point(211, 217);
            this.ejBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.ejBox.MaxLength = 30;
            this.ejBox.Name = "ejBox";
            this.ejBox.Size = new System.Drawing.Size(220, 20);
            this.ejBox.TabIndex = 32;
            this.ejBox.TextChanged += new System.EventHandler(this.Filter_TextChanged);
            // 
            // ktBox
            // 
            this.ktBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ktBox.Location = new System.Drawing.Point(211, 184);
            this.ktBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.ktBox.MaxLength = 30;
            this.ktBox.Name = "ktBox";
            this.ktBox.Size = new System.Drawing.Size(220, 20);
            this.ktBox.TabIndex = 30;
            this.ktBox.TextChanged += new System.EventHandler(this.Filter_TextChanged);
            // 
            // cskBox
            // 
            this.cskBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.cskBox.Location = new System.Drawing.Point(211, 151);
            this.cskBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.cskBox.MaxLength = 30;
            this.cskBox.Name = "cskBox";
            this.cskBox.Size = new System.Drawing.Size(220, 20);
            this.cskBox.TabIndex = 28;
            this.cskBox.TextChanged += new System.EventHandler(this.Filter_TextChanged);
            // 
            // ahkBox
            // 
            this.ahkBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ahkBox.Location = new System.Drawing.Point(211, 118);
            this.ahkBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.ahkBox.MaxLength = 30;
            this.ahkBox.Name = "ahkBox";
            this.ahkBox.Size = new System.Drawing.Size(220, 20);
            this.ahkBox.TabIndex = 26;
            this.ahkBox.TextChanged += new System.EventHandler(this.Filter_TextChanged);
            // 
            // knBox
            // 
            this.knBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.knBox.Location = new System.Drawing.Point(211, 85);
            this.knBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.knBox.MaxLength = 30;
            this.knBox.Name = "knBox";
            this.knBox.Size = new System.Drawing.Size(220, 20);
            this.knBox.TabIndex = 24;
            this.knBox.TextChanged += new System.EventHandler(this.Filter_TextChanged);
            // 
            // szjBox
            // 
            this.szjBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.szjBox.Location = new System.Drawing.Point(211, 52);
            this.szjBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.szjBox.MaxLength = 30;
            this.szjBox.Name = "szjBox";
            this.szjBox.Size = new System.Drawing.Size(220, 20);
            this.szjBox.TabIndex = 22;
            this.szjBox.TextChanged += new System.EventHandler(this.Filter_TextChanged);
            // 
            // vtszBox
            // 
            this.vtszBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.vtszBox.Location = new System.Drawing.Point(211, 19);
            this.vtszBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.vtszBox.MaxLength = 30;
            this.vtszBox.Name = "vtszBox";
            this.vtszBox.Size = new System.Drawing.Size(220, 20);
            this.vtszBox.TabIndex = 0;
            this.vtszBox.TextChanged += new System.EventHandler(this.Filter_TextChanged);
            // 
            // importnumForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 409);
            this.Controls.Add(this.customGroupBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.headerPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "importnumForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Besorolási számok megadása...";
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.customGroupBox1.ResumeLayout(false);
            this.customGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label formTitleLbl;
        private System.Windows.Forms.PictureBox formLogo;
        private System.Windows.Forms.Panel panel1;
        private SmallControlButton closeBtn;
        private SmallControlButton addBtn;
        private System.Windows.Forms.Label label22;
        private CustomGroupBox customGroupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox otherBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox ejBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox ktBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox cskBox;
        private System.Windows.Forms.TextBox ahkBox;
        private System.Windows.Forms.TextBox knBox;
        private System.Windows.Forms.TextBox szjBox;
        private System.Windows.Forms.TextBox vtszBox;
    }
}

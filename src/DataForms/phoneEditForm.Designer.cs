namespace Szamlazo.DataForms
{
    partial class phoneEditForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(phoneEditForm));
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.customGroupBox1 = new CustomGroupBox();
            this.phoneNumberBox = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.saveBtn = new SmallControlButton();
            this.closeBtn = new SmallControlButton();
            this.addBtn = new SmallControlButton();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.formTitleLbl = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.customGroupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // customGroupBox1
            // 
            this.customGroupBox1.Caption = "Előfizetés";
            this.customGroupBox1.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox1.Controls.Add(this.phoneNumberBox);
            this.customGroupBox1.Controls.Add(this.label22);
            this.customGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customGroupBox1.Location = new System.Drawing.Point(0, 65);
            this.customGroupBox1.Name = "customGroupBox1";
            this.customGroupBox1.Size = new System.Drawing.Size(295, 54);
            this.customGroupBox1.TabIndex = 2;
            // 
            // phoneNumberBox
            // 
            this.phoneNumberBox.Location = new System.Drawing.Point(116, 19);
            this.phoneNumberBox.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.phoneNumberBox.MaxLength = 20;
            this.phoneNumberBox.Name = "phoneNumberBox";
            this.phoneNumberBox.Size = new System.Drawing.Size(162, 20);
            this.phoneNumberBox.TabIndex = 0;
            this.phoneNumberBox.TextChanged += new System.EventHandler(this.validate);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(12, 22);
            this.label22.Margin = new System.Windows.Forms.Padding(3, 15, 3, 0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(70, 13);
            this.label22.TabIndex = 4;
            this.label22.Text = "Telefonszám:";
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.panel1.Controls.Add(this.saveBtn);
            this.panel1.Controls.Add(this.closeBtn);
            this.panel1.Controls.Add(this.addBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 119);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(295, 60);
            this.panel1.TabIndex = 3;
            // 
            // saveBtn
            // 
            this.saveBtn.BackColor = System.Drawing.Color.Transparent;
            this.saveBtn.ButtonImage = global::Szamlazo.Properties.Resources.check;
            this.saveBtn.ButtonText = "Mentés";
            this.saveBtn.Enabled = false;
            this.saveBtn.HotKey = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Enter;
            this.saveBtn.Location = new System.Drawing.Point(208, 6);
            this.saveBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.saveBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(81, 50);
            this.saveBtn.TabIndex = 4;
            this.saveBtn.UseHotKey = true;
            this.saveBtn.Visible = false;
            this.saveBtn.ButtonClick += new System.EventHandler(this.saveBtn_ButtonClick);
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
            this.addBtn.ButtonImage = global::Szamlazo.Properties.Resources.plus;
            this.addBtn.ButtonText = "Hozzáad";
            this.addBtn.HotKey = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Enter;
            this.addBtn.Location = new System.Drawing.Point(203, 6);
            this.addBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.addBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(86, 50);
            this.addBtn.TabIndex = 0;
            this.addBtn.UseHotKey = true;
            this.addBtn.ButtonClick += new System.EventHandler(this.addBtn_ButtonClick);
            // 
            // headerPanel
            // 
            this.headerPanel.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.headerPanel.Controls.Add(this.formTitleLbl);
            this.headerPanel.Controls.Add(this.formLogo);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(295, 65);
            this.headerPanel.TabIndex = 1;
            // 
            // formTitleLbl
            // 
            this.formTitleLbl.AutoSize = true;
            this.formTitleLbl.BackColor = System.Drawing.Color.Transparent;
            this.formTitleLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitleLbl.Location = new System.Drawing.Point(53, 21);
            this.formTitleLbl.Name = "formTitleLbl";
            this.formTitleLbl.Size = new System.Drawing.Size(123, 24);
            this.formTitleLbl.TabIndex = 8;
            this.formTitleLbl.Text = "Új előfizetés";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.plus_dialog;
            this.formLogo.Location = new System.Drawing.Point(15, 17);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 7;
            this.formLogo.TabStop = false;
            // 
            // phoneEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(295, 179);
            this.Controls.Add(this.customGroupBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.headerPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "phoneEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Előfizetés módosítása";
            this.customGroupBox1.ResumeLayout(false);
            this.customGroupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label formTitleLbl;
        private System.Windows.Forms.PictureBox formLogo;
        private System.Windows.Forms.Panel panel1;
        private SmallControlButton closeBtn;
        private SmallControlButton addBtn;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox phoneNumberBox;
        private CustomGroupBox customGroupBox1;
        private SmallControlButton saveBtn;
        private System.Windows.Forms.ToolTip toolTip;
    }
}

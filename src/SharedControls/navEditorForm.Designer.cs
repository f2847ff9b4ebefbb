namespace Szamlazo.SharedControls
{
    partial class navEditorForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(navEditorForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.smallControlButton2 = new SmallControlButton();
            this.smallControlButton1 = new SmallControlButton();
            this.addBtn = new SmallControlButton();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.formTitleLbl = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.panel1.Controls.Add(this.smallControlButton2);
            this.panel1.Controls.Add(this.smallControlButton1);
            this.panel1.Controls.Add(this.addBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 446);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(651, 60);
            this.panel1.TabIndex = 3;
            // 
            // smallControlButton2
            // 
            this.smallControlButton2.BackColor = System.Drawing.Color.Transparent;
            this.smallControlButton2.ButtonImage = global::Szamlazo.Properties.Resources.exit;
            this.smallControlButton2.ButtonText = "Bezár";
            this.smallControlButton2.HotKey = System.Windows.Forms.Keys.Escape;
            this.smallControlButton2.Location = new System.Drawing.Point(6, 6);
            this.smallControlButton2.MaximumSize = new System.Drawing.Size(300, 50);
            this.smallControlButton2.MinimumSize = new System.Drawing.Size(0, 50);
            this.smallControlButton2.Name = "smallControlButton2";
            this.smallControlButton2.Size = new System.Drawing.Size(75, 50);
            this.smallControlButton2.TabIndex = 2;
            this.smallControlButton2.UseHotKey = true;
            this.smallControlButton2.ButtonClick += new System.EventHandler(this.smallControlButton2_ButtonClick);
            // 
            // smallControlButton1
            // 
            this.smallControlButton1.BackColor = System.Drawing.Color.Transparent;
            this.smallControlButton1.ButtonImage = global::Szamlazo.Properties.Resources.publish16;
            this.smallControlButton1.ButtonText = "Előnézet";
            this.smallControlButton1.HotKey = System.Windows.Forms.Keys.F3;
            this.smallControlButton1.Location = new System.Drawing.Point(471, 6);
            this.smallControlButton1.MaximumSize = new System.Drawing.Size(300, 50);
            this.smallControlButton1.MinimumSize = new System.Drawing.Size(0, 50);
            this.smallControlButton1.Name = "smallControlButton1";
            this.smallControlButton1.Size = new System.Drawing.Size(87, 50);
            this.smallControlButton1.TabIndex = 1;
            this.smallControlButton1.UseHotKey = true;
            this.smallControlButton1.ButtonClick += new System.EventHandler(this.smallControlButton1_ButtonClick);
            // 
            // addBtn
            // 
            this.addBtn.BackColor = System.Drawing.Color.Transparent;
            this.addBtn.ButtonImage = global::Szamlazo.Properties.Resources.check;
            this.addBtn.ButtonText = "Elfogad";
            this.addBtn.HotKey = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Enter)));
            this.addBtn.Location = new System.Drawing.Point(564, 6);
            this.addBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.addBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(81, 50);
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
            this.headerPanel.Size = new System.Drawing.Size(651, 65);
            this.headerPanel.TabIndex = 4;
            // 
            // formTitleLbl
            // 
            this.formTitleLbl.AutoSize = true;
            this.formTitleLbl.BackColor = System.Drawing.Color.Transparent;
            this.formTitleLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitleLbl.Location = new System.Drawing.Point(53, 21);
            this.formTitleLbl.Name = "formTitleLbl";
            this.formTitleLbl.Size = new System.Drawing.Size(128, 24);
            this.formTitleLbl.TabIndex = 8;
            this.formTitleLbl.Text = "Extra Adatok";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.navData;
            this.formLogo.Location = new System.Drawing.Point(15, 17);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 7;
            this.formLogo.TabStop = false;
            // 
            // mainPanel
            // 
            this.mainPanel.AutoScroll = true;
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 65);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(2);
            this.mainPanel.Size = new System.Drawing.Size(651, 381);
            this.mainPanel.TabIndex = 5;
            // 
            // navEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(651, 506);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(667, 800);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(667, 100);
            this.Name = "navEditorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Extra Adatok";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.navEditorForm_FormClosing);
            this.panel1.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private SmallControlButton addBtn;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label formTitleLbl;
        private System.Windows.Forms.PictureBox formLogo;
        private System.Windows.Forms.Panel mainPanel;
        private SmallControlButton smallControlButton1;
        private SmallControlButton smallControlButton2;
    }
}

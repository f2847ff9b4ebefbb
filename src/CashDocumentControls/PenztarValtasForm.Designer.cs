using Szamlazo.Properties;
namespace Szamlazo.CashDocumentControls
{
    partial class PenztarValtasForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PenztarValtasForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.exitBtn = new Szamlazo.SmallControlButton();
            this.loginBtn = new Szamlazo.SmallControlButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.helpBtn = new Szamlazo.HeaderButton();
            this.formTitle = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.cashregGroupBox = new Szamlazo.CustomGroupBox();
            this.cashregRefreshButton = new System.Windows.Forms.Button();
            this.cashregLabel = new System.Windows.Forms.Label();
            this.cashregComboBox = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.cashregGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.panel1.Controls.Add(this.exitBtn);
            this.panel1.Controls.Add(this.loginBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 149);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(408, 60);
            this.panel1.TabIndex = 5;
            // 
            // exitBtn
            // 
            this.exitBtn.BackColor = System.Drawing.Color.Transparent;
            this.exitBtn.ButtonImage = global::Szamlazo.Properties.Resources.exit;
            this.exitBtn.ButtonText = "Mégsem";
            this.exitBtn.HotKey = System.Windows.Forms.Keys.Escape;
            this.exitBtn.Location = new System.Drawing.Point(5, 7);
            this.exitBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.exitBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.exitBtn.Name = "exitBtn";
            this.exitBtn.Size = new System.Drawing.Size(83, 50);
            this.exitBtn.TabIndex = 2;
            this.exitBtn.UseHotKey = true;
            this.exitBtn.ButtonClick += new System.EventHandler(this.exitBtn_ButtonClick);
            // 
            // loginBtn
            // 
            this.loginBtn.BackColor = System.Drawing.Color.Transparent;
            this.loginBtn.ButtonImage = global::Szamlazo.Properties.Resources.check;
            this.loginBtn.ButtonText = "Kiválaszt";
            this.loginBtn.HotKey = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.Control))));
            this.loginBtn.Location = new System.Drawing.Point(314, 7);
            this.loginBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.loginBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.loginBtn.Name = "loginBtn";
            this.loginBtn.Size = new System.Drawing.Size(88, 50);
            this.loginBtn.TabIndex = 0;
            this.loginBtn.UseHotKey = true;
            this.loginBtn.ButtonClick += new System.EventHandler(this.loginBtn_ButtonClick);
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
            this.panel2.Size = new System.Drawing.Size(408, 65);
            this.panel2.TabIndex = 6;
            // 
            // helpBtn
            // 
            this.helpBtn.BackColor = System.Drawing.Color.Transparent;
            this.helpBtn.ButtonImage = global::Szamlazo.Properties.Resources.consulting1;
            this.helpBtn.ButtonText = "Segítség";
            this.helpBtn.HotKey = System.Windows.Forms.Keys.F1;
            this.helpBtn.Location = new System.Drawing.Point(301, 6);
            this.helpBtn.MaximumSize = new System.Drawing.Size(300, 26);
            this.helpBtn.MinimumSize = new System.Drawing.Size(0, 25);
            this.helpBtn.Name = "helpBtn";
            this.helpBtn.Size = new System.Drawing.Size(101, 26);
            this.helpBtn.TabIndex = 16;
            this.helpBtn.UseHotKey = true;
            this.helpBtn.ButtonClick += new System.EventHandler(this.helpBtn_ButtonClick);
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = System.Drawing.Color.Transparent;
            this.formTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new System.Drawing.Point(54, 21);
            this.formTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new System.Drawing.Size(132, 24);
            this.formTitle.TabIndex = 13;
            this.formTitle.Text = "Pénztárváltás";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.cash_register32;
            this.formLogo.Location = new System.Drawing.Point(15, 17);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 12;
            this.formLogo.TabStop = false;
            // 
            // cashregGroupBox
            // 
            this.cashregGroupBox.Caption = "Kérem, válassza ki az aktív pénztárat:";
            this.cashregGroupBox.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cashregGroupBox.Controls.Add(this.cashregRefreshButton);
            this.cashregGroupBox.Controls.Add(this.cashregLabel);
            this.cashregGroupBox.Controls.Add(this.cashregComboBox);
            this.cashregGroupBox.Location = new System.Drawing.Point(5, 71);
            this.cashregGroupBox.Name = "cashregGroupBox";
            this.cashregGroupBox.Size = new System.Drawing.Size(397, 70);
            this.cashregGroupBox.TabIndex = 7;
            this.cashregGroupBox.Visible = false;
            // 
            // cashregRefreshButton
            // 
            this.cashregRefreshButton.Image = global::Szamlazo.Properties.Resources.refresh;
            this.cashregRefreshButton.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cashregRefreshButton.Location = new System.Drawing.Point(358, 31);
            this.cashregRefreshButton.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.cashregRefreshButton.Name = "cashregRefreshButton";
            this.cashregRefreshButton.Size = new System.Drawing.Size(24, 23);
            this.cashregRefreshButton.TabIndex = 1;
            this.cashregRefreshButton.UseVisualStyleBackColor = false;
            this.cashregRefreshButton.Click += new System.EventHandler(this.cashregRefreshButton_Click);
            // 
            // cashregLabel
            // 
            this.cashregLabel.AutoSize = true;
            this.cashregLabel.Location = new System.Drawing.Point(109, 35);
            this.cashregLabel.Name = "cashregLabel";
            this.cashregLabel.Size = new System.Drawing.Size(46, 13);
            this.cashregLabel.TabIndex = 9;
            this.cashregLabel.Text = "Pénztár:";
            // 
            // cashregComboBox
            // 
            this.cashregComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cashregComboBox.FormattingEnabled = true;
            this.cashregComboBox.Location = new System.Drawing.Point(164, 32);
            this.cashregComboBox.Name = "cashregComboBox";
            this.cashregComboBox.Size = new System.Drawing.Size(191, 21);
            this.cashregComboBox.TabIndex = 0;
            // 
            // PenztarValtasForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(408, 209);
            this.Controls.Add(this.cashregGroupBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PenztarValtasForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pénztárváltás";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.cashregGroupBox.ResumeLayout(false);
            this.cashregGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label formTitle;
        private System.Windows.Forms.PictureBox formLogo;
        private CustomGroupBox cashregGroupBox;
        private System.Windows.Forms.Label cashregLabel;
        private System.Windows.Forms.ComboBox cashregComboBox;
        private SmallControlButton exitBtn;
        private SmallControlButton loginBtn;
        private HeaderButton helpBtn;
        private System.Windows.Forms.Button cashregRefreshButton;
        private Microsoft.Win32.RegistryKey regkey;
        private System.Data.DataSet penztarakDataSet;
    }
}

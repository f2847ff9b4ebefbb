namespace Szamlazo.CashDocumentControls
{
    partial class SelectPenztarForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPenztarForm));
            this.panel2 = new System.Windows.Forms.Panel();
            this.formTitle = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.exitBtn = new Szamlazo.SmallControlButton();
            this.selectBtn = new Szamlazo.SmallControlButton();
            this.cashregGroupBox = new Szamlazo.CustomGroupBox();
            this.penztarRefreshButton = new System.Windows.Forms.Button();
            this.cashregLabel = new System.Windows.Forms.Label();
            this.penztarComboBox = new System.Windows.Forms.ComboBox();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.panel1.SuspendLayout();
            this.cashregGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.panel2.Controls.Add(this.formTitle);
            this.panel2.Controls.Add(this.formLogo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(408, 65);
            this.panel2.TabIndex = 7;
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = System.Drawing.Color.Transparent;
            this.formTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new System.Drawing.Point(54, 21);
            this.formTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new System.Drawing.Size(195, 24);
            this.formTitle.TabIndex = 13;
            this.formTitle.Text = "Pénztár kiválasztása";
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
            // panel1
            // 
            this.panel1.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.panel1.Controls.Add(this.exitBtn);
            this.panel1.Controls.Add(this.selectBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 149);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(408, 60);
            this.panel1.TabIndex = 8;
            // 
            // exitBtn
            // 
            this.exitBtn.BackColor = System.Drawing.Color.Transparent;
            this.exitBtn.ButtonImage = global::Szamlazo.Properties.Resources.exit;
            this.exitBtn.ButtonText = "Ne generáljon bizonylatot";
            this.exitBtn.HotKey = System.Windows.Forms.Keys.Escape;
            this.exitBtn.Location = new System.Drawing.Point(145, 7);
            this.exitBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.exitBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.exitBtn.Name = "exitBtn";
            this.exitBtn.Size = new System.Drawing.Size(163, 50);
            this.exitBtn.TabIndex = 2;
            this.exitBtn.UseHotKey = true;
            this.exitBtn.ButtonClick += new System.EventHandler(this.exitBtn_ButtonClick);
            // 
            // selectBtn
            // 
            this.selectBtn.BackColor = System.Drawing.Color.Transparent;
            this.selectBtn.ButtonImage = global::Szamlazo.Properties.Resources.check;
            this.selectBtn.ButtonText = "Kiválaszt";
            this.selectBtn.HotKey = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Enter)));
            this.selectBtn.Location = new System.Drawing.Point(314, 7);
            this.selectBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.selectBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.selectBtn.Name = "selectBtn";
            this.selectBtn.Size = new System.Drawing.Size(88, 50);
            this.selectBtn.TabIndex = 0;
            this.selectBtn.UseHotKey = true;
            this.selectBtn.ButtonClick += new System.EventHandler(this.selectBtn_ButtonClick);
            // 
            // cashregGroupBox
            // 
            this.cashregGroupBox.Caption = "Kérem, válassza ki, melyik pénztárba generálódjon a bizonylat:";
            this.cashregGroupBox.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.cashregGroupBox.Controls.Add(this.penztarRefreshButton);
            this.cashregGroupBox.Controls.Add(this.cashregLabel);
            this.cashregGroupBox.Controls.Add(this.penztarComboBox);
            this.cashregGroupBox.Location = new System.Drawing.Point(6, 69);
            this.cashregGroupBox.Name = "cashregGroupBox";
            this.cashregGroupBox.Size = new System.Drawing.Size(397, 70);
            this.cashregGroupBox.TabIndex = 9;
            // 
            // penztarRefreshButton
            // 
            this.penztarRefreshButton.Image = global::Szamlazo.Properties.Resources.refresh;
            this.penztarRefreshButton.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.penztarRefreshButton.Location = new System.Drawing.Point(358, 31);
            this.penztarRefreshButton.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.penztarRefreshButton.Name = "penztarRefreshButton";
            this.penztarRefreshButton.Size = new System.Drawing.Size(24, 23);
            this.penztarRefreshButton.TabIndex = 1;
            this.penztarRefreshButton.UseVisualStyleBackColor = false;
            this.penztarRefreshButton.Click += new System.EventHandler(this.penztarRefreshButton_Click);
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
            // penztarComboBox
            // 
            this.penztarComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.penztarComboBox.FormattingEnabled = true;
            this.penztarComboBox.Location = new System.Drawing.Point(164, 32);
            this.penztarComboBox.Name = "penztarComboBox";
            this.penztarComboBox.Size = new System.Drawing.Size(191, 21);
            this.penztarComboBox.TabIndex = 0;
            // 
            // SelectPenztarForm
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
            this.Name = "SelectPenztarForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pénztár kiválasztása";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.cashregGroupBox.ResumeLayout(false);
            this.cashregGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label formTitle;
        private System.Windows.Forms.PictureBox formLogo;
        private System.Windows.Forms.Panel panel1;
        private SmallControlButton exitBtn;
        private SmallControlButton selectBtn;
        private CustomGroupBox cashregGroupBox;
        private System.Windows.Forms.Button penztarRefreshButton;
        private System.Windows.Forms.Label cashregLabel;
        private System.Windows.Forms.ComboBox penztarComboBox;

    }
}

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Szamlazo
{
    partial class SetExchangeRateForm
    {
        private System.ComponentModel.IContainer components;
        private SmallControlButton okBtn;
        private SmallControlButton cancelBtn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label isoLbl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown exchangeRateBox;
        private PictureBox formLogo;
        private CheckBox saveCheckBox;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Szamlazo.SetExchangeRateForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.saveCheckBox = new System.Windows.Forms.CheckBox();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.isoLbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.exchangeRateBox = new System.Windows.Forms.NumericUpDown();
            this.cancelBtn = new Szamlazo.SmallControlButton();
            this.okBtn = new Szamlazo.SmallControlButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exchangeRateBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.saveCheckBox);
            this.panel1.Controls.Add(this.formLogo);
            this.panel1.Controls.Add(this.isoLbl);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.exchangeRateBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(301, 105);
            this.panel1.TabIndex = 0;
            // 
            // saveCheckBox
            // 
            this.saveCheckBox.AutoSize = true;
            this.saveCheckBox.Checked = true;
            this.saveCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.saveCheckBox.Location = new System.Drawing.Point(131, 61);
            this.saveCheckBox.Name = "saveCheckBox";
            this.saveCheckBox.Size = new System.Drawing.Size(109, 17);
            this.saveCheckBox.TabIndex = 8;
            this.saveCheckBox.Text = "Árfolyam mentése";
            this.saveCheckBox.UseVisualStyleBackColor = true;
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.Cash_icon32;
            this.formLogo.Location = new System.Drawing.Point(22, 22);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 7;
            this.formLogo.TabStop = false;
            // 
            // isoLbl
            // 
            this.isoLbl.AutoSize = true;
            this.isoLbl.Location = new System.Drawing.Point(82, 32);
            this.isoLbl.Name = "isoLbl";
            this.isoLbl.Size = new System.Drawing.Size(43, 13);
            this.isoLbl.TabIndex = 2;
            this.isoLbl.Text = "1 ISO =";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(257, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "HUF";
            // 
            // exchangeRateBox
            // 
            this.exchangeRateBox.DecimalPlaces = 4;
            this.exchangeRateBox.Location = new System.Drawing.Point(131, 30);
            this.exchangeRateBox.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.exchangeRateBox.Name = "exchangeRateBox";
            this.exchangeRateBox.Size = new System.Drawing.Size(120, 20);
            this.exchangeRateBox.TabIndex = 0;
            this.exchangeRateBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cancelBtn
            // 
            this.cancelBtn.BackColor = System.Drawing.Color.Transparent;
            this.cancelBtn.ButtonImage = global::Szamlazo.Properties.Resources.busy;
            this.cancelBtn.ButtonText = "Mégse";
            this.cancelBtn.HotKey = System.Windows.Forms.Keys.Escape;
            this.cancelBtn.Location = new System.Drawing.Point(107, 111);
            this.cancelBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.cancelBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(88, 50);
            this.cancelBtn.TabIndex = 1;
            this.cancelBtn.UseHotKey = true;
            this.cancelBtn.ButtonClick += new System.EventHandler(this.cancelBtn_ButtonClick);
            // 
            // okBtn
            // 
            this.okBtn.BackColor = System.Drawing.Color.Transparent;
            this.okBtn.ButtonImage = global::Szamlazo.Properties.Resources.check;
            this.okBtn.ButtonText = "Rendben";
            this.okBtn.HotKey = System.Windows.Forms.Keys.Return;
            this.okBtn.Location = new System.Drawing.Point(201, 111);
            this.okBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.okBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(88, 50);
            this.okBtn.TabIndex = 0;
            this.okBtn.UseHotKey = true;
            this.okBtn.ButtonClick += new System.EventHandler(this.okBtn_ButtonClick);
            // 
            // SetExchangeRateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(301, 175);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetExchangeRateForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Árfolyam beállítása";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exchangeRateBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Szamlazo
{
    partial class SetDateForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox formLogo;
        private SmallControlButton cancelBtn;
        private SmallControlButton okBtn;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private System.Windows.Forms.Label label;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Szamlazo.SetDateForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.label = new System.Windows.Forms.Label();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.cancelBtn = new Szamlazo.SmallControlButton();
            this.okBtn = new Szamlazo.SmallControlButton();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.label);
            this.panel1.Controls.Add(this.dateTimePicker);
            this.panel1.Controls.Add(this.formLogo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(223, 93);
            this.panel1.TabIndex = 1;
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(80, 22);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(131, 32);
            this.label.TabIndex = 9;
            this.label.Text = "Milyen időpontig zárjam le a pénztárat?";
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker.Location = new System.Drawing.Point(83, 57);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(128, 20);
            this.dateTimePicker.TabIndex = 8;
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.date32;
            this.formLogo.Location = new System.Drawing.Point(22, 22);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 7;
            this.formLogo.TabStop = false;
            // 
            // cancelBtn
            // 
            this.cancelBtn.BackColor = System.Drawing.Color.Transparent;
            this.cancelBtn.ButtonImage = global::Szamlazo.Properties.Resources.busy;
            this.cancelBtn.ButtonText = "Mégse";
            this.cancelBtn.HotKey = System.Windows.Forms.Keys.Escape;
            this.cancelBtn.Location = new System.Drawing.Point(29, 99);
            this.cancelBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.cancelBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(88, 50);
            this.cancelBtn.TabIndex = 3;
            this.cancelBtn.UseHotKey = true;
            this.cancelBtn.ButtonClick += new System.EventHandler(this.cancelBtn_ButtonClick);
            // 
            // okBtn
            // 
            this.okBtn.BackColor = System.Drawing.Color.Transparent;
            this.okBtn.ButtonImage = global::Szamlazo.Properties.Resources.check;
            this.okBtn.ButtonText = "Rendben";
            this.okBtn.HotKey = System.Windows.Forms.Keys.Return;
            this.okBtn.Location = new System.Drawing.Point(123, 99);
            this.okBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.okBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(88, 50);
            this.okBtn.TabIndex = 2;
            this.okBtn.UseHotKey = true;
            this.okBtn.ButtonClick += new System.EventHandler(this.okBtn_ButtonClick);
            // 
            // SetDateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(223, 156);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetDateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dátum kiválasztása";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

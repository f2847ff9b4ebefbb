using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo
{
    partial class TextEditorDialog
    {
        /// <summary>
        /// Kötelező tervezői változó.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Erőforrások felszabadítása.
        /// </summary>
        /// <param name="disposing">ha igaz, akkor felszabadítja az erőforrást; egyébként nem.</param>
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
        /// Tervezés támogatásához szükséges metódus - ne módosítsa
        /// a tartalmát a kódszerkesztő segítségével.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextEditorDialog));
            commentBox = new TextBox();
            panel1 = new Panel();
            abortBtn = new SmallControlButton();
            saveBtn = new SmallControlButton();
            tableLayoutPanel2 = new TableLayoutPanel();
            label1 = new Label();
            panel3 = new Panel();
            formTitle = new Label();
            formLogo = new PictureBox();
            panel2 = new Panel();
            toolStrip1 = new ToolStrip();
            commentTemplatesBtn = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            commentCopyBtn = new ToolStripButton();
            commentPasteBtn = new ToolStripButton();
            panel1.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)formLogo).BeginInit();
            panel2.SuspendLayout();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // commentBox
            // 
            commentBox.AcceptsReturn = true;
            commentBox.Dock = DockStyle.Fill;
            commentBox.Location = new Point(0, 137);
            commentBox.Margin = new Padding(5);
            commentBox.Multiline = true;
            commentBox.Name = "commentBox";
            commentBox.ScrollBars = ScrollBars.Vertical;
            commentBox.Size = new Size(679, 212);
            commentBox.TabIndex = 0;
            commentBox.TextChanged += commentBox_TextChanged;
            // 
            // panel1
            // 
            panel1.BackColor = Color.Transparent;
            panel1.Controls.Add(abortBtn);
            panel1.Controls.Add(saveBtn);
            panel1.Dock = DockStyle.Right;
            panel1.Location = new Point(485, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(194, 60);
            panel1.TabIndex = 1;
            // 
            // abortBtn
            // 
            abortBtn.BackColor = Color.Transparent;
            abortBtn.ButtonImage = Properties.Resources.busy;
            abortBtn.ButtonText = "Mégse";
            abortBtn.HotKey = Keys.Escape;
            abortBtn.Location = new Point(23, 7);
            abortBtn.MaximumSize = new Size(300, 50);
            abortBtn.MinimumSize = new Size(0, 50);
            abortBtn.Name = "abortBtn";
            abortBtn.Size = new Size(80, 50);
            abortBtn.TabIndex = 3;
            abortBtn.UseHotKey = true;
            abortBtn.ButtonClick += abortBtn_Click;
            // 
            // saveBtn
            // 
            saveBtn.BackColor = Color.Transparent;
            saveBtn.ButtonImage = Properties.Resources.check;
            saveBtn.ButtonText = "Mentés";
            saveBtn.HotKey = Keys.Control | Keys.Enter;
            saveBtn.Location = new Point(109, 7);
            saveBtn.MaximumSize = new Size(300, 50);
            saveBtn.MinimumSize = new Size(0, 50);
            saveBtn.Name = "saveBtn";
            saveBtn.Size = new Size(80, 50);
            saveBtn.TabIndex = 2;
            saveBtn.UseHotKey = true;
            saveBtn.ButtonClick += saveButton_Click;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Location = new Point(542, 68);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(679, 230);
            tableLayoutPanel2.TabIndex = 1;
            // 
            // label1
            // 
            label1.Dock = DockStyle.Top;
            label1.Location = new Point(0, 65);
            label1.Margin = new Padding(10);
            label1.Name = "label1";
            label1.Padding = new Padding(5);
            label1.Size = new Size(679, 47);
            label1.TabIndex = 1;
            label1.Text = "...";
            // 
            // panel3
            // 
            panel3.BackColor = Color.Transparent;
            panel3.BackgroundImage = Properties.Resources.header;
            panel3.Controls.Add(formTitle);
            panel3.Controls.Add(formLogo);
            panel3.Dock = DockStyle.Top;
            panel3.Location = new Point(0, 0);
            panel3.Margin = new Padding(0);
            panel3.Name = "panel3";
            panel3.Size = new Size(679, 65);
            panel3.TabIndex = 0;
            // 
            // formTitle
            // 
            formTitle.AutoSize = true;
            formTitle.BackColor = Color.Transparent;
            formTitle.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            formTitle.Location = new Point(54, 20);
            formTitle.Margin = new Padding(3, 0, 0, 0);
            formTitle.Name = "formTitle";
            formTitle.Size = new Size(121, 24);
            formTitle.TabIndex = 11;
            formTitle.Text = "Szerkesztés";
            // 
            // formLogo
            // 
            formLogo.BackColor = Color.Transparent;
            formLogo.Image = Properties.Resources.edittext32;
            formLogo.Location = new Point(15, 16);
            formLogo.Name = "formLogo";
            formLogo.Size = new Size(32, 32);
            formLogo.TabIndex = 10;
            formLogo.TabStop = false;
            // 
            // panel2
            // 
            panel2.BackgroundImage = Properties.Resources.footer60;
            panel2.Controls.Add(panel1);
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new Point(0, 349);
            panel2.Name = "panel2";
            panel2.Size = new Size(679, 60);
            panel2.TabIndex = 12;
            // 
            // toolStrip1
            // 
            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new ToolStripItem[] { commentTemplatesBtn, toolStripSeparator1, commentCopyBtn, commentPasteBtn });
            toolStrip1.Location = new Point(0, 112);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(679, 25);
            toolStrip1.TabIndex = 12;
            toolStrip1.Text = "toolStrip1";
            // 
            // commentTemplatesBtn
            // 
            commentTemplatesBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            commentTemplatesBtn.Image = Properties.Resources.plus;
            commentTemplatesBtn.ImageTransparentColor = Color.Magenta;
            commentTemplatesBtn.Name = "commentTemplatesBtn";
            commentTemplatesBtn.Size = new Size(23, 22);
            commentTemplatesBtn.Text = "Megjegyzés sablonok";
            commentTemplatesBtn.Click += commentTemplatesBtn_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // commentCopyBtn
            // 
            commentCopyBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            commentCopyBtn.Image = Properties.Resources.copy16;
            commentCopyBtn.ImageTransparentColor = Color.Magenta;
            commentCopyBtn.Name = "commentCopyBtn";
            commentCopyBtn.Size = new Size(23, 22);
            commentCopyBtn.Text = "Másolás";
            commentCopyBtn.Click += commentCopyBtn_Click;
            // 
            // commentPasteBtn
            // 
            commentPasteBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            commentPasteBtn.Image = Properties.Resources.paste16;
            commentPasteBtn.ImageTransparentColor = Color.Magenta;
            commentPasteBtn.Name = "commentPasteBtn";
            commentPasteBtn.Size = new Size(23, 22);
            commentPasteBtn.Text = "Beillesztés";
            commentPasteBtn.ToolTipText = "Beillesztés";
            commentPasteBtn.Click += commentPasteBtn_Click;
            // 
            // TextEditorDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(679, 409);
            Controls.Add(commentBox);
            Controls.Add(toolStrip1);
            Controls.Add(label1);
            Controls.Add(tableLayoutPanel2);
            Controls.Add(panel3);
            Controls.Add(panel2);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(600, 300);
            Name = "TextEditorDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Szerkesztés";
            panel1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)formLogo).EndInit();
            panel2.ResumeLayout(false);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TextBox commentBox;
        private System.Windows.Forms.Label label1;
        private SmallControlButton abortBtn;
        private SmallControlButton saveBtn;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label formTitle;
        private System.Windows.Forms.PictureBox formLogo;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton commentCopyBtn;
        private System.Windows.Forms.ToolStripButton commentPasteBtn;
        private System.Windows.Forms.ToolStripButton commentTemplatesBtn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}

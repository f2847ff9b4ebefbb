/*
 * Dialog that asks for a number of copies between 1 and 99. Nyomtatás stores the number in copies
 * and closes with DialogResult.Yes; cancelling leaves copies at 1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo
{
    /// <summary>
    /// Már nyomtatott bizonylat újranyomtatásakor megkérdezi a példányszámot. A Nyomtatás gomb
    /// DialogResult.Yes-szel zár, és a copies mezőben adja a példányszámot.
    /// </summary>
    public class PrintCopiesDialog : Form
    {
        public int copies = 1;

        private Label infoLabel;
        private Label copiesLabel;
        private NumericUpDown copiesBox;
        private Button printBtn;
        private Button cancelBtn;

        public PrintCopiesDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.infoLabel = new Label();
            this.copiesLabel = new Label();
            this.copiesBox = new NumericUpDown();
            this.printBtn = new Button();
            this.cancelBtn = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.copiesBox)).BeginInit();
            this.SuspendLayout();

            this.infoLabel.Location = new Point(12, 12);
            this.infoLabel.Size = new Size(296, 34);
            this.infoLabel.Text = "A bizonylatot már kinyomtatták. Hány példányt szeretne nyomtatni?";

            this.copiesLabel.Location = new Point(12, 56);
            this.copiesLabel.Size = new Size(90, 20);
            this.copiesLabel.Text = "Példányszám:";

            this.copiesBox.Location = new Point(108, 54);
            this.copiesBox.Size = new Size(60, 20);
            this.copiesBox.Minimum = 1;
            this.copiesBox.Maximum = 99;
            this.copiesBox.Value = 1;

            this.printBtn.Location = new Point(152, 90);
            this.printBtn.Size = new Size(75, 25);
            this.printBtn.Text = "Nyomtatás";
            this.printBtn.Click += new EventHandler(this.printBtn_Click);

            this.cancelBtn.Location = new Point(233, 90);
            this.cancelBtn.Size = new Size(75, 25);
            this.cancelBtn.Text = "Mégse";
            this.cancelBtn.DialogResult = DialogResult.Cancel;

            this.AcceptButton = this.printBtn;
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(320, 127);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.copiesLabel);
            this.Controls.Add(this.copiesBox);
            this.Controls.Add(this.printBtn);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Nyomtatás";
            ((System.ComponentModel.ISupportInitialize)(this.copiesBox)).EndInit();
            this.ResumeLayout(false);
        }

        private void printBtn_Click(object sender, EventArgs e)
        {
            // NumericUpDown keeps Value between 1 and 99, so the int cast never truncates or
            // overflows.
            copies = (int)copiesBox.Value;
            DialogResult = DialogResult.Yes;
            Close();
        }
    }
}

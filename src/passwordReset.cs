/*
 * Confirmation dialog for resetting the admin password. Confirming calls
 * DB.Interface.resetPassword, and only a 0 result shows the success message and closes the dialog
 * with OK. Aborting closes it with Cancel. The layout is built in InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo
{
    /// <summary>
    /// Elfelejtett jelszó: az "admin" felhasználó jelszavát üresre állítja vissza
    /// (DB.Interface.resetPassword). Hiba esetén az adatbázis motor maga jelzi a hibát, és az ablak
    /// nyitva marad.
    /// </summary>
    public class passwordReset : ExtendedForm
    {
        private IContainer components = null;
        private Panel panel2;
        private Label formTitle;
        private PictureBox formLogo;
        private CustomGroupBox infoGroup;
        private Label infoLabel;
        private Panel panel1;
        private SmallControlButton abortBtn;
        private SmallControlButton resetBtn;

        public passwordReset()
        {
            InitializeComponent();
        }

        private void resetBtn_ButtonClick(object sender, EventArgs e)
        {
            // Shows the wait cursor while the database call runs.
            Cursor.Current = Cursors.WaitCursor;
            // 0: sikeres, -1: hiba, -2: párhuzamos módosítás (mindkettőt a motor jelzi).
            int result = DB.Interface.resetPassword();
            Cursor.Current = Cursors.Default;
            // On any non-zero result the dialog stays open, so the user can retry or abort.
            if (result == 0)
            {
                MessageBox.Show("Az \"admin\" felhasználó jelszava törölve lett. Bejelentkezés után kérjük, adjon meg új jelszót a felhasználók kezelésénél.", "Sikeres visszaállítás", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void abortBtn_ButtonClick(object sender, EventArgs e)
        {
            // The Escape hotkey set on abortBtn also reaches this handler.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel2 = new Panel();
            this.formTitle = new Label();
            this.formLogo = new PictureBox();
            this.infoGroup = new CustomGroupBox();
            this.infoLabel = new Label();
            this.panel1 = new Panel();
            this.abortBtn = new SmallControlButton();
            this.resetBtn = new SmallControlButton();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.formLogo)).BeginInit();
            this.infoGroup.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.panel2.Controls.Add(this.formTitle);
            this.panel2.Controls.Add(this.formLogo);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(407, 65);
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = Color.Transparent;
            this.formTitle.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new Point(54, 21);
            this.formTitle.Name = "formTitle";
            this.formTitle.Text = "Elfelejtett jelszó";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.book;
            this.formLogo.Location = new Point(15, 17);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new Size(32, 32);
            this.formLogo.TabStop = false;
            // 
            // infoGroup
            // 
            this.infoGroup.Caption = "Az adminisztrátori jelszó visszaállítása";
            this.infoGroup.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.infoGroup.Controls.Add(this.infoLabel);
            this.infoGroup.Location = new Point(5, 71);
            this.infoGroup.Name = "infoGroup";
            this.infoGroup.Padding = new Padding(5, 20, 5, 5);
            this.infoGroup.Size = new Size(397, 100);
            // 
            // infoLabel
            // 
            this.infoLabel.Location = new Point(15, 30);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new Size(370, 60);
            this.infoLabel.Text = "A visszaállítás után az \"admin\" felhasználó jelszó nélkül jelentkezhet be. A többi felhasználó jelszava nem változik.\n\nFolytatja?";
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.panel1.Controls.Add(this.abortBtn);
            this.panel1.Controls.Add(this.resetBtn);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 177);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(407, 60);
            // 
            // abortBtn
            // 
            this.abortBtn.BackColor = Color.Transparent;
            this.abortBtn.ButtonImage = global::Szamlazo.Properties.Resources.left;
            this.abortBtn.ButtonText = "Mégse";
            this.abortBtn.HotKey = Keys.Escape;
            this.abortBtn.Location = new Point(5, 7);
            this.abortBtn.MaximumSize = new Size(300, 50);
            this.abortBtn.MinimumSize = new Size(0, 50);
            this.abortBtn.Name = "abortBtn";
            this.abortBtn.Size = new Size(80, 50);
            this.abortBtn.TabIndex = 1;
            this.abortBtn.UseHotKey = true;
            this.abortBtn.ButtonClick += new EventHandler(this.abortBtn_ButtonClick);
            // 
            // resetBtn
            // 
            this.resetBtn.BackColor = Color.Transparent;
            this.resetBtn.ButtonImage = global::Szamlazo.Properties.Resources.check;
            this.resetBtn.ButtonText = "Visszaállítás";
            this.resetBtn.HotKey = Keys.None;
            this.resetBtn.Location = new Point(292, 7);
            this.resetBtn.MaximumSize = new Size(300, 50);
            this.resetBtn.MinimumSize = new Size(0, 50);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new Size(110, 50);
            this.resetBtn.TabIndex = 0;
            this.resetBtn.UseHotKey = false;
            this.resetBtn.ButtonClick += new EventHandler(this.resetBtn_ButtonClick);
            // 
            // passwordReset
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(407, 237);
            this.Controls.Add(this.infoGroup);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "passwordReset";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Elfelejtett jelszó";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.formLogo)).EndInit();
            this.infoGroup.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

/*
 * A modal dialog that builds a list of file paths chosen through an open-file dialog. The user can
 * add paths in several rounds and remove selected ones. addFiles and removeBtn_Click each
 * recompute whether the continue button is enabled after they change the list, so it is enabled
 * only while at least one path is listed. okBtn_Click copies the list into files, sets the OK
 * result and closes; the cancel button closes through its DialogResult and leaves files unchanged.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Szamlazo.InvoiceControls
{
    /// <summary>
    /// Flotta számlázás, első lépés: a telefonszámla CSV fájljainak kiválasztása. OK után a
    /// kiválasztott fájlok a files tömbben vannak; ezeket kapja meg a phoneModuleForm.
    /// </summary>
    public class phoneModuleOpenFileForm : ExtendedForm
    {
        /// <summary>
        /// Starts as an empty array, so a caller reading it after Cancel gets no paths rather than
        /// null; only okBtn_Click replaces it.
        /// </summary>
        public string[] files = new string[0];

        private ListBox filesBox;
        private Button addBtn;
        private Button removeBtn;
        private Button okBtn;
        private Button cancelBtn;

        public phoneModuleOpenFileForm()
        {
            Text = "Flotta számlázás - fájlok kiválasztása";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(520, 300);

            var infoLbl = new Label
            {
                Text = "A szolgáltató pontosvesszővel tagolt (CSV) hívásrészletező fájljai:",
                Location = new Point(12, 12),
                AutoSize = true
            };
            filesBox = new ListBox
            {
                Name = "filesBox",
                Location = new Point(12, 35),
                Size = new Size(400, 210),
                HorizontalScrollbar = true,
                SelectionMode = SelectionMode.MultiExtended
            };
            addBtn = new Button { Name = "addBtn", Text = "Hozzáadás...", Location = new Point(422, 35), Size = new Size(88, 28) };
            removeBtn = new Button { Name = "removeBtn", Text = "Eltávolítás", Location = new Point(422, 69), Size = new Size(88, 28) };
            // Stays disabled until a path is listed; addFiles and removeBtn_Click keep it in step
            // with the list.
            okBtn = new Button { Name = "okBtn", Text = "Tovább", Location = new Point(341, 260), Size = new Size(80, 28), Enabled = false };
            // Because the button has a DialogResult, a click closes the modal dialog with Cancel
            // without any handler.
            cancelBtn = new Button { Name = "cancelBtn", Text = "Mégse", Location = new Point(430, 260), Size = new Size(80, 28), DialogResult = DialogResult.Cancel };

            addBtn.Click += new EventHandler(addBtn_Click);
            removeBtn.Click += new EventHandler(removeBtn_Click);
            okBtn.Click += new EventHandler(okBtn_Click);

            Controls.AddRange(new Control[] { infoLbl, filesBox, addBtn, removeBtn, okBtn, cancelBtn });
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
        }

        /// <summary>
        /// Adds files to the list; a file already listed is not added twice.
        /// </summary>
        private void addFiles(string[] paths)
        {
            foreach (string path in paths)
            {
                // Contains compares with string equality, so a path picked again in a later round
                // is skipped, while paths differing only in letter case are both kept.
                if (!filesBox.Items.Contains(path))
                    filesBox.Items.Add(path);
            }
            okBtn.Enabled = filesBox.Items.Count > 0;
        }

        private void addBtn_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "CSV fájl (*.csv)|*.csv|Minden fájl (*.*)|*.*";
                openFileDialog.Multiselect = true;
                // The dialog rejects names of files that do not exist, so FileNames holds only
                // existing paths.
                openFileDialog.CheckFileExists = true;
                openFileDialog.Title = "Telefonszámla fájlok megnyitása";

                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                    addFiles(openFileDialog.FileNames);
            }
        }

        private void removeBtn_Click(object sender, EventArgs e)
        {
            // The selection is copied to an array first, because removing items changes
            // SelectedItems while it is being enumerated.
            foreach (object item in filesBox.SelectedItems.Cast<object>().ToArray())
                filesBox.Items.Remove(item);
            okBtn.Enabled = filesBox.Items.Count > 0;
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // Every item is a path string added by addFiles, in the order it was added.
            files = filesBox.Items.Cast<string>().ToArray();
            // Setting DialogResult before Close is what makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

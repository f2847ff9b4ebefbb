/*
 * Shows a modal dialog for editing a block of text and hands the result back through the public
 * edittext field. Save copies the box into edittext and closes with OK; Mégse closes with Cancel
 * and leaves edittext at its constructor value. When both sizeX and sizeY are nonzero, each text
 * change measures prefix plus the text against that area and cuts off whatever does not fit. A
 * toolbar inserts templates, copies and pastes.
 */
using Szamlazo.Properties;
using Szamlazo.SharedControls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo
{
    public partial class TextEditorDialog : ExtendedForm
    {
        /// <summary>
        /// Holds the initial text until Save overwrites it with the box content.
        /// </summary>
        public string edittext;
        SharedControls.SelectCommentForm commentForm;
        /// <summary>
        /// Measuring area for the length limit; zero in either dimension turns the limit off.
        /// </summary>
        private SizeF space = new SizeF(0, 0);
        /// <summary>
        /// Measured in front of the box text but never shown or returned; its characters are taken
        /// off the fitted count.
        /// </summary>
        private string prefix = "";
        public TextEditorDialog(string caption = "Szerkesztés", string message = "", string edittext = "", bool templatesEnabled = false, int sizeX = 0, int sizeY = 0, string prefix = "")
        {
            InitializeComponent();

            this.edittext = edittext;
            this.space = new SizeF(sizeX, sizeY);
            this.prefix = prefix;

            this.formTitle.Text = caption;
            this.label1.Text = message;
            // space and prefix are set before this assignment, so the TextChanged it raises
            // already trims an initial text that is too long.
            this.commentBox.Text = edittext;

            this.commentBox.TextChanged += commentBox_TextChanged;

            if (templatesEnabled)
            {
                this.commentTemplatesBtn.Enabled = true;
            }
            else
            {
                this.commentTemplatesBtn.Enabled = false;
            }
        }

        private void abortBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            this.edittext = this.commentBox.Text;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void commentTemplatesBtn_Click(object sender, EventArgs e)
        {
            if (this.commentForm == null)
            {
                // Created on the first click and reused by later ones.
                this.commentForm = new SharedControls.SelectCommentForm(CommentType.DocumentComment);
            }

            if (this.commentForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // Starts a new line only when text already exists, so an empty box gets no leading
                // blank line.
                if (this.commentBox.TextLength > 0)
                {
                    this.commentBox.AppendText("\r\n");
                }

                this.commentBox.AppendText(this.commentForm.SelectedComment);
            }
        }

        private void commentCopyBtn_Click(object sender, EventArgs e)
        {
            if (this.commentBox.SelectionLength > 0)
            {
                Clipboard.SetText(this.commentBox.Text.Substring(this.commentBox.SelectionStart, this.commentBox.SelectionLength));
            }
            else if (this.commentBox.TextLength > 0)
            {
                Clipboard.SetText(this.commentBox.Text);
            }
        }

        private void commentPasteBtn_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText())
            {
                // Replaces the selected range, or inserts at the caret when nothing is selected,
                // by rebuilding Text; this raises TextChanged, so pasted text is trimmed too.
                this.commentBox.Text = this.commentBox.Text.Substring(0, this.commentBox.SelectionStart) + Clipboard.GetText() + this.commentBox.Text.Substring(this.commentBox.SelectionStart + this.commentBox.SelectionLength);
            }
        }


        private void commentBox_TextChanged(object sender, EventArgs e)
        {
            if (this.space.Height == 0 || this.space.Width == 0) return;

            int charactersFitted, linesFilled;

            Util.MeasureString(prefix + this.commentBox.Text, new Font("Arial", 8, FontStyle.Regular), this.space, out linesFilled, out charactersFitted);

            // With a 5-character prefix and 30 characters fitted, the box may keep 25; if fewer
            // than 5 fit, it keeps 0.
            int textFitted = Math.Max(0, charactersFitted - prefix.Length);

            if (this.commentBox.Text.Length > textFitted)
            {
                // Assigning Text resets the selection, so it is saved here and restored
                // afterwards.
                var tmp = this.commentBox.SelectionStart;
                var tmp2 = this.commentBox.SelectionLength;

                this.commentBox.Text = this.commentBox.Text.Substring(0, textFitted);
                this.commentBox.SelectionStart = tmp;
                this.commentBox.SelectionLength = tmp2;
                this.commentBox.ScrollToCaret();
            }

        }
    }
}

/*
 * Builds a fixed-size modal dialog in code that lists the keys of one template dictionary and
 * shows the matching value below the list as the selection moves. OK or a double-click stores the
 * selected key in SelectedComment and closes with DialogResult.OK. The dictionary is picked once
 * in the constructor from the CommentType, and it supplies both the list items and the description
 * lookup, so every listed item has a description.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo.SharedControls
{
    /// <summary>
    /// Záradék (megjegyzés) sablon választó. A sablonokat a Constants.commentTemplates (bizonylat)
    /// vagy a Constants.productCommentTemplates (termék) adja; OK után a SelectedComment a
    /// kiválasztott szöveg.
    /// </summary>
    public class SelectCommentForm : ExtendedForm
    {
        private ListBox commentList;
        private Label descriptionLabel;
        private Button okBtn;
        private Button cancelBtn;
        /// <summary>
        /// Kept so the selection handler can look up the description of the selected key; its keys
        /// are exactly the list items.
        /// </summary>
        private Dictionary<string, string> templates;

        /// <summary>
        /// Reset to null on every Shown and set only by the OK handler, so a reused instance closed
        /// with Cancel does not return an earlier choice.
        /// </summary>
        public string SelectedComment { get; private set; }

        public SelectCommentForm(CommentType type)
        {
            templates = type == CommentType.ProductComment ? Constants.productCommentTemplates : Constants.commentTemplates;

            Text = "Záradék kiválasztása";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(560, 360);

            commentList = new ListBox { Location = new Point(10, 10), Size = new Size(540, 230), HorizontalScrollbar = true };
            foreach (string comment in templates.Keys) commentList.Items.Add(comment);
            commentList.SelectedIndexChanged += commentList_SelectedIndexChanged;
            // Double-click reuses the OK handler, which does nothing while no item is selected.
            commentList.DoubleClick += okBtn_Click;

            descriptionLabel = new Label { Location = new Point(10, 248), Size = new Size(540, 60), ForeColor = Color.DimGray };

            okBtn = new Button { Text = "OK", Location = new Point(370, 320), Size = new Size(85, 28) };
            okBtn.Click += okBtn_Click;
            // Cancel closes the dialog through its DialogResult alone; SelectedComment keeps the
            // null it got on Shown.
            cancelBtn = new Button { Text = "Mégse", Location = new Point(465, 320), Size = new Size(85, 28), DialogResult = DialogResult.Cancel };

            Controls.AddRange(new Control[] { commentList, descriptionLabel, okBtn, cancelBtn });
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
            Shown += (s, e) => { SelectedComment = null; commentList.Focus(); };
        }

        private void commentList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows empty text when the selection is cleared; otherwise the selected key fetches
            // its description from the same dictionary.
            descriptionLabel.Text = commentList.SelectedItem == null ? "" : templates[(string)commentList.SelectedItem];
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // With nothing selected, DialogResult is not set, so the dialog stays open.
            if (commentList.SelectedItem == null) return;
            SelectedComment = (string)commentList.SelectedItem;
            DialogResult = DialogResult.OK;
        }
    }
}

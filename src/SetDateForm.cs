/*
 * Dialog that asks for a single date. The caller reads SelectedDate after the dialog returns OK.
 */
using System;
using System.Windows.Forms;

namespace Szamlazo
{
    public partial class SetDateForm : ExtendedForm
    {
        public SetDateForm()
        {
            InitializeComponent();
        }

        public DateTime SelectedDate
        {
            get
            {
                return dateTimePicker.Value;
            }
        }

        private void cancelBtn_ButtonClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void okBtn_ButtonClick(object sender, EventArgs e)
        {
            // On a form shown with ShowDialog, setting DialogResult closes it, so no Close call is
            // needed.
            DialogResult = DialogResult.OK;
        }


    }
}

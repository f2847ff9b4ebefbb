/*
 * Dialog for adding or editing one phone number that belongs to a partner. The one-argument
 * constructor opens it in add mode, where the designer shows the add button. The two-argument
 * constructor switches to edit mode and shows the save button instead. Each text change re-runs
 * validate. Either button stores the digits-only text through DB.Interface and closes with OK on
 * success.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Szamlazo.DataForms
{
    public partial class phoneEditForm : ExtendedForm
    {
        private int partnerId;
        private PhoneNumber phoneNumber;

        /// <summary>
        /// Starts false, so both buttons do nothing until the text first changes; validate
        /// recomputes it on every change.
        /// </summary>
        private bool isValid = false;

        public phoneEditForm(int partnerId)
        {
            InitializeComponent();
            this.partnerId = partnerId;
        }

        /// <summary>
        /// Chains to the add-mode constructor, so InitializeComponent has already run. Putting
        /// non-empty text in the box fires TextChanged, which runs validate.
        /// </summary>
        public phoneEditForm(int partnerId, PhoneNumber phoneNumber) : this(partnerId)
        {
            this.formTitleLbl.Text = "Előfizetés módosítása";

            this.phoneNumber = phoneNumber;
            this.phoneNumberBox.Text = phoneNumber.phoneNumber;

            this.addBtn.Enabled = false;
            this.addBtn.Visible = false;

            this.saveBtn.Enabled = true;
            this.saveBtn.Visible = true;
        }

        private void saveBtn_ButtonClick(object sender, EventArgs e)
        {
            if (!isValid || normalizePhoneNumber(phoneNumberBox.Text).Length == 0) return;
            this.phoneNumber.phoneNumber = normalizePhoneNumber(phoneNumberBox.Text);

            // A result of -2 means the number already exists. Any other negative result leaves the
            // form open with no message.
            int result = DB.Interface.updatePhone(this.phoneNumber);
            if (result == -2)
            {
                MessageBox.Show("A megadott telefonszám már szerepel az adatbázisban.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if(result > -1)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void addBtn_ButtonClick(object sender, EventArgs e)
        {
            if (!isValid || normalizePhoneNumber(phoneNumberBox.Text).Length == 0) return;
            setPhoneNumber();
            
            int result = DB.Interface.insertPhone(this.phoneNumber);
            if (result == -2)
            {
                MessageBox.Show("A megadott telefonszám már szerepel az adatbázisban.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (result > -1)
            {
                // The non-negative result becomes the new record's id.
                this.phoneNumber.id = result;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void closeBtn_ButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void validate(object sender, EventArgs e)
        {
            this.isValid = true;
            this.isValid &= ValidityChecker.TextBox(this.phoneNumberBox,
                this.phoneNumberBox.Text.Length > 0 && !IsValid.Phone(this.phoneNumberBox.Text),
                this.toolTip, "Hibás telefonszám formátum.");
        }

        private string normalizePhoneNumber(string phoneNumber)
        {
            // Removes every non-digit run, e.g. "+36 (30) 123-4567" becomes "36301234567". Text
            // with no digits yields an empty string, which both buttons reject.
            return Regex.Replace(phoneNumber, @"[^0-9]+", "");
        }

        private void setPhoneNumber()
        {
            this.phoneNumber = new PhoneNumber(0, this.normalizePhoneNumber(this.phoneNumberBox.Text), this.partnerId);
        }

        /// <summary>
        /// In add mode this is null until the add button passes validation.
        /// </summary>
        public PhoneNumber getPhoneNumber()
        {
            return this.phoneNumber;
        }
    }
}

/*
 * Dialog for editing one currency's exchange rate against HUF, prefilled by the caller. On OK it
 * can save the rate through DB.Interface.updateCurrency, and the caller then reads ExchangeRate.
 */
using System;
using System.Windows.Forms;

namespace Szamlazo
{
    public partial class SetExchangeRateForm : ExtendedForm
    {
        string iso;

        public SetExchangeRateForm(string currencyISO, double currencyValue)
        {
            InitializeComponent();
            iso = currencyISO;
            isoLbl.Text = "1 " + currencyISO + " =";
            // The box accepts 0 to 100000000, so a value outside that range throws here.
            exchangeRateBox.Value = Convert.ToDecimal(currencyValue);
        }

        public double ExchangeRate
        {
            get { return Constants.Round(Convert.ToDouble(exchangeRateBox.Value), 4); }
        }

        private void cancelBtn_ButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void okBtn_ButtonClick(object sender, EventArgs e)
        {
            // A failed save only shows a warning. The dialog still returns OK, so the rate is used
            // anyway.
            if (saveCheckBox.Checked && !DB.Interface.updateCurrency(iso, ExchangeRate))
            {
                MessageBox.Show("Az árfolyam frissítése az adatbázisban sikertelen volt. Új dokumentum kiállításakor, vagy a dokumentum pénznemének módosítása után újra meg kell adni az aktuális értéket.");
            }

            DialogResult = DialogResult.OK;
        }
    }
}

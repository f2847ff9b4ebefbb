/*
 * Holds a money amount as text: the number with two decimals followed by a space and the currency
 * code. The code is stripped while the box has focus and added back on leave. Each text change
 * recomputes isValid, and Value parses the stripped text only while that flag is true.
 */
using System;
using System.Windows.Forms;

namespace Szamlazo
{
    class CurrencyNumericBox : TextBox
    {
        private ToolTip toolTip;
        private string currencyISO = "HUF";
        private bool isValid = true;

        public CurrencyNumericBox()
        {
            Text = string.Format("{0:N2} {1}", 0, currencyISO);
            TextAlign = HorizontalAlignment.Right;
            CharacterCasing = CharacterCasing.Upper;
        }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("The ISO value of the currency.")]
        public string CurrencyISO
        {
            get { return currencyISO; }
            // Value must be read before currencyISO changes, because its trimming uses the current
            // code; "12.50 HUF" switched to EUR becomes "12.50 EUR".
            set { double oldValue = Value; currencyISO = value; Value = oldValue; }
        }
        public bool IsValid
        {
            get { return isValid; }
        }
        public double Value
        {
            get
            {
                // TrimEnd removes any trailing run of spaces and currency-code letters, not one
                // exact suffix. Invalid or empty text yields 0.0.
                if (isValid && this.Text.TrimEnd((' '+currencyISO).ToCharArray()).Length > 0)
                    return Double.Parse(this.Text.TrimEnd((' '+currencyISO).ToCharArray()));
                else
                    return 0.0;
            }
            set
            {
                this.Text = string.Format("{0:N2} {1}", value, currencyISO);
            }
        }

        [System.ComponentModel.Category("Appearance"), System.ComponentModel.Description("")]
        public ToolTip ValidityToolTip
        {
            get { return toolTip; }
            set { toolTip = value; }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            Text = Text.TrimEnd((' '+currencyISO).ToCharArray());
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Text that cannot be parsed is left as typed, while an empty box becomes zero with
            // the code.
            if (TextLength > 0)
            {
                double d = 0.0;
                if (double.TryParse(Text.TrimEnd((' '+currencyISO).ToCharArray()), out d))
                    Text = string.Format("{0:N2} {1}", d, currencyISO);
            }
            else
                Text = string.Format("{0:N2} {1}", 0, currencyISO);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // With a tooltip set, ValidityChecker.TextBox decides validity and gets the message.
            // Without one, empty text or text that IsValid.Price accepts counts as valid.
            if (toolTip != null)
                isValid = ValidityChecker.TextBox(this, Text.TrimEnd((' '+currencyISO).ToCharArray()).Length > 0 && !Szamlazo.IsValid.Price(Text.TrimEnd((' '+currencyISO).ToCharArray())), toolTip, "Hibás árformátum, vagy az ár meghaladja a program által támogatott maximumot.");
            else isValid = (Text.TrimEnd((' '+currencyISO).ToCharArray()).Length == 0 || (Text.TrimEnd((' '+currencyISO).ToCharArray()).Length > 0 && Szamlazo.IsValid.Price(Text.TrimEnd((' '+currencyISO).ToCharArray()))));
        }
    }
}

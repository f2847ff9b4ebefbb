/*
 * Turns one split invoice line of at least 27 text columns into a charge record with public
 * fields. The constructor copies the text columns, parses the money and VAT columns with Hungarian
 * number rules, normalises the quantity by its unit, then derives the net unit price from the
 * gross total. Rows that are too short, or whose contract and device columns match, are rejected
 * with the two exception types declared here.
 */
using System;
using System.Linq;
using System.Globalization;


namespace Szamlazo.InvoiceControls
{
    /// <summary>
    /// Thrown by the PhoneCharge constructor when the contract and device columns hold the same
    /// text.
    /// </summary>
    public class GlobalChargeException : Exception
    {
        public GlobalChargeException() : base()
        {

        }
    }

    /// <summary>
    /// Thrown by the PhoneCharge constructor when the row has fewer than 27 columns, before any
    /// column is read.
    /// </summary>
    public class InvalidChargeFormatException : Exception
    {
        public InvalidChargeFormatException() : base()
        {

        }
    }

    public class PhoneCharge
    {
        public PhoneCharge(string[] str)
        {
            // This check comes first so that every index up to 26 below is in range.
            if (str.Length < 27)
                throw new InvalidChargeFormatException();

            if (str[1] == str[2])
                throw new GlobalChargeException();

            string chargeAmountStr;

            chargeAccount = str[0];
            contract = str[1];
            device =  str[2];
            group = str[3];
            feeType = str[4];
            invoiceSection = str[5];
            callType = str[6];
            service = str[7];
            discountName = str[8];
            parameters = str[9];
            discountBase = str[10];
            importnum = str[11];
            feeBelt = str[12];
            feePackage = str[13];
            timePeriod = str[14];
            unused = str[15];
            chargeLocation = str[16];
            additionalInfo = str[17];
            callCount = str[18];
            chargePeriod = str[19];
            chargeAmountStr = str[20];
            chargeUnit = str[21];
            // An empty unit price is taken as 0 without parsing; this and the following columns
            // also fall back to 0 when they fail to parse.
            if (str[22].Length == 0)
                netUnitPrice = 0;
            else
                if (!TryParseDouble(str[22], out netUnitPrice)) netUnitPrice = 0;
            if(!TryParseDouble(str[23], out netSum)) netSum = 0;
            // The percent sign is trimmed from both ends, so "27%" is read as 27.
            if(!TryParseDouble(str[24].Trim(new char[]{'%'}), out vatKey)) vatKey = 0;
            if(!TryParseDouble(str[25], out vatSum)) vatSum = 0;
            if(!TryParseDouble(str[26], out sum)) sum = 0;

            double chargeAmountNum;

            switch (chargeUnit)
            {
                // A month charge written as a fraction such as "12/30" becomes a day charge: the
                // unit turns to "nap" and the quantity is 12, the numerator. The unit stays "nap"
                // even if a part fails to parse or the denominator is 0; the whole text is then
                // parsed below, and the slash makes that give 0.
                case "hó":  //Calculate price with days
                    if (chargeAmountStr.Contains("/"))
                    {
                        chargeUnit = "nap";
                        string[] arr = chargeAmountStr.Split('/');
                        double daysCharged = 0;
                        double daysInMonth = 0;
                        if (TryParseDouble(arr[0], out daysCharged) && TryParseDouble(arr[1], out daysInMonth) && daysInMonth != 0)
                        {
                            chargeAmountNum = daysCharged;
                            chargeAmount = daysCharged;
                            break;
                        }
                    }
                    if (TryParseDouble(chargeAmountStr, out chargeAmountNum))
                    {
                        chargeAmount = chargeAmountNum;
                    }
                    else
                    {
                        chargeAmount = chargeAmountNum = 0;
                    }
                    break;
                // Minutes:seconds quantities are converted by UnitFormatters.MinSec, and the
                // result feeds both the field and the local used for the unit price.
                case "p:mp":
                    chargeAmount = chargeAmountNum = UnitFormatters.MinSec.Parse(chargeAmountStr);
                    break;
                default:
                    if (TryParseDouble(chargeAmountStr, out chargeAmountNum))
                    {
                        chargeAmount = chargeAmountNum;
                    }
                    else
                    {
                        chargeAmount = chargeAmountNum = 0;
                    }
                    break;
            }

            // A unit price read from column 22 is replaced here unless the quantity is 0. The net
            // total is the gross total divided by (1 + VAT/100), then split over the quantity. For
            // example, 1270 at 27% gives 1000 net, and over 4 units that is 250.
            if (chargeAmountNum != 0)
                netUnitPrice = (sum / ((vatKey / 100) + 1)) / chargeAmountNum;
        }

        public string chargeAccount;
        public string contract;
        public string device;
        public string group;
        public string feeType;
        public string invoiceSection;
        public string callType;
        public string service;
        public string discountName;
        public string parameters;
        public string discountBase;
        public string importnum;
        public string feeBelt;
        public string feePackage;
        public string timePeriod;
        public string unused;
        public string chargeLocation;
        public string additionalInfo;
        public string callCount;
        public string chargePeriod;
        /// <summary>
        /// Quantity measured in chargeUnit; after a "hó" fraction it counts days.
        /// </summary>
        public double chargeAmount;
        public string chargeUnit;
        public double netUnitPrice;
        public double netSum;
        public double vatKey;
        public double vatSum;
        public double sum;
        
        public override string ToString()
        {
            // Numbers are formatted with the current culture, and the text ends in a newline.
            return device + " - quantity: " + chargeAmount + " " + chargeUnit + " - unit: " + netUnitPrice
                                         + " - net sum: " + netSum
                                         + " - tax: " + vatKey
                                         + " - total: " + sum + "\n";
        }
        /// <summary>
        /// Periods become spaces before parsing with the hu-HU culture, so a period cannot act as a
        /// decimal point and the comma is the decimal separator. Only FormatException is caught and
        /// reported as false with 0; other exceptions reach the caller.
        /// </summary>
        private bool TryParseDouble(string text, out double num)
        {
            try
            {
                num = double.Parse(text.Replace('.', ' '), CultureInfo.GetCultureInfo("hu-HU"));
                return true;
            }
            catch (FormatException)
            {
                num = 0;
                return false;
            }
        }
    }
}


/*
 * Stores a partner's phone number together with a display form that is rebuilt whenever the number
 * is set, so "301234567" shows as "(30) 123 4567".
 */
namespace Szamlazo
{
    public struct PhoneNumber
    {
        public int id;
        private string _phoneNumber;
        private string _phoneNumberFormatted;
        public int partnerId;

        public PhoneNumber(int id, string phoneNumber, int partnerId)
        {
            this.id = id;
            this._phoneNumber = phoneNumber;
            // Requires at least five characters; a shorter or null number throws here and in the
            // setter.
            this._phoneNumberFormatted = "(" + phoneNumber.Substring(0, 2) + ") " + phoneNumber.Substring(2, 3) + " " + phoneNumber.Substring(5);
            this.partnerId = partnerId;
        }

        public string phoneNumber
        {
            get { return _phoneNumber; }
            set
            {
                _phoneNumber = value;
                _phoneNumberFormatted = "(" + value.Substring(0, 2) + ") " + value.Substring(2, 3) + " " + value.Substring(5);
            }
        }

        public string phoneNumberFormatted
        {
            get { return _phoneNumberFormatted; }
        }
    }
}

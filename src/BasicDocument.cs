/*
 * Holds a document's shared header values, such as payment method, currency data and a NAV JSON
 * string, as one value type.
 */
namespace Szamlazo
{
    public struct BasicDocument
    {
        public string comment;
        public Paymethod paymethod;
        public string currencyISO;
        public bool foreign;
        public double currencyValue;
        public string orderNum;
        public string nav_json;
    }
}

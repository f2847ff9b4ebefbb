/*
 * Holds one partner's id, address parts, tax and bank identifiers and discount as a value type.
 */
namespace Szamlazo
{
    public struct Partner
    {
        public int id;
        public string code, name, country, area, city, district, address, location, locationType, lot, building, stairway, level, door;
        public string taxnum, bank, ban, iban, swift, eutaxnum;
        public double discount;
        /// <summary>
        /// This is an int, unlike the Paymethod field in BasicDocument. Paymethod's explicit
        /// values, such as Cash = 1, make casts between the two exact.
        /// </summary>
        public int paymethod;
    }
}

/*
 * Bundles an int identifier, a double amount and a PenztariBizonylatTipus into one value type with
 * public, freely writable fields.
 */
namespace Szamlazo
{
    public struct MinimalBizonylat
    {
        public int penztarid;
        public double osszeg;
        public PenztariBizonylatTipus tipus;

        public MinimalBizonylat(int penztarid, double osszeg, PenztariBizonylatTipus tipus)
        {
            this.penztarid = penztarid;
            this.osszeg = osszeg;
            this.tipus = tipus;
        }


    }

}

/*
 * Holds a PenztariBizonylatTipus document's header values: megjegyzes, a mellekletek count and two
 * penztar ids.
 */
namespace Szamlazo
{
    public struct BasicPenztariBizonylat
    {
        public string megjegyzes;
        public int mellekletek;
        public PenztariBizonylatTipus tipus;
        public int penztarid;
        public int atadas_penztarid;
    }
}

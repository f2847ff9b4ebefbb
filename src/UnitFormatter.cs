/*
 * Converts a double to text and back. The precise flag defaults to false when omitted.
 */
namespace Szamlazo
{
    public interface UnitFormatter
    {
        string Format(double val, bool precise = false);

        double Parse(string text);
    }
}

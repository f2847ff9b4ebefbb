/*
 * Holds PRINTING as a const, so its false value is fixed at build time.
 */
namespace Szamlazo
{
    internal static class DEBUG
    {
        public const bool PRINTING = false;
    }
}

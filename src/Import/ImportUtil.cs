using System;

namespace Szamlazo.Import
{
    /// <summary>
    /// Az osztaly importalashoz szoksegelt fuggvenyeket tartalmazza.
    /// </summary>
    static class ImportUtil
    {
        /// <summary>
        /// Ez a fuggveny a megadott szamot oszlopfejlec betujelze konvertalja.
        /// Fontos: A maradek nelkuli osztast hajtja vegre.
        /// </summary>
        /// <example>
        /// 1 => A
        /// 26 => Z
        /// 27 => AA
        /// </example>
        /// <param name="i">A konvertalando szam.</param>
        /// <returns>A konvertalt string.</returns>
        public static String intToHeader(int i)
        {
            // Converts a 1-based column number to spreadsheet letters using bijective base 26. For
            // example, 28 becomes 27, which gives B, then 1 becomes 0, which gives A, so the
            // result is AB.
            String res = "";
            while (i > 0)
            {
                // The decrement makes 26 map to Z instead of to a carry. Zero or a negative number
                // gives an empty string.
                i--;
                res = ((char)((i % 26) + 65)) + res;
                i /= 26;
            }
            return res;
        }

        /// <summary>
        /// Ez a fuggveny a slotalorol szamera konvertal.
        /// </summary>
        /// <param name="h">A konvertalando slotal.</param>
        /// <returns>A szam.</returns>
        public static int headerToInt(String h)
        {
            // This is the inverse of intToHeader. It expects upper-case A to Z only. For AB, 26*1
            // + 2 = 28.
            char[] c = h.ToCharArray();
            int res = 0;
            for (int i = 0; i < c.Length; i++)
            {
                // Subtracting 64 maps 'A' to 1. Lower-case or non-letter characters give wrong
                // values without any error.
                res += Convert.ToInt32((Math.Pow((double)26, (double)(c.Length - (i + 1))) * (c[i] - 64)));
            }
            return res;
        }
    }
}

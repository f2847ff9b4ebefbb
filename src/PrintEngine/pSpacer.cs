/*
 * Reserves a fixed amount of vertical space and draws nothing on either surface; the bounds are
 * ignored.
 */
using System.Drawing;
using PdfSharp.Drawing;

namespace Szamlazo.PrintEngine
{
    /// <summary>
    /// Üres hely adott magassággal; nem rajzol semmit. Kitöltőként negatív is lehet.
    /// </summary>
    public class pSpacer : pElement
    {
        /// <summary>
        /// Returned unchanged by every getHeight overload, negative values included.
        /// </summary>
        public float height;

        public pSpacer(float height)
        {
            this.height = height;
        }

        public float getHeight(object g, RectangleF bounds) { return height; }
        public float getHeight(Graphics gfx, RectangleF bounds) { return height; }
        public float getHeight(XGraphics gfx, RectangleF bounds) { return height; }

        public void draw(object g, RectangleF bounds) { }
        public void draw(Graphics gfx, RectangleF bounds) { }
        public void draw(XGraphics gfx, RectangleF bounds) { }

        public string toString()
        {
            return "pSpacer: " + height;
        }

        public override string ToString()
        {
            return toString();
        }
    }
}

/*
 * Lays cells out side by side, splitting the bounds width, minus fixed spacing between neighbours,
 * in proportion to the cells' weights. The strip's height is the tallest cell's height, measured
 * at that cell's own width. Drawing measures again and passes that common height to each cell's
 * drawAt. Both surface types share the same object-based path.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PdfSharp.Drawing;

namespace Szamlazo.PrintEngine
{
    /// <summary>
    /// Cellák egy sorban, balról jobbra. Mindegyik a szélesség súlya szerinti részét kapja; a sor
    /// magassága a legmagasabb celláé, és minden cella ezzel a magassággal rajzolódik.
    /// Ugyanaz a cella többször is szerepelhet.
    /// </summary>
    public class pStrip : pElement
    {
        /// <summary>Vízszintes hely a cellák között.</summary>
        public int spacing;
        public List<pCell> pCells = new List<pCell>();

        public pStrip(int spacing)
        {
            this.spacing = spacing;
        }

        /// <summary>Új, alapbeállítású cellát fűz a sor végére, és visszaadja.</summary>
        public pCell addCell(float weight)
        {
            pCell cell = new pCell(weight);
            pCells.Add(cell);
            return cell;
        }

        /// <summary>
        /// The same instance may be added more than once; it is then measured and drawn in each of
        /// its slots.
        /// </summary>
        public pCell addCell(pCell cell)
        {
            pCells.Add(cell);
            return cell;
        }

        private RectangleF[] cellRects(RectangleF bounds)
        {
            RectangleF[] rects = new RectangleF[pCells.Count];
            float sum = 0;
            foreach (pCell c in pCells) sum += c.weight;
            // Spacing is taken only between cells (count - 1 gaps), and Math.Max keeps an empty
            // strip from getting extra width. With width 300, spacing 10 and weights 1 and 2, 290
            // is shared: 96.67 at x 0, then 193.33 at x 106.67.
            float width = bounds.Width - spacing * Math.Max(0, pCells.Count - 1);
            float x = bounds.X;
            for (int i = 0; i < pCells.Count; i++)
            {
                // If every weight is 0, every cell gets zero width but is still placed one spacing
                // after the previous one.
                float w = sum > 0 ? width * pCells[i].weight / sum : 0;
                rects[i] = new RectangleF(x, bounds.Y, w, bounds.Height);
                x += w + spacing;
            }
            return rects;
        }

        private float measure(object g, RectangleF bounds)
        {
            RectangleF[] rects = cellRects(bounds);
            // An empty strip measures 0.
            float h = 0;
            for (int i = 0; i < pCells.Count; i++)
                h = Math.Max(h, pCells[i].getHeight(g, rects[i]));
            return h;
        }

        private void drawStrip(object g, RectangleF bounds)
        {
            RectangleF[] rects = cellRects(bounds);
            float h = 0;
            // The height is measured again rather than taken from bounds.Height, so every cell is
            // drawn at the strip's own measured height, whatever space the caller gave.
            for (int i = 0; i < pCells.Count; i++)
                h = Math.Max(h, pCells[i].getHeight(g, rects[i]));
            for (int i = 0; i < pCells.Count; i++)
                pCells[i].drawAt(g, rects[i], h);
        }

        public float getHeight(object g, RectangleF bounds) { return measure(g, bounds); }
        public float getHeight(Graphics gfx, RectangleF bounds) { return measure(gfx, bounds); }
        public float getHeight(XGraphics gfx, RectangleF bounds) { return measure(gfx, bounds); }

        public void draw(object g, RectangleF bounds) { drawStrip(g, bounds); }
        public void draw(Graphics gfx, RectangleF bounds) { drawStrip(gfx, bounds); }
        public void draw(XGraphics gfx, RectangleF bounds) { drawStrip(gfx, bounds); }

        public string toString()
        {
            return "pStrip(" + pCells.Count + " cella)";
        }

        public override string ToString()
        {
            return toString();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using PdfSharp.Drawing;

namespace Szamlazo.PrintEngine
{
    /// <summary>
    /// Keretes doboz, amelyben az elemek egymás alatt állnak. A négyelemű tömbök sorrendje:
    /// [0] felső, [1] jobb, [2] alsó, [3] bal. Kívülről befelé: borderpadding (a kereten kívüli
    /// hely), borderwidth (a keret), padding (a kereten belüli hely), majd a tartalom.
    /// A magasság a felső és alsó értékek összege meg a gyerekek magassága a belső szélességen.
    /// </summary>
    public class pCell : pElement
    {
        /// <summary>Súly a pStrip-en belül: a cella szélessége a súlyok arányában.</summary>
        public float weight;
        public List<pElement> pElements = new List<pElement>();
        public float[] borderwidth = { 1f, 1f, 1f, 1f };
        public float[] padding = { 2f, 2f, 2f, 2f };
        public float[] borderpadding = { 0f, 0f, 0f, 0f };
        public Color bordercolor = Color.Black;
        /// <summary>Háttérszín; az alapértelmezett Color.Empty nem fest hátteret.</summary>
        public Color bgcolor = Color.Empty;
        /// <summary>adjustsize esetén a cella legalább minheight magas.</summary>
        public int minheight = 0;
        public bool adjustsize = false;

        public pCell(float weight)
        {
            this.weight = weight;
        }

        /// <summary>
        /// A minta keretét, térközeit, színeit és méreteit másolja, üres elemlistával. A -1 súly
        /// a mintáét tartja meg.
        /// </summary>
        public pCell(pCell template, float weight)
        {
            this.weight = weight == -1 ? template.weight : weight;
            borderwidth = (float[])template.borderwidth.Clone();
            padding = (float[])template.padding.Clone();
            borderpadding = (float[])template.borderpadding.Clone();
            bordercolor = template.bordercolor;
            bgcolor = template.bgcolor;
            minheight = template.minheight;
            adjustsize = template.adjustsize;
        }

        private float topSpace { get { return borderpadding[0] + borderwidth[0] + padding[0]; } }
        private float bottomSpace { get { return borderpadding[2] + borderwidth[2] + padding[2]; } }
        private float leftSpace { get { return borderpadding[3] + borderwidth[3] + padding[3]; } }
        private float rightSpace { get { return borderpadding[1] + borderwidth[1] + padding[1]; } }

        private RectangleF contentRect(RectangleF outer)
        {
            return new RectangleF(outer.X + leftSpace, outer.Y + topSpace,
                outer.Width - leftSpace - rightSpace, outer.Height - topSpace - bottomSpace);
        }

        private float measure(object g, RectangleF bounds)
        {
            RectangleF content = contentRect(bounds);
            float h = topSpace + bottomSpace;
            foreach (pElement e in pElements)
            {
                float eh = e.getHeight(g, content);
                h += eh;
                content.Y += eh;
                content.Height -= eh;
            }
            if (adjustsize && h < minheight)
                h = minheight;
            return h;
        }

        /// <summary>
        /// A cellát a megadott magassággal rajzolja (a pStrip a sor magasságát adja, hogy a
        /// szomszédos cellák keretei és hátterei egy vonalba essenek).
        /// </summary>
        internal void drawAt(object g, RectangleF bounds, float height)
        {
            RectangleF box = new RectangleF(bounds.X + borderpadding[3], bounds.Y + borderpadding[0],
                bounds.Width - borderpadding[3] - borderpadding[1], height - borderpadding[0] - borderpadding[2]);
            if (bgcolor.A > 0)
                pPaint.FillRect(g, bgcolor, box);
            pPaint.FillRect(g, bordercolor, new RectangleF(box.X, box.Y, box.Width, borderwidth[0]));
            pPaint.FillRect(g, bordercolor, new RectangleF(box.Right - borderwidth[1], box.Y, borderwidth[1], box.Height));
            pPaint.FillRect(g, bordercolor, new RectangleF(box.X, box.Bottom - borderwidth[2], box.Width, borderwidth[2]));
            pPaint.FillRect(g, bordercolor, new RectangleF(box.X, box.Y, borderwidth[3], box.Height));

            RectangleF content = contentRect(new RectangleF(bounds.X, bounds.Y, bounds.Width, Math.Max(height, bounds.Height)));
            foreach (pElement e in pElements)
            {
                float eh = e.getHeight(g, content);
                e.draw(g, content);
                content.Y += eh;
                content.Height -= eh;
            }
        }

        public float getHeight(object g, RectangleF bounds) { return measure(g, bounds); }
        public float getHeight(Graphics gfx, RectangleF bounds) { return measure(gfx, bounds); }
        public float getHeight(XGraphics gfx, RectangleF bounds) { return measure(gfx, bounds); }

        public void draw(object g, RectangleF bounds) { drawAt(g, bounds, measure(g, bounds)); }
        public void draw(Graphics gfx, RectangleF bounds) { drawAt(gfx, bounds, measure(gfx, bounds)); }
        public void draw(XGraphics gfx, RectangleF bounds) { drawAt(gfx, bounds, measure(gfx, bounds)); }

        public string toString()
        {
            return "pCell(" + weight + ", " + pElements.Count + " elem)";
        }

        public override string ToString()
        {
            return toString();
        }
    }

    /// <summary>
    /// Rajzoló segéd, amely mindkét grafikára (System.Drawing és PdfSharp) fest.
    /// </summary>
    internal static class pPaint
    {
        public static void FillRect(object g, Color color, RectangleF r)
        {
            if (r.Width <= 0 || r.Height <= 0 || color.A == 0) return;
            if (g is Graphics)
            {
                using (SolidBrush b = new SolidBrush(color))
                    ((Graphics)g).FillRectangle(b, r);
            }
            else
            {
                ((XGraphics)g).DrawRectangle(new XSolidBrush(XColor.FromArgb(color.ToArgb())), r.X, r.Y, r.Width, r.Height);
            }
        }
    }
}

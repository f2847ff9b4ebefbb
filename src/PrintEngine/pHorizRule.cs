/*
 * Draws a horizontal line across the full width of the bounds, placed at the vertical middle of a
 * fixed height, on either a GDI+ Graphics or a PdfSharp XGraphics. The height never depends on the
 * bounds or the surface, so measuring and drawing always agree. The object-typed overloads pick
 * the surface by runtime type.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using PdfSharp.Drawing;

namespace Szamlazo.PrintEngine
{
    /// <summary>
    /// Teljes szélességű vízszintes vonal a saját magassága közepén. A pen példányonként saját,
    /// így a vonalstílusa (pl. DashPattern) egyenként állítható.
    /// </summary>
    public class pHorizRule : pElement
    {
        /// <summary>
        /// The GDI+ pen holds the colour, width and dash pattern for both surfaces; the PDF path
        /// builds a new XPen from it on every draw.
        /// </summary>
        public Pen pen;
        public float height;

        public pHorizRule(float penWidth, float height) : this(penWidth, height, Color.Black)
        {
        }

        public pHorizRule(float penWidth, float height, Color color)
        {
            this.pen = new Pen(color, penWidth);
            this.height = height;
        }

        public float getHeight(object g, RectangleF bounds) { return height; }
        public float getHeight(Graphics gfx, RectangleF bounds) { return height; }
        public float getHeight(XGraphics gfx, RectangleF bounds) { return height; }

        public void draw(object g, RectangleF bounds)
        {
            // Any object that is not a Graphics is cast to XGraphics, so another surface type
            // fails the cast.
            if (g is Graphics) draw((Graphics)g, bounds);
            else draw((XGraphics)g, bounds);
        }

        public void draw(Graphics gfx, RectangleF bounds)
        {
            // The line sits half the element's height below the top edge: with Y 100 and height 10
            // it is drawn at y 105.
            float y = bounds.Y + height / 2f;
            gfx.DrawLine(pen, bounds.X, y, bounds.Right, y);
        }

        public void draw(XGraphics gfx, RectangleF bounds)
        {
            XPen xpen = new XPen(XColor.FromArgb(pen.Color.ToArgb()), pen.Width);
            // Only a Custom dash style has its pattern copied to the XPen; for any other DashStyle
            // the XPen keeps its own default style.
            if (pen.DashStyle == DashStyle.Custom)
            {
                float[] dash = pen.DashPattern;
                double[] xdash = new double[dash.Length];
                for (int i = 0; i < dash.Length; i++) xdash[i] = dash[i];
                xpen.DashPattern = xdash;
            }
            double y = bounds.Y + height / 2.0;
            gfx.DrawLine(xpen, bounds.X, y, bounds.Right, y);
        }

        public string toString()
        {
            return "pHorizRule: " + pen.Width + " / " + height;
        }

        public override string ToString()
        {
            return toString();
        }
    }
}

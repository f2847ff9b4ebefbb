/*
 * Fits an image into a frame of fixed height and of the given width, or the full bounds width when
 * the width is 0. The image's natural size comes from its pixel size and DPI, converted to the
 * surface's page unit. The image is then scaled by the ratio and enlarge settings and aligned in
 * the frame. imageRect does all of this geometry and feeds both getHeight and draw, so the
 * reserved height and the drawn position come from one calculation.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;

namespace Szamlazo.PrintEngine
{
    /// <summary>
    /// Kép egy width x height méretű keretben (a 0 szélesség a teljes rendelkezésre álló
    /// szélesség), a keretbe illesztve és igazítva.
    /// </summary>
    public class pImageFrame : pElement
    {
        /// <summary>
        /// One enum serves both axes: for vAlign, left means top and right means bottom.
        /// </summary>
        public enum alignE { left, center, right }

        public Image img;
        public float width;
        public float height;
        public alignE vAlign;
        public alignE hAlign;
        /// <summary>A kép arányait megtartja (különben kitölti a keretet).</summary>
        public bool keepRatio;
        /// <summary>A keret magassága a beillesztett kép magasságára zsugorodik.</summary>
        public bool shrinkHeight;
        /// <summary>A keretnél kisebb képet is felnagyítja a keretre.</summary>
        public bool enlarge;

        public pImageFrame(Image img, float width, float height, alignE vAlign, alignE hAlign, bool keepRatio = true, bool shrinkHeight = false, bool enlarge = true)
        {
            this.img = img;
            this.width = width;
            this.height = height;
            this.vAlign = vAlign;
            this.hAlign = hAlign;
            this.keepRatio = keepRatio;
            this.shrinkHeight = shrinkHeight;
            this.enlarge = enlarge;
        }

        /// <summary>
        /// A kép helye a kereten belül. unitsPerInch a grafika egysége (a kép természetes
        /// méretéhez, ha nem nagyítható).
        /// </summary>
        private RectangleF imageRect(RectangleF bounds, double unitsPerInch, out float frameHeight)
        {
            float fw = width == 0 ? bounds.Width : width;
            float fh = height;
            // The frame height is set before the empty-image check, so a null or zero-size image
            // still reserves the full frame height, even with shrinkHeight.
            frameHeight = fh;
            if (img == null || img.Width == 0 || img.Height == 0)
                return RectangleF.Empty;
            // Natural size is pixels divided by DPI, with 96 used when the DPI is missing, times
            // units per inch: 300 px at 150 DPI on a Point surface gives 2 in, which is 144.
            float iw = (float)(img.Width / (img.HorizontalResolution > 0 ? img.HorizontalResolution : 96f) * unitsPerInch);
            float ih = (float)(img.Height / (img.VerticalResolution > 0 ? img.VerticalResolution : 96f) * unitsPerInch);
            float w, h;
            if (keepRatio)
            {
                // The smaller factor makes the whole image fit: a 200 x 100 frame and a 144 x 144
                // image give min(1.39, 0.69) = 0.69, so the image becomes 100 x 100.
                float scale = Math.Min(fw / iw, fh / ih);
                // Without enlarge, the scale is capped at 1, so a small image keeps its natural
                // size while a large one still shrinks.
                if (!enlarge && scale > 1f) scale = 1f;
                w = iw * scale;
                h = ih * scale;
            }
            else
            {
                // Without keepRatio, each axis is handled on its own: it is stretched to the
                // frame, or with enlarge off it is capped at the natural size.
                w = enlarge ? fw : Math.Min(fw, iw);
                h = enlarge ? fh : Math.Min(fh, ih);
            }
            if (shrinkHeight)
            {
                // The frame becomes exactly as tall as the scaled image, so vertical alignment has
                // no effect and getHeight reports the image height.
                fh = h;
                frameHeight = h;
            }
            float x = bounds.X;
            if (hAlign == alignE.center) x += (fw - w) / 2f;
            else if (hAlign == alignE.right) x += fw - w;
            float y = bounds.Y;
            // The offsets use the frame size, not the bounds height, so a frame shorter than its
            // bounds stays at the top of them.
            if (vAlign == alignE.center) y += (fh - h) / 2f;
            else if (vAlign == alignE.right) y += fh - h;
            return new RectangleF(x, y, w, h);
        }

        private static double unitsPerInch(Graphics gfx)
        {
            switch (gfx.PageUnit)
            {
                // Display is taken as 1/100 inch and Document as 1/300 inch; Pixel and World fall
                // back to the horizontal DPI.
                case GraphicsUnit.Display: return 100.0;
                case GraphicsUnit.Point: return 72.0;
                case GraphicsUnit.Inch: return 1.0;
                case GraphicsUnit.Millimeter: return 25.4;
                case GraphicsUnit.Document: return 300.0;
                default: return gfx.DpiX;
            }
        }

        private static double unitsPerInch(XGraphics gfx)
        {
            switch (gfx.PageUnit)
            {
                // Presentation is 1/96 inch; Point and any other unit give 72 per inch.
                case XGraphicsUnit.Presentation: return 96.0;
                case XGraphicsUnit.Inch: return 1.0;
                case XGraphicsUnit.Millimeter: return 25.4;
                case XGraphicsUnit.Centimeter: return 2.54;
                default: return 72.0;
            }
        }

        public float getHeight(object g, RectangleF bounds)
        {
            if (g is Graphics) return getHeight((Graphics)g, bounds);
            return getHeight((XGraphics)g, bounds);
        }

        public float getHeight(Graphics gfx, RectangleF bounds)
        {
            float fh;
            // Only the frame height is used here; the rectangle is discarded.
            imageRect(bounds, unitsPerInch(gfx), out fh);
            return fh;
        }

        public float getHeight(XGraphics gfx, RectangleF bounds)
        {
            float fh;
            imageRect(bounds, unitsPerInch(gfx), out fh);
            return fh;
        }

        public void draw(object g, RectangleF bounds)
        {
            if (g is Graphics) draw((Graphics)g, bounds);
            else draw((XGraphics)g, bounds);
        }

        public void draw(Graphics gfx, RectangleF bounds)
        {
            float fh;
            RectangleF r = imageRect(bounds, unitsPerInch(gfx), out fh);
            // An empty or zero-size image draws nothing, but the frame height stays reserved.
            if (r.Width <= 0 || r.Height <= 0) return;
            gfx.DrawImage(img, r);
        }

        public void draw(XGraphics gfx, RectangleF bounds)
        {
            float fh;
            RectangleF r = imageRect(bounds, unitsPerInch(gfx), out fh);
            if (r.Width <= 0 || r.Height <= 0) return;
            // A PdfSharp core változata nem vesz át GDI+ képet, ezért PNG-n keresztül.
            // A folyamot és a képet nem zárja le: a PdfSharp a mentésig hivatkozhat rájuk.
            MemoryStream ms = new MemoryStream();
            // Each draw re-encodes the image to PNG and creates a new XImage from the stream.
            img.Save(ms, ImageFormat.Png);
            ms.Position = 0;
            XImage ximg = XImage.FromStream(ms);
            gfx.DrawImage(ximg, r.X, r.Y, r.Width, r.Height);
        }

        public string toString()
        {
            return "pImageFrame: " + width + " x " + height;
        }

        public override string ToString()
        {
            return toString();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using PdfSharp.Drawing;

namespace Szamlazo.PrintEngine
{
    /// <summary>
    /// Fekete szöveg, a határoló téglalap szélességére szavanként tördelve. A magassága a tördelt
    /// szöveg magassága; az üres szöveg 0 magas. A text mező írható (az oldalszámokat a lapokra
    /// bontás után töltik ki).
    /// </summary>
    public class pText : pElement
    {
        public string text;
        public Font font;
        public StringAlignment align;

        public pText(string text, Font font, StringAlignment align)
        {
            this.text = text;
            this.font = font;
            this.align = align;
        }

        /// <summary>
        /// Ugyanaz a formátum, amivel a dokumentumok a lapra bontáskor mérnek (Invoice.cs
        /// lábléc): GenericDefault, szavas vágás, csak egész sorok.
        /// </summary>
        private StringFormat makeFormat()
        {
            StringFormat strf = new StringFormat(StringFormat.GenericDefault);
            strf.Trimming = StringTrimming.Word;
            strf.Alignment = align;
            strf.LineAlignment = StringAlignment.Near;
            strf.FormatFlags |= StringFormatFlags.LineLimit;
            return strf;
        }

        public float getHeight(object g, RectangleF bounds)
        {
            if (g is Graphics) return getHeight((Graphics)g, bounds);
            return getHeight((XGraphics)g, bounds);
        }

        public float getHeight(Graphics gfx, RectangleF bounds)
        {
            if (string.IsNullOrEmpty(text)) return 0f;
            using (StringFormat strf = makeFormat())
            {
                SizeF size = gfx.MeasureString(text, font, new SizeF(bounds.Width, 100000f), strf);
                return size.Height;
            }
        }

        public float getHeight(XGraphics gfx, RectangleF bounds)
        {
            if (string.IsNullOrEmpty(text)) return 0f;
            XFont xfont = pFontResolver.ToXFont(font);
            List<pTextLine> lines = pTextLayout.Wrap(gfx, text, xfont, bounds.Width);
            return (float)(lines.Count * xfont.GetHeight());
        }

        public void draw(object g, RectangleF bounds)
        {
            if (g is Graphics) draw((Graphics)g, bounds);
            else draw((XGraphics)g, bounds);
        }

        public void draw(Graphics gfx, RectangleF bounds)
        {
            if (string.IsNullOrEmpty(text)) return;
            using (StringFormat strf = makeFormat())
            {
                // A magasság a kimért magasság, de legalább a kapott hely, hogy a LineLimit
                // kerekítés miatt ne maradjon le az utolsó sor.
                float h = Math.Max(getHeight(gfx, bounds), bounds.Height) + 1f;
                RectangleF rect = new RectangleF(bounds.X, bounds.Y, bounds.Width, h);
                if (isMonoPrinterGraphics(gfx) && gfx.PageUnit == GraphicsUnit.Display)
                    drawLinesMonoPrinter(gfx, bounds, strf);
                else
                    gfx.DrawString(text, font, Brushes.Black, rect, strf);
            }
        }

        /// <summary>
        /// Mono nyomtatáskor (PostScript felület) a szöveget - helyét és betűméretét is - pontban
        /// rajzolja a Display (1/100 hüvelyk) egység helyett, a vonalakat nem, és a téglalapos
        /// DrawString vágása, igazítása is elcsúszik. Ezért itt a tördelést a MeasureString adja
        /// soronként, és minden sor pontból, 0,72-es nagyítással kerül a kimért helyére.
        /// </summary>
        private void drawLinesMonoPrinter(Graphics gfx, RectangleF bounds, StringFormat strf)
        {
            float lineHeight = gfx.MeasureString("Ág", font).Height;
            string rest = text;
            float y = bounds.Y;
            System.Drawing.Drawing2D.GraphicsState state = gfx.Save();
            while (rest.Length > 0)
            {
                int chars, lines;
                gfx.MeasureString(rest, font, new SizeF(bounds.Width, lineHeight * 1.5f), strf, out chars, out lines);
                if (chars <= 0) chars = rest.Length;
                string line = rest.Substring(0, chars).TrimEnd(' ', '\r', '\n');
                rest = rest.Substring(chars);
                if (line.Length > 0)
                {
                    float w = gfx.MeasureString(line, font).Width;
                    float x = bounds.X;
                    if (align == StringAlignment.Far) x = bounds.Right - w;
                    else if (align == StringAlignment.Center) x = bounds.X + (bounds.Width - w) / 2f;
                    gfx.ScaleTransform(0.72f, 0.72f);
                    gfx.DrawString(line, font, Brushes.Black, x, y);
                    gfx.Restore(state);
                    state = gfx.Save();
                }
                y += lineHeight;
            }
            gfx.Restore(state);
        }

        static readonly bool onMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// Mono nyomtatói grafikája (PostScript felület) nem ismeri a látható területét: üres
        /// VisibleClipBounds-ot ad, a képernyő, a kép és a nyomtatási kép nem.
        /// </summary>
        private static bool isMonoPrinterGraphics(Graphics gfx)
        {
            if (!onMono) return false;
            RectangleF clip = gfx.VisibleClipBounds;
            return clip.Width == 0 && clip.Height == 0;
        }

        public void draw(XGraphics gfx, RectangleF bounds)
        {
            if (string.IsNullOrEmpty(text)) return;
            XFont xfont = pFontResolver.ToXFont(font);
            double lineHeight = xfont.GetHeight();
            double y = bounds.Y;
            foreach (pTextLine line in pTextLayout.Wrap(gfx, text, xfont, bounds.Width))
            {
                string s = text.Substring(line.Start, line.Length);
                double x = bounds.X;
                if (align != StringAlignment.Near)
                {
                    double w = gfx.MeasureString(s, xfont).Width;
                    x = align == StringAlignment.Far ? bounds.Right - w : bounds.X + (bounds.Width - w) / 2;
                }
                if (s.Length > 0)
                    gfx.DrawString(s, xfont, XBrushes.Black, x, y, XStringFormats.TopLeft);
                y += lineHeight;
            }
        }

        public string toString()
        {
            return "pText: " + text;
        }

        public override string ToString()
        {
            return toString();
        }
    }
}

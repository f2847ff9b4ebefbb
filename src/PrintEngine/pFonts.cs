using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Fonts;

namespace Szamlazo.PrintEngine
{
    /// <summary>
    /// PdfSharp betűkészlet-feloldó: a Windows-os családneveket (Arial, Times New Roman, Courier New)
    /// a Liberation betűkészletekre képezi le, amelyeknek azonos a metrikája. Linuxon a PdfSharp
    /// magától nem talál betűkészletet, ezért az első XFont előtt be kell állítani (Register).
    /// </summary>
    public class pFontResolver : IFontResolver
    {
        static readonly object registerLock = new object();
        static bool registered = false;

        /// <summary>
        /// A könyvtár, ahol a Liberation TTF fájlok vannak (Debian: fonts-liberation).
        /// </summary>
        public static string FontDirectory = "/usr/share/fonts/truetype/liberation";

        readonly Dictionary<string, byte[]> cache = new Dictionary<string, byte[]>();

        /// <summary>
        /// Egyszer, az első XFont létrehozása előtt állítja be a feloldót. Ha már van beállított
        /// feloldó (vagy a PdfSharp már használt betűket), nem nyúl hozzá.
        /// </summary>
        public static void Register()
        {
            lock (registerLock)
            {
                if (registered) return;
                registered = true;
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new pFontResolver();
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string fam = (familyName ?? "").ToLowerInvariant();
            string baseName = "LiberationSans";
            if (fam.Contains("times") || fam.Contains("serif") && !fam.Contains("sans"))
                baseName = "LiberationSerif";
            else if (fam.Contains("courier") || fam.Contains("mono"))
                baseName = "LiberationMono";
            string style = isBold && isItalic ? "BoldItalic" : isBold ? "Bold" : isItalic ? "Italic" : "Regular";
            return new FontResolverInfo(baseName + "-" + style);
        }

        public byte[] GetFont(string faceName)
        {
            lock (cache)
            {
                byte[] data;
                if (!cache.TryGetValue(faceName, out data))
                {
                    data = File.ReadAllBytes(Path.Combine(FontDirectory, faceName + ".ttf"));
                    cache[faceName] = data;
                }
                return data;
            }
        }

        /// <summary>
        /// System.Drawing betűből PdfSharp betű, azonos névvel, pontmérettel és stílussal.
        /// </summary>
        public static XFont ToXFont(Font font)
        {
            Register();
            XFontStyleEx style = XFontStyleEx.Regular;
            if (font.Bold) style |= XFontStyleEx.Bold;
            if (font.Italic) style |= XFontStyleEx.Italic;
            if (font.Underline) style |= XFontStyleEx.Underline;
            if (font.Strikeout) style |= XFontStyleEx.Strikeout;
            return new XFont(font.Name, font.SizeInPoints, style, new XPdfFontOptions(PdfSharp.Pdf.PdfFontEncoding.Unicode));
        }
    }

    /// <summary>
    /// Egy tördelt sor: a szöveg kezdete, a sorban látható hossz, és az, hogy a sorral együtt
    /// hány karakter fogyott el (a sortörést okozó szóközökkel és az újsor jellel együtt).
    /// </summary>
    internal struct pTextLine
    {
        public int Start;
        public int Length;
        public int ConsumedEnd;
    }

    /// <summary>
    /// Szavak mentén tördel egy szöveget adott szélességre, úgy, ahogy az XTextFormatter rakja ki:
    /// szóközöknél tör, a \n új bekezdést kezd, a sormagasság a betű GetHeight() értéke. A
    /// szélességnél hosszabb szót karakterenként töri.
    /// </summary>
    internal static class pTextLayout
    {
        public static List<pTextLine> Wrap(XGraphics gfx, string text, XFont font, double width)
        {
            List<pTextLine> lines = new List<pTextLine>();
            if (string.IsNullOrEmpty(text)) return lines;
            int n = text.Length;
            int pos = 0;
            while (pos <= n)
            {
                int pe = text.IndexOf('\n', pos);
                if (pe < 0) pe = n;
                int paraEnd = pe;
                if (paraEnd > pos && text[paraEnd - 1] == '\r') paraEnd--;
                int afterPara = pe < n ? pe + 1 : n;

                if (paraEnd == pos)
                {
                    lines.Add(new pTextLine { Start = pos, Length = 0, ConsumedEnd = afterPara });
                }
                else
                {
                    int lineStart = pos;
                    while (lineStart < paraEnd)
                    {
                        int lineEnd = lineStart;
                        int j = lineStart;
                        while (j < paraEnd)
                        {
                            int ws = j;
                            while (ws < paraEnd && text[ws] == ' ') ws++;
                            int we = ws;
                            while (we < paraEnd && text[we] != ' ') we++;
                            double w = gfx.MeasureString(text.Substring(lineStart, we - lineStart), font).Width;
                            if (w <= width || lineEnd == lineStart)
                            {
                                if (w > width && lineEnd == lineStart)
                                {
                                    // Az első szó sem fér el: annyi karakter, amennyi elfér (legalább egy).
                                    int k = lineStart + 1;
                                    while (k < we && gfx.MeasureString(text.Substring(lineStart, k + 1 - lineStart), font).Width <= width) k++;
                                    if (k < we)
                                    {
                                        lineEnd = k;
                                        break;
                                    }
                                }
                                lineEnd = we;
                                j = we;
                            }
                            else break;
                        }
                        int next = lineEnd;
                        while (next < paraEnd && text[next] == ' ') next++;
                        int consumed = next >= paraEnd ? afterPara : next;
                        lines.Add(new pTextLine { Start = lineStart, Length = lineEnd - lineStart, ConsumedEnd = consumed });
                        lineStart = next;
                    }
                }
                if (pe >= n) break;
                pos = pe + 1;
            }
            return lines;
        }
    }

    /// <summary>
    /// Az XTextFormatter-nek csak DrawString-je van; a kód a szöveg kimérését is tőle kéri.
    /// </summary>
    public static class XTextFormatterExtensions
    {
        /// <summary>
        /// Megméri, hogy a szöveg a téglalapba tördelve meddig fér el: chars a teljes sorokban
        /// elférő karakterek száma (a sortörő szóközökkel együtt), lines az elférő sorok száma.
        /// Csak egész sor számít, ami alul kilógna, az már nem.
        /// </summary>
        public static XSize MeasureString(this XTextFormatter formatter, string text, XFont font, XRect layoutRectangle, XParagraphAlignment alignment, ref int chars, ref int lines)
        {
            pFontResolver.Register();
            XGraphics gfx = XGraphics.CreateMeasureContext(new XSize(10000, 10000), XGraphicsUnit.Point, XPageDirection.Downwards);
            try
            {
                List<pTextLine> wrapped = pTextLayout.Wrap(gfx, text, font, layoutRectangle.Width);
                double lineHeight = font.GetHeight();
                chars = 0;
                lines = 0;
                double maxWidth = 0;
                foreach (pTextLine line in wrapped)
                {
                    if ((lines + 1) * lineHeight > layoutRectangle.Height + 0.001)
                        break;
                    lines++;
                    chars = line.ConsumedEnd;
                    double w = gfx.MeasureString(text.Substring(line.Start, line.Length), font).Width;
                    if (w > maxWidth) maxWidth = w;
                }
                return new XSize(maxWidth, lines * lineHeight);
            }
            finally
            {
                gfx.Dispose();
            }
        }
    }
}

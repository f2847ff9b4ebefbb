/*
 * Defines a printable element that can measure its height and draw itself within given bounds.
 * Each operation is declared three ways: for an untyped object, for GDI+ Graphics and for PdfSharp
 * XGraphics.
 */
using System.Drawing;

namespace Szamlazo.PrintEngine
{
    public interface pElement
    {
        float getHeight(object g, RectangleF bounds);
        float getHeight(System.Drawing.Graphics gfx, RectangleF bounds);
        float getHeight(PdfSharp.Drawing.XGraphics gfx, RectangleF bounds);

        void draw(object g, RectangleF bounds);
        void draw(System.Drawing.Graphics gfx, RectangleF bounds);
        void draw(PdfSharp.Drawing.XGraphics gfx, RectangleF bounds);

        string toString();
    }
}

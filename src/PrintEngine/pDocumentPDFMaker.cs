/*
 * Renders a pDocument into an A4 PDF file with PdfSharp. savePDF lets the document compose its
 * pages against a scratch page. It then draws each composed page onto a fresh PDF page from top to
 * bottom and removes the scratch page before saving.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using System.Windows.Forms;

namespace Szamlazo.PrintEngine
{
    public class pDocumentPDFMaker
    {
        pDocument pDoc;
        public pDocumentPDFMaker(pDocument pDoc)
        {

          
            this.pDoc = pDoc;
            // Linuxon a PdfSharp csak beállított betűkészlet-feloldóval talál betűt (Arial).
            pFontResolver.Register();
           
        }
  

        public void savePDF(String file)
        {
            try
            {
                PdfDocument d = new PdfDocument();
                PdfSharp.Pdf.PdfPage page = d.Pages.Add();
                page.Size = PdfSharp.PageSize.A4;
                PdfSharp.Drawing.XGraphics graphics = PdfSharp.Drawing.XGraphics.FromPdfPage(page, XGraphicsPdfPageOptions.Replace, XGraphicsUnit.Point, XPageDirection.Downwards);
                XTextFormatter tf = new XTextFormatter(graphics);
                // Margins are scaled by 28.4 and rounded up to whole points: a margin of 2 becomes
                // Ceiling(56.8) = 57.
                float marginTop = (int)Math.Ceiling(pDoc.MarginTop * 28.4),
                       marginRight = (int)Math.Ceiling(pDoc.MarginRight * 28.4),
                       marginBottom = (int)Math.Ceiling(pDoc.MarginBottom * 28.4),
                       marginLeft = (int)Math.Ceiling(pDoc.MarginLeft * 28.4);

                // 595 by 842 points is the A4 page size in the Point unit used above.
                RectangleF bounds = new RectangleF(marginLeft, marginTop, 595f - marginLeft - marginRight, 842f - marginTop - marginBottom);
                // compose fills pDoc.pages with one ArrayList of elements per output page,
                // measuring with the scratch page's graphics.
                pDoc.compose(graphics, bounds);
                foreach (ArrayList list in pDoc.pages)
                {
                    // Each page starts again at the full margin bounds; each element drawn moves
                    // the top down by its height.
                    RectangleF tbounds = bounds;
                    PdfSharp.Pdf.PdfPage newPage = d.Pages.Add();
                    newPage.Size = PdfSharp.PageSize.A4;
                    XGraphics g = PdfSharp.Drawing.XGraphics.FromPdfPage(newPage, XGraphicsPdfPageOptions.Replace, XGraphicsUnit.Point, XPageDirection.Downwards);
                    // The watermark is fitted into the margin area, centred, and drawn before the
                    // elements so they lie over it.
                    if (pDoc.watermark != null)
                    {
                        RectangleF wbounds = bounds;
                        pImageFrame pImage = new pImageFrame(pDoc.watermark, wbounds.Width, wbounds.Height, pImageFrame.alignE.center, pImageFrame.alignE.center, true, false,false);
                        pImage.draw(g, wbounds);
                    }
                    foreach (pElement pElement in list)
                    {
                        float Height = pElement.getHeight(g, tbounds);
                        // An element that does not fit in the remaining height is not drawn and a
                        // message reports it; later, shorter elements can still be placed.
                        if (tbounds.Top + Height <= tbounds.Bottom)
                        {
                            pElement.draw(g, tbounds);
                            tbounds.Y += Height;
                            tbounds.Height -= Height;
                        }
                        else
                        {
                            MessageBox.Show("Nem fért: " + pElement.ToString() + "\nMagasság: " + pElement.getHeight(graphics, tbounds) + "\nHely: " + tbounds.Height);
                        }
                    }

                }
                // The scratch page is removed only after every composed page has been added.
                d.Pages.Remove(page);
                d.Save(file);
            }
            catch (Exception e)
            {
                // Errors are shown here and rethrown, so the caller's catch for savePDF runs too.
                MessageBox.Show(e.Message + "\n\nSource:\n" + e.Source + "\n\nStack Trace:\n" + e.StackTrace);
                throw;
            }
        }

    }
}

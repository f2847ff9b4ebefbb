/*
 * Sends a pDocument to a printer through the PrintDocument events. The constructor sets the
 * printer name, portrait A4 and the margins. The first OnPrintPage call composes the document and
 * keeps a copy of the page list; every call then draws the first page and removes it.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Szamlazo.PrintEngine
{
    public class pDocumentPrinter : PrintDocument
    {
        pDocument pDoc;
        Boolean composited;
        ArrayList composedPages;
        public pDocumentPrinter(pDocument pDoc, Szamlazo.Settings.printerSettings printer)
        {
            this.pDoc = pDoc;
            DefaultPageSettings.PrinterSettings.PrinterName = printer.Name;
            DefaultPageSettings.Landscape = false;
            // PaperSize and Margins are in hundredths of an inch, so 827 × 1169 is A4; the 39.4
            // factor turns a margin of 2 into Ceiling(78.8) = 79.
            DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
            DefaultPageSettings.Margins.Top = (int)Math.Ceiling(pDoc.MarginTop * 39.4);
            DefaultPageSettings.Margins.Right = (int)Math.Ceiling(pDoc.MarginRight * 39.4);
            DefaultPageSettings.Margins.Bottom = (int)Math.Ceiling(pDoc.MarginBottom * 39.4);
            DefaultPageSettings.Margins.Left = (int)Math.Ceiling(pDoc.MarginLeft * 39.4);
        }
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // A later print job (a preview, then printing) gets the composed pages back, as the
            // previous job removed them while printing; composing again would not start afresh.
            if (composited)
                pDoc.pages = new ArrayList(composedPages);
        }
        /// <summary>
        /// composited is set during the first page of the first job only, so compose runs once per
        /// printer object.
        /// </summary>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Graphics g = e.Graphics;
            RectangleF tbounds = e.MarginBounds;
            if (!composited)
            {
                pDoc.compose(g, e.MarginBounds);
                composedPages = new ArrayList(pDoc.pages);
                composited = true;
            }
            ArrayList pPage = ((ArrayList)pDoc.pages[0]);



            // On a real printer the Graphics origin is the corner of the printable area, so the
            // bounds are shifted back by the hard margins; a preview draws from the paper corner
            // and gets no shift. The watermark bounds below are shifted in both cases.
            if (!PrintController.IsPreview)
                tbounds.Offset((int)Math.Round(-e.PageSettings.HardMarginX), (int)Math.Round(-e.PageSettings.HardMarginY));

            if (pDoc.watermark != null)
            {
                RectangleF wbounds = e.MarginBounds;
                wbounds.Offset((int)Math.Round(-e.PageSettings.HardMarginX), (int)Math.Round(-e.PageSettings.HardMarginY));
                pImageFrame pImage = new pImageFrame(pDoc.watermark, wbounds.Width, wbounds.Height, pImageFrame.alignE.center, pImageFrame.alignE.center,true,false,true);
                pImage.draw(g, wbounds);
            }
            foreach (pElement pElement in pPage)
            {
                float Height = pElement.getHeight(g, tbounds);
                // Elements that do not fit in the remaining height are skipped without notice.
                if (tbounds.Top + Height <= tbounds.Bottom)
                {
                    pElement.draw(e.Graphics, tbounds);
                    tbounds.Y += Height;
                    tbounds.Height -= Height;

                }

            }
            // Removing the drawn page drives the page loop: HasMorePages stays true until the list
            // is empty.
            pDoc.pages.RemoveAt(0);
            if (pDoc.pages.Count > 0)
                e.HasMorePages = true;

        }
    }
}

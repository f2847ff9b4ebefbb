/*
 * Tests the print engine, on real output and on layout arithmetic. SampleInvoice builds an invoice
 * from DataSets shaped by Document's table setup. PdfText reads a PDF's text with pdftotext, and
 * PrintedText catches the file the CUPS PDF queue writes after a print. One fact renders the
 * sample to a file with pDocumentPDFMaker and prints it through the queue with pDocumentPrinter.
 * The others check the amount in words and how pCell and pStrip measure and place children, using
 * Probe. OptionsTests also calls PrintedText.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using PdfSharp.Drawing;
using Szamlazo;
using Szamlazo.PrintEngine;
using Xunit;

namespace Szamlazo.Tests
{
    public class PrintingTests
    {
        /// <summary>An element that remembers where it was drawn.</summary>
        class Probe : pElement
        {
            public float Height;
            public RectangleF Drawn;
            public float getHeight(object g, RectangleF bounds) { return Height; }
            public float getHeight(Graphics gfx, RectangleF bounds) { return Height; }
            public float getHeight(XGraphics gfx, RectangleF bounds) { return Height; }
            public void draw(object g, RectangleF bounds) { Drawn = bounds; }
            public void draw(Graphics gfx, RectangleF bounds) { Drawn = bounds; }
            public void draw(XGraphics gfx, RectangleF bounds) { Drawn = bounds; }
            public string toString() { return "probe"; }
        }

        /// <summary>
        /// A Graphics used only for measuring. The bitmap's size does not affect the probes.
        /// </summary>
        static Graphics Gfx() { return Graphics.FromImage(new Bitmap(10, 10)); }

        public static Szamlazo.PrintEngine.Documents.invoice SampleInvoice()
        {
            var inv = new DataSet();
            Document.SetInvoiceDataSetTableAndColumns(inv);
            DataRow r = inv.Tables["invoices"].NewRow();
            // Every string column gets an empty string first, so no string column the sample
            // leaves out stays DBNull.
            foreach (DataColumn c in inv.Tables["invoices"].Columns) if (c.DataType == typeof(string)) r[c] = "";
            r["bname"] = "Minta Eladó Kft."; r["baddress"] = "Fő utca 1."; r["bcity"] = "Budapest"; r["barea"] = "1011"; r["bcountry"] = "Magyarország";
            r["btaxnum"] = "12345678-2-41"; r["bbank"] = "OTP"; r["bban"] = "11700000-00000000";
            r["bilanguage"] = "0"; r["bkata"] = 0; r["stornoed"] = "0"; r["currency"] = "HUF"; r["currencyType"] = "0"; r["currencyValue"] = 1;
            r["invoicedate"] = "2024-05-02"; r["completedate"] = "2024-05-02"; r["paydate"] = "2024-05-10"; r["invoicenum"] = "SZ-2024/00017";
            r["partnername"] = "Tükörfúrógép Bt."; r["partneraddress"] = "Kossuth tér 5."; r["partnercity"] = "Szeged"; r["partnerarea"] = "6720"; r["partnercountry"] = "Magyarország";
            // The figures agree with the items below: two items of net 5000 with 27% tax are 1350
            // tax and 6350 gross each, which makes 10000 net and 12700 gross.
            r["partnertaxnum"] = "87654321-1-06"; r["paymethod"] = "0"; r["price"] = "10000"; r["totalprice"] = "12700"; r["printcount"] = 0; r["locked"] = 1;
            inv.Tables["invoices"].Rows.Add(r);

            var items = new DataSet();
            Document.SetItemsDataSetTableAndColumns(items);
            DataTable it = items.Tables["items"];
            for (int i = 0; i < 2; i++)
            {
                DataRow d = it.NewRow();
                foreach (DataColumn c in it.Columns) if (c.DataType == typeof(string)) d[c] = "";
                d["entryid"] = i; d["product_eloleg_tipus"] = "0"; d["product_kozv_szolg"] = "0"; d["productfactorynum"] = "[]";
                d["productname"] = i == 0 ? "Csavarhúzó készlet" : "Kalapács"; d["productcode"] = "CS-" + i; d["productunit"] = "db";
                // Each item is 1 × 5000 with no discount; 27% of 5000 is 1350, so the gross is
                // 6350.
                d["productprice"] = "5000"; d["productquantity"] = 1; d["productdiscount"] = "0"; d["productsubtotal"] = "5000"; d["producttax"] = "27";
                d["producttaxname"] = "27%"; d["producttaxprice"] = "1350"; d["producttaxvalue"] = "6350"; d["productvalue"] = "6350";
                it.Rows.Add(d);
            }
            var settings = new Settings.invoicePrintSettings();
            settings.MarginLeft = settings.MarginRight = settings.MarginTop = settings.MarginBottom = 1.0f;
            settings.ItemStyle = 1; settings.Footinfo = ""; settings.Prefix = ""; settings.SellerPhone = true;
            var business = new Settings.businessSettings { Name = "Minta Eladó Kft." };
            return new Szamlazo.PrintEngine.Documents.invoice(inv, items, business, settings);
        }

        public static string PdfText(string file)
        {
            // -layout keeps the page's columns, and the output file "-" sends the text to standard
            // output.
            var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + file + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            // The output is read to its end before WaitForExit; waiting first could block once the
            // pipe's buffer fills.
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }

        /// <summary>Runs the print and returns the text of the PDF the CUPS "PDF" queue writes.</summary>
        public static string PrintedText(Action print)
        {
            // The test expects the PDF queue to write into $HOME/PDF, and creates the folder in
            // case it is missing.
            string dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            Directory.CreateDirectory(dir);
            // Files already there are remembered, so only a PDF made by this print counts.
            var before = new HashSet<string>(Directory.GetFiles(dir, "*.pdf"));
            print();
            // Polls up to 60 times, every 500 ms, which allows about 30 seconds.
            for (int i = 0; i < 60; i++)
            {
                string created = Directory.GetFiles(dir, "*.pdf").FirstOrDefault(f => !before.Contains(f));
                if (created != null)
                {
                    // The file can appear before the queue has finished writing it. The extra
                    // second gives it time before the text is read.
                    Thread.Sleep(1000);
                    return PdfText(created);
                }
                Thread.Sleep(500);
            }
            throw new TimeoutException("the PDF queue wrote no file");
        }

        [Fact]
        public void InvoicePrintsToPdfFileAndPdfQueue()
        {
            // A GUID in the name keeps runs from reading each other's files.
            string file = Path.Combine(Path.GetTempPath(), "szamlazo-invoice-" + Guid.NewGuid().ToString("N") + ".pdf");
            new pDocumentPDFMaker(SampleInvoice()).savePDF(file);
            string text = PdfText(file);
            Assert.Contains("Tükörfúrógép Bt.", text);
            Assert.Contains("Csavarhúzó készlet", text);
            // The 12700 gross total may be printed with a space, comma or dot as thousands
            // separator.
            Assert.Matches(@"12[ ,.]?700", text);

            Assert.True(Printers.DetectPrinters());
            Assert.Contains(Printers.List, p => p.Name == "PDF");
            // A second SampleInvoice gives the printer its own document object.
            string printed = PrintedText(() => new pDocumentPrinter(SampleInvoice(), new Settings.printerSettings { Name = "PDF" }).Print());
            Assert.Contains("Tükörfúrógép Bt.", printed);
            Assert.Contains("Csavarhúzó készlet", printed);
        }

        [Fact]
        public void AmountInWordsLeavesOutAnEmptyGroup()
        {
            // In 3 000 001 the thousands group is zero, so nothing is written for it between the
            // millions and the ones.
            Assert.Equal("Hárommillió-egy", Util.WrittenForm(3000001));
        }

        [Fact]
        public void CellHeightIsItsSpacesAndChildren()
        {
            var cell = new pCell(1);
            // Index 0 of each array is the top and index 2 the bottom. Indices 1 and 3, the sides,
            // do not count toward height.
            cell.borderpadding = new float[] { 1, 0, 2, 0 };
            cell.borderwidth = new float[] { 1, 5, 2, 5 };
            cell.padding = new float[] { 3, 5, 4, 5 };
            cell.pElements.Add(new Probe { Height = 10 });
            cell.pElements.Add(new Probe { Height = 6 });
            // Top spaces 1+1+3, children 10+6, bottom spaces 4+2+2 give 29.
            Assert.Equal(1 + 1 + 3 + 10 + 6 + 4 + 2 + 2, cell.getHeight(Gfx(), new RectangleF(0, 0, 200, 500)));

            cell.adjustsize = true;
            cell.minheight = 50;
            // With adjustsize on and minheight 50, the 29 of content is raised to 50.
            Assert.Equal(50, cell.getHeight(Gfx(), new RectangleF(0, 0, 200, 500)));
        }

        [Fact]
        public void StripSplitsWidthByWeightAndDrawsAtTallestCell()
        {
            // Cells get width in proportion to the weight passed to addCell.
            var strip = new pStrip(0);
            var left = new Probe { Height = 5 };
            var right = new Probe { Height = 20 };
            foreach (var pair in new[] { Tuple.Create(1f, left), Tuple.Create(3f, right) })
            {
                pCell cell = strip.addCell(pair.Item1);
                // Zero borders and padding make each cell exactly as wide and tall as its probe.
                cell.borderwidth = new float[] { 0, 0, 0, 0 };
                cell.padding = new float[] { 0, 0, 0, 0 };
                cell.pElements.Add(pair.Item2);
            }
            var g = Gfx();
            // The strip is as tall as its tallest cell: 20, not 5.
            Assert.Equal(20, strip.getHeight(g, new RectangleF(0, 0, 400, 500)));
            strip.draw(g, new RectangleF(0, 0, 400, 500));
            Assert.Equal(0, left.Drawn.X);
            // Weights 1 and 3 split 400 into 100 and 300, so the right cell starts at x = 100.
            Assert.Equal(100, left.Drawn.Width);
            Assert.Equal(100, right.Drawn.X);
            Assert.Equal(300, right.Drawn.Width);
        }
    }
}

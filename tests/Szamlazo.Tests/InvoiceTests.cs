/*
 * Drives the invoice form and the invoice book end to end against a freshly reset database, then
 * reads the stored rows back through DB.Interface to check totals, numbering, stock, reversal,
 * filtering, printing and sending. NewInvoice sets the global Settings and returns an open form
 * that already holds a partner and items. Tests reach the forms' private members through TestDb
 * and reflection, and several set the form's locked flag before saveInvoice so the save takes the
 * finalising path. StartVendor points the API base URL at a local VendorServer on a free port, and
 * the email and tax-report tests inspect the folders it writes. Settings are static, which is why
 * several tests restore what they changed in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Szamlazo.InvoiceControls;
using Xunit;

namespace Szamlazo.Tests
{
    public class InvoiceTests
    {
        /// <summary>
        /// Covers both public and non-public instance members, so GetField finds the form's locked
        /// field and the book's filterString whatever their visibility.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// Builds an invoice line taxed at 27%, with every text field given a non-null value; the
        /// code is K followed by the id, so id 7 gives K7.
        /// </summary>
        static Product Item(int id, string name, double price, double quantity, int stockType = 0)
        {
            return new Product { id = id, name = name, code = "K" + id, engname = "", unit = "db", price = price, taxname = "27%", tax = 27, quantity = quantity, discount = 0, importnum = "", productcodes_json = "", stockType = stockType, factorynums = 0, factorynumArray = new string[0], comment = "", group = "", nav_json = "" };
        }

        /// <summary>A fresh database, no product key (as here), and an invoice form with a partner and the items.</summary>
        static invoiceForm NewInvoice(params Product[] items)
        {
            // Every test starts from TestDb.Fresh, and the first finalised invoice in each test
            // expects the number year/000001, so the expected numbers rely on this call.
            TestDb.Fresh();
            Settings.Serial = new Serial("");
            // The seller's tax number set here is the one the tax-report test later expects to
            // find in the report.
            Settings.Business.Name = "Eladó Kft."; Settings.Business.City = "Szeged"; Settings.Business.Address = "Fő tér 1.";
            Settings.Business.Taxnum = "12345678-2-06";
            var form = new invoiceForm();
            // Show raises the form's Load event and DoEvents processes the pending messages, so
            // the form is set up before its partner boxes are filled.
            form.Show();
            Application.DoEvents();
            TestDb.Field<TextBox>(form, "nameBox").Text = "Vevő Bt.";
            TestDb.Field<TextBox>(form, "cityBox").Text = "Budapest";
            TestDb.Field<TextBox>(form, "addressBox").Text = "Váci út 2.";
            foreach (var item in items) TestDb.Call(form, "addItem", item);
            return form;
        }

        static DataRow ReadInvoice(int id)
        {
            var ds = new DataSet();
            Assert.True(DB.Interface.readInvoice(ds, id));
            // The readInvoice call is asserted first, so a failed read stops the test here rather
            // than at the row lookup; only the first row is returned.
            return ds.Tables["invoices"].Rows[0];
        }

        static int SavedId(invoiceForm form)
        {
            // After saveInvoice, the form's own dataset holds the stored id in its first invoices
            // row.
            return Convert.ToInt32(TestDb.Field<DataSet>(form, "invoiceDataSet").Tables["invoices"].Rows[0]["id"]);
        }

        [Fact]
        public void DraftWithTwoItemsReadsBackWithItsTotals()
        {
            // Net is 1000 × 2 + 500 × 1 = 2500, tax at 27% is 675 and the gross total is 3175; a
            // plain save leaves the invoice unlocked and without a number.
            var form = NewInvoice(Item(0, "Munkadíj", 1000, 2), Item(0, "Anyag", 500, 1));
            Assert.True((bool)TestDb.Call(form, "saveInvoice"));
            DataRow row = ReadInvoice(SavedId(form));
            Assert.Equal("0", row["locked"].ToString());
            Assert.Equal(DBNull.Value, row["invoicenum"]);
            Assert.Equal(2500.0, Convert.ToDouble(row["price"]), 2);
            Assert.Equal(675.0, Convert.ToDouble(row["taxvalue"]), 2);
            Assert.Equal(3175.0, Convert.ToDouble(row["totalprice"]), 2);
            var items = new DataSet();
            Assert.True(DB.Interface.readItems(items, SavedId(form)));
            Assert.Equal(2, items.Tables["items"].Rows.Count);
            TestDb.Close(form);
        }

        [Fact]
        public void FinalisingBehindTheLicenceCheckNumbersAndTakesStock()
        {
            var form = NewInvoice(Item(0, "Anyag", 500, 1));
            // Product 7 starts with 10 in stock and the line added for it takes 4, so finalising
            // must leave 6.
            TestDb.Sql("INSERT INTO products (id, name, code, unit, price, tax, stockType, stockSize) VALUES (7, 'Csavar', 'CS1', 1, 100, 1, 2, 10)");
            // Stock control is switched on for this test alone, and the finally block switches it
            // back off and closes the form.
            Settings.Module.StockControl = true;
            try
            {
                TestDb.Call(form, "addItem", Item(7, "Csavar", 100, 4, 2));
                // A line deleted from the saved draft is left out when the draft is finalised.
                Assert.True((bool)TestDb.Call(form, "saveInvoice"));
                var view = TestDb.Field<DataGridView>(form, "itemsView");
                // Committing any pending edit and clearing the selection first leaves only the
                // Anyag row selected when deleteItem runs; Single fails the test if that row is
                // absent or appears twice.
                view.EndEdit();
                view.ClearSelection();
                view.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["name"].Value.ToString() == "Anyag").Selected = true;
                TestDb.Call(form, "deleteItem");
                // lockInvoice's checks (licence among them) stand before this: the test starts
                // at the save path they guard, with the flag lockInvoice sets.
                form.GetType().GetField("locked", Any).SetValue(form, true);
                // With locked set, this save finalises the invoice. Only the 100 × 4 line remains,
                // so the net price is 400, and the number is the year's first.
                Assert.True((bool)TestDb.Call(form, "saveInvoice"));
                DataRow row = ReadInvoice(SavedId(form));
                Assert.Equal("1", row["locked"].ToString());
                Assert.Equal(DateTime.Now.Year + "/000001", row["invoicenum"].ToString());
                Assert.Equal(400.0, Convert.ToDouble(row["price"]), 2);
                var stock = new Dictionary<int, double>();
                Assert.True(DB.Interface.readProductStockSize(stock, new[] { 7 }));
                Assert.Equal(6.0, stock[7]);
            }
            finally { Settings.Module.StockControl = false; TestDb.Close(form); }
        }

        [Fact]
        public void PrefixWithDigitsKeepsTheNumberingGoing()
        {
            var form = NewInvoice(Item(0, "Munkadíj", 1000, 1));
            // The prefix is written before the year and the sequence, as A2/year/000001 shows, and
            // the finally block clears it so other tests number without it.
            Settings.Invoice.Prefix = "A2";
            string year = DateTime.Now.Year.ToString();
            try
            {
                form.GetType().GetField("locked", Any).SetValue(form, true);
                Assert.True((bool)TestDb.Call(form, "saveInvoice"));
                Assert.Equal("A2/" + year + "/000001", ReadInvoice(SavedId(form))["invoicenum"].ToString());
                // The next number is counted on from the stored last one.
                Assert.Equal("A2/" + year + "/000002", Document.getNextInvoiceNum(year));
            }
            finally { Settings.Invoice.Prefix = ""; TestDb.Close(form); }
        }

        [Fact]
        public void FinalisingWithoutAProductKeyIsRefused()
        {
            var form = NewInvoice(Item(0, "Munkadíj", 1000, 1));
            // lockInvoice runs with every dialog answered OK, and Hiba must be among the dialog
            // texts that Answering returns.
            var seen = TestDb.Answering(DialogResult.OK, () => TestDb.Call(form, "lockInvoice"));
            Assert.Contains("Hiba", seen);
            // The refusal leaves the flag unset, and getYears finding no year confirms that the
            // refused attempt stored no invoice.
            Assert.False(TestDb.Field<bool>(form, "locked"));
            var years = new List<string>();
            Assert.True(DB.Interface.getYears(years));
            Assert.Empty(years);
            TestDb.Close(form);
        }

        [Fact]
        public void StornoWritesTheReversingInvoice()
        {
            // The original invoice is 1000 × 2 net, 540 tax and 2540 gross, numbered year/000001.
            var form = NewInvoice(Item(0, "Munkadíj", 1000, 2));
            form.GetType().GetField("locked", Any).SetValue(form, true);
            Assert.True((bool)TestDb.Call(form, "saveInvoice"));
            int id = SavedId(form);
            TestDb.Close(form);

            var book = new archiveForm();
            // stornoInvoice is called with the id, today's date, a null DateTime? and the comment.
            // It returns the new number, year/000002 here because the original took 000001.
            string stornonum = (string)TestDb.Call(book, "stornoInvoice", id, DateTime.Today, (DateTime?)null, "Téves számla");
            Assert.Equal(DateTime.Now.Year + "/000002", stornonum);
            // The two invoices point at each other: the original's storno column holds the new
            // number, and the reversing row's storno column holds the original's number.
            DataRow original = ReadInvoice(id);
            Assert.Equal(stornonum, original["storno"].ToString());

            var all = new DataSet();
            Assert.True(DB.Interface.readInvoices(all, DateTime.Now.Year.ToString()));
            // The reversing invoice is found by its number among the year's invoices; indexing [0]
            // throws if it is absent.
            DataRow storno = all.Tables["invoices"].Select("invoicenum = '" + stornonum + "'")[0];
            Assert.Equal(original["invoicenum"].ToString(), storno["storno"].ToString());
            Assert.Equal("1", storno["stornoed"].ToString());
            Assert.Equal("Téves számla", storno["comment"].ToString());
            // Amounts are negated: the total is -2540 and the first line's quantity is -2.
            Assert.Equal(-2540.0, Convert.ToDouble(storno["totalprice"]), 2);
            var items = new DataSet();
            Assert.True(DB.Interface.readItems(items, Convert.ToInt32(storno["id"])));
            Assert.Equal(-2.0, Convert.ToDouble(items.Tables["items"].Rows[0]["productquantity"]));
            book.Dispose();
        }

        [Fact]
        public void FilterStringNarrowsTheBook()
        {
            var form = NewInvoice(Item(0, "Munkadíj", 1000, 1));
            Assert.True((bool)TestDb.Call(form, "saveInvoice"));
            TestDb.Close(form);
            // The second form is built by hand rather than with NewInvoice, because NewInvoice
            // would call TestDb.Fresh again and the book must hold both drafts.
            var other = new invoiceForm();
            other.Show();
            TestDb.Field<TextBox>(other, "nameBox").Text = "Másik Zrt.";
            TestDb.Field<TextBox>(other, "cityBox").Text = "Pécs";
            TestDb.Field<TextBox>(other, "addressBox").Text = "Kossuth u. 3.";
            TestDb.Call(other, "addItem", Item(0, "Anyag", 300, 1));
            Assert.True((bool)TestDb.Call(other, "saveInvoice"));
            TestDb.Close(other);

            var book = new archiveForm();
            book.Show();
            Application.DoEvents();
            DataView view = TestDb.Field<DataView>(book, "invoicesView");
            Assert.Equal(2, view.Count);
            // The LIKE pattern matches any partner name containing Másik, so applyFilter must
            // leave one of the two rows in invoicesView.
            book.GetType().GetField("filterString", Any).SetValue(book, "partnername LIKE '%Másik%'");
            TestDb.Call(book, "applyFilter");
            Assert.Equal(1, view.Count);
            Assert.Equal("Másik Zrt.", view[0]["partnername"].ToString());

            // The list as filtered, printed from its preview's print button to the PDF queue.
            Settings.Printer.Name = "PDF";
            // A Windows Forms timer ticks from this thread's message loop, so every 300 ms it can
            // reach the print preview opened during the click, choose print and close it, with no
            // one at the screen.
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is CustomPrintPreview) { ((CustomPrintPreview)f).furtherAction = "print"; f.Close(); break; }
            };
            timer.Start();
            // PrintedText returns the text printed while the click handler runs; the timer is
            // stopped right after so it cannot act on later forms.
            string printed = PrintingTests.PrintedText(() => TestDb.Call(book, "listPrintBtn_Click", null, EventArgs.Empty));
            timer.Stop();
            Assert.Contains("Másik Zrt.", printed);
            TestDb.Close(book);
        }

        /// <summary>The vendor stand-in on a free port, with SZAMLAZO_API_URL's setting pointed at it.</summary>
        static VendorServer.Server StartVendor(string outDir)
        {
            // APIBaseURL is read as a static field by reflection, and the assert fails with its
            // own message instead of a null reference further down.
            FieldInfo baseUrl = typeof(Settings).GetField("APIBaseURL");
            Assert.True(baseUrl != null, "Settings.APIBaseURL (the start branch's setting) is not in this build");
            // Binding to port 0 lets the system pick a free port; the listener is stopped at once
            // so the server can bind that port itself.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The server gets the test database's connection settings and the folder where it
            // writes what it receives.
            var server = new VendorServer.Server(port, string.Format("Server={0};Port={1};Uid={2};Pwd={3};Database={4};SslMode=None;CharSet=utf8", TestDb.Host, TestDb.Port, TestDb.User, TestDb.Password, TestDb.Name), outDir);
            server.Start();
            baseUrl.SetValue(null, "http://127.0.0.1:" + port);
            return server;
        }

        /// <summary>
        /// Produces one finalised invoice (year/000001, 1000 net) and returns its id, closing the
        /// form so the caller works from stored data alone.
        /// </summary>
        static int FinalisedInvoice()
        {
            var form = NewInvoice(Item(0, "Munkadíj", 1000, 1));
            form.GetType().GetField("locked", Any).SetValue(form, true);
            Assert.True((bool)TestDb.Call(form, "saveInvoice"));
            int id = SavedId(form);
            TestDb.Close(form);
            return id;
        }

        [Fact]
        public void EmailReachesTheMailStandInWithThePdf()
        {
            int id = FinalisedInvoice();
            // A unique temporary folder for each run keeps files from other runs out of the Single
            // lookups below.
            string dir = Path.Combine(Path.GetTempPath(), "szamlazo-vendor-" + Guid.NewGuid().ToString("N"));
            var server = StartVendor(dir);
            try
            {
                var book = new archiveForm();
                // sendInvoice is called with the id, false, a recipient address and two texts, and
                // it must return true.
                Assert.True((bool)TestDb.Call(book, "sendInvoice", id, false, "vevo@example.com", "Számla", "Csatolva küldjük számláját."));
                book.Dispose();
                // Exactly one mail record must have been written, and it names the attachment file
                // stored beside it.
                string json = Directory.GetFiles(Path.Combine(dir, "mail"), "*.json").Single();
                JObject mail = JObject.Parse(File.ReadAllText(json));
                Assert.Equal("vevo@example.com", (string)mail["recipient"]);
                Assert.Equal("invoice", (string)mail["document_type"]);
                byte[] pdf = File.ReadAllBytes(Path.Combine(dir, "mail", (string)mail["attachment"]));
                // A PDF file begins with the %PDF- header, so the first five bytes show that a PDF
                // was attached.
                Assert.Equal("%PDF-", System.Text.Encoding.ASCII.GetString(pdf, 0, 5));
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void NavReportReachesTheRelayStandIn()
        {
            int id = FinalisedInvoice();
            string dir = Path.Combine(Path.GetTempPath(), "szamlazo-vendor-" + Guid.NewGuid().ToString("N"));
            var server = StartVendor(dir);
            try
            {
                // The database settings are pointed at the test database over MySQL before the
                // report is sent.
                Settings.dbtype = Settings.DBT_MYSQL;
                Settings.mysqlAdvanced = true;
                Settings.mysqlDatabase = TestDb.Name;
                string invoicenum = ReadInvoice(id)["invoicenum"].ToString();
                Assert.True(HTTP.InvokeNAVReport(invoicenum));
                // The single file in nav is parsed, and its invoice number and tax number must
                // match the invoice and the seller's number set in NewInvoice.
                JObject report = JObject.Parse(File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "nav")).Single()));
                Assert.Equal(invoicenum, (string)report["invoicenumber"]);
                Assert.Equal("12345678-2-06", (string)report["taxnumber"]);
                DataRow row = ReadInvoice(id);
                // After the call the invoice row is marked done and stores the same transaction id
                // that the report file carries.
                Assert.Equal("1", row["nosza_done"].ToString());
                Assert.Equal((string)report["transaction_id"], row["nosza_transaction_id"].ToString());
            }
            finally { server.Stop(); }
        }
    }
}

/*
 * Exercises the products form, three spreadsheet importers and per-product and per-partner
 * document lists on a fresh database. Unit and Tax look up rows by value and add them when
 * missing, so repeated calls give the same ids for the asserts. Products reads rows back through
 * DB.Interface. Form handlers are invoked by reflection, and LoadFile emits IL to hand the import
 * form's private fields to an importer by reference. Import maps the columns, runs the two-step
 * proceed, and returns the log. The xls (NPOI), xlsx (OfficeOpenXml) and ods (a hand-built zip)
 * facts all go through AssertImported.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using Szamlazo.DataForms;
using Szamlazo.Import;
using Xunit;

namespace Szamlazo.Tests
{
    public class ProductsTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        static T Find<T>(Control form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }
        static void Call(object o, string handler) { o.GetType().GetMethod(handler, Private).Invoke(o, new object[] { o, EventArgs.Empty }); }

        /// <summary>The id of a unit by abbreviation, added when the fresh database has none.</summary>
        static int Unit(string name, string abbrev)
        {
            // TestDb.Sql returns null when the query finds no row. The insert then returns
            // LAST_INSERT_ID from the same batch as the new id.
            object id = TestDb.Sql("SELECT id FROM units WHERE abbrev = '" + abbrev + "'");
            if (id == null) id = TestDb.Sql("INSERT INTO units(name, abbrev) VALUES ('" + name + "', '" + abbrev + "'); SELECT LAST_INSERT_ID();");
            return Convert.ToInt32(id);
        }

        static int Tax(int percentage)
        {
            // Several taxes may share a percentage. ORDER BY id takes the oldest, so repeated
            // calls agree.
            object id = TestDb.Sql("SELECT id FROM taxes WHERE percentage = " + percentage + " ORDER BY id LIMIT 1");
            if (id == null) id = TestDb.Sql("INSERT INTO taxes(name, percentage) VALUES ('" + percentage + "%', " + percentage + "); SELECT LAST_INSERT_ID();");
            return Convert.ToInt32(id);
        }

        static DataRow[] Products(string filter)
        {
            var ds = new DataSet();
            Assert.True(DB.Interface.readProducts(ds));
            // An empty filter string returns every row, which is how AssertImported counts all
            // products.
            return ds.Tables["products"].Select(filter);
        }

        /// <summary>A new product entered and saved through the form's "new" and "save" buttons.</summary>
        static void AddThroughForm(productsForm form, string name, string price, int unit, int tax)
        {
            // newButton clears the fields for a new entry, and saveNewBtn inserts it. The code is
            // the name in upper case, so CSAVAR is expected after saving Csavar.
            Call(form, "newButton_Click");
            Find<TextBox>(form, "nameBox").Text = name;
            Find<TextBox>(form, "codeBox").Text = name.ToUpper();
            // Unit and tax are chosen by id through SelectedValue.
            Find<ComboBox>(form, "unitBox").SelectedValue = unit;
            Find<ComboBox>(form, "taxBox").SelectedValue = tax;
            Find<TextBox>(form, "priceBox").Text = price;
            Call(form, "saveNewBtn_ButtonClick");
        }

        [Fact]
        public void SavedProductReadsBackAndGrossPriceSavesNet()
        {
            TestDb.Fresh();
            int kg = Unit("kilogramm", "kg"), t27 = Tax(27);
            using (var form = new productsForm())
            {
                form.Show();
                AddThroughForm(form, "Csavar", "1000", kg, t27);
                DataRow saved = Products("name = 'Csavar'").Single();
                // The price box is the net price, and it is stored unchanged.
                Assert.Equal(1000d, Convert.ToDouble(saved["price"]));
                Assert.Equal(kg, Convert.ToInt32(saved["unit"]));
                Assert.Equal(t27, Convert.ToInt32(saved["tax"]));
                Assert.Equal("CSAVAR", saved["code"]);
                Assert.Equal(Convert.ToInt32(saved["id"]), form.SelectedProductID);

                // Editing the gross price of the selected product stores the net price.
                Find<TextBox>(form, "price2Box").Text = "2540";
                // Leaving the gross box works out the net price: 2540 / 1.27 = 2000 at 27%, which
                // saving stores. The assert compares to six decimal places.
                Call(form, "price2Box_Leave");
                Call(form, "saveButton_Click");
                Assert.Equal(2000d, Convert.ToDouble(Products("name = 'Csavar'").Single()["price"]), 6);
                TestDb.Close(form);
            }
        }

        [Fact]
        public void SearchFiltersTheGrid()
        {
            TestDb.Fresh();
            int db = Unit("darab", "db"), t27 = Tax(27);
            using (var form = new productsForm())
            {
                form.Show();
                AddThroughForm(form, "Csavar", "100", db, t27);
                AddThroughForm(form, "Alma", "200", db, t27);
                var grid = Find<DataGridView>(form, "productsView");
                Assert.Equal(2, grid.Rows.Count);

                Find<CheckBox>(form, "nameCheckBox").CheckState = CheckState.Checked;
                Find<TextBox>(form, "nameSearchBox").Text = "csav";
                // With the name box checked, csav matches Csavar regardless of case, leaving Alma
                // out.
                Call(form, "searchBtn_Click");
                Assert.Equal(new[] { "Csavar" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["name"].Value.ToString()).ToArray());

                // The indeterminate state negates the condition.
                Find<CheckBox>(form, "nameCheckBox").CheckState = CheckState.Indeterminate;
                Call(form, "searchBtn_Click");
                Assert.Equal(new[] { "Alma" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["name"].Value.ToString()).ToArray());

                Find<CheckBox>(form, "nameCheckBox").CheckState = CheckState.Unchecked;
                Find<CheckBox>(form, "priceCheckBox").CheckState = CheckState.Checked;
                // A lower price bound of 150 drops Csavar at 100 and keeps Alma at 200.
                Find<TextBox>(form, "fromPriceSearchBox").Text = "150";
                Call(form, "searchBtn_Click");
                Assert.Equal(new[] { "Alma" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["name"].Value.ToString()).ToArray());

                Call(form, "clearSearchBtn_Click");
                Assert.Equal(2, grid.Rows.Count);
                TestDb.Close(form);
            }
        }

        [Fact]
        public void SelectionModeReturnsTheChosenProduct()
        {
            TestDb.Fresh();
            int kg = Unit("kilogramm", "kg"), t27 = Tax(27);
            using (var editor = new productsForm())
            {
                // The editor is never shown; the products are saved without displaying it.
                AddThroughForm(editor, "Csavar", "100", kg, t27);
                AddThroughForm(editor, "Alma", "250", kg, t27);
            }
            // This constructor opens the form for choosing a product rather than editing.
            using (var form = new productsForm(true, DocumentTransactionType.Static))
            {
                form.Show();
                var grid = Find<DataGridView>(form, "productsView");
                DataGridViewRow alma = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["name"].Value.ToString() == "Alma");
                int almaId = Convert.ToInt32(alma.Cells["id"].Value);
                grid.ClearSelection();
                alma.Selected = true;
                // Choosing sets DialogResult to OK and fills SelectedProduct. The unit comes back
                // as its abbreviation and the tax as its percentage.
                Call(form, "selectBtn_ButtonClick");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("Alma", form.SelectedProduct.name);
                Assert.Equal(250d, form.SelectedProduct.price);
                Assert.Equal("kg", form.SelectedProduct.unit);
                Assert.Equal(27d, form.SelectedProduct.tax);
                Assert.Equal(almaId, form.SelectedProductID);
            }
        }

        /// <summary>
        /// Runs the importer the way ImportProductsForm_Load does after its file dialog: with the
        /// form's own dgvs and tabControl fields passed by reference.
        /// </summary>
        static void LoadFile(ImportProductsForm form, string importer, string path)
        {
            // The importer's method is the single public one whose name ends in Import. The call
            // below passes no instance, so it must be static and take (string, ref dgvs, ref
            // tabControl) in that order.
            MethodInfo import = typeof(ImportProductsForm).Assembly.GetType("Szamlazo.Import." + importer).GetMethods().Single(m => m.Name.EndsWith("Import"));
            // restrictedSkipVisibility and ownership by the form's module let the IL take the
            // address of private fields. MethodInfo.Invoke would write any reassigned ref argument
            // into its own argument array, not into the form's fields; ldflda passes the fields
            // themselves.
            var dm = new DynamicMethod("load", null, new[] { typeof(ImportProductsForm), typeof(string) }, typeof(ImportProductsForm).Module, true);
            ILGenerator il = dm.GetILGenerator();
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldflda, typeof(ImportProductsForm).GetField("dgvs", Private));
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldflda, typeof(ImportProductsForm).GetField("tabControl", Private));
            il.Emit(OpCodes.Call, import);
            il.Emit(OpCodes.Ret);
            dm.Invoke(null, new object[] { form, path });
        }

        /// <summary>
        /// Imports a sheet laid out as name | unit | price | tax (header in row 1, a row without a
        /// name in row 3) and returns what the form logged.
        /// </summary>
        static string Import(string importer, string path, bool grossPrice, bool nameChosenLate = false)
        {
            // Clone copies only the products table's structure, so the form starts with an empty
            // products set.
            var products = new DataSet(); var units = new DataSet(); var taxes = new DataSet();
            Assert.True(DB.Interface.readProducts(products) && DB.Interface.readUnits(units) && DB.Interface.readTaxes(taxes));
            var form = new ImportProductsForm(products.Clone(), units, taxes);
            LoadFile(form, importer, path);
            // The tab handler fills the column boxes from the loaded sheet. Indices 1 to 4 then
            // pick its first to fourth columns.
            Call(form, "tabControl_SelectedIndexChanged");
            Find<ComboBox>(form, "productunitBox").SelectedIndex = 2;
            Find<ComboBox>(form, grossPrice ? "producttaxpriceBox" : "productpriceBox").SelectedIndex = 3;
            Find<ComboBox>(form, "producttaxBox").SelectedIndex = 4;
            // Row 2 is the first data row, below the header.
            Find<NumericUpDown>(form, "startRowBox").Value = 2;
            if (nameChosenLate)
            {
                // Without a name column the first "Tovább" is refused; the user chooses it and goes on.
                Assert.Equal(new[] { "Hiba" }, TestDb.Answering(DialogResult.OK, () => Call(form, "proceedImportBtn_Click")));
            }
            Find<ComboBox>(form, "productnameBox").SelectedIndex = 1;
            // The first Tovább imports and fills the log. The log is read before the second one,
            // which closes the form with OK.
            Call(form, "proceedImportBtn_Click");
            string log = Find<TextBox>(form, "logBox").Text;
            Call(form, "proceedImportBtn_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
            return log;
        }

        /// <summary>
        /// Gross prices at 27%: 1270 / 1.27 = 1000 and 635 / 1.27 = 500, the net prices
        /// AssertImported expects. The third row has no name, so it must be refused.
        /// </summary>
        static readonly object[][] Sheet = {
            new object[] { "Név", "Egység", "Ár", "ÁFA" },
            new object[] { "Csavar", "kg", 1270d, 27d },
            new object[] { null, "db", 5d, 27d },
            new object[] { "Alma", "db", 635d, 27d },
        };

        static void AssertImported(string log, int products = 2)
        {
            // Besides this log line, the count of products shows the refused row was not saved.
            Assert.Contains("3. sor: A sor nem tartalmaz termék megnevezést vagy árat", log);
            DataRow csavar = Products("name = 'Csavar'").Single(), alma = Products("name = 'Alma'").Single();
            Assert.Equal(1000d, Convert.ToDouble(csavar["price"]), 6);
            Assert.Equal(500d, Convert.ToDouble(alma["price"]), 6);
            Assert.Equal(Unit("kilogramm", "kg"), Convert.ToInt32(csavar["unit"]));
            Assert.Equal(Unit("darab", "db"), Convert.ToInt32(alma["unit"]));
            Assert.Equal(Tax(27), Convert.ToInt32(alma["tax"]));
            Assert.Equal(products, Products("").Length);
        }

        static void Seed() { TestDb.Fresh(); Unit("kilogramm", "kg"); Unit("darab", "db"); Tax(27); }

        [Fact]
        public void XlsImportsWithGrossPrices()
        {
            Seed();
            string path = Path.Combine(Path.GetTempPath(), "termekek_" + Guid.NewGuid() + ".xls");
            var wb = new NPOI.HSSF.UserModel.HSSFWorkbook();
            var sheet = wb.CreateSheet("Termékek");
            for (int r = 0; r < Sheet.Length; r++)
            {
                var row = sheet.CreateRow(r);
                for (int c = 0; c < 4; c++)
                {
                    // Null cells are never created, so the nameless row's first cell is missing
                    // from the file.
                    if (Sheet[r][c] is string) row.CreateCell(c).SetCellValue((string)Sheet[r][c]);
                    else if (Sheet[r][c] is double) row.CreateCell(c).SetCellValue((double)Sheet[r][c]);
                }
            }
            using (var f = File.Create(path)) wb.Write(f);
            AssertImported(Import("XlsImporter", path, true));
        }

        [Fact]
        public void XlsxImportsWithGrossPricesAfterARefusedFirstTry()
        {
            Seed();
            string path = Path.Combine(Path.GetTempPath(), "termekek_" + Guid.NewGuid() + ".xlsx");
            using (var package = new OfficeOpenXml.ExcelPackage(new FileInfo(path)))
            {
                var sheet = package.Workbook.Worksheets.Add("Termékek");
                for (int r = 0; r < Sheet.Length; r++)
                    for (int c = 0; c < 4; c++)
                        sheet.Cells[r + 1, c + 1].Value = Sheet[r][c];
                package.Save();
            }
            AssertImported(Import("XlsxImporter", path, true, nameChosenLate: true));
        }

        [Fact]
        public void OdsImportsNetPricesWrittenWithTheCurrency()
        {
            Seed();
            string path = Path.Combine(Path.GetTempPath(), "termekek_" + Guid.NewGuid() + ".ods");
            // Cell texts as a spreadsheet shows them: net prices with the currency after them.
            string[][] cells = {
                new[] { "Név", "Egység", "Ár", "ÁFA" },
                new[] { "Csavar", "kg", "1000 Ft", "27" },
                new[] { null, "db", "5 Ft", "27" },
                new[] { "Alma", "db", "500 Ft", "27 %" },
                new[] { "Szög", "db", "27", "27" },
            };
            // As a spreadsheet saves them, equal neighbouring cells are written once with their count.
            string rows = string.Concat(cells.Select(r => "<table:table-row>" + string.Concat(r.Select((c, i) => i > 0 && c != null && c == r[i - 1] ? ""
                : c == null ? "<table:table-cell/>" : "<table:table-cell" + (r.Skip(i).TakeWhile(x => x == c).Count() is int n && n > 1 ? " table:number-columns-repeated=\"" + n + "\"" : "")
                + " office:value-type=\"string\"><text:p>" + c + "</text:p></table:table-cell>")) + "</table:table-row>"));
            string content = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document-content xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:table=\"urn:oasis:names:tc:opendocument:xmlns:table:1.0\" xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" office:version=\"1.2\"><office:body><office:spreadsheet><table:table table:name=\"Termékek\">" + rows + "</table:table></office:spreadsheet></office:body></office:document-content>";
            using (var zip = new Ionic.Zip.ZipFile())
            {
                // The mimetype entry comes first, as OpenDocument packages place it.
                zip.AddEntry("mimetype", "application/vnd.oasis.opendocument.spreadsheet");
                zip.AddEntry("content.xml", content, System.Text.Encoding.UTF8);
                zip.Save(path);
            }
            // Prices are taken as net here. The Szög row makes a third product.
            AssertImported(Import("OdsImporter", path, false), 3);
            // The repeated cell was read as both price and tax, giving Szög a net price of 27.
            Assert.Equal(27d, Convert.ToDouble(Products("name = 'Szög'").Single()["price"]), 6);
        }

        /// <summary>The ids a document list shows: the list is the dialog that the click opens.</summary>
        static int[] ListedIds(Action click)
        {
            // ids stays null if the callback never ran, and the assert catches it. The ids come
            // from the first grid in the dialog, through each row's bound DataRow.
            int[] ids = null;
            TestDb.Opened(click, list => ids = Grids(list).First().Rows.Cast<DataGridViewRow>()
                .Select(r => Convert.ToInt32(((DataRowView)r.DataBoundItem).Row["id"])).ToArray());
            Assert.NotNull(ids);
            return ids;
        }

        static System.Collections.Generic.IEnumerable<DataGridView> Grids(Control control)
        {
            // Depth first: a grid is yielded before the grids nested inside later siblings.
            foreach (Control c in control.Controls)
            {
                if (c is DataGridView) yield return (DataGridView)c;
                foreach (var g in Grids(c)) yield return g;
            }
        }

        /// <summary>
        /// Two partners, two products, and a document of the kind for each: the products form's
        /// entry lists the documents that hold the selected product, the partners form's the
        /// selected partner's.
        /// </summary>
        [Theory]
        [InlineData(0, "számlákToolStripMenuItem", "invoices", "invoicedate", "items", "invoiceid")]
        [InlineData(1, "bevételiBizonylatokToolStripMenuItem", "receivedocs", "receivedate", "receiveitems", "receivedocid")]
        [InlineData(2, "szállítólevelekToolStripMenuItem", "deliverynotes", "deliverydate", "deliveryitems", "deliveryid")]
        [InlineData(3, "árajánlatokToolStripMenuItem", "priceoffers", "offerdate", "offeritems", "offerid")]
        [InlineData(4, "díjbekérőkToolStripMenuItem", "proformas", "proformadate", "proformaitems", "proformaid")]
        public void ProductAndPartnerListOnlyTheirDocuments(int partnerEntry, string productEntry, string table, string dateColumn, string itemsTable, string docColumn)
        {
            // Each round adds a partner, a product, a document of the given kind for that partner,
            // and one item linking the document to the product. The only link between them is the
            // index.
            Seed();
            int[] partners = new int[2], products = new int[2], docs = new int[2];
            for (int i = 0; i < 2; i++)
            {
                partners[i] = Convert.ToInt32(TestDb.Sql("INSERT INTO partners (name, country, city) VALUES ('Partner " + i + "', 'Magyarország', 'Szeged'); SELECT LAST_INSERT_ID();"));
                products[i] = Convert.ToInt32(TestDb.Sql("INSERT INTO products (name, code, unit, price, tax) VALUES ('Termék " + i + "', 'T" + i + "', " + Unit("darab", "db") + ", 100, " + Tax(27) + "); SELECT LAST_INSERT_ID();"));
                docs[i] = Convert.ToInt32(TestDb.Sql("INSERT INTO " + table + " (partnerid, partnername, " + dateColumn + ") VALUES (" + partners[i] + ", 'Partner " + i + "', NOW()); SELECT LAST_INSERT_ID();"));
                TestDb.Sql("INSERT INTO " + itemsTable + " (" + docColumn + ", productid, productname) VALUES (" + docs[i] + ", " + products[i] + ", 'Termék " + i + "')");
            }
            using (var form = new productsForm())
            {
                form.Show();
                var grid = Find<DataGridView>(form, "productsView");
                // Product 1 is selected, so only docs[1], which holds it, may be listed.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["id"].Value) == products[1]);
                grid.ClearSelection();
                row.Selected = true;
                // The menu entry is a private designer field looked up by the name in InlineData.
                var entry = (ToolStripItem)form.GetType().GetField(productEntry, Private).GetValue(form);
                Assert.Equal(new[] { docs[1] }, ListedIds(() => entry.PerformClick()));
                TestDb.Close(form);
            }
            using (var form = new DataForms.partnersForm())
            {
                form.Show();
                var grid = Find<DataGridView>(form, "partnersView");
                // Setting CurrentCell selects partner 0, whose only document is docs[0].
                // partnerEntry is that kind's position in the grid's context menu.
                grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(r.Cells["id"].Value) == partners[0]).Cells[0];
                Assert.Equal(new[] { docs[0] }, ListedIds(() => grid.ContextMenuStrip.Items[partnerEntry].PerformClick()));
            }
        }
    }
}

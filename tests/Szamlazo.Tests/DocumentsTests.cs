/*
 * These tests drive the document forms as a user would, reaching private fields and methods
 * through TestDb.Field and TestDb.Call, against a fresh database set up by Prepare. Helpers build
 * the partner, product lines and shared BasicDocument the constructors take, then save a draft
 * through the form's own save. They finalise a document by showing that the lock method refuses,
 * then setting the locked field and calling the save method. Rows are read back through
 * DB.Interface to check the stored partner, quantities, lock flag, status, print count, invoice
 * link and stock. Delivery notes also show that a draft leaves stock alone and that finalising
 * takes its quantities off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Szamlazo.DeliveryNoteControls;
using Szamlazo.InvoiceControls;
using Szamlazo.PriceOfferControls;
using Szamlazo.ProFormaControls;
using Xunit;

namespace Szamlazo.Tests
{
    public class DocumentsTests
    {
        /// <summary>
        /// These binding flags reach the forms' private instance members, for setting locked and
        /// filterForm and for finding setStatus.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>A fresh database, no licence key (so the lock paths refuse), stock control on as outside demo mode.</summary>
        static void Prepare()
        {
            // Settings come from a folder these tests never create, which resets them to what
            // loading gives with no file, as CoreTests checks for the host.
            Settings.loadLocalSettings(Path.Combine(Path.GetTempPath(), "szamlazo-documents-none"));
            TestDb.Fresh();
            Settings.Serial = new Serial("");
            // Settings are static, so each test sets these again instead of relying on an earlier
            // test.
            Settings.DemoMode = false;
            Settings.Module.StockControl = true;
        }

        /// <summary>A product with the given stock, stored through the program's product writer.</summary>
        static int AddProduct(string name, double stock)
        {
            var ds = new DataSet();
            // The three tables are read first so the new row has their columns and can take the
            // first unit's and the first tax's ids.
            Assert.True(DB.Interface.readProducts(ds) && DB.Interface.readUnits(ds) && DB.Interface.readTaxes(ds));
            DataRow row = ds.Tables["products"].NewRow();
            row["unit"] = ds.Tables["units"].Rows[0]["id"];
            row["tax"] = ds.Tables["taxes"].Rows[0]["id"];
            // The code is the first three letters upper-cased, so "Csavar" gives "CSA"; a name
            // shorter than three characters would make Substring throw.
            row["code"] = name.Substring(0, 3).ToUpper();
            row["name"] = name;
            row["comment"] = "";
            row["price"] = 100;
            // stockType 1 matches the type the Item helper puts on lines, and stockSize is the
            // starting stock that Stock reads back.
            row["stockType"] = 1;
            row["stockSize"] = stock;
            ds.Tables["products"].Rows.Add(row);
            int id = 0;
            // The product writer's result is kept as the id, and no dialog may appear while it
            // runs.
            Assert.Empty(TestDb.Answering(DialogResult.OK, () => id = DB.Interface.writeProducts(ds)));
            return id;
        }

        static double Stock(int productid)
        {
            var sizes = new Dictionary<int, double>();
            // readProductStockSize fills the dictionary keyed by product id; indexing throws if
            // the id did not come back.
            Assert.True(DB.Interface.readProductStockSize(sizes, new[] { productid }));
            return sizes[productid];
        }

        static Partner Buyer(string name)
        {
            return new Partner { code = "", name = name, country = "Magyarország", area = "1111", city = "Budapest", address = "Fő utca 2.",
                taxnum = "", bank = "", ban = "", iban = "", swift = "", eutaxnum = "" };
        }

        static Product Item(int id, string name, double quantity)
        {
            // Offers and pro formas use id 0 for lines not tied to a stored product; every line
            // gets price 100 and tax 27.
            return new Product { id = id, name = name, engname = "", code = "P" + id, importnum = "", productcodes_json = "", unit = "db",
                price = 100, tax = 27, taxname = "27%", quantity = quantity, stockType = 1, factorynumArray = new string[0],
                comment = "", group = "", nav_json = "" };
        }

        /// <summary>
        /// Every form in these tests receives this same instance.
        /// </summary>
        static readonly BasicDocument Doc = new BasicDocument { comment = "teszt", paymethod = Paymethod.Transfer, currencyISO = "HUF", orderNum = "R-1", nav_json = "" };

        static DataRow ReadOne(Func<DataSet, int, bool> read, int id, string table)
        {
            var ds = new DataSet();
            Assert.True(read(ds, id));
            // Single requires exactly one row for the id.
            return ds.Tables[table].Rows.Cast<DataRow>().Single();
        }

        /// <summary>Saves a draft through the form's own save and returns the stored id.</summary>
        static int SaveDraft(Form form, string dataSet, string table)
        {
            form.Show();
            Assert.Empty(TestDb.Answering(DialogResult.OK, () => Assert.True((bool)TestDb.Call(form, "save"))));
            // The id is read from the form's own DataSet after saving, so the save has to write
            // the new id back into its first row.
            return Convert.ToInt32((TestDb.Field<DataSet>(form, dataSet)).Tables[table].Rows[0]["id"]);
        }

        /// <summary>The lock path refuses without a licence key; the save path behind it finalises.</summary>
        static void Finalise(Form form, string lockMethod, string saveMethod)
        {
            // With no key, the lock call must show a message containing "Hiba" and leave locked
            // false.
            Assert.Contains("Hiba", TestDb.Answering(DialogResult.OK, () => TestDb.Call(form, lockMethod)));
            Assert.False(TestDb.Field<bool>(form, "locked"));
            // Setting the private field directly lets the save method run with locked true, and it
            // must succeed without a dialog.
            form.GetType().GetField("locked", All).SetValue(form, true);
            Assert.Empty(TestDb.Answering(DialogResult.OK, () => Assert.True((bool)TestDb.Call(form, saveMethod))));
        }

        static int NewDeliveryNote(string partner, int productid, double quantity)
        {
            using (var form = new DeliveryNoteForm(Doc, Buyer(partner), new[] { Item(productid, "Csavar", quantity) }))
                return SaveDraft(form, "deliveryDataSet", "deliverynotes");
        }

        [Fact]
        public void DeliveryNoteSavedReadBackAndFinalisedBehindTheLicenceCheck()
        {
            Prepare();
            int pid = AddProduct("Csavar", 10), other = AddProduct("Alma", 10);
            int id;
            // Csavar gets a line of 3 and Alma a line of 2, and both products start with 10 in
            // stock.
            using (var form = new DeliveryNoteForm(Doc, Buyer("Vevő Bt."), new[] { Item(pid, "Csavar", 3), Item(other, "Alma", 2) }))
            {
                id = SaveDraft(form, "deliveryDataSet", "deliverynotes");
                DataRow draft = ReadOne(DB.Interface.readDeliveryNote, id, "deliverynotes");
                Assert.Equal("Vevő Bt.", draft["partnername"]);
                Assert.Equal(0, Convert.ToInt32(draft["locked"]));
                var items = new DataSet();
                Assert.True(DB.Interface.readDeliveryItems(items, id));
                Assert.Equal(3.0, Convert.ToDouble(items.Tables["deliveryitems"].Select("productid = " + pid).Single()["productquantity"]));
                // The draft alone leaves Csavar's stock at 10.
                Assert.Equal(10.0, Stock(pid));

                // A line deleted from the saved draft is left out when the draft is finalised.
                var view = TestDb.Field<DataGridView>(form, "itemsView");
                // The selection is cleared first so that only the Alma line is selected when
                // deleteItem runs.
                view.ClearSelection();
                view.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["name"].Value.ToString() == "Alma").Selected = true;
                TestDb.Call(form, "deleteItem");
                Finalise(form, "lockDeliveryNote", "saveDeliveryNote");
            }
            DataRow note = ReadOne(DB.Interface.readDeliveryNote, id, "deliverynotes");
            Assert.Equal(1, Convert.ToInt32(note["locked"]));
            // Finalising gives the note a non-empty delivery number and sets locked to 1.
            Assert.NotEqual("", note["deliverynum"].ToString());
            // Only the remaining line draws stock: Csavar goes from 10 - 3 = 7, and Alma stays at
            // 10 because its line was deleted.
            Assert.Equal(7.0, Stock(pid));
            Assert.Equal(10.0, Stock(other));
        }

        [Fact]
        public void InvoicingANoteFillsTheInvoiceAndLinksTheNoteOnceSaved()
        {
            Prepare();
            int pid = AddProduct("Csavar", 10);
            int id;
            using (var form = new DeliveryNoteForm(Doc, Buyer("Vevő Bt."), new[] { Item(pid, "Csavar", 2) }))
            {
                id = SaveDraft(form, "deliveryDataSet", "deliverynotes");
                // The note must be finalised before the list turns it into an invoice.
                Finalise(form, "lockDeliveryNote", "saveDeliveryNote");
            }
            using (var list = new DeliveryNoteCollectionForm())
            using (var invoice = (invoiceForm)TestDb.Call(list, "createInvoice", id))
            {
                invoice.Show();
                Assert.Equal("Vevő Bt.", (TestDb.Field<Control>(invoice, "nameBox")).Text);
                DataRow item = (TestDb.Field<DataSet>(invoice, "itemsDataSet")).Tables["items"].Rows.Cast<DataRow>().Single();
                Assert.Equal("Csavar", item["productname"]);
                // Until the invoice is saved, the note's invoicenum stays NULL.
                Assert.Equal(DBNull.Value, ReadOne(DB.Interface.readDeliveryNote, id, "deliverynotes")["invoicenum"]);

                invoice.GetType().GetField("locked", All).SetValue(invoice, true);
                // With locked set, saveInvoice stores the invoice, and the note then holds the
                // same invoicenum as the invoice's row.
                TestDb.Answering(DialogResult.OK, () => Assert.True((bool)TestDb.Call(invoice, "saveInvoice")));
                string invoicenum = (TestDb.Field<DataSet>(invoice, "invoiceDataSet")).Tables["invoices"].Rows[0]["invoicenum"].ToString();
                Assert.Equal(invoicenum, ReadOne(DB.Interface.readDeliveryNote, id, "deliverynotes")["invoicenum"]);
                // The stock left with the note; the invoice takes none.
                Assert.Equal(8.0, Stock(pid));

                // Once the note is linked, a second createInvoice returns null and shows a message
                // containing "Hiba".
                Assert.Contains("Hiba", TestDb.Answering(DialogResult.OK, () => Assert.Null(TestDb.Call(list, "createInvoice", id))));
            }
        }

        [Fact]
        public void FilterNarrowsTheDeliveryNoteList()
        {
            Prepare();
            int pid = AddProduct("Csavar", 10);
            // Both notes use the same product and differ only in the partner name, so only the
            // name criterion can separate them.
            NewDeliveryNote("Első Kft.", pid, 1);
            NewDeliveryNote("Második Bt.", pid, 1);
            FilterByNameNarrows(new DeliveryNoteCollectionForm(), currencies => new DeliveryNoteFilterForm(currencies));
        }

        [Fact]
        public void FilterNarrowsTheOfferAndProFormaLists()
        {
            Prepare();
            foreach (var name in new[] { "Első Kft.", "Második Bt." })
            {
                // Each partner name gets one offer and one pro forma, so each list starts with two
                // documents.
                using (var form = new PriceOfferForm(Doc, Buyer(name), new[] { Item(0, "Munkadíj", 1) })) SaveDraft(form, "offerDataSet", "priceoffers");
                using (var form = new ProFormaForm(Doc, Buyer(name), new[] { Item(0, "Munkadíj", 1) })) SaveDraft(form, "proformaDataSet", "proformas");
            }
            FilterByNameNarrows(new PriceOfferCollectionForm(), currencies => new PriceOfferFilterForm(currencies));
            FilterByNameNarrows(new ProFormaCollectionForm(), currencies => new ProFormaFilterForm(currencies));
        }

        /// <summary>The list shows both documents; its filter form's partner-name criterion leaves the second.</summary>
        static void FilterByNameNarrows(Form list, Func<DataSet, Form> filterFor)
        {
            using (list)
            {
                // The grid's DataSource is a DataView, and its Count drops after applyFilter
                // because the same view object is filtered.
                var view = (DataView)(TestDb.Field<DataGridView>(list, "docsView")).DataSource;
                Assert.Equal(2, view.Count);
                var filter = filterFor(TestDb.Field<DataSet>(list, "currenciesDataSet"));
                // The filter form is placed in the list's private filterForm field, and
                // filterBtn_Click runs as if the button were pressed before the list applies the
                // filter.
                list.GetType().GetField("filterForm", All).SetValue(list, filter);
                (TestDb.Field<CheckBox>(filter, "nameCheckBox")).CheckState = CheckState.Checked;
                (TestDb.Field<TextBox>(filter, "nameBox")).Text = "Második";
                TestDb.Call(filter, "filterBtn_Click", null, EventArgs.Empty);
                TestDb.Call(list, "applyFilter");
                Assert.Equal(1, view.Count);
                Assert.Equal("Második Bt.", ((DataRowView)view[0]).Row["partnername"]);
            }
        }

        /// <summary>Types a quantity into a line's cell of a shown document form, as the user does.</summary>
        static void TypeQuantity(Form form, int row, string text)
        {
            var grid = TestDb.Field<DataGridView>(form, "itemsView");
            // The cell becomes current and opens its editing control, and EndEdit then commits the
            // typed text through the cell's parsing. DoEvents lets queued handlers run before the
            // DataSet is read.
            grid.CurrentCell = grid.Rows[row].Cells["quantity"];
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = text;
            Assert.True(grid.EndEdit());
            Application.DoEvents();
        }

        /// <summary>
        /// A shown offer or pro forma takes typed quantities in its two lines, is saved and finalised;
        /// a status chosen in its status box stays stored after printing, and its list names it.
        /// </summary>
        static void TypedQuantitiesStatusAndPrint(Form form, string kind, string dataSet, string table, Func<DataSet, int, bool> read, Func<Form> list)
        {
            int id;
            using (form)
            {
                form.Show();
                Application.DoEvents();
                TypeQuantity(form, 0, "3");
                TypeQuantity(form, 1, "4");
                var items = (TestDb.Field<DataSet>(form, "itemsDataSet")).Tables[0].Rows.Cast<DataRow>();
                // The typed 3 and 4 must have replaced the lines' starting quantities of 2 and 1
                // in itemsDataSet.
                Assert.Equal(new[] { 3.0, 4.0 }, items.Select(r => Convert.ToDouble(r["productquantity"])).ToArray());
                id = SaveDraft(form, dataSet, table);
                Finalise(form, "lock" + kind, "save" + kind);

                var status = TestDb.Field<ComboBox>(form, "statusBox");
                // Setting SelectedIndex in code does not raise SelectionChangeCommitted in Windows
                // Forms, so the handler is called directly after choosing index 1.
                status.SelectedIndex = 1;
                TestDb.Call(form, "statusBox_SelectionChangeCommitted", status, EventArgs.Empty);
                Settings.Printer.Name = "PDF";
                // The print confirmation is answered Yes, and the stored print count must then be
                // non-zero.
                TestDb.Answering(DialogResult.Yes, () => TestDb.Call(form, "print"));
                Assert.NotEqual(0, Convert.ToInt32(ReadOne(read, id, table)["printcount"]));
                TestDb.Close(form);
            }
            DataRow stored = ReadOne(read, id, table);
            Assert.Equal(1, Convert.ToInt32(stored["locked"]));
            // Status 1 must stay stored after printing, and the list shows it as "Elfogadva".
            Assert.Equal(1, Convert.ToInt32(stored["status"]));
            using (var docs = list())
            {
                docs.Show();
                var grid = TestDb.Field<DataGridView>(docs, "docsView");
                Assert.Equal("Elfogadva", grid.Rows.Cast<DataGridViewRow>().Single().Cells["status"].FormattedValue);
                // The list's own status box sets the status too.
                var setStatus = docs.GetType().GetMethod("setStatus", All);
                // setStatus's second parameter has its own enum type, so the value 2 is built with
                // Enum.ToObject from that parameter's type.
                Assert.True((bool)setStatus.Invoke(docs, new object[] { id, Enum.ToObject(setStatus.GetParameters()[1].ParameterType, 2) }));
                Assert.Equal(2, Convert.ToInt32(ReadOne(read, id, table)["status"]));
                // The grid shows the new status "Elutasítva" without the list being reopened.
                Assert.Equal("Elutasítva", grid.Rows.Cast<DataGridViewRow>().Single().Cells["status"].FormattedValue);
            }
        }

        [Fact]
        public void OfferTakesTypedQuantitiesAndKeepsItsStatusWhenPrinted()
        {
            Prepare();
            // Both lines use id 0, and their starting quantities of 2 and 1 are overwritten by the
            // typed 3 and 4.
            TypedQuantitiesStatusAndPrint(new PriceOfferForm(Doc, Buyer("Ajánlat Kft."), new[] { Item(0, "Munkadíj", 2), Item(0, "Anyag", 1) }), "Offer",
                "offerDataSet", "priceoffers", DB.Interface.readOffer, () => new PriceOfferCollectionForm());
        }

        [Fact]
        public void ProFormaTakesTypedQuantitiesAndKeepsItsStatusWhenPrinted()
        {
            Prepare();
            TypedQuantitiesStatusAndPrint(new ProFormaForm(Doc, Buyer("Díjbekérő Kft."), new[] { Item(0, "Munkadíj", 2), Item(0, "Anyag", 1) }), "ProForma",
                "proformaDataSet", "proformas", DB.Interface.readProForma, () => new ProFormaCollectionForm());
        }

        [Fact]
        public void OfferConvertsIntoDeliveryNoteAndProFormaWithItsPartnerAndItems()
        {
            Prepare();
            int id;
            using (var form = new PriceOfferForm(Doc, Buyer("Ajánlat Kft."), new[] { Item(0, "Munkadíj", 2) }))
                id = SaveDraft(form, "offerDataSet", "priceoffers");
            using (var list = new PriceOfferCollectionForm())
            {
                // The same saved offer is converted once for each target, and every converted form
                // must show the offer's partner and its single line with quantity 2.
                foreach (var target in new[] { DocumentType.DeliveryNote, DocumentType.Proforma })
                {
                    using (var converted = (Form)TestDb.Call(list, "createDocument", id, target))
                    {
                        Assert.Equal("Ajánlat Kft.", (TestDb.Field<Control>(converted, "nameBox")).Text);
                        DataRow item = (TestDb.Field<DataSet>(converted, "itemsDataSet")).Tables[0].Rows.Cast<DataRow>().Single();
                        Assert.Equal("Munkadíj", item["productname"]);
                        Assert.Equal(2.0, Convert.ToDouble(item["productquantity"]));
                    }
                }
            }
        }
    }
}

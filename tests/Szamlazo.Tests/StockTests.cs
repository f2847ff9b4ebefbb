/*
 * Tests receipts of incoming stock through receiveForm and receiveDocsForm: saving a receipt and
 * reading it back, finalising one so that the product's stock and serial numbers are stored,
 * refusing to finalise under an expired key, the opening-stock receipt, and filtering the receipt
 * list. Product rebuilds the database for each test, inserts one unit, one tax rate and one
 * product by raw SQL, and returns that product's row, which the forms are then opened with.
 * Partner fills a form's supplier fields, Save runs a full save through the form, and Receipts
 * reads back this year's receipts ordered by id.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Szamlazo.StockControls;
using Xunit;

namespace Szamlazo.Tests
{
    public class StockTests
    {

        /// <summary>A fresh database with one product (with or without serial numbers); returns its row.</summary>
        static DataRow Product(int factorynums)
        {
            // Local settings are loaded from a fixed name under the temp folder, then TestDb.Fresh
            // rebuilds the database and sets a blank serial, so each test starts from the same
            // state.
            Settings.loadLocalSettings(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "szamlazo-stock-none"));
            TestDb.Fresh();
            Settings.DemoMode = false;
            // These own-business fields are what OpeningStockTakesTheOwnBusinessAsSupplier expects
            // to find as the supplier of the opening-stock receipt.
            Settings.Business.Name = "Saját Kft."; Settings.Business.Country = "Magyarország"; Settings.Business.Areacode = "1011";
            Settings.Business.City = "Budapest"; Settings.Business.Address = "Fő utca 1.";
            // Each INSERT is followed by LAST_INSERT_ID in the same session, so the new unit and
            // tax ids are returned and spliced into the product INSERT; factorynums decides
            // whether the product needs serial numbers.
            object unit = TestDb.Sql("INSERT INTO units(name, abbrev) VALUES ('darab', 'db'); SELECT LAST_INSERT_ID();");
            object tax = TestDb.Sql("INSERT INTO taxes(name, percentage) VALUES ('27%', 27); SELECT LAST_INSERT_ID();");
            TestDb.Sql("INSERT INTO products(name, code, unit, tax, price, stockType, factorynums, comment) VALUES ('Csavar', 'CS1', " + unit + ", " + tax + ", 100, 1, " + factorynums + ", '')");
            var ds = new DataSet();
            Assert.True(DB.Interface.readProducts(ds));
            // Only one product exists, so row 0 is that product.
            return ds.Tables["products"].Rows[0];
        }

        static void Partner(Form form, string name)
        {
            Ui.Find<TextBox>(form, "nameBox").Text = name;
            Ui.Find<TextBox>(form, "cityBox").Text = "Szeged";
            Ui.Find<TextBox>(form, "addressBox").Text = "Kő utca 2.";
        }

        static DataRow[] Receipts()
        {
            var ds = new DataSet();
            // Only receipts of the current year are read; sorting by id keeps them in insertion
            // order.
            Assert.True(DB.Interface.readReceiveDocs(ds, DateTime.Now.Year.ToString()));
            return ds.Tables["receivedocs"].Select("", "id");
        }

        static void Save(string name, DataRow product)
        {
            using (var form = new receiveForm(product))
            {
                form.Show();
                Partner(form, name);
                // Every dialog is answered OK, and the assertion requires the returned list to be
                // empty.
                Assert.Empty(Ui.Answering(f => DialogResult.OK, () => Ui.Call(form, "saveBtn_ButtonClick")));
            }
        }

        [Fact]
        public void ReceiptWithItemsIsSavedAndReadBack()
        {
            DataRow product = Product(0);
            Save("Szállító Kft.", product);
            DataRow[] docs = Receipts();
            Assert.Single(docs);
            Assert.Equal("Szállító Kft.", docs[0]["partnername"]);
            var items = new DataSet();
            Assert.True(DB.Interface.readReceiveItems(items, Convert.ToInt32(docs[0]["id"])));
            Assert.Equal("Csavar", items.Tables["receiveitems"].Rows.Cast<DataRow>().Single()["productname"]);
        }

        [Fact]
        public void FinalisingIncreasesStockAndStoresTheSerialNumbersGiven()
        {
            DataRow product = Product(1);
            receiveForm form = null;
            // inputFactoryNumsForm opens for the product with serial numbers: one number is typed.
            var seen = Ui.Answering(f =>
            {
                Ui.Find<TextBox>(f, "facNumBox1").Text = "SN-001";
                Ui.Call(f, "okBtn_Click");
                return DialogResult.OK;
            }, () => form = new receiveForm(product));
            Assert.Single(seen);
            using (form)
            {
                form.Show();
                Partner(form, "Szállító Kft.");
                // The save path that lockReceiveDoc runs once its licence checks pass.
                typeof(receiveForm).GetField("locked", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
                Assert.True((bool)typeof(receiveForm).GetMethod("saveReceiveDoc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null));
            }
            // One serial number was given, so stock rises from 0 to 1 and exactly one factorynums
            // row holds that number.
            Assert.Equal(1d, Convert.ToDouble(TestDb.Sql("SELECT stockSize FROM products WHERE id = " + product["id"])));
            var nums = new DataSet();
            Assert.True(DB.Interface.readFactoryNums(nums, new[] { Convert.ToInt32(product["id"]) }));
            Assert.Equal("SN-001", nums.Tables["factorynums"].Rows.Cast<DataRow>().Single()["factorynum"]);
        }

        [Fact]
        public void FinalisingIsRefusedWithAnExpiredKey()
        {
            DataRow product = Product(0);
            // With this serial in force, finalising must raise exactly one dialog, captioned Hiba.
            Settings.Serial = new Serial("ABCDEFGH-12345");
            using (var form = new receiveForm(product))
            {
                form.Show();
                Partner(form, "Szállító Kft.");
                Assert.Equal(new[] { "Hiba" }, Ui.Answering(f => DialogResult.OK, () => Ui.Call(form, "lockBtn_Click")));
            }
            // After the refusal no receipt row may exist and the stock must still be 0.
            Assert.Empty(Receipts());
            Assert.Equal(0d, Convert.ToDouble(TestDb.Sql("SELECT stockSize FROM products")));
        }

        [Fact]
        public void OpeningStockTakesTheOwnBusinessAsSupplier()
        {
            DataRow product = Product(0);
            using (var form = new receiveForm(product))
            {
                form.Show();
                // The new-stock button supplies the partner itself, so Partner is not called in
                // this test.
                Ui.Call(form, "newStockBtn_Click");
                Assert.Empty(Ui.Answering(f => DialogResult.OK, () => Ui.Call(form, "saveBtn_ButtonClick")));
            }
            DataRow doc = Receipts().Single();
            Assert.Equal("Saját Kft.", doc["partnername"]);
            Assert.Contains("Nyitókészlet", doc["comment"].ToString());
        }

        [Fact]
        public void FilterNarrowsTheList()
        {
            DataRow product = Product(0);
            Save("Alfa Kft.", product);
            Save("Béta Bt.", product);
            using (var form = new receiveDocsForm())
            {
                form.Show();
                var view = form.Controls.OfType<DataGridView>().Single();
                Assert.Equal(2, view.Rows.Count);
                // Both saved receipts show unfiltered; the filter dialog is answered by ticking
                // the name filter, typing part of one partner name and clicking its filter button,
                // which should leave a single row.
                Ui.Answering(f =>
                {
                    Ui.Find<CheckBox>(f, "nameCheckBox").Checked = true;
                    Ui.Find<TextBox>(f, "nameBox").Text = "Alfa";
                    Ui.Call(f, "filterBtn_Click");
                    return DialogResult.OK;
                }, () => form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "Szűrés").PerformClick());
                Assert.Equal("Alfa Kft.", ((DataRowView)view.Rows.Cast<DataGridViewRow>().Single().DataBoundItem)["partnername"]);
            }
        }
    }
}

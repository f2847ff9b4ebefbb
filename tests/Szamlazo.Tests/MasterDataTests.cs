/*
 * Exercises the master-data forms the way a user would, by filling their boxes or bound datasets
 * and clicking their buttons, then reads the tables back through DB.Interface to check what was
 * stored. Find locates controls by name, and SelectRow moves a grid's current row to the record
 * under test. TestDb.Answering answers the dialogs an action raises and returns their texts, so an
 * empty result means the action ran without any message. Each test starts from TestDb.Fresh, and
 * the last one round-trips a small partner sheet through the xls, xlsx and ods exporters and
 * importers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Szamlazo.DataForms;
using Szamlazo.Export;
using Szamlazo.Import;
using Xunit;

namespace Szamlazo.Tests
{
    public class MasterDataTests
    {
        static T Find<T>(Form form, string name) where T : Control
        {
            // Controls.Find with true also searches nested containers, and Single fails the test
            // if the name is missing or appears more than once.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Takes any read that fills a DataSet and returns bool, asserts that it succeeded and
        /// returns the named table; method groups such as DB.Interface.readPartners fit the Func
        /// directly.
        /// </summary>
        static DataTable Read(Func<DataSet, bool> read, string table)
        {
            var ds = new DataSet();
            Assert.True(read(ds));
            return ds.Tables[table];
        }

        static void SelectRow(DataGridView view, string column, object value)
        {
            // The grid's placeholder new row is skipped, and values are compared as strings so an
            // int id matches whatever type the column holds.
            foreach (DataGridViewRow row in view.Rows)
                if (!row.IsNewRow && ((DataRowView)row.DataBoundItem).Row[column].ToString() == value.ToString())
                { view.CurrentCell = row.Cells[0]; return; }
            Assert.Fail("no row with " + column + " = " + value);
        }

        [Fact]
        public void PartnerSaveStoresAddressParts()
        {
            TestDb.Fresh();
            using (var form = new partnersForm(false))
            {
                form.Show();
                Find<Button>(form, "newBtn").PerformClick();
                Find<TextBox>(form, "nameBox").Text = "Teszt Kft.";
                Find<TextBox>(form, "cityBox").Text = "Budapest";
                Find<TextBox>(form, "areacodeBox").Text = "1111";
                Find<TextBox>(form, "address_keruletBox").Text = "XI.";
                Find<TextBox>(form, "address_kozterulet_neveBox").Text = "Fő";
                Find<TextBox>(form, "address_kozterulet_jellegeBox").Text = "utca";
                Find<TextBox>(form, "address_hazszamBox").Text = "12";
                Find<TextBox>(form, "address_szintBox").Text = "2";
                Find<TextBox>(form, "address_ajtoBox").Text = "5";
                // The discount is typed with a decimal comma as 2,5 and must read back as 2.5.
                Find<TextBox>(form, "defaultdiscountBox").Text = "2,5";
                Assert.Empty(TestDb.Answering(DialogResult.OK, () => Find<Button>(form, "saveBtn").PerformClick()));
            }
            DataRow row = Read(DB.Interface.readPartners, "partners").Select("name = 'Teszt Kft.'").Single();
            // The address reads back built from its parts, Fő utca 12 2/5: location, type and
            // house number, then floor/door; the district is kept in its own field.
            Partner partner = Document.PartnerFromDataRow(row);
            Assert.Equal("XI.", partner.district);
            Assert.Equal("Fő", partner.location);
            Assert.Equal("utca", partner.locationType);
            Assert.Equal("12", partner.lot);
            Assert.Equal("5", partner.door);
            Assert.Equal("Fő utca 12 2/5", partner.address);
            Assert.Equal(2.5, partner.discount);
        }

        [Fact]
        public void PartnerDeleteRemovesItAfterConfirmation()
        {
            TestDb.Fresh();
            // The partner is saved directly through DB.Interface with every string field empty,
            // and savePartner returns its id for the row lookup.
            int id = DB.Interface.savePartner(new Partner { name = "Törlendő Bt.", country = "", area = "", city = "", address = "", district = "", location = "", locationType = "", lot = "", building = "", stairway = "", level = "", door = "", taxnum = "", bank = "", ban = "", iban = "", swift = "", eutaxnum = "" });
            using (var form = new partnersForm(false))
            {
                form.Show();
                SelectRow(Find<DataGridView>(form, "partnersView"), "id", id);
                // Deleting shows exactly one dialog, captioned Törlés, which is answered Yes, and
                // the row is gone afterwards.
                Assert.Equal(new[] { "Törlés" }, TestDb.Answering(DialogResult.Yes, () => Find<Button>(form, "deleteBtn").PerformClick()));
            }
            Assert.Empty(Read(DB.Interface.readPartners, "partners").Select("id = " + id));
        }

        [Fact]
        public void UserSavedWithPasswordTheLoginAccepts()
        {
            TestDb.Fresh();
            using (var form = new usersForm())
            {
                form.Show();
                Find<Button>(form, "newBtn").PerformClick();
                Find<TextBox>(form, "identBox").Text = "Kati";
                Find<TextBox>(form, "nameBox").Text = "Kiss Katalin";
                // Both password boxes hold the same text, and LogIn then accepts that password and
                // rejects a different one.
                Find<TextBox>(form, "passBox").Text = "titok";
                Find<TextBox>(form, "pass2Box").Text = "titok";
                Assert.Empty(TestDb.Answering(DialogResult.OK, () => Find<Button>(form, "saveBtn").PerformClick()));
            }
            DataRow row = Read(DB.Interface.readUsers, "users").Select("ident = 'Kati'").Single();
            Assert.Equal("Kiss Katalin", row["name"].ToString());
            Assert.True(StartTests.LogIn("Kati", "titok"));
            Assert.False(StartTests.LogIn("Kati", "rossz"));

            // A deleted user stays in the table for the documents, and can no longer log in.
            using (var form = new usersForm())
            {
                form.Show();
                SelectRow(Find<DataGridView>(form, "usersView"), "ident", "Kati");
                // The deletion is confirmed with Yes; its dialogs are not checked here, only that
                // login is refused afterwards.
                TestDb.Answering(DialogResult.Yes, () => Find<Button>(form, "deleteBtn").PerformClick());
            }
            Assert.False(StartTests.LogIn("Kati", "titok"));
        }

        [Fact]
        public void TaxUsedByAProductIsNotDeleted()
        {
            TestDb.Fresh();
            DataTable taxes = Read(DB.Interface.readTaxes, "taxes");
            // The first stored tax and unit are used, and saveProduct ties a new product to that
            // tax, returning a non-negative result on success.
            int used = Convert.ToInt32(taxes.Rows[0]["id"]);
            int unit = Convert.ToInt32(Read(DB.Interface.readUnits, "units").Rows[0]["id"]);
            Assert.True(DB.Interface.saveProduct("T1", "Termék", "", unit, 100, used, 0, 0, 0) >= 0);

            using (var form = new taxForm())
            {
                form.Show();
                var view = Find<DataGridView>(form, "taxView");
                SelectRow(view, "id", used);
                // The refused delete still shows exactly one Törlés dialog, which is answered OK.
                var captions = TestDb.Answering(DialogResult.OK, () => Find<Button>(form, "deleteBtn").PerformClick());
                Assert.Equal(new[] { "Törlés" }, captions);
                // A new tax saved beside it; the refused one stays.
                DataRow added = form.taxDataSet.Tables["taxes"].NewRow();
                added["name"] = "Teszt 7%";
                added["percentage"] = 7;
                form.taxDataSet.Tables["taxes"].Rows.Add(added);
                Assert.Empty(TestDb.Answering(DialogResult.OK, () => Find<Button>(form, "saveBtn").PerformClick()));
            }
            taxes = Read(DB.Interface.readTaxes, "taxes");
            Assert.Single(taxes.Select("id = " + used));
            // The used tax is still stored exactly once, and the new row is stored with
            // VatRateType Percentage.
            Assert.Equal("Percentage", taxes.Select("name = 'Teszt 7%'").Single()["VatRateType"].ToString());
        }

        [Fact]
        public void UnusedUnitIsDeletedOnSave()
        {
            TestDb.Fresh();
            int count = Read(DB.Interface.readUnits, "units").Rows.Count;
            using (var form = new unitsForm())
            {
                form.Show();
                DataRow added = form.unitDataSet.Tables["units"].NewRow();
                added["name"] = "Raklap";
                added["abbrev"] = "rkl";
                form.unitDataSet.Tables["units"].Rows.Add(added);
                Find<Button>(form, "saveBtn").PerformClick();
                // The first save already writes the new unit, giving one more row than at the
                // start.
                Assert.Equal(count + 1, Read(DB.Interface.readUnits, "units").Rows.Count);

                SelectRow(Find<DataGridView>(form, "unitsView"), "abbrev", "rkl");
                // An unused unit is removed without any dialog, and the second save carries the
                // removal to the database.
                Assert.Empty(TestDb.Answering(DialogResult.OK, () => Find<Button>(form, "deleteBtn").PerformClick()));
                Find<Button>(form, "saveBtn").PerformClick();
            }
            Assert.Empty(Read(DB.Interface.readUnits, "units").Select("abbrev = 'rkl'"));
        }

        [Fact]
        public void CurrencyAndNavDataSavesReadBack()
        {
            TestDb.Fresh();
            using (var form = new currenciesForm())
            {
                form.Show();
                DataRow added = form.currencyDataSet.Tables["currencies"].NewRow();
                added["iso"] = "CHF";
                added["name"] = "Svájci frank";
                // The rate 410.5 must come back unchanged as a number.
                added["value"] = 410.5;
                form.currencyDataSet.Tables["currencies"].Rows.Add(added);
                Find<Button>(form, "saveBtn").PerformClick();
            }
            Assert.Equal(410.5, Convert.ToDouble(Read(DB.Interface.readCurrencies, "currencies").Select("iso = 'CHF'").Single()["value"]));

            using (var form = new navDataForm())
            {
                form.Show();
                // Single throws unless navdata already holds exactly one row with id 116; only
                // that row's print text is changed and saved.
                form.navDataSet.Tables["navdata"].Select("id = 116").Single()["printtext"] = "Betétdíj";
                Find<Button>(form, "saveBtn").PerformClick();
            }
            Assert.Equal("Betétdíj", Read(DB.Interface.readNavdata, "navdata").Select("id = 116").Single()["printtext"].ToString());
        }

        [Fact]
        public void PartnerExportReadsBackInEveryFormat()
        {
            // OdsExporter opens template.ods next to the running exe.
            string template = Path.Combine(Application.StartupPath, "template.ods");
            // copied records whether this test placed the template, so the finally block deletes
            // only a file it created itself.
            bool copied = !File.Exists(template);
            if (copied) File.Copy(Path.Combine(TestDb.RepoRoot, "src", "Export", "template.ods"), template);
            // Three columns, each with a cell type, a width and a header; after import the header
            // row is row 0 of the sheet and the data row is row 1.
            var columns = new List<ExportColumnData>
            {
                new ExportColumnData(CellFormatType.Text, 2500f, "Ügyfélkód"),
                new ExportColumnData(CellFormatType.Text, 5000f, "Név"),
                new ExportColumnData(CellFormatType.Number, 3000f, "Kedvezmény"),
            };
            var data = new List<List<object>> { new List<object> { "00001", "Árvíztűrő Kft.", 2.5 } };
            // A unique folder for each run, which the finally block deletes with its contents.
            string dir = Path.Combine(Path.GetTempPath(), "szamlazo_export_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                foreach (string ext in new[] { "xls", "xlsx", "ods" })
                {
                    string file = Path.Combine(dir, "partnerek." + ext);
                    // The empty array and bare tab control are passed by ref; the importer must
                    // replace the array, since dgvs[0] is read afterwards, and add a tab named
                    // after the sheet.
                    var dgvs = new DataGridView[0];
                    var tabs = new TabControl();
                    // Export and import for one format run inside one Answering call, and neither
                    // may show a dialog.
                    var dialogs = TestDb.Answering(DialogResult.OK, () =>
                    {
                        if (ext == "xls") XlsExporter.XlsExport(file, data, columns, "Ügyfelek");
                        if (ext == "xlsx") XlsxExporter.XlsxExport(file, data, columns, "Ügyfelek");
                        if (ext == "ods") OdsExporter.OdsExport(file, data, columns, "Ügyfelek");
                        if (ext == "xls") XlsImporter.XlsImport(file, ref dgvs, ref tabs);
                        if (ext == "xlsx") XlsxImporter.XlsxImport(file, ref dgvs, ref tabs);
                        if (ext == "ods") OdsImporter.OdsImport(file, ref dgvs, ref tabs);
                    });
                    Assert.Empty(dialogs);
                    Assert.Equal("Ügyfelek", tabs.TabPages[0].Text);
                    var sheet = dgvs[0];
                    Assert.Equal("Név", sheet.Rows[0].Cells[1].Value.ToString());
                    // The code 00001 must keep its leading zeros in every format.
                    Assert.Equal("00001", sheet.Rows[1].Cells[0].Value.ToString());
                    Assert.Equal("Árvíztűrő Kft.", sheet.Rows[1].Cells[1].Value.ToString());
                    // If a format returns the number as text, the invariant culture parses it with
                    // a decimal point.
                    Assert.Equal(2.5, Convert.ToDouble(sheet.Rows[1].Cells[2].Value, System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
                if (copied) File.Delete(template);
            }
        }
    }
}

/*
 * These tests run the data layer against the test database reached through TestDb. A schema is
 * upgraded step by step to the current version, and an invoice with its items is written and read
 * back through the engine. Local settings are saved to and reloaded from a temporary folder, and
 * serial keys are checked for validity. DB.Interface and Settings are static, so each test
 * installs or loads the state it needs and overwrites what an earlier test left.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Szamlazo;
using Szamlazo.DBEngine;
using Xunit;

namespace Szamlazo.Tests
{
    public class CoreTests
    {
        [Fact]
        public void FreshDatabaseUpgradesToCurrentVersionAndLoads()
        {
            TestDb.LoadSchema();
            // The engine is built from TestDb's connection values and installed as DB.Interface,
            // so code reaching the database through that static uses this same engine.
            var engine = new MySQLEngine(TestDb.Host, TestDb.Port, TestDb.User, TestDb.Password, TestDb.Name);
            DB.Interface = engine;
            // Item lines from before 1.16, one without serial numbers: 1.16 turns the lists into JSON.
            Assert.Empty(TestDb.Answering(DialogResult.OK, () =>
            {
                // Steps 1 to 23 run in order, each must return true, and the assert message names
                // the step that failed.
                for (int i = 1; i <= 23; i++)
                {
                    // These rows go in just before step 16 runs, so they have the older layout:
                    // one with NULL serial numbers and one with the comma list "A1, B2".
                    if (i == 16) TestDb.Sql("INSERT INTO items (productfactorynum, productquantity) VALUES (NULL, 1), ('A1, B2', 2)");
                    Assert.True(engine.upgradeDB(i), "upgradeDB(" + i + ")");
                }
            }));
            // After step 16 the comma list is stored as the JSON array ["A1","B2"] with its spaces
            // dropped, and the NULL row must not stop the upgrade.
            Assert.Equal("[\"A1\",\"B2\"]", TestDb.Sql("SELECT productfactorynum FROM items WHERE productquantity = 2"));
            // Running the 23 steps ends at version "1.23", after which the global settings and
            // licences load from the upgraded schema.
            Assert.Equal("1.23", engine.getDBVersion());
            Assert.True(engine.loadGlobalSettings());
            Assert.True(engine.loadLicenses());
            Assert.NotNull(Settings.Serials);
        }

        [Fact]
        public void DocumentAndItemsRoundTripThroughTheEngine()
        {
            // Fresh returns the engine for a newly prepared database, so the id below starts from
            // an empty invoices table.
            var engine = TestDb.Fresh();
            var invoice = new DataSet();
            // The helper gives the DataSet the invoices table and columns that writeInvoice reads,
            // so the row can be filled by column name.
            Document.SetInvoiceDataSetTableAndColumns(invoice);
            DataRow row = invoice.Tables["invoices"].NewRow();
            row["userid"] = 1; row["partnername"] = "Minta Bt."; row["partnercity"] = "Szeged";
            row["invoicenum"] = "2026/000042"; row["invoicedate"] = row["completedate"] = row["paydate"] = new DateTime(2026, 3, 2);
            row["paymethod"] = 0; row["locked"] = 0; row["price"] = 1000.5; row["taxvalue"] = 270.14; row["totalprice"] = 1270.64;
            row["currency"] = "HUF"; row["currencyValue"] = 1; row["comment"] = "árvíztűrő";
            invoice.Tables["invoices"].Rows.Add(row);
            // writeInvoice returns the stored id, positive on success, and that id ties the item
            // lines to the invoice through invoiceid.
            int id = engine.writeInvoice(invoice, "2026/000042", true);
            Assert.True(id > 0);

            var items = new DataSet();
            Document.SetItemsDataSetTableAndColumns(items);
            foreach (var name in new[] { "Csavar", "Alátét" })
            {
                DataRow item = items.Tables["items"].NewRow();
                // entryid takes the row count before Add, so the two lines are numbered 0 and 1.
                item["invoiceid"] = id; item["productid"] = 0; item["entryid"] = items.Tables["items"].Rows.Count;
                item["productname"] = name; item["productunit"] = "db"; item["productprice"] = 500.25; item["productquantity"] = 1;
                item["producttax"] = 27; item["productfactorynums"] = "[]";
                items.Tables["items"].Rows.Add(item);
            }
            // Only a negative result from writeItems fails the test; zero passes.
            Assert.True(engine.writeItems(items) >= 0);

            var readBack = new DataSet();
            Assert.True(engine.readInvoice(readBack, id));
            DataRow stored = readBack.Tables["invoices"].Rows[0];
            Assert.Equal("2026/000042", stored["invoicenum"].ToString());
            // The comment's accented letters must come back unchanged, and the money values are
            // compared to two decimal places.
            Assert.Equal("árvíztűrő", stored["comment"].ToString());
            Assert.Equal(1270.64, Convert.ToDouble(stored["totalprice"]), 2);
            var readItems = new DataSet();
            Assert.True(engine.readItems(readItems, id));
            // The lines must come back in the order they were written.
            Assert.Equal(new[] { "Csavar", "Alátét" }, new[] { readItems.Tables["items"].Rows[0]["productname"].ToString(), readItems.Tables["items"].Rows[1]["productname"].ToString() });
            Assert.Equal(500.25, Convert.ToDouble(readItems.Tables["items"].Rows[1]["productprice"]), 2);
        }

        [Fact]
        public void LocalSettingsSurviveSaveAndLoad()
        {
            // A unique folder per run keeps this test from reading another run's settings file,
            // and the finally block removes it.
            string dir = Path.Combine(Path.GetTempPath(), "szamlazo-settings-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Settings.loadLocalSettings(dir);
                Settings.dbtype = 1;
                Settings.mysqlHost = "db.local";
                Settings.mysqlPort = 3307;
                Settings.mysqlAdvanced = true;
                Settings.mysqlUser = "u";
                Settings.mysqlPassword = "p";
                Settings.mysqlDatabase = "d";
                Settings.Invoice.Copies = 3;
                Settings.Invoice.Prefix = "SZ";
                Settings.DeliveryNote.Footinfo = "láb";
                Settings.Proforma.MarginLeft = 2.5f;
                Assert.True(Settings.saveLocalSettings(dir));

                // Loading from a folder that does not exist puts mysqlHost back to "localhost", so
                // the next load can only pass by reading the saved file rather than leftover
                // static values.
                Settings.loadLocalSettings(Path.Combine(dir, "missing"));
                Assert.Equal("localhost", Settings.mysqlHost);

                // Only the fields asserted below are compared after the reload; the user and
                // password values are not checked.
                Assert.True(Settings.loadLocalSettings(dir));
                Assert.Equal(1, Settings.dbtype);
                Assert.Equal("db.local", Settings.mysqlHost);
                Assert.Equal(3307, Settings.mysqlPort);
                Assert.True(Settings.mysqlAdvanced);
                Assert.Equal("d", Settings.mysqlDatabase);
                Assert.Equal(3, Settings.Invoice.Copies);
                Assert.Equal("SZ", Settings.Invoice.Prefix);
                Assert.Equal("láb", Settings.DeliveryNote.Footinfo);
                Assert.Equal(2.5f, Settings.Proforma.MarginLeft);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SerialRefusesMalformedKey()
        {
            Assert.False(new Serial("ABCDEFGH-12345").Validity);
        }

        [Fact]
        public void SerialRefusesForgedKey()
        {
            // Well formed, but its check blocks are not made with the program's key.
            Assert.False(new Serial("1A2B3C4D-5E6F7-8G9H0J-KLMNP-QRSTU-VWXYZ").Validity);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Szamlazo.DataForms;
using Szamlazo.InvoiceControls;
using Xunit;

namespace Szamlazo.Tests
{
    public class PhoneTests
    {
        static int Partner(string name)
        {
            // Returns the id that MySQL assigned to the partner just inserted, read back in the
            // same session by the trailing SELECT.
            return Convert.ToInt32(TestDb.Sql("INSERT INTO partners (name, country, city, address) VALUES ('" + name + "', 'Magyarország', 'Szeged', 'Fő utca 1.'); SELECT LAST_INSERT_ID();"));
        }

        static int Phone(string number, int partnerId)
        {
            // The id passed in is 0 and the database assigns the real one, so a positive result is
            // the only check that the insert worked.
            int id = DB.Interface.insertPhone(new PhoneNumber(0, number, partnerId));
            Assert.True(id > 0);
            return id;
        }

        /// <summary>A phone-bill row of 27 columns: contract, device, service, quantity, unit, VAT rate and gross sum set.</summary>
        static string[] Row(string contract, string device, string service, string amount, string unit, string sum)
        {
            // The other 19 columns stay empty, so a row is exactly 27 fields, the length
            // PhoneCharge accepts.
            var row = Enumerable.Repeat("", 27).ToArray();
            row[0] = "F-100"; row[1] = contract; row[2] = device; row[7] = service; row[19] = "2024.01.01-2024.01.31";
            row[20] = amount; row[21] = unit; row[24] = "27%"; row[26] = sum;
            return row;
        }

        static string Csv(params string[][] rows)
        {
            // A fresh GUID per file keeps tests from reading each other's bills.
            string path = Path.Combine(Path.GetTempPath(), "phonebill_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(path, new[] { "Fiók;Szerződés;Hívószám;Csoport" }.Concat(rows.Select(r => string.Join(";", r))));
            return path;
        }

        static DataRow[] Invoices()
        {
            var ds = new DataSet();
            Assert.True(DB.Interface.readInvoices(ds, DateTime.Now.Year.ToString()));
            // Sorting by partner name fixes the order, so index 0 is Alfa and index 1 is Béta
            // below.
            return ds.Tables["invoices"].Select("", "partnername");
        }

        [Fact]
        public void PhoneBillBecomesDraftInvoicesOfThePartnersWhosePhonesItLists()
        {
            TestDb.Fresh();
            // Settings.Business.Address, set on the next line, is what the drafts must carry as
            // baddress.
            Settings.Serial = new Serial("");
            Settings.Business.Address = "Kárász utca 5.";
            int alfa = Partner("Alfa Kft."), beta = Partner("Béta Bt."), gamma = Partner("Gamma Zrt.");
            // Gamma gets a phone but no bill row, so it must get no invoice.
            Phone("301112222", alfa); Phone("302223333", alfa); Phone("703334444", beta); Phone("205556666", gamma);
            // A fixed item for Alfa, net price 1000, that becomes the first line of Alfa's invoice
            // ahead of the bill's charges.
            TestDb.Sql("INSERT INTO phone_items (partnerid, phone_item_type, productname, productcode, productprice, productdiscount, productunit, productquantity, producttax, producttaxname, productimportnum) VALUES (" + alfa + ", 1, 'Flottakezelés', '', 1000, 0, 'db', 1, 27, '27%', '')");

            var rows = new[]
            {
                Row("C1", "301112222", "Havi díj", "1", "db", "1270"),
                Row("C1", "302223333", "Hívások", "2:30", "p:mp", "317,5"),
                Row("C2", "703334444", "Adatforgalom", "12/31", "hó", "381"),
                Row("C1", "C1", "Előfizetés", "1", "db", "500"),
                Row("C3", "309999999", "Havi díj", "1", "db", "1270"),
            };
            var form = new phoneModuleForm(new[] { Csv(rows) });
            form.Show();
            Application.DoEvents();

            // With no product key (as here) the OK button refuses, as the invoice form's save does.
            Assert.Contains("Hiba", TestDb.Answering(DialogResult.OK, () => TestDb.Call(form, "okBtn_Click", form, EventArgs.Empty)));
            Assert.Empty(Invoices());

            // Called directly, past the licence check, createInvoices returns the count of drafts
            // made.
            Assert.Equal(2, (int)TestDb.Call(form, "createInvoices"));
            DataRow[] invoices = Invoices();
            Assert.Equal(new[] { "Alfa Kft.", "Béta Bt." }, invoices.Select(r => r["partnername"].ToString()));
            Assert.All(invoices, r => { Assert.Equal("0", r["locked"].ToString()); Assert.Equal(DBNull.Value, r["invoicenum"]); Assert.Equal("Kárász utca 5.", r["baddress"]); });
            // Net prices: the fixed item is 1000, the gross 1270 at 27% gives 1000, and the gross
            // 317,5 gives 250.
            Assert.Equal(1000 + 1000 + 250.0, Convert.ToDouble(invoices[0]["price"]), 2);
            // Béta's gross 381 at 27% gives a net of 300.
            Assert.Equal(300.0, Convert.ToDouble(invoices[1]["price"]), 2);

            var items = new DataSet();
            Assert.True(DB.Interface.readItems(items, Convert.ToInt32(invoices[0]["id"])));
            DataRow[] lines = items.Tables["items"].Select("", "entryid");
            Assert.Equal(new[] { "Flottakezelés", "Havi díj", "Hívások" }, lines.Select(r => r["productname"].ToString()));
            foreach (var pair in new[] { Tuple.Create(lines[1], rows[0]), Tuple.Create(lines[2], rows[1]) })
            {
                var charge = new PhoneCharge(pair.Item2);
                Assert.Equal(charge.netUnitPrice, Convert.ToDouble(pair.Item1["productprice"]), 6);
                Assert.Equal(charge.chargeAmount, Convert.ToDouble(pair.Item1["productquantity"]), 6);
                Assert.Equal(charge.chargeUnit, pair.Item1["productunit"].ToString());
            }

            var messages = TestDb.Field<ListBox>(form, "messagesBox").Items.Cast<string>().ToList();
            Assert.Contains(messages, m => m.Contains("5. sor") && m.Contains("előfizetés szintű"));
            Assert.Contains(messages, m => m.Contains("6. sor") && m.Contains("309999999"));
            form.Close();
        }

        [Fact]
        public void MalformedRowIsReportedAsPhoneChargeRefusesIt()
        {
            TestDb.Fresh();
            Phone("301112222", Partner("Alfa Kft."));
            // Twenty columns, seven short of what Row builds.
            string[] shortRow = Row("C1", "301112222", "Havi díj", "1", "db", "1270").Take(20).ToArray();
            Assert.Throws<InvalidChargeFormatException>(() => new PhoneCharge(shortRow));

            var form = new phoneModuleForm(new[] { Csv(shortRow) });
            var messages = TestDb.Field<ListBox>(form, "messagesBox").Items.Cast<string>().ToList();
            Assert.Single(messages);
            Assert.Contains("2. sor: hibás formátumú sor (20 oszlop", messages[0]);
            // With no valid row the form keeps OK disabled.
            Assert.False(TestDb.Field<Button>(form, "okBtn").Enabled);
            form.Close();
        }

        [Fact]
        public void PhoneEditedInPhoneEditFormReadsBack()
        {
            TestDb.Fresh();
            int partner = Partner("Alfa Kft.");
            int id = Phone("301112222", partner);
            var phones = new Dictionary<int, PhoneNumber>();
            // The dictionary is keyed by phone id, so phones[id] is the phone inserted above.
            Assert.True(DB.Interface.readPhonesByPartner(phones, partner));

            // Saved with its number unchanged, the number is no duplicate of its own row.
            var same = new phoneEditForm(partner, phones[id]);
            same.Show();
            // No dialog caption means the duplicate check did not count the phone's own row.
            Assert.Empty(TestDb.Answering(DialogResult.OK, () => TestDb.Call(same, "saveBtn_ButtonClick", same, EventArgs.Empty)));
            Assert.Equal(DialogResult.OK, same.DialogResult);

            var form = new phoneEditForm(partner, phones[id]);
            form.Show();
            var box = TestDb.Field<TextBox>(form, "phoneNumberBox");
            // A number the form marks wrong is not saved.
            box.Text = "30 12a";
            TestDb.Call(form, "saveBtn_ButtonClick", form, EventArgs.Empty);
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
            box.Text = "+36 (70) 765-4321";
            TestDb.Call(form, "saveBtn_ButtonClick", form, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, form.DialogResult);

            phones.Clear();
            Assert.True(DB.Interface.readPhonesByPartner(phones, partner));
            // Only the digits are stored. The formatted form groups them as country code, then
            // three digits, then the rest.
            Assert.Equal("36707654321", phones[id].phoneNumber);
            Assert.Equal("(36) 707 654321", form.getPhoneNumber().phoneNumberFormatted);
        }
    }
}

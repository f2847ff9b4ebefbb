/*
 * Checks the main window's wiring after a fresh database and a login as the schema's admin. Each
 * menu item and each dashboard key must open its form, and the dashboard's value lookup must
 * answer from the current settings and session. Menu items are reached through mainForm's
 * non-public fields and the dashboard through mainForm.ComInterface. TestDb.Opened reports which
 * forms an action opened, so each check names the expected form type rather than inspecting it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Szamlazo;
using Xunit;

namespace Szamlazo.Tests
{
    public class MainTests
    {
        /// <summary>
        /// These flags reach the menu item fields, the login form's identBox and its login method.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// The main window as it stands after the loader (modules on, as without demo mode) and a
        /// login of the schema's admin with the first cash register.
        /// </summary>
        static mainForm LoggedIn()
        {
            // loadLicenses must succeed on the fresh database before the main window is built.
            Assert.True(TestDb.Fresh().loadLicenses());
            var main = new mainForm();
            // The module flags are switched on so the stock, cash, offer, proforma, sender and
            // phone-fleet entries below are tested in their enabled state.
            Settings.Module.StockControl = Settings.Module.CashDocument = Settings.Module.OffersAndProforma = Settings.Module.DocumentSender = true;
            Settings.Module.PhoneFleet = true;
            var login = new loginForm();
            ((TextBox)login.GetType().GetField("identBox", Private).GetValue(login)).Text = "admin";
            // Only the ident box is filled before the non-public login method runs with no
            // arguments, and the LoggedIn assert shows that this is enough for the admin of a
            // fresh schema.
            login.GetType().GetMethod("login", Private).Invoke(login, null);
            login.Dispose();
            Assert.True(Settings.User.LoggedIn);
            return main;
        }

        [Fact]
        public void EachMenuItemOpensItsForm()
        {
            var main = LoggedIn();
            // The tax-audit export opens only when there are invoices to export.
            TestDb.Sql("INSERT INTO invoices (invoicenum, invoicedate, completedate, paydate, locked) VALUES ('" + DateTime.Now.Year + "/000001', NOW(), NOW(), NOW(), 1)");
            // Keys are mainForm field names and values are the form type names expected among
            // those opened; optionsToolStripMenuItem and optionsButton both lead to optionsForm.
            var items = new Dictionary<string, string>
            {
                { "optionsToolStripMenuItem", "optionsForm" }, { "optionsButton", "optionsForm" },
                { "productsToolStripMenuItem", "productsForm" }, { "partnersToolStripMenuItem", "partnersForm" },
                { "taxesToolStripMenuItem", "taxForm" }, { "pénznemekToolStripMenuItem", "currenciesForm" },
                { "mennyiségEgységekToolStripMenuItem", "unitsForm" }, { "usersToolStripMenuItem", "usersForm" },
                { "archiveTsMenuItem", "archiveForm" }, { "newInvoiceTsMenuItem", "invoiceForm" },
                { "newPhoneFleetInvoiceTsMenuItem", "phoneModuleOpenFileForm" },
                { "szállítólevelekToolStripMenuItem", "DeliveryNoteCollectionForm" }, { "újSzállítólevélToolStripMenuItem", "DeliveryNoteForm" },
                { "bevételezésekToolStripMenuItem", "receiveDocsForm" }, { "újBevételezésiBizonylatToolStripMenuItem", "receiveForm" },
                { "árajánlatokToolStripMenuItem", "PriceOfferCollectionForm" }, { "újÁrajánlatToolStripMenuItem", "PriceOfferForm" },
                { "díjbekérőkToolStripMenuItem", "ProFormaCollectionForm" }, { "újDíjbekérőToolStripMenuItem", "ProFormaForm" },
                { "aboutToolStripMenuItem", "aboutBox" }, { "licencToolStripMenuItem", "LicenceForm" },
                { "pénztárbizonylatokToolStripMenuItem", "PenztarBizonylatCollectionForm" }, { "pénztárBizonylatToolStripMenuItem", "PenztarBizonylatForm" },
                { "kontírTételekToolStripMenuItem", "KontirTetelekForm" }, { "pénztárakTörzsToolStripMenuItem", "PenztarakForm" },
                { "pénztárZárásokToolStripMenuItem", "PenztarZarasokForm" }, { "nAVAzonosítóSzámToolStripMenuItem", "navBox" },
                { "nAVAdóhatóságiEllenőrzésiAdatszolgáltatásToolStripMenuItem", "navBox2" }, { "nAVAdatközlésiTípusokToolStripMenuItem", "navDataForm" },
                { "telefonosApplikációPárosításaToolStripMenuItem", "phoneAppForm" }, { "licencMegújításToolStripMenuItem", "LicenseWarningForm" },
                { "testToolStripMenuItem", "TempForm" }
            };
            foreach (var item in items)
            {
                var menuItem = (ToolStripItem)typeof(mainForm).GetField(item.Key, Private).GetValue(main);
                // PerformClick raises Click only on an enabled item, so each item is enabled
                // first, whatever state the login left it in.
                menuItem.Enabled = true;
                // Contains allows a click to open other forms besides the expected one.
                Assert.Contains(item.Value, TestDb.Opened(() => menuItem.PerformClick()));
            }
            main.Dispose();
        }

        [Fact]
        public void EachDashboardKeyOpensItsForm()
        {
            var main = LoggedIn();
            // ComInterface wraps the main window, and openForm takes the dashboard's text key.
            var page = new mainForm.ComInterface(main);
            // The keys cash in and cash out both open PenztarBizonylatForm.
            var keys = new Dictionary<string, string>
            {
                { "invoices", "archiveForm" }, { "new invoice", "invoiceForm" }, { "delivery notes", "DeliveryNoteCollectionForm" },
                { "new delivery note", "DeliveryNoteForm" }, { "proformas", "ProFormaCollectionForm" }, { "new proforma", "ProFormaForm" },
                { "offers", "PriceOfferCollectionForm" }, { "new offer", "PriceOfferForm" }, { "receive docs", "receiveDocsForm" },
                { "new receive doc", "receiveForm" }, { "products", "productsForm" }, { "partners", "partnersForm" },
                { "taxes", "taxForm" }, { "currencies", "currenciesForm" }, { "units", "unitsForm" }, { "users", "usersForm" },
                { "cashregs", "PenztarakForm" }, { "switch cashreg", "PenztarValtasForm" }, { "cash in", "PenztarBizonylatForm" },
                { "cash out", "PenztarBizonylatForm" }, { "cash notes", "PenztarBizonylatCollectionForm" },
                { "cash locks", "PenztarZarasokForm" }, { "cash note items", "KontirTetelekForm" }, { "options", "optionsForm" }
            };
            foreach (var key in keys)
                Assert.Contains(key.Value, TestDb.Opened(() => page.openForm(key.Key)));
            // An unknown key must open nothing and must not throw.
            Assert.Empty(TestDb.Opened(() => page.openForm("nincs ilyen")));
            main.Dispose();
        }

        [Fact]
        public void DashboardValuesAnswerTheBusinessData()
        {
            var main = LoggedIn();
            var page = new mainForm.ComInterface(main);
            // The business settings are changed after login, so getValue must read them as they
            // stand now.
            Settings.Business.Name = "Minta Kft.";
            Settings.Business.Taxnum = "12345676-2-41";
            Assert.Equal("Minta Kft.", page.getValue("business_name"));
            Assert.Equal("12345676-2-41", page.getValue("business_taxnum"));
            Assert.Equal("admin", page.getValue("user_ident"));
            // Answers are strings: the admin flag comes back as True and an unknown key as an
            // empty string.
            Assert.Equal("True", page.getValue("user_isadmin"));
            Assert.Equal("", page.getValue("nincs ilyen"));
            main.Dispose();
        }
    }
}

/*
 * Drives the options form through its private handlers against a fresh MySQL test database, and
 * checks what saving keeps. It covers company data and the NavTechUser JSON as loadGlobalSettings
 * reads them back, a delivery-note print setting and logo that outlive config.dat, an invoice
 * prefix held for a year that already has an invoice, pages that depend on licensed modules, and a
 * sample invoice preview printed to the PDF queue. Each fact calls Start, then Open. Dispose runs
 * after each fact and resets the static Settings members the tests change, because other test
 * classes read the same statics.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Szamlazo.PrintEngine;
using Xunit;

namespace Szamlazo.Tests
{
    /// <summary>
    /// xUnit makes a new instance for every fact and disposes it afterwards, so Dispose runs after
    /// each test here.
    /// </summary>
    public class OptionsTests : IDisposable
    {
        /// <summary>
        /// Reaches the form's private instance members: its event handlers and its designer fields.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// The search goes recursively through nested containers, and the first match is used. A
        /// name that matches nothing fails with IndexOutOfRangeException on the empty result.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }
        /// <summary>
        /// Invokes a private handler with the object itself as sender and EventArgs.Empty, as a
        /// click would. The handler must take exactly (object, EventArgs), or Invoke throws.
        /// </summary>
        static void Call(object o, string handler) { o.GetType().GetMethod(handler, Private).Invoke(o, new object[] { o, EventArgs.Empty }); }

        /// <summary>Local settings (none yet: defaults, a MySQL connection), then a fresh database, as the loader goes.</summary>
        static void Start()
        {
            // With no config.dat left from an earlier test, loadLocalSettings falls back to its
            // defaults.
            File.Delete(Path.Combine(Application.StartupPath, "config.dat"));
            Settings.loadLocalSettings(Application.StartupPath);
            // Set after loading, so that the loaded defaults cannot replace the database type
            // before the database is built.
            Settings.dbtype = Settings.DBT_MYSQL;
            TestDb.Fresh();
        }

        /// <summary>The options form on its company page, with the fields saving requires filled.</summary>
        static optionsForm Open()
        {
            // an admin (the setter would refresh the main window's status line)
            object user = Settings.User;
            // Holding the value as object lets SetValue change it whether userData is a class or a
            // struct. Assigning it back then goes through the User setter.
            typeof(Settings.userData).GetField("admin", Private).SetValue(user, true);
            Settings.User = (Settings.userData)user;
            // Show creates the controls' handles and raises Load before the tests fill the fields.
            // Without it, handlers and data bindings may not see the typed text.
            var form = new optionsForm(2);
            form.Show();
            Find<TextBox>(form, "nameBox").Text = "Beállító Kft.";
            Find<TextBox>(form, "cityBox").Text = "Győr";
            Find<TextBox>(form, "addressBox").Text = "Árpád út 7.";
            return form;
        }

        /// <summary>What the tests set for the form is put back for the other test classes.</summary>
        public void Dispose()
        {
            // Undoes the module licence set by UnlicensedModulesLoseTheirPages and the admin flag
            // set by Open.
            Settings.Module = new Settings.Modules();
            Settings.User = new Settings.userData();
            File.Delete(Path.Combine(Application.StartupPath, "config.dat"));
            Settings.loadLocalSettings(Application.StartupPath); // local settings back to their defaults
        }

        [Fact]
        public void CompanyDataAndNavUserSavedReadBackFromDatabase()
        {
            Start();
            var form = Open();
            // The three boxes are saved joined with hyphens: 12345678, 2 and 41 become the Taxnum
            // 12345678-2-41 asserted below.
            Find<TextBox>(form, "taxnumBox1").Text = "12345678";
            Find<TextBox>(form, "taxnumBox2").Text = "2";
            Find<TextBox>(form, "taxnumBox3").Text = "41";
            Find<TextBox>(form, "userLoginBox").Text = "navuser";
            Find<TextBox>(form, "userPasswordHashBox").Text = "titok";
            // The password box holds plain text until this handler replaces it with its hash.
            // Saving without it would store the plain text.
            Call(form, "encodeUserPassBtn_Click");
            Call(form, "saveButton_Click");

            // Clearing the in-memory values means the asserts below can only pass if
            // loadGlobalSettings reads them from the database.
            Settings.Business.Name = Settings.Business.City = Settings.Business.NavTechUser = "";
            Assert.True(DB.Interface.loadGlobalSettings());
            Assert.Equal("Beállító Kft.", Settings.Business.Name);
            Assert.Equal("Győr", Settings.Business.City);
            Assert.Equal("Árpád út 7.", Settings.Business.Address);
            Assert.Equal("12345678-2-41", Settings.Business.Taxnum);
            // NavTechUser is stored as a JSON object with userLogin and userPasswordHash members.
            var nav = JObject.Parse(Settings.Business.NavTechUser);
            Assert.Equal("navuser", (string)nav["userLogin"]);
            // SHA-512 of "titok" in upper-case hex
            Assert.Equal("F5596F6ADABBBD54BCDC6DEA96D5E31BE44A8790903E9B83257F2D6FC8E62E1182D605F953D44FC76273A09FA5441639DE1F3D3FA111385A67B380B1DB4180EE", (string)nav["userPasswordHash"]);

            // An invoice made afterwards stores the company's street address as saved.
            var invoice = new Szamlazo.InvoiceControls.invoiceForm();
            invoice.Show();
            Find<TextBox>(invoice, "nameBox").Text = "Vevő Bt.";
            // saveInvoice is private and returns whether the invoice was stored.
            Assert.True((bool)invoice.GetType().GetMethod("saveInvoice", Private).Invoke(invoice, null));
            var invoices = new System.Data.DataSet();
            Assert.True(DB.Interface.readInvoices(invoices, DateTime.Now.Year.ToString()));
            // The database is fresh, so the invoice just saved is the only row of this year.
            Assert.Equal("Árpád út 7.", invoices.Tables["invoices"].Rows[0]["baddress"]);
            TestDb.Close(invoice);
        }

        [Fact]
        public void LocalPrintSettingAndLogoSurviveConfigDat()
        {
            Start();
            // Off before the form opens, so a true value read back can only come from the check
            // box that is ticked below.
            Settings.DeliveryNote.UseLocal = false;
            var logo = new Bitmap(40, 20);
            // A solid red 40×20 logo. Its colour is checked after the round trip.
            using (Graphics g = Graphics.FromImage(logo)) g.Clear(Color.Red);
            var form = Open();
            Find<CheckBox>(form, "deliveryUseLocalBox").Checked = true;
            Find<NumericUpDown>(form, "deliveryLeftMargin").Value = 1.5m;
            Find<PictureBox>(form, "deliveryLogoBox").Image = logo;
            Call(form, "saveButton_Click");

            // The in-memory values are cleared, so the asserts depend on config.dat and the
            // database, not on what the form left in Settings.
            Settings.DeliveryNote.UseLocal = false;
            Settings.DeliveryNote.Logo = null;
            Settings.DeliveryNote.MarginLeft = 0;
            Assert.True(Settings.loadLocalSettings(Application.StartupPath));
            Assert.True(DB.Interface.loadGlobalSettings());
            Assert.True(Settings.DeliveryNote.UseLocal);
            // The NumericUpDown's decimal 1.5 is kept as the float 1.5f.
            Assert.Equal(1.5f, Settings.DeliveryNote.MarginLeft);
            var read = (Bitmap)Settings.DeliveryNote.Logo;
            Assert.Equal(40, read.Width);
            // A lossy format shifts colours slightly, so the check only asks for a strong red and
            // a weak green at a pixel inside the image.
            Assert.True(read.GetPixel(10, 10).R > 200 && read.GetPixel(10, 10).G < 50); // stored as JPEG

            form = Open();
            // Reopening shows the saved state. The invoice check box stays off, so only the
            // delivery-note page was made local.
            Assert.True(Find<CheckBox>(form, "deliveryUseLocalBox").Checked);
            Assert.False(Find<CheckBox>(form, "invoiceUseLocalBox").Checked);
            Assert.Equal(1.5m, Find<NumericUpDown>(form, "deliveryLeftMargin").Value);
            form.Close();
        }

        [Fact]
        public void PrefixOfYearWithDocumentsStays()
        {
            Start();
            Settings.Invoice.Prefix = "A";
            Settings.DeliveryNote.Prefix = "B";
            // An empty sql_mode lets MySQL fill the columns this insert leaves out with their
            // defaults. The number A/<year>/000001 uses the invoice prefix A in the current year.
            TestDb.Sql("SET SESSION sql_mode = ''; INSERT INTO invoices (userid, invoicenum, invoicedate, locked) VALUES (1, 'A/" + DateTime.Now.Year + "/000001', NOW(), 1)");
            var form = Open();
            // The invoice prefix is already used this year, so its box is disabled. No delivery
            // note exists yet, so that box stays editable.
            Assert.False(Find<TextBox>(form, "invoicePrefixBox").Enabled);
            Assert.True(Find<TextBox>(form, "deliveryPrefixBox").Enabled);
            // Text is still set on the disabled box. The assert after saving shows that the save
            // keeps A and ignores the UJ.
            Find<TextBox>(form, "invoicePrefixBox").Text = "UJ";
            Find<TextBox>(form, "deliveryPrefixBox").Text = "SZ";
            Call(form, "saveButton_Click");

            Assert.True(DB.Interface.loadGlobalSettings());
            Assert.Equal("A", Settings.Invoice.Prefix);
            Assert.Equal("SZ", Settings.DeliveryNote.Prefix);
        }

        [Fact]
        public void UnlicensedModulesLoseTheirPages()
        {
            Start();
            // Only stock control is licensed, so the pages of other modules must be missing.
            Settings.Module = new Settings.Modules { StockControl = true };
            var form = Open();
            var tree = Find<TreeView>(form, "optionsTree");
            Assert.NotNull(tree.Nodes["print"].Nodes["stock"]);
            Assert.Null(tree.Nodes["print"].Nodes["offer"]);
            Assert.Null(tree.Nodes["documentsender"]);
            // Selecting the license page shows each module's state image. Only module 1's is
            // visible under this licence.
            tree.SelectedNode = tree.Nodes["license"];
            Assert.True(Find<PictureBox>(form, "module1StateImg").Visible);
            Assert.False(Find<PictureBox>(form, "module3StateImg").Visible);
            form.Close();
        }

        [Fact]
        public void SampleInvoicePreviewPrintsThroughPdfQueue()
        {
            Start();
            // The queue named PDF must exist among the detected printers for the rest of the test.
            Assert.True(Printers.DetectPrinters());
            var form = Open();
            // choosing the printer shows its capabilities
            Find<ComboBox>(form, "printerBox").SelectedItem = Printers.List.Find(p => p.Name == "PDF");
            Assert.Equal("PDF", ((Printer)Find<ComboBox>(form, "printerBox").SelectedItem).Name);
            Assert.Equal("Igen", Find<Label>(form, "printerDefaultLabel").Text);
            Assert.Equal("0 cm (0 inch)", Find<Label>(form, "minMarginX").Text);

            CustomPrintPreview preview = null;
            // The assert after the click can only pass if this timer ticks during the click, that
            // is, inside the message loop of the preview the handler opens. Each tick 1.5 s apart
            // looks for the preview among the open forms, then stops and closes it so the handler
            // returns.
            var timer = new Timer { Interval = 1500 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is CustomPrintPreview) preview = (CustomPrintPreview)f;
                if (preview != null) { timer.Stop(); preview.Close(); }
            };
            timer.Start();
            Call(form, "forintosInvoiceToolStripMenuItem_Click");
            Assert.NotNull(preview);

            // Mono's preview leaves its own controller on the document
            preview.Document.PrintController = new System.Drawing.Printing.StandardPrintController();
            string text = PrintingTests.PrintedText(() => preview.Document.Print());
            // The sample invoice carries a sample partner, the company name saved by Open, and a
            // second sample product.
            Assert.Contains("Példa Partner", text);
            Assert.Contains("Beállító Kft.", text);
            Assert.Contains("Példa Termék #2", text);
            form.Close();
        }
    }
}

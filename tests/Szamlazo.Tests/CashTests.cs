/*
 * These xUnit tests drive the program's cash-register forms by clicking their buttons, and then
 * check the rows that DB.Interface reads back from the database. The Ui helpers find controls by
 * name, invoke private handlers through reflection, and answer each modal dialog while an action
 * runs, returning the dialogs' captions in order. Every test starts with Setup, which calls
 * TestDb.Fresh, selects the first register and adds two posting texts. Setup also stores that
 * register's id in the static Fo, which the test bodies read afterwards. The test helpers then
 * write vouchers, closings, transfers and stornos through the real forms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Szamlazo.CashDocumentControls;
using Xunit;

namespace Szamlazo.Tests
{
    static class Ui
    {
        /// <summary>
        /// The search is recursive, and Single throws unless exactly one control has that name, so
        /// a renamed or duplicated control fails the test here.
        /// </summary>
        public static T Find<T>(Form form, string name) where T : Control { return (T)form.Controls.Find(name, true).Single(); }

        public static void Click(Form form, string name) { Find<Button>(form, name).PerformClick(); }

        public static void Call(object o, string method)
        {
            // Invokes a non-public instance handler with the object itself as sender and
            // EventArgs.Empty; a wrong method name leaves GetMethod null and throws.
            o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        /// <summary>Runs the action; each modal dialog it opens is answered by answer(form); returns their captions.</summary>
        public static List<string> Answering(Func<Form, DialogResult> answer, Action action)
        {
            var seen = new List<string>();
            // The WinForms timer ticks only while the message loop runs, which a modal ShowDialog
            // inside the action provides; each tick answers the first modal form in
            // Application.OpenForms and records its caption.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal) { seen.Add(f.Text); f.DialogResult = answer(f); break; }
            };
            timer.Start();
            // Stopping the timer in finally keeps it from answering dialogs of a later test when
            // the action throws.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }
    }

    public class CashTests
    {
        /// <summary>
        /// Holds the id of the first register. Every Setup call overwrites it, and the tests then
        /// pass it to Vouchers and Closings.
        /// </summary>
        static int Fo;

        static int Setup()
        {
            TestDb.Fresh();
            // The main form is created only when none exists yet, so it is shared by the tests
            // that follow.
            if (Settings.main == null) Settings.main = new mainForm();
            var ds = new DataSet();
            Assert.True(DB.Interface.readPenztarak(ds));
            // Takes the first row as read, so the fresh database must hold at least one register,
            // or Rows[0] throws.
            Fo = Convert.ToInt32(ds.Tables["penztarak"].Rows[0]["id"]);
            Settings.SelectedPenztar.ID = Fo;
            Assert.True(DB.Interface.refreshSelectedPenztar());
            var t = new DataSet();
            Assert.True(DB.Interface.readPenztariBizonylatTetelSzovegek(t));
            // "Pénztárbefizetés" is the ordinary line text; "Sztornó" is flagged
            // generalt_bizonylat_sztorno = 1, and the storno test expects it on the reversing
            // voucher's line.
            foreach (var sz in new[] { "Pénztárbefizetés", "Sztornó" })
            {
                DataRow r = t.Tables[0].NewRow();
                r["szoveg"] = sz; r["afa_kod"] = ""; r["fk_szamla"] = "381"; r["afa_fksz"] = "";
                r["generalt_bizonylat"] = 0; r["generalt_bizonylat_sztorno"] = sz == "Sztornó" ? 1 : 0;
                t.Tables[0].Rows.Add(r);
            }
            Assert.True(DB.Interface.writePenztariBizonylatTetelSzovegek(t) > 0);
            // The id is read back by text after writing, since the new row's id is only known once
            // it is stored.
            return TextId("Pénztárbefizetés");
        }

        static int TextId(string szoveg)
        {
            var t = new DataSet();
            DB.Interface.readPenztariBizonylatTetelSzovegek(t);
            // Returns the id of the first row with that text; when no row matches, indexing [0]
            // throws.
            return Convert.ToInt32(t.Tables[0].Select("szoveg = '" + szoveg + "'")[0]["id"]);
        }

        /// <summary>Writes a voucher through PenztarBizonylatForm; returns the dialogs' captions.</summary>
        static List<string> Voucher(PenztariBizonylatTipus tipus, DateTime kelt, int szovegid, DialogResult print, params double[] osszegek)
        {
            // Sets date and partner name, adds one item row per amount, then saves; every dialog
            // the save opens is answered with print, including warnings.
            using (var form = new PenztarBizonylatForm(tipus))
            {
                form.Show();
                Ui.Find<DateTimePicker>(form, "keltPicker").Value = kelt;
                Ui.Find<TextBox>(form, "partnerNevBox").Text = "Teszt Elek";
                var tetelek = (DataTable)Ui.Find<DataGridView>(form, "tetelekView").DataSource;
                foreach (double o in osszegek)
                    tetelek.Rows.Add(null, null, "Befizetés", "SZ-1", szovegid, null, o);
                return Ui.Answering(f => print, () => Ui.Click(form, "saveBtn"));
            }
        }

        static DataRow[] Vouchers(int penztarid)
        {
            var ds = new DataSet();
            Assert.True(DB.Interface.readPenztarBizonylatokByYear(ds, DateTime.Now.Year.ToString(), penztarid));
            // Sorting by id makes index 0 the first voucher written.
            return ds.Tables["penztari_bizonylatok"].Select("", "id");
        }

        static List<string> Close(DateTime datum)
        {
            using (var form = new PenztarZarasokForm())
            {
                form.Show();
                return Ui.Answering(f =>
                {
                    // Only the date dialog gets its picker set; the closing confirmation just
                    // receives OK.
                    if (f is SetDateForm) Ui.Find<DateTimePicker>(f, "dateTimePicker").Value = datum;
                    return DialogResult.OK;
                }, () => Ui.Click(form, "zarasBtn"));
            }
        }

        static DataRow[] Closings(int penztarid)
        {
            var ds = new DataSet();
            Assert.True(DB.Interface.readPenztarZarasok(ds, penztarid));
            // Sorted by closing date, so index 0 is the earliest closing.
            return ds.Tables["penztar_zarasok"].Select("", "zaras_datum");
        }

        [Fact]
        public void CashInAndCashOutReadBackWithLinesAndNumbers()
        {
            int szoveg = Setup();
            Settings.Business.Address = "Kárász utca 5.";
            string year = DateTime.Now.Year.ToString();
            // Both amounts go on one voucher, so its total is 1000 + 250.5 = 1250.5; income and
            // expense vouchers number separately, B01 and K01 each starting at 000001.
            Assert.Equal(new[] { "Pénztárbizonylat" }, Voucher(PenztariBizonylatTipus.Beveteli, DateTime.Today, szoveg, DialogResult.No, 1000, 250.5));
            Assert.Equal(new[] { "Pénztárbizonylat" }, Voucher(PenztariBizonylatTipus.Kiadasi, DateTime.Today, szoveg, DialogResult.No, 300));

            DataRow[] v = Vouchers(Fo);
            Assert.Equal(2, v.Length);
            Assert.Equal("B01/" + year + "/000001", v[0]["sorszam"]);
            Assert.Equal(1250.5, Convert.ToDouble(v[0]["osszeg"]));
            Assert.Equal("K01/" + year + "/000001", v[1]["sorszam"]);
            Assert.Equal("Teszt Elek", v[1]["partnernev"]);
            // The business address is expected on the voucher as it was in Settings when saving.
            Assert.Equal("Kárász utca 5.", v[0]["baddress"]);
            var lines = new DataSet();
            Assert.True(DB.Interface.readPenztarBizonylatTelelek(lines, Convert.ToInt32(v[0]["id"])));
            DataTable t = lines.Tables[0];
            Assert.Equal(new[] { 1000, 250.5 }, t.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["osszeg"])));
            Assert.Equal("Pénztárbefizetés", t.Rows[0]["szoveg"]);

            Assert.Equal(new[] { "Pénztárbizonylat" }, Voucher(PenztariBizonylatTipus.Beveteli, DateTime.Today, szoveg, DialogResult.No, 10));
            // The third voucher by id is the second income voucher, B01/.../000002, unaffected by
            // the K01 one.
            Assert.Equal("B01/" + year + "/000002", Vouchers(Fo)[2]["sorszam"]);
        }

        [Fact]
        public void VoucherDatedBeforeTheLastClosingIsRefused()
        {
            int szoveg = Setup();
            // Closing shows the date dialog then the confirmation; a voucher dated on or before
            // that closing gets "Figyelem" and is not stored.
            Assert.Equal(new[] { "Dátum kiválasztása", "Pénztárzárás" }, Close(DateTime.Today.AddDays(-1)));
            Assert.Equal(new[] { "Figyelem" }, Voucher(PenztariBizonylatTipus.Beveteli, DateTime.Today.AddDays(-1), szoveg, DialogResult.OK, 100));
            Assert.Empty(Vouchers(Fo));
        }

        [Fact]
        public void ClosingStoresTheBalanceOfTheVouchersSinceTheLastOne()
        {
            int szoveg = Setup();
            Voucher(PenztariBizonylatTipus.Beveteli, DateTime.Today.AddDays(-3), szoveg, DialogResult.No, 1000);
            Voucher(PenztariBizonylatTipus.Kiadasi, DateTime.Today.AddDays(-2), szoveg, DialogResult.No, 300);
            Close(DateTime.Today.AddDays(-2));
            Voucher(PenztariBizonylatTipus.Beveteli, DateTime.Today.AddDays(-1), szoveg, DialogResult.No, 50);
            Close(DateTime.Today.AddDays(-1));

            DataRow[] z = Closings(Fo);
            // Worked numbers: the first closing covers +1000 and −300 = 700; the second adds +50,
            // giving 750, so each closing holds the running balance.
            Assert.Equal(new[] { 700d, 750d }, z.Select(r => Convert.ToDouble(r["osszeg"])));
            // The second closing takes report number 000002.
            Assert.Equal("J01/" + DateTime.Now.Year + "/000002", z[1]["jelentes_sorszam"]);
            // The closing also moves the selected register's last closing date to that day.
            Assert.Equal(DateTime.Today.AddDays(-1), Settings.SelectedPenztar.Utolso_zaras.Date);
        }

        [Fact]
        public void TransferMovesTheAmountBetweenTwoRegisters()
        {
            int szoveg = Setup();
            using (var form = new PenztarakForm())
            {
                form.Show();
                Ui.Click(form, "newBtn");
                // newBtn then saveBtn stores a register named "Új pénztár" without opening any
                // dialog.
                Assert.Empty(Ui.Answering(f => DialogResult.OK, () => Ui.Click(form, "saveBtn")));
            }
            var ds = new DataSet();
            DB.Interface.readPenztarak(ds);
            int masik = Convert.ToInt32(ds.Tables[0].Select("nev = 'Új pénztár'")[0]["id"]);

            Voucher(PenztariBizonylatTipus.PenztarkoziAtadas, DateTime.Today, szoveg, DialogResult.No, 400);
            // The transfer voucher records the other register as its target; with no other
            // vouchers, Fo closes at −400.
            Assert.Equal(masik, Convert.ToInt32(Vouchers(Fo)[0]["atadas_penztarid"]));
            Close(DateTime.Today);
            Assert.Equal(-400, Convert.ToDouble(Closings(Fo)[0]["osszeg"]));

            using (var form = new PenztarValtasForm())
            {
                form.Show();
                Ui.Find<ComboBox>(form, "cashregComboBox").SelectedValue = masik;
                // Switching runs the form's private login handler through reflection, which must
                // change Settings.SelectedPenztar before the next closing, so the +400 lands on
                // the other register.
                Ui.Call(form, "loginBtn_ButtonClick");
            }
            Assert.Equal(masik, Settings.SelectedPenztar.ID);
            Assert.Equal("Új pénztár", Settings.SelectedPenztar.Nev);
            Close(DateTime.Today);
            Assert.Equal(400, Convert.ToDouble(Closings(masik)[0]["osszeg"]));
        }

        [Fact]
        public void StornoReversesTheVoucherWithTheStornoText()
        {
            int szoveg = Setup();
            Voucher(PenztariBizonylatTipus.Beveteli, DateTime.Today, szoveg, DialogResult.No, 1000);
            using (var form = new PenztarBizonylatCollectionForm())
            {
                form.Show();
                // The confirmation is answered Yes, and the print question that follows No.
                var captions = Ui.Answering(f => f.Text == "Megerősítés" ? DialogResult.Yes : DialogResult.No, () => Ui.Click(form, "stornoBtn"));
                Assert.Equal(new[] { "Megerősítés", "Pénztárbizonylat" }, captions);
            }
            DataRow[] v = Vouchers(Fo);
            Assert.Equal(2, v.Length);
            // The original voucher's storno column holds the reversing voucher's number; the
            // reversal carries −1000 on a line with the Sztornó text.
            Assert.Equal(v[1]["sorszam"], v[0]["storno"]);
            Assert.Equal(-1000, Convert.ToDouble(v[1]["osszeg"]));
            var lines = new DataSet();
            DB.Interface.readPenztarBizonylatTelelek(lines, Convert.ToInt32(v[1]["id"]));
            Assert.Equal("Sztornó", lines.Tables[0].Rows[0]["szoveg"]);
            Assert.Equal(-1000, Convert.ToDouble(lines.Tables[0].Rows[0]["osszeg"]));
        }

        [Fact]
        public void PostingTextInUseIsNotDeleted()
        {
            int szoveg = Setup();
            Voucher(PenztariBizonylatTipus.Beveteli, DateTime.Today, szoveg, DialogResult.No, 1000);
            using (var form = new KontirTetelekForm())
            {
                form.Show();
                var view = Ui.Find<DataGridView>(form, "szovegekView");
                view.CurrentCell = view.Rows.Cast<DataGridViewRow>().First(r => r.Cells["szoveg"].Value.ToString() == "Pénztárbefizetés").Cells[0];
                // Deleting a text that a voucher uses only warns; after saving, the same id is
                // still found, so the row was kept.
                Assert.Equal(new[] { "Figyelem" }, Ui.Answering(f => DialogResult.OK, () => Ui.Click(form, "deleteBtn")));
                Ui.Click(form, "saveBtn");
            }
            Assert.Equal(szoveg, TextId("Pénztárbefizetés"));
        }

        [Fact]
        public void VoucherPrintsThroughThePdfQueue()
        {
            int szoveg = Setup();
            // The test expects the printer named "PDF" to write into HOME/PDF. Files present
            // beforehand are ignored.
            string dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            Directory.CreateDirectory(dir);
            var before = new HashSet<string>(Directory.GetFiles(dir));
            Settings.Printer.Name = "PDF";
            Assert.Equal(new[] { "Pénztárbizonylat" }, Voucher(PenztariBizonylatTipus.Beveteli, DateTime.Today, szoveg, DialogResult.Yes, 1000));
            string pdf = null;
            // Polls up to 120 × 500 ms = 60 s for a new, non-empty file, because printing finishes
            // after the dialog has closed.
            for (int i = 0; i < 120 && pdf == null; i++)
            {
                System.Threading.Thread.Sleep(500);
                pdf = Directory.GetFiles(dir).FirstOrDefault(f => !before.Contains(f) && new FileInfo(f).Length > 0);
            }
            Assert.NotNull(pdf);
            Assert.StartsWith("%PDF", File.ReadAllText(pdf).Substring(0, 4));
        }
    }
}

/*
 * Exercises the program's start-up path against a real MySQL test database: the loader's connect,
 * upgrade and settings steps, the registration dialog shown when no licence key matches this
 * machine, password checks through the login form, the admin password reset, and the refusal of a
 * forged registration key. Private fields and methods of the forms are reached by reflection
 * through Field and Call. Each test rebuilds the database first through TestDb, so the only state
 * carried between tests is what they set in the static Settings and DB.Interface. LogIn drives
 * loginForm and clears Settings.User.LoggedIn afterwards, so one attempt cannot leak into the
 * next.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Szamlazo;
using Szamlazo.DBEngine;
using Xunit;

namespace Szamlazo.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Reads a non-public instance field by name; a wrong name makes GetField return null and
        /// the call throw NullReferenceException, so renaming a form's control breaks these tests.
        /// </summary>
        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Invokes a non-public instance method with a null argument list, so it suits only methods
        /// that take no parameters.
        /// </summary>
        static void Call(object o, string name)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, null);
        }

        /// <summary>
        /// Loader's database steps on a fresh database (connect, upgrade, global settings,
        /// licences): no key for this machine, so the registration dialog is what comes next.
        /// </summary>
        [Fact]
        public void LoaderStepsEndAtRegistrationWithoutKey()
        {
            // LoadSchema reloads the schema without upgrading it, so the connect, upgrade,
            // settings and licence steps below run on a database that still needs every upgrade.
            TestDb.LoadSchema();
            DB.Interface = new MySQLEngine(TestDb.Host, TestDb.Port, TestDb.User, TestDb.Password, TestDb.Name);
            Assert.True(DB.Interface.connectionTest());
            // The first two characters of the version string are skipped before parsing; if the
            // rest reads 15, the loop applies upgrades 16 through 23, and each of them must
            // succeed.
            int version = Convert.ToInt32(DB.Interface.getDBVersion().Substring(2));
            for (int i = version + 1; i <= 23; i++)
                Assert.True(DB.Interface.upgradeDB(i));
            Assert.True(DB.Interface.loadGlobalSettings());
            Assert.True(DB.Interface.loadLicenses());

            Settings.Machine = Constants.getMachineID();
            Assert.NotEqual("", Settings.Machine);
            // Apostrophes in the machine ID are doubled so the DataTable.Select filter stays a
            // valid string literal; an empty result means no serial row belongs to this machine.
            Assert.Empty(Settings.Serials.Select("machine = '" + Settings.Machine.Replace("'", "''") + "'"));

            // Application.DoEvents lets the shown form handle its pending messages before the
            // open-forms check.
            registerForm uf = new registerForm(DB.Interface, true);
            uf.Show();
            Application.DoEvents();
            Assert.Contains(uf, Application.OpenForms.Cast<Form>());
            // Nothing valid was typed, so it cannot be saved: only its exit is left.
            Assert.False(((Control)Field(uf, "saveButton")).Enabled);
            uf.Dispose();
        }

        [Fact]
        public void LoginAcceptsRightPasswordAndRefusesWrongOne()
        {
            // The fresh database's admin has the empty password, hashed from its ident.
            var engine = TestDb.Fresh();
            // A wrong password and an unknown ident must both fail before the right one is tried,
            // so a check that accepted anything would be caught.
            Assert.False(LogIn("admin", "rossz"));
            Assert.False(LogIn("nincsilyen", ""));
            Assert.True(LogIn("admin", ""));

            // A user whose name differs from the ident: the stored hash is made from the ident.
            DataSet users = new DataSet();
            Assert.True(engine.readUsers(users));
            // Every non-nullable string column gets an empty string first, so the row can be added
            // and written even though only some columns are set explicitly below.
            DataRow row = users.Tables["users"].NewRow();
            foreach (DataColumn column in users.Tables["users"].Columns)
                if (!column.AllowDBNull && column.DataType == typeof(string)) row[column] = "";
            row["ident"] = "kata";
            row["name"] = "Kiss Katalin";
            // The hash is made from the ident, not the display name, so login has to hash with the
            // typed ident for this user to get in.
            row["password"] = Constants.hashPass("kata", "jelszo");
            row["admin"] = 0;
            row["deleted"] = 0;
            users.Tables["users"].Rows.Add(row);
            Assert.True(engine.writeUsers(users) >= 0);
            Assert.True(LogIn("kata", "jelszo"));
            Assert.False(LogIn("kata", "rossz"));
        }

        internal static bool LogIn(string ident, string password)
        {
            // Settings.main is created on the first call only and then reused by later ones.
            Settings.Module.CashDocument = false;
            Settings.main = Settings.main ?? new mainForm();
            loginForm form = new loginForm();
            ((TextBox)Field(form, "identBox")).Text = ident;
            ((MaskedTextBox)Field(form, "passBox")).Text = password;
            Call(form, "login");
            // The result is read from the shared Settings.User state that login sets, and that
            // flag is then cleared so the next call starts logged out.
            bool ok = Settings.User.LoggedIn;
            form.Dispose();
            Settings.User.LoggedIn = false;
            return ok;
        }

        [Fact]
        public void PasswordResetLetsAdminInWithEmptyPassword()
        {
            var engine = TestDb.Fresh();
            DataSet users = new DataSet();
            Assert.True(engine.readUsers(users));
            // Gives admin a hash made from a non-empty password, so the empty password should stop
            // working until the reset.
            users.Tables["users"].Select("ident = 'admin'")[0]["password"] = Constants.hashPass("admin", "titok");
            Assert.True(engine.writeUsers(users) >= 0);
            Assert.True(LogIn("admin", "titok"));
            Assert.False(LogIn("admin", ""));

            // resetPassword must return 0; after it the empty password works again and the earlier
            // one no longer does.
            Assert.Equal(0, engine.resetPassword());
            Assert.True(LogIn("admin", ""));
            Assert.False(LogIn("admin", "titok"));
        }

        [Fact]
        public void RegisterFormRefusesForgedKey()
        {
            TestDb.Fresh();
            // The business tax number is cleared before the form opens.
            Settings.Business.Taxnum = "";
            registerForm uf = new registerForm(DB.Interface, true);
            uf.Show();
            // A valid tax number, and a key of the right shape that no key maker made.
            ((TextBox)Field(uf, "taxnumBox1")).Text = "12345676";
            ((TextBox)Field(uf, "taxnumBox2")).Text = "2";
            ((TextBox)Field(uf, "taxnumBox3")).Text = "42";
            ((TextBox)Field(uf, "codeBox")).Text = "1A2B3C4D-5E6F7-8G9H0J-KLMNP-QRSTU-VWXYZ";
            // With a valid tax number and a key of the accepted shape typed in, the form must stay
            // unactivated and keep its save button disabled.
            Assert.False((bool)Field(uf, "activated"));
            Assert.False(((Control)Field(uf, "saveButton")).Enabled);
            uf.Dispose();
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Szamlazo;
using Szamlazo.DBEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Szamlazo.Tests
{
    /// <summary>
    /// A fresh database for a test: db/schema.sql loaded under the name szamlazodb_test, brought to
    /// the current version by the program's own MySQLEngine.upgradeDB steps, set as DB.Interface
    /// with the global settings loaded, as Loader does. The account comes from
    /// SZAMLAZO_TEST_DB_USER / SZAMLAZO_TEST_DB_PASSWORD (.ci/run creates it).
    /// </summary>
    internal static class TestDb
    {
        public static string Name = Environment.GetEnvironmentVariable("SZAMLAZO_TEST_DB_NAME") ?? "szamlazodb_test";
        public static string Host = "127.0.0.1";
        public static int Port = 3306;
        public static string User = Environment.GetEnvironmentVariable("SZAMLAZO_TEST_DB_USER") ?? "szamlazo_test";
        public static string Password = Environment.GetEnvironmentVariable("SZAMLAZO_TEST_DB_PASSWORD") ?? "szamlazo_test";

        public static string RepoRoot
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (dir != null && !File.Exists(Path.Combine(dir, "Szamlazo.csproj"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        /// <summary>Loads the schema into an emptied szamlazodb_test, without upgrading it.</summary>
        public static void LoadSchema()
        {
            string sql = File.ReadAllText(Path.Combine(RepoRoot, "db", "schema.sql")).Replace("szamlazodb", Name);
            using (var connection = new MySqlConnection(string.Format("Server={0};Port={1};Uid={2};Pwd={3};SslMode=None;CharSet=utf8;AllowUserVariables=true", Host, Port, User, Password)))
            {
                connection.Open();
                new MySqlCommand("DROP DATABASE IF EXISTS " + Name, connection).ExecuteNonQuery();
                new MySqlScript(connection, sql).Execute();
            }
        }

        /// <summary>Runs the action, answering every dialog it opens; returns their captions.</summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            var seen = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal) { seen.Add(f.Text); f.DialogResult = answer; break; }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>Calls a member of a form by its name (the one taking that many arguments).</summary>
        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        public static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

        /// <summary>
        /// Runs the action; each form that it shows is handed to look (where given) and closed.
        /// Returns their type names.
        /// </summary>
        public static List<string> Opened(Action action, Action<Form> look = null)
        {
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var seen = new List<string>();
            var timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && f.Visible).ToList())
                {
                    seen.Add(f.GetType().Name);
                    look?.Invoke(f);
                    Close(f);
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        /// <summary>Closes a form without its unsaved-changes question (a test's form may be left dirty).</summary>
        public static void Close(Form form)
        {
            var dirty = form.GetType().GetField("isDirty", BindingFlags.NonPublic | BindingFlags.Instance);
            if (dirty != null) dirty.SetValue(form, false);
            form.Close();
            form.Dispose();
        }

        /// <summary>Runs SQL of a test's own on the test database (in the engine's session mode) and returns the first value.</summary>
        public static object Sql(string sql)
        {
            using (var c = new MySqlConnection(string.Format("Server={0};Port={1};Uid={2};Pwd={3};Database={4};SslMode=None;CharSet=utf8", Host, Port, User, Password, Name)))
            {
                c.Open();
                new MySqlCommand("SET SESSION sql_mode = 'NO_ENGINE_SUBSTITUTION'", c).ExecuteNonQuery();
                return new MySqlCommand(sql, c).ExecuteScalar();
            }
        }

        /// <summary>A fresh database at the current version, set as DB.Interface, settings loaded.</summary>
        public static MySQLEngine Fresh()
        {
            LoadSchema();
            var engine = new MySQLEngine(Host, Port, User, Password, Name);
            DB.Interface = engine;
            int from = Convert.ToInt32(engine.getDBVersion().Substring(2));
            for (int i = from + 1; i <= 23; i++)
                Assert.True(engine.upgradeDB(i), "upgradeDB(" + i + ")");
            Assert.True(engine.loadGlobalSettings());
            // No key exists here: the forms see an unregistered serial, so the licence checks stay in force.
            Settings.Serial = new Serial("");
            return engine;
        }
    }
}

/*
 * Runs the program's startup. An update check comes first, then a background worker walks through
 * machine identification, printer discovery, local settings, database connection and schema
 * upgrade, global settings, licence checking, module switches and data files, reporting each stage
 * to the splash screen. load wires the worker's three events and starts the update check.
 * check_for_updates starts the worker on every path except when a downloaded update ends the
 * program. load_process records any stop in exit_requested, which load_complete reads once the
 * worker finishes to decide whether to shut down.
 */
using AutoUpdaterDotNET;
using Szamlazo.DBEngine;
using Szamlazo.PrintEngine;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Szamlazo
{
    /// <summary>
    /// Static state shared by the update callback, the worker thread and the completion handler;
    /// load must run first, since it sets both public fields that the handlers read.
    /// </summary>
    static class Loader
    {
        public static BackgroundWorker loader;
        /// <summary>
        /// Kept here because load_update and load_complete receive no reference to the splash
        /// screen and reach it only through this field.
        /// </summary>
        public static SplashScreen splashScreen;
        /// <summary>
        /// Set by load_process where startup ends. Under Mono, Application.Exit called on the
        /// worker thread closes the windows but leaves the main thread's message loop running, so
        /// the exit is made from load_complete, on the thread that started the worker.
        /// </summary>
        private static bool exit_requested;


        /// <summary>
        /// A start async betöltése.
        /// </summary>
        public static void load(SplashScreen splashScreen)
        {
            Loader.splashScreen = splashScreen;

            loader = new BackgroundWorker();
            // Needed because ReportProgress throws when progress reporting is not enabled, and
            // load_process reports every stage.
            loader.WorkerReportsProgress = true;
            // All handlers are attached here, before any RunWorkerAsync call, which happens only
            // later from check_for_updates.
            loader.DoWork += new DoWorkEventHandler(load_process);
            loader.ProgressChanged += new ProgressChangedEventHandler(load_update);
            loader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(load_complete);

            // Shows 0% while the update check runs, before any worker progress arrives.
            splashScreen.SetStatus("Frissítések keresése...", 0);
            // The update result arrives in check_for_updates, the only place that starts the
            // worker, so without this subscription startup would never get past the splash screen.
            AutoUpdater.CheckForUpdateEvent += check_for_updates;
			AutoUpdater.RunUpdateAsAdmin = false;
            // load returns right after this call; the rest of startup is driven by the update
            // event.
            AutoUpdater.Start("https://updates.example/release/release.xml", null);
        }
        private static void check_for_updates(UpdateInfoEventArgs args)
        {
            // A null args is treated like "no update available": the worker is started and the
            // installed version loads.
            if (args != null)
            {
                if (args.IsUpdateAvailable)
                {
                    try
                    {
                        // A true result ends the program here instead of loading; the worker is
                        // never started on this path, so load_complete does not run.
                        if (AutoUpdater.DownloadUpdate())
                        {
                            Application.Exit();
                        }
                        else
                        {
                            loader.RunWorkerAsync();
                        }
                    }
                    catch (Exception exception)
                    {
                        // A failed download is reported, and startup then goes on with the
                        // installed version rather than stopping.
                        MessageBox.Show("Hiba történt egy frissítés letöltése közben: " + exception.Message, "Frissítési hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        loader.RunWorkerAsync();
                    }
                }
                else
                {
                    loader.RunWorkerAsync();
                }
            }
            else
            {
                loader.RunWorkerAsync();
            }
        }

        /// <summary>
        /// A program betöltése.
        /// </summary>
        private static void load_process(object sender, DoWorkEventArgs e)
        {           
            // Every early stop below sets exit_requested and returns, so load_complete can shut
            // the program down. The dialogs here are opened from the worker thread.
            try
            {
                // Becomes true when this machine has no licence row or its key fails validation;
                // it routes startup to the registration dialog further down.
                bool license_missing = false;
                
                Settings.Machine = Constants.getMachineID();
                // An empty machine ID stops startup; the licence lookup below matches rows by this
                // ID.
                if (Settings.Machine == "")
                {
                    MessageBox.Show("Nem sikerült olvasni a számítógép egyedi aznosítóját. Kérjük próbálja meg futtatni a programot adminisztrátorként. Amennyiben a probléma továbbra is fennáll, lépjen kapcsolatba a készítőkkel, a updates.example webcímen található elérhetőségek egyikén.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    exit_requested = true;
                    return;
                }

                loader.ReportProgress(10, "Nyomtatók keresése...");
                // A missing printer only produces a warning, and loading continues.
                if (Printers.DetectPrinters() == false)
                {
                    MessageBox.Show("A program nem talált telepített nyomtatót, vagy hiba történt a lekérdezés során.", "Nincs nyomtató", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                loader.ReportProgress(20, "Helyi beállítások betöltése...");
                // When local settings cannot be loaded, the first-run dialog collects them;
                // cancelling it stops startup.
                if (Settings.loadLocalSettings(Application.StartupPath) == false)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    FirstSteps firstSteps = new FirstSteps();
                    firstSteps.ShowDialog();
                    if (firstSteps.DialogResult == DialogResult.Cancel) 
                    {
                        exit_requested = true;
                        return;
                    }
                    Cursor.Current = Cursors.Default;
                }

                loader.ReportProgress(30, "Kapcsolódás az adatbázishoz...");
                Cursor.Current = Cursors.WaitCursor;
                // dbtype 0 is not handled by the switch below, so the connection dialog is shown
                // first to choose a type; aborting it stops startup.
                if (Settings.dbtype == 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    dbConnectForm dbform = new dbConnectForm(null, false, "", "", "");
                    dbform.ShowDialog();
                    if (dbform.DialogResult == DialogResult.Abort)
                    {
                        exit_requested = true;
                        return;
                    }
                    Cursor.Current = Cursors.Default;
                }

                // Type 1 builds the engine from host and port, adding user, password and database
                // name only when mysqlAdvanced is set; type 2 uses the stored connection string.
                // Any other value leaves DB.Interface as it was.
                switch (Settings.dbtype)
                {
                    case 1:
                        if (Settings.mysqlAdvanced)
                        {
                            DB.Interface = new MySQLEngine(Settings.mysqlHost, Settings.mysqlPort, Settings.mysqlUser, Settings.mysqlPassword, Settings.mysqlDatabase);
                        }
                        else
                        {
                            DB.Interface = new MySQLEngine(Settings.mysqlHost, Settings.mysqlPort);
                        }
                        break;
                    case 2:
                        DB.Interface = new MySQLEngine(Settings.RDBConnectionString);
                        break;
                }
                
                loader.ReportProgress(40, "Kapcsolódás az adatbázishoz...");
                // A failed test gives the user one more chance through the connection dialog. The
                // engine is then rebuilt the same way and tested again, and a second failure stops
                // startup. The warning is skipped when dbtype is -1.
                if (DB.Interface.connectionTest() == false)
                { 
                    if (Settings.dbtype != -1)
                    {
                        MessageBox.Show("Nem sikerült kapcsolódni az adatbázishoz.", "Kapcsolódási hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    Cursor.Current = Cursors.WaitCursor;
                    dbConnectForm dbform = new dbConnectForm(null, false, "", "", "");
                    dbform.ShowDialog();
                    if (dbform.DialogResult == DialogResult.Abort)
                    {
                        exit_requested = true;
                        return;
                    }
                    Cursor.Current = Cursors.Default;
                    switch (Settings.dbtype)
                    {
                        case 1:
                            if (Settings.mysqlAdvanced)
                            {
                                DB.Interface = new MySQLEngine(Settings.mysqlHost, Settings.mysqlPort, Settings.mysqlUser, Settings.mysqlPassword, Settings.mysqlDatabase);
                            }
                            else
                            {
                                DB.Interface = new MySQLEngine(Settings.mysqlHost, Settings.mysqlPort);
                            }
                            break;
                        case 2:
                            DB.Interface = new MySQLEngine(Settings.RDBConnectionString);
                            break;
                    }
                    if (DB.Interface.connectionTest() == false)
                    {
                        exit_requested = true;
                        return;
                    }
                }
                
                string sqlVersion = DB.Interface.getDBVersion();
                // An empty version string stops startup.
                if (sqlVersion == "") {
                    exit_requested = true;
                    return;
                }
                // The first two characters are skipped and the rest must parse as a whole number,
                // so the stored version needs at least two leading characters before its number.
                int sqlVersionNumber = Convert.ToInt32(sqlVersion.Substring(2));
                // Schema version this client works with: a newer database stops startup, and an
                // older one is upgraded step by step up to this number.
                int thisVersionNumber = 23; // AKTUÁLIS
                if (sqlVersionNumber > thisVersionNumber)
                {
                    MessageBox.Show("Az adatbázis újabb verziójú, mint a kliens. A program helyes működése nem garantált. Kérem frissítse fel a kliens alkalmazást is.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    exit_requested = true;
                    return;
                }
                if (sqlVersionNumber < thisVersionNumber)
                {
                    loader.ReportProgress(45, "Adatbázis frissítése...");
                    // Each missing step runs once, in order. From version 20 the loop calls
                    // upgradeDB(21), then 22, then 23, and the first failing step stops startup.
                    for (int i = sqlVersionNumber + 1; i <= thisVersionNumber; i++)
                    {
                        if (DB.Interface.upgradeDB(i) == false)
                        {
                            exit_requested = true;
                            return;
                        }
                    }
                }

                loader.ReportProgress(50, "Globális beállítások betöltése...");
                if (DB.Interface.loadGlobalSettings() == false)
                {
                    exit_requested = true;
                    return;
                }
                
                loader.ReportProgress(60, "Licenc ellenőrzése...");
                if (DB.Interface.loadLicenses() == false)
                {
                    exit_requested = true;
                    return;
                }

                // Finds this machine's licence row. Single quotes in the ID are doubled so the
                // value stays a literal inside the DataTable filter expression; only the first
                // match is used.
                DataRow[] sym = Settings.Serials.Select("machine = '" + Settings.Machine.Replace("'", "''") + "'");
                if (sym.Length > 0)
                {
                    Serial ser = new Serial(sym[0]["serial"].ToString());
                    // A valid key sets the business tax number that the cleanup loop compares
                    // against. A key whose status is not Valid still loads but opens a warning
                    // dialog, and aborting that dialog stops startup.
                    if (IsValid.Serial(ser))
                    {
                        Settings.Serial = ser;
                        Settings.Business.Taxnum = ser.Taxnum;
                        if (Settings.Serial.Status != SerialStatus.Valid)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            LicenseWarningForm licensewarningform = new LicenseWarningForm(false);
                            licensewarningform.ShowDialog();
                            if (licensewarningform.DialogResult == DialogResult.Abort)
                            {
                                exit_requested = true;
                                return;
                            }
                            Cursor.Current = Cursors.Default;
                        }
                    }
                    else 
                    {
                        license_missing = true;
                        MessageBox.Show("Hibás termékkulcs.", "Hibás licenc", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else 
                {
                    license_missing = true;
                }

                if (!license_missing)
                {
                    // With this machine licensed, every stored key that fails validation or
                    // carries a different tax number is cleared by writing an empty serial for its
                    // machine.
                    for (int i = 0; i < Settings.Serials.Rows.Count; i++)
                    {
                        Serial ser = new Serial(Settings.Serials.Rows[i]["serial"].ToString());
                        if (!IsValid.Serial(ser) || ser.Taxnum != Settings.Business.Taxnum)
                            DB.Interface.setLicense(Settings.Serials.Rows[i]["machine"].ToString(), "");
                    }
                }

                if (license_missing)
                {
                    // Without a licence for this machine, the tax number is taken from the first
                    // valid key held by another machine before the registration dialog opens;
                    // aborting that dialog stops startup.
                    for (int i = 0; i < Settings.Serials.Rows.Count; i++)
                    {
                        if (Settings.Serials.Rows[i]["machine"].ToString() != Settings.Machine)
                        {
                            Serial ser = new Serial(Settings.Serials.Rows[i]["serial"].ToString());
                            if (IsValid.Serial(ser))
                            {
                                Settings.Business.Taxnum = ser.Taxnum;
                                break;
                            }
                        }
                    }
                    registerForm uf = new registerForm(DB.Interface, true);
                    uf.ShowDialog();
                    uf.BringToFront();
                    uf.Activate();
                    if (uf.DialogResult == DialogResult.Abort)
                    {
                        exit_requested = true;
                        return;
                    }
                }
                
                loader.ReportProgress(70, "Modulok betöltése...");
                // Outside demo mode four modules are switched on, and PhoneFleet follows the fifth
                // character of the licence's module string, enabled only by '1'. Demo mode turns
                // all five off.
                if (Settings.DemoMode == false) {
                    Settings.Module.StockControl = true;
                    Settings.Module.CashDocument = true;
                    Settings.Module.OffersAndProforma = true;
                    Settings.Module.DocumentSender = true;
                    Settings.Module.PhoneFleet = Settings.Serial.Modules[4] == '1' ? true : false;
                }
                else {
                    Settings.Module.StockControl = false;
                    Settings.Module.CashDocument = false;
                    Settings.Module.OffersAndProforma = false;
                    Settings.Module.DocumentSender = false;
                    Settings.Module.PhoneFleet = false;
                }

                loader.ReportProgress(80, "Adatállományok betöltése...");
                // Missing data files only produce warnings; startup still completes.
                if (Constants.loadCountries(Application.StartupPath) == false)
                {
                    MessageBox.Show("Az országok listájának betöltése sikertelen volt.", "Hiányzó adatfájl!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if (Constants.loadAreaCodes(Application.StartupPath) == false)
                {
                    MessageBox.Show("Az irányítószámok betöltése sikertelen volt.", "Hiányzó adatfájl!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                if (Constants.loadIbanCodeLengths(Application.StartupPath) == false)
                {
                    MessageBox.Show("Az IBAN azonosítók validálásához szükséges adatok betöltése sikertelen volt.", "Hiányzó adatfájl!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                loader.ReportProgress(100, "Indítás...");
            }
            catch (Exception ex)
            {
                // The message is shown and exit_requested keeps whatever value it had, so
                // load_complete decides on shutdown from the flag alone.
                MessageBox.Show(ex.Message);
            }
        }

        private static void load_update(object sender, ProgressChangedEventArgs e)
        {
            // UserState carries the status text passed with each ReportProgress call, which goes
            // from 10 up to 100 across the stages.
            splashScreen.SetStatus((String)e.UserState, e.ProgressPercentage);
        }

        private static void load_complete(object sender, RunWorkerCompletedEventArgs e)
        {
            // The splash screen is closed whether or not loading succeeded; only exit_requested
            // decides whether the program then ends.
            splashScreen.FadeClose();
            if (exit_requested)
            {
                Application.Exit();
                // Under Mono the exit above closes and disposes the windows but ends only the
                // splash's modal loop, and the main loop, with nothing left to show, would run on;
                // the timer's tick comes in that loop and ends the process.
                Timer exitTimer = new Timer { Interval = 50 };
                exitTimer.Tick += delegate { exitTimer.Stop(); Environment.Exit(0); };
                exitTimer.Start();
            }
        }
    }
}

/*
 * Runs the main window, which shows a local HTML dashboard in a WebBrowser and backs it with a
 * COM-visible ComInterface object. Through that object the page's script can open the same forms
 * the menus open, log out, exit, and read values from the static Settings object. On load the form
 * shows a splash dialog, adjusts the license- and module-dependent menu items from Settings,
 * maximizes itself and then forces a login through changeUser. updateStatusLabel keeps the status
 * bar and the page in step with the login state by calling the page's lock, unlock and setCashreg
 * script functions. Most handlers create a fresh form and pass it to Util.HandleForm with this
 * window as owner.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Newtonsoft.Json;

using Szamlazo.DataForms;
using Szamlazo.InvoiceControls;
using Szamlazo.PriceOfferControls;
using Szamlazo.ProFormaControls;
using Szamlazo.StockControls;
using Szamlazo.DeliveryNoteControls;
using Szamlazo.CashDocumentControls;

namespace Szamlazo
{
    public partial class mainForm : ExtendedForm
    {
        public mainForm()
        {
            InitializeComponent();
            // Settings.main is assigned right after InitializeComponent, so any code that reaches
            // the main window through Settings gets a form whose controls already exist.
            Settings.main = this;

            // ObjectForScripting is set before Url is assigned, so the bridge object is already in
            // place when navigation to the dashboard starts.
            WebWindow.ObjectForScripting = new ComInterface(this);
            WebWindow.Url = new Uri("file:///" + (Application.StartupPath).Replace('\\', '/') + "/Web/dashboard.html");
        }

        /// <summary>
        /// Resets every field of Settings.User so the session reads as logged out, with ID set to
        /// -1, then shows loginForm modally over this window. Nothing here calls updateStatusLabel,
        /// so the status bar and the page keep their old state unless other code refreshes them.
        /// </summary>
        private void changeUser()
        {
            Settings.User.LoggedIn = false;
            Settings.User.ID = -1;
            Settings.User.Ident = "";
            Settings.User.Name = "";
            Settings.User.Password = "";
            Settings.User.Admin = false;
            loginForm loginFrm = new loginForm();
            loginFrm.ShowDialog(this);
        }

        /// <summary>
        /// Public so other code can call it after the login state changes. Each script call goes
        /// through Document?, so if the page is not loaded yet the calls are skipped and only the
        /// status labels change.
        /// </summary>
        public void updateStatusLabel()
        {
            if (!Settings.User.LoggedIn)
            {//rendszer zárolása
                mainStatusLabel.Text = "Kijelentkezve";
                WebWindow.Document?.InvokeScript("lock");
                // The cash register label and the page's setCashreg function are touched only when
                // the CashDocument module is enabled.
                if (Settings.Module.CashDocument)
                {
                    cashregStatusLabel.Visible = false;
                    WebWindow.Document?.InvokeScript("setCashreg", new object[] { "[nincs bejelentkezve]" });
                }
            }
            else
            {//rendszer felzárolása
                mainStatusLabel.Text = "Bejelentkezve: "+Settings.User.Name+(Settings.User.Admin == true ? " (Adminisztrátor)" : "");
                WebWindow.Document?.InvokeScript("unlock");
                if (Settings.Module.CashDocument)
                {
                    // SelectedPenztar is dereferenced without a null check, so with the cash
                    // module on it must already be set by the time this runs for a logged-in user.
                    cashregStatusLabel.Text = "Pénztár: " + Settings.SelectedPenztar.Nev;
                    WebWindow.Document?.InvokeScript("setCashreg", new object[] { Settings.SelectedPenztar.Nev });
                    cashregStatusLabel.Visible = true;
                }
            }
        }

        #region main form looks
        /// <summary>
        /// Button2 (No) is the default button, so pressing Enter keeps the session; only Yes runs
        /// changeUser. ComInterface.logout also comes through here, so a logout started from the
        /// page gets the same confirmation.
        /// </summary>
        private void logout()
        {
            DialogResult result = MessageBox.Show("Biztosan ki akar jelentkezni?", "Megerősítés", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes) changeUser();
        }

        public void refreshDate()
        {
            // Produces a four-digit year, a two-digit month and a two-digit day, each followed by
            // a dot. timer1 calls this every 30000 ms, so the label picks up a new day within 30
            // seconds.
            dateStatusLabel.Text = DateTime.Now.ToString("yyyy.MM.dd.");
        }
        #endregion

        #region events
        private void mainForm_Load(object sender, EventArgs e)
        {
            // Steps run in a fixed order: date label, modal splash, license and module checks,
            // layout, maximize, and finally the login dialog, which appears over the maximized
            // window.
            refreshDate();

            SplashScreen splash = new SplashScreen();
            splash.ShowDialog(this);
            splash.Dispose();
            // If the form was disposed while the splash dialog was open, the method returns before
            // touching any control.
            if (IsDisposed) return;

            // Any serial status other than Valid shows the renewal item. Expired additionally
            // shows the red notice and disables the NAV identifier dialog.
            if (Settings.Serial.Status != SerialStatus.Valid)
            {
                licencMegújításToolStripMenuItem.Visible = true;
            }

            if (Settings.Serial.Status == SerialStatus.Expired)
            {
                demoStatusLabel.Visible = true;
                nAVAzonosítóSzámToolStripMenuItem.Enabled = false;
            }

            // The fleet invoicing item is hidden in the designer and becomes visible only when the
            // PhoneFleet module is enabled.
            if (Settings.Module.PhoneFleet)
            {
                newPhoneFleetInvoiceTsMenuItem.Visible = true;
            }

            // Lays the form out again after the visibility changes above.
            PerformLayout();

            WindowState = FormWindowState.Maximized;
            
            changeUser();
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new optionsForm(0), this);
        }

        private void logoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            logout();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Application.Exit raises FormClosing, so the confirmation in mainForm_FormClosing
            // still applies to this path.
            Application.Exit();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new aboutBox(), this);
        }

        private void nAVAzonosítóSzámToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new navBox(), this);
        }

        private void nAVAdóhatóságiEllenőrzésiAdatszolgáltatásToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new navBox2(), this);
        }

        private void nAVAdatközlésiTípusokToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new navDataForm(), this);
        }

        private void partnersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new partnersForm(false), this);
        }

        private void usersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new usersForm(), this);
        }

        private void productsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new productsForm(false, DocumentTransactionType.Static, false), this);
        }

        private void taxesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new taxForm(), this);
        }

        private void mennyiségEgységekToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new unitsForm(), this);
        }

        private void pénznemekToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new currenciesForm(), this);
        }

        private void pénztárBizonylatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new PenztarBizonylatForm(), this);
        }

        private void pénztárakTörzsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new PenztarakForm(), this);
        }

        private void pénztárbizonylatokToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new PenztarBizonylatCollectionForm(), this);
        }

        private void pénztárZárásokToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new PenztarZarasokForm(), this);
        }

        private void kontírTételekToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new KontirTetelekForm(), this);
        }

        private void archiveTsMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new archiveForm(), this);
        }

        private void newInvoiceTsMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new invoiceForm(), this);
        }

        private void szállítólevelekToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new DeliveryNoteCollectionForm(), this);
        }

        private void újSzállítólevélToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new DeliveryNoteForm(), this);
        }

        private void bevételezésekToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new receiveDocsForm(), this);
        }

        private void újBevételezésiBizonylatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new receiveForm(), this);
        }

        private void árajánlatokToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new PriceOfferCollectionForm(), this);
        }

        private void újÁrajánlatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new PriceOfferForm(), this);
        }

        private void díjbekérőkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new ProFormaCollectionForm(), this);
        }

        private void újDíjbekérőToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new ProFormaForm(), this);
        }

        private void newPhoneFleetInvoiceTsMenuItem_Click(object sender, EventArgs e)
        {
            // Two modal steps: choose the files, then process them in phoneModuleForm. The archive
            // opens only if both dialogs return OK. Unlike the other handlers, these dialogs are
            // shown without an owner.
            phoneModuleOpenFileForm frm1=new phoneModuleOpenFileForm();
            if(frm1.ShowDialog() == DialogResult.OK)
            {
                phoneModuleForm frm2 = new phoneModuleForm(frm1.files);
                if(frm2.ShowDialog() == DialogResult.OK)
                {
                    Util.HandleForm(new archiveForm(), this);
                }
            }
        }

        /// <summary>
        /// The right-aligned top-level buttons reuse the dropdown item handlers, so both paths
        /// behave the same way.
        /// </summary>
        private void optionsButton_Click(object sender, EventArgs e)
        {
            optionsToolStripMenuItem_Click(sender, e);
        }

        private void logoutButton_Click(object sender, EventArgs e)
        {
            logout();
        }

        private void exitButton_Click(object sender, EventArgs e)
        {
            exitToolStripMenuItem_Click(sender, e);
        }
        #endregion

        private void mainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only when a user is logged in and Globals.ForceRestart is false.
            // A logged-out state or a forced restart closes without asking. No (the default
            // button) cancels the close.
            if ((!Globals.ForceRestart) && Settings.User.LoggedIn)
            {
                DialogResult result = MessageBox.Show("Biztosan ki akar lépni a programból?", "Megerősítés", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.Yes) { e.Cancel = false; return; }
                e.Cancel = true;
            }
        }

        private void kézikönyvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file is looked up in the Doc folder under the program's startup directory.
            Help.ShowHelp(this, Application.StartupPath + "\\Doc\\manual.chm");
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            refreshDate();
        }

        private void toolStripStatusLabel1_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the calculator icon in the status strip starts the system "calc"
            // program through the shell.
            Process.Start("calc");
        }

        private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reachable only when testToolStripMenuItem is made visible, because the designer
            // hides it.
            Util.HandleForm(new TempForm(),this);
        }

        private void frissítésekKereséseToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void licencToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new LicenceForm(),this);
        }

        private void letöltésMobilraGooglePlayToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The address is handed to the shell, which opens it in the default browser. The
            // parent menu is hidden in the designer.
            Process.Start("https://mobile-invoicing.example");
        }

        private void telefonosApplikációPárosításaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Util.HandleForm(new phoneAppForm(),this);
        }

        private void licencMegújításToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After Util.HandleForm returns, the serial status is read again and each item is set
            // both ways. mainForm_Load, by contrast, only ever shows or disables them.
            Util.HandleForm(new LicenseWarningForm(true), this);
            if(Settings.Serial.Status != SerialStatus.Valid)
            {
                licencMegújításToolStripMenuItem.Visible = true;
            }
            else
            {
                licencMegújításToolStripMenuItem.Visible = false;
            }

            if(Settings.Serial.Status == SerialStatus.Expired)
            {
                demoStatusLabel.Visible = true;
                nAVAzonosítóSzámToolStripMenuItem.Enabled = false;
            }
            else
            {
                demoStatusLabel.Visible = false;
                nAVAzonosítóSzámToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// ComVisible(true) is required for an object assigned to WebBrowser.ObjectForScripting.
        /// Its public methods are what the dashboard script reaches through window.external.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        [ComVisibleAttribute(true)]
        public class ComInterface
        {
            /// <summary>
            /// The owning main window, passed in the constructor; every form opened from the page
            /// uses it as owner.
            /// </summary>
            mainForm main;
            public ComInterface(mainForm main)
            {
                this.main = main;
            }
            /// <summary>
            /// Maps fixed key strings from the page to forms. A key that matches no case does
            /// nothing. "switch cashreg", "cash in" and "cash out" have no menu equivalent in this
            /// class. The last two pass a receipt type to PenztarBizonylatForm, while the menu item
            /// uses its parameterless constructor.
            /// </summary>
            public void openForm(string form)
            {
                switch (form)
                {
                    case "invoices":
                        Util.HandleForm(new archiveForm(), main);
                        break;
                    case "new invoice":
                        Util.HandleForm(new invoiceForm(), main);
                        break;

                    case "delivery notes":
                        Util.HandleForm(new DeliveryNoteCollectionForm(), main);
                        break;
                    case "new delivery note":
                        Util.HandleForm(new DeliveryNoteForm(), main);
                        break;
                    
                    case "proformas":
                        Util.HandleForm(new ProFormaCollectionForm(), main);
                        break;
                    case "new proforma":
                        Util.HandleForm(new ProFormaForm(), main);
                        break;
                    
                    case "offers":
                        Util.HandleForm(new PriceOfferCollectionForm(), main);
                        break;
                    case "new offer":
                        Util.HandleForm(new PriceOfferForm(), main);
                        break;
                    
                    case "receive docs":
                        Util.HandleForm(new receiveDocsForm(), main);
                        break;
                    case "new receive doc":
                        Util.HandleForm(new receiveForm(), main);
                        break;

                    case "products":
                        Util.HandleForm(new productsForm(false, DocumentTransactionType.Static, false), main);
                        break;
                    case "partners":
                        Util.HandleForm(new partnersForm(false), main);
                        break;
                    case "taxes":
                        Util.HandleForm(new taxForm(), main);
                        break;
                    case "currencies":
                        Util.HandleForm(new currenciesForm(), main);
                        break;
                    case "units":
                        Util.HandleForm(new unitsForm(), main);
                        break;
                    case "users":
                        Util.HandleForm(new usersForm(), main);
                        break;
                    case "cashregs":
                        Util.HandleForm(new PenztarakForm(), main);
                        break;
                    case "switch cashreg":
                        Util.HandleForm(new PenztarValtasForm(), main);
                        break;
                    case "cash in":
                        Util.HandleForm(new PenztarBizonylatForm(PenztariBizonylatTipus.Beveteli), main);
                        break;
                    case "cash out":
                        Util.HandleForm(new PenztarBizonylatForm(PenztariBizonylatTipus.Kiadasi), main);
                        break;
                    case "cash notes":
                        Util.HandleForm(new PenztarBizonylatCollectionForm(), main);
                        break;
                    case "cash locks":
                        Util.HandleForm(new PenztarZarasokForm(), main);
                        break;
                    case "cash note items":
                        Util.HandleForm(new KontirTetelekForm(), main);
                        break;
                    case "options":
                        Util.HandleForm(new optionsForm(0), main);
                        break;
                }
            }
            /// <summary>
            /// Goes through mainForm.logout, which a nested class may call although it is private,
            /// so the page gets the same Yes/No confirmation as the menu.
            /// </summary>
            public void logout()
            {
                main.logout();
            }
            public void exit()
            {
                // Same effect as the Exit menu item, including the close confirmation in
                // mainForm_FormClosing.
                Application.Exit();
            }
            /// <summary>
            /// Returns strings only. Booleans come back as "True" or "False", numbers through
            /// ToString, and any key that matches no case returns an empty string.
            /// </summary>
            public string getValue(string key)
            {
                switch (key)
                {
                    case "version":
                        // Four-part assembly version, such as 1.0.0.0.
                        return Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    case "serial":
                        return Settings.Serial.ToString();
                    case "serial_machinecode":
                        return Settings.Machine;
                    case "serial_expiration":
                        return Settings.Serial.ExpirationDate.ToString();
                    case "mod_stockcontrol":
                        return Settings.Module.StockControl.ToString();
                    case "user_id":
                        return Settings.User.ID.ToString();
                    case "user_ident":
                        return Settings.User.Ident;
                    case "user_name":
                        return Settings.User.Name;
                    case "user_isadmin":
                        return Settings.User.Admin.ToString();
                    case "user_lastlogin":
                        return "TBI";
                    case "business_name":
                        return Settings.Business.Name;
                    case "business_country":
                        return Settings.Business.Country;
                    case "business_areacode":
                        return Settings.Business.Areacode;
                    case "business_city":
                        return Settings.Business.City;
                    case "business_address":
                        return Settings.Business.Address;
                    case "business_email":
                        return Settings.Business.Email;
                    case "business_phone":
                        return Settings.Business.Phone;
                    case "business_fax":
                        return Settings.Business.Fax;
                    case "business_ban":
                        return Settings.Business.BAN;
                    case "business_iban":
                        return Settings.Business.IBAN;
                    case "business_bank":
                        return Settings.Business.Bank;
                    case "business_swift":
                        return Settings.Business.SWIFT;
                    case "business_kata":
                        return Settings.Business.KATA.ToString();
                    case "business_taxnum":
                        return Settings.Business.Taxnum;
                    case "business_eutaxnum":
                        return Settings.Business.Eutaxnum;
                    case "business_permnum":
                        return Settings.Business.Permnum;
                    case "business_taxnum2":
                        return Settings.Business.Taxnum2;
                    
                }
                return "";
            }
        }
    }
}

/*
 * Collects database connection settings in one of two modes: a single RDB connection code (DBType
 * 2, the default) or a host and port with optional user, password and database name (DBType 1).
 * The constructor reads the current values from Settings and picks the mode. UpdateControls shows
 * the matching group, and the link label switches DBType between the two modes. On save,
 * TestConnection builds a MySQLEngine from the active mode's fields. Only if that test passes are
 * the values written to Settings or passed to the options form's setDB, and done is set. The
 * closing handlers then use done, first_steps and options to decide between a plain close, a
 * DialogResult for the first-run caller, or exiting the application.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace Szamlazo.DBEngine
{
    /// <summary>
    /// Adatbázis beállítások bekérdező dialógus
    /// </summary>
    public partial class dbConnectForm : ExtendedForm
    {
        /// <summary>
        /// Engine built by the latest TestConnection call; each test replaces it.
        /// </summary>
        private DBInterface testInterface;
        /// <summary>
        /// Becomes true only after a successful save, which lets the closing handlers tell a save
        /// apart from a cancel or exit.
        /// </summary>
        private bool done;
        /// <summary>
        /// When non-null, the form was opened from the options form: results go to its setDB
        /// instead of Settings, and no exit prompt is shown.
        /// </summary>
        private optionsForm options;
        /// <summary>
        /// 1 selects host/port mode; 2 or any other value falls to the connection-code branches of
        /// the switch statements.
        /// </summary>
        private int DBType;
        private bool first_steps;

        /// <summary>
        /// Az adóazonosító, ha első indítás volt
        /// </summary>
        private string taxnum = "";

        /// <summary>
        /// Form konstructor
        /// </summary>
        /// <param name="options">opcionális beállítási paraméter, ha null akkor a program 
        /// futtatáskor indul</param>
        /// 
        /// <param name="first_steps">Ha true akkor a program első indításkor lett megnyitva és 
        /// a "Mégse" gombra nem hajható rá</param>
        ///
        /// <param name="taxnum">Adóazonosító, ha a program első indításkor lett meghívva</param>
        /// 
        /// <param name="email">Kapcsolatfelvételi email, ha a program első indításkor lett meghívva</param>
        /// 
        /// <param name="phone">Kapcsolatfelvételi telefonszám, ha a program első indításkor lett meghívva</param>
        public dbConnectForm(optionsForm options = null, bool first_steps = false, string taxnum = "", string email = "", string phone = "")
        {
            InitializeComponent();
            this.options = options;
            this.first_steps = first_steps;
            this.taxnum = taxnum;
            done = false;

            // Opened from options: hidden from the taskbar, and the save button is relabelled
            // because it only hands values back.
            if (options != null)
            {
                this.ShowInTaskbar = false;
                this.saveBtn.ButtonText = "Elfogad";
            }

            // First run: the form is retitled, abort becomes a back button, and the code-by-email
            // button is shown. The help text includes the contact email, which is used only here.
            if (first_steps)
            {
                this.Text = "Creative Számla";
                this.formTitle.Text = "Első lépések...";
                this.abortBtn.ButtonText = "Vissza";
                this.abortBtn.ButtonImage = Properties.Resources.left;
                this.sendRDBBtn.Visible = true;
                this.rdbLabel2.Text = "- Ezt a kódot az első beüzemeléskor adjuk ki ügyfeleink számára e-mailben. Ha az e-mail megvan, megtalálható lesz benne ez az azonosító.\n\n- Ha a program más számítógépeken már be van állítva, az RDB kód megtalálható a számlázó program opciók menüjében, az adatbázis kapcsolat aloldalon." +
                                      "\n\n- Ha az azonosító nem áll rendelkezésre, kattintson az \"RDB kód elküldése e-mailben\" gombra, és mi elküldjük azt az Ön kapcsolattartási e-mail címére (" + email + ").";
            }

            // Only one way out is offered: in options or first-run mode abort is enabled and exit
            // is hidden; at normal startup only exit is available.
            if (options != null || first_steps)
            {
                this.abortBtn.Enabled = true;
                this.exitBtn.Visible = false;
            }
            else
            {
                this.exitBtn.Visible = true;
                this.abortBtn.Enabled = false;
            }

            // A stored type of 0 is mapped to code mode, so fresh settings open the RDB field; a
            // stored 1 opens host/port mode.
            DBType = Settings.dbtype;
            if (DBType == 0)
                DBType = 2;

            // Runs before the fields are filled. Assigning mysqlAdvancedBox.Checked below raises
            // CheckedChanged, which runs UpdateControls again if the value changes. Assigning
            // connectionHashBox.Text runs the code validation when the text changes.
            UpdateControls(this, null);

            hostBox.Text = Settings.mysqlHost;
            // The stored port must lie within portBox's 1 to 65536 range, otherwise NumericUpDown
            // throws here.
            portBox.Value = Settings.mysqlPort;
            connectionHashBox.Text = Settings.RDBConnectionString;
            mysqlAdvancedBox.Checked = Settings.mysqlAdvanced;
            mysqlUserBox.Text = Settings.mysqlUser;
            mysqlPassBox.Text = Settings.mysqlPassword;
            mysqlDBBox.Text = Settings.mysqlDatabase;
        }

        private void DBConnect_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Form komponenseinek frissítése
        /// </summary>
        private void UpdateControls(object sender, EventArgs e)
        {
            // Used both as a direct call and as the CheckedChanged handler, so it ignores sender
            // and e and relies only on DBType and the checkbox.
            switch (DBType)
            {
                case 1: //MySQL
                    rdbLabel1.Hide();
                    rdbLabel2.Hide();
                    
                    mysqlLabel1.Show();
                    mysqlLabel2.Show();

                    linkLabel1.Text = "(RDB kapcsolat)";

                    // With advanced settings the group spans Top 140, Height 164. Without them it
                    // moves to Top 228, Height 76. Both end at 304, the bottom edge of
                    // remoteMySQLGroup (228 + 76).
                    if (mysqlAdvancedBox.Checked)
                    {
                        mysqlGroup.Top = 140;
                        mysqlGroup.Height = 164;

                        mysqlUserLabel.Visible = true;
                        mysqlPassLabel.Visible = true;
                        mysqlDBLabel.Visible = true;

                        mysqlUserBox.Visible = true;
                        mysqlPassBox.Visible = true;
                        mysqlDBBox.Visible = true;
                    }
                    else
                    {
                        mysqlGroup.Top = 228;
                        mysqlGroup.Height = 76;

                        mysqlUserLabel.Visible = false;
                        mysqlPassLabel.Visible = false;
                        mysqlDBLabel.Visible = false;

                        mysqlUserBox.Visible = false;
                        mysqlPassBox.Visible = false;
                        mysqlDBBox.Visible = false;
                    }

                    hostBox.Enabled = true;
                    portBox.Enabled = true;

                    mysqlGroup.Visible = true;
                    remoteMySQLGroup.Visible = false;

                    hostBox.Focus();

                    break;

                case 2: //Remote MySQL
                default:
                    rdbLabel1.Show();
                    rdbLabel2.Show();

                    mysqlLabel1.Hide();
                    mysqlLabel2.Hide();

                    linkLabel1.Text = "(Egyedi adatbázis kapcsolat)";
                    mysqlGroup.Visible = false;
                    remoteMySQLGroup.Visible = true;

                    connectionHashBox.Focus();

                    break;
            }
        }

        /// <summary>
        /// Kapcsolódás teszt
        /// </summary>
        /// <returns>True, ha sikeres a kapcsolódás, egyébként false</returns>
        private bool TestConnection()
        {
            bool result = false;

            // The wait cursor is reset after the catch, so it is restored on both success and
            // failure.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                switch (DBType)
                {
                    case 1: //MySQL
                        // Without advanced settings only host and port reach the engine.
                        if (mysqlAdvancedBox.Checked == true)
                        {
                            testInterface = new MySQLEngine(hostBox.Text, (int)portBox.Value, mysqlUserBox.Text, mysqlPassBox.Text, mysqlDBBox.Text);
                        }
                        else
                        {
                            testInterface = new MySQLEngine(hostBox.Text, (int)portBox.Value);
                        }
                        break;
                    case 2: //Remote MySQL
                    default:
                        testInterface = new MySQLEngine(connectionHashBox.Text);
                        break;
                }

                // Errors from the engine constructor or the test are shown as a raw message and
                // reported as false, so saveButton_Click then shows its own failure box as well.
                result = testInterface.connectionTest();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                result = false;
            }

            Cursor.Current = Cursors.Default;

            return result;
        }

        private void DBConnect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In first-run mode closing is never prompted or cancelled; FormClosed reports the
            // outcome instead.
            if (first_steps)
                return;

            if (options == null && done == false)
            {
                // The second button (No) is the default; answering No cancels the close and keeps
                // the dialog open.
                if (MessageBox.Show("Biztosan ki akar lépni a programból?", "Megerősítés", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    e.Cancel = true;
            }
        }

        private void DBConnect_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (first_steps)
            {
                // The first-run caller gets OK only after a successful save; any other close gives
                // Abort.
                this.DialogResult = (done == true) ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Abort;
                return;
            }

            // At normal startup, closing without saving ends the whole application.
            if (options == null && done == false)
            {
                DialogResult = System.Windows.Forms.DialogResult.Abort;
                Application.Exit();
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Nothing is stored unless the connection test succeeds.
            bool connectOk = TestConnection();
            if (connectOk == false)
            {
                MessageBox.Show("A kapcsolódási teszt sikertelen volt. Kérjük ellenőrizze a beírt adatokat és a hálózatot.", "Sikertelen kapcsolódás", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Both modes' fields are stored whichever mode is active, so values typed for the
            // other mode are kept too.
            if (options == null)
            {
                Settings.dbtype = DBType;

                Settings.mysqlHost = hostBox.Text;
                Settings.mysqlPort = (int)portBox.Value;
                Settings.mysqlAdvanced = mysqlAdvancedBox.Checked;
                Settings.mysqlUser = mysqlUserBox.Text;
                Settings.mysqlPassword = mysqlPassBox.Text;
                Settings.mysqlDatabase = mysqlDBBox.Text;
                Settings.RDBConnectionString = connectionHashBox.Text;

                Settings.saveLocalSettings(Application.StartupPath);
            }
            else
                options.setDB(DBType, hostBox.Text, (int)portBox.Value, mysqlAdvancedBox.Checked, mysqlUserBox.Text, mysqlPassBox.Text, mysqlDBBox.Text, connectionHashBox.Text);

            // done must be set before Close, because the closing handlers read it during Close.
            done = true;
            Close();
        }

        private void testBtn_Click(object sender, EventArgs e)
        {
            TestConnection();
        }

        /// <summary>
        /// Only closes the form; the closing handlers decide what that means for the current mode.
        /// </summary>
        private void abortBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void hostBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Return moves focus from host to port, and then from port to the save button.
            if (e.KeyCode == Keys.Return)
                portBox.Focus();
        }

        private void portBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                saveBtn.Focus();
        }

        private void EnterPress(object sender, KeyPressEventArgs e)
        {
            // Marks carriage-return key presses as handled.
            if (e.KeyChar == (char)13)
                e.Handled = true;
        }

        private void connectionHashBox_TextChanged(object sender, EventArgs e)
        {
            int rdbNumber, rdbCheck;
            string rdbText;

            // The result only changes the field colour, icon and tooltip; saving is not blocked
            // here, and the connection test decides.
            if (Szamlazo.Serial.validateRDBCode(connectionHashBox.Text, out rdbNumber, out rdbText, out rdbCheck))
            {
                connectionHashBox.BackColor = SystemColors.Window;
                pictureBox1.Image = Properties.Resources.check;
                toolTip.SetToolTip(connectionHashBox, "");
            }
            else
            {
                connectionHashBox.BackColor = Color.FromArgb(255, 224, 192);
                pictureBox1.Image = Properties.Resources.busy;
                toolTip.SetToolTip(connectionHashBox, "Hibás kapcsolati kód.");
            }
        }

        private void helpBtn_ButtonClick(object sender, EventArgs e)
        {
            // Opens the compiled manual in the Doc folder under the startup path at the
            // keyword-index entry for "adatbázis".
            System.Windows.Forms.Help.ShowHelp(this, Application.StartupPath + "\\Doc\\manual.chm", System.Windows.Forms.HelpNavigator.KeywordIndex, "adatbázis");
        }

        private void exitBtn_ButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Switches between the two modes and redraws. Any other DBType value is left
            // unchanged, so the link has no effect.
            switch (DBType)
            {
                case 1: //MySQL
                    DBType = 2;
                    UpdateControls(this, null);
                    break;

                case 2: //RMySQL
                    DBType = 1;
                    UpdateControls(this, null);
                    break;
            }
        }

        private void smallControlButton1_ButtonClick(object sender, EventArgs e)
        {
            // Opens a fixed web address through the shell's default handler.
            System.Diagnostics.Process.Start("https://vendor.example/proba");
        }

        private void sendRDBBtn_ButtonClick(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Asks the API to send the code for the stored tax number. A null response returns
            // quietly after the cursor is reset; otherwise a success box follows.
            if (HTTP.APIRequest("sendrdbcode", new Dictionary<string, string>() { { "taxnumber", taxnum } }, false, null) == null)
            {
                Cursor = Cursors.Default;
                return;
            }

            Cursor = Cursors.Default;
            MessageBox.Show("A kódot elküldtük a megadott e-mail címre.", "Sikeres küldés", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void smallControlButton3_ButtonClick(object sender, EventArgs e)
        {
            // Shows contact and support details in an information box.
            MessageBox.Show("További információt találhat a https://vendor.example címen.\nTelefonos támogatás kérhető munkaidőben a + 00 000 00 00-es telefonszámon, vagy e-mailben az info@vendor.example címen.", "Segítség kérése", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

/*
 * Runs the login dialog. It checks a typed user ID and password against the user table, and it can
 * also bind a cash register to the session. The constructor pre-fills the ID from a per-user
 * registry key. When the cash-document module is on, it also loads the register list through
 * reload_cashregs. login() fills Settings.User, and Settings.SelectedPenztar when the module is
 * on, then writes the remembered choices back to the registry and closes the form. Closing without
 * a login asks for confirmation and then ends the whole application through the FormClosing and
 * FormClosed handlers.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Szamlazo
{
    public class loginForm : ExtendedForm
    {
        /// <summary>
        /// Set only in FormClosed, just before Application.Exit. Once it is true, FormClosing no
        /// longer asks the exit question.
        /// </summary>
        private bool exiting = false;
        /// <summary>
        /// Opened once in the constructor and reused by reload_cashregs and login. If opening fails
        /// it stays null, and the later registry calls sit inside empty catch blocks.
        /// </summary>
        private RegistryKey regkey;
        /// <summary>
        /// Filled by reload_cashregs. login reads the chosen register's row from its "penztarak"
        /// table only when the cash-document module is on.
        /// </summary>
        private DataSet penztarakDataSet;

        private IContainer components = null;
        private Label label2;
        private Label label3;
        private MaskedTextBox passBox;
        private TextBox identBox;
        private Label errorLabel;
        private CustomGroupBox customGroupBox1;
        private Panel panel1;
        private SmallControlButton loginBtn;
        private SmallControlButton resetAdminPassBtn;
        private Panel panel2;
        private Label formTitle;
        private PictureBox formLogo;
        private HeaderButton helpBtn;
        private SmallControlButton exitBtn;
        private CheckBox rememberMeBox;
        private ComboBox cashregComboBox;
        private Label cashregLabel;
        private CustomGroupBox cashregGroupBox;
        private Button cashregRefreshButton;

        public loginForm()
        {
            InitializeComponent();
            try
            {
                // CreateSubKey opens the key or creates it. The stored LoginUser value has three
                // states: missing (first run) means default to admin and store it, an empty string
                // means the user chose not to be remembered, and any other text is the remembered
                // ID.
                regkey = Registry.CurrentUser.CreateSubKey("Software\\Ixdaria\\Creative Szamla");
                string username = (string)regkey.GetValue("LoginUser", null);
                switch (username)
                {
                    case null:
                        regkey.SetValue("LoginUser", "admin");
                        identBox.Text = "admin";
                        rememberMeBox.Checked = true;
                        break;
                    case "":
                        identBox.Text = "";
                        rememberMeBox.Checked = false;
                        break;
                    default:
                        identBox.Text = username;
                        rememberMeBox.Checked = true;
                        break;
                }
            }
            catch (Exception)
            {
                // Any registry failure leaves the ID box empty and the remember box unchecked, the
                // same as the empty-string case.
                identBox.Text = "";
                rememberMeBox.Checked = false;
            }
            // The taller height leaves room for the register group box, which sits below the login
            // box and is hidden until reload_cashregs shows it.
            if (Settings.Module.CashDocument)
            {
                Height = 380;
                reload_cashregs();
            }
            else
            {
                // az ablakméret módosítása
                Height = 295;
            }
        }

        /// <summary>
        /// Binds the combo box to the "penztarak" table, using ID as the value and nev as the
        /// display text. If the read fails, the binding is cleared and the login button is
        /// disabled, so login cannot run without a register list. The refresh button calls this
        /// method again.
        /// </summary>
        private void reload_cashregs()
        {
            Cursor.Current = Cursors.WaitCursor;
            cashregGroupBox.Visible = true;
            this.penztarakDataSet = new DataSet();
            if (!DB.Interface.readPenztarak(this.penztarakDataSet))
            {
                MessageBox.Show("Az adatbázis nem elérhető, így a pénztárak listája nem tölthető be.\nKérjük, próbálja újra a betöltést a frissítés gombbal.", "Nincs kapcsolat", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cashregComboBox.DataSource = null;
                loginBtn.Enabled = false;
                return;
            }
            this.cashregComboBox.DataSource = this.penztarakDataSet.Tables["penztarak"];
            this.cashregComboBox.ValueMember = this.penztarakDataSet.Tables["penztarak"].Columns["ID"].ToString();
            this.cashregComboBox.DisplayMember = this.penztarakDataSet.Tables["penztarak"].Columns["nev"].ToString();
            loginBtn.Enabled = true;
            try
            {
                // A missing LoginCashreg value reads as -1 and is stored as 0. A value of 0 keeps
                // the combo box's default item. Any other ID is selected only if a row with that
                // ID exists. For example, a stored 3 with no row 3 leaves the default item
                // selected.
                int id = Convert.ToInt32(regkey.GetValue("LoginCashreg", -1));
                switch (id)
                {
                    case -1:
                        regkey.SetValue("LoginCashreg", "0");
                        break;
                    case 0:
                        break;
                    default:
                        if (this.penztarakDataSet.Tables["penztarak"].Select("id = '" + id + "'").Length != 0)
                        {
                            cashregComboBox.SelectedValue = id;
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Reads every user and resolves the login in memory. Demo mode signs in the admin row
        /// without checking the password. Otherwise the typed ID and hashed password must match a
        /// row. A failed user read returns without any message.
        /// </summary>
        private void login()
        {
            Cursor.Current = Cursors.WaitCursor;
            DataSet users = new DataSet();
            if (DB.Interface.readUsers(users) == false)
                return;

            if (Settings.DemoMode)
            {
                // The typed ID is ignored here, because the Shown handler locks the box to admin
                // in demo mode.
                DataRow[] userRow = users.Tables["users"].Select("ident = 'admin'");
                if (userRow.Length != 0)
                {
                    Settings.User.LoggedIn = true;
                    Settings.User.ID = Int32.Parse(userRow[0]["id"].ToString());
                    Settings.User.Ident = userRow[0]["ident"].ToString();
                    Settings.User.Name = userRow[0]["name"].ToString();
                    Settings.User.Password = passBox.Text;
                    // Admin rights are granted only when the column's text is exactly "1". Any
                    // other value, including an empty one, gives false.
                    Settings.User.Admin = userRow[0]["admin"].ToString() == "1" ? true : false;
                    Cursor.Current = Cursors.Default;
                    Close();
                }
                else
                {
                    // ha nincs admin, akkor ilyen nem lehet. failsafe
                    errorLabel.Show();
                    identBox.Text = "admin";
                    passBox.Text = "";
                    loginBtn.Focus();
                }
            }
            else
            {
                // Doubling apostrophes keeps the typed ID inside the quoted literal of the
                // DataTable filter. For example, O'Neil becomes 'O''Neil'.
                DataRow[] userRow = users.Tables["users"].Select("ident = '" + identBox.Text.Replace("'", "''") + "'");
                // The hash is built from the stored ident column and the typed password, then
                // compared with the stored password text. An unknown ID gives no rows and ends in
                // the same error as a wrong password.
                if (userRow.Length != 0 && Constants.hashPass(userRow[0]["ident"].ToString(), passBox.Text) == userRow[0]["password"].ToString())
                {
                    Settings.User.LoggedIn = true;
                    Settings.User.ID = Int32.Parse(userRow[0]["id"].ToString());
                    Settings.User.Ident = userRow[0]["ident"].ToString();
                    Settings.User.Name = userRow[0]["name"].ToString();
                    Settings.User.Password = passBox.Text;
                    Settings.User.Admin = userRow[0]["admin"].ToString() == "1" ? true : false;

                    if (Settings.Module.CashDocument)
                    {
                        // Expects a selected value in the combo box whose ID is in the loaded
                        // table. The [0] index takes the first matching row.
                        DataRow penztar = penztarakDataSet.Tables["penztarak"].Select("id = '" + cashregComboBox.SelectedValue.ToString() + "'")[0];
                        // pénztár beállításainak rögzítése
                        Settings.SelectedPenztar.ID = Convert.ToInt32(penztar["id"]);
                        Settings.SelectedPenztar.Nev = penztar["nev"].ToString();
                        Settings.SelectedPenztar.Penznem = penztar["penznem"].ToString();
                        Settings.SelectedPenztar.PenztarNaploJel = penztar["penztarnaplo_jel"].ToString();
                        Settings.SelectedPenztar.MunkaNaploJel = penztar["munkanaplo_jel"].ToString();
                        Settings.SelectedPenztar.NyitoEgyenleg = Convert.ToDouble(penztar["nyito_egyenleg"]);
                        if (penztar["utolso_zaras"] == DBNull.Value)
                        {
                            // A null last closing is replaced with a fixed early date, so that
                            // Utolso_zaras always holds a DateTime.
                            Settings.SelectedPenztar.Utolso_zaras = DateTime.Parse("1753.01.01.");
                        }
                        else
                        {
                            Settings.SelectedPenztar.Utolso_zaras = Convert.ToDateTime(penztar["utolso_zaras"]);
                        }

                        //kiválsztott pénztár mentése a registry-be
                        try
                        {
                            if (Settings.Module.CashDocument)
                            {
                                regkey.SetValue("LoginCashreg", Convert.ToInt32(cashregComboBox.SelectedValue));
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // username mentése, ha kérné
                    try
                    {
                        // When remember is unchecked, an empty string is stored. The constructor
                        // treats that as "leave the box empty", which differs from a missing
                        // value, where it falls back to admin.
                        regkey.SetValue("LoginUser", rememberMeBox.Checked ? Settings.User.Ident : "");
                    }
                    catch (Exception)
                    {
                    }
                    Cursor.Current = Cursors.Default;
                    Close();
                }
                else
                {
                    // hibás felhasználói név vagy jelszó
                    errorLabel.Show();
                    // Both fields are cleared and focus goes back to the ID box. The error label
                    // stays visible for later attempts.
                    identBox.Text = "";
                    passBox.Text = "";
                    identBox.Focus();
                }
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Runs after the constructor's registry pre-fill, so in demo mode it overrides that
        /// pre-fill with the locked admin values.
        /// </summary>
        private void loginForm_Shown(object sender, EventArgs e)
        {
            // ha demo módban fut a program, nem lehet felhasználói adatokat megadni, csak az admin használható
            if (Settings.DemoMode)
            {
                identBox.ReadOnly = true;
                identBox.Text = "admin";
                passBox.ReadOnly = true;
                passBox.Text = "";
                rememberMeBox.Enabled = false;
                rememberMeBox.Checked = true;
                loginBtn.Focus();
                resetAdminPassBtn.Enabled = false;
            }
        }

        private void exitBtn_ButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enter (character 13) moves focus to the password box. Setting Handled stops the control
        /// from processing the key any further.
        /// </summary>
        private void nameBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // mindig a jelszó boxra ugrik, ha csak entert üt
            if (e.KeyChar == (char)13)
            {
                passBox.Focus();
                e.Handled = true;
            }
        }

        /// <summary>
        /// With the cash-document module on, Enter logs in only while the login button is enabled,
        /// which means the register list loaded.
        /// </summary>
        private void passBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                if (Settings.Module.CashDocument)
                {
                    if (loginBtn.Enabled)
                    {
                        login();
                    }
                }
                else
                {
                    login();
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Enter in the register list logs in under the same enabled-button rule.
        /// </summary>
        private void cashregComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                if (loginBtn.Enabled)
                    login();
                e.Handled = true;
            }
        }

        private void loginButton_Click(object sender, EventArgs e)
        {
            login();
        }

        /// <summary>
        /// ShowDialog blocks until the reset dialog closes. The dialog is then disposed.
        /// </summary>
        private void resetAdminPassBtn_Click(object sender, EventArgs e)
        {
            passwordReset resetPass = new passwordReset();
            resetPass.ShowDialog(this);
            resetPass.BringToFront();
            resetPass.Activate();
            resetPass.Dispose();
        }

        /// <summary>
        /// Asks only while nobody is logged in and the app is not already exiting. A successful
        /// login sets LoggedIn before Close, so it closes without the question. Answering No
        /// cancels the close.
        /// </summary>
        private void loginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!exiting && !Settings.User.LoggedIn)
            {
                DialogResult rslt = MessageBox.Show("Biztosan ki akar lépni a programból?", "Megerősítés",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (rslt == DialogResult.Yes)
                {
                    e.Cancel = false;
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Closing without a login ends the application. The flag is set first so that FormClosing
        /// does not ask again.
        /// </summary>
        private void loginForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!Settings.User.LoggedIn)
            {
                exiting = true;
                Application.Exit();
            }
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file is looked up in the Doc folder under the executable's startup
            // directory.
            Help.ShowHelp(this, Application.StartupPath + @"\Doc\manual.chm");
        }

        private void cashregRefreshButton_Click(object sender, EventArgs e)
        {
            reload_cashregs();
        }

        /// <summary>
        /// Releases the designer components container, then the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer layout puts the register group box directly under the login box, hidden
        /// until reload_cashregs shows it. The login button declares Return as its hot key but
        /// leaves UseHotKey false, so Enter is handled by the KeyPress handlers instead.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(loginForm));
            this.customGroupBox1 = new CustomGroupBox();
            this.rememberMeBox = new CheckBox();
            this.errorLabel = new Label();
            this.label3 = new Label();
            this.identBox = new TextBox();
            this.label2 = new Label();
            this.passBox = new MaskedTextBox();
            this.panel1 = new Panel();
            this.exitBtn = new SmallControlButton();
            this.resetAdminPassBtn = new SmallControlButton();
            this.loginBtn = new SmallControlButton();
            this.panel2 = new Panel();
            this.helpBtn = new HeaderButton();
            this.formTitle = new Label();
            this.formLogo = new PictureBox();
            this.cashregGroupBox = new CustomGroupBox();
            this.cashregRefreshButton = new Button();
            this.cashregLabel = new Label();
            this.cashregComboBox = new ComboBox();
            this.customGroupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.formLogo)).BeginInit();
            this.cashregGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // customGroupBox1
            // 
            this.customGroupBox1.Caption = "Kérem, adja meg felhasználói adatait:";
            this.customGroupBox1.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox1.Controls.Add(this.rememberMeBox);
            this.customGroupBox1.Controls.Add(this.errorLabel);
            this.customGroupBox1.Controls.Add(this.label3);
            this.customGroupBox1.Controls.Add(this.identBox);
            this.customGroupBox1.Controls.Add(this.label2);
            this.customGroupBox1.Controls.Add(this.passBox);
            this.customGroupBox1.Location = new Point(5, 71);
            this.customGroupBox1.Name = "customGroupBox1";
            this.customGroupBox1.Padding = new Padding(5, 20, 5, 5);
            this.customGroupBox1.Size = new Size(397, 130);
            this.customGroupBox1.TabIndex = 0;
            // 
            // rememberMeBox
            // 
            this.rememberMeBox.AutoSize = true;
            this.rememberMeBox.Location = new Point(164, 104);
            this.rememberMeBox.Name = "rememberMeBox";
            this.rememberMeBox.Size = new Size(201, 17);
            this.rememberMeBox.TabIndex = 2;
            this.rememberMeBox.Text = "Felhasználói azonosító megjegyzése.";
            this.rememberMeBox.UseVisualStyleBackColor = true;
            // 
            // errorLabel
            // 
            this.errorLabel.AutoSize = true;
            this.errorLabel.BackColor = SystemColors.Highlight;
            this.errorLabel.ForeColor = SystemColors.HighlightText;
            this.errorLabel.Location = new Point(172, 31);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new Size(200, 13);
            this.errorLabel.TabIndex = 6;
            this.errorLabel.Text = "Hibás felhasználói azonosító vagy jelszó.";
            this.errorLabel.TextAlign = ContentAlignment.TopCenter;
            this.errorLabel.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(116, 76);
            this.label3.Name = "label3";
            this.label3.Size = new Size(39, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Jelszó:";
            // 
            // identBox
            // 
            this.identBox.Location = new Point(161, 47);
            this.identBox.Name = "identBox";
            this.identBox.Size = new Size(221, 20);
            this.identBox.TabIndex = 0;
            this.identBox.KeyPress += new KeyPressEventHandler(this.nameBox_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(37, 50);
            this.label2.Name = "label2";
            this.label2.Size = new Size(118, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Felhasználói azonosító:";
            // 
            // passBox
            // 
            this.passBox.Location = new Point(161, 73);
            this.passBox.Name = "passBox";
            this.passBox.Size = new Size(221, 20);
            this.passBox.TabIndex = 1;
            this.passBox.UseSystemPasswordChar = true;
            this.passBox.KeyPress += new KeyPressEventHandler(this.passBox_KeyPress);
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.panel1.Controls.Add(this.exitBtn);
            this.panel1.Controls.Add(this.resetAdminPassBtn);
            this.panel1.Controls.Add(this.loginBtn);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 207);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(407, 60);
            this.panel1.TabIndex = 2;
            // 
            // exitBtn
            // 
            this.exitBtn.BackColor = Color.Transparent;
            this.exitBtn.ButtonImage = global::Szamlazo.Properties.Resources.logout2;
            this.exitBtn.ButtonText = "Kilépés";
            this.exitBtn.HotKey = ((Keys)((Keys.Alt | Keys.F4)));
            this.exitBtn.Location = new Point(5, 7);
            this.exitBtn.MaximumSize = new Size(300, 50);
            this.exitBtn.MinimumSize = new Size(0, 50);
            this.exitBtn.Name = "exitBtn";
            this.exitBtn.Size = new Size(80, 50);
            this.exitBtn.TabIndex = 2;
            this.exitBtn.UseHotKey = true;
            this.exitBtn.ButtonClick += new EventHandler(this.exitBtn_ButtonClick);
            // 
            // resetAdminPassBtn
            // 
            this.resetAdminPassBtn.BackColor = Color.Transparent;
            this.resetAdminPassBtn.ButtonImage = global::Szamlazo.Properties.Resources.book;
            this.resetAdminPassBtn.ButtonText = "Elfelejtett jelszó";
            this.resetAdminPassBtn.HotKey = Keys.Return;
            this.resetAdminPassBtn.Location = new Point(91, 7);
            this.resetAdminPassBtn.MaximumSize = new Size(300, 50);
            this.resetAdminPassBtn.MinimumSize = new Size(0, 50);
            this.resetAdminPassBtn.Name = "resetAdminPassBtn";
            this.resetAdminPassBtn.Size = new Size(116, 50);
            this.resetAdminPassBtn.TabIndex = 1;
            this.resetAdminPassBtn.UseHotKey = false;
            this.resetAdminPassBtn.ButtonClick += new EventHandler(this.resetAdminPassBtn_Click);
            // 
            // loginBtn
            // 
            this.loginBtn.BackColor = Color.Transparent;
            this.loginBtn.ButtonImage = global::Szamlazo.Properties.Resources.login2;
            this.loginBtn.ButtonText = "Bejelentkezés";
            this.loginBtn.HotKey = Keys.Return;
            this.loginBtn.Location = new Point(290, 7);
            this.loginBtn.MaximumSize = new Size(300, 50);
            this.loginBtn.MinimumSize = new Size(0, 50);
            this.loginBtn.Name = "loginBtn";
            this.loginBtn.Size = new Size(112, 50);
            this.loginBtn.TabIndex = 0;
            this.loginBtn.UseHotKey = false;
            this.loginBtn.ButtonClick += new EventHandler(this.loginButton_Click);
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.panel2.Controls.Add(this.helpBtn);
            this.panel2.Controls.Add(this.formTitle);
            this.panel2.Controls.Add(this.formLogo);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(407, 65);
            this.panel2.TabIndex = 3;
            // 
            // helpBtn
            // 
            this.helpBtn.BackColor = Color.Transparent;
            this.helpBtn.ButtonImage = global::Szamlazo.Properties.Resources.consulting1;
            this.helpBtn.ButtonText = "Segítség";
            this.helpBtn.HotKey = Keys.F1;
            this.helpBtn.Location = new Point(301, 6);
            this.helpBtn.MaximumSize = new Size(300, 26);
            this.helpBtn.MinimumSize = new Size(0, 25);
            this.helpBtn.Name = "helpBtn";
            this.helpBtn.Size = new Size(101, 26);
            this.helpBtn.TabIndex = 16;
            this.helpBtn.UseHotKey = true;
            this.helpBtn.ButtonClick += new EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = Color.Transparent;
            this.formTitle.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new Point(54, 21);
            this.formTitle.Margin = new Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new Size(140, 24);
            this.formTitle.TabIndex = 13;
            this.formTitle.Text = "Bejelentkezés";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.settings32;
            this.formLogo.Location = new Point(15, 17);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new Size(32, 32);
            this.formLogo.TabIndex = 12;
            this.formLogo.TabStop = false;
            // 
            // cashregGroupBox
            // 
            this.cashregGroupBox.Caption = "Kérem, válassza ki az aktív pénztárat:";
            this.cashregGroupBox.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.cashregGroupBox.Controls.Add(this.cashregRefreshButton);
            this.cashregGroupBox.Controls.Add(this.cashregLabel);
            this.cashregGroupBox.Controls.Add(this.cashregComboBox);
            this.cashregGroupBox.Location = new Point(5, 207);
            this.cashregGroupBox.Name = "cashregGroupBox";
            this.cashregGroupBox.Size = new Size(397, 70);
            this.cashregGroupBox.TabIndex = 1;
            this.cashregGroupBox.Visible = false;
            // 
            // cashregRefreshButton
            // 
            this.cashregRefreshButton.Image = global::Szamlazo.Properties.Resources.refresh;
            this.cashregRefreshButton.ImageAlign = ContentAlignment.BottomCenter;
            this.cashregRefreshButton.Location = new Point(358, 31);
            this.cashregRefreshButton.Margin = new Padding(0, 3, 3, 3);
            this.cashregRefreshButton.Name = "cashregRefreshButton";
            this.cashregRefreshButton.Size = new Size(24, 23);
            this.cashregRefreshButton.TabIndex = 1;
            this.cashregRefreshButton.UseVisualStyleBackColor = false;
            this.cashregRefreshButton.Click += new EventHandler(this.cashregRefreshButton_Click);
            // 
            // cashregLabel
            // 
            this.cashregLabel.AutoSize = true;
            this.cashregLabel.Location = new Point(109, 35);
            this.cashregLabel.Name = "cashregLabel";
            this.cashregLabel.Size = new Size(46, 13);
            this.cashregLabel.TabIndex = 9;
            this.cashregLabel.Text = "Pénztár:";
            // 
            // cashregComboBox
            // 
            this.cashregComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cashregComboBox.FormattingEnabled = true;
            this.cashregComboBox.Location = new Point(164, 32);
            this.cashregComboBox.Name = "cashregComboBox";
            this.cashregComboBox.Size = new Size(191, 21);
            this.cashregComboBox.TabIndex = 0;
            this.cashregComboBox.KeyPress += new KeyPressEventHandler(this.cashregComboBox_KeyPress);
            // 
            // loginForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(407, 267);
            this.Controls.Add(this.customGroupBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.cashregGroupBox);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "loginForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Bejelentkezés";
            this.FormClosing += new FormClosingEventHandler(this.loginForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.loginForm_FormClosed);
            this.Shown += new EventHandler(this.loginForm_Shown);
            this.customGroupBox1.ResumeLayout(false);
            this.customGroupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.formLogo)).EndInit();
            this.cashregGroupBox.ResumeLayout(false);
            this.cashregGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

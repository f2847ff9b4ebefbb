/*
 * Runs the activation dialog: the user enters a company name, a three-part tax number and a
 * 39-character product key, and each edit rechecks that the key is valid and issued for that tax
 * number before save is enabled. Saving reloads the license table through DBInterface and clears
 * licenses of other machines whose keys belong to another tax number or repeat the same key. It
 * then stores the key for this machine and writes global settings derived from it. At startup, a
 * renewal path fetches a yearly price over HTTP and requests a new key for this machine. The busy,
 * saved and startup flags decide whether the form may close and which DialogResult it ends with.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Szamlazo.DBEngine;
using Szamlazo.Properties;

namespace Szamlazo
{
    public class registerForm : ExtendedForm
    {
        /// <summary>
        /// Recomputed from scratch by validate; it is true only when the tax number passes and a
        /// full-length key matches it.
        /// </summary>
        private bool isValid;
        /// <summary>
        /// True when the entered key is valid for the entered tax number, or after demo mode is
        /// chosen; saveButton_Click does its database work only when it is true.
        /// </summary>
        private bool activated;
        private bool demo;
        /// <summary>
        /// Set once a save or renewal has gone through; FormClosing then skips the exit prompt and
        /// FormClosed reports OK.
        /// </summary>
        public bool saved;
        /// <summary>
        /// True while an HTTP request runs on the UI thread; FormClosing cancels every close
        /// attempt until it is cleared.
        /// </summary>
        private bool busy;
        /// <summary>
        /// True when the dialog is shown at program start, where closing unsaved asks to quit and
        /// yields Abort; false when opened later, where it closes freely and yields Cancel.
        /// </summary>
        private bool startup = true;
        private DBInterface DBInterface;

        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private RichTextBox richTextBox1;
        private ToolTip toolTip;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private SmallControlButton abortBtn;
        private SmallControlButton saveButton;
        private CustomGroupBox serialGroup;
        private PictureBox pictureBox1;
        private TextBox codeBox;
        private CustomGroupBox dataGroup;
        private CheckBox newTaxnumBox;
        private TextBox taxnumBox3;
        private TextBox taxnumBox2;
        private TextBox taxnumBox1;
        private TextBox businessNameBox;
        private Label label3;
        private Label label2;
        private Panel panel3;
        private Label formTitle;
        private PictureBox formLogo;
        private SmallControlButton exitBtn;
        private PictureBox pictureBox2;
        private Label label11;
        private SmallControlButton renewButton;
        private Panel renewPanel;
        private CustomGroupBox customGroupBox1;
        private Label label8;
        private Label label6;
        private Label priceLabel2;
        private Label label5;
        private Label newDateLabel;
        private Label priceLabel;
        private Label label1;
        private Label presentLabel;
        private Label label4;
        private Label label7;
        private Panel successPanel;
        private CustomGroupBox customGroupBox2;
        private TextBox newSerialBox;
        private Label label12;
        private Label newExpiryLabel;
        private Label label13;
        private Label label16;
        private Panel loadPanel;
        private Label label10;
        private Label label9;
        private SmallControlButton orderButton;
        private SmallControlButton closeBtn;
        private SmallControlButton finishButton;

        public registerForm(DBInterface DBInterface, bool startup = true)
        {
            this.DBInterface = DBInterface;
            this.startup = startup;
            InitializeComponent();
        }

        /// <summary>
        /// Prefills from Settings.Business, adjusts the buttons to the mode, then runs validate
        /// once so the save button starts in the right state.
        /// </summary>
        private void RegisterForm_Load(object sender, EventArgs e)
        {
            businessNameBox.Text = Settings.Business.Name;
            if (!startup)
            {
                abortBtn.Enabled = true;
                exitBtn.Visible = false;
                radioButton1.Enabled = false;
            }
            else
            {
                renewButton.Show();
            }
            // With no stored tax number the user must type one: setting Checked to true raises
            // newTaxnumBox_CheckedChanged, which unlocks and clears the boxes and focuses the
            // first, and disabling the box keeps it checked.
            if (Settings.Business.Taxnum == "")
            {
                newTaxnumBox.Checked = true;
                newTaxnumBox.Enabled = false;
            }
            else
            {
                newTaxnumBox.Checked = false;
                newTaxnumBox.Enabled = true;
                taxnumBox1.ReadOnly = true;
                taxnumBox2.ReadOnly = true;
                taxnumBox3.ReadOnly = true;
                
                // Stored tax numbers are dash-separated; for example "12345678-1-23" splits into
                // three parts that fill the boxes, while a value with fewer than three parts
                // leaves them blank.
                string[] taxnumParts = Settings.Business.Taxnum.Split('-');
                if (taxnumParts.Length > 2)
                {
                    taxnumBox1.Text = taxnumParts[0];
                    taxnumBox2.Text = taxnumParts[1];
                    taxnumBox3.Text = taxnumParts[2];
                }
                else
                {
                    taxnumBox1.Text = "";
                    taxnumBox2.Text = "";
                    taxnumBox3.Text = "";
                }
            }
            validate(this, new EventArgs());
        }

        /// <summary>
        /// Wired to TextChanged of the three tax boxes and codeBox, and called directly after mode
        /// or tax number changes. It resets isValid and ANDs in each check, so any failing one
        /// keeps save disabled.
        /// </summary>
        private void validate(object semder, EventArgs e)
        {
            isValid = true;
            // The parts are joined without dashes for this check, e.g. "12345678" + "1" + "23"
            // gives "12345678123".
            bool taxnumInvalid = !IsValid.Taxnum(taxnumBox1.Text + taxnumBox2.Text + taxnumBox3.Text);

            string tooltipString = "Hibás adószám formátum.";
            isValid &= ValidityChecker.TextBox(taxnumBox1, taxnumInvalid, toolTip, tooltipString);
            isValid &= ValidityChecker.TextBox(taxnumBox2, taxnumInvalid, toolTip, tooltipString);
            isValid &= ValidityChecker.TextBox(taxnumBox3, taxnumInvalid, toolTip, tooltipString);

            Serial newSerial = new Serial(codeBox.Text);
            // codeBox is capped at 39 characters, so only a complete key is judged; a shorter one
            // clears the marker and tooltip but still counts as invalid.
            if (codeBox.Text.Length == 39)
            {
                if (!IsValid.Serial(newSerial))
                {
                    codeBox.BackColor = Color.FromArgb(255, 255, 224, 192);
                    toolTip.SetToolTip(codeBox, "Ez a termékkulcs hibás.");
                    pictureBox1.Image = Resources.busy;
                    activated = false;
                    isValid = false;
                }
                else if (newSerial.Taxnum == taxnumBox1.Text + "-" + taxnumBox2.Text + "-" + taxnumBox3.Text)
                {
                    // Reached when the key's own tax number equals the boxes joined with dashes,
                    // e.g. "12345678-1-23"; only then is the key marked as activated.
                    pictureBox1.Image = Resources.check;
                    codeBox.BackColor = SystemColors.Window;
                    toolTip.SetToolTip(codeBox, "");
                    activated = true;
                }
                else
                {
                    codeBox.BackColor = Color.FromArgb(255, 255, 224, 192);
                    toolTip.SetToolTip(codeBox, "Ez a termékkulcs nem a megadott adószámhoz tartozik.");
                    pictureBox1.Image = Resources.busy;
                    activated = false;
                    isValid = false;
                }
            }
            else
            {
                pictureBox1.Image = null;
                codeBox.BackColor = SystemColors.Window;
                toolTip.SetToolTip(codeBox, "");
                activated = false;
                isValid = false;
            }

            if (isValid)
            {
                saveButton.Enabled = true;
            }
            else
            {
                saveButton.Enabled = false;
            }
        }

        private void taxnumBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                codeBox.Focus();
            }
        }

        /// <summary>
        /// Moves to the second box once the first holds 8 characters. KeyUp sees the length after
        /// the keystroke, and Backspace is excluded so deleting at full length does not jump away.
        /// </summary>
        private void taxnumBox1_KeyUp(object sender, KeyEventArgs e)
        {
            if (taxnumBox1.TextLength == 8 && e.KeyCode != Keys.Back)
            {
                taxnumBox2.Focus();
                return;
            }
        }

        private void taxnumBox2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                codeBox.Focus();
            }
            // KeyDown sees the length before the key takes effect, so Backspace on an already
            // empty box returns to the previous box, while the press that empties it stays here.
            if (taxnumBox2.TextLength == 0 && e.KeyCode == Keys.Back)
            {
                taxnumBox1.Focus();
            }
        }

        private void taxnumBox2_KeyUp(object sender, KeyEventArgs e)
        {
            // The second part holds a single character, so any non-Backspace key that leaves one
            // character moves on to the third box.
            if (taxnumBox2.TextLength == 1 && e.KeyCode != Keys.Back)
            {
                taxnumBox3.Focus();
                return;
            }
        }

        private void taxnumBox3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                codeBox.Focus();
            }
            if (taxnumBox3.TextLength == 0 && e.KeyCode == Keys.Back)
            {
                taxnumBox2.Focus();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText rejects null or empty text, hence the guard.
            if (codeBox.Text != null && codeBox.Text != "")
            {
                Clipboard.SetText(codeBox.Text);
            }
        }

        private void dateBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                saveButton.Focus();
            }
        }

        private void RegisterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While busy, closing is always refused. When opened later, the form closes without
            // asking; at startup an unsaved close asks for confirmation with No as default, and No
            // cancels it.
            if (busy)
            {
                e.Cancel = true;
                return;
            }

            if (!startup)
            {
                return;
            }

            if (!saved)
            {
                DialogResult dialogResult = MessageBox.Show("Biztosan ki akar lépni a programból?", "Megerősítés", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                e.Cancel = dialogResult == DialogResult.No;
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // saveSuccess ends true when setLicense or saveGlobalSettings returns false; then the
            // form stays open with saved false. Otherwise saved is set and the form closes.
            bool saveSuccess = false;
            saved = false;
            if (activated)
            {
                Settings.DemoMode = false;
                // The loops below read Settings.Serials; a false return from loadLicenses aborts
                // with an error before any license is written.
                if (!DBInterface.loadLicenses())
                {
                    MessageBox.Show("Az adatbázis nem elérhető, kérjük próbálja újra.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                // The warning only appears when the user switched to a new tax number while one
                // was already stored (the box is disabled otherwise); Cancel leaves before any
                // license changes.
                if (newTaxnumBox.Checked && newTaxnumBox.Enabled)
                {
                    DialogResult dialogResult = MessageBox.Show("Amennyiben új adószámmal aktiválja a programot, minden olyan kulcs deaktiválódik, "
                                                + "ami nem az új adószámhoz tartozik. Folytatja?", "Új adószám", 
                                                MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);

                    if (dialogResult == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                // Every row whose valid key belongs to a tax number other than the boxes' has its
                // machine's license cleared, so only keys of the entered tax number stay assigned.
                for (int i = 0; i < Settings.Serials.Rows.Count; i++)
                {
                    Serial currentSerial = new Serial(Settings.Serials.Rows[i]["serial"].ToString());
                    if (IsValid.Serial(currentSerial) && currentSerial.Taxnum != taxnumBox1.Text + "-" + taxnumBox2.Text + "-" + taxnumBox3.Text)
                    {
                        DBInterface.setLicense(Settings.Serials.Rows[i]["machine"].ToString(), "");
                    }
                }

                bool serialAlreadyExists = false;
                // Looks for the same key stored for another machine; this machine's own row is
                // skipped, so re-saving its current key does not prompt.
                for (int i = 0; i < Settings.Serials.Rows.Count; i++)
                {
                    Serial currentSerial = new Serial(Settings.Serials.Rows[i]["serial"].ToString());
                    if (IsValid.Serial(currentSerial) && Settings.Serials.Rows[i]["machine"].ToString() != Settings.Machine)
                    {
                        if (currentSerial.ToString() == codeBox.Text)
                        {
                            serialAlreadyExists = true;
                        }
                    }
                }

                if (serialAlreadyExists)
                {
                    DialogResult dialogResult = MessageBox.Show("A megadott termékkulcs már korábban egy másik számítógéphez hozzá lett rendelve. " + 
                                                "Ha folytatja, akkor a korábbi helyen a kulcs deaktiválásra kerül, és ettől kezdve ehhez a számítógéphez lesz hozzárendelve.", 
                                                "Már létező termékkulcs", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                    if (dialogResult == DialogResult.OK)
                    {
                        // On OK, every other machine holding exactly this key string is cleared
                        // before the key is assigned here; Cancel returns without these writes.
                        for (int i = 0; i < Settings.Serials.Rows.Count; i++)
                        {
                            if (Settings.Serials.Rows[i]["serial"].ToString() == codeBox.Text && Settings.Serials.Rows[i]["machine"].ToString() != Settings.Machine)
                            {
                                DBInterface.setLicense(Settings.Serials.Rows[i]["machine"].ToString(), "");
                            }
                        }
                    } else
                    {
                        return;
                    }
                }

                if (!DBInterface.setLicense(Settings.Machine, codeBox.Text))
                {
                    saveSuccess = true;
                }

                // Settings come from the key rather than the boxes: tax number and modules are
                // read from Serial, where each of the first three Modules characters equal to '1'
                // turns one module on, e.g. "101" enables stock control and offers/proforma but
                // not cash documents.
                Settings.Serial = new Serial(codeBox.Text);
                Settings.Business.Taxnum = Settings.Serial.Taxnum;
                Settings.Business.Name = businessNameBox.Text;
                Settings.Module.StockControl =      Settings.Serial.Modules[0] == '1';
                Settings.Module.CashDocument =      Settings.Serial.Modules[1] == '1';
                Settings.Module.OffersAndProforma = Settings.Serial.Modules[2] == '1';

                if (!DBInterface.saveGlobalSettings())
                {
                    saveSuccess = true;
                }
            }

            if (!saveSuccess)
            {
                saved = true;
                Close();
            }
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            // Demo mode hides the data and key groups and enables save without running validate,
            // marking the form as activated.
            if (radioButton1.Checked)
            {
                radioButton2.Checked = false;
                demo = true;
                activated = true;
                dataGroup.Visible = false;
                serialGroup.Visible = false;
                saveButton.Enabled = true;
            }
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            // Back in activation mode the groups reappear and validate reruns, so save reflects
            // the current inputs instead of the demo state.
            if (radioButton2.Checked)
            {
                radioButton1.Checked = false;
                demo = false;
                activated = false;
                dataGroup.Visible = true;
                serialGroup.Visible = true;
                validate(this, new EventArgs());
            }
        }

        private void RegisterForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Maps the outcome for the caller: OK whenever saved, otherwise Abort at startup and
            // Cancel when opened later.
            if (startup)
            {
                if (saved)
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
                DialogResult = DialogResult.Abort;
                return;
            }
            if (saved)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Checking unlocks and clears the boxes for a fresh tax number; unchecking locks them and
        /// restores the stored value using the same split as Load. Both paths rerun validate.
        /// </summary>
        private void newTaxnumBox_CheckedChanged(object sender, EventArgs e)
        {
            if (newTaxnumBox.Checked)
            {
                taxnumBox1.ReadOnly = false;
                taxnumBox2.ReadOnly = false;
                taxnumBox3.ReadOnly = false;
                taxnumBox1.Text = "";
                taxnumBox2.Text = "";
                taxnumBox3.Text = "";
                taxnumBox1.Focus();
                validate(this, new EventArgs());
                return;
            }
            taxnumBox1.ReadOnly = true;
            taxnumBox2.ReadOnly = true;
            taxnumBox3.ReadOnly = true;
            if (Settings.Business.Taxnum != null)
            {
                string[] taxnumParts = Settings.Business.Taxnum.Split('-');
                if (taxnumParts.Length > 2)
                {
                    taxnumBox1.Text = taxnumParts[0];
                    taxnumBox2.Text = taxnumParts[1];
                    taxnumBox3.Text = taxnumParts[2];
                }
                else
                {
                    taxnumBox1.Text = "";
                    taxnumBox2.Text = "";
                    taxnumBox3.Text = "";
                }
            }
            else
            {
                taxnumBox1.Text = "";
                taxnumBox2.Text = "";
                taxnumBox3.Text = "";
            }
            validate(this, new EventArgs());
        }

        private void abortBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void RegisterForm_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the help file at the registration keyword, the same target as the help
            // button.
            if (e.KeyCode == Keys.F1)
            {
                Help.ShowHelp(this, Application.StartupPath + "\\Doc\\manual.chm", HelpNavigator.KeywordIndex, "regisztráció");
            }
        }

        private void EnterPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }

        private void helpBtn_ButtonClick(object sender, EventArgs e)
        {
            Help.ShowHelp(this, Application.StartupPath + "\\Doc\\manual.chm", HelpNavigator.KeywordIndex, "regisztráció");
        }

        private void exitBtn_ButtonClick(object sender, EventArgs e)
        {
            Close();
        }

        private void renewButton_ButtonClick(object sender, EventArgs e)
        {
            // The HTTP call runs synchronously on the UI thread, so busy blocks closing, and
            // Refresh paints the loading panel before the request starts.
            busy = true;
            loadPanel.Show();
            Cursor = Cursors.WaitCursor;
            Refresh();
            renewButton.Enabled = false;

            int price = 0;

            Dictionary<string, string> priceResult = HTTP.APIRequest("getprice", new Dictionary<string, string>(), false);
            // A null result restores the controls silently; a success value of "0" first shows the
            // server's error text.
            if (priceResult == null)
            {
                renewButton.Enabled = true;
                busy = false;
                loadPanel.Hide();
                Cursor = Cursors.Default;
                return;
            }

            if (priceResult["success"] == "0")
            {
                MessageBox.Show(priceResult["error"], "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                renewButton.Enabled = true;
                busy = false;
                loadPanel.Hide();
                Cursor = Cursors.Default;
                return;
            }
            price = Convert.ToInt32(priceResult["price"]);

            // N0 prints the price with current-culture thousand separators and no decimals.
            priceLabel.Text = "A Creative Számla éves díja számítógépenként " + string.Format("{0:N0} Ft", price) + " + ÁFA.";
            priceLabel2.Text = string.Format("{0:N0} Ft", price) + " + ÁFA.";

            DateTime currentDate = DateTime.Now;
            // The offered expiry is computed locally as exactly one year from now.
            DateTime newDate = currentDate.AddYears(1);

            newDateLabel.Text = newDate.ToShortDateString();

            renewButton.Enabled = true;

            // Swaps the footer: the normal buttons hide and closeBtn and orderButton appear over
            // renewPanel; closeBtn_ButtonClick reverses this.
            renewButton.Hide();
            exitBtn.Hide();
            abortBtn.Hide();
            saveButton.Hide();

            renewPanel.Show();
            closeBtn.Show();
            orderButton.Show();

            busy = false;
            loadPanel.Hide();
            Cursor = Cursors.Default;
        }

        private void closeBtn_ButtonClick(object sender, EventArgs e)
        {
            // Undoes the swap made by renewButton_ButtonClick; the fetched price stays in the
            // labels.
            renewPanel.Hide();
            closeBtn.Hide();
            orderButton.Hide();

            renewButton.Show();
            exitBtn.Show();
            abortBtn.Show();
            saveButton.Show();
        }

        private void orderButton_ButtonClick(object sender, EventArgs e)
        {
            // Requests a new key for Settings.Machine. The "serial" field replaces Settings.Serial
            // and saved becomes true, so the form later closes without prompting and FormClosed
            // reports OK.
            busy = true;
            loadPanel.Show();
            Cursor = Cursors.WaitCursor;
            Refresh();
            orderButton.Enabled = false;
            closeBtn.Enabled = false;

            Dictionary<string, string> extendResult = HTTP.APIRequest("extend", new Dictionary<string, string>() { { "machine", Settings.Machine } }, true);
            if (extendResult == null)
            {
                orderButton.Enabled = true;
                closeBtn.Enabled = true;
                busy = false;
                loadPanel.Hide();
                Cursor = Cursors.Default;
                return;
            }

            Settings.Serial = new Serial(extendResult["serial"]);
            newSerialBox.Text = Settings.Serial.ToString();
            newExpiryLabel.Text = Settings.Serial.ExpirationDate.ToShortDateString();

            saved = true;

            renewPanel.Hide();
            successPanel.Show();
            finishButton.Show();
            closeBtn.Hide();
            orderButton.Hide();

            busy = false;
            loadPanel.Hide();
            Cursor = Cursors.Default;
        }

        private void finishButton_ButtonClick(object sender, EventArgs e)
        {
            // Shown only after a successful renewal, so saved is already true when this closes the
            // form.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container owns the tooltip, so disposing it releases that too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel2, renewPanel, successPanel and loadPanel share one position and size, and the code
        /// switches between them by visibility; finishButton and saveButton share one footer spot,
        /// as do exitBtn and closeBtn. The event wiring here connects validate and the key handlers
        /// to the boxes.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(registerForm));
            panel1 = new Panel();
            finishButton = new SmallControlButton();
            closeBtn = new SmallControlButton();
            orderButton = new SmallControlButton();
            renewButton = new SmallControlButton();
            exitBtn = new SmallControlButton();
            abortBtn = new SmallControlButton();
            saveButton = new SmallControlButton();
            panel2 = new Panel();
            richTextBox1 = new RichTextBox();
            label11 = new Label();
            dataGroup = new CustomGroupBox();
            newTaxnumBox = new CheckBox();
            taxnumBox3 = new TextBox();
            taxnumBox2 = new TextBox();
            taxnumBox1 = new TextBox();
            businessNameBox = new TextBox();
            label3 = new Label();
            label2 = new Label();
            serialGroup = new CustomGroupBox();
            pictureBox1 = new PictureBox();
            codeBox = new TextBox();
            radioButton2 = new RadioButton();
            radioButton1 = new RadioButton();
            toolTip = new ToolTip(components);
            panel3 = new Panel();
            formTitle = new Label();
            formLogo = new PictureBox();
            pictureBox2 = new PictureBox();
            renewPanel = new Panel();
            customGroupBox1 = new CustomGroupBox();
            label8 = new Label();
            label6 = new Label();
            priceLabel2 = new Label();
            label5 = new Label();
            newDateLabel = new Label();
            priceLabel = new Label();
            label1 = new Label();
            presentLabel = new Label();
            label4 = new Label();
            label7 = new Label();
            successPanel = new Panel();
            customGroupBox2 = new CustomGroupBox();
            newSerialBox = new TextBox();
            label12 = new Label();
            newExpiryLabel = new Label();
            label13 = new Label();
            label16 = new Label();
            loadPanel = new Panel();
            label10 = new Label();
            label9 = new Label();
            panel1.SuspendLayout();
            panel2.SuspendLayout();
            dataGroup.SuspendLayout();
            serialGroup.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            panel3.SuspendLayout();
            ((ISupportInitialize)formLogo).BeginInit();
            ((ISupportInitialize)pictureBox2).BeginInit();
            renewPanel.SuspendLayout();
            customGroupBox1.SuspendLayout();
            successPanel.SuspendLayout();
            customGroupBox2.SuspendLayout();
            loadPanel.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.BackgroundImage = Resources.footer60;
            panel1.Controls.Add(finishButton);
            panel1.Controls.Add(closeBtn);
            panel1.Controls.Add(orderButton);
            panel1.Controls.Add(renewButton);
            panel1.Controls.Add(exitBtn);
            panel1.Controls.Add(abortBtn);
            panel1.Controls.Add(saveButton);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(0, 397);
            panel1.Name = "panel1";
            panel1.Size = new Size(544, 60);
            panel1.TabIndex = 1;
            // 
            // finishButton
            // 
            finishButton.BackColor = Color.Transparent;
            finishButton.ButtonImage = Resources.check;
            finishButton.ButtonText = "Indítás";
            finishButton.HotKey = Keys.Control | Keys.Enter;
            finishButton.Location = new Point(458, 6);
            finishButton.MaximumSize = new Size(300, 50);
            finishButton.MinimumSize = new Size(0, 50);
            finishButton.Name = "finishButton";
            finishButton.Size = new Size(80, 50);
            finishButton.TabIndex = 20;
            finishButton.UseHotKey = true;
            finishButton.Visible = false;
            finishButton.ButtonClick += new EventHandler(finishButton_ButtonClick);
            // 
            // closeBtn
            // 
            closeBtn.BackColor = Color.Transparent;
            closeBtn.ButtonImage = Resources.exit;
            closeBtn.ButtonText = "Mégse";
            closeBtn.HotKey = Keys.Escape;
            closeBtn.Location = new Point(6, 6);
            closeBtn.MaximumSize = new Size(300, 50);
            closeBtn.MinimumSize = new Size(0, 50);
            closeBtn.Name = "closeBtn";
            closeBtn.Size = new Size(80, 50);
            closeBtn.TabIndex = 19;
            closeBtn.UseHotKey = true;
            closeBtn.Visible = false;
            closeBtn.ButtonClick += new EventHandler(closeBtn_ButtonClick);
            // 
            // orderButton
            // 
            orderButton.BackColor = Color.Transparent;
            orderButton.ButtonImage = Resources.check;
            orderButton.ButtonText = "Rendelés megerősítése";
            orderButton.HotKey = Keys.None;
            orderButton.Location = new Point(380, 6);
            orderButton.MaximumSize = new Size(300, 50);
            orderButton.MinimumSize = new Size(0, 50);
            orderButton.Name = "orderButton";
            orderButton.Size = new Size(158, 50);
            orderButton.TabIndex = 18;
            orderButton.UseHotKey = false;
            orderButton.Visible = false;
            orderButton.ButtonClick += new EventHandler(orderButton_ButtonClick);
            // 
            // renewButton
            // 
            renewButton.BackColor = Color.Transparent;
            renewButton.ButtonImage = Resources.next;
            renewButton.ButtonText = "Új termékkulcs igénylése";
            renewButton.HotKey = Keys.None;
            renewButton.Location = new Point(205, 6);
            renewButton.MaximumSize = new Size(300, 50);
            renewButton.MinimumSize = new Size(0, 50);
            renewButton.Name = "renewButton";
            renewButton.Size = new Size(161, 50);
            renewButton.TabIndex = 17;
            renewButton.UseHotKey = false;
            renewButton.Visible = false;
            renewButton.ButtonClick += new EventHandler(renewButton_ButtonClick);
            // 
            // exitBtn
            // 
            exitBtn.BackColor = Color.Transparent;
            exitBtn.ButtonImage = Resources.exit;
            exitBtn.ButtonText = "Kilépés";
            exitBtn.HotKey = Keys.Alt | Keys.F4;
            exitBtn.Location = new Point(6, 6);
            exitBtn.MaximumSize = new Size(300, 50);
            exitBtn.MinimumSize = new Size(0, 50);
            exitBtn.Name = "exitBtn";
            exitBtn.Size = new Size(80, 50);
            exitBtn.TabIndex = 5;
            exitBtn.UseHotKey = true;
            exitBtn.ButtonClick += new EventHandler(exitBtn_ButtonClick);
            // 
            // abortBtn
            // 
            abortBtn.BackColor = Color.Transparent;
            abortBtn.ButtonImage = Resources.busy;
            abortBtn.ButtonText = "Mégse";
            abortBtn.Enabled = false;
            abortBtn.HotKey = Keys.Escape;
            abortBtn.Location = new Point(372, 6);
            abortBtn.MaximumSize = new Size(300, 50);
            abortBtn.MinimumSize = new Size(0, 50);
            abortBtn.Name = "abortBtn";
            abortBtn.Size = new Size(80, 50);
            abortBtn.TabIndex = 4;
            abortBtn.UseHotKey = true;
            abortBtn.ButtonClick += new EventHandler(abortBtn_Click);
            // 
            // saveButton
            // 
            saveButton.BackColor = Color.Transparent;
            saveButton.ButtonImage = Resources.check;
            saveButton.ButtonText = "Mentés";
            saveButton.HotKey = Keys.Control | Keys.Enter;
            saveButton.Location = new Point(458, 6);
            saveButton.MaximumSize = new Size(300, 50);
            saveButton.MinimumSize = new Size(0, 50);
            saveButton.Name = "saveButton";
            saveButton.Size = new Size(80, 50);
            saveButton.TabIndex = 3;
            saveButton.UseHotKey = true;
            saveButton.ButtonClick += new EventHandler(saveButton_Click);
            // 
            // panel2
            // 
            panel2.BackColor = Color.Transparent;
            panel2.Controls.Add(richTextBox1);
            panel2.Controls.Add(label11);
            panel2.Controls.Add(dataGroup);
            panel2.Controls.Add(serialGroup);
            panel2.Location = new Point(139, 79);
            panel2.Name = "panel2";
            panel2.Size = new Size(405, 318);
            panel2.TabIndex = 0;
            // 
            // richTextBox1
            // 
            richTextBox1.BackColor = SystemColors.Window;
            richTextBox1.BorderStyle = BorderStyle.None;
            richTextBox1.Location = new Point(10, 42);
            richTextBox1.Name = "richTextBox1";
            richTextBox1.ReadOnly = true;
            richTextBox1.ScrollBars = RichTextBoxScrollBars.Vertical;
            richTextBox1.Size = new Size(380, 129);
            richTextBox1.TabIndex = 3;
            richTextBox1.TabStop = false;
            richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            label11.Location = new Point(9, 0);
            label11.Name = "label11";
            label11.Size = new Size(231, 24);
            label11.TabIndex = 21;
            label11.Text = "Termékkulcs megadása";
            // 
            // dataGroup
            // 
            dataGroup.Caption = "Cégadatok";
            dataGroup.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            dataGroup.Controls.Add(newTaxnumBox);
            dataGroup.Controls.Add(taxnumBox3);
            dataGroup.Controls.Add(taxnumBox2);
            dataGroup.Controls.Add(taxnumBox1);
            dataGroup.Controls.Add(businessNameBox);
            dataGroup.Controls.Add(label3);
            dataGroup.Controls.Add(label2);
            dataGroup.Location = new Point(12, 177);
            dataGroup.Name = "dataGroup";
            dataGroup.Size = new Size(383, 75);
            dataGroup.TabIndex = 11;
            // 
            // newTaxnumBox
            // 
            newTaxnumBox.AutoSize = true;
            newTaxnumBox.Location = new Point(271, 45);
            newTaxnumBox.Name = "newTaxnumBox";
            newTaxnumBox.Size = new Size(82, 17);
            newTaxnumBox.TabIndex = 13;
            newTaxnumBox.Text = "Új Adószám";
            newTaxnumBox.UseVisualStyleBackColor = true;
            newTaxnumBox.CheckedChanged += new EventHandler(newTaxnumBox_CheckedChanged);
            // 
            // taxnumBox3
            // 
            taxnumBox3.Location = new Point(218, 43);
            taxnumBox3.MaxLength = 2;
            taxnumBox3.Name = "taxnumBox3";
            taxnumBox3.Size = new Size(38, 20);
            taxnumBox3.TabIndex = 12;
            taxnumBox3.TextChanged += new EventHandler(validate);
            taxnumBox3.KeyDown += new KeyEventHandler(taxnumBox3_KeyDown);
            // 
            // taxnumBox2
            // 
            taxnumBox2.Location = new Point(188, 43);
            taxnumBox2.MaxLength = 1;
            taxnumBox2.Name = "taxnumBox2";
            taxnumBox2.Size = new Size(24, 20);
            taxnumBox2.TabIndex = 11;
            taxnumBox2.TextChanged += new EventHandler(validate);
            taxnumBox2.KeyDown += new KeyEventHandler(taxnumBox2_KeyDown);
            taxnumBox2.KeyUp += new KeyEventHandler(taxnumBox2_KeyUp);
            // 
            // taxnumBox1
            // 
            taxnumBox1.Location = new Point(110, 43);
            taxnumBox1.MaxLength = 8;
            taxnumBox1.Name = "taxnumBox1";
            taxnumBox1.Size = new Size(72, 20);
            taxnumBox1.TabIndex = 10;
            taxnumBox1.TextChanged += new EventHandler(validate);
            taxnumBox1.KeyDown += new KeyEventHandler(taxnumBox1_KeyDown);
            taxnumBox1.KeyUp += new KeyEventHandler(taxnumBox1_KeyUp);
            // 
            // businessNameBox
            // 
            businessNameBox.Location = new Point(110, 17);
            businessNameBox.Name = "businessNameBox";
            businessNameBox.Size = new Size(243, 20);
            businessNameBox.TabIndex = 7;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(8, 46);
            label3.Name = "label3";
            label3.Size = new Size(53, 13);
            label3.TabIndex = 9;
            label3.Text = "Adószám:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(8, 20);
            label2.Name = "label2";
            label2.Size = new Size(56, 13);
            label2.TabIndex = 8;
            label2.Text = "Cég neve:";
            // 
            // serialGroup
            // 
            serialGroup.Caption = "Termékkulcs";
            serialGroup.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            serialGroup.Controls.Add(pictureBox1);
            serialGroup.Controls.Add(codeBox);
            serialGroup.Location = new Point(12, 258);
            serialGroup.Name = "serialGroup";
            serialGroup.Size = new Size(383, 50);
            serialGroup.TabIndex = 10;
            // 
            // pictureBox1
            // 
            pictureBox1.Location = new Point(334, 20);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(16, 16);
            pictureBox1.TabIndex = 9;
            pictureBox1.TabStop = false;
            // 
            // codeBox
            // 
            codeBox.CharacterCasing = CharacterCasing.Upper;
            codeBox.Location = new Point(11, 18);
            codeBox.MaxLength = 39;
            codeBox.Name = "codeBox";
            codeBox.Size = new Size(316, 20);
            codeBox.TabIndex = 8;
            codeBox.TextChanged += new EventHandler(validate);
            // 
            // radioButton2
            // 
            radioButton2.AutoSize = true;
            radioButton2.Checked = true;
            radioButton2.Location = new Point(458, 21);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new Size(68, 17);
            radioButton2.TabIndex = 9;
            radioButton2.TabStop = true;
            radioButton2.Text = "Aktiválás";
            radioButton2.UseVisualStyleBackColor = true;
            radioButton2.Visible = false;
            radioButton2.CheckedChanged += new EventHandler(radioButton2_CheckedChanged);
            // 
            // radioButton1
            // 
            radioButton1.AutoSize = true;
            radioButton1.Location = new Point(376, 21);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new Size(76, 17);
            radioButton1.TabIndex = 8;
            radioButton1.Text = "Demó mód";
            radioButton1.UseVisualStyleBackColor = true;
            radioButton1.Visible = false;
            radioButton1.CheckedChanged += new EventHandler(radioButton1_CheckedChanged);
            // 
            // toolTip
            // 
            toolTip.AutomaticDelay = 1;
            toolTip.AutoPopDelay = 0;
            toolTip.InitialDelay = 1;
            toolTip.ReshowDelay = 0;
            toolTip.ToolTipIcon = ToolTipIcon.Error;
            toolTip.ToolTipTitle = "Hiba";
            toolTip.UseAnimation = false;
            // 
            // panel3
            // 
            panel3.BackgroundImage = Resources.header;
            panel3.Controls.Add(formTitle);
            panel3.Controls.Add(formLogo);
            panel3.Controls.Add(radioButton1);
            panel3.Controls.Add(radioButton2);
            panel3.Dock = DockStyle.Top;
            panel3.Location = new Point(0, 0);
            panel3.Name = "panel3";
            panel3.Size = new Size(544, 65);
            panel3.TabIndex = 9;
            // 
            // formTitle
            // 
            formTitle.AutoSize = true;
            formTitle.BackColor = Color.Transparent;
            formTitle.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            formTitle.Location = new Point(54, 21);
            formTitle.Margin = new Padding(3, 0, 0, 0);
            formTitle.Name = "formTitle";
            formTitle.Size = new Size(93, 24);
            formTitle.TabIndex = 13;
            formTitle.Text = "Aktiváció";
            // 
            // formLogo
            // 
            formLogo.BackColor = Color.Transparent;
            formLogo.Image = Resources.settings32;
            formLogo.Location = new Point(15, 17);
            formLogo.Name = "formLogo";
            formLogo.Size = new Size(32, 32);
            formLogo.TabIndex = 12;
            formLogo.TabStop = false;
            // 
            // pictureBox2
            // 
            pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            pictureBox2.Location = new Point(12, 79);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(120, 102);
            pictureBox2.TabIndex = 16;
            pictureBox2.TabStop = false;
            // 
            // renewPanel
            // 
            renewPanel.Controls.Add(customGroupBox1);
            renewPanel.Controls.Add(priceLabel);
            renewPanel.Controls.Add(label1);
            renewPanel.Controls.Add(presentLabel);
            renewPanel.Controls.Add(label4);
            renewPanel.Controls.Add(label7);
            renewPanel.Location = new Point(139, 79);
            renewPanel.Name = "renewPanel";
            renewPanel.Size = new Size(405, 318);
            renewPanel.TabIndex = 20;
            renewPanel.Visible = false;
            // 
            // customGroupBox1
            // 
            customGroupBox1.Caption = "Rendelés részletei";
            customGroupBox1.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            customGroupBox1.Controls.Add(label8);
            customGroupBox1.Controls.Add(label6);
            customGroupBox1.Controls.Add(priceLabel2);
            customGroupBox1.Controls.Add(label5);
            customGroupBox1.Controls.Add(newDateLabel);
            customGroupBox1.Location = new Point(13, 145);
            customGroupBox1.Name = "customGroupBox1";
            customGroupBox1.Padding = new Padding(13, 21, 13, 13);
            customGroupBox1.Size = new Size(380, 160);
            customGroupBox1.TabIndex = 33;
            // 
            // label8
            // 
            label8.Dock = DockStyle.Top;
            label8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            label8.Location = new Point(13, 21);
            label8.Name = "label8";
            label8.Size = new Size(354, 72);
            label8.TabIndex = 34;
            label8.Text = resources.GetString("label8.Text");
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            label6.Location = new Point(13, 132);
            label6.Name = "label6";
            label6.Size = new Size(56, 13);
            label6.TabIndex = 26;
            label6.Text = "Fizetendő:";
            // 
            // priceLabel2
            // 
            priceLabel2.AutoSize = true;
            priceLabel2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            priceLabel2.Location = new Point(107, 132);
            priceLabel2.Name = "priceLabel2";
            priceLabel2.Size = new Size(11, 13);
            priceLabel2.TabIndex = 27;
            priceLabel2.Text = "-";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            label5.Location = new Point(13, 108);
            label5.Name = "label5";
            label5.Size = new Size(85, 13);
            label5.TabIndex = 24;
            label5.Text = "Új lejárati dátum:";
            // 
            // newDateLabel
            // 
            newDateLabel.AutoSize = true;
            newDateLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            newDateLabel.Location = new Point(107, 108);
            newDateLabel.Name = "newDateLabel";
            newDateLabel.Size = new Size(11, 13);
            newDateLabel.TabIndex = 25;
            newDateLabel.Text = "-";
            // 
            // priceLabel
            // 
            priceLabel.AutoSize = true;
            priceLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            priceLabel.Location = new Point(10, 67);
            priceLabel.Name = "priceLabel";
            priceLabel.Size = new Size(287, 13);
            priceLabel.TabIndex = 23;
            priceLabel.Text = "A Creative Számla éves díja számítógépenként 0 Ft + ÁFA.";
            // 
            // label1
            // 
            label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            label1.Location = new Point(10, 91);
            label1.Name = "label1";
            label1.Size = new Size(383, 48);
            label1.TabIndex = 22;
            label1.Text = "Amennyiben megerősíti igényét, az új előfizetés aktiválása azonnal végbemegy. Néhány munkanapon belül e-mailben megküldjük a díjbekérőt, amelyet banki átutalással rendezhet.";
            // 
            // presentLabel
            // 
            presentLabel.AutoSize = true;
            presentLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            presentLabel.Location = new Point(127, 41);
            presentLabel.Name = "presentLabel";
            presentLabel.Size = new Size(11, 13);
            presentLabel.TabIndex = 21;
            presentLabel.Text = "-";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            label4.Location = new Point(9, 0);
            label4.Name = "label4";
            label4.Size = new Size(292, 24);
            label4.TabIndex = 20;
            label4.Text = "Előfizetés erre a számítógépre";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            label7.Location = new Point(10, 41);
            label7.Name = "label7";
            label7.Size = new Size(111, 13);
            label7.TabIndex = 18;
            label7.Text = "Jelenlegi termékkulcs:";
            // 
            // successPanel
            // 
            successPanel.Controls.Add(customGroupBox2);
            successPanel.Controls.Add(label13);
            successPanel.Controls.Add(label16);
            successPanel.Location = new Point(139, 79);
            successPanel.Name = "successPanel";
            successPanel.Size = new Size(405, 318);
            successPanel.TabIndex = 22;
            successPanel.Visible = false;
            // 
            // customGroupBox2
            // 
            customGroupBox2.Caption = "Az új termékkulcs";
            customGroupBox2.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            customGroupBox2.Controls.Add(newSerialBox);
            customGroupBox2.Controls.Add(label12);
            customGroupBox2.Controls.Add(newExpiryLabel);
            customGroupBox2.Location = new Point(13, 90);
            customGroupBox2.Name = "customGroupBox2";
            customGroupBox2.Padding = new Padding(13, 21, 13, 13);
            customGroupBox2.Size = new Size(380, 83);
            customGroupBox2.TabIndex = 38;
            // 
            // newSerialBox
            // 
            newSerialBox.Location = new Point(16, 24);
            newSerialBox.Name = "newSerialBox";
            newSerialBox.ReadOnly = true;
            newSerialBox.Size = new Size(348, 20);
            newSerialBox.TabIndex = 37;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            label12.Location = new Point(13, 55);
            label12.Name = "label12";
            label12.Size = new Size(76, 13);
            label12.TabIndex = 24;
            label12.Text = "Lejárati dátum:";
            // 
            // newExpiryLabel
            // 
            newExpiryLabel.AutoSize = true;
            newExpiryLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            newExpiryLabel.Location = new Point(95, 55);
            newExpiryLabel.Name = "newExpiryLabel";
            newExpiryLabel.Size = new Size(11, 13);
            newExpiryLabel.TabIndex = 25;
            newExpiryLabel.Text = "-";
            // 
            // label13
            // 
            label13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            label13.Location = new Point(10, 42);
            label13.Name = "label13";
            label13.Size = new Size(383, 38);
            label13.TabIndex = 35;
            label13.Text = "Az előfizetés bővítése sikeresen megtörtént. Köszönjük, hogy továbbra is ügyfeleink között tudhatjuk.";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            label16.Location = new Point(9, 0);
            label16.Name = "label16";
            label16.Size = new Size(173, 24);
            label16.TabIndex = 20;
            label16.Text = "Sikeres előfizetés";
            // 
            // loadPanel
            // 
            loadPanel.Controls.Add(label10);
            loadPanel.Controls.Add(label9);
            loadPanel.Location = new Point(139, 79);
            loadPanel.Name = "loadPanel";
            loadPanel.Size = new Size(405, 318);
            loadPanel.TabIndex = 40;
            loadPanel.Visible = false;
            // 
            // label10
            // 
            label10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            label10.Location = new Point(10, 42);
            label10.Name = "label10";
            label10.Size = new Size(383, 38);
            label10.TabIndex = 35;
            label10.Text = "Kis türelmet kérünk...";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            label9.Location = new Point(9, 0);
            label9.Name = "label9";
            label9.Size = new Size(84, 24);
            label9.TabIndex = 20;
            label9.Text = "Betöltés";
            // 
            // registerForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            ClientSize = new Size(544, 457);
            Controls.Add(loadPanel);
            Controls.Add(successPanel);
            Controls.Add(renewPanel);
            Controls.Add(pictureBox2);
            Controls.Add(panel2);
            Controls.Add(panel3);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "registerForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Aktiváció";
            FormClosing += new FormClosingEventHandler(RegisterForm_FormClosing);
            FormClosed += new FormClosedEventHandler(RegisterForm_FormClosed);
            Load += new EventHandler(RegisterForm_Load);
            KeyDown += new KeyEventHandler(RegisterForm_KeyDown);
            panel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            dataGroup.ResumeLayout(false);
            dataGroup.PerformLayout();
            serialGroup.ResumeLayout(false);
            serialGroup.PerformLayout();
            ((ISupportInitialize)pictureBox1).EndInit();
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            ((ISupportInitialize)formLogo).EndInit();
            ((ISupportInitialize)pictureBox2).EndInit();
            renewPanel.ResumeLayout(false);
            renewPanel.PerformLayout();
            customGroupBox1.ResumeLayout(false);
            customGroupBox1.PerformLayout();
            successPanel.ResumeLayout(false);
            successPanel.PerformLayout();
            customGroupBox2.ResumeLayout(false);
            customGroupBox2.PerformLayout();
            loadPanel.ResumeLayout(false);
            loadPanel.PerformLayout();
            ResumeLayout(false);
        }

    }
}

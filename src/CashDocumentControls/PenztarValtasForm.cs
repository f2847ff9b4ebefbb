/*
 * Lets the user pick the active cash register from a list loaded from the database, then copies
 * the chosen row into Settings.SelectedPenztar. The constructor runs reload_cashregs, which fills
 * the combo box and preselects the id last stored in the current user's registry key; the refresh
 * button runs the same load again. The select button calls select_cashreg, which saves the id back
 * to the registry and closes the form. The cancel button only closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using static Szamlazo.DB;

namespace Szamlazo.CashDocumentControls
{
    public partial class PenztarValtasForm : ExtendedForm
    {
        public PenztarValtasForm()
        {
            InitializeComponent();
            reload_cashregs();
            cashregComboBox.Focus();
        }

        /// <summary>
        /// Builds a new penztarakDataSet on every call, so select_cashreg always searches the
        /// latest load. If the read fails, the list is emptied and the select button is disabled
        /// until a refresh succeeds.
        /// </summary>
        private void reload_cashregs()
        {
            Cursor.Current = Cursors.WaitCursor;
            cashregGroupBox.Visible = true;
            penztarakDataSet = new DataSet();

            if (!Interface.readPenztarak(penztarakDataSet))
            {
                MessageBox.Show("Az adatbázis nem elérhető, így a pénztárak listája nem tölthető be.\nKérjük, próbálja újra a betöltést a frissítés gombbal.", "Nincs kapcsolat", MessageBoxButtons.OK, MessageBoxIcon.Error);
                cashregComboBox.DataSource = null;
                loginBtn.Enabled = false;
                return;
            }

            cashregComboBox.DataSource = penztarakDataSet.Tables["penztarak"];
            cashregComboBox.ValueMember = penztarakDataSet.Tables["penztarak"].Columns["id"].ToString();
            cashregComboBox.DisplayMember = penztarakDataSet.Tables["penztarak"].Columns["nev"].ToString();
            loginBtn.Enabled = true;

            // utoljara hasznalt penztar kijelolese
            try
            {
                regkey = Registry.CurrentUser.CreateSubKey("Software\\Ixdaria\\Creative Szamla");
                // A missing value reads as -1 and the key is then seeded with "0". Zero means
                // nothing is preselected. Any other id is preselected only if it still exists in
                // the loaded table; for example, a stored 5 with no row whose id is 5 keeps the
                // combo box's default selection.
                int lastused = Convert.ToInt32(regkey.GetValue("LoginCashreg", -1));
                if (lastused == -1)
                {
                    regkey.SetValue("LoginCashreg", "0");
                }
                else if (lastused != 0 && penztarakDataSet.Tables["penztarak"].Select("id = '" + lastused + "'").Length != 0)
                {
                    cashregComboBox.SelectedValue = lastused;
                }
            }
            catch (Exception){ }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Copies the matching row's fields one by one into Settings.SelectedPenztar before the
        /// form closes.
        /// </summary>
        private void select_cashreg()
        {
            // Does nothing when no id is selected or the selected id is not in the loaded table.
            if (cashregComboBox.SelectedValue == null)
            {
                return;
            }
            DataRow[] found = penztarakDataSet.Tables["penztarak"].Select("id = '" + cashregComboBox.SelectedValue + "'");
            if (found.Length == 0)
            {
                return;
            }
            DataRow dw = found[0];
            Settings.SelectedPenztar.ID = Convert.ToInt32(dw["ID"]);
            Settings.SelectedPenztar.Nev = dw["nev"].ToString();
            Settings.SelectedPenztar.Penznem = dw["penznem"].ToString();
            Settings.SelectedPenztar.PenztarNaploJel = dw["penztarnaplo_jel"].ToString();
            Settings.SelectedPenztar.MunkaNaploJel = dw["munkanaplo_jel"].ToString();
            Settings.SelectedPenztar.NyitoEgyenleg = Convert.ToDouble(dw["nyito_egyenleg"]);
            // When the row has no last-closing value, a fixed early date is used instead, so
            // Utolso_zaras always holds a DateTime.
            if (dw["utolso_zaras"] == DBNull.Value)
            {
                Settings.SelectedPenztar.Utolso_zaras = new DateTime(1753, 1, 1);
            }
            else
            {
                Settings.SelectedPenztar.Utolso_zaras = Convert.ToDateTime(dw["utolso_zaras"]);
            }
        
            // utoljara hasznalt penztar eltarolasa
            try
            {
                regkey = Registry.CurrentUser.CreateSubKey("Software\\Ixdaria\\Creative Szamla");
                // Written as an integer, which reload_cashregs reads back through Convert.ToInt32.
                // Any registry error is ignored, so the selection still takes effect.
                regkey.SetValue("LoginCashreg", Convert.ToInt32(cashregComboBox.SelectedValue));
            }
            catch (Exception){ }

            Close();
            
        }

        private void cashregRefreshButton_Click(object sender, System.EventArgs e)
        {
            reload_cashregs();
        }

        private void exitBtn_ButtonClick(object sender, System.EventArgs e)
        {
            Close();
        }

        private void loginBtn_ButtonClick(object sender, System.EventArgs e)
        {
            select_cashreg();
        }

        private void helpBtn_ButtonClick(object sender, System.EventArgs e)
        {
            // The help file is looked up in the Doc folder under the application's startup
            // directory.
            Help.ShowHelp(this, Application.StartupPath + @"\Doc\manual.chm");
        }
    }
}

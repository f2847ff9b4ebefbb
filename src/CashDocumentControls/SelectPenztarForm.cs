/*
 * A dialog that lists the cash registers read from the database, minus the currently selected one
 * and any whose currency differs from the given code, and lets the user pick one. The constructor
 * fills the list through loadPenztarak, and the refresh button runs it again. The select button
 * closes with OK only when an item is selected; otherwise it closes with Cancel. The caller then
 * reads the Selected* properties, which look up the chosen row in the same DataSet.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Szamlazo.CashDocumentControls
{
    public partial class SelectPenztarForm : ExtendedForm
    {
        DataSet penztarakDataSet;
        string currencyISO;

        public SelectPenztarForm(string currencyISO)
        {
            InitializeComponent();

            penztarakDataSet = new DataSet();

            this.currencyISO = currencyISO;

            loadPenztarak();
        }

        /// <summary>
        /// With no selection SelectedValue is null, and Convert.ToInt32 turns that into 0.
        /// </summary>
        public int SelectedPenztarId { get { return Convert.ToInt32(penztarComboBox.SelectedValue); } }
        public string SelectedPenztarNev { get { return penztarComboBox.Text; } }

        public string SelectedPenztarNaploJel
        {
            get
            {
                // Finds the row whose id equals the selected value and returns its
                // penztarnaplo_jel column, or an empty string when nothing is selected.
                return penztarComboBox.SelectedIndex > -1 ? penztarakDataSet.Tables["penztarak"].Select("id =" + penztarComboBox.SelectedValue.ToString())[0]["penztarnaplo_jel"].ToString() : "";
            }
        }

        public string SelectedMunkaNaploJel
        {
            get
            {
                return penztarComboBox.SelectedIndex > -1 ? penztarakDataSet.Tables["penztarak"].Select("id =" + penztarComboBox.SelectedValue.ToString())[0]["munkanaplo_jel"].ToString() : "";
            }
        }

        private void loadPenztarak()
        {
            // Empties the old rows so that a refresh does not add them a second time.
            penztarakDataSet.Clear();

            if (DB.Interface.readPenztarak(penztarakDataSet))
            {
                // The settings' current register must have a row here, or the [0] index throws.
                System.Data.DataRow defaultRow = penztarakDataSet.Tables["penztarak"].Select("id =" + Szamlazo.Settings.SelectedPenztar.ID)[0];

                penztarakDataSet.Tables["penztarak"].Rows.Remove(defaultRow);

                // For example, with currencyISO "EUR" a row whose penznem is "HUF" is removed.
                System.Data.DataRow[] penztarRows = penztarakDataSet.Tables["penztarak"].Select("penznem <> '" + currencyISO + "'");

                for (int i = 0; i < penztarRows.Length; i++)
                {
                    penztarakDataSet.Tables["penztarak"].Rows.Remove(penztarRows[i]);
                }

                penztarComboBox.DataSource = penztarakDataSet.Tables["penztarak"];
                penztarComboBox.DisplayMember = penztarakDataSet.Tables["penztarak"].Columns["nev"].ToString();
                penztarComboBox.ValueMember = penztarakDataSet.Tables["penztarak"].Columns["id"].ToString();
            }
            else
            {
                // Leaves the list empty, so SelectedIndex is -1 and the select button returns
                // Cancel.
                penztarComboBox.DataSource = null;
            }
        }

        private void penztarRefreshButton_Click(object sender, EventArgs e)
        {
            loadPenztarak();
        }

        private void selectBtn_ButtonClick(object sender, EventArgs e)
        {
            if (penztarComboBox.SelectedIndex > -1)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }

        private void exitBtn_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}

using System;
using ExcelLibrary.SpreadSheet;
using System.Windows.Forms;

namespace Szamlazo.Import
{
    /// <summary>
    /// Ez az osztaly .xls (2003-as) fajlokat tud importalni.
    /// </summary>
    static class XlsImporter
    {

        /// <summary>
        /// Az importalasert felelos fuggveny.
        /// </summary>
        /// <param name="filePath">Az importalando fajl utvonala.</param>
        /// <param name="dgvs">Tomb amely a DataGridView-kat tarolja.</param>
        /// <param name="tabControl">Az importalas eredmenye ezekre a helyekre az adja.</param>
        public static void XlsImport(String filePath, ref DataGridView[] dgvs, ref TabControl tabControl)
        {
            // Any failure is shown in a dialog and not rethrown. Tabs added before the failure
            // stay in the control.
            try
            {
                // Munkalap betoltese
                Workbook workbook = Workbook.Load(filePath);
                // One grid per worksheet. The ref array is replaced, so the caller's earlier array
                // is no longer referenced here.
                dgvs = new DataGridView[workbook.Worksheets.Count];
                // Lapok atvetele
                for (int i = 0; i < workbook.Worksheets.Count; i++)
                {
                    // A munkalap lekerdezese
                    Worksheet sheet = workbook.Worksheets[i];
                    // Egy DataGridView letrehozasa
                    dgvs[i] = new DataGridView();
                    // Egy uj tabPage letrehozasa
                    tabControl.TabPages.Add("dataPage" + i, sheet.Name);
                    // A DataGridView hozzazarasa.
                    tabControl.TabPages["dataPage" + i].Controls.Add(dgvs[i]);
                    // Margok beallitasa
                    dgvs[i].Dock = DockStyle.Fill;
                    // Ne lehessen a dolgokat szerkeszteni benne
                    dgvs[i].ReadOnly = true;
                    // Ne lehessen sorokat adni, illetve elvenni belole
                    dgvs[i].AllowUserToAddRows = false;
                    // The grid is a read-only preview, so the user cannot change its row set.
                    dgvs[i].AllowUserToDeleteRows = false;
                    dgvs[i].AllowUserToResizeRows = false;
                    // Fejlec specialis meretezesenek beallitasa
                    dgvs[i].ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                    // A fejlecek beallitasa
                    String tmp = "";
                    // LastColIndex is 0-based, so j+1 is passed to get the 1-based header letters,
                    // starting with A.
                    for (int j = 0; j <= sheet.Cells.LastColIndex; j++)
                    {
                        tmp = ImportUtil.intToHeader(j+1);
                        dgvs[i].Columns.Add(tmp, tmp);
                        // Equal weights give all columns the same share of width when fill sizing
                        // is in use.
                        dgvs[i].Columns[dgvs[i].Columns.Count - 1].FillWeight = 1f;
                        // Programmatic sorting keeps header clicks from reordering the rows, so
                        // row headers keep matching the sheet row numbers.
                        dgvs[i].Columns[dgvs[i].Columns.Count - 1].SortMode = DataGridViewColumnSortMode.Programmatic;
                    }
                    // A sorok beallitasa
                    for (int j = 0; j <= sheet.Cells.LastRowIndex; j++)
                    {
                        // One grid row is added for every index up to LastRowIndex, so the grid
                        // rows stay aligned with the sheet rows even when a row is empty.
                        Row xlsRow = sheet.Cells.GetRow(j);
                        // Egy sor atvetele
                        DataGridViewRow row = dgvs[i].Rows[dgvs[i].Rows.Add()];
                        // A sor osszefoglaloja
                        row.HeaderCell.Value = (j + 1).ToString();
                        // Cell indexes map straight to grid columns. This relies on every row's
                        // LastColIndex being no larger than the sheet's LastColIndex.
                        for (int ix = xlsRow.FirstColIndex; ix <= xlsRow.LastColIndex; ix++)
                        {
                            // Percentage cells store fractions, so they are scaled by 100 for
                            // display. For example, 0.25 is shown as 25.
                            if (xlsRow.GetCell(ix).Format.FormatType ==
                                CellFormatType.Percentage)
                                row.Cells[ix].Value = Convert.ToDouble(xlsRow.GetCell(ix).Value)*100;
                            else
                                row.Cells[ix].Value = xlsRow.GetCell(ix).Value;
                        }
                    }
                }

                // Assumes at least one sheet exists. With none, the tab "dataPage0" is missing.
                tabControl.SelectTab("dataPage0");
            }
            catch (Exception e)
            {
                MessageBox.Show("Hiba történt az adatok olvasása közben.\n\n" + e.ToString(),
                    "Hiba az importálás során", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

using System;
using System.IO;
using OfficeOpenXml;
using System.Windows.Forms;

namespace Szamlazo.Import
{
    /// <summary>
    /// Ez az osztaly .xlsx (2007 vagy utan) fajlokat tud importalni.
    /// </summary>
    static class XlsxImporter
    {
        /// <summary>
        /// Az importalasert felelos fuggveny.
        /// </summary>
        /// <param name="filePath">Az importalando fajl utvonala.</param>
        /// <param name="dgvs">Tomb amely a DataGridView-kat tarolja.</param>
        /// <param name="tabControl">Az importalas eredmenye ezekre a helyekre az adja.</param>
        public static void XlsxImport(String filePath, ref DataGridView[] dgvs, ref TabControl tabControl)
        {
            // Errors are shown in a dialog and swallowed. Tabs built before the error remain.
            try
            {
                // Munkalap betoltese
                FileInfo file = new FileInfo(filePath);
                // The package is disposed at the end of the using block. All cell values are
                // copied into the grids before then.
                using (ExcelPackage package = new ExcelPackage(file))
                {
                    // A munkalap lekerdezese
                    ExcelWorkbook workbook = package.Workbook;
                    // Worksheets is indexed from 1 in EPPlus, hence the i + 1 below.
                    dgvs = new DataGridView[workbook.Worksheets.Count];
                    // Lapok atvetele
                    for (int i = 0; i < workbook.Worksheets.Count; i++)
                    {
                        // Az aktualis lap lekerdezese
                        ExcelWorksheet sheet = workbook.Worksheets[i + 1];
                        // Egy DataGridView letrehozasa
                        dgvs[i] = new DataGridView();
                        // Egy uj tabPage letrehozasa
                        tabControl.TabPages.Add("dataPage" + i, sheet.Name);
                        // A DataGridView hozzazarasa.
                        tabControl.TabPages["dataPage" + i].Controls.Add(dgvs[i]);
                        // Kitoltes
                        dgvs[i].Dock = DockStyle.Fill;
                        // Ne lehessen belole szerkeszteni
                        dgvs[i].ReadOnly = true;
                        // Ne lehessen sorokat hozzadni
                        dgvs[i].AllowUserToAddRows = false;
                        // The grid is a read-only preview, so the user cannot change its row set.
                        dgvs[i].AllowUserToDeleteRows = false;
                        dgvs[i].AllowUserToResizeRows = false;
                        // Specialis fejlec megjelenes
                        dgvs[i].ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                        // Fejlecek beallitasa
                        String tmp = "";
                        // Dimension is null for an empty worksheet, so such a sheet keeps an
                        // empty grid.
                        if (sheet.Dimension == null)
                            continue;
                        for (int j = 1; j <= sheet.Dimension.End.Column; j++)
                        {
                            tmp = ImportUtil.intToHeader(j);
                            dgvs[i].Columns.Add(tmp, tmp);
                            // Equal fill weights give the columns equal width.
                            dgvs[i].Columns[dgvs[i].Columns.Count - 1].FillWeight = 1f;
                            // Programmatic sorting keeps row order tied to the sheet row numbers
                            // shown in the headers.
                            dgvs[i].Columns[dgvs[i].Columns.Count-1].SortMode = DataGridViewColumnSortMode.Programmatic;
                        }
                        // Sorok beallitasa
                        for (int j = 1; j <= sheet.Dimension.End.Row; j++)
                        {
                            // EPPlus rows and columns are 1-based, while grid cells are 0-based,
                            // hence jx-1 below.
                            ExcelRow xlsRow = sheet.Row(j);
                            DataGridViewRow row = dgvs[i].Rows[dgvs[i].Rows.Add()];
                            // The row header shows the sheet's own 1-based row number.
                            row.HeaderCell.Value = j.ToString();
                            for (int jx = 1; jx <= sheet.Dimension.End.Column; jx++)
                            {
                                row.Cells[jx-1].Value = sheet.Cells[xlsRow.Row, jx].Value;
                            }
                        }
                    }
                }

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

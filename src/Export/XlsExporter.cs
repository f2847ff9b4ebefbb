/*
 * Writes the export data as a legacy Excel workbook through ExcelLibrary: one worksheet whose
 * first row holds the column headers and whose following rows hold the values. Each data cell gets
 * a format chosen from its column's format type. Two mapping helpers translate the program's
 * format enum into the library's format type and an Excel number format string. Failures are shown
 * in a message box and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ExcelLibrary.SpreadSheet;

namespace Szamlazo.Export
{
    static class XlsExporter
    {
        /// <summary>
        /// Unlisted enum values fall back to Text, matching getFormatString.
        /// </summary>
        private static ExcelLibrary.SpreadSheet.CellFormatType getCellFormat(CellFormatType cellFormat)
        {
            switch (cellFormat)
            {
                case CellFormatType.Text:
                    return ExcelLibrary.SpreadSheet.CellFormatType.Text;
                case CellFormatType.Number:
                    return ExcelLibrary.SpreadSheet.CellFormatType.Number;
                case CellFormatType.Currency:
                    return ExcelLibrary.SpreadSheet.CellFormatType.Currency;
                case CellFormatType.Percentage:
                    return ExcelLibrary.SpreadSheet.CellFormatType.Percentage;
                default:
                    return ExcelLibrary.SpreadSheet.CellFormatType.Text;
            }
        }
        /// <summary>
        /// In Excel format codes, @ keeps the cell as text. The others use two decimals with a
        /// space-separated thousands pattern, a trailing Ft or a percent sign.
        /// </summary>
        private static string getFormatString(CellFormatType cellFormat)
        {
            switch (cellFormat)
            {
                case CellFormatType.Text:
                    return "@";
                case CellFormatType.Number:
                    return "# ##0.00";
                case CellFormatType.Currency:
                    return "# ##0.00 Ft";
                case CellFormatType.Percentage:
                    return "0.00 %";
                default:
                    return "@";
            }
        }
        public static void XlsExport(string filePath, List<List<object>> data, List<ExportColumnData> columnData, string worksheetName)
        {
            try
            {
                ExcelLibrary.SpreadSheet.Workbook wb = new Workbook();
                ExcelLibrary.SpreadSheet.Worksheet ws = new ExcelLibrary.SpreadSheet.Worksheet(worksheetName);

                //Fejléc hozzáadása
                for (ushort i = 0; i < columnData.Count; i++)
                {
                    ws.Cells[0, i] = new ExcelLibrary.SpreadSheet.Cell(columnData[i].headerText, new ExcelLibrary.SpreadSheet.CellFormat(ExcelLibrary.SpreadSheet.CellFormatType.Text, "@"));
                    // Convert.ToUInt16 rounds the width to the nearest whole number (12.6 gives
                    // 13). A negative or too large width throws and is reported by the catch.
                    ws.Cells.ColumnWidth[i] = Convert.ToUInt16(columnData[i].columnWidth);
                }

                //Adatok hozzáadása
                for (int i = 0; i < data.Count; i++)
                {
                    for (int j = 0; j < data[i].Count; j++)
                    {
                        // Data starts one row below the header, and columnData[j] must exist for
                        // every value in a row.
                        ws.Cells[i + 1, j] = new ExcelLibrary.SpreadSheet.Cell(data[i][j], new CellFormat(getCellFormat(columnData[j].format), getFormatString(columnData[j].format)));
                    }
                }

                wb.Worksheets.Add(ws);

                wb.Save(filePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Hiba történt a fájl mentése közben.\n\n" + ex.ToString(), "Hiba az exportálás során", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

/*
 * Writes the export data as an .xlsx workbook through EPPlus: header text goes in the first row,
 * raw values go below it, and each column is then auto-fitted to its content. Errors are shown in
 * a message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace Szamlazo.Export
{
	static class XlsxExporter
	{
		public static void XlsxExport(string filePath, List<List<object>> data, List<ExportColumnData> columnData, string worksheetName)
		{
			try
			{
				var excelPackage = new ExcelPackage();
				var ws = excelPackage.Workbook.Worksheets.Add(worksheetName);
				
				//Fejléc hozzáadása
				for (int i = 0; i < columnData.Count; i++)
					ws.Cells[1, i + 1].Value = columnData[i].headerText;

				//Adatok hozzáadása
				for (int i = 0; i < data.Count; i++)
				{
					for (int j = 0; j < data[i].Count; j++)
					{
						// EPPlus indexes from 1, so data[0][0] lands in row 2, column 1, directly
						// below its header.
						ws.Cells[i + 2, j + 1].Value = data[i][j];
					}
				}

				for (int j = 0; j < columnData.Count; j++)
				{
					ws.Column(j + 1).AutoFit();
				}

				File.WriteAllBytes(filePath, excelPackage.GetAsByteArray());
			}
			catch (Exception ex)
			{
				MessageBox.Show("Hiba történt a fájl mentése közben.\n\n" + ex.ToString(), "Hiba az exportálás során", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}

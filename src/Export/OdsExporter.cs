/*
 * Builds an OpenDocument spreadsheet by opening template.ods from the application folder,
 * rewriting its content.xml entry and saving the archive to a new path. The public method loads
 * content.xml into an XmlDocument and clears the template's automatic styles and spreadsheet body.
 * It then recreates the table, row, column, number and cell styles before writing a header row and
 * one table row per data list. Style names tie the pieces together: columns reference co1, co2 and
 * so on, cells reference floatCell, currencyCell or percentageCell, and those reference the number
 * styles N2, N104 and N100. Failures inside the export's try block are shown in a message box
 * instead of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using Ionic.Zip;

namespace Szamlazo.Export
{
	/// <summary>
	/// Holds no state; each OdsExport call opens the template afresh and builds everything from
	/// scratch.
	/// </summary>
	static class OdsExporter
	{
		#region NamespaceManager
		/// <summary>
		/// Builds the prefix map that the XPath queries in OdsExport rely on for the office prefix.
		/// It is created on the loaded document's own name table so that the names in the queries
		/// match the names in the XML.
		/// </summary>
		private static XmlNamespaceManager createXmlNamespaceManager(XmlNameTable nameTable)
		{
			XmlNamespaceManager result = new XmlNamespaceManager(nameTable);
			result.AddNamespace("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
			result.AddNamespace("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			result.AddNamespace("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			result.AddNamespace("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			result.AddNamespace("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
			result.AddNamespace("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
			result.AddNamespace("xlink", "http://www.w3.org/1999/xlink");
			result.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");
			result.AddNamespace("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
			result.AddNamespace("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
			result.AddNamespace("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
			result.AddNamespace("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			result.AddNamespace("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
			result.AddNamespace("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
			result.AddNamespace("math", "http://www.w3.org/1998/Math/MathML");
			result.AddNamespace("form", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
			result.AddNamespace("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
			result.AddNamespace("ooo", "http://openoffice.org/2004/office");
			result.AddNamespace("ooow", "http://openoffice.org/2004/writer");
			result.AddNamespace("oooc", "http://openoffice.org/2004/calc");
			result.AddNamespace("dom", "http://www.w3.org/2001/xml-events");
			result.AddNamespace("xforms", "http://www.w3.org/2002/xforms");
			result.AddNamespace("xsd", "http://www.w3.org/2001/XMLSchema");
			result.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
			result.AddNamespace("rpt", "http://openoffice.org/2005/report");
			result.AddNamespace("of", "urn:oasis:names:tc:opendocument:xmlns:of:1.2");
			result.AddNamespace("xhtml", "http://www.w3.org/1999/xhtml");
			result.AddNamespace("grddl", "http://www.w3.org/2003/g/data-view#");
			result.AddNamespace("tableooo", "http://openoffice.org/2009/table");
			result.AddNamespace("calcext", "urn:org:documentfoundation:names:experimental:calc:xmlns:calcext:1.0");
			result.AddNamespace("field", "urn:openoffice:names:experimental:ooo-ms-interop:xmlns:field:1.0");
			result.AddNamespace("formx", "urn:openoffice:names:experimental:ooxml-odf-interop:xmlns:form:1.0");
			result.AddNamespace("css3t", "http://www.w3.org/TR/css3-text/");
			return result;
		}
		#endregion
		/// <summary>
		/// Maps a column format to the name of the default cell style for that column. floatCell,
		/// percentageCell and currencyCell are created later in OdsExport under exactly these
		/// names, so renaming one side requires renaming the other. Text and any unlisted value
		/// fall back to Default, which this method does not create.
		/// </summary>
		private static string getDefaultCellStyle(CellFormatType cellFormat)
		{
			string result = "";
			switch (cellFormat)
			{
				case CellFormatType.Number:
					result = "floatCell";
					break;
				case CellFormatType.Text:
					result = "Default";
					break;
				case CellFormatType.Percentage:
					result = "percentageCell";
					break;
				case CellFormatType.Currency:
					result = "currencyCell";
					break;
				default:
					result = "Default";
					break;
			}
			return result;
		}
		/// <summary>
		/// Writes data as a single sheet named worksheetName to filePath. columnData supplies
		/// header text, width and format per column, and data holds one list per row whose k-th
		/// value is formatted according to columnData[k].
		/// </summary>
		public static void OdsExport(string filePath, List<List<object>> data, List<ExportColumnData> columnData, string worksheetName)
		{
			// The template is opened from the executable's folder. Only its content.xml entry is
			// replaced, so every other entry in the saved archive comes from the template.
			using (ZipFile zip = new ZipFile(Application.StartupPath + "/template.ods"))
			{
				//Nem lehet a zippelt adatokban dolgozni
				MemoryStream ms = new MemoryStream();
				// ms is closed in finally only after zip.Save, because the updated entry is read
				// from this stream when the archive is written.
				try
				{
					// content.xml is copied into memory and rewound so that Load reads it from the
					// start.
					zip["content.xml"].Extract(ms);
					ms.Seek(0, SeekOrigin.Begin);

					XmlDocument xmlDoc = new XmlDocument();
					// With no resolver, Load does not fetch external resources such as a
					// referenced DTD.
					xmlDoc.XmlResolver = null;
					xmlDoc.Load(ms);

					XmlNamespaceManager nsmgr = createXmlNamespaceManager(xmlDoc.NameTable);
					XmlElement root = xmlDoc.DocumentElement;
					
					// Both nodes must exist in the template; if either query returns null, the
					// RemoveAll calls below throw and the export ends in the catch.
					XmlNode styles = root.SelectSingleNode("office:automatic-styles", nsmgr);
					XmlNode spreadSheet = root.SelectSingleNode("office:body/office:spreadsheet", nsmgr);
					// Clearing these nodes discards every table and automatic style from the
					// template's content, so each style name referenced below must be recreated in
					// this method.
					styles.RemoveAll();
					spreadSheet.RemoveAll();

					// ta1 is the style later assigned to the table element.
					XmlElement table_style = xmlDoc.CreateElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					table_style.SetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "ta1");
					table_style.SetAttribute("family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "table");
					table_style.SetAttribute("master-page-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "Default");
					XmlElement tableStyleProperties = xmlDoc.CreateElement("style", "table-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					tableStyleProperties.SetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:table:1.0", "true");
					tableStyleProperties.SetAttribute("writing-mode", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "lr-tb");
					table_style.AppendChild(tableStyleProperties);
					// ro1 is shared by the header row and every data row.
					XmlElement rowStyle = xmlDoc.CreateElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					rowStyle.SetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "ro1");
					rowStyle.SetAttribute("family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "table-row");
					XmlElement rowStyleProperties = xmlDoc.CreateElement("style", "table-row-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					rowStyleProperties.SetAttribute("row-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "0.453cm");
					rowStyleProperties.SetAttribute("break-before", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", "auto");
					rowStyleProperties.SetAttribute("use-optimal-row-height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "true");
					rowStyle.AppendChild(rowStyleProperties);

					// The table is built fully in memory and attached to the spreadsheet body only
					// at the end.
					XmlElement table = xmlDoc.CreateElement("table", "table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
					table.SetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0", worksheetName);
					table.SetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0", "ta1");

					// Creates one style and one table-column element per entry in columnData. ODF
					// places table-column elements before the rows, which is why this loop runs
					// before any row is appended to the table.
					XmlElement[] columnStyles = new XmlElement[columnData.Count];
					for (int i = 0; i < columnStyles.Length; i++)
					{
						columnStyles[i] = xmlDoc.CreateElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
						// Style names are 1-based: index 0 gives co1 and index 2 gives co3,
						// matching the style-name set on the column element below.
						columnStyles[i].SetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "co" + (i + 1).ToString());
						columnStyles[i].SetAttribute("family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "table-column");
						XmlElement columnStyleProperties = xmlDoc.CreateElement("style", "table-column-properties", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
						columnStyleProperties.SetAttribute("break-before", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0", "auto");
						columnStyleProperties.SetAttribute("use-optimal-column-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "true");
						// The width is written with two decimals in invariant culture so the
						// decimal separator is always a dot; for example, 2.5 becomes 2.50cm
						// whatever the system locale.
						columnStyleProperties.SetAttribute("column-width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", columnData[i].columnWidth.ToString("0.00", CultureInfo.InvariantCulture) + "cm");
						columnStyles[i].AppendChild(columnStyleProperties);
						styles.AppendChild(columnStyles[i]);

						XmlElement xmlColumn = xmlDoc.CreateElement("table", "table-column", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
						xmlColumn.SetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0", "co" + (i + 1).ToString());
						// The default cell style applies to cells in this column that carry no
						// style-name of their own, which includes Text cells and empty Number
						// cells written below.
						xmlColumn.SetAttribute("default-cell-style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0", getDefaultCellStyle(columnData[i].format));
						table.AppendChild(xmlColumn);
					}

					#region Default styles
					//Alapértelmezett cella stílusok betöltése
					styles.AppendChild(rowStyle);
					styles.AppendChild(table_style);

					// N2 defines two decimal places, at least one integer digit and digit
					// grouping; floatCell points to it through data-style-name.
					XmlElement number_style = xmlDoc.CreateElement("number", "number-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
					number_style.SetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "N2");
					XmlElement value = xmlDoc.CreateElement("number", "number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
					value.SetAttribute("decimal-places", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0", "2");
					value.SetAttribute("min-integer-digits", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0", "1");
					value.SetAttribute("grouping", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0", "true");
					number_style.AppendChild(value);

					// N104 places the Ft symbol after the number, because the symbol element is
					// appended after the number element; currencyCell points to this style.
					XmlElement currency_style = xmlDoc.CreateElement("number", "currency-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
					currency_style.SetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "N104");
					XmlElement CurrencyNumber = xmlDoc.CreateElement("number", "number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
					CurrencyNumber.SetAttribute("decimal-places", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0", "2");
					CurrencyNumber.SetAttribute("min-integer-digits", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0", "1");
					CurrencyNumber.SetAttribute("grouping", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0", "true");
					XmlElement currency_symbol = xmlDoc.CreateElement("number", "currency-symbol", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
					currency_symbol.SetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0", "hu");
					currency_symbol.SetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0", "HU");
					currency_symbol.InnerText = "Ft";
					currency_style.AppendChild(CurrencyNumber);
					currency_style.AppendChild(currency_symbol);

					// N100 is used by percentageCell; it sets two decimals but no grouping.
					XmlElement percentage_style = xmlDoc.CreateElement("number", "percentage-style", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
					percentage_style.SetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "N100");
					percentage_style.SetAttribute("language", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0", "hu");
					percentage_style.SetAttribute("country", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0", "HU");
					XmlElement percentageNumber = xmlDoc.CreateElement("number", "number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
					percentageNumber.SetAttribute("decimal-places", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0", "2");
					percentageNumber.SetAttribute("min-integer-digits", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0", "1");
					percentage_style.AppendChild(percentageNumber);

					// Each cell style links to a number style (floatCell to N2, currencyCell to
					// N104, percentageCell to N100) and inherits from Default.
					XmlElement floatCell = xmlDoc.CreateElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					floatCell.SetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "floatCell");
					floatCell.SetAttribute("family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "table-cell");
					floatCell.SetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "Default");
					floatCell.SetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "N2");
					XmlElement currencyCell = xmlDoc.CreateElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					currencyCell.SetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "currencyCell");
					currencyCell.SetAttribute("family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "table-cell");
					currencyCell.SetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "Default");
					currencyCell.SetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "N104");
					XmlElement percentageCell = xmlDoc.CreateElement("style", "style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
					percentageCell.SetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "percentageCell");
					percentageCell.SetAttribute("family", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "table-cell");
					percentageCell.SetAttribute("parent-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "Default");
					percentageCell.SetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0", "N100");

					//Alapértelmezett stílusok hozzáadása az automatikus stílusokhoz
					styles.AppendChild(number_style);
					styles.AppendChild(currency_style);
					styles.AppendChild(percentage_style);
					styles.AppendChild(floatCell);
					styles.AppendChild(currencyCell);
					styles.AppendChild(percentageCell);

					#endregion


					// Every header cell is a plain string regardless of the column format, so
					// headers are never read as numbers.
					XmlElement xmlHeader = xmlDoc.CreateElement("table", "table-row", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
					xmlHeader.SetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0", "ro1");

					for (int j = 0; j < columnData.Count; j++)
					{
						XmlElement headerCell = xmlDoc.CreateElement("table", "table-cell", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
						headerCell.SetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0", "string");
						XmlElement headerCellText = xmlDoc.CreateElement("text", "p", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
						headerCellText.InnerText = columnData[j].headerText;
						headerCell.AppendChild(headerCellText);
						xmlHeader.AppendChild(headerCell);
					}

					// The header is appended before any data row, so it is always the first row of
					// the sheet.
					table.AppendChild(xmlHeader);

					// Writes one table-row per entry in data; an empty data list yields a sheet
					// with only the header row.
					for (int j = 0; j < data.Count; j++)
					{
						XmlElement row = xmlDoc.CreateElement("table", "table-row", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
						row.SetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0", "ro1");
						// Cells are created for the row's own length, so a shorter row leaves its
						// trailing columns without cells. columnData[k] must exist for every k,
						// otherwise the export throws and ends in the catch.
						for (int k = 0; k < data[j].Count; k++)
						{
							XmlElement cell = xmlDoc.CreateElement("table", "table-cell", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
							XmlElement cellText = xmlDoc.CreateElement("text", "p", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
							// string is set first and then overwritten by the numeric cases, so
							// Text cells, unlisted formats and empty Number cells stay strings.
							cell.SetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0", "string");
							switch(columnData[k].format)
							{
								case CellFormatType.Text:
									// ToString is called on the raw value, so a null value throws
									// and ends the export in the catch.
									cellText.InnerText = data[j][k].ToString();
									break;
								case CellFormatType.Number:
									// Only an empty ToString result skips the conversion; such a
									// cell is written as an empty string and takes the column's
									// default style.
									if (data[j][k].ToString() != "")
									{
										cell.SetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0", "floatCell");
										cell.SetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0", "float");
										cell.SetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0", Convert.ToDouble(data[j][k]).ToString("0.00", CultureInfo.InvariantCulture));
										cellText.InnerText = Convert.ToDouble(data[j][k]).ToString("0.00", CultureInfo.InvariantCulture);
									}
									else
										cellText.InnerText = data[j][k].ToString();
									break;
								// Currency has no empty check, so the value must convert to
								// double. office:currency HUF goes with the Ft symbol defined in
								// N104.
								case CellFormatType.Currency:
									cell.SetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0", "currencyCell");
									cell.SetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0", "currency");
									cell.SetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0", Convert.ToDouble(data[j][k]).ToString("0.00", CultureInfo.InvariantCulture));
									cell.SetAttribute("currency", "urn:oasis:names:tc:opendocument:xmlns:office:1.0", "HUF");
									cellText.InnerText = Convert.ToDouble(data[j][k]).ToString("0.00", CultureInfo.InvariantCulture);
									break;
								case CellFormatType.Percentage:
									cell.SetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0", "percentageCell");
									// The value is written unscaled; for example, 0.25 gives an
									// office:value of 0.25.
									cell.SetAttribute("value-type", "urn:oasis:names:tc:opendocument:xmlns:office:1.0", "percentage");
									cell.SetAttribute("value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0", Convert.ToDouble(data[j][k]).ToString("0.00", CultureInfo.InvariantCulture));
									cellText.InnerText = Convert.ToDouble(data[j][k]).ToString("0.00", CultureInfo.InvariantCulture);
									break;
								default:
									cellText.InnerText = data[j][k].ToString();
									break;
							}
							cell.AppendChild(cellText);
							row.AppendChild(cell);
						}
						table.AppendChild(row);
					}

					// The table is attached only after all of its columns and rows are built.
					spreadSheet.AppendChild(table);

					// The stream is rewound and emptied before saving, so no old tail bytes
					// remain after the new XML.
					ms.Seek(0, SeekOrigin.Begin);
					ms.SetLength(0);
					xmlDoc.Save(ms);
					ms.Seek(0, SeekOrigin.Begin);
					// The stream is rewound again after Save so that UpdateEntry reads the new XML
					// from its start.
					zip.UpdateEntry("content.xml", ms);
					zip.Save(filePath);
				}
				catch(Exception ex)
				{
					// Any failure inside the try is shown with the full exception text and is not
					// rethrown, so the caller cannot tell whether the file was written.
					MessageBox.Show("Hiba történt a fájl mentése közben." + ex.ToString(), "Hiba az exportálás során", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				finally
				{
					// The stream is closed here, after zip.Save has read it or after a failure.
					ms.Close();
				}
			}

		}
	}
}

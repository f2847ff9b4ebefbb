/*
 * Reads an OpenDocument spreadsheet into grids. The .ods file is opened as a zip archive,
 * content.xml is extracted into a memory stream and loaded into an XmlDocument, and each
 * table:table element becomes a read-only DataGridView on a new tab page of the given TabControl.
 * Rows and cells are found with XPath queries that resolve through the namespace manager from
 * createXmlNamespaceManager. Two counters, rowNo and colNo, hold the zero-based grid position, and
 * a grid only gains columns and rows when a cell with text reaches them. Repeated rows and cells
 * are written once per repeat when they carry text, and are otherwise skipped by their count.
 */
using System;
using Ionic.Zip;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace Szamlazo.Import
{
    /// <summary>
    /// Holds no state; OdsImport hands its results back only through its ref parameters and the tab
    /// pages it adds.
    /// </summary>
    static class OdsImporter
    {
        /// <summary>
        /// Ez a fuggveny beallit egy singalhezeto XML xml namespace menedzsert.
        /// </summary>
        /// <returns>A namespace menedzser.</returns>
        private static XmlNamespaceManager createXmlNamespaceManager(XmlNameTable nameTable)
        {
            // Built on the document's own NameTable so XPath strings such as "table:table-row"
            // resolve against it; of the prefixes below, OdsImport's queries use only table and
            // text.
            XmlNamespaceManager xName = new XmlNamespaceManager(nameTable);
            xName.AddNamespace("office", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            xName.AddNamespace("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            xName.AddNamespace("text", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            xName.AddNamespace("table", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            xName.AddNamespace("draw", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            xName.AddNamespace("fo", "urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0");
            xName.AddNamespace("xlink", "http://www.w3.org/1999/xlink");
            xName.AddNamespace("dc", "http://purl.org/dc/elements/1.1/");
            xName.AddNamespace("meta", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            xName.AddNamespace("number", "urn:oasis:names:tc:opendocument:xmlns:datastyle:1.0");
            xName.AddNamespace("presentation", "urn:oasis:names:tc:opendocument:xmlns:presentation:1.0");
            xName.AddNamespace("svg", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
            xName.AddNamespace("chart", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
            xName.AddNamespace("dr3d", "urn:oasis:names:tc:opendocument:xmlns:dr3d:1.0");
            xName.AddNamespace("math", "http://www.w3.org/1998/Math/MathML");
            xName.AddNamespace("form", "urn:oasis:names:tc:opendocument:xmlns:form:1.0");
            xName.AddNamespace("script", "urn:oasis:names:tc:opendocument:xmlns:script:1.0");
            xName.AddNamespace("ooo", "http://openoffice.org/2004/office");
            xName.AddNamespace("ooow", "http://openoffice.org/2004/writer");
            xName.AddNamespace("oooc", "http://openoffice.org/2004/calc");
            xName.AddNamespace("dom", "http://www.w3.org/2001/xml-events");
            xName.AddNamespace("xforms", "http://www.w3.org/2002/xforms");
            xName.AddNamespace("xsd", "http://www.w3.org/2001/XMLSchema");
            xName.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            xName.AddNamespace("rpt", "http://openoffice.org/2005/report");
            xName.AddNamespace("of", "urn:oasis:names:tc:opendocument:xmlns:of:1.2");
            xName.AddNamespace("xhtml", "http://www.w3.org/1999/xhtml");
            xName.AddNamespace("grddl", "http://www.w3.org/2003/g/data-view#");
            xName.AddNamespace("tableooo", "http://openoffice.org/2009/table");
            xName.AddNamespace("calcext", "urn:org:documentfoundation:names:experimental:calc:xmlns:calcext:1.0");
            xName.AddNamespace("field", "urn:openoffice:names:experimental:ooo-ms-interop:xmlns:field:1.0");
            xName.AddNamespace("formx", "urn:openoffice:names:experimental:ooxml-odf-interop:xmlns:form:1.0");
            xName.AddNamespace("css3t", "http://www.w3.org/TR/css3-text/");

            return xName;
        }

        /// <summary>
        /// Ez a fuggveny importal egy .ods fajlt.
        /// <param name="filePath">Az importalando fajl utvonala.</param>
        /// <param name="dgvs">Tomb amely a DataGridView-kat tarolja.</param>
        /// <param name="tabControl">Az importalas eredmenye ezekre a helyekre az adja.</param> 
        /// </summary>
        public static void OdsImport(String filePath, ref DataGridView[] dgvs, ref TabControl tabControl)
        {
            // Az eger beallitasa
            Cursor.Current = Cursors.WaitCursor;
            // Tomoritett fajl megnyitasa
            using (ZipFile zippedFile = new ZipFile(filePath))
            {
                // A zipben levo unzipoloshoz egy memoria stream keszitese.
                MemoryStream m = new MemoryStream();
                // A missing content.xml entry or malformed XML surfaces as an exception handled by
                // the catch below.
                try
                {
                    // A pontos file kinyerese zip-be, az .ods-ben fontos tesztualis fileok 
                    // vannak benne
                    zippedFile["content.xml"].Extract(m);
                    // Memoria stream kezdo helyere all
                    m.Seek(0, SeekOrigin.Begin);
                    // XmlDocument osszeallitasa
                    XmlDocument Doc = new XmlDocument();
                    // With no resolver, external resources referenced from content.xml are not
                    // fetched during Load.
                    Doc.XmlResolver = null;
                    // Extract leaves the stream at its end, so the Seek to the start just before
                    // this is what lets Load see any data.
                    Doc.Load(m);
                    // Hozzarendeles a namespace managerhez
                    XmlNamespaceManager xName = createXmlNamespaceManager(Doc.NameTable);
                    // Kigyujtjuk az osszes table elemet
                    XmlNodeList all_tables = Doc.GetElementsByTagName("table:table");
                    // The caller's array is replaced and sized to the table count;
                    // GetElementsByTagName matches the qualified name literally, so tables written
                    // under another prefix are not found.
                    dgvs = new DataGridView[all_tables.Count];
                    // Vegigmegyunk a tablein
                    for (int i = 0; i < all_tables.Count; i++)
                    {
                        // Sor es oszlop szamok
                        int rowNo = -1;
                        // Both counters start at -1 so that the first increment lands on index 0.
                        int colNo = -1;
                        // Egy DataGridView letrehozasa
                        dgvs[i] = new DataGridView();
                        // Egy uj tabPage letrehozasa
                        tabControl.TabPages.Add("dataPage" + i, all_tables[i].Attributes["table:name"].Value);
                        // A DataGridView hozzazarasa.
                        tabControl.TabPages["dataPage" + i].Controls.Add(dgvs[i]);
                        // Margok beallitasa
                        dgvs[i].Dock = DockStyle.Fill;
                        // Ne lehessen a dolgokat szerkeszteni benne
                        dgvs[i].ReadOnly = true;
                        // Ne lehessen sorokat adni, illetve elvenni belole
                        dgvs[i].AllowUserToAddRows = false;
                        dgvs[i].AllowUserToDeleteRows = false;
                        dgvs[i].AllowUserToResizeRows = false;
                        // Lets the header row grow to fit the generated column letters.
                        dgvs[i].ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                        // Vegigmegyunk a sorokon
                        foreach (XmlNode table_row in all_tables[i].SelectNodes("table:table-row", xName))
                        {
                            // A row carrying number-rows-repeated is read once per repeat when it
                            // holds text; otherwise the counter only advances by the repeat count.
                            XmlAttribute rowRep = table_row.Attributes["table:number-rows-repeated"];
                            // Reset for every row element, including rows that are skipped by
                            // count.
                            colNo = -1;
                                // Ha az ezt az aktualis soriteracioig a sorat nem kezeltuk
                                if (rowRep == null || table_row.SelectSingleNode("table:table-cell/text:p", xName) != null)
                                {
                                    // A row is read when it has no repeat attribute or when at
                                    // least one cell holds a text:p; a non-numeric repeat value
                                    // throws FormatException, which the outer catch reports.
                                    int rowTimes = rowRep == null ? 1 : int.Parse(rowRep.Value);
                                    // Each repeat places the same cells on the next row index, so
                                    // a text row repeated 3 times fills three consecutive grid
                                    // rows.
                                    for (int rr = 0; rr < rowTimes; rr++)
                                    {
                                    // Column position restarts for every repeated copy of the row.
                                    colNo = -1;
                                    // Noveljuk a sor szamlaloit
                                    rowNo++;
                                    // Vegigmegyunk az oszlopokon
                                    foreach (XmlNode tableCell in table_row.SelectNodes("table:table-cell", xName))
                                    {
                                        // Likewise, repeated cells with text are written once per
                                        // repeat; empty ones only move colNo forward by the count.
                                        XmlAttribute colRep = tableCell.Attributes["table:number-columns-repeated"];
                                        // An empty cell without a repeat attribute still enters
                                        // this branch and moves colNo by one, keeping later cells
                                        // in their columns.
                                        if (colRep == null || tableCell.SelectSingleNode("text:p", xName) != null)
                                        {
                                            // For example, a cell with text repeated 2 times at
                                            // colNo 1 writes its text to columns 2 and 3.
                                            int colTimes = colRep == null ? 1 : int.Parse(colRep.Value);
                                            for (int cc = 0; cc < colTimes; cc++)
                                            {
                                            // Noveljuk a sor szamlalot
                                            colNo++;
                                            // Only the first paragraph of a cell is taken; further
                                            // paragraphs in the same cell are not read.
                                            XmlNode paragraph = tableCell.SelectSingleNode("text:p", xName);
                                            // Cells without text advance colNo but create no
                                            // columns or rows.
                                            if (paragraph != null)
                                            {
                                                // Ha a DGV-ben kevesebb oszlop van mint amenyit most beolvastunk
                                                if (dgvs[i].ColumnCount <= colNo)
                                                {
                                                    // Bovitsuk
                                                    for (int tt = (colNo - dgvs[i].ColumnCount + 1), j = 0; j < tt; j++)
                                                    {
                                                        // Adds columns until index colNo exists: with 2
                                                        // columns and colNo 4, tt is 3 and columns named C,
                                                        // D and E are added, since intToHeader gets the new
                                                        // 1-based count.
                                                        String tmp = ImportUtil.intToHeader(dgvs[i].ColumnCount + 1);
                                                        dgvs[i].Columns.Add(tmp,tmp);
                                                        // DataGridView rejects a total FillWeight above
                                                        // 65535, and the default of 100 per column would hit
                                                        // that limit after 655 columns; a weight of 1 lets
                                                        // very wide sheets load.
                                                        dgvs[i].Columns[dgvs[i].Columns.Count - 1].FillWeight = 1f;
                                                        // Clicking a header then does not sort the rows, so
                                                        // rows keep their sheet order.
                                                        dgvs[i].Columns[dgvs[i].Columns.Count-1].SortMode = DataGridViewColumnSortMode.Programmatic;
                                                    }
                                                }
                                                // Ha a DGV-ben kevesebb sor van mint amenyit most beolvastunk
                                                if (dgvs[i].RowCount <= rowNo)
                                                {
                                                    // Bovitsuk
                                                    for (int tt = (rowNo - dgvs[i].RowCount + 1), j = 0; j < tt; j++)
                                                    {
                                                        // Rows.Add returns the new row's index; the header
                                                        // shows the 1-based position, so after the third row
                                                        // is added RowCount is 3 and the header reads "3".
                                                        DataGridViewRowHeaderCell b = dgvs[i].Rows[dgvs[i].Rows.Add()].HeaderCell;
                                                        int n = dgvs[i].RowCount;
                                                        b.Value = n.ToString();
                                                    }
                                                }
                                                // The growth steps above guarantee both indices
                                                // exist; rows and columns passed over without text
                                                // stay as empty cells.
                                                dgvs[i].Rows[rowNo].Cells[colNo].Value = paragraph.InnerText;
                                            }
                                            }
                                        }
                                        else
                                        {
                                            // Noveljuk az oszlopszamlalot
                                            colNo += int.Parse(colRep.Value);
                                        }
                                    }
                                    }
                                }
                                else
                                {
                                    // Noveljuk a sor szamlalot
                                    rowNo += int.Parse(rowRep.Value);
                                }
                        }
                    }
                    // Relies on the "dataPage" + index keys given to the tab pages above, which
                    // shows the first imported table.
                    tabControl.SelectTab("dataPage0");
                }
                // Hiba eseten
                catch (Exception e)
                {
                    // The error is shown rather than rethrown, so dgvs and the tab control may
                    // keep the grids built before the failure.
                    MessageBox.Show("Hiba történt az adatok olvasása közben.\n\n" + e.ToString(),
                    "Hiba az importálás során", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Stream lezarasa
                finally
                {
                    // The memory stream is closed before the using block disposes the zip file.
                    m.Close();
                    // The wait cursor set at the start is switched back once the import has
                    // succeeded or failed.
                    Cursor.Current = Cursors.Default;
                }
            }
        }

    }
}

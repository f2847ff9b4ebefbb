/*
 * Exports product rows to an .xls, .xlsx or .ods spreadsheet, using only the columns the user has
 * ticked. On export, prepareData turns each row of the "products" table into a list of cell
 * values. prepareXlsColumnData or prepareOdsColumnData then builds a matching list of column
 * descriptors, and both lists go to the exporter chosen by file extension. The value builder and
 * the column builders test the same checkboxes in the same order, so a row's values line up with
 * the descriptors by index. Stock columns are hidden and unticked when the stock-control module is
 * off, and both builders skip them in that case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Szamlazo.Export;

namespace Szamlazo.Export
{
    public partial class ExportProductsForm : ExtendedForm
    {
        /// <summary>
        /// Kept for the whole life of the form; prepareData reads its "products" table on each
        /// export.
        /// </summary>
        private DataSet exportDataSet;
        /// <summary>
        /// May be null; prepareData reads its "units" table only when the unit column is ticked.
        /// </summary>
        private DataSet unitDataSet;
        /// <summary>
        /// May be null; prepareData reads its "taxes" table only when the gross price, tax
        /// percentage or gross purchase price column is ticked.
        /// </summary>
        private DataSet taxDataSet;

        /// <summary>
        /// Holds one inner list per product row, in table row order, containing only the ticked
        /// columns in checkbox order.
        /// </summary>
        private List<List<object>> exportData;
        /// <summary>
        /// Holds header, cell format and width for each ticked column, in the same order as the
        /// values in each inner list of exportData.
        /// </summary>
        private List<ExportColumnData> columnData;

        public ExportProductsForm(DataSet exportDataSet, DataSet unitDataSet = null, DataSet taxDataSet = null)
        {
            InitializeComponent();

            this.exportDataSet = exportDataSet;
            this.unitDataSet = unitDataSet;
            this.taxDataSet = taxDataSet;

            // The capacity is preset to the product row count, because prepareData adds exactly
            // one inner list per row.
            exportData = new List<List<object>>(exportDataSet.Tables["products"].Rows.Count);
            columnData = new List<ExportColumnData>();

            // The stock checkboxes are unticked as well as hidden, and the builders also test
            // Settings.Module.StockControl, so no stock column can be produced while the module is
            // off.
            if (!Settings.Module.StockControl)
            {
                productstocktypeBox.Visible = false;
                productstocksizeBox.Visible = false;
                productminstocksizeBox.Visible = false;
                productpurchasepriceBox.Visible = false;
                productpurchasetaxpriceBox.Visible = false;

                productstocktypeBox.Checked = false;
                productstocksizeBox.Checked = false;
                productminstocksizeBox.Checked = false;
                productpurchasepriceBox.Checked = false;
                productpurchasetaxpriceBox.Checked = false;
            }
        }

        /// <summary>
        /// Builds the cell values for every product row by appending to exportData. It is never
        /// cleared here, so its rows accumulate if it runs more than once.
        /// </summary>
        private void prepareData()
        {
            List<object> list;

            foreach (DataRow row in exportDataSet.Tables["products"].Rows)
            {
                list = new List<object>();

                if (productcodeBox.Checked) list.Add(row["code"]);
                if (productnameBox.Checked) list.Add(row["name"]);
                if(productengnameBox.Checked) list.Add(row["engname"]);
                if (producttypeBox.Checked)
                {
                    // A type of 1 gives "Szolgáltatás"; 0 and any other value give "Áru".
                    switch (Convert.ToInt32(row["type"]))
                    {
                        case 0: list.Add("Áru"); break;
                        case 1: list.Add("Szolgáltatás"); break;
                        default: list.Add("Áru"); break;
                    }
                }
                if (productunitBox.Checked)
                    list.Add(unitDataSet.Tables["units"].Select("id=" + row["unit"])[0]["name"]);
                if (productimportnumBox.Checked) list.Add(row["importnum"]);
                if (productdescriptionBox.Checked) list.Add(row["description"]);
                if (productpriceBox.Checked) list.Add(row["price"]);
                if (producttaxpriceBox.Checked)
                {
                    // The tax rate is looked up by the row's tax id in the same way as the unit.
                    double tax = Convert.ToDouble(taxDataSet.Tables["taxes"].Select("id=" + row["tax"])[0]["percentage"]);
                    // The gross price is net × (100 + rate) / 100; for example, a price of 1000 at
                    // 27 gives 1000 × 127 / 100 = 1270. It is stored as a double, not rounded.
                    list.Add(Convert.ToDouble(row["price"]) * ((100 + tax) / 100));
                }
                if (producttaxBox.Checked)
                    list.Add(taxDataSet.Tables["taxes"].Select("id=" + row["tax"])[0]["percentage"]);
                if (Settings.Module.StockControl)
                {
                    if (productstocktypeBox.Checked)
                    {
                        // A stockType of 1 or 2 gives its own label; 0 and any unknown value give
                        // "Nincs készletkezelés".
                        switch (Convert.ToInt32(row["stockType"]))
                        {
                            case 0: list.Add("Nincs készletkezelés");break;
                            case 1: list.Add("Laza készletkezelés"); break;
                            case 2: list.Add("Szigorú készletkezelés"); break;
                            default: list.Add("Nincs készletkezelés"); break;
                        }
                    }
                    // When stockType is 0 the stock size cell is an empty string, whatever
                    // stockSize holds.
                    if (productstocksizeBox.Checked)
                        if (Convert.ToInt32(row["stockType"]) == 0) list.Add("");
                        else list.Add(row["stockSize"]);
                    if (productminstocksizeBox.Checked)
                        if (row["minStockSize"] != DBNull.Value) list.Add(row["minStockSize"]);
                        else list.Add("");
                    if (productpurchasepriceBox.Checked)
                        list.Add(row["purchaseprice"]);
                    if (productpurchasetaxpriceBox.Checked)
                    {
                        // This is the same gross formula applied to purchaseprice, with the rate
                        // again found by the row's tax id.
                        double tax = Convert.ToDouble(taxDataSet.Tables["taxes"].Select("id=" + row["tax"])[0]["percentage"]);
                        list.Add(Convert.ToDouble(row["purchaseprice"]) * ((100 + tax) / 100));
                    }
                }

                exportData.Add(list);
            }
        }

        //Excel/ODS
        private void prepareXlsColumnData()
        {
            // Each check here must stay in step with the matching check in prepareData, or headers
            // and formats would shift against the values. The widths are plain numbers passed to
            // ExportColumnData; this set feeds both .xls and .xlsx.
            if (productcodeBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 5000, "Cikkszám"));
            if (productnameBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 5000, "Megnevezés"));
            if (productengnameBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 5000, "Megnev. (angol)"));
            if (producttypeBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 5000, "Jelleg"));
            if (productunitBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 2500, "Me. e."));
            if (productimportnumBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 5000, "SZJ/ÉJ/VTSZ"));
            if (productdescriptionBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 5000, "Leírás"));
            if (productpriceBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Currency, 5000, "Nettó ár"));
            if (producttaxpriceBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Currency, 5000, "Bruttó ár"));
            if (producttaxBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Number, 5000, "Áfa %"));
            if (Settings.Module.StockControl)
            {
                if (productstocktypeBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 5000, "Készletkezelés típusa"));
                if (productstocksizeBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Number, 5000, "Készlet mérete"));
                if (productminstocksizeBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Number, 5000, "Készlet min. mérete"));
                if (productpurchasepriceBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Currency, 5000, "Nettó beszerzési ár"));
                if (productpurchasetaxpriceBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Currency, 5000, "Bruttó beszerzési ár"));
            }
        }

        private void prepareOdsColumnData()
        {
            // This has the same order and formats as prepareXlsColumnData, but uses per-column
            // float widths for the .ods exporter.
            if (productcodeBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 2.6f, "Cikkszám"));
            if (productnameBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 5f, "Megnevezés"));
            if (productengnameBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 5f, "Megnev. (angol)"));
            if (producttypeBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 2.4f, "Jelleg"));
            if (productunitBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 1.2f, "Me. e."));
            if (productimportnumBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 3.3f, "SZJ/ÉJ/VTSZ"));
            if (productdescriptionBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 4f, "Leírás"));
            if (productpriceBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Currency, 2.8f, "Nettó ár"));
            if (producttaxpriceBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Currency, 2.9f, "Bruttó ár"));
            if (producttaxBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Number, 2.3f, "Áfa %"));
            if (Settings.Module.StockControl)
            {
                if (productstocktypeBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Text, 4f, "Készletkezelés típusa"));
                if (productstocksizeBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Number, 2.7f, "Készlet mérete"));
                if (productminstocksizeBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Number, 3.5f, "Készlet min. mérete"));
                if (productpurchasepriceBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Currency, 2.8f, "Nettó beszerzési ár"));
                if (productpurchasetaxpriceBox.Checked) columnData.Add(new ExportColumnData(CellFormatType.Currency, 2.9f, "Bruttó beszerzési ár"));
            }
        }

        private void exportBtn_Click(object sender, EventArgs e)
        {
            // The order of the three filter entries matters, because the fallback below indexes a
            // parallel array by FilterIndex.
            SaveFileDialog browser = new SaveFileDialog();
            browser.AddExtension = true;
            browser.CheckPathExists = true;
            browser.OverwritePrompt = true;
            browser.ValidateNames = true;
            browser.Filter = "Excel 2003 fájlok (.xls)|*.xls|Excel 2007/2010 fájlok (.xlsx)|*.xlsx|OpenDocument Spreadsheet fájlok (.ods)|*.ods";

            if (browser.ShowDialog(this) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;

                // The row values do not depend on format, so they are built once before the
                // exporter is chosen.
                prepareData();

                // The extension is lower-cased so that ".XLSX" and ".xlsx" choose the same
                // exporter.
                string ext = System.IO.Path.GetExtension(browser.FileName).ToLowerInvariant();
                // An unrecognised extension falls back to the chosen filter, whose FilterIndex
                // starts at 1. For example, FilterIndex 2 gives ".xlsx". The file name itself is
                // not changed.
                if (ext != ".xls" && ext != ".xlsx" && ext != ".ods")
                    ext = new[] { ".xls", ".xlsx", ".ods" }[browser.FilterIndex - 1];
                if (ext == ".xls")
                {
                    prepareXlsColumnData();
                    // The sheet is named "Termékadatok" for all three formats.
                    XlsExporter.XlsExport(browser.FileName, exportData, columnData, "Termékadatok");
                }
                else if (ext == ".xlsx")
                {
                    prepareXlsColumnData();
                    XlsxExporter.XlsxExport(browser.FileName, exportData, columnData, "Termékadatok");
                }
                else if (ext == ".ods")
                {
                    prepareOdsColumnData();
                    OdsExporter.OdsExport(browser.FileName, exportData, columnData, "Termékadatok");
                }

                Cursor.Current = Cursors.Default;

                // The form closes after exporting without setting DialogResult, unlike
                // cancelBtn_Click.
                Close();
            }
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // Setting Cancel lets a caller using ShowDialog tell a cancel apart from a completed
            // export.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}

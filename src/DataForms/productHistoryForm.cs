/*
 * Builds a stock history for one product by merging its invoice, delivery note and receiving
 * document lines into one grid, and can plot the running stock level in an embedded browser. The
 * constructor prepares an empty combined table and calls fetchData, which reads three source
 * tables, turns each row into a combined row with a signed quantity and computed prices, then
 * binds and sorts the grid by date. The nested ComInterface is handed to the browser as its
 * scripting object, so a loaded page can pull the plotted series from the grid's current rows.
 * Double-clicking a row opens the document the row came from.
 */
using Szamlazo.InvoiceControls;
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Szamlazo.DataForms {
    public partial class productHistoryForm : ExtendedForm {
        /// <summary>
        /// One raw table per document kind, filled by the DB layer, plus the merged table the grid
        /// is bound to; fetchData clears and refills all four on each call.
        /// </summary>
        private DataTable productInvoiceItems;
        private DataTable productDeliveryNoteItems;
        private DataTable productReceiveDocItems;
        private DataTable compositeData;

        private int productid;
        private string productcode;
        private string productname;

        /// <summary>
        /// The product fields must be set before fetchData runs, because fetchData reads productid
        /// for all three queries.
        /// </summary>
        public productHistoryForm(int productid, string productcode, string productname) {
            this.productid = productid;
            this.productcode = productcode;
            this.productname = productname;

            InitializeComponent();

            this.productInvoiceItems = new DataTable();
            this.productDeliveryNoteItems = new DataTable();
            this.productReceiveDocItems = new DataTable();

            compositeData = new DataTable();

            // Reflection sets the merged table's private string compare options to ordinal,
            // case-insensitive matching. If that field name is not found, GetField returns null
            // and this line throws.
            typeof(DataTable).GetField("_compareFlags", BindingFlags.NonPublic | BindingFlags.Instance)
                                .SetValue(this.compositeData, CompareOptions.OrdinalIgnoreCase, BindingFlags.NonPublic, null, CultureInfo.CurrentCulture);

            // Column names match the grid columns' DataPropertyName values, and the positional
            // Rows.Add calls in fetchData depend on this exact column order.
            compositeData.Columns.Add("id", typeof(int));
            compositeData.Columns.Add("type", typeof(int));
            compositeData.Columns.Add("code", typeof(string));
            compositeData.Columns.Add("quantity", typeof(double));
            compositeData.Columns.Add("unit", typeof(string));
            compositeData.Columns.Add("direction", typeof(string));

            compositeData.Columns.Add("discount", typeof(double));
            compositeData.Columns.Add("net", typeof(double));
            compositeData.Columns.Add("tax", typeof(double));
            compositeData.Columns.Add("gross", typeof(double));
            compositeData.Columns.Add("nettotal", typeof(double));
            compositeData.Columns.Add("grosstotal", typeof(double));

            compositeData.Columns.Add("partner", typeof(string));
            compositeData.Columns.Add("date", typeof(string));


            // If any read fails, the form closes and the subtitle and scripting object are never
            // set.
            if (!fetchData()) {
                this.Close();
                return;
            }

            // Example: code "A1" and name "Bolt" give "A1 - Bolt"; an empty code gives just
            // "Bolt".
            formSubTitle.Text = (this.productcode == "" ? "" : this.productcode + " - ") + this.productname;

            // Lets plot.html call getData through the browser's external scripting object.
            WebWindow.ObjectForScripting = new ComInterface(this);
        }

        /// <summary>
        /// Returns false as soon as one of the three reads fails, leaving the merged table as it
        /// was.
        /// </summary>
        private bool fetchData() {
            Cursor.Current = Cursors.WaitCursor;

            productInvoiceItems.Clear();
            if (!DB.Interface.readProductInvoiceItems(productInvoiceItems, this.productid)) {
                return false;
            }

            productDeliveryNoteItems.Clear();
            if (!DB.Interface.readProductDeliveryNoteItems(productDeliveryNoteItems, this.productid)) {
                return false;
            }

            productReceiveDocItems.Clear();
            if (!DB.Interface.readProductReceiveDocItems(productReceiveDocItems, this.productid)) {
                return false;
            }

            // Unbinding before clearing keeps the grid from reacting to every row removal and
            // addition.
            productsView.DataSource = null;

            compositeData.Clear();

            foreach (DataRow dr in productInvoiceItems.Rows)
            {
                // Invoice lines reduce stock, so quantity is negated while the totals use the
                // positive quantity. Example: quantity 2, price 1000, discount 10, tax 27 gives
                // quantity -2, net 900, gross 1143, net total 1800, gross total 2286. For
                // foreign-currency documents tax is shown as 0 and gross equals net. The direction
                // text switches to the storno label only when storno is non-empty and stornoed is
                // not null.
                compositeData.Rows.Add(
                    dr["id"],
                    ProductQuantityType.INVOICE,
                    dr["invoicenum"],
                    -Convert.ToDouble(dr["productquantity"]),
                    dr["productunit"],
                    (Convert.ToString(dr["storno"]) != "") && (dr["stornoed"] != DBNull.Value) ? "Visszavét (számla)" : "Kiadás (számla)",
                    dr["productdiscount"],
                    (1 - Convert.ToDouble(dr["productdiscount"]) / 100) * Convert.ToDouble(dr["productprice"]),
                    Convert.ToInt32(dr["currencyType"]) == (int)CurrencyType.FOREIGN_FC ? 0 : dr["producttax"],
                    (1 - Convert.ToDouble(dr["productdiscount"]) / 100) * Convert.ToDouble(dr["productprice"]) * (1 + (Convert.ToInt32(dr["currencyType"]) == (int)CurrencyType.FOREIGN_FC ? 0 : Convert.ToDouble(dr["producttax"])) / 100),
                    (1 - Convert.ToDouble(dr["productdiscount"]) / 100) * Convert.ToDouble(dr["productquantity"]) * Convert.ToDouble(dr["productprice"]),
                    (1 - Convert.ToDouble(dr["productdiscount"]) / 100) * Convert.ToDouble(dr["productquantity"]) * Convert.ToDouble(dr["productprice"]) * (1 + (Convert.ToInt32(dr["currencyType"]) == (int)CurrencyType.FOREIGN_FC ? 0 : Convert.ToDouble(dr["producttax"])) / 100),
                    dr["partnername"],
                    dr["invoicedate"]
                );
            }

            foreach (DataRow dr in productDeliveryNoteItems.Rows)
            {
                // Same layout and arithmetic as invoice lines, with delivery note number and date.
                compositeData.Rows.Add(
                    dr["id"],
                    ProductQuantityType.DELIVERYNOTE,
                    dr["deliverynum"],
                    -Convert.ToDouble(dr["productquantity"]),
                    dr["productunit"],
                    (Convert.ToString(dr["storno"]) != "") && (dr["stornoed"] != DBNull.Value) ? "Visszavét (szállító lev.)" : "Kiadás (szállító lev.)",
                    dr["productdiscount"],
                    (1 - Convert.ToDouble(dr["productdiscount"]) / 100) * Convert.ToDouble(dr["productprice"]),
                    Convert.ToInt32(dr["currencyType"]) == (int)CurrencyType.FOREIGN_FC ? 0 : dr["producttax"],
                    (1 - Convert.ToDouble(dr["productdiscount"]) / 100) * Convert.ToDouble(dr["productprice"]) * (1 + (Convert.ToInt32(dr["currencyType"]) == (int)CurrencyType.FOREIGN_FC ? 0 : Convert.ToDouble(dr["producttax"])) / 100),
                    (1 - Convert.ToDouble(dr["productdiscount"]) / 100) * Convert.ToDouble(dr["productquantity"]) * Convert.ToDouble(dr["productprice"]),
                    (1 - Convert.ToDouble(dr["productdiscount"]) / 100) * Convert.ToDouble(dr["productquantity"]) * Convert.ToDouble(dr["productprice"]) * (1 + (Convert.ToInt32(dr["currencyType"]) == (int)CurrencyType.FOREIGN_FC ? 0 : Convert.ToDouble(dr["producttax"])) / 100),
                    dr["partnername"],
                    dr["deliverydate"]
                );
            }

            foreach (DataRow dr in productReceiveDocItems.Rows)
            {
                // Receiving lines add stock, so quantity keeps its sign, discount is fixed at 0
                // and net unit price is the raw price.
                compositeData.Rows.Add(
                    dr["id"],
                    ProductQuantityType.RECEIVEDOC,
                    dr["receivedocnum"],
                    dr["productquantity"],
                    dr["productunit"],
                    (Convert.ToString(dr["storno"]) != "") && (dr["stornoed"] != DBNull.Value) ? "Bevét. lerontása" : "Bevételezés",
                    0,
                    dr["productprice"],
                    Convert.ToInt32(dr["currencyType"]) == (int)CurrencyType.FOREIGN_FC ? 0 : dr["producttax"],
                    Convert.ToDouble(dr["productprice"]) * (1 + (Convert.ToInt32(dr["currencyType"]) == (int)CurrencyType.FOREIGN_FC ? 0 : Convert.ToDouble(dr["producttax"])) / 100),
                    Convert.ToDouble(dr["productquantity"]) * Convert.ToDouble(dr["productprice"]),
                    Convert.ToDouble(dr["productquantity"]) * Convert.ToDouble(dr["productprice"]) * (1 + (Convert.ToInt32(dr["currencyType"]) == (int)CurrencyType.FOREIGN_FC ? 0 : Convert.ToDouble(dr["producttax"])) / 100),
                    dr["partnername"],
                    dr["receivedate"]
                );
            }

            productsView.DataSource = compositeData;
            // Sorts by the date column's values, which the merged table holds as strings.
            productsView.Sort(productsView.Columns["date"], ListSortDirection.Ascending);

            Cursor.Current = Cursors.Default;
            return true;
        }


        [ComVisible(true)]
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public class ComInterface
        {
            /// <summary>
            /// The owning form, whose grid rows are read on every getData call.
            /// </summary>
            private productHistoryForm host;

            public ComInterface(productHistoryForm host)
            {
                this.host = host;
            }

            /// <summary>
            /// Returns a JSON array of [milliseconds, stock level] pairs. Example: +5 on day 1 and
            /// -2 on day 2 give [[d1,0],[d1,5],[d2,3],[now,3]]. The extra first point starts the
            /// curve at zero, and the last one carries the final level to the current time. With no
            /// rows the result is an empty array.
            /// </summary>
            public string getData()
            {
                List<double[]> lista = new List<double[]>();
                double cnt = 0;

                foreach (DataGridViewRow dr in host.productsView.Rows.Cast<DataGridViewRow>().OrderBy(r => Convert.ToDateTime(r.Cells["date"].Value)))
                {
                    // The running stock level is summed over the grid rows in date order, so
                    // re-sorting the grid does not change the plotted curve.
                    cnt += Convert.ToDouble(dr.Cells["quantity"].Value);
                    lista.Add(new double[] { UnixTimestampFromDateTime(Convert.ToDateTime(dr.Cells["date"].Value)), cnt });
                }

                if (lista.Count > 0)
                {
                    lista.Insert(0, new double[] { lista.First()[0], 0 });
                    lista.Add(new double[] { UnixTimestampFromDateTime(DateTime.Now), lista.Last()[1] });
                }

                return Newtonsoft.Json.JsonConvert.SerializeObject(lista);
            }

            private static long UnixTimestampFromDateTime(DateTime date)
            {
                // Counts ticks since 1970-01-01 without any time zone conversion; integer division
                // drops sub-second parts, so the result in milliseconds is always a whole number
                // of seconds.
                long unixTimestamp = date.Ticks - new DateTime(1970, 1, 1).Ticks;
                unixTimestamp /= TimeSpan.TicksPerSecond;

                return unixTimestamp * 1000;
            }
        }

        /// <summary>
        /// Rows with zero or positive quantity (receipts) get a bold direction cell; other rows
        /// have that cell reset to the row's default style. A new Font is created on each event.
        /// </summary>
        private void productsView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
            Font boldFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));

            // Covers only the rows added in this event, which may be a batch when the grid is
            // rebound.
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++) { 
                DataGridViewRow dr = productsView.Rows[i];

                if (Convert.ToDouble(dr.Cells["quantity"].Value) >= 0) {
                    dr.Cells["direction"].Style.Font = boldFont;
                }
                else {
                    dr.Cells["direction"].Style = dr.DefaultCellStyle;
                }
            }
        }

        private void productsView_DoubleClick(object sender, EventArgs e) {
            if (productsView.SelectedRows.Count > 0) {
                int id = Convert.ToInt32(productsView.SelectedRows[0].Cells["id"].Value);
                // The hidden type column holds the ProductQuantityType stored by fetchData, which
                // picks the editor form to open for the hidden id. Any other value does nothing.
                switch ((ProductQuantityType)Convert.ToInt32(productsView.SelectedRows[0].Cells["type"].Value)) {
                    case ProductQuantityType.INVOICE:
                        Util.HandleForm(new invoiceForm(id), this);
                        break;
                    case ProductQuantityType.DELIVERYNOTE:
                        Util.HandleForm(new DeliveryNoteControls.DeliveryNoteForm(id), this);
                        break;
                    case ProductQuantityType.RECEIVEDOC:
                        Util.HandleForm(new StockControls.receiveForm(id), this);
                        break;
                }
            }
        }
        private void closeBtn_ButtonClick(object sender, EventArgs e) {
            this.Close();
        }

        private void plotBtn_ButtonClick(object sender, EventArgs e)
        {
            // Builds a file URI to the Web folder beside the executable, turning backslashes into
            // slashes. Once loaded, the page can read its data through getData.
            WebWindow.Url = new Uri("file:///" + Application.StartupPath.Replace("\\", "/") + "/Web/plot.html");
            WebWindow.Visible = true;
        }
    }
}

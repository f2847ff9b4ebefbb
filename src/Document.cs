/*
 * Sums the item rows of a document into price totals, builds Product and Partner values from
 * database rows, defines the column layout of the in-memory table for each document kind, and
 * works out the next sequence number for each kind. The calculatePrices overloads chain into the
 * seven-argument one, which sums the item rows and applies sumRound or Constants.Round to the
 * grand total. The Set...TableAndColumns methods create the tables whose column names the other
 * methods read, such as productvalue and product_eloleg_tipus for totals, or tipus and sorszam for
 * the penztari_bizonylatok counter. The getNext... methods start from the last number that
 * Interface reports, and some fall back to scanning the year's documents. They then rebuild the
 * prefix/year/counter form with a six-digit counter. Every member is static and the class holds no
 * fields, so results depend only on arguments, Settings, Interface, Constants and the dialogs that
 * ProductFromDataRow opens.
 */
using AutoUpdaterDotNET;
using static Szamlazo.DB;
using QRCoder;
using Szamlazo.StockControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Szamlazo
{
    /// <summary>
    /// Static helper class with no fields; each method works only on its arguments and on the
    /// static Settings, Interface and Constants members and dialog forms it calls.
    /// </summary>
    internal static class Document
    {
        /// <summary>
        /// Values of a document's currencyType column; FORGALMI is 0, not the foreign-currency 1.
        /// </summary>
        public enum currencyType
        {
            FORGALMI = 0
        }

        /// <summary>
        /// Text box overload: computes the totals through the out-double overload and, only when
        /// that succeeds, writes each of the three sums in the N2 format, which shows two decimals
        /// with the current culture's group separator; under an English culture 1234.5 shows as
        /// 1,234.50. On failure the boxes keep their old text, so callers must check the return
        /// value before trusting what the boxes show.
        /// </summary>
        public static bool calculatePrices(DataTable table, bool isHUF, bool notTransfer, ref TextBox priceBox, ref TextBox taxBox, ref TextBox totalPriceBox)
        {
            double produtPrice;
            double productTaxValue;
            double totalPrice;

            // The called overload assigns all three outs on every path, zero on failure, so these
            // locals are always defined even when the boxes are left alone.
            bool returnValue = calculatePrices(table, isHUF, notTransfer, out produtPrice, out productTaxValue, out totalPrice);

            if (returnValue)
            {
                priceBox.Text = string.Format("{0:N2}", produtPrice);
                taxBox.Text = string.Format("{0:N2}", productTaxValue);
                totalPriceBox.Text = string.Format("{0:N2}", totalPrice);
            }

            return returnValue;
        }

        /// <summary>
        /// Three-total overload for callers that do not need the separate navTax sum; it computes
        /// it through the full overload and discards it.
        /// </summary>
        public static bool calculatePrices(DataTable table, bool isHUF, bool notTransfer, out double o_price, out double o_tax, out double o_totalPrice)
        {
            double navTax;

            return calculatePrices(table, isHUF, notTransfer, out o_price, out o_tax, out o_totalPrice, out navTax);
        }

        /// <summary>
        /// Sums productvalue, producttaxvalue and productsubtotal over every row not marked
        /// Deleted, plus a separate navTax sum that leaves out some negative tax rows, then rounds
        /// the grand total when isHUF is set. It returns false, with all four outs left at zero,
        /// when the rounded total's magnitude exceeds 999,999,999,999 or an OverflowException is
        /// raised. Other conversion errors, such as a FormatException from an unparsable cell, are
        /// not caught and reach the caller. An empty table returns true with all four sums at zero.
        /// </summary>
        public static bool calculatePrices(DataTable table, bool isHUF, bool notTransfer, out double o_price, out double o_tax, out double o_totalPrice, out double o_navTax)
        {
            // The outs are zeroed first so every return path, including the early false returns,
            // leaves them defined; the real sums are copied out only at the end.
            o_price = 0;
            o_tax = 0;
            o_totalPrice = 0;
            o_navTax = 0;

            // Running totals live in locals and are published only after the range check passes,
            // so a failed call never exposes partial sums.
            double price = 0;
            double productTaxValue = 0;
            double totalPrice = 0;
            double navTax = 0;

            try
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Deleted rows must be skipped because reading a field of a row in the Deleted
                    // state throws DeletedRowInaccessibleException; Added, Modified and Unchanged
                    // rows all count.
                    if (table.Rows[i].RowState != DataRowState.Deleted)
                    {
                        // When the table comes from the Set...TableAndColumns methods its columns
                        // are string-typed, so these conversions parse text with the current
                        // culture, and a DBNull or non-numeric cell throws instead of counting as
                        // zero.
                        price += Convert.ToDouble(table.Rows[i]["productvalue"]);
                        productTaxValue += Convert.ToDouble(table.Rows[i]["producttaxvalue"]);
                        totalPrice += Convert.ToDouble(table.Rows[i]["productsubtotal"]);

                        // A row's tax is left out of navTax only when all three conditions hold:
                        // the table has a product_eloleg_tipus column, its value is 1, and the tax
                        // value is negative. Short-circuiting means tables without the column,
                        // such as receiveitems, never try to read it. Example: rows with tax 27
                        // and -10, where the second has type 1, give o_tax 17 but o_navTax 27; if
                        // the second row had type 0, both sums would be 17.
                        if (!table.Columns.Contains("product_eloleg_tipus") || Convert.ToInt32(table.Rows[i]["product_eloleg_tipus"]) != 1 || Convert.ToDouble(table.Rows[i]["producttaxvalue"]) >= 0)
                        {
                            navTax += Convert.ToDouble(table.Rows[i]["producttaxvalue"]);
                        }
                    }
                }

                // Only the grand total is rounded; o_price and o_tax stay unrounded, so for a HUF
                // document the three outputs need not add up exactly.
                if (isHUF)
                {
                    // notTransfer chooses sumRound, which moves the total onto a multiple of 5,
                    // over plain Constants.Round.
                    if (notTransfer)
                    {
                        // sumRound converts to long, so a total outside the long range raises
                        // OverflowException here, which the catch below turns into a false result.
                        totalPrice = sumRound(totalPrice);
                    }
                    else
                    {
                        // When notTransfer is false, the total is rounded only by Constants.Round,
                        // with no step onto a multiple of 5.
                        totalPrice = Szamlazo.Constants.Round(totalPrice);
                    }
                }

                // The limit is checked after rounding and in both directions, so a large negative
                // total is rejected as well; exactly 999999999999 still passes.
                if (totalPrice > 999999999999.0 || totalPrice < -999999999999.0)
                {
                    return false;
                }

                o_price = price;
                o_tax = productTaxValue;
                o_totalPrice = totalPrice;
                o_navTax = navTax;

                return true;
            }
            catch (OverflowException e)
            {
                // Overflow ends the calculation as a failure, leaving the zeroed outs from the top
                // of the method; the exception object is not used.
                return false;
            }
        }

        /// <summary>
        /// Rounds a sum to the nearest multiple of 5, after first rounding it with Constants.Round
        /// and converting it to long. The last digit decides the step: 0 to 2 go to the lower ten,
        /// 3 to 7 go to the five, and 8 and 9 go up to the next ten. Negative values mirror
        /// positive ones because the C# remainder keeps the sign of the dividend and each step is
        /// multiplied by that sign. Examples: 1232 gives 1230, 1233 and 1237 both give 1235, 1238
        /// gives 1240, and -1233 gives -1235.
        /// </summary>
        public static double sumRound(double sum)
        {
            // Convert.ToInt64 rounds any remaining fraction to the nearest integer, with halves
            // going to the even neighbour, and throws OverflowException when the value does not
            // fit in a long.
            long roundSum = Convert.ToInt64(Szamlazo.Constants.Round(sum));
            // In C# the remainder of a negative number is negative or zero, for example -1233 % 10
            // is -3, so lastDigit carries the sign that the corrections below rely on.
            long lastDigit = roundSum % 10;
            long absLastDigit = Math.Abs(lastDigit);

            if (absLastDigit >= 0 && absLastDigit <= 2)
            {
                // Subtracting the signed digit moves toward zero onto the ten: 1232 - 2 = 1230,
                // and -1232 - (-2) = -1230.
                roundSum -= lastDigit;
            }
            else if (absLastDigit >= 3 && absLastDigit <= 7)
            {
                // Adds the signed distance to the five: 1233 gets +1 * (5 - 3) = +2, giving 1235;
                // 1237 gets +1 * (5 - 7) = -2, also 1235; -1233 gets -1 * 2 = -2, giving -1235.
                roundSum += Math.Sign(lastDigit) * (5 - absLastDigit);
            }
            else if (absLastDigit >= 8 && absLastDigit <= 9)
            {
                // Moves away from zero to the next ten: 1238 + 1 * (10 - 8) = 1240, and -1239 +
                // (-1) * 1 = -1240.
                roundSum += Math.Sign(lastDigit) * (10 - absLastDigit);
            }

            // The result is a whole number, so converting it back to double is exact for every
            // total within the range that calculatePrices accepts.
            return Convert.ToDouble(roundSum);
        }

        /// <summary>
        /// Builds a Product from a product row. It resolves the unit and tax ids through the lookup
        /// tables and picks the purchase or sale price by transaction type. When stock control is
        /// on and the product tracks factory numbers, a modal dialog asks for those numbers, and
        /// its result also sets the quantity. autoComment copies the row's comment; otherwise the
        /// comment is empty.
        /// </summary>
        public static Product ProductFromDataRow(DataRow productRow, DataSet unitDataSet, DataSet taxDataSet, DocumentTransactionType type, bool autoComment = false)
        {
            // Any field not assigned below keeps its default(Product) value; quantity on a
            // cancelled dialog is one such field.
            Product newProduct = default(Product);

            newProduct.id = Convert.ToInt32(productRow["id"]);
            newProduct.name = productRow["name"].ToString();
            newProduct.engname = productRow["engname"].ToString();
            // The unit id is placed into a Select filter and the first match is used; an id
            // missing from the units table makes Select return an empty array, and the [0] index
            // then throws IndexOutOfRangeException.
            newProduct.unit = unitDataSet.Tables["units"].Select("id=" + productRow["unit"].ToString())[0]["abbrev"].ToString();
            newProduct.code = productRow["code"].ToString();
            newProduct.type = Convert.ToInt32(productRow["type"]);
            newProduct.subtype = Convert.ToInt32(productRow["subtype"]);

            // The same lookup rule applies to the tax id: the taxes table must contain a row with
            // that id, and that row supplies both the rate and the tax name.
            DataRow taxDataRow = taxDataSet.Tables["taxes"].Select("id=" + productRow["tax"])[0];

            newProduct.tax = Convert.ToDouble(taxDataRow["percentage"]);
            newProduct.taxname = taxDataRow["name"].ToString();
            newProduct.importnum = productRow["importnum"].ToString();
            newProduct.productcodes_json = productRow["productcodes_json"].ToString();

            // Incoming documents price the product at its purchaseprice and every other type at
            // its sale price; for Incoming with factory numbers, the dialog below may replace this
            // value.
            if (type == DocumentTransactionType.Incoming)
            {
                newProduct.price = Convert.ToDouble(productRow["purchaseprice"]);
            }
            else
            {
                newProduct.price = Convert.ToDouble(productRow["price"]);
            }

            // Discount and group start empty for each new line; no partner discount is applied
            // here.
            newProduct.discount = 0;
            newProduct.stockType = Convert.ToInt32(productRow["stockType"]);
            newProduct.factorynums = Convert.ToInt32(productRow["factoryNums"]);
            newProduct.comment = autoComment ? productRow["comment"].ToString() : "";
            newProduct.group = "";
            // Both flags are reduced to 1 or 0 through Convert.ToBoolean, so a non-zero numeric
            // cell gives 1, while a DBNull cell throws.
            newProduct.kozv_szolg = Convert.ToBoolean(productRow["product_kozv_szolg"]) ? 1 : 0;
            newProduct.eloleg = Convert.ToBoolean(productRow["product_eloleg_tipus"]) ? 1 : 0;
            newProduct.nav_json = productRow["product_nav_json"].ToString();

            // The dialogs appear only when the stock control module is on and the row's
            // factoryNums value is non-zero; in every other case the line gets one unit and no
            // factory numbers.
            if (Settings.Module.StockControl && newProduct.factorynums != 0)
            {
                switch (type)
                {
                    case DocumentTransactionType.Outgoing:    // Kimenő bizonylat
                        {
                            factoryNumsForm factoryNumForm = new factoryNumsForm(newProduct.id, newProduct.name, true, 0);

                            // If the form has already disposed itself during construction,
                            // ShowDialog is skipped and the line is handled like a cancelled
                            // dialog. On OK the selected numbers are copied into a new array and
                            // the quantity equals their count, so three selected numbers give
                            // quantity 3.
                            if (!factoryNumForm.IsDisposed && factoryNumForm.ShowDialog() == DialogResult.OK)
                            {
                                newProduct.factorynumArray = new string[factoryNumForm.selectedFactorynum.Length];
                                factoryNumForm.selectedFactorynum.CopyTo(newProduct.factorynumArray, 0);

                                newProduct.quantity = newProduct.factorynumArray.Length;
                            }
                            else
                            {
                                // A cancelled selection leaves an empty array and does not assign
                                // quantity, so quantity keeps its default(Product) value rather
                                // than becoming 1.
                                newProduct.factorynumArray = new string[0];
                            }

                            // A form shown with ShowDialog is not disposed when it closes, so it
                            // is disposed here after its results have been copied.
                            factoryNumForm.Dispose();
                            break;
                        }
                    case DocumentTransactionType.Incoming:    // Bejövő bizonylat
                        {
                            // The entry dialog receives the current purchase price and tax rate;
                            // on OK it returns both the entered factory numbers and a purchase
                            // price that replaces the one read from the row.
                            inputFactoryNumsForm factoryNumForm = new inputFactoryNumsForm(newProduct.name, 0, newProduct.price, newProduct.tax);

                            if (factoryNumForm.ShowDialog() == DialogResult.OK)
                            {
                                // The array is sized from the count before the copy, and the
                                // quantity follows the number of entered factory numbers, so four
                                // numbers give quantity 4.
                                newProduct.factorynumArray = new string[factoryNumForm.factoryNums.Count];
                                newProduct.price = factoryNumForm.purchaseprice;
                                factoryNumForm.factoryNums.CopyTo(newProduct.factorynumArray, 0);

                                newProduct.quantity = newProduct.factorynumArray.Length;
                            }
                            else
                            {
                                // Cancel keeps the row's purchase price, sets an empty number list
                                // and leaves the default quantity.
                                newProduct.factorynumArray = new string[0];
                            }

                            factoryNumForm.Dispose();
                            break;
                        }
                    case DocumentTransactionType.Static:      // Statikus vagyonkezelési bizonylat
                        {
                            // Static documents take no factory numbers and always a single unit.
                            newProduct.factorynumArray = new string[0];
                            newProduct.quantity = 1;
                            break;
                        }
                    // Any other transaction type assigns neither the array nor the quantity, so
                    // both keep their default(Product) values.
                    default:
                        break;
                }
            }
            else
            {
                // Without factory number tracking, each new line starts with quantity 1 and an
                // empty, non-null factory number array.
                newProduct.factorynumArray = new string[0];
                newProduct.quantity = 1;
            }

            return newProduct;
        }

        /// <summary>
        /// Builds a Partner from a partner row. A DBNull id gives id 0 and an empty code; otherwise
        /// the code is the id left-padded with zeros to five characters, so 42 becomes 00042 while
        /// 123456 stays 123456. Text columns go through ToString, so DBNull becomes an empty
        /// string, but defaultdiscount and defaultpaymethod are converted directly and must hold
        /// values.
        /// </summary>
        public static Partner PartnerFromDataRow(DataRow partnerRow)
        {
            var newPartner = new Partner
            {
                id = partnerRow["id"] == DBNull.Value ? 0 : Convert.ToInt32(partnerRow["id"]),
                code = (partnerRow["id"] == DBNull.Value) ? "" : partnerRow["id"].ToString().PadLeft(5, '0'),
                name = partnerRow["name"].ToString(),
                country = partnerRow["country"].ToString(),
                area = partnerRow["areacode"].ToString(),
                city = partnerRow["city"].ToString(),
                district = partnerRow["address_kerulet"].ToString(),
                address = partnerRow["address"].ToString(),
                location = partnerRow["address_kozterulet_neve"].ToString(),
                locationType = partnerRow["address_kozterulet_jellege"].ToString(),
                lot = partnerRow["address_hazszam"].ToString(),
                building = partnerRow["address_epulet"].ToString(),
                stairway = partnerRow["address_lepcsohaz"].ToString(),
                level = partnerRow["address_szint"].ToString(),
                door = partnerRow["address_ajto"].ToString(),
                taxnum = partnerRow["taxnum"].ToString(),
                bank = partnerRow["bank"].ToString(),
                ban = partnerRow["ban"].ToString(),
                iban = partnerRow["iban"].ToString(),
                swift = partnerRow["swift"].ToString(),
                eutaxnum = partnerRow["eutaxnum"].ToString(),
                discount = Convert.ToDouble(partnerRow["defaultdiscount"]),
                paymethod = Convert.ToInt32(partnerRow["defaultpaymethod"])
            };
            return newPartner;
        }

        /// <summary>
        /// Rebuilds a Partner from the partner-prefixed snapshot columns stored on a document row,
        /// the set defined by the header layouts below. The DBNull and five-digit code rules match
        /// PartnerFromDataRow, but only the single-line address is read. The detailed address
        /// fields such as district, location and door stay unassigned, discount is always 0, and
        /// paymethod is not set.
        /// </summary>
        public static Partner PartnerFromDocument(DataRow documentRow)
        {
            var newPartner = new Partner
            {
                id = documentRow["partnerid"] == DBNull.Value ? 0 : Convert.ToInt32(documentRow["partnerid"]),
                code = (documentRow["partnerid"] == DBNull.Value) ? "" : documentRow["partnerid"].ToString().PadLeft(5, '0'),
                name = documentRow["partnername"].ToString(),
                country = documentRow["partnercountry"].ToString(),
                area = documentRow["partnerarea"].ToString(),
                city = documentRow["partnercity"].ToString(),
                address = documentRow["partneraddress"].ToString(),
                taxnum = documentRow["partnertaxnum"].ToString(),
                bank = documentRow["partnerbank"].ToString(),
                ban = documentRow["partnerban"].ToString(),
                iban = documentRow["partneriban"].ToString(),
                swift = documentRow["partnerswift"].ToString(),
                eutaxnum = documentRow["partnereutaxnum"].ToString(),
                discount = 0
            };
            return newPartner;
        }

        /// <summary>
        /// Creates the invoices header table with its columns. Each column is added by name only,
        /// so it holds strings, and values must be parsed when read. Tables.Add throws
        /// DuplicateNameException if the DataSet already has an invoices table, so this runs once
        /// per DataSet, before rows are added.
        /// </summary>
        public static void SetInvoiceDataSetTableAndColumns(DataSet invoiceDataSet)
        {
            invoiceDataSet.Tables.Add("invoices");
            invoiceDataSet.Tables["invoices"].Columns.Add("id");
            invoiceDataSet.Tables["invoices"].Columns.Add("invoicetype");
            invoiceDataSet.Tables["invoices"].Columns.Add("userid");
            // The partner-prefixed columns hold a copy of the partner's data on the document,
            // which PartnerFromDocument reads back by these exact names.
            invoiceDataSet.Tables["invoices"].Columns.Add("partnerid");
            invoiceDataSet.Tables["invoices"].Columns.Add("partnername");
            invoiceDataSet.Tables["invoices"].Columns.Add("partnercountry");
            invoiceDataSet.Tables["invoices"].Columns.Add("partnerarea");
            invoiceDataSet.Tables["invoices"].Columns.Add("partnercity");
            invoiceDataSet.Tables["invoices"].Columns.Add("partneraddress");
            invoiceDataSet.Tables["invoices"].Columns.Add("partnertaxnum");
            invoiceDataSet.Tables["invoices"].Columns.Add("partnergtaxnum");
            invoiceDataSet.Tables["invoices"].Columns.Add("partnerbank");
            invoiceDataSet.Tables["invoices"].Columns.Add("partnerban");
            invoiceDataSet.Tables["invoices"].Columns.Add("partneriban");
            invoiceDataSet.Tables["invoices"].Columns.Add("partnerswift");
            invoiceDataSet.Tables["invoices"].Columns.Add("partnereutaxnum");
            // The b-prefixed block repeats the split address parts that PartnerFromDataRow reads
            // from a partner row, from baddress_kerulet to baddress_ajto, alongside the
            // single-line baddress.
            invoiceDataSet.Tables["invoices"].Columns.Add("bname");
            invoiceDataSet.Tables["invoices"].Columns.Add("bcountry");
            invoiceDataSet.Tables["invoices"].Columns.Add("barea");
            invoiceDataSet.Tables["invoices"].Columns.Add("bcity");
            invoiceDataSet.Tables["invoices"].Columns.Add("baddress");
            invoiceDataSet.Tables["invoices"].Columns.Add("baddress_kerulet");
            invoiceDataSet.Tables["invoices"].Columns.Add("baddress_kozterulet_neve");
            invoiceDataSet.Tables["invoices"].Columns.Add("baddress_kozterulet_jellege");
            invoiceDataSet.Tables["invoices"].Columns.Add("baddress_hazszam");
            invoiceDataSet.Tables["invoices"].Columns.Add("baddress_epulet");
            invoiceDataSet.Tables["invoices"].Columns.Add("baddress_lepcsohaz");
            invoiceDataSet.Tables["invoices"].Columns.Add("baddress_szint");
            invoiceDataSet.Tables["invoices"].Columns.Add("baddress_ajto");
            invoiceDataSet.Tables["invoices"].Columns.Add("bphone");
            invoiceDataSet.Tables["invoices"].Columns.Add("bfax");
            invoiceDataSet.Tables["invoices"].Columns.Add("bemail");
            invoiceDataSet.Tables["invoices"].Columns.Add("bpermnum");
            invoiceDataSet.Tables["invoices"].Columns.Add("btaxnum2");
            invoiceDataSet.Tables["invoices"].Columns.Add("btaxnum");
            invoiceDataSet.Tables["invoices"].Columns.Add("bbank");
            invoiceDataSet.Tables["invoices"].Columns.Add("bban");
            invoiceDataSet.Tables["invoices"].Columns.Add("biban");
            invoiceDataSet.Tables["invoices"].Columns.Add("bswift");
            invoiceDataSet.Tables["invoices"].Columns.Add("bkata");
            invoiceDataSet.Tables["invoices"].Columns.Add("balanyiadomentes");
            invoiceDataSet.Tables["invoices"].Columns.Add("b_egyeni_vallalkozo");
            invoiceDataSet.Tables["invoices"].Columns.Add("b_ev_nyilv_tart_szam");
            invoiceDataSet.Tables["invoices"].Columns.Add("b_ev_neve");
            invoiceDataSet.Tables["invoices"].Columns.Add("beutaxnum");
            // invoicenum is the column getNextInvoiceNum matches with LIKE when Interface reports
            // no last number, and invoicedate below is the column it sorts on.
            invoiceDataSet.Tables["invoices"].Columns.Add("invoicenum");
            invoiceDataSet.Tables["invoices"].Columns.Add("ordernum");
            invoiceDataSet.Tables["invoices"].Columns.Add("paydate");
            invoiceDataSet.Tables["invoices"].Columns.Add("completedate");
            invoiceDataSet.Tables["invoices"].Columns.Add("invoicedate");
            invoiceDataSet.Tables["invoices"].Columns.Add("paymethod");
            invoiceDataSet.Tables["invoices"].Columns.Add("locked");
            invoiceDataSet.Tables["invoices"].Columns.Add("storno");
            invoiceDataSet.Tables["invoices"].Columns.Add("price");
            invoiceDataSet.Tables["invoices"].Columns.Add("taxvalue");
            invoiceDataSet.Tables["invoices"].Columns.Add("totalprice");
            invoiceDataSet.Tables["invoices"].Columns.Add("currency");
            invoiceDataSet.Tables["invoices"].Columns.Add("currencyType");
            invoiceDataSet.Tables["invoices"].Columns.Add("currencyValue");
            invoiceDataSet.Tables["invoices"].Columns.Add("comment");
            invoiceDataSet.Tables["invoices"].Columns.Add("printcount");
            invoiceDataSet.Tables["invoices"].Columns.Add("stornoed");
            invoiceDataSet.Tables["invoices"].Columns.Add("footinfo");
            invoiceDataSet.Tables["invoices"].Columns.Add("stocktransfer");
            invoiceDataSet.Tables["invoices"].Columns.Add("deliverynum");
            invoiceDataSet.Tables["invoices"].Columns.Add("bilanguage");
            invoiceDataSet.Tables["invoices"].Columns.Add("nav_json");
            invoiceDataSet.Tables["invoices"].Columns.Add("nav_print");
            invoiceDataSet.Tables["invoices"].Columns.Add("paid");
            invoiceDataSet.Tables["invoices"].Columns.Add("nosza_ignore");
            invoiceDataSet.Tables["invoices"].Columns.Add("nosza_done");
            invoiceDataSet.Tables["invoices"].Columns.Add("nosza_request_id");
            invoiceDataSet.Tables["invoices"].Columns.Add("nosza_transaction_id");
            invoiceDataSet.Tables["invoices"].Columns.Add("nosza_received_date");
            invoiceDataSet.Tables["invoices"].Columns.Add("nosza_status");
            invoiceDataSet.Tables["invoices"].Columns.Add("nosza_error_code");
            invoiceDataSet.Tables["invoices"].Columns.Add("nosza_message");
            invoiceDataSet.Tables["invoices"].Columns.Add("nosza_nav_reply");
            invoiceDataSet.Tables["invoices"].Columns.Add("version");
            invoiceDataSet.Tables["invoices"].Columns.Add("advance");
        }

        /// <summary>
        /// Creates the invoice items table. calculatePrices sums its productvalue, producttaxvalue
        /// and productsubtotal columns and tests its product_eloleg_tipus column, and invoiceid
        /// ties each line to its header row. As with the header, the table can be added only once
        /// per DataSet.
        /// </summary>
        public static void SetItemsDataSetTableAndColumns(DataSet itemsDataSet)
        {
            itemsDataSet.Tables.Add("items");
            itemsDataSet.Tables["items"].Columns.Add("invoiceid");
            itemsDataSet.Tables["items"].Columns.Add("productid");
            itemsDataSet.Tables["items"].Columns.Add("entryid");
            // Setting AutoIncrement on this column changes its type from string to Int32; with
            // seed 1 and step 1, rows added to this table instance get entryid 1, 2, 3 and so on.
            itemsDataSet.Tables["items"].Columns["entryid"].AutoIncrement = true;
            itemsDataSet.Tables["items"].Columns["entryid"].AutoIncrementSeed = 1;
            itemsDataSet.Tables["items"].Columns["entryid"].AutoIncrementStep = 1;
            itemsDataSet.Tables["items"].Columns.Add("productcode");
            itemsDataSet.Tables["items"].Columns.Add("producttype");
            itemsDataSet.Tables["items"].Columns.Add("productsubtype");
            itemsDataSet.Tables["items"].Columns.Add("productname");
            itemsDataSet.Tables["items"].Columns.Add("productengname");
            itemsDataSet.Tables["items"].Columns.Add("productunit");
            itemsDataSet.Tables["items"].Columns.Add("unitOfMeasure");
            // New item rows take OWN as unitOfMeasure unless a value is set explicitly.
            itemsDataSet.Tables["items"].Columns["unitOfMeasure"].DefaultValue = "OWN";
            itemsDataSet.Tables["items"].Columns.Add("productprice");
            itemsDataSet.Tables["items"].Columns.Add("producttax");
            itemsDataSet.Tables["items"].Columns.Add("producttaxname");
            itemsDataSet.Tables["items"].Columns.Add("productquantity");
            itemsDataSet.Tables["items"].Columns.Add("productdiscount");
            itemsDataSet.Tables["items"].Columns.Add("productimportnum");
            itemsDataSet.Tables["items"].Columns.Add("productcodes_json");
            itemsDataSet.Tables["items"].Columns.Add("productstocktype");
            itemsDataSet.Tables["items"].Columns.Add("productfactorynums");
            itemsDataSet.Tables["items"].Columns.Add("productfactorynum");
            itemsDataSet.Tables["items"].Columns.Add("producttaxvalue");
            itemsDataSet.Tables["items"].Columns.Add("productvalue");
            itemsDataSet.Tables["items"].Columns.Add("producttaxprice");
            itemsDataSet.Tables["items"].Columns.Add("productsubtotal");
            itemsDataSet.Tables["items"].Columns.Add("productcomment");
            itemsDataSet.Tables["items"].Columns.Add("productgroup");
            itemsDataSet.Tables["items"].Columns.Add("product_kozv_szolg");
            itemsDataSet.Tables["items"].Columns.Add("product_eloleg_tipus");
            itemsDataSet.Tables["items"].Columns.Add("product_nav_json");
            itemsDataSet.Tables["items"].Columns.Add("nav_print");
            itemsDataSet.Tables["items"].Columns.Add("producttaxvatratetype");
            itemsDataSet.Tables["items"].Columns.Add("linenumber");
        }

        /// <summary>
        /// Creates the receivedocs header table; getNextReceiveDocNum matches on receivedocnum and
        /// sorts on receivedate. Unlike the invoice header, it has no ordernum, paydate or split
        /// b-address columns.
        /// </summary>
        public static void SetReceivedocDataSetTableAndColumns(DataSet receivedocDataSet)
        {
            receivedocDataSet.Tables.Add("receivedocs");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("id");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("userid");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("partnerid");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("partnername");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("partnercountry");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("partnerarea");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("partnercity");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("partneraddress");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("partnertaxnum");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("partnerbank");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("partnerban");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("partneriban");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("partnerswift");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("partnereutaxnum");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("bname");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("bcountry");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("barea");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("bcity");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("baddress");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("bphone");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("bfax");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("bemail");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("bpermnum");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("btaxnum2");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("btaxnum");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("bbank");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("bban");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("biban");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("bswift");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("beutaxnum");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("invoicenum");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("receivedocnum");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("completedate");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("receivedate");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("paymethod");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("storno");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("price");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("taxvalue");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("totalprice");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("currency");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("currencyType");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("currencyValue");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("comment");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("printcount");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("stornoed");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("footinfo");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("bilanguage");
            receivedocDataSet.Tables["receivedocs"].Columns.Add("locked");
        }

        /// <summary>
        /// Creates the receiveitems table. It has no productdiscount, producttype or
        /// product_eloleg_tipus columns, so calculatePrices puts every tax value of these lines
        /// into navTax.
        /// </summary>
        public static void SetReceiveItemsDataSetTableAndColumns(DataSet itemsDataSet)
        {
            itemsDataSet.Tables.Add("receiveitems");
            itemsDataSet.Tables["receiveitems"].Columns.Add("receivedocid");
            itemsDataSet.Tables["receiveitems"].Columns.Add("productid");
            itemsDataSet.Tables["receiveitems"].Columns.Add("entryid");
            // Same Int32 auto-increment key as the invoice items, starting at 1 in each newly
            // created table.
            itemsDataSet.Tables["receiveitems"].Columns["entryid"].AutoIncrement = true;
            itemsDataSet.Tables["receiveitems"].Columns["entryid"].AutoIncrementSeed = 1;
            itemsDataSet.Tables["receiveitems"].Columns["entryid"].AutoIncrementStep = 1;
            itemsDataSet.Tables["receiveitems"].Columns.Add("productcode");
            itemsDataSet.Tables["receiveitems"].Columns.Add("productname");
            itemsDataSet.Tables["receiveitems"].Columns.Add("productengname");
            itemsDataSet.Tables["receiveitems"].Columns.Add("productstocktype");
            itemsDataSet.Tables["receiveitems"].Columns.Add("productfactorynums");
            itemsDataSet.Tables["receiveitems"].Columns.Add("productfactorynum");
            itemsDataSet.Tables["receiveitems"].Columns.Add("productunit");
            itemsDataSet.Tables["receiveitems"].Columns.Add("productprice");
            itemsDataSet.Tables["receiveitems"].Columns.Add("producttax");
            itemsDataSet.Tables["receiveitems"].Columns.Add("producttaxname");
            itemsDataSet.Tables["receiveitems"].Columns.Add("productquantity");
            itemsDataSet.Tables["receiveitems"].Columns.Add("productimportnum");
            itemsDataSet.Tables["receiveitems"].Columns.Add("producttaxvalue");
            itemsDataSet.Tables["receiveitems"].Columns.Add("productvalue");
            itemsDataSet.Tables["receiveitems"].Columns.Add("producttaxprice");
            itemsDataSet.Tables["receiveitems"].Columns.Add("productsubtotal");
            itemsDataSet.Tables["receiveitems"].Columns.Add("productcomment");
            itemsDataSet.Tables["receiveitems"].Columns.Add("productgroup");
        }

        /// <summary>
        /// Creates the priceoffers header table; getNextPriceOfferNum matches on offernum and sorts
        /// on offerdate. Among these header layouts, deadlinedate appears only here, and status
        /// only here and on proformas.
        /// </summary>
        public static void SetPriceofferDataSetTableAndColumns(DataSet offerDataSet)
        {
            offerDataSet.Tables.Add("priceoffers");
            offerDataSet.Tables["priceoffers"].Columns.Add("id");
            offerDataSet.Tables["priceoffers"].Columns.Add("userid");
            offerDataSet.Tables["priceoffers"].Columns.Add("partnerid");
            offerDataSet.Tables["priceoffers"].Columns.Add("partnername");
            offerDataSet.Tables["priceoffers"].Columns.Add("partnercountry");
            offerDataSet.Tables["priceoffers"].Columns.Add("partnerarea");
            offerDataSet.Tables["priceoffers"].Columns.Add("partnercity");
            offerDataSet.Tables["priceoffers"].Columns.Add("partneraddress");
            offerDataSet.Tables["priceoffers"].Columns.Add("partnertaxnum");
            offerDataSet.Tables["priceoffers"].Columns.Add("partnerbank");
            offerDataSet.Tables["priceoffers"].Columns.Add("partnerban");
            offerDataSet.Tables["priceoffers"].Columns.Add("partneriban");
            offerDataSet.Tables["priceoffers"].Columns.Add("partnerswift");
            offerDataSet.Tables["priceoffers"].Columns.Add("partnereutaxnum");
            offerDataSet.Tables["priceoffers"].Columns.Add("bname");
            offerDataSet.Tables["priceoffers"].Columns.Add("bcountry");
            offerDataSet.Tables["priceoffers"].Columns.Add("barea");
            offerDataSet.Tables["priceoffers"].Columns.Add("bcity");
            offerDataSet.Tables["priceoffers"].Columns.Add("baddress");
            offerDataSet.Tables["priceoffers"].Columns.Add("bphone");
            offerDataSet.Tables["priceoffers"].Columns.Add("bfax");
            offerDataSet.Tables["priceoffers"].Columns.Add("bemail");
            offerDataSet.Tables["priceoffers"].Columns.Add("bpermnum");
            offerDataSet.Tables["priceoffers"].Columns.Add("btaxnum2");
            offerDataSet.Tables["priceoffers"].Columns.Add("btaxnum");
            offerDataSet.Tables["priceoffers"].Columns.Add("bbank");
            offerDataSet.Tables["priceoffers"].Columns.Add("bban");
            offerDataSet.Tables["priceoffers"].Columns.Add("biban");
            offerDataSet.Tables["priceoffers"].Columns.Add("bswift");
            offerDataSet.Tables["priceoffers"].Columns.Add("beutaxnum");
            offerDataSet.Tables["priceoffers"].Columns.Add("offernum");
            offerDataSet.Tables["priceoffers"].Columns.Add("offerdate");
            offerDataSet.Tables["priceoffers"].Columns.Add("deadlinedate");
            offerDataSet.Tables["priceoffers"].Columns.Add("paymethod");
            offerDataSet.Tables["priceoffers"].Columns.Add("price");
            offerDataSet.Tables["priceoffers"].Columns.Add("taxvalue");
            offerDataSet.Tables["priceoffers"].Columns.Add("totalprice");
            offerDataSet.Tables["priceoffers"].Columns.Add("currency");
            offerDataSet.Tables["priceoffers"].Columns.Add("currencyType");
            offerDataSet.Tables["priceoffers"].Columns.Add("currencyValue");
            offerDataSet.Tables["priceoffers"].Columns.Add("comment");
            offerDataSet.Tables["priceoffers"].Columns.Add("footinfo");
            offerDataSet.Tables["priceoffers"].Columns.Add("printcount");
            offerDataSet.Tables["priceoffers"].Columns.Add("status");
            offerDataSet.Tables["priceoffers"].Columns.Add("bilanguage");
            offerDataSet.Tables["priceoffers"].Columns.Add("locked");
        }

        /// <summary>
        /// Creates the offeritems table, linked to its header through offerid. It has the same
        /// product columns as the invoice items apart from unitOfMeasure, nav_print,
        /// producttaxvatratetype and linenumber.
        /// </summary>
        public static void SetOfferItemsDataSetTableAndColumns(DataSet itemsDataSet)
        {
            itemsDataSet.Tables.Add("offeritems");
            itemsDataSet.Tables["offeritems"].Columns.Add("offerid");
            itemsDataSet.Tables["offeritems"].Columns.Add("productid");
            itemsDataSet.Tables["offeritems"].Columns.Add("entryid");
            // entryid becomes an Int32 counter from 1, as in the other item tables.
            itemsDataSet.Tables["offeritems"].Columns["entryid"].AutoIncrement = true;
            itemsDataSet.Tables["offeritems"].Columns["entryid"].AutoIncrementSeed = 1;
            itemsDataSet.Tables["offeritems"].Columns["entryid"].AutoIncrementStep = 1;
            itemsDataSet.Tables["offeritems"].Columns.Add("productcode");
            itemsDataSet.Tables["offeritems"].Columns.Add("producttype");
            itemsDataSet.Tables["offeritems"].Columns.Add("productsubtype");
            itemsDataSet.Tables["offeritems"].Columns.Add("productname");
            itemsDataSet.Tables["offeritems"].Columns.Add("productengname");
            itemsDataSet.Tables["offeritems"].Columns.Add("productunit");
            itemsDataSet.Tables["offeritems"].Columns.Add("productprice");
            itemsDataSet.Tables["offeritems"].Columns.Add("producttax");
            itemsDataSet.Tables["offeritems"].Columns.Add("producttaxname");
            itemsDataSet.Tables["offeritems"].Columns.Add("productquantity");
            itemsDataSet.Tables["offeritems"].Columns.Add("productdiscount");
            itemsDataSet.Tables["offeritems"].Columns.Add("productimportnum");
            itemsDataSet.Tables["offeritems"].Columns.Add("productcodes_json");
            itemsDataSet.Tables["offeritems"].Columns.Add("productstocktype");
            itemsDataSet.Tables["offeritems"].Columns.Add("productfactorynums");
            itemsDataSet.Tables["offeritems"].Columns.Add("productfactorynum");
            itemsDataSet.Tables["offeritems"].Columns.Add("producttaxvalue");
            itemsDataSet.Tables["offeritems"].Columns.Add("productvalue");
            itemsDataSet.Tables["offeritems"].Columns.Add("producttaxprice");
            itemsDataSet.Tables["offeritems"].Columns.Add("productsubtotal");
            itemsDataSet.Tables["offeritems"].Columns.Add("productcomment");
            itemsDataSet.Tables["offeritems"].Columns.Add("productgroup");
            itemsDataSet.Tables["offeritems"].Columns.Add("product_kozv_szolg");
            itemsDataSet.Tables["offeritems"].Columns.Add("product_eloleg_tipus");
            itemsDataSet.Tables["offeritems"].Columns.Add("product_nav_json");
        }

        /// <summary>
        /// Creates the deliverynotes header table; getNextDeliveryNoteNum matches on deliverynum
        /// and sorts on deliverydate, while invoicenum and ordernum let a note carry those numbers
        /// as well.
        /// </summary>
        public static void SetDeliverynoteDataSetTableAndColumns(DataSet deliveryDataSet)
        {
            deliveryDataSet.Tables.Add("deliverynotes");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("id");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("userid");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("partnerid");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("partnername");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("partnercountry");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("partnerarea");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("partnercity");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("partneraddress");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("partnertaxnum");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("partnerbank");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("partnerban");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("partneriban");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("partnerswift");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("partnereutaxnum");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("bname");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("bcountry");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("barea");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("bcity");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("baddress");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("bphone");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("bfax");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("bemail");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("bpermnum");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("btaxnum2");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("btaxnum");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("bbank");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("bban");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("biban");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("bswift");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("beutaxnum");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("deliverynum");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("invoicenum");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("ordernum");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("deliverydate");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("transportdate");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("price");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("taxvalue");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("totalprice");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("currency");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("currencyType");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("currencyValue");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("comment");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("printcount");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("footinfo");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("storno");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("stornoed");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("bilanguage");
            deliveryDataSet.Tables["deliverynotes"].Columns.Add("locked");
        }

        /// <summary>
        /// Creates the deliveryitems table, column for column the same as offeritems except that
        /// deliveryid links each line to its header.
        /// </summary>
        public static void SetDeliveryItemsDataSetTableAndColumns(DataSet itemsDataSet)
        {
            itemsDataSet.Tables.Add("deliveryitems");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("deliveryid");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productid");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("entryid");
            itemsDataSet.Tables["deliveryitems"].Columns["entryid"].AutoIncrement = true;
            itemsDataSet.Tables["deliveryitems"].Columns["entryid"].AutoIncrementSeed = 1;
            itemsDataSet.Tables["deliveryitems"].Columns["entryid"].AutoIncrementStep = 1;
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productcode");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("producttype");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productsubtype");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productname");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productengname");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productunit");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productprice");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("producttax");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("producttaxname");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productquantity");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productdiscount");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productimportnum");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productcodes_json");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productstocktype");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productfactorynums");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productfactorynum");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("producttaxvalue");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productvalue");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("producttaxprice");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productsubtotal");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productcomment");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("productgroup");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("product_kozv_szolg");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("product_eloleg_tipus");
            itemsDataSet.Tables["deliveryitems"].Columns.Add("product_nav_json");
        }

        /// <summary>
        /// Creates the proformas header table; like priceoffers, it has no storno or stornoed
        /// columns. getNextProFormaNum does not scan it and works only from the last number that
        /// Interface reports.
        /// </summary>
        public static void SetProFormaDataSetTableAndColumns(DataSet proformaDataSet)
        {
            proformaDataSet.Tables.Add("proformas");
            proformaDataSet.Tables["proformas"].Columns.Add("id");
            proformaDataSet.Tables["proformas"].Columns.Add("userid");
            proformaDataSet.Tables["proformas"].Columns.Add("partnerid");
            proformaDataSet.Tables["proformas"].Columns.Add("partnername");
            proformaDataSet.Tables["proformas"].Columns.Add("partnercountry");
            proformaDataSet.Tables["proformas"].Columns.Add("partnerarea");
            proformaDataSet.Tables["proformas"].Columns.Add("partnercity");
            proformaDataSet.Tables["proformas"].Columns.Add("partneraddress");
            proformaDataSet.Tables["proformas"].Columns.Add("partnertaxnum");
            proformaDataSet.Tables["proformas"].Columns.Add("partnerbank");
            proformaDataSet.Tables["proformas"].Columns.Add("partnerban");
            proformaDataSet.Tables["proformas"].Columns.Add("partneriban");
            proformaDataSet.Tables["proformas"].Columns.Add("partnerswift");
            proformaDataSet.Tables["proformas"].Columns.Add("partnereutaxnum");
            proformaDataSet.Tables["proformas"].Columns.Add("bname");
            proformaDataSet.Tables["proformas"].Columns.Add("bcountry");
            proformaDataSet.Tables["proformas"].Columns.Add("barea");
            proformaDataSet.Tables["proformas"].Columns.Add("bcity");
            proformaDataSet.Tables["proformas"].Columns.Add("baddress");
            proformaDataSet.Tables["proformas"].Columns.Add("bphone");
            proformaDataSet.Tables["proformas"].Columns.Add("bfax");
            proformaDataSet.Tables["proformas"].Columns.Add("bemail");
            proformaDataSet.Tables["proformas"].Columns.Add("bpermnum");
            proformaDataSet.Tables["proformas"].Columns.Add("btaxnum2");
            proformaDataSet.Tables["proformas"].Columns.Add("btaxnum");
            proformaDataSet.Tables["proformas"].Columns.Add("bbank");
            proformaDataSet.Tables["proformas"].Columns.Add("bban");
            proformaDataSet.Tables["proformas"].Columns.Add("biban");
            proformaDataSet.Tables["proformas"].Columns.Add("bswift");
            proformaDataSet.Tables["proformas"].Columns.Add("beutaxnum");
            proformaDataSet.Tables["proformas"].Columns.Add("proformanum");
            proformaDataSet.Tables["proformas"].Columns.Add("ordernum");
            proformaDataSet.Tables["proformas"].Columns.Add("proformadate");
            proformaDataSet.Tables["proformas"].Columns.Add("paydate");
            proformaDataSet.Tables["proformas"].Columns.Add("paymethod");
            proformaDataSet.Tables["proformas"].Columns.Add("price");
            proformaDataSet.Tables["proformas"].Columns.Add("taxvalue");
            proformaDataSet.Tables["proformas"].Columns.Add("totalprice");
            proformaDataSet.Tables["proformas"].Columns.Add("currency");
            proformaDataSet.Tables["proformas"].Columns.Add("currencyType");
            proformaDataSet.Tables["proformas"].Columns.Add("currencyValue");
            proformaDataSet.Tables["proformas"].Columns.Add("comment");
            proformaDataSet.Tables["proformas"].Columns.Add("footinfo");
            proformaDataSet.Tables["proformas"].Columns.Add("printcount");
            proformaDataSet.Tables["proformas"].Columns.Add("status");
            proformaDataSet.Tables["proformas"].Columns.Add("bilanguage");
            proformaDataSet.Tables["proformas"].Columns.Add("locked");
        }

        /// <summary>
        /// Creates the proformaitems table, with the same product columns as offeritems and
        /// proformaid as the header key.
        /// </summary>
        public static void SetProFormaItemsDataSetTableAndColumns(DataSet itemsDataSet)
        {
            itemsDataSet.Tables.Add("proformaitems");
            itemsDataSet.Tables["proformaitems"].Columns.Add("proformaid");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productid");
            itemsDataSet.Tables["proformaitems"].Columns.Add("entryid");
            itemsDataSet.Tables["proformaitems"].Columns["entryid"].AutoIncrement = true;
            itemsDataSet.Tables["proformaitems"].Columns["entryid"].AutoIncrementSeed = 1;
            itemsDataSet.Tables["proformaitems"].Columns["entryid"].AutoIncrementStep = 1;
            itemsDataSet.Tables["proformaitems"].Columns.Add("productcode");
            itemsDataSet.Tables["proformaitems"].Columns.Add("producttype");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productsubtype");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productname");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productengname");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productunit");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productprice");
            itemsDataSet.Tables["proformaitems"].Columns.Add("producttax");
            itemsDataSet.Tables["proformaitems"].Columns.Add("producttaxname");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productquantity");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productdiscount");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productimportnum");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productcodes_json");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productstocktype");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productfactorynums");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productfactorynum");
            itemsDataSet.Tables["proformaitems"].Columns.Add("producttaxvalue");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productvalue");
            itemsDataSet.Tables["proformaitems"].Columns.Add("producttaxprice");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productsubtotal");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productcomment");
            itemsDataSet.Tables["proformaitems"].Columns.Add("productgroup");
            itemsDataSet.Tables["proformaitems"].Columns.Add("product_kozv_szolg");
            itemsDataSet.Tables["proformaitems"].Columns.Add("product_eloleg_tipus");
            itemsDataSet.Tables["proformaitems"].Columns.Add("product_nav_json");
        }

        /// <summary>
        /// Creates the penztari_bizonylatok header table. getNextPenztariBizonylatSorszam selects
        /// on tipus and reads sorszam from this table, so both names must stay as they are. Its
        /// partner columns use their own names rather than the partner-prefixed set of the other
        /// headers.
        /// </summary>
        public static void SetPenztariBizonylatDataSetTableAndColumn(DataSet penztariBizonylatDataSet)
        {
            penztariBizonylatDataSet.Tables.Add("penztari_bizonylatok");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("id");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("partnerid");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("partnernev");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("partnerorszag");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("partnerirsz");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("partnervaros");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("partnercim");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("partneradoszam");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("bizonylat_kelte");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("sorszam");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("osszeg");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("mellekletek");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("penztarnaplo_jel");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("munkanaplo_jel");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("penztarid");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("penztarnev");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("storno");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("stornoed");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("tipus");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("deviza_arfolyam");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("atadas_penztarid");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("atadas_penztarnev");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("megjegyzes");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("bname");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("bcountry");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("barea");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("bcity");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("baddress");
            penztariBizonylatDataSet.Tables["penztari_bizonylatok"].Columns.Add("btaxnum");
        }

        /// <summary>
        /// Creates the penztari_bizonylat_tetelek items table, linked by penztari_bizonylat_id,
        /// with an Int32 auto-increment entryid from 1. It has none of the product columns that
        /// calculatePrices reads.
        /// </summary>
        public static void SetPenztariBizonylatTetelekDataSetTableAndColumn(DataSet itemsDataSet)
        {
            itemsDataSet.Tables.Add("penztari_bizonylat_tetelek");
            itemsDataSet.Tables["penztari_bizonylat_tetelek"].Columns.Add("penztari_bizonylat_id");
            itemsDataSet.Tables["penztari_bizonylat_tetelek"].Columns.Add("entryid");
            itemsDataSet.Tables["penztari_bizonylat_tetelek"].Columns["entryid"].AutoIncrement = true;
            itemsDataSet.Tables["penztari_bizonylat_tetelek"].Columns["entryid"].AutoIncrementSeed = 1;
            itemsDataSet.Tables["penztari_bizonylat_tetelek"].Columns["entryid"].AutoIncrementStep = 1;
            itemsDataSet.Tables["penztari_bizonylat_tetelek"].Columns.Add("jogcim");
            itemsDataSet.Tables["penztari_bizonylat_tetelek"].Columns.Add("bizonylatszam");
            itemsDataSet.Tables["penztari_bizonylat_tetelek"].Columns.Add("szovegid");
            itemsDataSet.Tables["penztari_bizonylat_tetelek"].Columns.Add("szoveg");
            itemsDataSet.Tables["penztari_bizonylat_tetelek"].Columns.Add("osszeg");
        }

        /// <summary>
        /// Adds the phone item columns to an existing table instead of creating one inside a
        /// DataSet, so the caller owns the table and its name. There is no auto-increment key and
        /// no product_eloleg_tipus column. productvalue, producttaxvalue and productsubtotal are
        /// present, which are the columns calculatePrices needs.
        /// </summary>
        public static void SetPhoneItemsDataTableColumns(DataTable phoneItemsDataTable)
        {
            phoneItemsDataTable.Columns.Add("id");
            phoneItemsDataTable.Columns.Add("partnerid");
            phoneItemsDataTable.Columns.Add("phoneid");
            phoneItemsDataTable.Columns.Add("phone_item_type");

            phoneItemsDataTable.Columns.Add("productid");
            phoneItemsDataTable.Columns.Add("productname");
            phoneItemsDataTable.Columns.Add("productcode");
            phoneItemsDataTable.Columns.Add("productprice");
            phoneItemsDataTable.Columns.Add("productdiscount");
            phoneItemsDataTable.Columns.Add("productunit");
            phoneItemsDataTable.Columns.Add("productquantity");
            phoneItemsDataTable.Columns.Add("producttax");
            phoneItemsDataTable.Columns.Add("producttaxname");
            phoneItemsDataTable.Columns.Add("productimportnum");
            phoneItemsDataTable.Columns.Add("productcomment");
            phoneItemsDataTable.Columns.Add("productengname");
            phoneItemsDataTable.Columns.Add("producttaxvalue");
            phoneItemsDataTable.Columns.Add("productvalue");
            phoneItemsDataTable.Columns.Add("producttaxprice");
            phoneItemsDataTable.Columns.Add("productsubtotal");
        }

        /// <summary>
        /// A document number without its configured prefix and slash, as its last number is stored:
        /// "A2/2026/000001" with prefix "A2" gives "2026/000001".
        /// </summary>
        public static string numWithoutPrefix(string num, string prefix)
        {
            // The prefix is removed only when a slash follows it, so prefix A2 leaves
            // A22/YYYY/000001 unchanged, and a number without the prefix and slash comes back as
            // it is.
            return num.StartsWith(prefix + "/") ? num.Substring(prefix.Length + 1) : num;
        }

        /// <summary>
        /// Returns the next invoice number in prefix/year/counter form, or an empty string when a
        /// lookup fails or the proposed number already exists, so callers must treat an empty
        /// result as failure. It starts from the last number that Interface reports and scans this
        /// year's invoices only when that is empty. The prefix always comes from the current
        /// settings, not from the previous number, and an empty prefix drops both the prefix and
        /// its slash.
        /// </summary>
        public static string getNextInvoiceNum(string thisYear)
        {
            string invoicenum = "";

            if (!Interface.getLastInvoiceNum(out invoicenum))
            {
                return "";
            }

            // An empty last number means none is stored, so the newest of this year's invoices by
            // invoicedate is used instead.
            if (invoicenum == "")
            {
                DataSet invoicesDataSet = new DataSet();

                if (!Interface.readInvoices(invoicesDataSet, thisYear))
                {
                    return "";
                }

                // The LIKE pattern matches any invoicenum that contains the year followed by a
                // slash anywhere in it. Rows are ordered by invoicedate, not by counter, so the
                // first row is the one with the latest date.
                DataRow[] invoicesDataRows = invoicesDataSet.Tables["invoices"].Select("invoicenum LIKE '%" + thisYear + "/%'", "invoicedate DESC");

                if (invoicesDataRows.Length == 0)
                {
                    // With no invoice this year, the counter starts at 000001, giving
                    // A2/YYYY/000001 for prefix A2, and that number is still checked against the
                    // stored ones.
                    string newinvoicenum = (Settings.Invoice.Prefix != "" ? Settings.Invoice.Prefix + "/" : "") + thisYear + "/000001";

                    if (!Interface.invoiceNumExists(newinvoicenum))
                    {
                        return newinvoicenum;
                    }

                    return "";
                }

                invoicenum = invoicesDataRows[0]["invoicenum"].ToString();
            }

            // The year is read as the four characters just before the last slash, so the number
            // needs at least four characters there; a number with no slash gives index -1, and the
            // Substring call throws ArgumentOutOfRangeException.
            int lastSlashIndex = invoicenum.LastIndexOf('/');

            // A last number from another year restarts the counter, so a stored A2/XXXX/000123
            // with a year other than thisYear becomes A2 plus thisYear plus /000001.
            if (invoicenum.Substring(lastSlashIndex - 4, 4) != thisYear)
            {
                invoicenum = (Settings.Invoice.Prefix != "" ? Settings.Invoice.Prefix + "/" : "") + thisYear + "/000001";
            }
            else
            {
                // The counter is everything after the last slash, and Int32.Parse throws
                // FormatException if it is not numeric. Example: 000041 parses to 41, becomes 42
                // and is padded back to 000042; PadLeft never truncates, so 999999 becomes the
                // seven-digit 1000000.
                string realnum = invoicenum.Substring(lastSlashIndex + 1);
                int num = Int32.Parse(realnum);

                num++;
                realnum = num.ToString().PadLeft(6, '0');
                invoicenum = (Settings.Invoice.Prefix != "" ? Settings.Invoice.Prefix + "/" : "") + thisYear + "/" + realnum;
            }

            // If the computed number already exists, an empty string is returned rather than
            // another candidate.
            if (!Interface.invoiceNumExists(invoicenum))
            {
                return invoicenum;
            }

            return "";
        }

        /// <summary>
        /// Works like getNextInvoiceNum, using the receive document prefix, receivedocnum and
        /// receivedate. It returns the computed number without checking whether it already exists,
        /// and this includes the first number of the year.
        /// </summary>
        public static string getNextReceiveDocNum(string thisYear)
        {
            string receivedocnum = "";

            if (!Interface.getLastReceiveDocNum(out receivedocnum))
            {
                return "";
            }

            if (receivedocnum == "")
            {
                DataSet receivedocsDataSet = new DataSet();

                if (!Interface.readReceiveDocs(receivedocsDataSet, thisYear))
                {
                    return "";
                }

                // The newest row by receivedate supplies the last number when Interface has none
                // stored.
                DataRow[] receivedocsDataRows = receivedocsDataSet.Tables["receivedocs"].Select("receivedocnum LIKE '%" + thisYear + "/%'", "receivedate DESC");

                if (receivedocsDataRows.Length == 0)
                {
                    return (Settings.ReceiveDoc.Prefix != "" ? Settings.ReceiveDoc.Prefix + "/" : "") + thisYear + "/000001";
                }

                receivedocnum = receivedocsDataRows[0]["receivedocnum"].ToString();
            }

            int lastSlashIndex = receivedocnum.LastIndexOf('/');

            // Same year test and restart rule as for invoices: a different four-character year
            // before the last slash resets the counter to 000001.
            if (receivedocnum.Substring(lastSlashIndex - 4, 4) != thisYear)
            {
                receivedocnum = (Settings.ReceiveDoc.Prefix != "" ? Settings.ReceiveDoc.Prefix + "/" : "") + thisYear + "/000001";
            }
            else
            {
                // Increment example: a counter of 000009 gives 000010 under the current prefix and
                // thisYear.
                string realnum = receivedocnum.Substring(lastSlashIndex + 1);
                int num = Int32.Parse(realnum);
                num++;

                realnum = num.ToString().PadLeft(6, '0');
                receivedocnum = (Settings.ReceiveDoc.Prefix != "" ? Settings.ReceiveDoc.Prefix + "/" : "") + thisYear + "/" + realnum;
            }

            return receivedocnum;
        }

        /// <summary>
        /// Works like getNextReceiveDocNum for price offers, using offernum, offerdate and the
        /// price offer prefix, again without an existence check.
        /// </summary>
        public static string getNextPriceOfferNum(string thisYear)
        {
            string offernum = "";

            if (!Interface.getLastPriceOfferNum(out offernum))
            {
                return "";
            }

            if (offernum == "")
            {
                DataSet offersDataSet = new DataSet();

                if (!Interface.readOffers(offersDataSet, thisYear))
                {
                    return "";
                }

                // LIKE matches the year and a slash anywhere in offernum, and rows are sorted
                // newest offerdate first, so the first match gives the last number.
                DataRow[] offersDataRows = offersDataSet.Tables["priceoffers"].Select("offernum LIKE '%" + thisYear + "/%'", "offerdate DESC");

                if (offersDataRows.Length == 0)
                {
                    return (Settings.PriceOffer.Prefix != "" ? Settings.PriceOffer.Prefix + "/" : "") + thisYear + "/000001";
                }

                offernum = offersDataRows[0]["offernum"].ToString();
            }

            int lastSlashIndex = offernum.LastIndexOf('/');

            // A stored number from another year restarts at 000001 under the current prefix.
            if (offernum.Substring(lastSlashIndex - 4, 4) != thisYear)
            {
                offernum = (Settings.PriceOffer.Prefix != "" ? Settings.PriceOffer.Prefix + "/" : "") + thisYear + "/000001";
            }
            else
            {
                string realnum = offernum.Substring(lastSlashIndex + 1);
                int num = Int32.Parse(realnum);
                num++;

                realnum = num.ToString().PadLeft(6, '0');
                offernum = (Settings.PriceOffer.Prefix != "" ? Settings.PriceOffer.Prefix + "/" : "") + thisYear + "/" + realnum;
            }

            return offernum;
        }

        /// <summary>
        /// Works like getNextReceiveDocNum for delivery notes, using deliverynum, deliverydate and
        /// the delivery note prefix, with no existence check.
        /// </summary>
        public static string getNextDeliveryNoteNum(string thisYear)
        {
            string deliveryNoteNum = "";

            if (!Interface.getLastDeliveryNum(out deliveryNoteNum))
            {
                return "";
            }

            if (deliveryNoteNum == "")
            {
                DataSet deliveryNotesDataSet = new DataSet();

                if (!Interface.readDeliveryNotes(deliveryNotesDataSet, thisYear))
                {
                    return "";
                }

                // The newest note by deliverydate whose number contains the year and a slash
                // supplies the last number.
                DataRow[] deliveryNotesDataRows = deliveryNotesDataSet.Tables["deliverynotes"].Select("deliverynum LIKE '%" + thisYear + "/%'", "deliverydate DESC");

                if (deliveryNotesDataRows.Length == 0)
                {
                    return (Settings.DeliveryNote.Prefix != "" ? Settings.DeliveryNote.Prefix + "/" : "") + thisYear + "/000001";
                }

                deliveryNoteNum = deliveryNotesDataRows[0]["deliverynum"].ToString();
            }

            int lastSlashIndex = deliveryNoteNum.LastIndexOf('/');

            // Same year rule: the four characters before the last slash must equal thisYear, or
            // the counter restarts at 000001.
            if (deliveryNoteNum.Substring(lastSlashIndex - 4, 4) != thisYear)
            {
                deliveryNoteNum = (Settings.DeliveryNote.Prefix != "" ? Settings.DeliveryNote.Prefix + "/" : "") + thisYear + "/000001";
            }
            else
            {
                string realnum = deliveryNoteNum.Substring(lastSlashIndex + 1);
                int num = Int32.Parse(realnum);
                num++;

                realnum = num.ToString().PadLeft(6, '0');
                deliveryNoteNum = (Settings.DeliveryNote.Prefix != "" ? Settings.DeliveryNote.Prefix + "/" : "") + thisYear + "/" + realnum;
            }

            return deliveryNoteNum;
        }

        /// <summary>
        /// Works only from the stored last number: when Interface reports none, the first number of
        /// the year is returned directly, without scanning pro formas and without an existence
        /// check.
        /// </summary>
        public static string getNextProFormaNum(string thisYear)
        {
            string proformanum = "";

            if (!Interface.getLastProFormaNum(out proformanum))
            {
                return "";
            }

            if (proformanum == "")
            {
                return (Settings.Proforma.Prefix != "" ? Settings.Proforma.Prefix + "/" : "") + thisYear + "/000001";
            }

            int lastSlashIndex = proformanum.LastIndexOf('/');

            // Same year rule as the other counters; the stored number must have four characters
            // before its last slash.
            if (proformanum.Substring(lastSlashIndex - 4, 4) != thisYear)
            {
                proformanum = (Settings.Proforma.Prefix != "" ? Settings.Proforma.Prefix + "/" : "") + thisYear + "/000001";
            }
            else
            {
                string realnum = proformanum.Substring(lastSlashIndex + 1);
                int num = Int32.Parse(realnum);
                num++;

                realnum = num.ToString().PadLeft(6, '0');
                proformanum = (Settings.Proforma.Prefix != "" ? Settings.Proforma.Prefix + "/" : "") + thisYear + "/" + realnum;
            }

            return proformanum;
        }

        /// <summary>
        /// Returns the next number for the given penztarid and tipus, taken from that year's
        /// documents for the penztarid rather than from a stored last number. The prefix is kept
        /// from the previous number, or fetched from Interface for the first document of the year.
        /// An empty string means a lookup failed or the last number has too few characters before
        /// its last slash.
        /// </summary>
        public static string getNextPenztariBizonylatSorszam(string thisYear, int penztarid, PenztariBizonylatTipus tipus)
        {
            DataSet penztarBizonylatDataSet = new DataSet();

            if (!Interface.readPenztarBizonylatokByYear(penztarBizonylatDataSet, thisYear, penztarid))
            {
                return "";
            }

            DataTable tempTable = penztarBizonylatDataSet.Tables["penztari_bizonylatok"];
            // tipus is compared through its integer value, and rows are ordered by id descending;
            // the first row's sorszam is taken as the last number.
            DataRow[] penztarBizonylatDataRows = tempTable.Select("tipus = " + Convert.ToInt32(tipus), "id DESC");

            if (penztarBizonylatDataRows.Length == 0)
            {
                string prefix = "";

                if (!Interface.getPenztarBizonylatPrefix(out prefix, penztarid, tipus))
                {
                    return "";
                }

                // The first number of the year for this penztarid and tipus is prefix/year/000001;
                // a failed prefix lookup returns an empty string.
                return prefix + "/" + thisYear + "/000001";
            }
            else
            {
                string sorszam = penztarBizonylatDataRows[0]["sorszam"].ToString();
                int lastSlashIndex = sorszam.LastIndexOf('/');

                // sorszam needs at least four characters before its last slash; shorter numbers
                // return an empty string instead of throwing.
                if (lastSlashIndex >= 4)
                {
                    // The prefix part keeps its trailing slash: for PT/YYYY/000007 the last slash
                    // is at index 7, so Substring(0, 3) gives PT/.
                    string sorszamElotag = sorszam.Substring(0, lastSlashIndex - 4);

                    // The counter after the last slash is incremented and padded back to six
                    // digits, so 000007 becomes 000008 and the result is PT/ plus thisYear plus
                    // /000008; the year part is always replaced with thisYear.
                    int newid = Int32.Parse(sorszam.Substring(lastSlashIndex + 1));
                    newid += 1;

                    return sorszamElotag + thisYear + "/" + newid.ToString().PadLeft(6, '0');
                }

                return "";
            }
        }

        /// <summary>
        /// Same scheme as getNextPenztariBizonylatSorszam, but the last number comes straight from
        /// Interface for the given year and penztarid, and the first-of-year prefix comes from
        /// getPenztarJelentesPrefix.
        /// </summary>
        public static string getNextPenztarJelentesSorszam(string thisYear, int penztarid)
        {
            string lastsorszam = "";

            if (!Interface.getLastPenztarJelentesSorszam(out lastsorszam, thisYear, penztarid))
            {
                return "";
            }

            if (lastsorszam == "")
            {
                string prefix = "";

                if (!Interface.getPenztarJelentesPrefix(out prefix, penztarid))
                {
                    return "";
                }

                return prefix + "/" + thisYear + "/000001";
            }
            else
            {
                int lastSlashIndex = lastsorszam.LastIndexOf('/');

                // As above, a last number with fewer than four characters before its last slash
                // yields an empty string, and a non-numeric counter makes Int32.Parse throw.
                if (lastSlashIndex >= 4)
                {
                    string sorszamElotag = lastsorszam.Substring(0, lastSlashIndex - 4);

                    int newid = Int32.Parse(lastsorszam.Substring(lastSlashIndex + 1));
                    newid += 1;

                    // Example: a last number XY/YYYY/000099 gives XY/ plus thisYear plus /000100,
                    // keeping the prefix taken from the previous number.
                    return sorszamElotag + thisYear + "/" + newid.ToString().PadLeft(6, '0');
                }

                return "";
            }
        }
    }
}

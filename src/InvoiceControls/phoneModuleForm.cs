/*
 * Turns phone-bill CSV files into one draft invoice per partner. The constructor loads the phone,
 * partner, tax, unit and currency tables and then runs the steps in order: readFiles groups each
 * charge under the partner that owns its phone, buildInvoices turns those charges and the
 * partner's stored fees into item rows, and fillView shows the rows in the grid. Every step
 * reports the rows it skips in messagesBox, and the summary counts those warnings. Nothing is
 * saved until the OK button, which writes each invoice row and then its items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Szamlazo.SharedControls;

namespace Szamlazo.InvoiceControls
{
    /// <summary>
    /// Flotta számlázás, második lépés: a telefonszámla CSV sorait (PhoneCharge) a hívószám
    /// alapján ügyfelekhez rendeli (phones tábla), és ügyfelenként egy számlát készít belőlük,
    /// a számlaszintű és a telefonszámhoz kötött díjakkal (phone_items) együtt. A számlák
    /// piszkozatként kerülnek mentésre, úgy, ahogy a számla ablak menti őket; lezárni a
    /// számlák között lehet őket.
    /// </summary>
    public class phoneModuleForm : ExtendedForm
    {
        /// <summary>Egy ügyfél készülő számlája.</summary>
        private class PartnerInvoice
        {
            public DataRow partnerRow;
            public Partner partner;
            // A CSV-ben szereplő telefonszámai a díjtételeikkel, a beolvasás sorrendjében.
            public Dictionary<int, List<PhoneCharge>> charges = new Dictionary<int, List<PhoneCharge>>();
            /// <summary>
            /// Created by buildInvoices. Its "items" table holds the lines shown in the grid, and
            /// createInvoices later fills in invoiceid and unitOfMeasure on those same rows before
            /// writing them.
            /// </summary>
            public DataSet itemsDataSet;
        }

        /// <summary>
        /// Never null once the constructor has run. An empty array reads nothing, so no invoice is
        /// built and the OK button stays disabled.
        /// </summary>
        private string[] files;

        /// <summary>
        /// Keyed by the number text that readPhones stores. readFiles looks a device up first as it
        /// stands and then with its non-digits removed.
        /// </summary>
        private Dictionary<string, PhoneNumber> phoneNumbers = new Dictionary<string, PhoneNumber>();
        private DataSet partnersDataSet = new DataSet();
        private DataSet taxDataSet = new DataSet();
        private DataSet unitDataSet = new DataSet();
        private DataSet currenciesDataSet = new DataSet();
        /// <summary>
        /// Holds at most one entry per partner id. It is sorted by partner name and has its empty
        /// invoices removed in buildInvoices.
        /// </summary>
        private List<PartnerInvoice> invoices = new List<PartnerInvoice>();

        private Label summaryLbl;
        private DataGridView chargesView;
        private ListBox messagesBox;
        private Button okBtn;
        private Button cancelBtn;

        public phoneModuleForm(string[] files)
        {
            InitializeComponent();
            // A null file list is treated as an empty one.
            this.files = files ?? new string[0];

            // The || chain short-circuits, so after the first read that returns false the
            // remaining tables are not read at all and the form closes.
            if (!DB.Interface.readPhones(phoneNumbers) || !DB.Interface.readPartners(partnersDataSet)
                || !DB.Interface.readTaxes(taxDataSet) || !DB.Interface.readUnits(unitDataSet)
                || !DB.Interface.readCurrencies(currenciesDataSet))
            {
                forceclose = true;
                Close();
                return;
            }

            // The order matters. buildInvoices needs the charges that readFiles grouped, and
            // fillView counts the messages both earlier steps added.
            readFiles();
            buildInvoices();
            fillView();
        }

        private void InitializeComponent()
        {
            Text = "Flotta számlázás";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(900, 560);

            summaryLbl = new Label { Name = "summaryLbl", Location = new Point(12, 12), Size = new Size(876, 20), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };

            chargesView = new DataGridView
            {
                Name = "chargesView",
                Location = new Point(12, 36),
                Size = new Size(876, 330),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                ReadOnly = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            chargesView.Columns.Add("partner", "Ügyfél");
            chargesView.Columns.Add("name", "Tétel");
            chargesView.Columns.Add("comment", "Megjegyzés");
            chargesView.Columns.Add("quantity", "Mennyiség");
            chargesView.Columns.Add("unit", "Egység");
            chargesView.Columns.Add("price", "Nettó egységár");
            chargesView.Columns.Add("tax", "ÁFA");
            chargesView.Columns.Add("subtotal", "Bruttó érték");
            foreach (string column in new string[] { "quantity", "price", "subtotal" })
                chargesView.Columns[column].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            var messagesLbl = new Label { Text = "Figyelmeztetések:", Location = new Point(12, 374), AutoSize = true, Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            messagesBox = new ListBox
            {
                Name = "messagesBox",
                Location = new Point(12, 394),
                Size = new Size(876, 116),
                HorizontalScrollbar = true,
                Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };

            okBtn = new Button { Name = "okBtn", Text = "Számlák elkészítése", Location = new Point(648, 520), Size = new Size(150, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            cancelBtn = new Button { Name = "cancelBtn", Text = "Mégse", Location = new Point(808, 520), Size = new Size(80, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel };
            okBtn.Click += new EventHandler(okBtn_Click);

            Controls.AddRange(new Control[] { summaryLbl, chargesView, messagesLbl, messagesBox, okBtn, cancelBtn });
            CancelButton = cancelBtn;
        }

        #region Beolvasás

        /// <summary>
        /// Reads every row of every file through PhoneCharge and files the charge under the partner
        /// whose phone the row's device number is. Rows PhoneCharge refuses, numbers without a
        /// partner and charges whose price cannot be worked out are listed in messagesBox.
        /// </summary>
        private void readFiles()
        {
            // Each file is read in full before its lines are parsed, so one unreadable file is
            // reported and the next file is still processed.
            foreach (string file in files)
            {
                string[] lines;
                try
                {
                    // Without a byte order mark the file is read in the system code page.
                    using (StreamReader reader = new StreamReader(file, Encoding.Default, true))
                        lines = reader.ReadToEnd().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                }
                catch (Exception e)
                {
                    addMessage(Path.GetFileName(file) + ": a fájl nem olvasható (" + e.Message + ")");
                    continue;
                }

                // i is the zero-based line index, so the messages report i + 1 as the line number.
                for (int i = 0; i < lines.Length; i++)
                {
                    // Blank lines, including the empty string left after a final newline, are
                    // skipped without a message.
                    if (lines[i].Trim().Length == 0)
                        continue;

                    string[] row = splitLine(lines[i]);
                    string where = Path.GetFileName(file) + ", " + (i + 1) + ". sor: ";

                    // The header line carries column names, no number, in the device column.
                    if (i == 0 && row.Length > 2 && !row[2].Any(Char.IsDigit))
                        continue;

                    PhoneCharge charge;
                    try
                    {
                        // Only the two exceptions below are caught. Any other exception thrown by
                        // PhoneCharge leaves readFiles and the form's constructor.
                        charge = new PhoneCharge(row);
                    }
                    catch (InvalidChargeFormatException)
                    {
                        addMessage(where + "hibás formátumú sor (" + row.Length + " oszlop, legalább 27 kell), kihagyva.");
                        continue;
                    }
                    catch (GlobalChargeException)
                    {
                        addMessage(where + "előfizetés szintű díj (a szerződés és a hívószám azonos), kihagyva.");
                        continue;
                    }

                    PhoneNumber phone;
                    // For example, a device "+36 30 123-4567" that has no exact match is tried
                    // again as "36301234567".
                    if (!phoneNumbers.TryGetValue(charge.device, out phone) && !phoneNumbers.TryGetValue(Regex.Replace(charge.device, @"[^0-9]+", ""), out phone))
                    {
                        addMessage(where + "a(z) " + charge.device + " hívószám nincs ügyfélhez rendelve, kihagyva.");
                        continue;
                    }

                    // The lookup is by partner id, so every phone of the same partner goes onto
                    // one invoice.
                    PartnerInvoice invoice = invoices.Find(x => x.partner.id == phone.partnerId);
                    if (invoice == null)
                    {
                        DataRow[] partnerRows = partnersDataSet.Tables["partners"].Select("id = " + phone.partnerId);
                        if (partnerRows.Length == 0)
                        {
                            addMessage(where + "a(z) " + charge.device + " hívószám ügyfele (azonosító: " + phone.partnerId + ") nem található, kihagyva.");
                            // No invoice is created here, so each later charge of this phone
                            // repeats the lookup and adds its own message.
                            continue;
                        }
                        invoice = new PartnerInvoice { partnerRow = partnerRows[0], partner = Document.PartnerFromDataRow(partnerRows[0]) };
                        invoices.Add(invoice);
                    }
                    // Charges are grouped by phone id, so several rows for one phone become
                    // consecutive lines of that phone.
                    if (!invoice.charges.ContainsKey(phone.id))
                        invoice.charges.Add(phone.id, new List<PhoneCharge>());
                    invoice.charges[phone.id].Add(charge);
                }
            }
        }

        /// <summary>
        /// Splits a semicolon separated line; a field in double quotes may hold semicolons, and a
        /// doubled quote inside it stands for one quote.
        /// </summary>
        private static string[] splitLine(string line)
        {
            // Walks the line one character at a time with a flag that records whether it is inside
            // quotes. For example, a;"b;c";"d""e" yields a, b;c and d"e.
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    // A quote pair inside quotes adds one quote and skips the second. A single
                    // quote ends quoting, but the field goes on until the next unquoted semicolon,
                    // so x"y;z"w gives the single field xy;zw.
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { field.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else field.Append(c);
                }
                else if (c == '"') quoted = true;
                else if (c == ';') { fields.Add(field.ToString()); field.Clear(); }
                else field.Append(c);
            }
            // The last field is added after the loop. So "a;" gives two fields with an empty
            // second one, an empty line gives one empty field, and an unclosed quote keeps the
            // rest of the line in the last field.
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        private void addMessage(string message)
        {
            // Warnings live only in the list box. fillView reads their count for the summary.
            messagesBox.Items.Add(message);
        }

        #endregion

        #region Tételek

        /// <summary>
        /// Builds each partner's invoice lines: the invoice-level fees of the partner, then for
        /// each of its phones in the file the fees bound to that phone and the phone's charges.
        /// </summary>
        private void buildInvoices()
        {
            // Sorting happens before the lines are built, so the grid order and the save order
            // both follow partner names in the current culture.
            invoices.Sort((a, b) => string.Compare(a.partner.name, b.partner.name, StringComparison.CurrentCulture));

            foreach (PartnerInvoice invoice in invoices)
            {
                invoice.itemsDataSet = new DataSet();
                Document.SetItemsDataSetTableAndColumns(invoice.itemsDataSet);

                DataTable phoneItemsTable = new DataTable("phone_items");
                Document.SetPhoneItemsDataTableColumns(phoneItemsTable);
                // Invoice-level fees are read and added first, so they come before every phone's
                // lines.
                DB.Interface.readInvoiceBoundPhoneItemsByPartner(phoneItemsTable, invoice.partner.id);
                foreach (DataRow phoneItem in phoneItemsTable.Rows)
                    addPhoneItem(invoice, phoneItem);

                foreach (var phoneCharges in invoice.charges)
                {
                    // The key came from a PhoneNumber held in phoneNumbers, so First finds the
                    // phone by a reverse search over the values.
                    PhoneNumber phone = phoneNumbers.Values.First(x => x.id == phoneCharges.Key);

                    // The same table is reused for each phone, so its earlier rows are cleared
                    // before the next read.
                    phoneItemsTable.Clear();
                    DB.Interface.readPhoneBoundPhoneItems(phoneItemsTable, invoice.partner.id, phone.id);
                    foreach (DataRow phoneItem in phoneItemsTable.Rows)
                        addPhoneItem(invoice, phoneItem, phone.phoneNumberFormatted);

                    foreach (PhoneCharge charge in phoneCharges.Value)
                        addCharge(invoice, charge, phone);
                }
            }
            // A partner whose every line was refused is dropped, so no empty invoice is shown or
            // saved. Its warnings stay in the list.
            invoices.RemoveAll(x => x.itemsDataSet.Tables["items"].Rows.Count == 0);
        }

        /// <summary>
        /// A fee set up for the partner or the phone in phoneDataForm, as the invoice form adds a
        /// product line.
        /// </summary>
        private void addPhoneItem(PartnerInvoice invoice, DataRow phoneItem, string phone = null)
        {
            DataRow newRow = newItemRow(invoice);
            newRow["productid"] = phoneItem["productid"];
            newRow["productcode"] = phoneItem["productcode"];
            newRow["productname"] = phoneItem["productname"];
            newRow["productengname"] = phoneItem["productengname"];
            newRow["productunit"] = phoneItem["productunit"];
            newRow["productprice"] = Convert.ToDouble(phoneItem["productprice"]);
            newRow["producttax"] = Convert.ToDouble(phoneItem["producttax"]);
            newRow["producttaxname"] = phoneItem["producttaxname"];
            newRow["productquantity"] = Convert.ToDouble(phoneItem["productquantity"]);
            newRow["productdiscount"] = Convert.ToDouble(phoneItem["productdiscount"]);
            newRow["productimportnum"] = phoneItem["productimportnum"];
            // The formatted phone number is prefixed to the comment. Phone "P" with comment "x"
            // gives "P - x", with an empty comment just "P", and with no phone and an empty
            // comment DBNull.
            string comment = phoneItem["productcomment"].ToString();
            if (phone != null)
                comment = comment.Length > 0 ? phone + " - " + comment : phone;
            if (comment.Length > 0) newRow["productcomment"] = comment;
            else newRow["productcomment"] = DBNull.Value;
            // The tax name has just been copied, so the rate type is looked up by that name before
            // the prices are worked out.
            setTaxType(newRow);

            // newRow is a detached row from NewRow, so returning before Rows.Add leaves the items
            // table unchanged.
            if (!calculatePricesInDataSet(newRow))
            {
                addMessage(invoice.partner.name + ": a(z) " + newRow["productname"] + " díj értéke nem számítható ki, kihagyva.");
                return;
            }
            invoice.itemsDataSet.Tables["items"].Rows.Add(newRow);
        }

        /// <summary>
        /// A charge of the phone bill: the quantity and unit as PhoneCharge reads them, the net
        /// unit price it works out of the gross sum, and the VAT rate of the row.
        /// </summary>
        private void addCharge(PartnerInvoice invoice, PhoneCharge charge, PhoneNumber phone)
        {
            DataRow newRow = newItemRow(invoice);
            newRow["productid"] = 0;
            newRow["productcode"] = "";
            // The service text names the line. When it is empty, the fee type is used instead.
            newRow["productname"] = charge.service.Length > 0 ? charge.service : charge.feeType;
            newRow["productengname"] = "";
            newRow["productunit"] = charge.chargeUnit;
            newRow["productprice"] = charge.netUnitPrice;
            newRow["producttax"] = charge.vatKey;
            // Invariant formatting keeps a decimal point in the filter, for example 5.5 rather
            // than the Hungarian 5,5, which the filter syntax would not read as a number.
            DataRow[] taxRows = taxDataSet.Tables["taxes"].Select("percentage = " + charge.vatKey.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // When no tax has this percentage the name becomes, for example, "27%". setTaxType
            // then finds a rate type only if some tax carries exactly that name.
            newRow["producttaxname"] = taxRows.Length > 0 ? taxRows[0]["name"].ToString() : charge.vatKey + "%";
            newRow["productquantity"] = charge.chargeAmount;
            newRow["productdiscount"] = 0;
            newRow["productimportnum"] = charge.importnum;
            // For example, a number with period "X" gives "<formatted number> - X", and without a
            // period just the number.
            newRow["productcomment"] = phone.phoneNumberFormatted + (charge.chargePeriod.Length > 0 ? " - " + charge.chargePeriod : "");
            setTaxType(newRow);

            if (!calculatePricesInDataSet(newRow))
            {
                addMessage(invoice.partner.name + ": a(z) " + phone.phoneNumberFormatted + " " + newRow["productname"] + " tételének ára nem számítható ki (mennyiség: " + charge.chargeAmount + "), kihagyva.");
                return;
            }
            invoice.itemsDataSet.Tables["items"].Rows.Add(newRow);
        }

        private DataRow newItemRow(PartnerInvoice invoice)
        {
            // Sets defaults for the item columns that neither addPhoneItem nor addCharge fills.
            // The row stays detached until a caller adds it.
            DataRow newRow = invoice.itemsDataSet.Tables["items"].NewRow();
            newRow["productstocktype"] = 0;
            newRow["productfactorynums"] = 0;
            newRow["productfactorynum"] = "[]";
            newRow["productgroup"] = "";
            newRow["product_kozv_szolg"] = 0;
            newRow["product_eloleg_tipus"] = 0;
            newRow["nav_print"] = "";
            newRow["linenumber"] = 0;
            return newRow;
        }

        /// <summary>
        /// The VAT rate type of the line's tax by name; a rate missing from the taxes is left
        /// empty, which finalising refuses until it is set.
        /// </summary>
        private void setTaxType(DataRow itemRow)
        {
            // Single quotes in the name are doubled so the name stays one string literal inside
            // the Select filter.
            DataRow[] taxRows = taxDataSet.Tables["taxes"].Select("name = '" + itemRow["producttaxname"].ToString().Replace("'", "''") + "'");
            // A taxes table without a VatRateType column also leaves the type empty.
            if (taxRows.Length > 0 && taxDataSet.Tables["taxes"].Columns.Contains("VatRateType"))
                itemRow["producttaxvatratetype"] = taxRows[0]["VatRateType"].ToString();
            else
                itemRow["producttaxvatratetype"] = "";
        }

        /// <summary>
        /// The line's gross unit price, value, tax and subtotal from the net unit price, as the
        /// invoice form works them out; false when a result is out of range or not a number.
        /// </summary>
        private bool calculatePricesInDataSet(DataRow productRow)
        {
            // The stored rate is a percentage, so 27 becomes 0.27 here.
            double producttaxpercentage = Convert.ToDouble(productRow["producttax"]) / 100;
            double productprice = Convert.ToDouble(productRow["productprice"]);
            double producttaxprice = productprice * (1 + producttaxpercentage);
            // Example: price 1000, tax 27, quantity 2, discount 10 gives a gross unit price of
            // 1270, a value of 1000 × 2 × 0.9 = 1800, a tax of 486 and a subtotal of 2286.
            double productvalue = productprice * Convert.ToDouble(productRow["productquantity"]) * (1 - (Convert.ToDouble(productRow["productdiscount"]) / 100));
            double producttaxvalue = productvalue * producttaxpercentage;
            double producttaxsubtotal = productvalue + producttaxvalue;

            // The price is written back as a double, even when the source column held some other
            // numeric type.
            productRow["productprice"] = productprice;
            productRow["producttaxprice"] = producttaxprice;
            productRow["productvalue"] = productvalue;
            productRow["producttaxvalue"] = producttaxvalue;
            productRow["productsubtotal"] = producttaxsubtotal;

            // A subtotal above 999999999999 fails, and so does a NaN subtotal, since NaN fails the
            // comparison. Negative results pass.
            return (producttaxsubtotal <= 999999999999) && !(double.IsInfinity(productprice) || double.IsNaN(productprice)) && !(double.IsInfinity(producttaxprice) || double.IsNaN(producttaxprice)) && !(double.IsInfinity(productvalue) || double.IsNaN(productvalue)) && !(double.IsInfinity(producttaxvalue) || double.IsNaN(producttaxvalue)) && !(double.IsInfinity(producttaxsubtotal) || double.IsNaN(producttaxsubtotal));
        }

        private void fillView()
        {
            int lines = 0;
            foreach (PartnerInvoice invoice in invoices)
            {
                foreach (DataRow itemRow in invoice.itemsDataSet.Tables["items"].Rows)
                {
                    // The quantity is formatted by the formatter registered for the line's unit
                    // abbreviation.
                    UnitFormatter formatter = UnitFormatters.Get(itemRow["productunit"].ToString());
                    chargesView.Rows.Add(
                        invoice.partner.name,
                        itemRow["productname"],
                        itemRow["productcomment"],
                        formatter.Format(Convert.ToDouble(itemRow["productquantity"])),
                        itemRow["productunit"],
                        string.Format("{0:N2}", Convert.ToDouble(itemRow["productprice"])),
                        itemRow["producttaxname"],
                        string.Format("{0:N2}", Convert.ToDouble(itemRow["productsubtotal"])));
                    lines++;
                }
            }
            summaryLbl.Text = invoices.Count + " ügyfél, " + lines + " tétel, " + messagesBox.Items.Count + " figyelmeztetés.";
            // With no invoice left there is nothing to save, so the OK button is disabled.
            okBtn.Enabled = invoices.Count > 0;
        }

        #endregion

        #region Mentés

        /// <summary>
        /// Saves one draft invoice per partner through the engine, as the invoice form's save
        /// writes a new draft: the invoice row, then its lines with the new invoice id. Returns the
        /// number of invoices saved; it stops at the first failed write.
        /// </summary>
        private int createInvoices()
        {
            int created = 0;
            foreach (PartnerInvoice invoice in invoices)
            {
                // Each invoice gets its own fresh DataSet for its invoice row.
                DataSet invoiceDataSet = new DataSet();
                writeInvoiceToDataSet(invoiceDataSet, invoice);

                // A non-negative result is taken as the new invoice id. On a negative result the
                // invoices already written stay saved and the count so far is returned.
                int result = DB.Interface.writeInvoice(invoiceDataSet, "", false);
                if (result < 0)
                    return created;

                foreach (DataRow itemRow in invoice.itemsDataSet.Tables["items"].Rows)
                {
                    itemRow["invoiceid"] = result;
                    // "OWN" is used when the units table has no unitOfMeasure column or has no
                    // unit with this abbreviation.
                    string customPiece = "OWN";
                    if (unitDataSet.Tables["units"].Columns.Contains("unitOfMeasure"))
                    {
                        var unitRows = unitDataSet.Tables["units"].Select("abbrev = '" + itemRow["productunit"].ToString().Replace("'", "''") + "'");
                        if (unitRows.Length > 0)
                            customPiece = unitRows[0]["unitOfMeasure"].ToString();
                    }
                    itemRow["unitOfMeasure"] = customPiece;
                }
                // If writing the items fails, the invoice row is already written but not counted
                // in created.
                if (DB.Interface.writeItems(invoice.itemsDataSet) < 0)
                    return created;
                created++;
            }
            return created;
        }

        /// <summary>
        /// The invoice row as the invoice form fills it for a new draft with the partner chosen:
        /// today's dates, the partner's default pay method, HUF, the totals of the lines, the
        /// partner's and the seller's data.
        /// </summary>
        private void writeInvoiceToDataSet(DataSet invoiceDataSet, PartnerInvoice invoice)
        {
            Document.SetInvoiceDataSetTableAndColumns(invoiceDataSet);
            DataRow invoiceRow = invoiceDataSet.Tables["invoices"].Rows.Add();
            Partner partner = invoice.partner;
            DateTime now = DateTime.Now;
            // The partner's method is shifted down by one. For example, 3 becomes 2, while 0 or
            // less becomes -1 and the paymethod column is left unset.
            int paymethod = partner.paymethod > 0 ? partner.paymethod - 1 : -1;

            invoiceRow["invoicetype"] = 1;
            invoiceRow["userid"] = Settings.User.ID;
            // All three dates take the same moment.
            invoiceRow["paydate"] = now.ToString("yyyy-MM-dd HH:mm:ss");
            invoiceRow["completedate"] = now.ToString("yyyy-MM-dd HH:mm:ss");
            invoiceRow["invoicedate"] = now.ToString("yyyy-MM-dd HH:mm:ss");
            if (paymethod > -1)
                invoiceRow["paymethod"] = paymethod;
            invoiceRow["locked"] = 0;

            double price, taxvalue, totalprice;
            // The invoice totals come from the same item rows that createInvoices writes next.
            Document.calculatePrices(invoice.itemsDataSet.Tables["items"], true, paymethod != 0, out price, out taxvalue, out totalprice);
            invoiceRow["price"] = price;
            invoiceRow["taxvalue"] = taxvalue;
            invoiceRow["totalprice"] = totalprice;
            invoiceRow["currency"] = "HUF";
            invoiceRow["bilanguage"] = 0;
            invoiceRow["paid"] = 0;
            invoiceRow["version"] = 1;

            // Only spaces and dashes at the ends are trimmed, so inner dashes stay.
            string taxnum = partner.taxnum.Trim(' ', '-');
            DataRow[] hufRows = currenciesDataSet.Tables["currencies"].Select("iso = 'HUF'");
            // When the currencies table has no HUF row, the rate is taken as 1.
            double hufValue = hufRows.Length > 0 ? Convert.ToDouble(hufRows[0]["value"]) : 1;
            // The value is 0 only when price × rate is at least 100000 and the tax number is 13
            // characters long. For example, 150000 with rate 1 and a 13-character number gives 0,
            // while 50000 gives 1.
            invoiceRow["nosza_ignore"] = (!(price * hufValue < 100000.0) && taxnum.Length == 13) ? 0 : 1;
            invoiceRow["stocktransfer"] = 1;
            invoiceRow["currencyType"] = 0;
            invoiceRow["currencyValue"] = hufValue;
            invoiceRow["comment"] = "";
            invoiceRow["footinfo"] = Settings.Invoice.Footinfo;
            invoiceRow["printcount"] = 0;
            invoiceRow["ordernum"] = "";
            invoiceRow["nav_json"] = Settings.DefaultNavJson;
            invoiceRow["nav_print"] = NavPrintFormater.Process(Settings.DefaultNavJson);

            //partner adatai
            invoiceRow["partnerid"] = partner.id;
            invoiceRow["partnername"] = partner.name;
            invoiceRow["partnercountry"] = partner.country;
            invoiceRow["partnerarea"] = partner.area;
            invoiceRow["partnercity"] = partner.city;
            invoiceRow["partneraddress"] = partner.address;
            if (taxnum.Length > 0)
                invoiceRow["partnertaxnum"] = taxnum;
            else
                invoiceRow["partnertaxnum"] = DBNull.Value;
            invoiceRow["partnergtaxnum"] = DBNull.Value;
            if (partner.eutaxnum.Length > 0)
                invoiceRow["partnereutaxnum"] = partner.eutaxnum;
            else
                invoiceRow["partnereutaxnum"] = DBNull.Value;

            // A bank account number is used only when it splits into exactly three parts with a
            // non-empty first part. A two-part number such as "A-B" writes no buyer bank data.
            string[] banParts = partner.ban.Split(new char[] { '-' });
            // Always writes the data for any payment method. OnTransfer writes it only when
            // paymethod is 0.
            if ((Settings.Invoice.BuyerBankAccount == DocumentBankAccountSettings.Always || (Settings.Invoice.BuyerBankAccount == DocumentBankAccountSettings.OnTransfer && paymethod == 0)) && banParts.Length == 3 && banParts[0].Length > 0)
            {
                switch (Settings.Invoice.BuyerBank)
                {
                    case DocumentBankSettings.Name:
                        invoiceRow["partnerbank"] = partner.bank;
                        invoiceRow["partnerswift"] = DBNull.Value;
                        break;
                    case DocumentBankSettings.SWIFT:
                        invoiceRow["partnerbank"] = DBNull.Value;
                        invoiceRow["partnerswift"] = partner.swift;
                        break;
                    case DocumentBankSettings.NameAndSWIFT:
                        invoiceRow["partnerbank"] = partner.bank;
                        invoiceRow["partnerswift"] = partner.swift;
                        break;
                    default:
                        invoiceRow["partnerbank"] = DBNull.Value;
                        invoiceRow["partnerswift"] = DBNull.Value;
                        break;
                }
                // An empty third part is filled in, so "A-B-" is stored as "A-B-00000000".
                invoiceRow["partnerban"] = banParts[0] + "-" + banParts[1] + "-" + (banParts[2].Length > 0 ? banParts[2] : "00000000");
                if (partner.iban.Length > 0)
                    invoiceRow["partneriban"] = partner.iban;
            }
            else
            {
                invoiceRow["partnerbank"] = DBNull.Value;
                invoiceRow["partnerswift"] = DBNull.Value;
                invoiceRow["partnerban"] = DBNull.Value;
                invoiceRow["partneriban"] = DBNull.Value;
            }

            //eladó adatai
            invoiceRow["bname"] = Settings.Business.Name;
            invoiceRow["bcountry"] = Settings.Business.Country;
            invoiceRow["barea"] = Settings.Business.Areacode;
            invoiceRow["bcity"] = Settings.Business.City;
            invoiceRow["baddress"] = Settings.Business.Address;
            invoiceRow["baddress_kerulet"] = Settings.Business.District;
            invoiceRow["baddress_kozterulet_neve"] = Settings.Business.Location;
            invoiceRow["baddress_kozterulet_jellege"] = Settings.Business.LocationType;
            invoiceRow["baddress_hazszam"] = Settings.Business.Lot;
            invoiceRow["baddress_epulet"] = Settings.Business.Building;
            invoiceRow["baddress_lepcsohaz"] = Settings.Business.Stairway;
            invoiceRow["baddress_szint"] = Settings.Business.Level;
            invoiceRow["baddress_ajto"] = Settings.Business.Door;
            // Empty seller tax numbers are stored as DBNull rather than as empty strings.
            invoiceRow["btaxnum"] = string.IsNullOrEmpty(Settings.Business.Taxnum) ? (object)DBNull.Value : Settings.Business.Taxnum;
            invoiceRow["beutaxnum"] = string.IsNullOrEmpty(Settings.Business.Eutaxnum) ? (object)DBNull.Value : Settings.Business.Eutaxnum;

            // The seller account follows the same Always/OnTransfer rule as the buyer's, but it
            // only requires a non-empty BAN.
            if ((Settings.Invoice.SellerBankAccount == DocumentBankAccountSettings.Always || (Settings.Invoice.SellerBankAccount == DocumentBankAccountSettings.OnTransfer && paymethod == 0)) && !string.IsNullOrEmpty(Settings.Business.BAN))
            {
                switch (Settings.Invoice.SellerBank)
                {
                    case DocumentBankSettings.Name:
                        invoiceRow["bbank"] = Settings.Business.Bank;
                        invoiceRow["bswift"] = DBNull.Value;
                        break;
                    case DocumentBankSettings.SWIFT:
                        invoiceRow["bbank"] = DBNull.Value;
                        invoiceRow["bswift"] = Settings.Business.SWIFT;
                        break;
                    case DocumentBankSettings.NameAndSWIFT:
                        invoiceRow["bbank"] = Settings.Business.Bank;
                        invoiceRow["bswift"] = Settings.Business.SWIFT;
                        break;
                    default:
                        invoiceRow["bbank"] = DBNull.Value;
                        invoiceRow["bswift"] = DBNull.Value;
                        break;
                }
                invoiceRow["bban"] = Settings.Business.BAN;
                invoiceRow["biban"] = string.IsNullOrEmpty(Settings.Business.IBAN) ? (object)DBNull.Value : Settings.Business.IBAN;
            }
            else
            {
                invoiceRow["bbank"] = DBNull.Value;
                invoiceRow["bswift"] = DBNull.Value;
                invoiceRow["bban"] = DBNull.Value;
                invoiceRow["biban"] = DBNull.Value;
            }

            // Each seller contact is written only when its invoice setting is on and the business
            // value is not empty. Otherwise it is DBNull.
            invoiceRow["bphone"] = (Settings.Invoice.SellerPhone && !string.IsNullOrEmpty(Settings.Business.Phone)) ? (object)Settings.Business.Phone : DBNull.Value;
            invoiceRow["bfax"] = (Settings.Invoice.SellerFax && !string.IsNullOrEmpty(Settings.Business.Fax)) ? (object)Settings.Business.Fax : DBNull.Value;
            invoiceRow["bemail"] = (Settings.Invoice.SellerEmail && !string.IsNullOrEmpty(Settings.Business.Email)) ? (object)Settings.Business.Email : DBNull.Value;
            invoiceRow["bpermnum"] = (Settings.Invoice.SellerPermnum && !string.IsNullOrEmpty(Settings.Business.Permnum)) ? (object)Settings.Business.Permnum : DBNull.Value;
            invoiceRow["btaxnum2"] = (Settings.Invoice.SellerTaxnum2 && !string.IsNullOrEmpty(Settings.Business.Taxnum2)) ? (object)Settings.Business.Taxnum2 : DBNull.Value;

            // These business flags are stored as integers.
            invoiceRow["bkata"] = Convert.ToInt32(Settings.Business.KATA);
            invoiceRow["balanyiadomentes"] = Convert.ToInt32(Settings.Business.AAM);
            invoiceRow["b_egyeni_vallalkozo"] = Convert.ToInt32(Settings.Business.EV);
            invoiceRow["b_ev_nyilv_tart_szam"] = Settings.Business.EVNum;
            invoiceRow["b_ev_neve"] = Settings.Business.EVName;
            invoiceRow["advance"] = 0;
        }

        /// <summary>
        /// Saves the invoices, unless the subscription has expired on this computer, as the
        /// invoice form's save refuses then.
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            // The check runs before anything is written, so an expired subscription saves no
            // invoice at all.
            if (Settings.Serial.Status == SerialStatus.Expired)
            {
                MessageBox.Show("Az Ön előfizetése ezen a számítógépen lejárt, ezért bizonylatokat nem lehet menteni.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            int created = createInvoices();
            Cursor.Current = Cursors.Default;

            // After a failed write the invoices made so far are still shown in the invoice book.
            if (created < invoices.Count)
                MessageBox.Show(invoices.Count + " számlából " + created + " készült el.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Any saved invoice closes the form with OK, even after a partial failure. Cancel is
            // returned only when nothing was saved.
            DialogResult = created > 0 ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}

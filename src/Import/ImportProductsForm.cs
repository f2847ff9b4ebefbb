/*
 * Lets the user pick a spreadsheet file, map its columns to product fields, and turn the chosen
 * rows into new rows of the "products" table of a supplied DataSet. Load opens the file dialog and
 * hands the file, with dgvs and tabControl by ref, to an importer chosen by extension; selecting a
 * sheet tab then refills every mapping combo box from that sheet's column headers. The proceed
 * button works in two steps that share the done flag: the first click builds the rows and notes
 * skipped rows and fallbacks in the log box, the second passes the DataSet to
 * DB.Interface.writeProducts and closes with OK. Cancel rejects the table's pending changes and
 * closes with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Globalization;

namespace Szamlazo.Import
{
	public class ImportProductsForm : ExtendedForm
	{
		/// <summary>
		/// importDataSet receives the built rows in its "products" table; unitDataSet and
		/// taxDataSet are only read, as lookup tables whose first row is the fallback for unmatched
		/// or unmapped units and taxes.
		/// </summary>
		private DataSet importDataSet, unitDataSet, taxDataSet;
		/// <summary>
		/// One grid per imported sheet, assigned through the importers' ref parameters; the code
		/// indexes it with the tab index minus one and never with tab 0, which is logPage in the
		/// designer layout.
		/// </summary>
		private DataGridView[] dgvs;
		/// <summary>
		/// False until importProducts finishes a run; once true, the proceed button saves instead
		/// of importing and switching sheets no longer refills the mapping boxes.
		/// </summary>
		private bool done;

		private IContainer components;
		private TableLayoutPanel tableLayoutPanel1;
		private TabControl tabControl;
		private TabPage logPage;
		private TextBox logBox;
		private Panel panel1;
		private CustomGroupBox productGroupBox;
		private Label label25;
		private Label label24;
		private Label label23;
		private Label label22;
		private Label label21;
		private Label label20;
		private Label label19;
		private Label label18;
		private ComboBox producttaxBox;
		private ComboBox producttaxpriceBox;
		private ComboBox productpriceBox;
		private ComboBox productimportnumBox;
		private ComboBox productdescriptionBox;
		private ComboBox productunitBox;
		private ComboBox producttypeBox;
		private ComboBox productcodeBox;
		private Label label17;
		private Label label16;
		private ComboBox productnameBox;
		private Label label1;
		private Label label2;
		private NumericUpDown rowNumBox;
		private NumericUpDown startRowBox;
		private TableLayoutPanel tableLayoutPanel2;
		private Panel panel2;
		private Label formTitle;
		private PictureBox formLogo;
		private Panel panel3;
		private HeaderButton helpBtn;
		private TableLayoutPanel tableLayoutPanel3;
		private SmallControlButton proceedImportBtn;
		private SmallControlButton cancelBtn;
		private Label label3;
		private ComboBox productengnameBox;
		private Label productpurchasetaxpriceLabel;
		private Label productpurchasepriceLabel;
		private ComboBox productpurchasetaxpriceBox;
		private ComboBox productpurchasepriceBox;
		private Label productminstocksizeLabel;
		private ComboBox productminstocksizeBox;
		private Label productstocksizeLabel;
		private ComboBox productstocksizeBox;
		private Label productstocktypeLabel;
		private ComboBox productstocktypeBox;

		/// <summary>
		/// Only stores the three DataSets; nothing is read from a file until Load.
		/// </summary>
		public ImportProductsForm(DataSet importDataSet, DataSet unitDataSet, DataSet taxDataSet)
		{
			InitializeComponent();
			this.importDataSet = importDataSet;
			this.unitDataSet = unitDataSet;
			this.taxDataSet = taxDataSet;
		}

		/// <summary>
		/// Resets the fifteen mapping boxes so index 0 is a blank entry meaning "not mapped" and
		/// each following entry is a column header of the selected sheet in column order;
		/// importProducts relies on this by taking SelectedIndex - 1 as the column index, so
		/// choosing the third entry maps column 1. Any earlier choice is lost.
		/// </summary>
		private void populateComboBoxes()
		{
			productnameBox.Items.Clear();
			productengnameBox.Items.Clear();
			productcodeBox.Items.Clear();
			producttypeBox.Items.Clear();
			productunitBox.Items.Clear();
			productimportnumBox.Items.Clear();
			productdescriptionBox.Items.Clear();
			productpriceBox.Items.Clear();
			producttaxpriceBox.Items.Clear();
			producttaxBox.Items.Clear();
			productstocktypeBox.Items.Clear();
			productstocksizeBox.Items.Clear();
			productminstocksizeBox.Items.Clear();
			productpurchasepriceBox.Items.Clear();
			productpurchasetaxpriceBox.Items.Clear();
			productnameBox.Items.Add("");
			productengnameBox.Items.Add("");
			productcodeBox.Items.Add("");
			producttypeBox.Items.Add("");
			productunitBox.Items.Add("");
			productimportnumBox.Items.Add("");
			productdescriptionBox.Items.Add("");
			productpriceBox.Items.Add("");
			producttaxpriceBox.Items.Add("");
			producttaxBox.Items.Add("");
			productstocktypeBox.Items.Add("");
			productstocksizeBox.Items.Add("");
			productminstocksizeBox.Items.Add("");
			productpurchasepriceBox.Items.Add("");
			productpurchasetaxpriceBox.Items.Add("");
			productnameBox.SelectedIndex = 0;
			productengnameBox.SelectedIndex = 0;
			productcodeBox.SelectedIndex = 0;
			producttypeBox.SelectedIndex = 0;
			productunitBox.SelectedIndex = 0;
			productimportnumBox.SelectedIndex = 0;
			productdescriptionBox.SelectedIndex = 0;
			productpriceBox.SelectedIndex = 0;
			producttaxpriceBox.SelectedIndex = 0;
			producttaxBox.SelectedIndex = 0;
			productstocktypeBox.SelectedIndex = 0;
			productstocksizeBox.SelectedIndex = 0;
			productminstocksizeBox.SelectedIndex = 0;
			productpurchasepriceBox.SelectedIndex = 0;
			productpurchasetaxpriceBox.SelectedIndex = 0;
			// Without stock control the five stock and purchase-price boxes are hidden and keep
			// only the blank entry, so they stay unmapped.
			if (!Settings.Module.StockControl)
			{
				productstocktypeBox.Visible = false;
				productstocktypeLabel.Visible = false;
				productstocksizeBox.Visible = false;
				productstocksizeLabel.Visible = false;
				productminstocksizeBox.Visible = false;
				productminstocksizeLabel.Visible = false;
				productpurchasepriceBox.Visible = false;
				productpurchasepriceLabel.Visible = false;
				productpurchasetaxpriceBox.Visible = false;
				productpurchasetaxpriceLabel.Visible = false;
			}
			// Needs a sheet tab selected: on tab 0 the index would be -1.
			foreach (DataGridViewColumn r in dgvs[tabControl.SelectedIndex - 1].Columns) {
				productnameBox.Items.Add(r.HeaderText);
				productengnameBox.Items.Add(r.HeaderText);
				productcodeBox.Items.Add(r.HeaderText);
				producttypeBox.Items.Add(r.HeaderText);
				productunitBox.Items.Add(r.HeaderText);
				productimportnumBox.Items.Add(r.HeaderText);
				productdescriptionBox.Items.Add(r.HeaderText);
				productpriceBox.Items.Add(r.HeaderText);
				producttaxpriceBox.Items.Add(r.HeaderText);
				producttaxBox.Items.Add(r.HeaderText);
				if (Settings.Module.StockControl)
				{
					productstocktypeBox.Items.Add(r.HeaderText);
					productstocksizeBox.Items.Add(r.HeaderText);
					productminstocksizeBox.Items.Add(r.HeaderText);
					productpurchasepriceBox.Items.Add(r.HeaderText);
					productpurchasetaxpriceBox.Items.Add(r.HeaderText);
				}
			}
		}

		/// <summary>
		/// Builds one products row per sheet row in the chosen range, skipping rows without a name
		/// or a valid price and filling unmapped or empty fields with defaults. Rows are only added
		/// to importDataSet here; nothing is saved until the second proceed click.
		/// </summary>
		private void importProducts()
		{
			// Returning here leaves done false, so the user can change the mapping and try again.
			if (productnameBox.SelectedIndex == 0 || (productpriceBox.SelectedIndex == 0 && producttaxpriceBox.SelectedIndex == 0)) { MessageBox.Show("A csillaggal és felkövéren megjelölt adatok megadása kötelező, illetve a nettó és bruttó ár közül legalább az egyik megadása kötelező.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Hand); return; }
			// Both lookup tables must have rows because every unit and tax fallback below reads
			// Rows[0].
			if (unitDataSet.Tables["units"].Rows.Count == 0) { MessageBox.Show("Nem szerepelnek mennyiség egységek az adatbázisban, ezért nem menthetőek az importálandó termékek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Hand); return; }
			if (taxDataSet.Tables["taxes"].Rows.Count == 0) { MessageBox.Show("Nem szerepelnek ÁFA kulcsok az adatbázisban, ezért nem menthetőek az importálandó termékek.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Hand); return; }
			// The dgvs index comes from the selected tab's Name after its first eight characters,
			// while the column indices below come from boxes filled from dgvs[SelectedIndex - 1];
			// int.Parse throws if that part of the Name is not an integer.
			int sheetIndex = int.Parse(tabControl.SelectedTab.Name.Substring(8));
			// The start row is entered 1-based and the limit is used as an exclusive 0-based
			// bound, so it is the last 1-based row read. Start 2 and limit 5 read indices 1 to 4,
			// sheet rows 2 to 5; limit 0 reads to the grid's last row, and a limit below the start
			// reads nothing.
			int startRow = Convert.ToInt32(startRowBox.Value) - 1;
			int endRow = rowNumBox.Value == 0 ? dgvs[tabControl.SelectedIndex - 1].RowCount : Convert.ToInt32(rowNumBox.Value);
			// Each index is the box's SelectedIndex minus one, so -1 means the field is unmapped.
			int productnameIndex = productnameBox.SelectedIndex - 1;
			int productengnameIndex = productengnameBox.SelectedIndex - 1;
			int productcodeIndex = productcodeBox.SelectedIndex - 1;
			int producttypeIndex = producttypeBox.SelectedIndex - 1;
			int productunitIndex = productunitBox.SelectedIndex - 1;
			int productimportnumIndex = productimportnumBox.SelectedIndex - 1;
			int productdescriptionIndex = productdescriptionBox.SelectedIndex - 1;
			// The net price column wins when both are mapped; otherwise the gross column is read
			// and converted to net further down.
			int productpriceIndex = productpriceBox.SelectedIndex > 0 ? productpriceBox.SelectedIndex - 1 : producttaxpriceBox.SelectedIndex - 1;
			int producttaxIndex = producttaxBox.SelectedIndex - 1;
			int productstocktypeIndex = productstocktypeBox.SelectedIndex - 1;
			int productstocksizeIndex = productstocksizeBox.SelectedIndex - 1;
			int productminstocksizeIndex = productminstocksizeBox.SelectedIndex - 1;
			// Same net-over-gross choice for the purchase price; this index is only read when one
			// of the two boxes is chosen.
			int productpurchasepriceIndex = productpurchasepriceBox.SelectedIndex > 0 ? productpurchasepriceBox.SelectedIndex - 1 : productpurchasetaxpriceBox.SelectedIndex - 1;

			// temp carries the parsed price from the row checks down to the price assignment.
			double temp = 0;

			for (int i = startRow; i < endRow; i++)
			{
				// Skips rows with an empty name or price cell, or a price that does not parse in
				// the current culture after trailing spaces and F, f, T, t are trimmed, so "1200
				// Ft" parses as 1200. Log lines number rows 1-based as i + 1.
				if (dgvs[sheetIndex].Rows[i].Cells[productnameIndex].Value == null || dgvs[sheetIndex].Rows[i].Cells[productpriceIndex].Value == null || (dgvs[sheetIndex].Rows[i].Cells[productpriceIndex].Value != null && !double.TryParse(dgvs[sheetIndex].Rows[i].Cells[productpriceIndex].Value.ToString().TrimEnd(" FfTt".ToCharArray()), out temp))) { logBox.AppendText((i + 1).ToString() + ". sor: A sor nem tartalmaz termék megnevezést vagy árat, vagy az ár formátuma helytelen, ezért a sor kihagyásra került.\r\n"); continue; }
				// Prices above 999999999 are skipped; temp already holds the value parsed by the
				// check above.
				if (dgvs[sheetIndex].Rows[i].Cells[productpriceIndex].Value != null && double.TryParse(dgvs[sheetIndex].Rows[i].Cells[productpriceIndex].Value.ToString().TrimEnd(" fFtT".ToCharArray()), out temp) && temp > 999999999) { logBox.AppendText((i + 1).ToString() + ". sor: A sorban szereplő termékhez megadott ár magasabb, mint a program által támogatott, ezért a sor kihagyásra került.\r\n"); continue; }
				DataRow newRow = importDataSet.Tables["products"].NewRow();
				newRow["name"] = dgvs[sheetIndex].Rows[i].Cells[productnameIndex].Value.ToString();
				// Optional text fields share one pattern: a mapped but empty cell becomes an empty
				// string and is logged, an unmapped field becomes an empty string silently.
				if (productengnameIndex > -1) { if (dgvs[sheetIndex].Rows[i].Cells[productengnameIndex].Value != null) { newRow["engname"] = dgvs[sheetIndex].Rows[i].Cells[productengnameIndex].Value.ToString(); } else { newRow["engname"] = ""; logBox.AppendText((i + 1).ToString() + ". sor: A sor nem tartalmaz angol megnevezést, ezért az angol megnevezés nem került beillesztésre.\r\n"); } } else { newRow["engname"] = ""; }
				if (productcodeIndex > -1) { if (dgvs[sheetIndex].Rows[i].Cells[productcodeIndex].Value != null) { newRow["code"] = dgvs[sheetIndex].Rows[i].Cells[productcodeIndex].Value.ToString(); } else { newRow["code"] = ""; logBox.AppendText((i + 1).ToString() + ". sor: A sor nem tartalmaz termékkódot, ezért a termékkód nem került beillesztésre.\r\n"); } } else { newRow["code"] = ""; }
				if (productimportnumIndex > -1) { if (dgvs[sheetIndex].Rows[i].Cells[productimportnumIndex].Value != null) { newRow["importnum"] = dgvs[sheetIndex].Rows[i].Cells[productimportnumIndex].Value.ToString(); } else { newRow["importnum"] = ""; logBox.AppendText((i + 1).ToString() + ". sor: A sor nem tartalmaz VTSZ/ÉJ/SZJ-t, ezért a VTSZ/ÉJ/SZJ nem került beillesztésre.\r\n"); } } else { newRow["importnum"] = ""; }
				if (productdescriptionIndex > -1) { if (dgvs[sheetIndex].Rows[i].Cells[productdescriptionIndex].Value != null) { newRow["description"] = dgvs[sheetIndex].Rows[i].Cells[productdescriptionIndex].Value.ToString(); } else { newRow["description"] = ""; logBox.AppendText((i + 1).ToString() + ". sor: A sor nem tartalmaz termékleírást, ezért a termékleírás nem került beillesztésre.\r\n"); } } else { newRow["description"] = ""; }
				// Exact, case-sensitive match: "Szolgáltatás" gives 1, while "Áru", any other
				// text, an empty cell or no mapping give 0.
				newRow["type"] = producttypeIndex > -1 ? (dgvs[sheetIndex].Rows[i].Cells[producttypeIndex].Value != null ? (dgvs[sheetIndex].Rows[i].Cells[producttypeIndex].Value.ToString() == "Áru" ? 0 : (dgvs[sheetIndex].Rows[i].Cells[producttypeIndex].Value.ToString() == "Szolgáltatás" ? 1 : 0)) : 0) : 0;
				newRow["subtype"] = 0;
				newRow["product_kozv_szolg"] = 0;
				newRow["product_eloleg_tipus"] = 0;
				newRow["product_nav_json"] = "[]";
				newRow["general_ledger_number"] = "";
				if (productunitIndex > -1) {
					if (dgvs[sheetIndex].Rows[i].Cells[productunitIndex].Value != null) {
						// Looks up the unit by abbrev, then by name; single quotes are doubled so
						// the cell text stays one string literal in the DataTable.Select filter.
						DataRow[] tempRow = unitDataSet.Tables["units"].Select("abbrev = '" + dgvs[sheetIndex].Rows[i].Cells[productunitIndex].Value.ToString().Replace("'", "''") + "'");
						if (tempRow.Length > 0) {
							newRow["unit"] = tempRow[0]["id"];
						}
						else {
							tempRow = unitDataSet.Tables["units"].Select("name = '" + dgvs[sheetIndex].Rows[i].Cells[productunitIndex].Value.ToString().Replace("'", "''") + "'");
							if (tempRow.Length > 0) {
								newRow["unit"] = tempRow[0]["id"];
							}
							else {
								// No match falls back to the first units row and logs its name; an
								// empty cell does the same, and an unmapped column does it without
								// logging.
								newRow["unit"] = unitDataSet.Tables["units"].Rows[0]["id"];
								logBox.AppendText((i + 1) + ". sor: A megadott mennyiség egység nem szerepel az adatbázisban, ezért a(z) " + unitDataSet.Tables["units"].Rows[0]["name"].ToString() + " m.e. került beillesztésre.\r\n");
							}
						}
					}
					else {
						newRow["unit"] = unitDataSet.Tables["units"].Rows[0]["id"];
						logBox.AppendText((i + 1) + ". sor: A megadott mennyiség egység nem szerepel az adatbázisban, ezért a(z) " + unitDataSet.Tables["units"].Rows[0]["name"].ToString() + " m.e. került beillesztésre.\r\n");
					}
				}
				else {
					newRow["unit"] = unitDataSet.Tables["units"].Rows[0]["id"];
				}
				if (producttaxIndex > -1) {
					if (dgvs[sheetIndex].Rows[i].Cells[producttaxIndex].Value != null) {
						double tempDouble = 0;
						// Trailing spaces and % are trimmed; a numeric value is matched against
						// percentage written in invariant culture, so "5,5 %" parsed as 5.5 under
						// a comma culture filters as percentage = 5.5. Text that is not a number
						// is matched against the tax name instead.
						if (double.TryParse(dgvs[sheetIndex].Rows[i].Cells[producttaxIndex].Value.ToString().TrimEnd(" %".ToCharArray()), out tempDouble)) {
							DataRow[] tempRow = taxDataSet.Tables["taxes"].Select("percentage = " + tempDouble.ToString(CultureInfo.InvariantCulture));
							if (tempRow.Length > 0) { newRow["tax"] = tempRow[0]["id"]; } else {
								// A failed match or an empty cell takes the first taxes row and
								// logs it; an unmapped column takes it without logging.
								newRow["tax"] = taxDataSet.Tables["taxes"].Rows[0]["id"];
								logBox.AppendText((i + 1) + ". sor: A sor nem tartalmaz ÁFA kulcsot, ezért a(z) " + taxDataSet.Tables["taxes"].Rows[0]["name"].ToString() + " került beillesztésre.\r\n");
							}
						}
						else {
							DataRow[] tempRow = taxDataSet.Tables["taxes"].Select("name = '" + dgvs[sheetIndex].Rows[i].Cells[producttaxIndex].Value.ToString().Replace("'", "''") + "'");
							if (tempRow.Length > 0) { newRow["tax"] = tempRow[0]["id"]; } else {
								newRow["tax"] = taxDataSet.Tables["taxes"].Rows[0]["id"];
								logBox.AppendText((i + 1) + ". sor: A sor nem tartalmaz ÁFA kulcsot, ezért a(z) " + taxDataSet.Tables["taxes"].Rows[0]["name"].ToString() + " került beillesztésre.\r\n");
							}
						}
					}
					else {
						newRow["tax"] = taxDataSet.Tables["taxes"].Rows[0]["id"];
						logBox.AppendText((i + 1) + ". sor: A sor nem tartalmaz ÁFA kulcsot, ezért a(z) " + taxDataSet.Tables["taxes"].Rows[0]["name"].ToString() + " került beillesztésre.\r\n");
					}
				}
				else {
					newRow["tax"] = taxDataSet.Tables["taxes"].Rows[0]["id"];
				}
				// Must run after tax is resolved: a gross price is divided by (100 + percentage) /
				// 100 of this row's tax, so 1270 at 27 percent becomes 1270 / 1.27 = 1000 net.
				if (productpriceBox.SelectedIndex > 0) {
					newRow["price"] = temp;
				}
				else {
					newRow["price"] = temp / ((100d + Convert.ToDouble(taxDataSet.Tables["taxes"].Select("id=" + newRow["tax"])[0]["percentage"])) / 100d);
				}
				// Stock fields are read only with stock control on; otherwise all four are set to
				// zero.
				if (Settings.Module.StockControl) {
					if (productstocktypeIndex > -1) {
						if (dgvs[sheetIndex].Rows[i].Cells[productstocktypeIndex].Value != null) {
							// Compared after lowercasing in the current culture; unknown text, an
							// empty cell or no mapping give stock type 0.
							switch (dgvs[sheetIndex].Rows[i].Cells[productstocktypeIndex].Value.ToString().ToLower()) {
								case "nincs készletkezelés": newRow["stockType"] = 0; break;
								case "laza készletkezelés": newRow["stockType"] = 1; break;
								case "szigorú készletkezelés": newRow["stockType"] = 2; break;
								default: newRow["stockType"] = 0; break;
							}
						}
						else {
							newRow["stockType"] = 0;
						}
					}
					else {
						newRow["stockType"] = 0;
					}
					if (productstocksizeIndex > -1) {
						if (dgvs[sheetIndex].Rows[i].Cells[productstocksizeIndex].Value != null) {
							double temp3;
							// An unparseable stock size becomes 0 without a log entry; only an
							// empty cell is logged. The minimum stock size below follows the same
							// rule but must parse as an integer.
							if (double.TryParse(dgvs[sheetIndex].Rows[i].Cells[productstocksizeIndex].Value.ToString(), out temp3)) {
								newRow["stockSize"] = temp3;
							}
							else {
								newRow["stockSize"] = 0;
							}
						}
						else {
							newRow["stockSize"] = 0;
							logBox.AppendText((i + 1) + ". sor: A sor nem tartalmaz készlet méretet, ezért a készlet mérete nem került beillesztésre.\r\n");
						}
					}
					else {
						newRow["stockSize"] = 0;
					}
					if (productminstocksizeIndex > -1) {
						if (dgvs[sheetIndex].Rows[i].Cells[productminstocksizeIndex].Value != null) {
							int temp3;
							if (int.TryParse(dgvs[sheetIndex].Rows[i].Cells[productminstocksizeIndex].Value.ToString(), out temp3)) {
								newRow["minStockSize"] = temp3;
							}
							else {
								newRow["minStockSize"] = 0;
							}
						}
						else {
							newRow["minStockSize"] = 0;
							logBox.AppendText((i + 1) + ". sor: A sor nem tartalmaz minimum készlet méretet, ezért a készlet minimum mérete nem került beillesztésre.\r\n");
						}
					}
					else {
						newRow["minStockSize"] = 0;
					}
					// The cell is read through Convert.ToString, so an empty cell becomes an empty
					// string that fails to parse and is zeroed and logged. Unlike the sale price,
					// no currency suffix is trimmed; a gross purchase price is converted to net
					// with this row's resolved tax, as for the sale price.
					if (productpurchasepriceBox.SelectedIndex > 0) {
						double temp3;
						if (double.TryParse(Convert.ToString(dgvs[sheetIndex].Rows[i].Cells[productpurchasepriceIndex].Value), out temp3)) {
							newRow["purchaseprice"] = temp3;
						}
						else {
							newRow["purchaseprice"] = 0;
							logBox.AppendText((i + 1) + ". sor: A sor nem tartalmaz beszerzési árat, ezért a beszerzési ár nem került beillesztésre.\r\n");
						}
					}
					else if (productpurchasetaxpriceBox.SelectedIndex > 0) {
						double temp3;
						if (double.TryParse(Convert.ToString(dgvs[sheetIndex].Rows[i].Cells[productpurchasepriceIndex].Value), out temp3)) {
							newRow["purchaseprice"] = temp3 / ((100d + Convert.ToDouble(taxDataSet.Tables["taxes"].Select("id=" + newRow["tax"])[0]["percentage"])) / 100d);
						}
						else {
							newRow["purchaseprice"] = 0;
							logBox.AppendText((i + 1) + ". sor: A sor nem tartalmaz beszerzési árat, ezért a beszerzési ár nem került beillesztésre.\r\n");
						}
					}
					else {
						// With neither purchase column mapped, every imported row gets 0 and a log
						// entry.
						newRow["purchaseprice"] = 0;
						logBox.AppendText((i + 1) + ". sor: A sor nem tartalmaz beszerzési árat, ezért a beszerzési ár nem került beillesztésre.\r\n");
					}
				}
				else {
					newRow["stockType"] = 0;
					newRow["stockSize"] = 0;
					newRow["minStockSize"] = 0;
					newRow["purchaseprice"] = 0;
				}
				newRow["comment"] = "";
				newRow["factorynums"] = 0;
				newRow["general_ledger_number"] = "";
				// Rows skipped by continue never reach here; added rows stay in memory until the
				// save step.
				importDataSet.Tables["products"].Rows.Add(newRow);
			}
			// Marks the run complete and relabels the button, which switches
			// proceedImportBtn_Click to its save step.
			done = true;
			proceedImportBtn.ButtonText = "Mentés";
		}

		/// <summary>
		/// done decides the step: before it is set, the import runs; afterwards, all added rows go
		/// to DB.Interface.writeProducts and the form closes with OK.
		/// </summary>
		private void proceedImportBtn_Click(object sender, EventArgs e)
		{
			if (!done)
			{
				Cursor.Current = Cursors.WaitCursor;
				importProducts();
				// A refused first try stays on the sheet, so the missing column can be chosen.
				if (done) tabControl.SelectTab(logPage);
				Cursor.Current = Cursors.Default;
			}
			else
			{
				DB.Interface.writeProducts(importDataSet);
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		/// <summary>
		/// RejectChanges removes rows still in the Added state, which includes those built by
		/// importProducts, before the form closes with Cancel.
		/// </summary>
		private void cancelBtn_Click(object sender, EventArgs e)
		{
			importDataSet.Tables["products"].RejectChanges();
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Asks for one .xls, .xlsx or .ods file and passes it to the matching importer with dgvs
		/// and tabControl by ref; cancelling the dialog or any other file name closes the form.
		/// Only .xls lowers both row limits to 65536 here; selecting a sheet tab later resets them
		/// to that sheet's row count.
		/// </summary>
		private void ImportProductsForm_Load(object sender, EventArgs e)
		{
			OpenFileDialog open = new OpenFileDialog();
			open.AddExtension = true;
			open.CheckFileExists = true;
			open.CheckPathExists = true;
			open.Multiselect = false;
			open.Filter = "Excel 2003 fájlok (.xls)|*.xls|Excel 2007/2010 fájlok (.xlsx)|*.xlsx|OpenDocument Spreadsheet fájlok (.ods)|*.ods";
			if (open.ShowDialog(this) == DialogResult.OK) {
				if (open.SafeFileName.EndsWith(".xls")) {
					startRowBox.Maximum = 65536;
					rowNumBox.Maximum = 65536;
					XlsImporter.XlsImport(open.FileName, ref dgvs, ref tabControl);
				}
				else if (open.SafeFileName.EndsWith(".xlsx")) {
					XlsxImporter.XlsxImport(open.FileName, ref dgvs, ref tabControl);
				}
				else if (open.SafeFileName.EndsWith(".ods")) {
					OdsImporter.OdsImport(open.FileName, ref dgvs, ref tabControl);
				}
				else {
					Close();
				}
			}
			else {
				Close();
			}
		}

		/// <summary>
		/// Runs only for sheet tabs and only while done is false, so before the import, switching
		/// sheets clears every mapping, and after it, the mappings stay. Both row limits become the
		/// selected grid's row count.
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabControl.SelectedIndex > 0 && !done) {
				populateComboBoxes();
				startRowBox.Maximum = Convert.ToDecimal(dgvs[tabControl.SelectedIndex - 1].RowCount);
				rowNumBox.Maximum = Convert.ToDecimal(dgvs[tabControl.SelectedIndex - 1].RowCount);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the header, the mapping panel, the tab area with the log page and the footer
		/// buttons in a four-row layout. Every mapping box starts with one blank item, startRowBox
		/// starts at 1 with minimum 1, and both row limits allow up to 1048576 until Load or a tab
		/// change lowers them. Wires the tab-change, button and Load handlers and assigns
		/// Ctrl+Enter as proceed's hot key and Escape as cancel's.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ImportProductsForm));
			tableLayoutPanel1 = new TableLayoutPanel();
			tabControl = new TabControl();
			logPage = new TabPage();
			logBox = new TextBox();
			panel1 = new Panel();
			productGroupBox = new CustomGroupBox();
			productminstocksizeLabel = new Label();
			productminstocksizeBox = new ComboBox();
			productstocksizeLabel = new Label();
			productstocksizeBox = new ComboBox();
			productstocktypeLabel = new Label();
			productstocktypeBox = new ComboBox();
			productpurchasetaxpriceLabel = new Label();
			productpurchasepriceLabel = new Label();
			productpurchasetaxpriceBox = new ComboBox();
			productpurchasepriceBox = new ComboBox();
			label3 = new Label();
			productengnameBox = new ComboBox();
			label25 = new Label();
			label24 = new Label();
			label23 = new Label();
			label22 = new Label();
			label21 = new Label();
			label20 = new Label();
			label19 = new Label();
			label18 = new Label();
			producttaxBox = new ComboBox();
			producttaxpriceBox = new ComboBox();
			productpriceBox = new ComboBox();
			productimportnumBox = new ComboBox();
			productdescriptionBox = new ComboBox();
			productunitBox = new ComboBox();
			producttypeBox = new ComboBox();
			productcodeBox = new ComboBox();
			label17 = new Label();
			label16 = new Label();
			productnameBox = new ComboBox();
			label1 = new Label();
			label2 = new Label();
			rowNumBox = new NumericUpDown();
			startRowBox = new NumericUpDown();
			tableLayoutPanel2 = new TableLayoutPanel();
			panel2 = new Panel();
			formTitle = new Label();
			formLogo = new PictureBox();
			panel3 = new Panel();
			helpBtn = new HeaderButton();
			tableLayoutPanel3 = new TableLayoutPanel();
			proceedImportBtn = new SmallControlButton();
			cancelBtn = new SmallControlButton();
			tableLayoutPanel1.SuspendLayout();
			tabControl.SuspendLayout();
			logPage.SuspendLayout();
			panel1.SuspendLayout();
			productGroupBox.SuspendLayout();
			((ISupportInitialize)rowNumBox).BeginInit();
			((ISupportInitialize)startRowBox).BeginInit();
			tableLayoutPanel2.SuspendLayout();
			panel2.SuspendLayout();
			((ISupportInitialize)formLogo).BeginInit();
			panel3.SuspendLayout();
			tableLayoutPanel3.SuspendLayout();
			SuspendLayout();
			// tableLayoutPanel1
			tableLayoutPanel1.ColumnCount = 1;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.Controls.Add(tabControl, 0, 2);
			tableLayoutPanel1.Controls.Add(panel1, 0, 1);
			tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
			tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 0, 3);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 4;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 65F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 213F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
			tableLayoutPanel1.Size = new Size(884, 676);
			tableLayoutPanel1.TabIndex = 6;
			// tabControl
			tabControl.Controls.Add(logPage);
			tabControl.Dock = DockStyle.Fill;
			tabControl.Location = new Point(3, 281);
			tabControl.Name = "tabControl";
			tabControl.SelectedIndex = 0;
			tabControl.Size = new Size(878, 332);
			tabControl.TabIndex = 6;
			tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
			// logPage
			logPage.Controls.Add(logBox);
			logPage.Location = new Point(4, 22);
			logPage.Name = "logPage";
			logPage.Padding = new Padding(3);
			logPage.Size = new Size(870, 306);
			logPage.TabIndex = 0;
			logPage.Text = "Log";
			logPage.UseVisualStyleBackColor = true;
			// logBox
			logBox.Dock = DockStyle.Fill;
			logBox.Location = new Point(3, 3);
			logBox.Multiline = true;
			logBox.Name = "logBox";
			logBox.ReadOnly = true;
			logBox.ScrollBars = ScrollBars.Both;
			logBox.Size = new Size(864, 300);
			logBox.TabIndex = 10;
			logBox.WordWrap = false;
			// panel1
			panel1.Controls.Add(productGroupBox);
			panel1.Controls.Add(label1);
			panel1.Controls.Add(label2);
			panel1.Controls.Add(rowNumBox);
			panel1.Controls.Add(startRowBox);
			panel1.Dock = DockStyle.Fill;
			panel1.Location = new Point(3, 68);
			panel1.Name = "panel1";
			panel1.Size = new Size(878, 207);
			panel1.TabIndex = 5;
			// productGroupBox
			productGroupBox.Caption = "Termékek adatai";
			productGroupBox.CaptionFont = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			productGroupBox.Controls.Add(productminstocksizeLabel);
			productGroupBox.Controls.Add(productminstocksizeBox);
			productGroupBox.Controls.Add(productstocksizeLabel);
			productGroupBox.Controls.Add(productstocksizeBox);
			productGroupBox.Controls.Add(productstocktypeLabel);
			productGroupBox.Controls.Add(productstocktypeBox);
			productGroupBox.Controls.Add(productpurchasetaxpriceLabel);
			productGroupBox.Controls.Add(productpurchasepriceLabel);
			productGroupBox.Controls.Add(productpurchasetaxpriceBox);
			productGroupBox.Controls.Add(productpurchasepriceBox);
			productGroupBox.Controls.Add(label3);
			productGroupBox.Controls.Add(productengnameBox);
			productGroupBox.Controls.Add(label25);
			productGroupBox.Controls.Add(label24);
			productGroupBox.Controls.Add(label23);
			productGroupBox.Controls.Add(label22);
			productGroupBox.Controls.Add(label21);
			productGroupBox.Controls.Add(label20);
			productGroupBox.Controls.Add(label19);
			productGroupBox.Controls.Add(label18);
			productGroupBox.Controls.Add(producttaxBox);
			productGroupBox.Controls.Add(producttaxpriceBox);
			productGroupBox.Controls.Add(productpriceBox);
			productGroupBox.Controls.Add(productimportnumBox);
			productGroupBox.Controls.Add(productdescriptionBox);
			productGroupBox.Controls.Add(productunitBox);
			productGroupBox.Controls.Add(producttypeBox);
			productGroupBox.Controls.Add(productcodeBox);
			productGroupBox.Controls.Add(label17);
			productGroupBox.Controls.Add(label16);
			productGroupBox.Controls.Add(productnameBox);
			productGroupBox.Location = new Point(3, 3);
			productGroupBox.Name = "productGroupBox";
			productGroupBox.Size = new Size(580, 200);
			productGroupBox.TabIndex = 9;
			productGroupBox.TabStop = false;
			// productminstocksizeLabel
			productminstocksizeLabel.AutoSize = true;
			productminstocksizeLabel.Location = new Point(384, 76);
			productminstocksizeLabel.Name = "productminstocksizeLabel";
			productminstocksizeLabel.Size = new Size(120, 13);
			productminstocksizeLabel.TabIndex = 67;
			productminstocksizeLabel.Text = "Készlet minimális mérete";
			// productminstocksizeBox
			productminstocksizeBox.DropDownStyle = ComboBoxStyle.DropDownList;
			productminstocksizeBox.FormattingEnabled = true;
			productminstocksizeBox.Items.AddRange(new object[] { "" });
			productminstocksizeBox.Location = new Point(521, 73);
			productminstocksizeBox.Name = "productminstocksizeBox";
			productminstocksizeBox.Size = new Size(41, 21);
			productminstocksizeBox.TabIndex = 66;
			// productstocksizeLabel
			productstocksizeLabel.AutoSize = true;
			productstocksizeLabel.Location = new Point(384, 49);
			productstocksizeLabel.Name = "productstocksizeLabel";
			productstocksizeLabel.Size = new Size(76, 13);
			productstocksizeLabel.TabIndex = 65;
			productstocksizeLabel.Text = "Készlet mérete";
			// productstocksizeBox
			productstocksizeBox.DropDownStyle = ComboBoxStyle.DropDownList;
			productstocksizeBox.FormattingEnabled = true;
			productstocksizeBox.Items.AddRange(new object[] { "" });
			productstocksizeBox.Location = new Point(521, 46);
			productstocksizeBox.Name = "productstocksizeBox";
			productstocksizeBox.Size = new Size(41, 21);
			productstocksizeBox.TabIndex = 64;
			// productstocktypeLabel
			productstocktypeLabel.AutoSize = true;
			productstocktypeLabel.Location = new Point(384, 22);
			productstocktypeLabel.Name = "productstocktypeLabel";
			productstocktypeLabel.Size = new Size(110, 13);
			productstocktypeLabel.TabIndex = 63;
			productstocktypeLabel.Text = "Készletkezelés típusa";
			// productstocktypeBox
			productstocktypeBox.DropDownStyle = ComboBoxStyle.DropDownList;
			productstocktypeBox.FormattingEnabled = true;
			productstocktypeBox.Items.AddRange(new object[] { "" });
			productstocktypeBox.Location = new Point(521, 19);
			productstocktypeBox.Name = "productstocktypeBox";
			productstocktypeBox.Size = new Size(41, 21);
			productstocktypeBox.TabIndex = 62;
			// productpurchasetaxpriceLabel
			productpurchasetaxpriceLabel.AutoSize = true;
			productpurchasetaxpriceLabel.Location = new Point(384, 130);
			productpurchasetaxpriceLabel.Name = "productpurchasetaxpriceLabel";
			productpurchasetaxpriceLabel.Size = new Size(99, 13);
			productpurchasetaxpriceLabel.TabIndex = 61;
			productpurchasetaxpriceLabel.Text = "Bruttó beszerzési ár";
			// productpurchasepriceLabel
			productpurchasepriceLabel.AutoSize = true;
			productpurchasepriceLabel.Location = new Point(384, 103);
			productpurchasepriceLabel.Name = "productpurchasepriceLabel";
			productpurchasepriceLabel.Size = new Size(97, 13);
			productpurchasepriceLabel.TabIndex = 60;
			productpurchasepriceLabel.Text = "Nettó beszerzési ár";
			// productpurchasetaxpriceBox
			productpurchasetaxpriceBox.DropDownStyle = ComboBoxStyle.DropDownList;
			productpurchasetaxpriceBox.FormattingEnabled = true;
			productpurchasetaxpriceBox.Items.AddRange(new object[] { "" });
			productpurchasetaxpriceBox.Location = new Point(521, 127);
			productpurchasetaxpriceBox.Name = "productpurchasetaxpriceBox";
			productpurchasetaxpriceBox.Size = new Size(41, 21);
			productpurchasetaxpriceBox.TabIndex = 59;
			// productpurchasepriceBox
			productpurchasepriceBox.DropDownStyle = ComboBoxStyle.DropDownList;
			productpurchasepriceBox.FormattingEnabled = true;
			productpurchasepriceBox.Items.AddRange(new object[] { "" });
			productpurchasepriceBox.Location = new Point(521, 100);
			productpurchasepriceBox.Name = "productpurchasepriceBox";
			productpurchasepriceBox.Size = new Size(41, 21);
			productpurchasepriceBox.TabIndex = 58;
			// label3
			label3.AutoSize = true;
			label3.Location = new Point(14, 49);
			label3.Name = "label3";
			label3.Size = new Size(84, 13);
			label3.TabIndex = 57;
			label3.Text = "Megnev. (angol)";
			// productengnameBox
			productengnameBox.DropDownStyle = ComboBoxStyle.DropDownList;
			productengnameBox.FormattingEnabled = true;
			productengnameBox.Items.AddRange(new object[] { "" });
			productengnameBox.Location = new Point(124, 46);
			productengnameBox.Name = "productengnameBox";
			productengnameBox.Size = new Size(41, 21);
			productengnameBox.TabIndex = 56;
			// label25
			label25.Location = new Point(14, 161);
			label25.Name = "label25";
			label25.Size = new Size(560, 34);
			label25.TabIndex = 55;
			label25.Text = "A csillaggal és félkövéren szedettek megadása kötelező, illetve a két ár közül legalább az egyik megadása kötelező. Ha mindkettő meg van adva, akkor a nettó egységár kerül figyelembevételre.";
			// label24
			label24.AutoSize = true;
			label24.Location = new Point(196, 130);
			label24.Name = "label24";
			label24.Size = new Size(51, 13);
			label24.TabIndex = 54;
			label24.Text = "Áfa kulcs";
			// label23
			label23.AutoSize = true;
			label23.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			label23.Location = new Point(196, 103);
			label23.Name = "label23";
			label23.Size = new Size(101, 13);
			label23.TabIndex = 53;
			label23.Text = "Bruttó egységár*";
			// label22
			label22.AutoSize = true;
			label22.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			label22.Location = new Point(196, 76);
			label22.Name = "label22";
			label22.Size = new Size(98, 13);
			label22.TabIndex = 52;
			label22.Text = "Nettó egységár*";
			// label21
			label21.AutoSize = true;
			label21.Location = new Point(196, 49);
			label21.Name = "label21";
			label21.Size = new Size(37, 13);
			label21.TabIndex = 51;
			label21.Text = "Leírás";
			// label20
			label20.AutoSize = true;
			label20.Location = new Point(196, 22);
			label20.Name = "label20";
			label20.Size = new Size(76, 13);
			label20.TabIndex = 50;
			label20.Text = "SZJ/ÉJ/VTSZ";
			// label19
			label19.AutoSize = true;
			label19.Location = new Point(14, 130);
			label19.Name = "label19";
			label19.Size = new Size(95, 13);
			label19.TabIndex = 49;
			label19.Text = "Mennyiség egység";
			// label18
			label18.AutoSize = true;
			label18.Location = new Point(14, 103);
			label18.Name = "label18";
			label18.Size = new Size(34, 13);
			label18.TabIndex = 48;
			label18.Text = "Jelleg";
			// producttaxBox
			producttaxBox.DropDownStyle = ComboBoxStyle.DropDownList;
			producttaxBox.FormattingEnabled = true;
			producttaxBox.Items.AddRange(new object[] { "" });
			producttaxBox.Location = new Point(313, 127);
			producttaxBox.Name = "producttaxBox";
			producttaxBox.Size = new Size(41, 21);
			producttaxBox.TabIndex = 46;
			// producttaxpriceBox
			producttaxpriceBox.DropDownStyle = ComboBoxStyle.DropDownList;
			producttaxpriceBox.FormattingEnabled = true;
			producttaxpriceBox.Items.AddRange(new object[] { "" });
			producttaxpriceBox.Location = new Point(313, 100);
			producttaxpriceBox.Name = "producttaxpriceBox";
			producttaxpriceBox.Size = new Size(41, 21);
			producttaxpriceBox.TabIndex = 45;
			// productpriceBox
			productpriceBox.DropDownStyle = ComboBoxStyle.DropDownList;
			productpriceBox.FormattingEnabled = true;
			productpriceBox.Items.AddRange(new object[] { "" });
			productpriceBox.Location = new Point(313, 73);
			productpriceBox.Name = "productpriceBox";
			productpriceBox.Size = new Size(41, 21);
			productpriceBox.TabIndex = 44;
			// productimportnumBox
			productimportnumBox.DropDownStyle = ComboBoxStyle.DropDownList;
			productimportnumBox.FormattingEnabled = true;
			productimportnumBox.Items.AddRange(new object[] { "" });
			productimportnumBox.Location = new Point(313, 19);
			productimportnumBox.Name = "productimportnumBox";
			productimportnumBox.Size = new Size(41, 21);
			productimportnumBox.TabIndex = 43;
			// productdescriptionBox
			productdescriptionBox.DropDownStyle = ComboBoxStyle.DropDownList;
			productdescriptionBox.FormattingEnabled = true;
			productdescriptionBox.Items.AddRange(new object[] { "" });
			productdescriptionBox.Location = new Point(313, 46);
			productdescriptionBox.Name = "productdescriptionBox";
			productdescriptionBox.Size = new Size(41, 21);
			productdescriptionBox.TabIndex = 42;
			// productunitBox
			productunitBox.DropDownStyle = ComboBoxStyle.DropDownList;
			productunitBox.FormattingEnabled = true;
			productunitBox.Items.AddRange(new object[] { "" });
			productunitBox.Location = new Point(124, 127);
			productunitBox.Name = "productunitBox";
			productunitBox.Size = new Size(41, 21);
			productunitBox.TabIndex = 41;
			// producttypeBox
			producttypeBox.DropDownStyle = ComboBoxStyle.DropDownList;
			producttypeBox.FormattingEnabled = true;
			producttypeBox.Items.AddRange(new object[] { "" });
			producttypeBox.Location = new Point(124, 100);
			producttypeBox.Name = "producttypeBox";
			producttypeBox.Size = new Size(41, 21);
			producttypeBox.TabIndex = 40;
			// productcodeBox
			productcodeBox.DropDownStyle = ComboBoxStyle.DropDownList;
			productcodeBox.FormattingEnabled = true;
			productcodeBox.Items.AddRange(new object[] { "" });
			productcodeBox.Location = new Point(124, 73);
			productcodeBox.Name = "productcodeBox";
			productcodeBox.Size = new Size(41, 21);
			productcodeBox.TabIndex = 39;
			// label17
			label17.AutoSize = true;
			label17.Location = new Point(14, 76);
			label17.Name = "label17";
			label17.Size = new Size(52, 13);
			label17.TabIndex = 38;
			label17.Text = "Cikkszám";
			// label16
			label16.AutoSize = true;
			label16.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			label16.Location = new Point(14, 22);
			label16.Name = "label16";
			label16.Size = new Size(83, 13);
			label16.TabIndex = 37;
			label16.Text = "Megnevezés*";
			// productnameBox
			productnameBox.DropDownStyle = ComboBoxStyle.DropDownList;
			productnameBox.FormattingEnabled = true;
			productnameBox.Items.AddRange(new object[] { "" });
			productnameBox.Location = new Point(124, 19);
			productnameBox.Name = "productnameBox";
			productnameBox.Size = new Size(41, 21);
			productnameBox.TabIndex = 36;
			// label1
			label1.Location = new Point(589, 18);
			label1.Name = "label1";
			label1.Size = new Size(201, 32);
			label1.TabIndex = 0;
			label1.Text = "Hányadik sortól kezdődjék az adatok importálása?\r\n";
			// label2
			label2.Location = new Point(589, 50);
			label2.Name = "label2";
			label2.Size = new Size(201, 64);
			label2.TabIndex = 2;
			label2.Text = "Hányadik sorig tartson a beolvasás? Adjon meg 0-t, ha a fentebb megadott kezdősortól kezdve az összes adatot be akarja importálni.";
			// rowNumBox
			rowNumBox.Location = new Point(807, 50);
			rowNumBox.Maximum = new decimal(new int[] { 1048576, 0, 0, 0 });
			rowNumBox.Name = "rowNumBox";
			rowNumBox.Size = new Size(62, 20);
			rowNumBox.TabIndex = 3;
			rowNumBox.TextAlign = HorizontalAlignment.Right;
			// startRowBox
			startRowBox.Location = new Point(807, 16);
			startRowBox.Maximum = new decimal(new int[] { 1048576, 0, 0, 0 });
			startRowBox.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			startRowBox.Name = "startRowBox";
			startRowBox.Size = new Size(62, 20);
			startRowBox.TabIndex = 1;
			startRowBox.TextAlign = HorizontalAlignment.Right;
			startRowBox.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// tableLayoutPanel2
			tableLayoutPanel2.BackgroundImage = global::Szamlazo.Properties.Resources.header;
			tableLayoutPanel2.ColumnCount = 3;
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 416F));
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 121F));
			tableLayoutPanel2.Controls.Add(panel2, 0, 0);
			tableLayoutPanel2.Controls.Add(panel3, 2, 0);
			tableLayoutPanel2.Dock = DockStyle.Fill;
			tableLayoutPanel2.Location = new Point(0, 0);
			tableLayoutPanel2.Margin = new Padding(0);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			tableLayoutPanel2.RowCount = 1;
			tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel2.Size = new Size(884, 65);
			tableLayoutPanel2.TabIndex = 7;
			// panel2
			panel2.BackColor = Color.Transparent;
			panel2.Controls.Add(formTitle);
			panel2.Controls.Add(formLogo);
			panel2.Dock = DockStyle.Fill;
			panel2.Location = new Point(3, 3);
			panel2.Name = "panel2";
			panel2.Size = new Size(410, 59);
			panel2.TabIndex = 0;
			// formTitle
			formTitle.AutoSize = true;
			formTitle.BackColor = Color.Transparent;
			formTitle.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			formTitle.Location = new Point(51, 17);
			formTitle.Margin = new Padding(3, 0, 0, 0);
			formTitle.Name = "formTitle";
			formTitle.Size = new Size(186, 24);
			formTitle.TabIndex = 13;
			formTitle.Text = "Adatok importálása";
			// formLogo
			formLogo.BackColor = Color.Transparent;
			formLogo.Image = ((Image)(resources.GetObject("formLogo.Image")));
			formLogo.Location = new Point(12, 13);
			formLogo.Name = "formLogo";
			formLogo.Size = new Size(32, 32);
			formLogo.TabIndex = 12;
			formLogo.TabStop = false;
			// panel3
			panel3.BackColor = Color.Transparent;
			panel3.Controls.Add(helpBtn);
			panel3.Dock = DockStyle.Fill;
			panel3.Location = new Point(766, 3);
			panel3.Name = "panel3";
			panel3.Size = new Size(115, 59);
			panel3.TabIndex = 1;
			// helpBtn
			helpBtn.BackColor = Color.Transparent;
			helpBtn.ButtonImage = global::Szamlazo.Properties.Resources.consulting1;
			helpBtn.ButtonText = "Segítség";
			helpBtn.HotKey = Keys.F1;
			helpBtn.Location = new Point(3, 3);
			helpBtn.MaximumSize = new Size(300, 26);
			helpBtn.MinimumSize = new Size(0, 25);
			helpBtn.Name = "helpBtn";
			helpBtn.Size = new Size(109, 26);
			helpBtn.TabIndex = 4;
			helpBtn.UseHotKey = true;
			// tableLayoutPanel3
			tableLayoutPanel3.BackColor = SystemColors.Control;
			tableLayoutPanel3.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
			tableLayoutPanel3.ColumnCount = 3;
			tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 86F));
			tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 87F));
			tableLayoutPanel3.Controls.Add(proceedImportBtn, 2, 0);
			tableLayoutPanel3.Controls.Add(cancelBtn, 1, 0);
			tableLayoutPanel3.Dock = DockStyle.Fill;
			tableLayoutPanel3.Location = new Point(0, 616);
			tableLayoutPanel3.Margin = new Padding(0);
			tableLayoutPanel3.Name = "tableLayoutPanel3";
			tableLayoutPanel3.RowCount = 1;
			tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel3.Size = new Size(884, 60);
			tableLayoutPanel3.TabIndex = 8;
			// proceedImportBtn
			proceedImportBtn.BackColor = Color.Transparent;
			proceedImportBtn.ButtonImage = global::Szamlazo.Properties.Resources.sign_in16;
			proceedImportBtn.ButtonText = "Tovább";
			proceedImportBtn.HotKey = Keys.Control | Keys.Enter;
			proceedImportBtn.Location = new Point(800, 5);
			proceedImportBtn.Margin = new Padding(3, 5, 3, 3);
			proceedImportBtn.MaximumSize = new Size(300, 50);
			proceedImportBtn.MinimumSize = new Size(0, 50);
			proceedImportBtn.Name = "proceedImportBtn";
			proceedImportBtn.Size = new Size(80, 50);
			proceedImportBtn.TabIndex = 56;
			proceedImportBtn.UseHotKey = true;
			proceedImportBtn.ButtonClick += new EventHandler(proceedImportBtn_Click);
			// cancelBtn
			cancelBtn.BackColor = Color.Transparent;
			cancelBtn.ButtonImage = global::Szamlazo.Properties.Resources.busy;
			cancelBtn.ButtonText = "Mégse";
			cancelBtn.HotKey = Keys.Escape;
			cancelBtn.Location = new Point(714, 5);
			cancelBtn.Margin = new Padding(3, 5, 3, 3);
			cancelBtn.MaximumSize = new Size(300, 50);
			cancelBtn.MinimumSize = new Size(0, 50);
			cancelBtn.Name = "cancelBtn";
			cancelBtn.Size = new Size(80, 50);
			cancelBtn.TabIndex = 57;
			cancelBtn.UseHotKey = true;
			cancelBtn.ButtonClick += new EventHandler(cancelBtn_Click);
			// ImportProductsForm
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(884, 676);
			Controls.Add(tableLayoutPanel1);
			Icon = ((Icon)(resources.GetObject("$this.Icon")));
			MinimizeBox = false;
			Name = "ImportProductsForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Adatok importálása";
			Load += new EventHandler(ImportProductsForm_Load);
			tableLayoutPanel1.ResumeLayout(false);
			tabControl.ResumeLayout(false);
			logPage.ResumeLayout(false);
			logPage.PerformLayout();
			panel1.ResumeLayout(false);
			productGroupBox.ResumeLayout(false);
			productGroupBox.PerformLayout();
			((ISupportInitialize)rowNumBox).EndInit();
			((ISupportInitialize)startRowBox).EndInit();
			tableLayoutPanel2.ResumeLayout(false);
			panel2.ResumeLayout(false);
			panel2.PerformLayout();
			((ISupportInitialize)formLogo).EndInit();
			panel3.ResumeLayout(false);
			tableLayoutPanel3.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}

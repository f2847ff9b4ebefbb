/*
 * Lets the user pick a range of invoices, either by issue date or by invoice number, and sends
 * that range to a gateway that returns XML to save. The constructor reads the available years,
 * keeps those after 2015 and fills both year boxes. Choosing a year reloads that side's invoices
 * into its own DataSet. The number box lists locked invoices by date, showing the number and
 * keeping the issue date as its value. On export both modes become a start and end timestamp,
 * which are posted with the tax number and licence; the reply is split into status, validation
 * text and XML.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace Szamlazo
{
	internal class navBox2 : ExtendedForm
	{
		#region Windows kód
		/// <summary>
		/// InitializeComponent here never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private IContainer components;
		#region Windows controls
		private TableLayoutPanel headerLP;
		private Panel panel3;
		private Label formTitle;
		private PictureBox formLogo;
		private Panel panel2;
		private SmallControlButton smallControlButton1;
		private Panel panel1;
		private Label label1;
		private CustomGroupBox customGroupBox1;
		private Panel panel4;
		private SmallControlButton smallControlButton2;
		private Label label3;
		private ComboBox endYearBox;
		private Label label2;
		private ComboBox startYearBox;
		private ComboBox endNumBox;
		private ComboBox startNumBox;
		private ComboBox modeBox;
		private Label label4;
		private DateTimePicker endDatePicker;
		private DateTimePicker startDatePicker;
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(navBox2));
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.customGroupBox1 = new Szamlazo.CustomGroupBox();
			this.endNumBox = new System.Windows.Forms.ComboBox();
			this.startNumBox = new System.Windows.Forms.ComboBox();
			this.modeBox = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.endYearBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.startYearBox = new System.Windows.Forms.ComboBox();
			this.endDatePicker = new System.Windows.Forms.DateTimePicker();
			this.startDatePicker = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.smallControlButton2 = new Szamlazo.SmallControlButton();
			this.smallControlButton1 = new Szamlazo.SmallControlButton();
			this.headerLP = new System.Windows.Forms.TableLayoutPanel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.formTitle = new System.Windows.Forms.Label();
			this.formLogo = new System.Windows.Forms.PictureBox();
			this.panel1.SuspendLayout();
			this.panel4.SuspendLayout();
			this.customGroupBox1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.headerLP.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel4);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 65);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(487, 222);
			this.panel1.TabIndex = 14;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.customGroupBox1);
			this.panel4.Controls.Add(this.label1);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Padding = new System.Windows.Forms.Padding(3);
			this.panel4.Size = new System.Drawing.Size(487, 222);
			this.panel4.TabIndex = 25;
			// 
			// customGroupBox1
			// 
			this.customGroupBox1.Caption = "Adatszolgáltatás beállításai";
			this.customGroupBox1.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.customGroupBox1.Controls.Add(this.endNumBox);
			this.customGroupBox1.Controls.Add(this.startNumBox);
			this.customGroupBox1.Controls.Add(this.modeBox);
			this.customGroupBox1.Controls.Add(this.label4);
			this.customGroupBox1.Controls.Add(this.label3);
			this.customGroupBox1.Controls.Add(this.endYearBox);
			this.customGroupBox1.Controls.Add(this.label2);
			this.customGroupBox1.Controls.Add(this.startYearBox);
			this.customGroupBox1.Controls.Add(this.endDatePicker);
			this.customGroupBox1.Controls.Add(this.startDatePicker);
			this.customGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.customGroupBox1.Location = new System.Drawing.Point(3, 100);
			this.customGroupBox1.Name = "customGroupBox1";
			this.customGroupBox1.Size = new System.Drawing.Size(481, 119);
			this.customGroupBox1.TabIndex = 24;
			// 
			// endNumBox
			// 
			this.endNumBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.endNumBox.FormattingEnabled = true;
			this.endNumBox.Location = new System.Drawing.Point(224, 84);
			this.endNumBox.Name = "endNumBox";
			this.endNumBox.Size = new System.Drawing.Size(181, 21);
			this.endNumBox.TabIndex = 9;
			// 
			// startNumBox
			// 
			this.startNumBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.startNumBox.FormattingEnabled = true;
			this.startNumBox.Location = new System.Drawing.Point(224, 57);
			this.startNumBox.Name = "startNumBox";
			this.startNumBox.Size = new System.Drawing.Size(181, 21);
			this.startNumBox.TabIndex = 8;
			// 
			// modeBox
			// 
			this.modeBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.modeBox.FormattingEnabled = true;
			this.modeBox.Items.AddRange(new object[] {
"Kiállítás dátuma alapján",
"Számlaszám alapján"});
			this.modeBox.Location = new System.Drawing.Point(127, 23);
			this.modeBox.Name = "modeBox";
			this.modeBox.Size = new System.Drawing.Size(178, 21);
			this.modeBox.TabIndex = 7;
			this.modeBox.SelectedIndexChanged += new System.EventHandler(this.modeBox_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(19, 26);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(31, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "Mód:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(19, 87);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Intervallum vége:";
			// 
			// endYearBox
			// 
			this.endYearBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.endYearBox.FormattingEnabled = true;
			this.endYearBox.Location = new System.Drawing.Point(127, 84);
			this.endYearBox.Name = "endYearBox";
			this.endYearBox.Size = new System.Drawing.Size(91, 21);
			this.endYearBox.TabIndex = 2;
			this.endYearBox.SelectedIndexChanged += new System.EventHandler(this.endYearBox_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(19, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(102, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Intervallum kezdete:";
			// 
			// startYearBox
			// 
			this.startYearBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.startYearBox.FormattingEnabled = true;
			this.startYearBox.Location = new System.Drawing.Point(127, 57);
			this.startYearBox.Name = "startYearBox";
			this.startYearBox.Size = new System.Drawing.Size(91, 21);
			this.startYearBox.TabIndex = 0;
			this.startYearBox.SelectedIndexChanged += new System.EventHandler(this.startYearBox_SelectedIndexChanged);
			// 
			// endDatePicker
			// 
			this.endDatePicker.CustomFormat = "yyyy.MM.dd. HH:mm:ss";
			this.endDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.endDatePicker.Location = new System.Drawing.Point(127, 85);
			this.endDatePicker.Name = "endDatePicker";
			this.endDatePicker.Size = new System.Drawing.Size(225, 20);
			this.endDatePicker.TabIndex = 6;
			this.endDatePicker.Visible = false;
			// 
			// startDatePicker
			// 
			this.startDatePicker.CustomFormat = "yyyy.MM.dd. HH:mm:ss";
			this.startDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.startDatePicker.Location = new System.Drawing.Point(127, 58);
			this.startDatePicker.Name = "startDatePicker";
			this.startDatePicker.Size = new System.Drawing.Size(225, 20);
			this.startDatePicker.TabIndex = 5;
			this.startDatePicker.Visible = false;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(3, 3);
			this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
			this.label1.Name = "label1";
			this.label1.Padding = new System.Windows.Forms.Padding(3);
			this.label1.Size = new System.Drawing.Size(481, 97);
			this.label1.TabIndex = 23;
			this.label1.Text = resources.GetString("label1.Text");
			// 
			// panel2
			// 
			this.panel2.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
			this.panel2.Controls.Add(this.smallControlButton2);
			this.panel2.Controls.Add(this.smallControlButton1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 287);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(487, 60);
			this.panel2.TabIndex = 13;
			// 
			// smallControlButton2
			// 
			this.smallControlButton2.BackColor = System.Drawing.Color.Transparent;
			this.smallControlButton2.ButtonImage = global::Szamlazo.Properties.Resources.check;
			this.smallControlButton2.ButtonText = "Adatok Exportálása";
			this.smallControlButton2.HotKey = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton) 
            | System.Windows.Forms.Keys.Back) 
            | System.Windows.Forms.Keys.Control)));
			this.smallControlButton2.Location = new System.Drawing.Point(343, 6);
			this.smallControlButton2.MaximumSize = new System.Drawing.Size(300, 50);
			this.smallControlButton2.MinimumSize = new System.Drawing.Size(0, 50);
			this.smallControlButton2.Name = "smallControlButton2";
			this.smallControlButton2.Size = new System.Drawing.Size(137, 50);
			this.smallControlButton2.TabIndex = 4;
			this.smallControlButton2.UseHotKey = true;
			this.smallControlButton2.ButtonClick += new System.EventHandler(this.smallControlButton2_ButtonClick);
			// 
			// smallControlButton1
			// 
			this.smallControlButton1.BackColor = System.Drawing.Color.Transparent;
			this.smallControlButton1.ButtonImage = global::Szamlazo.Properties.Resources.exit;
			this.smallControlButton1.ButtonText = "Bezár";
			this.smallControlButton1.HotKey = System.Windows.Forms.Keys.Escape;
			this.smallControlButton1.Location = new System.Drawing.Point(6, 6);
			this.smallControlButton1.MaximumSize = new System.Drawing.Size(300, 50);
			this.smallControlButton1.MinimumSize = new System.Drawing.Size(0, 50);
			this.smallControlButton1.Name = "smallControlButton1";
			this.smallControlButton1.Size = new System.Drawing.Size(74, 50);
			this.smallControlButton1.TabIndex = 3;
			this.smallControlButton1.UseHotKey = true;
			this.smallControlButton1.ButtonClick += new System.EventHandler(this.smallControlButton1_ButtonClick);
			// 
			// headerLP
			// 
			this.headerLP.BackgroundImage = global::Szamlazo.Properties.Resources.header;
			this.headerLP.ColumnCount = 3;
			this.headerLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 500F));
			this.headerLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.headerLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.headerLP.Controls.Add(this.panel3, 0, 0);
			this.headerLP.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerLP.Location = new System.Drawing.Point(0, 0);
			this.headerLP.Margin = new System.Windows.Forms.Padding(0);
			this.headerLP.Name = "headerLP";
			this.headerLP.RowCount = 1;
			this.headerLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.headerLP.Size = new System.Drawing.Size(487, 65);
			this.headerLP.TabIndex = 6;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.Transparent;
			this.panel3.Controls.Add(this.formTitle);
			this.panel3.Controls.Add(this.formLogo);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(3, 3);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(494, 59);
			this.panel3.TabIndex = 0;
			// 
			// formTitle
			// 
			this.formTitle.AutoSize = true;
			this.formTitle.BackColor = System.Drawing.Color.Transparent;
			this.formTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.formTitle.Location = new System.Drawing.Point(51, 17);
			this.formTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.formTitle.Name = "formTitle";
			this.formTitle.Size = new System.Drawing.Size(432, 24);
			this.formTitle.TabIndex = 11;
			this.formTitle.Text = "NAV adóhatósági ellenőrzési adatszolgáltatás";
			// 
			// formLogo
			// 
			this.formLogo.BackColor = System.Drawing.Color.Transparent;
			this.formLogo.Image = global::Szamlazo.Properties.Resources.my_account;
			this.formLogo.Location = new System.Drawing.Point(12, 13);
			this.formLogo.Name = "formLogo";
			this.formLogo.Size = new System.Drawing.Size(32, 32);
			this.formLogo.TabIndex = 10;
			this.formLogo.TabStop = false;
			// 
			// navBox2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(487, 347);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.headerLP);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "navBox2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "NAV Azonosító";
			this.panel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.customGroupBox1.ResumeLayout(false);
			this.customGroupBox1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.headerLP.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Members
		/// <summary>
		/// Holds the invoices of the year chosen in startYearBox; it is cleared and refilled on
		/// each year change rather than replaced.
		/// </summary>
		DataSet startInvoicesDataSet = new DataSet();
		DataSet endInvoicesDataSet = new DataSet();
		#endregion

		/// <summary>
		/// Setting modeBox.SelectedIndex and the year boxes' SelectedIndex fires their handlers, so
		/// these assignments also set which controls are visible and load the first invoice lists.
		/// </summary>
		public navBox2()
		{
			InitializeComponent();

			List<string> years = new List<string>();
			// If the years cannot be read, the form closes before any control is filled.
			if (!DB.Interface.getYears(years))
			{
				Close();
				return;
			}

			List<string> filtered_years = new List<string>();
			foreach (string year in years)
			{
				// Convert.ToInt32 throws on year text that is not numeric. For years {2014, 2016,
				// 2017} the list becomes {2016, 2017}.
				if (Convert.ToInt32(year) > 2015)
				{
					filtered_years.Add(year);
				}
			}

			if (filtered_years.Count < 1)
			{
				MessageBox.Show("A programmal 2016 év eleje óta nem állítottak ki új számlákat, ezért nincs exportálható adat.", "Nincsenek exportálható adatok", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.Close();
				return;
			}

			this.modeBox.SelectedIndex = 1;

			this.startYearBox.Items.Clear();
			this.endYearBox.Items.Clear();

			this.startYearBox.Items.AddRange(filtered_years.ToArray());
			this.endYearBox.Items.AddRange(filtered_years.ToArray());

			// Selects the last filtered year on both sides, for example "2017" above, which
			// triggers loadStartInvoices and loadEndInvoices.
			this.startYearBox.SelectedIndex = filtered_years.Count - 1;
			this.endYearBox.SelectedIndex = filtered_years.Count - 1;

			this.startDatePicker.MinDate = Convert.ToDateTime("2016-01-01 00:00:00");
			this.endDatePicker.MinDate = Convert.ToDateTime("2016-01-01 00:00:00");

			// Dec 31 of the current year plus one day minus one tick, so the whole last day up to
			// 23:59:59.9999999 stays selectable.
			this.startDatePicker.MaxDate = new DateTime(DateTime.Now.Year, 12, 31).AddDays(1).AddTicks(-1);
			this.endDatePicker.MaxDate = new DateTime(DateTime.Now.Year, 12, 31).AddDays(1).AddTicks(-1);

			this.startDatePicker.Value = Convert.ToDateTime(DateTime.Now.Year.ToString() + ".01.01");
			this.endDatePicker.Value = DateTime.Now;
		}

		/// <summary>
		/// Unbinds startNumBox before reloading so it never shows rows from the previous year. On a
		/// failed read it closes the form and returns false.
		/// </summary>
		bool loadStartInvoices(string year)
		{
			Cursor.Current = Cursors.WaitCursor;

			startInvoicesDataSet.Clear();
			startNumBox.DataSource = null;

			if (!DB.Interface.readInvoices(startInvoicesDataSet, year))
			{
				this.Close();
				return false;
			}

			// Relies on readInvoices filling a table named "invoices". The filter keeps only rows
			// with locked = 1, and SelectedValue becomes that invoice's invoicedate.
			DataView numView = startInvoicesDataSet.Tables["invoices"].DefaultView;
			numView.RowFilter = "locked = 1";
			numView.Sort = "invoicedate ASC";
			startNumBox.DisplayMember = "invoicenum";
			startNumBox.ValueMember = "invoicedate";
			startNumBox.DataSource = numView;

			Cursor.Current = Cursors.Default;

			return true;
		}

		/// <summary>
		/// Same steps as loadStartInvoices, applied to the end side's DataSet and endNumBox.
		/// </summary>
		bool loadEndInvoices(string year)
		{
			Cursor.Current = Cursors.WaitCursor;

			endInvoicesDataSet.Clear();
			endNumBox.DataSource = null;

			if (!DB.Interface.readInvoices(endInvoicesDataSet, year))
			{
				this.Close();
				return false;
			}

			DataView numView = endInvoicesDataSet.Tables["invoices"].DefaultView;
			numView.RowFilter = "locked = 1";
			numView.Sort = "invoicedate ASC";
			endNumBox.DisplayMember = "invoicenum";
			endNumBox.ValueMember = "invoicedate";
			endNumBox.DataSource = numView;

			Cursor.Current = Cursors.Default;

			return true;
		}


		private void smallControlButton1_ButtonClick(object sender, EventArgs e)
		{
			Close();
		}

		private void smallControlButton2_ButtonClick(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;

			DateTime starttime = DateTime.Now;
			DateTime finishtime = DateTime.Now;

			// If neither mode is selected, both bounds stay at DateTime.Now. In number mode, the
			// selected invoices' issue dates become the bounds.
			switch (modeBox.SelectedIndex)
			{
				case 0:
					starttime = startDatePicker.Value;
					finishtime = endDatePicker.Value;
					break;
				case 1:
					starttime = Convert.ToDateTime(startNumBox.SelectedValue);
					finishtime = Convert.ToDateTime(endNumBox.SelectedValue);
					break;
			}

			using (var client = new HttpClient())
			using (var form = new MultipartFormDataContent())
			{
				List<string> args = new List<string>();

				args.Add("client=CLIENT_NAME");
				args.Add("app_id=YOUR_APP_ID");
				args.Add("adoszam=" + Settings.Business.Taxnum);
				args.Add("licence=" + Settings.Serial.ToString());
				// The timestamp range is sent in both modes. The keys added below depend on the
				// mode.
				args.Add("tartomany_kezdo_ido=" + starttime.ToString("yyyy-MM-dd HH:mm:ss"));
				args.Add("tartomany_zaro_ido=" + finishtime.ToString("yyyy-MM-dd HH:mm:ss"));

				if (modeBox.SelectedIndex == 0)
				{
					args.Add("kezdo_ido=" + starttime.ToString("yyyy-MM-dd"));
					args.Add("zaro_ido=" + finishtime.ToString("yyyy-MM-dd"));
				}

				if (modeBox.SelectedIndex == 1)
				{
					args.Add("kezdo_szla_szam=" + startNumBox.Text);
					args.Add("zaro_szla_szam=" + endNumBox.Text);
				}

				// Posts an empty multipart body and blocks on .Result until the reply arrives. The
				// base address falls back to a fixed one when the setting is null.
				var response = client.PostAsync((Settings.NavGatewayURL ?? "https://gateway.example") + "/gateway/nav/?" + String.Join("&", args.ToArray()), form).Result;

				if (!response.IsSuccessStatusCode)
				{
					MessageBox.Show("Adatátviteli hiba történt. (" + response.StatusCode + ")", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				var answer = new StreamReader(response.Content.ReadAsStreamAsync().Result).ReadToEnd();

				// The reply's first line is its own separator. For
				// "##\nSUCCESS\n##\nVALID\n##\n<xml>", splitting on "##" gives "", "\nSUCCESS\n",
				// "\nVALID\n", "\n<xml>", which are trimmed when used.
				var delim = answer.Split('\n')[0];
				var pieces = answer.Split(new string[] { delim }, StringSplitOptions.None);

				Cursor.Current = Cursors.Default;

				if (pieces[1].Trim() == "SUCCESS")
				{
					// An empty validation text or "VALID" means no warning. Otherwise the user is
					// warned, and the XML can still be saved afterwards.
					if (pieces[2].Trim().Length > 0 && pieces[2].Trim() != "VALID")
					{
						MessageBox.Show("Az adatátvitel sikeres, azonban az elkészült xml fájl ellenőrzésekor problémák léptek fel.", "Validálási hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);

						// The log keeps every argument except licence and app_id. It is written to
						// a time-stamped file in the working directory.
						List<string> logArgs = args.FindAll(arg => !arg.StartsWith("licence=") && !arg.StartsWith("app_id="));

						using (StreamWriter logfile = new StreamWriter("validity_error_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", false))
						{
							logfile.Write("Nav xml validation error:\n\n" + string.Join("\n", logArgs.ToArray()) + "\n\n" + pieces[2].Trim());
							logfile.Flush();
							logfile.Close();
						}
					}

					SaveFileDialog saveFileDialog = new SaveFileDialog();
					saveFileDialog.Filter = "XML dokumentum (*.xml)|*.xml";
					saveFileDialog.AddExtension = true;
					saveFileDialog.DefaultExt = ".xml";
					saveFileDialog.CheckPathExists = true;
					saveFileDialog.OverwritePrompt = true;

					// If the dialog is cancelled, the returned XML is discarded.
					if (saveFileDialog.ShowDialog() == DialogResult.OK)
					{
						using (StreamWriter sw = new StreamWriter(saveFileDialog.FileName, false))
						{
							sw.Write(pieces[3].Trim());
							sw.Flush();
							sw.Close();
						}
					}
				}
				else
				{
					// For any status other than SUCCESS, the status piece itself is shown as the
					// error text.
					MessageBox.Show(pieces[1].Trim(), "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		void startYearBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			loadStartInvoices(startYearBox.Text);
		}

		void endYearBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			loadEndInvoices(endYearBox.Text);
		}

		/// <summary>
		/// The date pickers sit over the year and number boxes, so exactly one set is shown for
		/// index 0 or 1.
		/// </summary>
		void modeBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (modeBox.SelectedIndex)
			{
				case 0:
					this.startYearBox.Visible = false;
					this.startNumBox.Visible = false;
					this.endYearBox.Visible = false;
					this.endNumBox.Visible = false;
					this.startDatePicker.Visible = true;
					this.endDatePicker.Visible = true;
					break;
				case 1:
					this.startDatePicker.Visible = false;
					this.endDatePicker.Visible = false;
					this.startYearBox.Visible = true;
					this.startNumBox.Visible = true;
					this.endYearBox.Visible = true;
					this.endNumBox.Visible = true;
					break;
			}
		}
	}
}

/*
 * Lets the user pick which partner fields to export, then writes every row of the "partners" table
 * to an .xls, .xlsx or .ods file. Clicking Export asks for a file name. It then builds one value
 * list per row from the checked boxes and a matching list of column descriptors for the chosen
 * format. Both lists go to that format's exporter. The values and the descriptors are filled by
 * separate methods into two fields, so both methods must test the same boxes in the same order.
 * The form closes after a confirmed save or on cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo.Export
{
    public class ExportPartnersForm : ExtendedForm
    {
        /// <summary>
        /// Source data; it must hold a table named "partners" with the column names read in
        /// prepareData.
        /// </summary>
        private DataSet exportDataSet;
        /// <summary>
        /// One inner list per partner row, holding only the checked fields in the fixed field
        /// order.
        /// </summary>
        private List<List<object>> exportData;
        /// <summary>
        /// Header text, cell format and width for each exported column, parallel to the inner lists
        /// of exportData.
        /// </summary>
        private List<ExportColumnData> columnData;
        private IContainer components;
        private Label label1;
        private Panel panel1;
        private Label formTitle;
        private PictureBox formLogo;
        private HeaderButton helpBtn;
        private Panel panel2;
        private SmallControlButton cancelBtn;
        private SmallControlButton exportBtn;
        private CustomGroupBox partnerGroupBox;
        private CheckBox partnerdiscountBox;
        private CheckBox partnerswiftBox;
        private CheckBox partneribanBox;
        private CheckBox partnerbanBox;
        private CheckBox partnerbankBox;
        private CheckBox partnertaxnum2Box;
        private CheckBox partnerpermBox;
        private CheckBox partnertaxnumBox;
        private CheckBox partneraddressBox;
        private CheckBox partnercityBox;
        private CheckBox partnerareaBox;
        private CheckBox partnercountyBox;
        private CheckBox partnermailBox;
        private CheckBox partnerfaxBox;
        private CheckBox partnerphoneBox;
        private CheckBox partnercodeBox;
        private CheckBox partnernameBox;
        private CheckBox partnereutaxnumBox;

        /// <summary>
        /// Sizes exportData to the partner row count up front. Tables["partners"] is dereferenced
        /// here, so a DataSet without that table fails at construction rather than at export.
        /// </summary>
        public ExportPartnersForm(DataSet exportDataSet)
        {
            InitializeComponent();
            this.exportDataSet = exportDataSet;
            this.exportData = new List<List<object>>(exportDataSet.Tables["partners"].Rows.Count);
            this.columnData = new List<ExportColumnData>();
        }

        /// <summary>
        /// Appends one list per DataRow, adding a value only for each checked box. For example,
        /// with only code, name and discount checked, the row with id 7 becomes ["00007", name,
        /// defaultdiscount]. Every row gets the same number of entries, so column i lines up across
        /// rows.
        /// </summary>
        private void prepareData()
        {
            List<object> rowdata;

            foreach (DataRow row in this.exportDataSet.Tables["partners"].Rows)
            {
                rowdata = new List<object>();
                // The id is turned into a string and left-padded with zeros to five characters,
                // e.g. 42 gives "00042". PadLeft never truncates, so 123456 stays six digits.
                if (this.partnercodeBox.Checked)
                    rowdata.Add(row["id"].ToString().PadLeft(5, '0'));
                if (this.partnernameBox.Checked)
                    rowdata.Add(row["name"]);
                if (this.partnerphoneBox.Checked)
                    rowdata.Add(row["phone"]);
                if (this.partnerfaxBox.Checked)
                    rowdata.Add(row["fax"]);
                if (this.partnermailBox.Checked)
                    rowdata.Add(row["email"]);
                if (this.partnercountyBox.Checked)
                    rowdata.Add(row["country"]);
                if (this.partnerareaBox.Checked)
                    rowdata.Add(row["areacode"]);
                if (this.partnercityBox.Checked)
                    rowdata.Add(row["city"]);
                if (this.partneraddressBox.Checked)
                    rowdata.Add(row["address"]);
                if (this.partnertaxnumBox.Checked)
                    rowdata.Add(row["taxnum"]);
                if (this.partnerpermBox.Checked)
                    rowdata.Add(row["permnum"]);
                if (this.partnertaxnum2Box.Checked)
                    rowdata.Add(row["taxnum2"]);
                if (this.partnereutaxnumBox.Checked)
                    rowdata.Add(row["eutaxnum"]);
                if (this.partnerbankBox.Checked)
                    rowdata.Add(row["bank"]);
                if (this.partnerbanBox.Checked)
                    rowdata.Add(row["ban"]);
                if (this.partneribanBox.Checked)
                    rowdata.Add(row["iban"]);
                if (this.partnerswiftBox.Checked)
                    rowdata.Add(row["swift"]);
                // Every value except the padded code is added as the raw DataRow object, so DBNull
                // and the column's own type pass through to the exporter.
                if (this.partnerdiscountBox.Checked)
                    rowdata.Add(row["defaultdiscount"]);
                
                // Rows are appended, not replaced, so a second call would duplicate every partner
                // in exportData.
                this.exportData.Add(rowdata);
            }
        }

        /// <summary>
        /// Builds the column descriptors for both Excel formats. The order of the checks must match
        /// prepareData exactly, or headers and formats would sit over the wrong values. The widths
        /// are on a different scale from the ODS set.
        /// </summary>
        private void prepareXlsColumnData()
        {
            if (this.partnercodeBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 2500f, "Ügyfélkód"));
            if (this.partnernameBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 5000f, "Név"));
            if (this.partnerphoneBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 4000f, "Telefon"));
            if (this.partnerfaxBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 4000f, "Fax"));
            if (this.partnermailBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 5500f, "E-mail"));
            if (this.partnercountyBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 5000f, "Ország"));
            if (this.partnerareaBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 1500f, "Irsz."));
            if (this.partnercityBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 5000f, "Helység"));
            if (this.partneraddressBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 5000f, "Utca, hsz."));
            if (this.partnertaxnumBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 3300f, "Adószám"));
            if (this.partnerpermBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 3500f, "Engedélyszám"));
            if (this.partnertaxnum2Box.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 5200f, "Jövedéki engedélyszám"));
            if (this.partnereutaxnumBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 3000f, "Közösségi adószám"));
            if (this.partnerbankBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 5000f, "Pénzintézet"));
            if (this.partnerbanBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 6700f, "Bankszámlaszám"));
            if (this.partneribanBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 5000f, "IBAN"));
            if (this.partnerswiftBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 5000f, "SWIFT"));
            // Discount is the only column typed as Number; the rest, including the zero-padded
            // code, stay Text so the padding is kept.
            if (this.partnerdiscountBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Number, 3000f, "Kedvezmény"));
        }

        /// <summary>
        /// Same columns, same order and same headers as the Excel set. Only the width values
        /// differ, so any field added here needs matching entries in prepareData and
        /// prepareXlsColumnData.
        /// </summary>
        private void prepareOdsColumnData()
        {
            if (this.partnercodeBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 2.1f, "Ügyfélkód"));
            if (this.partnernameBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 3.6f, "Név"));
            if (this.partnerphoneBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 3f, "Telefon"));
            if (this.partnerfaxBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 3f, "Fax"));
            if (this.partnermailBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 4.5f, "E-mail"));
            if (this.partnercountyBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 2.6f, "Ország"));
            if (this.partnerareaBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 1.7f, "Irsz."));
            if (this.partnercityBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 3.4f, "Helység"));
            if (this.partneraddressBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 4.4f, "Utca, hsz."));
            if (this.partnertaxnumBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 2.7f, "Adószám"));
            if (this.partnerpermBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 2.7f, "Engedélyszám"));
            if (this.partnertaxnum2Box.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 4.1f, "Jövedéki engedélyszám"));
            if (this.partnereutaxnumBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 2.7f, "Közösségi adószám"));
            if (this.partnerbankBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 3.4f, "Pénzintézet"));
            if (this.partnerbanBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 5f, "Bankszámlaszám"));
            if (this.partneribanBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 4.5f, "IBAN"));
            if (this.partnerswiftBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Text, 4.5f, "SWIFT"));
            if (this.partnerdiscountBox.Checked)
                this.columnData.Add(new ExportColumnData(CellFormatType.Number, 2.2f, "Kedvezmény"));
        }

        /// <summary>
        /// Does nothing if the save dialog is not confirmed. Otherwise it fills the row data once,
        /// picks the column set and exporter from the file name's ending, writes the sheet named
        /// "Ügyfelek" and closes the form.
        /// </summary>
        private void exportBtn_Click(object sender, EventArgs e)
        {
            SaveFileDialog savedlg = new SaveFileDialog();
            savedlg.AddExtension = true;
            savedlg.CheckPathExists = true;
            savedlg.OverwritePrompt = true;
            savedlg.ValidateNames = true;
            // Three filter pairs; with AddExtension set, a name typed without an extension gets
            // the one of the selected filter, so the EndsWith checks below can match.
            savedlg.Filter = "Excel 2003 fájlok (.xls)|*.xls|Excel 2007/2010 fájlok (.xlsx)|*.xlsx|OpenDocument Spreadsheet fájlok (.ods)|*.ods";

            if (savedlg.ShowDialog(this) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;

                // Rows are built before the format is known, since the values are the same for all
                // three formats and only the column descriptors differ.
                this.prepareData();

                // A name ending in ".xlsx" does not end in ".xls", so the first branch cannot
                // catch .xlsx files. Both Excel formats share the same column descriptors.
                if (savedlg.FileName.EndsWith(".xls"))
                {
                    this.prepareXlsColumnData();
                    XlsExporter.XlsExport(savedlg.FileName, this.exportData, this.columnData, "Ügyfelek");
                }
                else if (savedlg.FileName.EndsWith(".xlsx"))
                {
                    this.prepareXlsColumnData();
                    XlsxExporter.XlsxExport(savedlg.FileName, this.exportData, this.columnData, "Ügyfelek");
                }
                else if (savedlg.FileName.EndsWith(".ods"))
                {
                    this.prepareOdsColumnData();
                    OdsExporter.OdsExport(savedlg.FileName, this.exportData, this.columnData, "Ügyfelek");
                }

                // The wait cursor is reset only after the exporter returns.
                Cursor.Current = Cursors.Default;

                // The form closes even when the name matched none of the three endings, in which
                // case no exporter ran.
                this.Close();
            }
        }

        /// <summary>
        /// Sets the dialog result explicitly so a caller using ShowDialog sees Cancel.
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose() and only if one exists,
        /// then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the header panel, the footer with the Export and Cancel buttons, and the group
        /// box of field checkboxes. Every checkbox starts checked, so an untouched form exports all
        /// eighteen fields. The Export and Cancel buttons fire their handlers through ButtonClick,
        /// and Escape is bound as the Cancel hotkey.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (ExportPartnersForm));
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.helpBtn = new HeaderButton();
            this.formTitle = new Label();
            this.formLogo = new PictureBox();
            this.panel2 = new Panel();
            this.cancelBtn = new SmallControlButton();
            this.exportBtn = new SmallControlButton();
            this.partnerGroupBox = new CustomGroupBox();
            this.partnereutaxnumBox = new CheckBox();
            this.partnerdiscountBox = new CheckBox();
            this.partnerswiftBox = new CheckBox();
            this.partneribanBox = new CheckBox();
            this.partnerbanBox = new CheckBox();
            this.partnerbankBox = new CheckBox();
            this.partnertaxnum2Box = new CheckBox();
            this.partnerpermBox = new CheckBox();
            this.partnertaxnumBox = new CheckBox();
            this.partneraddressBox = new CheckBox();
            this.partnercityBox = new CheckBox();
            this.partnerareaBox = new CheckBox();
            this.partnercountyBox = new CheckBox();
            this.partnermailBox = new CheckBox();
            this.partnerfaxBox = new CheckBox();
            this.partnerphoneBox = new CheckBox();
            this.partnercodeBox = new CheckBox();
            this.partnernameBox = new CheckBox();
            this.panel1.SuspendLayout();
            ((ISupportInitialize) this.formLogo).BeginInit();
            this.panel2.SuspendLayout();
            this.partnerGroupBox.SuspendLayout();
            this.SuspendLayout();
            this.label1.Location = new Point(12, 246);
            this.label1.Name = "label1";
            this.label1.Size = new Size(428, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "Válassza ki az exportálandó mezőket, majd kattintson az Export gombra.";
            this.panel1.BackgroundImage = Properties.Resources.header;
            this.panel1.Controls.Add((Control) this.helpBtn);
            this.panel1.Controls.Add((Control) this.formTitle);
            this.panel1.Controls.Add((Control) this.formLogo);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(449, 65);
            this.panel1.TabIndex = 5;
            this.helpBtn.BackColor = Color.Transparent;
            this.helpBtn.ButtonImage = (Image) Properties.Resources.consulting1;
            this.helpBtn.ButtonText = "Segítség";
            this.helpBtn.HotKey = Keys.F1;
            this.helpBtn.Location = new Point(335, 5);
            this.helpBtn.MaximumSize = new Size(300, 26);
            this.helpBtn.MinimumSize = new Size(0, 25);
            this.helpBtn.Name = "helpBtn";
            this.helpBtn.Size = new Size(109, 26);
            this.helpBtn.TabIndex = 16;
            this.helpBtn.UseHotKey = true;
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = Color.Transparent;
            this.formTitle.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold, GraphicsUnit.Point, (byte) 238);
            this.formTitle.Location = new Point(54, 21);
            this.formTitle.Margin = new Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new Size(187, 24);
            this.formTitle.TabIndex = 15;
            this.formTitle.Text = "Adatok exportálása";
            this.formLogo.BackColor = Color.Transparent;
            this.formLogo.Image = (Image) Properties.Resources.export32;
            this.formLogo.Location = new Point(15, 17);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new Size(32, 32);
            this.formLogo.TabIndex = 14;
            this.formLogo.TabStop = false;
            this.panel2.BackgroundImage = (Image) Properties.Resources.footer60;
            this.panel2.Controls.Add((Control) this.cancelBtn);
            this.panel2.Controls.Add((Control) this.exportBtn);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 268);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(449, 60);
            this.panel2.TabIndex = 6;
            this.cancelBtn.BackColor = Color.Transparent;
            this.cancelBtn.ButtonImage = (Image) Properties.Resources.busy;
            this.cancelBtn.ButtonText = "Mégse";
            this.cancelBtn.HotKey = Keys.Escape;
            this.cancelBtn.Location = new Point(277, 6);
            this.cancelBtn.MaximumSize = new Size(300, 50);
            this.cancelBtn.MinimumSize = new Size(0, 50);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new Size(80, 50);
            this.cancelBtn.TabIndex = 1;
            this.cancelBtn.UseHotKey = true;
            this.cancelBtn.ButtonClick += this.cancelBtn_Click;
            this.exportBtn.BackColor = Color.Transparent;
            this.exportBtn.ButtonImage = (Image) Properties.Resources.sign_in16;
            this.exportBtn.ButtonText = "Export";
            this.exportBtn.HotKey = Keys.LButton | Keys.MButton | Keys.Back | Keys.Control;
            this.exportBtn.Location = new Point(363, 6);
            this.exportBtn.MaximumSize = new Size(300, 50);
            this.exportBtn.MinimumSize = new Size(0, 50);
            this.exportBtn.Name = "exportBtn";
            this.exportBtn.Size = new Size(80, 50);
            this.exportBtn.TabIndex = 0;
            this.exportBtn.UseHotKey = true;
            this.exportBtn.ButtonClick += this.exportBtn_Click;
            this.partnerGroupBox.Caption = "Ügyféladatok";
            this.partnerGroupBox.CaptionFont = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte) 238);
            this.partnerGroupBox.Controls.Add((Control) this.partnereutaxnumBox);
            this.partnerGroupBox.Controls.Add((Control) this.partnerdiscountBox);
            this.partnerGroupBox.Controls.Add((Control) this.partnerswiftBox);
            this.partnerGroupBox.Controls.Add((Control) this.partneribanBox);
            this.partnerGroupBox.Controls.Add((Control) this.partnerbanBox);
            this.partnerGroupBox.Controls.Add((Control) this.partnerbankBox);
            this.partnerGroupBox.Controls.Add((Control) this.partnertaxnum2Box);
            this.partnerGroupBox.Controls.Add((Control) this.partnerpermBox);
            this.partnerGroupBox.Controls.Add((Control) this.partnertaxnumBox);
            this.partnerGroupBox.Controls.Add((Control) this.partneraddressBox);
            this.partnerGroupBox.Controls.Add((Control) this.partnercityBox);
            this.partnerGroupBox.Controls.Add((Control) this.partnerareaBox);
            this.partnerGroupBox.Controls.Add((Control) this.partnercountyBox);
            this.partnerGroupBox.Controls.Add((Control) this.partnermailBox);
            this.partnerGroupBox.Controls.Add((Control) this.partnerfaxBox);
            this.partnerGroupBox.Controls.Add((Control) this.partnerphoneBox);
            this.partnerGroupBox.Controls.Add((Control) this.partnercodeBox);
            this.partnerGroupBox.Controls.Add((Control) this.partnernameBox);
            this.partnerGroupBox.Location = new Point(0, 71);
            this.partnerGroupBox.Name = "partnerGroupBox";
            this.partnerGroupBox.Padding = new Padding(3, 3, 3, 3);
            this.partnerGroupBox.Size = new Size(447, 163);
            this.partnerGroupBox.TabIndex = 0;
            this.partnereutaxnumBox.AutoSize = true;
            this.partnereutaxnumBox.Checked = true;
            this.partnereutaxnumBox.CheckState = CheckState.Checked;
            this.partnereutaxnumBox.Location = new Point(183, 91);
            this.partnereutaxnumBox.Name = "partnereutaxnumBox";
            this.partnereutaxnumBox.Size = new Size(119, 17);
            this.partnereutaxnumBox.TabIndex = 12;
            this.partnereutaxnumBox.Text = "Közösségi adószám";
            this.partnereutaxnumBox.UseVisualStyleBackColor = true;
            this.partnerdiscountBox.AutoSize = true;
            this.partnerdiscountBox.Checked = true;
            this.partnerdiscountBox.CheckState = CheckState.Checked;
            this.partnerdiscountBox.Location = new Point(328, 124);
            this.partnerdiscountBox.Name = "partnerdiscountBox";
            this.partnerdiscountBox.Size = new Size(82, 17);
            this.partnerdiscountBox.TabIndex = 17;
            this.partnerdiscountBox.Text = "Engedmény";
            this.partnerdiscountBox.UseVisualStyleBackColor = true;
            this.partnerswiftBox.AutoSize = true;
            this.partnerswiftBox.Checked = true;
            this.partnerswiftBox.CheckState = CheckState.Checked;
            this.partnerswiftBox.Location = new Point(328, 91);
            this.partnerswiftBox.Name = "partnerswiftBox";
            this.partnerswiftBox.Size = new Size(60, 17);
            this.partnerswiftBox.TabIndex = 16;
            this.partnerswiftBox.Text = "SWIFT";
            this.partnerswiftBox.UseVisualStyleBackColor = true;
            this.partneribanBox.AutoSize = true;
            this.partneribanBox.Checked = true;
            this.partneribanBox.CheckState = CheckState.Checked;
            this.partneribanBox.Location = new Point(328, 68);
            this.partneribanBox.Name = "partneribanBox";
            this.partneribanBox.Size = new Size(51, 17);
            this.partneribanBox.TabIndex = 15;
            this.partneribanBox.Text = "IBAN";
            this.partneribanBox.UseVisualStyleBackColor = true;
            this.partnerbanBox.AutoSize = true;
            this.partnerbanBox.Checked = true;
            this.partnerbanBox.CheckState = CheckState.Checked;
            this.partnerbanBox.Location = new Point(328, 45);
            this.partnerbanBox.Name = "partnerbanBox";
            this.partnerbanBox.Size = new Size(107, 17);
            this.partnerbanBox.TabIndex = 14;
            this.partnerbanBox.Text = "Bankszámlaszám";
            this.partnerbanBox.UseVisualStyleBackColor = true;
            this.partnerbankBox.AutoSize = true;
            this.partnerbankBox.Checked = true;
            this.partnerbankBox.CheckState = CheckState.Checked;
            this.partnerbankBox.Location = new Point(328, 22);
            this.partnerbankBox.Name = "partnerbankBox";
            this.partnerbankBox.Size = new Size(81, 17);
            this.partnerbankBox.TabIndex = 13;
            this.partnerbankBox.Text = "Pénzintézet";
            this.partnerbankBox.UseVisualStyleBackColor = true;
            this.partnertaxnum2Box.AutoSize = true;
            this.partnertaxnum2Box.Checked = true;
            this.partnertaxnum2Box.CheckState = CheckState.Checked;
            this.partnertaxnum2Box.Location = new Point(183, 68);
            this.partnertaxnum2Box.Name = "partnertaxnum2Box";
            this.partnertaxnum2Box.Size = new Size(139, 17);
            this.partnertaxnum2Box.TabIndex = 11;
            this.partnertaxnum2Box.Text = "Jövedéki engedélyszám";
            this.partnertaxnum2Box.UseVisualStyleBackColor = true;
            this.partnerpermBox.AutoSize = true;
            this.partnerpermBox.Checked = true;
            this.partnerpermBox.CheckState = CheckState.Checked;
            this.partnerpermBox.Location = new Point(183, 45);
            this.partnerpermBox.Name = "partnerpermBox";
            this.partnerpermBox.Size = new Size(94, 17);
            this.partnerpermBox.TabIndex = 10;
            this.partnerpermBox.Text = "Engedélyszám";
            this.partnerpermBox.UseVisualStyleBackColor = true;
            this.partnertaxnumBox.AutoSize = true;
            this.partnertaxnumBox.Checked = true;
            this.partnertaxnumBox.CheckState = CheckState.Checked;
            this.partnertaxnumBox.Location = new Point(184, 22);
            this.partnertaxnumBox.Name = "partnertaxnumBox";
            this.partnertaxnumBox.Size = new Size(69, 17);
            this.partnertaxnumBox.TabIndex = 9;
            this.partnertaxnumBox.Text = "Adószám";
            this.partnertaxnumBox.UseVisualStyleBackColor = true;
            this.partneraddressBox.AutoSize = true;
            this.partneraddressBox.Checked = true;
            this.partneraddressBox.CheckState = CheckState.Checked;
            this.partneraddressBox.Location = new Point(91, 91);
            this.partneraddressBox.Name = "partneraddressBox";
            this.partneraddressBox.Size = new Size(74, 17);
            this.partneraddressBox.TabIndex = 8;
            this.partneraddressBox.Text = "Utca, hsz.";
            this.partneraddressBox.UseVisualStyleBackColor = true;
            this.partnercityBox.AutoSize = true;
            this.partnercityBox.Checked = true;
            this.partnercityBox.CheckState = CheckState.Checked;
            this.partnercityBox.Location = new Point(91, 68);
            this.partnercityBox.Name = "partnercityBox";
            this.partnercityBox.Size = new Size(64, 17);
            this.partnercityBox.TabIndex = 7;
            this.partnercityBox.Text = "Helység";
            this.partnercityBox.UseVisualStyleBackColor = true;
            this.partnerareaBox.AutoSize = true;
            this.partnerareaBox.Checked = true;
            this.partnerareaBox.CheckState = CheckState.Checked;
            this.partnerareaBox.Location = new Point(91, 45);
            this.partnerareaBox.Name = "partnerareaBox";
            this.partnerareaBox.Size = new Size(86, 17);
            this.partnerareaBox.TabIndex = 6;
            this.partnerareaBox.Text = "Irányítószám";
            this.partnerareaBox.UseVisualStyleBackColor = true;
            this.partnercountyBox.AutoSize = true;
            this.partnercountyBox.Checked = true;
            this.partnercountyBox.CheckState = CheckState.Checked;
            this.partnercountyBox.Location = new Point(91, 22);
            this.partnercountyBox.Name = "partnercountyBox";
            this.partnercountyBox.Size = new Size(59, 17);
            this.partnercountyBox.TabIndex = 5;
            this.partnercountyBox.Text = "Ország";
            this.partnercountyBox.UseVisualStyleBackColor = true;
            this.partnermailBox.AutoSize = true;
            this.partnermailBox.Checked = true;
            this.partnermailBox.CheckState = CheckState.Checked;
            this.partnermailBox.Location = new Point(11, 124);
            this.partnermailBox.Name = "partnermailBox";
            this.partnermailBox.Size = new Size(54, 17);
            this.partnermailBox.TabIndex = 4;
            this.partnermailBox.Text = "E-mail";
            this.partnermailBox.UseVisualStyleBackColor = true;
            this.partnerfaxBox.AutoSize = true;
            this.partnerfaxBox.Checked = true;
            this.partnerfaxBox.CheckState = CheckState.Checked;
            this.partnerfaxBox.Location = new Point(11, 101);
            this.partnerfaxBox.Name = "partnerfaxBox";
            this.partnerfaxBox.Size = new Size(43, 17);
            this.partnerfaxBox.TabIndex = 3;
            this.partnerfaxBox.Text = "Fax";
            this.partnerfaxBox.UseVisualStyleBackColor = true;
            this.partnerphoneBox.AutoSize = true;
            this.partnerphoneBox.Checked = true;
            this.partnerphoneBox.CheckState = CheckState.Checked;
            this.partnerphoneBox.Location = new Point(11, 78);
            this.partnerphoneBox.Name = "partnerphoneBox";
            this.partnerphoneBox.Size = new Size(62, 17);
            this.partnerphoneBox.TabIndex = 2;
            this.partnerphoneBox.Text = "Telefon";
            this.partnerphoneBox.UseVisualStyleBackColor = true;
            this.partnercodeBox.AutoSize = true;
            this.partnercodeBox.Checked = true;
            this.partnercodeBox.CheckState = CheckState.Checked;
            this.partnercodeBox.Location = new Point(11, 22);
            this.partnercodeBox.Name = "partnercodeBox";
            this.partnercodeBox.Size = new Size(74, 17);
            this.partnercodeBox.TabIndex = 0;
            this.partnercodeBox.Text = "Ügyfélkód";
            this.partnercodeBox.UseVisualStyleBackColor = true;
            this.partnernameBox.AutoSize = true;
            this.partnernameBox.Checked = true;
            this.partnernameBox.CheckState = CheckState.Checked;
            this.partnernameBox.Location = new Point(11, 45);
            this.partnernameBox.Name = "partnernameBox";
            this.partnernameBox.Size = new Size(46, 17);
            this.partnernameBox.TabIndex = 1;
            this.partnernameBox.Text = "Név";
            this.partnernameBox.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(449, 328);
            this.Controls.Add((Control) this.partnerGroupBox);
            this.Controls.Add((Control) this.label1);
            this.Controls.Add((Control) this.panel1);
            this.Controls.Add((Control) this.panel2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = nameof (ExportPartnersForm);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Adatok exportálása";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize) this.formLogo).EndInit();
            this.panel2.ResumeLayout(false);
            this.partnerGroupBox.ResumeLayout(false);
            this.partnerGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

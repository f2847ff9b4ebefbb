namespace Szamlazo.PriceOfferControls
{
    partial class PriceOfferCollectionForm
    {
        private System.ComponentModel.IContainer components = null;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.yearLbl = new System.Windows.Forms.Label();
            this.yearBox = new System.Windows.Forms.ComboBox();
            this.newBtn = new System.Windows.Forms.Button();
            this.openBtn = new System.Windows.Forms.Button();
            this.deleteBtn = new System.Windows.Forms.Button();
            this.filterBtn = new System.Windows.Forms.Button();
            this.clearFilterBtn = new System.Windows.Forms.Button();
            this.printBtn = new System.Windows.Forms.Button();
            this.pdfBtn = new System.Windows.Forms.Button();
            this.invoiceBtn = new System.Windows.Forms.Button();
            this.proformaBtn = new System.Windows.Forms.Button();
            this.deliveryNoteBtn = new System.Windows.Forms.Button();
            this.closeBtn = new System.Windows.Forms.Button();
            this.statusLbl = new System.Windows.Forms.Label();
            this.statusBox = new System.Windows.Forms.ComboBox();
            this.convertLbl = new System.Windows.Forms.Label();
            this.docsView = new System.Windows.Forms.DataGridView();
            this.offernum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.offerdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.deadlinedate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.partnername = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.partnercity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.totalprice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.currency = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.locked = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.printcount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.countLbl = new System.Windows.Forms.Label();
            this.buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docsView)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.AutoSize = true;
            this.buttonPanel.Controls.Add(this.yearLbl);
            this.buttonPanel.Controls.Add(this.yearBox);
            this.buttonPanel.Controls.Add(this.newBtn);
            this.buttonPanel.Controls.Add(this.openBtn);
            this.buttonPanel.Controls.Add(this.deleteBtn);
            this.buttonPanel.Controls.Add(this.filterBtn);
            this.buttonPanel.Controls.Add(this.clearFilterBtn);
            this.buttonPanel.Controls.Add(this.printBtn);
            this.buttonPanel.Controls.Add(this.pdfBtn);
            this.buttonPanel.Controls.Add(this.statusLbl);
            this.buttonPanel.Controls.Add(this.statusBox);
            this.buttonPanel.Controls.Add(this.convertLbl);
            this.buttonPanel.Controls.Add(this.invoiceBtn);
            this.buttonPanel.Controls.Add(this.proformaBtn);
            this.buttonPanel.Controls.Add(this.deliveryNoteBtn);
            this.buttonPanel.Controls.Add(this.closeBtn);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Padding = new System.Windows.Forms.Padding(4);
            // 
            // yearLbl
            // 
            this.yearLbl.AutoSize = true;
            this.yearLbl.Margin = new System.Windows.Forms.Padding(3, 8, 0, 0);
            this.yearLbl.Name = "yearLbl";
            this.yearLbl.Text = "Év:";
            // 
            // yearBox
            // 
            this.yearBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.yearBox.Margin = new System.Windows.Forms.Padding(3, 5, 12, 3);
            this.yearBox.Name = "yearBox";
            this.yearBox.Size = new System.Drawing.Size(70, 21);
            this.yearBox.SelectedIndexChanged += new System.EventHandler(this.yearBox_SelectedIndexChanged);
            // 
            // newBtn
            // 
            this.newBtn.AutoSize = true;
            this.newBtn.Name = "newBtn";
            this.newBtn.Text = "Új árajánlat";
            this.newBtn.Click += new System.EventHandler(this.newBtn_Click);
            // 
            // openBtn
            // 
            this.openBtn.AutoSize = true;
            this.openBtn.Name = "openBtn";
            this.openBtn.Text = "Megnyitás";
            this.openBtn.Click += new System.EventHandler(this.openBtn_Click);
            // 
            // deleteBtn
            // 
            this.deleteBtn.AutoSize = true;
            this.deleteBtn.Name = "deleteBtn";
            this.deleteBtn.Text = "Piszkozat törlése";
            this.deleteBtn.Click += new System.EventHandler(this.deleteBtn_Click);
            // 
            // filterBtn
            // 
            this.filterBtn.AutoSize = true;
            this.filterBtn.Name = "filterBtn";
            this.filterBtn.Text = "Szűrés";
            this.filterBtn.Click += new System.EventHandler(this.filterBtn_Click);
            // 
            // clearFilterBtn
            // 
            this.clearFilterBtn.AutoSize = true;
            this.clearFilterBtn.Name = "clearFilterBtn";
            this.clearFilterBtn.Text = "Szűrés törlése";
            this.clearFilterBtn.Click += new System.EventHandler(this.clearFilterBtn_Click);
            // 
            // printBtn
            // 
            this.printBtn.AutoSize = true;
            this.printBtn.Name = "printBtn";
            this.printBtn.Text = "Nyomtatás";
            this.printBtn.Click += new System.EventHandler(this.printBtn_Click);
            // 
            // pdfBtn
            // 
            this.pdfBtn.AutoSize = true;
            this.pdfBtn.Name = "pdfBtn";
            this.pdfBtn.Text = "PDF";
            this.pdfBtn.Click += new System.EventHandler(this.pdfBtn_Click);
            // 
            // invoiceBtn
            // 
            this.invoiceBtn.AutoSize = true;
            this.invoiceBtn.Name = "invoiceBtn";
            this.invoiceBtn.Text = "Számla";
            this.invoiceBtn.Click += new System.EventHandler(this.invoiceBtn_Click);
            // 
            // proformaBtn
            // 
            this.proformaBtn.AutoSize = true;
            this.proformaBtn.Name = "proformaBtn";
            this.proformaBtn.Text = "Díjbekérő";
            this.proformaBtn.Click += new System.EventHandler(this.proformaBtn_Click);
            // 
            // deliveryNoteBtn
            // 
            this.deliveryNoteBtn.AutoSize = true;
            this.deliveryNoteBtn.Name = "deliveryNoteBtn";
            this.deliveryNoteBtn.Text = "Szállítólevél";
            this.deliveryNoteBtn.Click += new System.EventHandler(this.deliveryNoteBtn_Click);
            // 
            // closeBtn
            // 
            this.closeBtn.AutoSize = true;
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Text = "Bezárás";
            this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
            // 
            // statusLbl
            // 
            this.statusLbl.AutoSize = true;
            this.statusLbl.Margin = new System.Windows.Forms.Padding(3, 8, 0, 0);
            this.statusLbl.Name = "statusLbl";
            this.statusLbl.Text = "Státusz:";
            // 
            // statusBox
            // 
            this.statusBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.statusBox.Items.AddRange(new object[] {
            "Folyamatban",
            "Elfogadva",
            "Elutasítva"});
            this.statusBox.Margin = new System.Windows.Forms.Padding(3, 5, 12, 3);
            this.statusBox.Name = "statusBox";
            this.statusBox.Size = new System.Drawing.Size(100, 21);
            this.statusBox.SelectionChangeCommitted += new System.EventHandler(this.statusBox_SelectionChangeCommitted);
            // 
            // convertLbl
            // 
            this.convertLbl.AutoSize = true;
            this.convertLbl.Margin = new System.Windows.Forms.Padding(3, 8, 0, 0);
            this.convertLbl.Name = "convertLbl";
            this.convertLbl.Text = "Átalakítás:";
            // 
            // docsView
            // 
            this.docsView.AllowUserToAddRows = false;
            this.docsView.AllowUserToDeleteRows = false;
            this.docsView.AutoGenerateColumns = false;
            this.docsView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.docsView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.offernum,
            this.offerdate,
            this.deadlinedate,
            this.partnername,
            this.partnercity,
            this.totalprice,
            this.currency,
            this.status,
            this.locked,
            this.printcount});
            this.docsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.docsView.MultiSelect = true;
            this.docsView.Name = "docsView";
            this.docsView.ReadOnly = true;
            this.docsView.RowHeadersVisible = false;
            this.docsView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.docsView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.docsView_CellDoubleClick);
            this.docsView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.docsView_CellFormatting);
            this.docsView.SelectionChanged += new System.EventHandler(this.docsView_SelectionChanged);
            // 
            // offernum
            // 
            this.offernum.DataPropertyName = "offernum";
            this.offernum.HeaderText = "Sorszám";
            this.offernum.Name = "offernum";
            // 
            // offerdate
            // 
            this.offerdate.DataPropertyName = "offerdate";
            this.offerdate.DefaultCellStyle.Format = "yyyy.MM.dd.";
            this.offerdate.HeaderText = "Kelt";
            this.offerdate.Name = "offerdate";
            // 
            // deadlinedate
            // 
            this.deadlinedate.DataPropertyName = "deadlinedate";
            this.deadlinedate.DefaultCellStyle.Format = "yyyy.MM.dd.";
            this.deadlinedate.HeaderText = "Érvényes";
            this.deadlinedate.Name = "deadlinedate";
            // 
            // partnername
            // 
            this.partnername.DataPropertyName = "partnername";
            this.partnername.FillWeight = 200F;
            this.partnername.HeaderText = "Partner";
            this.partnername.Name = "partnername";
            // 
            // partnercity
            // 
            this.partnercity.DataPropertyName = "partnercity";
            this.partnercity.HeaderText = "Város";
            this.partnercity.Name = "partnercity";
            // 
            // totalprice
            // 
            this.totalprice.DataPropertyName = "totalprice";
            this.totalprice.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.totalprice.DefaultCellStyle.Format = "N2";
            this.totalprice.HeaderText = "Bruttó";
            this.totalprice.Name = "totalprice";
            // 
            // currency
            // 
            this.currency.DataPropertyName = "currency";
            this.currency.FillWeight = 50F;
            this.currency.HeaderText = "Pénznem";
            this.currency.Name = "currency";
            // 
            // status
            // 
            this.status.DataPropertyName = "status";
            this.status.HeaderText = "Státusz";
            this.status.Name = "status";
            // 
            // locked
            // 
            this.locked.DataPropertyName = "locked";
            this.locked.HeaderText = "Állapot";
            this.locked.Name = "locked";
            // 
            // printcount
            // 
            this.printcount.DataPropertyName = "printcount";
            this.printcount.FillWeight = 50F;
            this.printcount.HeaderText = "Nyomtatva";
            this.printcount.Name = "printcount";
            // 
            // countLbl
            // 
            this.countLbl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.countLbl.Name = "countLbl";
            this.countLbl.Size = new System.Drawing.Size(100, 20);
            this.countLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PriceOfferCollectionForm
            // 
            this.ClientSize = new System.Drawing.Size(1100, 600);
            this.Controls.Add(this.docsView);
            this.Controls.Add(this.countLbl);
            this.Controls.Add(this.buttonPanel);
            this.Name = "PriceOfferCollectionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Árajánlatok";
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.docsView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel buttonPanel;
        private System.Windows.Forms.Label yearLbl;
        private System.Windows.Forms.ComboBox yearBox;
        private System.Windows.Forms.Button newBtn;
        private System.Windows.Forms.Button openBtn;
        private System.Windows.Forms.Button deleteBtn;
        private System.Windows.Forms.Button filterBtn;
        private System.Windows.Forms.Button clearFilterBtn;
        private System.Windows.Forms.Button printBtn;
        private System.Windows.Forms.Button pdfBtn;
        private System.Windows.Forms.Button invoiceBtn;
        private System.Windows.Forms.Button proformaBtn;
        private System.Windows.Forms.Button deliveryNoteBtn;
        private System.Windows.Forms.Button closeBtn;
        private System.Windows.Forms.Label statusLbl;
        private System.Windows.Forms.ComboBox statusBox;
        private System.Windows.Forms.Label convertLbl;
        private System.Windows.Forms.DataGridView docsView;
        private System.Windows.Forms.DataGridViewTextBoxColumn offernum;
        private System.Windows.Forms.DataGridViewTextBoxColumn offerdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn deadlinedate;
        private System.Windows.Forms.DataGridViewTextBoxColumn partnername;
        private System.Windows.Forms.DataGridViewTextBoxColumn partnercity;
        private System.Windows.Forms.DataGridViewTextBoxColumn totalprice;
        private System.Windows.Forms.DataGridViewTextBoxColumn currency;
        private System.Windows.Forms.DataGridViewTextBoxColumn status;
        private System.Windows.Forms.DataGridViewTextBoxColumn locked;
        private System.Windows.Forms.DataGridViewTextBoxColumn printcount;
        private System.Windows.Forms.Label countLbl;
    }
}

using Szamlazo.InvoiceControls;

namespace Szamlazo.DataForms {
    partial class productHistoryForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(productHistoryForm));
            this.headerLP = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.formTitle = new System.Windows.Forms.Label();
            this.formTitleLabel2 = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.formSubTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.plotBtn = new Szamlazo.SmallControlButton();
            this.closeBtn = new Szamlazo.SmallControlButton();
            this.productsView = new Szamlazo.ExtendedGridView();
            this.code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.id = new Szamlazo.NumericColumn();
            this.quantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.direction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.discount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.net = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gross = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nettotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grosstotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.partner = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WebWindow = new System.Windows.Forms.WebBrowser();
            this.headerLP.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.productsView)).BeginInit();
            this.SuspendLayout();
            // 
            // headerLP
            // 
            this.headerLP.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.headerLP.ColumnCount = 2;
            this.headerLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.headerLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.headerLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.headerLP.Controls.Add(this.panel2, 0, 0);
            this.headerLP.Controls.Add(this.panel1, 1, 0);
            this.headerLP.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerLP.Location = new System.Drawing.Point(0, 0);
            this.headerLP.Margin = new System.Windows.Forms.Padding(0);
            this.headerLP.Name = "headerLP";
            this.headerLP.RowCount = 1;
            this.headerLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.headerLP.Size = new System.Drawing.Size(984, 65);
            this.headerLP.TabIndex = 26;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.formTitle);
            this.panel2.Controls.Add(this.formTitleLabel2);
            this.panel2.Controls.Add(this.formLogo);
            this.panel2.Controls.Add(this.formSubTitle);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(778, 59);
            this.panel2.TabIndex = 1;
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = System.Drawing.Color.Transparent;
            this.formTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new System.Drawing.Point(51, 17);
            this.formTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new System.Drawing.Size(129, 24);
            this.formTitle.TabIndex = 7;
            this.formTitle.Text = "Készletnapló";
            // 
            // formTitleLabel2
            // 
            this.formTitleLabel2.AutoSize = true;
            this.formTitleLabel2.BackColor = System.Drawing.Color.Transparent;
            this.formTitleLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitleLabel2.Location = new System.Drawing.Point(180, 17);
            this.formTitleLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.formTitleLabel2.Name = "formTitleLabel2";
            this.formTitleLabel2.Size = new System.Drawing.Size(15, 24);
            this.formTitleLabel2.TabIndex = 9;
            this.formTitleLabel2.Text = "/";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.advertising32;
            this.formLogo.Location = new System.Drawing.Point(12, 13);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 6;
            this.formLogo.TabStop = false;
            // 
            // formSubTitle
            // 
            this.formSubTitle.AutoSize = true;
            this.formSubTitle.BackColor = System.Drawing.Color.Transparent;
            this.formSubTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formSubTitle.Location = new System.Drawing.Point(195, 17);
            this.formSubTitle.Margin = new System.Windows.Forms.Padding(0);
            this.formSubTitle.Name = "formSubTitle";
            this.formSubTitle.Size = new System.Drawing.Size(40, 24);
            this.formSubTitle.TabIndex = 8;
            this.formSubTitle.Text = "???";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(787, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(194, 59);
            this.panel1.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.panel3.Controls.Add(this.plotBtn);
            this.panel3.Controls.Add(this.closeBtn);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 633);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(984, 60);
            this.panel3.TabIndex = 27;
            // 
            // plotBtn
            // 
            this.plotBtn.BackColor = System.Drawing.Color.Transparent;
            this.plotBtn.ButtonImage = global::Szamlazo.Properties.Resources.advertising;
            this.plotBtn.ButtonText = "Grafikon mutatása";
            this.plotBtn.HotKey = System.Windows.Forms.Keys.F4;
            this.plotBtn.Location = new System.Drawing.Point(848, 6);
            this.plotBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.plotBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.plotBtn.Name = "plotBtn";
            this.plotBtn.Size = new System.Drawing.Size(131, 50);
            this.plotBtn.TabIndex = 3;
            this.plotBtn.UseHotKey = true;
            this.plotBtn.ButtonClick += new System.EventHandler(this.plotBtn_ButtonClick);
            // 
            // closeBtn
            // 
            this.closeBtn.BackColor = System.Drawing.Color.Transparent;
            this.closeBtn.ButtonImage = global::Szamlazo.Properties.Resources.exit;
            this.closeBtn.ButtonText = "Bezár";
            this.closeBtn.HotKey = System.Windows.Forms.Keys.Escape;
            this.closeBtn.Location = new System.Drawing.Point(5, 6);
            this.closeBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.closeBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(75, 50);
            this.closeBtn.TabIndex = 2;
            this.closeBtn.UseHotKey = true;
            this.closeBtn.ButtonClick += new System.EventHandler(this.closeBtn_ButtonClick);
            // 
            // productsView
            // 
            this.productsView.AllowUserToAddRows = false;
            this.productsView.AllowUserToDeleteRows = false;
            this.productsView.AllowUserToResizeRows = false;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(226)))), ((int)(((byte)(228)))));
            this.productsView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle14;
            this.productsView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.productsView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.productsView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.productsView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.code,
            this.id,
            this.quantity,
            this.unit,
            this.direction,
            this.discount,
            this.net,
            this.tax,
            this.gross,
            this.nettotal,
            this.grosstotal,
            this.partner,
            this.date,
            this.type});
            this.productsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.productsView.Location = new System.Drawing.Point(0, 365);
            this.productsView.Name = "productsView";
            this.productsView.ReadOnly = true;
            this.productsView.RowHeadersVisible = false;
            this.productsView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.productsView.Size = new System.Drawing.Size(984, 268);
            this.productsView.StandardTab = true;
            this.productsView.TabIndex = 28;
            this.productsView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.productsView_RowsAdded);
            this.productsView.DoubleClick += new System.EventHandler(this.productsView_DoubleClick);
            // 
            // code
            // 
            this.code.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.code.DataPropertyName = "code";
            this.code.HeaderText = "Bizonylatszám";
            this.code.Name = "code";
            this.code.ReadOnly = true;
            // 
            // id
            // 
            this.id.DataPropertyName = "id";
            this.id.HeaderText = "ID";
            this.id.Maximum = 0;
            this.id.Minimum = 0;
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // quantity
            // 
            this.quantity.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.quantity.DataPropertyName = "quantity";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle15.Format = "N2";
            this.quantity.DefaultCellStyle = dataGridViewCellStyle15;
            this.quantity.FillWeight = 80F;
            this.quantity.HeaderText = "Mennyiség";
            this.quantity.Name = "quantity";
            this.quantity.ReadOnly = true;
            this.quantity.Width = 80;
            // 
            // unit
            // 
            this.unit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.unit.DataPropertyName = "unit";
            this.unit.FillWeight = 45F;
            this.unit.HeaderText = "M.e.";
            this.unit.Name = "unit";
            this.unit.ReadOnly = true;
            this.unit.ToolTipText = "Mennyiség egység";
            this.unit.Width = 45;
            // 
            // direction
            // 
            this.direction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.direction.DataPropertyName = "direction";
            dataGridViewCellStyle16.Format = "N4";
            dataGridViewCellStyle16.NullValue = "-";
            this.direction.DefaultCellStyle = dataGridViewCellStyle16;
            this.direction.FillWeight = 140F;
            this.direction.HeaderText = "Irány";
            this.direction.Name = "direction";
            this.direction.ReadOnly = true;
            this.direction.Width = 140;
            // 
            // discount
            // 
            this.discount.DataPropertyName = "discount";
            this.discount.FillWeight = 70F;
            this.discount.HeaderText = "Engedmény";
            this.discount.Name = "discount";
            this.discount.ReadOnly = true;
            this.discount.Visible = false;
            this.discount.Width = 70;
            // 
            // net
            // 
            this.net.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.net.DataPropertyName = "net";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "N2";
            this.net.DefaultCellStyle = dataGridViewCellStyle17;
            this.net.FillWeight = 90F;
            this.net.HeaderText = "Nettó egységár";
            this.net.Name = "net";
            this.net.ReadOnly = true;
            this.net.Width = 90;
            // 
            // tax
            // 
            this.tax.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.tax.DataPropertyName = "tax";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle18.Format = "0.## \\%";
            this.tax.DefaultCellStyle = dataGridViewCellStyle18;
            this.tax.FillWeight = 50F;
            this.tax.HeaderText = "Áfa %";
            this.tax.Name = "tax";
            this.tax.ReadOnly = true;
            this.tax.Width = 50;
            // 
            // gross
            // 
            this.gross.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gross.DataPropertyName = "gross";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle19.Format = "N2";
            this.gross.DefaultCellStyle = dataGridViewCellStyle19;
            this.gross.FillWeight = 90F;
            this.gross.HeaderText = "Bruttó egységár";
            this.gross.Name = "gross";
            this.gross.ReadOnly = true;
            this.gross.Width = 90;
            // 
            // nettotal
            // 
            this.nettotal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.nettotal.DataPropertyName = "nettotal";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle20.Format = "N2";
            this.nettotal.DefaultCellStyle = dataGridViewCellStyle20;
            this.nettotal.FillWeight = 95F;
            this.nettotal.HeaderText = "Nettó összesen";
            this.nettotal.Name = "nettotal";
            this.nettotal.ReadOnly = true;
            this.nettotal.Width = 95;
            // 
            // grosstotal
            // 
            this.grosstotal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.grosstotal.DataPropertyName = "grosstotal";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle21.Format = "N2";
            this.grosstotal.DefaultCellStyle = dataGridViewCellStyle21;
            this.grosstotal.FillWeight = 95F;
            this.grosstotal.HeaderText = "Bruttó összesen";
            this.grosstotal.Name = "grosstotal";
            this.grosstotal.ReadOnly = true;
            this.grosstotal.Width = 95;
            // 
            // partner
            // 
            this.partner.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.partner.DataPropertyName = "partner";
            this.partner.FillWeight = 120F;
            this.partner.HeaderText = "Ügyfél";
            this.partner.Name = "partner";
            this.partner.ReadOnly = true;
            // 
            // date
            // 
            this.date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.date.DataPropertyName = "date";
            this.date.FillWeight = 80F;
            this.date.HeaderText = "Dátum";
            this.date.Name = "date";
            this.date.ReadOnly = true;
            this.date.Width = 80;
            // 
            // type
            // 
            this.type.DataPropertyName = "type";
            this.type.HeaderText = "Típus";
            this.type.Name = "type";
            this.type.ReadOnly = true;
            this.type.Visible = false;
            // 
            // WebWindow
            // 
            this.WebWindow.AllowNavigation = false;
            this.WebWindow.AllowWebBrowserDrop = false;
            this.WebWindow.Dock = System.Windows.Forms.DockStyle.Top;
            this.WebWindow.IsWebBrowserContextMenuEnabled = false;
            this.WebWindow.Location = new System.Drawing.Point(0, 65);
            this.WebWindow.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebWindow.Name = "WebWindow";
            this.WebWindow.ScriptErrorsSuppressed = true;
            this.WebWindow.Size = new System.Drawing.Size(984, 300);
            this.WebWindow.TabIndex = 10;
            this.WebWindow.Visible = false;
            this.WebWindow.WebBrowserShortcutsEnabled = false;
            // 
            // productHistoryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 693);
            this.Controls.Add(this.productsView);
            this.Controls.Add(this.WebWindow);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.headerLP);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(980, 500);
            this.Name = "productHistoryForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Készletnapló";
            this.headerLP.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.productsView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel headerLP;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label formTitle;
        private System.Windows.Forms.Label formTitleLabel2;
        private System.Windows.Forms.PictureBox formLogo;
        private System.Windows.Forms.Label formSubTitle;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private SmallControlButton closeBtn;
        private ExtendedGridView productsView;
        private System.Windows.Forms.DataGridViewTextBoxColumn code;
        private NumericColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn quantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn direction;
        private System.Windows.Forms.DataGridViewTextBoxColumn discount;
        private System.Windows.Forms.DataGridViewTextBoxColumn net;
        private System.Windows.Forms.DataGridViewTextBoxColumn tax;
        private System.Windows.Forms.DataGridViewTextBoxColumn gross;
        private System.Windows.Forms.DataGridViewTextBoxColumn nettotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn grosstotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn partner;
        private System.Windows.Forms.DataGridViewTextBoxColumn date;
        private System.Windows.Forms.DataGridViewTextBoxColumn type;
        private System.Windows.Forms.WebBrowser WebWindow;
        private SmallControlButton plotBtn;
    }
}

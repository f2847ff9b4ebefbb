/*
 * Shows a maximized print preview of a PrintDocument inside a CustomPrintPreviewControl, with zoom
 * and fit options and page navigation. The page count is gathered by counting PrintPage events
 * while the preview renders, and EndPrint then hands that count to the control as its Rows. The
 * current page is worked out from the scroll position and a per-page stride based on the zoom, and
 * the navigation buttons use that same stride. zoomMode records the active fit mode so that Resize
 * can recompute the zoom. The print and PDF buttons store a choice in furtherAction for the caller
 * to read after the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Szamlazo
{
    public class CustomPrintPreview : ExtendedForm
    {
        private CustomPrintPreviewControl ppc;
        private int pageCount;
        /// <summary>
        /// 0 means a fixed zoom taken from zoomBox, 1 means fit to width and 2 means fit to height;
        /// CustomPrintPreview_Resize reads it.
        /// </summary>
        private int zoomMode;
        /// <summary>
        /// One-based page number, set by updatePageNum and read by the previous and next buttons.
        /// </summary>
        private int currentPage;

        /// <summary>
        /// Stays empty after the close button; printBtn sets it to "print" and pdfBtn sets it to
        /// "pdf" before closing.
        /// </summary>
        public String furtherAction = "";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel previewPanel;
        private System.Windows.Forms.Panel HeaderPanel;
        private System.Windows.Forms.TableLayoutPanel HeaderLP;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label formTitle;
        private System.Windows.Forms.PictureBox formLogo;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private Szamlazo.SmallControlButton closeBtn;
        private Szamlazo.SmallControlButton fitWidthBtn;
        private System.Windows.Forms.ComboBox zoomBox;
        private Szamlazo.SmallControlButton fitFixBtn;
        private Szamlazo.SmallControlButton fitHeightBtn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label pageNumLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private SmallControlButton homeButton;
        private SmallControlButton endButton;
        private SmallControlButton nextButton;
        private SmallControlButton prevButton;
        private SmallControlButton printBtn;
        private SmallControlButton pdfBtn;

        public PrintDocument Document
        {
            get { return ppc.Document; }
            set { ppc.Document = value; }
        }

        /// <summary>
        /// The document handlers are attached through ppc.Document, so document must be non-null.
        /// allowAcions reveals the print and PDF buttons, which the designer hides.
        /// </summary>
        public CustomPrintPreview(PrintDocument document, bool allowAcions = false)
        {
            this.ppc = new CustomPrintPreviewControl();
            this.ppc.Document = document;
            this.ppc.Dock = DockStyle.Fill;
            this.ppc.Zoom = 1;
            this.zoomMode = 0;
            this.pageCount = 0;

            // Runs once per rendered page, so after rendering pageCount holds the number of pages.
            ppc.Document.PrintPage += 
                new PrintPageEventHandler((s, e) => {
                    pageCount++;
                }
            );

            ppc.Document.EndPrint +=
                new PrintEventHandler((s, e) =>
                {
                    // Hands the counted pages to the control as its row count once rendering ends.
                    ppc.Rows = pageCount;
                }
            );

            this.ppc.Paint += new PaintEventHandler(ppc_Paint);
            this.MouseWheel += new MouseEventHandler(CustomPrintPreview_MouseWheel);

            InitializeComponent();
            this.previewPanel.Controls.Add(this.ppc);
            // The handler for this event is wired in InitializeComponent, so this line must come
            // after it; the event runs fitFixBtn_Click and applies the 100 % zoom.
            this.zoomBox.SelectedIndex = 3;

            if(allowAcions)
            {
                printBtn.Visible = true;
                pdfBtn.Visible = true;
            }
        }

        void ppc_Paint(object sender, PaintEventArgs e)
        {
            // Refreshing on every repaint keeps the page label in step with scrolling.
            this.updatePageNum();
        }

        private void CustomPrintPreview_Shown(object sender, EventArgs e)
        {
            this.fitFixBtn.BackColor = Color.FromArgb(255, 194, 224, 255);
            this.updatePageNum();
        }

        private void CustomPrintPreview_MouseWheel(object sender, MouseEventArgs e)
        {
            ppc.performScrollVertical(ppc.getScrollAmount(e.Delta));
        }

        /// <summary>
        /// Measures from the middle of the visible area. At zoom 1 the stride is ceil(1169*0.96+8)
        /// = 1131; with Y = 1000 and a client height of 600, point = 1300 and the page is
        /// 1300/1131+1 = 2.
        /// </summary>
        private void updatePageNum()
        {
            int point = Convert.ToInt32(Math.Round((double)ppc.getPosition().Y + ppc.ClientSize.Height / 2f));
            int scrollWay = Convert.ToInt32(Math.Ceiling(1169 * ppc.Zoom * 0.96f + 8));

            currentPage = point / scrollWay + 1;

            pageNumLabel.Text = "Oldal: " + currentPage + " / " + pageCount;
        }

        private void fitWidthBtn_Click(object sender, EventArgs e)
        {
            zoomBox.Enabled = false;

            zoomMode = 1;
            // A client width of 827 gives zoom 1, and a width of 1654 gives zoom 2.
            ppc.Zoom = (double)(ppc.ClientSize.Width / 827f);

            fitWidthBtn.BackColor = Color.FromArgb(255, 194, 224, 255);
            fitHeightBtn.BackColor = Color.Transparent;
            fitFixBtn.BackColor = Color.Transparent;
        }

        private void fitHeightBtn_Click(object sender, EventArgs e)
        {
            zoomBox.Enabled = false;

            zoomMode = 2;
            ppc.Zoom = (double)(ppc.ClientSize.Height / 1169f);

            fitWidthBtn.BackColor = Color.Transparent;
            fitHeightBtn.BackColor = Color.FromArgb(255, 194, 224, 255);
            fitFixBtn.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Fit modes are recomputed for the new size, while a fixed zoom (mode 0) is left
        /// unchanged.
        /// </summary>
        private void CustomPrintPreview_Resize(object sender, EventArgs e)
        {
            if (zoomMode == 1)
            {
                ppc.Zoom = (double)(ppc.ClientSize.Width / 827f);
            }

            if (zoomMode == 2)
            {
                ppc.Zoom = (double)(ppc.ClientSize.Height / 1169f);
            }
        }

        private void zoomBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a percentage reuses the fixed-zoom handler, which also resets the fit mode
            // and the highlights.
            fitFixBtn_Click(zoomBox, new EventArgs());
        }

        private void fitFixBtn_Click(object sender, EventArgs e)
        {
            zoomBox.Enabled = true;

            zoomMode = 0;
            // The indexes follow the order of zoomBox's items; any other index, such as -1, leaves
            // the zoom unchanged.
            switch (zoomBox.SelectedIndex)
            {
                case 0:
                    ppc.Zoom = 5;
                    break;
                case 1:
                    ppc.Zoom = 2;
                    break;
                case 2:
                    ppc.Zoom = 1.5;
                    break;
                case 3:
                    ppc.Zoom = 1;
                    break;
                case 4:
                    ppc.Zoom = 0.75;
                    break;
                case 5:
                    ppc.Zoom = 0.5;
                    break;
                case 6:
                    ppc.Zoom = 0.25;
                    break;
            }

            // Moves focus off zoomBox onto panel1.
            panel1.Focus();
            fitWidthBtn.BackColor = Color.Transparent;
            fitHeightBtn.BackColor = Color.Transparent;
            fitFixBtn.BackColor = Color.FromArgb(255, 194, 224, 255);
        }

        private void homeButton_ButtonClick(object sender, EventArgs e)
        {
            ppc.scrollToY(0);
        }

        private void prevButton_ButtonClick(object sender, EventArgs e)
        {
            int scrollWay = Convert.ToInt32(Math.Ceiling(1169 * ppc.Zoom * 0.96f + 8));
            // currentPage is one-based, so currentPage-2 is the zero-based index of the previous
            // page. For example, page 3 at zoom 1 scrolls to 1 * 1131.
            int page = Math.Max(this.currentPage - 2, 0);
            ppc.scrollToY(page * scrollWay);
        }

        private void nextButton_ButtonClick(object sender, EventArgs e)
        {
            int scrollWay = Convert.ToInt32(Math.Ceiling(1169 * ppc.Zoom * 0.96f + 8));
            // The zero-based index of the next page equals currentPage, capped at the last page.
            int page = Math.Min(this.currentPage, this.pageCount - 1);
            ppc.scrollToY(page * scrollWay);
        }

        private void endButton_ButtonClick(object sender, EventArgs e)
        {
            int scrollWay = Convert.ToInt32(Math.Ceiling(1169 * ppc.Zoom * 0.96f + 8));
            int page = this.pageCount - 1;
            ppc.scrollToY(page * scrollWay);
        }

        private void closeBtn_ButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        private void printBtn_ButtonClick(object sender, EventArgs e)
        {
            // The form only records the choice; the caller acts on furtherAction.
            this.furtherAction = "print";
            this.Close();
        }

        private void pdfBtn_ButtonClick(object sender, EventArgs e)
        {
            this.furtherAction = "pdf";
            this.Close();
        }
      
    
        /// <summary>
        /// Releases the designer's component container along with the form.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds a header, a preview area filled by ppc, and a footer. The footer has three
        /// columns: close, print and PDF on the left, navigation in a fixed 280-pixel center
        /// column, and zoom controls on the right. Hot keys are F1 to F3 for the zoom modes, Home,
        /// End, Prior and Next for navigation, and Escape for close.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomPrintPreview));
            this.previewPanel = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.fitWidthBtn = new Szamlazo.SmallControlButton();
            this.fitFixBtn = new Szamlazo.SmallControlButton();
            this.zoomBox = new System.Windows.Forms.ComboBox();
            this.fitHeightBtn = new Szamlazo.SmallControlButton();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pdfBtn = new Szamlazo.SmallControlButton();
            this.printBtn = new Szamlazo.SmallControlButton();
            this.closeBtn = new Szamlazo.SmallControlButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.nextButton = new Szamlazo.SmallControlButton();
            this.prevButton = new Szamlazo.SmallControlButton();
            this.homeButton = new Szamlazo.SmallControlButton();
            this.endButton = new Szamlazo.SmallControlButton();
            this.pageNumLabel = new System.Windows.Forms.Label();
            this.HeaderPanel = new System.Windows.Forms.Panel();
            this.HeaderLP = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.formTitle = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.HeaderPanel.SuspendLayout();
            this.HeaderLP.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // previewPanel
            // 
            this.previewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewPanel.Location = new System.Drawing.Point(0, 65);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.Size = new System.Drawing.Size(824, 337);
            this.previewPanel.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.panel4.Controls.Add(this.tableLayoutPanel1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 402);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(824, 60);
            this.panel4.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 280F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel5, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel6, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(824, 60);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.fitWidthBtn);
            this.panel1.Controls.Add(this.fitFixBtn);
            this.panel1.Controls.Add(this.zoomBox);
            this.panel1.Controls.Add(this.fitHeightBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(613, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(211, 60);
            this.panel1.TabIndex = 1;
            // 
            // fitWidthBtn
            // 
            this.fitWidthBtn.BackColor = System.Drawing.Color.Transparent;
            this.fitWidthBtn.ButtonImage = global::Szamlazo.Properties.Resources.previewW;
            this.fitWidthBtn.ButtonText = "";
            this.fitWidthBtn.HotKey = System.Windows.Forms.Keys.F1;
            this.fitWidthBtn.Location = new System.Drawing.Point(6, 7);
            this.fitWidthBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.fitWidthBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.fitWidthBtn.Name = "fitWidthBtn";
            this.fitWidthBtn.Size = new System.Drawing.Size(35, 50);
            this.fitWidthBtn.TabIndex = 0;
            this.fitWidthBtn.UseHotKey = true;
            this.fitWidthBtn.ButtonClick += new System.EventHandler(this.fitWidthBtn_Click);
            // 
            // fitFixBtn
            // 
            this.fitFixBtn.BackColor = System.Drawing.Color.Transparent;
            this.fitFixBtn.ButtonImage = global::Szamlazo.Properties.Resources.previewP;
            this.fitFixBtn.ButtonText = "";
            this.fitFixBtn.HotKey = System.Windows.Forms.Keys.F3;
            this.fitFixBtn.Location = new System.Drawing.Point(88, 7);
            this.fitFixBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.fitFixBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.fitFixBtn.Name = "fitFixBtn";
            this.fitFixBtn.Size = new System.Drawing.Size(35, 50);
            this.fitFixBtn.TabIndex = 2;
            this.fitFixBtn.UseHotKey = true;
            this.fitFixBtn.ButtonClick += new System.EventHandler(this.fitFixBtn_Click);
            // 
            // zoomBox
            // 
            this.zoomBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.zoomBox.FormattingEnabled = true;
            this.zoomBox.Items.AddRange(new object[] {
            "500 %",
            "200 %",
            "150 %",
            "100 %",
            "75 %",
            "50 %",
            "25 %"});
            this.zoomBox.Location = new System.Drawing.Point(129, 12);
            this.zoomBox.Name = "zoomBox";
            this.zoomBox.Size = new System.Drawing.Size(76, 21);
            this.zoomBox.TabIndex = 3;
            this.zoomBox.SelectedIndexChanged += new System.EventHandler(this.zoomBox_SelectedIndexChanged);
            // 
            // fitHeightBtn
            // 
            this.fitHeightBtn.BackColor = System.Drawing.Color.Transparent;
            this.fitHeightBtn.ButtonImage = global::Szamlazo.Properties.Resources.previewH;
            this.fitHeightBtn.ButtonText = "";
            this.fitHeightBtn.HotKey = System.Windows.Forms.Keys.F2;
            this.fitHeightBtn.Location = new System.Drawing.Point(47, 7);
            this.fitHeightBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.fitHeightBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.fitHeightBtn.Name = "fitHeightBtn";
            this.fitHeightBtn.Size = new System.Drawing.Size(35, 50);
            this.fitHeightBtn.TabIndex = 1;
            this.fitHeightBtn.UseHotKey = true;
            this.fitHeightBtn.ButtonClick += new System.EventHandler(this.fitHeightBtn_Click);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.pdfBtn);
            this.panel5.Controls.Add(this.printBtn);
            this.panel5.Controls.Add(this.closeBtn);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(257, 60);
            this.panel5.TabIndex = 2;
            // 
            // pdfBtn
            // 
            this.pdfBtn.BackColor = System.Drawing.Color.Transparent;
            this.pdfBtn.ButtonImage = global::Szamlazo.Properties.Resources.pdf16;
            this.pdfBtn.ButtonText = "PDF";
            this.pdfBtn.HotKey = System.Windows.Forms.Keys.Escape;
            this.pdfBtn.Location = new System.Drawing.Point(183, 7);
            this.pdfBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.pdfBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.pdfBtn.Name = "pdfBtn";
            this.pdfBtn.Size = new System.Drawing.Size(67, 50);
            this.pdfBtn.TabIndex = 2;
            this.pdfBtn.UseHotKey = false;
            this.pdfBtn.Visible = false;
            this.pdfBtn.ButtonClick += new System.EventHandler(this.pdfBtn_ButtonClick);
            // 
            // printBtn
            // 
            this.printBtn.BackColor = System.Drawing.Color.Transparent;
            this.printBtn.ButtonImage = global::Szamlazo.Properties.Resources.document_print16;
            this.printBtn.ButtonText = "Nyomtatás";
            this.printBtn.HotKey = System.Windows.Forms.Keys.Escape;
            this.printBtn.Location = new System.Drawing.Point(82, 7);
            this.printBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.printBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.printBtn.Name = "printBtn";
            this.printBtn.Size = new System.Drawing.Size(95, 50);
            this.printBtn.TabIndex = 1;
            this.printBtn.UseHotKey = false;
            this.printBtn.Visible = false;
            this.printBtn.ButtonClick += new System.EventHandler(this.printBtn_ButtonClick);
            // 
            // closeBtn
            // 
            this.closeBtn.BackColor = System.Drawing.Color.Transparent;
            this.closeBtn.ButtonImage = global::Szamlazo.Properties.Resources.exit;
            this.closeBtn.ButtonText = "Bezár";
            this.closeBtn.HotKey = System.Windows.Forms.Keys.Escape;
            this.closeBtn.Location = new System.Drawing.Point(4, 7);
            this.closeBtn.MaximumSize = new System.Drawing.Size(300, 50);
            this.closeBtn.MinimumSize = new System.Drawing.Size(0, 50);
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size(72, 50);
            this.closeBtn.TabIndex = 0;
            this.closeBtn.UseHotKey = true;
            this.closeBtn.ButtonClick += new System.EventHandler(this.closeBtn_ButtonClick);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.nextButton);
            this.panel6.Controls.Add(this.prevButton);
            this.panel6.Controls.Add(this.homeButton);
            this.panel6.Controls.Add(this.endButton);
            this.panel6.Controls.Add(this.pageNumLabel);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(272, 0);
            this.panel6.Margin = new System.Windows.Forms.Padding(0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(280, 60);
            this.panel6.TabIndex = 3;
            // 
            // nextButton
            // 
            this.nextButton.BackColor = System.Drawing.Color.Transparent;
            this.nextButton.ButtonImage = global::Szamlazo.Properties.Resources.next;
            this.nextButton.ButtonText = "";
            this.nextButton.HotKey = System.Windows.Forms.Keys.Next;
            this.nextButton.Location = new System.Drawing.Point(201, 7);
            this.nextButton.MaximumSize = new System.Drawing.Size(300, 50);
            this.nextButton.MinimumSize = new System.Drawing.Size(0, 50);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(35, 50);
            this.nextButton.TabIndex = 7;
            this.nextButton.UseHotKey = true;
            this.nextButton.ButtonClick += new System.EventHandler(this.nextButton_ButtonClick);
            // 
            // prevButton
            // 
            this.prevButton.BackColor = System.Drawing.Color.Transparent;
            this.prevButton.ButtonImage = global::Szamlazo.Properties.Resources.prev;
            this.prevButton.ButtonText = "";
            this.prevButton.HotKey = System.Windows.Forms.Keys.Prior;
            this.prevButton.Location = new System.Drawing.Point(44, 7);
            this.prevButton.MaximumSize = new System.Drawing.Size(300, 50);
            this.prevButton.MinimumSize = new System.Drawing.Size(0, 50);
            this.prevButton.Name = "prevButton";
            this.prevButton.Size = new System.Drawing.Size(35, 50);
            this.prevButton.TabIndex = 6;
            this.prevButton.UseHotKey = true;
            this.prevButton.ButtonClick += new System.EventHandler(this.prevButton_ButtonClick);
            // 
            // homeButton
            // 
            this.homeButton.BackColor = System.Drawing.Color.Transparent;
            this.homeButton.ButtonImage = global::Szamlazo.Properties.Resources.first;
            this.homeButton.ButtonText = "";
            this.homeButton.HotKey = System.Windows.Forms.Keys.Home;
            this.homeButton.Location = new System.Drawing.Point(3, 7);
            this.homeButton.MaximumSize = new System.Drawing.Size(300, 50);
            this.homeButton.MinimumSize = new System.Drawing.Size(0, 50);
            this.homeButton.Name = "homeButton";
            this.homeButton.Size = new System.Drawing.Size(35, 50);
            this.homeButton.TabIndex = 5;
            this.homeButton.UseHotKey = true;
            this.homeButton.ButtonClick += new System.EventHandler(this.homeButton_ButtonClick);
            // 
            // endButton
            // 
            this.endButton.BackColor = System.Drawing.Color.Transparent;
            this.endButton.ButtonImage = global::Szamlazo.Properties.Resources.last;
            this.endButton.ButtonText = "";
            this.endButton.HotKey = System.Windows.Forms.Keys.End;
            this.endButton.Location = new System.Drawing.Point(242, 7);
            this.endButton.MaximumSize = new System.Drawing.Size(300, 50);
            this.endButton.MinimumSize = new System.Drawing.Size(0, 50);
            this.endButton.Name = "endButton";
            this.endButton.Size = new System.Drawing.Size(35, 50);
            this.endButton.TabIndex = 4;
            this.endButton.UseHotKey = true;
            this.endButton.ButtonClick += new System.EventHandler(this.endButton_ButtonClick);
            // 
            // pageNumLabel
            // 
            this.pageNumLabel.BackColor = System.Drawing.Color.Transparent;
            this.pageNumLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.pageNumLabel.Location = new System.Drawing.Point(85, 10);
            this.pageNumLabel.Name = "pageNumLabel";
            this.pageNumLabel.Size = new System.Drawing.Size(110, 29);
            this.pageNumLabel.TabIndex = 2;
            this.pageNumLabel.Text = "Oldal: 1 / ?";
            this.pageNumLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("HeaderPanel.BackgroundImage")));
            this.HeaderPanel.Controls.Add(this.HeaderLP);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.HeaderPanel.Margin = new System.Windows.Forms.Padding(0);
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(824, 65);
            this.HeaderPanel.TabIndex = 7;
            // 
            // HeaderLP
            // 
            this.HeaderLP.BackColor = System.Drawing.Color.Transparent;
            this.HeaderLP.ColumnCount = 3;
            this.HeaderLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
            this.HeaderLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.HeaderLP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.HeaderLP.Controls.Add(this.panel2, 0, 0);
            this.HeaderLP.Controls.Add(this.panel3, 2, 0);
            this.HeaderLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HeaderLP.Location = new System.Drawing.Point(0, 0);
            this.HeaderLP.Name = "HeaderLP";
            this.HeaderLP.RowCount = 1;
            this.HeaderLP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.HeaderLP.Size = new System.Drawing.Size(824, 65);
            this.HeaderLP.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.formTitle);
            this.panel2.Controls.Add(this.formLogo);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(394, 59);
            this.panel2.TabIndex = 0;
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = System.Drawing.Color.Transparent;
            this.formTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new System.Drawing.Point(51, 17);
            this.formTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new System.Drawing.Size(154, 24);
            this.formTitle.TabIndex = 7;
            this.formTitle.Text = "Nyomtatási Kép";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.publish;
            this.formLogo.Location = new System.Drawing.Point(12, 13);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 6;
            this.formLogo.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(627, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(194, 59);
            this.panel3.TabIndex = 1;
            // 
            // CustomPrintPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(824, 462);
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.HeaderPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(840, 500);
            this.Name = "CustomPrintPreview";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nyomtatási Kép";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.CustomPrintPreview_Shown);
            this.Resize += new System.EventHandler(this.CustomPrintPreview_Resize);
            this.panel4.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderLP.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

namespace Szamlazo
{
    partial class mainForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.logoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataformsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.partnersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.taxesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pénznemekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mennyiségEgységekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.usersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invoiceMenuTsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.archiveTsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newInvoiceTsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newPhoneFleetInvoiceTsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.szállítólevelekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.újSzállítólevélToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bevételezésekSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bevételezésekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.újBevételezésiBizonylatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.árajánlatokSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.árajánlatokToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.újÁrajánlatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.díjbekérőkSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.díjbekérőkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.újDíjbekérőToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kézikönyvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licencToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitButton = new System.Windows.Forms.ToolStripMenuItem();
            this.logoutButton = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsButton = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pénztárKezelésToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pénztárbizonylatokToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pénztárBizonylatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.kontírTételekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.pénztárakTörzsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pénztárZárásokToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nAVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nAVAzonosítóSzámToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nAVAdóhatóságiEllenőrzésiAdatszolgáltatásToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nAVAdatközlésiTípusokToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mobilSzámlázóToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.letöltésMobilraGooglePlayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.telefonosApplikációPárosításaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licencMegújításToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.mainStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.cashregStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.demoStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.dateStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.WebWindow = new System.Windows.Forms.WebBrowser();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 30000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.AllowMerge = false;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainToolStripMenuItem,
            this.dataformsToolStripMenuItem,
            this.invoiceMenuTsMenuItem,
            this.exitButton,
            this.logoutButton,
            this.optionsButton,
            this.helpToolStripMenuItem,
            this.pénztárKezelésToolStripMenuItem,
            this.nAVToolStripMenuItem,
            this.mobilSzámlázóToolStripMenuItem,
            this.licencMegújításToolStripMenuItem,
            this.testToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip1.Size = new System.Drawing.Size(884, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "mainMenuStrip";
            // 
            // mainToolStripMenuItem
            // 
            this.mainToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem,
            this.toolStripSeparator2,
            this.logoutToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.mainToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.milestone;
            this.mainToolStripMenuItem.Name = "mainToolStripMenuItem";
            this.mainToolStripMenuItem.ShortcutKeyDisplayString = "";
            this.mainToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.mainToolStripMenuItem.Text = "&Menü";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.settings;
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.optionsToolStripMenuItem.Text = "&Beállítások";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(138, 6);
            // 
            // logoutToolStripMenuItem
            // 
            this.logoutToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.login2;
            this.logoutToolStripMenuItem.Name = "logoutToolStripMenuItem";
            this.logoutToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.logoutToolStripMenuItem.Text = "Ki&jelentkezés";
            this.logoutToolStripMenuItem.Click += new System.EventHandler(this.logoutToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.logout2;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.exitToolStripMenuItem.Text = "&Kilépés";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // dataformsToolStripMenuItem
            // 
            this.dataformsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.productsToolStripMenuItem,
            this.partnersToolStripMenuItem,
            this.toolStripSeparator3,
            this.taxesToolStripMenuItem,
            this.pénznemekToolStripMenuItem,
            this.mennyiségEgységekToolStripMenuItem,
            this.toolStripSeparator1,
            this.usersToolStripMenuItem});
            this.dataformsToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.database;
            this.dataformsToolStripMenuItem.Name = "dataformsToolStripMenuItem";
            this.dataformsToolStripMenuItem.Size = new System.Drawing.Size(100, 20);
            this.dataformsToolStripMenuItem.Text = "&Törzs adatok";
            // 
            // productsToolStripMenuItem
            // 
            this.productsToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.product;
            this.productsToolStripMenuItem.Name = "productsToolStripMenuItem";
            this.productsToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.productsToolStripMenuItem.Text = "&Termékek";
            this.productsToolStripMenuItem.Click += new System.EventHandler(this.productsToolStripMenuItem_Click);
            // 
            // partnersToolStripMenuItem
            // 
            this.partnersToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.business_contact;
            this.partnersToolStripMenuItem.Name = "partnersToolStripMenuItem";
            this.partnersToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.partnersToolStripMenuItem.Text = "&Ügyfelek";
            this.partnersToolStripMenuItem.Click += new System.EventHandler(this.partnersToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(181, 6);
            // 
            // taxesToolStripMenuItem
            // 
            this.taxesToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.library;
            this.taxesToolStripMenuItem.Name = "taxesToolStripMenuItem";
            this.taxesToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.taxesToolStripMenuItem.Text = "ÁFA &Kulcsok";
            this.taxesToolStripMenuItem.Click += new System.EventHandler(this.taxesToolStripMenuItem_Click);
            // 
            // pénznemekToolStripMenuItem
            // 
            this.pénznemekToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.Cash_icon16;
            this.pénznemekToolStripMenuItem.Name = "pénznemekToolStripMenuItem";
            this.pénznemekToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.pénznemekToolStripMenuItem.Text = "&Pénznemek";
            this.pénznemekToolStripMenuItem.Click += new System.EventHandler(this.pénznemekToolStripMenuItem_Click);
            // 
            // mennyiségEgységekToolStripMenuItem
            // 
            this.mennyiségEgységekToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.basket;
            this.mennyiségEgységekToolStripMenuItem.Name = "mennyiségEgységekToolStripMenuItem";
            this.mennyiségEgységekToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.mennyiségEgységekToolStripMenuItem.Text = "Mennyiség &Egységek";
            this.mennyiségEgységekToolStripMenuItem.Click += new System.EventHandler(this.mennyiségEgységekToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(181, 6);
            // 
            // usersToolStripMenuItem
            // 
            this.usersToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.customers;
            this.usersToolStripMenuItem.Name = "usersToolStripMenuItem";
            this.usersToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.usersToolStripMenuItem.Text = "&Felhasználók";
            this.usersToolStripMenuItem.Click += new System.EventHandler(this.usersToolStripMenuItem_Click);
            // 
            // invoiceMenuTsMenuItem
            // 
            this.invoiceMenuTsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.archiveTsMenuItem,
            this.newInvoiceTsMenuItem,
            this.newPhoneFleetInvoiceTsMenuItem,
            this.toolStripSeparator4,
            this.szállítólevelekToolStripMenuItem,
            this.újSzállítólevélToolStripMenuItem,
            this.bevételezésekSeparator,
            this.bevételezésekToolStripMenuItem,
            this.újBevételezésiBizonylatToolStripMenuItem,
            this.árajánlatokSeparator,
            this.árajánlatokToolStripMenuItem,
            this.újÁrajánlatToolStripMenuItem,
            this.díjbekérőkSeparator,
            this.díjbekérőkToolStripMenuItem,
            this.újDíjbekérőToolStripMenuItem});
            this.invoiceMenuTsMenuItem.Image = global::Szamlazo.Properties.Resources.invoice;
            this.invoiceMenuTsMenuItem.Name = "invoiceMenuTsMenuItem";
            this.invoiceMenuTsMenuItem.Size = new System.Drawing.Size(122, 20);
            this.invoiceMenuTsMenuItem.Text = "&Dokumentumok";
            // 
            // archiveTsMenuItem
            // 
            this.archiveTsMenuItem.Image = global::Szamlazo.Properties.Resources.document_library;
            this.archiveTsMenuItem.Name = "archiveTsMenuItem";
            this.archiveTsMenuItem.Size = new System.Drawing.Size(180, 22);
            this.archiveTsMenuItem.Text = "Számla&könyv";
            this.archiveTsMenuItem.Click += new System.EventHandler(this.archiveTsMenuItem_Click);
            // 
            // newInvoiceTsMenuItem
            // 
            this.newInvoiceTsMenuItem.Image = global::Szamlazo.Properties.Resources.plus;
            this.newInvoiceTsMenuItem.Name = "newInvoiceTsMenuItem";
            this.newInvoiceTsMenuItem.Size = new System.Drawing.Size(180, 22);
            this.newInvoiceTsMenuItem.Text = "Új &számla";
            this.newInvoiceTsMenuItem.Click += new System.EventHandler(this.newInvoiceTsMenuItem_Click);
            // 
            // newPhoneFleetInvoiceTsMenuItem
            // 
            this.newPhoneFleetInvoiceTsMenuItem.Image = global::Szamlazo.Properties.Resources.plus;
            this.newPhoneFleetInvoiceTsMenuItem.Name = "newPhoneFleetInvoiceTsMenuItem";
            this.newPhoneFleetInvoiceTsMenuItem.Size = new System.Drawing.Size(180, 22);
            this.newPhoneFleetInvoiceTsMenuItem.Text = "Új flotta számlázás";
            this.newPhoneFleetInvoiceTsMenuItem.Visible = false;
            this.newPhoneFleetInvoiceTsMenuItem.Click += new System.EventHandler(this.newPhoneFleetInvoiceTsMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(177, 6);
            // 
            // szállítólevelekToolStripMenuItem
            // 
            this.szállítólevelekToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.orderfilled;
            this.szállítólevelekToolStripMenuItem.Name = "szállítólevelekToolStripMenuItem";
            this.szállítólevelekToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.szállítólevelekToolStripMenuItem.Text = "S&zállítólevelek";
            this.szállítólevelekToolStripMenuItem.Click += new System.EventHandler(this.szállítólevelekToolStripMenuItem_Click);
            // 
            // újSzállítólevélToolStripMenuItem
            // 
            this.újSzállítólevélToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.plus;
            this.újSzállítólevélToolStripMenuItem.Name = "újSzállítólevélToolStripMenuItem";
            this.újSzállítólevélToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.újSzállítólevélToolStripMenuItem.Text = "Új szállító&levél";
            this.újSzállítólevélToolStripMenuItem.Click += new System.EventHandler(this.újSzállítólevélToolStripMenuItem_Click);
            // 
            // bevételezésekSeparator
            // 
            this.bevételezésekSeparator.Name = "bevételezésekSeparator";
            this.bevételezésekSeparator.Size = new System.Drawing.Size(177, 6);
            // 
            // bevételezésekToolStripMenuItem
            // 
            this.bevételezésekToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.shipping;
            this.bevételezésekToolStripMenuItem.Name = "bevételezésekToolStripMenuItem";
            this.bevételezésekToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.bevételezésekToolStripMenuItem.Text = "Be&vételezések";
            this.bevételezésekToolStripMenuItem.Click += new System.EventHandler(this.bevételezésekToolStripMenuItem_Click);
            // 
            // újBevételezésiBizonylatToolStripMenuItem
            // 
            this.újBevételezésiBizonylatToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.plus;
            this.újBevételezésiBizonylatToolStripMenuItem.Name = "újBevételezésiBizonylatToolStripMenuItem";
            this.újBevételezésiBizonylatToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.újBevételezésiBizonylatToolStripMenuItem.Text = "Új &bevételi bizonylat";
            this.újBevételezésiBizonylatToolStripMenuItem.Click += new System.EventHandler(this.újBevételezésiBizonylatToolStripMenuItem_Click);
            // 
            // árajánlatokSeparator
            // 
            this.árajánlatokSeparator.Name = "árajánlatokSeparator";
            this.árajánlatokSeparator.Size = new System.Drawing.Size(177, 6);
            // 
            // árajánlatokToolStripMenuItem
            // 
            this.árajánlatokToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.special_offer;
            this.árajánlatokToolStripMenuItem.Name = "árajánlatokToolStripMenuItem";
            this.árajánlatokToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.árajánlatokToolStripMenuItem.Text = "Árajá&nlatok";
            this.árajánlatokToolStripMenuItem.Click += new System.EventHandler(this.árajánlatokToolStripMenuItem_Click);
            // 
            // újÁrajánlatToolStripMenuItem
            // 
            this.újÁrajánlatToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.plus;
            this.újÁrajánlatToolStripMenuItem.Name = "újÁrajánlatToolStripMenuItem";
            this.újÁrajánlatToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.újÁrajánlatToolStripMenuItem.Text = "Új ár&ajánlat";
            this.újÁrajánlatToolStripMenuItem.Click += new System.EventHandler(this.újÁrajánlatToolStripMenuItem_Click);
            // 
            // díjbekérőkSeparator
            // 
            this.díjbekérőkSeparator.Name = "díjbekérőkSeparator";
            this.díjbekérőkSeparator.Size = new System.Drawing.Size(177, 6);
            // 
            // díjbekérőkToolStripMenuItem
            // 
            this.díjbekérőkToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.invoiceproform16;
            this.díjbekérőkToolStripMenuItem.Name = "díjbekérőkToolStripMenuItem";
            this.díjbekérőkToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.díjbekérőkToolStripMenuItem.Text = "Díjbekérők";
            this.díjbekérőkToolStripMenuItem.Click += new System.EventHandler(this.díjbekérőkToolStripMenuItem_Click);
            // 
            // újDíjbekérőToolStripMenuItem
            // 
            this.újDíjbekérőToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.plus;
            this.újDíjbekérőToolStripMenuItem.Name = "újDíjbekérőToolStripMenuItem";
            this.újDíjbekérőToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.újDíjbekérőToolStripMenuItem.Text = "Új díjbekérő";
            this.újDíjbekérőToolStripMenuItem.Click += new System.EventHandler(this.újDíjbekérőToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kézikönyvToolStripMenuItem,
            this.licencToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.consulting1;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
            this.helpToolStripMenuItem.Text = "&Segítség";
            // 
            // licencToolStripMenuItem
            // 
            this.licencToolStripMenuItem.Name = "licencToolStripMenuItem";
            this.licencToolStripMenuItem.Text = "&Licencek";
            this.licencToolStripMenuItem.Click += new System.EventHandler(this.licencToolStripMenuItem_Click);
            // 
            // exitButton
            // 
            this.exitButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.exitButton.Name = "exitButton";
            this.exitButton.Text = "Kilépés";
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // logoutButton
            // 
            this.logoutButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.logoutButton.Name = "logoutButton";
            this.logoutButton.Text = "Kijelentkezés";
            this.logoutButton.Click += new System.EventHandler(this.logoutButton_Click);
            // 
            // optionsButton
            // 
            this.optionsButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Text = "Beállítások";
            this.optionsButton.Click += new System.EventHandler(this.optionsButton_Click);
            // 
            // kézikönyvToolStripMenuItem
            // 
            this.kézikönyvToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.book;
            this.kézikönyvToolStripMenuItem.Name = "kézikönyvToolStripMenuItem";
            this.kézikönyvToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.kézikönyvToolStripMenuItem.Text = "&Kézikönyv";
            this.kézikönyvToolStripMenuItem.Click += new System.EventHandler(this.kézikönyvToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.usersIcon;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.aboutToolStripMenuItem.Text = "&Névjegy";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // pénztárKezelésToolStripMenuItem
            // 
            this.pénztárKezelésToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pénztárbizonylatokToolStripMenuItem,
            this.pénztárBizonylatToolStripMenuItem,
            this.toolStripSeparator7,
            this.kontírTételekToolStripMenuItem,
            this.toolStripSeparator6,
            this.pénztárakTörzsToolStripMenuItem,
            this.pénztárZárásokToolStripMenuItem});
            this.pénztárKezelésToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.cash_register;
            this.pénztárKezelésToolStripMenuItem.Name = "pénztárKezelésToolStripMenuItem";
            this.pénztárKezelésToolStripMenuItem.Size = new System.Drawing.Size(114, 20);
            this.pénztárKezelésToolStripMenuItem.Text = "Pénztár kezelés";
            // 
            // pénztárbizonylatokToolStripMenuItem
            // 
            this.pénztárbizonylatokToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.copy16;
            this.pénztárbizonylatokToolStripMenuItem.Name = "pénztárbizonylatokToolStripMenuItem";
            this.pénztárbizonylatokToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.pénztárbizonylatokToolStripMenuItem.Text = "Pénztárbizonylatok";
            this.pénztárbizonylatokToolStripMenuItem.Click += new System.EventHandler(this.pénztárbizonylatokToolStripMenuItem_Click);
            // 
            // pénztárBizonylatToolStripMenuItem
            // 
            this.pénztárBizonylatToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.plus;
            this.pénztárBizonylatToolStripMenuItem.Name = "pénztárBizonylatToolStripMenuItem";
            this.pénztárBizonylatToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.pénztárBizonylatToolStripMenuItem.Text = "Új pénztár bizonylat";
            this.pénztárBizonylatToolStripMenuItem.Click += new System.EventHandler(this.pénztárBizonylatToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(175, 6);
            // 
            // kontírTételekToolStripMenuItem
            // 
            this.kontírTételekToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.kontir16;
            this.kontírTételekToolStripMenuItem.Name = "kontírTételekToolStripMenuItem";
            this.kontírTételekToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.kontírTételekToolStripMenuItem.Text = "Kontír tételek";
            this.kontírTételekToolStripMenuItem.Click += new System.EventHandler(this.kontírTételekToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(175, 6);
            // 
            // pénztárakTörzsToolStripMenuItem
            // 
            this.pénztárakTörzsToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.cash_register;
            this.pénztárakTörzsToolStripMenuItem.Name = "pénztárakTörzsToolStripMenuItem";
            this.pénztárakTörzsToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.pénztárakTörzsToolStripMenuItem.Text = "Pénztárak törzs";
            this.pénztárakTörzsToolStripMenuItem.Click += new System.EventHandler(this.pénztárakTörzsToolStripMenuItem_Click);
            // 
            // pénztárZárásokToolStripMenuItem
            // 
            this.pénztárZárásokToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.lock16;
            this.pénztárZárásokToolStripMenuItem.Name = "pénztárZárásokToolStripMenuItem";
            this.pénztárZárásokToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.pénztárZárásokToolStripMenuItem.Text = "Pénztár zárások";
            this.pénztárZárásokToolStripMenuItem.Click += new System.EventHandler(this.pénztárZárásokToolStripMenuItem_Click);
            // 
            // nAVToolStripMenuItem
            // 
            this.nAVToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nAVAzonosítóSzámToolStripMenuItem,
            this.nAVAdóhatóságiEllenőrzésiAdatszolgáltatásToolStripMenuItem,
            this.nAVAdatközlésiTípusokToolStripMenuItem});
            this.nAVToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.library;
            this.nAVToolStripMenuItem.Name = "nAVToolStripMenuItem";
            this.nAVToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.nAVToolStripMenuItem.Text = "NAV";
            // 
            // nAVAzonosítóSzámToolStripMenuItem
            // 
            this.nAVAzonosítóSzámToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.key_silver;
            this.nAVAzonosítóSzámToolStripMenuItem.Name = "nAVAzonosítóSzámToolStripMenuItem";
            this.nAVAzonosítóSzámToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
            this.nAVAzonosítóSzámToolStripMenuItem.Text = "NAV azonosító szám";
            this.nAVAzonosítóSzámToolStripMenuItem.Click += new System.EventHandler(this.nAVAzonosítóSzámToolStripMenuItem_Click);
            // 
            // nAVAdóhatóságiEllenőrzésiAdatszolgáltatásToolStripMenuItem
            // 
            this.nAVAdóhatóságiEllenőrzésiAdatszolgáltatásToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.database;
            this.nAVAdóhatóságiEllenőrzésiAdatszolgáltatásToolStripMenuItem.Name = "nAVAdóhatóságiEllenőrzésiAdatszolgáltatásToolStripMenuItem";
            this.nAVAdóhatóságiEllenőrzésiAdatszolgáltatásToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
            this.nAVAdóhatóságiEllenőrzésiAdatszolgáltatásToolStripMenuItem.Text = "NAV adóhatósági ellenőrzési adatszolgáltatás";
            this.nAVAdóhatóságiEllenőrzésiAdatszolgáltatásToolStripMenuItem.Click += new System.EventHandler(this.nAVAdóhatóságiEllenőrzésiAdatszolgáltatásToolStripMenuItem_Click);
            // 
            // nAVAdatközlésiTípusokToolStripMenuItem
            // 
            this.nAVAdatközlésiTípusokToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.database;
            this.nAVAdatközlésiTípusokToolStripMenuItem.Name = "nAVAdatközlésiTípusokToolStripMenuItem";
            this.nAVAdatközlésiTípusokToolStripMenuItem.Size = new System.Drawing.Size(310, 22);
            this.nAVAdatközlésiTípusokToolStripMenuItem.Text = "NAV adatközlési típusok";
            this.nAVAdatközlésiTípusokToolStripMenuItem.Click += new System.EventHandler(this.nAVAdatközlésiTípusokToolStripMenuItem_Click);
            // 
            // mobilSzámlázóToolStripMenuItem
            // 
            this.mobilSzámlázóToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.letöltésMobilraGooglePlayToolStripMenuItem,
            this.telefonosApplikációPárosításaToolStripMenuItem});
            this.mobilSzámlázóToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.phone;
            this.mobilSzámlázóToolStripMenuItem.Name = "mobilSzámlázóToolStripMenuItem";
            this.mobilSzámlázóToolStripMenuItem.Size = new System.Drawing.Size(117, 20);
            this.mobilSzámlázóToolStripMenuItem.Text = "Mobil számlázó";
            this.mobilSzámlázóToolStripMenuItem.Visible = false;
            // 
            // letöltésMobilraGooglePlayToolStripMenuItem
            // 
            this.letöltésMobilraGooglePlayToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("letöltésMobilraGooglePlayToolStripMenuItem.Image")));
            this.letöltésMobilraGooglePlayToolStripMenuItem.Name = "letöltésMobilraGooglePlayToolStripMenuItem";
            this.letöltésMobilraGooglePlayToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.letöltésMobilraGooglePlayToolStripMenuItem.Text = "Letöltés mobilra (Google Play)";
            this.letöltésMobilraGooglePlayToolStripMenuItem.Click += new System.EventHandler(this.letöltésMobilraGooglePlayToolStripMenuItem_Click);
            // 
            // telefonosApplikációPárosításaToolStripMenuItem
            // 
            this.telefonosApplikációPárosításaToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.link;
            this.telefonosApplikációPárosításaToolStripMenuItem.Name = "telefonosApplikációPárosításaToolStripMenuItem";
            this.telefonosApplikációPárosításaToolStripMenuItem.Size = new System.Drawing.Size(237, 22);
            this.telefonosApplikációPárosításaToolStripMenuItem.Text = "Telefonos applikáció párosítása";
            this.telefonosApplikációPárosításaToolStripMenuItem.Click += new System.EventHandler(this.telefonosApplikációPárosításaToolStripMenuItem_Click);
            // 
            // licencMegújításToolStripMenuItem
            // 
            this.licencMegújításToolStripMenuItem.Image = global::Szamlazo.Properties.Resources.key_gold;
            this.licencMegújításToolStripMenuItem.Name = "licencMegújításToolStripMenuItem";
            this.licencMegújításToolStripMenuItem.Size = new System.Drawing.Size(184, 20);
            this.licencMegújításToolStripMenuItem.Text = "Előfizetés meghosszabbítása";
            this.licencMegújításToolStripMenuItem.Visible = false;
            this.licencMegújításToolStripMenuItem.Click += new System.EventHandler(this.licencMegújításToolStripMenuItem_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.testToolStripMenuItem.Text = "Test";
            this.testToolStripMenuItem.Visible = false;
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainStatusLabel,
            this.cashregStatusLabel,
            this.demoStatusLabel,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel1,
            this.dateStatusLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 687);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.Size = new System.Drawing.Size(884, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "mainStatusBar";
            // 
            // mainStatusLabel
            // 
            this.mainStatusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.mainStatusLabel.Image = global::Szamlazo.Properties.Resources.customers1;
            this.mainStatusLabel.Margin = new System.Windows.Forms.Padding(0, 3, 3, 1);
            this.mainStatusLabel.Name = "mainStatusLabel";
            this.mainStatusLabel.Size = new System.Drawing.Size(67, 18);
            this.mainStatusLabel.Text = "Indítás...";
            // 
            // cashregStatusLabel
            // 
            this.cashregStatusLabel.Image = global::Szamlazo.Properties.Resources.cash_register;
            this.cashregStatusLabel.Name = "cashregStatusLabel";
            this.cashregStatusLabel.Size = new System.Drawing.Size(73, 17);
            this.cashregStatusLabel.Text = "Pénztár: -";
            this.cashregStatusLabel.Visible = false;
            // 
            // demoStatusLabel
            // 
            this.demoStatusLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.demoStatusLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.demoStatusLabel.Name = "demoStatusLabel";
            this.demoStatusLabel.Size = new System.Drawing.Size(225, 17);
            this.demoStatusLabel.Text = "Lejárt előfizetés - korlátozott működés";
            this.demoStatusLabel.Visible = false;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(746, 17);
            this.toolStripStatusLabel2.Spring = true;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripStatusLabel1.DoubleClickEnabled = true;
            this.toolStripStatusLabel1.Image = global::Szamlazo.Properties.Resources.calculator16;
            this.toolStripStatusLabel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(16, 18);
            this.toolStripStatusLabel1.Text = "Számológép";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripStatusLabel1.DoubleClick += new System.EventHandler(this.toolStripStatusLabel1_DoubleClick);
            // 
            // dateStatusLabel
            // 
            this.dateStatusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.dateStatusLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dateStatusLabel.Image = global::Szamlazo.Properties.Resources.date;
            this.dateStatusLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dateStatusLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 1);
            this.dateStatusLabel.Name = "dateStatusLabel";
            this.dateStatusLabel.Size = new System.Drawing.Size(28, 18);
            this.dateStatusLabel.Text = "-";
            this.dateStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // WebWindow
            // 
            this.WebWindow.AllowNavigation = false;
            this.WebWindow.AllowWebBrowserDrop = false;
            this.WebWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebWindow.IsWebBrowserContextMenuEnabled = false;
            this.WebWindow.Location = new System.Drawing.Point(0, 24);
            this.WebWindow.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebWindow.Name = "WebWindow";
            this.WebWindow.ScriptErrorsSuppressed = true;
            this.WebWindow.Size = new System.Drawing.Size(884, 663);
            this.WebWindow.TabIndex = 3;
            this.WebWindow.WebBrowserShortcutsEnabled = false;
            // 
            // mainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 709);
            this.Controls.Add(this.WebWindow);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(900, 726);
            this.Name = "mainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Creative Számla";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.mainForm_FormClosing);
            this.Load += new System.EventHandler(this.mainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mainToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel mainStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem logoutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataformsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem partnersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem productsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem usersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem taxesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mennyiségEgységekToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem invoiceMenuTsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newInvoiceTsMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem archiveTsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pénznemekToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kézikönyvToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem licencToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitButton;
        private System.Windows.Forms.ToolStripMenuItem logoutButton;
        private System.Windows.Forms.ToolStripMenuItem optionsButton;
        private System.Windows.Forms.ToolStripStatusLabel dateStatusLabel;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel demoStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem szállítólevelekToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem újSzállítólevélToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator bevételezésekSeparator;
        private System.Windows.Forms.ToolStripMenuItem bevételezésekToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem újBevételezésiBizonylatToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator árajánlatokSeparator;
        private System.Windows.Forms.ToolStripMenuItem árajánlatokToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem újÁrajánlatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem testToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pénztárKezelésToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pénztárBizonylatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pénztárakTörzsToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel cashregStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem pénztárbizonylatokToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem pénztárZárásokToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kontírTételekToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator díjbekérőkSeparator;
        private System.Windows.Forms.ToolStripMenuItem díjbekérőkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem újDíjbekérőToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newPhoneFleetInvoiceTsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nAVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nAVAzonosítóSzámToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nAVAdóhatóságiEllenőrzésiAdatszolgáltatásToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nAVAdatközlésiTípusokToolStripMenuItem;
        private System.Windows.Forms.WebBrowser WebWindow;
        private System.Windows.Forms.ToolStripMenuItem mobilSzámlázóToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem letöltésMobilraGooglePlayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem telefonosApplikációPárosításaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem licencMegújításToolStripMenuItem;
    }
}

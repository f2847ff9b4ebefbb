namespace Szamlazo
{
    public partial class optionsForm : ExtendedForm
    {
        #region Windows Form Designer generated code

        ///<summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(optionsForm));
            System.Windows.Forms.TreeNode treeNode42 = new System.Windows.Forms.TreeNode("Cégadatok");
            System.Windows.Forms.TreeNode treeNode43 = new System.Windows.Forms.TreeNode("NAV adatkapcsolat");
            System.Windows.Forms.TreeNode treeNode44 = new System.Windows.Forms.TreeNode("Pénztár");
            System.Windows.Forms.TreeNode treeNode45 = new System.Windows.Forms.TreeNode("Számla");
            System.Windows.Forms.TreeNode treeNode46 = new System.Windows.Forms.TreeNode("Szállítólevél");
            System.Windows.Forms.TreeNode treeNode47 = new System.Windows.Forms.TreeNode("Bevételi bizonylat");
            System.Windows.Forms.TreeNode treeNode48 = new System.Windows.Forms.TreeNode("Árajánlat");
            System.Windows.Forms.TreeNode treeNode49 = new System.Windows.Forms.TreeNode("Díjbekérő");
            System.Windows.Forms.TreeNode treeNode50 = new System.Windows.Forms.TreeNode("Nyomtatás", new System.Windows.Forms.TreeNode[] {
            treeNode45,
            treeNode46,
            treeNode47,
            treeNode48,
            treeNode49});
            System.Windows.Forms.TreeNode treeNode51 = new System.Windows.Forms.TreeNode("E-mail (számlalevél)");
            System.Windows.Forms.TreeNode treeNode52 = new System.Windows.Forms.TreeNode("E-mail (fizetési emlékeztető)");
            System.Windows.Forms.TreeNode treeNode53 = new System.Windows.Forms.TreeNode("Licenc");
            System.Windows.Forms.TreeNode treeNode54 = new System.Windows.Forms.TreeNode("Adatbázis");
            System.Windows.Forms.TreeNode treeNode55 = new System.Windows.Forms.TreeNode("Kapcsolat");
            this.errorToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.infoToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.invoiceContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.forintosInvoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.devizásInvoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.receivedocContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.forintosReceivedocToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.devizásReceivedocToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.priceofferContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.forintosPriceofferToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.devizásPriceofferToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.deliverynoteContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.forintosDeliverynoteToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.devizásDeliverynoteToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.proformaContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.proformaForintos = new System.Windows.Forms.ToolStripMenuItem();
            this.proformaDevizás = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsDocumentSender2Panel = new System.Windows.Forms.Panel();
            this.optionsDocumentSenderPanel = new System.Windows.Forms.Panel();
            this.optionsCashregPanel = new System.Windows.Forms.Panel();
            this.optionsDatabasePanel = new System.Windows.Forms.Panel();
            this.optionsInvoicePanel = new System.Windows.Forms.Panel();
            this.invoiceUseLocalBox = new System.Windows.Forms.CheckBox();
            this.invoicePreviewBtn = new System.Windows.Forms.Button();
            this.optionsBusinessPanel = new System.Windows.Forms.Panel();
            this.optionsLicensePanel = new System.Windows.Forms.Panel();
            this.optionsNavPanel = new System.Windows.Forms.Panel();
            this.optionsPrintPanel = new System.Windows.Forms.Panel();
            this.optionsProformaPanel = new System.Windows.Forms.Panel();
            this.proformaPreviewBtn = new System.Windows.Forms.Button();
            this.proformaUseLocalBox = new System.Windows.Forms.CheckBox();
            this.optionsOfferPanel = new System.Windows.Forms.Panel();
            this.priceofferPreviewBtn = new System.Windows.Forms.Button();
            this.priceofferUseLocalBox = new System.Windows.Forms.CheckBox();
            this.optionsTransportPanel = new System.Windows.Forms.Panel();
            this.deliveryPreviewBtn = new System.Windows.Forms.Button();
            this.deliveryUseLocalBox = new System.Windows.Forms.CheckBox();
            this.optionsStockPanel = new System.Windows.Forms.Panel();
            this.receivedocPreviewBtn = new System.Windows.Forms.Button();
            this.receivedocUseLocalBox = new System.Windows.Forms.CheckBox();
            this.optionsTree = new System.Windows.Forms.TreeView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.formTitle = new System.Windows.Forms.Label();
            this.formTitleLabel2 = new System.Windows.Forms.Label();
            this.formLogo = new System.Windows.Forms.PictureBox();
            this.formSubTitle = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.optionsContactPanel = new System.Windows.Forms.Panel();
            this.customGroupBox27 = new Szamlazo.CustomGroupBox();
            this.label138 = new System.Windows.Forms.Label();
            this.label137 = new System.Windows.Forms.Label();
            this.label136 = new System.Windows.Forms.Label();
            this.contactEmailBox = new System.Windows.Forms.TextBox();
            this.contactPhoneBox = new System.Windows.Forms.TextBox();
            this.customGroupBox19 = new Szamlazo.CustomGroupBox();
            this.autoCashregBox = new System.Windows.Forms.CheckBox();
            this.customGroupBox26 = new Szamlazo.CustomGroupBox();
            this.documentSenderMessageBox2 = new System.Windows.Forms.TextBox();
            this.documentSenderSubjectBox2 = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label135 = new System.Windows.Forms.Label();
            this.customGroupBox23 = new Szamlazo.CustomGroupBox();
            this.documentSenderMessageBox = new System.Windows.Forms.TextBox();
            this.documentSenderSubjectBox = new System.Windows.Forms.TextBox();
            this.label125 = new System.Windows.Forms.Label();
            this.label124 = new System.Windows.Forms.Label();
            this.label123 = new System.Windows.Forms.Label();
            this.customGroupBox18 = new Szamlazo.CustomGroupBox();
            this.rdbLabel = new System.Windows.Forms.Label();
            this.rdbBox = new System.Windows.Forms.TextBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.mysqlPortLabel = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.mysqlHostLabel = new System.Windows.Forms.Label();
            this.mysqlPortLabelName = new System.Windows.Forms.Label();
            this.DBchangeBtn = new System.Windows.Forms.Button();
            this.mysqlHostLabelName = new System.Windows.Forms.Label();
            this.DBtypeLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.customGroupBox6 = new Szamlazo.CustomGroupBox();
            this.invoiceLogoToAllBtn = new System.Windows.Forms.Button();
            this.invoiceLogoBorder = new System.Windows.Forms.Panel();
            this.invoiceLogoBox = new System.Windows.Forms.PictureBox();
            this.invoiceLogoPositionBox = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.invoiceDelLogoBtn = new System.Windows.Forms.Button();
            this.invoiceAddLogoBtn = new System.Windows.Forms.Button();
            this.customGroupBox1 = new Szamlazo.CustomGroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label110 = new System.Windows.Forms.Label();
            this.invoiceItemStyle = new System.Windows.Forms.ComboBox();
            this.panel16 = new System.Windows.Forms.Panel();
            this.invoiceSellerTaxnum2Box = new System.Windows.Forms.CheckBox();
            this.invoiceSellerPermnumBox = new System.Windows.Forms.CheckBox();
            this.invoiceSellerEmailBox = new System.Windows.Forms.CheckBox();
            this.invoiceSellerFaxBox = new System.Windows.Forms.CheckBox();
            this.invoiceSellerPhoneBox = new System.Windows.Forms.CheckBox();
            this.panel15 = new System.Windows.Forms.Panel();
            this.invoiceBuyerBankBox = new System.Windows.Forms.ComboBox();
            this.invoiceSellerBankBox = new System.Windows.Forms.ComboBox();
            this.invoiceBuyerBankAccountBox = new System.Windows.Forms.ComboBox();
            this.invoiceSellerBankAccountBox = new System.Windows.Forms.ComboBox();
            this.label74 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label71 = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.invoiceFootinfoBtn = new System.Windows.Forms.Button();
            this.invoicePrefixLabel = new System.Windows.Forms.Label();
            this.invoicePrefixBox = new System.Windows.Forms.TextBox();
            this.invoiceCopiesBox = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.customGroupBox5 = new Szamlazo.CustomGroupBox();
            this.label61 = new System.Windows.Forms.Label();
            this.label60 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.invoiceLeftMargin = new System.Windows.Forms.NumericUpDown();
            this.invoiceRightMargin = new System.Windows.Forms.NumericUpDown();
            this.invoiceBottomMargin = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.invoiceTopMargin = new System.Windows.Forms.NumericUpDown();
            this.label25 = new System.Windows.Forms.Label();
            this.customGroupBox24 = new Szamlazo.CustomGroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.ban1Box = new System.Windows.Forms.TextBox();
            this.ibanBox = new System.Windows.Forms.TextBox();
            this.swiftBox = new System.Windows.Forms.TextBox();
            this.bankBox = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.ban2Box = new System.Windows.Forms.TextBox();
            this.ban3Box = new System.Windows.Forms.TextBox();
            this.customGroupBox4 = new Szamlazo.CustomGroupBox();
            this.peCheckBox = new System.Windows.Forms.CheckBox();
            this.aamCheckBox = new System.Windows.Forms.CheckBox();
            this.label127 = new System.Windows.Forms.Label();
            this.evnameBox = new System.Windows.Forms.TextBox();
            this.label126 = new System.Windows.Forms.Label();
            this.evnumBox = new System.Windows.Forms.TextBox();
            this.evBox = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.nameBox = new System.Windows.Forms.TextBox();
            this.eutaxnumBox = new System.Windows.Forms.TextBox();
            this.kataCheckBox = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.taxnumBox3 = new System.Windows.Forms.TextBox();
            this.taxnumBox1 = new System.Windows.Forms.TextBox();
            this.taxnumBox2 = new System.Windows.Forms.TextBox();
            this.permBox = new System.Windows.Forms.TextBox();
            this.taxnum2Box = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.customGroupBox2 = new Szamlazo.CustomGroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.mailBox = new System.Windows.Forms.TextBox();
            this.faxBox = new System.Windows.Forms.TextBox();
            this.phoneBox = new System.Windows.Forms.TextBox();
            this.customGroupBox3 = new Szamlazo.CustomGroupBox();
            this.countryBox = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.addressBox = new Szamlazo.ExtendedTextBox();
            this.cityBox = new System.Windows.Forms.TextBox();
            this.areaBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.customGroupBox17 = new Szamlazo.CustomGroupBox();
            this.panel14 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.label66 = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.label65 = new System.Windows.Forms.Label();
            this.module3Panel = new System.Windows.Forms.Panel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.module3StateImg = new System.Windows.Forms.PictureBox();
            this.label64 = new System.Windows.Forms.Label();
            this.module2Panel = new System.Windows.Forms.Panel();
            this.module2Icon = new System.Windows.Forms.PictureBox();
            this.module2StateImg = new System.Windows.Forms.PictureBox();
            this.label63 = new System.Windows.Forms.Label();
            this.module1Panel = new System.Windows.Forms.Panel();
            this.module1Icon = new System.Windows.Forms.PictureBox();
            this.module1StateImg = new System.Windows.Forms.PictureBox();
            this.label62 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label40 = new System.Windows.Forms.Label();
            this.richTextBox3 = new System.Windows.Forms.RichTextBox();
            this.newSerialBtn = new System.Windows.Forms.Button();
            this.serialDateLabel = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.serialBox = new System.Windows.Forms.TextBox();
            this.customGroupBox16 = new Szamlazo.CustomGroupBox();
            this.label128 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.encodeUserPassBtn = new System.Windows.Forms.Button();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.userXmlExchangeKeyBox = new System.Windows.Forms.TextBox();
            this.userXmlKeyBox = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.userTaxNumberBox = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.userPasswordHashBox = new System.Windows.Forms.TextBox();
            this.userLoginBox = new System.Windows.Forms.TextBox();
            this.panel26 = new System.Windows.Forms.Panel();
            this.richTextBox4 = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.customGroupBox25 = new Szamlazo.CustomGroupBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.richTextBox5 = new System.Windows.Forms.RichTextBox();
            this.minMarginY = new System.Windows.Forms.Label();
            this.label129 = new System.Windows.Forms.Label();
            this.minMarginX = new System.Windows.Forms.Label();
            this.label130 = new System.Windows.Forms.Label();
            this.printerColorLabel = new System.Windows.Forms.Label();
            this.label131 = new System.Windows.Forms.Label();
            this.printerDefaultLabel = new System.Windows.Forms.Label();
            this.label132 = new System.Windows.Forms.Label();
            this.a4supportLabel = new System.Windows.Forms.Label();
            this.label133 = new System.Windows.Forms.Label();
            this.label134 = new System.Windows.Forms.Label();
            this.printerBox = new System.Windows.Forms.ComboBox();
            this.customGroupBox9 = new Szamlazo.CustomGroupBox();
            this.proformaLogoToAllBtn = new System.Windows.Forms.Button();
            this.panel27 = new System.Windows.Forms.Panel();
            this.proformaLogoBox = new System.Windows.Forms.PictureBox();
            this.proformaLogoPositionBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.proformaDelLogoBtn = new System.Windows.Forms.Button();
            this.proformaAddLogoBtn = new System.Windows.Forms.Button();
            this.customGroupBox21 = new Szamlazo.CustomGroupBox();
            this.label121 = new System.Windows.Forms.Label();
            this.panel28 = new System.Windows.Forms.Panel();
            this.proformaSellerTaxnum2Box = new System.Windows.Forms.CheckBox();
            this.proformaSellerPermnumBox = new System.Windows.Forms.CheckBox();
            this.proformaSellerEmailBox = new System.Windows.Forms.CheckBox();
            this.proformaSellerFaxBox = new System.Windows.Forms.CheckBox();
            this.proformaSellerPhoneBox = new System.Windows.Forms.CheckBox();
            this.proformaItemStyle = new System.Windows.Forms.ComboBox();
            this.panel29 = new System.Windows.Forms.Panel();
            this.proformaBuyerBankBox = new System.Windows.Forms.ComboBox();
            this.proformaSellerBankBox = new System.Windows.Forms.ComboBox();
            this.proformaBuyerBankAccountBox = new System.Windows.Forms.ComboBox();
            this.proformaSellerBankAccountBox = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.panel30 = new System.Windows.Forms.Panel();
            this.label96 = new System.Windows.Forms.Label();
            this.label106 = new System.Windows.Forms.Label();
            this.label107 = new System.Windows.Forms.Label();
            this.label108 = new System.Windows.Forms.Label();
            this.label109 = new System.Windows.Forms.Label();
            this.proformaFootinfoBtn = new System.Windows.Forms.Button();
            this.proformaPrefixLabel = new System.Windows.Forms.Label();
            this.proformaPrefixBox = new System.Windows.Forms.TextBox();
            this.proformaCopiesBox = new System.Windows.Forms.NumericUpDown();
            this.label111 = new System.Windows.Forms.Label();
            this.customGroupBox22 = new Szamlazo.CustomGroupBox();
            this.label112 = new System.Windows.Forms.Label();
            this.label113 = new System.Windows.Forms.Label();
            this.label114 = new System.Windows.Forms.Label();
            this.label115 = new System.Windows.Forms.Label();
            this.proformaLeftMargin = new System.Windows.Forms.NumericUpDown();
            this.proformaRightMargin = new System.Windows.Forms.NumericUpDown();
            this.proformaBottomMargin = new System.Windows.Forms.NumericUpDown();
            this.label116 = new System.Windows.Forms.Label();
            this.label117 = new System.Windows.Forms.Label();
            this.label118 = new System.Windows.Forms.Label();
            this.proformaTopMargin = new System.Windows.Forms.NumericUpDown();
            this.label119 = new System.Windows.Forms.Label();
            this.customGroupBox7 = new Szamlazo.CustomGroupBox();
            this.priceofferLogoToAllBtn = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.priceofferLogoBox = new System.Windows.Forms.PictureBox();
            this.priceofferLogoPositionBox = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.priceofferDelLogoBtn = new System.Windows.Forms.Button();
            this.priceofferAddLogoBtn = new System.Windows.Forms.Button();
            this.customGroupBox8 = new Szamlazo.CustomGroupBox();
            this.priceofferItemStyle = new System.Windows.Forms.ComboBox();
            this.label120 = new System.Windows.Forms.Label();
            this.panel23 = new System.Windows.Forms.Panel();
            this.priceofferSellerTaxnum2Box = new System.Windows.Forms.CheckBox();
            this.priceofferSellerPermnumBox = new System.Windows.Forms.CheckBox();
            this.priceofferSellerEmailBox = new System.Windows.Forms.CheckBox();
            this.priceofferSellerFaxBox = new System.Windows.Forms.CheckBox();
            this.priceofferSellerPhoneBox = new System.Windows.Forms.CheckBox();
            this.panel24 = new System.Windows.Forms.Panel();
            this.priceofferBuyerBankBox = new System.Windows.Forms.ComboBox();
            this.priceofferSellerBankBox = new System.Windows.Forms.ComboBox();
            this.priceofferBuyerBankAccountBox = new System.Windows.Forms.ComboBox();
            this.priceofferSellerBankAccountBox = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.panel25 = new System.Windows.Forms.Panel();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.label94 = new System.Windows.Forms.Label();
            this.label95 = new System.Windows.Forms.Label();
            this.priceofferFootinfoBtn = new System.Windows.Forms.Button();
            this.priceofferPrefixLabel = new System.Windows.Forms.Label();
            this.priceofferPrefixBox = new System.Windows.Forms.TextBox();
            this.priceofferCopiesBox = new System.Windows.Forms.NumericUpDown();
            this.label97 = new System.Windows.Forms.Label();
            this.customGroupBox15 = new Szamlazo.CustomGroupBox();
            this.label98 = new System.Windows.Forms.Label();
            this.label99 = new System.Windows.Forms.Label();
            this.label100 = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.priceofferLeftMargin = new System.Windows.Forms.NumericUpDown();
            this.priceofferRightMargin = new System.Windows.Forms.NumericUpDown();
            this.priceofferBottomMargin = new System.Windows.Forms.NumericUpDown();
            this.label102 = new System.Windows.Forms.Label();
            this.label103 = new System.Windows.Forms.Label();
            this.label104 = new System.Windows.Forms.Label();
            this.priceofferTopMargin = new System.Windows.Forms.NumericUpDown();
            this.label105 = new System.Windows.Forms.Label();
            this.customGroupBox20 = new Szamlazo.CustomGroupBox();
            this.deliveryFootinfoBtn = new System.Windows.Forms.Button();
            this.label122 = new System.Windows.Forms.Label();
            this.panel17 = new System.Windows.Forms.Panel();
            this.deliverySellerTaxnum2Box = new System.Windows.Forms.CheckBox();
            this.deliverySellerPermnumBox = new System.Windows.Forms.CheckBox();
            this.deliverySellerEmailBox = new System.Windows.Forms.CheckBox();
            this.deliverySellerFaxBox = new System.Windows.Forms.CheckBox();
            this.deliverySellerPhoneBox = new System.Windows.Forms.CheckBox();
            this.deliveryItemStyle = new System.Windows.Forms.ComboBox();
            this.panel18 = new System.Windows.Forms.Panel();
            this.deliveryBuyerBankBox = new System.Windows.Forms.ComboBox();
            this.deliverySellerBankBox = new System.Windows.Forms.ComboBox();
            this.deliveryBuyerBankAccountBox = new System.Windows.Forms.ComboBox();
            this.deliverySellerBankAccountBox = new System.Windows.Forms.ComboBox();
            this.label77 = new System.Windows.Forms.Label();
            this.label78 = new System.Windows.Forms.Label();
            this.panel19 = new System.Windows.Forms.Panel();
            this.label79 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.label81 = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.label83 = new System.Windows.Forms.Label();
            this.deliveryPrefixLabel = new System.Windows.Forms.Label();
            this.deliveryPrefixBox = new System.Windows.Forms.TextBox();
            this.deliveryCopiesBox = new System.Windows.Forms.NumericUpDown();
            this.label85 = new System.Windows.Forms.Label();
            this.customGroupBox10 = new Szamlazo.CustomGroupBox();
            this.deliveryLogoToAllBtn = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.deliveryLogoBox = new System.Windows.Forms.PictureBox();
            this.deliveryLogoPositionBox = new System.Windows.Forms.ComboBox();
            this.label48 = new System.Windows.Forms.Label();
            this.deliveryDelLogoBtn = new System.Windows.Forms.Button();
            this.deliveryAddLogoBtn = new System.Windows.Forms.Button();
            this.customGroupBox11 = new Szamlazo.CustomGroupBox();
            this.label76 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.deliveryLeftMargin = new System.Windows.Forms.NumericUpDown();
            this.deliveryRightMargin = new System.Windows.Forms.NumericUpDown();
            this.deliveryBottomMargin = new System.Windows.Forms.NumericUpDown();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.deliveryTopMargin = new System.Windows.Forms.NumericUpDown();
            this.label52 = new System.Windows.Forms.Label();
            this.customGroupBox13 = new Szamlazo.CustomGroupBox();
            this.receivedocLogoToAllBtn = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.receivedocLogoBox = new System.Windows.Forms.PictureBox();
            this.receivedocLogoPositionBox = new System.Windows.Forms.ComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.receivedocDelLogoBtn = new System.Windows.Forms.Button();
            this.receivedocAddLogoBtn = new System.Windows.Forms.Button();
            this.customGroupBox14 = new Szamlazo.CustomGroupBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.receivedocLeftMargin = new System.Windows.Forms.NumericUpDown();
            this.receivedocRightMargin = new System.Windows.Forms.NumericUpDown();
            this.receivedocBottomMargin = new System.Windows.Forms.NumericUpDown();
            this.label39 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label92 = new System.Windows.Forms.Label();
            this.receivedocTopMargin = new System.Windows.Forms.NumericUpDown();
            this.label93 = new System.Windows.Forms.Label();
            this.customGroupBox12 = new Szamlazo.CustomGroupBox();
            this.label54 = new System.Windows.Forms.Label();
            this.receivedocFootinfoBtn = new System.Windows.Forms.Button();
            this.panel20 = new System.Windows.Forms.Panel();
            this.receivedocSellerTaxnum2Box = new System.Windows.Forms.CheckBox();
            this.receivedocSellerPermnumBox = new System.Windows.Forms.CheckBox();
            this.receivedocSellerEmailBox = new System.Windows.Forms.CheckBox();
            this.receivedocSellerFaxBox = new System.Windows.Forms.CheckBox();
            this.receivedocSellerPhoneBox = new System.Windows.Forms.CheckBox();
            this.panel21 = new System.Windows.Forms.Panel();
            this.receivedocBuyerBankBox = new System.Windows.Forms.ComboBox();
            this.receivedocSellerBankBox = new System.Windows.Forms.ComboBox();
            this.receivedocBuyerBankAccountBox = new System.Windows.Forms.ComboBox();
            this.receivedocSellerBankAccountBox = new System.Windows.Forms.ComboBox();
            this.label53 = new System.Windows.Forms.Label();
            this.panel22 = new System.Windows.Forms.Panel();
            this.label84 = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.receivedocPrefixLabel = new System.Windows.Forms.Label();
            this.receivedocPrefixBox = new System.Windows.Forms.TextBox();
            this.receivedocCopiesBox = new System.Windows.Forms.NumericUpDown();
            this.label91 = new System.Windows.Forms.Label();
            this.helpBtn = new Szamlazo.HeaderButton();
            this.saveButton = new Szamlazo.SmallControlButton();
            this.abortBtn = new Szamlazo.SmallControlButton();
            this.invoiceContextMenuStrip.SuspendLayout();
            this.receivedocContextMenuStrip.SuspendLayout();
            this.priceofferContextMenuStrip.SuspendLayout();
            this.deliverynoteContextMenuStrip.SuspendLayout();
            this.proformaContextMenuStrip.SuspendLayout();
            this.optionsDocumentSender2Panel.SuspendLayout();
            this.optionsDocumentSenderPanel.SuspendLayout();
            this.optionsCashregPanel.SuspendLayout();
            this.optionsDatabasePanel.SuspendLayout();
            this.optionsInvoicePanel.SuspendLayout();
            this.optionsBusinessPanel.SuspendLayout();
            this.optionsLicensePanel.SuspendLayout();
            this.optionsNavPanel.SuspendLayout();
            this.optionsPrintPanel.SuspendLayout();
            this.optionsProformaPanel.SuspendLayout();
            this.optionsOfferPanel.SuspendLayout();
            this.optionsTransportPanel.SuspendLayout();
            this.optionsStockPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formLogo)).BeginInit();
            this.panel1.SuspendLayout();
            this.optionsContactPanel.SuspendLayout();
            this.customGroupBox27.SuspendLayout();
            this.customGroupBox19.SuspendLayout();
            this.customGroupBox26.SuspendLayout();
            this.customGroupBox23.SuspendLayout();
            this.customGroupBox18.SuspendLayout();
            this.customGroupBox6.SuspendLayout();
            this.invoiceLogoBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceLogoBox)).BeginInit();
            this.customGroupBox1.SuspendLayout();
            this.panel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceCopiesBox)).BeginInit();
            this.customGroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceLeftMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceRightMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceBottomMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceTopMargin)).BeginInit();
            this.customGroupBox24.SuspendLayout();
            this.customGroupBox4.SuspendLayout();
            this.customGroupBox2.SuspendLayout();
            this.customGroupBox3.SuspendLayout();
            this.customGroupBox17.SuspendLayout();
            this.panel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            this.module3Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.module3StateImg)).BeginInit();
            this.module2Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.module2Icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.module2StateImg)).BeginInit();
            this.module1Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.module1Icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.module1StateImg)).BeginInit();
            this.customGroupBox16.SuspendLayout();
            this.customGroupBox25.SuspendLayout();
            this.customGroupBox9.SuspendLayout();
            this.panel27.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proformaLogoBox)).BeginInit();
            this.customGroupBox21.SuspendLayout();
            this.panel28.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proformaCopiesBox)).BeginInit();
            this.customGroupBox22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proformaLeftMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proformaRightMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proformaBottomMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.proformaTopMargin)).BeginInit();
            this.customGroupBox7.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.priceofferLogoBox)).BeginInit();
            this.customGroupBox8.SuspendLayout();
            this.panel23.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.priceofferCopiesBox)).BeginInit();
            this.customGroupBox15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.priceofferLeftMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceofferRightMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceofferBottomMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.priceofferTopMargin)).BeginInit();
            this.customGroupBox20.SuspendLayout();
            this.panel17.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deliveryCopiesBox)).BeginInit();
            this.customGroupBox10.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deliveryLogoBox)).BeginInit();
            this.customGroupBox11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deliveryLeftMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deliveryRightMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deliveryBottomMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deliveryTopMargin)).BeginInit();
            this.customGroupBox13.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.receivedocLogoBox)).BeginInit();
            this.customGroupBox14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.receivedocLeftMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.receivedocRightMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.receivedocBottomMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.receivedocTopMargin)).BeginInit();
            this.customGroupBox12.SuspendLayout();
            this.panel20.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.receivedocCopiesBox)).BeginInit();
            this.SuspendLayout();
            // 
            // errorToolTip
            // 
            this.errorToolTip.AutomaticDelay = 1;
            this.errorToolTip.AutoPopDelay = 0;
            this.errorToolTip.InitialDelay = 1;
            this.errorToolTip.ReshowDelay = 0;
            this.errorToolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
            this.errorToolTip.ToolTipTitle = "Hiba";
            this.errorToolTip.UseAnimation = false;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "shipping.png");
            this.imageList.Images.SetKeyName(1, "check.png");
            // 
            // invoiceContextMenuStrip
            // 
            this.invoiceContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.forintosInvoiceToolStripMenuItem,
            this.devizásInvoiceToolStripMenuItem});
            this.invoiceContextMenuStrip.Name = "invoiceContextMenuStrip";
            this.invoiceContextMenuStrip.ShowImageMargin = false;
            this.invoiceContextMenuStrip.Size = new System.Drawing.Size(93, 48);
            // 
            // forintosInvoiceToolStripMenuItem
            // 
            this.forintosInvoiceToolStripMenuItem.Name = "forintosInvoiceToolStripMenuItem";
            this.forintosInvoiceToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.forintosInvoiceToolStripMenuItem.Text = "Forintos";
            this.forintosInvoiceToolStripMenuItem.Click += new System.EventHandler(this.forintosInvoiceToolStripMenuItem_Click);
            // 
            // devizásInvoiceToolStripMenuItem
            // 
            this.devizásInvoiceToolStripMenuItem.Name = "devizásInvoiceToolStripMenuItem";
            this.devizásInvoiceToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.devizásInvoiceToolStripMenuItem.Text = "Devizás";
            this.devizásInvoiceToolStripMenuItem.Click += new System.EventHandler(this.devizásInvoiceToolStripMenuItem_Click);
            // 
            // receivedocContextMenuStrip
            // 
            this.receivedocContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.forintosReceivedocToolStripMenuItem,
            this.devizásReceivedocToolStripMenuItem1});
            this.receivedocContextMenuStrip.Name = "receivedocContextMenuStrip";
            this.receivedocContextMenuStrip.ShowImageMargin = false;
            this.receivedocContextMenuStrip.Size = new System.Drawing.Size(93, 48);
            // 
            // forintosReceivedocToolStripMenuItem
            // 
            this.forintosReceivedocToolStripMenuItem.Name = "forintosReceivedocToolStripMenuItem";
            this.forintosReceivedocToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.forintosReceivedocToolStripMenuItem.Text = "Forintos";
            this.forintosReceivedocToolStripMenuItem.Click += new System.EventHandler(this.forintosReceivedocToolStripMenuItem_Click);
            // 
            // devizásReceivedocToolStripMenuItem1
            // 
            this.devizásReceivedocToolStripMenuItem1.Name = "devizásReceivedocToolStripMenuItem1";
            this.devizásReceivedocToolStripMenuItem1.Size = new System.Drawing.Size(92, 22);
            this.devizásReceivedocToolStripMenuItem1.Text = "Devizás";
            this.devizásReceivedocToolStripMenuItem1.Click += new System.EventHandler(this.devizásReceivedocToolStripMenuItem1_Click);
            // 
            // priceofferContextMenuStrip
            // 
            this.priceofferContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.forintosPriceofferToolStripMenuItem1,
            this.devizásPriceofferToolStripMenuItem2});
            this.priceofferContextMenuStrip.Name = "priceofferContextMenuStrip";
            this.priceofferContextMenuStrip.ShowImageMargin = false;
            this.priceofferContextMenuStrip.Size = new System.Drawing.Size(93, 48);
            // 
            // forintosPriceofferToolStripMenuItem1
            // 
            this.forintosPriceofferToolStripMenuItem1.Name = "forintosPriceofferToolStripMenuItem1";
            this.forintosPriceofferToolStripMenuItem1.Size = new System.Drawing.Size(92, 22);
            this.forintosPriceofferToolStripMenuItem1.Text = "Forintos";
            this.forintosPriceofferToolStripMenuItem1.Click += new System.EventHandler(this.forintosPriceofferToolStripMenuItem1_Click);
            // 
            // devizásPriceofferToolStripMenuItem2
            // 
            this.devizásPriceofferToolStripMenuItem2.Name = "devizásPriceofferToolStripMenuItem2";
            this.devizásPriceofferToolStripMenuItem2.Size = new System.Drawing.Size(92, 22);
            this.devizásPriceofferToolStripMenuItem2.Text = "Devizás";
            this.devizásPriceofferToolStripMenuItem2.Click += new System.EventHandler(this.devizásPriceofferToolStripMenuItem2_Click);
            // 
            // deliverynoteContextMenuStrip
            // 
            this.deliverynoteContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.forintosDeliverynoteToolStripMenuItem2,
            this.devizásDeliverynoteToolStripMenuItem3});
            this.deliverynoteContextMenuStrip.Name = "deliverynoteContextMenuStrip";
            this.deliverynoteContextMenuStrip.ShowImageMargin = false;
            this.deliverynoteContextMenuStrip.Size = new System.Drawing.Size(93, 48);
            // 
            // forintosDeliverynoteToolStripMenuItem2
            // 
            this.forintosDeliverynoteToolStripMenuItem2.Name = "forintosDeliverynoteToolStripMenuItem2";
            this.forintosDeliverynoteToolStripMenuItem2.Size = new System.Drawing.Size(92, 22);
            this.forintosDeliverynoteToolStripMenuItem2.Text = "Forintos";
            this.forintosDeliverynoteToolStripMenuItem2.Click += new System.EventHandler(this.forintosDeliverynoteToolStripMenuItem2_Click);
            // 
            // devizásDeliverynoteToolStripMenuItem3
            // 
            this.devizásDeliverynoteToolStripMenuItem3.Name = "devizásDeliverynoteToolStripMenuItem3";
            this.devizásDeliverynoteToolStripMenuItem3.Size = new System.Drawing.Size(92, 22);
            this.devizásDeliverynoteToolStripMenuItem3.Text = "Devizás";
            this.devizásDeliverynoteToolStripMenuItem3.Click += new System.EventHandler(this.devizásDeliverynoteToolStripMenuItem3_Click);
            // 
            // proformaContextMenuStrip
            // 
            this.proformaContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.proformaForintos,
            this.proformaDevizás});
            this.proformaContextMenuStrip.Name = "priceofferContextMenuStrip";
            this.proformaContextMenuStrip.ShowImageMargin = false;
            this.proformaContextMenuStrip.Size = new System.Drawing.Size(93, 48);
            // 
            // proformaForintos
            // 
            this.proformaForintos.Name = "proformaForintos";
            this.proformaForintos.Size = new System.Drawing.Size(92, 22);
            this.proformaForintos.Text = "Forintos";
            this.proformaForintos.Click += new System.EventHandler(this.proformaForintos_Click);
            // 
            // proformaDevizás
            // 
            this.proformaDevizás.Name = "proformaDevizás";
            this.proformaDevizás.Size = new System.Drawing.Size(92, 22);
            this.proformaDevizás.Text = "Devizás";
            this.proformaDevizás.Click += new System.EventHandler(this.proformaDevizás_Click);
            // 
            // optionsDocumentSender2Panel
            // 
            this.optionsDocumentSender2Panel.Controls.Add(this.customGroupBox26);
            this.optionsDocumentSender2Panel.Location = new System.Drawing.Point(163, 67);
            this.optionsDocumentSender2Panel.Name = "optionsDocumentSender2Panel";
            this.optionsDocumentSender2Panel.Size = new System.Drawing.Size(672, 387);
            this.optionsDocumentSender2Panel.TabIndex = 38;
            this.optionsDocumentSender2Panel.Visible = false;
            // 
            // optionsDocumentSenderPanel
            // 
            this.optionsDocumentSenderPanel.Controls.Add(this.customGroupBox23);
            this.optionsDocumentSenderPanel.Location = new System.Drawing.Point(163, 67);
            this.optionsDocumentSenderPanel.Name = "optionsDocumentSenderPanel";
            this.optionsDocumentSenderPanel.Size = new System.Drawing.Size(672, 387);
            this.optionsDocumentSenderPanel.TabIndex = 36;
            this.optionsDocumentSenderPanel.Visible = false;
            // 
            // optionsCashregPanel
            // 
            this.optionsCashregPanel.Controls.Add(this.customGroupBox19);
            this.optionsCashregPanel.Location = new System.Drawing.Point(163, 67);
            this.optionsCashregPanel.Name = "optionsCashregPanel";
            this.optionsCashregPanel.Size = new System.Drawing.Size(672, 387);
            this.optionsCashregPanel.TabIndex = 37;
            this.optionsCashregPanel.Visible = false;
            // 
            // optionsDatabasePanel
            // 
            this.optionsDatabasePanel.Controls.Add(this.customGroupBox18);
            this.optionsDatabasePanel.Location = new System.Drawing.Point(163, 67);
            this.optionsDatabasePanel.Name = "optionsDatabasePanel";
            this.optionsDatabasePanel.Size = new System.Drawing.Size(672, 387);
            this.optionsDatabasePanel.TabIndex = 13;
            this.optionsDatabasePanel.Visible = false;
            // 
            // optionsInvoicePanel
            // 
            this.optionsInvoicePanel.Controls.Add(this.customGroupBox6);
            this.optionsInvoicePanel.Controls.Add(this.customGroupBox1);
            this.optionsInvoicePanel.Controls.Add(this.customGroupBox5);
            this.optionsInvoicePanel.Controls.Add(this.invoiceUseLocalBox);
            this.optionsInvoicePanel.Controls.Add(this.invoicePreviewBtn);
            this.optionsInvoicePanel.Location = new System.Drawing.Point(163, 67);
            this.optionsInvoicePanel.Name = "optionsInvoicePanel";
            this.optionsInvoicePanel.Size = new System.Drawing.Size(672, 387);
            this.optionsInvoicePanel.TabIndex = 8;
            this.optionsInvoicePanel.Visible = false;
            // 
            // invoiceUseLocalBox
            // 
            this.invoiceUseLocalBox.AutoSize = true;
            this.invoiceUseLocalBox.Location = new System.Drawing.Point(12, 357);
            this.invoiceUseLocalBox.Name = "invoiceUseLocalBox";
            this.invoiceUseLocalBox.Size = new System.Drawing.Size(246, 17);
            this.invoiceUseLocalBox.TabIndex = 3;
            this.invoiceUseLocalBox.Text = "Beállítások alkalmazása csak ezen a kliensen.";
            this.invoiceUseLocalBox.UseVisualStyleBackColor = true;
            // 
            // invoicePreviewBtn
            // 
            this.invoicePreviewBtn.Image = global::Szamlazo.Properties.Resources.publish16;
            this.invoicePreviewBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.invoicePreviewBtn.Location = new System.Drawing.Point(541, 351);
            this.invoicePreviewBtn.Name = "invoicePreviewBtn";
            this.invoicePreviewBtn.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.invoicePreviewBtn.Size = new System.Drawing.Size(125, 26);
            this.invoicePreviewBtn.TabIndex = 4;
            this.invoicePreviewBtn.Text = "Dokumentum minta";
            this.invoicePreviewBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.invoicePreviewBtn.UseVisualStyleBackColor = true;
            this.invoicePreviewBtn.Click += new System.EventHandler(this.previewBtn_Click);
            // 
            // optionsBusinessPanel
            // 
            this.optionsBusinessPanel.Controls.Add(this.customGroupBox24);
            this.optionsBusinessPanel.Controls.Add(this.customGroupBox4);
            this.optionsBusinessPanel.Controls.Add(this.customGroupBox2);
            this.optionsBusinessPanel.Controls.Add(this.customGroupBox3);
            this.optionsBusinessPanel.Location = new System.Drawing.Point(163, 67);
            this.optionsBusinessPanel.Name = "optionsBusinessPanel";
            this.optionsBusinessPanel.Size = new System.Drawing.Size(672, 387);
            this.optionsBusinessPanel.TabIndex = 6;
            this.optionsBusinessPanel.Visible = false;
            // 
            // optionsLicensePanel
            // 
            this.optionsLicensePanel.Controls.Add(this.customGroupBox17);
            this.optionsLicensePanel.Location = new System.Drawing.Point(163, 67);
            this.optionsLicensePanel.Name = "optionsLicensePanel";
            this.optionsLicensePanel.Size = new System.Drawing.Size(672, 387);
            this.optionsLicensePanel.TabIndex = 12;
            this.optionsLicensePanel.Visible = false;
            // 
            // optionsNavPanel
            // 
            this.optionsNavPanel.Controls.Add(this.customGroupBox16);
            this.optionsNavPanel.Location = new System.Drawing.Point(163, 67);
            this.optionsNavPanel.Name = "optionsNavPanel";
            this.optionsNavPanel.Size = new System.Drawing.Size(672, 387);
            this.optionsNavPanel.TabIndex = 7;
            this.optionsNavPanel.Visible = false;
            // 
            // optionsPrintPanel
            // 
            this.optionsPrintPanel.Controls.Add(this.customGroupBox25);
            this.optionsPrintPanel.Location = new System.Drawing.Point(163, 67);
            this.optionsPrintPanel.Name = "optionsPrintPanel";
            this.optionsPrintPanel.Size = new System.Drawing.Size(672, 387);
            this.optionsPrintPanel.TabIndex = 7;
            this.optionsPrintPanel.Visible = false;
            // 
            // optionsProformaPanel
            // 
            this.optionsProformaPanel.Controls.Add(this.customGroupBox9);
            this.optionsProformaPanel.Controls.Add(this.customGroupBox21);
            this.optionsProformaPanel.Controls.Add(this.customGroupBox22);
            this.optionsProformaPanel.Controls.Add(this.proformaPreviewBtn);
            this.optionsProformaPanel.Controls.Add(this.proformaUseLocalBox);
            this.optionsProformaPanel.Location = new System.Drawing.Point(163, 67);
            this.optionsProformaPanel.Name = "optionsProformaPanel";
            this.optionsProformaPanel.Size = new System.Drawing.Size(672, 387);
            this.optionsProformaPanel.TabIndex = 35;
            this.optionsProformaPanel.Visible = false;
            // 
            // proformaPreviewBtn
            // 
            this.proformaPreviewBtn.Image = global::Szamlazo.Properties.Resources.publish16;
            this.proformaPreviewBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.proformaPreviewBtn.Location = new System.Drawing.Point(541, 351);
            this.proformaPreviewBtn.Name = "proformaPreviewBtn";
            this.proformaPreviewBtn.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.proformaPreviewBtn.Size = new System.Drawing.Size(125, 26);
            this.proformaPreviewBtn.TabIndex = 4;
            this.proformaPreviewBtn.Text = "Dokumentum minta";
            this.proformaPreviewBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.proformaPreviewBtn.UseVisualStyleBackColor = true;
            this.proformaPreviewBtn.Click += new System.EventHandler(this.proformaPreviewBtn_Click);
            // 
            // proformaUseLocalBox
            // 
            this.proformaUseLocalBox.AutoSize = true;
            this.proformaUseLocalBox.Location = new System.Drawing.Point(12, 357);
            this.proformaUseLocalBox.Name = "proformaUseLocalBox";
            this.proformaUseLocalBox.Size = new System.Drawing.Size(246, 17);
            this.proformaUseLocalBox.TabIndex = 3;
            this.proformaUseLocalBox.Text = "Beállítások alkalmazása csak ezen a kliensen.";
            this.proformaUseLocalBox.UseVisualStyleBackColor = true;
            // 
            // optionsOfferPanel
            // 
            this.optionsOfferPanel.Controls.Add(this.customGroupBox7);
            this.optionsOfferPanel.Controls.Add(this.customGroupBox8);
            this.optionsOfferPanel.Controls.Add(this.customGroupBox15);
            this.optionsOfferPanel.Controls.Add(this.priceofferPreviewBtn);
            this.optionsOfferPanel.Controls.Add(this.priceofferUseLocalBox);
            this.optionsOfferPanel.Location = new System.Drawing.Point(163, 67);
            this.optionsOfferPanel.Name = "optionsOfferPanel";
            this.optionsOfferPanel.Size = new System.Drawing.Size(672, 387);
            this.optionsOfferPanel.TabIndex = 11;
            this.optionsOfferPanel.Visible = false;
            // 
            // priceofferPreviewBtn
            // 
            this.priceofferPreviewBtn.Image = global::Szamlazo.Properties.Resources.publish16;
            this.priceofferPreviewBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.priceofferPreviewBtn.Location = new System.Drawing.Point(541, 351);
            this.priceofferPreviewBtn.Name = "priceofferPreviewBtn";
            this.priceofferPreviewBtn.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.priceofferPreviewBtn.Size = new System.Drawing.Size(125, 26);
            this.priceofferPreviewBtn.TabIndex = 4;
            this.priceofferPreviewBtn.Text = "Dokumentum minta";
            this.priceofferPreviewBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.priceofferPreviewBtn.UseVisualStyleBackColor = true;
            this.priceofferPreviewBtn.Click += new System.EventHandler(this.previewPriceofferBtn_Click);
            // 
            // priceofferUseLocalBox
            // 
            this.priceofferUseLocalBox.AutoSize = true;
            this.priceofferUseLocalBox.Location = new System.Drawing.Point(12, 357);
            this.priceofferUseLocalBox.Name = "priceofferUseLocalBox";
            this.priceofferUseLocalBox.Size = new System.Drawing.Size(246, 17);
            this.priceofferUseLocalBox.TabIndex = 3;
            this.priceofferUseLocalBox.Text = "Beállítások alkalmazása csak ezen a kliensen.";
            this.priceofferUseLocalBox.UseVisualStyleBackColor = true;
            // 
            // optionsTransportPanel
            // 
            this.optionsTransportPanel.Controls.Add(this.customGroupBox20);
            this.optionsTransportPanel.Controls.Add(this.customGroupBox10);
            this.optionsTransportPanel.Controls.Add(this.deliveryPreviewBtn);
            this.optionsTransportPanel.Controls.Add(this.customGroupBox11);
            this.optionsTransportPanel.Controls.Add(this.deliveryUseLocalBox);
            this.optionsTransportPanel.Location = new System.Drawing.Point(163, 67);
            this.optionsTransportPanel.Name = "optionsTransportPanel";
            this.optionsTransportPanel.Size = new System.Drawing.Size(672, 387);
            this.optionsTransportPanel.TabIndex = 9;
            this.optionsTransportPanel.Visible = false;
            // 
            // deliveryPreviewBtn
            // 
            this.deliveryPreviewBtn.Image = global::Szamlazo.Properties.Resources.publish16;
            this.deliveryPreviewBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deliveryPreviewBtn.Location = new System.Drawing.Point(541, 351);
            this.deliveryPreviewBtn.Name = "deliveryPreviewBtn";
            this.deliveryPreviewBtn.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.deliveryPreviewBtn.Size = new System.Drawing.Size(125, 26);
            this.deliveryPreviewBtn.TabIndex = 4;
            this.deliveryPreviewBtn.Text = "Dokumentum minta";
            this.deliveryPreviewBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.deliveryPreviewBtn.UseVisualStyleBackColor = true;
            this.deliveryPreviewBtn.Click += new System.EventHandler(this.previewDeliverynoteBtn_Click);
            // 
            // deliveryUseLocalBox
            // 
            this.deliveryUseLocalBox.AutoSize = true;
            this.deliveryUseLocalBox.Location = new System.Drawing.Point(12, 357);
            this.deliveryUseLocalBox.Name = "deliveryUseLocalBox";
            this.deliveryUseLocalBox.Size = new System.Drawing.Size(246, 17);
            this.deliveryUseLocalBox.TabIndex = 3;
            this.deliveryUseLocalBox.Text = "Beállítások alkalmazása csak ezen a kliensen.";
            this.deliveryUseLocalBox.UseVisualStyleBackColor = true;
            // 
            // optionsStockPanel
            // 
            this.optionsStockPanel.Controls.Add(this.customGroupBox13);
            this.optionsStockPanel.Controls.Add(this.customGroupBox14);
            this.optionsStockPanel.Controls.Add(this.customGroupBox12);
            this.optionsStockPanel.Controls.Add(this.receivedocPreviewBtn);
            this.optionsStockPanel.Controls.Add(this.receivedocUseLocalBox);
            this.optionsStockPanel.Location = new System.Drawing.Point(163, 65);
            this.optionsStockPanel.Name = "optionsStockPanel";
            this.optionsStockPanel.Size = new System.Drawing.Size(672, 387);
            this.optionsStockPanel.TabIndex = 10;
            this.optionsStockPanel.Visible = false;
            // 
            // receivedocPreviewBtn
            // 
            this.receivedocPreviewBtn.Image = global::Szamlazo.Properties.Resources.publish16;
            this.receivedocPreviewBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.receivedocPreviewBtn.Location = new System.Drawing.Point(541, 353);
            this.receivedocPreviewBtn.Name = "receivedocPreviewBtn";
            this.receivedocPreviewBtn.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.receivedocPreviewBtn.Size = new System.Drawing.Size(125, 26);
            this.receivedocPreviewBtn.TabIndex = 4;
            this.receivedocPreviewBtn.Text = "Dokumentum minta";
            this.receivedocPreviewBtn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.receivedocPreviewBtn.UseVisualStyleBackColor = true;
            this.receivedocPreviewBtn.Click += new System.EventHandler(this.previewReceivedocBtn_Click);
            // 
            // receivedocUseLocalBox
            // 
            this.receivedocUseLocalBox.AutoSize = true;
            this.receivedocUseLocalBox.Location = new System.Drawing.Point(12, 359);
            this.receivedocUseLocalBox.Name = "receivedocUseLocalBox";
            this.receivedocUseLocalBox.Size = new System.Drawing.Size(246, 17);
            this.receivedocUseLocalBox.TabIndex = 3;
            this.receivedocUseLocalBox.Text = "Beállítások alkalmazása csak ezen a kliensen.";
            this.receivedocUseLocalBox.UseVisualStyleBackColor = true;
            // 
            // optionsTree
            // 
            this.optionsTree.FullRowSelect = true;
            this.optionsTree.HideSelection = false;
            this.optionsTree.HotTracking = true;
            this.optionsTree.Location = new System.Drawing.Point(2, 67);
            this.optionsTree.Name = "optionsTree";
            treeNode42.Name = "business";
            treeNode42.Text = "Cégadatok";
            treeNode43.Name = "nav";
            treeNode43.Text = "NAV adatkapcsolat";
            treeNode44.Name = "cashreg";
            treeNode44.Text = "Pénztár";
            treeNode45.Name = "invoice";
            treeNode45.Text = "Számla";
            treeNode46.Name = "transport";
            treeNode46.Text = "Szállítólevél";
            treeNode47.Name = "stock";
            treeNode47.Text = "Bevételi bizonylat";
            treeNode48.Name = "offer";
            treeNode48.Text = "Árajánlat";
            treeNode49.Name = "proforma";
            treeNode49.Text = "Díjbekérő";
            treeNode50.Name = "print";
            treeNode50.Text = "Nyomtatás";
            treeNode51.Name = "documentsender";
            treeNode51.Text = "E-mail (számlalevél)";
            treeNode52.Name = "documentsender2";
            treeNode52.Text = "E-mail (fizetési emlékeztető)";
            treeNode53.Name = "license";
            treeNode53.Text = "Licenc";
            treeNode54.Name = "database";
            treeNode54.Text = "Adatbázis";
            treeNode55.Name = "contact";
            treeNode55.Text = "Kapcsolat";
            this.optionsTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode42,
            treeNode43,
            treeNode44,
            treeNode50,
            treeNode51,
            treeNode52,
            treeNode53,
            treeNode54,
            treeNode55});
            this.optionsTree.Size = new System.Drawing.Size(159, 387);
            this.optionsTree.TabIndex = 1;
            this.optionsTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.optionsTree_AfterSelect);
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = global::Szamlazo.Properties.Resources.header;
            this.panel3.Controls.Add(this.formTitle);
            this.panel3.Controls.Add(this.formTitleLabel2);
            this.panel3.Controls.Add(this.formLogo);
            this.panel3.Controls.Add(this.formSubTitle);
            this.panel3.Controls.Add(this.helpBtn);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(6);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(835, 65);
            this.panel3.TabIndex = 2;
            // 
            // formTitle
            // 
            this.formTitle.AutoSize = true;
            this.formTitle.BackColor = System.Drawing.Color.Transparent;
            this.formTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitle.Location = new System.Drawing.Point(54, 21);
            this.formTitle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.formTitle.Name = "formTitle";
            this.formTitle.Size = new System.Drawing.Size(109, 24);
            this.formTitle.TabIndex = 11;
            this.formTitle.Text = "Beállítások";
            // 
            // formTitleLabel2
            // 
            this.formTitleLabel2.AutoSize = true;
            this.formTitleLabel2.BackColor = System.Drawing.Color.Transparent;
            this.formTitleLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formTitleLabel2.Location = new System.Drawing.Point(163, 21);
            this.formTitleLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.formTitleLabel2.Name = "formTitleLabel2";
            this.formTitleLabel2.Size = new System.Drawing.Size(15, 24);
            this.formTitleLabel2.TabIndex = 13;
            this.formTitleLabel2.Text = "/";
            // 
            // formLogo
            // 
            this.formLogo.BackColor = System.Drawing.Color.Transparent;
            this.formLogo.Image = global::Szamlazo.Properties.Resources.settings32;
            this.formLogo.Location = new System.Drawing.Point(15, 17);
            this.formLogo.Name = "formLogo";
            this.formLogo.Size = new System.Drawing.Size(32, 32);
            this.formLogo.TabIndex = 10;
            this.formLogo.TabStop = false;
            // 
            // formSubTitle
            // 
            this.formSubTitle.AutoSize = true;
            this.formSubTitle.BackColor = System.Drawing.Color.Transparent;
            this.formSubTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.formSubTitle.Location = new System.Drawing.Point(178, 21);
            this.formSubTitle.Margin = new System.Windows.Forms.Padding(0);
            this.formSubTitle.Name = "formSubTitle";
            this.formSubTitle.Size = new System.Drawing.Size(100, 24);
            this.formSubTitle.TabIndex = 12;
            this.formSubTitle.Text = "Cégadatok";
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Szamlazo.Properties.Resources.footer60;
            this.panel1.Controls.Add(this.saveButton);
            this.panel1.Controls.Add(this.abortBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 456);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(835, 60);
            this.panel1.TabIndex = 0;
            // 
            // optionsContactPanel
            // 
            this.optionsContactPanel.Controls.Add(this.customGroupBox27);
            this.optionsContactPanel.Location = new System.Drawing.Point(163, 67);
            this.optionsContactPanel.Name = "optionsContactPanel";
            this.optionsContactPanel.Size = new System.Drawing.Size(672, 387);
            this.optionsContactPanel.TabIndex = 39;
            this.optionsContactPanel.Visible = false;
            // 
            // customGroupBox27
            // 
            this.customGroupBox27.Caption = "Kapcsolat";
            this.customGroupBox27.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox27.Controls.Add(this.label138);
            this.customGroupBox27.Controls.Add(this.label137);
            this.customGroupBox27.Controls.Add(this.label136);
            this.customGroupBox27.Controls.Add(this.contactEmailBox);
            this.customGroupBox27.Controls.Add(this.contactPhoneBox);
            this.customGroupBox27.Location = new System.Drawing.Point(3, 3);
            this.customGroupBox27.Name = "customGroupBox27";
            this.customGroupBox27.Padding = new System.Windows.Forms.Padding(3);
            this.customGroupBox27.Size = new System.Drawing.Size(665, 381);
            this.customGroupBox27.TabIndex = 7;
            // 
            // label138
            // 
            this.label138.Location = new System.Drawing.Point(14, 24);
            this.label138.Name = "label138";
            this.label138.Size = new System.Drawing.Size(641, 34);
            this.label138.TabIndex = 4;
            this.label138.Text = resources.GetString("label138.Text");
            // 
            // label137
            // 
            this.label137.AutoSize = true;
            this.label137.Location = new System.Drawing.Point(16, 95);
            this.label137.Name = "label137";
            this.label137.Size = new System.Drawing.Size(46, 13);
            this.label137.TabIndex = 3;
            this.label137.Text = "Telefon:";
            // 
            // label136
            // 
            this.label136.AutoSize = true;
            this.label136.Location = new System.Drawing.Point(16, 69);
            this.label136.Name = "label136";
            this.label136.Size = new System.Drawing.Size(38, 13);
            this.label136.TabIndex = 2;
            this.label136.Text = "E-mail:";
            // 
            // contactEmailBox
            // 
            this.contactEmailBox.Location = new System.Drawing.Point(71, 66);
            this.contactEmailBox.Name = "contactEmailBox";
            this.contactEmailBox.Size = new System.Drawing.Size(130, 20);
            this.contactEmailBox.TabIndex = 0;
            // 
            // contactPhoneBox
            // 
            this.contactPhoneBox.Location = new System.Drawing.Point(71, 92);
            this.contactPhoneBox.Name = "contactPhoneBox";
            this.contactPhoneBox.Size = new System.Drawing.Size(130, 20);
            this.contactPhoneBox.TabIndex = 1;
            // 
            // customGroupBox19
            // 
            this.customGroupBox19.Caption = "Pénztár";
            this.customGroupBox19.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox19.Controls.Add(this.autoCashregBox);
            this.customGroupBox19.Location = new System.Drawing.Point(3, 3);
            this.customGroupBox19.Name = "customGroupBox19";
            this.customGroupBox19.Padding = new System.Windows.Forms.Padding(3);
            this.customGroupBox19.Size = new System.Drawing.Size(665, 381);
            this.customGroupBox19.TabIndex = 7;
            // 
            // autoCashregBox
            // 
            this.autoCashregBox.AutoSize = true;
            this.autoCashregBox.Location = new System.Drawing.Point(13, 23);
            this.autoCashregBox.Name = "autoCashregBox";
            this.autoCashregBox.Size = new System.Drawing.Size(446, 17);
            this.autoCashregBox.TabIndex = 5;
            this.autoCashregBox.Text = "Készpénzes számlák lezárásakor a program automatikusan generáljon pénztár bizonyla" +
    "tot";
            this.autoCashregBox.UseVisualStyleBackColor = true;
            // 
            // customGroupBox26
            // 
            this.customGroupBox26.Caption = "E-mail küldés";
            this.customGroupBox26.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.customGroupBox26.Controls.Add(this.documentSenderMessageBox2);
            this.customGroupBox26.Controls.Add(this.documentSenderSubjectBox2);
            this.customGroupBox26.Controls.Add(this.label28);
            this.customGroupBox26.Controls.Add(this.label30);
            this.customGroupBox26.Controls.Add(this.label135);
            this.customGroupBox26.Location = new System.Drawing.Point(3, 3);
            this.customGroupBox26.Name = "customGroupBox26";
            this.customGroupBox26.Padding = new System.Windows.Forms.Padding(3);
            this.customGroupBox26.Size = new System.Drawing.Size(665, 381);
            this.customGroupBox26.TabIndex = 14;
            // 
            // documentSenderMessageBox2
            // 
            this.documentSenderMessageBox2.Location = new System.Drawing.Point(19, 121);
            this.documentSenderMessageBox2.Multiline = true;
            this.documentSenderMessageBox2.Name = "documentSenderMessageBox2";
            this.documentSenderMessageBox2.Size = new System.Drawing.Size(625, 234);
            this.documentSenderMessageBox2.TabIndex = 4;
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }

        #endregion
    }
}

/*
 * Declares the controls and state of a settings window split into fourteen option pages, plus the
 * property that switches between those pages. ActivePanel maps a short text key to one page Panel,
 * hides every page, shows the chosen one and sets formSubTitle to a matching heading. Most fields
 * are WinForms controls. Many come in one identical set per document kind (invoice, delivery,
 * receivedoc, priceoffer, proforma): margins, copies, prefix, logo, seller-detail check boxes,
 * bank selection, preview and footer buttons. Plain fields alongside them hold footer texts,
 * database connection values and change flags.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Windows.Forms;
using AutoUpdaterDotNET;

namespace Szamlazo
{
    public partial class optionsForm : ExtendedForm
    {

        /// <summary>
        /// isValid, saved, serialchanged and dbchanged are the form's bool flags. isValid gets
        /// false from the language default and the other three are set to false explicitly, so all
        /// four begin false.
        /// </summary>
        private bool isValid;
        /// <summary>
        /// Holds one footer text per document kind, matching the five *FootinfoBtn buttons declared
        /// further down. Being reference-type fields, these start null rather than empty until
        /// something assigns them.
        /// </summary>
        string invoiceFootinfo;
        string deliveryFootinfo;
        string receivedocFootinfo;
        string priceofferFootinfo;
        string proformaFootinfo;


        /// <summary>
        /// Database connection settings are kept as separate fields. dbtype and dbport start at 0,
        /// the strings start null and dbadvanced starts false, so anything reading them before they
        /// are filled sees these defaults rather than an exception.
        /// </summary>
        int dbtype;
        string dbhost;
        int dbport;
        bool dbadvanced;
        string dbuser;
        string dbpass;
        string dbname;

        private bool saved = false;



        /// <summary>
        /// Kept as a string next to the db* connection fields; like the other string fields it is
        /// null until assigned.
        /// </summary>
        string connectionHash;

        private bool serialchanged = false;
        private bool dbchanged = false;

        /// <summary>
        /// In the usual WinForms designer pattern, this container collects non-visual components
        /// for disposal together with the form. Examples here are the ToolTip, ContextMenuStrip and
        /// ImageList fields.
        /// </summary>
        private IContainer components;
        private Panel panel1;
        /// <summary>
        /// Company-data inputs follow. Several values use more than one control each, such as
        /// taxnumBox1 to taxnumBox3 and ban1Box to ban3Box, so code handling one of these values
        /// has to handle every control in its group.
        /// </summary>
        private TextBox taxnumBox3;
        private TextBox taxnumBox2;
        private TextBox ban3Box;
        private TextBox ban2Box;
        private Label label17;
        private Label label16;
        private TextBox swiftBox;
        private TextBox ibanBox;
        private Label label15;
        private TextBox ban1Box;
        private Label label14;
        private TextBox bankBox;
        private Label label13;
        private Label label12;
        private TextBox taxnum2Box;
        private TextBox permBox;
        private Label label11;
        private TextBox taxnumBox1;
        private ComboBox countryBox;
        private Label label10;
        private Label label9;
        private Label label8;
        private ExtendedTextBox addressBox;
        private TextBox cityBox;
        private TextBox areaBox;
        private Label label7;
        private Label label6;
        private Label label5;
        private TextBox mailBox;
        private TextBox faxBox;
        private Label label4;
        private TextBox phoneBox;
        private Label label18;
        private TextBox nameBox;
        /// <summary>
        /// Two separate ToolTip instances, errorToolTip here and infoToolTip further down, so each
        /// keeps its own settings and text independently.
        /// </summary>
        private ToolTip errorToolTip;
        private RichTextBox richTextBox1;
        private Button invoicePreviewBtn;
        private CheckBox invoiceUseLocalBox;
        private RichTextBox richTextBox3;
        private CheckBox receivedocUseLocalBox;
        private Button receivedocPreviewBtn;
        private CheckBox kataCheckBox;
        private ToolTip infoToolTip;
        private Panel panel3;
        private SmallControlButton saveButton;
        private SmallControlButton abortBtn;
        private HeaderButton helpBtn;
        private Label formTitle;
        private Label formTitleLabel2;
        private PictureBox formLogo;
        private Label formSubTitle;
        private CustomGroupBox customGroupBox4;
        private CustomGroupBox customGroupBox3;
        private CustomGroupBox customGroupBox2;
        private Label label41;
        private TextBox eutaxnumBox;
        private CustomGroupBox customGroupBox1;
        private Button invoiceFootinfoBtn;
        /// <summary>
        /// Start of the invoice print settings: copies, prefix, four margins, logo controls and the
        /// seller and bank choices. The delivery, receivedoc, priceoffer and proforma groups below
        /// repeat this set with their own prefixes. A change to one kind's handling usually has a
        /// counterpart in the other four.
        /// </summary>
        private NumericUpDown invoiceCopiesBox;
        private Label label21;
        private CustomGroupBox customGroupBox5;
        /// <summary>
        /// The four page margins are separate NumericUpDown controls (top, bottom, left, right).
        /// Each of the other four document kinds declares the same quartet under its own prefix.
        /// </summary>
        private NumericUpDown invoiceLeftMargin;
        private NumericUpDown invoiceRightMargin;
        private NumericUpDown invoiceBottomMargin;
        private Label label22;
        private Label label24;
        private Label label23;
        private NumericUpDown invoiceTopMargin;
        private Label label25;
        private CustomGroupBox customGroupBox6;
        /// <summary>
        /// Logo controls for a document kind: a bordered PictureBox, a position ComboBox, and add
        /// and delete buttons. A LogoToAllBtn button also appears for each kind.
        /// </summary>
        private Panel invoiceLogoBorder;
        private PictureBox invoiceLogoBox;
        private ComboBox invoiceLogoPositionBox;
        private Label label31;
        private Button invoiceDelLogoBtn;
        private Button invoiceAddLogoBtn;
        private CheckBox priceofferUseLocalBox;
        private Button priceofferPreviewBtn;
        private CustomGroupBox customGroupBox10;
        private Panel panel5;
        private PictureBox deliveryLogoBox;
        private ComboBox deliveryLogoPositionBox;
        private Label label48;
        private Button deliveryDelLogoBtn;
        private Button deliveryAddLogoBtn;
        private CustomGroupBox customGroupBox11;
        private NumericUpDown deliveryLeftMargin;
        private NumericUpDown deliveryRightMargin;
        private NumericUpDown deliveryBottomMargin;
        private Label label49;
        private Label label50;
        private Label label51;
        private NumericUpDown deliveryTopMargin;
        private Label label52;
        private CheckBox deliveryUseLocalBox;
        private Button deliveryPreviewBtn;
        private CustomGroupBox customGroupBox16;
        private CustomGroupBox customGroupBox17;
        private Label label40;
        private Button newSerialBtn;
        private Label serialDateLabel;
        private Label label33;
        private Label label32;
        private TextBox serialBox;
        private CustomGroupBox customGroupBox18;
        private Label mysqlPortLabel;
        private Label mysqlHostLabel;
        private Label mysqlPortLabelName;
        private Button DBchangeBtn;
        private Label mysqlHostLabelName;
        private Label DBtypeLabel;
        private Label label1;
        /// <summary>
        /// Each document kind has its own ContextMenuStrip with exactly two items, named forintos
        /// and devizás. The receivedoc, priceoffer, deliverynote and proforma menus repeat this
        /// pair.
        /// </summary>
        private ContextMenuStrip invoiceContextMenuStrip;
        private ToolStripMenuItem forintosInvoiceToolStripMenuItem;
        private ToolStripMenuItem devizásInvoiceToolStripMenuItem;
        private ContextMenuStrip receivedocContextMenuStrip;
        private ToolStripMenuItem forintosReceivedocToolStripMenuItem;
        private ToolStripMenuItem devizásReceivedocToolStripMenuItem1;
        private ContextMenuStrip priceofferContextMenuStrip;
        private ToolStripMenuItem forintosPriceofferToolStripMenuItem1;
        private ToolStripMenuItem devizásPriceofferToolStripMenuItem2;
        private ContextMenuStrip deliverynoteContextMenuStrip;
        private ToolStripMenuItem forintosDeliverynoteToolStripMenuItem2;
        private ToolStripMenuItem devizásDeliverynoteToolStripMenuItem3;
        private Label invoicePrefixLabel;
        private TextBox invoicePrefixBox;
        /// <summary>
        /// A TreeView declared next to the fourteen option page Panels that ActivePanel switches
        /// between.
        /// </summary>
        private TreeView optionsTree;
        private Panel optionsBusinessPanel;
        private Panel optionsPrintPanel;
        private Label label61;
        private Label label60;
        private Label label59;
        private Label label58;
        private Panel optionsInvoicePanel;
        private Panel optionsTransportPanel;
        private Panel optionsStockPanel;
        private Panel optionsOfferPanel;
        private Panel optionsLicensePanel;
        private Panel optionsDatabasePanel;
        private Panel panel6;
        private Panel panel8;
        /// <summary>
        /// Each module row is a Panel holding two PictureBoxes (an icon and a state image) and a
        /// Label. module1Panel to module3Panel follow this layout, and panel12 and panel13 repeat
        /// it with generic names.
        /// </summary>
        private Panel module1Panel;
        private PictureBox module1Icon;
        private PictureBox module1StateImg;
        private Label label62;
        /// <summary>
        /// An ImageList component; like the other non-visual components, it is not placed on a
        /// page.
        /// </summary>
        private ImageList imageList;
        private Panel panel14;
        private Panel panel13;
        private PictureBox pictureBox9;
        private PictureBox pictureBox10;
        private Label label66;
        private Panel panel12;
        private PictureBox pictureBox7;
        private PictureBox pictureBox8;
        private Label label65;
        private Panel module3Panel;
        private PictureBox pictureBox5;
        private PictureBox module3StateImg;
        private Label label64;
        private Panel module2Panel;
        private PictureBox module2Icon;
        private PictureBox module2StateImg;
        private Label label63;
        private Button invoiceLogoToAllBtn;
        private Panel panel9;
        private Label label69;
        private Label label68;
        private Label label67;
        private Label label73;
        private Label label74;
        /// <summary>
        /// Four ComboBoxes per document kind choose a bank and a bank account for the seller and
        /// for the buyer. The same quartet is declared again for delivery, receivedoc, priceoffer
        /// and proforma.
        /// </summary>
        private ComboBox invoiceSellerBankAccountBox;
        private ComboBox invoiceSellerBankBox;
        private ComboBox invoiceBuyerBankAccountBox;
        private Label label71;
        private Label label70;
        private ComboBox invoiceBuyerBankBox;
        private Panel panel15;
        private Panel panel16;
        /// <summary>
        /// Five CheckBoxes per document kind, named for seller phone, fax, email, permnum and
        /// taxnum2. Each of the other kinds declares its own set of five under its prefix.
        /// </summary>
        private CheckBox invoiceSellerTaxnum2Box;
        private CheckBox invoiceSellerPermnumBox;
        private CheckBox invoiceSellerEmailBox;
        private CheckBox invoiceSellerFaxBox;
        private CheckBox invoiceSellerPhoneBox;
        private Button deliveryLogoToAllBtn;
        private Label label76;
        private Label label75;
        private Label label72;
        private Label label56;
        private CustomGroupBox customGroupBox20;
        private Panel panel17;
        private CheckBox deliverySellerTaxnum2Box;
        private CheckBox deliverySellerPermnumBox;
        private CheckBox deliverySellerEmailBox;
        private CheckBox deliverySellerFaxBox;
        private CheckBox deliverySellerPhoneBox;
        private Panel panel18;
        private ComboBox deliveryBuyerBankBox;
        private ComboBox deliverySellerBankBox;
        private ComboBox deliveryBuyerBankAccountBox;
        private ComboBox deliverySellerBankAccountBox;
        private Label label77;
        private Label label78;
        private Panel panel19;
        private Label label79;
        private Label label80;
        private Label label81;
        private Label label82;
        private Label label83;
        private Button deliveryFootinfoBtn;
        private Label deliveryPrefixLabel;
        private TextBox deliveryPrefixBox;
        private NumericUpDown deliveryCopiesBox;
        private Label label85;
        private CustomGroupBox customGroupBox13;
        private Button receivedocLogoToAllBtn;
        private Panel panel2;
        private PictureBox receivedocLogoBox;
        private ComboBox receivedocLogoPositionBox;
        private Label label34;
        private Button receivedocDelLogoBtn;
        private Button receivedocAddLogoBtn;
        private CustomGroupBox customGroupBox14;
        private Label label35;
        private Label label36;
        private Label label37;
        private Label label38;
        private NumericUpDown receivedocLeftMargin;
        private NumericUpDown receivedocRightMargin;
        private NumericUpDown receivedocBottomMargin;
        private Label label39;
        private Label label55;
        private Label label92;
        private NumericUpDown receivedocTopMargin;
        private Label label93;
        private CustomGroupBox customGroupBox12;
        private Panel panel20;
        private CheckBox receivedocSellerTaxnum2Box;
        private CheckBox receivedocSellerPermnumBox;
        private CheckBox receivedocSellerEmailBox;
        private CheckBox receivedocSellerFaxBox;
        private CheckBox receivedocSellerPhoneBox;
        private Panel panel21;
        private ComboBox receivedocBuyerBankBox;
        private ComboBox receivedocSellerBankBox;
        private ComboBox receivedocBuyerBankAccountBox;
        private ComboBox receivedocSellerBankAccountBox;
        private Label label53;
        private Label label54;
        private Panel panel22;
        private Label label84;
        private Label label86;
        private Label label87;
        private Label label88;
        private Label label89;
        private Button receivedocFootinfoBtn;
        private Label receivedocPrefixLabel;
        private TextBox receivedocPrefixBox;
        private NumericUpDown receivedocCopiesBox;
        private Label label91;
        private CustomGroupBox customGroupBox7;
        private Button priceofferLogoToAllBtn;
        private Panel panel4;
        private PictureBox priceofferLogoBox;
        private ComboBox priceofferLogoPositionBox;
        private Label label42;
        private Button priceofferDelLogoBtn;
        private Button priceofferAddLogoBtn;
        private CustomGroupBox customGroupBox8;
        private Panel panel23;
        private CheckBox priceofferSellerTaxnum2Box;
        private CheckBox priceofferSellerPermnumBox;
        private CheckBox priceofferSellerEmailBox;
        private CheckBox priceofferSellerFaxBox;
        private CheckBox priceofferSellerPhoneBox;
        private Panel panel24;
        private ComboBox priceofferBuyerBankBox;
        private ComboBox priceofferSellerBankBox;
        private ComboBox priceofferBuyerBankAccountBox;
        private ComboBox priceofferSellerBankAccountBox;
        private Label label43;
        private Label label44;
        private Panel panel25;
        private Label label45;
        private Label label46;
        private Label label90;
        private Label label94;
        private Label label95;
        private Button priceofferFootinfoBtn;
        private Label priceofferPrefixLabel;
        private TextBox priceofferPrefixBox;
        private NumericUpDown priceofferCopiesBox;
        private Label label97;
        private CustomGroupBox customGroupBox15;
        private Label label98;
        private Label label99;
        private Label label100;
        private Label label101;
        private NumericUpDown priceofferLeftMargin;
        private NumericUpDown priceofferRightMargin;
        private NumericUpDown priceofferBottomMargin;
        private Label label102;
        private Label label103;
        private Label label104;
        private NumericUpDown priceofferTopMargin;
        private Label label105;
        private Panel panel26;
        private RichTextBox richTextBox4;
        private Panel optionsProformaPanel;
        private CustomGroupBox customGroupBox9;
        private Button proformaLogoToAllBtn;
        private Panel panel27;
        private PictureBox proformaLogoBox;
        private ComboBox proformaLogoPositionBox;
        private Label label3;
        private Button proformaDelLogoBtn;
        private Button proformaAddLogoBtn;
        private CustomGroupBox customGroupBox21;
        private Panel panel28;
        private CheckBox proformaSellerTaxnum2Box;
        private CheckBox proformaSellerPermnumBox;
        private CheckBox proformaSellerEmailBox;
        private CheckBox proformaSellerFaxBox;
        private CheckBox proformaSellerPhoneBox;
        private Panel panel29;
        private ComboBox proformaBuyerBankBox;
        private ComboBox proformaSellerBankBox;
        private ComboBox proformaBuyerBankAccountBox;
        private ComboBox proformaSellerBankAccountBox;
        private Label label47;
        private Label label57;
        private Panel panel30;
        private Label label96;
        private Label label106;
        private Label label107;
        private Label label108;
        private Label label109;
        private Button proformaFootinfoBtn;
        private Label proformaPrefixLabel;
        private TextBox proformaPrefixBox;
        private NumericUpDown proformaCopiesBox;
        private Label label111;
        private CustomGroupBox customGroupBox22;
        private Label label112;
        private Label label113;
        private Label label114;
        private Label label115;
        private NumericUpDown proformaLeftMargin;
        private NumericUpDown proformaRightMargin;
        private NumericUpDown proformaBottomMargin;
        private Label label116;
        private Label label117;
        private Label label118;
        private NumericUpDown proformaTopMargin;
        private Label label119;
        private Button proformaPreviewBtn;
        private CheckBox proformaUseLocalBox;
        /// <summary>
        /// ItemStyle ComboBoxes are declared for invoice, priceoffer, proforma and delivery.
        /// </summary>
        private ComboBox invoiceItemStyle;
        private Label label110;
        private ContextMenuStrip proformaContextMenuStrip;
        private ToolStripMenuItem proformaForintos;
        private ToolStripMenuItem proformaDevizás;
        private Label label120;
        private ComboBox priceofferItemStyle;
        private Label label121;
        private ComboBox proformaItemStyle;
        private Label label122;
        private ComboBox deliveryItemStyle;
        /// <summary>
        /// Two e-mail pages each have a subject and a message TextBox. The second page's controls
        /// carry a trailing 2 (documentSenderSubjectBox2, documentSenderMessageBox2), so the two
        /// texts are kept apart.
        /// </summary>
        private Panel optionsDocumentSenderPanel;
        private CustomGroupBox customGroupBox23;
        private TextBox documentSenderMessageBox;
        private TextBox documentSenderSubjectBox;
        private Label label125;
        private Label label124;
        private Label label123;
        private CustomGroupBox customGroupBox24;
        private Label label127;
        private TextBox evnameBox;
        private Label label126;
        private TextBox evnumBox;
        private CheckBox evBox;
        private Button button1;
        private CheckBox aamCheckBox;
        private Panel optionsNavPanel;
        private Label label27;
        private Label label26;
        private TextBox userXmlExchangeKeyBox;
        private TextBox userXmlKeyBox;
        private Label label20;
        private TextBox userTaxNumberBox;
        private Label label19;
        private TextBox userPasswordHashBox;
        private TextBox userLoginBox;
        private Label label2;
        private Label label29;
        private Button encodeUserPassBtn;
        private Label label128;
        private CustomGroupBox customGroupBox25;
        private Panel panel10;
        private RichTextBox richTextBox5;
        private Label minMarginY;
        private Label label129;
        private Label minMarginX;
        private Label label130;
        private Label printerColorLabel;
        private Label label131;
        private Label printerDefaultLabel;
        private Label label132;
        private Label a4supportLabel;
        private Label label133;
        private Label label134;
        /// <summary>
        /// A printer ComboBox next to labels named for the selected printer's properties: A4
        /// support, default state, colour and minimum X and Y margins.
        /// </summary>
        private ComboBox printerBox;
        private Label rdbLabel;
        private TextBox rdbBox;
        private CheckBox peCheckBox;
        private Panel optionsCashregPanel;
        private CustomGroupBox customGroupBox19;
        private CheckBox autoCashregBox;
        private Panel optionsDocumentSender2Panel;
        private CustomGroupBox customGroupBox26;
        private TextBox documentSenderMessageBox2;
        private TextBox documentSenderSubjectBox2;
        private Label label28;
        private Label label30;
        private Label label135;
        private Panel optionsContactPanel;
        private CustomGroupBox customGroupBox27;
        private Label label138;
        private Label label137;
        private Label label136;
        private TextBox contactEmailBox;
        private TextBox contactPhoneBox;

        /// <summary>
        /// Switches the visible option page by key. Reading it returns the key last applied
        /// successfully, which is null until the first valid assignment.
        /// </summary>
        private string ActivePanel
        {
            get
            {
                return activePanel;
            }
            set
            {
                // Assigning the current key again does nothing: the pages are not hidden and shown
                // again and the subtitle is not rewritten. Before any page has been chosen
                // activePanel is null, so assigning null also returns here.
                if (activePanel == value) return;

                // Keys are compared with string ==, which is ordinal and case-sensitive, so "Nav"
                // or " nav" matches no branch and gives null. Example: "stock" fails the first
                // five tests and selects optionsStockPanel.
                Panel targetPanel =
                    value == "business" ? optionsBusinessPanel :
                    value == "nav" ? optionsNavPanel :
                    value == "print" ? optionsPrintPanel :
                    value == "invoice" ? optionsInvoicePanel :
                    value == "transport" ? optionsTransportPanel :
                    value == "stock" ? optionsStockPanel :
                    value == "offer" ? optionsOfferPanel :
                    value == "proforma" ? optionsProformaPanel :
                    value == "license" ? optionsLicensePanel :
                    value == "database" ? optionsDatabasePanel :
                    value == "documentsender" ? optionsDocumentSenderPanel :
                    value == "documentsender2" ? optionsDocumentSender2Panel :
                    value == "cashreg" ? optionsCashregPanel :
                    value == "contact" ? optionsContactPanel :
                    null;

                // An unknown key changes nothing. The current page stays visible, activePanel and
                // formSubTitle keep their old values, and the caller gets no exception.
                if (targetPanel == null) return;

                // Every page is hidden, including the target, and only then is the target shown;
                // calling Show first would let this Hide sequence hide it again. A new page must
                // be added here, to both key chains and as a field, or it can stay visible beside
                // the page that was switched to.
                optionsBusinessPanel.Hide();
                optionsNavPanel.Hide();
                optionsPrintPanel.Hide();
                optionsInvoicePanel.Hide();
                optionsTransportPanel.Hide();
                optionsStockPanel.Hide();
                optionsOfferPanel.Hide();
                optionsProformaPanel.Hide();
                optionsLicensePanel.Hide();
                optionsDatabasePanel.Hide();
                optionsDocumentSenderPanel.Hide();
                optionsDocumentSender2Panel.Hide();
                optionsCashregPanel.Hide();
                optionsContactPanel.Hide();

                // The target is now the only one of the fourteen pages left visible.
                targetPanel.Show();
                // The key is stored only after a successful switch, so the equality check on the
                // next call compares against the page actually shown. Example: with "business"
                // current, assigning "nav" leaves optionsNavPanel as the only visible page, sets
                // activePanel to "nav" and the subtitle to "NAV adatkapcsolat". Assigning "nav"
                // again stops at the equality check.
                activePanel = value;

                // Uses the same fourteen keys as the page lookup above. A key added to the lookup
                // but not here would switch pages correctly but set an empty subtitle through the
                // final fallback.
                formSubTitle.Text =
                    value == "business" ? "Cégadatok" :
                    value == "nav" ? "NAV adatkapcsolat" :
                    value == "print" ? "Nyomtatás" :
                    value == "invoice" ? "Számla" :
                    value == "transport" ? "Szállítólevél" :
                    value == "stock" ? "Bevételezési bizonylat" :
                    value == "offer" ? "Árajánlat" :
                    value == "proforma" ? "Díjbekérő" :
                    value == "license" ? "Licenc" :
                    value == "database" ? "Adatbázis" :
                    value == "documentsender" ? "E-mail (számlalevél)" :
                    value == "documentsender2" ? "E-mail (fizetési emlékeztető)" :
                    value == "cashreg" ? "Pénztár" :
                    value == "contact" ? "Kapcsolat" :
                    "";
            }
        }

        /// <summary>
        /// Backing field for ActivePanel. It starts null, so the first valid key assigned always
        /// passes the equality check and performs a full switch.
        /// </summary>
        private string activePanel;
    }
}

/*
 * Holds the program's shared configuration and session state in static fields, and moves the
 * locally stored part of it to and from config.dat under a given startup path. loadLocalSettings
 * first resets every persisted field to a default, then overlays what the file provides, reading
 * either a tagged key-then-value layout or an older fixed-order one. saveLocalSettings writes only
 * the tagged layout, so one save turns an older file into a tagged one. Logos travel through
 * ImageToBinary and BinaryToImage as length-prefixed byte blocks. Some struct setters refresh the
 * main form's status label, and getAPIAuthCode derives a token from Business.Taxnum and
 * WebAPIAuthCode.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Drawing;

namespace Szamlazo
{
    /// <summary>
    /// Every member is static and process-wide. Apart from the field initializers, the persisted
    /// fields hold meaningful values only after loadLocalSettings has run.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Main form whose updateStatusLabel the userData and penztarData setters call. It must be
        /// assigned before any of those setters runs; otherwise the setter stores the new value and
        /// then throws NullReferenceException.
        /// </summary>
        public static mainForm main;

        public static DataTable Serials;
        /// <summary>
        /// Placed between the braces of the literal in getAPIAuthCode, so any change to it changes
        /// every token that method returns. Starts empty and is not part of config.dat.
        /// </summary>
        public static string WebAPIAuthCode = "";
        public static string Machine = "";
        public static DateTime SerialDate;
        public static Serial Serial;
        /// <summary>
        /// userData is a struct, so Settings.User.Name = x changes this static field in place.
        /// Copying User into a local and setting Name on the local changes only the copy, even
        /// though the status label is still refreshed.
        /// </summary>
        public static userData User;
        /// <summary>
        /// Same struct-copy rule as User: set Nev through Settings.SelectedPenztar itself for the
        /// change to stick.
        /// </summary>
        public static penztarData SelectedPenztar;
        public static bool makeBackup;
        public static DateTime lastmod;
        public static bool AutoCashreg;
        /// <summary>
        /// loadLocalSettings resets this to 0, the value of DatabaseType.LocalFirebird, before
        /// reading config.dat. In the older file layout it is also the file's first Int32. That is
        /// why the tagged layout can use -1 as its marker: none of the constants here are -1.
        /// </summary>
        public static int dbtype;
        // dbtype: 1 = saját MySQL szerver, 2 = távoli adatbázis (kóddal)
        public const int DBT_MYSQL = 1;
        public const int DBT_REMOTEDB = 2;
        /// <summary>
        /// Holds the value 0 next to DBT_MYSQL and DBT_REMOTEDB. dbtype starts at this value when
        /// config.dat does not set it.
        /// </summary>
        public static class DatabaseType
        {
            public const int LocalFirebird = 0;
        }
        public static string sqlcPath;
        /// <summary>
        /// loadLocalSettings defaults the host to localhost and the port to 3306; both layouts of
        /// config.dat can override them.
        /// </summary>
        public static string mysqlHost;
        public static int mysqlPort;
        /// <summary>
        /// Only the tagged config.dat layout stores mysqlAdvanced, mysqlUser, mysqlPassword and
        /// mysqlDatabase. An older-layout file leaves them at the defaults from loadLocalSettings:
        /// false and empty strings.
        /// </summary>
        public static bool mysqlAdvanced;
        public static string mysqlUser;
        public static string mysqlPassword;
        public static string mysqlDatabase;
        /// <summary>
        /// In the older layout this string sits between the invoice block and the receive-document
        /// block; in the tagged layout it is stored under the key rdbConnectionString.
        /// </summary>
        public static string RDBConnectionString;
        /// <summary>
        /// Base URL of the web API calls (licence, mail) and the NAV relay in HTTP.cs, taken from
        /// the SZAMLAZO_API_URL environment variable, e.g. http://127.0.0.1:8765. When it is not
        /// set (null), each call keeps its own fixed host.
        /// </summary>
        public static string APIBaseURL = Environment.GetEnvironmentVariable("SZAMLAZO_API_URL");
        public static string DefaultNavJson;
        public static bool DemoMode = false;
        /// <summary>
        /// Struct field, so the Printer.Name assignments in loadLocalSettings write straight into
        /// it. Its default is the entry of PrintEngine.Printers.List whose IsDefault is true, or an
        /// empty string when there is none.
        /// </summary>
        public static Settings.printerSettings Printer;
        public static Settings.businessSettings Business;
        /// <summary>
        /// Not written to or read from config.dat by this class. Being a struct, it starts with
        /// every flag false.
        /// </summary>
        public static Settings.Modules Module;
        /// <summary>
        /// Base URL of the NAV data-export gateway that navBox2 calls, taken from the
        /// SZAMLAZO_NAV_GATEWAY_URL environment variable, e.g. http://127.0.0.1:8766. When it is
        /// not set (null), navBox2 keeps its fixed host.
        /// </summary>
        public static string NavGatewayURL = Environment.GetEnvironmentVariable("SZAMLAZO_NAV_GATEWAY_URL");
        /// <summary>
        /// These four start as empty strings and are not part of config.dat.
        /// </summary>
        public static string DocumentSender_Subject = "";
        public static string DocumentSender_Message = "";
        public static string DocumentSender2_Subject = "";
        public static string DocumentSender2_Message = "";

        // printing settings
        public static Settings.invoicePrintSettings Invoice = new Settings.invoicePrintSettings();
        /// <summary>
        /// Invoice and the document objects here are created once and never replaced by
        /// loadLocalSettings, which only overwrites their fields. A reference taken before loading
        /// therefore sees the loaded values.
        /// </summary>
        public static Settings.deliveryNotePrintSettings DeliveryNote = new Settings.deliveryNotePrintSettings();
        public static Settings.receiveDocPrintSettings ReceiveDoc = new Settings.receiveDocPrintSettings();
        public static Settings.priceOfferPrintSettings PriceOffer = new Settings.priceOfferPrintSettings();
        public static Settings.proformaPrintSettings Proforma = new Settings.proformaPrintSettings();
        public static Settings.penztarBizPrintSettings PenztarBiz = new Settings.penztarBizPrintSettings();
        public static Settings.penztarJelentesPrintSettings PenztarJelentes = new Settings.penztarJelentesPrintSettings();

        // special settings
        public static Settings.specialSettings Special;

        // user settings struct
        public struct userData
        {
            /// <summary>
            /// The backing fields are private, so LoggedIn, Name and Admin can only change through
            /// setters that refresh the status label. ID, Ident and Password are plain fields and
            /// change with no refresh.
            /// </summary>
            private bool loggedin;
            public int ID;
            public string Ident;
            private string name;
            public string Password;
            private bool admin;

            public bool LoggedIn
            {
                get
                {
                    return this.loggedin;
                }
                set
                {
                    this.loggedin = value;
                    Settings.main.updateStatusLabel();
                }
            }
            public string Name
            {
                get
                {
                    return this.name;
                }
                set
                {
                    this.name = value;
                    Settings.main.updateStatusLabel();
                }
            }
            public bool Admin
            {
                get
                {
                    return this.admin;
                }
                set
                {
                    this.admin = value;
                    Settings.main.updateStatusLabel();
                }
            }
        }

        // cash register settings struct
        public struct penztarData
        {
            /// <summary>
            /// Only Nev is wrapped in a property that refreshes the status label. ID, Penznem,
            /// NyitoEgyenleg, PenztarNaploJel, MunkaNaploJel and Utolso_zaras are plain fields.
            /// </summary>
            public int ID;
            private string nev;
            public string Penznem;
            public double NyitoEgyenleg;
            public string PenztarNaploJel;
            public string MunkaNaploJel;
            public DateTime Utolso_zaras;

            public string Nev
            {
                get
                {
                    return this.nev;
                }
                set
                {
                    this.nev = value;
                    Settings.main.updateStatusLabel();
                }
            }
        }

        /// <summary>
        /// Print layout shared by each stored document kind. In config.dat every field is keyed by
        /// the document prefix plus the field name, for example invoiceCopies or
        /// receiveDocMarginTop. Logo and LogoPosition are the exception: they share one entry.
        /// </summary>
        public class documentPrintSettings
        {
            public Boolean UseLocal;
            /// <summary>
            /// Defaults to 2 for every document kind in loadLocalSettings, and is stored as a plain
            /// Int32 with no range check.
            /// </summary>
            public int Copies;
            public string Prefix;
            public DocumentBankAccountSettings BuyerBankAccount;
            public DocumentBankSettings BuyerBank;
            public DocumentBankAccountSettings SellerBankAccount;
            public DocumentBankSettings SellerBank;
            public Boolean SellerPhone;
            public Boolean SellerFax;
            public Boolean SellerEmail;
            public Boolean SellerPermnum;
            public Boolean SellerTaxnum2;
            public string Footinfo;
            /// <summary>
            /// The four margins default to 1.0 and are stored as 4-byte floats through ReadSingle
            /// and Write(float).
            /// </summary>
            public float MarginLeft;
            public float MarginRight;
            public float MarginTop;
            public float MarginBottom;
            /// <summary>
            /// Null means no logo. saveLocalSettings then writes a byte count of 0, and
            /// loadLocalSettings turns any count of 0 or less back into null.
            /// </summary>
            public Image Logo;
            /// <summary>
            /// Stored directly after the logo bytes, with no key of its own, and written even when
            /// Logo is null.
            /// </summary>
            public int LogoPosition;
        }
        /// <summary>
        /// ItemStyle defaults to 1. It is read from an Int32 key, or from an older boolean key that
        /// maps false to 0 and true to 1.
        /// </summary>
        public class invoicePrintSettings : Settings.documentPrintSettings
        {
            public int ItemStyle;
        }
        public class deliveryNotePrintSettings : Settings.documentPrintSettings
        {
            public int ItemStyle;
        }
        /// <summary>
        /// Has no ItemStyle, and config.dat has no item-style key for receive documents.
        /// </summary>
        public class receiveDocPrintSettings : Settings.documentPrintSettings
        {
            // same as base
        }
        public class priceOfferPrintSettings : Settings.documentPrintSettings
        {
            public int ItemStyle;
        }
        public class proformaPrintSettings : Settings.documentPrintSettings
        {
            public int ItemStyle;
        }
        /// <summary>
        /// This class and penztarJelentesPrintSettings carry no fields and are not read or written
        /// by loadLocalSettings or saveLocalSettings.
        /// </summary>
        public class penztarBizPrintSettings
        {
        }
        public class penztarJelentesPrintSettings
        {
        }

        public struct Modules
        {
            public bool StockControl;
            public bool CashDocument;
            public bool OffersAndProforma;
            public bool PhoneFleet;
            public bool DocumentSender;
        }
        /// <summary>
        /// Not part of config.dat. getAPIAuthCode reads Taxnum from here, so Taxnum must hold at
        /// least 8 characters before that method is called.
        /// </summary>
        public struct businessSettings
        {
            public string Name;
            public string Country;
            public string Areacode;
            public string City;
            public string District;
            public string Address;
            public string Location;
            public string LocationType;
            public string Lot;
            public string Building;
            public string Stairway;
            public string Level;
            public string Door;
            public string Phone;
            public string Email;
            public string Fax;
            public string Taxnum;
            public string Eutaxnum;
            public string Permnum;
            public string Taxnum2;
            public string Bank;
            public string BAN;
            public string IBAN;
            public string SWIFT;
            public Boolean KATA;
            public Boolean AAM;
            public Boolean PE;
            public Boolean EV;
            public string EVNum;
            public string EVName;
            public string NavTechUser;
            public string ContactEmail;
            public string ContactPhone;
        }
        public struct printerSettings
        {
            public string Name;
        }
        /// <summary>
        /// loadLocalSettings resets these values: uploads off, an empty URL and CanMakeBackup true.
        /// They are never stored in or read from config.dat, so each load puts them back to those
        /// defaults.
        /// </summary>
        public struct specialSettings
        {
            public Boolean UploadInvoices;
            public Boolean UploadDeliveryNotes;
            public Boolean UploadPriceOffers;
            public Boolean UploadProformas;
            public Boolean UploadReceiveDocs;
            public string DocumentUploadURL;
            public bool CanMakeBackup;
        }

        /// <summary>
        /// Returns true when config.dat was read through to its end, including a file that ends
        /// early. Returns false on any other exception. In every case the fields hold the defaults
        /// below, overlaid with whatever was read before the stop, so the caller always finds each
        /// persisted field assigned.
        /// </summary>
        public static Boolean loadLocalSettings(string startupPath)
        {
            // Defaults come first, so they survive for any key absent from the file. They also
            // survive for every field an older-layout file does not carry, such as DeliveryNote,
            // PriceOffer and Proforma.
            dbtype = 0;
            mysqlHost = "localhost";
            mysqlPort = 3306;
            mysqlAdvanced = false;
            mysqlPassword = "";
            mysqlUser = "";
            mysqlDatabase = "";
            RDBConnectionString = "";
            // List.Find returns null when no printer has IsDefault set, which leaves the printer
            // name as an empty string rather than null.
            Szamlazo.PrintEngine.Printer pr = Szamlazo.PrintEngine.Printers.List.Find(pri => pri.IsDefault);
            Printer.Name = pr == null ? "" : pr.Name;
            // Strings default to empty rather than null. saveLocalSettings writes Prefix and
            // Footinfo with BinaryWriter.Write(string), which throws on null.
            Invoice.UseLocal = false;
            Invoice.Copies = 2;
            Invoice.Prefix = "";
            // Invoices default to the buyer account OnTransfer and the seller account Always.
            // Delivery notes below default both to Never, which is the only place their defaults
            // differ from the other kinds.
            Invoice.BuyerBankAccount = DocumentBankAccountSettings.OnTransfer;
            Invoice.BuyerBank = DocumentBankSettings.Name;
            Invoice.SellerBankAccount = DocumentBankAccountSettings.Always;
            Invoice.SellerBank = DocumentBankSettings.Name;
            Invoice.SellerPhone = true;
            Invoice.SellerFax = false;
            Invoice.SellerEmail = false;
            Invoice.SellerPermnum = false;
            Invoice.SellerTaxnum2 = false;
            Invoice.ItemStyle = 1;
            Invoice.Footinfo = "";
            Invoice.MarginLeft = 1.0f;
            Invoice.MarginRight = 1.0f;
            Invoice.MarginTop = 1.0f;
            Invoice.MarginBottom = 1.0f;
            Invoice.Logo = null;
            Invoice.LogoPosition = 0;

            // Same fields and defaults as the invoice block, except that both bank-account
            // settings are Never.
            DeliveryNote.UseLocal = false;
            DeliveryNote.Copies = 2;
            DeliveryNote.Prefix = "";
            DeliveryNote.BuyerBankAccount = DocumentBankAccountSettings.Never;
            DeliveryNote.BuyerBank = DocumentBankSettings.Name;
            DeliveryNote.SellerBankAccount = DocumentBankAccountSettings.Never;
            DeliveryNote.SellerBank = DocumentBankSettings.Name;
            DeliveryNote.SellerPhone = true;
            DeliveryNote.SellerFax = false;
            DeliveryNote.SellerEmail = false;
            DeliveryNote.SellerPermnum = false;
            DeliveryNote.SellerTaxnum2 = false;
            DeliveryNote.ItemStyle = 1;
            DeliveryNote.Footinfo = "";
            DeliveryNote.MarginLeft = 1.0f;
            DeliveryNote.MarginRight = 1.0f;
            DeliveryNote.MarginTop = 1.0f;
            DeliveryNote.MarginBottom = 1.0f;
            DeliveryNote.Logo = null;
            DeliveryNote.LogoPosition = 0;

            // Same defaults as the invoice block, minus ItemStyle, which this class lacks.
            ReceiveDoc.UseLocal = false;
            ReceiveDoc.Copies = 2;
            ReceiveDoc.Prefix = "";
            ReceiveDoc.BuyerBankAccount = DocumentBankAccountSettings.OnTransfer;
            ReceiveDoc.BuyerBank = DocumentBankSettings.Name;
            ReceiveDoc.SellerBankAccount = DocumentBankAccountSettings.Always;
            ReceiveDoc.SellerBank = DocumentBankSettings.Name;
            ReceiveDoc.SellerPhone = true;
            ReceiveDoc.SellerFax = false;
            ReceiveDoc.SellerEmail = false;
            ReceiveDoc.SellerPermnum = false;
            ReceiveDoc.SellerTaxnum2 = false;
            ReceiveDoc.Footinfo = "";
            ReceiveDoc.MarginLeft = 1.0f;
            ReceiveDoc.MarginRight = 1.0f;
            ReceiveDoc.MarginTop = 1.0f;
            ReceiveDoc.MarginBottom = 1.0f;
            ReceiveDoc.Logo = null;
            ReceiveDoc.LogoPosition = 0;

            // Price offers and proformas below take exactly the invoice defaults.
            PriceOffer.UseLocal = false;
            PriceOffer.Copies = 2;
            PriceOffer.Prefix = "";
            PriceOffer.BuyerBankAccount = DocumentBankAccountSettings.OnTransfer;
            PriceOffer.BuyerBank = DocumentBankSettings.Name;
            PriceOffer.SellerBankAccount = DocumentBankAccountSettings.Always;
            PriceOffer.SellerBank = DocumentBankSettings.Name;
            PriceOffer.SellerPhone = true;
            PriceOffer.SellerFax = false;
            PriceOffer.SellerEmail = false;
            PriceOffer.SellerPermnum = false;
            PriceOffer.SellerTaxnum2 = false;
            PriceOffer.ItemStyle = 1;
            PriceOffer.Footinfo = "";
            PriceOffer.MarginLeft = 1.0f;
            PriceOffer.MarginRight = 1.0f;
            PriceOffer.MarginTop = 1.0f;
            PriceOffer.MarginBottom = 1.0f;
            PriceOffer.Logo = null;
            PriceOffer.LogoPosition = 0;

            Proforma.UseLocal = false;
            Proforma.Copies = 2;
            Proforma.Prefix = "";
            Proforma.BuyerBankAccount = DocumentBankAccountSettings.OnTransfer;
            Proforma.BuyerBank = DocumentBankSettings.Name;
            Proforma.SellerBankAccount = DocumentBankAccountSettings.Always;
            Proforma.SellerBank = DocumentBankSettings.Name;
            Proforma.SellerPhone = true;
            Proforma.SellerFax = false;
            Proforma.SellerEmail = false;
            Proforma.SellerPermnum = false;
            Proforma.SellerTaxnum2 = false;
            Proforma.ItemStyle = 1;
            Proforma.Footinfo = "";
            Proforma.MarginLeft = 1.0f;
            Proforma.MarginRight = 1.0f;
            Proforma.MarginTop = 1.0f;
            Proforma.MarginBottom = 1.0f;
            Proforma.Logo = null;
            Proforma.LogoPosition = 0;

            // special settings
            Special.UploadInvoices = false;
            // Unlike the document settings, nothing in the file loop below can change these. They
            // keep exactly these values after every load.
            Special.UploadDeliveryNotes = false;
            Special.UploadPriceOffers = false;
            Special.UploadProformas = false;
            Special.UploadReceiveDocs = false;
            Special.DocumentUploadURL = "";
            Special.CanMakeBackup = true;

            // Defaults are already set when this try starts, so a failure anywhere inside only
            // stops the overlay; it never leaves a field unassigned.
            try
            {
                // FileMode.Open throws FileNotFoundException when config.dat is absent. The
                // general handler at the end turns that into false, keeping the defaults.
                using (BinaryReader reader = new BinaryReader(File.Open(startupPath + "\\config.dat", FileMode.Open, FileAccess.Read)))
                {
                    // The first Int32 decides the layout. -1 marks the tagged key/value layout;
                    // any other number is the dbtype of the older fixed-order layout, which has no
                    // keys.
                    int nver = reader.ReadInt32();
                    if (nver == -1)
                    {
                        // Reads key/value pairs until the stream runs out. Hitting the end while
                        // reading the next key raises EndOfStreamException, which is the loop's
                        // normal exit. A file cut off inside a value ends the same way, keeping
                        // every value read before it.
                        try {
                            while (true)
                            {
                                // Each case must read exactly the bytes its writer produced. A key
                                // with no case reads no value, so the next ReadString would start
                                // inside that value and misread everything after it.
                                string variable = reader.ReadString();
                                // Keys are matched exactly and case-sensitively. When a key
                                // appears more than once, the later value overwrites the earlier
                                // one.
                                switch (variable)
                                {
                                    // Reading dbType here overrides the 0 default. The older
                                    // layout below takes dbtype from the file's first Int32
                                    // instead.
                                    case "dbType": dbtype = reader.ReadInt32(); break;
                                    case "mysqlHost": mysqlHost = reader.ReadString(); break;
                                    case "mysqlPort": mysqlPort = reader.ReadInt32(); break;
                                    case "mysqlAdvanced": mysqlAdvanced = reader.ReadBoolean(); break;
                                    case "mysqlUser": mysqlUser = reader.ReadString(); break;
                                    case "mysqlPassword": mysqlPassword = reader.ReadString(); break;
                                    case "mysqlDatabase": mysqlDatabase = reader.ReadString(); break;
                                    case "rdbConnectionString": RDBConnectionString = reader.ReadString(); break;
                                    // Printer is a struct field, so this assignment changes
                                    // Settings.Printer in place.
                                    case "printerName": Printer.Name = reader.ReadString(); break;

                                    case "invoiceUseLocal": Invoice.UseLocal = reader.ReadBoolean(); break;
                                    case "invoiceCopies": Invoice.Copies = reader.ReadInt32(); break;
                                    case "invoicePrefix": Invoice.Prefix = reader.ReadString(); break;
                                    // The Int32 is cast straight to the enum. Any stored number
                                    // becomes an enum value, including numbers no member is
                                    // declared with.
                                    case "invoiceBuyerBankAccount": Invoice.BuyerBankAccount = (DocumentBankAccountSettings)reader.ReadInt32(); break;
                                    case "invoiceBuyerBank": Invoice.BuyerBank = (DocumentBankSettings)reader.ReadInt32(); break;
                                    case "invoiceSellerBankAccount": Invoice.SellerBankAccount = (DocumentBankAccountSettings)reader.ReadInt32(); break;
                                    case "invoiceSellerBank": Invoice.SellerBank = (DocumentBankSettings)reader.ReadInt32(); break;
                                    case "invoiceSellerPhone": Invoice.SellerPhone = reader.ReadBoolean(); break;
                                    case "invoiceSellerFax": Invoice.SellerFax = reader.ReadBoolean(); break;
                                    case "invoiceSellerEmail": Invoice.SellerEmail = reader.ReadBoolean(); break;
                                    case "invoiceSellerPermnum": Invoice.SellerPermnum = reader.ReadBoolean(); break;
                                    case "invoiceSellerTaxnum2": Invoice.SellerTaxnum2 = reader.ReadBoolean(); break;
                                    // Older boolean key: Convert.ToInt32 maps false to 0 and true
                                    // to 1, so it can only yield those two ItemStyle values. If
                                    // invoiceItemStyle also appears, whichever comes later in the
                                    // file wins. saveLocalSettings never writes this key.
                                    case "invoicePrintDiscount": Invoice.ItemStyle = Convert.ToInt32(reader.ReadBoolean()); break;
                                    case "invoiceItemStyle": Invoice.ItemStyle = reader.ReadInt32(); break;
                                    case "invoiceFootinfo": Invoice.Footinfo = reader.ReadString(); break;
                                    // A logo entry is three values in a row: an Int32 byte count,
                                    // that many image bytes, then the LogoPosition Int32. With a
                                    // count of 0, no bytes follow but the position is still read,
                                    // matching what saveLocalSettings writes.
                                    case "invoiceLogo":
                                        // Each logo case uses its own variable name (ix, dx, tx,
                                        // px, bx) because all switch sections share one
                                        // declaration scope in C#. Reusing a name would not
                                        // compile.
                                        int ix = reader.ReadInt32();
                                        if (ix > 0) {
                                            Invoice.Logo = BinaryToImage(reader.ReadBytes(ix));
                                        } else {
                                            Invoice.Logo = null;
                                        }
                                        // Read after the image bytes with no key in between. If
                                        // this read moved before the ReadBytes call, every later
                                        // value would be misaligned.
                                        Invoice.LogoPosition = reader.ReadInt32();
                                        break;
                                    case "invoiceMarginLeft": Invoice.MarginLeft = reader.ReadSingle(); break;
                                    case "invoiceMarginRight": Invoice.MarginRight = reader.ReadSingle(); break;
                                    case "invoiceMarginTop": Invoice.MarginTop = reader.ReadSingle(); break;
                                    case "invoiceMarginBottom": Invoice.MarginBottom = reader.ReadSingle(); break;

                                    // The deliveryNote keys mirror the invoice keys. The older
                                    // boolean key here is deliveryNotePrintPrice rather than a
                                    // PrintDiscount key.
                                    case "deliveryNoteUseLocal": DeliveryNote.UseLocal = reader.ReadBoolean(); break;
                                    case "deliveryNoteCopies": DeliveryNote.Copies = reader.ReadInt32(); break;
                                    case "deliveryNotePrefix": DeliveryNote.Prefix = reader.ReadString(); break;
                                    case "deliveryNoteBuyerBankAccount": DeliveryNote.BuyerBankAccount = (DocumentBankAccountSettings)reader.ReadInt32(); break;
                                    case "deliveryNoteBuyerBank": DeliveryNote.BuyerBank = (DocumentBankSettings)reader.ReadInt32(); break;
                                    case "deliveryNoteSellerBankAccount": DeliveryNote.SellerBankAccount = (DocumentBankAccountSettings)reader.ReadInt32(); break;
                                    case "deliveryNoteSellerBank": DeliveryNote.SellerBank = (DocumentBankSettings)reader.ReadInt32(); break;
                                    case "deliveryNoteSellerPhone": DeliveryNote.SellerPhone = reader.ReadBoolean(); break;
                                    case "deliveryNoteSellerFax": DeliveryNote.SellerFax = reader.ReadBoolean(); break;
                                    case "deliveryNoteSellerEmail": DeliveryNote.SellerEmail = reader.ReadBoolean(); break;
                                    case "deliveryNoteSellerPermnum": DeliveryNote.SellerPermnum = reader.ReadBoolean(); break;
                                    case "deliveryNoteSellerTaxnum2": DeliveryNote.SellerTaxnum2 = reader.ReadBoolean(); break;
                                    // Same false-to-0, true-to-1 mapping as invoicePrintDiscount.
                                    // deliveryNoteItemStyle overrides it when it comes later.
                                    case "deliveryNotePrintPrice": DeliveryNote.ItemStyle = Convert.ToInt32(reader.ReadBoolean()); break;
                                    case "deliveryNoteItemStyle": DeliveryNote.ItemStyle = reader.ReadInt32(); break;
                                    case "deliveryNoteFootinfo": DeliveryNote.Footinfo = reader.ReadString(); break;
                                    case "deliveryNoteLogo":
                                        int dx = reader.ReadInt32();
                                        if (dx > 0) {
                                            DeliveryNote.Logo = BinaryToImage(reader.ReadBytes(dx));
                                        } else {
                                            DeliveryNote.Logo = null;
                                        }
                                        DeliveryNote.LogoPosition = reader.ReadInt32();
                                        break;
                                    case "deliveryNoteMarginLeft": DeliveryNote.MarginLeft = reader.ReadSingle(); break;
                                    case "deliveryNoteMarginRight": DeliveryNote.MarginRight = reader.ReadSingle(); break;
                                    case "deliveryNoteMarginTop": DeliveryNote.MarginTop = reader.ReadSingle(); break;
                                    case "deliveryNoteMarginBottom": DeliveryNote.MarginBottom = reader.ReadSingle(); break;

                                    // receiveDoc keys mirror the invoice keys, except that there
                                    // is no ItemStyle key of either kind.
                                    case "receiveDocUseLocal": ReceiveDoc.UseLocal = reader.ReadBoolean(); break;
                                    case "receiveDocCopies": ReceiveDoc.Copies = reader.ReadInt32(); break;
                                    case "receiveDocPrefix": ReceiveDoc.Prefix = reader.ReadString(); break;
                                    case "receiveDocBuyerBankAccount": ReceiveDoc.BuyerBankAccount = (DocumentBankAccountSettings)reader.ReadInt32(); break;
                                    case "receiveDocBuyerBank": ReceiveDoc.BuyerBank = (DocumentBankSettings)reader.ReadInt32(); break;
                                    case "receiveDocSellerBankAccount": ReceiveDoc.SellerBankAccount = (DocumentBankAccountSettings)reader.ReadInt32(); break;
                                    case "receiveDocSellerBank": ReceiveDoc.SellerBank = (DocumentBankSettings)reader.ReadInt32(); break;
                                    case "receiveDocSellerPhone": ReceiveDoc.SellerPhone = reader.ReadBoolean(); break;
                                    case "receiveDocSellerFax": ReceiveDoc.SellerFax = reader.ReadBoolean(); break;
                                    case "receiveDocSellerEmail": ReceiveDoc.SellerEmail = reader.ReadBoolean(); break;
                                    case "receiveDocSellerPermnum": ReceiveDoc.SellerPermnum = reader.ReadBoolean(); break;
                                    case "receiveDocSellerTaxnum2": ReceiveDoc.SellerTaxnum2 = reader.ReadBoolean(); break;
                                    case "receiveDocFootinfo": ReceiveDoc.Footinfo = reader.ReadString(); break;
                                    case "receiveDocLogo":
                                        int tx = reader.ReadInt32();
                                        if (tx > 0) {
                                            ReceiveDoc.Logo = BinaryToImage(reader.ReadBytes(tx));
                                        } else {
                                            ReceiveDoc.Logo = null;
                                        }
                                        ReceiveDoc.LogoPosition = reader.ReadInt32();
                                        break;
                                    case "receiveDocMarginLeft": ReceiveDoc.MarginLeft = reader.ReadSingle(); break;
                                    case "receiveDocMarginRight": ReceiveDoc.MarginRight = reader.ReadSingle(); break;
                                    case "receiveDocMarginTop": ReceiveDoc.MarginTop = reader.ReadSingle(); break;
                                    case "receiveDocMarginBottom": ReceiveDoc.MarginBottom = reader.ReadSingle(); break;

                                    // priceOffer and proforma keys mirror the invoice keys
                                    // exactly, including the older PrintDiscount boolean.
                                    case "priceOfferUseLocal": PriceOffer.UseLocal = reader.ReadBoolean(); break;
                                    case "priceOfferCopies": PriceOffer.Copies = reader.ReadInt32(); break;
                                    case "priceOfferPrefix": PriceOffer.Prefix = reader.ReadString(); break;
                                    case "priceOfferBuyerBankAccount": PriceOffer.BuyerBankAccount = (DocumentBankAccountSettings)reader.ReadInt32(); break;
                                    case "priceOfferBuyerBank": PriceOffer.BuyerBank = (DocumentBankSettings)reader.ReadInt32(); break;
                                    case "priceOfferSellerBankAccount": PriceOffer.SellerBankAccount = (DocumentBankAccountSettings)reader.ReadInt32(); break;
                                    case "priceOfferSellerBank": PriceOffer.SellerBank = (DocumentBankSettings)reader.ReadInt32(); break;
                                    case "priceOfferSellerPhone": PriceOffer.SellerPhone = reader.ReadBoolean(); break;
                                    case "priceOfferSellerFax": PriceOffer.SellerFax = reader.ReadBoolean(); break;
                                    case "priceOfferSellerEmail": PriceOffer.SellerEmail = reader.ReadBoolean(); break;
                                    case "priceOfferSellerPermnum": PriceOffer.SellerPermnum = reader.ReadBoolean(); break;
                                    case "priceOfferSellerTaxnum2": PriceOffer.SellerTaxnum2 = reader.ReadBoolean(); break;
                                    case "priceOfferPrintDiscount": PriceOffer.ItemStyle = Convert.ToInt32(reader.ReadBoolean()); break;
                                    case "priceOfferItemStyle": PriceOffer.ItemStyle = reader.ReadInt32(); break;
                                    case "priceOfferFootinfo": PriceOffer.Footinfo = reader.ReadString(); break;
                                    case "priceOfferLogo":
                                        int px = reader.ReadInt32();
                                        if (px > 0) {
                                            PriceOffer.Logo = BinaryToImage(reader.ReadBytes(px));
                                        } else {
                                            PriceOffer.Logo = null;
                                        }
                                        PriceOffer.LogoPosition = reader.ReadInt32();
                                        break;
                                    case "priceOfferMarginLeft": PriceOffer.MarginLeft = reader.ReadSingle(); break;
                                    case "priceOfferMarginRight": PriceOffer.MarginRight = reader.ReadSingle(); break;
                                    case "priceOfferMarginTop": PriceOffer.MarginTop = reader.ReadSingle(); break;
                                    case "priceOfferMarginBottom": PriceOffer.MarginBottom = reader.ReadSingle(); break;

                                    case "proformaUseLocal": Proforma.UseLocal = reader.ReadBoolean(); break;
                                    case "proformaCopies": Proforma.Copies = reader.ReadInt32(); break;
                                    case "proformaPrefix": Proforma.Prefix = reader.ReadString(); break;
                                    case "proformaBuyerBankAccount": Proforma.BuyerBankAccount = (DocumentBankAccountSettings)reader.ReadInt32(); break;
                                    case "proformaBuyerBank": Proforma.BuyerBank = (DocumentBankSettings)reader.ReadInt32(); break;
                                    case "proformaSellerBankAccount": Proforma.SellerBankAccount = (DocumentBankAccountSettings)reader.ReadInt32(); break;
                                    case "proformaSellerBank": Proforma.SellerBank = (DocumentBankSettings)reader.ReadInt32(); break;
                                    case "proformaSellerPhone": Proforma.SellerPhone = reader.ReadBoolean(); break;
                                    case "proformaSellerFax": Proforma.SellerFax = reader.ReadBoolean(); break;
                                    case "proformaSellerEmail": Proforma.SellerEmail = reader.ReadBoolean(); break;
                                    case "proformaSellerPermnum": Proforma.SellerPermnum = reader.ReadBoolean(); break;
                                    case "proformaSellerTaxnum2": Proforma.SellerTaxnum2 = reader.ReadBoolean(); break;
                                    case "proformaPrintDiscount": Proforma.ItemStyle = Convert.ToInt32(reader.ReadBoolean()); break;
                                    case "proformaItemStyle": Proforma.ItemStyle = reader.ReadInt32(); break;
                                    case "proformaFootinfo": Proforma.Footinfo = reader.ReadString(); break;
                                    case "proformaLogo":
                                        int bx = reader.ReadInt32();
                                        if (bx > 0) {
                                            Proforma.Logo = BinaryToImage(reader.ReadBytes(bx));
                                        } else {
                                            Proforma.Logo = null;
                                        }
                                        Proforma.LogoPosition = reader.ReadInt32();
                                        break;
                                    case "proformaMarginLeft": Proforma.MarginLeft = reader.ReadSingle(); break;
                                    case "proformaMarginRight": Proforma.MarginRight = reader.ReadSingle(); break;
                                    case "proformaMarginTop": Proforma.MarginTop = reader.ReadSingle(); break;
                                    case "proformaMarginBottom": Proforma.MarginBottom = reader.ReadSingle(); break;
                                }
                            }
                        } catch (EndOfStreamException) {}
                    } else {
                        // Older layout: a fixed order with no keys, holding only the database
                        // type, host and port, printer name, the invoice block,
                        // RDBConnectionString and the receive-document block. Every other field
                        // keeps its default. A file shorter than this order ends in the outer
                        // EndOfStreamException handler, keeping what was read.
                        dbtype = nver;
                        mysqlHost = reader.ReadString();
                        mysqlPort = reader.ReadInt32();
                        Printer.Name = reader.ReadString();

                        // Here the margins follow Footinfo directly, and no Prefix, bank or seller
                        // flags are stored. This order must be kept exactly as it is for existing
                        // older files to load.
                        Invoice.UseLocal = reader.ReadBoolean();
                        Invoice.Copies = reader.ReadInt32();
                        Invoice.Footinfo = reader.ReadString();
                        Invoice.MarginLeft = reader.ReadSingle();
                        Invoice.MarginRight = reader.ReadSingle();
                        Invoice.MarginTop = reader.ReadSingle();
                        Invoice.MarginBottom = reader.ReadSingle();
                        // Same count, bytes and position shape as the tagged logo entries, with a
                        // count of 0 or less meaning no logo.
                        int logosize = reader.ReadInt32();
                        if (logosize > 0)
                        {
                            Invoice.Logo = BinaryToImage(reader.ReadBytes(logosize));
                        }
                        else
                        {
                            Invoice.Logo = null;
                        }
                        Invoice.LogoPosition = reader.ReadInt32();
                        
                        // Sits between the invoice and receive-document blocks, so reading it
                        // anywhere else would shift every later value.
                        RDBConnectionString = reader.ReadString();

                        ReceiveDoc.UseLocal = reader.ReadBoolean();
                        ReceiveDoc.Copies = reader.ReadInt32();
                        ReceiveDoc.Footinfo = reader.ReadString();
                        ReceiveDoc.MarginLeft = reader.ReadSingle();
                        ReceiveDoc.MarginRight = reader.ReadSingle();
                        ReceiveDoc.MarginTop = reader.ReadSingle();
                        ReceiveDoc.MarginBottom = reader.ReadSingle();
                        int recvdoclogosize = reader.ReadInt32();
                        if (recvdoclogosize > 0)
                        {
                            ReceiveDoc.Logo = BinaryToImage(reader.ReadBytes(recvdoclogosize));
                        }
                        else
                        {
                            ReceiveDoc.Logo = null;
                        }
                        // Nothing follows this read in the older layout, so any bytes left after
                        // it are ignored.
                        ReceiveDoc.LogoPosition = reader.ReadInt32();
                    }
                }
                // Reached after either layout completes. The handler below also treats an
                // EndOfStreamException outside the tagged loop as success. That covers an empty
                // file, where even the first Int32 cannot be read, and an older-layout file that
                // stops early.
                return true;
            }
            catch (EndOfStreamException) {
                // ok
                return true;
            }
            catch (Exception)
            {
                // Any other failure returns false, for example a locked file or image bytes that
                // Bitmap cannot decode. Values assigned before the failure stay in place.
                return false;
            }
        }
        /// <summary>
        /// Writes the tagged layout: the -1 marker, then each persisted field as a key string
        /// followed by its value. The reader depends on order only inside logo entries. Returns
        /// false on any exception and true once the file is closed.
        /// </summary>
        public static Boolean saveLocalSettings(string startupPath)
        {
            try
            {
                // FileMode.Create truncates an existing config.dat at once. An exception partway
                // through returns false and leaves a file holding only the entries written so far,
                // which loadLocalSettings would read, keeping defaults for the rest.
                using (BinaryWriter writer = new BinaryWriter(File.Open(startupPath + "\\config.dat", FileMode.Create)))
                {
                    // The -1 marker makes loadLocalSettings use the key/value loop instead of the
                    // fixed older order.
                    writer.Write((int)-1);
                    // BinaryWriter.Write(string) writes a length-prefixed UTF-8 string that
                    // ReadString reads back. A null string throws ArgumentNullException, so every
                    // string written here must be non-null. The empty-string defaults in
                    // loadLocalSettings provide that for the fields it resets.
                    writer.Write("dbType");
                    writer.Write(dbtype);
                    writer.Write("mysqlHost");
                    writer.Write(mysqlHost);
                    writer.Write("mysqlPort");
                    writer.Write(mysqlPort);
                    writer.Write("mysqlAdvanced");
                    writer.Write(mysqlAdvanced);
                    writer.Write("mysqlUser");
                    writer.Write(mysqlUser);
                    writer.Write("mysqlPassword");
                    writer.Write(mysqlPassword);
                    writer.Write("mysqlDatabase");
                    writer.Write(mysqlDatabase);
                    writer.Write("rdbConnectionString");
                    writer.Write(RDBConnectionString);
                    writer.Write("printerName");
                    // Printer.Name is an empty string rather than null after loadLocalSettings
                    // when no default printer exists, so this write does not throw in that case.
                    writer.Write(Printer.Name);

                    writer.Write("invoiceUseLocal");
                    writer.Write(Invoice.UseLocal);
                    writer.Write("invoiceCopies");
                    writer.Write(Invoice.Copies);
                    writer.Write("invoicePrefix");
                    writer.Write(Invoice.Prefix);
                    writer.Write("invoiceBuyerBankAccount");
                    // Enums are written as their Int32 values, matching the casts in
                    // loadLocalSettings.
                    writer.Write((int)Invoice.BuyerBankAccount);
                    writer.Write("invoiceBuyerBank");
                    writer.Write((int)Invoice.BuyerBank);
                    writer.Write("invoiceSellerBankAccount");
                    writer.Write((int)Invoice.SellerBankAccount);
                    writer.Write("invoiceSellerBank");
                    writer.Write((int)Invoice.SellerBank);
                    writer.Write("invoiceSellerPhone");
                    writer.Write(Invoice.SellerPhone);
                    writer.Write("invoiceSellerFax");
                    writer.Write(Invoice.SellerFax);
                    writer.Write("invoiceSellerEmail");
                    writer.Write(Invoice.SellerEmail);
                    writer.Write("invoiceSellerPermnum");
                    writer.Write(Invoice.SellerPermnum);
                    writer.Write("invoiceSellerTaxnum2");
                    writer.Write(Invoice.SellerTaxnum2);
                    // Only the Int32 ItemStyle key is written. The older boolean keys are read but
                    // never produced, so one save replaces them.
                    writer.Write("invoiceItemStyle");
                    writer.Write(Invoice.ItemStyle);
                    writer.Write("invoiceFootinfo");
                    writer.Write(Invoice.Footinfo);
                    writer.Write("invoiceLogo");
                    // A null logo writes only a zero count. Otherwise the JPEG bytes from
                    // ImageToBinary follow their length. Either way LogoPosition comes next,
                    // without a key, as the reader expects.
                    if (Invoice.Logo == null)
                    {
                        writer.Write((int)0);
                    } else
                    {
                        byte[] sendBuf = ImageToBinary(Invoice.Logo);
                        writer.Write(sendBuf.Length);
                        writer.Write(sendBuf);
                    }
                    // Part of the logo entry rather than a separate key; it stays directly after
                    // the image data.
                    writer.Write(Invoice.LogoPosition);
                    writer.Write("invoiceMarginLeft");
                    writer.Write(Invoice.MarginLeft);
                    writer.Write("invoiceMarginRight");
                    writer.Write(Invoice.MarginRight);
                    writer.Write("invoiceMarginTop");
                    writer.Write(Invoice.MarginTop);
                    writer.Write("invoiceMarginBottom");
                    writer.Write(Invoice.MarginBottom);

                    // The delivery-note block has the same shape as the invoice block, including
                    // the keyless LogoPosition after the logo.
                    writer.Write("deliveryNoteUseLocal");
                    writer.Write(DeliveryNote.UseLocal);
                    writer.Write("deliveryNoteCopies");
                    writer.Write(DeliveryNote.Copies);
                    writer.Write("deliveryNotePrefix");
                    writer.Write(DeliveryNote.Prefix);
                    writer.Write("deliveryNoteBuyerBankAccount");
                    writer.Write((int)DeliveryNote.BuyerBankAccount);
                    writer.Write("deliveryNoteBuyerBank");
                    writer.Write((int)DeliveryNote.BuyerBank);
                    writer.Write("deliveryNoteSellerBankAccount");
                    writer.Write((int)DeliveryNote.SellerBankAccount);
                    writer.Write("deliveryNoteSellerBank");
                    writer.Write((int)DeliveryNote.SellerBank);
                    writer.Write("deliveryNoteSellerPhone");
                    writer.Write(DeliveryNote.SellerPhone);
                    writer.Write("deliveryNoteSellerFax");
                    writer.Write(DeliveryNote.SellerFax);
                    writer.Write("deliveryNoteSellerEmail");
                    writer.Write(DeliveryNote.SellerEmail);
                    writer.Write("deliveryNoteSellerPermnum");
                    writer.Write(DeliveryNote.SellerPermnum);
                    writer.Write("deliveryNoteSellerTaxnum2");
                    writer.Write(DeliveryNote.SellerTaxnum2);
                    // Delivery notes save their item style under deliveryNoteItemStyle. The older
                    // deliveryNotePrintPrice key is never written.
                    writer.Write("deliveryNoteItemStyle");
                    writer.Write(DeliveryNote.ItemStyle);
                    writer.Write("deliveryNoteFootinfo");
                    writer.Write(DeliveryNote.Footinfo);
                    writer.Write("deliveryNoteLogo");
                    if (DeliveryNote.Logo == null)
                    {
                        writer.Write((int)0);
                    } else
                    {
                        byte[] sendBuf = ImageToBinary(DeliveryNote.Logo);
                        writer.Write(sendBuf.Length);
                        writer.Write(sendBuf);
                    }
                    writer.Write(DeliveryNote.LogoPosition);
                    writer.Write("deliveryNoteMarginLeft");
                    writer.Write(DeliveryNote.MarginLeft);
                    writer.Write("deliveryNoteMarginRight");
                    writer.Write(DeliveryNote.MarginRight);
                    writer.Write("deliveryNoteMarginTop");
                    writer.Write(DeliveryNote.MarginTop);
                    writer.Write("deliveryNoteMarginBottom");
                    writer.Write(DeliveryNote.MarginBottom);

                    // The receive-document block has no ItemStyle entry, matching
                    // receiveDocPrintSettings and the reader's key set.
                    writer.Write("receiveDocUseLocal");
                    writer.Write(ReceiveDoc.UseLocal);
                    writer.Write("receiveDocCopies");
                    writer.Write(ReceiveDoc.Copies);
                    writer.Write("receiveDocPrefix");
                    writer.Write(ReceiveDoc.Prefix);
                    writer.Write("receiveDocBuyerBankAccount");
                    writer.Write((int)ReceiveDoc.BuyerBankAccount);
                    writer.Write("receiveDocBuyerBank");
                    writer.Write((int)ReceiveDoc.BuyerBank);
                    writer.Write("receiveDocSellerBankAccount");
                    writer.Write((int)ReceiveDoc.SellerBankAccount);
                    writer.Write("receiveDocSellerBank");
                    writer.Write((int)ReceiveDoc.SellerBank);
                    writer.Write("receiveDocSellerPhone");
                    writer.Write(ReceiveDoc.SellerPhone);
                    writer.Write("receiveDocSellerFax");
                    writer.Write(ReceiveDoc.SellerFax);
                    writer.Write("receiveDocSellerEmail");
                    writer.Write(ReceiveDoc.SellerEmail);
                    writer.Write("receiveDocSellerPermnum");
                    writer.Write(ReceiveDoc.SellerPermnum);
                    writer.Write("receiveDocSellerTaxnum2");
                    writer.Write(ReceiveDoc.SellerTaxnum2);
                    writer.Write("receiveDocFootinfo");
                    writer.Write(ReceiveDoc.Footinfo);
                    writer.Write("receiveDocLogo");
                    if (ReceiveDoc.Logo == null)
                    {
                        writer.Write((int)0);
                    } else
                    {
                        byte[] sendBuf = ImageToBinary(ReceiveDoc.Logo);
                        writer.Write(sendBuf.Length);
                        writer.Write(sendBuf);
                    }
                    writer.Write(ReceiveDoc.LogoPosition);
                    writer.Write("receiveDocMarginLeft");
                    writer.Write(ReceiveDoc.MarginLeft);
                    writer.Write("receiveDocMarginRight");
                    writer.Write(ReceiveDoc.MarginRight);
                    writer.Write("receiveDocMarginTop");
                    writer.Write(ReceiveDoc.MarginTop);
                    writer.Write("receiveDocMarginBottom");
                    writer.Write(ReceiveDoc.MarginBottom);

                    // The price-offer and proforma blocks below repeat the invoice block's keys
                    // under their own prefixes.
                    writer.Write("priceOfferUseLocal");
                    writer.Write(PriceOffer.UseLocal);
                    writer.Write("priceOfferCopies");
                    writer.Write(PriceOffer.Copies);
                    writer.Write("priceOfferPrefix");
                    writer.Write(PriceOffer.Prefix);
                    writer.Write("priceOfferBuyerBankAccount");
                    writer.Write((int)PriceOffer.BuyerBankAccount);
                    writer.Write("priceOfferBuyerBank");
                    writer.Write((int)PriceOffer.BuyerBank);
                    writer.Write("priceOfferSellerBankAccount");
                    writer.Write((int)PriceOffer.SellerBankAccount);
                    writer.Write("priceOfferSellerBank");
                    writer.Write((int)PriceOffer.SellerBank);
                    writer.Write("priceOfferSellerPhone");
                    writer.Write(PriceOffer.SellerPhone);
                    writer.Write("priceOfferSellerFax");
                    writer.Write(PriceOffer.SellerFax);
                    writer.Write("priceOfferSellerEmail");
                    writer.Write(PriceOffer.SellerEmail);
                    writer.Write("priceOfferSellerPermnum");
                    writer.Write(PriceOffer.SellerPermnum);
                    writer.Write("priceOfferSellerTaxnum2");
                    writer.Write(PriceOffer.SellerTaxnum2);
                    writer.Write("priceOfferItemStyle");
                    writer.Write(PriceOffer.ItemStyle);
                    writer.Write("priceOfferFootinfo");
                    writer.Write(PriceOffer.Footinfo);
                    writer.Write("priceOfferLogo");
                    if (PriceOffer.Logo == null)
                    {
                        writer.Write((int)0);
                    } else
                    {
                        byte[] sendBuf = ImageToBinary(PriceOffer.Logo);
                        writer.Write(sendBuf.Length);
                        writer.Write(sendBuf);
                    }
                    writer.Write(PriceOffer.LogoPosition);
                    writer.Write("priceOfferMarginLeft");
                    writer.Write(PriceOffer.MarginLeft);
                    writer.Write("priceOfferMarginRight");
                    writer.Write(PriceOffer.MarginRight);
                    writer.Write("priceOfferMarginTop");
                    writer.Write(PriceOffer.MarginTop);
                    writer.Write("priceOfferMarginBottom");
                    writer.Write(PriceOffer.MarginBottom);

                    writer.Write("proformaUseLocal");
                    writer.Write(Proforma.UseLocal);
                    writer.Write("proformaCopies");
                    writer.Write(Proforma.Copies);
                    writer.Write("proformaPrefix");
                    writer.Write(Proforma.Prefix);
                    writer.Write("proformaBuyerBankAccount");
                    writer.Write((int)Proforma.BuyerBankAccount);
                    writer.Write("proformaBuyerBank");
                    writer.Write((int)Proforma.BuyerBank);
                    writer.Write("proformaSellerBankAccount");
                    writer.Write((int)Proforma.SellerBankAccount);
                    writer.Write("proformaSellerBank");
                    writer.Write((int)Proforma.SellerBank);
                    writer.Write("proformaSellerPhone");
                    writer.Write(Proforma.SellerPhone);
                    writer.Write("proformaSellerFax");
                    writer.Write(Proforma.SellerFax);
                    writer.Write("proformaSellerEmail");
                    writer.Write(Proforma.SellerEmail);
                    writer.Write("proformaSellerPermnum");
                    writer.Write(Proforma.SellerPermnum);
                    writer.Write("proformaSellerTaxnum2");
                    writer.Write(Proforma.SellerTaxnum2);
                    writer.Write("proformaItemStyle");
                    writer.Write(Proforma.ItemStyle);
                    writer.Write("proformaFootinfo");
                    writer.Write(Proforma.Footinfo);
                    writer.Write("proformaLogo");
                    if (Proforma.Logo == null)
                    {
                        writer.Write((int)0);
                    } else
                    {
                        byte[] sendBuf = ImageToBinary(Proforma.Logo);
                        writer.Write(sendBuf.Length);
                        writer.Write(sendBuf);
                    }
                    writer.Write(Proforma.LogoPosition);
                    writer.Write("proformaMarginLeft");
                    writer.Write(Proforma.MarginLeft);
                    writer.Write("proformaMarginRight");
                    writer.Write(Proforma.MarginRight);
                    writer.Write("proformaMarginTop");
                    writer.Write(Proforma.MarginTop);
                    writer.Write("proformaMarginBottom");
                    writer.Write(Proforma.MarginBottom);
                }
            }
            catch (Exception)
            {
                // The file may already be truncated or partly written at this point. Default
                // values are not restored on disk.
                return false;
            }
            // Reached only when the using block finished. Disposing the BinaryWriter has then
            // flushed and closed config.dat.
            return true;
        }

        /// <summary>
        /// Re-encodes the image as JPEG whatever format it came in, so every stored logo is JPEG
        /// data. ToArray returns the stream's contents as a new array. A null image throws, which
        /// is why each caller checks Logo for null first.
        /// </summary>
        public static byte[] ImageToBinary(Image image)
        {
            MemoryStream stream = new MemoryStream();
            // JPEG has no alpha channel, so a logo read back through BinaryToImage carries no
            // transparency from its source image.
            image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
            return stream.ToArray();
        }
        /// <summary>
        /// Builds a Bitmap from the given bytes; Bitmap works out the image format from the data
        /// itself. Bytes that are not a readable image make the constructor throw
        /// ArgumentException, which loadLocalSettings reports as false.
        /// </summary>
        public static Image BinaryToImage(byte[] data)
        {
            // GDI+ needs the source stream to stay open for the Bitmap's lifetime. Disposing
            // memStream while the Bitmap is still in use can break later drawing or saving.
            MemoryStream memStream = new MemoryStream();
            memStream.Write(data, 0, data.Length);
            return new Bitmap(memStream);
        }
        
        /// <summary>
        /// Builds the token from the first 8 characters of Business.Taxnum and WebAPIAuthCode
        /// wrapped in a fixed literal. It encodes that as unpadded Base64, reverses the characters
        /// and swaps the second with the last. Business.Taxnum must be non-null and at least 8
        /// characters long, or this throws before anything is encoded.
        /// </summary>
        public static string getAPIAuthCode()
        {
            // Length example: an 8-character tax prefix, the 11 literal characters and a
            // 10-character WebAPIAuthCode, all ASCII, give a 29-character string. UTF-8 encodes
            // that as 29 bytes. Non-ASCII characters would take more bytes each.
            string res = Business.Taxnum.Substring(0, 8) + "@creative{" + WebAPIAuthCode + "}";
            // 29 bytes make 40 Base64 characters ending in one '=' of padding; TrimEnd removes it,
            // leaving 39. Because all trailing '=' are trimmed, the length can fall one or two
            // characters short of a multiple of 4.
            char[] data = Convert.ToBase64String(Encoding.UTF8.GetBytes(res)).TrimEnd(new char[] { '=' }).ToCharArray();
            // Reversal moves the last Base64 character to index 0 and the first to the final
            // index, before the swap below.
            Array.Reverse(data);
            // Swaps index 1 with the final index: the reversed array abcde becomes aecdb. The
            // input always holds the 8 tax characters plus the literal, so the array is long
            // enough for both indexes.
            char temp = data[1];
            data[1] = data[data.Length - 1];
            data[data.Length - 1] = temp;
            // The same tax number and WebAPIAuthCode always give the same token. Nothing random or
            // time-based enters it.
            return new string(data);
        }
    }
}

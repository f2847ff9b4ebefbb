/*
 * Holds application-wide static values: API and key strings, display labels for units, tax types
 * and payment methods, note templates, EU country names and street types, plus lookup tables
 * filled from binary data files. Each of the three load methods opens one file in the Data folder
 * under the given startup path. It reads fixed-order records until end of stream, fills static
 * collections that other code reads afterwards, and returns true on a clean end of file and false
 * on any other error. The remaining helpers derive a machine identifier, hash an identity and
 * password with SHA-1, and round numbers half away from zero.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace Szamlazo
{
    public static class Constants
    {
        public static string serialCodeKey = "YOUR_SERIAL_CODE_KEY";
        public static string encodeRDBKey = "YOUR_RDB_ENCODE_KEY";
        public static string APIGeneralCode = "YOUR_API_GENERAL_CODE";

        public static string documentSoftwareFooter = "Creative Számla " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major.ToString() + "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString() + "." + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build.ToString() + " - Sample Software Kft. - info@sample-software.example";
        public static string currency = "Ft";

        public static string[] productTypes = { "Áru", "Szolgáltatás" };

        /// <summary>
        /// Maps unit codes (the keys) to Hungarian display labels. Lookups need the exact
        /// upper-case key, because the default dictionary comparer is case-sensitive.
        /// </summary>
        public static Dictionary<string, string> navUnitTypes = new Dictionary<string, string>
        {
            { "PIECE", "Darab" },
            { "KILOGRAM", "Kilogramm" },
            { "TON", "Metrikus tonna" },
            { "KWH", "Kilowatt óra" },
            { "DAY", "Nap" },
            { "HOUR", "Óra" },
            { "MINUTE", "Perc" },
            { "MONTH", "Hónap" },
            { "LITER", "Liter" },
            { "KILOMETER", "Kilométer" },
            { "CUBIC_METER", "Köbméter" },
            { "METER", "Méter" },
            { "LINEAR_METER", "Folyóméter" },
            { "CARTON", "Karton" },
            { "PACK", "Csomag" },
            { "OWN", "Saját mennyiségi egység" },
        };

        /// <summary>
        /// Order matters here: taxTypeNames below pairs each label with an entry of this list by
        /// index. Inserting or reordering entries here moves the labels to other keys.
        /// </summary>
        public static List<string> taxTypes = new List<string>
        {
            "Percentage",
            "Exemption",
            "OutOfScope",
            "DomesticReverseCharge",
            "marginSchemeVat",
            "marginSchemeNoVat",
        };

        /// <summary>
        /// This field must stay below taxTypes, because static field initializers run in textual
        /// order. If it moved above, the index lookups would hit a null list while the type
        /// initializes.
        /// </summary>
        public static Dictionary<string, string> taxTypeNames = new Dictionary<string, string> {
            { taxTypes[0], "Normál %-os áfa" },
            { taxTypes[1], "Adómentes"},
            { taxTypes[2], "Az ÁFA törvény hatályán kívüli"},
            { taxTypes[3], "Belföldi fordított adózás"},
            { taxTypes[4], "Áthárított adót tartalmazó különbözet szerinti adó"},
            { taxTypes[5], "Áthárított adót nem tartalmazó különbözet szerinti adó"},
        };

        public static string[] paymethodTypes = {
            "Átutalás", "Készpénzes",
            "Postai utánvét", "Készpénzátutalási megbízás", "Bankkártya",
            "SZÉP Kártya", "Akkreditív (L/C)"
        };

        /// <summary>
        /// Each key is the note text placed on a document, and each value is a hint on when the
        /// note applies. Two entries have an empty hint.
        /// </summary>
        public static Dictionary<string, string> commentTemplates = new Dictionary<string, string>
        {
            { "A bizonylat közvetített szolgáltatást tartalmaz.", "Feltüntetendő, ha a bizonylat közvetített szolgáltatást tartalmaz." },
            { "Pénzforgalmi elszámolás", "Feltüntetendő, ha az adóalany a pénzforgalmi adózási módot választotta." },
            { "Önszámlázás", "Feltüntetendő, ha a terméket vagy szolgáltatást nem a szállító, hanem a vevő állítja ki." },
            { "Fordított adózás", "Feltüntetendő, ha az értékesített termék vagy szolgáltatás után a vevő az adófizetésre kötelezett. (Fordított ÁFA)" },
            { "Különbözet szerinti szabályozás - utazási irodák", "Feltüntetendő, ha a szállító utazásszervezési szolgáltatást nyújt." },
            { "Különbözet szerinti szabályozás - használt cikkek", "Feltüntetendő, ha a szállító használt ingóságot értékesít." },
            { "Különbözet szerinti szabályozás - műalkotások", "Feltüntetendő, ha a szállító műalkotást értékesít." },
            { "A vevő az ÁFA megfizetésére köteles személy. / The costumer is liable to pay VAT.", "Adómentes közösségi értékesítés, valamint az ÁFA tv. 29/D.§ szerinti Háromszögügylet középső beszerzője." },
            { "Az értékesítés a fordított adózási eljárás alá tartozik. / The supply is subject to the reverse-charge-procedure.", "Áfa tv. 15.§ és 15/A.§ -ba tartozó közösségi szolgáltatásnyújtás." },
            { "Az adóképviselő az ÁFA megfizetésére köteles személy. / The tax representative is liable to pay VAT.", "Feltüntetendő, ha az adóképviselő az ÁFA megfizetésére köteles személy." },
            { "Új közlekedési eszköz közösségen belüli értékesítése. / Intra-Community supply of new means of transport.", "" },
            { "Adómentes értékesítés. / The supply is exempt.", "" },
            { "Árrés-adózás alkalmazása a hatodik irányelv (77/388/EEC) 26a cikke alapján. / The margin scheme is applied under conditions laid down in Article 26a of the Sixth Directive (77/388/EEC).", "Közösségi, különbözet szerint adózás esetében." },
            { "Árrés-adózás alkalmazása a hatodik irányelv (77/388/EEC) 26 cikke alapján. / The margin scheme is applied under conditions laid down in Article 26 of the Sixth Directive (77/388/EEC).", "Közösségi, utazási csomag értékesítésekor." }
        };

        public static Dictionary<string, string> productCommentTemplates = new Dictionary<string, string>
        {

        };
        
        /// <summary>
        /// loadCountries fills this list with only those codes whose record flag is true.
        /// countriesTranslation gets every code with its short name.
        /// </summary>
        public static List<string> countries = new List<string>();
        public static Dictionary<string, string> countriesTranslation = new Dictionary<string, string>();
        /// <summary>
        /// Each record holds two length-prefixed strings (code, then short name) followed by one
        /// boolean byte, in BinaryReader's format. The EndOfStreamException at the end of the file
        /// stops the loop and counts as success. A truncated last record is dropped, because
        /// nothing is added until all three fields are read.
        /// </summary>
        public static bool loadCountries(string startupPath)
        {
          string code = "";
          string shortname = "";
          bool allSuccess;

          try
            {
            using (var binRead = new BinaryReader(File.Open(startupPath + @"\Data\country.dat", FileMode.Open, FileAccess.Read))) {
              while (true) {
                try {
                  code = binRead.ReadString();
                  shortname = binRead.ReadString();
                  if (binRead.ReadBoolean())
                    countries.Add(code);
                  // A repeated code makes Add throw an exception that the inner catch does not
                  // handle, so the method returns false and keeps the earlier records. The same
                  // happens on a second call, because the collections are never cleared.
                  countriesTranslation.Add(code, shortname);
                }
                catch (EndOfStreamException) {
                  allSuccess = true;
                  break;
                }
              }
            }
          }
          catch (Exception ex) {
            // Reached for a missing or locked file as well as for duplicate keys. Entries added
            // before the failure stay in place.
            allSuccess = false;
          }

          return allSuccess;
        }

        /// <summary>
        /// Hungarian country names. A check against this list needs the exact spelling and accents
        /// used here.
        /// </summary>
        public static List<string> EUCountries = new List<string> {
              "Ausztria",
              "Belgium",
              "Bulgária",
              "Ciprus",
              "Csehország",
              "Dánia",
              "Egyesült Királyság",
              "Észtország",
              "Finnország",
              "Franciaország",
              "Görögország",
              "Hollandia",
              "Írország",
              "Lengyelország",
              "Lettország",
              "Litvánia",
              "Luxemburg",
              "Magyarország",
              "Málta",
              "Németország",
              "Olaszország",
              "Portugália",
              "Románia",
              "Spanyolország",
              "Svédország",
              "Szlovákia",
              "Szlovénia"
        };

        /// <summary>
        /// Maps a country code to its IBAN length; loadIbanCodeLengths fills it.
        /// </summary>
        public static Dictionary<string, int> ibanCodeLengths = new Dictionary<string, int>();
        /// <summary>
        /// Each record is a length-prefixed country code followed by a 4-byte little-endian Int32
        /// length. For a repeated code the first record wins and later ones are skipped, so, unlike
        /// loadCountries, duplicates and repeated calls do not make the result false. End of stream
        /// means success, while a missing file or any other read error returns false.
        /// </summary>
        public static bool loadIbanCodeLengths(string startupPath) {
            int codeLength = 0;
            string countryCode = "";
            bool allSuccess;

            try {
                using (var binRead = new BinaryReader(File.Open(startupPath + @"\Data\iban.dat", FileMode.Open, FileAccess.Read))) {
                    while (true) {
                        try {
                            countryCode = binRead.ReadString();
                            codeLength = binRead.ReadInt32();
                            if (!ibanCodeLengths.ContainsKey(countryCode))
                                ibanCodeLengths.Add(countryCode, codeLength);
                        }
                        catch (EndOfStreamException) {
                            allSuccess = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex) {
                allSuccess = false;
            }

            return allSuccess;
        }

        /// <summary>
        /// areaCodes maps a dialing area code to a city, and cityCodes maps a city back to a code.
        /// Each keeps only the first record for a key: a city listed under codes 52 and 53 resolves
        /// to 52 in cityCodes, while both codes point to it in areaCodes.
        /// </summary>
        public static Dictionary<int, string> areaCodes = new Dictionary<int, string>();
        public static Dictionary<string, int> cityCodes = new Dictionary<string, int>();
        /// <summary>
        /// Each record is an Int32 code followed by a length-prefixed city name. End of stream
        /// means success, and any other exception means false.
        /// </summary>
        public static bool loadAreaCodes(string startupPath) {
            int code = 0;
            string city = "";
            bool allSuccess;

            try {
                using (var binRead = new BinaryReader(File.Open(startupPath + @"\Data\area.dat", FileMode.Open, FileAccess.Read))) {
                    while (true) {
                        try {
                            code = binRead.ReadInt32();
                            city = binRead.ReadString();
                            if (!areaCodes.ContainsKey(code))
                                areaCodes.Add(code, city);

                            if (!cityCodes.ContainsKey(city))
                                cityCodes.Add(city, code);
                        }
                        catch (EndOfStreamException) {
                            allSuccess = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex) {
                allSuccess = false;
            }

            return allSuccess;
        }

        /// <summary>
        /// The list starts with an empty string ahead of the alphabetical words, so index 0 holds
        /// no street type.
        /// </summary>
        public static List<string> LocationTypes = new List<string> { 
"",
"akna",
"állomás",
"árok",
"átjáró",
"autóút",
"bánya",
"bányatelep",
"barakképület",
"bejáró",
"bekötőút",
"csapás",
"csárda",
"domb",
"dűlő",
"dűlőút",
"emlékpark",
"erdei  iskola",
"erdészház",
"erdészlak",
"erdő",
"erdősor",
"fasor",
"fasora",
"fok",
"forduló",
"főtér",
"főút",
"gátőrház",
"gátsor",
"határsor",
"határút",
"ház",
"házak",
"hegy",
"híd",
"hídfő",
"kapu",
"kastély",
"kert",
"kilátó",
"kisdűlő",
"kolónia",
"korzó",
"körönd",
"körtér",
"körút",
"körzet",
"köz",
"kunyhó",
"kültelek",
"lakótelep",
"legelő",
"lejáró",
"lejtő",
"lépcső",
"lépcsősor",
"liget",
"major",
"malom",
"mellékköz",
"mélyút",
"oldal",
"park",
"parkja",
"part",
"piac",
"pincesor",
"puszta",
"rakpart",
"rész",
"rét",
"sarok",
"sétány",
"sikátor",
"sor",
"sora",
"sugárút",
"szállás",
"szállások",
"szántó",
"szektor",
"szél",
"szer",
"sziget",
"szőlő",
"szőlőhegy",
"szőlők",
"szőlős",
"tag",
"tanya",
"tanyák",
"tanyasor",
"telep",
"tér",
"tere",
"tető",
"udvar",
"út",
"utca",
"utcája",
"útja",
"útőrház",
"üdülő",
"üdülőpart",
"üdülősor",
"üdülőtelep",
"vadászház",
"vadászlak",
"vár",
"vasútsor",
"villasor",
"völgy",
"zártkert",
"zártkertek",
"zug",
"zsilip"
        };

        /// <summary>
        /// Reads MachineGuid from HKLM\Software\Microsoft\Cryptography, choosing the registry view
        /// that matches the operating system's bitness. This way a 32-bit process on 64-bit Windows
        /// still reads the 64-bit key rather than the redirected one. Any failure, including a null
        /// from OpenSubKey when the key is absent, is swallowed and leaves the empty string. The
        /// result is "" when neither source yields a value.
        /// </summary>
        public static string getMachineID() {
            string MachineIDSaltRegistry = "";

            try {
                MachineIDSaltRegistry = (string)Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? Microsoft.Win32.RegistryView.Registry64 : Microsoft.Win32.RegistryView.Registry32)
                                               .OpenSubKey(@"Software\Microsoft\Cryptography", false)
                                               .GetValue("MachineGuid", "");
            }
            catch (Exception ex) { }
            // Mono's registry has no MachineGuid; on Linux the machine's own ID stands in its place.
            if (MachineIDSaltRegistry == "" && File.Exists("/etc/machine-id"))
                MachineIDSaltRegistry = File.ReadAllText("/etc/machine-id").Trim();

            return MachineIDSaltRegistry;
        }

        /// <summary>
        /// Lower-cases ident with the current culture, appends password, encodes the pair as UTF-16
        /// little-endian and hashes it with SHA-1. BitConverter.ToString writes the 20 hash bytes
        /// as upper-case hex pairs joined by hyphens: 59 characters such as "3F-A0-…". Because of
        /// the lower-casing, "Admin" and "admin" give the same hash for the same password. A null
        /// ident throws.
        /// </summary>
        public static string hashPass(string ident, string password)
        {
            ident = ident.ToLower();
            UnicodeEncoding UE = new UnicodeEncoding();
            SHA1 shaM = SHA1.Create();
            Byte[] hashValue = UE.GetBytes(ident + password);
            String hash = BitConverter.ToString(shaM.ComputeHash(hashValue));
            return hash;
        }

        /// <summary>
        /// Rounds half away from zero, unlike Math.Round's default banker's rounding. For example,
        /// 2.5 gives 3 and -2.5 gives -3, where Math.Round would give 2 and -2.
        /// </summary>
        public static double Round(double num)
        {
            if (num >= 0)
                return Math.Floor(num + 0.5);
            else
                return Math.Ceiling(num - 0.5);
        }

        /// <summary>
        /// Applies the same rule to float. The sum is widened to double for Math.Floor and narrowed
        /// back afterwards.
        /// </summary>
        public static float Round(float num)
        {
            if (num >= 0)
                return (float)Math.Floor(num + 0.5f);
            else
                return (float)Math.Ceiling(num - 0.5f);
        }


      /// <summary>
      /// Scales by 10^digits, rounds to a whole number with the rule above, and scales back. For
      /// example, -0.125 with digits 2 becomes -12.5, then -13, then -0.13. digits should stay
      /// within 0 to 9 so that 10^digits fits in the int. Values whose scaled form is not exact in
      /// binary can land on the other side of the half.
      /// </summary>
      public static double Round(double num, int digits)
        {
            int powerOfTen = (int)Math.Pow(10, digits);
            num *= powerOfTen;
            num = Constants.Round(num);
            num /= powerOfTen;

            return num;
        }

        /// <summary>
        /// Float version of the same steps. The product and the quotient are computed in float, so
        /// precision runs out sooner than in the double version.
        /// </summary>
        public static float Round(float num, int digits)
        {
            int powerOfTen = (int)Math.Pow(10, digits);
            num *= powerOfTen;
            num = Constants.Round(num);
            num /= powerOfTen;

            return num;
        }


    }
}

/*
 * Static helpers shared by the forms: unit-aware number formatting and parsing, DataTable row
 * copying, one-line address building, spelling numbers out in Hungarian words, text measuring,
 * LIKE-pattern escaping and input validation. UnitFormatters.Get chooses one of two shared
 * formatter instances from a unit string, and the same instance both formats and parses, so a
 * displayed value can be read back. ValidityChecker colours a text box and sets its tooltip from a
 * caller-supplied condition. IsValid holds boolean checks for phone numbers, e-mail, tax and bank
 * account numbers, IBAN and SWIFT codes.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Szamlazo
{
    public static class UnitFormatters
    {
        public static UnitFormatter Get(string unit)
        {
            // Only the exact string "p:mp" selects minute/second handling; every other unit, null
            // included, falls through to Standard.
            if (unit == "p:mp")
            {
                return UnitFormatters.MinSec;
            }
            return UnitFormatters.Standard;
        }

        /// <summary>
        /// Neither formatter has fields, so one shared instance of each serves every caller.
        /// </summary>
        public static StandardUnitFormatter Standard = new StandardUnitFormatter();
        public static MinSecUnitFormatter MinSec = new MinSecUnitFormatter();
    }

    public class StandardUnitFormatter : UnitFormatter
    {
        /// <summary>
        /// Precise mode always shows at least two decimals and up to seventeen, e.g. 1.23456 gives
        /// "1.23456"; otherwise the value is rounded to exactly two, giving "1.23".
        /// </summary>
        public string Format(double val, bool precise = false)
        {
            if (precise)
            {
                return String.Format("{0:0.00###############}", val);
            }

            return String.Format("{0:0.00}", val);
        }

        /// <summary>
        /// Parsing uses the current culture; any failure yields 0, so unparsable text and a real
        /// zero look the same to the caller.
        /// </summary>
        public double Parse(string text)
        {
            try
            {
                return double.Parse(text);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }

    public class MinSecUnitFormatter : UnitFormatter
    {
        /// <summary>
        /// The value is a count of minutes: the whole part splits into hours and minutes and the
        /// fraction becomes seconds, e.g. 125.5 gives hours 2, minutes 5, seconds 30, printed
        /// "2:05:30", while 5.25 prints "5:15".
        /// </summary>
        public string Format(double val, bool precise = false)
        {
            int hours = (int)Math.Floor(val) / 60;
            int minutes = (int)Math.Floor(val) % 60;
            double seconds = (val % 1) * 60;

            if (hours > 0)
            {
                return hours.ToString() + ":" + minutes.ToString("00") + ":" + seconds.ToString("00");
            }
            return minutes.ToString() + ":" + seconds.ToString("00");
        }

        public double Parse(string text)
        {
            // Colon-separated parts are read as hours:minutes:seconds, minutes:seconds or plain
            // minutes, and the result is always in minutes, e.g. "2:05:30" gives 120 + 5 + 0.5 =
            // 125.5, the inverse of Format.
            string[] atoms = text.Split(':');
            try
            {
                switch (atoms.Length)
                {
                    case 3:
                        return Convert.ToDouble(atoms[0]) * 60 + Convert.ToDouble(atoms[1]) + Convert.ToDouble(atoms[2]) / 60;
                    case 2:
                        return Convert.ToDouble(atoms[0]) + Convert.ToDouble(atoms[1]) / 60;
                    case 1:
                        return Convert.ToDouble(atoms[0]);
                    default:
                        return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }

    public static class Util
    {
        /// <summary>
        /// Shows the form modally over parent with a wait cursor while it loads, then disposes it
        /// through the using block, so the passed form cannot be reused afterwards.
        /// </summary>
        public static void HandleForm(Form form, Form parent)
        {
            Cursor.Current = Cursors.WaitCursor;
            using (form)
            {
                // A form that is already disposed is not shown but still passes through the rest
                // of the method, so parent is raised and the cursor reset either way.
                if (!form.IsDisposed)
                    form.ShowDialog(parent);
            }
            parent.BringToFront();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The returned row is created from the source table's schema but not added to any table;
        /// the caller must add it. Auto-increment columns are left for the table to fill, so the
        /// copy gets a fresh key.
        /// </summary>
        public static DataRow CopyDataRow(DataRow sourceRow)
        {
            DataRow newRow = sourceRow.Table.NewRow();
            foreach (DataColumn col in sourceRow.Table.Columns)
            {
                if (!col.AutoIncrement)
                    newRow[col.ColumnName] = sourceRow[col.ColumnName];
            }
            return newRow;
        }

        /// <summary>
        /// Clears the target and refills it row by row, matching columns by name; the target must
        /// therefore have a column for every non-auto-increment source column name.
        /// </summary>
        public static void CopyDataTable(DataTable targetTable, DataTable sourceTable)
        {
            targetTable.Rows.Clear();
            foreach (DataRow sourceRow in sourceTable.Rows)
            {
                DataRow newRow = targetTable.NewRow();
                foreach (DataColumn col in sourceTable.Columns)
                {
                    if (!col.AutoIncrement)
                        newRow[col.ColumnName] = sourceRow[col.ColumnName];
                }
                targetTable.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// All parts are trimmed first, so whitespace-only parts count as empty.
        /// </summary>
        public static string CombineAddress(string location, string locationType, string lot, string building, string stairway, string level, string door)
        {
            location = location.Trim();
            locationType = locationType.Trim();
            lot = lot.Trim();
            building = building.Trim();
            stairway = stairway.Trim();
            level = level.Trim();
            door = door.Trim();

            string loc;
            if (!locationType.Equals(""))
                loc = location + " " + locationType;
            else
                loc = location;

            string lo2;
            // Building and stairway decide the separators after the lot, e.g. lot "5", building
            // "A", stairway "2" give "5 A/2"; only building "A" gives "5/A"; neither gives just
            // "5".
            if (!building.Equals("") && !stairway.Equals(""))
                lo2 = lot + " " + building + "/" + stairway;
            else if (!building.Equals("") || !stairway.Equals(""))
                lo2 = lot + "/" + building + stairway;
            else
                lo2 = lot + " ";

            string l2;
            // Level and door are joined with a slash only when both are present, e.g. "3/4";
            // otherwise whichever exists stands alone.
            if (!level.Equals("") && !door.Equals(""))
                l2 = level + "/" + door;
            else
                l2 = level + door;

            // The three pieces are always joined with single spaces, so empty later pieces leave
            // trailing spaces on the result.
            return loc.Trim() + " " + lo2.Trim() + " " + l2.Trim();
        }

        /// <summary>
        /// Spells the rounded absolute value as Hungarian words, capitalised, with a "Mínusz"
        /// prefix for negatives.
        /// </summary>
        public static string WrittenForm(double number)
        {
            string[] ONESDIGIT = { "", "egy", "kettő", "három", "négy", "öt", "hat", "hét", "nyolc", "kilenc" };
            string[] TENSDIGIT = { "", "tizen", "huszon", "harminc", "negyven", "ötven", "hatvan", "hetven", "nyolcvan", "kilencven" };
            string[] TENSDIGIT2 = { "", "tíz", "húsz", "harminc", "negyven", "ötven", "hatvan", "hetven", "nyolcvan", "kilencven" };
            string[] ORDER = { "", "ezer", "millió", "milliárd", "billió", "billiárd", "trillió", "trilliárd", "kvadrillió", "kvadrilliárd", "kvintillió", "kvintilliárd", "szextillió", "szextilliárd" };

            // reverse order the numberstring and convert to charArray.
            char[] chars = Math.Abs(number).ToString("F0").ToCharArray();
            // Reversing puts the ones digit first, so within group i index 3*i is ones, 3*i+1 tens
            // and 3*i+2 hundreds.
            Array.Reverse(chars);
            String rstring = new String(chars);

            string returnString = "";
            int length = rstring.Length;

            // Zero needs its own word because every digit table maps 0 to an empty string.
            if (number == 0)
                return "Nulla";

            // One pass per group of three digits, including a short last group, e.g. four digits
            // give two passes.
            for (int i = 0; i < Math.Ceiling((double)(rstring.Length / (float)3)); i++)
            {
                string str = "";

                str = ONESDIGIT[int.Parse(rstring[3 * i].ToString())] + str;
                if (rstring.Length > 3 * i + 1)
                {
                    // A nonzero ones digit takes the combining tens form ("huszon" before "egy"),
                    // a zero ones digit the standalone form ("húsz").
                    if (rstring[3 * i] != '0')
                        str = TENSDIGIT[int.Parse(rstring[3 * i + 1].ToString())] + str;
                    else
                        str = TENSDIGIT2[int.Parse(rstring[3 * i + 1].ToString())] + str;
                }
                if (rstring.Length > 3 * i + 2 && rstring[3 * i + 2] != '0')
                    str = ONESDIGIT[int.Parse(rstring[3 * i + 2].ToString())] + "száz" + str;

                // An all-zero group adds nothing, not even its order word, e.g. 1000000 yields
                // only "egymillió".
                if (str == "") continue;
                str += (ORDER[i]);
                // Groups above the first are joined with a hyphen unless the group is a lone
                // leading 1, e.g. 2500 gives "kettőezer-ötszáz" but 1500 gives "egyezerötszáz".
                if (returnString == "") returnString = str;
                else if (rstring.Length > 3 * i + 1 || rstring[3 * i] != '1') returnString = (str + "-" + returnString);
                else returnString = (str + returnString);
            }
            // The first letter is uppercased, e.g. 21 returns "Huszonegy".
            returnString = returnString[0].ToString().ToUpper() + returnString.Substring(1);
            if (number < 0)
                return "Mínusz " + returnString;
            else
                return returnString;
        }

        /// <summary>
        /// One off-screen Graphics, created once from a 1x1 bitmap, is reused for every
        /// measurement.
        /// </summary>
        private static Image img = new Bitmap(1, 1);
        private static Graphics gfx = Graphics.FromImage(img);
        /// <summary>
        /// Reports how many characters of text fit into the given area and how many lines they fill
        /// with the given font.
        /// </summary>
        public static void MeasureString(String text, Font font, SizeF size, out int lines, out int chars)
        {
            gfx.MeasureString(text, font, size, StringFormat.GenericDefault, out chars, out lines);
        }

        /// <summary>
        /// Escapes text for a DataColumn LIKE filter: quotes are doubled and brackets, % and * are
        /// wrapped in brackets. The brackets first go to placeholder markers because escaping "["
        /// directly to "[[]" would add a "]" that the next step would escape again.
        /// </summary>
        public static string FormatForLike(string exp)
        {
            return exp.Replace("'", "''")
                      .Replace("[", "::[::")
                      .Replace("]", "::]::")
                      .Replace("::[::", "[[]")
                      .Replace("::]::", "[]]")
                      .Replace("%", "[%]")
                      .Replace("*", "[*]");
        }
    }

    static class ValidityChecker
    {
        /// <summary>
        /// A true condition means invalid: the box turns light orange, shows errormsg as its
        /// tooltip and false is returned. Otherwise the normal background for its read-only state
        /// returns, the tooltip is cleared and true is returned.
        /// </summary>
        public static bool TextBox(TextBox textbox, bool condition, ToolTip tooltip, string errormsg)
        {
            if (condition)
            {
                textbox.BackColor = Color.FromArgb(255, 255, 224, 192);
                tooltip.SetToolTip(textbox, errormsg);
                return false;
            }
            else
            {
                textbox.BackColor = textbox.ReadOnly ? SystemColors.Control : SystemColors.Window;
                tooltip.SetToolTip(textbox, "");
                return true;
            }
        }
        /// <summary>
        /// Same marking as TextBox, for a MaskedTextBox.
        /// </summary>
        public static bool MaskedTextBox(MaskedTextBox textbox, bool condition, ToolTip tooltip, string errormsg)
        {
            if (condition)
            {
                textbox.BackColor = Color.FromArgb(255, 255, 224, 192);
                tooltip.SetToolTip(textbox, errormsg);
                return false;
            }
            else
            {
                textbox.BackColor = textbox.ReadOnly ? SystemColors.Control : SystemColors.Window;
                tooltip.SetToolTip(textbox, "");
                return true;
            }
        }
    }

    static class IsValid
    {
        public static bool Serial(Serial serial)
        {
            return serial.Validity;
        }

        /// <summary>
        /// Any letter rejects the number; at least eight digits are needed, and other characters
        /// such as spaces, "+" or "-" are ignored.
        /// </summary>
        public static bool Phone(string phone)
        {
            int count = 0;
            for (int i = 0; i < phone.Length; ++i)
            {
                if (Char.IsDigit(phone[i]))
                    ++count;
                if (Char.IsLetter(phone[i]))
                    return false;
            }
            if (count < 8)
                return false;

            return true;
        }

        public static bool Email(string mail)
        {
            // The pattern is not anchored, so any text containing something, "@", something, a dot
            // and two more characters passes.
            if (System.Text.RegularExpressions.Regex.IsMatch(mail, "(.+)@(.+)[.](.{2,})"))
                return true;
            return false;
        }

        /// <summary>
        /// Only letters, digits and whitespace are allowed; an empty string passes.
        /// </summary>
        public static bool Areacode(string area)
        {
            for (int i = 0; i < area.Length; ++i)
                if (!Char.IsLetterOrDigit(area[i]) && !Char.IsWhiteSpace(area[i]))
                    return false;
            return true;
        }

        /// <summary>
        /// After removing hyphens the number must be exactly eleven digits, and the eighth digit is
        /// a check digit over the first seven.
        /// </summary>
        public static bool Taxnum(string tax)
        {
        int[] SUM1 = new int[] { 9, 7, 3, 1 };
        int sum;
            tax = tax.Replace("-", "");
            if (tax.Length != 11)
                return false;
            for (int i = 0; i < tax.Length; ++i)
            {
                if (!Char.IsDigit(tax[i]))
                    return false;
            }

            sum = 0;
            // The first seven digits are weighted 9, 7, 3, 1 repeating, e.g. 1234567 sums to 144;
            // the eighth digit must then be (10 - 144 % 10) % 10 = 6.
            for (int i = 0; i < 7; ++i)
                sum += (int.Parse(tax[i].ToString())) * SUM1[i % 4];
            if (int.Parse(tax[7].ToString()) != (10 - ((sum % 10) % 10)) % 10)
                return false;

            return true;
        }

        public static bool BAN(string ban)
        {
        int[] SUM1 = new int[] { 9, 7, 3, 1 };
        int sum;
            // Must be 16 or 24 digits with no separators; hyphens are not removed here, unlike in
            // Taxnum.
            if (ban.Length != 16 && ban.Length != 24)
                return false;
            for (int i = 0; i < ban.Length; ++i)
            {
                if (!Char.IsDigit(ban[i]))
                    return false;
            }

            sum = 0;
            // The first eight digits carry the same weighted check as the tax number.
            for (int i = 0; i < 7; ++i)
                sum += (int.Parse(ban[i].ToString())) * SUM1[i % 4];
            if (int.Parse(ban[7].ToString()) != (10 - ((sum % 10) % 10)) % 10)
                return false;

            sum = 0;
            // The remaining digits except the last are weighted again from 9, since index 8 maps
            // to weight index 0, and the last digit is their check digit.
            for (int i = 8; i < ban.Length - 1; ++i)
                sum += (int.Parse(ban[i].ToString())) * SUM1[i % 4];
            if (int.Parse(ban[ban.Length - 1].ToString()) != (10 - ((sum % 10) % 10)) % 10)
                return false;

            return true;
        }

        public static bool IBAN(string iban)
        {
            // Case, spaces and hyphens are normalised before checking; at least eleven characters
            // remain required.
            iban = iban.ToUpper();
            iban = iban.Replace(" ", "");
            iban = iban.Replace("-", "");
            if (iban.Length < 11)
                return false;
            int codeLength = 0;
            // Countries listed in Constants.ibanCodeLengths must match their length exactly; other
            // country codes skip the length check.
            if (Constants.ibanCodeLengths.TryGetValue(iban.Substring(0, 2), out codeLength))
            {
                if (iban.Length != codeLength)
                    return false;
            }
            try
            {
                // Moving the first four characters to the end and replacing letters A to Z with 10
                // to 35 ((char)(i + 55) is 'A' for i = 10) gives a digit string whose value mod 97
                // must be 1.
                string iban2 = iban.Substring(4) + iban.Substring(0, 4);
                for (int i = 10; i < 36; ++i)
                    iban2 = iban2.Replace(((char)(i + 55)).ToString(), i.ToString());
                int mul = 1, sum = 0;
                // The remainder is built digit by digit from the right with mul holding 10 to the
                // power of the position mod 97, so arbitrarily long numbers never overflow.
                for (int i = iban2.Length - 1; i >= 0; --i)
                {
                    // Any character left that is not a digit makes int.Parse throw, which the
                    // catch turns into false.
                    sum += mul * int.Parse(iban2[i].ToString());
                    mul = mul * 10 % 97;
                }
                if (sum % 97 == 1)
                    return true;
            }
            catch (Exception)
            { }
            return false;
        }

        public static bool SWIFT(string swift)
        {
            // After removing spaces the code must be 8, 11 or 12 characters: six capital letters,
            // two capitals or digits and optionally three or four more.
            swift = swift.Replace(" ", "");
            if (swift.Length != 8 && swift.Length != 11 && swift.Length != 12)
                return false;
            if (!System.Text.RegularExpressions.Regex.IsMatch(swift, "[A-Z]{6}[A-Z0-9]{2}([A-Z0-9]{3,4})?"))
                return false;
            return true;
        }

        public static bool Price(string price)
        {
            double x;
            // Parses with the current culture and accepts magnitudes up to 999,999,999 either way.
            if (!Double.TryParse(price, out x))
                return false;
            if (x > 999999999 || x < -999999999)
                return false;
            return true;
        }

        /// <summary>
        /// Only checks that the text parses as a number; no range limit applies.
        /// </summary>
        public static bool TaxPrice(string price)
        {
            double x;
            if (!Double.TryParse(price, out x))
                return false;
            return true;
        }
    }
}

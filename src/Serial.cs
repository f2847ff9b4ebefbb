/*
 * Decodes and checks a license serial of six dash-joined blocks, and separately a six-block remote
 * connection code. Both rely on the same base-36 helpers: offset36 shifts each character by a key
 * character modulo 36, decode36 reads a base-36 number whose first character is least significant,
 * and makehash returns lowercase MD5 hex. The constructor un-shifts the tax number, expiry and
 * module blocks using the sixth block as key, then recomputes the two check blocks from a hash of
 * the decoded values. Any failure sets valid to false and returns early. Status and
 * ExpirationTimePeriod compare the expiry with today each time they are read.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections;
using System.Security.Cryptography;

namespace Szamlazo
{
    public class Serial
    {
        string serial;
        bool valid;
        string[] blocks;
        /// <summary>
        /// Decoded number of the sixth block. That block's text is also the offset36 key for the
        /// first three blocks, and this number feeds the check hash.
        /// </summary>
        int key;
        string taxnum;
        DateTime expirationDate;
        /// <summary>
        /// Module flags as a binary string, most significant bit first, left-padded to at least 30
        /// characters.
        /// </summary>
        string moduleString;

        public Serial(string serial)
        {
            this.serial = serial;
            // Block lengths must be 8-5-6-5-5-5, using only digits and uppercase letters. A failed
            // match leaves valid false and every other field at its default.
            Regex regExPattern = new Regex("[0-9A-Z]{8}\\-[0-9A-Z]{5}\\-[0-9A-Z]{6}(\\-[0-9A-Z]{5}){3}");

            if (!regExPattern.IsMatch(serial))
            {
                valid = false;
                return;
            }

            blocks = serial.Split('-');

            string encVerString = blocks[5];
            key = (int)decode36(encVerString);

            // Undoing the shift gives the base-36 digits of the tax number. Eight characters can
            // hold values far beyond 11 decimal digits, hence the length check.
            long longTaxnum = decode36(offset36(blocks[0], encVerString, true));
            try
            {
                // Exactly 11 digits are required, and they are split 8-1-2 with dashes, e.g.
                // 12345678901 becomes 12345678-9-01.
                if (longTaxnum.ToString().Length != 11)
                {
                    throw new Exception();
                }
                taxnum = longTaxnum.ToString().Substring(0, 8) + "-" + longTaxnum.ToString().Substring(8, 1) + "-" + longTaxnum.ToString().Substring(9, 2);
                // taxnum is assigned before this check, so a serial that fails here still returns
                // a formatted Taxnum while Validity is false.
                if (!IsValid.Taxnum(longTaxnum.ToString()))
                {
                    throw new Exception();
                }
            }
            catch
            {
                valid = false;
                return;
            }

            // The expiry is an eight-digit yyyyMMdd number. It is cut 4-2-2 and joined with dots
            // for DateTime.Parse.
            int intDate = (int)decode36(offset36(blocks[1], encVerString, true));
            try
            {
                if (intDate.ToString().Length != 8)
                {
                    throw new Exception();
                }

                string stringDate = intDate.ToString().Substring(0, 4) + "." + intDate.ToString().Substring(4, 2) + "." + intDate.ToString().Substring(6, 2);

                // Parse uses the current culture. An impossible month or day throws, and the catch
                // turns that into an invalid serial.
                expirationDate = DateTime.Parse(stringDate);
                if (expirationDate.Year < 2000)
                {
                    throw new Exception();
                }
                if (expirationDate.Year > 2099)
                {
                    throw new Exception();
                }
            }
            catch
            {
                valid = false;
                return;
            }

            long moduleInteger = decode36(offset36(blocks[2], encVerString, true));
            moduleString = Convert.ToString(moduleInteger, 2);
            // Converting to base 2 drops leading zeros, so padding restores fixed bit positions,
            // e.g. 5 becomes 27 zeros followed by 101. Values wider than 30 bits are kept as they
            // are.
            while (moduleString.Length < 30)
            {
                moduleString = "0" + moduleString;
            }

            // The hash input is the decimal strings of all four decoded values, concatenated
            // without separators.
            string verificationHash = makehash(longTaxnum.ToString() + intDate.ToString() + moduleInteger.ToString() + key.ToString());
            // The first ten hex characters are uppercased so offset36 can find them among its
            // symbols. They are then shifted by the two five-character halves of
            // Constants.serialCodeKey and must equal the fourth and fifth blocks exactly.
            string verifyl = offset36(verificationHash.Substring(0, 5).ToUpper(), Constants.serialCodeKey.Substring(0, 5), false);
            string verifyr = offset36(verificationHash.Substring(5, 5).ToUpper(), Constants.serialCodeKey.Substring(5, 5), false);
            if (verifyl != blocks[3] || verifyr != blocks[4])
            {
                valid = false;
                return;
            }

            valid = true;
        }

        public override string ToString()
        {
            return serial.ToString();
        }

        public DateTime ExpirationDate
        {
            get
            {
                return expirationDate;
            }
        }

        public string Taxnum
        {
            get
            {
                return taxnum;
            }
        }

        public bool Validity
        {
            get
            {
                return valid;
            }
        }

        public string Modules
        {
            get
            {
                return moduleString;
            }
        }

        public SerialStatus Status
        {
            get
            {
                // Expiring today still counts as current. With 0 to 21 days left the status is
                // ExpireSoon, and with 22 or more it is Valid.
                if (expirationDate >= DateTime.Today)
                {
                    if (expirationDate.Subtract(DateTime.Today).Days <= 21)
                    {
                        return SerialStatus.ExpireSoon;
                    }
                    else
                    {
                        return SerialStatus.Valid;
                    }
                }
                else
                {
                    return SerialStatus.Expired;
                }
            }
        }

        public int ExpirationTimePeriod
        {
            get
            {
                // Signed whole days left: zero or positive up to expiry, negative afterwards, e.g.
                // expired three days ago gives -3.
                if (expirationDate >= DateTime.Today)
                {
                    return expirationDate.Subtract(DateTime.Today).Days;
                }
                else
                {
                    return -DateTime.Today.Subtract(expirationDate).Days;
                }
            }
        }

        /// <summary>
        /// Shifts each character over the 36 symbols, repeating the key cyclically: encoding adds
        /// the key character's index, decoding subtracts it, and both wrap modulo 36. E.g. encoding
        /// Z (35) with key 2 gives 37-36=1, that is '1'; decoding '1' with '2' gives -1+36=35, that
        /// is Z.
        /// </summary>
        static string offset36(string data, string key, bool decode = false)
        {
            char[] symbolset = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };

            ArrayList symbols = new ArrayList(symbolset);
            char[] keyC = key.ToCharArray();
            char[] dataC = data.ToCharArray();

            for (int i = 0; i < data.Length; i++)
            {
                if (!decode)
                {
                    int sum = symbols.IndexOf(data[i]) + symbols.IndexOf(keyC[i % key.Length]);
                    if (sum > 35)
                    {
                        sum -= 36;
                    }
                    dataC[i] = symbolset[sum];
                }
                else
                {
                    int rem = symbols.IndexOf(data[i]) - symbols.IndexOf(keyC[i % key.Length]);
                    if (rem < 0)
                    {
                        rem += 36;
                    }
                    dataC[i] = symbolset[rem];
                }
            }

            return new string(dataC);
        }

        /// <summary>
        /// Writes the lowest digit first, matching decode36, and always emits exactly length
        /// characters. Higher digits are dropped and short values are padded with '0' on the right,
        /// e.g. 37 gives "11000".
        /// </summary>
        static string base36(long key, int length = 5)
        {
            char[] symbolset = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' };
            char[] data = new char[length];

            for (int i = 0; i < length; i++)
            {
                data[i] = symbolset[key % 36];
                key = key / 36;
            }

            return new string(data);
        }

        static long decode36(string base36)
        {
            ArrayList symbols = new ArrayList(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z' });
            char[] data = base36.ToCharArray();
            long value = 0;

            for (int i = 0; i < data.Length; i++)
            {
                // The weight grows from left to right, so the leftmost character is least
                // significant, e.g. "A1" is 10 + 1*36 = 46.
                value += symbols.IndexOf(data[i]) * (long)Math.Pow(36, i);
            }

            return value;
        }

        /// <summary>
        /// Returns 32 lowercase hex characters of the MD5 of the UTF-8 bytes. Callers take the
        /// first ten characters and uppercase them.
        /// </summary>
        static string makehash(string data)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            MD5CryptoServiceProvider sum = new MD5CryptoServiceProvider();

            bytes = sum.ComputeHash(bytes);

            StringBuilder result = new StringBuilder();

            foreach (byte b in bytes)
                result.Append(b.ToString("x2").ToLower());

            return result.ToString();
        }

        /// <summary>
        /// Blocks 1 and 2 decode, under fixed slices of Constants.encodeRDBKey, into two keys.
        /// Re-encoded with base36, those keys then un-shift block 0 into the user id and block 3
        /// into the port. On failure the outs stay -1, empty and 0.
        /// </summary>
        public static bool validateRDBCode(string connectionHash, out int userid, out string password, out int port)
        {
            Regex regExPattern = new Regex("[0-9A-Z]{5}(\\-[0-9A-Z]{5}){5}");
            userid = -1;
            password = "";
            port = 0;

            string conCode = connectionHash.ToString();
            if (!regExPattern.IsMatch(conCode))
            {
                return false;
            }

            string[] blocks = conCode.Split('-');
            int enkey = (int)decode36(offset36(blocks[1], Constants.encodeRDBKey.Substring(0, 5), true));
            int dekey = (int)decode36(offset36(blocks[2], Constants.encodeRDBKey.Substring(5, 5), true));
            // base36 turns each decoded key back into five symbols for use as an offset36 key, so
            // a key of 0 gives "00000" and leaves its block unchanged.
            int innerUserId = (int)decode36(offset36(blocks[0], base36(enkey), true));
            int innerPort = (int)decode36(offset36(blocks[3], base36(dekey), true));

            // The check works like the serial's: a hash of the four decoded numbers, its first ten
            // characters shifted by further slices of the constant key, compared with blocks 4 and
            // 5.
            string verifyHash = makehash(innerUserId.ToString() + enkey.ToString() + dekey.ToString() + innerPort.ToString());
            string verifyenc = offset36(verifyHash.Substring(0, 5).ToUpper(), Constants.encodeRDBKey.Substring(10, 5), false);
            string verifydec = offset36(verifyHash.Substring(5, 5).ToUpper(), Constants.encodeRDBKey.Substring(15, 5), false);

            if (blocks[4] != verifyenc || blocks[5] != verifydec)
            {
                return false;
            }

            userid = innerUserId;
            port = innerPort;
            // The password depends only on blocks 1 and 2: it is the MD5 hex of both keys'
            // five-character forms joined together.
            password = makehash(base36(enkey) + base36(dekey));
            return true;
        }
    }
}

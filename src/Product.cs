/*
 * Holds one product's data as a value type, from identity and naming through price, tax, discount,
 * quantity and stock settings to NAV JSON.
 */
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using ExcelLibrary.SpreadSheet;
using Szamlazo.DBEngine;

namespace Szamlazo
{
    public struct Product
    {
        public int id;
        public string name;
        public string engname;
        public string code;
        public int type;
        public int subtype;
        public string importnum;
        public string productcodes_json;
        /// <summary>
        /// This is a string here, whereas DBInterface.saveProduct takes unit as an int.
        /// </summary>
        public string unit;
        public double price;
        public string taxname;
        /// <summary>
        /// This is a double here, whereas saveProduct takes tax as an int. The taxname field
        /// carries the name alongside it.
        /// </summary>
        public double tax;
        public double discount;
        public double quantity;
        public int stockType;
        public int factorynums;
        /// <summary>
        /// An array of strings, kept separate from the int field factorynums above.
        /// </summary>
        public string[] factorynumArray;
        public string comment;
        public string group;

        public int kozv_szolg;
        public int eloleg;
        public string nav_json;
    }
}

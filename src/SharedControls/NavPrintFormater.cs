/*
 * Turns a JSON list of key/value pairs into printable text, using the type definitions read from
 * the navdata table. Process fills two static fields, NavTypesIndex (definitions by key) and cache
 * (the parsed values), and builds one line per value from the matching definition's printtext.
 * EvaluateKey and FormatValue read that static state during Process, so they only give results
 * after Process has loaded it. NavType holds one definition row and NavValue one key/value pair.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Text.RegularExpressions;
using System.Data.SqlClient;

namespace Szamlazo.SharedControls
{
    public static class NavPrintFormater
    {
        public static List<NavValue> cache;

        /// <summary>
        /// Keyed by NavType.key; rebuilt on each Process call.
        /// </summary>
        public static Dictionary<string, NavType> NavTypesIndex;

        public static string Process(string nav_json)
        {
            DataSet NavtypesDataSet = new DataSet();
            NavTypesIndex = new Dictionary<string, NavType>();

            NavtypesDataSet.Clear();
            // If the read fails, an error box is shown and Process returns an empty string before
            // any JSON is parsed.
            if (!DB.Interface.readNavdata(NavtypesDataSet))
            {
                MessageBox.Show("Adatbázis kapcsolati hiba történt az adatok feldolgozásakor.", "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
            DataView dw = NavtypesDataSet.Tables["navdata"].DefaultView;
            // Because of this order, a key that appears in several rows is indexed by the row that
            // comes last (lowest category, then highest id).
            dw.Sort = "category DESC, id ASC";
            DataTable dt = dw.ToTable();

            NavTypesIndex = new Dictionary<string, NavType>();

            if (dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    NavType nd = new NavType(row);
                    NavTypesIndex[nd.key] = nd;
                }
            }

            // Bejárjuk a json_blob-ot, és a printtext-ek alapján generáljuk le a nyomtatni valót
            string res = "";
            if (nav_json != "" && nav_json != null)
            {
                // Filled before the placeholders below are expanded, because EvaluateKey reads
                // this field.
                cache = (List<NavValue>)JsonConvert.DeserializeObject(nav_json, typeof(List<NavValue>));

                if (cache != null)
                {
                    foreach(NavValue n in cache)
                    {
                        // A value whose key has no definition adds no text and shows a message
                        // box, and the loop goes on with the next value.
                        if (NavTypesIndex.Keys.Contains(n.key))
                        {
                            string line = "";
                            NavType nt = NavTypesIndex[n.key];

                            switch (nt.type)
                            {
                                case "string":
                                    // %ertek% in printtext is replaced by the formatted value, and
                                    // each line ends with a newline.
                                    line = nt.printtext.Replace("%ertek%", Convert.ToString(n.value)) + "\n";

                                    break;

                                case "decimal":

                                    try
                                    {
                                        line = nt.printtext.Replace("%ertek%", Convert.ToDecimal(n.value).ToString()) + "\n";
                                    }
                                    catch (Exception) {
                                        // A value that cannot be converted to decimal gives an
                                        // empty line with no newline.
                                        line = "";
                                    }
                                    
                                    break;

                                case "boolean":
                                    // Only a value equal to 1 prints printtext; any other value
                                    // still adds a bare newline.
                                    line = (Convert.ToInt32(n.value) == 1 ? nt.printtext : "") + "\n";
                                    break;

                                case "enum":
                                    List<NavValue> nv_values_case = (List<NavValue>)JsonConvert.DeserializeObject(nt.values, typeof(List<NavValue>));

                                    // The definition's values field is itself a JSON list of
                                    // NavValue, and the stored value is a 1-based position in it:
                                    // a value of 2 prints the second entry's value.
                                    line = nt.printtext.Replace("%ertek%", nv_values_case[Convert.ToInt32(n.value) - 1].value.ToString()) + "\n";

                                    break;

                                case "date":
                                    line = nt.printtext.Replace("%ertek%", Convert.ToDateTime(n.value).Date.ToShortDateString()) + "\n";

                                    break;
                            }

                            // Each %kulcsertek:NAME% (NAME is one or more characters without '%')
                            // is replaced by the formatted value of the first cached entry with
                            // key NAME.
                            line = Regex.Replace(line, "%kulcsertek:([^%]+)%", EvaluateKey);

                            res += line;
                        }
                        else
                        {
                            MessageBox.Show("Hiba történt az adatok feldolgozásakor.");
                        }
                    }
                }
                else
                    return "";
            }
            else
                return "";

            // Trim removes only leading and trailing whitespace; blank lines in the middle stay.
            return res.Trim();
        }

        /// <summary>
        /// Gives the same conversions as Process without printtext substitution, except that a
        /// boolean equal to 1 still returns printtext; unknown types fall back to the value's
        /// ToString.
        /// </summary>
        public static string FormatValue(NavType nt, NavValue nv)
        {
            switch (nt.type)
            {
                case "string":
                    return Convert.ToString(nv.value);
                case "decimal":
                    return Convert.ToDecimal(nv.value).ToString();
                case "boolean":
                    return (Convert.ToInt32(nv.value) == 1 ? nt.printtext : "");
                case "enum":
                    List<NavValue> nv_values_case1 = (List<NavValue>)JsonConvert.DeserializeObject(nt.values, typeof(List<NavValue>));
                    return nv_values_case1[Convert.ToInt32(nv.value) - 1].value.ToString();
                case "date":
                    return Convert.ToDateTime(nv.value).Date.ToShortDateString();
                default:
                    return nv.value.ToString();

            }

        }

        /// <summary>
        /// Returns an empty string if the key has no definition or no cached value.
        /// </summary>
        public static string EvaluateKey(Match match)
        {

            string key = match.Groups[1].ToString();

            if (NavTypesIndex.Keys.Contains(key))
            {
                foreach (NavValue n in cache)
                {
                    if (n.key == key)
                    {
                        return FormatValue(NavTypesIndex[key], n);
                    }


                }
            }

            return "";
        }
    }

    public class NavType {
        public string name;
        public string key;
        public string category;
        public string type;
        public int? vmin;
        public int? vmax;
        public string values;
        public string printtext;
        public string printtext_default;
        public string description;
        public string regexp;

        public CheckBox checkBox;
        public Button helpBtn;
        public Control control;

        public NavType(DataRow row) {
            this.name = row["name"].ToString();
            this.key = row["key"].ToString();
            this.category = row["category"].ToString();
            this.type = row["type"].ToString();
            // Null database values become null here, while values below becomes an empty string.
            this.vmin = row["vmin"] != DBNull.Value ? Convert.ToInt32(row["vmin"]) : (int?)null;
            this.vmax = row["vmax"] != DBNull.Value ? Convert.ToInt32(row["vmax"]) : (int?)null;
            this.values = row["values"] == DBNull.Value ? "" : row["values"].ToString();
            this.printtext = row["printtext"].ToString();
            this.printtext_default = row["printtext_default"].ToString();
            this.description = row["description"].ToString();
            this.regexp = row["regexp"].ToString();
        }
    }

    public class NavValue {
        public string key;
        public object value;

        /// <summary>
        /// Parameter names match the JSON property names, so Newtonsoft.Json can build instances
        /// through this constructor.
        /// </summary>
        public NavValue(string key, object value) {
            this.key = key;
            this.value = value;
        }
    }
}

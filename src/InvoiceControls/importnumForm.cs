/*
 * Loads a JSON array of objects with "type" and "code" keys into one text box per classification
 * type, lets the user edit them, and builds a new array from the edits. processJson is the shared
 * step: the constructor calls it with the incoming data, and the save button calls it with the
 * rebuilt array, so json and text always describe the last processed array. The filter handler
 * keeps every box to digits and capital letters. After the dialog closes, callers can read json
 * and text; DialogResult is OK only after a successful save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Szamlazo.InvoiceControls
{
    public partial class importnumForm : ExtendedForm
    {
        /// <summary>
        /// serialized JSON data
        /// full JSON
        /// </summary>
        public string json;
        /// <summary>
        /// pretty printed modified version of the json
        /// </summary>
        public string text;
        /// <summary>
        /// Takes the array as a string; null or empty counts as an empty array.
        /// </summary>
        public importnumForm(string json)
        {
            InitializeComponent();
            processJson(json);
        }

        /// <summary>
        /// Prepares the modified json
        /// </summary>
        /// <param name="json">JSON data</param>
        private void processJson(string json = "[]")
        {
            if (json == "")
            {
                json = "[]";
            }
            if (json == null)
            {
                json = "[]";
            }
            // Closing any other way than a successful save leaves the dialog cancelled;
            // addBtn_ButtonClick sets OK only after this call.
            DialogResult = DialogResult.Cancel;
            List<string> AllInfos = new List<string>();
            JArray A = JsonConvert.DeserializeObject<JArray>(json);
            vtszBox.Text = "";
            szjBox.Text = "";
            knBox.Text = "";
            ahkBox.Text = "";
            cskBox.Text = "";
            ktBox.Text = "";
            ejBox.Text = "";
            otherBox.Text = "";
            // Each element must be an object with "type" and "code". Unknown types fill no box but
            // still go into the summary, and a repeated type overwrites the earlier code in its
            // box.
            foreach (JObject c in A)
            {
                string type = c["type"].Value<string>();
                string code = c["code"].Value<string>();
                switch (type)
                {

                    case "VTSZ":
                        // Assigning Text fires Filter_TextChanged, so the box holds the filtered
                        // code while the summary keeps the raw one.
                        vtszBox.Text = code;
                        break;

                    case "SZJ":
                        szjBox.Text = code;
                        break;

                    case "KN":
                        knBox.Text = code;
                        break;

                    case "AHK":
                        ahkBox.Text = code;
                        break;

                    case "CSK":
                        cskBox.Text = code;
                        break;

                    case "KT":
                        ktBox.Text = code;
                        break;

                    case "EJ":
                        ejBox.Text = code;
                        break;

                    case "OTHER":
                        otherBox.Text = code;
                        break;
                }
                if (type == "OTHER")
                {
                    type = "Egyéb";
                }
                // For example, [{"type":"VTSZ","code":"1234"},{"type":"OTHER","code":"AB"}] gives
                // "VTSZ: 1234, Egyéb: AB".
                AllInfos.Add($"{type}: {code}");
            }
            this.json = json;
            text = string.Join(", ", AllInfos.ToArray());
        }

        private void addBtn_ButtonClick(object sender, EventArgs e)
        {
            // A code must be empty or at least two characters long; MaxLength caps it at 30. If
            // any box holds exactly one character, nothing is saved and the dialog stays open.
            if (vtszBox.Text.Length == 1 || szjBox.Text.Length == 1 || knBox.Text.Length == 1 || ahkBox.Text.Length == 1 || cskBox.Text.Length == 1 || ktBox.Text.Length == 1 || ejBox.Text.Length == 1 || otherBox.Text.Length == 1)
            {
                MessageBox.Show("A besorolási számok minimális hossza két karakter. Kérjük írjon be 2 és 30 karakter közötti hosszúságú, vagy üres értékeket.", "Formátum hiba", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Empty boxes are left out, and entries always follow the same order, VTSZ first
                // and OTHER last, whatever order they were loaded in.
                JArray A = new JArray();
                if (vtszBox.Text.Length > 0)
                {
                    JObject J = new JObject();
                    J["type"] = "VTSZ";
                    J["code"] = vtszBox.Text;
                    A.Add(J);
                }
                if (szjBox.Text.Length > 0)
                {
                    JObject J = new JObject();
                    J["type"] = "SZJ";
                    J["code"] = szjBox.Text;
                    A.Add(J);
                }
                if (knBox.Text.Length > 0)
                {
                    JObject J = new JObject();
                    J["type"] = "KN";
                    J["code"] = knBox.Text;
                    A.Add(J);
                }
                if (ahkBox.Text.Length > 0)
                {
                    JObject J = new JObject();
                    J["type"] = "AHK";
                    J["code"] = ahkBox.Text;
                    A.Add(J);
                }
                if (cskBox.Text.Length > 0)
                {
                    JObject J = new JObject();
                    J["type"] = "CSK";
                    J["code"] = cskBox.Text;
                    A.Add(J);
                }
                if (ktBox.Text.Length > 0)
                {
                    JObject J = new JObject();
                    J["type"] = "KT";
                    J["code"] = ktBox.Text;
                    A.Add(J);
                }
                if (ejBox.Text.Length > 0)
                {
                    JObject J = new JObject();
                    J["type"] = "EJ";
                    J["code"] = ejBox.Text;
                    A.Add(J);
                }
                if (otherBox.Text.Length > 0)
                {
                    JObject J = new JObject();
                    J["type"] = "OTHER";
                    J["code"] = otherBox.Text;
                    A.Add(J);
                }
                string nJson = JsonConvert.SerializeObject(A);
                // Reprocessing the rebuilt array refreshes json and text. Because this also resets
                // DialogResult to Cancel, OK has to be set after this call.
                processJson(nJson);
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void Filter_TextChanged(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            // The caret position is saved first, because assigning Text would otherwise move it.
            int sa = tb.SelectionStart;
            // Removes everything except digits and A–Z. Any second change event this assignment
            // raises finds nothing left to remove.
            tb.Text = System.Text.RegularExpressions.Regex.Replace(tb.Text, "[^0-9A-Z]", "");
            tb.SelectionStart = sa;
        }

        private void closeBtn_ButtonClick(object sender, EventArgs e)
        {
            // Closes with the Cancel result set by processJson, leaving json and text as they were
            // loaded.
            Close();
        }

    }
}

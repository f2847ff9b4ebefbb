/*
 * Builds a form for entering extra item data from the "navdata" table, keeping only the rows of
 * one version and grouping them by category. The constructor turns each row into a NavType and
 * gives it a row in its category's group box: a checkbox, a help button and one input control
 * chosen by its type. The Groups setter shows or hides whole categories. Value turns the checked
 * items of shown categories into a JSON list and back, and closing the form runs the regex check
 * while the form is editable. The constructor must succeed before Groups, Value or ReadOnly are
 * used, and Groups should be set before Value, because Value skips hidden categories.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Szamlazo.ControlExtensions;
using static Szamlazo.DB;
using Szamlazo.Properties;

namespace Szamlazo.SharedControls
{
    /// <summary>
    /// Formot tartalmazó osztály
    /// </summary>
    public partial class navEditorForm : ExtendedForm
    {
        /// <summary>
        /// Interface.readNavdata fills this set; the constructor reads its "navdata" table.
        /// </summary>
        private DataSet navDataSet = new DataSet();
        /// <summary>
        /// Every category that occurs in the loaded rows needs an entry here, because the
        /// constructor reads each caption with the indexer, which throws KeyNotFoundException for a
        /// missing key.
        /// </summary>
        private Dictionary<string, string> groupCaptions = new Dictionary<string, string>() { { "tetel", "Általános" }, { "tetel-termek-foldikozl", "Földi közlekedési eszköz" }, { "tetel-termek-legikozl", "Légi közlekedési eszköz" }, { "tetel-termek-vizikozl", "Vízi közlekedési eszköz" }, { "tetel-termek-asvanyolaj", "Ásványolaj" }, { "szla", "Számla szintű záradékok" } };
        /// <summary>
        /// Holds one group box per category, made in the constructor; resetControls toggles their
        /// visibility.
        /// </summary>
        private Dictionary<string, CustomGroupBox> groupControls = new Dictionary<string, CustomGroupBox>();
        /// <summary>
        /// Maps each category to its items in the sorted row order (category descending, id
        /// ascending).
        /// </summary>
        private Dictionary<string, List<NavType>> NavTypesHierarchy;
        /// <summary>
        /// Maps each item key to its NavType; if two rows share a key, the later row's entry
        /// replaces the earlier one.
        /// </summary>
        private Dictionary<string, NavType> NavTypesIndex;
        /// <summary>
        /// Starts empty, so no category is shown until Groups is set.
        /// </summary>
        private List<string> groups = new List<string>();
        /// <summary>
        /// True while the form is editable; FormClosing validates only when this is true.
        /// </summary>
        private bool edit = true;

        public List<string> Groups
        {
            get
            {
                return groups;
            }
            set
            {
                groups = value;
                // resetControls walks NavTypesHierarchy, so this setter needs a completed
                // constructor.
                resetControls();
            }
        }

        public string Value
        {
            get
            {
                // Only items that are checked and whose category is in groups are collected;
                // unchecked or hidden items are left out.
                List<NavValue> myNavValue = new List<NavValue>();
                foreach (string key in NavTypesIndex.Keys)
                {
                    NavType nt = NavTypesIndex[key];
                    if (groups.Contains(nt.category))
                    {
                        if (nt.type == "string" && nt.checkBox.Checked)
                        {
                            myNavValue.Add(new NavValue(key, ((ExtendedTextBox)nt.control).Text));
                        }
                        else if (nt.type == "decimal" && nt.checkBox.Checked)
                        {
                            myNavValue.Add(new NavValue(key, ((NumericUpDown)nt.control).Value));
                        }
                        else if (nt.type == "boolean" && nt.checkBox.Checked)
                        {
                            // The combo holds "nem" at index 0 and "igen" at index 1, so index 1
                            // becomes true and index 0 becomes false.
                            myNavValue.Add(new NavValue(key, ((ExtendedComboBox)nt.control).SelectedIndex == 1 ? true : false));
                        }
                        else if (nt.type == "enum" && nt.checkBox.Checked)
                        {
                            // Enum values are stored 1-based: the first entry (index 0) is saved
                            // as 1, the third as 3.
                            myNavValue.Add(new NavValue(key, ((ExtendedComboBox)nt.control).SelectedIndex + 1));
                        }
                        else if (nt.type == "date" && nt.checkBox.Checked)
                        {
                            // Only the date part is kept, so the time of day is dropped.
                            myNavValue.Add(new NavValue(key, ((DateTimePicker)nt.control).Value.Date));
                        }
                    }
                }
                // With nothing checked the result is the JSON of an empty list, "[]".
                return JsonConvert.SerializeObject(myNavValue);
            }
            set
            {
                // Every item is first unchecked and reset, so fields missing from the new value
                // never keep older input.
                foreach (string key in NavTypesIndex.Keys)
                {
                    NavTypesIndex[key].checkBox.Checked = false;
                    SetDefaultValue(NavTypesIndex[key]);
                }

                // A null or empty string leaves all items cleared.
                if (value != "" && value != null)
                {
                    List<NavValue> myNavValue = (List<NavValue>)JsonConvert.DeserializeObject(value, typeof(List<NavValue>));
                    if (myNavValue != null)
                    {
                        foreach (NavValue nv in myNavValue)
                        {
                            // Entries with an unknown key, or whose category is not in groups, are
                            // skipped without any message.
                            if (NavTypesIndex.Keys.Contains(nv.key) && groups.Contains(NavTypesIndex[nv.key].category))
                            {
                                // Checking the box fires NavControlActiveChanged, which shows the
                                // control and resets it to its default. The stored value must
                                // therefore be written after this line, or it would be
                                // overwritten.
                                NavTypesIndex[nv.key].checkBox.Checked = true;
                                if (NavTypesIndex[nv.key].type == "string")
                                    ((ExtendedTextBox)NavTypesIndex[nv.key].control).Text = Convert.ToString(nv.value);
                                else if (NavTypesIndex[nv.key].type == "decimal")
                                {
                                    // Any exception from converting the value or setting it on the
                                    // NumericUpDown (for example a value outside Minimum..Maximum)
                                    // ends in a fallback to 0.
                                    try
                                    {
                                        ((NumericUpDown)NavTypesIndex[nv.key].control).Value = Convert.ToDecimal(nv.value);
                                    }
                                    catch (Exception)
                                    {
                                        ((NumericUpDown)NavTypesIndex[nv.key].control).Value = 0.0M;
                                    }
                                }
                                else if (NavTypesIndex[nv.key].type == "boolean")
                                    ((ExtendedComboBox)NavTypesIndex[nv.key].control).SelectedIndex = Convert.ToInt32(nv.value);
                                else if (NavTypesIndex[nv.key].type == "enum")
                                    ((ExtendedComboBox)NavTypesIndex[nv.key].control).SelectedIndex = Convert.ToInt32(nv.value) - 1;
                                else if (NavTypesIndex[nv.key].type == "date")
                                    ((DateTimePicker)NavTypesIndex[nv.key].control).Value = Convert.ToDateTime(nv.value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes the same JSON that Value produces to NavPrintFormater.Process; the preview button
        /// shows the result.
        /// </summary>
        public string PrintValue
        {
            get
            {
                return NavPrintFormater.Process(Value);
            }
        }

        /// <summary>
        /// For each hidden category the box is hidden and its items are unchecked and reset, so
        /// input in a category that gets hidden is discarded. Shown categories keep their current
        /// input.
        /// </summary>
        private void resetControls()
        {
            foreach (string category in NavTypesHierarchy.Keys)
            {
                if (!groups.Contains(category))
                {
                    groupControls[category].Visible = false;
                    foreach (NavType nt in NavTypesHierarchy[category])
                    {
                        nt.checkBox.Checked = false;
                        SetDefaultValue(nt);
                    }
                }
                else
                {
                    groupControls[category].Visible = true;
                }
            }
        }

        /// <summary>
        /// Puts an item's control back to its start value: empty text, index 1 for boolean, the
        /// first entry for enum, today for date. For decimal, 0 is clamped into Minimum..Maximum;
        /// with Minimum 5 and Maximum 10 it becomes Min(Max(0, 5), 10) = 5.
        /// </summary>
        private void SetDefaultValue(NavType nt)
        {
            switch (nt.type)
            {
                case "string":
                    ((ExtendedTextBox)nt.control).Text = "";
                    break;
                case "decimal":
                    ((NumericUpDown)nt.control).Value = Math.Min(Math.Max(0.0M, ((NumericUpDown)nt.control).Minimum), ((NumericUpDown)nt.control).Maximum);
                    break;
                case "boolean":
                    ((ExtendedComboBox)nt.control).SelectedIndex = 1;
                    break;
                case "enum":
                    ((ExtendedComboBox)nt.control).SelectedIndex = 0;
                    break;
                case "date":
                    ((DateTimePicker)nt.control).Value = DateTime.Today;
                    break;
            }
        }


        /// <summary>
        /// The caption goes into both the window title and the header label. version is pasted
        /// unquoted into the DataView row filter, so "2" gives the filter "version = 2".
        /// </summary>
        public navEditorForm(string caption, string version)
        {
            InitializeComponent();
            Text = caption;
            formTitleLbl.Text = caption;
            // If loading fails the form closes itself and the constructor stops early, leaving
            // NavTypesHierarchy and NavTypesIndex null.
            if (!loadNavdata())
            {
                forceclose = true;
                Close();
                return;
            }

            DataView navDataView = navDataSet.Tables["navdata"].DefaultView;
            // ToTable returns a copy that is both filtered and sorted, so items come out grouped
            // by category with ascending id inside each category.
            navDataView.Sort = "category DESC, id ASC";
            navDataView.RowFilter = "version = " + version;
            DataTable navData = navDataView.ToTable();
            NavTypesHierarchy = new Dictionary<string, List<NavType>>();
            NavTypesIndex = new Dictionary<string, NavType>();

            // With no matching rows no group boxes are built.
            if (navData.Rows.Count > 0)
            {
                foreach (DataRow dr in navData.Rows)
                {
                    NavType myNavType = new NavType(dr);

                    if (!NavTypesHierarchy.ContainsKey(myNavType.category))
                    {
                        NavTypesHierarchy.Add(myNavType.category, new List<NavType>());
                    }
                    NavTypesHierarchy[myNavType.category].Add(myNavType);
                    NavTypesIndex[myNavType.key] = myNavType;
                }
            }
            foreach (string category in NavTypesHierarchy.Keys)
            {
                CustomGroupBox cgb = new CustomGroupBox();
                cgb.Caption = groupCaptions[category];
                cgb.CaptionFont = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point);
                // GrowAndShrink auto-sizing lets each box fit the height of its table.
                cgb.Width = 300; cgb.Height = 200; cgb.Dock = DockStyle.Top; cgb.Padding = new Padding(5, 20, 5, 5); cgb.AutoSize = true;
                cgb.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                cgb.Visible = false;
                groupControls.Add(category, cgb);

                mainPanel.Controls.Add(cgb);

                // The table has three columns: 220 px for the checkbox with the item name, 30 px
                // for the help button, and the rest for the input control.
                TableLayoutPanel tlp = new TableLayoutPanel();
                tlp.Dock = DockStyle.Fill;
                tlp.ColumnCount = 3;
                tlp.RowCount = NavTypesHierarchy[category].Count;
                tlp.AutoSize = true;
                tlp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 220));
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30));
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                cgb.Controls.Add(tlp);
                // Row index inside the current category's table; it goes up once per item.
                int hely = 0;
                foreach (NavType nt in NavTypesHierarchy[category])
                {
                    CheckBox myCheckBox = new CheckBox();
                    myCheckBox.Margin = new Padding(3, 0, 3, 3);
                    myCheckBox.Text = nt.name;
                    myCheckBox.Dock = DockStyle.Top;
                    myCheckBox.TextAlign = ContentAlignment.TopLeft;
                    myCheckBox.TextImageRelation = TextImageRelation.ImageBeforeText;
                    myCheckBox.ImageAlign = ContentAlignment.MiddleLeft;
                    // Control names are the item key plus a suffix after '|'. The handlers split
                    // on '|' to get the key back, so a key containing '|' would be cut short.
                    myCheckBox.Name = nt.key + "|checker";
                    myCheckBox.CheckedChanged += NavControlActiveChanged;
                    nt.checkBox = myCheckBox;
                    tlp.Controls.Add(myCheckBox);
                    tlp.SetColumn(myCheckBox, 0);
                    tlp.SetRow(myCheckBox, hely);

                    Button myControl = new Button();
                    myControl.Margin = new Padding(3, 0, 3, 3);
                    myControl.Text = "";
                    // The help button has no text, only an image; NavHelp finds its item through
                    // the button's name.
                    myControl.Image = Resources.consulting1;
                    myControl.Name = nt.key + "|help";
                    myControl.Click += NavHelp;
                    nt.helpBtn = myControl;
                    tlp.Controls.Add(myControl);
                    tlp.SetColumn(myControl, 1);
                    tlp.SetRow(myControl, hely);
                    switch (nt.type)
                    {
                        case "string":
                            ExtendedTextBox stringControl = new ExtendedTextBox();
                            stringControl.Width = 300;
                            stringControl.Margin = new Padding(3, 0, 4, 3);
                            stringControl.Dock = DockStyle.Top;
                            // Input controls start disabled and hidden; NavControlActiveChanged
                            // shows them when the box is checked.
                            stringControl.Enabled = false;
                            stringControl.Visible = false;
                            stringControl.Name = nt.key + "|control";
                            stringControl.Enter += NavControlGotFocus;
                            // vmax is cast to int to serve as the maximum text length.
                            if (nt.vmax != null)
                            {
                                stringControl.MaxLength = (int)nt.vmax;
                            }
                            // A non-empty regexp turns on upper-case input; validate checks the
                            // pattern when the form closes.
                            if (nt.regexp != "")
                            {
                                stringControl.CharacterCasing = CharacterCasing.Upper;
                            }
                            tlp.Controls.Add(stringControl);
                            tlp.SetColumn(stringControl, 2);
                            tlp.SetRow(stringControl, hely);
                            nt.control = stringControl;
                            break;
                        case "decimal":
                            NumericUpDown decimalControl = new NumericUpDown();
                            decimalControl.Width = 120;
                            decimalControl.Margin = new Padding(3, 0, 4, 3);
                            decimalControl.Enabled = false;
                            decimalControl.Visible = false;
                            decimalControl.Name = nt.key + "|control";
                            decimalControl.Enter += NavControlGotFocus;
                            // Without bounds the range runs from 0 to decimal.MaxValue.
                            if (nt.vmin == null)
                            {
                                decimalControl.Minimum = 0;
                            }
                            else
                            {
                                decimalControl.Minimum = (decimal)nt.vmin;
                            }
                            if (nt.vmax == null)
                            {
                                decimalControl.Maximum = decimal.MaxValue;
                            }
                            else
                            {
                                decimalControl.Maximum = (decimal)nt.vmax;
                            }
                            tlp.Controls.Add(decimalControl);
                            tlp.SetColumn(decimalControl, 2);
                            tlp.SetRow(decimalControl, hely);
                            nt.control = decimalControl;
                            break;
                        case "boolean":
                            ExtendedComboBox boolControl = new ExtendedComboBox();
                            boolControl.Width = 120;
                            boolControl.Margin = new Padding(3, 0, 4, 3);
                            boolControl.Enabled = false;
                            boolControl.Visible = false;
                            boolControl.Name = nt.key + "|control";
                            boolControl.DropDownStyle = ComboBoxStyle.DropDownList;
                            boolControl.Enter += NavControlGotFocus;
                            boolControl.Items.Add("nem");
                            boolControl.Items.Add("igen");
                            tlp.Controls.Add(boolControl);
                            tlp.SetColumn(boolControl, 2);
                            tlp.SetRow(boolControl, hely);
                            nt.control = boolControl;
                            break;
                        case "enum":
                            ExtendedComboBox enumControl = new ExtendedComboBox();
                            enumControl.Width = 120;
                            enumControl.Margin = new Padding(3, 0, 4, 3);
                            enumControl.Enabled = false;
                            enumControl.Visible = false;
                            enumControl.Name = nt.key + "|control";
                            enumControl.DropDownStyle = ComboBoxStyle.DropDownList;
                            enumControl.Enter += NavControlGotFocus;
                            // nt.values holds a JSON list of NavValue. Only each value is shown,
                            // so an option's number is its list position plus one, not its key.
                            List<NavValue> enumItems = (List<NavValue>)JsonConvert.DeserializeObject(nt.values, typeof(List<NavValue>));
                            foreach (NavValue nv in enumItems)
                            {
                                enumControl.Items.Add(nv.value);
                            }
                            tlp.Controls.Add(enumControl);
                            tlp.SetColumn(enumControl, 2);
                            tlp.SetRow(enumControl, hely);
                            nt.control = enumControl;
                            break;
                        case "date":
                            DateTimePicker dateControl = new DateTimePicker();
                            dateControl.Width = 120;
                            dateControl.Margin = new Padding(3, 0, 4, 3);
                            dateControl.Enabled = false;
                            dateControl.Visible = false;
                            dateControl.Name = nt.key + "|control";
                            dateControl.Enter += NavControlGotFocus;
                            tlp.Controls.Add(dateControl);
                            tlp.SetColumn(dateControl, 2);
                            tlp.SetRow(dateControl, hely);
                            nt.control = dateControl;
                            break;
                    }
                    hely++;
                }
            }
        }

        /// <summary>
        /// Gets the key from the clicked button's name and shows the item's description in an info
        /// balloon at that button.
        /// </summary>
        private void NavHelp(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            NavType nt = NavTypesIndex[btn.Name.Split('|')[0]];
            new BalloonTip("Információ", nt.description, nt.helpBtn, BalloonTip.ICON.INFO);
        }

        private void NavControlGotFocus(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A checkbox-ok event-je
        /// </summary>
        private void NavControlActiveChanged(object sender, EventArgs e)
        {
            // Both checking and unchecking reset the control to its default, so unchecking throws
            // the input away and checking always starts from the default.
            string key = ((CheckBox)sender).Name.Split('|')[0];
            NavTypesIndex[key].control.Enabled = ((CheckBox)sender).Checked;
            NavTypesIndex[key].control.Visible = ((CheckBox)sender).Checked;
            SetDefaultValue(NavTypesIndex[key]);
        }

        /// <summary>
        /// Validációt végző szub
        /// </summary>
        private bool validate()
        {
            // Checks only checked string items that have a regexp. The pattern is wrapped in ^ and
            // $, so "[0-9]{3}" becomes "^[0-9]{3}$" and must match the whole text. The first
            // mismatch shows a warning and returns false.
            foreach (string key in NavTypesIndex.Keys)
            {
                if (NavTypesIndex[key].type == "string" && NavTypesIndex[key].regexp != "" && NavTypesIndex[key].checkBox.Checked)
                {
                    if (!System.Text.RegularExpressions.Regex.IsMatch(((ExtendedTextBox)NavTypesIndex[key].control).Text, "^" + NavTypesIndex[key].regexp + "$"))
                    {
                        MessageBox.Show("A \"" + NavTypesIndex[key].name + "\" mezőbe írt érték formátuma nem megfelelő.", "Nem valid érték", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Clears the data set before reading so rows are not doubled. On failure it sets the
        /// inherited forceclose flag and closes the form.
        /// </summary>
        private bool loadNavdata()
        {
            navDataSet.Clear();
            if (!Interface.readNavdata(navDataSet))
            {
                forceclose = true;
                Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Wraps a text
        /// </summary>
        private static string WrapText(string text, int lineLength)
        {
            // Breaks lines only at whitespace once lineLength characters are reached, so words are
            // never split and a long word can overrun. With lineLength 4, "aaa bbb ccc" gives "aaa
            // bbb", a newline, then "ccc": the break comes at the second space, where the count is
            // already 7.
            if (text.Length < lineLength)
            {
                return text;
            }

            StringBuilder line = new StringBuilder();
            int charCountInLine = 0;
            for (int i = 0; i < text.Length; i++)
            {
                // If we should break the line, look for the earliest whitespace character
                if (charCountInLine >= lineLength && Char.IsWhiteSpace(text[i]))
                {
                    // Append a line break
                    line.Append(Environment.NewLine);
                    charCountInLine = 0;
                }

                // If we're starting a new line, we'll want to strip leading whitespace
                if (charCountInLine == 0)
                {
                    // Strip leading whitespace
                    while (i < text.Length && Char.IsWhiteSpace(text[i]))
                    {
                        i++;
                    }
                }

                // Add the next character in the string
                if (i < text.Length)
                {
                    line.Append(text[i]);
                }
                // The count also rises after the whitespace skip runs past the end, but the loop
                // ends then anyway.
                charCountInLine++;
            }
            return line.ToString();
        }

        /// <summary>
        /// Formból való kilépéskor az eseményt kezelõ sub
        /// </summary>
        private void addBtn_ButtonClick(object sender, EventArgs e)
        {
            // Close raises FormClosing, so with invalid input the form stays open.
            Close();
        }

        private void smallControlButton1_ButtonClick(object sender, EventArgs e)
        {
            // Shows the text that PrintValue builds from the current input.
            MessageBox.Show("A megadott adatok alapján az elkészült bizonylatok megfelelő soraiban a következő szöveg fog szerepelni:\n\n" + PrintValue);
        }

        private void smallControlButton2_ButtonClick(object sender, EventArgs e)
        {
            // This button (Escape) also goes through FormClosing, so it is blocked by invalid
            // input as well.
            Close();
        }

        /// <summary>
        /// Turns editing off by disabling every checkbox. Text and numeric fields become read-only,
        /// while combo boxes and date pickers are disabled. Visibility is not changed, so checked
        /// values stay readable.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return !edit;
            }
            set
            {
                edit = !value;
                foreach (string key in NavTypesIndex.Keys)
                {
                    NavTypesIndex[key].checkBox.Enabled = edit;
                    switch (NavTypesIndex[key].type)
                    {
                        case "string":
                            ((ExtendedTextBox)NavTypesIndex[key].control).ReadOnly = !edit;
                            break;
                        case "decimal":
                            ((NumericUpDown)NavTypesIndex[key].control).ReadOnly = !edit;
                            break;
                        case "boolean":
                            ((ExtendedComboBox)NavTypesIndex[key].control).Enabled = edit;
                            break;
                        case "enum":
                            ((ExtendedComboBox)NavTypesIndex[key].control).Enabled = edit;
                            break;
                        case "date":
                            ((DateTimePicker)NavTypesIndex[key].control).Enabled = edit;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Validation runs only while editing; in read-only mode the form always closes.
        /// </summary>
        private void navEditorForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (edit)
            {
                if (!validate())
                    e.Cancel = true;
            }
        }
    }
}

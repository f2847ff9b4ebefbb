using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Szamlazo
{
    /// <summary>
    /// A grid cell holding a double. An edited value is parsed (by the Formatter when there is
    /// one), then kept between Minimum and Maximum. The value is shown by the Formatter when there
    /// is one, otherwise by the cell style's format. Narrowing Minimum or Maximum pulls a value that
    /// falls outside back to the new bound, so the grid code can read the value it shows.
    /// </summary>
    public class NumericCell : DataGridViewTextBoxCell
    {
        private double minimum = double.MinValue;
        private double maximum = double.MaxValue;
        private bool thousandsSeparator;
        private UnitFormatter formatter;

        public double Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                ClampValue();
            }
        }

        public double Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                ClampValue();
            }
        }

        public bool ThousandsSeparator
        {
            get { return thousandsSeparator; }
            set { thousandsSeparator = value; }
        }

        /// <summary>
        /// Formats and parses the value in the unit of the row (UnitFormatters.Get); null leaves it
        /// to the cell style.
        /// </summary>
        public UnitFormatter Formatter
        {
            get { return formatter; }
            set
            {
                formatter = value;
                if (DataGridView != null && RowIndex >= 0)
                {
                    DataGridView.InvalidateCell(this);
                }
            }
        }

        public override Type ValueType
        {
            get { return typeof(double); }
        }

        /// <summary>
        /// Sets the bounds coming from the column without touching the value.
        /// </summary>
        internal void SetBounds(double min, double max)
        {
            minimum = min;
            maximum = max;
        }

        /// <summary>
        /// Keeps a value between Minimum and Maximum; NaN bounds leave it as it is.
        /// </summary>
        private double Clamp(double val)
        {
            if (val > maximum)
            {
                val = maximum;
            }
            if (val < minimum)
            {
                val = minimum;
            }
            return val;
        }

        private void ClampValue()
        {
            if (DataGridView == null || RowIndex < 0)
            {
                return;
            }
            object current = Value;
            if (current == null || current == DBNull.Value)
            {
                return;
            }
            double val;
            try
            {
                val = Convert.ToDouble(current);
            }
            catch (Exception)
            {
                return;
            }
            double clamped = Clamp(val);
            if (clamped != val)
            {
                Value = clamped;
            }
        }

        public override object Clone()
        {
            NumericCell cell = (NumericCell)base.Clone();
            cell.minimum = minimum;
            cell.maximum = maximum;
            cell.thousandsSeparator = thousandsSeparator;
            cell.formatter = formatter;
            return cell;
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value != null && value != DBNull.Value && !(value is string && ((string)value).Length == 0))
            {
                double val;
                if (TryToDouble(value, out val))
                {
                    if (formatter != null)
                    {
                        return formatter.Format(val);
                    }
                    if (String.IsNullOrEmpty(cellStyle.Format))
                    {
                        return val.ToString(thousandsSeparator ? "#,0.###############" : "0.###############", CultureInfo.CurrentCulture);
                    }
                    value = val;
                }
            }
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }

        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
            TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            string text = formattedValue == null ? "" : formattedValue.ToString().Trim();
            double val;
            if (formatter != null)
            {
                val = formatter.Parse(text);
            }
            else
            {
                val = ParseNumber(text);
            }
            return Clamp(val);
        }

        /// <summary>
        /// Reads a number in the current culture, with or without group separators; text that is
        /// not a number gives 0, as the standard unit formatter does.
        /// </summary>
        private static double ParseNumber(string text)
        {
            NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
            string plain = text.Replace("\u00A0", "").Replace(" ", "");
            if (nfi.NumberGroupSeparator.Trim().Length > 0 && nfi.NumberGroupSeparator != nfi.NumberDecimalSeparator)
            {
                plain = plain.Replace(nfi.NumberGroupSeparator, "");
            }
            double val;
            if (double.TryParse(plain, NumberStyles.Float, CultureInfo.CurrentCulture, out val))
            {
                return val;
            }
            return 0;
        }

        private static bool TryToDouble(object value, out double val)
        {
            if (value is string)
            {
                return double.TryParse((string)value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out val);
            }
            try
            {
                val = Convert.ToDouble(value);
                return true;
            }
            catch (Exception)
            {
                val = 0;
                return false;
            }
        }
    }
}

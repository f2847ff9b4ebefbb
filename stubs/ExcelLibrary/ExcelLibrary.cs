// Stand-in for the ExcelLibrary package, which no package registry here serves. Written from the
// program's own calls (Export/XlsExporter.cs, Import/XlsImporter.cs): only the members they use.
// The .xls (BIFF8) reading and writing is handed on to NPOI's HSSF workbook.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public enum CellFormatType
    {
        General,
        Text,
        Number,
        Currency,
        Percentage,
        Date
    }

    public class CellFormat
    {
        public CellFormatType FormatType;
        public string FormatString;

        public CellFormat(CellFormatType formatType, string formatString)
        {
            FormatType = formatType;
            FormatString = formatString;
        }

        public static readonly CellFormat General = new CellFormat(CellFormatType.General, "General");

        internal static CellFormatType typeOf(string formatString)
        {
            if (string.IsNullOrEmpty(formatString) || formatString == "General") return CellFormatType.General;
            if (formatString == "@") return CellFormatType.Text;
            if (formatString.Contains("%")) return CellFormatType.Percentage;
            if (formatString.Contains("Ft") || formatString.Contains("$") || formatString.Contains("€")) return CellFormatType.Currency;
            if (formatString.Contains("y") || formatString.Contains("d")) return CellFormatType.Date;
            return CellFormatType.Number;
        }
    }

    public class Cell
    {
        public object Value;
        public CellFormat Format;

        public Cell(object value) : this(value, CellFormat.General) { }

        public Cell(object value, CellFormat format)
        {
            Value = value;
            Format = format ?? CellFormat.General;
        }

        public static readonly Cell EmptyCell = new Cell(null);
    }

    public class Row
    {
        internal readonly SortedDictionary<int, Cell> cells = new SortedDictionary<int, Cell>();

        public int FirstColIndex { get { return cells.Count == 0 ? 0 : firstKey(); } }
        public int LastColIndex { get { return cells.Count == 0 ? -1 : lastKey(); } }

        private int firstKey() { foreach (int k in cells.Keys) return k; return 0; }
        private int lastKey() { int last = -1; foreach (int k in cells.Keys) last = k; return last; }

        public Cell GetCell(int col)
        {
            Cell cell;
            return cells.TryGetValue(col, out cell) ? cell : Cell.EmptyCell;
        }
    }

    public class ColumnWidth
    {
        internal readonly Dictionary<int, ushort> widths = new Dictionary<int, ushort>();

        public ushort this[ushort col]
        {
            get { ushort w; return widths.TryGetValue(col, out w) ? w : (ushort)0; }
            set { widths[col] = value; }
        }
    }

    public class CellCollection
    {
        internal readonly SortedDictionary<int, Row> rows = new SortedDictionary<int, Row>();
        public readonly ColumnWidth ColumnWidth = new ColumnWidth();

        public Cell this[int row, int col]
        {
            get { return GetRow(row).GetCell(col); }
            set
            {
                Row r;
                if (!rows.TryGetValue(row, out r)) rows[row] = r = new Row();
                r.cells[col] = value;
            }
        }

        public int LastRowIndex
        {
            get { int last = -1; foreach (int k in rows.Keys) last = k; return last; }
        }

        public int LastColIndex
        {
            get { int last = -1; foreach (Row r in rows.Values) last = Math.Max(last, r.LastColIndex); return last; }
        }

        public Row GetRow(int row)
        {
            Row r;
            return rows.TryGetValue(row, out r) ? r : new Row();
        }
    }

    public class Worksheet
    {
        public string Name;
        public readonly CellCollection Cells = new CellCollection();

        public Worksheet(string name)
        {
            Name = name;
        }
    }

    public class Workbook
    {
        public readonly List<Worksheet> Worksheets = new List<Worksheet>();

        public void Save(string file)
        {
            var wb = new HSSFWorkbook();
            var styles = new Dictionary<string, ICellStyle>();
            IDataFormat dataFormat = wb.CreateDataFormat();
            foreach (Worksheet ws in Worksheets)
            {
                ISheet sheet = wb.CreateSheet(ws.Name);
                foreach (KeyValuePair<int, ushort> w in ws.Cells.ColumnWidth.widths)
                    sheet.SetColumnWidth(w.Key, w.Value);
                foreach (KeyValuePair<int, Row> r in ws.Cells.rows)
                {
                    IRow row = sheet.CreateRow(r.Key);
                    foreach (KeyValuePair<int, Cell> c in r.Value.cells)
                    {
                        ICell cell = row.CreateCell(c.Key);
                        object value = c.Value.Value;
                        if (value == null || value is DBNull) { }
                        else if (value is DateTime) cell.SetCellValue((DateTime)value);
                        else if (value is bool) cell.SetCellValue((bool)value);
                        else if (value is string) cell.SetCellValue((string)value);
                        else if (value is IConvertible && isNumber(value)) cell.SetCellValue(Convert.ToDouble(value));
                        else cell.SetCellValue(value.ToString());

                        string format = c.Value.Format.FormatString ?? "General";
                        ICellStyle style;
                        if (!styles.TryGetValue(format, out style))
                        {
                            style = wb.CreateCellStyle();
                            style.DataFormat = dataFormat.GetFormat(format);
                            styles[format] = style;
                        }
                        cell.CellStyle = style;
                    }
                }
            }
            using (var stream = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                wb.Write(stream);
            }
        }

        private static bool isNumber(object value)
        {
            return value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal;
        }

        public static Workbook Load(string file)
        {
            var result = new Workbook();
            HSSFWorkbook wb;
            using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                wb = new HSSFWorkbook(stream);
            }
            for (int i = 0; i < wb.NumberOfSheets; i++)
            {
                ISheet sheet = wb.GetSheetAt(i);
                var ws = new Worksheet(sheet.SheetName);
                for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    if (row == null || row.FirstCellNum < 0) continue;
                    for (int c = row.FirstCellNum; c < row.LastCellNum; c++)
                    {
                        ICell cell = row.GetCell(c);
                        if (cell == null) continue;
                        string format = cell.CellStyle != null ? cell.CellStyle.GetDataFormatString() : "General";
                        CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
                        object value;
                        switch (type)
                        {
                            case CellType.Numeric: value = cell.NumericCellValue; break;
                            case CellType.String: value = cell.StringCellValue; break;
                            case CellType.Boolean: value = cell.BooleanCellValue; break;
                            case CellType.Blank: continue;
                            default: value = cell.ToString(); break;
                        }
                        ws.Cells[r, c] = new Cell(value, new CellFormat(CellFormat.typeOf(format), format));
                    }
                }
                result.Worksheets.Add(ws);
            }
            return result;
        }
    }
}

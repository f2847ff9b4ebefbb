/*
 * Lists the four formats a cell can take on export: text, number, currency and percentage.
 */
using System.Windows.Forms;
using ExcelLibrary.SpreadSheet;

namespace Szamlazo.Export
{
    internal enum CellFormatType
    {
        Text,
        Number,
        Currency,
        Percentage
    }
}

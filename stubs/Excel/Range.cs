// Stands in for Excel automation (Microsoft.Office.Interop.Excel): a range of cells and its font,
// handed on to ClosedXML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// A block of cells on one worksheet.
    /// </summary>
    public class Range : IEnumerable
    {
        private readonly IXLRange range;

        internal Range(IXLRange range)
        {
            this.range = range;
        }

        public Range Cells
        {
            get { return this; }
        }

        /// <summary>
        /// Writes one cell, counted from 1, 1 at the range's top left.
        /// </summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            set { SetCell(range.Cell(Convert.ToInt32(RowIndex), Convert.ToInt32(ColumnIndex)), value); }
        }

        /// <summary>
        /// A single cell gives its value: null when empty, a double for numbers, dates and times,
        /// a bool or a string. A larger range gives an object[,] numbered from 1. Setting it
        /// writes the same as set_Value.
        /// </summary>
        public object Value2
        {
            get
            {
                if (range.RowCount() == 1 && range.ColumnCount() == 1)
                    return CellValue(range.FirstCell());

                Array values = Array.CreateInstance(typeof(object), new[] { range.RowCount(), range.ColumnCount() }, new[] { 1, 1 });
                foreach (IXLCell cell in range.CellsUsed())
                    values.SetValue(CellValue(cell), cell.Address.RowNumber - Row + 1, cell.Address.ColumnNumber - Column + 1);
                return values;
            }
            set { set_Value(null, value); }
        }

        public object Value
        {
            set { set_Value(null, value); }
        }

        /// <summary>
        /// The displayed text of the first cell.
        /// </summary>
        public object Text
        {
            get { return range.FirstCell().GetFormattedString(); }
        }

        public object NumberFormat
        {
            set { range.Style.NumberFormat.Format = Convert.ToString(value, CultureInfo.InvariantCulture); }
        }

        public Font Font
        {
            get { return new Font(range.Style.Font); }
        }

        public Range EntireColumn
        {
            get { return new Range(range.Worksheet.Range(1, Column, XLHelper.MaxRowNumber, range.RangeAddress.LastAddress.ColumnNumber)); }
        }

        public int Row
        {
            get { return range.RangeAddress.FirstAddress.RowNumber; }
        }

        private int Column
        {
            get { return range.RangeAddress.FirstAddress.ColumnNumber; }
        }

        /// <summary>
        /// Writes value into every cell. A one-dimensional array is a row: its elements go to the
        /// columns in turn, on each row of the range.
        /// </summary>
        public void set_Value(object RangeValueDataType, object value)
        {
            Array row = value as Array;
            foreach (IXLCell cell in range.Cells(false))
            {
                if (row == null)
                {
                    SetCell(cell, value);
                    continue;
                }
                int index = row.GetLowerBound(0) + cell.Address.ColumnNumber - Column;
                SetCell(cell, index <= row.GetUpperBound(0) ? row.GetValue(index) : null);
            }
        }

        /// <summary>
        /// Fits the width of the range's columns to their content.
        /// </summary>
        public void AutoFit()
        {
            range.Worksheet.Columns(Column, range.RangeAddress.LastAddress.ColumnNumber).AdjustToContents();
        }

        /// <summary>
        /// The first cell whose displayed value equals What as a whole, searched row by row after
        /// the top-left cell, which comes last; null when none does. MatchCase true compares case.
        /// </summary>
        public Range Find(object What, object After, object LookIn, object LookAt, object SearchOrder,
                          object SearchDirection, object MatchCase, object MatchByte, object SearchFormat)
        {
            string what = Convert.ToString(What, CultureInfo.CurrentCulture);
            StringComparison comparison = MatchCase is bool matchCase && matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            List<IXLCell> matches = range.CellsUsed()
                .Where(cell => string.Equals(cell.GetFormattedString(), what, comparison))
                .OrderBy(cell => cell.Address.RowNumber).ThenBy(cell => cell.Address.ColumnNumber).ToList();
            IXLCell found = matches.FirstOrDefault(cell => cell.Address.RowNumber != Row || cell.Address.ColumnNumber != Column)
                            ?? matches.FirstOrDefault();
            return found == null ? null : new Range(found.AsRange());
        }

        /// <summary>
        /// Each cell as a Range of its own, row by row.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            foreach (IXLCell cell in range.Cells(false))
                yield return new Range(cell.AsRange());
        }

        private static object CellValue(IXLCell cell)
        {
            XLCellValue value = cell.Value;
            if (value.IsBlank)
                return null;
            if (value.IsBoolean)
                return value.GetBoolean();
            if (value.IsUnifiedNumber)
                return value.GetUnifiedNumber();
            return value.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Text that reads as a number is stored as that number (so "007" becomes 7), except in a
        /// cell formatted as text ("@"), which keeps the text as it is.
        /// </summary>
        private static void SetCell(IXLCell cell, object value)
        {
            if (value is string text && cell.Style.NumberFormat.Format != "@"
                && double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out double number))
                cell.Value = number;
            else
                cell.Value = XLCellValue.FromObject(value, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// The font of a range.
    /// </summary>
    public class Font
    {
        private readonly IXLFont font;

        internal Font(IXLFont font)
        {
            this.font = font;
        }

        public object Bold
        {
            set { font.Bold = Convert.ToBoolean(value); }
        }
    }
}

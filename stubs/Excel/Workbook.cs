// Stands in for Excel automation (Microsoft.Office.Interop.Excel): a workbook, its sheets and a
// worksheet, handed on to ClosedXML.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// One open workbook. Saving always writes Office Open XML (.xlsx) content, whatever the
    /// file name says.
    /// </summary>
    public class Workbook
    {
        /// <summary>
        /// Given to a file name saved without extension, as the callers expect.
        /// </summary>
        internal const string DefaultExtension = ".xls";

        private readonly Workbooks owner;
        private readonly XLWorkbook book;
        private string path;

        internal Workbook(Workbooks owner, XLWorkbook book, string path)
        {
            this.owner = owner;
            this.book = book;
            this.path = path;
        }

        public Sheets Sheets
        {
            get { return new Sheets(book); }
        }

        public Sheets Worksheets
        {
            get { return Sheets; }
        }

        /// <summary>
        /// Writes the workbook back to the file it came from.
        /// </summary>
        public void Save()
        {
            SaveTo(path);
        }

        /// <summary>
        /// Saves first when SaveChanges is true, under Filename when one is given, then closes.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is bool save && save)
                SaveTo(Filename as string ?? path);
            book.Dispose();
            owner.Closed(this);
        }

        private void SaveTo(string file)
        {
            if (string.IsNullOrEmpty(file))
                throw new COMException("The workbook has no file name to be saved under.");
            if (Path.GetExtension(file) == "")
                file += DefaultExtension;
            using (FileStream stream = File.Create(file))
                book.SaveAs(stream);
            path = file;
        }
    }

    /// <summary>
    /// The sheets of a workbook, numbered from 1.
    /// </summary>
    public class Sheets
    {
        private readonly XLWorkbook book;

        internal Sheets(XLWorkbook book)
        {
            this.book = book;
        }

        [IndexerName("_Default")]
        public object this[object Index]
        {
            get { return get_Item(Index); }
        }

        public int Count
        {
            get { return book.Worksheets.Count; }
        }

        /// <summary>
        /// The Worksheet at the 1-based position Index.
        /// </summary>
        public object get_Item(object Index)
        {
            return new Worksheet(book.Worksheet(Convert.ToInt32(Index)));
        }
    }

    /// <summary>
    /// One worksheet.
    /// </summary>
    public class Worksheet
    {
        private readonly IXLWorksheet sheet;

        internal Worksheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public string Name
        {
            get { return sheet.Name; }
        }

        /// <summary>
        /// Every cell of the sheet; Cells[row, column] addresses one from 1, 1.
        /// </summary>
        public Range Cells
        {
            get { return new Range(sheet.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber)); }
        }

        public void Activate()
        {
            sheet.SetTabActive();
        }

        /// <summary>
        /// The range between the cells Cell1 and Cell2 ("A1", "C5"), or the range Cell1 names
        /// ("B2:B9") when Cell2 is missing.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            string address = (string)Cell1;
            if (Cell2 is string last)
                address += ":" + last;
            return new Range(sheet.Range(address));
        }
    }
}

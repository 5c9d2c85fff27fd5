// Stands in for Excel automation (Microsoft.Office.Interop.Excel): the program and its open
// workbooks. The work is handed on to ClosedXML, which reads and writes .xlsx (Office Open XML)
// files; the legacy binary .xls format cannot be read and Open throws a COMException for it.
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The spreadsheet program. It has no window, so Visible is only kept.
    /// </summary>
    public class Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public bool Visible { get; set; }

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        /// <summary>
        /// Closes every workbook still open without saving it.
        /// </summary>
        public void Quit()
        {
            workbooks.Close();
        }
    }

    /// <summary>
    /// The creatable form of Application.
    /// </summary>
    public class ApplicationClass : Application
    {
    }

    /// <summary>
    /// The workbooks open in one Application.
    /// </summary>
    public class Workbooks
    {
        private readonly List<Workbook> open = new List<Workbook>();

        /// <summary>
        /// A new workbook with one empty sheet and no file name yet.
        /// </summary>
        public Workbook Add(object Template)
        {
            XLWorkbook book = new XLWorkbook();
            book.AddWorksheet("Sheet1");
            return Track(new Workbook(this, book, null));
        }

        /// <summary>
        /// Reads the workbook file. A name without extension that is not found is tried with the
        /// .xls extension that saving gives it. Only the file name is used: the other arguments
        /// concern text files, passwords, links and prompts, which do not arise here. The file is
        /// read by content, so an .xlsx workbook saved under an .xls name opens; a legacy binary
        /// workbook (or any other file) throws a COMException, as a workbook Excel cannot open does.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
                             object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
                             object Editable, object Notify, object Converter, object AddToMru, object Local,
                             object CorruptLoad)
        {
            string path = Filename;
            if (!File.Exists(path) && Path.GetExtension(path) == "")
                path += Workbook.DefaultExtension;
            if (!File.Exists(path))
                throw new COMException("'" + Filename + "' could not be found.");

            byte[] content = File.ReadAllBytes(path);
            // An Office Open XML workbook is a zip archive, which starts with "PK".
            if (content.Length < 2 || content[0] != 'P' || content[1] != 'K')
                throw new COMException("'" + Filename + "' is not an .xlsx workbook; legacy .xls workbooks cannot be read.");

            return Track(new Workbook(this, new XLWorkbook(new MemoryStream(content)), path));
        }

        /// <summary>
        /// Closes every open workbook without saving it.
        /// </summary>
        public void Close()
        {
            foreach (Workbook workbook in open.ToArray())
                workbook.Close(false, null, null);
        }

        internal void Closed(Workbook workbook)
        {
            open.Remove(workbook);
        }

        private Workbook Track(Workbook workbook)
        {
            open.Add(workbook);
            return workbook;
        }
    }
}

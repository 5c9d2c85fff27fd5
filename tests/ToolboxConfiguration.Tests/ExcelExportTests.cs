/*
 * Exports a solved toolbox part's configuration table to a workbook file and reads it back with
 * ClosedXML to check the layout. Rows 1 and 2 hold the part's name and part number, and row 4
 * holds bold column captions without the hidden_ columns. Row 5 is empty, and the data starts at
 * row 6. The second test adds columns until there are 30, so that the export has to name columns
 * beyond Z.
 */
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using sldtoolboxdata;
using sldtoolboxdata.Tests;
using Xunit;

namespace ToolboxConfiguration.Tests
{
    public class ExcelExportTests
    {
        [Fact]
        public void ExportWritesThePartsConfigurationTable()
        {
            using (TestLibrary lib = new TestLibrary())
            {
                ToolboxFile bolt = (ToolboxFile)lib.Open().LoadByPartNumberID("BOLT_PN");
                Assert.Equal(ErrorEnums.eOk, bolt.Solver.SolveAllConfigs(null, null));
                // The file has an .xls name, but it is read back with ClosedXML, so the export
                // writes a format ClosedXML can open.
                string file = Path.Combine(lib.Folder, "bolt.xls");
                string error = "";
                Assert.True(new ExcelImportExport(file, null).Export(bolt, ref error), error);

                using (XLWorkbook book = new XLWorkbook(new MemoryStream(File.ReadAllBytes(file))))
                {
                    IXLWorksheet sheet = book.Worksheet(1);
                    Assert.Equal("Hex Bolt", sheet.Cell("B1").GetString());
                    Assert.Equal("BOLT_PN", sheet.Cell("B2").GetString());
                    // the hidden_ columns are left out; data starts after an empty row
                    string[] headers = bolt.Solver.SolveTable.Columns.Cast<System.Data.DataColumn>().Select(c => c.Caption).Where(c => !c.StartsWith("hidden_")).ToArray();
                    // Header cells are compared in order from column 1, so hidden columns are
                    // skipped without leaving gaps.
                    Assert.Equal(headers, Enumerable.Range(1, headers.Length).Select(c => sheet.Cell(4, c).GetString()));
                    Assert.True(sheet.Cell(4, 1).Style.Font.Bold);
                    Assert.True(sheet.Row(5).IsEmpty());
                    // Data rows take rows 6 to the last used row, so their count is the last row
                    // number minus 5; with 10 rows the last used row is 15.
                    Assert.Equal(bolt.Solver.SolveTable.Rows.Count, sheet.LastRowUsed().RowNumber() - 5);
                    Assert.Equal(bolt.Solver.SolveTable.Rows[0][0].ToString(), sheet.Cell(6, 1).GetString());
                }
            }
        }

        [Fact]
        public void ExportWritesColumnsPastTheTwentySixth()
        {
            using (TestLibrary lib = new TestLibrary())
            {
                ToolboxFile bolt = (ToolboxFile)lib.Open().LoadByPartNumberID("BOLT_PN");
                Assert.Equal(ErrorEnums.eOk, bolt.Solver.SolveAllConfigs(null, null));
                System.Data.DataTable table = bolt.Solver.SolveTable;
                while (table.Columns.Count < 30) table.Columns.Add("Property " + table.Columns.Count);
                string file = Path.Combine(lib.Folder, "bolt.xls");
                string error = "";
                Assert.True(new ExcelImportExport(file, null).Export(bolt, ref error), error);

                // AA is the 27th column, so it must hold the caption at index 26 of the visible
                // columns.
                using (XLWorkbook book = new XLWorkbook(new MemoryStream(File.ReadAllBytes(file))))
                    Assert.Equal(table.Columns.Cast<System.Data.DataColumn>().Where(c => !c.Caption.StartsWith("hidden_")).ElementAt(26).Caption, book.Worksheet(1).Cell("AA4").GetString());
            }
        }
    }
}

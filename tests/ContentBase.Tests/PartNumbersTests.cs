/*
 * Round-trips fastener part numbers through a spreadsheet. A screw is loaded and its rules
 * initialized, then PartNumbers writes its configurations to a file beside the test database. That
 * file is edited with ClosedXML and read back by Import into the screw's AllConfigurations table.
 * A second test gives the fastener a part number id made only of digits and checks that export and
 * import still agree. Each test deletes its spreadsheet inside the database's using block.
 */
using System.Data;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Xunit;

namespace ContentBase.Tests
{
    public class PartNumbersTests
    {
        [Fact]
        public void ExportedSpreadsheetEditsComeBackThroughImport()
        {
            using (BrowserDatabase browser = new BrowserDatabase())
            {
                Fastener screw = browser.LoadScrew();
                // Rules must be initialized before export; on failure ErrorMessage becomes the
                // assertion message.
                Assert.True(screw.InitializeRules(), screw.ErrorMessage);
                PartNumbers partNumbers = new PartNumbers(screw) { ResourceString = screw.ResourceString };
                // The spreadsheet takes the database file's path with only the extension changed
                // to .xls.
                string file = Path.ChangeExtension(browser.File, ".xls");
                string error = "";
                Assert.True(partNumbers.Export(file, screw, ref error), error);

                // The workbook is opened from an in-memory copy of the bytes, so no handle on the
                // file stays open when the edited bytes are written back to the same path.
                using (XLWorkbook book = new XLWorkbook(new MemoryStream(File.ReadAllBytes(file))))
                {
                    IXLWorksheet sheet = book.Worksheet(1);
                    Assert.Equal("Socket Head Cap Screw", sheet.Cell("B1").GetString());
                    Assert.Equal("SHCSCREW_AI_BS_PN", sheet.Cell("B2").GetString());
                    // headers in row 4 (hidden columns left out), the configurations from row 6
                    Assert.Equal(new[] { "Size", "Length", "Finish", "textColumnConfigName", "textColumnPartNumber" },
                        Enumerable.Range(1, 5).Select(c => sheet.Cell(4, c).GetString()));
                    // With configurations starting at row 6, sheet row 11 is the sixth
                    // configuration, which is why the edit appears in AllConfigurations.Rows[5]
                    // after import; column 4 holds its configuration name.
                    Assert.Equal("M8 x 25", sheet.Cell(11, 4).GetString());
                    sheet.Cell(11, 5).Value = "91251A-25Z";
                    // Column 6 is not among the checked headers, yet on import it lands in
                    // textColumnDescription.
                    sheet.Cell(11, 6).Value = "Zinc plated";
                    using (MemoryStream stream = new MemoryStream())
                    {
                        book.SaveAs(stream);
                        File.WriteAllBytes(file, stream.ToArray());
                    }
                }
                Assert.True(partNumbers.Import(file, screw, ref error), error);
                DataRow zinc = screw.AllConfigurations.Rows[5];
                Assert.Equal("91251A-25Z", zinc["textColumnPartNumber"]);
                Assert.Equal("Zinc plated", zinc["textColumnDescription"]);
                // The fifth configuration keeps an empty part number, so import wrote only to the
                // row that was edited.
                Assert.Equal("", screw.AllConfigurations.Rows[4]["textColumnPartNumber"]);

                // a spreadsheet of another fastener is refused
                using (XLWorkbook book = new XLWorkbook(new MemoryStream(File.ReadAllBytes(file))))
                {
                    // B2 holds the fastener's part number id, and Import compares it with the
                    // screw it is given, so another id makes it refuse the whole file.
                    book.Worksheet(1).Cell("B2").Value = "OTHER_PN";
                    using (MemoryStream stream = new MemoryStream())
                    {
                        book.SaveAs(stream);
                        File.WriteAllBytes(file, stream.ToArray());
                    }
                }
                Assert.False(partNumbers.Import(file, screw, ref error));
                Assert.Equal("errExcelImportWrongFile", error);
                File.Delete(file);
            }
        }

        [Fact]
        public void AFastenerIdOfDigitsComesBackThroughImport()
        {
            using (BrowserDatabase browser = new BrowserDatabase())
            {
                // Every row of AI_TYPE_BS gets the digit-only id '0125', the same id given to
                // FastenerDataset, so the exported B2 must come back as that text for Import to
                // match it.
                browser.Run("update [AI_TYPE_BS] set [PartNumberID] = '0125'");
                FastenerDataset dataset = new FastenerDataset("0125");
                // The dataset is loaded directly rather than through LoadScrew, so that the
                // changed id is used.
                Assert.True(dataset.Load(browser.Db, "Ansi Inch", "AI_", "AI_TYPE_BS"));
                Fastener screw = new Fastener(dataset);
                Assert.True(screw.InitializeRules(), screw.ErrorMessage);
                PartNumbers partNumbers = new PartNumbers(screw) { ResourceString = screw.ResourceString };
                string file = Path.ChangeExtension(browser.File, ".xls");
                string error = "";
                Assert.True(partNumbers.Export(file, screw, ref error), error);
                Assert.True(partNumbers.Import(file, screw, ref error), error);
                File.Delete(file);
            }
        }
    }
}

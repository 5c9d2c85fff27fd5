/*
 * Loads a fastener's configured part numbers from the partnumbers table into PartNumberItem
 * objects, and moves its configuration table to and from an Excel sheet through COM. The
 * constructor fills the item list. GetPartNumber, SavePartNumber and SetCurrentPartNumber then
 * read or change that list, and Save writes only items marked dirty. Export lays out the
 * fastener's AllConfigurations table with the name and ID on rows 1 and 2, captions on row 4 and
 * data from row 6, leaving out hidden_ columns. Import reads that same layout back into the table
 * by configuration name. test runs an export, an edit, an import and a second export, and writes
 * any cell mismatches to a StreamWriter.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.InteropServices;

using Microsoft.Office.Interop.Excel;
using Marshal = sldtoolboxdata.ExcelMarshal;


namespace ContentBase {
    public class PartNumbers {
        /// <summary>
        /// Stays null until the constructor reads at least one row or SavePartNumber adds one, so
        /// readers check for null first.
        /// </summary>
        private ObservableCollection<PartNumberItem> _partnumbers = null;
        /// <summary>
        /// Optional; Export and Import report progress through it only when it has been set.
        /// </summary>
        private BackgroundWorker _worker_thread;
        private Fastener _the_fastener;
        /// <summary>
        /// Supplies localized captions and messages; Import compares the sheet headers with its
        /// results.
        /// </summary>
        private ResourceStringDelegate _resource_string_delegate;

        #region Methods

        /// <summary>
        /// Reads every row whose partnumberid matches the fastener and whose configuration name is
        /// not empty, and wraps each row in a PartNumberItem.
        /// </summary>
        public PartNumbers(Fastener theFastener) {
            DbRecordset rsPartNumbers = new DbRecordset(theFastener.Database);

            _the_fastener = theFastener;

            // Doubling single quotes keeps the ID inside the quoted SQL literal: ab'c becomes
            // ab''c. A null ID becomes an empty string.
            string sPartNumberID = (theFastener.PartNumberID ?? "").Replace("'", "''");
            string sQuery =
                "Select * from partnumbers where partnumberid='" + sPartNumberID + "' and [Configuration Name] <> ''";

            if (rsPartNumbers.Open(sQuery, true)) {
                while (!rsPartNumbers.IsEOF()) {
                    // The list is created lazily, so a fastener with no matching rows leaves it
                    // null.
                    if (_partnumbers == null) {
                        _partnumbers = new ObservableCollection<PartNumberItem>();
                    }

                    _partnumbers.Add(new PartNumberItem(rsPartNumbers));
                    rsPartNumbers.MoveNext();
                }
            }
        }

        /// <summary>
        /// Builds an A1-style address from a 1-based row and column; for example, row 6 and column
        /// 3 give "C6". Columns past 26 use two or more letters, e.g. "AA6".
        /// </summary>
        internal string GetRange(int nRow, int nCol) {
            string range = "";

            switch (nCol) {
                case 1: // A
                    range = "A";
                    break;

                case 2: // B
                    range = "B";
                    break;

                case 3: // C
                    range = "C";
                    break;

                case 4: // D
                    range = "D";
                    break;

                case 5: // E
                    range = "E";
                    break;

                case 6: // F
                    range = "F";
                    break;

                case 7: // G
                    range = "G";
                    break;

                case 8: // H
                    range = "H";
                    break;

                case 9: // I
                    range = "I";
                    break;

                case 10: // J
                    range = "J";
                    break;

                case 11: // K
                    range = "K";
                    break;

                case 12: // L
                    range = "L";
                    break;

                case 13: // M
                    range = "M";
                    break;

                case 14: // N
                    range = "N";
                    break;

                case 15: // O
                    range = "O";
                    break;

                case 16: // P
                    range = "P";
                    break;

                case 17: // Q
                    range = "Q";
                    break;

                case 18: // R
                    range = "R";
                    break;

                case 19: // S
                    range = "S";
                    break;

                case 20: // T
                    range = "T";
                    break;

                case 21: // U
                    range = "U";
                    break;

                case 22: // V
                    range = "V";
                    break;

                case 23: // W
                    range = "W";
                    break;

                case 24: // X
                    range = "X";
                    break;

                case 25: // Y
                    range = "Y";
                    break;

                case 26: // Z
                    range = "Z";
                    break;

                default:
                    // Builds letters from the right in base 26 with no zero digit. For 28, n=28
                    // gives 'B', then n=(28-1)/26=1 gives 'A', so the result is "AB". A column of
                    // zero or less skips the loop and returns only the row number.
                    for (int n = nCol; n > 0; n = (n - 1) / 26) {
                        range = (char)('A' + (n - 1) % 26) + range;
                    }
                    break;
            }

            return (range + nRow);
        }

        /// <summary>
        /// Compares the displayed text of two cells and writes the label to the log only when they
        /// differ.
        /// </summary>
        private void comp_cells(Range cell1, Range cell2, StreamWriter sw, string str) {
            if ((cell1.Text).ToString() != (cell2.Text).ToString()) {
                sw.WriteLine("Data in " + str + " not set correctly");
            }
        }

        /// <summary>
        /// Round-trip check on fixed files under C:/temp. It exports, writes known values into
        /// columns F to H with Excel, imports that sheet back into the fastener's table, exports
        /// again and compares the cells in both files. It returns false at the first failing step
        /// or on any exception; cell mismatches are only logged.
        /// </summary>
        internal bool test(StreamWriter sw) {
            try {
                string sErrorMsg = "";
                // The earlier run's file is removed first so the export starts from no file.
                if (System.IO.File.Exists("C:/temp/temp.xls")) {
                    System.IO.File.Delete("C:/temp/temp.xls");
                }
                if (!Export("C:/temp/temp", _the_fastener, ref sErrorMsg)) {
                    sw.WriteLine("Table not exported");
                    return false;
                }

                Application xlApp = new ApplicationClass();
                xlApp.Visible = false;
                Workbooks workbooks = xlApp.Workbooks;
                Workbook workbook = workbooks.Open("C:/temp/temp", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                        Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                Worksheet worksheet;

                if (workbook != null) {
                    worksheet = (Worksheet)workbook.Sheets[1];
                    // Row 6 is the first data row in the export layout, and columns 6 to 8 are F
                    // to H.
                    worksheet.Cells[6, 6] = "1";
                    worksheet.Cells[6, 7] = "first part";
                    worksheet.Cells[6, 8] = "1st";
                    worksheet.Cells[1594, 6] = "2";
                    worksheet.Cells[1594, 7] = "second part";
                    worksheet.Cells[1594, 8] = "2nd";
                    worksheet.Cells[1607, 6] = "3";
                    worksheet.Cells[1607, 7] = "third part";
                    worksheet.Cells[1607, 8] = "3rd";
                    worksheet.Cells[3908, 6] = "4";
                    worksheet.Cells[3908, 7] = "fourth part";
                    worksheet.Cells[3908, 8] = "4th";
                    worksheet.Cells[8099, 6] = "5";
                    worksheet.Cells[8099, 7] = "fifth part";
                    worksheet.Cells[8099, 8] = "5th";
                    // The save must come before Import, because Import opens the file from disk.
                    workbook.Save();
                    workbook.Close(false, null, Missing.Value);
                    workbooks.Close();
                } else {
                    sw.WriteLine(ResourceString(ResourceStrings.errExcelCouldntOpenFile));
                    return false;
                }

                if (!Import("C:/temp/temp.xls", _the_fastener, ref sErrorMsg)) {
                    sw.WriteLine("Table not imported");
                    return false;
                }

                sErrorMsg = "";

                if (System.IO.File.Exists("C:/temp/temp2.xls")) {
                    System.IO.File.Delete("C:/temp/temp2.xls");
                }

                if (!Export("C:/temp/temp2", _the_fastener, ref sErrorMsg)) {
                    sw.WriteLine("Changed table not exported");
                    return false;
                }

                Application xlApp2 = new ApplicationClass();
                xlApp2.Visible = false;
                Workbooks workbooks2 = xlApp2.Workbooks;
                Workbook workbook2 = workbooks2.Open("C:/temp/temp2", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                        Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                // The first Excel instance is still running, so it reopens the edited file to
                // compare it with the second export.
                workbooks = xlApp.Workbooks;
                workbook = workbooks.Open("C:/temp/temp", Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                        Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                Worksheet worksheet2, worksheet3;

                if (workbook2 != null) {
                    worksheet2 = (Worksheet)workbook2.Sheets[1];
                    worksheet3 = (Worksheet)workbook.Sheets[1];
                    // Each check compares the edited sheet with the re-exported one. A difference
                    // means the value did not travel through the table and back.
                    comp_cells(worksheet3.get_Range("F6", "F6"), worksheet2.get_Range("F6", "F6"), sw, "[6,6]");
                    comp_cells(worksheet3.get_Range("G6", "G6"), worksheet2.get_Range("G6", "G6"), sw, "[6,7]");
                    comp_cells(worksheet3.get_Range("H6", "H6"), worksheet2.get_Range("H6", "H6"), sw, "[6,8]");
                    comp_cells(worksheet3.get_Range("F1594", "F1594"), worksheet2.get_Range("F1594", "F1594"), sw, "[1594,6]");
                    comp_cells(worksheet3.get_Range("G1594", "G1594"), worksheet2.get_Range("G1594", "G1594"), sw, "[1594,7]");
                    comp_cells(worksheet3.get_Range("H1594", "H1594"), worksheet2.get_Range("H1594", "H1594"), sw, "[1594,8]");
                    comp_cells(worksheet3.get_Range("F3908", "F3908"), worksheet2.get_Range("F3908", "F3908"), sw, "[3908,6]");
                    comp_cells(worksheet3.get_Range("G3908", "G3908"), worksheet2.get_Range("G3908", "G3908"), sw, "[3908,7]");
                    comp_cells(worksheet3.get_Range("H3908", "H3908"), worksheet2.get_Range("H3908", "H3908"), sw, "[3908,8]");
                    comp_cells(worksheet3.get_Range("F8099", "F8099"), worksheet2.get_Range("F8099", "F8099"), sw, "[8099,6]");
                    comp_cells(worksheet3.get_Range("G8099", "G8099"), worksheet2.get_Range("G8099", "G8099"), sw, "[8099,7]");
                    comp_cells(worksheet3.get_Range("H8099", "H8099"), worksheet2.get_Range("H8099", "H8099"), sw, "[8099,8]");
                    Marshal.ReleaseComObject(worksheet3);
                    workbook2.Close(false, null, Missing.Value);
                    workbooks2.Close();
                    Marshal.ReleaseComObject(worksheet2);
                    Marshal.ReleaseComObject(workbook2);
                    Marshal.ReleaseComObject(workbooks2);

                    worksheet2 = null;
                    worksheet3 = null;
                } else {
                    sw.WriteLine(ResourceString(ResourceStrings.errExcelCouldntOpenFile));
                    return false;
                }

                if (workbook2 != null) {
                    xlApp.Quit();

                    // Repeats the release until the call returns 0, so this code keeps no
                    // reference to the first Excel application.
                    while (Marshal.ReleaseComObject(xlApp) != 0) {
                    }

                    Marshal.ReleaseComObject(workbook);
                    Marshal.ReleaseComObject(workbooks);
                    xlApp = null;
                    workbook = null;
                    workbooks = null;
                }

                xlApp2.Quit();

                while (Marshal.ReleaseComObject(xlApp2) != 0) {
                }

                xlApp2 = null;
                workbook2 = null;
                workbooks2 = null;

                // Collects the released COM wrappers and runs their finalizers before the method
                // returns.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            } catch (Exception exCaught) {
                sw.WriteLine("exception caught " + exCaught.Message);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Writes the fastener's configuration table to a new workbook saved as sExportFilename. If
        /// any step throws, it returns false with sErrorMsg set.
        /// </summary>
        public bool Export(string sExportFilename, Fastener theFastener, ref string sErrorMsg) {
            bool bResult = true;

            try {
                Application xlApp = new ApplicationClass();
                xlApp.Visible = false;

                Workbooks xlWBs = xlApp.Workbooks;
                Workbook excelWorkbook = xlWBs.Add(Missing.Value);
                Worksheet excelWorksheet = (Worksheet)excelWorkbook.Sheets[1];

                excelWorksheet.Activate();
                Range cell;

                bool bFirstRow = false;

                System.Data.DataTable theConfigurations = theFastener.AllConfigurations;

                int nNumberOfColumns = theConfigurations.Columns.Count;
                // Five rows over the data count cover the header block. For example, 100 data rows
                // fill rows 6 to 105, so the text format below must reach row 105.
                int nNumberOfRows = theConfigurations.Rows.Count + 5;
                const int nMaxRows = 32000;

                if (nNumberOfRows > nMaxRows) {
                    nNumberOfRows = nMaxRows;
                }

                // Formats the whole block as text ("@") before any value is written, so Excel
                // keeps values as they were typed instead of converting them.
                cell = excelWorksheet.get_Range("A1", GetRange(nNumberOfRows, nNumberOfColumns));
                cell.NumberFormat = "@";
                Marshal.ReleaseComObject(cell);
                cell = null;

                excelWorksheet.Cells[1, 1] = "Fastener Name";
                excelWorksheet.Cells[1, 2] = theFastener.Name;
                excelWorksheet.Cells[2, 1] = "Fastener ID";
                excelWorksheet.Cells[2, 2] = theFastener.PartNumberID;

                int nColumn;
                int nRow = 4;
                string sRange;

                foreach (System.Data.DataRow theRow in theConfigurations.Rows) {
                    // Stops writing once the row pointer passes the 32000-row cap.
                    if (nRow > nMaxRows) {
                        break;
                    }

                    nColumn = 1;

                    // Runs on the first data row only. It writes the visible captions in bold on
                    // row 4, then skips row 5 so data starts on row 6. An empty table gets no
                    // captions.
                    if (!bFirstRow) {
                        bFirstRow = true;

                        foreach (System.Data.DataColumn theColumn in theConfigurations.Columns) {
                            if (!theColumn.Caption.StartsWith("hidden_")) {
                                sRange = GetRange(nRow, nColumn++);
                                cell = excelWorksheet.get_Range(sRange, sRange);
                                Font font = cell.Font;
                                font.Bold = true;
                                Marshal.ReleaseComObject(font);
                                font = null;
                                cell.Value2 = theColumn.Caption;
                                Marshal.ReleaseComObject(cell);
                                cell = null;
                            }
                        }

                        nRow += 2;
                    }

                    nColumn = 1;
                    // Visible values are packed to the left of an array sized for all columns.
                    // Slots left over by hidden columns stay null, so the trailing cells of the
                    // write stay empty.
                    string[] row = new string[nNumberOfColumns];
                    int nRealRow = 0;

                    for (int i = 0; i < nNumberOfColumns; i++) {
                        if (!theConfigurations.Columns[i].Caption.StartsWith("hidden_")) {
                            row[nRealRow++] = theRow[i].ToString();
                        }
                    }

                    cell = excelWorksheet.get_Range(GetRange(nRow, 1), GetRange(nRow, nNumberOfColumns));
                    cell.Value = row;
                    Marshal.ReleaseComObject(cell);
                    cell = null;

                    nRow++;

                    if (_worker_thread != null) {
                        // Progress is a percentage of the row count. For example, with 105 rows,
                        // nRow is 7 after the first data row and 7/105*100 gives 6.
                        _worker_thread.ReportProgress((int)(((double)nRow / (double)nNumberOfRows) * 100));
                    }
                }

                // Autofits every column up to the table's full column count, hidden columns
                // included in that count.
                for (int i = 1; i <= nNumberOfColumns; ++i) {
                    sRange = GetRange(1, i);
                    cell = excelWorksheet.get_Range(sRange, sRange);
                    cell.EntireColumn.AutoFit();
                    Marshal.ReleaseComObject(cell);
                    cell = null;
                }

                // An existing file is deleted so that Close can save under that name.
                if (File.Exists(sExportFilename)) {
                    File.Delete(sExportFilename);
                }

                // Closing with true saves the workbook to sExportFilename.
                excelWorkbook.Close(true, sExportFilename, Missing.Value);
                xlWBs.Close();

                Marshal.ReleaseComObject(excelWorksheet);
                Marshal.ReleaseComObject(excelWorkbook);
                Marshal.ReleaseComObject(xlWBs);

                xlApp.Quit();

                // Releases repeatedly until the call returns 0, so no reference to this Excel
                // application remains.
                while (Marshal.ReleaseComObject(xlApp) != 0) {
                }

                excelWorksheet = null;
                xlApp = null;
                cell = null;
                excelWorkbook = null;
                xlWBs = null;

                GC.Collect();
                GC.WaitForPendingFinalizers();
            } catch (Exception ex) {
                sErrorMsg = "Export Failed, '" + ex.Message + "'";
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Reads one cell's Value2 as a string, giving "" for an empty cell, and releases the Range
        /// before returning.
        /// </summary>
        internal string GetCellValue(Worksheet theSheet, int nRow, int nCol) {
            string sRange = GetRange(nRow, nCol);
            Range theCell = theSheet.get_Range(sRange, sRange);
            string sResult = "";

            if (theCell.Value2 != null) {
                sResult = theCell.Value2.ToString();
            }

            Marshal.ReleaseComObject(theCell);
            theCell = null;
            return sResult;
        }

        /// <summary>
        /// Maps a table column index to its 1-based sheet column in the packed export layout.
        /// </summary>
        private static int GetSheetColumn(System.Data.DataTable theTable, int nColumnIndex) {
            int nSheetColumn = 1;

            // Starts at 1 and adds one for each visible column before the index. For columns [A,
            // hidden_x, B, C], index 3 counts A and B and gives 3. An index of -1 gives 1.
            for (int i = 0; i < nColumnIndex; i++) {
                if (!theTable.Columns[i].Caption.StartsWith("hidden_")) {
                    nSheetColumn++;
                }
            }

            return nSheetColumn;
        }

        /// <summary>
        /// Finds sConfigName in the configuration name column and copies that row's value from
        /// nValueColumn into sValue. It returns false, leaving sValue unchanged, when the name is
        /// not found. Row nRow is tried first, and only then are rows 4 to nMaxRows searched.
        /// </summary>
        internal bool GetValueInSpreadsheet(Worksheet theSheet, string sConfigName, int nConfigNameColumn, ref int nRow,
                                            int nValueColumn, ref string sValue, int nMaxRows) {
            bool bResult = true;
            string sValueFound = GetCellValue(theSheet, nRow, nConfigNameColumn);

            if (sValueFound == sConfigName) {
                sValue = GetCellValue(theSheet, nRow, nValueColumn);
                return bResult;
            }

            string sRangeFrom = GetRange(4, nConfigNameColumn);
            string sRangeTo = GetRange(nMaxRows, nConfigNameColumn);
            Range allCells = theSheet.get_Range(sRangeFrom, sRangeTo);
            // This is a whole-cell, case-sensitive search of cell values, and Find returns null
            // when nothing matches.
            Range found = allCells.Find(sConfigName, Type.Missing, XlFindLookIn.xlValues,
                                        XlLookAt.xlWhole, XlSearchOrder.xlByRows, XlSearchDirection.xlNext,
                                        true, Type.Missing, Type.Missing);

            if (found != null) {
                sValue = GetCellValue(theSheet, found.Row, nValueColumn);
            } else {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Reads values from a sheet in the Export layout back into the fastener's configuration
        /// table. Rows are matched by configuration name, and the part number, description and
        /// comment are updated. It fails with a message when the ID in B2 differs, a header is
        /// missing or the file does not open. Any exception returns false with no message.
        /// </summary>
        public bool Import(string sImportFilename, Fastener theFastener, ref string sErrorMsg) {
            bool bResult = true;

            try {
                Application xlApp = new ApplicationClass();
                xlApp.Visible = false;

                Workbooks xlWBs = xlApp.Workbooks;
                Workbook excelWorkbook = xlWBs.Open(sImportFilename, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                                                          Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                if (excelWorkbook != null) {
                    Worksheet excelWorksheet = (Worksheet)excelWorkbook.Sheets[1];

                    // Cell B2 holds the fastener ID written by Export, so a sheet from another
                    // fastener is rejected.
                    string sPartNumberImport = GetCellValue(excelWorksheet, 2, 2);

                    if (sPartNumberImport == theFastener.PartNumberID) {
                        System.Data.DataTable theConfigurations = theFastener.AllConfigurations;

                        int nNumberOfColumns = theConfigurations.Columns.Count;
                        int nNumberOfRows = theConfigurations.Rows.Count;
                        int nColumnIndex = 0;
                        int nPartNumberColumnIndex = -1;
                        int nDescriptionColumnIndex = -1;
                        int nCommentColumnIndex = -1;
                        int nConfigNameColumnIndex = -1;

                        // These indexes count every table column, hidden ones included, while
                        // Export leaves hidden columns out, so GetSheetColumn maps them to the
                        // sheet columns.
                        foreach (System.Data.DataColumn theColumn in theConfigurations.Columns) {
                            if (theColumn.Caption == ResourceString(ResourceStrings.textColumnPartNumber)) {
                                nPartNumberColumnIndex = nColumnIndex;
                            } else if (theColumn.Caption == ResourceString(ResourceStrings.textColumnDescription)) {
                                nDescriptionColumnIndex = nColumnIndex;
                            } else if (theColumn.Caption == ResourceString(ResourceStrings.textColumnComment)) {
                                nCommentColumnIndex = nColumnIndex;
                            } else if (theColumn.Caption == ResourceString(ResourceStrings.textColumnConfigName)) {
                                nConfigNameColumnIndex = nColumnIndex;
                            }

                            nColumnIndex++;
                        }

                        // A caption that was not found leaves its index at -1, which maps to sheet
                        // column 1.
                        int nPartNumberSheetColumn = GetSheetColumn(theConfigurations, nPartNumberColumnIndex);
                        int nDescriptionSheetColumn = GetSheetColumn(theConfigurations, nDescriptionColumnIndex);
                        int nCommentSheetColumn = GetSheetColumn(theConfigurations, nCommentColumnIndex);
                        int nConfigNameSheetColumn = GetSheetColumn(theConfigurations, nConfigNameColumnIndex);

                        // All four captions must appear on row 4 at their mapped columns, or
                        // nothing is imported.
                        if ((GetCellValue(excelWorksheet, 4, nPartNumberSheetColumn) == ResourceString(ResourceStrings.textColumnPartNumber)) &&
                                (GetCellValue(excelWorksheet, 4, nDescriptionSheetColumn) == ResourceString(ResourceStrings.textColumnDescription)) &&
                                (GetCellValue(excelWorksheet, 4, nCommentSheetColumn) == ResourceString(ResourceStrings.textColumnComment)) &&
                                (GetCellValue(excelWorksheet, 4, nConfigNameSheetColumn) == ResourceString(ResourceStrings.textColumnConfigName))
                                ) {
                            string sPartNumber = "";
                            string sDescription = "";
                            string sComment = "";
                            string sConfigName = "";
                            // The pointer starts on row 6 and moves one row per table row, so a
                            // sheet in table order is matched by the direct check without a
                            // search.
                            int nSpreadsheetRow = 6;
                            // This is the search limit: for example, 100 table rows are searched
                            // on rows 4 to 106.
                            int nRowsInSpreadsheet = theConfigurations.Rows.Count + 6;

                            foreach (System.Data.DataRow theRow in theConfigurations.Rows) {
                                sConfigName = theRow[nConfigNameColumnIndex].ToString();

                                if (GetValueInSpreadsheet(excelWorksheet, sConfigName, nConfigNameSheetColumn,
                                        ref nSpreadsheetRow, nPartNumberSheetColumn, ref sPartNumber, nRowsInSpreadsheet)) {
                                    // A name not found in the sheet leaves that field of the row
                                    // unchanged.
                                    theRow[nPartNumberColumnIndex] = sPartNumber;
                                }

                                if (GetValueInSpreadsheet(excelWorksheet, sConfigName, nConfigNameSheetColumn,
                                                          ref nSpreadsheetRow, nDescriptionSheetColumn, ref sDescription,
                                                          nRowsInSpreadsheet)) {
                                    theRow[nDescriptionColumnIndex] = sDescription;
                                }

                                if (GetValueInSpreadsheet(excelWorksheet, sConfigName, nConfigNameSheetColumn,
                                                          ref nSpreadsheetRow, nCommentSheetColumn, ref sComment,
                                                          nRowsInSpreadsheet)) {
                                    theRow[nCommentColumnIndex] = sComment;
                                }

                                nSpreadsheetRow++;

                                if (_worker_thread != null) {
                                    _worker_thread.ReportProgress((int)(((double)nSpreadsheetRow / (double)nRowsInSpreadsheet) * 100));
                                }
                            }
                        } else {
                            sErrorMsg = ResourceString(ResourceStrings.errExcelImportDidNotFindColumn);
                            bResult = false;
                        }
                    } else {
                        sErrorMsg = ResourceString(ResourceStrings.errExcelImportWrongFile);
                        bResult = false;
                    }

                    // Closing with true saves the workbook back over sImportFilename.
                    excelWorkbook.Close(true, sImportFilename, Missing.Value);
                    xlWBs.Close();

                    Marshal.ReleaseComObject(excelWorksheet);
                    Marshal.ReleaseComObject(excelWorkbook);
                    Marshal.ReleaseComObject(xlWBs);
                    excelWorksheet = null;
                } else {
                    sErrorMsg = ResourceString(ResourceStrings.errExcelCouldntOpenFile);
                    bResult = false;
                }

                xlApp.Quit();

                while (Marshal.ReleaseComObject(xlApp) != 0) {
                }

                xlApp = null;
                excelWorkbook = null;
                xlWBs = null;

                GC.Collect();
                GC.WaitForPendingFinalizers();
            } catch (Exception) {
                return false;
            }

            return bResult;
        }

        /// <summary>
        /// Copies the first item whose configuration name matches, ignoring case, into the ref
        /// parameters. It returns false and leaves them unchanged when the list is null or nothing
        /// matches.
        /// </summary>
        public bool GetPartNumber(string sConfigName, ref string sPartNumber, ref string sDescription, ref string sComment, ref int nKey) {
            if (_partnumbers == null) {
                return false;
            }

            foreach (PartNumberItem partnumber in _partnumbers) {
                if (partnumber.ConfigurationName.Equals(sConfigName, StringComparison.CurrentCultureIgnoreCase)) {
                    sPartNumber = partnumber.PartNumber;
                    sDescription = partnumber.PartDescription;
                    sComment = partnumber.Comment;
                    nKey = partnumber.Key;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Saves only dirty items and keeps going after a failure. It returns false if any save
        /// failed, and true when there is nothing to save.
        /// </summary>
        public bool Save() {
            bool bResult = true;

            if (_partnumbers != null) {
                foreach (PartNumberItem partnumber in _partnumbers) {
                    if (partnumber.IsDirty && !partnumber.Save(_the_fastener)) {
                        bResult = false;
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Updates the item for sConfigName, or adds a new one, in memory only; Save writes dirty
        /// items later. It returns false only when an exception is thrown.
        /// </summary>
        public bool SavePartNumber(int nKey, string sConfigName, string sPartNumber, string sDescription,
                                                string sComment, string  sGridValues) {
            try {
                PartNumberItem theItem = null;

                // A call with key 0 and no part number changes nothing and counts as success.
                if (nKey == 0 && sPartNumber == string.Empty) {
                    return true;
                }

                if (_partnumbers == null) {
                    _partnumbers = new ObservableCollection<PartNumberItem>();
                }

                // Matches names ignoring case, as GetPartNumber does.
                foreach (PartNumberItem partnumber in _partnumbers) {
                    if (partnumber.ConfigurationName.Equals(sConfigName, StringComparison.CurrentCultureIgnoreCase)) {
                        theItem = partnumber;
                        break;
                    }
                }

                if (theItem == null) {
                    theItem = new PartNumberItem(_the_fastener);
                    _partnumbers.Add(theItem);
                }

                // The comment reaches the item only through the rewritten grid values string.
                UpdateComment(ref sGridValues, sComment);

                theItem.ConfigurationName = sConfigName;
                theItem.PartNumber = sPartNumber;
                theItem.PartDescription = sDescription;
                theItem.GridValues = sGridValues;
            } catch (Exception) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces the text after the "998=" key, up to the next '\x1e' separator, with sComment.
        /// For "1=a\x1e998=old\x1e" and "new" the result is "1=a\x1e998=new\x1e". Replace changes
        /// every occurrence of that text, and a string without the key is left unchanged.
        /// </summary>
        private void UpdateComment(ref string sGridValues, string sComment) {
            int nLocationOfCommentKey = sGridValues.IndexOf("998=");

            if (nLocationOfCommentKey != -1) {
                int nEndOfComment = sGridValues.IndexOf('\x1e', nLocationOfCommentKey);

                sGridValues = sGridValues.Replace(sGridValues.Substring(nLocationOfCommentKey,
                                                  nEndOfComment - nLocationOfCommentKey), "998=" + sComment);
            }
        }

        internal void SetCurrentPartNumber(string sConfigName) {
            if (_partnumbers != null) {
                foreach (PartNumberItem partnumber in _partnumbers) {
                    // Selects the item with exactly this name and clears all the others. Unlike
                    // the lookups above, this comparison is case-sensitive.
                    partnumber.IsSelected = partnumber.ConfigurationName.Equals(sConfigName);
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Import calls it for captions and messages, so it must be set before Import runs.
        /// </summary>
        public ResourceStringDelegate ResourceString {
            set { _resource_string_delegate = value; }
            get { return _resource_string_delegate; }
        }

        /// <summary>
        /// Null when no part numbers have been loaded or added.
        /// </summary>
        public ObservableCollection<PartNumberItem> PartNumberItems {
            get { return _partnumbers; }
        }

        /// <summary>
        /// Set-only; while it is null, Export and Import report no progress.
        /// </summary>
        public BackgroundWorker WorkerThread {
            set { _worker_thread = value; }
        }

        #endregion
    }
}

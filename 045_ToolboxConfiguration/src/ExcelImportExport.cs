/*
 * Moves a fastener's SolveTable between the in-memory DataTable and an Excel workbook through COM
 * interop. Export writes the fastener title and ID in rows 1 and 2, bold column headers in row 4
 * and one data row per table row from row 6, leaving out hidden_ columns. Import checks that B2
 * matches the fastener ID and that row 4 holds the expected headers. It then copies part number,
 * description, comment and editable custom property values back into the table, matched by
 * configuration name. Both run inside a ForceEnglishCulture scope, report progress through the
 * optional BackgroundWorker and release the COM objects they take before quitting Excel.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.ComponentModel;
using sldtoolboxdata;

namespace ToolboxConfiguration
{
   using Excel = Microsoft.Office.Interop.Excel;
   using Marshal = ExcelMarshal;
   using sldtoolboxdata;
   using System.Data;

   public class ExcelImportExport
   {
      /// <summary>
      /// Path used as the save target by Export and as the workbook opened by Import, which also
      /// saves back to it.
      /// </summary>
      private string iFilename;
      /// <summary>
      /// May be null, in which case no progress is reported; otherwise the worker needs progress
      /// reporting enabled, or ReportProgress throws into the catch.
      /// </summary>
      private BackgroundWorker iWorkerThread;

      public ExcelImportExport(string sFilename, BackgroundWorker workerThread)
      {
         iFilename = sFilename;
         iWorkerThread = workerThread;
      }

      /// <summary>
      /// Returns false and sets sErrorMsg from the exception message if any step throws; on success
      /// sErrorMsg is left as passed in.
      /// </summary>
      public bool Export(ToolboxFile theFastener, ref string sErrorMsg)
      {
         bool bRet = true;

         using (new ForceEnglishCulture())
         {
            Excel.Application excel = null;
            try
            {
               excel = new Excel.Application();
               excel.Visible = false;
               Excel.Workbooks workbooks = excel.Workbooks;
               Excel.Workbook workbook = workbooks.Add(System.Reflection.Missing.Value);
               Excel.Worksheet worksheet = (Excel.Worksheet)workbook.Sheets[1];
               worksheet.Activate();

               worksheet.Cells[1, 1] = "Fastener Name";
               worksheet.Cells[1, 2] = theFastener.Title;
               worksheet.Cells[2, 1] = "Fastener ID";
               worksheet.Cells[2, 2] = theFastener.PartNumberID;

               bool bHeadersAdded = false;
               var dataTable = theFastener.Solver.SolveTable;

               int nTableColumns = dataTable.Columns.Count;
               // Last sheet row needed: headers on row 4, a blank row 5 and data from row 6, so 10
               // table rows give 15.
               int nTableRows = dataTable.Rows.Count + 5;

               // Caps both the text-format range and the rows written, so a larger table is cut
               // off in the sheet.
               int nMaxRows = 32000;
               if (nTableRows > nMaxRows)
               {
                  nTableRows = nMaxRows;
               }

               Excel.Range dataRange;

               // Read/Write tables as plain text data
               dataRange = worksheet.get_Range("A1", GetRange(nTableRows, nTableColumns));
               dataRange.NumberFormat = "@";

               // Each range taken from Excel is released as soon as it has been used, so
               // references don't pile up before Quit.
               Marshal.ReleaseComObject(dataRange);
               dataRange = null;

               // Starts at the header row; the header pass below advances it by two to the first
               // data row.
               int nRow = 4;
               foreach (DataRow row in dataTable.Rows)
               {
                  // Don't write rows past the MaxRows
                  if (nRow > nMaxRows)
                  {
                     break;
                  }

                  int nCol = 1;

                  // Headers are written once, just before the first data row, so an empty table
                  // gets no header row.
                  if (!bHeadersAdded)
                  {
                     bHeadersAdded = true;

                     // Add the header columns
                     foreach (DataColumn col in dataTable.Columns)
                     {
                        if (!col.Caption.StartsWith("hidden_"))
                        {
                           // nCol advances only for visible columns, so the header positions line
                           // up with the packed value array below.
                           string range = GetRange(nRow, nCol++);

                           Excel.Range headerRange = worksheet.get_Range(range, range);
                           Excel.Font font = headerRange.Font;
                           font.Bold = true;
                           Marshal.ReleaseComObject(font);
                           font = null;

                           headerRange.Value2 = col.Caption;
                           Marshal.ReleaseComObject(headerRange);
                           headerRange = null;
                        }
                     }
                     nRow += 2; // Add empty line after headers
                  }

                  // Data Table
                  nCol = 1;
                  // Visible values are packed to the front, so when columns are hidden the
                  // trailing slots stay null while the row range still spans nTableColumns cells.
                  var values = new String[nTableColumns];
                  int j = 0;
                  for (var i = 0; i < nTableColumns; i++)
                  {
                     if (!dataTable.Columns[i].Caption.StartsWith("hidden_"))
                     {
                        values[j++] = row[i].ToString();
                     }
                  }

                  // The whole row is written in one COM call rather than cell by cell.
                  dataRange = worksheet.get_Range(GetRange(nRow, 1), GetRange(nRow, nTableColumns));
                  dataRange.set_Value(System.Reflection.Missing.Value, values);
                  Marshal.ReleaseComObject(dataRange);
                  dataRange = null;

                  nRow++;

                  // Progress is the next row number over nTableRows, as a percentage.
                  if (iWorkerThread != null)
                     iWorkerThread.ReportProgress((int)((double)nRow / nTableRows * 100));
               }

               for (int nCol = 1; nCol <= nTableColumns; nCol++)
               {
                  string range = GetRange(1, nCol);
                  Excel.Range columnRange = worksheet.get_Range(range, range);
                  columnRange.EntireColumn.AutoFit();
                  Marshal.ReleaseComObject(columnRange);
                  columnRange = null;
               }

               // Any existing file is removed first so that Close can save the new workbook under
               // that path.
               if (File.Exists(iFilename))
               {
                  File.Delete(iFilename);
               }

               // Close with SaveChanges true and a file name saves the workbook to iFilename
               // before closing it.
               workbook.Close(true, iFilename, System.Reflection.Missing.Value);
               workbooks.Close();

               Marshal.ReleaseComObject(worksheet);
               Marshal.ReleaseComObject(workbook);
               Marshal.ReleaseComObject(workbooks);

               excel.Quit();
               // ReleaseComObject returns the remaining reference count, so looping to zero drops
               // every reference this runtime holds to the Excel application.
               while (Marshal.ReleaseComObject(excel) != 0)
               {
               }

               worksheet = null;
               excel = null;
               dataRange = null;
               workbook = null;
               workbooks = null;

               // Collect all un-referenced objects and dispose
               // them. Block the calling thread until all objects
               // are cleaned up. This prevents the random crashes
               // after running excel as soon as it has completed.
               GC.Collect();
               GC.WaitForPendingFinalizers();
            }
            catch (Exception e)
            {
               sErrorMsg = "Export Failed, '" + e.Message + "'";
               bRet = false;
               // On failure only the application is quit and released; the workbook, sheet and
               // ranges taken before the error are not released one by one here.
               if (excel != null)
               {
                  QuitExcel(excel);
               }
            }
         }
         return bRet;
      }

      /// <summary>
      /// Reads one cell's Value2 as text and returns an empty string for an empty cell; numbers
      /// come back in their .NET ToString form under the culture in force.
      /// </summary>
      internal string GetCellValue(Excel.Worksheet theSheet,
                                   int nRow,
                                   int nCol)
      {
         string sRange = GetRange(nRow, nCol);

         Excel.Range valueRange = theSheet.get_Range(sRange, sRange);
         string retVal = "";
         if (valueRange.Value2 != null)
         {
            retVal = valueRange.Value2.ToString();
         }

         Marshal.ReleaseComObject(valueRange);
         valueRange = null;
         return retVal;
      }

      /// <summary>
      /// Copies the nValueColumn cell of the row whose configuration name equals sConfigName into
      /// sValue. It first tries row nRow, where the caller expects the name, and only on a miss
      /// searches nConfigNameColumn from row 4 to nMaxRows. nRow is read but never changed here.
      /// Returns false, with sValue untouched, when the name isn't found.
      /// </summary>
      internal bool GetValueInSpreadsheet(Excel.Worksheet theSheet,
                                          string sConfigName,
                                          int nConfigNameColumn,
                                          ref int nRow,
                                          int nValueColumn,
                                          ref string sValue,
                                          int nMaxRows)
      {
         bool bRet = true;

         string configName = GetCellValue(theSheet, nRow, nConfigNameColumn);
         if (configName == sConfigName)
         {
            sValue = GetCellValue(theSheet, nRow, nValueColumn);
            return bRet;
         }

         string sStartCell = GetRange(4, nConfigNameColumn);
         string sEndCell = GetRange(nMaxRows, nConfigNameColumn);

         Excel.Range searchArea = theSheet.get_Range(sStartCell, sEndCell);
         // The search compares whole cell values, is case-sensitive and runs by rows, so a
         // configuration name that appears twice yields only one of its rows.
         Excel.Range findRes = searchArea.Find(sConfigName,
                                               System.Reflection.Missing.Value,
                                               Excel.XlFindLookIn.xlValues,
                                               Excel.XlLookAt.xlWhole,
                                               Excel.XlSearchOrder.xlByRows,
                                               Excel.XlSearchDirection.xlNext,
                                               true,
                                               System.Reflection.Missing.Value,
                                               System.Reflection.Missing.Value);
         if (findRes != null)
         {
            sValue = GetCellValue(theSheet, findRes.Row, nValueColumn);
         }
         else
         {
            bRet = false;
         }

         return bRet;
      }

      /// <summary>
      /// Converts a row and column number to an Excel cell reference e.g. "A1"
      /// Columns past 26 use two or more letters, e.g. "AA1"
      /// </summary>
      internal string GetRange(int nRow, int nCol)
      {
         string sCell = "";

         // Columns 1 to 26 are looked up directly and larger numbers go to the default branch; a
         // column of 0 or below adds no letters.
         switch (nCol)
         {
            case 1: sCell = "A"; break;
            case 2: sCell = "B"; break;
            case 3: sCell = "C"; break;
            case 4: sCell = "D"; break;
            case 5: sCell = "E"; break;
            case 6: sCell = "F"; break;
            case 7: sCell = "G"; break;
            case 8: sCell = "H"; break;
            case 9: sCell = "I"; break;
            case 10: sCell = "J"; break;
            case 11: sCell = "K"; break;
            case 12: sCell = "L"; break;
            case 13: sCell = "M"; break;
            case 14: sCell = "N"; break;
            case 15: sCell = "O"; break;
            case 16: sCell = "P"; break;
            case 17: sCell = "Q"; break;
            case 18: sCell = "R"; break;
            case 19: sCell = "S"; break;
            case 20: sCell = "T"; break;
            case 21: sCell = "U"; break;
            case 22: sCell = "V"; break;
            case 23: sCell = "W"; break;
            case 24: sCell = "X"; break;
            case 25: sCell = "Y"; break;
            case 26: sCell = "Z"; break;
            default:
               // Subtracting 1 before each step makes Z the last single letter: column 28 gives
               // n=28 → 'B', then n=1 → 'A', so GetRange(3, 28) returns "AB3".
               for (int n = nCol; n > 0; n = (n - 1) / 26)
               {
                  sCell = (char)('A' + (n - 1) % 26) + sCell;
               }
               break;
         }

         sCell += nRow.ToString();
         return sCell;
      }

      /// <summary>
      /// Writes edited sheet values back into SolveTable rows, matched by configuration name. B2
      /// must equal the fastener ID, and row 4 must hold each header at its exported column, counted
      /// with hidden_ columns skipped as Export does.
      /// </summary>
      public bool Import(ToolboxFile theFastener, ref string sErrorMsg)
      {
         bool bRet = true;
         using (new ForceEnglishCulture())
         {
            Excel.Application excel = null;
            try
            {
               excel = new Excel.Application();
               excel.Visible = false;
               Excel.Workbooks workbooks = excel.Workbooks;
               // Opened with default options; an exception goes to the catch below, while a null
               // workbook is reported as errExcelCouldntOpenFile.
               Excel.Workbook workbook = workbooks.Open(iFilename, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
               if (workbook != null)
               {
                  Excel.Worksheet worksheet = (Excel.Worksheet)workbook.Sheets[1];

                  // B2 holds the ID that Export wrote, which stops a sheet made for another
                  // fastener from being imported.
                  string sFastenerID = GetCellValue(worksheet, 2, 2);
                  if (sFastenerID == theFastener.PartNumberID)
                  {
                     var dataTable = theFastener.Solver.SolveTable;

                     // Get columns to look for in spreadsheet
                     int nColumn = 0;
                     int nPartNumberColumn = -1;
                     int nDescriptionColumn = -1;
                     int nCommentColumn = -1;
                     int nConfigNameColumn = -1;

                     // These are table column indexes counted over all columns, hidden_ ones
                     // included; a caption that isn't found leaves -1.
                     foreach (DataColumn col in dataTable.Columns)
                     {
                        if (col.Caption == "Part Number")
                        {
                           nPartNumberColumn = nColumn;
                        }
                        else if (col.Caption == "Description")
                        {
                           nDescriptionColumn = nColumn;
                        }
                        else if (col.Caption == "Comment")
                        {
                           nCommentColumn = nColumn;
                        }
                        else if (col.Caption == "Configuration Name")
                        {
                           nConfigNameColumn = nColumn;
                        }
                        nColumn++;
                     }

                     // Converted to 1-based sheet positions, e.g. table column 3 with one hidden_
                     // column before it lands in sheet column 3.
                     int nPartNumberSheetColumn = GetSheetColumn(dataTable, nPartNumberColumn);
                     int nDescriptionSheetColumn = GetSheetColumn(dataTable, nDescriptionColumn);
                     int nCommentSheetColumn = GetSheetColumn(dataTable, nCommentColumn);
                     int nConfigNameSheetColumn = GetSheetColumn(dataTable, nConfigNameColumn);
                     // All four headers must sit in row 4 at these positions, or nothing is
                     // imported and errExcelImportDidNotFindColumn is returned.
                     if (GetCellValue(worksheet, 4, nPartNumberSheetColumn) == "Part Number" &&
                         GetCellValue(worksheet, 4, nDescriptionSheetColumn) == "Description" &&
                        GetCellValue(worksheet, 4, nCommentSheetColumn) == "Comment" &&
                        GetCellValue(worksheet, 4, nConfigNameSheetColumn) == "Configuration Name")
                     {
                        string sPartNumber = "";
                        string sDescription = "";
                        string sComment = "";
                        string sConfigurationName = "";
                        string sScratch = "";

                        // nRow is the expected sheet row of the current table row, so a sheet
                        // still in export order is read without any search.
                        int nRow = 6;// Headers + empty line
                        // The search limit is one row past the last data row of a sheet with the
                        // same number of rows.
                        int nMaxExcelRows = dataTable.Rows.Count + 6;

                        foreach (DataRow row in dataTable.Rows)
                        {
                           // Every lookup for this row goes by its configuration name, so
                           // reordered sheet rows are found by search, while rows whose name was
                           // edited are not matched.
                           sConfigurationName = row[nConfigNameColumn].ToString();
                           if (GetValueInSpreadsheet(worksheet,
                                                     sConfigurationName,
                                                     nConfigNameSheetColumn,
                                                     ref nRow,
                                                     nPartNumberSheetColumn,
                                                     ref sPartNumber,
                                                     nMaxExcelRows))
                           {
                              // Values are written as strings; one that can't convert to the
                              // column type throws and ends the whole import with false.
                              row[nPartNumberColumn] = sPartNumber;
                           }

                           if (GetValueInSpreadsheet(worksheet,
                                                     sConfigurationName,
                                                     nConfigNameSheetColumn,
                                                     ref nRow,
                                                     nDescriptionSheetColumn,
                                                     ref sDescription,
                                                     nMaxExcelRows))
                           {
                              row[nDescriptionColumn] = sDescription;
                           }

                           if (GetValueInSpreadsheet(worksheet,
                                                     sConfigurationName,
                                                     nConfigNameSheetColumn,
                                                     ref nRow,
                                                     nCommentSheetColumn,
                                                     ref sComment,
                                                     nMaxExcelRows))
                           {
                              row[nCommentColumn] = sComment;
                           }

                           // Get Custom property values
                           if (theFastener.CustomPropertyDefinitions != null)
                           {
                              // Hidden properties and list properties that create one
                              // configuration per value are skipped. Every other property is read
                              // from the sheet column of its ColumnNumber.
                              foreach (RuleDefBase rule in theFastener.Solver.RulesList)
                              {
                                 if (rule is RuleDefCustomProperty)
                                 {
                                    RuleDefCustomProperty cpProperty = rule as RuleDefCustomProperty;
                                    if (cpProperty.DisplayType == RuleDisplayTypeEnum.Hidden)
                                    {
                                       continue;
                                    }
                                    if (cpProperty.CustomPropertyDefinition.NewCfgPerValue &&
                                       cpProperty.CustomPropertyDefinition.Type == CustomPropertyType.List)
                                    {
                                       // The custom property is used to generate configurations
                                       // so any changes to it are ignored.
                                       continue;
                                    }

                                    // Values missing from the spreadsheet keep the existing value
                                    if (GetValueInSpreadsheet(worksheet,
                                             sConfigurationName,
                                             nConfigNameSheetColumn,
                                             ref nRow,
                                             GetSheetColumn(dataTable, cpProperty.ColumnNumber),
                                             ref sScratch,
                                             nMaxExcelRows))
                                    {
                                       // cpProperty.ColumnNumber serves as the table column index
                                       // both here and for finding its sheet position.
                                       row[cpProperty.ColumnNumber] = sScratch;
                                    }
                                 }
                              }
                           }

                           // Advanced once per table row whether or not the lookups matched,
                           // keeping the expected row in step with export order.
                           nRow++;

                           if (iWorkerThread != null)
                              iWorkerThread.ReportProgress((int)((double)nRow / (double)nMaxExcelRows * 100));
                        }
                     }
                     else
                     {
                        sErrorMsg = App.GetResourceString(ResourceStrings.errExcelImportDidNotFindColumn);
                        bRet = false;
                     }
                  }
                  else
                  {
                     sErrorMsg = App.GetResourceString(ResourceStrings.errExcelImportWrongFile);
                     bRet = false;
                  }

                  {
                     // The workbook is saved back to iFilename whether or not the ID and header
                     // checks passed.
                     workbook.Close(true, iFilename, System.Reflection.Missing.Value);
                     workbooks.Close();

                     Marshal.ReleaseComObject(worksheet);
                     Marshal.ReleaseComObject(workbook);
                     Marshal.ReleaseComObject(workbooks);
                     worksheet = null;

                     // The fastener is marked dirty whenever the workbook opened, even when
                     // nothing was imported.
                     theFastener.Dirty = ToolboxDirtyFlags.DirtyFlags_ComponentDataTable;
                  }
               }
               else
               {
                  sErrorMsg = App.GetResourceString(ResourceStrings.errExcelCouldntOpenFile);
                  bRet = false;
               }

               excel.Quit();
               while (Marshal.ReleaseComObject(excel) != 0)
               {
               }
               excel = null;
               workbook = null;
               workbooks = null;

               // Collect all un-referenced objects and dispose
               // them. Block the calling thread until all objects
               // are cleaned up. This prevents the random crashes
               // after running excel as soon as it has completed.
               GC.Collect();
               GC.WaitForPendingFinalizers();
            }
            catch (Exception)
            {
               if (excel != null)
               {
                  QuitExcel(excel);
               }
               // Any exception returns false and leaves sErrorMsg unchanged.
               return false;
            }
         }

         return bRet;

      }

      /// <summary>
      /// Returns the 1-based sheet column of a table column, with hidden_ columns skipped.
      /// </summary>
      private int GetSheetColumn(DataTable table, int nTableColumn)
      {
         // Each hidden_ column before the given index shifts it left by one, e.g. table column 2
         // with a hidden_ column at index 0 gives 3 - 1 = 2.
         int nSheetColumn = nTableColumn + 1;
         for (int i = 0; i < nTableColumn; i++)
         {
            if (table.Columns[i].Caption.StartsWith("hidden_"))
            {
               nSheetColumn--;
            }
         }
         return nSheetColumn;
      }

      /// <summary>
      /// Quits Excel without saving and releases it.
      /// </summary>
      private void QuitExcel(Excel.Application excel)
      {
         // Errors while quitting or releasing are swallowed, and the collection below still runs.
         try
         {
            excel.Quit();
            while (Marshal.ReleaseComObject(excel) != 0)
            {
            }
         }
         catch (Exception)
         {
         }
         GC.Collect();
         GC.WaitForPendingFinalizers();
      }

      /// <summary>
      /// The current WPF application cast to tbConfigureApp, or null for any other application
      /// type; the resource string lookups in Import go through it.
      /// </summary>
      private tbConfigureApp App
      {
         get
         {
            return System.Windows.Application.Current as tbConfigureApp;
         }
      }
   }
}

/*
 * Keeps the part numbers of a toolbox file as rows of the "partnumbers" table in the file's
 * ItemDataSet. PartNumber wraps one DataRow and reads or writes its four string columns.
 * PartNumbers builds one wrapper per existing row at construction, then keeps its list and the
 * table in step: every add or remove touches both. Entries are keyed by configuration name, since
 * Add updates rather than duplicates, and lookups are linear searches that return the first match.
 * Each real change goes through iSetDirty, which flags both the collection and the ToolboxFile.
 * SaveFromSolveTable pushes a solver table's edits through Add and iRemove.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;

namespace sldtoolboxdata
{
    /// <summary>
    /// One row of the part's "partnumbers" table. The comment is item 998 of its grid values.
    /// </summary>
    [ComVisible(true), Guid("4F8E2A71-C36D-4B5A-9E10-7D2C8B5A3F66")]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartNumber : IPartNumber
    {
        private DataRow iRow;

        internal PartNumber(DataRow row)
        {
            iRow = row;
        }

        internal DataRow Row
        {
            get { return iRow; }
        }

        public string PartNumberValue
        {
            // A DBNull cell, such as one in a row loaded without this column set, reads as an
            // empty string.
            get { return iRow[PartNumbers.colPartNumber].ToString(); }
            // These setters change only the row. They do not mark the collection or file dirty;
            // only PartNumbers' own methods do that.
            set { iRow[PartNumbers.colPartNumber] = value; }
        }

        public string ConfigName
        {
            get { return iRow[PartNumbers.colConfigName].ToString(); }
            set { iRow[PartNumbers.colConfigName] = value; }
        }

        public string GridValues
        {
            get { return iRow[PartNumbers.colGridValues].ToString(); }
            set { iRow[PartNumbers.colGridValues] = value; }
        }

        public string Description
        {
            get { return iRow[PartNumbers.colDescription].ToString(); }
            set { iRow[PartNumbers.colDescription] = value; }
        }

        public string Comment
        {
            // The comment lives inside the grid values string under key 998, not in a column of
            // its own.
            get { return new GridValues(GridValues).ItemValue("998"); }
            set
            {
                GridValues gv = new GridValues(GridValues);
                gv.SetItemValue("998", value);
                // The setter writes the whole re-serialized grid values string back to the column.
                GridValues = gv.GridValuesString;
            }
        }
    }

    /// <summary>
    /// The part numbers of a toolbox file, kept in the "partnumbers" table of its dataset (created
    /// on the first Add). Every change marks the file dirty so Save writes the dataset.
    /// </summary>
    [ComVisible(true), Guid("A7C3D95E-1B24-4F6E-8D0A-3E9B5C7F2D41")]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartNumbers : IPartNumbers, IEnumerable
    {
        internal const string TableName = "partnumbers";
        internal const string colPartNumber = "part_number";
        internal const string colGridValues = "grid_values";
        internal const string colConfigName = "cfg_name";
        internal const string colDescription = "part_description";

        private ToolboxFile iToolboxFile;
        private List<PartNumber> iItems = new List<PartNumber>();
        private string iErrorMessage;
        private bool iDirty;

        public PartNumbers(ToolboxFile tbFile)
        {
            iToolboxFile = tbFile;
            // ItemDataSet can throw DataSetLoadException, which this constructor lets propagate.
            DataTable table = tbFile.ItemDataSet.Tables[TableName];
            // Without the table the collection starts empty, and the first Add creates the table
            // through iGetTable.
            if (table != null)
            {
                foreach (DataRow row in table.Rows)
                {
                    iItems.Add(new PartNumber(row));
                }
            }
        }

        public int Count
        {
            get { return iItems.Count; }
        }

        public bool Dirty
        {
            get { return iDirty; }
            // Setting true also flags the file through iSetDirty. Setting false clears only this
            // collection's flag and leaves the file's flag unchanged.
            set { if (value) iSetDirty(); else iDirty = false; }
        }

        public string ErrorMessage
        {
            get { return iErrorMessage; }
        }

        public IEnumerator GetEnumerator()
        {
            return iItems.GetEnumerator();
        }

        public IPartNumber GetItem(int nItem)
        {
            // An out-of-range index gives null instead of throwing.
            if (nItem < 0 || nItem >= iItems.Count)
                return null;
            return iItems[nItem];
        }

        public IPartNumber GetPartNumber(string sPartNumber)
        {
            // Uses plain string equality and returns the first match, or null when there is none.
            return iItems.Find(pn => pn.PartNumberValue == sPartNumber);
        }

        public IPartNumber GetPartNumberByConfigName(string sConfigName)
        {
            return iItems.Find(pn => pn.ConfigName == sConfigName);
        }

        /// <summary>
        /// Finds the part number whose grid values agree with gridValue on every item, leaving out
        /// the configuration name (999), the comment (998) and the length rule lengthId: with the
        /// special length UI one part number serves every length.
        /// </summary>
        public IPartNumber GetPartNumberByGridValue(string gridValue, string lengthId)
        {
            // A null search string is treated as empty.
            GridValues searched = new GridValues(gridValue ?? string.Empty);
            foreach (PartNumber pn in iItems)
            {
                bool bMatch = true;
                // Only the keys stored in the existing entry are compared, so extra keys in
                // gridValue never prevent a match.
                foreach (KeyValuePair<string, string> item in new GridValues(pn.GridValues))
                {
                    if (item.Key == "999" || item.Key == "998" || item.Key == lengthId)
                        continue;
                    if (searched.ItemValue(item.Key) != item.Value)
                    {
                        bMatch = false;
                        break;
                    }
                }
                // The first matching entry wins. An entry whose only keys are 998, 999 or lengthId
                // matches any search.
                if (bMatch)
                    return pn;
            }
            return null;
        }

        public ErrorEnums Add(string sPartNumber, string sDescription, string sConfigName, string sGridValues)
        {
            // The configuration name is the key for upserts, so it must not be empty.
            if (string.IsNullOrEmpty(sConfigName))
            {
                iErrorMessage = "A part number needs a configuration name";
                return ErrorEnums.eErrInputEmptyOrInvalid;
            }
            PartNumber existing = (PartNumber)GetPartNumberByConfigName(sConfigName);
            if (existing != null)
            {
                // An existing configuration is updated in place, so two entries never share a
                // configuration name through Add.
                return iUpdate(existing, sPartNumber, sDescription, sConfigName, sGridValues);
            }
            DataTable table = iGetTable();
            DataRow row = table.NewRow();
            row[colPartNumber] = sPartNumber;
            row[colDescription] = sDescription;
            row[colConfigName] = sConfigName;
            row[colGridValues] = sGridValues;
            // The new row goes last in the table and its wrapper goes last in iItems, keeping the
            // indexes used by GetItem aligned.
            table.Rows.Add(row);
            iItems.Add(new PartNumber(row));
            iSetDirty();
            return ErrorEnums.eOk;
        }

        public ErrorEnums UpdateOnEdit(string sOldPartNumber, string sPartNumber, string sDescription, string sConfigName, string sGridValues)
        {
            // The lookup uses the old part number. When none matches, Add still updates any entry
            // that already has sConfigName.
            PartNumber existing = (PartNumber)GetPartNumber(sOldPartNumber);
            if (existing == null)
            {
                return Add(sPartNumber, sDescription, sConfigName, sGridValues);
            }
            return iUpdate(existing, sPartNumber, sDescription, sConfigName, sGridValues);
        }

        public ErrorEnums UpdateGridValues(string sConfigName, string sGridValues)
        {
            PartNumber existing = (PartNumber)GetPartNumberByConfigName(sConfigName);
            if (existing == null)
            {
                iErrorMessage = "No part number for configuration " + sConfigName;
                return ErrorEnums.eErrInputEmptyOrInvalid;
            }
            // Only a real change marks the collection and file dirty.
            if (existing.GridValues != sGridValues)
            {
                existing.GridValues = sGridValues;
                iSetDirty();
            }
            return ErrorEnums.eOk;
        }

        public ErrorEnums Remove(string sPartNumber)
        {
            // An unknown part number gives iRemove null, which returns eOk and changes nothing.
            return iRemove((PartNumber)GetPartNumber(sPartNumber));
        }

        public ErrorEnums RemoveByConfigName(string sConfigName)
        {
            return iRemove((PartNumber)GetPartNumberByConfigName(sConfigName));
        }

        /// <summary>
        /// Takes the part numbers and descriptions typed into the solver's configuration table:
        /// a row with either one sets its configuration's entry, a row with neither removes it.
        /// </summary>
        public void SaveFromSolveTable(ToolboxSolver solver)
        {
            DataTable solveTable = solver.SolveTable;
            int nConfig = solver.GetColumn(ColumnType.colConfigName);
            int nPartNumber = solver.GetColumn(ColumnType.colPartNumber);
            int nDescription = solver.GetColumn(ColumnType.colPartNumberDescription);
            int nGridValues = solver.GetColumn(ColumnType.colGridValues);
            // The configuration name column is optional. The other three columns must exist, or
            // nothing is saved.
            if (solveTable == null || nPartNumber < 0 || nDescription < 0 || nGridValues < 0)
            {
                return;
            }
            foreach (DataRow row in solveTable.Rows)
            {
                // Without a configuration name column (rule 999 hidden), its grid value names it.
                string sConfigName = nConfig < 0 ? new GridValues(row[nGridValues].ToString()).ItemValue("999") : row[nConfig].ToString();
                string sPartNumber = row[nPartNumber].ToString();
                string sDescription = row[nDescription].ToString();
                // For example, a row with an empty part number and an empty description removes
                // that configuration's entry, if it has one.
                if (string.IsNullOrEmpty(sPartNumber) && string.IsNullOrEmpty(sDescription))
                {
                    iRemove((PartNumber)GetPartNumberByConfigName(sConfigName));
                }
                else
                {
                    // Add updates or appends, and its result is not checked. A row with an empty
                    // configuration name is therefore skipped, with ErrorMessage set.
                    Add(sPartNumber, sDescription, sConfigName, row[nGridValues].ToString());
                }
            }
        }

        private ErrorEnums iUpdate(PartNumber pn, string sPartNumber, string sDescription, string sConfigName, string sGridValues)
        {
            // All four fields are compared, so an update with identical values leaves the dirty
            // flags untouched.
            if (pn.PartNumberValue != sPartNumber || pn.Description != sDescription
                || pn.ConfigName != sConfigName || pn.GridValues != sGridValues)
            {
                pn.PartNumberValue = sPartNumber;
                pn.Description = sDescription;
                pn.ConfigName = sConfigName;
                pn.GridValues = sGridValues;
                iSetDirty();
            }
            return ErrorEnums.eOk;
        }

        private ErrorEnums iRemove(PartNumber pn)
        {
            if (pn != null)
            {
                // The row is removed from its table outright, not marked deleted, and its wrapper
                // leaves iItems at the same time.
                pn.Row.Table.Rows.Remove(pn.Row);
                iItems.Remove(pn);
                iSetDirty();
            }
            return ErrorEnums.eOk;
        }

        private DataTable iGetTable()
        {
            DataSet ds = iToolboxFile.ItemDataSet;
            DataTable table = ds.Tables[TableName];
            if (table == null)
            {
                // The created table has exactly the four string columns that the wrappers read.
                table = ds.Tables.Add(TableName);
                table.Columns.Add(colPartNumber, typeof(string));
                table.Columns.Add(colGridValues, typeof(string));
                table.Columns.Add(colConfigName, typeof(string));
                table.Columns.Add(colDescription, typeof(string));
            }
            return table;
        }

        private void iSetDirty()
        {
            iDirty = true;
            // The file records which part changed through the PartNumbers flag.
            iToolboxFile.Dirty = ToolboxDirtyFlags.PartNumbers;
        }
    }
}

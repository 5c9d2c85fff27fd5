/*
 * Builds and solves a rule list for a toolbox part, then turns the results into solve snapshots or
 * into a table of every valid configuration. Every solve method except Resolve first runs
 * iLoadRules, which creates the RulesList on its first call; Initialize must have set the toolbox
 * item before that. On every call iLoadRules also drops the cache of filtered data tables,
 * re-inserts the user-selected configurations and reloads custom property values from the part
 * numbers. Single-case solves replace iSolveList with one ToolboxSolve snapshot. SolveAllConfigs
 * walks every combination of multi-valued rules and either passes each one to a callback or writes
 * it as a row of iSolveTable, reporting progress through PropertyChanged.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace sldtoolboxdata
{
    /// <summary>
    /// ClassInterfaceType.None generates no class interface, so COM clients reach this object only
    /// through the interfaces it implements, such as IToolboxSolver. The fixed Guid is the COM
    /// class identifier.
    /// </summary>
    [ComVisible(true)]
    [Guid("159ED2DC-59D4-4bb7-90FF-6DA31FA76371")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ToolboxSolver : IToolboxSolver, INotifyPropertyChanged
    {
        // Data members...
        private ToolboxFile iToolboxItem;
        /// <summary>
        /// Snapshots from the latest solve. Single-case solves replace the list and controller
        /// steps append to it. The list is null until the first successful solve, which SolveCount
        /// reports as 0.
        /// </summary>
        private List<ToolboxSolve> iSolveList;
        /// <summary>
        /// Maps column roles to column indices in iSolveTable. It is rebuilt each time the table is
        /// created, and GetColumn returns -1 for any role that is not mapped.
        /// </summary>
        private List<ColumnData> iColumnData;
        /// <summary>
        /// Null until the first iLoadRules. It stays set even when validation fails, so later loads
        /// take the reuse branch instead of building a new list. IsValid checks only whether it
        /// exists.
        /// </summary>
        private RulesList iRulesList;
        /// <summary>
        /// Created when the first row is added. It stays null in callback mode and after
        /// DisposeSolveTable or a cancelled SolveAllConfigs.
        /// </summary>
        private DataTable iSolveTable;
        /// <summary>
        /// Besides the property setter, this field is written directly through ref by the reuse
        /// branch of iLoadRules and by GetPossibleRuleValues.
        /// </summary>
        private string iErrorMessage;
        /// <summary>
        /// Per-configuration custom property values. Every load resets this to null and refills it
        /// from part numbers, so values passed to SetConfigCustomPropertyValues before a solve are
        /// discarded by that solve's own load.
        /// </summary>
        private ConfigCustomPropertyValues iConfigCustPropValues;
        /// <summary>
        /// Duplicates are kept. The names only take effect for user parts, where each load writes
        /// them into the UserLib_Data table copy.
        /// </summary>
        private List<string> iConfigNames;  //--- list of configurations selected by the user....
        /// <summary>
        /// Each entry becomes a part number through iLoadUserConfigs, and that happens again on
        /// every load.
        /// </summary>
        private List<UserPartNumberData> iUserConfigNameDetailed;
        //
        // Local cache of data tables.
        //
        private List<DataTable> iFilteredDataTables;
        //
        public delegate void SolveAddedDelegate(ToolboxSolve theSolve);

        /// <summary>
        /// Stores the item and runs the first load. It must come before any other call, because
        /// every load and most helpers dereference iToolboxItem. A DataSetLoadException yields only
        /// its error code and leaves ErrorMessage unchanged.
        /// </summary>
        public ErrorEnums Initialize(ToolboxFile tbItem)
        {            
            iToolboxItem = tbItem;
            return iLoadRules();
        }

        public void SetCopyPartModeStringValue(bool bCopyPartMode)
        {
            // The lookup runs on the already loaded list, so Initialize must have succeeded first.
            // The new display name persists across later loads because iLoadRules reuses an
            // existing list.
            RuleDef rdef = iRulesList.FindById(999) as RuleDef;
            if (bCopyPartMode)
            {
                rdef.Name = "File Name";
            }
            else
            {
                rdef.Name = "Configuration Name";
            }
        }

        public void SetConfigCustomPropertyValues(string sConfigName, string sPropertyName, string sPropertyValue)
        {
            // Created lazily. iLoadCustomPropertyValuesFromPartnumbers also calls this setter
            // right after resetting the field.
            if (iConfigCustPropValues == null)
            {
                iConfigCustPropValues = new ConfigCustomPropertyValues();
            }
            iConfigCustPropValues.SetConfigCustomPropertyValue(sConfigName, sPropertyName, sPropertyValue);
        }

        public void SetConfigNames(string sConfigName)
        {
            if (iConfigNames == null)
            {
                iConfigNames = new List<string>();
            }
            // The name has no effect until the next load, and then only when the toolbox item is a
            // user part.
            iConfigNames.Add(sConfigName);
        }

        //ADD CONFIG NAMES
        public void SetConfigNamesDetailed(string PartNumber, string partpartDescription, string sConfigName)
        {
            if (iUserConfigNameDetailed == null)
            {
                iUserConfigNameDetailed = new List<UserPartNumberData>();
            }
            // Keeps part number and description so each load can register a matching part number.
            UserPartNumberData configNameRow = new UserPartNumberData(PartNumber, partpartDescription, sConfigName);
            iUserConfigNameDetailed.Add(configNameRow);
            if (iConfigNames == null)
            {
                iConfigNames = new List<string>();
            }
            // The name also goes into iConfigNames, so a configuration passed here and again to
            // SetConfigNames appears twice in that list.
            iConfigNames.Add(sConfigName);
        }

        public bool IsValid()
        {
            if (iRulesList == null)
            {
                // Reports only whether a rule list was created, not whether it passed validation.
                return false;
            }
            return true;
        }

        public ErrorEnums SolveSingle(string sGridValues)
        {
            // Reloads, solves with eRestoreSome and keeps a single snapshot.
            return iSolveSingle(sGridValues, RestoreMode_e.eRestoreSome);
        }

        public ErrorEnums Restore(string sGridValues)
        {
            // Follows the same path as SolveSingle but with eRestoreAll.
            return iSolveSingle(sGridValues, RestoreMode_e.eRestoreAll);
        }

        private ErrorEnums iSolveSingle(string sGridValues, RestoreMode_e eRestoreMode)
        {
            // The reload re-applies user configurations and part-number custom values before
            // anything is solved.
            ErrorEnums eret = iLoadRules();
            //--- re-load....
            if (eret != ErrorEnums.eOk)
            {
                return eret;
            }
            // The mode stays on the shared list until the next iSolveSingle, so Resolve, which
            // does not set it, runs with whichever mode was used last.
            iRulesList.RestoreMode = eRestoreMode;            
            //--solve....
            string sErrMsg = "";
            // Solving starts at 0 with the caller's grid values. On failure the solver's message
            // goes to ErrorMessage and iSolveList keeps its earlier snapshots.
            eret = iRulesList.SolveAllRules(0, sGridValues, ref sErrMsg);
            if (eret != ErrorEnums.eOk)
            {
                ErrorMessage = sErrMsg;
                return eret;
            }
            // AddSolve(true) discards earlier snapshots, leaving exactly one.
            AddSolve(true);
            return eret;
        }

        //--SolveForSize....
        public ErrorEnums SolveForSize(string sSize)
        {
            ErrorEnums eret = iLoadRules();
            if (eret != ErrorEnums.eOk)
            {
                return eret;
            }
            // The second argument is always empty here. A failure returns its code without setting
            // ErrorMessage.
            eret = iRulesList.SolveForSize(sSize, string.Empty);
            if (eret != ErrorEnums.eOk)
            {
                return eret;
            }
            AddSolve(true);
            return eret;
        }

        /// <summary>
        /// For washers, the text after the size is cut off. The first 'x', then 'X', then the last
        /// '-' marks the cut, and trailing spaces right before it are dropped too, e.g. "M8 x 20"
        /// becomes "M8". Only eSizeNotFound counts as no match; any other result, a failed rule
        /// load included, returns true. This runs a full SolveForSize and replaces the solve list.
        /// </summary>
        public bool HasMatchingSize(string sIncomingSize)
        {
            string sSize = sIncomingSize;
            if (iToolboxItem.ComponentType == ToolboxComponentType.Washer)
            {
                //--- Here I must get rid of the inch and length values....
                int nIndex = sIncomingSize.IndexOf('x');
                if (nIndex == -1)
                {
                    nIndex = sIncomingSize.IndexOf('X');
                }
                if (nIndex == -1)
                {
                    nIndex = sIncomingSize.LastIndexOf('-');
                }
                // When none of the three markers is present, sSize stays the full incoming text.
                if (nIndex != -1)
                {
                    sSize = sIncomingSize.Substring(0, nIndex).TrimEnd(' ');
                }
            }
            ErrorEnums eret = SolveForSize(sSize);
            if (eret == ErrorEnums.eSizeNotFound)
            {
                return false;
            }
            return true;
        }

        public bool HasMatchingDiameter(double nDiameter)
        {
            // Searches by outside diameter with no grid values. Only eSizeNotFoundForDiameter
            // gives false, so a failed load or any other error still returns true. A successful
            // search also replaces iSolveList.
            ErrorEnums eret = SolveForDiameter(nDiameter, false, string.Empty);
            if (eret == ErrorEnums.eSizeNotFoundForDiameter)
            {
                return false;
            }
            return true;
        }

        //--SolveForLength...
        public ErrorEnums SolveForLength(double nLength, bool bGreaterLengthNeeded, string sGridValues)
        {
            ErrorEnums eret = iLoadRules();
            if (eret != ErrorEnums.eOk)
            {
                return eret;
            }
            string sErrMsg = string.Empty;
            // A full solve from 0 runs before the length search, and its failure returns without a
            // snapshot or ErrorMessage.
            eret = iRulesList.SolveAllRules(0, sGridValues, ref sErrMsg);
            if (eret != ErrorEnums.eOk)
            {
                return eret;
            }
            // The snapshot below is recorded whatever SolveForLength returns, and that result is
            // then returned to the caller.
            eret = iRulesList.SolveForLength(nLength, bGreaterLengthNeeded, sGridValues);
            AddSolve(true);
            return eret;
        }
        //--SolveForSizeandLength...
        public ErrorEnums SolveForSizeAndLength(string sSize, double nLength, bool bGreaterLengthNeeded, string sGridValues)
        {
            ErrorEnums eret = iLoadRules();
            if (eret != ErrorEnums.eOk)
            {
                return eret;
            }
            // Unlike SolveForLength, no separate SolveAllRules pass runs first; the combined
            // search receives the grid values directly.
            eret = iRulesList.SolveForSizeAndLength(sSize, nLength, bGreaterLengthNeeded, sGridValues);
            if (eret != ErrorEnums.eOk)
            {
                return eret;
            }
            AddSolve(true);
            return eret;
        }

        public ErrorEnums SolveForDiameter(double nDiameter, bool bInsideDiameter, string sGridValues)
        {
            ErrorEnums eret = iLoadRules();
            if (eret != ErrorEnums.eOk)
            {
                return eret;
            }
            // The diameter, the inside flag and the grid values go straight to the rule list. A
            // snapshot is taken only on success.
            eret = iRulesList.SolveForDiameter(nDiameter, bInsideDiameter, sGridValues);
            if (eret != ErrorEnums.eOk)
            {
                return eret;
            }
            AddSolve(true);
            return eret;
        }
        //--This is for pipe flange.
        public ErrorEnums SolveForDiameterAndLength(double nDiameter, double nLength, bool bGreaterLengthNeeded, bool bInsideDiameter, string sGridValues)
        {
            ErrorEnums eret = iLoadRules();
            if (eret != ErrorEnums.eOk)
            {
                return eret;
            }
            // Follows the same load, search and single-snapshot pattern as SolveForDiameter, with
            // the length and greater-length flag added.
            eret = iRulesList.SolveForDiameterAndLength(nDiameter, nLength, bGreaterLengthNeeded, bInsideDiameter, sGridValues);
            if (eret != ErrorEnums.eOk)
            {
                return eret;
            }
            AddSolve(true);
            return eret;
        }

        public ErrorEnums SolveControllers()
        {
            // The first snapshot is the plain single solve. If that fails, its error is returned
            // and no controller step runs.
            ErrorEnums eret = SolveSingle(string.Empty);
            if (eret == ErrorEnums.eOk)
            {
                string sErrMsg = "";
                // Read once, so every later re-solve restarts from the same point. For example, if
                // IncrementController succeeds three times, iSolveList ends with four snapshots.
                int nSolveStartID = iRulesList.GetControllerID();
                while (iRulesList.IncrementController())
                {
                    eret = iRulesList.SolveAllRules(nSolveStartID, string.Empty, ref sErrMsg);
                    if (eret != ErrorEnums.eOk)
                    {
                        ErrorMessage = sErrMsg;
                        // An error mid-way keeps the snapshots already appended and stores the
                        // solver's message.
                        return eret;
                    }
                    AddSolve(false);
                }
            }
            return eret;
        }

        public ErrorEnums Resolve(int nIdChanged, string sNewValue)
        {
            // Resolve never reloads, so it needs an earlier load and works on the current rule
            // state, cached tables and custom values. Without a list it returns eFailedToSolveRule
            // and leaves ErrorMessage unchanged.
            if (iRulesList == null)
            {
                return ErrorEnums.eFailedToSolveRule;
            }
            string sErrMsg = "";
            // Re-solves after one rule changes to sNewValue. On success the solve list is replaced
            // by one snapshot.
            ErrorEnums eret = iRulesList.Resolve(nIdChanged, sNewValue, ref sErrMsg);
            if (eret != ErrorEnums.eOk)
            {
                ErrorMessage = sErrMsg;
                return eret;
            }
            AddSolve(true);
            return eret;
        }

        /// <summary>
        /// Rebuilds the per-configuration custom values from part numbers. It picks custom property
        /// rules shown as Edit that have a definition whose NewCfgPerValue is false. For each part
        /// number it reads the grid value named after each such rule and stores the non-empty ones
        /// under that part's configuration name. With no part numbers or no qualifying rules, the
        /// field stays null.
        /// </summary>
        private void iLoadCustomPropertyValuesFromPartnumbers()
        {
            // This reset also discards values set earlier through SetConfigCustomPropertyValues.
            iConfigCustPropValues = null;
            if (iToolboxItem.PartNumbers != null)
            {
                //--- First get the custom named properties with unique values for each configuration....
                List<RuleDefCustomProperty> listCustProps = null;
                RuleDefCustomProperty ruleCustomProperty;
                foreach (RuleDefBase ruleBase in iRulesList)
                {
                    if (ruleBase is RuleDefCustomProperty)
                    {
                        ruleCustomProperty = ruleBase as RuleDefCustomProperty;
                        if (ruleCustomProperty.DisplayType == RuleDisplayTypeEnum.Edit)
                        {
                            if (ruleCustomProperty.CustomPropertyDefinition != null)
                            {
                                if (!ruleCustomProperty.CustomPropertyDefinition.NewCfgPerValue)
                                {
                                    if (listCustProps == null)
                                    {
                                        listCustProps = new List<RuleDefCustomProperty>();
                                    }
                                    listCustProps.Add(ruleCustomProperty);
                                }
                            }
                        }
                    }
                }
                //--- Now add values from part numbers....
                if (listCustProps != null)
                {
                    // An empty part number collection adds nothing, so the field stays null.
                    if (iToolboxItem.PartNumbers.Count > 0)
                    {
                        foreach (PartNumber partnumber in iToolboxItem.PartNumbers)
                        {
                            GridValues gridValues = new GridValues(partnumber.GridValues);
                            foreach (RuleDefCustomProperty custRuleDef in listCustProps)
                            {
                                string sValue = gridValues.ItemValue(custRuleDef.Name);
                                // Missing or empty grid values are skipped, so a configuration
                                // only receives properties that have content.
                                if (!string.IsNullOrEmpty(sValue))
                                {
                                    SetConfigCustomPropertyValues(partnumber.ConfigName, custRuleDef.Name, sValue);
                                }
                            }
                        }
                    }
                }
            }                    
        }

        /// <summary>
        /// Enumerates every combination of values of multi-valued rules, like an odometer,
        /// producing one configuration per combination. With a delegate, each configuration goes to
        /// the callback as a ToolboxSolve; otherwise it becomes a row of iSolveTable. Cancelling or
        /// reaching the row cap stops early, and both still return eOk.
        /// </summary>
        public ErrorEnums SolveAllConfigs(BackgroundWorker workerThread, 
                                          SolveAddedDelegate solveAddedDelegate)
        {
            // DisposeSolveTable runs before the load result is checked. The old table is handed to
            // SaveFromSolveTable and dropped even when loading fails.
            ErrorEnums eret = iLoadRules();
            //--Clean out the old one if it exists
            DisposeSolveTable();

            if (eret != ErrorEnums.eOk)
            {
                return eret;
            }

            try
            {
                // Walk state: bForward is the direction, nIndex the current rule, nTopIndex the
                // last rule, and nMultiValueRuleIndex the latest multi-valued rule passed on the
                // way up, or -1 when none has been passed.
                bool bForward = true;
                int nIndex = 0;
                int nTopIndex = iRulesList.Count - 1;
                int nMultiValueRuleIndex = -1;

                RuleDefBase ruledef;
                string sErrMsg = "";
                // Worked case: rule 0 has values A and B, rule 1 has x, y and z, so nTopIndex is
                // 1. Going up records rows A-x, A-y and A-z by stepping rule 1. When rule 1 cannot
                // advance, the walk drops to rule 0, which moves to B. Going up again re-solves
                // rule 1, and if that restarts its values the table gets six rows.
                while (true)
                {
                    if (nIndex < 0)
                    {
                        break;
                    }
                    ruledef = iRulesList.Item(nIndex);
                    //--- First we solve all rules from current index up....
                    if (bForward)
                    {
                        //--do before setting values, called only once here
                        if (ErrorEnums.eOk != ruledef.Solve(ref sErrMsg, SolveValueMethod.eUseNone, null, false))
                        {
                            ErrorMessage = sErrMsg;
                            return ErrorEnums.eFailedToSolveRule;
                        }
                        // Each multi-valued rule passed overwrites this index, so it ends at the
                        // highest multi-valued rule reached. That is where the next backtrack
                        // starts.
                        if (ruledef.HasMultipleValues)
                        {
                            //--save the 'earliest' rule that has multiple value list....
                            nMultiValueRuleIndex = nIndex;
                        }
                    }
                    else
                    {
                        if (ruledef.HasMultipleValues)
                        {
                            // A rule that can advance turns the walk upward again, and every rule
                            // above it is solved anew. A single-valued rule, or one with no
                            // further value, lets the walk continue down; passing below 0 ends the
                            // loop.
                            if (ruledef.MoveToNextValue())
                            {
                                bForward = true;
                            }
                        }
                    }
                    //--- 1 - Then if we are at the top, we add that table entry....
                    if (bForward && nIndex == nTopIndex)
                    {
                        // Runs right before each configuration is recorded.
                        iRulesList.iUpdateCustomPropertyRuleValues(0);
                        AddAConfiguration(workerThread, solveAddedDelegate);

                        if (iSolveTable != null)
                        {                            
                            // Caps the table at 250000 rows. The break skips to the notifications
                            // after the loop and returns eOk with the table truncated. The cap
                            // applies only in table mode, because callback mode never creates the
                            // table.
                            if (iSolveTable.Rows.Count >= 250000)
                            {
                                break;
                            }
                        }

                        // The table is discarded without DisposeSolveTable, so nothing is saved.
                        // The call still returns eOk, and callers must check CancellationPending
                        // themselves.
                        if ((workerThread != null) && (workerThread.CancellationPending))
                        {                               
                            iSolveTable = null;
                            return ErrorEnums.eOk;
                        }

                        // With no multi-valued rule there is exactly one configuration.
                        if (nMultiValueRuleIndex == -1)
                        {
                            //--- If we are here, we have gotten to the end of the solve process...
                            OnPropertyChanged("SolveTableCount");
                            return ErrorEnums.eOk;
                        }
                        else
                        {
                            //--- We must now go from the earliest multiple value rule found ....                            
                            bForward = false;
                            // Backtracking starts at that rule. The next pass, going down, tries
                            // to advance it.
                            nIndex = nMultiValueRuleIndex;
                        }
                    }
                    else
                    {
                        nIndex = bForward ? nIndex + 1 : nIndex - 1;
                    }
                }

                //--- Report first guess of how many configurations we got...
                OnPropertyChanged("SolveCount");

                //--- Report after table is created, this will help change the UI button Export Tables....
                OnPropertyChanged("SolveTableCount");
            }
            catch (Exception ex)
            {
                // The table keeps the rows added before the exception.
                ErrorMessage = "Exception caught solving: " + ex.Message;
                eret = ErrorEnums.eExceptionCaught;
            }
            return eret;
        }

        private void AddAConfiguration(BackgroundWorker workerThread,
                                       SolveAddedDelegate solveAddedDelegate)
        {
            //This is all about adding the right values into the solve table. 
            checkSleep();
            // The callback receives a snapshot of the rule list's current values. In this mode no
            // table row is added, so checkSleep and the row cap have nothing to count.
            if (solveAddedDelegate != null)
            {
                //--invoke the callback method with a new solve as arg....
                solveAddedDelegate(new ToolboxSolve(iRulesList));
            }
            else
            {
                //--otherwise add a row to the local solve table....
                iAddRowToSolveTable();
            }
            if (workerThread != null)
            {
                if (workerThread.WorkerReportsProgress)
                {
                    // Reports 0 percent for every configuration, so listeners can count calls but
                    // get no percentage.
                    workerThread.ReportProgress(0);
                }
            }
        }

        private void iAddRowToSolveTable()
        {
            // sGridValues collects each rule's SaveValue in list order, hidden rules included,
            // joined by '^'. For example, save values "M8", "20" and "Default" give
            // "M8^20^Default".
            string sGridValues = string.Empty;
            string sConfigName = string.Empty;
            char cDelim = '^';
            int nKey = 0;

            // The first row creates the table and the column map.
            if (iSolveTable == null)
            {
                //--create table for the first tiem....
                iCreateSolveDataTable();
            }

            DataRow row = iSolveTable.NewRow() ;
            foreach (RuleDefBase ruleDef in iRulesList)
            {
                // Values are written by column name, and only for rules that have a column.
                if (ruleDef.ColumnNumber != -1) //--Don't copy non-visible values into table....
                {
                    row[ruleDef.ColumnName] = ruleDef.CurrentValue;
                }
                if (sGridValues.Length > 0)
                {
                    sGridValues += cDelim;
                }
                sGridValues += ruleDef.SaveValue;
                // Rule 999 supplies the configuration name used for the part number match below.
                if (ruleDef.RuleId == 999)
                {
                    //--keep handy....
                    sConfigName = ruleDef.CurrentValue;
                }
            }
            //--- OK, try to find a match in partnumbers....
            IPartNumber partnumber = null;
            // Special-length items match part numbers by the grid string together with the length
            // rule's id. All others match by configuration name alone.
            if (iToolboxItem.ApplySpecialLengthUI)
            {
                //Try to find the Length rule ID to remove....
                string sLengthRuleId = string.Empty;
                // The first RuleDef flagged as the length parameter supplies the id. If there is
                // none, the id stays empty.
                foreach (RuleDefBase ruleBase in iRulesList)
                {
                    if (ruleBase is RuleDef)
                    {
                        RuleDef rdef = ruleBase as RuleDef;
                        if (rdef.LengthParameter)
                        {                            
                            sLengthRuleId = rdef.RuleId.ToString();
                            break;
                        }
                    }
                }
                partnumber = iToolboxItem.PartNumbers.GetPartNumberByGridValue(sGridValues, sLengthRuleId);
            }
            else
            {
                partnumber = iToolboxItem.PartNumbers.GetPartNumberByConfigName(sConfigName);
            }
            // Without a match, Part Number, Description and Comment are left as DBNull.
            if (partnumber != null)
            {
                row[GetColumn(ColumnType.colPartNumber)] = partnumber.PartNumberValue;
                row[GetColumn(ColumnType.colPartNumberDescription)] = partnumber.Description;
                GridValues gridValues = new GridValues(partnumber.GridValues);
                // The part's grid item "998" becomes the row's comment.
                row[GetColumn(ColumnType.colComment)] = gridValues.ItemValue("998");
            }
            row[GetColumn(ColumnType.colKey)] = nKey;
            row[GetColumn(ColumnType.colGridValues)] = sGridValues;            
            iSolveTable.Rows.Add(row);

            // Counts of four or more digits ending in 000, that is 1000, 2000, 12000 and so on,
            // raise the notifications. Counts such as 500 or 1500 do not.
            string sTemp = iSolveTable.Rows.Count.ToString();
            if (sTemp.Length > 3)
            {
                if (sTemp.EndsWith("000"))
                {
                    OnPropertyChanged("SolveTableCount");
                    OnPropertyChanged("ConfigCountDescription");
                }
            }
        }

        /// <summary>
        /// Pauses the solving thread for 10 ms when the current row count has at least four digits
        /// and ends in 000 or 500. For example, the pause happens at counts 1000 and 1500 but not
        /// at 500. It runs before the next row is added, and only once a table exists.
        /// </summary>
        private void checkSleep()
        {
            if (iSolveTable != null)
            {
                string sTemp = iSolveTable.Rows.Count.ToString();
                if (sTemp.Length > 3)
                {
                    if (sTemp.EndsWith("000") || sTemp.EndsWith("500"))
                    {
                        System.Threading.Thread.Sleep(10);
                    }
                }
            }
        }

        /// <summary>
        /// Column order is each visible rule except 998 in list order, then Part Number,
        /// Description, Comment, hidden_key and hidden_gridvalues. Each SetColumn records the index
        /// just added (Count - 1). For example, three visible rules give Part Number at 3,
        /// Description at 4, Comment at 5, hidden_key at 6 and hidden_gridvalues at 7.
        /// </summary>
        private bool iCreateSolveDataTable()
        {
            try
            {
                iSolveTable = new DataTable();
                // The map is recreated with the table. GetColumn returns the first match, so stale
                // entries would otherwise shadow the new indices.
                iColumnData = new List<ColumnData>();

                foreach (RuleDefBase ruleDef in iRulesList)
                {
                    //--- Strange indeed that we still need to avoid configuration comment....
                    if (ruleDef.RuleId != 998)
                    {
                        if (ruleDef.ColumnNumber != -1)
                        {
                            DataColumn column = new DataColumn(ruleDef.ColumnName);
                            iSolveTable.Columns.Add(column);
                            // A hidden rule 999 has no configuration name column.
                            if (ruleDef.RuleId == 999)
                            {
                                SetColumn(ColumnType.colConfigName, iSolveTable.Columns.Count - 1);
                            }
                        }
                    }
                }
                DataColumn partnrcolumn = new DataColumn("Part Number");
                iSolveTable.Columns.Add(partnrcolumn);
                SetColumn(ColumnType.colPartNumber, iSolveTable.Columns.Count - 1);

                DataColumn partnrDescriptioncolumn = new DataColumn("Description");
                iSolveTable.Columns.Add(partnrDescriptioncolumn);
                SetColumn(ColumnType.colPartNumberDescription, iSolveTable.Columns.Count - 1);

                DataColumn commentColumn = new DataColumn("Comment");
                iSolveTable.Columns.Add(commentColumn);
                SetColumn(ColumnType.colComment, iSolveTable.Columns.Count - 1);

                //--- These are columns that will not be exported....                
                DataColumn hiddenKeyColumn = new DataColumn("hidden_key");
                iSolveTable.Columns.Add(hiddenKeyColumn);
                SetColumn(ColumnType.colKey, iSolveTable.Columns.Count - 1);

                DataColumn hiddenGridValuesColumn = new DataColumn("hidden_gridvalues");
                iSolveTable.Columns.Add(hiddenGridValuesColumn);
                SetColumn(ColumnType.colGridValues, iSolveTable.Columns.Count - 1);

            }
            catch(Exception ex)
            {
                // Returns false, possibly leaving a partly built table in iSolveTable.
                ErrorMessage = "Failed to create solve table, " + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads or reloads the rule list. An existing list is reused after user configurations and
        /// part-number custom values are re-applied and validation runs again, with any message
        /// written straight into iErrorMessage. The first call builds the list from the toolbox
        /// item, then applies the same two steps.
        /// </summary>
        private ErrorEnums iLoadRules()
        {
            // Clearing the cache means the next GetDataTable call for any name builds a fresh
            // filtered copy from the data set.
            iFilteredDataTables = null;
            if (iRulesList != null)
            {
                // The order matters: user configurations go into the table copy and part numbers
                // before custom values are read from those part numbers.
                iLoadUserConfigs();
                iLoadCustomPropertyValuesFromPartnumbers();
                if (!iRulesList.IsValid(ref iErrorMessage))
                {
                    return ErrorEnums.eFailedToLoadRules;
                }
                return ErrorEnums.eOk;
            }

            ErrorEnums eret = ErrorEnums.eOk;
            try
            {
                //--- Load the rules....
                iRulesList = new RulesList(iToolboxItem, this);
                string sMessage = "";
                // A validation failure is recorded, but loading continues and iRulesList stays
                // set.
                if (!iRulesList.IsValid(ref sMessage))
                {
                    eret = ErrorEnums.eFailedToLoadRules;
                    ErrorMessage = sMessage;
                }

                iLoadUserConfigs();
                iLoadCustomPropertyValuesFromPartnumbers();
            }
            catch (DataSetLoadException loadex)
            {
                // The exception carries only an error code, so ErrorMessage is left as it was.
                eret = loadex.Exception;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                eret = ErrorEnums.eExceptionCaught;
            }
            return eret;
        }

        /// <summary>
        /// Runs only for user parts that have selected names. GetDataTable returns the cached
        /// filtered copy, so clearing and refilling it changes the table that later
        /// GetDataTable("UserLib_Data") calls return, not the data set's own table.
        /// </summary>
        private void iLoadUserConfigs()
        {
            if (iToolboxItem.IsUserPart && iConfigNames!=null)
            {
                //--Insert the user selected configurationnames into the datatable....
                DataTable table = GetDataTable("UserLib_Data");
                table.Rows.Clear();
                if (iUserConfigNameDetailed != null)
                {
                    foreach (UserPartNumberData ucrow in iUserConfigNameDetailed)
                    {
                        string sUserPartNumber = ucrow.iUserPartNumber;
                        string sUserDescription = ucrow.iUserDescription;
                        string sUserConfigName = ucrow.iUserConfigName;
                        // Maps rule ids 1 and 999 to the configuration name. For example,
                        // "Default" gives "1=Default^999=Default".
                        string sGridValues = "1=" + sUserConfigName + "^999=" + sUserConfigName;
                        // This runs on every load for every detailed entry. No check here prevents
                        // adding a part number that was already added.
                        iToolboxItem.PartNumbers.Add(sUserPartNumber, sUserDescription, sUserConfigName, sGridValues);
                    }
                }
                foreach (string sConfigName in iConfigNames)
                {
                    DataRow row = table.NewRow();
                    row["ConfigurationName"] = sConfigName;
                    // Stored as the text "True", the same form IncludeDataRow reads with
                    // Convert.ToBoolean.
                    row["Enabled"] = true.ToString();
                    table.Rows.Add(row);
                }
            }
        }

        //----------------------------------
        #region Public functions for UI solvers
        //----------------------------------
        #region Miscellaneous properties....

        public string ErrorMessage
        {
            get { return iErrorMessage; }
            set { iErrorMessage = value; }
        }

        /// <summary>
        /// Lists the distinct values a rule can take, or null. A rule with dependencies is
        /// enumerated over itself and the earlier rules it depends on. A rule without dependencies
        /// combines display segments over the rows of its data table.
        /// </summary>
        internal List<string> GetPossibleRuleValues(int ruleId)
        {
            List<string> sPossibleValues = null;           
            RuleDefBase rulebase = GetRuleDef(ruleId);
            if (rulebase == null)
            {
                return null;
            }
            if (!(rulebase is RuleDef))
            {
                return null;
            }
            RuleDef ruledef = rulebase as RuleDef;
            // Dependency mode: first collect the rules the target relies on, then walk their value
            // combinations like SolveAllConfigs does.
            if (ruledef.Dependencies != null)
            {
                bool bForward = true;
                int nIndex = 0;
                int nMultiValueRuleIndex = -1;
                RuleDef ruledef2;
                //--See which other dependencies we have....
                List<int> listOtherDependencies = null;
                RulesList truncList = new RulesList(iToolboxItem, this);
                bool bFoundOurRuleYet = false;
                // Scans from the last rule down. Rules after the target are ignored. The target is
                // added first, and each earlier rule whose id is in listOtherDependencies is put
                // in front, so truncList keeps the original order. Each added rule's own
                // dependencies join the set, making it transitive. For example, target 5 needing
                // 3, and 3 needing 1, gives [1, 3, 5].
                for (int i = iRulesList.Count - 1; i >= 0; i--)
                {
                    RuleDefBase ruleDefBase1 = iRulesList.Item(i);
                    if (ruleDefBase1 is RuleDef)
                    {
                        RuleDef ruleDef1 = ruleDefBase1 as RuleDef;
                        if (ruleDef1.RuleId == ruledef.RuleId)
                        {
                            truncList.Add(ruleDef1);
                            foreach (RuleDependency dependency in ruleDef1.Dependencies)
                            {
                                if (dependency.HasDependencyType(RuleDependencyType.RuleFieldValue)
                                || dependency.HasDependencyType(RuleDependencyType.RuleValue))
                                {
                                    // Stays null when the target has no rule-value kind of
                                    // dependency, and then only the target is added.
                                    if (listOtherDependencies == null)
                                    {
                                        listOtherDependencies = new List<int>();
                                    }
                                    foreach (RuleDependencySegment segment in dependency.DependencySegments)
                                    {
                                        if (segment.Type == RuleDependencyType.RuleValue
                                            || segment.Type == RuleDependencyType.RuleFieldValue)
                                        {
                                            if (!listOtherDependencies.Contains(segment.RuleID))
                                            {
                                                listOtherDependencies.Add(segment.RuleID);
                                            }
                                        }
                                    }
                                } //--- end add other dependencies....
                            } //--- end foreach dependency in this ruledef....
                            bFoundOurRuleYet = true;
                        } //--- if ruledef.RuleId == ruledef.RuleId....
                        else if (bFoundOurRuleYet
                            && listOtherDependencies != null 
                            && listOtherDependencies.Contains(ruleDef1.RuleId))
                        {
                            truncList.InsertAtBeginning(ruleDef1);
                            //--add these rules dependendencies....
                            if (ruleDef1.Dependencies != null)
                            {
                                foreach (RuleDependency dependency in ruleDef1.Dependencies)
                                {
                                    foreach (RuleDependencySegment segment in dependency.DependencySegments)
                                    {
                                        if (segment.Type == RuleDependencyType.RuleValue
                                            || segment.Type == RuleDependencyType.RuleFieldValue)
                                        {
                                            if (!listOtherDependencies.Contains(segment.RuleID))
                                            {
                                                listOtherDependencies.Add(segment.RuleID);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    } //--- if ruledef1....
                } //--- for i....
                
                //--- Now we should have a LEAN rulelist. Start solving....
                bool bContinue = true;
                // Same up-and-down walk as SolveAllConfigs, but over truncList and with true as
                // Solve's last argument. The target is the last item, so reaching it ends each
                // upward pass.
                while (true)
                {
                    if (nIndex < 0)
                    {
                        break;
                    }
                    ruledef2 = truncList.Item(nIndex) as RuleDef;
                    //--Solve rules from current index up....
                    if (bForward)
                    {
                        //--do before setting values, called only once here
                        if (ErrorEnums.eOk != ruledef2.Solve(ref iErrorMessage, SolveValueMethod.eUseNone, null, true))
                        {
                            // A solve error discards the values found so far; the message lands in
                            // iErrorMessage through ref.
                            return null;
                        }
                        if (ruledef2.HasMultipleValues)
                        {
                            //--save the 'earliest' rule that has multiple value
                            //--list....
                            nMultiValueRuleIndex = nIndex;
                        }
                    }
                    else
                    {
                        // bContinue becomes false when this rule cannot advance. The walk then
                        // only moves down until some rule advances.
                        if (ruledef2.HasMultipleValues && ruledef2.MoveToNextValue())
                        {
                            bForward = true;
                            bContinue = true;
                        }
                        else
                        {
                            bContinue = false;
                        }
                    }
                    if (bContinue)
                    {
                        // Each time the target is reached going up, or advances going down, its
                        // current value is collected once.
                        if (ruledef2.RuleId == ruledef.RuleId)
                        {
                            if (sPossibleValues == null)
                            {
                                sPossibleValues = new List<string>();
                            }
                            if (!sPossibleValues.Contains(ruledef2.CurrentValue))
                            {
                                sPossibleValues.Add(ruledef2.CurrentValue);
                            }
                            bForward = false;        
                                                
                            //--We should go down here...
                            int nNextIndex = nMultiValueRuleIndex == -1 ? nIndex-- : nMultiValueRuleIndex;
                            nIndex = nNextIndex;
                            continue;
                        }
                        else
                        {
                            nIndex = bForward ? nIndex + 1 : nIndex - 1;
                        }
                    }
                    else
                    {
                        nIndex = bForward ? nIndex + 1 : nIndex - 1;
                    }
                } //--- end while true....
                // The list is null only if the target was never reached.
                return sPossibleValues;
            }
            //
            string sName = ruledef.DataTableName;
            if (string.IsNullOrEmpty(sName))
            {
                //--Get the default datatable name from 'design table ruled id'....
                RuleDefBase ruledef1 = GetRuleDef(1);
                if (ruledef1 is RuleDef)
                {
                    sName = (ruledef1 as RuleDef).DataTableName;
                }
            }
            // Only enabled rows are read, because this is the filtered copy.
            DataTable datatable = GetDataTable(sName);
            string sCombinedValues;
            foreach (DataRow row in datatable.Rows)
            {
                //--- Form the combined value based on 'DisplayValueDefinitions' which is a list
                //--- of segments, meaning value that represents field value, or constant....
                sCombinedValues = "";
                // Field segments read the row's column named by ItemValue, and string segments add
                // the literal text. For example, segments Field "Size" and String " mm" on a row
                // with Size "M8" give "M8 mm". Other segment types add nothing.
                foreach (DisplayValueSegment segment in ruledef.DisplayValueDefinitions)
                {
                    switch (segment.ItemType)
                    {
                        case ValueSegmentType.FieldValue:
                            sCombinedValues += row[segment.ItemValue].ToString();
                            break;
                        case ValueSegmentType.StringSegment:
                            sCombinedValues += segment.ItemValue;
                            break;
                    }
                }
                if (sPossibleValues == null)
                {
                    sPossibleValues = new List<string>();
                }
                //--- No duplicates...
                if (!sPossibleValues.Contains(sCombinedValues))
                {
                    sPossibleValues.Add(sCombinedValues);
                }
            }
            return sPossibleValues;
        }


        /// <summary>
        /// Returns the distinct values of one column over the enabled rows of the rule's own table,
        /// in first-seen order, with exact case-sensitive comparison. It returns null for an
        /// unknown rule, a rule that is not a RuleDef, or a table with no rows; unlike
        /// GetPossibleRuleValues, there is no fallback to rule 1's table.
        /// </summary>
        internal List<string> GetPossibleFieldValues(int ruleId, string sFieldName)
        {
            List<string> sPossibleValues = null;
            RuleDefBase rulebase = GetRuleDef(ruleId);
            if (rulebase == null)
            {
                return sPossibleValues;
            }
            if (!(rulebase is RuleDef))
            {
                return sPossibleValues;
            }
            //--- OK.....
            RuleDef ruledef = rulebase as RuleDef;
            DataTable datatable = GetDataTable(ruledef.DataTableName);

            string sFieldValue;
            foreach (DataRow row in datatable.Rows)
            {
                //--- First value...
                sFieldValue = row[sFieldName].ToString();
                if (sPossibleValues == null)
                {
                    sPossibleValues = new List<string>();
                    sPossibleValues.Add(sFieldValue);
                }
                else
                {
                    bool bAlreadyAdded = false;
                    foreach (string sPossibleValue in sPossibleValues)
                    {
                        if (sPossibleValue == sFieldValue)
                        {
                            bAlreadyAdded = true;
                            break;
                        }
                    }
                    if (!bAlreadyAdded)
                    {
                        sPossibleValues.Add(sFieldValue);
                    }
                }
            }
            return sPossibleValues;
        }

        /// <summary>
        /// Keeps a row only if it is neither deleted nor detached and its Enabled value converts to
        /// true.
        /// </summary>
        private bool IncludeDataRow(DataRow dr)
        {
            //--- Only enabled rows are taken into account when comparing table rows....
            //--- For rows with error we do not even attempt to add it to the table....
            try
            {
                if ((dr.RowState == DataRowState.Deleted) || (dr.RowState == DataRowState.Detached))
                {
                    return false;
                }
                // A boolean or text such as "True" or "false" converts. DBNull, a missing column
                // or any other text throws, and the empty catch makes the row excluded.
                return Convert.ToBoolean(dr["Enabled"]);
            }
            catch(Exception)
            {
            }            
            return false;
        }

        // This is a 'get only' datatable...
        internal DataTable GetDataTable(string sTableName)
        {
            // Tables are looked up in the cache by case-insensitive name. On a miss, the schema is
            // cloned and only rows passing IncludeDataRow are copied. The copy stays cached until
            // the next iLoadRules, so edits made to a returned table are seen by every later
            // caller, as iLoadUserConfigs relies on.
            try
            {
                if (iFilteredDataTables == null)
                {
                    iFilteredDataTables = new List<DataTable>();
                }
                if (iFilteredDataTables.Count > 0)
                {
                    //--- THis is a big one....
                    foreach (DataTable onetable in iFilteredDataTables)
                    {
                        if (string.Compare(onetable.TableName, sTableName, true) == 0)
                        {
                            return onetable;
                        }
                    }
                }
                //--else
                DataTable table = iToolboxItem.ItemDataSet.Tables[sTableName];
                // A missing table is not cached, so later calls look it up again and also get
                // null.
                if (table == null)
                {
                    return null;
                }
                //---
                DataTable tableCopy = new DataTable();
                //--Clone the columns...
                tableCopy = table.Clone();
                //--then add values....
                foreach (DataRow dr in table.Rows)
                {
                    if (IncludeDataRow(dr))
                    {
                        try
                        {
                            DataRow row = tableCopy.NewRow();
                            foreach (DataColumn column in table.Columns)
                            {
                                // Copies the values column by column.
                                row[column.Caption] = dr[column.Caption];
                            }
                            tableCopy.Rows.Add(row);
                        }
                        catch(Exception ex)
                        {
                            // A row that fails to copy is skipped. Its message is kept and copying
                            // continues.
                            ErrorMessage = ex.Message;
                        }
                    }
                }
                //--return the data table...
                iFilteredDataTables.Add(tableCopy);
                return tableCopy;
            }
            catch (Exception ex)
            {
                // Any other failure returns null, leaves the message in ErrorMessage and caches
                // nothing.
                ErrorMessage = ex.Message;
                return null;
            }
        }

        internal RuleDefBase GetRuleDef(int ruleId)
        {
            // Needs a loaded rule list.
            return iRulesList.FindById(ruleId);
        }
        internal string GetRuleDefValue(int ruleId)
        {
            RuleDefBase rulebase = GetRuleDef(ruleId);
            if (rulebase == null)
            {
                // An unknown id gives an empty string, not null.
                return "";
            }
            return rulebase.CurrentValue;
        }
        internal string GetRuleDefFieldValue(int ruleId, string sFieldName)
        {
            RuleDefBase rulebase = GetRuleDef(ruleId);
            if (rulebase == null)
            {
                return "";
            }
            if (!(rulebase is RuleDef))
            {
                // Only RuleDef carries field values, so other rule kinds also give an empty
                // string.
                return "";
            }
            RuleDef ruledef = rulebase as RuleDef;
            return ruledef.FieldValue(sFieldName);
        }

        /// <summary>
        /// true starts a new list holding one snapshot of the current rule values. false appends,
        /// creating the list only if none exists. SolveControllers relies on this to collect one
        /// snapshot per controller step.
        /// </summary>
        internal void AddSolve(bool bInitialize)
        {
            bool bNewList = bInitialize;
            if (!bInitialize)
            {
                bNewList = iSolveList == null;
            }
            if (bNewList)
            {
                iSolveList = new List<ToolboxSolve>();
            }
            iSolveList.Add(new ToolboxSolve(iRulesList));
        }

        //--API from IToolboxComponent
        public int SolveCount
        {
            get
            {
                if (iSolveList == null)
                {
                    return 0;
                }
                return iSolveList.Count;
            }
        }
        /// <summary>
        /// Variant with an out parameter that returns eErrorInvalidArgument when GetSolve finds
        /// nothing.
        /// </summary>
        public ErrorEnums GetSolve2(int nWhichOne, out IToolboxSolve theSolve)
        {
            ErrorEnums eret = ErrorEnums.eOk;
            theSolve = GetSolve(nWhichOne);
            if (theSolve == null)
            {
                eret = ErrorEnums.eErrorInvalidArgument;
            }
            return eret;
        }
        //--local equivalent of above...
        public IToolboxSolve GetSolve(int nWhichOne)
        {
            if (iSolveList == null)
            {
                return null;
            }
            // Valid indices run from 0 to Count - 1. Anything else, or having no solves, gives
            // null.
            if (nWhichOne < 0 || nWhichOne >= iSolveList.Count)
            {
                return null;
            }
            return iSolveList[nWhichOne];
        }

        public RulesList RulesList
        {
            get { return iRulesList; }            
        }

        public System.Data.DataTable SolveTable
        {
            get { return iSolveTable; }
        }

        public int SolveTableCount
        {
            get
            {
                // Returns 0 when no table exists, which is the state after DisposeSolveTable, a
                // cancelled run or callback mode.
                if (iSolveTable != null)
                {
                    return iSolveTable.Rows.Count;
                }
                return 0;
            }
        }

        public int GetColumn(ColumnType colType)
        {
            int nret = -1;
            if (iColumnData != null)
            {
                // Returns the first entry for the role, or -1 before any table was built.
                ColumnData column = iColumnData.Find(cdc => cdc.iColumnType == colType);
                if (column != null)
                {
                    nret = column.iColumnNumber;
                }
            }
            return nret;
        }

        public List<ColumnData> ColumnData
        {
            get {return iColumnData;}
        }

        private void SetColumn(ColumnType colType, int nColumn)
        {
            if (iColumnData == null)
            {
                iColumnData = new List<ColumnData>();
            }
            // Appends without replacing an existing entry for the same role.
            iColumnData.Add(new ColumnData(colType, nColumn));
        }

        public void DisposeSolveTable()
        {
            //--If we have a PartNumbers part with undefined part numbers, we can save
            //--the part numbers for future use....
            iToolboxItem.PartNumbers.SaveFromSolveTable(this);
            iSolveTable = null;
        }

        internal ConfigCustomPropertyValues ConfigCustomPropertyValues
        {
            get { return iConfigCustPropValues; }      
        }
        #endregion

        #region INotifyPropertyChanged Interface
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string info)
        {
            // Copying to a local keeps the null check and the call on the same delegate, even if a
            // subscriber leaves on another thread in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
        //---
        #endregion
    }

    /// <summary>
    /// Holds one SetConfigNamesDetailed call's arguments. Each load turns it into a part number.
    /// </summary>
    public class UserPartNumberData
    {
        public string iUserPartNumber;
        public string iUserDescription;
        public string iUserConfigName;
        public UserPartNumberData(string npartNumber, string ndescription, string nconfigName)
        {
            iUserPartNumber = npartNumber;
            iUserDescription = ndescription;
            iUserConfigName = nconfigName;
        }
    }

    /// <summary>
    /// Pairs a column role with its index in the solve table. SetColumn uses the two-argument
    /// constructor, so iColumnName is set only by the three-argument one.
    /// </summary>
    public class  ColumnData
    {
	    public ColumnType iColumnType;
	    public int iColumnNumber;
        public string iColumnName;
         //--- Constructor...
        public ColumnData(ColumnType eType, int nColumnNumber)
        {
            iColumnType= eType;
            iColumnNumber = nColumnNumber;
        }
         public ColumnData(ColumnType eType, int nColumnNumber, string sColumnName)
        {
            iColumnType= eType;
            iColumnNumber = nColumnNumber;
            iColumnName = sColumnName;
        }
    }
}

/*
 * Rewrites the configuration-naming data of a toolbox library as the 1903 update. ProcessUpdate
 * builds the part-key table, opens the library under the browser folder and walks every directory
 * depth-first through iProcessToolboxFiles. Each file whose part number resolves to a table key
 * gets change records queued into one shared ToolboxUpdateFile, which is saved and registered with
 * the update manager at the end. Per file, iProcessToolboxFile edits MainData designations or
 * replaces the config template, adds hidden grid rows for clevis pins, and renames matching
 * partnumbers rows through createConfigString and the long part-number chain in
 * createNewConfigString. The three NonSerialized dictionaries are rebuilt at the start of
 * ProcessUpdate, so they exist only after that call has begun.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using sldtoolboxdata;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;
using System.Linq;
using SolidWorks.Interop.swdocumentmgr;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Remoting.Messaging;

namespace ralrovik
{
    // Update_1902 --> Update_1903
    [Serializable]
    class ConvertToVer1902 : ToolboxUpdate
    {
        /// <summary>
        /// Holds the library folder with browser\ appended by the constructor. It is the only
        /// instance field here without NonSerialized, so a deserialized instance still has its
        /// folder while the three tables below come back null.
        /// </summary>
        string iToolboxFolder;
        /// <summary>
        /// Maps a part-number key to a pair of old and new config templates.
        /// initializepartStandardData fills it at the start of ProcessUpdate. Because it is
        /// NonSerialized it is null after deserialization until ProcessUpdate rebuilds it, and
        /// iProcessToolboxFile calls ContainsKey on it for every file.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, partDuplicateConfigData> PartInNeedUpdate;
        /// <summary>
        /// Created empty by initializeNeedExtraConfigGrid at the start of ProcessUpdate. Like the
        /// other NonSerialized tables, it is null after deserialization until that call.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, string> partNeedExtraConfigGrid;
        /// <summary>
        /// A part-number literal present here stops createNewConfigString from collapsing --- to -
        /// for that part. A non-empty value for a key also replaces the new config template in
        /// iProcessToolboxFile. Both places call lookups on it directly, so it must be created
        /// before any file is processed.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, string> partUpdateNoConfigModification;
        /// <summary>
        /// Passes an empty string to the base class and keeps the library folder with the browser
        /// subfolder appended; every later library call in this class uses that stored path.
        /// </summary>
        public ConvertToVer1902(string sToolboxFolder)
            : base(string.Empty)
        {
            // Plain concatenation adds no separator, so the argument is expected to end in one.
            // C:\tb\ becomes C:\tb\browser\, while C:\tb would become C:\tbbrowser\.
            iToolboxFolder = sToolboxFolder + "browser\\";
        }

        /// <summary>
        /// Reports an item count for the update without changing anything. It returns 1 when the
        /// browser folder fails the index-file check, the library's FileCount when Initialize
        /// succeeds, and 0 when Initialize returns any other code or either call throws.
        /// </summary>
        public override int UpdateCount
        {
            get
            {
                try
                {
                    sldtoolboxdata.ToolboxLibrary tl = new sldtoolboxdata.ToolboxLibrary();
                    // A failed index check is not treated as an error: it yields 1 rather than 0,
                    // and Initialize is not attempted.
                    if (!tl.CheckIndexFile(iToolboxFolder))
                    {
                        return 1;
                    }
                    
                    // Only eOk reports FileCount. Any other ErrorEnums value falls through to the
                    // 0 below, as does an exception from either call, which the empty catch
                    // discards.
                    if (tl.Initialize(iToolboxFolder) == ErrorEnums.eOk)
                        return tl.FileCount;
                }

                catch (Exception)
                {
                }

                // Folder name may be wrong, return default value
                return 0;
            }
        }

        /// <summary>
        /// Builds one 1903 update file, prepares the lookup tables, walks the library and saves the
        /// result. It returns false, after logging, when the library will not initialize or the
        /// update file cannot be saved. Per-file problems never change the result, because
        /// iProcessToolboxFile catches its own exceptions.
        /// </summary>
        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            // Every change record from every file is collected into this single update file. The
            // file is saved only after the whole tree has been walked.
            ToolboxUpdateFile tuf1903 = new ToolboxUpdateFile();
            tuf1903.Version = 1903;
            tuf1903.Description = "Update";

            // These three calls must run before iProcessToolboxFiles, because the NonSerialized
            // dictionaries start as null. Each call assigns a new dictionary instead of adding to
            // the old one, so calling ProcessUpdate twice does not trip Dictionary.Add on keys
            // left over from the previous run.
            initializepartStandardData();
            initializeNeedExtraConfigGrid();
            initializeUpdateNoConfigModification();
           
            // Now iterate over all toolbox files.  Load the IDatabaseData for each file and make the required modifications.
            sldtoolboxdata.ToolboxLibrary tl = new sldtoolboxdata.ToolboxLibrary();
            // A fresh ToolboxLibrary is initialized here rather than reusing the one from
            // UpdateCount. Its ToolboxDirectory is the root handed to the recursive walk.
            ErrorEnums enums = tl.Initialize(iToolboxFolder);
            if (enums != ErrorEnums.eOk)
            {
                // On this path no file has been visited and nothing has been queued. Returning
                // false leaves the update manager without a 1903 file.
                LogError("Failed to initialize toolbox library, " + enums.ToString());
                return false;
            }
            // Recurses through directories and appends change records to tuf1903. It returns
            // nothing and reports no per-file errors.
            iProcessToolboxFiles(tl.ToolboxDirectory, tuf1903, updateManager);

            // The update file is added to the manager only when Save succeeds. A failed save logs
            // and returns false without adding it.
            if (tuf1903.Save(updateManager)) 
                updateManager.AddUpdatesFile(tuf1903);
            else
            {
                LogError("Failed to save 1903 update file");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Queues the 1903 changes for one toolbox file. It first resolves the file's part number
        /// to a key in PartInNeedUpdate. For a matched file with a dataset, it either rewrites
        /// MainData designations for the two channel keys, or replaces the config template and adds
        /// clevis grid rows for other keys. It then renames matching partnumbers rows and finally
        /// adds one batch record holding every row-level change.
        /// </summary>
        private void iProcessToolboxFile(ToolboxFile tf, ToolboxUpdateFile tuf1903, ToolboxUpdateManager updateManager)
        {
            // The manager's current update item count is incremented for every file visited,
            // including files that match no key and produce no records.
            updateManager.CurrentUpdateFile.IncrementUpdateItem();
            // Collects the row-level additions for this file. They reach tuf1903 only through the
            // single batch record added at the end, so an exception before that point drops all of
            // them.
            List<updateList1900> updateRecordList;
            updateRecordList = new List<updateList1900>();

            // The file is given the manager's document manager only when it has none; an existing
            // one is kept.
            if(tf.getDocManager() == null)
                tf.setDocManager(updateManager.getupdateDocManager());
            
            // The catch-all means an exception in any lookup or record constructor silently ends
            // this file's processing without stopping the walk. Records already added directly to
            // tuf1903, such as MainData or config-template changes, stay queued, while the batch
            // list is lost.
            try
            {
                // partNumberKey starts equal to the raw part number and is rewritten only when
                // that exact string is not already a key. The rewrite either strips a user prefix
                // or trims a suffix after the last _PN.
                string partNumber = tf.PartNumberID;
                string partNumberKey = partNumber;
                // get part number        
                if (!PartInNeedUpdate.ContainsKey(partNumber))
                {
                    // The comparison ignores case, so User, USER and user all take this path.
                    // Everything through the first underscore is dropped, so
                    // User1_HNUT4034_ISO_NUTS_PN yields HNUT4034_ISO_NUTS_PN. With no underscore,
                    // IndexOf gives -1 and Substring(0) keeps the whole string. No _PN suffix
                    // trimming is applied to the result.
                    if (partNumber.ToLower().StartsWith("user", StringComparison.CurrentCultureIgnoreCase))
                    {
                        int userPosition = partNumber.IndexOf('_');
                        partNumberKey = partNumber.Substring(userPosition + 1);

                    }
                    else
                    {
                        // For other numbers, anything after the last _PN is cut off and _PN
                        // re-appended, provided _PN is not at index 0 and at least one character
                        // follows it. Example: HNUT4034_ISO_NUTS_PN12 has _PN at index 17 and
                        // length 22, which is greater than 20, giving HNUT4034_ISO_NUTS_PN. A
                        // number ending exactly in _PN keeps its form.
                        int autoPosition = partNumber.LastIndexOf("_PN");
                        if (autoPosition > 0 && partNumber.Length > (autoPosition + 3))
                        {
                            partNumberKey = partNumber.Substring(0, autoPosition) + "_PN";
                        }
                    }
                }

                // Files whose key is unknown, or whose ItemDataSet is null, get no records at all,
                // not even the empty batch record below.
                if (PartInNeedUpdate.ContainsKey(partNumberKey) && tf.ItemDataSet != null)
                {
                    // The MainData and config-template steps run only when a config table exists.
                    // The partnumbers step further down does not depend on it.
                    if (tf.ItemDataSet.Tables["config"] != null)
                    {
                        partDuplicateConfigData disconfigData = null;
                        // ContainsKey was already checked above, so TryGetValue finds the entry.
                        // disconfigData supplies the new template for the general branch.
                        if (PartInNeedUpdate.TryGetValue(partNumberKey, out disconfigData))
                        {
                            // Contains is tested on the resolved key, so only the key ending
                            // Aluminum_P1001_PN takes this path. The sibling key ending
                            // Aluminum_P1000_PN falls to the general branch below, whose old and
                            // new templates are identical text.
                            if(partNumberKey.Contains("Unistrut_Aluminum_P1001_PN"))
                            {
                                // Looked up by name. A dataset without MainData simply skips the
                                // designation rewrite.
                                System.Data.DataTable mainDataTable = tf.ItemDataSet.Tables["MainData"];
                                if (mainDataTable != null)
                                {
                                    try
                                    {
                                       
                                        String oldConfig1 = "";
                                        // One change record is queued for each row whose
                                        // Designatio is exactly P1000 EA, so two such rows give
                                        // two identical records with the same where clause. The
                                        // try wraps the whole loop: an exception from the row
                                        // indexer, such as a missing Designatio column, ends the
                                        // remaining rows, and the empty catch absorbs it.
                                        foreach (DataRow row in mainDataTable.Rows)
                                        {
                                            
                                            oldConfig1 = row["Designatio"].ToString();
                                            string newConfig = "";
                                            
                                            if (oldConfig1.Equals("P1000 EA"))
                                            {
                                                newConfig = "P1001 EA";
                                                // The where clause selects MainData rows by their
                                                // old designation, built as Designatio='P1000 EA'.
                                                // The new value P1001 EA goes into the Designatio
                                                // field of those rows.
                                                String updateWhere1 = "Designatio='" + oldConfig1+ "'";
                                                ToolboxUpdateChangeRecordValue updateRecordChangeDesignation = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", updateWhere1, "Designatio", newConfig, true);
                                                tuf1903.AddUpdate(updateRecordChangeDesignation);

                                            }
                                           
                                           
                                        }
                                    }
                                    catch (Exception)
                                    {
                                       
                                    }
                                }
                            }

                           else if (partNumberKey.Contains("Unistrut_Pierced_Channels_P1000 H3_PN"))
                            {
                                // Same pattern as the MainData branch above, for the key ending
                                // Pierced_Channels_P1000 H3_PN. Rows whose Designatio is exactly
                                // P5500 T are retargeted to P1000 H3, with one record per matching
                                // row and exceptions swallowed.
                                System.Data.DataTable table1 = tf.ItemDataSet.Tables["MainData"];
                                if (table1 != null)
                                {
                                    try
                                    {

                                        String oldConfig1 = "";
                                         foreach (DataRow row in table1.Rows)
                                        {

                                            oldConfig1 = row["Designatio"].ToString();
                                            string newConfig = "";

                                            if (oldConfig1.Equals("P5500 T"))
                                            {
                                                newConfig = "P1000 H3";
                                                String updateWhere1 = "Designatio='" + oldConfig1 + "'";
                                                ToolboxUpdateChangeRecordValue updateRecordChangeDesignation1 = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", updateWhere1, "Designatio", newConfig, true);
                                                tuf1903.AddUpdate(updateRecordChangeDesignation1);

                                            }

                                           
                                        }
                                    }
                                    catch (Exception)
                                    {

                                    }
                                }
                            }
                            else
                            {
                                // General branch for every other matched key. newConfig is the
                                // replacement template that will be written into the config table.
                                String oldConfig = disconfigData.getOldConfigData();
                                String newConfig = disconfigData.getNewConfigData();
                                // When the properties table marks this file
                                // TBOX_DONOTConvertConfigName as true, none of the config-table
                                // changes below are queued.
                                bool bnewConfigProperty = getToolBoxNoConfigProperty(tf);
                                string configStringNoProerty = "";
                                // A non-empty entry for the key in partUpdateNoConfigModification
                                // overrides the template taken from PartInNeedUpdate. An empty or
                                // missing entry leaves the template as it is.
                                if (partUpdateNoConfigModification.ContainsKey(partNumberKey)
                                   && partUpdateNoConfigModification.TryGetValue(partNumberKey, out configStringNoProerty)
                                   && !string.IsNullOrEmpty(configStringNoProerty))
                                    newConfig = configStringNoProerty;
                                // Update the config table
                                if (!bnewConfigProperty)
                                {
                                    // Replaces the ValueList of the config row whose
                                    // Grid_Item_Number is 999 with the new template. This record
                                    // goes directly onto tuf1903, not into the batch list. For the
                                    // clevis keys the new template begins with <GRID130>, matching
                                    // the grid item 130 rows added below.
                                    ToolboxUpdateChangeRecordValue updateRecordChangeConfigName = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", "Grid_Item_Number=999", "ValueList", newConfig, true);
                                    tuf1903.AddUpdate(updateRecordChangeConfigName);

                                    // Contains runs on the full PartNumberID rather than on the
                                    // key, so prefixed or suffixed numbers still match. Each
                                    // clevis variant adds a Hidden config row numbered 130, whose
                                    // ValueList is its standard text in braces. The where clause
                                    // Grid_Item_Number=130 travels with the field list. Dimension
                                    // is passed as null, and Controller and NoUnitConversion as
                                    // the string false.
                                    if (tf.PartNumberID.Contains("CLEVIS2341_ISO_PINS_PN"))
                                    {
                                        // Add the new config grid item to all the parts
                                        List<FieldValue> newConfigGridData;
                                        newConfigGridData = new List<FieldValue>();
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Number", "130"));
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Name", "First Name"));
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Type", "Hidden"));
                                        newConfigGridData.Add(new FieldValue("Controller", "false"));
                                        newConfigGridData.Add(new FieldValue("Dimension", null));
                                        newConfigGridData.Add(new FieldValue("NoUnitConversion", "false"));
                                        newConfigGridData.Add(new FieldValue("ValueList", "{ISO 2341}"));
                                        updateRecordList.Add(new updateList1900("config", "Grid_Item_Number=130", newConfigGridData));
                                    }

                                    // These are separate if statements, not else-ifs, so each one
                                    // adds its own row whenever its substring appears in the part
                                    // number. This one writes {ISO 2340}.
                                    if (tf.PartNumberID.Contains("CLEVIS2340_ISO_PINS_PN"))
                                    {
                                        // Add the new config grid item to all the parts
                                        List<FieldValue> newConfigGridData;
                                        newConfigGridData = new List<FieldValue>();
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Number", "130"));
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Name", "First Name"));
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Type", "Hidden"));
                                        newConfigGridData.Add(new FieldValue("Controller", "false"));
                                        newConfigGridData.Add(new FieldValue("Dimension", null));
                                        newConfigGridData.Add(new FieldValue("NoUnitConversion", "false"));
                                        newConfigGridData.Add(new FieldValue("ValueList", "{ISO 2340}"));
                                        updateRecordList.Add(new updateList1900("config", "Grid_Item_Number=130", newConfigGridData));
                                    }

                                    // The BS EN and DIN variants that follow have the same shape,
                                    // differing only in the substring tested and the ValueList
                                    // text.
                                    if (tf.PartNumberID.Contains("CLEVIS22341_ISO_PINS_PN"))
                                    {
                                        // Add the new config grid item to all the parts
                                        List<FieldValue> newConfigGridData;
                                        newConfigGridData = new List<FieldValue>();
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Number", "130"));
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Name", "First Name"));
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Type", "Hidden"));
                                        newConfigGridData.Add(new FieldValue("Controller", "false"));
                                        newConfigGridData.Add(new FieldValue("Dimension", null));
                                        newConfigGridData.Add(new FieldValue("NoUnitConversion", "false"));
                                        newConfigGridData.Add(new FieldValue("ValueList", "{BS EN 22341}"));
                                        updateRecordList.Add(new updateList1900("config", "Grid_Item_Number=130", newConfigGridData));
                                    }

                                    if (tf.PartNumberID.Contains("CLEVIS22340_ISO_PINS_PN"))
                                    {
                                        // Add the new config grid item to all the parts
                                        List<FieldValue> newConfigGridData;
                                        newConfigGridData = new List<FieldValue>();
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Number", "130"));
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Name", "First Name"));
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Type", "Hidden"));
                                        newConfigGridData.Add(new FieldValue("Controller", "false"));
                                        newConfigGridData.Add(new FieldValue("Dimension", null));
                                        newConfigGridData.Add(new FieldValue("NoUnitConversion", "false"));
                                        newConfigGridData.Add(new FieldValue("ValueList", "{BS EN 22340}"));
                                        updateRecordList.Add(new updateList1900("config", "Grid_Item_Number=130", newConfigGridData));
                                    }

                                        if (tf.PartNumberID.Contains("CLEVIS22341_DIN_PINS_PN"))
                                    {
                                        // Add the new config grid item to all the parts
                                        List<FieldValue> newConfigGridData;
                                        newConfigGridData = new List<FieldValue>();
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Number", "130"));
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Name", "First Name"));
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Type", "Hidden"));
                                        newConfigGridData.Add(new FieldValue("Controller", "false"));
                                        newConfigGridData.Add(new FieldValue("Dimension", null));
                                        newConfigGridData.Add(new FieldValue("NoUnitConversion", "false"));
                                        newConfigGridData.Add(new FieldValue("ValueList", "{DIN EN 22341}"));
                                        updateRecordList.Add(new updateList1900("config", "Grid_Item_Number=130", newConfigGridData));
                                    }

                                    if (tf.PartNumberID.Contains("CLEVIS22340_DIN_PINS_PN"))
                                    {
                                        // Add the new config grid item to all the parts
                                        List<FieldValue> newConfigGridData;
                                        newConfigGridData = new List<FieldValue>();
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Number", "130"));
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Name", "First Name"));
                                        newConfigGridData.Add(new FieldValue("Grid_Item_Type", "Hidden"));
                                        newConfigGridData.Add(new FieldValue("Controller", "false"));
                                        newConfigGridData.Add(new FieldValue("Dimension", null));
                                        newConfigGridData.Add(new FieldValue("NoUnitConversion", "false"));
                                        newConfigGridData.Add(new FieldValue("ValueList", "{DIN EN 22340}"));
                                        updateRecordList.Add(new updateList1900("config", "Grid_Item_Number=130", newConfigGridData));
                                    }
                                }
                            }
                        }
                    }
                    // Update "partnumbers" table
                    System.Data.DataTable table = tf.ItemDataSet.Tables["partnumbers"];
                    // The partnumbers step runs for any matched file that has this table, whether
                    // or not a config table exists. The no-convert property is checked again here,
                    // so a file flagged TBOX_DONOTConvertConfigName gets no row renames either.
                    if (table != null)
                    {
                        partDuplicateConfigData disconfigData = null;
                        // disconfigData is fetched again because the earlier variable is scoped to
                        // the config block above.
                        if (PartInNeedUpdate.TryGetValue(partNumberKey, out disconfigData) && !getToolBoxNoConfigProperty(tf))
                        {
                            String oldConfig = disconfigData.getOldConfigData();
                            String newConfig = disconfigData.getNewConfigData();

                            // Every cell is read through ToString. A DBNull cell therefore yields
                            // an empty string rather than throwing.
                            foreach (DataRow row in table.Rows)
                            {
                                string partnumber = row["part_number"].ToString();
                                string gridValues = row["grid_values"].ToString();
                                string configName = row["cfg_name"].ToString();
                                string partDescription = row["part_description"].ToString();

                                // This is the grid that is later modified and serialized.
                                // createConfigString parses its own copy of the same text to
                                // derive the old name.
                                GridValues grid = new GridValues(gridValues);
                                // oldConfigStr is the name the grid data yields: item 999, or the
                                // solver's name when there is no grid text. A row is renamed only
                                // if its cfg_name equals or starts with that name.
                                string oldConfigStr = createConfigString(tf, oldConfig, grid, gridValues);
                                // Exact match: the whole name is rewritten. Example for
                                // HNUT4034_ISO_NUTS_PN: Hexagon Nut ISO - 4034 - M5 - St becomes
                                // ISO - 4034 - M5 - St.
                                if (configName.Equals(oldConfigStr))
                                {
                                    // For clevis parts, createNewConfigString may add item 130 to
                                    // grid. It must therefore run before GridValuesString is read
                                    // below.
                                    string newConfigStr = createNewConfigString(tf, configName, newConfig, grid, oldConfigStr);

                                    // add config string to grid
                                    grid.SetItemValue("999", newConfigStr);
                                    List<FieldValue> partConfigData;
                                    partConfigData = new List<FieldValue>();
                                    partConfigData.Add(new FieldValue("part_number", partnumber));
                                    partConfigData.Add(new FieldValue("grid_values", grid.GridValuesString));
                                    partConfigData.Add(new FieldValue("cfg_name", newConfigStr));
                                    partConfigData.Add(new FieldValue("part_description", partDescription));
                                    // The row is identified by its new name, with each single
                                    // quote doubled. A name such as 3/4' x 2 becomes
                                    // cfg_name='3/4'' x 2' as a literal.
                                    string uploadWhere = "cfg_name='" + newConfigStr.Replace("'", "''") + "'";
                                    // Added to the batch list, not to tuf1903 directly.
                                    // part_description is written back unchanged.
                                    updateRecordList.Add(new updateList1900("partnumbers", uploadWhere, partConfigData));
                                }
                                else if (configName.StartsWith(oldConfigStr))
                                {
                                    int configStringLen = oldConfigStr.Length;
                                    // Substring from the old name's length yields only the
                                    // trailing text. The conversion below runs on oldConfigStr,
                                    // not on cfg_name, so the tail is never rewritten.
                                    string modifyConfig = configName.Substring(configStringLen);

                                    string newConfigStr = createNewConfigString(tf, configName, newConfig, grid, oldConfigStr);
                                    // Appending after the conversion keeps the tail verbatim,
                                    // including any --- it contains.
                                    newConfigStr += modifyConfig;

                                    // add config string to grid
                                    grid.SetItemValue("999", newConfigStr);
                                    List<FieldValue> partConfigData;
                                    partConfigData = new List<FieldValue>();
                                    partConfigData.Add(new FieldValue("part_number", partnumber));
                                    partConfigData.Add(new FieldValue("grid_values", grid.GridValuesString));
                                    partConfigData.Add(new FieldValue("cfg_name", newConfigStr));
                                    partConfigData.Add(new FieldValue("part_description", partDescription));
                                    string uploadWhere = "cfg_name='" + newConfigStr.Replace("'", "''") + "'";
                                    updateRecordList.Add(new updateList1900("partnumbers", uploadWhere, partConfigData));
                                }
                            }
                        }
                    }

                    // save user updates into create ordered list
                   ToolboxUpdateAddMiltiple1900Record tuc = new ToolboxUpdateAddMiltiple1900Record(tf.Filename, updateRecordList, true);
                   // One batch record is added for each matched file with a dataset, even when
                   // updateRecordList is empty, for example when the no-convert flag suppressed
                   // every change.
                   tuf1903.AddUpdate(tuc);
                }
            }

            catch
            {
            }
        }

        /// <summary>
        /// Derives the configuration name implied by a row's grid text. With non-empty grid text it
        /// parses a fresh GridValues and returns item 999. Otherwise it asks the file's solver to
        /// restore from that same value and, on eOk, returns the configuration name of solve 0. Any
        /// other outcome returns an empty string.
        /// </summary>
        private string createConfigString(ToolboxFile tf, String oldConfig, GridValues g1, string gridValues)
        {
            string configString = "";            
            if (!string.IsNullOrEmpty(gridValues))
            {
                GridValues grid = new GridValues(gridValues);
                configString = grid.ItemValue("999");
            }
            else if (tf.Solver.Restore(gridValues) == ErrorEnums.eOk)
            {
                configString = tf.Solver.GetSolve(0).ConfigElements.ConfigName;
            }
            return configString;
        }
        /// <summary>
        /// Reports whether the properties table has a row named TBOX_DONOTConvertConfigName whose
        /// value is the string true or TRUE; any other spelling, such as True, counts as false. The
        /// scan stops at the first row with that name, whatever its value, so a later duplicate row
        /// is never seen. A null ItemDataSet gives false. Both iProcessToolboxFile and
        /// createNewConfigString call it, the latter once per renamed row, and each call rescans
        /// the table.
        /// </summary>
        bool getToolBoxNoConfigProperty(ToolboxFile tf)
        {
            bool bDoNotConvert = false;
            if (tf.ItemDataSet != null)
            {
                DataTable tbProperty = tf.ItemDataSet.Tables["properties"];
                string percentage = "";
                for (int i = 0; i < tbProperty.Rows.Count; i++)
                {
                    DataRow dr = tbProperty.Rows[i];
                    // Column positions are looked up by name on every row. The cell is compared
                    // with object Equals, so it must hold a string with exactly that text to
                    // match.
                    int nameColumn = tbProperty.Columns.IndexOf("name");
                    if (dr.ItemArray[nameColumn].Equals("TBOX_DONOTConvertConfigName"))
                    {
                        int valueColumn = tbProperty.Columns.IndexOf("value");
                        // The as-cast yields null for a non-string cell, which then equals neither
                        // accepted spelling.
                        percentage = dr.ItemArray[valueColumn] as string;
                        if (percentage == "true" || percentage == "TRUE")
                        {
                            bDoNotConvert = true;
                            break;
                        }
                        break;
                    }
                }
            }
            return bDoNotConvert;
        }
        
        /// <summary>
        /// Maps an old configuration name to its new form using the first part-number substring
        /// that matches in a long if/else chain. The chain tests tf.PartNumberID, not the resolved
        /// key, so branch order decides which rule applies. Most branches replace a standard
        /// designation inside oldConfigStr; some collapse --- to -, some prefix a standard, and the
        /// clevis branches pick form A or B from grid item 20 and fill item 130 in g1. An unmatched
        /// part returns oldConfigStr unchanged.
        /// </summary>
        private string createNewConfigString(ToolboxFile tf, string confifName, String newConfig, GridValues g1, string oldConfigStr)
        {
            string configString = "";
            bool bnewConfigProperty = getToolBoxNoConfigProperty(tf);

            // BSI_BS_PINS_PN
            if (tf.PartNumberID.Contains("CLEVIS2341_ISO_PINS_PN"))
            {
                // Grid item 20 equal to No Hole selects form A, and anything else selects form B.
                // Example: Clevis Pin ISO 2341 - B - 5 x 20 - St with No Hole becomes ISO 2341 - A
                // - 5 x 20 - St. Equals is called on ItemValue's result, so that result must not
                // be null.
                if (g1.ItemValue("20").Equals("No Hole"))
                {
                    //find "ISO 2341 - B" 
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2341 - B", "ISO 2341 - A");
                }
                else
                {
                    //find "ISO 2341 - B"
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2341 - B", "ISO 2341 - B");
                }

                // Item 130 is added only when empty, and g1 is the caller's grid, so the value is
                // serialized into the partnumbers row. It matches the <GRID130> reference at the
                // start of this key's new config template.
                string majicStr = "ISO 2341";
                if (string.IsNullOrEmpty(g1.ItemValue("130")))
                    g1.Value.Add("130", majicStr);
            }
            else if (tf.PartNumberID.Contains("CLEVIS2340_ISO_PINS_PN"))
            {
                // Same selection for ISO 2340 parts. No Hole gives ISO 2340 - A; otherwise the
                // Clevis Pin wording is dropped and form B is kept.
                if (g1.ItemValue("20").Equals("No Hole"))
                {
                    //find "ISO 2340 - B" 
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2340 - B", "ISO 2340 - A");
                }
                else
                {
                    //find "ISO 2340 - B"
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2340 - B", "ISO 2340 - B");
                }
                string majicStr = "ISO 2340";
                if (string.IsNullOrEmpty(g1.ItemValue("130")))
                    g1.Value.Add("130", majicStr);
            }
            else
            {
                // 1. "ISO 7046-1 - m24x65 - SS316 --- Pl<ZPDLC> - No Pass Radial Pass Thru Holes"
                if (tf.PartNumberID.Contains("CFHCRSCREW7046_BSI_BS_PN"))
                {
                    // These BS branches first rewrite the designation, then collapse --- to -
                    // unless the part is listed in partUpdateNoConfigModification. Example: ISO
                    // 7046-1 - m24x65 - SS316 --- Pl becomes BS EN ISO 7046-1 - m24x65 - SS316 -
                    // Pl.
                    string tempStr = oldConfigStr.Replace("ISO 7046-1", "BS EN ISO 7046-1");
                    if (partUpdateNoConfigModification.ContainsKey(("CFHCRSCREW7046_BSI_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                }
                // 2. "ISO 7047 - m24x40 - SS316 --- Pl<ZPDLC> - No Pass Radial Pass Thru Holes"
                else if (tf.PartNumberID.Contains("CRHCRSCREW7047_BSI_BS_PN"))
                {
                    // Each screw branch looks up its own part-number literal in
                    // partUpdateNoConfigModification, not the key resolved by the caller.
                    string tempStr = oldConfigStr.Replace("ISO 7047", "BS EN ISO 7047");
                    if (partUpdateNoConfigModification.ContainsKey(("CRHCRSCREW7047_BSI_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                }
                // 3. "ISO 7047 - m24x40 - SS316 --- Pl<ZPDLC> - No Pass Radial Pass Thru Holes"
                else if (tf.PartNumberID.Contains("CFHCRSCREW7047_BSI_BS_PN"))
                {
                    string tempStr = oldConfigStr.Replace("ISO 7047", "BS EN ISO 7047");
                    if (partUpdateNoConfigModification.ContainsKey(("CFHCRSCREW7047_BSI_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                }
                // 4. "ISO 7045 - m10x90 - SS316 --- No Pl<ZPDLC> - No Pass Radial Thru Holes"
                else if (tf.PartNumberID.Contains("PHCRSCREW7045_BSI_BS_PN"))
                {
                    string tempStr = oldConfigStr.Replace("ISO 7045", "BS EN ISO 7045");
                    if (partUpdateNoConfigModification.ContainsKey(("PHCRSCREW7045_BSI_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                }
                // 5.	Hex Bolt Hexagon Socket Flat Head Standard ISO-8765 - M12 x 45 x <Grid20>-<Grid800>
                else if (tf.PartNumberID.Contains("HBOLT8765_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 8765", "BS EN 28765");
                // 6.	Hex Bolt Hexagon Socket Countersunk Head Standard ISO-8676 - M1-B x 12-<Grid800>
                else if (tf.PartNumberID.Contains("HBOLT8676_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 8676", "BS EN 28676");
                // 7.	Hex Bolt Hexagon Head (Bright), Standard ISO-4014 - M3 x 25 x Fully Threaded-<Grid800>
                else if (tf.PartNumberID.Contains("HBOLT4014_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 4014", "BS EN 24014");
                // 8.	Hex Bolt Hexagon Head (Fasteners), Standard ISO-4015 - M1-B x 12-<Grid800>
                else if (tf.PartNumberID.Contains("HBOLT4015_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 4015", "BS EN 24015");
                // 9.	Hex Bolt Hexagon Head (Fasteners) Short, Standard ISO-4015 - M1-B x 12-<Grid800>
                else if (tf.PartNumberID.Contains("HBOLT4016_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 4015", "BS EN 24015");
                // 10.	Hex Bolt Hexagon Head (Fasteners) Flange Unserrated, Standard ISO - 4162 - M3 x 20-<Grid800>
                else if (tf.PartNumberID.Contains("HFLBOLT4162_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 4162", "BS EN ISO 4162");
                // 11.	Hex Bolt Hexagon Head (Metric Series) Half Thread - Fully Finished, Standard ISO-4017 - M3 x 20-<Grid800>
                else if (tf.PartNumberID.Contains("HBOLT4017_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 4017", "BS EN 24017");
                // 12.	Hex Bolt Hexagon Head (Metric Series) Partially Threaded, Standard ISO-4018 - M3 x 20-<Grid800>
                else if (tf.PartNumberID.Contains("HBOLT4018_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 4018", "BS EN 24018");
                // 13. "ISO 7380 - m3 x 12 --- PI<ZPDLC> - <Grid472> - <Grid473> - <Grid474> - <Grid475><Grid476> - <Grid800>"
                else if (tf.PartNumberID.Contains("SBHSCREW7380_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 7380", "BS EN ISO 7380");
                // 14. "ISO 10642 - <Grid1> x <Grid10> --- PI<ZPDLC> - No Pass Radial Pass Thru Holes - <Grid800>"
                else if (tf.PartNumberID.Contains("SCHSCREW10642_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 10642", "BS EN ISO 10642");
                // 15.“ISO 4762 M<Grid35> x <Grid10> --- PI<ZPDLC> - No Pass Radial Pass Thru Holes---<Grid800>”
                else if (tf.PartNumberID.Contains("SCHSCREW4762_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 4762", "BS EN ISO 4762");
                // 16.	Set Screw Slotted Headless, Standard ISO-7434 - M2 x 3-<Grid800>
                else if (tf.PartNumberID.Contains("SS27434_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 7434", "BS EN ISO 27434");
                // 17.	Set Screw Hexagon Headless Full Dog Point, Standard ISO-7436 - M3 x 3-<Grid800>
                else if (tf.PartNumberID.Contains("SS27436_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 7436", "BS EN ISO 27436");
                // 18.	Set Screw Slotted Headless Hexagon Head 120° Point, Standard ISO-7435 - M2 x 3-<Grid800>
                else if (tf.PartNumberID.Contains("SS27435_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 7435", "BS EN ISO 27435");
                // 19. Set Screw Hexagon Headless Hexagon Socket Flat Point, Standard ISO-4766 - M2 x 3-<Grid800>
                else if (tf.PartNumberID.Contains("SS42766_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 4766", "BS EN ISO 24766");
                // 20.	SLOTTED Countersunk Head, Standard ISO-2010 - M2 x 5-<Grid800>
                else if (tf.PartNumberID.Contains("CSRHSCREW2010_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 2010", "BS EN ISO 2010");
                // 21.	Round Head Screw Slot Head NFM 25-102, Standard ISO-1207 - M2 x 5-<Grid800>
                else if (tf.PartNumberID.Contains("SLCHSCREW1207_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 1207", "BS EN ISO 1207");
                // 22.	Flat Head Screw Cross NFM 25-103, Standard ISO-2009 - M3 x 10-<Grid800>
                else if (tf.PartNumberID.Contains("SCHFSCREW2009_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 2009", "BS EN ISO 2009");
                // 23.	Cheesehead TORX® Plus(ISO 14579) Internal Tool Drive Machine Screw, Standard Body, Standard ISO-1580 - M1-B x 12-<Grid800>
                else if (tf.PartNumberID.Contains("SLPHSCREW1580_BSI_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 1580", "BS EN ISO 1580");
                // 24.	NOT SET 4235-1 Rectangular - Form A
                else if (tf.PartNumberID.Contains("4235p1_BSI_KEYS_RA"))
                    configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-1 - Rectangular Form A");
                // 25.	NOT SET 4235-1 Rectangular - Form B
                else if (tf.PartNumberID.Contains("4235p1_BSI_KEYS_RB"))
                    configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-1 - Rectangular Form B");
                // 26.	NOT SET 4235-1 Rectangular - Form C
                else if (tf.PartNumberID.Contains("4235p1_BSI_KEYS_RC"))
                    configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-1 - Rectangular Form C");
                // 27.	NOT SET 4235-1 Square - Form A
                else if (tf.PartNumberID.Contains("4235p1_BSI_KEYS_SA"))
                    configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-1 - Square Form A");
                // 28.	NOT SET 4235-1 Square - Form B
                else if (tf.PartNumberID.Contains("4235p1_BSI_KEYS_SB"))
                    configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-1 - Square Form B");
                // 29.	NOT SET 4235-1 Square - Form C
                else if (tf.PartNumberID.Contains("4235p1_BSI_KEYS_SC"))
                    configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-1 - Square Form C");
                // 30.	NOT SET 4235-2 Flat 
                else if (tf.PartNumberID.Contains("4235p2_BSI_KEYS_WFLAT"))
                    configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-2 - Flat Bottom");
                // 31.	NOT SET 4235-2 Full
                else if (tf.PartNumberID.Contains("4235p2_BSI_KEYS_WFULL"))
                    configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-2 - Full Bottom");
                // 32.	Hexagon Nut ISO-8673 - M1-B x 12-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT28673_BSI_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Nut ISO - 8673", "BS EN 28673");
                // 33.	Hexagon Nut ISO-8674 - M1-B x 12-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT28674_BSI_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Nut ISO - 8674", "BS EN 28674");
                // 34.	Hexagon Nut ISO-8675 - M1-B x 12-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT28675_BSI_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Nut ISO - 8675", "BS EN 28675");
                // 35.	Hexagon Flange Nut ISO-4161 - M3-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT4161_BSI_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Flange Nut ISO - 4161", "BS EN ISO - 4161");
                // 36.	Hexagon Nut ISO-4034 - M1-B-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT24034_BSI_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Nut ISO - 4034", "BS EN 24034");
                // 37.	Hexagon Nut ISO-4032 - M1-B-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT24032_BSI_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Nut ISO - 4032", "BS EN 24032");
                // 38.	Hexagon Nut ISO-4033 - M1-B-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT24033_BSI_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Nut ISO - 4033", "BS EN 24033");
                // 39.	Hexagon Thin Nut ISO-4035 - M1-B-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT24035_BSI_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Nut ISO - 4035", "BS EN 24018");
                // 40.	Hexagon Nut ISO-4036 - M2.5-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT24036_BSI_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Nut ISO - 4036", "BS EN 24036");
                // 41.	BSI Clevis Pin ISO-2341 - B - 5 x 39<Grid1020> - St<ZPDLC><Grid800>
                else if (tf.PartNumberID.Contains("CLEVIS22341_ISO_PINS_PN"))
                {
                    // Clevis 22341 under the ISO pins prefix. The targets are BS EN 22341 - A or
                    // BS EN 22341 - B, chosen from grid item 20 as in the first clevis branch.
                    if (g1.ItemValue("20").Equals("No Hole"))
                    {
                        //find "ISO 2341 - B" 
                        configString = oldConfigStr.Replace("Clevis Pin ISO 2341 - B", "BS EN 22341 - A");
                    }
                    else
                    {
                        //find "ISO 2341 - B"
                        configString = oldConfigStr.Replace("Clevis Pin ISO 2341 - B", "BS EN 22341 - B");
                    }

                    // As in the first clevis branch, item 130 is written into the caller's grid
                    // only when it is empty, so an existing value is kept.
                    string majicStr = "BS EN 22341";
                    if (string.IsNullOrEmpty(g1.ItemValue("130")))
                        g1.Value.Add("130", majicStr);

                   
                }
                // 42.	Clevis Pin ISO-2340 - B - 5 x 39<Grid1020> - St<ZPDLC><Grid800>
                else if (tf.PartNumberID.Contains("CLEVIS22340_ISO_PINS_PN"))
                {
                    // BS EN 22340 form A or B, chosen from grid item 20 in the same way.
                    if (g1.ItemValue("20").Equals("No Hole"))
                    {
                        //find "ISO 2340 - B" 
                        configString = oldConfigStr.Replace("Clevis Pin ISO 2340 - B", "BS EN 22340 - A");
                    }
                    else
                    {
                        //find "ISO 2340 - B"
                        configString = oldConfigStr.Replace("Clevis Pin ISO 2340 - B", "BS EN 22340 - B");
                    }
                    string majicStr = "BS EN 22340";
                    if (string.IsNullOrEmpty(g1.ItemValue("130")))
                        g1.Value.Add("130", majicStr);
                }
                // 43.	Parallel Pin ISO 8734 - 10 x 60 - No Pl<ZPDLC><Grid800>
                else if (tf.PartNumberID.Contains("PARALLEL28734_ISO_PINS_PN"))
                    configString = oldConfigStr.Replace("Parallel Pin ISO 8734", "BS EN ISO 8734");
                // 44.	Parallel Pin ISO 2338 - 10 h8 x 60 - St<ZPDLC><Grid800>
                else if (tf.PartNumberID.Contains("PARALLEL28338_ISO_PINS_PN"))
                    configString = oldConfigStr.Replace("Parallel Pin ISO 2338", "BS EN ISO 2338");
                // 45.	Spring Pin ISO 13337 - 5 x 20 - Med - St<ZPDLC><Grid800>
                else if (tf.PartNumberID.Contains("SPRING213337_ISO_PINS_PN"))
                    configString = oldConfigStr.Replace("Spring Pin ISO 13337", "BS EN ISO 13337");
                // 46.	Taper Pin ISO 2339 - A - 5 x 50 - St<ZPDLC><Grid800>
                else if (tf.PartNumberID.Contains("TAPER22339_ISO_PINS_PN"))
                    configString = oldConfigStr.Replace("Taper Pin ISO 2339", "BS EN 22339");
                // 47.	Washer ISO 8738 - M2<Grid800>
                else if (tf.PartNumberID.Contains("FW28738_BSI_WASHERS_PN"))
                    configString = oldConfigStr.Replace("Washer ISO 8738", "BS EN 28738");
                // 48.	SPB-STRUCTURAL STEEL 65 PFC<Grid800>
                else if (tf.PartNumberID.Contains("STRUCTSTEEL_CISC_LANGLE_PN"))
                {
                    // No designation is replaced here; the fixed prefix is prepended to the whole
                    // old name.
                    string tempStr = oldConfigStr;
                    configString = "CISC - " + tempStr;
                }
                // 49.	ISO 7046-1 - m10x16 - BS EN ISO 7046-1
                else if (tf.PartNumberID.Contains("CFHCRSCREW7046_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 7046-1", "DIN EN ISO 7046-1");
                // 50.	ISO 7047 - m5x12.5 - DIN EN ISO 7047
                else if (tf.PartNumberID.Contains("CRHCRSCREW7047_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 7047", "DIN EN ISO 7047");
                // 51.	ISO 7047 - m3x30 - DIN EN ISO 7047
                else if (tf.PartNumberID.Contains("CFHCRSCREW7047_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 7047", "DIN EN ISO 7047");
                // 52.	ISO 7045 - m10x25 - DIN EN ISO 7045
                else if (tf.PartNumberID.Contains("PHCRSCREW7045_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 7045", "DIN EN ISO 7045");
                // 53.	Hex Bolt Hexagon Socket Flat Head Standard ISO-8765 - M8 x 16 x  <Grid20>- DIN EN 28765
                else if (tf.PartNumberID.Contains("HBOLT28765_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 8765", "DIN EN 28765");
                // 54.	Hex Bolt Hexagon Socket Countersunk Head Standard ISO-8676 - M5 x 16-<Grid800> - DIN EN 28676
                else if (tf.PartNumberID.Contains("HBOLT28676_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 8676", "DIN EN 28676");
                // 55.	Hex Bolt Hexagon Head (Bright), Standard ISO-4014 - M10 x 30 - DIN EN 24014
                else if (tf.PartNumberID.Contains("HBOLT24014_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 4014", "DIN EN 24014");
                // 56.	Hex Bolt Hexagon Head (Fasteners), Standard ISO-4015 - M1-B x 12-<Grid800> - DIN EN 24015
                else if (tf.PartNumberID.Contains("HBOLT24015_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 4015", "DIN EN 24015");
                // 57.	Hex Bolt Hexagon Head (Fasteners) Short, Standard ISO-4015 - M1-B x 12-<Grid800> - DIN EN 24016
                else if (tf.PartNumberID.Contains("HBOLT24016_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 4016", "DIN EN 24016");
                // 58.	Hex Bolt Hexagon Head (Metric Series) Half Thread - Fully Finished, Standard ISO-4017 - M3 x 20-<Grid800> - DIN EN 24017
                else if (tf.PartNumberID.Contains("HBOLT24017_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 4017", "DIN EN 24017");
                // 59.	Hex Bolt Hexagon Head (Metric Series) Partially Threaded, Standard ISO-4018 - M6 x 60 - DIN EN 24018
                else if (tf.PartNumberID.Contains("HBOLT24018_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 4018", "DIN EN 24018");
                // 60.	Socket Cap Screw Cap Head ISO-10642 - M3 x 12-<Grid800> - EN ISO 10642
                else if (tf.PartNumberID.Contains("SCHSCREW10642_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 10642", "EN ISO 10642");
                // 61.	Socket Headed Cap Screw ISO-4762 - M1-B x 12-<Grid800> EN ISO 4762
                else if (tf.PartNumberID.Contains("SHCSCREW4762_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 4762", "EN ISO 4762");
                // 62.	Set Screw Slotted Headless, Standard ISO-7434 - M2 x 3-<Grid800> - DIN EN 27434
                else if (tf.PartNumberID.Contains("SS27434_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 7434", "DIN EN 27434");
                // 64.	Set Screw Hexagon Headless Full Dog Point, Standard ISO-7436 - M3 x 3-<Grid800> - DIN EN 27436
                else if (tf.PartNumberID.Contains("SS27436_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 7436", "DIN EN 27436");
                // 65.	Set Screw Slotted Headless Hexagon Head 120° Point, Standard ISO-7435 - M2 x 3-<Grid800> - DIN EN 27435
                else if (tf.PartNumberID.Contains("SS27435_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 7435", "DIN EN 27435");
                // 66.	Set Screw Hexagon Headless Hexagon Socket Flat Point, Standard ISO-4766 - M2 x 3-<Grid800> - DIN EN 24766
                else if (tf.PartNumberID.Contains("SS24766_DIN_BS_PN"))
                    configString = oldConfigStr.Replace("ISO 4766", "DIN EN 24766");
                // 67.	Slotted Countersunk Head, Standard ISO-2010 - M2 x 5-<Grid800> - DIN EN ISO 2010
                else if (tf.PartNumberID.Contains("CSRHSCREW2010_DIN_BS_PN"))
                {
                    // The DIN screw branches mirror the BS ones: the designation becomes DIN EN
                    // ISO, then --- is collapsed unless the part number is listed. Example: ISO
                    // 2010 - M2 x 5 --- Pl becomes DIN EN ISO 2010 - M2 x 5 - Pl.
                    string tempStr = oldConfigStr.Replace("ISO 2010", "DIN EN ISO 2010");

                    if (partUpdateNoConfigModification.ContainsKey(("CSRHSCREW2010_DIN_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                }
                // 68.	Round Head Screw Slot Head NFM 25-102, Standard ISO-1207 - M2 x 5-<Grid800> - DIN EN ISO 1207
                else if (tf.PartNumberID.Contains("SLCHSCREW1207_DIN_BS_PN"))
                {
                    string tempStr = oldConfigStr.Replace("ISO 1207", "DIN EN ISO 1207");

                    if (partUpdateNoConfigModification.ContainsKey(("SLCHSCREW1207_DIN_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                }
                // 69.	Flat Head Screw Cross NFM 25-103, Standard ISO-2009 - M2 x 5-<Grid800> - DIN EN ISO 2009
                else if (tf.PartNumberID.Contains("SCHFSCREW2009_DIN_BS_PN"))
                {
                    string tempStr = oldConfigStr.Replace("ISO 2009", "DIN EN ISO 2009");

                    if (partUpdateNoConfigModification.ContainsKey(("SCHFSCREW2009_DIN_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                }
                // 70.	Cheesehead TORX® Plus(ISO 14579) Internal Tool Drive Machine Screw, Standard Body, Standard ISO-1580 - M1-B x 12-<Grid800> - DIN EN ISO 1580
                else if (tf.PartNumberID.Contains("SLPHSCREW1580_DIN_BS_PN"))
                {
                    string tempStr = oldConfigStr.Replace("ISO 1580", "DIN EN ISO 1580");

                    if (partUpdateNoConfigModification.ContainsKey(("SLPHSCREW1580_DIN_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                }
                // 71.	Clevis Pin ISO-2341 - B - 5 x 39<Grid1020> - St<ZPDLC><Grid800> - DIN EN 22341
                else if (tf.PartNumberID.Contains("CLEVIS22341_DIN_PINS_PN"))
                {
                    // DIN clevis branches: item 20 equal to No Hole gives DIN EN 22341 - A,
                    // anything else DIN EN 22341 - B, and item 130 gets DIN EN 22341 when empty.
                    if (g1.ItemValue("20").Equals("No Hole"))
                    {
                        //find "ISO 2341 - B" 
                        configString = oldConfigStr.Replace("Clevis Pin ISO 2341 - B", "DIN EN 22341 - A");
                    }
                    else
                    {
                        //find "ISO 2341 - B"
                        configString = oldConfigStr.Replace("Clevis Pin ISO 2341 - B", "DIN EN 22341 - B");
                    }
                    string majicStr = "DIN EN 22341";
                    if (string.IsNullOrEmpty(g1.ItemValue("130")))
                        g1.Value.Add("130", majicStr);
                }
                // 72.	Clevis Pin ISO-2340 - B - 5 x 39<Grid1020> - St<ZPDLC><Grid800>
                else if (tf.PartNumberID.Contains("CLEVIS22340_DIN_PINS_PN"))
                {
                    // Same form selection for DIN EN 22340, with item 130 filled when empty.
                    if (g1.ItemValue("20").Equals("No Hole"))
                    {
                        //find "ISO 2340 - B" 
                        configString = oldConfigStr.Replace("Clevis Pin ISO 2340 - B", "DIN EN 22340 - A");
                    }
                    else
                    {
                        //find "ISO 2340 - B"
                        configString = oldConfigStr.Replace("Clevis Pin ISO 2340 - B", "DIN EN 22340 - B");
                    }
                    string majicStr = "DIN EN 22340";
                    if (string.IsNullOrEmpty(g1.ItemValue("130")))
                        g1.Value.Add("130", majicStr);
                }
                // 73.	Parallel Pin ISO 8734 - 10 x 60 - No Pl<ZPDLC><Grid800> - DIN EN 28734
                else if (tf.PartNumberID.Contains("PARALLEL28734_DIN_PINS_PN"))
                    configString = oldConfigStr.Replace("Parallel Pin ISO 8734", "DIN EN 28734");
                // 74.	Spring Pin ISO 8752 - 10 x 65 - St<Grid800> - DIN EN 28752
                else if (tf.PartNumberID.Contains("SPRING28752_DIN_PINS_PN"))
                    configString = oldConfigStr.Replace("Spring Pin ISO 8752", "DIN EN 28752");
                // 75.	Spring Pin ISO 13337 - 5 x 20 - Med - St<ZPDLC><Grid800> - DIN EN 13337
                else if (tf.PartNumberID.Contains("SPRING213337_DIN_PINS_PN"))
                    configString = oldConfigStr.Replace("Spring Pin ISO 13337", "DIN EN 13337");
                // 76.	Taper Pin ISO 2339 - A - 5 x 50 - St<ZPDLC><Grid800> - DIN EN 22339 
                else if (tf.PartNumberID.Contains("TAPER22339_DIN_PINS_PN"))
                    configString = oldConfigStr.Replace("Taper Pin ISO 2339", "DIN EN 22339");
                // 77.	SPB-STRUCTURAL STEEL 65 PFC<Grid800> - DIN 10056-1
                else if (tf.PartNumberID.Contains("STRUCTSTEEL_DIN_LANGLE_PN"))
                {
                    // The whole old name is kept and DIN 10056-1 - is put in front, so
                    // L50x50x5x1000 becomes DIN 10056-1 - L50x50x5x1000. The dictionary's new
                    // template for this key carries the same prefix.
                    string tempStr = oldConfigStr;
                    configString = "DIN 10056-1 - " + tempStr;
                }
                // 78.	DIN EN 28738 - M2.
                else if (tf.PartNumberID.Contains("FW28738_DIN_WASHERS_PN"))
                    configString = oldConfigStr.Replace("Washer ISO 8738", "DIN EN 28738");
                // 79.	ISO 7046-1 - m10x16 - BS EN ISO 7046-1
                else if (tf.PartNumberID.Contains("CFHCRSCREW7046_ISO_BS_PN"))
                {
                    // Replacing ISO 7046-1 with itself leaves the text as it is. For these ISO
                    // screw branches the only change is the --- to - collapse, which matches the
                    // difference between this key's old and new templates. Example: ISO 7046-1 -
                    // M3 x 6 - SS316 --- Pl becomes ISO 7046-1 - M3 x 6 - SS316 - Pl.
                    string tempStr = oldConfigStr.Replace("ISO 7046-1", "ISO 7046-1");

                    if (partUpdateNoConfigModification.ContainsKey(("CFHCRSCREW7046_ISO_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                }
                // 80.	ISO 7047 - m5x12.5 - BS EN ISO 7047
                else if (tf.PartNumberID.Contains("CRHCRSCREW7047_ISO_BS_PN"))
                {
                    // As with 7046-1, the designation replacement leaves the text unchanged, and
                    // only the dash collapse alters the name.
                    string tempStr = oldConfigStr.Replace("ISO 7047", "ISO 7047");

                    if (partUpdateNoConfigModification.ContainsKey(("CRHCRSCREW7047_ISO_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                }
                // 81.	ISO 7045 - m10x25 - BS EN ISO 7045
                else if (tf.PartNumberID.Contains("PHCRSCREW7045_ISO_BS_PN"))
                {
                    string tempStr = oldConfigStr.Replace("ISO 7045", "ISO 7045");

                    if (partUpdateNoConfigModification.ContainsKey(("PHCRSCREW7045_ISO_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                }
                // 83.  ISO 7380 - m3 x 12 --- PI<ZPDLC> - <Grid472> - <Grid473> - <Grid474> - <Grid475><Grid476> - <Grid800>
                else if (tf.PartNumberID.Contains("SBHSCREW7380_ISO_BS_PN"))
                {
                    // For these ISO branches tempStr is the old name itself, so only the ---
                    // separator can change.
                    string tempStr = oldConfigStr;
                    if (partUpdateNoConfigModification.ContainsKey(("SBHSCREW7380_ISO_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                    ;
                }
                // 84.	Socket Cap Screw Cap Head ISO-10642 - M3 x 12-<Grid800>
                else if (tf.PartNumberID.Contains("SCHSCREW10642_ISO_BS_PN"))
                {
                    string tempStr = oldConfigStr;
                    if (partUpdateNoConfigModification.ContainsKey(("SCHSCREW10642_ISO_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                }
                // 85.	Socket Headed Cap Screw ISO-4762 - M1-B x 12-<Grid800>
                else if (tf.PartNumberID.Contains("SHCSCREW4762_ISO_BS_PN"))
                {
                    string tempStr = oldConfigStr;
                    if (partUpdateNoConfigModification.ContainsKey(("SHCSCREW4762_ISO_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                }
                // 87.	Slotted Countersunk Head, Standard ISO-2010 - M2 x 5-<Grid800>
                else if (tf.PartNumberID.Contains("CSRHSCREW2010_ISO_BS_PN"))
                {
                    // Same rule: an unlisted part gets every --- replaced by a single -, and a
                    // listed one keeps the old name exactly.
                    string tempStr = oldConfigStr;
                    if (partUpdateNoConfigModification.ContainsKey(("CSRHSCREW2010_ISO_BS_PN")))
                        configString = tempStr;
                    else
                        configString =tempStr.Replace("---", "-");
                }
                // 88.	Round Head Screw Slot Head NFM 25-102, Standard ISO-1207 - M2 x 5-<Grid800>
                else if (tf.PartNumberID.Contains("SLCHSCREW1207_ISO_BS_PN"))
                {
                    string tempStr = oldConfigStr;
                    if (partUpdateNoConfigModification.ContainsKey(("SLCHSCREW1207_ISO_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                }
                // 89.	Flat Head Screw Cross NFM 25-103, Standard ISO-2009 - M2 x 5-<Grid800>
                else if (tf.PartNumberID.Contains("SCHFSCREW2009_ISO_BS_PN"))
                {
                    string tempStr = oldConfigStr;
                    if (partUpdateNoConfigModification.ContainsKey(("SCHFSCREW2009_ISO_BS_PN")))
                        configString = tempStr;
                    else
                        configString = tempStr.Replace("---", "-");
                }
                // 90.	Cheesehead TORX® Plus(ISO 14579) Internal Tool Drive Machine Screw, Standard Body, Standard ISO-1580 - M1-B x 12-<Grid800>
                else if (tf.PartNumberID.Contains("SLPHSCREW1580_ISO_BS_PN"))
                {
                    // The same rule is written without tempStr; unlisted parts get --- collapsed.
                    if (partUpdateNoConfigModification.ContainsKey(("SLPHSCREW1580_ISO_BS_PN")))
                        configString = oldConfigStr;
                    else
                        configString = oldConfigStr.Replace("---", "-");
                }
                // 98.	Hexagon Nut ISO-8673 - M1-B x 12-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT8673_ISO_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Nut ISO - 8673", "ISO - 8673");
                // 99.	Hexagon Nut ISO-8674 - M1-B x 12-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT8674_ISO_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Nut ISO - 8674", "ISO - 8674");
                // 100.	Hexagon Nut ISO-8675 - M1-B x 12-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT8675_ISO_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Nut ISO - 8675", "ISO - 8675");
                // 101.	Hexagon Flange Nut ISO-4161 - M3-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT4161_ISO_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Flange Nut ISO - 4161", "ISO - 4161");
                // 102.	Hexagon Nut ISO-4034 - M1-B-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT4034_ISO_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Nut ISO - 4034", "ISO - 4034");
                // 103.	Hexagon Nut ISO-4032 - M1-B-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT4032_ISO_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Nut ISO - 4032", "ISO - 4032");
                // 105.	Hexagon Nut ISO-4033 - M1-B-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT4033_ISO_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Nut ISO - 4033", "ISO - 4033");
                // 106.	Hexagon Thin Nut ISO-4035 - M1-B-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT4035_ISO_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Thin Nut ISO - 4035", "ISO - 4035");
                // 107.	Hexagon Nut ISO-4036 - M2.5-<Grid800>
                else if (tf.PartNumberID.Contains("HNUT4036_ISO_NUTS_PN"))
                    configString = oldConfigStr.Replace("Hexagon Nut ISO - 4036", "ISO - 4036");
                // 110.	Parallel Pin ISO 8734 - 10 x 60 - No Pl<ZPDLC><Grid800>
                else if (tf.PartNumberID.Contains("PARALLEL8734_ISO_PINS_PN"))
                    configString = oldConfigStr.Replace("Parallel Pin ISO 8734", "ISO 8734");
                // 111.	Parallel Pin ISO 2338 - 10 h8 x 60 - St<ZPDLC><Grid800>
                else if (tf.PartNumberID.Contains("PARALLEL2338_ISO_PINS_PN"))
                    configString = oldConfigStr.Replace("Parallel Pin ISO 2338", "ISO 2338");
                // 112.	Spring Pin ISO 8752 - 10 x 65 - St<Grid800>
                else if (tf.PartNumberID.Contains("SPRING8752_ISO_PINS_PN"))
                    configString = oldConfigStr.Replace("Spring Pin ISO 8752", "ISO 8752");
                // 113.	Spring Pin ISO 13337 - 5 x 20 - Med - St<ZPDLC><Grid800>
                else if (tf.PartNumberID.Contains("SPRING13337_ISO_PINS_PN"))
                    configString = oldConfigStr.Replace("Spring Pin ISO 13337", "ISO 13337");
                // 114.	Taper Pin ISO 2339 - A - 5 x 50 - St<ZPDLC><Grid800>
                else if (tf.PartNumberID.Contains("TAPER2339_ISO_PINS_PN"))
                    configString = oldConfigStr.Replace("Taper Pin ISO 2339", "ISO 2339");
                // 115.	Washer ISO 8738 - M2<Grid800>
                else if (tf.PartNumberID.Contains("FW8738_ISO_WASHERS_PN"))
                    configString = oldConfigStr.Replace("Washer ISO 8738", "ISO 8738");
                else if (tf.PartNumberID.Contains("Unistrut_Aluminum_P1001_PN"))
                    configString =oldConfigStr.Replace("P1000 EA", "P1001 EA");
                else if (tf.PartNumberID.Contains("Unistrut_Pierced_Channels_P1000 H3_PN"))
                   configString = oldConfigStr.Replace("P5500 T", "P1000 H3");
                else
                    configString = oldConfigStr;
            }

            
            // Unmatched parts arrive here with configString equal to oldConfigStr, so the caller
            // still queues a row record that carries the unchanged name. The two channel branches
            // just before the final else replace P1000 EA with P1001 EA and P5500 T with P1000 H3
            // inside the name, mirroring the MainData edits in iProcessToolboxFile.
            return configString;
        }            
        
        /// <summary>
        /// Walks the library tree depth-first in Children order. Directories recurse, files are
        /// handed to iProcessToolboxFile, and any other item type is ignored; a node with null
        /// Children ends that branch. The tuf1801 parameter receives the 1903 update file from
        /// ProcessUpdate, so every record across the tree lands in that one file.
        /// </summary>
        private void iProcessToolboxFiles(ToolboxItemBase tib, ToolboxUpdateFile tuf1801, ToolboxUpdateManager updateManager)
        {
            if (tib.Children != null)
            {
                foreach (ToolboxItemBase tb in tib.Children)
                {
                    if (tb is ToolboxDirectory)
                    {
                        iProcessToolboxFiles(tb, tuf1801, updateManager);
                    }
                    else if (tb is ToolboxFile)
                    {
                        iProcessToolboxFile(tb as ToolboxFile, tuf1801, updateManager);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the key-to-template table from scratch. Each entry pairs a key with its old and
        /// new config templates in braces, using placeholders such as &lt;Grid10&gt;, [SIZE] and
        /// $IF$ ... $ENDIF$ blocks; iProcessToolboxFile writes the new template verbatim into the
        /// config row. Dictionary.Add throws on a repeated key, and this runs in ProcessUpdate
        /// outside any try, so a duplicate entry would make ProcessUpdate throw.
        /// </summary>
        protected void initializepartStandardData()
        {
            PartInNeedUpdate = new Dictionary<String, partDuplicateConfigData>();

            // In the DIN pin and washer entries, the old templates name the ISO standard and the
            // new ones the DIN EN number; the rest of each template is unchanged.
            PartInNeedUpdate.Add("PARALLEL28734_DIN_PINS_PN", new partDuplicateConfigData("PARALLEL28734_DIN_PINS_PN",
                "{Parallel Pin ISO 8734 - [DIAMETER] x <Grid10> - <Grid30>}", 
                "{DIN EN 28734 - [DIAMETER] x <Grid10> - <Grid30>}"));

            PartInNeedUpdate.Add("SPRING28752_DIN_PINS_PN", new partDuplicateConfigData("SPRING28752_DIN_PINS_PN", 
                "{Spring Pin ISO 8752 - <Grid50> x <Grid10>$IF$ <Grid20> = Non-interlocking : - N $ENDIF$ - <Grid40>}"
                , "{DIN EN 28752 - <Grid50> x <Grid10>$IF$ <Grid20> = Non-interlocking : - N $ENDIF$ - <Grid40>}"));

            PartInNeedUpdate.Add("SPRING213337_DIN_PINS_PN", new partDuplicateConfigData("SPRING213337_DIN_PINS_PN", 
                "{Spring Pin ISO 13337 - <Grid50> x <Grid10>$IF$ <Grid20> = Non-interlocking : - N $ENDIF$ - <Grid40>}",
                "{DIN EN 13337 - <Grid50> x <Grid10>$IF$ <Grid20> = Non-interlocking : - N $ENDIF$ - <Grid40>}"));

            PartInNeedUpdate.Add("TAPER22339_DIN_PINS_PN", new partDuplicateConfigData("TAPER22339_DIN_PINS_PN", 
                "{Taper Pin ISO 2339 - <Grid30> - [DIAMETER] x <Grid10> - St}",
                "{DIN EN 22339 - <Grid30> - [DIAMETER] x <Grid10> - St}"));

            // The structural angle entry only gains a DIN 10056-1 - prefix, matching the
            // STRUCTSTEEL_DIN_LANGLE_PN branch in createNewConfigString.
            PartInNeedUpdate.Add("STRUCTSTEEL_DIN_LANGLE_PN", new partDuplicateConfigData("STRUCTSTEEL_DIN_LANGLE_PN",
                "{[DESIGNATIO]x<Grid10>}", 
                "{DIN 10056-1 - [DESIGNATIO]x<Grid10>}"));

            PartInNeedUpdate.Add("FW28738_DIN_WASHERS_PN", new partDuplicateConfigData("FW28738_DIN_WASHERS_PN",
                "{Washer ISO 8738 - [SIZE]}",
                "{DIN EN 28738 - [SIZE]}"));

            // In the ISO screw entries, old and new differ only in the --- separator becoming -,
            // the same change createNewConfigString applies to row names.
            PartInNeedUpdate.Add("CFHCRSCREW7046_ISO_BS_PN", new partDuplicateConfigData("CFHCRSCREW7046_ISO_BS_PN",
                "{ISO 7046-1 - <Grid1> x <Grid10> - <Grid20> --- <Grid30><Grid33>}" ,
                "{ISO 7046-1 - <Grid1> x <Grid10> - <Grid20> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("CRHCRSCREW7047_ISO_BS_PN", new partDuplicateConfigData("CRHCRSCREW7047_ISO_BS_PN",
                "{ISO 7047 - <Grid1> x <Grid10> - <Grid20> --- <Grid30><Grid33>}",
                "{ISO 7047 - <Grid1> x <Grid10> - <Grid20> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("PHCRSCREW7045_ISO_BS_PN", new partDuplicateConfigData("PHCRSCREW7045_ISO_BS_PN",
                "{ISO 7045 - <Grid1> x <Grid10> - <Grid20> --- <Grid30><Grid33>}",
                "{ISO 7045 - <Grid1> x <Grid10> - <Grid20> - <Grid30><Grid33>}"));

            // These bolt and set screw entries have identical old and new templates, so the config
            // rewrite writes back the same text. No branch in createNewConfigString tests these
            // substrings, so their row names fall through to the unchanged case.
            PartInNeedUpdate.Add("HBOLT8765_ISO_BS_PN", new partDuplicateConfigData("HBOLT8765_ISO_BS_PN",
                "{ISO 8765 - <Grid1> x <Grid10> x <Grid20>-<Grid800>}",
                "{ISO 8765 - <Grid1> x <Grid10> x <Grid20>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT8676_ISO_BS_PN", new partDuplicateConfigData("HBOLT8676_ISO_BS_PN",
                "{ISO 8676 - <Grid1> x <Grid10>-<Grid800>}",
                "{ISO 8676 - <Grid1> x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT4014_ISO_BS_PN", new partDuplicateConfigData("HBOLT4014_ISO_BS_PN",
                "{ISO 4014 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}",
                "{ISO 4014 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT4015_ISO_BS_PN", new partDuplicateConfigData("HBOLT4015_ISO_BS_PN",
                "{ISO 4015 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}",
                "{ISO 4015 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT4016_ISO_BS_PN", new partDuplicateConfigData("HBOLT4016_ISO_BS_PN",
                "{ISO 4016 - [SIZE] x <Grid20> x <Grid30>-<Grid140><Grid800>}",
                "{ISO 4016 - [SIZE] x <Grid20> x <Grid30>-<Grid140><Grid800>}"));

            PartInNeedUpdate.Add("HFLBOLT4162_ISO_BS_PN", new partDuplicateConfigData("HFLBOLT4162_ISO_BS_PN",
                "{ISO 4162 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}",
                "{ISO 4162 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT4017_ISO_BS_PN", new partDuplicateConfigData("HBOLT4017_ISO_BS_PN",
                "{ISO 4017 - [SIZE] x <Grid10>-<Grid800>}",
                "{ISO 4017 - [SIZE] x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT4018_ISO_BS_PN", new partDuplicateConfigData("HBOLT4018_ISO_BS_PN",
                "{ISO 4018 - [SIZE] x <Grid20>-<Grid130><Grid800>}",
                "{ISO 4018 - [SIZE] x <Grid20>-<Grid130><Grid800>}"));

            // The socket and slotted screw entries from here to SLPHSCREW1580_ISO_BS_PN follow the
            // same --- to - pattern.
            PartInNeedUpdate.Add("SBHSCREW7380_ISO_BS_PN", new partDuplicateConfigData("SBHSCREW7380_ISO_BS_PN",
                "{ISO 7380 - <Grid1> x <Grid10> --- <Grid10><Grid33>}",
                "{ISO 7380 - <Grid1> x <Grid10> - <Grid10><Grid33>}"));

            PartInNeedUpdate.Add("SCHSCREW10642_ISO_BS_PN", new partDuplicateConfigData("SCHSCREW10642_ISO_BS_PN",
                "{ISO 10642 - <Grid1> x <Grid10> --- <Grid20><Grid33>}",
                "{ISO 10642 - <Grid1> x <Grid10> - <Grid20><Grid33>}"));

            PartInNeedUpdate.Add("SHCSCREW4762_ISO_BS_PN", new partDuplicateConfigData("SHCSCREW4762_ISO_BS_PN",
                "{ISO 4762 M<Grid35> x <Grid10> --- <Grid30><Grid33>}",
                "{ISO 4762 M<Grid35> x <Grid10> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("SS7434_ISO_BS_PN", new partDuplicateConfigData("SS7434_ISO_BS_PN",
                "{ISO 7434 - [SIZE] x <Grid10>-<Grid800>}",
                "{ISO 7434 - [SIZE] x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("SS7436_ISO_BS_PN", new partDuplicateConfigData("SS7436_ISO_BS_PN",
                "{ISO 7436 - [SIZE] x <Grid10>-<Grid800>}",
                "{ISO 7436 - [SIZE] x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("SS7435_ISO_BS_PN", new partDuplicateConfigData("SS7435_ISO_BS_PN",
                "{ISO 7435 - [SIZE] x <Grid10>-<Grid800>}",
                "{ISO 7435 - [SIZE] x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("SS4766_ISO_BS_PN", new partDuplicateConfigData("SS4766_ISO_BS_PN",
                "{ISO 4766 - [SIZE] x <Grid10>-<Grid800>}",
                "{ISO 4766 - [SIZE] x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("CSRHSCREW2010_ISO_BS_PN", new partDuplicateConfigData("CSRHSCREW2010_ISO_BS_PN",
                "{ISO 2010 - <Grid1> x <Grid10> --- <Grid30><Grid33>}",
                "{ISO 2010 - <Grid1> x <Grid10> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("SLCHSCREW1207_ISO_BS_PN", new partDuplicateConfigData("SLCHSCREW1207_ISO_BS_PN",
                "{ISO 1207 - <Grid1> x <Grid10> --- <Grid30><Grid33>}",
                "{ISO 1207 - <Grid1> x <Grid10> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("SCHFSCREW2009_ISO_BS_PN", new partDuplicateConfigData("SCHFSCREW2009_ISO_BS_PN",
                "{ISO 2009 - <Grid1> x <Grid10> --- <Grid30><Grid33>}",
                "{ISO 2009 - <Grid1> x <Grid10> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("SLPHSCREW1580_ISO_BS_PN", new partDuplicateConfigData("SLPHSCREW1580_ISO_BS_PN",
                "{ISO 1580 - <Grid1> x <Grid10> --- <Grid30><Grid33>}",
                "{ISO 1580 - <Grid1> x <Grid10> - <Grid30><Grid33>}"));
            
            // The ISO nut entries drop the Hexagon Nut, Hexagon Flange Nut or Hexagon Thin Nut
            // wording before ISO, the same text the nut branches strip from row names. Example:
            // Hexagon Nut ISO - 8673 - M8 x 1 - St becomes ISO - 8673 - M8 x 1 - St.
            PartInNeedUpdate.Add("HNUT8673_ISO_NUTS_PN", new partDuplicateConfigData("HNUT8673_ISO_NUTS_PN", 
                "{Hexagon Nut ISO - 8673 - [Size] x [Pitch] - <Grid70> - <Grid80>}",
                "{ISO - 8673 - [Size] x [Pitch] - <Grid70> - <Grid80>}"));

            PartInNeedUpdate.Add("HNUT8674_ISO_NUTS_PN", new partDuplicateConfigData("HNUT8674_ISO_NUTS_PN",
                "{Hexagon Nut ISO - 8674 - [Size] x [Pitch] - <Grid70> - <Grid80>}",
                "{ISO - 8674 - [Size] x [Pitch] - <Grid70> - <Grid80>}"));

            PartInNeedUpdate.Add("HNUT8675_ISO_NUTS_PN", new partDuplicateConfigData("HNUT8675_ISO_NUTS_PN",
                "{Hexagon Nut ISO - 8675 - [Size] x [Pitch] - <Grid70>}",
                "{ISO - 8675 - [Size] x [Pitch] - <Grid70>}"));

            PartInNeedUpdate.Add("HNUT4161_ISO_NUTS_PN", new partDuplicateConfigData("HNUT4161_ISO_NUTS_PN",
                "{Hexagon Flange Nut ISO - 4161 - [Size] - <Grid70>}",
                "{ISO - 4161 - [Size] - <Grid70>}"));
            
            PartInNeedUpdate.Add("HNUT4034_ISO_NUTS_PN", new partDuplicateConfigData("HNUT4034_ISO_NUTS_PN",
                "{Hexagon Nut ISO - 4034 - [Size] - <Grid70>}",
                "{ISO - 4034 - [Size] - <Grid70>}"));

            PartInNeedUpdate.Add("HNUT4032_ISO_NUTS_PN", new partDuplicateConfigData("HNUT4032_ISO_NUTS_PN",
                "{Hexagon Nut ISO - 4032 - [Size] - <Grid70> - <Grid80>}",
                "{ISO - 4032 - [Size] - <Grid70> - <Grid80>}"));

            PartInNeedUpdate.Add("HNUT4033_ISO_NUTS_PN", new partDuplicateConfigData("HNUT4033_ISO_NUTS_PN",
                "{Hexagon Nut ISO - 4033 - [Size] - <Grid70> - <Grid80>}",
                "{ISO - 4033 - [Size] - <Grid70> - <Grid80>}"));

            PartInNeedUpdate.Add("HNUT4035_ISO_NUTS_PN", new partDuplicateConfigData("HNUT4035_ISO_NUTS_PN",
                "{Hexagon Thin Nut ISO - 4035 - [Size] - <Grid70>}",
                "{ISO - 4035 - [Size] - <Grid70>}"));

            PartInNeedUpdate.Add("HNUT4036_ISO_NUTS_PN", new partDuplicateConfigData("HNUT4036_ISO_NUTS_PN",
                "{Hexagon Nut ISO - 4036 - [Size] - <Grid70>}",
                "{ISO - 4036 - [Size] - <Grid70>}"));
            
            // In the clevis entries, the new template begins with <GRID130> and chooses - B or - A
            // from <Grid20>. iProcessToolboxFile and createNewConfigString pair this with a hidden
            // grid item 130 and a form letter chosen from grid item 20.
            PartInNeedUpdate.Add("CLEVIS2341_ISO_PINS_PN", new partDuplicateConfigData("CLEVIS2341_ISO_PINS_PN",
                "{Clevis Pin ISO 2341 - B - [Size] x <Grid10>$IF$<Grid20> = Hole : x [Hole_dia]$ENDIF$ - St}",
                "{<GRID130> $IF$<Grid20> = Hole : - B$ENDIF$ $IF$<Grid20> = No Hole : - A$ENDIF$ - [Size] x <Grid10>$IF$<Grid20> = Hole : x [Hole_dia]$ENDIF$ - St}"));

            PartInNeedUpdate.Add("CLEVIS2340_ISO_PINS_PN", new partDuplicateConfigData("CLEVIS2340_ISO_PINS_PN",
                "{Clevis Pin ISO 2340 - B - [Size] x <Grid10>$IF$<Grid20> = Hole : x [Hole_dia]$ENDIF$ - St}",
                "{<GRID130> $IF$<Grid20> = Hole : - B$ENDIF$ $IF$<Grid20> = No Hole : - A$ENDIF$ - [Size] x <Grid10>$IF$<Grid20> = Hole : x [Hole_dia]$ENDIF$ - St}"));

            // The ISO pin and washer entries drop the leading pin or washer wording, leaving the
            // bare ISO designation.
            PartInNeedUpdate.Add("PARALLEL8734_ISO_PINS_PN", new partDuplicateConfigData("PARALLEL8734_ISO_PINS_PN",
                "{Parallel Pin ISO 8734 - [DIAMETER] x <Grid10> - <Grid30>}",
                "{ISO 8734 - [DIAMETER] x <Grid10> - <Grid30>}"));

            PartInNeedUpdate.Add("PARALLEL2338_ISO_PINS_PN", new partDuplicateConfigData("PARALLEL2338_ISO_PINS_PN",
                "{Parallel Pin ISO 2338 - [DIAMETER] <Grid20> x <Grid10> - <Grid40>}",
                "{ISO 2338 - [DIAMETER] <Grid20> x <Grid10> - <Grid40>}"));

            PartInNeedUpdate.Add("SPRING8752_ISO_PINS_PN", new partDuplicateConfigData("SPRING8752_ISO_PINS_PN",
                "{Spring Pin ISO 8752 - <Grid50> x <Grid10><Grid25> - <Grid40>}",
                "{ISO 8752 - <Grid50> x <Grid10><Grid25> - <Grid40>}"));

            PartInNeedUpdate.Add("SPRING13337_ISO_PINS_PN", new partDuplicateConfigData("SPRING13337_ISO_PINS_PN",
                "{Spring Pin ISO 13337 - <Grid50> x <Grid10><Grid25> - <Grid40>}",
                "{ISO 13337 - <Grid50> x <Grid10><Grid25> - <Grid40>}"));

            PartInNeedUpdate.Add("TAPER2339_ISO_PINS_PN", new partDuplicateConfigData("TAPER2339_ISO_PINS_PN",
                "{Taper Pin ISO 2339 - <Grid30> - [DIAMETER] x <Grid10> - St}",
                "{ISO 2339 - <Grid30> - [DIAMETER] x <Grid10> - St}"));

            PartInNeedUpdate.Add("FW8738_ISO_WASHERS_PN", new partDuplicateConfigData("FW8738_ISO_WASHERS_PN",
                "{Washer ISO 8738 - [SIZE]}",
                "{ISO 8738 - [SIZE]}"));

            // The four channel entries keep identical templates. Only the keys ending
            // Aluminum_P1001_PN and Pierced_Channels_P1000 H3_PN take the MainData designation
            // branch in iProcessToolboxFile; the other two go through the general branch.
            PartInNeedUpdate.Add("Unistrut_Aluminum_P1000_PN", new partDuplicateConfigData("Unistrut_Aluminum_P1000_PN",
                "{[Designatio]x<grid10>}",
                "{[Designatio]x<grid10>}"));

            PartInNeedUpdate.Add("Unistrut_Aluminum_P1001_PN", new partDuplicateConfigData("Unistrut_Aluminum_P1001_PN",
                "{[Designatio]x<grid10>}",
                "{[Designatio]x<grid10>}"));

            PartInNeedUpdate.Add("Unistrut_Pierced_Channels_P1000 H3_PN", new partDuplicateConfigData("Unistrut_Pierced_Channels_P1000 H3_PN",
              "{[Designatio]x<grid10>}",
              "{[Designatio]x<grid10>}"));

            PartInNeedUpdate.Add("Unistrut_Pierced_Channels_P5500 T_PN", new partDuplicateConfigData("Unistrut_Pierced_Channels_P5500 T_PN",
               "{[Designatio]x<grid10>}",
               "{[Designatio]x<grid10>}"));
        }

        /// <summary>
        /// Creates an empty partNeedExtraConfigGrid. It is called from ProcessUpdate, so the field
        /// is non-null before any file is processed.
        /// </summary>
        protected void initializeNeedExtraConfigGrid()
        {
            partNeedExtraConfigGrid = new Dictionary<String, String>();
        }

        /// <summary>
        /// Creates an empty partUpdateNoConfigModification. With no entries, every ContainsKey test
        /// in createNewConfigString misses, so each --- branch collapses the separator, and the
        /// override in iProcessToolboxFile never replaces a template. Adding an entry keyed by a
        /// part-number literal changes both behaviors.
        /// </summary>
        protected void initializeUpdateNoConfigModification()
        {
            partUpdateNoConfigModification = new Dictionary<String, String>();
        }
            
       
    }
}

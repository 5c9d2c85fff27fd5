/*
 * Generates a version-1901 toolbox update that rewrites configuration names of standard parts,
 * mostly swapping plain ISO wording for BS EN, DIN EN or other standard-specific text.
 * ProcessUpdate fills the lookup tables, opens the toolbox library under the browser folder, walks
 * its directory tree depth-first and hands each file to iProcessToolboxFile, which queues record
 * changes into one shared update file. A file is converted only when its normalized part number is
 * a table key. Matched files get the new template in config grid item 999, clevis pins also get a
 * hidden grid item 130, and partnumbers rows get names rebuilt by createNewConfigString. The
 * queued changes are then saved and registered with the update manager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace ralrovik {
    /// <summary>
    /// The three lookup tables are marked NonSerialized, so after the object is deserialized they
    /// are null until ProcessUpdate rebuilds them. iProcessToolboxFile and createNewConfigString
    /// read them and must not run before that. Only the folder path survives serialization.
    /// </summary>
    [Serializable]
    class ConvertToVer1900 : ToolboxUpdate {

        /// <summary>
        /// Path of the toolbox browser folder. It is fixed once in the constructor and used by both
        /// UpdateCount and ProcessUpdate to open the library.
        /// </summary>
        private string iToolboxFolder;


        /// <summary>
        /// Maps a part number ID to its old and new configuration templates. A file is converted
        /// only when its normalized part name is a key here. initializepartStandardData rebuilds it
        /// from scratch on each ProcessUpdate.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, partDuplicateConfigData> PartInNeedUpdate;

        [NonSerialized]
        private Dictionary<string, string> partNeedExtraConfigGrid;

        /// <summary>
        /// Keyed by normalized part name. When a key is present, a non-empty value replaces the new
        /// template written to grid item 999. For the screw parts whose IDs createNewConfigString
        /// checks against it, presence also keeps "---" in the names instead of collapsing it to
        /// "-".
        /// </summary>
        [NonSerialized]
        private Dictionary<string, string> partUpdateNoConfigModification;

        /// <summary>
        /// The base gets an empty string, and the folder is only appended to, so sToolboxFolder
        /// must end with a path separator. D:\tb\ gives D:\tb\browser\, while D:\tb gives
        /// D:\tbbrowser\.
        /// </summary>
        public ConvertToVer1900(string sToolboxFolder)
          : base(String.Empty) {
            iToolboxFolder = sToolboxFolder + "browser\\";
        }

        /// <summary>
        /// Reports how many files the update will visit, opening a fresh library each time the
        /// property is read. An index check that returns false yields 1, and a successful
        /// Initialize yields FileCount. A failed Initialize or any exception yields 0.
        /// </summary>
        public override int UpdateCount {
            get {
                try {
                    sldtoolboxdata.ToolboxLibrary lb = new sldtoolboxdata.ToolboxLibrary();
                    if (!lb.CheckIndexFile(iToolboxFolder))
                        return 1;

                    // Initialize is called only to learn the file count. This library instance is
                    // dropped afterwards, and ProcessUpdate opens its own.
                    if (lb.Initialize(iToolboxFolder) == sldtoolboxdata.ErrorEnums.eOk) {
                        return lb.FileCount;
                    }
                } catch (Exception ex) {
                }

                return 0;
            }
        }


        /// <summary>
        /// Runs the whole conversion: tables first, then the library, the tree walk and finally the
        /// save. It logs an error and returns false when the library fails to initialize or the
        /// update file cannot be saved. In both cases nothing is registered with the manager.
        /// Exceptions raised while a file's data is examined are swallowed inside
        /// iProcessToolboxFile and do not stop the walk.
        /// </summary>
        public override bool ProcessUpdate(ToolboxUpdateManager updateManager) {

            // The update file is built in memory and collects every change queued during the walk.
            // It is passed down through iProcessToolboxFiles so that all files write into this one
            // update, stamped as version 1901.
            ToolboxUpdateFile tuf1900 = new ToolboxUpdateFile();
            tuf1900.Version = 1901;
            tuf1900.Description = "Update";

            // These three calls must come before the walk, because iProcessToolboxFile and
            // createNewConfigString read the dictionaries they create and would hit null
            // references otherwise. Each call replaces the previous dictionary, so a second
            // ProcessUpdate starts from fresh tables.
            initializepartStandardData();
            initializeNeedExtraConfigGrid();
            initializeUpdateNoConfigModification();


            sldtoolboxdata.ToolboxLibrary lb = new sldtoolboxdata.ToolboxLibrary();
            // A new library instance is opened here rather than reusing the one from UpdateCount.
            // Its ToolboxDirectory is the root of the tree walked below.
            sldtoolboxdata.ErrorEnums iRetError = lb.Initialize(this.iToolboxFolder);
            if (iRetError != sldtoolboxdata.ErrorEnums.eOk) {
                this.LogError("Failed to initialize toolbox library, " + iRetError.ToString());
                return false;
            }

            // Recursion starts at the library root. Changes accumulate in tuf1900, while the
            // manager's current update file counts each file visited.
            iProcessToolboxFiles(lb.ToolboxDirectory, tuf1900, updateManager);
          
             

            // Only a saved update file is added to the manager. When the save fails, the queued
            // changes are discarded and the method reports false.
            if (tuf1900.Save(updateManager)) {
                updateManager.AddUpdatesFile(tuf1900);
            } else {
                this.LogError("Failed to save 1901 update file");
                return false;
            }


            return true;
        }


        /// <summary>
        /// Handles one toolbox file. It counts the file, makes sure the file has a document manager
        /// and normalizes the part number ID. If the result is a table key and the file has a data
        /// set, it queues up to three kinds of change. These are a new ValueList for config grid
        /// item 999 (or Designatio renames for two Unistrut parts), a hidden grid item 130 row for
        /// clevis pins, and rewritten partnumbers rows. Row changes are gathered in list1900 and
        /// written as one multi-record update at the end.
        /// </summary>
        private void iProcessToolboxFile(
            sldtoolboxdata.ToolboxFile tf,
            ToolboxUpdateFile tuf1901,
            ToolboxUpdateManager updateManager) {

            // Counted before any filtering, so files that match no table entry still advance the
            // progress count.
            updateManager.CurrentUpdateFile.IncrementUpdateItem();
            List<updateList1900> list1900 = new List<updateList1900>();

            // A file without a document manager borrows the update manager's one. A manager that
            // is already set is left alone.
            if (tf.getDocManager() == null)
                tf.setDocManager(updateManager.getupdateDocManager());

            // Any exception from here on is swallowed and ends work on this file only. Changes
            // already passed to AddUpdate, such as the grid item 999 record, stay queued. The rows
            // in list1900 are lost, because the multi-record update is added last.
            try {
                string sPartName = tf.PartNumberID;
                string sRawPartName = sPartName;

                // Normalization runs only when the full ID is not itself a key. An exact match is
                // used as it stands.
                if (!PartInNeedUpdate.ContainsKey(sPartName)) {

                    // User copies drop everything up to the first underscore, so
                    // "user_HBOLT4017_BSI_BS_PN" becomes "HBOLT4017_BSI_BS_PN". With no
                    // underscore, IndexOf gives -1 and Substring(0) keeps the whole name. The
                    // comparison already ignores case, so "User" and "USER" prefixes match too,
                    // and no "_PN" trimming is applied to these names.
                    if (sPartName.ToLower().StartsWith("user", StringComparison.CurrentCultureIgnoreCase)) {
                        int number_pos = sPartName.IndexOf('_');
                        sRawPartName = sPartName.Substring(number_pos + 1);
                    } else {
                        // Other names lose whatever follows the last "_PN", so
                        // "HBOLT4017_BSI_BS_PN_2" becomes "HBOLT4017_BSI_BS_PN". Some names are
                        // left unchanged: one ending in "_PN", one with "_PN" only at index 0, and
                        // one without "_PN", such as the 4235 key entries.
                        int number_pos = sPartName.LastIndexOf("_PN");
                        if (number_pos > 0 && sPartName.Length > number_pos + 3) {
                            sRawPartName = sPartName.Substring(0, number_pos) + "_PN";
                        }
                    }
                }

                // Both conditions are required: the normalized name must be a key, and the file
                // must carry an item data set. A file that fails either test produces no update at
                // all, not even the multi-record entry.
                if (PartInNeedUpdate.ContainsKey(sRawPartName) &&
                   tf.ItemDataSet != null) {

                    // The config step needs a config table, but the partnumbers step further down
                    // runs even when this table is missing.
                    if (tf.ItemDataSet.Tables["config"] != null) {

                        partDuplicateConfigData pdcd = null;
                        if (PartInNeedUpdate.TryGetValue(sRawPartName, out pdcd)) {

                            // Two Unistrut parts only get designation renames in MainData and skip
                            // the grid item 999 template change. Each row whose Designatio equals
                            // "P1000 EA" exactly queues one change record to "P1001 EA".
                            // Exceptions inside this loop are swallowed here, so the partnumbers
                            // step still runs for the file.
                            if (sRawPartName.Contains("Unistrut_Aluminum_P1001_PN")) {
                                DataTable MainData_dt = tf.ItemDataSet.Tables["MainData"];
                                if (MainData_dt != null) {
                                    try {
                                        string designatio = "";
                                        foreach (DataRow MainData_dr in MainData_dt.Rows) {
                                            designatio = MainData_dr["Designatio"].ToString();
                                            string new_designation = "";
                                            if (designatio.Equals("P1000 EA")) {
                                                new_designation = "P1001 EA";

                                                // The where clause quotes the old value directly.
                                                // Since that value can only be the fixed literal
                                                // matched above, no quote doubling is needed, unlike
                                                // the partnumbers filter further down.
                                                string iWhere = "Designatio='" + designatio + "'";
                                                ToolboxUpdateChangeRecordValue tucrv = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", iWhere, "Designatio", new_designation, true);
                                                tuf1901.AddUpdate(tucrv);
                                            }
                                        }

                                    } catch (Exception ex) {
                                    }
                                }
                            } else if (sRawPartName.Contains("Unistrut_Pierced_Channels_P1000 H3_PN")) {
                                // Same pattern as the branch above, renaming the Designatio value
                                // "P5500 T" to "P1000 H3" row by row.
                                DataTable MainData_dt = tf.ItemDataSet.Tables["MainData"];
                                if (MainData_dt != null) {
                                    try {
                                        string designatio = "";
                                        foreach (DataRow MainData_dr in MainData_dt.Rows) {
                                            designatio = MainData_dr["Designatio"].ToString();
                                            string new_designation = "";
                                            if (designatio.Equals("P5500 T")) {
                                                new_designation = "P1000 H3";

                                                string iWhere = "Designatio='" + designatio + "'";
                                                ToolboxUpdateChangeRecordValue tucrv = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", iWhere, "Designatio", new_designation, true);
                                                tuf1901.AddUpdate(tucrv);
                                            }
                                        }

                                    } catch (Exception ex) {
                                    }
                                }
                            }
                            else {

                                // Default path for table entries. The new template becomes the
                                // ValueList of the config row with Grid_Item_Number 999, unless
                                // the property veto or an override changes that.
                                string sOldConfigData = pdcd.getOldConfigData();
                                string sNewConfigData = pdcd.getNewConfigData();

                                // The file's TBOX_DONOTConvertConfigName property can veto the
                                // conversion. When it is set, neither the 999 change nor a clevis
                                // row is queued for this file.
                                bool doNotConvert = getToolBoxNoConfigProperty(tf);

                                string strCfngrp;
                                // A non-empty override from partUpdateNoConfigModification
                                // replaces the table's new template. An empty value keeps the
                                // template from PartInNeedUpdate.
                                if (partUpdateNoConfigModification.ContainsKey(sRawPartName) &&
                                   partUpdateNoConfigModification.TryGetValue(sRawPartName, out strCfngrp)) {
                                    if (!string.IsNullOrEmpty(strCfngrp)) {
                                        sNewConfigData = strCfngrp;
                                    }
                                }


                                if (!doNotConvert) {
                                    // One change record per file, addressed by the where clause
                                    // Grid_Item_Number=999 and the column ValueList.
                                    ToolboxUpdateChangeRecordValue tucrv = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", "Grid_Item_Number=999", "ValueList", sNewConfigData, true);
                                    tuf1901.AddUpdate(tucrv);

                                    // Clevis pins get a complete config row for grid item 130, a
                                    // hidden item whose ValueList names the standard, such as
                                    // "{ISO 2341}". These checks use the raw PartNumberID and are
                                    // independent ifs, so an ID containing two of the strings
                                    // would queue two rows. createNewConfigString adds the
                                    // matching value to a row's grid values when item 130 is empty
                                    // there.
                                    if (tf.PartNumberID.Contains("CLEVIS2341_ISO_PINS_PN")) {
                                        List<FieldValue> listfv_cfg = new List<FieldValue>();
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Number", "130"));
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Name", "First Name"));
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Type", "Hidden"));
                                        listfv_cfg.Add(new FieldValue("Controller", "false"));
                                        // Dimension is passed as null and the other fields as
                                        // strings. The same seven fields, in this order, repeat
                                        // for each clevis variant; only the ValueList text
                                        // differs.
                                        listfv_cfg.Add(new FieldValue("Dimension", null));
                                        listfv_cfg.Add(new FieldValue("NoUnitConversion", "false"));
                                        listfv_cfg.Add(new FieldValue("ValueList", "{ISO 2341}"));
                                        list1900.Add(new updateList1900("config", "Grid_Item_Number=130", listfv_cfg));
                                    }

                                    if (tf.PartNumberID.Contains("CLEVIS2340_ISO_PINS_PN")) {
                                        List<FieldValue> listfv_cfg = new List<FieldValue>();
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Number", "130"));
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Name", "First Name"));
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Type", "Hidden"));
                                        listfv_cfg.Add(new FieldValue("Controller", "false"));
                                        listfv_cfg.Add(new FieldValue("Dimension", null));
                                        listfv_cfg.Add(new FieldValue("NoUnitConversion", "false"));
                                        listfv_cfg.Add(new FieldValue("ValueList", "{ISO 2340}"));
                                        list1900.Add(new updateList1900("config", "Grid_Item_Number=130", listfv_cfg));
                                    }

                                    if (tf.PartNumberID.Contains("CLEVIS22341_ISO_PINS_PN")) {
                                        List<FieldValue> listfv_cfg = new List<FieldValue>();
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Number", "130"));
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Name", "First Name"));
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Type", "Hidden"));
                                        listfv_cfg.Add(new FieldValue("Controller", "false"));
                                        listfv_cfg.Add(new FieldValue("Dimension", null));
                                        listfv_cfg.Add(new FieldValue("NoUnitConversion", "false"));
                                        listfv_cfg.Add(new FieldValue("ValueList", "{BS EN 22341}"));
                                        list1900.Add(new updateList1900("config", "Grid_Item_Number=130", listfv_cfg));
                                    }

                                    if (tf.PartNumberID.Contains("CLEVIS22340_ISO_PINS_PN")) {
                                        List<FieldValue> listfv_cfg = new List<FieldValue>();
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Number", "130"));
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Name", "First Name"));
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Type", "Hidden"));
                                        listfv_cfg.Add(new FieldValue("Controller", "false"));
                                        listfv_cfg.Add(new FieldValue("Dimension", null));
                                        listfv_cfg.Add(new FieldValue("NoUnitConversion", "false"));
                                        listfv_cfg.Add(new FieldValue("ValueList", "{BS EN 22340}"));
                                        list1900.Add(new updateList1900("config", "Grid_Item_Number=130", listfv_cfg));
                                    }

                                    if (tf.PartNumberID.Contains("CLEVIS22341_DIN_PINS_PN")) {
                                        List<FieldValue> listfv_cfg = new List<FieldValue>();
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Number", "130"));
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Name", "First Name"));
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Type", "Hidden"));
                                        listfv_cfg.Add(new FieldValue("Controller", "false"));
                                        listfv_cfg.Add(new FieldValue("Dimension", null));
                                        listfv_cfg.Add(new FieldValue("NoUnitConversion", "false"));
                                        listfv_cfg.Add(new FieldValue("ValueList", "{DIN EN 22341}"));
                                        list1900.Add(new updateList1900("config", "Grid_Item_Number=130", listfv_cfg));
                                    }

                                    if (tf.PartNumberID.Contains("CLEVIS22340_DIN_PINS_PN")) {
                                        List<FieldValue> listfv_cfg = new List<FieldValue>();
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Number", "130"));
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Name", "First Name"));
                                        listfv_cfg.Add(new FieldValue("Grid_Item_Type", "Hidden"));
                                        listfv_cfg.Add(new FieldValue("Controller", "false"));
                                        listfv_cfg.Add(new FieldValue("Dimension", null));
                                        listfv_cfg.Add(new FieldValue("NoUnitConversion", "false"));
                                        listfv_cfg.Add(new FieldValue("ValueList", "{DIN EN 22340}"));
                                        list1900.Add(new updateList1900("config", "Grid_Item_Number=130", listfv_cfg));
                                    }

                                }
                            }
                        }
                    }
                    // Runs for every file that passed the key and data-set test, independent of
                    // the config branch above. A row is rewritten only if its stored cfg_name
                    // equals the name generated from grid item 999, or starts with it and carries
                    // extra text such as "_2". Other rows are not queued.
                    DataTable dt = tf.ItemDataSet.Tables["partnumbers"];
                    if (dt != null) {
                        partDuplicateConfigData pdcd = null;
                        if (PartInNeedUpdate.TryGetValue(sRawPartName, out pdcd)) {

                            // The same property veto as in the config step. When it is set,
                            // partnumbers rows are left untouched too.
                            bool doNotConvert = getToolBoxNoConfigProperty(tf);

                            if (!doNotConvert) {
                                string sOldConfigData = pdcd.getOldConfigData();
                                string sNewConfigData = pdcd.getNewConfigData();

                                // Each column is read with ToString, so a DBNull cell becomes an
                                // empty string rather than failing. A missing column throws and
                                // ends the file through the outer catch.
                                foreach (DataRow row in dt.Rows) {
                                    string part_number = row["part_number"].ToString();
                                    string grid_values = row["grid_values"].ToString();
                                    string cfg_name = row["cfg_name"].ToString();
                                    string part_description = row["part_description"].ToString();

                                    // g is this row's working copy of the grid values, edited and
                                    // written back. createConfigString parses its own copy of the
                                    // same string to read the current name.
                                    GridValues g = new GridValues(grid_values);
                                    string sNewCfg = createConfigString(tf, sOldConfigData, g, grid_values);
                                    // Exact match: when item 999 and cfg_name are both "ISO 4017 -
                                    // M10 x 20", an HBOLT4017_BSI_BS_PN file gets the new name "BS
                                    // EN 24017 - M10 x 20". That name is stored both in grid item
                                    // 999 and in cfg_name.
                                    if (cfg_name.Equals(sNewCfg)) {
                                        string configName = createNewConfigString(tf, cfg_name, sNewConfigData, g, sNewCfg);
                                        // SetItemValue runs after createNewConfigString, which may
                                        // already have added item 130 to g for clevis pins.
                                        // GridValuesString below therefore carries both changes.
                                        g.SetItemValue("999", configName);

                                        List<FieldValue> listfv = new List<FieldValue>();
                                        listfv.Add(new FieldValue("part_number", part_number));
                                        listfv.Add(new FieldValue("grid_values", g.GridValuesString));
                                        listfv.Add(new FieldValue("cfg_name", configName));
                                        listfv.Add(new FieldValue("part_description", part_description));

                                        // The row is addressed by its new name, with single quotes
                                        // doubled for the filter syntax; a name A'B gives
                                        // cfg_name='A''B'.
                                        string iWhere = "cfg_name='" + configName.Replace("'", "''") + "'";
                                        list1900.Add(new updateList1900("partnumbers", iWhere, listfv));
                                    } else if (cfg_name.StartsWith(sNewCfg)) //format with _2 cfg name suffix
                                    {
                                        // Suffix case: with sNewCfg "ISO 4017 - M10 x 20" and
                                        // cfg_name "ISO 4017 - M10 x 20_2", iLen is 19 and subs is
                                        // "_2". The result is then "BS EN 24017 - M10 x 20_2". An
                                        // empty sNewCfg makes StartsWith true for every name, and
                                        // subs is then the whole cfg_name.
                                        int iLen = sNewCfg.Length;
                                        string subs = cfg_name.Substring(iLen);

                                        // Only the generated part, without the suffix, is passed
                                        // in, and subs is appended afterwards, so the result ends
                                        // with the suffix once.
                                        string configName = createNewConfigString(tf, cfg_name, sNewConfigData, g, sNewCfg);
                                        configName += subs;
                                        g.SetItemValue("999", configName);

                                        List<FieldValue> listfv = new List<FieldValue>();
                                        listfv.Add(new FieldValue("part_number", part_number));
                                        listfv.Add(new FieldValue("grid_values", g.GridValuesString));
                                        listfv.Add(new FieldValue("cfg_name", configName));
                                        listfv.Add(new FieldValue("part_description", part_description));

                                        string iWhere = "cfg_name='" + configName.Replace("'", "''") + "'";
                                        list1900.Add(new updateList1900("partnumbers", iWhere, listfv));
                                    }
                                }
                            }
                        }
                    }

                    // Added for every file that passed the key and data-set test, even when
                    // list1900 is empty. It carries the clevis row and all partnumbers rows of
                    // this file in one update.
                    ToolboxUpdateAddMiltiple1900Record tuam1900r = new ToolboxUpdateAddMiltiple1900Record(tf.Filename, list1900, true);
                    tuf1901.AddUpdate(tuam1900r);
                }
            } catch (Exception ex) {
            }
        }

        /// <summary>
        /// Reads the name a row currently has from grid item 999 of its grid values. When the grid
        /// string is empty, it instead restores the file's solver with that empty string and takes
        /// the config name of the first solve. If Restore does not return eOk, the result is an
        /// empty string.
        /// </summary>
        private string createConfigString(sldtoolboxdata.ToolboxFile tf, string oldConfig, GridValues g1, string gridValues) {
            string configString = "";

            // A non-empty grid string is answered from item 999 without touching the solver. This
            // is the same item the caller later overwrites with the converted name.
            if (!string.IsNullOrEmpty(gridValues)) {
                GridValues g = new GridValues(gridValues);

                configString = g.ItemValue("999");

            } else {
                // This fallback can only run with an empty grid string, so it restores the solver
                // from an empty state; solve 0 then supplies the config name.
                sldtoolboxdata.ErrorEnums eReturn = tf.Solver.Restore(gridValues);
                if (eReturn == sldtoolboxdata.ErrorEnums.eOk) {
                    sldtoolboxdata.IToolboxSolve sCfg = tf.Solver.GetSolve(0);
                    configString = sCfg.ConfigElements.ConfigName;
                }
            }


            return configString;
        }

        /// <summary>
        /// Returns true only when the properties table has a row named exactly
        /// "TBOX_DONOTConvertConfigName" whose value is the string "true", "TRUE" or "1". "True" or
        /// a non-string value gives false. The scan stops at the first row with that name, so later
        /// duplicates are ignored. The data set must hold a properties table with name and value
        /// columns; a file without a data set gives false.
        /// </summary>
        private bool getToolBoxNoConfigProperty(sldtoolboxdata.ToolboxFile tf) {
            bool iNoConfig = false;
            if (tf.ItemDataSet != null) {
                DataTable properties_dt = tf.ItemDataSet.Tables["properties"];
                string names = "";

                for (int i = 0; i < properties_dt.Rows.Count; i++) {
                    DataRow drProperties = properties_dt.Rows[i];
                    int iCol_name = properties_dt.Columns.IndexOf("name");

                    // ItemArray returns object, so Equals compares the cell with the string. Only
                    // a string cell with exactly this text, including case, matches.
                    if (drProperties.ItemArray[iCol_name].Equals("TBOX_DONOTConvertConfigName")) {
                        int iCol_value = properties_dt.Columns.IndexOf("value");
                        names = drProperties.ItemArray[iCol_value] as string;
                        // Only these three exact strings count. Other spellings, surrounding
                        // whitespace or a null cell leave the flag false.
                        if (names == "true" || names == "TRUE" || names == "1") {
                            iNoConfig = true;
                        }
                        break;
                    }
                }
            }
            return iNoConfig;
        }

        /// <summary>
        /// Builds a new configuration name by plain text replacement. The branch is picked by the
        /// first Contains match on the file's PartNumberID, so an ID containing two tested strings
        /// takes the earlier branch. IDs matching none return the input unchanged. oldConfigStr is
        /// the name without any suffix. Replace changes every occurrence, so the input must still
        /// be in old form; an already converted "BS EN ISO 7045 ..." would get the prefix a second
        /// time. Clevis branches also edit the caller's g1.
        /// </summary>
        private string createNewConfigString(sldtoolboxdata.ToolboxFile tf, string confifName, string newConfig, GridValues g1, string oldConfigStr) {

            string configString = "";

            bool doNotConvert = getToolBoxNoConfigProperty(tf);

            // Clevis pins pick form A or B from grid item 20. With "No Hole", "Clevis Pin ISO 2341
            // - B - 10 x 30 - St" becomes "ISO 2341 - A - 10 x 30 - St"; any other value keeps
            // form B. A name lacking the "Clevis Pin ISO 2341 - B" text passes through unchanged.
            if (tf.PartNumberID.Contains("CLEVIS2341_ISO_PINS_PN")) {
                if (g1.ItemValue("20").Equals("No Hole")) {
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2341 - B", "ISO 2341 - A");
                } else {
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2341 - B", "ISO 2341 - B");
                }

                string gridValuesToSet = "ISO 2341";
                // Side effect on the caller's grid values: item 130 gets the standard text only
                // when it is empty, so an existing value is not overwritten.
                if (string.IsNullOrEmpty(g1.ItemValue("130"))) {
                    g1.Value.Add("130", gridValuesToSet);
                }
            } else if (tf.PartNumberID.Contains("CLEVIS2340_ISO_PINS_PN")) {
                if (g1.ItemValue("20").Equals("No Hole")) {
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2340 - B", "ISO 2340 - A");
                } else {
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2340 - B", "ISO 2340 - B");
                }

                string gridValuesToSet = "ISO 2340";
                if (string.IsNullOrEmpty(g1.ItemValue("130"))) {
                    g1.Value.Add("130", gridValuesToSet);
                }
            } else if (tf.PartNumberID.Contains("CFHCRSCREW7046_BSI_BS_PN")) {
                // Screw pattern: "ISO 7046-1" gains the "BS EN " prefix, then "---" collapses to
                // "-" unless the part is listed in partUpdateNoConfigModification. "ISO 7046-1 -
                // M4 x 10 - H --- X" becomes "BS EN ISO 7046-1 - M4 x 10 - H - X". Most BSI and
                // DIN screw branches below repeat these two steps with their own standard number.
                string iTemp = oldConfigStr.Replace("ISO 7046-1", "BS EN ISO 7046-1");
                if (partUpdateNoConfigModification.ContainsKey("CFHCRSCREW7046_BSI_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("CRHCRSCREW7047_BSI_BS_PN")) {
                string iTemp = oldConfigStr.Replace("ISO 7047", "BS EN ISO 7047");
                if (partUpdateNoConfigModification.ContainsKey("CRHCRSCREW7047_BSI_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }

            } else if (tf.PartNumberID.Contains("CFHCRSCREW7047_BSI_BS_PN")) {

                string iTemp = oldConfigStr.Replace("ISO 7047", "BS EN ISO 7047");
                if (partUpdateNoConfigModification.ContainsKey("CFHCRSCREW7047_BSI_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("PHCRSCREW7045_BSI_BS_PN")) {

                string iTemp = oldConfigStr.Replace("ISO 7045", "BS EN ISO 7045");
                if (partUpdateNoConfigModification.ContainsKey("PHCRSCREW7045_BSI_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("HBOLT8765_BSI_BS_PN")) {
                // Bolt and set-screw parts only swap the standard text, with no dash collapsing.
                // "ISO 8765 - M10 x 1 x 40" becomes "BS EN 28765 - M10 x 1 x 40".
                configString = oldConfigStr.Replace("ISO 8765", "BS EN 28765");
            } else if (tf.PartNumberID.Contains("HBOLT8676_BSI_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 8676", "BS EN 28676");
            } else if (tf.PartNumberID.Contains("HBOLT4014_BSI_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 4014", "BS EN 24014");
            } else if (tf.PartNumberID.Contains("HBOLT4015_BSI_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 4015", "BS EN 24015");
            } else if (tf.PartNumberID.Contains("HBOLT4016_BSI_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 4016", "BS EN 24016");

            } else if (tf.PartNumberID.Contains("HFLBOLT4162_BSI_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 4162", "BS EN ISO 4162");

            } else if (tf.PartNumberID.Contains("HBOLT4017_BSI_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 4017", "BS EN 24017");
            } else if (tf.PartNumberID.Contains("HBOLT4018_BSI_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 4018", "BS EN 24018");
            } else if (tf.PartNumberID.Contains("SBHSCREW7380_BSI_BS_PN")) {


                string iTemp = oldConfigStr.Replace("ISO 7380", "BS EN ISO 7380");
                if (partUpdateNoConfigModification.ContainsKey("SBHSCREW7380_BSI_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SCHSCREW10642_BSI_BS_PN")) {
                string iTemp = oldConfigStr.Replace("ISO 10642", "BS EN ISO 10642");
                if (partUpdateNoConfigModification.ContainsKey("SCHSCREW10642_BSI_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SHCSCREW4762_BSI_BS_PN")) {

                string iTemp = oldConfigStr.Replace("ISO 4762", "BS EN ISO 4762");
                if (partUpdateNoConfigModification.ContainsKey("SHCSCREW4762_BSI_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SS27434_BSI_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 7434", "BS EN 27434");
            } else if (tf.PartNumberID.Contains("SS27436_BSI_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 7436", "BS EN 27436");
            } else if (tf.PartNumberID.Contains("SS27435_BSI_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 7435", "BS EN 27435");
            } else if (tf.PartNumberID.Contains("SS42766_BSI_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 4766", "BS EN 24766");
            } else if (tf.PartNumberID.Contains("CSRHSCREW2010_BSI_BS_PN")) {

                string iTemp = oldConfigStr.Replace("ISO 2010", "BS EN ISO 2010");
                if (partUpdateNoConfigModification.ContainsKey("CSRHSCREW2010_BSI_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SLCHSCREW1207_BSI_BS_PN")) {
                string iTemp = oldConfigStr.Replace("ISO 1207", "BS EN ISO 1207");

                if (partUpdateNoConfigModification.ContainsKey("SLCHSCREW1207_BSI_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SCHFSCREW2009_BSI_BS_PN")) {
                string iTemp = oldConfigStr.Replace("ISO 2009", "BS EN ISO 2009");
                if (partUpdateNoConfigModification.ContainsKey("SCHFSCREW2009_BSI_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SLPHSCREW1580_BSI_BS_PN")) {
                string iTemp = oldConfigStr.Replace("ISO 1580", "BS EN ISO 1580");

                if (partUpdateNoConfigModification.ContainsKey("SLPHSCREW1580_BSI_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("4235p1_BSI_KEYS_RA")) {
                // The key parts all start from "BS 4235-1", and each replacement adds its form.
                // "BS 4235-1 - 8 x 40" becomes "BS 4235-1 - Square Form A - 8 x 40" for the SA
                // part. The WFLAT and WFULL branches also change the number to 4235-2.
                configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-1 - Rectangular Form A");
            } else if (tf.PartNumberID.Contains("4235p1_BSI_KEYS_RB")) {
                configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-1 - Rectangular Form B");
            } else if (tf.PartNumberID.Contains("4235p1_BSI_KEYS_RC")) {
                configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-1 - Rectangular Form C");
            } else if (tf.PartNumberID.Contains("4235p1_BSI_KEYS_SA")) {
                configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-1 - Square Form A");
            } else if (tf.PartNumberID.Contains("4235p1_BSI_KEYS_SB")) {
                configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-1 - Square Form B");
            } else if (tf.PartNumberID.Contains("4235p1_BSI_KEYS_SC")) {
                configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-1 - Square Form C");
            } else if (tf.PartNumberID.Contains("4235p2_BSI_KEYS_WFLAT")) {
                configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-2 - Flat Bottom");
            } else if (tf.PartNumberID.Contains("4235p2_BSI_KEYS_WFULL")) {
                configString = oldConfigStr.Replace("BS 4235-1", "BS 4235-2 - Full Radius");
            } else if (tf.PartNumberID.Contains("HNUT28673_BSI_NUTS_PN")) {
                // Nut names lose their descriptive lead as a whole, so "Hexagon Nut ISO - 8673 -
                // M10 x 1 - A" becomes "BS EN 28673 - M10 x 1 - A". The searched text must match
                // the old name exactly, including "Thin" or "Flange" where present.
                configString = oldConfigStr.Replace("Hexagon Nut ISO - 8673", "BS EN 28673");
            } else if (tf.PartNumberID.Contains("HNUT28674_BSI_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Nut ISO - 8674", "BS EN 28674");
            } else if (tf.PartNumberID.Contains("HNUT28675_BSI_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Nut ISO - 8675", "BS EN 28675");

            } else if (tf.PartNumberID.Contains("HNUT4161_BSI_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Flange Nut ISO - 4161", "BS EN ISO - 4161");
            } else if (tf.PartNumberID.Contains("HNUT24034_BSI_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Nut ISO - 4034", "BS EN 24034");
            } else if (tf.PartNumberID.Contains("HNUT24032_BSI_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Nut ISO - 4032", "BS EN 24032");
            } else if (tf.PartNumberID.Contains("HNUT24033_BSI_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Nut ISO - 4033", "BS EN 24033");
            } else if (tf.PartNumberID.Contains("HNUT24035_BSI_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Thin Nut ISO - 4035", "BS EN 24035");
            } else if (tf.PartNumberID.Contains("HNUT24036_BSI_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Nut ISO - 4036", "BS EN 24036");
            } else if (tf.PartNumberID.Contains("CLEVIS22341_ISO_PINS_PN")) {
                if (g1.ItemValue("20").Equals("No Hole")) {
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2341 - B", "BS EN 22341 - A");
                } else {
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2341 - B", "BS EN 22341 - B");
                }

                string gridValuesToSet = "BS EN 22341";
                if (string.IsNullOrEmpty(g1.ItemValue("130"))) {
                    g1.Value.Add("130", gridValuesToSet);
                }
            } else if (tf.PartNumberID.Contains("CLEVIS22340_ISO_PINS_PN")) {
                if (g1.ItemValue("20").Equals("No Hole")) {
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2340 - B", "BS EN 22340 - A");
                } else {
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2340 - B", "BS EN 22340 - B");
                }

                string gridValuesToSet = "BS EN 22340";
                if (string.IsNullOrEmpty(g1.ItemValue("130"))) {
                    g1.Value.Add("130", gridValuesToSet);
                }
            } else if (tf.PartNumberID.Contains("PARALLEL28734_ISO_PINS_PN")) {
                // Pins and washers follow the nut pattern, swapping the descriptive lead for the
                // standard. "Parallel Pin ISO 8734 - 6 x 20 - A" becomes "BS EN ISO 8734 - 6 x 20
                // - A".
                configString = oldConfigStr.Replace("Parallel Pin ISO 8734", "BS EN ISO 8734");
            } else if (tf.PartNumberID.Contains("PARALLEL22338_ISO_PINS_PN")) {
                configString = oldConfigStr.Replace("Parallel Pin ISO 2338", "BS EN ISO 2338");
            } else if (tf.PartNumberID.Contains("SPRING213337_ISO_PINS_PN")) {
                configString = oldConfigStr.Replace("Spring Pin ISO 13337", "BS EN 13337");
            } else if (tf.PartNumberID.Contains("TAPER22339_ISO_PINS_PN")) {
                configString = oldConfigStr.Replace("Taper Pin ISO 2339", "BS EN 22339");
            } else if (tf.PartNumberID.Contains("FW28738_BSI_WASHERS_PN")) {
                configString = oldConfigStr.Replace("Washer ISO 8738", "BS EN 28738");

            } else if (tf.PartNumberID.Contains("STRUCTSTEEL_CISC_LANGLE_PN")) {
                // Angle profiles have no standard text to replace, so the standard is prefixed
                // instead; "ABCx10" becomes "CISC - ABCx10".
                string configToUse = oldConfigStr;

                configString = "CISC - " + configToUse;
            } else if (tf.PartNumberID.Contains("CFHCRSCREW7046_DIN_BS_PN")) {
                string iTemp = oldConfigStr.Replace("ISO 7046-1", "DIN EN ISO 7046-1");
                if (partUpdateNoConfigModification.ContainsKey("CFHCRSCREW7046_DIN_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("CRHCRSCREW7047_DIN_BS_PN")) {
                string iTemp = oldConfigStr.Replace("ISO 7047", "DIN EN ISO 7047");
                if (partUpdateNoConfigModification.ContainsKey("CRHCRSCREW7047_DIN_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }

            } else if (tf.PartNumberID.Contains("CFHCRSCREW7047_DIN_BS_PN")) {
                // Unlike the neighbouring DIN screw branches, this one does no "---" collapse, so
                // the dashes in the old name are kept.
                configString = oldConfigStr.Replace("ISO 7047", "DIN EN ISO 7047");
            } else if (tf.PartNumberID.Contains("PHCRSCREW7045_DIN_BS_PN")) {
                string iTemp = oldConfigStr.Replace("ISO 7045", "DIN EN ISO 7045");
                if (partUpdateNoConfigModification.ContainsKey("PHCRSCREW7045_DIN_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("HBOLT28765_DIN_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 8765", "DIN EN 28765");
            } else if (tf.PartNumberID.Contains("HBOLT28676_DIN_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 8676", "DIN EN 28676");
            } else if (tf.PartNumberID.Contains("HBOLT24014_DIN_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 4014", "DIN EN 24014");
            } else if (tf.PartNumberID.Contains("HBOLT24015_DIN_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 4015", "DIN EN 24015");
            } else if (tf.PartNumberID.Contains("HBOLT24016_DIN_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 4016", "DIN EN 24016");


            } else if (tf.PartNumberID.Contains("HBOLT24017_DIN_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 4017", "DIN EN 24017");
            } else if (tf.PartNumberID.Contains("HBOLT24018_DIN_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 4018", "DIN EN 24018");
            } else if (tf.PartNumberID.Contains("SCHSCREW10642_DIN_BS_PN")) {
                // These DIN socket screws get "EN ISO" rather than "DIN EN ISO", in line with
                // their table entries.
                string iTemp = oldConfigStr.Replace("ISO 10642", "EN ISO 10642");
                if (partUpdateNoConfigModification.ContainsKey("SCHSCREW10642_DIN_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SHCSCREW4762_DIN_BS_PN")) {

                string iTemp = oldConfigStr.Replace("ISO 4762", "EN ISO 4762");
                if (partUpdateNoConfigModification.ContainsKey("SHCSCREW4762_DIN_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SS27434_DIN_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 7434", "DIN EN 27434");
            } else if (tf.PartNumberID.Contains("SS27436_DIN_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 7436", "DIN EN 27436");
            } else if (tf.PartNumberID.Contains("SS27435_DIN_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 7435", "DIN EN 27435");
            } else if (tf.PartNumberID.Contains("SS24766_DIN_BS_PN")) {
                configString = oldConfigStr.Replace("ISO 4766", "DIN EN 24766");
            } else if (tf.PartNumberID.Contains("CSRHSCREW2010_DIN_BS_PN")) {

                string iTemp = oldConfigStr.Replace("ISO 2010", "DIN EN ISO 2010");

                if (partUpdateNoConfigModification.ContainsKey("CSRHSCREW2010_DIN_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SLCHSCREW1207_DIN_BS_PN")) {
                string iTemp = oldConfigStr.Replace("ISO 1207", "DIN EN ISO 1207");
                if (partUpdateNoConfigModification.ContainsKey("SLCHSCREW1207_DIN_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SCHFSCREW2009_DIN_BS_PN")) {
                string iTemp = oldConfigStr.Replace("ISO 2009", "DIN EN ISO 2009");

                if (partUpdateNoConfigModification.ContainsKey("SCHFSCREW2009_DIN_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SLPHSCREW1580_DIN_BS_PN")) {
                string iTemp = oldConfigStr.Replace("ISO 1580", "DIN EN ISO 1580");
                if (partUpdateNoConfigModification.ContainsKey("SLPHSCREW1580_DIN_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("CLEVIS22341_DIN_PINS_PN")) {
                if (g1.ItemValue("20").Equals("No Hole")) {
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2341 - B", "DIN EN 22341 - A");
                } else {
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2341 - B", "DIN EN 22341 - B");
                }


                string gridValuesToSet = "DIN EN 22341";
                if (string.IsNullOrEmpty(g1.ItemValue("130"))) {
                    g1.Value.Add("130", gridValuesToSet);
                }
            } else if (tf.PartNumberID.Contains("CLEVIS22340_DIN_PINS_PN")) {
                if (g1.ItemValue("20").Equals("No Hole")) {
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2340 - B", "DIN EN 22340 - A");
                } else {
                    configString = oldConfigStr.Replace("Clevis Pin ISO 2340 - B", "DIN EN 22340 - B");
                }


                string gridValuesToSet = "DIN EN 22340";
                if (string.IsNullOrEmpty(g1.ItemValue("130"))) {
                    g1.Value.Add("130", gridValuesToSet);
                }
            } else if (tf.PartNumberID.Contains("PARALLEL28734_DIN_PINS_PN")) {
                configString = oldConfigStr.Replace("Parallel Pin ISO 8734", "DIN EN 28734");
            } else if (tf.PartNumberID.Contains("SPRING28752_DIN_PINS_PN")) {
                configString = oldConfigStr.Replace("Spring Pin ISO 8752", "DIN EN 28752");
            } else if (tf.PartNumberID.Contains("SPRING213337_DIN_PINS_PN")) {
                configString = oldConfigStr.Replace("Spring Pin ISO 13337", "DIN EN 13337");
            } else if (tf.PartNumberID.Contains("TAPER22339_DIN_PINS_PN")) {
                configString = oldConfigStr.Replace("Taper Pin ISO 2339", "DIN EN 22339");
            } else if (tf.PartNumberID.Contains("STRUCTSTEEL_DIN_LANGLE_PN")) {
                string configToUse = oldConfigStr;

                // Same prefix approach as the CISC angle branch: "ABCx10" becomes "DIN 10056-1 -
                // ABCx10".
                configString = "DIN 10056-1 - " + configToUse;
            } else if (tf.PartNumberID.Contains("FW28738_DIN_WASHERS_PN")) {
                configString = oldConfigStr.Replace("Washer ISO 8738", "DIN EN 28738");
            } else if (tf.PartNumberID.Contains("CFHCRSCREW7046_ISO_BS_PN")) {
                // For the ISO screw parts, the replacement text equals the searched text, or there
                // is no replacement at all. Only the "---" to "-" collapse can change these names.
                string iTemp = oldConfigStr.Replace("ISO 7046-1", "ISO 7046-1");
                if (partUpdateNoConfigModification.ContainsKey("CFHCRSCREW7046_ISO_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("CRHCRSCREW7047_ISO_BS_PN")) {
                string iTemp = oldConfigStr.Replace("ISO 7047", "ISO 7047");
                if (partUpdateNoConfigModification.ContainsKey("CRHCRSCREW7047_ISO_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("PHCRSCREW7045_ISO_BS_PN")) {
                string iTemp = oldConfigStr.Replace("ISO 7045", "ISO 7045");

                if (partUpdateNoConfigModification.ContainsKey("PHCRSCREW7045_ISO_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SBHSCREW7380_ISO_BS_PN")) {

                string iTemp = oldConfigStr;

                if (partUpdateNoConfigModification.ContainsKey("SBHSCREW7380_ISO_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SCHSCREW10642_ISO_BS_PN")) {

                string iTemp = oldConfigStr;

                if (partUpdateNoConfigModification.ContainsKey("SCHSCREW10642_ISO_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SHCSCREW4762_ISO_BS_PN")) {

                string iTemp = oldConfigStr;

                if (partUpdateNoConfigModification.ContainsKey("SHCSCREW4762_ISO_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("CSRHSCREW2010_ISO_BS_PN")) {

                string iTemp = oldConfigStr;

                if (partUpdateNoConfigModification.ContainsKey("CSRHSCREW2010_ISO_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SLCHSCREW1207_ISO_BS_PN")) {

                string iTemp = oldConfigStr;

                if (partUpdateNoConfigModification.ContainsKey("SLCHSCREW1207_ISO_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }

            } else if (tf.PartNumberID.Contains("SCHFSCREW2009_ISO_BS_PN")) {
                string iTemp = oldConfigStr;

                if (partUpdateNoConfigModification.ContainsKey("SCHFSCREW2009_ISO_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("SLPHSCREW1580_ISO_BS_PN")) {

                string iTemp = oldConfigStr;

                if (partUpdateNoConfigModification.ContainsKey("SLPHSCREW1580_ISO_BS_PN")) {
                    configString = iTemp;
                } else {
                    configString = iTemp.Replace("---", "-");
                }
            } else if (tf.PartNumberID.Contains("HNUT8673_ISO_NUTS_PN")) {
                // ISO nuts, pins and washers keep their standard but lose the descriptive lead.
                // "Hexagon Nut ISO - 8673 - M10" becomes "ISO - 8673 - M10".
                configString = oldConfigStr.Replace("Hexagon Nut ISO - 8673", "ISO - 8673");
            } else if (tf.PartNumberID.Contains("HNUT8674_ISO_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Nut ISO - 8674", "ISO - 8674");
            } else if (tf.PartNumberID.Contains("HNUT8675_ISO_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Nut ISO - 8675", "ISO - 8675");


            } else if (tf.PartNumberID.Contains("HNUT4161_ISO_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Flange Nut ISO - 4161", "ISO - 4161");



            } else if (tf.PartNumberID.Contains("HNUT4034_ISO_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Nut ISO - 4034", "ISO - 4034");
            } else if (tf.PartNumberID.Contains("HNUT4032_ISO_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Nut ISO - 4032", "ISO - 4032");
            } else if (tf.PartNumberID.Contains("HNUT4033_ISO_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Nut ISO - 4033", "ISO - 4033");
            } else if (tf.PartNumberID.Contains("HNUT4035_ISO_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Thin Nut ISO - 4035", "ISO - 4035");
            } else if (tf.PartNumberID.Contains("HNUT4036_ISO_NUTS_PN")) {
                configString = oldConfigStr.Replace("Hexagon Nut ISO - 4036", "ISO - 4036");
            } else if (tf.PartNumberID.Contains("PARALLEL8734_ISO_PINS_PN")) {
                configString = oldConfigStr.Replace("Parallel Pin ISO 8734", "ISO 8734");
            } else if (tf.PartNumberID.Contains("PARALLEL2338_ISO_PINS_PN")) {
                configString = oldConfigStr.Replace("Parallel Pin ISO 2338", "ISO 2338");
            } else if (tf.PartNumberID.Contains("SPRING8752_ISO_PINS_PN")) {
                configString = oldConfigStr.Replace("Spring Pin ISO 8752", "ISO 8752");
            } else if (tf.PartNumberID.Contains("SPRING13337_ISO_PINS_PN")) {
                configString = oldConfigStr.Replace("Spring Pin ISO 13337", "ISO 13337");
            } else if (tf.PartNumberID.Contains("TAPER2339_ISO_PINS_PN")) {
                configString = oldConfigStr.Replace("Taper Pin ISO 2339", "ISO 2339");
            } else if (tf.PartNumberID.Contains("FW8738_ISO_WASHERS_PN")) {
                configString = oldConfigStr.Replace("Washer ISO 8738", "ISO 8738");

            } else if (tf.PartNumberID.Contains("Unistrut_Aluminum_P1001_PN")) {
                // Every "P1000 EA" in the name becomes "P1001 EA", matching the Designatio rename
                // queued in iProcessToolboxFile for this part.
                configString = oldConfigStr.Replace("P1000 EA", "P1001 EA");

            } else if (tf.PartNumberID.Contains("Unistrut_Pierced_Channels_P1000 H3_PN")) {
                configString = oldConfigStr.Replace("P5500 T", "P1000 H3");
            }
            else {
                // Unlisted IDs keep the name as is. The caller then writes the unchanged name back
                // into grid item 999 and cfg_name.
                configString = oldConfigStr;
            }
            return configString;
        }

        /// <summary>
        /// Walks the library tree depth-first in child order. Directories recurse and files go to
        /// iProcessToolboxFile; any other item kind is skipped, and a node whose Children is null
        /// contributes nothing. tuf1801 is the single update file created in ProcessUpdate, shared
        /// by the whole walk.
        /// </summary>
        private void iProcessToolboxFiles(
          sldtoolboxdata.ToolboxItemBase tib,
          ToolboxUpdateFile tuf1801,
          ToolboxUpdateManager updateManager) {

            if (tib.Children != null) {
                foreach (sldtoolboxdata.ToolboxItemBase tic in tib.Children) {
                    // A directory is fully processed before its later siblings, so changes are
                    // queued in tree order.
                    if (tic is sldtoolboxdata.ToolboxDirectory) {
                        iProcessToolboxFiles(tic, tuf1801, updateManager);
                    } else if (tic is sldtoolboxdata.ToolboxFile) {
                        iProcessToolboxFile(tic as sldtoolboxdata.ToolboxFile, tuf1801, updateManager);
                    }
                }
            }
        }

        #region Part Standards

        /// <summary>
        /// Fills the conversion table. Each key is a normalized part number ID, and each value
        /// keeps that ID with its old and new config templates. Dictionary.Add throws on a repeated
        /// key, so each ID may appear only once. Only the new template is written into files, as
        /// the ValueList of grid item 999. The name rewrites in createNewConfigString are separate
        /// string replacements, so they must be kept in step with these templates by hand.
        /// </summary>
        protected void initializepartStandardData() {

            PartInNeedUpdate = new Dictionary<string, partDuplicateConfigData>();

            // Templates mix <GridN> placeholders, bracketed names such as [SIZE] and, for clevis
            // pins, $IF$...$ENDIF$ sections, all stored verbatim. For the screws, old and new
            // differ only in the standard prefix and in "---" becoming "-".
            PartInNeedUpdate.Add("CFHCRSCREW7046_BSI_BS_PN",
                new partDuplicateConfigData("CFHCRSCREW7046_BSI_BS_PN",
                "{ISO 7046-1 - <Grid1> x <Grid10> - <Grid20> --- <Grid30><Grid33>}",
                "{BS EN ISO 7046-1 - <Grid1> x <Grid10> - <Grid20> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("CRHCRSCREW7047_BSI_BS_PN",
                new partDuplicateConfigData("CRHCRSCREW7047_BSI_BS_PN",
                "{ISO 7047 - <Grid1> x <Grid10> - <Grid20> --- <Grid30><Grid33>}",
                "{BS EN ISO 7047 - <Grid1> x <Grid10> - <Grid20> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("PHCRSCREW7045_BSI_BS_PN",
                new partDuplicateConfigData("PHCRSCREW7045_BSI_BS_PN",
                "{ISO 7045 - <Grid1> x <Grid10> - <Grid20> --- <Grid30><Grid33>}",
                "{BS EN ISO 7045 - <Grid1> x <Grid10> - <Grid20> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("HBOLT8765_BSI_BS_PN",
                new partDuplicateConfigData("HBOLT8765_BSI_BS_PN",
                "{ISO 8765 - <Grid1> x <Grid10> x <Grid20>-<Grid800>}",
                "{BS EN 28765 - <Grid1> x <Grid10> x <Grid20>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT8676_BSI_BS_PN",
                new partDuplicateConfigData("HBOLT8676_BSI_BS_PN",
                "{ISO 8676 - <Grid1> x <Grid10>-<Grid800>}",
                "{BS EN 28676 - <Grid1> x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT4014_BSI_BS_PN",
                new partDuplicateConfigData("HBOLT4014_BSI_BS_PN",
                "{ISO 4014 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}",
                "{BS EN 24014 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT4015_BSI_BS_PN",
                new partDuplicateConfigData("HBOLT4015_BSI_BS_PN",
                "{ISO 4015 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}",
                "{BS EN 24015 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT4016_BSI_BS_PN",
                new partDuplicateConfigData("HBOLT4016_BSI_BS_PN",
                "{ISO 4016 - [SIZE] x <Grid20> x <Grid30>-<Grid140><Grid800>}",
                "{BS EN 24016 - [SIZE] x <Grid20> x <Grid30>-<Grid140><Grid800>}"));

            PartInNeedUpdate.Add("HFLBOLT4162_BSI_BS_PN",
                new partDuplicateConfigData("HFLBOLT4162_BSI_BS_PN",
                "{ISO 4162 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}",
                "{BS EN ISO 4162 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT4017_BSI_BS_PN",
                new partDuplicateConfigData("HBOLT4017_BSI_BS_PN",
                "{ISO 4017 - [SIZE] x <Grid10>-<Grid800>}",
                "{BS EN 24017 - [SIZE] x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT4018_BSI_BS_PN",
                new partDuplicateConfigData("HBOLT4018_BSI_BS_PN",
                "{ISO 4018 - [SIZE] x <Grid20>-<Grid130><Grid800>}",
                "{BS EN 24018 - [SIZE] x <Grid20>-<Grid130><Grid800>}"));

            PartInNeedUpdate.Add("SBHSCREW7380_BSI_BS_PN",
                new partDuplicateConfigData("SBHSCREW7380_BSI_BS_PN",
                "{ISO 7380 - <Grid1> x <Grid10> --- <Grid10><Grid33>}",
                "{BS EN ISO 7380 - <Grid1> x <Grid10> - <Grid10><Grid33>}"));

            PartInNeedUpdate.Add("SCHSCREW10642_BSI_BS_PN",
                new partDuplicateConfigData("SCHSCREW10642_BSI_BS_PN",
                "{ISO 10642 - <Grid1> x <Grid10> --- <Grid20><Grid33>}",
                "{BS EN ISO 10642 - <Grid1> x <Grid10> - <Grid20><Grid33>}"));

            PartInNeedUpdate.Add("SHCSCREW4762_BSI_BS_PN",
                new partDuplicateConfigData("SHCSCREW4762_BSI_BS_PN",
                "{ISO 4762 M<Grid35> x <Grid10> --- <Grid30><Grid33>}",
                "{BS EN ISO 4762 M<Grid35> x <Grid10> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("SS27434_BSI_BS_PN",
                new partDuplicateConfigData("SS27434_BSI_BS_PN",
                "{ISO 7434 - [SIZE] x <Grid10>-<Grid800>}",
                "{BS EN 27434 - [SIZE] x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("SS27436_BSI_BS_PN",
                new partDuplicateConfigData("SS27436_BSI_BS_PN",
                "{ISO 7436 - [SIZE] x <Grid10>-<Grid800>}",
                "{BS EN 27436 - [SIZE] x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("SS27435_BSI_BS_PN",
                new partDuplicateConfigData("SS27435_BSI_BS_PN",
                "{ISO 7435 - [SIZE] x <Grid10>-<Grid800>}",
                "{BS EN 27435 - [SIZE] x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("SS42766_BSI_BS_PN",
                new partDuplicateConfigData("SS42766_BSI_BS_PN",
                "{ISO 4766 - [SIZE] x <Grid10>-<Grid800>}",
                "{BS EN 24766 - [SIZE] x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("CSRHSCREW2010_BSI_BS_PN",
                new partDuplicateConfigData("CSRHSCREW2010_BSI_BS_PN",
                "{ISO 2010 - <Grid1> x <Grid10> --- <Grid30><Grid33>}",
                "{BS EN ISO 2010 - <Grid1> x <Grid10> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("SLCHSCREW1207_BSI_BS_PN",
                new partDuplicateConfigData("SLCHSCREW1207_BSI_BS_PN",
                "{ISO 1207 - <Grid1> x <Grid10> --- <Grid30><Grid33>}",
                "{BS EN ISO 1207 - <Grid1> x <Grid10> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("SCHFSCREW2009_BSI_BS_PN",
                new partDuplicateConfigData("SCHFSCREW2009_BSI_BS_PN",
                "{ISO 2009 - <Grid1> x <Grid10> --- <Grid30><Grid33>}",
                "{BS EN ISO 2009 - <Grid1> x <Grid10> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("SLPHSCREW1580_BSI_BS_PN",
                new partDuplicateConfigData("SLPHSCREW1580_BSI_BS_PN",
                "{ISO 1580 - <Grid1> x <Grid10> --- <Grid30><Grid33>}",
                "{BS EN ISO 1580 - <Grid1> x <Grid10> - <Grid30><Grid33>}"));

            // The six 4235-1 key entries share one old template and differ only in the form text
            // of the new one. The two 4235-2 entries start from the same 4235-1 text.
            PartInNeedUpdate.Add("4235p1_BSI_KEYS_RA",
                new partDuplicateConfigData("4235p1_BSI_KEYS_RA",
                "{BS 4235-1 - [SIZE] x <grid10>}",
                "{BS 4235-1 - Rectangular Form A - [SIZE] x <grid10>}"));

            PartInNeedUpdate.Add("4235p1_BSI_KEYS_RB",
                new partDuplicateConfigData("4235p1_BSI_KEYS_RB",
                "{BS 4235-1 - [SIZE] x <grid10>}",
                "{BS 4235-1 - Rectangular Form B - [SIZE] x <grid10>}"));

            PartInNeedUpdate.Add("4235p1_BSI_KEYS_RC",
                new partDuplicateConfigData("4235p1_BSI_KEYS_RC",
                "{BS 4235-1 - [SIZE] x <grid10>}",
                "{BS 4235-1 - Rectangular Form C - [SIZE] x <grid10>}"));

            PartInNeedUpdate.Add("4235p1_BSI_KEYS_SA",
                new partDuplicateConfigData("4235p1_BSI_KEYS_SA",
                "{BS 4235-1 - [SIZE] x <grid10>}",
                "{BS 4235-1 - Square Form A - [SIZE] x <grid10>}"));

            PartInNeedUpdate.Add("4235p1_BSI_KEYS_SB",
                new partDuplicateConfigData("4235p1_BSI_KEYS_SB",
                "{BS 4235-1 - [SIZE] x <grid10>}",
                "{BS 4235-1 - Square Form B - [SIZE] x <grid10>}"));

            PartInNeedUpdate.Add("4235p1_BSI_KEYS_SC",
                new partDuplicateConfigData("4235p1_BSI_KEYS_SC",
                "{BS 4235-1 - [SIZE] x <grid10>}",
                "{BS 4235-1 - Square Form C - [SIZE] x <grid10>}"));

            PartInNeedUpdate.Add("4235p2_BSI_KEYS_WFLAT",
                new partDuplicateConfigData("4235p2_BSI_KEYS_WFLAT",
                "{BS 4235-1 - [SIZE] x <grid30>}",
                "{BS 4235-2 - Flat Bottom - [SIZE] x <grid30>}"));

            PartInNeedUpdate.Add("4235p2_BSI_KEYS_WFULL",
                new partDuplicateConfigData("4235p2_BSI_KEYS_WFULL",
                "{BS 4235-1 - [SIZE] x <grid30>}",
                "{BS 4235-2 - Full Radius - [SIZE] x <grid30>}"));

            PartInNeedUpdate.Add("HNUT28673_BSI_NUTS_PN",
                new partDuplicateConfigData("HNUT28673_BSI_NUTS_PN",
                "{Hexagon Nut ISO - 8673 - [Size] x [Pitch] - <Grid70> - <Grid80>}",
                "{BS EN 28673 - [Size] x [Pitch] - <Grid70> - <Grid80>}"));

            PartInNeedUpdate.Add("HNUT28674_BSI_NUTS_PN",
                new partDuplicateConfigData("HNUT28674_BSI_NUTS_PN",
                "{Hexagon Nut ISO - 8674 - [Size] x [Pitch] - <Grid70> - <Grid80>}",
                "{BS EN 28674 - [Size] x [Pitch] - <Grid70> - <Grid80>}"));

            PartInNeedUpdate.Add("HNUT28675_BSI_NUTS_PN",
                new partDuplicateConfigData("HNUT28675_BSI_NUTS_PN",
                "{Hexagon Nut ISO - 8675 - [Size] x [Pitch] - <Grid70>}",
                "{BS EN 28675 - [Size] x [Pitch] - <Grid70>}"));

            PartInNeedUpdate.Add("HNUT4161_BSI_NUTS_PN",
                new partDuplicateConfigData("HNUT4161_BSI_NUTS_PN",
                "{Hexagon Flange Nut ISO - 4161 - [Size] - <Grid70>}",
                "{BS EN ISO - 4161 - [Size] - <Grid70>}"));

            PartInNeedUpdate.Add("HNUT24034_BSI_NUTS_PN",
                new partDuplicateConfigData("HNUT24034_BSI_NUTS_PN",
                "{Hexagon Nut ISO - 4034 - [Size] - <Grid70>}",
                "{BS EN 24034 - [Size] - <Grid70>}"));

            PartInNeedUpdate.Add("HNUT24032_BSI_NUTS_PN",
                new partDuplicateConfigData("HNUT24032_BSI_NUTS_PN",
                "{Hexagon Nut ISO - 4032 - [Size] - <Grid70> - <Grid80>}",
                "{BS EN 24032 - [Size] - <Grid70> - <Grid80>}"));

            PartInNeedUpdate.Add("HNUT24033_BSI_NUTS_PN",
                new partDuplicateConfigData("HNUT24033_BSI_NUTS_PN",
                "{Hexagon Nut ISO - 4033 - [Size] - <Grid70> - <Grid80>}",
                "{BS EN 24033 - [Size] - <Grid70> - <Grid80>}"));

            PartInNeedUpdate.Add("HNUT24035_BSI_NUTS_PN",
                new partDuplicateConfigData("HNUT24035_BSI_NUTS_PN",
                "{Hexagon Thin Nut ISO - 4035 - [Size] - <Grid70>}",
                "{BS EN 24035 - [SIZE] - <Grid70>}"));

            PartInNeedUpdate.Add("HNUT24036_BSI_NUTS_PN",
                new partDuplicateConfigData("HNUT24036_BSI_NUTS_PN",
                "{Hexagon Nut ISO - 4036 - [Size] - <Grid70>}",
                "{BS EN 24036 - [Size] - <Grid70>}"));

            // The clevis templates begin with a <GRID130> placeholder. iProcessToolboxFile adds
            // that grid item as a hidden config row, and createNewConfigString fills it into row
            // grid values when it is empty.
            PartInNeedUpdate.Add("CLEVIS22341_ISO_PINS_PN",
                                     new partDuplicateConfigData("CLEVIS22341_ISO_PINS_PN",
                                     "{Clevis Pin ISO 2341 - B - [Size] x <Grid10>$IF$<Grid20> = Hole : x [Hole_dia]$ENDIF$ - St}",
                                     "{<GRID130> $IF$<Grid20> = Hole : - B$ENDIF$ $IF$<Grid20> = No Hole : - A$ENDIF$ - [Size] x <Grid10>$IF$<Grid20> = Hole : x [Hole_dia]$ENDIF$ - St}"));

            PartInNeedUpdate.Add("CLEVIS22340_ISO_PINS_PN",
                                     new partDuplicateConfigData("CLEVIS22340_ISO_PINS_PN",
                                     "{Clevis Pin ISO 2340 - B - [Size] x <Grid10>$IF$<Grid20> = Hole : x [Hole_dia]$ENDIF$ - St}",
                                     "{<GRID130> $IF$<Grid20> = Hole : - B$ENDIF$ $IF$<Grid20> = No Hole : - A$ENDIF$ - [Size] x <Grid10>$IF$<Grid20> = Hole : x [Hole_dia]$ENDIF$ - St}"));

            PartInNeedUpdate.Add("PARALLEL28734_ISO_PINS_PN",
                                     new partDuplicateConfigData("PARALLEL28734_ISO_PINS_PN",
                                     "{Parallel Pin ISO 8734 - [DIAMETER] x <Grid10> - <Grid30>}",
                                     "{BS EN ISO 8734 - [DIAMETER] x <Grid10> - <Grid30>}"));

            PartInNeedUpdate.Add("PARALLEL22338_ISO_PINS_PN",
                               new partDuplicateConfigData("PARALLEL22338_ISO_PINS_PN",
                               "{Parallel Pin ISO 2338 - [DIAMETER] <Grid20> x <Grid10> - <Grid40>}",
                               "{BS EN ISO 2338 - [DIAMETER] <Grid20> x <Grid10> - <Grid40>}"));

            PartInNeedUpdate.Add("SPRING213337_ISO_PINS_PN",
                                     new partDuplicateConfigData("SPRING213337_ISO_PINS_PN",
                                     "{Spring Pin ISO 13337 - <Grid50> x <Grid10><Grid25> - <Grid40>}",
                                     "{BS EN 13337 - <Grid50> x <Grid10><Grid25> - <Grid40>}"));

            PartInNeedUpdate.Add("TAPER22339_ISO_PINS_PN",
                                     new partDuplicateConfigData("TAPER22339_ISO_PINS_PN",
                                     "{Taper Pin ISO 2339 - <Grid30> - [DIAMETER] x <Grid10> - St}",
                                     "{BS EN 22339 - <Grid30> - [DIAMETER] x <Grid10> - St}"));


            PartInNeedUpdate.Add("FW28738_BSI_WASHERS_PN",
                                     new partDuplicateConfigData("FW28738_BSI_WASHERS_PN",
                                     "{Washer ISO 8738 - [SIZE]}",
                                     "{BS EN 28738 - [SIZE]}"));

            // The angle entry only prepends "CISC - ", the same change createNewConfigString
            // applies to stored names.
            PartInNeedUpdate.Add("STRUCTSTEEL_CISC_LANGLE_PN",
                                     new partDuplicateConfigData("STRUCTSTEEL_CISC_LANGLE_PN",
                                     "{[DESIGNATIO]x<Grid10>}",
                                     "{CISC - [DESIGNATIO]x<Grid10>}"));

            // The DIN entries mirror the BSI ones with a "DIN EN" prefix, and their old templates
            // match their BSI counterparts. The same stored name therefore converts differently
            // depending only on the key the file maps to.
            PartInNeedUpdate.Add("CFHCRSCREW7046_DIN_BS_PN", new partDuplicateConfigData("CFHCRSCREW7046_DIN_BS_PN",
                "{ISO 7046-1 - <Grid1> x <Grid10> - <Grid20> --- <Grid30><Grid33>}",
                "{DIN EN ISO 7046-1 - <Grid1> x <Grid10> - <Grid20> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("CRHCRSCREW7047_DIN_BS_PN", new partDuplicateConfigData("CRHCRSCREW7047_DIN_BS_PN",
                "{ISO 7047 - <Grid1> x <Grid10> - <Grid20> --- <Grid30><Grid33>}",
                "{DIN EN ISO 7047 - <Grid1> x <Grid10> - <Grid20> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("PHCRSCREW7045_DIN_BS_PN", new partDuplicateConfigData("PHCRSCREW7045_DIN_BS_PN",
                "{ISO 7045 - <Grid1> x <Grid10> - <Grid20> --- <Grid30><Grid33>}",
                "{DIN EN ISO 7045 - <Grid1> x <Grid10> - <Grid20> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("HBOLT28765_DIN_BS_PN", new partDuplicateConfigData("HBOLT28765_DIN_BS_PN",
                "{ISO 8765 - <Grid1> x <Grid10> x <Grid20>-<Grid800>}",
                "{DIN EN 28765 - <Grid1> x <Grid10> x <Grid20>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT28676_DIN_BS_PN", new partDuplicateConfigData("HBOLT28676_DIN_BS_PN",
                "{ISO 8676 - <Grid1> x <Grid10>-<Grid800>}",
                "{DIN EN 28676 - <Grid1> x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT24014_DIN_BS_PN", new partDuplicateConfigData("HBOLT24014_DIN_BS_PN",
                "{ISO 4014 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}",
                "{DIN EN 24014 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT24015_DIN_BS_PN", new partDuplicateConfigData("HBOLT24015_DIN_BS_PN",
                "{ISO 4015 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}",
                "{DIN EN 24015 - [SIZE] x <Grid10> x <Grid20>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT24016_DIN_BS_PN", new partDuplicateConfigData("HBOLT24016_DIN_BS_PN",
                "{ISO 4016 - [SIZE] x <Grid20> x <Grid30>-<Grid140><Grid800>}",
                "{DIN EN 24016 - [SIZE] x <Grid20> x <Grid30>-<Grid140><Grid800>}"));

            PartInNeedUpdate.Add("HBOLT24017_DIN_BS_PN", new partDuplicateConfigData("HBOLT24017_DIN_BS_PN",
                "{ISO 4017 - [SIZE] x <Grid10>-<Grid800>}",
                "{DIN EN 24017 - [SIZE] x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("HBOLT24018_DIN_BS_PN", new partDuplicateConfigData("HBOLT24018_DIN_BS_PN",
                "{ISO 4018 - [SIZE] x <Grid20>-<Grid130><Grid800>}",
                "{DIN EN 24018 - [SIZE] x <Grid20>-<Grid130><Grid800>}"));

            PartInNeedUpdate.Add("SCHSCREW10642_DIN_BS_PN", new partDuplicateConfigData("SCHSCREW10642_DIN_BS_PN",
                "{ISO 10642 - <Grid1> x <Grid10> --- <Grid20><Grid33>}",
                "{EN ISO 10642 - <Grid1> x <Grid10> - <Grid20><Grid33>}"));

            // This entry uses [size_desig] where the BSI counterpart uses M<Grid35>. Old and new
            // still differ only in the "EN " prefix and the dash.
            PartInNeedUpdate.Add("SHCSCREW4762_DIN_BS_PN", new partDuplicateConfigData("SHCSCREW4762_DIN_BS_PN",
                "{ISO 4762 [size_desig] x <Grid10> --- <Grid30><Grid33>}",
                "{EN ISO 4762 [size_desig] x <Grid10> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("SS27434_DIN_BS_PN", new partDuplicateConfigData("SS27434_DIN_BS_PN",
                "{ISO 7434 - [SIZE] x <Grid10>-<Grid800>}",
                "{DIN EN 27434 - [SIZE] x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("SS27436_DIN_BS_PN", new partDuplicateConfigData("SS27436_DIN_BS_PN",
                "{ISO 7436 - [SIZE] x <Grid10>-<Grid800>}",
                "{DIN EN 27436 - [SIZE] x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("SS27435_DIN_BS_PN", new partDuplicateConfigData("SS27435_DIN_BS_PN",
                "{ISO 7435 - [SIZE] x <Grid10>-<Grid800>}",
                "{DIN EN 27435 - [SIZE] x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("SS24766_DIN_BS_PN", new partDuplicateConfigData("SS24766_DIN_BS_PN",
                "{ISO 4766 - [SIZE] x <Grid10>-<Grid800>}",
                "{DIN EN 24766 - [SIZE] x <Grid10>-<Grid800>}"));

            PartInNeedUpdate.Add("CSRHSCREW2010_DIN_BS_PN", new partDuplicateConfigData("CSRHSCREW2010_DIN_BS_PN",
                "{ISO 2010 - <Grid1> x <Grid10> --- <Grid30><Grid33>}",
                "{DIN EN ISO 2010 - <Grid1> x <Grid10> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("SLCHSCREW1207_DIN_BS_PN", new partDuplicateConfigData("SLCHSCREW1207_DIN_BS_PN",
                "{ISO 1207 - <Grid1> x <Grid10> --- <Grid30><Grid33>}",
                "{DIN EN ISO 1207 - <Grid1> x <Grid10> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("SCHFSCREW2009_DIN_BS_PN", new partDuplicateConfigData("SCHFSCREW2009_DIN_BS_PN",
                "{ISO 2009 - <Grid1> x <Grid10> --- <Grid30><Grid33>}",
                "{DIN EN ISO 2009 - <Grid1> x <Grid10> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("SLPHSCREW1580_DIN_BS_PN", new partDuplicateConfigData("SLPHSCREW1580_DIN_BS_PN",
                "{ISO 1580 - <Grid1> x <Grid10> --- <Grid30><Grid33>}",
                "{DIN EN ISO 1580 - <Grid1> x <Grid10> - <Grid30><Grid33>}"));

            PartInNeedUpdate.Add("CLEVIS22341_DIN_PINS_PN",
                new partDuplicateConfigData("CLEVIS22341_DIN_PINS_PN",
                "{Clevis Pin ISO 2341 - B - [Size] x <Grid10>$IF$<Grid20> = Hole : x [Hole_dia]$ENDIF$ - St}",
                "{<GRID130> $IF$<Grid20> = Hole : - B$ENDIF$ $IF$<Grid20> = No Hole : - A$ENDIF$ - [Size] x <Grid10>$IF$<Grid20> = Hole : x [Hole_dia]$ENDIF$ - St}"));

            PartInNeedUpdate.Add("CLEVIS22340_DIN_PINS_PN",
                new partDuplicateConfigData("CLEVIS22340_DIN_PINS_PN",
                "{Clevis Pin ISO 2340 - B - [Size] x<Grid10>$IF$<Grid20> = Hole : x [Hole_dia]$ENDIF$ - St}",
                "{<GRID130> $IF$<Grid20> = Hole : - B$ENDIF$ $IF$<Grid20> = No Hole : - A$ENDIF$ - [Size] x<Grid10>$IF$<Grid20> = Hole : x [Hole_dia]$ENDIF$ - St}"));

        }
        #endregion
        #region GridExtraConfig
        /// <summary>
        /// Recreated empty on each ProcessUpdate, like the other two tables.
        /// </summary>
        protected void initializeNeedExtraConfigGrid() {
            partNeedExtraConfigGrid = new Dictionary<string, string>();
        }
        #endregion


        #region omit Grid for configuration

        /// <summary>
        /// With no entries, no override template applies. The new templates from PartInNeedUpdate
        /// are written, and "---" collapses to "-" in the screw names handled by
        /// createNewConfigString.
        /// </summary>
        protected void initializeUpdateNoConfigModification() {

            partUpdateNoConfigModification = new Dictionary<string, string>();

        }
        #endregion
    }

}

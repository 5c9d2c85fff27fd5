/*
 * Builds one version-1905 update file for the toolbox library under the "browser" folder.
 * ProcessUpdate fills the part-number lookup tables, initializes a ToolboxLibrary and walks its
 * directory tree depth-first, giving each file to iProcessToolboxFile. For each file whose part
 * number matches a washer entry, it queues three updates: a config-row edit, a new MainData column
 * "Nominal_size", and per-size values copied from the alternate washer table. The lookup
 * dictionaries are not serialized and are rebuilt at the start of each ProcessUpdate, so they must
 * be filled before any file is processed. The update file is saved and registered with the manager
 * only when at least one update was queued.
 */
using System;
using System.Collections.Generic;
using System.Data;
using sldtoolboxdata;

namespace ralrovik
{
    /// <summary>
    /// This update is for 1904 update in series.
    /// </summary>
    [System.Serializable]
    internal class ConvertToVer1904 : ToolboxUpdate
    {
        /// <summary>
        /// Set by the constructor by appending "browser\\" with no separator inserted, so the given
        /// folder needs its own trailing separator; for example "tb\\" becomes "tb\\browser\\".
        /// </summary>
        private string iToolboxFolder;

        /// <summary>
        /// Maps a part number to washer data, from which the old grid item number and table name
        /// are read. It is null until initializeNeedWasherUpdate runs, including after
        /// deserialization.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, partWasherData> partUpdateWasherData;

        /// <summary>
        /// Not serialized; recreated empty at the start of each ProcessUpdate.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, partPitchData> partUpdateWasherTitleData;

        //for solidworks downward compatibility
        [NonSerialized]
        private Dictionary<string,string> partUpdateNoConfigModification;
        
        /// <summary>
        /// Only stores the folder path; the dictionaries stay null until ProcessUpdate fills them.
        /// </summary>
        public ConvertToVer1904(string sToolboxFolder) : base(string.Empty)
        {
            iToolboxFolder = sToolboxFolder + "browser\\";
        }

        /// <summary>
        /// update count only used for display see ToolboxUpdateManager -> UpdateCount getter
        /// </summary>
        public override int UpdateCount
        {
            get
            {
                // Returns 1 when the index file check fails and the library's file count when
                // Initialize succeeds. Otherwise it returns 0, and any exception also falls
                // through to that 0.
                try
                {
                    ToolboxLibrary tb = new ToolboxLibrary();
                    if (!tb.CheckIndexFile(iToolboxFolder))
                    return 1;
                if (tb.Initialize(iToolboxFolder) == ErrorEnums.eOk)
                        return tb.FileCount;
                }
                catch (System.Exception ex)
                {
                }
                return 0;
            }
        }

        public override bool ProcessUpdate( ToolboxUpdateManager updateManager)
        {
            // Collects every update queued while walking the tree; it is written out only at the
            // end.
            ToolboxUpdateFile tuf = new ToolboxUpdateFile();
            tuf.Version = 1905;
            tuf.Description = "Update";
            // These must run before iProcessToolboxFiles, because iProcessToolboxFile reads the
            // dictionaries on every file.
            initializeNeedWasherUpdate();
            initializeNeedWasherTitleUpdate();
            initializeUpdateNoConfigModification();
            
            ToolboxLibrary toolboxFiles = new ToolboxLibrary();
            ErrorEnums e = toolboxFiles.Initialize(iToolboxFolder);
            // On a failed initialize, the error is logged and false is returned without walking
            // any files.
            if (e != ErrorEnums.eOk)
            {
                this.LogError("Failed to initialize toolbox library, " + e.ToString());
                return false;
            }

            iProcessToolboxFiles(toolboxFiles.ToolboxDirectory, tuf, updateManager);

            // With nothing queued, no file is saved or registered, and the update still reports
            // success.
            if (tuf.UpdateCount > 0)
            {
                // If saving fails, the file is not added to the manager and the update returns
                // false.
                if (tuf.Save(updateManager))
                {
                    updateManager.AddUpdatesFile(tuf);
                }
                else
                {
                    LogError("Failed to save 1903 update file");
                    return false;
                }
            }

            return true;
        }


        private void iProcessToolboxFile(ToolboxFile tf, ToolboxUpdateFile tuf1905, ToolboxUpdateManager updateManager )
        {
            // Progress advances once per file, whether or not any update applies to it.
            updateManager.CurrentUpdateFile.IncrementUpdateItem();
            
            List<updateList1904> updateMade = new List<updateList1904>();

            // Files without a document manager get the manager's shared one before their data is
            // read.
            if (tf.getDocManager() == null)
            {
                tf.setDocManager(updateManager.getupdateDocManager());
            }
            
            // Any exception in this block is swallowed, ending work on this file only. Updates
            // already added to tuf1905 before the failure stay queued.
            try
            {
                string currentPart = tf.PartNumberID;
                string ourPartNumber = currentPart;
                bool status = true;
                // The part number is rewritten only when the exact ID is not a key. For example,
                // "user_FW0_AI_WASHERS_PN" drops everything up to the first underscore, giving
                // "FW0_AI_WASHERS_PN".
                if (!partUpdateWasherData.ContainsKey(currentPart))
                {
                    if (currentPart.ToLower().StartsWith("user", System.StringComparison.CurrentCultureIgnoreCase))
                    {
                        // With no underscore, p is -1 and Substring(0) keeps the whole ID.
                        int p = currentPart.IndexOf('_');
                        ourPartNumber = currentPart.Substring(p + 1);
                    }
                    else
                    {
                        // A suffix after the last "_PN" is cut off. For example,
                        // "FW0_AI_WASHERS_PN12" has "_PN" at index 14 and length 19 > 17, giving
                        // "FW0_AI_WASHERS_PN". An ID ending exactly in "_PN", or starting with it,
                        // is left unchanged.
                        int i1 = currentPart.LastIndexOf("_PN");
                        if (i1 > 0 && currentPart.Length > i1 + 3)
                        {
                            ourPartNumber = currentPart.Substring(0, i1) + "_PN";
                        }
                    }
                }

                // The washer path needs both a matching key and a loaded dataset; otherwise only
                // the properties check below can apply.
                if (partUpdateWasherData.ContainsKey(ourPartNumber) && tf.ItemDataSet != null)
                {
                    DataTable Config = tf.ItemDataSet.Tables["config"];
                    if (Config != null)
                    {
                        partWasherData washerUpdateData = null;
                        if (partUpdateWasherData.TryGetValue(ourPartNumber, out washerUpdateData))
                        {
                            string OldGridItemNumber = washerUpdateData.getOldGridNumber();
                            string OldAltDataSource = washerUpdateData.getTableName();

                            string configFilter = "Grid_Item_Number='" + OldGridItemNumber + "'";
                            if (!string.IsNullOrEmpty(OldAltDataSource))
                            {
                                DataTable AltWasherDataTable = tf.ItemDataSet.Tables[OldAltDataSource];
                                // Falls back to the AltDataSource named in the first config row
                                // with the old grid number. If no row matches, indexing [0] throws
                                // and the file is skipped by the catch.
                                if (AltWasherDataTable == null) // couldn't find the table may need to find alt source
                                {
                                    string altSourceSecondTry =
                                        (string)Config.Select(configFilter)[0]["AltDataSource"];
                                    AltWasherDataTable = tf.ItemDataSet.Tables[altSourceSecondTry];
                                    OldAltDataSource = altSourceSecondTry;
                                }

                                DataTable Maindata = tf.ItemDataSet.Tables["MainData"];
                                // Continues only if both tables exist and the config row still
                                // names the resolved table. The config update queued below sets
                                // AltDataSource to "".
                                if (AltWasherDataTable != null && Maindata != null && ((string)Config.Select(configFilter)[0]["AltDataSource"]).Equals(OldAltDataSource))
                                {
                                    //Create Update Array   we are effectively going to move the values from AltDataTable into the final Table.  But not based on a link only based on matching columns for successful match
                                    string configValueList = "{[Nominal_size]}";
                                    // The config rows matching configFilter get ValueList
                                    // "{[Nominal_size]}", and AltDataSource and RelationField are
                                    // set to empty strings.
                                    List<FieldValue> configFields = new List<FieldValue>(); 
                                    string configaltDataSource = "";
                                    string configRelationField = "";
                                    configFields.Add(new FieldValue("ValueList", configValueList));
                                    configFields.Add(new FieldValue("AltDataSource", configaltDataSource));
                                    configFields.Add(new FieldValue("RelationField", configRelationField));
                                    updateMade.Add(new updateList1904("config", configFilter, configFields));  //this is used for add depending on Base used to add 

                                    ToolboxUpdateAddMiltiple1904Record tuv1 = new ToolboxUpdateAddMiltiple1904Record(tf.Filename, updateMade, true);
                                    tuf1905.AddUpdate(tuv1);


                                    //add needed column
                                    ToolboxUpdateAddnewColumn tuv2 = new ToolboxUpdateAddnewColumn(tf.Filename, "MainData", "", "Nominal_size", "", false);
                                    // Queued after the config edit and before the row values, so
                                    // the column is added ahead of the updates that fill it.
                                    tuf1905.AddUpdate(tuv2);

                                    List<updateList1904> updateMade2 = new List<updateList1904>();
                                    // Each alternate-table row whose SIZE appears in MainData
                                    // queues a write of its Nominal_size_string into every
                                    // MainData row with that SIZE. Rows without a match are
                                    // skipped. Quotes are doubled for the filter, so 1/2' becomes
                                    // SIZE='1/2'''.
                                    foreach (DataRow dr in AltWasherDataTable.Rows)
                                    {
                                        string size = dr["SIZE"].ToString();
                                        string maindatafilter = "SIZE='" + size.Replace("'", "''") + "'";
                                        if (Maindata.Select(maindatafilter).Length > 0)
                                        {
                                            List<FieldValue> updateFields = new List<FieldValue>();
                                            string sizeData = dr["Nominal_size_string"].ToString();
                                            updateFields.Add(new FieldValue("Nominal_size", sizeData));
                                            updateMade2.Add(new updateList1904("MainData", maindatafilter, updateFields));
                                        }
                                    }

                                    // Added even when no sizes matched and updateMade2 is empty.
                                    ToolboxUpdateAddMiltiple1904Record tuv3 = new ToolboxUpdateAddMiltiple1904Record(tf.Filename, updateMade2, true);
                                    tuf1905.AddUpdate(tuv3);
                                }
                            }
                        }
                    }
                }
                
                // status is true throughout, so this depends only on the part number being in
                // partUpdateNoConfigModification.
                if (status && partUpdateNoConfigModification.ContainsKey(ourPartNumber))
                {
                    List<FieldValue> fv = new List<FieldValue>();
                    FieldValue fv1 = new FieldValue("name", "TBOX_DONOTConvertConfigName");
                    FieldValue fv2 = new FieldValue("value", "TRUE");
                    fv.Add(fv1);
                    fv.Add(fv2);
                    // Queues a "properties" record with name TBOX_DONOTConvertConfigName and value
                    // TRUE, filtered on that same name.
                    ToolboxUpdateAddRecord tuvadd = new ToolboxUpdateAddRecord(tf.Filename, "properties", "name='TBOX_DONOTConvertConfigName'", fv, false);
                    tuf1905.AddUpdate(tuvadd);
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Recurses depth-first into ToolboxDirectory children and processes ToolboxFile children
        /// in child order. Other item types, and items with null Children, are ignored.
        /// </summary>
        private void iProcessToolboxFiles(ToolboxItemBase tib, ToolboxUpdateFile tuf1905, ToolboxUpdateManager updateManager)
        {
            if (tib.Children != null)
            {
                foreach (ToolboxItemBase tibChild in tib.Children)
                {
                    if (tibChild is ToolboxDirectory)
                    {
                        iProcessToolboxFiles(tibChild, tuf1905, updateManager);
                    }
                    else if (tibChild is ToolboxFile)
                    {
                        iProcessToolboxFile(tibChild as ToolboxFile, tuf1905, updateManager);
                    }
                }
            }
        }
     
          /// <summary>
        /// This Initializes class variable :partUpdateWasherData:
        /// </summary>
        protected void initializeNeedWasherUpdate()
        {
            // Keys are matched against the normalized part number from iProcessToolboxFile.
            // Dictionary.Add throws on a repeated key, so each entry must be unique.
            this.partUpdateWasherData = new Dictionary<string, partWasherData>();
            partUpdateWasherData.Add("FWA0_AI_WASHERS_PN", new partWasherData("FWA0_AI_WASHERS", "40", "AI_DATA_WASHER_SIZES"));
            partUpdateWasherData.Add("FWA3_AI_WASHERS_PN", new partWasherData("FWA3_AI_WASHERS_PN", "40", "AI_DATA_WASHER_SIZES"));
            partUpdateWasherData.Add("FWA5_AI_WASHERS_PN", new partWasherData("FWA5_AI_WASHERS_PN", "40", "AI_DATA_WASHER_SIZES"));
            partUpdateWasherData.Add("FWA2_AI_WASHERS_PN", new partWasherData("FWA2_AI_WASHERS_PN", "40", "AI_DATA_WASHER_SIZES"));
            partUpdateWasherData.Add("FW0_AI_WASHERS_PN", new partWasherData("FW0_AI_WASHERS_PN", "40", "AI_DATA_WASHER_SIZES"));
            partUpdateWasherData.Add("FW1_AI_WASHERS_PN", new partWasherData("FW1_AI_WASHERS_PN", "40", "AI_DATA_WASHER_SIZES"));
            partUpdateWasherData.Add("FW2_AI_WASHERS_PN", new partWasherData("FW2_AI_WASHERS_PN", "40", "AI_DATA_WASHER_SIZES"));
            partUpdateWasherData.Add("LWS2_AI_WASHERS_PN", new partWasherData("LWS2_AI_WASHERS_PN", "40", "AI_DATA_WASHER_SIZES"));
            partUpdateWasherData.Add("LWS1_AI_WASHERS_PN", new partWasherData("LWS1_AI_WASHERS_PN", "40", "AI_DATA_WASHER_SIZES"));
            partUpdateWasherData.Add("LWS3_AI_WASHERS_PN", new partWasherData("LWS3_AI_WASHERS_PN", "40", "AI_DATA_WASHER_SIZES"));
            partUpdateWasherData.Add("LWS4_AI_WASHERS_PN", new partWasherData("LWS4_AI_WASHERS_PN", "40", "AI_DATA_WASHER_SIZES"));
            partUpdateWasherData.Add("LWS7_AI_WASHERS_PN", new partWasherData("LWS7_AI_WASHERS_PN", "40", "AI_DATA_WASHER_SIZES"));
            partUpdateWasherData.Add("LWS5_AI_WASHERS_PN", new partWasherData("LWS5_AI_WASHERS_PN", "40", "AI_DATA_WASHER_SIZES"));
            partUpdateWasherData.Add("SPRING_MIL_WASHERS_PN", new partWasherData("SPRING_MIL_WASHERS_PN", "40", "MIL_DATA_WASHER_SIZES"));
  
        }

        /// <summary>
        /// This Initializes class variable :partUpdateWasherTitleData:
        /// </summary>
        protected void initializeNeedWasherTitleUpdate()
        {
            // Starts empty on every ProcessUpdate.
            this.partUpdateWasherTitleData = new Dictionary<string, partPitchData>();
        }
        
        /// <summary>
        /// This Initializes class variable :partUpdateNoConfigModification:
        /// </summary>
        protected void initializeUpdateNoConfigModification()
        {
            // Starts empty on every ProcessUpdate; iProcessToolboxFile queues the properties
            // record only for keys placed here.
            this.partUpdateNoConfigModification = new Dictionary<string, string>();
        }
    }
}

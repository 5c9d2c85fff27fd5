/*
 * Builds a version 1701 update file for a toolbox library by walking the toolbox folder tree and
 * queuing one multi-record update for every part file found, carrying the grid and property rows
 * to add to that file's tables. ProcessUpdate opens the library and fills the part-number lookup
 * table, then hands the root directory to iProcessToolboxFiles. That method recurses through
 * accepted folders and calls iProcessToolboxFile on each file. For each file, the part number ID
 * and standard name decide which lookup key to try in specifedToolBoxValues, and any hit supplies
 * the part name and standard for the rows collected for that file. The lookup table is shared
 * state that must be built before the walk, and the update file reaches the manager only after it
 * saves.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;


namespace ralrovik
{
    [Serializable]
    internal partial class ConvertToVer1700 : ToolboxUpdate
    {
        /// <summary>
        /// Field value lists held on the instance; unlike the lookup table they carry no
        /// NonSerialized mark, so they travel with the object when it is serialized.
        /// </summary>
        private List<FieldValue> partNameFieldValueList;
        private List<FieldValue> standardNameFieldValueList;
        private List<FieldValue> specificationFieldValueList;
        /// <summary>
        /// Toolbox folder passed to the constructor; UpdateCount and ProcessUpdate both open the
        /// library from it, and because it is a plain field it survives serialization of the
        /// object.
        /// </summary>
        private string iToolboxFolder;

        /// <summary>
        /// Maps a part number ID, or a key derived from one, to part name, standard and user
        /// standard. It is NonSerialized, so after deserialization it is null until
        /// initializepartStandardData runs again, and every lookup in this class reads it, so that
        /// call has to come first.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, partStandardData> specifedToolBoxValues;


        /// <summary>
        /// Only stores the folder; nothing is read from disk until UpdateCount or ProcessUpdate
        /// opens the library there.
        /// </summary>
        public ConvertToVer1700(string sToolboxFolder)
          
            : base(String.Empty) //do not need it to load toolbox index file, will load it in the correct folder in ProcessUpdate
        {
            // Kept as given, with no check for null or an empty path; a bad folder shows up later
            // as a failed index check or initialize result.
            this.iToolboxFolder = sToolboxFolder;
        }

        /// <summary>
        /// Fills specifedToolBoxValues: part number id to the part name, user standard and
        /// specification of the designated standards' parts. No entries ship with this version,
        /// so the table starts empty and designated parts get empty name and standard rows.
        /// </summary>
        protected void initializepartStandardData()
        {
            // A new dictionary on each call, so a second ProcessUpdate starts from a fresh table
            // rather than adding to the entries of an earlier run.
            specifedToolBoxValues = new Dictionary<string, partStandardData>();
        }

        /// <summary>
        /// Reports the size of the work with three outcomes: 1 when the folder fails the index file
        /// check, the library's FileCount when Initialize returns eOk, and 0 for any other
        /// Initialize result or any exception thrown on the way.
        /// </summary>
        public override Int32 UpdateCount
        {
            get
            {
                try
                {
                    // A new library object on each read, so every call checks and initializes the
                    // folder afresh and nothing is cached between calls.
                    sldtoolboxdata.ToolboxLibrary tbLib = new sldtoolboxdata.ToolboxLibrary();
                    if (!tbLib.CheckIndexFile(iToolboxFolder))
                    {
                        return 1;
                    }
                    // Initialize is only tried once the index check has passed, so the early
                    // return above skips it entirely.
                    sldtoolboxdata.ErrorEnums errorValue = tbLib.Initialize(iToolboxFolder);
                    if (errorValue == sldtoolboxdata.ErrorEnums.eOk)
                    {
                        return tbLib.FileCount;
                    }
                }
                catch (Exception)
                {
                    //just suppress exceptions and return 0
                }
                // Reached when Initialize returns anything but eOk, or after the catch swallows an
                // exception from the check or the initialize call.
                return 0;
            }
        }

        /// <summary>
        /// Runs the whole conversion and returns false in three cases: the library fails to
        /// initialize, building the lookup table throws, or the update file fails to save. It
        /// returns true only after the file has been saved and handed to the manager.
        /// </summary>
        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            // One update file collects the records for every toolbox file in the tree; its version
            // and description are set before any record is added.
            ToolboxUpdateFile tuf1701 = new ToolboxUpdateFile();
            tuf1701.Version = 1701;
            tuf1701.Description = "Update";
           
            sldtoolboxdata.ToolboxLibrary tbLib = new sldtoolboxdata.ToolboxLibrary();
            // Initialize must succeed before ToolboxDirectory is read below; on failure the enum
            // value is logged as text and no update file is built or saved.
            sldtoolboxdata.ErrorEnums errorValue = tbLib.Initialize(iToolboxFolder);
            if (errorValue != sldtoolboxdata.ErrorEnums.eOk)
            {
                LogError("Failed to initialize toolbox library, " + errorValue.ToString());
                return false;
            }

            try
            {
                // Builds the lookup table before the walk, since every branch of
                // iProcessToolboxFile, isDesignatedStandard and getNewDerivedStandard reads it; an
                // exception here is logged by its message and stops the update.
                this.initializepartStandardData();

            }
            catch (Exception ex)
            {
                LogError("Exception caught: " + ex.Message);
                return false;
            }

            // Depth-first walk from the library's root directory, adding one record per file to
            // tuf1701. The walk returns nothing, so the save below runs with whatever records it
            // produced.
            iProcessToolboxFiles(tbLib.ToolboxDirectory, tuf1701, updateManager);
          

            // The file is registered with the manager only when Save returns true; otherwise the
            // records collected above are dropped and the update reports failure.
            if (tuf1701.Save(updateManager))
            {
                updateManager.AddUpdatesFile(tuf1701);
            }
            else
            {
                LogError("Failed to save 1701 update file");
                return false;
            }
            

            return true;
        }

        /// <summary>
        /// Builds the single record for one toolbox file. It first bumps the manager's progress
        /// counter, then picks a lookup from the part number ID: the exact ID, the text after the
        /// first underscore for IDs starting with User, or a key derived from a _PN suffix or a
        /// known family marker. Each hit passes part name, a specification value and standard name
        /// to the three config-table helpers. A file that is neither designated nor User-prefixed
        /// goes to the empty-row helpers instead.
        /// </summary>
        private void iProcessToolboxFile(
          sldtoolboxdata.ToolboxFile tf,
          ToolboxUpdateFile tuf1701,
          ToolboxUpdateManager updateManager)
        {
            // Counted once per file before any lookup, so the progress count follows the number of
            // files visited even when no rows are queued.
            updateManager.CurrentUpdateFile.IncrementUpdateItem();

            // A new list per file keeps rows queued for one file out of the next file's record.
            var updatelistv1700 = new List<updateList1700>(); //fresh 1700 update list for each toolbox components

       
            string partnumid = tf.PartNumberID;

            // Set only when a lookup hits, so a file that passes the designated test but matches
            // no key is recorded with false and blank names.
            bool isDesignatedStandard = false;
            // These locals start as empty strings and are copied into the record at the end
            // whether or not a lookup fills them.
            string partName = "";
            string specification = "";
            string standardName = "";

            // Attaches the manager's document manager only when the file has none, so one already
            // attached is kept.
            if (tf.getDocManager() == null)
            {
                tf.setDocManager(updateManager.getupdateDocManager());

            }

            // The User prefix test ignores case under the current culture, so userABC and USER_ABC
            // both pass. A file that fails both this test and isDesignatedStandard takes the
            // empty-row branch at the end.
            if (this.isDesignatedStandard(tf) || partnumid.StartsWith("User", StringComparison.CurrentCultureIgnoreCase))
            {
                // The exact part number ID is tried first and wins over the prefix and suffix
                // rules further down.
                if (specifedToolBoxValues.ContainsKey(partnumid))
                {
                    partStandardData cd = null;

                    if (specifedToolBoxValues.TryGetValue(partnumid, out cd))
                    {
                        // Part name comes from tfPartName and the standard row from
                        // getUserStandard; the three helpers are always called in the order part
                        // name, specification, standard.
                        partName = cd.tfPartName;
                        specification = cd.tfStandard;
                        standardName = cd.getUserStandard();
                        string initial_value = "";

                        addPartNameFieldValueInConfigTable(tf, partName, tuf1701, updatelistv1700, updateManager);
                        addSpecificationNameFieldValueInConfigTable(tf, initial_value, tuf1701, updatelistv1700, updateManager);
                        addStandardNameFieldValueInConfigTable(tf, standardName, tuf1701, updatelistv1700, updateManager);


                    }

                    else if (partnumid.StartsWith("User", StringComparison.CurrentCultureIgnoreCase))
                    {
                        string cpartNumberId = tf.PartNumberID;
                        if (cpartNumberId.IndexOf("_") > 0)
                        {
                            // Only the first underscore splits; e.g. User_ABC_12 has its first
                            // underscore at index 4, which gives the key ABC_12.
                            string subPartNumberD = cpartNumberId.Substring(cpartNumberId.IndexOf("_") + 1);
                            if (specifedToolBoxValues.TryGetValue(subPartNumberD, out cd))
                            {
                                partName = cd.tfPartName;
                                standardName = cd.getUserStandard();
                                string initial_value = "";

                                addPartNameFieldValueInConfigTable(tf, partName, tuf1701, updatelistv1700, updateManager);
                                addSpecificationNameFieldValueInConfigTable(tf, initial_value, tuf1701, updatelistv1700, updateManager);
                                addStandardNameFieldValueInConfigTable(tf, standardName, tuf1701, updatelistv1700, updateManager);

                            }
                        }
                        else
                        {
                            sldtoolboxdata.ToolboxItemBase userParentDir = tf.Standard;
                            if (userParentDir is sldtoolboxdata.ToolboxDirectory)
                            {
                                sldtoolboxdata.ToolboxDirectory userdir = (userParentDir as sldtoolboxdata.ToolboxDirectory);
                                if (isValidFolder(userdir) == true)
                                {

                                    
                                }
                              
                                
                            }
                            
                        }
                 
                    }
                    // Any exact-key match marks the file designated, whichever inner branch ran.
                    isDesignatedStandard = true;
                }
                else if (partnumid.StartsWith("User", StringComparison.CurrentCultureIgnoreCase))
                {

                    // IDs of the form User_<rest> are looked up by everything after the first
                    // underscore. IndexOf greater than 0 rules out a missing underscore, which
                    // gives -1; an ID starting with User can never have its underscore at index 0.
                    string cpartNumberId = tf.PartNumberID;
                    if (cpartNumberId.IndexOf("_") > 0)
                    {
                        partStandardData cd = null;
                        string subPartNumberD = cpartNumberId.Substring(cpartNumberId.IndexOf("_") + 1);

                        // The flag is raised only on a hit; a User ID whose suffix is not in the
                        // table keeps false and blank names even when isDesignatedStandard
                        // accepted it.
                        if (specifedToolBoxValues.TryGetValue(subPartNumberD, out cd))
                        {
                            partName = cd.tfPartName;
                            standardName = cd.getUserStandard();
                            string initial_value = "";

                            addPartNameFieldValueInConfigTable(tf, partName, tuf1701, updatelistv1700, updateManager);
                            addSpecificationNameFieldValueInConfigTable(tf, initial_value, tuf1701, updatelistv1700, updateManager);
                            addStandardNameFieldValueInConfigTable(tf, standardName, tuf1701, updatelistv1700, updateManager);

                            isDesignatedStandard = true;
                        }
                        

                    }
                    else
                    {
                        sldtoolboxdata.ToolboxItemBase userParentDir = tf.Standard;
                        if (userParentDir is sldtoolboxdata.ToolboxDirectory)
                        {
                            sldtoolboxdata.ToolboxDirectory userdir = (userParentDir as sldtoolboxdata.ToolboxDirectory);

                            if (isValidFolder(userdir) == true)
                            {

                            }
                        
                        }

                    }
                }
                else
                {
                    //check if it is new standard "_PN"
                    string cpartNumberId = tf.PartNumberID;//"VXXXXXM_PN";

                    // LastIndexOf takes the final _PN. For example, ABC_PN_12 gives index 3, and
                    // the key becomes ABC followed by _PN, that is ABC_PN. Index 0 is rejected, so
                    // an ID that begins with _PN is not treated as derived. The length test holds
                    // whenever _PN is found, because the marker itself is three characters long.
                    int indexOfPn = cpartNumberId.LastIndexOf("_PN");

                    if (indexOfPn > 0 && cpartNumberId.Length > indexOfPn + 2)
                    {
                        // For A_PN_B_PN_2 the last _PN is at index 6, so the key is A_PN_B_PN, not
                        // A_PN.
                        string partNumberID = tf.PartNumberID.Substring(0, indexOfPn);
                        partNumberID = partNumberID + "_PN";

                        //handle a exception case which may messup the designate standards
                        if (tf.PartNumberID.StartsWith("RETEXT_7993_DIN_RR_PN_2"))
                        {
                            // For IDs starting with this text, the cut at the last _PN would keep
                            // only RETEXT_7993_DIN_RR_PN, since that _PN sits at index 18. The
                            // fixed key is used instead, so the lookup keeps the trailing _2.
                            partNumberID = "RETEXT_7993_DIN_RR_PN_2";
                        }


                        partStandardData cd = null;
                        // On a hit the file is marked designated. On a miss it keeps no rows and a
                        // false flag, and the family-marker list below is not tried, because that
                        // list sits in the else branch.
                        if (specifedToolBoxValues.TryGetValue(partNumberID, out cd))
                        {
                            partName = cd.tfPartName;
                            standardName = cd.getUserStandard();
                            string initial_value = "";

                            addPartNameFieldValueInConfigTable(tf, partName, tuf1701, updatelistv1700, updateManager);
                            addSpecificationNameFieldValueInConfigTable(tf, initial_value, tuf1701, updatelistv1700, updateManager);
                            addStandardNameFieldValueInConfigTable(tf, standardName, tuf1701, updatelistv1700, updateManager);

                            isDesignatedStandard = true;
                        }

                    }
                    else if (tf.PartNumberID.Contains("KEY_AS_WOODRUFF") || tf.PartNumberID.Contains("KEY_AS_SQUARE") ||

                       tf.PartNumberID.Contains("GB_BEARINGS_TYPE") ||
                       tf.PartNumberID.Contains("GB_Fastener_Bolts_TYPE") ||
                        tf.PartNumberID.Contains("GB_BLOTS_SQUARE_TYPE") ||
                        tf.PartNumberID.Contains("GB_BLOTS_ROUND_TYPE") ||
                        tf.PartNumberID.Contains("GB_BLOTS_HEXAGON_TYPE") ||
                       tf.PartNumberID.Contains("GB_BLOTS_STUDS_TYPE") ||
                           tf.PartNumberID.Contains("GB_NUT_TYPE") ||
                              tf.PartNumberID.Contains("GB_TYPE_O-rings") ||
                            tf.PartNumberID.Contains("DIN_TYPE_O-rings") ||
                             tf.PartNumberID.Contains("ISO_TYPE_O-rings") ||
                           tf.PartNumberID.Contains("GB_PINS_TYPE") ||
                             tf.PartNumberID.Contains("GB_RIVET_TYPE") ||
                             tf.PartNumberID.Contains("GB_SCREWS_TYPE") ||
                             tf.PartNumberID.Contains("Seals_TYPE") ||
                             tf.PartNumberID.Contains("GB_STRUCTURAL_TYPE") ||
                             tf.PartNumberID.Contains("GB_WASHER_TYPE") ||

                             tf.PartNumberID.Contains("DIN_KEY_Parrallel") ||
                              tf.PartNumberID.Contains("DIN_KEY_WOODRUFF") ||
                               tf.PartNumberID.Contains("KEY_ISO_SQUARE") ||
                              tf.PartNumberID.Contains("ISO_KEY_WOODRUFF")
                                )
                    {

                        // Family markers are turned into a shorter key by getPartNumberID; e.g.
                        // any ID containing DIN_KEY_WOODRUFF looks up the key DIN_KEY_WOODRUFF.
                        string cpId = getPartNumberID(tf.PartNumberID);

                        partStandardData cd = null;
                        if (specifedToolBoxValues.TryGetValue(cpId, out cd))
                        {
                            partName = cd.tfPartName;
                            standardName = cd.getUserStandard();
                            string initial_value = "";

                            addPartNameFieldValueInConfigTable(tf, partName, tuf1701, updatelistv1700, updateManager);
                            addSpecificationNameFieldValueInConfigTable(tf, initial_value, tuf1701, updatelistv1700, updateManager);
                            addStandardNameFieldValueInConfigTable(tf, standardName, tuf1701, updatelistv1700, updateManager);

                            isDesignatedStandard = true;
                        }

                    }
                }
            }
            else //handle non standard
            {
                // Files outside the designated standards and without the User prefix are passed to
                // the empty-row variants with empty strings, in the same part name, specification,
                // standard order.
                addEmptyPartNameFieldValueInConfigTable(tf, "", tuf1701, updatelistv1700, updateManager);
                addEmptySpecificationNameFieldValueInConfigTable(tf, "", tuf1701, updatelistv1700, updateManager);
                addEmptyStandardNameFieldValueInConfigTable(tf, "", tuf1701, updatelistv1700, updateManager);

            }

            // Wraps the rows queued for this file into one record keyed by the file name; the
            // record is built and added even when the list is empty.
            ToolboxUpdateAddMiltipleRecord tuarf = new ToolboxUpdateAddMiltipleRecord(tf.Filename, updatelistv1700, true);

            // The flag and names are attached after construction; partName and standardName are
            // still empty strings when no lookup hit.
            tuarf.setDesignatedStandard(isDesignatedStandard);
            tuarf.setPartName(partName);
            tuarf.setStandardName(standardName);

            // Records are appended in the order the walk reaches the files.
            tuf1701.AddUpdate(tuarf);

        }

        /// <summary>
        /// Maps a part number ID containing a known family marker to its lookup key. Markers are
        /// tested in the order written and the first hit returns. The four key markers return the
        /// marker text itself. The others return the leading characters of the ID, counted from
        /// index 0, as many as the marker length plus one to three more. E.g. GB_BEARINGS_TYPE is
        /// 16 characters, so GB_BEARINGS_TYPE_1_M8 yields its first 18 characters,
        /// GB_BEARINGS_TYPE_1.
        /// </summary>
        private string getPartNumberID(string partnumId)
        {
            string cpId = "";
            if (partnumId.Contains("KEY_AS_WOODRUFF"))
            {
                cpId = "KEY_AS_WOODRUFF";
                return cpId;
            }
            else if (partnumId.Contains("KEY_AS_SQUARE"))
            {
                cpId = "KEY_AS_SQUARE";
                return cpId;
            }
            else if (partnumId.Contains("GB_BEARINGS_TYPE"))
            {
                // Substring throws ArgumentOutOfRangeException when the ID is shorter than the
                // marker length plus the extra characters; e.g. a bare GB_BEARINGS_TYPE has 16
                // characters, but 18 are asked for.
                int tempLength = "GB_BEARINGS_TYPE".Length + 2;
                cpId = partnumId.Substring(0, tempLength);
                return cpId;
            }
            else if (partnumId.Contains("GB_Fastener_Bolts_TYPE"))
            {
                // GB_Fastener_Bolts_TYPE is 22 characters, so the key is 25 characters long;
                // GB_Fastener_Bolts_TYPE_10 is kept whole, and anything past its 25th character is
                // dropped.
                int tempLength = "GB_Fastener_Bolts_TYPE".Length + 3;
                cpId = partnumId.Substring(0, tempLength);
                return cpId;
            }
            else if (partnumId.Contains("GB_BLOTS_SQUARE_TYPE"))
            {
                int tempLength = "GB_BLOTS_SQUARE_TYPE".Length + 3;
                cpId = partnumId.Substring(0, tempLength);
                return cpId;
            }
            else if (partnumId.Contains("GB_BLOTS_ROUND_TYPE"))
            {
                int tempLength = "GB_BLOTS_ROUND_TYPE".Length + 3;
                cpId = partnumId.Substring(0, tempLength);
                return cpId;
            }
            else if (partnumId.Contains("DIN_TYPE_O-rings"))
            {
                // DIN_TYPE_O-rings is checked before GB_TYPE_O-rings, but neither string contains
                // the other, so their order does not change the result.
                int tempLength = "DIN_TYPE_O-rings".Length + 3;
                cpId = partnumId.Substring(0, tempLength);
                return cpId;
            }
            else if (partnumId.Contains("ISO_TYPE_O-rings"))
            {
                int tempLength = "ISO_TYPE_O-rings".Length + 3;
                cpId = partnumId.Substring(0, tempLength);
                return cpId;
            }
            else if (partnumId.Contains("GB_BLOTS_HEXAGON_TYPE"))
            {
                int tempLength = "GB_BLOTS_HEXAGON_TYPE".Length + 3;
                cpId = partnumId.Substring(0, tempLength);
                return cpId;
            }
            else if (partnumId.Contains("GB_BLOTS_STUDS_TYPE"))
            {
                int tempLength = "GB_BLOTS_STUDS_TYPE".Length + 3;
                cpId = partnumId.Substring(0, tempLength);
                return cpId;
            }
            else if (partnumId.Contains("GB_NUT_TYPE"))
            {
                // Two extra characters here, against three for the bolt families: GB_NUT_TYPE is
                // 11 characters, so the key is the first 13.
                int tempLength = "GB_NUT_TYPE".Length + 2;
                cpId = partnumId.Substring(0, tempLength);

                return cpId;
            }
            else if (partnumId.Contains("GB_TYPE_O-rings"))
            {
                int tempLength = "GB_TYPE_O-rings".Length + 3;
                cpId = partnumId.Substring(0, tempLength);

                return cpId;
            }
            else if (partnumId.Contains("GB_PINS_TYPE"))
            {
                int tempLength = "GB_PINS_TYPE".Length + 2;
                cpId = partnumId.Substring(0, tempLength);

                return cpId;
            }
            else if (partnumId.Contains("GB_RIVET_TYPE"))
            {
                int tempLength = "GB_RIVET_TYPE".Length + 2;
                cpId = partnumId.Substring(0, tempLength);

                return cpId;
            }
            else if (partnumId.Contains("GB_SCREWS_TYPE"))
            {
                int tempLength = "GB_SCREWS_TYPE".Length + 2;
                cpId = partnumId.Substring(0, tempLength);

                return cpId;
            }
            else if (partnumId.Contains("Seals_TYPE"))
            {
                // Only one extra character: Seals_TYPE is 10 characters, so the key is the first
                // 11. Like every Contains test here, the match is case-sensitive.
                int tempLength = "Seals_TYPE".Length + 1;
                cpId = partnumId.Substring(0, tempLength);

                return cpId;
            }
            else if (partnumId.Contains("GB_STRUCTURAL_TYPE"))
            {
                int tempLength = "GB_STRUCTURAL_TYPE".Length + 2;
                cpId = partnumId.Substring(0, tempLength);

                return cpId;
            }
            else if (partnumId.Contains("GB_WASHER_TYPE"))
            {
                // GB_WASHER_TYPE has 14 characters; adding 3 gives a 17-character key.
                int tempLength = "GB_WASHER_TYPE".Length + 3;
                cpId = partnumId.Substring(0, tempLength);

                return cpId;
            }
            else if (partnumId.Contains("DIN_KEY_Parrallel"))
            {
                // Fixed key, so every ID containing this marker shares one table entry regardless
                // of what follows it.
                cpId = "DIN_KEY_Parrallel";
                return cpId;
            }
            else if (partnumId.Contains("DIN_KEY_WOODRUFF"))
            {
                cpId = "DIN_KEY_WOODRUFF";
                return cpId;
            }
            else if (partnumId.Contains("KEY_ISO_SQUARE"))
            {
                cpId = "KEY_ISO_SQUARE";
                return cpId;
            }
            else if (partnumId.Contains("ISO_KEY_WOODRUFF"))
            {
                cpId = "ISO_KEY_WOODRUFF";
                return cpId;
            }
            // Empty when no marker matched; the callers in this class test the same 22 markers
            // before calling, so from them a marker always matches.
            return cpId;
        }

        /// <summary>
        /// True when the part number ID contains any of 21 gear markers: seven gear kinds, each
        /// under GB, ISO and DIN. The test is a case-sensitive substring match, so a marker
        /// anywhere in the ID counts.
        /// </summary>
        private bool isStandardColDisabledToolBoxComponent(sldtoolboxdata.ToolboxFile tf)
        {
            bool disabled = false;

            if (tf.PartNumberID.Contains("GEAR_HELICAL_L_GB_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_INT_SPUR_GB_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_RACK_SPUR_RECT_GB_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_SPUR_GB_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_BEVEL_ST_G_GB_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_BEVEL_ST_P_GB_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_MITER_ST_GB_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_HELICAL_L_ISO_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_INT_SPUR_ISO_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_RACK_SPUR_RECT_ISO_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_SPUR_ISO_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_BEVEL_ST_G_ISO_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_BEVEL_ST_P_ISO_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_MITER_ST_ISO_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_HELICAL_L_DIN_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_INT_SPUR_DIN_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_RACK_SPUR_RECT_DIN_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_SPUR_DIN_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_BEVEL_ST_G_DIN_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_BEVEL_ST_P_DIN_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_MITER_ST_DIN_PT_PN")
                )
            {
                return true;
            }

            return disabled;
        }

        /// <summary>
        /// Decides whether a file belongs to a designated standard, by standard name first and then
        /// by part number ID. Six standard names match without any table lookup. A User ID also
        /// needs an underscore, then either a table hit on the text after it or a family marker.
        /// Other IDs need either a table hit on a _PN-derived key or a family marker. Anything else
        /// returns false.
        /// </summary>
        private bool isDesignatedStandard(sldtoolboxdata.ToolboxFile tf)
        {
            bool isDbStandard = false;
            // check if its designated standards
            if (String.Compare(tf.StandardName, "DIN", true) == 0 || String.Compare(tf.StandardName, "AS", true) == 0
                || String.Compare(tf.StandardName, "GB", true) == 0 || String.Compare(tf.StandardName, "IS", true) == 0
                || String.Compare(tf.StandardName, "ISO", true) == 0 || String.Compare(tf.StandardName, "KS", true) == 0
                )
            {
                // String.Compare with ignoreCase true, so din or Iso match too; an exact name
                // match is enough, with no table entry required.
                return true;
            }
            else if (tf.PartNumberID.StartsWith("user", StringComparison.CurrentCultureIgnoreCase))
            {

                string cpartNumberId = tf.PartNumberID;
                // A User ID with no underscore returns false here, yet iProcessToolboxFile still
                // routes it into its User branch through its own prefix test.
                if (cpartNumberId.IndexOf("_") > 0)
                {
                    string subPartNumberD = cpartNumberId.Substring(cpartNumberId.IndexOf("_") + 1);
                    partStandardData cd = null;
                    if (specifedToolBoxValues.TryGetValue(subPartNumberD, out cd))
                    {

                        return true;
                    }
                    else if (tf.PartNumberID.Contains("KEY_AS_WOODRUFF") || tf.PartNumberID.Contains("KEY_AS_SQUARE") ||

                        tf.PartNumberID.Contains("GB_BEARINGS_TYPE") ||

                        tf.PartNumberID.Contains("GB_Fastener_Bolts_TYPE") ||
                        tf.PartNumberID.Contains("GB_BLOTS_SQUARE_TYPE") ||
                        tf.PartNumberID.Contains("GB_BLOTS_ROUND_TYPE") ||
                        tf.PartNumberID.Contains("GB_BLOTS_HEXAGON_TYPE") ||
                        tf.PartNumberID.Contains("GB_BLOTS_STUDS_TYPE") ||
                       tf.PartNumberID.Contains("GB_NUT_TYPE") ||
                              tf.PartNumberID.Contains("GB_TYPE_O-rings") ||
                            tf.PartNumberID.Contains("DIN_TYPE_O-rings") ||
                             tf.PartNumberID.Contains("ISO_TYPE_O-rings") ||
                           tf.PartNumberID.Contains("GB_PINS_TYPE") ||
                             tf.PartNumberID.Contains("GB_RIVET_TYPE") ||
                             tf.PartNumberID.Contains("GB_SCREWS_TYPE") ||
                             tf.PartNumberID.Contains("Seals_TYPE") ||
                             tf.PartNumberID.Contains("GB_STRUCTURAL_TYPE") ||
                             tf.PartNumberID.Contains("GB_WASHER_TYPE") ||

                             tf.PartNumberID.Contains("DIN_KEY_Parrallel") ||
                              tf.PartNumberID.Contains("DIN_KEY_WOODRUFF") ||
                               tf.PartNumberID.Contains("KEY_ISO_SQUARE") ||
                              tf.PartNumberID.Contains("ISO_KEY_WOODRUFF")
                            )
                    {
                        // A family marker anywhere in a User ID is enough on its own; unlike the
                        // caller's lookups, no table entry is needed here.
                        return true;
                    }

                }

            }
            else
            {
                //check if it is new Derived standard "_PN"
                string cpartNumberId = tf.PartNumberID;//"VXXXXXM_PN";
                // Same _PN rule as in iProcessToolboxFile; when _PN is found but its key misses
                // the table, the marker list is skipped and the result is false.
                int indexOfPn = cpartNumberId.LastIndexOf("_PN");

                if (indexOfPn > 0 && cpartNumberId.Length > indexOfPn + 2)
                {
                    string partNumberID = tf.PartNumberID.Substring(0, indexOfPn);
                    partNumberID = partNumberID + "_PN";

                    partStandardData cd = null;
                    if (specifedToolBoxValues.TryGetValue(partNumberID, out cd))
                    {
                        return true;
                    }
                }
                else if (tf.PartNumberID.Contains("KEY_AS_WOODRUFF") || tf.PartNumberID.Contains("KEY_AS_SQUARE") ||
                     tf.PartNumberID.Contains("GB_BEARINGS_TYPE") ||
                     tf.PartNumberID.Contains("GB_Fastener_Bolts_TYPE") ||
                     tf.PartNumberID.Contains("GB_BLOTS_STUDS_TYPE") ||
                     tf.PartNumberID.Contains("GB_BLOTS_SQUARE_TYPE") ||
                     tf.PartNumberID.Contains("GB_BLOTS_ROUND_TYPE") ||
                     tf.PartNumberID.Contains("GB_BLOTS_HEXAGON_TYPE") ||
                    tf.PartNumberID.Contains("GB_NUT_TYPE") ||
                           tf.PartNumberID.Contains("GB_TYPE_O-rings") ||
                            tf.PartNumberID.Contains("DIN_TYPE_O-rings") ||
                             tf.PartNumberID.Contains("ISO_TYPE_O-rings") ||
                         tf.PartNumberID.Contains("GB_PINS_TYPE") ||
                             tf.PartNumberID.Contains("GB_RIVET_TYPE") ||
                             tf.PartNumberID.Contains("GB_SCREWS_TYPE") ||
                             tf.PartNumberID.Contains("Seals_TYPE") ||
                                   tf.PartNumberID.Contains("GB_STRUCTURAL_TYPE") ||
                             tf.PartNumberID.Contains("GB_WASHER_TYPE") ||

                             tf.PartNumberID.Contains("DIN_KEY_Parrallel") ||
                              tf.PartNumberID.Contains("DIN_KEY_WOODRUFF") ||
                               tf.PartNumberID.Contains("KEY_ISO_SQUARE") ||
                              tf.PartNumberID.Contains("ISO_KEY_WOODRUFF")
                    )
                {
                    // Family markers count as designated on their own, even when the key from
                    // getPartNumberID would miss the table.
                    return true;

                }

            }
            // False for every path that did not return early.
            return isDbStandard;
        }

        /// <summary>
        /// Returns the tfStandard of the table entry reached through the _PN-derived key or the
        /// family-marker key. An ID that matches neither rule, or whose key misses, gives
        /// String.Empty. Neither the standard name nor the User prefix is consulted.
        /// </summary>
        private string getNewDerivedStandard(sldtoolboxdata.ToolboxFile tf)
        {
            String standard = String.Empty;
            {
                //check if it is new Derived standard "_PN"
                string cpartNumberId = tf.PartNumberID;//"VXXXXXM_PN";
                int indexOfPn = cpartNumberId.LastIndexOf("_PN");

                // For example, X_PN_3 has its last _PN at index 1, so the key is X followed by
                // _PN, that is X_PN.
                if (indexOfPn > 0 && cpartNumberId.Length > indexOfPn + 2)
                {
                    string partNumberID = tf.PartNumberID.Substring(0, indexOfPn);
                    partNumberID = partNumberID + "_PN";

                    partStandardData cd = null;
                    if (specifedToolBoxValues.TryGetValue(partNumberID, out cd))
                    {
                        standard = cd.tfStandard;
                    }
                }
                else if (tf.PartNumberID.Contains("KEY_AS_WOODRUFF") || tf.PartNumberID.Contains("KEY_AS_SQUARE") ||

                         tf.PartNumberID.Contains("GB_BEARINGS_TYPE") ||
                         tf.PartNumberID.Contains("GB_Fastener_Bolts_TYPE") ||
                        tf.PartNumberID.Contains("GB_BLOTS_SQUARE_TYPE") ||
                        tf.PartNumberID.Contains("GB_BLOTS_ROUND_TYPE") ||
                        tf.PartNumberID.Contains("GB_BLOTS_HEXAGON_TYPE") ||
                         tf.PartNumberID.Contains("GB_BLOTS_STUDS_TYPE") ||
                        tf.PartNumberID.Contains("GB_NUT_TYPE") ||
                              tf.PartNumberID.Contains("GB_TYPE_O-rings") ||
                            tf.PartNumberID.Contains("DIN_TYPE_O-rings") ||
                             tf.PartNumberID.Contains("ISO_TYPE_O-rings") ||
                           tf.PartNumberID.Contains("GB_PINS_TYPE") ||
                             tf.PartNumberID.Contains("GB_RIVET_TYPE") ||
                             tf.PartNumberID.Contains("GB_SCREWS_TYPE") ||
                             tf.PartNumberID.Contains("Seals_TYPE") ||
                             tf.PartNumberID.Contains("GB_STRUCTURAL_TYPE") ||
                             tf.PartNumberID.Contains("GB_WASHER_TYPE") ||
                              tf.PartNumberID.Contains("DIN_KEY_Parrallel") ||
                              tf.PartNumberID.Contains("DIN_KEY_WOODRUFF") ||
                               tf.PartNumberID.Contains("KEY_ISO_SQUARE") ||
                              tf.PartNumberID.Contains("ISO_KEY_WOODRUFF")



                    )

                {
                    // Reached only after one of the markers matched, so getPartNumberID returns a
                    // non-empty key here.
                    string cpId = getPartNumberID(tf.PartNumberID);

                    partStandardData cd = null;
                    if (specifedToolBoxValues.TryGetValue(cpId, out cd))
                    {
                        standard = cd.tfStandard;
                    }
                }
            }

            return standard;
        }
        /// <summary>
        /// Depth-first walk over the item tree. A folder is entered only when isValidFolder accepts
        /// it, files are processed in the order Children lists them, and items that are neither
        /// folder nor file are ignored. A null Children list ends that branch, and recursion depth
        /// follows folder nesting.
        /// </summary>
        private void iProcessToolboxFiles(
           sldtoolboxdata.ToolboxItemBase tib,
           ToolboxUpdateFile tuf1701,
           ToolboxUpdateManager updateManager)
        {
            {
                if (tib.Children != null)
                {
                    foreach (sldtoolboxdata.ToolboxItemBase tibChild in tib.Children)
                    {
                        if (tibChild is sldtoolboxdata.ToolboxDirectory)
                        {
                            if (isValidFolder(tibChild as sldtoolboxdata.ToolboxDirectory))
                            {
                                iProcessToolboxFiles(tibChild, tuf1701, updateManager);
                            }
                        }
                        else if (tibChild is sldtoolboxdata.ToolboxFile)
                        {
                            iProcessToolboxFile(tibChild as sldtoolboxdata.ToolboxFile, tuf1701, updateManager);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues a config-table row for a User Description edit item. The key string
        /// Grid_Item_Number=213 repeats the row's own Grid_Item_Number, so both must change
        /// together.
        /// </summary>
        private void addUserDescRowInConfigTable(sldtoolboxdata.ToolboxFile tf, ToolboxUpdateFile tuf1701, List<updateList1700> toolBox1700UpdateList, ToolboxUpdateManager updateManager)
        {
            //second insert 
            List<FieldValue> fieldValueList2 = new List<FieldValue>();

            // Grid item 213 is paired with ParameterID 313; the helpers below keep the same
            // pairing up to 218 and 318.
            fieldValueList2.Add(new FieldValue("Grid_Item_Number", "213"));
            fieldValueList2.Add(new FieldValue("Grid_Item_Name", "User Description"));
            fieldValueList2.Add(new FieldValue("Grid_Item_Type", "Edit"));
            fieldValueList2.Add(new FieldValue("Controller", "false"));
            // Columns with no value are passed as null, not as empty strings.
            fieldValueList2.Add(new FieldValue("Dimension", null));
            fieldValueList2.Add(new FieldValue("NoUnitConversion", "false"));
            fieldValueList2.Add(new FieldValue("AltDataSource", null));
            fieldValueList2.Add(new FieldValue("RelationField", null));
            fieldValueList2.Add(new FieldValue("OnFeatures", null));
            fieldValueList2.Add(new FieldValue("OffFeatures", null));
            fieldValueList2.Add(new FieldValue("OrderBy", null));
            fieldValueList2.Add(new FieldValue("ValueList", null));
            fieldValueList2.Add(new FieldValue("ParameterID", "313"));

            toolBox1700UpdateList.Add(
              new updateList1700("config", "Grid_Item_Number=213", fieldValueList2));
        }

        /// <summary>
        /// Same 13 columns and column order as the 213 row, for grid item 214 named Description
        /// Expression, with ParameterID 314 and the key Grid_Item_Number=214.
        /// </summary>
        private void addDescExpressionRowInConfigTable(sldtoolboxdata.ToolboxFile tf, ToolboxUpdateFile tuf1701, List<updateList1700> toolBox1700UpdateList, ToolboxUpdateManager updateManager)
        {

            // third insert 
            List<FieldValue> fieldValueList3 = new List<FieldValue>();

            fieldValueList3.Add(new FieldValue("Grid_Item_Number", "214"));
            fieldValueList3.Add(new FieldValue("Grid_Item_Name", "Description Expression"));
            fieldValueList3.Add(new FieldValue("Grid_Item_Type", "Edit"));
            fieldValueList3.Add(new FieldValue("Controller", "false"));
            fieldValueList3.Add(new FieldValue("Dimension", null));
            fieldValueList3.Add(new FieldValue("NoUnitConversion", "false"));
            fieldValueList3.Add(new FieldValue("AltDataSource", null));
            fieldValueList3.Add(new FieldValue("RelationField", null));
            fieldValueList3.Add(new FieldValue("OnFeatures", null));
            fieldValueList3.Add(new FieldValue("OffFeatures", null));
            fieldValueList3.Add(new FieldValue("OrderBy", null));
            fieldValueList3.Add(new FieldValue("ValueList", null));
            fieldValueList3.Add(new FieldValue("ParameterID", "314"));

            toolBox1700UpdateList.Add(
              new updateList1700("config", "Grid_Item_Number=214", fieldValueList3));


        }

        /// <summary>
        /// Grid item 215, User PartNum, with ParameterID 315; only the number, name, parameter and
        /// key differ from the other config rows.
        /// </summary>
        private void addUserPartNumRowInConfigTable(sldtoolboxdata.ToolboxFile tf, ToolboxUpdateFile tuf1701, List<updateList1700> toolBox1700UpdateList, ToolboxUpdateManager updateManager)
        {
            // 4th insert 
            List<FieldValue> fieldValueList4 = new List<FieldValue>();

            fieldValueList4.Add(new FieldValue("Grid_Item_Number", "215"));
            fieldValueList4.Add(new FieldValue("Grid_Item_Name", "User PartNum"));
            fieldValueList4.Add(new FieldValue("Grid_Item_Type", "Edit"));
            fieldValueList4.Add(new FieldValue("Controller", "false"));
            fieldValueList4.Add(new FieldValue("Dimension", null));
            fieldValueList4.Add(new FieldValue("NoUnitConversion", "false"));
            fieldValueList4.Add(new FieldValue("AltDataSource", null));
            fieldValueList4.Add(new FieldValue("RelationField", null));
            fieldValueList4.Add(new FieldValue("OnFeatures", null));
            fieldValueList4.Add(new FieldValue("OffFeatures", null));
            fieldValueList4.Add(new FieldValue("OrderBy", null));
            fieldValueList4.Add(new FieldValue("ValueList", null));
            fieldValueList4.Add(new FieldValue("ParameterID", "315"));


            toolBox1700UpdateList.Add(
              new updateList1700("config", "Grid_Item_Number=215", fieldValueList4));
        }

        /// <summary>
        /// Grid item 216, PartNum Expression, with ParameterID 316; the key text must stay in step
        /// with the Grid_Item_Number value.
        /// </summary>
        private void addPartNumExpressionRowInConfigTable(sldtoolboxdata.ToolboxFile tf, ToolboxUpdateFile tuf1701, List<updateList1700> toolBox1700UpdateList, ToolboxUpdateManager updateManager)
        {
            // 5th insert 
            List<FieldValue> fieldValueList5 = new List<FieldValue>();

            fieldValueList5.Add(new FieldValue("Grid_Item_Number", "216"));
            fieldValueList5.Add(new FieldValue("Grid_Item_Name", "PartNum Expression"));
            fieldValueList5.Add(new FieldValue("Grid_Item_Type", "Edit"));
            fieldValueList5.Add(new FieldValue("Controller", "false"));
            fieldValueList5.Add(new FieldValue("Dimension", null));
            fieldValueList5.Add(new FieldValue("NoUnitConversion", "false"));
            fieldValueList5.Add(new FieldValue("AltDataSource", null));
            fieldValueList5.Add(new FieldValue("RelationField", null));
            fieldValueList5.Add(new FieldValue("OnFeatures", null));
            fieldValueList5.Add(new FieldValue("OffFeatures", null));
            fieldValueList5.Add(new FieldValue("OrderBy", null));
            fieldValueList5.Add(new FieldValue("ValueList", null));
            fieldValueList5.Add(new FieldValue("ParameterID", "316"));

            toolBox1700UpdateList.Add(
              new updateList1700("config", "Grid_Item_Number=216", fieldValueList5));
        }

        /// <summary>
        /// Grid item 217, User Comment, with ParameterID 317; Controller and NoUnitConversion are
        /// the text false, not booleans.
        /// </summary>
        private void addUserCommentRowInConfigTable(sldtoolboxdata.ToolboxFile tf, ToolboxUpdateFile tuf1701, List<updateList1700> toolBox1700UpdateList, ToolboxUpdateManager updateManager)
        {
            // 6th insert 
            List<FieldValue> fieldValueList6 = new List<FieldValue>();

            fieldValueList6.Add(new FieldValue("Grid_Item_Number", "217"));
            fieldValueList6.Add(new FieldValue("Grid_Item_Name", "User Comment"));
            fieldValueList6.Add(new FieldValue("Grid_Item_Type", "Edit"));
            fieldValueList6.Add(new FieldValue("Controller", "false"));
            fieldValueList6.Add(new FieldValue("Dimension", null));
            fieldValueList6.Add(new FieldValue("NoUnitConversion", "false"));
            fieldValueList6.Add(new FieldValue("AltDataSource", null));
            fieldValueList6.Add(new FieldValue("RelationField", null));
            fieldValueList6.Add(new FieldValue("OnFeatures", null));
            fieldValueList6.Add(new FieldValue("OffFeatures", null));
            fieldValueList6.Add(new FieldValue("OrderBy", null));
            fieldValueList6.Add(new FieldValue("ValueList", null));
            fieldValueList6.Add(new FieldValue("ParameterID", "317"));

            toolBox1700UpdateList.Add(
              new updateList1700("config", "Grid_Item_Number=217", fieldValueList6));
        }

        /// <summary>
        /// Grid item 218, Comment Expression, with ParameterID 318, the last of the six config rows
        /// numbered 213 to 218.
        /// </summary>
        private void addCommentExpressionRowInConfigTable(sldtoolboxdata.ToolboxFile tf, ToolboxUpdateFile tuf1701, List<updateList1700> toolBox1700UpdateList, ToolboxUpdateManager updateManager)
        {
            // 7th insert 
            List<FieldValue> fieldValueList7 = new List<FieldValue>();

            fieldValueList7.Add(new FieldValue("Grid_Item_Number", "218"));
            fieldValueList7.Add(new FieldValue("Grid_Item_Name", "Comment Expression"));
            fieldValueList7.Add(new FieldValue("Grid_Item_Type", "Edit"));
            fieldValueList7.Add(new FieldValue("Controller", "false"));
            fieldValueList7.Add(new FieldValue("Dimension", null));
            fieldValueList7.Add(new FieldValue("NoUnitConversion", "false"));
            fieldValueList7.Add(new FieldValue("AltDataSource", null));
            fieldValueList7.Add(new FieldValue("RelationField", null));
            fieldValueList7.Add(new FieldValue("OnFeatures", null));
            fieldValueList7.Add(new FieldValue("OffFeatures", null));
            fieldValueList7.Add(new FieldValue("OrderBy", null));
            fieldValueList7.Add(new FieldValue("ValueList", null));
            fieldValueList7.Add(new FieldValue("ParameterID", "318"));

            toolBox1700UpdateList.Add(
              new updateList1700("config", "Grid_Item_Number=218", fieldValueList7));
        }
        /// <summary>
        /// Queues a properties-table row setting TBOX_HasDescExpression. The key puts the name in
        /// single quotes, while the config keys give bare numbers, and the quoted text must match
        /// the name field exactly.
        /// </summary>
        private void addHasDescExpressionRowInPropertyTable(sldtoolboxdata.ToolboxFile tf, ToolboxUpdateFile tuf1701, List<updateList1700> toolBox1700UpdateList, ToolboxUpdateManager updateManager)
        {

            List<FieldValue> fieldValueList2 = new List<FieldValue>();

            fieldValueList2.Add(new FieldValue("name", "TBOX_HasDescExpression"));
            // The value is the string false rather than a boolean, matching how the config rows
            // store their flags.
            fieldValueList2.Add(new FieldValue("value", "false"));

            toolBox1700UpdateList.Add(
            new updateList1700("properties", "name='TBOX_HasDescExpression'", fieldValueList2));
        }

        /// <summary>
        /// Same shape as the description property row, for TBOX_HasPartNumExpression; the key and
        /// name field must name the same property.
        /// </summary>
        private void addHasPartNumExpressionRowInPropertyTable(sldtoolboxdata.ToolboxFile tf, ToolboxUpdateFile tuf1701, List<updateList1700> toolBox1700UpdateList, ToolboxUpdateManager updateManager)
        {
            List<FieldValue> fieldValueList3 = new List<FieldValue>();

            fieldValueList3.Add(new FieldValue("name", "TBOX_HasPartNumExpression"));
            fieldValueList3.Add(new FieldValue("value", "false"));

            toolBox1700UpdateList.Add(
            new updateList1700("properties", "name='TBOX_HasPartNumExpression'", fieldValueList3));
        }




    }
}

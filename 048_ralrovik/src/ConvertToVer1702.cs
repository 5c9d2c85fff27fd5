/*
 * Walks the toolbox part library and collects record-level changes into one ToolboxUpdateFile.
 * That file is saved and registered with the update manager only when at least one change was
 * queued. ProcessUpdate drives the run: it returns early when the update file already exists, then
 * opens the database, loads the library from the browser folder and builds the in-memory lookup
 * tables. Only then does it start the recursive walk in getRecordValue. For each part file,
 * getRecordValue runs a fixed series of independent checks keyed on the part number ID or file
 * name, each reading MainData, config or properties rows and queuing
 * ToolboxUpdateChangeRecordValue entries. isDesignatedStandard and getCorrectPartNumberID are
 * helpers for those checks, and the two initialize methods fill the hard-coded ID list and ID
 * table they consult. Setup failures return false, while exceptions inside a single file's checks
 * are swallowed so the walk goes on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;

using sldtoolboxdata;

using Xceed.Zip;

namespace ralrovik
{
    /// <summary>
    /// Serializable converter step built on ConvertToVer1600; the constructor passes the toolbox
    /// folder and database file name to the base class, which supplies the Filename that
    /// ProcessUpdate opens. Fields marked NonSerialized are left out of serialized state and are
    /// null after deserialization until ProcessUpdate rebuilds them. A deserialized instance must
    /// therefore run ProcessUpdate before getRecordValue or isDesignatedStandard can use its
    /// tables.
    /// </summary>
    [System.Serializable]
    class ConvertToVer1702 : ConvertToVer1600
    {
        /// <summary>
        /// Backs UpdateCount; it holds 1 until ProcessUpdate replaces it with the library's file
        /// count after a successful library load. It is serialized, so the last count travels with
        /// the object.
        /// </summary>
        private int iupdateCount = 1;

        /// <summary>
        /// Maps an exact part number ID to a partHeadContactData entry and is filled by
        /// initializepartStandardData. getRecordValue consults it in the last check for each file
        /// to decide whether a config row gets a default ParameterID. It is null until
        /// ProcessUpdate has built it.
        /// </summary>
        [System.NonSerialized]
        Dictionary<string, partHeadContactData> ParmeterInNeedsUpdation;

        [System.NonSerialized]
        Dictionary<string, partPitchData> ParmeterInNeedPitchUpdation;

        /// <summary>
        /// Folder that ToolboxLibrary.Initialize reads the part tree from; it is set once in the
        /// constructor and, unlike the lookup tables, is serialized with the object.
        /// </summary>
        string iToolboxPartFolder;

        /// <summary>
        /// Exact, case-sensitive part number IDs that isDesignatedStandard accepts after
        /// normalizing a file's ID; built by initializepartDesigStandardData and null before
        /// ProcessUpdate runs. List.Contains scans linearly, so each lookup may walk the whole
        /// list.
        /// </summary>
        [System.NonSerialized]
        List<string> specifedToolBoxValues;

        /// <summary>
        /// Only the browser folder path is derived here; the lookup tables are built at the start
        /// of each ProcessUpdate call instead, so every run starts from freshly filled tables.
        /// </summary>
        public ConvertToVer1702(string sToolboxFolder, string sDatabaseFilename) : base(sToolboxFolder, sDatabaseFilename)
        {
            // Plain concatenation, so sToolboxFolder must already end with a backslash: toolbox\
            // gives toolbox\browser\, while toolbox without the separator would give
            // toolboxbrowser\.
            iToolboxPartFolder = sToolboxFolder + "browser\\";
        }

        /// <summary>
        /// Reports the part file count from the latest ProcessUpdate run, or 1 before any run has
        /// loaded the library.
        /// </summary>
        public override int UpdateCount
        {
            get { return iupdateCount; }
        }

        /// <summary>
        /// Returns true when the update file already exists, when the walk queued nothing, or when
        /// the queued changes were saved. It returns false when the database cannot be opened, the
        /// library fails to initialize, a lookup table fails to build, the save fails, or any other
        /// exception escapes. The order is fixed: library load, then tables, then the walk, then
        /// one save for the whole batch.
        /// </summary>
        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            try

            {
                // Collects every change record queued by the walk; nothing is written for this
                // batch until Save runs after the walk has finished.
                ToolboxUpdateFile tuf = new ToolboxUpdateFile();
                tuf.Description = "Update";
                tuf.Version = 1703;

                //check to see if the file exists for this update
                if (File.Exists(updateManager.ToolboxUpdateFolder + tuf.Filename))
                {
                    // An update file already present in the update folder counts as success, so a
                    // repeat run does no work and neither rebuilds nor overwrites that file. The
                    // folder and file name are joined by plain concatenation, so the folder string
                    // must end with a separator.
                    return true;
                }

                // Receives Open's error text through ref; the log entry and message below report
                // only the database file name, not this text.
                string sError = "";
                string sWarn = string.Empty;

                // Opened with the first argument true and the update manager's UseSQLiteDB choice;
                // a failed open ends the run before the library is loaded or any table is built.
                DbDatabase db = new DbDatabase(Filename, updateManager.UseSQLiteDB);
                if (db.Open(true, ref sError) == false)
                {
                    LogError("Failed to open database " + Filename);
                    string message1 = "Failed to open database " + Filename;
                    // The owner form is created with TopMost set so the message appears above
                    // other windows; Show blocks until the user closes it, and only then does the
                    // method return false.
                    System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form { TopMost = true }, message1);
                    return false;
                }


                ToolboxLibrary tbl = new ToolboxLibrary();
                ErrorEnums ee;
                // The library loads from the browser folder; any error code other than eOk ends
                // the run before the lookup tables are built, so no partial walk can happen.
                ee = tbl.Initialize(iToolboxPartFolder);
                if (ee != ErrorEnums.eOk)
                {
                    LogError("Failed to initialize toolbox library");
                    return false;
                }

                // The library's FileCount becomes the value behind UpdateCount before the walk
                // starts, so listeners see the final size of the run up front.
                iupdateCount = tbl.FileCount;
                // The name passed must match the UpdateCount property exactly, or bindings
                // listening for that property will not refresh.
                OnPropertyChanged("UpdateCount");


                try
                {
                    // All three tables must be built before the walk, because getRecordValue reads
                    // specifedToolBoxValues (through isDesignatedStandard) and
                    // ParmeterInNeedsUpdation for every file. An exception here is logged and
                    // ends the update before the walk.
                    initializepartDesigStandardData();
                    initializepartStandardData();
                    initializepartPitchData();
                } catch (Exception e)
                {
                    // A failure in any of the three builders ends the run with false before the
                    // walk, so no change is ever queued from a half-built table.
                    LogError("Exception caught: " + e.Message);
                    return false;
                }



                // Only the first top-level child is passed to the walk; any siblings after it are
                // not visited in this run. A null or empty Children list skips the walk entirely,
                // no change is queued, and the method still returns true.
                if (tbl.Children != null && tbl.Children.Count > 0)
                {
                    getRecordValue(tbl.Children[0], tuf, updateManager);
                }



                // The update file is saved only when the walk queued at least one change; with
                // none, nothing is saved or registered and the method returns true.
                if (tuf.UpdateCount > 0)
                {
                    if (tuf.Save(updateManager))
                    {
                        // The file is registered with the manager only after Save reports success,
                        // so a failed write is never handed on as an available update.
                        updateManager.AddUpdatesFile(tuf);
                    }
                    else
                    {
                        // log errors
                        LogError("Failed to save 1703 update file");
                        // A failed save returns false without registering the file; the changes
                        // queued in memory are discarded with tuf.
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches anything not handled above, including an exception thrown while the walk
                // enumerates a directory, and turns it into a logged failure with an empty context
                // string.
                LogException(ex, string.Empty);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Recursive walk over the library tree. Directories recurse into each child in order,
        /// files run a fixed series of independent checks, and any other item type is ignored. Each
        /// check reads a table from the file's ItemDataSet and adds change records to tu; each
        /// record names the file, the table, a row filter, a column and the new value. The checks
        /// never stop after a match, so one file can receive changes from several of them.
        /// </summary>
        private void getRecordValue(ToolboxItemBase tib, ToolboxUpdateFile tu, ToolboxUpdateManager updateManager)
        {

            if (tib is ToolboxDirectory)
            {
                // Recursion depth equals the folder nesting depth. This loop sits outside any try,
                // so an exception while enumerating a directory propagates to ProcessUpdate's
                // outer catch and ends the whole run with false.
                foreach (ToolboxItemBase tf in (tib as ToolboxDirectory).Children)
                {
                    getRecordValue(tf, tu, updateManager);
                }
            }

            else if (tib is ToolboxFile)
            {
                // The cast cannot yield null here because the type test just above already passed.
                ToolboxFile tf = tib as ToolboxFile;

                // A file without a document manager is given the update manager's one before any
                // of its properties, such as PartNumberID or ItemDataSet, are read below.
                if (tf.getDocManager() == null)
                    tf.setDocManager(updateManager.getupdateDocManager());

                //call this to make sure the PartNumberID is all set right
                String sStandardName = tf.StandardName;
                String sComponentType = tf.ComponentType.ToString();
                String sCategory = tf.Parent.Title;

                String partNumId = tf.PartNumberID;

                // These IDs are matched by substring, so any part number ID that contains one of
                // them, with any prefix or suffix, takes the diameter check below.
                String GBBLOTS_HEX_04 = "HND_MIL_NUTS_PN";
                String GBBLOTS_HEX_05 = "HNA_MIL_NUTS_PN";
                String GBBLOTS_HEX_06 = "HNB_MIL_NUTS_PN";

                // Stud IDs for the config value-list check. Matching is substring-based, and
                // STUD_1D938 is not contained in STUD_1Dfine938, so each fine variant needs its
                // own entry.
                String GBBLOTS_STUD_01 = "STUD_125D939_DIN_BS_PN";
                String GBBLOTS_STUD_02 = "STUD_1D938_DIN_BS_PN";
                String GBBLOTS_STUD_03 = "STUD_25D940_DIN_BS_PN";
                String GBBLOTS_STUD_04 = "STUD_2D835_DIN_BS_PN";

                String GBBLOTS_STUD_07 = "STUD_125Dfine939_DIN_BS_PN";
                String GBBLOTS_STUD_08 = "STUD_1Dfine938_DIN_BS_PN";
                String GBBLOTS_STUD_09 = "STUD_25Dfine940_DIN_BS_PN";
                String GBBLOTS_STUD_10 = "STUD_2Dfine835_DIN_BS_PN";


                // The single socket head screw ID whose M12 rows receive the counterbore value
                // further down.
                String partNumIdToCheck = "SHCSCREW7984_DIN_BS_PN";


                // These are compared against the upper-cased file name without its folder, so they
                // must stay upper case. Each keeps the trailing word SERIES, which stops the 303
                // text from matching a 303D file name.
                String TAPER_302 = "TAPER ROLLER BEARING 302 SERIES";
                String TAPER_303 = "TAPER ROLLER BEARING 303 SERIES";
                String TAPER_303D = "TAPER ROLLER BEARING 303D SERIES";
                String TAPER_322 = "TAPER ROLLER BEARING 322 SERIES";
                String TAPER_323 = "TAPER ROLLER BEARING 323 SERIES";

                // One try guards every check for this file. An exception outside the inner row
                // loops, such as a null ItemDataSet, drops the remaining checks for this file
                // only, and the walk continues with the next item in the directory.
                try
                {

                    // A null or empty part number ID gets no changes at all, since every check
                    // below keys on it.
                    if (!string.IsNullOrEmpty(tf.PartNumberID))
                    {
                        // Diameter backfill for the three listed nut IDs. For each MainData row
                        // whose diameter cell is empty, the size label is mapped to a decimal and
                        // written to DIAMETER on the rows with that size. This runs whatever the
                        // file's standard name is.
                        if (tf.PartNumberID.Contains(GBBLOTS_HEX_04) || tf.PartNumberID.Contains(GBBLOTS_HEX_05) || tf.PartNumberID.Contains(GBBLOTS_HEX_06))
                        {
                            //Get the data set we want!
                            DataTable dtMainTable = tf.ItemDataSet.Tables["MainData"];
                            // DataTableCollection returns null for a table name it does not hold,
                            // so a file without MainData is passed over without error.
                            if (dtMainTable != null)
                            {
                                try
                                {
                                    String sSize = "";
                                    // The empty catch below means an exception in any row, for
                                    // example a missing size or diameter column, abandons the
                                    // remaining rows of this table. The later checks for the file
                                    // still run.
                                    foreach (DataRow dr in dtMainTable.Rows)
                                    {
                                        sSize = dr["size"].ToString();

                                        string sValue = "";
                                        // ToString on a DBNull cell yields an empty string, so
                                        // both null and empty diameters take this branch; rows
                                        // that already have a diameter get no change.
                                        if (string.IsNullOrEmpty(dr["diameter"].ToString()))
                                        {

                                            //#0 = 0.06
                                            //Start at #4 = 0.112
                                            //Grow by 0.026 for each increment
                                            if (sSize.Equals("#0"))
                                            {
                                                sValue = "0.06";
                                            }

                                            // The #0 test sits outside this else-if chain, but #0
                                            // matches none of the chain's labels, so its 0.06
                                            // stands. Numbered sizes follow the 0.026 step from
                                            // #4: #10 is 0.112 + 3 × 0.026 = 0.190. Fraction
                                            // labels are their decimal values, for example 5/16 =
                                            // 0.3125.
                                            if (sSize.Equals("#2"))
                                            {
                                                sValue = "0.086";
                                            }
                                            else if (sSize.Equals("#4"))
                                            {
                                                sValue = "0.112";
                                            }
                                            else if (sSize.Equals("#6"))
                                            {
                                                sValue = "0.138";
                                            }
                                            else if (sSize.Equals("#8"))
                                            {
                                                sValue = "0.164";
                                            }
                                            else if (sSize.Equals("#10"))
                                            {
                                                sValue = "0.190";
                                            }
                                            else if (sSize.Equals("1/4"))
                                            {
                                                sValue = "0.25";
                                            }
                                            else if (sSize.Equals("5/16"))
                                            {
                                                sValue = "0.3125";
                                            }
                                            else if (sSize.Equals("3/8"))
                                            {
                                                sValue = "0.375";
                                            }
                                            else if (sSize.Equals("1/2"))
                                            {
                                                sValue = "0.5";
                                            }
                                            else if (sSize.Equals("5/8"))
                                            {
                                                sValue = "0.625";
                                            }

                                            // A size with no mapping, such as #12 or 3/4, leaves
                                            // sValue empty, and the record below is still added
                                            // with that empty value for its rows.
                                            string sSearchText = "size='" + sSize + "'";
                                            // The filter is the row's raw size in single quotes,
                                            // for example size='#6', so every row sharing that
                                            // label gets the same value. The final flag is true
                                            // here and in the other records of this walk, and
                                            // false only for the sort_specification_Size records.
                                            ToolboxUpdateChangeRecordValue sizeTag = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", sSearchText, "DIAMETER", sValue, true);
                                            tu.AddUpdate(sizeTag);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    

                                }
                            }
                        }

                        // this updates records value in mainData: sort_specification_Size
                        if (isDesignatedStandard(tf))
                        {

                            //Add tag to Hex Head Bolt and Screw parts, and to the listed nut parts
                            if (tf.ComponentType == ToolboxComponentType.HexHeadBolt ||
                                                  tf.PartNumberID.Contains("HBOLT8765_ISO_BS_PN") ||
                                                  tf.PartNumberID.Contains("HBOLT8676_ISO_BS_PN") ||
                                                  tf.PartNumberID.Contains("EYEBOLT580_DIN_BS_PN") ||
                                                  tf.PartNumberID.Contains("GB_BLOTS_HEXAGON_TYPE_01") ||
                                                  tf.PartNumberID.Contains("GB_BLOTS_HEXAGON_TYPE_02") ||
                                                  tf.PartNumberID.Contains("GB_Fastener_Bolts_TYPE_13") ||
                                                  tf.PartNumberID.Contains("LENUT582_DIN_NUTS_PN") ||
                                                  tf.PartNumberID.Contains("DCNUT1587_FINE_DIN_NUTS_PN") ||
                                                  tf.PartNumberID.Contains("PTNUT12125_ISO_NUTS_PN") ||
                                                  tf.PartNumberID.Contains("PTNUT12126_ISO_NUTS_PN") ||
                                                  tf.PartNumberID.Contains("HNUTFINE6923_DIN_NUTS_PN") ||
                                                  tf.PartNumberID.Contains("HNUT8675_ISO_NUTS_PN") ||
                                                  tf.PartNumberID.Contains("HNUT8673_ISO_NUTS_PN") ||
                                                  tf.PartNumberID.Contains("HNUT8674_ISO_NUTS_PN") ||
                                                  tf.PartNumberID.Contains("PTNUT10512_ISO_NUTS_PN") ||
                                                  tf.PartNumberID.Contains("PTNUT10513_ISO_NUTS_PN"))
                            {


                                //Get the data set we want!
                                DataTable dtMainTable = tf.ItemDataSet.Tables["MainData"];
                                // The sort value is built for every MainData row of a qualifying
                                // part. A part that passes isDesignatedStandard but is neither a
                                // HexHeadBolt nor one of the listed IDs gets no sort value.
                                if (dtMainTable != null)
                                {
                                    try
                                    {
                                        // sSize keeps the raw label, which is used for the row
                                        // filter, while sModifiedValue carries the normalized text
                                        // that is written. The filter must use the raw label so
                                        // that it still matches the stored cell.
                                        String sSize = "";
                                        String sModifiedValue = "";
                                        foreach (DataRow dr in dtMainTable.Rows)
                                        {
                                            // The size column is the default source. The two ID
                                            // lists below switch it to THREAD_DESIG or size_desig,
                                            // and the filter built at the end of the loop tests
                                            // those same lists.
                                            sSize = dr["size"].ToString();

                                            // The ID lists here and in the filter branches at the
                                            // end of the loop must stay identical. Otherwise a
                                            // value read from one column would be filtered against
                                            // a different one, and the change would miss its row.
                                            if (tf.PartNumberID.Contains("LENUT582_DIN_NUTS_PN") ||
                                                tf.PartNumberID.Contains("DCNUT1587_FINE_DIN_NUTS_PN"))
                                            {
                                                // For these two nut families the size column is not
                                                // used at all; THREAD_DESIG supplies both the value
                                                // and the filter.
                                                sSize = dr["THREAD_DESIG"].ToString();
                                            }

                                            if (tf.PartNumberID.Contains("PTNUT12125_ISO_NUTS_PN") ||
                                                tf.PartNumberID.Contains("PTNUT12126_ISO_NUTS_PN") ||
                                                tf.PartNumberID.Contains("HNUTFINE6923_DIN_NUTS_PN"))
                                            {
                                                // These three families read and filter on size_desig
                                                // instead of size.
                                                sSize = dr["size_desig"].ToString();
                                            }


                                            // Normalization runs in a fixed order. Capital X
                                            // becomes x, a trailing .0 is cut when an x is
                                            // present, eyebolts drop everything from the last x,
                                            // and the listed ISO IDs append x plus the pitch.
                                            // Example: M20X2.0 becomes M20x2.0, then M20x2, and
                                            // for the eyebolt M20.
                                            sModifiedValue = sSize;
                                            


                                            if (sSize.Contains("X"))
                                            {
                                                // Only a capital X is lowered. The later steps test
                                                // for a lowercase x, so without this step M16X1.5
                                                // would skip both the .0 trimming and the eyebolt
                                                // cut.
                                                sModifiedValue = sModifiedValue.Replace("X", "x");
                                            }

                                            // in case of .0 i.e M16x1.5.0
                                            if (sModifiedValue.Contains("x"))
                                            {

                                                // Only the final .0 goes: LastIndexOf finds the last
                                                // dot and Substring keeps the text before it. So
                                                // M16x1.0 becomes M16x1, while M16x1.25 is
                                                // untouched; without an x the ending is kept even
                                                // when it is .0.
                                                if (sModifiedValue.EndsWith(".0"))
                                                {
                                                    int charLocation = sModifiedValue.LastIndexOf(".");
                                                    sModifiedValue = sModifiedValue.Substring(0, charLocation);
                                                }
                                            }

                                            // Eyebolt sizes keep only the text before the last x,
                                            // so M20x2 becomes M20; a size with no x passes
                                            // through unchanged.
                                            if (tf.PartNumberID.Contains("EYEBOLT580_DIN_BS_PN"))
                                            {
                                                if (sModifiedValue.Contains("x"))
                                                {
                                                    int charLocation = sModifiedValue.LastIndexOf("x");
                                                    sModifiedValue = sModifiedValue.Substring(0, charLocation);
                                                }
                                            }


                                            // For these ISO IDs the pitch column is appended after
                                            // an x, once its own trailing .0 is dropped. Size M8
                                            // with pitch 1.0 gives M8x1, and with pitch 1.25 gives
                                            // M8x1.25. Rows of these parts must have a pitch
                                            // column; without one the row loop stops at the first
                                            // row.
                                            if (tf.PartNumberID.Contains("HNUT8675_ISO_NUTS_PN") ||
                                                 tf.PartNumberID.Contains("HNUT8673_ISO_NUTS_PN") ||
                                                 tf.PartNumberID.Contains("HNUT8674_ISO_NUTS_PN") ||
                                                 tf.PartNumberID.Contains("PTNUT10512_ISO_NUTS_PN") ||
                                                 tf.PartNumberID.Contains("PTNUT10513_ISO_NUTS_PN") ||
                                                 tf.PartNumberID.Contains("HBOLT8765_ISO_BS_PN") ||
                                                 tf.PartNumberID.Contains("HBOLT8676_ISO_BS_PN"))
                                            {
                                                String pitchValue = dr["pitch"].ToString();
                                                // The same trailing .0 rule as for the size text is
                                                // applied, so 1.0 becomes 1 while 1.5 stays.
                                                if (pitchValue.EndsWith(".0"))
                                                {
                                                    int charLocation = pitchValue.LastIndexOf(".");
                                                    pitchValue = pitchValue.Substring(0, charLocation);
                                                }
                                                sModifiedValue = sModifiedValue + "x" + pitchValue;
                                            }



                                            // The three branches differ only in the filter column,
                                            // mirroring where sSize was read; every other
                                            // qualifying part filters on size.
                                            if (tf.PartNumberID.Contains("LENUT582_DIN_NUTS_PN") ||
                                                tf.PartNumberID.Contains("DCNUT1587_FINE_DIN_NUTS_PN"))
                                            {

                                                // The filter uses the raw label, for example
                                                // THREAD_DESIG='M10X1' for a row whose written sort
                                                // value is M10x1.
                                                String sSearchText = "THREAD_DESIG='" + sSize + "'";
                                                // Writes sort_specification_Size with the flag
                                                // false, the one kind of change in this walk that
                                                // passes false.
                                                ToolboxUpdateChangeRecordValue sizeTag = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", sSearchText, "sort_specification_Size", sModifiedValue, false);
                                                tu.AddUpdate(sizeTag);
                                            } else if (tf.PartNumberID.Contains("PTNUT12125_ISO_NUTS_PN") ||
                                                tf.PartNumberID.Contains("PTNUT12126_ISO_NUTS_PN") ||
                                                tf.PartNumberID.Contains("HNUTFINE6923_DIN_NUTS_PN"))
                                            {

                                                String sSearchText = "size_desig='" + sSize + "'";
                                                ToolboxUpdateChangeRecordValue sizeTag = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", sSearchText, "sort_specification_Size", sModifiedValue, false);
                                                tu.AddUpdate(sizeTag);
                                            }
                                            else
                                            {
                                                // The default branch, taken by hex head bolts and
                                                // the remaining listed IDs, filters on the size
                                                // column.
                                                String sSearchText = "size='" + sSize + "'";
                                                ToolboxUpdateChangeRecordValue sizeTag = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", sSearchText, "sort_specification_Size", sModifiedValue, false);
                                                tu.AddUpdate(sizeTag);
                                            }

                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        
                                    }
                                }
                            }
                        }



                        //fix GB_PINS_TYPE26 size
                        /**
                         * FRO THIS PART NUMBER IS THE SIZE HAS A PROBLEM
                         * DEFAULT VALUE IS: 1.6 2.0 2.5 3.2 4.0 5 6 8 10 14 18 22 27 36 46 60
                         * BUT AS YOU CAN SEE ALL VALUES HAVE TRAILING SPACES, WE NEED TO REMOVE THEM
                         * > 1.6
                         * > 2.0
                         * > 2.5
                         * > 3.2
                         * > 4
                         * > 5
                         * > 6
                         * > 8
                         * > 10
                         * > 14
                         * > 18
                         * > 22
                         * > 27
                         * > 36
                         * > 46
                         * > 60         <--- this is fine because there is no trailing spaces.
                         */
                        if (tf.PartNumberID.Contains("GB_PINS_TYPE26"))
                        {
                            //Get the data set we want!
                            DataTable dtMainTable = tf.ItemDataSet.Tables["MainData"];
                            // Any row with an empty size is skipped. Every other row gets a
                            // record, even one whose size has no surrounding spaces; then the new
                            // value simply equals the old.
                            if (dtMainTable != null)
                            {
                                try
                                {
                                    String sSize = "";
                                    foreach (DataRow dr in dtMainTable.Rows)
                                    {
                                        sSize = dr["size"].ToString();
                                        // ToString on DBNull gives an empty string, so null sizes
                                        // are also skipped by this test.
                                        if (!string.IsNullOrEmpty(sSize)) //IsEmpty string might not work for special cases.
                                        {
                                            //remove all trailing white spaces
                                            String sValue = sSize.Trim();
                                            // The filter uses the untrimmed label so it matches
                                            // the stored cell; for example, size='2.0 ' receives
                                            // 2.0. Trim also removes leading spaces, not only
                                            // trailing ones, and the value is written back to the
                                            // same size column the filter tests.
                                            String sSearchText = "size='" + sSize + "'";
                                            ToolboxUpdateChangeRecordValue sizeTag = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", sSearchText, "size", sValue, true);
                                            tu.AddUpdate(sizeTag);
                                        }

                                    }
                                }
                                catch (Exception ex)
                                {
                                    
                                }
                            }
                        }




                        //Update SHCSCREW7984_DIN_BS_PN. HEX Socket Head Screw DIN 7984 style Size M12 gets CBORE Diameter 20.
                        if (tf.PartNumberID.Contains(partNumIdToCheck))
                        {
                            //Get the data set we want!
                            DataTable dtMainTable = tf.ItemDataSet.Tables["MainData"];
                            // Only this one part number is handled, matched by substring so
                            // prefixed copies take it too.
                            if (dtMainTable != null)
                            {
                                try
                                {
                                    String tgSize = "";
                                    foreach (DataRow dr in dtMainTable.Rows)
                                    {
                                        // xxCBORE_DIA is read before the size test on every row,
                                        // so a table without that column throws on its first row
                                        // and yields no record, even for M12.
                                        tgSize = dr["size"].ToString();

                                        String tgCBORE = "";
                                        String valCBORE = dr["xxCBORE_DIA"].ToString();



                                        // The match is the exact, case-sensitive label M12; other
                                        // sizes keep their counterbore. A part with several M12
                                        // rows gets one identical record per row, all with filter
                                        // size='M12' and value 20.
                                        if (tgSize.Equals("M12"))
                                        {
                                            tgCBORE = "20";
                                            String sSearchText = "size='" + tgSize + "'";
                                            ToolboxUpdateChangeRecordValue dimensionTag = new ToolboxUpdateChangeRecordValue(tf.Filename, "MainData", sSearchText, "xxCBORE_DIA", tgCBORE, true);
                                            tu.AddUpdate(dimensionTag);
                                        }



                                    }
                                }
                                catch (Exception ex)
                                {
                                    
                                }
                            }
                        }



                        // Updating Standard Threaded Studs for DIN tag from configTable (Grid_Item_Number = 1001) where
                        // ValueList = <Grid990> x <Grid10>
                        if (tf.PartNumberID.Contains(GBBLOTS_STUD_01) ||
                                                tf.PartNumberID.Contains(GBBLOTS_STUD_02) ||
                                                tf.PartNumberID.Contains(GBBLOTS_STUD_03) ||
                                                tf.PartNumberID.Contains(GBBLOTS_STUD_04) ||
                                                tf.PartNumberID.Contains(GBBLOTS_STUD_07) ||
                                                tf.PartNumberID.Contains(GBBLOTS_STUD_08) ||
                                                tf.PartNumberID.Contains(GBBLOTS_STUD_09) ||
                                                tf.PartNumberID.Contains(GBBLOTS_STUD_10))
                        {


                            //Get the data set we want!
                            DataTable dtMainTable = tf.ItemDataSet.Tables["config"];
                            // Unlike the other checks, this one reads the config table rather than
                            // MainData and changes a single config row, not one row per data row.
                            if (dtMainTable != null)
                            {
                                try
                                {
                                    String selectStatement = "Grid_Item_Number = 1001";
                                    DataRow[] foundRows;
                                    // Select evaluates the filter as a DataColumn expression. Only
                                    // the first matching row is read, and with no match no record
                                    // is added.
                                    foundRows = dtMainTable.Select(selectStatement);

                                    if (foundRows.Length > 0)
                                    {
                                        // The direct cast throws InvalidCastException when
                                        // ValueList is DBNull; the empty catch below then skips
                                        // this check for the file.
                                        String gValue = (String)foundRows[0]["ValueList"];
                                        // Removes the literal x between the two grid placeholders.
                                        // String.Replace matches exactly, spaces included, so a
                                        // different spacing is left alone. The record below is
                                        // added whether or not anything was replaced.
                                        gValue = gValue.Replace("<Grid990> x <Grid10>", "<Grid990> <Grid10>");

                                        // The record carries its own filter string, written
                                        // without spaces around the equals sign, separate from the
                                        // expression used for Select above.
                                        String selectStat = "Grid_Item_Number=1001";

                                        ToolboxUpdateChangeRecordValue dimensionTag = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", selectStat, "ValueList", gValue, true);
                                        tu.AddUpdate(dimensionTag);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    
                                }
                            }
                        }



                        //Updating taper roller bearing KS_BEARINGS_TRB320_PN file name with those specified and filepath
                        //Taper Roller Bearings 
                        if (tf.PartNumberID.Contains("KS_BEARINGS_TRB320_PN") &&
                            (Path.GetFileName(tf.Filename).ToUpper().Contains(TAPER_302) ||
                             Path.GetFileName(tf.Filename).ToUpper().Contains(TAPER_303) ||
                             Path.GetFileName(tf.Filename).ToUpper().Contains(TAPER_303D) ||
                             Path.GetFileName(tf.Filename).ToUpper().Contains(TAPER_322) ||
                             Path.GetFileName(tf.Filename).ToUpper().Contains(TAPER_323)))
                        {
                            // get the new number
                            String correct_PartId = string.Empty;
                            // Both values start empty and are overwritten by whichever series test
                            // matches. The outer condition guarantees at least one does, and since
                            // the tests are separate ifs, a name containing two series texts would
                            // keep the later one.
                            String tapr_DIN = "";
                            // Each branch passes its series ID to getCorrectPartNumberID, which
                            // swaps only the TRB320 text in the file's ID and keeps any prefix or
                            // suffix.
                            if (Path.GetFileName(tf.Filename).ToUpper().Contains(TAPER_302))
                            {
                                correct_PartId = getCorrectPartNumberID(tf, "KS_BEARINGS_TRB302_PN");
                                tapr_DIN = "Taper Roller Bearing - 302 Series";
                            }

                            if (Path.GetFileName(tf.Filename).ToUpper().Contains(TAPER_303))
                            {
                                correct_PartId = getCorrectPartNumberID(tf, "KS_BEARINGS_TRB303_PN");
                                tapr_DIN = "Taper Roller Bearing - 303 Series";
                            }

                            if (Path.GetFileName(tf.Filename).ToUpper().Contains(TAPER_303D))
                            {
                                correct_PartId = getCorrectPartNumberID(tf, "KS_BEARINGS_TRB303D_PN");
                                tapr_DIN = "Taper Roller Bearing - 303D Series";
                            }

                            if (Path.GetFileName(tf.Filename).ToUpper().Contains(TAPER_322))
                            {
                                correct_PartId = getCorrectPartNumberID(tf, "KS_BEARINGS_TRB322_PN");
                                tapr_DIN = "Taper Roller Bearing - 322 Series";
                            }

                            if (Path.GetFileName(tf.Filename).ToUpper().Contains(TAPER_323))
                            {
                                correct_PartId = getCorrectPartNumberID(tf, "KS_BEARINGS_TRB323_PN");
                                tapr_DIN = "Taper Roller Bearing - 323 Series";
                            }

                            //modify properties table tag change TBOX_PartNumberID
                            ToolboxUpdateChangeRecordValue tgRecord = new ToolboxUpdateChangeRecordValue(tf.Filename, "properties", "name='TBOX_PartNumberID'", "value", correct_PartId, true);
                            // Two changes per matching file: the properties row named
                            // TBOX_PartNumberID receives the corrected ID, and the config row at
                            // Grid_Item_Number 313 receives the series label as its ValueList.
                            tu.AddUpdate(tgRecord);

                            //modify config table ValueList where Grid_Item_Number is 313
                            string metadataWhere = "Grid_Item_Number=" + "313";
                            // Built by concatenation to Grid_Item_Number=313, the same unquoted
                            // numeric form used by the stud and ParameterID filters.
                            ToolboxUpdateChangeRecordValue tgRecord2 = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", metadataWhere, "ValueList", tapr_DIN, true);
                            tu.AddUpdate(tgRecord2);
                        }

                        {
                            // update add namingconvention records: ParmeterInNeedsUpdation
                            string newPartNumberID = tf.PartNumberID;
                            // The lookup uses the exact, full part number ID, so an ID with any
                            // prefix or suffix, such as one beginning with user_, matches no key
                            // here even when its base ID is listed.
                            if ( ParmeterInNeedsUpdation.ContainsKey ( newPartNumberID ) && ParmeterInNeedsUpdation.TryGetValue ( newPartNumberID, out partHeadContactData modify ) )
                            {
                                string tgData = modify.getExistingGridData();
                                string tgParameter = modify.getExistingParamterId();

                                // The filter is Grid_Item_Number= followed by the entry's grid
                                // data text, unquoted, so that text has to be a bare number for
                                // the filter to compare correctly.
                                string metadataWhere = "Grid_Item_Number=" + tgData;
                                // String.Compare with ignoreCase true accepts Null, NULL or null,
                                // and a null or empty parameter also qualifies. Any other value,
                                // for example 22, means no change for this file.
                                if (string.IsNullOrEmpty(tgParameter) || string.Compare(tgParameter, "Null", true) == 0)
                                {
                                    // The matched config row's ParameterID is set to 321; this is
                                    // the only check in the walk that writes ParameterID.
                                    ToolboxUpdateChangeRecordValue update1 = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", metadataWhere, "ParameterID", "321", true);
                                    tu.AddUpdate(update1);

                                }

                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    
                }
            }


        }


        /// <summary>
        /// Returns newPartId outright when the ID equals KS_BEARINGS_TRB320_PN, and otherwise
        /// replaces every occurrence of that text. Example: user_KS_BEARINGS_TRB320_PN with
        /// KS_BEARINGS_TRB303_PN gives user_KS_BEARINGS_TRB303_PN. The only caller has already
        /// checked that the ID contains the TRB320 text, so the replacement always finds a match
        /// there.
        /// </summary>
        private String getCorrectPartNumberID(ToolboxFile tf, String newPartId)
        {
            String correct_PartId = "";
            if (tf.PartNumberID.Equals("KS_BEARINGS_TRB320_PN"))
                correct_PartId = newPartId;
            else
                correct_PartId = tf.PartNumberID.Replace("KS_BEARINGS_TRB320_PN", newPartId);

            return correct_PartId;
        }

        /// <summary>
        /// Decides whether a file qualifies for the sort_specification_Size change. A StandardName
        /// of DIN, AS, GB, IS, ISO or KS, in any case, passes at once. Otherwise the part number ID
        /// is normalized and looked up in specifedToolBoxValues, with a fallback list of family
        /// substrings. It reads specifedToolBoxValues, so initializepartDesigStandardData must have
        /// run first.
        /// </summary>
        private bool isDesignatedStandard(ToolboxFile tf)
        {
            // This stays false: every true result leaves through an early return, so reaching the
            // final return means no rule matched.
            bool result = false;
            //if it's one of the designated DIN ,AS,GB,IS,ISO and KS it gets designated mainData tag.
            if (string.Compare(tf.StandardName, "DIN", ignoreCase: true) == 0 ||
                string.Compare(tf.StandardName, "AS", ignoreCase: true) == 0 ||
                string.Compare(tf.StandardName, "GB", ignoreCase: true) == 0 ||
                string.Compare(tf.StandardName, "IS", ignoreCase: true) == 0 ||
                string.Compare(tf.StandardName, "ISO", ignoreCase: true) == 0 ||
                string.Compare(tf.StandardName, "KS", ignoreCase: true) == 0)
            {
                return true;
            }
            else if (tf.PartNumberID.StartsWith("user", System.StringComparison.CurrentCultureIgnoreCase))
            {

                //The PartNumberID might have an extra prefix,  remove it and then compate the partNumberId
                string newPartNumberID = tf.PartNumberID;

                // For IDs starting with user, in any case, everything up to and including the
                // first underscore is dropped as a prefix, so user_GB_NUT_TYPE06 is looked up as
                // GB_NUT_TYPE06.
                int index = newPartNumberID.IndexOf("_");

                // With no underscore IndexOf gives -1, so an ID such as userpart skips this block
                // and returns false without trying the family list.
                if (index > 0)
                {
                    string partNumID = newPartNumberID.Substring(index + 1);

                    // determine if the part number needs the new tags
                    // list of part numbers
                    if (specifedToolBoxValues.Contains(partNumID))
                    {
                        //Existing user parts.
                        return true;
                    }
                    else
                    {
                        // When the stripped ID is not in the list, the full prefixed ID is tested
                        // for any of these family substrings. Contains is case-sensitive, so
                        // user_gb_nut_type06 would not match.
                        if (tf.PartNumberID.Contains("KEY_AS_WOODRUFF") ||
                                tf.PartNumberID.Contains("KEY_AS_SQUARE") ||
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
                                tf.PartNumberID.Contains("ISO_KEY_WOODRUFF"))
                        {
                            return true;

                        }
                    }


                }
            }
            else
            {
                //Get the part numder that have the extraction
                string newPartNumberID = tf.PartNumberID;
                // For other standards the ID is cut at the last _PN and _PN is appended again, so
                // anything after it is ignored: HNUT6331_DIN_NUTS_PN_X is looked up as
                // HNUT6331_DIN_NUTS_PN.
                int index = newPartNumberID.LastIndexOf("_PN");

                // _PN is three characters long, so any match at an index above 0 also passes the
                // length test. The condition therefore reduces to the ID holding _PN somewhere
                // after its first character.
                if (index > 0 && (newPartNumberID.Length > index + 2))
                {
                    String checkStringExt = tf.PartNumberID.Substring(index);

                    //I need this part number
                    string partNumID = newPartNumberID.Substring(0, index);
                    // This branch always rebuilds an ID ending in _PN, so list entries without
                    // that ending, such as GB_NUT_TYPE82 or KEY_AS_SQUARE, cannot match here. An
                    // ID that contains _PN but is not listed returns false without the family
                    // check below.
                    partNumID += "_PN";

                    // determine if the part number needs the new tags
                    // list of part numbers
                    if (specifedToolBoxValues.Contains(partNumID))
                    {
                        return true;
                    }
                }
                else
                {
                    // Only IDs without _PN after the first character reach this family list; for
                    // example, GB_BLOTS_HEXAGON_TYPE_01 passes through the GB_BLOTS_HEXAGON_TYPE
                    // substring.
                    if (tf.PartNumberID.Contains("KEY_AS_WOODRUFF") ||
                                tf.PartNumberID.Contains("KEY_AS_SQUARE") ||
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
                                tf.PartNumberID.Contains("ISO_KEY_WOODRUFF"))
                    {
                        return true;

                    }

                }


            }

            return result;
        }





        /// <summary>
        /// Rebuilds the exact-ID table read by the last check in getRecordValue. Each entry repeats
        /// its key as the first constructor argument, followed by two texts: a number, and either a
        /// number or the literal Null that getRecordValue tests case-insensitively. Dictionary.Add
        /// throws on a repeated key, so every key must be unique. Such an exception surfaces in
        /// ProcessUpdate's table-building catch and ends the run with false.
        /// </summary>
        protected void initializepartStandardData()
        {
            // A new dictionary on each call, so running ProcessUpdate twice on one object does not
            // raise duplicate-key errors from the earlier entries.
            ParmeterInNeedsUpdation = new Dictionary<string, partHeadContactData>();

            // Keys use the default ordinal, case-sensitive comparer, so each must equal the file's
            // PartNumberID character for character, case included.
            ParmeterInNeedsUpdation.Add("HWMS_AI_BS_PN", new partHeadContactData("HWMS_AI_BS_PN", "140", "Null"));
            ParmeterInNeedsUpdation.Add("EYEBOLT-TYPE2_AI_BS_PN", new partHeadContactData("EYEBOLT-TYPE2_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("HEXHTS_AI_BS_PN", new partHeadContactData("HEXHTS_AI_BS_PN", "50", "22"));
            ParmeterInNeedsUpdation.Add("AHCONE_AI_BS_PN", new partHeadContactData("AHCONE_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("AHCUP_AI_BS_PN", new partHeadContactData("AHCUP_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("AHDOG_AI_BS_PN", new partHeadContactData("AHDOG_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("AHFLAT_AI_BS_PN", new partHeadContactData("AHFLAT_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("AHOVAL_AI_BS_PN", new partHeadContactData("AHOVAL_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("AHPLAIN_AI_BS_PN",  new partHeadContactData("AHPLAIN_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("ARCONE_AI_BS_PN", new partHeadContactData("ARCONE_AI_BS_PN", "100", "Null"));
            ParmeterInNeedsUpdation.Add("ARCUP_AI_BS_PN", new partHeadContactData("ARCUP_AI_BS_PN", "100", "Null"));
            ParmeterInNeedsUpdation.Add("ARDOG_AI_BS_PN", new partHeadContactData("ARDOG_AI_BS_PN", "100", "Null"));
            ParmeterInNeedsUpdation.Add("ARFLAT_AI_BS_PN", new partHeadContactData("ARFLAT_AI_BS_PN", "100", "Null"));
            ParmeterInNeedsUpdation.Add("AROVAL_AI_BS_PN", new partHeadContactData("AROVAL_AI_BS_PN", "100", "Null"));
            ParmeterInNeedsUpdation.Add("ARPLAIN_AI_BS_PN", new partHeadContactData("ARPLAIN_AI_BS_PN", "100", "Null"));
            ParmeterInNeedsUpdation.Add("AWCONE_AI_BS_PN",  new partHeadContactData("AWCONE_AI_BS_PN", "80", "22"));
            ParmeterInNeedsUpdation.Add("AWCUP_AI_BS_PN", new partHeadContactData("AWCUP_AI_BS_PN", "80", "Null"));
            ParmeterInNeedsUpdation.Add("AWDOG_AI_BS_PN", new partHeadContactData("AWDOG_AI_BS_PN", "80", "Null"));
            ParmeterInNeedsUpdation.Add("AWFLAT_AI_BS_PN", new partHeadContactData("AWFLAT_AI_BS_PN", "80", "Null"));
            ParmeterInNeedsUpdation.Add("AWOVAL_AI_BS_PN", new partHeadContactData("AWOVAL_AI_BS_PN", "80", "22"));
            ParmeterInNeedsUpdation.Add("B1WCONE_AI_BS_PN", new partHeadContactData("B1WCONE_AI_BS_PN", "40", "Null"));	
            ParmeterInNeedsUpdation.Add("B1WCUP_AI_BS_PN", new partHeadContactData("B1WCUP_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("B1WDOG_AI_BS_PN", new partHeadContactData("B1WDOG_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("B1WFLAT_AI_BS_PN", new partHeadContactData("B1WFLAT_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("B1WOVAL_AI_BS_PN", new partHeadContactData("B1WOVAL_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("B2WCONE_AI_BS_PN", new partHeadContactData("B2WCONE_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("B2WCUP_AI_BS_PN", new partHeadContactData("B2WCUP_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("B2WDOG_AI_BS_PN", new partHeadContactData("B2WDOG_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("B2WFLAT_AI_BS_PN", new partHeadContactData("B2WFLAT_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("B2WOVAL_AI_BS_PN", new partHeadContactData("B2WOVAL_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("C1WCONE_AI_BS_PN", new partHeadContactData("C1WCONE_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("C1WCUP_AI_BS_PN", new partHeadContactData("C1WCUP_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("C1WDOG_AI_BS_PN", new partHeadContactData("C1WDOG_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("C1WFLAT_AI_BS_PN", new partHeadContactData("C1WFLAT_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("C1WOVAL_AI_BS_PN", new partHeadContactData("C1WOVAL_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("C2WCONE_AI_BS_PN", new partHeadContactData("C2WCONE_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("C2WCUP_AI_BS_PN", new partHeadContactData("C2WCUP_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("C2WDOG_AI_BS_PN", new partHeadContactData("C2WDOG_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("C2WFLAT_AI_BS_PN", new partHeadContactData("C2WFLAT_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("C2WOVAL_AI_BS_PN", new partHeadContactData("C2WOVAL_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("DWCONE_AI_BS_PN", new partHeadContactData("DWCONE_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("DWCUP_AI_BS_PN", new partHeadContactData("DWCUP_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("DWDOG_AI_BS_PN", new partHeadContactData("DWDOG_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("DWFLAT_AI_BS_PN", new partHeadContactData("DWFLAT_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("DWOVAL_AI_BS_PN", new partHeadContactData("DWOVAL_AI_BS_PN", "40", "Null"));
            ParmeterInNeedsUpdation.Add("FHTS_AI_BS_PN", new partHeadContactData("FHTS_AI_BS_PN", "41", "22"));
            ParmeterInNeedsUpdation.Add("HEXWHTS_AI_BS_PN", new partHeadContactData("HEXWHTS_AI_BS_PN", "60", "22"));
            ParmeterInNeedsUpdation.Add("PANHTS_AI_BS_PN", new partHeadContactData("PANHTS_AI_BS_PN", "41", "22"));
            // A nut ID sits among the bolt IDs; since lookup is by exact key, grouping and order
            // in this method have no effect on matching.
            ParmeterInNeedsUpdation.Add("MSSQNUT_AI_NUTS_PN", new partHeadContactData("MSSQNUT_AI_NUTS_PN", "10", "42"));

            // AM_BS_PN IDs follow; like the rest, they are matched only against an unprefixed
            // PartNumberID.
            ParmeterInNeedsUpdation.Add("HHFSCREW_AM_BS_PN", new partHeadContactData("HHFSCREW_AM_BS_PN", "120", "Null"));
            ParmeterInNeedsUpdation.Add("HFSCREW_AM_BS_PN", new partHeadContactData("HFSCREW_AM_BS_PN", "120", "Null"));	
            ParmeterInNeedsUpdation.Add("HFMS_AM_BS_PN", new partHeadContactData("HFMS_AM_BS_PN", "110", "Null"));
            ParmeterInNeedsUpdation.Add("HEXFTS_AM_BS_PN", new partHeadContactData("HEXFTS_AM_BS_PN", "102", "22"));
            ParmeterInNeedsUpdation.Add("HEXWHTS_AM_BS_PN", new partHeadContactData("HEXWHTS_AM_BS_PN", "99", "22"));
            ParmeterInNeedsUpdation.Add("PANHTS_AM_BS_PN", new partHeadContactData("PANHTS_AM_BS_PN", "105", "22"));

            // Several IDs here, such as AS_BS_MSHW_PN, also appear in specifedToolBoxValues. The
            // two tables are independent: this one drives only the ParameterID change, the list
            // only the sort-size change, so removing an ID from one leaves the other check as it
            // was.
            ParmeterInNeedsUpdation.Add("AS_BS_MSHW_PN", new partHeadContactData("AS_BS_MSHW_PN", "34", "Null"));
            ParmeterInNeedsUpdation.Add("AS_BS_STSHF_PN", new partHeadContactData("AS_BS_STSHF_PN", "25", "Null"));
            ParmeterInNeedsUpdation.Add("AS_BS_STSHW_PN", new partHeadContactData("AS_BS_STSHW_PN", "25", "Null"));
            ParmeterInNeedsUpdation.Add("AS_BS_STSCP_PN", new partHeadContactData("AS_BS_STSCP_PN", "20", "22"));
            ParmeterInNeedsUpdation.Add("AS_BS_STSHH_PN", new partHeadContactData("AS_BS_STSHH_PN", "80", "22"));
            ParmeterInNeedsUpdation.Add("AS_BS_STSSP_PN", new partHeadContactData("AS_BS_STSSP_PN", "20", "22"));
            ParmeterInNeedsUpdation.Add("AS_BS_CHSNB_1390_PN", new partHeadContactData("AS_BS_CHSNB_1390_PN", "22", "22"));
            ParmeterInNeedsUpdation.Add("AS_BS_UHBOLT_2465_PN", new partHeadContactData("AS_BS_UHBOLT_2465_PN", "22", "22"));
            ParmeterInNeedsUpdation.Add("AS_BS_CNHB_1390_PN",  new partHeadContactData("AS_BS_CNHB_1390_PN", "37", "22"));
            ParmeterInNeedsUpdation.Add("HFLBOLT4162_BSI_BS_PN", new partHeadContactData("HFLBOLT4162_BSI_BS_PN", "120", "Null"));
            ParmeterInNeedsUpdation.Add("HNUT4161_BSI_NUTS_PN", new partHeadContactData("HNUT4161_BSI_NUTS_PN", "43", "Null"));
            ParmeterInNeedsUpdation.Add("HFLBOLT6921_DIN_BS_PN", new partHeadContactData("HFLBOLT6921_DIN_BS_PN", "120", "Null"));
            ParmeterInNeedsUpdation.Add("HFLBOLTFINE6921_DIN_BS_PN", new partHeadContactData("HFLBOLTFINE6921_DIN_BS_PN", "120", "Null"));
            ParmeterInNeedsUpdation.Add("SQHDDPBOLT479_DIN_BS_PN", new partHeadContactData("SQHDDPBOLT479_DIN_BS_PN", "45", "Null"));
            ParmeterInNeedsUpdation.Add("SQHDOPBOLT480_DIN_BS_PN", new partHeadContactData("SQHDOPBOLT480_DIN_BS_PN", "45", "Null"));
            ParmeterInNeedsUpdation.Add("SQHDCBOLT478_DIN_BS_PN", new partHeadContactData("SQHDCBOLT478_DIN_BS_PN", "60", "22"));
            // GB entries have no _PN ending; because the lookup is exact on the whole ID, they
            // match only GB files whose PartNumberID is exactly this text.
            ParmeterInNeedsUpdation.Add("GB_BLOTS_ROUND_TYPE_03", new partHeadContactData("GB_BLOTS_ROUND_TYPE_03", "200", "22"));
            ParmeterInNeedsUpdation.Add("GB_BLOTS_ROUND_TYPE_02", new partHeadContactData("GB_BLOTS_ROUND_TYPE_02", "200", "22"));
            ParmeterInNeedsUpdation.Add("GB_BLOTS_HEXAGON_TYPE_01", new partHeadContactData("GB_BLOTS_HEXAGON_TYPE_01", "93", "Null"));
            ParmeterInNeedsUpdation.Add("GB_BLOTS_HEXAGON_TYPE_07", new partHeadContactData("GB_BLOTS_HEXAGON_TYPE_07", "407", "Null"));
            ParmeterInNeedsUpdation.Add("GB_Fastener_Bolts_TYPE_01", new partHeadContactData("GB_Fastener_Bolts_TYPE_01", "50", "22"));
            ParmeterInNeedsUpdation.Add("GB_BLOTS_SQUARE_TYPE_04", new partHeadContactData("GB_BLOTS_SQUARE_TYPE_04", "21", "22"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE82", new partHeadContactData("GB_NUT_TYPE82", "90", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE06", new partHeadContactData("GB_NUT_TYPE06", "20", "42"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE12", new partHeadContactData("GB_NUT_TYPE12", "70", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE10", new partHeadContactData("GB_NUT_TYPE10", "90", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE11", new partHeadContactData("GB_NUT_TYPE11", "70", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE19", new partHeadContactData("GB_NUT_TYPE19", "30", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE18", new partHeadContactData("GB_NUT_TYPE18", "30", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE09", new partHeadContactData("GB_NUT_TYPE09", "50", "42"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE20", new partHeadContactData("GB_NUT_TYPE20", "30", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE13", new partHeadContactData("GB_NUT_TYPE13", "60", "42"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE54", new partHeadContactData("GB_NUT_TYPE54", "70", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE03", new partHeadContactData("GB_NUT_TYPE03", "50", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE25", new partHeadContactData("GB_NUT_TYPE25", "40", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE24", new partHeadContactData("GB_NUT_TYPE24", "70", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE26", new partHeadContactData("GB_NUT_TYPE26", "40", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE27", new partHeadContactData("GB_NUT_TYPE27", "40", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE30", new partHeadContactData("GB_NUT_TYPE30", "71", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE29", new partHeadContactData("GB_NUT_TYPE29", "71", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE28", new partHeadContactData("GB_NUT_TYPE28", "40", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE21", new partHeadContactData("GB_NUT_TYPE21", "80", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE22", new partHeadContactData("GB_NUT_TYPE22", "80", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE55", new partHeadContactData("GB_NUT_TYPE55", "80", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE23", new partHeadContactData("GB_NUT_TYPE23", "70", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE04", new partHeadContactData("GB_NUT_TYPE04", "20", "42"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE35", new partHeadContactData("GB_NUT_TYPE35", "20", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE38", new partHeadContactData("GB_NUT_TYPE38", "30", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE39", new partHeadContactData("GB_NUT_TYPE39", "30", "42"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE43", new partHeadContactData("GB_NUT_TYPE43", "50", "42"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE41", new partHeadContactData("GB_NUT_TYPE41", "21", "Null"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE44", new partHeadContactData("GB_NUT_TYPE44", "50", "42"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE45", new partHeadContactData("GB_NUT_TYPE45", "40", "42"));
            ParmeterInNeedsUpdation.Add("GB_NUT_TYPE40", new partHeadContactData("GB_NUT_TYPE40", "30", "42"));
            // IS entries follow; HNUT4161 appears under IS, BSI and ISO IDs as three separate
            // keys, because each standard's file carries its own exact ID.
            ParmeterInNeedsUpdation.Add("IS_BS_HFLANGE_PN", new partHeadContactData("IS_BS_HFLANGE_PN", "120", "Null"));
            ParmeterInNeedsUpdation.Add("IS_BS_SHB_PN", new partHeadContactData("IS_BS_SHB_PN", "35", "Null"));
            ParmeterInNeedsUpdation.Add("IS_BS_SHS_PN", new partHeadContactData("IS_BS_SHS_PN", "25", "Null"));
            ParmeterInNeedsUpdation.Add("IS_NUTS_HNUT4161_PN",  new partHeadContactData("IS_NUTS_HNUT4161_PN", "43", "Null"));
            ParmeterInNeedsUpdation.Add("IS_NUTS_WINGNUTA_PN", new partHeadContactData("IS_NUTS_WINGNUTA_PN", "2", "42"));
            ParmeterInNeedsUpdation.Add("IS_NUTS_WINGNUTB_PN", new partHeadContactData("IS_NUTS_WINGNUTB_PN", "2", "42"));
            ParmeterInNeedsUpdation.Add("IS_NUTS_SQUARE_PN",  new partHeadContactData("IS_NUTS_SQUARE_PN", "5", "42"));
            ParmeterInNeedsUpdation.Add("SQNECKBOLT8677_BS_PN", new partHeadContactData("SQNECKBOLT8677_BS_PN", "80", "22"));
            ParmeterInNeedsUpdation.Add("SQNECKBOLT8678_BS_PN", new partHeadContactData("SQNECKBOLT8678_BS_PN", "80", "22"));
            ParmeterInNeedsUpdation.Add("HNUT4161_ISO_NUTS_PN", new partHeadContactData("HNUT4161_ISO_NUTS_PN", "43", "Null"));
            ParmeterInNeedsUpdation.Add("HFLBOLT1189p1_FINE_JIS_BS_PN", new partHeadContactData("HFLBOLT1189p1_FINE_JIS_BS_PN", "120", "Null"));
            ParmeterInNeedsUpdation.Add("HFLBOLT1189p1_JIS_BS_PN", new partHeadContactData("HFLBOLT1189p1_JIS_BS_PN", "120", "Null"));
            ParmeterInNeedsUpdation.Add("HFLBOLT1189p2_FINE_JIS_BS_PN", new partHeadContactData("HFLBOLT1189p2_FINE_JIS_BS_PN", "120", "Null"));
            ParmeterInNeedsUpdation.Add("HFLBOLT1189p2_JIS_BS_PN", new partHeadContactData("HFLBOLT1189p2_JIS_BS_PN", "120", "Null"));
            // A key need not follow the _PN pattern; JIS_eyebolt is matched exactly like the
            // others, so its mixed case must match the file's ID.
            ParmeterInNeedsUpdation.Add("JIS_eyebolt", new partHeadContactData("JIS_eyebolt", "24", "Null"));
            ParmeterInNeedsUpdation.Add("SHBOLT1182p4_JIS_BS_PN", new partHeadContactData("SHBOLT1182p4_JIS_BS_PN", "50", "22"));
            ParmeterInNeedsUpdation.Add("SHBOLT1182p3_JIS_BS_PN", new partHeadContactData("SHBOLT1182p3_JIS_BS_PN", "50", "22"));
            ParmeterInNeedsUpdation.Add("SHBOLT1182p2_JIS_BS_PN", new partHeadContactData("SHBOLT1182p2_JIS_BS_PN", "50", "22"));
            ParmeterInNeedsUpdation.Add("SHBOLT1182p1_JIS_BS_PN", new partHeadContactData("SHBOLT1182p1_JIS_BS_PN", "50", "22"));
            // KS entries close the table; any new key must be unique across all groups above, or
            // Add throws during the run's setup.
            ParmeterInNeedsUpdation.Add("KS_BS_EYEBOLT_PN",  new partHeadContactData("KS_BS_EYEBOLT_PN", "15", "Null"));
            ParmeterInNeedsUpdation.Add("KS_BS_TBOLT_PN", new partHeadContactData("KS_BS_TBOLT_PN", "22", "22"));
            ParmeterInNeedsUpdation.Add("KS_BS_WBOLT1_PN", new partHeadContactData("KS_BS_WBOLT1_PN", "5", "Null"));
            ParmeterInNeedsUpdation.Add("KS_BS_WBOLT2_PN", new partHeadContactData("KS_BS_WBOLT2_PN", "5", "Null"));
            ParmeterInNeedsUpdation.Add("KS_BS_WBOLT3_PN", new partHeadContactData("KS_BS_WBOLT3_PN", "24", "Null"));
            ParmeterInNeedsUpdation.Add("KS_BS_LSHBOLT_PN",  new partHeadContactData("KS_BS_LSHBOLT_PN", "22", "22"));

        }
        protected void initializepartPitchData()
        {
            ParmeterInNeedPitchUpdation = new Dictionary<string, partPitchData>();

            
        }





        /// <summary>
        /// Rebuilds the base IDs accepted by isDesignatedStandard, and the comment lines name the
        /// family groups. List.Add accepts duplicates without error, and entries compare ordinally
        /// with exact case. The list is consulted only when StandardName is not one of the six
        /// accepted names. Even a true result changes nothing unless getRecordValue also sees a
        /// HexHeadBolt component type or one of its named IDs.
        /// </summary>
        protected void initializepartDesigStandardData()
        {
            // A new list on each call, so repeated runs on one object do not pile up duplicate
            // entries.
            specifedToolBoxValues = new List<string>();
            //GET THE PART NUMBER LIST THAT WE NEED TO OVERIRDE MAINDATA:Standard

            ////////AS_BEARINGS_PN
            specifedToolBoxValues.Add("ABB_68_AS_BEARINGS_PN");
            // Bearing IDs like these, without a user prefix, reach the list through the _PN
            // branch, which rebuilds exactly this form when nothing follows the final _PN.
            specifedToolBoxValues.Add("RBB_68_AS_BEARINGS_PN");
            specifedToolBoxValues.Add("RBB2_68_AS_BEARINGS_PN");
            specifedToolBoxValues.Add("TBB3_68_AS_BEARINGS_PN");
            specifedToolBoxValues.Add("RCR_AS_BEARINGS_PN");
            specifedToolBoxValues.Add("NRBNOIR_AS_BEARINGS_PN");
            specifedToolBoxValues.Add("NRBNORAC_AS_BEARINGS_PN");
            specifedToolBoxValues.Add("NRBA_AS_BEARINGS_PN");
            specifedToolBoxValues.Add("NRBB_AS_BEARINGS_PN");
            specifedToolBoxValues.Add("rad_cyl_roller_AS_BEARINGS_PN");
            specifedToolBoxValues.Add("TPRB2_AS_BEARINGS_PN");
            specifedToolBoxValues.Add("TPRB3_AS_BEARINGS_PN");
            specifedToolBoxValues.Add("TPRB4_AS_BEARINGS_PN");
            specifedToolBoxValues.Add("TPRB5_AS_BEARINGS_PN");
            specifedToolBoxValues.Add("TPRB1_AS_BEARINGS_PN");
            specifedToolBoxValues.Add("TCR1_AS_BEARINGS_PN");

            ////////AS_BOLTS_PN
            specifedToolBoxValues.Add("AS_BS_HBOLT4016_PN");
            // AS bolt and screw IDs; a file whose StandardName is AS already passes before the
            // list is read, so these entries matter only for files with another standard name.
            specifedToolBoxValues.Add("AS_BS_HBOLT11101_PN");
            specifedToolBoxValues.Add("AS_BS_HIGH_SS_BOLT1252_PN");
            specifedToolBoxValues.Add("AS_BS_UHBOLT_2465_PN");
            specifedToolBoxValues.Add("AS_BS_MSCH_PN");
            specifedToolBoxValues.Add("AS_BS_HBOLT4018_PN");
            specifedToolBoxValues.Add("AS_BS_MSHW_PN");
            specifedToolBoxValues.Add("AS_BS_HSCREW11102_PN");
            specifedToolBoxValues.Add("AS_BS_MSMH_PN");
            specifedToolBoxValues.Add("AS_BS_MSPC_PN");
            specifedToolBoxValues.Add("AS_BS_MSPS_PN");
            specifedToolBoxValues.Add("AS_BS_UHSCREW_2465_PN");
            specifedToolBoxValues.Add("AS_BS_MSCCC_PN");
            specifedToolBoxValues.Add("AS_BS_MSCRC_PN");
            specifedToolBoxValues.Add("AS_BS_MSCRS_PN");
            specifedToolBoxValues.Add("AS_BS_MSCSC_PN");
            specifedToolBoxValues.Add("AS_BS_STSCF_PN");
            specifedToolBoxValues.Add("AS_BS_STSCP_PN");
            specifedToolBoxValues.Add("AS_BS_STSCR_PN");
            specifedToolBoxValues.Add("AS_BS_STSHF_PN");
            specifedToolBoxValues.Add("AS_BS_STSHH_PN");
            specifedToolBoxValues.Add("AS_BS_STSHW_PN");
            specifedToolBoxValues.Add("AS_BS_STSSF_PN");
            specifedToolBoxValues.Add("AS_BS_STSSR_PN");
            specifedToolBoxValues.Add("AS_BS_STSSP_PN");
            specifedToolBoxValues.Add("AS_BS_SSSCONE_PN");
            specifedToolBoxValues.Add("AS_BS_SSSCUP_PN");
            specifedToolBoxValues.Add("AS_BS_SSSDOG_PN");
            specifedToolBoxValues.Add("AS_BS_SSSFLAT_PN");
            specifedToolBoxValues.Add("AS_BS_HEX_SOCKET_S_1420_PN");
            specifedToolBoxValues.Add("AS_BS_CHSNB_1390_PN");
            specifedToolBoxValues.Add("AS_BS_CNHB_1390_PN");

            ////////AS_KEYS_PN
            specifedToolBoxValues.Add("KEY_AS_SQUARE");
            // Keys without _PN can never be found through the non-user branch, which appends _PN.
            // They match as user_KEY_AS_WOODRUFF after the prefix is stripped, while bare KEY_AS
            // IDs pass through the family substrings instead.
            specifedToolBoxValues.Add("KEY_AS_WOODRUFF");

            ////////AS_NUTS_PN
            specifedToolBoxValues.Add("AS_NUTS_HSNUT1252_PN");
            // AS nut IDs; none of these is among the nuts with special sort-size handling, so a
            // true result for them leads to a change only if the component type is HexHeadBolt.
            specifedToolBoxValues.Add("AS_NUTS_HNUT11123_PN");
            specifedToolBoxValues.Add("AS_NUTS_HNUT11121_PN");
            specifedToolBoxValues.Add("AS_NUTS_HNUT11122_PN");
            specifedToolBoxValues.Add("AS_NUTS_HNUT11124_PN");
            specifedToolBoxValues.Add("AS_NUTS_UHNUT2465_PN");

            ////////AS_PINS_PN
            specifedToolBoxValues.Add("AS_PINS_PSM_PN");
            // AS pin IDs; getRecordValue's sort-size step names no pin IDs, so qualifying here
            // leads to no change in this walk unless the component type is HexHeadBolt.
            specifedToolBoxValues.Add("AS_PINS_PS_PN");
            specifedToolBoxValues.Add("AS_PINS_RC120_PN");
            specifedToolBoxValues.Add("AS_PINS_RC60_PN");
            specifedToolBoxValues.Add("AS_PINS_RC90_PN");
            specifedToolBoxValues.Add("AS_PINS_RF_PN");
            specifedToolBoxValues.Add("AS_PINS_RM_PN");
            specifedToolBoxValues.Add("AS_PINS_RP_PN");
            specifedToolBoxValues.Add("AS_PINS_RR_PN");
            specifedToolBoxValues.Add("AS_PINS_TSOLID_PN");
            specifedToolBoxValues.Add("AS_PINS_TSPLIT_PN");

            
            
            ////////AS_STRUCT_STEEL_PN
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_CS250_PN");
            // Structural section IDs are also listed, but they take the sort-size change only
            // under the same HexHeadBolt or named-ID condition as every other entry.
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_CS350_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_EANZ_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_EA_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_PFC_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_RS350_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_RS450_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_SS350_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_SS450_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_TFB_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_TFC_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_TUH_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_TUL_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_TUM_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_UA_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_UB_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_UC_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_WB_PN");
            specifedToolBoxValues.Add("AS_STRUCT_STEEL_WC_PN");

            ////////AS_WASHERS_PN
            specifedToolBoxValues.Add("AS_WASHERS_PWFR_PN");
            // AS washer IDs; entries are compared as written, so each must match the library's ID
            // letter for letter.
            specifedToolBoxValues.Add("AS_WAHSERS_PWXL_PN");
            specifedToolBoxValues.Add("AS_WASHERS_PWL_PN");
            specifedToolBoxValues.Add("AS_WASHERS_PWN_PN");
            specifedToolBoxValues.Add("AS_WASHERS_PWS_PN");


            ////////DIN_BEARINGS_PN
            specifedToolBoxValues.Add("ABB_68_DIN_BEARINGS_PN");
            // DIN bearing IDs mirror the AS set with DIN in place of AS; each standard's copy is a
            // separate exact entry.
            specifedToolBoxValues.Add("RBB_68_DIN_BEARINGS_PN");
            specifedToolBoxValues.Add("TBB3_68_DIN_BEARINGS_PN");
            specifedToolBoxValues.Add("NRB_NO_RACE_DIN_BEARINGS_PN");
            // IDs may contain spaces; the lookup is plain string equality, so the spaces and case
            // must match too.
            specifedToolBoxValues.Add("Roller bearing DIN 635_DIN_BEARINGS_PN");
            specifedToolBoxValues.Add("TPRB1_DIN_BEARINGS_PN");
            specifedToolBoxValues.Add("TCR1_DIN_BEARINGS_PN");

            ////////DIN_BOLTS_PN
            specifedToolBoxValues.Add("CFHCRSCREW7046_DIN_BS_PN");
            // Several DIN bolt IDs here, such as SHCSCREW7984_DIN_BS_PN, are also matched by name
            // in other checks of getRecordValue; those checks do not consult this list.
            specifedToolBoxValues.Add("CRHCRSCREW7047_DIN_BS_PN");
            specifedToolBoxValues.Add("PHCCSCREW967_DIN_BS_PN");
            specifedToolBoxValues.Add("PHCRSCREW7045_DIN_BS_PN");
            specifedToolBoxValues.Add("HBOLTS7990_DIN_BS_PN");
            specifedToolBoxValues.Add("HSHHBOLT6914_DIN_BS_PN");
            specifedToolBoxValues.Add("HBOLT24014_DIN_BS_PN");
            specifedToolBoxValues.Add("HBOLT24015_DIN_BS_PN");
            specifedToolBoxValues.Add("HBOLT24016_DIN_BS_PN");
            specifedToolBoxValues.Add("HFBOLT7968_DIN_BS_PN");
            specifedToolBoxValues.Add("HFLBOLT6921_DIN_BS_PN");
            specifedToolBoxValues.Add("HBOLT931p2_DIN_BS_PN");
            specifedToolBoxValues.Add("HBOLT24017_DIN_BS_PN");
            specifedToolBoxValues.Add("HBOLT24018_DIN_BS_PN");
            specifedToolBoxValues.Add("HSHFBOLT7999_DIN_BS_PN");
            specifedToolBoxValues.Add("HBOLT28765_DIN_BS_PN");
            specifedToolBoxValues.Add("HFLBOLTFINE6921_DIN_BS_PN");
            specifedToolBoxValues.Add("HBOLT28676_DIN_BS_PN");
            specifedToolBoxValues.Add("SCHSCREW7991_DIN_BS_PN");
            specifedToolBoxValues.Add("SCHSCREW10642_DIN_BS_PN");
            specifedToolBoxValues.Add("SHCSCREW4762_DIN_BS_PN");
            specifedToolBoxValues.Add("SHCSCREWFINE912_DIN_BS_PN");
            specifedToolBoxValues.Add("SHCSCREW912_DIN_BS_PN");
            specifedToolBoxValues.Add("SHCSCREW7984_DIN_BS_PN");
            specifedToolBoxValues.Add("SHCSCREW6912_DIN_BS_PN");
            specifedToolBoxValues.Add("EYEBOLT444_DIN_BS_PN");
            specifedToolBoxValues.Add("GRUBSCREW6332_DIN_BS_PN");
            specifedToolBoxValues.Add("HDLSCREW427_DIN_BS_PN");
            specifedToolBoxValues.Add("STS7050_DIN_BS_PN");
            specifedToolBoxValues.Add("STS968_DIN_BS_PN");
            specifedToolBoxValues.Add("STS1479_DIN_BS_PN");
            specifedToolBoxValues.Add("STS7051_DIN_BS_PN");
            specifedToolBoxValues.Add("STS7049_DIN_BS_PN");
            specifedToolBoxValues.Add("STS1482_DIN_BS_PN");
            specifedToolBoxValues.Add("STS1483_DIN_BS_PN");
            specifedToolBoxValues.Add("SSFINE564_DIN_BS_PN");
            specifedToolBoxValues.Add("SS564_DIN_BS_PN");
            specifedToolBoxValues.Add("SSFINE561_DIN_BS_PN");
            specifedToolBoxValues.Add("SS561_DIN_BS_PN");
            specifedToolBoxValues.Add("SS27434_DIN_BS_PN");
            specifedToolBoxValues.Add("SS27436_DIN_BS_PN");
            specifedToolBoxValues.Add("SS27435_DIN_BS_PN");
            specifedToolBoxValues.Add("SS24766_DIN_BS_PN");
            specifedToolBoxValues.Add("SS914_DIN_BS_PN");
            specifedToolBoxValues.Add("SS916_DIN_BS_PN");
            specifedToolBoxValues.Add("SS915_DIN_BS_PN");
            specifedToolBoxValues.Add("SS913_DIN_BS_PN");
            specifedToolBoxValues.Add("CSRHSCREW2010_DIN_BS_PN");
            specifedToolBoxValues.Add("SLCPSCREW404_DIN_BS_PN");
            specifedToolBoxValues.Add("SLCHSCREW1207_DIN_BS_PN");
            specifedToolBoxValues.Add("SCHFSCREW2009_DIN_BS_PN");
            specifedToolBoxValues.Add("SLCHSCREW7969_DIN_BS_PN");
            specifedToolBoxValues.Add("SLPHSCREW1580_DIN_BS_PN");
            specifedToolBoxValues.Add("SLPSSCREW923_DIN_BS_PN");
            specifedToolBoxValues.Add("SQHDDPBOLT479_DIN_BS_PN");
            specifedToolBoxValues.Add("SQHDOPBOLT480_DIN_BS_PN");
            specifedToolBoxValues.Add("SQHDCBOLT478_DIN_BS_PN");
            specifedToolBoxValues.Add("STUDDBL2509_DIN_BS_PN");
            // These stud IDs also appear in getRecordValue's stud check, which runs regardless of
            // this list; membership here governs only the sort-size change.
            specifedToolBoxValues.Add("STUD_125D939_DIN_BS_PN");
            specifedToolBoxValues.Add("STUD_1D938_DIN_BS_PN");
            specifedToolBoxValues.Add("STUD_25DMFS949_2_DIN_BS_PN");
            specifedToolBoxValues.Add("STUD_25D940_DIN_BS_PN");
            specifedToolBoxValues.Add("STUD_2DMFS949_1_DIN_BS_PN");
            specifedToolBoxValues.Add("STUD_2D835_DIN_BS_PN");
            specifedToolBoxValues.Add("STUDBOLTMFS976_2_DIN_BS_PN");
            specifedToolBoxValues.Add("STUDBOLT976_1_DIN_BS_PN");
            specifedToolBoxValues.Add("HDLSCREW525_DIN_BS_PN");
            specifedToolBoxValues.Add("STUD_125Dfine939_DIN_BS_PN");
            specifedToolBoxValues.Add("STUD_1Dfine938_DIN_BS_PN");
            specifedToolBoxValues.Add("STUD_25Dfine940_DIN_BS_PN");
            specifedToolBoxValues.Add("STUD_25DMFSfine949_2_DIN_BS_PN");
            specifedToolBoxValues.Add("STUD_2Dfine835_DIN_BS_PN");
            specifedToolBoxValues.Add("STUD_2DMFSFINE949_1_DIN_BS_PN");
            specifedToolBoxValues.Add("STUDBOLTfine976_1_DIN_BS_PN");
            specifedToolBoxValues.Add("STUDBOLTMFSfine976_2_DIN_BS_PN");
            // EYEBOLT580_DIN_BS_PN must pass isDesignatedStandard before its special trimming of
            // sort sizes runs; this entry is one way to pass when the StandardName is not one of
            // the six.
            specifedToolBoxValues.Add("EYEBOLT580_DIN_BS_PN");
            specifedToolBoxValues.Add("KTTHBCREW653_DIN_BS_PN");
            specifedToolBoxValues.Add("KTHBCREW464_DIN_BS_PN");
            specifedToolBoxValues.Add("WS316_DIN_BS_PN");

            ////////DIN_KEYS_PN
            specifedToolBoxValues.Add("DIN_KEY_Parrallel");
            // DIN key IDs without _PN match only through a user prefix here; unprefixed files are
            // caught by the DIN_KEY substrings in the family list.
            specifedToolBoxValues.Add("DIN_KEY_WOODRUFF");

            ////////DIN_NUTS_PN
            specifedToolBoxValues.Add("HNUT6331_DIN_NUTS_PN");
            // This group includes HNUTFINE6923_DIN_NUTS_PN and DCNUT1587_FINE_DIN_NUTS_PN, whose
            // sort sizes come from size_desig and THREAD_DESIG; an entry here qualifies them when
            // their StandardName is not accepted directly.
            specifedToolBoxValues.Add("HNUT6923_DIN_NUTS_PN");
            specifedToolBoxValues.Add("HNUT24034_DIN_NUTS_PN");
            specifedToolBoxValues.Add("HNUT24032_DIN_NUTS_PN");
            specifedToolBoxValues.Add("HNUT24033_DIN_NUTS_PN");
            specifedToolBoxValues.Add("HNUT6330_DIN_NUTS_PN");
            specifedToolBoxValues.Add("HNUT24035_DIN_NUTS_PN");
            specifedToolBoxValues.Add("HNUT24036_DIN_NUTS_PN");
            specifedToolBoxValues.Add("DCNUT1587_DIN_NUTS_PN");
            specifedToolBoxValues.Add("DCNUT1587_FINE_DIN_NUTS_PN");
            specifedToolBoxValues.Add("HNUTFINE6923_DIN_NUTS_PN");
            specifedToolBoxValues.Add("HNUT28673_DIN_NUTS_PN");
            specifedToolBoxValues.Add("HNUT28674_DIN_NUTS_PN");
            specifedToolBoxValues.Add("HNUT28675_DIN_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT986_DIN_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT1663_DIN_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT1664_DIN_NUTS_PN");
            specifedToolBoxValues.Add("PTNUTS7040_DIN_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT7719_DIN_NUTS_PN");
            specifedToolBoxValues.Add("PTNUTS7042_DIN_NUTS_PN");
            specifedToolBoxValues.Add("PTNUTS10511_DIN_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT986_FINE_DIN_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT10512_DIN_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT10513_DIN_NUTS_PN");
            specifedToolBoxValues.Add("HNUT6915_DIN_NUTS_PN");
            specifedToolBoxValues.Add("LENUT582_DIN_NUTS_PN");
            specifedToolBoxValues.Add("HWNUT929_DIN_NUTS_PN");
            specifedToolBoxValues.Add("WNUT315_DIN_NUTS_PN");
            specifedToolBoxValues.Add("RNUT547_DIN_NUTS_PN");
            specifedToolBoxValues.Add("RNUT548_DIN_NUTS_PN");
            specifedToolBoxValues.Add("RNUT1804_DIN_NUTS_PN");
            specifedToolBoxValues.Add("RNUT546_DIN_NUTS_PN");
            specifedToolBoxValues.Add("SNUT557_DIN_NUTS_PN");
            specifedToolBoxValues.Add("SNUT562_DIN_NUTS_PN");

            ////////DIN_ORINGS_PN
            specifedToolBoxValues.Add("DIN_TYPE_O-rings_01");

            ////////DIN_PINS_PN
            specifedToolBoxValues.Add("CLEVIS1445_DIN_PINS_PN");
            // DIN pin and rivet IDs; order within the list only affects how soon Contains finds a
            // match, never whether it does.
            specifedToolBoxValues.Add("CLEVIS22341_DIN_PINS_PN");
            specifedToolBoxValues.Add("CLEVIS22340_DIN_PINS_PN");
            specifedToolBoxValues.Add("GROOVE28739_DIN_PINS_PN");
            specifedToolBoxValues.Add("GROOVE28740_DIN_PINS_PN");
            specifedToolBoxValues.Add("GROOVE28741_DIN_PINS_PN");
            specifedToolBoxValues.Add("GROOVE28742_DIN_PINS_PN");
            specifedToolBoxValues.Add("GROOVE28743_DIN_PINS_PN");
            specifedToolBoxValues.Add("GROOVE28744_DIN_PINS_PN");
            specifedToolBoxValues.Add("GROOVE28745_DIN_PINS_PN");
            specifedToolBoxValues.Add("GROOVE28746_DIN_PINS_PN");
            specifedToolBoxValues.Add("GROOVE28747_DIN_PINS_PN");
            specifedToolBoxValues.Add("PARALLEL28735_DIN_PINS_PN");
            specifedToolBoxValues.Add("PARALLEL28734_DIN_PINS_PN");
            specifedToolBoxValues.Add("PARALLEL28733_DIN_PINS_PN");
            specifedToolBoxValues.Add("PARALLEL22338_DIN_PINS_PN");
            specifedToolBoxValues.Add("SPLIT94_DIN_PINS_PN");
            specifedToolBoxValues.Add("RIVET124_DIN_PINS_PN");
            specifedToolBoxValues.Add("RIVET660_DIN_PINS_PN");
            specifedToolBoxValues.Add("RIVET661_DIN_PINS_PN");
            specifedToolBoxValues.Add("RIVET662_DIN_PINS_PN");
            specifedToolBoxValues.Add("RIVET302_DIN_PINS_PN");
            specifedToolBoxValues.Add("RIVET675_DIN_PINS_PN");
            specifedToolBoxValues.Add("RIVET674_DIN_PINS_PN");
            specifedToolBoxValues.Add("RIVET6791_DIN_PINS_PN");
            specifedToolBoxValues.Add("RIVET6792_DIN_PINS_PN");
            specifedToolBoxValues.Add("RIVET7340_DIN_PINS_PN");
            specifedToolBoxValues.Add("RIVET7341_DIN_PINS_PN");
            specifedToolBoxValues.Add("COIL28748_DIN_PINS_PN");
            specifedToolBoxValues.Add("COIL28751_DIN_PINS_PN");
            specifedToolBoxValues.Add("COIL28750_DIN_PINS_PN");
            specifedToolBoxValues.Add("SPRING28752_DIN_PINS_PN");
            specifedToolBoxValues.Add("SPRING213337_DIN_PINS_PN");
            specifedToolBoxValues.Add("TAPER28736_DIN_PINS_PN");
            specifedToolBoxValues.Add("TAPER28737_DIN_PINS_PN");
            specifedToolBoxValues.Add("TAPER22339_DIN_PINS_PN");

            ////////DIN_PT_PN
            specifedToolBoxValues.Add("CHAIN_8188_1_D_DIN_PT_PN");
            // DIN chain and gear IDs end in _PT_PN and so take the _PN branch, which looks them up
            // unchanged when nothing follows.
            specifedToolBoxValues.Add("CHAIN_8188_1_S_DIN_PT_PN");
            specifedToolBoxValues.Add("CHAIN_8188_1_T_DIN_PT_PN");
            specifedToolBoxValues.Add("CHAIN_8181_DIN_PT_PN");
            specifedToolBoxValues.Add("CHAIN_8187_1_D_DIN_PT_PN");
            specifedToolBoxValues.Add("CHAIN_8187_1_S_DIN_PT_PN");
            specifedToolBoxValues.Add("CHAIN_8187_1_T_DIN_PT_PN");
            specifedToolBoxValues.Add("GEAR_HELICAL_L_DIN_PT_PN");
            specifedToolBoxValues.Add("GEAR_INT_SPUR_DIN_PT_PN");
            specifedToolBoxValues.Add("GEAR_RACK_SPUR_RECT_DIN_PT_PN");
            specifedToolBoxValues.Add("GEAR_SPUR_DIN_PT_PN");
            specifedToolBoxValues.Add("GEAR_BEVEL_ST_G_DIN_PT_PN");
            specifedToolBoxValues.Add("GEAR_BEVEL_ST_P_DIN_PT_PN");
            specifedToolBoxValues.Add("GEAR_MITER_ST_DIN_PT_PN");

            ////////DIN_RR_PN
            specifedToolBoxValues.Add("RETEXT_HDD_471_DIN_RR_PN");
            // DIN retaining ring IDs follow; the entry after this block ends in _2 rather than
            // _PN.
            specifedToolBoxValues.Add("RETEXT_471_DIN_RR_PN");
            specifedToolBoxValues.Add("ERING_6799_DIN_RR_PN");
            specifedToolBoxValues.Add("RETEXT_7993_DIN_RR_PN");
            specifedToolBoxValues.Add("RETINT_HDD_472_DIN_RR_PN");
            specifedToolBoxValues.Add("RETINT_472_DIN_RR_PN");
            // For an unprefixed file, the non-user branch cuts RETEXT_7993_DIN_RR_PN_2 back to
            // RETEXT_7993_DIN_RR_PN, which is already in the list, so this entry is looked up only
            // for a user-prefixed ID.
            specifedToolBoxValues.Add("RETEXT_7993_DIN_RR_PN_2");

            ////////DIN_STRUCT_STEEL_PN
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_CCHANNEL_PN");
            // DIN structural IDs carry the standard name in the middle rather than the end, which
            // makes no difference to the exact-text lookup.
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_DILBEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_HDBEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_HEBEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_HLBEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_HPBEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_HXBEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_IPEBEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_IPEABEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_IPEOBEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_IPERBEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_IPEVBEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_IPNBEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_LANGLE_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_MBEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_SBEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_UCHANNEL_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_UPNCHANNEL_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_DIN_WBEAM_PN");

            ////////DIN_WASHERS_PN
            specifedToolBoxValues.Add("FWCD6340_DIN_WASHERS_PN");
            // DIN washer IDs; all end in _WASHERS_PN and so follow the _PN branch for unprefixed
            // files.
            specifedToolBoxValues.Add("FW6902_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("FW6903_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("FW7349_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("FW7989_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("FW28738_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("FW1441_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("FW125P1_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("FW126_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("FW9021_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("FW433P1_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("SHIM988_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("SUPPORT988_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("FW6916_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("FW125P2_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("FW433P2_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("CSW6796_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("CSW6908_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("CSW6904_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("LWS128_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("LWS6905_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("WSW137_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("STW434_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("STW435_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("STW6918_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("STW6917_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("TW463_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("TW93_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("RTCW440_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("STCW436_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("SLW6798AJ_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("SLW6798V_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("SLW6907_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("TLW6797AJ_DIN_WASHERS_PN");
            specifedToolBoxValues.Add("TLW6797V_DIN_WASHERS_PN");

            ////////GB_BEARINGS_PN
            specifedToolBoxValues.Add("GB_BEARINGS_TYPE01");
            // GB IDs have no _PN ending, so for an unprefixed file they are never looked up here,
            // and the GB_BEARINGS_TYPE substring in the family list decides instead.
            specifedToolBoxValues.Add("GB_BEARINGS_TYPE09");
            specifedToolBoxValues.Add("GB_BEARINGS_TYPE10");
            specifedToolBoxValues.Add("GB_BEARINGS_TYPE11");
            specifedToolBoxValues.Add("GB_BEARINGS_TYPE12");
            specifedToolBoxValues.Add("GB_BEARINGS_TYPE02");
            specifedToolBoxValues.Add("GB_BEARINGS_TYPE04");
            specifedToolBoxValues.Add("GB_BEARINGS_TYPE05");
            specifedToolBoxValues.Add("GB_BEARINGS_TYPE13");
            specifedToolBoxValues.Add("GB_BEARINGS_TYPE06");
            specifedToolBoxValues.Add("GB_BEARINGS_TYPE07");
            specifedToolBoxValues.Add("GB_BEARINGS_TYPE14");
            specifedToolBoxValues.Add("GB_BEARINGS_TYPE15");
            specifedToolBoxValues.Add("GB_BEARINGS_TYPE16");
            specifedToolBoxValues.Add("GB_BEARINGS_TYPE08");

            ////////GB_BOLTS_PN
            specifedToolBoxValues.Add("GB_BLOTS_ROUND_TYPE_01");
            // GB bolt IDs; unprefixed files reach them through the GB_BLOTS and GB_Fastener_Bolts
            // family substrings, which cover more type numbers than are listed here.
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_03");
            specifedToolBoxValues.Add("GB_BLOTS_ROUND_TYPE_04");
            specifedToolBoxValues.Add("GB_BLOTS_ROUND_TYPE_03");
            specifedToolBoxValues.Add("GB_BLOTS_ROUND_TYPE_02");
            specifedToolBoxValues.Add("GB_BLOTS_ROUND_TYPE_05");
            specifedToolBoxValues.Add("GB_BLOTS_SQUARE_TYPE_01");
            specifedToolBoxValues.Add("GB_BLOTS_SQUARE_TYPE_02");
            specifedToolBoxValues.Add("GB_BLOTS_SQUARE_TYPE_03");
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_02");
            specifedToolBoxValues.Add("GB_BLOTS_HEXAGON_TYPE_01");
            specifedToolBoxValues.Add("GB_BLOTS_HEXAGON_TYPE_04");
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_06");
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_09");
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_07");
            specifedToolBoxValues.Add("GB_BLOTS_HEXAGON_TYPE_03");
            specifedToolBoxValues.Add("GB_BLOTS_HEXAGON_TYPE_02");
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_08");
            specifedToolBoxValues.Add("GB_BLOTS_HEXAGON_TYPE_06");
            specifedToolBoxValues.Add("GB_BLOTS_HEXAGON_TYPE_05");
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_13");
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_14");
            specifedToolBoxValues.Add("GB_BLOTS_HEXAGON_TYPE_08");
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_10");
            specifedToolBoxValues.Add("GB_BLOTS_HEXAGON_TYPE_07");
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_11");
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_16");
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_15");
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_17");
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_01");
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_04");
            specifedToolBoxValues.Add("GB_Fastener_Bolts_TYPE_05");
            specifedToolBoxValues.Add("GB_BLOTS_SQUARE_TYPE_04");
            specifedToolBoxValues.Add("GB_BLOTS_SQUARE_TYPE_06");
            specifedToolBoxValues.Add("GB_BLOTS_STUDS_TYPE_01");
            specifedToolBoxValues.Add("GB_BLOTS_STUDS_TYPE_02");
            specifedToolBoxValues.Add("GB_BLOTS_STUDS_TYPE_03");
            specifedToolBoxValues.Add("GB_BLOTS_STUDS_TYPE_04");
            specifedToolBoxValues.Add("GB_BLOTS_STUDS_TYPE_06");
            specifedToolBoxValues.Add("GB_BLOTS_STUDS_TYPE_05");
            specifedToolBoxValues.Add("GB_BLOTS_STUDS_TYPE_07");
            specifedToolBoxValues.Add("GB_BLOTS_STUDS_TYPE_08");
            specifedToolBoxValues.Add("GB_BLOTS_STUDS_TYPE_09");
            specifedToolBoxValues.Add("GB_BLOTS_STUDS_TYPE_10");
            specifedToolBoxValues.Add("GB_BLOTS_STUDS_TYPE_11");

            ////////GB_NUTS_PN
            specifedToolBoxValues.Add("GB_NUT_TYPE82");
            // Many GB_NUT_TYPE IDs here also key the ParameterID table; each table drives its own
            // check, so editing one does not change the other.
            specifedToolBoxValues.Add("GB_NUT_TYPE06");
            specifedToolBoxValues.Add("GB_NUT_TYPE12");
            specifedToolBoxValues.Add("GB_NUT_TYPE05");
            specifedToolBoxValues.Add("GB_NUT_TYPE10");
            specifedToolBoxValues.Add("GB_NUT_TYPE11");
            specifedToolBoxValues.Add("GB_NUT_TYPE14");
            specifedToolBoxValues.Add("GB_NUT_TYPE16");
            specifedToolBoxValues.Add("GB_NUT_TYPE19");
            specifedToolBoxValues.Add("GB_NUT_TYPE18");
            specifedToolBoxValues.Add("GB_NUT_TYPE15");
            specifedToolBoxValues.Add("GB_NUT_TYPE08");
            specifedToolBoxValues.Add("GB_NUT_TYPE07");
            specifedToolBoxValues.Add("GB_NUT_TYPE09");
            specifedToolBoxValues.Add("GB_NUT_TYPE20");
            specifedToolBoxValues.Add("GB_NUT_TYPE17");
            specifedToolBoxValues.Add("GB_NUT_TYPE13");
            specifedToolBoxValues.Add("GB_NUT_TYPE01");
            specifedToolBoxValues.Add("GB_NUT_TYPE54");
            specifedToolBoxValues.Add("GB_NUT_TYPE03");
            specifedToolBoxValues.Add("GB_NUT_TYPE02");
            specifedToolBoxValues.Add("GB_NUT_TYPE25");
            specifedToolBoxValues.Add("GB_NUT_TYPE24");
            specifedToolBoxValues.Add("GB_NUT_TYPE26");
            specifedToolBoxValues.Add("GB_NUT_TYPE27");
            specifedToolBoxValues.Add("GB_NUT_TYPE30");
            specifedToolBoxValues.Add("GB_NUT_TYPE29");
            specifedToolBoxValues.Add("GB_NUT_TYPE28");
            specifedToolBoxValues.Add("GB_NUT_TYPE21");
            specifedToolBoxValues.Add("GB_NUT_TYPE22");
            specifedToolBoxValues.Add("GB_NUT_TYPE55");
            specifedToolBoxValues.Add("GB_NUT_TYPE23");
            specifedToolBoxValues.Add("GB_NUT_TYPE04");
            specifedToolBoxValues.Add("GB_NUT_TYPE35");
            specifedToolBoxValues.Add("GB_NUT_TYPE38");
            specifedToolBoxValues.Add("GB_NUT_TYPE39");
            specifedToolBoxValues.Add("GB_NUT_TYPE43");
            specifedToolBoxValues.Add("GB_NUT_TYPE41");
            specifedToolBoxValues.Add("GB_NUT_TYPE44");
            specifedToolBoxValues.Add("GB_NUT_TYPE45");
            specifedToolBoxValues.Add("GB_NUT_TYPE40");
            specifedToolBoxValues.Add("GB_NUT_TYPE50");
            specifedToolBoxValues.Add("GB_NUT_TYPE34");
            specifedToolBoxValues.Add("GB_NUT_TYPE48");
            specifedToolBoxValues.Add("GB_NUT_TYPE51");
            specifedToolBoxValues.Add("GB_NUT_TYPE47");
            specifedToolBoxValues.Add("GB_NUT_TYPE37");
            specifedToolBoxValues.Add("GB_NUT_TYPE36");
            specifedToolBoxValues.Add("GB_NUT_TYPE46");
            specifedToolBoxValues.Add("GB_NUT_TYPE33");
            specifedToolBoxValues.Add("GB_NUT_TYPE49");
            specifedToolBoxValues.Add("GB_NUT_TYPE31");
            specifedToolBoxValues.Add("GB_NUT_TYPE32");
            specifedToolBoxValues.Add("GB_NUT_TYPE53");
            specifedToolBoxValues.Add("GB_NUT_TYPE52");

            ////////GB_ORINGS_PN
            specifedToolBoxValues.Add("GB_TYPE_O-rings_01");
            // The hyphen in O-rings is part of the exact text, both here and in the family
            // substrings.
            specifedToolBoxValues.Add("GB_TYPE_O-rings_02");

            ////////GB_PINS_PN
            specifedToolBoxValues.Add("GB_PINS_TYPE08");
            // GB pin IDs; unprefixed files qualify through the GB_PINS_TYPE substring whether or
            // not their type number is listed.
            specifedToolBoxValues.Add("GB_PINS_TYPE13");
            specifedToolBoxValues.Add("GB_PINS_TYPE27");
            specifedToolBoxValues.Add("GB_PINS_TYPE14");
            specifedToolBoxValues.Add("GB_PINS_TYPE28");
            specifedToolBoxValues.Add("GB_PINS_TYPE15");
            specifedToolBoxValues.Add("GB_PINS_TYPE02");
            specifedToolBoxValues.Add("GB_PINS_TYPE01");
            specifedToolBoxValues.Add("GB_PINS_TYPE17");
            specifedToolBoxValues.Add("GB_PINS_TYPE29");
            specifedToolBoxValues.Add("GB_PINS_TYPE09");
            specifedToolBoxValues.Add("GB_PINS_TYPE10");
            specifedToolBoxValues.Add("GB_PINS_TYPE11");
            specifedToolBoxValues.Add("GB_PINS_TYPE19");
            specifedToolBoxValues.Add("GB_PINS_TYPE18");
            specifedToolBoxValues.Add("GB_PINS_TYPE12");
            specifedToolBoxValues.Add("GB_PINS_TYPE20");
            specifedToolBoxValues.Add("GB_PINS_TYPE21");
            specifedToolBoxValues.Add("GB_PINS_TYPE03");
            specifedToolBoxValues.Add("GB_PINS_TYPE06");
            specifedToolBoxValues.Add("GB_PINS_TYPE22");
            specifedToolBoxValues.Add("GB_PINS_TYPE23");
            specifedToolBoxValues.Add("GB_PINS_TYPE24");
            specifedToolBoxValues.Add("GB_PINS_TYPE04");
            specifedToolBoxValues.Add("GB_PINS_TYPE07");
            // GB_PINS_TYPE26 is also the target of the size trimming in getRecordValue, which runs
            // for that part whether or not this entry is present.
            specifedToolBoxValues.Add("GB_PINS_TYPE26");
            specifedToolBoxValues.Add("GB_PINS_TYPE25");
            specifedToolBoxValues.Add("GB_PINS_TYPE16");
            specifedToolBoxValues.Add("GB_PINS_TYPE05");

            ////////GB_PT_PN
            specifedToolBoxValues.Add("GEAR_HELICAL_L_GB_PT_PN");
            // GB gear IDs end in _PT_PN, unlike the other GB entries, so unprefixed files look
            // them up through the _PN branch.
            specifedToolBoxValues.Add("GEAR_INT_SPUR_GB_PT_PN");
            specifedToolBoxValues.Add("GEAR_RACK_SPUR_RECT_GB_PT_PN");
            specifedToolBoxValues.Add("GEAR_SPUR_GB_PT_PN");
            specifedToolBoxValues.Add("GEAR_BEVEL_ST_G_GB_PT_PN");
            specifedToolBoxValues.Add("GEAR_BEVEL_ST_P_GB_PT_PN");
            specifedToolBoxValues.Add("GEAR_MITER_ST_GB_PT_PN");

            ////////GB_RIVET_PN
            specifedToolBoxValues.Add("GB_RIVET_TYPE01");
            // GB rivet IDs; the listed type numbers do not limit unprefixed files, which pass
            // through the GB_RIVET_TYPE substring.
            specifedToolBoxValues.Add("GB_RIVET_TYPE02");
            specifedToolBoxValues.Add("GB_RIVET_TYPE04");
            specifedToolBoxValues.Add("GB_RIVET_TYPE03");
            specifedToolBoxValues.Add("GB_RIVET_TYPE05");
            specifedToolBoxValues.Add("GB_RIVET_TYPE17");
            specifedToolBoxValues.Add("GB_RIVET_TYPE06");
            specifedToolBoxValues.Add("GB_RIVET_TYPE07");
            specifedToolBoxValues.Add("GB_RIVET_TYPE08");
            specifedToolBoxValues.Add("GB_RIVET_TYPE09");
            specifedToolBoxValues.Add("GB_RIVET_TYPE10");
            specifedToolBoxValues.Add("GB_RIVET_TYPE18");
            specifedToolBoxValues.Add("GB_RIVET_TYPE11");
            specifedToolBoxValues.Add("GB_RIVET_TYPE12");
            specifedToolBoxValues.Add("GB_RIVET_TYPE13");
            specifedToolBoxValues.Add("GB_RIVET_TYPE14");
            specifedToolBoxValues.Add("GB_RIVET_TYPE15");
            specifedToolBoxValues.Add("GB_RIVET_TYPE16");
            specifedToolBoxValues.Add("GB_RIVET_TYPE19");
            specifedToolBoxValues.Add("GB_RIVET_TYPE20");
            specifedToolBoxValues.Add("GB_RIVET_TYPE21");
            specifedToolBoxValues.Add("GB_RIVET_TYPE22");
            specifedToolBoxValues.Add("GB_RIVET_TYPE23");
            specifedToolBoxValues.Add("GB_RIVET_TYPE24");
            specifedToolBoxValues.Add("GB_RIVET_TYPE25");
            specifedToolBoxValues.Add("GB_RIVET_TYPE26");
            specifedToolBoxValues.Add("GB_RIVET_TYPE27");
            specifedToolBoxValues.Add("GB_RIVET_TYPE28");
            specifedToolBoxValues.Add("GB_RIVET_TYPE29");
            specifedToolBoxValues.Add("GB_RIVET_TYPE30");
            specifedToolBoxValues.Add("GB_RIVET_TYPE31");
            specifedToolBoxValues.Add("GB_RIVET_TYPE32");
            specifedToolBoxValues.Add("GB_RIVET_TYPE33");

            ////////GB_SCREWS_PN
            specifedToolBoxValues.Add("GB_SCREWS_TYPE24");
            // GB screw IDs are not in numeric order; since Contains scans the whole list, order
            // affects only how soon a match is found.
            specifedToolBoxValues.Add("GB_SCREWS_TYPE33");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE28");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE32");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE34");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE35");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE44");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE46");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE41");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE42");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE47");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE40");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE43");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE48");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE45");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE05");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE08");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE06");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE04");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE07");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE25");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE20");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE22");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE26");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE29");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE21");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE23");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE19");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE52");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE30");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE31");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE27");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE79");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE78");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE80");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE81");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE11");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE10");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE13");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE12");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE36");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE38");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE37");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE39");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE18");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE17");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE15");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE16");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE14");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE09");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE02");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE03");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE01");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE55");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE50");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE51");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE49");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE53");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE54");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE73");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE66");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE72");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE74");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE85");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE82");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE83");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE84");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE68");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE63");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE67");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE70");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE69");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE71");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE76");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE77");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE75");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE65");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE64");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE61");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE62");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE60");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE59");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE57");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE58");
            specifedToolBoxValues.Add("GB_SCREWS_TYPE56");

            ////////GB_SEALS_PN
            specifedToolBoxValues.Add("Seals_TYPE2");
            // Seal IDs start with Seals rather than a standard code; unprefixed, they are matched
            // by the Seals_TYPE substring.
            specifedToolBoxValues.Add("Seals_TYPE3");
            specifedToolBoxValues.Add("Seals_TYPE4");
            specifedToolBoxValues.Add("Seals_TYPE1");
            specifedToolBoxValues.Add("Seals_TYPE5");

            ////////GB_STRUCT_PN
            specifedToolBoxValues.Add("GB_STRUCTURAL_TYPE01");
            // GB structural IDs, matched the same way through the GB_STRUCTURAL_TYPE substring
            // when unprefixed.
            specifedToolBoxValues.Add("GB_STRUCTURAL_TYPE02");
            specifedToolBoxValues.Add("GB_STRUCTURAL_TYPE07");
            specifedToolBoxValues.Add("GB_STRUCTURAL_TYPE06");
            specifedToolBoxValues.Add("GB_STRUCTURAL_TYPE03");
            specifedToolBoxValues.Add("GB_STRUCTURAL_TYPE04");
            specifedToolBoxValues.Add("GB_STRUCTURAL_TYPE05");

            ////////GB_WASHERS_PN
            specifedToolBoxValues.Add("GB_WASHER_TYPE_01");
            // GB washer IDs; the type number is part of the exact text, so GB_WASHER_TYPE_01 and
            // GB_WASHER_TYPE_1 would be different IDs.
            specifedToolBoxValues.Add("GB_WASHER_TYPE_02");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_03");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_04");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_05");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_06");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_07");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_08");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_09");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_10");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_11");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_16");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_12");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_14");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_15");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_17");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_13");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_19");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_18");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_20");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_50");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_21");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_22");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_23");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_24");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_25");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_26");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_27");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_28");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_29");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_30");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_32");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_33");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_34");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_31");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_35");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_36");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_37");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_38");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_39");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_40");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_41");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_43");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_42");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_44");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_45");
            specifedToolBoxValues.Add("GB_WASHER_TYPE_46");

            ////////KS_BEARINGS_PN
            specifedToolBoxValues.Add("KS_BEARINGS_DTBALL_PN");
            // KS bearing IDs; more KS bearings are listed after the ISO washers, and both runs
            // count the same since order has no effect.
            specifedToolBoxValues.Add("KS_BEARINGS_DBALL_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_SBALL_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_TBALL_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_DCROLLER_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_RNEEDLE2_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_RNEEDLE1_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_RNEEDLE3_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_SAROLLER_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_SCROLLER_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_RNEEDLE4_PN");

            ///////IS_BOLTS_PN
            specifedToolBoxValues.Add("IS_BS_CNB_PN");
            // IS is one of the accepted standard names, compared case-insensitively, so these
            // entries matter only when the file's StandardName is something else.
            specifedToolBoxValues.Add("IS_BS_CSNB_PN");
            specifedToolBoxValues.Add("IS_BS_HFLANGE_PN");
            specifedToolBoxValues.Add("IS_BS_HFIT_PN");
            specifedToolBoxValues.Add("IS_BS_HHBA_PN");
            specifedToolBoxValues.Add("IS_BS_HHBB_PN");
            specifedToolBoxValues.Add("IS_BS_HHBC_PN");
            specifedToolBoxValues.Add("IS_BS_HHSA_PN");
            specifedToolBoxValues.Add("IS_BS_HHSB_PN");
            specifedToolBoxValues.Add("IS_BS_HHSC_PN");
            specifedToolBoxValues.Add("IS_BS_CRP_PN");
            specifedToolBoxValues.Add("IS_BS_SCH_PN");
            specifedToolBoxValues.Add("IS_BS_SP_PN");
            specifedToolBoxValues.Add("IS_BS_CRF7485_PN");
            specifedToolBoxValues.Add("IS_BS_CRR7486_PN");
            specifedToolBoxValues.Add("IS_BS_SF1365_PN");
            specifedToolBoxValues.Add("IS_BS_SR8911_PN");
            specifedToolBoxValues.Add("IS_BS_T2014_PN");
            specifedToolBoxValues.Add("IS_BS_CP15629_PN");
            specifedToolBoxValues.Add("IS_BS_CUP15631_PN");
            specifedToolBoxValues.Add("IS_BS_FP15628_PN");
            specifedToolBoxValues.Add("IS_BS_LD15630_PN");
            specifedToolBoxValues.Add("IS_BS_SOCTP_PN");
            specifedToolBoxValues.Add("IS_BS_SOCCP_PN");
            specifedToolBoxValues.Add("IS_BS_SOCFDP_PN");
            specifedToolBoxValues.Add("IS_BS_SOCFP_PN");
            specifedToolBoxValues.Add("IS_BS_SOCHDP_PN");
            specifedToolBoxValues.Add("IS_BS_SC6761_PN");
            specifedToolBoxValues.Add("IS_BS_SHCS2269_PN");
            specifedToolBoxValues.Add("IS_BS_SHB_PN");
            specifedToolBoxValues.Add("IS_BS_SHS_PN");


            ///////IS_NUTS_PN
            specifedToolBoxValues.Add("IS_NUTS_HNUT4161_PN");
            // IS nut IDs; none of them takes special sort-size handling in getRecordValue.
            specifedToolBoxValues.Add("IS_NUTS_HNUT4032_PN");
            specifedToolBoxValues.Add("IS_NUTS_HNUT4033_PN");
            specifedToolBoxValues.Add("IS_NUTS_HNUT4034_PN");
            specifedToolBoxValues.Add("IS_NUTS_HNUT4035_PN");
            specifedToolBoxValues.Add("IS_NUTS_HNUT4036_PN");
            specifedToolBoxValues.Add("IS_NUTS_CNUTB_PN");
            specifedToolBoxValues.Add("IS_NUTS_CNUTP_PN");
            specifedToolBoxValues.Add("IS_NUTS_SNUTB_PN");
            specifedToolBoxValues.Add("IS_NUTS_SNUTP_PN");
            specifedToolBoxValues.Add("IS_NUTS_LNUT_PN");
            specifedToolBoxValues.Add("IS_NUTS_WINGNUTA_PN");
            specifedToolBoxValues.Add("IS_NUTS_WINGNUTB_PN");
            specifedToolBoxValues.Add("IS_NUTS_SQUARE_PN");
            specifedToolBoxValues.Add("IS_NUTS_TNUT_PN");

            ///////IS_PINS_PN
            specifedToolBoxValues.Add("IS_PINS_CPH6863_PN");
            // IS pin IDs end in _PN and use the _PN branch when unprefixed.
            specifedToolBoxValues.Add("IS_PINS_CP6862_PN");
            specifedToolBoxValues.Add("IS_PINS_CY2393_PN");
            specifedToolBoxValues.Add("IS_PINS_TPET_PN");
            specifedToolBoxValues.Add("IS_PINS_TPIT_PN");

            ///////IS_RR_PN
            specifedToolBoxValues.Add("IS_RR_HE_PN");
            // IS retaining ring IDs; these are distinct from the KS_RR IDs further down even where
            // the suffix letters overlap.
            specifedToolBoxValues.Add("IS_RR_NE_PN");
            specifedToolBoxValues.Add("IS_RR_E_PN");
            specifedToolBoxValues.Add("IS_RR_HI_PN");
            specifedToolBoxValues.Add("IS_RR_NI_PN");

            ///////IS_WASHERS_PN
            specifedToolBoxValues.Add("IS_WASHERS_PWA_PN");
            // IS washer IDs; as with every group, a user-prefixed copy matches once its text up to
            // the first underscore is dropped.
            specifedToolBoxValues.Add("IS_WASHERS_PWB_PN");
            specifedToolBoxValues.Add("IS_WASHERS_SLW3063_PN");
            specifedToolBoxValues.Add("IS_WASHERS_SLW6735_PN");
            specifedToolBoxValues.Add("IS_WASHERS_ETLW_PN");
            specifedToolBoxValues.Add("IS_WASHERS_SLWA_PN");
            specifedToolBoxValues.Add("IS_WASHERS_SLWB_PN");
            specifedToolBoxValues.Add("IS_WASHERS_SLWC_PN");

            /////ISO_BEARINGS_PN
            specifedToolBoxValues.Add("ABB_68_ISO_BEARINGS_PN");
            // ISO bearing IDs mirror the AS and DIN sets, each kept as its own exact entry.
            specifedToolBoxValues.Add("RBB_68_ISO_BEARINGS_PN");
            specifedToolBoxValues.Add("RBB2_68_ISO_BEARINGS_PN");
            specifedToolBoxValues.Add("TBB3_68_ISO_BEARINGS_PN");
            specifedToolBoxValues.Add("RCR_ISO_BEARINGS_PN");
            specifedToolBoxValues.Add("NRBNOIR_ISO_BEARINGS_PN");
            specifedToolBoxValues.Add("NRBNORAC_ISO_BEARINGS_PN");
            specifedToolBoxValues.Add("NRBA_ISO_BEARINGS_PN");
            specifedToolBoxValues.Add("NRBB_ISO_BEARINGS_PN");
            specifedToolBoxValues.Add("rad_cyl_roller_ISO_BEARINGS_PN");
            specifedToolBoxValues.Add("TPRB2_ISO_BEARINGS_PN");
            specifedToolBoxValues.Add("TPRB3_ISO_BEARINGS_PN");
            specifedToolBoxValues.Add("TPRB4_ISO_BEARINGS_PN");
            specifedToolBoxValues.Add("TPRB5_ISO_BEARINGS_PN");
            specifedToolBoxValues.Add("TPRB1_ISO_BEARINGS_PN");
            specifedToolBoxValues.Add("TCR1_ISO_BEARINGS_PN");

            ///ISO_BLOTS_PN
            specifedToolBoxValues.Add("CFHCRSCREW7046_ISO_BS_PN");
            // ISO bolt IDs; HBOLT8765_ISO_BS_PN and HBOLT8676_ISO_BS_PN here get the pitch
            // appended to their sort size once they qualify.
            specifedToolBoxValues.Add("CRHCRSCREW7047_ISO_BS_PN");
            specifedToolBoxValues.Add("PHCRSCREW7045_ISO_BS_PN");
            specifedToolBoxValues.Add("HSSTLBOLT7412_ISO_BS_PN");
            specifedToolBoxValues.Add("HSRTLBOLT7411_ISO_BS_PN");
            specifedToolBoxValues.Add("HBOLT4014_ISO_BS_PN");
            specifedToolBoxValues.Add("HBOLT4015_ISO_BS_PN");
            specifedToolBoxValues.Add("HBOLT4016_ISO_BS_PN");
            specifedToolBoxValues.Add("HFLBOLT4162_ISO_BS_PN");
            specifedToolBoxValues.Add("HBOLT4017_ISO_BS_PN");
            specifedToolBoxValues.Add("HBOLT4018_ISO_BS_PN");
            specifedToolBoxValues.Add("HCSC14580_ISO_BS_PN");
            specifedToolBoxValues.Add("HSPH14583_ISO_BS_PN");
            specifedToolBoxValues.Add("HBOLT8765_ISO_BS_PN");
            specifedToolBoxValues.Add("HBOLT8676_ISO_BS_PN");
            specifedToolBoxValues.Add("SBHSCREW7380_ISO_BS_PN");
            specifedToolBoxValues.Add("SCHSCREW10642_ISO_BS_PN");
            specifedToolBoxValues.Add("SHCSCREW4762_ISO_BS_PN");
            specifedToolBoxValues.Add("SHSSCREW7379_ISO_BS_PN");
            specifedToolBoxValues.Add("HSCHTS14586_ISO_BS_PN");
            specifedToolBoxValues.Add("HSPHTS14585_ISO_BS_PN");
            specifedToolBoxValues.Add("SS7434_ISO_BS_PN");
            specifedToolBoxValues.Add("SS7436_ISO_BS_PN");
            specifedToolBoxValues.Add("SS7435_ISO_BS_PN");
            specifedToolBoxValues.Add("SS4766_ISO_BS_PN");
            specifedToolBoxValues.Add("SS4027_ISO_BS_PN");
            specifedToolBoxValues.Add("SS4029_ISO_BS_PN");
            specifedToolBoxValues.Add("SS4028_ISO_BS_PN");
            specifedToolBoxValues.Add("SS4026_ISO_BS_PN");
            specifedToolBoxValues.Add("CSRHSCREW2010_ISO_BS_PN");
            specifedToolBoxValues.Add("SLCHSCREW1207_ISO_BS_PN");
            specifedToolBoxValues.Add("SCHFSCREW2009_ISO_BS_PN");
            specifedToolBoxValues.Add("SLPHSCREW1580_ISO_BS_PN");
            // These two IDs carry no ISO text and also key the ParameterID table; both tables
            // match them exactly and independently.
            specifedToolBoxValues.Add("SQNECKBOLT8677_BS_PN");
            specifedToolBoxValues.Add("SQNECKBOLT8678_BS_PN");

            ///KEY_ISO
            specifedToolBoxValues.Add("KEY_ISO_SQUARE");
            // ISO key IDs have no _PN and match through the KEY_ISO_SQUARE and ISO_KEY_WOODRUFF
            // family substrings when unprefixed.
            specifedToolBoxValues.Add("ISO_KEY_WOODRUFF");

            ///ISO_NUTS_PN
            specifedToolBoxValues.Add("HNUT4161_ISO_NUTS_PN");
            // The ISO nut group includes the HNUT8673, HNUT8674, HNUT8675, PTNUT10512 and
            // PTNUT10513 IDs whose sort size gains the pitch, and the PTNUT12125 and PTNUT12126
            // IDs read from size_desig.
            specifedToolBoxValues.Add("HNUT4034_ISO_NUTS_PN");
            specifedToolBoxValues.Add("HNUT4032_ISO_NUTS_PN");
            specifedToolBoxValues.Add("HNUT4033_ISO_NUTS_PN");
            specifedToolBoxValues.Add("HNUT4035_ISO_NUTS_PN");
            specifedToolBoxValues.Add("HNUT4036_ISO_NUTS_PN");
            specifedToolBoxValues.Add("HNUT8673_ISO_NUTS_PN");
            specifedToolBoxValues.Add("HNUT8674_ISO_NUTS_PN");
            specifedToolBoxValues.Add("HNUT8675_ISO_NUTS_PN");
            specifedToolBoxValues.Add("PTNUTS7040_ISO_NUTS_PN");
            specifedToolBoxValues.Add("PTNUTS7041_ISO_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT7042_ISO_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT7043_ISO_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT7044_ISO_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT7719_ISO_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT7720_ISO_NUTS_PN");
            specifedToolBoxValues.Add("PTNUTS10511_ISO_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT10512_ISO_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT10513_ISO_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT12125_ISO_NUTS_PN");
            specifedToolBoxValues.Add("PTNUT12126_ISO_NUTS_PN");
            specifedToolBoxValues.Add("HNUT7417_ISO_NUTS_PN");
            specifedToolBoxValues.Add("HNUT7413_ISO_NUTS_PN");
            specifedToolBoxValues.Add("HNUT7414_ISO_NUTS_PN");
            specifedToolBoxValues.Add("HNUT4775_ISO_NUTS_PN");


            ///ISO_ORINGS_PN
            specifedToolBoxValues.Add("ISO_TYPE_O-rings_01");
            // ISO O-ring IDs, matched through the ISO_TYPE_O-rings substring when unprefixed.
            specifedToolBoxValues.Add("ISO_TYPE_O-rings_02");

            ///ISO_PINS_PN
            specifedToolBoxValues.Add("CLEVIS2341_ISO_PINS_PN");
            // ISO pin IDs; they end in _PN and so are looked up directly for unprefixed files.
            specifedToolBoxValues.Add("CLEVIS2340_ISO_PINS_PN");
            specifedToolBoxValues.Add("GROOVE8739_ISO_PINS_PN");
            specifedToolBoxValues.Add("GROOVE8740_ISO_PINS_PN");
            specifedToolBoxValues.Add("GROOVE8741_ISO_PINS_PN");
            specifedToolBoxValues.Add("GROOVE8742_ISO_PINS_PN");
            specifedToolBoxValues.Add("GROOVE8743_ISO_PINS_PN");
            specifedToolBoxValues.Add("GROOVE8744_ISO_PINS_PN");
            specifedToolBoxValues.Add("GROOVE8745_ISO_PINS_PN");
            specifedToolBoxValues.Add("GROOVE8746_ISO_PINS_PN");
            specifedToolBoxValues.Add("GROOVE8747_ISO_PINS_PN");
            specifedToolBoxValues.Add("PARALLEL8735_ISO_PINS_PN");
            specifedToolBoxValues.Add("PARALLEL8734_ISO_PINS_PN");
            specifedToolBoxValues.Add("PARALLEL8733_ISO_PINS_PN");
            specifedToolBoxValues.Add("PARALLEL2338_ISO_PINS_PN");
            specifedToolBoxValues.Add("SPLIT1234_ISO_PINS_PN");
            specifedToolBoxValues.Add("COIL8748_ISO_PINS_PN");
            specifedToolBoxValues.Add("COIL8751_ISO_PINS_PN");
            specifedToolBoxValues.Add("COIL8750_ISO_PINS_PN");
            specifedToolBoxValues.Add("SPRING8752_ISO_PINS_PN");
            specifedToolBoxValues.Add("SPRING13337_ISO_PINS_PN");
            specifedToolBoxValues.Add("TAPER2339_ISO_PINS_PN");
            specifedToolBoxValues.Add("TAPER8737_ISO_PINS_PN");
            specifedToolBoxValues.Add("TAPER8736_ISO_PINS_PN");

            ////ISO_PT_PN
            specifedToolBoxValues.Add("CHAIN_1275_C_DIN_PT_PN");
            // These chain IDs carry DIN in their text; matching is by exact text only, so the
            // group they sit in does not affect lookups.
            specifedToolBoxValues.Add("CHAIN_1275_R_DIN_PT_PN");
            specifedToolBoxValues.Add("CHAIN_606_D_DIN_PT_PN");
            specifedToolBoxValues.Add("CHAIN_606_S_DIN_PT_PN");
            specifedToolBoxValues.Add("CHAIN_606_T_DIN_PT_PN");
            specifedToolBoxValues.Add("GEAR_HELICAL_L_ISO_PT_PN");
            specifedToolBoxValues.Add("GEAR_INT_SPUR_ISO_PT_PN");
            specifedToolBoxValues.Add("GEAR_RACK_SPUR_RECT_ISO_PT_PN");
            specifedToolBoxValues.Add("GEAR_SPUR_ISO_PT_PN");
            specifedToolBoxValues.Add("GEAR_BEVEL_ST_G_ISO_PT_PN");
            specifedToolBoxValues.Add("GEAR_BEVEL_ST_P_ISO_PT_PN");
            specifedToolBoxValues.Add("GEAR_MITER_ST_ISO_PT_PN");


            ////ISO_STRUCT_STEEL_PN
            specifedToolBoxValues.Add("STRUCTSTEEL_ISO_CCHANNEL_PN");
            // ISO structural IDs; like every entry, each must equal the normalized file ID
            // exactly.
            specifedToolBoxValues.Add("STRUCTSTEEL_ISO_TUBEC_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_ISO_EQANGLE_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_ISO_EQTEE_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_ISO_TUBER_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_ISO_SBBEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_ISO_SCBEAM_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_ISO_TUBES_PN");
            specifedToolBoxValues.Add("STRUCTSTEEL_ISO_UNEQANGLE_PN");
            ////ISO_WASHERS_PN
            specifedToolBoxValues.Add("FW10669_ISO_WASHERS_PN");
            // ISO washer IDs end the ISO groups; the KS bearing IDs that follow continue the list
            // without a heading.
            specifedToolBoxValues.Add("FW10673_ISO_WASHERS_PN");
            specifedToolBoxValues.Add("FW7090_ISO_WASHERS_PN");
            specifedToolBoxValues.Add("FW8738_ISO_WASHERS_PN");
            specifedToolBoxValues.Add("FW7093_ISO_WASHERS_PN");
            specifedToolBoxValues.Add("FW7089_ISO_WASHERS_PN");
            specifedToolBoxValues.Add("FW7091_ISO_WASHERS_PN");
            specifedToolBoxValues.Add("FW7092_ISO_WASHERS_PN");
            specifedToolBoxValues.Add("FW7094_ISO_WASHERS_PN");
            specifedToolBoxValues.Add("FW7416_ISO_WASHERS_PN");
            specifedToolBoxValues.Add("FW7415_ISO_WASHERS_PN");

            // More KS bearing IDs; the list has no sections in code, so their position has no
            // effect on lookups.
            specifedToolBoxValues.Add("KS_BEARINGS_ACBB70_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_ACBB72_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_ACBB73_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_ACBB74_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_DGBB60_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_DGBB62_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_DGBB63_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_DGBB64_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_DGBB68_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_DGBB69_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_DTBBD_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_MBBE_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_MBBEN_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_SABB12_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_SABB13_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_SABB22_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_SABB23_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_DTBBS_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_CRBNN30_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_CRBNU2_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_CRBNU23_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_CRBNU3_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_CRBNU4_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_NRBNA48_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_NRBRNA48_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_SARB213_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_SARB222_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_SARB223_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_SARB230_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_SARB231_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_SARB232_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_TRB302_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_TRB303_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_TRB303D_PN");
            // KS_BEARINGS_TRB320_PN is listed with its series IDs, so a file still under the old
            // ID and one already renamed by the taper check both qualify for the sort-size change.
            specifedToolBoxValues.Add("KS_BEARINGS_TRB320_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_TRB322_PN");
            specifedToolBoxValues.Add("KS_BEARINGS_TRB323_PN");

            ////KS_BOLTS_PN
            specifedToolBoxValues.Add("KS_BS_FHKEYBOLT_PN");
            // KS bolt IDs; some, such as KS_BS_EYEBOLT_PN, also key the ParameterID table, which
            // is matched separately.
            specifedToolBoxValues.Add("KS_BS_FHBOLT_PN");
            specifedToolBoxValues.Add("KS_BS_EDBOLT1002B_PN");
            specifedToolBoxValues.Add("KS_BS_HBOLT1002A_PN");
            specifedToolBoxValues.Add("KS_BS_HBOLT1002B_PN");
            specifedToolBoxValues.Add("KS_BS_HBOLT1002C_PN");
            specifedToolBoxValues.Add("KS_BS_MSBC_PN");
            specifedToolBoxValues.Add("KS_BS_MSB_PN");
            specifedToolBoxValues.Add("KS_BS_MSC_PN");
            specifedToolBoxValues.Add("KS_BS_MSF_PN");
            specifedToolBoxValues.Add("KS_BS_MSFF_PN");
            specifedToolBoxValues.Add("KS_BS_MSPC_PN");
            specifedToolBoxValues.Add("KS_BS_MSP_PN");
            specifedToolBoxValues.Add("KS_BS_MSRCROSS_PN");
            specifedToolBoxValues.Add("KS_BS_MSRS_PN");
            specifedToolBoxValues.Add("KS_BS_MSTC_PN");
            specifedToolBoxValues.Add("KS_BS_MST_PN");
            specifedToolBoxValues.Add("KS_BS_MSFC_PN");
            specifedToolBoxValues.Add("KS_BS_MSCF_PN");
            specifedToolBoxValues.Add("KS_BS_MSRC_PN");
            specifedToolBoxValues.Add("KS_BS_MSCR_PN");
            specifedToolBoxValues.Add("KS_BS_EYEBOLT_PN");
            specifedToolBoxValues.Add("KS_BS_TBOLT_PN");
            specifedToolBoxValues.Add("KS_BS_WBOLT1_PN");
            specifedToolBoxValues.Add("KS_BS_WBOLT2_PN");
            specifedToolBoxValues.Add("KS_BS_WBOLT3_PN");
            specifedToolBoxValues.Add("KS_BS_SOCCP_PN");
            specifedToolBoxValues.Add("KS_BS_SOCCUP_PN");
            specifedToolBoxValues.Add("KS_BS_SOCDP_PN");
            specifedToolBoxValues.Add("KS_BS_SOCFP_PN");
            specifedToolBoxValues.Add("KS_BS_SOCOP_PN");
            specifedToolBoxValues.Add("KS_BS_SCP_PN");
            specifedToolBoxValues.Add("KS_BS_SCUP_PN");
            specifedToolBoxValues.Add("KS_BS_SDP_PN");
            specifedToolBoxValues.Add("KS_BS_SFP_PN");
            specifedToolBoxValues.Add("KS_BS_SRP_PN");
            specifedToolBoxValues.Add("KS_BS_SHSCREW_PN");
            specifedToolBoxValues.Add("KS_BS_LSHBOLT_PN");
            specifedToolBoxValues.Add("KS_BS_SHBOLT_PN");

            ////KS_KEYS_PN
            specifedToolBoxValues.Add("KS_KEYS_PK_PN");
            // KS key IDs end in _PN, unlike the AS, DIN and ISO key IDs, so they take the _PN
            // branch.
            specifedToolBoxValues.Add("KS_KEYS_TG_PN");
            specifedToolBoxValues.Add("KS_KEYS_T_PN");
            specifedToolBoxValues.Add("KS_KEYS_WK_PN");


            ////KS_NUTS_PN
            specifedToolBoxValues.Add("KS_NUTS_DCAPNUT_PN");
            // KS nut IDs; none is among the nuts whose sort size is built from another column.
            specifedToolBoxValues.Add("KS_NUTS_SDCAPNUT_PN");
            specifedToolBoxValues.Add("KS_NUTS_FLANGENUT_PN");
            specifedToolBoxValues.Add("KS_NUTS_HNUT4034_PN");
            specifedToolBoxValues.Add("KS_NUTS_HNUT4032_PN");
            specifedToolBoxValues.Add("KS_NUTS_HNUT4033_PN");
            specifedToolBoxValues.Add("KS_NUTS_HNUT4035_PN");
            specifedToolBoxValues.Add("KS_NUTS_HNUT4036_PN");
            specifedToolBoxValues.Add("KS_NUTS_NYLON1_PN");
            specifedToolBoxValues.Add("KS_NUTS_NYLON2_PN");
            specifedToolBoxValues.Add("KS_NUTS_SCNUTC1_PN");
            specifedToolBoxValues.Add("KS_NUTS_SCNUTC2_PN");
            specifedToolBoxValues.Add("KS_NUTS_SCNUTC3_PN");
            specifedToolBoxValues.Add("KS_NUTS_SCNUTC4_PN");
            specifedToolBoxValues.Add("KS_NUTS_EYENUT_PN");
            specifedToolBoxValues.Add("KS_NUTS_WINGNUTC1_PN");
            specifedToolBoxValues.Add("KS_NUTS_WINGNUTC2_PN");
            specifedToolBoxValues.Add("KS_NUTS_WINGNUTC3_PN");
            specifedToolBoxValues.Add("KS_NUTS_WINGNUTC4_PN");
            specifedToolBoxValues.Add("KS_NUTS_SQUARE_PN");
            specifedToolBoxValues.Add("KS_NUTS_TNUT_PN");

            ////KS_PINS_PN
            specifedToolBoxValues.Add("KS_PINS_PP_PN");
            // KS pin IDs; an unprefixed file with extra text after _PN is trimmed back to these
            // forms before the lookup.
            specifedToolBoxValues.Add("KS_PINS_SSP_PN");
            specifedToolBoxValues.Add("KS_PINS_SP_PN");
            specifedToolBoxValues.Add("KS_PINS_STP_PN");

            ////KS_PT_PN
            specifedToolBoxValues.Add("KS_PT_GEAR_HELICAL_PN");
            // KS gear IDs put the PT code before the gear name, which only matters for exact
            // matching.
            specifedToolBoxValues.Add("KS_PT_GEAR_SPUR_PN");

            ////KS_RR_PN
            specifedToolBoxValues.Add("KS_RR_CCE_PN");
            // KS retaining ring IDs; entries are case-sensitive, so KS_RR_E_PN would not match
            // ks_rr_e_pn.
            specifedToolBoxValues.Add("KS_RR_CE_PN");
            specifedToolBoxValues.Add("KS_RR_E_PN");
            specifedToolBoxValues.Add("KS_RR_CCI_PN");
            specifedToolBoxValues.Add("KS_RR_CI_PN");

            ////KS_WASHERS_PN
            specifedToolBoxValues.Add("KS_WASHERS_PW_PN");
            // The last group; a new ID added here must use the exact spelling and case of the
            // library's PartNumberID, since no normalization beyond prefix and suffix trimming is
            // applied.
            specifedToolBoxValues.Add("KS_WASHERS_CLASS1_PN");
            specifedToolBoxValues.Add("KS_WASHERS_CLASS2_PN");
            specifedToolBoxValues.Add("KS_WASHERS_SL_PN");
            specifedToolBoxValues.Add("KS_WASHERS_STW_PN");
            specifedToolBoxValues.Add("KS_WASHERS_CO_PN");
            specifedToolBoxValues.Add("KS_WASHERS_EX_PN");
            specifedToolBoxValues.Add("KS_WAHSERS_IN_PN");
            specifedToolBoxValues.Add("KS_WASHERS_INEX_PN");

        }


    }
}

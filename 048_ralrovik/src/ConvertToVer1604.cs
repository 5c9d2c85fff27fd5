/*
 * Builds a one-time 1605 toolbox update. ProcessUpdate creates a ToolboxUpdateFile with Version
 * 1605 and returns at once if a file with that update's name already sits in the update folder.
 * When a valid PDM connection is present, it fetches the latest toolbox folder and scans earlier
 * update files whose names start with "1601_". For move or copy steps whose source is gone but
 * whose destination still exists, it queues a delete of the destination and reruns
 * ConvertToVer1600 over those paths. Otherwise, or when no such destination turns up, it walks the
 * browser folder: it queues read-only flags for writable part files, plus record-value changes
 * chosen by part number ID, including a smart-fastener flag matched against the list that
 * iInitSmartFasteners fills. All steps go into tuf1605, which is saved and then handed to the
 * update manager with AddUpdatesFile.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.ComponentModel;
using sldtoolboxdata;

namespace ralrovik
{
    /// <summary>
    /// Marked serializable, so instance fields such as iSmartFastenerFiles take part in binary
    /// serialization; the delegate field behind PropertyChanged is excluded further down.
    /// </summary>
    [Serializable]
    class ConvertToVer1604 : ToolboxUpdate
    {
        /// <summary>
        /// Passes an empty string to the ToolboxUpdate base constructor; the folders, update list
        /// and PDM access used later all come from the ToolboxUpdateManager handed to
        /// ProcessUpdate.
        /// </summary>
        public ConvertToVer1604()
            : base(string.Empty)
        {
        }

        /// <summary>
        /// Part number ID fragments tested by substring match in iFixSmartFastenerProperty. It
        /// starts empty and is filled only by iInitSmartFasteners, which appends without clearing,
        /// so each successful iFixRecordValues run adds the whole list again; repeated entries
        /// leave the match result unchanged because the search returns on the first hit.
        /// </summary>
        List<string> iSmartFastenerFiles = new List<string>();


        /// <summary>
        /// Check if file is read only
        /// </summary>
        /// <param name="sFilename"></param>
        /// <returns></returns>
        bool iIsFileReadOnly(string sFilename)
        {
            // Any failure to read the attributes, such as a missing file, a bad path or denied
            // access, is swallowed here and ends at the return true below.
            try
            {
                // File.GetAttributes returns the flag set for the path; the lookup is repeated for
                // each file, since nothing is cached between calls.
                System.IO.FileAttributes attributes = System.IO.File.GetAttributes(sFilename);
                // Tests only the ReadOnly bit of the flags: ReadOnly|Archive masks to a nonzero
                // value and gives true, while Archive alone masks to zero and gives false.
                return (attributes & System.IO.FileAttributes.ReadOnly) != 0;
            }
            catch (Exception)
            {

            }
            // Reached only after an exception, so a file whose attributes cannot be read counts as
            // read-only and iLoadFiles queues no change for it.
            return true;
        }

        /// <summary>
        /// recursively look through toolbox folders for sldprt files
        /// </summary>
        /// <param name="sFolder"></param>
        /// <param name="tuf"></param>
        void iLoadFiles(string sFolder, ToolboxUpdateFile tuf)
        {
            // Depth-first walk in which subfolders are handled before the part files of the
            // current folder, so steps for deeper files are queued into tuf first. A missing or
            // unreadable folder makes DirectoryInfo throw, and nothing here catches it, so the
            // exception reaches the caller of ProcessUpdate.
            DirectoryInfo di = new DirectoryInfo(sFolder);
            // Picks up only files matching *.sldprt directly in this folder; files in subfolders
            // are reached through the recursion below.
            FileInfo[] files = di.GetFiles("*.sldprt");
            // Subfolders are read once, before any file is processed, and each one is walked in
            // the order returned.
            DirectoryInfo[] dirs = di.GetDirectories();

            if (dirs != null)
            {
                foreach (DirectoryInfo dir in dirs)
                {
                    // Each subfolder gets its own full walk with the same update file, so every
                    // step from the whole tree ends up in one tuf.
                    iLoadFiles(dir.FullName, tuf);
                }

            }

            if (files != null)
            {
                foreach (FileInfo file in files)
                {
                    // Names beginning with a tilde are passed over, so no read-only step is ever
                    // queued for them.
                    if (file.Name.StartsWith("~"))
                        continue;
                    // Files that are already read-only, or whose attributes could not be read, get
                    // no step. Only writable files get a ToolboxUpdateSetFileReadOnly, keyed by
                    // their full path.
                    if (iIsFileReadOnly(file.FullName) == false)
                    {
                        ToolboxUpdateSetFileReadOnly tufro = new ToolboxUpdateSetFileReadOnly(file.FullName);
                        // The step is only added to tuf here; the file attributes themselves are
                        // not changed by this method.
                        tuf.AddUpdate(tufro);
                    }
                }

            }

        }


        #region Notify Property Changed
        /// <summary>
        /// The field: target puts NonSerialized on the delegate field behind the event, so attached
        /// handlers are left out when this serializable object is serialized, and the event is null
        /// after deserialization.
        /// </summary>
        [field: System.NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given property name, and does nothing when no handler is
        /// attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string info)
        {
            // The null test comes first because invoking a null delegate would throw.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
        #endregion

        /// <summary>
        /// mark toolbox parts read only and fix record values
        /// </summary>
        /// <param name="updateManager"></param>
        /// <returns></returns>
        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            // tuf1605 collects every step queued by either path below; nothing is written until
            // one of the Save calls succeeds.
            ToolboxUpdateFile tuf1605 = new ToolboxUpdateFile();
            tuf1605.Description = "Update";
            tuf1605.Version = 1605;


            // Plain string concatenation, so ToolboxUpdateFolder must already end with a path
            // separator. If a file of this name exists, the 1605 update is treated as done and
            // true is returned without touching the toolbox.
            string sUpdateFilename = updateManager.ToolboxUpdateFolder + tuf1605.Filename;
            if (System.IO.File.Exists(sUpdateFilename))
                return true;

            // Stays null until the first delete is queued; the later null test is how the method
            // tells whether the PDM scan found anything to fix.
            List<string> lFixed = null;

            // The PDM branch runs only when PdmUtils exists and IsValid returns true; otherwise
            // control goes straight to the browser-folder walk.
            if (updateManager.PdmUtils != null && updateManager.PdmUtils.IsValid())
            {
                // Starts at eOk and is passed by ref, so GetLatestFolder can write an error code
                // into it; the code below decides only on bResult.
                ErrorEnums pError = ErrorEnums.eOk;
                // Runs before the File.Exists checks below. The two zero arguments are passed as
                // they stand.
                bool bResult = updateManager.PdmUtils.GetLatestFolder(updateManager.ToolboxFolder, 0, 0, ref pError);

                if (!bResult)
                {
                    // Nothing has been queued or saved yet, so returning false leaves no 1605
                    // file, and the existence check above will not stop a later attempt.
                    LogError("Failed to get latest folder from PDM");
                    return false;
                }

                // The first pass only counts the 1601_ update files, so UpdateCount is known
                // before the second pass calls IncrementUpdateItem once per file. For example,
                // three matching names give a count of 3 and three increments.
                int nFiles1601 = 0;

                foreach (ToolboxUpdateFile tuf in updateManager.Updates)
                {
                    // StartsWith with a plain string argument compares under the current culture;
                    // the same test is repeated in the second loop, so both passes select the same
                    // files.
                    if (tuf.Filename.StartsWith("1601_"))
                    {
                        nFiles1601++;
                    }
                }

                // Sets the progress total on the update file the manager is currently processing,
                // before any item is counted.
                updateManager.CurrentUpdateFile.UpdateCount = nFiles1601;
                foreach (ToolboxUpdateFile tuf in updateManager.Updates)
                {

                    if (tuf.Filename.StartsWith("1601_"))
                    {
                        // Loads the earlier update file from disk by joining the update folder and
                        // its name; a null result skips its steps, but the file still counts
                        // toward progress below.
                        ToolboxUpdateFile tufold = ToolboxUpdateManager.sLoadUpdateFile(updateManager.ToolboxUpdateFolder + tuf.Filename);
                        if (tufold != null)
                        {
                            // Every step of the loaded file is examined; only move and copy steps
                            // can queue anything.
                            foreach (ToolboxUpdate tu in tufold.Updates)
                            {
                                // Move steps are tested first, and copy steps only in the else
                                // branch, so a step that passes the move test never reaches the
                                // copy test.
                                if (tu is ToolboxUpdateMoveFile)
                                {
                                    // The as cast cannot give null here, because the is test just
                                    // passed.
                                    ToolboxUpdateMoveFile tumf = tu as ToolboxUpdateMoveFile;
                                    // Selects steps whose source path no longer exists while the
                                    // destination does. Example: a move from A to B, with A absent
                                    // and B present, queues a delete of B and adds B to lFixed; if
                                    // B is also absent, or A still exists, nothing happens.
                                    if (File.Exists(tumf.Filename) == false && File.Exists(tumf.DestinationFilename))
                                    {
                                        tuf1605.AddUpdate(new ToolboxUpdateDeleteFile(tumf.DestinationFilename));
                                        // Created on the first hit only, which keeps lFixed null
                                        // while nothing needs fixing.
                                        if (lFixed == null)
                                        {
                                            lFixed = new List<string>();
                                        }
                                        // No duplicate check: if several 1601 steps name the same
                                        // destination, the path is added again and another delete
                                        // is queued each time.
                                        lFixed.Add(tumf.DestinationFilename);
                                    }
                                }
                                else if (tu is ToolboxUpdateCopyFile)
                                {
                                    ToolboxUpdateCopyFile tucf = tu as ToolboxUpdateCopyFile;
                                    // Same rule as for moves: the source is missing and the
                                    // destination is present.
                                    if (File.Exists(tucf.Filename) == false && File.Exists(tucf.DestinationFilename))
                                    {
                                        tuf1605.AddUpdate(new ToolboxUpdateDeleteFile(tucf.DestinationFilename));
                                        if (lFixed == null)
                                        {
                                            lFixed = new List<string>();
                                        }
                                        // Copy destinations go into the same lFixed list as move
                                        // destinations, so the reconvert below receives both kinds
                                        // together.
                                        lFixed.Add(tucf.DestinationFilename);
                                    }
                                }
                            }
                        }
                        // Incremented for every 1601_ file, whether or not it loaded, so progress
                        // ends exactly at the UpdateCount set earlier.
                        updateManager.CurrentUpdateFile.IncrementUpdateItem();
                    }
                }

                // Only when at least one destination was queued does this branch save and finish;
                // with none, execution falls through to the browser walk below.
                if (lFixed != null)
                {
                    // A save failure returns false before the file is registered or the reconvert
                    // runs.
                    bResult = tuf1605.Save(updateManager);
                    if (!bResult)
                    {
                        // Logs to both the manager and this update's own log before failing.
                        updateManager.LogError("failed to save delete update file");
                        LogError("Failed to save 1605 update");
                        return false;
                    }
                    // Registers the saved delete update with the manager; this happens only after
                    // Save has succeeded.
                    updateManager.AddUpdatesFile(tuf1605);

                    // Reruns the 1600 dataset conversion on the same toolbox folder and database
                    // file that the manager holds.
                    ConvertToVer1600 ctv1600 = new ConvertToVer1600(updateManager.ToolboxFolder, updateManager.ToolboxDatabaseFilename);
                    // ConversionVersion and FilesToDelete are set before ProcessUpdate, so the
                    // rerun works with 1605 and with the stale paths gathered from lFixed.
                    ctv1600.ConversionVersion = 1605;
                    ctv1600.FilesToDelete = lFixed;
                    bResult = ctv1600.ProcessUpdate(updateManager);
                    // A failed reconvert is logged and reported as a warning only; the delete
                    // update is already saved and registered, and the method still returns true.
                    if (!bResult)
                    {
                        updateManager.LogError("convert again failed");
                        LogWarning("Reconvert dataset did not complete successfully");
                    }
                    // Returning here skips iLoadFiles and iFixRecordValues, so in this case no
                    // read-only or record-value steps go into tuf1605.
                    return true;
                }
            }


            // Reached with no usable PDM, or with PDM when no stale destination was found.
            // ToolboxFolder is joined directly to "browser\\", so it needs a trailing separator.
            // Read-only steps are queued before record-value steps.
            iLoadFiles(updateManager.ToolboxFolder + "browser\\", tuf1605);
            iFixRecordValues(updateManager.ToolboxFolder + "browser\\", tuf1605);
            // Saved even when iFixRecordValues could not initialize the library, since that case
            // only logs; the file then holds just the read-only steps, or no steps at all.
            bool bSave = tuf1605.Save(updateManager);

            if (!bSave)
            {
                LogError("Failed to save 1605 update");
                return false;
            }

            // Registered with the manager only after a successful save.
            updateManager.AddUpdatesFile(tuf1605);

            return true;
        }

        /// <summary>
        /// recursively change record values
        /// </summary>
        /// <param name="tib"></param>
        void iFixRecordValue(ToolboxItemBase tib, ToolboxUpdateFile tuf1605)
        {
            // Directories recurse into each child, ToolboxFile items are examined, and any other
            // item type is ignored.
            if (tib is ToolboxDirectory)
            {
                // Each child goes through the same type dispatch, so files at any depth under the
                // starting item are reached.
                foreach (ToolboxItemBase tib1 in (tib as ToolboxDirectory).Children)
                {
                    iFixRecordValue(tib1, tuf1605);
                }
            }
            else if (tib is ToolboxFile)
            {
                // parallel keys had old description in files
                ToolboxFile tf = tib as ToolboxFile;
                // Null or empty part number IDs get no steps. The checks below are independent, so
                // one file can receive several changes.
                if (!string.IsNullOrEmpty(tf.PartNumberID))
                {
                    // Substring match, so any ID that contains this text qualifies. This differs
                    // from the whole-ID comparisons further down.
                    if (tf.PartNumberID.Contains("PARALLEL8735_ISO_PINS_PN"))
                    {
                        // Queues two ToolboxUpdateChangeRecordValue steps for the same file. They
                        // differ only in the Grid_Item_Number argument, 10 or 20, and the value
                        // passed, "" or "122". The trailing true is passed as it stands.
                        ToolboxUpdateChangeRecordValue tuc1 = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", "Grid_Item_Number=10", "ParameterID", "", true);
                        tuf1605.AddUpdate(tuc1);

                        ToolboxUpdateChangeRecordValue tuc2 = new ToolboxUpdateChangeRecordValue(tf.Filename, "config", "Grid_Item_Number=20", "ParameterID", "122", true);
                        tuf1605.AddUpdate(tuc2);
                    }
                    // CompareTo returns 0 only when the whole ID equals this text under
                    // culture-sensitive comparison. The file name must also contain _BSI, which
                    // Contains checks case-sensitively.
                    if (tf.PartNumberID.CompareTo("PARALLEL2338_ISO_PINS_PN") == 0 && tf.Filename.Contains("_BSI"))
                    {
                        // Queues a change of the TBOX_PartNumberID property value to
                        // PARALLEL22338_ISO_PINS_PN for this file.
                        ToolboxUpdateChangeRecordValue tuc3 = new ToolboxUpdateChangeRecordValue(tf.Filename, "properties", "name='TBOX_PartNumberID'", "value", "PARALLEL22338_ISO_PINS_PN", true);
                        tuf1605.AddUpdate(tuc3);

                    }
                    // Same pattern for the 8734 ID: an exact whole-ID match plus _BSI in the file
                    // name. Its replacement value is PARALLEL28734_ISO_PINS_PN.
                    if (tf.PartNumberID.CompareTo("PARALLEL8734_ISO_PINS_PN") == 0 && tf.Filename.Contains("_BSI"))
                    {
                        ToolboxUpdateChangeRecordValue tuc4 = new ToolboxUpdateChangeRecordValue(tf.Filename, "properties", "name='TBOX_PartNumberID'", "value", "PARALLEL28734_ISO_PINS_PN", true);
                        tuf1605.AddUpdate(tuc4);

                    }

                    // The smart-fastener test runs for every file with an ID, including the
                    // parallel-pin ones above. The list must already be filled by
                    // iInitSmartFasteners, otherwise the test always answers false.
                    if (iFixSmartFastenerProperty(tf.PartNumberID))
                    {
                        // Queues TBOX_IsSmartFastener set to "True"; unlike the other changes in
                        // this method, the last argument here is false.
                        ToolboxUpdateChangeRecordValue tuc5 = new ToolboxUpdateChangeRecordValue(tf.Filename, "properties", "name='TBOX_IsSmartFastener'", "value", "True", false);
                        tuf1605.AddUpdate(tuc5);
                    }


                }
            }
        }

        /// <summary>
        /// go through toolbox folders looking for files whose record values need fixing
        /// </summary>
        /// <param name="sToolboxFolder"></param>
        /// <param name="tuf1605"></param>
        void iFixRecordValues(string sToolboxFolder, ToolboxUpdateFile tuf1605)
        {
            // A fresh ToolboxLibrary is built from the given folder on each call; the tree it
            // exposes through Children is what iFixRecordValue walks.
            ToolboxLibrary tl = new ToolboxLibrary();

            ErrorEnums result = tl.Initialize(sToolboxFolder);
            // On failure only an error is logged, and no steps are queued. ProcessUpdate still
            // saves tuf1605 afterwards.
            if (result != ErrorEnums.eOk)
            {
                LogError("Failed to initialize Toolbox library");
            }
            else
            {
                // A null or empty child list queues nothing. Otherwise only the first top-level
                // child, Children[0], is walked, so other top-level entries get no record changes.
                if (tl.Children != null && tl.Children.Count > 0)
                {
                    // Fills the smart-fastener list before the walk, because
                    // iFixSmartFastenerProperty reads it for every file.
                    iInitSmartFasteners();
                    iFixRecordValue(tl.Children[0], tuf1605);
                }

            }
        }

        /// <summary>
        /// Returns true as soon as the ID contains any list entry, using case-sensitive ordinal
        /// substring matching. For example, HBOLT4014_ISO_BS_PN_M10 contains HBOLT4014_ISO_BS_PN
        /// and gives true, while hbolt4014_iso_bs_pn gives false. An empty list gives false.
        /// </summary>
        bool iFixSmartFastenerProperty(string sPartNumberID)
        {
            // Linear scan in list order; the cost grows with the list, and the list grows again
            // with each repeated iInitSmartFasteners call.
            foreach (string sfile in iSmartFastenerFiles)
            {
                // Because this is a substring test, a shorter entry also covers longer IDs that
                // contain it. For example, an ID containing HHBOLT_AI_BS_PN matches the
                // HBOLT_AI_BS_PN entry too, so the order of entries never changes the result.
                if (sPartNumberID.Contains(sfile))
                {
                    return true;
                }
            }
            // Reached only when no entry occurs in the ID.
            return false;
        }

        /// <summary>
        /// Appends the fixed entries in order, with no clearing and no duplicate check.
        /// iFixRecordValues calls it once per successful library initialization, right before the
        /// walk.
        /// </summary>
        void iInitSmartFasteners()
        {
            // Entries ending in _AI_BS_PN come first. Like every entry, they are matched
            // literally, including case, anywhere inside a part number ID.
            iSmartFastenerFiles.Add("CSBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("CSEBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("CSSNBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("HHBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("HHFBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("HHSBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("HBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("HFBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("HLSCREW_AI_BS_PN");
            iSmartFastenerFiles.Add("SLSCREW_AI_BS_PN");
            iSmartFastenerFiles.Add("BHMS_AI_BS_PN");
            iSmartFastenerFiles.Add("FIMS_AI_BS_PN");
            iSmartFastenerFiles.Add("HHMS_AI_BS_PN");
            iSmartFastenerFiles.Add("HWMS_AI_BS_PN");
            iSmartFastenerFiles.Add("PHMS_CR_AI_BS_PN");
            iSmartFastenerFiles.Add("PHMS_SL_AI_BS_PN");
            iSmartFastenerFiles.Add("RHMS_AI_BS_PN");
            iSmartFastenerFiles.Add("THMS_AI_BS_PN");
            iSmartFastenerFiles.Add("FHM1_AI_BS_PN");
            iSmartFastenerFiles.Add("FHMS_AI_BS_PN");
            iSmartFastenerFiles.Add("OHMS_AI_BS_PN");
            // The _MINI_ variants sit next to their plain forms. An ID containing
            // BHMS_MINI_AI_BS_PN does not contain BHMS_AI_BS_PN, so the mini variant needs its own
            // entry.
            iSmartFastenerFiles.Add("BHMS_MINI_AI_BS_PN");
            iSmartFastenerFiles.Add("FIMS_MINI_CH_AI_BS_PN");
            iSmartFastenerFiles.Add("FIMS_MINI_OC_AI_BS_PN");
            iSmartFastenerFiles.Add("FHM1_MINI_AI_BS_PN");
            iSmartFastenerFiles.Add("PHMS_MINI_AI_BS_PN");
            iSmartFastenerFiles.Add("ASKEW_AI_BS_PN");
            iSmartFastenerFiles.Add("EYEBOLT-TYPE1_AI_BS_PN");
            iSmartFastenerFiles.Add("EYEBOLT-TYPE2_AI_BS_PN");
            iSmartFastenerFiles.Add("TBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("RHBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("RHFNBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("RHRNBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("RHSSNBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("RHSNBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("RHSBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("FHTS_AI_BS_PN");
            iSmartFastenerFiles.Add("FCKT_AI_BS_PN");
            iSmartFastenerFiles.Add("FCKTT_AI_BS_PN");
            iSmartFastenerFiles.Add("HEXHTS_AI_BS_PN");
            iSmartFastenerFiles.Add("HEXWHTS_AI_BS_PN");
            iSmartFastenerFiles.Add("OVALCKT_AI_BS_PN");
            iSmartFastenerFiles.Add("OVALCKTT_AI_BS_PN");
            iSmartFastenerFiles.Add("PANHTS_AI_BS_PN");
            iSmartFastenerFiles.Add("UFCKT_AI_BS_PN");
            iSmartFastenerFiles.Add("UOVALCKT_AI_BS_PN");
            iSmartFastenerFiles.Add("SSCONESLT_AI_BS_PN");
            iSmartFastenerFiles.Add("SSCUPSLT_AI_BS_PN");
            iSmartFastenerFiles.Add("SSDOGSLT_AI_BS_PN");
            iSmartFastenerFiles.Add("SSFLATSLT_AI_BS_PN");
            iSmartFastenerFiles.Add("SSHDOGSLT_AI_BS_PN");
            iSmartFastenerFiles.Add("SSOVALSLT_AI_BS_PN");
            iSmartFastenerFiles.Add("SSCONESKT_AI_BS_PN");
            iSmartFastenerFiles.Add("SSCUPSKT_AI_BS_PN");
            iSmartFastenerFiles.Add("SSFLATSKT_AI_BS_PN");
            iSmartFastenerFiles.Add("SSHDOGSKT_AI_BS_PN");
            iSmartFastenerFiles.Add("SSOVALSKT_AI_BS_PN");
            iSmartFastenerFiles.Add("SSCONESQR_AI_BS_PN");
            iSmartFastenerFiles.Add("SSCUPSQR_AI_BS_PN");
            iSmartFastenerFiles.Add("SSDOGSQR_AI_BS_PN");
            iSmartFastenerFiles.Add("SSFLATSQR_AI_BS_PN");
            iSmartFastenerFiles.Add("SSHDOGSQR_AI_BS_PN");
            iSmartFastenerFiles.Add("SSOVALSQR_AI_BS_PN");
            iSmartFastenerFiles.Add("SBHCSCREW_AI_BS_PN");
            iSmartFastenerFiles.Add("SCHCSCREW_AI_BS_PN");
            iSmartFastenerFiles.Add("SHCSCREW_AI_BS_PN");
            iSmartFastenerFiles.Add("SHSSCREW_AI_BS_PN");
            iSmartFastenerFiles.Add("SQBOLT_AI_BS_PN");
            iSmartFastenerFiles.Add("AHCONE_AI_BS_PN");
            iSmartFastenerFiles.Add("AHCUP_AI_BS_PN");
            iSmartFastenerFiles.Add("AHDOG_AI_BS_PN");
            iSmartFastenerFiles.Add("AHFLAT_AI_BS_PN");
            iSmartFastenerFiles.Add("AHOVAL_AI_BS_PN");
            iSmartFastenerFiles.Add("AHPLAIN_AI_BS_PN");
            iSmartFastenerFiles.Add("ARCONE_AI_BS_PN");
            iSmartFastenerFiles.Add("ARCUP_AI_BS_PN");
            iSmartFastenerFiles.Add("ARDOG_AI_BS_PN");
            iSmartFastenerFiles.Add("ARFLAT_AI_BS_PN");
            iSmartFastenerFiles.Add("AROVAL_AI_BS_PN");
            iSmartFastenerFiles.Add("ARPLAIN_AI_BS_PN");
            iSmartFastenerFiles.Add("BHCONE_AI_BS_PN");
            iSmartFastenerFiles.Add("BHCUP_AI_BS_PN");
            iSmartFastenerFiles.Add("BHDOG_AI_BS_PN");
            iSmartFastenerFiles.Add("BHFLAT_AI_BS_PN");
            iSmartFastenerFiles.Add("BHOVAL_AI_BS_PN");
            iSmartFastenerFiles.Add("BHPLAIN_AI_BS_PN");
            iSmartFastenerFiles.Add("BRCONE_AI_BS_PN");
            iSmartFastenerFiles.Add("BRCUP_AI_BS_PN");
            iSmartFastenerFiles.Add("BRDOG_AI_BS_PN");
            iSmartFastenerFiles.Add("BRFLAT_AI_BS_PN");
            iSmartFastenerFiles.Add("BROVAL_AI_BS_PN");
            iSmartFastenerFiles.Add("BRPLAIN_AI_BS_PN");
            iSmartFastenerFiles.Add("AWCONE_AI_BS_PN");
            iSmartFastenerFiles.Add("AWCUP_AI_BS_PN");
            iSmartFastenerFiles.Add("AWDOG_AI_BS_PN");
            iSmartFastenerFiles.Add("AWFLAT_AI_BS_PN");
            iSmartFastenerFiles.Add("AWOVAL_AI_BS_PN");
            iSmartFastenerFiles.Add("B1WCONE_AI_BS_PN");
            iSmartFastenerFiles.Add("B1WCUP_AI_BS_PN");
            iSmartFastenerFiles.Add("B1WDOG_AI_BS_PN");
            iSmartFastenerFiles.Add("B1WFLAT_AI_BS_PN");
            iSmartFastenerFiles.Add("B1WOVAL_AI_BS_PN");
            iSmartFastenerFiles.Add("B2WCONE_AI_BS_PN");
            iSmartFastenerFiles.Add("B2WCUP_AI_BS_PN");
            iSmartFastenerFiles.Add("B2WDOG_AI_BS_PN");
            iSmartFastenerFiles.Add("B2WFLAT_AI_BS_PN");
            iSmartFastenerFiles.Add("B2WOVAL_AI_BS_PN");
            iSmartFastenerFiles.Add("C1WCONE_AI_BS_PN");
            iSmartFastenerFiles.Add("C1WCUP_AI_BS_PN");
            iSmartFastenerFiles.Add("C1WDOG_AI_BS_PN");
            iSmartFastenerFiles.Add("C1WFLAT_AI_BS_PN");
            iSmartFastenerFiles.Add("C1WOVAL_AI_BS_PN");
            iSmartFastenerFiles.Add("C2WCONE_AI_BS_PN");
            iSmartFastenerFiles.Add("C2WCUP_AI_BS_PN");
            iSmartFastenerFiles.Add("C2WDOG_AI_BS_PN");
            iSmartFastenerFiles.Add("C2WFLAT_AI_BS_PN");
            iSmartFastenerFiles.Add("C2WOVAL_AI_BS_PN");
            iSmartFastenerFiles.Add("DWCONE_AI_BS_PN");
            iSmartFastenerFiles.Add("DWCUP_AI_BS_PN");
            iSmartFastenerFiles.Add("DWDOG_AI_BS_PN");
            iSmartFastenerFiles.Add("DWFLAT_AI_BS_PN");
            iSmartFastenerFiles.Add("DWOVAL_AI_BS_PN");
            // Entries ending in _AM_BS_PN. One of them contains spaces, and it matches only where
            // the ID has the same spaces and case.
            iSmartFastenerFiles.Add("FHHSCREW_AM_BS_PN");
            iSmartFastenerFiles.Add("HHHBOLT_AM_BS_PN");
            iSmartFastenerFiles.Add("HHFSCREW_AM_BS_PN");
            iSmartFastenerFiles.Add("HHHSCREW_AM_BS_PN");
            iSmartFastenerFiles.Add("HHBOLT_AM_BS_PN");
            iSmartFastenerFiles.Add("HHCSCREW_AM_BS_PN");
            iSmartFastenerFiles.Add("HFSCREW_AM_BS_PN");
            iSmartFastenerFiles.Add("AM_TYPE_Indented Hex Flange Head Machine Screw1");
            iSmartFastenerFiles.Add("HFMS_AM_BS_PN");
            iSmartFastenerFiles.Add("HHMS_AM_BS_PN");
            iSmartFastenerFiles.Add("PHMS_CR_AM_BS_PN");
            iSmartFastenerFiles.Add("PHMS_SL_AM_BS_PN");
            iSmartFastenerFiles.Add("FHM9_AM_BS_PN");
            iSmartFastenerFiles.Add("OHMS_AM_BS_PN");
            iSmartFastenerFiles.Add("FCKT_AM_BS_PN");
            iSmartFastenerFiles.Add("HEXFTS_AM_BS_PN");
            iSmartFastenerFiles.Add("HEXWHTS_AM_BS_PN");
            iSmartFastenerFiles.Add("OVALCKT_AM_BS_PN");
            iSmartFastenerFiles.Add("PANHTS_AM_BS_PN");
            iSmartFastenerFiles.Add("SSCONESKT_AM_BS_PN");
            iSmartFastenerFiles.Add("SSCUPSKT_AM_BS_PN");
            iSmartFastenerFiles.Add("SSFLATSKT_AM_BS_PN");
            iSmartFastenerFiles.Add("SSHDOGSKT_AM_BS_PN");
            iSmartFastenerFiles.Add("SSOVALSKT_AM_BS_PN");
            iSmartFastenerFiles.Add("SBHCSCREW_AM_BS_PN");
            iSmartFastenerFiles.Add("SCHCSCREW_AM_BS_PN");
            iSmartFastenerFiles.Add("SHCSCREW_AM_BS_PN");
            iSmartFastenerFiles.Add("SHSSCREW_AM_BS_PN");
            iSmartFastenerFiles.Add("STUD1_AM_BS_PN");
            iSmartFastenerFiles.Add("STUD2_AM_BS_PN");
            iSmartFastenerFiles.Add("STUD3_AM_BS_PN");
            // Entries that start with AS_BS_ and end with _PN; here the standard tag is a prefix
            // instead of a suffix.
            iSmartFastenerFiles.Add("AS_BS_HBOLT4016_PN");
            iSmartFastenerFiles.Add("AS_BS_HBOLT11101_PN");
            iSmartFastenerFiles.Add("AS_BS_HIGH_SS_BOLT1252_PN");
            iSmartFastenerFiles.Add("AS_BS_UHBOLT_2465_PN");
            iSmartFastenerFiles.Add("AS_BS_MSCH_PN");
            iSmartFastenerFiles.Add("AS_BS_HBOLT4018_PN");
            iSmartFastenerFiles.Add("AS_BS_MSHW_PN");
            iSmartFastenerFiles.Add("AS_BS_HSCREW11102_PN");
            iSmartFastenerFiles.Add("AS_BS_MSMH_PN");
            iSmartFastenerFiles.Add("AS_BS_MSPC_PN");
            iSmartFastenerFiles.Add("AS_BS_MSPS_PN");
            iSmartFastenerFiles.Add("AS_BS_UHSCREW_2465_PN");
            iSmartFastenerFiles.Add("AS_BS_MSCCC_PN");
            iSmartFastenerFiles.Add("AS_BS_MSCRC_PN");
            iSmartFastenerFiles.Add("AS_BS_MSCRS_PN");
            iSmartFastenerFiles.Add("AS_BS_MSCSC_PN");
            iSmartFastenerFiles.Add("AS_BS_STSCF_PN");
            iSmartFastenerFiles.Add("AS_BS_STSCP_PN");
            iSmartFastenerFiles.Add("AS_BS_STSCR_PN");
            iSmartFastenerFiles.Add("AS_BS_STSHF_PN");
            iSmartFastenerFiles.Add("AS_BS_STSHH_PN");
            iSmartFastenerFiles.Add("AS_BS_STSHW_PN");
            iSmartFastenerFiles.Add("AS_BS_STSSF_PN");
            iSmartFastenerFiles.Add("AS_BS_STSSR_PN");
            iSmartFastenerFiles.Add("AS_BS_STSSP_PN");
            iSmartFastenerFiles.Add("AS_BS_SSSCONE_PN");
            iSmartFastenerFiles.Add("AS_BS_SSSCUP_PN");
            iSmartFastenerFiles.Add("AS_BS_SSSDOG_PN");
            iSmartFastenerFiles.Add("AS_BS_SSSFLAT_PN");
            iSmartFastenerFiles.Add("AS_BS_HEX_SOCKET_S_1420_PN");
            iSmartFastenerFiles.Add("AS_BS_CHSNB_1390_PN");
            iSmartFastenerFiles.Add("AS_BS_CNHB_1390_PN");
            // Entries ending in _BSI_BS_PN. This list test is separate from the _BSI file-name
            // checks in iFixRecordValue, which look at the file name rather than the ID.
            iSmartFastenerFiles.Add("CFHCRSCREW7046_BSI_BS_PN");
            iSmartFastenerFiles.Add("CRHCRSCREW7047_BSI_BS_PN");
            iSmartFastenerFiles.Add("PHCRSCREW7045_BSI_BS_PN");
            iSmartFastenerFiles.Add("HBOLT4014_BSI_BS_PN");
            iSmartFastenerFiles.Add("HBOLT4015_BSI_BS_PN");
            iSmartFastenerFiles.Add("HBOLT4016_BSI_BS_PN");
            iSmartFastenerFiles.Add("HFLBOLT4162_BSI_BS_PN");
            iSmartFastenerFiles.Add("HBOLT4017_BSI_BS_PN");
            iSmartFastenerFiles.Add("HBOLT4018_BSI_BS_PN");
            iSmartFastenerFiles.Add("HBOLT8765_BSI_BS_PN");
            iSmartFastenerFiles.Add("HBOLT8676_BSI_BS_PN");
            iSmartFastenerFiles.Add("SBHSCREW7380_BSI_BS_PN");
            iSmartFastenerFiles.Add("SCHSCREW10642_BSI_BS_PN");
            iSmartFastenerFiles.Add("SHCSCREW4762_BSI_BS_PN");
            iSmartFastenerFiles.Add("SHSSCREW4168P9_BSI_BS_PN");
            iSmartFastenerFiles.Add("SS27434_BSI_BS_PN");
            iSmartFastenerFiles.Add("SS27436_BSI_BS_PN");
            iSmartFastenerFiles.Add("SS27435_BSI_BS_PN");
            iSmartFastenerFiles.Add("SS42766_BSI_BS_PN");
            iSmartFastenerFiles.Add("SS4168P3_BSI_BS_PN");
            iSmartFastenerFiles.Add("SS4168P5_BSI_BS_PN");
            iSmartFastenerFiles.Add("SS4168P4_BSI_BS_PN");
            iSmartFastenerFiles.Add("SS4168P2_BSI_BS_PN");
            iSmartFastenerFiles.Add("CSRHSCREW2010_BSI_BS_PN");
            iSmartFastenerFiles.Add("SLCHSCREW1207_BSI_BS_PN");
            iSmartFastenerFiles.Add("SCHFSCREW2009_BSI_BS_PN");
            iSmartFastenerFiles.Add("SLPHSCREW1580_BSI_BS_PN");
            // Entries ending in _DIN_BS_PN. Mixed-case forms such as fine and FINE are separate
            // literal strings, and each matches only its own casing.
            iSmartFastenerFiles.Add("CFHCRSCREW7046_DIN_BS_PN");
            iSmartFastenerFiles.Add("CRHCRSCREW7047_DIN_BS_PN");
            iSmartFastenerFiles.Add("PHCCSCREW967_DIN_BS_PN");
            iSmartFastenerFiles.Add("PHCRSCREW7045_DIN_BS_PN");
            iSmartFastenerFiles.Add("HBOLTS7990_DIN_BS_PN");
            iSmartFastenerFiles.Add("HSHHBOLT6914_DIN_BS_PN");
            iSmartFastenerFiles.Add("HBOLT24014_DIN_BS_PN");
            iSmartFastenerFiles.Add("HBOLT24015_DIN_BS_PN");
            iSmartFastenerFiles.Add("HBOLT24016_DIN_BS_PN");
            iSmartFastenerFiles.Add("HFBOLT7968_DIN_BS_PN");
            iSmartFastenerFiles.Add("HFLBOLT6921_DIN_BS_PN");
            iSmartFastenerFiles.Add("HBOLT931p2_DIN_BS_PN");
            iSmartFastenerFiles.Add("HBOLT24017_DIN_BS_PN");
            iSmartFastenerFiles.Add("HBOLT24018_DIN_BS_PN");
            iSmartFastenerFiles.Add("HSHFBOLT7999_DIN_BS_PN");
            iSmartFastenerFiles.Add("HBOLT28765_DIN_BS_PN");
            iSmartFastenerFiles.Add("HFLBOLTFINE6921_DIN_BS_PN");
            iSmartFastenerFiles.Add("HBOLT28676_DIN_BS_PN");
            iSmartFastenerFiles.Add("SCHSCREW7991_DIN_BS_PN");
            iSmartFastenerFiles.Add("SCHSCREW10642_DIN_BS_PN");
            iSmartFastenerFiles.Add("SHCSCREW4762_DIN_BS_PN");
            iSmartFastenerFiles.Add("SHCSCREWFINE912_DIN_BS_PN");
            iSmartFastenerFiles.Add("SHCSCREW912_DIN_BS_PN");
            iSmartFastenerFiles.Add("SHCSCREW7984_DIN_BS_PN");
            iSmartFastenerFiles.Add("SHCSCREW6912_DIN_BS_PN");
            iSmartFastenerFiles.Add("EYEBOLT444_DIN_BS_PN");
            iSmartFastenerFiles.Add("GRUBSCREW6332_DIN_BS_PN");
            iSmartFastenerFiles.Add("HDLSCREW427_DIN_BS_PN");
            iSmartFastenerFiles.Add("STS7050_DIN_BS_PN");
            iSmartFastenerFiles.Add("STS968_DIN_BS_PN");
            iSmartFastenerFiles.Add("STS1479_DIN_BS_PN");
            iSmartFastenerFiles.Add("STS7051_DIN_BS_PN");
            iSmartFastenerFiles.Add("STS7049_DIN_BS_PN");
            iSmartFastenerFiles.Add("STS1482_DIN_BS_PN");
            iSmartFastenerFiles.Add("STS1483_DIN_BS_PN");
            iSmartFastenerFiles.Add("SSFINE564_DIN_BS_PN");
            iSmartFastenerFiles.Add("SS564_DIN_BS_PN");
            iSmartFastenerFiles.Add("SSFINE561_DIN_BS_PN");
            iSmartFastenerFiles.Add("SS561_DIN_BS_PN");
            iSmartFastenerFiles.Add("SS27434_DIN_BS_PN");
            iSmartFastenerFiles.Add("SS27436_DIN_BS_PN");
            iSmartFastenerFiles.Add("SS27435_DIN_BS_PN");
            iSmartFastenerFiles.Add("SS24766_DIN_BS_PN");
            iSmartFastenerFiles.Add("SS914_DIN_BS_PN");
            iSmartFastenerFiles.Add("SS916_DIN_BS_PN");
            iSmartFastenerFiles.Add("SS915_DIN_BS_PN");
            iSmartFastenerFiles.Add("SS913_DIN_BS_PN");
            iSmartFastenerFiles.Add("CSRHSCREW2010_DIN_BS_PN");
            iSmartFastenerFiles.Add("SLCPSCREW404_DIN_BS_PN");
            iSmartFastenerFiles.Add("SLCHSCREW1207_DIN_BS_PN");
            iSmartFastenerFiles.Add("SCHFSCREW2009_DIN_BS_PN");
            iSmartFastenerFiles.Add("SLCHSCREW7969_DIN_BS_PN");
            iSmartFastenerFiles.Add("SLPHSCREW1580_DIN_BS_PN");
            iSmartFastenerFiles.Add("SLPSSCREW923_DIN_BS_PN");
            iSmartFastenerFiles.Add("SQHDDPBOLT479_DIN_BS_PN");
            iSmartFastenerFiles.Add("SQHDOPBOLT480_DIN_BS_PN");
            iSmartFastenerFiles.Add("SQHDCBOLT478_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUDDBL2509_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUD_125D939_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUD_1D938_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUD_25DMFS949_2_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUD_25D940_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUD_2DMFS949_1_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUD_2D835_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUDBOLTMFS976_2_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUDBOLT976_1_DIN_BS_PN");
            iSmartFastenerFiles.Add("HDLSCREW525_DIN_BS_PN");
            // These fine-thread entries use a lower-case fine inside the name; an ID written with
            // FINE there would not match them.
            iSmartFastenerFiles.Add("STUD_125Dfine939_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUD_1Dfine938_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUD_25Dfine940_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUD_25DMFSfine949_2_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUD_2Dfine835_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUD_2DMFSFINE949_1_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUDBOLTfine976_1_DIN_BS_PN");
            iSmartFastenerFiles.Add("STUDBOLTMFSfine976_2_DIN_BS_PN");
            iSmartFastenerFiles.Add("EYEBOLT580_DIN_BS_PN");
            iSmartFastenerFiles.Add("KTTHBCREW653_DIN_BS_PN");
            iSmartFastenerFiles.Add("KTHBCREW464_DIN_BS_PN");
            iSmartFastenerFiles.Add("WS316_DIN_BS_PN");
            // Entries with a GB_ prefix and no _PN suffix. An ID containing one of them matches
            // wherever the text sits inside the ID.
            iSmartFastenerFiles.Add("GB_BLOTS_ROUND_TYPE_01");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_03");
            iSmartFastenerFiles.Add("GB_BLOTS_ROUND_TYPE_04");
            iSmartFastenerFiles.Add("GB_BLOTS_ROUND_TYPE_03");
            iSmartFastenerFiles.Add("GB_BLOTS_ROUND_TYPE_02");
            iSmartFastenerFiles.Add("GB_BLOTS_ROUND_TYPE_05");
            iSmartFastenerFiles.Add("GB_BLOTS_SQUARE_TYPE_01");
            iSmartFastenerFiles.Add("GB_BLOTS_SQUARE_TYPE_02");
            iSmartFastenerFiles.Add("GB_BLOTS_SQUARE_TYPE_03");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_02");
            iSmartFastenerFiles.Add("GB_BLOTS_HEXAGON_TYPE_01");
            iSmartFastenerFiles.Add("GB_BLOTS_HEXAGON_TYPE_04");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_06");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_09");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_07");
            iSmartFastenerFiles.Add("GB_BLOTS_HEXAGON_TYPE_03");
            iSmartFastenerFiles.Add("GB_BLOTS_HEXAGON_TYPE_02");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_08");
            iSmartFastenerFiles.Add("GB_BLOTS_HEXAGON_TYPE_06");
            iSmartFastenerFiles.Add("GB_BLOTS_HEXAGON_TYPE_05");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_13");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_14");
            iSmartFastenerFiles.Add("GB_BLOTS_HEXAGON_TYPE_08");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_10");
            iSmartFastenerFiles.Add("GB_BLOTS_HEXAGON_TYPE_07");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_11");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_16");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_15");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_17");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_01");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_04");
            iSmartFastenerFiles.Add("GB_Fastener_Bolts_TYPE_05");
            iSmartFastenerFiles.Add("GB_BLOTS_SQUARE_TYPE_04");
            iSmartFastenerFiles.Add("GB_BLOTS_SQUARE_TYPE_06");
            iSmartFastenerFiles.Add("GB_BLOTS_STUDS_TYPE_01");
            iSmartFastenerFiles.Add("GB_BLOTS_STUDS_TYPE_02");
            iSmartFastenerFiles.Add("GB_BLOTS_STUDS_TYPE_03");
            iSmartFastenerFiles.Add("GB_BLOTS_STUDS_TYPE_04");
            iSmartFastenerFiles.Add("GB_BLOTS_STUDS_TYPE_06");
            iSmartFastenerFiles.Add("GB_BLOTS_STUDS_TYPE_05");
            iSmartFastenerFiles.Add("GB_BLOTS_STUDS_TYPE_07");
            iSmartFastenerFiles.Add("GB_BLOTS_STUDS_TYPE_08");
            iSmartFastenerFiles.Add("GB_BLOTS_STUDS_TYPE_09");
            iSmartFastenerFiles.Add("GB_BLOTS_STUDS_TYPE_10");
            iSmartFastenerFiles.Add("GB_BLOTS_STUDS_TYPE_11");
            // Two-digit type numbers keep their leading zero. For example, GB_SCREWS_TYPE05
            // matches only IDs containing that exact text, and an ID with GB_SCREWS_TYPE5 does not
            // match it.
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE24");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE33");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE28");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE32");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE34");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE35");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE44");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE46");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE41");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE42");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE47");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE40");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE43");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE48");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE45");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE05");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE08");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE06");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE04");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE07");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE25");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE20");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE22");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE26");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE29");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE21");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE23");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE19");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE52");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE30");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE31");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE27");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE79");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE78");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE80");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE81");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE11");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE10");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE13");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE12");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE36");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE38");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE37");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE39");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE18");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE17");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE15");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE16");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE14");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE09");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE02");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE03");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE01");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE55");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE50");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE51");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE49");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE53");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE54");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE73");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE66");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE72");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE74");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE85");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE82");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE83");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE84");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE68");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE63");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE67");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE70");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE69");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE71");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE76");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE77");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE75");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE65");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE64");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE61");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE62");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE60");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE59");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE57");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE58");
            iSmartFastenerFiles.Add("GB_SCREWS_TYPE56");
            // Entries that start with IS_BS_ and end with _PN.
            iSmartFastenerFiles.Add("IS_BS_CNB_PN");
            iSmartFastenerFiles.Add("IS_BS_CSNB_PN");
            iSmartFastenerFiles.Add("IS_BS_HFLANGE_PN");
            iSmartFastenerFiles.Add("IS_BS_HFIT_PN");
            iSmartFastenerFiles.Add("IS_BS_HHBA_PN");
            iSmartFastenerFiles.Add("IS_BS_HHBB_PN");
            iSmartFastenerFiles.Add("IS_BS_HHBC_PN");
            iSmartFastenerFiles.Add("IS_BS_HHSA_PN");
            iSmartFastenerFiles.Add("IS_BS_HHSB_PN");
            iSmartFastenerFiles.Add("IS_BS_HHSC_PN");
            iSmartFastenerFiles.Add("IS_BS_CRP_PN");
            iSmartFastenerFiles.Add("IS_BS_SCH_PN");
            iSmartFastenerFiles.Add("IS_BS_SP_PN");
            iSmartFastenerFiles.Add("IS_BS_CRF7485_PN");
            iSmartFastenerFiles.Add("IS_BS_CRR7486_PN");
            iSmartFastenerFiles.Add("IS_BS_SF1365_PN");
            iSmartFastenerFiles.Add("IS_BS_SR8911_PN");
            iSmartFastenerFiles.Add("IS_BS_T2014_PN");
            iSmartFastenerFiles.Add("IS_BS_CP15629_PN");
            iSmartFastenerFiles.Add("IS_BS_CUP15631_PN");
            iSmartFastenerFiles.Add("IS_BS_FP15628_PN");
            iSmartFastenerFiles.Add("IS_BS_LD15630_PN");
            iSmartFastenerFiles.Add("IS_BS_SOCTP_PN");
            iSmartFastenerFiles.Add("IS_BS_SOCCP_PN");
            iSmartFastenerFiles.Add("IS_BS_SOCFDP_PN");
            iSmartFastenerFiles.Add("IS_BS_SOCFP_PN");
            iSmartFastenerFiles.Add("IS_BS_SOCHDP_PN");
            iSmartFastenerFiles.Add("IS_BS_SC6761_PN");
            iSmartFastenerFiles.Add("IS_BS_SHCS2269_PN");
            iSmartFastenerFiles.Add("IS_BS_SHB_PN");
            iSmartFastenerFiles.Add("IS_BS_SHS_PN");
            // Entries ending in _ISO_BS_PN.
            iSmartFastenerFiles.Add("CFHCRSCREW7046_ISO_BS_PN");
            iSmartFastenerFiles.Add("CRHCRSCREW7047_ISO_BS_PN");
            iSmartFastenerFiles.Add("PHCRSCREW7045_ISO_BS_PN");
            iSmartFastenerFiles.Add("HSSTLBOLT7412_ISO_BS_PN");
            iSmartFastenerFiles.Add("HSRTLBOLT7411_ISO_BS_PN");
            iSmartFastenerFiles.Add("HBOLT4014_ISO_BS_PN");
            iSmartFastenerFiles.Add("HBOLT4015_ISO_BS_PN");
            iSmartFastenerFiles.Add("HBOLT4016_ISO_BS_PN");
            iSmartFastenerFiles.Add("HFLBOLT4162_ISO_BS_PN");
            iSmartFastenerFiles.Add("HBOLT4017_ISO_BS_PN");
            iSmartFastenerFiles.Add("HBOLT4018_ISO_BS_PN");
            iSmartFastenerFiles.Add("HCSC14580_ISO_BS_PN");
            iSmartFastenerFiles.Add("HSPH14583_ISO_BS_PN");
            iSmartFastenerFiles.Add("HBOLT8765_ISO_BS_PN");
            iSmartFastenerFiles.Add("HBOLT8676_ISO_BS_PN");
            iSmartFastenerFiles.Add("SBHSCREW7380_ISO_BS_PN");
            iSmartFastenerFiles.Add("SCHSCREW10642_ISO_BS_PN");
            iSmartFastenerFiles.Add("SHCSCREW4762_ISO_BS_PN");
            iSmartFastenerFiles.Add("SHSSCREW7379_ISO_BS_PN");
            iSmartFastenerFiles.Add("HSCHTS14586_ISO_BS_PN");
            iSmartFastenerFiles.Add("HSPHTS14585_ISO_BS_PN");
            iSmartFastenerFiles.Add("SS7434_ISO_BS_PN");
            iSmartFastenerFiles.Add("SS7436_ISO_BS_PN");
            iSmartFastenerFiles.Add("SS7435_ISO_BS_PN");
            iSmartFastenerFiles.Add("SS4766_ISO_BS_PN");
            iSmartFastenerFiles.Add("SS4027_ISO_BS_PN");
            iSmartFastenerFiles.Add("SS4029_ISO_BS_PN");
            iSmartFastenerFiles.Add("SS4028_ISO_BS_PN");
            iSmartFastenerFiles.Add("SS4026_ISO_BS_PN");
            iSmartFastenerFiles.Add("CSRHSCREW2010_ISO_BS_PN");
            iSmartFastenerFiles.Add("SLCHSCREW1207_ISO_BS_PN");
            iSmartFastenerFiles.Add("SCHFSCREW2009_ISO_BS_PN");
            iSmartFastenerFiles.Add("SLPHSCREW1580_ISO_BS_PN");
            // These two entries end in _BS_PN with no standard tag in front of it.
            iSmartFastenerFiles.Add("SQNECKBOLT8677_BS_PN");
            iSmartFastenerFiles.Add("SQNECKBOLT8678_BS_PN");
            // Entries ending in _JIS_BS_PN. Lower-case markers such as p2 or a5 inside the names
            // must match exactly in the ID.
            iSmartFastenerFiles.Add("CBHSCREW1111a5_JIS_BS_PN");
            iSmartFastenerFiles.Add("CFHCRSCREW1111p2_JIS_BS_PN");
            iSmartFastenerFiles.Add("PHCRSCREW1111p1_JIS_BS_PN");
            iSmartFastenerFiles.Add("CRHCRSCREW1111p4_JIS_BS_PN");
            iSmartFastenerFiles.Add("CTHSCREW1111a4_JIS_BS_PN");
            iSmartFastenerFiles.Add("HBOLT1180p5_JIS_BS_PN");
            iSmartFastenerFiles.Add("HBOLT1180p6_JIS_BS_PN");
            iSmartFastenerFiles.Add("HBOLT1180p8_JIS_BS_PN");
            iSmartFastenerFiles.Add("HFLBOLT1189p1_JIS_BS_PN");
            iSmartFastenerFiles.Add("HFLBOLT1189p2_JIS_BS_PN");
            iSmartFastenerFiles.Add("HBOLT1180p3_JIS_BS_PN");
            iSmartFastenerFiles.Add("HBOLT1180p4_JIS_BS_PN");
            iSmartFastenerFiles.Add("HBOLT1180p7_JIS_BS_PN");
            iSmartFastenerFiles.Add("HBOLT1180p5_FINE_JIS_BS_PN");
            iSmartFastenerFiles.Add("HBOLT1180p6_FINE_JIS_BS_PN");
            iSmartFastenerFiles.Add("HFLBOLT1189p1_FINE_JIS_BS_PN");
            iSmartFastenerFiles.Add("HFLBOLT1189p2_FINE_JIS_BS_PN");
            iSmartFastenerFiles.Add("HBOLT1180p3_FINE_JIS_BS_PN");
            iSmartFastenerFiles.Add("HBOLT1180p4_FINE_JIS_BS_PN");
            iSmartFastenerFiles.Add("SBHSCREW1174_JIS_BS_PN");
            iSmartFastenerFiles.Add("SHCSCREW1176_JIS_BS_PN");
            iSmartFastenerFiles.Add("SHSSCREW1175_JIS_BS_PN");
            // JIS_eyebolt is lower case after the prefix, so only IDs with that exact casing
            // match.
            iSmartFastenerFiles.Add("JIS_eyebolt");
            iSmartFastenerFiles.Add("HSS1177p2_JIS_BS_PN");
            iSmartFastenerFiles.Add("HSS1177p4_JIS_BS_PN");
            iSmartFastenerFiles.Add("HSS1177p3_JIS_BS_PN");
            iSmartFastenerFiles.Add("HSS1177p1_JIS_BS_PN");
            iSmartFastenerFiles.Add("HSS1177p5_JIS_BS_PN");
            iSmartFastenerFiles.Add("SSS1117p2_JIS_BS_PN");
            iSmartFastenerFiles.Add("SSS1117p4_JIS_BS_PN");
            iSmartFastenerFiles.Add("SSS1117p3_JIS_BS_PN");
            iSmartFastenerFiles.Add("SSS1117p1_JIS_BS_PN");
            iSmartFastenerFiles.Add("SSS1117p5_JIS_BS_PN");
            iSmartFastenerFiles.Add("SBHSCREW1101a5_JIS_BS_PN");
            iSmartFastenerFiles.Add("SLCHSCREW1101p1_JIS_BS_PN");
            iSmartFastenerFiles.Add("SCHFSCREW1101p3_JIS_BS_PN");
            iSmartFastenerFiles.Add("SFHSCREW1101a8_JIS_BS_PN");
            iSmartFastenerFiles.Add("SLPHSCREW1101p2_JIS_BS_PN");
            iSmartFastenerFiles.Add("CSRHSCREW1101p4_JIS_BS_PN");
            iSmartFastenerFiles.Add("STHSCREW1101a4_JIS_BS_PN");
            iSmartFastenerFiles.Add("SHBOLT1182p4_JIS_BS_PN");
            iSmartFastenerFiles.Add("SHBOLT1182p3_JIS_BS_PN");
            iSmartFastenerFiles.Add("SHBOLT1182p2_JIS_BS_PN");
            iSmartFastenerFiles.Add("SHBOLT1182p1_JIS_BS_PN");
            iSmartFastenerFiles.Add("STUDS1173_JIS_BS_PN");
            // These three entries contain spaces and lower-case words, and they match only IDs
            // that contain the identical text.
            iSmartFastenerFiles.Add("JIS_TYPE_wing bolts type 1");
            iSmartFastenerFiles.Add("JIS_TYPE_wing bolts type 2");
            iSmartFastenerFiles.Add("JIS_TYPE_wing bolts type 3");
            // Entries that start with KS_BS_ and end with _PN close the list.
            iSmartFastenerFiles.Add("KS_BS_FHKEYBOLT_PN");
            iSmartFastenerFiles.Add("KS_BS_FHBOLT_PN");
            iSmartFastenerFiles.Add("KS_BS_EDBOLT1002B_PN");
            iSmartFastenerFiles.Add("KS_BS_HBOLT1002A_PN");
            iSmartFastenerFiles.Add("KS_BS_HBOLT1002B_PN");
            iSmartFastenerFiles.Add("KS_BS_HBOLT1002C_PN");
            iSmartFastenerFiles.Add("KS_BS_MSBC_PN");
            iSmartFastenerFiles.Add("KS_BS_MSB_PN");
            iSmartFastenerFiles.Add("KS_BS_MSC_PN");
            iSmartFastenerFiles.Add("KS_BS_MSF_PN");
            iSmartFastenerFiles.Add("KS_BS_MSFF_PN");
            iSmartFastenerFiles.Add("KS_BS_MSPC_PN");
            iSmartFastenerFiles.Add("KS_BS_MSP_PN");
            iSmartFastenerFiles.Add("KS_BS_MSRCROSS_PN");
            iSmartFastenerFiles.Add("KS_BS_MSRS_PN");
            iSmartFastenerFiles.Add("KS_BS_MSTC_PN");
            iSmartFastenerFiles.Add("KS_BS_MST_PN");
            iSmartFastenerFiles.Add("KS_BS_MSFC_PN");
            iSmartFastenerFiles.Add("KS_BS_MSCF_PN");
            iSmartFastenerFiles.Add("KS_BS_MSRC_PN");
            iSmartFastenerFiles.Add("KS_BS_MSCR_PN");
            iSmartFastenerFiles.Add("KS_BS_EYEBOLT_PN");
            iSmartFastenerFiles.Add("KS_BS_TBOLT_PN");
            iSmartFastenerFiles.Add("KS_BS_WBOLT1_PN");
            iSmartFastenerFiles.Add("KS_BS_WBOLT2_PN");
            iSmartFastenerFiles.Add("KS_BS_WBOLT3_PN");
            iSmartFastenerFiles.Add("KS_BS_SOCCP_PN");
            iSmartFastenerFiles.Add("KS_BS_SOCCUP_PN");
            iSmartFastenerFiles.Add("KS_BS_SOCDP_PN");
            iSmartFastenerFiles.Add("KS_BS_SOCFP_PN");
            iSmartFastenerFiles.Add("KS_BS_SOCOP_PN");
            iSmartFastenerFiles.Add("KS_BS_SCP_PN");
            iSmartFastenerFiles.Add("KS_BS_SCUP_PN");
            iSmartFastenerFiles.Add("KS_BS_SDP_PN");
            iSmartFastenerFiles.Add("KS_BS_SFP_PN");
            iSmartFastenerFiles.Add("KS_BS_SRP_PN");
            iSmartFastenerFiles.Add("KS_BS_SHSCREW_PN");
            iSmartFastenerFiles.Add("KS_BS_LSHBOLT_PN");
            // Last entry. After this call the list holds every entry above in this order, appended
            // after whatever an earlier call left in it.
            iSmartFastenerFiles.Add("KS_BS_SHBOLT_PN");
        }
    }
}

/*
 * Builds a version-2401 update file for a toolbox library. The three initializer methods fill
 * dictionaries that map part-number IDs to paths relative to the browser folder. ProcessUpdate
 * then looks each ID up in one ToolboxLibrary loaded from that folder. Inch and metric parts it
 * cannot find become add-file updates. Parts whose stored filename still contains the "all pins"
 * source path become overwrite-enabled move updates. If anything was queued, an index rebuild is
 * appended and the file is saved and registered with the update manager. Of this class's own
 * fields, only iToolboxFolder is serialized; the dictionaries are rebuilt on each ProcessUpdate
 * call.
 */
using System;
using System.Collections.Generic;
using sldtoolboxdata;
namespace ralrovik
{
    [Serializable]
    class ConvertToVer2400 : ToolboxUpdate
    {
        /// <summary>
        /// Holds the folder passed to the constructor with "browser\\" appended directly, so the
        /// caller's folder needs a trailing backslash to form a valid path. UpdateCount and the
        /// library load in ProcessUpdate both read it.
        /// </summary>
        private string iToolboxFolder;
        [NonSerialized]
        private Dictionary<string, string> partInchAddUpdateData;
        [NonSerialized]
        private Dictionary<string, string> partMetricAddUpdateData;
        /// <summary>
        /// Maps a part-number ID to a pair of source and destination relative paths, which
        /// initializemoveFilesInAnsiStandard fills.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, partMoveCopyData> partMoveData ;
        /// <summary>
        /// Filled by initializeCopyFilesInAnsiStandard with the same HEXHTS_AI_BS_PN path that the
        /// inch add dictionary holds.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, string> partCopyData;
        public ConvertToVer2400(string sToolboxFolder)
            : base(string.Empty)
        {
            iToolboxFolder = sToolboxFolder + "browser\\";
        }

       
        /// <summary>
        /// The getter returns 1 when CheckIndexFile fails and the library's FileCount when
        /// Initialize succeeds. It returns 0 when Initialize reports an error or when anything
        /// throws, because the empty catch swallows the exception.
        /// </summary>
        public override int UpdateCount
        {

            get
            {
                try
                {
                    ToolboxLibrary library = new ToolboxLibrary();
                    if (!library.CheckIndexFile(iToolboxFolder))
                    {
                        return 1;
                    }

                    if (library.Initialize(iToolboxFolder) == ErrorEnums.eOk)
                    {
                        return library.FileCount;
                    }
                }
                catch { }
                return 0;
            }

        }

        /// <summary>
        /// Returns false only when the library fails to initialize or the update file fails to
        /// save. When no part needs work, nothing is saved and it still returns true.
        /// </summary>
        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {

            ToolboxUpdateFile updateFile = new ToolboxUpdateFile();
            // The version number stamped on the saved file, which matches the number in the
            // save-failure log message.
            updateFile.Version = 2401;
            updateFile.Description = "Update";

            // The dictionaries must be built before the loops below read them, and rebuilding them
            // here resets any earlier contents. Dictionary.Add throws on a repeated key, so every
            // key in each initializer must be distinct.
            initializeAddFilesToAnsiInchStandard();
            initializeAddFilesToAnsiMetricStandard();        
            initializemoveFilesInAnsiStandard();

            // This single library instance is used for the inch, metric and move lookups alike.
            ToolboxLibrary ansinchStdlibrary = new ToolboxLibrary();
            ErrorEnums err = ansinchStdlibrary.Initialize(iToolboxFolder);
                if (err != ErrorEnums.eOk)
                {
                     LogError("Failed to initialize toolbox library, " + err.ToString());
                        return false;
                }
                    
            // Becomes true once any inch part is found missing. From then on, HEXHTS_AI_BS_PN gets
            // an add update even if it exists. For example, if the type A wing nut is absent and
            // the hex tapping screw is present, both are queued. If every other inch part exists,
            // the screw is skipped.
            bool isAtAnsiInchBoltsNuts = false;
                    foreach (KeyValuePair<string, string> fileSetting in partInchAddUpdateData)
                    {                   
                        string partnumid = fileSetting.Key;                    
                        string sfilename = fileSetting.Value;
                        ToolboxFile tbxpart = ansinchStdlibrary.FindToolboxByPartNumberID(partnumid);
                        if (tbxpart == null)
                        {

                            
                        // The constructor takes the filename first and the part ID second, the
                        // reverse of the dictionary's key/value order.
                        toolbox2400AnsiInchupdateaddfile tfa = new toolbox2400AnsiInchupdateaddfile(sfilename,partnumid);
                        updateFile.AddUpdate(tfa);

                        isAtAnsiInchBoltsNuts = true;
                        }
                        else if ((partnumid.Equals("HEXHTS_AI_BS_PN"))&(isAtAnsiInchBoltsNuts))
                        {
                            toolbox2400AnsiInchupdateaddfile tfa = new toolbox2400AnsiInchupdateaddfile(sfilename, partnumid);
                            updateFile.AddUpdate(tfa);

                        }
                    }


                    foreach (KeyValuePair<string, string> fileSetting in partMetricAddUpdateData)
                    {
                        string partnumid = fileSetting.Key;
                        string sfilename = fileSetting.Value;
                        ToolboxFile tbxpart = ansinchStdlibrary.FindToolboxByPartNumberID(partnumid);
                        // Metric parts are only ever added when missing; there is no re-add branch
                        // like the inch loop's.
                        if (tbxpart == null)
                        {


                            toolbox2400AnsiMetricupdateaddfile tfa = new toolbox2400AnsiMetricupdateaddfile(sfilename, partnumid);
                            updateFile.AddUpdate(tfa);

                        }
                    }


                    foreach (KeyValuePair<string, partMoveCopyData> fileSetting in partMoveData)
                    {

                        string partnumid = fileSetting.Key;
                        partMoveCopyData moveDstloc = fileSetting.Value;
                        //prefix browser to source and to Destination
                        string sourceflsName = moveDstloc.getSourceLoc() ;
                        string destflsName = moveDstloc.getDesinationLoc();
                        // Builds the browser path from the manager's folder and adds a separator
                        // only when the folder lacks one. The relative paths start with a
                        // backslash, so "tb\" becomes "tb\browser" plus "\ansi inch\pins\all
                        // pins\taper pin_ai.sldprt".
                        string browserPath = updateManager.ToolboxFolder;
                        if (browserPath.EndsWith("\\")) browserPath += "browser";
                        else
                            browserPath += "\\browser";


                        ToolboxFile tbxpart = ansinchStdlibrary.FindToolboxByPartNumberID(partnumid);
                        // Parts absent from the library are skipped, so no move is queued for
                        // them.
                        if (tbxpart != null)
                        {
                            string tbxflsName = tbxpart.Filename;
                            //Check if source is already Loc


                            string sourcefullPath = browserPath + sourceflsName;
                            // String.Contains compares ordinally and case-sensitively, so the
                            // library's stored filename must match the built source path exactly.
                            // A part already moved no longer contains the "all pins" path, which
                            // means a rerun queues no second move for it.
                            if (tbxflsName.Contains(sourcefullPath))
                            {
                                string destfullPath = browserPath + destflsName;
                                ToolboxUpdateMoveFile tbxUpd = new ToolboxUpdateMoveFile(sourcefullPath, destfullPath);
                                // With Overwrite set, an existing file at the destination is
                                // replaced rather than blocking the move.
                                tbxUpd.Overwrite = true;

                                updateFile.AddUpdate(tbxUpd);
                            }

                        }
                    }



            // When no add or move updates were queued, nothing is saved or registered.
            if (updateFile.UpdateCount > 0)
            {
                // The index rebuild is appended after all add and move updates, so it comes last
                // in the file's list.
                updateFile.AddUpdate(new ToolboxUpdateBuildIndex(updateManager.ToolboxFolder));
                if (updateFile.Save(updateManager))
                {
                    // The manager learns of the file only after Save succeeds.
                    updateManager.AddUpdatesFile(updateFile);
                }
                else
                {
                    LogError("Failed to save 2401 update file");
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Each key is a metric coiled spring pin ID, and each value is a backslash-led path that
        /// gets joined to the browser folder.
        /// </summary>
        protected void initializeAddFilesToAnsiMetricStandard()
        {
            partMetricAddUpdateData = new Dictionary<string, string>();
       
            partMetricAddUpdateData.Add("AM_COILED_SPRING_PIN_HD_PN", "\\ANSI Metric\\Pins\\spring pin coiled_hd_am.sldprt");
            partMetricAddUpdateData.Add("AM_COILED_SPRING_PIN_LD_PN", "\\ANSI Metric\\Pins\\spring pin coiled_ld_am.sldprt");
            partMetricAddUpdateData.Add("AM_COILED_SPRING_PIN_SD_PN", "\\ANSI Metric\\Pins\\spring pin coiled_sd_am.sldprt");
        }
        /// <summary>
        /// Each entry becomes an add update when its ID is missing from the library. The final
        /// HEXHTS_AI_BS_PN entry is also the key that the flag-driven branch in ProcessUpdate
        /// re-adds.
        /// </summary>
        protected void initializeAddFilesToAnsiInchStandard()
        {
         partInchAddUpdateData = new Dictionary<string, string>();

         partInchAddUpdateData.Add("AI_TYPE_A_WING_NUT_PN", "\\ansi inch\\nuts\\wing nuts\\type a wing nut_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_TYPE_B1_WING_NUT_PN", "\\ansi inch\\nuts\\wing nuts\\type b1 wing nut_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_TYPE_B2_WING_NUT_PN", "\\ansi inch\\nuts\\wing nuts\\type b2 wing nut_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_TYPE_C1_WING_NUT_PN", "\\ansi inch\\nuts\\wing nuts\\type c1 wing nut_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_TYPE_C2_WING_NUT_PN", "\\ansi inch\\nuts\\wing nuts\\type c2 wing nut_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_TYPE_C3_WING_NUT_PN", "\\ansi inch\\nuts\\wing nuts\\type c3 wing nut_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_TYPE_D1_WING_NUT_PN", "\\ansi inch\\nuts\\wing nuts\\type d1 wing nut_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_TYPE_D2_WING_NUT_PN", "\\ansi inch\\nuts\\wing nuts\\type d2 wing nut_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_TYPE_D3_WING_NUT_PN", "\\ansi inch\\nuts\\wing nuts\\type d3 wing nut_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_PREVALING_TQ_LOCKNUT_FLN_PN", "\\ansi inch\\nuts\\Hex Nuts - Prevailing Torque Nuts\\prev torque nut flanged_ansi.sldprt");
            partInchAddUpdateData.Add("AI_PREVALING_TQ_LOCKNUT_METALFLN_PN", "\\ansi inch\\nuts\\Hex Nuts - Prevailing Torque Nuts\\prev torque nut metal flanged_ansi.sldprt");
            partInchAddUpdateData.Add("AI_PREVALING_TQ_LOCKNUT_METAL_PN", "\\ansi inch\\nuts\\Hex Nuts - Prevailing Torque Nuts\\prev torque nut metal_ansi.sldprt");
            partInchAddUpdateData.Add("AI_PREVALING_TQ_LOCKNUT_NE_PN", "\\ansi inch\\nuts\\Hex Nuts - Prevailing Torque Nuts\\prev torque nut ne_ansi.sldprt");
            partInchAddUpdateData.Add("AI_PREVALING_TQ_LOCKNUT_NM_PN", "\\ansi inch\\nuts\\Hex Nuts - Prevailing Torque Nuts\\prev torque nut nm_ansi.sldprt");
            partInchAddUpdateData.Add("AI_PREVALING_TQ_LOCKNUT_NTE_PN", "\\ansi inch\\nuts\\Hex Nuts - Prevailing Torque Nuts\\prev torque nut nte_ansi.sldprt");
            partInchAddUpdateData.Add("AI_PREVALING_TQ_LOCKNUT_NTM_PN", "\\ansi inch\\nuts\\Hex Nuts - Prevailing Torque Nuts\\prev torque nut ntm_ansi.sldprt");
            partInchAddUpdateData.Add("AI_PREVALING_TQ_LOCKNUT_NTU_PN", "\\ansi inch\\nuts\\Hex Nuts - Prevailing Torque Nuts\\prev torque nut ntu_ansi.sldprt");
            partInchAddUpdateData.Add("AI_PREVALING_TQ_LOCKNUT_NU_PN", "\\ansi inch\\nuts\\Hex Nuts - Prevailing Torque Nuts\\prev torque nut nu_ansi.sldprt");
            partInchAddUpdateData.Add("AI_SQCLIPBEVELED _WASHER_PN", "\\ANSI Inch\\Washers\\Square Beveled Washers\\sq_bevel_clipped_washer_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_SQBEVEL_WASHER_PN", "\\ANSI Inch\\Washers\\Square Beveled Washers\\sq_bevel_washer_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_LGHEXHEAD_TAPSCREW_PN", "\\ANSI Inch\\Bolts and Screws\\Self Tapping Screws\\large hex head tapping screw_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_LGHEX_SCREW_PN", "\\ansi inch\\bolts and screws\\machine screws\\hex screw_large_ai.sldprt");
            partInchAddUpdateData.Add("AI_COTTER_PIN_HAMLOCK_PN", "\\ansi inch\\pins\\Cotter Pins\\cotter pin hammer_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_COTTER_PIN_EXTNPRONG_SQCUT_PN", "\\ansi inch\\pins\\Cotter Pins\\cotter pin square_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_GROOVE_PIN_TYPEA_PN", "\\ansi inch\\pins\\Grooved Pins\\grooved pin type a_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_GROOVE_PIN_TYPEE_PN", "\\ansi inch\\pins\\Grooved Pins\\grooved pin type e_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_GROOVE_PIN_TYPEF_PN", "\\ansi inch\\pins\\Grooved Pins\\grooved pin type f_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_GROOVE_PIN_TYPEG_PN", "\\ansi inch\\pins\\Grooved Pins\\grooved pin type g_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_GROOVE_PIN_TYPEH_PN", "\\ansi inch\\pins\\Grooved Pins\\grooved pin type h_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_RDHEAD_GROOVE_DR_STUD_PN", "\\ansi inch\\pins\\Grooved Pins\\rh grooved drive stud_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_GROOVE_THEAD_COTTER_PIN_PN", "\\ansi inch\\pins\\Grooved Pins\\t-head cotter pin_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_COILED_SPRING_PIN_HD_PN", "\\ansi inch\\pins\\Spring Pins\\coiled spring pin hd_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_COILED_SPRING_PIN_LD_PN", "\\ansi inch\\pins\\Spring Pins\\coiled spring pin ld_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_COILED_SPRING_PIN_SD_PN", "\\ansi inch\\pins\\Spring Pins\\coiled spring pin sd_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_CIRCULAR _CLIPPED_WASHER_PN", "\\ansi inch\\washers\\Circular Washers\\circular_clipped_washer_ai.SLDPRT");
            partInchAddUpdateData.Add("AI_CIRCULAR _WASHER_PN", "\\ansi inch\\washers\\Circular Washers\\circular_washer_ai.SLDPRT");
              partInchAddUpdateData.Add("HEXHTS_AI_BS_PN", "\\ANSI Inch\\Bolts and Screws\\Self Tapping Screws\\hex head tapping screw_ai.sldprt");
                
         
        }
        /// <summary>
        /// Each entry pairs a path in the shared "all pins" folder with a destination in a per-type
        /// pin folder. Both paths are relative and start with a backslash.
        /// </summary>
        protected void initializemoveFilesInAnsiStandard()
        {
        partMoveData = new Dictionary<string, partMoveCopyData>();
            partMoveData.Add("SPS_AI_PINS_PN", new partMoveCopyData("\\ansi inch\\pins\\all pins\\spring pin slotted_ai.sldprt", "\\ansi inch\\pins\\Spring Pins\\spring pin slotted_ai.sldprt"));
            partMoveData.Add("TP_AI_PINS_PN", new partMoveCopyData("\\ansi inch\\pins\\all pins\\taper pin_ai.sldprt", "\\ansi inch\\pins\\Tapered Pins\\taper pin_ai.sldprt"));
            partMoveData.Add("DOWELH_AI_PINS_PN", new partMoveCopyData("\\ansi inch\\pins\\all pins\\dowel pin (hardened production)_ai.sldprt", "\\ansi inch\\pins\\Straight Pins\\dowel pin (hardened production)_ai.sldprt"));
            partMoveData.Add("DOWELU_AI_PINS_PN", new partMoveCopyData("\\ansi inch\\pins\\all pins\\dowel pin (unhardened)_ai.sldprt", "\\ansi inch\\pins\\Straight Pins\\dowel pin (unhardened)_ai.sldprt"));
            partMoveData.Add("DPM_AI_PINS_PN", new partMoveCopyData("\\ansi inch\\pins\\all pins\\dowel pin_ai.sldprt", "\\ansi inch\\pins\\Straight Pins\\dowel pin_ai.sldprt"));
            partMoveData.Add("STP_AI_PINS_PN", new partMoveCopyData("\\ansi inch\\pins\\all pins\\straight pin_ai.sldprt", "\\ansi inch\\pins\\Straight Pins\\straight pin_ai.sldprt"));
            partMoveData.Add("CLEVIS_AI_PINS_PN", new partMoveCopyData("\\ansi inch\\pins\\all pins\\clevis pin_ai.sldprt", "\\ansi inch\\pins\\Clevis Pins\\clevis pin_ai.sldprt"));
        }
       
        /// <summary>
        /// Holds a single entry whose ID and path match the last inch add entry.
        /// </summary>
        protected void initializeCopyFilesInAnsiStandard()
        {
            partCopyData = new Dictionary<string, string>();
            partCopyData.Add("HEXHTS_AI_BS_PN", "\\ANSI Inch\\Bolts and Screws\\Self Tapping Screws\\hex head tapping screw_ai.sldprt");
          }
        
    }
}

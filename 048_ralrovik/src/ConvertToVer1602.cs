/*
 * Builds one serialized update file per toolbox standard in the database, queuing copies, moves,
 * record edits and dataset replacements for its parts instead of performing them at once.
 * ProcessUpdate checks the database version, then walks standards, their categories and each
 * category's type rows. Each row becomes a FastenerSpecs that getDupFileSpec, iIsBadFile and a
 * probe of one library part steer onto a copy path, a dataset-replacement path or a record-edit
 * path. The constructor must fill iBadFiles before ProcessUpdate runs, and initializeDupfiles runs
 * before any getDupFileSpec call. UpdateCount and ProcessUpdate both open the part library at the
 * browser folder set in the constructor.
 */
using System;
using System.Data;
using System.Windows;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using System.Globalization;
using System.Windows.Controls;
using sldtoolboxdata;

namespace ralrovik
{
    /// <summary>
    /// Overrides UpdateCount and ProcessUpdate of ConvertToVer1600. The members used below but not
    /// declared in this class (Filename, LogError, LogException, iDupFiles, initializeDupfiles,
    /// iGetComponentType, iGetDestinationFilename, iBuildDataset, dupFileSpec) are inherited, so
    /// changes to their contracts in the base chain affect every step here.
    /// </summary>
    [Serializable]
    class ConvertToVer1602 : ConvertToVer1600 
    {
        /// <summary>
        /// Part number suffixes that force the dataset-replacement path in ProcessUpdate, whatever
        /// the library probe decided. iIsBadFile upper-cases the incoming ID but not these entries,
        /// so every entry must be stored in upper case to be able to match. The list is filled once
        /// in the constructor and only read afterwards.
        /// </summary>
        private List<string> iBadFiles;
        /// <summary>
        /// Root folder of the part files: the toolbox folder plus "browser\". Both UpdateCount and
        /// ProcessUpdate pass it to ToolboxLibrary.Initialize, and relative filename values from
        /// the database are appended to it when ProcessUpdate builds full paths.
        /// </summary>
        private string iToolboxPartFolder;
        /// <summary>
        /// Passes both arguments to the base constructor, then derives the part folder and loads
        /// the suffix list. The body itself does no file or database work, so later calls are where
        /// a wrong folder or file name first shows up.
        /// </summary>
        public ConvertToVer1602(string sToolboxFolder, string sDatabaseFilename) :
                base(sToolboxFolder, sDatabaseFilename)
        {
           // Plain concatenation, so sToolboxFolder must already end with a separator: "D:\tb\"
           // gives "D:\tb\browser\", while "D:\tb" would give "D:\tbbrowser\" and the library
           // would be initialized on a folder that does not exist.
           iToolboxPartFolder = sToolboxFolder + "browser\\";
            // Entries are grouped by the tokens their text shares, with blank lines between
            // groups. The grouping has no effect on matching, because iIsBadFile scans the whole
            // list in order and stops at the first suffix that fits.
            iBadFiles = new List<string>();
            iBadFiles.Add("SHCSCREW_AI_BS_PN");
            iBadFiles.Add("SHSSCREW_AI_BS_PN");
            iBadFiles.Add("SBHCSCREW_AI_BS_PN");
            iBadFiles.Add("SCHCSCREW_AI_BS_PN");
            iBadFiles.Add("CSBOLT_AI_BS_PN");
            iBadFiles.Add("CSSNBOLT_AI_BS_PN");
            iBadFiles.Add("CSEBOLT_AI_BS_PN");
            iBadFiles.Add("HLSCREW_AI_BS_PN");
            iBadFiles.Add("SLSCREW_AI_BS_PN");
            iBadFiles.Add("SQBOLT_AI_BS_PN");
            // Because matching is by suffix, this entry also matches IDs ending in HHBOLT_AI_BS_PN
            // or RHBOLT_AI_BS_PN. Entries it already covers change nothing but the length of the
            // scan.
            iBadFiles.Add("HBOLT_AI_BS_PN");
            iBadFiles.Add("HHSBOLT_AI_BS_PN");
            iBadFiles.Add("HHBOLT_AI_BS_PN");
            iBadFiles.Add("HFBOLT_AI_BS_PN");
            iBadFiles.Add("HHFBOLT_AI_BS_PN");
            iBadFiles.Add("SSCUPSKT_AI_BS_PN");
            iBadFiles.Add("SSFLATSKT_AI_BS_PN");
            iBadFiles.Add("SSHDOGSKT_AI_BS_PN");
            iBadFiles.Add("SSOVALSKT_AI_BS_PN");
            iBadFiles.Add("SSCONESKT_AI_BS_PN");
            iBadFiles.Add("BHMS_MINI_AI_BS_PN");
            iBadFiles.Add("FIMS_MINI_CH_AI_BS_PN");
            iBadFiles.Add("FHM1_MINI_AI_BS_PN");
            iBadFiles.Add("PHMS_MINI_AI_BS_PN");
            iBadFiles.Add("FIMS_MINI_OC_AI_BS_PN");
            iBadFiles.Add("ASKEW_AI_BS_PN");
            iBadFiles.Add("TBOLT_AI_BS_PN");
            iBadFiles.Add("EYEBOLT-TYPE1_AI_BS_PN");
            iBadFiles.Add("EYEBOLT-TYPE2_AI_BS_PN");
            iBadFiles.Add("RHBOLT_AI_BS_PN");
            iBadFiles.Add("RHSNBOLT_AI_BS_PN");
            iBadFiles.Add("RHSSNBOLT_AI_BS_PN");
            iBadFiles.Add("RHFNBOLT_AI_BS_PN");
            iBadFiles.Add("RHRNBOLT_AI_BS_PN");
            iBadFiles.Add("RHSBOLT_AI_BS_PN");
            iBadFiles.Add("BHMS_AI_BS_PN");
            iBadFiles.Add("HHMS_AI_BS_PN");
            iBadFiles.Add("HWMS_AI_BS_PN");
            iBadFiles.Add("PHMS_CR_AI_BS_PN");
            iBadFiles.Add("RHMS_AI_BS_PN");
            iBadFiles.Add("THMS_AI_BS_PN");
            iBadFiles.Add("FIMS_AI_BS_PN");
            iBadFiles.Add("PHMS_SL_AI_BS_PN");
            iBadFiles.Add("OHMS_AI_BS_PN");
            iBadFiles.Add("FHMS_AI_BS_PN");
            iBadFiles.Add("FHM1_AI_BS_PN");
            iBadFiles.Add("SSCONESLT_AI_BS_PN");
            iBadFiles.Add("SSCUPSLT_AI_BS_PN");
            iBadFiles.Add("SSFLATSLT_AI_BS_PN");
            iBadFiles.Add("SSDOGSLT_AI_BS_PN");
            iBadFiles.Add("SSHDOGSLT_AI_BS_PN");
            iBadFiles.Add("SSOVALSLT_AI_BS_PN");
            iBadFiles.Add("SSCONESQR_AI_BS_PN");
            iBadFiles.Add("SSCUPSQR_AI_BS_PN");
            iBadFiles.Add("SSFLATSQR_AI_BS_PN");
            iBadFiles.Add("SSDOGSQR_AI_BS_PN");
            iBadFiles.Add("SSHDOGSQR_AI_BS_PN");
            iBadFiles.Add("SSOVALSQR_AI_BS_PN");
            iBadFiles.Add("AHCONE_AI_BS_PN");
            iBadFiles.Add("AHCUP_AI_BS_PN");
            iBadFiles.Add("AHDOG_AI_BS_PN");
            iBadFiles.Add("AHFLAT_AI_BS_PN");
            iBadFiles.Add("AHOVAL_AI_BS_PN");
            iBadFiles.Add("AHPLAIN_AI_BS_PN");
            iBadFiles.Add("ARCONE_AI_BS_PN");
            iBadFiles.Add("ARCUP_AI_BS_PN");
            iBadFiles.Add("ARDOG_AI_BS_PN");
            iBadFiles.Add("ARFLAT_AI_BS_PN");
            iBadFiles.Add("AROVAL_AI_BS_PN");
            iBadFiles.Add("ARPLAIN_AI_BS_PN");
            iBadFiles.Add("BHCONE_AI_BS_PN");
            iBadFiles.Add("BHCUP_AI_BS_PN");
            iBadFiles.Add("BHDOG_AI_BS_PN");
            iBadFiles.Add("BHFLAT_AI_BS_PN");
            iBadFiles.Add("BHOVAL_AI_BS_PN");
            iBadFiles.Add("BHPLAIN_AI_BS_PN");
            iBadFiles.Add("BRCONE_AI_BS_PN");
            iBadFiles.Add("BRCUP_AI_BS_PN");
            iBadFiles.Add("BRDOG_AI_BS_PN");
            iBadFiles.Add("BRFLAT_AI_BS_PN");
            iBadFiles.Add("BROVAL_AI_BS_PN");
            iBadFiles.Add("BRPLAIN_AI_BS_PN");
            iBadFiles.Add("AWCONE_AI_BS_PN");
            iBadFiles.Add("AWCUP_AI_BS_PN");
            iBadFiles.Add("AWDOG_AI_BS_PN");
            iBadFiles.Add("AWFLAT_AI_BS_PN");
            iBadFiles.Add("AWOVAL_AI_BS_PN");
            iBadFiles.Add("DWCONE_AI_BS_PN");
            iBadFiles.Add("DWCUP_AI_BS_PN");
            iBadFiles.Add("DWDOG_AI_BS_PN");
            iBadFiles.Add("DWFLAT_AI_BS_PN");
            iBadFiles.Add("DWOVAL_AI_BS_PN");
            iBadFiles.Add("B1WCONE_AI_BS_PN");
            iBadFiles.Add("B1WCUP_AI_BS_PN");
            iBadFiles.Add("B1WDOG_AI_BS_PN");
            iBadFiles.Add("B1WFLAT_AI_BS_PN");
            iBadFiles.Add("B1WOVAL_AI_BS_PN");
            iBadFiles.Add("B2WCONE_AI_BS_PN");
            iBadFiles.Add("B2WCUP_AI_BS_PN");
            iBadFiles.Add("B2WDOG_AI_BS_PN");
            iBadFiles.Add("B2WFLAT_AI_BS_PN");
            iBadFiles.Add("B2WOVAL_AI_BS_PN");
            iBadFiles.Add("C1WCONE_AI_BS_PN");
            iBadFiles.Add("C1WCUP_AI_BS_PN");
            iBadFiles.Add("C1WDOG_AI_BS_PN");
            iBadFiles.Add("C1WFLAT_AI_BS_PN");
            iBadFiles.Add("C1WOVAL_AI_BS_PN");
            iBadFiles.Add("C2WCONE_AI_BS_PN");
            iBadFiles.Add("C2WCUP_AI_BS_PN");
            iBadFiles.Add("C2WDOG_AI_BS_PN");
            iBadFiles.Add("C2WFLAT_AI_BS_PN");
            iBadFiles.Add("C2WOVAL_AI_BS_PN");
            iBadFiles.Add("PANHTS_AI_BS_PN");
            iBadFiles.Add("FHTS_AI_BS_PN");
            iBadFiles.Add("HEXWHTS_AI_BS_PN");
            iBadFiles.Add("HEXHTS_AI_BS_PN");
            iBadFiles.Add("FCKTT_AI_BS_PN");
            iBadFiles.Add("OVALCKTT_AI_BS_PN");
            iBadFiles.Add("FCKT_AI_BS_PN");
            iBadFiles.Add("UFCKT_AI_BS_PN");
            iBadFiles.Add("OVALCKT_AI_BS_PN");
            iBadFiles.Add("UOVALCKT_AI_BS_PN");
            iBadFiles.Add("SQNUT_AI_NUTS_PN");
            iBadFiles.Add("HSQNUT_AI_NUTS_PN");
            iBadFiles.Add("HNUT_AI_NUTS_PN");
            iBadFiles.Add("HJNUT_AI_NUTS_PN");
            iBadFiles.Add("HHNUT_AI_NUTS_PN");
            iBadFiles.Add("HHJNUT_AI_NUTS_PN");
            iBadFiles.Add("HTNUT_AI_NUTS_PN");
            iBadFiles.Add("ALCNUT_AI_NUTS_PN");
            iBadFiles.Add("AHCNUT_AI_NUTS_PN");
            iBadFiles.Add("MSHXNUT_AI_NUTS_PN");
            iBadFiles.Add("MSSQNUT_AI_NUTS_PN");
            iBadFiles.Add("TNUT_AI_NUTS_PN");
            iBadFiles.Add("HSNUT_AI_NUTS_PN");
            iBadFiles.Add("HHSNUT_AI_NUTS_PN");
            iBadFiles.Add("HTSNUT_AI_NUTS_PN");
            iBadFiles.Add("HFNUT_AI_NUTS_PN");
            iBadFiles.Add("HHFN_AI_NUTS_PN");
            iBadFiles.Add("HFJNUT_AI_NUTS_PN");
            iBadFiles.Add("HHFJNUT_AI_NUTS_PN");
            iBadFiles.Add("FWA3_AI_WASHERS_PN");
            iBadFiles.Add("FWA5_AI_WASHERS_PN");
            iBadFiles.Add("LWS5_AI_WASHERS_PN");
            iBadFiles.Add("LWS7_AI_WASHERS_PN");
            iBadFiles.Add("CLEVIS_AI_PINS_PN");
            iBadFiles.Add("JBTYPE_H_AI_JB_PN");
            iBadFiles.Add("JBTYPE_P_AI_JB_PN");
            iBadFiles.Add("JBTYPE_S_AI_JB_PN");
            iBadFiles.Add("JBTYPE_F_AI_JB_PN");
            iBadFiles.Add("JBTYPE_L_AI_JB_PN");
            iBadFiles.Add("JBTYPE_HL_AI_JB_PN");
            iBadFiles.Add("STRUCTALUM_AI_IBEAM_PN");
            iBadFiles.Add("STRUCTALUM_AI_RNDTUBE_PN");
            iBadFiles.Add("STRUCTALUM_AI_ZEE_PN");
            iBadFiles.Add("STRUCTALUM_AI_LSANGLE_PN");
            iBadFiles.Add("STRUCTALUM_AI_CSCHANNEL_PN");
            iBadFiles.Add("TBPULLEY_AI_PT_PN");
            iBadFiles.Add("CHAIN_ROLLER_AI_PT_PN");
            iBadFiles.Add("CHAIN_DETACHABLE_AI_PT_PN");
            iBadFiles.Add("CHAIN_HVY_OFFSET_AI_PT_PN");
            iBadFiles.Add("CHAIN_CONVEYOR_AI_PT_PN");
            iBadFiles.Add("CHAIN_WELDED_AI_PT_PN");
            iBadFiles.Add("CHAIN_SILENT_LRG_AI_PT_PN");
            iBadFiles.Add("CHAIN_SILENT_MIN_AI_PT_PN");
            iBadFiles.Add("GEAR_SPUR_AI_PT_PN");
            iBadFiles.Add("GEAR_INT_SPUR_AI_PT_PN");
            iBadFiles.Add("GEAR_HELICAL_AI_PT_PN");
            iBadFiles.Add("GEAR_RACK_SPUR_RECT_AI_PT_PN");
            iBadFiles.Add("GEAR_BEVEL_ST_G_AI_PT_PN");
            iBadFiles.Add("GEAR_BEVEL_ST_P_AI_PT_PN");
            iBadFiles.Add("GEAR_MITER_ST_AI_PT_PN");
            // Short entries like this still match by suffix. Any part ID whose upper-cased text
            // ends in KEY_SQUARE counts, for example "AI_KEY_SQUARE" or "XKEY_SQUARE", so a short
            // entry covers more IDs than the longer ones around it.
            iBadFiles.Add("KEY_SQUARE");
            iBadFiles.Add("AI_KEY_FLAT");
            iBadFiles.Add("AI_TYPE_O-RINGS_01");
            iBadFiles.Add("RING_EXT_NA1");
            iBadFiles.Add("RING_EXT_NA3");

            // A new group begins here. Entries are tested one by one, so where an entry sits has
            // no bearing on which IDs it catches.
            iBadFiles.Add("SHCSCREW_AM_BS_PN");
            iBadFiles.Add("SHSSCREW_AM_BS_PN");
            iBadFiles.Add("SBHCSCREW_AM_BS_PN");
            iBadFiles.Add("SCHCSCREW_AM_BS_PN");
            iBadFiles.Add("HHCSCREW_AM_BS_PN");
            iBadFiles.Add("HFSCREW_AM_BS_PN");
            iBadFiles.Add("HHFSCREW_AM_BS_PN");
            iBadFiles.Add("HHBOLT_AM_BS_PN");
            iBadFiles.Add("HHHBOLT_AM_BS_PN");
            iBadFiles.Add("HHHSCREW_AM_BS_PN");
            iBadFiles.Add("FHHSCREW_AM_BS_PN");
            // The spaces are part of the suffix: after upper-casing, an ID must end with exactly
            // this spaced text to match, and a version with underscores would not.
            iBadFiles.Add("AM_TYPE_INDENTED HEX FLANGE HEAD MACHINE SCREW1");
            iBadFiles.Add("SSCONESKT_AM_BS_PN");
            iBadFiles.Add("SSOVALSKT_AM_BS_PN");
            iBadFiles.Add("SSCUPSKT_AM_BS_PN");
            iBadFiles.Add("SSFLATSKT_AM_BS_PN");
            iBadFiles.Add("SSHDOGSKT_AM_BS_PN");
            iBadFiles.Add("HHMS_AM_BS_PN");
            iBadFiles.Add("HFMS_AM_BS_PN");
            iBadFiles.Add("PHMS_CR_AM_BS_PN");
            iBadFiles.Add("PHMS_SL_AM_BS_PN");
            iBadFiles.Add("OHMS_AM_BS_PN");
            iBadFiles.Add("FHM9_AM_BS_PN");
            iBadFiles.Add("PANHTS_AM_BS_PN");
            iBadFiles.Add("HEXWHTS_AM_BS_PN");
            iBadFiles.Add("HEXFTS_AM_BS_PN");
            iBadFiles.Add("FCKT_AM_BS_PN");
            iBadFiles.Add("OVALCKT_AM_BS_PN");
            iBadFiles.Add("STUD1_AM_BS_PN");
            iBadFiles.Add("STUD2_AM_BS_PN");
            iBadFiles.Add("STUD3_AM_BS_PN");
            iBadFiles.Add("HNUT_STYLE1_AM_NUTS_PN");
            iBadFiles.Add("HNUT_STYLE2_AM_NUTS_PN");
            iBadFiles.Add("HNUT_JAM_AM_NUTS_PN");
            iBadFiles.Add("HNUT_FLANGE_AM_NUTS_PN");
            iBadFiles.Add("HNUT_HEAVY_AM_NUTS_PN");
            iBadFiles.Add("HNUT_PTNUT_AM_NUTS_PN");
            iBadFiles.Add("HNUT_PTFNUT_AM_NUTS_PN");
            // Like the entry above, this one has spaces instead of underscores, and any ID that
            // ends with this text matches, whatever comes before it.
            iBadFiles.Add("EXTERNAL TOOTH LOCK WASHER");
            iBadFiles.Add("INTERNAL TOOTH LOCK WASHER");
            iBadFiles.Add("TPRB1_AM_BEARINGS_PN");
            iBadFiles.Add("GEAR_BEVEL_ST_G_AM_PT_PN");
            iBadFiles.Add("GEAR_BEVEL_ST_P_AM_PT_PN");
            iBadFiles.Add("GEAR_MITER_ST_AM_PT_PN");
            iBadFiles.Add("GEAR_SPUR_AM_PT_PN");
            iBadFiles.Add("GEAR_INT_SPUR_AM_PT_PN");
            iBadFiles.Add("GEAR_RACK_SPUR_RECT_AM_PT_PN");
            iBadFiles.Add("GEAR_HELICAL_L_AM_PT_PN");
            iBadFiles.Add("AM_TYPE_O-RINGS_01");


            // Entries in this group do not all share the same tokens. Each one is still an
            // independent suffix test against the upper-cased ID.
            iBadFiles.Add("FWB4320_BSI_WASHERS_PN");
            iBadFiles.Add("TAPER22339_ISO_PINS_PN");
            iBadFiles.Add("CLEVIS22340_ISO_PINS_PN");
            iBadFiles.Add("CLEVIS22341_ISO_PINS_PN");
            iBadFiles.Add("SPRING213337_ISO_PINS_PN");
            iBadFiles.Add("HNUT24032_BSI_NUTS_PN");
            iBadFiles.Add("HNUT24033_BSI_NUTS_PN");
            iBadFiles.Add("HNUT24034_BSI_NUTS_PN");
            iBadFiles.Add("HNUT24035_BSI_NUTS_PN");
            iBadFiles.Add("HNUT24036_BSI_NUTS_PN");
            iBadFiles.Add("HNUT4161_BSI_NUTS_PN");
            iBadFiles.Add("HNUT28675_BSI_NUTS_PN");
            iBadFiles.Add("HNUT28673_BSI_NUTS_PN");
            iBadFiles.Add("HNUT28674_BSI_NUTS_PN");
            iBadFiles.Add("SHCSCREW4762_BSI_BS_PN");
            iBadFiles.Add("SHSSCREW4168P9_BSI_BS_PN");
            iBadFiles.Add("SBHSCREW7380_BSI_BS_PN");
            iBadFiles.Add("SCHSCREW10642_BSI_BS_PN");
            iBadFiles.Add("HBOLT4016_BSI_BS_PN");
            iBadFiles.Add("HBOLT4017_BSI_BS_PN");
            iBadFiles.Add("HBOLT4018_BSI_BS_PN");
            iBadFiles.Add("HFLBOLT4162_BSI_BS_PN");
            iBadFiles.Add("HBOLT4014_BSI_BS_PN");
            iBadFiles.Add("HBOLT4015_BSI_BS_PN");
            iBadFiles.Add("SS4168P5_BSI_BS_PN");
            iBadFiles.Add("SS4168P2_BSI_BS_PN");
            iBadFiles.Add("SS4168P4_BSI_BS_PN");
            iBadFiles.Add("SS4168P3_BSI_BS_PN");
            iBadFiles.Add("SS27434_BSI_BS_PN");
            iBadFiles.Add("SS27436_BSI_BS_PN");
            iBadFiles.Add("SS42766_BSI_BS_PN");
            iBadFiles.Add("SS27435_BSI_BS_PN");
            iBadFiles.Add("CRHCRSCREW7047_BSI_BS_PN");
            iBadFiles.Add("PHCRSCREW7045_BSI_BS_PN");
            iBadFiles.Add("CFHCRSCREW7046_BSI_BS_PN");
            iBadFiles.Add("CSRHSCREW2010_BSI_BS_PN");
            iBadFiles.Add("SCHFSCREW2009_BSI_BS_PN");
            iBadFiles.Add("SLPHSCREW1580_BSI_BS_PN");
            iBadFiles.Add("SLCHSCREW1207_BSI_BS_PN");
            iBadFiles.Add("HBOLT8676_BSI_BS_PN");
            iBadFiles.Add("HBOLT8765_BSI_BS_PN");
            iBadFiles.Add("RBB_68_BSI_BEARINGS_PN");
            iBadFiles.Add("RBB2_68_BSI_BEARINGS_PN");
            iBadFiles.Add("ABB_68_BSI_BEARINGS_PN");
            iBadFiles.Add("RCR_BSI_BEARINGS_PN");
            iBadFiles.Add("RAD_CYL_ROLLER_BSI_BEARINGS_PN");
            iBadFiles.Add("4235P1_BSI_KEYS_RA");
            iBadFiles.Add("4235P1_BSI_KEYS_RB");
            iBadFiles.Add("4235P1_BSI_KEYS_RC");
            iBadFiles.Add("4235P1_BSI_KEYS_SA");
            iBadFiles.Add("4235P1_BSI_KEYS_SB");
            iBadFiles.Add("4235P1_BSI_KEYS_SC");
            iBadFiles.Add("4235P2_BSI_KEYS_WFULL");
            iBadFiles.Add("4235P2_BSI_KEYS_WFLAT");

            iBadFiles.Add("SHIM988_DIN_WASHERS_PN");
            iBadFiles.Add("CSW6908_DIN_WASHERS_PN");
            iBadFiles.Add("LWS6905_DIN_WASHERS_PN");
            iBadFiles.Add("CLEVIS22340_DIN_PINS_PN");
            iBadFiles.Add("CLEVIS22341_DIN_PINS_PN");
            iBadFiles.Add("CLEVIS1445_DIN_PINS_PN");
            iBadFiles.Add("GROOVE28740_DIN_PINS_PN");
            iBadFiles.Add("GROOVE28746_DIN_PINS_PN");
            iBadFiles.Add("GROOVE28747_DIN_PINS_PN");
            iBadFiles.Add("PARALLEL28733_DIN_PINS_PN");
            iBadFiles.Add("PARALLEL28735_DIN_PINS_PN");
            iBadFiles.Add("SPRING213337_DIN_PINS_PN");
            iBadFiles.Add("COIL28750_DIN_PINS_PN");
            iBadFiles.Add("TAPER22339_DIN_PINS_PN");
            iBadFiles.Add("TAPER28736_DIN_PINS_PN");
            iBadFiles.Add("TAPER28737_DIN_PINS_PN");
            iBadFiles.Add("HNUT24032_DIN_NUTS_PN");
            iBadFiles.Add("HNUT24033_DIN_NUTS_PN");
            iBadFiles.Add("HNUT24034_DIN_NUTS_PN");
            iBadFiles.Add("HNUT24035_DIN_NUTS_PN");
            iBadFiles.Add("HNUT24036_DIN_NUTS_PN");
            iBadFiles.Add("HNUT6923_DIN_NUTS_PN");
            iBadFiles.Add("HNUT6330_DIN_NUTS_PN");
            iBadFiles.Add("HNUT6331_DIN_NUTS_PN");
            iBadFiles.Add("HNUT28675_DIN_NUTS_PN");
            iBadFiles.Add("HNUT28673_DIN_NUTS_PN");
            iBadFiles.Add("HNUT28674_DIN_NUTS_PN");
            iBadFiles.Add("HNUTFINE6923_DIN_NUTS_PN");
            iBadFiles.Add("HNUT6915_DIN_NUTS_PN");
            iBadFiles.Add("SNUT557_DIN_NUTS_PN");
            iBadFiles.Add("SNUT562_DIN_NUTS_PN");
            iBadFiles.Add("PTNUT986_DIN_NUTS_PN");
            iBadFiles.Add("PTNUT1663_DIN_NUTS_PN");
            iBadFiles.Add("PTNUT1664_DIN_NUTS_PN");
            iBadFiles.Add("PTNUTS7040_DIN_NUTS_PN");
            iBadFiles.Add("PTNUT7719_DIN_NUTS_PN");
            iBadFiles.Add("PTNUTS7042_DIN_NUTS_PN");
            iBadFiles.Add("PTNUTS10511_DIN_NUTS_PN");
            iBadFiles.Add("PTNUT10512_DIN_NUTS_PN");
            iBadFiles.Add("PTNUT10513_DIN_NUTS_PN");
            iBadFiles.Add("PTNUT986_FINE_DIN_NUTS_PN");
            iBadFiles.Add("RNUT1804_DIN_NUTS_PN");
            iBadFiles.Add("RNUT546_DIN_NUTS_PN");
            iBadFiles.Add("RNUT547_DIN_NUTS_PN");
            iBadFiles.Add("RNUT548_DIN_NUTS_PN");
            iBadFiles.Add("WNUT315_DIN_NUTS_PN");
            iBadFiles.Add("HWNUT929_DIN_NUTS_PN");
            iBadFiles.Add("LENUT582_DIN_NUTS_PN");
            iBadFiles.Add("DCNUT1587_DIN_NUTS_PN");
            iBadFiles.Add("DCNUT1587_FINE_DIN_NUTS_PN");
            iBadFiles.Add("SHCSCREW912_DIN_BS_PN");
            iBadFiles.Add("SCHSCREW7991_DIN_BS_PN");
            iBadFiles.Add("SHCSCREWFINE912_DIN_BS_PN");
            iBadFiles.Add("SHCSCREW7984_DIN_BS_PN");
            iBadFiles.Add("SHCSCREW6912_DIN_BS_PN");
            iBadFiles.Add("SCHSCREW10642_DIN_BS_PN");
            iBadFiles.Add("SHCSCREW4762_DIN_BS_PN");
            iBadFiles.Add("HBOLT24018_DIN_BS_PN");
            iBadFiles.Add("HFLBOLT6921_DIN_BS_PN");
            iBadFiles.Add("HBOLT24014_DIN_BS_PN");
            iBadFiles.Add("HBOLT24016_DIN_BS_PN");
            iBadFiles.Add("HBOLT24017_DIN_BS_PN");
            iBadFiles.Add("HBOLT24015_DIN_BS_PN");
            iBadFiles.Add("HFBOLT7968_DIN_BS_PN");
            iBadFiles.Add("HSHFBOLT7999_DIN_BS_PN");
            iBadFiles.Add("HBOLT931P2_DIN_BS_PN");
            iBadFiles.Add("SS914_DIN_BS_PN");
            iBadFiles.Add("SS916_DIN_BS_PN");
            iBadFiles.Add("SS913_DIN_BS_PN");
            iBadFiles.Add("SS915_DIN_BS_PN");
            iBadFiles.Add("SS27434_DIN_BS_PN");
            iBadFiles.Add("SS27436_DIN_BS_PN");
            iBadFiles.Add("SS24766_DIN_BS_PN");
            iBadFiles.Add("SS27435_DIN_BS_PN");
            iBadFiles.Add("CRHCRSCREW7047_DIN_BS_PN");
            iBadFiles.Add("PHCRSCREW7045_DIN_BS_PN");
            iBadFiles.Add("CFHCRSCREW7046_DIN_BS_PN");
            iBadFiles.Add("PHCCSCREW967_DIN_BS_PN");
            iBadFiles.Add("CSRHSCREW2010_DIN_BS_PN");
            iBadFiles.Add("SCHFSCREW2009_DIN_BS_PN");
            iBadFiles.Add("SLPHSCREW1580_DIN_BS_PN");
            iBadFiles.Add("SLCHSCREW1207_DIN_BS_PN");
            iBadFiles.Add("SLPSSCREW923_DIN_BS_PN");
            iBadFiles.Add("SLCPSCREW404_DIN_BS_PN");
            iBadFiles.Add("SLCHSCREW7969_DIN_BS_PN");
            iBadFiles.Add("HSHHBOLT6914_DIN_BS_PN");
            iBadFiles.Add("HBOLTS7990_DIN_BS_PN");
            iBadFiles.Add("HFLBOLTFINE6921_DIN_BS_PN");
            iBadFiles.Add("HBOLT28676_DIN_BS_PN");
            iBadFiles.Add("HBOLT28765_DIN_BS_PN");
            iBadFiles.Add("HDLSCREW427_DIN_BS_PN");
            iBadFiles.Add("GRUBSCREW6332_DIN_BS_PN");
            iBadFiles.Add("EYEBOLT444_DIN_BS_PN");
            iBadFiles.Add("SS561_DIN_BS_PN");
            iBadFiles.Add("SS564_DIN_BS_PN");
            iBadFiles.Add("SSFINE561_DIN_BS_PN");
            iBadFiles.Add("SSFINE564_DIN_BS_PN");
            iBadFiles.Add("KTHBCREW464_DIN_BS_PN");
            iBadFiles.Add("KTTHBCREW653_DIN_BS_PN");
            iBadFiles.Add("EYEBOLT580_DIN_BS_PN");
            iBadFiles.Add("SQHDCBOLT478_DIN_BS_PN");
            iBadFiles.Add("SQHDDPBOLT479_DIN_BS_PN");
            iBadFiles.Add("SQHDOPBOLT480_DIN_BS_PN");
            iBadFiles.Add("HDLSCREW525_DIN_BS_PN");
            iBadFiles.Add("STUD_1D938_DIN_BS_PN");
            iBadFiles.Add("STUD_125D939_DIN_BS_PN");
            iBadFiles.Add("STUD_25D940_DIN_BS_PN");
            iBadFiles.Add("STUD_2D835_DIN_BS_PN");
            iBadFiles.Add("STUD_2DMFS949_1_DIN_BS_PN");
            iBadFiles.Add("STUD_25DMFS949_2_DIN_BS_PN");
            iBadFiles.Add("STUDDBL2509_DIN_BS_PN");
            iBadFiles.Add("STUDBOLT976_1_DIN_BS_PN");
            iBadFiles.Add("STUDBOLTMFS976_2_DIN_BS_PN");
            iBadFiles.Add("STUD_1DFINE938_DIN_BS_PN");
            iBadFiles.Add("STUD_125DFINE939_DIN_BS_PN");
            iBadFiles.Add("STUD_25DFINE940_DIN_BS_PN");
            iBadFiles.Add("STUD_2DFINE835_DIN_BS_PN");
            iBadFiles.Add("STUD_2DMFSFINE949_1_DIN_BS_PN");
            iBadFiles.Add("STUD_25DMFSFINE949_2_DIN_BS_PN");
            iBadFiles.Add("STUDBOLTFINE976_1_DIN_BS_PN");
            iBadFiles.Add("STUDBOLTMFSFINE976_2_DIN_BS_PN");
            iBadFiles.Add("STS1479_DIN_BS_PN");
            iBadFiles.Add("STS968_DIN_BS_PN");
            iBadFiles.Add("STS1482_DIN_BS_PN");
            iBadFiles.Add("STS1483_DIN_BS_PN");
            iBadFiles.Add("STS7050_DIN_BS_PN");
            iBadFiles.Add("STS7049_DIN_BS_PN");
            iBadFiles.Add("STS7051_DIN_BS_PN");
            iBadFiles.Add("STRUCTSTEEL_DIN_UCHANNEL_PN");
            iBadFiles.Add("CHAIN_8188_1_S_DIN_PT_PN");
            iBadFiles.Add("CHAIN_8188_1_D_DIN_PT_PN");
            iBadFiles.Add("CHAIN_8188_1_T_DIN_PT_PN");
            iBadFiles.Add("CHAIN_8187_1_S_DIN_PT_PN");
            iBadFiles.Add("CHAIN_8187_1_D_DIN_PT_PN");
            iBadFiles.Add("CHAIN_8187_1_T_DIN_PT_PN");
            iBadFiles.Add("CHAIN_8181_DIN_PT_PN");
            iBadFiles.Add("GEAR_BEVEL_ST_G_DIN_PT_PN");
            iBadFiles.Add("GEAR_BEVEL_ST_P_DIN_PT_PN");
            iBadFiles.Add("GEAR_MITER_ST_DIN_PT_PN");
            iBadFiles.Add("GEAR_SPUR_DIN_PT_PN");
            iBadFiles.Add("GEAR_INT_SPUR_DIN_PT_PN");
            iBadFiles.Add("GEAR_RACK_SPUR_RECT_DIN_PT_PN");
            iBadFiles.Add("GEAR_HELICAL_L_DIN_PT_PN");
            iBadFiles.Add("DIN_KEY_PARRALLEL");

            iBadFiles.Add("CLEVIS2340_ISO_PINS_PN");
            iBadFiles.Add("CLEVIS2341_ISO_PINS_PN");
            iBadFiles.Add("GROOVE8740_ISO_PINS_PN");
            iBadFiles.Add("GROOVE8746_ISO_PINS_PN");
            iBadFiles.Add("GROOVE8747_ISO_PINS_PN");
            iBadFiles.Add("PARALLEL8733_ISO_PINS_PN");
            iBadFiles.Add("PARALLEL8735_ISO_PINS_PN");
            iBadFiles.Add("SPRING13337_ISO_PINS_PN");
            iBadFiles.Add("COIL8750_ISO_PINS_PN");
            iBadFiles.Add("TAPER2339_ISO_PINS_PN");
            iBadFiles.Add("TAPER8737_ISO_PINS_PN");
            iBadFiles.Add("TAPER8736_ISO_PINS_PN");
            iBadFiles.Add("HNUT4032_ISO_NUTS_PN");
            iBadFiles.Add("HNUT4033_ISO_NUTS_PN");
            iBadFiles.Add("HNUT4034_ISO_NUTS_PN");
            iBadFiles.Add("HNUT4035_ISO_NUTS_PN");
            iBadFiles.Add("HNUT4036_ISO_NUTS_PN");
            iBadFiles.Add("HNUT4161_ISO_NUTS_PN");
            iBadFiles.Add("HNUT8675_ISO_NUTS_PN");
            iBadFiles.Add("HNUT8673_ISO_NUTS_PN");
            iBadFiles.Add("HNUT8674_ISO_NUTS_PN");
            iBadFiles.Add("HNUT4775_ISO_NUTS_PN");
            iBadFiles.Add("HNUT7413_ISO_NUTS_PN");
            iBadFiles.Add("HNUT7414_ISO_NUTS_PN");
            iBadFiles.Add("HNUT7417_ISO_NUTS_PN");
            iBadFiles.Add("PTNUT7042_ISO_NUTS_PN");
            iBadFiles.Add("PTNUT7043_ISO_NUTS_PN");
            iBadFiles.Add("PTNUT7044_ISO_NUTS_PN");
            iBadFiles.Add("PTNUT7719_ISO_NUTS_PN");
            iBadFiles.Add("PTNUT7720_ISO_NUTS_PN");
            iBadFiles.Add("PTNUTS7040_ISO_NUTS_PN");
            iBadFiles.Add("PTNUTS7041_ISO_NUTS_PN");
            iBadFiles.Add("PTNUTS10511_ISO_NUTS_PN");
            iBadFiles.Add("PTNUT12125_ISO_NUTS_PN");
            iBadFiles.Add("PTNUT12126_ISO_NUTS_PN");
            iBadFiles.Add("PTNUT10512_ISO_NUTS_PN");
            iBadFiles.Add("PTNUT10513_ISO_NUTS_PN");
            iBadFiles.Add("SHCSCREW4762_ISO_BS_PN");
            iBadFiles.Add("SHSSCREW7379_ISO_BS_PN");
            iBadFiles.Add("SBHSCREW7380_ISO_BS_PN");
            iBadFiles.Add("SCHSCREW10642_ISO_BS_PN");
            iBadFiles.Add("HBOLT4016_ISO_BS_PN");
            iBadFiles.Add("HBOLT4017_ISO_BS_PN");
            iBadFiles.Add("HBOLT4018_ISO_BS_PN");
            iBadFiles.Add("HFLBOLT4162_ISO_BS_PN");
            iBadFiles.Add("HBOLT4014_ISO_BS_PN");
            iBadFiles.Add("HBOLT4015_ISO_BS_PN");
            iBadFiles.Add("HCSC14580_ISO_BS_PN");
            iBadFiles.Add("HSPH14583_ISO_BS_PN");
            iBadFiles.Add("SS4029_ISO_BS_PN");
            iBadFiles.Add("SS4026_ISO_BS_PN");
            iBadFiles.Add("SS4028_ISO_BS_PN");
            iBadFiles.Add("SS4027_ISO_BS_PN");
            iBadFiles.Add("SS7434_ISO_BS_PN");
            iBadFiles.Add("SS7436_ISO_BS_PN");
            iBadFiles.Add("SS4766_ISO_BS_PN");
            iBadFiles.Add("SS7435_ISO_BS_PN");
            iBadFiles.Add("CRHCRSCREW7047_ISO_BS_PN");
            iBadFiles.Add("PHCRSCREW7045_ISO_BS_PN");
            iBadFiles.Add("CFHCRSCREW7046_ISO_BS_PN");
            iBadFiles.Add("CSRHSCREW2010_ISO_BS_PN");
            iBadFiles.Add("SCHFSCREW2009_ISO_BS_PN");
            iBadFiles.Add("SLPHSCREW1580_ISO_BS_PN");
            iBadFiles.Add("SLCHSCREW1207_ISO_BS_PN");
            iBadFiles.Add("HSRTLBOLT7411_ISO_BS_PN");
            iBadFiles.Add("HSSTLBOLT7412_ISO_BS_PN");
            iBadFiles.Add("HBOLT8676_ISO_BS_PN");
            iBadFiles.Add("HBOLT8765_ISO_BS_PN");
            iBadFiles.Add("SQNECKBOLT8677_BS_PN");
            iBadFiles.Add("SQNECKBOLT8678_BS_PN");
            iBadFiles.Add("HSPHTS14585_ISO_BS_PN");
            iBadFiles.Add("RBB_68_ISO_BEARINGS_PN");
            iBadFiles.Add("ABB_68_ISO_BEARINGS_PN");
            iBadFiles.Add("RBB2_68_ISO_BEARINGS_PN");
            iBadFiles.Add("RCR_ISO_BEARINGS_PN");
            iBadFiles.Add("RAD_CYL_ROLLER_ISO_BEARINGS_PN");
            iBadFiles.Add("CHAIN_1275_C_DIN_PT_PN");
            iBadFiles.Add("CHAIN_606_D_DIN_PT_PN");
            iBadFiles.Add("CHAIN_606_S_DIN_PT_PN");
            iBadFiles.Add("CHAIN_606_T_DIN_PT_PN");
            iBadFiles.Add("CHAIN_1275_R_DIN_PT_PN");
            iBadFiles.Add("GEAR_INT_SPUR_ISO_PT_PN");
            iBadFiles.Add("GEAR_RACK_SPUR_RECT_ISO_PT_PN");
            iBadFiles.Add("GEAR_HELICAL_L_ISO_PT_PN");
            iBadFiles.Add("GEAR_BEVEL_ST_G_ISO_PT_PN");
            iBadFiles.Add("GEAR_BEVEL_ST_P_ISO_PT_PN");
            iBadFiles.Add("GEAR_MITER_ST_ISO_PT_PN");
            iBadFiles.Add("GEAR_SPUR_ISO_PT_PN");
            iBadFiles.Add("ISO_KEY_WOODRUFF");

            iBadFiles.Add("P300SCN_NUTS_PMI_PN");
            iBadFiles.Add("PSCAN_NUTS_PMI_PN");
            iBadFiles.Add("PNLSN_NUTS_PMI_PN");
            iBadFiles.Add("PSCN_NUTS_PMI_PN");
            iBadFiles.Add("PSSDCN_NUTS_PMI_PN");
            iBadFiles.Add("PWELDN_NUTS_PMI_PN");
            iBadFiles.Add("PCHBF_FASTENERS_PMI_PN");
            iBadFiles.Add("PSCSSFF_FASTENERS_PMI_PN");
            iBadFiles.Add("PRASF_FASTENERS_PMI_PN");
            iBadFiles.Add("PFLOATF_FASTENERS_PMI_PN");
            iBadFiles.Add("PMINF_FASTENERS_PMI_PN");
            iBadFiles.Add("PHEXF_FASTENERS_PMI_PN");
            iBadFiles.Add("PSCSLF_FASTENERS_PMI_PN");
            iBadFiles.Add("PSLSN_NUTS_PMI_PN");
            iBadFiles.Add("PSTDCN_NUTS_PMI_PN");
            iBadFiles.Add("PBHSO_STANDOFFS_PMI_PN");
            iBadFiles.Add("PCHSO_STANDOFFS_PMI_PN");
            iBadFiles.Add("PTSSO_STANDOFFS_PMI_PN");
            iBadFiles.Add("PTHSO_STANDOFFS_PMI_PN");
            iBadFiles.Add("PCHS_STUDS_PMI_PN");
            iBadFiles.Add("PSCFS_STUDS_PMI_PN");
            iBadFiles.Add("PSCHSS_STUDS_PMI_PN");
            iBadFiles.Add("PSCHSEHS_STUDS_PMI_PN");
            iBadFiles.Add("PSCFLDS_STUDS_PMI_PN");
            iBadFiles.Add("PSCNFS_STUDS_PMI_PN");
            iBadFiles.Add("PSCFDPS_STUDS_PMI_PN");
            iBadFiles.Add("PSCHSDPS_STUDS_PMI_PN");
            iBadFiles.Add("PSCHSEHDPS_STUDS_PMI_PN");
            iBadFiles.Add("PFUSP_PINSS_PMI_PN");
            iBadFiles.Add("PFUSCPP_PINSS_PMI_PN");

            iBadFiles.Add("PSSDCN_NUTS_PMM_PN");
            iBadFiles.Add("PWELDN_NUTS_PMM_PN");
            iBadFiles.Add("P300SCN_NUTS_PMM_PN");
            iBadFiles.Add("PSCAN_NUTS_PMM_PN");
            iBadFiles.Add("PNLSN_NUTS_PMM_PN");
            iBadFiles.Add("PSCN_NUTS_PMM_PN");
            iBadFiles.Add("PCHBF_FASTENERS_PMM_PN");
            iBadFiles.Add("PSCSSFF_FASTENERS_PMM_PN");
            iBadFiles.Add("PRASF_FASTENERS_PMM_PN");
            iBadFiles.Add("PFLOATF_FASTENERS_PMM_PN");
            iBadFiles.Add("PMINF_FASTENERS_PMM_PN");
            iBadFiles.Add("PHEXF_FASTENERS_PMM_PN");
            iBadFiles.Add("PSCSLF_FASTENERS_PMM_PN");
            iBadFiles.Add("PSTDCN_NUTS_PMM_PN");
            iBadFiles.Add("PSLSN_NUTS_PMM_PN");
            iBadFiles.Add("PBHSO_STANDOFFS_PMM_PN");
            iBadFiles.Add("PCHSO_STANDOFFS_PMM_PN");
            iBadFiles.Add("PTSSO_STANDOFFS_PMM_PN");
            iBadFiles.Add("PTHSO_STANDOFFS_PMM_PN");
            iBadFiles.Add("PCHS_STUDS_PMM_PN");
            iBadFiles.Add("PSCFS_STUDS_PMM_PN");
            iBadFiles.Add("PSCHSS_STUDS_PMM_PN");
            iBadFiles.Add("PSCHSEHS_STUDS_PMM_PN");
            iBadFiles.Add("PSCFLDS_STUDS_PMM_PN");
            iBadFiles.Add("PSCNFS_STUDS_PMM_PN");
            iBadFiles.Add("PSCFDPS_STUDS_PMM_PN");
            iBadFiles.Add("PSCHSDPS_STUDS_PMM_PN");
            iBadFiles.Add("PSCHSEHDPS_STUDS_PMM_PN");

            iBadFiles.Add("ERING_5133_WTI_RR_PN");
            iBadFiles.Add("RBB_68_JIS_BEARINGS_PN");
            iBadFiles.Add("RAD_CYL_ROLLER_JIS_BEARINGS_PN");
            iBadFiles.Add("CBHSCREW1111A5_JIS_BS_PN");
            iBadFiles.Add("CFHCRSCREW1111P2_JIS_BS_PN");
            iBadFiles.Add("CRHCRSCREW1111P4_JIS_BS_PN");
            iBadFiles.Add("CTHSCREW1111A4_JIS_BS_PN");
            iBadFiles.Add("PHCRSCREW1111P1_JIS_BS_PN");
            iBadFiles.Add("HBOLT1180P3_JIS_BS_PN");
            iBadFiles.Add("HBOLT1180P4_JIS_BS_PN");
            iBadFiles.Add("HBOLT1180P5_JIS_BS_PN");
            iBadFiles.Add("HBOLT1180P6_JIS_BS_PN");
            iBadFiles.Add("HBOLT1180P7_JIS_BS_PN");
            iBadFiles.Add("HBOLT1180P8_JIS_BS_PN");
            iBadFiles.Add("HFLBOLT1189P1_JIS_BS_PN");
            iBadFiles.Add("HFLBOLT1189P2_JIS_BS_PN");
            iBadFiles.Add("HBOLT1180P3_FINE_JIS_BS_PN");
            iBadFiles.Add("HBOLT1180P4_FINE_JIS_BS_PN");
            iBadFiles.Add("HBOLT1180P5_FINE_JIS_BS_PN");
            iBadFiles.Add("HBOLT1180P6_FINE_JIS_BS_PN");
            iBadFiles.Add("HFLBOLT1189P1_FINE_JIS_BS_PN");
            iBadFiles.Add("HFLBOLT1189P2_FINE_JIS_BS_PN");
            iBadFiles.Add("SBHSCREW1174_JIS_BS_PN");
            iBadFiles.Add("SHCSCREW1176_JIS_BS_PN");
            iBadFiles.Add("SHSSCREW1175_JIS_BS_PN");
            iBadFiles.Add("CSRHSCREW1101P4_JIS_BS_PN");
            iBadFiles.Add("SBHSCREW1101A5_JIS_BS_PN");
            iBadFiles.Add("SCHFSCREW1101P3_JIS_BS_PN");
            iBadFiles.Add("SFHSCREW1101A8_JIS_BS_PN");
            iBadFiles.Add("SLCHSCREW1101P1_JIS_BS_PN");
            iBadFiles.Add("SLPHSCREW1101P2_JIS_BS_PN");
            iBadFiles.Add("STHSCREW1101A4_JIS_BS_PN");
            iBadFiles.Add("SHBOLT1182P1_JIS_BS_PN");
            iBadFiles.Add("SHBOLT1182P2_JIS_BS_PN");
            iBadFiles.Add("SHBOLT1182P3_JIS_BS_PN");
            iBadFiles.Add("SHBOLT1182P4_JIS_BS_PN");
            iBadFiles.Add("SSS1117P1_JIS_BS_PN");
            iBadFiles.Add("SSS1117P2_JIS_BS_PN");
            iBadFiles.Add("SSS1117P3_JIS_BS_PN");
            iBadFiles.Add("SSS1117P5_JIS_BS_PN");
            iBadFiles.Add("SSS1117P4_JIS_BS_PN");
            iBadFiles.Add("HSS1177P1_JIS_BS_PN");
            iBadFiles.Add("HSS1177P2_JIS_BS_PN");
            iBadFiles.Add("HSS1177P3_JIS_BS_PN");
            iBadFiles.Add("HSS1177P4_JIS_BS_PN");
            iBadFiles.Add("HSS1177P5_JIS_BS_PN");
            iBadFiles.Add("JIS_EYEBOLT");
            iBadFiles.Add("STUDS1173_JIS_BS_PN");
            iBadFiles.Add("HNUT1181P34_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1184P56_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181P7_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1184P89_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1184P10_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A1C1_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A1C2_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A1C3_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A1C4_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A2C1_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A2C2_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A2C3_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A2C4_JIS_NUTS_PN");
            iBadFiles.Add("HFNUT1190_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181P34__FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181P56__FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1184P89_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A1C1_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A1C2_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A1C3_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A1C4_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A2C1_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A2C2_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A2C3_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1181A2C4_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HFNUT1190_FINE_JIS_NUTS_PN");
            iBadFiles.Add("SNUT1163_JIS_NUTS_PN");
            iBadFiles.Add("DCNUT1183_1_REG_JIS_NUTS_PN");
            iBadFiles.Add("DCNUT1183_1_SMALL_JIS_NUTS_PN");
            iBadFiles.Add("DCNUT1183_2_REG_JIS_NUTS_PN");
            iBadFiles.Add("DCNUT1183_2_SMALL_JIS_NUTS_PN");
            iBadFiles.Add("DCNUT1183_3_REG_JIS_NUTS_PN");
            iBadFiles.Add("DCNUT1183_3_SMALL_JIS_NUTS_PN");
            iBadFiles.Add("DCNUT1183_1_REG_FINE_JIS_NUTS_PN");
            iBadFiles.Add("DCNUT1183_1_SMALL_FINE_JIS_NUTS_PN");
            iBadFiles.Add("DCNUT1183_2_REG_FINE_JIS_NUTS_PN");
            iBadFiles.Add("DCNUT1183_2_SMALL_FINE_JIS_NUTS_PN");
            iBadFiles.Add("DCNUT1183_3_REG_FINE_JIS_NUTS_PN");
            iBadFiles.Add("DCNUT1183_3_SMALL_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C3_LOW_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C3_HIGH_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C1_HIGH_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C1_LOW_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C1_LOW_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C3_LOW_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C3_HIGH_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C1_HIGH_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C1_HIGH_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C3_HIGH_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C1_LOW_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C1_LOW_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C1_HIGH_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C3_LOW_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C3_HIGH_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C3_LOW_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C2_HIGH_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C2_LOW_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C4_HIGH_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C4_LOW_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C4_LOW_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C4_HIGH_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C2_LOW_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C2_HIGH_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C2_HIGH_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C2_LOW_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C4_HIGH_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C2_HIGH_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C2_LOW_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C4_HIGH_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P2C4_LOW_FINE_JIS_NUTS_PN");
            iBadFiles.Add("HNUT1170P1C4_LOW_FINE_JIS_NUTS_PN");
            iBadFiles.Add("PARALLEL_1_1359_JIS_PINS_PN");
            iBadFiles.Add("PARALLEL_2A_1359_JIS_PINS_PN");
            iBadFiles.Add("PARALLEL_2B_1359_JIS_PINS_PN");
            iBadFiles.Add("TAPER1352P1_JIS_PINS_PN");
            iBadFiles.Add("TAPER1353P1_JIS_PINS_PN");
            iBadFiles.Add("TAPER1358P1_JIS_PINS_PN");
            iBadFiles.Add("TAPER1358P2_JIS_PINS_PN");
            iBadFiles.Add("CHAIN_ROLLER_S_JIS_PT_PN");
            iBadFiles.Add("CHAIN_ROLLER_U_JIS_PT_PN");
            iBadFiles.Add("GEAR_BEVEL_ST_G_JIS_PT_PN");
            iBadFiles.Add("GEAR_BEVEL_ST_P_JIS_PT_PN");
            iBadFiles.Add("GEAR_MITER_ST_JIS_PT_PN");
            iBadFiles.Add("GEAR_SPUR_JIS_PT_PN");
            iBadFiles.Add("GEAR_INT_SPUR_JIS_PT_PN");
            iBadFiles.Add("GEAR_RACK_SPUR_RECT_JIS_PT_PN");
            iBadFiles.Add("GEAR_HELICAL_L_JIS_PT_PN");
            iBadFiles.Add("JIS_KEY_WOODRUFF");
            iBadFiles.Add("JIS_KEY_PARALLEL");

            iBadFiles.Add("TPRB5_SKF_BEARINGS_PN");
            iBadFiles.Add("GB_NUT_TYPE01");
            iBadFiles.Add("GB_NUT_TYPE02");
            iBadFiles.Add("GB_NUT_TYPE03");
            iBadFiles.Add("GB_NUT_TYPE05");
            iBadFiles.Add("GB_NUT_TYPE07");
            iBadFiles.Add("GB_NUT_TYPE08");
            iBadFiles.Add("GB_NUT_TYPE09");
            iBadFiles.Add("GB_NUT_TYPE10");
            iBadFiles.Add("GB_NUT_TYPE11");
            iBadFiles.Add("GB_NUT_TYPE54");
            iBadFiles.Add("GB_NUT_TYPE15");
            iBadFiles.Add("GB_NUT_TYPE14");
            iBadFiles.Add("GB_NUT_TYPE16");
            iBadFiles.Add("GB_NUT_TYPE17");
            iBadFiles.Add("GB_NUT_TYPE55");
            iBadFiles.Add("GB_NUT_TYPE21");
            iBadFiles.Add("GB_NUT_TYPE22");
            iBadFiles.Add("GB_NUT_TYPE23");
            iBadFiles.Add("GB_NUT_TYPE29");
            iBadFiles.Add("GB_NUT_TYPE06");
            iBadFiles.Add("GB_NUT_TYPE13");
            iBadFiles.Add("GB_NUT_TYPE35");
            iBadFiles.Add("GB_NUT_TYPE82");
            iBadFiles.Add("GB_NUT_TYPE32");
            iBadFiles.Add("GB_NUT_TYPE36");
            iBadFiles.Add("GB_NUT_TYPE37");
            iBadFiles.Add("GB_NUT_TYPE46");
            iBadFiles.Add("GB_NUT_TYPE31");
            iBadFiles.Add("GB_NUT_TYPE47");
            iBadFiles.Add("GB_NUT_TYPE48");
            iBadFiles.Add("GB_NUT_TYPE49");
            iBadFiles.Add("GB_NUT_TYPE50");
            iBadFiles.Add("GB_NUT_TYPE34");
            iBadFiles.Add("GB_NUT_TYPE33");
            iBadFiles.Add("GB_NUT_TYPE51");
            iBadFiles.Add("GB_NUT_TYPE38");
            iBadFiles.Add("GB_NUT_TYPE39");
            iBadFiles.Add("GB_NUT_TYPE40");
            iBadFiles.Add("GB_NUT_TYPE41");
            iBadFiles.Add("GB_NUT_TYPE43");
            iBadFiles.Add("GB_NUT_TYPE44");
            iBadFiles.Add("GB_NUT_TYPE45");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_17");
            iBadFiles.Add("GB_BLOTS_ROUND_TYPE_01");
            iBadFiles.Add("GB_BLOTS_ROUND_TYPE_02");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_03");
            iBadFiles.Add("GB_BLOTS_ROUND_TYPE_05");
            iBadFiles.Add("GB_BLOTS_ROUND_TYPE_03");
            iBadFiles.Add("GB_BLOTS_ROUND_TYPE_04");
            iBadFiles.Add("GB_BLOTS_SQUARE_TYPE_03");
            iBadFiles.Add("GB_BLOTS_SQUARE_TYPE_02");
            iBadFiles.Add("GB_BLOTS_SQUARE_TYPE_01");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_04");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_05");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_01");
            iBadFiles.Add("GB_BLOTS_STUDS_TYPE_06");
            iBadFiles.Add("GB_BLOTS_STUDS_TYPE_03");
            iBadFiles.Add("GB_BLOTS_STUDS_TYPE_04");
            iBadFiles.Add("GB_BLOTS_STUDS_TYPE_05");
            iBadFiles.Add("GB_BLOTS_STUDS_TYPE_01");
            iBadFiles.Add("GB_BLOTS_STUDS_TYPE_11");
            iBadFiles.Add("GB_BLOTS_STUDS_TYPE_08");
            iBadFiles.Add("GB_BLOTS_STUDS_TYPE_09");
            iBadFiles.Add("GB_BLOTS_STUDS_TYPE_10");
            iBadFiles.Add("GB_BLOTS_STUDS_TYPE_02");
            iBadFiles.Add("GB_BLOTS_STUDS_TYPE_07");
            iBadFiles.Add("GB_BLOTS_SQUARE_TYPE_06");
            iBadFiles.Add("GB_BLOTS_SQUARE_TYPE_04");
            iBadFiles.Add("GB_SCREWS_TYPE08");
            iBadFiles.Add("GB_SCREWS_TYPE04");
            iBadFiles.Add("GB_SCREWS_TYPE05");
            iBadFiles.Add("GB_SCREWS_TYPE06");
            iBadFiles.Add("GB_SCREWS_TYPE07");
            iBadFiles.Add("GB_SCREWS_TYPE20");
            iBadFiles.Add("GB_SCREWS_TYPE21");
            iBadFiles.Add("GB_SCREWS_TYPE22");
            iBadFiles.Add("GB_SCREWS_TYPE23");
            iBadFiles.Add("GB_SCREWS_TYPE25");
            iBadFiles.Add("GB_SCREWS_TYPE26");
            iBadFiles.Add("GB_SCREWS_TYPE29");
            iBadFiles.Add("GB_SCREWS_TYPE40");
            iBadFiles.Add("GB_SCREWS_TYPE41");
            iBadFiles.Add("GB_SCREWS_TYPE42");
            iBadFiles.Add("GB_SCREWS_TYPE43");
            iBadFiles.Add("GB_SCREWS_TYPE44");
            iBadFiles.Add("GB_SCREWS_TYPE45");
            iBadFiles.Add("GB_SCREWS_TYPE46");
            iBadFiles.Add("GB_SCREWS_TYPE47");
            iBadFiles.Add("GB_SCREWS_TYPE48");
            iBadFiles.Add("GB_SCREWS_TYPE66");
            iBadFiles.Add("GB_SCREWS_TYPE68");
            iBadFiles.Add("GB_SCREWS_TYPE70");
            iBadFiles.Add("GB_SCREWS_TYPE71");
            iBadFiles.Add("GB_SCREWS_TYPE73");
            iBadFiles.Add("GB_SCREWS_TYPE74");
            iBadFiles.Add("GB_SCREWS_TYPE82");
            iBadFiles.Add("GB_SCREWS_TYPE84");
            iBadFiles.Add("GB_SCREWS_TYPE76");
            iBadFiles.Add("GB_SCREWS_TYPE77");
            iBadFiles.Add("GB_SCREWS_TYPE10");
            iBadFiles.Add("GB_SCREWS_TYPE11");
            iBadFiles.Add("GB_SCREWS_TYPE12");
            iBadFiles.Add("GB_SCREWS_TYPE13");
            iBadFiles.Add("GB_SCREWS_TYPE14");
            iBadFiles.Add("GB_SCREWS_TYPE15");
            iBadFiles.Add("GB_SCREWS_TYPE16");
            iBadFiles.Add("GB_SCREWS_TYPE17");
            iBadFiles.Add("GB_SCREWS_TYPE18");
            iBadFiles.Add("GB_SCREWS_TYPE36");
            iBadFiles.Add("GB_SCREWS_TYPE37");
            iBadFiles.Add("GB_SCREWS_TYPE38");
            iBadFiles.Add("GB_SCREWS_TYPE39");
            iBadFiles.Add("GB_SCREWS_TYPE24");
            iBadFiles.Add("GB_SCREWS_TYPE28");
            iBadFiles.Add("GB_SCREWS_TYPE32");
            iBadFiles.Add("GB_SCREWS_TYPE33");
            iBadFiles.Add("GB_SCREWS_TYPE34");
            iBadFiles.Add("GB_SCREWS_TYPE35");
            iBadFiles.Add("GB_SCREWS_TYPE49");
            iBadFiles.Add("GB_SCREWS_TYPE50");
            iBadFiles.Add("GB_SCREWS_TYPE51");
            iBadFiles.Add("GB_SCREWS_TYPE53");
            iBadFiles.Add("GB_SCREWS_TYPE54");
            iBadFiles.Add("GB_SCREWS_TYPE55");
            iBadFiles.Add("GB_SCREWS_TYPE09");
            iBadFiles.Add("GB_SCREWS_TYPE01");
            iBadFiles.Add("GB_SCREWS_TYPE02");
            iBadFiles.Add("GB_SCREWS_TYPE03");
            iBadFiles.Add("GB_SCREWS_TYPE19");
            iBadFiles.Add("GB_SCREWS_TYPE27");
            iBadFiles.Add("GB_SCREWS_TYPE30");
            iBadFiles.Add("GB_SCREWS_TYPE31");
            iBadFiles.Add("GB_SCREWS_TYPE52");
            iBadFiles.Add("GB_SCREWS_TYPE81");
            iBadFiles.Add("GB_SCREWS_TYPE56");
            iBadFiles.Add("GB_SCREWS_TYPE57");
            iBadFiles.Add("GB_SCREWS_TYPE58");
            iBadFiles.Add("GB_SCREWS_TYPE59");
            iBadFiles.Add("GB_SCREWS_TYPE60");
            iBadFiles.Add("GB_SCREWS_TYPE61");
            iBadFiles.Add("GB_SCREWS_TYPE62");
            iBadFiles.Add("GB_BLOTS_HEXAGON_TYPE_08");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_13");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_16");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_14");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_11");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_15");
            iBadFiles.Add("GB_BLOTS_HEXAGON_TYPE_06");
            iBadFiles.Add("GB_BLOTS_HEXAGON_TYPE_05");
            iBadFiles.Add("GB_BLOTS_HEXAGON_TYPE_07");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_10");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_09");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_06");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_02");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_07");
            iBadFiles.Add("GB_BLOTS_HEXAGON_TYPE_03");
            iBadFiles.Add("GB_BLOTS_HEXAGON_TYPE_01");
            iBadFiles.Add("GB_FASTENER_BOLTS_TYPE_08");
            iBadFiles.Add("GB_BLOTS_HEXAGON_TYPE_04");
            iBadFiles.Add("GB_BLOTS_HEXAGON_TYPE_02");
            iBadFiles.Add("GB_WASHER_TYPE_33");
            iBadFiles.Add("GB_WASHER_TYPE_05");
            iBadFiles.Add("GB_WASHER_TYPE_07");
            iBadFiles.Add("GB_WASHER_TYPE_04");
            iBadFiles.Add("GB_WASHER_TYPE_06");
            iBadFiles.Add("GB_WASHER_TYPE_01");
            iBadFiles.Add("GB_WASHER_TYPE_02");
            iBadFiles.Add("GB_WASHER_TYPE_38");
            iBadFiles.Add("GB_PINS_TYPE01");
            iBadFiles.Add("GB_PINS_TYPE02");
            iBadFiles.Add("GB_PINS_TYPE29");
            iBadFiles.Add("GB_PINS_TYPE04");
            iBadFiles.Add("GB_PINS_TYPE05");
            iBadFiles.Add("GB_PINS_TYPE26");
            iBadFiles.Add("GB_PINS_TYPE11");
            iBadFiles.Add("GB_PINS_TYPE20");
            iBadFiles.Add("GB_PINS_TYPE22");
            iBadFiles.Add("GB_PINS_TYPE13");
            iBadFiles.Add("GB_PINS_TYPE15");
            iBadFiles.Add("GB_RIVET_TYPE02");
            iBadFiles.Add("GB_RIVET_TYPE01");
            iBadFiles.Add("GB_RIVET_TYPE17");
            iBadFiles.Add("GB_RIVET_TYPE16");
            iBadFiles.Add("GB_RIVET_TYPE23");
            iBadFiles.Add("GB_RIVET_TYPE32");
            iBadFiles.Add("GB_STRUCTURAL_TYPE05");
            iBadFiles.Add("GB_BEARINGS_TYPE02");
            iBadFiles.Add("GB_BEARINGS_TYPE05");
            iBadFiles.Add("GB_BEARINGS_TYPE07");
            iBadFiles.Add("GB_BEARINGS_TYPE01");
            iBadFiles.Add("GB_BEARINGS_TYPE09");
            iBadFiles.Add("GB_BEARINGS_TYPE16");
            iBadFiles.Add("GEAR_INT_SPUR_GB_PT_PN");
            iBadFiles.Add("GEAR_RACK_SPUR_RECT_GB_PT_PN");
            iBadFiles.Add("GEAR_HELICAL_L_GB_PT_PN");
            iBadFiles.Add("GEAR_BEVEL_ST_G_GB_PT_PN");
            iBadFiles.Add("GEAR_BEVEL_ST_P_GB_PT_PN");
            iBadFiles.Add("GEAR_MITER_ST_GB_PT_PN");
            iBadFiles.Add("GEAR_SPUR_GB_PT_PN");

            iBadFiles.Add("FLAT_MIL_WASHERS_PN");
            iBadFiles.Add("SPRING_MIL_WASHERS_PN");
            iBadFiles.Add("TOOTHED_MIL_WASHERS_PN");
            iBadFiles.Add("SP_MIL_PINS_PN");
            iBadFiles.Add("CRSA_MIL_BS_PN");
            iBadFiles.Add("CRSB_MIL_BS_PN");
            iBadFiles.Add("FHS_MIL_BS_PN");
            iBadFiles.Add("PH_MIL_BS_PN");
            iBadFiles.Add("HHC_MIL_BS_PN");
            iBadFiles.Add("SHCA_MIL_BS_PN");
            iBadFiles.Add("SHCB_MIL_BS_PN");
            iBadFiles.Add("HS_MIL_BS_PN");
            iBadFiles.Add("HNA_MIL_NUTS_PN");
            iBadFiles.Add("HNB_MIL_NUTS_PN");
            iBadFiles.Add("HNC_MIL_NUTS_PN");
            iBadFiles.Add("HND_MIL_NUTS_PN");

            iBadFiles.Add("KS_PINS_SSP_PN");
            iBadFiles.Add("KS_PINS_SP_PN");
            iBadFiles.Add("KS_PINS_STP_PN");
            iBadFiles.Add("KS_NUTS_SQUARE_PN");
            iBadFiles.Add("KS_NUTS_SCNUTC1_PN");
            iBadFiles.Add("KS_NUTS_SCNUTC2_PN");
            iBadFiles.Add("KS_NUTS_SCNUTC3_PN");
            iBadFiles.Add("KS_NUTS_SCNUTC4_PN");
            iBadFiles.Add("KS_NUTS_DCAPNUT_PN");
            iBadFiles.Add("KS_NUTS_SDCAPNUT_PN");
            iBadFiles.Add("KS_NUTS_FLANGENUT_PN");
            iBadFiles.Add("KS_NUTS_NYLON1_PN");
            iBadFiles.Add("KS_NUTS_NYLON2_PN");
            iBadFiles.Add("KS_NUTS_HNUT4032_PN");
            iBadFiles.Add("KS_NUTS_HNUT4033_PN");
            iBadFiles.Add("KS_NUTS_HNUT4034_PN");
            iBadFiles.Add("KS_NUTS_HNUT4035_PN");
            iBadFiles.Add("KS_NUTS_HNUT4036_PN");
            iBadFiles.Add("KS_NUTS_TNUT_PN");
            iBadFiles.Add("KS_NUTS_WINGNUTC2_PN");
            iBadFiles.Add("KS_NUTS_WINGNUTC3_PN");
            iBadFiles.Add("KS_NUTS_WINGNUTC4_PN");
            iBadFiles.Add("KS_NUTS_EYENUT_PN");
            iBadFiles.Add("KS_NUTS_WINGNUTC1_PN");
            iBadFiles.Add("KS_BS_HBOLT1002C_PN");
            iBadFiles.Add("KS_BS_HBOLT1002A_PN");
            iBadFiles.Add("KS_BS_EDBOLT1002B_PN");
            iBadFiles.Add("KS_BS_HBOLT1002B_PN");
            iBadFiles.Add("KS_BS_SHBOLT_PN");
            iBadFiles.Add("KS_BS_LSHBOLT_PN");
            iBadFiles.Add("KS_BS_SHSCREW_PN");
            iBadFiles.Add("KS_BS_FHBOLT_PN");
            iBadFiles.Add("KS_BS_FHKEYBOLT_PN");
            iBadFiles.Add("KS_BS_TBOLT_PN");
            iBadFiles.Add("KS_BS_EYEBOLT_PN");
            iBadFiles.Add("KS_BS_WBOLT1_PN");
            iBadFiles.Add("KS_BS_WBOLT2_PN");
            iBadFiles.Add("KS_BS_WBOLT3_PN");
            iBadFiles.Add("KS_BS_MSB_PN");
            iBadFiles.Add("KS_BS_MSBC_PN");
            iBadFiles.Add("KS_BS_MSC_PN");
            iBadFiles.Add("KS_BS_MSF_PN");
            iBadFiles.Add("KS_BS_MSFF_PN");
            iBadFiles.Add("KS_BS_MSP_PN");
            iBadFiles.Add("KS_BS_MSPC_PN");
            iBadFiles.Add("KS_BS_MSRCROSS_PN");
            iBadFiles.Add("KS_BS_MSRS_PN");
            iBadFiles.Add("KS_BS_MST_PN");
            iBadFiles.Add("KS_BS_MSTC_PN");
            iBadFiles.Add("KS_BS_MSCF_PN");
            iBadFiles.Add("KS_BS_MSCR_PN");
            iBadFiles.Add("KS_BS_MSFC_PN");
            iBadFiles.Add("KS_BS_MSRC_PN");
            iBadFiles.Add("KS_BS_SCP_PN");
            iBadFiles.Add("KS_BS_SCUP_PN");
            iBadFiles.Add("KS_BS_SDP_PN");
            iBadFiles.Add("KS_BS_SFP_PN");
            iBadFiles.Add("KS_BS_SRP_PN");
            iBadFiles.Add("KS_BS_SOCCP_PN");
            iBadFiles.Add("KS_BS_SOCCUP_PN");
            iBadFiles.Add("KS_BS_SOCDP_PN");
            iBadFiles.Add("KS_BS_SOCFP_PN");
            iBadFiles.Add("KS_BS_SOCOP_PN");
            iBadFiles.Add("KS_RR_E_PN");
            iBadFiles.Add("KS_BEARINGS_TRB320_PN");
            iBadFiles.Add("KS_PT_GEAR_HELICAL_PN");
            iBadFiles.Add("KS_KEYS_WK_PN");
            iBadFiles.Add("KS_KEYS_T_PN");
            iBadFiles.Add("KS_KEYS_TG_PN");

            iBadFiles.Add("IS_WASHERS_PWA_PN");
            iBadFiles.Add("IS_WASHERS_PWB_PN");
            iBadFiles.Add("IS_PINS_TPIT_PN");
            iBadFiles.Add("IS_PINS_TPET_PN");
            iBadFiles.Add("IS_NUTS_HNUT4034_PN");
            iBadFiles.Add("IS_NUTS_HNUT4032_PN");
            iBadFiles.Add("IS_NUTS_HNUT4035_PN");
            iBadFiles.Add("IS_NUTS_HNUT4036_PN");
            iBadFiles.Add("IS_NUTS_HNUT4033_PN");
            iBadFiles.Add("IS_NUTS_HNUT4161_PN");
            iBadFiles.Add("IS_NUTS_SNUTP_PN");
            iBadFiles.Add("IS_NUTS_SNUTB_PN");
            iBadFiles.Add("IS_NUTS_CNUTP_PN");
            iBadFiles.Add("IS_NUTS_CNUTB_PN");
            iBadFiles.Add("IS_NUTS_LNUT_PN");
            iBadFiles.Add("IS_NUTS_WINGNUTA_PN");
            iBadFiles.Add("IS_NUTS_WINGNUTB_PN");
            iBadFiles.Add("IS_NUTS_SQUARE_PN");
            iBadFiles.Add("IS_NUTS_TNUT_PN");
            iBadFiles.Add("IS_BS_CNB_PN");
            iBadFiles.Add("IS_BS_CSNB_PN");
            iBadFiles.Add("IS_BS_HHBC_PN");
            iBadFiles.Add("IS_BS_HHSC_PN");
            iBadFiles.Add("IS_BS_HHBA_PN");
            iBadFiles.Add("IS_BS_HHBB_PN");
            iBadFiles.Add("IS_BS_HHSA_PN");
            iBadFiles.Add("IS_BS_HHSB_PN");
            iBadFiles.Add("IS_BS_HFLANGE_PN");
            iBadFiles.Add("IS_BS_HFIT_PN");
            iBadFiles.Add("IS_BS_T2014_PN");
            iBadFiles.Add("IS_BS_SCH_PN");
            iBadFiles.Add("IS_BS_SP_PN");
            iBadFiles.Add("IS_BS_CRP_PN");
            iBadFiles.Add("IS_BS_SF1365_PN");
            iBadFiles.Add("IS_BS_SR8911_PN");
            iBadFiles.Add("IS_BS_CRF7485_PN");
            iBadFiles.Add("IS_BS_CRR7486_PN");
            iBadFiles.Add("IS_BS_SHB_PN");
            iBadFiles.Add("IS_BS_SHS_PN");
            iBadFiles.Add("IS_BS_SHCS2269_PN");
            iBadFiles.Add("IS_BS_SC6761_PN");
            iBadFiles.Add("IS_BS_FP15628_PN");
            iBadFiles.Add("IS_BS_CP15629_PN");
            iBadFiles.Add("IS_BS_LD15630_PN");
            iBadFiles.Add("IS_BS_CUP15631_PN");
            iBadFiles.Add("IS_BS_SOCFP_PN");
            iBadFiles.Add("IS_BS_SOCTP_PN");
            iBadFiles.Add("IS_BS_SOCFDP_PN");
            iBadFiles.Add("IS_BS_SOCHDP_PN");
            iBadFiles.Add("IS_BS_SOCCP_PN");
            iBadFiles.Add("KS_BEARINGS_SBALL_PN");
            iBadFiles.Add("KS_BEARINGS_DBALL_PN");
            iBadFiles.Add("KS_BEARINGS_SAROLLER_PN");
            iBadFiles.Add("KS_BEARINGS_SCROLLER_PN");
            iBadFiles.Add("KS_BEARINGS_DCROLLER_PN");
            iBadFiles.Add("IS_RR_E_PN");

            iBadFiles.Add("AS_WASHERS_PWFR_PN");
            iBadFiles.Add("AS_PINS_RR_PN");
            iBadFiles.Add("AS_PINS_RP_PN");
            iBadFiles.Add("AS_PINS_RM_PN");
            iBadFiles.Add("AS_PINS_RF_PN");
            iBadFiles.Add("AS_PINS_RC60_PN");
            iBadFiles.Add("AS_PINS_RC90_PN");
            iBadFiles.Add("AS_PINS_RC120_PN");
            iBadFiles.Add("AS_PINS_PS_PN");
            iBadFiles.Add("AS_PINS_PSM_PN");
            iBadFiles.Add("AS_PINS_TSOLID_PN");
            iBadFiles.Add("AS_PINS_TSPLIT_PN");
            iBadFiles.Add("AS_NUTS_HNUT11121_PN");
            iBadFiles.Add("AS_NUTS_HNUT11122_PN");
            iBadFiles.Add("AS_NUTS_HNUT11123_PN");
            iBadFiles.Add("AS_NUTS_HNUT11124_PN");
            iBadFiles.Add("AS_NUTS_UHNUT2465_PN");
            iBadFiles.Add("AS_NUTS_HSNUT1252_PN");
            iBadFiles.Add("AS_BS_MSPS_PN");
            iBadFiles.Add("AS_BS_MSPC_PN");
            iBadFiles.Add("AS_BS_MSCH_PN");
            iBadFiles.Add("AS_BS_MSMH_PN");
            iBadFiles.Add("AS_BS_MSHW_PN");
            iBadFiles.Add("AS_BS_UHSCREW_2465_PN");
            iBadFiles.Add("AS_BS_HSCREW11102_PN");
            iBadFiles.Add("AS_BS_HBOLT4018_PN");
            iBadFiles.Add("AS_BS_MSCSC_PN");
            iBadFiles.Add("AS_BS_MSCRS_PN");
            iBadFiles.Add("AS_BS_MSCCC_PN");
            iBadFiles.Add("AS_BS_MSCRC_PN");
            iBadFiles.Add("AS_BS_STSHH_PN");
            iBadFiles.Add("AS_BS_STSSP_PN");
            iBadFiles.Add("AS_BS_STSSF_PN");
            iBadFiles.Add("AS_BS_STSSR_PN");
            iBadFiles.Add("AS_BS_STSCP_PN");
            iBadFiles.Add("AS_BS_STSCF_PN");
            iBadFiles.Add("AS_BS_STSCR_PN");
            iBadFiles.Add("AS_BS_STSHW_PN");
            iBadFiles.Add("AS_BS_STSHF_PN");
            iBadFiles.Add("AS_BS_SSSFLAT_PN");
            iBadFiles.Add("AS_BS_SSSCONE_PN");
            iBadFiles.Add("AS_BS_SSSCUP_PN");
            iBadFiles.Add("AS_BS_SSSDOG_PN");
            iBadFiles.Add("AS_BS_UHBOLT_2465_PN");
            iBadFiles.Add("AS_BS_HIGH_SS_BOLT1252_PN");
            iBadFiles.Add("AS_BS_HBOLT11101_PN");
            iBadFiles.Add("AS_BS_HBOLT4016_PN");
            iBadFiles.Add("AS_BS_HEX_SOCKET_S_1420_PN");
            iBadFiles.Add("AS_BS_CNHB_1390_PN");
            iBadFiles.Add("AS_BS_CHSNB_1390_PN");

            iBadFiles.Add("RBB_68_AS_BEARINGS_PN");
            iBadFiles.Add("ABB_68_AS_BEARINGS_PN");
            iBadFiles.Add("RBB2_68_AS_BEARINGS_PN");
            iBadFiles.Add("RCR_AS_BEARINGS_PN");
            iBadFiles.Add("RAD_CYL_ROLLER_AS_BEARINGS_PN");
            iBadFiles.Add("KEY_AS_WOODRUFF");

            iBadFiles.Add("AS_STRUCT_STEEL_TUL_PN");
            iBadFiles.Add("AS_STRUCT_STEEL_TUM_PN");
            iBadFiles.Add("AS_STRUCT_STEEL_TUH_PN");
            iBadFiles.Add("AS_STRUCT_STEEL_CS250_PN");
            iBadFiles.Add("AS_STRUCT_STEEL_CS350_PN");
            iBadFiles.Add("AS_STRUCT_STEEL_SS350_PN");
            iBadFiles.Add("AS_STRUCT_STEEL_RS350_PN");
            iBadFiles.Add("AS_STRUCT_STEEL_UB_PN");
            iBadFiles.Add("AS_STRUCT_STEEL_UC_PN");
            iBadFiles.Add("AS_STRUCT_STEEL_EA_PN");
            // This is the last entry. The list keeps this size for the life of the object, and
            // each iIsBadFile call may compare against every entry, once for each type row that
            // reaches the check.
            iBadFiles.Add("AS_STRUCT_STEEL_UA_PN");
        }

        /// <summary>
        /// Returns true when the upper-cased part number ID ends with any entry of iBadFiles,
        /// scanning in list order and returning at the first hit. It returns false when none fits;
        /// an empty ID gives false because no entry is empty. Example: "hnut4032_iso_nuts_pn"
        /// becomes "HNUT4032_ISO_NUTS_PN", which ends with the HNUT4032_ISO_NUTS_PN entry, so the
        /// result is true.
        /// </summary>
        bool iIsBadFile(string sPartNumberIDCompare)
        {
            // ToUpper applies the current culture's casing rules. Together with the upper-case
            // entries, this makes the comparison ignore letter case on the ID side only.
            string s = sPartNumberIDCompare.ToUpper();
            foreach (string ss in iBadFiles)
            {
                // The test is EndsWith, not equality: "MY_SHCSCREW_AI_BS_PN" matches the
                // SHCSCREW_AI_BS_PN entry, as does any longer text that ends the same way.
                if (s.EndsWith(ss))
                {
                    return true;
                }
            }
            // Reached only after every entry has failed, so the cost of a miss grows with the
            // length of the list.
            return false;
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a single-quoted SQL literal, for
        /// example "O'Ring" becomes "O''Ring". Null comes back as null, which string concatenation
        /// then renders as empty text. ProcessUpdate applies it only to the values it places
        /// between quotes.
        /// </summary>
        static string iEscapeSqlValue(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        /// <summary>
        /// Reports the FileCount of a fresh ToolboxLibrary initialized on the browser folder. Each
        /// read builds and initializes a new library, so repeated reads repeat that work. Unlike
        /// ProcessUpdate, no document manager is set before Initialize.
        /// </summary>
        public override int UpdateCount
        {
            get
            {
                // Any exception while constructing or initializing the library is swallowed, and a
                // result other than eOk falls through as well. Both cases give 0 instead of an
                // error.
                try
                {
                    sldtoolboxdata.ToolboxLibrary aToolboxLibrary = new ToolboxLibrary();
                    if (aToolboxLibrary.Initialize(iToolboxPartFolder) == sldtoolboxdata.ErrorEnums.eOk)
                    {
                        return aToolboxLibrary.FileCount;
                    }
                }
                catch (System.Exception ) 
                {
                }
                // 0 therefore means either an empty library or one that could not be opened;
                // callers cannot tell these apart.
                return 0;
            }
        } 

        /// <summary>
        /// Returns true once every toolbox standard has been examined and update files saved for
        /// those that queued work. Returns false when the database, its version table, its version
        /// number or the part library fail their checks, or when any exception escapes. Update
        /// files saved for earlier standards before a failure stay on disk.
        /// </summary>
        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            try
            {
                // Receives Open's error text by reference. The failure message below is built from
                // Filename, not from this text.
                string Error = "";
                string relativeSubFolder = string.Empty;
                // UseSQLiteDB picks the database flavour. The same flag later picks the version
                // threshold, the boolean literal and the COLLATE NOCASE clauses in the SQL text,
                // so all of them must agree with the kind of file being opened.
                DbDatabase MyDatabase = new DbDatabase(Filename, updateManager.UseSQLiteDB);
                if (MyDatabase.Open(true, ref Error) == false)
                {
                    LogError("Failed to open database " + this.Filename);
					string sMessage = "Failed to open database " + this.Filename;
					// A new Form with TopMost set is passed as owner, so the message box opens
					// above other windows. The user sees the message, and the same text also goes
					// to the log.
					System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form { TopMost = true }, sMessage);
                    return false;
                }

                using (var MyDbRecordset = new DbRecordset(MyDatabase))
                {
                    // The version row decides whether this conversion may run at all. If the table
                    // cannot be opened, nothing is queued and the method returns false.
                    if (MyDbRecordset.Open("select * from [version]") == false)
                    {
                        LogError("Unable to open VERSION table in database " + this.Filename);
						string sMessage = "Unable to open VERSION table in database " + this.Filename;
						System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form { TopMost = true }, sMessage);
                        return false;
                    }

                    // Read from the row the recordset is positioned on right after Open; only this
                    // one value is checked.
                    string currentVersion = MyDbRecordset.GetFieldValue("CurrentVersion");
                    CultureInfo ci = new CultureInfo("en-US");  // number format uses the . for decimal
                    if (updateManager.UseSQLiteDB)
                    { 
                        // SQLite databases need a version of at least 3.0 and other databases at
                        // least 15.0. Parsing with en-US rules means "3.0" reads as three on any
                        // machine. Empty or non-numeric text throws FormatException and null
                        // throws ArgumentNullException; the outer catch turns either into false
                        // with no message box.
                        if (Double.Parse(currentVersion, ci.NumberFormat) < 3.0)
                        {
                            LogError("Database " + this.Filename + " has not been updated to the correct version");
							string sMessage = "Database " + this.Filename + " has not been updated to the correct version";
							System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form { TopMost = true }, sMessage);
                            return false;
                        }
                    }
                    else
                    {
                        // Example: a stored "14.5" is below 15.0 and stops the run, while "15" or
                        // "16.02" lets it continue.
                        if (Double.Parse(currentVersion, ci.NumberFormat) < 15.0)
                        {
                            LogError("Database " + this.Filename + " has not been updated to the correct version");
							string sMessage = "Database " + this.Filename + " has not been updated to the correct version";
						    System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form { TopMost = true }, sMessage);
                            return false;
                        }
                    }
                }

                // Called once per ProcessUpdate, before the standards loop, whose rows call
                // getDupFileSpec to walk iDupFiles.
                initializeDupfiles(); 

                // A separate library object from the one in UpdateCount. This one receives the
                // manager's document manager before Initialize, and it serves every
                // LoadByPartNumberID call in the rest of the method.
                sldtoolboxdata.ToolboxLibrary aToolboxLibrary = new ToolboxLibrary();
                aToolboxLibrary.setDocManager(updateManager.getupdateDocManager());
                // Without an initialized library neither the probe nor the master-file lookups can
                // work, so the method stops here with false and logs the failure.
                if (aToolboxLibrary.Initialize(iToolboxPartFolder) != sldtoolboxdata.ErrorEnums.eOk)
                {
                    LogError("Failed to initialize toolbox library");
                    return false;
                }
                // Probes for one known part by trying three IDs in turn and keeping the first that
                // loads. Its data sets the default path for every row processed later.
                sldtoolboxdata.ToolboxFile toolBoxPart = (sldtoolboxdata.ToolboxFile)aToolboxLibrary.LoadByPartNumberID("SHCSCREW_AI_BS_PN");
                if (toolBoxPart == null)
                {
                    toolBoxPart = (sldtoolboxdata.ToolboxFile)aToolboxLibrary.LoadByPartNumberID("SHCSCREW912_DIN_BS_PN");
                }
                if (toolBoxPart == null)
                {
                   toolBoxPart =  (sldtoolboxdata.ToolboxFile)aToolboxLibrary.LoadByPartNumberID("HNUT4036_ISO_NUTS_PN");
                }

                
                
                // When true, a row takes the dataset-replacement path; when false, the record-edit
                // path. It starts false, and only the probe below can change the default.
                bool isUserPart = false;

                if (toolBoxPart != null)
                {
                    // If the part has no ItemDataSet, or none of the three IDs loaded, the default
                    // stays false.
                    if (toolBoxPart.ItemDataSet != null)
                    {
                        bool hasDecimal = false;
                        // A missing MainData table leaves hasDecimal false, so the default becomes
                        // true, just as when no diameter contains a decimal point.
                        DataTable t = toolBoxPart.ItemDataSet.Tables["MainData"];
                        if (t != null)
                        {
                            // A failure while reading rows, such as a table with no diameter
                            // column, is swallowed. hasDecimal then stays false unless a match
                            // came first, which again gives a true default.
                            try
                            {
                                // Stops at the first diameter value containing '.'. Example:
                                // diameters "0.25" and "0.5" set hasDecimal and keep the default
                                // false, while values with no point anywhere, or an empty table,
                                // make the default true.
                                foreach (DataRow d in t.Rows)
                                {
                                    if (d["diameter"].ToString().Contains('.'))
                                    {
                                        hasDecimal = true;
                                        break;
                                    }
                                }
                            }
                            catch (Exception )
                            {
                            }
                        }
                        // So the dataset-replacement default is chosen whenever the probe part
                        // exists with a dataset but shows no decimal diameter.
                        if (hasDecimal == false)
                        {
                            isUserPart = true;
                        }
                    }
                }

                // Kept apart because isUserPart is reused and overwritten for each row; every row
                // starts again from this saved value.
                bool isUserPartDefault = isUserPart;
                string strsql = string.Empty;
                // The two queries differ only in the boolean literal each database flavour accepts
                // for IsToolbox.
                if (updateManager.UseSQLiteDB)
                {
                    strsql = "select * from [standards] where [IsToolbox]=1";
                }
                else
                {
                    strsql = "select * from [standards] where [IsToolbox]=true";
                }

                // Each toolbox standard yields at most one update file. The loop advances with
                // MoveNext both on the skip path and at the end of the body; a new early exit
                // without MoveNext would process the same standard forever.
                using (var myStandards = new RsStandards(MyDatabase, strsql, false))
                {
                    while (myStandards.IsEOF() == false)
                    {
                        // Description and Version are both assigned before aUpdateFile.Filename is
                        // read for the existence test below.
                        ToolboxUpdateFile aUpdateFile = new ToolboxUpdateFile();
                        aUpdateFile.Description = "Update " + myStandards.Name;
                        aUpdateFile.Version = 1603;

                        // If a file with this name already exists in the update folder, the whole
                        // standard is skipped, so a rerun does not rebuild it. A standard that
                        // queued no updates saves nothing, so it is scanned again on every run.
                        if (File.Exists(updateManager.ToolboxUpdateFolder + aUpdateFile.Filename))
                        {
                            myStandards.MoveNext();
                            continue;
                        }

                        // The standard's CategoryID value serves as a table name, so each standard
                        // lists its categories in a table of its own.
                        using (var myCategory = new RsCategories(MyDatabase, "select * from " + myStandards.CategoryID, true))
                        {

                            // Every category row is visited. The recordsets opened inside are
                            // disposed at the end of each pass through their using blocks.
                            while (myCategory.IsEOF() == false)
                            {
                                // Opens the rows of the standard's TypeID table that belong to
                                // this category.
                                using (var myDbRecordset = new DbRecordset(MyDatabase))
                                {
                                    if (updateManager.UseSQLiteDB)
                                    {
                                        // Under SQLite, COLLATE NOCASE makes the categoryid
                                        // comparison ignore letter case. The other flavour uses
                                        // the plain comparison in the else branch.
                                        strsql = "select * from " + myStandards.TypeID + " where [categoryid]='" + iEscapeSqlValue(myCategory.TypeID) + "' COLLATE NOCASE";
                                    }
                                    else
                                    {
                                        strsql = "select * from " + myStandards.TypeID + " where [categoryid]='" + iEscapeSqlValue(myCategory.TypeID) + "'";
                                    }
                                    // If the query fails, the category is skipped silently and the
                                    // loop moves on to the next category.
                                    if (myDbRecordset.Open(strsql, true))
                                    {
                                        while (myDbRecordset.IsEOF() == false)
                                        {
                                            string name = myDbRecordset.GetFieldValue("Name");
                                            string inCategory = myDbRecordset.GetFieldValue("CategoryID");
                                            // Rows named exactly "Type and Material"
                                            // (case-sensitive) whose CategoryID contains PMI or
                                            // PMM produce nothing. The row is advanced before
                                            // continue so the loop can move on.
                                            if (string.Compare(name, "Type and Material") == 0)
                                            {
                                                if (inCategory.Contains("PMI") || inCategory.Contains("PMM"))
                                                {
                                                    myDbRecordset.MoveNext();
                                                    continue;
                                                }
                                            }
                                            // Third level: the row's categoryid value names
                                            // another table, and its id selects the rows that
                                            // describe actual part files.
                                            using (var myDBRecordsetType = new DbRecordset(MyDatabase))
                                            {
                                                string sFilter = "select * from " + inCategory + " where id='" + myDbRecordset.GetFieldValue("id") + "'";
                                
                                                if (updateManager.UseSQLiteDB)
                                                {
                                                    // Only id is escaped for its quoted literal; the
                                                    // table name is taken as read from the categoryid
                                                    // field.
                                                    strsql = "select * from " + myDbRecordset.GetFieldValue("categoryid") + " where [id]='" + iEscapeSqlValue(myDbRecordset.GetFieldValue("id")) + "' COLLATE NOCASE";
                                                }
                                                else
                                                {
                                                    strsql = "select * from " + myDbRecordset.GetFieldValue("categoryid") + " where [id]='" + iEscapeSqlValue(myDbRecordset.GetFieldValue("id")) + "'";
                                                }
                                                // A query that fails to open leaves this row without
                                                // updates and moves on to the next row of the
                                                // category.
                                                if (myDBRecordsetType.Open(strsql))
                                                {
                                                    while (myDBRecordsetType.IsEOF() == false)
                                                    {
                                                        // Counted before the empty-field check, so the
                                                        // manager's progress count also includes rows that
                                                        // are then skipped.
                                                        updateManager.CurrentUpdateFile.IncrementUpdateItem();

                                                        // A part needs both a file name and a part number
                                                        // ID; rows missing either are passed over without
                                                        // any update.
                                                        if (string.IsNullOrEmpty(myDBRecordsetType.GetFieldValue("filename")) || string.IsNullOrEmpty(myDBRecordsetType.GetFieldValue("partnumberid")))
                                                        {
                                                            myDBRecordsetType.MoveNext();
                                                            continue;
                                                        }
                                                        // Collects everything that iGetComponentType,
                                                        // getDupFileSpec, iGetDestinationFilename and
                                                        // iBuildDataset read for this part.
                                                        FastenerSpecs pFastSpecs = new FastenerSpecs();
                                                        string altPartFileName = myDBRecordsetType.GetFieldValue("AltFilename");
                                                        string PartNumberID = myDBRecordsetType.GetFieldValue("partnumberid");
                                                        string configurationTable = myDBRecordsetType.GetFieldValue("configurationtable");
                                                        
                                                        // Category1 to Category3 record the three levels the
                                                        // row was reached through: the standard's
                                                        // CategoryID, the category's TypeID and the row's
                                                        // ID.
                                                        pFastSpecs.Category1 = myStandards.CategoryID;
                                                        pFastSpecs.Category2 = myCategory.TypeID;
                                                        pFastSpecs.Category3 = myDBRecordsetType.GetFieldValue("ID");
                                                        // Slashes in the category name become hyphens, so
                                                        // "Nuts/Washers" is stored as "Nuts-Washers".
                                                        pFastSpecs.CategoryName = name.Replace('/', '-');
                                                        string sTitle = myDBRecordsetType.GetFieldValue("title");
                                                        pFastSpecs.iTitle = sTitle;
                                                        pFastSpecs.PartNumberID = myDBRecordsetType.GetFieldValue("partnumberid");
                                                        pFastSpecs.hasStackComponent = myDBRecordsetType.GetFieldValue("StackComponent");
                                                        // Case-insensitive match of the category's TypeID
                                                        // against the standard's
                                                        // SmartFastenerComponentTables value. The same test
                                                        // later gates the TBOX_IsSmartFastener record
                                                        // change.
                                                        pFastSpecs.IsSmartFastener = string.Compare(myStandards.SmartFastenerComponentTables, myCategory.TypeID, true) == 0;
                                                        string filename = myDBRecordsetType.GetFieldValue("filename");
                                                        // pFastSpecs keeps the backslash form, so
                                                        // "a/b/c.sldprt" becomes "a\b\c.sldprt". The local
                                                        // filename keeps the raw text for the tests that
                                                        // follow.
                                                        pFastSpecs.fileName = filename.Replace('/', '\\');
                                                        // Treated as relative when it is longer than three
                                                        // characters, does not start with a backslash and
                                                        // has no colon in second position. The length test
                                                        // runs first, so filename[1] is never read on a
                                                        // short string. Example: "nuts\hex.sldprt" is
                                                        // relative, while "D:\parts\hex.sldprt" is absolute.
                                                        if (filename.Length > 3 && !filename.StartsWith("\\") && filename[1] != ':')
                                                        {
                                                            // Set at most once per ProcessUpdate call, from the
                                                            // first relative name containing a backslash, and
                                                            // not reset between standards: "nuts\hex.sldprt"
                                                            // gives "nuts". A name with only forward slashes has
                                                            // no backslash and leaves the value unset.
                                                            if (string.IsNullOrEmpty(relativeSubFolder))
                                                            {
                                                                int nIdx = filename.IndexOf("\\");
                                                                if (nIdx > 0)
                                                                {
                                                                    relativeSubFolder = filename.Substring(0, nIdx);
                                                                }
                                                            }
                                                            // Relative names are resolved against the browser
                                                            // folder using the backslash form, for example
                                                            // iToolboxPartFolder + "nuts\hex.sldprt".
                                                            filename = iToolboxPartFolder + pFastSpecs.fileName;
                                                        }
                                                        else
                                                        {
                                                            // Absolute names, and names of three characters or
                                                            // fewer, are used as stored in pFastSpecs.
                                                            filename = pFastSpecs.fileName;
                                                        }

                                                        // Convert.ToBoolean accepts "True" or "False" in any
                                                        // letter case and returns false for null. Other text
                                                        // such as "1" throws FormatException, which ends the
                                                        // whole run through the outer catch.
                                                        string enable = myDBRecordsetType.GetFieldValue("enabled");
                                                        pFastSpecs.Enabled = Convert.ToBoolean(enable) ? "True" : "False";
                                                        pFastSpecs.Standard = myStandards.Name;
                                                        pFastSpecs.StdPrefix = myStandards.TableNamePrefix;
                                                        pFastSpecs.IsToolbox = myStandards.IsToolbox;
                                                        // Unit starts as the standard's DefaultUnits and is
                                                        // replaced by the row's PartUnits whenever that
                                                        // field is not empty.
                                                        pFastSpecs.Unit = myStandards.DefaultUnits;

                                                        if (!string.IsNullOrEmpty(myDBRecordsetType.GetFieldValue("PartUnits")))
                                                        {
                                                            pFastSpecs.Unit = myDBRecordsetType.GetFieldValue("PartUnits");
                                                        }

                                                        string sDataTable = myDBRecordsetType.GetFieldValue("datatable");
                                                        string dataFieldSortField = myDBRecordsetType.GetFieldValue("DataTableSortField");

                                                        // A row counts as a user-library part when its
                                                        // configuration table is "userlib_cfg" in any letter
                                                        // case. This is read from the raw value, before the
                                                        // prefix rewrite below changes other names.
                                                        pFastSpecs.IsUserPart = string.Compare(configurationTable, "userlib_cfg", true) == 0 ? "True" : "False";

                                                        // Every data table other than userlib_data has its
                                                        // first character replaced by the standard's
                                                        // TableNamePrefix: with prefix "din", "Xnuts_data"
                                                        // becomes "dinnuts_data". An empty value makes
                                                        // Substring throw, and a null one fails on the call,
                                                        // so either ends the run through the outer catch.
                                                        if (string.Compare(sDataTable, "userlib_data", true) != 0)
                                                        {
                                                            sDataTable = myStandards.TableNamePrefix +
                                                                                sDataTable.Substring(1, sDataTable.Length - 1);
                                                        }
                                                        // The configuration table gets the same
                                                        // first-character replacement, but an empty value
                                                        // stays empty and "userlib_cfg" keeps its name.
                                                        if (!string.IsNullOrEmpty(configurationTable) &&
                                                            string.Compare(configurationTable, "userlib_cfg", true) != 0)
                                                        {
                                                            configurationTable = myStandards.TableNamePrefix +
                                                                                        configurationTable.Substring(1,
                                                                                        configurationTable.Length - 1);
                                                        }
                                                        pFastSpecs.CfgTableName = configurationTable;
                                                        pFastSpecs.DataTableName = sDataTable; 
                                                        // Called after the rewrite, so it receives the
                                                        // prefixed configuration table name together with
                                                        // the category's Name.
                                                        pFastSpecs.ComponentType = iGetComponentType(MyDatabase, configurationTable, myCategory.Name);
                                                        pFastSpecs.OrderBy = dataFieldSortField;

                                                        // The destination is computed with exact matches
                                                        // allowed, so a part whose ID equals a duplicate
                                                        // entry's ID gets that entry's name. The lookup that
                                                        // follows ignores exact matches and runs only for
                                                        // unprotected standards.
                                                        string destinationFilename = iGetDestinationFilename(pFastSpecs, getDupFileSpec(pFastSpecs, false));
                                                        // In an unprotected standard, a part whose ID
                                                        // contains a duplicate entry's ID without being
                                                        // equal to it is produced from the master part: its
                                                        // file is copied to the destination and then its
                                                        // dataset is replaced.
                                                        if (myStandards.Protected == false)
                                                        {
                                                            dupFileSpec aDupFileSpec = getDupFileSpec(pFastSpecs, true);
                                                            if (aDupFileSpec != null)
                                                            {
                                                                // If the master part does not load, the row falls
                                                                // through to the normal handling below instead of
                                                                // being copied.
                                                                sldtoolboxdata.ToolboxFile aToolboxFile = (sldtoolboxdata.ToolboxFile)aToolboxLibrary.LoadByPartNumberID(aDupFileSpec.iMasterPartNumberID);
                                                                if (aToolboxFile != null)
                                                                {
                                                                    // The copy comes first in the update file, and the
                                                                    // dataset replacement is registered as depending on
                                                                    // it, so the replacement is tied to the copied file
                                                                    // and not to a file that may not exist yet.
                                                                    ToolboxUpdateCopyFile aUpdate = new ToolboxUpdateCopyFile(aToolboxFile.Filename, destinationFilename);
                                                                    aUpdateFile.AddUpdate(aUpdate);
                                                                    // iBuildDataset may return null; in that case only
                                                                    // the copy is queued for this part.
                                                                    ToolboxUpdateReplaceDataset aUpdate2 = iBuildDataset(pFastSpecs, destinationFilename, MyDatabase, updateManager);
                                                                    if (aUpdate2 != null)
                                                                    {
                                                                        if (aUpdate != null)
                                                                        {
                                                                            aUpdate2.AddDependency(aUpdate);
                                                                        }
                                                                        aUpdateFile.AddUpdate(aUpdate2);
                                                                    }
                                                                    // The row ends here. None of the later tests, moves
                                                                    // or smart fastener changes apply to copied
                                                                    // duplicates.
                                                                    myDBRecordsetType.MoveNext();
                                                                    continue;
                                                                }
                                                            }
                                                        }
                                                        // Each row restarts from the probed default. The
                                                        // tests that follow can only raise it to true, never
                                                        // lower it.
                                                        isUserPart = isUserPartDefault;
                                                        if (pFastSpecs.IsUserPart == "True")
                                                        {
                                                            isUserPart = true;
                                                        }
                                                        // A listed suffix forces the dataset path even when
                                                        // the probe chose record edits for the whole run.
                                                        if (iIsBadFile(pFastSpecs.PartNumberID))
                                                        {
                                                            isUserPart = true;
                                                        }
                                                        
                                                        // check for storage in the toolbox part
                                                        if (!isUserPart)
                                                        {
                                                            // The library load and storage check run only when
                                                            // no earlier test chose the dataset path. A part
                                                            // that fails to load leaves isUserPart false.
                                                            // sFeatureName and isDoubleFilename only receive
                                                            // output from ConvertDb and are not read afterwards.
                                                            string sFeatureName = string.Empty;
                                                            bool isDoubleFilename = false;
                                                            // Loading by part number reuses the library
                                                            // initialized on the browser folder, so the file
                                                            // that gets checked is the library's copy of the
                                                            // part.
                                                            sldtoolboxdata.ToolboxFile aToolboxFile = (sldtoolboxdata.ToolboxFile)aToolboxLibrary.LoadByPartNumberID(pFastSpecs.PartNumberID);
                                                            if ((aToolboxFile != null) && ConvertDb.DoesTboxComponentStorageExist(aToolboxFile.Filename, pFastSpecs.PartNumberID, ref isDoubleFilename, ref sFeatureName))
                                                            {
                                                                isUserPart = true;
                                                            }
                                                        }
                                                        // Only parts still on the record-edit path in the
                                                        // smart fastener category get this change: in the
                                                        // properties table, the row named
                                                        // TBOX_IsSmartFastener has its value set to "True".
                                                        // The target comes from iGetDestinationFilename with
                                                        // no duplicate entry, which can differ from
                                                        // destinationFilename when a duplicate entry
                                                        // matched.
                                                        if (!isUserPart && string.Compare(myStandards.SmartFastenerComponentTables, myCategory.TypeID, true) == 0)
                                                        {
                                                                ToolboxUpdateChangeRecordValue aUpdate =
                                                            new ToolboxUpdateChangeRecordValue(iGetDestinationFilename(pFastSpecs, null),
                                                                                                "properties",
                                                                                                "name='TBOX_IsSmartFastener'",
                                                                                                "value",
                                                                                                "True",
                                                                                                false);

                                                            aUpdateFile.AddUpdate(aUpdate);
                                                        }
                                                        // When the part file exists both under ToolboxFolder
                                                        // at its stored name and at the destination, a move
                                                        // with overwrite is queued and the row switches to
                                                        // the dataset path, so the moved file also has its
                                                        // data replaced. This runs after the smart fastener
                                                        // step, so a row can carry both updates.
                                                        if (File.Exists(updateManager.ToolboxFolder + pFastSpecs.fileName) && File.Exists(destinationFilename))
                                                        {
                                                            ToolboxUpdateMoveFile aUpdate = new ToolboxUpdateMoveFile(updateManager.ToolboxFolder + pFastSpecs.fileName, destinationFilename);
                                                            aUpdate.Overwrite = true;
                                                            aUpdateFile.AddUpdate(aUpdate);
                                                            isUserPart = true;
                                                        }

                                                        // This is where the row's path is settled: either
                                                        // its whole dataset is replaced, or only targeted
                                                        // record edits are kept.
                                                        if (isUserPart)
                                                        {
                                                            // iBuildDataset may return null; in that case the
                                                            // row adds nothing on this path.
                                                            ToolboxUpdateReplaceDataset aUpdate2 = iBuildDataset(pFastSpecs, destinationFilename, MyDatabase, updateManager);
                                                            if (aUpdate2 != null)
                                                            {
                                                                aUpdateFile.AddUpdate(aUpdate2);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // iIsBadFile already diverts every ID ending in
                                                            // FWA3_AI_WASHERS_PN, so this branch is reached only
                                                            // when the probe default is false and the ID
                                                            // contains that text followed by more characters,
                                                            // such as "FWA3_AI_WASHERS_PN_X". The config row
                                                            // with Grid_Item_Number=40 then gets the
                                                            // RelationField value given below.
                                                            if (pFastSpecs.PartNumberID.Contains("FWA3_AI_WASHERS_PN"))
                                                            {
                                                                ToolboxUpdateChangeRecordValue aUpdate =
                                                                    new ToolboxUpdateChangeRecordValue(iGetDestinationFilename(pFastSpecs, null),
                                                                                                        "config",
                                                                                                        "Grid_Item_Number=40",
                                                                                                        "RelationField",
                                                                                                        "[Nominal_size_string=Controller@Insid_dia]",
                                                                                                        false);
                                                                aUpdateFile.AddUpdate(aUpdate);
                                                            }
                                                        }
                                                        // Advances the innermost recordset. Every path
                                                        // through the row body ends with a MoveNext before
                                                        // the loop repeats.
                                                        myDBRecordsetType.MoveNext();
                                                    }
                                                }
                                            }
                                            // Advances the type row only after all of its part
                                            // rows have been handled.
                                            myDbRecordset.MoveNext();
                                        }
                                    }
                                }
                                // Advances the category only after all of its type rows have been
                                // handled.
                                myCategory.MoveNext();
                            }
                        }
                        // After all rows of an unprotected standard have been queued, an older
                        // converter file for the same standard, if present, has its states
                        // adjusted in place. This is separate from the aUpdateFile built above.
                        if (myStandards.Protected == false)
                        {
                            // 1.6.0.2 aUpdateFile generated lots of false errors where the error checking function for move files was fooled.  
                            // instead a converter file is created with the correct results,
                            // If it exists use it instead  - check the converter file and ignore and move  errors
                            string convertFileName = "1601_Convert " + myStandards.Name + ".tbox";
                            // For a standard named "DIN" the name looked for is "1601_Convert
                            // DIN.tbox" in ToolboxUpdateFolder.
                            if (File.Exists(updateManager.ToolboxUpdateFolder + convertFileName))
                            {
                                ToolboxUpdateFile aNewUpdateFile = null;
                                using (Stream output = new FileStream(updateManager.ToolboxUpdateFolder + convertFileName,
                                                                                                FileMode.Open,
                                                                                                FileAccess.Read,
                                                                                                FileShare.Read))
                                {
                                    // BinaryFormatter rebuilds the saved ToolboxUpdateFile object.
                                    // If the stream holds a different type, the cast throws
                                    // InvalidCastException, which ends the run through the outer
                                    // catch.
                                    IFormatter formatter = new BinaryFormatter();
                                    aNewUpdateFile = (ToolboxUpdateFile)formatter.Deserialize(output);
                                    output.Close();
                                }
                                // Only the update states stored in this file are changed; its list
                                // of updates is left as it was.
                                if (aNewUpdateFile != null)
                                {
                                    bool bReNamed = false;
                                    bool bhasIssue = false;
                                    // Example: updates [move with error, copy completed] leave the
                                    // move marked completed, bReNamed true and bhasIssue false.
                                    // Updates [move with error, copy with warning] fix the move
                                    // but set bhasIssue.
                                    foreach (ToolboxUpdate update in aNewUpdateFile.Updates)
                                    {
                                        // Only move updates that hit an error are rewritten to
                                        // completed. Errors or warnings on any other kind of
                                        // update are kept and counted as issues.
                                        if ((update is ToolboxUpdateMoveFile) && (update.UpdateState == UpdateState.eEncounteredError))
                                            {
                                            update.UpdateState = UpdateState.eCompleted;
                                            bReNamed = true;
                                        }
                                        else if ((update.UpdateState == UpdateState.eEncounteredError) || (update.UpdateState == UpdateState.eCompletedWithWarning))
                                        {
                                            bhasIssue = true;
                                        }
                                    }
                                    // The file-level state becomes completed only when no update
                                    // other than a move has an error or warning. That change is
                                    // written to disk only by the Save below, which runs only when
                                    // a move update was rewritten.
                                    if (bhasIssue == false)
                                    {
                                        aNewUpdateFile.UpdateState = UpdateState.eCompleted;
                                    }
                                    // Saved through the manager only when at least one move state
                                    // changed; otherwise the file on disk is left untouched.
                                    if (bReNamed)
                                    {
                                        aNewUpdateFile.Save(updateManager);
                                    }
                                }
                            }
                        }
                        // Advanced before the save so the next pass sees the next standard;
                        // aUpdateFile still holds this standard's updates.
                        myStandards.MoveNext();
                        // Only a standard that queued at least one update gets a saved file. That
                        // also makes the File.Exists skip at the top of the loop apply to it on
                        // later runs.
                        if (aUpdateFile.UpdateCount > 0)
                        {
                            // The index rebuild over ToolboxFolder is added after all of this
                            // standard's part updates, then the file is saved and handed to the
                            // manager.
                            aUpdateFile.AddUpdate(new ToolboxUpdateBuildIndex(updateManager.ToolboxFolder));
                            aUpdateFile.Save(updateManager);
                            updateManager.AddUpdatesFile(aUpdateFile);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception from the whole pass, including parse, SQL, cast and file errors,
                // is logged and turned into false. Files already saved for earlier standards
                // remain.
                LogException(e, String.Empty);
                return false;
            }
            // Reached after every toolbox standard has been visited, whether or not it produced an
            // update file.
            return true;
        }
        /// <summary>
        /// Returns the first iDupFiles entry whose part number ID occurs inside the part's ID. An
        /// exact match (ignoring case) is returned as is unless bIgnoreExactMatch is set. A partial
        /// match yields a new entry naming a file for the part's own standard. Returns null when no
        /// entry qualifies, so the order of iDupFiles decides between several matching entries.
        /// </summary>
        dupFileSpec getDupFileSpec(FastenerSpecs pFastSpecs, bool bIgnoreExactMatch)
        {
            foreach (dupFileSpec aDupFileSpec in iDupFiles)
            {
                // Contains is case-sensitive, so the entry's ID must appear in the same letter
                // case before either branch is tried.
                if (pFastSpecs.PartNumberID.Contains(aDupFileSpec.iPartNumberID))
                {
                    // Equality is tested ignoring case, so an exact match here means the two IDs
                    // have the same letters throughout.
                    if (string.Compare(aDupFileSpec.iPartNumberID, pFastSpecs.PartNumberID, true) == 0)
                    {
                        // With bIgnoreExactMatch set, an exact entry is passed over and the search
                        // goes on, so a later partial entry can still be returned.
                        if (bIgnoreExactMatch)
                        {
                            continue;
                        }
                        return aDupFileSpec;
                    }
                    else
                    {
                        // Cuts the part ID just after the first occurrence of the entry's ID. With
                        // entry "KEY_PN" and part ID "PREFIX_KEY_PN_EXTRA", IndexOf gives 7 and
                        // atItem is "PREFIX_KEY_PN".
                        string atItem = pFastSpecs.PartNumberID.Substring(0, pFastSpecs.PartNumberID.IndexOf(aDupFileSpec.iPartNumberID)) +
                                                aDupFileSpec.iPartNumberID;
                        string masterPartNumberID = aDupFileSpec.iMasterPartNumberID;
                        // Position of ".sldprt" in the entry's new file name, case-sensitive; -1
                        // when absent, which keeps the loop below from running.
                        int nIdx = aDupFileSpec.iNewFilename.IndexOf(".sldprt");
                        int nEndStandardsID = 0;
                        // Scans backwards from the character before ".sldprt" for the last
                        // underscore of the stem. In "hex nut_iso.sldprt", nIdx is 11 and the scan
                        // finds '_' at 7. Index 0 is never examined.
                        for (int nRev = nIdx - 1; nRev > 0; nRev--)
                        {
                            if (aDupFileSpec.iNewFilename[nRev] == '_')
                            {
                                nEndStandardsID = nRev;
                                break;
                            }
                        }
                        // With no underscore after position 0, or no ".sldprt", nothing is
                        // returned for this entry and the search continues with the next one.
                        if (nEndStandardsID > 0 && nIdx > nEndStandardsID)
                        {
                            // Keeps the stem up to that underscore and appends the part's
                            // Standard: "hex nut_iso.sldprt" with Standard "DIN" becomes "hex
                            // nut_DIN.sldprt".
                            string filename = aDupFileSpec.iNewFilename.Substring(0, nEndStandardsID);
                            filename += "_";
                            filename += pFastSpecs.Standard;
                            filename += ".sldprt";
                        
                            // The new entry is built from the master part ID, the truncated ID,
                            // the part's own file name without folders, and the rebuilt file name.
                            // It is created fresh on each call and not added to iDupFiles.
                            return new dupFileSpec(masterPartNumberID, atItem, Path.GetFileName(pFastSpecs.fileName), filename);
                        }
                    }
                }
            }
            // No entry matched, or the only matches were exact ones that bIgnoreExactMatch
            // skipped, or partial ones whose file names could not be rebuilt.
            return null;
        }

    }
}

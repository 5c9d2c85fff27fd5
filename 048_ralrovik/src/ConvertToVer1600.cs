using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Globalization;
using Microsoft.Win32;

using System.Collections.Generic;
using System.Data.SQLite;
using sldtoolboxdata;

namespace ralrovik
{
    /// <summary>
    /// Of the fields declared here, only iFilesToDelete, iToolboxPartFolder and iConversionVersion
    /// are serialized. The rest are [NonSerialized] and come back empty after deserialization.
    /// ProcessUpdate recreates the property readers, iDupFiles, duplicate_files and iTBoxUpdateFile
    /// on each run, and iLoadGlobalTables refills the table lists.
    /// </summary>
    [Serializable]
	class ConvertToVer1600 : ToolboxUpdate
    {
        /// <summary>
        /// Read only by isDuplicateFile, which joins each value to iToolboxPartFolder and compares
        /// the result with a full file path, and which looks keys up by part-number suffix.
        /// initializeDupfiles resets it to an empty dictionary on each ProcessUpdate run.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, string> duplicate_files;

        /// <summary>
        /// Maps a part-number ID, or for user standards its suffix after the first underscore, to
        /// the file name that isDuplicateFile returns through its ref parameter.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, string> duplicate_copy_files;
        /// <summary>
        /// Lookup table of dupFileSpec entries built by initializeDupfiles. getDupFileSpec walks it
        /// in list order and returns the first entry whose second ID occurs in a row's part-number
        /// ID, so when two entries could match the same row the earlier one decides its new file
        /// name.
        /// </summary>
        [NonSerialized]
		protected List<dupFileSpec> iDupFiles;

        /// <summary>
        /// Every alternate-data table name seen by iLoadGlobalTables, lower-cased, across all
        /// standards it has walked. A table already in this list when it is seen again is treated
        /// as shared. Nothing in this class clears it, so repeated iLoadGlobalTables calls keep
        /// adding to the same set.
        /// </summary>
        [NonSerialized]
        private List<string> iAllTableNames;

        /// <summary>
        /// Pairs of standard name and lower-cased table name for tables met a second or later time
        /// by iLoadGlobalTables, recorded under the standard of the later sighting. For example, if
        /// standard A's configuration references table t first and standard B's references it
        /// afterwards, only (B, t) is stored, so iIsGlobalTable renames t for B's items but not for
        /// A's.
        /// </summary>
        [NonSerialized]
        private List<globalTable> iGlobalTables;

        /// <summary>
        /// Files that convertDb2's folder scan leaves alone, compared ignoring case. The list may
        /// be null, which convertDb2 checks. It is serialized with the update and exposed through
        /// FilesToDelete.
        /// </summary>
        private List<string> iFilesToDelete;

        /// <summary>
        /// The update file for the standard being converted. ProcessUpdate makes a fresh one per
        /// standard, and convertItem and AddAssignMetadataUpdate append steps to it, so they need
        /// ProcessUpdate to have assigned it first. Steps added are saved only if ProcessUpdate
        /// reaches Save for that standard.
        /// </summary>
        [NonSerialized]
        protected ToolboxUpdateFile iTBoxUpdateFile;

        /// <summary>
        /// Root that every relative part path is joined to; it ends in a backslash, e.g.
        /// "C:\Toolbox\" becomes "C:\Toolbox\browser\". The constructor appends without adding a
        /// separator, so the toolbox folder it receives needs a trailing backslash.
        /// </summary>
        private string iToolboxPartFolder;

        /// <summary>
        /// Default 1601, used as the Version of each per-standard conversion file. ProcessUpdate
        /// checks for an install file made with the fixed value 1600 before it checks for a
        /// conversion file made with this value.
        /// </summary>
        private int iConversionVersion = 1601;

        /// <summary>
        /// Custom property definitions read from the open database, created with flag false in
        /// ProcessUpdate. convertItem asks it for the definitions to attach to each enabled item.
        /// </summary>
        [NonSerialized]
        CustomPropsInDatabase iCustomProps;
        /// <summary>
        /// Second reader over the same database, created with flag true. CreateFastenerSpecsTable
        /// and AddAssignMetadataUpdate take the default value of its first definition for an item
        /// as TBOX_Color.
        /// </summary>
        [NonSerialized]
        CustomPropsInDatabase iColorProps;

		/// <summary>
		/// The database file name goes to the base class and comes back as Filename in
		/// ProcessUpdate; only the part folder is derived here.
		/// </summary>
		public ConvertToVer1600(string sToolboxFolder, string sDatabaseFilename)
            : base(sDatabaseFilename)
		{
			this.iToolboxPartFolder = sToolboxFolder + "browser" + "\\";
		}

		/// <summary>
		/// True in every state except eEncounteredError.
		/// </summary>
		public override bool CanProceedOnError
		{
			get
			{
				return this.UpdateState != UpdateState.eEncounteredError;
			}
		}

		/// <summary>
		/// Walks the whole browser folder tree on every read and counts the .sldprt files under it,
		/// so the value follows what is on disk at that moment. A browser folder that does not
		/// exist gives 0 because ProcessFolder adds nothing.
		/// </summary>
		public override int UpdateCount
		{
			get
			{
                List<string> sAllFiles = iGetAllTBoxFiles();
                if (sAllFiles != null)
                    return sAllFiles.Count;
                
                return 0;
			}
		}

		/// <summary>
		/// Returns true only when every standard it tries is converted or skipped without a failed
		/// Save or an exception, and Status is still empty at the end. Each standard gets its own
		/// update file, saved and registered with updateManager before the next standard starts, so
		/// a failure part way through leaves the files of earlier standards saved.
		/// </summary>
		public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
		{
            // Receives the open error from DbDatabase.Open through the ref argument. It is shown
            // in the message box but is not written to the log lines.
            string error = "";
            string itemToLog = "";


            try
            {
                // The backend flag chooses between the SQLite and OLE DB connections. Every later
                // SQL string and dataset builder in this class follows the same flag or
                // db.IsSQLite.
                DbDatabase pDatabase = new DbDatabase(this.Filename, updateManager.UseSQLiteDB);
                if (false == pDatabase.Open(true, ref error))
                {
                    LogError("Failed to open database " + this.Filename);
                    string errMsg = "Failed to open database " + this.Filename + ", " + error;
                    // A new form with TopMost set is passed as owner so the message box opens
                    // above other windows. The call blocks until the user closes the box.
                    System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form() { TopMost = true }, errMsg);
                    // Only this failure is also logged through updateManager; the later failure
                    // paths in this method log through LogError alone.
                    updateManager.LogError("Failed to open database " + this.Filename);
                    return false;
                }

                // The version row is checked before any reader or dup table is set up, so a
                // database that is too old leaves no state behind.
                using (DbRecordset rsVersion = new DbRecordset(pDatabase))
                {
                    if (rsVersion.Open("select * from [version]") == false)
                    {
                        LogError("Unable to open VERSION table in database " + this.Filename);
                        string errMsg = "Unable to open VERSION table in database " + this.Filename;
                        System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form() { TopMost = true }, errMsg);
                        return false;
                    }
                    else
                    {
                        // Read as text and parsed below with the en-US number format, so "15.5" is
                        // read the same way on machines whose culture uses a decimal comma. Text
                        // that is not a number makes Double.Parse throw, which the outer catch
                        // turns into a false result.
                        string sCurrentVersion = rsVersion.GetFieldValue("CurrentVersion");
                        System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");

                        // Both backends apply the same threshold: "14.9" is rejected with a
                        // message box, while "15" or higher lets the conversion continue.
                        if (updateManager.UseSQLiteDB)
                        {
                            if (Double.Parse(sCurrentVersion, ci.NumberFormat) < 15)
                            {
                                LogError("Database " + this.Filename + " has not been updated to the correct version");
                                string errMsg = "Database " + this.Filename + " has not been updated to the correct version";
                                System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form() { TopMost = true }, errMsg);
                                return false;
                            }
                        }
                        else
                        {
                            if (Double.Parse(sCurrentVersion, ci.NumberFormat) < 15)
                            {
                                LogError("Database " + this.Filename + " has not been updated to the correct version");
                                string errMsg = "Database " + this.Filename + " has not been updated to the correct version";
                                System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form() { TopMost = true }, errMsg);
                                return false;
                            }
                        }
                    }
                }

                // Both readers are created over the open database before any item is converted;
                // convertItem and CreateFastenerSpecsTable read them for every item.
                iCustomProps = new CustomPropsInDatabase(pDatabase, false);
                iColorProps = new CustomPropsInDatabase(pDatabase, true);

                // Rebuilds iDupFiles from the fixed list on each run, so the lookups in
                // getDupFileSpec do not depend on an earlier run.
                this.initializeDupfiles();

                string sSQL = String.Empty;
                string sIsToolbox = String.Empty;
                // The boolean literal differs by backend: SQLite stores IsToolbox as 1, while the
                // OLE DB database compares against true.
                if (updateManager.UseSQLiteDB)
                    sIsToolbox = "1";
                else
                    sIsToolbox = "true";

                sSQL = "select * from [standards] where IsToolbox=" + sIsToolbox;
                using (RsStandards rsStds = new RsStandards(pDatabase, sSQL, false))
                {
                    while (false == rsStds.IsEOF())
                    {
                        // The registered sign is removed only for the name passed to
                        // InstallStandard and written to the log. The query in convertDb2 and the
                        // update file description still use rsStds.Name unchanged.
                        var sStdName = System.Text.RegularExpressions.Regex.Replace(rsStds.Name, "®", "");
                        // A protected standard is converted only when
                        // updateManager.InstallStandard accepts it; otherwise it is logged as
                        // ignored and the loop moves to the next row. Unprotected standards skip
                        // this check.
                        if (rsStds.Protected)
                        {
                            if (false == updateManager.InstallStandard(sStdName))
                            {
                                updateManager.LogError("Ignoring standard " + sStdName);
                                rsStds.MoveNext();
                                continue;
                            }
                        }
 
                        updateManager.LogError("Processing standard " + sStdName);
                        // This update file is never saved. It is built with Description "Install
                        // <name>" and Version 1600 only so that its Filename can be tested; if
                        // that file already sits in the update folder, the standard is skipped.
                        ToolboxUpdateFile uF = new ToolboxUpdateFile();
                        uF.Description = "Install " + sStdName;
                        uF.Version = 1600;
                        if (System.IO.File.Exists(updateManager.ToolboxUpdateFolder + uF.Filename))
                        {
                            rsStds.MoveNext();
                            continue;
                        }

                        // Same test for the conversion file itself: when a file for this standard
                        // and ConversionVersion already exists, the standard was converted on an
                        // earlier run and is skipped. Otherwise this object becomes the shared
                        // iTBoxUpdateFile that convertItem fills.
                        iTBoxUpdateFile = new ToolboxUpdateFile();
                        iTBoxUpdateFile.Description = "Convert " + rsStds.Name;
                        iTBoxUpdateFile.Version = this.ConversionVersion;

                        if (System.IO.File.Exists(updateManager.ToolboxUpdateFolder + iTBoxUpdateFile.Filename))
                        {
                            rsStds.MoveNext();
                            continue;
                        }
                        // Duplicate rows are queued first. Their copy steps read the shared file
                        // at its current path, and the second pass may queue a move of that same
                        // file, so the copies sit ahead of the move in iTBoxUpdateFile. Each
                        // configuration row is handled in exactly one of the two passes.
                        this.convertDb2(pDatabase, updateManager, rsStds.Name, true);    // convert dups
                        this.convertDb2(pDatabase, updateManager, rsStds.Name, false);  // convert non dups

                        // A standard that produced no steps leaves no conversion file, so the
                        // existence test above does not skip it on a later run.
                        if (iTBoxUpdateFile.UpdateCount > 0)
                        {
                            // the library index is rebuilt once the standard's files have moved
                            iTBoxUpdateFile.AddUpdate(new ToolboxUpdateBuildIndex(updateManager.ToolboxFolder));
                            // Save must succeed before the file is handed to updateManager. A
                            // failed save ends the whole run with false and leaves the files of
                            // earlier standards registered.
                            if (iTBoxUpdateFile.Save(updateManager))
                            {
                                updateManager.AddUpdatesFile(iTBoxUpdateFile);
                            }
                            else
                            {
                                LogError("Failed to save " + iTBoxUpdateFile.Filename);
                                return false;
                            }
                        }
                        rsStds.MoveNext();
                    } // while true rsStds.IsEOF
                } // using rsStds
            }  // try
            catch (System.Exception ex)
            {
                // Any exception from the loop ends the run with false. This includes a failed
                // version parse, and any exception thrown inside convertDb2 outside convertItem.
                LogError("Exception caught processing '" + itemToLog + "': " + ex.Message);
                return false;
            }

            // Even when every standard was handled, a non-empty Status makes the result false.
            if (String.IsNullOrEmpty(Status))
                return true;

            return false;
		}

        /// <summary>
        /// Builds the fixed lookup of dupFileSpec entries, each given as master part-number ID,
        /// part-number ID, shared file name and new file name. getDupFileSpec reads only the two
        /// IDs and the new file name; the file it copies from comes from the database row. A row
        /// whose part-number ID matches an entry gets its own copy of the file, under the new name,
        /// in the first conversion pass.
        /// </summary>
        protected void initializeDupfiles()
        {
            // Empties duplicate_files; the entries below go to iDupFiles only.
            duplicate_files = new Dictionary<string, string>();
            iDupFiles = new List<dupFileSpec>();

            // Example: a row with part-number ID TBB2_AI_BEARINGS_PN gets a copy named Thrust Ball
            // Bearing2_AI.sldprt, and the spec records TBB1_AI_BEARINGS_PN as its master.
            iDupFiles.Add(new dupFileSpec("TBB1_AI_BEARINGS_PN", "TBB2_AI_BEARINGS_PN", "Thrust Ball Bearing_AI.sldprt", "Thrust Ball Bearing2_AI.sldprt"));
            iDupFiles.Add(new dupFileSpec("TBB1_AI_BEARINGS_PN", "TBB3_AI_BEARINGS_PN", "Thrust Ball Bearing_AI.sldprt", "Thrust Ball Bearing3_AI.sldprt"));
            iDupFiles.Add(new dupFileSpec("TBB1_AI_BEARINGS_PN", "TBB4_AI_BEARINGS_PN", "Thrust Ball Bearing_AI.sldprt", "Thrust Ball Bearing4_AI.sldprt"));
            iDupFiles.Add(new dupFileSpec("TBB1_AI_BEARINGS_PN", "TBB5_AI_BEARINGS_PN", "Thrust Ball Bearing_AI.sldprt", "Thrust Ball Bearing5_AI.sldprt"));
            iDupFiles.Add(new dupFileSpec("TBB1_AI_BEARINGS_PN", "TBB6_AI_BEARINGS_PN", "Thrust Ball Bearing_AI.sldprt", "Thrust Ball Bearing6_AI.sldprt"));
            iDupFiles.Add(new dupFileSpec("TCR1_AI_BEARINGS_PN", "TCR2_AI_BEARINGS_PN", "Thrust Roller Bearing_AI.sldprt", "Thrust Roller Bearing2_AI.sldprt"));
            iDupFiles.Add(new dupFileSpec("TCR1_AI_BEARINGS_PN", "TCR3_AI_BEARINGS_PN", "Thrust Roller Bearing_AI.sldprt", "Thrust Roller Bearing3_AI.sldprt"));
            iDupFiles.Add(new dupFileSpec("TBB1_68_AM_BEARINGS_PN", "TBB2_68_AM_BEARINGS_PN", "Thrust Ball Bearing_68_AM.sldprt", "Thrust Ball Bearing2_68_AM.sldprt"));
            iDupFiles.Add(new dupFileSpec("TBB1_68_AM_BEARINGS_PN", "TBB3_68_AM_BEARINGS_PN", "Thrust Ball Bearing_68_AM.sldprt", "Thrust Ball Bearing3_68_AM.sldprt"));
            iDupFiles.Add(new dupFileSpec("TBB1_68_AM_BEARINGS_PN", "TBB4_68_AM_BEARINGS_PN", "Thrust Ball Bearing_68_AM.sldprt", "Thrust Ball Bearing4_68_AM.sldprt"));
            iDupFiles.Add(new dupFileSpec("TCR1_AM_BEARINGS_PN", "TCR2_AM_BEARINGS_PN", "Thrust Roller Bearing_AM.sldprt", "Thrust Roller Bearing2_AM.sldprt"));
            iDupFiles.Add(new dupFileSpec("TPRB1_AS_BEARINGS_PN", "TPRB2_AS_BEARINGS_PN", "Taper Roller Bearing_AS.sldprt", "Taper Roller Bearing2_AS.sldprt"));
            iDupFiles.Add(new dupFileSpec("TPRB1_AS_BEARINGS_PN", "TPRB3_AS_BEARINGS_PN", "Taper Roller Bearing_AS.sldprt", "Taper Roller Bearing3_AS.sldprt"));
            iDupFiles.Add(new dupFileSpec("TPRB1_AS_BEARINGS_PN", "TPRB4_AS_BEARINGS_PN", "Taper Roller Bearing_AS.sldprt", "Taper Roller Bearing4_AS.sldprt"));
            iDupFiles.Add(new dupFileSpec("TPRB1_AS_BEARINGS_PN", "TPRB5_AS_BEARINGS_PN", "Taper Roller Bearing_AS.sldprt", "Taper Roller Bearing5_AS.sldprt"));
            iDupFiles.Add(new dupFileSpec("TPRB1_AS_BEARINGS_PN", "TPRB6_AS_BEARINGS_PN", "Taper Roller Bearing_AS.sldprt", "Taper Roller Bearing6_AS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HBOLT4014_BSI_BS_PN", "HBOLT8765_BSI_BS_PN", "Hex Bolt GradeAB_BSI.sldprt", "Hex Bolt GradeAB2_BSI.sldprt"));
            iDupFiles.Add(new dupFileSpec("HBOLT4017_BSI_BS_PN", "HBOLT8676_BSI_BS_PN", "Hex Screw GradeAB_BSI.sldprt", "Hex Screw GradeAB2_BSI.sldprt"));
            iDupFiles.Add(new dupFileSpec("TPRB1_BSI_BEARINGS_PN", "TPRB2_BSI_BEARINGS_PN", "Taper Roller Bearing_BSI.sldprt", "Taper Roller Bearing2_BSI.sldprt"));
            iDupFiles.Add(new dupFileSpec("TPRB1_BSI_BEARINGS_PN", "TPRB3_BSI_BEARINGS_PN", "Taper Roller Bearing_BSI.sldprt", "Taper Roller Bearing3_BSI.sldprt"));
            iDupFiles.Add(new dupFileSpec("TPRB1_BSI_BEARINGS_PN", "TPRB4_BSI_BEARINGS_PN", "Taper Roller Bearing_BSI.sldprt", "Taper Roller Bearing4_BSI.sldprt"));
            iDupFiles.Add(new dupFileSpec("TPRB1_BSI_BEARINGS_PN", "TPRB5_BSI_BEARINGS_PN", "Taper Roller Bearing_BSI.sldprt", "Taper Roller Bearing5_BSI.sldprt"));
            iDupFiles.Add(new dupFileSpec("SUPPORT988_DIN_WASHERS_PN", "SHIM988_DIN_WASHERS_PN", "Shim-Support Ring_DIN.sldprt", "Shim-Support Ring2_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("DCNUT1587_DIN_NUTS_PN", "DCNUT1587_FINE_DIN_NUTS_PN", "Domed cap nut_DIN.sldprt", "Domed cap nut fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT6923_DIN_NUTS_PN", "HNUTFINE6923_DIN_NUTS_PN", "Hex Flange Nut_DIN.sldprt", "Hex Flange Nut fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("PTNUTS7040_DIN_NUTS_PN", "PTNUT10512_DIN_NUTS_PN", "prevailing torque nut style 1 insert_DIN.sldprt", "prevailing torque nut style 1 insert fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("PTNUTS7040_DIN_NUTS_PN", "PTNUT10513_DIN_NUTS_PN", "prevailing torque nut style 2_DIN.sldprt", "prevailing torque nut style 2 fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("SHCSCREW912_DIN_BS_PN", "SHCSCREWFINE912_DIN_BS_PN", "Socket Head Cap Screw_DIN.sldprt", "Socket Head Cap Screw fine_DIN.sldprt"));        
            iDupFiles.Add(new dupFileSpec("HFLBOLT6921_DIN_BS_PN", "HFLBOLTFINE6921_DIN_BS_PN", "Hex Flange Bolt_DIN.sldprt", "Hex Flange Bolt fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("HBOLT24017_DIN_BS_PN", "HBOLT28676_DIN_BS_PN", "Hex Screw GradeAB_DIN.sldprt", "Hex Screw GradeAB fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("HBOLT24014_DIN_BS_PN", "HBOLT28765_DIN_BS_PN", "Hex Bolt GradeAB_DIN.sldprt", "Hex Bolt GradeAB fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("SS561_DIN_BS_PN", "SSFINE561_DIN_BS_PN", "Hex Set Screw Dog Point_DIN.sldprt", "Hex Set Screw Dog Point fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("SS564_DIN_BS_PN", "SSFINE564_DIN_BS_PN", "Hex Set Screw Cone Point_DIN.sldprt", "Hex Set Screw Cone Point fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("STUD_1D938_DIN_BS_PN", "STUD_1Dfine938_DIN_BS_PN", "Stud1D_DIN.sldprt", "Stud1D fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("STUD_125D939_DIN_BS_PN", "STUD_125Dfine939_DIN_BS_PN", "Stud125D_DIN.sldprt", "Stud125D fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("STUD_25D940_DIN_BS_PN", "STUD_25Dfine940_DIN_BS_PN", "Stud25D_DIN.sldprt", "Stud25D fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("STUD_2D835_DIN_BS_PN", "STUD_2Dfine835_DIN_BS_PN", "Stud2D_DIN.sldprt", "Stud2D fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("STUD_2DMFS949_1_DIN_BS_PN", "STUD_2DMFSFINE949_1_DIN_BS_PN", "Stud2dMFS_DIN.sldprt", "Stud2dMFS fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("STUD_25DMFS949_2_DIN_BS_PN", "STUD_25DMFSfine949_2_DIN_BS_PN", "Stud25dMFS_DIN.sldprt", "Stud25dMFS fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("STUDBOLT976_1_DIN_BS_PN", "STUDBOLTfine976_1_DIN_BS_PN", "StudBolt_DIN.sldprt", "StudBolt fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("STUDBOLTMFS976_2_DIN_BS_PN", "STUDBOLTMFSfine976_2_DIN_BS_PN", "StudBoltMFS_DIN.sldprt", "StudBoltMFS fine_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("SUPPORT988_DIN_WASHERS_PN", "SHIM988_DIN_WASHERS_PN", "Shim-Support Ring_DIN.sldprt", "Shim Ring_DIN.sldprt"));
            iDupFiles.Add(new dupFileSpec("HSRTLBOLT7411_ISO_BS_PN", "HSSTLBOLT7412_ISO_BS_PN", "Hex Structural Bolt GradeC_ISO.sldprt", "Hex Structural Bolt GradeC short_ISO.sldprt"));        
            iDupFiles.Add(new dupFileSpec("HBOLT4017_ISO_BS_PN", "HBOLT8676_ISO_BS_PN", "Hex Screw GradeAB_ISO.sldprt", "Hex Screw GradeAB fine_ISO.sldprt"));
            iDupFiles.Add(new dupFileSpec("HBOLT4014_ISO_BS_PN", "HBOLT8765_ISO_BS_PN", "Hex Bolt GradeAB_ISO.sldprt", "Hex Bolt GradeAB fine_ISO.sldprt"));
            iDupFiles.Add(new dupFileSpec("TPRB1_ISO_BEARINGS_PN", "TPRB2_ISO_BEARINGS_PN", "Taper Roller Bearing_ISO.sldprt", "Taper Roller Bearing3_ISO.sldprt"));
            iDupFiles.Add(new dupFileSpec("TPRB1_ISO_BEARINGS_PN", "TPRB3_ISO_BEARINGS_PN", "Taper Roller Bearing_ISO.sldprt", "Taper Roller Bearing4_ISO.sldprt"));
            iDupFiles.Add(new dupFileSpec("TPRB1_ISO_BEARINGS_PN", "TPRB4_ISO_BEARINGS_PN", "Taper Roller Bearing_ISO.sldprt", "Taper Roller Bearing5_ISO.sldprt"));
            iDupFiles.Add(new dupFileSpec("TPRB1_ISO_BEARINGS_PN", "TPRB5_ISO_BEARINGS_PN", "Taper Roller Bearing_ISO.sldprt", "Taper Roller Bearing6_ISO.sldprt"));
            iDupFiles.Add(new dupFileSpec("HBOLT1180p3_JIS_BS_PN", "HBOLT1180p3_FINE_JIS_BS_PN", "Nominal Diameter Hexagon Head Bolt_A_JIS.sldprt", "Nominal Diameter Hexagon Head Bolt_A fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HBOLT1180p4_JIS_BS_PN", "HBOLT1180p4_FINE_JIS_BS_PN", "Nominal Diameter Hexagon Head Bolt_B_JIS.sldprt", "Nominal Diameter Hexagon Head Bolt_B fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HBOLT1180p5_JIS_BS_PN", "HBOLT1180p5_FINE_JIS_BS_PN", "Continuous Thread Hexagon Head Bolt_A_JIS.sldprt", "Continuous Thread Hexagon Head Bolt_A fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HBOLT1180p6_JIS_BS_PN", "HBOLT1180p6_FINE_JIS_BS_PN", "Continuous Thread Hexagon Head Bolt_B_JIS.sldprt", "Continuous Thread Hexagon Head Bolt_B fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HFLBOLT1189p1_JIS_BS_PN", "HFLBOLT1189p1_FINE_JIS_BS_PN", "Hexagon Bolt With Flange Type1_JIS.sldprt", "Hexagon Bolt With Flange Type1 fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HFLBOLT1189p2_JIS_BS_PN", "HFLBOLT1189p2_FINE_JIS_BS_PN", "Hexagon Bolt With Flange Type2_JIS.sldprt", "Hexagon Bolt With Flange Type2 fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("SHBOLT1182p1_JIS_BS_PN", "SHBOLT1182p2_JIS_BS_PN", "Square Head Bolt_JIS.sldprt", "Square Head Bolt Semi Finished_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("SHBOLT1182p1_JIS_BS_PN", "SHBOLT1182p3_JIS_BS_PN", "Square Head Bolt_JIS.sldprt", "Square Head Bolt Finished_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1181p34_JIS_NUTS_PN", "HNUT1181p34__FINE_JIS_NUTS_PN", "Hexagon Nut Style 1_AB_JIS.sldprt", "Hexagon Nut Style 1_AB fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1184p56_JIS_NUTS_PN", "HNUT1181p56__FINE_JIS_NUTS_PN", "Hexagon Nut Style 2_AB_JIS.sldprt", "Hexagon Nut Style 2_AB fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1184p89_JIS_NUTS_PN", "HNUT1184p89_FINE_JIS_NUTS_PN", "Hexagon Thin Nut Double Chamfered_AB_JIS.sldprt", "Hexagon Nut Double Chamfered_AB fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1181a1c1_JIS_NUTS_PN", "HNUT1181a1c1_FINE_JIS_NUTS_PN", "Hexagon Nut_1_JIS.sldprt", "Hexagon Nut_1 fine_JIS.sldprt"));
            // Three entries share the master HNUT1181a1c1_JIS_NUTS_PN, so in the first pass the
            // one file that master points at is copied three times, once per dependent ID and new
            // name.
            iDupFiles.Add(new dupFileSpec("HNUT1181a1c1_JIS_NUTS_PN", "HNUT1181a2c1_JIS_NUTS_PN", "Hexagon Nut_1_JIS.sldprt", "Hexagon Nut_1 small_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1181a1c1_JIS_NUTS_PN", "HNUT1181a2c1_FINE_JIS_NUTS_PN", "Hexagon Nut_1_JIS.sldprt", "Hexagon Nut_1 small fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1181a1c2_JIS_NUTS_PN", "HNUT1181a1c2_FINE_JIS_NUTS_PN", "Hexagon Nut_2_JIS.sldprt", "Hexagon Nut_2 fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1181a1c2_JIS_NUTS_PN", "HNUT1181a2c2_JIS_NUTS_PN", "Hexagon Nut_2_JIS.sldprt", "Hexagon Nut_2 small_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1181a1c2_JIS_NUTS_PN", "HNUT1181a2c2_FINE_JIS_NUTS_PN", "Hexagon Nut_2_JIS.sldprt", "Hexagon Nut_2 small fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1181a1c3_JIS_NUTS_PN", "HNUT1181a1c3_FINE_JIS_NUTS_PN", "Hexagon Nut_3_JIS.sldprt", "Hexagon Nut_3 fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1181a1c3_JIS_NUTS_PN", "HNUT1181a2c3_JIS_NUTS_PN", "Hexagon Nut_3_JIS.sldprt", "Hexagon Nut_3 small_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1181a1c3_JIS_NUTS_PN", "HNUT1181a2c3_FINE_JIS_NUTS_PN", "Hexagon Nut_3_JIS.sldprt", "Hexagon Nut_3 small fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1181a1c4_JIS_NUTS_PN", "HNUT1181a1c4_FINE_JIS_NUTS_PN", "Hexagon Nut_4_JIS.sldprt", "Hexagon Nut_4 fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1181a1c4_JIS_NUTS_PN", "HNUT1181a2c4_JIS_NUTS_PN", "Hexagon Nut_4_JIS.sldprt", "Hexagon Nut_4 small_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1181a1c4_JIS_NUTS_PN", "HNUT1181a2c4_FINE_JIS_NUTS_PN", "Hexagon Nut_4_JIS.sldprt", "Hexagon Nut_4 small fine_JIS.sldprt"));        
            iDupFiles.Add(new dupFileSpec("HFNUT1190_JIS_NUTS_PN", "HFNUT1190_FINE_JIS_NUTS_PN", "Hexagon Nut with Flange_JIS.sldprt", "Hexagon Nut with Flange fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("DCNUT1183_1_REG_JIS_NUTS_PN", "DCNUT1183_1_REG_FINE_JIS_NUTS_PN", "Domed cap nut_1_JIS.sldprt", "Domed cap nut_1 fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("DCNUT1183_1_SMALL_JIS_NUTS_PN", "DCNUT1183_1_SMALL_FINE_JIS_NUTS_PN", "Small size domed cap nut_1_JIS.sldprt", "Small size domed cap nut_1 fine_JIS.sldprt"));        
            iDupFiles.Add(new dupFileSpec("DCNUT1183_2_REG_JIS_NUTS_PN", "DCNUT1183_2_REG_FINE_JIS_NUTS_PN", "Domed cap nut_2_JIS.sldprt", "Domed cap nut_2 fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("DCNUT1183_2_SMALL_JIS_NUTS_PN", "DCNUT1183_2_SMALL_FINE_JIS_NUTS_PN", "Small size domed cap nut_2_JIS.sldprt", "Small size domed cap nut_2 fine_JIS.sldprt"));        
            iDupFiles.Add(new dupFileSpec("DCNUT1183_3_REG_JIS_NUTS_PN", "DCNUT1183_3_REG_FINE_JIS_NUTS_PN", "Domed cap nut_3_JIS.sldprt", "Domed cap nut_3 fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("DCNUT1183_3_SMALL_JIS_NUTS_PN", "DCNUT1183_3_SMALL_FINE_JIS_NUTS_PN", "Small size domed cap nut_3_JIS.sldprt", "Small size domed cap nut_3 fine_JIS.sldprt"));        
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c3_LOW_JIS_NUTS_PN", "HNUT1170p1c3_LOW_FINE_JIS_NUTS_PN", "Hexagon Slotted Nut Low_3_JIS.sldprt", "Hexagon Slotted Nut Low_3 fine_JIS.sldprt"));        
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c3_LOW_JIS_NUTS_PN", "HNUT1170p2c3_LOW_JIS_NUTS_PN", "Hexagon Slotted Nut Low_3_JIS.sldprt", "Hexagon Slotted Nut Low_3 small_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c3_LOW_JIS_NUTS_PN", "HNUT1170p2c3_LOW_FINE_JIS_NUTS_PN", "Hexagon Slotted Nut Low_3_JIS.sldprt", "Hexagon Slotted Nut Low_3 small fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c1_LOW_JIS_NUTS_PN", "HNUT1170p1c1_LOW_FINE_JIS_NUTS_PN", "Hexagon Slotted Nut Low_1_JIS.sldprt", "Hexagon Slotted Nut Low_1 fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c1_LOW_JIS_NUTS_PN", "HNUT1170p2c1_LOW_JIS_NUTS_PN", "Hexagon Slotted Nut Low_1_JIS.sldprt", "Hexagon Slotted Nut Low_1 small_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c1_LOW_JIS_NUTS_PN", "HNUT1170p2c1_LOW_FINE_JIS_NUTS_PN", "Hexagon Slotted Nut Low_1_JIS.sldprt", "Hexagon Slotted Nut Low_1 small fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c3_HIGH_JIS_NUTS_PN", "HNUT1170p1c3_HIGH_FINE_JIS_NUTS_PN", "Hexagon Slotted Nut High_3_JIS.sldprt", "Hexagon Slotted Nut High_3 fine_JIS.sldprt"));        
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c3_HIGH_JIS_NUTS_PN", "HNUT1170p2c3_HIGH_JIS_NUTS_PN", "Hexagon Slotted Nut High_3_JIS.sldprt", "Hexagon Slotted Nut High_3 small_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c3_HIGH_JIS_NUTS_PN", "HNUT1170p2c3_HIGH_FINE_JIS_NUTS_PN", "Hexagon Slotted Nut High_3_JIS.sldprt", "Hexagon Slotted Nut High_3 small fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c1_HIGH_JIS_NUTS_PN", "HNUT1170p1c1_HIGH_FINE_JIS_NUTS_PN", "Hexagon Slotted Nut High_1_JIS.sldprt", "Hexagon Slotted Nut High_1 fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c1_HIGH_JIS_NUTS_PN", "HNUT1170p2c1_HIGH_JIS_NUTS_PN", "Hexagon Slotted Nut High_1_JIS.sldprt", "Hexagon Slotted Nut High_1 small_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c1_HIGH_JIS_NUTS_PN", "HNUT1170p2c1_HIGH_FINE_JIS_NUTS_PN", "Hexagon Slotted Nut High_1_JIS.sldprt", "Hexagon Slotted Nut High_1 small fine_JIS.sldprt"));        
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c2_LOW_JIS_NUTS_PN", "HNUT1170p1c2_LOW_FINE_JIS_NUTS_PN", "Hexagon Castle Nut Low_2_JIS.sldprt", "Hexagon Castle Nut Low_2 fine_JIS.sldprt"));        
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c2_LOW_JIS_NUTS_PN", "HNUT1170p2c2_LOW_JIS_NUTS_PN", "Hexagon Castle Nut Low_2_JIS.sldprt", "Hexagon Castle Nut Low_2 small_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c2_LOW_JIS_NUTS_PN", "HNUT1170p2c2_LOW_FINE_JIS_NUTS_PN", "Hexagon Castle Nut Low_2_JIS.sldprt", "Hexagon Castle Nut Low_2 small fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c4_LOW_JIS_NUTS_PN", "HNUT1170p1c4_LOW_FINE_JIS_NUTS_PN", "Hexagon Castle Nut Low_4_JIS.sldprt", "Hexagon Castle Nut Low_4 fine_JIS.sldprt"));        
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c4_LOW_JIS_NUTS_PN", "HNUT1170p2c4_LOW_JIS_NUTS_PN", "Hexagon Castle Nut Low_4_JIS.sldprt", "Hexagon Castle Nut Low_4 small_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c4_LOW_JIS_NUTS_PN", "HNUT1170p2c4_LOW_FINE_JIS_NUTS_PN", "Hexagon Castle Nut Low_4_JIS.sldprt", "Hexagon Castle Nut Low_4 small fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c2_HIGH_JIS_NUTS_PN", "HNUT1170p1c2_HIGH_FINE_JIS_NUTS_PN", "Hexagon Castle Nut High_2_JIS.sldprt", "Hexagon Castle Nut High_2 fine_JIS.sldprt"));        
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c2_HIGH_JIS_NUTS_PN", "HNUT1170p2c2_HIGH_JIS_NUTS_PN", "Hexagon Castle Nut High_2_JIS.sldprt", "Hexagon Castle Nut High_2 small_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c2_HIGH_JIS_NUTS_PN", "HNUT1170p2c2_HIGH_FINE_JIS_NUTS_PN", "Hexagon Castle Nut High_2_JIS.sldprt", "Hexagon Castle Nut High_2 small fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c4_HIGH_JIS_NUTS_PN", "HNUT1170p1c4_HIGH_FINE_JIS_NUTS_PN", "Hexagon Castle Nut High_4_JIS.sldprt", "Hexagon Castle Nut High_4 fine_JIS.sldprt"));        
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c4_HIGH_JIS_NUTS_PN", "HNUT1170p2c4_HIGH_JIS_NUTS_PN", "Hexagon Castle Nut High_4_JIS.sldprt", "Hexagon Castle Nut High_4 small_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("HNUT1170p1c4_HIGH_JIS_NUTS_PN", "HNUT1170p2c4_HIGH_FINE_JIS_NUTS_PN", "Hexagon Castle Nut High_4_JIS.sldprt", "Hexagon Castle Nut High_4 small fine_JIS.sldprt"));
            iDupFiles.Add(new dupFileSpec("SPRING_A2808_JIS_PINS_PN", "SPRING_B2808_JIS_PINS_PN", "Spring Pin_AB_JIS.sldprt", "Spring Pin_B_JIS.sldprt"));
            // Six entries share the master RBB_XL_TFM_BEARINGS_PN, and each dependent ID gets its
            // own copy of that one file.
            iDupFiles.Add(new dupFileSpec("RBB_XL_TFM_BEARINGS_PN", "RBB_Mk_TFM_BEARINGS_PN", "Radial Ball Bearing_TFM.sldprt", "Radial Ball Bearing 300K_TFM.sldprt"));
            iDupFiles.Add(new dupFileSpec("RBB_XL_TFM_BEARINGS_PN", "RBB_Mw_TFM_BEARINGS_PN", "Radial Ball Bearing_TFM.sldprt", "Radial Ball Bearing 300W_TFM.sldprt"));
            iDupFiles.Add(new dupFileSpec("RBB_XL_TFM_BEARINGS_PN", "RBB_Lk_TFM_BEARINGS_PN", "Radial Ball Bearing_TFM.sldprt", "Radial Ball Bearing 200K_TFM.sldprt"));
            iDupFiles.Add(new dupFileSpec("RBB_XL_TFM_BEARINGS_PN", "RBB_Lw_TFM_BEARINGS_PN", "Radial Ball Bearing_TFM.sldprt", "Radial Ball Bearing 200W_TFM.sldprt"));
            iDupFiles.Add(new dupFileSpec("RBB_XL_TFM_BEARINGS_PN", "RBB_UL_TFM_BEARINGS_PN", "Radial Ball Bearing_TFM.sldprt", "Radial Ball Bearing 9300K_TFM.sldprt"));
            iDupFiles.Add(new dupFileSpec("RBB_XL_TFM_BEARINGS_PN", "RBB_EL_TFM_BEARINGS_PN", "Radial Ball Bearing_TFM.sldprt", "Radial Ball Bearing 9100K_TFM.sldprt"));
            iDupFiles.Add(new dupFileSpec("ABB_L_68_TFM_BEARINGS_PN", "ABB_M_68_TFM_BEARINGS_PN", "Angular Contact Ball Bearing_68_TFM.sldprt", "Angular Contact Ball Bearing_68 Medium_TFM.sldprt"));
            iDupFiles.Add(new dupFileSpec("ABB_L_68_TFM_BEARINGS_PN", "ABB_H_68_TFM_BEARINGS_PN", "Angular Contact Ball Bearing_68_TFM.sldprt", "Angular Contact Ball Bearing_68 Heavy_TFM.sldprt"));
        }

		/// <summary>
		/// Collects, depth first, the full paths of every .sldprt file in sFolderName and in all
		/// folders below it. Paths are appended to the caller's list, each folder's files before
		/// those of its subfolders. A folder that does not exist adds nothing and is not an error.
		/// </summary>
		private void ProcessFolder(string sFolderName, ref List<string> arrayFiles)
		{
            if ( false == System.IO.Directory.Exists(sFolderName))
            {
                return;
            }

            System.IO.DirectoryInfo diFolder = new System.IO.DirectoryInfo(sFolderName);
            // Files of this folder only; subfolders are handled by the recursive call below.
            System.IO.FileInfo[] sAllFiles = diFolder.GetFiles("*.sldprt");
            if (sAllFiles != null)
            {
                foreach (System.IO.FileInfo fi in sAllFiles)
                {
                    arrayFiles.Add(fi.FullName);
                }
            }

            System.IO.DirectoryInfo[] sAllFolders = diFolder.GetDirectories();
            if (sAllFolders != null)
            {
                foreach (System.IO.DirectoryInfo di in sAllFolders)
                {
                    // The same list is passed down, so every level appends to the caller's list.
                    ProcessFolder(di.FullName, ref arrayFiles);
                }
            }
			return;
		}

        /// <summary>
        /// Builds a fresh list on each call; UpdateCount uses its count.
        /// </summary>
        private List<string> iGetAllTBoxFiles()
        {
            List<string> aAllFiles = new List<string>();
            this.ProcessFolder(iToolboxPartFolder, ref aAllFiles);

            return aAllFiles;
        }

        /// <summary>
        /// Walks the given standards and, for each toolbox category, fastener and configuration
        /// row, opens the row's configuration table and collects the AltDataSource tables it names,
        /// recording shared tables in iGlobalTables. Results accumulate across calls. The recordset
        /// is rewound with MoveFirst at the end so the caller can walk the same standards again.
        /// </summary>
        private void iLoadGlobalTables(DbDatabase db, RsStandards rsStds)
        {
            while (false == rsStds.IsEOF())
            {
                // This is the name stored in each globalTable. iIsGlobalTable later compares it
                // with FastenerSpecs.Standard, which convertDb2 sets from rsStds.Name.
                string stdName = rsStds.GetFieldValue("Name");
                string sSQL = String.Empty;
                if (db.IsSQLite)
                {
                    // Only categories flagged as toolbox are walked here, while convertDb2 walks
                    // every category of a standard.
                    sSQL = "select * from " + rsStds.CategoryID + " where [IsToolbox]=1";
                }
                else
                {
                    sSQL = "select * from " + rsStds.CategoryID + " where [IsToolbox]=True";
                }
                using (RsCategories rsCats = new RsCategories(db, sSQL, true))
                {
                    while (false == rsCats.IsEOF())
                    {
                        using (DbRecordset rsFasteners = new DbRecordset(db))
                        {
                            if (db.IsSQLite)
                            {
                                // COLLATE NOCASE makes the SQLite comparison ignore case. Quotes
                                // in the ID are doubled so the value stays inside the string
                                // literal.
                                sSQL = "select * from " + rsStds.TypeID + " where [categoryid]='" + rsCats.TypeID.Replace("'", "''") + "' COLLATE NOCASE";
                            }
                            else
                            {
                                sSQL = "select * from " + rsStds.TypeID + " where [categoryid]='" + rsCats.TypeID.Replace("'", "''") + "'";
                            }
                            if ( rsFasteners.Open(sSQL, true) )
                            {
                                while (false == rsFasteners.IsEOF())
                                {
                                    using (DbRecordset rsFastCfg = new DbRecordset(db))
                                    {
                                        if (db.IsSQLite)
                                        {
                                            // Each fastener's categoryid names the table that
                                            // holds its configuration rows; the row is picked by
                                            // its id.
                                            sSQL = "select * from " + rsFasteners.GetFieldValue("categoryid") + " where [id]='" + rsFasteners.GetFieldValue("id").Replace("'", "''") + "' COLLATE NOCASE";
                                        }
                                        else
                                        {
                                            sSQL = "select * from " + rsFasteners.GetFieldValue("categoryid") + " where [id]='" + rsFasteners.GetFieldValue("id").Replace("'", "''") + "'";
                                        }
                                        if (rsFastCfg.Open(sSQL))
                                        {
                                            while (false == rsFastCfg.IsEOF())
                                            {
                                                string cfgTableName = rsFastCfg.GetFieldValue("ConfigurationTable");
                                                if (!String.IsNullOrEmpty(cfgTableName))
                                                {

                                                    // The stored name's first character is dropped and
                                                    // the standard's TableNamePrefix is put in its
                                                    // place, e.g. prefix "STD" and "#Bolt_Cfg" give
                                                    // "STDBolt_Cfg". convertDb2 and both dataset
                                                    // builders apply the same rule, so the names here
                                                    // match theirs.
                                                    string fullTableName = rsStds.TableNamePrefix + cfgTableName.Substring(1, cfgTableName.Length - 1);
                                                    using (DbRecordset rsCfg = new DbRecordset(db))
                                                    {
                                                        // A configuration table that cannot be opened is
                                                        // skipped silently.
                                                        if (rsCfg.Open("select * from " + fullTableName))
                                                        {
                                                            // determine if table is shared
                                                            List<string> tablesReferenced = new List<string>();
                                                            // Each alternate table is listed once per
                                                            // configuration table, so many rows of one
                                                            // configuration table naming the same table count as
                                                            // a single reference.
                                                            while (false == rsCfg.IsEOF())
                                                            {
                                                                string sAltDataSource = rsCfg.GetFieldValue("AltDataSource");
                                                                if (!String.IsNullOrEmpty(sAltDataSource))
                                                                {
                                                                    string sAltDataSourceFull = rsStds.TableNamePrefix + sAltDataSource.Substring(1, sAltDataSource.Length - 1);
                                                                    // Lower-cased so the membership tests below ignore
                                                                    // case; iIsGlobalTable also compares ignoring case.
                                                                    sAltDataSourceFull = sAltDataSourceFull.ToLower();
                                                                    if (false == tablesReferenced.Contains(sAltDataSourceFull))
                                                                        tablesReferenced.Add(sAltDataSourceFull);
                                                                }
                                                                rsCfg.MoveNext();
                                                            }

                                                            foreach (string sAltDataTable in tablesReferenced)
                                                            {
                                                                if (iAllTableNames == null)
                                                                    iAllTableNames = new List<string>();

                                                                // The first sighting only records the name. A later
                                                                // sighting, from another configuration table of this
                                                                // or another standard, marks the table as shared for
                                                                // the current standard.
                                                                if ( false == iAllTableNames.Contains(sAltDataTable) )
                                                                    iAllTableNames.Add(sAltDataTable);
                                                                else
                                                                {
                                                                    if (iGlobalTables == null)
                                                                        iGlobalTables = new List<globalTable>();

                                                                    // see if we have already added it to list
                                                                    bool bAlreadyAdded = false;
                                                                    // Keeps one entry per standard and table. An exact
                                                                    // comparison is enough here because the table names
                                                                    // are already lower-cased and the standard name
                                                                    // always comes from the same field.
                                                                    foreach (globalTable gt in iGlobalTables)
                                                                    {
                                                                        if (gt.iStandard == stdName && gt.iTable == sAltDataTable)
                                                                        {
                                                                            bAlreadyAdded = true;
                                                                            break;
                                                                        }
                                                                    }
                                                                    if ( false == bAlreadyAdded)
                                                                        iGlobalTables.Add(new globalTable(stdName, sAltDataTable));
                                                                }
                                                            }
                                                        }
                                                    }
                                                } // end if !String.IsNullOrEmpty(cfgTableName)
                                                rsFastCfg.MoveNext();
                                            }  // rsFastCfg while
                                        }  // rsFastCfg open                                    
                                    } // using rsFastCfg
                                    rsFasteners.MoveNext();
                                } // rsFasteners while
                            }  // Open rsFasteners
                        }  // using rs fasteners
                        rsCats.MoveNext();
                    }
                }
                rsStds.MoveNext();


            }  // rsStds while
            // Rewinds the standards recordset after the walk.
            rsStds.MoveFirst();
        }

        /// <summary>
        /// Returns the dupFileSpec that applies to this configuration row, or null; rows with an
        /// alternate file name never get one. The first entry whose part-number ID occurs in the
        /// row's ID wins. An exact match, ignoring case, returns the table entry itself. A match
        /// after a prefix returns a new spec with the prefix added to both IDs and a new file name
        /// ending in the row's own standard.
        /// </summary>
        private dupFileSpec getDupFileSpec(FastenerSpecs pFastSpecs)
        {

            // An alternate file name takes precedence: such rows are handled in the second,
            // non-duplicate pass with dfs null.
            if (false == String.IsNullOrEmpty(pFastSpecs.IAltFilename))
                return null;


            foreach(dupFileSpec dfs in iDupFiles)
            {
                // Contains is case-sensitive while the equality test below ignores case, so an ID
                // that differs from an entry only in case matches neither test.
                if (pFastSpecs.PartNumberID.Contains(dfs.iPartNumberID))
                {
                    // The shared instance from iDupFiles is returned, not a copy, so changing it
                    // would change later lookups.
                    if (0 == String.Compare(dfs.iPartNumberID, pFastSpecs.PartNumberID, true))
                        return dfs;


                    // Everything before the first occurrence of the entry's ID is taken as the
                    // prefix. For example, "U1_TBB2_AI_BEARINGS_PN" gives prefix "U1_", new part
                    // number "U1_TBB2_AI_BEARINGS_PN" and master "U1_TBB1_AI_BEARINGS_PN".
                    string sPrefix = pFastSpecs.PartNumberID.Substring(0, pFastSpecs.PartNumberID.IndexOf(dfs.iPartNumberID));
                    string sNewPartNumber = sPrefix + dfs.iPartNumberID;
                    string sNewMasterPartNumber = sPrefix + dfs.iMasterPartNumberID;

                    // Finds the last underscore before ".sldprt" in the new name, keeps the text
                    // before it and replaces the standard part after it. For "Thrust Ball
                    // Bearing2_AI.sldprt" and a row standard "MyStd", the result is "Thrust Ball
                    // Bearing2_MyStd.sldprt".
                    int index = dfs.iNewFilename.IndexOf(".sldprt");
                    int start = 0;
                    for (int i = index - 1; i > 0; i--)
                    {
                        if (dfs.iNewFilename[i] == '_')
                        {
                            start = i;
                            break;
                        }
                    }
                    // When the new name has no ".sldprt" (index -1), or no underscore after its
                    // first character, start stays 0 and the loop goes on to the next entry
                    // instead of returning.
                    if ((start > 0) && (index > start))
                    {
                        string sDestFilename = dfs.iNewFilename.Substring(0, start);
                        sDestFilename += "_";
                        sDestFilename += pFastSpecs.Standard;
                        sDestFilename += ".sldprt";

                        // The copy source is the row's own file name without its folder, not the
                        // name given in the table entry.
                        return new dupFileSpec(sNewMasterPartNumber, sNewPartNumber, System.IO.Path.GetFileName(pFastSpecs.fileName), sDestFilename);
                    }
                }
            }
            return null;
        }



        /// <summary>
        /// Destination rule like iGetDestinationFilename, but it works only from fileName and
        /// ignores any alternate file. A relative three-part name gets CategoryName inserted as an
        /// extra folder and ends with either the file's own name or dfs.iNewFilename. A four-part
        /// name stays where it is, and a rooted name inside the part folder is kept. Any other
        /// rooted name becomes a relative Category1\Category2\CategoryName\title.lnk path.
        /// </summary>
        protected string iGetDestinationFilenameOld(FastenerSpecs pFastSpecs, dupFileSpec dfs)
        {
            string fileName = pFastSpecs.fileName;
            string destPath = string.Empty;

            char[] delim = { '\\' };
            string[] toks = fileName.Split(delim);

            if (false == System.IO.Path.IsPathRooted(fileName))
            {
                if (toks.Length == 3)
                {  // folder/category/filename
                    destPath = iToolboxPartFolder + toks[0] + "\\" + toks[1] + "\\" + pFastSpecs.CategoryName + "\\";
                }
                else if (toks.Length == 4)
                {
                    // strangely this is pretty common, replacment fasteners with mrp_error_items in metadata
                    return (iToolboxPartFolder + fileName);
                }

                // For a relative name with neither three nor four parts, destPath is still empty
                // here, so the result is the bare file name or new name with no folder.
                if (dfs == null)
                {
                    destPath += System.IO.Path.GetFileName(pFastSpecs.fileName);
                }
                else
                {
                    destPath += dfs.iNewFilename;
                }
            }
            else
            {
                if (fileName.StartsWith(iToolboxPartFolder, StringComparison.InvariantCultureIgnoreCase))
                {
                    destPath = fileName;
                }
                else
                {
                    destPath = pFastSpecs.Category1 + "\\" + pFastSpecs.Category2 + "\\" + pFastSpecs.CategoryName + "\\" + pFastSpecs.iTitle + ".lnk";
                }
            }
            return destPath;
        }

        /// <summary>
        /// Resolves a stored file name to a full path under iToolboxPartFolder. Source paths are
        /// the stored relative path joined to the folder. Destination paths with three parts get
        /// CategoryName as an extra folder, e.g. "std\cat\a.sldprt" with CategoryName "Hex Bolts"
        /// becomes "&lt;part folder&gt;std\cat\Hex Bolts\a.sldprt"; other part counts are joined
        /// unchanged. A rooted name is returned only if it lies inside the part folder; otherwise
        /// the result is empty.
        /// </summary>
        protected string getFullPathForFile(FastenerSpecs pFastSpecs, string fileName, bool sourcePath)
        {
            string fullPath = string.Empty;
            char[] delim = { '\\' };
            // Only backslashes split the name. convertDb2 turns forward slashes in fileName into
            // backslashes, but the alternate file name is passed as stored.
            string[] toks = fileName.Split(delim);
            if (false == System.IO.Path.IsPathRooted(fileName))
            {
                if (sourcePath)
                {
                    fullPath = iToolboxPartFolder + fileName;
                }
                else
                {
                    if (toks.Length == 3)
                    {  // folder/category/filename
                        fullPath = iToolboxPartFolder + toks[0] + "\\" + toks[1] + "\\" + pFastSpecs.CategoryName + "\\" + toks[2];
                    }
                    else if (toks.Length == 4)
                    {
                        fullPath = iToolboxPartFolder + fileName;
                    }
                    else
                    {
                        fullPath = iToolboxPartFolder + fileName;
                    }
                }
            }
            else
            {
                // An empty return is how callers learn that a rooted name lies outside the part
                // folder; they test it with IsNullOrEmpty or File.Exists, and both reject it.
                if (fileName.StartsWith(iToolboxPartFolder, StringComparison.InvariantCultureIgnoreCase))
                {
                    fullPath = fileName;
                }
            }
            return fullPath;
        }

        /// <summary>
        /// Works out where a configuration row's file should end up. It first picks the working
        /// name: the alternate file when it resolves to a file on disk, otherwise fileName. A
        /// three-part relative name is placed in a CategoryName subfolder, named dfs.iNewFilename
        /// or its own file name. Other relative names stay where they are, even with a dfs. Rooted
        /// names are kept if they are inside the part folder; otherwise they become a relative .lnk
        /// path.
        /// </summary>
        protected string iGetDestinationFilename(FastenerSpecs pFastSpecs, dupFileSpec dfs)
        {
            string fileName = "";
            if (String.IsNullOrEmpty(pFastSpecs.IAltFilename))
                fileName = pFastSpecs.fileName;
            else
            {
                string sAltFullPath = string.Empty;
                sAltFullPath = this.getFullPathForFile(pFastSpecs, pFastSpecs.IAltFilename, true);
                // Side effect: when the alternate name does not resolve to a file on disk,
                // pFastSpecs.IAltFilename is cleared. convertItem chooses its source before
                // calling here, but its later metadata step and the dataset builders see the
                // cleared value.
                if (String.IsNullOrEmpty(sAltFullPath) || (false == System.IO.File.Exists(sAltFullPath)))
                {
                    fileName = pFastSpecs.fileName;
                    pFastSpecs.IAltFilename = string.Empty;
                }
                else
                {
                    fileName = pFastSpecs.IAltFilename;
                }
            }

            char[] delim = { '\\' };
            string[] toks = fileName.Split(delim);
            string destPath = string.Empty;

            if (false == System.IO.Path.IsPathRooted(fileName))
            {

                if (toks.Length == 3)
                {  // folder/category/filename
                    destPath = iToolboxPartFolder + toks[0] + "\\" + toks[1] + "\\" + pFastSpecs.CategoryName + "\\";
                }
                else
                {
                    // Only three-part names are rearranged. A four-part "a\b\c\d.sldprt", for
                    // example, returns "<part folder>a\b\c\d.sldprt" unchanged, and no duplicate
                    // rename is applied to it.
                    return (iToolboxPartFolder + fileName);
                }

                if (dfs == null)
                {
                    // IAltFilename is empty here either because the row had none or because it was
                    // cleared above; either way the destination keeps fileName's own name.
                    if (String.IsNullOrEmpty(pFastSpecs.IAltFilename))
                    {
                        destPath += System.IO.Path.GetFileName(pFastSpecs.fileName);
                    }
                    else
                    {
                        string sAltFullPath = string.Empty;
                        sAltFullPath = this.getFullPathForFile(pFastSpecs, pFastSpecs.IAltFilename, true);
                        if (String.IsNullOrEmpty(sAltFullPath) || (false == System.IO.File.Exists(sAltFullPath)))
                        {
                            destPath += System.IO.Path.GetFileName(pFastSpecs.fileName);
                        }
                        else
                        {
                            destPath += System.IO.Path.GetFileName(pFastSpecs.IAltFilename);
                        }
                    }
                }
                else
                {
                    // Duplicate rows always take the entry's new name in the CategoryName folder,
                    // so copies of a shared file land side by side under distinct names.
                    destPath += dfs.iNewFilename;
                }
            }
            else
            {
                if (fileName.StartsWith(iToolboxPartFolder, StringComparison.InvariantCultureIgnoreCase))
                {
                    destPath = fileName;
                }
                else
                {
                    // A rooted file outside the part folder is not moved into it; the returned
                    // path is relative, built from the category names and the item title.
                    destPath = pFastSpecs.Category1 + "\\" + pFastSpecs.Category2 + "\\" + pFastSpecs.CategoryName + "\\" + pFastSpecs.iTitle + ".lnk";
                }
            }
            return destPath;
        }

        /// <summary>
        /// Queues the steps for one configuration row on iTBoxUpdateFile, then advances the
        /// manager's progress. The steps are an optional delete of a stale destination; a move,
        /// copy or zip extraction; a dataset replacement; custom properties; a few record changes
        /// for named part numbers; and a metadata step for rows with an alternate file. An
        /// exception is logged and ends the row, and any steps already queued for it stay queued.
        /// </summary>
        private void convertItem(FastenerSpecs pFastSpecs, DbDatabase db, dupFileSpec dfs, ToolboxUpdateManager updateManager)
        {
            try
            {                        
                ToolboxUpdate tboxUpdate = null;
                
                string sourceFilename = string.Empty;
                // Chooses where the file is now. A rooted fileName uses the alternate name as is
                // when that file exists. A relative one joins the alternate or main name to
                // iToolboxPartFolder, preferring the alternate only when that file exists.
                if (System.IO.Path.IsPathRooted(pFastSpecs.fileName))
                {
                    if (false == String.IsNullOrEmpty(pFastSpecs.IAltFilename) && System.IO.File.Exists(pFastSpecs.IAltFilename))
                    {
                        sourceFilename = pFastSpecs.IAltFilename;
                    }
                    else
                    {
                        sourceFilename = pFastSpecs.fileName;
                    }
                }
                else
                {
                    if (false == String.IsNullOrEmpty(pFastSpecs.IAltFilename))
                    {
                        string sFullPath = iToolboxPartFolder + pFastSpecs.IAltFilename;
                        if (System.IO.File.Exists(sFullPath))
                            sourceFilename = sFullPath;
                        else
                            sourceFilename = iToolboxPartFolder + pFastSpecs.fileName;
                    }
                    else
                    {
                        sourceFilename = iToolboxPartFolder + pFastSpecs.fileName;
                    }
                }

                bool addDatasetUpdate = true;

                // Called after the source is fixed, because it may clear IAltFilename.
                string destinationFilename = this.iGetDestinationFilename( pFastSpecs, dfs);
                // Only when the manager has valid PdmUtils: if the file exists both at a different
                // source and at the destination, a delete of the destination is queued ahead of
                // the move or copy step added below.
                if (updateManager.PdmUtils != null && updateManager.PdmUtils.IsValid())
                {
                    if (0 != String.Compare(sourceFilename, destinationFilename, true) 
                            && System.IO.File.Exists(sourceFilename) && System.IO.File.Exists(destinationFilename) )
                    {
                        // both locations exist; remove the one at the destination
                        iTBoxUpdateFile.AddUpdate(new ToolboxUpdateDeleteFile(destinationFilename));
                    }
                }

                if (System.IO.File.Exists(sourceFilename))
                {
                    // When source and destination are the same path, ignoring case, no file step
                    // is queued. The dataset and properties are still queued against that path,
                    // with no dependency to attach.
                    if (String.Compare(sourceFilename, destinationFilename, true) == 0)
                    {
                        // Don't do anything, source and destination are the same.
                    }
                    else 
                    {
                        // figure out if this is a file move or a copy
                        // if this is a file that was renamed we need to copy it to the new file/location
                        // if this is the same file but in a different folder we only need to move it.
                        if (dfs == null)
                        {
                            // A row without a dupFileSpec keeps a single file, so the file is
                            // moved.
                            tboxUpdate = new ToolboxUpdateMoveFile(sourceFilename, destinationFilename);
                        }
                        else
                        {
                            // A duplicate row copies, so the shared file stays in place for its
                            // master row and any other duplicates of it.
                            tboxUpdate = new ToolboxUpdateCopyFile(sourceFilename, destinationFilename);
                        }
                        iTBoxUpdateFile.AddUpdate(tboxUpdate);
                    }
                }
                else if (System.IO.File.Exists(destinationFilename))
                {
                    // if the file was previously moved files should not be missing - no need to do anything
                    addDatasetUpdate = false;
                }
                else
                {
                    // check to see if its a user added part
                    if ( String.Compare(pFastSpecs.IsUserPart, "True", true) == 0)
                    {
                        // A user-library item whose file is not found on disk only gets a warning:
                        // no zip lookup, no dataset and no progress increment.
                        LogWarning("Could not find file " + sourceFilename);
                        return;
                    }

                    // this file is missing, see if it is an maintenance extra file.  We can retrieve it from the zip files.

                    string cabFileName = updateManager.GetZipFileForStandard(pFastSpecs.Standard);
                    // The standard's zip is used for any file found at neither path. For example,
                    // ZipFileFolder "D:\media" and zip "std.zip" give "D:\media\std.zip", and the
                    // file is extracted by its bare name into "<ToolboxFolder>\browser".
                    if (String.IsNullOrEmpty(cabFileName) == false)
                    {
                        string zipPart = updateManager.ZipFileFolder;
                        if (String.IsNullOrEmpty(zipPart))
                        {
                            // Without a media folder the file cannot be recovered, so LogError is
                            // used and the row ends without a progress increment.
                            LogError("Installation media location has not been specified");
                            return;
                        }
                        if ( false == zipPart.EndsWith(@"\"))
                            zipPart += @"\";
                        zipPart += cabFileName;

                        string unZipPart = updateManager.ToolboxFolder;
                        if (false == unZipPart.EndsWith(@"\"))
                            unZipPart += @"\";
                        unZipPart += "browser";

                        iTBoxUpdateFile.AddUpdate(new ToolboxUpdateExtractZip(zipPart, System.IO.Path.GetFileName(sourceFilename), unZipPart));
                        addDatasetUpdate = false; // file hasn't been moved (tboxUpdate will be null), so skip adding update
                    }
                    else
                    {
                        // A standard with no zip leaves the row skipped with only a warning.
                        LogWarning("Could not find file " + sourceFilename);
                        return;
                    }
                }

                if (addDatasetUpdate)
                {

                    ToolboxUpdateReplaceDataset tboxUpdateDS = null;
                    // The backend decides which builder runs; both builders return null after
                    // logging a warning when the dataset cannot be built.
                    if (db.IsSQLite)
                        tboxUpdateDS = iBuildDatasetfromSQLite(pFastSpecs, destinationFilename, db, updateManager);
                    else
                        tboxUpdateDS = iBuildDataset(pFastSpecs, destinationFilename, db, updateManager);
                    // Without a dataset, the file step, if any, still stands on its own.
                    if (tboxUpdateDS != null)
                    {
                        if (tboxUpdate != null)
                        {
                            // Ties the dataset step to the move or copy that puts the file at
                            // destinationFilename.
                            tboxUpdateDS.AddDependency(tboxUpdate);
                        }
                        iTBoxUpdateFile.AddUpdate(tboxUpdateDS);
                    }


                    // before putting individual components in this file we should ensure that optional components haven't been disabled.
                    // If an optional component is disabled then that component is excluded from the toolbox.
                    if (String.Compare(pFastSpecs.Enabled, "true", true) == 0)
                    {
                        // iCustomProps decides from the row's specs whether any custom properties
                        // apply, and a null result queues nothing. Like the dataset step, this
                        // step depends on the file step when there is one.
                        sldtoolboxdata.CustomPropertyDefinitions cpd = iCustomProps.GetCustomPropertiesForItem(pFastSpecs);
                        if (cpd != null)
                        {
                            ToolboxUpdateAssignCustomProperties tboxUpdateCustomProp = new ToolboxUpdateAssignCustomProperties(destinationFilename, cpd);
                            iTBoxUpdateFile.AddUpdate(tboxUpdateCustomProp);
                            if (tboxUpdate != null)
                                tboxUpdateCustomProp.AddDependency(tboxUpdate);
                        }
                    }
                }

                // Contains also catches prefixed IDs such as user-library copies. The change
                // targets the config row with Grid_Item_Number 40 in the destination file's
                // dataset and is queued after the dataset step, without a dependency.
                if (pFastSpecs.PartNumberID.Contains("FWA3_AI_WASHERS_PN"))
                {
                    // this part fails because it's masterpart dependency is wrong
                    ToolboxUpdateChangeRecordValue tboxUpdateChangeRecord = new ToolboxUpdateChangeRecordValue(destinationFilename, "config", "Grid_Item_Number=40", "RelationField", "[Nominal_size_string=Controller@Insid_dia]", false);
                    iTBoxUpdateFile.AddUpdate(tboxUpdateChangeRecord);
                }

                // On an exact ID match with a BSI destination, the TBOX_PartNumberID row that
                // CreateFastenerSpecsTable wrote into the properties table gets a new value. The
                // name matches because iAddSpecRecordValues stores the enum member name.
                if (pFastSpecs.PartNumberID.CompareTo("PARALLEL2338_ISO_PINS_PN") == 0 && destinationFilename.Contains("_BSI"))
                {
                    ToolboxUpdateChangeRecordValue tboxUpdateChangeRecord = new ToolboxUpdateChangeRecordValue(destinationFilename, "properties", "name='TBOX_PartNumberID'", "value", "PARALLEL22338_ISO_PINS_PN", true);
                    iTBoxUpdateFile.AddUpdate(tboxUpdateChangeRecord);
                }

                if (pFastSpecs.PartNumberID.CompareTo("PARALLEL8734_ISO_PINS_PN") == 0 && destinationFilename.Contains("_BSI"))
                {
                    ToolboxUpdateChangeRecordValue tboxUpdateChangeRecord = new ToolboxUpdateChangeRecordValue(destinationFilename, "properties", "name='TBOX_PartNumberID'", "value", "PARALLEL28734_ISO_PINS_PN", true);
                    iTBoxUpdateFile.AddUpdate(tboxUpdateChangeRecord);
                }

                // Update metadata
                if (!String.IsNullOrEmpty(pFastSpecs.IAltFilename))
                {
                    // Reached only when the alternate file still exists, since
                    // iGetDestinationFilename cleared the name otherwise. The row's main file at
                    // fileName is flagged IsToolboxPart "0". A relative fileName is resolved
                    // against ToolboxFolder\browser, which is the same folder as
                    // iToolboxPartFolder when both come from one toolbox folder.
                    string sAltFullPath = string.Empty;
                    sAltFullPath = this.getFullPathForFile(pFastSpecs, pFastSpecs.IAltFilename, true);
                    if( System.IO.File.Exists(sAltFullPath) )
                    {
                        string sTargetFile;
                        if (System.IO.Path.IsPathRooted(pFastSpecs.fileName))
                            sTargetFile = pFastSpecs.fileName;
                        else
                            sTargetFile = updateManager.ToolboxFolder + @"browser\" + pFastSpecs.fileName;

                        ToolboxUpdateAssignMetadata tboxUpdateCustomProp = new ToolboxUpdateAssignMetadata(sTargetFile);
                        tboxUpdateCustomProp.AddMetadataItem(sldtoolboxdata.ToolboxProperties.IsToolboxPart, "0");
                        iTBoxUpdateFile.AddUpdate(tboxUpdateCustomProp);
                    }
                }

                // Reached only on paths that did not return early, so the progress count can end
                // below the number of rows.
                updateManager.CurrentUpdateFile.IncrementUpdateItem();
            }
            catch (System.Exception ex)
            {
                // Failures are logged per item, and the conversion of the standard carries on with
                // the next row.
                LogException(ex, " converting " + pFastSpecs.PartNumberID);
            }
        }

        /// <summary>
        /// Reads the dataset already stored in sTargetFilename and carries its partnumbers,
        /// CustomConfigNames and CustomDesignations tables into dsNewDataSet, copying each only if
        /// the new dataset has no table of that name. It also sets the two custom flags on
        /// pFastSpecs from the stored properties table. It returns false when the file is not on
        /// disk or cannot be read. When the builders call it the target is the destination path, so
        /// a file still waiting to be moved or copied there contributes nothing.
        /// </summary>
        protected bool iUpdateDataFromDataSetStorage(string sTargetFilename, ref System.Data.DataSet dsNewDataSet, ref FastenerSpecs pFastSpecs, ToolboxUpdateManager upmgr)
        {
            bool bRetVal = true;
            if (false == System.IO.File.Exists(sTargetFilename))
            {
                bRetVal = false;

            }
            else
            {
                using (sldtoolboxdata.ToolboxStorage tbStorage = new sldtoolboxdata.ToolboxStorage(sTargetFilename))
                {
                    DataSet dsTarget = null;

                    // The manager's document manager is set before ReadDataset is called.
                    tbStorage.setDocManager(upmgr.getupdateDocManager());
                    sldtoolboxdata.ErrorEnums err = tbStorage.ReadDataset(ref dsTarget);
                    if (err == sldtoolboxdata.ErrorEnums.eOk && dsTarget != null)
                    {
                        if (dsNewDataSet == null)
                            dsNewDataSet = new DataSet();
                        // Both builders add their own properties table only after this call, so
                        // this branch runs whenever the stored file has one. The table itself is
                        // not copied; only the two flags are read.
                        if (dsTarget.Tables.Contains("properties") && (false == dsNewDataSet.Tables.Contains("properties")))
                        {
                            DataTable dt = dsTarget.Tables["properties"];
                            if (dt != null && pFastSpecs != null)
                            {
                                DataRow[] foundRow = dt.Select("name='TBOX_CustomConfigName'");
                                if (foundRow != null && foundRow.GetLength(0) > 0)
                                {
                                    string s = foundRow[0]["value"].ToString();
                                    // "Yes" or "True", in any case, gives true and any other value
                                    // gives false; a row that is not present leaves the flag
                                    // unchanged.
                                    pFastSpecs.IsCustomConfigName = ((0 == String.Compare(s, "Yes", true)) || (0 == String.Compare(s, "True", true)));
                                }
                                DataRow[] foundRow2 = dt.Select("name='TBOX_CustomDesignation'");
                                if (foundRow2 != null && foundRow2.GetLength(0) > 0)
                                {
                                    string s = foundRow2[0]["value"].ToString();
                                    pFastSpecs.IsCustomDesignation = ((0 == String.Compare(s, "Yes", true)) || (0 == String.Compare(s, "True", true)));
                                }

                            }
                        }

                        if (dsTarget.Tables.Contains("partnumbers") && (false == dsNewDataSet.Tables.Contains("partnumbers")))
                        {
                            // Copy is required because a DataTable can belong to only one DataSet,
                            // so adding the stored table itself would throw.
                            DataTable dt = dsTarget.Tables["partnumbers"].Copy();
                            if (dt != null)
                                dsNewDataSet.Tables.Add(dt);
                        }

                        if (dsTarget.Tables.Contains("CustomConfigNames") && (false == dsNewDataSet.Tables.Contains("CustomConfigNames")))
                        {
                            DataTable dt = dsTarget.Tables["CustomConfigNames"].Copy();
                            if (dt != null)
                                dsNewDataSet.Tables.Add(dt);
                        }

                        if (dsTarget.Tables.Contains("CustomDesignations") && (false == dsNewDataSet.Tables.Contains("CustomDesignations")))
                        {
                            DataTable dt = dsTarget.Tables["CustomDesignations"].Copy();
                            if (dt != null)
                                dsNewDataSet.Tables.Add(dt);
                        }


                    }
                    else
                        bRetVal = false;
                }  // using 
            } // end else !IO.File.Exists

            return bRetVal;
        }

        /// <summary>
        /// Builds the fixed dataset used for user-library items. Its config table holds a visible
        /// controlling row listing configuration names from UserLib_Data and a hidden row 999 that
        /// takes grid 1's value. It also holds an empty UserLib_Data table with ConfigurationName
        /// and Enabled columns. Neither argument changes the result, and any exception gives null.
        /// </summary>
        protected System.Data.DataSet iBuildUserPartDataset(FastenerSpecs pFastSpecs, string sTargetFilename)
        {
            try
            {
                DataSet ds = new DataSet("userlib");
                DataTable dt = new DataTable("config");
                dt.Columns.Add(new DataColumn("Grid_Item_Number", Type.GetType("System.Int32")));
                dt.Columns.Add(new DataColumn("Grid_Item_Name", Type.GetType("System.String")));
                dt.Columns.Add(new DataColumn("Grid_Item_Type", Type.GetType("System.String")));
                dt.Columns.Add(new DataColumn("Controller", Type.GetType("System.Boolean")));
                dt.Columns.Add(new DataColumn("Dimension", Type.GetType("System.String")));
                dt.Columns.Add(new DataColumn("NoUnitConversion", Type.GetType("System.Boolean")));
                dt.Columns.Add(new DataColumn("AltDataSource", Type.GetType("System.String")));                
                dt.Columns.Add(new DataColumn("ValueList", Type.GetType("System.String")));
                dt.Columns.Add(new DataColumn("RelationField", Type.GetType("System.String")));
                dt.Columns.Add(new DataColumn("OnFeatures", Type.GetType("System.String")));
                dt.Columns.Add(new DataColumn("OffFeatures", Type.GetType("System.String")));
                dt.Columns.Add(new DataColumn("OrderBy", Type.GetType("System.String")));
                dt.Columns.Add(new DataColumn("ParameterID", Type.GetType("System.String")));

                DataRow newDataRow = dt.NewRow();

                // The string "1" is converted to Int32 by the column type when it is assigned.
                newDataRow["Grid_Item_Number"] = "1";
                newDataRow["Grid_Item_Name"] = "Configuration Name";
                newDataRow["Grid_Item_Type"] = "STRING_COMBO";
                newDataRow["Controller"] = true;
                newDataRow["AltDataSource"] = "UserLib_Data";
                newDataRow["ValueList"] = "{[ConfigurationName]}";
                newDataRow["NoUnitConversion"] = true;
                dt.Rows.Add(newDataRow);

                newDataRow = dt.NewRow();
                newDataRow["Grid_Item_Number"] = "999";
                newDataRow["Grid_Item_Name"] = "cfgname";
                newDataRow["Grid_Item_Type"] = "HIDDEN";
                newDataRow["Controller"] = false;
                newDataRow["AltDataSource"] = "UserLib_Data";
                newDataRow["ValueList"] = "{<Grid1>}";
                newDataRow["ParameterID"] = (999).ToString();
                newDataRow["NoUnitConversion"] = true;
                dt.Rows.Add(newDataRow);

                ds.Tables.Add(dt);


                DataTable dtUserLibData = new DataTable("UserLib_Data");
                dtUserLibData.Columns.Add(new DataColumn("ConfigurationName", Type.GetType("System.String")));
                dtUserLibData.Columns.Add(new DataColumn("Enabled", Type.GetType("System.Boolean")));
                ds.Tables.Add(dtUserLibData);

                return ds;
            }
            catch (System.Exception)
            {
            }
            return null;
        }


        /// <summary>
        /// Builds the dataset embedded in an item's file from the OLE DB database. It loads the
        /// config rows and points their altdatasource at prefixed or global_ table names, then
        /// loads MainData and each related table with enabled as Boolean and every other column as
        /// String. It then adds part numbers, carries stored tables over and appends the properties
        /// table. User-library items use iBuildUserPartDataset instead of the table reads. Any
        /// exception gives a warning and null.
        /// </summary>
        protected ToolboxUpdateReplaceDataset iBuildDataset(FastenerSpecs pFastSpecs, string sTargetFilename, DbDatabase db, ToolboxUpdateManager updateMgr)
        {
            ToolboxUpdateReplaceDataset tboxUpdate = null;
            try
            {
                System.Data.DataSet dataSet = null;
                if (pFastSpecs.IsUserPart == "True")
                {
                    dataSet = iBuildUserPartDataset(pFastSpecs, sTargetFilename);
                }
                else
                {
                    dataSet = new System.Data.DataSet();
                    dataSet.Locale = new CultureInfo("en-US");

                    // CfgTableName already carries the standard prefix from convertDb2. Rows with
                    // grid_item_number 0 or below are left out, and the rest are kept in grid
                    // order.
                    using (var da = new System.Data.OleDb.OleDbDataAdapter("select * from [" + pFastSpecs.CfgTableName + "] where [grid_item_number] > 0 order by grid_item_number", db.DbConn))
                    {
                        da.Fill(dataSet, "config");
                    }
                    DataTable gridDt = dataSet.Tables["config"];

                    List<string> relationships = new List<string>();
                    List<string> globalTableNames = new List<string>();

                    foreach (DataRow r in gridDt.Rows)
                    {

                        string sAltDataTableFinal = string.Empty;

                        string sAltDataSource = r["altdatasource"].ToString();
                        string sValueList = r["valuelist"].ToString();

                        // When there is a relationfield, valuelist is empty and altdatasource contains full table alias
                        // that should be used.
                        if (false == String.IsNullOrEmpty(sAltDataSource))
                        {
                            // Same first-character replacement as in convertDb2, e.g. prefix "STD"
                            // and "#Sizes" give "STDSizes".
                            sAltDataTableFinal = pFastSpecs.StdPrefix + sAltDataSource.Substring(1, sAltDataSource.Length - 1);
                        }

                        if (false == String.IsNullOrEmpty(sAltDataTableFinal))
                        {
                            // A shared table is renamed global_<name> in the config row. The table
                            // loaded below gets the same name, so the row still points at it.
                            if (this.iIsGlobalTable(sAltDataTableFinal, pFastSpecs.Standard))
                            {
                                r["altdatasource"] = "global_" + sAltDataTableFinal;
                                globalTableNames.Add(sAltDataTableFinal);
                            }
                            else
                            {
                                r["altdatasource"] = sAltDataTableFinal;
                            }
                            // Each related table is loaded once, even when many config rows name
                            // it.
                            if (false == relationships.Contains(sAltDataTableFinal))
                                relationships.Add(sAltDataTableFinal);
                        }


                        // A null controller value makes Convert.ToBoolean throw; the catch turns
                        // that into a warning and a null result for the item.
                        Boolean isControlling = Convert.ToBoolean(r["controller"]);
                        if (String.IsNullOrEmpty(sAltDataSource))
                        {
                            if (isControlling)
                            {
                                // A controlling row with no alternate source is bound to the
                                // item's own MainData table and sorted by its DataTableSortField.
                                r["altdatasource"] = "MainData";
                                r["orderby"] = pFastSpecs.OrderBy;
                            }
                        }
                    }

                    // This first fill is used only to learn the column names.
                    System.Data.DataTable mainData = new System.Data.DataTable();
                    mainData.Locale = new CultureInfo("en-US");

                    // [enabled] is selected on its own and again through *, so the result has it
                    // twice, and the adapter names the second copy with a numeric suffix.
                    using (var da = new System.Data.OleDb.OleDbDataAdapter("select [enabled], * from [" + pFastSpecs.DataTableName + "]", db.DbConn))
                    {
                        da.Fill(mainData);
                    }

                    DataTable newMainData = new DataTable("MainData");
                    newMainData.Locale = new CultureInfo("en-US");
                    // An empty data table makes Rows[0] throw, so such an item gets no dataset,
                    // only a warning.
                    DataRow firstRow = mainData.Rows[0];
                    foreach (DataColumn col in mainData.Columns)
                    {
                        // GetColumnType gives Boolean to the column named exactly enabled and
                        // String to every other column, including the suffixed copy, so numbers
                        // are carried as text.
                        newMainData.Columns.Add(new DataColumn(col.ToString(), GetColumnType(col.ToString(), mainData)));
                    }
                    // Second read into the typed table; the adapter fills the existing columns by
                    // name, converting values to Boolean or String.
                    using (var da = new System.Data.OleDb.OleDbDataAdapter("select [enabled], * from [" + pFastSpecs.DataTableName + "]", db.DbConn))
                    {
                        da.Fill(newMainData);
                    }

                    dataSet.Tables.Add(newMainData);


                    // get relationship tables
                    if (relationships.Count > 0)
                    {
                        string dataTableName = "";
                        foreach (string dt in relationships)
                        {
                            // The SQL uses the prefixed name; only the DataTable gets the global_
                            // name, matching the altdatasource rewrite above.
                            using (var da = new System.Data.OleDb.OleDbDataAdapter("select [enabled], * from [" + dt + "]", db.DbConn))
                            {
                                if (globalTableNames.Contains(dt))
                                    dataTableName = "global_" + dt;
                                else
                                    dataTableName = dt;
                                System.Data.DataTable tempData = new System.Data.DataTable();
                                tempData.Locale = new CultureInfo("en-US");

                                da.Fill(tempData);

                                System.Data.DataTable newData = new System.Data.DataTable(dataTableName);
                                newData.Locale = new CultureInfo("en-US");
                                // As with MainData, an empty related table throws and the item
                                // loses its dataset.
                                DataRow firstRow2 = tempData.Rows[0];
                                foreach (DataColumn col in tempData.Columns)
                                {
                                    newData.Columns.Add(new DataColumn(col.ToString(), GetColumnType(col.ToString(), tempData)));
                                }
                                using (var da2 = new System.Data.OleDb.OleDbDataAdapter("select [enabled], * from [" + dt + "]", db.DbConn))
                                {
                                    da2.Fill(newData);
                                }


                                dataSet.Tables.Add(newData);
                            }
                        }
                    }



                }



                // Part numbers come from one of two places: the file's stored component data, or,
                // failing that, rows of the partnumbers table for this ID.
                string partNumberInfo = "";

                bool hasPartNumberInDataset = false;
                bool hasPartNumberInKeywords = false;
                bool hasPartNumberInCategoryTable = false;


                using (DbRecordset rs = new DbRecordset(db))
                {
                    // first check to see if file has partnumber information embedded in dataset
                    string docFilename = string.Empty;
                    // Stored data is looked for in the file at its current location; the target
                    // path is used when that file is not on disk.
                    if (System.IO.Path.IsPathRooted(pFastSpecs.fileName))
                    {
                        docFilename = pFastSpecs.fileName;
                    }
                    else
                    {
                        docFilename = iToolboxPartFolder + pFastSpecs.fileName;

                    }
                    if (!System.IO.File.Exists(docFilename))
                    {
                        docFilename = sTargetFilename; // i've noticed a few cases where the logic above failes.
                    }
                    // A true result means stored data exists, and it skips the table lookup.
                    // partNumberInfo is parsed as XML only if hasPartNumberInDataset was also set;
                    // when the result is true without that flag, an empty PartNumbers table is
                    // still added.
                    if (ConvertDb.DoesTboxComponentStorageExist(docFilename, pFastSpecs.PartNumberID, ref hasPartNumberInDataset, ref partNumberInfo) == true)
                    {
                        hasPartNumberInKeywords = true;
                    }

                    // if no then check to see if it has part numbers from the category table.
                    if (false == hasPartNumberInKeywords)
                    {
                        // The query already drops empty and 'Default' numbers, and rs stays open
                        // on its first row for the copy loop below.
                        string sSQL = "Select * from [partnumbers] where [partnumberid]='" +
                                              pFastSpecs.PartNumberID.Replace("'", "''") + "' and [Part Number] <> '' and [Part Number] <> 'Default'";
                        if ((rs.Open(sSQL, true) == true) && (false == rs.IsEOF()))
                        {
                            hasPartNumberInCategoryTable = true;
                        }
                    }

                    if (hasPartNumberInKeywords || hasPartNumberInCategoryTable)
                    {
                        // Four string columns; this table is added to the dataset even when no
                        // rows end up in it.
                        System.Data.DataTable partNumbersData = new System.Data.DataTable("PartNumbers");
                        partNumbersData.Locale = new CultureInfo("en-US");
                        System.Data.DataColumn pn_workColumn = new System.Data.DataColumn();
                        pn_workColumn.DataType = System.Type.GetType("System.String");
                        pn_workColumn.ColumnName = "part_number";
                        pn_workColumn.ReadOnly = false;
                        pn_workColumn.Unique = false;
                        partNumbersData.Columns.Add(pn_workColumn);

                        System.Data.DataColumn cfg_workColumn = new System.Data.DataColumn();
                        cfg_workColumn.DataType = System.Type.GetType("System.String");
                        cfg_workColumn.ColumnName = "cfg_name";
                        cfg_workColumn.ReadOnly = false;
                        cfg_workColumn.Unique = false;
                        partNumbersData.Columns.Add(cfg_workColumn);

                        System.Data.DataColumn grid_workColumn = new System.Data.DataColumn();
                        grid_workColumn.DataType = System.Type.GetType("System.String");
                        grid_workColumn.ColumnName = "grid_values";
                        grid_workColumn.ReadOnly = false;
                        grid_workColumn.Unique = false;
                        partNumbersData.Columns.Add(grid_workColumn);

                        System.Data.DataColumn desc_workColumn = new System.Data.DataColumn();
                        desc_workColumn.DataType = System.Type.GetType("System.String");
                        desc_workColumn.ColumnName = "part_description";
                        desc_workColumn.ReadOnly = false;
                        desc_workColumn.Unique = false;
                        partNumbersData.Columns.Add(desc_workColumn);


                        if (hasPartNumberInDataset)
                        {
                            // Convert partnumber dataset from string to xml document
                            XmlDocument doc = new XmlDocument();
                            try
                            {
                                // Expects a root element and a partnumbers element whose
                                // partnumber children hold part_number, cfg_number, grid_values
                                // and part_description; cfg_number is written to the cfg_name
                                // column.
                                doc.LoadXml(partNumberInfo);
                                XmlNode root = doc.SelectSingleNode("//root");
                                XmlNode pnRoot = doc.SelectSingleNode("//partnumbers");
                                if (root != null && pnRoot != null)
                                {
                                    XmlNodeList partNums = pnRoot.SelectNodes("partnumber");
                                    int count = partNums.Count;
                                    if (partNums != null && count > 0)
                                    {
                                        XmlNode aPartNode = null;
                                        for (int i = 0; i < count; i++)
                                        {
                                            System.Data.DataRow newRow = partNumbersData.NewRow();
                                            aPartNode = partNums.Item(i);
                                            string sPartNumber = "";
                                            string sCfgName = "";
                                            string sGridValues = "";
                                            string sPartDesc = "";

                                            ConvertDb.iGetPartNumXmlNodeValue(ref aPartNode, ref sPartNumber, "part_number", "");
                                            ConvertDb.iGetPartNumXmlNodeValue(ref aPartNode, ref sCfgName, "cfg_number", "");
                                            ConvertDb.iGetPartNumXmlNodeValue(ref aPartNode, ref sGridValues, "grid_values", "");
                                            ConvertDb.iGetPartNumXmlNodeValue(ref aPartNode, ref sPartDesc, "part_description", "");

                                            newRow["part_number"] = sPartNumber;
                                            newRow["cfg_name"] = sCfgName;
                                            newRow["grid_values"] = sGridValues;
                                            newRow["part_description"] = sPartDesc;

                                            partNumbersData.Rows.Add(newRow);
                                        }
                                    }
                                }
                            }
                            catch (System.Exception)
                            {
                                this.LogWarning("Failed to load part numbers for " + pFastSpecs.fileName);
                            }
                        }
                        else if (hasPartNumberInCategoryTable)
                        {
                            while (false == rs.IsEOF())
                            {
                                string partNum = rs.GetFieldValue("Part Number");
                                // Null values and the lower-case spelling "default" are also
                                // skipped here; every other row becomes one PartNumbers row.
                                if (String.IsNullOrEmpty(partNum) || (0 == "default".CompareTo(partNum)))
                                {
                                    rs.MoveNext();
                                    continue;
                                }
                                else
                                {
                                    System.Data.DataRow newRow = partNumbersData.NewRow();
                                    newRow["part_number"] = partNum;
                                    newRow["cfg_name"] = rs.GetFieldValue("Configuration Name");
                                    // The grid text is split over two fields and joined back
                                    // before the characters are mapped.
                                    string grid = rs.GetFieldValue("Grid Values1");
                                    grid += rs.GetFieldValue("Grid Values2");
                                    // The order matters: every ^ first becomes *, then every
                                    // character 30 becomes ^. For example, "A^B" + char 30 + "C"
                                    // gives "A*B^C". Swapping the two steps would turn the new ^
                                    // into * as well.
                                    grid = grid.Replace('^', '*');
                                    grid = grid.Replace((char)30, '^');
                                    newRow["grid_values"] = grid;
                                    newRow["part_description"] = rs.GetFieldValue("Part Description");
                                    partNumbersData.Rows.Add(newRow);

                                    rs.MoveNext();
                                    continue;
                                }
                            }
                        }

                        dataSet.Tables.Add(partNumbersData);
                    }


                    // Must come before the properties table is built, because it sets
                    // IsCustomConfigName and IsCustomDesignation, which CreateFastenerSpecsTable
                    // writes.
                    iUpdateDataFromDataSetStorage(sTargetFilename, ref dataSet, ref pFastSpecs, updateMgr);

                    dataSet.Tables.Add(CreateFastenerSpecsTable(pFastSpecs));

                    // The dataset replaces the one in the destination file, not the one at the
                    // current location.
                    tboxUpdate = new ToolboxUpdateReplaceDataset(dataSet, sTargetFilename);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure while building the dataset returns null after a warning naming the
                // part number.
                string commitLog = ex.Message + " making dataset for " + pFastSpecs.PartNumberID;
                LogWarning( commitLog);
                return null;
            }

            return tboxUpdate;
        }


        /// <summary>
        /// Same steps as iBuildDataset, but read through SQLiteDataAdapter on db.DbSQLiteConn. A
        /// change to the rules in one builder needs the same change in the other to keep both
        /// backends' files alike.
        /// </summary>
        protected ToolboxUpdateReplaceDataset iBuildDatasetfromSQLite(FastenerSpecs pFastSpecs, string sTargetFilename, DbDatabase db, ToolboxUpdateManager updateMgr)
        {
            ToolboxUpdateReplaceDataset tboxUpdate = null;
            try
            {
                System.Data.DataSet dataSet = null;
                if (pFastSpecs.IsUserPart == "True")
                {
                    dataSet = iBuildUserPartDataset(pFastSpecs, sTargetFilename);
                }
                else
                {
                    dataSet = new System.Data.DataSet();
                    dataSet.Locale = new CultureInfo("en-US");

                    // Filtered and ordered like the OLE DB builder; CfgTableName already carries
                    // the prefix.
                    using (var da = new System.Data.SQLite.SQLiteDataAdapter("select * from [" + pFastSpecs.CfgTableName + "] where [grid_item_number] > 0 order by grid_item_number", db.DbSQLiteConn))
                    {
                        da.Fill(dataSet, "config");
                    }
                    DataTable gridDt = dataSet.Tables["config"];

                    List<string> relationships = new List<string>();
                    List<string> globalTableNames = new List<string>();

                    foreach (DataRow r in gridDt.Rows)
                    {

                        string sAltDataTableFinal = string.Empty;

                        string sAltDataSource = r["altdatasource"].ToString();
                        string sValueList = r["valuelist"].ToString();

                        // When there is a relationfield, valuelist is empty and altdatasource contains full table alias
                        // that should be used.
                        if (false == String.IsNullOrEmpty(sAltDataSource))
                        {
                            // Same prefix rule as everywhere else in this class.
                            sAltDataTableFinal = pFastSpecs.StdPrefix + sAltDataSource.Substring(1, sAltDataSource.Length - 1);
                        }

                        if (false == String.IsNullOrEmpty(sAltDataTableFinal))
                        {
                            if (this.iIsGlobalTable(sAltDataTableFinal, pFastSpecs.Standard))
                            {
                                r["altdatasource"] = "global_" + sAltDataTableFinal;
                                globalTableNames.Add(sAltDataTableFinal);
                            }
                            else
                            {
                                r["altdatasource"] = sAltDataTableFinal;
                            }

                            if (false == relationships.Contains(sAltDataTableFinal))
                                relationships.Add(sAltDataTableFinal);
                        }


                        // A null controller value throws here too, and the item gets no dataset.
                        Boolean isControlling = Convert.ToBoolean(r["controller"]);
                        if (String.IsNullOrEmpty(sAltDataSource))
                        {
                            if (isControlling)
                            {
                                r["altdatasource"] = "MainData";
                                r["orderby"] = pFastSpecs.OrderBy;
                            }
                        }
                    }

                    System.Data.DataTable mainData = new System.Data.DataTable();
                    mainData.Locale = new CultureInfo("en-US");

                    // [enabled] appears twice in the result, as in the OLE DB builder, and only
                    // the column named exactly enabled becomes Boolean.
                    using (var da = new System.Data.SQLite.SQLiteDataAdapter("select [enabled], * from [" + pFastSpecs.DataTableName + "]", db.DbSQLiteConn))
                    {
                        da.Fill(mainData);
                    }

                    DataTable newMainData = new DataTable("MainData");
                    newMainData.Locale = new CultureInfo("en-US");
                    // An empty data table throws at Rows[0], and the method ends with a warning
                    // and null.
                    DataRow firstRow = mainData.Rows[0];
                    foreach (DataColumn col in mainData.Columns)
                    {
                        newMainData.Columns.Add(new DataColumn(col.ToString(), GetColumnType(col.ToString(), mainData)));
                    }
                    using (var da = new System.Data.SQLite.SQLiteDataAdapter("select [enabled], * from [" + pFastSpecs.DataTableName + "]", db.DbSQLiteConn))
                    {
                        da.Fill(newMainData);
                    }

                    dataSet.Tables.Add(newMainData);


                    // get relationship tables
                    if (relationships.Count > 0)
                    {
                        string dataTableName = "";
                        foreach (string dt in relationships)
                        {
                            // The query uses the prefixed name, and the DataTable takes the
                            // global_ name when the table is shared.
                            using (var da = new System.Data.SQLite.SQLiteDataAdapter("select [enabled], * from [" + dt + "]", db.DbSQLiteConn))
                            {
                                if (globalTableNames.Contains(dt))
                                    dataTableName = "global_" + dt;
                                else
                                    dataTableName = dt;
                                System.Data.DataTable tempData = new System.Data.DataTable();
                                tempData.Locale = new CultureInfo("en-US");

                                da.Fill(tempData);

                                System.Data.DataTable newData = new System.Data.DataTable(dataTableName);
                                newData.Locale = new CultureInfo("en-US");
                                DataRow firstRow2 = tempData.Rows[0];
                                foreach (DataColumn col in tempData.Columns)
                                {
                                    newData.Columns.Add(new DataColumn(col.ToString(), GetColumnType(col.ToString(), tempData)));
                                }
                                using (var da2 = new System.Data.SQLite.SQLiteDataAdapter("select [enabled], * from [" + dt + "]", db.DbSQLiteConn))
                                {
                                    da2.Fill(newData);
                                }


                                dataSet.Tables.Add(newData);
                            }
                        }
                    }



                }



                string partNumberInfo = "";

                bool hasPartNumberInDataset = false;
                bool hasPartNumberInKeywords = false;
                bool hasPartNumberInCategoryTable = false;
                using (DbRecordset rs = new DbRecordset(db))
                {
                    // first check to see if file has partnumber information embedded in dataset
                    string docFilename = string.Empty;
                    if (System.IO.Path.IsPathRooted(pFastSpecs.fileName))
                    {
                        docFilename = pFastSpecs.fileName;
                    }
                    else
                    {
                        docFilename = iToolboxPartFolder + pFastSpecs.fileName; 

                    }
                    if (!System.IO.File.Exists(docFilename))
                    {
                        docFilename = sTargetFilename; // i've noticed a few cases where the logic above failes.
                    }
                    // Stored component data found in the file skips the partnumbers table lookup.
                    if (ConvertDb.DoesTboxComponentStorageExist(docFilename, pFastSpecs.PartNumberID, ref hasPartNumberInDataset, ref partNumberInfo) == true)
                    {
                        hasPartNumberInKeywords = true;
                    }

                    // if no then check to see if it has part numbers from the category table.
                    if (false == hasPartNumberInKeywords)
                    {
                        // The same filter as the OLE DB query, written without brackets around the
                        // table and column names.
                        string sSQL = "Select * from partnumbers where partnumberid='" + 
                                                pFastSpecs.PartNumberID.Replace("'", "''") + "' and [Part Number] <> '' and [Part Number] <> 'Default'";
                        if ((rs.Open(sSQL, true) == true) && (false == rs.IsEOF()))
                        {
                            hasPartNumberInCategoryTable = true;
                        }
                    }
                    
                    if (hasPartNumberInKeywords || hasPartNumberInCategoryTable)
                    {
                        System.Data.DataTable partNumbersData = new System.Data.DataTable("PartNumbers");
                        partNumbersData.Locale = new CultureInfo("en-US");
                        System.Data.DataColumn pn_workColumn = new System.Data.DataColumn();
                        pn_workColumn.DataType = System.Type.GetType("System.String");
                        pn_workColumn.ColumnName = "part_number";
                        pn_workColumn.ReadOnly = false;
                        pn_workColumn.Unique = false;
                        partNumbersData.Columns.Add(pn_workColumn);

                        System.Data.DataColumn cfg_workColumn = new System.Data.DataColumn();
                        cfg_workColumn.DataType = System.Type.GetType("System.String");
                        cfg_workColumn.ColumnName = "cfg_name";
                        cfg_workColumn.ReadOnly = false;
                        cfg_workColumn.Unique = false;
                        partNumbersData.Columns.Add(cfg_workColumn);

                        System.Data.DataColumn grid_workColumn = new System.Data.DataColumn();
                        grid_workColumn.DataType = System.Type.GetType("System.String");
                        grid_workColumn.ColumnName = "grid_values";
                        grid_workColumn.ReadOnly = false;
                        grid_workColumn.Unique = false;
                        partNumbersData.Columns.Add(grid_workColumn);

                        System.Data.DataColumn desc_workColumn = new System.Data.DataColumn();
                        desc_workColumn.DataType = System.Type.GetType("System.String");
                        desc_workColumn.ColumnName = "part_description";
                        desc_workColumn.ReadOnly = false;
                        desc_workColumn.Unique = false;
                        partNumbersData.Columns.Add(desc_workColumn);


                        if (hasPartNumberInDataset)
                        {
                            // Convert partnumber dataset from string to xml document
                            XmlDocument doc = new XmlDocument();
                            try
                            {
                                doc.LoadXml(partNumberInfo);
                                XmlNode root = doc.SelectSingleNode("//root");
                                XmlNode pnRoot = doc.SelectSingleNode("//partnumbers");
                                if (root != null && pnRoot != null)
                                {
                                    XmlNodeList partNums = pnRoot.SelectNodes("partnumber");
                                    int count = partNums.Count;
                                    if (partNums != null && count > 0)
                                    {
                                        XmlNode aPartNode = null;
                                        for (int i = 0; i < count; i++)
                                        {
                                            System.Data.DataRow newRow = partNumbersData.NewRow();
                                            aPartNode = partNums.Item(i);
                                            string sPartNumber = "";
                                            string sCfgName = "";
                                            string sGridValues = "";
                                            string sPartDesc = "";

                                            ConvertDb.iGetPartNumXmlNodeValue(ref aPartNode, ref sPartNumber, "part_number", "");
                                            ConvertDb.iGetPartNumXmlNodeValue(ref aPartNode, ref sCfgName, "cfg_number", "");
                                            ConvertDb.iGetPartNumXmlNodeValue(ref aPartNode, ref sGridValues, "grid_values", "");
                                            ConvertDb.iGetPartNumXmlNodeValue(ref aPartNode, ref sPartDesc, "part_description", "");

                                            newRow["part_number"] = sPartNumber;
                                            newRow["cfg_name"] = sCfgName;
                                            newRow["grid_values"] = sGridValues;
                                            newRow["part_description"] = sPartDesc;

                                            partNumbersData.Rows.Add(newRow);
                                        }
                                    }
                                }
                            }
                            catch (System.Exception)
                            {
                                this.LogWarning("Failed to load part numbers for " + pFastSpecs.fileName);
                            }
                        }
                        else if (hasPartNumberInCategoryTable)
                        {
                            while (false == rs.IsEOF())
                            {
                                string partNum = rs.GetFieldValue("Part Number");
                                if (String.IsNullOrEmpty(partNum) || (0 == "default".CompareTo(partNum)))
                                {
                                    rs.MoveNext();
                                    continue;
                                }
                                else
                                {
                                    System.Data.DataRow newRow = partNumbersData.NewRow();
                                    newRow["part_number"] = partNum;
                                    newRow["cfg_name"] = rs.GetFieldValue("Configuration Name");
                                    string grid = rs.GetFieldValue("Grid Values1");
                                    grid += rs.GetFieldValue("Grid Values2");
                                    // Same two-step mapping as the OLE DB builder: ^ to * first,
                                    // then character 30 to ^.
                                    grid = grid.Replace('^', '*');
                                    grid = grid.Replace((char)30, '^');
                                    newRow["grid_values"] = grid;
                                    newRow["part_description"] = rs.GetFieldValue("Part Description");
                                    partNumbersData.Rows.Add(newRow);

                                    rs.MoveNext();
                                    continue;
                                }
                            }
                        }

                        dataSet.Tables.Add(partNumbersData);
                        
                    }

                    // As in the OLE DB path: the file's stored tables and custom-name flags are
                    // carried before the properties table is added.
                    iUpdateDataFromDataSetStorage(sTargetFilename, ref dataSet, ref pFastSpecs, updateMgr);

                    dataSet.Tables.Add(CreateFastenerSpecsTable(pFastSpecs));

                    // Wraps the finished dataset for the destination path.
                    tboxUpdate = new ToolboxUpdateReplaceDataset(dataSet, sTargetFilename);
                }
            }

            catch (System.Exception ex)
            {
                string commitLog = ex.Message + " making dataset for " + pFastSpecs.PartNumberID;
                LogWarning( commitLog);
                return null;
            }

            return tboxUpdate;
        }

        /// <summary>
        /// Converts the configuration rows of one standard, found by name, walking every category,
        /// fastener and configuration row. Each usable row becomes a FastenerSpecs and goes to
        /// convertItem only if it belongs to the current pass: rows with a dupFileSpec when
        /// pProcessDupFiles is true, rows without one otherwise. The duplicate pass also gathers
        /// the full paths of all rows' files. Afterwards it scans the first relative folder for
        /// files on disk that no row names.
        /// </summary>
        protected void convertDb2(DbDatabase db, ToolboxUpdateManager updateManager, string sStandardName, bool pProcessDupFiles)
        {
            bool bIsSmartFastenerComponent = false;
            string sInputStdName = sStandardName;

            string sFormattedStdName = string.Empty;
            string missingToolboxPath = string.Empty;

            // The name is formatted for use inside the SQL literal by ConvertDb.ModifyForSQL.
            ConvertDb.ModifyForSQL(sInputStdName, ref sFormattedStdName);

            List<string> duplicateFilesInFolder = null;

            string sSQL = String.Empty;
            if (updateManager.UseSQLiteDB)
                sSQL = "select * from [standards] where [name]='" + sFormattedStdName + "' COLLATE NOCASE";
            else
                sSQL = "select * from [standards] where [name]='" + sFormattedStdName + "'";

            using (RsStandards rsStds = new RsStandards(db, sSQL, false))
            {
                while (false == rsStds.IsEOF())
                {
                    // Every category of the standard is walked here, not only the toolbox ones.
                    using (RsCategories rsCats = new RsCategories(db, "select * from " + rsStds.CategoryID, true))
                    {
                        while (false == rsCats.IsEOF())
                        {
                            // A category is marked smart-fastener when its TypeID equals the
                            // standard's SmartFastenerComponentTables, ignoring case.
                            bIsSmartFastenerComponent = (string.Compare(rsStds.SmartFastenerComponentTables, rsCats.TypeID, true) == 0);

                            using (DbRecordset rsFasteners = new DbRecordset(db))
                            {
                                if (updateManager.UseSQLiteDB)
                                    sSQL = "select * from " + rsStds.TypeID + " where [categoryid]='" + rsCats.TypeID.Replace("'", "''") + "' COLLATE NOCASE";
                                else
                                    sSQL = "select * from " + rsStds.TypeID + " where [categoryid]='" + rsCats.TypeID.Replace("'", "''") + "'";

                                if (rsFasteners.Open(sSQL, true))
                                {
                                    while (false == rsFasteners.IsEOF())
                                    {
                                        string fastenerName = rsFasteners.GetFieldValue("Name");
                                        string record_catID = rsFasteners.GetFieldValue("CategoryID");
                                        // Fasteners named exactly "Type and Material" in a PMI or
                                        // PMM category are skipped; both tests are case-sensitive.
                                        if (0 == String.Compare(fastenerName, "Type and Material"))
                                        {
                                            if (record_catID.Contains("PMI") || record_catID.Contains("PMM"))
                                            {
                                                rsFasteners.MoveNext();

                                                continue;
                                            }
                                        }


                                        using (DbRecordset rsFastCfg = new DbRecordset(db))
                                        {
                                            if (updateManager.UseSQLiteDB)
                                                sSQL = "select * from " + rsFasteners.GetFieldValue("categoryid") + " where [id]='" + rsFasteners.GetFieldValue("id").Replace("'", "''") + "' COLLATE NOCASE";
                                            else
                                                sSQL = "select * from " + rsFasteners.GetFieldValue("categoryid") + " where [id]='" + rsFasteners.GetFieldValue("id").Replace("'", "''") + "'";

                                            if (rsFastCfg.Open(sSQL))
                                            {
                                                while (false == rsFastCfg.IsEOF())
                                                {
                                                    // Rows without a file name or part-number ID are
                                                    // skipped in both passes and are not recorded for
                                                    // the folder scan.
                                                    if (String.IsNullOrEmpty(rsFastCfg.GetFieldValue("filename"))
                                                        || String.IsNullOrEmpty(rsFastCfg.GetFieldValue("partnumberid")))
                                                    {
                                                        rsFastCfg.MoveNext();
                                                        continue;
                                                    }

                                                    FastenerSpecs pFastSpecs = new FastenerSpecs();

                                                    string sAltFilename = rsFastCfg.GetFieldValue("AltFilename");
                                                    pFastSpecs.Category1 = rsStds.CategoryID;
                                                    pFastSpecs.Category2 = rsCats.TypeID;
                                                    pFastSpecs.Category3 = rsFastCfg.GetFieldValue("ID");
                                                    // Slashes in the fastener name become hyphens
                                                    // because the name is used as a folder by the
                                                    // destination rules.
                                                    pFastSpecs.CategoryName = fastenerName.Replace('/', '-');
                                                    pFastSpecs.IAltFilename = sAltFilename;
                                                    
                                                    pFastSpecs.iTitle = rsFastCfg.GetFieldValue("title");
                                                    pFastSpecs.PartNumberID = rsFastCfg.GetFieldValue("partnumberid");
                                                    pFastSpecs.hasStackComponent = rsFastCfg.GetFieldValue("StackComponent");
                                                    pFastSpecs.IsSmartFastener = bIsSmartFastenerComponent;

                                                    string fileName = rsFastCfg.GetFieldValue("filename");
                                                    // Converted to backslashes so the path splitting in
                                                    // the destination rules also works on names stored
                                                    // with forward slashes.
                                                    pFastSpecs.fileName = fileName.Replace('/', '\\');

                                                    if (pProcessDupFiles)
                                                    {
                                                        // Every row is recorded in the duplicate pass, not
                                                        // only duplicate rows, so the later scan compares
                                                        // the folder with all files the standard uses. A
                                                        // name longer than three characters that does not
                                                        // start with a backslash and whose second character
                                                        // is not a colon is treated as relative and joined
                                                        // to the part folder.
                                                        if (fileName.Length > 3 && false == fileName.StartsWith("\\") && fileName[1] != ':')
                                                        {
                                                            // lets save the category so that we can detect extra files that we didn't 
                                                            // touch later.
                                                            if (String.IsNullOrEmpty(missingToolboxPath))
                                                            {
                                                                // The first segment of the first relative name
                                                                // becomes the folder to scan, e.g.
                                                                // "std\bolts\a.sldprt" gives "std". The search is
                                                                // for a backslash in the name as stored.
                                                                int i = fileName.IndexOf(@"\");
                                                                if (i > 0)
                                                                {
                                                                    missingToolboxPath = fileName.Substring(0, i);
                                                                }
                                                            }

                                                            fileName = iToolboxPartFolder + pFastSpecs.fileName;
                                                        }
                                                        else
                                                        {
                                                            fileName = pFastSpecs.fileName;
                                                        }

                                                        if (duplicateFilesInFolder == null)
                                                            duplicateFilesInFolder = new List<string>();
                                                        duplicateFilesInFolder.Add(fileName);
                                                    }

                                                    // SQLite returns "1" or "0", and these are mapped to
                                                    // text that Convert.ToBoolean accepts. Any other
                                                    // text, such as "", makes it throw. That exception
                                                    // is not caught in this method, so it ends
                                                    // ProcessUpdate with false.
                                                    String enabled = rsFastCfg.GetFieldValue("enabled");
                                                    
                                                    if (updateManager.UseSQLiteDB)
                                                    {
                                                        if (enabled == "1")
                                                            enabled = "true";
                                                        else if (enabled == "0")
                                                            enabled = "false";
                                                    }
                                                    // Stored as "True" or "False", the forms that
                                                    // convertItem compares against and
                                                    // CreateFastenerSpecsTable writes.
                                                    pFastSpecs.Enabled = (Convert.ToBoolean(enabled)) ? "True" : "False";
                                                    pFastSpecs.Standard = rsStds.Name;
                                                    pFastSpecs.StdPrefix = rsStds.TableNamePrefix;
                                                    pFastSpecs.IsToolbox = rsStds.IsToolbox;
                                                    pFastSpecs.Unit = rsStds.DefaultUnits;
                                                    // A PartUnits value on the row overrides the
                                                    // standard's default units.
                                                    if (false == String.IsNullOrEmpty(rsFastCfg.GetFieldValue("PartUnits")))
                                                        pFastSpecs.Unit = rsFastCfg.GetFieldValue("PartUnits");

                                                    string cfgTable = rsFastCfg.GetFieldValue("configurationtable");
                                                    string dataTable = rsFastCfg.GetFieldValue("datatable");
                                                    string sortField = rsFastCfg.GetFieldValue("DataTableSortField");

                                                    // A configuration table named userlib_cfg, in any
                                                    // case, marks a user-library item, which both
                                                    // dataset builders handle with the fixed template.
                                                    pFastSpecs.IsUserPart = (0 == String.Compare(cfgTable, "userlib_cfg", true)) ? "True" : "False";

                                                    // The user-library data table keeps its name; any
                                                    // other data table gets the standard prefix in place
                                                    // of its first character. An empty value makes
                                                    // Substring throw ArgumentOutOfRangeException, which
                                                    // is not caught in this method.
                                                    if (0 != String.Compare(dataTable, "userlib_data", true))
                                                        dataTable = rsStds.TableNamePrefix + dataTable.Substring(1, dataTable.Length - 1);
                                                    if (false == String.IsNullOrEmpty(cfgTable) && (0 != String.Compare(cfgTable, "userlib_cfg", true)))
                                                        cfgTable = rsStds.TableNamePrefix + cfgTable.Substring(1, cfgTable.Length - 1);


                                                    pFastSpecs.CfgTableName = cfgTable;
                                                    pFastSpecs.DataTableName = dataTable;
                                                    // Runs a query on the configuration table for every
                                                    // row.
                                                    pFastSpecs.ComponentType = this.iGetComponentType(db, cfgTable, rsCats.Name);

                                                    pFastSpecs.OrderBy = sortField;

                                                    // Evaluated in both passes from the same data, so
                                                    // each row that gets here is converted in exactly
                                                    // one pass.
                                                    dupFileSpec dfs = this.getDupFileSpec(pFastSpecs);
                                                    if (pProcessDupFiles && (dfs != null))
                                                        convertItem(pFastSpecs, db, dfs, updateManager);
                                                    else if ((false == pProcessDupFiles) && (dfs == null))
                                                    {
                                                        convertItem(pFastSpecs, db, null, updateManager);
                                                    }
                                                    rsFastCfg.MoveNext();
                                                } // WHILE rs.IsEOF
                                            } // open rsFastCfg
                                        } // using rsFastCfg
                                        rsFasteners.MoveNext();
                                    } // while rs.IsEOF
                                } // open rsFasteners
                            } // using rsFasteners

                            rsCats.MoveNext();
                        } // RsCategories while
                    } // using RsCategories

                    rsStds.MoveNext();
                } // while rs.IsEOF
            }  // using rs

            // After the walk, the duplicate pass lists every .sldprt under the recorded folder and
            // looks for files that no row named.
            if (pProcessDupFiles && String.IsNullOrEmpty(missingToolboxPath) == false )
            {
                List<string> arrayFiles = new List<string>();
                this.ProcessFolder(iToolboxPartFolder + missingToolboxPath, ref arrayFiles);
                if (arrayFiles.Count > 0 && duplicateFilesInFolder != null && duplicateFilesInFolder.Count > 0)
                {
                    // The per-file check runs only when the disk has more files than recorded
                    // names: 12 files against 10 recorded names are checked one by one, while 10
                    // against 10 are not.
                    if (arrayFiles.Count > duplicateFilesInFolder.Count)
                    {
                        foreach (string file in arrayFiles)
                        {
                            bool found = false;
                            if ('~' == (System.IO.Path.GetFileName(file)[0])) // ~ files are associated with PDM locking, these files are automatically deleted when the file is unlocked.
                                continue;
                            // For each file, a linear search over all recorded names, ignoring
                            // case.
                            foreach (string dupFile in duplicateFilesInFolder)
                            {
                                if (0 == String.Compare(file, dupFile, true))
                                {
                                    found = true;
                                    break;
                                }
                            }
                            if (false == found)
                            {
                                bool bAdd = true;
                                // Files already listed in iFilesToDelete are left alone.
                                if (iFilesToDelete != null)
                                {
                                    foreach (string s in iFilesToDelete)
                                    {
                                        if (0 == String.Compare(s, file, true))
                                        {
                                            bAdd = false;
                                            break;
                                        }
                                    }
                                }
                                if (bAdd)
                                {
                                    ToolboxUpdateAssignMetadata tboxUpdateMeta = new ToolboxUpdateAssignMetadata(file);
                                    tboxUpdateMeta.AddMetadataItem(sldtoolboxdata.ToolboxProperties.IsToolboxPart, "0");
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tells whether sFileName is one of the duplicate_files paths, comparing it, ignoring
        /// case, with each value joined to iToolboxPartFolder. It sets sNewFileName from
        /// duplicate_copy_files when the part-number ID is a key. For user standards, whose prefix
        /// contains "USER", it also tries the ID without its first segment and rewrites the new
        /// name to carry sStdName.
        /// </summary>
        private bool isDuplicateFile(string sFileName, string sStdName, string sStdPrefix, string sPartNumberID, ref string sNewFileName)
        {
            bool isFound = false;
            foreach (KeyValuePair<string, string> item in duplicate_files)
            {
                string sFilename = iToolboxPartFolder + item.Value.ToString();
                if (String.Compare(sFileName, sFilename, true) == 0)
                {
                    isFound = true;
                }
                // sNewFileName is set from the ID whether or not any path matched, as long as
                // duplicate_files has at least one entry.
                if (this.duplicate_copy_files.ContainsKey(sPartNumberID))
                {
                    sNewFileName = this.duplicate_copy_files[sPartNumberID];
                }

                if (isFound)
                    break;
            }
            // have to do for user parts
            if (false == isFound && sStdPrefix.Contains("USER"))
            {
                // The segment up to the first underscore is dropped, e.g. "U12_HBOLT_A_PN" gives
                // pnPrefix "U12_" and pnSuffix "HBOLT_A_PN". An ID without an underscore makes
                // Substring throw. Replace removes every occurrence of the prefix, not only the
                // leading one.
                int iPos = sPartNumberID.IndexOf('_');
                string pnPrefix = sPartNumberID.Substring(0, iPos).Trim() + "_";
                string pnSuffix = sPartNumberID.Replace(pnPrefix, "");

                if (duplicate_files.ContainsKey(pnSuffix))
                {
                    isFound = true;
                }
                if (duplicate_copy_files.ContainsKey(pnSuffix))
                {
                    sNewFileName = this.duplicate_copy_files[pnSuffix];

                    // update name
                    string sStd = "";
                    string oldStd = "";
                    // The standard is recognised from a marker in the new name, checked in this
                    // order. "_ISO" is tested before "_IS" because "_IS" also occurs in names
                    // containing "_ISO".
                    if (sNewFileName.Contains("_AI."))
                    {
                        sStd = "Ansi Inch";
                        oldStd = "AI_";
                    }
                    else if (sNewFileName.Contains("_AM"))
                    {
                        sStd = "Ansi Metric";
                        oldStd = "AM_";
                    }
                    else if (sNewFileName.Contains("_AS"))
                    {
                        sStd = "AS";
                        oldStd = "AS_";
                    }
                    else if (sNewFileName.Contains("_CISC"))
                    {
                        sStd = "CISC";
                        oldStd = "CISC_";
                    }
                    else if (sNewFileName.Contains("_DIN"))
                    {
                        sStd = "DIN";
                        oldStd = "DIN_";
                    }
                    else if (sNewFileName.Contains("_GB"))
                    {
                        sStd = "GB";
                        oldStd = "GB_";
                    }
                    else if (sNewFileName.Contains("_ISO"))
                    {
                        sStd = "ISO";
                        oldStd = "ISO_";
                    }
                    else if (sNewFileName.Contains("_IS"))
                    {
                        sStd = "IS";
                        oldStd = "IS_";
                    }
                    else if (sNewFileName.Contains("_JIS"))
                    {
                        sStd = "JIS";
                        oldStd = "JIS_";
                    }
                    else if (sNewFileName.Contains("_KS"))
                    {
                        sStd = "KS";
                        oldStd = "KS_";
                    }
                    else if (sNewFileName.Contains("_MIL"))
                    {
                        sStd = "MIL";
                        oldStd = "MIL_";
                    }
                    else if (sNewFileName.Contains("_SKF"))
                    {
                        sStd = "SKF";
                        oldStd = "SKF_";
                    }
                    else if (sNewFileName.Contains("_TFI"))
                    {
                        sStd = "Torrington Inch";
                        oldStd = "TFI_";
                    }
                    else if (sNewFileName.Contains("_TFM"))
                    {
                        sStd = "Torrington Metric";
                        oldStd = "TFM_";
                    }
                    else if (sNewFileName.Contains("_WTI"))
                    {
                        sStd = "Truarc";
                        oldStd = "WTI_";
                    }
                    else if (sNewFileName.Contains("_PMI"))
                    {
                        sStd = "PMI";
                        oldStd = "PMI_";
                    }
                    else if (sNewFileName.Contains("_PMM"))
                    {
                        sStd = "PMM";
                        oldStd = "PMM_";
                    }
                    if (false == String.IsNullOrEmpty(sStd) && false == String.IsNullOrEmpty(oldStd))
                    {
                        // Keeps the text after the first sStd.Length characters and before the
                        // last oldStd.Length + 7 characters, 7 being the length of ".sldprt". That
                        // text is then wrapped as sStdName + text + "_" + sStdName + ".sldprt".
                        sNewFileName = String.Format("{0}{1}_{2}.sldprt", sStdName, sNewFileName.Substring(sStd.Length, sNewFileName.Length - sStd.Length - oldStd.Length - 7), sStdName);
                    }
                }
            }
            return isFound;
        }

        /// <summary>
        /// Returns a component-type code for a configuration table: empty for userlib_cfg,
        /// otherwise chosen from the upper-cased category name and, for some categories, from the
        /// ParameterID values in the table. Categories not listed, and conditional cases whose test
        /// fails, keep "999". For example, "Bolts and Screws" gives "11" when some row has
        /// ParameterID "25" and "10" otherwise.
        /// </summary>
        protected string iGetComponentType(DbDatabase db, string sCfgTable, string sCat)
        {
            if (0 == String.Compare(sCfgTable, "userlib_cfg", true))
                return string.Empty;

            string sCompType = "999";

            // collect the parameter ids of the configuration table
            List<string> lstUniqueValues = new List<string>();
            // Opened without COLLATE NOCASE on either backend. If the open fails, the list stays
            // empty and every conditional case takes its fallback.
            string sSQL = "select * from [" + sCfgTable + "] where [grid_item_number] > 0 order by grid_item_number";
            using (DbRecordset rsCfg = new DbRecordset(db))
            {
                if (rsCfg.Open(sSQL) == true)
                {
                    while (false == rsCfg.IsEOF())
                    {
                        string sParameterId = rsCfg.GetFieldValue("ParameterID");
                        if (false == String.IsNullOrEmpty(sParameterId))
                        {
                            // Each value is kept whole, so a test like "221,601" matches only a
                            // row whose ParameterID is exactly that text.
                            lstUniqueValues.Add(sParameterId);
                        }
                        rsCfg.MoveNext();
                    }
                }
            }

            switch (sCat.ToUpper())
            {
                case "BOLTS AND SCREWS":
                    if (lstUniqueValues.Contains("25"))
                        sCompType = "11";
                    else
                        sCompType = "10";
                    break;
                case "NUTS":
                    sCompType = "20";
                    break;
                case "WASHERS":
                    sCompType = "30";
                    break;
                case "BEARINGS":
                    sCompType = "40";
                    break;
                case "O-RINGS":
                    sCompType = "50";
                    break;
                case "RETAINING RINGS":
                    sCompType = "60";
                    break;
                case "PINS":
                    sCompType = "70";
                    break;
                case "STRUCTURAL MEMBERS":
                    sCompType = "160";
                    break;
                case "POWER TRANSMISSION":
                    sCompType = "90";
                    break;
                case "KEYS":
                    sCompType = "150";
                    break;
                // Both category names give the same code.
                case "RIVETS AND STUDS":
                case "RIVETS":
                    sCompType = "110";
                    break;
                // No else branch: when the value is absent, the code stays "999".
                case "NUTS AND FASTENERS":
                    if (lstUniqueValues.Contains("221,601"))
                        sCompType = "120";
                    break;
                case "STANDOFFS":
                    if (lstUniqueValues.Contains("242,602"))
                        sCompType = "130";
                    break;
                case "STUDS AND PINS":
                    if (lstUniqueValues.Contains("261,602"))
                        sCompType = "140";
                    break;
                case "PINS AND KEYS":
                    if (lstUniqueValues.Contains("121,602"))
                        sCompType = "70";
                    else
                        sCompType = "150";
                    break;
                // The tests run in order, and the first value present decides the code.
                case "WASHERS AND RINGS":
                    if (lstUniqueValues.Contains("61,601"))
                        sCompType = "30";
                    else if (lstUniqueValues.Contains("81,601"))
                        sCompType = "50";
                    else if (lstUniqueValues.Contains("101,602"))
                        sCompType = "60";
                    break;
            }

            return sCompType;
        }

        /// <summary>
        /// True when the table and standard pair was recorded by iLoadGlobalTables, with both
        /// compared ignoring case. It is false whenever that method has not filled the list.
        /// </summary>
        private bool iIsGlobalTable(string sTableName, string sStandard)
        {
            if (iGlobalTables != null)
            {
                foreach (globalTable gt in iGlobalTables)
                {
                    if (0 == String.Compare(sTableName, gt.iTable, true) && 0 == String.Compare(sStandard, gt.iStandard, true))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the properties table of name and value rows embedded with each item's dataset;
        /// each property name can appear only once. It reads IsCustomConfigName and
        /// IsCustomDesignation, so the builders call iUpdateDataFromDataSetStorage first. The
        /// colour row is added only when iColorProps yields at least one definition for the item.
        /// </summary>
        private System.Data.DataTable CreateFastenerSpecsTable(FastenerSpecs specs)
        {
            System.Data.DataTable specsTable = new System.Data.DataTable("properties");

            System.Data.DataColumn name_workColumn = new System.Data.DataColumn();
            name_workColumn.DataType = System.Type.GetType("System.String");
            name_workColumn.ColumnName = "name";
            name_workColumn.ReadOnly = false;
            // Names are unique, so adding a property twice would throw a ConstraintException.
            name_workColumn.Unique = true;
            specsTable.Columns.Add(name_workColumn);

            System.Data.DataColumn value_workColumn = new System.Data.DataColumn();
            value_workColumn.DataType = System.Type.GetType("System.String");
            value_workColumn.ColumnName = "value";
            value_workColumn.ReadOnly = false;
            value_workColumn.Unique = false;
            specsTable.Columns.Add(value_workColumn);

            iAddSpecRecordValues(specsTable, sldtoolboxdata.ToolboxProperties.TBOX_Enabled, specs.Enabled);
            // Every converted item starts as not modified.
            iAddSpecRecordValues(specsTable, sldtoolboxdata.ToolboxProperties.TBOX_IsModified, false.ToString());
            iAddSpecRecordValues(specsTable, sldtoolboxdata.ToolboxProperties.TBOX_Title, specs.iTitle);
            iAddSpecRecordValues(specsTable, sldtoolboxdata.ToolboxProperties.TBOX_PartNumberID, specs.PartNumberID);
            iAddSpecRecordValues(specsTable, sldtoolboxdata.ToolboxProperties.TBOX_Standard, specs.Standard);
            iAddSpecRecordValues(specsTable, sldtoolboxdata.ToolboxProperties.TBOX_StandardPrefix, specs.StdPrefix);
            // The version written to every item is fixed text, not ConversionVersion.
            iAddSpecRecordValues(specsTable, sldtoolboxdata.ToolboxProperties.TBOX_Version, "16.01");
            iAddSpecRecordValues(specsTable, sldtoolboxdata.ToolboxProperties.TBOX_Unit, specs.Unit);
            // bool.ToString gives "True" or "False".
            iAddSpecRecordValues(specsTable, sldtoolboxdata.ToolboxProperties.TBOX_IsSmartFastener, specs.IsSmartFastener.ToString());
            iAddSpecRecordValues(specsTable, sldtoolboxdata.ToolboxProperties.TBOX_StackComponent, specs.hasStackComponent.ToString());
            iAddSpecRecordValues(specsTable, sldtoolboxdata.ToolboxProperties.TBOX_ComponentType, specs.ComponentType);
            iAddSpecRecordValues(specsTable, sldtoolboxdata.ToolboxProperties.TBOX_IsUserPart, specs.IsUserPart);
            iAddSpecRecordValues(specsTable, sldtoolboxdata.ToolboxProperties.TBOX_CustomConfigName, specs.IsCustomConfigName.ToString());
            iAddSpecRecordValues(specsTable, sldtoolboxdata.ToolboxProperties.TBOX_CustomDesignation, specs.IsCustomDesignation.ToString());

            if (iColorProps != null)
            {
                sldtoolboxdata.CustomPropertyDefinitions colorProps = iColorProps.GetCustomPropertiesForItem(specs);
                if (colorProps != null && colorProps.Items != null && colorProps.Items.Count > 0)
                {
                    sldtoolboxdata.CustomPropertyDefinition colorDef = colorProps.Items[0];
                    iAddSpecRecordValues(specsTable, sldtoolboxdata.ToolboxProperties.TBOX_Color, colorDef.DefaultValue);
                }
            }

            return specsTable;
        }

        /// <summary>
        /// The key is the enum member's name from ToString, which is what record changes such as
        /// name='TBOX_PartNumberID' search for.
        /// </summary>
        private void iAddSpecRecordValues(System.Data.DataTable dt, sldtoolboxdata.ToolboxProperties prop, string sValue)
        {
            System.Data.DataRow newRow = dt.NewRow();
            newRow["name"] = prop.ToString();
            newRow["value"] = sValue;
            dt.Rows.Add(newRow);
        }

        private bool AddAssignCustomPropertiesDatabase()
        {
            return true;
        }

        /// <summary>
        /// Fills a metadata update with the same identity values as the properties table, plus
        /// IsToolboxPart "Yes", and appends it to iTBoxUpdateFile. It reads iColorProps without a
        /// null check, so it needs ProcessUpdate to have created the readers. It always returns
        /// true.
        /// </summary>
        private bool AddAssignMetadataUpdate(ToolboxUpdateAssignMetadata pTBoxCustPropUpdate, FastenerSpecs pFastSpecs)
        {
            pTBoxCustPropUpdate.AddMetadataItem(sldtoolboxdata.ToolboxProperties.IsToolboxPart, "Yes");
            pTBoxCustPropUpdate.AddMetadataItem(sldtoolboxdata.ToolboxProperties.TBOX_Enabled, pFastSpecs.Enabled);
            pTBoxCustPropUpdate.AddMetadataItem(sldtoolboxdata.ToolboxProperties.TBOX_IsModified, "False");
            pTBoxCustPropUpdate.AddMetadataItem(sldtoolboxdata.ToolboxProperties.TBOX_Title, pFastSpecs.iTitle);
            pTBoxCustPropUpdate.AddMetadataItem(sldtoolboxdata.ToolboxProperties.TBOX_PartNumberID, pFastSpecs.PartNumberID);
            pTBoxCustPropUpdate.AddMetadataItem(sldtoolboxdata.ToolboxProperties.TBOX_Standard, pFastSpecs.Standard);
            pTBoxCustPropUpdate.AddMetadataItem(sldtoolboxdata.ToolboxProperties.TBOX_StandardPrefix, pFastSpecs.StdPrefix);
            pTBoxCustPropUpdate.AddMetadataItem(sldtoolboxdata.ToolboxProperties.TBOX_Version, "16.01");
            pTBoxCustPropUpdate.AddMetadataItem(sldtoolboxdata.ToolboxProperties.TBOX_Unit, pFastSpecs.Unit);
            pTBoxCustPropUpdate.AddMetadataItem(sldtoolboxdata.ToolboxProperties.TBOX_IsUserPart, pFastSpecs.IsUserPart);
            // Written as explicit text; the properties table uses bool.ToString for the same
            // value, which gives the same text.
            pTBoxCustPropUpdate.AddMetadataItem(sldtoolboxdata.ToolboxProperties.TBOX_IsSmartFastener, pFastSpecs.IsSmartFastener ? "True" : "False");
            pTBoxCustPropUpdate.AddMetadataItem(sldtoolboxdata.ToolboxProperties.TBOX_StackComponent, pFastSpecs.hasStackComponent);
            pTBoxCustPropUpdate.AddMetadataItem(sldtoolboxdata.ToolboxProperties.TBOX_ComponentType, pFastSpecs.ComponentType);

            sldtoolboxdata.CustomPropertyDefinitions colorProps = iColorProps.GetCustomPropertiesForItem(pFastSpecs);
            if (colorProps != null && colorProps.Items != null && colorProps.Items.Count > 0)
            {
                sldtoolboxdata.CustomPropertyDefinition colorDef = colorProps.Items[0];
                pTBoxCustPropUpdate.AddMetadataItem(sldtoolboxdata.ToolboxProperties.TBOX_Color, colorDef.DefaultValue);
            }

            iTBoxUpdateFile.AddUpdate(pTBoxCustPropUpdate);
            return true;
        }

        /// <summary>
        /// Only a column named enabled, in any case, is Boolean; everything else, numbers included,
        /// is carried as String. The table argument does not change the result.
        /// </summary>
        private System.Type GetColumnType(string sColumnName, System.Data.DataTable tableIn)
        {
            if (0 == String.Compare(sColumnName, "enabled", true))
                return System.Type.GetType("System.Boolean");

            return System.Type.GetType("System.String");
        }

        /// <summary>
        /// True when every row's value in the column parses as a double in the current culture; an
        /// empty table gives true. Values that are not strings, including DBNull, become null
        /// through as string and make it return false.
        /// </summary>
        protected bool ColumnHasAllNumericFields(System.Data.DataTable tableIn, string columnName)
        {
            foreach (DataRow row in tableIn.Rows)
            {
                double dValue;
                if (false == Double.TryParse(row[columnName] as string, out dValue))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Becomes the Version of each per-standard conversion file, so it must be set before
        /// ProcessUpdate to change the file name that is tested and saved.
        /// </summary>
        public int ConversionVersion
        {
            get
            {
                return iConversionVersion;
            }
            set
            {
                iConversionVersion = value;
            }
        }

        /// <summary>
        /// Hands out and takes the list itself, not a copy; null is allowed, and convertDb2 checks
        /// for it.
        /// </summary>
        public List<string> FilesToDelete
        {
            get
            {
                return iFilesToDelete;
            }
            set
            {
                iFilesToDelete = value;
            }
        }
    }
}

/*
 * Represents one toolbox part file and keeps its settings in memory until they are saved back. The
 * file's toolbox storage holds a DataSet and custom property definitions, and both are read
 * lazily. Metadata (title, enabled state, part number ID, component type, units, colour) is pulled
 * from that DataSet through ToolboxPropertyManager. A rules solver is built on demand from the
 * same data. Setters record what changed in Dirty flags. Save reads those flags in a fixed order:
 * copy, move or rename the file, then write properties into the DataSet, then write the DataSet
 * and custom properties to storage.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Windows;
using System.ComponentModel;
using System.Data;

using SolidWorks.Interop.sldworks;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.Cryptography;
using SolidWorks.Interop.swdocumentmgr;
using System.Diagnostics;
using System.Xml.Serialization;

namespace sldtoolboxdata
{
    /// <summary>
    /// COM clients reach the class only through IToolboxFile, because ClassInterfaceType.None gives
    /// it no class interface of its own. The DataSet, part numbers, solver, folder, Document
    /// Manager handle and event subscribers are marked NonSerialized. After deserialization they
    /// start out null or empty and are rebuilt on first use. With no folder, Filename falls back to
    /// the parent directory path.
    /// </summary>
    [Serializable()]
    [Guid("F58F5057-E780-4aff-95E5-1D99BE131294")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ToolboxFile : ToolboxItemBase, IToolboxFile
    {
        /// <summary>
        /// The new object holds no filename and no loaded data: iValid is true, iRgbColor is -1,
        /// and nothing is cached. Load, Clone or CreateUserFile must set the filename before any
        /// property that reads storage is used.
        /// </summary>
        public ToolboxFile()
        {
        }

        ////////////////////////////////////
        //  public methods
        /////////////////////////////////////
        public ErrorEnums Load(string sPartFilename, PDMWEToolBoxUtils pdmUtils, GetLatestOptions eGetLatestOptions)
        {
            // The vault is asked for the latest copy only when utilities are supplied and valid
            // and the option is not eMostRecent. Otherwise the local file is loaded as it is.
            // GetLatestFile reports its error through the ref argument, so that code is returned
            // unchanged when the fetch fails.
            if (pdmUtils != null
                && pdmUtils.IsValid()
                && eGetLatestOptions != GetLatestOptions.eMostRecent)
            {
                ErrorEnums eRetVal = ErrorEnums.eOk;
                if (!pdmUtils.GetLatestFile(sPartFilename, 0, 0, ref eRetVal))
                {
                    return eRetVal;
                }
            }
            // Once the vault step succeeds, this overload reports the result of the local load.
            return Load(sPartFilename);
        }
        /// <summary>
        /// Passing false skips solver creation, which gives a metadata-only load. The solver can
        /// still be built later through Solver or InitConfigurableItems.
        /// </summary>
        public ErrorEnums Load(string sPartFilename, bool bInitializeSolver)
        {
            return iLoad(sPartFilename, bInitializeSolver);
        }
        /// <summary>
        /// Same as passing true to the two-argument overload, so a solver failure here returns
        /// eFailedToLoadRules even when the metadata loaded.
        /// </summary>
        public ErrorEnums Load(string sPartFilename)
        {
            return iLoad(sPartFilename, true);
        }

        /// <summary>
        /// Each step gates the next one and returns its own error code. Missing file gives
        /// eFailedToFindFile, bad metadata gives eFailedToLoadMetadata, and a failed solver gives
        /// eFailedToLoadRules.
        /// </summary>
        private ErrorEnums iLoad(string sPartFilename, bool bInitializeSolver)
        {
            if (!File.Exists(sPartFilename))
            {
                return ErrorEnums.eFailedToFindFile;
            }

            // The filename must be set before metadata is read, because LoadDataSet and the solver
            // open storage through Filename. A failure further down leaves the object pointing at
            // this file.
            iSetFilename(sPartFilename);

            if (!iLoadMetadata())
            {
                return ErrorEnums.eFailedToLoadMetadata;
            }

            // The && short-circuits, so the solver is never touched when bInitializeSolver is
            // false.
            if (bInitializeSolver && !iInitializeSolver())
            {
                return ErrorEnums.eFailedToLoadRules;
            }
            return ErrorEnums.eOk;
        }

        /// <summary>
        /// Builds an unsaved copy for a new parent directory, with a filename that no other file
        /// under the root already uses. The copy is read from this file's storage and then
        /// overwritten with this object's in-memory values. It is marked FileCopied, so Save
        /// performs the physical copy. Any exception, including a root that is not a
        /// ToolboxDirectory, is caught and returns null.
        /// </summary>
        public override ToolboxItemBase Clone(ToolboxDirectory parent, string sFileSuffix)
        {
            string sFilename = string.Empty;

            try
            {
                ToolboxFile tfClone = new ToolboxFile();
                tfClone.Parent = parent;
                // The clone starts at this object's path, so its metadata below is read from the
                // source file. The copy is only written to the new location by Save.
                tfClone.iSetFilename(this.Filename);
                
                if (parent == null)
                {
                    return null;
                }

                // Loading this file's metadata into the clone fills in the fields that the
                // assignments below do not overwrite, such as component type and user-part flag.
                tfClone.iLoadMetadata();

                string sFilenameRoot = Path.GetFileNameWithoutExtension(this.Filename);
                ToolboxDirectory tdRoot = parent.Root as ToolboxDirectory;
                // Tries up to 10000 candidate names and takes the first that
                // FindToolboxFileByFilename does not find. With root "M6_bolt", no suffix and
                // extension ".sldprt", index 0 gives "M6_bolt.sldprt", which exists. Index 1 gives
                // "M6_1_bolt.sldprt". With suffix "SS", index 0 gives "M6_SS.sldprt". If every
                // index is taken, the last candidate built is used anyway.
                for (int nIndex = 0; nIndex < 10000; nIndex++)
                {
                    int nBase = sFilenameRoot.LastIndexOf('_');
                    if (nBase == -1)
                    {
                        nBase = sFilenameRoot.LastIndexOf(' ');
                    }
                    if (nBase == -1)
                    {
                        // With no '_' or ' ' in the name, the cut falls before the last character.
                        // For "ABC" with suffix "SS" the result is "AB_SS". With no suffix it is
                        // "AB_": nothing follows the underscore, because nBase already equals
                        // Length-1.
                        nBase = sFilenameRoot.Length - 1;
                    }

                    sFilename = sFilenameRoot.Substring(0, nBase);
                    if (nIndex > 0)
                    {
                        sFilename = sFilename + "_" + nIndex.ToString();
                    }
                    sFilename = sFilename + "_";
                    // The suffix replaces the tail after the separator only when the separator is
                    // not the first character. When nBase is 0, the original tail is kept instead.
                    if (nBase > 0 && !string.IsNullOrEmpty(sFileSuffix))
                    {
                        sFilename += sFileSuffix;
                    }
                    else if (nBase < (sFilenameRoot.Length - 1))
                    {
                        sFilename += sFilenameRoot.Substring(nBase + 1);
                    }

                    // always add back the extention.  
                    sFilename += Path.GetExtension(this.Filename);

                    if (null == tdRoot.FindToolboxFileByFilename(sFilename, true /*bpartial*/))
                    {
                        break;
                    }

                }

                // Through the ShortFilename setter this sets the pending name and the FileRenamed
                // flag, while iFilename still names the source file. Save later combines this
                // pending name with the parent's path as the copy destination.
                tfClone.ShortFilename = sFilename; 
                // DataSet.Copy gives the clone its own tables and rows, so edits to either object
                // do not reach the other. The DataSet setter marks DataSet dirty, and LoadDataSet
                // then returns at once because iDataSet is already set.
                tfClone.DataSet = ItemDataSet.Copy();
                tfClone.LoadDataSet();
                tfClone.Enabled = Enabled; 
                tfClone.Title = Title;
                tfClone.Color = this.Color;
                tfClone.PartUnits = this.PartUnits;
                tfClone.IsSmartFastener = IsSmartFastener;
                tfClone.CustomPropertyDefinitions = this.CustomPropertyDefinitions.Clone() as CustomPropertyDefinitions;

                //get a new random part number ID.  
                Random rnd = new Random();
                // Random.Next is never negative, so the ID is the source ID with decimal digits
                // appended. For example "1234_PN" becomes something like "1234_PN57310". The
                // PartNumberID setter flags the change for saving.
                string sNewID = this.PartNumberID + rnd.Next().ToString();
                tfClone.PartNumberID = sNewID;

                // FileCopied makes Save copy Filename (still the source path) into the parent
                // folder under the pending name, then retarget this object to the copy.
                tfClone.Dirty = ToolboxDirtyFlags.FileCopied;

                return tfClone;
            }
            catch (Exception e)
            {
            }
            return null;
        }

        /// <summary>
        /// Splits a full path into name and folder and resets any pending rename, because
        /// iNewFilename is set to the same name. For example, "C:\tb\a.sldprt" gives iFilename
        /// "a.sldprt" and iFolder "C:\tb\". The trailing backslash lets Filename join folder and
        /// name by plain concatenation.
        /// </summary>
        private void iSetFilename(string sFilename)
        {
            iFilename = iNewFilename = Path.GetFileName(sFilename);
            iFolder = System.IO.Path.GetDirectoryName(sFilename);
            if (!iFolder.EndsWith("\\"))
            {
                iFolder += '\\';
            }
        }

        /// <summary>
        /// Opens the storage on every access and never fills or uses the cached DataSet, so it can
        /// be checked before a load. It repeats the disk access each time.
        /// </summary>
        public bool HasDataset 
        {
            get
            {
                bool bRetVal = false;

                using (ToolboxStorage tsStorage = new ToolboxStorage(this.Filename))
                {
                    bRetVal = tsStorage.HasToolboxStorage();
                }
                return bRetVal;
            }
        }

        public string StandardName
        {
            get
            {
                string sRetVal = string.Empty;
                if (Standard != null)
                {
                    sRetVal = Standard.Title;
                }
                return sRetVal;
            }
        }

        /// <summary>
        /// The getter fills the title from metadata only while it is empty. The setter raises
        /// change notification and marks Title dirty only when the value actually differs, so
        /// assigning the same title leaves Save with nothing to do.
        /// </summary>
        public override string Title
        {
            get
            {
                if (string.IsNullOrEmpty(iTitle))
                {
                    iLoadMetadata();
                }
                return iTitle;
            }
            set
            {
                if (value != iTitle)
                {
                    iTitle = value;
                    OnPropertyChanged("Title");
                    Dirty = ToolboxDirtyFlags.Title;
                }
            }
        }

        /// <summary>
        /// A file has no mixed state, so null is ignored and the getter always yields true or false
        /// taken from Enabled.
        /// </summary>
        public override bool? TriStateEnabled
        {
            set
            {
                if (value != null)
                {
                    Enabled = (bool)value;
                }
            }
            get { return Enabled; }
        }

        /// <summary>
        /// The getter returns the field without loading metadata, so it reads false until something
        /// else has triggered iLoadMetadata. GetAllowSinglePartNumber loads metadata first.
        /// </summary>
        public bool ApplySpecialLengthUI
        {
            get { return iApplySpecialLengthUI; }
            set 
            {
                if (value != iApplySpecialLengthUI)
                {
                    iApplySpecialLengthUI = value;
                    Dirty = ToolboxDirtyFlags.ApplySpecialLength;
                    OnPropertyChanged("ApplySpecialLengthUI");
                }
            }
        }
        /// <summary>
        /// The getter loads metadata the first time it is read. The setter compares against the raw
        /// field and does not load anything first.
        /// </summary>
        public override bool Enabled
        {
            get 
            {
                if (!iMetadataLoaded)
                {
                    iLoadMetadata();
                }
                return iEnabled; 
            }
            set
            {
                if (value != iEnabled)
                {
                    // The parent refresh runs after both notifications, so the directory's
                    // tri-state checkbox is recomputed from the child's new value.
                    iEnabled = value;
                    Dirty = ToolboxDirtyFlags.Enabled;
                    OnPropertyChanged("Enabled");
                    OnPropertyChanged("TriStateEnabled");
                    //Initiate the updating of tri-state checkbox.
                    ToolboxDirectory parent = Parent as ToolboxDirectory;
                    if (parent != null)
                    {
                        parent.RefreshEnabled();
                    }
                }
            }
        }

        public IToolboxSolver ISolver 
        {
            get { return Solver; }
        }
        /// <summary>
        /// Each access goes through iInitializeSolver, so a solver that failed to initialize keeps
        /// giving null. The only way to try again is ResetSolver.
        /// </summary>
        public ToolboxSolver Solver
        {
            get
            {
                if (!iInitializeSolver())
                {
                    return null;
                }
                return iSolver;
            }
        }

        /// <summary>
        /// Requires that filename be readable in order to open the dataset.
        /// </summary>
        public override void Dump(TextWriter tw)
        {
            // Writes a readable summary of the file and its rules to tw. It then writes the
            // DataSet as XML next to the part file, with the same base name and an .xml extension,
            // for example "C:\tb\a.sldprt" gives "C:\tb\a.xml". An existing XML file of that name
            // is deleted first. Errors while writing XML are reported into tw and not thrown.
            tw.WriteLine("------------------------------------------------------------");

            if (!HasDataset)
            {
                tw.WriteLine(" No dataset found for " + Filename);
                return;
            }

            tw.WriteLine(Title + ", " + Filename);
            tw.WriteLine("PartNumberID: " + PartNumberID);
            tw.WriteLine("Enabled: " + Enabled.ToString());

            tw.WriteLine(" ");

            // Reading Solver builds the solver if needed, so dumping a file can also initialize
            // its rules.
            if (Solver != null)
            {
                Solver.RulesList.DumpToFile(tw);
            }

            //try to write datset to xml to look for corruption.
            string sFilename = Path.GetDirectoryName(this.Filename);
            if (!sFilename.EndsWith("\\")) sFilename += "\\";
            sFilename += Path.GetFileNameWithoutExtension(this.Filename);
            sFilename += ".xml";
            try
            {
                if (File.Exists(sFilename))
                {
                    File.Delete(sFilename);
                }
                // IgnoreSchema writes only the data rows, without the table and column
                // definitions.
                this.DataSet.WriteXml(sFilename, XmlWriteMode.IgnoreSchema);
            }
            catch(Exception e)
            {
                tw.WriteLine("Exception caught writing dataset to '" + sFilename + "', " + e.Message);
            }
        }

        /// <summary>
        /// Creates the solver once and caches it, even when Initialize fails. On failure the
        /// solver's message is copied, the file is marked invalid and false is returned. Later
        /// calls find the cached instance and return its IsValid() without initializing again,
        /// until ResetSolver clears it.
        /// </summary>
        private bool iInitializeSolver()
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            if (iSolver != null)
            {
                if (!iSolver.IsValid())
                {
                    return false;
                }
                return true;
            }

            iSolver = new ToolboxSolver();
            if (iSolver.Initialize(this) != ErrorEnums.eOk)
            {
                this.ErrorMessage = iSolver.ErrorMessage;
                iValid = false;
                return false;
            }

            //Keep this flag in sync with rules dirty flag.
            iHasSpecialLengthUIList = iSolver.RulesList.HasSpecialLengthUIList;

            stopWatch.Stop();
            return true;
        }
        /// <summary>
        /// Only drops the cached solver. The next Solver access, GetBaseDesignation or
        /// InitConfigurableItems builds a new one from the current DataSet.
        /// </summary>
        public void ResetSolver()
        {
            iSolver = null;
        }
        /// <summary>
        /// Failure is not reported here. The result is whatever the lookup left in the string, and
        /// it stays empty when the DataSet cannot be loaded.
        /// </summary>
        public string GetProperty(ToolboxProperties eWhichOne)
        {
            string sRetVal = string.Empty;
            this.GetProperty(eWhichOne, ref sRetVal);
            return sRetVal;

        }
        /// <summary>
        /// The DataSet must be loaded before the property manager is created, because the manager
        /// reads this file's data. The using block disposes the manager on every return path.
        /// </summary>
        public bool GetProperty(ToolboxProperties eWhichOne, ref string sRetVal)
        {
            if (this.LoadDataSet() != ErrorEnums.eOk)
            {
                return false;
            }

            using (ToolboxPropertyManager pmgr = new ToolboxPropertyManager(this))
            {
                if (!pmgr.GetValue(eWhichOne, out sRetVal))
                {
                    return false;
                }
            }

            return true;
        }
        public bool GetProperty(ToolboxProperties eWhichOne, ref bool bRetVal)
        {
            string sRetVal = string.Empty;
            if (!GetProperty(eWhichOne, ref sRetVal))
            {
                return false;
            }

            // Only the exact, case-sensitive text "Yes" becomes true. "yes", "1" or "True" all
            // give false while the method still returns true.
            bRetVal = (sRetVal == "Yes");
            return true;
        }

        /// <summary>
        /// Reads every metadata field from the DataSet once, then loads custom properties. The
        /// IsToolboxPart check rejects a file only when the property exists and is false. That
        /// early return leaves iMetadataLoaded unset, so later calls read the file again. A missing
        /// mandatory property marks the file invalid but loading continues. Once iMetadataLoaded is
        /// set, later calls return true at the top without consulting iValid.
        /// </summary>
        private bool iLoadMetadata()
        {
            if (iMetadataLoaded)
            {
                return true;
            }

            if (LoadDataSet() != ErrorEnums.eOk)
            {
                return false;
            }

            using (ToolboxPropertyManager pmgr = new ToolboxPropertyManager(this))
            {
                bool bIsTBoxPart = false ;
                if (pmgr.GetValue(ToolboxProperties.IsToolboxPart, out bIsTBoxPart)
                        && !bIsTBoxPart)
                {
                    return false;
                }

                //mandatory properties
                if (!pmgr.GetValue(ToolboxProperties.TBOX_Title, out iTitle))
                {
                    iValid = false;
                    this.ErrorMessage = pmgr.ErrorMessage;
                    iTitle = Path.GetFileNameWithoutExtension(iFilename);
                }
                if (!pmgr.GetValue(ToolboxProperties.TBOX_Enabled, out iEnabled))
                {
                    iValid = false;
                    this.ErrorMessage = pmgr.ErrorMessage;
                }

                pmgr.GetValue(ToolboxProperties.TBOX_ApplySpecialLengthUI, out iApplySpecialLengthUI);

                pmgr.GetValue(ToolboxProperties.TBOX_IsSmartFastener, out iIsSmartFastener);
                // IsUserPart is read before the component type, because a user part may lack a
                // component type without being marked invalid.
                pmgr.GetValue(ToolboxProperties.TBOX_IsUserPart, out iIsUserPart);

                //conditional, or derived properties
                int nComponentType = -1;
                if (pmgr.GetValue(ToolboxProperties.TBOX_ComponentType, out nComponentType))
                {
                    iComponentType = (ToolboxComponentType)nComponentType;
                }
                else if (!iIsUserPart)
                {
                    this.ErrorMessage = pmgr.ErrorMessage;
                    iValid = false;
                }

                if (!pmgr.GetValue(ToolboxProperties.TBOX_PartNumberID, out iPartNumberID))
                {
                    iValid = false;
                    this.ErrorMessage = pmgr.ErrorMessage;
                }

                //optional properties, ignore if failure to query
                string sUnit = "";
                // Only the exact text "INCH" selects inches, and any other stored unit text gives
                // millimetres. When the lookup fails, iPartUnits keeps its current value.
                if (pmgr.GetValue(ToolboxProperties.TBOX_Unit, out sUnit))
                {
                    if (sUnit == "INCH")
                    {
                        iPartUnits = ePartUnits.INCH;
                    }
                    else
                    {
                        iPartUnits = ePartUnits.MM;
                    }
                }
                // The colour is optional. The out argument still writes to iRgbColor whether or
                // not the lookup succeeds.
                pmgr.GetValue(ToolboxProperties.TBOX_Color, out iRgbColor);

                // The loaded flag is set even when mandatory properties were missing, so an
                // invalid file is not read again on later access.
                iMetadataLoaded = true;
            }

            // Custom properties are loaded last, and any result other than eOk marks the file
            // invalid.
            ErrorEnums eRetVal = iLoadCustomProperties();
            if (eRetVal != ErrorEnums.eOk)
            {
                iValid = false;
            }

            return iValid;
        }

        /// <summary>
        /// Writes only the changed fields back into the in-memory DataSet. Save then persists them
        /// with WriteDataset. When none of the five property flags is set, it returns true without
        /// loading anything. A failing field does not stop the others: the method returns false and
        /// ErrorMessage holds the last failure.
        /// </summary>
        private bool iSaveProperties()
        {
            bool bRetVal = true;

            if ((Dirty & ToolboxDirtyFlags.Title) == ToolboxDirtyFlags.Title
                || (Dirty & ToolboxDirtyFlags.Enabled) == ToolboxDirtyFlags.Enabled
                || (Dirty & ToolboxDirtyFlags.PartNumberID) == ToolboxDirtyFlags.PartNumberID 
                || (Dirty & ToolboxDirtyFlags.Color) == ToolboxDirtyFlags.Color
                || (Dirty & ToolboxDirtyFlags.ApplySpecialLength) == ToolboxDirtyFlags.ApplySpecialLength
                )
            {
                //make sure dataset is loaded
                if (LoadDataSet() != ErrorEnums.eOk)
                {
                    return false;
                }

                using (ToolboxPropertyManager pmgr = new ToolboxPropertyManager(this))
                {
                    //mandatory properties
                    if ((Dirty & ToolboxDirtyFlags.Title) == ToolboxDirtyFlags.Title)
                    {
                        if (!pmgr.SetValue(ToolboxProperties.TBOX_Title, iTitle))
                        {
                            bRetVal = false;
                            this.ErrorMessage = pmgr.ErrorMessage;
                        }
                    }
                    if ((Dirty & ToolboxDirtyFlags.Enabled) == ToolboxDirtyFlags.Enabled)
                    {
                        if (!pmgr.SetValue(ToolboxProperties.TBOX_Enabled, iEnabled))
                        {
                            bRetVal = false;
                            this.ErrorMessage = pmgr.ErrorMessage;
                        }
                    }
                    if ((Dirty & ToolboxDirtyFlags.ApplySpecialLength) == ToolboxDirtyFlags.ApplySpecialLength)
                    {
                        if (!pmgr.SetValue(ToolboxProperties.TBOX_ApplySpecialLengthUI, iApplySpecialLengthUI))
                        {
                            bRetVal = false;
                            this.ErrorMessage = pmgr.ErrorMessage;
                        }
                    }
                    if ((Dirty & ToolboxDirtyFlags.PartNumberID) == ToolboxDirtyFlags.PartNumberID)
                    {
                        if (!pmgr.SetValue(ToolboxProperties.TBOX_PartNumberID, iPartNumberID))
                        {
                            bRetVal = false;
                            this.ErrorMessage = pmgr.ErrorMessage;
                        }
                    }
                    if ((Dirty & ToolboxDirtyFlags.Color) == ToolboxDirtyFlags.Color)
                    {
                        if (!pmgr.SetValue(ToolboxProperties.TBOX_Color, iRgbColor))
                        {
                            bRetVal = false;
                            this.ErrorMessage = pmgr.ErrorMessage;
                        }
                    }

                }
            }

            return bRetVal;
        }

        #region function members to provide some limited access for multithreaded environments.

        /// <summary>
        /// Each getter here loads metadata first. It returns false and a default out value only
        /// when that load fails, and true with the cached field otherwise.
        /// </summary>
        public bool GetIsUserPart(out bool bIsUserPart)
        {
            bIsUserPart = false;
            if (!iLoadMetadata()) return false;
            bIsUserPart = iIsUserPart;
            return true;
        }

        public bool GetTitle(out string sTitle)
        {
            sTitle = string.Empty;
            if (!iLoadMetadata()) return false;
            sTitle = iTitle;
            return true;
        }

        /// <summary>
        /// Reads the rule with id 1000 from the solver, building the solver if it does not exist
        /// yet. If the rule has no current value, it is solved once without a value method so that
        /// CurrentValue gets filled. The result is returned even if it is still empty. It returns
        /// false only when there is no solver, no rules list or no such rule.
        /// </summary>
        public bool GetBaseDesignation(out string sBaseDesignation)
        {
            sBaseDesignation = string.Empty;
            if (Solver != null
                && Solver.RulesList != null)
            {
                RuleDefBase ruleDef = Solver.RulesList.FindById(1000);
                if (ruleDef != null)
                {
                    if (string.IsNullOrEmpty(ruleDef.CurrentValue))
                    {
                        string sRetVal = string.Empty;
                        ruleDef.Solve(ref sRetVal, SolveValueMethod.eUseNone, string.Empty, false);
                    }
                    sBaseDesignation = ruleDef.CurrentValue;
                    return true;
                }
            }
            return false;
        }

        public bool GetEnabled(out bool bEnabled)
        {
            bEnabled = false;
            if (!iLoadMetadata()) return false;
            bEnabled = iEnabled;
            return true;
        }

        /// <summary>
        /// Reports the ApplySpecialLengthUI flag after metadata is loaded.
        /// </summary>
        public bool GetAllowSinglePartNumber(out bool bAllowSinglePartNumber)
        {
            bAllowSinglePartNumber = false;
            if (!iLoadMetadata()) return false;
            bAllowSinglePartNumber = iApplySpecialLengthUI;
            return true;
        }

        /// <summary>
        /// A washer is the only top stack component, while washers and nuts both count as bottom
        /// and stack components. All three checks use the component type read during metadata
        /// loading.
        /// </summary>
        public bool GetIsTopStackComponent(out bool bIsTopStackComponent)
        {
            bIsTopStackComponent = false;
            if (!iLoadMetadata()) return false;
            bIsTopStackComponent = this.IsTopStackComponent;
            return true;
        }
        public bool GetIsBottomStackComponent(out bool bIsBottomStackComponent)
        {
            bIsBottomStackComponent = false;
            if (!iLoadMetadata()) return false;
            bIsBottomStackComponent = this.IsBottomStackComponent;
            return true;
        }

        public bool GetIsStackComponent(out bool bIsStackComponent)
        {
            bIsStackComponent = false;
            if (!iLoadMetadata()) return false;
            bIsStackComponent = this.IsStackComponent;
            return true;
        }

        public bool GetPartNumberID(out string sPartNumberID)
        {
            sPartNumberID = string.Empty;
            if (!iLoadMetadata()) return false;
            sPartNumberID = iPartNumberID;
            return true;
        }

        #endregion

        /// <summary>
        /// ONLY works for a ToolboxFile that is matched up with an instance in the Assembly, i.e. Hole
        /// Wizard file, or the solver file with rules.
        /// 
        /// Loads the dataset and returns
        /// the thread diameter for the specified size that was passed in.
        /// </summary>
        /// <param name="sSize"></param>
        /// <returns>
        /// 0 if error.
        /// </returns>
        public double GetThreadDiameterForSize(string sSize)
        {
            // Looks the size up as given first. It retries with a base size only when that lookup
            // gives 0 or less. For "1/4-20x1" the retry uses "1/4-20", because the text before the
            // first 'x' has its trailing spaces trimmed. If the DataSet cannot be loaded,
            // ItemDataSet throws DataSetLoadException, which is not caught here and reaches the
            // caller.
            double dRetVal = iGetThreadDiameterForSize(sSize);

            //it is important to send the length (dimension) when calling Solve, on
            //dependent size rules, so for the solve that we would do in Hole Wizard
            //we need to do a base size look up from below, as our tables 
            //are configured currently.   Shouldn't have to do this, 
            //but just feeding back the full config name here.
            if (dRetVal <= 0)
            {
                string sSizeToUse = "";
                if (iGetBaseSizeFromTrueSize(sSize, out sSizeToUse))
                {
                    dRetVal = iGetThreadDiameterForSize(sSizeToUse);
                }
            }
            return dRetVal;
        }
        /// <summary>
        /// Internal to search tables
        /// </summary>
        /// <param name="sSize"></param>
        /// <returns></returns>
        private double iGetThreadDiameterForSize(string sSize)
        {
            // Single quotes are doubled so the size stays inside the quoted literal of the
            // DataTable.Select filter, and a null size is searched as an empty string. Tables
            // whose names end in "data_thrd" are checked in DataSet order, ignoring case. In each
            // one a full_size match is tried before a size match. The first row found decides the
            // result, and a table with no match passes to the next.
            string sFilterSize = (sSize ?? string.Empty).Replace("'", "''");
            foreach (DataTable dtTable in this.ItemDataSet.Tables)
            {
                if (dtTable.TableName.EndsWith("data_thrd", StringComparison.InvariantCultureIgnoreCase))
                {
                    DataRow[] drRow = null;
                    try
                    {
                        drRow = dtTable.Select("full_size='" + sFilterSize + "'");
                    }
                    catch (Exception e)
                    {
                    }
                    if (drRow != null
                        && drRow.Length > 0)
                    {
                        DataRow dRow = drRow[0];
                        // The as-string cast turns a non-string cell value into null before
                        // conversion.
                        return NumberUtil.ConvertToDouble(dRow["thd_dia"] as string);
                    }

                    try
                    {
                        drRow = dtTable.Select("size='" + sFilterSize + "'");
                    }
                    catch (Exception e)
                    {
                    }
                    if (drRow != null
                        && drRow.Length > 0)
                    {
                        DataRow dRow = drRow[0];
                        return NumberUtil.ConvertToDouble(dRow["thd_dia"] as string);
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// ONLY works for a ToolboxFile that is matched up with an instance in the Assembly, i.e. Hole
        /// Wizard file, or the solver file with rules.
        /// 
        /// Loads the dataset and returns
        /// the thread advance for the specified size that was passed in.
        /// </summary>
        /// <param name="sSize"></param>
        /// <returns>
        /// 0 if error.
        /// </returns>
        public double GetThreadAdvanceForSize(string sSize)
        {
            // Same fallback as the diameter lookup but reads the advance column. For example,
            // "M6x1.0x20" with no direct match is retried as "M6".
            double dRetVal = iGetThreadAdvanceForSize(sSize);

            //it is important to send the length (dimension) when calling Solve, on
            //dependent size rules, so for the solve that we would do in Hole Wizard
            //we need to do a base size look up from below, as our tables 
            //are configured currently.   Shouldn't have to do this, 
            //but just feeding back the full config name here.
            if (dRetVal <= 0)
            {
                string sSizeToUse = "";
                if (iGetBaseSizeFromTrueSize(sSize, out sSizeToUse))
                {
                    dRetVal = iGetThreadAdvanceForSize(sSizeToUse);
                }
            }
            return dRetVal;
        }

        private double iGetThreadAdvanceForSize(string sSize)
        {
            // Same escaping and table scan as iGetThreadDiameterForSize: first a full_size match,
            // then a size match, per "data_thrd" table, returning 0 when nothing matches.
            string sFilterSize = (sSize ?? string.Empty).Replace("'", "''");
            foreach (DataTable dtTable in this.ItemDataSet.Tables)
            {
                if (dtTable.TableName.EndsWith("data_thrd", StringComparison.InvariantCultureIgnoreCase))
                {
                    DataRow[] drRow = null;
                    try
                    {
                        drRow = dtTable.Select("full_size='" + sFilterSize + "'");
                    }
                    catch (Exception e)
                    {
                    }
                    if (drRow != null
                        && drRow.Length > 0)
                    {
                        DataRow dRow = drRow[0];
                        return NumberUtil.ConvertToDouble(dRow["advance"] as string);
                    }

                    try
                    {
                        drRow = dtTable.Select("size='" + sFilterSize + "'");
                    }
                    catch (Exception e)
                    {
                    }
                    if (drRow != null && drRow.Length > 0)
                    {
                        DataRow dRow = drRow[0];
                        return NumberUtil.ConvertToDouble(dRow["advance"] as string);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// The pending short name, which differs from iFilename until Save has copied, moved or
        /// renamed the file. Setting a new value marks FileRenamed, and Save's rename branch then
        /// moves the file to the parent folder under this name.
        /// </summary>
        public string ShortFilename
        {
            get { return iNewFilename; }
            set { 
                if(iNewFilename != value)
                {
                    iNewFilename = value;
                    Dirty = ToolboxDirtyFlags.FileRenamed;
                }
            }
        }

        /// <summary>
        /// Fixes the parent's current path in iFolder if no folder is set. Filename then keeps
        /// pointing at this location even after the item is given a new parent. Save's move branch
        /// relies on this: it moves from Filename to the new parent's FullPath.
        /// </summary>
        public override void SavePath()
        {
            if (string.IsNullOrEmpty(iFolder))
            {
                ToolboxDirectory parent = Parent as ToolboxDirectory;
                iFolder = parent.FullPath;
            }
        }
        /// <summary>
        /// Clearing the folder makes Filename follow the parent directory's path again.
        /// </summary>
        public void ResetPath()
        {
            iFolder = string.Empty;
        }

        /// <summary>
        /// Uses the stored folder whenever there is one or there is no parent. Otherwise it joins
        /// the parent's FullPath with the name, adding a backslash if needed. For example, a parent
        /// path "C:\tb\bolts" with "a.sldprt" gives "C:\tb\bolts\a.sldprt". With no parent and no
        /// folder, only the bare name is returned. iSetFilename always sets a folder, so the parent
        /// branch applies only after ResetPath or deserialization.
        /// </summary>
        public string Filename
        {
            get
            {
                //Using parent to hold the 'home' location of the file. If Path is 'Saved' then we can assume
                //that the file is 'new' in some way and the path in the object is main, otherwise, use the ParentDirecoty path
                //to provide the path.
                if (Parent == null)
                {
                    return iFolder + iFilename;
                }

                if (!string.IsNullOrEmpty(iFolder))
                {
                    return iFolder + iFilename;
                }

                ToolboxDirectory parent = Parent as ToolboxDirectory;
                string sFilePath = parent.FullPath;
                if (!sFilePath.EndsWith("\\"))
                {
                    sFilePath += "\\";
                }
                sFilePath += iFilename;
                return sFilePath;
            }
        }
        /// <summary>
        /// The getter calls iLoadMetadata on every read, which returns at once after the first
        /// load. The setter marks Color dirty without raising a change notification.
        /// </summary>
        public override int Color
        {
            get
            {
                iLoadMetadata();
                return iRgbColor;
            }

            set
            {
                if (value != iRgbColor)
                {
                    iRgbColor = value;
                    Dirty = ToolboxDirtyFlags.Color;
                }
            }
        }
        /// <summary>
        /// A failed metadata load is noted in ErrorMessage, and the current unit is still returned.
        /// The setter marks nothing dirty, and iSaveProperties has no unit branch, so a unit change
        /// is not written to the file.
        /// </summary>
        public ePartUnits PartUnits
        {
            get
            {
                if (!iLoadMetadata())
                {
                    this.ErrorMessage = "Failed to load metadata";
                }
                return iPartUnits;
            }
            set
            {
                iPartUnits = value;
            }
        }

        public IPartNumbers IPartNumbers 
        { 
            get
            {
                return this.PartNumbers;
            } 
        }

        /// <summary>
        /// Created once after the DataSet loads successfully. If the DataSet fails to load, null is
        /// returned and creation is tried again on the next access.
        /// </summary>
        public PartNumbers PartNumbers
        {
            get
            {
                if (iPartNumbers == null)
                {
                    if (LoadDataSet() != ErrorEnums.eOk)
                    {
                        return null;
                    }
                    iPartNumbers = new PartNumbers(this);
                }
                return iPartNumbers;
            }
        }

        #region custom property support

        public override void RefreshCustomProperties()
        {
            OnPropertyChanged("CustomProperties");
        }
        /// <summary>
        /// Compares with Equals against each definition stored in this file only, and returns false
        /// when there are no definitions or no item list.
        /// </summary>
        public bool HasCustomProperty(CustomPropertyDefinition cpDef)
        {
            if (CustomPropertyDefinitions == null
                || CustomPropertyDefinitions.Items == null)
            {
                return false;
            }
            foreach (CustomPropertyDefinition iter in CustomPropertyDefinitions)
            {
                if (iter.Equals(cpDef))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies only the "enabled" value from the source row to the destination row with the same
        /// integer "key". bChanged is set when the value actually differed. No row is ever created:
        /// when the key is missing, Select returns an empty array, indexing it throws, and the
        /// catch returns false. Bad or missing key or enabled values also return false.
        /// </summary>
        private bool iUpdateRow(DataTable dtDestination, DataRow drSource, ref bool bChanged)
        {
            try
            {
                int nKey = System.Convert.ToInt32(drSource["key"]);
                bool bEnabled = System.Convert.ToBoolean(drSource["enabled"]);

                bChanged = false;
                DataRow[] drOtherRow = dtDestination.Select("key=" + nKey.ToString());
                if (drOtherRow != null
                    && System.Convert.ToBoolean(drOtherRow[0]["enabled"]) != bEnabled)
                {
                    drOtherRow[0]["enabled"] = bEnabled;
                    bChanged = true;
                }
            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Pushes the enabled values of one table from another file into this file's table of the
        /// same name, compared without regard to case. Only existing rows are updated. Any row that
        /// changes marks the DataSet dirty. The method returns after the first matching table.
        /// Exceptions are swallowed, for example when the source has no table of that name and its
        /// Rows access throws.
        /// </summary>
        public override void ApplyGlobalDataTable(string sTableName, ToolboxFile source)
        {
            if (this == source)
            {
                return;
            }

            this.LoadDataSet(); //this will query and setup the dataset the first time.

            try
            {
                //IF UPDATING THE CONFIG TABLE, MAKE USER THAT WE DON'T CREATE MISSING ROWS, BUT ONLY
                //UPDATE EXISTING ROWS SINCE MANY CONFIGS ARE MISSING NEW FEATURES.
                bool bDataChanged = false;
                foreach (DataTable dtTable in this.ItemDataSet.Tables)
                {
                    if (string.Compare(dtTable.TableName, sTableName, true) == 0)
                    {
                        foreach (DataRow iter in source.ItemDataSet.Tables[sTableName].Rows)
                        {
                            if (iUpdateRow(dtTable, iter, ref bDataChanged))
                            {
                                if (bDataChanged)
                                {
                                    Dirty = ToolboxDirtyFlags.DataSet;
                                }
                            }
                        }
                        return;
                    }
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Outside edit mode the definition is updated, and CustomProperties is marked dirty only
        /// when this file defines that property. In edit mode only the pending edit is updated, and
        /// no flag is set. The result is always eOk.
        /// </summary>
        public override ErrorEnums UpdateCustomProperty(CustomPropertyDefinition cpDef, bool isInEdit)
        {
            ErrorEnums eRetval = ErrorEnums.eOk;
            if (!isInEdit)
            {
                CustomPropertyDefinitions.UpdateCustomProperty(cpDef);

                //NOTE: We don't need to call solver method because this would make the linked assemblies, new ones upon open.
                if (HasCustomProperty(cpDef)) //apply to part file
                {
                    Dirty = ToolboxDirtyFlags.CustomProperties;
                }
            }
            else
            {
                CustomPropertyDefinitions.UpdateCustomPropertyOnEdit(cpDef);
            }
            return eRetval;
        }

        /// <summary>
        /// iRegenRules is true only while the handler runs, so OnToolboxFileDataChanged subscribers
        /// receive true. It is reset at once, so later grid edits send false. The handler marks
        /// DataSet dirty, and CustomProperties is marked after it.
        /// </summary>
        public override void RefreshCustomPropertiesDataSet()
        {
            iRegenRules = true;
            this.DataChangedHandler();
            iRegenRules = false;
            Dirty = ToolboxDirtyFlags.CustomProperties;
        }
        /// <summary>
        /// A failure to apply returns before any flag or event, so nothing is marked for saving. On
        /// success the rules-regenerating data change fires and CustomProperties change
        /// notification is raised.
        /// </summary>
        public override ErrorEnums ApplyCustomProperty(CustomPropertyDefinition cpDef)
        {
            CustomPropertyChangeType cpChangeType = CustomPropertyChangeType.NoChange;
            if (CustomPropertyDefinitions == null)
            {
                return ErrorEnums.eFailedToApplyCustomProperty;
            }
            ErrorEnums eRetval = CustomPropertyDefinitions.ApplyCustomProperty(cpDef, ref cpChangeType);
            if (eRetval != ErrorEnums.eOk)
            {
                return eRetval;
            }

            Dirty = ToolboxDirtyFlags.CustomProperties;
            iRegenRules = true;
            this.DataChangedHandler();
            iRegenRules = false;

            OnPropertyChanged("CustomProperties");
            return ErrorEnums.eOk;
        }
        /// <summary>
        /// A null collection or a definition this file does not hold is a no-op that returns eOk.
        /// Otherwise the flags, notification and data-change event run whatever
        /// RemoveCustomProperty returned, and that result is passed back.
        /// </summary>
        public override ErrorEnums RemoveCustomProperty(CustomPropertyDefinition cpDef, bool bDelete)
        {
            if (CustomPropertyDefinitions == null)
            {
                return ErrorEnums.eOk;
            }

            if (!CustomPropertyDefinitions.Contains(cpDef))
            {
                return ErrorEnums.eOk;
            }

            ErrorEnums eRetval = CustomPropertyDefinitions.RemoveCustomProperty(cpDef);

            Dirty = ToolboxDirtyFlags.CustomProperties;
            OnPropertyChanged("CustomProperties");
            iRegenRules = true;
            this.DataChangedHandler();
            iRegenRules = false;
            return eRetval;
        }

        /// <summary>
        /// As read from the toolbox storage object within the sldlfp file.
        /// </summary>
        public CustomPropertyDefinitions CustomPropertyDefinitions
        {
            // The first read triggers the full metadata load, which also loads the definitions. It
            // can still return null when the metadata load stops early because IsToolboxPart is
            // false. The setter replaces the collection without marking it dirty.
            get 
            {
                if(!iMetadataLoaded)
                {
                    iLoadMetadata();
                }
                return iCustomProperties;
            }
            set
            {
                iCustomProperties = value;
            }
        }

        /// <summary>
        /// This combines the custom properties defined within the file along with other custom properties
        /// defined higher in the tree, defined by either the standard, or by library.
        /// When editing, this list is combined and shown all the custom properties defined in the tree, this method
        /// only shows the ones that are defined within the current file.  Affects both individual
        /// and global editing.
        /// </summary>
        /// <returns></returns>
        public override ObservableCollection<CustomPropertyApplication> CustomProperties
        {
            // Rebuilds the list on every read, reusing one CustomPropertyApplications object. Its
            // previous contents are released, this file's own definitions are added with the flag
            // true, and the root directory then appends the configured properties from higher in
            // the tree that apply to this file.
            get
            {
                if (this.CustomPropertyApplications != null)
                {
                    this.CustomPropertyApplications.Release();
                }
                else
                {
                    this.CustomPropertyApplications = new CustomPropertyApplications();
                }

                CustomPropertyApplications cpNewApplications = this.CustomPropertyApplications;
                if (CustomPropertyDefinitions!=null
                    && CustomPropertyDefinitions.Items != null)
                {
                    foreach (CustomPropertyDefinition iter in CustomPropertyDefinitions)
                    {
                        cpNewApplications.AddCustomProperty(iter, this, true);
                    }
                }

                //find configured custom properties that affect us.
                ToolboxDirectory parent = this.Root as ToolboxDirectory;
                parent.GetOtherCustomProperties(ref cpNewApplications, this);

                this.CustomPropertyApplications = cpNewApplications;
                return cpNewApplications.Items;
            }
        }
        #endregion

        /// <summary>
        /// This should be temporary until the the code passes hole fastener
        /// the actual cfgname if the DB is updated to use the full name in the Riv04 (size) column
        /// I don't expect the xml toolbox to follow this same column-use convention
        /// </summary>
        /// <param name="sSize"></param>
        /// <param name="sBaseSize"></param>
        /// <returns></returns>
        private bool iGetBaseSizeFromTrueSize(string sSize, out string sBaseSize)
        {
            sBaseSize = "";
            bool bStatus = false;

            //The size is in the standard notation of NNNN-ttC*L
            //where there N is the decimal value of the thread size
            //t is the thread type, i.e. U for unified or E for metric.
            //C is the class.
            //* is optional, and is the square root symbol, if part comes with a washer
            //L is then the length in specified units.
            //By searching for the x, we are finding the beginning of the 
            //type-class designation, so everything before it is the base size.
            //Must also check for an upercase X.
            int nIndex = sSize.IndexOf('x');
            // For example, "3/8-16 x 1.5" splits at the lowercase 'x' into "3/8-16", while
            // "M10-1.5" has no 'x' or 'X' and splits at the last '-' into "M10".
            if (nIndex == -1)
            {
                nIndex = sSize.IndexOf('X');
            }

            if (nIndex == -1)
            {
                nIndex = sSize.LastIndexOf('-');
            }
            if (nIndex != -1)
            {
                // Cuts at the separator found above: the first 'x', else the first 'X', else the
                // last '-'. The base size is the text before that separator, less trailing
                // spaces. Returns false, and the whole input, when none is found. A null sSize
                // throws here.
                sBaseSize = sSize.Substring(0, nIndex).TrimEnd(' ');
                bStatus = true;
            }
            else
            {
                sBaseSize = sSize;
            }
            return bStatus;
        }

        /// <summary>
        /// Writes the IsToolboxPart marker straight into the part file as an invisible custom
        /// property: "1" when bIsToolbox is true, an empty string otherwise. A Document Manager
        /// application set through setDocManager is preferred over a new one from the factory. The
        /// document is saved and closed, and the COM references are released. A document that will
        /// not open gives the open error, and any exception gives the same code plus an
        /// ErrorMessage.
        /// </summary>
        private ErrorEnums iSetIsToolboxFileProperty(bool bIsToolbox, string sFilename)
        {
            try
            {
                ISwDMClassFactory classFactory = new SwDMClassFactoryClass();
                ISwDMApplication swDMApp = iDocManager ?? classFactory.GetApplication("YOUR_DOCUMENT_MANAGER_LICENSE_KEY");
                if (swDMApp != null)
                {
                    SwDmDocumentOpenError nError;
                    ISwDMDocument pSwDMDoc = swDMApp.GetDocument(sFilename, SwDmDocumentType.swDmDocumentPart, false, out nError);
                    if (pSwDMDoc == null)
                    {
                        return ErrorEnums.eErrorFailedToOpenDocumentWithDocumentManager;
                    }

                    ISwDMDocument2 docType = pSwDMDoc as ISwDMDocument2;
                    docType.AddInvisibleCustomProperty(ToolboxProperties.IsToolboxPart.ToString(), SwDmCustomInfoType.swDmCustomInfoText, bIsToolbox ? "1" : "");
                    docType.Save();
                    if (docType != null)
                    {
                        docType.CloseDoc();
                        Marshal.ReleaseComObject(docType);
                    }
                    Marshal.ReleaseComObject(swDMApp);
                }

            }
            catch (Exception e)
            {
                base.ErrorMessage = ErrorEnums.eErrorFailedToOpenDocumentWithDocumentManager.ToString();
                return ErrorEnums.eErrorFailedToOpenDocumentWithDocumentManager;
            }
            return ErrorEnums.eOk;
        }

        /// <summary>
        /// Builds an unsaved toolbox object for an existing part file, with a generated DataSet
        /// instead of one read from storage. sFilename must exist, because Save copies that file
        /// into the parent folder. A Parent must be set before Save, since the copy destination
        /// comes from it.
        /// </summary>
        public static ToolboxFile CreateUserFile(string sFilename, ref ErrorEnums eRet)
        {
            eRet = ErrorEnums.eOk;
            ToolboxFile tbFile = new ToolboxFile();
            tbFile.iSetFilename(sFilename);

            //manufacture a dataset that represents our standard part structure.
            tbFile.DataSet = new DataSet("userlib");

            DataTable dtConfigTable = new DataTable("config");
            dtConfigTable.Columns.Add(new DataColumn("Grid_Item_Number", Type.GetType("System.Int32")));
            dtConfigTable.Columns.Add(new DataColumn("Grid_Item_Name", Type.GetType("System.String")));
            dtConfigTable.Columns.Add(new DataColumn("Grid_Item_Type", Type.GetType("System.String")));
            dtConfigTable.Columns.Add(new DataColumn("Controller", Type.GetType("System.Boolean")));
            dtConfigTable.Columns.Add(new DataColumn("Dimension", Type.GetType("System.String")));
            dtConfigTable.Columns.Add(new DataColumn("NoUnitConversion", Type.GetType("System.Boolean")));
            dtConfigTable.Columns.Add(new DataColumn("AltDataSource", Type.GetType("System.String")));
            dtConfigTable.Columns.Add(new DataColumn("ValueList", Type.GetType("System.String")));
            dtConfigTable.Columns.Add(new DataColumn("RelationField", Type.GetType("System.String")));
            dtConfigTable.Columns.Add(new DataColumn("OnFeatures", Type.GetType("System.String")));
            dtConfigTable.Columns.Add(new DataColumn("OffFeatures", Type.GetType("System.String")));
            dtConfigTable.Columns.Add(new DataColumn("OrderBy", Type.GetType("System.String")));
            dtConfigTable.Columns.Add(new DataColumn("ParameterID", Type.GetType("System.String")));

            // The controlling row takes its values from the ConfigurationName column of the
            // UserLib_Data table. Columns not set here, such as Dimension and OrderBy, stay
            // DBNull.
            DataRow conRow = dtConfigTable.NewRow();
            conRow["Grid_Item_Number"] = "1";
            conRow["Grid_Item_Name"] = "Configuration Name";
            conRow["Grid_Item_Type"] = "STRING_COMBO";
            conRow["Controller"] = true;
            conRow["AltDataSource"] = "UserLib_Data";
            conRow["ValueList"] = "{[ConfigurationName]}";
            conRow["NoUnitConversion"] = true;
            dtConfigTable.Rows.Add(conRow);

            conRow = dtConfigTable.NewRow();
            conRow["Grid_Item_Number"] = "999";
            conRow["Grid_Item_Name"] = "cfgname";
            conRow["Grid_Item_Type"] = "HIDDEN";
            conRow["Controller"] = false;
            conRow["AltDataSource"] = "UserLib_Data";
            conRow["ValueList"] = "{<Grid1>}";
            conRow["ParameterID"] = (999).ToString() ;
            conRow["NoUnitConversion"] = true;
            dtConfigTable.Rows.Add(conRow);

            tbFile.DataSet.Tables.Add(dtConfigTable);

            DataTable dtDataTable = new DataTable("UserLib_Data");
            dtDataTable.Columns.Add(new DataColumn("ConfigurationName", Type.GetType("System.String")));
            dtDataTable.Columns.Add(new DataColumn("Enabled", Type.GetType("System.Boolean")));
            tbFile.DataSet.Tables.Add(dtDataTable);

            DataTable dtPropertyTable = new DataTable("properties");
            dtPropertyTable.Columns.Add(new DataColumn("name", Type.GetType("System.String")));
            dtPropertyTable.Columns.Add(new DataColumn("value", Type.GetType("System.String")));

            // The property values are stored as text. bool.ToString gives "True" and "False", and
            // the enum names give the property names.
            DataRow newRow = dtPropertyTable.NewRow();
            newRow["name"] = ToolboxProperties.TBOX_IsUserPart.ToString();
            newRow["value"] = true.ToString();
            dtPropertyTable.Rows.Add(newRow);

            newRow = dtPropertyTable.NewRow();
            newRow["name"] = ToolboxProperties.TBOX_Enabled.ToString();
            newRow["value"] = true.ToString();
            dtPropertyTable.Rows.Add(newRow);

            newRow = dtPropertyTable.NewRow();
            newRow["name"] = ToolboxProperties.TBOX_Obsolete.ToString();
            newRow["value"] = false.ToString();
            dtPropertyTable.Rows.Add(newRow);

            newRow = dtPropertyTable.NewRow();
            newRow["name"] = ToolboxProperties.TBOX_Title.ToString();
            newRow["value"] = Path.GetFileNameWithoutExtension(sFilename);
            dtPropertyTable.Rows.Add(newRow);

            newRow = dtPropertyTable.NewRow();
            newRow["name"] = ToolboxProperties.IsToolboxPart.ToString();
            newRow["value"] = true.ToString();
            dtPropertyTable.Rows.Add(newRow);

            newRow = dtPropertyTable.NewRow();
            newRow["name"] = ToolboxProperties.TBOX_ComponentType.ToString();
            newRow["value"] = (999).ToString() ;
            dtPropertyTable.Rows.Add(newRow);

            byte[] abRandom = new byte[4];
            using (RNGCryptoServiceProvider rngCsp = new RNGCryptoServiceProvider())
            {
                rngCsp.GetBytes(abRandom);
            }
            newRow = dtPropertyTable.NewRow();
            newRow["name"] = ToolboxProperties.TBOX_PartNumberID.ToString();
            // The four random bytes become an Int32, and the mask clears the sign bit, so the
            // value is never negative. For example, bytes that read as -5 give 2147483643, and the
            // stored ID is "2147483643_PN".
            newRow["value"] = (BitConverter.ToInt32(abRandom, 0) & int.MaxValue).ToString() + "_PN";
            dtPropertyTable.Rows.Add(newRow);

            tbFile.DataSet.Tables.Add(dtPropertyTable);

            // The IsToolboxPart flag makes Save mark the file through Document Manager, and
            // FileCopied makes Save copy the source file to the parent folder under the pending
            // name first.
            tbFile.Dirty = ToolboxDirtyFlags.IsToolboxPart;

            tbFile.Dirty = ToolboxDirtyFlags.FileCopied;

            return tbFile;
        }

        /// <summary>
        /// Reads the DataSet from storage once and caches it. A read that leaves the field null is
        /// tried again on the next call. A failed read that still produced a DataSet is cached, and
        /// its error is returned only this once.
        /// </summary>
        private ErrorEnums LoadDataSet()
        {
            if (iDataSet != null)
            {
                return ErrorEnums.eOk;
            }

            ErrorEnums eRetVal = ErrorEnums.eOk;
            using (ToolboxStorage tsStorage = new ToolboxStorage(this.Filename))
            {
                eRetVal = tsStorage.ReadDataset(ref iDataSet);
                if (iDataSet != null)
                {
                    //this fixes an issue where local non-english settings on a machine can cause
                    //auto-converted string to numbers to be intepretted as european, because the
                    //number will be clustered as, i.e 1.500.000 rather than just 1,500,000 .
                    iDataSet.Locale = new System.Globalization.CultureInfo("en-US");
                }

                if (eRetVal != ErrorEnums.eOk)
                {
                    this.ErrorMessage = eRetVal.ToString() + ": " + tsStorage.ErrorMessage;
                }
            }
            return eRetVal;
        }

        /// <summary>
        /// Reads the custom property definitions from storage once. A null result is replaced by an
        /// empty collection, so later reads of iCustomProperties are not null. The read status is
        /// still returned unchanged, and iLoadMetadata marks the file invalid for any status other
        /// than eOk.
        /// </summary>
        private ErrorEnums iLoadCustomProperties()
        {
            if (iCustomProperties != null)
            {
                return ErrorEnums.eOk;
            }

            ErrorEnums eRetVal = ErrorEnums.eOk;
            using (ToolboxStorage tsStorage = new ToolboxStorage(this.Filename))
            {
                eRetVal = tsStorage.ReadCustomProperties(ref iCustomProperties);
                if (eRetVal != ErrorEnums.eOk)
                {
                    //this is only a warning, which is normal if there are no custom properties.
                    this.ErrorMessage = eRetVal.ToString() + ": " + tsStorage.ErrorMessage;
                }
            }
            if (iCustomProperties == null)
            {
                iCustomProperties = new CustomPropertyDefinitions();
            }
            return eRetVal;
        }

        /// <summary>
        /// Runs only when both the part numbers and the solver have been created, because only then
        /// do the solver's results match the current rules. It copies the part numbers from the
        /// solver's solve table and clears their own dirty flag. Save calls it before the storage
        /// write.
        /// </summary>
        public void SaveCurrentPartNumbers()
        {
            //we can only expect solver to be up-to-date if rules loaded.
            if (iPartNumbers != null
                && iSolver != null)
            {
                //solver is up-to-date, save partnumber smodel from there, rather than in part number table from db.
                iPartNumbers.SaveFromSolveTable(iSolver);
                iPartNumbers.Dirty = false;
            }
        }

        public bool SupportsCustomProperties
        {
            get 
            {
                return true;
            }
        }

        public bool HasError
        {
            get
            {
                return false; //someday this might be set...
            }
        }

        /// <summary>
        /// A Document Manager application that the caller already opened, used instead of one
        /// opened here.
        /// </summary>
        public void setDocManager(ISwDMApplication docManager)
        {
            iDocManager = docManager;
        }

        public ISwDMApplication getDocManager()
        {
            return iDocManager;
        }

        /// <summary>
        /// Saves without progress reporting, the same as passing no worker.
        /// </summary>
        public ErrorEnums Save()
        {
            return this.Save(null);
        }

        /// <summary>
        /// True when a flag requires writing into the file's storage. The file operation flags
        /// (FileAdded, FileCopied, FileMoved, FileRenamed) and IsToolboxPart do not count. So on
        /// their own they skip the writable block in Save, including the Document Manager marking.
        /// </summary>
        public bool NeedsWritableFile()
        {
            if ((Dirty & ToolboxDirtyFlags.DataSet) == ToolboxDirtyFlags.DataSet
                || (Dirty & ToolboxDirtyFlags.PartNumbers) == ToolboxDirtyFlags.PartNumbers
                || (Dirty & ToolboxDirtyFlags.CustomProperties) == ToolboxDirtyFlags.CustomProperties
                || (Dirty & ToolboxDirtyFlags.Title) == ToolboxDirtyFlags.Title
                || (Dirty & ToolboxDirtyFlags.Enabled) == ToolboxDirtyFlags.Enabled
                || (Dirty & ToolboxDirtyFlags.PartNumberID) == ToolboxDirtyFlags.PartNumberID
                || (Dirty & ToolboxDirtyFlags.Color) == ToolboxDirtyFlags.Color
                || (Dirty & ToolboxDirtyFlags.ApplySpecialLength) == ToolboxDirtyFlags.ApplySpecialLength
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Does nothing and returns eOk when no Dirty flag is set. Otherwise the steps run in
        /// order: vault add, then copy or move/rename, then part numbers, an existence check,
        /// check-out, making the file writable, the property and storage writes, the Document
        /// Manager marking and vault check-in. Flags are cleared only when the final result is eOk,
        /// so a failed save keeps them for the next attempt.
        /// </summary>
        public override ErrorEnums Save(BackgroundWorker workerThread)
        {
            ErrorEnums eRetVal = ErrorEnums.eOk;
            if (Dirty != ToolboxDirtyFlags.None)
            {
                if (workerThread != null)
                {
                    workerThread.ReportProgress(0);
                }

                //if we need to move or rename the file, or add to PDM do that now and update the filename
                if((Dirty & ToolboxDirtyFlags.FileAdded) == ToolboxDirtyFlags.FileAdded)
                {
                    if (ToolboxLibrary.PDMUtils != null
                        && ToolboxLibrary.PDMUtils.IsValid())
                    {
                        ToolboxLibrary.PDMUtils.AddAFile(this.Filename);
                    }
                }

                // Copy takes precedence, so a file flagged both copied and renamed is only copied.
                // File.Copy does not overwrite, so an existing destination throws and returns
                // eFailedToCopyFile. A missing Parent does the same.
                if ((Dirty & ToolboxDirtyFlags.FileCopied) == ToolboxDirtyFlags.FileCopied)
                {
                    try
                    {
                        ToolboxDirectory parent = Parent as ToolboxDirectory;
                        // The parent path is combined with the name, so a root path without a
                        // trailing backslash still gives a valid path.
                        string sDestFilename = Path.Combine(parent.FullPath, iNewFilename);
                        if (ToolboxLibrary.PDMUtils != null
                            && ToolboxLibrary.PDMUtils.IsValid())
                        {
                            ToolboxLibrary.PDMUtils.MakeCopyOfFile(this.Filename, sDestFilename);
                            ToolboxLibrary.PDMUtils.CheckInFile(sDestFilename, true, 0, false, null, ref eRetVal);
                        }
                        else
                        {
                            File.Copy(this.Filename, sDestFilename);
                        }

                        // Points this object at the copy, so every later step in this save writes
                        // to the new file and not the source.
                        iSetFilename(sDestFilename);
                    }
                    catch (Exception exc)
                    {
                        return ErrorEnums.eFailedToCopyFile;
                    }
                }
                else if ((Dirty & ToolboxDirtyFlags.FileMoved) == ToolboxDirtyFlags.FileMoved
                        || (Dirty & ToolboxDirtyFlags.FileRenamed) == ToolboxDirtyFlags.FileRenamed)
                {
                    try
                    {
                        ToolboxDirectory parent = Parent as ToolboxDirectory;
                        string sDestFilename = Path.Combine(parent.FullPath, iNewFilename);
                        // Paths are compared case-insensitively, and when they match no move
                        // happens. A missing Parent or a failed move returns eFailedToRenameFile,
                        // with the flags still set.
                        if (string.Compare(sDestFilename, this.Filename, true) != 0) //different
                        {
                            if (ToolboxLibrary.PDMUtils != null
                                && ToolboxLibrary.PDMUtils.IsValid())
                            {
                                if ((Dirty & ToolboxDirtyFlags.FileMoved) == ToolboxDirtyFlags.FileMoved)
                                {
                                    ToolboxLibrary.PDMUtils.MoveFile(this.Filename, sDestFilename);
                                }
                                else if ((Dirty & ToolboxDirtyFlags.FileRenamed) == ToolboxDirtyFlags.FileRenamed)
                                {
                                    ToolboxLibrary.PDMUtils.RenameFile(this.Filename, sDestFilename);
                                }
                                ToolboxLibrary.PDMUtils.CheckInFile(sDestFilename, true, 0, false, null, ref eRetVal);
                            }
                            else
                            {
                                File.Move(this.Filename, sDestFilename);
                            }
                            iSetFilename(sDestFilename);
                        }
                    }
                    catch (Exception exc)
                    {
                        //It's not fatal that we failed to rename the Filename, so
                        //send as warning.
                        return ErrorEnums.eFailedToRenameFile;
                    }
                }

                SaveCurrentPartNumbers();

                // The existence check comes after the copy or move, so it tests the file at its
                // final location.
                if (!File.Exists(this.Filename))
                {
                    return ErrorEnums.eFailedToFindFile;
                }

                //unlock the files (PDMW) first.
                if (NeedsWritableFile())
                {
                    if (ToolboxLibrary.PDMUtils != null
                        && ToolboxLibrary.PDMUtils.IsValid())
                    {
                        List<string> lsFilenames = new List<string>();
                        lsFilenames.Add(this.Filename);
                        // A check-out error in eRetVal does not stop the save. The storage block
                        // below starts again from eOk, so codes left by earlier vault calls are
                        // dropped there.
                        ToolboxLibrary.PDMUtils.CheckOutFileList(ref lsFilenames, ref eRetVal);
                    }

                    // The early return keeps every Dirty flag, so nothing is written when the file
                    // cannot be made writable.
                    using (MakeFileWritable mkWritable = new MakeFileWritable(Filename))
                    {
                        if (mkWritable.ErrorState != ErrorEnums.eOk)
                        {
                            eRetVal = mkWritable.ErrorState;
                            return eRetVal;
                        }

                        using (ToolboxStorage tsStorage = new ToolboxStorage(this.Filename))
                        {
                            // Properties go into the dataset before it is written. A property
                            // failure is kept even when a later write succeeds.
                            eRetVal = ErrorEnums.eOk;
                            // Properties must go into the DataSet before WriteDataset below, or
                            // changed titles, colours and IDs would not reach the file.
                            if (!iSaveProperties())
                            {
                                eRetVal = ErrorEnums.eFailedToSaveProperties;
                            }

                            if ((Dirty & ToolboxDirtyFlags.DataSet) == ToolboxDirtyFlags.DataSet
                                || (Dirty & ToolboxDirtyFlags.PartNumbers) == ToolboxDirtyFlags.PartNumbers
                                || (Dirty & ToolboxDirtyFlags.Title) == ToolboxDirtyFlags.Title
                                || (Dirty & ToolboxDirtyFlags.Enabled) == ToolboxDirtyFlags.Enabled
                                || (Dirty & ToolboxDirtyFlags.PartNumberID) == ToolboxDirtyFlags.PartNumberID
                                || (Dirty & ToolboxDirtyFlags.Color) == ToolboxDirtyFlags.Color
                                || (Dirty & ToolboxDirtyFlags.ApplySpecialLength) == ToolboxDirtyFlags.ApplySpecialLength
                                )
                            {
                                ErrorEnums eWriteRetVal = tsStorage.WriteDataset(ref iDataSet);
                                if (eRetVal == ErrorEnums.eOk)
                                {
                                    eRetVal = eWriteRetVal;
                                }
                            }

                            // A write result is kept only when no earlier step has failed.
                            if ((Dirty & ToolboxDirtyFlags.CustomProperties) == ToolboxDirtyFlags.CustomProperties)
                            {
                                ErrorEnums eCustomRetVal = tsStorage.WriteCustomProperties(ref iCustomProperties);
                                if (eRetVal == ErrorEnums.eOk)
                                {
                                    eRetVal = eCustomRetVal;
                                }
                            }

                            if (eRetVal != ErrorEnums.eOk)
                            {
                                this.ErrorMessage = tsStorage.ErrorMessage;
                            }
                        }

                        // The marking runs after the storage object has been disposed at the end
                        // of the using block, and it keeps an earlier error if there was one.
                        if ((Dirty & ToolboxDirtyFlags.IsToolboxPart) == ToolboxDirtyFlags.IsToolboxPart)
                        {
                            ErrorEnums eMarkRetVal = iSetIsToolboxFileProperty(true, this.Filename);
                            if (eRetVal == ErrorEnums.eOk)
                            {
                                eRetVal = eMarkRetVal;
                            }
                        }
                        if (ToolboxLibrary.PDMUtils != null
                        && ToolboxLibrary.PDMUtils.IsValid())
                        {
                            // With a vault present, the method returns right after check-in, and
                            // the dirty flags are cleared only when the result is eOk.
                            ToolboxLibrary.PDMUtils.CheckInFile(this.Filename, true, 0, false, null, ref eRetVal);
                            if (eRetVal == ErrorEnums.eOk)
                            {
                                Dirty = ToolboxDirtyFlags.None;
                            }
                            return eRetVal;
                        }
                    }
                }
                // Reached without a vault, or when nothing needed a writable file. A failure
                // result leaves all flags set.
                if (eRetVal == ErrorEnums.eOk)
                {
                    //if we get this far everything has saved, so reset the dirty flags.
                    Dirty = ToolboxDirtyFlags.None;
                }
            }
            return eRetVal;
        }

        /// <summary>
        /// Tests whether another process holds the file by opening it exclusively and locking and
        /// unlocking its full length. With bOnlyCheckDirty, a clean file is reported as unlocked
        /// without touching the disk. A missing file or folder counts as not locked. Any other
        /// exception appends the short name to the comma-separated list and returns true, for
        /// example "a.sldprt" becomes "a.sldprt, b.sldprt".
        /// </summary>
        public override bool IsLocked(ref string lockedFiles, bool bOnlyCheckDirty)
        {
            try
            {
                if (bOnlyCheckDirty
                    && Dirty == ToolboxDirtyFlags.None)
                {
                    return false;
                }

                using (Stream stream = new FileStream(this.Filename, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    FileStream fStream = stream as FileStream;
                    fStream.Lock(0, fStream.Length);
                    fStream.Unlock(0, fStream.Length);
                }
            }
            catch (FileNotFoundException failException)
            {
                return false;
            }
            catch (DirectoryNotFoundException failException)
            {
                return false;
            }
            catch (Exception generalException)
            {
                //The file is unavailable because it is:
                //Still being written to.
                //Being processed by another thread.
                //For systems that open the file with FileShare.None.
                if (!string.IsNullOrEmpty(lockedFiles))
                {
                    lockedFiles = lockedFiles + ", ";
                }
                lockedFiles = lockedFiles + this.ShortFilename;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts true and is set false by failed metadata, custom property or solver loading. No
        /// code in this class sets it back to true.
        /// </summary>
        public bool IsValid
        {
            get 
            {
                return iValid;
            }
        }

        /// <summary>
        /// Unlike the internal DataSet property, this loads on demand and throws
        /// DataSetLoadException instead of returning null. The thread lookups, Clone and
        /// ApplyGlobalDataTable all reach the DataSet through it.
        /// </summary>
        public DataSet ItemDataSet
        {
            get
            {
                ErrorEnums eRetVal = LoadDataSet();
                if (eRetVal != ErrorEnums.eOk)
                {
                    throw new DataSetLoadException(eRetVal);
                }
                return iDataSet;
            }
        }

        /// <summary>
        /// iInitializeSolver fills this from the rules list when it builds the solver. The setter
        /// lets callers keep it in step afterwards.
        /// </summary>
        public bool HasSpecialLengthUIList
        {
            get { return iHasSpecialLengthUIList; }
            set { iHasSpecialLengthUIList = value; }
        }

        /// <summary>
        /// Uses the cached title without loading metadata, so it shows only the file name until the
        /// title is read. For example "Hex Bolt (hexbolt.sldprt)".
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(iTitle))
            {
                return iFilename;
            }
            return iTitle + " (" + iFilename + ")";
        }

        /// <summary>
        /// Builds the editable items in a fixed order: fastener properties first, then one item per
        /// data source taken from the rules, then the colour item last. Rules are read only when
        /// the solver initializes. Each data table item's change event is wired to
        /// DataChangedHandler, so edits mark the DataSet dirty and notify subscribers.
        /// </summary>
        public override void InitConfigurableItems()
        {
            ConfigurableItems.Add(new CfgItemFastenerProperties(this));

            if (iInitializeSolver())
            {
                //get or create all the configurable items, grid out, etc...
                string sPrevTable = "";
                CfgItemDataTable cfgItemMaster = null;
                bool bHasThreadDataTable = false;
                foreach (RuleDefBase rule in iSolver.RulesList)
                {
                    if (rule is RuleDef)
                    {
                        RuleDef ruleConverted = rule as RuleDef;
                        switch (ruleConverted.ConfigureType)
                        {
                            case RuleConfigureType.DataGrid:
                                // A new grid is created only when the table differs from the
                                // previous rule's table. Consecutive rules that share a table give
                                // one grid, while a table that comes back after another gets a
                                // second grid.
                                if (ruleConverted.DataTableName != sPrevTable)
                                {
                                    DataTableType_e eTableType = DataTableType_e.eUndefinedTable;
                                    // The checks run in priority order: controller rules are
                                    // master tables, then length parameters, then names ending in
                                    // "data_thrd", and everything else is an other table.
                                    if (ruleConverted.Controller)
                                    {
                                        eTableType = DataTableType_e.eMasterTable;
                                    }
                                    else if (ruleConverted.LengthParameter)
                                    {
                                        eTableType = DataTableType_e.eLengthTable;
                                    }
                                    else if (ruleConverted.DataTableName.EndsWith("data_thrd", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        eTableType = DataTableType_e.eThreadTable;
                                    }
                                    else
                                    {
                                        eTableType = DataTableType_e.eOtherTable;
                                    }
                                    CfgItemDataTable cfgItem = new CfgItemDataTable(ruleConverted.Name, this, ruleConverted.DataTableName, eTableType, ruleConverted.OrderBy);
                                    cfgItem.OnDataTableChanged += new CfgItemDataTable.DataTableItemChangeHandler(DataChangedHandler);
                                    ConfigurableItems.Add(cfgItem);

                                    if (eTableType == DataTableType_e.eMasterTable)
                                    {
                                        cfgItemMaster = cfgItem;
                                    }

                                    if (eTableType == DataTableType_e.eLengthTable)
                                    {
                                        // A length table is linked only to a master table found by
                                        // an earlier rule. A length table that comes before any
                                        // master gets no relation.
                                        iSetupLengthRelation(cfgItem, cfgItemMaster);
                                    }
                                }
                                break;

                            case RuleConfigureType.IconList:
                                // Icon lists wrap their own data table item in a graphic item, and
                                // only the graphic item is added to the list.
                                CfgItemDataTable cfgItemTable = new CfgItemDataTable(
                                    ruleConverted.Name,
                                    this,
                                    ruleConverted.DataTableName,
                                    DataTableType_e.eOtherTable, ruleConverted.OrderBy);
                                cfgItemTable.OnDataTableChanged += new CfgItemDataTable.DataTableItemChangeHandler(DataChangedHandler);

                                CfgItemGraphicDataset cfgItemGraphic =
                                    new CfgItemGraphicDataset(this, ruleConverted, false, cfgItemTable);
                                ConfigurableItems.Add(cfgItemGraphic);
                                break;
                        }

                        // The first rule whose table ends in "data_thrd" adds one extra thread
                        // data item, whatever its configure type. The flag stops later thread
                        // rules from adding more.
                        if (ruleConverted.DataTableName.EndsWith("data_thrd", StringComparison.CurrentCultureIgnoreCase)
                            && !bHasThreadDataTable)
                        {
                            DataTableType_e eTableType = DataTableType_e.eThreadTable;
                            string sName;
                            if (string.IsNullOrEmpty(ruleConverted.Name))
                                sName = "Thread Data";
                            else
                                sName = "Thread Data";

                            CfgItemDataTable cfgItem = new CfgItemDataTable(sName, this, ruleConverted.DataTableName, eTableType, ruleConverted.OrderBy);
                            cfgItem.OnDataTableChanged += new CfgItemDataTable.DataTableItemChangeHandler(DataChangedHandler);
                            ConfigurableItems.Add(cfgItem);
                            bHasThreadDataTable = true;
                        }
                        // The previous table name is updated for every RuleDef, including icon
                        // lists, so the grid dedup compares against whatever rule came just
                        // before.
                        sPrevTable = ruleConverted.DataTableName;
                    }
                }
            }

            //this isn't really in the data table, and is common to all.
            CfgItemColor color = new CfgItemColor(this);
            color.ColorChanged += new CfgItemColor.ColorChangedHandler(ColorChangeHandler);
            ConfigurableItems.Add(color);
        }

        private void iSetupLengthRelation( CfgItemDataTable cfgItemLength, CfgItemDataTable cfgItemMaster)
        {
            if (cfgItemMaster == null)
                return;

            // The length table's view is related to the master table through the "size" column.
            cfgItemLength.DataViewRelation = new ConfigureDataSetRelation(cfgItemMaster.DataTable.TableName, "size");
        }

        private void ColorChangeHandler() { Dirty = ToolboxDirtyFlags.Color; }

        /// <summary>
        /// Subscribers receive iRegenRules, which is true only during the custom-property apply,
        /// remove and refresh calls. Grid edits send false. Every data change marks the DataSet
        /// dirty.
        /// </summary>
        private void DataChangedHandler()
        {
            if (OnToolboxFileDataChanged != null)
            {
                OnToolboxFileDataChanged(iRegenRules);
            }

            Dirty = ToolboxDirtyFlags.DataSet;
        }

        public override bool HasConfigurableItems()
        {
            return true;
        }
        #region public properties

        /// <summary>
        /// The getter returns the field without loading metadata, and GetPartNumberID loads it
        /// first. A changed value is flagged, and iSaveProperties writes it into the DataSet.
        /// </summary>
        public string PartNumberID
        {
            get { return iPartNumberID; }
            set
            {
                if (iPartNumberID != value)
                {
                    iPartNumberID = value;
                    Dirty = ToolboxDirtyFlags.PartNumberID;
                }
            }
        }
        /// <summary>
        /// Returns the raw cached DataSet without loading. Any assignment, even of the same object,
        /// marks the DataSet dirty.
        /// </summary>
        internal DataSet DataSet
        {
            get { return iDataSet; }
            set 
            {
                iDataSet = value;
                Dirty = ToolboxDirtyFlags.DataSet; 
            }
        }
        /// <summary>
        /// False for user parts. Otherwise it tells whether the DataSet has already been loaded,
        /// without loading it. The user-part flag is only known once metadata has been read.
        /// </summary>
        public bool HasRules
        {
            get
            {
                if (iIsUserPart)
                {
                    return false;
                }
                return (iDataSet != null);
            }
        }
        /// <summary>
        /// Has no dirty flag, so a change here is not written to the file by Save.
        /// </summary>
        public bool IsSmartFastener
        {
            get { return iIsSmartFastener; }
            set { iIsSmartFastener = value; }
        }

        public bool IsTopStackComponent
        {
            get {
                return iComponentType == ToolboxComponentType.Washer;
            }
        }

        public bool IsBottomStackComponent
        {
            get {
                return iComponentType == ToolboxComponentType.Washer
                    || iComponentType == ToolboxComponentType.Nut;
            }
        }

        public bool IsStackComponent
        {
            get {
                return iComponentType == ToolboxComponentType.Washer
                    || iComponentType == ToolboxComponentType.Nut;
            }
        }

        public bool IsUserPart
        {
            get { return iIsUserPart; }
        }

        public ToolboxComponentType ComponentType
        {
            get { return iComponentType; }
        }

        #endregion

        #region private members

        private bool iValid = true;

        #endregion

        #region events

        /// <summary>
        /// bRegenRules tells subscribers whether the change came from a custom-property operation
        /// that needs the rules regenerated.
        /// </summary>
        public delegate void ToolboxFileDataChangedHandler(bool bRegenRules);
        [field: NonSerialized()]
        public event ToolboxFileDataChangedHandler OnToolboxFileDataChanged;

        #endregion

        #region pv's

        /// <summary>
        /// This is just the filename, with no path information.
        /// </summary>
        private string iFilename;
        /// <summary>
        /// Pending short name. It equals iFilename after iSetFilename and differs while a copy or
        /// rename waits for Save.
        /// </summary>
        private string iNewFilename;
        /// <summary>
        /// Folder with a trailing backslash, or empty. When it is empty and a parent exists,
        /// Filename uses the parent's path instead.
        /// </summary>
        [NonSerialized()]
        private string iFolder;

        /// <summary>
        /// This is the current enabled state.
        /// </summary>
        private bool iEnabled;
        private bool iHasSpecialLengthUIList;

        private ToolboxComponentType iComponentType;

        private bool iIsSmartFastener;

        /// <summary>
        /// This is the Title, which also defines the configuration name in the Hole Wizard.
        /// </summary>
        private string iTitle;

        /// <summary>
        /// This value is permanent link to a particular partnumber library item, which is used
        /// for both bom generation and altium crossmapping.
        /// </summary>
        private string iPartNumberID;

        /// <summary>
        /// This version is true if someone checks the box at the root level to make it able to 
        /// contain parts.  You cannot add user parts to the user library, only to non-user
        /// level toolbox parts.
        /// </summary>
        private bool iIsUserPart;

        /// <summary>
        /// dataset
        /// </summary>
        [NonSerialized()]
        private DataSet iDataSet = null;

        /// <summary>
        /// Created by the PartNumbers getter once the DataSet loads. Saved from the solver only
        /// when the solver also exists.
        /// </summary>
        [NonSerialized()]
        private PartNumbers iPartNumbers = null;

        /// <summary>
        /// Custom property names, in the Current configuration of the file
        /// </summary>
        private CustomPropertyDefinitions iCustomProperties = null;

        /// <summary>
        /// Set after the metadata properties are read, even when some were missing. Guards against
        /// reading the DataSet again.
        /// </summary>
        private bool iMetadataLoaded = false;
        /// <summary>
        /// Starts at -1. Metadata loading and the Color setter replace it.
        /// </summary>
        private int iRgbColor = -1;
        private ePartUnits iPartUnits;

        /// <summary>
        /// Cached solver, including one that failed to initialize. Cleared only by ResetSolver.
        /// </summary>
        [NonSerialized()]
        private ToolboxSolver iSolver = null;

        /// <summary>
        /// Optional Document Manager application, set through setDocManager and preferred by
        /// iSetIsToolboxFileProperty.
        /// </summary>
        [NonSerialized()]
        private ISwDMApplication iDocManager = null;

        /// <summary>
        /// Raised to true only for the duration of a DataChangedHandler call made by a
        /// custom-property operation.
        /// </summary>
        [NonSerialized()]
        private bool iRegenRules = false;

        /// <summary>
        /// Saved under the ApplySpecialLength dirty flag and reported by GetAllowSinglePartNumber.
        /// </summary>
        private bool iApplySpecialLengthUI;

        #endregion

    }
}

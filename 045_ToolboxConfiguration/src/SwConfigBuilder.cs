/*
 * Generates part configurations for a toolbox fastener by driving a running COM application and an
 * optional vault helper. BuildConfigs first calls InitFastener, which attaches to the application
 * and opens the part. In CreateParts mode it opens a scratch copy of the master file; otherwise it
 * opens the master file itself. The fastener's solver then calls OnSolveAdded once per solved
 * size, which runs AddConfig, the property, dimension and suppression setters,
 * SetToolBoxPartSpecArray and FinishConfig in that order, all sharing _moddoc, _current_config and
 * _current_config_name. FinishFastener then saves or discards the working document, checks files
 * in and releases the COM objects. In CreateParts mode one configuration is reused, renamed for
 * each solve and saved as its own file.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using sldtoolboxdata;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System.IO;
using System.Globalization;
using System.ComponentModel;

namespace ToolboxConfiguration
{
    class SwConfigBuilder
    {
        private ToolboxFile _the_fastener;
        /// <summary>
        /// Can be null or report itself invalid; every use below checks both before touching the
        /// vault.
        /// </summary>
        private PDMWEToolBoxUtils _pdm;
        
        private
        IBelnezoWorks  _sldworks_app;
        /// <summary>
        /// Holds the same document object as _partdoc, reached through a different interface; the
        /// two are cast from one another in InitFastener.
        /// </summary>
        private 
        IModelDoc2 _moddoc;
        private
        IPartDoc   _partdoc;
        /// <summary>
        /// In CreateParts mode this is taken once in InitFastener and reused for every solve;
        /// otherwise AddConfig replaces it per solve and FinishConfig releases it.
        /// </summary>
        private
        IConfiguration _current_config;

        /// <summary>
        /// Set by AddConfig and read later by FinishConfig, which uses it as the new configuration
        /// name and as the saved file name.
        /// </summary>
        private
        string _current_config_name;
        /// <summary>
        /// Snapshot of the configuration names taken when the document is opened; it is not
        /// refreshed as configurations are added.
        /// </summary>
        private
        string[] _configuration_names;
        private
        string _master_filename;
        private
        string _copy_filename;
        private
        string _error_message;
        /// <summary>
        /// Save paths queued by FinishConfig and checked in together by FinishFastener.
        /// </summary>
        private List<string> _PDMWECheckInFileList;
        private BackgroundWorker _worker_thread;

        

        public SwConfigBuilder(ToolboxFile theFastener, BackgroundWorker workerThread)
        {
            _the_fastener = theFastener;
            _worker_thread = workerThread;
            // Initialised with an empty string; later code treats a null or invalid result as
            // running without a vault.
            _pdm = PDMWEInit.InitToPDMWE("");
            _PDMWECheckInFileList = new List<string>();
        }

        /// <summary>
        /// Solver callback for one solved size. Solves without ConfigElements are skipped, and if
        /// AddConfig fails nothing is applied and FinishConfig is not called for that solve.
        /// </summary>
        void OnSolveAdded(ToolboxSolve theSolve)
        {
            if (theSolve.ConfigElements == null) return;

            string sPartNumber = string.Empty;

            if (theSolve.PartNumber != null)
            {
                sPartNumber = theSolve.PartNumber.PartNumberValue;
            }

            if (AddConfig(theSolve.ConfigElements.ConfigName, sPartNumber, theSolve.Comment))
            {
                for (int i = 0; i < theSolve.ConfigElements.ElementCount; i++)
                {
                    IConfigElement anElement = theSolve.ConfigElements.GetElement(i);

                    // Feature types not listed here, such as mfSketch, fall through the switch
                    // with no action, like mfUnsupported.
                    switch (anElement.FeatureType)
                    {
                        case ModelFeatureType.mfUnsupported:
                            {
                                break;
                            }
                        case ModelFeatureType.eCustomProperty:
                            {
                                SetCustomPropertyValue(anElement.FeatureName, anElement.FeatureValue);
                                break;
                            }
                        case ModelFeatureType.eDimension:
                            {
                                SetFeatureDimension(anElement.FeatureName, anElement.FeatureValue);
                                break;
                            }
                        case ModelFeatureType.mfSketcheFeature:
                            {
                                // Only the exact lowercase string "suppressed" suppresses; any
                                // other value, including "Suppressed" or an empty string,
                                // unsuppresses the feature.
                                SetFeatureSuppression(anElement.FeatureName, anElement.FeatureValue == "suppressed");
                                break;
                            }
                    }
                }
                // Runs after the feature values are applied, and before FinishConfig renames or
                // saves the document.
                SetToolBoxPartSpecArray(theSolve);

                FinishConfig();
            } 
        }

        public bool BuildConfigs()
        {
            // On failure the solver never runs, and the reason is left in ErrorMessage.
            if (!InitFastener(ref _error_message))
            {
                return false;
            }

            // FinishFastener runs whatever the solver returns, so the document is still saved and
            // closed after a solver error; the return value reflects only the solver status.
            ErrorEnums e = _the_fastener.Solver.SolveAllConfigs(_worker_thread, OnSolveAdded);

            FinishFastener();

            return e == ErrorEnums.eOk;
        }

        /// <summary>
        /// Replaces the whole attribute set with Normal or ReadOnly, so other attributes such as
        /// Hidden are cleared. Any exception yields false instead of propagating.
        /// </summary>
        private bool SetWritableFile(bool bWritable, string sFilename)
        {
            try
            {
                FileAttributes fattrib;

                fattrib = bWritable ? FileAttributes.Normal : FileAttributes.ReadOnly;

                File.SetAttributes(sFilename, fattrib);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        private 
        tbConfigureApp App
        {
            get
            {
                // Yields null when the running application is not a tbConfigureApp.
                return System.Windows.Application.Current as tbConfigureApp;
            }
        }
        
        /// <summary>
        /// Returns false with a message in sErrorMsg. The inner catch reports a missing application
        /// separately, and the outer catch passes on the message of any other exception.
        /// </summary>
        public bool InitFastener(ref string sErrorMsg)
        {
            try
            {
                try
                {
                    _sldworks_app = (IBelnezoWorks)Marshal.GetActiveObject("BelnezoWorks.Application");
                }
                catch (Exception)
                {
                    sErrorMsg = App.GetResourceString(ResourceStrings.errSolidworksNotRunning);
                    return false;
                }

                if (_sldworks_app.CommandInProgress)
                {
                    sErrorMsg = App.GetResourceString(ResourceStrings.errSolidworksBusy);
                    return false;
                }

                _master_filename = _the_fastener.Filename;
                
                // In edit mode the master file is marked read-only before GetLatestFile, and the
                // else branch below makes it writable again before opening. Any message
                // GetLatestFile writes is replaced by the formatted resource string.
                if (_pdm != null && _pdm.IsValid())
                {
                    long newfolderid = 0;
                    if (!App.Settings.CreateParts)
                    {
                        File.SetAttributes(_master_filename, FileAttributes.ReadOnly);
                        newfolderid = 2;
                    }
                    if (!_pdm.GetLatestFile(_master_filename, 0, newfolderid, ref sErrorMsg))
                    {
                        sErrorMsg = string.Format(App.GetResourceString(ResourceStrings.errPDMWEFailCheckOutMasterFile), _master_filename);
                        return false;
                    }
                }

                int nErrors = 0;
                int nWarnings = 0;

                if (App.Settings.CreateParts)
                {
                    // The scratch copy has the fixed name copy.sldprt in copyPartFolder; a
                    // leftover copy is made writable first, because File.Copy cannot overwrite a
                    // read-only destination.
                    _copy_filename = App.Settings.copyPartFolder + "\\copy.sldprt";
                    if (File.Exists(_copy_filename))
                    {
                        File.SetAttributes(_copy_filename, FileAttributes.Normal);
                    }
                    File.Copy(_master_filename, _copy_filename, true);
                    if (_pdm != null && _pdm.IsValid() && _pdm.CopiedPartsInVault)
                    {
                        _pdm.AddAFile(_copy_filename);
                    }

                    // nErrors and nWarnings are not inspected; only a null document counts as
                    // failure.
                    _moddoc = _sldworks_app.OpenDoc6(_copy_filename, (int)swDocumentTypes_e.swDocPART,
                            (int)swOpenDocOptions_e.swOpenDocOptions_Silent, "", ref nErrors, ref nWarnings);
                }
                else 
                { 
                    // If the master cannot be made writable, the open is skipped and the null
                    // check below reports the failure.
                    if (SetWritableFile(true, _master_filename))
                    {
                        _moddoc = _sldworks_app.OpenDoc6(_master_filename, (int)swDocumentTypes_e.swDocPART,
                            (int)swOpenDocOptions_e.swOpenDocOptions_Silent, "", ref nErrors, ref nWarnings);
                    }
                }

                if (_moddoc == null)
                {
                    sErrorMsg = string.Format(App.GetResourceString(ResourceStrings.errFailOpenMasterFile), _master_filename);
                    return false;
                }

                _configuration_names = (string[])_moddoc.GetConfigurationNames();

                // Deletes every configuration except the active one and renames that one
                // "Default"; it is the single configuration that FinishConfig renames and saves
                // for each solve.
                if (App.Settings.CreateParts)
                {
                    string sActiveName = _sldworks_app.GetActiveConfigurationName(_copy_filename);

                    foreach (string configName in _configuration_names)
                    {
                        if (!configName.Equals(sActiveName))
                        {
                            _moddoc.DeleteConfiguration2(configName);
                        }
                    }
                    _current_config = (IConfiguration)_moddoc.GetActiveConfiguration();
                    _current_config.Name = "Default";
                }

                _partdoc = (IPartDoc)_moddoc;
            }
            catch (Exception theException)
            {
                sErrorMsg = theException.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// In edit mode the configuration is added only when its name is absent from the snapshot
        /// (case-sensitive comparison) and is then activated; _current_config tracks the active
        /// configuration only when ShowConfiguration2 succeeds. In CreateParts mode only the name
        /// is stored and the shared configuration is edited.
        /// </summary>
        public bool AddConfig(string sConfigNameNeeded, string sPartNumber, string sComment)
        {
            _current_config_name = sConfigNameNeeded;

            if (!App.Settings.CreateParts)
            {
                bool bAlreadyThere = false;

                foreach (string configName in _configuration_names)
                {
                    if (configName.CompareTo(_current_config_name) == 0)
                    {
                        bAlreadyThere = true;
                        break;
                    }
                }

                if (!bAlreadyThere)
                {
                    _current_config = (IConfiguration)_moddoc.AddConfiguration3(_current_config_name, sComment, sPartNumber,
                          (int)swConfigurationOptions2_e.swConfigOption_DontActivate);
                }

                if (_moddoc.ShowConfiguration2(_current_config_name))
                {
                    _current_config = (IConfiguration)_moddoc.GetActiveConfiguration();
                }
            }

            if (_current_config == null)
            {
                return false;
            }

            _current_config.Comment = sComment;

            // An empty part number turns off the BOM alternate name; otherwise, for example,
            // "A-100" becomes the alternate name and is shown in the BOM.
            if (string.IsNullOrEmpty(sPartNumber))
            {
                _current_config.UseAlternateNameInBOM = false;
            }
            else
            {
                _current_config.AlternateName = sPartNumber;
                _current_config.UseAlternateNameInBOM = true;
            }

            return true;
        }

        /// <summary>
        /// In CreateParts mode this renames the shared configuration, keeps one display state and
        /// saves the document as a new part file. In edit mode it only releases this solve's
        /// configuration reference, because the master is saved once in FinishFastener.
        /// </summary>
        public void FinishConfig()
        {
            if (App.Settings.CreateParts)
            {
                _current_config.Name = _current_config_name;

                string sFinalDisplayState;

                object arg = _current_config;
                // Result slot 0 is read as the display state to keep; an empty value falls back to
                // the first display state.
                object[] results = (object[])_sldworks_app.Command(60032, arg);

                sFinalDisplayState = (string)results[0];

                string[] sDisplayStates = (string[])_current_config.GetDisplayStates();

                if (string.IsNullOrEmpty(sFinalDisplayState))
                {
                    // Relies on the configuration having at least one display state.
                    sFinalDisplayState = sDisplayStates[0];
                }

                foreach (string sDisplayStateName in sDisplayStates)
                {
                    if (sDisplayStateName.CompareTo(sFinalDisplayState) != 0)
                    {
                        _current_config.DeleteDisplayState(sDisplayStateName);
                    }
                }

                // For example, the configuration "M6x20" is saved as copyPartFolder\M6x20.sldprt
                // after the path passes through CleanUpPathForPDMWE.
                string sSaveAsFilenamepath = PDMWEToolBoxUtils.CleanUpPathForPDMWE(App.Settings.copyPartFolder + "\\" + _current_config_name + ".sldprt");

                if (_pdm != null && _pdm.IsValid() && _pdm.CopiedPartsInVault)
                {
                    _PDMWECheckInFileList.Add(sSaveAsFilenamepath);

                    bool bAddNew = false;

                    // An existing file is fetched from the vault before being overwritten, and the
                    // error text from that fetch is ignored; a file that does not yet exist is
                    // added to the vault only after it has been saved.
                    if (File.Exists(sSaveAsFilenamepath))
                    {
                        string sErrorMsg = "";
                        _pdm.GetLatestFile(sSaveAsFilenamepath, 0, 2, ref sErrorMsg);
                    }
                    else
                    {
                        bAddNew = true;
                    }

                    _moddoc.SaveAsSilent(sSaveAsFilenamepath, true);
                    if (bAddNew)
                    {
                        _pdm.AddAFile(sSaveAsFilenamepath);
                    }
                }
                else
                {
                    _moddoc.SaveAsSilent(sSaveAsFilenamepath, true);
                    // Without a vault, each generated part is left read-only on disk.
                    SetWritableFile(false, sSaveAsFilenamepath);
                }
            }
            else
            {
                Marshal.ReleaseComObject(_current_config);
            }
        }

        /// <summary>
        /// In CreateParts mode this closes the scratch copy and deletes it, either through the
        /// vault or directly after clearing read-only, then checks in the queued parts. In edit
        /// mode it rebuilds, saves and closes the master and checks it in. The document and
        /// application references are released in both modes.
        /// </summary>
        public void FinishFastener()
        {

            if (App.Settings.CreateParts)
            {

                Marshal.ReleaseComObject(_current_config);

                // CloseDoc is given only the file name, not the full path.
                _sldworks_app.CloseDoc(Path.GetFileName(_copy_filename));

                if (_pdm != null && _pdm.IsValid() && _pdm.CopiedPartsInVault)
                {
                    string sErrorMsg = "";
                    _pdm.DeleteFile(_copy_filename, ref sErrorMsg);
                    _pdm.CheckInFileList(ref _PDMWECheckInFileList, ref sErrorMsg);
                }
                else
                {
                    File.SetAttributes(_copy_filename, System.IO.FileAttributes.Normal);
                    File.Delete(_copy_filename);
                }
            }
            else
            {
                _moddoc.EditRebuild3();
                _moddoc.Save2(true);

                _sldworks_app.CloseDoc(Path.GetFileName(_master_filename));

                if (_pdm != null && _pdm.IsValid())
                {
                    string sErrorMsg = "";

                    _pdm.CheckInFile(_master_filename, true, 0, false, null, ref sErrorMsg);
                }
            }

            Marshal.ReleaseComObject(_moddoc);
            Marshal.ReleaseComObject(_partdoc);
            Marshal.ReleaseComObject(_sldworks_app);
        }

        /// <summary>
        /// Changes suppression in the current configuration only; a name that matches no feature is
        /// ignored.
        /// </summary>
        public void SetFeatureSuppression(string sFeatureName, bool bSuppress)
        {
            IFeature aFeature = (IFeature)_partdoc.FeatureByName(sFeatureName);

            if (aFeature != null)
            {
                int suppressType = bSuppress ? (int)swFeatureSuppressionAction_e.swSuppressFeature :
                                        (int)swFeatureSuppressionAction_e.swUnSuppressFeature;
                aFeature.SetSuppression2(suppressType, (int)swInConfigurationOpts_e.swThisConfiguration, null);
                Marshal.ReleaseComObject(aFeature);
            }
        }

        /// <summary>
        /// Parses with en-US rules, so "2.5" gives 2.5 on any machine, while "2,5" is read with a
        /// thousands separator as 25. Parse or SetValue2 exceptions are swallowed and the dimension
        /// keeps its value.
        /// </summary>
        public void SetFeatureDimension(string sFeatureName, string sValue)
        {
            IDimension aDim = (IDimension)_moddoc.Parameter(sFeatureName);

            try
            {
                double value = double.Parse(sValue, new CultureInfo("en-US"));
                aDim.SetValue2(value, (int)swInConfigurationOpts_e.swThisConfiguration);
            }
            catch (Exception)
            {
            }
            if (aDim != null)
            {
                Marshal.ReleaseComObject(aDim);
            }
        }

        /// <summary>
        /// Sends one 10-slot array for the whole solve, then one 8-slot array per config element,
        /// through Command. Slot 9 of the first array is 2 in CreateParts mode and 0 otherwise, and
        /// slots 6 to 8 are empty strings.
        /// </summary>
        public void SetToolBoxPartSpecArray(ToolboxSolve theSolve)
        {

            object[] arrData = new object[10];

            //Part to modify
            arrData[0] = _current_config;

            //Fastener name
            string sPartNumberID = "";
            _the_fastener.GetPartNumberID(out sPartNumberID);
            arrData[1] = sPartNumberID; 

            if (theSolve.ConfigElements != null)
            {
                //Selected Size
                arrData[2] = theSolve.ConfigElements.ConfigName;
            }
            else
            {
                arrData[2] = "";
            }

            string sValues = theSolve.GridValues;
            sValues.Replace(">", "(char)30");

            //Properties and values
            arrData[3] = sValues;
            
            if (theSolve.PartNumber != null)
            {
                arrData[4] = theSolve.PartNumber.PartNumberValue;
                arrData[5] = theSolve.PartNumber.Description;
            }
            else
            {
                arrData[4] = "";
                arrData[5] = "";
            }
            arrData[6] = "";
            arrData[7] = "";
            arrData[8] = "";

            if (App.Settings.CreateParts)
            {
                arrData[9] = 2;
            }
            else
            {
                arrData[9] = 0;
            }

            _sldworks_app.Command(60030, arrData);

            // This array is reused across the loop: slots 0, 1 and 7 are set once, while slots 5
            // and 6 are reset for each element so one dimension's values do not carry over to the
            // next.
            object[] arrSpecification = new object[8];

            arrSpecification[0] = _current_config;
            arrSpecification[1] = 0; //errorStatus
            arrSpecification[7] = 0; //dimension alpha for valve...

            // OnSolveAdded returns early when ConfigElements is null, so the loop does not check
            // it again.
            for (int i = 0; i < theSolve.ConfigElements.ElementCount; i++)
            {
                IConfigElement anElement = theSolve.ConfigElements.GetElement(i);

                //Type of Feature
                arrSpecification[2] = anElement.FeatureType;

                //Feature Name
                arrSpecification[3] = anElement.FeatureName;

                //Nominal Value
                string sNominalValue = anElement.FeatureValue;
                sNominalValue.Replace(",", ".");

                // Normally the value string, but for sketch features the switch replaces it with a
                // boolean that is true only for "suppressed".
                arrSpecification[4] = sNominalValue;

                arrSpecification[5] = 0.0; //dimension dim value conv to metric in meters  
                arrSpecification[6] = false; //is English

                switch (anElement.FeatureType)
                {
                    case ModelFeatureType.eDimension:
                        {
                            arrSpecification[5] = NumberUtil.ConvertToDouble(anElement.FeatureValue);
                            // The flag is true when the element's ConvertUnit is false.
                            arrSpecification[6] = !anElement.ConvertUnit;
                            break;
                        }
                    case ModelFeatureType.mfSketcheFeature:
                        {
                            arrSpecification[4] = (anElement.FeatureValue == "suppressed");
                            break;
                        }
                    case ModelFeatureType.mfSketch:
                        {
                            break;
                        }
                    case ModelFeatureType.eCustomProperty:
                        {
                            break;
                        }
                    default:
                        break;
                }

                _sldworks_app.Command(60028, arrSpecification);
            }
        }

        /// <summary>
        /// Uses the add, update and delete rules of SetCustomPropertyValue for the "Description"
        /// property.
        /// </summary>
        public void SetPartNumberDescription(string sPartNumberDescription)
        {
            SetCustomPropertyValue("Description", sPartNumberDescription);
        }

        /// <summary>
        /// Names are matched case-insensitively. An absent name with a value is added as text, a
        /// present name with an empty value is deleted, and a present name whose value differs is
        /// overwritten; an absent name with an empty value changes nothing.
        /// </summary>
        public void SetCustomPropertyValue(string sPropertyName, string sPropertyValue)
        {
            //Associate the custom properties with the active configuration
            ICustomPropertyManager swCusPropMgr = _current_config.CustomPropertyManager;
            bool bFound = false;
            string [] sCustomPropertyNames = (string[])swCusPropMgr.GetNames();

            if (sCustomPropertyNames != null)
            {
                foreach (var sCustPropName in sCustomPropertyNames)
                {
                    if (string.Compare(sPropertyName, sCustPropName, true) == 0)
                    {
                        bFound = true;
                        break;
                    }
                }
            }

            if (!bFound)
            {
                if (!string.IsNullOrEmpty(sPropertyValue))
                {
                    swCusPropMgr.Add2(sPropertyName, (int)swCustomInfoType_e.swCustomInfoText, sPropertyValue);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(sPropertyValue))
                {
                    swCusPropMgr.Delete(sPropertyName);
                }
                else if (sPropertyValue.CompareTo(swCusPropMgr.Get(sPropertyName)) != 0)
                {
                    swCusPropMgr.Set(sPropertyName, sPropertyValue);
                }
            }
        }

        /// <summary>
        /// Filled by BuildConfigs when InitFastener fails.
        /// </summary>
        public String ErrorMessage
        {
            get { return _error_message; }
            set { _error_message = value; }
        }

    }
}

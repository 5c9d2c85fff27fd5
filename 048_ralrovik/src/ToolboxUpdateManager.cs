using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using sldtoolboxdata;
using SolidWorks.Interop.swdocumentmgr;

namespace ralrovik
{
    /// <summary>
    /// Runs the toolbox update: loads the update packages (updates\NNNN_*.tbox / .tbox.gz) of a
    /// toolbox folder, adds a package for each converter not yet run (the converters then write
    /// the packages of their steps), processes the packages in version order, and logs to
    /// updates\ToolboxUpdate.log. Files in a vault are checked out and in around each change.
    /// </summary>
    public class ToolboxUpdateManager
    {
        private const string sLogFilename = "ToolboxUpdate.log";
        private const string sConverterDescription = "Convert";

        private ObservableCollection<ToolboxUpdateFile> iUpdateFiles = new ObservableCollection<ToolboxUpdateFile>();
        private ISwDMApplication iDocManager;
        private PDMWEToolBoxUtils iPdmUtils;
        private bool iPdmInitialized;
        private bool iUpdatesLoaded;
        // the thread that made the manager (the window's); the list bound to the window changes there
        private SynchronizationContext iContext = SynchronizationContext.Current;

        public bool UseSQLiteDB { get; set; }
        public bool RunAutomatically { get; set; }
        /// <summary>
        /// A new installation is already at the current version: its converter packages are
        /// recorded as completed without running.
        /// </summary>
        public bool NewInstallation { get; set; }
        /// <summary>The folder of the packages, ending in a separator.</summary>
        public string ToolboxUpdateFolder { get; set; }
        /// <summary>The toolbox folder, ending in a separator.</summary>
        public string ToolboxFolder { get; set; }
        /// <summary>The installation media folder that holds the standards' zip files.</summary>
        public string ZipFileFolder { get; set; }
        public string ToolboxDatabaseFilename { get; set; }
        /// <summary>The package being processed.</summary>
        public ToolboxUpdateFile CurrentUpdateFile { get; private set; }

        /// <summary>
        /// The vault holding the toolbox, or null when it is in none.
        /// </summary>
        public PDMWEToolBoxUtils PdmUtils
        {
            get
            {
                if (!iPdmInitialized && !String.IsNullOrEmpty(ToolboxDatabaseFilename))
                {
                    iPdmInitialized = true;
                    PDMWEToolBoxUtils pdmUtils = PDMWEInit.InitToPDMWE(ToolboxDatabaseFilename);
                    iPdmUtils = pdmUtils.IsValid() ? pdmUtils : null;
                }
                return iPdmUtils;
            }
        }

        /// <summary>
        /// The packages in version order.
        /// </summary>
        public ObservableCollection<ToolboxUpdateFile> Updates
        {
            get { return iUpdateFiles; }
        }

        public bool UpdatesLoaded
        {
            get { return iUpdatesLoaded; }
        }

        /// <summary>
        /// The work items still waiting in all packages, for progress.
        /// </summary>
        public int UpdateCount
        {
            get
            {
                int nCount = 0;
                foreach (ToolboxUpdateFile file in iUpdateFiles)
                {
                    if (file.Updates == null)
                        continue;
                    foreach (ToolboxUpdate update in file.Updates)
                    {
                        if (update.UpdateState == UpdateState.eWaitingToProcess)
                            nCount += update.UpdateCount;
                    }
                }
                return nCount;
            }
        }

        public string LogFilename
        {
            get { return ToolboxUpdateFolder + sLogFilename; }
        }

        /// <summary>
        /// The converters, each in the package of its version. A converter reads the toolbox as an
        /// earlier version left it and writes the packages that bring it to its version.
        /// </summary>
        private List<KeyValuePair<int, ToolboxUpdate>> iConverters()
        {
            List<KeyValuePair<int, ToolboxUpdate>> converters = new List<KeyValuePair<int, ToolboxUpdate>>();
            converters.Add(new KeyValuePair<int, ToolboxUpdate>(1600, new ConvertToVer1600(ToolboxFolder, ToolboxDatabaseFilename)));
            converters.Add(new KeyValuePair<int, ToolboxUpdate>(1602, new ConvertToVer1602(ToolboxFolder, ToolboxDatabaseFilename)));
            converters.Add(new KeyValuePair<int, ToolboxUpdate>(1604, new ConvertToVer1604()));
            converters.Add(new KeyValuePair<int, ToolboxUpdate>(1606, new ConvertToVer1606(ToolboxFolder, ToolboxDatabaseFilename)));
            converters.Add(new KeyValuePair<int, ToolboxUpdate>(1608, new ConvertToVer1608(ToolboxFolder, ToolboxDatabaseFilename)));
            converters.Add(new KeyValuePair<int, ToolboxUpdate>(1700, new ConvertToVer1700(ToolboxFolder + "browser\\")));
            converters.Add(new KeyValuePair<int, ToolboxUpdate>(1702, new ConvertToVer1702(ToolboxFolder, ToolboxDatabaseFilename)));
            converters.Add(new KeyValuePair<int, ToolboxUpdate>(1800, new ConvertToVer1800(ToolboxFolder)));
            converters.Add(new KeyValuePair<int, ToolboxUpdate>(1900, new ConvertToVer1900(ToolboxFolder)));
            converters.Add(new KeyValuePair<int, ToolboxUpdate>(1902, new ConvertToVer1902(ToolboxFolder)));
            converters.Add(new KeyValuePair<int, ToolboxUpdate>(1904, new ConvertToVer1904(ToolboxFolder)));
            converters.Add(new KeyValuePair<int, ToolboxUpdate>(2400, new ConvertToVer2400(ToolboxFolder)));
            return converters;
        }

        /// <summary>
        /// Loads the packages of the update folder and adds the package of each converter that has
        /// none yet. Each package read is reported to the worker. False when the update folder
        /// cannot be made or a converter package cannot be saved.
        /// </summary>
        public bool Initialize(BackgroundWorker worker)
        {
            try
            {
                if (!Directory.Exists(ToolboxUpdateFolder))
                    Directory.CreateDirectory(ToolboxUpdateFolder);
            }
            catch (Exception ex)
            {
                LogError("Failed to create the update folder " + ToolboxUpdateFolder + ", " + ex.Message);
                return false;
            }

            List<string> files = new List<string>(Directory.GetFiles(ToolboxUpdateFolder, "*.tbox"));
            files.AddRange(Directory.GetFiles(ToolboxUpdateFolder, "*.tbox.gz"));
            foreach (string file in files)
            {
                ToolboxUpdateFile updateFile = sLoadUpdateFile(file);
                if (updateFile == null)
                    LogError("Failed to load update file " + file);
                else
                    AddUpdatesFile(updateFile);
                if (worker != null)
                    worker.ReportProgress(0);
            }

            foreach (KeyValuePair<int, ToolboxUpdate> converter in iConverters())
            {
                ToolboxUpdateFile updateFile = new ToolboxUpdateFile();
                updateFile.Version = converter.Key;
                updateFile.Description = sConverterDescription;
                if (iFindUpdateFile(updateFile.Filename) != null)
                    continue;
                updateFile.AddUpdate(converter.Value);
                if (NewInstallation)
                {
                    converter.Value.UpdateState = UpdateState.eCompleted;
                    updateFile.UpdateState = UpdateState.eCompleted;
                }
                if (!updateFile.Save(this))
                    return false;
                AddUpdatesFile(updateFile);
            }
            iUpdatesLoaded = true;
            return true;
        }

        /// <summary>
        /// Processes, in version order, each package with steps waiting, including the packages
        /// the converters add on the way. Stops between packages when the worker is cancelled.
        /// False when a package had errors; the worker then gets a message saying so.
        /// </summary>
        public bool ProcessUpdates(BackgroundWorker worker)
        {
            bool bRet = true;
            List<ToolboxUpdateFile> processed = new List<ToolboxUpdateFile>();
            while (worker == null || !worker.CancellationPending)
            {
                ToolboxUpdateFile next = null;
                foreach (ToolboxUpdateFile file in iUpdateFiles)
                {
                    if (!processed.Contains(file) && file.HasUpdatesToComplete())
                    {
                        next = file;
                        break;
                    }
                }
                if (next == null)
                    break;
                processed.Add(next);
                CurrentUpdateFile = next;
                if (worker != null)
                    worker.ReportProgress(0, next);
                LogError("Processing " + next.Filename);
                if (!next.Process(worker, this))
                {
                    LogError("Errors processing " + next.Filename);
                    bRet = false;
                }
            }
            CurrentUpdateFile = null;
            LogError("Update finished");
            if (!bRet && worker != null)
                worker.ReportProgress(0, "Some updates did not complete, see " + LogFilename);
            return bRet;
        }

        /// <summary>
        /// Adds a package in version order; one of the same name is replaced.
        /// </summary>
        public void AddUpdatesFile(ToolboxUpdateFile updateFile)
        {
            // Send runs the adding on the manager's thread (at once when already there)
            if (iContext != null)
                iContext.Send(delegate { iAddUpdatesFile(updateFile); }, null);
            else
                iAddUpdatesFile(updateFile);
        }

        private void iAddUpdatesFile(ToolboxUpdateFile updateFile)
        {
            ToolboxUpdateFile existing = iFindUpdateFile(updateFile.Filename);
            if (existing != null)
            {
                iUpdateFiles[iUpdateFiles.IndexOf(existing)] = updateFile;
                return;
            }
            int index = iUpdateFiles.Count;
            while (index > 0 && iUpdateFiles[index - 1].CompareTo(updateFile) > 0)
                index--;
            iUpdateFiles.Insert(index, updateFile);
        }

        private ToolboxUpdateFile iFindUpdateFile(string sFilename)
        {
            foreach (ToolboxUpdateFile file in iUpdateFiles)
            {
                if (String.Compare(file.Filename, sFilename, true) == 0)
                    return file;
            }
            return null;
        }

        /// <summary>
        /// Reads a package (gzip-compressed when the name ends in .gz); null when it cannot be read.
        /// </summary>
        public static ToolboxUpdateFile sLoadUpdateFile(string sFilename)
        {
            try
            {
                using (Stream stream = new FileStream(sFilename, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    IFormatter formatter = new BinaryFormatter();
                    if (sFilename.EndsWith(".gz", StringComparison.OrdinalIgnoreCase))
                    {
                        using (GZipStream gz = new GZipStream(stream, CompressionMode.Decompress))
                            return (ToolboxUpdateFile)formatter.Deserialize(gz);
                    }
                    return (ToolboxUpdateFile)formatter.Deserialize(stream);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The document manager the steps open part files with; null when it is refused.
        /// </summary>
        public ISwDMApplication getupdateDocManager()
        {
            if (iDocManager == null)
                iDocManager = new SwDMClassFactoryClass().GetApplication(SwVersion.SwDocumentManagerLicenseKey());
            return iDocManager;
        }

        /// <summary>
        /// Checks a vaulted file out before it is changed; true for a file in no vault.
        /// </summary>
        public bool CheckOutFile(string sFilename)
        {
            if (PdmUtils == null || !PdmUtils.IsFileInVault(sFilename))
                return true;
            List<string> files = new List<string>();
            files.Add(sFilename);
            ErrorEnums eError = ErrorEnums.eOk;
            if (!PdmUtils.CheckOutFileList(ref files, ref eError))
            {
                LogError("Failed to check out " + sFilename + ", " + eError.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks a changed vaulted file back in; true for a file in no vault.
        /// </summary>
        public bool CheckInFile(string sFilename)
        {
            if (PdmUtils == null || !PdmUtils.IsFileInVault(sFilename))
                return true;
            ErrorEnums eError = ErrorEnums.eOk;
            if (!PdmUtils.CheckInFile(sFilename, true, 0, false, null, ref eError))
            {
                LogError("Failed to check in " + sFilename + ", " + eError.ToString());
                return false;
            }
            return true;
        }

        public bool CheckoutUpateLogFile()
        {
            return CheckOutFile(LogFilename);
        }

        public bool CheckInUpateLogFile()
        {
            return CheckInFile(LogFilename);
        }

        /// <summary>
        /// Appends a dated line to the update log.
        /// </summary>
        public void LogError(string sMessage)
        {
            try
            {
                if (!Directory.Exists(ToolboxUpdateFolder))
                    Directory.CreateDirectory(ToolboxUpdateFolder);
                File.AppendAllText(LogFilename, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + sMessage + Environment.NewLine);
            }
            catch (Exception)
            {
                // the update goes on without a log
            }
        }

        /// <summary>
        /// Whether a protected standard is installed, i.e. has its folder in the toolbox.
        /// </summary>
        public bool InstallStandard(string sStandardName)
        {
            return Directory.Exists(ToolboxFolder + "browser\\" + sStandardName);
        }

        /// <summary>
        /// The media zip of a standard: its name in lower case, blanks as '_' ("ANSI Inch" gives
        /// "ansi_inch.zip").
        /// </summary>
        public string GetZipFileForStandard(string sStandardName)
        {
            if (String.IsNullOrEmpty(sStandardName))
                return string.Empty;
            return sStandardName.Trim().ToLower().Replace(' ', '_') + ".zip";
        }
    }
}

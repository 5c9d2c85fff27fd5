/*
 * Holds a numbered batch of toolbox updates, runs them in order, and saves the whole batch with
 * BinaryFormatter to a file in the manager's update folder so progress survives between runs.
 * Process recounts the work, checks the batch file out of PDM if it is vaulted, and runs each
 * update not yet completed, saving along the way. It then sets the batch state from the updates'
 * states before a final save and check-in. A UI follows progress through PropertyChanged on
 * UpdateCount and UpdateItem, which updates such as the zip extractor also advance through
 * IncrementUpdateItem.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.IO.Compression;

namespace ralrovik
{
    [Serializable()]
    public class ToolboxUpdateFile : System.ComponentModel.INotifyPropertyChanged,
        System.IComparable<ToolboxUpdateFile>
    {
        private string iDescription;
        private string iFileError;
        private int iVersion;
        /// <summary>
        /// The progress counters and the PropertyChanged event are not serialized, so a loaded
        /// batch starts with them at zero and with no handlers. Process recomputes iUpdateCount.
        /// </summary>
        [NonSerialized]
        private int iUpdateCount;
        [NonSerialized]
        private int iProcessingItem;
        /// <summary>
        /// The update list is serialized along with each update's own state, which lets a reloaded
        /// batch skip updates already completed.
        /// </summary>
        private ObservableCollection<ToolboxUpdate> iUpdateList;
        private UpdateState iUpdateState;
        
        /// <summary>
        /// Writes this object to ToolboxUpdateFolder plus Filename, gzip-compressed when the name
        /// ends in .tbox.gz. An existing file is truncated; otherwise a new one is created. A
        /// failure is logged, stored in iFileError for ErrorString and returned as false instead of
        /// thrown.
        /// </summary>
        public bool Save(ToolboxUpdateManager updateManager)
        {
            System.GC.Collect();
            string file = updateManager.ToolboxUpdateFolder + this.Filename;
            try
            {
                if (file.EndsWith(".tbox.gz"))
                {
                    FileMode mode = (File.Exists(file)) ? FileMode.Truncate : FileMode.CreateNew;
                    using (Stream stream = new FileStream(file, mode, FileAccess.Write, FileShare.None))
                    {
                        using (GZipStream cs = new GZipStream(stream, CompressionMode.Compress))
                        {
                            IFormatter formatter = new BinaryFormatter();
                            formatter.Serialize(cs, this);
                            cs.Close();
                            stream.Close();
                        }
                    }
                }
                else
                {
                    FileMode mode = (File.Exists(file)) ? FileMode.Truncate : FileMode.CreateNew;
                    using (Stream stream = new FileStream(file, mode, FileAccess.Write, FileShare.None))
                    {
                        IFormatter formatter = new BinaryFormatter();
                        formatter.Serialize(stream, this);
                        stream.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                updateManager.LogError("Exception caught saving " + file + ", " + ex.Message);
                iFileError = "Exception saving '" + file + "': " + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// False as soon as any update in the list cannot proceed on error; true for a null or
        /// empty list.
        /// </summary>
        public bool CanProceedOnError
        {
            get
            {
                if (this.iUpdateList != null)
                {
                    foreach (ToolboxUpdate update in this.iUpdateList)
                    {
                        if (!update.CanProceedOnError)
                            return false;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// Versions from 1900 up use the compressed form. Version 1950 with description "fix" gives
        /// "1950_fix.tbox.gz", while 1800 gives "1800_fix.tbox". Save chooses compression from this
        /// suffix.
        /// </summary>
        public string Filename
        {
            get
            {
                if (this.iVersion >= 1900)
                    return this.iVersion.ToString() + "_" + this.iDescription + ".tbox.gz";
                else
                    return this.iVersion.ToString() + "_" + this.iDescription + ".tbox";
            }
        }
        /// <summary>
        /// The running total adds the new update's UpdateCount; Process recomputes it from scratch
        /// before running.
        /// </summary>
        public void AddUpdate(ToolboxUpdate updateToAdd)
        {
            if (this.iUpdateList == null)
                this.iUpdateList = new ObservableCollection<ToolboxUpdate>();
            iUpdateList.Add(updateToAdd);
            this.iUpdateCount += updateToAdd.UpdateCount;
            OnPropertyChanged("Updates");
            OnPropertyChanged("UpdateCount");
        }

        
        
        /// <summary>
        /// Returns false for a null list without changing state, and returns true at once for a
        /// batch already completed, without saving.
        /// </summary>
        public bool Process(System.ComponentModel.BackgroundWorker threadIn, ToolboxUpdateManager updateManager)
        {
            this.iProcessingItem = 0;
            OnPropertyChanged("UpdateItem");
            if (this.iUpdateList == null)
                return false;
            if (this.UpdateState == ralrovik.UpdateState.eCompleted)
                return true;
            this.iUpdateCount = 0;
            foreach (ToolboxUpdate update in this.iUpdateList)
                this.iUpdateCount += update.UpdateCount;
            OnPropertyChanged("UpdateCount");
            bool bRet = true;
            this.UpdateState = ralrovik.UpdateState.eProcessing;
            // The batch file is checked out only if it is already in the vault; a batch not yet
            // vaulted is added after processing.
            if (updateManager.PdmUtils != null
                && updateManager.PdmUtils.IsValid() && updateManager.PdmUtils.IsFileInVault(updateManager.ToolboxUpdateFolder + this.Filename))
                updateManager.CheckOutFile(updateManager.ToolboxUpdateFolder + this.Filename);
            for (int ii = 0; ii < this.iUpdateList.Count; ii++)
            {
                
                ToolboxUpdate update = this.iUpdateList[ii];
                this.iProcessingItem++;
                OnPropertyChanged("UpdateItem");
                // Completed updates still advance UpdateItem but are not run again. A failure sets
                // the result to false, and it stops the loop only if that update cannot proceed on
                // error.
                if (update.UpdateState != ralrovik.UpdateState.eCompleted)
                {
                    if (!update.Process(updateManager))
                    {
                        bRet = false;
                        if (!update.CanProceedOnError)
                            break;
                    }
                    if (ii % 2 == 0)
                    {
                        System.GC.Collect();
                    }
                    // GC runs after each update at an even index. Saves happen at indices that are
                    // multiples of 100 and at the last index, and only for updates that ran; with
                    // 250 updates, that is at 0, 100, 200 and 249.
                    if (ii % 100 == 0 || ii == (iUpdateList.Count - 1))
                        if (!Save(updateManager))
                            updateManager.LogError("Failed to save " + update.ToString());

                }
            }

            // Walking backwards lets completed updates flagged DeleteWhenCompleted be removed
            // without disturbing indices still to visit. An error state always overrides a
            // warning, and a warning never replaces an error, so any error in the list leaves the
            // batch in eEncounteredError.
            for (int ii = (this.iUpdateList.Count - 1); ii >= 0; ii--)
            {
                ToolboxUpdate update = this.iUpdateList[ii];
                if (update.UpdateState == ralrovik.UpdateState.eCompletedWithWarning)
                {
                    if (this.UpdateState != ralrovik.UpdateState.eEncounteredError)
                        this.UpdateState = update.UpdateState;
                }
                else if (update.UpdateState == ralrovik.UpdateState.eEncounteredError)
                {
                    this.UpdateState = update.UpdateState;
                }
                if (update.UpdateState == ralrovik.UpdateState.eCompleted && update.DeleteWhenCompleted)
                    this.iUpdateList.Remove(update);
            }
            // With no errors or warnings the state is still eProcessing at this point, and it
            // becomes eCompleted.
            if (this.UpdateState == ralrovik.UpdateState.eProcessing)
                this.UpdateState = ralrovik.UpdateState.eCompleted;
            if (!Save(updateManager))
                updateManager.LogError("Failed to save " + this.ToString());
            if (updateManager.PdmUtils != null && updateManager.PdmUtils.IsValid())
            {
                if (!updateManager.PdmUtils.IsFileInVault(updateManager.ToolboxUpdateFolder + this.Filename))
                    updateManager.PdmUtils.AddAFile(updateManager.ToolboxUpdateFolder + this.Filename);
                updateManager.CheckInFile(updateManager.ToolboxUpdateFolder + this.Filename);
            }
            return bRet;
        }

        /// <summary>
        /// Lists the ToolboxUpdate subclasses in the executing assembly and then in the entry
        /// assembly, returning null if neither has any.
        /// </summary>
        public List<Type> UpdateTypes
        {
            get
            {
                List<Type> lst = null;
                for (int kk = 0; kk < 2; kk++)
                {
                    Type[] allTypes = null;
                    if (kk == 0)
                        allTypes = Assembly.GetExecutingAssembly().GetTypes();
                    else
                        allTypes = Assembly.GetEntryAssembly().GetTypes();
                    if (allTypes != null)
                    {
                        foreach (Type type in allTypes)
                        {
                            if (type.IsSubclassOf(typeof(ToolboxUpdate)))
                            {
                                if (lst == null)
                                    lst = new List<Type>();
                                lst.Add(type);
                            }
                        }
                    }
                }
                return lst;
            }
        }
        /// <summary>
        /// The setter raises PropertyChanged only when the value actually changes.
        /// </summary>
        public UpdateState UpdateState
        {
            get
            {
                return this.iUpdateState;
            }
            set
            {
                if (value != this.iUpdateState)
                {
                    this.iUpdateState = value;
                    OnPropertyChanged("UpdateState");
                }


            }
        }

        public ObservableCollection<ToolboxUpdate> Updates
        {
            get
            {
                return iUpdateList;
            }
        }
        public int Version
        {
            get
            {
                return iVersion;
            }
            set
            {
                iVersion = value;
            }
        }
        public string Description
        {
            get
            {
                return iDescription;
            }
            set
            {
                iDescription = value;
            }
        }
        /// <summary>
        /// Starts with any save error, then adds one line per update in error ("Error: " plus
        /// Status) or with a warning ("Warning: " plus Status). Other states add nothing, so a
        /// clean batch gives an empty string.
        /// </summary>
        public string ErrorString
        {
            get
            {
                string str1 = string.Empty;
                str1 += this.iFileError;
                if (!String.IsNullOrEmpty(str1))
                    str1 += "\n";
                if (this.iUpdateList != null)
                {
                    foreach (ToolboxUpdate update in this.iUpdateList)
                    {
                        string str2 = null;
                        if (update.UpdateState == ralrovik.UpdateState.eEncounteredError)
                            str2 = "Error: ";
                        else if (update.UpdateState == ralrovik.UpdateState.eCompletedWithWarning)
                            str2 = "Warning: ";
                        else
                            continue;
                        str2 += update.Status;
                        if (!String.IsNullOrEmpty(str1))
                            str1 += "\n";
                        str1 += str2;

                    }
                }
                return str1;
            }
        }

        /// <summary>
        /// Only updates still in eWaitingToProcess count; updates that are processing or have
        /// errors do not.
        /// </summary>
        public bool HasUpdatesToComplete()
        {
            if (this.iUpdateList == null)
                return false;
            foreach (ToolboxUpdate update in this.iUpdateList)
            {
                if (update.UpdateState == ralrovik.UpdateState.eWaitingToProcess)
                    return true;

            }
            return false;
        }
        public int UpdateCount
        {
            get
            {
                return iUpdateCount;
            }
            set
            {
                iUpdateCount = value;
                OnPropertyChanged("UpdateCount");
            }

        }
        public int UpdateItem
        {
            get
            {
                return iProcessingItem;
            }

        }
        /// <summary>
        /// Called by updates that handle several items, such as the zip extractor, so UpdateItem
        /// can go beyond the one increment per update made in Process.
        /// </summary>
        public void IncrementUpdateItem()
        {
            this.iProcessingItem++;
            OnPropertyChanged("UpdateItem");
        }
        public bool CanEdit
        {
            get
            {
                return false;
            }
        }
        protected virtual void OnPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));

        }
        /// <summary>
        /// The field: target applies NonSerialized to the event's backing delegate, so
        /// BinaryFormatter does not write its subscribers.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;
        #region IComparable<ToolboxUpdateFile> Members

        /// <summary>
        /// Orders batches by Version ascending, so sorting a list of update files puts lower
        /// versions first.
        /// </summary>
        public int CompareTo(ToolboxUpdateFile other)
        {
            return this.iVersion.CompareTo(other.Version);
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace ralrovik
{
    /// <summary>
    /// Where an update stands. A package (ToolboxUpdateFile) takes the worst state of its updates.
    /// </summary>
    public enum UpdateState
    {
        eWaitingToProcess,
        eProcessing,
        eCompleted,
        eCompletedWithWarning,
        eEncounteredError
    }

    /// <summary>
    /// One step of an update package. A step is binary-serialized with its package, keeps its own
    /// state and messages, and runs only after the steps it depends on have completed.
    /// </summary>
    [Serializable]
    public abstract class ToolboxUpdate : INotifyPropertyChanged
    {
        private string iFilename;
        private UpdateState iUpdateState = UpdateState.eWaitingToProcess;
        private string iStatus = string.Empty;
        private bool iHasWarning;
        private bool iDeleteWhenCompleted;
        private List<ToolboxUpdate> iDependencies;

        protected ToolboxUpdate(string sFilename)
        {
            iFilename = sFilename;
        }

        /// <summary>
        /// Does the work of the step; false means it failed. Messages go through LogError,
        /// LogWarning and LogException.
        /// </summary>
        public abstract bool ProcessUpdate(ToolboxUpdateManager updateManager);

        /// <summary>
        /// Runs the step and records its state: an error when it fails or a step it depends on did
        /// not complete, a warning when it logged one, otherwise completed. The step's messages are
        /// also written to the manager's log.
        /// </summary>
        public bool Process(ToolboxUpdateManager updateManager)
        {
            iStatus = string.Empty;
            iHasWarning = false;
            UpdateState = UpdateState.eProcessing;
            bool bRet = true;
            if (iDependencies != null)
            {
                foreach (ToolboxUpdate dependency in iDependencies)
                {
                    if (dependency.UpdateState != UpdateState.eCompleted && dependency.UpdateState != UpdateState.eCompletedWithWarning)
                    {
                        LogError("Not processed, " + dependency.ToString() + " did not complete");
                        bRet = false;
                    }
                }
            }
            if (bRet)
            {
                try
                {
                    bRet = ProcessUpdate(updateManager);
                }
                catch (Exception ex)
                {
                    LogException(ex, string.Empty);
                    bRet = false;
                }
            }
            if (!String.IsNullOrEmpty(iStatus))
                updateManager.LogError(ToString() + ": " + iStatus);
            if (!bRet)
                UpdateState = UpdateState.eEncounteredError;
            else if (iHasWarning)
                UpdateState = UpdateState.eCompletedWithWarning;
            else
                UpdateState = UpdateState.eCompleted;
            OnPropertyChanged("Status");
            return bRet;
        }

        /// <summary>
        /// This step runs only once the given step has completed.
        /// </summary>
        public void AddDependency(ToolboxUpdate update)
        {
            if (iDependencies == null)
                iDependencies = new List<ToolboxUpdate>();
            iDependencies.Add(update);
        }

        public void LogError(string sMessage)
        {
            if (!String.IsNullOrEmpty(iStatus))
                iStatus += "\n";
            iStatus += sMessage;
        }

        public void LogWarning(string sMessage)
        {
            iHasWarning = true;
            LogError(sMessage);
        }

        public void LogException(Exception ex, string sContext)
        {
            LogError("Exception caught" + sContext + ": " + ex.Message);
        }

        /// <summary>
        /// True when another program holds the file open so that it cannot be written.
        /// </summary>
        public bool IsLocked()
        {
            if (!File.Exists(iFilename))
                return false;
            try
            {
                using (new FileStream(iFilename, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                }
            }
            catch (IOException)
            {
                return true;
            }
            return false;
        }

        public override string ToString()
        {
            return GetType().Name + " " + iFilename;
        }

        public string Filename
        {
            get { return iFilename; }
        }

        public UpdateState UpdateState
        {
            get { return iUpdateState; }
            set
            {
                if (value != iUpdateState)
                {
                    iUpdateState = value;
                    OnPropertyChanged("UpdateState");
                }
            }
        }

        /// <summary>
        /// The messages of the last run, one a line.
        /// </summary>
        public string Status
        {
            get { return iStatus; }
        }

        /// <summary>
        /// The number of work items, for progress.
        /// </summary>
        public virtual int UpdateCount
        {
            get { return 1; }
        }

        /// <summary>
        /// Whether the rest of the package may run after this step failed.
        /// </summary>
        public virtual bool CanProceedOnError
        {
            get { return true; }
        }

        /// <summary>
        /// A completed step with this set is dropped from its package.
        /// </summary>
        public bool DeleteWhenCompleted
        {
            get { return iDeleteWhenCompleted; }
            set { iDeleteWhenCompleted = value; }
        }

        protected virtual void OnPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
    }
}

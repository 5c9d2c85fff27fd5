using System;
using System.ComponentModel;
using EdmLib;

namespace sldtoolboxdata
{
    /// <summary>
    /// Reports each step of a vault check-in to the background worker running it.
    /// </summary>
    public class EdmUnlockCallback : IEdmUnlockOpCallback
    {
        private BackgroundWorker iWorker;

        public EdmUnlockCallback(BackgroundWorker worker)
        {
            iWorker = worker;
        }

        public void ProgressStep(string sMessage)
        {
            if (iWorker != null && iWorker.WorkerReportsProgress)
            {
                iWorker.ReportProgress(0, sMessage);
            }
        }
    }
}

using System.IO;

namespace SWAutoDrawingDataClasses
{
    /// <summary>
    /// The states of a drawing task. The worker and the task list name some states differently;
    /// those names are the same value.
    /// </summary>
    public enum TaskItemStatus
    {
        /// <summary>Waiting in the list for the worker.</summary>
        NotSubmitted,
        Pending = NotSubmitted,
        /// <summary>Handed to the worker, which is making the drawing.</summary>
        Queued,
        Finished,
        Success = Finished,
        Error,
        /// <summary>Asked to stop; the worker stops at its next check.</summary>
        Canceling,
        Cancelling = Canceling,
        Cancelled,
        Cancel = Cancelled
    }

    public enum TaskCmd_e
    {
        TASK_CANCELED
    }

    /// <summary>The model a task draws and the drawing it makes.</summary>
    public class TaskItem
    {
        public string InputFilePath { get; set; }
        public string OutputFilePath { get; set; }
        /// <summary>The drawing's file name without extension.</summary>
        public string OutputFileName { get; set; }
    }

    /// <summary>
    /// One drawing to generate, as listed in the task pane: its files, status, progress (percent)
    /// and the first error met.
    /// </summary>
    public class AutoTask : PropertyChangedNotifierBase
    {
        private TaskItemStatus taskStatus = TaskItemStatus.NotSubmitted;
        private string taskErrorDetails;
        private int progress;

        public TaskItem _TaskItem = new TaskItem();

        public TaskItem TaskItem => _TaskItem;

        public TaskItemStatus TaskStatus
        {
            get { return taskStatus; }
            set { taskStatus = value; OnPropertyChanged("TaskStatus"); }
        }

        public string TaskErrorDetails
        {
            get { return taskErrorDetails; }
            set { taskErrorDetails = value; OnPropertyChanged("TaskErrorDetails"); }
        }

        public int Progress
        {
            get { return progress; }
            private set { progress = value; OnPropertyChanged("Progress"); }
        }

        public void MarkStarted()
        {
            Progress = 0;
            TaskStatus = TaskItemStatus.Queued;
        }

        public void MarkFailed() => TaskStatus = TaskItemStatus.Error;

        public void MarkCompleted()
        {
            Progress = 100;
            TaskStatus = TaskItemStatus.Finished;
        }

        public void MarkStatusProgress(int percent) => Progress = percent;

        public void MarkStatusProgress(TaskCmd_e command)
        {
            if (command == TaskCmd_e.TASK_CANCELED)
                TaskStatus = TaskItemStatus.Cancelled;
        }

        /// <summary>Asks the worker to stop this task at its next check.</summary>
        public void CancelCurrentTask() => TaskStatus = TaskItemStatus.Canceling;

        /// <summary>Opens the generated drawing in the user's session.</summary>
        public void OpenGeneratedFile()
        {
            if (File.Exists(TaskItem.OutputFilePath))
                SolidWorksUtilFuncs.openDoc(SolidWorksUtilFuncs.swParentApp, TaskItem.OutputFilePath);
        }

        public void ViewFailureDetails() => SolidWorksUtilFuncs.showErrorMessage(TaskErrorDetails);
    }
}

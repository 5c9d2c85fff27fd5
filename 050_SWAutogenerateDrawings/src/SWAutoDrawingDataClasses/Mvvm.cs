/*
 * Provides the binding plumbing for the task pane. PropertyChangedNotifierBase lets subclasses
 * announce a changed property by name. RelayCommand wraps an action and an optional predicate as
 * an ICommand.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace SWAutoDrawingDataClasses
{
    /// <summary>Raises PropertyChanged for the task pane's bindings.</summary>
    public class PropertyChangedNotifierBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>A button command that runs an action on the item it is given.</summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Func<object, bool> canExecute;

        public RelayCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// A null predicate means the command can always run.
        /// </summary>
        public bool CanExecute(object parameter) => canExecute == null || canExecute(parameter);

        public void Execute(object parameter) => execute(parameter);
    }
}

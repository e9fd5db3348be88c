/*
 * Lets WPF bind a button to two view-model delegates. CanExecute calls the predicate, and
 * re-checks are driven by CommandManager rather than by the command itself.
 */
using System;
using System.Windows.Input;

namespace Quavanor.RightNow.Freedom.CtiLib.Common
{
    /// <summary>
    /// Command built from the execute and can-execute delegates of a view model.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;

        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers go straight to CommandManager.RequerySuggested, so WPF re-queries
            // CanExecute whenever it suggests a requery.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // A null predicate means the command can always execute.
            return canExecute == null || canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            // Runs the delegate without consulting canExecute itself.
            execute(parameter);
        }
    }
}

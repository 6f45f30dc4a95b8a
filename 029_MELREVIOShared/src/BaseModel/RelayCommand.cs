/*
 * Adapts delegates to WPF's ICommand. Execute forwards its parameter to the stored action, and
 * CanExecute asks the optional predicate. Re-checking of CanExecute is driven by WPF's
 * CommandManager, not raised by this class.
 */
using System;
using System.Windows.Input;

namespace MELREVIO.Shared.BaseModel
{
    public class RelayCommand : ICommand
    {
        #region Fields

        readonly Action<object> _execute;
        readonly Predicate<object> _canExecute;

        #endregion // Fields

        #region Constructors

        public RelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        /// <summary>
        /// Creates a new command.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        /// <param name="canExecute">The execution status logic.</param>
        public RelayCommand(Action<object> execute, Predicate<object> canExecute)
        {
            // Rejecting a null action here means Execute never has to check it.
            if (execute == null)
                throw new ArgumentNullException("execute");

            this._execute = execute;
            this._canExecute = canExecute;
        }
        #endregion // Constructors

        #region ICommand Members

        public void Execute(object parameter)
        {
            this._execute(parameter);
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled.
            if (this._canExecute == null)
                return true;
            return this._canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            // Handlers go onto the static CommandManager.RequerySuggested event, which WPF raises
            // on input and focus changes; CommandManager.InvalidateRequerySuggested forces a
            // re-check.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        #endregion // ICommand Members


    }
}

/*
 * Wraps ExportingModel.Export as a command that is always executable and passes the command
 * parameter straight through to it.
 */
using System;
using System.Windows.Input;

namespace Reception.ViewModel
{
    public class ExportCommand : ICommand
    {
        private readonly ExportingModel model;

        public ExportCommand(ExportingModel model)
        {
            this.model = model;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            this.model.Export(parameter);
        }
    }
}

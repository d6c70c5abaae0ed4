using System;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModel
{
    /// <summary>
    /// Command that runs an action and can always execute; the action either ignores the command
    /// parameter or takes it.
    /// </summary>
    public class SimpleDelegateCommand : ICommand
    {
        private readonly Action<object> execute;

        public SimpleDelegateCommand(Action execute)
        {
            this.execute = parameter => execute();
        }

        public SimpleDelegateCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}

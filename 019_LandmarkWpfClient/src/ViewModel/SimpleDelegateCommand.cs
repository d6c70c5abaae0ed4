using System;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModel
{
    /// <summary>
    /// Command that runs an action and can always execute; the command parameter is ignored.
    /// </summary>
    public class SimpleDelegateCommand : ICommand
    {
        private readonly Action execute;

        public SimpleDelegateCommand(Action execute)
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
            execute();
        }
    }
}

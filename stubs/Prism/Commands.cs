// Stand-in for Prism 4's DelegateCommand (Microsoft.Practices.Prism.Commands), which is not
// served here: an ICommand that runs the given action, asks the optional predicate in
// CanExecute, and tells bound controls to ask again through RaiseCanExecuteChanged.
using System;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    public class DelegateCommand : ICommand
    {
        private readonly Action executeMethod;
        private readonly Func<bool> canExecuteMethod;

        public DelegateCommand(Action executeMethod) : this(executeMethod, null) { }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
        {
            this.executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            this.canExecuteMethod = canExecuteMethod;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute() => canExecuteMethod == null || canExecuteMethod();

        public void Execute() => executeMethod();

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        bool ICommand.CanExecute(object parameter) => CanExecute();

        void ICommand.Execute(object parameter) => Execute();
    }
}

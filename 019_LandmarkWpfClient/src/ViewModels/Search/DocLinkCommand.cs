/*
 * Wraps an Action<long> and an optional Func<bool> as a WPF ICommand. The command parameter is
 * converted to a long and stored before the action runs. CanExecuteChanged subscribers always go
 * into a stored handler list, and also onto CommandManager.RequerySuggested unless automatic
 * requery is disabled. Toggling IsAutomaticRequeryDisabled moves the stored handlers on or off
 * that event, and RaiseCanExecuteChanged invokes the stored list directly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Landmark.Wpf.Client.ViewModel;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    /// <summary>
    /// Runs an action with a long argument, the ICommand parameter. CanExecuteChanged
    /// handlers are kept through weak references, and while automatic requery is on they are also
    /// attached to CommandManager.RequerySuggested.
    /// </summary>
    public class DocLinkCommand : ICommand
    {
        /// <summary>
        /// Set from the ICommand parameter (0 when there is none); Execute passes it on.
        /// </summary>
        private long ID;
        /// <summary>
        /// Starts null and is passed by ref when a handler is added, so the helper may create the
        /// list on the first subscription.
        /// </summary>
        private List<WeakReference> _canExecuteChangedHandlers;

        public DocLinkCommand(Action<long> executeMethod) : this(executeMethod, null, false) { }
        public DocLinkCommand(Action<long> executeMethod, Func<bool> canExecuteMethod) : this(executeMethod, canExecuteMethod, false) { }

        readonly Action<long> _executeMethod = null;
        readonly Func<bool> _canExecuteMethod = null;
        private bool _isAutomaticRequeryDisabled = false;

        /// <summary>
        /// Only executeMethod is required; a null canExecuteMethod makes CanExecute return true.
        /// </summary>
        public DocLinkCommand(Action<long> executeMethod, Func<bool> canExecuteMethod, bool isAutomaticRequeryDisabled)
        {
            if (executeMethod == null)
            {
                throw new ArgumentNullException("executeMethod");
            }
            _executeMethod = executeMethod;
            _canExecuteMethod = canExecuteMethod;
            _isAutomaticRequeryDisabled = isAutomaticRequeryDisabled;
        }


        public bool CanExecute()
        {
            if (_canExecuteMethod != null)
            {
                return _canExecuteMethod();
            }

            return true;
        }

        /// <summary>
        /// Uses whatever ID the last ICommand.Execute stored, so a direct call before any bound
        /// execution passes 0.
        /// </summary>
        public void Execute()
        {
            if (_executeMethod != null)
            {
                _executeMethod(ID);
            }
        }

 
        public bool IsAutomaticRequeryDisabled
        {
            get
            {
                return _isAutomaticRequeryDisabled;
            }
            // Acts only on a real change: turning it on detaches the stored handlers from
            // RequerySuggested, and turning it off reattaches them, so handlers added while it was
            // on still join requery later.
            set
            {
                if (_isAutomaticRequeryDisabled != value)
                {
                    if (value)
                    {
                        CommandManagerHelper.RemoveHandlersFromRequerySuggested(_canExecuteChangedHandlers);
                    }
                    else
                    {
                        CommandManagerHelper.AddHandlersToRequerySuggested(_canExecuteChangedHandlers);
                    }
                    _isAutomaticRequeryDisabled = value;
                }
            }
        }

 
        public void RaiseCanExecuteChanged()
        {
            OnCanExecuteChanged();
        }

 
        protected virtual void OnCanExecuteChanged()
        {
            CommandManagerHelper.CallWeakReferenceHandlers(_canExecuteChangedHandlers);
        }

 
        public event EventHandler CanExecuteChanged
        {
            // The handler goes into the stored list even while requery is off, which is what lets
            // the property setter attach it later.
            add
            {
                if (!_isAutomaticRequeryDisabled)
                {
                    CommandManager.RequerySuggested += value;
                }
                CommandManagerHelper.AddWeakReferenceHandler(ref _canExecuteChangedHandlers, value);
            }
            remove
            {
                if (!_isAutomaticRequeryDisabled)
                {
                    CommandManager.RequerySuggested -= value;
                }
                CommandManagerHelper.RemoveWeakReferenceHandler(_canExecuteChangedHandlers, value);
            }
        }

        /// <summary>
        /// The command parameter is ignored here; only the Func&lt;bool&gt; decides.
        /// </summary>
        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute();
        }

        /// <summary>
        /// Convert.ToInt64 turns a null parameter into 0 and parses numeric strings, e.g. "42"
        /// gives 42; a non-numeric string throws FormatException before the action runs.
        /// </summary>
        void ICommand.Execute(object parameter)
        {
            ID = Convert.ToInt64(parameter);
            Execute();
        }
    }
}

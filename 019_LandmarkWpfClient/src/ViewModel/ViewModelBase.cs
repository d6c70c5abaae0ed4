using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Landmark.Wpf.Client.Services.Container;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;

namespace Landmark.Wpf.Client.ViewModel
{
    /// <summary>
    /// Base of the client's view models: property-change notification (RaisePropertyChanged by
    /// name or by expression, or a property kept in the base by GetPropertyValue/SetPropertyValue),
    /// the message box and dialog services registered by the Bootstrapper, the shared event
    /// aggregator, and the item operations of IViewModelBase, which screens override.
    /// </summary>
    public abstract partial class ViewModelBase : NotificationObject, IViewModelBase
    {
        private readonly Dictionary<string, object> _propertyValues = new Dictionary<string, object>();

        protected readonly IMessageBoxService adr;
        protected readonly IModalDialogService _modalDialogService;

        /// <summary>
        /// Screens pass false when they must not reuse cached lookups.
        /// </summary>
        protected ViewModelBase(bool useCache = true)
        {
            UseCache = useCache;
            adr = SimpleServiceLocator.Instance.Get<IMessageBoxService>();
            _modalDialogService = SimpleServiceLocator.Instance.Get<IModalDialogService>();
        }

        protected bool UseCache { get; }

        protected IEventAggregator EventAggregator => ServiceContainer.Instance.GetService<IEventAggregator>();

        protected T GetEvent<T>() where T : EventBase, new() => EventAggregator.GetEvent<T>();

        /// <summary>
        /// Value stored under the property's name, or default(T) before the first set.
        /// </summary>
        protected T GetPropertyValue<T>([CallerMemberName] string propertyName = null)
        {
            object value;
            return _propertyValues.TryGetValue(propertyName, out value) ? (T)value : default(T);
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged when it differs from the stored one.
        /// </summary>
        protected void SetPropertyValue<T>(T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(GetPropertyValue<T>(propertyName), value))
                return;
            _propertyValues[propertyName] = value;
            RaisePropertyChanged(propertyName);
        }

        public virtual void ExecuteCommand(Action command)
        {
            command();
        }

        public virtual void SetParameter(string name, object value)
        {
        }

        public virtual void AddNewItem()
        {
        }

        public virtual void DeleteCurrentItem()
        {
        }

        public virtual void SaveCurrentItem(bool save = true)
        {
        }
    }
}

using System;
using Microsoft.Practices.Prism.ViewModel;

namespace Landmark.Wpf.Client.ViewModel
{
    /// <summary>
    /// Base of the client's view models: property-change notification (RaisePropertyChanged by
    /// name or by expression) and the item operations of IViewModelBase, which screens override.
    /// </summary>
    public abstract class ViewModelBase : NotificationObject, IViewModelBase
    {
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

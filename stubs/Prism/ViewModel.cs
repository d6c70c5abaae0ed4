// Stand-in for Prism 4's NotificationObject (Microsoft.Practices.Prism.ViewModel), which is not
// served here: INotifyPropertyChanged with RaisePropertyChanged by name, by several names, and
// by a property expression such as () => Reconciled.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Microsoft.Practices.Prism.ViewModel
{
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaisePropertyChanged(params string[] propertyNames)
        {
            if (propertyNames == null) throw new ArgumentNullException(nameof(propertyNames));
            foreach (var name in propertyNames) RaisePropertyChanged(name);
        }

        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression) =>
            RaisePropertyChanged(PropertySupport.ExtractPropertyName(propertyExpression));
    }
}

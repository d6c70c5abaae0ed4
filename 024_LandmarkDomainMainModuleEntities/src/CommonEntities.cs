/*
 * Provides two entity base types. The first keeps property values in a dictionary keyed by the
 * calling member's name. Each change is also announced for properties marked as dependent by
 * NotifiesOn attributes, and WPF commands can optionally be asked to re-check whether they can
 * run. The second is a data-contract type that raises value-change events to subscribers, reads
 * and writes properties by name through reflection, and hands out identifiers, with temporary ones
 * for unsaved instances. Its name-based accessors catch every failure and return an empty string
 * or do nothing.
 */
namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.Serialization;
    using Microsoft.Practices.Prism.ViewModel;
    using System.Windows.Input;
    using System.Linq.Expressions;
    /// <summary>
    /// Use NotifiesOnAttribute to mark a "dependent" property which
    /// should raise notifications for other named "independent" properties.
    /// 
    /// Example:
    /// 
    ///    class Foo {
    ///      public int A { get; set; }
    ///      public int B { get; set; }
    ///      public int A_plus_B { 
    ///        [NotifiesOn("A")]
    ///        [NotifiesOn("B")]
    ///        get { return A + B; }
    ///      }
    ///    }
    ///    
    /// If setting `A` or `B` then the `PropertyChanged` event will be raised
    /// with the `PropertyName` set to `A_plus_B`
    /// </summary>
    public class LandmarkNotificationObject : NotificationObject
    {
        /// <summary>
        /// When true, every string-based RaisePropertyChanged call also makes the WPF
        /// CommandManager re-check each command's CanExecute; the default false skips this.
        /// </summary>
        private readonly bool _canExecute;

        public LandmarkNotificationObject(bool canExecute = false)
        {
            _canExecute = canExecute;
        }

        /// <summary>
        /// Holds values for properties that use GetPropertyValue and SetPropertyValue, keyed by
        /// property name; a name missing here reads as default(T).
        /// </summary>
        internal readonly Dictionary<string, object> _propertyBackingDictionary = new Dictionary<string, object>();

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so a getter can call this with no
        /// arguments; a stored value of another type makes the cast throw InvalidCastException.
        /// </summary>
        protected T GetPropertyValue<T>(
            [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            object value;
            if (_propertyBackingDictionary.TryGetValue(propertyName, out value))
            {
                return (T)value;
            }
            return default(T);
        }

        protected bool SetPropertyValue<T>(T newValue,
            [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            // Compares against the current value, which is default(T) when unset, so assigning 0
            // to a never-set int property stores nothing, raises no event and returns false.
            if (Equals(newValue, GetPropertyValue<T>(propertyName)))
            {
                return false;
            }

            _propertyBackingDictionary[propertyName] = newValue;
            // Goes through the override below, so dependent properties and the command re-check
            // are notified as well.
            RaisePropertyChanged(propertyName);
            return true;
        }

        private ILookup<string, string> _dependentLookup;

        /// Return a lookup of independent properties to dependent properties
        /// using reflection. We cache the result.
        /// The structure is `independent` -> [`dependent`, `dependent`, ...]
        private ILookup<string, string> DependentLookup
        {
            get
            {
                // Built once per instance, on the first notification; for the Foo example the
                // lookup maps A to [A_plus_B] and B to [A_plus_B].
                return _dependentLookup ?? (_dependentLookup = GetType().GetProperties()
                    .Select(p => new
                    {
                        p,
                        attrs = p.GetCustomAttributes(typeof(NotifiesOnAttribute), false)
                    })
                    .SelectMany(c => c.attrs.Cast<NotifiesOnAttribute>(), (c, a) => new
                    {
                        dependent = c.p.Name,
                        independent = a.Name
                    })
                    .ToLookup(i => i.independent, d => d.dependent));
            }
        }

        /// Raises the PropertyChanged event
        /// automatically raises the PropertyChanged event for
        /// any properties that are marked with a `NotifiesOn` attribute
        /// whose dependent property is passed in the argument
        protected override void RaisePropertyChanged(
            [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            base.RaisePropertyChanged(propertyName);
            // A name with no dependents gives an empty sequence. Only one level is followed,
            // because dependents are raised through the base method, so a property depending on
            // A_plus_B is not notified when A changes.
            foreach (var s in DependentLookup[propertyName])
            {
                base.RaisePropertyChanged(s);
            }

            if (_canExecute)
            {
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// Resolves the name from a lambda such as () =&gt; Title and notifies only that property,
        /// skipping the dependents and command re-check that the string overload adds.
        /// </summary>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            var propertyName = PropertySupport.ExtractPropertyName<T>(propertyExpression);
            base.RaisePropertyChanged(propertyName);

        }
    }

    /// <summary>
    /// IsReference = true makes the serializer keep object identity, so shared or cyclic references
    /// survive a round trip.
    /// </summary>
    [DataContract(IsReference = true)]
    public class Publisher
    {
        private int _mytempid;
        /// <summary>
        /// Static, so one counter is shared by every instance and temporary ids come out as 1, 2, 3
        /// in the order that unsaved instances first ask for one.
        /// </summary>
        private static int _myid;
        private bool _dirty;
        public delegate void ValueChangedHandler(Publisher item, string propertyName, object oldValue, object newValue);

        // Define the event publishers can raise
        public event ValueChangedHandler ValueChanged;

        // Raise the event,        
        internal void PublishChanged(string propertyName, object oldValue, object newValue)
        {
            if (ValueChanged != null)
                ValueChanged(this, propertyName, oldValue, newValue);
        }

        /// <summary>
        /// Returns the property's value as text, or an empty string when the property is missing,
        /// indexed or null, or when reading it throws.
        /// </summary>
        public string GetPropByName(string name)
        {
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null)
                    return string.Empty;

                ParameterInfo[] indexParameters = prop.GetIndexParameters();
                if (indexParameters != null && indexParameters.Count() > 0)
                    return string.Empty;

                Object value = prop.GetValue(this, null);
                if (value == null)
                    return string.Empty;
                return value.ToString();
            }
            catch
            {
                return string.Empty;
            }

        }
        /// <summary>
        /// Same lookup as GetPropByName, but the value is cast to DateTime and formatted as
        /// month/day/year with 24-hour time to milliseconds; a non-date value fails the cast and
        /// yields an empty string.
        /// </summary>
        public string GetDatePropByName(string name)
        {
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null)
                    return string.Empty;

                ParameterInfo[] indexParameters = prop.GetIndexParameters();
                if (indexParameters != null && indexParameters.Count() > 0)
                    return string.Empty;

                Object value = prop.GetValue(this, null);
                if (value == null)
                    return string.Empty;
                DateTime time = (DateTime)value;
                return time.ToString("MM/dd/yyyy HH:mm:ss.fff");
            }
            catch
            {
                return string.Empty;
            }
         
        }

        /// <summary>
        /// Unknown or indexed names and any exception from SetValue, such as a type mismatch, are
        /// ignored, so the caller gets no sign that nothing was written.
        /// </summary>
        public void SetPropByName(string name, Object value)
        {
            try
            {
                PropertyInfo prop = this.GetType().GetProperty(name);
                if (prop == null)
                    return ;

                ParameterInfo[] indexParameters = prop.GetIndexParameters();
                if (indexParameters != null && indexParameters.Count() > 0)
                    return;

                prop.SetValue(this, value);
            }
            catch
            {                
            }
        }

        /// <summary>
        /// An instance whose Id is above 0 returns that Id. Otherwise it takes the next shared
        /// counter value once and caches it in _mytempid, so repeated calls on the same instance
        /// return the same number.
        /// </summary>
        public int MyId()
        {
            var publisher = (this as IPublisher);
            if (publisher.Id > 0)
                return (int)publisher.Id;
            if (_mytempid == 0)
            {
                _myid += 1;
                _mytempid = _myid;
            }
            return _mytempid;
        }
        public bool IsTransient()
        {
            var publisher = (this as IPublisher);
            return publisher.Id == 0;
        }
        public bool Dirty
        {
            get { return this._dirty; }
            set { this._dirty = value; }
        }
        /// <summary>
        /// Null until SetDeleteByUserId is called; GetDeleteByUserId reports that unset state as 0.
        /// </summary>
        long? _deleteByUserId { get; set; }
        public void SetDeleteByUserId(long id)
        {
            _deleteByUserId = id;
        }
        public long GetDeleteByUserId()
        {
            return _deleteByUserId ?? 0;
        }
    }



}

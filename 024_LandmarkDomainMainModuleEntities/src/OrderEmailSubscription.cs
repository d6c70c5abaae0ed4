/*
 * Holds one email address subscribed to an order, plus audit fields for who created and last
 * modified it, as a self-tracking entity that can be serialized by data contract. Each setter
 * returns early when the value is unchanged. Otherwise it publishes the old and new values,
 * records the old value with the change tracker in most cases, stores the new value and calls
 * OnPropertyChanged. OnPropertyChanged moves the tracker to Modified unless the entity is Added or
 * Deleted, raises PropertyChanged and marks the entity dirty. The tracker is created on first
 * access, and tracking is switched on once deserialization finishes.
 */
namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using FENRIZA.Domain.Core.Entities;
    
    
    /// <summary>
    /// IsReference=true makes the data contract serializer keep object identity, so an entity
    /// reached twice in a graph is written once and referenced afterwards.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    public class OrderEmailSubscription : Publisher, IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, IPublisher, IOrderEmailSubscription
    {
        /// <summary>
        /// Key value; unlike the other fields, its old value is not recorded with the tracker when
        /// it changes.
        /// </summary>
        private long _id;
        private long _orderId;
        private string _emailAddress;
        private long _createByUserId;
        /// <summary>
        /// Null until assigned; the getter then reports the current time instead of null.
        /// </summary>
        private Nullable<System.DateTime> _modifyDate;
        private Nullable<long> _modifyByUserId;
        /// <summary>
        /// Starts at DateTime.MinValue, which the getter treats as unset.
        /// </summary>
        private System.DateTime _createDate;
        /// <summary>
        /// Created on first read of ChangeTracker, and every setter and OnPropertyChanged performs
        /// such a read.
        /// </summary>
        private ObjectChangeTracker _changeTracker;
    
        public OrderEmailSubscription()
        {
        }
    
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
    	public long Id
    	{
            get
            {
                return _id;
            }
            set
            {
                // Assigning the same value returns at once, with no publish, tracking or event;
                // every setter here follows this rule.
                if (_id != value)
                {
                    // The publish runs before the key check below, so it has been issued even when
                    // the assignment then throws.
                    this.PublishChanged("Id", _id, value);
                    // The key may change only while tracking is off or the entity is still Added;
                    // otherwise the setter throws and Id keeps its old value.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
    
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
    	public long OrderId
    	{
            get
            {
                return _orderId;
            }
            set
            {
                if (_orderId != value)
                {
                    this.PublishChanged("OrderId", _orderId, value);
                    // Runs before the field is overwritten, so the tracker receives the value from
                    // before this change.
                    ChangeTracker.RecordOriginalValue("OrderId", _orderId);
                    _orderId = value;
                    OnPropertyChanged("OrderId");
                }
            }
        }
    
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
    	public string EmailAddress
    	{
            get
            {
                return _emailAddress;
            }
            set
            {
                if (_emailAddress != value)
                {
                    this.PublishChanged("EmailAddress", _emailAddress, value);
                    if (_emailAddress != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("EmailAddress", _emailAddress);
                    }
                    else
                    {
                        Type valueType = _emailAddress.GetDeclaredType();
                        if (valueType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("EmailAddress", default(DateTime));
                        else if (valueType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("EmailAddress", default(Boolean));
                        else if (valueType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("EmailAddress", default(Int32));
                        else if (valueType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("EmailAddress", default(Int64));
                        else if (valueType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("EmailAddress", default(Int16));
                        else if (valueType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("EmailAddress", default(decimal));
                    }
                    _emailAddress = value;
                    OnPropertyChanged("EmailAddress");
                }
            }
        }
    
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
    	public long CreateByUserId
    	{
            get
            {
                return _createByUserId;
            }
            set
            {
                if (_createByUserId != value)
                {
                    this.PublishChanged("CreateByUserId", _createByUserId, value);
                    ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
    
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
    	public Nullable<System.DateTime> ModifyDate
    	{
            get
            {
                // An unset ModifyDate reads as the current clock time, so this getter never
                // returns null; reading a fresh entity twice gives two different times.
                if (!_modifyDate.HasValue)
                {
                    return DateTime.Now;
                }
                return _modifyDate;
            }
            set
            {
                // Compares against the raw field, not the getter, so assigning null while the
                // field is still null changes nothing, even though the getter showed a time.
                if (_modifyDate != value)
                {
                    this.PublishChanged("ModifyDate", _modifyDate, value);
                    // A stored old value is recorded as it is. A null one goes to the else branch,
                    // which records a default of whichever type the declared-type check matches,
                    // and records nothing if none match.
                    if (_modifyDate.HasValue || typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        Type valueType = _modifyDate.GetDeclaredType();
                        if (valueType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(DateTime));
                        else if (valueType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(Boolean));
                        else if (valueType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(Int32));
                        else if (valueType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(Int64));
                        else if (valueType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(Int16));
                        else if (valueType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyDate", default(decimal));
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
    
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
    	public Nullable<long> ModifyByUserId
    	{
            get
            {
                // Unlike ModifyDate, this getter returns null when no value has been set.
                return _modifyByUserId;
            }
            set
            {
                if (_modifyByUserId != value)
                {
                    this.PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    // Same rule as ModifyDate: a present old value is recorded directly, and a
                    // null one goes through the declared-type lookup.
                    if (_modifyByUserId.HasValue || typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        Type valueType = _modifyByUserId.GetDeclaredType();
                        if (valueType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(DateTime));
                        else if (valueType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(Boolean));
                        else if (valueType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(Int32));
                        else if (valueType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(Int64));
                        else if (valueType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(Int16));
                        else if (valueType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", default(decimal));
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
    
    	[global::System.Runtime.Serialization.DataMemberAttribute()]
    	public System.DateTime CreateDate
    	{
            get
            {
                // MinValue, the value of a new entity, reads as the current time; any other stored
                // value is returned unchanged.
                if (_createDate == DateTime.MinValue)
                {
                    return DateTime.Now;
                }
                return _createDate;
            }
            set
            {
                // The check uses the field, so writing an explicit time to a new entity counts as
                // a change from MinValue and MinValue is recorded as the original.
                if (_createDate != value)
                {
                    this.PublishChanged("CreateDate", _createDate, value);
                    ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
    
        /// <summary>
        /// Called by every scalar setter after the field is stored, so listeners and the tracker
        /// see the new value.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Added and Deleted take priority over Modified, so a new entity stays Added after
            // edits and a deleted one stays Deleted.
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // Handlers run after the state update, so they already see the entity as Modified
            // where that applies.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
			// Dirty is set only in the Modified state; edits to an Added or Deleted entity leave
			// Dirty as it was.
			if ( ChangeTracker.State == ObjectState.Modified )
            {
                this.Dirty = true;
            }
        }
    
        /// <summary>
        /// Raises PropertyChanged for navigation properties without touching tracker state or
        /// Dirty.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        /// <summary>
        /// Explicit interface implementation, so subscribers must go through
        /// INotifyPropertyChanged; handlers are kept in the private _propertyChanged field.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
    
    
        /// <summary>
        /// Serialized as a data member, so the tracking state travels with the entity.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                // Creating the tracker on first read means every fresh entity gets one, with the
                // state-change handler already attached.
                if (_changeTracker == null)
                {
                    this._changeTracker = new ObjectChangeTracker();
                    this._changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                // The old tracker is unhooked before replacement so it stops calling back into
                // this entity; after assigning null, the next read creates a new tracker.
                if(_changeTracker != null)
                {
                    this._changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if(_changeTracker != null)
                {
                    this._changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            // Only a move to Deleted triggers clearing; other state changes are ignored here.
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// True only while the serializer is filling this object.
        /// </summary>
        protected bool IsDeserializing { get; private set; }
    
        [global::System.Runtime.Serialization.OnDeserializingAttribute()]
        public void OnDeserializingMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        [global::System.Runtime.Serialization.OnDeserializedAttribute()]
        public void OnDeserializedMethod(global::System.Runtime.Serialization.StreamingContext context)
        {
            IsDeserializing = false;
            // Runs after every member has been set, so tracking is enabled after deserialization
            // whatever flag the incoming tracker carried.
            ChangeTracker.ChangeTrackingEnabled = true;
        }
        
        /// <summary>
        /// Empty here; HandleObjectStateChanging calls it when the entity moves to Deleted, and
        /// derived types can override it to detach related objects.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }
    }
}

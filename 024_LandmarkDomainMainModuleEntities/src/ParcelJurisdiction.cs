namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.Xml.Serialization;
    using FENRIZA.Domain.Core.Entities;
    
    
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [DataContract(IsReference=true)]
    [ExcludeFromCodeCoverage]
    public class ParcelJurisdiction : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IParcelJurisdiction
    {
        #region Primitive Properties
    
        [DataMember]
        public long Id
        {
            get { return _id; }
            set {
                if (_id != value)
                {
                    PublishChanged("Id", _id, value);
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        [DataMember]
        public string ParcelID
        {
            get { return _parcelID; }
            set {
                if (_parcelID != value)
                {
                    PublishChanged("ParcelID", _parcelID, value);
                    if (_parcelID != null || typeof(string) == typeof (string))
                    {
                        ChangeTracker.RecordOriginalValue("ParcelID", _parcelID);
                    }
                    else
                    {
                        var nonNullableType = _parcelID.GetDeclaredType();
                    	if (nonNullableType == TypeExtensions.GetNullableDate())
                    	{
                    		ChangeTracker.RecordOriginalValue("ParcelID", DateTime.MinValue);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableBool())
                    	{
                    		ChangeTracker.RecordOriginalValue("ParcelID", false);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableInt())
                    	{
                    		ChangeTracker.RecordOriginalValue("ParcelID", 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableLong())
                    	{
                    		ChangeTracker.RecordOriginalValue("ParcelID", (long) 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableInt16())
                    	{
                    		ChangeTracker.RecordOriginalValue("ParcelID", (short) 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableDecimal())
                    	{
                    		ChangeTracker.RecordOriginalValue("ParcelID", (decimal) 0);
                    	}
                    }
                    _parcelID = value;
                    OnPropertyChanged("ParcelID");
                }
            }
        }
        private string _parcelID;
    
        [DataMember]
        public string OldJurisdiction
        {
            get { return _oldJurisdiction; }
            set {
                if (_oldJurisdiction != value)
                {
                    PublishChanged("OldJurisdiction", _oldJurisdiction, value);
                    if (_oldJurisdiction != null || typeof(string) == typeof (string))
                    {
                        ChangeTracker.RecordOriginalValue("OldJurisdiction", _oldJurisdiction);
                    }
                    else
                    {
                        var nonNullableType = _oldJurisdiction.GetDeclaredType();
                    	if (nonNullableType == TypeExtensions.GetNullableDate())
                    	{
                    		ChangeTracker.RecordOriginalValue("OldJurisdiction", DateTime.MinValue);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableBool())
                    	{
                    		ChangeTracker.RecordOriginalValue("OldJurisdiction", false);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableInt())
                    	{
                    		ChangeTracker.RecordOriginalValue("OldJurisdiction", 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableLong())
                    	{
                    		ChangeTracker.RecordOriginalValue("OldJurisdiction", (long) 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableInt16())
                    	{
                    		ChangeTracker.RecordOriginalValue("OldJurisdiction", (short) 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableDecimal())
                    	{
                    		ChangeTracker.RecordOriginalValue("OldJurisdiction", (decimal) 0);
                    	}
                    }
                    _oldJurisdiction = value;
                    OnPropertyChanged("OldJurisdiction");
                }
            }
        }
        private string _oldJurisdiction;
    
        [DataMember]
        public string NewJurisdiction
        {
            get { return _newJurisdiction; }
            set {
                if (_newJurisdiction != value)
                {
                    PublishChanged("NewJurisdiction", _newJurisdiction, value);
                    if (_newJurisdiction != null || typeof(string) == typeof (string))
                    {
                        ChangeTracker.RecordOriginalValue("NewJurisdiction", _newJurisdiction);
                    }
                    else
                    {
                        var nonNullableType = _newJurisdiction.GetDeclaredType();
                    	if (nonNullableType == TypeExtensions.GetNullableDate())
                    	{
                    		ChangeTracker.RecordOriginalValue("NewJurisdiction", DateTime.MinValue);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableBool())
                    	{
                    		ChangeTracker.RecordOriginalValue("NewJurisdiction", false);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableInt())
                    	{
                    		ChangeTracker.RecordOriginalValue("NewJurisdiction", 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableLong())
                    	{
                    		ChangeTracker.RecordOriginalValue("NewJurisdiction", (long) 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableInt16())
                    	{
                    		ChangeTracker.RecordOriginalValue("NewJurisdiction", (short) 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableDecimal())
                    	{
                    		ChangeTracker.RecordOriginalValue("NewJurisdiction", (decimal) 0);
                    	}
                    }
                    _newJurisdiction = value;
                    OnPropertyChanged("NewJurisdiction");
                }
            }
        }
        private string _newJurisdiction;
    
        [DataMember]
        public Nullable<global::System.DateTime> EffectiveDate
        {
            get { return _effectiveDate; }
            set {
                if (_effectiveDate != value)
                {
                    PublishChanged("EffectiveDate", _effectiveDate, value);
                    if (_effectiveDate != null || typeof(Nullable<global::System.DateTime>) == typeof (string))
                    {
                        ChangeTracker.RecordOriginalValue("EffectiveDate", _effectiveDate);
                    }
                    else
                    {
                        var nonNullableType = _effectiveDate.GetDeclaredType();
                    	if (nonNullableType == TypeExtensions.GetNullableDate())
                    	{
                    		ChangeTracker.RecordOriginalValue("EffectiveDate", DateTime.MinValue);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableBool())
                    	{
                    		ChangeTracker.RecordOriginalValue("EffectiveDate", false);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableInt())
                    	{
                    		ChangeTracker.RecordOriginalValue("EffectiveDate", 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableLong())
                    	{
                    		ChangeTracker.RecordOriginalValue("EffectiveDate", (long) 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableInt16())
                    	{
                    		ChangeTracker.RecordOriginalValue("EffectiveDate", (short) 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableDecimal())
                    	{
                    		ChangeTracker.RecordOriginalValue("EffectiveDate", (decimal) 0);
                    	}
                    }
                    _effectiveDate = value;
                    OnPropertyChanged("EffectiveDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _effectiveDate;
    
        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    
        [DataMember]
        public global::System.DateTime CreateDate
        {
            get {
                if (_createDate == DateTime.MinValue)
                {
                    return DateTime.Now;
                }
                return _createDate; }
            set {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private global::System.DateTime _createDate;
    
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId != null || typeof(Nullable<long>) == typeof (string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        var nonNullableType = _modifyByUserId.GetDeclaredType();
                    	if (nonNullableType == TypeExtensions.GetNullableDate())
                    	{
                    		ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableBool())
                    	{
                    		ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableInt())
                    	{
                    		ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableLong())
                    	{
                    		ChangeTracker.RecordOriginalValue("ModifyByUserId", (long) 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableInt16())
                    	{
                    		ChangeTracker.RecordOriginalValue("ModifyByUserId", (short) 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableDecimal())
                    	{
                    		ChangeTracker.RecordOriginalValue("ModifyByUserId", (decimal) 0);
                    	}
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        [DataMember]
        public Nullable<global::System.DateTime> ModifyDate
        {
            get {
                if (_modifyDate == null)
                {
                    return DateTime.Now;
                }
                return _modifyDate; }
            set {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate != null || typeof(Nullable<global::System.DateTime>) == typeof (string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        var nonNullableType = _modifyDate.GetDeclaredType();
                    	if (nonNullableType == TypeExtensions.GetNullableDate())
                    	{
                    		ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableBool())
                    	{
                    		ChangeTracker.RecordOriginalValue("ModifyDate", false);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableInt())
                    	{
                    		ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableLong())
                    	{
                    		ChangeTracker.RecordOriginalValue("ModifyDate", (long) 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableInt16())
                    	{
                    		ChangeTracker.RecordOriginalValue("ModifyDate", (short) 0);
                    	}
                    	else if (nonNullableType == TypeExtensions.GetNullableDecimal())
                    	{
                    		ChangeTracker.RecordOriginalValue("ModifyDate", (decimal) 0);
                    	}
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<global::System.DateTime> _modifyDate;

        #endregion
        #region Navigation Properties
        #endregion

    	public override string ToString()
    	{
    		return "ParcelJurisdiction " + Id;
    	}

    	public static ParcelJurisdiction CreateNew()
    	{
    		var instance = new ParcelJurisdiction();
    		return instance;
    	}

    	public ParcelJurisdiction CopyWithoutIDs()
		{
			var parcelJurisdiction = Copy();
			parcelJurisdiction.Id = 0;
			return parcelJurisdiction;
		}

		public ParcelJurisdiction Copy()
		{
			return ParcelJurisdictionDTO.GetDomainEntityFromDTO(ParcelJurisdictionDTO.GetDTOFromDomainEntity(this));
		}

        #region INotifyPropertyChanged Members

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Marks the object as modified (unless it is added or deleted), raises
        /// PropertyChanged and sets Dirty when the object is in the Modified state.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            if (ChangeTracker.State == ObjectState.Modified)
            {
                Dirty = true;
            }
        }

        /// <summary>
        /// Raises PropertyChanged when a reference or collection navigation property changes.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region ChangeTracking
    
        /// <summary>
        /// Gets the change tracker that tracks which properties of this object have changed.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if(_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Handles the object state changing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="FENRIZA.Domain.Core.Entities.ObjectStateChangingEventArgs"/> instance containing the event data.</param>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets the value indicating whether this instance is deserializing.
        /// </summary>
        /// <value><c>true</c> if this instance is deserializing; otherwise, <c>false</c>.</value>
        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Called when the object is being deleted; clears the navigation properties.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }
    }
    
}

using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using FENRIZA.Domain.Core.Entities;


namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataContract(IsReference = true)]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class AppVersion : Publisher, IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, IPublisher
        , Landmark.Domain.MainModule.Entities.IAppVersion
    {
        #region Private Fields
    
        private string _dBVersion;
        private string _windowsVersion;
        private string _webVersion;
        private long _id;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
    
        #endregion
    
        #region Extended Properties
    
    
        #endregion
    
        #region Primitive Properties
    
        /// <summary>
        /// Validation is not specified for this property 
        /// </summary>
        [DataMember]
        public string DBVersion
        {
            get { return _dBVersion; }
            set
            {
                if (_dBVersion != value)
                {
                    PublishChanged("DBVersion", _dBVersion, value);
                    if (_dBVersion != default(System.String) || typeof(System.String) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("DBVersion", _dBVersion);
                    }
                    else
                    {
                        Type _declType = TypeExtensions.GetDeclaredType<string>(_dBVersion);
                        if (_declType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DBVersion", DateTime.MinValue);
                        }
                        else if (_declType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DBVersion", false);
                        }
                        else if (_declType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DBVersion", 0);
                        }
                        else if (_declType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DBVersion", 0L);
                        }
                        else if (_declType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DBVersion", (short)0);
                        }
                        else if (_declType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DBVersion", 0M);
                        }
                    }
                    _dBVersion = value;
                    OnPropertyChanged("DBVersion");
                }
            }
        }
    
        /// <summary>
        /// Validation is not specified for this property 
        /// </summary>
        [DataMember]
        public string WindowsVersion
        {
            get { return _windowsVersion; }
            set
            {
                if (_windowsVersion != value)
                {
                    PublishChanged("WindowsVersion", _windowsVersion, value);
                    if (_windowsVersion != default(System.String) || typeof(System.String) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("WindowsVersion", _windowsVersion);
                    }
                    else
                    {
                        Type _declType = TypeExtensions.GetDeclaredType<string>(_windowsVersion);
                        if (_declType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("WindowsVersion", DateTime.MinValue);
                        }
                        else if (_declType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("WindowsVersion", false);
                        }
                        else if (_declType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("WindowsVersion", 0);
                        }
                        else if (_declType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("WindowsVersion", 0L);
                        }
                        else if (_declType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("WindowsVersion", (short)0);
                        }
                        else if (_declType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("WindowsVersion", 0M);
                        }
                    }
                    _windowsVersion = value;
                    OnPropertyChanged("WindowsVersion");
                }
            }
        }
    
        /// <summary>
        /// Validation is not specified for this property 
        /// </summary>
        [DataMember]
        public string WebVersion
        {
            get { return _webVersion; }
            set
            {
                if (_webVersion != value)
                {
                    PublishChanged("WebVersion", _webVersion, value);
                    if (_webVersion != default(System.String) || typeof(System.String) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("WebVersion", _webVersion);
                    }
                    else
                    {
                        Type _declType = TypeExtensions.GetDeclaredType<string>(_webVersion);
                        if (_declType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("WebVersion", DateTime.MinValue);
                        }
                        else if (_declType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("WebVersion", false);
                        }
                        else if (_declType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("WebVersion", 0);
                        }
                        else if (_declType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("WebVersion", 0L);
                        }
                        else if (_declType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("WebVersion", (short)0);
                        }
                        else if (_declType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("WebVersion", 0M);
                        }
                    }
                    _webVersion = value;
                    OnPropertyChanged("WebVersion");
                }
            }
        }
    
        [DataMember]
        public long Id
        {
            get { return _id; }
            set
            {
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
    
        /// <summary>
        /// Validation is not specified for this property 
        /// </summary>
        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
    
        /// <summary>
        /// Validation is not specified for this property 
        /// </summary>
        [DataMember]
        public DateTime CreateDate
        {
            get { return (_createDate != DateTime.MinValue ? _createDate : DateTime.Now); }
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
    
        /// <summary>
        /// Validation is not specified for this property 
        /// </summary>
        [DataMember]
        public long? ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId != default(System.Int64?) || typeof(System.Int64?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        Type _declType = TypeExtensions.GetDeclaredType<long?>(_modifyByUserId);
                        if (_declType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        }
                        else if (_declType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        }
                        else if (_declType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        }
                        else if (_declType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        }
                        else if (_declType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        }
                        else if (_declType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0M);
                        }
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
    
        /// <summary>
        /// Validation is not specified for this property 
        /// </summary>
        [DataMember]
        public DateTime? ModifyDate
        {
            get { return (_modifyDate.HasValue ? _modifyDate : DateTime.Now); }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate != default(System.DateTime?) || typeof(System.DateTime?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        Type _declType = TypeExtensions.GetDeclaredType<DateTime?>(_modifyDate);
                        if (_declType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        }
                        else if (_declType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        }
                        else if (_declType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        }
                        else if (_declType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        }
                        else if (_declType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        }
                        else if (_declType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0M);
                        }
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }

        /// <summary>
        /// Marks this as modified.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added
                // this next condition is for rejecting changes
                && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
            if (ChangeTracker.State == ObjectState.Modified)
            {
                this.Dirty = true;
            }
        }
    
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (this._propertyChanged != null)
            {
                this._propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #region INotifyPropertyChanged Members
    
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

        #endregion
        #region ChangeTracking

        private ObjectChangeTracker _changeTracker;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker {
            get
            {
                if (_changeTracker == null) {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                if (_changeTracker != null) {
                    // Deregister from the current graph of entities to track.
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null) {
                    // Register to start tracking changes to this entity graph.
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e) {
            
            if (e.NewState == ObjectState.Deleted) {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// True when the entity is in the process of being deserialized.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Method that is called by the serializer before deserialization.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context) {
            IsDeserializing = true;
        }

        /// <summary>
        /// Method called after deserialization.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context) {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }
    
        /// <summary>
        /// This method should be overridden if the class contains any navigation properties.
        /// This method should set the value for each navigation property to null.
        /// If any of those navigation properties point to complex objects, those complex
        /// objects should also be cleared.
        /// </summary>
        protected virtual void ClearNavigationProperties() {
        }
    
        #endregion

        #endregion

        public override string ToString()
        {
            return WindowsVersion;

        }
    }
}

using System;
using System.CodeDom.Compiler;
using FENRIZA.Domain.Core.Entities;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// No Metadata documentation available.
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(User))]
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class PrintHistory : Publisher, IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged,IPublisher, IPrintHistory
	{

        public static PrintHistory CreateNew(long? masterAccountId, long? userId, long? documentId)
        {
            return new PrintHistory()
            {
                MasterUserId = masterAccountId,
                DocumentId = documentId,
                UserId = userId

            };
        }
      
      

        public PrintHistory()
        {
           
        }



        #region Primitive Properties
    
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
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        [DataMember]
        public long? MasterUserId
        {
            get { return _masterUserId; }
            set
            {
                if (_masterUserId != value)
                {
                    PublishChanged("MasterUserId", _masterUserId, value);
                    if (_masterUserId.HasValue || typeof(long?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("MasterUserId", _masterUserId);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_masterUserId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("MasterUserId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("MasterUserId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("MasterUserId", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("MasterUserId", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("MasterUserId", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("MasterUserId", decimal.Zero);
                    }
                    _masterUserId = value;
                    OnPropertyChanged("MasterUserId");
                }
            }
        }
        private long? _masterUserId;
    
        [DataMember]
        public long? DocumentId
        {
            get { return _documentId; }
            set
            {
                if (_documentId != value)
                {
                    PublishChanged("DocumentId", _documentId, value);
                    if (_documentId.HasValue || typeof(long?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("DocumentId", _documentId);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_documentId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("DocumentId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("DocumentId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("DocumentId", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("DocumentId", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("DocumentId", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("DocumentId", decimal.Zero);
                    }
                    _documentId = value;
                    OnPropertyChanged("DocumentId");
                }
            }
        }
        private long? _documentId;
    
        [DataMember]
        public System.DateTime? PrintDate
        {
            get { return _printDate; }
            set
            {
                if (_printDate != value)
                {
                    PublishChanged("PrintDate", _printDate, value);
                    if (_printDate.HasValue || typeof(DateTime?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("PrintDate", _printDate);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_printDate);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("PrintDate", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("PrintDate", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("PrintDate", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("PrintDate", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("PrintDate", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("PrintDate", decimal.Zero);
                    }
                    _printDate = value;
                    OnPropertyChanged("PrintDate");
                }
            }
        }
        private System.DateTime? _printDate;
    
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
        private long _createByUserId;
    
        [DataMember]
        public System.DateTime CreateDate
        {
            get
            {
                if (_createDate == DateTime.MinValue)
                {
                    return System.DateTime.Now;
                }
                else
                {
                    return _createDate;
                }
            }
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
        private System.DateTime _createDate;
    
        [DataMember]
        public long? ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId.HasValue || typeof(long?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_modifyByUserId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", decimal.Zero);
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private long? _modifyByUserId;
    
        [DataMember]
        public System.DateTime? ModifyDate
        {
            get
            {
                if (!_modifyDate.HasValue)
                {
                    return DateTime.Now;
                }
                else
                {
                    return _modifyDate;
                }

            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate.HasValue || typeof(DateTime?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_modifyDate);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyDate", decimal.Zero);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private System.DateTime? _modifyDate;
    
        [DataMember]
        public long? UserId
        {
            get { return _userId; }
            set
            {
                if (_userId != value)
                {
                    PublishChanged("UserId", _userId, value);
                    if (_userId.HasValue || typeof(long?) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("UserId", _userId);
                    }
                    else
                    {
                        Type declaredType = TypeExtensions.GetDeclaredType(_userId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("UserId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("UserId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("UserId", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("UserId", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("UserId", (short)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("UserId", decimal.Zero);
                    }
                    if (!IsDeserializing)
                    {
                        if (User != null && User.Id != value)
                        {
                            User = null;
                        }
                    }
                    _userId = value;
                    OnPropertyChanged("UserId");
                }
            }
        }
        private long? _userId;

        #endregion



    
        #region Navigation Properties
    
        [DataMember]
        public User User
        {
            get { return _user; }
            set
            {
                if (!ReferenceEquals(_user, value))
                {
                    User previousValue = _user;
                    _user = value;
                    FixupUser(previousValue);
                    OnNavigationPropertyChanged("User");
                }
            }
        }
        private User _user;

        #endregion

    	#region INotifyPropertyChanged

        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raised when a property on this object has a new value.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // ReSharper disable once UseNullPropagation
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
            if (ChangeTracker.State == ObjectState.Modified)
            {
                Dirty = true;
            }
        }

        /// <summary>
        /// Raised when a related property or collection on this object has a new value.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            // ReSharper disable once UseNullPropagation
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		    }

        }

    	#endregion

        #region ChangeTracking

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
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;
        
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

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
        
        protected virtual void ClearNavigationProperties()
        {
            User = null;
        }

        #endregion



        #region Association Fixup
    
        private void FixupUser(User previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.PrintHistories.Contains(this))
            {
                previousValue.PrintHistories.Remove(this);
            }
    
            if (User != null)
            {
                if (!User.PrintHistories.Contains(this))
                {
                    User.PrintHistories.Add(this);
                }
                UserId = User.Id;
            }
            else if (!skipKeys)
            {
                UserId = null;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("User") 
                    && (ChangeTracker.OriginalValues["User"] == User))
                {
                    ChangeTracker.OriginalValues.Remove("User");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("User", previousValue);
                }
                if (User != null && !User.ChangeTracker.ChangeTrackingEnabled)
                {
                    User.StartTracking();
                }
            }
        }

        #endregion

    }

}

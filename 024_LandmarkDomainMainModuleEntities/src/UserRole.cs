namespace Landmark.Domain.MainModule.Entities {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;

    /// <summary>
    /// مجوز کاربر
    /// </summary>
    [DataContract(IsReference = true)]
    [KnownType(typeof(Role))]
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public class UserRole : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IUserRole {
        public override string ToString() { return "UserRole Id = " + this.Id.ToString(); }
        public UserRole CopyWithoutIDs() { var copy = this.Copy(); copy.Id=0; return copy; }
        public UserRole Copy() { return UserRoleDTO.GetDomainEntityFromDTO(UserRoleDTO.GetDTOFromDomainEntity(this)); }
    
        #region Primitive Properties
    	[DataMember]
        public long Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
        			this.PublishChanged("Id", _id, value);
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
        public long UserId
        {
            get { return _userId; }
            set
            {
                if (_userId != value)
                {
        			this.PublishChanged("UserId", _userId, value);
                    long oldValue = _userId;
                    ChangeTracker.RecordOriginalValue("UserId", oldValue);
                    _userId = value;
                    OnPropertyChanged("UserId");
                }
            }
        }
        private long _userId;
    	[DataMember]
        public long RoleId
        {
            get { return _roleId; }
            set
            {
                if (_roleId != value)
                {
        			this.PublishChanged("RoleId", _roleId, value);
                    long oldValue = _roleId;
                    ChangeTracker.RecordOriginalValue("RoleId", oldValue);
                    // Clear navigation property if this FK was updated and does not match the navigation property.
                    if (!IsDeserializing)
                    {
                        if (this.Role != null && this.Role.Id != value) {
                            this.Role = null;
                        }
                    }
                    _roleId = value;
                    OnPropertyChanged("RoleId");
                }
            }
        }
        private long _roleId;
    	[DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
        			this.PublishChanged("CreateByUserId", _createByUserId, value);
                    long oldValue = _createByUserId;
                    ChangeTracker.RecordOriginalValue("CreateByUserId", oldValue);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    	[DataMember]
        public System.DateTime CreateDate
        {
            get { 
                if (_createDate != DateTime.MinValue)
                    return _createDate; 
                return DateTime.Now;
            }
            set
            {
                if (_createDate != value)
                {
        			this.PublishChanged("CreateDate", _createDate, value);
                    System.DateTime oldValue = _createDate;
                    ChangeTracker.RecordOriginalValue("CreateDate", oldValue);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private System.DateTime _createDate;
    	[DataMember]
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
        			this.PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId != null || typeof(Nullable<long>) == typeof(string))
                    {
                        long? oldValue = _modifyByUserId;
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", oldValue);
                    }
                    else
                    {
                        Type type = _modifyByUserId.GetDeclaredType();
                        if(type == TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0.0M);
                        }
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    	[DataMember]
        public Nullable<System.DateTime> ModifyDate
        {
            get {
                if (_modifyDate != null)
                    return _modifyDate;
                else
                    return DateTime.Now;
            }
            set
            {
                if (_modifyDate != value)
                {
        			this.PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate != null || typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        System.DateTime? oldValue = _modifyDate;
                        ChangeTracker.RecordOriginalValue("ModifyDate", oldValue);
                    }
                    else
                    {
                        Type type = _modifyDate.GetDeclaredType();
                        if(type == TypeExtensions.GetNullableDate()){
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        }
                        else if (type == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        }
                        else if (type == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        }
                        else if (type == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        }
                        else if (type == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        }
                        else if (type == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0.0M);
                        }
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;

        #endregion
        #region Navigation Properties

    	[DataMember]
        public Role Role
        {
            get { return _role; }
            set
            {
                if (!ReferenceEquals(_role, value))
                {
                    var previousValue = _role;
                    _role = value;
                    FixupRole(previousValue);
                    OnNavigationPropertyChanged("Role");
                }
            }
        }
        private Role _role;

        #endregion
        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            if (ChangeTracker.State == ObjectState.Modified) Dirty = true;
        }
    
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;
        private ObjectChangeTracker _changeTracker;
    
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
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>An IsDeserializing property is provided that allows code within entity property setters to determine if
        /// the object is being populated from deserialized data.</summary>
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
        protected bool IsDeserializing { get; private set; }
    
        /// <summary>Nulls out all navigation properties, including FK properties.</summary>
        protected virtual void ClearNavigationProperties()
        {
            this.Role = null;
        }

        #endregion

    	#region Association Fixup
    
        private void FixupRole(Role previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
            
            if (previousValue != null && previousValue.UserRoles.Contains(this))
            {
                previousValue.UserRoles.Remove(this);
            }
            
            if (Role != null)
            {
                if (!Role.UserRoles.Contains(this))
                {
                    Role.UserRoles.Add(this);
                }
                RoleId = Role.Id;                
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Role") 
                    && (ChangeTracker.OriginalValues["Role"] == Role))
                {
                    ChangeTracker.OriginalValues.Remove("Role");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Role", previousValue);
                }
                if (Role != null && !Role.ChangeTracker.ChangeTrackingEnabled)
                {
                    Role.StartTracking();
                }
            }
        }
    
    	#endregion
    }
}

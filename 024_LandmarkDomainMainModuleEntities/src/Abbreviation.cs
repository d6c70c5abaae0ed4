namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.Serialization;
    using FENRIZA.Domain.Core.Entities;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    public class Abbreviation : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IAbbreviation
    {
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id
        {
            get
            {
                return _id;
            }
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
        private long _id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                if (_code != value)
                {
                    PublishChanged("Code", _code, value);
                    if (_code != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Code", _code);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_code);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("Code", DateTime.MinValue);
                        else
                            if (declaredType == TypeExtensions.GetNullableBool())
                                ChangeTracker.RecordOriginalValue("Code", false);
                            else
                                if (declaredType == TypeExtensions.GetNullableInt())
                                    ChangeTracker.RecordOriginalValue("Code", 0);
                                else
                                    if (declaredType == TypeExtensions.GetNullableLong())
                                        ChangeTracker.RecordOriginalValue("Code", 0L);
                                    else
                                        if (declaredType == TypeExtensions.GetNullableInt16())
                                            ChangeTracker.RecordOriginalValue("Code", (short)0);
                                        else
                                            if (declaredType == TypeExtensions.GetNullableDecimal())
                                                ChangeTracker.RecordOriginalValue("Code", (decimal)0.0);
                    }
                    _code = value;
                    OnPropertyChanged("Code");
                }
            }
        }
        private string _code;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                if (_description != value)
                {
                    PublishChanged("Description", _description, value);
                    if (_description != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("Description", _description);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_description);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("Description", DateTime.MinValue);
                        else
                            if (declaredType == TypeExtensions.GetNullableBool())
                                ChangeTracker.RecordOriginalValue("Description", false);
                            else
                                if (declaredType == TypeExtensions.GetNullableInt())
                                    ChangeTracker.RecordOriginalValue("Description", 0);
                                else
                                    if (declaredType == TypeExtensions.GetNullableLong())
                                        ChangeTracker.RecordOriginalValue("Description", 0L);
                                    else
                                        if (declaredType == TypeExtensions.GetNullableInt16())
                                            ChangeTracker.RecordOriginalValue("Description", (short)0);
                                        else
                                            if (declaredType == TypeExtensions.GetNullableDecimal())
                                                ChangeTracker.RecordOriginalValue("Description", (decimal)0.0);
                    }
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        private string _description;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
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
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateDate
        {
            get
            {
                return _createDate == DateTime.MinValue ? DateTime.Now : _createDate;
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
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<long> ModifyByUserId
        {
            get
            {
                return _modifyByUserId;
            }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId != null || typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_modifyByUserId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else
                            if (declaredType == TypeExtensions.GetNullableBool())
                                ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                            else
                                if (declaredType == TypeExtensions.GetNullableInt())
                                    ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                                else
                                    if (declaredType == TypeExtensions.GetNullableLong())
                                        ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                                    else
                                        if (declaredType == TypeExtensions.GetNullableInt16())
                                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                                        else
                                            if (declaredType == TypeExtensions.GetNullableDecimal())
                                                ChangeTracker.RecordOriginalValue("ModifyByUserId", (decimal)0.0);
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<System.DateTime> ModifyDate
        {
            get
            {
                return _modifyDate == null ? DateTime.Now : _modifyDate;
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate != null || typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType(_modifyDate);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else
                            if (declaredType == TypeExtensions.GetNullableBool())
                                ChangeTracker.RecordOriginalValue("ModifyDate", false);
                            else
                                if (declaredType == TypeExtensions.GetNullableInt())
                                    ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                                else
                                    if (declaredType == TypeExtensions.GetNullableLong())
                                        ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                                    else
                                        if (declaredType == TypeExtensions.GetNullableInt16())
                                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                                        else
                                            if (declaredType == TypeExtensions.GetNullableDecimal())
                                                ChangeTracker.RecordOriginalValue("ModifyDate", (decimal)0.0);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        /// <summary>
        /// Raised when a property on this object has a new value.
        /// </summary>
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
        /// Raised when a related navigation property has changed
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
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
        private event PropertyChangedEventHandler _propertyChanged;

        #endregion

        #region ChangeTracking
    
        #region ObjectState
    
        /// <summary>
        /// No Metadata Documentation available.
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

        #endregion

        #region Navigation Property Change Tracking


        #endregion

        /// <summary>
        /// Handles the ObjectStateChanging event of the ChangeTracker control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ObjectStateChangingEventArgs" /> instance containing the event data.</param>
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

        /// <summary>
        /// Clears the navigation properties.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
        }

        #endregion

        #region ToString

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return Code + " " + Description;
        }

        #endregion

        #region Store methods
        /// <summary>
        /// Copies this instance without its ID.
        /// </summary>
        /// <returns></returns>
        public Abbreviation CopyWithoutIDs()
        {
            Abbreviation nentity = Copy();
            nentity.Id = 0;
            return nentity;
        }

        public Abbreviation Copy()
        {
            return AbbreviationDTO.GetDomainEntityFromDTO(AbbreviationDTO.GetDTOFromDomainEntity(this));

        }
        #endregion

    }

}

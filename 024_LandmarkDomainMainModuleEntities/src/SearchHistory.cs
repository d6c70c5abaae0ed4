using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DataContract(IsReference = true)]
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
    [KnownType(typeof(User))] 
    public class SearchHistory: Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, ISearchHistory
    {
        private long _id;
        private string _searchType;
        private long _userId;
        private string _parameters;
        private long _createByUserId;
        private System.DateTime _createDate;
        private Nullable<long> _modifyByUserId;
        private Nullable<System.DateTime> _modifyDate;
        private User _user;
        private ObjectChangeTracker _changeTracker;

        #region Primitive Properties
    
        [DataMember()]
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
                    PublishChanged("Id", (System.Object)_id, (System.Object)value);
                    if (ChangeTracker.ChangeTrackingEnabled 
						&& ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
    
        [DataMember()]
        public string SearchType
        {
            get
            {
                return _searchType;
            }
            set
            {
                if (_searchType != value)
                {
                    PublishChanged("SearchType", (System.String)_searchType, (System.String)value);
                    ChangeTracker.RecordOriginalValue("SearchType", _searchType);
                    _searchType = value;
                    OnPropertyChanged("SearchType");
                }
            }
        }
    
        [DataMember()]
        public long UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                if (_userId != value)
                {
                    PublishChanged("UserId", (System.Int64)_userId, (System.Int64)value);
                    ChangeTracker.RecordOriginalValue("UserId", _userId);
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
    
        [DataMember()]
        public string Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                if (_parameters != value)
                {
                    PublishChanged("Parameters", (System.String)_parameters, (System.String)value);
                    ChangeTracker.RecordOriginalValue("Parameters", _parameters);
                    _parameters = value;
                    OnPropertyChanged("Parameters");
                }
            }
        }
    
        [DataMember()]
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
                    PublishChanged("CreateByUserId", (System.Int64)_createByUserId, (System.Int64)value);
                    ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
    
        [DataMember()]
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
                    PublishChanged("CreateDate", (System.DateTime)_createDate, (System.DateTime)value);
                    ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
    
        [DataMember()]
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
                    PublishChanged("ModifyByUserId", (System.Int64?)_modifyByUserId, (System.Int64?)value);
                    if (_modifyByUserId != null)
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        var declared = TypeExtensions.GetDeclaredType<Nullable<long>>(_modifyByUserId);
            			if (declared == TypeExtensions.GetNullableDate()) 
            			{
            				ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
            			}
            			else if (declared == TypeExtensions.GetNullableBool()) 
            			{
            				ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
            			}
            			else if (declared == TypeExtensions.GetNullableInt()) 
            			{
            				ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
            			}
            			else if (declared == TypeExtensions.GetNullableLong()) 
            			{
            				ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
            			}
            			else if (declared == TypeExtensions.GetNullableInt16()) 
            			{
            				ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
            			}
            			else if (declared == TypeExtensions.GetNullableDecimal()) 
            			{
            				ChangeTracker.RecordOriginalValue("ModifyByUserId", 0M);
            			}
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
    
        [DataMember()]
        public Nullable<System.DateTime> ModifyDate
        {
            get
            {
                if (_modifyDate == null)
                {
                    return System.DateTime.Now;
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
                    PublishChanged("ModifyDate", (System.DateTime?)_modifyDate, (System.DateTime?)value);
                    if (_modifyDate != null)
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        var declared = TypeExtensions.GetDeclaredType<Nullable<System.DateTime>>(_modifyDate);
            			if (declared == TypeExtensions.GetNullableDate()) 
            			{
            				ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
            			}
            			else if (declared == TypeExtensions.GetNullableBool()) 
            			{
            				ChangeTracker.RecordOriginalValue("ModifyDate", false);
            			}
            			else if (declared == TypeExtensions.GetNullableInt()) 
            			{
            				ChangeTracker.RecordOriginalValue("ModifyDate", 0);
            			}
            			else if (declared == TypeExtensions.GetNullableLong()) 
            			{
            				ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
            			}
            			else if (declared == TypeExtensions.GetNullableInt16()) 
            			{
            				ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
            			}
            			else if (declared == TypeExtensions.GetNullableDecimal()) 
            			{
            				ChangeTracker.RecordOriginalValue("ModifyDate", 0M);
            			}
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }

        #endregion 
        #region Navigation Properties
    
        [DataMember()]
        public User User
        {
            get
            {
                return _user;
            }
            set
            {
                if (!ReferenceEquals(_user, value))
                {
                    var previousValue = _user;
                    _user = value;
                    FixupUser(previousValue);
                    OnNavigationPropertyChanged("User");
                }
            }
        }
        /// <param name="propertyName">The name of the property which changed.</param>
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
            if (this.ChangeTracker.State == ObjectState. Modified)
            {
                this.Dirty = true;
            }
        }
    
        /// <param name="propertyName">The name of the navigation property which changed.</param>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {        
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    
        #endregion Navigation Properties
        #region INotifyPropertyChanged Members
    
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
    
        #endregion INotifyPropertyChanged Members


        #region Change Tracking
    
        [DataMember()]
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
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }
    
        /// <summary>
        /// Gets a value indicating whether this instance is deserializing.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is deserializing; otherwise, <c>false</c>.
        /// </value>
        protected bool IsDeserializing { get; private set; }
    
        /// <summary>
        /// Called when [deserializing method].
        /// </summary>
        /// <param name="context">The context.</param>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }
    
        /// <summary>
        /// Called when [deserialized method].
        /// </summary>
        /// <param name="context">The context.</param>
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
            User = null;
        }
    
        /// <summary>
        /// Fixups the User.
        /// </summary>
        /// <param name="previousValue">The previous value.</param>
        private void FixupUser(User previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (User != null)
            {
                UserId = User.Id;
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("User") 
					&& ChangeTracker.OriginalValues["User"] == User)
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

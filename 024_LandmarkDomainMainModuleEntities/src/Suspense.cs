using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference=true)]
    [KnownType(typeof(Order))]
    [KnownType(typeof(User))]
    [KnownType(typeof(SuspenseCode))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class Suspense: Publisher, INotifyPropertyChanged, IObjectWithChangeTracker, IPublisher, ISuspense 
    {
        private long _id;
        private long? _orderId;
        private long? _suspendByUserId;
        private DateTime? _suspendDate;
        private string _reason;
        private long? _unsuspendByUserId;
        private DateTime? _unsuspendDate;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private long _suspenseCodeId;
        private long? _documentId;
        private string _location;
        private Order _order;
        private User _createByUser;
        private User _modifyByUser;
        private User _suspendByUser;
        private User _unsuspendByUser;
        private SuspenseCode _suspenseCode;
        private string _docSeq = "";

        public static Suspense CreateNew(long userId)
        {
            return new Suspense()
            {
                SuspendDate = DateTime.Now,
                SuspendByUserId = userId
            };
        }

        public string SuspenseTextWithReason
        {

            get
            {
                return "Transaction suspended for '" + Reason + "'";

            }


        }

        public static readonly string PrePaymentSuspenseText = "Web Payment Not Completed";

        public string SuspenseTextWithCode
        {

            get
            {
                return "Transaction suspended for '" + SuspenseCode.Code + "'";

            }


        }

        public string DocSeq
        {
            get { return _docSeq; }
            set
            {
                _docSeq = value;
                if (_propertyChanged != null)
                {
                    _propertyChanged(this, new PropertyChangedEventArgs("DocSeq"));
                }
            }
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
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        
        [DataMember]
        public long? OrderId
        {
            get { return _orderId; }
            set
            {
                if (_orderId != value)
                {
                    PublishChanged("OrderId", _orderId, value);

                    RecordOriginalNullableValue("OrderId", _orderId);
                    if (!IsDeserializing)
                    {
                        if (Order != null && Order.Id != value)
                        {
                            Order = null;
                        }
                    }
                    _orderId = value;
                    OnPropertyChanged("OrderId");
                }
            }
        }
        
        [DataMember]
        public long? SuspendByUserId
        {
            get { return _suspendByUserId; }
            set
            {
                if (_suspendByUserId != value)
                {
                    PublishChanged("SuspendByUserId", _suspendByUserId, value);

                    RecordOriginalNullableValue("SuspendByUserId", _suspendByUserId);
                    if (!IsDeserializing)
                    {
                        if (SuspendByUser != null && SuspendByUser.Id != value)
                        {
                            SuspendByUser = null;
                        }
                    }
                    _suspendByUserId = value;
                    OnPropertyChanged("SuspendByUserId");
                }
            }
        }
        
        [DataMember]
        public DateTime? SuspendDate
        {
            get { return _suspendDate; }
            set
            {
                if (_suspendDate != value)
                {
                    PublishChanged("SuspendDate", _suspendDate, value);

                    RecordOriginalNullableValue("SuspendDate", _suspendDate);
                    _suspendDate = value;
                    OnPropertyChanged("SuspendDate");
                }
            }
        }
        
        [DataMember]
        public string Reason
        {
            get { return _reason; }
            set
            {
                if (_reason != value)
                {
                    PublishChanged("Reason", _reason, value);

                    ChangeTracker.RecordOriginalValue("Reason", _reason);
                    _reason = value;
                    OnPropertyChanged("Reason");
                }
            }
        }
        
        [DataMember]
        public long? UnsuspendByUserId
        {
            get { return _unsuspendByUserId; }
            set
            {
                if (_unsuspendByUserId != value)
                {
                    PublishChanged("UnsuspendByUserId", _unsuspendByUserId, value);

                    RecordOriginalNullableValue("UnsuspendByUserId", _unsuspendByUserId);
                    if (!IsDeserializing)
                    {
                        if (UnsuspendByUser != null && UnsuspendByUser.Id != value)
                        {
                            UnsuspendByUser = null;
                        }
                    }
                    _unsuspendByUserId = value;
                    OnPropertyChanged("UnsuspendByUserId");
                }
            }
        }
        
        [DataMember]
        public DateTime? UnsuspendDate
        {
            get { return _unsuspendDate; }
            set
            {
                if (_unsuspendDate != value)
                {
                    PublishChanged("UnsuspendDate", _unsuspendDate, value);

                    RecordOriginalNullableValue("UnsuspendDate", _unsuspendDate);
                    _unsuspendDate = value;
                    OnPropertyChanged("UnsuspendDate");
                }
            }
        }
        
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
                    if (!IsDeserializing)
                    {
                        if (CreateByUser != null && CreateByUser.Id != value)
                        {
                            CreateByUser = null;
                        }
                    }
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        
        [DataMember]
        public DateTime CreateDate
        {
            get { return ((_createDate == DateTime.MinValue)? DateTime.Now: _createDate); }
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
        
        [DataMember]
        public long? ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);

                    RecordOriginalNullableValue("ModifyByUserId", _modifyByUserId);
                    if (!IsDeserializing)
                    {
                        if (ModifyByUser != null && ModifyByUser.Id != value)
                        {
                            ModifyByUser = null;
                        }
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        
        [DataMember]
        public DateTime? ModifyDate
        {
            get { return ((_modifyDate == null)? DateTime.Now: _modifyDate); }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);

                    RecordOriginalNullableValue("ModifyDate", _modifyDate);
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        
        [DataMember]
        public long SuspenseCodeId
        {
            get { return _suspenseCodeId; }
            set
            {
                if (_suspenseCodeId != value)
                {
                    PublishChanged("SuspenseCodeId", _suspenseCodeId, value);

                    ChangeTracker.RecordOriginalValue("SuspenseCodeId", _suspenseCodeId);
                    if (!IsDeserializing)
                    {
                        if (SuspenseCode != null && SuspenseCode.Id != value)
                        {
                            SuspenseCode = null;
                        }
                    }
                    _suspenseCodeId = value;
                    OnPropertyChanged("SuspenseCodeId");
                }
            }
        }
        
        [DataMember]
        public long? DocumentId
        {
            get { return _documentId; }
            set
            {
                if (_documentId != value)
                {
                    PublishChanged("DocumentId", _documentId, value);

                    RecordOriginalNullableValue("DocumentId", _documentId);
                    _documentId = value;
                    OnPropertyChanged("DocumentId");
                }
            }
        }
        
        [DataMember]
        public string Location
        {
            get { return _location; }
            set
            {
                if (_location != value)
                {
                    PublishChanged("Location", _location, value);

                    ChangeTracker.RecordOriginalValue("Location", _location);
                    _location = value;
                    OnPropertyChanged("Location");
                }
            }
        }

        /// <summary>
        /// Records the original value of a nullable property; an empty value is recorded as the default of its declared type.
        /// </summary>
        private void RecordOriginalNullableValue<T>(string propertyName, T? value) where T : struct
        {
            if (value.HasValue)
            {
                ChangeTracker.RecordOriginalValue(propertyName, value);
                return;
            }

            Type declaredType = TypeExtensions.GetDeclaredType<T?>(value);
            if (declaredType == TypeExtensions.GetNullableDate())
            {
                ChangeTracker.RecordOriginalValue(propertyName, DateTime.MinValue);
            }
            else if (declaredType == TypeExtensions.GetNullableBool())
            {
                ChangeTracker.RecordOriginalValue(propertyName, false);
            }
            else if (declaredType == TypeExtensions.GetNullableInt())
            {
                ChangeTracker.RecordOriginalValue(propertyName, 0);
            }
            else if (declaredType == TypeExtensions.GetNullableLong())
            {
                ChangeTracker.RecordOriginalValue(propertyName, 0L);
            }
            else if (declaredType == TypeExtensions.GetNullableInt16())
            {
                ChangeTracker.RecordOriginalValue(propertyName, (short)0);
            }
            else if (declaredType == TypeExtensions.GetNullableDecimal())
            {
                ChangeTracker.RecordOriginalValue(propertyName, decimal.Zero);
            }
        }
        
        #endregion
        #region Navigation Properties
    
        [DataMember]
        public Order Order
        {
            get { return _order; }
            set
            {
                if (!ReferenceEquals(_order, value))
                {
                    var previousValue = _order;
                    _order = value;
                    FixupOrder(previousValue, false);
                    OnNavigationPropertyChanged("Order");
                }
            }
        }
        
        [DataMember]
        public User CreateByUser
        {
            get { return _createByUser; }
            set
            {
                if (!ReferenceEquals(_createByUser, value))
                {
                    var previousValue = _createByUser;
                    _createByUser = value;
                    FixupCreateByUser(previousValue);
                    OnNavigationPropertyChanged("CreateByUser");
                }
            }
        }
        
        [DataMember]
        public User ModifyByUser
        {
            get { return _modifyByUser; }
            set
            {
                if (!ReferenceEquals(_modifyByUser, value))
                {
                    var previousValue = _modifyByUser;
                    _modifyByUser = value;
                    FixupModifyByUser(previousValue, false);
                    OnNavigationPropertyChanged("ModifyByUser");
                }
            }
        }
        
        [DataMember]
        public User SuspendByUser
        {
            get { return _suspendByUser; }
            set
            {
                if (!ReferenceEquals(_suspendByUser, value))
                {
                    var previousValue = _suspendByUser;
                    _suspendByUser = value;
                    FixupSuspendByUser(previousValue, false);
                    OnNavigationPropertyChanged("SuspendByUser");
                }
            }
        }
        
        [DataMember]
        public User UnsuspendByUser
        {
            get { return _unsuspendByUser; }
            set
            {
                if (!ReferenceEquals(_unsuspendByUser, value))
                {
                    var previousValue = _unsuspendByUser;
                    _unsuspendByUser = value;
                    FixupUnsuspendByUser(previousValue, false);
                    OnNavigationPropertyChanged("UnsuspendByUser");
                }
            }
        }
        
        [DataMember]
        public SuspenseCode SuspenseCode
        {
            get { return _suspenseCode; }
            set
            {
                if (!ReferenceEquals(_suspenseCode, value))
                {
                    var previousValue = _suspenseCode;
                    _suspenseCode = value;
                    FixupSuspenseCode(previousValue);
                    OnNavigationPropertyChanged("SuspenseCode");
                }
            }
        }
        
        #endregion

        private void FixupOrder(Order previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Suspenses.Contains(this))
            {
                previousValue.Suspenses.Remove(this);
            }

            if (Order != null)
            {
                if (!Order.Suspenses.Contains(this))
                {
                    Order.Suspenses.Add(this);
                }
                OrderId = Order.Id;
            }
            else if (!skipKeys)
            {
                OrderId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Order")
                    && ChangeTracker.OriginalValues["Order"] == Order)
                {
                    ChangeTracker.OriginalValues.Remove("Order");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Order", previousValue);
                }
                if (Order != null && !Order.ChangeTracker.ChangeTrackingEnabled)
                {
                    Order.StartTracking();
                }
            }
        }

        private void FixupCreateByUser(User previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (CreateByUser != null)
            {
                CreateByUserId = CreateByUser.Id;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("CreateByUser")
                    && ChangeTracker.OriginalValues["CreateByUser"] == CreateByUser)
                {
                    ChangeTracker.OriginalValues.Remove("CreateByUser");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CreateByUser", previousValue);
                }
                if (CreateByUser != null && !CreateByUser.ChangeTracker.ChangeTrackingEnabled)
                {
                    CreateByUser.StartTracking();
                }
            }
        }

        private void FixupModifyByUser(User previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (ModifyByUser != null)
            {
                ModifyByUserId = ModifyByUser.Id;
            }
            else if (!skipKeys)
            {
                ModifyByUserId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("ModifyByUser")
                    && ChangeTracker.OriginalValues["ModifyByUser"] == ModifyByUser)
                {
                    ChangeTracker.OriginalValues.Remove("ModifyByUser");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("ModifyByUser", previousValue);
                }
                if (ModifyByUser != null && !ModifyByUser.ChangeTracker.ChangeTrackingEnabled)
                {
                    ModifyByUser.StartTracking();
                }
            }
        }

        private void FixupSuspendByUser(User previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (SuspendByUser != null)
            {
                SuspendByUserId = SuspendByUser.Id;
            }
            else if (!skipKeys)
            {
                SuspendByUserId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SuspendByUser")
                    && ChangeTracker.OriginalValues["SuspendByUser"] == SuspendByUser)
                {
                    ChangeTracker.OriginalValues.Remove("SuspendByUser");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SuspendByUser", previousValue);
                }
                if (SuspendByUser != null && !SuspendByUser.ChangeTracker.ChangeTrackingEnabled)
                {
                    SuspendByUser.StartTracking();
                }
            }
        }

        private void FixupUnsuspendByUser(User previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (UnsuspendByUser != null)
            {
                UnsuspendByUserId = UnsuspendByUser.Id;
            }
            else if (!skipKeys)
            {
                UnsuspendByUserId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("UnsuspendByUser")
                    && ChangeTracker.OriginalValues["UnsuspendByUser"] == UnsuspendByUser)
                {
                    ChangeTracker.OriginalValues.Remove("UnsuspendByUser");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("UnsuspendByUser", previousValue);
                }
                if (UnsuspendByUser != null && !UnsuspendByUser.ChangeTracker.ChangeTrackingEnabled)
                {
                    UnsuspendByUser.StartTracking();
                }
            }
        }

        private void FixupSuspenseCode(SuspenseCode previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Suspenses.Contains(this))
            {
                previousValue.Suspenses.Remove(this);
            }

            if (SuspenseCode != null)
            {
                if (!SuspenseCode.Suspenses.Contains(this))
                {
                    SuspenseCode.Suspenses.Add(this);
                }
                SuspenseCodeId = SuspenseCode.Id;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("SuspenseCode")
                    && ChangeTracker.OriginalValues["SuspenseCode"] == SuspenseCode)
                {
                    ChangeTracker.OriginalValues.Remove("SuspenseCode");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("SuspenseCode", previousValue);
                }
                if (SuspenseCode != null && !SuspenseCode.ChangeTracker.ChangeTrackingEnabled)
                {
                    SuspenseCode.StartTracking();
                }
            }
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises the PropertyChanged event for the specified property.
        /// </summary>
        /// <param name="propertyName">The name of the property that was changed.</param>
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
        /// Raises the PropertyChanged event for the specified navigation property.
        /// </summary>
        /// <param name="propertyName">The name of the navigation property that was changed.</param>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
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

        #endregion

        #region ObjectWithChangeTracker

        /// <summary>
        /// The ObjectChangeTracker for this entity instance. Use this to start tracking changes to the the entity.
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
                    ChangeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    ChangeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }
        private ObjectChangeTracker _changeTracker;

        /// <summary>
        /// Clears the navigation properties when the entity is marked as Deleted.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        #endregion

        #region POCO Navigation Properties

        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// This method is called when an instance of Suspense is deserialized.
        /// </summary>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        /// <summary>
        /// This method is called after an instance of Suspense is deserialized.
        /// </summary>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Clears (sets to null) all reference properties that have been marked as navigation properties.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            Order = null;
            CreateByUser = null;
            ModifyByUser = null;
            SuspendByUser = null;
            UnsuspendByUser = null;
            SuspenseCode = null;
        }

        #endregion

    }
}

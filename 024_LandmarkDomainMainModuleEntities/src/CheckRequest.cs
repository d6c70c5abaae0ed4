using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Order))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class CheckRequest : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, ICheckRequest
    {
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
        public long? OrderId
        {
            get { return _orderId; }
            set
            {
                if (_orderId != value)
                {
                    PublishChanged("OrderId", _orderId, value);
                    RecordOriginalPropertyValue("OrderId", _orderId);
                    if (!IsDeserializing && Order != null && Order.Id != value)
                        Order = null;
                    _orderId = value;
                    OnPropertyChanged("OrderId");
                }
            }
        }
        private long? _orderId;
    
        [DataMember]
        public decimal? Amount
        {
            get { return _amount; }
            set
            {
                if (_amount != value)
                {
                    PublishChanged("Amount", _amount, value);
                    RecordOriginalPropertyValue("Amount", _amount);
                    _amount = value;
                    OnPropertyChanged("Amount");
                }
            }
        }
        private decimal? _amount;
    
        [DataMember]
        public DateTime? RequestDate
        {
            get { return _requestDate; }
            set
            {
                if (_requestDate != value)
                {
                    PublishChanged("RequestDate", _requestDate, value);
                    RecordOriginalPropertyValue("RequestDate", _requestDate);
                    _requestDate = value;
                    OnPropertyChanged("RequestDate");
                }
            }
        }
        private DateTime? _requestDate;
    
        [DataMember]
        public string ReceiptName
        {
            get { return _receiptName; }
            set
            {
                if (_receiptName != value)
                {
                    PublishChanged("ReceiptName", _receiptName, value);
                    RecordOriginalPropertyValue("ReceiptName", _receiptName);
                    _receiptName = value;
                    OnPropertyChanged("ReceiptName");
                }
            }
        }
        private string _receiptName;
    
        [DataMember]
        public string Address1
        {
            get { return _address1; }
            set
            {
                if (_address1 != value)
                {
                    PublishChanged("Address1", _address1, value);
                    RecordOriginalPropertyValue("Address1", _address1);
                    _address1 = value;
                    OnPropertyChanged("Address1");
                }
            }
        }
        private string _address1;
    
        [DataMember]
        public string Address2
        {
            get { return _address2; }
            set
            {
                if (_address2 != value)
                {
                    PublishChanged("Address2", _address2, value);
                    RecordOriginalPropertyValue("Address2", _address2);
                    _address2 = value;
                    OnPropertyChanged("Address2");
                }
            }
        }
        private string _address2;
    
        [DataMember]
        public string City
        {
            get { return _city; }
            set
            {
                if (_city != value)
                {
                    PublishChanged("City", _city, value);
                    RecordOriginalPropertyValue("City", _city);
                    _city = value;
                    OnPropertyChanged("City");
                }
            }
        }
        private string _city;
    
        [DataMember]
        public string State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    PublishChanged("State", _state, value);
                    RecordOriginalPropertyValue("State", _state);
                    _state = value;
                    OnPropertyChanged("State");
                }
            }
        }
        private string _state;
    
        [DataMember]
        public string Zip
        {
            get { return _zip; }
            set
            {
                if (_zip != value)
                {
                    PublishChanged("Zip", _zip, value);
                    RecordOriginalPropertyValue("Zip", _zip);
                    _zip = value;
                    OnPropertyChanged("Zip");
                }
            }
        }
        private string _zip;
    
        [DataMember]
        public string Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    PublishChanged("Status", _status, value);
                    RecordOriginalPropertyValue("Status", _status);
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }
        private string _status;
    
        [DataMember]
        public string Note
        {
            get { return _note; }
            set
            {
                if (_note != value)
                {
                    PublishChanged("Note", _note, value);
                    RecordOriginalPropertyValue("Note", _note);
                    _note = value;
                    OnPropertyChanged("Note");
                }
            }
        }
        private string _note;
    
        [DataMember]
        public long? CashierByUserId
        {
            get { return _cashierByUserId; }
            set
            {
                if (_cashierByUserId != value)
                {
                    PublishChanged("CashierByUserId", _cashierByUserId, value);
                    RecordOriginalPropertyValue("CashierByUserId", _cashierByUserId);
                    _cashierByUserId = value;
                    OnPropertyChanged("CashierByUserId");
                }
            }
        }
        private long? _cashierByUserId;
    
        [DataMember]
        public DateTime? CashierDate
        {
            get { return _cashierDate; }
            set
            {
                if (_cashierDate != value)
                {
                    PublishChanged("CashierDate", _cashierDate, value);
                    RecordOriginalPropertyValue("CashierDate", _cashierDate);
                    _cashierDate = value;
                    OnPropertyChanged("CashierDate");
                }
            }
        }
        private DateTime? _cashierDate;
    
        [DataMember]
        public long? VoidByUserId
        {
            get { return _voidByUserId; }
            set
            {
                if (_voidByUserId != value)
                {
                    PublishChanged("VoidByUserId", _voidByUserId, value);
                    RecordOriginalPropertyValue("VoidByUserId", _voidByUserId);
                    _voidByUserId = value;
                    OnPropertyChanged("VoidByUserId");
                }
            }
        }
        private long? _voidByUserId;
    
        [DataMember]
        public DateTime? VoidDate
        {
            get { return _voidDate; }
            set
            {
                if (_voidDate != value)
                {
                    PublishChanged("VoidDate", _voidDate, value);
                    RecordOriginalPropertyValue("VoidDate", _voidDate);
                    _voidDate = value;
                    OnPropertyChanged("VoidDate");
                }
            }
        }
        private DateTime? _voidDate;
    
        [DataMember]
        public DateTime? PriorCashierDate
        {
            get { return _priorCashierDate; }
            set
            {
                if (_priorCashierDate != value)
                {
                    PublishChanged("PriorCashierDate", _priorCashierDate, value);
                    RecordOriginalPropertyValue("PriorCashierDate", _priorCashierDate);
                    _priorCashierDate = value;
                    OnPropertyChanged("PriorCashierDate");
                }
            }
        }
        private DateTime? _priorCashierDate;
    
        [DataMember]
        public string Location
        {
            get { return _location; }
            set
            {
                if (_location != value)
                {
                    PublishChanged("Location", _location, value);
                    RecordOriginalPropertyValue("Location", _location);
                    _location = value;
                    OnPropertyChanged("Location");
                }
            }
        }
        private string _location;
    
        [DataMember]
        public long? CheckRequestNumber
        {
            get { return _checkRequestNumber; }
            set
            {
                if (_checkRequestNumber != value)
                {
                    PublishChanged("CheckRequestNumber", _checkRequestNumber, value);
                    RecordOriginalPropertyValue("CheckRequestNumber", _checkRequestNumber);
                    _checkRequestNumber = value;
                    OnPropertyChanged("CheckRequestNumber");
                }
            }
        }
        private long? _checkRequestNumber;
    
        [DataMember]
        public string CheckNumber
        {
            get { return _checkNumber; }
            set
            {
                if (_checkNumber != value)
                {
                    PublishChanged("CheckNumber", _checkNumber, value);
                    RecordOriginalPropertyValue("CheckNumber", _checkNumber);
                    _checkNumber = value;
                    OnPropertyChanged("CheckNumber");
                }
            }
        }
        private string _checkNumber;
    
        [DataMember]
        public DateTime? CheckDate
        {
            get { return _checkDate; }
            set
            {
                if (_checkDate != value)
                {
                    PublishChanged("CheckDate", _checkDate, value);
                    RecordOriginalPropertyValue("CheckDate", _checkDate);
                    _checkDate = value;
                    OnPropertyChanged("CheckDate");
                }
            }
        }
        private DateTime? _checkDate;
    
        [DataMember]
        public decimal? EscrowBalanceBefore
        {
            get { return _escrowBalanceBefore; }
            set
            {
                if (_escrowBalanceBefore != value)
                {
                    PublishChanged("EscrowBalanceBefore", _escrowBalanceBefore, value);
                    RecordOriginalPropertyValue("EscrowBalanceBefore", _escrowBalanceBefore);
                    _escrowBalanceBefore = value;
                    OnPropertyChanged("EscrowBalanceBefore");
                }
            }
        }
        private decimal? _escrowBalanceBefore;
    
        [DataMember]
        public decimal? EscrowAmountApplied
        {
            get { return _escrowAmountApplied; }
            set
            {
                if (_escrowAmountApplied != value)
                {
                    PublishChanged("EscrowAmountApplied", _escrowAmountApplied, value);
                    RecordOriginalPropertyValue("EscrowAmountApplied", _escrowAmountApplied);
                    _escrowAmountApplied = value;
                    OnPropertyChanged("EscrowAmountApplied");
                }
            }
        }
        private decimal? _escrowAmountApplied;
    
        [DataMember]
        public decimal? EscrowBalanceAfter
        {
            get { return _escrowBalanceAfter; }
            set
            {
                if (_escrowBalanceAfter != value)
                {
                    PublishChanged("EscrowBalanceAfter", _escrowBalanceAfter, value);
                    RecordOriginalPropertyValue("EscrowBalanceAfter", _escrowBalanceAfter);
                    _escrowBalanceAfter = value;
                    OnPropertyChanged("EscrowBalanceAfter");
                }
            }
        }
        private decimal? _escrowBalanceAfter;
    
        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    RecordOriginalPropertyValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
    
        [DataMember]
        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    RecordOriginalPropertyValue("CreateDate", _createDate);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }
        private DateTime _createDate;
    
        [DataMember]
        public long? ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    RecordOriginalPropertyValue("ModifyByUserId", _modifyByUserId);
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private long? _modifyByUserId;
    
        [DataMember]
        public DateTime? ModifyDate
        {
            get { return _modifyDate; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    RecordOriginalPropertyValue("ModifyDate", _modifyDate);
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private DateTime? _modifyDate;
    
        [DataMember]
        public string CheckNameLine2
        {
            get { return _checkNameLine2; }
            set
            {
                if (_checkNameLine2 != value)
                {
                    PublishChanged("CheckNameLine2", _checkNameLine2, value);
                    RecordOriginalPropertyValue("CheckNameLine2", _checkNameLine2);
                    _checkNameLine2 = value;
                    OnPropertyChanged("CheckNameLine2");
                }
            }
        }
        private string _checkNameLine2;
    
        [DataMember]
        public string CheckNameLine3
        {
            get { return _checkNameLine3; }
            set
            {
                if (_checkNameLine3 != value)
                {
                    PublishChanged("CheckNameLine3", _checkNameLine3, value);
                    RecordOriginalPropertyValue("CheckNameLine3", _checkNameLine3);
                    _checkNameLine3 = value;
                    OnPropertyChanged("CheckNameLine3");
                }
            }
        }
        private string _checkNameLine3;
    
        [DataMember]
        public string CheckNameLine4
        {
            get { return _checkNameLine4; }
            set
            {
                if (_checkNameLine4 != value)
                {
                    PublishChanged("CheckNameLine4", _checkNameLine4, value);
                    RecordOriginalPropertyValue("CheckNameLine4", _checkNameLine4);
                    _checkNameLine4 = value;
                    OnPropertyChanged("CheckNameLine4");
                }
            }
        }
        private string _checkNameLine4;
    
        [DataMember]
        public string CheckNameCareOf
        {
            get { return _checkNameCareOf; }
            set
            {
                if (_checkNameCareOf != value)
                {
                    PublishChanged("CheckNameCareOf", _checkNameCareOf, value);
                    RecordOriginalPropertyValue("CheckNameCareOf", _checkNameCareOf);
                    _checkNameCareOf = value;
                    OnPropertyChanged("CheckNameCareOf");
                }
            }
        }
        private string _checkNameCareOf;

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
                    FixupOrder(previousValue);
                    OnNavigationPropertyChanged("Order");
                }
            }
        }
        private Order _order;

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
            if (ChangeTracker.State == ObjectState.Modified)
            {
                Dirty = true;
            }
        }
    
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        // Records the original value; a null nullable value is recorded as the default of its underlying type
        private void RecordOriginalPropertyValue<T>(string propertyName, T originalValue)
        {
            if (originalValue != null || typeof(T) == typeof(string))
            {
                ChangeTracker.RecordOriginalValue(propertyName, originalValue);
                return;
            }

            Type declaredType = TypeExtensions.GetDeclaredType(originalValue);
            if (declaredType == TypeExtensions.GetNullableDate())
                ChangeTracker.RecordOriginalValue(propertyName, DateTime.MinValue);
            else if (declaredType == TypeExtensions.GetNullableBool())
                ChangeTracker.RecordOriginalValue(propertyName, false);
            else if (declaredType == TypeExtensions.GetNullableInt())
                ChangeTracker.RecordOriginalValue(propertyName, 0);
            else if (declaredType == TypeExtensions.GetNullableLong())
                ChangeTracker.RecordOriginalValue(propertyName, 0L);
            else if (declaredType == TypeExtensions.GetNullableInt16())
                ChangeTracker.RecordOriginalValue(propertyName, (short)0);
            else if (declaredType == TypeExtensions.GetNullableDecimal())
                ChangeTracker.RecordOriginalValue(propertyName, decimal.Zero);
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
            Order = null;
        }

        #endregion
        #region Association Fixup
    
        private void FixupOrder(Order previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.CheckRequests.Contains(this))
            {
                previousValue.CheckRequests.Remove(this);
            }

            if (Order != null)
            {
                if (!Order.CheckRequests.Contains(this))
                {
                    Order.CheckRequests.Add(this);
                }
                OrderId = Order.Id;
            }
            else
            {
                OrderId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Order")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Order"], Order))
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

        #endregion
    }
}

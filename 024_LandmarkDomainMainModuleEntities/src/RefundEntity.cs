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
    [KnownType(typeof(RefundApproval))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class Refund : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IRefund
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
        public Nullable<DateTime> ModifyDate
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
        private Nullable<DateTime> _modifyDate;
    
        [DataMember]
        public Nullable<long> ModifyByUserId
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
        private Nullable<long> _modifyByUserId;
    
        [DataMember]
        public Nullable<long> ReceiptId
        {
            get { return _receiptId; }
            set
            {
                if (_receiptId != value)
                {
                    PublishChanged("ReceiptId", _receiptId, value);
                    RecordOriginalPropertyValue("ReceiptId", _receiptId);
                    _receiptId = value;
                    OnPropertyChanged("ReceiptId");
                }
            }
        }
        private Nullable<long> _receiptId;
    
        [DataMember]
        public Nullable<DateTime> VoidDate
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
        private Nullable<DateTime> _voidDate;
    
        [DataMember]
        public Nullable<long> VoidByUserId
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
        private Nullable<long> _voidByUserId;
    
        [DataMember]
        public string RefundReason
        {
            get { return _refundReason; }
            set
            {
                if (_refundReason != value)
                {
                    PublishChanged("RefundReason", _refundReason, value);
                    RecordOriginalPropertyValue("RefundReason", _refundReason);
                    _refundReason = value;
                    OnPropertyChanged("RefundReason");
                }
            }
        }
        private string _refundReason;
    
        [DataMember]
        public string CheckName
        {
            get { return _checkName; }
            set
            {
                if (_checkName != value)
                {
                    PublishChanged("CheckName", _checkName, value);
                    RecordOriginalPropertyValue("CheckName", _checkName);
                    _checkName = value;
                    OnPropertyChanged("CheckName");
                }
            }
        }
        private string _checkName;
    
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
        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set
            {
                if (_phoneNumber != value)
                {
                    PublishChanged("PhoneNumber", _phoneNumber, value);
                    RecordOriginalPropertyValue("PhoneNumber", _phoneNumber);
                    _phoneNumber = value;
                    OnPropertyChanged("PhoneNumber");
                }
            }
        }
        private string _phoneNumber;
    
        [DataMember]
        public Nullable<long> CheckNumber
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
        private Nullable<long> _checkNumber;
    
        [DataMember]
        public string BatchNumber
        {
            get { return _batchNumber; }
            set
            {
                if (_batchNumber != value)
                {
                    PublishChanged("BatchNumber", _batchNumber, value);
                    RecordOriginalPropertyValue("BatchNumber", _batchNumber);
                    _batchNumber = value;
                    OnPropertyChanged("BatchNumber");
                }
            }
        }
        private string _batchNumber;
    
        [DataMember]
        public Nullable<decimal> RefundAmount
        {
            get { return _refundAmount; }
            set
            {
                if (_refundAmount != value)
                {
                    PublishChanged("RefundAmount", _refundAmount, value);
                    RecordOriginalPropertyValue("RefundAmount", _refundAmount);
                    _refundAmount = value;
                    OnPropertyChanged("RefundAmount");
                }
            }
        }
        private Nullable<decimal> _refundAmount;
    
        [DataMember]
        public Nullable<DateTime> ExportDate
        {
            get { return _exportDate; }
            set
            {
                if (_exportDate != value)
                {
                    PublishChanged("ExportDate", _exportDate, value);
                    RecordOriginalPropertyValue("ExportDate", _exportDate);
                    _exportDate = value;
                    OnPropertyChanged("ExportDate");
                }
            }
        }
        private Nullable<DateTime> _exportDate;
    
        [DataMember]
        public Nullable<long> ExportByUserId
        {
            get { return _exportByUserId; }
            set
            {
                if (_exportByUserId != value)
                {
                    PublishChanged("ExportByUserId", _exportByUserId, value);
                    RecordOriginalPropertyValue("ExportByUserId", _exportByUserId);
                    _exportByUserId = value;
                    OnPropertyChanged("ExportByUserId");
                }
            }
        }
        private Nullable<long> _exportByUserId;
    
        [DataMember]
        public Nullable<long> CombineToRefundId
        {
            get { return _combineToRefundId; }
            set
            {
                if (_combineToRefundId != value)
                {
                    PublishChanged("CombineToRefundId", _combineToRefundId, value);
                    RecordOriginalPropertyValue("CombineToRefundId", _combineToRefundId);
                    _combineToRefundId = value;
                    OnPropertyChanged("CombineToRefundId");
                }
            }
        }
        private Nullable<long> _combineToRefundId;
    
        [DataMember]
        public Nullable<DateTime> CheckPrintDate
        {
            get { return _checkPrintDate; }
            set
            {
                if (_checkPrintDate != value)
                {
                    PublishChanged("CheckPrintDate", _checkPrintDate, value);
                    RecordOriginalPropertyValue("CheckPrintDate", _checkPrintDate);
                    _checkPrintDate = value;
                    OnPropertyChanged("CheckPrintDate");
                }
            }
        }
        private Nullable<DateTime> _checkPrintDate;
    
        [DataMember]
        public Nullable<long> OrderId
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
        private Nullable<long> _orderId;
    
        [DataMember]
        public Nullable<bool> Approved
        {
            get { return _approved; }
            set
            {
                if (_approved != value)
                {
                    PublishChanged("Approved", _approved, value);
                    RecordOriginalPropertyValue("Approved", _approved);
                    _approved = value;
                    OnPropertyChanged("Approved");
                }
            }
        }
        private Nullable<bool> _approved;
    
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
        public string CheckType
        {
            get { return _checkType; }
            set
            {
                if (_checkType != value)
                {
                    PublishChanged("CheckType", _checkType, value);
                    RecordOriginalPropertyValue("CheckType", _checkType);
                    _checkType = value;
                    OnPropertyChanged("CheckType");
                }
            }
        }
        private string _checkType;
    
        [DataMember]
        public Nullable<long> CheckRequestId
        {
            get { return _checkRequestId; }
            set
            {
                if (_checkRequestId != value)
                {
                    PublishChanged("CheckRequestId", _checkRequestId, value);
                    RecordOriginalPropertyValue("CheckRequestId", _checkRequestId);
                    _checkRequestId = value;
                    OnPropertyChanged("CheckRequestId");
                }
            }
        }
        private Nullable<long> _checkRequestId;
    
        [DataMember]
        public Nullable<bool> Denied
        {
            get { return _denied; }
            set
            {
                if (_denied != value)
                {
                    PublishChanged("Denied", _denied, value);
                    RecordOriginalPropertyValue("Denied", _denied);
                    _denied = value;
                    OnPropertyChanged("Denied");
                }
            }
        }
        private Nullable<bool> _denied;
    
        [DataMember]
        public Nullable<DateTime> ValidDate
        {
            get { return _validDate; }
            set
            {
                if (_validDate != value)
                {
                    PublishChanged("ValidDate", _validDate, value);
                    RecordOriginalPropertyValue("ValidDate", _validDate);
                    _validDate = value;
                    OnPropertyChanged("ValidDate");
                }
            }
        }
        private Nullable<DateTime> _validDate;
    
        [DataMember]
        public Nullable<bool> ByPassValidDate
        {
            get { return _byPassValidDate; }
            set
            {
                if (_byPassValidDate != value)
                {
                    PublishChanged("ByPassValidDate", _byPassValidDate, value);
                    RecordOriginalPropertyValue("ByPassValidDate", _byPassValidDate);
                    _byPassValidDate = value;
                    OnPropertyChanged("ByPassValidDate");
                }
            }
        }
        private Nullable<bool> _byPassValidDate;
    
        [DataMember]
        public Nullable<DateTime> ApprovedDate
        {
            get { return _approvedDate; }
            set
            {
                if (_approvedDate != value)
                {
                    PublishChanged("ApprovedDate", _approvedDate, value);
                    RecordOriginalPropertyValue("ApprovedDate", _approvedDate);
                    _approvedDate = value;
                    OnPropertyChanged("ApprovedDate");
                }
            }
        }
        private Nullable<DateTime> _approvedDate;
    
        [DataMember]
        public Nullable<DateTime> DeniedDate
        {
            get { return _deniedDate; }
            set
            {
                if (_deniedDate != value)
                {
                    PublishChanged("DeniedDate", _deniedDate, value);
                    RecordOriginalPropertyValue("DeniedDate", _deniedDate);
                    _deniedDate = value;
                    OnPropertyChanged("DeniedDate");
                }
            }
        }
        private Nullable<DateTime> _deniedDate;
    
        [DataMember]
        public Nullable<long> DocumentId
        {
            get { return _documentId; }
            set
            {
                if (_documentId != value)
                {
                    PublishChanged("DocumentId", _documentId, value);
                    RecordOriginalPropertyValue("DocumentId", _documentId);
                    _documentId = value;
                    OnPropertyChanged("DocumentId");
                }
            }
        }
        private Nullable<long> _documentId;
    
        [DataMember]
        public Nullable<int> DocumentSequence
        {
            get { return _documentSequence; }
            set
            {
                if (_documentSequence != value)
                {
                    PublishChanged("DocumentSequence", _documentSequence, value);
                    RecordOriginalPropertyValue("DocumentSequence", _documentSequence);
                    _documentSequence = value;
                    OnPropertyChanged("DocumentSequence");
                }
            }
        }
        private Nullable<int> _documentSequence;
    
        [DataMember]
        public Nullable<decimal> Cip1Amount
        {
            get { return _cip1Amount; }
            set
            {
                if (_cip1Amount != value)
                {
                    PublishChanged("Cip1Amount", _cip1Amount, value);
                    RecordOriginalPropertyValue("Cip1Amount", _cip1Amount);
                    _cip1Amount = value;
                    OnPropertyChanged("Cip1Amount");
                }
            }
        }
        private Nullable<decimal> _cip1Amount;
    
        [DataMember]
        public Nullable<long> Cip1GlId
        {
            get { return _cip1GlId; }
            set
            {
                if (_cip1GlId != value)
                {
                    PublishChanged("Cip1GlId", _cip1GlId, value);
                    RecordOriginalPropertyValue("Cip1GlId", _cip1GlId);
                    _cip1GlId = value;
                    OnPropertyChanged("Cip1GlId");
                }
            }
        }
        private Nullable<long> _cip1GlId;
    
        [DataMember]
        public Nullable<decimal> Cip2Amount
        {
            get { return _cip2Amount; }
            set
            {
                if (_cip2Amount != value)
                {
                    PublishChanged("Cip2Amount", _cip2Amount, value);
                    RecordOriginalPropertyValue("Cip2Amount", _cip2Amount);
                    _cip2Amount = value;
                    OnPropertyChanged("Cip2Amount");
                }
            }
        }
        private Nullable<decimal> _cip2Amount;
    
        [DataMember]
        public Nullable<long> Cip2GlId
        {
            get { return _cip2GlId; }
            set
            {
                if (_cip2GlId != value)
                {
                    PublishChanged("Cip2GlId", _cip2GlId, value);
                    RecordOriginalPropertyValue("Cip2GlId", _cip2GlId);
                    _cip2GlId = value;
                    OnPropertyChanged("Cip2GlId");
                }
            }
        }
        private Nullable<long> _cip2GlId;
    
        [DataMember]
        public Nullable<decimal> Cip1InterestAmount
        {
            get { return _cip1InterestAmount; }
            set
            {
                if (_cip1InterestAmount != value)
                {
                    PublishChanged("Cip1InterestAmount", _cip1InterestAmount, value);
                    RecordOriginalPropertyValue("Cip1InterestAmount", _cip1InterestAmount);
                    _cip1InterestAmount = value;
                    OnPropertyChanged("Cip1InterestAmount");
                }
            }
        }
        private Nullable<decimal> _cip1InterestAmount;
    
        [DataMember]
        public Nullable<long> Cip1InterestGlId
        {
            get { return _cip1InterestGlId; }
            set
            {
                if (_cip1InterestGlId != value)
                {
                    PublishChanged("Cip1InterestGlId", _cip1InterestGlId, value);
                    RecordOriginalPropertyValue("Cip1InterestGlId", _cip1InterestGlId);
                    _cip1InterestGlId = value;
                    OnPropertyChanged("Cip1InterestGlId");
                }
            }
        }
        private Nullable<long> _cip1InterestGlId;
    
        [DataMember]
        public Nullable<decimal> Cip2InterestAmount
        {
            get { return _cip2InterestAmount; }
            set
            {
                if (_cip2InterestAmount != value)
                {
                    PublishChanged("Cip2InterestAmount", _cip2InterestAmount, value);
                    RecordOriginalPropertyValue("Cip2InterestAmount", _cip2InterestAmount);
                    _cip2InterestAmount = value;
                    OnPropertyChanged("Cip2InterestAmount");
                }
            }
        }
        private Nullable<decimal> _cip2InterestAmount;
    
        [DataMember]
        public Nullable<long> Cip2InterestGlId
        {
            get { return _cip2InterestGlId; }
            set
            {
                if (_cip2InterestGlId != value)
                {
                    PublishChanged("Cip2InterestGlId", _cip2InterestGlId, value);
                    RecordOriginalPropertyValue("Cip2InterestGlId", _cip2InterestGlId);
                    _cip2InterestGlId = value;
                    OnPropertyChanged("Cip2InterestGlId");
                }
            }
        }
        private Nullable<long> _cip2InterestGlId;
    
        [DataMember]
        public Nullable<decimal> AccruedInterest
        {
            get { return _accruedInterest; }
            set
            {
                if (_accruedInterest != value)
                {
                    PublishChanged("AccruedInterest", _accruedInterest, value);
                    RecordOriginalPropertyValue("AccruedInterest", _accruedInterest);
                    _accruedInterest = value;
                    OnPropertyChanged("AccruedInterest");
                }
            }
        }
        private Nullable<decimal> _accruedInterest;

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
    
        [DataMember]
        public TrackableCollection<RefundApproval> RefundApprovals
        {
            get
            {
                if (_refundApprovals == null)
                {
                    _refundApprovals = new TrackableCollection<RefundApproval>();
                    _refundApprovals.CollectionChanged += FixupRefundApprovals;
                }
                return _refundApprovals;
            }
            set
            {
                if (!ReferenceEquals(_refundApprovals, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_refundApprovals != null)
                        _refundApprovals.CollectionChanged -= FixupRefundApprovals;
                    _refundApprovals = value;
                    if (_refundApprovals != null)
                        _refundApprovals.CollectionChanged += FixupRefundApprovals;
                    OnNavigationPropertyChanged("RefundApprovals");
                }
            }
        }
        private TrackableCollection<RefundApproval> _refundApprovals;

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
            RefundApprovals.Clear();
        }

        #endregion
        #region Association Fixup
    
        private void FixupOrder(Order previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Refunds.Contains(this))
            {
                previousValue.Refunds.Remove(this);
            }

            if (Order != null)
            {
                if (!Order.Refunds.Contains(this))
                {
                    Order.Refunds.Add(this);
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
    
        private void FixupRefundApprovals(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (RefundApproval item in e.NewItems)
                {
                    item.Refund = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("RefundApprovals", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (RefundApproval item in e.OldItems)
                {
                    if (ReferenceEquals(item.Refund, this))
                    {
                        item.Refund = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("RefundApprovals", item);
                    }
                }
            }
        }

        #endregion
    }
}

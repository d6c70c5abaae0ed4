using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(PaymentType))]
    [KnownType(typeof(Receipt))]
    [KnownType(typeof(ReceiptPaymentImage))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class ReceiptPayment : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IReceiptPayment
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
        public Nullable<long> ReceiptId
        {
            get { return _receiptId; }
            set
            {
                if (_receiptId != value)
                {
                    PublishChanged("ReceiptId", _receiptId, value);
                    RecordOriginalPropertyValue("ReceiptId", _receiptId);
                    if (!IsDeserializing && Receipt != null && Receipt.Id != value)
                        Receipt = null;
                    _receiptId = value;
                    OnPropertyChanged("ReceiptId");
                }
            }
        }
        private Nullable<long> _receiptId;
    
        [DataMember]
        public Nullable<long> PaymentTypeId
        {
            get { return _paymentTypeId; }
            set
            {
                if (_paymentTypeId != value)
                {
                    PublishChanged("PaymentTypeId", _paymentTypeId, value);
                    RecordOriginalPropertyValue("PaymentTypeId", _paymentTypeId);
                    if (!IsDeserializing && PaymentType != null && PaymentType.Id != value)
                        PaymentType = null;
                    _paymentTypeId = value;
                    OnPropertyChanged("PaymentTypeId");
                }
            }
        }
        private Nullable<long> _paymentTypeId;
    
        [DataMember]
        public Nullable<decimal> PaymentAmountTendered
        {
            get { return _paymentAmountTendered; }
            set
            {
                if (_paymentAmountTendered != value)
                {
                    PublishChanged("PaymentAmountTendered", _paymentAmountTendered, value);
                    RecordOriginalPropertyValue("PaymentAmountTendered", _paymentAmountTendered);
                    _paymentAmountTendered = value;
                    OnPropertyChanged("PaymentAmountTendered");
                }
            }
        }
        private Nullable<decimal> _paymentAmountTendered;
    
        [DataMember]
        public Nullable<decimal> PaymentAmount
        {
            get { return _paymentAmount; }
            set
            {
                if (_paymentAmount != value)
                {
                    PublishChanged("PaymentAmount", _paymentAmount, value);
                    RecordOriginalPropertyValue("PaymentAmount", _paymentAmount);
                    _paymentAmount = value;
                    OnPropertyChanged("PaymentAmount");
                }
            }
        }
        private Nullable<decimal> _paymentAmount;
    
        [DataMember]
        public Nullable<decimal> Refund
        {
            get { return _refund; }
            set
            {
                if (_refund != value)
                {
                    PublishChanged("Refund", _refund, value);
                    RecordOriginalPropertyValue("Refund", _refund);
                    _refund = value;
                    OnPropertyChanged("Refund");
                }
            }
        }
        private Nullable<decimal> _refund;
    
        [DataMember]
        public Nullable<decimal> Change
        {
            get { return _change; }
            set
            {
                if (_change != value)
                {
                    PublishChanged("Change", _change, value);
                    RecordOriginalPropertyValue("Change", _change);
                    _change = value;
                    OnPropertyChanged("Change");
                }
            }
        }
        private Nullable<decimal> _change;
    
        [DataMember]
        public Nullable<decimal> Overage
        {
            get { return _overage; }
            set
            {
                if (_overage != value)
                {
                    PublishChanged("Overage", _overage, value);
                    RecordOriginalPropertyValue("Overage", _overage);
                    _overage = value;
                    OnPropertyChanged("Overage");
                }
            }
        }
        private Nullable<decimal> _overage;
    
        [DataMember]
        public string ReferenceNumber
        {
            get { return _referenceNumber; }
            set
            {
                if (_referenceNumber != value)
                {
                    PublishChanged("ReferenceNumber", _referenceNumber, value);
                    RecordOriginalPropertyValue("ReferenceNumber", _referenceNumber);
                    _referenceNumber = value;
                    OnPropertyChanged("ReferenceNumber");
                }
            }
        }
        private string _referenceNumber;
    
        [DataMember]
        public byte[] Signature
        {
            get { return _signature; }
            set
            {
                if (_signature != value)
                {
                    PublishChanged("Signature", _signature, value);
                    RecordOriginalPropertyValue("Signature", _signature);
                    _signature = value;
                    OnPropertyChanged("Signature");
                }
            }
        }
        private byte[] _signature;
    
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
        public Nullable<long> GLNumberId
        {
            get { return _gLNumberId; }
            set
            {
                if (_gLNumberId != value)
                {
                    PublishChanged("GLNumberId", _gLNumberId, value);
                    RecordOriginalPropertyValue("GLNumberId", _gLNumberId);
                    _gLNumberId = value;
                    OnPropertyChanged("GLNumberId");
                }
            }
        }
        private Nullable<long> _gLNumberId;
    
        [DataMember]
        public Nullable<long> CloseOutId
        {
            get { return _closeOutId; }
            set
            {
                if (_closeOutId != value)
                {
                    PublishChanged("CloseOutId", _closeOutId, value);
                    RecordOriginalPropertyValue("CloseOutId", _closeOutId);
                    _closeOutId = value;
                    OnPropertyChanged("CloseOutId");
                }
            }
        }
        private Nullable<long> _closeOutId;
    
        [DataMember]
        public Nullable<decimal> UVPaymentAmount
        {
            get { return _uVPaymentAmount; }
            set
            {
                if (_uVPaymentAmount != value)
                {
                    PublishChanged("UVPaymentAmount", _uVPaymentAmount, value);
                    RecordOriginalPropertyValue("UVPaymentAmount", _uVPaymentAmount);
                    _uVPaymentAmount = value;
                    OnPropertyChanged("UVPaymentAmount");
                }
            }
        }
        private Nullable<decimal> _uVPaymentAmount;
    
        [DataMember]
        public string AuthorizationCode
        {
            get { return _authorizationCode; }
            set
            {
                if (_authorizationCode != value)
                {
                    PublishChanged("AuthorizationCode", _authorizationCode, value);
                    RecordOriginalPropertyValue("AuthorizationCode", _authorizationCode);
                    _authorizationCode = value;
                    OnPropertyChanged("AuthorizationCode");
                }
            }
        }
        private string _authorizationCode;
    
        [DataMember]
        public string Info
        {
            get { return _info; }
            set
            {
                if (_info != value)
                {
                    PublishChanged("Info", _info, value);
                    RecordOriginalPropertyValue("Info", _info);
                    _info = value;
                    OnPropertyChanged("Info");
                }
            }
        }
        private string _info;
    
        [DataMember]
        public string DLNumber
        {
            get { return _dLNumber; }
            set
            {
                if (_dLNumber != value)
                {
                    PublishChanged("DLNumber", _dLNumber, value);
                    RecordOriginalPropertyValue("DLNumber", _dLNumber);
                    _dLNumber = value;
                    OnPropertyChanged("DLNumber");
                }
            }
        }
        private string _dLNumber;
    
        [DataMember]
        public Nullable<decimal> OutsideCreditCardFee
        {
            get { return _outsideCreditCardFee; }
            set
            {
                if (_outsideCreditCardFee != value)
                {
                    PublishChanged("OutsideCreditCardFee", _outsideCreditCardFee, value);
                    RecordOriginalPropertyValue("OutsideCreditCardFee", _outsideCreditCardFee);
                    _outsideCreditCardFee = value;
                    OnPropertyChanged("OutsideCreditCardFee");
                }
            }
        }
        private Nullable<decimal> _outsideCreditCardFee;
    
        [DataMember]
        public string CreditCardPhoneNumber
        {
            get { return _creditCardPhoneNumber; }
            set
            {
                if (_creditCardPhoneNumber != value)
                {
                    PublishChanged("CreditCardPhoneNumber", _creditCardPhoneNumber, value);
                    RecordOriginalPropertyValue("CreditCardPhoneNumber", _creditCardPhoneNumber);
                    _creditCardPhoneNumber = value;
                    OnPropertyChanged("CreditCardPhoneNumber");
                }
            }
        }
        private string _creditCardPhoneNumber;
    
        [DataMember]
        public string CreditCardFirstName
        {
            get { return _creditCardFirstName; }
            set
            {
                if (_creditCardFirstName != value)
                {
                    PublishChanged("CreditCardFirstName", _creditCardFirstName, value);
                    RecordOriginalPropertyValue("CreditCardFirstName", _creditCardFirstName);
                    _creditCardFirstName = value;
                    OnPropertyChanged("CreditCardFirstName");
                }
            }
        }
        private string _creditCardFirstName;
    
        [DataMember]
        public string CreditCardLastName
        {
            get { return _creditCardLastName; }
            set
            {
                if (_creditCardLastName != value)
                {
                    PublishChanged("CreditCardLastName", _creditCardLastName, value);
                    RecordOriginalPropertyValue("CreditCardLastName", _creditCardLastName);
                    _creditCardLastName = value;
                    OnPropertyChanged("CreditCardLastName");
                }
            }
        }
        private string _creditCardLastName;
    
        [DataMember]
        public Nullable<long> InvoiceOrderId
        {
            get { return _invoiceOrderId; }
            set
            {
                if (_invoiceOrderId != value)
                {
                    PublishChanged("InvoiceOrderId", _invoiceOrderId, value);
                    RecordOriginalPropertyValue("InvoiceOrderId", _invoiceOrderId);
                    _invoiceOrderId = value;
                    OnPropertyChanged("InvoiceOrderId");
                }
            }
        }
        private Nullable<long> _invoiceOrderId;
    
        [DataMember]
        public string ACHPrevReferenceNumber
        {
            get { return _aCHPrevReferenceNumber; }
            set
            {
                if (_aCHPrevReferenceNumber != value)
                {
                    PublishChanged("ACHPrevReferenceNumber", _aCHPrevReferenceNumber, value);
                    RecordOriginalPropertyValue("ACHPrevReferenceNumber", _aCHPrevReferenceNumber);
                    _aCHPrevReferenceNumber = value;
                    OnPropertyChanged("ACHPrevReferenceNumber");
                }
            }
        }
        private string _aCHPrevReferenceNumber;
    
        [DataMember]
        public string Payor
        {
            get { return _payor; }
            set
            {
                if (_payor != value)
                {
                    PublishChanged("Payor", _payor, value);
                    RecordOriginalPropertyValue("Payor", _payor);
                    _payor = value;
                    OnPropertyChanged("Payor");
                }
            }
        }
        private string _payor;
    
        [DataMember]
        public Nullable<bool> NSF
        {
            get { return _nSF; }
            set
            {
                if (_nSF != value)
                {
                    PublishChanged("NSF", _nSF, value);
                    RecordOriginalPropertyValue("NSF", _nSF);
                    _nSF = value;
                    OnPropertyChanged("NSF");
                }
            }
        }
        private Nullable<bool> _nSF;
    
        [DataMember]
        public string PayorAddress1
        {
            get { return _payorAddress1; }
            set
            {
                if (_payorAddress1 != value)
                {
                    PublishChanged("PayorAddress1", _payorAddress1, value);
                    RecordOriginalPropertyValue("PayorAddress1", _payorAddress1);
                    _payorAddress1 = value;
                    OnPropertyChanged("PayorAddress1");
                }
            }
        }
        private string _payorAddress1;
    
        [DataMember]
        public string PayorAddress2
        {
            get { return _payorAddress2; }
            set
            {
                if (_payorAddress2 != value)
                {
                    PublishChanged("PayorAddress2", _payorAddress2, value);
                    RecordOriginalPropertyValue("PayorAddress2", _payorAddress2);
                    _payorAddress2 = value;
                    OnPropertyChanged("PayorAddress2");
                }
            }
        }
        private string _payorAddress2;
    
        [DataMember]
        public string PayorCity
        {
            get { return _payorCity; }
            set
            {
                if (_payorCity != value)
                {
                    PublishChanged("PayorCity", _payorCity, value);
                    RecordOriginalPropertyValue("PayorCity", _payorCity);
                    _payorCity = value;
                    OnPropertyChanged("PayorCity");
                }
            }
        }
        private string _payorCity;
    
        [DataMember]
        public string PayorState
        {
            get { return _payorState; }
            set
            {
                if (_payorState != value)
                {
                    PublishChanged("PayorState", _payorState, value);
                    RecordOriginalPropertyValue("PayorState", _payorState);
                    _payorState = value;
                    OnPropertyChanged("PayorState");
                }
            }
        }
        private string _payorState;
    
        [DataMember]
        public string PayorZip
        {
            get { return _payorZip; }
            set
            {
                if (_payorZip != value)
                {
                    PublishChanged("PayorZip", _payorZip, value);
                    RecordOriginalPropertyValue("PayorZip", _payorZip);
                    _payorZip = value;
                    OnPropertyChanged("PayorZip");
                }
            }
        }
        private string _payorZip;
    
        [DataMember]
        public string PaymentToken
        {
            get { return _paymentToken; }
            set
            {
                if (_paymentToken != value)
                {
                    PublishChanged("PaymentToken", _paymentToken, value);
                    RecordOriginalPropertyValue("PaymentToken", _paymentToken);
                    _paymentToken = value;
                    OnPropertyChanged("PaymentToken");
                }
            }
        }
        private string _paymentToken;
    
        [DataMember]
        public string ExternalRequest
        {
            get { return _externalRequest; }
            set
            {
                if (_externalRequest != value)
                {
                    PublishChanged("ExternalRequest", _externalRequest, value);
                    RecordOriginalPropertyValue("ExternalRequest", _externalRequest);
                    _externalRequest = value;
                    OnPropertyChanged("ExternalRequest");
                }
            }
        }
        private string _externalRequest;
    
        [DataMember]
        public string PayorLine2
        {
            get { return _payorLine2; }
            set
            {
                if (_payorLine2 != value)
                {
                    PublishChanged("PayorLine2", _payorLine2, value);
                    RecordOriginalPropertyValue("PayorLine2", _payorLine2);
                    _payorLine2 = value;
                    OnPropertyChanged("PayorLine2");
                }
            }
        }
        private string _payorLine2;
    
        [DataMember]
        public string PayorLine3
        {
            get { return _payorLine3; }
            set
            {
                if (_payorLine3 != value)
                {
                    PublishChanged("PayorLine3", _payorLine3, value);
                    RecordOriginalPropertyValue("PayorLine3", _payorLine3);
                    _payorLine3 = value;
                    OnPropertyChanged("PayorLine3");
                }
            }
        }
        private string _payorLine3;
    
        [DataMember]
        public string PayorLine4
        {
            get { return _payorLine4; }
            set
            {
                if (_payorLine4 != value)
                {
                    PublishChanged("PayorLine4", _payorLine4, value);
                    RecordOriginalPropertyValue("PayorLine4", _payorLine4);
                    _payorLine4 = value;
                    OnPropertyChanged("PayorLine4");
                }
            }
        }
        private string _payorLine4;
    
        [DataMember]
        public string PayorCareOf
        {
            get { return _payorCareOf; }
            set
            {
                if (_payorCareOf != value)
                {
                    PublishChanged("PayorCareOf", _payorCareOf, value);
                    RecordOriginalPropertyValue("PayorCareOf", _payorCareOf);
                    _payorCareOf = value;
                    OnPropertyChanged("PayorCareOf");
                }
            }
        }
        private string _payorCareOf;

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public PaymentType PaymentType
        {
            get { return _paymentType; }
            set
            {
                if (!ReferenceEquals(_paymentType, value))
                {
                    var previousValue = _paymentType;
                    _paymentType = value;
                    FixupPaymentType(previousValue);
                    OnNavigationPropertyChanged("PaymentType");
                }
            }
        }
        private PaymentType _paymentType;
    
        [DataMember]
        public Receipt Receipt
        {
            get { return _receipt; }
            set
            {
                if (!ReferenceEquals(_receipt, value))
                {
                    var previousValue = _receipt;
                    _receipt = value;
                    FixupReceipt(previousValue);
                    OnNavigationPropertyChanged("Receipt");
                }
            }
        }
        private Receipt _receipt;
    
        [DataMember]
        public TrackableCollection<ReceiptPaymentImage> ReceiptPaymentImages
        {
            get
            {
                if (_receiptPaymentImages == null)
                {
                    _receiptPaymentImages = new TrackableCollection<ReceiptPaymentImage>();
                    _receiptPaymentImages.CollectionChanged += FixupReceiptPaymentImages;
                }
                return _receiptPaymentImages;
            }
            set
            {
                if (!ReferenceEquals(_receiptPaymentImages, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_receiptPaymentImages != null)
                        _receiptPaymentImages.CollectionChanged -= FixupReceiptPaymentImages;
                    _receiptPaymentImages = value;
                    if (_receiptPaymentImages != null)
                        _receiptPaymentImages.CollectionChanged += FixupReceiptPaymentImages;
                    OnNavigationPropertyChanged("ReceiptPaymentImages");
                }
            }
        }
        private TrackableCollection<ReceiptPaymentImage> _receiptPaymentImages;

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
            PaymentType = null;
            Receipt = null;
            ReceiptPaymentImages.Clear();
        }

        #endregion
        #region Association Fixup
    
        private void FixupPaymentType(PaymentType previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.ReceiptPayments.Contains(this))
            {
                previousValue.ReceiptPayments.Remove(this);
            }

            if (PaymentType != null)
            {
                if (!PaymentType.ReceiptPayments.Contains(this))
                {
                    PaymentType.ReceiptPayments.Add(this);
                }
                PaymentTypeId = PaymentType.Id;
            }
            else
            {
                PaymentTypeId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("PaymentType")
                    && ReferenceEquals(ChangeTracker.OriginalValues["PaymentType"], PaymentType))
                {
                    ChangeTracker.OriginalValues.Remove("PaymentType");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("PaymentType", previousValue);
                }
                if (PaymentType != null && !PaymentType.ChangeTracker.ChangeTrackingEnabled)
                {
                    PaymentType.StartTracking();
                }
            }
        }
    
        private void FixupReceipt(Receipt previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.ReceiptPayments.Contains(this))
            {
                previousValue.ReceiptPayments.Remove(this);
            }

            if (Receipt != null)
            {
                if (!Receipt.ReceiptPayments.Contains(this))
                {
                    Receipt.ReceiptPayments.Add(this);
                }
                ReceiptId = Receipt.Id;
            }
            else
            {
                ReceiptId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Receipt")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Receipt"], Receipt))
                {
                    ChangeTracker.OriginalValues.Remove("Receipt");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Receipt", previousValue);
                }
                if (Receipt != null && !Receipt.ChangeTracker.ChangeTrackingEnabled)
                {
                    Receipt.StartTracking();
                }
            }
        }
    
        private void FixupReceiptPaymentImages(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ReceiptPaymentImage item in e.NewItems)
                {
                    item.ReceiptPayment = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ReceiptPaymentImages", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ReceiptPaymentImage item in e.OldItems)
                {
                    if (ReferenceEquals(item.ReceiptPayment, this))
                    {
                        item.ReceiptPayment = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ReceiptPaymentImages", item);
                    }
                }
            }
        }

        #endregion
    }
}

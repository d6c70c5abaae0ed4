/*
 * Stores a receipt as a self-tracking entity. Scalar setters follow the shared sequence: compare,
 * publish, record the old value, assign, notify. Three references (CheckRequest, Order, Document)
 * are kept in step through Fixup methods. Four child collections (DocumentFees, ReceiptPayments,
 * ReceiptGLs, ReceiptDetails) are FixupCollection instances created on first read, and their
 * CollectionChanged events drive a matching fixup handler. Replacing a whole collection re-points
 * each item's Receipt reference. When the tracker's new state is Deleted, only the three single
 * references are cleared; the collections stay as they are.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;
 

namespace Landmark.Domain.MainModule.Entities
{
    [ExcludeFromCodeCoverage]
    [DataContract(IsReference = true)]
    [KnownType(typeof(CheckRequest))]
    [KnownType(typeof(Order))]
    [KnownType(typeof(Document))]
    [KnownType(typeof(DocumentFee))]
    [KnownType(typeof(ReceiptPayment))]
    [KnownType(typeof(ReceiptGL))]
    [KnownType(typeof(ReceiptDetail))]
    public partial class Receipt : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IReceipt
    {
        #region Primitive Properties
    
        /// <summary>
        /// Primary key. Child items such as ReceiptGL copy it into their own receipt key when
        /// attached, and a change is refused once tracked outside the Added state.
        /// </summary>
        [DataMember]
        public long Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    // Published before the key check, so listeners hear of an attempt that then
                    // throws.
                    PublishChanged("Id", _id, value);
                    // Example: a loaded receipt with tracking on and state Unchanged cannot change
                    // Id from 100 to 101; the same set while Added succeeds.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        /// <summary>
        /// Nullable long. A null previous value is recorded as 0L.
        /// </summary>
        [DataMember]
        public Nullable<long> OriginalReceiptId
        {
            get { return _originalReceiptId; }
            set
            {
                System.Nullable<long> _originalReceiptId1 = _originalReceiptId;
                System.Nullable<long> _originalReceiptId2 = value;
                // Equal only when presence and value both match. For example, null to 0 counts as
                // a change and is recorded.
                if (!(_originalReceiptId1.GetValueOrDefault() == _originalReceiptId2.GetValueOrDefault() & _originalReceiptId1.HasValue == _originalReceiptId2.HasValue))
                {
                    PublishChanged("OriginalReceiptId", _originalReceiptId, value);
                    if (_originalReceiptId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("OriginalReceiptId", _originalReceiptId);
                    else
                    {
                        // The underlying type is long, so the chain below records 0L in place of a
                        // null original.
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("OriginalReceiptId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("OriginalReceiptId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("OriginalReceiptId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("OriginalReceiptId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("OriginalReceiptId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("OriginalReceiptId", new decimal());
                    }
                    _originalReceiptId = value;
                    OnPropertyChanged("OriginalReceiptId");
                }
            }
        }
        private Nullable<long> _originalReceiptId;
    
        /// <summary>
        /// Nullable key for Document here, so a receipt can hold no document key at all. A null
        /// previous value is recorded as 0L.
        /// </summary>
        [DataMember]
        public Nullable<long> DocumentId
        {
            get { return _documentId; }
            set
            {
                System.Nullable<long> _documentId1 = _documentId;
                System.Nullable<long> _documentId2 = value;
                // Example: 15 to 15 is ignored, while 15 to null is a change because HasValue
                // differs.
                if (!(_documentId1.GetValueOrDefault() == _documentId2.GetValueOrDefault() & _documentId1.HasValue == _documentId2.HasValue))
                {
                    PublishChanged("DocumentId", _documentId, value);
                    if (_documentId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("DocumentId", _documentId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("DocumentId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("DocumentId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("DocumentId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("DocumentId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("DocumentId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("DocumentId", new decimal());
                    }
                    _documentId = value;
                    OnPropertyChanged("DocumentId");
                }
            }
        }
        private Nullable<long> _documentId;
    
        /// <summary>
        /// Nullable long. It is set independently of the Order reference by this setter.
        /// </summary>
        [DataMember]
        public Nullable<long> OrderId
        {
            get { return _orderId; }
            set
            {
                System.Nullable<long> _orderId1 = _orderId;
                System.Nullable<long> _orderId2 = value;
                // Uses the same presence-and-value comparison as DocumentId.
                if (!(_orderId1.GetValueOrDefault() == _orderId2.GetValueOrDefault() & _orderId1.HasValue == _orderId2.HasValue))
                {
                    PublishChanged("OrderId", _orderId, value);
                    if (_orderId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("OrderId", _orderId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("OrderId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("OrderId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("OrderId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("OrderId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("OrderId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("OrderId", new decimal());
                    }
                    _orderId = value;
                    OnPropertyChanged("OrderId");
                }
            }
        }
        private Nullable<long> _orderId;
    
        /// <summary>
        /// Nullable long. The setter stores it without consulting the CheckRequest reference.
        /// </summary>
        [DataMember]
        public Nullable<long> CheckRequestId
        {
            get { return _checkRequestId; }
            set
            {
                System.Nullable<long> _checkRequestId1 = _checkRequestId;
                System.Nullable<long> _checkRequestId2 = value;
                if (!(_checkRequestId1.GetValueOrDefault() == _checkRequestId2.GetValueOrDefault() & _checkRequestId1.HasValue == _checkRequestId2.HasValue))
                {
                    PublishChanged("CheckRequestId", _checkRequestId, value);
                    if (_checkRequestId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("CheckRequestId", _checkRequestId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("CheckRequestId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("CheckRequestId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("CheckRequestId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("CheckRequestId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("CheckRequestId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("CheckRequestId", new decimal());
                    }
                    _checkRequestId = value;
                    OnPropertyChanged("CheckRequestId");
                }
            }
        }
        private Nullable<long> _checkRequestId;
    
        /// <summary>
        /// String scalar, compared by contents. Null and empty are different values.
        /// </summary>
        [DataMember]
        public string InvoiceNumber
        {
            get { return _invoiceNumber; }
            set
            {
                if (_invoiceNumber != value)
                {
                    PublishChanged("InvoiceNumber", _invoiceNumber, value);
                    ChangeTracker.RecordOriginalValue("InvoiceNumber", _invoiceNumber);
                    _invoiceNumber = value;
                    OnPropertyChanged("InvoiceNumber");
                }
            }
        }
        private string _invoiceNumber;
    
        /// <summary>
        /// Non-nullable long here, so an absent agent is represented by 0, not null.
        /// </summary>
        [DataMember]
        public long AgentId
        {
            get { return _agentId; }
            set
            {
                if (_agentId != value)
                {
                    PublishChanged("AgentId", _agentId, value);
                    ChangeTracker.RecordOriginalValue("AgentId", _agentId);
                    _agentId = value;
                    OnPropertyChanged("AgentId");
                }
            }
        }
        private long _agentId;
    
        /// <summary>
        /// Non-nullable long with the plain pattern.
        /// </summary>
        [DataMember]
        public long EscrowTransactionId
        {
            get { return _escrowTransactionId; }
            set
            {
                if (_escrowTransactionId != value)
                {
                    PublishChanged("EscrowTransactionId", _escrowTransactionId, value);
                    ChangeTracker.RecordOriginalValue("EscrowTransactionId", _escrowTransactionId);
                    _escrowTransactionId = value;
                    OnPropertyChanged("EscrowTransactionId");
                }
            }
        }
        private long _escrowTransactionId;
    
        /// <summary>
        /// A single nullable key kept on the receipt. Its setter does not consult the ReceiptGLs
        /// collection.
        /// </summary>
        [DataMember]
        public Nullable<long> ReceiptGLId
        {
            get { return _receiptGLId; }
            set
            {
                System.Nullable<long> _receiptGLId1 = _receiptGLId;
                System.Nullable<long> _receiptGLId2 = value;
                // null to 0 and 0 to null are both treated as changes.
                if (!(_receiptGLId1.GetValueOrDefault() == _receiptGLId2.GetValueOrDefault() & _receiptGLId1.HasValue == _receiptGLId2.HasValue))
                {
                    PublishChanged("ReceiptGLId", _receiptGLId, value);
                    if (_receiptGLId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ReceiptGLId", _receiptGLId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ReceiptGLId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ReceiptGLId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ReceiptGLId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ReceiptGLId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ReceiptGLId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ReceiptGLId", new decimal());
                    }
                    _receiptGLId = value;
                    OnPropertyChanged("ReceiptGLId");
                }
            }
        }
        private Nullable<long> _receiptGLId;
    
        /// <summary>
        /// Bool flag with the plain pattern.
        /// </summary>
        [DataMember]
        public bool NetFunds
        {
            get { return _netFunds; }
            set
            {
                if (_netFunds != value)
                {
                    PublishChanged("NetFunds", _netFunds, value);
                    ChangeTracker.RecordOriginalValue("NetFunds", _netFunds);
                    _netFunds = value;
                    OnPropertyChanged("NetFunds");
                }
            }
        }
        private bool _netFunds;
    
        /// <summary>
        /// Bool flag with the plain pattern.
        /// </summary>
        [DataMember]
        public bool SettlementGoods
        {
            get { return _settlementGoods; }
            set
            {
                if (_settlementGoods != value)
                {
                    PublishChanged("SettlementGoods", _settlementGoods, value);
                    ChangeTracker.RecordOriginalValue("SettlementGoods", _settlementGoods);
                    _settlementGoods = value;
                    OnPropertyChanged("SettlementGoods");
                }
            }
        }
        private bool _settlementGoods;
    
        /// <summary>
        /// Non-nullable long with the plain pattern.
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
        private long _createByUserId;
    
        /// <summary>
        /// DateTime scalar. Values differing only in Kind are treated as equal.
        /// </summary>
        [DataMember]
        public System.DateTime CreateDate
        {
            get { return _createDate; }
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
        /// Nullable long. A null previous value is recorded as 0L.
        /// </summary>
        [DataMember]
        public Nullable<long> ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                System.Nullable<long> _modifyByUserId1 = _modifyByUserId;
                System.Nullable<long> _modifyByUserId2 = value;
                if (!(_modifyByUserId1.GetValueOrDefault() == _modifyByUserId2.GetValueOrDefault() & _modifyByUserId1.HasValue == _modifyByUserId2.HasValue))
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    if (_modifyByUserId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", new decimal());
                    }
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        /// <summary>
        /// Nullable DateTime. A null previous value is recorded as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public Nullable<System.DateTime> ModifyDate
        {
            get { return _modifyDate; }
            set
            {
                System.Nullable<System.DateTime> _modifyDate1 = _modifyDate;
                System.Nullable<System.DateTime> _modifyDate2 = value;
                // Short-circuit form: equal when both are null, or when both have the same ticks.
                if (!(_modifyDate1.HasValue == _modifyDate2.HasValue && (!_modifyDate1.HasValue || _modifyDate1.GetValueOrDefault() == _modifyDate2.GetValueOrDefault())))
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate.HasValue || typeof(Nullable<System.DateTime>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    else
                    {
                        // The underlying type is DateTime, so the first case below supplies
                        // DateTime.MinValue.
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<System.DateTime>)) ?? typeof(Nullable<System.DateTime>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ModifyDate", new decimal());
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        /// <summary>
        /// Nullable long with the usual pattern and 0L as the substitute original.
        /// </summary>
        [DataMember]
        public Nullable<long> ReceiptReasonID
        {
            get { return _receiptReasonID; }
            set
            {
                System.Nullable<long> _receiptReasonID1 = _receiptReasonID;
                System.Nullable<long> _receiptReasonID2 = value;
                if (!(_receiptReasonID1.GetValueOrDefault() == _receiptReasonID2.GetValueOrDefault() & _receiptReasonID1.HasValue == _receiptReasonID2.HasValue))
                {
                    PublishChanged("ReceiptReasonID", _receiptReasonID, value);
                    if (_receiptReasonID.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ReceiptReasonID", _receiptReasonID);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ReceiptReasonID", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ReceiptReasonID", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ReceiptReasonID", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ReceiptReasonID", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ReceiptReasonID", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ReceiptReasonID", new decimal());
                    }
                    _receiptReasonID = value;
                    OnPropertyChanged("ReceiptReasonID");
                }
            }
        }
        private Nullable<long> _receiptReasonID;
    
        /// <summary>
        /// Nullable long. Like ReceiptGLId, this setter does not consult the matching collection,
        /// here ReceiptDetails.
        /// </summary>
        [DataMember]
        public Nullable<long> ReceiptDetailId
        {
            get { return _receiptDetailId; }
            set
            {
                System.Nullable<long> _receiptDetailId1 = _receiptDetailId;
                System.Nullable<long> _receiptDetailId2 = value;
                if (!(_receiptDetailId1.GetValueOrDefault() == _receiptDetailId2.GetValueOrDefault() & _receiptDetailId1.HasValue == _receiptDetailId2.HasValue))
                {
                    PublishChanged("ReceiptDetailId", _receiptDetailId, value);
                    if (_receiptDetailId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ReceiptDetailId", _receiptDetailId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ReceiptDetailId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ReceiptDetailId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ReceiptDetailId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ReceiptDetailId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ReceiptDetailId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ReceiptDetailId", new decimal());
                    }
                    _receiptDetailId = value;
                    OnPropertyChanged("ReceiptDetailId");
                }
            }
        }
        private Nullable<long> _receiptDetailId;
    
        /// <summary>
        /// Nullable decimal. Trailing zeros do not count as a change, so 2.5 to 2.50 is ignored.
        /// </summary>
        [DataMember]
        public Nullable<decimal> AddonRate
        {
            get { return _addonRate; }
            set
            {
                System.Nullable<decimal> _addonRate1 = _addonRate;
                System.Nullable<decimal> _addonRate2 = value;
                // Example: null to 0 is a change because HasValue differs.
                if (!(_addonRate1.GetValueOrDefault() == _addonRate2.GetValueOrDefault() & _addonRate1.HasValue == _addonRate2.HasValue))
                {
                    PublishChanged("AddonRate", _addonRate, value);
                    if (_addonRate.HasValue || typeof(Nullable<decimal>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("AddonRate", _addonRate);
                    else
                    {
                        // The underlying type is decimal, so a null previous rate is recorded as
                        // 0.
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<decimal>)) ?? typeof(Nullable<decimal>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("AddonRate", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("AddonRate", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("AddonRate", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("AddonRate", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("AddonRate", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("AddonRate", new decimal());
                    }
                    _addonRate = value;
                    OnPropertyChanged("AddonRate");
                }
            }
        }
        private Nullable<decimal> _addonRate;
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// Reference to the related CheckRequest. Assigning it runs FixupCheckRequest with the old
        /// reference.
        /// </summary>
        [DataMember]
        public CheckRequest CheckRequest
        {
            get { return _checkRequest; }
            set
            {
                if (!ReferenceEquals(_checkRequest, value))
                {
                    var previousValue = _checkRequest;
                    // Stored before the fixup so the fixup sees the new reference through the
                    // getter.
                    _checkRequest = value;
                    FixupCheckRequest(previousValue);
                    // Raises PropertyChanged only; it does not itself mark the receipt Modified.
                    OnNavigationPropertyChanged("CheckRequest");
                }
            }
        }
        private CheckRequest _checkRequest;
    
        /// <summary>
        /// Reference to the related Order, synced through FixupOrder.
        /// </summary>
        [DataMember]
        public Order Order
        {
            get { return _order; }
            set
            {
                if (!ReferenceEquals(_order, value))
                {
                    var previousValue = _order;
                    // The new Order is in place before FixupOrder runs, and previousValue keeps
                    // the old one.
                    _order = value;
                    FixupOrder(previousValue);
                    OnNavigationPropertyChanged("Order");
                }
            }
        }
        private Order _order;
    
        /// <summary>
        /// Reference to the related Document, synced through FixupDocument.
        /// </summary>
        [DataMember]
        public Document Document
        {
            get { return _document; }
            set
            {
                if (!ReferenceEquals(_document, value))
                {
                    var previousValue = _document;
                    // Stored first so that FixupDocument compares the new reference against
                    // previousValue.
                    _document = value;
                    FixupDocument(previousValue);
                    OnNavigationPropertyChanged("Document");
                }
            }
        }
        private Document _document;
    
        /// <summary>
        /// Child fees. Reading this never yields null, because a FixupCollection is created and
        /// hooked on first access.
        /// </summary>
        [DataMember]
        public ObservableCollection<DocumentFee> DocumentFees
        {
            get
            {
                if (_documentFees == null)
                {
                    // A new empty collection means a receipt read before any fees are set starts
                    // with no items rather than null.
                    _documentFees = new FixupCollection<DocumentFee>();
                    // Hooking the handler makes later Add and Remove calls on the collection run
                    // FixupDocumentFees.
                    _documentFees.CollectionChanged += FixupDocumentFees;
                }
                return _documentFees;
            }
            // Replacing the collection detaches every old fee and attaches every new one by
            // setting each item's Receipt.
            set
            {
                if (!ReferenceEquals(_documentFees, value))
                {
                    var previousValue = _documentFees;
                    // If the tracker holds a recorded collection under this name, its contents are
                    // emptied before the swap. The entry itself remains.
                    if (ChangeTracker.OriginalValues.ContainsKey("DocumentFees"))
                        ((ICollection<DocumentFee>)(ChangeTracker.OriginalValues[ "DocumentFees"])).Clear();
                    _documentFees = value;   // Don't record original value here since this is a collection
                    // Old collection work happens only when there was one, so the first assignment
                    // on a fresh receipt skips it.
                    if (previousValue != null)
                    {
                        // Unhooked before the loop, so later changes to the old collection no
                        // longer reach this receipt's fixup.
                        previousValue.CollectionChanged -= FixupDocumentFees;
                        // Each old fee's Receipt is set to null, detaching it through that item's
                        // own fixup.
                        foreach (DocumentFee item in previousValue)
                            item.Receipt = null;
                    }
                    // A null assignment skips attaching. The next read of DocumentFees then
                    // creates a fresh empty collection.
                    if (_documentFees != null)
                    {
                        // The new collection is hooked before its items are re-pointed, so later
                        // changes to it run FixupDocumentFees.
                        _documentFees.CollectionChanged += FixupDocumentFees;
                        // Every fee in the new collection gets this receipt as its Receipt.
                        foreach (DocumentFee item in _documentFees)
                            item.Receipt = this;
                    }
                    // Raised once after both loops, when the swap is complete.
                    OnNavigationPropertyChanged("DocumentFees");
                }
            }
        }
        private FixupCollection<DocumentFee> _documentFees;
    
        /// <summary>
        /// Child payments, handled exactly like DocumentFees. The collection is created on first
        /// read and hooked to FixupReceiptPayments.
        /// </summary>
        [DataMember]
        public ObservableCollection<ReceiptPayment> ReceiptPayments
        {
            get
            {
                if (_receiptPayments == null)
                {
                    _receiptPayments = new FixupCollection<ReceiptPayment>();
                    _receiptPayments.CollectionChanged += FixupReceiptPayments;
                }
                return _receiptPayments;
            }
            set
            {
                if (!ReferenceEquals(_receiptPayments, value))
                {
                    var previousValue = _receiptPayments;
                    // Empties any recorded original collection for ReceiptPayments before the
                    // swap.
                    if (ChangeTracker.OriginalValues.ContainsKey("ReceiptPayments"))
                        ((ICollection<ReceiptPayment>)(ChangeTracker.OriginalValues[ "ReceiptPayments"])).Clear();
                    _receiptPayments = value;   // Don't record original value here since this is a collection
                    if (previousValue != null)
                    {
                        // The old payment collection is unhooked so that it no longer drives
                        // FixupReceiptPayments.
                        previousValue.CollectionChanged -= FixupReceiptPayments;
                        foreach (ReceiptPayment item in previousValue)
                            item.Receipt = null;
                    }
                    if (_receiptPayments != null)
                    {
                        _receiptPayments.CollectionChanged += FixupReceiptPayments;
                        // Each payment in the new collection is pointed at this receipt.
                        foreach (ReceiptPayment item in _receiptPayments)
                            item.Receipt = this;
                    }
                    OnNavigationPropertyChanged("ReceiptPayments");
                }
            }
        }
        private FixupCollection<ReceiptPayment> _receiptPayments;
    
        /// <summary>
        /// Child GL rows. Setting an item's Receipt runs ReceiptGL.FixupReceipt, which adds the row
        /// to Receipt.ReceiptGLs if missing and writes ReceiptId from Receipt.Id.
        /// </summary>
        [DataMember]
        public ObservableCollection<ReceiptGL> ReceiptGLs
        {
            get
            {
                if (_receiptGLs == null)
                {
                    _receiptGLs = new FixupCollection<ReceiptGL>();
                    _receiptGLs.CollectionChanged += FixupReceiptGLs;
                }
                return _receiptGLs;
            }
            set
            {
                if (!ReferenceEquals(_receiptGLs, value))
                {
                    var previousValue = _receiptGLs;
                    // Any recorded original collection for ReceiptGLs is emptied before the swap.
                    if (ChangeTracker.OriginalValues.ContainsKey("ReceiptGLs"))
                        ((ICollection<ReceiptGL>)(ChangeTracker.OriginalValues[ "ReceiptGLs"])).Clear();
                    // The field is replaced before old items are detached. So when
                    // ReceiptGL.FixupReceipt reads ReceiptGLs on this receipt, it sees the new
                    // collection rather than the one being looped over.
                    _receiptGLs = value;   // Don't record original value here since this is a collection
                    if (previousValue != null)
                    {
                        // Unhooked first, so detaching old rows cannot raise FixupReceiptGLs
                        // through the old collection.
                        previousValue.CollectionChanged -= FixupReceiptGLs;
                        foreach (ReceiptGL item in previousValue)
                            item.Receipt = null;
                    }
                    // Example: the new collection holds row 7. In the attach loop below,
                    // FixupReceipt finds row 7 already contained, adds nothing, and sets its
                    // ReceiptId to this receipt's Id.
                    if (_receiptGLs != null)
                    {
                        _receiptGLs.CollectionChanged += FixupReceiptGLs;
                        // Each GL row in the new collection gets this receipt, which also sets its
                        // ReceiptId.
                        foreach (ReceiptGL item in _receiptGLs)
                            item.Receipt = this;
                    }
                    OnNavigationPropertyChanged("ReceiptGLs");
                }
            }
        }
        private FixupCollection<ReceiptGL> _receiptGLs;
    
        /// <summary>
        /// Child details, handled like the other collections and hooked to FixupReceiptDetails.
        /// </summary>
        [DataMember]
        public ObservableCollection<ReceiptDetail> ReceiptDetails
        {
            get
            {
                if (_receiptDetails == null)
                {
                    _receiptDetails = new FixupCollection<ReceiptDetail>();
                    _receiptDetails.CollectionChanged += FixupReceiptDetails;
                }
                return _receiptDetails;
            }
            set
            {
                if (!ReferenceEquals(_receiptDetails, value))
                {
                    var previousValue = _receiptDetails;
                    // Empties any recorded original collection for ReceiptDetails first.
                    if (ChangeTracker.OriginalValues.ContainsKey("ReceiptDetails"))
                        ((ICollection<ReceiptDetail>)(ChangeTracker.OriginalValues[ "ReceiptDetails"])).Clear();
                    _receiptDetails = value;   // Don't record original value here since this is a collection
                    if (previousValue != null)
                    {
                        // The old detail collection stops driving FixupReceiptDetails before its
                        // items are detached.
                        previousValue.CollectionChanged -= FixupReceiptDetails;
                        foreach (ReceiptDetail item in previousValue)
                            item.Receipt = null;
                    }
                    if (_receiptDetails != null)
                    {
                        _receiptDetails.CollectionChanged += FixupReceiptDetails;
                        // Each detail in the new collection is pointed at this receipt.
                        foreach (ReceiptDetail item in _receiptDetails)
                            item.Receipt = this;
                    }
                    OnNavigationPropertyChanged("ReceiptDetails");
                }
            }
        }
        private FixupCollection<ReceiptDetail> _receiptDetails;

        #endregion
        #region ChangeTracking
    
        /// <summary>
        /// Example: setting InvoiceNumber on an Unchanged receipt makes it Modified and Dirty; an
        /// Added receipt stays Added and is not marked Dirty here.
        /// </summary>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added     // if the state is added then we don't want to change it due to property changes - it should be added only when we save
                && ChangeTracker.State != ObjectState.Deleted)         // if the state is deleted then we don't want to change it due to property changes
                ChangeTracker.State = ObjectState.Modified;            // if the state is unchanged then it should be changed to modified

            // Handlers run after the state update, so they observe the new tracker state.
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));

            // Mark this entity as Dirty
            if (ChangeTracker.State == ObjectState.Modified)
                Dirty = true;
        }

        /// <summary>
        /// Used by the reference and collection setters. It leaves the state and Dirty unchanged.
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Explicit interface event that stores handlers in _propertyChanged, which both raise
        /// methods invoke.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        event PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Created on first read and hooked to HandleObjectStateChanging. A replacement tracker
        /// takes over the hook from the old one.
        /// </summary>
        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    // Every setter reads ChangeTracker, so the first scalar set on a new receipt
                    // creates this tracker.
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
        /// On a new state of Deleted, only CheckRequest, Order and Document are cleared. The four
        /// child collections and their items keep pointing at this receipt.
        /// </summary>
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        /// <summary>
        /// This property represents the current state of serialization of this entity.
        /// True if the entity is currently being serialized over the wire otherwise False.
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        /// <summary>
        /// Call this method when this instance is being deserialized.
        /// To do this (in the code-generated partial class) implement the partial 
        /// method OnDeserializingMethod (without the "Method" suffix in the implementation name)
        /// and mark the new method with the attribute [OnDeserializing]
        /// </summary>
        /// <example>
        /// [OnDeserializing]
        /// public void OnDeserializingMethod(StreamingContext context)
        /// {
        ///     OnDeserializing(context);
        /// }
        /// </example>
        /// <param name="context"></param>
        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            // Set for the duration of deserialization. Fixups in this class and its children check
            // IsDeserializing and return early while it is true.
            IsDeserializing = true;
        }

        /// <summary>
        /// Call this method when this instance has been deserialized.
        /// To do this (in the code-generated partial class) implement the partial 
        /// method OnDeserializedMethod (without the "Method" suffix in the implementation name)
        /// and mark the new method with the attribute [OnDeserialized]
        /// </summary>
        /// <example>
        /// [OnDeserialized]
        /// public void OnDeserializedMethod(StreamingContext context)
        /// {
        ///     OnDeserialized(context);
        /// }
        /// </example>
        /// <param name="context"></param>
        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            // The flag is cleared before tracking is switched on. From then on, an Id change
            // throws unless the state is Added.
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// Each null runs its reference fixup through the property setter. The collections are left
        /// untouched here.
        /// </summary>
        protected virtual void ClearNavigationProperties()
        {
            CheckRequest = null;
            Order = null;
            Document = null;
        }

        #endregion
    }
}

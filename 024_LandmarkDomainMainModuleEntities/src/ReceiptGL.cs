using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using System;
using System.Linq;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;
 

namespace Landmark.Domain.MainModule.Entities
{
    [ExcludeFromCodeCoverage]
    [DataContract(IsReference = true)]
    [KnownType(typeof(Receipt))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public class ReceiptGL : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IReceiptGL
    {
        public override string ToString()
        {
            return "ReceiptGL (" + Id.ToString() + ") ";
        }
    
        public ACHHoldType ACHHold
        {
            get
            {
                try
                {
                    return (ACHHoldType)ACHHoldStatus.GetValueOrDefault();
                }
                catch
                {
                    return ACHHoldType.None;
                }
            }
            set { ACHHoldStatus = (int)value; }
        }
    
        public static ReceiptGL CreateNew()
        {
            return new ReceiptGL
            {
                DocumentFeeId = 0,
                FeeId = 0,
                FeeGLId = 0,
                ReceiptPaymentId = 0,
                PaymentTypeId = 0,
                PaymentRefNum = "",
                PaymentGLId = 0,
                Amount = 0m,
                ReceiptByUserId = 0,
                ReverseEntry = false,
                ACHHold = ACHHoldType.None,
                NSF = false
            };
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
        public Nullable<long> ReceiptId
        {
            get { return _receiptId; }
            set
            {
                if (_receiptId != value)
                {
                    PublishChanged("ReceiptId", _receiptId, value);
                    if (_receiptId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ReceiptId", _receiptId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ReceiptId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ReceiptId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ReceiptId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ReceiptId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ReceiptId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ReceiptId", new decimal());
                    }
                    if (!IsDeserializing)
                    {
                        if (Receipt != null && Receipt.Id != value)
                        {
                            Receipt = null;
                        }
                    }
                    _receiptId = value;
                    OnPropertyChanged("ReceiptId");
                }
            }
        }
        private Nullable<long> _receiptId;
    
        [DataMember]
        public Nullable<long> DocumentFeeId
        {
            get { return _documentFeeId; }
            set
            {
                if (_documentFeeId != value)
                {
                    PublishChanged("DocumentFeeId", _documentFeeId, value);
                    if (_documentFeeId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("DocumentFeeId", _documentFeeId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("DocumentFeeId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("DocumentFeeId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("DocumentFeeId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("DocumentFeeId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("DocumentFeeId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("DocumentFeeId", new decimal());
                    }
                    _documentFeeId = value;
                    OnPropertyChanged("DocumentFeeId");
                }
            }
        }
        private Nullable<long> _documentFeeId;
    
        [DataMember]
        public Nullable<long> FeeId
        {
            get { return _feeId; }
            set
            {
                if (_feeId != value)
                {
                    PublishChanged("FeeId", _feeId, value);
                    if (_feeId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("FeeId", _feeId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("FeeId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("FeeId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("FeeId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("FeeId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("FeeId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("FeeId", new decimal());
                    }
                    _feeId = value;
                    OnPropertyChanged("FeeId");
                }
            }
        }
        private Nullable<long> _feeId;
    
        [DataMember]
        public Nullable<long> FeeGLId
        {
            get { return _feeGLId; }
            set
            {
                if (_feeGLId != value)
                {
                    PublishChanged("FeeGLId", _feeGLId, value);
                    if (_feeGLId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("FeeGLId", _feeGLId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("FeeGLId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("FeeGLId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("FeeGLId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("FeeGLId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("FeeGLId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("FeeGLId", new decimal());
                    }
                    _feeGLId = value;
                    OnPropertyChanged("FeeGLId");
                }
            }
        }
        private Nullable<long> _feeGLId;
    
        [DataMember]
        public Nullable<long> ReceiptPaymentId
        {
            get { return _receiptPaymentId; }
            set
            {
                if (_receiptPaymentId != value)
                {
                    PublishChanged("ReceiptPaymentId", _receiptPaymentId, value);
                    if (_receiptPaymentId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ReceiptPaymentId", _receiptPaymentId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ReceiptPaymentId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ReceiptPaymentId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ReceiptPaymentId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ReceiptPaymentId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ReceiptPaymentId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ReceiptPaymentId", new decimal());
                    }
                    _receiptPaymentId = value;
                    OnPropertyChanged("ReceiptPaymentId");
                }
            }
        }
        private Nullable<long> _receiptPaymentId;
    
        [DataMember]
        public Nullable<long> PaymentTypeId
        {
            get { return _paymentTypeId; }
            set
            {
                if (_paymentTypeId != value)
                {
                    PublishChanged("PaymentTypeId", _paymentTypeId, value);
                    if (_paymentTypeId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("PaymentTypeId", _paymentTypeId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("PaymentTypeId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("PaymentTypeId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("PaymentTypeId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("PaymentTypeId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("PaymentTypeId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("PaymentTypeId", new decimal());
                    }
                    _paymentTypeId = value;
                    OnPropertyChanged("PaymentTypeId");
                }
            }
        }
        private Nullable<long> _paymentTypeId;
    
        [DataMember]
        public string PaymentRefNum
        {
            get { return _paymentRefNum; }
            set
            {
                if (_paymentRefNum != value)
                {
                    PublishChanged("PaymentRefNum", _paymentRefNum, value);
                    if (_paymentRefNum != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("PaymentRefNum", _paymentRefNum);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(string)) ?? typeof(string);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("PaymentRefNum", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("PaymentRefNum", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("PaymentRefNum", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("PaymentRefNum", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("PaymentRefNum", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("PaymentRefNum", new decimal());
                    }
                    _paymentRefNum = value;
                    OnPropertyChanged("PaymentRefNum");
                }
            }
        }
        private string _paymentRefNum;
    
        [DataMember]
        public Nullable<long> PaymentGLId
        {
            get { return _paymentGLId; }
            set
            {
                if (_paymentGLId != value)
                {
                    PublishChanged("PaymentGLId", _paymentGLId, value);
                    if (_paymentGLId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("PaymentGLId", _paymentGLId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("PaymentGLId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("PaymentGLId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("PaymentGLId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("PaymentGLId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("PaymentGLId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("PaymentGLId", new decimal());
                    }
                    _paymentGLId = value;
                    OnPropertyChanged("PaymentGLId");
                }
            }
        }
        private Nullable<long> _paymentGLId;
    
        [DataMember]
        public Nullable<decimal> Amount
        {
            get { return _amount; }
            set
            {
                System.Nullable<decimal> _amount1 = _amount;
                System.Nullable<decimal> _amount2 = value;
                if (!(_amount1.GetValueOrDefault() == _amount2.GetValueOrDefault() & _amount1.HasValue == _amount2.HasValue))
                {
                    PublishChanged("Amount", _amount, value);
                    if (_amount.HasValue || typeof(Nullable<decimal>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("Amount", _amount);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<decimal>)) ?? typeof(Nullable<decimal>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("Amount", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("Amount", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("Amount", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("Amount", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("Amount", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("Amount", new decimal());
                    }
                    _amount = value;
                    OnPropertyChanged("Amount");
                }
            }
        }
        private Nullable<decimal> _amount;
    
        [DataMember]
        public Nullable<System.DateTime> ReceiptDate
        {
            get { return _receiptDate; }
            set
            {
                System.Nullable<System.DateTime> _receiptDate1 = _receiptDate;
                System.Nullable<System.DateTime> _receiptDate2 = value;
                if (!(_receiptDate1.HasValue == _receiptDate2.HasValue && (!_receiptDate1.HasValue || _receiptDate1.GetValueOrDefault() == _receiptDate2.GetValueOrDefault())))
                {
                    PublishChanged("ReceiptDate", _receiptDate, value);
                    if (_receiptDate.HasValue || typeof(Nullable<System.DateTime>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ReceiptDate", _receiptDate);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<System.DateTime>)) ?? typeof(Nullable<System.DateTime>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ReceiptDate", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ReceiptDate", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ReceiptDate", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ReceiptDate", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ReceiptDate", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ReceiptDate", new decimal());
                    }
                    _receiptDate = value;
                    OnPropertyChanged("ReceiptDate");
                }
            }
        }
        private Nullable<System.DateTime> _receiptDate;
    
        [DataMember]
        public Nullable<long> ReceiptByUserId
        {
            get { return _receiptByUserId; }
            set
            {
                System.Nullable<long> _receiptByUserId1 = _receiptByUserId;
                System.Nullable<long> _receiptByUserId2 = value;
                if (!(_receiptByUserId1.GetValueOrDefault() == _receiptByUserId2.GetValueOrDefault() & _receiptByUserId1.HasValue == _receiptByUserId2.HasValue))
                {
                    PublishChanged("ReceiptByUserId", _receiptByUserId, value);
                    if (_receiptByUserId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ReceiptByUserId", _receiptByUserId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ReceiptByUserId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ReceiptByUserId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ReceiptByUserId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ReceiptByUserId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ReceiptByUserId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ReceiptByUserId", new decimal());
                    }
                    _receiptByUserId = value;
                    OnPropertyChanged("ReceiptByUserId");
                }
            }
        }
        private Nullable<long> _receiptByUserId;
    
        [DataMember]
        public Nullable<bool> ReverseEntry
        {
            get { return _reverseEntry; }
            set
            {
                System.Nullable<bool> _reverseEntry1 = _reverseEntry;
                System.Nullable<bool> _reverseEntry2 = value;
                if (!(_reverseEntry1.GetValueOrDefault() == _reverseEntry2.GetValueOrDefault() & _reverseEntry1.HasValue == _reverseEntry2.HasValue))
                {
                    PublishChanged("ReverseEntry", _reverseEntry, value);
                    if (_reverseEntry.HasValue || typeof(Nullable<bool>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ReverseEntry", _reverseEntry);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<bool>)) ?? typeof(Nullable<bool>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ReverseEntry", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ReverseEntry", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ReverseEntry", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ReverseEntry", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ReverseEntry", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ReverseEntry", new decimal());
                    }
                    _reverseEntry = value;
                    OnPropertyChanged("ReverseEntry");
                }
            }
        }
        private Nullable<bool> _reverseEntry;
    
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
                    return DateTime.Now;
                    return _createDate;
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
    
        [DataMember]
        public Nullable<System.DateTime> ModifyDate
        {
            get
            {
                if (!_modifyDate.HasValue)
                    return DateTime.Now;
                    return _modifyDate;
            }
            set
            {
                System.Nullable<System.DateTime> _modifyDate1 = _modifyDate;
                System.Nullable<System.DateTime> _modifyDate2 = value;
                if (!(_modifyDate1.HasValue == _modifyDate2.HasValue && (!_modifyDate1.HasValue || _modifyDate1.GetValueOrDefault() == _modifyDate2.GetValueOrDefault())))
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (_modifyDate.HasValue || typeof(Nullable<System.DateTime>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    else
                    {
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
    
        [DataMember]
        public Nullable<long> DocumentID
        {
            get { return _documentID; }
            set
            {
                System.Nullable<long> _documentID1 = _documentID;
                System.Nullable<long> _documentID2 = value;
                if (!(_documentID1.GetValueOrDefault() == _documentID2.GetValueOrDefault() & _documentID1.HasValue == _documentID2.HasValue))
                {
                    PublishChanged("DocumentID", _documentID, value);
                    if (_documentID.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("DocumentID", _documentID);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("DocumentID", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("DocumentID", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("DocumentID", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("DocumentID", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("DocumentID", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("DocumentID", new decimal());
                    }
                    _documentID = value;
                    OnPropertyChanged("DocumentID");
                }
            }
        }
        private Nullable<long> _documentID;
    
        [DataMember]
        public Nullable<long> DocumentFeeDisbursementId
        {
            get { return _documentFeeDisbursementId; }
            set
            {
                System.Nullable<long> _documentFeeDisbursementId1 = _documentFeeDisbursementId;
                System.Nullable<long> _documentFeeDisbursementId2 = value;
                if (!(_documentFeeDisbursementId1.GetValueOrDefault() == _documentFeeDisbursementId2.GetValueOrDefault() & _documentFeeDisbursementId1.HasValue == _documentFeeDisbursementId2.HasValue))
                {
                    PublishChanged("DocumentFeeDisbursementId", _documentFeeDisbursementId, value);
                    if (_documentFeeDisbursementId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("DocumentFeeDisbursementId", _documentFeeDisbursementId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("DocumentFeeDisbursementId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("DocumentFeeDisbursementId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("DocumentFeeDisbursementId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("DocumentFeeDisbursementId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("DocumentFeeDisbursementId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("DocumentFeeDisbursementId", new decimal());
                    }
                    _documentFeeDisbursementId = value;
                    OnPropertyChanged("DocumentFeeDisbursementId");
                }
            }
        }
        private Nullable<long> _documentFeeDisbursementId;
    
        [DataMember]
        public Nullable<long> OrderId
        {
            get { return _orderId; }
            set
            {
                System.Nullable<long> _orderId1 = _orderId;
                System.Nullable<long> _orderId2 = value;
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
    
        [DataMember]
        public Nullable<long> DeferredOrderId
        {
            get { return _deferredOrderId; }
            set
            {
                System.Nullable<long> _deferredOrderId1 = _deferredOrderId;
                System.Nullable<long> _deferredOrderId2 = value;
                if (!(_deferredOrderId1.GetValueOrDefault() == _deferredOrderId2.GetValueOrDefault() & _deferredOrderId1.HasValue == _deferredOrderId2.HasValue))
                {
                    PublishChanged("DeferredOrderId", _deferredOrderId, value);
                    if (_deferredOrderId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("DeferredOrderId", _deferredOrderId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("DeferredOrderId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("DeferredOrderId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("DeferredOrderId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("DeferredOrderId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("DeferredOrderId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("DeferredOrderId", new decimal());
                    }
                    _deferredOrderId = value;
                    OnPropertyChanged("DeferredOrderId");
                }
            }
        }
        private Nullable<long> _deferredOrderId;
    
        [DataMember]
        public Nullable<long> AgentId
        {
            get { return _agentId; }
            set
            {
                System.Nullable<long> _agentId1 = _agentId;
                System.Nullable<long> _agentId2 = value;
                if (!(_agentId1.GetValueOrDefault() == _agentId2.GetValueOrDefault() & _agentId1.HasValue == _agentId2.HasValue))
                {
                    PublishChanged("AgentId", _agentId, value);
                    if (_agentId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("AgentId", _agentId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("AgentId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("AgentId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("AgentId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("AgentId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("AgentId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("AgentId", new decimal());
                    }
                    _agentId = value;
                    OnPropertyChanged("AgentId");
                }
            }
        }
        private Nullable<long> _agentId;
    
        [DataMember]
        public Nullable<decimal> EscrowBalanceBefore
        {
            get { return _escrowBalanceBefore; }
            set
            {
                System.Nullable<decimal> _escrowBalanceBefore1 = _escrowBalanceBefore;
                System.Nullable<decimal> _escrowBalanceBefore2 = value;
                if (!(_escrowBalanceBefore1.GetValueOrDefault() == _escrowBalanceBefore2.GetValueOrDefault() & _escrowBalanceBefore1.HasValue == _escrowBalanceBefore2.HasValue))
                {
                    PublishChanged("EscrowBalanceBefore", _escrowBalanceBefore, value);
                    if (_escrowBalanceBefore.HasValue || typeof(Nullable<decimal>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("EscrowBalanceBefore", _escrowBalanceBefore);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<decimal>)) ?? typeof(Nullable<decimal>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("EscrowBalanceBefore", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("EscrowBalanceBefore", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("EscrowBalanceBefore", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("EscrowBalanceBefore", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("EscrowBalanceBefore", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("EscrowBalanceBefore", new decimal());
                    }
                    _escrowBalanceBefore = value;
                    OnPropertyChanged("EscrowBalanceBefore");
                }
            }
        }
        private Nullable<decimal> _escrowBalanceBefore;
    
        [DataMember]
        public Nullable<decimal> EscrowAmountApplied
        {
            get { return _escrowAmountApplied; }
            set
            {
                System.Nullable<decimal> _escrowAmountApplied1 = _escrowAmountApplied;
                System.Nullable<decimal> _escrowAmountApplied2 = value;
                if (!(_escrowAmountApplied1.GetValueOrDefault() == _escrowAmountApplied2.GetValueOrDefault() & _escrowAmountApplied1.HasValue == _escrowAmountApplied2.HasValue))
                {
                    PublishChanged("EscrowAmountApplied", _escrowAmountApplied, value);
                    if (_escrowAmountApplied.HasValue || typeof(Nullable<decimal>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("EscrowAmountApplied", _escrowAmountApplied);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<decimal>)) ?? typeof(Nullable<decimal>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("EscrowAmountApplied", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("EscrowAmountApplied", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("EscrowAmountApplied", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("EscrowAmountApplied", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("EscrowAmountApplied", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("EscrowAmountApplied", new decimal());
                    }
                    _escrowAmountApplied = value;
                    OnPropertyChanged("EscrowAmountApplied");
                }
            }
        }
        private Nullable<decimal> _escrowAmountApplied;
    
        [DataMember]
        public Nullable<decimal> EscrowBalanceAfter
        {
            get { return _escrowBalanceAfter; }
            set
            {
                System.Nullable<decimal> _escrowBalanceAfter1 = _escrowBalanceAfter;
                System.Nullable<decimal> _escrowBalanceAfter2 = value;
                if (!(_escrowBalanceAfter1.GetValueOrDefault() == _escrowBalanceAfter2.GetValueOrDefault() & _escrowBalanceAfter1.HasValue == _escrowBalanceAfter2.HasValue))
                {
                    PublishChanged("EscrowBalanceAfter", _escrowBalanceAfter, value);
                    if (_escrowBalanceAfter.HasValue || typeof(Nullable<decimal>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("EscrowBalanceAfter", _escrowBalanceAfter);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<decimal>)) ?? typeof(Nullable<decimal>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("EscrowBalanceAfter", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("EscrowBalanceAfter", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("EscrowBalanceAfter", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("EscrowBalanceAfter", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("EscrowBalanceAfter", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("EscrowBalanceAfter", new decimal());
                    }
                    _escrowBalanceAfter = value;
                    OnPropertyChanged("EscrowBalanceAfter");
                }
            }
        }
        private Nullable<decimal> _escrowBalanceAfter;
    
        [DataMember]
        public string Location
        {
            get { return _location; }
            set
            {
                if (_location != value)
                {
                    PublishChanged("Location", _location, value);
                    if (_location != null || typeof(string) == typeof(string))
                        ChangeTracker.RecordOriginalValue("Location", _location);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(string)) ?? typeof(string);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("Location", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("Location", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("Location", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("Location", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("Location", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("Location", new decimal());
                    }
                    _location = value;
                    OnPropertyChanged("Location");
                }
            }
        }
        private string _location;
    
        [DataMember]
        public Nullable<int> ACHHoldStatus
        {
            get { return _aCHHoldStatus; }
            set
            {
                System.Nullable<int> _aCHHoldStatus1 = _aCHHoldStatus;
                System.Nullable<int> _aCHHoldStatus2 = value;
                if (!(_aCHHoldStatus1.GetValueOrDefault() == _aCHHoldStatus2.GetValueOrDefault() & _aCHHoldStatus1.HasValue == _aCHHoldStatus2.HasValue))
                {
                    PublishChanged("ACHHoldStatus", _aCHHoldStatus, value);
                    if (_aCHHoldStatus.HasValue || typeof(Nullable<int>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ACHHoldStatus", _aCHHoldStatus);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<int>)) ?? typeof(Nullable<int>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ACHHoldStatus", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ACHHoldStatus", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ACHHoldStatus", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ACHHoldStatus", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ACHHoldStatus", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ACHHoldStatus", new decimal());
                    }
                    _aCHHoldStatus = value;
                    OnPropertyChanged("ACHHoldStatus");
                }
            }
        }
        private Nullable<int> _aCHHoldStatus;
    
        [DataMember]
        public Nullable<System.DateTime> ACHPrevCashierDate
        {
            get { return _aCHPrevCashierDate; }
            set
            {
                System.Nullable<System.DateTime> _aCHPrevCashierDate1 = _aCHPrevCashierDate;
                System.Nullable<System.DateTime> _aCHPrevCashierDate2 = value;
                if (!(_aCHPrevCashierDate1.HasValue == _aCHPrevCashierDate2.HasValue && (!_aCHPrevCashierDate1.HasValue || _aCHPrevCashierDate1.GetValueOrDefault() == _aCHPrevCashierDate2.GetValueOrDefault())))
                {
                    PublishChanged("ACHPrevCashierDate", _aCHPrevCashierDate, value);
                    if (_aCHPrevCashierDate.HasValue || typeof(Nullable<System.DateTime>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ACHPrevCashierDate", _aCHPrevCashierDate);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<System.DateTime>)) ?? typeof(Nullable<System.DateTime>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ACHPrevCashierDate", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ACHPrevCashierDate", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ACHPrevCashierDate", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ACHPrevCashierDate", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ACHPrevCashierDate", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ACHPrevCashierDate", new decimal());
                    }
                    _aCHPrevCashierDate = value;
                    OnPropertyChanged("ACHPrevCashierDate");
                }
            }
        }
        private Nullable<System.DateTime> _aCHPrevCashierDate;
    
        [DataMember]
        public Nullable<long> ACHPrevCasheirByID
        {
            get { return _aCHPrevCasheirByID; }
            set
            {
                System.Nullable<long> _aCHPrevCasheirByID1 = _aCHPrevCasheirByID;
                System.Nullable<long> _aCHPrevCasheirByID2 = value;
                if (!(_aCHPrevCasheirByID1.GetValueOrDefault() == _aCHPrevCasheirByID2.GetValueOrDefault() & _aCHPrevCasheirByID1.HasValue == _aCHPrevCasheirByID2.HasValue))
                {
                    PublishChanged("ACHPrevCasheirByID", _aCHPrevCasheirByID, value);
                    if (_aCHPrevCasheirByID.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ACHPrevCasheirByID", _aCHPrevCasheirByID);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ACHPrevCasheirByID", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ACHPrevCasheirByID", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ACHPrevCasheirByID", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ACHPrevCasheirByID", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ACHPrevCasheirByID", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ACHPrevCasheirByID", new decimal());
                    }
                    _aCHPrevCasheirByID = value;
                    OnPropertyChanged("ACHPrevCasheirByID");
                }
            }
        }
        private Nullable<long> _aCHPrevCasheirByID;
    
        [DataMember]
        public Nullable<long> FeeGLAgentId
        {
            get { return _feeGLAgentId; }
            set
            {
                System.Nullable<long> _feeGLAgentId1 = _feeGLAgentId;
                System.Nullable<long> _feeGLAgentId2 = value;
                if (!(_feeGLAgentId1.GetValueOrDefault() == _feeGLAgentId2.GetValueOrDefault() & _feeGLAgentId1.HasValue == _feeGLAgentId2.HasValue))
                {
                    PublishChanged("FeeGLAgentId", _feeGLAgentId, value);
                    if (_feeGLAgentId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("FeeGLAgentId", _feeGLAgentId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("FeeGLAgentId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("FeeGLAgentId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("FeeGLAgentId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("FeeGLAgentId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("FeeGLAgentId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("FeeGLAgentId", new decimal());
                    }
                    _feeGLAgentId = value;
                    OnPropertyChanged("FeeGLAgentId");
                }
            }
        }
        private Nullable<long> _feeGLAgentId;
    
        [DataMember]
        public Nullable<bool> NSF
        {
            get { return _nSF; }
            set
            {
                System.Nullable<bool> _nSF1 = _nSF;
                System.Nullable<bool> _nSF2 = value;
                if (!(_nSF1.GetValueOrDefault() == _nSF2.GetValueOrDefault() & _nSF1.HasValue == _nSF2.HasValue))
                {
                    PublishChanged("NSF", _nSF, value);
                    if (_nSF.HasValue || typeof(Nullable<bool>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("NSF", _nSF);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<bool>)) ?? typeof(Nullable<bool>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("NSF", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("NSF", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("NSF", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("NSF", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("NSF", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("NSF", new decimal());
                    }
                    _nSF = value;
                    OnPropertyChanged("NSF");
                }
            }
        }
        private Nullable<bool> _nSF;
    
        [DataMember]
        public Nullable<long> ReverseId
        {
            get { return _reverseId; }
            set
            {
                System.Nullable<long> _reverseId1 = _reverseId;
                System.Nullable<long> _reverseId2 = value;
                if (!(_reverseId1.GetValueOrDefault() == _reverseId2.GetValueOrDefault() & _reverseId1.HasValue == _reverseId2.HasValue))
                {
                    PublishChanged("ReverseId", _reverseId, value);
                    if (_reverseId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("ReverseId", _reverseId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("ReverseId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("ReverseId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("ReverseId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("ReverseId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("ReverseId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("ReverseId", new decimal());
                    }
                    _reverseId = value;
                    OnPropertyChanged("ReverseId");
                }
            }
        }
        private Nullable<long> _reverseId;
    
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
    
        [DataMember]
        public Nullable<long> CloseOutId
        {
            get { return _closeOutId; }
            set
            {
                System.Nullable<long> _closeOutId1 = _closeOutId;
                System.Nullable<long> _closeOutId2 = value;
                if (!(_closeOutId1.GetValueOrDefault() == _closeOutId2.GetValueOrDefault() & _closeOutId1.HasValue == _closeOutId2.HasValue))
                {
                    PublishChanged("CloseOutId", _closeOutId, value);
                    if (_closeOutId.HasValue || typeof(Nullable<long>) == typeof(string))
                        ChangeTracker.RecordOriginalValue("CloseOutId", _closeOutId);
                    else
                    {
                        Type underlyingType = Nullable.GetUnderlyingType(typeof(Nullable<long>)) ?? typeof(Nullable<long>);
                        if (underlyingType == typeof(DateTime))
                            ChangeTracker.RecordOriginalValue("CloseOutId", DateTime.MinValue);
                        else if (underlyingType == typeof(bool))
                            ChangeTracker.RecordOriginalValue("CloseOutId", false);
                        else if (underlyingType == typeof(int))
                            ChangeTracker.RecordOriginalValue("CloseOutId", 0);
                        else if (underlyingType == typeof(long))
                            ChangeTracker.RecordOriginalValue("CloseOutId", 0L);
                        else if (underlyingType == typeof(short))
                            ChangeTracker.RecordOriginalValue("CloseOutId", (short) 0);
                        else if (underlyingType == typeof(decimal))
                            ChangeTracker.RecordOriginalValue("CloseOutId", new decimal());
                    }
                    _closeOutId = value;
                    OnPropertyChanged("CloseOutId");
                }
            }
        }
        private Nullable<long> _closeOutId;
    
        #endregion
        #region Navigation Properties
    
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

        #endregion
        #region ChangeTracking
    
        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added     // if the state is added then we don't want to change it due to property changes - it should be added only when we save
                && ChangeTracker.State != ObjectState.Deleted)         // if the state is deleted then we don't want to change it due to property changes
                ChangeTracker.State = ObjectState.Modified;            // if the state is unchanged then it should be changed to modified

            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));

            // Mark this entity as Dirty
            if (ChangeTracker.State == ObjectState.Modified)
                Dirty = true;
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        event PropertyChangedEventHandler _propertyChanged;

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
        private ObjectChangeTracker _changeTracker;
    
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
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            Receipt = null;
        }
    
        private void FixupReceipt(Receipt previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (previousValue != null && previousValue.ReceiptGLs.Contains(this))
            {
                previousValue.ReceiptGLs.Remove(this);
            }
    
            if (Receipt != null)
            {
                if (!Receipt.ReceiptGLs.Contains(this))
                {
                    Receipt.ReceiptGLs.Add(this);
                }
                ReceiptId = Receipt.Id;
            }
            else if (!skipKeys)
            {
                ReceiptId = default(Nullable<long>);
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Receipt")
                    && ChangeTracker.OriginalValues["Receipt"] == Receipt)
                {
                    ChangeTracker.OriginalValues.Remove("Receipt");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Receipt", previousValue);
                }
                if (Receipt != null && !Receipt.ChangeTracker.ChangeTrackingEnabled)
                    Receipt.StartTracking();
            }
        }

        #endregion
    }
}

using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Document))]
    [KnownType(typeof(DocumentFeeDisbursement))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class DocumentFee : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentFee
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
        public Nullable<long> DocumentId
        {
            get { return _documentId; }
            set
            {
                if (_documentId != value)
                {
                    PublishChanged("DocumentId", _documentId, value);
                    RecordOriginalPropertyValue("DocumentId", _documentId);
                    if (!IsDeserializing && Document != null && Document.Id != value)
                        Document = null;
                    _documentId = value;
                    OnPropertyChanged("DocumentId");
                }
            }
        }
        private Nullable<long> _documentId;
    
        [DataMember]
        public Nullable<long> FeeId
        {
            get { return _feeId; }
            set
            {
                if (_feeId != value)
                {
                    PublishChanged("FeeId", _feeId, value);
                    RecordOriginalPropertyValue("FeeId", _feeId);
                    _feeId = value;
                    OnPropertyChanged("FeeId");
                }
            }
        }
        private Nullable<long> _feeId;
    
        [DataMember]
        public Nullable<decimal> TotalFee
        {
            get { return _totalFee; }
            set
            {
                if (_totalFee != value)
                {
                    PublishChanged("TotalFee", _totalFee, value);
                    RecordOriginalPropertyValue("TotalFee", _totalFee);
                    _totalFee = value;
                    OnPropertyChanged("TotalFee");
                }
            }
        }
        private Nullable<decimal> _totalFee;
    
        [DataMember]
        public Nullable<decimal> AmountPaid
        {
            get { return _amountPaid; }
            set
            {
                if (_amountPaid != value)
                {
                    PublishChanged("AmountPaid", _amountPaid, value);
                    RecordOriginalPropertyValue("AmountPaid", _amountPaid);
                    _amountPaid = value;
                    OnPropertyChanged("AmountPaid");
                }
            }
        }
        private Nullable<decimal> _amountPaid;
    
        [DataMember]
        public Nullable<decimal> AmountOutstanding
        {
            get { return _amountOutstanding; }
            set
            {
                if (_amountOutstanding != value)
                {
                    PublishChanged("AmountOutstanding", _amountOutstanding, value);
                    RecordOriginalPropertyValue("AmountOutstanding", _amountOutstanding);
                    _amountOutstanding = value;
                    OnPropertyChanged("AmountOutstanding");
                }
            }
        }
        private Nullable<decimal> _amountOutstanding;
    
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
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    PublishChanged("Description", _description, value);
                    RecordOriginalPropertyValue("Description", _description);
                    _description = value;
                    OnPropertyChanged("Description");
                }
            }
        }
        private string _description;
    
        [DataMember]
        public string CalcLog
        {
            get { return _calcLog; }
            set
            {
                if (_calcLog != value)
                {
                    PublishChanged("CalcLog", _calcLog, value);
                    RecordOriginalPropertyValue("CalcLog", _calcLog);
                    _calcLog = value;
                    OnPropertyChanged("CalcLog");
                }
            }
        }
        private string _calcLog;
    
        [DataMember]
        public decimal TotalAmount
        {
            get { return _totalAmount; }
            set
            {
                if (_totalAmount != value)
                {
                    PublishChanged("TotalAmount", _totalAmount, value);
                    RecordOriginalPropertyValue("TotalAmount", _totalAmount);
                    _totalAmount = value;
                    OnPropertyChanged("TotalAmount");
                }
            }
        }
        private decimal _totalAmount;
    
        [DataMember]
        public decimal DisburseAmount
        {
            get { return _disburseAmount; }
            set
            {
                if (_disburseAmount != value)
                {
                    PublishChanged("DisburseAmount", _disburseAmount, value);
                    RecordOriginalPropertyValue("DisburseAmount", _disburseAmount);
                    _disburseAmount = value;
                    OnPropertyChanged("DisburseAmount");
                }
            }
        }
        private decimal _disburseAmount;
    
        [DataMember]
        public decimal ReceiptAmount
        {
            get { return _receiptAmount; }
            set
            {
                if (_receiptAmount != value)
                {
                    PublishChanged("ReceiptAmount", _receiptAmount, value);
                    RecordOriginalPropertyValue("ReceiptAmount", _receiptAmount);
                    _receiptAmount = value;
                    OnPropertyChanged("ReceiptAmount");
                }
            }
        }
        private decimal _receiptAmount;
    
        [DataMember]
        public string ProgramControl
        {
            get { return _programControl; }
            set
            {
                if (_programControl != value)
                {
                    PublishChanged("ProgramControl", _programControl, value);
                    RecordOriginalPropertyValue("ProgramControl", _programControl);
                    _programControl = value;
                    OnPropertyChanged("ProgramControl");
                }
            }
        }
        private string _programControl;
    
        [DataMember]
        public Nullable<long> DeferredOrderId
        {
            get { return _deferredOrderId; }
            set
            {
                if (_deferredOrderId != value)
                {
                    PublishChanged("DeferredOrderId", _deferredOrderId, value);
                    RecordOriginalPropertyValue("DeferredOrderId", _deferredOrderId);
                    _deferredOrderId = value;
                    OnPropertyChanged("DeferredOrderId");
                }
            }
        }
        private Nullable<long> _deferredOrderId;
    
        [DataMember]
        public string FeeSequenceNumber
        {
            get { return _feeSequenceNumber; }
            set
            {
                if (_feeSequenceNumber != value)
                {
                    PublishChanged("FeeSequenceNumber", _feeSequenceNumber, value);
                    RecordOriginalPropertyValue("FeeSequenceNumber", _feeSequenceNumber);
                    _feeSequenceNumber = value;
                    OnPropertyChanged("FeeSequenceNumber");
                }
            }
        }
        private string _feeSequenceNumber;
    
        [DataMember]
        public Nullable<long> DocumentLegalId
        {
            get { return _documentLegalId; }
            set
            {
                if (_documentLegalId != value)
                {
                    PublishChanged("DocumentLegalId", _documentLegalId, value);
                    RecordOriginalPropertyValue("DocumentLegalId", _documentLegalId);
                    _documentLegalId = value;
                    OnPropertyChanged("DocumentLegalId");
                }
            }
        }
        private Nullable<long> _documentLegalId;
    
        [DataMember]
        public Nullable<decimal> TotalAmountAtVerify
        {
            get { return _totalAmountAtVerify; }
            set
            {
                if (_totalAmountAtVerify != value)
                {
                    PublishChanged("TotalAmountAtVerify", _totalAmountAtVerify, value);
                    RecordOriginalPropertyValue("TotalAmountAtVerify", _totalAmountAtVerify);
                    _totalAmountAtVerify = value;
                    OnPropertyChanged("TotalAmountAtVerify");
                }
            }
        }
        private Nullable<decimal> _totalAmountAtVerify;
    
        [DataMember]
        public Nullable<decimal> CertifiedMailSeq
        {
            get { return _certifiedMailSeq; }
            set
            {
                if (_certifiedMailSeq != value)
                {
                    PublishChanged("CertifiedMailSeq", _certifiedMailSeq, value);
                    RecordOriginalPropertyValue("CertifiedMailSeq", _certifiedMailSeq);
                    _certifiedMailSeq = value;
                    OnPropertyChanged("CertifiedMailSeq");
                }
            }
        }
        private Nullable<decimal> _certifiedMailSeq;
    
        [DataMember]
        public string CertifiedMailNumber
        {
            get { return _certifiedMailNumber; }
            set
            {
                if (_certifiedMailNumber != value)
                {
                    PublishChanged("CertifiedMailNumber", _certifiedMailNumber, value);
                    RecordOriginalPropertyValue("CertifiedMailNumber", _certifiedMailNumber);
                    _certifiedMailNumber = value;
                    OnPropertyChanged("CertifiedMailNumber");
                }
            }
        }
        private string _certifiedMailNumber;
    
        [DataMember]
        public string CertifiedBarCodeNumber
        {
            get { return _certifiedBarCodeNumber; }
            set
            {
                if (_certifiedBarCodeNumber != value)
                {
                    PublishChanged("CertifiedBarCodeNumber", _certifiedBarCodeNumber, value);
                    RecordOriginalPropertyValue("CertifiedBarCodeNumber", _certifiedBarCodeNumber);
                    _certifiedBarCodeNumber = value;
                    OnPropertyChanged("CertifiedBarCodeNumber");
                }
            }
        }
        private string _certifiedBarCodeNumber;
    
        [DataMember]
        public Nullable<decimal> RegisteredMailSeq
        {
            get { return _registeredMailSeq; }
            set
            {
                if (_registeredMailSeq != value)
                {
                    PublishChanged("RegisteredMailSeq", _registeredMailSeq, value);
                    RecordOriginalPropertyValue("RegisteredMailSeq", _registeredMailSeq);
                    _registeredMailSeq = value;
                    OnPropertyChanged("RegisteredMailSeq");
                }
            }
        }
        private Nullable<decimal> _registeredMailSeq;
    
        [DataMember]
        public string RegisteredMailNumber
        {
            get { return _registeredMailNumber; }
            set
            {
                if (_registeredMailNumber != value)
                {
                    PublishChanged("RegisteredMailNumber", _registeredMailNumber, value);
                    RecordOriginalPropertyValue("RegisteredMailNumber", _registeredMailNumber);
                    _registeredMailNumber = value;
                    OnPropertyChanged("RegisteredMailNumber");
                }
            }
        }
        private string _registeredMailNumber;
    
        [DataMember]
        public string RegisteredBarCodeNumber
        {
            get { return _registeredBarCodeNumber; }
            set
            {
                if (_registeredBarCodeNumber != value)
                {
                    PublishChanged("RegisteredBarCodeNumber", _registeredBarCodeNumber, value);
                    RecordOriginalPropertyValue("RegisteredBarCodeNumber", _registeredBarCodeNumber);
                    _registeredBarCodeNumber = value;
                    OnPropertyChanged("RegisteredBarCodeNumber");
                }
            }
        }
        private string _registeredBarCodeNumber;

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public Document Document
        {
            get { return _document; }
            set
            {
                if (!ReferenceEquals(_document, value))
                {
                    var previousValue = _document;
                    _document = value;
                    FixupDocument(previousValue);
                    OnNavigationPropertyChanged("Document");
                }
            }
        }
        private Document _document;
    
        [DataMember]
        public TrackableCollection<DocumentFeeDisbursement> DocumentFeeDisbursements
        {
            get
            {
                if (_documentFeeDisbursements == null)
                {
                    _documentFeeDisbursements = new TrackableCollection<DocumentFeeDisbursement>();
                    _documentFeeDisbursements.CollectionChanged += FixupDocumentFeeDisbursements;
                }
                return _documentFeeDisbursements;
            }
            set
            {
                if (!ReferenceEquals(_documentFeeDisbursements, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_documentFeeDisbursements != null)
                        _documentFeeDisbursements.CollectionChanged -= FixupDocumentFeeDisbursements;
                    _documentFeeDisbursements = value;
                    if (_documentFeeDisbursements != null)
                        _documentFeeDisbursements.CollectionChanged += FixupDocumentFeeDisbursements;
                    OnNavigationPropertyChanged("DocumentFeeDisbursements");
                }
            }
        }
        private TrackableCollection<DocumentFeeDisbursement> _documentFeeDisbursements;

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
            Document = null;
            DocumentFeeDisbursements.Clear();
        }

        #endregion
        #region Association Fixup
    
        private void FixupDocument(Document previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.DocumentFees.Contains(this))
            {
                previousValue.DocumentFees.Remove(this);
            }

            if (Document != null)
            {
                if (!Document.DocumentFees.Contains(this))
                {
                    Document.DocumentFees.Add(this);
                }
                DocumentId = Document.Id;
            }
            else
            {
                DocumentId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Document")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Document"], Document))
                {
                    ChangeTracker.OriginalValues.Remove("Document");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Document", previousValue);
                }
                if (Document != null && !Document.ChangeTracker.ChangeTrackingEnabled)
                {
                    Document.StartTracking();
                }
            }
        }
    
        private void FixupDocumentFeeDisbursements(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DocumentFeeDisbursement item in e.NewItems)
                {
                    item.DocumentFee = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DocumentFeeDisbursements", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DocumentFeeDisbursement item in e.OldItems)
                {
                    if (ReferenceEquals(item.DocumentFee, this))
                    {
                        item.DocumentFee = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DocumentFeeDisbursements", item);
                    }
                }
            }
        }

        #endregion
    }
}

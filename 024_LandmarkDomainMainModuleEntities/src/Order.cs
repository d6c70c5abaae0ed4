using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;
using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Document))]
    [KnownType(typeof(OrderMiscellaneou))]
    [KnownType(typeof(Suspense))]
    [KnownType(typeof(BelmeTro))]
    [KnownType(typeof(Queue))]
    [KnownType(typeof(Refund))]
    [KnownType(typeof(BelmeTroParticipant))]
    [KnownType(typeof(CheckRequest))]
    [GeneratedCodeAttribute("STE-EF", ".NET 4.0")]
	[ExcludeFromCodeCoverage]
    public partial class Order : Publisher, IObjectWithChangeTracker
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
        public Nullable<long> AgentId
        {
            get { return _agentId; }
            set
            {
                if (_agentId != value)
                {
                    PublishChanged("AgentId", _agentId, value);
                    RecordOriginalPropertyValue("AgentId", _agentId);
                    _agentId = value;
                    OnPropertyChanged("AgentId");
                }
            }
        }
        private Nullable<long> _agentId;
    
        [DataMember]
        public string OrderName
        {
            get { return _orderName; }
            set
            {
                if (_orderName != value)
                {
                    PublishChanged("OrderName", _orderName, value);
                    RecordOriginalPropertyValue("OrderName", _orderName);
                    _orderName = value;
                    OnPropertyChanged("OrderName");
                }
            }
        }
        private string _orderName;
    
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
        public string ContactName
        {
            get { return _contactName; }
            set
            {
                if (_contactName != value)
                {
                    PublishChanged("ContactName", _contactName, value);
                    RecordOriginalPropertyValue("ContactName", _contactName);
                    _contactName = value;
                    OnPropertyChanged("ContactName");
                }
            }
        }
        private string _contactName;
    
        [DataMember]
        public string ProcessDirections
        {
            get { return _processDirections; }
            set
            {
                if (_processDirections != value)
                {
                    PublishChanged("ProcessDirections", _processDirections, value);
                    RecordOriginalPropertyValue("ProcessDirections", _processDirections);
                    _processDirections = value;
                    OnPropertyChanged("ProcessDirections");
                }
            }
        }
        private string _processDirections;
    
        [DataMember]
        public string OrderSource
        {
            get { return _orderSource; }
            set
            {
                if (_orderSource != value)
                {
                    PublishChanged("OrderSource", _orderSource, value);
                    RecordOriginalPropertyValue("OrderSource", _orderSource);
                    _orderSource = value;
                    OnPropertyChanged("OrderSource");
                }
            }
        }
        private string _orderSource;
    
        [DataMember]
        public string Bin
        {
            get { return _bin; }
            set
            {
                if (_bin != value)
                {
                    PublishChanged("Bin", _bin, value);
                    RecordOriginalPropertyValue("Bin", _bin);
                    _bin = value;
                    OnPropertyChanged("Bin");
                }
            }
        }
        private string _bin;
    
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
        public Nullable<int> DocumentCount
        {
            get { return _documentCount; }
            set
            {
                if (_documentCount != value)
                {
                    PublishChanged("DocumentCount", _documentCount, value);
                    RecordOriginalPropertyValue("DocumentCount", _documentCount);
                    _documentCount = value;
                    OnPropertyChanged("DocumentCount");
                }
            }
        }
        private Nullable<int> _documentCount;
    
        [DataMember]
        public Nullable<int> LockByUserId
        {
            get { return _lockByUserId; }
            set
            {
                if (_lockByUserId != value)
                {
                    PublishChanged("LockByUserId", _lockByUserId, value);
                    RecordOriginalPropertyValue("LockByUserId", _lockByUserId);
                    _lockByUserId = value;
                    OnPropertyChanged("LockByUserId");
                }
            }
        }
        private Nullable<int> _lockByUserId;
    
        [DataMember]
        public Nullable<System.DateTime> LockDate
        {
            get { return _lockDate; }
            set
            {
                if (_lockDate != value)
                {
                    PublishChanged("LockDate", _lockDate, value);
                    RecordOriginalPropertyValue("LockDate", _lockDate);
                    _lockDate = value;
                    OnPropertyChanged("LockDate");
                }
            }
        }
        private Nullable<System.DateTime> _lockDate;
    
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
        public Nullable<System.DateTime> ModifyDate
        {
            get { return _modifyDate == null ? DateTime.Now : _modifyDate; }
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
        private Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public Nullable<int> TransactionType
        {
            get { return _transactionType; }
            set
            {
                if (_transactionType != value)
                {
                    PublishChanged("TransactionType", _transactionType, value);
                    RecordOriginalPropertyValue("TransactionType", _transactionType);
                    _transactionType = value;
                    OnPropertyChanged("TransactionType");
                }
            }
        }
        private Nullable<int> _transactionType;
    
        [DataMember]
        public string ReturnCode
        {
            get { return _returnCode; }
            set
            {
                if (_returnCode != value)
                {
                    PublishChanged("ReturnCode", _returnCode, value);
                    RecordOriginalPropertyValue("ReturnCode", _returnCode);
                    _returnCode = value;
                    OnPropertyChanged("ReturnCode");
                }
            }
        }
        private string _returnCode;
    
        [DataMember]
        public Nullable<bool> BelmeTroOrder
        {
            get { return _belmeTroOrder; }
            set
            {
                if (_belmeTroOrder != value)
                {
                    PublishChanged("BelmeTroOrder", _belmeTroOrder, value);
                    RecordOriginalPropertyValue("BelmeTroOrder", _belmeTroOrder);
                    _belmeTroOrder = value;
                    OnPropertyChanged("BelmeTroOrder");
                }
            }
        }
        private Nullable<bool> _belmeTroOrder;
    
        [DataMember]
        public string WillCall
        {
            get { return _willCall; }
            set
            {
                if (_willCall != value)
                {
                    PublishChanged("WillCall", _willCall, value);
                    RecordOriginalPropertyValue("WillCall", _willCall);
                    _willCall = value;
                    OnPropertyChanged("WillCall");
                }
            }
        }
        private string _willCall;
    
        [DataMember]
        public string AttentionTo
        {
            get { return _attentionTo; }
            set
            {
                if (_attentionTo != value)
                {
                    PublishChanged("AttentionTo", _attentionTo, value);
                    RecordOriginalPropertyValue("AttentionTo", _attentionTo);
                    _attentionTo = value;
                    OnPropertyChanged("AttentionTo");
                }
            }
        }
        private string _attentionTo;
    
        [DataMember]
        public Nullable<bool> DoNotPrintAgentMailLabel
        {
            get { return _doNotPrintAgentMailLabel; }
            set
            {
                if (_doNotPrintAgentMailLabel != value)
                {
                    PublishChanged("DoNotPrintAgentMailLabel", _doNotPrintAgentMailLabel, value);
                    RecordOriginalPropertyValue("DoNotPrintAgentMailLabel", _doNotPrintAgentMailLabel);
                    _doNotPrintAgentMailLabel = value;
                    OnPropertyChanged("DoNotPrintAgentMailLabel");
                }
            }
        }
        private Nullable<bool> _doNotPrintAgentMailLabel;
    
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
        public Nullable<long> WebUserId
        {
            get { return _webUserId; }
            set
            {
                if (_webUserId != value)
                {
                    PublishChanged("WebUserId", _webUserId, value);
                    RecordOriginalPropertyValue("WebUserId", _webUserId);
                    _webUserId = value;
                    OnPropertyChanged("WebUserId");
                }
            }
        }
        private Nullable<long> _webUserId;
    
        [DataMember]
        public string SubmitterID
        {
            get { return _submitterID; }
            set
            {
                if (_submitterID != value)
                {
                    PublishChanged("SubmitterID", _submitterID, value);
                    RecordOriginalPropertyValue("SubmitterID", _submitterID);
                    _submitterID = value;
                    OnPropertyChanged("SubmitterID");
                }
            }
        }
        private string _submitterID;
    
        [DataMember]
        public string ParticipantID
        {
            get { return _participantID; }
            set
            {
                if (_participantID != value)
                {
                    PublishChanged("ParticipantID", _participantID, value);
                    RecordOriginalPropertyValue("ParticipantID", _participantID);
                    _participantID = value;
                    OnPropertyChanged("ParticipantID");
                }
            }
        }
        private string _participantID;
    
        [DataMember]
        public string SubmitterCompanyName
        {
            get { return _submitterCompanyName; }
            set
            {
                if (_submitterCompanyName != value)
                {
                    PublishChanged("SubmitterCompanyName", _submitterCompanyName, value);
                    RecordOriginalPropertyValue("SubmitterCompanyName", _submitterCompanyName);
                    _submitterCompanyName = value;
                    OnPropertyChanged("SubmitterCompanyName");
                }
            }
        }
        private string _submitterCompanyName;
    
        [DataMember]
        public string SubmitterContactName
        {
            get { return _submitterContactName; }
            set
            {
                if (_submitterContactName != value)
                {
                    PublishChanged("SubmitterContactName", _submitterContactName, value);
                    RecordOriginalPropertyValue("SubmitterContactName", _submitterContactName);
                    _submitterContactName = value;
                    OnPropertyChanged("SubmitterContactName");
                }
            }
        }
        private string _submitterContactName;
    
        [DataMember]
        public string ParticipantCompanyName
        {
            get { return _participantCompanyName; }
            set
            {
                if (_participantCompanyName != value)
                {
                    PublishChanged("ParticipantCompanyName", _participantCompanyName, value);
                    RecordOriginalPropertyValue("ParticipantCompanyName", _participantCompanyName);
                    _participantCompanyName = value;
                    OnPropertyChanged("ParticipantCompanyName");
                }
            }
        }
        private string _participantCompanyName;
    
        [DataMember]
        public string ParticipantContactName
        {
            get { return _participantContactName; }
            set
            {
                if (_participantContactName != value)
                {
                    PublishChanged("ParticipantContactName", _participantContactName, value);
                    RecordOriginalPropertyValue("ParticipantContactName", _participantContactName);
                    _participantContactName = value;
                    OnPropertyChanged("ParticipantContactName");
                }
            }
        }
        private string _participantContactName;
    
        [DataMember]
        public string Email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    PublishChanged("Email", _email, value);
                    RecordOriginalPropertyValue("Email", _email);
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }
        private string _email;
    
        [DataMember]
        public string LockWorkstation
        {
            get { return _lockWorkstation; }
            set
            {
                if (_lockWorkstation != value)
                {
                    PublishChanged("LockWorkstation", _lockWorkstation, value);
                    RecordOriginalPropertyValue("LockWorkstation", _lockWorkstation);
                    _lockWorkstation = value;
                    OnPropertyChanged("LockWorkstation");
                }
            }
        }
        private string _lockWorkstation;
    
        [DataMember]
        public string Department
        {
            get { return _department; }
            set
            {
                if (_department != value)
                {
                    PublishChanged("Department", _department, value);
                    RecordOriginalPropertyValue("Department", _department);
                    _department = value;
                    OnPropertyChanged("Department");
                }
            }
        }
        private string _department;
    
        [DataMember]
        public Nullable<long> AgentContactId
        {
            get { return _agentContactId; }
            set
            {
                if (_agentContactId != value)
                {
                    PublishChanged("AgentContactId", _agentContactId, value);
                    RecordOriginalPropertyValue("AgentContactId", _agentContactId);
                    _agentContactId = value;
                    OnPropertyChanged("AgentContactId");
                }
            }
        }
        private Nullable<long> _agentContactId;
    
        [DataMember]
        public Nullable<decimal> LedgerBalance
        {
            get { return _ledgerBalance; }
            set
            {
                if (_ledgerBalance != value)
                {
                    PublishChanged("LedgerBalance", _ledgerBalance, value);
                    RecordOriginalPropertyValue("LedgerBalance", _ledgerBalance);
                    _ledgerBalance = value;
                    OnPropertyChanged("LedgerBalance");
                }
            }
        }
        private Nullable<decimal> _ledgerBalance;
    
        [DataMember]
        public Nullable<long> PrevTransferOrderId
        {
            get { return _prevTransferOrderId; }
            set
            {
                if (_prevTransferOrderId != value)
                {
                    PublishChanged("PrevTransferOrderId", _prevTransferOrderId, value);
                    RecordOriginalPropertyValue("PrevTransferOrderId", _prevTransferOrderId);
                    _prevTransferOrderId = value;
                    OnPropertyChanged("PrevTransferOrderId");
                }
            }
        }
        private Nullable<long> _prevTransferOrderId;
    
        [DataMember]
        public Nullable<long> NextTransferOrderId
        {
            get { return _nextTransferOrderId; }
            set
            {
                if (_nextTransferOrderId != value)
                {
                    PublishChanged("NextTransferOrderId", _nextTransferOrderId, value);
                    RecordOriginalPropertyValue("NextTransferOrderId", _nextTransferOrderId);
                    _nextTransferOrderId = value;
                    OnPropertyChanged("NextTransferOrderId");
                }
            }
        }
        private Nullable<long> _nextTransferOrderId;
    
        [DataMember]
        public string BondStatus
        {
            get { return _bondStatus; }
            set
            {
                if (_bondStatus != value)
                {
                    PublishChanged("BondStatus", _bondStatus, value);
                    RecordOriginalPropertyValue("BondStatus", _bondStatus);
                    _bondStatus = value;
                    OnPropertyChanged("BondStatus");
                }
            }
        }
        private string _bondStatus;
    
        [DataMember]
        public Nullable<int> Stage
        {
            get { return _stage; }
            set
            {
                if (_stage != value)
                {
                    PublishChanged("Stage", _stage, value);
                    RecordOriginalPropertyValue("Stage", _stage);
                    _stage = value;
                    OnPropertyChanged("Stage");
                }
            }
        }
        private Nullable<int> _stage;

        #endregion

        #region Navigation Properties
    
        [DataMember]
        public TrackableCollection<Document> Documents
        {
            get
            {
                if (_documents == null)
                {
                    _documents = new TrackableCollection<Document>();
                    _documents.CollectionChanged += FixupDocuments;
                }
                return _documents;
            }
            set
            {
                if (!ReferenceEquals(_documents, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_documents != null)
                    {
                        _documents.CollectionChanged -= FixupDocuments;
                    }
                    _documents = value;
                    if (_documents != null)
                    {
                        _documents.CollectionChanged += FixupDocuments;
                    }
                    OnNavigationPropertyChanged("Documents");
                }
            }
        }
        private TrackableCollection<Document> _documents;
    
        [DataMember]
        public TrackableCollection<OrderMiscellaneou> OrderMiscellaneous
        {
            get
            {
                if (_orderMiscellaneous == null)
                {
                    _orderMiscellaneous = new TrackableCollection<OrderMiscellaneou>();
                    _orderMiscellaneous.CollectionChanged += FixupOrderMiscellaneous;
                }
                return _orderMiscellaneous;
            }
            set
            {
                if (!ReferenceEquals(_orderMiscellaneous, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_orderMiscellaneous != null)
                    {
                        _orderMiscellaneous.CollectionChanged -= FixupOrderMiscellaneous;
                    }
                    _orderMiscellaneous = value;
                    if (_orderMiscellaneous != null)
                    {
                        _orderMiscellaneous.CollectionChanged += FixupOrderMiscellaneous;
                    }
                    OnNavigationPropertyChanged("OrderMiscellaneous");
                }
            }
        }
        private TrackableCollection<OrderMiscellaneou> _orderMiscellaneous;
    
        [DataMember]
        public TrackableCollection<Suspense> Suspenses
        {
            get
            {
                if (_suspenses == null)
                {
                    _suspenses = new TrackableCollection<Suspense>();
                    _suspenses.CollectionChanged += FixupSuspenses;
                }
                return _suspenses;
            }
            set
            {
                if (!ReferenceEquals(_suspenses, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_suspenses != null)
                    {
                        _suspenses.CollectionChanged -= FixupSuspenses;
                    }
                    _suspenses = value;
                    if (_suspenses != null)
                    {
                        _suspenses.CollectionChanged += FixupSuspenses;
                    }
                    OnNavigationPropertyChanged("Suspenses");
                }
            }
        }
        private TrackableCollection<Suspense> _suspenses;
    
        [DataMember]
        public TrackableCollection<BelmeTro> BelmeTros
        {
            get
            {
                if (_belmeTros == null)
                {
                    _belmeTros = new TrackableCollection<BelmeTro>();
                    _belmeTros.CollectionChanged += FixupBelmeTros;
                }
                return _belmeTros;
            }
            set
            {
                if (!ReferenceEquals(_belmeTros, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_belmeTros != null)
                    {
                        _belmeTros.CollectionChanged -= FixupBelmeTros;
                    }
                    _belmeTros = value;
                    if (_belmeTros != null)
                    {
                        _belmeTros.CollectionChanged += FixupBelmeTros;
                    }
                    OnNavigationPropertyChanged("BelmeTros");
                }
            }
        }
        private TrackableCollection<BelmeTro> _belmeTros;
    
        [DataMember]
        public TrackableCollection<Queue> Queues
        {
            get
            {
                if (_queues == null)
                {
                    _queues = new TrackableCollection<Queue>();
                    _queues.CollectionChanged += FixupQueues;
                }
                return _queues;
            }
            set
            {
                if (!ReferenceEquals(_queues, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_queues != null)
                    {
                        _queues.CollectionChanged -= FixupQueues;
                    }
                    _queues = value;
                    if (_queues != null)
                    {
                        _queues.CollectionChanged += FixupQueues;
                    }
                    OnNavigationPropertyChanged("Queues");
                }
            }
        }
        private TrackableCollection<Queue> _queues;
    
        [DataMember]
        public TrackableCollection<Refund> Refunds
        {
            get
            {
                if (_refunds == null)
                {
                    _refunds = new TrackableCollection<Refund>();
                    _refunds.CollectionChanged += FixupRefunds;
                }
                return _refunds;
            }
            set
            {
                if (!ReferenceEquals(_refunds, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_refunds != null)
                    {
                        _refunds.CollectionChanged -= FixupRefunds;
                    }
                    _refunds = value;
                    if (_refunds != null)
                    {
                        _refunds.CollectionChanged += FixupRefunds;
                    }
                    OnNavigationPropertyChanged("Refunds");
                }
            }
        }
        private TrackableCollection<Refund> _refunds;
    
        [DataMember]
        public TrackableCollection<BelmeTroParticipant> BelmeTroParticipants
        {
            get
            {
                if (_belmeTroParticipants == null)
                {
                    _belmeTroParticipants = new TrackableCollection<BelmeTroParticipant>();
                    _belmeTroParticipants.CollectionChanged += FixupBelmeTroParticipants;
                }
                return _belmeTroParticipants;
            }
            set
            {
                if (!ReferenceEquals(_belmeTroParticipants, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_belmeTroParticipants != null)
                    {
                        _belmeTroParticipants.CollectionChanged -= FixupBelmeTroParticipants;
                    }
                    _belmeTroParticipants = value;
                    if (_belmeTroParticipants != null)
                    {
                        _belmeTroParticipants.CollectionChanged += FixupBelmeTroParticipants;
                    }
                    OnNavigationPropertyChanged("BelmeTroParticipants");
                }
            }
        }
        private TrackableCollection<BelmeTroParticipant> _belmeTroParticipants;
    
        [DataMember]
        public TrackableCollection<CheckRequest> CheckRequests
        {
            get
            {
                if (_checkRequests == null)
                {
                    _checkRequests = new TrackableCollection<CheckRequest>();
                    _checkRequests.CollectionChanged += FixupCheckRequests;
                }
                return _checkRequests;
            }
            set
            {
                if (!ReferenceEquals(_checkRequests, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
    
                    if (_checkRequests != null)
                    {
                        _checkRequests.CollectionChanged -= FixupCheckRequests;
                    }
                    _checkRequests = value;
                    if (_checkRequests != null)
                    {
                        _checkRequests.CollectionChanged += FixupCheckRequests;
                    }
                    OnNavigationPropertyChanged("CheckRequests");
                }
            }
        }
        private TrackableCollection<CheckRequest> _checkRequests;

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
    
        protected bool IsDeserializing {get; private set;}
    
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
            Documents.Clear();
            OrderMiscellaneous.Clear();
            Suspenses.Clear();
            BelmeTros.Clear();
            Queues.Clear();
            Refunds.Clear();
            BelmeTroParticipants.Clear();
            CheckRequests.Clear();
        }

        #endregion
        #region Association Fixup
    
        private void FixupDocuments(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Document item in e.NewItems)
                {
                    item.Order = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Documents", item);
                    }                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Document item in e.OldItems)
                {
                    if (ReferenceEquals(item.Order, this))
                    {
                        item.Order = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Documents", item);
                    }                }
            }
        }
    
        private void FixupOrderMiscellaneous(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (OrderMiscellaneou item in e.NewItems)
                {
                    item.Order = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("OrderMiscellaneous", item);
                    }                }
            }
    
            if (e.OldItems != null)
            {
                foreach (OrderMiscellaneou item in e.OldItems)
                {
                    if (ReferenceEquals(item.Order, this))
                    {
                        item.Order = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("OrderMiscellaneous", item);
                    }                }
            }
        }
    
        private void FixupSuspenses(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Suspense item in e.NewItems)
                {
                    item.Order = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Suspenses", item);
                    }                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Suspense item in e.OldItems)
                {
                    if (ReferenceEquals(item.Order, this))
                    {
                        item.Order = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Suspenses", item);
                    }                }
            }
        }
    
        private void FixupBelmeTros(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (BelmeTro item in e.NewItems)
                {
                    item.Order = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("BelmeTros", item);
                    }                }
            }
    
            if (e.OldItems != null)
            {
                foreach (BelmeTro item in e.OldItems)
                {
                    if (ReferenceEquals(item.Order, this))
                    {
                        item.Order = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("BelmeTros", item);
                    }                }
            }
        }
    
        private void FixupQueues(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Queue item in e.NewItems)
                {
                    item.Order = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Queues", item);
                    }                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Queue item in e.OldItems)
                {
                    if (ReferenceEquals(item.Order, this))
                    {
                        item.Order = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Queues", item);
                    }                }
            }
        }
    
        private void FixupRefunds(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Refund item in e.NewItems)
                {
                    item.Order = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Refunds", item);
                    }                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Refund item in e.OldItems)
                {
                    if (ReferenceEquals(item.Order, this))
                    {
                        item.Order = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Refunds", item);
                    }                }
            }
        }
    
        private void FixupBelmeTroParticipants(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (BelmeTroParticipant item in e.NewItems)
                {
                    item.Order = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("BelmeTroParticipants", item);
                    }                }
            }
    
            if (e.OldItems != null)
            {
                foreach (BelmeTroParticipant item in e.OldItems)
                {
                    if (ReferenceEquals(item.Order, this))
                    {
                        item.Order = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("BelmeTroParticipants", item);
                    }                }
            }
        }
    
        private void FixupCheckRequests(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (CheckRequest item in e.NewItems)
                {
                    item.Order = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("CheckRequests", item);
                    }                }
            }
    
            if (e.OldItems != null)
            {
                foreach (CheckRequest item in e.OldItems)
                {
                    if (ReferenceEquals(item.Order, this))
                    {
                        item.Order = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("CheckRequests", item);
                    }                }
            }
        }

        #endregion
    
    }
}

using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(BackPostBatch))]
    [KnownType(typeof(DocumentFee))]
    [KnownType(typeof(DocumentImage))]
    [KnownType(typeof(DocumentLegal))]
    [KnownType(typeof(DocumentName))]
    [KnownType(typeof(DocumentReference))]
    [KnownType(typeof(DocumentType))]
    [KnownType(typeof(Order))]
    [KnownType(typeof(Queue))]
    [KnownType(typeof(Redact))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class Document : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocument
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
        public long OrderId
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
        private long _orderId;
    
        [DataMember]
        public long DocumentTypeId
        {
            get { return _documentTypeId; }
            set
            {
                if (_documentTypeId != value)
                {
                    PublishChanged("DocumentTypeId", _documentTypeId, value);
                    RecordOriginalPropertyValue("DocumentTypeId", _documentTypeId);
                    if (!IsDeserializing && DocumentType != null && DocumentType.Id != value)
                        DocumentType = null;
                    _documentTypeId = value;
                    OnPropertyChanged("DocumentTypeId");
                }
            }
        }
        private long _documentTypeId;
    
        [DataMember]
        public Nullable<int> PageCount
        {
            get { return _pageCount; }
            set
            {
                if (_pageCount != value)
                {
                    PublishChanged("PageCount", _pageCount, value);
                    RecordOriginalPropertyValue("PageCount", _pageCount);
                    _pageCount = value;
                    OnPropertyChanged("PageCount");
                }
            }
        }
        private Nullable<int> _pageCount;
    
        [DataMember]
        public Nullable<int> NameCount
        {
            get { return _nameCount; }
            set
            {
                if (_nameCount != value)
                {
                    PublishChanged("NameCount", _nameCount, value);
                    RecordOriginalPropertyValue("NameCount", _nameCount);
                    _nameCount = value;
                    OnPropertyChanged("NameCount");
                }
            }
        }
        private Nullable<int> _nameCount;
    
        [DataMember]
        public Nullable<decimal> Consideration1
        {
            get { return _consideration1; }
            set
            {
                if (_consideration1 != value)
                {
                    PublishChanged("Consideration1", _consideration1, value);
                    RecordOriginalPropertyValue("Consideration1", _consideration1);
                    _consideration1 = value;
                    OnPropertyChanged("Consideration1");
                }
            }
        }
        private Nullable<decimal> _consideration1;
    
        [DataMember]
        public Nullable<decimal> Consideration2
        {
            get { return _consideration2; }
            set
            {
                if (_consideration2 != value)
                {
                    PublishChanged("Consideration2", _consideration2, value);
                    RecordOriginalPropertyValue("Consideration2", _consideration2);
                    _consideration2 = value;
                    OnPropertyChanged("Consideration2");
                }
            }
        }
        private Nullable<decimal> _consideration2;
    
        [DataMember]
        public Nullable<int> PublicSecurity
        {
            get { return _publicSecurity; }
            set
            {
                if (_publicSecurity != value)
                {
                    PublishChanged("PublicSecurity", _publicSecurity, value);
                    RecordOriginalPropertyValue("PublicSecurity", _publicSecurity);
                    _publicSecurity = value;
                    OnPropertyChanged("PublicSecurity");
                }
            }
        }
        private Nullable<int> _publicSecurity;
    
        [DataMember]
        public string BookNumber
        {
            get { return _bookNumber; }
            set
            {
                if (_bookNumber != value)
                {
                    PublishChanged("BookNumber", _bookNumber, value);
                    RecordOriginalPropertyValue("BookNumber", _bookNumber);
                    _bookNumber = value;
                    OnPropertyChanged("BookNumber");
                }
            }
        }
        private string _bookNumber;
    
        [DataMember]
        public string PageNumber
        {
            get { return _pageNumber; }
            set
            {
                if (_pageNumber != value)
                {
                    PublishChanged("PageNumber", _pageNumber, value);
                    RecordOriginalPropertyValue("PageNumber", _pageNumber);
                    _pageNumber = value;
                    OnPropertyChanged("PageNumber");
                }
            }
        }
        private string _pageNumber;
    
        [DataMember]
        public string ClerkFileNumber
        {
            get { return _clerkFileNumber; }
            set
            {
                if (_clerkFileNumber != value)
                {
                    PublishChanged("ClerkFileNumber", _clerkFileNumber, value);
                    RecordOriginalPropertyValue("ClerkFileNumber", _clerkFileNumber);
                    _clerkFileNumber = value;
                    OnPropertyChanged("ClerkFileNumber");
                }
            }
        }
        private string _clerkFileNumber;
    
        [DataMember]
        public Nullable<DateTime> RecordDate
        {
            get { return _recordDate; }
            set
            {
                if (_recordDate != value)
                {
                    PublishChanged("RecordDate", _recordDate, value);
                    RecordOriginalPropertyValue("RecordDate", _recordDate);
                    _recordDate = value;
                    OnPropertyChanged("RecordDate");
                }
            }
        }
        private Nullable<DateTime> _recordDate;
    
        [DataMember]
        public Nullable<long> DirectDocumentNameId
        {
            get { return _directDocumentNameId; }
            set
            {
                if (_directDocumentNameId != value)
                {
                    PublishChanged("DirectDocumentNameId", _directDocumentNameId, value);
                    RecordOriginalPropertyValue("DirectDocumentNameId", _directDocumentNameId);
                    _directDocumentNameId = value;
                    OnPropertyChanged("DirectDocumentNameId");
                }
            }
        }
        private Nullable<long> _directDocumentNameId;
    
        [DataMember]
        public Nullable<long> ReverseDocumentNameId
        {
            get { return _reverseDocumentNameId; }
            set
            {
                if (_reverseDocumentNameId != value)
                {
                    PublishChanged("ReverseDocumentNameId", _reverseDocumentNameId, value);
                    RecordOriginalPropertyValue("ReverseDocumentNameId", _reverseDocumentNameId);
                    _reverseDocumentNameId = value;
                    OnPropertyChanged("ReverseDocumentNameId");
                }
            }
        }
        private Nullable<long> _reverseDocumentNameId;
    
        [DataMember]
        public string ReturnName
        {
            get { return _returnName; }
            set
            {
                if (_returnName != value)
                {
                    PublishChanged("ReturnName", _returnName, value);
                    RecordOriginalPropertyValue("ReturnName", _returnName);
                    _returnName = value;
                    OnPropertyChanged("ReturnName");
                }
            }
        }
        private string _returnName;
    
        [DataMember]
        public string ReturnAddress1
        {
            get { return _returnAddress1; }
            set
            {
                if (_returnAddress1 != value)
                {
                    PublishChanged("ReturnAddress1", _returnAddress1, value);
                    RecordOriginalPropertyValue("ReturnAddress1", _returnAddress1);
                    _returnAddress1 = value;
                    OnPropertyChanged("ReturnAddress1");
                }
            }
        }
        private string _returnAddress1;
    
        [DataMember]
        public string ReturnAddress2
        {
            get { return _returnAddress2; }
            set
            {
                if (_returnAddress2 != value)
                {
                    PublishChanged("ReturnAddress2", _returnAddress2, value);
                    RecordOriginalPropertyValue("ReturnAddress2", _returnAddress2);
                    _returnAddress2 = value;
                    OnPropertyChanged("ReturnAddress2");
                }
            }
        }
        private string _returnAddress2;
    
        [DataMember]
        public string ReturnCity
        {
            get { return _returnCity; }
            set
            {
                if (_returnCity != value)
                {
                    PublishChanged("ReturnCity", _returnCity, value);
                    RecordOriginalPropertyValue("ReturnCity", _returnCity);
                    _returnCity = value;
                    OnPropertyChanged("ReturnCity");
                }
            }
        }
        private string _returnCity;
    
        [DataMember]
        public string ReturnState
        {
            get { return _returnState; }
            set
            {
                if (_returnState != value)
                {
                    PublishChanged("ReturnState", _returnState, value);
                    RecordOriginalPropertyValue("ReturnState", _returnState);
                    _returnState = value;
                    OnPropertyChanged("ReturnState");
                }
            }
        }
        private string _returnState;
    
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
        public string ReturnZip
        {
            get { return _returnZip; }
            set
            {
                if (_returnZip != value)
                {
                    PublishChanged("ReturnZip", _returnZip, value);
                    RecordOriginalPropertyValue("ReturnZip", _returnZip);
                    _returnZip = value;
                    OnPropertyChanged("ReturnZip");
                }
            }
        }
        private string _returnZip;
    
        [DataMember]
        public string Notes
        {
            get { return _notes; }
            set
            {
                if (_notes != value)
                {
                    PublishChanged("Notes", _notes, value);
                    RecordOriginalPropertyValue("Notes", _notes);
                    _notes = value;
                    OnPropertyChanged("Notes");
                }
            }
        }
        private string _notes;
    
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
        public string BookType
        {
            get { return _bookType; }
            set
            {
                if (_bookType != value)
                {
                    PublishChanged("BookType", _bookType, value);
                    RecordOriginalPropertyValue("BookType", _bookType);
                    _bookType = value;
                    OnPropertyChanged("BookType");
                }
            }
        }
        private string _bookType;
    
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
        public Nullable<DateTime> AcknowledgementDate
        {
            get { return _acknowledgementDate; }
            set
            {
                if (_acknowledgementDate != value)
                {
                    PublishChanged("AcknowledgementDate", _acknowledgementDate, value);
                    RecordOriginalPropertyValue("AcknowledgementDate", _acknowledgementDate);
                    _acknowledgementDate = value;
                    OnPropertyChanged("AcknowledgementDate");
                }
            }
        }
        private Nullable<DateTime> _acknowledgementDate;
    
        [DataMember]
        public Nullable<DateTime> FilingDate
        {
            get { return _filingDate; }
            set
            {
                if (_filingDate != value)
                {
                    PublishChanged("FilingDate", _filingDate, value);
                    RecordOriginalPropertyValue("FilingDate", _filingDate);
                    _filingDate = value;
                    OnPropertyChanged("FilingDate");
                }
            }
        }
        private Nullable<DateTime> _filingDate;
    
        [DataMember]
        public Nullable<long> SearchDocumentId
        {
            get { return _searchDocumentId; }
            set
            {
                if (_searchDocumentId != value)
                {
                    PublishChanged("SearchDocumentId", _searchDocumentId, value);
                    RecordOriginalPropertyValue("SearchDocumentId", _searchDocumentId);
                    _searchDocumentId = value;
                    OnPropertyChanged("SearchDocumentId");
                }
            }
        }
        private Nullable<long> _searchDocumentId;
    
        [DataMember]
        public Nullable<int> Category
        {
            get { return _category; }
            set
            {
                if (_category != value)
                {
                    PublishChanged("Category", _category, value);
                    RecordOriginalPropertyValue("Category", _category);
                    _category = value;
                    OnPropertyChanged("Category");
                }
            }
        }
        private Nullable<int> _category;
    
        [DataMember]
        public Nullable<long> PrepByUserId
        {
            get { return _prepByUserId; }
            set
            {
                if (_prepByUserId != value)
                {
                    PublishChanged("PrepByUserId", _prepByUserId, value);
                    RecordOriginalPropertyValue("PrepByUserId", _prepByUserId);
                    _prepByUserId = value;
                    OnPropertyChanged("PrepByUserId");
                }
            }
        }
        private Nullable<long> _prepByUserId;
    
        [DataMember]
        public Nullable<DateTime> PrepByDate
        {
            get { return _prepByDate; }
            set
            {
                if (_prepByDate != value)
                {
                    PublishChanged("PrepByDate", _prepByDate, value);
                    RecordOriginalPropertyValue("PrepByDate", _prepByDate);
                    _prepByDate = value;
                    OnPropertyChanged("PrepByDate");
                }
            }
        }
        private Nullable<DateTime> _prepByDate;
    
        [DataMember]
        public Nullable<long> IndexByUserId
        {
            get { return _indexByUserId; }
            set
            {
                if (_indexByUserId != value)
                {
                    PublishChanged("IndexByUserId", _indexByUserId, value);
                    RecordOriginalPropertyValue("IndexByUserId", _indexByUserId);
                    _indexByUserId = value;
                    OnPropertyChanged("IndexByUserId");
                }
            }
        }
        private Nullable<long> _indexByUserId;
    
        [DataMember]
        public Nullable<DateTime> IndexDate
        {
            get { return _indexDate; }
            set
            {
                if (_indexDate != value)
                {
                    PublishChanged("IndexDate", _indexDate, value);
                    RecordOriginalPropertyValue("IndexDate", _indexDate);
                    _indexDate = value;
                    OnPropertyChanged("IndexDate");
                }
            }
        }
        private Nullable<DateTime> _indexDate;
    
        [DataMember]
        public Nullable<long> VerifyByUserId
        {
            get { return _verifyByUserId; }
            set
            {
                if (_verifyByUserId != value)
                {
                    PublishChanged("VerifyByUserId", _verifyByUserId, value);
                    RecordOriginalPropertyValue("VerifyByUserId", _verifyByUserId);
                    _verifyByUserId = value;
                    OnPropertyChanged("VerifyByUserId");
                }
            }
        }
        private Nullable<long> _verifyByUserId;
    
        [DataMember]
        public Nullable<DateTime> VerifyDate
        {
            get { return _verifyDate; }
            set
            {
                if (_verifyDate != value)
                {
                    PublishChanged("VerifyDate", _verifyDate, value);
                    RecordOriginalPropertyValue("VerifyDate", _verifyDate);
                    _verifyDate = value;
                    OnPropertyChanged("VerifyDate");
                }
            }
        }
        private Nullable<DateTime> _verifyDate;
    
        [DataMember]
        public int Security
        {
            get { return _security; }
            set
            {
                if (_security != value)
                {
                    PublishChanged("Security", _security, value);
                    RecordOriginalPropertyValue("Security", _security);
                    _security = value;
                    OnPropertyChanged("Security");
                }
            }
        }
        private int _security;
    
        [DataMember]
        public Nullable<int> RedactStatus
        {
            get { return _redactStatus; }
            set
            {
                if (_redactStatus != value)
                {
                    PublishChanged("RedactStatus", _redactStatus, value);
                    RecordOriginalPropertyValue("RedactStatus", _redactStatus);
                    _redactStatus = value;
                    OnPropertyChanged("RedactStatus");
                }
            }
        }
        private Nullable<int> _redactStatus;
    
        [DataMember]
        public string RedactKey
        {
            get { return _redactKey; }
            set
            {
                if (_redactKey != value)
                {
                    PublishChanged("RedactKey", _redactKey, value);
                    RecordOriginalPropertyValue("RedactKey", _redactKey);
                    _redactKey = value;
                    OnPropertyChanged("RedactKey");
                }
            }
        }
        private string _redactKey;
    
        [DataMember]
        public Nullable<long> RedactId
        {
            get { return _redactId; }
            set
            {
                if (_redactId != value)
                {
                    PublishChanged("RedactId", _redactId, value);
                    RecordOriginalPropertyValue("RedactId", _redactId);
                    if (!IsDeserializing && Redact != null && Redact.Id != value)
                        Redact = null;
                    _redactId = value;
                    OnPropertyChanged("RedactId");
                }
            }
        }
        private Nullable<long> _redactId;
    
        [DataMember]
        public string TextField1
        {
            get { return _textField1; }
            set
            {
                if (_textField1 != value)
                {
                    PublishChanged("TextField1", _textField1, value);
                    RecordOriginalPropertyValue("TextField1", _textField1);
                    _textField1 = value;
                    OnPropertyChanged("TextField1");
                }
            }
        }
        private string _textField1;
    
        [DataMember]
        public string TextField2
        {
            get { return _textField2; }
            set
            {
                if (_textField2 != value)
                {
                    PublishChanged("TextField2", _textField2, value);
                    RecordOriginalPropertyValue("TextField2", _textField2);
                    _textField2 = value;
                    OnPropertyChanged("TextField2");
                }
            }
        }
        private string _textField2;
    
        [DataMember]
        public string TextField3
        {
            get { return _textField3; }
            set
            {
                if (_textField3 != value)
                {
                    PublishChanged("TextField3", _textField3, value);
                    RecordOriginalPropertyValue("TextField3", _textField3);
                    _textField3 = value;
                    OnPropertyChanged("TextField3");
                }
            }
        }
        private string _textField3;
    
        [DataMember]
        public string TextField4
        {
            get { return _textField4; }
            set
            {
                if (_textField4 != value)
                {
                    PublishChanged("TextField4", _textField4, value);
                    RecordOriginalPropertyValue("TextField4", _textField4);
                    _textField4 = value;
                    OnPropertyChanged("TextField4");
                }
            }
        }
        private string _textField4;
    
        [DataMember]
        public string TextField5
        {
            get { return _textField5; }
            set
            {
                if (_textField5 != value)
                {
                    PublishChanged("TextField5", _textField5, value);
                    RecordOriginalPropertyValue("TextField5", _textField5);
                    _textField5 = value;
                    OnPropertyChanged("TextField5");
                }
            }
        }
        private string _textField5;
    
        [DataMember]
        public string TextField6
        {
            get { return _textField6; }
            set
            {
                if (_textField6 != value)
                {
                    PublishChanged("TextField6", _textField6, value);
                    RecordOriginalPropertyValue("TextField6", _textField6);
                    _textField6 = value;
                    OnPropertyChanged("TextField6");
                }
            }
        }
        private string _textField6;
    
        [DataMember]
        public string TextField7
        {
            get { return _textField7; }
            set
            {
                if (_textField7 != value)
                {
                    PublishChanged("TextField7", _textField7, value);
                    RecordOriginalPropertyValue("TextField7", _textField7);
                    _textField7 = value;
                    OnPropertyChanged("TextField7");
                }
            }
        }
        private string _textField7;
    
        [DataMember]
        public string TextField8
        {
            get { return _textField8; }
            set
            {
                if (_textField8 != value)
                {
                    PublishChanged("TextField8", _textField8, value);
                    RecordOriginalPropertyValue("TextField8", _textField8);
                    _textField8 = value;
                    OnPropertyChanged("TextField8");
                }
            }
        }
        private string _textField8;
    
        [DataMember]
        public string TextField9
        {
            get { return _textField9; }
            set
            {
                if (_textField9 != value)
                {
                    PublishChanged("TextField9", _textField9, value);
                    RecordOriginalPropertyValue("TextField9", _textField9);
                    _textField9 = value;
                    OnPropertyChanged("TextField9");
                }
            }
        }
        private string _textField9;
    
        [DataMember]
        public string TextField10
        {
            get { return _textField10; }
            set
            {
                if (_textField10 != value)
                {
                    PublishChanged("TextField10", _textField10, value);
                    RecordOriginalPropertyValue("TextField10", _textField10);
                    _textField10 = value;
                    OnPropertyChanged("TextField10");
                }
            }
        }
        private string _textField10;
    
        [DataMember]
        public string TextField11
        {
            get { return _textField11; }
            set
            {
                if (_textField11 != value)
                {
                    PublishChanged("TextField11", _textField11, value);
                    RecordOriginalPropertyValue("TextField11", _textField11);
                    _textField11 = value;
                    OnPropertyChanged("TextField11");
                }
            }
        }
        private string _textField11;
    
        [DataMember]
        public string TextField12
        {
            get { return _textField12; }
            set
            {
                if (_textField12 != value)
                {
                    PublishChanged("TextField12", _textField12, value);
                    RecordOriginalPropertyValue("TextField12", _textField12);
                    _textField12 = value;
                    OnPropertyChanged("TextField12");
                }
            }
        }
        private string _textField12;
    
        [DataMember]
        public string TextField13
        {
            get { return _textField13; }
            set
            {
                if (_textField13 != value)
                {
                    PublishChanged("TextField13", _textField13, value);
                    RecordOriginalPropertyValue("TextField13", _textField13);
                    _textField13 = value;
                    OnPropertyChanged("TextField13");
                }
            }
        }
        private string _textField13;
    
        [DataMember]
        public string TextField14
        {
            get { return _textField14; }
            set
            {
                if (_textField14 != value)
                {
                    PublishChanged("TextField14", _textField14, value);
                    RecordOriginalPropertyValue("TextField14", _textField14);
                    _textField14 = value;
                    OnPropertyChanged("TextField14");
                }
            }
        }
        private string _textField14;
    
        [DataMember]
        public string TextField15
        {
            get { return _textField15; }
            set
            {
                if (_textField15 != value)
                {
                    PublishChanged("TextField15", _textField15, value);
                    RecordOriginalPropertyValue("TextField15", _textField15);
                    _textField15 = value;
                    OnPropertyChanged("TextField15");
                }
            }
        }
        private string _textField15;
    
        [DataMember]
        public string TextField16
        {
            get { return _textField16; }
            set
            {
                if (_textField16 != value)
                {
                    PublishChanged("TextField16", _textField16, value);
                    RecordOriginalPropertyValue("TextField16", _textField16);
                    _textField16 = value;
                    OnPropertyChanged("TextField16");
                }
            }
        }
        private string _textField16;
    
        [DataMember]
        public string TextField17
        {
            get { return _textField17; }
            set
            {
                if (_textField17 != value)
                {
                    PublishChanged("TextField17", _textField17, value);
                    RecordOriginalPropertyValue("TextField17", _textField17);
                    _textField17 = value;
                    OnPropertyChanged("TextField17");
                }
            }
        }
        private string _textField17;
    
        [DataMember]
        public string TextField18
        {
            get { return _textField18; }
            set
            {
                if (_textField18 != value)
                {
                    PublishChanged("TextField18", _textField18, value);
                    RecordOriginalPropertyValue("TextField18", _textField18);
                    _textField18 = value;
                    OnPropertyChanged("TextField18");
                }
            }
        }
        private string _textField18;
    
        [DataMember]
        public string TextField19
        {
            get { return _textField19; }
            set
            {
                if (_textField19 != value)
                {
                    PublishChanged("TextField19", _textField19, value);
                    RecordOriginalPropertyValue("TextField19", _textField19);
                    _textField19 = value;
                    OnPropertyChanged("TextField19");
                }
            }
        }
        private string _textField19;
    
        [DataMember]
        public string TextField20
        {
            get { return _textField20; }
            set
            {
                if (_textField20 != value)
                {
                    PublishChanged("TextField20", _textField20, value);
                    RecordOriginalPropertyValue("TextField20", _textField20);
                    _textField20 = value;
                    OnPropertyChanged("TextField20");
                }
            }
        }
        private string _textField20;
    
        [DataMember]
        public string TextField21
        {
            get { return _textField21; }
            set
            {
                if (_textField21 != value)
                {
                    PublishChanged("TextField21", _textField21, value);
                    RecordOriginalPropertyValue("TextField21", _textField21);
                    _textField21 = value;
                    OnPropertyChanged("TextField21");
                }
            }
        }
        private string _textField21;
    
        [DataMember]
        public string TextField22
        {
            get { return _textField22; }
            set
            {
                if (_textField22 != value)
                {
                    PublishChanged("TextField22", _textField22, value);
                    RecordOriginalPropertyValue("TextField22", _textField22);
                    _textField22 = value;
                    OnPropertyChanged("TextField22");
                }
            }
        }
        private string _textField22;
    
        [DataMember]
        public string TextField23
        {
            get { return _textField23; }
            set
            {
                if (_textField23 != value)
                {
                    PublishChanged("TextField23", _textField23, value);
                    RecordOriginalPropertyValue("TextField23", _textField23);
                    _textField23 = value;
                    OnPropertyChanged("TextField23");
                }
            }
        }
        private string _textField23;
    
        [DataMember]
        public string TextField24
        {
            get { return _textField24; }
            set
            {
                if (_textField24 != value)
                {
                    PublishChanged("TextField24", _textField24, value);
                    RecordOriginalPropertyValue("TextField24", _textField24);
                    _textField24 = value;
                    OnPropertyChanged("TextField24");
                }
            }
        }
        private string _textField24;
    
        [DataMember]
        public string TextField25
        {
            get { return _textField25; }
            set
            {
                if (_textField25 != value)
                {
                    PublishChanged("TextField25", _textField25, value);
                    RecordOriginalPropertyValue("TextField25", _textField25);
                    _textField25 = value;
                    OnPropertyChanged("TextField25");
                }
            }
        }
        private string _textField25;
    
        [DataMember]
        public Nullable<DateTime> DateField1
        {
            get { return _dateField1; }
            set
            {
                if (_dateField1 != value)
                {
                    PublishChanged("DateField1", _dateField1, value);
                    RecordOriginalPropertyValue("DateField1", _dateField1);
                    _dateField1 = value;
                    OnPropertyChanged("DateField1");
                }
            }
        }
        private Nullable<DateTime> _dateField1;
    
        [DataMember]
        public Nullable<DateTime> DateField2
        {
            get { return _dateField2; }
            set
            {
                if (_dateField2 != value)
                {
                    PublishChanged("DateField2", _dateField2, value);
                    RecordOriginalPropertyValue("DateField2", _dateField2);
                    _dateField2 = value;
                    OnPropertyChanged("DateField2");
                }
            }
        }
        private Nullable<DateTime> _dateField2;
    
        [DataMember]
        public Nullable<DateTime> DateField3
        {
            get { return _dateField3; }
            set
            {
                if (_dateField3 != value)
                {
                    PublishChanged("DateField3", _dateField3, value);
                    RecordOriginalPropertyValue("DateField3", _dateField3);
                    _dateField3 = value;
                    OnPropertyChanged("DateField3");
                }
            }
        }
        private Nullable<DateTime> _dateField3;
    
        [DataMember]
        public Nullable<DateTime> DateField4
        {
            get { return _dateField4; }
            set
            {
                if (_dateField4 != value)
                {
                    PublishChanged("DateField4", _dateField4, value);
                    RecordOriginalPropertyValue("DateField4", _dateField4);
                    _dateField4 = value;
                    OnPropertyChanged("DateField4");
                }
            }
        }
        private Nullable<DateTime> _dateField4;
    
        [DataMember]
        public Nullable<DateTime> DateField5
        {
            get { return _dateField5; }
            set
            {
                if (_dateField5 != value)
                {
                    PublishChanged("DateField5", _dateField5, value);
                    RecordOriginalPropertyValue("DateField5", _dateField5);
                    _dateField5 = value;
                    OnPropertyChanged("DateField5");
                }
            }
        }
        private Nullable<DateTime> _dateField5;
    
        [DataMember]
        public Nullable<DateTime> DateField6
        {
            get { return _dateField6; }
            set
            {
                if (_dateField6 != value)
                {
                    PublishChanged("DateField6", _dateField6, value);
                    RecordOriginalPropertyValue("DateField6", _dateField6);
                    _dateField6 = value;
                    OnPropertyChanged("DateField6");
                }
            }
        }
        private Nullable<DateTime> _dateField6;
    
        [DataMember]
        public Nullable<DateTime> DateField7
        {
            get { return _dateField7; }
            set
            {
                if (_dateField7 != value)
                {
                    PublishChanged("DateField7", _dateField7, value);
                    RecordOriginalPropertyValue("DateField7", _dateField7);
                    _dateField7 = value;
                    OnPropertyChanged("DateField7");
                }
            }
        }
        private Nullable<DateTime> _dateField7;
    
        [DataMember]
        public Nullable<DateTime> DateField8
        {
            get { return _dateField8; }
            set
            {
                if (_dateField8 != value)
                {
                    PublishChanged("DateField8", _dateField8, value);
                    RecordOriginalPropertyValue("DateField8", _dateField8);
                    _dateField8 = value;
                    OnPropertyChanged("DateField8");
                }
            }
        }
        private Nullable<DateTime> _dateField8;
    
        [DataMember]
        public Nullable<DateTime> DateField9
        {
            get { return _dateField9; }
            set
            {
                if (_dateField9 != value)
                {
                    PublishChanged("DateField9", _dateField9, value);
                    RecordOriginalPropertyValue("DateField9", _dateField9);
                    _dateField9 = value;
                    OnPropertyChanged("DateField9");
                }
            }
        }
        private Nullable<DateTime> _dateField9;
    
        [DataMember]
        public Nullable<DateTime> DateField10
        {
            get { return _dateField10; }
            set
            {
                if (_dateField10 != value)
                {
                    PublishChanged("DateField10", _dateField10, value);
                    RecordOriginalPropertyValue("DateField10", _dateField10);
                    _dateField10 = value;
                    OnPropertyChanged("DateField10");
                }
            }
        }
        private Nullable<DateTime> _dateField10;
    
        [DataMember]
        public Nullable<bool> BitField1
        {
            get { return _bitField1; }
            set
            {
                if (_bitField1 != value)
                {
                    PublishChanged("BitField1", _bitField1, value);
                    RecordOriginalPropertyValue("BitField1", _bitField1);
                    _bitField1 = value;
                    OnPropertyChanged("BitField1");
                }
            }
        }
        private Nullable<bool> _bitField1;
    
        [DataMember]
        public Nullable<bool> BitField2
        {
            get { return _bitField2; }
            set
            {
                if (_bitField2 != value)
                {
                    PublishChanged("BitField2", _bitField2, value);
                    RecordOriginalPropertyValue("BitField2", _bitField2);
                    _bitField2 = value;
                    OnPropertyChanged("BitField2");
                }
            }
        }
        private Nullable<bool> _bitField2;
    
        [DataMember]
        public Nullable<bool> BitField3
        {
            get { return _bitField3; }
            set
            {
                if (_bitField3 != value)
                {
                    PublishChanged("BitField3", _bitField3, value);
                    RecordOriginalPropertyValue("BitField3", _bitField3);
                    _bitField3 = value;
                    OnPropertyChanged("BitField3");
                }
            }
        }
        private Nullable<bool> _bitField3;
    
        [DataMember]
        public Nullable<bool> BitField4
        {
            get { return _bitField4; }
            set
            {
                if (_bitField4 != value)
                {
                    PublishChanged("BitField4", _bitField4, value);
                    RecordOriginalPropertyValue("BitField4", _bitField4);
                    _bitField4 = value;
                    OnPropertyChanged("BitField4");
                }
            }
        }
        private Nullable<bool> _bitField4;
    
        [DataMember]
        public Nullable<bool> BitField5
        {
            get { return _bitField5; }
            set
            {
                if (_bitField5 != value)
                {
                    PublishChanged("BitField5", _bitField5, value);
                    RecordOriginalPropertyValue("BitField5", _bitField5);
                    _bitField5 = value;
                    OnPropertyChanged("BitField5");
                }
            }
        }
        private Nullable<bool> _bitField5;
    
        [DataMember]
        public Nullable<bool> BitField6
        {
            get { return _bitField6; }
            set
            {
                if (_bitField6 != value)
                {
                    PublishChanged("BitField6", _bitField6, value);
                    RecordOriginalPropertyValue("BitField6", _bitField6);
                    _bitField6 = value;
                    OnPropertyChanged("BitField6");
                }
            }
        }
        private Nullable<bool> _bitField6;
    
        [DataMember]
        public Nullable<bool> BitField7
        {
            get { return _bitField7; }
            set
            {
                if (_bitField7 != value)
                {
                    PublishChanged("BitField7", _bitField7, value);
                    RecordOriginalPropertyValue("BitField7", _bitField7);
                    _bitField7 = value;
                    OnPropertyChanged("BitField7");
                }
            }
        }
        private Nullable<bool> _bitField7;
    
        [DataMember]
        public Nullable<bool> BitField8
        {
            get { return _bitField8; }
            set
            {
                if (_bitField8 != value)
                {
                    PublishChanged("BitField8", _bitField8, value);
                    RecordOriginalPropertyValue("BitField8", _bitField8);
                    _bitField8 = value;
                    OnPropertyChanged("BitField8");
                }
            }
        }
        private Nullable<bool> _bitField8;
    
        [DataMember]
        public Nullable<bool> BitField9
        {
            get { return _bitField9; }
            set
            {
                if (_bitField9 != value)
                {
                    PublishChanged("BitField9", _bitField9, value);
                    RecordOriginalPropertyValue("BitField9", _bitField9);
                    _bitField9 = value;
                    OnPropertyChanged("BitField9");
                }
            }
        }
        private Nullable<bool> _bitField9;
    
        [DataMember]
        public Nullable<bool> BitField10
        {
            get { return _bitField10; }
            set
            {
                if (_bitField10 != value)
                {
                    PublishChanged("BitField10", _bitField10, value);
                    RecordOriginalPropertyValue("BitField10", _bitField10);
                    _bitField10 = value;
                    OnPropertyChanged("BitField10");
                }
            }
        }
        private Nullable<bool> _bitField10;
    
        [DataMember]
        public string ComboField1
        {
            get { return _comboField1; }
            set
            {
                if (_comboField1 != value)
                {
                    PublishChanged("ComboField1", _comboField1, value);
                    RecordOriginalPropertyValue("ComboField1", _comboField1);
                    _comboField1 = value;
                    OnPropertyChanged("ComboField1");
                }
            }
        }
        private string _comboField1;
    
        [DataMember]
        public string ComboField2
        {
            get { return _comboField2; }
            set
            {
                if (_comboField2 != value)
                {
                    PublishChanged("ComboField2", _comboField2, value);
                    RecordOriginalPropertyValue("ComboField2", _comboField2);
                    _comboField2 = value;
                    OnPropertyChanged("ComboField2");
                }
            }
        }
        private string _comboField2;
    
        [DataMember]
        public string ComboField3
        {
            get { return _comboField3; }
            set
            {
                if (_comboField3 != value)
                {
                    PublishChanged("ComboField3", _comboField3, value);
                    RecordOriginalPropertyValue("ComboField3", _comboField3);
                    _comboField3 = value;
                    OnPropertyChanged("ComboField3");
                }
            }
        }
        private string _comboField3;
    
        [DataMember]
        public string ComboField4
        {
            get { return _comboField4; }
            set
            {
                if (_comboField4 != value)
                {
                    PublishChanged("ComboField4", _comboField4, value);
                    RecordOriginalPropertyValue("ComboField4", _comboField4);
                    _comboField4 = value;
                    OnPropertyChanged("ComboField4");
                }
            }
        }
        private string _comboField4;
    
        [DataMember]
        public string ComboField5
        {
            get { return _comboField5; }
            set
            {
                if (_comboField5 != value)
                {
                    PublishChanged("ComboField5", _comboField5, value);
                    RecordOriginalPropertyValue("ComboField5", _comboField5);
                    _comboField5 = value;
                    OnPropertyChanged("ComboField5");
                }
            }
        }
        private string _comboField5;
    
        [DataMember]
        public string ComboField6
        {
            get { return _comboField6; }
            set
            {
                if (_comboField6 != value)
                {
                    PublishChanged("ComboField6", _comboField6, value);
                    RecordOriginalPropertyValue("ComboField6", _comboField6);
                    _comboField6 = value;
                    OnPropertyChanged("ComboField6");
                }
            }
        }
        private string _comboField6;
    
        [DataMember]
        public string ComboField7
        {
            get { return _comboField7; }
            set
            {
                if (_comboField7 != value)
                {
                    PublishChanged("ComboField7", _comboField7, value);
                    RecordOriginalPropertyValue("ComboField7", _comboField7);
                    _comboField7 = value;
                    OnPropertyChanged("ComboField7");
                }
            }
        }
        private string _comboField7;
    
        [DataMember]
        public string ComboField8
        {
            get { return _comboField8; }
            set
            {
                if (_comboField8 != value)
                {
                    PublishChanged("ComboField8", _comboField8, value);
                    RecordOriginalPropertyValue("ComboField8", _comboField8);
                    _comboField8 = value;
                    OnPropertyChanged("ComboField8");
                }
            }
        }
        private string _comboField8;
    
        [DataMember]
        public string ComboField9
        {
            get { return _comboField9; }
            set
            {
                if (_comboField9 != value)
                {
                    PublishChanged("ComboField9", _comboField9, value);
                    RecordOriginalPropertyValue("ComboField9", _comboField9);
                    _comboField9 = value;
                    OnPropertyChanged("ComboField9");
                }
            }
        }
        private string _comboField9;
    
        [DataMember]
        public string ComboField10
        {
            get { return _comboField10; }
            set
            {
                if (_comboField10 != value)
                {
                    PublishChanged("ComboField10", _comboField10, value);
                    RecordOriginalPropertyValue("ComboField10", _comboField10);
                    _comboField10 = value;
                    OnPropertyChanged("ComboField10");
                }
            }
        }
        private string _comboField10;
    
        [DataMember]
        public Nullable<bool> CommandField1
        {
            get { return _commandField1; }
            set
            {
                if (_commandField1 != value)
                {
                    PublishChanged("CommandField1", _commandField1, value);
                    RecordOriginalPropertyValue("CommandField1", _commandField1);
                    _commandField1 = value;
                    OnPropertyChanged("CommandField1");
                }
            }
        }
        private Nullable<bool> _commandField1;
    
        [DataMember]
        public Nullable<bool> CommandField2
        {
            get { return _commandField2; }
            set
            {
                if (_commandField2 != value)
                {
                    PublishChanged("CommandField2", _commandField2, value);
                    RecordOriginalPropertyValue("CommandField2", _commandField2);
                    _commandField2 = value;
                    OnPropertyChanged("CommandField2");
                }
            }
        }
        private Nullable<bool> _commandField2;
    
        [DataMember]
        public Nullable<bool> CommandField3
        {
            get { return _commandField3; }
            set
            {
                if (_commandField3 != value)
                {
                    PublishChanged("CommandField3", _commandField3, value);
                    RecordOriginalPropertyValue("CommandField3", _commandField3);
                    _commandField3 = value;
                    OnPropertyChanged("CommandField3");
                }
            }
        }
        private Nullable<bool> _commandField3;
    
        [DataMember]
        public Nullable<bool> CommandField4
        {
            get { return _commandField4; }
            set
            {
                if (_commandField4 != value)
                {
                    PublishChanged("CommandField4", _commandField4, value);
                    RecordOriginalPropertyValue("CommandField4", _commandField4);
                    _commandField4 = value;
                    OnPropertyChanged("CommandField4");
                }
            }
        }
        private Nullable<bool> _commandField4;
    
        [DataMember]
        public Nullable<bool> CommandField5
        {
            get { return _commandField5; }
            set
            {
                if (_commandField5 != value)
                {
                    PublishChanged("CommandField5", _commandField5, value);
                    RecordOriginalPropertyValue("CommandField5", _commandField5);
                    _commandField5 = value;
                    OnPropertyChanged("CommandField5");
                }
            }
        }
        private Nullable<bool> _commandField5;
    
        [DataMember]
        public Nullable<bool> CommandField6
        {
            get { return _commandField6; }
            set
            {
                if (_commandField6 != value)
                {
                    PublishChanged("CommandField6", _commandField6, value);
                    RecordOriginalPropertyValue("CommandField6", _commandField6);
                    _commandField6 = value;
                    OnPropertyChanged("CommandField6");
                }
            }
        }
        private Nullable<bool> _commandField6;
    
        [DataMember]
        public Nullable<bool> CommandField7
        {
            get { return _commandField7; }
            set
            {
                if (_commandField7 != value)
                {
                    PublishChanged("CommandField7", _commandField7, value);
                    RecordOriginalPropertyValue("CommandField7", _commandField7);
                    _commandField7 = value;
                    OnPropertyChanged("CommandField7");
                }
            }
        }
        private Nullable<bool> _commandField7;
    
        [DataMember]
        public Nullable<bool> CommandField8
        {
            get { return _commandField8; }
            set
            {
                if (_commandField8 != value)
                {
                    PublishChanged("CommandField8", _commandField8, value);
                    RecordOriginalPropertyValue("CommandField8", _commandField8);
                    _commandField8 = value;
                    OnPropertyChanged("CommandField8");
                }
            }
        }
        private Nullable<bool> _commandField8;
    
        [DataMember]
        public Nullable<bool> CommandField9
        {
            get { return _commandField9; }
            set
            {
                if (_commandField9 != value)
                {
                    PublishChanged("CommandField9", _commandField9, value);
                    RecordOriginalPropertyValue("CommandField9", _commandField9);
                    _commandField9 = value;
                    OnPropertyChanged("CommandField9");
                }
            }
        }
        private Nullable<bool> _commandField9;
    
        [DataMember]
        public Nullable<bool> CommandField10
        {
            get { return _commandField10; }
            set
            {
                if (_commandField10 != value)
                {
                    PublishChanged("CommandField10", _commandField10, value);
                    RecordOriginalPropertyValue("CommandField10", _commandField10);
                    _commandField10 = value;
                    OnPropertyChanged("CommandField10");
                }
            }
        }
        private Nullable<bool> _commandField10;
    
        [DataMember]
        public Nullable<int> RbelmetroCorrection
        {
            get { return _rbelmetroCorrection; }
            set
            {
                if (_rbelmetroCorrection != value)
                {
                    PublishChanged("RbelmetroCorrection", _rbelmetroCorrection, value);
                    RecordOriginalPropertyValue("RbelmetroCorrection", _rbelmetroCorrection);
                    _rbelmetroCorrection = value;
                    OnPropertyChanged("RbelmetroCorrection");
                }
            }
        }
        private Nullable<int> _rbelmetroCorrection;
    
        [DataMember]
        public string CopyInfo
        {
            get { return _copyInfo; }
            set
            {
                if (_copyInfo != value)
                {
                    PublishChanged("CopyInfo", _copyInfo, value);
                    RecordOriginalPropertyValue("CopyInfo", _copyInfo);
                    _copyInfo = value;
                    OnPropertyChanged("CopyInfo");
                }
            }
        }
        private string _copyInfo;
    
        [DataMember]
        public Nullable<long> RecordByUserId
        {
            get { return _recordByUserId; }
            set
            {
                if (_recordByUserId != value)
                {
                    PublishChanged("RecordByUserId", _recordByUserId, value);
                    RecordOriginalPropertyValue("RecordByUserId", _recordByUserId);
                    _recordByUserId = value;
                    OnPropertyChanged("RecordByUserId");
                }
            }
        }
        private Nullable<long> _recordByUserId;
    
        [DataMember]
        public string TextField26
        {
            get { return _textField26; }
            set
            {
                if (_textField26 != value)
                {
                    PublishChanged("TextField26", _textField26, value);
                    RecordOriginalPropertyValue("TextField26", _textField26);
                    _textField26 = value;
                    OnPropertyChanged("TextField26");
                }
            }
        }
        private string _textField26;
    
        [DataMember]
        public string TextField27
        {
            get { return _textField27; }
            set
            {
                if (_textField27 != value)
                {
                    PublishChanged("TextField27", _textField27, value);
                    RecordOriginalPropertyValue("TextField27", _textField27);
                    _textField27 = value;
                    OnPropertyChanged("TextField27");
                }
            }
        }
        private string _textField27;
    
        [DataMember]
        public string TextField28
        {
            get { return _textField28; }
            set
            {
                if (_textField28 != value)
                {
                    PublishChanged("TextField28", _textField28, value);
                    RecordOriginalPropertyValue("TextField28", _textField28);
                    _textField28 = value;
                    OnPropertyChanged("TextField28");
                }
            }
        }
        private string _textField28;
    
        [DataMember]
        public string TextField29
        {
            get { return _textField29; }
            set
            {
                if (_textField29 != value)
                {
                    PublishChanged("TextField29", _textField29, value);
                    RecordOriginalPropertyValue("TextField29", _textField29);
                    _textField29 = value;
                    OnPropertyChanged("TextField29");
                }
            }
        }
        private string _textField29;
    
        [DataMember]
        public string TextField30
        {
            get { return _textField30; }
            set
            {
                if (_textField30 != value)
                {
                    PublishChanged("TextField30", _textField30, value);
                    RecordOriginalPropertyValue("TextField30", _textField30);
                    _textField30 = value;
                    OnPropertyChanged("TextField30");
                }
            }
        }
        private string _textField30;
    
        [DataMember]
        public string TextField31
        {
            get { return _textField31; }
            set
            {
                if (_textField31 != value)
                {
                    PublishChanged("TextField31", _textField31, value);
                    RecordOriginalPropertyValue("TextField31", _textField31);
                    _textField31 = value;
                    OnPropertyChanged("TextField31");
                }
            }
        }
        private string _textField31;
    
        [DataMember]
        public string TextField32
        {
            get { return _textField32; }
            set
            {
                if (_textField32 != value)
                {
                    PublishChanged("TextField32", _textField32, value);
                    RecordOriginalPropertyValue("TextField32", _textField32);
                    _textField32 = value;
                    OnPropertyChanged("TextField32");
                }
            }
        }
        private string _textField32;
    
        [DataMember]
        public string TextField33
        {
            get { return _textField33; }
            set
            {
                if (_textField33 != value)
                {
                    PublishChanged("TextField33", _textField33, value);
                    RecordOriginalPropertyValue("TextField33", _textField33);
                    _textField33 = value;
                    OnPropertyChanged("TextField33");
                }
            }
        }
        private string _textField33;
    
        [DataMember]
        public string TextField34
        {
            get { return _textField34; }
            set
            {
                if (_textField34 != value)
                {
                    PublishChanged("TextField34", _textField34, value);
                    RecordOriginalPropertyValue("TextField34", _textField34);
                    _textField34 = value;
                    OnPropertyChanged("TextField34");
                }
            }
        }
        private string _textField34;
    
        [DataMember]
        public string TextField35
        {
            get { return _textField35; }
            set
            {
                if (_textField35 != value)
                {
                    PublishChanged("TextField35", _textField35, value);
                    RecordOriginalPropertyValue("TextField35", _textField35);
                    _textField35 = value;
                    OnPropertyChanged("TextField35");
                }
            }
        }
        private string _textField35;
    
        [DataMember]
        public string TextField36
        {
            get { return _textField36; }
            set
            {
                if (_textField36 != value)
                {
                    PublishChanged("TextField36", _textField36, value);
                    RecordOriginalPropertyValue("TextField36", _textField36);
                    _textField36 = value;
                    OnPropertyChanged("TextField36");
                }
            }
        }
        private string _textField36;
    
        [DataMember]
        public Nullable<int> IndexStatus
        {
            get { return _indexStatus; }
            set
            {
                if (_indexStatus != value)
                {
                    PublishChanged("IndexStatus", _indexStatus, value);
                    RecordOriginalPropertyValue("IndexStatus", _indexStatus);
                    _indexStatus = value;
                    OnPropertyChanged("IndexStatus");
                }
            }
        }
        private Nullable<int> _indexStatus;
    
        [DataMember]
        public Nullable<long> ParentDocId
        {
            get { return _parentDocId; }
            set
            {
                if (_parentDocId != value)
                {
                    PublishChanged("ParentDocId", _parentDocId, value);
                    RecordOriginalPropertyValue("ParentDocId", _parentDocId);
                    _parentDocId = value;
                    OnPropertyChanged("ParentDocId");
                }
            }
        }
        private Nullable<long> _parentDocId;
    
        [DataMember]
        public Nullable<long> BackPostBatchId
        {
            get { return _backPostBatchId; }
            set
            {
                if (_backPostBatchId != value)
                {
                    PublishChanged("BackPostBatchId", _backPostBatchId, value);
                    RecordOriginalPropertyValue("BackPostBatchId", _backPostBatchId);
                    if (!IsDeserializing && BackPostBatch != null && BackPostBatch.Id != value)
                        BackPostBatch = null;
                    _backPostBatchId = value;
                    OnPropertyChanged("BackPostBatchId");
                }
            }
        }
        private Nullable<long> _backPostBatchId;
    
        [DataMember]
        public Nullable<DateTime> ScanDate
        {
            get { return _scanDate; }
            set
            {
                if (_scanDate != value)
                {
                    PublishChanged("ScanDate", _scanDate, value);
                    RecordOriginalPropertyValue("ScanDate", _scanDate);
                    _scanDate = value;
                    OnPropertyChanged("ScanDate");
                }
            }
        }
        private Nullable<DateTime> _scanDate;
    
        [DataMember]
        public Nullable<long> ScanByUserId
        {
            get { return _scanByUserId; }
            set
            {
                if (_scanByUserId != value)
                {
                    PublishChanged("ScanByUserId", _scanByUserId, value);
                    RecordOriginalPropertyValue("ScanByUserId", _scanByUserId);
                    _scanByUserId = value;
                    OnPropertyChanged("ScanByUserId");
                }
            }
        }
        private Nullable<long> _scanByUserId;
    
        [DataMember]
        public Nullable<DateTime> ImageQCDate
        {
            get { return _imageQCDate; }
            set
            {
                if (_imageQCDate != value)
                {
                    PublishChanged("ImageQCDate", _imageQCDate, value);
                    RecordOriginalPropertyValue("ImageQCDate", _imageQCDate);
                    _imageQCDate = value;
                    OnPropertyChanged("ImageQCDate");
                }
            }
        }
        private Nullable<DateTime> _imageQCDate;
    
        [DataMember]
        public Nullable<long> ImageQCByUserId
        {
            get { return _imageQCByUserId; }
            set
            {
                if (_imageQCByUserId != value)
                {
                    PublishChanged("ImageQCByUserId", _imageQCByUserId, value);
                    RecordOriginalPropertyValue("ImageQCByUserId", _imageQCByUserId);
                    _imageQCByUserId = value;
                    OnPropertyChanged("ImageQCByUserId");
                }
            }
        }
        private Nullable<long> _imageQCByUserId;
    
        [DataMember]
        public Nullable<DateTime> ReturnDate
        {
            get { return _returnDate; }
            set
            {
                if (_returnDate != value)
                {
                    PublishChanged("ReturnDate", _returnDate, value);
                    RecordOriginalPropertyValue("ReturnDate", _returnDate);
                    _returnDate = value;
                    OnPropertyChanged("ReturnDate");
                }
            }
        }
        private Nullable<DateTime> _returnDate;
    
        [DataMember]
        public Nullable<long> ReturnByUserId
        {
            get { return _returnByUserId; }
            set
            {
                if (_returnByUserId != value)
                {
                    PublishChanged("ReturnByUserId", _returnByUserId, value);
                    RecordOriginalPropertyValue("ReturnByUserId", _returnByUserId);
                    _returnByUserId = value;
                    OnPropertyChanged("ReturnByUserId");
                }
            }
        }
        private Nullable<long> _returnByUserId;
    
        [DataMember]
        public string ScanLocation
        {
            get { return _scanLocation; }
            set
            {
                if (_scanLocation != value)
                {
                    PublishChanged("ScanLocation", _scanLocation, value);
                    RecordOriginalPropertyValue("ScanLocation", _scanLocation);
                    _scanLocation = value;
                    OnPropertyChanged("ScanLocation");
                }
            }
        }
        private string _scanLocation;
    
        [DataMember]
        public Nullable<int> ScanDuration
        {
            get { return _scanDuration; }
            set
            {
                if (_scanDuration != value)
                {
                    PublishChanged("ScanDuration", _scanDuration, value);
                    RecordOriginalPropertyValue("ScanDuration", _scanDuration);
                    _scanDuration = value;
                    OnPropertyChanged("ScanDuration");
                }
            }
        }
        private Nullable<int> _scanDuration;
    
        [DataMember]
        public string PrepLocation
        {
            get { return _prepLocation; }
            set
            {
                if (_prepLocation != value)
                {
                    PublishChanged("PrepLocation", _prepLocation, value);
                    RecordOriginalPropertyValue("PrepLocation", _prepLocation);
                    _prepLocation = value;
                    OnPropertyChanged("PrepLocation");
                }
            }
        }
        private string _prepLocation;
    
        [DataMember]
        public Nullable<int> PrepDuration
        {
            get { return _prepDuration; }
            set
            {
                if (_prepDuration != value)
                {
                    PublishChanged("PrepDuration", _prepDuration, value);
                    RecordOriginalPropertyValue("PrepDuration", _prepDuration);
                    _prepDuration = value;
                    OnPropertyChanged("PrepDuration");
                }
            }
        }
        private Nullable<int> _prepDuration;
    
        [DataMember]
        public string ImageQCLocation
        {
            get { return _imageQCLocation; }
            set
            {
                if (_imageQCLocation != value)
                {
                    PublishChanged("ImageQCLocation", _imageQCLocation, value);
                    RecordOriginalPropertyValue("ImageQCLocation", _imageQCLocation);
                    _imageQCLocation = value;
                    OnPropertyChanged("ImageQCLocation");
                }
            }
        }
        private string _imageQCLocation;
    
        [DataMember]
        public Nullable<int> ImageQCDuration
        {
            get { return _imageQCDuration; }
            set
            {
                if (_imageQCDuration != value)
                {
                    PublishChanged("ImageQCDuration", _imageQCDuration, value);
                    RecordOriginalPropertyValue("ImageQCDuration", _imageQCDuration);
                    _imageQCDuration = value;
                    OnPropertyChanged("ImageQCDuration");
                }
            }
        }
        private Nullable<int> _imageQCDuration;
    
        [DataMember]
        public string ReturnLocation
        {
            get { return _returnLocation; }
            set
            {
                if (_returnLocation != value)
                {
                    PublishChanged("ReturnLocation", _returnLocation, value);
                    RecordOriginalPropertyValue("ReturnLocation", _returnLocation);
                    _returnLocation = value;
                    OnPropertyChanged("ReturnLocation");
                }
            }
        }
        private string _returnLocation;
    
        [DataMember]
        public Nullable<int> ReturnDuration
        {
            get { return _returnDuration; }
            set
            {
                if (_returnDuration != value)
                {
                    PublishChanged("ReturnDuration", _returnDuration, value);
                    RecordOriginalPropertyValue("ReturnDuration", _returnDuration);
                    _returnDuration = value;
                    OnPropertyChanged("ReturnDuration");
                }
            }
        }
        private Nullable<int> _returnDuration;
    
        [DataMember]
        public string IndexLocation
        {
            get { return _indexLocation; }
            set
            {
                if (_indexLocation != value)
                {
                    PublishChanged("IndexLocation", _indexLocation, value);
                    RecordOriginalPropertyValue("IndexLocation", _indexLocation);
                    _indexLocation = value;
                    OnPropertyChanged("IndexLocation");
                }
            }
        }
        private string _indexLocation;
    
        [DataMember]
        public Nullable<int> IndexDuration
        {
            get { return _indexDuration; }
            set
            {
                if (_indexDuration != value)
                {
                    PublishChanged("IndexDuration", _indexDuration, value);
                    RecordOriginalPropertyValue("IndexDuration", _indexDuration);
                    _indexDuration = value;
                    OnPropertyChanged("IndexDuration");
                }
            }
        }
        private Nullable<int> _indexDuration;
    
        [DataMember]
        public string VerifyLocation
        {
            get { return _verifyLocation; }
            set
            {
                if (_verifyLocation != value)
                {
                    PublishChanged("VerifyLocation", _verifyLocation, value);
                    RecordOriginalPropertyValue("VerifyLocation", _verifyLocation);
                    _verifyLocation = value;
                    OnPropertyChanged("VerifyLocation");
                }
            }
        }
        private string _verifyLocation;
    
        [DataMember]
        public Nullable<int> VerifyDuration
        {
            get { return _verifyDuration; }
            set
            {
                if (_verifyDuration != value)
                {
                    PublishChanged("VerifyDuration", _verifyDuration, value);
                    RecordOriginalPropertyValue("VerifyDuration", _verifyDuration);
                    _verifyDuration = value;
                    OnPropertyChanged("VerifyDuration");
                }
            }
        }
        private Nullable<int> _verifyDuration;
    
        [DataMember]
        public string FullServiceLocation
        {
            get { return _fullServiceLocation; }
            set
            {
                if (_fullServiceLocation != value)
                {
                    PublishChanged("FullServiceLocation", _fullServiceLocation, value);
                    RecordOriginalPropertyValue("FullServiceLocation", _fullServiceLocation);
                    _fullServiceLocation = value;
                    OnPropertyChanged("FullServiceLocation");
                }
            }
        }
        private string _fullServiceLocation;
    
        [DataMember]
        public Nullable<int> FullServiceDuration
        {
            get { return _fullServiceDuration; }
            set
            {
                if (_fullServiceDuration != value)
                {
                    PublishChanged("FullServiceDuration", _fullServiceDuration, value);
                    RecordOriginalPropertyValue("FullServiceDuration", _fullServiceDuration);
                    _fullServiceDuration = value;
                    OnPropertyChanged("FullServiceDuration");
                }
            }
        }
        private Nullable<int> _fullServiceDuration;
    
        [DataMember]
        public string BackPostIndexLocation
        {
            get { return _backPostIndexLocation; }
            set
            {
                if (_backPostIndexLocation != value)
                {
                    PublishChanged("BackPostIndexLocation", _backPostIndexLocation, value);
                    RecordOriginalPropertyValue("BackPostIndexLocation", _backPostIndexLocation);
                    _backPostIndexLocation = value;
                    OnPropertyChanged("BackPostIndexLocation");
                }
            }
        }
        private string _backPostIndexLocation;
    
        [DataMember]
        public Nullable<int> BackPostIndexDuration
        {
            get { return _backPostIndexDuration; }
            set
            {
                if (_backPostIndexDuration != value)
                {
                    PublishChanged("BackPostIndexDuration", _backPostIndexDuration, value);
                    RecordOriginalPropertyValue("BackPostIndexDuration", _backPostIndexDuration);
                    _backPostIndexDuration = value;
                    OnPropertyChanged("BackPostIndexDuration");
                }
            }
        }
        private Nullable<int> _backPostIndexDuration;
    
        [DataMember]
        public string BackPostVerifyLocation
        {
            get { return _backPostVerifyLocation; }
            set
            {
                if (_backPostVerifyLocation != value)
                {
                    PublishChanged("BackPostVerifyLocation", _backPostVerifyLocation, value);
                    RecordOriginalPropertyValue("BackPostVerifyLocation", _backPostVerifyLocation);
                    _backPostVerifyLocation = value;
                    OnPropertyChanged("BackPostVerifyLocation");
                }
            }
        }
        private string _backPostVerifyLocation;
    
        [DataMember]
        public Nullable<int> BackPostVerifyDuration
        {
            get { return _backPostVerifyDuration; }
            set
            {
                if (_backPostVerifyDuration != value)
                {
                    PublishChanged("BackPostVerifyDuration", _backPostVerifyDuration, value);
                    RecordOriginalPropertyValue("BackPostVerifyDuration", _backPostVerifyDuration);
                    _backPostVerifyDuration = value;
                    OnPropertyChanged("BackPostVerifyDuration");
                }
            }
        }
        private Nullable<int> _backPostVerifyDuration;
    
        [DataMember]
        public string BelmeTroLocation
        {
            get { return _belmeTroLocation; }
            set
            {
                if (_belmeTroLocation != value)
                {
                    PublishChanged("BelmeTroLocation", _belmeTroLocation, value);
                    RecordOriginalPropertyValue("BelmeTroLocation", _belmeTroLocation);
                    _belmeTroLocation = value;
                    OnPropertyChanged("BelmeTroLocation");
                }
            }
        }
        private string _belmeTroLocation;
    
        [DataMember]
        public Nullable<int> BelmeTroDuration
        {
            get { return _belmeTroDuration; }
            set
            {
                if (_belmeTroDuration != value)
                {
                    PublishChanged("BelmeTroDuration", _belmeTroDuration, value);
                    RecordOriginalPropertyValue("BelmeTroDuration", _belmeTroDuration);
                    _belmeTroDuration = value;
                    OnPropertyChanged("BelmeTroDuration");
                }
            }
        }
        private Nullable<int> _belmeTroDuration;
    
        [DataMember]
        public string MarriageLocation
        {
            get { return _marriageLocation; }
            set
            {
                if (_marriageLocation != value)
                {
                    PublishChanged("MarriageLocation", _marriageLocation, value);
                    RecordOriginalPropertyValue("MarriageLocation", _marriageLocation);
                    _marriageLocation = value;
                    OnPropertyChanged("MarriageLocation");
                }
            }
        }
        private string _marriageLocation;
    
        [DataMember]
        public Nullable<int> MarriageDuration
        {
            get { return _marriageDuration; }
            set
            {
                if (_marriageDuration != value)
                {
                    PublishChanged("MarriageDuration", _marriageDuration, value);
                    RecordOriginalPropertyValue("MarriageDuration", _marriageDuration);
                    _marriageDuration = value;
                    OnPropertyChanged("MarriageDuration");
                }
            }
        }
        private Nullable<int> _marriageDuration;
    
        [DataMember]
        public string PassportLocation
        {
            get { return _passportLocation; }
            set
            {
                if (_passportLocation != value)
                {
                    PublishChanged("PassportLocation", _passportLocation, value);
                    RecordOriginalPropertyValue("PassportLocation", _passportLocation);
                    _passportLocation = value;
                    OnPropertyChanged("PassportLocation");
                }
            }
        }
        private string _passportLocation;
    
        [DataMember]
        public Nullable<int> PassportDuration
        {
            get { return _passportDuration; }
            set
            {
                if (_passportDuration != value)
                {
                    PublishChanged("PassportDuration", _passportDuration, value);
                    RecordOriginalPropertyValue("PassportDuration", _passportDuration);
                    _passportDuration = value;
                    OnPropertyChanged("PassportDuration");
                }
            }
        }
        private Nullable<int> _passportDuration;
    
        [DataMember]
        public string SearchLocation
        {
            get { return _searchLocation; }
            set
            {
                if (_searchLocation != value)
                {
                    PublishChanged("SearchLocation", _searchLocation, value);
                    RecordOriginalPropertyValue("SearchLocation", _searchLocation);
                    _searchLocation = value;
                    OnPropertyChanged("SearchLocation");
                }
            }
        }
        private string _searchLocation;
    
        [DataMember]
        public Nullable<int> SearchDuration
        {
            get { return _searchDuration; }
            set
            {
                if (_searchDuration != value)
                {
                    PublishChanged("SearchDuration", _searchDuration, value);
                    RecordOriginalPropertyValue("SearchDuration", _searchDuration);
                    _searchDuration = value;
                    OnPropertyChanged("SearchDuration");
                }
            }
        }
        private Nullable<int> _searchDuration;
    
        [DataMember]
        public string DeferredLocation
        {
            get { return _deferredLocation; }
            set
            {
                if (_deferredLocation != value)
                {
                    PublishChanged("DeferredLocation", _deferredLocation, value);
                    RecordOriginalPropertyValue("DeferredLocation", _deferredLocation);
                    _deferredLocation = value;
                    OnPropertyChanged("DeferredLocation");
                }
            }
        }
        private string _deferredLocation;
    
        [DataMember]
        public Nullable<int> DeferredDuration
        {
            get { return _deferredDuration; }
            set
            {
                if (_deferredDuration != value)
                {
                    PublishChanged("DeferredDuration", _deferredDuration, value);
                    RecordOriginalPropertyValue("DeferredDuration", _deferredDuration);
                    _deferredDuration = value;
                    OnPropertyChanged("DeferredDuration");
                }
            }
        }
        private Nullable<int> _deferredDuration;
    
        [DataMember]
        public string CashierLocation
        {
            get { return _cashierLocation; }
            set
            {
                if (_cashierLocation != value)
                {
                    PublishChanged("CashierLocation", _cashierLocation, value);
                    RecordOriginalPropertyValue("CashierLocation", _cashierLocation);
                    _cashierLocation = value;
                    OnPropertyChanged("CashierLocation");
                }
            }
        }
        private string _cashierLocation;
    
        [DataMember]
        public Nullable<int> CashierDuration
        {
            get { return _cashierDuration; }
            set
            {
                if (_cashierDuration != value)
                {
                    PublishChanged("CashierDuration", _cashierDuration, value);
                    RecordOriginalPropertyValue("CashierDuration", _cashierDuration);
                    _cashierDuration = value;
                    OnPropertyChanged("CashierDuration");
                }
            }
        }
        private Nullable<int> _cashierDuration;
    
        [DataMember]
        public string ElectronicRequestLocation
        {
            get { return _electronicRequestLocation; }
            set
            {
                if (_electronicRequestLocation != value)
                {
                    PublishChanged("ElectronicRequestLocation", _electronicRequestLocation, value);
                    RecordOriginalPropertyValue("ElectronicRequestLocation", _electronicRequestLocation);
                    _electronicRequestLocation = value;
                    OnPropertyChanged("ElectronicRequestLocation");
                }
            }
        }
        private string _electronicRequestLocation;
    
        [DataMember]
        public Nullable<int> ElectronicRequestDuration
        {
            get { return _electronicRequestDuration; }
            set
            {
                if (_electronicRequestDuration != value)
                {
                    PublishChanged("ElectronicRequestDuration", _electronicRequestDuration, value);
                    RecordOriginalPropertyValue("ElectronicRequestDuration", _electronicRequestDuration);
                    _electronicRequestDuration = value;
                    OnPropertyChanged("ElectronicRequestDuration");
                }
            }
        }
        private Nullable<int> _electronicRequestDuration;
    
        [DataMember]
        public string PaperRequestLocation
        {
            get { return _paperRequestLocation; }
            set
            {
                if (_paperRequestLocation != value)
                {
                    PublishChanged("PaperRequestLocation", _paperRequestLocation, value);
                    RecordOriginalPropertyValue("PaperRequestLocation", _paperRequestLocation);
                    _paperRequestLocation = value;
                    OnPropertyChanged("PaperRequestLocation");
                }
            }
        }
        private string _paperRequestLocation;
    
        [DataMember]
        public Nullable<int> PaperRequestDuration
        {
            get { return _paperRequestDuration; }
            set
            {
                if (_paperRequestDuration != value)
                {
                    PublishChanged("PaperRequestDuration", _paperRequestDuration, value);
                    RecordOriginalPropertyValue("PaperRequestDuration", _paperRequestDuration);
                    _paperRequestDuration = value;
                    OnPropertyChanged("PaperRequestDuration");
                }
            }
        }
        private Nullable<int> _paperRequestDuration;
    
        [DataMember]
        public Nullable<DateTime> DateField11
        {
            get { return _dateField11; }
            set
            {
                if (_dateField11 != value)
                {
                    PublishChanged("DateField11", _dateField11, value);
                    RecordOriginalPropertyValue("DateField11", _dateField11);
                    _dateField11 = value;
                    OnPropertyChanged("DateField11");
                }
            }
        }
        private Nullable<DateTime> _dateField11;
    
        [DataMember]
        public Nullable<DateTime> DateField12
        {
            get { return _dateField12; }
            set
            {
                if (_dateField12 != value)
                {
                    PublishChanged("DateField12", _dateField12, value);
                    RecordOriginalPropertyValue("DateField12", _dateField12);
                    _dateField12 = value;
                    OnPropertyChanged("DateField12");
                }
            }
        }
        private Nullable<DateTime> _dateField12;
    
        [DataMember]
        public Nullable<DateTime> DateField13
        {
            get { return _dateField13; }
            set
            {
                if (_dateField13 != value)
                {
                    PublishChanged("DateField13", _dateField13, value);
                    RecordOriginalPropertyValue("DateField13", _dateField13);
                    _dateField13 = value;
                    OnPropertyChanged("DateField13");
                }
            }
        }
        private Nullable<DateTime> _dateField13;
    
        [DataMember]
        public Nullable<DateTime> DateField14
        {
            get { return _dateField14; }
            set
            {
                if (_dateField14 != value)
                {
                    PublishChanged("DateField14", _dateField14, value);
                    RecordOriginalPropertyValue("DateField14", _dateField14);
                    _dateField14 = value;
                    OnPropertyChanged("DateField14");
                }
            }
        }
        private Nullable<DateTime> _dateField14;
    
        [DataMember]
        public Nullable<DateTime> DateField15
        {
            get { return _dateField15; }
            set
            {
                if (_dateField15 != value)
                {
                    PublishChanged("DateField15", _dateField15, value);
                    RecordOriginalPropertyValue("DateField15", _dateField15);
                    _dateField15 = value;
                    OnPropertyChanged("DateField15");
                }
            }
        }
        private Nullable<DateTime> _dateField15;
    
        [DataMember]
        public Nullable<DateTime> DateField16
        {
            get { return _dateField16; }
            set
            {
                if (_dateField16 != value)
                {
                    PublishChanged("DateField16", _dateField16, value);
                    RecordOriginalPropertyValue("DateField16", _dateField16);
                    _dateField16 = value;
                    OnPropertyChanged("DateField16");
                }
            }
        }
        private Nullable<DateTime> _dateField16;
    
        [DataMember]
        public Nullable<DateTime> DateField17
        {
            get { return _dateField17; }
            set
            {
                if (_dateField17 != value)
                {
                    PublishChanged("DateField17", _dateField17, value);
                    RecordOriginalPropertyValue("DateField17", _dateField17);
                    _dateField17 = value;
                    OnPropertyChanged("DateField17");
                }
            }
        }
        private Nullable<DateTime> _dateField17;
    
        [DataMember]
        public Nullable<DateTime> DateField18
        {
            get { return _dateField18; }
            set
            {
                if (_dateField18 != value)
                {
                    PublishChanged("DateField18", _dateField18, value);
                    RecordOriginalPropertyValue("DateField18", _dateField18);
                    _dateField18 = value;
                    OnPropertyChanged("DateField18");
                }
            }
        }
        private Nullable<DateTime> _dateField18;
    
        [DataMember]
        public Nullable<DateTime> DateField19
        {
            get { return _dateField19; }
            set
            {
                if (_dateField19 != value)
                {
                    PublishChanged("DateField19", _dateField19, value);
                    RecordOriginalPropertyValue("DateField19", _dateField19);
                    _dateField19 = value;
                    OnPropertyChanged("DateField19");
                }
            }
        }
        private Nullable<DateTime> _dateField19;
    
        [DataMember]
        public Nullable<DateTime> DateField20
        {
            get { return _dateField20; }
            set
            {
                if (_dateField20 != value)
                {
                    PublishChanged("DateField20", _dateField20, value);
                    RecordOriginalPropertyValue("DateField20", _dateField20);
                    _dateField20 = value;
                    OnPropertyChanged("DateField20");
                }
            }
        }
        private Nullable<DateTime> _dateField20;
    
        [DataMember]
        public string TextField37
        {
            get { return _textField37; }
            set
            {
                if (_textField37 != value)
                {
                    PublishChanged("TextField37", _textField37, value);
                    RecordOriginalPropertyValue("TextField37", _textField37);
                    _textField37 = value;
                    OnPropertyChanged("TextField37");
                }
            }
        }
        private string _textField37;
    
        [DataMember]
        public string TextField38
        {
            get { return _textField38; }
            set
            {
                if (_textField38 != value)
                {
                    PublishChanged("TextField38", _textField38, value);
                    RecordOriginalPropertyValue("TextField38", _textField38);
                    _textField38 = value;
                    OnPropertyChanged("TextField38");
                }
            }
        }
        private string _textField38;
    
        [DataMember]
        public string TextField39
        {
            get { return _textField39; }
            set
            {
                if (_textField39 != value)
                {
                    PublishChanged("TextField39", _textField39, value);
                    RecordOriginalPropertyValue("TextField39", _textField39);
                    _textField39 = value;
                    OnPropertyChanged("TextField39");
                }
            }
        }
        private string _textField39;
    
        [DataMember]
        public string TextField40
        {
            get { return _textField40; }
            set
            {
                if (_textField40 != value)
                {
                    PublishChanged("TextField40", _textField40, value);
                    RecordOriginalPropertyValue("TextField40", _textField40);
                    _textField40 = value;
                    OnPropertyChanged("TextField40");
                }
            }
        }
        private string _textField40;
    
        [DataMember]
        public string TextField41
        {
            get { return _textField41; }
            set
            {
                if (_textField41 != value)
                {
                    PublishChanged("TextField41", _textField41, value);
                    RecordOriginalPropertyValue("TextField41", _textField41);
                    _textField41 = value;
                    OnPropertyChanged("TextField41");
                }
            }
        }
        private string _textField41;
    
        [DataMember]
        public string TextField42
        {
            get { return _textField42; }
            set
            {
                if (_textField42 != value)
                {
                    PublishChanged("TextField42", _textField42, value);
                    RecordOriginalPropertyValue("TextField42", _textField42);
                    _textField42 = value;
                    OnPropertyChanged("TextField42");
                }
            }
        }
        private string _textField42;
    
        [DataMember]
        public string TextField43
        {
            get { return _textField43; }
            set
            {
                if (_textField43 != value)
                {
                    PublishChanged("TextField43", _textField43, value);
                    RecordOriginalPropertyValue("TextField43", _textField43);
                    _textField43 = value;
                    OnPropertyChanged("TextField43");
                }
            }
        }
        private string _textField43;
    
        [DataMember]
        public string TextField44
        {
            get { return _textField44; }
            set
            {
                if (_textField44 != value)
                {
                    PublishChanged("TextField44", _textField44, value);
                    RecordOriginalPropertyValue("TextField44", _textField44);
                    _textField44 = value;
                    OnPropertyChanged("TextField44");
                }
            }
        }
        private string _textField44;
    
        [DataMember]
        public string TextField45
        {
            get { return _textField45; }
            set
            {
                if (_textField45 != value)
                {
                    PublishChanged("TextField45", _textField45, value);
                    RecordOriginalPropertyValue("TextField45", _textField45);
                    _textField45 = value;
                    OnPropertyChanged("TextField45");
                }
            }
        }
        private string _textField45;
    
        [DataMember]
        public string TextField46
        {
            get { return _textField46; }
            set
            {
                if (_textField46 != value)
                {
                    PublishChanged("TextField46", _textField46, value);
                    RecordOriginalPropertyValue("TextField46", _textField46);
                    _textField46 = value;
                    OnPropertyChanged("TextField46");
                }
            }
        }
        private string _textField46;
    
        [DataMember]
        public string TextField47
        {
            get { return _textField47; }
            set
            {
                if (_textField47 != value)
                {
                    PublishChanged("TextField47", _textField47, value);
                    RecordOriginalPropertyValue("TextField47", _textField47);
                    _textField47 = value;
                    OnPropertyChanged("TextField47");
                }
            }
        }
        private string _textField47;
    
        [DataMember]
        public string TextField48
        {
            get { return _textField48; }
            set
            {
                if (_textField48 != value)
                {
                    PublishChanged("TextField48", _textField48, value);
                    RecordOriginalPropertyValue("TextField48", _textField48);
                    _textField48 = value;
                    OnPropertyChanged("TextField48");
                }
            }
        }
        private string _textField48;
    
        [DataMember]
        public string TextField49
        {
            get { return _textField49; }
            set
            {
                if (_textField49 != value)
                {
                    PublishChanged("TextField49", _textField49, value);
                    RecordOriginalPropertyValue("TextField49", _textField49);
                    _textField49 = value;
                    OnPropertyChanged("TextField49");
                }
            }
        }
        private string _textField49;
    
        [DataMember]
        public string TextField50
        {
            get { return _textField50; }
            set
            {
                if (_textField50 != value)
                {
                    PublishChanged("TextField50", _textField50, value);
                    RecordOriginalPropertyValue("TextField50", _textField50);
                    _textField50 = value;
                    OnPropertyChanged("TextField50");
                }
            }
        }
        private string _textField50;
    
        [DataMember]
        public string TextField51
        {
            get { return _textField51; }
            set
            {
                if (_textField51 != value)
                {
                    PublishChanged("TextField51", _textField51, value);
                    RecordOriginalPropertyValue("TextField51", _textField51);
                    _textField51 = value;
                    OnPropertyChanged("TextField51");
                }
            }
        }
        private string _textField51;
    
        [DataMember]
        public string TextField52
        {
            get { return _textField52; }
            set
            {
                if (_textField52 != value)
                {
                    PublishChanged("TextField52", _textField52, value);
                    RecordOriginalPropertyValue("TextField52", _textField52);
                    _textField52 = value;
                    OnPropertyChanged("TextField52");
                }
            }
        }
        private string _textField52;
    
        [DataMember]
        public string TextField53
        {
            get { return _textField53; }
            set
            {
                if (_textField53 != value)
                {
                    PublishChanged("TextField53", _textField53, value);
                    RecordOriginalPropertyValue("TextField53", _textField53);
                    _textField53 = value;
                    OnPropertyChanged("TextField53");
                }
            }
        }
        private string _textField53;
    
        [DataMember]
        public string TextField54
        {
            get { return _textField54; }
            set
            {
                if (_textField54 != value)
                {
                    PublishChanged("TextField54", _textField54, value);
                    RecordOriginalPropertyValue("TextField54", _textField54);
                    _textField54 = value;
                    OnPropertyChanged("TextField54");
                }
            }
        }
        private string _textField54;
    
        [DataMember]
        public string TextField55
        {
            get { return _textField55; }
            set
            {
                if (_textField55 != value)
                {
                    PublishChanged("TextField55", _textField55, value);
                    RecordOriginalPropertyValue("TextField55", _textField55);
                    _textField55 = value;
                    OnPropertyChanged("TextField55");
                }
            }
        }
        private string _textField55;
    
        [DataMember]
        public string TextField56
        {
            get { return _textField56; }
            set
            {
                if (_textField56 != value)
                {
                    PublishChanged("TextField56", _textField56, value);
                    RecordOriginalPropertyValue("TextField56", _textField56);
                    _textField56 = value;
                    OnPropertyChanged("TextField56");
                }
            }
        }
        private string _textField56;
    
        [DataMember]
        public string TextField57
        {
            get { return _textField57; }
            set
            {
                if (_textField57 != value)
                {
                    PublishChanged("TextField57", _textField57, value);
                    RecordOriginalPropertyValue("TextField57", _textField57);
                    _textField57 = value;
                    OnPropertyChanged("TextField57");
                }
            }
        }
        private string _textField57;
    
        [DataMember]
        public string TextField58
        {
            get { return _textField58; }
            set
            {
                if (_textField58 != value)
                {
                    PublishChanged("TextField58", _textField58, value);
                    RecordOriginalPropertyValue("TextField58", _textField58);
                    _textField58 = value;
                    OnPropertyChanged("TextField58");
                }
            }
        }
        private string _textField58;
    
        [DataMember]
        public string TextField59
        {
            get { return _textField59; }
            set
            {
                if (_textField59 != value)
                {
                    PublishChanged("TextField59", _textField59, value);
                    RecordOriginalPropertyValue("TextField59", _textField59);
                    _textField59 = value;
                    OnPropertyChanged("TextField59");
                }
            }
        }
        private string _textField59;
    
        [DataMember]
        public string TextField60
        {
            get { return _textField60; }
            set
            {
                if (_textField60 != value)
                {
                    PublishChanged("TextField60", _textField60, value);
                    RecordOriginalPropertyValue("TextField60", _textField60);
                    _textField60 = value;
                    OnPropertyChanged("TextField60");
                }
            }
        }
        private string _textField60;
    
        [DataMember]
        public string TextField61
        {
            get { return _textField61; }
            set
            {
                if (_textField61 != value)
                {
                    PublishChanged("TextField61", _textField61, value);
                    RecordOriginalPropertyValue("TextField61", _textField61);
                    _textField61 = value;
                    OnPropertyChanged("TextField61");
                }
            }
        }
        private string _textField61;
    
        [DataMember]
        public string TextField62
        {
            get { return _textField62; }
            set
            {
                if (_textField62 != value)
                {
                    PublishChanged("TextField62", _textField62, value);
                    RecordOriginalPropertyValue("TextField62", _textField62);
                    _textField62 = value;
                    OnPropertyChanged("TextField62");
                }
            }
        }
        private string _textField62;
    
        [DataMember]
        public string TextField63
        {
            get { return _textField63; }
            set
            {
                if (_textField63 != value)
                {
                    PublishChanged("TextField63", _textField63, value);
                    RecordOriginalPropertyValue("TextField63", _textField63);
                    _textField63 = value;
                    OnPropertyChanged("TextField63");
                }
            }
        }
        private string _textField63;
    
        [DataMember]
        public string TextField64
        {
            get { return _textField64; }
            set
            {
                if (_textField64 != value)
                {
                    PublishChanged("TextField64", _textField64, value);
                    RecordOriginalPropertyValue("TextField64", _textField64);
                    _textField64 = value;
                    OnPropertyChanged("TextField64");
                }
            }
        }
        private string _textField64;
    
        [DataMember]
        public string TextField65
        {
            get { return _textField65; }
            set
            {
                if (_textField65 != value)
                {
                    PublishChanged("TextField65", _textField65, value);
                    RecordOriginalPropertyValue("TextField65", _textField65);
                    _textField65 = value;
                    OnPropertyChanged("TextField65");
                }
            }
        }
        private string _textField65;
    
        [DataMember]
        public string TextField66
        {
            get { return _textField66; }
            set
            {
                if (_textField66 != value)
                {
                    PublishChanged("TextField66", _textField66, value);
                    RecordOriginalPropertyValue("TextField66", _textField66);
                    _textField66 = value;
                    OnPropertyChanged("TextField66");
                }
            }
        }
        private string _textField66;
    
        [DataMember]
        public string TextField67
        {
            get { return _textField67; }
            set
            {
                if (_textField67 != value)
                {
                    PublishChanged("TextField67", _textField67, value);
                    RecordOriginalPropertyValue("TextField67", _textField67);
                    _textField67 = value;
                    OnPropertyChanged("TextField67");
                }
            }
        }
        private string _textField67;
    
        [DataMember]
        public string TextField68
        {
            get { return _textField68; }
            set
            {
                if (_textField68 != value)
                {
                    PublishChanged("TextField68", _textField68, value);
                    RecordOriginalPropertyValue("TextField68", _textField68);
                    _textField68 = value;
                    OnPropertyChanged("TextField68");
                }
            }
        }
        private string _textField68;
    
        [DataMember]
        public string TextField69
        {
            get { return _textField69; }
            set
            {
                if (_textField69 != value)
                {
                    PublishChanged("TextField69", _textField69, value);
                    RecordOriginalPropertyValue("TextField69", _textField69);
                    _textField69 = value;
                    OnPropertyChanged("TextField69");
                }
            }
        }
        private string _textField69;
    
        [DataMember]
        public string TextField70
        {
            get { return _textField70; }
            set
            {
                if (_textField70 != value)
                {
                    PublishChanged("TextField70", _textField70, value);
                    RecordOriginalPropertyValue("TextField70", _textField70);
                    _textField70 = value;
                    OnPropertyChanged("TextField70");
                }
            }
        }
        private string _textField70;
    
        [DataMember]
        public string TextField71
        {
            get { return _textField71; }
            set
            {
                if (_textField71 != value)
                {
                    PublishChanged("TextField71", _textField71, value);
                    RecordOriginalPropertyValue("TextField71", _textField71);
                    _textField71 = value;
                    OnPropertyChanged("TextField71");
                }
            }
        }
        private string _textField71;
    
        [DataMember]
        public string TextField72
        {
            get { return _textField72; }
            set
            {
                if (_textField72 != value)
                {
                    PublishChanged("TextField72", _textField72, value);
                    RecordOriginalPropertyValue("TextField72", _textField72);
                    _textField72 = value;
                    OnPropertyChanged("TextField72");
                }
            }
        }
        private string _textField72;
    
        [DataMember]
        public string TextField73
        {
            get { return _textField73; }
            set
            {
                if (_textField73 != value)
                {
                    PublishChanged("TextField73", _textField73, value);
                    RecordOriginalPropertyValue("TextField73", _textField73);
                    _textField73 = value;
                    OnPropertyChanged("TextField73");
                }
            }
        }
        private string _textField73;
    
        [DataMember]
        public string TextField74
        {
            get { return _textField74; }
            set
            {
                if (_textField74 != value)
                {
                    PublishChanged("TextField74", _textField74, value);
                    RecordOriginalPropertyValue("TextField74", _textField74);
                    _textField74 = value;
                    OnPropertyChanged("TextField74");
                }
            }
        }
        private string _textField74;
    
        [DataMember]
        public string TextField75
        {
            get { return _textField75; }
            set
            {
                if (_textField75 != value)
                {
                    PublishChanged("TextField75", _textField75, value);
                    RecordOriginalPropertyValue("TextField75", _textField75);
                    _textField75 = value;
                    OnPropertyChanged("TextField75");
                }
            }
        }
        private string _textField75;
    
        [DataMember]
        public string TextField76
        {
            get { return _textField76; }
            set
            {
                if (_textField76 != value)
                {
                    PublishChanged("TextField76", _textField76, value);
                    RecordOriginalPropertyValue("TextField76", _textField76);
                    _textField76 = value;
                    OnPropertyChanged("TextField76");
                }
            }
        }
        private string _textField76;
    
        [DataMember]
        public string TextField77
        {
            get { return _textField77; }
            set
            {
                if (_textField77 != value)
                {
                    PublishChanged("TextField77", _textField77, value);
                    RecordOriginalPropertyValue("TextField77", _textField77);
                    _textField77 = value;
                    OnPropertyChanged("TextField77");
                }
            }
        }
        private string _textField77;
    
        [DataMember]
        public string TextField78
        {
            get { return _textField78; }
            set
            {
                if (_textField78 != value)
                {
                    PublishChanged("TextField78", _textField78, value);
                    RecordOriginalPropertyValue("TextField78", _textField78);
                    _textField78 = value;
                    OnPropertyChanged("TextField78");
                }
            }
        }
        private string _textField78;
    
        [DataMember]
        public string TextField79
        {
            get { return _textField79; }
            set
            {
                if (_textField79 != value)
                {
                    PublishChanged("TextField79", _textField79, value);
                    RecordOriginalPropertyValue("TextField79", _textField79);
                    _textField79 = value;
                    OnPropertyChanged("TextField79");
                }
            }
        }
        private string _textField79;
    
        [DataMember]
        public string TextField80
        {
            get { return _textField80; }
            set
            {
                if (_textField80 != value)
                {
                    PublishChanged("TextField80", _textField80, value);
                    RecordOriginalPropertyValue("TextField80", _textField80);
                    _textField80 = value;
                    OnPropertyChanged("TextField80");
                }
            }
        }
        private string _textField80;
    
        [DataMember]
        public Nullable<DateTime> SentToAssessorDate
        {
            get { return _sentToAssessorDate; }
            set
            {
                if (_sentToAssessorDate != value)
                {
                    PublishChanged("SentToAssessorDate", _sentToAssessorDate, value);
                    RecordOriginalPropertyValue("SentToAssessorDate", _sentToAssessorDate);
                    _sentToAssessorDate = value;
                    OnPropertyChanged("SentToAssessorDate");
                }
            }
        }
        private Nullable<DateTime> _sentToAssessorDate;
    
        [DataMember]
        public Nullable<DateTime> ReleaseDate
        {
            get { return _releaseDate; }
            set
            {
                if (_releaseDate != value)
                {
                    PublishChanged("ReleaseDate", _releaseDate, value);
                    RecordOriginalPropertyValue("ReleaseDate", _releaseDate);
                    _releaseDate = value;
                    OnPropertyChanged("ReleaseDate");
                }
            }
        }
        private Nullable<DateTime> _releaseDate;
    
        [DataMember]
        public Nullable<int> SubscriptionMonths
        {
            get { return _subscriptionMonths; }
            set
            {
                if (_subscriptionMonths != value)
                {
                    PublishChanged("SubscriptionMonths", _subscriptionMonths, value);
                    RecordOriginalPropertyValue("SubscriptionMonths", _subscriptionMonths);
                    _subscriptionMonths = value;
                    OnPropertyChanged("SubscriptionMonths");
                }
            }
        }
        private Nullable<int> _subscriptionMonths;
    
        [DataMember]
        public Nullable<long> TransferFormRedactId
        {
            get { return _transferFormRedactId; }
            set
            {
                if (_transferFormRedactId != value)
                {
                    PublishChanged("TransferFormRedactId", _transferFormRedactId, value);
                    RecordOriginalPropertyValue("TransferFormRedactId", _transferFormRedactId);
                    if (!IsDeserializing && TransferFormRedact != null && TransferFormRedact.Id != value)
                        TransferFormRedact = null;
                    _transferFormRedactId = value;
                    OnPropertyChanged("TransferFormRedactId");
                }
            }
        }
        private Nullable<long> _transferFormRedactId;
    
        [DataMember]
        public Nullable<int> TransferFormRedactStatus
        {
            get { return _transferFormRedactStatus; }
            set
            {
                if (_transferFormRedactStatus != value)
                {
                    PublishChanged("TransferFormRedactStatus", _transferFormRedactStatus, value);
                    RecordOriginalPropertyValue("TransferFormRedactStatus", _transferFormRedactStatus);
                    _transferFormRedactStatus = value;
                    OnPropertyChanged("TransferFormRedactStatus");
                }
            }
        }
        private Nullable<int> _transferFormRedactStatus;
    
        [DataMember]
        public string TransferFormRedactKey
        {
            get { return _transferFormRedactKey; }
            set
            {
                if (_transferFormRedactKey != value)
                {
                    PublishChanged("TransferFormRedactKey", _transferFormRedactKey, value);
                    RecordOriginalPropertyValue("TransferFormRedactKey", _transferFormRedactKey);
                    _transferFormRedactKey = value;
                    OnPropertyChanged("TransferFormRedactKey");
                }
            }
        }
        private string _transferFormRedactKey;
    
        [DataMember]
        public Nullable<decimal> NumericField1
        {
            get { return _numericField1; }
            set
            {
                if (_numericField1 != value)
                {
                    PublishChanged("NumericField1", _numericField1, value);
                    RecordOriginalPropertyValue("NumericField1", _numericField1);
                    _numericField1 = value;
                    OnPropertyChanged("NumericField1");
                }
            }
        }
        private Nullable<decimal> _numericField1;
    
        [DataMember]
        public Nullable<decimal> NumericField2
        {
            get { return _numericField2; }
            set
            {
                if (_numericField2 != value)
                {
                    PublishChanged("NumericField2", _numericField2, value);
                    RecordOriginalPropertyValue("NumericField2", _numericField2);
                    _numericField2 = value;
                    OnPropertyChanged("NumericField2");
                }
            }
        }
        private Nullable<decimal> _numericField2;
    
        [DataMember]
        public Nullable<decimal> NumericField3
        {
            get { return _numericField3; }
            set
            {
                if (_numericField3 != value)
                {
                    PublishChanged("NumericField3", _numericField3, value);
                    RecordOriginalPropertyValue("NumericField3", _numericField3);
                    _numericField3 = value;
                    OnPropertyChanged("NumericField3");
                }
            }
        }
        private Nullable<decimal> _numericField3;
    
        [DataMember]
        public Nullable<decimal> NumericField4
        {
            get { return _numericField4; }
            set
            {
                if (_numericField4 != value)
                {
                    PublishChanged("NumericField4", _numericField4, value);
                    RecordOriginalPropertyValue("NumericField4", _numericField4);
                    _numericField4 = value;
                    OnPropertyChanged("NumericField4");
                }
            }
        }
        private Nullable<decimal> _numericField4;
    
        [DataMember]
        public Nullable<decimal> NumericField5
        {
            get { return _numericField5; }
            set
            {
                if (_numericField5 != value)
                {
                    PublishChanged("NumericField5", _numericField5, value);
                    RecordOriginalPropertyValue("NumericField5", _numericField5);
                    _numericField5 = value;
                    OnPropertyChanged("NumericField5");
                }
            }
        }
        private Nullable<decimal> _numericField5;
    
        [DataMember]
        public Nullable<decimal> NumericField6
        {
            get { return _numericField6; }
            set
            {
                if (_numericField6 != value)
                {
                    PublishChanged("NumericField6", _numericField6, value);
                    RecordOriginalPropertyValue("NumericField6", _numericField6);
                    _numericField6 = value;
                    OnPropertyChanged("NumericField6");
                }
            }
        }
        private Nullable<decimal> _numericField6;
    
        [DataMember]
        public Nullable<decimal> NumericField7
        {
            get { return _numericField7; }
            set
            {
                if (_numericField7 != value)
                {
                    PublishChanged("NumericField7", _numericField7, value);
                    RecordOriginalPropertyValue("NumericField7", _numericField7);
                    _numericField7 = value;
                    OnPropertyChanged("NumericField7");
                }
            }
        }
        private Nullable<decimal> _numericField7;
    
        [DataMember]
        public Nullable<decimal> NumericField8
        {
            get { return _numericField8; }
            set
            {
                if (_numericField8 != value)
                {
                    PublishChanged("NumericField8", _numericField8, value);
                    RecordOriginalPropertyValue("NumericField8", _numericField8);
                    _numericField8 = value;
                    OnPropertyChanged("NumericField8");
                }
            }
        }
        private Nullable<decimal> _numericField8;
    
        [DataMember]
        public Nullable<decimal> NumericField9
        {
            get { return _numericField9; }
            set
            {
                if (_numericField9 != value)
                {
                    PublishChanged("NumericField9", _numericField9, value);
                    RecordOriginalPropertyValue("NumericField9", _numericField9);
                    _numericField9 = value;
                    OnPropertyChanged("NumericField9");
                }
            }
        }
        private Nullable<decimal> _numericField9;
    
        [DataMember]
        public Nullable<decimal> NumericField10
        {
            get { return _numericField10; }
            set
            {
                if (_numericField10 != value)
                {
                    PublishChanged("NumericField10", _numericField10, value);
                    RecordOriginalPropertyValue("NumericField10", _numericField10);
                    _numericField10 = value;
                    OnPropertyChanged("NumericField10");
                }
            }
        }
        private Nullable<decimal> _numericField10;
    
        [DataMember]
        public Nullable<decimal> NumericField11
        {
            get { return _numericField11; }
            set
            {
                if (_numericField11 != value)
                {
                    PublishChanged("NumericField11", _numericField11, value);
                    RecordOriginalPropertyValue("NumericField11", _numericField11);
                    _numericField11 = value;
                    OnPropertyChanged("NumericField11");
                }
            }
        }
        private Nullable<decimal> _numericField11;
    
        [DataMember]
        public Nullable<decimal> NumericField12
        {
            get { return _numericField12; }
            set
            {
                if (_numericField12 != value)
                {
                    PublishChanged("NumericField12", _numericField12, value);
                    RecordOriginalPropertyValue("NumericField12", _numericField12);
                    _numericField12 = value;
                    OnPropertyChanged("NumericField12");
                }
            }
        }
        private Nullable<decimal> _numericField12;
    
        [DataMember]
        public Nullable<decimal> NumericField13
        {
            get { return _numericField13; }
            set
            {
                if (_numericField13 != value)
                {
                    PublishChanged("NumericField13", _numericField13, value);
                    RecordOriginalPropertyValue("NumericField13", _numericField13);
                    _numericField13 = value;
                    OnPropertyChanged("NumericField13");
                }
            }
        }
        private Nullable<decimal> _numericField13;
    
        [DataMember]
        public Nullable<decimal> NumericField14
        {
            get { return _numericField14; }
            set
            {
                if (_numericField14 != value)
                {
                    PublishChanged("NumericField14", _numericField14, value);
                    RecordOriginalPropertyValue("NumericField14", _numericField14);
                    _numericField14 = value;
                    OnPropertyChanged("NumericField14");
                }
            }
        }
        private Nullable<decimal> _numericField14;
    
        [DataMember]
        public Nullable<decimal> NumericField15
        {
            get { return _numericField15; }
            set
            {
                if (_numericField15 != value)
                {
                    PublishChanged("NumericField15", _numericField15, value);
                    RecordOriginalPropertyValue("NumericField15", _numericField15);
                    _numericField15 = value;
                    OnPropertyChanged("NumericField15");
                }
            }
        }
        private Nullable<decimal> _numericField15;
    
        [DataMember]
        public Nullable<decimal> NumericField16
        {
            get { return _numericField16; }
            set
            {
                if (_numericField16 != value)
                {
                    PublishChanged("NumericField16", _numericField16, value);
                    RecordOriginalPropertyValue("NumericField16", _numericField16);
                    _numericField16 = value;
                    OnPropertyChanged("NumericField16");
                }
            }
        }
        private Nullable<decimal> _numericField16;
    
        [DataMember]
        public Nullable<decimal> NumericField17
        {
            get { return _numericField17; }
            set
            {
                if (_numericField17 != value)
                {
                    PublishChanged("NumericField17", _numericField17, value);
                    RecordOriginalPropertyValue("NumericField17", _numericField17);
                    _numericField17 = value;
                    OnPropertyChanged("NumericField17");
                }
            }
        }
        private Nullable<decimal> _numericField17;
    
        [DataMember]
        public Nullable<decimal> NumericField18
        {
            get { return _numericField18; }
            set
            {
                if (_numericField18 != value)
                {
                    PublishChanged("NumericField18", _numericField18, value);
                    RecordOriginalPropertyValue("NumericField18", _numericField18);
                    _numericField18 = value;
                    OnPropertyChanged("NumericField18");
                }
            }
        }
        private Nullable<decimal> _numericField18;
    
        [DataMember]
        public Nullable<decimal> NumericField19
        {
            get { return _numericField19; }
            set
            {
                if (_numericField19 != value)
                {
                    PublishChanged("NumericField19", _numericField19, value);
                    RecordOriginalPropertyValue("NumericField19", _numericField19);
                    _numericField19 = value;
                    OnPropertyChanged("NumericField19");
                }
            }
        }
        private Nullable<decimal> _numericField19;
    
        [DataMember]
        public Nullable<decimal> NumericField20
        {
            get { return _numericField20; }
            set
            {
                if (_numericField20 != value)
                {
                    PublishChanged("NumericField20", _numericField20, value);
                    RecordOriginalPropertyValue("NumericField20", _numericField20);
                    _numericField20 = value;
                    OnPropertyChanged("NumericField20");
                }
            }
        }
        private Nullable<decimal> _numericField20;
    
        [DataMember]
        public string Confidential
        {
            get { return _confidential; }
            set
            {
                if (_confidential != value)
                {
                    PublishChanged("Confidential", _confidential, value);
                    RecordOriginalPropertyValue("Confidential", _confidential);
                    _confidential = value;
                    OnPropertyChanged("Confidential");
                }
            }
        }
        private string _confidential;
    
        [DataMember]
        public string Index1
        {
            get { return _index1; }
            set
            {
                if (_index1 != value)
                {
                    PublishChanged("Index1", _index1, value);
                    RecordOriginalPropertyValue("Index1", _index1);
                    _index1 = value;
                    OnPropertyChanged("Index1");
                }
            }
        }
        private string _index1;
    
        [DataMember]
        public string Index2
        {
            get { return _index2; }
            set
            {
                if (_index2 != value)
                {
                    PublishChanged("Index2", _index2, value);
                    RecordOriginalPropertyValue("Index2", _index2);
                    _index2 = value;
                    OnPropertyChanged("Index2");
                }
            }
        }
        private string _index2;
    
        [DataMember]
        public string Index3
        {
            get { return _index3; }
            set
            {
                if (_index3 != value)
                {
                    PublishChanged("Index3", _index3, value);
                    RecordOriginalPropertyValue("Index3", _index3);
                    _index3 = value;
                    OnPropertyChanged("Index3");
                }
            }
        }
        private string _index3;
    
        [DataMember]
        public Nullable<DateTime> Indexing1Date
        {
            get { return _indexing1Date; }
            set
            {
                if (_indexing1Date != value)
                {
                    PublishChanged("Indexing1Date", _indexing1Date, value);
                    RecordOriginalPropertyValue("Indexing1Date", _indexing1Date);
                    _indexing1Date = value;
                    OnPropertyChanged("Indexing1Date");
                }
            }
        }
        private Nullable<DateTime> _indexing1Date;
    
        [DataMember]
        public Nullable<long> Indexing1ByUserId
        {
            get { return _indexing1ByUserId; }
            set
            {
                if (_indexing1ByUserId != value)
                {
                    PublishChanged("Indexing1ByUserId", _indexing1ByUserId, value);
                    RecordOriginalPropertyValue("Indexing1ByUserId", _indexing1ByUserId);
                    _indexing1ByUserId = value;
                    OnPropertyChanged("Indexing1ByUserId");
                }
            }
        }
        private Nullable<long> _indexing1ByUserId;
    
        [DataMember]
        public Nullable<int> Indexing1Duration
        {
            get { return _indexing1Duration; }
            set
            {
                if (_indexing1Duration != value)
                {
                    PublishChanged("Indexing1Duration", _indexing1Duration, value);
                    RecordOriginalPropertyValue("Indexing1Duration", _indexing1Duration);
                    _indexing1Duration = value;
                    OnPropertyChanged("Indexing1Duration");
                }
            }
        }
        private Nullable<int> _indexing1Duration;
    
        [DataMember]
        public string Indexing1Location
        {
            get { return _indexing1Location; }
            set
            {
                if (_indexing1Location != value)
                {
                    PublishChanged("Indexing1Location", _indexing1Location, value);
                    RecordOriginalPropertyValue("Indexing1Location", _indexing1Location);
                    _indexing1Location = value;
                    OnPropertyChanged("Indexing1Location");
                }
            }
        }
        private string _indexing1Location;
    
        [DataMember]
        public Nullable<DateTime> Indexing2Date
        {
            get { return _indexing2Date; }
            set
            {
                if (_indexing2Date != value)
                {
                    PublishChanged("Indexing2Date", _indexing2Date, value);
                    RecordOriginalPropertyValue("Indexing2Date", _indexing2Date);
                    _indexing2Date = value;
                    OnPropertyChanged("Indexing2Date");
                }
            }
        }
        private Nullable<DateTime> _indexing2Date;
    
        [DataMember]
        public Nullable<long> Indexing2ByUserId
        {
            get { return _indexing2ByUserId; }
            set
            {
                if (_indexing2ByUserId != value)
                {
                    PublishChanged("Indexing2ByUserId", _indexing2ByUserId, value);
                    RecordOriginalPropertyValue("Indexing2ByUserId", _indexing2ByUserId);
                    _indexing2ByUserId = value;
                    OnPropertyChanged("Indexing2ByUserId");
                }
            }
        }
        private Nullable<long> _indexing2ByUserId;
    
        [DataMember]
        public Nullable<int> Indexing2Duration
        {
            get { return _indexing2Duration; }
            set
            {
                if (_indexing2Duration != value)
                {
                    PublishChanged("Indexing2Duration", _indexing2Duration, value);
                    RecordOriginalPropertyValue("Indexing2Duration", _indexing2Duration);
                    _indexing2Duration = value;
                    OnPropertyChanged("Indexing2Duration");
                }
            }
        }
        private Nullable<int> _indexing2Duration;
    
        [DataMember]
        public string Indexing2Location
        {
            get { return _indexing2Location; }
            set
            {
                if (_indexing2Location != value)
                {
                    PublishChanged("Indexing2Location", _indexing2Location, value);
                    RecordOriginalPropertyValue("Indexing2Location", _indexing2Location);
                    _indexing2Location = value;
                    OnPropertyChanged("Indexing2Location");
                }
            }
        }
        private string _indexing2Location;
    
        [DataMember]
        public Nullable<DateTime> Indexing3Date
        {
            get { return _indexing3Date; }
            set
            {
                if (_indexing3Date != value)
                {
                    PublishChanged("Indexing3Date", _indexing3Date, value);
                    RecordOriginalPropertyValue("Indexing3Date", _indexing3Date);
                    _indexing3Date = value;
                    OnPropertyChanged("Indexing3Date");
                }
            }
        }
        private Nullable<DateTime> _indexing3Date;
    
        [DataMember]
        public Nullable<long> Indexing3ByUserId
        {
            get { return _indexing3ByUserId; }
            set
            {
                if (_indexing3ByUserId != value)
                {
                    PublishChanged("Indexing3ByUserId", _indexing3ByUserId, value);
                    RecordOriginalPropertyValue("Indexing3ByUserId", _indexing3ByUserId);
                    _indexing3ByUserId = value;
                    OnPropertyChanged("Indexing3ByUserId");
                }
            }
        }
        private Nullable<long> _indexing3ByUserId;
    
        [DataMember]
        public Nullable<int> Indexing3Duration
        {
            get { return _indexing3Duration; }
            set
            {
                if (_indexing3Duration != value)
                {
                    PublishChanged("Indexing3Duration", _indexing3Duration, value);
                    RecordOriginalPropertyValue("Indexing3Duration", _indexing3Duration);
                    _indexing3Duration = value;
                    OnPropertyChanged("Indexing3Duration");
                }
            }
        }
        private Nullable<int> _indexing3Duration;
    
        [DataMember]
        public string Indexing3Location
        {
            get { return _indexing3Location; }
            set
            {
                if (_indexing3Location != value)
                {
                    PublishChanged("Indexing3Location", _indexing3Location, value);
                    RecordOriginalPropertyValue("Indexing3Location", _indexing3Location);
                    _indexing3Location = value;
                    OnPropertyChanged("Indexing3Location");
                }
            }
        }
        private string _indexing3Location;

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public DocumentType DocumentType
        {
            get { return _documentType; }
            set
            {
                if (!ReferenceEquals(_documentType, value))
                {
                    var previousValue = _documentType;
                    _documentType = value;
                    FixupDocumentType(previousValue);
                    OnNavigationPropertyChanged("DocumentType");
                }
            }
        }
        private DocumentType _documentType;
    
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
        public Redact Redact
        {
            get { return _redact; }
            set
            {
                if (!ReferenceEquals(_redact, value))
                {
                    var previousValue = _redact;
                    _redact = value;
                    FixupRedact(previousValue);
                    OnNavigationPropertyChanged("Redact");
                }
            }
        }
        private Redact _redact;
    
        [DataMember]
        public BackPostBatch BackPostBatch
        {
            get { return _backPostBatch; }
            set
            {
                if (!ReferenceEquals(_backPostBatch, value))
                {
                    var previousValue = _backPostBatch;
                    _backPostBatch = value;
                    FixupBackPostBatch(previousValue);
                    OnNavigationPropertyChanged("BackPostBatch");
                }
            }
        }
        private BackPostBatch _backPostBatch;
    
        [DataMember]
        public Redact TransferFormRedact
        {
            get { return _transferFormRedact; }
            set
            {
                if (!ReferenceEquals(_transferFormRedact, value))
                {
                    var previousValue = _transferFormRedact;
                    _transferFormRedact = value;
                    FixupTransferFormRedact(previousValue);
                    OnNavigationPropertyChanged("TransferFormRedact");
                }
            }
        }
        private Redact _transferFormRedact;
    
        [DataMember]
        public TrackableCollection<DocumentFee> DocumentFees
        {
            get
            {
                if (_documentFees == null)
                {
                    _documentFees = new TrackableCollection<DocumentFee>();
                    _documentFees.CollectionChanged += FixupDocumentFees;
                }
                return _documentFees;
            }
            set
            {
                if (!ReferenceEquals(_documentFees, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_documentFees != null)
                        _documentFees.CollectionChanged -= FixupDocumentFees;
                    _documentFees = value;
                    if (_documentFees != null)
                        _documentFees.CollectionChanged += FixupDocumentFees;
                    OnNavigationPropertyChanged("DocumentFees");
                }
            }
        }
        private TrackableCollection<DocumentFee> _documentFees;
    
        [DataMember]
        public TrackableCollection<DocumentLegal> DocumentLegals
        {
            get
            {
                if (_documentLegals == null)
                {
                    _documentLegals = new TrackableCollection<DocumentLegal>();
                    _documentLegals.CollectionChanged += FixupDocumentLegals;
                }
                return _documentLegals;
            }
            set
            {
                if (!ReferenceEquals(_documentLegals, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_documentLegals != null)
                        _documentLegals.CollectionChanged -= FixupDocumentLegals;
                    _documentLegals = value;
                    if (_documentLegals != null)
                        _documentLegals.CollectionChanged += FixupDocumentLegals;
                    OnNavigationPropertyChanged("DocumentLegals");
                }
            }
        }
        private TrackableCollection<DocumentLegal> _documentLegals;
    
        [DataMember]
        public TrackableCollection<DocumentName> DocumentNames
        {
            get
            {
                if (_documentNames == null)
                {
                    _documentNames = new TrackableCollection<DocumentName>();
                    _documentNames.CollectionChanged += FixupDocumentNames;
                }
                return _documentNames;
            }
            set
            {
                if (!ReferenceEquals(_documentNames, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_documentNames != null)
                        _documentNames.CollectionChanged -= FixupDocumentNames;
                    _documentNames = value;
                    if (_documentNames != null)
                        _documentNames.CollectionChanged += FixupDocumentNames;
                    OnNavigationPropertyChanged("DocumentNames");
                }
            }
        }
        private TrackableCollection<DocumentName> _documentNames;
    
        [DataMember]
        public TrackableCollection<DocumentReference> DocumentReferences
        {
            get
            {
                if (_documentReferences == null)
                {
                    _documentReferences = new TrackableCollection<DocumentReference>();
                    _documentReferences.CollectionChanged += FixupDocumentReferences;
                }
                return _documentReferences;
            }
            set
            {
                if (!ReferenceEquals(_documentReferences, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_documentReferences != null)
                        _documentReferences.CollectionChanged -= FixupDocumentReferences;
                    _documentReferences = value;
                    if (_documentReferences != null)
                        _documentReferences.CollectionChanged += FixupDocumentReferences;
                    OnNavigationPropertyChanged("DocumentReferences");
                }
            }
        }
        private TrackableCollection<DocumentReference> _documentReferences;
    
        [DataMember]
        public TrackableCollection<DocumentImage> DocumentImages
        {
            get
            {
                if (_documentImages == null)
                {
                    _documentImages = new TrackableCollection<DocumentImage>();
                    _documentImages.CollectionChanged += FixupDocumentImages;
                }
                return _documentImages;
            }
            set
            {
                if (!ReferenceEquals(_documentImages, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_documentImages != null)
                        _documentImages.CollectionChanged -= FixupDocumentImages;
                    _documentImages = value;
                    if (_documentImages != null)
                        _documentImages.CollectionChanged += FixupDocumentImages;
                    OnNavigationPropertyChanged("DocumentImages");
                }
            }
        }
        private TrackableCollection<DocumentImage> _documentImages;
    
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
                        _queues.CollectionChanged -= FixupQueues;
                    _queues = value;
                    if (_queues != null)
                        _queues.CollectionChanged += FixupQueues;
                    OnNavigationPropertyChanged("Queues");
                }
            }
        }
        private TrackableCollection<Queue> _queues;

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
            DocumentType = null;
            Order = null;
            Redact = null;
            BackPostBatch = null;
            TransferFormRedact = null;
            DocumentFees.Clear();
            DocumentLegals.Clear();
            DocumentNames.Clear();
            DocumentReferences.Clear();
            DocumentImages.Clear();
            Queues.Clear();
        }

        #endregion
        #region Association Fixup
    
        private void FixupDocumentType(DocumentType previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (DocumentType != null)
            {
                DocumentTypeId = DocumentType.Id;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DocumentType")
                    && ReferenceEquals(ChangeTracker.OriginalValues["DocumentType"], DocumentType))
                {
                    ChangeTracker.OriginalValues.Remove("DocumentType");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DocumentType", previousValue);
                }
                if (DocumentType != null && !DocumentType.ChangeTracker.ChangeTrackingEnabled)
                {
                    DocumentType.StartTracking();
                }
            }
        }
    
        private void FixupOrder(Order previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Documents.Contains(this))
            {
                previousValue.Documents.Remove(this);
            }

            if (Order != null)
            {
                if (!Order.Documents.Contains(this))
                {
                    Order.Documents.Add(this);
                }
                OrderId = Order.Id;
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
    
        private void FixupRedact(Redact previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Documents.Contains(this))
            {
                previousValue.Documents.Remove(this);
            }

            if (Redact != null)
            {
                if (!Redact.Documents.Contains(this))
                {
                    Redact.Documents.Add(this);
                }
                RedactId = Redact.Id;
            }
            else
            {
                RedactId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Redact")
                    && ReferenceEquals(ChangeTracker.OriginalValues["Redact"], Redact))
                {
                    ChangeTracker.OriginalValues.Remove("Redact");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Redact", previousValue);
                }
                if (Redact != null && !Redact.ChangeTracker.ChangeTrackingEnabled)
                {
                    Redact.StartTracking();
                }
            }
        }
    
        private void FixupBackPostBatch(BackPostBatch previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Documents.Contains(this))
            {
                previousValue.Documents.Remove(this);
            }

            if (BackPostBatch != null)
            {
                if (!BackPostBatch.Documents.Contains(this))
                {
                    BackPostBatch.Documents.Add(this);
                }
                BackPostBatchId = BackPostBatch.Id;
            }
            else
            {
                BackPostBatchId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("BackPostBatch")
                    && ReferenceEquals(ChangeTracker.OriginalValues["BackPostBatch"], BackPostBatch))
                {
                    ChangeTracker.OriginalValues.Remove("BackPostBatch");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("BackPostBatch", previousValue);
                }
                if (BackPostBatch != null && !BackPostBatch.ChangeTracker.ChangeTrackingEnabled)
                {
                    BackPostBatch.StartTracking();
                }
            }
        }
    
        private void FixupTransferFormRedact(Redact previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Documents1.Contains(this))
            {
                previousValue.Documents1.Remove(this);
            }

            if (TransferFormRedact != null)
            {
                if (!TransferFormRedact.Documents1.Contains(this))
                {
                    TransferFormRedact.Documents1.Add(this);
                }
                TransferFormRedactId = TransferFormRedact.Id;
            }
            else
            {
                TransferFormRedactId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("TransferFormRedact")
                    && ReferenceEquals(ChangeTracker.OriginalValues["TransferFormRedact"], TransferFormRedact))
                {
                    ChangeTracker.OriginalValues.Remove("TransferFormRedact");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("TransferFormRedact", previousValue);
                }
                if (TransferFormRedact != null && !TransferFormRedact.ChangeTracker.ChangeTrackingEnabled)
                {
                    TransferFormRedact.StartTracking();
                }
            }
        }
    
        private void FixupDocumentFees(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DocumentFee item in e.NewItems)
                {
                    item.Document = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DocumentFees", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DocumentFee item in e.OldItems)
                {
                    if (ReferenceEquals(item.Document, this))
                    {
                        item.Document = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DocumentFees", item);
                    }
                }
            }
        }
    
        private void FixupDocumentLegals(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DocumentLegal item in e.NewItems)
                {
                    item.Document = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DocumentLegals", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DocumentLegal item in e.OldItems)
                {
                    if (ReferenceEquals(item.Document, this))
                    {
                        item.Document = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DocumentLegals", item);
                    }
                }
            }
        }
    
        private void FixupDocumentNames(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DocumentName item in e.NewItems)
                {
                    item.Document = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DocumentNames", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DocumentName item in e.OldItems)
                {
                    if (ReferenceEquals(item.Document, this))
                    {
                        item.Document = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DocumentNames", item);
                    }
                }
            }
        }
    
        private void FixupDocumentReferences(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DocumentReference item in e.NewItems)
                {
                    item.Document = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DocumentReferences", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DocumentReference item in e.OldItems)
                {
                    if (ReferenceEquals(item.Document, this))
                    {
                        item.Document = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DocumentReferences", item);
                    }
                }
            }
        }
    
        private void FixupDocumentImages(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (DocumentImage item in e.NewItems)
                {
                    item.Document = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("DocumentImages", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (DocumentImage item in e.OldItems)
                {
                    if (ReferenceEquals(item.Document, this))
                    {
                        item.Document = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("DocumentImages", item);
                    }
                }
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
                    item.Document = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("Queues", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (Queue item in e.OldItems)
                {
                    if (ReferenceEquals(item.Document, this))
                    {
                        item.Document = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Queues", item);
                    }
                }
            }
        }

        #endregion
    }
}

using FENRIZA.Domain.Core.Entities;
using System;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    public partial class DocumentGA
    {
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
                    ChangeTracker.RecordOriginalValue("OrderId", _orderId);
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
                    ChangeTracker.RecordOriginalValue("DocumentTypeId", _documentTypeId);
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
                    RecordOriginalNullableValue("PageCount", _pageCount);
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
                    RecordOriginalNullableValue("NameCount", _nameCount);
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
                    RecordOriginalNullableValue("Consideration1", _consideration1);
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
                    RecordOriginalNullableValue("Consideration2", _consideration2);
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
                    RecordOriginalNullableValue("PublicSecurity", _publicSecurity);
                    _publicSecurity = value;
                    OnPropertyChanged("PublicSecurity");
                }
            }
        }
        private Nullable<int> _publicSecurity;

        // Backing fields of the properties declared across the DocumentGA part files.
        private Nullable<DateTime> _acknowledgementDate;
        private Nullable<long> _backPostBatchId;
        private Nullable<int> _backPostIndexDuration;
        private string _backPostIndexLocation;
        private Nullable<int> _backPostVerifyDuration;
        private string _backPostVerifyLocation;
        private Nullable<int> _belmeTroDuration;
        private string _belmeTroLocation;
        private Nullable<bool> _bitField1;
        private Nullable<bool> _bitField10;
        private Nullable<bool> _bitField2;
        private Nullable<bool> _bitField3;
        private Nullable<bool> _bitField4;
        private Nullable<bool> _bitField5;
        private Nullable<bool> _bitField6;
        private Nullable<bool> _bitField7;
        private Nullable<bool> _bitField8;
        private Nullable<bool> _bitField9;
        private string _bookNumber;
        private string _bookType;
        private Nullable<int> _cashierDuration;
        private string _cashierLocation;
        private Nullable<int> _category;
        private ObjectChangeTracker _changeTracker;
        private string _clerkFileNumber;
        private string _comboField1;
        private string _comboField10;
        private string _comboField2;
        private string _comboField3;
        private string _comboField4;
        private string _comboField5;
        private string _comboField6;
        private string _comboField7;
        private string _comboField8;
        private string _comboField9;
        private Nullable<bool> _commandField1;
        private Nullable<bool> _commandField10;
        private Nullable<bool> _commandField2;
        private Nullable<bool> _commandField3;
        private Nullable<bool> _commandField4;
        private Nullable<bool> _commandField5;
        private Nullable<bool> _commandField6;
        private Nullable<bool> _commandField7;
        private Nullable<bool> _commandField8;
        private Nullable<bool> _commandField9;
        private string _copyInfo;
        private long _createByUserId;
        private DateTime _createDate;
        private Nullable<DateTime> _dateField1;
        private Nullable<DateTime> _dateField10;
        private Nullable<DateTime> _dateField11;
        private Nullable<DateTime> _dateField12;
        private Nullable<DateTime> _dateField13;
        private Nullable<DateTime> _dateField14;
        private Nullable<DateTime> _dateField15;
        private Nullable<DateTime> _dateField16;
        private Nullable<DateTime> _dateField17;
        private Nullable<DateTime> _dateField18;
        private Nullable<DateTime> _dateField19;
        private Nullable<DateTime> _dateField2;
        private Nullable<DateTime> _dateField20;
        private Nullable<DateTime> _dateField3;
        private Nullable<DateTime> _dateField4;
        private Nullable<DateTime> _dateField5;
        private Nullable<DateTime> _dateField6;
        private Nullable<DateTime> _dateField7;
        private Nullable<DateTime> _dateField8;
        private Nullable<DateTime> _dateField9;
        private Nullable<int> _deferredDuration;
        private string _deferredLocation;
        private Nullable<long> _directDocumentNameId;
        private TrackableCollection<DocumentLegalGA> _documentLegalGAs;
        private TrackableCollection<DocumentNameGA> _documentNameGAs;
        private TrackableCollection<DocumentReferenceGA> _documentReferenceGAs;
        private Nullable<int> _documentSequence;
        private Nullable<int> _electronicRequestDuration;
        private string _electronicRequestLocation;
        private Nullable<DateTime> _filingDate;
        private Nullable<int> _fullServiceDuration;
        private string _fullServiceLocation;
        private Nullable<long> _gADocumentId;
        private Nullable<long> _imageQCByUserId;
        private Nullable<DateTime> _imageQCDate;
        private Nullable<int> _imageQCDuration;
        private string _imageQCLocation;
        private Nullable<long> _indexByUserId;
        private Nullable<DateTime> _indexDate;
        private Nullable<int> _indexDuration;
        private string _indexLocation;
        private Nullable<int> _indexStatus;
        private Nullable<int> _marriageDuration;
        private string _marriageLocation;
        private Nullable<long> _modifyByUserId;
        private Nullable<DateTime> _modifyDate;
        private string _notes;
        private string _pageNumber;
        private Nullable<int> _paperRequestDuration;
        private string _paperRequestLocation;
        private Nullable<long> _parentDocId;
        private Nullable<int> _passportDuration;
        private string _passportLocation;
        private Nullable<DateTime> _prepByDate;
        private Nullable<long> _prepByUserId;
        private Nullable<int> _prepDuration;
        private string _prepLocation;
        private Nullable<int> _rbelmetroCorrection;
        private Nullable<long> _recordByUserId;
        private Nullable<DateTime> _recordDate;
        private Nullable<long> _redactId;
        private string _redactKey;
        private Nullable<int> _redactStatus;
        private Nullable<DateTime> _releaseDate;
        private string _returnAddress1;
        private string _returnAddress2;
        private Nullable<long> _returnByUserId;
        private string _returnCity;
        private Nullable<DateTime> _returnDate;
        private Nullable<int> _returnDuration;
        private string _returnLocation;
        private string _returnName;
        private string _returnState;
        private string _returnZip;
        private Nullable<long> _reverseDocumentNameId;
        private Nullable<long> _scanByUserId;
        private Nullable<DateTime> _scanDate;
        private Nullable<int> _scanDuration;
        private string _scanLocation;
        private Nullable<long> _searchDocumentId;
        private Nullable<int> _searchDuration;
        private string _searchLocation;
        private int _security;
        private Nullable<DateTime> _sentToAssessorDate;
        private string _status;
        private string _textField1;
        private string _textField10;
        private string _textField11;
        private string _textField12;
        private string _textField13;
        private string _textField14;
        private string _textField15;
        private string _textField16;
        private string _textField17;
        private string _textField18;
        private string _textField19;
        private string _textField2;
        private string _textField20;
        private string _textField21;
        private string _textField22;
        private string _textField23;
        private string _textField24;
        private string _textField25;
        private string _textField26;
        private string _textField27;
        private string _textField28;
        private string _textField29;
        private string _textField3;
        private string _textField30;
        private string _textField31;
        private string _textField32;
        private string _textField33;
        private string _textField34;
        private string _textField35;
        private string _textField36;
        private string _textField37;
        private string _textField38;
        private string _textField39;
        private string _textField4;
        private string _textField40;
        private string _textField41;
        private string _textField42;
        private string _textField43;
        private string _textField44;
        private string _textField45;
        private string _textField46;
        private string _textField47;
        private string _textField48;
        private string _textField49;
        private string _textField5;
        private string _textField50;
        private string _textField51;
        private string _textField52;
        private string _textField53;
        private string _textField54;
        private string _textField55;
        private string _textField56;
        private string _textField57;
        private string _textField58;
        private string _textField59;
        private string _textField6;
        private string _textField60;
        private string _textField61;
        private string _textField62;
        private string _textField63;
        private string _textField64;
        private string _textField65;
        private string _textField66;
        private string _textField67;
        private string _textField68;
        private string _textField69;
        private string _textField7;
        private string _textField70;
        private string _textField71;
        private string _textField72;
        private string _textField73;
        private string _textField74;
        private string _textField75;
        private string _textField76;
        private string _textField77;
        private string _textField78;
        private string _textField79;
        private string _textField8;
        private string _textField80;
        private string _textField9;
        private Nullable<long> _verifyByUserId;
        private Nullable<DateTime> _verifyDate;
        private Nullable<int> _verifyDuration;
        private string _verifyLocation;
    }
}

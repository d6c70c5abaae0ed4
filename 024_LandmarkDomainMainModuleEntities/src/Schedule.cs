using FENRIZA.Domain.Core.Entities;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(DocumentGroup))]
    [KnownType(typeof(ScheduleHistory))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public partial class Schedule : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, ISchedule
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
        public bool IncludeData
        {
            get { return _includeData; }
            set
            {
                if (_includeData != value)
                {
                    PublishChanged("IncludeData", _includeData, value);
                    RecordOriginalPropertyValue("IncludeData", _includeData);
                    _includeData = value;
                    OnPropertyChanged("IncludeData");
                }
            }
        }
        private bool _includeData;
    
        [DataMember]
        public bool IncludeImages
        {
            get { return _includeImages; }
            set
            {
                if (_includeImages != value)
                {
                    PublishChanged("IncludeImages", _includeImages, value);
                    RecordOriginalPropertyValue("IncludeImages", _includeImages);
                    _includeImages = value;
                    OnPropertyChanged("IncludeImages");
                }
            }
        }
        private bool _includeImages;
    
        [DataMember]
        public string ExportFileType
        {
            get { return _exportFileType; }
            set
            {
                if (_exportFileType != value)
                {
                    PublishChanged("ExportFileType", _exportFileType, value);
                    RecordOriginalPropertyValue("ExportFileType", _exportFileType);
                    _exportFileType = value;
                    OnPropertyChanged("ExportFileType");
                }
            }
        }
        private string _exportFileType;
    
        [DataMember]
        public string Pagination
        {
            get { return _pagination; }
            set
            {
                if (_pagination != value)
                {
                    PublishChanged("Pagination", _pagination, value);
                    RecordOriginalPropertyValue("Pagination", _pagination);
                    _pagination = value;
                    OnPropertyChanged("Pagination");
                }
            }
        }
        private string _pagination;
    
        [DataMember]
        public string ImageType
        {
            get { return _imageType; }
            set
            {
                if (_imageType != value)
                {
                    PublishChanged("ImageType", _imageType, value);
                    RecordOriginalPropertyValue("ImageType", _imageType);
                    _imageType = value;
                    OnPropertyChanged("ImageType");
                }
            }
        }
        private string _imageType;
    
        [DataMember]
        public string DateRangeType
        {
            get { return _dateRangeType; }
            set
            {
                if (_dateRangeType != value)
                {
                    PublishChanged("DateRangeType", _dateRangeType, value);
                    RecordOriginalPropertyValue("DateRangeType", _dateRangeType);
                    _dateRangeType = value;
                    OnPropertyChanged("DateRangeType");
                }
            }
        }
        private string _dateRangeType;
    
        [DataMember]
        public bool ExportConfidential
        {
            get { return _exportConfidential; }
            set
            {
                if (_exportConfidential != value)
                {
                    PublishChanged("ExportConfidential", _exportConfidential, value);
                    RecordOriginalPropertyValue("ExportConfidential", _exportConfidential);
                    _exportConfidential = value;
                    OnPropertyChanged("ExportConfidential");
                }
            }
        }
        private bool _exportConfidential;
    
        [DataMember]
        public Nullable<bool> UsePerDayLayout
        {
            get { return _usePerDayLayout; }
            set
            {
                if (_usePerDayLayout != value)
                {
                    PublishChanged("UsePerDayLayout", _usePerDayLayout, value);
                    RecordOriginalPropertyValue("UsePerDayLayout", _usePerDayLayout);
                    _usePerDayLayout = value;
                    OnPropertyChanged("UsePerDayLayout");
                }
            }
        }
        private Nullable<bool> _usePerDayLayout;
    
        [DataMember]
        public Nullable<bool> HistoricalMode
        {
            get { return _historicalMode; }
            set
            {
                if (_historicalMode != value)
                {
                    PublishChanged("HistoricalMode", _historicalMode, value);
                    RecordOriginalPropertyValue("HistoricalMode", _historicalMode);
                    _historicalMode = value;
                    OnPropertyChanged("HistoricalMode");
                }
            }
        }
        private Nullable<bool> _historicalMode;
    
        [DataMember]
        public Nullable<DateTime> HistDate
        {
            get { return _histDate; }
            set
            {
                if (_histDate != value)
                {
                    PublishChanged("HistDate", _histDate, value);
                    RecordOriginalPropertyValue("HistDate", _histDate);
                    _histDate = value;
                    OnPropertyChanged("HistDate");
                }
            }
        }
        private Nullable<DateTime> _histDate;
    
        [DataMember]
        public DateTime DateRangeFrom
        {
            get { return _dateRangeFrom; }
            set
            {
                if (_dateRangeFrom != value)
                {
                    PublishChanged("DateRangeFrom", _dateRangeFrom, value);
                    RecordOriginalPropertyValue("DateRangeFrom", _dateRangeFrom);
                    _dateRangeFrom = value;
                    OnPropertyChanged("DateRangeFrom");
                }
            }
        }
        private DateTime _dateRangeFrom;
    
        [DataMember]
        public DateTime DateRangeTo
        {
            get { return _dateRangeTo; }
            set
            {
                if (_dateRangeTo != value)
                {
                    PublishChanged("DateRangeTo", _dateRangeTo, value);
                    RecordOriginalPropertyValue("DateRangeTo", _dateRangeTo);
                    _dateRangeTo = value;
                    OnPropertyChanged("DateRangeTo");
                }
            }
        }
        private DateTime _dateRangeTo;
    
        [DataMember]
        public int DirectoryFTP
        {
            get { return _directoryFTP; }
            set
            {
                if (_directoryFTP != value)
                {
                    PublishChanged("DirectoryFTP", _directoryFTP, value);
                    RecordOriginalPropertyValue("DirectoryFTP", _directoryFTP);
                    _directoryFTP = value;
                    OnPropertyChanged("DirectoryFTP");
                }
            }
        }
        private int _directoryFTP;
    
        [DataMember]
        public string DirectoryLoc
        {
            get { return _directoryLoc; }
            set
            {
                if (_directoryLoc != value)
                {
                    PublishChanged("DirectoryLoc", _directoryLoc, value);
                    RecordOriginalPropertyValue("DirectoryLoc", _directoryLoc);
                    _directoryLoc = value;
                    OnPropertyChanged("DirectoryLoc");
                }
            }
        }
        private string _directoryLoc;
    
        [DataMember]
        public string FTPSite
        {
            get { return _fTPSite; }
            set
            {
                if (_fTPSite != value)
                {
                    PublishChanged("FTPSite", _fTPSite, value);
                    RecordOriginalPropertyValue("FTPSite", _fTPSite);
                    _fTPSite = value;
                    OnPropertyChanged("FTPSite");
                }
            }
        }
        private string _fTPSite;
    
        [DataMember]
        public string UserName
        {
            get { return _userName; }
            set
            {
                if (_userName != value)
                {
                    PublishChanged("UserName", _userName, value);
                    RecordOriginalPropertyValue("UserName", _userName);
                    _userName = value;
                    OnPropertyChanged("UserName");
                }
            }
        }
        private string _userName;
    
        [DataMember]
        public string Password
        {
            get { return _password; }
            set
            {
                if (_password != value)
                {
                    PublishChanged("Password", _password, value);
                    RecordOriginalPropertyValue("Password", _password);
                    _password = value;
                    OnPropertyChanged("Password");
                }
            }
        }
        private string _password;
    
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
        public Nullable<DateTime> NextRunDate
        {
            get { return _nextRunDate; }
            set
            {
                if (_nextRunDate != value)
                {
                    PublishChanged("NextRunDate", _nextRunDate, value);
                    RecordOriginalPropertyValue("NextRunDate", _nextRunDate);
                    _nextRunDate = value;
                    OnPropertyChanged("NextRunDate");
                }
            }
        }
        private Nullable<DateTime> _nextRunDate;
    
        [DataMember]
        public Nullable<DateTime> LastRunDate
        {
            get { return _lastRunDate; }
            set
            {
                if (_lastRunDate != value)
                {
                    PublishChanged("LastRunDate", _lastRunDate, value);
                    RecordOriginalPropertyValue("LastRunDate", _lastRunDate);
                    _lastRunDate = value;
                    OnPropertyChanged("LastRunDate");
                }
            }
        }
        private Nullable<DateTime> _lastRunDate;
    
        [DataMember]
        public string Interval
        {
            get { return _interval; }
            set
            {
                if (_interval != value)
                {
                    PublishChanged("Interval", _interval, value);
                    RecordOriginalPropertyValue("Interval", _interval);
                    _interval = value;
                    OnPropertyChanged("Interval");
                }
            }
        }
        private string _interval;
    
        [DataMember]
        public string ExceptionMessage
        {
            get { return _exceptionMessage; }
            set
            {
                if (_exceptionMessage != value)
                {
                    PublishChanged("ExceptionMessage", _exceptionMessage, value);
                    RecordOriginalPropertyValue("ExceptionMessage", _exceptionMessage);
                    _exceptionMessage = value;
                    OnPropertyChanged("ExceptionMessage");
                }
            }
        }
        private string _exceptionMessage;
    
        [DataMember]
        public Nullable<int> BookFrom
        {
            get { return _bookFrom; }
            set
            {
                if (_bookFrom != value)
                {
                    PublishChanged("BookFrom", _bookFrom, value);
                    RecordOriginalPropertyValue("BookFrom", _bookFrom);
                    _bookFrom = value;
                    OnPropertyChanged("BookFrom");
                }
            }
        }
        private Nullable<int> _bookFrom;
    
        [DataMember]
        public Nullable<int> BookTo
        {
            get { return _bookTo; }
            set
            {
                if (_bookTo != value)
                {
                    PublishChanged("BookTo", _bookTo, value);
                    RecordOriginalPropertyValue("BookTo", _bookTo);
                    _bookTo = value;
                    OnPropertyChanged("BookTo");
                }
            }
        }
        private Nullable<int> _bookTo;
    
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
        public Nullable<long> CFNFrom
        {
            get { return _cFNFrom; }
            set
            {
                if (_cFNFrom != value)
                {
                    PublishChanged("CFNFrom", _cFNFrom, value);
                    RecordOriginalPropertyValue("CFNFrom", _cFNFrom);
                    _cFNFrom = value;
                    OnPropertyChanged("CFNFrom");
                }
            }
        }
        private Nullable<long> _cFNFrom;
    
        [DataMember]
        public Nullable<long> CFNTo
        {
            get { return _cFNTo; }
            set
            {
                if (_cFNTo != value)
                {
                    PublishChanged("CFNTo", _cFNTo, value);
                    RecordOriginalPropertyValue("CFNTo", _cFNTo);
                    _cFNTo = value;
                    OnPropertyChanged("CFNTo");
                }
            }
        }
        private Nullable<long> _cFNTo;
    
        [DataMember]
        public Nullable<int> ExportDocumentType
        {
            get { return _exportDocumentType; }
            set
            {
                if (_exportDocumentType != value)
                {
                    PublishChanged("ExportDocumentType", _exportDocumentType, value);
                    RecordOriginalPropertyValue("ExportDocumentType", _exportDocumentType);
                    _exportDocumentType = value;
                    OnPropertyChanged("ExportDocumentType");
                }
            }
        }
        private Nullable<int> _exportDocumentType;
    
        [DataMember]
        public Nullable<bool> IncludeTargetPages
        {
            get { return _includeTargetPages; }
            set
            {
                if (_includeTargetPages != value)
                {
                    PublishChanged("IncludeTargetPages", _includeTargetPages, value);
                    RecordOriginalPropertyValue("IncludeTargetPages", _includeTargetPages);
                    _includeTargetPages = value;
                    OnPropertyChanged("IncludeTargetPages");
                }
            }
        }
        private Nullable<bool> _includeTargetPages;
    
        [DataMember]
        public Nullable<bool> Normal
        {
            get { return _normal; }
            set
            {
                if (_normal != value)
                {
                    PublishChanged("Normal", _normal, value);
                    RecordOriginalPropertyValue("Normal", _normal);
                    _normal = value;
                    OnPropertyChanged("Normal");
                }
            }
        }
        private Nullable<bool> _normal;
    
        [DataMember]
        public Nullable<bool> Original
        {
            get { return _original; }
            set
            {
                if (_original != value)
                {
                    PublishChanged("Original", _original, value);
                    RecordOriginalPropertyValue("Original", _original);
                    _original = value;
                    OnPropertyChanged("Original");
                }
            }
        }
        private Nullable<bool> _original;
    
        [DataMember]
        public Nullable<bool> OnlyRedactedImages
        {
            get { return _onlyRedactedImages; }
            set
            {
                if (_onlyRedactedImages != value)
                {
                    PublishChanged("OnlyRedactedImages", _onlyRedactedImages, value);
                    RecordOriginalPropertyValue("OnlyRedactedImages", _onlyRedactedImages);
                    _onlyRedactedImages = value;
                    OnPropertyChanged("OnlyRedactedImages");
                }
            }
        }
        private Nullable<bool> _onlyRedactedImages;
    
        [DataMember]
        public string PageFrom
        {
            get { return _pageFrom; }
            set
            {
                if (_pageFrom != value)
                {
                    PublishChanged("PageFrom", _pageFrom, value);
                    RecordOriginalPropertyValue("PageFrom", _pageFrom);
                    _pageFrom = value;
                    OnPropertyChanged("PageFrom");
                }
            }
        }
        private string _pageFrom;
    
        [DataMember]
        public string PageTo
        {
            get { return _pageTo; }
            set
            {
                if (_pageTo != value)
                {
                    PublishChanged("PageTo", _pageTo, value);
                    RecordOriginalPropertyValue("PageTo", _pageTo);
                    _pageTo = value;
                    OnPropertyChanged("PageTo");
                }
            }
        }
        private string _pageTo;
    
        [DataMember]
        public Nullable<bool> BestCopyPossible
        {
            get { return _bestCopyPossible; }
            set
            {
                if (_bestCopyPossible != value)
                {
                    PublishChanged("BestCopyPossible", _bestCopyPossible, value);
                    RecordOriginalPropertyValue("BestCopyPossible", _bestCopyPossible);
                    _bestCopyPossible = value;
                    OnPropertyChanged("BestCopyPossible");
                }
            }
        }
        private Nullable<bool> _bestCopyPossible;
    
        [DataMember]
        public Nullable<long> DocumentGroupId
        {
            get { return _documentGroupId; }
            set
            {
                if (_documentGroupId != value)
                {
                    PublishChanged("DocumentGroupId", _documentGroupId, value);
                    RecordOriginalPropertyValue("DocumentGroupId", _documentGroupId);
                    if (!IsDeserializing && DocumentGroup != null && DocumentGroup.Id != value)
                        DocumentGroup = null;
                    _documentGroupId = value;
                    OnPropertyChanged("DocumentGroupId");
                }
            }
        }
        private Nullable<long> _documentGroupId;
    
        [DataMember]
        public Nullable<bool> ContiguousMode
        {
            get { return _contiguousMode; }
            set
            {
                if (_contiguousMode != value)
                {
                    PublishChanged("ContiguousMode", _contiguousMode, value);
                    RecordOriginalPropertyValue("ContiguousMode", _contiguousMode);
                    _contiguousMode = value;
                    OnPropertyChanged("ContiguousMode");
                }
            }
        }
        private Nullable<bool> _contiguousMode;
    
        [DataMember]
        public Nullable<DateTime> LastSentVerifyThruDate
        {
            get { return _lastSentVerifyThruDate; }
            set
            {
                if (_lastSentVerifyThruDate != value)
                {
                    PublishChanged("LastSentVerifyThruDate", _lastSentVerifyThruDate, value);
                    RecordOriginalPropertyValue("LastSentVerifyThruDate", _lastSentVerifyThruDate);
                    _lastSentVerifyThruDate = value;
                    OnPropertyChanged("LastSentVerifyThruDate");
                }
            }
        }
        private Nullable<DateTime> _lastSentVerifyThruDate;
    
        [DataMember]
        public Nullable<bool> TransferForm
        {
            get { return _transferForm; }
            set
            {
                if (_transferForm != value)
                {
                    PublishChanged("TransferForm", _transferForm, value);
                    RecordOriginalPropertyValue("TransferForm", _transferForm);
                    _transferForm = value;
                    OnPropertyChanged("TransferForm");
                }
            }
        }
        private Nullable<bool> _transferForm;
    
        [DataMember]
        public Nullable<long> QueryId
        {
            get { return _queryId; }
            set
            {
                if (_queryId != value)
                {
                    PublishChanged("QueryId", _queryId, value);
                    RecordOriginalPropertyValue("QueryId", _queryId);
                    _queryId = value;
                    OnPropertyChanged("QueryId");
                }
            }
        }
        private Nullable<long> _queryId;
    
        [DataMember]
        public Nullable<bool> FtpPassive
        {
            get { return _ftpPassive; }
            set
            {
                if (_ftpPassive != value)
                {
                    PublishChanged("FtpPassive", _ftpPassive, value);
                    RecordOriginalPropertyValue("FtpPassive", _ftpPassive);
                    _ftpPassive = value;
                    OnPropertyChanged("FtpPassive");
                }
            }
        }
        private Nullable<bool> _ftpPassive;
    
        [DataMember]
        public Nullable<bool> FtpSecure
        {
            get { return _ftpSecure; }
            set
            {
                if (_ftpSecure != value)
                {
                    PublishChanged("FtpSecure", _ftpSecure, value);
                    RecordOriginalPropertyValue("FtpSecure", _ftpSecure);
                    _ftpSecure = value;
                    OnPropertyChanged("FtpSecure");
                }
            }
        }
        private Nullable<bool> _ftpSecure;
    
        [DataMember]
        public string FtpSSHHostKey
        {
            get { return _ftpSSHHostKey; }
            set
            {
                if (_ftpSSHHostKey != value)
                {
                    PublishChanged("FtpSSHHostKey", _ftpSSHHostKey, value);
                    RecordOriginalPropertyValue("FtpSSHHostKey", _ftpSSHHostKey);
                    _ftpSSHHostKey = value;
                    OnPropertyChanged("FtpSSHHostKey");
                }
            }
        }
        private string _ftpSSHHostKey;
    
        [DataMember]
        public string FtpCertificate
        {
            get { return _ftpCertificate; }
            set
            {
                if (_ftpCertificate != value)
                {
                    PublishChanged("FtpCertificate", _ftpCertificate, value);
                    RecordOriginalPropertyValue("FtpCertificate", _ftpCertificate);
                    _ftpCertificate = value;
                    OnPropertyChanged("FtpCertificate");
                }
            }
        }
        private string _ftpCertificate;
    
        [DataMember]
        public string FtpSecureType
        {
            get { return _ftpSecureType; }
            set
            {
                if (_ftpSecureType != value)
                {
                    PublishChanged("FtpSecureType", _ftpSecureType, value);
                    RecordOriginalPropertyValue("FtpSecureType", _ftpSecureType);
                    _ftpSecureType = value;
                    OnPropertyChanged("FtpSecureType");
                }
            }
        }
        private string _ftpSecureType;
    
        [DataMember]
        public Nullable<int> FtpPort
        {
            get { return _ftpPort; }
            set
            {
                if (_ftpPort != value)
                {
                    PublishChanged("FtpPort", _ftpPort, value);
                    RecordOriginalPropertyValue("FtpPort", _ftpPort);
                    _ftpPort = value;
                    OnPropertyChanged("FtpPort");
                }
            }
        }
        private Nullable<int> _ftpPort;
    
        [DataMember]
        public Nullable<bool> FtpDisableTransferResume
        {
            get { return _ftpDisableTransferResume; }
            set
            {
                if (_ftpDisableTransferResume != value)
                {
                    PublishChanged("FtpDisableTransferResume", _ftpDisableTransferResume, value);
                    RecordOriginalPropertyValue("FtpDisableTransferResume", _ftpDisableTransferResume);
                    _ftpDisableTransferResume = value;
                    OnPropertyChanged("FtpDisableTransferResume");
                }
            }
        }
        private Nullable<bool> _ftpDisableTransferResume;
    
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
        public Nullable<DateTime> LastSentDate
        {
            get { return _lastSentDate; }
            set
            {
                if (_lastSentDate != value)
                {
                    PublishChanged("LastSentDate", _lastSentDate, value);
                    RecordOriginalPropertyValue("LastSentDate", _lastSentDate);
                    _lastSentDate = value;
                    OnPropertyChanged("LastSentDate");
                }
            }
        }
        private Nullable<DateTime> _lastSentDate;
    
        [DataMember]
        public Nullable<bool> PickUpMode
        {
            get { return _pickUpMode; }
            set
            {
                if (_pickUpMode != value)
                {
                    PublishChanged("PickUpMode", _pickUpMode, value);
                    RecordOriginalPropertyValue("PickUpMode", _pickUpMode);
                    _pickUpMode = value;
                    OnPropertyChanged("PickUpMode");
                }
            }
        }
        private Nullable<bool> _pickUpMode;
    
        [DataMember]
        public Nullable<bool> ExcludeBackpostDocuments
        {
            get { return _excludeBackpostDocuments; }
            set
            {
                if (_excludeBackpostDocuments != value)
                {
                    PublishChanged("ExcludeBackpostDocuments", _excludeBackpostDocuments, value);
                    RecordOriginalPropertyValue("ExcludeBackpostDocuments", _excludeBackpostDocuments);
                    _excludeBackpostDocuments = value;
                    OnPropertyChanged("ExcludeBackpostDocuments");
                }
            }
        }
        private Nullable<bool> _excludeBackpostDocuments;
    
        [DataMember]
        public Nullable<bool> MarkConfidential
        {
            get { return _markConfidential; }
            set
            {
                if (_markConfidential != value)
                {
                    PublishChanged("MarkConfidential", _markConfidential, value);
                    RecordOriginalPropertyValue("MarkConfidential", _markConfidential);
                    _markConfidential = value;
                    OnPropertyChanged("MarkConfidential");
                }
            }
        }
        private Nullable<bool> _markConfidential;
    
        [DataMember]
        public string ExportFileFormat
        {
            get { return _exportFileFormat; }
            set
            {
                if (_exportFileFormat != value)
                {
                    PublishChanged("ExportFileFormat", _exportFileFormat, value);
                    RecordOriginalPropertyValue("ExportFileFormat", _exportFileFormat);
                    _exportFileFormat = value;
                    OnPropertyChanged("ExportFileFormat");
                }
            }
        }
        private string _exportFileFormat;

        #endregion
        #region Navigation Properties
    
        [DataMember]
        public DocumentGroup DocumentGroup
        {
            get { return _documentGroup; }
            set
            {
                if (!ReferenceEquals(_documentGroup, value))
                {
                    var previousValue = _documentGroup;
                    _documentGroup = value;
                    FixupDocumentGroup(previousValue);
                    OnNavigationPropertyChanged("DocumentGroup");
                }
            }
        }
        private DocumentGroup _documentGroup;
    
        [DataMember]
        public TrackableCollection<ScheduleHistory> ScheduleHistories
        {
            get
            {
                if (_scheduleHistories == null)
                {
                    _scheduleHistories = new TrackableCollection<ScheduleHistory>();
                    _scheduleHistories.CollectionChanged += FixupScheduleHistories;
                }
                return _scheduleHistories;
            }
            set
            {
                if (!ReferenceEquals(_scheduleHistories, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    if (_scheduleHistories != null)
                        _scheduleHistories.CollectionChanged -= FixupScheduleHistories;
                    _scheduleHistories = value;
                    if (_scheduleHistories != null)
                        _scheduleHistories.CollectionChanged += FixupScheduleHistories;
                    OnNavigationPropertyChanged("ScheduleHistories");
                }
            }
        }
        private TrackableCollection<ScheduleHistory> _scheduleHistories;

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
            DocumentGroup = null;
            ScheduleHistories.Clear();
        }

        #endregion
        #region Association Fixup
    
        private void FixupDocumentGroup(DocumentGroup previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.Schedules.Contains(this))
            {
                previousValue.Schedules.Remove(this);
            }

            if (DocumentGroup != null)
            {
                if (!DocumentGroup.Schedules.Contains(this))
                {
                    DocumentGroup.Schedules.Add(this);
                }
                DocumentGroupId = DocumentGroup.Id;
            }
            else
            {
                DocumentGroupId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DocumentGroup")
                    && ReferenceEquals(ChangeTracker.OriginalValues["DocumentGroup"], DocumentGroup))
                {
                    ChangeTracker.OriginalValues.Remove("DocumentGroup");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DocumentGroup", previousValue);
                }
                if (DocumentGroup != null && !DocumentGroup.ChangeTracker.ChangeTrackingEnabled)
                {
                    DocumentGroup.StartTracking();
                }
            }
        }
    
        private void FixupScheduleHistories(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (ScheduleHistory item in e.NewItems)
                {
                    item.Schedule = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ScheduleHistories", item);
                    }
                }
            }
    
            if (e.OldItems != null)
            {
                foreach (ScheduleHistory item in e.OldItems)
                {
                    if (ReferenceEquals(item.Schedule, this))
                    {
                        item.Schedule = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ScheduleHistories", item);
                    }
                }
            }
        }

        #endregion
    }
}

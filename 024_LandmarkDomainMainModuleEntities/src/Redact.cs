using System;
using System.Collections.Specialized;
using FENRIZA.Domain.Core.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

namespace Landmark.Domain.MainModule.Entities
{
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    [DataContract(IsReference=true)]
    [KnownType(typeof(Document))]
    public class Redact : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, Landmark.Domain.MainModule.Entities.IPublisher, Landmark.Domain.MainModule.Entities.IRedact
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
                    PublishChanged("Id",_id,value);
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
        
    
        [DataMember]
        public string SourceImagePath
        {
            get { return _sourceImagePath; }
            set
            {
                if (_sourceImagePath != value)
                {
                    PublishChanged("SourceImagePath",_sourceImagePath,value);
                    if (_sourceImagePath != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("SourceImagePath", _sourceImagePath);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<string>(_sourceImagePath);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("SourceImagePath", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("SourceImagePath", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("SourceImagePath", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("SourceImagePath", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("SourceImagePath", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("SourceImagePath", 0.0m);
                    }
                    _sourceImagePath = value;
                    OnPropertyChanged("SourceImagePath");
                }
            }
        }
        private string _sourceImagePath;
        
    
        [DataMember]
        public Nullable<System.DateTime> DateSent
        {
            get { return _dateSent; }
            set
            {
                if (_dateSent != value)
                {
                    PublishChanged("DateSent",_dateSent,value);
                    if (_dateSent != null || typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("DateSent", _dateSent);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<Nullable<System.DateTime>>(_dateSent);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("DateSent", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("DateSent", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("DateSent", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("DateSent", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("DateSent", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("DateSent", 0.0m);
                    }
                    _dateSent = value;
                    OnPropertyChanged("DateSent");
                }
            }
        }
        private Nullable<System.DateTime> _dateSent;
        
    
        [DataMember]
        public Nullable<int> RedactionStatus
        {
            get { return _redactionStatus; }
            set
            {
                if (_redactionStatus != value)
                {
                    PublishChanged("RedactionStatus",_redactionStatus,value);
                    if (_redactionStatus != null || typeof(Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("RedactionStatus", _redactionStatus);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<Nullable<int>>(_redactionStatus);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("RedactionStatus", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("RedactionStatus", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("RedactionStatus", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("RedactionStatus", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("RedactionStatus", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("RedactionStatus", 0.0m);
                    }
                    _redactionStatus = value;
                    OnPropertyChanged("RedactionStatus");
                }
            }
        }
        private Nullable<int> _redactionStatus;
        
    
        [DataMember]
        public string RedactedImagePath
        {
            get { return _redactedImagePath; }
            set
            {
                if (_redactedImagePath != value)
                {
                    PublishChanged("RedactedImagePath",_redactedImagePath,value);
                    if (_redactedImagePath != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("RedactedImagePath", _redactedImagePath);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<string>(_redactedImagePath);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("RedactedImagePath", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("RedactedImagePath", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("RedactedImagePath", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("RedactedImagePath", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("RedactedImagePath", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("RedactedImagePath", 0.0m);
                    }
                    _redactedImagePath = value;
                    OnPropertyChanged("RedactedImagePath");
                }
            }
        }
        private string _redactedImagePath;
        
    
        [DataMember]
        public Nullable<System.DateTime> DateReturned
        {
            get { return _dateReturned; }
            set
            {
                if (_dateReturned != value)
                {
                    PublishChanged("DateReturned",_dateReturned,value);
                    if (_dateReturned != null || typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("DateReturned", _dateReturned);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<Nullable<System.DateTime>>(_dateReturned);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("DateReturned", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("DateReturned", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("DateReturned", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("DateReturned", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("DateReturned", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("DateReturned", 0.0m);
                    }
                    _dateReturned = value;
                    OnPropertyChanged("DateReturned");
                }
            }
        }
        private Nullable<System.DateTime> _dateReturned;
        
    
        [DataMember]
        public Nullable<System.DateTime> LastImageCheck
        {
            get { return _lastImageCheck; }
            set
            {
                if (_lastImageCheck != value)
                {
                    PublishChanged("LastImageCheck",_lastImageCheck,value);
                    if (_lastImageCheck != null || typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("LastImageCheck", _lastImageCheck);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<Nullable<System.DateTime>>(_lastImageCheck);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("LastImageCheck", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("LastImageCheck", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("LastImageCheck", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("LastImageCheck", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("LastImageCheck", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("LastImageCheck", 0.0m);
                    }
                    _lastImageCheck = value;
                    OnPropertyChanged("LastImageCheck");
                }
            }
        }
        private Nullable<System.DateTime> _lastImageCheck;
        
    
        [DataMember]
        public string LastCheckInformation
        {
            get { return _lastCheckInformation; }
            set
            {
                if (_lastCheckInformation != value)
                {
                    PublishChanged("LastCheckInformation",_lastCheckInformation,value);
                    if (_lastCheckInformation != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("LastCheckInformation", _lastCheckInformation);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<string>(_lastCheckInformation);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("LastCheckInformation", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("LastCheckInformation", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("LastCheckInformation", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("LastCheckInformation", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("LastCheckInformation", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("LastCheckInformation", 0.0m);
                    }
                    _lastCheckInformation = value;
                    OnPropertyChanged("LastCheckInformation");
                }
            }
        }
        private string _lastCheckInformation;
        
    
        [DataMember]
        public Nullable<bool> HasRedactions
        {
            get { return _hasRedactions; }
            set
            {
                if (_hasRedactions != value)
                {
                    PublishChanged("HasRedactions",_hasRedactions,value);
                    if (_hasRedactions != null || typeof(Nullable<bool>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("HasRedactions", _hasRedactions);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<Nullable<bool>>(_hasRedactions);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("HasRedactions", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("HasRedactions", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("HasRedactions", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("HasRedactions", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("HasRedactions", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("HasRedactions", 0.0m);
                    }
                    _hasRedactions = value;
                    OnPropertyChanged("HasRedactions");
                }
            }
        }
        private Nullable<bool> _hasRedactions;
        
    
        [DataMember]
        public Nullable<int> ErrorCode
        {
            get { return _errorCode; }
            set
            {
                if (_errorCode != value)
                {
                    PublishChanged("ErrorCode",_errorCode,value);
                    if (_errorCode != null || typeof(Nullable<int>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ErrorCode", _errorCode);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<Nullable<int>>(_errorCode);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ErrorCode", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ErrorCode", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ErrorCode", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ErrorCode", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ErrorCode", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ErrorCode", 0.0m);
                    }
                    _errorCode = value;
                    OnPropertyChanged("ErrorCode");
                }
            }
        }
        private Nullable<int> _errorCode;
        
    
        [DataMember]
        public string ErrorInformation
        {
            get { return _errorInformation; }
            set
            {
                if (_errorInformation != value)
                {
                    PublishChanged("ErrorInformation",_errorInformation,value);
                    if (_errorInformation != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ErrorInformation", _errorInformation);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<string>(_errorInformation);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ErrorInformation", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ErrorInformation", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ErrorInformation", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ErrorInformation", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ErrorInformation", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ErrorInformation", 0.0m);
                    }
                    _errorInformation = value;
                    OnPropertyChanged("ErrorInformation");
                }
            }
        }
        private string _errorInformation;
        
    
        [DataMember]
        public string RedactKey
        {
            get { return _redactKey; }
            set
            {
                if (_redactKey != value)
                {
                    PublishChanged("RedactKey",_redactKey,value);
                    if (_redactKey != null || typeof(string) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("RedactKey", _redactKey);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<string>(_redactKey);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("RedactKey", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("RedactKey", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("RedactKey", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("RedactKey", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("RedactKey", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("RedactKey", 0.0m);
                    }
                    _redactKey = value;
                    OnPropertyChanged("RedactKey");
                }
            }
        }
        private string _redactKey;
        
    
        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId",_createByUserId,value);
                    ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }
        private long _createByUserId;
        
    
        [DataMember]
        public DateTime CreateDate
        {
            get  {  return _createDate == DateTime.MinValue ? DateTime.Now : _createDate ; }
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate",_createDate,value);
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
                    PublishChanged("ModifyByUserId",_modifyByUserId,value);
                    if (_modifyByUserId != null || typeof(Nullable<long>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<Nullable<long>>(_modifyByUserId);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0.0m);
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
            get { return _modifyDate == null ? System.DateTime.Now : _modifyDate; }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate",_modifyDate,value);
                    if (_modifyDate != null || typeof(Nullable<System.DateTime>) == typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    else
                    {
                        var declaredType = TypeExtensions.GetDeclaredType<Nullable<System.DateTime>>(_modifyDate);
                        if (declaredType == TypeExtensions.GetNullableDate())
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        else if (declaredType == TypeExtensions.GetNullableBool())
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        else if (declaredType == TypeExtensions.GetNullableInt())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        else if (declaredType == TypeExtensions.GetNullableLong())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0L);
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                            ChangeTracker.RecordOriginalValue("ModifyDate", (Int16)0);
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0.0m);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;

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
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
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
        public TrackableCollection<Document> Documents1
        {
            get
            {
                if (_documents1 == null)
                {
                    _documents1 = new TrackableCollection<Document>();
                    _documents1.CollectionChanged += FixupDocuments1;
                }
                return _documents1;
            }
            set
            {
                if (!ReferenceEquals(_documents1, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
    
                    if (_documents1 != null)
                    {
                        _documents1.CollectionChanged -= FixupDocuments1;
                    }
                    _documents1 = value;
                    if (_documents1 != null)
                    {
                        _documents1.CollectionChanged += FixupDocuments1;
                    }
                    OnNavigationPropertyChanged("Documents1");
                }
            }
        }
        private TrackableCollection<Document> _documents1;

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
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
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
                _propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    
        event System.ComponentModel.PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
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
        
        private event System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
        private FENRIZA.Domain.Core.Entities.ObjectChangeTracker _changeTracker;
    
        [DataMember]
        public FENRIZA.Domain.Core.Entities.ObjectChangeTracker ChangeTracker
        {
          get
          {
            if (_changeTracker == null)
            {
              _changeTracker = new FENRIZA.Domain.Core.Entities.ObjectChangeTracker();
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
        
        private void HandleObjectStateChanging(object sender, FENRIZA.Domain.Core.Entities.ObjectStateChangingEventArgs e)
        {
            if (e.NewState == FENRIZA.Domain.Core.Entities.ObjectState.Deleted)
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
            Documents.Clear();
            Documents1.Clear();
        }

        #endregion

        #region Association Fixup
    
        private void FixupDocuments(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Document item in e.NewItems)
                {
                    item.Redact = this;
    
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                         ChangeTracker.RecordAdditionToCollectionProperties("Documents", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (Document item in e.OldItems)
                {
                    if (ReferenceEquals(item.Redact, this))
                    {
                        item.Redact = null;
                    }
    
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Documents", item);
                    }
                }
            }
        }
    
        private void FixupDocuments1(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }
    
            if (e.NewItems != null)
            {
                foreach (Document item in e.NewItems)
                {
                    item.TransferFormRedact = this;
    
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                         ChangeTracker.RecordAdditionToCollectionProperties("Documents1", item);
                    }
                }
            }
            if (e.OldItems != null)
            {
                foreach (Document item in e.OldItems)
                {
                    if (ReferenceEquals(item.TransferFormRedact, this))
                    {
                        item.TransferFormRedact = null;
                    }
    
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("Documents1", item);
                    }
                }
            }
        }

        #endregion

    }
}

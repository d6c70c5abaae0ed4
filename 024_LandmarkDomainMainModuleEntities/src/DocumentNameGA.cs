using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference=true)]
    [KnownType(typeof(DocumentGA))]
    [GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class DocumentNameGA: Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentNameGA
    {
        public void UpdateNameFields()
        {
            this.CompressedName = DocumentName.CompressName(this.FullName);
            this.FirstName = DocumentName.GetFirstName(this.FullName);
            this.MiddleName = "";
            this.LastName = DocumentName.GetLastName(this.FullName);
            this.LastNameSoundex = DocumentName.SoundEx(this.LastName);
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
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }
        private long _id;
    
        [DataMember]
        public long DocumentId
        {
            get { return _documentId; }
            set
            {
                if (_documentId != value)
                {
                    PublishChanged("DocumentId", _documentId, value);
                    ChangeTracker.RecordOriginalValue("DocumentId", _documentId);
                    if (!IsDeserializing)
                    {
                        if (this.DocumentGA != null && this.DocumentGA.Id != value)
                        {
                            this.DocumentGA = null;
                        }
                    }
                    _documentId = value;
                    OnPropertyChanged("DocumentId");
                }
            }
        }
        private long _documentId;
    
        [DataMember]
        public string LastName
        {
            get { return _lastName; }
            set
            {
                if (_lastName != value)
                {
                    PublishChanged("LastName", _lastName, value);
                    ChangeTracker.RecordOriginalValue("LastName", _lastName);
                    _lastName = value;
                    OnPropertyChanged("LastName");
                }
            }
        }
        private string _lastName;
    
        [DataMember]
        public string FirstName
        {
            get { return _firstName; }
            set
            {
                if (_firstName != value)
                {
                    PublishChanged("FirstName", _firstName, value);
                    ChangeTracker.RecordOriginalValue("FirstName", _firstName);
                    _firstName = value;
                    OnPropertyChanged("FirstName");
                }
            }
        }
        private string _firstName;
    
        [DataMember]
        public string MiddleName
        {
            get { return _middleName; }
            set
            {
                if (_middleName != value)
                {
                    PublishChanged("MiddleName", _middleName, value);
                    ChangeTracker.RecordOriginalValue("MiddleName", _middleName);
                    _middleName = value;
                    OnPropertyChanged("MiddleName");
                }
            }
        }
        private string _middleName;
    
        [DataMember]
        public string PrefixName
        {
            get { return _prefixName; }
            set
            {
                if (_prefixName != value)
                {
                    PublishChanged("PrefixName", _prefixName, value);
                    ChangeTracker.RecordOriginalValue("PrefixName", _prefixName);
                    _prefixName = value;
                    OnPropertyChanged("PrefixName");
                }
            }
        }
        private string _prefixName;
    
        [DataMember]
        public string SuffixName
        {
            get { return _suffixName; }
            set
            {
                if (_suffixName != value)
                {
                    PublishChanged("SuffixName", _suffixName, value);
                    ChangeTracker.RecordOriginalValue("SuffixName", _suffixName);
                    _suffixName = value;
                    OnPropertyChanged("SuffixName");
                }
            }
        }
        private string _suffixName;
    
        [DataMember]
        public string FullName
        {
            get { return _fullName; }
            set
            {
                if (_fullName != value)
                {
                    PublishChanged("FullName", _fullName, value);
                    ChangeTracker.RecordOriginalValue("FullName", _fullName);
                    _fullName = value;
                    OnPropertyChanged("FullName");
                }
            }
        }
        private string _fullName;
    
        [DataMember]
        public Nullable<int> NameSequence
        {
            get { return _nameSequence; }
            set
            {
                if (_nameSequence != value)
                {
                    PublishChanged("NameSequence", _nameSequence, value);
                    RecordOriginalNullableValue("NameSequence", _nameSequence);
                    _nameSequence = value;
                    OnPropertyChanged("NameSequence");
                }
            }
        }
        private Nullable<int> _nameSequence;
    
        [DataMember]
        public Nullable<int> NameType
        {
            get { return _nameType; }
            set
            {
                if (_nameType != value)
                {
                    PublishChanged("NameType", _nameType, value);
                    RecordOriginalNullableValue("NameType", _nameType);
                    _nameType = value;
                    OnPropertyChanged("NameType");
                }
            }
        }
        private Nullable<int> _nameType;
    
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
        public DateTime CreateDate
        {
            get {
                return (_createDate == DateTime.MinValue) ? DateTime.Now : _createDate;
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
                    RecordOriginalNullableValue("ModifyByUserId", _modifyByUserId);
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }
        private Nullable<long> _modifyByUserId;
    
        [DataMember]
        public Nullable<DateTime> ModifyDate
        {
            get {
                return (_modifyDate == null) ? DateTime.Now : _modifyDate;
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    RecordOriginalNullableValue("ModifyDate", _modifyDate);
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<DateTime> _modifyDate;
    
        [DataMember]
        public bool DeletedAfterVerify
        {
            get { return _deletedAfterVerify; }
            set
            {
                if (_deletedAfterVerify != value)
                {
                    PublishChanged("DeletedAfterVerify", _deletedAfterVerify, value);
                    ChangeTracker.RecordOriginalValue("DeletedAfterVerify", _deletedAfterVerify);
                    _deletedAfterVerify = value;
                    OnPropertyChanged("DeletedAfterVerify");
                }
            }
        }
        private bool _deletedAfterVerify;
    
        [DataMember]
        public bool AddedAfterVerify
        {
            get { return _addedAfterVerify; }
            set
            {
                if (_addedAfterVerify != value)
                {
                    PublishChanged("AddedAfterVerify", _addedAfterVerify, value);
                    ChangeTracker.RecordOriginalValue("AddedAfterVerify", _addedAfterVerify);
                    _addedAfterVerify = value;
                    OnPropertyChanged("AddedAfterVerify");
                }
            }
        }
        private bool _addedAfterVerify;
    
        [DataMember]
        public Nullable<long> VerifiedByUserId
        {
            get { return _verifiedByUserId; }
            set
            {
                if (_verifiedByUserId != value)
                {
                    PublishChanged("VerifiedByUserId", _verifiedByUserId, value);
                    RecordOriginalNullableValue("VerifiedByUserId", _verifiedByUserId);
                    _verifiedByUserId = value;
                    OnPropertyChanged("VerifiedByUserId");
                }
            }
        }
        private Nullable<long> _verifiedByUserId;
    
        [DataMember]
        public Nullable<DateTime> VerifiedDate
        {
            get { return _verifiedDate; }
            set
            {
                if (_verifiedDate != value)
                {
                    PublishChanged("VerifiedDate", _verifiedDate, value);
                    RecordOriginalNullableValue("VerifiedDate", _verifiedDate);
                    _verifiedDate = value;
                    OnPropertyChanged("VerifiedDate");
                }
            }
        }
        private Nullable<DateTime> _verifiedDate;
    
        [DataMember]
        public string IndexName
        {
            get { return _indexName; }
            set
            {
                if (_indexName != value)
                {
                    PublishChanged("IndexName", _indexName, value);
                    ChangeTracker.RecordOriginalValue("IndexName", _indexName);
                    _indexName = value;
                    OnPropertyChanged("IndexName");
                }
            }
        }
        private string _indexName;
    
        [DataMember]
        public string VerifyName
        {
            get { return _verifyName; }
            set
            {
                if (_verifyName != value)
                {
                    PublishChanged("VerifyName", _verifyName, value);
                    ChangeTracker.RecordOriginalValue("VerifyName", _verifyName);
                    _verifyName = value;
                    OnPropertyChanged("VerifyName");
                }
            }
        }
        private string _verifyName;
    
        [DataMember]
        public string VerifierResult
        {
            get { return _verifierResult; }
            set
            {
                if (_verifierResult != value)
                {
                    PublishChanged("VerifierResult", _verifierResult, value);
                    ChangeTracker.RecordOriginalValue("VerifierResult", _verifierResult);
                    _verifierResult = value;
                    OnPropertyChanged("VerifierResult");
                }
            }
        }
        private string _verifierResult;
    
        [DataMember]
        public string CompressedName
        {
            get { return _compressedName; }
            set
            {
                if (_compressedName != value)
                {
                    PublishChanged("CompressedName", _compressedName, value);
                    ChangeTracker.RecordOriginalValue("CompressedName", _compressedName);
                    _compressedName = value;
                    OnPropertyChanged("CompressedName");
                }
            }
        }
        private string _compressedName;
    
        [DataMember]
        public string LastNameSoundex
        {
            get { return _lastNameSoundex; }
            set
            {
                if (_lastNameSoundex != value)
                {
                    PublishChanged("LastNameSoundex", _lastNameSoundex, value);
                    ChangeTracker.RecordOriginalValue("LastNameSoundex", _lastNameSoundex);
                    _lastNameSoundex = value;
                    OnPropertyChanged("LastNameSoundex");
                }
            }
        }
        private string _lastNameSoundex;
    
        [DataMember]
        public Nullable<long> GADocumentId
        {
            get { return _gADocumentId; }
            set
            {
                if (_gADocumentId != value)
                {
                    PublishChanged("GADocumentId", _gADocumentId, value);
                    RecordOriginalNullableValue("GADocumentId", _gADocumentId);
                    _gADocumentId = value;
                    OnPropertyChanged("GADocumentId");
                }
            }
        }
        private Nullable<long> _gADocumentId;

        private void RecordOriginalNullableValue<T>(string propertyName, Nullable<T> originalValue) where T : struct
        {
            if (originalValue.HasValue)
            {
                ChangeTracker.RecordOriginalValue(propertyName, originalValue);
                return;
            }
            Type declaredType = TypeExtensions.GetDeclaredType<Nullable<T>>(originalValue);
            if (declaredType == TypeExtensions.GetNullableDate())
            {
                ChangeTracker.RecordOriginalValue(propertyName, DateTime.MinValue);
            }
            else if (declaredType == TypeExtensions.GetNullableBool())
            {
                ChangeTracker.RecordOriginalValue(propertyName, false);
            }
            else if (declaredType == TypeExtensions.GetNullableInt())
            {
                ChangeTracker.RecordOriginalValue(propertyName, 0);
            }
            else if (declaredType == TypeExtensions.GetNullableLong())
            {
                ChangeTracker.RecordOriginalValue(propertyName, 0L);
            }
            else if (declaredType == TypeExtensions.GetNullableInt16())
            {
                ChangeTracker.RecordOriginalValue(propertyName, (short)0);
            }
            else if (declaredType == TypeExtensions.GetNullableDecimal())
            {
                ChangeTracker.RecordOriginalValue(propertyName, decimal.Zero);
            }
        }

        #endregion

        #region Navigation Properties
    
        [DataMember]
        public DocumentGA DocumentGA
        {
            get { return _documentGA; }
            set
            {
                
                if (!ReferenceEquals(_documentGA, value))
                {
                    var previousValue = _documentGA;
                    _documentGA = value;
                    FixupDocumentGA(previousValue);
                    OnNavigationPropertyChanged("DocumentGA");
                }
            }
        }
        private DocumentGA _documentGA;
    
        #endregion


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
    
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
        private event PropertyChangedEventHandler _propertyChanged;

        #region ChangeTracking
    
        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        protected virtual void ClearNavigationProperties()
        {
            DocumentGA = null;
        }

        #endregion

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
        private ObjectChangeTracker _changeTracker;

        #region Deserialization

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

        #endregion

        #region Association Fixup
    
        private void FixupDocumentGA(DocumentGA previousValue)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.DocumentNameGAs.Contains(this))
            {
                previousValue.DocumentNameGAs.Remove(this);
            }
    
            if (DocumentGA != null)
            {
                if (!DocumentGA.DocumentNameGAs.Contains(this))
                {
                    DocumentGA.DocumentNameGAs.Add(this);
                }
                if (DocumentId != DocumentGA.Id)
                {
                    DocumentId = DocumentGA.Id;
                }
            }
    
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DocumentGA")
                    && ChangeTracker.OriginalValues["DocumentGA"] == DocumentGA)
                {
                    ChangeTracker.OriginalValues.Remove("DocumentGA");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DocumentGA", previousValue);
                }
                if (DocumentGA != null && !DocumentGA.ChangeTracker.ChangeTrackingEnabled)
                {
                    DocumentGA.StartTracking();
                }
            }
        }

        #endregion

    }
}

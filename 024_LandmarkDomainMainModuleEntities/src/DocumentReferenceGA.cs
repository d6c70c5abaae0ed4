using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Landmark.Domain.MainModule.Entities.Business;
using FENRIZA.Domain.Core.Entities;
using System.Runtime.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference=true)]
    [KnownType(typeof(DocumentGA))]
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class DocumentReferenceGA : Publisher, FENRIZA.Domain.Core.Entities.IObjectWithChangeTracker, System.ComponentModel.INotifyPropertyChanged, IPublisher, IDocumentReferenceGA
    {
        #region Primitive Properties
	
        public string ParsedCFN
        {
            get    
            {
                var parsed = DisplayText.NullSafeTrim().Replace("-", "");
                if (parsed.StartsWith("*"))
                {
                    return ""; //If it's in the weird markup deal
                }
                if (parsed.Contains("/"))
                {
                    return ""; //not a cfn
                }
                return parsed;
            }
        }

        public string ParsedBookPagePortion
        {
            get
            {
                var parsed = DisplayText.NullSafeTrim().Replace("-","");
                if (parsed.StartsWith("*"))
                {
                    return ""; //If it's in the weird markup deal
                }
                if (parsed.Contains("/"))
                {
                    return parsed; //not a cfn
                }
                return "";
            }
        }

        public string ParsedBookType
        {
            get
            {
                if (ParsedBookPagePortion.IsEmpty())
                {
                    return "";
                }
                var returnme = "";
                var booktriplet = ParsedBookPagePortion.Split('/')[0].NullSafeTrim();
                if (booktriplet.Contains(' '))
                {
                    returnme = booktriplet.Split(' ')[0].NullSafeTrim();
                }
                return returnme;
            }
        }

        public string ParsedBookNumber
        {
            get
            {
                if (ParsedBookPagePortion.IsEmpty())
                {
                    return "";
                }
                var returnme = "";
                var booktriplet = ParsedBookPagePortion.Split('/')[0].NullSafeTrim();
                if (booktriplet.Contains(' '))
                {
                    returnme = booktriplet.Split(' ')[1].NullSafeTrim();
                }
                return returnme;
            }
        }

        public string ParsedPageNumber
        {
            get
            {
                if (ParsedBookPagePortion.IsEmpty())
                {
                    return "";
                }
                return ParsedBookPagePortion.Split('/')[1].NullSafeTrim();
            }
        }

        public bool IsComment
        {
            get { return DisplayText.NullSafeTrim().StartsWith("-"); }
        }

        public bool HasParsedBookPageInfo
        {
            get
            {
                if (ParsedBookType.IsEmpty())
                {
                    return false;
                }
                if (ParsedBookNumber.IsEmpty())
                {
                    return false;
                }
                if (ParsedPageNumber.IsEmpty())
                {
                    return false;
                }
                return true;
            }
        }

        public IndexDocLinkField GetParsedIndexDocLinkField()
        {
            return new IndexDocLinkField()
                       {
                           CFNKeyPunch = ParsedCFN,
                           BookTypeKeyPunch = ParsedBookType,
                           BookKeyPunch = ParsedBookNumber,
                           PageKeyPunch = ParsedPageNumber,
                       };
        }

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
        public Nullable<long> DocumentId
        {
            get { return _documentId; }
            set
            {
                if (_documentId != value)
                {
                    PublishChanged("DocumentId", _documentId, value);
                    if (!_documentId.HasValue && typeof(Nullable<long>) != typeof(string))
                    {
                        var declaredType = _documentId.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentId", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentId", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentId", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentId", 0l);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentId", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentId", 0.0m);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("DocumentId", _documentId);
                    }
                    if (!IsDeserializing)
                    {
                        if (DocumentGA != null && DocumentGA.Id != value)
                        {
                            DocumentGA = null;
                        }
                    }
                    _documentId = value;
                    OnPropertyChanged("DocumentId");
                }
            }
        }
        private Nullable<long> _documentId;
    
        [DataMember]
        public Nullable<long> DocumentRefId
        {
            get { return _documentRefId; }
            set
            {
                if (_documentRefId != value)
                {
                    PublishChanged("DocumentRefId", _documentRefId, value);
                    if (!_documentRefId.HasValue && typeof(Nullable<long>) != typeof(string))
                    {
                        var declaredType = _documentRefId.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentRefId", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentRefId", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentRefId", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentRefId", 0l);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentRefId", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DocumentRefId", 0.0m);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("DocumentRefId", _documentRefId);
                    }
                    _documentRefId = value;
                    OnPropertyChanged("DocumentRefId");
                }
            }
        }
        private Nullable<long> _documentRefId;
    
        [DataMember]
        public string DisplayText
        {
            get { return _displayText; }
            set
            {
                if (_displayText != value)
                {
                    PublishChanged("DisplayText", _displayText, value);
                    if (_displayText == null && typeof(string) != typeof(string))
                    {
                        var declaredType = _displayText.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("DisplayText", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("DisplayText", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("DisplayText", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("DisplayText", 0l);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("DisplayText", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("DisplayText", 0.0m);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("DisplayText", _displayText);
                    }
                    _displayText = value;
                    OnPropertyChanged("DisplayText");
                }
            }
        }
        private string _displayText;
    
        [DataMember]
        public string CFNKeyPunch
        {
            get { return _cFNKeyPunch; }
            set
            {
                if (_cFNKeyPunch != value)
                {
                    PublishChanged("CFNKeyPunch", _cFNKeyPunch, value);
                    if (_cFNKeyPunch == null && typeof(string) != typeof(string))
                    {
                        var declaredType = _cFNKeyPunch.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("CFNKeyPunch", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("CFNKeyPunch", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("CFNKeyPunch", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("CFNKeyPunch", 0l);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("CFNKeyPunch", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("CFNKeyPunch", 0.0m);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("CFNKeyPunch", _cFNKeyPunch);
                    }
                    _cFNKeyPunch = value;
                    OnPropertyChanged("CFNKeyPunch");
                }
            }
        }
        private string _cFNKeyPunch;
    
        [DataMember]
        public string BookKeyPunch
        {
            get { return _bookKeyPunch; }
            set
            {
                if (_bookKeyPunch != value)
                {
                    PublishChanged("BookKeyPunch", _bookKeyPunch, value);
                    if (_bookKeyPunch == null && typeof(string) != typeof(string))
                    {
                        var declaredType = _bookKeyPunch.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("BookKeyPunch", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("BookKeyPunch", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("BookKeyPunch", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("BookKeyPunch", 0l);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("BookKeyPunch", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("BookKeyPunch", 0.0m);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("BookKeyPunch", _bookKeyPunch);
                    }
                    _bookKeyPunch = value;
                    OnPropertyChanged("BookKeyPunch");
                }
            }
        }
        private string _bookKeyPunch;
    
        [DataMember]
        public string PageKeyPunch
        {
            get { return _pageKeyPunch; }
            set
            {
                if (_pageKeyPunch != value)
                {
                    PublishChanged("PageKeyPunch", _pageKeyPunch, value);
                    if (_pageKeyPunch == null && typeof(string) != typeof(string))
                    {
                        var declaredType = _pageKeyPunch.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("PageKeyPunch", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("PageKeyPunch", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("PageKeyPunch", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("PageKeyPunch", 0l);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("PageKeyPunch", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("PageKeyPunch", 0.0m);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("PageKeyPunch", _pageKeyPunch);
                    }
                    _pageKeyPunch = value;
                    OnPropertyChanged("PageKeyPunch");
                }
            }
        }
        private string _pageKeyPunch;
    
        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    if (_createByUserId == null && typeof(long) != typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("CreateByUserId", CreateByUserId);
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("CreateByUserId", CreateByUserId);
                    }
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
                if (_createDate != DateTime.MinValue)
                {
                    return _createDate;
                }

                return DateTime.Now;
            }
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    if (_createDate == null && typeof(System.DateTime) != typeof(string))
                    {
                        ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    }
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
                    if (!_modifyByUserId.HasValue && typeof(Nullable<long>) != typeof(string))
                    {
                        var declaredType = _modifyByUserId.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0l);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyByUserId", 0.0m);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("ModifyByUserId", _modifyByUserId);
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
                {
                    return DateTime.Now;
                }
                return _modifyDate;
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    if (!_modifyDate.HasValue && typeof(Nullable<System.DateTime>) != typeof(string))
                    {
                        var declaredType = _modifyDate.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0l);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ModifyDate", 0.0m);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("ModifyDate", _modifyDate);
                    }
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }
        private Nullable<System.DateTime> _modifyDate;
    
        [DataMember]
        public Nullable<long> GADocumentId
        {
            get { return _gADocumentId; }
            set
            {
                if (_gADocumentId != value)
                {
                    PublishChanged("GADocumentId", _gADocumentId, value);
                    if (_gADocumentId == null && typeof(Nullable<long>) != typeof(string))
                    {
                        var declaredType = _gADocumentId.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("GADocumentId", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("GADocumentId", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("GADocumentId", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("GADocumentId", 0l);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("GADocumentId", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("GADocumentId", 0.0m);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("GADocumentId", _gADocumentId);
                    }
                    _gADocumentId = value;
                    OnPropertyChanged("GADocumentId");
                }
            }
        }
        private Nullable<long> _gADocumentId;
    
        [DataMember]
        public Nullable<int> ReferenceSequence
        {
            get { return _referenceSequence; }
            set
            {
                if (_referenceSequence != value)
                {
                    PublishChanged("ReferenceSequence", _referenceSequence, value);
                    if (!_referenceSequence.HasValue && typeof(Nullable<int>) != typeof(string))
                    {
                        var declaredType = _referenceSequence.GetDeclaredType();
                        if (declaredType == TypeExtensions.GetNullableDate())
                        {
                            ChangeTracker.RecordOriginalValue("ReferenceSequence", DateTime.MinValue);
                        }
                        else if (declaredType == TypeExtensions.GetNullableBool())
                        {
                            ChangeTracker.RecordOriginalValue("ReferenceSequence", false);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt())
                        {
                            ChangeTracker.RecordOriginalValue("ReferenceSequence", 0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableLong())
                        {
                            ChangeTracker.RecordOriginalValue("ReferenceSequence", 0l);
                        }
                        else if (declaredType == TypeExtensions.GetNullableInt16())
                        {
                            ChangeTracker.RecordOriginalValue("ReferenceSequence", (short)0);
                        }
                        else if (declaredType == TypeExtensions.GetNullableDecimal())
                        {
                            ChangeTracker.RecordOriginalValue("ReferenceSequence", 0.0m);
                        }
                    }
                    else
                    {
                        ChangeTracker.RecordOriginalValue("ReferenceSequence", _referenceSequence);
                    }
                    _referenceSequence = value;
                    OnPropertyChanged("ReferenceSequence");
                }
            }
        }
        private Nullable<int> _referenceSequence;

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

        #region Change Tracking
    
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
        #endregion
        #region  Deserialization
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
    
        protected virtual void ClearNavigationProperties()
        {
            this.DocumentGA = null;
        }
    
        private void FixupDocumentGA(DocumentGA previousValue, bool skipKeys = false)
        {
            if (this.IsDeserializing)
            {
                return;
            }
            if (previousValue != null && previousValue.DocumentReferenceGAs.Contains(this))
            {
                previousValue.DocumentReferenceGAs.Remove(this);
            }
    
            if (DocumentGA != null)
            { 
                if (!DocumentGA.DocumentReferenceGAs.Contains(this))
                {
                    DocumentGA.DocumentReferenceGAs.Add(this);
                }
                DocumentId = DocumentGA.Id;
            }
            else if (!skipKeys)
            {
                DocumentId = null;
            }
            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DocumentGA") && ChangeTracker.OriginalValues["DocumentGA"] == DocumentGA)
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

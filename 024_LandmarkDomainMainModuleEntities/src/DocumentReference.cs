using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using Landmark.Domain.MainModule.Entities.Business;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(Document))]
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    [ExcludeFromCodeCoverage]
    public class DocumentReference : Publisher, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IDocumentReference
    {
        public override string ToString()
        {
            return DisplayText;
        }

        #region passthrough properties

        public string DocumentTypeReferenced { get; set; }

        public string RefCFN { get; set; }

        public int GroupSequence { get; set; }

        #endregion


        /// <summary>
        /// The CFN part of the DisplayText, with any - removed.
        ///  <para> Returns an empty string if DisplayText starts with a * or contains a /</para>
        /// </summary>
        public string ParsedCFN
        {
            get
            {
                string displayText = this.DisplayText.NullSafeTrim().Replace("-", "");

                if (displayText.StartsWith("*")) return "";

                if (displayText.Contains("/")) return "";

                if (displayText.Contains(' '))
                {
                    long tempLong =0;

                    Int64.TryParse(displayText.Split(' ')[0].NullSafeTrim(), out tempLong);
                    if (tempLong > 0) displayText = displayText.Split(' ')[0].NullSafeTrim();
                    else displayText = displayText.Split(' ')[1].NullSafeTrim();

                    return displayText;
                }
                else
                    return displayText;
            }
        }

        /// <summary>
        /// The DisplayText, with any - removed, when it contains a Book and Page separated by a /.
        ///  <para> Returns an empty string if DisplayText starts with a * or contains no /</para>
        /// </summary>
        public string ParsedBookPagePortion
        {
            get
            {
                string displayText = this.DisplayText.NullSafeTrim().Replace("-", "");

                if (displayText.StartsWith("*"))
                    return "";

                if (displayText.Contains("/"))
                    return displayText;
                else
                    return "";
            }
        }

        public string ParsedBookType
        {
            get
            {
                if (this.ParsedBookPagePortion.IsEmpty())
                {
                    string displayText = this.DisplayText.NullSafeTrim().Replace("-", "");
                    if (displayText.Contains(' '))
                    {

                        long tempLong = 0;                        
                        Int64.TryParse(displayText.Split(' ')[0].NullSafeTrim(), out tempLong);
                        if (tempLong > 0) return "";
                        else return displayText.Split(' ')[0].NullSafeTrim();


                    }
                    else return "";
                }
                else
                {
                    string x = "";
                    string displayText = this.ParsedBookPagePortion.Split('/')[0].NullSafeTrim();
                    if (displayText.Contains(' '))
                    {
                        x = displayText.Split(' ')[0].NullSafeTrim();
                    }
                    return x;
                }

            }
        }

        public string ParsedBookNumber
        {
            get
            {
                if (this.ParsedBookPagePortion.IsEmpty())
                    return "";

                string x = "";
                string displayText = this.ParsedBookPagePortion.Split('/')[0].NullSafeTrim();
                if (displayText.Contains(' '))
                {
                    x = displayText.Split(' ')[1].NullSafeTrim();
                }
                else
                {
                    x = this.ParsedBookPagePortion.Split('/')[0].NullSafeTrim();
                }
                return x;
            }
        }


        public string ParsedPageNumber
        {
            get
            {
                if (this.ParsedBookPagePortion.IsEmpty())
                    return "";

                string displayText = this.ParsedBookPagePortion.Split('/')[1].NullSafeTrim();
                if (displayText.Contains(' '))
                    displayText = displayText.Split(' ')[0].NullSafeTrim();

                return displayText;
            }
        }

        public string ParsedComment
        {
            get
            {
                if (this.ParsedBookPagePortion.IsEmpty())
                {
                    string displayText = this.DisplayText.NullSafeTrim().Replace("-", "");
                    if (displayText.Contains(' '))
                    {

                        long tempLong = 0;
                        Int64.TryParse(displayText.Split(' ')[0].NullSafeTrim(), out tempLong);
                        if (tempLong > 0)
                        {
                            displayText = displayText.Substring(displayText.IndexOf(' ')).NullSafeTrim();
                            return displayText;
                        }
                        else
                        {
                            tempLong = 0;
                            Int64.TryParse(displayText.Split(' ')[1].NullSafeTrim(), out tempLong);
                            if (tempLong > 0)
                            {
                                var words = displayText.Split(' ');
                                displayText = "";
                                for (int i = 2; i < words.Length; i++)
                                {
                                    displayText += words[i] + " ";
                                }
                            }
                            return displayText.NullSafeTrim();
                        }
                    }
                    else return "";


                }
                else
                {
                    string x = this.ParsedBookPagePortion.Split('/')[1].NullSafeTrim();
                    if (x.Contains(' '))
                    {
                        x = x.Substring(x.IndexOf(' ')).NullSafeTrim();
                        return x;
                    }
                    return "";
                }
            }
        }

        public bool IsComment
        {
            get { return this.DisplayText.NullSafeTrim().StartsWith("-"); }
        }

        public bool HasParsedBookPageInfo { get { return (!this.ParsedBookType.IsEmpty()) && ((!this.ParsedBookNumber.IsEmpty() && !this.ParsedPageNumber.IsEmpty()) || (!this.ParsedCFN.IsEmpty())); } }


        public IndexDocLinkField GetParsedIndexDocLinkField()
        {
            return new IndexDocLinkField()
            {
                GroupNumber = this.GroupNumber.GetValueOrDefault(),
                CFNKeyPunch = this.ParsedCFN,
                BookTypeKeyPunch = this.ParsedBookType,
                BookKeyPunch = this.ParsedBookNumber,
                PageKeyPunch = this.ParsedPageNumber
            };

        }


        public static void Test()
        {
            DocumentReference dr = new DocumentReference();
            string s = "";
            dr.DisplayText = "-123/456";

            s = dr.ParsedBookType;
            s = dr.ParsedBookNumber;
            s = dr.ParsedPageNumber;
            s = dr.ParsedComment;
            s = dr.ParsedCFN;


            dr.DisplayText = "-Deed 123/456";

            s = dr.ParsedBookType;
            s = dr.ParsedBookNumber;
            s = dr.ParsedPageNumber;
            s = dr.ParsedComment;
            s = dr.ParsedCFN;

            dr.DisplayText = "-Deed 123456";

            s = dr.ParsedBookType;
            s = dr.ParsedBookNumber;
            s = dr.ParsedPageNumber;
            s = dr.ParsedComment;
            s = dr.ParsedCFN;

            dr.DisplayText = "-123456";

            s = dr.ParsedBookType;
            s = dr.ParsedBookNumber;
            s = dr.ParsedPageNumber;
            s = dr.ParsedComment;
            s = dr.ParsedCFN;


            dr.DisplayText = "-123/456 my comment is here";

            s = dr.ParsedBookType;
            s = dr.ParsedBookNumber;
            s = dr.ParsedPageNumber;
            s = dr.ParsedComment;
            s = dr.ParsedCFN;

            dr.DisplayText = "-Deed 123/456 my comment is here";

            s = dr.ParsedBookType;
            s = dr.ParsedBookNumber;
            s = dr.ParsedPageNumber;
            s = dr.ParsedComment;
            s = dr.ParsedCFN;

            dr.DisplayText = "-Deed 123456 my comment is here";

            s = dr.ParsedBookType;
            s = dr.ParsedBookNumber;
            s = dr.ParsedPageNumber;
            s = dr.ParsedComment;
            s = dr.ParsedCFN;


            dr.DisplayText = "-123456 my comment is here";

            s = dr.ParsedBookType;
            s = dr.ParsedBookNumber;
            s = dr.ParsedPageNumber;
            s = dr.ParsedComment;
            s = dr.ParsedCFN;

        }

        #region Primitive Properties

        private long _id;
        private Nullable<long> _documentId;
        private Nullable<long> _documentRefId;
        private string _displayText;
        private long _createByUserId;
        private DateTime _createDate;
        private Nullable<long> _modifyByUserId;
        private Nullable<DateTime> _modifyDate;
        private string _cFNKeyPunch;
        private string _bookKeyPunch;
        private string _pageKeyPunch;
        private Nullable<int> _referenceSequence;
        private Nullable<bool> _deletedAfterVerify;
        private Nullable<bool> _addedAfterVerify;
        private Nullable<long> _verifiedByUserId;
        private Nullable<DateTime> _verifiedDate;
        private string _indexDisplayText;
        private Nullable<long> _indexDocumentRefId;
        private string _verifyDisplayText;
        private Nullable<long> _verifyDocumentRefId;
        private string _verifierResult;
        private Nullable<int> _groupNumber;
        private Nullable<bool> _confidential;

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
                    if (!IsDeserializing && this.Document != null && this.Document.Id != value)
                    {
                        this.Document = null;
                    }
                    _documentId = value;
                    OnPropertyChanged("DocumentId");
                }
            }
        }

        [DataMember]
        public Nullable<long> DocumentRefId
        {
            get { return _documentRefId; }
            set
            {
                if (_documentRefId != value)
                {
                    PublishChanged("DocumentRefId", _documentRefId, value);
                    RecordOriginalPropertyValue("DocumentRefId", _documentRefId);
                    if (!IsDeserializing && DocumentLink != null && DocumentLink.Id != value)
                    {
                        DocumentLink = null;
                    }
                    _documentRefId = value;
                    OnPropertyChanged("DocumentRefId");
                }
            }
        }

        [DataMember]
        public string DisplayText
        {
            get { return _displayText; }
            set
            {
                if (_displayText != value)
                {
                    PublishChanged("DisplayText", _displayText, value);
                    ChangeTracker.RecordOriginalValue("DisplayText", _displayText);
                    _displayText = value;
                    OnPropertyChanged("DisplayText");
                }
            }
        }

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

        [DataMember]
        public DateTime CreateDate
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

        [DataMember]
        public Nullable<DateTime> ModifyDate
        {
            get
            {
                if (!_modifyDate.HasValue)
                    return DateTime.Now;
                return _modifyDate;
            }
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

        [DataMember]
        public string CFNKeyPunch
        {
            get { return _cFNKeyPunch; }
            set
            {
                if (_cFNKeyPunch != value)
                {
                    PublishChanged("CFNKeyPunch", _cFNKeyPunch, value);
                    ChangeTracker.RecordOriginalValue("CFNKeyPunch", _cFNKeyPunch);
                    _cFNKeyPunch = value;
                    OnPropertyChanged("CFNKeyPunch");
                }
            }
        }

        [DataMember]
        public string BookKeyPunch
        {
            get { return _bookKeyPunch; }
            set
            {
                if (_bookKeyPunch != value)
                {
                    PublishChanged("BookKeyPunch", _bookKeyPunch, value);
                    ChangeTracker.RecordOriginalValue("BookKeyPunch", _bookKeyPunch);
                    _bookKeyPunch = value;
                    OnPropertyChanged("BookKeyPunch");
                }
            }
        }

        [DataMember]
        public string PageKeyPunch
        {
            get { return _pageKeyPunch; }
            set
            {
                if (_pageKeyPunch != value)
                {
                    PublishChanged("PageKeyPunch", _pageKeyPunch, value);
                    ChangeTracker.RecordOriginalValue("PageKeyPunch", _pageKeyPunch);
                    _pageKeyPunch = value;
                    OnPropertyChanged("PageKeyPunch");
                }
            }
        }

        [DataMember]
        public Nullable<int> ReferenceSequence
        {
            get { return _referenceSequence; }
            set
            {
                if (_referenceSequence != value)
                {
                    PublishChanged("ReferenceSequence", _referenceSequence, value);
                    RecordOriginalPropertyValue("ReferenceSequence", _referenceSequence);
                    _referenceSequence = value;
                    OnPropertyChanged("ReferenceSequence");
                }
            }
        }

        [DataMember]
        public Nullable<bool> DeletedAfterVerify
        {
            get { return _deletedAfterVerify; }
            set
            {
                if (_deletedAfterVerify != value)
                {
                    PublishChanged("DeletedAfterVerify", _deletedAfterVerify, value);
                    RecordOriginalPropertyValue("DeletedAfterVerify", _deletedAfterVerify);
                    _deletedAfterVerify = value;
                    OnPropertyChanged("DeletedAfterVerify");
                }
            }
        }

        [DataMember]
        public Nullable<bool> AddedAfterVerify
        {
            get { return _addedAfterVerify; }
            set
            {
                if (_addedAfterVerify != value)
                {
                    PublishChanged("AddedAfterVerify", _addedAfterVerify, value);
                    RecordOriginalPropertyValue("AddedAfterVerify", _addedAfterVerify);
                    _addedAfterVerify = value;
                    OnPropertyChanged("AddedAfterVerify");
                }
            }
        }

        [DataMember]
        public Nullable<long> VerifiedByUserId
        {
            get { return _verifiedByUserId; }
            set
            {
                if (_verifiedByUserId != value)
                {
                    PublishChanged("VerifiedByUserId", _verifiedByUserId, value);
                    RecordOriginalPropertyValue("VerifiedByUserId", _verifiedByUserId);
                    _verifiedByUserId = value;
                    OnPropertyChanged("VerifiedByUserId");
                }
            }
        }

        [DataMember]
        public Nullable<DateTime> VerifiedDate
        {
            get { return _verifiedDate; }
            set
            {
                if (_verifiedDate != value)
                {
                    PublishChanged("VerifiedDate", _verifiedDate, value);
                    RecordOriginalPropertyValue("VerifiedDate", _verifiedDate);
                    _verifiedDate = value;
                    OnPropertyChanged("VerifiedDate");
                }
            }
        }

        [DataMember]
        public string IndexDisplayText
        {
            get { return _indexDisplayText; }
            set
            {
                if (_indexDisplayText != value)
                {
                    PublishChanged("IndexDisplayText", _indexDisplayText, value);
                    ChangeTracker.RecordOriginalValue("IndexDisplayText", _indexDisplayText);
                    _indexDisplayText = value;
                    OnPropertyChanged("IndexDisplayText");
                }
            }
        }

        [DataMember]
        public Nullable<long> IndexDocumentRefId
        {
            get { return _indexDocumentRefId; }
            set
            {
                if (_indexDocumentRefId != value)
                {
                    PublishChanged("IndexDocumentRefId", _indexDocumentRefId, value);
                    RecordOriginalPropertyValue("IndexDocumentRefId", _indexDocumentRefId);
                    _indexDocumentRefId = value;
                    OnPropertyChanged("IndexDocumentRefId");
                }
            }
        }

        [DataMember]
        public string VerifyDisplayText
        {
            get { return _verifyDisplayText; }
            set
            {
                if (_verifyDisplayText != value)
                {
                    PublishChanged("VerifyDisplayText", _verifyDisplayText, value);
                    ChangeTracker.RecordOriginalValue("VerifyDisplayText", _verifyDisplayText);
                    _verifyDisplayText = value;
                    OnPropertyChanged("VerifyDisplayText");
                }
            }
        }

        [DataMember]
        public Nullable<long> VerifyDocumentRefId
        {
            get { return _verifyDocumentRefId; }
            set
            {
                if (_verifyDocumentRefId != value)
                {
                    PublishChanged("VerifyDocumentRefId", _verifyDocumentRefId, value);
                    RecordOriginalPropertyValue("VerifyDocumentRefId", _verifyDocumentRefId);
                    _verifyDocumentRefId = value;
                    OnPropertyChanged("VerifyDocumentRefId");
                }
            }
        }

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

        [DataMember]
        public Nullable<int> GroupNumber
        {
            get { return _groupNumber; }
            set
            {
                if (_groupNumber != value)
                {
                    PublishChanged("GroupNumber", _groupNumber, value);
                    RecordOriginalPropertyValue("GroupNumber", _groupNumber);
                    _groupNumber = value;
                    OnPropertyChanged("GroupNumber");
                }
            }
        }

        [DataMember]
        public Nullable<bool> Confidential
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

        private void RecordOriginalPropertyValue<T>(string propertyName, T originalValue)
        {
            if (originalValue != null || typeof(T) == typeof(string))
            {
                ChangeTracker.RecordOriginalValue(propertyName, originalValue);
                return;
            }

            Type declaredType = TypeExtensions.GetDeclaredType<T>(originalValue);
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
                ChangeTracker.RecordOriginalValue(propertyName, 0m);
        }

        #endregion

        #region Navigation Properties

        private Document _document;
        private Document _documentLink;

        [DataMember]
        public Document Document
        {
            get { return _document; }
            set
            {
                if (!ReferenceEquals(_document, value))
                {
                    Document previousValue = _document;
                    _document = value;
                    FixupDocument(previousValue);
                    OnNavigationPropertyChanged("Document");
                }
            }
        }

        [DataMember]
        public Document DocumentLink
        {
            get { return _documentLink; }
            set
            {
                if (!ReferenceEquals(_documentLink, value))
                {
                    Document previousValue = _documentLink;
                    _documentLink = value;
                    FixupDocumentLink(previousValue);
                    OnNavigationPropertyChanged("DocumentLink");
                }
            }
        }

        #endregion

        #region ChangeTracking

        private ObjectChangeTracker _changeTracker;

        protected virtual void OnPropertyChanged(string propertyName)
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

        protected virtual void OnNavigationPropertyChanged(string propertyName)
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
            this.Document = null;
            DocumentLink = null;
        }

        #endregion

        #region Association Fixup

        private void FixupDocument(Document previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (previousValue != null && previousValue.DocumentReferences.Contains(this))
            {
                previousValue.DocumentReferences.Remove(this);
            }

            if (this.Document != null)
            {
                if (!this.Document.DocumentReferences.Contains(this))
                {
                    this.Document.DocumentReferences.Add(this);
                }

                DocumentId = this.Document.Id;
            }
            else if (!skipKeys)
            {
                DocumentId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("Document")
                    && (ChangeTracker.OriginalValues["Document"] == this.Document))
                {
                    ChangeTracker.OriginalValues.Remove("Document");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("Document", previousValue);
                }
                if (this.Document != null && !this.Document.ChangeTracker.ChangeTrackingEnabled)
                {
                    this.Document.StartTracking();
                }
            }
        }

        private void FixupDocumentLink(Document previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (DocumentLink != null)
            {
                DocumentRefId = DocumentLink.Id;
            }
            else if (!skipKeys)
            {
                DocumentRefId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("DocumentLink")
                    && (ChangeTracker.OriginalValues["DocumentLink"] == DocumentLink))
                {
                    ChangeTracker.OriginalValues.Remove("DocumentLink");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("DocumentLink", previousValue);
                }
                if (DocumentLink != null && !DocumentLink.ChangeTracker.ChangeTrackingEnabled)
                {
                    DocumentLink.StartTracking();
                }
            }
        }

        #endregion
    }
}
